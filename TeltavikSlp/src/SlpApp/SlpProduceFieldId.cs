namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of a production record as the returned PLU report reads it: scale number, PLU
	/// (the production record layout: 1 date and time, 2 scale, 3 PLU; the report leaves the
	/// date and scale fields out and puts the description after the PLU, as its builder does
	/// after field 3).
	/// </summary>
	public enum SlpProduceFieldId
	{
		rec_scaleno = 2,
		plu_id = 3
	}
}
