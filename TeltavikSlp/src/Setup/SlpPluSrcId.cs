namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// PLU search settings the general setup saves (PLU_CODE..MAX_PLU_SRC_NO-1); list item i is
	/// setting PLU_CODE + i.
	/// </summary>
	public enum SlpPluSrcId
	{
		PLU_CODE = 1,
		MAX_PLU_SRC_NO = 7
	}
}
