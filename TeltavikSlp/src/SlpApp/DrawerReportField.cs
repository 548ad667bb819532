namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Field ids of the drawer open report.
	/// </summary>
	public enum DrawerReportField
	{
		Operator = 0,
		Drawer = 1,
		Time = 2,
		CustomerName = 3
	}
}
