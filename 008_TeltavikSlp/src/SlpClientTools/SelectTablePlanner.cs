using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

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
	public class SelectTablePlanner : FormEx
	{
		#region Member variables
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>Scheduler number of the plan selected when the list opens</summary>
		public int m_nInitValue;
		/// <summary>Number of the campaign or message the list was opened from (0: none)</summary>
		public int m_nTransferNo;
		/// <summary>True: m_nTransferNo is a campaign; false: an advertising message</summary>
		public bool m_bIsCompaignTranfer;

		/// <summary>The listed rows, in number order; list rows and m_nSelectionIdx index it</summary>
		private ArrayList m_aRows = new ArrayList();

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
		private bool m_bIsAddNew;
		private SelectionListControl selectionList;

		/// <summary>Which buttons the list offers</summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}
		#endregion

		#region Initialization
		public SelectTablePlanner()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);

			selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
			selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
			selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
			selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(Close);
			selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
		}

		private void InitializeComponent()
		{
			this.selectionList = new SelectionListControl();
			this.SuspendLayout();
			//
			// selectionList
			//
			this.selectionList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.selectionList.BackColor = Color.WhiteSmoke;
			this.selectionList.DataTableId = SlpDataTableId.PlannerNet4;
			this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new Size(748, 669);
			this.selectionList.TabIndex = 0;
			//
			// SelectTablePlanner
			//
			this.ClientSize = new Size(749, 667);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTablePlanner";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Planner";
			this.Load += new EventHandler(this.SelectTablePlanner_Load);
			this.Shown += new EventHandler(this.SelectTablePlanner_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Scheduler number of the plan chosen; 0 when none is.
		/// </summary>
		public long GetSelectedRecNo()
		{
			if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
			{
				return 0;
			}
			return m_table.GetRecordNo((DataRow)m_aRows[selectionList.m_nSelectionIdx]);
		}

		/// <summary>
		/// Edits a copy of a plan (a new one when row is null) in EditPlanner, which stores it on
		/// OK and puts it in m_aRows.
		/// </summary>
		/// <returns>True when a plan was stored</returns>
		private bool ShowDialog(DataRow row, long nRecNo, long nActionNo, ref int nIdx, ref bool bIsNew)
		{
			DataRow newRow = m_dataTable.NewRow();
			if (row == null)
			{
				m_table.SetDefaults(newRow, nRecNo, nActionNo);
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

			IParentForm parentForm = MdiParent as IParentForm;
			DialogResult result;
			if (parentForm != null)
			{
				// Inside the main window the editor is a child form, not modal: wait for it,
				// keeping the window alive.
				parentForm.ShowNextForm(dlg);
				while (!dlg.IsFormClosed)
				{
					System.Threading.Thread.Sleep(2);
					Application.DoEvents();
				}
				result = dlg.DialogResult;
			}
			else
			{
				result = dlg.ShowDialog();
			}
			if (result != DialogResult.OK)
			{
				return false;
			}
			// The editor keeps m_aRows in order; the plan it ended on is selected.
			m_aRows.Sort(new DbRowComparer(m_table));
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

		/// <summary>
		/// Row of a record in the list; -1 when it is not listed.
		/// </summary>
		private int GetCurrentIndex(long nRecNo)
		{
			for (int i = 0; i < m_aRows.Count; i++)
			{
				if (m_table.GetRecordNo((DataRow)m_aRows[i]) == nRecNo)
				{
					return i;
				}
			}
			return -1;
		}
		#endregion

		#region Selection list handlers
		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			long nActionNo;
			aStrings[0] = m_table.GetRecordNo(row, out nActionNo).ToString();
			aStrings[1] = nActionNo.ToString();
			aStrings[2] = m_table.GetStringValue(row, COL_DESCRIPTION);
			aStrings[3] = m_table.GetDateValue(row, COL_START_DATE).ToShortDateString();
			aStrings[4] = m_table.GetDateValue(row, COL_END_DATE).ToShortDateString();
			return true;
		}

		private void GetColumnData()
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
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			long nRecNo = Math.Max(1, m_table.MinRecNo);
			ArrayList aUsed = new ArrayList();
			foreach (DataRow row in m_aRows)
			{
				aUsed.Add(m_table.GetRecordNo(row));
			}
			while (aUsed.Contains(nRecNo))
			{
				nRecNo++;
			}
			if (nRecNo > m_table.MaxRecNo)
			{
				MessageBox.Show(SlpUtils.GetErrorMessage(SlpErrCode.SLPERR_TABLE_FULL), SlpApp.theApp.sSoftName);
				return false;
			}
			m_bIsAddNew = true;
			return ShowDialog(null, nRecNo, 1, ref nIdx, ref bIsNew);
		}

		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			long nActionNo;
			long nRecNo = m_table.GetRecordNo(row, out nActionNo);
			m_bIsAddNew = false;
			return ShowDialog(row, nRecNo, nActionNo, ref nIdx, ref bIsNew);
		}

		private bool DoDelete(int nIdx)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName,
				MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			long nActionNo;
			long nRecNo = m_table.GetRecordNo(row, out nActionNo);
			m_dataTable.Rows.Remove(row);
			m_aRows.RemoveAt(nIdx);
			m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
			// A plan is one action of its scheduler: only that row goes.
			m_table.Delete(nRecNo, nActionNo, COLNAME_ACTION_NO);
			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			return true;
		}

		private void DoSelect()
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Form events
		private void SelectTablePlanner_Load(object sender, EventArgs e)
		{
			// Deleted rows stay in the DataTable until its changes are accepted; they are not listed.
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					m_aRows.Add(row);
				}
			}
			m_aRows.Sort(new DbRowComparer(m_table));

			Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionList.m_SlpClient = m_SlpClient;
			GetColumnData();

			// Inside the main window the cancel button is a hidden Back; alone it is a Close button.
			bool bIsChild = (MdiParent as IParentForm) != null;
			selectionList.buttonCancel.Text = bIsChild ? "&Back" : "&Close";
			selectionList.buttonCancel.ButtonType = bIsChild ? ButtonEx.ButtonTypes.Back : ButtonEx.ButtonTypes.Close;
			selectionList.buttonCancel.Visible = !bIsChild;

			selectionList.m_nSelectionIdx = Math.Max(0, GetCurrentIndex(m_nInitValue));
			selectionList.RefreshItems();

			Text += " - " + m_SlpClient.GetDBName;
		}

		private void SelectTablePlanner_Shown(object sender, EventArgs e)
		{
			selectionList.Focus();
		}
		#endregion
	}
}
