namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the Net4 preset configuration table as EditNet4Preset reads them.
	/// </summary>
	public enum ConfigTableItemConstants
	{
		ConstLocation = 0,
		ConstAutoLayout = 1
	}
}
