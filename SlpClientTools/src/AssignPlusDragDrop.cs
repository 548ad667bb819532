/*
 * Lets the user assign PLUs to the numbered keys of one key location by dragging rows from a
 * filtered PLU list onto a key list. The caller fills the public fields before Load, which pulls
 * that location's layout rows, ordered by key id, into m_RowsList and builds both lists. Search
 * fields and the department and group combos narrow the PLU list through DoSearch, and selecting a
 * PLU writes its values back into the search fields. Drops, deletes and key-count changes edit the
 * caller's DataTable rows directly and keep m_RowsList in step, while DoSave stores only the key
 * count; m_bSaved and m_bModified pick the dialog result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class AssignPlusDragDrop : FormEx
    {
        //============================================================
        // Consts
        //============================================================

        private const int MARGIN_TEXT = 5;
        /// <summary>
        /// Pixels kept free below the PLU list when InitSearchFields stretches it down to the form
        /// height.
        /// </summary>
        private const int MARGIN_PANEL = 35;

        //============================================================
        // Vars
        //============================================================

        public SlpClient m_SlpClient;
        /// <summary>
        /// Layout assignment table wrapper; its numeric columns 1, 2 and 3 are written and read
        /// here as location, key id and PLU number.
        /// </summary>
        public SlpDbTable m_tableDefLayoutAssign;
        public SlpDbTable m_tableConfig;
        /// <summary>
        /// DataTable shared with the caller; rows are added to it and deleted in place, so edits
        /// reach the caller's table as they happen, not in DoSave.
        /// </summary>
        public DataTable m_datatableDefLayoutAssign;
        /// <summary>
        /// Config row whose column 12 receives the key count in DoSave.
        /// </summary>
        public DataRow m_rowConfig;
        /// <summary>
        /// This location's layout rows, kept in ascending key id order: Load fills it from a sorted
        /// Select and DragDrop inserts at the sorted position. InitAssignListValues and the drop
        /// scan both rely on that order to stop early.
        /// </summary>
        private List<DataRow> m_RowsList = new List<DataRow>();
        /// <summary>
        /// Record number passed to SetDefaults for each new layout row.
        /// </summary>
        public long m_nRecNo = 0;
        public int m_nLocationNo = 0;
        /// <summary>
        /// Number of keys shown; Load clamps it to the range of numTextKeysCount and
        /// RefreshAssignPluList updates it.
        /// </summary>
        public int m_nKeysCount = 300;            //keys count

        /// <summary>
        /// All PLU summaries from the client, sorted in Load; DoSearch filters it and
        /// InitAssignListValues looks up descriptions in it.
        /// </summary>
        private ArrayList m_aPluSummary = null;   //list of whole PLUs
        /// <summary>
        /// Codes of the permitted departments in combo order, offset by one because combo index 0
        /// is the all-departments entry.
        /// </summary>
        private ArrayList m_aDeptCodes = new ArrayList();
        /// <summary>
        /// Group codes in combo order, offset by one for the all-groups entry at index 0.
        /// </summary>
        private ArrayList m_aGroupCodes = new ArrayList();
        /// <summary>
        /// PLUs that passed the last DoSearch; RefreshListViewItem builds listPlu from it.
        /// </summary>
        private ArrayList m_aHitList = new ArrayList();
        private string m_sSearchString = "";
        /// <summary>
        /// -1 means all departments; set by comboDepartment_SelectedIndexChanged.
        /// </summary>
        private long m_nDeptCode = -1;
        private long m_nGroupCode = -1;
        /// <summary>
        /// Headers of listPlu whose Tag holds the PluListSortMode each column sorts by;
        /// numTextPluNo_ValueChanged searches it to find the PLU number column.
        /// </summary>
        private List<ColumnHeader> m_colHeaderRegValue = new List<ColumnHeader>();
        private int m_nSortCol = 0;
        /// <summary>
        /// Sort direction passed to PluListViewItemComparer as 1 or -1; clicking the current sort
        /// column flips its sign.
        /// </summary>
        private int m_nSortOrder = 1;
        /// <summary>
        /// Overwritten with PluNo by InitListViewColumnHeader before the first sort.
        /// </summary>
        private PluListSortMode m_SortMode = PluListSortMode.DescLine1;
        /// <summary>
        /// Set once DoSave runs; together with m_bModified it decides the result of the Back
        /// button.
        /// </summary>
        private bool m_bSaved = false;
        /// <summary>
        /// Set by any drop, delete or key-count change and cleared by DoSave; FormClosing offers to
        /// save while it is set.
        /// </summary>
        private bool m_bModified = false;

        public AssignPlusDragDrop()
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the controls it walks exist only after that
            // call.
            ResourceManage.ChangeControlText(Controls);
        }

        #region Initialize

        private void AssignPlusDragDrop_Load(object sender, EventArgs e)
        {
            try
            {
                // Selects only this location's rows ordered by LayoutKeyId, the order the merge in
                // InitAssignListValues and the drop scan depend on.
                DataRow[] rows = m_datatableDefLayoutAssign.Select(string.Format("KeyLocation = {0}",
                                            m_nLocationNo).ToString(),
                                            "LayoutKeyId");
                m_RowsList.AddRange(rows);
                m_aPluSummary = m_SlpClient.PluSummary;

                PluSummaryComparer comparer = new PluSummaryComparer();
                // InitAssignListValues stops scanning at the first larger PLU number, so it finds
                // descriptions only if this in-place sort leaves the list in ascending PLU number
                // order.
                m_aPluSummary.Sort(comparer);

                // An out-of-range count falls back to the maximum, not the nearest bound: with
                // limits 1 and 300, both 0 and 500 become 300.
                if (m_nKeysCount < numTextKeysCount.MinimumValue || m_nKeysCount > numTextKeysCount.MaximumValue)
                    m_nKeysCount = numTextKeysCount.MaximumValue;

                numTextKeysCount.NumValue = m_nKeysCount;
                // Hooked to Leave, so the key list is resized when focus leaves the count box.
                numTextKeysCount.Leave += new EventHandler(numTextKeysCount_Leave);

                // Headers come first because RefreshPluListView fills two columns and the PLU
                // number lookup reads m_colHeaderRegValue.
                InitListViewColumnHeader();
                InitSearchFields();
                // InitDeptGroupLists sets both combos to index 0 before the handlers below are
                // attached, so that initial selection does not trigger extra refreshes.
                InitDeptGroupLists();
                RefreshPluListView();
                // Needs the sorted m_aPluSummary and the m_RowsList filled above.
                InitAssignListValues();

                comboGroup.SelectedIndexChanged += new EventHandler(comboGroup_SelectedIndexChanged);
                comboDepartment.SelectedIndexChanged += new EventHandler(comboDepartment_SelectedIndexChanged);
            }
            catch (System.Exception exc)
            {
                // Errors are logged and shown, and the form stays open with whatever was built
                // before the failure.
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// Focus goes to the PLU list when it has rows, otherwise to the first visible search
        /// field.
        /// </summary>
        private void AssignPlusDragDrop_Shown(object sender, EventArgs e)
        {
            try
            {
                if (listPlu.Items.Count > 0)
                    listPlu.Focus();
                else if (numTextPluNo.Visible)
                    numTextPluNo.Focus();
                else
                    textBoxDesc.Focus();
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// Runs for Back and for closing the window; with unsaved changes and a Cancel result it
        /// offers to save. Yes saves and turns the result into OK, No keeps Cancel, and the close
        /// itself is not cancelled either way.
        /// </summary>
        private void AssignPlusDragDrop_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bModified && DialogResult == DialogResult.Cancel)
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
                                        theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    DoSave();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Builds two sortable columns for listPlu, tagged with their sort modes, and three plain
        /// columns for listAssignPlu: key id, PLU number and description. Column texts for PLU
        /// number and description come from the PLU field definitions.
        /// </summary>
        private void InitListViewColumnHeader()
        {
            SlpField oField_PluNo = SlpClient.m_Setup.m_aPluFields.GetSlpField((int)SlpField.Id.ID_INFO_KEY_NO);
            SlpField oField_Description = SlpClient.m_Setup.m_aPluFields.GetSlpField((int)SlpField.Id.ID_TEXT_DESC_LINE_1);

            ColumnHeader columnHeader_PluNo = new ColumnHeader();
            columnHeader_PluNo.Text = oField_PluNo.m_sName;
            columnHeader_PluNo.TextAlign = HorizontalAlignment.Left;
            columnHeader_PluNo.Width = 70;
            columnHeader_PluNo.Tag = PluListSortMode.PluNo;
            m_colHeaderRegValue.Add(columnHeader_PluNo);

            // Makes the first sort by PLU number, matching m_nSortCol 0 for the first column.
            m_SortMode = PluListSortMode.PluNo;

            ColumnHeader columnHeader_DescLine1 = new ColumnHeader();
            columnHeader_DescLine1.Text = oField_Description.m_sName;
            columnHeader_DescLine1.TextAlign = HorizontalAlignment.Left;
            columnHeader_DescLine1.Width = 190;
            columnHeader_DescLine1.Tag = PluListSortMode.DescLine1;
            m_colHeaderRegValue.Add(columnHeader_DescLine1);

            ColumnHeader[] columnHeaderArray = m_colHeaderRegValue.ToArray();
            listPlu.Columns.AddRange(columnHeaderArray);

            // The key list has no Tag on its headers and no ColumnClick handler, so it is not
            // re-sorted and rows stay in key id order.
            ColumnHeader columnHeader_KeyID = new ColumnHeader();
            columnHeader_KeyID.Text = ResourceManage.GetString("Key ID");
            columnHeader_KeyID.TextAlign = HorizontalAlignment.Left;
            columnHeader_KeyID.Width = 60;
            listAssignPlu.Columns.Add(columnHeader_KeyID);

            columnHeader_PluNo = new ColumnHeader();
            columnHeader_PluNo.Text = oField_PluNo.m_sName;
            columnHeader_PluNo.TextAlign = HorizontalAlignment.Left;
            columnHeader_PluNo.Width = 70;
            listAssignPlu.Columns.Add(columnHeader_PluNo);

            columnHeader_DescLine1 = new ColumnHeader();
            columnHeader_DescLine1.Text = oField_Description.m_sName;
            columnHeader_DescLine1.TextAlign = HorizontalAlignment.Left;
            columnHeader_DescLine1.Width = 260;
            listAssignPlu.Columns.Add(columnHeader_DescLine1);
        }

        /// <summary>
        /// Shows the PLU number and department rows according to settings 2 and 4 of the PLU search
        /// settings; POS code and group are always hidden because their flags are fixed to false.
        /// Each hidden row moves every row below it up one slot by taking the Top of the row above,
        /// so later checks see positions already shifted.
        /// </summary>
        private void InitSearchFields()
        {
            try
            {
                bool bPluNo = SlpClient.m_Setup.m_GeneralSettings.m_aPluSrcSettings.GetSetting(2);
                bool bPosCode = false;
                bool bDept = SlpClient.m_Setup.m_GeneralSettings.m_aPluSrcSettings.GetSetting(4);
                bool bGroup = false;

                if(!bPluNo)
                {
                    labelPlu.Visible = false;
                    numTextPluNo.Visible = false;
                    labelDescription.Top = labelGroup.Top;
                    textBoxDesc.Top = comboGroup.Top;
                    labelGroup.Top = labelDept.Top;
                    comboGroup.Top = comboDepartment.Top;
                    labelDept.Top = labelPosCode.Top;
                    comboDepartment.Top = textBoxPosCode.Top;
                    labelPosCode.Top = labelPlu.Top;
                    textBoxPosCode.Top = numTextPluNo.Top;
                }

                if(!bPosCode)
                {
                    labelPosCode.Visible = false;
                    textBoxPosCode.Visible = false;
                    labelDescription.Top = labelGroup.Top;
                    textBoxDesc.Top = comboGroup.Top;
                    labelGroup.Top = labelDept.Top;
                    comboGroup.Top = comboDepartment.Top;
                    labelDept.Top = labelPosCode.Top;
                    comboDepartment.Top = textBoxPosCode.Top;
                }

                if (!bDept)
                {
                    labelDept.Visible = false;
                    comboDepartment.Visible = false;
                    labelDescription.Top = labelGroup.Top;
                    textBoxDesc.Top = comboGroup.Top;
                    labelGroup.Top = labelDept.Top;
                    comboGroup.Top = comboDepartment.Top;
                }

                // Example with PLU number and department shown: rows start at 7, 31, 56, 84 and
                // 110 for PLU, POS code, department, group and description. Hiding POS code moves
                // department to 31, group to 56 and description to 84; hiding group then moves
                // description to 56.
                if (!bGroup)
                {
                    labelGroup.Visible = false;
                    comboGroup.Visible = false;
                    labelDescription.Top = labelGroup.Top;
                    textBoxDesc.Top = comboGroup.Top;
                }

                // Ends the panel just below the description box and gives the PLU list the rest of
                // the form height; in the example above the panel becomes 56 + 22 + 5 = 83 pixels
                // tall.
                panelPluSearch.Height = textBoxDesc.Bottom + MARGIN_TEXT;
                listPlu.Top = panelPluSearch.Bottom;
                listPlu.Height = Height - panelPluSearch.Bottom - MARGIN_PANEL;
                // Appends the database name to the window title.
                Text = Text + " - " + m_SlpClient.GetDBName;
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED);
            }
        }

        /// <summary>
        /// Fills the department combo with only the departments the user profile permits, and the
        /// group combo with every group, each after an all entry at index 0. Codes are added in the
        /// same loop as the combo items, so combo index n maps to code index n - 1. Descriptions
        /// are the first line of column 4.
        /// </summary>
        private void InitDeptGroupLists()
        {
            try
            {
                SlpDbTable table = m_SlpClient.GetTable(SlpDataTableId.ID_DEPARTMENT_TABLE);
                DataTable cTable;
                SlpErrCode errCode = table.Get(out cTable);
                if (errCode != SlpErrCode.ERROR_SUCCESS)
                {
                    ClientUtils.ShowErrorMessage(errCode);
                    // Returning here also leaves the group combo empty, since groups are loaded
                    // after departments.
                    return;
                }

                comboDepartment.Items.Add(ResourceManage.GetString("TitleAllDepartments"));

                foreach (DataRow dataRow in cTable.Rows)
                {
                    int nNo = table.GetNumericValue(dataRow, 0);
                    if (m_SlpClient.m_UserSettings.IsPermittedDeptByProfile(nNo))
                    {
                        m_aDeptCodes.Add((int)nNo);
                        string sDescText = table.GetStringValue(dataRow, 4);
                        char[] array = sDescText.ToCharArray();
                        int nStartPos = 0;
                        sDescText = SlpDescTextUtils.GetNextLineText(array, ref nStartPos);
                        comboDepartment.Items.Add(sDescText);
                    }
                }

                // Index 0, all departments, is selected before Load attaches the change handler.
                comboDepartment.SelectedIndex = 0;

                table = m_SlpClient.GetTable(SlpDataTableId.ID_GROUP_TABLE);
                errCode = table.Get(out cTable);
                if (errCode != SlpErrCode.ERROR_SUCCESS)
                {
                    ClientUtils.ShowErrorMessage(errCode);
                    return;
                }

                comboGroup.Items.Add(ResourceManage.GetString("TitleAllGroups"));

                foreach (DataRow dataRow in cTable.Rows)
                {
                    m_aGroupCodes.Add((int)table.GetNumericValue(dataRow, 0));
                    string sDescText = table.GetStringValue(dataRow, 4);
                    char[] array = sDescText.ToCharArray();
                    int nStartPos = 0;
                    sDescText = SlpDescTextUtils.GetNextLineText(array, ref nStartPos);
                    comboGroup.Items.Add(sDescText);
                }

                comboGroup.SelectedIndex = 0;
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED);
            }
        }

        #endregion

        #region PLU Operation

        /// <summary>
        /// Re-filters, rebuilds and re-sorts listPlu, then selects its first row with the selection
        /// handler detached, so only ChangeSearchItems runs and EnsureVisible is not called; an
        /// empty result leaves the search fields unchanged.
        /// </summary>
        private void RefreshPluListView()
        {
            DoSearch();
            RefreshListViewItem();

            if (listPlu.Items.Count > 0)
            {
                listPlu.SelectedIndexChanged -= new EventHandler(listPlu_SelectedIndexChanged);
                listPlu.Items[0].Selected = true;
                listPlu.SelectedIndexChanged += new EventHandler(listPlu_SelectedIndexChanged);
                PluSummary oPluSummary = (PluSummary)(listPlu.SelectedItems[0].Tag);
                ChangeSearchItems(oPluSummary);
            }
        }

        /// <summary>
        /// Builds one row per key from 1 to m_nKeysCount and merges in m_RowsList, advancing
        /// through it only when the current key equals its key id. Example: rows for keys 2 and 5
        /// with six keys fill the PLU columns of rows 2 and 5 and leave 1, 3, 4 and 6 blank. Rows
        /// whose key id is above m_nKeysCount are not shown.
        /// </summary>
        private void InitAssignListValues()
        {
            PluSummary oPluSumm = null;
            int nCount = 0;
            int nKey_ID = -1;
            int nPluNo = -1;
            int nFromIndex = 0;

            listAssignPlu.Items.Clear();

            if (m_RowsList.Count > 0)
            {
                nKey_ID = m_tableDefLayoutAssign.GetNumericValue(m_RowsList[nCount], 2);
                nPluNo = m_tableDefLayoutAssign.GetNumericValue(m_RowsList[nCount], 3);
            }

            for (int index = 1; index <= m_nKeysCount; index++)
            {
                ListViewItem item = new ListViewItem(new string[] { index.ToString(),"","" });
                if (index == nKey_ID)
                {
                    item.SubItems[1].Text = nPluNo.ToString();
                    if (m_aPluSummary.Count > 0)
                    {
                        // nFromIndex carries over from the previous key, so rising PLU numbers
                        // resume the scan where it stopped and a smaller PLU number restarts it at
                        // 0.
                        if (nPluNo < ((PluSummary)m_aPluSummary[nFromIndex]).m_nPluNo)
                            nFromIndex = 0;

                        for (int nIndex = nFromIndex; nIndex < m_aPluSummary.Count; nIndex++)
                        {
                            nFromIndex = nIndex;
                            oPluSumm = (PluSummary)m_aPluSummary[nIndex];
                            if (oPluSumm.m_nPluNo == nPluNo)
                            {
                                // The key list shows m_sDescLine here, while drops copy the PLU
                                // list's m_sDescLine1 column.
                                item.SubItems[2].Text = oPluSumm.m_sDescLine.ToString();
                                break;
                            }
                            else if (oPluSumm.m_nPluNo > nPluNo)
                                break;
                        }
                    }

                    listAssignPlu.Items.Add(item);
                    // move to next data row and get its key id number and plu no
                    if ((m_RowsList.Count - 1) > nCount)
                    {
                        nCount++;
                        nKey_ID = m_tableDefLayoutAssign.GetNumericValue(m_RowsList[nCount], 2);
                        nPluNo = m_tableDefLayoutAssign.GetNumericValue(m_RowsList[nCount], 3);
                    }
                    else
                        nKey_ID = -1;
                }
                else
                {
                    listAssignPlu.Items.Add(item);
                }
            }
        }

        private void DoSearch()
        {
            if (m_aPluSummary == null)
                return;

            try
            {
                m_aHitList.Clear();
                Regex rx = new Regex(Regex.Escape(m_sSearchString), RegexOptions.Singleline | RegexOptions.IgnoreCase);
                bool bSelect;
                foreach (PluSummary item in m_aPluSummary)
                {
                    bSelect = true;
                    if (m_nDeptCode >= 0 && item.m_nDeptCode != m_nDeptCode)
                        bSelect = false;
                    else if (m_nGroupCode >= 0 && item.m_nGroupCode != m_nGroupCode)
                        bSelect = false;
                    else if (m_sSearchString != "" && !rx.IsMatch(item.m_sDescLine1))
                        bSelect = false;
                    if (bSelect)
                        m_aHitList.Add(item);
                }
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// Tags each row with its PluSummary, which selection and the POS code lookup read back;
        /// assigning a new comparer re-sorts the rows.
        /// </summary>
        private void RefreshListViewItem()
        {
            listPlu.BeginUpdate();
            listPlu.Items.Clear();

            try
            {
                foreach (PluSummary item in m_aHitList)
                {
                    ListViewItem listItem = new ListViewItem(new string[] { item.m_nPluNo.ToString(), item.m_sDescLine1 });
                    listItem.Tag = item;
                    listPlu.Items.Add(listItem);
                }

                listPlu.ListViewItemSorter = new PluListViewItemComparer(m_nSortCol, m_nSortOrder, m_SortMode);
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }

            // EndUpdate sits outside the try so the list is repainted even if filling it fails.
            listPlu.EndUpdate();
        }

        /// <summary>
        /// Copies the selected PLU's description, number and POS code into the search fields,
        /// skipping any field that has focus so the user's typing is not overwritten. Each handler
        /// is detached around its assignment so the copy does not re-filter or re-select;
        /// m_sSearchString therefore keeps the typed text.
        /// </summary>
        private void ChangeSearchItems(PluSummary Item)
        {
            if (!textBoxDesc.Focused)
            {
                textBoxDesc.TextChanged -= new EventHandler(textBoxDesc_TextChanged);
                textBoxDesc.Text = Item.m_sDescLine1;
                textBoxDesc.TextChanged += new EventHandler(textBoxDesc_TextChanged);
            }

            if (!numTextPluNo.ContainsFocus)
            {
                numTextPluNo.ValueChanged -= new NumTextBoxCtrl.ValueChangedDelegate(numTextPluNo_ValueChanged);
                numTextPluNo.NumValue = (int)Item.m_nPluNo;
                numTextPluNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(numTextPluNo_ValueChanged);
            }

            if (!textBoxPosCode.Focused)
            {
                textBoxPosCode.TextChanged -= new EventHandler(textBoxPosCode_TextChanged);
                textBoxPosCode.Text = Item.m_sPosCode;
                textBoxPosCode.TextChanged += new EventHandler(textBoxPosCode_TextChanged);
            }
        }

        #endregion

        #region EventHandlerAndFunctions

        /// <summary>
        /// Selects the first matching row for a typed PLU number; that selection then fills the
        /// other search fields through listPlu_SelectedIndexChanged, which leaves this box alone
        /// because it has focus.
        /// </summary>
        private void numTextPluNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            try
            {
                if (numTextPluNo.IsTextEmpty)
                    return;

                // Finds the position of the PLU number column by its sort-mode Tag; with the
                // headers from InitListViewColumnHeader this is 0.
                int nFoundIndex = 0;
                foreach (ColumnHeader header in m_colHeaderRegValue)
                {
                    if ((PluListSortMode)header.Tag == PluListSortMode.PluNo)
                        break;
                    nFoundIndex++;
                }
                // When sorted by PLU number, the first item at or above the typed value is
                // selected in ascending order, and the first item at or below it in descending
                // order. Under any other sort, only an exact text match is selected.
                if (m_SortMode == PluListSortMode.PluNo)
                {
                    // Example with a positive sort order and rows 5, 10, 20: typing 12 selects 20.
                    // With a negative order and rows 20, 10, 5, it selects 10. If no row qualifies
                    // nothing is selected.
                    for (int index = 0; index < listPlu.Items.Count; index++)
                    {
                        int nPluNo = int.Parse(listPlu.Items[index].SubItems[nFoundIndex].Text);
                        if (m_nSortOrder > 0 ? nPluNo >= nValue : nPluNo <= nValue)
                        {
                            // MultiSelect is off, so this replaces the previous selection.
                            listPlu.Items[index].Selected = true;
                            break;
                        }
                    }
                }
                else
                {
                    string sPluNo = nValue.ToString();
                    foreach (ListViewItem item in listPlu.Items)
                    {
                        if (item.SubItems[nFoundIndex].Text.Equals(sPluNo))
                        {
                            item.Selected = true;
                            break;
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// Selects the first row whose POS code equals the typed text exactly, case included.
        /// </summary>
        private void textBoxPosCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string sPosCode = textBoxPosCode.Text;
                foreach (ListViewItem item in listPlu.Items)
                {
                    if (((PluSummary)(item.Tag)).m_sPosCode.Equals(sPosCode))
                    {
                        item.Selected = true;
                        break;
                    }
                }
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        private void comboDepartment_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_nDeptCode = -1;
                int nIndex = comboDepartment.SelectedIndex;
                // Index 0 is the all-departments entry and maps to -1; index n maps to
                // m_aDeptCodes[n - 1]. Any change re-runs the search.
                if (nIndex > 0 && nIndex <= m_aDeptCodes.Count)
                    m_nDeptCode = (int)m_aDeptCodes[nIndex - 1];

                RefreshPluListView();
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        private void comboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_nGroupCode = -1;
                int nIndex = comboGroup.SelectedIndex;
                // Same mapping as departments: index 0 clears the group filter.
                if (nIndex > 0 && nIndex <= m_aGroupCodes.Count)
                    m_nGroupCode = (int)m_aGroupCodes[nIndex - 1];

                RefreshPluListView();
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        private void textBoxDesc_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The only place the text filter changes; ChangeSearchItems writes this box with
                // the handler detached.
                m_sSearchString = textBoxDesc.Text;
                RefreshPluListView();
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// Keeps the search fields in step with the selected PLU and scrolls it into view; with no
        /// selection it does nothing.
        /// </summary>
        private void listPlu_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (listPlu.SelectedItems.Count <= 0)
                    return;

                PluSummary oPluSummary = (PluSummary)(listPlu.SelectedItems[0].Tag);
                ChangeSearchItems(oPluSummary);

                listPlu.SelectedItems[0].EnsureVisible();
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// Clicking the column of the current sort mode flips the direction; clicking another
        /// column switches mode and column but keeps the current direction. Assigning the comparer
        /// re-sorts the list.
        /// </summary>
        private void listPlu_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                PluListSortMode oNewSortMode = (PluListSortMode)listPlu.Columns[e.Column].Tag;
                if (m_SortMode == oNewSortMode)
                {
                    m_nSortOrder *= -1;
                }
                else
                {
                    m_nSortCol = e.Column;
                    m_SortMode = oNewSortMode;
                }

                listPlu.ListViewItemSorter = new PluListViewItemComparer(m_nSortCol, m_nSortOrder, m_SortMode);
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// The drag payload is the ListViewItem itself, which the key list reads back by type.
        /// </summary>
        private void listPlu_ItemDrag(object sender, ItemDragEventArgs e)
        {
            listPlu.DoDragDrop((ListViewItem)e.Item, DragDropEffects.All);
        }

        private void listAssignPlu_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts every drag on entry; DragOver and DragDrop check for a ListViewItem payload.
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// Screen coordinates from the event are converted to client coordinates, and the row under
        /// the cursor is selected as a drop marker.
        /// </summary>
        private void listAssignPlu_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListViewItem)))
            {
                listAssignPlu.SelectedIndices.Clear();
                Point pt = listAssignPlu.PointToClient(new Point(e.X, e.Y));
                ListViewItem item = listAssignPlu.GetItemAt(pt.X, pt.Y);
                if(item != null)
                {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Assigns the dragged PLU to the key under the cursor by scanning m_RowsList in key id
        /// order: a match gets its PLU column overwritten, otherwise a new row is inserted where
        /// the scan stopped, keeping the list sorted. Example: with rows for keys 2 and 5, dropping
        /// on key 4 passes key 2 and stops at 5, so the new row goes in at position 1; dropping on
        /// key 7 appends it.
        /// </summary>
        private void listAssignPlu_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (e.Data.GetDataPresent(typeof(ListViewItem)))
                {
                    ListViewItem srcItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));
                    Point pt = listAssignPlu.PointToClient(new Point(e.X, e.Y));
                    ListViewItem dstItem = listAssignPlu.GetItemAt(pt.X, pt.Y);
                    int dstIindex = listAssignPlu.Items.IndexOf(dstItem);
                    // A drop below the last row finds no item, gives -1 and is ignored.
                    if (dstIindex >= 0)
                    {
                        int nID = int.Parse(dstItem.SubItems[0].Text.ToString());
                        DataRow dataRow = null;
                        int nKeyID = 0;
                        int nCount = 0;
                        foreach (DataRow row in m_RowsList)
                        {
                            nKeyID = m_tableDefLayoutAssign.GetNumericValue(row, 2);
                            if (nKeyID == nID)
                            {
                                dataRow = row;
                                m_tableDefLayoutAssign.SetValue(dataRow, 3,
                                    srcItem.SubItems[0].Text);
                                break;
                            }
                            else if (nKeyID > nID)
                            {
                                break;
                            }
                            nCount++;
                        }

                        if (dataRow == null)
                        {
                            dataRow = m_datatableDefLayoutAssign.NewRow();
                            // New rows get the defaults for m_nRecNo, then location, key id and
                            // PLU number in columns 1 to 3.
                            m_tableDefLayoutAssign.SetDefaults(dataRow, m_nRecNo);
                            m_tableDefLayoutAssign.SetValue(dataRow, 1, m_nLocationNo);
                            m_tableDefLayoutAssign.SetValue(dataRow, 2, nID);
                            m_tableDefLayoutAssign.SetValue(dataRow, 3,
                                                    srcItem.SubItems[0].Text);
                            m_datatableDefLayoutAssign.Rows.Add(dataRow);
                            m_RowsList.Insert(nCount, dataRow);
                        }

                        listAssignPlu.Items[dstIindex].SubItems[1].Text = srcItem.SubItems[0].Text;
                        listAssignPlu.Items[dstIindex].SubItems[2].Text = srcItem.SubItems[1].Text;
                        m_bModified = true;
                    }
                }
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        private void numTextKeysCount_Leave(object sender, EventArgs e)
        {
            try
            {
                RefreshAssignPluList(numTextKeysCount.NumValue);
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// Shrinking removes keys from the end and deletes their layout rows; growing appends blank
        /// keys numbered on from the current count. Example: going from 5 keys to 3 clears and
        /// removes keys 5 and 4, going from 3 to 5 adds keys 4 and 5. An unchanged count does not
        /// set m_bModified.
        /// </summary>
        private void RefreshAssignPluList(int nKeyCount)
        {
            int nItemsCount = 0;
            ListViewItem item;

            if (listAssignPlu.Items.Count > nKeyCount)
            {
                nItemsCount = listAssignPlu.Items.Count;
                // Walks from the end so RemoveAt does not shift the indexes still to be visited.
                for (int index = (nItemsCount - 1); index >= nKeyCount; index--)
                {
                    DoDelete(listAssignPlu.Items[index]);
                    listAssignPlu.Items.RemoveAt(index);
                }
                m_bModified = true;
            }
            else if (listAssignPlu.Items.Count < nKeyCount)
            {
                nItemsCount = listAssignPlu.Items.Count;
                for (int index = (nItemsCount + 1); index <= nKeyCount; index++)
                {
                    item = new ListViewItem(new string[] { index.ToString(), "", "" });
                    listAssignPlu.Items.Add(item);
                }

                m_bModified = true;
            }

            m_nKeysCount = nKeyCount;
            listAssignPlu.Refresh();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                DoSave();
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        /// <summary>
        /// After confirmation, clears the assignments of every selected key. Items stay in the list
        /// with only their PLU columns blanked, so the selected collection is not changed while it
        /// is enumerated.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (listAssignPlu.SelectedItems.Count > 0)
                {
                    if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItemDBonly"),
                        theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                        return;

                    foreach (ListViewItem item in listAssignPlu.SelectedItems)
                    {
                        DoDelete(item);
                    }

                    listAssignPlu.Refresh();
                }
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // OK only when a save happened and nothing changed since; a form closed without
            // saving, even if untouched, returns Cancel, and unsaved changes lead to the prompt in
            // FormClosing.
            if (m_bSaved && !m_bModified)
                DialogResult = DialogResult.OK;
            else
                DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Deletes the layout row for the item's key id, if any, and blanks its PLU and description
        /// while the key id column stays; m_bModified is set even when the key had no row.
        /// </summary>
        private void DoDelete(ListViewItem item)
        {
            int nKeyId = 0;

            for (int index = 0; index < m_RowsList.Count; index++)
            {
                nKeyId = m_tableDefLayoutAssign.GetNumericValue(m_RowsList[index], 2);
                if (int.Parse(item.SubItems[0].Text) == nKeyId)
                {
                    // DataRow.Delete marks the row deleted in the shared DataTable, or removes it
                    // outright if it was added since the last AcceptChanges; the list entry is
                    // dropped separately so later scans no longer see it.
                    m_RowsList[index].Delete();
                    m_RowsList.RemoveAt(index);
                    break;
                }
            }

            item.SubItems[1].Text = "";
            item.SubItems[2].Text = "";
            m_bModified = true;
        }

        /// <summary>
        /// Writes only the key count to column 12 of the config row; layout rows were already
        /// changed in the shared DataTable as edits happened.
        /// </summary>
        private void DoSave()
        {
            m_tableConfig.SetValue(m_rowConfig, 12, numTextKeysCount.NumValue);
            m_bSaved = true;
            m_bModified = false;
        }

        /// <summary>
        /// Delete goes through the Delete button so it gets the same confirmation; Ctrl+A selects
        /// every key row.
        /// </summary>
        private void listAssignPlu_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        buttonDelete.PerformClick();
                        break;
                    case Keys.A:
                        if (e.Control)
                        {
                            foreach (ListViewItem item in listAssignPlu.Items)
                            {
                                item.Selected = true;
                            }
                        }
                        break;
                }
            }
            catch (System.Exception exc)
            {
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNEXPECTED, exc.Message);
            }
        }

        #endregion
    }
}
