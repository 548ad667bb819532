namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Field ids of the mode setting 1 record that hold dates and times.
	/// </summary>
	public enum ModeSetting1
	{
		PackYear = 0,
		HardYear = 1,
		PackTime = 2,
		HardTime = 3
	}
}
