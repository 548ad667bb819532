namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset default layout table as the PLU key editor reads them.
	/// </summary>
	public static class SlpPresetDefLayoutFields
	{
		public const int iField_PresetGroup = 0;
		public const int iField_KeyID = 1;
		public const int iField_MaxLines = 2;
		public const int iField_MaxDotWidth = 3;
	}
}
