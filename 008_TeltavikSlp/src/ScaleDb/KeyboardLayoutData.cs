namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the keyboard layout table (KEYBOARD_LAYOUT_DATA).
	/// </summary>
	public enum KeyboardLayoutData
	{
		LAYOUT_KEY_ID = 0
	}
}
