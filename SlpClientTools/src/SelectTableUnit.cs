/*
 * A form that lists the rows of one database table and lets the user add, edit, delete or pick a
 * row through a SelectionListControl. The constructor connects the list control's delegates to
 * this form's handlers. When the list control loads, the non-deleted rows of m_dataTable are
 * copied into m_aRows and sorted, and that array is the index space the list uses. Add and edit
 * both run through ShowForm. It opens EditUnit inside the MDI parent and waits for it to close. It
 * then inserts or overwrites the row in both m_dataTable and m_aRows, saves the table and sends
 * the record to the scale. m_table, m_dataTable and m_SlpClient must be set before the form is
 * shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectTableUnit.
	/// </summary>
	public class SelectTableUnit : FormEx
	{
		/// <summary>
		/// Has no backing field of its own; reads and writes the list control's mode directly.
		/// </summary>
		public SelectionListMode m_nSelectMode
		{
            get { return this.selectionList.m_nSelectMode; }
            set { this.selectionList.m_nSelectMode = value; }
		}
        private SelectionListControl selectionList;
        private System.ComponentModel.Container components = null;

        public Teltavik.Slp.AppLogic.SlpClient      m_SlpClient;

        public Teltavik.Slp.ScaleDb.SlpDbTable  m_table;
		public DataTable             m_dataTable;

		public int              m_nInitValue;

		/// <summary>
		/// Rows in the order the list displays them; the indices passed in by the list control
		/// refer to this array, so every row added to or removed from m_dataTable is mirrored here
		/// at the matching position.
		/// </summary>
		private ArrayList            m_aRows;
		/// <summary>
		/// Set by DoAdd or DoEdit just before ShowForm and handed on to EditUnit.
		/// </summary>
		private bool                 m_bIsAddNew;


		//	INITIALIZATION *************************************************************

		// Constructor******
		public SelectTableUnit()
		{
			m_aRows = new ArrayList();
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
			// DoCancel is bound straight to Close, while the other actions go to the handlers
			// below.
			this.selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData); ;
			this.selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
			this.selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
			this.selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
			this.selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(Close);
			this.selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
		}

		//Resource clean up
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableUnit));
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpNutriPointUnit;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(748, 673);
            this.selectionList.TabIndex = 3;
            this.selectionList.Load += new System.EventHandler(this.selectionList_Load);
            // 
            // SelectTableUnit
            // 
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTableUnit";
            this.ShowInTaskbar = false;
            this.Text = "Select Table Unit";
            this.Shown += new System.EventHandler(this.SelectTableUnit_Shown);
            this.ResumeLayout(false);
        }
		#endregion

		// Show modal dialog: editor to add/edit unit******
		public bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			// A value of -1 marks a new record; for an edit it keeps the starting record number,
			// so saving back onto that same number skips the overwrite prompt.
			long nOldRecNo = -1;

			// Load dialog
			EditUnit dlg = new EditUnit();
			// The editor works on a detached copy, so the existing row stays unchanged unless the
			// result is saved.
			DataRow newRow = m_dataTable.NewRow();
			if (row == null)
				m_table.SetDefaults(newRow, nRecNo);
			else
			{
				m_table.CopyRowValues(newRow, row);
				nOldRecNo = m_table.GetRecordNo(row);
			}
			dlg.m_dataRow = newRow;
			dlg.m_tableUnit = m_table;
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_bIsAddNew = m_bIsAddNew; 

			// Display dialog
			if (dlg.ShowDialog() != DialogResult.OK)
				return false;
			// This check runs only after the user has confirmed the editor; if updates are not
			// supported, the edits are discarded and false is returned.
			if (!(m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SlpTeltavikNutriPointMaster)))
				return false;

			DataRow row2;
			bool bFinish = false;
			// The record number is read again because the editor may have changed it.
			nRecNo = m_table.GetRecordNo(newRow);

			// Check for overwrite or insert new...
			for (int i = 0; i < m_aRows.Count && !bFinish; i++)
			{
				row2 = (DataRow)m_aRows[i];
				// The scan assumes m_aRows is ascending by record number: the first row with a
				// larger number is where the new row goes, e.g. rows 1, 2, 5 with new record 3
				// give an insert at index 2, so nIdx is 2.
				if (nRecNo < m_table.GetRecordNo(row2))
				{
					// Insert new row...
					m_SlpClient.LogAddition(m_table, nRecNo);
					m_dataTable.Rows.Add(newRow);
					m_aRows.Insert(i, newRow);
					bFinish = true;
					bIsNew = true;
					nIdx = i;
				}
				else if (nRecNo == m_table.GetRecordNo(row2))
				{
					// Check for permission to overwrite...
					if (nRecNo != nOldRecNo)
					{
						// The prompt appears only when the edit moved the record onto a number
						// another row already holds; Cancel leaves both rows untouched.
						if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"),
							SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
							return false;
					}
					m_SlpClient.LogUpdate(m_table, nRecNo);
					// On overwrite the values go into the existing row2 and newRow is never added
					// to the table.
					m_table.CopyRowValues(row2, newRow);
					bFinish = true;
					bIsNew = false;
					nIdx = i;
				}
			}

			// Insert at end of list...
			if (!bFinish)
			{
				// No existing row has a larger number, so the record is appended and nIdx becomes
				// the last index.
				m_SlpClient.LogAddition(m_table, nRecNo);
				m_dataTable.Rows.Add(newRow);
				m_aRows.Add(newRow);
				bIsNew = true;
				nIdx = m_aRows.Count - 1;
			}

			// Update database
			m_table.Update(m_dataTable);

			// Update scale...
			m_SlpClient.SendToScale(((SlpDataTableId)m_table.m_nTableIdx), nRecNo);

			return true;
		}

		// EditUnit form has been closed
		private void EditUnit_FormClosed(object sender, EventArgs e)
		{
            EditUnit frm = (EditUnit)sender;
		}

		// Show form: editor to add/edit unit******
		public bool ShowForm(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			// Does the same save logic as ShowDialog, but shows the editor as an MDI child of this
			// form's parent instead of as a modal dialog.
			long nOldRecNo = -1;

			// Load dialog
			EditUnit dlg = new EditUnit();
			DataRow newRow = m_dataTable.NewRow();
			if (row == null)
				m_table.SetDefaults(newRow, nRecNo);
			else
			{
				m_table.CopyRowValues(newRow, row);
				nOldRecNo = m_table.GetRecordNo(row);
			}
			dlg.m_dataRow = newRow;
			dlg.m_tableUnit = m_table;
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_bIsAddNew = m_bIsAddNew; 

			dlg.bIsCancel = false;

			dlg.MdiParent = this.MdiParent;
			dlg.FormClosed += new FormClosedEventHandler(EditUnit_FormClosed);			

			// Display dialog
            IParentForm parentForm = (IParentForm)(this.MdiParent);
            // A null MdiParent casts to null and ends here with an error; a parent that does not
            // implement IParentForm would throw an InvalidCastException on the cast above.
            if (parentForm == null)
			{
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_NUTRIPOINT_GETOBJECT_NOT_SUPPORTED);
				return false;
			}
			
			parentForm.ShowNextForm(dlg);			
			// Pumps the message loop every 2 ms until the editor reports it is closed, so this
			// method still returns only after the edit is finished, as a modal dialog would.
			while (!dlg.IsFormClosed)
			{
				System.Threading.Thread.Sleep(2);
				Application.DoEvents();
			}
			if (dlg.DialogResult != DialogResult.OK)
				return false;

			if (!(m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SlpTeltavikNutriPointMaster)))
				return false;

			DataRow row2;
			bool bFinish = false;
			nRecNo = m_table.GetRecordNo(newRow);

			// Check for overwrite or insert new...
			for (int i = 0; i < m_aRows.Count && !bFinish; i++)
			{
				row2 = (DataRow)m_aRows[i];
				if (nRecNo < m_table.GetRecordNo(row2))
				{
					// Insert new row...
					m_SlpClient.LogAddition(m_table, nRecNo);
					m_dataTable.Rows.Add(newRow);
					m_aRows.Insert(i, newRow);
					bFinish = true;
					bIsNew = true;
					nIdx = i;
				}
				else if (nRecNo == m_table.GetRecordNo(row2))
				{
					// Check for permission to overwrite...
					if (nRecNo != nOldRecNo)
					{
						if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"),
							SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
							return false;
					}
					m_SlpClient.LogUpdate(m_table, nRecNo);
					m_table.CopyRowValues(row2, newRow);
					bFinish = true;
					bIsNew = false;
					nIdx = i;
				}
			}

			// Insert at end of list...
			if (!bFinish)
			{
				m_SlpClient.LogAddition(m_table, nRecNo);
				m_dataTable.Rows.Add(newRow);
				m_aRows.Add(newRow);
				bIsNew = true;
				nIdx = m_aRows.Count - 1;
			}

			// Update database
			m_table.Update(m_dataTable);

			// Update scale...
			m_SlpClient.SendToScale(((SlpDataTableId)m_table.m_nTableIdx), nRecNo);

			// Reached only after a confirmed and saved edit; the parent is then asked to go back
			// from the editor.
			if (dlg.bIsCancel)
			{
				parentForm.ReturnForm();
			}

			return true;
		}

		/// <summary>
		/// Linear scan; an unknown record number returns 0, which cannot be told apart from the
		/// first row.
		/// </summary>
		public int GetCurrentIndex(long nRecNo)
		{
            for (int i=0;i<m_aRows.Count;i++)
			{
				DataRow row = (DataRow)m_aRows[i];
				if (nRecNo == m_table.GetRecordNo(row))
					return i;
			}

			return 0;
		}

		public long GetSelectedRecNo()
		{
			// Returns 0 when nothing valid is selected, e.g. when the index is -1 or past the end.
			if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
				return 0;

			DataRow row = (DataRow)m_aRows[selectionList.m_nSelectionIdx];
			return m_table.GetRecordNo(row);
		}


		//	SELECTION LIST HANDLERS ****************************************************

		// Add item...
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			// Walks the sorted rows from record 1 and stops at the first gap, e.g. 1, 2, 4 gives
			// 3, and 1, 2, 3 gives 4.
			long nRecNo = 1;

			foreach (DataRow row in m_aRows)
			{
				if (m_table.GetRecordNo(row) != nRecNo)
					break;
				nRecNo++;
			}
            
			// When all numbers up to MaxRecNo are in use, the add is refused.
			if (nRecNo > m_table.MaxRecNo)
			{
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_NO_NUTRIPOINTS_AVAILABLE);
				return false;
			}
            
			m_bIsAddNew = true; 
			return ShowForm(null, nRecNo, ref nIdx, ref bIsNew);
		}

		// Edit item...
		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
				return false;

			DataRow row = (DataRow)m_aRows[nIdx];
			long nRecNo = m_table.GetRecordNo(row);
			m_bIsAddNew = false;

			return ShowForm(row, nRecNo, ref nIdx, ref bIsNew);
		}

		// Delete item...
		private bool DoDelete(int nIdx)
		{
			// Rows.Remove takes the row out of the collection instead of leaving it in the Deleted
			// state, so the database delete is issued separately through m_table.Delete for the
			// range nRecNo to nRecNo.
			if (nIdx < m_aRows.Count)
			{
				if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"),
					SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
					return false;

				DataRow row = (DataRow)m_aRows[nIdx];
				long nRecNo = m_table.GetRecordNo(row);

				// Delete from dataset and list and send to scale...
				m_dataTable.Rows.Remove(row);
				m_aRows.RemoveAt(nIdx);
				m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
				m_table.Delete(nRecNo, nRecNo);
				m_SlpClient.DeleteOnScale(((SlpDataTableId)m_table.m_nTableIdx), nRecNo);
				return true;
			}

			return false;
		}

		private void DoSelect()
		{
			// Setting DialogResult closes the form when it is shown modally, and the caller then
			// reads GetSelectedRecNo.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

        private void GetColumnData()
        {
            // These two columns match the two strings GetItemData fills from values 0 and 1 of
            // each row.
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, (ResourceManage.GetString("TitleNo"))));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, (ResourceManage.GetString("Description"))));
        }

		// Fetch item/column string for list...
		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx < m_aRows.Count)
			{
				DataRow row = (DataRow)m_aRows[nIdx];
				aStrings[0] = m_table.GetStringValue(row, 0);
				aStrings[1] = m_table.GetStringValue(row, 1);
				return true;
			}

			return false;
		}

        /// <summary>
        /// Runs on the list control's Load event, so the table fields must already be set by then.
        /// </summary>
        private void selectionList_Load(object sender, EventArgs e)
		{
			// Copy rows to temporary array used by selection list...
            foreach (DataRow row in m_dataTable.Rows)
			{
                if (row.RowState != DataRowState.Deleted)
                    m_aRows.Add(row);
			}

			// Sort list using compare function in DbUnit...
			Teltavik.Slp.ScaleDb.DbRowComparer dbComparer = new Teltavik.Slp.ScaleDb.DbRowComparer(m_table);
			m_aRows.Sort(dbComparer);

			// Set the form text to the unit name...
			this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);

			// Set title on selection list ctrl...
			selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
			selectionList.m_SlpClient = m_SlpClient;

            // Initialize add/edit/delete buttons, etc...
            selectionList.RefeshBtEnable();
			GetColumnData();
			// Without an MDI parent, the button closes the form and stays visible; inside a parent
			// it is labelled Back but hidden.
			selectionList.buttonCancel.Text = ((IParentForm)this.MdiParent == null) ? "&Close" : "&Back";
            selectionList.buttonCancel.ButtonType = (IParentForm)this.MdiParent == null ? ButtonEx.ButtonTypes.Close : ButtonEx.ButtonTypes.Back;
            selectionList.buttonCancel.Visible = (IParentForm)this.MdiParent == null ? true : false;
            selectionList.RefreshItems();
			// The title is the table name followed by the database name.
			this.Text = this.Text + " - " + m_SlpClient.GetDBName;
        }

        private void SelectTableUnit_Shown(object sender, EventArgs e)
        {
            this.selectionList.Focus();
        }
    }
}
