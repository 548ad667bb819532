namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of a production record (operator production report).
	/// </summary>
	public enum SlpConfProd1RecordFields
	{
		PRODUCT_NO = 0,
		OP_NO = 1,
		WEIGHT = 2,
		PACK_TIME = 3
	}
}
