namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the price master table.
	/// </summary>
	public enum PriceMasterFieldId
	{
		PluNo = 0,
		PriceValue = 1
	}
}
