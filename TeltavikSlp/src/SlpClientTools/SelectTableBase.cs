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
	/// The list of a table's records the table lists share: lists the rows in number order
	/// (GetRowComparer, IsListed) with a number and a name (GetColumnData, GetItemStrings),
	/// returns the one chosen (GetSelectedRecNo) and adds, edits and deletes them, a record at a
	/// time through the table's record editor (CreateEditor; tables without one add and edit
	/// none). The caller sets m_SlpClient, m_table, m_dataTable (the table's rows), m_nInitValue
	/// (the record selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableBase : FormEx
	{
		#region Member variables
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>Number of the record selected when the list opens (lists that set m_bSelectsInitValue)</summary>
		public int m_nInitValue;

		/// <summary>The listed rows, in number order; list rows and m_nSelectionIdx index it</summary>
		protected ArrayList m_aRows = new ArrayList();
		/// <summary>True while a new record is edited, false while a listed one is</summary>
		protected bool m_bIsAddNew;
		/// <summary>True: Add and Edit open the table's record editor; false: the table has none</summary>
		protected bool m_bHasRecordEditor = true;
		/// <summary>True: the row of m_nInitValue is selected when the list opens</summary>
		protected bool m_bSelectsInitValue = true;
		protected SelectionListControl selectionList;
		/// <summary>The key table of the records that have keys (child rows) and the keys of the record being edited (ReadKeys)</summary>
		protected SlpDbTable m_tableKeys;
		protected DataTable m_dataTableKeys;

		/// <summary>Column of a record's name</summary>
		private const int COL_NAME = 1;

		/// <summary>Which buttons the list offers</summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}
		#endregion

		#region Initialization
		/// <summary>
		/// The list of one table: sName names the form, sText is its caption until the table's name
		/// replaces it, nDataTableId the table the list's buttons are enabled for.
		/// </summary>
		protected SelectTableBase(string sName, string sText, SlpDataTableId nDataTableId)
		{
			InitializeComponent();
			this.Name = sName;
			this.Text = sText;
			selectionList.DataTableId = nDataTableId;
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
			// SelectTableBase
			//
			this.ClientSize = new Size(749, 667);
			this.Controls.Add(this.selectionList);
			DialogLayout.SetDialogFrame(this, null);
			this.Load += new EventHandler(this.SelectTableBase_Load);
			this.Shown += new EventHandler(this.SelectTableBase_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Number of the record chosen; 0 when none is.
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
		/// Lists the table's rows (all but deleted ones, which stay in the DataTable until its
		/// changes are accepted, and those IsListed leaves out) in the order of GetRowComparer.
		/// </summary>
		protected void RefreshRows()
		{
			m_aRows.Clear();
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted && IsListed(row))
				{
					m_aRows.Add(row);
				}
			}
			m_aRows.Sort(GetRowComparer());
		}

		/// <summary>True when a row is listed; all are.</summary>
		protected virtual bool IsListed(DataRow row)
		{
			return true;
		}

		/// <summary>The order of the listed rows: by record number.</summary>
		protected virtual IComparer GetRowComparer()
		{
			return new DbRowComparer(m_table);
		}

		/// <summary>
		/// Row of a record in the list; -1 when it is not listed.
		/// </summary>
		protected int GetCurrentIndex(long nRecNo)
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

		/// <summary>
		/// Lowest record number from the table's first that no row of aRows (in any order, deleted
		/// ones left out) has.
		/// </summary>
		protected long GetUnusedRecNo(IEnumerable aRows)
		{
			long nRecNo = Math.Max(1, m_table.MinRecNo);
			ArrayList aUsed = new ArrayList();
			foreach (DataRow row in aRows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					aUsed.Add(m_table.GetRecordNo(row));
				}
			}
			while (aUsed.Contains(nRecNo))
			{
				nRecNo++;
			}
			return nRecNo;
		}

		/// <summary>
		/// False, after telling the user the table is full, when nRecNo is past the table's last number.
		/// </summary>
		protected bool CheckTableNotFull(long nRecNo)
		{
			if (nRecNo > m_table.MaxRecNo)
			{
				MessageBox.Show(SlpUtils.GetErrorMessage(SlpErrCode.SLPERR_TABLE_FULL), SlpApp.theApp.sSoftName);
				return false;
			}
			return true;
		}

		/// <summary>
		/// A new row of the table to edit: a copy of row, or a record with the defaults under
		/// nRecNo when row is null.
		/// </summary>
		protected DataRow NewEditRow(DataRow row, long nRecNo)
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
			return newRow;
		}

		/// <summary>
		/// Shows a record editor and waits for it: inside the main window as a child form (not
		/// modal, keeping the window alive), alone as a modal dialog.
		/// </summary>
		/// <returns>How the editor was closed</returns>
		protected DialogResult ShowEditor(Form dlg)
		{
			IParentForm parentForm = MdiParent as IParentForm;
			if (parentForm == null)
			{
				return dlg.ShowDialog();
			}
			bool bIsFormClosed = false;
			dlg.FormClosed += delegate { bIsFormClosed = true; };
			parentForm.ShowNextForm(dlg);
			while (!bIsFormClosed)
			{
				System.Threading.Thread.Sleep(2);
				Application.DoEvents();
			}
			return dlg.DialogResult;
		}

		/// <summary>
		/// Edits a copy of a record (a new one when row is null) in the editor CreateEditor makes
		/// and stores it after OK: under its number (the editor may have changed it), replacing a
		/// record of that number (after asking when it is another record), saved to the database
		/// with its child rows (StoreChildRows) and sent to the scales. Inside the main window an
		/// editor closed by its Back button returns there to the screen before this one.
		/// </summary>
		/// <returns>True when a record was stored</returns>
		protected virtual bool EditRecord(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			long nOldRecNo = row == null ? -1 : m_table.GetRecordNo(row);
			DataRow newRow = NewEditRow(row, nRecNo);
			Form dlg = CreateEditor(row, newRow, nRecNo);
			if (dlg == null)
			{
				return false;
			}

			IParentForm parentForm = MdiParent as IParentForm;
			if (ShowEditor(dlg) != DialogResult.OK)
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
			long nNewRecNo = m_table.GetRecordNo(newRow);
			StoreChildRows(dlg, nNewRecNo);
			m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nNewRecNo);
			if (parentForm != null && IsEditorCancelled(dlg))
			{
				parentForm.ReturnForm();
			}
			return true;
		}

		/// <summary>
		/// The record editor of the table on newRow, the copy of row (null: a new record nRecNo);
		/// null when the record cannot be edited.
		/// </summary>
		protected virtual Form CreateEditor(DataRow row, DataRow newRow, long nRecNo)
		{
			return null;
		}

		/// <summary>True when the editor was closed by its Back button.</summary>
		protected virtual bool IsEditorCancelled(Form dlg)
		{
			return false;
		}

		/// <summary>
		/// Stores the child rows the editor kept of record nRecNo, once the record is stored; a
		/// record has none.
		/// </summary>
		protected virtual void StoreChildRows(Form dlg, long nRecNo)
		{
		}

		/// <summary>
		/// Reads the keys of record nRecNo, its child rows in the key table nKeyTableId, into
		/// m_tableKeys and m_dataTableKeys.
		/// </summary>
		/// <returns>False when they cannot be read</returns>
		protected bool ReadKeys(SlpDataTableId nKeyTableId, long nRecNo)
		{
			m_tableKeys = m_SlpClient.GetTable(nKeyTableId);
			return m_tableKeys.GetChildRows(nRecNo, out m_dataTableKeys) == SlpErrCode.ERR_NONE && m_dataTableKeys != null;
		}

		/// <summary>
		/// Stores the editor's keys (aKeyRows, a row or null a slot) as the keys of record nRecNo,
		/// replacing them as a whole: those emptied in the editor are gone. Each key takes the
		/// record's number (the key table's first column) and, unless nSlotColumn is -1, its slot.
		/// </summary>
		protected void StoreKeys(ArrayList aKeyRows, long nRecNo, int nSlotColumn)
		{
			DataTable newKeys = m_dataTableKeys.Clone();
			for (int nSlot = 0; nSlot < aKeyRows.Count; nSlot++)
			{
				DataRow keyRow = (DataRow)aKeyRows[nSlot];
				if (keyRow != null)
				{
					DataRow rowKey = newKeys.NewRow();
					m_tableKeys.CopyRowValues(rowKey, keyRow);
					m_tableKeys.SetValue(rowKey, 0, nRecNo);
					if (nSlotColumn >= 0)
					{
						m_tableKeys.SetValue(rowKey, nSlotColumn, nSlot);
					}
					newKeys.Rows.Add(rowKey);
				}
			}
			m_tableKeys.UpdateChildRows(nRecNo, newKeys);
		}

		/// <summary>
		/// Deletes the child rows of record nRecNo along with it; a record has none.
		/// </summary>
		protected virtual void DeleteChildRows(long nRecNo)
		{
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
			return true;
		}
		#endregion

		#region Selection list handlers
		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			GetItemStrings((DataRow)m_aRows[nIdx], aStrings);
			return true;
		}

		/// <summary>
		/// The cells of a listed row: its number and the first line of its name.
		/// </summary>
		protected virtual void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = m_table.GetRecordNo(row).ToString();
			// Only the first line of the name fits in a cell.
			aStrings[1] = SlpDescTextUtils.GetNextLineText(m_table.GetStringValue(row, COL_NAME).ToCharArray(), 0);
		}

		/// <summary>
		/// The list's columns (widths in percent of the list): number and name.
		/// </summary>
		protected virtual void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, ResourceManage.GetString("TitleName")));
		}

		/// <summary>
		/// Adds a record under the lowest free number; without a record editor none is added.
		/// </summary>
		protected virtual bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			if (!m_bHasRecordEditor)
			{
				return false;
			}
			long nRecNo = Math.Max(1, m_table.MinRecNo);
			foreach (DataRow row in m_aRows)
			{
				if (m_table.GetRecordNo(row) != nRecNo)
				{
					break;
				}
				nRecNo++;
			}
			if (!CheckTableNotFull(nRecNo))
			{
				return false;
			}
			m_bIsAddNew = true;
			return EditRecord(null, nRecNo, ref nIdx, ref bIsNew);
		}

		/// <summary>
		/// Edits the record of row nIdx; without a record editor none is edited.
		/// </summary>
		protected virtual bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (!m_bHasRecordEditor || nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			m_bIsAddNew = false;
			return EditRecord(row, m_table.GetRecordNo(row), ref nIdx, ref bIsNew);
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
			DeleteRecord(nIdx);
			return true;
		}

		/// <summary>
		/// Deletes the record of row nIdx (the user agreed): from the list, the table with its
		/// child rows (DeleteChildRows) and the scales.
		/// </summary>
		protected virtual void DeleteRecord(int nIdx)
		{
			DataRow row = (DataRow)m_aRows[nIdx];
			long nRecNo = m_table.GetRecordNo(row);
			m_dataTable.Rows.Remove(row);
			m_aRows.RemoveAt(nIdx);
			m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
			m_table.Delete(nRecNo, nRecNo);
			DeleteChildRows(nRecNo);
			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
		}

		private void DoSelect()
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Form events
		private void SelectTableBase_Load(object sender, EventArgs e)
		{
			RefreshRows();

			Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionList.m_SlpClient = m_SlpClient;
			GetColumnData();

			// Inside the main window the cancel button is a hidden Back; alone it is a Close button.
			bool bIsChild = (MdiParent as IParentForm) != null;
			selectionList.buttonCancel.Text = bIsChild ? "&Back" : "&Close";
			selectionList.buttonCancel.ButtonType = bIsChild ? ButtonEx.ButtonTypes.Back : ButtonEx.ButtonTypes.Close;
			selectionList.buttonCancel.Visible = !bIsChild;

			if (m_bSelectsInitValue)
			{
				selectionList.m_nSelectionIdx = Math.Max(0, GetCurrentIndex(m_nInitValue));
			}
			selectionList.RefreshItems();

			Text += " - " + m_SlpClient.GetDBName;
		}

		private void SelectTableBase_Shown(object sender, EventArgs e)
		{
			selectionList.Focus();
		}
		#endregion
	}
}
