namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of a weighing record (the weighings and the voided weighings: operator
	/// production and void reports), which 1 its time, 2 its scale and 3 its PLU, 4 and 5 the
	/// quantity and price the PLU void report reads, share with the other production records.
	/// </summary>
	public enum SlpConfProd1RecordFields
	{
		PRODUCT_NO = 3,
		OP_NO = 7,
		WEIGHT = 6,
		PACK_TIME = 1
	}
}
