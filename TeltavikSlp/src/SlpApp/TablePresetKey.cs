namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset key table as the NET keyboard editor writes them
	/// (Net4PresetKeyIndex): key, area, group, page, group and page names.
	/// </summary>
	public static class TablePresetKey
	{
		public const int KEY_ID = 1;
		public const int KEY_GROUP = 3;
		public const int KEY_GROUP_NAME = 28;
		public const int KEY_PAGE_ID = 4;
		public const int KEY_PAGE_NAME = 29;
		public const int KEY_LOCATION = 2;
	}
}
