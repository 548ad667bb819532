namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the automated preset key table (AUTO_PRESET_KEY_DATA).
	/// </summary>
	public enum AutoPresetKeyData
	{
		KEYBOARD_NO = 0,
		KEY_LOCATION = 1,
		KEY_AREA_TYPE = 2
	}
}
