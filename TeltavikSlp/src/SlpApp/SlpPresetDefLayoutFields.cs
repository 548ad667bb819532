namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset default layout table as the PLU key editor reads them, where
	/// the layout key editor (EditNet4PresetLayoutKey) keeps them: group, layout key, the most
	/// lines and the width.
	/// </summary>
	public static class SlpPresetDefLayoutFields
	{
		public const int iField_PresetGroup = 3;
		public const int iField_KeyID = 31;
		public const int iField_MaxLines = 32;
		public const int iField_MaxDotWidth = 10;
	}
}
