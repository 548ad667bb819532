using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI;
using Teltavik.Slp.Utils;
using System.Drawing;

namespace Teltavik.Slp.SlpClientTools {
    /// <summary>
    /// Summary description for SelectTableRankMaster.
    /// </summary>
    public class SelectTableRankMaster : Teltavik.Slp.UI.WinControls.FormEx {
        /// <summary>
        /// The SlpClient object.
        /// </summary>
        public Teltavik.Slp.AppLogic.SlpClient m_SlpClient;
        /// <summary>
        /// The SlpDbTable object.
        /// </summary>
        public Teltavik.Slp.ScaleDb.SlpDbTable m_table;
        /// <summary>
        /// DataTable.
        /// </summary>
        public System.Data.DataTable m_dataTable;
        /// <summary>
        /// The current selected recno.
        /// </summary>
        public int m_nInitValue;
        /// <summary>
        /// Select mode of SelectControl.
        /// </summary>
        public  SelectionListMode m_nSelectMode {
            // The select mode is stored in the list control, not in this form.
            get { return selectionList.m_nSelectMode;}
            set {selectionList.m_nSelectMode = value; }
        }
        private SelectionListControl selectionList;
        private System.ComponentModel.IContainer components;
        private System.Collections.ArrayList m_aRows;
        private bool m_bIsAddNew;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SelectTableRankMaster()
        {
            m_aRows = new ArrayList();
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            ResourceManage.ChangeControlText(this.Controls);
            // The list control calls back into these methods for rows, add, edit, delete, cancel
            // and select. Each must be hooked up before the form loads and the list fills.
            this.selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            this.selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            this.selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            this.selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            this.selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(Close);
            this.selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectTableRankMaster));
            this.selectionList = new SelectionListControl();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.selectionList.BackColor = Color.WhiteSmoke;
            this.selectionList.DataTableId = SlpDataTableId.LCD_RankMaster;
            this.selectionList.Font = new Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new Size(748, 673);
            this.selectionList.TabIndex = 2;
            // 
            // SelectTableRankMaster
            // 
            this.ClientSize = new Size(749, 667);
            this.Controls.Add(this.selectionList);
            this.Font = new Font("Tahoma", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTableRankMaster";
            this.ShowInTaskbar = false;
            this.Text = "RankMaster";
            this.Load += new EventHandler(this.SelectTableRankMaster_Load);
            this.Shown += new EventHandler(this.SelectTableRankMaster_Shown);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Get current selected record number.
        /// </summary>
        /// <returns>Record number.</returns>
        public long GetSelectedRecNo() {
            // An index outside the list, including no selection (below 0), yields 0 rather than a
            // record number.
            if(selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
                return 0;
            DataRow row = (DataRow)m_aRows[selectionList.m_nSelectionIdx];
            return m_table.GetRecordNo(row);
        }
        /// <summary>
        /// Show dilaog data form.
        /// </summary>
        /// <param name="row">The current edited row.</param>
        /// <param name="nRecNo">The record number.</param>
        /// <param name="nIdx">The index of Item changed on listview.</param>
        /// <param name="bIsNew">The flag to set item that find in list view.</param>
        /// <returns>The status of function.</returns>
        public bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew) {
            long nOldRecNo = -1;
            EditRankMaster dlg = new EditRankMaster();
            // Edits go into a detached copy, so cancelling the dialog leaves the listed row and
            // the table untouched.
            DataRow dataRow = m_dataTable.NewRow();
            if(row == null)
                m_table.SetDefaults(dataRow, nRecNo);
            else {
                m_table.CopyRowValues(dataRow, row);
                nOldRecNo = m_table.GetRecordNo(row);
            }

            dlg.m_dataRow = dataRow;
            dlg.m_tableRankMaster = m_table;
            dlg.m_SlpClient = m_SlpClient;
            dlg.m_bIsAddNew = m_bIsAddNew;

            if(dlg.ShowDialog() != DialogResult.OK)
                return false;

            // Once the dialog is accepted, nothing is changed unless the scale client allows
            // updates to this table.
            if(!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.RankMaster))
                return false;
            bool bInserted = false;
            // Read the number again from the edited copy, because the user may have changed it in
            // the dialog.
            nRecNo = m_table.GetRecordNo(dataRow);
            DataRow rowListItem;

            // m_aRows is kept sorted by record number, so the first row with a larger number marks
            // the insert position. An equal number means the record already exists and is
            // overwritten in place. The loop stops as soon as one of these happens.
            for(int i = 0; i < m_aRows.Count && !bInserted; i++ ) {
                rowListItem = (DataRow)m_aRows[i];
                if(nRecNo < m_table.GetRecordNo(rowListItem)) {		// insert here
                    m_SlpClient.LogAddition(m_table, nRecNo);
                    m_dataTable.Rows.Add(dataRow);
                    m_aRows.Insert(i, dataRow);
                    bInserted = true;
                    bIsNew = true;
                    nIdx = i;
                } else if(nRecNo == m_table.GetRecordNo(rowListItem)) {	// item exists - overwrite
                    // Ask before overwriting only when the user changed the record number onto one
                    // already in use. Re-saving a record under its own number (nOldRecNo)
                    // overwrites without a prompt. For a new record nOldRecNo stays -1, so any
                    // clash asks.
                    if(nRecNo != nOldRecNo) {
                        if(System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"),
                            theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                            return false;
                    }
                    m_SlpClient.LogUpdate(m_table, nRecNo);
                    // The edited copy is written back into the existing list row, so m_aRows and
                    // m_dataTable keep one row per record number and dataRow itself is never
                    // added.
                    m_table.CopyRowValues(rowListItem, dataRow);
                    bInserted = true;
                    bIsNew = false;
                    nIdx = i;
                }
            }
            // No existing row had an equal or larger record number, so the new row goes last to
            // keep m_aRows sorted.
            if(!bInserted) {	// add item at end of ListView
                m_SlpClient.LogAddition(m_table, nRecNo);
                m_dataTable.Rows.Add(dataRow);
                m_aRows.Add(dataRow);
                bIsNew = true;
                nIdx = m_aRows.Count - 1;
            }

            // Persist first, then send to the scales, so the scales only receive a record that has
            // been saved to the table.
            m_table.Update(m_dataTable);
            m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
            return true;
        }
        /// <summary>
        /// Edit FormClosed event handler.
        /// </summary>
        /// <param name="sender">The form that sent event.</param>
        /// <param name="e">The EventArgs.</param>
        private void EditRankMaster_FormClosed(object sender, EventArgs e) {
            EditRankMaster dlg = (EditRankMaster)sender;
        }
        /// <summary>
        /// Show data form.
        /// </summary>
        /// <param name="row">The current edited row.</param>
        /// <param name="nRecNo">The record number.</param>
        /// <param name="nIdx">The index of Item changed on listview.</param>
        /// <param name="bIsNew">The flag to set item that find in list view.</param>
        /// <returns>The status of function.</returns>
        public bool ShowForm(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew) {
            long nOldRecNo = -1;
            EditRankMaster dlg = new EditRankMaster();
            DataRow dataRow = m_dataTable.NewRow();
            if(row == null)
                m_table.SetDefaults(dataRow, nRecNo);
            else {
                m_table.CopyRowValues(dataRow, row);
                nOldRecNo = m_table.GetRecordNo(row);
            }

            dlg.m_dataRow = dataRow;
            dlg.m_tableRankMaster = m_table;
            dlg.m_SlpClient = m_SlpClient;
            dlg.m_bIsAddNew = m_bIsAddNew;
            dlg.bIsCancel = false;
            dlg.MdiParent = MdiParent;
            dlg.FormClosed += new FormClosedEventHandler(EditRankMaster_FormClosed);

            // Chained editing needs a parent that implements IParentForm. Without one the edit is
            // refused and nothing is changed.
            IParentForm _ParentFrm = MdiParent as IParentForm;
            if(_ParentFrm == null) {
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_PARENT_FORM_UNSUPPORT);
                return false;
            }
            _ParentFrm.ShowNextForm(dlg);
            // Block here until the chained edit screen closes, pumping messages so the main window
            // keeps working; the insert and save below must not run before the edit result is
            // known.
            while(!dlg.IsFormClosed) {
                System.Threading.Thread.Sleep(2);
                Application.DoEvents();
            }

            if(dlg.DialogResult != DialogResult.OK)
                return false;

            if(!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.RankMaster))
                return false;
            bool bInserted = false;
            nRecNo = m_table.GetRecordNo(dataRow);
            DataRow rowListItem;

            // Same ordered insert or overwrite as in ShowDialog. See the comments there.
            for(int i = 0; i < m_aRows.Count && !bInserted; i++) {
                rowListItem = (DataRow)m_aRows[i];
                if(nRecNo < m_table.GetRecordNo(rowListItem)) {		// insert here
                    m_SlpClient.LogAddition(m_table, nRecNo);
                    m_dataTable.Rows.Add(dataRow);
                    m_aRows.Insert(i, dataRow);
                    bInserted = true;
                    bIsNew = true;
                    nIdx = i;
                } else if(nRecNo == m_table.GetRecordNo(rowListItem)) {	// item exists - overwrite
                    if(nRecNo != nOldRecNo) {
                        if(System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"),
                           theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                            return false;
                    }
                    m_SlpClient.LogUpdate(m_table, nRecNo);
                    m_table.CopyRowValues(rowListItem, dataRow);
                    bInserted = true;
                    bIsNew = false;
                    nIdx = i;
                }
            }
            if(!bInserted) {	// add item at end of ListView
                m_SlpClient.LogAddition(m_table, nRecNo);
                m_dataTable.Rows.Add(dataRow);
                m_aRows.Add(dataRow);
                bIsNew = true;
                nIdx = m_aRows.Count - 1;
            }

            // Same order as in ShowDialog: save to the table, then send to the scales.
            m_table.Update(m_dataTable);
            m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);

            // The edit screen can ask to leave the chain; the parent form then goes back a step
            // after the record is saved.
            if(dlg.bIsCancel) {
                _ParentFrm.ReturnForm();
            }
            return true;
        }
        /// <summary>
        /// Get current index.
        /// </summary>
        /// <param name="nRecNo">The record number.</param>
        /// <returns>The index.</returns>
        public int GetCurrentIndex(long nRecNo) {
            for(int i = 0; i < this.m_aRows.Count; i++) {
                DataRow rowListItem = (DataRow)m_aRows[i];
                if(nRecNo == m_table.GetRecordNo(rowListItem)) {
                    return i;
                }
            }
            // A record number that is not listed gives index 0, the same as the first row, so
            // callers cannot tell a miss from a first-row match.
            return 0;
        }
        /// <summary>
        /// Get column data.
        /// </summary>
        /// <remarks>
        /// Addting columns to show on list.
        /// </remarks>
        private void GetColumnData() {
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(
                                             19, ResourceManage.GetString("TitleNo")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(
                                             80, ResourceManage.GetString("TitleName")));
        }
        /// <summary>
        /// Get item data.
        /// </summary>
        /// <param name="nIdx">Index of item.</param>
        /// <param name="aStrings">Item list.</param>
        /// <param name="listViewItemTag">List view tab.</param>
        /// <returns>Status of function.</returns>
        /// <remarks>
        /// Getting item data to display into list view.
        /// </remarks>
        private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag) {
            // Only the upper bound is checked; indexes come from the list control.
            if(nIdx < m_aRows.Count) {
                DataRow row = (DataRow)m_aRows[nIdx];
                aStrings[0] = m_table.GetStringValue(row, 0);
                aStrings[1] = m_table.GetStringValue(row, 1);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Handle Add event of SelectionListControl to add a new record.
        /// </summary>
        /// <param name="nIdx">Index of item.</param>
        /// <param name="bIsNew">True - added new, false - not added.</param>
        /// <returns>Status of function.</returns>
        private bool DoAdd(ref int nIdx, ref bool bIsNew) {
            // find first free RecNo to use as default for new item:
            long nRecNo = 1;
            foreach(DataRow dataRow in m_aRows) {
                if(m_table.GetRecordNo(dataRow) != nRecNo)
                    break;
                nRecNo ++;
            }
            // No gap exists up to MaxRecNo, so the table is full and no default number can be
            // offered.
            if(nRecNo > m_table.MaxRecNo) {
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_MAX_ITEM_CODE); 
                return false;
            }
            // The edit form is told whether this is an add or an edit through this field, so it
            // must be set before ShowForm.
            m_bIsAddNew = true;
            return ShowForm(null, nRecNo, ref nIdx, ref bIsNew);
        }
        /// <summary>
        /// Handle Edit event of SelectionListControl to edit selected item.
        /// </summary>
        /// <param name="nIdx"> Index of item.</param>
        /// <param name="bIsNew">True - edited, false - not changed.</param>
        /// <returns>Status of function.</returns>
        private bool DoEdit(ref int nIdx, ref bool bIsNew) {
            if(nIdx < 0 || nIdx >= m_aRows.Count)
                return false;
            DataRow row = (DataRow)m_aRows[nIdx];
            long nRecNo = m_table.GetRecordNo(row);
            m_bIsAddNew = false;
            return ShowForm(row, nRecNo, ref nIdx, ref bIsNew);
        }
        /// <summary>
        /// Handle Delete event of SelectionListControl to delete record.
        /// </summary>
        /// <param name="nIdx">Index of item need to be deleted.</param>
        /// <returns>Status of function.</returns>
        private bool DoDelete(int nIdx) {
            if(nIdx < m_aRows.Count) {
                if(System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"),
                            theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return false;
                DataRow row = (DataRow)m_aRows[nIdx];
                long nRecNo = m_table.GetRecordNo(row);
                // The row is removed from the in-memory table and the list before the table delete
                // and the scale delete, so the view drops the row even if those later steps fail.
                m_dataTable.Rows.Remove(row);
                m_aRows.RemoveAt(nIdx);
                // Deletion takes a record-number range; passing nRecNo twice removes exactly this
                // one record.
                m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
                m_table.Delete(nRecNo, nRecNo);
                m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Handle Select event of SelectionListcontrol to select an item.
        /// </summary>
        private void DoSelect() {
            // Setting DialogResult closes a modal form and returns OK to the caller. The caller
            // then reads the choice through GetSelectedRecNo.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Load event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event param.</param>
        private void SelectTableRankMaster_Load(object sender, System.EventArgs e) {
            // Rows already marked Deleted are skipped, so the list shows only live records. The
            // sort that follows sets up the ascending order that DoAdd and the insert loops rely
            // on.
            foreach(DataRow row in m_dataTable.Rows)
                if(row.RowState != DataRowState.Deleted)
                    m_aRows.Add(row);

            DbRowComparer comparer = new DbRowComparer(m_table);
            m_aRows.Sort(comparer);
            Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);

            selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            selectionList.m_SlpClient = m_SlpClient;

            selectionList.RefeshBtEnable();

            GetColumnData();
            // With no IParentForm parent, the screen stands alone and shows a Close button. Inside
            // a chaining parent, the button is hidden because the parent handles going back.
            selectionList.buttonCancel.Text = MdiParent as IParentForm == null ? "&Close" : "&Back";
            selectionList.buttonCancel.ButtonType = MdiParent as IParentForm == null ?
                ButtonEx.ButtonTypes.BackCancel : ButtonEx.ButtonTypes.Close;
            selectionList.buttonCancel.Visible = (MdiParent as IParentForm ==null);
            selectionList.RefreshItems();
            Text = Text + " - " + m_SlpClient.GetDBName;
        }
        /// <summary>
        /// Shown event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event param.</param>
        private void SelectTableRankMaster_Shown(object sender, System.EventArgs e) {
            selectionList.Focus();
        }
    }
}
