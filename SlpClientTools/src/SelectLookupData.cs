/*
 * Shows the lookup records that belong to one lookup table number, taken from a holder row, and
 * lets the user add, edit, delete or pick them. The constructor connects the embedded selection
 * list's callbacks to this form's methods. On load, the matching rows of m_dataTableLookup are
 * gathered into m_aRows, and every index the selection list passes back points into that list. Add
 * and Edit both go through ShowDialog, which edits a scratch row, merges it into m_aRows by record
 * number, writes the table and sends the record to the scale. Callers set m_SlpClient, m_table,
 * m_tableLookupData, m_dataTableLookup and m_dataRow before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Teltavik.Slp.UI;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;


namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
	/// Select Lookup Data from Lookup records
	/// </summary>
	public class SelectLookupData : Teltavik.Slp.UI.WinControls.FormEx
	{
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private System.Windows.Forms.TextBox txbLookupText;
        /// <summary>
        /// m_table reads the holder row m_dataRow, while m_tableLookupData and m_dataTableLookup
        /// hold the lookup records listed and changed by this form.
        /// </summary>
        public SlpClient m_SlpClient;
        public SlpDbTable m_table;
        public SlpDbTable m_tableLookupData;
        public DataTable m_dataTableLookup;
        public DataRow m_dataRow;
        /// <summary>
        /// Set by DoAdd or DoEdit just before ShowDialog and handed on to the edit dialog.
        /// </summary>
        private bool m_bIsAddNew;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        public SelectLookupData()
		{
            m_aRows = new ArrayList();
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);

			// The selection list calls back through these delegates to draw each row and to act on
			// its buttons, so Cancel closes this form.
			selectionList.GetItemData           = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selectionList.DoAdd                 = new SelectionListControl.DoAddDelegate(DoAdd);
			selectionList.DoEdit                = new SelectionListControl.DoEditDelegate(DoEdit);
			selectionList.DoDelete              = new SelectionListControl.DoDeleteDelegate(DoDelete);
			selectionList.DoCancel              = new SelectionListControl.DoCancelDelegate(Close);
			selectionList.DoSelect              = new SelectionListControl.DoSelectDelegate(DoSelect);
		}
        #region Variables
        private NumTextBoxCtrl numAttributeId;
        private SelectionListControl selectionList;
		/// <summary>
		/// Rows of the current lookup table number in display order; selection list indices, nIdx
		/// values and inserts all refer to positions in this list.
		/// </summary>
		private ArrayList			  m_aRows;
		#endregion
        /// <summary>
        /// Passes straight through to the selection list's mode.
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
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectLookupData));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.txbLookupText = new System.Windows.Forms.TextBox();
            this.numAttributeId = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(8, 622);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 20);
            this.label1.TabIndex = 7;
            this.label1.Text = "Lookup Table No.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txbLookupText
            //
            this.txbLookupText.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.txbLookupText.Enabled = false;
            this.txbLookupText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txbLookupText.Location = new System.Drawing.Point(238, 622);
            this.txbLookupText.Name = "txbLookupText";
            this.txbLookupText.Size = new System.Drawing.Size(310, 21);
            this.txbLookupText.TabIndex = 9;
            this.txbLookupText.Text = "textBox1";
            //
            // numAttributeId
            //
            this.numAttributeId.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.numAttributeId.Enabled = false;
            this.numAttributeId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numAttributeId.Location = new System.Drawing.Point(163, 622);
            this.numAttributeId.MaximumValue = 9999;
            this.numAttributeId.MinimumValue = 1;
            this.numAttributeId.Name = "numAttributeId";
            this.numAttributeId.NumValue = 1;
            this.numAttributeId.Size = new System.Drawing.Size(63, 22);
            this.numAttributeId.TabIndex = 10;
            //
            // selectionList
            //
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SLP_DATA_BARCODE;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(748, 622);
            this.selectionList.TabIndex = 11;
            //
            // SelectLookupData
            //
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.numAttributeId);
            this.Controls.Add(this.txbLookupText);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectLookupData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Lookup Data";
            this.Load += new System.EventHandler(this.SelectLookupData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #region Events
        /// <summary>
        /// We Initialize all the controls in the Form
        /// </summary>
        private void SelectLookupData_Load(object sender, EventArgs e)
		{
			//  Set num value from datarow
			numAttributeId.NumValue  = m_table.GetNumericValue(m_dataRow, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID);
            // The number field is read from the holder row's attribute id column and the text
            // field from its record number column; both stay disabled.
            txbLookupText.Text = m_table.GetStringValue(m_dataRow, (int)LookupDataHolder.COL_LDH_ENUM_REC_NO);
            foreach (DataRow i in m_dataTableLookup.Rows)
            {
                // Deleted rows are skipped because reading fields of a deleted DataRow throws;
                // column 0 must equal the lookup table number for a row to be listed.
                if (i.RowState != DataRowState.Deleted && Convert.ToInt32(i[0]) == numAttributeId.NumValue)
                {
                    m_aRows.Add(i);
                }
            }
        
			
            // Current Title uses the table index to determine what table the selectionList will be associated with (to select from)
            this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_tableLookupData.m_nTableIdx);
            // Title and data table id both come from m_tableLookupData's table index.
            selectionList.DataTableId = (SlpDataTableId)m_tableLookupData.m_nTableIdx;
            // The item must know which slpClient is associated with it to perform any real operations
            selectionList.m_SlpClient = m_SlpClient;
            selectionList.RefeshBtEnable();
			// Columns are set up here, before RefreshItems asks GetItemData for cell text.
			GetColumnData();

            // A stand-alone form gets a Close button, while an MDI child gets a Back button.
            if (this.MdiParent == null)
            {
                //Set mode for stand alone view
                selectionList.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Close;
                selectionList.buttonCancel.Text = "&Close";
            }
            else
            {
                //Set mode for child view
                selectionList.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Back;
                selectionList.buttonCancel.Text = "&Back";
            }
            selectionList.RefreshItems();
            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
		}
        /// <summary>
        /// We send the record we want to edit to the EditLookupData dialog
        /// in which the user will update the data.
        /// This is also the response to the add button where we calculate the free pK.
        /// It then updates the local table, sends the request to update to the scale and slpClient as well.
        /// </summary>
        public bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
		{
			EditLookupData				dlg;
			DataRow						rowTemp;
            long nOldRecNo = -1;
            dlg = new EditLookupData();
			// Editing a detached copy leaves the listed row untouched when the user cancels.
			rowTemp = m_dataTableLookup.NewRow();
			if( row == null )
			{
				// For a new record only the record number chosen by DoAdd is filled in.
				rowTemp[(int)LookupDataHolder.COL_LDH_ENUM_REC_NO] = nRecNo;
			}
			else
			{
				m_tableLookupData.CopyRowValues(rowTemp, row );
                // The original number is kept so a renumbered row can be found later; it stays -1
                // for a new record.
                nOldRecNo = Convert.ToInt32(row[(int)LookupDataHolder.COL_LDH_ENUM_REC_NO]);
			}
			dlg.m_dataRow = rowTemp;
			dlg.m_tableLookupData = m_tableLookupData;
			dlg.m_bIsAddNew = m_bIsAddNew;
            dlg.iAttributeId = numAttributeId.NumValue;
            dlg.strName = txbLookupText.Text;
			if( dlg.ShowDialog() != DialogResult.OK )
			{
				return false;
			}
			// The dialog's changes are dropped without saving when the client does not support
			// lookup updates.
			if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_DATA_LOOKUP))
                return false;
			bool bUpdated = false;
            DataRow rowCurrent;
            // The number is read back because the user may have changed it in the dialog.
            nRecNo = Convert.ToInt32(rowTemp[(int)LookupDataHolder.COL_LDH_ENUM_REC_NO]);
            // Walks the list to the first row whose number is not smaller: a larger number means
            // insert before it, an equal one means overwrite. With rows 1, 2, 5 and a new 3, the
            // row is inserted at index 2 and nIdx becomes 2.
            for (int i = 0; i < m_aRows.Count && !bUpdated; i++)
            {
                rowCurrent = (DataRow)(m_aRows[i]);
                int pkCurrentRow = Convert.ToInt32(rowCurrent[(int)LookupDataHolder.COL_LDH_ENUM_REC_NO]);
                if (nRecNo < pkCurrentRow)
                {
                    m_SlpClient.LogAddition(m_tableLookupData, nRecNo);
                    m_dataTableLookup.Rows.Add(rowTemp);
                    m_aRows.Insert(i, rowTemp);
                    bUpdated = true;
                    bIsNew = true;
                    nIdx = i;
                }
                else if (nRecNo == pkCurrentRow)
                {
                    // Confirmation is asked only when another row already holds the number.
                    // Nothing has been changed yet, so returning here leaves the list as it was.
                    if (nRecNo != nOldRecNo)
                    {
                        if (System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, System.Windows.Forms.MessageBoxButtons.OKCancel) != DialogResult.OK)
                        {
                            return false;
                        }
                    }
                    m_SlpClient.LogUpdate(m_tableLookupData, nRecNo);
                    // Values are copied into the existing row object, so m_aRows keeps the same
                    // reference.
                    m_tableLookupData.CopyRowValues(rowCurrent, rowTemp);
                    bUpdated = true;
                    bIsNew = false;
                    nIdx = i;
                }
            }

			//	Add last one if not updated
			if( !bUpdated )
			{
				// No listed row has a larger or equal number, so the row is appended. With rows 1,
				// 2 and a new 7, nIdx becomes 2.
				m_SlpClient.LogAddition(m_tableLookupData, nRecNo);
				m_dataTableLookup.Rows.Add(rowTemp);
				m_aRows.Add(rowTemp);
				bIsNew = true;
				nIdx = m_aRows.Count-1;
			}

			// An edited row saved under another number leaves its old number behind.
			if (row != null && nRecNo != nOldRecNo)
			{
				// The old row comes after the new one has been placed, so nIdx is shifted down
				// when the old row sat before it. With rows 1, 2, 5 and row 1 renumbered to 3, the
				// insert gives index 2, and removing index 0 leaves 2, 3, 5 with nIdx 1.
				int nOldIdx = m_aRows.IndexOf(row);
				m_dataTableLookup.Rows.Remove(row);
				m_aRows.Remove(row);
				if (nOldIdx >= 0 && nOldIdx < nIdx)
				{
					nIdx--;
				}
				m_SlpClient.LogDeletion(m_tableLookupData, nOldRecNo, nOldRecNo);
				m_tableLookupData.Delete(numAttributeId.NumValue, nOldRecNo, "LookupData");
				m_SlpClient.DeleteOnScale((SlpDataTableId)m_tableLookupData.m_nTableIdx, numAttributeId.NumValue, nOldRecNo);
				bIsNew = false;
			}

			// Pending table changes are written before the record is sent to the scale under its
			// new number.
			m_tableLookupData.Update(m_dataTableLookup, "LookupData");
			m_SlpClient.SendToScale((SlpDataTableId)m_tableLookupData.m_nTableIdx, numAttributeId.NumValue, nRecNo);
			return true;
		}
		/// <summary>
		/// Returns 0 when no row has the number, the same result as a match on the first row.
		/// </summary>
		public int GetCurrentIndex(long nRecNo)
		{
			DataRow						row;
			for( int i = 0; i < m_aRows.Count; i++ )
			{
				row = (DataRow)(m_aRows[i]);
				if( nRecNo == m_tableLookupData.GetRecordNo(row) )
				{
					return i;
				}
			}
			return 0;
		}
		/// <summary>
		/// Returns 0 when nothing valid is selected.
		/// </summary>
		public long GetSelectedRecNo()
		{
			DataRow				row;

			if( selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count )
			{
				return 0L;
			}
			row = (DataRow)(m_aRows[selectionList.m_nSelectionIdx]);
			return m_tableLookupData.GetRecordNo(row);
		}
		
		//	This function will show the control with blank data to add a new data.
		private bool DoAdd(ref int nIdx, ref bool bIsNew)		
		{
			long			nRecNo;

			// Finds the first gap in the run of numbers from 1. Rows 1, 2, 4 give 3, rows 1, 2, 3
			// give 4, and an empty list gives 1.
			nRecNo = 1;
			foreach (DataRow temp in m_aRows)
			{
				if(Convert.ToInt32(temp[(int)LookupDataHolder.COL_LDH_ENUM_REC_NO])!=nRecNo)
				{
					break;
				}
				nRecNo ++;
			}

			// Past the table's limit an error is shown and no dialog opens.
			if (nRecNo > m_tableLookupData.MaxRecNo)
			{
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INVALID_RECORD_NO);
				return false;
			}

			m_bIsAddNew = true;
			if( !ShowDialog(null, nRecNo, ref nIdx, ref bIsNew) )
			{
				return false;
			}
			return true;
		}
		// retrieving the row from memory then implementing the Edit function above.
		private bool DoEdit(ref int nIdx, ref bool bIsNew)	
		{
			DataRow				row;
			long nRecNo;

			// An out-of-range index opens nothing and reports no change.
			if( nIdx < 0 || nIdx >= m_aRows.Count )
			{
				return false;
			}
			row = (DataRow)(m_aRows[nIdx]);
			nRecNo = Convert.ToInt32(row[(int)LookupDataHolder.COL_LDH_ENUM_REC_NO]);

			m_bIsAddNew = false;
            if (!ShowDialog(row, nRecNo, ref nIdx, ref bIsNew))
            {
                return false;
            }
            return true;
		}
		/// <summary>
		/// Deletion confirmation then request to delete in the local memory, the scale DB via SlpClient and scale actual.
		/// </summary>
		private bool DoDelete(int nIdx)			
		{			
			int		nAttributeId;
			DataRow	row;
			long	nRecNo;

			// The user confirms first. The row then leaves the data table and m_aRows at the same
			// index, so the selection list stays in step, and after that the deletion is logged
			// and sent to the table and the scale.
			if( nIdx < m_aRows.Count )
			{
				if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, System.Windows.Forms.MessageBoxButtons.OKCancel) != DialogResult.OK)
				{
					return false;
				}

				row = (DataRow)(m_aRows[nIdx]);
				nAttributeId = Convert.ToInt32(row[(int)LookupDataHolder.COL_LDH_ENUM_REC_NO]);
				nRecNo = m_tableLookupData.GetRecordNo(row);

				m_dataTableLookup.Rows.Remove(row); //remove the row from local DB
				m_aRows.RemoveAt(nIdx);	//remove the row from selectlist

				//	Delete an item
				m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
				// These calls run only after the row has left the local list. An index at or past
				// the end skips everything but still returns true.
				m_tableLookupData.Delete(nRecNo, nAttributeId, "LookupData");
				m_SlpClient.DeleteOnScale((SlpDataTableId)m_tableLookupData.m_nTableIdx, nRecNo, nAttributeId);
				
			}
			return true;
		}
		private void DoSelect()
		{
			// Setting DialogResult closes a modal form with OK.
			DialogResult = DialogResult.OK;
		}
		private void GetColumnData()			//	Fill table of formatted values for the selectionlist to draw
		{
			// Column order matches the aStrings order filled in GetItemData.
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("No")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, ResourceManage.GetString("Name")));
		}
        private bool GetItemData( int nIdx, ref string[] aStrings, ref Object listViewItemTag )
		{
			DataRow						row;

			// Cell 0 gets the record number and cell 1 the lookup text; an index past the end
			// yields false.
			if( nIdx < m_aRows.Count )
			{
				row = (DataRow)(m_aRows[nIdx]);

				aStrings[0] = m_tableLookupData.GetStringValue(row,(int)LookupDataHolder.COL_LDH_ENUM_REC_NO);
				aStrings[1] = m_tableLookupData.GetStringValue(row,(int)LookupDataHolder.COL_LDH_LOOKUPTXT);
				return true;
			}
			return false;
		}
		#endregion
	}
}
