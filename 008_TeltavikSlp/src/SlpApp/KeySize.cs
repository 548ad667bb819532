namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Size code of a preset key as stored in the key tables. EditUni3HardPresetKey reads 1 as large,
	/// 2 as medium, 5 as self-service and anything else as small.
	/// </summary>
	public enum KeySize
	{
		Small = 0,
		Single = Small,
		KEY_SMALL = Small,
		Large = 1,
		KEY_LARGE = Large,
		Medium = 2,
		KEY_MEDIUM = Medium,
		Double = 3,
		Linked = 4,
		Self_Service = 5,
		Self_Medium = 6,
		Self_Large = 7,
		KEY_NOTHING = -1
	}
}
