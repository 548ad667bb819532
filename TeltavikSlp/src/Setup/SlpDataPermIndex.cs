namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Data permissions by index (a data permission is indexed by its table id).
	/// </summary>
	public enum SlpDataPermIndex
	{
		DP_PROMOTION = (int)SlpDataTableId.PROMO_PLUS	// the promotion table
	}
}
