namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// General settings by index (see SlpSettingId).
	/// </summary>
	public static class GeneralSetting
	{
		public const int GS_SHOW_MSG_NAME = 51;	// setting 51: show the message name column
		public const int GS_SUPPORT_USC_2_BYTE_WORD = 95;
	}
}
