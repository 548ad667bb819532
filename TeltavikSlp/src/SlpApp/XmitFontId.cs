namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Fonts of the Uni-7 preset keys, by their index.
	/// </summary>
	public enum XmitFontId
	{
		Small = 0,
		Sm_Medium = 1,
		Medium = 2,
		Large = 3
	}
}
