/*
 * Lists the cassette records of one group (m_GroupNo) in a shared DataTable and lets the user add,
 * edit, delete or copy them through a SelectionListControl. The caller fills the public client,
 * table and group fields before showing the form. The Load handler then collects the live rows,
 * builds m_aCassetteRows as per-record value lists for the group, and loads the list. Add and edit
 * open an EditCassetteSettings dialog on a detached row, delete removes the DataRow and calls the
 * table's Delete, and copy clones the selected record under a new cassette number and calls
 * Update.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;


namespace Teltavik.Slp.SlpClientTools
{
    public class EditCassetteListForm : FormEx
    {
        #region Private Data

        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCopy;
        public SlpClient m_SlpClient;
        public SlpDbTable m_tableCassette;
        public DataTable m_datatableCassette;
        public DataRow m_row;
        public ArrayList m_aScales = new ArrayList();
        /// <summary>
        /// Holds one ArrayList per non-deleted row of group m_GroupNo, containing that row's
        /// values. Element 1 is read as the cassette number and element 2 as the printer number.
        /// GetItemData, Load and copy rebuild it from the DataTable, and DoDelete also removes
        /// entries from it directly.
        /// </summary>
        public ArrayList m_aCassetteRows = new ArrayList();
        /// <summary>
        /// Holds the non-deleted DataRows collected on Load plus rows added by copy; the settings
        /// dialog receives this same list object.
        /// </summary>
        public ArrayList m_aCassetteRecords = new ArrayList();
        public long m_GroupNo;

        public string m_GroupName = "";
        public bool m_bIsModify;
        public bool m_bIsUni3;

        /// <summary>
        /// This is the limit used by DoAdd. Adding is refused only when more than 7 records exist,
        /// so with exactly 7 records the dialog still opens.
        /// </summary>
        private long nEndNo = 7;


        private LabelTitleEx label1;
        private LabelTitleEx label2;
        private System.Windows.Forms.TextBox tbNo;
        private System.Windows.Forms.TextBox tbName;

        private SelectionListControl selectionList;

        private System.ComponentModel.Container components = null;
        #endregion


        public EditCassetteListForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            ResourceManage.ChangeControlText(Controls);

            // The column order matches aStrings in GetItemData: record element 2, element 1, then
            // elements 3 and 4.
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(23, ResourceManage.GetString("PrinterNo")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(23, ResourceManage.GetString("CassetteNo")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(27, ResourceManage.GetString("Label FMT NO.")));
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(26, ResourceManage.GetString("LabelSpecNo")));

            selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);

            selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(DoClose);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlpClientTools.EditCassetteListForm));
            this.buttonCopy = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.tbNo = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.selectionList = new SelectionListControl();
            this.SuspendLayout();
            // 
            // buttonCopy
            // 
            this.buttonCopy.BackImage = null;
            this.buttonCopy.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add));
            this.buttonCopy.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopy.Image")));
            this.buttonCopy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopy.Location = new System.Drawing.Point(212, 56);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(62, 30);
            this.buttonCopy.TabIndex = 17;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(20, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 14);
            this.label1.TabIndex = 18;
            this.label1.Text = "No.";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(207, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 14);
            this.label2.TabIndex = 19;
            this.label2.Text = "Name";
            // 
            // tbNo
            // 
            this.tbNo.Enabled = false;
            this.tbNo.Location = new System.Drawing.Point(83, 21);
            this.tbNo.Name = "tbNo";
            this.tbNo.Size = new System.Drawing.Size(86, 22);
            this.tbNo.TabIndex = 20;
            // 
            // tbName
            // 
            this.tbName.Enabled = false;
            this.tbName.Location = new System.Drawing.Point(277, 21);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(188, 22);
            this.tbName.TabIndex = 21;
            // 
            // selectionList
            // 
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = ((Teltavik.Slp.Setup.SlpDataTableId)(177));
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(0, 51);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(474, 274);
            this.selectionList.TabIndex = 16;
            // 
            // EditCassetteListForm
            // 
            this.ClientSize = new System.Drawing.Size(477, 329);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.tbNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCassetteListForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cassette List";
            this.Load += new System.EventHandler(this.EditCassetteListForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private void DoClose()
        {
            Close();
        }

        /// <summary>
        /// Replaces m_aCassetteRows with a fresh list from the DataTable and sorts it with the same
        /// comparer that Load and copy use, so list positions agree across those paths.
        /// </summary>
        private void InitCassetteRows()
        {
            GetRecordList(out m_aCassetteRows);
            IComparer sort = new Fields2Comparer(2, 1);
            m_aCassetteRows.Sort(sort);
        }

        //
        // SelectionListControl Delegates
        //
        public bool GetItemData(int nIdx, ref string[] aStrings, ref Object listViewItemTag)
        {
            // The records are rebuilt and re-sorted on every call, so each row request reflects
            // the current DataTable, and nIdx indexes that sorted list.
            InitCassetteRows();
            if (nIdx >= m_aCassetteRows.Count)
                return false;

            aStrings[0] = ((ArrayList)m_aCassetteRows[nIdx])[2].ToString();
            aStrings[1] = ((ArrayList)m_aCassetteRows[nIdx])[1].ToString();
            aStrings[2] = ((ArrayList)m_aCassetteRows[nIdx])[3].ToString();
            aStrings[3] = ((ArrayList)m_aCassetteRows[nIdx])[4].ToString();

            return true;
        }

        public bool ShowDialog(DataRow row, int _CassetNo, int _PrinterNo, ref int index, bool isNew)
        {
            DataRow dataRow;
            // NewRow gives a detached row with the table's schema, and this method never adds it
            // to the table. With no source row it gets defaults for _CassetNo; otherwise it gets a
            // copy of the source's values, so the dialog never edits the original row's values
            // directly.
            dataRow = m_datatableCassette.NewRow();
            if (row == null)
                m_tableCassette.SetDefaults(dataRow, _CassetNo);
            else
                m_tableCassette.CopyRowValues(dataRow, row);

            using (EditCassetteSettings dlg = new EditCassetteSettings())
            {
                dlg.m_SlpClient = m_SlpClient;
                dlg.m_dataRow = dataRow;
                // For an edit the dialog also receives the original row; for a new record the
                // detached row is passed as both the current and the old row.
                if (!isNew)
                    dlg.m_oldDataRow = row;
                else
                    dlg.m_oldDataRow = dataRow;
                dlg.m_datatableCassette = m_datatableCassette;

                dlg.m_bIsAddNew = isNew;
                dlg.m_nIdx = index;
                dlg.m_nCassetteNo = _CassetNo;
                dlg.m_nPrinterNo = _PrinterNo;

                // These lists and the table object are passed as the same instances, so anything
                // the dialog does to them is visible here.
                dlg.m_aCassetteRows = m_aCassetteRows;
                dlg.m_aCassetteRecords = m_aCassetteRecords;
                dlg.m_tableCassettes = m_tableCassette;
                dlg.m_GroupNo = m_GroupNo;

                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
                else
                {
                    // Only an OK result reaches this point. m_bIsModify takes the dialog's flag,
                    // replacing any earlier value.
                    m_bIsModify = dlg.m_bIsModify;
                }
            }

            return true;
        }

        private void EditCassetteListForm_Load(object sender, System.EventArgs e)
        {
            Text = ResourceManage.GetString("Cassette List");
            tbName.Text = m_GroupName;
            tbNo.Text = m_GroupNo.ToString();

            // Deleted rows are skipped because their values can no longer be read.
            foreach (DataRow row in m_datatableCassette.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                    m_aCassetteRecords.Add(row);
            }

            GetRecordList(out m_aCassetteRows);
            IComparer sort = new Fields2Comparer(2, 1);
            m_aCassetteRows.Sort(sort);

            RefreshScaleSetup();

            InitalizeData();

            // The database name is appended after the title that was set at the start of Load.
            Text += " - " + m_SlpClient.GetDBName;
        }

        private void RefreshScaleSetup()
        {
            object param;

            // The setup comes back as object and is cast to SlpScaleSettings, so any other type
            // throws InvalidCastException. The list is cleared first so repeated calls don't
            // duplicate scales.
            m_SlpClient.GetSetupObject(SlpSetupType.SCALE, false, out param);
            m_aScales.Clear();
            foreach (SlpScaleDef scale in ((SlpScaleSettings)param).m_aScaleDefs)
            {
                m_aScales.Add(scale);
            }
        }

        private void InitalizeData()
        {
            selectionList.RefreshItems();
            selectionList.DataTableId = (SlpDataTableId)m_tableCassette.m_nTableIdx;
            selectionList.m_SlpClient = m_SlpClient;
            selectionList.RefeshBtEnable();
        }

        #region selectionList delegate function

        private bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            // There is no source row, and the cassette and printer arguments are 0, so ShowDialog
            // fills the detached row with SetDefaults for cassette 0.
            nIdx = 0;
            bIsNew = true;
            if (m_aCassetteRows.Count > nEndNo)
            {
                MessageBox.Show(ResourceManage.GetString("cassette list data is full"));
                return false;
            }
            return ShowDialog(null, 0, 0, ref nIdx, bIsNew);
        }

        public bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx < 0 || nIdx > m_aCassetteRows.Count)
                return false;

            // Element 1 is taken as the cassette number and element 2 as the printer number. The
            // matching DataRow is searched in ItemArray columns 0, 1 and 2, and the last match
            // wins. If nothing matches, row stays null and ShowDialog builds a default row
            // instead.
            int _CassetNo = Convert.ToInt32(((ArrayList)m_aCassetteRows[nIdx])[1].ToString());
            int _PrinterNo = Convert.ToInt32(((ArrayList)m_aCassetteRows[nIdx])[2].ToString());

            //fill in old value
            DataRow row = null;
            foreach (DataRow crow in m_datatableCassette.Rows)
            {
                if (Convert.ToInt64(crow.ItemArray[0].ToString()) == m_GroupNo &&
                   Convert.ToInt32(crow.ItemArray[1].ToString()) == _CassetNo &&
                   Convert.ToInt32(crow.ItemArray[2].ToString()) == _PrinterNo)
                {
                    row = crow;
                }
            }

            bIsNew = false;
            return ShowDialog(row, _CassetNo, _PrinterNo, ref nIdx, bIsNew);
        }

        public bool DoDelete(int nIdx)
        {
            if (nIdx < 0 || nIdx > m_aCassetteRows.Count)
                return false;

			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelCassette"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
				return false;

            int _CassetNo = 0;
            int _PrinterNo = 0;
            // The search below compares ItemArray column 1 with element 1 and column 2 with
            // element 2, as held in these locals.
            _PrinterNo = Convert.ToInt32(((ArrayList)m_aCassetteRows[nIdx])[1]);
            _CassetNo = Convert.ToInt32(((ArrayList)m_aCassetteRows[nIdx])[2]);
           
            DataRow row =null;
            foreach (DataRow crow in m_datatableCassette.Rows)
            {
                if (Convert.ToInt64(crow.ItemArray[0].ToString()) == m_GroupNo &&
                   Convert.ToInt32(crow.ItemArray[1].ToString()) == _PrinterNo &&
                   Convert.ToInt32(crow.ItemArray[2].ToString()) == _CassetNo)
                {
                    row = crow;
                }
            }

            if (row != null)
            {
                // Rows.Remove takes the row out of the DataTable entirely rather than marking it
                // Deleted, and the record list entry is removed before the database delete runs.
                // m_bIsModify and the deletion log follow only an ERR_OKAY result, and the method
                // returns true even when no row matched.
                m_datatableCassette.Rows.Remove(row);
                m_aCassetteRows.RemoveAt(nIdx);
                if (m_tableCassette.Delete(m_GroupNo, "CassetteNo", _PrinterNo
                                            , "PrinterNo", _CassetNo) == SlpErrCode.ERR_OKAY)
                {
                    m_bIsModify = true;
                    m_SlpClient.LogDeletion(m_tableCassette, _PrinterNo, _PrinterNo);
                }
            }

            return true;
        }
        #endregion

        private void GetRecordList(out ArrayList arr)
        {
            arr = null;
            arr = new ArrayList();
            foreach (DataRow crow in m_datatableCassette.Rows)
            {
                // The RowState test comes first because reading a Deleted row's values throws; &&
                // stops before ItemArray is touched. Column 0 is converted to int and compared
                // with the long m_GroupNo.
                if (crow.RowState != DataRowState.Deleted 
                    && Convert.ToInt32(crow.ItemArray[0]) == m_GroupNo) 
                {
                    //fill in data
                    ArrayList row = new ArrayList();
                    // Values are taken in m_aFields order through each field's column index,
                    // skipping null fields, so element positions count only non-null fields. A
                    // record with no values is not added.
                    foreach (SlpDbField field in m_tableCassette.m_aFields)
                    {
                        if (field != null)
                        {
                            row.Add(crow[field.m_nColumnIdx]);
                        }
                    }
                    if (row.Count > 0)
                    {
                        arr.Add(row);
                    }
                }
            }
        }

        private void buttonCopy_Click(object sender, System.EventArgs e)
        {
            // The list position is used directly as an index into m_aCassetteRows, which relies on
            // GetItemData having filled the list in the same sorted order.
            int index = selectionList.GetSelctIndex();
            if (index < 0)
            {
                return;
            }

            // This is the same limit as DoAdd: copying is refused only when more than 7 records
            // exist.
            if (m_aCassetteRows.Count > 7)
            {
                MessageBox.Show(ResourceManage.GetString("cassette list data is full"));
                return;
            }

            MessageBoxButtons Buttons = MessageBoxButtons.YesNo;
            if (System.Windows.Forms.MessageBox.Show(this, ResourceManage.GetString("Do you want copy") + "?", this.Text,
                                                      Buttons, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            // Counts records by element 2: a value of 1 goes to uni2Num, 2 goes to nti2Num, and
            // any other value to neither. GetNextRecNo uses these counts.
            int uni2Num = 0;
            int nti2Num = 0;
            for (int i = 0; i < m_aCassetteRows.Count; i++)
            {
                if (Convert.ToInt32(((ArrayList)m_aCassetteRows[i])[2]) == 1)
                {
                    uni2Num++;
                }
                else if (Convert.ToInt32(((ArrayList)m_aCassetteRows[i])[2]) == 2)
                {
                    nti2Num++;
                }
            }

            ArrayList copyArr = new ArrayList();
            // Clone is shallow, which is enough here because only elements 1 and 2 are read to
            // find the source row.
            copyArr = (ArrayList)((ArrayList)m_aCassetteRows[index]).Clone();
            if (copyArr.Count == 0)
                return;

            int _CassetNo;
            int _PrinterNo;
            GetNextRecNo(uni2Num, nti2Num, out _CassetNo, out _PrinterNo);
           
            DataRow newRow = m_datatableCassette.NewRow();
            DataRow row = null;
            foreach (DataRow crow in m_datatableCassette.Rows)
            {
                // The (int) casts unbox elements 1 and 2, so they succeed only when those values
                // are stored as Int32. The last matching row becomes the source.
                if (Convert.ToInt64(crow.ItemArray[0].ToString()) == m_GroupNo &&
                   Convert.ToInt32(crow.ItemArray[1].ToString()) == (int)copyArr[1] &&
                   Convert.ToInt32(crow.ItemArray[2].ToString()) == (int)copyArr[2])
                {
                    row = crow;
                }
            }

            if (row != null)
            {
                m_tableCassette.CopyRowValues(newRow, row);

                // The copy keeps every value of the source except columns 1 and 2, which receive
                // the new cassette and printer numbers.
                m_tableCassette.SetValue(newRow, 1, _CassetNo);
                m_tableCassette.SetValue(newRow, 2, _PrinterNo);

                m_datatableCassette.Rows.Add(newRow);
                m_aCassetteRecords.Add(newRow);

                // The new row is already in the DataTable and in m_aCassetteRecords before Update
                // runs. On a non-OK result the method returns with the row still there and without
                // setting m_bIsModify.
                if (m_tableCassette.Update(
                    m_datatableCassette, "CassetteNo", _CassetNo, "PrinterNo", _PrinterNo) != SlpErrCode.ERR_OKAY)
                    return;

                m_bIsModify = true;

                // The record list is rebuilt and sorted as in Load, so list positions match the
                // refresh that follows.
                m_aCassetteRows.Clear();

                GetRecordList(out m_aCassetteRows);
                IComparer sort = new Fields2Comparer(2, 1);
                m_aCassetteRows.Sort(sort);

                ListViewItem lstItem = new ListViewItem(
                    new string[] {
                        newRow.ItemArray[1].ToString(),
                        newRow.ItemArray[3].ToString(),
                        newRow.ItemArray[4].ToString(),
                    });

                selectionList.listItem.Items.Add(lstItem);
                selectionList.RefreshItems();
            }
        }

        /// <summary>
        /// p1 and p2 are the counts of printer-1 and printer-2 records. Only when there are no
        /// printer-2 records and exactly 7 printer-1 records does it return cassette 1 on printer
        /// 2. Every other case uses printer 1 and searches for a cassette number.
        /// </summary>
        private void GetNextRecNo(int p1, int p2, out int _CassetNo, out int _PrinterNo)
        {
            if (p2 == 0)
            {
                if (p1 == 7)
                {
                    _CassetNo = 1;
                    _PrinterNo = 2;
                    return ;
                }
                else
                {
                    _PrinterNo = 1;
                }
            }
            else
            {
                _PrinterNo = 1;
            }

            // Each pass over the records bumps iRecNo whenever a printer-1 record has cassette
            // number iRecNo, and a pass that bumps nothing ends the search, with at most 7 passes.
            // For example, printer-1 cassettes 1, 2 and 4, in that order, give 1→2→3 in the first
            // pass and no match in the second, so the result is 3.
            int iBaseRecNo = 1;
            int iRecNo = 1;
            for (int k = 0; k < 7; k++)
            {
                iBaseRecNo = iRecNo;
                for (int i = 0; i < m_aCassetteRows.Count; i++)
                {
                    if (Convert.ToInt32(((ArrayList)m_aCassetteRows[i])[1].ToString()) == iRecNo
                        && Convert.ToInt64(((ArrayList)m_aCassetteRows[i])[2].ToString()) == 1)
                    {
                        iRecNo++;
                    }
                }

                if (iBaseRecNo == iRecNo)
                {
                    break;
                }
            }
            _CassetNo = iRecNo;
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }
    }
}
