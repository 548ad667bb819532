namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Colours of a description text part.
	/// </summary>
	public enum SlpFontColors
	{
		COLOR_NONE = 0,
		COLOR_RED = 1,
		COLOR_BLUE = 2
	}
}
