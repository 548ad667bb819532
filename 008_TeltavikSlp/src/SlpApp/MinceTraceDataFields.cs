namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the mince traceability table.
	/// </summary>
	public enum MinceTraceDataFields
	{
		COL_MINCE_TRANCEABILITY_NO = 0,
		COL_MINCE_TRANCEABILITY_TIMEINT = 1,
		COL_MINCE_TRANCEABILITY_DATETIME = 2,
		COL_MINCE_TRANCEABILITY_TIME = 3
	}
}
