namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the exchange rate table: id, rate, decimal position.
	/// </summary>
	public enum ExchangeRateIndex
	{
		exc_id = 0,
		exc_exc_rate = 1,
		exc_dec_pos = 2
	}
}
