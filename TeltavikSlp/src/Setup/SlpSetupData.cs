namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// General settings by index, as the PLU list names them (see SlpSettingId).
	/// </summary>
	public static class SlpSetupData
	{
		/// <summary>
		/// The settings.
		/// </summary>
		public static class SettingsFields
		{
			public const int SETTING_PRESET_KEY_AUTO_ASSIGN = 47;	// setting 47: automated preset keys (DeleteRange)
			public const int SETTING_PLU_PRICE_MASTER_CTRL = 92;
		}
	}
}
