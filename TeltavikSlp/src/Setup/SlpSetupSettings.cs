namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// General settings by index, as the Uni-3 self preset editor names them (see SlpSettingId).
	/// </summary>
	public static class SlpSetupSettings
	{
		/// <summary>
		/// The settings.
		/// </summary>
		public static class Options1
		{
			public const int MDIMode = 50;	// setting 50: the extended editors
		}
	}
}
