namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Production tables of the production database (ALL: every table).
	/// </summary>
	public enum SlpProdTableId
	{
		ALL = 0,
		Plu = 1,
		PROD_PLU = Plu,
		PLU_PROD_TABLE_ID = Plu,
		TranPlu = 2,
		TRANPROD = TranPlu,
		PROD_TRANSACTION = TranPlu,
		WEIGHING = 3,
		VOID_WEIGHING = 4,
		PRODDAY = 5,
		PRODUCTION_CUSTOMER = 6,
		ProductionLog = 7,
		BATCH_PROD_DB = 8,
		FOUR_BY_SCALE = 9,
		TOTAL_BY_SAME_PRICE = 10,
		VAT_TOTAL_TABLE_ID = 11,
		ID_SL_MARKDOWN_PLU_LOG = 12,
		prod_for_returned_plu_report = 13,
		/// <summary>Deposit returned records (DepositReturnedTotalForm)</summary>
		DEPOSIT_RETURNED = 14,
		/// <summary>Drawer open records (DrawerReportForm)</summary>
		DRAWER_OPEN = 15
	}
}
