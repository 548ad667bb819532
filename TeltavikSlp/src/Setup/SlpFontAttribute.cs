namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Font attributes of a description text; FONTATTR_COUNT sizes the attribute arrays.
	/// </summary>
	public enum SlpFontAttribute
	{
		BOLD = 0,
		Bold = BOLD,
		ITALIC = 1,
		Italic = ITALIC,
		UNDERLINE = 2,
		Underline = UNDERLINE,
		REVERSE = 3,
		Reverse = REVERSE,
		BOX = 4,
		Box = BOX,
		SHADOW = 5,
		Shadow = SHADOW,
		OUTLINE = 6,
		Outline = OUTLINE,
		CAPITAL = 7,
		FONTATTR_COUNT = 8
	}
}
