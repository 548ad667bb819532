namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// General settings by index, as the keyboard editor names them (see SlpSettingId).
	/// </summary>
	public static class GeneralSettings
	{
		/// <summary>
		/// The settings.
		/// </summary>
		public static class Setting
		{
			public const int ShowKeyNoBc4000 = 90;
			public const int ModuleBc4000UseOnlineObjets = 91;
		}
	}
}
