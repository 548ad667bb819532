namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Kind of a Net4 image record (the image editor keeps it as an int).
	/// </summary>
	public static class Net4ImageTypeEnum
	{
		public const int Image = 0;
		public const int Movie = 1;
	}
}
