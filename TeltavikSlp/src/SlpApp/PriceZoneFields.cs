namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the price zone table: zone, PLU field id, value.
	/// </summary>
	public enum PriceZoneFields
	{
		ZONE = 0,
		FIELD_ID = 1,
		FIELD_VALUE = 2
	}
}
