namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Uni-7 preset key table.
	/// </summary>
	public enum UNI7_PRESETS_KEY_FIELDS
	{
		KEY_ID = 0,
		PAGE_NO = 1,
		KEY_LOCATION_TYPE = 25,	// written by no editor: 0, a touch key
		KEY_TYPE = 2,	// column 3 is the key's slot (Uni7PresetKeyTable)
		KEY_RECORD_TYPE = 4,
		KEY_SIZE = 5,
		KEY_IMAGE_NO = 6,
		KEY_BACK_COLOR = 7,
		KEY_TEXT_COLOR = 8,
		KEY_SHAPE = 9,
		KEY_DESCRIPTION = 10,
		PAGE_BACK_COLOR = 11,
		PAGE_TEXT_COLOR = 12,
		PAGE_NAME = 13,
		DEFAULT_KEY_TYPE = 14,
		DEFAULT_KEY_RECORD_TYPE = 15,
		DEFAULT_KEY_SIZE = 16,
		DEFAULT_KEY_IMAGE_NO = 17,
		DEFAULT_KEY_BACK_COLOR = 18,
		DEFAULT_KEY_TEXT_COLOR = 19,
		DEFAULT_KEY_SHAPE = 20,
		DEFAULT_KEY_DESCRIPTION = 21,
		DEFAULT_PAGE_BACK_COLOR = 22,
		DEFAULT_PAGE_TEXT_COLOR = 23,
		DEFAULT_PAGE_NAME = 24
	}
}
