namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Reports. SLP_REPORT_ID_nn is report nn (ClientUtils.IsAvailableReports: 01 PLU list, 02 department
	/// PLU list, 03 tray list, 04 label list, 05 print queue, 06 last transaction applied, 07 check
	/// keyboard, 10 text file exports, 11..16 withdrawn, 20 card printing, 22 log file, 23 price
	/// comparison, 25 version comparison). The general setup lists PluLabel..UpperLimit-1 and the user
	/// screen OPTION_LIST..NUTRI_LABEL_LIST, so both ranges cover every report.
	/// </summary>
	public enum SlpReportId
	{
		PluLabel = 1,
		SLP_REPORT_ID_01 = PluLabel,
		OPTION_LIST = PluLabel,
		PluRecordReport = PluLabel,
		SLP_REPORT_ID_02 = 2,
		SLP_REPORT_ID_03 = 3,
		SLP_REPORT_ID_04 = 4,
		SLP_REPORT_ID_05 = 5,
		SLP_REPORT_ID_06 = 6,
		SLP_REPORT_ID_07 = 7,
		MessageRecordReport = 8,
		PriceZoneRecordReport = 9,
		SLP_REPORT_ID_10 = 10,
		SLP_REPORT_ID_11 = 11,
		SLP_REPORT_ID_12 = 12,
		SLP_REPORT_ID_13 = 13,
		SLP_REPORT_ID_14 = 14,
		SLP_REPORT_ID_15 = 15,
		SLP_REPORT_ID_16 = 16,
		ImageRecordReport = 17,
		PluProductionReport = 18,
		PluProfitReport = 19,
		SLP_REPORT_ID_20 = 20,
		BatchTotalsReport = 21,
		SLP_REPORT_ID_22 = 22,
		SLP_REPORT_ID_23 = 23,
		BatchDailyTotalsReport = 24,
		SLP_REPORT_ID_25 = 25,
		BatchWeeklyTotalsReport = 26,
		HourlyTotalsReport = 27,
		DailyTotalsReport = 28,
		WeeklyTotalsReport = 29,
		OperatorTotalsReport = 30,
		ScaleTotalsReport = 31,
		DeptGroupProductionReport = 32,
		TraceabilityProdReport = 33,
		SalesTransactionDataReport = 34,
		MarkdownPluTotalReport = 35,
		ReturnedPluTotalReport = 36,
		DepositReturnedTotalReport = 37,
		VatTotalReport = 38,
		PaidInOutReport = 39,
		CouponPriceReport = 40,
		OperatorVoidTotalReport = 41,
		PluVoidTotalReport = 42,
		DrawerReport = 43,
		TWO_HOUR_TOTAL = 44,
		SCALE_INDIVIDUAL_TOTALS = 45,
		NUTRI_LABEL_LIST = 46,
		UpperLimit = 47
	}
}
