/*
 * Lists scroll-message records from a DataTable and lets the user add, edit, delete or pick one
 * through a SelectionListControl. The constructor wires that control's callbacks to this form's
 * methods. Callers must set m_SlpClient, m_table and m_dataTable before Load runs, because Load
 * copies the rows into m_aRows and sorts them by record number. Add and edit both go through
 * ShowDialog, which edits a copy of the row, puts the result back into m_aRows in record-number
 * order, writes the table and sends the record to the scale. Delete removes the record locally,
 * from the table and from the scale.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
    public class SelectTableScrollMsg : FormEx
    {

        public SlpClient m_SlpClient;
        public SlpDbTable m_table;
        public DataTable m_dataTable;
        public int m_nInitValue = 0;

        public SelectionListMode m_nSelectMode
        {
            set { this.selectionList.m_nSelectMode = value; }
            get { return this.selectionList.m_nSelectMode; }
        }

        /// <summary>
        /// Live rows in ascending record-number order, so a list index is a position here. Load's
        /// sort and ShowDialog's ordered insert keep that order, and DoAdd's gap search relies on
        /// it.
        /// </summary>
        private ArrayList m_aRows;
        /// <summary>
        /// Set to true by DoAdd and false by DoEdit just before ShowDialog, which passes it to the
        /// editor and checks it when updates are unsupported.
        /// </summary>
        private bool m_bIsAddNew = false;

        #region Windows Form Designer generated code

        private SelectionListControl selectionList;

        private System.ComponentModel.IContainer components = null;

        public SelectTableScrollMsg()
        {
            m_aRows = new ArrayList();

            InitializeComponent();

            // Called after InitializeComponent, since the controls must exist before their text
            // can be changed.
            ResourceManage.ChangeControlText(this.Controls);


            // Init select list
            this.selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            this.selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            this.selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            this.selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            // Cancel in the list closes this form directly.
            this.selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(Close);
            this.selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableScrollMsg));
            this.selectionList = new SelectionListControl();
            this.SuspendLayout();
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = SlpDataTableId.DT_SCROLLMSG_LIST;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(748, 673);
            this.selectionList.TabIndex = 2;
            // 
            // SelectTableScrollMsg
            // 
            this.ClientSize = new System.Drawing.Size(749, 670);
            this.Controls.Add(this.selectionList);
            this.Font = new Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTableScrollMsg";
            this.ShowInTaskbar = false;
            this.Text = "Scroll Message";
            this.Load += new System.EventHandler(this.SelectTableScrollMsg_Load);
            this.Shown += new System.EventHandler(this.SelectTableScrollMsg_Shown);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Returns 0 when nothing valid is selected, for example a negative index or one past the
        /// last row.
        /// </summary>
        public long GetSelectedRecNo()
        {
            if (this.selectionList.m_nSelectionIdx < 0 ||
                this.selectionList.m_nSelectionIdx >= m_aRows.Count)
                return 0;

            DataRow row = (DataRow)m_aRows[this.selectionList.m_nSelectionIdx];
            return m_table.GetRecordNo(row);
        }

        private void EditScrollMsg_FormClosed(Object sender, System.EventArgs e)
        {
            EditScrollMsg obj = (EditScrollMsg)sender;
        }
        
        /// <summary>
        /// Returns true when a row was stored. nIdx then gets its list position, and bIsNew is true
        /// for an inserted row or false for an overwritten one. row is null when adding, with
        /// nRecNo as the proposed record number.
        /// </summary>
        public bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
        {
            EditScrollMsg dlg = new EditScrollMsg();
            long nOldRecNo = -1;

            // The editor works on a detached copy, so cancelling leaves the listed row untouched.
            DataRow newRow = m_dataTable.NewRow();

            if (row == null)
            {
                m_table.SetDefaults(newRow, nRecNo);
            }
            else
            {
                m_table.CopyRowValues(newRow, row);
                // The old record number lets the merge tell a plain edit from a renumbering onto
                // another record.
                nOldRecNo = m_table.GetRecordNo(row);
            }

            dlg.m_dataRow = newRow;
            dlg.m_tableScrollMsg = m_table;
            dlg.m_SlpClient = m_SlpClient;
            dlg.m_bIsAddNew = m_bIsAddNew;
            dlg.bIsCancel = false;

            dlg.MdiParent = this.MdiParent;
            dlg.FormClosed += new FormClosedEventHandler(this.EditScrollMsg_FormClosed);

            // With an MDI parent, the editor opens as the next form, and the loop pumps messages
            // until it closes so this call still blocks like a modal dialog.
            IParentForm ip = (IParentForm)MdiParent;
            if (ip == null)
            {
                dlg.ShowDialog();
            }
            else
            {
                ip.ShowNextForm(dlg);
                while (!dlg.IsFormClosed)
                {
                    System.Threading.Thread.Sleep(2);
                    Application.DoEvents();
                }
            }
            if (dlg.DialogResult != DialogResult.OK)
                return false;

            // When the client reports updates as unsupported, edits are dropped but additions
            // continue.
            if (m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_table.m_nTableIdx) == false)
            {
                if (m_bIsAddNew == false)
                    return false;
            }

            DataRow row2;
            bool bInsert = false;

            // Read again because the user may have changed the record number in the editor.
            nRecNo = m_table.GetRecordNo(newRow);

            // Finds the first row whose number is not below the new one. With rows 1, 2, 5 and a
            // new 3, i=2 hits 5, so the new row is inserted at index 2 and nIdx=2.
            for (int i = 0; i < m_aRows.Count && !bInsert; i++)
            {
                row2 = (DataRow)m_aRows[i];
                if (nRecNo < m_table.GetRecordNo(row2))
                {
                    m_SlpClient.LogAddition(m_table, nRecNo);
                    m_dataTable.Rows.Add(newRow);
                    m_aRows.Insert(i, newRow);
                    bInsert = true;
                    bIsNew = true;
                    nIdx = i;
                }
                else if (nRecNo == m_table.GetRecordNo(row2))
                {
                    // An equal number on a different record means the edit would overwrite another
                    // message, so the user must confirm.
                    if (nRecNo != nOldRecNo)
                    {
                        if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteMsg"),
                                        SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                        {
                            return false;
                        }
                    }

                    m_SlpClient.LogUpdate(m_table, nRecNo);
                    // Values go into the existing DataRow, so newRow is never added to the table
                    // in this case.
                    m_table.CopyRowValues(row2, newRow);
                    bInsert = true;
                    bIsNew = false;
                    nIdx = i;
                }
            }
            // No larger record number exists, so the new row goes at the end.
            if (!bInsert)
            {
                m_SlpClient.LogAddition(m_table, nRecNo);
                m_dataTable.Rows.Add(newRow);
                m_aRows.Add(newRow);
                bIsNew = true;
                nIdx = m_aRows.Count - 1;
            }

            // The table is written before the record is sent to the scale.
            m_table.Update(m_dataTable);
			m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);

            if (dlg.bIsCancel)
                ip.ReturnForm();

            return true;
        }

        /// <summary>
        /// get the index of the row with Record Number equals to the give value
        /// </summary>
        /// <param name="nRecNo">record number</param>
        public int GetCurrentIndex(long nRecNo)
        {
            // Linear search; a missing number returns 0, which is the same as the first row's
            // index.
            for (int i = 0; i < m_aRows.Count; i++)
            {
                DataRow row = (DataRow)m_aRows[i];
                if (nRecNo == m_table.GetRecordNo(row))
                {
                    return i;
                }
            }

            return 0;
        }

        private void GetColumnData()
        {

            // Two columns of widths 19 and 80, which GetItemData fills from table fields 0 and 7.
            this.selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
            this.selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, ResourceManage.GetString("TitleName")));
        }

        // Callback to get the list item data
        private bool GetItemData(int nIdx, ref String[] aStrings, ref Object listViewItemTag)
        {
            // Returning false for an index past the end tells the control there is no item there.
            if (nIdx < m_aRows.Count)
            {
                DataRow row = (DataRow)m_aRows[nIdx];
                aStrings[0] = m_table.GetStringValue(row, 0);
                aStrings[1] = m_table.GetStringValue(row, 7);
                return (true);
            }
            return (false);
        }

        // Callback for do add new
        private bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            // Find first gap in the record number order
            Int64 nRecNo = 1;

            // Walks the sorted rows, expecting 1, 2, 3 and so on. Rows 1, 2, 4 give 3, rows 1, 2,
            // 3 give 4, and an empty list gives 1.
            foreach (DataRow row in m_aRows)
            {
                if (m_table.GetRecordNo(row) != nRecNo)
                {
                    break; // This is our gap
                }
                nRecNo++;
            }

            // The first free number may exceed the table's capacity, in which case nothing is
            // added.
            if (nRecNo > m_table.MaxRecNo)
            {
                //error record number out of range
                ClientUtils.ShowErrorMessage(SlpErrCode.S_OUTOFBOUND);
                return false;
            }

            m_bIsAddNew = true;
            return ShowDialog(null, nRecNo, ref nIdx, ref bIsNew);
        }

        // Callback for do edit
        private bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            // Rejects a missing or stale selection before indexing.
            if (nIdx < 0 || nIdx >= m_aRows.Count)
                return false;
            DataRow row = (DataRow)m_aRows[nIdx];
            long nRecNo = m_table.GetRecordNo(row);
            m_bIsAddNew = false;
            return ShowDialog(row, nRecNo, ref nIdx, ref bIsNew);
        }

        // Callback for do delete
        private bool DoDelete(int nIdx)
        {
            // After confirmation, the row leaves the DataTable and m_aRows first. The deletion is
            // then logged, removed from the table as a one-record range, and deleted on the scale.
            if (nIdx < m_aRows.Count)
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"),
                        SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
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

            return false;
        }

        // Selected item
        private void DoSelect()
        {
            // Setting DialogResult closes a modal form with OK, after which the caller can read
            // GetSelectedRecNo.
            DialogResult = DialogResult.OK;
        }

        private void SelectTableScrollMsg_Load(object sender, System.EventArgs e)
        {
            foreach (DataRow row in m_dataTable.Rows)
            {
                // Deleted rows stay in the DataTable until it is updated, and their values can't
                // be read normally, so they are not listed.
                if (row.RowState != DataRowState.Deleted)
                    m_aRows.Add(row);
            }
            
            DbRowComparer rowCall = new DbRowComparer(m_table);
            m_aRows.Sort(rowCall);

            this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);

            this.selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            this.selectionList.m_SlpClient = m_SlpClient;
            this.selectionList.RefeshBtEnable();

            // Init columns
            GetColumnData();

            // The Cancel button is labelled and styled by whether there is an MDI parent, and it
            // is shown only when there is none.
            this.selectionList.buttonCancel.Text = (MdiParent == null) ? "&Close" : "&Back";
            this.selectionList.buttonCancel.ButtonType = (MdiParent == null) ? ButtonEx.ButtonTypes.CLOSE : ButtonEx.ButtonTypes.ORANGE;
            this.selectionList.buttonCancel.Visible = (MdiParent == null);

            // Runs after the rows are sorted and the columns added, because the control pulls each
            // item through GetItemData.
            this.selectionList.RefreshItems();

            this.Text += " - " + m_SlpClient.GetDBName; 
        }

        private void SelectTableScrollMsg_Shown(object sender, System.EventArgs e)
        {
            // Puts keyboard focus in the list once the form is on screen.
            this.selectionList.Focus();
        }

    }
}
