namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 preset configuration table (column 0 is the location).
	/// </summary>
	public static class Config_Table
	{
		public const int KEY_MAX = 1;
		public const int KEYDESC_TYPE = 2;
		public const int ISAUTOLAYOUT = 1;	// as ConstAutoLayout: EditNet4Preset reads column 3 as an area's left
	}
}
