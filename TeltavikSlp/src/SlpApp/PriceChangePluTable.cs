namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the price change PLU table (PRICE_CHANGE_PLUS).
	/// </summary>
	public static class PriceChangePluTable
	{
		/// <summary>
		/// The columns.
		/// </summary>
		public enum SlpFieldId
		{
			ID = 0,
			PLUNO = 1,
			PRICE_ZONE = 2,
			OLD_PRICE = 3,
			NEW_PRICE = 4,
			OLD_SALES_MODE = 5,
			NEW_SALES_MODE = 6
		}
	}
}
