namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// General settings by index, as the PLU editor names them (see SlpSettingId).
	/// </summary>
	public enum SetupBoolId
	{
		BI_DEVAPP = 93,
		BI_ENHANCED_PLU = 94
	}
}
