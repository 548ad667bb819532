namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Uni-7 self-service preset key table.
	/// </summary>
	public enum UNI7_SELF_PRESETS_KEY_FIELDS
	{
		KEY_ID = 0,
		PAGE_NO = 1,
		KEY_TYPE = 2,
		KEY_RECORD_TYPE = 3,
		KEY_SIZE = 4,
		IMAGE_ID = 5,
		BACK_COLOR = 6,
		TEXT_COLOR = 7,
		KEY_SHAPE = 8,
		DESCRIPTION = 9,
		PAGE_BACK_COLOR = 10,
		PAGE_TEXT_COLOR = 11,
		PAGE_NAME = 12
	}
}
