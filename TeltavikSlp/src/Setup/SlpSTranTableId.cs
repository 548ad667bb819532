namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Tables of the sales transaction database.
	/// </summary>
	public enum SlpSTranTableId
	{
		STRANS_HEADER = 0,
		ID_SETUPSTRAN = STRANS_HEADER,
		SELECT_SALESTRAN = 1,
		TENDER = 2
	}
}
