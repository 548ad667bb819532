namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 default layout assignment table as AssignPlusDragDrop writes them
	/// (keyboard, area, layout key, PLU).
	/// </summary>
	public static class DefLayoutAssign_Table
	{
		public const int LAYOUTKEYID = 2;
		public const int PLUNO = 3;
	}
}
