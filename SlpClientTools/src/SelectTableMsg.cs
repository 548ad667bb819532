/*
 * Lists the rows of a message-type table and lets the user search them by title or description.
 * The user can add, edit and delete records, and a delete also reaches the server table and the
 * scale. Before the form loads, the caller sets m_table, m_dataTable and m_SlpClient. Load then
 * collects the rows that are not deleted into m_aRows, sorts them, picks the columns and selects
 * the row matching m_nInitValue. While m_sSearchString is empty, every index from the list control
 * points into m_aRows; otherwise it points into m_aFilterRows, which FilteringTable rebuilds from
 * m_aRows. Add and edit open an EditMsg form through ShowDialog(Int64, ref Int32), which waits
 * until that form closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

using Teltavik.Slp.UI;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Select Message Form.
    /// </summary>
    public class SelectTableMsg : FormEx
    {
        /// <summary>
        /// Full sorted list of rows that are not deleted. m_aFilterRows is always rebuilt from this
        /// list, and GetCurrentIndex searches only this one.
        /// </summary>
        private ArrayList m_aRows = new ArrayList();
        public SlpClient m_SlpClient = null;

        public SelectionListMode m_nSelectMode
        {
            get
            {
                return (selectionList.m_nSelectMode);
            }
            set
            {
                selectionList.m_nSelectMode = value;
            }
        }
        public SlpDbTable m_table = null;
        public DataTable m_dataTable = null;
        public int m_nInitValue = 0;
        /// <summary>
        /// Passed on to EditMsg so it knows whether the record is new; DoAdd sets it to true and
        /// DoEdit sets it to false just before opening the editor.
        /// </summary>
        private bool m_bIsAdd = false;
        private ButtonEx buttonClear;


        #region Contructor, dispose

        /// <summary>
        /// Class constructor
        /// </summary>
        public SelectTableMsg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //Change Control Language
            ResourceManage.ChangeControlText(this.Controls);

            // SelectionList
            this.selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemData);
            this.selectionList.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAdd);
            this.selectionList.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEdit);
            this.selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDelete);
            this.selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(this.Close);
            this.selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(this.DoSelect);
            // When general setting 51 is off, titles are not used, so the search label is
            // relabelled for description search; the same setting turns on m_bIsUseName in Load.
            if (!SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(51))
                this.labelName.Text = ResourceManage.GetString("Search Description");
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

        #endregion Contructor, dispose

        #region Visial Item...

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        private SelectionListControl selectionList;
        public int m_nSelectValue;
        private LabelTitleEx labelName;
        private System.Windows.Forms.TextBox textBoxName;
        /// <summary>
        /// Rows of m_aRows whose display name contains the search text. It is only read while
        /// m_sSearchString is not empty.
        /// </summary>
        private ArrayList m_aFilterRows = new ArrayList();     // filterd DataRow list
        private string m_sSearchString = "";                    // Input String
        /// <summary>
        /// True only for the receipt header, footer and memo tables, where the search box is shown
        /// and the selected row's name is copied back into it.
        /// </summary>
        private bool m_bIsDescSearchMode;       // Description and Title Search mode
        /// <summary>
        /// When true, the list shows a separate title column from field 3, and searching matches
        /// the title instead of the first description line.
        /// </summary>
        private bool m_bIsUseName;              // Use Title Name?

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableMsg));
            this.labelName = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelName.Location = new System.Drawing.Point(221, 7);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(122, 30);
            this.labelName.TabIndex = 19;
            this.labelName.Text = "Search Name";
            this.labelName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelName.Visible = false;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(344, 12);
            this.textBoxName.MaxLength = 250;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(396, 22);
            this.textBoxName.TabIndex = 18;
            this.textBoxName.Visible = false;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            this.textBoxName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxName_KeyUp);
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = ((Teltavik.Slp.Setup.SlpDataTableId)(177));
            this.selectionList.Font = new System.Drawing.Font("Tahoma", 9F);
            this.selectionList.IsShowRecordCount = true;
            this.selectionList.Location = new System.Drawing.Point(0, 0);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(740, 657);
            this.selectionList.TabIndex = 9;
            // 
            // SelectTableMsg
            // 
            this.ClientSize = new System.Drawing.Size(739, 656);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 695);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 695);
            this.Name = "SelectTableMsg";
            this.ShowInTaskbar = false;
            this.Text = "Messages";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectTableMsg_FormClosing);
            this.Load += new System.EventHandler(this.SelectTableMsg_Load);
            this.Shown += new System.EventHandler(this.SelectTableMsg_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SelectTableMsg_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Windows Form Designer generated code

        /// <summary>
        /// Puts focus on the list once the form is shown, so Enter and the arrow keys act on the
        /// rows rather than on the search box.
        /// </summary>
        private void SelectTableMsg_Shown(object sender, EventArgs e)
        {
            selectionList.Focus();
        }

        /// <summary>
        /// Get selected record no
        /// </summary>
        /// <returns></returns>
        public Int64 GetSelectedRecNo()
        {
            // The selection index counts rows in whichever list is on screen, so the filtered list
            // must be used while a search is active.
            ArrayList aRows = (m_sSearchString == string.Empty) ? m_aRows : m_aFilterRows;
            if ((selectionList.m_nSelectionIdx < 0) || (selectionList.m_nSelectionIdx >= aRows.Count))
            {
                return 0;
            }
            DataRow Row = (DataRow)aRows[selectionList.m_nSelectionIdx];
            return m_table.GetRecordNo(Row);
        }
        #endregion Visial Item...

        #region PLU setting...
        /// <summary>
        /// Show dialog
        /// </summary>
        /// <param name="nRecNo">REC No</param>
        /// <param name="nIdx">Initial index</param>
        public void ShowDialog(Int64 nRecNo, ref Int32 nIdx)
        {
            // The editor gets this form's table, DataTable and row list, so it works on the same
            // data that this form shows.
            EditMsg editMsg = new EditMsg();
            editMsg.m_nCurrentMsgNo = nRecNo;
            editMsg.m_dataTable = m_dataTable;
            editMsg.m_tableMsg = m_table;
            editMsg.m_aMsgRows = m_aRows;
            editMsg.m_SlpClient = m_SlpClient;
            editMsg.m_bIsAdd = m_bIsAdd;

            // Inside an MDI parent that implements IParentForm, the editor opens as the next form
            // and is not modal. The loop sleeps for 2 ms and pumps messages until IsFormClosed
            // turns true, so this method still returns only after the editor has closed.
            IParentForm iParentForm = MdiParent as IParentForm;
            if (iParentForm != null)
            {
                iParentForm.ShowNextForm(editMsg);
                while (editMsg.IsFormClosed == false)
                {
                    System.Threading.Thread.Sleep(2);
                    Application.DoEvents();
                }
            }
            else
            {
                editMsg.ShowDialog();
            }

            // The editor may change which record is current, so the index is worked out again from
            // the record number it ends on. It is a position in the unfiltered m_aRows, and 0 if
            // the record is not found.
            nIdx = GetCurrentIndex(editMsg.m_nCurrentMsgNo);
            selectionList.RefreshList();
        }

        /// <summary>
        /// Get current index
        /// </summary>
        /// <param name="nRecNo">Rec No</param>
        /// <returns>Current index</returns>
        public Int32 GetCurrentIndex(Int64 nRecNo)
        {
            // Linear search over the full list only. A record number that is missing gives 0, the
            // same result as a match on the first row.
            for (Int32 i = 0; i < m_aRows.Count; i++)
            {
                DataRow Row = (DataRow)m_aRows[i];
                if (nRecNo == m_table.GetRecordNo(Row))
                {
                    return i;
                }
            }
            return 0;
        }
        #endregion
        /// <summary>
        /// Get column data
        /// </summary>
        private void GetColumnData()
        {
            // Message No
            selectionList.m_aColumns.Add(
                        new SelectionListCtrlColumn(19, ResourceManage.GetString("TitleNo")));

            // Title
            if (!m_bIsUseName)
                selectionList.m_aColumns.Add(
                            new SelectionListCtrlColumn(80,
                            ResourceManage.GetString("DescText")));
            else
            {
                // With titles in use there are three columns (number, title, description), and the
                // 30/50 widths share the 80 that the description column has alone. This matches
                // the third string that GetItemData writes.
                selectionList.m_aColumns.Add(
                            new SelectionListCtrlColumn(30,
                            ResourceManage.GetString("TitleName")));
                selectionList.m_aColumns.Add(
                            new SelectionListCtrlColumn(50,
                            ResourceManage.GetString("DescText")));
            }
        }

        /// <summary>
        /// Get item data of selection list.
        /// </summary>
        /// <param name="nIdx">Item index.</param>
        /// <param name="aStrings">string array to be set.</param>
        /// <param name="listViewItemTag">Data to be set as Tag of ListViewItem</param>
        /// <returns>True if this item exists.</returns>
        private bool GetItemData(Int32 nIdx, ref string[] aStrings, ref Object listViewItemTag)
        {
            // Picks the row from the list that matches the current search state. An index past the
            // end of that list leaves Row null and returns false.
            bool bRet = false;
            DataRow Row = null;
            if (m_sSearchString == string.Empty)
            {
                if (nIdx < m_aRows.Count)
                {
                    Row = (DataRow)m_aRows[nIdx];
                }
            }
            else
            {
                if (nIdx < m_aFilterRows.Count)
                {
                    Row = (DataRow)m_aFilterRows[nIdx];
                }
            }
            if (Row != null)
            {
                // NO.
                aStrings[0] = m_table.GetStringValue(Row, 0);

                // NAME
                aStrings[1] = GetDispName(Row);

                // Description Text
                if (m_bIsUseName)
                {
                    // Only the first line of the description text in field 4 is shown.
                    char[] sDescText = m_table.GetStringValue(Row, 4).ToCharArray();
                    aStrings[2] = SlpDescTextUtils.GetNextLineText(sDescText, 0);
                }
                bRet = true;
            }

            return (bRet);
        }

        #region Table Edit...
        /// <summary>
        /// Add a new message
        /// </summary>
        /// <param name="nIdx">Index of added Message</param>
        /// <param name="bIsNew">This is new Message?</param>
        /// <returns>True if succeed</returns>
        private bool DoAdd(ref Int32 nIdx, ref bool bIsNew)
        {
            // Record numbers start at 1. For the message PLU logo table under the Russian country
            // version, or with an ANSYS or DP scale present, they start at MAIN_TYPE instead.
            Int64 nRecNo=1;
            if (m_table.m_nTableIdx == (int)SlpDataTableId.SLP_TABLE_MESSAGE_PLU_LOGO)
            {
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.RUSSIA 
                    || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.ANSYS)
                    || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.DP))
                    nRecNo = (int)SlpSetupMessagePluLogo.MAIN_TYPE;
            }
            bIsNew = false;
            // Looks for the first unused number by walking the rows in order. The scan stops at
            // the first row whose number differs from the candidate, so it relies on m_aRows being
            // in ascending record-number order. With rows 1, 2 and 4, the candidate goes 1, 2,
            // then 3, stops at row 4, and 3 is used.
            foreach (DataRow Row in m_aRows)
            {
                if (m_table.GetRecordNo(Row) != nRecNo)
                {
                    break;
                }
                nRecNo++;
            }
            // If every number up to MaxRecNo is already taken, an error is shown and nothing is
            // opened.
            if (nRecNo > m_table.MaxRecNo)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_CANT_ADD);
                return (false);
            }
            // The search filter is rebuilt after the editor closes, so a record that was added
            // shows up in a search that is already active.
            m_bIsAdd = true;
            ShowDialog(nRecNo, ref nIdx);
            FilteringTable();
            selectionList.RefreshList();

            return (true);
        }

        /// <summary>
        /// Edit a existing PLU
        /// </summary>
        /// <param name="nIdx">Index of edited PLU</param>
        /// <param name="bIsNew">This is new PLU?</param>
        /// <returns>True if succeed</returns>
        private bool DoEdit(ref Int32 nIdx, ref bool bIsNew)
        {

            // This first check is against the full list; the row actually edited is chosen next
            // from the list on screen.
            if ((nIdx < 0) || (nIdx >= m_aRows.Count))
            {
                return (false);
            }
            bIsNew = false;
            DataRow Row = (DataRow)m_aRows[nIdx];
            Int64 nRecNo;

            bIsNew = false;
            // nIdx is a position in the filtered list while a search is active, so the row has to
            // be taken from that list.
            if (m_sSearchString == string.Empty)
            {
                if ((nIdx > -1) && (nIdx < m_aRows.Count))
                {
                    Row = (DataRow)m_aRows[nIdx];
                }
                else
                {
                    return false;
                }
            }
            else
            {
                if ((nIdx > -1) && (nIdx < m_aFilterRows.Count))
                {
                    Row = (DataRow)m_aFilterRows[nIdx];
                }
                else
                {
                    return false;
                }
            }
            // ShowDialog replaces nIdx with the edited record's position in the full m_aRows.
            nRecNo = m_table.GetRecordNo(Row);
            m_bIsAdd = false;
            ShowDialog(nRecNo, ref nIdx);
            FilteringTable();

            return (true);
        }

        /// <summary>
        /// Delete PLU.
        /// </summary>
        /// <param name="nIdx">Index of deleting PLU</param>
        /// <returns>True if succeed</returns>
        private bool DoDelete(Int32 nIdx)
        {
            // An index outside the list on screen stops the delete before any prompt is shown.
            bool bCanDelete = true;
            if (m_sSearchString == "")
            {
                if ((m_aRows.Count <= nIdx) || (nIdx < 0))
                {
                    bCanDelete = false;
                }
            }
            else
            {
                if ((m_aFilterRows.Count <= nIdx) || (nIdx < 0))
                {
                    bCanDelete = false;
                }
            }


            if (bCanDelete)
            {
                // The user must confirm with OK; Cancel leaves everything unchanged.
                if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return (false);
                }
                //delete data row
                DataRow row = null;
                Int64 nRecNo;
                if (m_sSearchString == "")
                {
                    row = (DataRow)m_aRows[nIdx];
                }
                else
                {
                    row = (DataRow)m_aFilterRows[nIdx];
                    Int32 nCurrentIdx = 0;
                    // A filtered index does not match the position in m_aRows. The row is found
                    // there by comparing references, and nIdx is changed to that position so
                    // RemoveAt takes out the right entry.
                    for (nCurrentIdx = 0; nCurrentIdx < m_aRows.Count; nCurrentIdx++)
                    {
                        if (row == m_aRows[nCurrentIdx])
                        {
                            break;
                        }
                    }
                    if (nCurrentIdx >= m_aRows.Count)
                    {
                        return false;
                    }
                    // From here on, nIdx is a position in m_aRows, whichever list was on screen.
                    nIdx = nCurrentIdx;

                }
                nRecNo = m_table.GetRecordNo(row);

                // Delete in dataTable
                m_dataTable.Rows.Remove(row);

                // The row is removed from the DataTable and from m_aRows first. The deletion is
                // then logged, deleted on the server table, and last pushed to the scale.
                m_aRows.RemoveAt(nIdx);

                // Log
                m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);

                // Delete in server
                m_table.Delete(nRecNo, nRecNo);

                // For receipt headers, when bitmaps are created, the scale gets an empty bitmap
                // for each extra message logo key linked to the record, instead of a plain delete.
                if (m_table.m_nTableIdx == (int)SlpDataTableId.SLP_TABLE_RECEIPT_HEADER && DescBitmapUtil.IsCreateBitmap())
                {
                    List<string> extraMsgLogoList;
                    
                    SlpErrCode nRet = DescBitmapClientUtil.GetExtraMsgLogoKeyList(
                                            m_SlpClient, nRecNo, nRecNo,
                                            out extraMsgLogoList, true);

                    // If the key lookup fails, the error is shown and false is returned. By then
                    // the row is already gone locally and on the server.
                    if (nRet != SlpErrCode.SLPERR_NO_ERROR)
                    {
                        ClientUtils.ShowErrorMessage(nRet);
                        return (false);
                    }

                    for (int i = 0; i < extraMsgLogoList.Count; i++)
                    {
                        m_SlpClient.SendEmptyBitmapToScale(extraMsgLogoList[i]);
                    }
                }
                else
                {
                    m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
                }

                // NZ/AUST, If delete Msg Label on Front.
                if (SlpUtils.IsNzAust && m_table.m_nTableIdx == (Int32)SlpDataTableId.SLP_TABLE_RECEIPT_HEADER)
                {
                    // For NZ/AUST, the receipt text header and receipt text logo records with the
                    // same number are deleted on the server and on the scale.
                    SlpDbTable table = m_SlpClient.GetTable(SlpDataTableId.SLP_TABLE_RECEIPT_TEXT_HEADER);
                    DataTable dt_receipt_text_header;
                    table.Get(out dt_receipt_text_header);
                    table.Delete(nRecNo, nRecNo);
                    m_SlpClient.DeleteOnScale(SlpDataTableId.SLP_TABLE_RECEIPT_TEXT_HEADER, nRecNo);

                    table = m_SlpClient.GetTable(SlpDataTableId.SLP_TABLE_RECEIPT_TEXT_LOGO);
                    DataTable dt_receipt_text_logo;
                    table.Get(out dt_receipt_text_logo);
                    table.Delete(nRecNo, nRecNo);
                    m_SlpClient.DeleteOnScale(SlpDataTableId.SLP_TABLE_RECEIPT_TEXT_LOGO, nRecNo);
                }
                // For Argentina CRRF, the receipt template record with the same number has its
                // header filter field reset to 0, and the template is sent back to the scale.
                if (SlpUtils.IsArCrrf && m_table.m_nTableIdx == (Int32)SlpDataTableId.SLP_TABLE_RECEIPT_HEADER)
                {
                    SlpDbTable tableReceiptTemplate = m_SlpClient.GetTable(SlpDataTableId.SLP_TABLE_RECEIPT_TEMPLATE);
                    DataTable dtTable;

                    tableReceiptTemplate.Get(nRecNo, out dtTable);
                    if (dtTable.Rows.Count > 0)
                    {
                        DataRow row1 = dtTable.Rows[0];
                        tableReceiptTemplate.SetValue(row1, (int)SlpReceiptTemplate.REC_HEADER_FILTER, 0);
                        tableReceiptTemplate.Update(dtTable);

                        m_SlpClient.SendToScale(SlpDataTableId.SLP_TABLE_RECEIPT_TEMPLATE, nRecNo);
                    }

                }
                // Rebuilds the filtered list so a deleted row no longer appears in an active
                // search.
                FilteringTable();
                return (true);
            }
            return (false);
        }
        #endregion Table Edit...

        #region Table Edit...
        /// <summary>
        /// Set DialogResult to OK
        /// </summary>
        private void DoSelect()
        {
            DialogResult = DialogResult.OK;
        }


        #endregion


        #region SelectTablePlu_Load, Close();
        /// <summary>
        /// SelectTablePlu_Load event
        /// </summary>
        /// <param name="sender">Object sent event</param>
        /// <param name="e">Event</param>
        private void SelectTableMsg_Load(object sender, System.EventArgs e)
        {
            // Description and Title search Mode
            if ((m_table.m_nTableIdx == (int)SlpDataTableId.SLP_TABLE_RECEIPT_HEADER) ||
                (m_table.m_nTableIdx == (int)SlpDataTableId.SLP_TABLE_RECEIPT_FOOTER) ||
                (m_table.m_nTableIdx == (int)SlpDataTableId.SLP_TABLE_RECEIPT_MEMO))
            {
                // The search box is hidden by default and appears only for receipt header, footer
                // and memo tables. Only in this case is the selection handler that fills the
                // search box wired up.
                labelName.Visible = true;
                textBoxName.Visible = true;
                this.selectionList.DoSelectedIndexChanged += new SelectionListControl.DoSelectedIndexChangedDelegate(this.SelectionList_Selected);
                m_bIsDescSearchMode = true;
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(51))
                    m_bIsUseName = true;
            }
            // In Select mode, for the message PLU logo table under the Russian country version or
            // with an ANSYS or DP scale present, one extra row is added to m_dataTable for each
            // value of the PLU field ADD_LOGO_NO. This happens before the rows are collected, so
            // those rows also appear in the list.
            if (m_table.m_nTableIdx == (int)SlpDataTableId.SLP_TABLE_MESSAGE_PLU_LOGO)
            {
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.RUSSIA
                    || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.ANSYS) 
                    || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.DP))
                {
                    if (this.selectionList.m_nSelectMode == SelectionListMode.Select)
                    {
                        for (int i = 0; i < SlpApp.theApp.theSetup.m_aPluFields.m_aFields.Count; i++)
                        {
                            SlpField field = (SlpField)SlpApp.theApp.theSetup.m_aPluFields.m_aFields[i];
                            if (field.m_nId == (int)SlpSetupFieldMainType.ADD_LOGO_NO)
                            {
                                foreach (SlpFieldValue value in (ArrayList)field.m_aValues)
                                {
                                    // Field 0 takes the value's number, fields 1 and 2 are zero,
                                    // and field 4 is the value's name with the default PLU font
                                    // text put in front.
                                    DataRow row = m_dataTable.NewRow();
                                    row[0] = value.m_nValue;
                                    row[1] = 0;
                                    row[2] = 0;
                                    row[4] = SlpUtils.GetDefaultPluFont() + value.m_sName;
                                    m_dataTable.Rows.Add(row);
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // Collect data
            foreach (DataRow row in m_dataTable.Rows)
            {
                //Exclude datas deleted
                if (row.RowState != DataRowState.Deleted)
                {
                    // Fields of a deleted DataRow cannot be read, so such rows stay out of both
                    // lists.
                    m_aRows.Add(row);
                }
            }

            // Sort
            DbRowComparer comparer = new DbRowComparer(m_table);
            // This order is what DoAdd's gap search and every index into m_aRows rely on.
            m_aRows.Sort(comparer);

            // Table Name
            this.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_table.m_nTableIdx);
            selectionList.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            selectionList.m_SlpClient = m_SlpClient;
            // Set Enable/Disable
            selectionList.RefeshBtEnable();
            // Get column data
            GetColumnData();
            // Under an IParentForm MDI parent, the cancel button is labelled Back and hidden. On
            // its own, it is labelled Close, uses the exit style and stays visible.
            selectionList.buttonCancel.Text = (this.MdiParent as IParentForm) == null ? "&Close" : "&Back";
            selectionList.buttonCancel.ButtonType = (this.MdiParent as IParentForm) == null ?
                                                (ButtonEx.ButtonTypes)(ButtonEx.ButtonTypes.IMEXT_BUTTON_EXIT | ButtonEx.ButtonTypes.HideCenter)
                                                : (ButtonEx.ButtonTypes)(ButtonEx.ButtonTypes.IMEXT_BUTTON_BACK);
            selectionList.buttonCancel.Visible = (this.MdiParent as IParentForm) == null;

            // The search box is narrowed, and moved 66 pixels right when the Select button is
            // shown, so that it fits beside the list's buttons.
            if (selectionList.buttonCancel.Visible == true)
                textBoxName.Width = 320;
            if (selectionList.buttonSelect.Visible == true)
            {
                labelName.Left += 66;
                textBoxName.Left += 66;
                textBoxName.Width -= 66;
            }

            // Refresh items
            selectionList.RefreshItems();

            // Selects the row whose first column text equals m_nInitValue, and the first row when
            // no row matches. With an init value of 7, the row whose number cell reads "7" is
            // selected.
            Int32 nIdx = 0;
            for (Int32 i = 0; i < selectionList.listItem.Items.Count; i++)
            {
                if (selectionList.listItem.Items[i].Text.ToString() == m_nInitValue.ToString())
                {
                    nIdx = i;
                    break;
                }
            }
            selectionList.SelectItem(nIdx);
            
            // Modify select Form title with DB name
            this.Text = this.Text + " - " + m_SlpClient.GetDBName;
            // For check digit and weight check tables with an init value other than zero, a Clear
            // button is added inside the list control, using the delete button's size.
            if (m_table.m_nTableIdx == (int)SlpDataTableId.SLP_TABLE_CHECKDIGITNO ||
                m_table.m_nTableIdx == (int)SlpDataTableId.SLP_TABLE_WEIGHTCHECKNO)
            {
                if (m_nInitValue != 0)
                {
                    buttonClear = new ButtonEx();
                    buttonClear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                    buttonClear.Parent = selectionList;
                    buttonClear.Location = new System.Drawing.Point(544, 209);
                    // This Left value replaces the X coordinate from Location, so only the Y of
                    // 209 is kept from it.
                    buttonClear.Left = selectionList.buttonDelete.Left;
                    buttonClear.Name = "buttonClear";
                    buttonClear.Size = new System.Drawing.Size(selectionList.buttonDelete.Width, selectionList.buttonDelete.Height);
                    buttonClear.Text = ResourceManage.GetString("Clear");
                    buttonClear.Click += new EventHandler(buttonClear_Click);
                }
            }
        }
        /// <summary>
        /// Clears the choice: with a selection index of -1, GetSelectedRecNo returns 0 after the
        /// dialog closes with OK.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            selectionList.m_nSelectionIdx = -1;
            DialogResult = DialogResult.OK;

        }
        #endregion
        /// <summary>
        /// KeyPreview lets the form see Enter before the focused control does. Pressing Enter
        /// anywhere but the search box selects the highlighted row and closes the dialog with OK.
        /// </summary>
        private void SelectTableMsg_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box is handled by textBoxName_KeyUp, which opens the editor
            // instead.
            if (this.textBoxName.Focused == true) return;

            if (e.KeyData == Keys.Return)
            {
                selectionList.m_nSelectionIdx = selectionList.GetSelectedItem();
                DoSelect();
            }
        }

        /// <summary>
        /// m_bIsClosing makes the closing work run only once, even if FormClosing is raised again.
        /// </summary>
        private void SelectTableMsg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bIsClosing)
            {
                return;
            }
            m_bIsClosing = true;

            IParentForm iParentForm = MdiParent as IParentForm;
            if (iParentForm != null)
            {
                iParentForm.CheckAlarmStatus();
            }
        }

        private void textBoxName_TextChanged(object sender, System.EventArgs e)
        {
            m_sSearchString = textBoxName.Text;
            // An empty search does not rebuild the filter. GetItemData and the other index users
            // switch back to m_aRows, because m_sSearchString is now empty.
            if (m_sSearchString != string.Empty)
            {
                FilteringTable();
            }
            selectionList.m_bIsInitialized = false;
            // The selection handler is taken off during the refresh, so selection changes caused
            // by the refresh do not write a name back into the search box.
            this.selectionList.DoSelectedIndexChanged -= new SelectionListControl.DoSelectedIndexChangedDelegate(this.SelectionList_Selected);
            selectionList.RefreshItems();
            this.selectionList.DoSelectedIndexChanged += new SelectionListControl.DoSelectedIndexChangedDelegate(this.SelectionList_Selected);
        }

        /// <summary>
        /// Rebuilds m_aFilterRows from m_aRows and keeps their order.
        /// </summary>
        private void FilteringTable()
        {
            m_aFilterRows.Clear();

            // Filtering by text on textBoxName
            foreach (DataRow row in m_aRows)
            {
                string sDispName = GetDispName(row);
                // The search text is escaped, so characters such as '.' or '*' match themselves.
                // The match is a case-insensitive substring test on the display name; "abc"
                // matches the name "XABCY".
                System.Text.RegularExpressions.Regex regex =
                new System.Text.RegularExpressions.Regex(
                System.Text.RegularExpressions.Regex.Escape(m_sSearchString),
                System.Text.RegularExpressions.RegexOptions.Singleline |
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (regex.IsMatch(sDispName))
                {
                    m_aFilterRows.Add(row);
                }
            }
        }

        /// <summary>
        /// Returns the title from field 3 when titles are in use, and otherwise the first line of
        /// the description in field 4. The same text is shown in the list and used for searching.
        /// </summary>
        private string GetDispName(DataRow row)
        {
            string sName = "";
            if (m_bIsUseName)
            {
                sName = m_table.GetStringValue(row, 3);
            }
            else
            {
                sName = SlpDescTextUtils.GetNextLineText(m_table.GetStringValue(row, 4).ToCharArray(), 0);
            }

            return sName;
        }

        /// <summary>
        /// Negative indexes (no selection) are ignored.
        /// </summary>
        private void SelectionList_Selected(Int32 nIdx)
        {
            if (nIdx < 0)
            {
                return;
            }
            if (m_bIsDescSearchMode)
            {
                // TextChanged is turned off while the selected row's name is copied into the
                // search box, so this does not change m_sSearchString or rebuild the filter.
                this.textBoxName.TextChanged -= new System.EventHandler(textBoxName_TextChanged);
                string sName = "";
                if (m_sSearchString == string.Empty)
                {
                    if (m_aRows.Count > nIdx)
                    {
                        sName = GetDispName((DataRow)m_aRows[nIdx]);
                    }
                }
                else
                {
                    if (m_aFilterRows.Count > nIdx)
                    {
                        sName = GetDispName((DataRow)m_aFilterRows[nIdx]);
                    }
                }
                textBoxName.Text = sName;
                this.textBoxName.TextChanged += new System.EventHandler(textBoxName_TextChanged);
            }
        }

        /// <summary>
        /// Enter in the search box opens the editor for the highlighted row, and DoEdit takes the
        /// index as a position in the list on screen.
        /// </summary>
        private void textBoxName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bool bIsNew = false;
                int nIndex = selectionList.GetSelctIndex();
                DoEdit(ref nIndex, ref bIsNew);
            }
        }
    }
}
