/*
 * Shows the tray records of one data table as a list in a dialog, sorted by record number, and
 * lets the user add, edit, delete or pick a record. On load, the non-deleted rows of m_dataTable
 * are copied into m_aRows and sorted, and every list index passed between the form and its
 * SelectionListControl points into m_aRows. Add and edit both go through ShowDialog. It opens an
 * EditTray as an MDI child and waits for it to close, then inserts or overwrites the row while
 * keeping m_aRows in record-number order, saves the table and sends the record to the scale.
 * Callers must set m_SlpClient, m_table and m_dataTable before the form loads.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.UI.WinControls;

using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI;

namespace Teltavik.Slp.SlpClientTools
{
    public class SelectTableTray : FormEx
    {
        public SlpClient m_SlpClient;

        public SlpDbTable m_table;
        public DataTable m_dataTable;
        /// <summary>
        /// Holds the non-deleted rows of m_dataTable in ascending record-number order; insertion in
        /// ShowDialog and number search in DoAdd both depend on this order.
        /// </summary>
        private ArrayList m_aRows;

        public int m_nInitValue;
        /// <summary>
        /// Set by DoAdd or DoEdit just before ShowDialog; passed on to EditTray and used to decide
        /// whether a finished edit may be saved.
        /// </summary>
        private bool m_bIsAddNew;

        private SelectionListControl selectionList;
        private System.ComponentModel.IContainer components;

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

        public SelectTableTray()
        {
            m_aRows = new ArrayList();
            
            InitializeComponent();

            // Resource Manage
            ResourceManage.ChangeControlText(Controls);

            // The list control calls back into this form through these delegates; Cancel simply
            // closes the form.
            selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(this.Close);
            selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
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
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableTray));
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.SuspendLayout();
            // selectionList
            this.selectionList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.TRAY;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.IsShowRecordCount = false;
            this.selectionList.Location = new System.Drawing.Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(739, 656);
            this.selectionList.TabIndex = ((System.Int32)(3));
            // SelectTableTray
            this.ClientSize = new System.Drawing.Size(739, 656);
            this.Controls.Add((Control)this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 695);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 695);
            this.Name = "SelectTableTray";
            this.ShowInTaskbar = false;
            this.Text = "Tray";
            this.Load += new System.EventHandler(this.SelectTableTray_Load);
            this.Shown += new System.EventHandler(this.SelectTableTray_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void SelectTableTray_Shown(object sender, System.EventArgs e)
        {
            selectionList.Focus();
        }

        /// <summary>
        /// Returns 0 when the list has no valid selection, for example an index of -1 or one past
        /// the last row.
        /// </summary>
        public long GetSelectedRecNo()
        {
            if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
            {
                return 0;
            }
            DataRow row = (DataRow)(m_aRows[selectionList.m_nSelectionIdx]);
            return m_table.GetRecordNo(row);
        }

        public bool ShowDialog(DataRow row, long nRecNo, ref int nIdx, ref bool bIsNew)
        {
            // Stays -1 for a new record, so it never matches a real number and any clash with an
            // existing record triggers the overwrite prompt below.
            long orgRecNo = -1;

            // open edit tray screen
            EditTray tray = new EditTray();

            // add new record
            // set value
            DataRow newRow = m_dataTable.NewRow();
            // The editor always works on a fresh row: defaults for a new record, or a copy of the
            // existing values. The original row stays untouched if editing is cancelled.
            if (row == null)
            {
                m_table.SetDefaults(newRow, nRecNo);
            }
            else
            {
                m_table.CopyRowValues(newRow, row);
                orgRecNo = m_table.GetRecordNo(row);
            }


            tray.m_dataRow = newRow;
            tray.m_tableTray = m_table;
            tray.m_SlpClient = m_SlpClient;
            tray.m_bIsAddNew = m_bIsAddNew;
            tray.bIsCancel = false;

            tray.MdiParent = this.MdiParent;
            tray.FormClosed += new FormClosedEventHandler(EditTray_FormClosed);
            // If there is no MDI parent, pfrm is null and the method reports an error before
            // anything is shown.
            IParentForm pfrm = (IParentForm)this.MdiParent;
            if (pfrm == null)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.EC_NEW_FORM_IS_NULL);
                return false;
            }
            pfrm.ShowNextForm(tray);

            // Keeps processing window messages, sleeping 2 ms between passes, until the editor
            // closes, so this method returns only after editing ends.
            while (!tray.IsFormClosed)
            {
                System.Threading.Thread.Sleep(2);
                Application.DoEvents();
            }

            if (tray.DialogResult != DialogResult.OK)
            {
                return false;
            }

            // a check on update is added according to the following status.
            //   Standard edition + online   Memory
            //   Standard edition + offline  Insert disabled
            //   Silver edition              Insert and update disabled
            if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.TRAY) && !m_bIsAddNew)
            {
                // When updates are not supported for trays, a finished edit is dropped, but an add
                // still goes ahead.
                return false;
            }
            // Read from the edited row because the user may have changed the number in the editor.
            nRecNo = m_table.GetRecordNo(newRow);

            DataRow row1;
            bool bAdded = false;
            // Linear scan of the sorted rows: before the first larger number the new row is
            // inserted, and on an equal number the existing row is overwritten. Example: rows 1,
            // 2, 5 and new number 3 gives an insert at index 2, so nIdx is 2.
            for (int i = 0; i < m_aRows.Count && !bAdded; i++)
            {
                row1 = (DataRow)(m_aRows[i]);

                if (nRecNo < m_table.GetRecordNo(row1))
                {
                    m_SlpClient.LogAddition(m_table, nRecNo);

                    m_dataTable.Rows.Add(newRow);

                    m_aRows.Insert(i, newRow);
                    bAdded = true;

                    bIsNew = true;
                    nIdx = i;
                }
                else if (nRecNo == m_table.GetRecordNo(row1))
                {
                    // Asks for confirmation only when the number differs from the record being
                    // edited, that is, when another record would be overwritten.
                    if (nRecNo != orgRecNo && MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return false;
                    }

                    m_SlpClient.LogUpdate(m_table, nRecNo);

                    // Values are copied into the existing row, so newRow is never added to the
                    // table in this branch.
                    m_table.CopyRowValues(row1, newRow);
                    bAdded = true;

                    bIsNew = false;
                    nIdx = i;
                }
            }
            // No row has a number that is larger or equal, so the record goes at the end.
            if (!bAdded)
            {
                m_SlpClient.LogAddition(m_table, nRecNo);

                m_dataTable.Rows.Add(newRow);
                m_aRows.Add(newRow);

                bIsNew = true;
                nIdx = m_aRows.Count - 1;
            }

            // Writes the in-memory change to the database before the record is sent to the scale.
            m_table.Update(m_dataTable);

            m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);

            // If the editor set bIsCancel, the parent form's ReturnForm is called after the save.
            if (tray.bIsCancel)
            {
                pfrm.ReturnForm();
            }

            return true;
        }

        private void EditTray_FormClosed(object sender, System.EventArgs e)
        {
            EditTray tray = (EditTray)sender;

        }
        
        /// <summary>
        /// Returns 0 when the number is not found, which looks the same as a match at the first
        /// index.
        /// </summary>
        public int GetCurrentIndex(long nRecNo)
        {
            for (int i = 0; i < m_aRows.Count; i++)
            {
                DataRow row = (DataRow)(m_aRows[i]);
                if (nRecNo == m_table.GetRecordNo(row))
                {
                    return i;
                }
            }
            return 0;
        }

        private void GetColumnData()
        {
            // The column order matches aStrings in GetItemData: index 0 is the number and index 1
            // is the name.
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(80, ResourceManage.GetString("TitleName")));
        }

        /// <summary>
        /// Fills one list row per call and returns false once nIdx reaches the row count.
        /// </summary>
        private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {

            if (nIdx < m_aRows.Count)
            {
                DataRow row = (DataRow)(m_aRows[nIdx]);

                aStrings[0] = m_table.GetStringValue(row, (int)TrayField.NUM);

                char[] name = m_table.GetStringValue(row, (int)TrayField.NAME).ToCharArray();
                // Only the text up to the first line break of the name, starting at offset 0, is
                // shown.
                aStrings[1] = SlpDescTextUtils.GetNextLineText(name, 0);

                return true;
            }

            return false;
        }

        private bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            // find new number
            long nNRecNo = 1;
            // Finds the lowest unused number starting at 1 by walking the sorted rows until a gap
            // appears. Example: rows 1, 2, 4 give 3; rows 1, 2, 3 give 4; an empty list gives 1.
            foreach (DataRow row in m_aRows)
            {
                if (m_table.GetRecordNo(row) != nNRecNo)
                {
                    break;
                }
                nNRecNo++;
            }
            // The first gap can exceed the table's maximum only when every lower number is already
            // used.
            if (nNRecNo > m_table.MaxRecNo)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.EC_TRAYNO_MAXIMUMOVER);
                return false;
            }

            // Show dialog
            m_bIsAddNew = true;
            return ShowDialog(null, nNRecNo, ref nIdx, ref bIsNew);
        }

        private bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            // An out-of-range index returns false without opening the editor.
            if (nIdx < 0 || nIdx >= m_aRows.Count)
            {
                return false;
            }
            DataRow row = (DataRow)m_aRows[nIdx];
            long nRecNo = m_table.GetRecordNo(row);

            // Show dialog
            m_bIsAddNew = false;
            return ShowDialog(row, nRecNo, ref nIdx, ref bIsNew);
        }

        private bool DoDelete(int nIdx)
        {
            if (nIdx < m_aRows.Count)
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return false;
                }

                // selected row
                DataRow row = (DataRow)m_aRows[nIdx];
                // The number is read before the row is removed from the table.
                long nNum = m_table.GetRecordNo(row);
                
                // Delete rows in memory
                m_dataTable.Rows.Remove(row);
                // The row is removed from memory first, then the deletion is logged, then the
                // single record (range nNum to nNum) is deleted in the database and on the scale.
                m_aRows.RemoveAt(nIdx);

                // Log table DBLOG
                m_SlpClient.LogDeletion(m_table, nNum, nNum);

                // Delete table in DB
                m_table.Delete(nNum, nNum);

                // Notify to scale.
                m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nNum);

                return true;
            }

            return false;
        }

        private void DoSelect()
        {
            // Setting DialogResult closes a modal form; the caller can then read GetSelectedRecNo.
            DialogResult = DialogResult.OK;
        }

        private void SelectTableTray_Load(object sender, EventArgs e)
        {
            // Read data for all records
            foreach (DataRow row in m_dataTable.Rows)
            {
                // Rows marked deleted are skipped because their current values cannot be read.
                if (row.RowState != DataRowState.Deleted)
                {
                    m_aRows.Add(row);
                }
            }

            // sort table
            DbRowComparer comparer = new DbRowComparer(m_table);
            // Sorted once here; later changes keep the order by inserting at the right position.
            m_aRows.Sort(comparer);

            Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
            selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;

            selectionList.m_SlpClient = m_SlpClient;
            selectionList.RefeshBtEnable();

            GetColumnData();

            selectionList.RefreshItems();

            // Without an MDI parent the form runs on its own, so Cancel is labelled Close and is
            // visible. Inside an MDI parent it is hidden.
            selectionList.buttonCancel.Text = (MdiParent == null ? "&Close" : "&Back");
            selectionList.buttonCancel.ButtonType = (MdiParent == null ? ButtonEx.ButtonTypes.Close : ButtonEx.ButtonTypes.Back); 
            selectionList.buttonCancel.Visible = (MdiParent == null);

            // The title ends with the database name, for example "Tray - " followed by that name.
            Text += " - " + m_SlpClient.GetDBName;
        }
    }
}
