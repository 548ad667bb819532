namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 preset key table.
	/// </summary>
	public enum Net4PresetKeyIndex
	{
		RecNo = 0,
		KeyId = 1,
		GroupKeyName = 2,
		GroupPageName = 3,
		PanelNo = 4,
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
		ButtonHeightKey = 23,
		SubFont = 24,
		SubMainBColor = 25,
		SubMainTColor = 26,
		SubSubBColor = 27,
		SubSubTColor = 28,
		PresetKeyGroupName = 29,
		PresetKeyPageName = 30
	}
}
