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
	/// The memo presets: lists the memo preset keyboards in number order, returns the one chosen
	/// (GetSelectedRecNo) and adds, edits and deletes them, a keyboard at a time through
	/// EditMemoPresets. Made with true it lists the memo presets of the second kind (table 149).
	/// The caller sets m_SlpClient, m_table, m_dataTable (the table's rows), m_nInitValue (the
	/// preset selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableMemoPreset : FormEx
	{
		#region Member variables
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>Number of the memo preset selected when the list opens</summary>
		public int m_nInitValue;

		/// <summary>The listed rows, in number order; list rows and m_nSelectionIdx index it</summary>
		private ArrayList m_aRows = new ArrayList();

		/// <summary>Column of a memo preset's name</summary>
		private const int COL_NAME = 1;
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
		public SelectTableMemoPreset()
			: this(false)
		{
		}

		/// <summary>
		/// A list of the memo presets of the second kind (bIsSecondKind) or of the first.
		/// </summary>
		public SelectTableMemoPreset(bool bIsSecondKind)
		{
			InitializeComponent();
			selectionList.DataTableId = bIsSecondKind ? SlpDataTableId.SQL_TABLE_149 : SlpDataTableId.PRESET_MEMO;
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
			this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new Size(748, 669);
			this.selectionList.TabIndex = 0;
			//
			// SelectTableMemoPreset
			//
			this.ClientSize = new Size(749, 667);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTableMemoPreset";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Memo Presets";
			this.Load += new EventHandler(this.SelectTableMemoPreset_Load);
			this.Shown += new EventHandler(this.SelectTableMemoPreset_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Number of the memo preset chosen; 0 when none is.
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
		/// Edits a copy of a record (a new one when row is null) in EditMemoPresets and stores it
		/// after OK: under its number, replacing a record of that number (after asking when it is
		/// another record), saved to the database and sent to the scales.
		/// </summary>
		/// <returns>True when a record was stored</returns>
		private bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			long nOldRecNo = -1;
			DataRow newRow = m_dataTable.NewRow();
			if (row == null)
			{
				m_table.SetDefaults(newRow, nRecNo);
			}
			else
			{
				m_table.CopyRowValues(newRow, row);
				nOldRecNo = m_table.GetRecordNo(row);
			}

			EditMemoPresets dlg = new EditMemoPresets();
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_tableKeyboard = m_table;
			dlg.m_dataTableKeyboard = m_dataTable;
			dlg.m_dataRowKeyboard = newRow;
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
			if (!m_bIsAddNew && !m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_table.m_nTableIdx))
			{
				return false;
			}
			if (!StoreRow(newRow, nOldRecNo, ref nIdx, ref bIsNew))
			{
				return false;
			}
			if (parentForm != null && dlg.bIsCancel)
			{
				parentForm.ReturnForm();
			}
			return true;
		}

		/// <summary>
		/// Puts an edited row into the table under its record number (the editor may have changed
		/// it): in number order when the number is new, over the record of that number otherwise.
		/// </summary>
		private bool StoreRow(DataRow newRow, long nOldRecNo, ref int nIdx, ref bool bIsNew)
		{
			long nRecNo = m_table.GetRecordNo(newRow);
			int nPos = m_aRows.Count;
			for (int i = 0; i < m_aRows.Count; i++)
			{
				DataRow row = (DataRow)m_aRows[i];
				long nRowNo = m_table.GetRecordNo(row);
				if (nRecNo == nRowNo)
				{
					// Taking another record's number overwrites it: only when the user agrees.
					if (nRecNo != nOldRecNo && MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"),
						SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
					{
						return false;
					}
					m_SlpClient.LogUpdate(m_table, nRecNo);
					m_table.CopyRowValues(row, newRow);
					bIsNew = false;
					nIdx = i;
					nPos = -1;
					break;
				}
				if (nRecNo < nRowNo)
				{
					nPos = i;
					break;
				}
			}
			if (nPos >= 0)
			{
				m_SlpClient.LogAddition(m_table, nRecNo);
				m_dataTable.Rows.Add(newRow);
				m_aRows.Insert(nPos, newRow);
				bIsNew = true;
				nIdx = nPos;
			}
			m_table.Update(m_dataTable);
			m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
			return true;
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
			return true;
		}

		private void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, ResourceManage.GetString("TitleName")));
		}

		/// <summary>
		/// Adds a memo preset under the lowest free number.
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
		private void SelectTableMemoPreset_Load(object sender, EventArgs e)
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

		private void SelectTableMemoPreset_Shown(object sender, EventArgs e)
		{
			selectionList.Focus();
		}
		#endregion
	}
}
