namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the tray table: number, name (the name in the column of the common name
	/// field, SlpFieldId.COM_FIELD_NAME, where the tray editor keeps it).
	/// </summary>
	public enum TrayField
	{
		NUM = 0,
		NAME = 2
	}
}
