namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Areas of the Net4 keyboard; EditNet4Preset opens MAIN (1) first by default.
	/// </summary>
	public enum NET4_PRESET_KEY_LOCATION
	{
		MAIN = 1,
		RIGHT = 2,
		LOWER = 3,
		FUNCTION = 4,
		SUBTOTAL = 5,
		OPERATOR = 6,
		SELF_SERVICE = 7,
		SELF_SERVICE_PLU = 8,
		SELF_SERVICE_SCH = 9
	}
}
