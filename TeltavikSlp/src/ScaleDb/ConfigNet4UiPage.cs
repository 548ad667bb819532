namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Pages of the Net4 setting screen; EditNet4GeneralFieldDef lists UI_TITLE..UI_EUROMONETARYCODE by name.
	/// </summary>
	public enum ConfigNet4UiPage
	{
		UI_TITLE = 0,
		UI_SRB = 1,
		UI_EUROMONETARYCODE = 2
	}
}
