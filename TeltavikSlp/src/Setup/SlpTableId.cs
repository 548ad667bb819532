namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of the PLU table. A PLU field id is its column, so these are also the ids of the
	/// PLU fields (SlpSetup.m_aPluFields): 0 PLU number, 1 department, 2 sales mode, 172 preset group,
	/// 62 price, 63 special price, 78 nutrition link, 79 nutrition flag, 92 POS code, 94 description.
	/// SLP_TID_PLU_PRICE_CHECKED_MASTER is column 1 of the price tables that follow a PLU.
	/// </summary>
	public enum SlpTableId
	{
		SLP_TID_PLU_DESC_TEXT = 94,
		SLP_TID_PLU_DESC_TEXT2 = 141,
		SLP_TID_PLU_DESC_TEXT3 = 143,
		SLP_TID_PLU_DESC_TEXT4 = 145,
		SLP_TID_PLU_DESC_TEXT5 = 147,
		SLP_TID_PLU_LANGUAGE = 130,
		SLP_TID_PLU_LANGUAGE2 = 142,
		SLP_TID_PLU_LANGUAGE3 = 144,
		SLP_TID_PLU_LANGUAGE4 = 146,
		SLP_TID_PLU_LANGUAGE5 = 148,
		SLP_TID_PLU_DESC_BITMAP_FONT_IDX = 152,
		SLP_TID_PLU_RIA_NUMBER = 125,
		SLP_TID_PLU_PROMOTION_NO = 153,
		SLP_TID_PLU_OLD_LABEL_NO = 122,
		SLP_TID_PLU_PRODUCT_NO = 154,
		SLP_TID_PLU_GENR5_LOCK = 173,
		SLP_TID_PLU_EXP_TIME = 155,
		SLP_TID_PLU_PRICE_CHECKED_MASTER = 1	// price tables: master price checked
	}
}
