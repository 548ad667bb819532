namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the preset configuration table.
	/// </summary>
	public enum PresetConfigField
	{
		KEYBOARD_NO = 0,
		KEY_AREA_TYPE = 1,
		USE_SHIFT2 = 2
	}
}
