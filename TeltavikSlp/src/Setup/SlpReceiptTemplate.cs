namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of the receipt template table.
	/// </summary>
	public enum SlpReceiptTemplate
	{
		REC_NO = 0,
		REC_HEADER_FILTER = 1
	}
}
