namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Types of a production transaction.
	/// </summary>
	public enum SlpProdTransactionType
	{
		PosSales = 1,
		ShiftEnd = 2
	}
}
