namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of the PLU table. A PLU field id is its column, so these are also the ids of the
	/// PLU fields (SlpSetup.m_aPluFields): 0 PLU number, 1 department, 2 sales mode, 172 preset group,
	/// 62 price, 63 special price, 78 nutrition link, 79 nutrition flag, 92 POS code, 94 description.
	/// </summary>
	public enum PluData
	{
		PLU_NO = 0,
		LABEL_NO = 122,
		UPC_NO = 123,
		LABEL_COUNTRY_NO = 124
	}
}
