namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Lookup tables of the IZ indicators (0 means none; DeleteRange tests for 0).
	/// </summary>
	public enum SlpIzTableId
	{
		IZ_PLU_DATA_FIXED_LIST_NO = 1,
		IZ_PLU_DATA_CLASSIFICATION = 2,
		IZ_PLU_DATA_BARCODE_SEARCH = 3,
		IZ_PLU_DATA_PLU_NAME_SEARCH = 4,
		IZ_PLU_DATA_SALES_NO = 5,
		IZ_PLU_DATA_COPY_LIST_NO_VR = 6,
		MSIZ_GENERAL_MSG = 7,
		MSIZ_SCROLLING_MSG = 8,
		MSIZ_TICKET_MSG1 = 9,
		MSIZ_TICKET_MSG2 = 10,
		MSIZ_TICKET_MSG3 = 11
	}
}
