namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Field ids of the data tables.
	/// </summary>
	public static class SlpDataId
	{
		/// <summary>
		/// PLU field ids (see PluField).
		/// </summary>
		public enum PluDataIds
		{
			CREDIT_LIMIT = 62	// the credit limit is formatted like the price field
		}
	}
}
