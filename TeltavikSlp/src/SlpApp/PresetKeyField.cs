namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the preset key table as the NET keyboard editor keeps a key (Net4PresetKeyIndex)
	/// and EditPlu places an automated one: area, group, page, data, text, the column after the
	/// text, page name, layout key.
	/// </summary>
	public enum PresetKeyField
	{
		GROUP_NO = 3,
		LAYOUT_KEY_ID = 31,
		PAGE_NO = 4,
		DESC_NO = 16,
		PRICE = 17,
		KEY_LOCATION = 2,
		PAGE_TEXT = 29,
		KEY_DATA = 14
	}
}
