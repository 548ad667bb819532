/*
 * Handles the preset key editor form's mouse events on the self-service panel and its buttons that
 * add, copy and delete key groups and pages. Each location (Main, Right, Lower, Function,
 * Subtotal, Operator and the three self-service areas) has its own set of state: a sorted
 * group-number-to-name dictionary, parallel page-id and page-name ArrayLists indexed by list view
 * position, and selected group and page fields. The handlers pick that set from m_nSelectLocation.
 * Key rows in m_datatablePresetKey are matched by their group, page id and location columns. Edits
 * delete matching rows and add copies that get fresh ids from GetNextKeyId, then set m_bModified
 * and bring the group list view, the page list box and the delete buttons back in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Accessory;
using CommonTool = Teltavik.Slp.SlpClientTools.CommonTool;
using IniFile = Teltavik.Slp.Accessory.IniFile;
using MsgBox = Teltavik.Slp.UI.Controls.MsgBox;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditNet4Preset : FormEx
    {
        /// <summary>
        /// Chooses the panel's context menu before the shared drawing logic runs. A right click on
        /// an inactive self-service panel gets no menu. Every other case, such as a left click or
        /// any click while the panel is active, gets the paste menu.
        /// </summary>
        private void panelSelfService_MouseDown(object sender, MouseEventArgs e)
        {
            // The menu has to be assigned here, in MouseDown, because that comes before the
            // context menu would open for a right click.
            if ((e.Button == MouseButtons.Right) && (!m_bSelfServiceActive))
            {
                panelSelfService.ContextMenuStrip = null;
            }
            else
            {
                panelSelfService.ContextMenuStrip = this.MenuPaste;
            }

            // Drawing state is updated for every button, whichever menu was assigned above.
            DrawMouseDown(e);
        }

        /// <summary>
        /// Passes the self-service panel, its active flag and its key list to the shared move
        /// handler, so the same drag logic serves every location's panel.
        /// </summary>
        private void panelSelfService_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMouseMove(this.panelSelfService,
                m_bSelfServiceActive, this.arraylistSelfserviceKey, e);
        }

        /// <summary>
        /// Completes a drag on the self-service panel. The grid width and height in dots are passed
        /// so the shared handler can place the released key on that panel's grid; the control list
        /// is passed alongside the key list.
        /// </summary>
        private void panelSelfService_MouseUp(object sender, MouseEventArgs e)
        {
            DrawMouseUp(this.panelSelfService,
                m_bSelfServiceActive, this.arraylistSelfserviceKey, this.arraylistSelfserviceKeyCtrl, e, m_nGridDotsSelfServiceW, m_nGridDotsSelfServiceH);

        }

        /// <summary>
        /// Adds a new group, or renames an existing one, in the current location. It proposes the
        /// lowest free group number, lets the user edit the number and name in a dialog, and then
        /// either renames the group in place or inserts it in sorted order with one default page.
        /// </summary>
        private void buttonGroupAdd_Click(object sender, EventArgs e)
        {
            // There are at most 99 groups; at that count the button does nothing.
            if (this.listViewGroup.Items.Count == 99)
            {
                return;
            }
            // Determine the new number

            int nNewNumber = 1;

            System.Collections.Generic.SortedDictionary<int, String> dicGroup = null;
            System.Collections.ArrayList aryPageIdList = null;
            System.Collections.ArrayList aryPageNames = null;

            // Picks the dictionary and the two page lists that belong to the location being
            // edited. All later steps work on these references, so changes go straight into the
            // location's fields.
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    dicGroup = this.m_dicGroup_Main;
                    aryPageIdList = m_aPageIdList_Main;
                    aryPageNames = m_aPageNames_Main;
                    break;
                case Net4PresetLocNo.Right:
                    dicGroup = this.m_dicGroup_Right;
                    aryPageIdList = m_aPageIdList_Right;
                    aryPageNames = m_aPageNames_Right;
                    break;
                case Net4PresetLocNo.Lower:
                    dicGroup = this.m_dicGroup_Lower;
                    aryPageIdList = m_aPageIdList_Lower;
                    aryPageNames = m_aPageNames_Lower;
                    break;
                case Net4PresetLocNo.Function:
                    dicGroup = this.m_dicGroup_Function;
                    aryPageIdList = m_aPageIdList_Function;
                    aryPageNames = m_aPageNames_Function;
                    break;
                case Net4PresetLocNo.Subtotal:
                    dicGroup = this.m_dicGroup_SubTotal;
                    aryPageIdList = m_aPageIdList_SubTotal;
                    aryPageNames = m_aPageNames_SubTotal;
                    break;
                case Net4PresetLocNo.Operator:
                    dicGroup = this.m_dicGroup_Operator;
                    aryPageIdList = m_aPageIdList_Operator;
                    aryPageNames = m_aPageNames_Operator;
                    break;
                case Net4PresetLocNo.Selfservice:
                    dicGroup = this.m_dicGroup_SelfService;
                    aryPageIdList = m_aPageIdList_SelfService;
                    aryPageNames = m_aPageNames_SelfService;
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    dicGroup = this.m_dicGroup_SelfServicePlu;
                    aryPageIdList = m_aPageIdList_SelfServicePlu;
                    aryPageNames = m_aPageNames_SelfServicePlu;
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    dicGroup = this.m_dicGroup_SelfServiceSearch;
                    aryPageIdList = m_aPageIdList_SelfServiceSearch;
                    aryPageNames = m_aPageNames_SelfServiceSeach;
                    break;
            }
            // Searches 1..Count for the first missing key. For example, keys {1,2,4} give Count 3:
            // 1 and 2 are present and 3 is missing, so 3 is proposed. The initial value of 1 is
            // overwritten here and never used.
            nNewNumber = 0;
            for (int i = 1; i <= dicGroup.Count; i++)
            {
                if (!dicGroup.ContainsKey(i))
                {
                    nNewNumber = i;
                    break;
                }
            }
            // No gap was found, so the keys are exactly 1..Count; for keys {1,2,3} the proposal is
            // 4.
            if (nNewNumber == 0)
            {
                nNewNumber = dicGroup.Count + 1;
            }

            // The dialog is disposed when the block ends, whether it was accepted or cancelled.
            using (EditNet4GroupPageName groupname = new EditNet4GroupPageName())
            {
                // m_nType is set to 0 for group edits here and to 1 for page edits in
                // buttonPageAdd_Click.
                groupname.m_nType = 0;
                groupname.m_sName = "Preset Key Group " + nNewNumber.ToString();
                groupname.m_nGroupNo = nNewNumber;
                // Hands the dialog the same dictionary chosen above, as a reference, so the dialog
                // can see the existing group numbers.
                switch (m_nSelectLocation)
                {
                    case Net4PresetLocNo.Main:
                        groupname.m_dicGroup = this.m_dicGroup_Main;
                        break;
                    case Net4PresetLocNo.Right:
                        groupname.m_dicGroup = this.m_dicGroup_Right;
                        break;
                    case Net4PresetLocNo.Lower:
                        groupname.m_dicGroup = this.m_dicGroup_Lower;
                        break;
                    case Net4PresetLocNo.Function:
                        groupname.m_dicGroup = this.m_dicGroup_Function;
                        break;
                    case Net4PresetLocNo.Subtotal:
                        groupname.m_dicGroup = this.m_dicGroup_SubTotal;
                        break;
                    case Net4PresetLocNo.Operator:
                        groupname.m_dicGroup = this.m_dicGroup_Operator;
                        break;
                    case Net4PresetLocNo.Selfservice:
                        groupname.m_dicGroup = this.m_dicGroup_SelfService;
                        break;
                    case Net4PresetLocNo.SelfservicePlu:
                        groupname.m_dicGroup = this.m_dicGroup_SelfServicePlu;
                        break;
                    case Net4PresetLocNo.SelfserviceSearch:
                        groupname.m_dicGroup = this.m_dicGroup_SelfServiceSearch;
                        break;
                }
                if (groupname.ShowDialog() == DialogResult.OK)
                {
                    // The number comes back from the dialog and may differ from the proposed one.
                    // The branch below depends on whether the returned number already exists.
                    int nNewGroup = groupname.m_nGroupNo;
                    String sGroupName = groupname.m_sName;

                    // An existing number means a rename. The group's pages and rows stay as they
                    // are; only the name is updated in the dictionary, the list view and the key
                    // rows.
                    if (dicGroup.ContainsKey(nNewGroup))    // Altered
                    {
                        dicGroup[nNewGroup] = sGroupName;
                        // List view items are looked up by the name "Key{n}", which is how the
                        // rebuild below names them. Sub-item 1 holds the group name.
                        this.listViewGroup.Items[String.Format("Key{0}", nNewGroup.ToString())].SubItems[1].Text = sGroupName;
                        // Copies the new name onto every live key row of this group in the current
                        // location, so that the stored group name matches the dictionary. Rows
                        // already marked Deleted are skipped.
                        for (Int32 i = 0; i < m_datatablePresetKey.Rows.Count; i++)
                        {
                            DataRow rowTemp = m_datatablePresetKey.Rows[i];
                            if ((rowTemp.RowState != DataRowState.Deleted) && (m_tablePresetKey.GetNumericValue(rowTemp, TablePresetKey.KEY_GROUP) == nNewGroup)
                                && (m_tablePresetKey.GetNumericValue(rowTemp, TablePresetKey.KEY_LOCATION) == (int)m_nSelectLocation))
                            {
                                m_tablePresetKey.SetValue(rowTemp, TablePresetKey.KEY_GROUP_NAME, sGroupName);
                            }
                        }
                    }

                    else // new
                    {
                        // New group. The dictionary is sorted, so the list view is rebuilt from it
                        // to keep ascending group order.
                        dicGroup.Add(nNewGroup, sGroupName);

                        // The list view must have a focused item here. Its name is kept so focus
                        // can be restored after the list is cleared.
                        string sFocusName = this.listViewGroup.FocusedItem.Name;
                        // Clearing and repopulating puts the new group at its sorted position, and
                        // each item gets the "Key{n}" name the rename branch relies on.
                        this.listViewGroup.Items.Clear();
                        int nInsert = 0;
                        int n = 0;
                        foreach (KeyValuePair<int, String> kv in dicGroup)
                        {
                            System.Windows.Forms.ListViewItem itme = new System.Windows.Forms.ListViewItem(kv.Key.ToString());
                            itme.SubItems.Add(kv.Value);
                            itme.Name = String.Format("Key{0}", kv.Key.ToString());
                            this.listViewGroup.Items.Add(itme);
                            if (itme.Name == sFocusName)
                            {
                                itme.Focused = true;
                            }

                            // Records the new group's position in sorted order. For example,
                            // adding 3 to groups 1, 2 and 4 gives position 2.
                            if (kv.Key == nNewGroup)
                            {
                                nInsert = n;
                            }
                            n++;
                        }

                        // The page-id and page-name lists are indexed by list view position.
                        // Inserting at nInsert keeps them aligned with the rebuilt list view. The
                        // new group starts with one page, id 1, with the default name.
                        ArrayList pageNumber = new ArrayList();
                        pageNumber.Add(1);
                        aryPageIdList.Insert(nInsert, pageNumber);
                        ArrayList sName = new ArrayList();
                        sName.Add("Preset Key Page 1");
                        aryPageNames.Insert(nInsert, sName);
                    }

                    this.m_bModified = true;

                    // The last remaining group cannot be deleted, so the delete button is only
                    // enabled when more than one group exists.
                    if (this.listViewGroup.Items.Count > 1)
                    {
                        this.buttonGroupDelete.Enabled = true;
                    }
                    else
                    {
                        this.buttonGroupDelete.Enabled = false;
                    }

                    // Refocuses the list view and makes sure the focused item is selected and
                    // scrolled into view, in both the rename and the add case.
                    this.listViewGroup.Focus();
                    this.listViewGroup.FocusedItem.Selected = true;
                    this.listViewGroup.EnsureVisible(this.listViewGroup.FocusedItem.Index);
                }

            }
        }

        /// <summary>
        /// Replaces the focused group's keys and pages with a copy of another group chosen in a
        /// dialog. The target keeps its own group number and name, and the copied rows get fresh
        /// key ids.
        /// </summary>
        private void buttonGroupCopy_Click(object sender, EventArgs e)
        {
            // The group will be only replaced, so do not use the restriction

            using (SelectNet4PresetGroupPage sgroup = new SelectNet4PresetGroupPage())
            {
                // The focused list view index is the target position in the page lists, and it is
                // also the dialog's initial selection.
                int nFocusSelect = this.listViewGroup.FocusedItem.Index;

                sgroup.m_nSelectIdx = nFocusSelect;
                System.Collections.Generic.SortedDictionary<int, String> dicGroup = null;
                System.Collections.ArrayList aryPageIdList = null;
                System.Collections.ArrayList aryPageNames = null;
                int nReplaceGroup = 1;

                switch (m_nSelectLocation)
                {
                    case Net4PresetLocNo.Main:
                        dicGroup = this.m_dicGroup_Main;
                        aryPageIdList = m_aPageIdList_Main;
                        aryPageNames = m_aPageNames_Main;
                        break;
                    case Net4PresetLocNo.Right:
                        dicGroup = this.m_dicGroup_Right;
                        aryPageIdList = m_aPageIdList_Right;
                        aryPageNames = m_aPageNames_Right;
                        break;
                    case Net4PresetLocNo.Lower:
                        dicGroup = this.m_dicGroup_Lower;
                        aryPageIdList = m_aPageIdList_Lower;
                        aryPageNames = m_aPageNames_Lower;
                        break;
                    case Net4PresetLocNo.Function:
                        dicGroup = this.m_dicGroup_Function;
                        aryPageIdList = m_aPageIdList_Function;
                        aryPageNames = m_aPageNames_Function;
                        break;
                    case Net4PresetLocNo.Subtotal:
                        dicGroup = this.m_dicGroup_SubTotal;
                        aryPageIdList = m_aPageIdList_SubTotal;
                        aryPageNames = m_aPageNames_SubTotal;
                        break;
                    case Net4PresetLocNo.Operator:
                        dicGroup = this.m_dicGroup_Operator;
                        aryPageIdList = m_aPageIdList_Operator;
                        aryPageNames = m_aPageNames_Operator;
                        break;
                    case Net4PresetLocNo.Selfservice:
                        dicGroup = this.m_dicGroup_SelfService;
                        aryPageIdList = m_aPageIdList_SelfService;
                        aryPageNames = m_aPageNames_SelfService;
                        break;
                    case Net4PresetLocNo.SelfservicePlu:
                        dicGroup = this.m_dicGroup_SelfServicePlu;
                        aryPageIdList = m_aPageIdList_SelfServicePlu;
                        aryPageNames = m_aPageNames_SelfServicePlu;
                        break;
                    case Net4PresetLocNo.SelfserviceSearch:
                        dicGroup = this.m_dicGroup_SelfServiceSearch;
                        aryPageIdList = m_aPageIdList_SelfServiceSearch;
                        aryPageNames = m_aPageNames_SelfServiceSeach;
                        break;
                }
                sgroup.m_nType = 0;
                sgroup.m_dicGroup = dicGroup;
                // The group number is parsed from the focused item's text, which is the group
                // number written when the list was built. The target's name is read now so the
                // copies can be given it.
                nReplaceGroup = Int32.Parse(this.listViewGroup.FocusedItem.Text);
                string copyname1 = dicGroup[nReplaceGroup];

                // On cancel nothing changes except the focus steps after the using block.
                if (sgroup.ShowDialog() == DialogResult.OK)
                {
                    int nSelectIdx = sgroup.m_nSelectIdx;
                    // The dialog returns a list view index, and the source group number is read
                    // from that item's text.
                    int nCopySrcNo = Int32.Parse(this.listViewGroup.Items[nSelectIdx].Text);

                    this.m_bModified = true;

                    ArrayList arySrcRows = new ArrayList();
                    // get the datarows to replace

                    Int32 tempRowCount = m_datatablePresetKey.Rows.Count;
                    for (Int32 i = tempRowCount - 1; i >= 0; i--)
                    {
                        DataRow row = m_datatablePresetKey.Rows[i];
                        if (row.RowState != DataRowState.Deleted)
                        {
                            int nNo = m_tablePresetKey.GetNumericValue(row, TablePresetKey.KEY_GROUP);
                            int nLoc = m_tablePresetKey.GetNumericValue(row, TablePresetKey.KEY_LOCATION);

                            // Rows of the target group in this location are deleted. Rows in other
                            // locations with the same group number are left alone.
                            if ((nNo == nReplaceGroup) && (nLoc == (int)m_nSelectLocation))
                            {
                                row.Delete();
                            }
                            // Source rows are collected in reverse table order, so their copies
                            // are appended in that order.
                            if ((nNo == nCopySrcNo) && (nLoc == (int)m_nSelectLocation))
                            {
                                arySrcRows.Add(row);
                            }
                        }
                    }

                    // The target's page lists are only replaced when the source group has at least
                    // one key row. If it has none, the target's rows are still deleted above, but
                    // its page lists stay as they were.
                    if (arySrcRows.Count > 0)
                    {
                        foreach (DataRow row in arySrcRows)
                        {
                            // Each copy gets every column of the source row, then has its group
                            // number, group name and key id overwritten so it belongs to the
                            // target group under a new id.
                            int nNewId = GetNextKeyId();
                            DataRow newrow = m_datatablePresetKey.NewRow();
                            m_tablePresetKey.CopyRowValues(newrow, row);
                            m_tablePresetKey.SetValue(newrow, TablePresetKey.KEY_GROUP, nReplaceGroup);
                            m_tablePresetKey.SetValue(newrow, TablePresetKey.KEY_GROUP_NAME, copyname1);
                            m_tablePresetKey.SetValue(newrow, TablePresetKey.KEY_ID, nNewId);
                            m_datatablePresetKey.Rows.Add(newrow);
                        }

                        // Gives the target position shallow clones of the source's page-id and
                        // page-name lists, so later page edits on one group do not change the
                        // other. The old target lists are cleared before being replaced.
                        ArrayList pageArray = (ArrayList)aryPageIdList[nSelectIdx];
                        ArrayList nameArray = (ArrayList)aryPageNames[nSelectIdx];
                        ArrayList pageList = (ArrayList)aryPageIdList[nFocusSelect];
                        ArrayList nameList = (ArrayList)aryPageNames[nFocusSelect];
                        pageList.Clear();
                        nameList.Clear();
                        aryPageIdList[nFocusSelect] = pageArray.Clone();
                        aryPageNames[nFocusSelect] = nameArray.Clone();
                    }
                    // The first page id of the target group becomes the location's selected page.
                    int nSelectPage = 1;
                    nSelectPage = System.Convert.ToInt32(((ArrayList)aryPageIdList[nFocusSelect])[0]);

                    this.SetSelectPageId(nSelectPage);
                    ArrayList sNameList1 = (ArrayList)aryPageNames[nFocusSelect];
                    // m_bFirst is held true while the page list box is refilled with the target's
                    // page names and is reset afterwards.
                    this.m_bFirst = true;
                    this.listBoxPage.Items.Clear();
                    for (int i = 0; i < sNameList1.Count; i++)
                    {
                        this.listBoxPage.Items.Add(sNameList1[i]);
                    }
                    this.m_bFirst = false;

                    // Selects the first page after the refill. The page delete button is enabled
                    // only when more than one page exists.
                    this.listBoxPage.SelectedIndex = 0;
                    this.m_bModified = true;

                    if (listBoxPage.Items.Count > 1)
                    {
                        this.buttonPageDelete.Enabled = true;
                    }
                    else
                    {
                        this.buttonPageDelete.Enabled = false;
                    }

                    // Redraws the current location's panel for its selected group and page. The
                    // last argument passes the negation of the location's auto-layout flag.
                    switch (m_nSelectLocation)
                    {
                        case Net4PresetLocNo.Main:
                            RefreshSinglePanel2(this.arraylistMainKey, this.arraylistMainKeyCtrl, this.panelMain,
                                        m_nSelectGroup_Main, m_nSelectPage_Main, !m_dicAutoLayoutFlag[Net4PresetLocNo.Main]);
                            break;
                        case Net4PresetLocNo.Right:
                            RefreshSinglePanel2(this.arraylistRightKey, this.arraylistRightKeyCtrl, this.panelRight,
                                    m_nSelectGroup_Right, m_nSelectPage_Right, !m_dicAutoLayoutFlag[Net4PresetLocNo.Right]);
                            break;
                        case Net4PresetLocNo.Lower:
                            RefreshSinglePanel2(this.arraylistLowerKey, this.arraylistLowerKeyCtrl, this.panelLower,
                                    m_nSelectGroup_Lower, m_nSelectPage_Lower, !m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]);
                            break;
                        case Net4PresetLocNo.Function:
                            RefreshSinglePanel2(this.arraylistFunctionKey, this.arraylistFunctionKeyCtrl, this.panelFunction,
                                    m_nSelectGroup_Function, m_nSelectPage_Function, !m_dicAutoLayoutFlag[Net4PresetLocNo.Function]);
                            break;
                        case Net4PresetLocNo.Subtotal:
                            RefreshSinglePanel2(this.arraylistSubtotalKey, this.arraylistSubtotalKeyCtrl, this.panelSubTotal,
                                    m_nSelectGroup_SubTotal, m_nSelectPage_SubTotal, !m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]);
                            break;
                        case Net4PresetLocNo.Operator:
                            RefreshSinglePanel2(this.arraylistOperatorKey, this.arraylistOperatorKeyCtrl, this.panelOperator,
                                    m_nSelectGroup_Operator, m_nSelectPage_Operator, !m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]);
                            break;
                        case Net4PresetLocNo.Selfservice:
                            RefreshSinglePanel2(this.arraylistSelfserviceKey, this.arraylistSelfserviceKeyCtrl, this.panelSelfService,
                                    m_nSelectGroup_SelfService, m_nSelectPage_SelfService, !m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]);
                            break;
                        case Net4PresetLocNo.SelfservicePlu:
                            RefreshSinglePanel2(this.arraylistSelfservicePluKey, this.arraylistSelfservicePluKeyCtrl, this.panelSelfServicePlu,
                                    m_nSelectGroup_SelfServicePlu, m_nSelectPage_SelfServicePlu, !m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]);
                            break;
                        case Net4PresetLocNo.SelfserviceSearch:
                            RefreshSinglePanel2(this.arraylistSelfserviceSearchKey, this.arraylistSelfserviceSearchKeyCtrl, this.panelSelfServiceSearch,
                                   m_nSelectGroup_SelfServiceSearch, m_nSelectPage_SelfServiceSearch, !m_dicAutoLayoutFlag[Net4PresetLocNo.SelfserviceSearch]);
                            break;
                    }
                }
            }
            // These focus steps run after the dialog closes, whether it was accepted or cancelled.
            this.listViewGroup.Focus();
            this.listViewGroup.FocusedItem.Selected = true;
            this.listViewGroup.EnsureVisible(this.listViewGroup.FocusedItem.Index);
        }

        /// <summary>
        /// Stores a page id as the selected page of the current location. A location value outside
        /// the listed cases leaves every field unchanged.
        /// </summary>
        private void SetSelectPageId(int _selectPage)
        {
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    m_nSelectPage_Main = _selectPage;
                    break;
                case Net4PresetLocNo.Right:
                    m_nSelectPage_Right = _selectPage;
                    break;
                case Net4PresetLocNo.Lower:
                    m_nSelectPage_Lower = _selectPage;
                    break;
                case Net4PresetLocNo.Function:
                    m_nSelectPage_Function = _selectPage;
                    break;
                case Net4PresetLocNo.Subtotal:
                    m_nSelectPage_SubTotal = _selectPage;
                    break;
                case Net4PresetLocNo.Operator:
                    m_nSelectPage_Operator = _selectPage;
                    break;
                case Net4PresetLocNo.Selfservice:
                    m_nSelectPage_SelfService = _selectPage;
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    m_nSelectPage_SelfServicePlu = _selectPage;
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    m_nSelectPage_SelfServiceSearch = _selectPage;
                    break;
            }
        }

        /// <summary>
        /// Deletes the focused group of the current location, together with its key rows and page
        /// lists, after the user confirms. Focus then moves to the previous group.
        /// </summary>
        private void buttonGroupDelete_Click(object sender, EventArgs e)
        {
            int nSelectIdx = this.listViewGroup.FocusedItem.Index;

            // The last group can never be deleted, and nothing happens if no item index is
            // available.
            if (nSelectIdx == -1 || this.listViewGroup.Items.Count == 1)
            {
                return;
            }

            // The user must answer Yes to the localized confirmation text; any other answer leaves
            // everything unchanged.
            if (MessageBox.Show(this, ResourceManage.GetString("MsgIsDelSelectedItem"),
                            theApp.sSoftName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            int nSelectGroup = 1;
            System.Collections.Generic.SortedDictionary<int, String> dicGroup = null;
            System.Collections.ArrayList aryPageNames = null;
            System.Collections.ArrayList aryPageIdList = null;

            // Besides the dictionary and page lists, this picks the location's selected-group
            // field. Rows and the dictionary entry are removed by that value, while the list view
            // and page lists are trimmed at the focused index, so the two must refer to the same
            // group.
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    nSelectGroup = m_nSelectGroup_Main;
                    dicGroup = this.m_dicGroup_Main;
                    aryPageIdList = m_aPageIdList_Main;
                    aryPageNames = m_aPageNames_Main;
                    break;
                case Net4PresetLocNo.Right:
                    nSelectGroup = this.m_nSelectGroup_Right;
                    dicGroup = this.m_dicGroup_Right;
                    aryPageIdList = m_aPageIdList_Right;
                    aryPageNames = m_aPageNames_Right;
                    break;
                case Net4PresetLocNo.Lower:
                    nSelectGroup = m_nSelectGroup_Lower;
                    dicGroup = this.m_dicGroup_Lower;
                    aryPageIdList = m_aPageIdList_Lower;
                    aryPageNames = m_aPageNames_Lower;
                    break;
                case Net4PresetLocNo.Function:
                    nSelectGroup = this.m_nSelectGroup_Function;
                    dicGroup = this.m_dicGroup_Function;
                    aryPageIdList = m_aPageIdList_Function;
                    aryPageNames = m_aPageNames_Function;
                    break;
                case Net4PresetLocNo.Subtotal:
                    nSelectGroup = m_nSelectGroup_SubTotal;
                    dicGroup = this.m_dicGroup_SubTotal;
                    aryPageIdList = m_aPageIdList_SubTotal;
                    aryPageNames = m_aPageNames_SubTotal;
                    break;
                case Net4PresetLocNo.Operator:
                    nSelectGroup = m_nSelectGroup_Operator;
                    dicGroup = this.m_dicGroup_Operator;
                    aryPageIdList = m_aPageIdList_Operator;
                    aryPageNames = m_aPageNames_Operator;
                    break;
                case Net4PresetLocNo.Selfservice:
                    nSelectGroup = this.m_nSelectGroup_SelfService;
                    dicGroup = this.m_dicGroup_SelfService;
                    aryPageIdList = m_aPageIdList_SelfService;
                    aryPageNames = m_aPageNames_SelfService;
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    nSelectGroup = this.m_nSelectGroup_SelfServicePlu;
                    dicGroup = this.m_dicGroup_SelfServicePlu;
                    aryPageIdList = m_aPageIdList_SelfServicePlu;
                    aryPageNames = m_aPageNames_SelfServicePlu;
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    nSelectGroup = this.m_nSelectGroup_SelfServiceSearch;
                    dicGroup = this.m_dicGroup_SelfServiceSearch;
                    aryPageIdList = m_aPageIdList_SelfServiceSearch;
                    aryPageNames = m_aPageNames_SelfServiceSeach;
                    break;
            }

            // After a Delete the index is stepped back so the same position is checked again. If
            // the row stayed in the table marked Deleted, the recheck skips it; if it was removed
            // from the table, the next row has moved into that slot and gets checked.
            for (Int32 i = 0; i < m_datatablePresetKey.Rows.Count; i++)
            {
                if (m_datatablePresetKey.Rows[i].RowState != DataRowState.Deleted)
                {
                    int nNo = m_tablePresetKey.GetNumericValue(m_datatablePresetKey.Rows[i], TablePresetKey.KEY_GROUP);
                    int nLoc = m_tablePresetKey.GetNumericValue(m_datatablePresetKey.Rows[i], TablePresetKey.KEY_LOCATION);
                    if ((nNo == nSelectGroup) && (nLoc == (int)m_nSelectLocation))
                    {
                        m_datatablePresetKey.Rows[i].Delete();
                        i--;
                        continue;
                    }
                }
            }

            // The list view, dictionary and both page lists are trimmed together so that their
            // positions stay aligned.
            this.listViewGroup.Items.RemoveAt(nSelectIdx);
            dicGroup.Remove(nSelectGroup);
            aryPageNames.RemoveAt(nSelectIdx);
            aryPageIdList.RemoveAt(nSelectIdx);

            // Focus moves to the item before the deleted one. For example, deleting index 3
            // focuses index 2, and deleting index 0 focuses the new index 0, which is the former
            // second item.
            int nFocusSelect = 0;
            if (nSelectIdx == 0)
            {
                nFocusSelect = 0;
            }
            else
            {
                nFocusSelect = nSelectIdx - 1;
            }

            // The location's selected-group field receives the list view index chosen above.
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    this.m_nSelectGroup_Main = nFocusSelect;
                    break;
                case Net4PresetLocNo.Right:
                    this.m_nSelectGroup_Right = nFocusSelect;
                    break;
                case Net4PresetLocNo.Lower:
                    this.m_nSelectGroup_Lower = nFocusSelect;
                    break;
                case Net4PresetLocNo.Function:
                    this.m_nSelectGroup_Function = nFocusSelect;
                    break;
                case Net4PresetLocNo.Subtotal:
                    this.m_nSelectGroup_SubTotal = nFocusSelect;
                    break;
                case Net4PresetLocNo.Operator:
                    this.m_nSelectGroup_Operator = nFocusSelect;
                    break;
                case Net4PresetLocNo.Selfservice:
                    this.m_nSelectGroup_SelfService = nFocusSelect;
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    this.m_nSelectGroup_SelfServicePlu = nFocusSelect;
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    this.m_nSelectGroup_SelfServiceSearch = nFocusSelect;
                    break;
            }
            // The item is selected and focused by index, then focused and scrolled into view like
            // after the other group edits.
            this.listViewGroup.Items[nFocusSelect].Selected = true;
            this.listViewGroup.Items[nFocusSelect].Focused = true;

            this.m_bModified = true;
            this.listViewGroup.Focus();
            this.listViewGroup.FocusedItem.Selected = true;
            this.listViewGroup.EnsureVisible(this.listViewGroup.FocusedItem.Index);

            if (this.listViewGroup.Items.Count > 1)
            {
                this.buttonGroupDelete.Enabled = true;
            }
            else
            {
                this.buttonGroupDelete.Enabled = false;
            }

            // The page delete button follows the page list box's current item count.
            if (this.listBoxPage.Items.Count > 1)
            {
                this.buttonPageDelete.Enabled = true;
            }
            else
            {
                this.buttonPageDelete.Enabled = false;
            }
        }

        /// <summary>
        /// Appends a new page to the focused group of the current location. The page gets the
        /// lowest unused page id and the name entered in the dialog.
        /// </summary>
        private void buttonPageAdd_Click(object sender, EventArgs e)
        {
            // There are at most 99 pages per group.
            if (this.listBoxPage.Items.Count == 99)
            {
                return;
            }
            System.Collections.ArrayList aryPageIdList = null;
            System.Collections.ArrayList aryPageNames = null;

            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    aryPageIdList = m_aPageIdList_Main;
                    aryPageNames = m_aPageNames_Main;
                    break;
                case Net4PresetLocNo.Right:
                    aryPageIdList = m_aPageIdList_Right;
                    aryPageNames = m_aPageNames_Right;
                    break;
                case Net4PresetLocNo.Lower:
                    aryPageIdList = m_aPageIdList_Lower;
                    aryPageNames = m_aPageNames_Lower;
                    break;
                case Net4PresetLocNo.Function:
                    aryPageIdList = m_aPageIdList_Function;
                    aryPageNames = m_aPageNames_Function;
                    break;
                case Net4PresetLocNo.Subtotal:
                    aryPageIdList = m_aPageIdList_SubTotal;
                    aryPageNames = m_aPageNames_SubTotal;
                    break;
                case Net4PresetLocNo.Operator:
                    aryPageIdList = m_aPageIdList_Operator;
                    aryPageNames = m_aPageNames_Operator;
                    break;
                case Net4PresetLocNo.Selfservice:
                    aryPageIdList = m_aPageIdList_SelfService;
                    aryPageNames = m_aPageNames_SelfService;
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    aryPageIdList = m_aPageIdList_SelfServicePlu;
                    aryPageNames = m_aPageNames_SelfServicePlu;
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    aryPageIdList = m_aPageIdList_SelfServiceSearch;
                    aryPageNames = m_aPageNames_SelfServiceSeach;
                    break;
            }

            // The page-id list of the focused group is changed in place, so the number added below
            // is stored directly in the location's list.
            ArrayList aryList = (ArrayList)aryPageIdList[this.listViewGroup.FocusedItem.Index];
            Int32 nNewNumber = 1;

            // Ends at the lowest positive number not in the list. For [1,2,3] the candidate climbs
            // 1→2→3→4, giving 4. For [1,3] it stops at 2, the first gap. For [2,1] it goes 1→2→3,
            // giving 3. Looping Count times is enough, because at most Count candidates can be
            // present.
            for (int n = 0; n < aryList.Count; n++)
            {
                if (aryList.Contains(nNewNumber))
                {
                    nNewNumber++;
                }
            }
            using (EditNet4GroupPageName page = new EditNet4GroupPageName())
            {
                // Type 1 is used for page names. No group dictionary is passed for pages.
                page.m_nType = 1;
                page.m_sName = "Preset Key Page " + nNewNumber.ToString();
                if (page.ShowDialog() == DialogResult.OK)
                {
                    // The id and the name are appended to the parallel lists of the focused group,
                    // and the name to the list box, so list box position i matches page id i.
                    aryList.Add(nNewNumber);
                    ((ArrayList)aryPageNames[this.listViewGroup.FocusedItem.Index]).Add(page.m_sName);
                    this.listBoxPage.Items.Add(page.m_sName);

                    if (this.listBoxPage.Items.Count > 1)
                    {
                        this.buttonPageDelete.Enabled = true;
                    }
                    else
                    {
                        this.buttonPageDelete.Enabled = false;
                    }
                    this.m_bModified = true;
                }

            }
        }

        /// <summary>
        /// Overwrites the selected page's keys in the focused group with copies of another page's
        /// keys from the same group. The target keeps its own page id and name, and the copies get
        /// fresh key ids.
        /// </summary>
        private void buttonPageCopy_Click(object sender, EventArgs e)
        {
            using (SelectNet4PresetGroupPage spage = new SelectNet4PresetGroupPage())
            {
                // A page must be selected in the list box, because its index is used right away to
                // read the target page name.
                int nGroup = this.listViewGroup.FocusedItem.Index;
                int nPage = this.listBoxPage.SelectedIndex;
                string pagename = this.listBoxPage.Items[nPage].ToString();

                System.Collections.ArrayList aryPageIdList = null;
                System.Collections.ArrayList aryPageNames = null;
                int nSelectgroup = 1;
                int nReplacePage = 1;

                switch (m_nSelectLocation)
                {
                    case Net4PresetLocNo.Main:
                        aryPageIdList = m_aPageIdList_Main;
                        aryPageNames = m_aPageNames_Main;
                        nSelectgroup = m_nSelectGroup_Main;
                        break;
                    case Net4PresetLocNo.Right:
                        aryPageIdList = m_aPageIdList_Right;
                        aryPageNames = m_aPageNames_Right;
                        nSelectgroup = this.m_nSelectGroup_Right;
                        break;
                    case Net4PresetLocNo.Lower:
                        aryPageIdList = m_aPageIdList_Lower;
                        aryPageNames = m_aPageNames_Lower;
                        nSelectgroup = m_nSelectGroup_Lower;
                        break;
                    case Net4PresetLocNo.Function:
                        aryPageIdList = m_aPageIdList_Function;
                        aryPageNames = m_aPageNames_Function;
                        nSelectgroup = this.m_nSelectGroup_Function;
                        break;
                    case Net4PresetLocNo.Subtotal:
                        aryPageIdList = m_aPageIdList_SubTotal;
                        aryPageNames = m_aPageNames_SubTotal;
                        nSelectgroup = m_nSelectGroup_SubTotal;
                        break;
                    case Net4PresetLocNo.Operator:
                        aryPageIdList = m_aPageIdList_Operator;
                        aryPageNames = m_aPageNames_Operator;
                        nSelectgroup = m_nSelectGroup_Operator;
                        break;
                    case Net4PresetLocNo.Selfservice:
                        aryPageIdList = m_aPageIdList_SelfService;
                        aryPageNames = m_aPageNames_SelfService;
                        nSelectgroup = m_nSelectGroup_SelfService;
                        break;
                    case Net4PresetLocNo.SelfservicePlu:
                        aryPageIdList = m_aPageIdList_SelfServicePlu;
                        aryPageNames = m_aPageNames_SelfServicePlu;
                        nSelectgroup = m_nSelectGroup_SelfServicePlu;
                        break;
                    case Net4PresetLocNo.SelfserviceSearch:
                        aryPageIdList = m_aPageIdList_SelfServiceSearch;
                        aryPageNames = m_aPageNames_SelfServiceSeach;
                        nSelectgroup = m_nSelectGroup_SelfServiceSearch;
                        break;
                }

                // Converts the selected page position into its page id through the focused group's
                // page-id list.
                nReplacePage = System.Convert.ToInt32(((ArrayList)aryPageIdList[nGroup])[nPage]);
                // The dialog gets the group's page-name list and preselects the current page; it
                // returns the chosen index.
                spage.m_aNames = (ArrayList)aryPageNames[nGroup];
                spage.m_nSelectIdx = nPage;
                spage.m_nType = 1;

                if (spage.ShowDialog() == DialogResult.OK)
                {
                    int nSelectIdx = spage.m_nSelectIdx;
                    // The source page id is looked up in the same group's list, so copies only
                    // ever come from the same group.
                    int nCopySrcNo = System.Convert.ToInt32(((ArrayList)aryPageIdList[nGroup])[nSelectIdx]);

                    this.m_bModified = true;

                    // get the datarows to replace
                    ArrayList arySrcRows = new ArrayList();
                    Int32 tempRowCount = m_datatablePresetKey.Rows.Count;
                    // Walks backwards for the same reason as the group copy: a removed row does
                    // not shift the rows still to be visited.
                    for (Int32 i = tempRowCount - 1; i >= 0; i--)
                    {
                        DataRow row = m_datatablePresetKey.Rows[i];
                        if (row.RowState != DataRowState.Deleted)
                        {
                            int nGrp = m_tablePresetKey.GetNumericValue(row, TablePresetKey.KEY_GROUP);
                            int nId = m_tablePresetKey.GetNumericValue(row, TablePresetKey.KEY_PAGE_ID);
                            int nLoc = m_tablePresetKey.GetNumericValue(row, TablePresetKey.KEY_LOCATION);

                            // Rows are matched against the location's selected-group field, not
                            // the focused list index. Within that group, target-page rows are
                            // deleted and source-page rows are collected.
                            if ((nGrp == nSelectgroup) && (nLoc == (int)m_nSelectLocation))
                            {
                                if (nId == nReplacePage)
                                {
                                    row.Delete();
                                }
                                if (nId == nCopySrcNo)
                                {
                                    arySrcRows.Add(row);
                                }

                            }
                        }
                    }
                    // Each copy keeps the source row's group and other columns, with the key id,
                    // page id and page name overwritten. The page-id and page-name lists need no
                    // change because the target page keeps its own id and name.
                    if (arySrcRows.Count > 0)
                    {
                        foreach (DataRow row in arySrcRows)
                        {
                            int nNewId = GetNextKeyId();
                            DataRow newrow = m_datatablePresetKey.NewRow();
                            m_tablePresetKey.CopyRowValues(newrow, row);
                            m_tablePresetKey.SetValue(newrow, TablePresetKey.KEY_ID, nNewId);
                            m_tablePresetKey.SetValue(newrow, TablePresetKey.KEY_PAGE_ID, nReplacePage);
                            m_tablePresetKey.SetValue(newrow, TablePresetKey.KEY_PAGE_NAME, pagename);
                            m_datatablePresetKey.Rows.Add(newrow);
                        }
                    }

                    this.m_bModified = true;
                    // Every panel is redrawn after a page copy, while the group copy only
                    // refreshes the current location's panel.
                    this.RefreshAllPanel();
                }
            }
        }

    }
}
