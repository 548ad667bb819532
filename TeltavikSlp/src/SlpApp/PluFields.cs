namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the PLU table. A PLU field id is its column, so these are also the ids of the
	/// PLU fields (SlpSetup.m_aPluFields): 0 PLU number, 1 department, 2 sales mode, 172 preset group,
	/// 62 price, 63 special price, 78 nutrition link, 79 nutrition flag, 92 POS code, 94 description.
	/// LINK_ID is the PLU number column (0) of the price tables that follow a PLU.
	/// </summary>
	public static class PluFields
	{
		public const int PLU_NO = 0;
		public const int DESCRIPTION = 94;
		public const int ENGLISH_LANGUAGE = 130;
		public const int DESCRIPTION_2 = 141;
		public const int LANGUAGE_2 = 142;
		public const int DESCRIPTION_3 = 143;
		public const int LANGUAGE_3 = 144;
		public const int DESCRIPTION_4 = 145;
		public const int LANGUAGE_4 = 146;
		public const int DESCRIPTION_5 = 147;
		public const int LANGUAGE_5 = 148;
		public const int LABEL_NO = 122;
		public const int MAX_REGISTER_DESCRIPTION_LINES = 149;
		public const int LINK_ID = 0;
	}
}
