/*
 * Shows the operator records of m_dataTable as a sorted list and lets the user pick, add, edit or
 * delete a record, or rebuild the whole table by synchronizing. The caller must set m_SlpClient,
 * m_table, m_dataTable and m_nInitValue before the form loads, because both Load handlers read
 * them. m_aRows holds the sorted, non-deleted rows. The SelectionListControl calls back through
 * delegates with indices into m_aRows. After any change to m_dataTable, RefreshListData must run
 * before ReflectToSelectionList so those indices match the rows the list shows.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Data;
using System.Text;
using System.Collections.Generic;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	public class SelectTableIzOperators : FormEx
	{
		private System.ComponentModel.IContainer components;
		private SelectionListControl selectionList;
		private ButtonEx buttonMasterImport;

		public SlpClient m_SlpClient;
		public SlpDbTable m_table;
		public DataTable m_dataTable;
		/// <summary>
		/// Record number to preselect. It is matched against each list item's text in
		/// selectionList_Load.
		/// </summary>
		public Int64 m_nInitValue ;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources;
			resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableIzOperators));
			this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.buttonMasterImport = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.SuspendLayout();
			// 
			// selectionList
			// 
			this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.IzOperators;
			this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9);
			this.selectionList.Location = new System.Drawing.Point(0, 0);
			this.selectionList.Name = "selectionList";
			this.selectionList.Size = new System.Drawing.Size(748, 673);
			this.selectionList.TabIndex = 0;
			this.selectionList.Load += new System.EventHandler(this.selectionList_Load);
			// 
			// buttonMasterImport
			// 
			this.buttonMasterImport.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.buttonMasterImport.BackImage = null;
			this.buttonMasterImport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ArrowButton;
			this.buttonMasterImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9);
			this.buttonMasterImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonMasterImport.Image")));
			this.buttonMasterImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonMasterImport.Location = new System.Drawing.Point(212, 5);
			this.buttonMasterImport.Name = "buttonMasterImport";
			this.buttonMasterImport.Size = new System.Drawing.Size(62, 30);
			this.buttonMasterImport.TabIndex = 1;
			this.buttonMasterImport.Text = "&Synchronized";
			this.buttonMasterImport.UseVisualStyleBackColor = false;
			this.buttonMasterImport.Click += new System.EventHandler(this.buttonMasterImport_Click);
			// 
			// SelectTableIzOperators
			// 
			this.ClientSize = new System.Drawing.Size(749, 667);
			this.Controls.Add(this.buttonMasterImport);
			this.Controls.Add(this.selectionList);
			this.Font = new System.Drawing.Font("Tahoma", 9);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTableIzOperators";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Operators";
			this.Load += new System.EventHandler(this.SelectTableIzOperators_Load);
			this.Shown += new System.EventHandler(this.SelectTableIzOperators_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectTableIzOperators_KeyDown);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Forwards the selection mode to the list control, so it can be set before the form is
		/// shown.
		/// </summary>
		public SelectionListMode m_nSelectMode
		{
			get
			{
				return selectionList.m_nSelectMode;
			}
			set
			{
				selectionList.m_nSelectMode = value;
			}
		}


		public SelectTableIzOperators()
		{
			m_aRows = new System.Collections.ArrayList();
			// The keys are the column indices later passed to m_table.GetStringValue. GetItemData
			// maps a list column's title back to its key, so these titles must equal the ones used
			// in selectionList_Load.
			m_dictListColumnName = new System.Collections.Generic.Dictionary<int, String>() { { 0, ResourceManage.GetString("TitleNo.") }, { 1, ResourceManage.GetString("TitleName") } };

			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);

			// The list control drives all row rendering and actions through these callbacks.
			// Cancel simply closes the form.
			this.selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemData);
			this.selectionList.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAdd);
			this.selectionList.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEdit);
			this.selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDelete);
			this.selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(this.Close);
			this.selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
		}

		/// <summary>
		/// Snapshot of m_dataTable rows in display order. List indices refer to positions here, not
		/// to m_dataTable.
		/// </summary>
		System.Collections.ArrayList m_aRows;
		private System.Collections.Generic.Dictionary<int, string> m_dictListColumnName;

		public Int64 GetSelectedRecNo()
		{
			// A negative record number from the lookup is clamped to 0.
			Int64 nRecNo = IzUtils.GetRecNo(m_table, m_aRows, selectionList.m_nSelectionIdx);
			if (0 > nRecNo)
			{
				nRecNo = 0;
			}
			return nRecNo;
		}

		private void selectionList_Load(object sender, EventArgs e)
		{
			selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionList.m_SlpClient = this.m_SlpClient;
			selectionList.RefeshBtEnable();

			// With no IParentForm MDI parent, cancel reads Close and stays visible. Under such a
			// parent it becomes a Back button but is hidden.
			this.selectionList.buttonCancel.Text = (this.MdiParent as IParentForm) == null ? ResourceManage.GetString("&Close") : ResourceManage.GetString("&Back");
			this.selectionList.buttonCancel.ButtonType = (this.MdiParent as IParentForm) == null ? ButtonEx.ButtonTypes.CloseButton : ButtonEx.ButtonTypes.BackButton;
			this.selectionList.buttonCancel.Visible = (this.MdiParent as IParentForm) == null ? true : false;

			// Column widths are 19 and 80. Each title is a value of m_dictListColumnName, so
			// GetItemData can resolve it.
			this.selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, this.m_dictListColumnName[0]));
			this.selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, this.m_dictListColumnName[1]));

			RefreshListData();
			ReflectToSelectionList();

			// Compares each item's text with m_nInitValue as a string; for example, 5 matches an
			// item whose text is "5". If nothing matches, the first item is selected.
			int nIndex = 0;
			for (int i = 0; i < this.selectionList.listItem.Items.Count; i++)
			{
				if (this.selectionList.listItem.Items[i].Text.ToString() == (m_nInitValue.ToString()))
				{
					nIndex = i;
					break;
				}
			}

			selectionList.SelectItem(nIndex);
		}

		private void SelectTableIzOperators_Load(object sender, EventArgs e)
		{
			this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
			this.Text += " - " + m_SlpClient.GetDBName;

			RefreshSupported();
		}

		void RefreshSupported()
		{
			bool bAdd, bEdit, bDelete;
			bAdd = m_SlpClient.IsDataAddSupported((SlpDataTableId)m_table.m_nTableIdx);
			bEdit = m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_table.m_nTableIdx);
			bDelete = m_SlpClient.IsDataDeleteSupported((SlpDataTableId)m_table.m_nTableIdx);

			bool bEnable = false;
			// Non-short-circuit & runs all three queries. Synchronizing is allowed only when add,
			// update and delete are all supported, since DoSynchro deletes and rewrites the table.
			if (bAdd & bEdit & bDelete)
			{
				bEnable = true;
			}

			this.buttonMasterImport.Enabled = bEnable;
		}

		void RefreshListData()
		{
			m_aRows.Clear();
			
			foreach (DataRow row in m_dataTable.Rows)
			{
				// Deleted rows are still in the Rows collection until accepted, so they are
				// skipped here.
				if (row.RowState == DataRowState.Deleted)
					continue;
				m_aRows.Add(row);
			}

			// The order comes from DbRowComparer on m_table, so list positions depend on it.
			System.Collections.IComparer com = new DbRowComparer(m_table);
			m_aRows.Sort(com);

		}

		void ReflectToSelectionList()
		{
			selectionList.RefreshList();
			selectionList.RefreshItems();
		}

		private void SelectTableIzOperators_Shown(object sender, EventArgs e)
		{
			// Places the sync button 6 pixels right of the list's Delete button, converted to form
			// coordinates by adding the list's own location.
			int nX = this.selectionList.Location.X + this.selectionList.buttonDelete.Location.X + this.selectionList.buttonDelete.Size.Width + 6;
			int nY = this.selectionList.Location.Y + this.selectionList.buttonDelete.Location.Y;
			this.buttonMasterImport.Location = new Point(nX, nY);
			// Shown only under an IParentForm parent, which is the case where the cancel button is
			// hidden.
			this.buttonMasterImport.Visible = (this.MdiParent as IParentForm) != null;
			selectionList.Focus();
		}

		/// <summary>
		/// Returns false for an index outside m_aRows. For each list column, the title is turned
		/// back into a table column index. A title not found in the dictionary yields an empty
		/// cell; for example, the "TitleName" title maps to key 1 and then to
		/// m_table.GetStringValue(row, 1).
		/// </summary>
		bool GetItemData(Int32 nIdx, ref String[] aStrings, ref Object listViewItemTag)
		{
			if ((nIdx < 0) || (nIdx >= m_aRows.Count))
			{
				return false;
			}

			DataRow row = (DataRow)m_aRows[nIdx];

			for (Int32 x = 0; x < selectionList.m_aColumns.Count; x++)
			{
				string sTitle = ((SelectionListCtrlColumn)selectionList.m_aColumns[x]).m_sTitle;
				int nColumnIndex;
				bool bResult = IzUtils.GetKeyByValue(m_dictListColumnName, sTitle, out nColumnIndex);
				String str = "";
				if (bResult)
				{
					str = m_table.GetStringValue(row, nColumnIndex);
				}

				aStrings[x] = str;
			}

			return true;
		}

		bool DoAdd(ref Int32 nIdx, ref Boolean bIsNew)
		{
			Int64 nCurrentRecNo;
			// The selected record's number is handed to the edit form. SetNewRecNo then replaces
			// it with the number for the new record.
			nCurrentRecNo = IzUtils.GetRecNo(m_table, m_aRows, selectionList.GetSelctIndex());

			bIsNew = false;

			SlpErrCode nResult = ShowForm(EditMode.New, ref nCurrentRecNo);
			if (nResult != SlpErrCode.SLPERR_OK)
			{
				ClientUtils.ShowErrorMessage(nResult);
				return false;
			}
			
			RefreshListData();
			ReflectToSelectionList();
			// Re-locates the record after the rebuild, because sorting can move it.
			nIdx = GetCurrentIndex(nCurrentRecNo);
			return true;
		}

		bool DoEdit(ref Int32 nIdx, ref Boolean bIsNew)
		{	
			bIsNew = false;
			Int64 nCurrentRecNo;
			nCurrentRecNo = IzUtils.GetRecNo(m_table, m_aRows, nIdx);

			// A negative number means the index has no record, so nothing is edited.
			if (0 > nCurrentRecNo)
			{
				return false;
			}

			SlpErrCode nResult = ShowForm(EditMode.Edit, ref nCurrentRecNo);
			if (nResult != SlpErrCode.SLPERR_OK)
			{
				ClientUtils.ShowErrorMessage(nResult);
				return false;
			}

			RefreshListData();
			ReflectToSelectionList();
			nIdx = GetCurrentIndex(nCurrentRecNo);

			return true;
		}

		private enum EditMode
		{
			New,
			Edit,
		}

		/// <summary>
		/// Only SetNewRecNo can make this return an error. In Edit mode the form always opens.
		/// Under an IParentForm parent, the edit form is shown non-modally, and the loop pumps
		/// messages with 2 ms sleeps until it closes, so the call still blocks like ShowDialog.
		/// nRecNo is overwritten with the form's final record number.
		/// </summary>
		SlpErrCode ShowForm(EditMode eEditMode, ref Int64 nRecNo)
		{
			SlpErrCode nRet = SlpErrCode.SLPERR_OK;
			EditIzOperator formEditRecord = new EditIzOperator();
			formEditRecord.m_nCurrentNo = nRecNo;
			formEditRecord.m_dataTable = m_dataTable;
			formEditRecord.m_table = m_table;
			formEditRecord.m_SlpClient = m_SlpClient;

			if (eEditMode == EditMode.New)
			{
				nRet = formEditRecord.SetNewRecNo();
			}

			if (nRet == SlpErrCode.SLPERR_OK)
			{
				IParentForm ifrm = (this.MdiParent as IParentForm);
				if (ifrm != null)
				{
					ifrm.ShowNextForm(formEditRecord);

					while (formEditRecord.IsFormClosed == false)
					{
						System.Threading.Thread.Sleep(2);
						Application.DoEvents();
					}
				}
				else
				{
					formEditRecord.ShowDialog();
				}
				nRecNo = formEditRecord.m_nCurrentNo;
			}
			
			return nRet;
		}

		int GetCurrentIndex(Int64 nCurrentRecNo)
		{
			// If the record is missing from m_aRows, the previous record's position is used
			// instead. If that also fails, index 0 is returned.
			int nIndex = IzUtils.GetIndex(m_table, m_aRows, nCurrentRecNo);

			if (0 > nIndex)
			{//Cannot find the index
				//the prev record number
				Int64 nPrevRecNo = IzUtils.GetPrevNextRecNo(IzUtils.PrevNextMode.Prev, m_table, m_aRows, nCurrentRecNo);
				if (0 <= nPrevRecNo)
				{//get the prev index
					nIndex = IzUtils.GetIndex(m_table, m_aRows, nPrevRecNo);
				}
			}

			if (0 > nIndex)
			{
				nIndex = 0;
			}

			return nIndex;
		}

		bool DoDelete(Int32 nIdx)
		{
			if ((nIdx < 0) || (nIdx >= m_aRows.Count))
			{
				return false;
			}

			// Deletes nothing unless the user confirms with OK.
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}

			DataRow row = (DataRow)m_aRows[nIdx];
			Int64 nRecNo = m_table.GetRecordNo(row);

			// Rows.Remove drops the row from the collection rather than marking it Deleted. The
			// record number must be read before this.
			m_dataTable.Rows.Remove(row);

			//Delete
			m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
			// The same number is passed as both bounds, so one record is logged and deleted
			// locally and then on the scale.
			m_table.Delete(nRecNo, nRecNo);

			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);

			RefreshListData();

			return true;
		}

		void DoSelect()
		{
			// Setting DialogResult closes a modal dialog. The caller then reads GetSelectedRecNo.
			this.DialogResult = DialogResult.OK;
		}

		private void SelectTableIzOperators_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyData == System.Windows.Forms.Keys.Enter)
			{
				// KeyPreview lets the form see Enter first. The highlighted item is copied into
				// m_nSelectionIdx so GetSelectedRecNo returns it.
				selectionList.m_nSelectionIdx = selectionList.GetSelectedItem();
				DoSelect();
			}
		}

		private void buttonMasterImport_Click(object sender, EventArgs e)
		{
			DialogResult nResult = MessageBox.Show(ResourceManage.GetString("MsgAskSynchro"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel);
			if (DialogResult.OK == nResult)
			{
				DoSynchro();
			}
			selectionList.Focus();
		}

		private void DoSynchro()
		{
			bool bSuccess = false;

			
			try
			{
				// Clears local rows before the remote delete, so the import fills an empty table.
				m_dataTable.Rows.Clear();

				bool bResultDelete;
				bool bResultExport;
				bool bResultImport;

				bResultDelete = IzUtils.DeleteAll(m_SlpClient, (SlpDataTableId)m_table.m_nTableIdx);
				List<int> liArgument1 = new List<int>
                {
                    (int)SlpDataTableId.ScalesDTOperators,
                    (int)SlpDataTableId.ScalesDTOperatorsFixed
                };
                List<int> liArgument2 = new List<int>
                {
                    (int)SlpDataTableId.ScalesDTOperators,
                    (int)SlpDataTableId.ScalesDTOperatorsFixed
                };

				
				bResultImport = IzUtils.ImportData(m_SlpClient, m_dataTable, (SlpDataTableId)m_table.m_nTableIdx, liArgument1, SlpDataTableId.ScalesDtChanges, liArgument2);
				// The imported rows are written back to the table with UpdateAll.
				bResultExport = IzUtils.UpdateAll(m_SlpClient, (SlpDataTableId)m_table.m_nTableIdx, m_dataTable);

				RefreshListData();
				ReflectToSelectionList();

				// Success requires delete, import and update to all report true. An exception is
				// logged and reported, after which the failure message is still shown.
				if (bResultDelete & bResultImport & bResultExport)
				{
					bSuccess = true;
				}
			}
			catch (Exception exception)
			{
				SlpClient.m_EventLog.LogException(exception);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SLPCLIENT_EXCEPTION);
			}

			// Resource key for the final message.
			string sMessage = "SynchroFail";
			if (bSuccess)
			{
				sMessage = "SynchroSuccess";
			}

			MessageBox.Show(ResourceManage.GetString(sMessage), SlpApp.theApp.sSoftName);
		}
	}
}
