namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the preset keyboard table.
	/// </summary>
	public enum PRESET_KEYBOARD_COL
	{
		KEY_ID = 0,
		GROUP_NO = 1,
		PAGE_NO = 2,
		PARENT_PANEL = 3,
		KEY_NO = 4,
		GROUP_NAME = 5,
		PAGE_NAME = 6,
		XSIZE = 7,
		YSIZE = 8,
		BACKCOLOR = 9,
		TEXTCOLOR = 10,
		FUNC_TYPE = 11
	}
}
