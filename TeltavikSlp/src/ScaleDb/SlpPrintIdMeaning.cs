namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The special meaning of a print ID of a label unit setup: what the printed item stands for.
	/// The screens list the first six values by name, in order.
	/// </summary>
	public enum SlpPrintIdMeaning : int
	{
		/// <summary>No special meaning</summary>
		None = 0,
		/// <summary>The item's description</summary>
		Description = 1,
		/// <summary>The item's code</summary>
		ItemCode = 2,
		/// <summary>The quantity</summary>
		Quantity = 3,
		/// <summary>The weight</summary>
		Weight = 4,
		/// <summary>The price</summary>
		Price = 5,
	}
}
