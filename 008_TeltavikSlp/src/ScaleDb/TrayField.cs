namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the tray table: number, name.
	/// </summary>
	public enum TrayField
	{
		NUM = 0,
		NAME = 1
	}
}
