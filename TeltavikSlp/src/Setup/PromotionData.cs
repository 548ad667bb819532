namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Constants of the promotion table.
	/// </summary>
	public static class PromotionData
	{
		/// <summary>
		/// State of a promotion record.
		/// </summary>
		public enum TableState
		{
			TS_INACTIVE = 0,
			TS_ACTIVE = 1
		}
	}
}
