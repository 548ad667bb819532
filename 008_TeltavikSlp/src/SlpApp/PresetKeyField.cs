namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the preset key table.
	/// </summary>
	public enum PresetKeyField
	{
		GROUP_NO = 0,
		LAYOUT_KEY_ID = 1,
		PAGE_NO = 2,
		DESC_NO = 3,
		PRICE = 4,
		KEY_LOCATION = 5,
		PAGE_TEXT = 6,
		KEY_DATA = 7
	}
}
