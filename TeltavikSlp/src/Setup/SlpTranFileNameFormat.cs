namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Formats of the transaction file names; the combo index is the value.
	/// </summary>
	public enum SlpTranFileNameFormat
	{
		Fm = 0,
		UpperLimit = 1
	}
}
