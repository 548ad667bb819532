namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 default layout assignment table (column 0 is the layout number).
	/// </summary>
	public static class DefLayoutAssign_Table
	{
		public const int LAYOUTKEYID = 1;
		public const int PLUNO = 2;
	}
}
