using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The operators: lists the records of the operator table in number order, returns the one
	/// chosen (GetSelectedRecNo) and adds, edits and deletes them, a record at a time through
	/// EditOperator. The caller sets m_SlpClient, m_table, m_dataTable (the table's rows),
	/// m_nInitValue (the operator selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableOperators : SelectTableBase
	{
		#region Initialization
		public SelectTableOperators()
			: base("SelectTableOperators", "Operators", SlpDataTableId.OPERATOR_TABLE)
		{
		}
		#endregion

		#region Record editor
		protected override Form CreateEditor(DataRow row, DataRow newRow, long nRecNo)
		{
			EditOperator dlg = new EditOperator();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableOperator = m_table;
			dlg.m_dataRow = newRow;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.bIsCancel = false;
			return dlg;
		}

		protected override bool IsEditorCancelled(Form dlg)
		{
			return ((EditOperator)dlg).bIsCancel;
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			aStrings[1] = m_table.GetStringValue(row, SlpDataOperator.Name);
			aStrings[2] = m_table.GetStringValue(row, SlpDataOperator.AccessLevel);
		}

		protected override void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(55, ResourceManage.GetString("TitleName")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(25, ResourceManage.GetString("Access Level")));
		}
		#endregion
	}
}
