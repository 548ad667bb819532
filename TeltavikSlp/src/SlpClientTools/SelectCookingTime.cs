using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The cooking times: lists the cooking time records in number order and returns the one
	/// chosen (GetSelectedRecNo); records are deleted here (no record editor exists for the table).
	/// The caller sets m_SlpClient, m_table, m_dataTable (the table's rows), m_nInitValue (the
	/// record selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectCookingTime : SelectTableBase
	{
		public SelectCookingTime()
			: base("SelectCookingTime", "Cooking Times", SlpDataTableId.SQL_TABLE_134)
		{
			m_bHasRecordEditor = false;
		}
	}
}
