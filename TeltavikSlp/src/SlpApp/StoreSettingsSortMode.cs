namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Sort orders of the store list.
	/// </summary>
	public enum StoreSettingsSortMode
	{
		SORTMODE_Store_STORENO = 0,
		SORTMODE_Store_STORENAME = 1,
		SORTMODE_Store_STOREADDRESS = 2
	}
}
