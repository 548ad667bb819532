namespace Teltavik.Slp.CommonUtilities
{
	/// <summary>
	/// Server tables of the production database that the currency price conversion reads.
	/// </summary>
	public enum CommTableCodes
	{
		MsttPriceIndex1 = 1,	// price index 1
		MstsPriceLog = 2,	// price log
		MstsOddPriceLog1 = 3,	// odd price log 1
		MstsOddPriceLog2 = 4	// odd price log 2
	}
}
