namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of a PLU production record as the profit report reads it: standard unit price, cost.
	/// </summary>
	public enum SlpRptDBColId
	{
		PLU_UP_STD_ID = 0,
		PLU_COST_ID = 1
	}
}
