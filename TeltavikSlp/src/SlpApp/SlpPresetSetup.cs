namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Column ids of the Uni-3 and Uni-7 preset tables.
	/// </summary>
	public static class SlpPresetSetup
	{
		/// <summary>
		/// Columns of the Uni-7 preset (keyboard) table.
		/// </summary>
		public enum Uni7PresetFieldId
		{
			ID = 0,
			NAME = 1,
			KBD_TYPE = 2
		}

		/// <summary>
		/// Columns of the Uni-3 preset key table. Column 0 is the preset's number; PARENT_ID is
		/// the key's slot (EditUni3Preset puts a stored key back at it, AssignUni3Presets reads it
		/// from column 3).
		/// </summary>
		public enum Uni3PresetKeyFieldId
		{
			PARENT_ID = 3,
			TYPE = 1,
			LABEL = 2,
			EMPTY = 19,
			COLOR = 4,
			BACKGROUND_COLOR = 5,
			COLOR_TEXT = 6,
			TEXT = 7,
			TEXT_FONT = 8,
			TEXT_FONT_SET = 9,
			TEXT_SIZE = 10,
			TEXT_BOLD = 11,
			TEXT_ITALIC = 12,
			TEXT_UNDERLINE = 13,
			TEXT_STRIKE_THRU = 14,
			TEXT_JUSTIFICATION = 15,
			KEY_LINK = 16,
			IS_DOUBLE_HEIGHT = 17,
			IS_DASHED_LINE = 18
		}

		/// <summary>
		/// Columns of the Uni-3 self-service preset table.
		/// </summary>
		public enum Uni3SelfPresetFieldId
		{
			ID = 0,
			NAME = 1,
			SELF_KBD_PAGES = 2
		}

		/// <summary>
		/// Columns of the Uni-3 self-service preset key table: PARENT_ID is the key's slot, as in
		/// the preset key table.
		/// </summary>
		public enum Uni3SelfPresetKeyFieldId
		{
			PARENT_ID = 3
		}
	}
}
