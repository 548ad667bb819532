/*
 * Column indexes 0 to 30 of the preset key table, one member for each column. SlpDbSchema turns
 * schema lines such as "Net4PresetKeyIndex.PanelNo" into these raw values by reflection, so
 * renumbering a member moves its column.
 */
namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 preset key table.
	/// </summary>
	public enum Net4PresetKeyIndex
	{
		RecNo = 0,
		KeyId = 1,
		PanelNo = 2,
		GroupKeyName = 3,
		GroupPageName = 4,
		KeyNo = 5,
		BColor = 6,
		TColor = 7,
		SubBColor = 8,
		SubTColor = 9,
		Width = 10,
		Height = 11,
		Net4Shape = 12,
		Status = 13,
		Bitmap = 14,
		Percent = 15,
		Key = 16,
		ClassId = 17,
		ButtonHeightTitle = 18,
		OLESadsDescriptorXml = 19,
		Font = 20,
		BtnWidth = 21,
		BtnHeight = 22,
		SubFont = 23,
		SubMainBColor = 24,
		SubMainTColor = 25,
		SubSubBColor = 26,
		SubSubTColor = 27,
		PresetKeyGroupName = 28,
		PresetKeyPageName = 29,
		ButtonHeightKey = 30
	}
}
