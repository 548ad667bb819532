namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Names of the PLU database.
	/// </summary>
	public static class PluDb
	{
		/// <summary>
		/// Columns of the PLU table. A PLU field id is its column, so these are also the ids of the
		/// PLU fields (SlpSetup.m_aPluFields): 0 PLU number, 1 department, 2 sales mode, 172 preset group,
		/// 62 price, 63 special price, 78 nutrition link, 79 nutrition flag, 92 POS code, 94 description.
		/// </summary>
		public enum PluField
		{
			PLU_PRESET_GROUP = 172,
			PLU_IMAGE_NO = 125
		}
	}
}
