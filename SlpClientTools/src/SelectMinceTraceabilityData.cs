/*
 * Lists mince traceability records for viewing and deletion and opens a separate traceability
 * view. The constructor puts the selection list in edit/delete mode, connects its callbacks and
 * shows the Edit button as a picker. On load, the non-deleted rows of m_dataTable are copied into
 * m_aRows and sorted, and the selection list draws them through GetItemData. Callers set
 * m_SlpClient, m_table and m_dataTable before the form loads.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.UI;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using System.Data;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectMinceTraceabilityData.
	/// </summary>
	public class SelectMinceTraceabilityData : FormEx
	{
		private SelectionListControl selectionList;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
        public SelectMinceTraceabilityData()
		{
            m_aRows = new ArrayList();
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);

            // We want Edit and Delete buttons
            selectionList.m_nSelectMode = SelectionListMode.EditDelete;
            // Only the item data, edit, delete and cancel callbacks are connected here.
            selectionList.GetItemData           = new SelectionListControl.GetItemDataDelegate(GetItemData);
            selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionList.DoDelete              = new SelectionListControl.DoDeleteDelegate(DoDelete);
            selectionList.DoCancel              = new SelectionListControl.DoCancelDelegate(Close);

            // The Edit button is shown as a picker and opens the view dialog in DoEdit.
            selectionList.buttonRename(SelectionListControl.ButtonType.Edit, ButtonEx.ButtonTypes.Picker);
		}
        #region Variables
        public  SlpClient           m_SlpClient;
        public  SlpDbTable          m_table;
        public  DataTable           m_dataTable;
        private ButtonEx            buttonView;
        /// <summary>
        /// Sorted rows in display order; selection list indices refer to positions in this list.
        /// </summary>
        private ArrayList           m_aRows;
        #endregion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectMinceTraceabilityData));
            selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            buttonView = new Teltavik.Slp.UI.WinControls.ButtonEx();
            SuspendLayout();
            // 
            // selectionList
            // 
            selectionList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SLP_DATA_BARCODE;
            selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            selectionList.IsShowRecordCount = false;
            selectionList.Location = new System.Drawing.Point(0, 0);
            selectionList.Name = "selectionList";
            selectionList.Size = new System.Drawing.Size(740, 659);
            selectionList.TabIndex = 6;
            // 
            // buttonView
            // 
            buttonView.BackImage = null;
            buttonView.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Text;
            buttonView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            buttonView.Image = ((System.Drawing.Image)(resources.GetObject("buttonView.Image")));
            buttonView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            buttonView.Location = new System.Drawing.Point(144, 5);
            buttonView.Name = "buttonView";
            buttonView.Size = new System.Drawing.Size(62, 30);
            buttonView.TabIndex = 7;
            buttonView.Text = "View";
            buttonView.UseVisualStyleBackColor = false;
            buttonView.Click += new System.EventHandler(buttonView_Click);
            // 
            // SelectMinceTraceabilityData
            // 
            ClientSize = new System.Drawing.Size(739, 656);
            Controls.Add(buttonView);
            Controls.Add(selectionList);
            Font = new System.Drawing.Font("Tahoma", 9F);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(755, 695);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(755, 695);
            Name = "SelectMinceTraceabilityData";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Select Mince Traceability Data";
            Load += new System.EventHandler(SelectMinceTraceabilityData_Load);
            Shown += new System.EventHandler(SelectMinceTraceabilityData_Shown);
            ResumeLayout(false);
        }
        #endregion
        #region Events
        private void SelectMinceTraceabilityData_Load(object sender, EventArgs e)
		{
			DataRow				row;
			DbRowComparer		bc;

            foreach (DataRow row_loopVariable in m_dataTable.Rows)
            {
                row = row_loopVariable;
                // Deleted rows are skipped because their fields cannot be read.
                if (row.RowState != DataRowState.Deleted)
                {
                    m_aRows.Add(row);
                }
            }
			bc = new DbRowComparer(m_table);
			// The list order, and so every index used later, is set by the comparer built on
			// m_table.
			m_aRows.Sort(bc);
            this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
            selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            selectionList.m_SlpClient = m_SlpClient;

            // Columns are added before RefreshItems asks GetItemData for cell text.
            selectionList.RefeshBtEnable();
			GetColumnData();
			selectionList.RefreshItems();
            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
        }
        /// <summary>
        /// We send the selected row to our EditMinceTraceData dialog 
        /// so the user may view it.
        /// </summary>
        private bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            DataRow row;
            long nRecNo;
            EditMinceTraceData dlg;

            // An out-of-range index opens nothing.
            if (nIdx < 0 || nIdx >= m_aRows.Count)
            {
                return false;
            }
            row = (DataRow)(m_aRows[nIdx]);
            nRecNo = m_table.GetRecordNo(row);
            dlg = new EditMinceTraceData();

            dlg.m_tableMinceTraceData = m_table;
            // The listed row itself is handed to the dialog, and true is returned whatever the
            // dialog result is.
            dlg.m_dataRow = row;
            dlg.ShowDialog();
            return true;
        }
        /// <summary>
        /// Returns 0 when no row has the number, the same result as a match on the first row.
        /// </summary>
        public int GetCurrentIndex(long nRecNo)
        {
            DataRow row;

            for (int i = 0; i < m_aRows.Count; i++)
            {
                row = (DataRow)(m_aRows[i]);
                if (nRecNo == m_table.GetRecordNo(row))
                {
                    return i;
                }
            }
            return 0;
        }
        public long GetSelectedRecNo()
        {
            DataRow row;

            // Returns 0 when nothing valid is selected.
            if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
            {
                return 0L;
            }
            row = (DataRow)(m_aRows[selectionList.m_nSelectionIdx]);
            return m_table.GetRecordNo(row);
        }
        /// <summary>
        /// MessageBox to confirm deletion then calls the local table, SlpClient update, and scale table to delete
        /// </summary>
        private bool DoDelete(int nIdx)           
        {
            long nRecNo;
            DataRow row;

            // Returns false when the index is past the end or the user declines. Otherwise the row
            // leaves the data table and m_aRows at the same index before the deletion is logged
            // and sent to the table and the scale.
            if (nIdx < m_aRows.Count)
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, System.Windows.Forms.MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return false;
                }

                row = (DataRow)(m_aRows[nIdx]);
                nRecNo = m_table.GetRecordNo(row);
                m_dataTable.Rows.Remove(row);
                m_aRows.RemoveAt(nIdx);

                //	Delete an item
                m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
                // The table and the scale both delete by record number only.
                m_table.Delete(nRecNo, nRecNo);
                m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
                return true;
            }
            return false;
        }
        private void DoSelect()
        {
            // Setting DialogResult closes a modal form with OK.
            DialogResult = DialogResult.OK;
        }
        private void GetColumnData()
        {
            // Three columns, matching aStrings 0 to 2 in GetItemData.
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(29, ResourceManage.GetString("Lot No.")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(30, ResourceManage.GetString("Date")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(30, ResourceManage.GetString("Time")));
        }
        private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            DataRow row;

            if (nIdx < m_aRows.Count)
            {
                row = (DataRow)(m_aRows[nIdx]);
                aStrings[0] = m_table.GetStringValue(row, (int)MinceTraceDataFields.COL_MINCE_TRANCEABILITY_TIMEINT);
                // The date cell drops the eight characters starting two before the first colon,
                // the hh:mm:ss part, so only the date remains. The value must have a colon at
                // index 2 or later, or Remove throws.
                aStrings[1] = m_table.GetStringValue(row, (int)MinceTraceDataFields.COL_MINCE_TRANCEABILITY_DATETIME);
                //FORMAT DATE TIME
                aStrings[1] = aStrings[1].Remove(aStrings[1].IndexOf(":") - 2, 8);
                // Time String
                aStrings[2] = m_table.GetStringValue(row, (int)MinceTraceDataFields.COL_MINCE_TRANCEABILITY_TIME);
                //FORMAT TIME TIME
                aStrings[2] = aStrings[2].Substring(aStrings[2].IndexOf(":") - 2);

                // The time cell first starts two characters before the first colon and then cuts
                // the last colon and two characters after it: "10:20:30" becomes "10:20".
                aStrings[2] = aStrings[2].Remove(aStrings[2].LastIndexOf(":"), 3);

                
                return true;
            }
            return false;
        }
        #endregion

        private void buttonView_Click(object sender, System.EventArgs e)
        {


            // Any exception while building or showing the view is logged and reported as the
            // traceability error.
            try
            {
                MinceTraceability minceTraceabilityView = new MinceTraceability();
                minceTraceabilityView.m_SlpClient = this.m_SlpClient;
                // With no MDI parent the view opens as a modal dialog; otherwise the parent shows
                // it as its next form.
                IParentForm parentForm = (IParentForm)this.MdiParent;
                if (parentForm == null)
                {
                    minceTraceabilityView.ShowDialog();
                }
                else
                {
                    parentForm.ShowNextForm(minceTraceabilityView);
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_MINCE_TRACEABLITY_UNAUTHORIZED);
            }
        }

        private void SelectMinceTraceabilityData_Shown(object sender, EventArgs e)
        {
            // Focus moves to the list once the form is visible so that keyboard input goes to it.
            selectionList.Focus();
        }
    }
}
