namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Keyboard types of the Net4 import (12 is the 12-key keyboard).
	/// </summary>
	public enum KeyboardType
	{
		KEYBOARD_TYPE_12 = 12
	}
}
