namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Size code of a preset key as stored in the key tables. EditUni3HardPresetKey reads 1 as large,
	/// 2 as medium, 5 as self-service and anything else as small; the UNI-7 key editors store 1
	/// large, 2 medium, 3 small, 5 self-service, 6 self-service large and 8 self-service medium.
	/// </summary>
	public enum KeySize
	{
		Single = 0,
		KEY_SMALL = Single,
		Small = 3,
		Large = 1,
		KEY_LARGE = Large,
		Medium = 2,
		KEY_MEDIUM = Medium,
		Double = 3,
		Linked = 4,
		Self_Service = 5,
		Self_Large = 6,
		Self_Medium = 8,
		KEY_NOTHING = -1
	}
}
