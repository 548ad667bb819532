using System;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The label batches: lists the batches in number order with their item counts, returns the
	/// one chosen (GetSelectedRecNo) and adds, edits and deletes them, a batch at a time through
	/// EditLabelBatch (which stores the batch itself; the list then reads the table again, and
	/// sends the batch to the scales when the editor asks for it). The caller sets m_SlpClient,
	/// m_table, m_dataTable (the table's rows), m_nInitValue (the batch selected first) and
	/// m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableLabelBatch : SelectTableBase
	{
		#region Member variables
		/// <summary>Columns of a batch: its name and its PLU numbers (a list "101,205")</summary>
		private const int COL_NAME = 1;
		private const int COL_PLU_LIST = 2;
		#endregion

		#region Initialization
		public SelectTableLabelBatch()
			: base("SelectTableLabelBatch", "Label Batches", SlpDataTableId.LabelBatchStore)
		{
		}
		#endregion

		#region Record editor
		/// <summary>
		/// Edits a copy of a batch (a new one when row is null) in EditLabelBatch, which stores it
		/// on OK; the rows are then read again from the table.
		/// </summary>
		/// <returns>True when a batch was stored</returns>
		protected override bool EditRecord(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			DataRow newRow = NewEditRow(row, nRecNo);
			EditLabelBatch dlg = new EditLabelBatch();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableLabelBatch = m_table;
			dlg.m_dataRow = newRow;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.m_bIfSend = false;
			if (ShowEditor(dlg) != DialogResult.OK)
			{
				return false;
			}

			// The editor saved the batch under the number it shows (it may have changed it).
			long nSavedNo = m_table.GetRecordNo(newRow);
			bIsNew = GetCurrentIndex(nSavedNo) < 0;
			ReloadRows();
			nIdx = Math.Max(0, GetCurrentIndex(nSavedNo));
			if (dlg.m_bIfSend)
			{
				m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nSavedNo);
			}
			return true;
		}

		/// <summary>
		/// Reads the table's rows again and lists them in number order.
		/// </summary>
		private void ReloadRows()
		{
			DataTable dataTable;
			if (m_table.Get(out dataTable) == SlpErrCode.ERR_NONE && dataTable != null)
			{
				m_dataTable = dataTable;
			}
			RefreshRows();
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			aStrings[1] = m_table.GetStringValue(row, COL_NAME);
			// The batch's PLU numbers are kept as a list "101,205".
			string sPluList = m_table.GetStringValue(row, COL_PLU_LIST).Trim();
			aStrings[2] = (sPluList.Length == 0 ? 0 : sPluList.Split(',').Length).ToString();
		}

		protected override void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(60, ResourceManage.GetString("TitleName")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(20, ResourceManage.GetString("Items")));
		}
		#endregion
	}
}
