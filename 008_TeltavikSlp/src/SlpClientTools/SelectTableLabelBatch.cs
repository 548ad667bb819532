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
	/// The label batches: lists the batches in number order with their item counts, returns the
	/// one chosen (GetSelectedRecNo) and adds, edits and deletes them, a batch at a time through
	/// EditLabelBatch (which stores the batch itself; the list then reads the table again, and
	/// sends the batch to the scales when the editor asks for it). The caller sets m_SlpClient,
	/// m_table, m_dataTable (the table's rows), m_nInitValue (the batch selected first) and
	/// m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableLabelBatch : FormEx
	{
		#region Member variables
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>Number of the batch selected when the list opens</summary>
		public int m_nInitValue;

		/// <summary>The listed rows, in number order; list rows and m_nSelectionIdx index it</summary>
		private ArrayList m_aRows = new ArrayList();

		/// <summary>Columns of a batch: its name and its PLU numbers (a list "101,205")</summary>
		private const int COL_NAME = 1;
		private const int COL_PLU_LIST = 2;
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
		public SelectTableLabelBatch()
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
			this.selectionList.DataTableId = SlpDataTableId.LabelBatchStore;
			this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new Size(748, 669);
			this.selectionList.TabIndex = 0;
			//
			// SelectTableLabelBatch
			//
			this.ClientSize = new Size(749, 667);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTableLabelBatch";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Label Batches";
			this.Load += new EventHandler(this.SelectTableLabelBatch_Load);
			this.Shown += new EventHandler(this.SelectTableLabelBatch_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Number of the batch chosen; 0 when none is.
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
		/// Edits a copy of a batch (a new one when row is null) in EditLabelBatch, which stores it
		/// on OK; the rows are then read again from the table.
		/// </summary>
		/// <returns>True when a batch was stored</returns>
		private bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			DataRow newRow = m_dataTable.NewRow();
			if (row == null)
			{
				m_table.SetDefaults(newRow, nRecNo);
			}
			else
			{
				m_table.CopyRowValues(newRow, row);
			}

			EditLabelBatch dlg = new EditLabelBatch();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableLabelBatch = m_table;
			dlg.m_dataRow = newRow;
			dlg.m_bIsAddNew = m_bIsAddNew;
			dlg.m_bIfSend = false;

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
			m_aRows.Clear();
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					m_aRows.Add(row);
				}
			}
			m_aRows.Sort(new DbRowComparer(m_table));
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
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			aStrings[1] = m_table.GetStringValue(row, COL_NAME);
			// The batch's PLU numbers are kept as a list "101,205".
			string sPluList = m_table.GetStringValue(row, COL_PLU_LIST).Trim();
			aStrings[2] = (sPluList.Length == 0 ? 0 : sPluList.Split(',').Length).ToString();
			return true;
		}

		private void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(60, ResourceManage.GetString("TitleName")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(20, ResourceManage.GetString("Items")));
		}

		/// <summary>
		/// Adds a batch under the lowest free number.
		/// </summary>
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			long nRecNo = Math.Max(1, m_table.MinRecNo);
			foreach (DataRow row in m_aRows)
			{
				if (m_table.GetRecordNo(row) != nRecNo)
				{
					break;
				}
				nRecNo++;
			}
			if (nRecNo > m_table.MaxRecNo)
			{
				MessageBox.Show(SlpUtils.GetErrorMessage(SlpErrCode.SLPERR_TABLE_FULL), SlpApp.theApp.sSoftName);
				return false;
			}
			m_bIsAddNew = true;
			return ShowDialog(null, nRecNo, ref nIdx, ref bIsNew);
		}

		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			m_bIsAddNew = false;
			return ShowDialog(row, m_table.GetRecordNo(row), ref nIdx, ref bIsNew);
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
			long nRecNo = m_table.GetRecordNo(row);
			m_dataTable.Rows.Remove(row);
			m_aRows.RemoveAt(nIdx);
			m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
			m_table.Delete(nRecNo, nRecNo);
			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			return true;
		}

		private void DoSelect()
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Form events
		private void SelectTableLabelBatch_Load(object sender, EventArgs e)
		{
			// Deleted rows stay in the DataTable until its changes are accepted; they are not listed.
			m_aRows.Clear();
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

		private void SelectTableLabelBatch_Shown(object sender, EventArgs e)
		{
			selectionList.Focus();
		}
		#endregion
	}
}
