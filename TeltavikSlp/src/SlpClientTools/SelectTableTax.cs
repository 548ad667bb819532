using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The taxes: lists the tax records in number order and returns the one chosen
	/// (GetSelectedRecNo); records are deleted here (no record editor exists for the table). The
	/// caller sets m_SlpClient, m_table, m_dataTable (the table's rows), m_nInitValue (the tax
	/// selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableTax : SelectTableBase
	{
		public SelectTableTax()
			: base("SelectTableTax", "Taxes", SlpDataTableId.Taxes)
		{
			m_bHasRecordEditor = false;
		}
	}
}
