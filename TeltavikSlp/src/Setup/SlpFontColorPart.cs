namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Parts of a description text that carry a colour; PART_COUNT sizes the colour arrays.
	/// </summary>
	public enum SlpFontColorPart
	{
		PART_TITLE = 0,
		PART_TEXT = 1,
		PART_BORDER = 2,
		PART_COUNT = 3
	}
}
