namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of a production record as the returned PLU report reads it: scale number, PLU.
	/// </summary>
	public enum SlpProduceFieldId
	{
		rec_scaleno = 0,
		plu_id = 1
	}
}
