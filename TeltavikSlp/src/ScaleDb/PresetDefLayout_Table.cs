namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 preset default layout table (column 0 is the layout number).
	/// </summary>
	public static class PresetDefLayout_Table
	{
		public const int LAYOUTKEYID = 1;
		public const int PLUFLAG = 2;
	}
}
