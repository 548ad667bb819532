/*
 * Loads the preset key rows for one record and lays them out as editable keys across nine screen
 * locations, each with its own panel, grid cell size and page and group selection. ShowPresetKey
 * fetches the table once, sorts the live rows into a row list per location, takes layout defaults
 * from the first live row, and calls RefreshPanel, which builds one Net4PresetKeyControl per row
 * and appends it to that location's control list. RefreshKey later re-places and re-describes a
 * single key from its row and finds its control in those lists, so it relies on ShowPresetKey
 * having run. FocusPanel marks one location as current through borders, overlays and
 * m_nSelectLocation, while SetActive and SetButtonFont single out one active flag and one
 * highlighted button. OnClick replays the current location's button click whenever a key control
 * raises its event.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditNet4Preset : FormEx
    {
        /// <summary>
        /// Rebuilds every location's key layout from the table. Both the row lists and the control
        /// lists are emptied first, so a repeated call refills them rather than appending. It ends
        /// by resetting the key selection and focusing the main location, so any earlier selection
        /// is dropped.
        /// </summary>
        private void ShowPresetKey()
        {
            // The table and its DataTable are fetched only on the first call; later calls reuse
            // m_datatablePresetKey, so whatever has been changed in it in memory since then is
            // what gets redrawn.
            if (m_tablePresetKey == null)
            {
                m_tablePresetKey = m_SlpClient.GetTable(SlpDataTableId.BasePreset);
                // Get is called with m_nRecNo and fills m_datatablePresetKey through its out
                // parameter.
                m_tablePresetKey.Get(m_nRecNo, out m_datatablePresetKey);
            }

            // m_KeyRows and the nine row lists are refilled by the loop below; the nine control
            // lists are refilled by RefreshPanel, which only ever appends to them.
            m_KeyRows.Clear();
            arraylistMainKey.Clear();
            arraylistRightKey.Clear();
            arraylistLowerKey.Clear();
            arraylistFunctionKey.Clear();
            arraylistSubtotalKey.Clear();
            arraylistOperatorKey.Clear();
            arraylistSelfserviceKey.Clear();
            arraylistSelfservicePluKey.Clear();
            arraylistSelfserviceSearchKey.Clear();

            arraylistMainKeyCtrl.Clear();
            arraylistRightKeyCtrl.Clear();
            arraylistLowerKeyCtrl.Clear();
            arraylistFunctionKeyCtrl.Clear();
            arraylistSubtotalKeyCtrl.Clear();
            arraylistOperatorKeyCtrl.Clear();
            arraylistSelfserviceKeyCtrl.Clear();
            arraylistSelfservicePluKeyCtrl.Clear();
            arraylistSelfserviceSearchKeyCtrl.Clear();

            // The filter 1=1 is true for every row, so this returns all rows ordered by GroupNo,
            // then PageNo, then LayoutKeyId; that order decides which row is treated as First
            // below.
            DataRow[] drows = m_datatablePresetKey.Select("1=1", "GroupNo, PageNo, LayoutKeyId");
            // First marks the first non-deleted row in that order, whose values become the
            // defaults for the whole preset.
            bool First = true;
            foreach (DataRow row in drows)
            {
                // Deleted rows are skipped entirely: they neither supply defaults nor reach any
                // list.
                if (row.RowState != DataRowState.Deleted)
                {
                    // Column 3 goes into nPage and column 4 into ngroup; each case below compares
                    // nPage with the location's m_nSelectGroup_ field and ngroup with its
                    // m_nSelectPage_ field.
                    int nPage = m_tablePresetKey.GetNumericValue(row, 3);
                    int ngroup = m_tablePresetKey.GetNumericValue(row, 4);

                    if (First == true)
                    {
                        // Colour columns hold hexadecimal text parsed with base 16, so FF8000
                        // becomes 16744448; text that is not valid hex makes Convert throw and
                        // aborts the whole refresh.
                        m_nDefaultFont = m_tablePresetKey.GetNumericValue(row, 23);
                        m_nDefaultBackColor = Convert.ToInt32(m_tablePresetKey.GetStringValue(row, 24), 16);
                        m_nDefaultTextColor = Convert.ToInt32(m_tablePresetKey.GetStringValue(row, 25), 16);
                        m_nDefaultSubBackColor = Convert.ToInt32(m_tablePresetKey.GetStringValue(row, 26), 16);
                        m_nDefaultSubTextColor = Convert.ToInt32(m_tablePresetKey.GetStringValue(row, 27), 16);
                        // Default key width, key height and title height come from columns 21, 22
                        // and 30 of the same row.
                        m_nDefaultKeyWidth = m_tablePresetKey.GetNumericValue(row, 21);
                        m_nDefaultKeyHeiht = m_tablePresetKey.GetNumericValue(row, 22);
                        m_nDefaultTitleHeiht = m_tablePresetKey.GetNumericValue(row, 30);
                        First = false;
                    }

                    // Column 2 names the location. A row whose values match that location's
                    // current selection joins its row list; a row that does not match hits
                    // continue, which ends this foreach iteration, so it also skips the
                    // m_KeyRows.Add below.
                    switch (m_tablePresetKey.GetNumericValue(row, 2))
                    {
                        case (int)Net4PresetLocNo.Main:
                            if (nPage != m_nSelectGroup_Main || ngroup != m_nSelectPage_Main) continue;

                            arraylistMainKey.Add(row);
                            break;
                        case (int)Net4PresetLocNo.Right:
                            if (nPage != m_nSelectGroup_Right || ngroup != m_nSelectPage_Right) continue;

                            arraylistRightKey.Add(row);
                            break;
                        case (int)Net4PresetLocNo.Lower:
                            if (nPage != m_nSelectGroup_Lower || ngroup != m_nSelectPage_Lower) continue;

                            arraylistLowerKey.Add(row);
                            break;
                        case (int)Net4PresetLocNo.Function:
                            if (nPage != m_nSelectGroup_Function || ngroup != m_nSelectPage_Function) continue;

                            arraylistFunctionKey.Add(row);
                            break;
                        case (int)Net4PresetLocNo.Subtotal:
                            if (nPage != m_nSelectGroup_SubTotal || ngroup != m_nSelectPage_SubTotal) continue;

                            arraylistSubtotalKey.Add(row);
                            break;
                        case (int)Net4PresetLocNo.Operator:
                            if (nPage != m_nSelectGroup_Operator || ngroup != m_nSelectPage_Operator) continue;

                            arraylistOperatorKey.Add(row);
                            break;
                        case (int)Net4PresetLocNo.Selfservice:
                            if (nPage != m_nSelectGroup_SelfService || ngroup != m_nSelectPage_SelfService) continue;

                            arraylistSelfserviceKey.Add(row);
                            break;
                        case (int)Net4PresetLocNo.SelfservicePlu:
                            if (nPage != m_nSelectGroup_SelfServicePlu || ngroup != m_nSelectPage_SelfServicePlu) continue;

                            arraylistSelfservicePluKey.Add(row);
                            break;
                        case (int)Net4PresetLocNo.SelfserviceSearch:
                            if (nPage != m_nSelectGroup_SelfServiceSearch|| ngroup != m_nSelectPage_SelfServiceSearch) continue;

                            arraylistSelfserviceSearchKey.Add(row);
                            break;
                        // Rows whose location is not one of the nine known values fall through
                        // here and are still added to m_KeyRows, whatever their page and group.
                        default:
                            break;
                    }

                    // m_KeyRows therefore ends up holding the rows on the currently selected pages
                    // plus every row with an unknown location, not the whole table.
                    m_KeyRows.Add(row);
                }
            }

            // m_KeyRows and the nine row lists are re-sorted with comparers built over the same
            // table, so RefreshPanel receives the rows in comparer order rather than in the Select
            // order above.
            m_KeyRows.Sort(new DbRowComparer2Col(m_tablePresetKey));

            arraylistMainKey.Sort(new DbRowComparer2(m_tablePresetKey));
            arraylistRightKey.Sort(new DbRowComparer2(m_tablePresetKey));
            arraylistLowerKey.Sort(new DbRowComparer2(m_tablePresetKey));
            arraylistFunctionKey.Sort(new DbRowComparer2(m_tablePresetKey));
            arraylistSubtotalKey.Sort(new DbRowComparer2(m_tablePresetKey));
            arraylistOperatorKey.Sort(new DbRowComparer2(m_tablePresetKey));
            arraylistSelfserviceKey.Sort(new DbRowComparer2(m_tablePresetKey));
            arraylistSelfservicePluKey.Sort(new DbRowComparer2(m_tablePresetKey));
            arraylistSelfserviceSearchKey.Sort(new DbRowComparer2(m_tablePresetKey));

            // Clearing the selection here keeps it from pointing at a row or control of the layout
            // that is about to be replaced.
            m_nSelectKeyNo = 0;
            m_SelectCtrl = null;
            m_SelectKeyId = 0;
            m_SelectRow = null;

            // Each location passes its own row list, panel, grid cell size in pixels and control
            // list; keys can be moved only where the location's auto-layout flag is false. The
            // dictionary must hold an entry for every location, because the indexer throws on a
            // missing key.
            RefreshPanel(arraylistMainKey, panelMain, m_nGridDotsMainW, m_nGridDotsMainH, arraylistMainKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.Main]));
            RefreshPanel(arraylistRightKey, panelRight, m_nGridDotsRightW, m_nGridDotsRightH, arraylistRightKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.Right]));
            RefreshPanel(arraylistLowerKey, panelLower, m_nGridDotsLowerW, m_nGridDotsLowerH, arraylistLowerKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]));
            RefreshPanel(arraylistFunctionKey, panelFunction, m_nGridDotsFunctionW, m_nGridDotsFunctionH, arraylistFunctionKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.Function]));
            RefreshPanel(arraylistSubtotalKey, panelSubTotal, m_nGridDotsSubTotalW, m_nGridDotsSubTotalH, arraylistSubtotalKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]));
            RefreshPanel(arraylistOperatorKey, panelOperator, m_nGridDotsOperatorW, m_nGridDotsOperatorH, arraylistOperatorKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]));
            RefreshPanel(arraylistSelfserviceKey, panelSelfService, m_nGridDotsSelfServiceW, m_nGridDotsSelfServiceH, arraylistSelfserviceKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]));
            RefreshPanel(arraylistSelfservicePluKey, panelSelfServicePlu, m_nGridDotsSelfServicePluW, m_nGridDotsSelfServicePluH, arraylistSelfservicePluKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]));
            RefreshPanel(arraylistSelfserviceSearchKey, panelSelfServiceSearch, m_nGridDotsSelfServiceSearchW, m_nGridDotsSelfServiceSearchH, arraylistSelfserviceSearchKeyCtrl, !(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfserviceSearch]));

            // Main becomes the focused location after every rebuild.
            FocusPanel(panelMain);
        }

        /// <summary>
        /// Creates one Net4PresetKeyPanel and its Net4PresetKeyControl for each row in dtList,
        /// places the panel on pnl in pixels and appends the control to ctrlList in row order. A
        /// null or empty list adds nothing. ctrlList is not cleared here, so the caller has to
        /// empty it first, otherwise controls from an earlier pass stay in it.
        /// </summary>
        private void RefreshPanel(ArrayList dtList, Net4PresetLocationPanel pnl, int ngridwidth, int ngridheight, ArrayList ctrlList, bool bCanMove)
        {
            if (dtList != null)
            {
                if (dtList.Count != 0)
                {
                    foreach (DataRow row in dtList)
                    {
                        int colNo;
                        int rowNo = 0;
                        // GetKeyNo turns the key position in column 5 into a grid column and row;
                        // columns 10 and 11 give how many grid cells the key spans across and
                        // down.
                        GetKeyNo((int)m_tablePresetKey.GetNumericValue(row, 5), out colNo, out rowNo);
                        int ncellx = (int)m_tablePresetKey.GetNumericValue(row, 10);
                        int ncelly = (int)m_tablePresetKey.GetNumericValue(row, 11);
                        // Background and text colours are hex strings in columns 6 and 7, parsed
                        // the same way as the defaults in ShowPresetKey.
                        int con = Convert.ToInt32(m_tablePresetKey.GetStringValue(row, 6), 16);
                        int fon = Convert.ToInt32(m_tablePresetKey.GetStringValue(row, 7), 16);
                        int ntype = (int)m_tablePresetKey.GetNumericValue(row, 13);
                        int nshape = (int)m_tablePresetKey.GetNumericValue(row, 14);
                        int nDescType = 1;
                        string stypename = "";
                        // Looks up the type id from column 13 in m_aKeyTypeList. The loop does not
                        // stop at a match, so with repeated ids the last match sets the name and
                        // any button-style match sets nDescType to 0; with no match the name stays
                        // empty and nDescType stays 1.
                        foreach (SlpField field in m_aKeyTypeList.m_aFields)
                        {
                            if (field.m_nId == ntype)
                            {
                                if (field.m_bIsButtonStyle)
                                {
                                    nDescType = 0;
                                }
                                stypename = field.m_sName;
                            }
                        }
                        // Grid units become pixels by multiplying with the location's cell size:
                        // with a 20 by 15 grid, a key at column 2, row 3 spanning 4 by 2 cells
                        // gets Left 40, Top 45, Width 80 and Height 30. Setting Parent in the
                        // initializer adds the key to pnl at once.
                        Net4PresetKeyPanel pnlkey = new Net4PresetKeyPanel()
                        {
                            m_bIsFirstFlag = false,
                            m_SlpClient = m_SlpClient,
                            m_aImgList = m_aImgList,
                            m_table = m_tablePresetKey,
                            m_DataRow = row,
                            m_nDescType = nDescType,
                            m_sTypeName = stypename,
                            Parent = pnl,
                            Top = rowNo * ngridheight,
                            Left = colNo * ngridwidth,
                            Width = ncellx * ngridwidth,
                            Height = ncelly * ngridheight,
                            m_nBackColor = con,
                            m_nTextColor = fon,
                            m_nKeyboardType = m_nKeyboardType
                        };
                        // The key panel's double-click, click, resize and move events all go to
                        // this form's handlers, and it shares the MenuCopyCut context menu.
                        pnlkey.DoubleClick += new System.EventHandler(pnl_DoubleClick);
                        pnlkey.Click += new System.EventHandler(pnl_Click);
                        pnlkey.SizeChanged += new System.EventHandler(pnl_SizeChanged);
                        pnlkey.Move += new System.EventHandler(pnl_Move);
                        pnlkey.ContextMenuStrip = this.MenuCopyCut;
                        // BringToFront puts each new key above the earlier ones on pnl, so where
                        // keys overlap the later row in the list is drawn on top.
                        pnlkey.BringToFront();
                        // The control wraps the key panel and receives bCanMove from the
                        // location's auto-layout flag; its Net4PresetEvent is routed to OnClick,
                        // which replays the current location's button click.
                        Net4PresetKeyControl pnlctrl = new Net4PresetKeyControl(pnlkey, bCanMove);
                        pnlctrl.Net4PresetEvent += new Net4PresetEventDelegte(OnClick);
                        pnlctrl.m_table = m_tablePresetKey;
                        pnlctrl.m_DataRowKey = row;
                        // Handles are hidden right after SetKeyProperty so a freshly built key
                        // starts out unselected. The row and the key id from column 1 are assigned
                        // after that call, so the control ends up holding this row and id whatever
                        // SetKeyProperty did.
                        SetKeyProperty(pnlctrl, pnl);
                        pnlctrl.SetHidehandles();
                        pnlctrl.m_DataRowKey = row;
                        pnlctrl.m_nKeyId = m_tablePresetKey.GetNumericValue(row, 1);
                        pnlkey.m_DataRow = row;

                        // Each row yields exactly one control and both lists are walked in order,
                        // so an index in ctrlList matches the same index in dtList.
                        ctrlList.Add(pnlctrl);
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies one row to its existing key panel: position and size from the grid, the type
        /// description, and a redraw through the matching control. pnl.m_nParentPanel has to be one
        /// of the nine location values; otherwise ctrlList stays null, the position stays in grid
        /// units and the size stays at 3 by 3 pixels.
        /// </summary>
        private void RefreshKey(DataRow row, Net4PresetKeyPanel pnl)
        {
            int ncellx = 3;
            int ncelly = 3;
            // ncol and nrow are the spans from columns 10 and 11, and GetKeyNo turns the position
            // in column 5 into a grid column and row; the switch below scales all four by the
            // location's cell size.
            int ncol = (int)m_tablePresetKey.GetNumericValue(row, 10);
            int nrow = (int)m_tablePresetKey.GetNumericValue(row, 11);
            int nKeyId = (int)m_tablePresetKey.GetNumericValue(row, 5);
            int nLeft = 0, nTop = 0;

            GetKeyNo(nKeyId, out nLeft, out nTop);

            ArrayList ctrlList = null;

            // Example: in Lower with a 10 by 12 grid, a key at column 5, row 1 spanning 2 by 3
            // cells lands at Left 50 and Top 12 with a size of 20 by 36.
            switch (pnl.m_nParentPanel)
            {
                case (int)Net4PresetLocNo.Main:
                    ctrlList = this.arraylistMainKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsMainW;
                    ncelly = nrow * this.m_nGridDotsMainH;
                    nLeft *= this.m_nGridDotsMainW;
                    nTop *= this.m_nGridDotsMainH;
                    break;
                case (int)Net4PresetLocNo.Right:
                    ctrlList = this.arraylistRightKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsRightW;
                    ncelly = nrow * this.m_nGridDotsRightH;
                    nLeft *= this.m_nGridDotsRightW;
                    nTop *= this.m_nGridDotsRightH;
                    break;
                case (int)Net4PresetLocNo.Lower:
                    ctrlList = this.arraylistLowerKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsLowerW;
                    ncelly = nrow * this.m_nGridDotsLowerH;
                    nLeft *= this.m_nGridDotsLowerW;
                    nTop *= this.m_nGridDotsLowerH;
                    break;
                case (int)Net4PresetLocNo.Function:
                    ctrlList = this.arraylistFunctionKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsFunctionW;
                    ncelly = nrow * this.m_nGridDotsFunctionH;
                    nLeft *= this.m_nGridDotsFunctionW;
                    nTop *= this.m_nGridDotsFunctionH;
                    break;
                case (int)Net4PresetLocNo.Subtotal:
                    ctrlList = this.arraylistSubtotalKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsSubTotalW;
                    ncelly = nrow * this.m_nGridDotsSubTotalH;
                    nLeft *= this.m_nGridDotsSubTotalW;
                    nTop *= this.m_nGridDotsSubTotalH;
                    break;
                case (int)Net4PresetLocNo.Operator:
                    ctrlList = this.arraylistOperatorKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsOperatorW;
                    ncelly = nrow * this.m_nGridDotsOperatorH;
                    nLeft *= this.m_nGridDotsOperatorW;
                    nTop *= this.m_nGridDotsOperatorH;
                    break;
                case (int)Net4PresetLocNo.Selfservice:
                    ctrlList = this.arraylistSelfserviceKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsSelfServiceW;
                    ncelly = nrow * this.m_nGridDotsSelfServiceH;
                    nLeft *= this.m_nGridDotsSelfServiceW;
                    nTop *= this.m_nGridDotsSelfServiceH;
                    break;
                case (int)Net4PresetLocNo.SelfservicePlu:
                    ctrlList = this.arraylistSelfservicePluKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsSelfServicePluW;
                    ncelly = nrow * this.m_nGridDotsSelfServicePluH;
                    nLeft *= this.m_nGridDotsSelfServicePluW;
                    nTop *= this.m_nGridDotsSelfServicePluH;
                    break;
                case (int)Net4PresetLocNo.SelfserviceSearch:
                    ctrlList = this.arraylistSelfserviceSearchKeyCtrl;
                    ncellx = ncol * this.m_nGridDotsSelfServiceSearchW;
                    ncelly = nrow * this.m_nGridDotsSelfServiceSearchH;
                    nLeft *= this.m_nGridDotsSelfServiceSearchW;
                    nTop *= this.m_nGridDotsSelfServiceSearchH;
                    break;
            }

            pnl.Left = nLeft;
            pnl.Top = nTop;
            pnl.Width = ncellx;
            pnl.Height = ncelly;

            // Same type lookup as in RefreshPanel, so a changed type in column 13 updates both the
            // description style and the type name.
            int ntype = (int)m_tablePresetKey.GetNumericValue(row, 13);
            int nDescType = 1;
            string stypename = "";
            foreach (SlpField field in m_aKeyTypeList.m_aFields)
            {
                if (field.m_nId == ntype)
                {
                    if (field.m_bIsButtonStyle)
                    {
                        nDescType = 0;
                    }
                    stypename = field.m_sName;
                }
            }
            pnl.m_nDescType = nDescType;
            pnl.m_sTypeName = stypename;
            
            // The panel's image is cleared before the redraw below.
            pnl.m_img = null;

            // Controls are matched by the panel's own m_nKeyId, not by the row; every matching
            // control is refreshed and the key panel repainted, and with no match nothing is
            // redrawn here.
            foreach (Net4PresetKeyControl keycrl in ctrlList)
            {
                if (keycrl != null && keycrl.m_nKeyId == pnl.m_nKeyId)
                {
                    keycrl.RefreshKey();
                    pnl.Refresh();
                }
            }
        }

        /// <summary>
        /// Makes pnl the current location: only it keeps a border, m_nSelectLocation is set to its
        /// location, its own overlay is hidden if active, and every other location's overlay is
        /// shown and raised. A panel outside the nine leaves m_nSelectLocation and the overlays
        /// untouched but still gets the border and focus handling.
        /// </summary>
        private void FocusPanel(Panel pnl)
        {
            // All nine borders are reset first so that after the call only pnl shows the
            // FixedSingle outline.
            panelMain.BorderStyle = BorderStyle.None;
            panelRight.BorderStyle = BorderStyle.None;
            panelLower.BorderStyle = BorderStyle.None;
            panelFunction.BorderStyle = BorderStyle.None;
            panelSubTotal.BorderStyle = BorderStyle.None;
            panelOperator.BorderStyle = BorderStyle.None;
            panelSelfService.BorderStyle = BorderStyle.None;
            panelSelfServicePlu.BorderStyle = BorderStyle.None;
            panelSelfServiceSearch.BorderStyle = BorderStyle.None;

            pnl.BorderStyle = BorderStyle.FixedSingle;

            // Each branch follows one pattern: record the location, hide that location's overlay
            // only when its m_bIsActive is set, then raise every other overlay and make it
            // visible. The calls run in a fixed order, and each BringToFront moves its overlay
            // above the siblings raised before it.
            if (pnl == panelMain)
            {
                m_nSelectLocation = Net4PresetLocNo.Main;
                // An inactive overlay for the chosen location is left as it was instead of being
                // hidden.
                if (transPnlMain.m_bIsActive)
                {
                    transPnlMain.SendToBack();
                    transPnlMain.Visible = false;
                }
                transPnlRight.BringToFront();
                transPnlRight.Visible = true;
                transPnlLower.BringToFront();
                transPnlLower.Visible = true;
                transPnlFunction.BringToFront();
                transPnlFunction.Visible = true;
                transPnlSubTotal.BringToFront();
                transPnlSubTotal.Visible = true;
                transPnlOperator.BringToFront();
                transPnlOperator.Visible = true;
                transPnlSelfService.BringToFront();
                transPnlSelfService.Visible = true;
                transPnlSelfServicePlu.BringToFront();
                transPnlSelfServicePlu.Visible = true;
                transPnlSelfServiceSearch.BringToFront();
                transPnlSelfServiceSearch.Visible = true;
            }
            if (pnl == panelRight)
            {
                m_nSelectLocation = Net4PresetLocNo.Right;
                if (transPnlRight.m_bIsActive)
                {
                    transPnlRight.SendToBack();
                    transPnlRight.Visible = false;
                }
                transPnlMain.BringToFront();
                transPnlMain.Visible = true;
                transPnlLower.BringToFront();
                transPnlLower.Visible = true;
                transPnlFunction.BringToFront();
                transPnlFunction.Visible = true;
                transPnlSubTotal.BringToFront();
                transPnlSubTotal.Visible = true;
                transPnlOperator.BringToFront();
                transPnlOperator.Visible = true;
                transPnlSelfService.BringToFront();
                transPnlSelfService.Visible = true;
                transPnlSelfServicePlu.BringToFront();
                transPnlSelfServicePlu.Visible = true;
                transPnlSelfServiceSearch.BringToFront();
                transPnlSelfServiceSearch.Visible = true;
            }
            if (pnl == panelLower)
            {
                m_nSelectLocation = Net4PresetLocNo.Lower;
                transPnlMain.BringToFront();
                transPnlMain.Visible = true;
                transPnlRight.BringToFront();
                transPnlRight.Visible = true;
                if (transPnlLower.m_bIsActive)
                {
                    transPnlLower.SendToBack();
                    transPnlLower.Visible = false;
                }
                transPnlFunction.BringToFront();
                transPnlFunction.Visible = true;
                transPnlSubTotal.BringToFront();
                transPnlSubTotal.Visible = true;
                transPnlOperator.BringToFront();
                transPnlOperator.Visible = true;
                transPnlSelfService.BringToFront();
                transPnlSelfService.Visible = true;
                transPnlSelfServicePlu.BringToFront();
                transPnlSelfServicePlu.Visible = true;
                transPnlSelfServiceSearch.BringToFront();
                transPnlSelfServiceSearch.Visible = true;
            }
            if (pnl == panelFunction)
            {
                m_nSelectLocation = Net4PresetLocNo.Function;
                transPnlMain.BringToFront();
                transPnlMain.Visible = true;
                transPnlRight.BringToFront();
                transPnlRight.Visible = true;
                transPnlLower.BringToFront();
                transPnlLower.Visible = true;
                if (transPnlFunction.m_bIsActive)
                {
                    transPnlFunction.SendToBack();
                    transPnlFunction.Visible = false;
                }
                transPnlSubTotal.BringToFront();
                transPnlSubTotal.Visible = true;
                transPnlOperator.BringToFront();
                transPnlOperator.Visible = true;
                transPnlSelfService.BringToFront();
                transPnlSelfService.Visible = true;
                transPnlSelfServicePlu.BringToFront();
                transPnlSelfServicePlu.Visible = true;
                transPnlSelfServiceSearch.BringToFront();
                transPnlSelfServiceSearch.Visible = true;
            }
            if (pnl == panelSubTotal)
            {
                m_nSelectLocation = Net4PresetLocNo.Subtotal;
                transPnlMain.BringToFront();
                transPnlMain.Visible = true;
                transPnlRight.BringToFront();
                transPnlRight.Visible = true;
                transPnlLower.BringToFront();
                transPnlLower.Visible = true;
                transPnlFunction.BringToFront();
                transPnlFunction.Visible = true;
                if (transPnlSubTotal.m_bIsActive)
                {
                    transPnlSubTotal.SendToBack();
                    transPnlSubTotal.Visible = false;
                }
                transPnlOperator.BringToFront();
                transPnlOperator.Visible = true;
                transPnlSelfService.BringToFront();
                transPnlSelfService.Visible = true;
                transPnlSelfServicePlu.BringToFront();
                transPnlSelfServicePlu.Visible = true;
                transPnlSelfServiceSearch.BringToFront();
                transPnlSelfServiceSearch.Visible = true;
            }
            if (pnl == panelOperator)
            {
                m_nSelectLocation = Net4PresetLocNo.Operator;
                transPnlMain.BringToFront();
                transPnlMain.Visible = true;
                transPnlRight.BringToFront();
                transPnlRight.Visible = true;
                transPnlLower.BringToFront();
                transPnlLower.Visible = true;
                transPnlFunction.BringToFront();
                transPnlFunction.Visible = true;
                transPnlSubTotal.BringToFront();
                transPnlSubTotal.Visible = true;
                if (transPnlOperator.m_bIsActive)
                {
                    transPnlOperator.SendToBack();
                    transPnlOperator.Visible = false;
                }
                transPnlSelfService.BringToFront();
                transPnlSelfService.Visible = true;
                transPnlSelfServicePlu.BringToFront();
                transPnlSelfServicePlu.Visible = true;
                transPnlSelfServiceSearch.BringToFront();
                transPnlSelfServiceSearch.Visible = true;
            }
            if (pnl == panelSelfService)
            {
                m_nSelectLocation = Net4PresetLocNo.Selfservice;
                transPnlMain.BringToFront();
                transPnlMain.Visible = true;
                transPnlRight.BringToFront();
                transPnlRight.Visible = true;
                transPnlLower.BringToFront();
                transPnlLower.Visible = true;
                transPnlFunction.BringToFront();
                transPnlFunction.Visible = true;
                transPnlSubTotal.BringToFront();
                transPnlSubTotal.Visible = true;
                transPnlOperator.BringToFront();
                transPnlOperator.Visible = true;
                if (transPnlSelfService.m_bIsActive)
                {
                    transPnlSelfService.SendToBack();
                    transPnlSelfService.Visible = false;
                }
                transPnlSelfServicePlu.BringToFront();
                transPnlSelfServicePlu.Visible = true;
                transPnlSelfServiceSearch.BringToFront();
                transPnlSelfServiceSearch.Visible = true;
            }
            if (pnl == panelSelfServicePlu)
            {
                m_nSelectLocation = Net4PresetLocNo.SelfservicePlu;
                transPnlMain.BringToFront();
                transPnlMain.Visible = true;
                transPnlRight.BringToFront();
                transPnlRight.Visible = true;
                transPnlLower.BringToFront();
                transPnlLower.Visible = true;
                transPnlFunction.BringToFront();
                transPnlFunction.Visible = true;
                transPnlSubTotal.BringToFront();
                transPnlSubTotal.Visible = true;
                transPnlOperator.BringToFront();
                transPnlOperator.Visible = true;
                transPnlSelfService.BringToFront();
                transPnlSelfService.Visible = true;
                if (transPnlSelfServicePlu.m_bIsActive)
                {
                    transPnlSelfServicePlu.SendToBack();
                    transPnlSelfServicePlu.Visible = false;
                }
                transPnlSelfServiceSearch.BringToFront();
                transPnlSelfServiceSearch.Visible = true;
            }
            if (pnl == panelSelfServiceSearch)
            {
                m_nSelectLocation = Net4PresetLocNo.SelfserviceSearch;
                transPnlMain.BringToFront();
                transPnlMain.Visible = true;
                transPnlRight.BringToFront();
                transPnlRight.Visible = true;
                transPnlLower.BringToFront();
                transPnlLower.Visible = true;
                transPnlFunction.BringToFront();
                transPnlFunction.Visible = true;
                transPnlSubTotal.BringToFront();
                transPnlSubTotal.Visible = true;
                transPnlOperator.BringToFront();
                transPnlOperator.Visible = true;
                transPnlSelfService.BringToFront();
                transPnlSelfService.Visible = true;
                transPnlSelfServicePlu.BringToFront();
                transPnlSelfServicePlu.Visible = true;
                if (transPnlSelfServiceSearch.m_bIsActive)
                {
                    transPnlSelfServiceSearch.SendToBack();
                    transPnlSelfServiceSearch.Visible = false;
                }
            }

            // IsFocused is cleared on all nine, and pnl is raised after the overlay calls, so it
            // goes above any sibling moved earlier in this method.
            panelMain.IsFocused = false;
            panelRight.IsFocused = false;
            panelLower.IsFocused = false;
            panelFunction.IsFocused = false;
            panelSubTotal.IsFocused = false;
            panelOperator.IsFocused = false;
            panelSelfService.IsFocused = false;
            panelSelfServicePlu.IsFocused = false;
            panelSelfServiceSearch.IsFocused = false;

            pnl.Visible = true;
            pnl.Enabled = true;
            pnl.BringToFront();

            // The parameter is a plain Panel, so IsFocused is set only when pnl really is a
            // Net4PresetLocationPanel.
            if (pnl is Net4PresetLocationPanel)
            {
                Net4PresetLocationPanel itempnl = (Net4PresetLocationPanel)pnl;
                itempnl.IsFocused = true;
            }
            // Only the selected key id and row are cleared here; m_SelectCtrl and m_nSelectKeyNo
            // keep their values, unlike in ShowPresetKey.
            m_SelectKeyId = 0;
            m_SelectRow = null;
        }

        /// <summary>
        /// Clears all nine location active flags and then sets bSelect; because the write through
        /// the ref comes after the clears, passing one of those flags leaves it as the only one
        /// set.
        /// </summary>
        private void SetActive(ref bool bSelect)
        {
            m_bMainActive = false;
            m_bRightActive = false;
            m_bLowerActive = false;
            m_bFunctionActive = false;
            m_bSubTotalActive = false;
            m_bOperatorActive = false;
            m_bSelfServiceActive = false;
            m_bSelfServicePluActive = false;
            m_bSelfServiceSearchActive = false;
            bSelect = true;
        }
        /// <summary>
        /// Resets the keynote colour of all nine location buttons to RGB 128, 128, 255 and then
        /// gives btn DodgerBlue; btn is coloured last, so it keeps the highlight even when it is
        /// one of the nine.
        /// </summary>
        private void SetButtonFont(ButtonEx btn)
        {
            buttonMain.KeynoteColor = Color.FromArgb(128, 128, 255);
            buttonRight.KeynoteColor = Color.FromArgb(128, 128, 255);
            buttonLower.KeynoteColor = Color.FromArgb(128, 128, 255);
            buttonFunction.KeynoteColor = Color.FromArgb(128, 128, 255);
            buttonSubTotal.KeynoteColor = Color.FromArgb(128, 128, 255);
            buttonOperator.KeynoteColor = Color.FromArgb(128, 128, 255);
            buttonSelfService.KeynoteColor = Color.FromArgb(128, 128, 255);
            buttonSelfServicePlu.KeynoteColor = Color.FromArgb(128, 128, 255);
            buttonSelfServiceSearch.KeynoteColor = Color.FromArgb(128, 128, 255);
            btn.KeynoteColor = Color.DodgerBlue;
        }

        /// <summary>
        /// Walks the control list of every location, not just the current one, and hides the
        /// handles of each control whose m_bIsFocus is set, leaving the rest untouched. The foreach
        /// casts each entry, so these lists are expected to hold only Net4PresetKeyControl items.
        /// </summary>
        private void HideControlsHanles()
        {
            foreach (Net4PresetKeyControl keyctrl in arraylistMainKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
            foreach (Net4PresetKeyControl keyctrl in arraylistRightKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
            foreach (Net4PresetKeyControl keyctrl in arraylistLowerKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
            foreach (Net4PresetKeyControl keyctrl in arraylistFunctionKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
            foreach (Net4PresetKeyControl keyctrl in arraylistSubtotalKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
            foreach (Net4PresetKeyControl keyctrl in arraylistOperatorKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
            foreach (Net4PresetKeyControl keyctrl in arraylistSelfserviceKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
            foreach (Net4PresetKeyControl keyctrl in arraylistSelfservicePluKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
            foreach (Net4PresetKeyControl keyctrl in arraylistSelfserviceSearchKeyCtrl)
            {
                if (keyctrl.m_bIsFocus == true)
                {
                    keyctrl.SetHidehandles();
                }
            }
        }

        /// <summary>
        /// Raised through Net4PresetEvent by the key controls built in RefreshPanel. It clicks the
        /// button for the location in m_nSelectLocation, setting m_bFirst before the PerformClick
        /// call and clearing it after, so code that runs during that call sees it true. When
        /// m_nSelectLocation is none of the nine values, nothing happens.
        /// </summary>
        public void OnClick()
        {
            if (m_nSelectLocation == Net4PresetLocNo.Main)
            {
                m_bFirst = true;
                buttonMain.PerformClick();
                m_bFirst = false;
            }
            else if (m_nSelectLocation == Net4PresetLocNo.Right)
            {
                m_bFirst = true;
                buttonRight.PerformClick();
                m_bFirst = false;
            }
            else if (m_nSelectLocation == Net4PresetLocNo.Lower)
            {
                m_bFirst = true;
                buttonLower.PerformClick();
                m_bFirst = false;
            }
            else if (m_nSelectLocation == Net4PresetLocNo.Function)
            {
                m_bFirst = true;
                buttonFunction.PerformClick();
                m_bFirst = false;
            }
            else if (m_nSelectLocation == Net4PresetLocNo.Subtotal)
            {
                m_bFirst = true;
                buttonSubTotal.PerformClick();
                m_bFirst = false;
            }
            else if (m_nSelectLocation == Net4PresetLocNo.Operator)
            {
                m_bFirst = true;
                buttonOperator.PerformClick();
                m_bFirst = false;
            }
            else if (m_nSelectLocation == Net4PresetLocNo.Selfservice)
            {
                m_bFirst = true;
                buttonSelfService.PerformClick();
                m_bFirst = false;
            }
            else if (m_nSelectLocation == Net4PresetLocNo.SelfservicePlu)
            {
                m_bFirst = true;
                buttonSelfServicePlu.PerformClick();
                m_bFirst = false;
            }
            else if (m_nSelectLocation == Net4PresetLocNo.SelfserviceSearch)
            {
                m_bFirst = true;
                buttonSelfServiceSearch.PerformClick();
                m_bFirst = false;
            }
        }
    }
}
