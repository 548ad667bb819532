namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 preset key table (column 0 is the key id).
	/// </summary>
	public static class PresetKey_Table
	{
		public const int KEYPAGE = 1;
		public const int PAGENAME = 2;
		public const int PLUNO = 3;
		public const int DESCRIPTION = 4;
		public const int COLOR = 5;
	}
}
