namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the automated preset key table (AUTO_PRESET_KEY_DATA) as Delete Range reads an
	/// area's: keyboard, area, and the flag of key texts numbered across pages (as EditPlu reads
	/// them, PresetConfigField).
	/// </summary>
	public enum AutoPresetKeyData
	{
		KEYBOARD_NO = 0,
		KEY_LOCATION = 2,
		KEY_AREA_TYPE = 11
	}
}
