namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset key group table.
	/// </summary>
	public static class TablePresetKey
	{
		public const int KEY_ID = 0;
		public const int KEY_GROUP = 1;
		public const int KEY_GROUP_NAME = 2;
		public const int KEY_PAGE_ID = 3;
		public const int KEY_PAGE_NAME = 4;
		public const int KEY_LOCATION = 5;
	}
}
