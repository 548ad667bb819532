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
	/// The lookup data: lists the lookup entries (each of a lookup table, its attribute, with a
	/// number and a text) by number and returns the number of the one chosen (GetSelectedRecNo).
	/// Add opens SelectLookupData on a new lookup table, Edit on the lookup table of the entry
	/// selected, where its entries are added, edited and deleted; Delete removes the entry. The
	/// caller sets m_SlpClient, m_table, m_dataTable (the table's rows) and m_nSelectMode before
	/// showing it.
	/// </summary>
	public class SelectLookup : FormEx
	{
		#region Member variables
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;

		/// <summary>The listed rows, in number order; list rows and m_nSelectionIdx index it</summary>
		private ArrayList m_aRows = new ArrayList();
		private SelectionListControl selectionList;

		/// <summary>Which buttons the list offers</summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}
		#endregion

		#region Initialization
		public SelectLookup()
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
			this.selectionList.DataTableId = SlpDataTableId.SLP_DATA_LOOKUP;
			this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new Size(748, 669);
			this.selectionList.TabIndex = 0;
			//
			// SelectLookup
			//
			this.ClientSize = new Size(749, 667);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectLookup";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Lookup Data";
			this.Load += new EventHandler(this.SelectLookup_Load);
			this.Shown += new EventHandler(this.SelectLookup_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Number of the entry chosen; 0 when none is.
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
		/// Opens SelectLookupData on the entries of one lookup table (rowTable names it: its
		/// attribute and text), then lists the entries again.
		/// </summary>
		private void ShowLookupTable(DataRow rowTable)
		{
			using (SelectLookupData dlg = new SelectLookupData())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_table = m_table;
				dlg.m_dataRow = rowTable;
				dlg.m_tableLookupData = m_table;
				dlg.m_dataTableLookup = m_dataTable;
				dlg.m_nSelectMode = SelectionListMode.AddEditDelete;
				dlg.ShowDialog();
			}
			RefreshRows();
		}

		/// <summary>
		/// Lists the table's rows (all but deleted ones) by lookup table, then number.
		/// </summary>
		private void RefreshRows()
		{
			m_aRows.Clear();
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					m_aRows.Add(row);
				}
			}
			m_aRows.Sort(new EntryComparer(m_table));
		}

		/// <summary>
		/// Row of an entry in the list; -1 when it is not listed.
		/// </summary>
		private int GetCurrentIndex(long nAttributeId, long nRecNo)
		{
			for (int i = 0; i < m_aRows.Count; i++)
			{
				DataRow row = (DataRow)m_aRows[i];
				if (GetAttributeId(row) == nAttributeId && m_table.GetRecordNo(row) == nRecNo)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>The lookup table (attribute) of an entry</summary>
		private int GetAttributeId(DataRow row)
		{
			return m_table.GetNumericValue(row, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID);
		}

		/// <summary>Orders the entries by lookup table, then number</summary>
		private class EntryComparer : IComparer
		{
			private SlpDbTable m_Table;

			public EntryComparer(SlpDbTable table)
			{
				m_Table = table;
			}

			public int Compare(object x, object y)
			{
				DataRow rowX = (DataRow)x;
				DataRow rowY = (DataRow)y;
				int nResult = m_Table.GetNumericValue(rowX, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID)
					.CompareTo(m_Table.GetNumericValue(rowY, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID));
				if (nResult == 0)
				{
					nResult = m_Table.GetRecordNo(rowX).CompareTo(m_Table.GetRecordNo(rowY));
				}
				return nResult;
			}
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
			aStrings[0] = GetAttributeId(row).ToString();
			aStrings[1] = m_table.GetRecordNo(row).ToString();
			aStrings[2] = m_table.GetStringValue(row, (int)LookupDataHolder.COL_LDH_LOOKUPTXT);
			return true;
		}

		private void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(20, ResourceManage.GetString("Lookup Table No.")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("No")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(64, ResourceManage.GetString("Name")));
		}

		/// <summary>
		/// Starts a new lookup table (the lowest attribute not used yet) and opens it.
		/// </summary>
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			int nAttributeId = 1;
			ArrayList aUsed = new ArrayList();
			foreach (DataRow row in m_aRows)
			{
				aUsed.Add(GetAttributeId(row));
			}
			while (aUsed.Contains(nAttributeId))
			{
				nAttributeId++;
			}
			DataRow rowTable = m_dataTable.NewRow();
			m_table.SetValue(rowTable, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID, nAttributeId);
			int nCount = m_aRows.Count;
			ShowLookupTable(rowTable);
			bIsNew = m_aRows.Count > nCount;
			nIdx = Math.Max(0, Math.Min(nIdx, m_aRows.Count - 1));
			for (int i = 0; i < m_aRows.Count; i++)
			{
				if (GetAttributeId((DataRow)m_aRows[i]) == nAttributeId)
				{
					nIdx = i;
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// Opens the lookup table of the entry selected.
		/// </summary>
		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			int nAttributeId = GetAttributeId(row);
			long nRecNo = m_table.GetRecordNo(row);
			ShowLookupTable(row);
			bIsNew = false;
			nIdx = Math.Max(0, GetCurrentIndex(nAttributeId, nRecNo));
			return true;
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
			int nAttributeId = GetAttributeId(row);
			long nRecNo = m_table.GetRecordNo(row);
			m_aRows.RemoveAt(nIdx);
			row.Delete();
			m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
			m_table.Update(m_dataTable);
			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo, nAttributeId);
			return true;
		}

		private void DoSelect()
		{
			DialogResult = DialogResult.OK;
		}
		#endregion

		#region Form events
		private void SelectLookup_Load(object sender, EventArgs e)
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

			selectionList.RefreshItems();

			Text += " - " + m_SlpClient.GetDBName;
		}

		private void SelectLookup_Shown(object sender, EventArgs e)
		{
			selectionList.Focus();
		}
		#endregion
	}
}
