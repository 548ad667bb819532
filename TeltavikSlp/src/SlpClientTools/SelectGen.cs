using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The records of table 131: lists them in number order and returns the one chosen
	/// (GetSelectedRecNo); records are deleted here (no record editor exists for the table). The
	/// caller sets m_SlpClient, m_table, m_dataTable (the table's rows) and m_nSelectMode before
	/// showing it; the list opens on its first record.
	/// </summary>
	public class SelectGen : SelectTableBase
	{
		public SelectGen()
			: base("SelectGen", "Select", SlpDataTableId.SQL_TABLE_131)
		{
			m_bHasRecordEditor = false;
			m_bSelectsInitValue = false;
		}
	}
}
