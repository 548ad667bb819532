namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// Field ids of the indicator item total report (IzItemProdReportBuilder), in the numbering of
	/// the production report fields (PluProdReportBuilder): the item report leaves the device
	/// address and EAN code out (the PLU report's scale and date), and in the transaction mode
	/// also the barcode, on-hand scale, label and work status (0, 18, 19, 20); the item name
	/// (the PLU, 3) and in the transaction mode the total number (4) get the wide text column.
	/// </summary>
	public enum iRepProdFields
	{
		barcode_id = 0,
		ean_code = 1,
		izd_addr = 2,
		item_name = 3,
		tran_totalnum = 4,
		onhand_scale = 18,
		teltavik_label = 19,
		izdwork_status = 20
	}
}
