namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the rank master table.
	/// </summary>
	public enum SlpRankMasterField
	{
		RANK_NO = 0,
		RANK_NAME = 1,
		LIMIT01 = 2,
		LIMIT02 = 3,
		LIMIT03 = 4,
		LIMIT04 = 5,
		LIMIT05 = 6,
		UNIT_PRICE01 = 7,
		UNIT_PRICE02 = 8,
		UNIT_PRICE03 = 9,
		UNIT_PRICE04 = 10,
		UNIT_PRICE05 = 11
	}
}
