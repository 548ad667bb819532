namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the preset configuration table as EditPlu reads an area's: keyboard, area, and the
	/// flag of key texts numbered across pages.
	/// </summary>
	public enum PresetConfigField
	{
		KEYBOARD_NO = 0,
		KEY_AREA_TYPE = 2,
		USE_SHIFT2 = 11
	}
}
