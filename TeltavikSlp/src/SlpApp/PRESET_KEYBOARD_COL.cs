namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset key table as the NET keyboard editor writes them
	/// (Net4PresetKeyIndex).
	/// </summary>
	public enum PRESET_KEYBOARD_COL
	{
		KEY_ID = 1,
		GROUP_NO = 3,
		PAGE_NO = 4,
		PARENT_PANEL = 2,
		KEY_NO = 5,
		GROUP_NAME = 28,
		PAGE_NAME = 29,
		XSIZE = 10,
		YSIZE = 11,
		BACKCOLOR = 6,
		TEXTCOLOR = 7,
		FUNC_TYPE = 13
	}
}
