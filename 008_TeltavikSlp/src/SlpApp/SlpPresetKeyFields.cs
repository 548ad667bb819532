namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset key table as the PLU key editor reads them.
	/// </summary>
	public static class SlpPresetKeyFields
	{
		public const int iField_PresetGroup = 0;
		public const int iField_PageNo = 1;
		public const int iField_KeyID = 2;
		public const int iField_PluNo = 3;
		public const int iField_Descriptor = 4;
		public const int iField_Name = 5;
		public const int iField_MaxDotWidth = 6;
		public const int iField_ImageFileNo = 7;
	}
}
