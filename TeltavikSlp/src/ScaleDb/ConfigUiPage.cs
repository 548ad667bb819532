namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Pages of the cassette setting screen; 0..NumberOfPages-1 are listed by name.
	/// </summary>
	public enum ConfigUiPage
	{
		Others = 0,
		NumberOfPages = 1
	}
}
