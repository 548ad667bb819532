namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// PLU search settings the general setup lists (AllData..UpperLimit-1); the same range as
	/// SlpPluSrcId.PLU_CODE..MAX_PLU_SRC_NO.
	/// </summary>
	public enum SlpSrcSettingId
	{
		AllData = 1,
		UpperLimit = 7
	}
}
