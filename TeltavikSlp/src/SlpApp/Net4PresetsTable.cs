namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Limits of the Net4 preset table: most characters of a key description.
	/// </summary>
	public static class Net4PresetsTable
	{
		public const int MaxDescLength = 64;
	}
}
