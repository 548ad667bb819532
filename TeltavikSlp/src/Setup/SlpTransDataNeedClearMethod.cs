namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// How a transaction record is cleared on the scale (3: not cleared).
	/// </summary>
	public enum SlpTransDataNeedClearMethod
	{
		NOT_CLEAR = 3,
		COUNTER_CLEAR = 1
	}
}
