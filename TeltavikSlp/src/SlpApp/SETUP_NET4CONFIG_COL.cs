namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset configuration table as EditNet4Preset writes them.
	/// </summary>
	public enum SETUP_NET4CONFIG_COL
	{
		LOCATION = 0,
		AUTOLAYOUTFLAG = 1
	}
}
