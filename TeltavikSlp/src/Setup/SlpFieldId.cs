namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Field ids the setup screens treat specially (62 is the PLU price field).
	/// </summary>
	public enum SlpFieldId
	{
		PLU_FIELD_RECID = 0,
		GroupName = 1,
		COM_FIELD_NAME = 2,
		IDS_FIELD_DIV1_PRICE = 62
	}
}
