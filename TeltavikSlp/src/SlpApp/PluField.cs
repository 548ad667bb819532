namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the PLU table. A PLU field id is its column, so these are also the ids of the
	/// PLU fields (SlpSetup.m_aPluFields): 0 PLU number, 1 department, 2 sales mode, 172 preset group,
	/// 62 price, 63 special price, 78 nutrition link, 79 nutrition flag, 92 POS code, 94 description.
	/// </summary>
	public static class PluField
	{
		public const int PLU_NUMBER = 0;
		public const int PLU_NO = 0;
		public const int PLANCODE = 135;
		public const int NUTRITION_LINK = 78;
		public const int MATCH_CODE = 136;
		public const int POS_CODE = 92;
		public const int POSCODE = 92;
		public const int ITEM_USAGE = 137;
		public const int PRICING_METHOD = 138;
		public const int PROD_TYPE = 139;
		public const int UNIT_PRICE = 62;
		public const int SPECIAL_PRICE = 63;
		public const int WHO_lockflag = 173;
		public const int ENH_LABEL_NO = 140;
		public const int LABEL_NO = 122;
		public const int PRESET_KEY_GROUP = 172;
		public const int DESC_LINE_1 = 94;
	}
}
