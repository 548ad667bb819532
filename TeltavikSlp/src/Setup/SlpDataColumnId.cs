namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of the PLU table. A PLU field id is its column, so these are also the ids of the
	/// PLU fields (SlpSetup.m_aPluFields): 0 PLU number, 1 department, 2 sales mode, 172 preset group,
	/// 62 price, 63 special price, 78 nutrition link, 79 nutrition flag, 92 POS code, 94 description.
	/// </summary>
	public enum SlpDataColumnId
	{
		DATACOL_ID = 125,
		PLU_IMAGE_NO = 125,
		PLU_DESC_1 = 94,
		PLU_ADDITION_DESC_1 = 126,
		PLU_ADDITION_DESC_2 = 127,
		PLU_ADDITION_DESC_3 = 128,
		PLU_ADDITION_DESC_4 = 129,
		PLUMULTILANGUAGERECORD_MULTI_LANGUAGE_NO = 130,
		PLUMULTIADDITIONDESC1_MULTI_LANGUAGE_NO = 131,
		PLUMULTIADDITIONDESC2_MULTI_LANGUAGE_NO = 132,
		PLUMULTIADDITIONDESC3_MULTI_LANGUAGE_NO = 133,
		PLUMULTIADDITIONDESC4_MULTI_LANGUAGE_NO = 134
	}
}
