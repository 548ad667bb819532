namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset key table as the PLU key editor reads them, where the NET
	/// keyboard editor keeps them (Net4PresetKeyIndex): group, page, layout key, PLU (the key's
	/// data), text, page name, width and image.
	/// </summary>
	public static class SlpPresetKeyFields
	{
		public const int iField_PresetGroup = 3;
		public const int iField_PageNo = 4;
		public const int iField_KeyID = 31;
		public const int iField_PluNo = 14;
		public const int iField_Descriptor = 16;
		public const int iField_Name = 29;
		public const int iField_MaxDotWidth = 10;
		public const int iField_ImageFileNo = 17;
	}
}
