namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the mince traceability table (SQL_TABLE_136): the lot number (the record
	/// number, column 0), the updated date (3) and the updated time (4), as its editor and its
	/// report read them by position.
	/// </summary>
	public enum MinceTraceDataFields
	{
		COL_MINCE_TRANCEABILITY_NO = 0,
		COL_MINCE_TRANCEABILITY_TIMEINT = 0,
		COL_MINCE_TRANCEABILITY_DATETIME = 3,
		COL_MINCE_TRANCEABILITY_TIME = 4
	}
}
