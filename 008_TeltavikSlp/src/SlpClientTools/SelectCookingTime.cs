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
	/// The cooking times: lists the cooking time records in number order and returns the one
	/// chosen (GetSelectedRecNo); records are deleted here (no record editor exists for the table).
	/// The caller sets m_SlpClient, m_table, m_dataTable (the table's rows), m_nInitValue (the
	/// record selected first) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectCookingTime : FormEx
	{
		#region Member variables
		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>Number of the cooking time selected when the list opens</summary>
		public int m_nInitValue;

		/// <summary>The listed rows, in number order; list rows and m_nSelectionIdx index it</summary>
		private ArrayList m_aRows = new ArrayList();

		/// <summary>Column of a record's name</summary>
		private const int COL_NAME = 1;
		private SelectionListControl selectionList;

		/// <summary>Which buttons the list offers</summary>
		public SelectionListMode m_nSelectMode
		{
			get { return selectionList.m_nSelectMode; }
			set { selectionList.m_nSelectMode = value; }
		}
		#endregion

		#region Initialization
		public SelectCookingTime()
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
			this.selectionList.DataTableId = SlpDataTableId.SQL_TABLE_134;
			this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
			this.selectionList.Location = new Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new Size(748, 669);
			this.selectionList.TabIndex = 0;
			//
			// SelectCookingTime
			//
			this.ClientSize = new Size(749, 667);
			this.Controls.Add(this.selectionList);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectCookingTime";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Cooking Times";
			this.Load += new EventHandler(this.SelectCookingTime_Load);
			this.Shown += new EventHandler(this.SelectCookingTime_Shown);
			this.ResumeLayout(false);
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Number of the cooking time chosen; 0 when none is.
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
			// Only the first line of the name fits in a cell.
			aStrings[1] = SlpDescTextUtils.GetNextLineText(m_table.GetStringValue(row, COL_NAME).ToCharArray(), 0);
			return true;
		}

		private void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, ResourceManage.GetString("TitleName")));
		}

		/// <summary>
		/// No record editor exists for this table: records are not added here.
		/// </summary>
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			return false;
		}

		/// <summary>
		/// No record editor exists for this table: records are not edited here.
		/// </summary>
		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			return false;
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
		private void SelectCookingTime_Load(object sender, EventArgs e)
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

		private void SelectCookingTime_Shown(object sender, EventArgs e)
		{
			selectionList.Focus();
		}
		#endregion
	}
}
