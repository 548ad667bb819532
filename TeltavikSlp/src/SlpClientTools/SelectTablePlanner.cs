using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The planner: lists the plans (a row each scheduler and action number, in that order) with
	/// their period, returns the scheduler number of the one chosen (GetSelectedRecNo) and adds,
	/// edits and deletes them through EditPlanner (which stores a plan itself and keeps the list's
	/// rows up to date). Opened from a campaign or a message (m_nTransferNo, m_bIsCompaignTranfer),
	/// a plan added here starts with its first action enabling that campaign or message. The
	/// caller sets m_SlpClient, m_table, m_dataTable (the table's rows), m_nInitValue (the plan
	/// selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTablePlanner : SelectTableBase
	{
		#region Member variables
		/// <summary>Number of the campaign or message the list was opened from (0: none)</summary>
		public int m_nTransferNo;
		/// <summary>True: m_nTransferNo is a campaign; false: an advertising message</summary>
		public bool m_bIsCompaignTranfer;

		/// <summary>Columns of a plan (as EditPlanner keeps them)</summary>
		private const int COL_DESCRIPTION = 1;
		private const int COL_START_DATE = 2;
		private const int COL_END_DATE = 4;
		/// <summary>First action's type; each action is three columns: type, kind of data, data number</summary>
		private const int COL_ACTION_TYPE = 15;
		private const string COLNAME_ACTION_NO = "ActionNo";
		/// <summary>Actions a plan holds</summary>
		private const int ACTION_SLOTS = 10;
		/// <summary>Action type that enables its data</summary>
		private const int ACTION_ENABLE = 1;
		/// <summary>Kinds of data an action activates: a campaign, an advertising message</summary>
		private const int MASTER_CAMPAIGN = 28;
		private const int MASTER_MESSAGE = 29;
		#endregion

		#region Initialization
		public SelectTablePlanner()
			: base("SelectTablePlanner", "Planner", SlpDataTableId.PlannerNet4)
		{
		}
		#endregion

		#region Record editor
		/// <summary>
		/// Edits a copy of a plan (a new one, its scheduler's first action, when row is null) in
		/// EditPlanner, which stores it on OK and puts it in m_aRows.
		/// </summary>
		/// <returns>True when a plan was stored</returns>
		protected override bool EditRecord(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			DataRow newRow = m_dataTable.NewRow();
			if (row == null)
			{
				m_table.SetDefaults(newRow, nRecNo, 1);
				if (m_nTransferNo > 0)
				{
					// Opened from a campaign or a message: the first action enables it.
					m_table.SetValue(newRow, COL_ACTION_TYPE, ACTION_ENABLE);
					m_table.SetValue(newRow, COL_ACTION_TYPE + 1, m_bIsCompaignTranfer ? MASTER_CAMPAIGN : MASTER_MESSAGE);
					m_table.SetValue(newRow, COL_ACTION_TYPE + 2, m_nTransferNo);
				}
			}
			else
			{
				m_table.CopyRowValues(newRow, row);
			}

			EditPlanner dlg = new EditPlanner();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tablePlanner = m_table;
			dlg.m_dataTable = m_dataTable;
			dlg.m_dataRow = newRow;
			dlg.m_aRows = m_aRows;
			dlg.m_aRowsList = GetActionList();
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.bIsCancel = false;
			if (ShowEditor(dlg) != DialogResult.OK)
			{
				return false;
			}
			// The editor keeps m_aRows in order; the plan it ended on is selected.
			m_aRows.Sort(GetRowComparer());
			bIsNew = dlg.bIsNew;
			nIdx = Math.Max(0, GetCurrentIndex(m_table.GetRecordNo(dlg.m_dataRow)));
			return true;
		}

		/// <summary>
		/// The actions of the listed plans as EditPlanner keeps them: ten entries a plan, in the
		/// order of m_aRows, each the plan number, the action slot (1 to 10), the plan's
		/// description, the kind of data the action activates and the data's number.
		/// </summary>
		private ArrayList GetActionList()
		{
			ArrayList aList = new ArrayList();
			foreach (DataRow row in m_aRows)
			{
				for (int nSlot = 0; nSlot < ACTION_SLOTS; nSlot++)
				{
					ArrayList aEntry = new ArrayList();
					aEntry.Add((int)m_table.GetRecordNo(row));
					aEntry.Add(nSlot + 1);
					aEntry.Add(m_table.GetStringValue(row, COL_DESCRIPTION).Trim());
					aEntry.Add(m_table.GetNumericValue(row, COL_ACTION_TYPE + 3 * nSlot + 1));
					aEntry.Add(m_table.GetNumericValue(row, COL_ACTION_TYPE + 3 * nSlot + 2));
					aList.Add(aEntry);
				}
			}
			return aList;
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			long nActionNo;
			aStrings[0] = m_table.GetRecordNo(row, out nActionNo).ToString();
			aStrings[1] = nActionNo.ToString();
			aStrings[2] = m_table.GetStringValue(row, COL_DESCRIPTION);
			aStrings[3] = m_table.GetDateValue(row, COL_START_DATE).ToShortDateString();
			aStrings[4] = m_table.GetDateValue(row, COL_END_DATE).ToShortDateString();
		}

		protected override void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(12, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(12, ResourceManage.GetString("Action No.")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(40, ResourceManage.GetString("Description")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(17, ResourceManage.GetString("Start Date")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(17, ResourceManage.GetString("End Date")));
		}

		/// <summary>
		/// Adds a plan under the lowest free scheduler number, as its first action.
		/// </summary>
		protected override bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			long nRecNo = GetUnusedRecNo(m_aRows);
			if (!CheckTableNotFull(nRecNo))
			{
				return false;
			}
			m_bIsAddNew = true;
			return EditRecord(null, nRecNo, ref nIdx, ref bIsNew);
		}

		/// <summary>
		/// A plan is one action of its scheduler: only that row goes.
		/// </summary>
		protected override void DeleteRecord(int nIdx)
		{
			DataRow row = (DataRow)m_aRows[nIdx];
			long nActionNo;
			long nRecNo = m_table.GetRecordNo(row, out nActionNo);
			m_dataTable.Rows.Remove(row);
			m_aRows.RemoveAt(nIdx);
			m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
			m_table.Delete(nRecNo, nActionNo, COLNAME_ACTION_NO);
			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
		}
		#endregion
	}
}
