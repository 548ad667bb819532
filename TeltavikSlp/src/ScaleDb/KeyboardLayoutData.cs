namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the keyboard layout table (KEYBOARD_LAYOUT_DATA, the Net4 preset keys) as Delete
	/// Range reads an item's automated keys: the column it hands SlpAutomatedPreset.DeleteAutoPresetKey,
	/// the key's group (as EditPlu and the PLU list hand it).
	/// </summary>
	public enum KeyboardLayoutData
	{
		LAYOUT_KEY_ID = 3
	}
}
