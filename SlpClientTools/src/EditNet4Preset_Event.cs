/*
 * Handlers and helpers for the preset-keyboard editor form choose which group and page of key rows
 * is shown and rebuild the on-screen key controls. Each of the nine areas handled here, Main
 * through SelfserviceSearch, has its own page-id and page-name tables, selected group and page,
 * key-row list and key-control list, and m_nSelectLocation picks which set a handler works on.
 * Selecting a group refills the page list box. Selecting a page records the page id and calls
 * GetAndRefreshSingleData, which queries m_datatablePresetKey and redraws that one panel. Other
 * buttons edit the default key style, edit the area locations, and start export or import.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditNet4Preset : FormEx
    {
        #region 事件处理 Event Handlers
        /// <summary>
        /// When a group row is selected, the page list box is refilled with that group's page names
        /// for the current area and a page is selected again. The group number is stored in the
        /// area's m_nSelectGroup_ field, and in one branch the page id is stored in its
        /// m_nSelectPage_ field.
        /// </summary>
        private void listViewGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While m_bFirst is set this handler does nothing, so selection changes then neither
            // refill the pages nor store a group.
            if (m_bFirst)
            {
                return;
            }
    
            // With no selected row there is no group to show; when several rows are selected, only
            // the first one is used below.
            if (listViewGroup.SelectedIndices.Count == 0)
            {
                return;
            }
            // The page position from before the refill is kept, so switching groups stays on the
            // same page position when the new group has enough pages. If no page was selected this
            // is -1, and since every Count is greater than -1 the list then ends with no
            // selection.
            int nTempPage = listBoxPage.SelectedIndex;
            System.Collections.Generic.SortedDictionary<int, string> arraylist;
            ArrayList arraylistPageId = null;
            ArrayList arraylistPage = null;
            int nGroup = 1;
            int nGroupSelectID = 0;
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:          
                    arraylist = m_dicGroup_Main;
                    arraylistPageId = m_aPageIdList_Main;
                    arraylistPage = m_aPageNames_Main;
                    break;
                case Net4PresetLocNo.Right:     
                    arraylist = m_dicGroup_Right;
                    arraylistPageId = m_aPageIdList_Right;
                    arraylistPage = m_aPageNames_Right;
                    break;
                case Net4PresetLocNo.Lower:           
                    arraylist = m_dicGroup_Lower;
                    arraylistPageId = m_aPageIdList_Lower;
                    arraylistPage = m_aPageNames_Lower;
                    break;
                case Net4PresetLocNo.Function:        
                    arraylist = m_dicGroup_Function;
                    arraylistPageId = m_aPageIdList_Function;
                    arraylistPage = m_aPageNames_Function;
                    break;
                case Net4PresetLocNo.Subtotal:        
                    arraylist = m_dicGroup_SubTotal;
                    arraylistPageId = m_aPageIdList_SubTotal;
                    arraylistPage = m_aPageNames_SubTotal;
                    break;
                case Net4PresetLocNo.Operator:       
                    arraylist = m_dicGroup_Operator;
                    arraylistPageId = m_aPageIdList_Operator;
                    arraylistPage = m_aPageNames_Operator;
                    break;
                case Net4PresetLocNo.Selfservice:    
                    arraylist = m_dicGroup_SelfService;
                    arraylistPageId = m_aPageIdList_SelfService;
                    arraylistPage = m_aPageNames_SelfService;
                    break;
                case Net4PresetLocNo.SelfservicePlu: 
                    arraylist = m_dicGroup_SelfServicePlu;
                    arraylistPageId = m_aPageIdList_SelfServicePlu;
                    arraylistPage = m_aPageNames_SelfServicePlu;
                    break;
                case Net4PresetLocNo.SelfserviceSearch: 
                    arraylist = m_dicGroup_SelfServiceSearch;
                    arraylistPageId = m_aPageIdList_SelfServiceSearch;
                    arraylistPage = m_aPageNames_SelfServiceSeach;
                    break;
            }

            //read page and clear
            //读页和清页
            nGroupSelectID = listViewGroup.SelectedIndices[0];
            // The group number is read from the row's Text, but the page tables are indexed by the
            // row's position, so the two values can differ. Row text that is not a whole number
            // makes int.Parse throw a FormatException.
            nGroup = int.Parse(listViewGroup.Items[nGroupSelectID].Text);
            // Stores the group number for the current area; GetAndRefreshSingleData later uses it
            // in its GroupNo filter.
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    m_nSelectGroup_Main = nGroup;
                    break;
                case Net4PresetLocNo.Right:
                    m_nSelectGroup_Right = nGroup;
                    break;
                case Net4PresetLocNo.Lower:
                    m_nSelectGroup_Lower = nGroup;
                    break;
                case Net4PresetLocNo.Function:
                    m_nSelectGroup_Function = nGroup;
                    break;
                case Net4PresetLocNo.Subtotal:
                    m_nSelectGroup_SubTotal = nGroup;
                    break;
                case Net4PresetLocNo.Operator:
                    m_nSelectGroup_Operator = nGroup;
                    break;
                case Net4PresetLocNo.Selfservice:
                    m_nSelectGroup_SelfService = nGroup;
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    m_nSelectGroup_SelfServicePlu = nGroup;
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    m_nSelectGroup_SelfServiceSearch = nGroup;
                    break;

            }
            // The two inner lists run in parallel: position k of ap_arrID holds the id of the page
            // whose name is at position k of ap_arrName, and that is also the page's position in
            // listBoxPage.
            ArrayList ap_arrID = (ArrayList)arraylistPageId[listViewGroup.SelectedIndices[0]];
            ArrayList ap_arrName = (ArrayList)arraylistPage[listViewGroup.SelectedIndices[0]];
            // After Clear no page is selected, so SelectedIndex stays -1 until one of the branches
            // below sets it.
            listBoxPage.Items.Clear();

            for (int index = 0; index < ap_arrName.Count; ++index)
            {
                listBoxPage.Items.Add(ap_arrName[index].ToString());
            }
            // Example: the last page shown was at position 2. If the new group has 5 pages,
            // position 2 is selected again, and the change raises
            // listBoxPage_SelectedIndexChanged, which stores that page's id and redraws the panel.
            // If the new group has only 2 pages, the else branch picks the last page, at position
            // 1.
            if (listBoxPage.Items.Count > nTempPage)
            {
                listBoxPage.SelectedIndex = nTempPage;
            }
            else
            {
                // The id of the last page is stored here directly, before the selection is set.
                // Setting the selection to position Count - 1 then also goes through
                // listBoxPage_SelectedIndexChanged.
                int nPageID = Convert.ToInt32(ap_arrID[listBoxPage.Items.Count - 1]);
                listBoxPage.SelectedIndex = listBoxPage.Items.Count - 1;
                switch (m_nSelectLocation)
                {
                    case Net4PresetLocNo.Main:
                        m_nSelectPage_Main = nPageID;
                        break;
                    case Net4PresetLocNo.Right:
                        m_nSelectPage_Right = nPageID;
                        break;
                    case Net4PresetLocNo.Lower:
                        m_nSelectPage_Lower = nPageID;
                        break;
                    case Net4PresetLocNo.Function:
                        m_nSelectPage_Function = nPageID;
                        break;
                    case Net4PresetLocNo.Subtotal:
                        m_nSelectPage_SubTotal = nPageID;
                        break;
                    case Net4PresetLocNo.Operator:
                        m_nSelectPage_Operator = nPageID;
                        break;
                    case Net4PresetLocNo.Selfservice:
                        m_nSelectPage_SelfService = nPageID;
                        break;
                    case Net4PresetLocNo.SelfservicePlu:
                        m_nSelectPage_SelfServicePlu = nPageID;
                        break;
                    case Net4PresetLocNo.SelfserviceSearch:
                        m_nSelectPage_SelfServiceSearch = nPageID;
                        break;
                }
            }
            // The page delete button is set here only when auto layout is off. It is enabled when
            // the group has more than one page, so a group's only page cannot be deleted with it.
            // When auto layout is on, the button keeps its current state.
            if (!checkBoxAutoLayout.Checked)
            {
                if (listBoxPage.Items.Count > 1)
                {
                    buttonPageDelete.Enabled = true;
                }
                else
                {
                    buttonPageDelete.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Records the id of the selected page for the current area and redraws only that area's
        /// panel. The id is looked up as pageIds[group row position][page position], so listBoxPage
        /// must hold the pages of the selected group row in table order.
        /// </summary>
        private void listBoxPage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bFirst)
            {
                return;
            }

            // -1 means no page is selected, as right after listViewGroup_SelectedIndexChanged
            // clears the list; there is then no id to look up.
            if (listBoxPage.SelectedIndex == -1)
            {
                return;
            }

            // The group row is taken from the selected group item. It is used as the index into the page-id
            // table for the current area.
            if (listViewGroup.SelectedIndices.Count == 0)
            {
                return;
            }
            int nGroupSelectID = listViewGroup.SelectedIndices[0];
            int nPageSelectID = listBoxPage.SelectedIndex;
            // The inner lists are untyped ArrayLists, so each id is read as an object and turned
            // into an int with Convert.ToInt32.
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    m_nSelectPage_Main = Convert.ToInt32(((ArrayList)m_aPageIdList_Main[nGroupSelectID])[nPageSelectID]);
                    break;
                case Net4PresetLocNo.Right:
                    m_nSelectPage_Right = Convert.ToInt32(((ArrayList)m_aPageIdList_Right[nGroupSelectID])[nPageSelectID]);
                    break;
                case Net4PresetLocNo.Lower:
                    m_nSelectPage_Lower = Convert.ToInt32(((ArrayList)m_aPageIdList_Lower[nGroupSelectID])[nPageSelectID]);
                    break;
                case Net4PresetLocNo.Function:
                    m_nSelectPage_Function = Convert.ToInt32(((ArrayList)m_aPageIdList_Function[nGroupSelectID])[nPageSelectID]);
                    break;
                case Net4PresetLocNo.Subtotal:
                    m_nSelectPage_SubTotal = Convert.ToInt32(((ArrayList)m_aPageIdList_SubTotal[nGroupSelectID])[nPageSelectID]);
                    break;
                case Net4PresetLocNo.Operator:
                    m_nSelectPage_Operator = Convert.ToInt32(((ArrayList)m_aPageIdList_Operator[nGroupSelectID])[nPageSelectID]);
                    break;
                case Net4PresetLocNo.Selfservice:
                    m_nSelectPage_SelfService = Convert.ToInt32(((ArrayList)m_aPageIdList_SelfService[nGroupSelectID])[nPageSelectID]);
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    m_nSelectPage_SelfServicePlu = Convert.ToInt32(((ArrayList)m_aPageIdList_SelfServicePlu[nGroupSelectID])[nPageSelectID]);
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    m_nSelectPage_SelfServiceSearch = Convert.ToInt32(((ArrayList)m_aPageIdList_SelfServiceSearch[nGroupSelectID])[nPageSelectID]);
                    break;
            }
            // Only the current area is reloaded and redrawn; the other panels are left as they
            // are.
            GetAndRefreshSingleData();
        }
        /// <summary>
        /// Reloads the key rows of the current area's selected group and page from
        /// m_datatablePresetKey and redraws that area's panel. Each area matches its own
        /// KeyLocation value in the filter: Main 1, Right 2, Lower 3, Function 4, Subtotal 5,
        /// Operator 6, Selfservice 7, SelfservicePlu 8 and SelfserviceSearch 10.
        /// </summary>
        private void GetAndRefreshSingleData()
        {
            // m_KeyRows is shared by all areas and emptied on every call, so afterwards it holds
            // only the rows of the one page loaded here, not those of an area shown earlier.
            m_KeyRows.Clear();
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    arraylistMainKey.Clear();
                    // Example: with group 2 and page 3 in Main, the filter is "KeyLocation = 1 and
                    // GroupNo = 2 and PageNo = 3", and rows come back ordered by GroupNo, PageNo,
                    // LayoutKeyId. The same DataRow objects go into both lists, so a change made
                    // to a row through one list shows in the other.
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 1 and GroupNo = " + m_nSelectGroup_Main.ToString() + " and PageNo = " + m_nSelectPage_Main.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistMainKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }

                    // The two lists are sorted with two different comparers over m_tablePresetKey,
                    // so their orders can differ. RefreshSinglePanel then gets the area's key
                    // list, control list and panel; its last argument is true when the area's
                    // auto-layout flag is off.
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistMainKey.Sort(new DbRowComparer2(m_tablePresetKey));                   
                    RefreshSinglePanel(arraylistMainKey, arraylistMainKeyCtrl, panelMain, !m_dicAutoLayoutFlag[Net4PresetLocNo.Main]);
                    break;
                case Net4PresetLocNo.Right:
                    arraylistRightKey.Clear();
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 2 and GroupNo = " + m_nSelectGroup_Right.ToString() + " and PageNo = " + m_nSelectPage_Right.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistRightKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistRightKey.Sort(new DbRowComparer2(m_tablePresetKey));
                    RefreshSinglePanel(arraylistRightKey, arraylistRightKeyCtrl, panelRight, !m_dicAutoLayoutFlag[Net4PresetLocNo.Right]);
                    break;
                case Net4PresetLocNo.Lower:
                    arraylistLowerKey.Clear();
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 3 and GroupNo = " + m_nSelectGroup_Lower.ToString() + " and PageNo = " + m_nSelectPage_Lower.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistLowerKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistLowerKey.Sort(new DbRowComparer2(m_tablePresetKey));
                    RefreshSinglePanel(arraylistLowerKey, arraylistLowerKeyCtrl, panelLower, !m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]);
                    break;
                case Net4PresetLocNo.Function:
                    arraylistFunctionKey.Clear();
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 4 and GroupNo = " + m_nSelectGroup_Function.ToString() + " and PageNo = " + m_nSelectPage_Function.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistFunctionKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistFunctionKey.Sort(new DbRowComparer2(m_tablePresetKey));
                    RefreshSinglePanel(arraylistFunctionKey, arraylistFunctionKeyCtrl, panelFunction, !m_dicAutoLayoutFlag[Net4PresetLocNo.Function]);
                    break;
                case Net4PresetLocNo.Subtotal:
                    arraylistSubtotalKey.Clear();
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 5 and GroupNo = " + m_nSelectGroup_SubTotal.ToString() + " and PageNo = " + m_nSelectPage_SubTotal.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistSubtotalKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistSubtotalKey.Sort(new DbRowComparer2(m_tablePresetKey));
                    RefreshSinglePanel(arraylistSubtotalKey, arraylistSubtotalKeyCtrl, panelSubTotal, !m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]);
                    break;
                case Net4PresetLocNo.Operator:
                    arraylistOperatorKey.Clear();
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 6 and GroupNo = " + m_nSelectGroup_Operator.ToString() + " and PageNo = " + m_nSelectPage_Operator.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistOperatorKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistOperatorKey.Sort(new DbRowComparer2(m_tablePresetKey));
                    RefreshSinglePanel(arraylistOperatorKey, arraylistOperatorKeyCtrl, panelOperator, !m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]);
                    break;
                case Net4PresetLocNo.Selfservice:
                    arraylistSelfserviceKey.Clear();
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 7 and GroupNo = " + m_nSelectGroup_SelfService.ToString() + " and PageNo = " + m_nSelectPage_SelfService.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistSelfserviceKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistSelfserviceKey.Sort(new DbRowComparer2(m_tablePresetKey));
                    RefreshSinglePanel(arraylistSelfserviceKey, arraylistSelfserviceKeyCtrl, panelSelfService, !m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]);
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    arraylistSelfservicePluKey.Clear();
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 8 and GroupNo = " + m_nSelectGroup_SelfServicePlu.ToString() + " and PageNo = " + m_nSelectPage_SelfServicePlu.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistSelfservicePluKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistSelfservicePluKey.Sort(new DbRowComparer2(m_tablePresetKey));
                    RefreshSinglePanel(arraylistSelfservicePluKey, arraylistSelfservicePluKeyCtrl, panelSelfServicePlu, !m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]);
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    arraylistSelfserviceSearchKey.Clear();
                    // This area filters on KeyLocation 10; no branch in this method filters on 9.
                    foreach (DataRow rowKey in m_datatablePresetKey.Select("KeyLocation = 10 and GroupNo = " + m_nSelectGroup_SelfServiceSearch.ToString() + " and PageNo = " + m_nSelectPage_SelfServiceSearch.ToString(), "GroupNo, PageNo, LayoutKeyId"))
                    {
                        if (rowKey.RowState != DataRowState.Deleted)
                        {
                            arraylistSelfserviceSearchKey.Add(rowKey);
                            m_KeyRows.Add(rowKey);
                        }
                    }
                    m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));
                    arraylistSelfserviceSearchKey.Sort(new DbRowComparer2(m_tablePresetKey));
                    RefreshSinglePanel(arraylistSelfserviceSearchKey, arraylistSelfserviceSearchKeyCtrl, panelSelfServiceSearch, !m_dicAutoLayoutFlag[Net4PresetLocNo.SelfserviceSearch]);
                    break;
            }
        }

        /// <summary>
        /// Calls DeleteControls on every key control of all nine areas. The lists are not emptied
        /// here, so the same control objects stay in them; ReDrawAllKey, by contrast, clears each
        /// list after deleting its controls.
        /// </summary>
        private void ClearControls()
        {
            foreach (Net4PresetKeyControl ctrl in arraylistMainKeyCtrl)
            {
                ctrl.DeleteControls();
            }
            foreach (Net4PresetKeyControl ctrl in arraylistRightKeyCtrl)
            {
                ctrl.DeleteControls();
            }
            foreach (Net4PresetKeyControl ctrl in arraylistLowerKeyCtrl)
            {
                ctrl.DeleteControls();
            }
            foreach (Net4PresetKeyControl ctrl in arraylistFunctionKeyCtrl)
            {
                ctrl.DeleteControls();
            }
            foreach (Net4PresetKeyControl ctrl in arraylistSubtotalKeyCtrl)
            {
                ctrl.DeleteControls();
            }
            foreach (Net4PresetKeyControl ctrl in arraylistOperatorKeyCtrl)
            {
                ctrl.DeleteControls();
            }
            foreach (Net4PresetKeyControl ctrl in arraylistSelfserviceKeyCtrl)
            {
                ctrl.DeleteControls();
            }
            foreach (Net4PresetKeyControl ctrl in arraylistSelfservicePluKeyCtrl)
            {
                ctrl.DeleteControls();
            }
            foreach (Net4PresetKeyControl ctrl in arraylistSelfserviceSearchKeyCtrl)
            {
                ctrl.DeleteControls();
            }
        }
        /// <summary>
        /// Opens the default-key dialog, seeded with the form's client, keyboard type, default
        /// font, four colours, key width and height, and title height. On OK the edited values are
        /// copied back, written into every key row by UpdataRowsDefault, and the form is marked
        /// modified. On Cancel none of the form's fields change. The using block disposes the
        /// dialog in both cases.
        /// </summary>
        private void buttonDefKey_Click(object sender, System.EventArgs e)
        {

            using (EditNet4DefaultKey dialogEdit = new EditNet4DefaultKey())
            {
                dialogEdit.m_SlpClient = m_SlpClient;
                dialogEdit.m_nScaleModel = m_nKeyboardType;
                dialogEdit.m_nFont = m_nDefaultFont;
                dialogEdit.m_nBackColor = m_nDefaultBackColor;
                dialogEdit.m_nTextColor = m_nDefaultTextColor;
                dialogEdit.m_nSubBackColor = m_nDefaultSubBackColor;
                dialogEdit.m_nSubTextColor = m_nDefaultSubTextColor;
                dialogEdit.m_nDefaultKeyWidth = m_nDefaultKeyWidth;
                dialogEdit.m_nDefaultKeyHeight = m_nDefaultKeyHeiht;
                dialogEdit.m_nDefaultTitleHeight = m_nDefaultTitleHeiht;

                if (dialogEdit.ShowDialog() == DialogResult.OK)
                {
                    m_nDefaultFont = dialogEdit.m_nFont;
                    m_nDefaultBackColor = dialogEdit.m_nBackColor;
                    m_nDefaultTextColor = dialogEdit.m_nTextColor;
                    m_nDefaultSubBackColor = dialogEdit.m_nSubBackColor;
                    m_nDefaultSubTextColor = dialogEdit.m_nSubTextColor;
                    m_nDefaultKeyWidth = dialogEdit.m_nDefaultKeyWidth;
                    m_nDefaultKeyHeiht = dialogEdit.m_nDefaultKeyHeight;
                    m_nDefaultTitleHeiht = dialogEdit.m_nDefaultTitleHeight;
                    // The new defaults go into the rows before m_bModified is set. This method
                    // does not redraw the key panels.
                    UpdataRowsDefault();
                    m_bModified = true;
                }
            }
        }

        /// <summary>
        /// Overwrites the style columns of every non-deleted key row with the form's defaults,
        /// across all areas, groups and pages, replacing whatever each key had there. Columns are
        /// addressed by index through m_tablePresetKey.SetValue: 23 gets the font, 21 and 22 the
        /// key width and height, 30 the title height, and 24 to 27 the four colours.
        /// </summary>
        void UpdataRowsDefault()
        {
            foreach (DataRow rowKey in m_datatablePresetKey.Rows)
            {
                // Rows marked Deleted are skipped and keep their old values.
                if (rowKey.RowState != DataRowState.Deleted)
                {
                    m_tablePresetKey.SetValue(rowKey, 23, m_nDefaultFont);

                    m_tablePresetKey.SetValue(rowKey, 21, m_nDefaultKeyWidth);
                    m_tablePresetKey.SetValue(rowKey, 22, m_nDefaultKeyHeiht);
                    m_tablePresetKey.SetValue(rowKey, 30, m_nDefaultTitleHeiht);

                    // Colours are stored as uppercase hex strings with no prefix: for example
                    // 16711680 becomes "FF0000", and -1 becomes "FFFFFFFF" because a negative int
                    // is formatted in two's complement.
                    m_tablePresetKey.SetValue(rowKey, 24, m_nDefaultBackColor.ToString("X"));
                    m_tablePresetKey.SetValue(rowKey, 25, m_nDefaultTextColor.ToString("X"));
                    m_tablePresetKey.SetValue(rowKey, 26, m_nDefaultSubBackColor.ToString("X"));
                    m_tablePresetKey.SetValue(rowKey, 27, m_nDefaultSubTextColor.ToString("X"));                    
                }
            }
        }

        /// <summary>
        /// Opens the location dialog with the config table, the keyboard type and the config rows
        /// of all nine areas, and tells it which panel to select first.
        /// </summary>
        private void buttonLocation_Click(object sender, EventArgs e)
        {
            using (Net4PresetLocation LocationDialog = new Net4PresetLocation())
            {
                LocationDialog.m_tableConfig = m_tableConfig;
                LocationDialog.m_nKeyboardType = m_nKeyboardType;
                LocationDialog.m_rowConfigMain = m_rowConfigMain;
                LocationDialog.m_rowConfigRight = m_rowConfigRight;
                LocationDialog.m_rowConfigLower = m_rowConfigLower;
                LocationDialog.m_rowConfigFunction = m_rowConfigFunction;
                LocationDialog.m_rowConfigSubTotal = m_rowConfigSubTotal;
                LocationDialog.m_rowConfigOperator = m_rowConfigOperator;
                LocationDialog.m_rowConfigSelfService = m_rowConfigSelfService;
                LocationDialog.m_rowConfigSelfServicePlu = m_rowConfigSelfServicePlu;
                LocationDialog.m_rowConfigSelfServiceSearch = m_rowConfigSelfServiceSearch;

                // m_nSelectPnl is the position of the first active area in the fixed order Main 0,
                // Right 1, Lower 2, Function 3, SubTotal 4, Operator 5, SelfService 6,
                // SelfServicePlu 7, SelfServiceSearch 8, or 0 when none is active. Example: with
                // Right and Lower both active it is 1, because Right is tested first.
                LocationDialog.m_nSelectPnl = m_bMainActive ? 0 : (m_bRightActive ? 1 : (m_bLowerActive ? 2 : (m_bFunctionActive ? 3 : (m_bSubTotalActive ? 4 : (m_bOperatorActive ? 5 : (m_bSelfServiceActive ? 6 : (m_bSelfServicePluActive ? 7 : (m_bSelfServiceSearchActive ? 8 : 0))))))));

                // After OK, ShowAreaPanel and ShowShadow always run, and the keys are rebuilt only
                // when the dialog sets m_bReDrawKey. On Cancel the form is left as it was.
                if (LocationDialog.ShowDialog() == DialogResult.OK)
                {
                    ShowAreaPanel();
                    if (LocationDialog.m_bReDrawKey)
                    {
                        ReDrawAllKey();
                        m_bModified = true;
                    }

                    ShowShadow();

                    // ShowLocation(false) is called only when some area is active while its
                    // transparent panel is not. In either case, a change reported by the dialog
                    // marks the form modified.
                    if (LocationDialog.m_bModified)
                    {
                        // 剩余：当显示位置选择子菜单修改时，刷新
                        if ((m_bMainActive && !transPnlMain.m_bIsActive) ||
                            (m_bRightActive && !transPnlRight.m_bIsActive) ||
                            (m_bLowerActive && !transPnlLower.m_bIsActive) ||
                            (m_bFunctionActive && !transPnlFunction.m_bIsActive) ||
                            (m_bSubTotalActive && !transPnlSubTotal.m_bIsActive) ||
                            (m_bOperatorActive && !transPnlOperator.m_bIsActive) ||
                            (m_bSelfServiceActive && !transPnlSelfService.m_bIsActive) ||
                            (m_bSelfServicePluActive && !transPnlSelfServicePlu.m_bIsActive) ||
                            (m_bSelfServiceSearchActive && !transPnlSelfServiceSearch.m_bIsActive)
                            )
                        {
                            ShowLocation(false);
                        }
                        m_bModified = true;
                    }

                }
            }
        }

        /// <summary>
        /// Rebuilds the key controls of all nine areas. Each control list is walked from last to
        /// first, every control deletes its controls, and the list is emptied. RefreshPanel then
        /// redraws each panel from its stored key-row list, using that area's grid width and
        /// height. The key-row lists are not reloaded from the table here, so they hold whatever
        /// was last loaded into them. The last RefreshPanel argument is true when that area's
        /// auto-layout flag is off.
        /// </summary>
        private void ReDrawAllKey()
        {
            int i = 0;
            for (i = arraylistMainKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistMainKeyCtrl[i]).DeleteControls();
            }
            // Each list is cleared only after its controls are deleted; once Clear has run, a
            // control that was not deleted could no longer be reached through the list.
            arraylistMainKeyCtrl.Clear();
            for (i = arraylistRightKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistRightKeyCtrl[i]).DeleteControls();
            }
            arraylistRightKeyCtrl.Clear();
            for (i = arraylistLowerKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistLowerKeyCtrl[i]).DeleteControls();
            }
            arraylistLowerKeyCtrl.Clear();
            for (i = arraylistFunctionKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistFunctionKeyCtrl[i]).DeleteControls();
            }
            arraylistFunctionKeyCtrl.Clear();
            for (i = arraylistSubtotalKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistSubtotalKeyCtrl[i]).DeleteControls();
            }
            arraylistSubtotalKeyCtrl.Clear();
            for (i = arraylistOperatorKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistOperatorKeyCtrl[i]).DeleteControls();
            }
            arraylistOperatorKeyCtrl.Clear();
            for (i = arraylistSelfserviceKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistSelfserviceKeyCtrl[i]).DeleteControls();
            }
            arraylistSelfserviceKeyCtrl.Clear();
            for (i = arraylistSelfservicePluKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistSelfservicePluKeyCtrl[i]).DeleteControls();
            }
            arraylistSelfservicePluKeyCtrl.Clear();
            for (i = arraylistSelfserviceSearchKeyCtrl.Count - 1; i >= 0; i--)
            {
                ((Net4PresetKeyControl)arraylistSelfserviceSearchKeyCtrl[i]).DeleteControls();
            }
            arraylistSelfserviceSearchKeyCtrl.Clear();

            // Each RefreshPanel call gets the control list that was just emptied, together with
            // that area's key rows and panel.
            RefreshPanel(arraylistMainKey, panelMain, m_nGridDotsMainW, m_nGridDotsMainH, arraylistMainKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.Main]);
            RefreshPanel(arraylistRightKey, panelRight, m_nGridDotsRightW, m_nGridDotsRightH, arraylistRightKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.Right]);
            RefreshPanel(arraylistLowerKey, panelLower, m_nGridDotsLowerW, m_nGridDotsLowerH, arraylistLowerKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]);
            RefreshPanel(arraylistFunctionKey, panelFunction, m_nGridDotsFunctionW, m_nGridDotsFunctionH, arraylistFunctionKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.Function]);
            RefreshPanel(arraylistSubtotalKey, panelSubTotal, m_nGridDotsSubTotalW, m_nGridDotsSubTotalH, arraylistSubtotalKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]);
            RefreshPanel(arraylistOperatorKey, panelOperator, m_nGridDotsOperatorW, m_nGridDotsOperatorH, arraylistOperatorKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]);
            RefreshPanel(arraylistSelfserviceKey, panelSelfService, m_nGridDotsSelfServiceW, m_nGridDotsSelfServiceH, arraylistSelfserviceKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]);
            RefreshPanel(arraylistSelfservicePluKey, panelSelfServicePlu, m_nGridDotsSelfServicePluW, m_nGridDotsSelfServicePluH, arraylistSelfservicePluKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]);
            RefreshPanel(arraylistSelfserviceSearchKey, panelSelfServiceSearch, m_nGridDotsSelfServiceSearchW, m_nGridDotsSelfServiceSearchH, arraylistSelfserviceSearchKeyCtrl, !m_dicAutoLayoutFlag[Net4PresetLocNo.SelfserviceSearch]);

        }

        #endregion

        #region Export and Import
        private void buttonExport_Click(object sender, System.EventArgs e)
        {
            // Export goes through DoExportNet4Preset, which catches and logs its own exceptions.
            DoExportNet4Preset();
        }

        /// <summary>
        /// Asks for a target file, then opens the text-export dialog, set up for this preset's
        /// keyboard number, single-keyboard mode and XML format. Returns SLPFW_ERR_USER_EXIT if
        /// either dialog is cancelled, SLPFW_ERR_UNKOWN after logging any exception, and
        /// SLPFW_ERR_NONE otherwise.
        /// </summary>
        private SlpErrCode DoExportNet4Preset()
        {
            SlpErrCode errCode = SlpErrCode.SLPFW_ERR_NONE;

            try
            {
                string strSelectFile = String.Empty;

                //show export dialog
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    // The save dialog starts from the file path in the application's export setup;
                    // here the chosen path is only handed on to the export dialog.
                    dlg.FileName = SlpApp.theApp.theSetup.m_Export.m_sFilePath;
                    dlg.Filter = ResourceManage.GetString("TitleTextFilter");

                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.SLPFW_ERR_USER_EXIT;
                    }
                    strSelectFile = dlg.FileName;
                }

                //export prompt
                using (SetupTextExport dlg = new SetupTextExport())
                {
                    // preset
                    dlg.m_sFilePathName = strSelectFile;
                    dlg.m_SlpClient = m_SlpClient;
                    object result;
                    // The fetched setup object is cast to SlpSetupExport. Any other type makes the
                    // cast throw, and the catch below turns that into SLPFW_ERR_UNKOWN.
                    m_SlpClient.GetSetupObject(SlpSetupType.SLPFW_SETUP_EXPORT, false, out result);
                    dlg.m_ExportSettings = (SlpSetupExport)result;
                    // The keyboard number is read from column 0 of the current preset row and set
                    // on the dialog, and the next line copies it into the export settings.
                    dlg.m_nKeyboardNo = m_tablePreset.GetNumericValue(m_rowPreset, 0);
                    // change setting
                    dlg.m_ExportSettings.m_nKeyboardNo = dlg.m_nKeyboardNo;
                    dlg.m_ExportSettings.m_bIsSingleKeyboard = true;
                    dlg.m_ExportSettings.m_nExportData = 150;
                    dlg.m_ExportSettings.m_TextFormat = TextFormat.XML;

                    // After OK or Cancel, the keyboard number and single-keyboard flag are set back
                    // on the fetched setup object, so those two values do not stay on it. A null
                    // m_ExportSettings after OK is treated the same as Cancel.
                    if ((dlg.ShowDialog() == DialogResult.OK) && (dlg.m_ExportSettings != null))
                    {
                        // recover change setting in export file
                        dlg.m_ExportSettings.m_nKeyboardNo = 0;
                        dlg.m_ExportSettings.m_bIsSingleKeyboard = false;
                    }
                    else
                    {
                        ((SlpSetupExport)result).m_nKeyboardNo = 0;
                        ((SlpSetupExport)result).m_bIsSingleKeyboard = false;
                        return SlpErrCode.SLPFW_ERR_USER_EXIT;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from the dialogs or the setup access is logged through the
                // client's event log and reported as SLPFW_ERR_UNKOWN; no message is shown here.
                AppLogic.SlpClient.m_EventLog.LogException(ex);
                errCode = SlpErrCode.SLPFW_ERR_UNKOWN;
            }

            return errCode;
        }

        private void buttonImport_Click(object sender, System.EventArgs e)
        {
            // Import is handed off to DoImportNet4Presets.
            DoImportNet4Presets();
        }
        #endregion

    }
}
