namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Bits of a PLU's control flags (PluTable.ChangeControlFlag).
	/// </summary>
	public enum PluCtrlFlagIdx
	{
		PLUF_RECORD_ACTIVE = 0,
		PLUDISABLED = PLUF_RECORD_ACTIVE
	}
}
