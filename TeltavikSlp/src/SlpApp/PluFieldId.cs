namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the PLU table. A PLU field id is its column, so these are also the ids of the
	/// PLU fields (SlpSetup.m_aPluFields): 0 PLU number, 2 sales mode, 172 preset group, 62 price,
	/// 63 special price, 71 department, 78 nutrition link, 79 nutrition flag, 92 POS code, 94 description.
	/// </summary>
	public enum PluFieldId
	{
		PluNo = 0,
		ItemId = 0,
		DeptNo = 71,
		Price = 62,
		PRICE = 62,
		DescLine1 = 94,
		DESC_LINE1 = 94,
		PRESET_KEY_GROUP = 172,
		AGE_RESTRICTION = 100,
		NO_AUTO_PRESET_KEY = 101
	}
}
