/*
 * Handles the key-layout editing surface of the EditNet4Preset form. Selecting a location button
 * makes that panel active and rebuilds the group list and page list from the stores kept for that
 * location. A left-button drag on an active panel draws a dashed outline. On release, the outline
 * is snapped to the panel's grid and a new key is created: a Net4PresetKeyPanel, its
 * Net4PresetKeyControl wrapper, and a DataRow in the preset key table. The drag handlers share
 * ptMouseStart, ptMouseLast, bStartFlag and bBtnMove, so MouseDown, MouseMove and MouseUp must run
 * in that order for a key to be created.
 */
#region using
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using System.Data;
using Teltavik.Slp.ScaleDb;
#endregion

namespace Teltavik.Slp.SlpClientTools
{
    #region class TestKey
    /// <summary>
    /// [概　　要]  自由配置装飾テスト画面
    /// </summary>
    /// <remarks>
    /// [機能説明]  自由配置を装飾するテスト画面です。
    /// </remarks>
    public partial class EditNet4Preset : FormEx
    {
        
        /// <summary>
        /// グループと画面定義の再表示
        /// </summary>
        private void DisplayGroupPage()
        {
            // Both lists are emptied first so that only the newly active location's groups and
            // pages are shown.
            listViewGroup.Items.Clear();
            listBoxPage.Items.Clear();

            //メインの時
            System.Collections.Generic.SortedDictionary<int, string> dicGroup = null;
            ArrayList arrayPageList = null;
            ArrayList aPageNames = null;
            int nSelectGroup = 0;
            int nSelectPage = 0;
            // Each case copies references to the five per-location stores (group dictionary, page
            // ID lists, page names, selected group, selected page), so the rest of the method
            // works on one location without branching.
            switch (m_nSelectLocation)
            {
                case Net4PresetLocNo.Main:
                    dicGroup = m_dicGroup_Main;
                    arrayPageList = m_aPageIdList_Main;
                    aPageNames = m_aPageNames_Main;
                    nSelectGroup = m_nSelectGroup_Main;
                    nSelectPage = m_nSelectPage_Main;
                    break;
                case Net4PresetLocNo.Right:
                    dicGroup = m_dicGroup_Right;
                    arrayPageList = m_aPageIdList_Right;
                    aPageNames = m_aPageNames_Right;
                    nSelectGroup = m_nSelectGroup_Right;
                    nSelectPage = m_nSelectPage_Right;
                    break;
                case Net4PresetLocNo.Lower:
                    dicGroup = m_dicGroup_Lower;
                    arrayPageList = m_aPageIdList_Lower;
                    aPageNames = m_aPageNames_Lower;
                    nSelectGroup = m_nSelectGroup_Lower;
                    nSelectPage = m_nSelectPage_Lower;
                    break;
                case Net4PresetLocNo.Function:
                    dicGroup = m_dicGroup_Function;
                    arrayPageList = m_aPageIdList_Function;
                    aPageNames = m_aPageNames_Function;
                    nSelectGroup = m_nSelectGroup_Function;
                    nSelectPage = m_nSelectPage_Function;
                    break;
                case Net4PresetLocNo.Subtotal:
                    dicGroup = m_dicGroup_SubTotal;
                    arrayPageList = m_aPageIdList_SubTotal;
                    aPageNames = m_aPageNames_SubTotal;
                    nSelectGroup = m_nSelectGroup_SubTotal;
                    nSelectPage = m_nSelectPage_SubTotal;
                    break;
                case Net4PresetLocNo.Operator:
                    dicGroup = m_dicGroup_Operator;
                    arrayPageList = m_aPageIdList_Operator;
                    aPageNames = m_aPageNames_Operator;
                    nSelectGroup = m_nSelectGroup_Operator;
                    nSelectPage = m_nSelectPage_Operator;
                    break;
                case Net4PresetLocNo.Selfservice:
                    dicGroup = m_dicGroup_SelfService;
                    arrayPageList = m_aPageIdList_SelfService;
                    aPageNames = m_aPageNames_SelfService;
                    nSelectGroup = m_nSelectGroup_SelfService;
                    nSelectPage = m_nSelectPage_SelfService;
                    break;
                case Net4PresetLocNo.SelfservicePlu:
                    dicGroup = m_dicGroup_SelfServicePlu;
                    arrayPageList = m_aPageIdList_SelfServicePlu;
                    aPageNames = m_aPageNames_SelfServicePlu;
                    nSelectGroup = m_nSelectGroup_SelfServicePlu;
                    nSelectPage = m_nSelectPage_SelfServicePlu;
                    break;
                case Net4PresetLocNo.SelfserviceSearch:
                    dicGroup = m_dicGroup_SelfServiceSearch;
                    arrayPageList = m_aPageIdList_SelfServiceSearch;
                    aPageNames = m_aPageNames_SelfServiceSeach;
                    nSelectGroup = m_nSelectGroup_SelfServiceSearch;
                    nSelectPage = m_nSelectPage_SelfServiceSearch;
                    break;
            }
            // SortedDictionary enumerates in ascending key order, so groups are listed by group
            // number. Column one holds the number and column two the name, and Name becomes e.g.
            // "Key3" so the item can be found by group number. The group whose number equals the
            // stored selection is selected and focused.
            foreach (var item in dicGroup)
            {
                ListViewItem lvItem = new ListViewItem(item.Key.ToString());
                lvItem.SubItems.Add(item.Value);
                lvItem.Name = string.Format("Key{0}", item.Key.ToString());
                listViewGroup.Items.Add(lvItem);
                if (item.Key == nSelectGroup)
                {
                    listViewGroup.Items[listViewGroup.Items.Count - 1].Selected = true;
                    listViewGroup.Items[listViewGroup.Items.Count - 1].Focused = true;
                }
            }
            
            // aPageNames and arrayPageList are indexed by the selected row's position in
            // listViewGroup, which is the group's rank in the sorted dictionary, so both lists
            // must be kept in ascending group order.
            if (aPageNames.Count > 0)
            {
                // SelectedIndices[0] relies on the loop above having selected a group; if no key
                // matched nSelectGroup, the collection is empty and indexing it throws.
                ArrayList aPageNameList = (ArrayList)aPageNames[listViewGroup.SelectedIndices[0]];
                for (int nCount = 0; nCount < aPageNameList.Count; nCount++)
                {
                    listBoxPage.Items.Add(aPageNameList[nCount].ToString());
                }
    
            }
            // IndexOf returns -1 when the stored page ID is not in the selected group's list; for
            // example, page 7 in list [1,2,5] gives -1, which leaves the ListBox with no
            // selection.
            listBoxPage.SelectedIndex = ((ArrayList)arrayPageList[listViewGroup.SelectedIndices[0]]).IndexOf(nSelectPage);
            // A delete button is enabled only when more than one entry exists and auto layout is
            // off, so the last group or page can never be deleted from here.
            if (listViewGroup.Items.Count > 1 && checkBoxAutoLayout.Checked == false)
            {
                buttonGroupDelete.Enabled = true;
            }
            else
            {
                buttonGroupDelete.Enabled = false;
            }
            if (listBoxPage.Items.Count > 1 && checkBoxAutoLayout.Checked == false)
            {
                buttonPageDelete.Enabled = true;
            }
            else
            {
                buttonPageDelete.Enabled = false;
            }

            //検索画面・かご落ち画面の配置時にダイアログを表示を禁止に変更
            if (m_nSelectLocation == Net4PresetLocNo.Right ||
                m_nSelectLocation == Net4PresetLocNo.SelfserviceSearch)
            {
                buttonGroupAdd.Enabled = false;        //グループ追加
                buttonGroupCopy.Enabled = false;       //グループコピー
                buttonPageAdd.Enabled = false;         //画面追加  
                buttonPageCopy.Enabled = false;        //画面コピー                  
            }

        }

        /// <summary>
        /// SetActiveMain runs before DisplayGroupPage, which reads m_nSelectLocation and
        /// checkBoxAutoLayout. m_bFirst is true only while the lists are refilled, marking that
        /// work as initial processing.
        /// </summary>
        private void buttonMain_Click(object sender, EventArgs e)
        {
            SetActiveMain();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了
        }
        /// <summary>
        /// Activates the Main panel. It focuses the panel, sets the active flag, sets the button
        /// font, hides key handles, shows the shadow, and restores the Main location's stored
        /// auto-layout flag from m_dicAutoLayoutFlag.
        /// </summary>
        private void SetActiveMain()
        {
            FocusPanel(panelMain);
            SetActive(ref m_bMainActive);
            SetButtonFont(buttonMain);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.Main]);
        }

        /// <summary>
        /// Same sequence as buttonMain_Click, for the Right location.
        /// </summary>
        private void buttonRight_Click(object sender, EventArgs e)
        {

            SetActiveRight();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了

        }
        /// <summary>
        /// Right-location counterpart of SetActiveMain, using m_bRightActive and the Right
        /// auto-layout flag.
        /// </summary>
        private void SetActiveRight()
        {
            FocusPanel(panelRight);
            SetActive(ref m_bRightActive);
            SetButtonFont(buttonRight);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.Right]);
        }

        /// <summary>
        /// Same sequence as buttonMain_Click, for the Lower location.
        /// </summary>
        private void buttonLower_Click(object sender, EventArgs e)
        {
            SetActiveLower();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了
        }
        /// <summary>
        /// Lower-location counterpart of SetActiveMain.
        /// </summary>
        private void SetActiveLower()
        {
            FocusPanel(panelLower);
            SetActive(ref m_bLowerActive);
            SetButtonFont(buttonLower);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.Lower]);
        }

        /// <summary>
        /// Same sequence as buttonMain_Click, for the Function location.
        /// </summary>
        private void buttonFunction_Click(object sender, EventArgs e)
        {
            SetActiveFunction();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了
        }
        /// <summary>
        /// Function-location counterpart of SetActiveMain.
        /// </summary>
        private void SetActiveFunction()
        {
            FocusPanel(panelFunction);
            SetActive(ref m_bFunctionActive);
            SetButtonFont(buttonFunction);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.Function]);
        }

        /// <summary>
        /// Same sequence as buttonMain_Click, for the SubTotal location.
        /// </summary>
        private void buttonSubTotal_Click(object sender, EventArgs e)
        {
            SetActiveSubTotal();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了
        }
        /// <summary>
        /// SubTotal-location counterpart of SetActiveMain; note that the dictionary key is
        /// Net4PresetLocNo.Subtotal.
        /// </summary>
        private void SetActiveSubTotal()
        {
            FocusPanel(panelSubTotal);
            SetActive(ref m_bSubTotalActive);
            SetButtonFont(buttonSubTotal);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.Subtotal]);
        }
        /// <summary>
        /// Same sequence as buttonMain_Click, for the Operator location.
        /// </summary>
        private void buttonOperator_Click(object sender, EventArgs e)
        {
            SetActiveOperator();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了
        }
        /// <summary>
        /// Operator-location counterpart of SetActiveMain.
        /// </summary>
        private void SetActiveOperator()
        {
            FocusPanel(panelOperator);
            SetActive(ref m_bOperatorActive);
            SetButtonFont(buttonOperator);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.Operator]);
        }
        /// <summary>
        /// Same sequence as buttonMain_Click, for the SelfService location.
        /// </summary>
        private void buttonSelfService_Click(object sender, EventArgs e)
        {
            SetActiveSelfService();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了
        }
        /// <summary>
        /// SelfService-location counterpart of SetActiveMain.
        /// </summary>
        private void SetActiveSelfService()
        {
            FocusPanel(panelSelfService);
            SetActive(ref m_bSelfServiceActive);
            SetButtonFont(buttonSelfService);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.Selfservice]);
        }
        /// <summary>
        /// Same sequence as buttonMain_Click, for the SelfServicePlu location.
        /// </summary>
        private void buttonSelfServicePlu_Click(object sender, EventArgs e)
        {
            SetActiveSelfServicePlu();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了
        }
        /// <summary>
        /// SelfServicePlu-location counterpart of SetActiveMain.
        /// </summary>
        private void SetActiveSelfServicePlu()
        {
            FocusPanel(panelSelfServicePlu);
            SetActive(ref m_bSelfServicePluActive);
            SetButtonFont(buttonSelfServicePlu);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfservicePlu]);
        }
        /// <summary>
        /// Same sequence as buttonMain_Click, for the SelfServiceSearch location.
        /// </summary>
        private void buttonSelfServiceSearch_Click(object sender, EventArgs e)
        {
            SetActiveSelfServiceSearch();
            m_bFirst = true;    //初期処理中
            DisplayGroupPage();
            m_bFirst = false;   //初期処理終了
        }
        /// <summary>
        /// SelfServiceSearch-location counterpart of SetActiveMain.
        /// </summary>
        private void SetActiveSelfServiceSearch()
        {
            FocusPanel(panelSelfServiceSearch);
            SetActive(ref m_bSelfServiceSearchActive);
            SetButtonFont(buttonSelfServiceSearch);
            HideControlsHanles();
            ShowShadow();
            ChangeAutoLayoutChecked(m_dicAutoLayoutFlag[Net4PresetLocNo.SelfserviceSearch]);
        }





        


        /// <summary>
        /// Paint event of panelMain
        /// </summary>
        /// <param name="sender">呼出元オブジェクト</param>
        /// <param name="e">PaintEventArgs</param>
        private void panelMain_Paint(object sender, PaintEventArgs e)
        {

            return;

        }

        private void DrawPanelGrid(Panel panel, int gridW, int gridH, PaintEventArgs e)
        {
            return;
 	
        }

        /// <summary>
        /// Each location panel's Paint handler passes the sending panel and that location's own
        /// grid spacing to DrawPanelGrid.
        /// </summary>
        private void panelRight_Paint(object sender, PaintEventArgs e)
        {
            DrawPanelGrid(((Panel)sender), m_nGridDotsRightW, m_nGridDotsRightH, e);
        }

        private void panelLower_Paint(object sender, PaintEventArgs e)
        {
            DrawPanelGrid(((Panel)sender), m_nGridDotsLowerW, m_nGridDotsLowerH, e);
        }

        private void panelFunction_Paint(object sender, PaintEventArgs e)
        {
            DrawPanelGrid(((Panel)sender), m_nGridDotsFunctionW, m_nGridDotsFunctionH, e);
        }

        private void panelSubTotal_Paint(object sender, PaintEventArgs e)
        {
            DrawPanelGrid(((Panel)sender), m_nGridDotsSubTotalW, m_nGridDotsSubTotalH, e);
        }

        private void panelOperator_Paint(object sender, PaintEventArgs e)
        {
            DrawPanelGrid(((Panel)sender), m_nGridDotsOperatorW, m_nGridDotsOperatorH, e);
        }

        private void panelSelfService_Paint(object sender, PaintEventArgs e)
        {
            DrawPanelGrid(((Panel)sender), m_nGridDotsSelfServiceW, m_nGridDotsSelfServiceH, e);
        }



        /// <summary>
        /// A right click on the Main panel attaches MenuPaste only while Main is active; every
        /// other press detaches the menu. The other panels' handlers below use the reverse test.
        /// </summary>
        private void panelMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && m_bMainActive)
            {
                this.panelMain.ContextMenuStrip = MenuPaste;
            }
            else 
            {
                this.panelMain.ContextMenuStrip = null;
            }
            // The start point is recorded for every press; DrawMouseDown itself filters out
            // non-left buttons.
            DrawMouseDown(e);
        }

        /// <summary>
        /// Forwards the move to the shared drag routine with Main's active flag.
        /// </summary>
        private void panelMain_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMouseMove(panelMain, m_bMainActive, this.arraylistMainKey, e);
        }
        /// <summary>
        /// Starts a drag. bBtnMove is cleared so that a press followed by a release with no
        /// movement creates no key in DrawMouseUp.
        /// </summary>
        private void DrawMouseDown(MouseEventArgs e)
        {
        
            // While auto layout is on, no drag is started, so free placement by drawing is locked.
            if (checkBoxAutoLayout.Checked)
            {    
                return;
            }
            if (e.Button != MouseButtons.Left) 
            {
                return;
            }
            ptMouseStart.X = e.X;
            ptMouseStart.Y = e.Y;
            bStartFlag = true;
            bBtnMove = false;
        }

        /// <summary>
        /// Draws the dashed outline for an in-progress drag and records the latest point for
        /// DrawMouseUp.
        /// </summary>
        private void DrawMouseMove(Panel pnl, bool bIsActive, ArrayList pnlKeyList, MouseEventArgs e)
        {
            // Clearing bStartFlag here cancels any drag already begun if auto layout gets switched
            // on mid-drag.
            if (checkBoxAutoLayout.Checked)
            {
                bStartFlag = false;
                return;
            }


            // Drawing happens only with the left button held, a drag started by DrawMouseDown, and
            // the panel active.
            if (e.Button == MouseButtons.Left && bStartFlag && bIsActive)
            {
                //Panel Size内にカーソル制限
                int nX = Math.Max(e.X, 1);
                // The point is clamped against this form's ClientRectangle, not the panel's. For
                // example, with a client width of 800, e.X = 900 becomes 798 and e.X = -5 becomes
                // 1.
                nX = Math.Min(nX, (this.ClientRectangle.Width - 2));
                int nY = Math.Max(e.Y, 1);
                nY = Math.Min(nY, (this.ClientRectangle.Height - 2));

                Point ptNow = new Point(nX, nY);

                // The outline is drawn straight onto the panel surface with CreateGraphics rather
                // than inside a Paint handler.
                Graphics g = pnl.CreateGraphics();

                ptMouseLast = ptNow;

                Pen p = new Pen(Color.CornflowerBlue);
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                Rectangle rect = new Rectangle();
                // Min and Abs normalise the rectangle so that dragging up or left also works. For
                // example, start (50,40) and now (20,10) give X=20, Y=10, W=30, H=30.
                rect.X = Math.Min(ptMouseStart.X, ptNow.X);
                rect.Width = Math.Abs(ptMouseStart.X - ptNow.X);
                rect.Y = Math.Min(ptMouseStart.Y, ptNow.Y);
                rect.Height = Math.Abs(ptMouseStart.Y - ptNow.Y);
 
                g.DrawRectangle(p, rect);
                

                // Marks that real movement happened, which DrawMouseUp requires before creating a
                // key.
                bBtnMove = true;

                p.Dispose();
                p = null;

            }
        }

        /// <summary>
        /// Finishes a drag by snapping the outline to the grid and creating a new key on the given
        /// location panel.
        /// </summary>
        private void DrawMouseUp(Net4PresetLocationPanel pnls, bool bIsActive, ArrayList pnlKeyList, ArrayList pnlKeyListCtrl, MouseEventArgs e, int nGridW, int nGridH)
        {
            // Releases of other buttons, releases on an inactive panel, and releases without
            // movement all return before the flags are reset.
            if (e.Button != MouseButtons.Left || !bIsActive || !bBtnMove)
            {
                return;
            }

            if (ptMouseLast.X != -1 && bStartFlag == true)
            {
                //ドラッグのサイズ
                int nW = Math.Abs(ptMouseLast.X - ptMouseStart.X);
                int nH = Math.Abs(ptMouseLast.Y - ptMouseStart.Y);

                // A purely horizontal or vertical drag has zero area, so the drag is cancelled
                // without creating a key.
                if (nW == 0 || nH == 0)
                {
                    bStartFlag = false;
                    bBtnMove = false;
                    return;
                }

                
                //配置場所とサイズをグリッドに合わせる((
                //配置場所
                int nStartX = Math.Min(ptMouseStart.X, ptMouseLast.X);
                int nStartY = Math.Min(ptMouseStart.Y, ptMouseLast.Y);
                // Snaps to the nearest grid line, with exact halves rounding up. With a grid of 8,
                // 10 becomes 8 (remainder 2 < 4) and 13 becomes 16; 12 has remainder 4, which is
                // not below 4, so it becomes 16.
                if (nStartX % nGridW != 0)
                {
                    if (nStartX % nGridW < nGridW / 2)
                    {
                        nStartX = nStartX - (nStartX % nGridW);
                    }
                    else
                    {
                        nStartX = nStartX + (nGridW - (nStartX % nGridW));
                    }
                }
                if (nStartY % nGridH != 0)
                {
                    if (nStartY % nGridH < nGridH / 2)
                    {
                        nStartY = nStartY - (nStartY % nGridH);
                    }
                    else
                    {
                        nStartY = nStartY + (nGridH - (nStartY % nGridH));
                    }
                }

                //サイズ
                if (nW % nGridW != 0)
                {
                    if (nW % nGridW < nGridW / 2)
                    {
                        nW = nW - (nW % nGridW);
                    }
                    else
                    {
                        nW = nW + (nGridW - (nW % nGridW));
                    }
                }
                if (nH % nGridH != 0)
                {
                    if (nH % nGridH < nGridH / 2)
                    {
                        nH = nH - (nH % nGridH);
                    }
                    else
                    {
                        nH = nH + (nGridH - (nH % nGridH));
                    }
                }
                // Sizes under 10 are raised to the largest grid multiple not above 10; for
                // example, 9 with a grid of 3 and 8 with a grid of 8. Only sizes of 10 or more are
                // clipped to the panel.
                if (nW < 10)
                {
                    nW = ((10 / nGridW) * nGridW);
                }
                else if (nW > (pnls.ClientSize.Width - nStartX))
                {
                    // A key that would overrun the panel is cut to whole grid cells of the
                    // remaining space. For example, client width 400, start 376, grid 8 and width
                    // 40 give (24/8)*8 = 24.
                    nW = ((pnls.ClientSize.Width - nStartX) / nGridW) * nGridW;
                }
                if (nH < 10)
                {
                    nH = ((10 / nGridH) * nGridH);
                }
                else if (nH > (pnls.ClientSize.Height - nStartY))
                {
                    nH = ((pnls.ClientSize.Height - nStartY) / nGridH) * nGridH;
                }


                // The visible key is parented to the location panel at the snapped position and
                // size; BringToFront keeps it above keys already placed there.
                Net4PresetKeyPanel pnl = new Net4PresetKeyPanel();
                pnl.m_SlpClient = m_SlpClient;
                pnl.m_aImgList = m_aImgList;
                pnl.m_table = m_tablePresetKey;
                pnl.Parent = pnls;
                pnl.Top = nStartY;
                pnl.Left = nStartX;
                pnl.Width = nW;
                pnl.Height = nH;
                pnl.m_nBackColor = m_nDefaultBackColor;
                pnl.m_nTextColor = m_nDefaultTextColor;
                pnl.BackColor = SystemColors.Control;
                pnl.BringToFront();

                pnl.DoubleClick += new EventHandler(pnl_DoubleClick);
                pnl.Click += new EventHandler(pnl_Click);
                pnl.SizeChanged += new EventHandler(pnl_SizeChanged);
                pnl.ContextMenuStrip = this.MenuCopyCut;
                pnl.m_nKeyboardType = m_nKeyboardType;
                
                
                // SetKeyProperty must run before CreateNewRow, because it fills m_nParentPanel,
                // m_nGroupNo and m_nPageNo, which are passed to CreateNewRow.
                Net4PresetKeyControl pnlCtrl = new Net4PresetKeyControl(pnl);
                pnlCtrl.Net4PresetEvent += new Net4PresetEventDelegte(OnClick);
                pnlCtrl.m_table = m_tablePresetKey;
                SetKeyProperty(pnlCtrl, pnls);
                CreateNewRow(pnlCtrl, pnl, pnlCtrl.m_nParentPanel, pnlCtrl.m_nGroupNo, pnlCtrl.m_nPageNo, pnlKeyList, nGridW, nGridH);

                // Handles are hidden on every existing key of this location and then shown on the
                // new one, so only the new key appears selected.
                foreach (Net4PresetKeyControl pnlKeyCtrl in pnlKeyListCtrl)
                {
                    pnlKeyCtrl.SetHidehandles();
                }
                pnlCtrl.SetShowHandles();

                // m_nKeyId is read after CreateNewRow has assigned it, so the selection fields
                // point at the new row and key.
                m_SelectKeyId = pnlCtrl.m_nKeyId;
                m_SelectRow = pnlCtrl.m_DataRowKey;
                m_SelectParentPnl = pnlCtrl.m_nParentPanel;
                m_nSelectKeyNo = pnlCtrl.m_nKeyNo;

                m_SelectCtrl = pnl;

                // The new control joins the list only after the hide loop, so the loop never
                // touches it.
                pnlKeyListCtrl.Add(pnlCtrl);
                pnls.Refresh();

            }

            // Both drag flags are reset on every path that gets past the first guard.
            bStartFlag = false;
            bBtnMove = false;
        }

        /// <summary>
        /// pnl Move event
        /// </summary>
        /// <param name="sender">呼出元オブジェクト</param>
        /// <param name="e"></param>
        private void pnl_Move(object sender, EventArgs e)
        {
            // Any key movement marks the layout as modified.
            m_bModified = true;
        }

        /// <summary>
        /// Builds and registers the data row for a newly drawn key, and links the row to both the
        /// control and the panel.
        /// </summary>
        private void CreateNewRow(Net4PresetKeyControl pnlctrl, Net4PresetKeyPanel pnl, int nLocation, int nGroup, int nPage, ArrayList pnlKeyList, int nGridW, int nGridH)
        {
            // The key number encodes the grid cell of the key's top-left corner; see CreateKeyNo.
            int nKeyNo = CreateKeyNo(pnl.Left, pnl.Top, nGridW, nGridH);
            
            DataRow row = m_datatablePresetKey.NewRow();
            
            int nKeyId = GetNextKeyId(); 

            //追加ボタンでは、常にShape1を選択してキー作成...def 12
            //自由配置の初期の機能型はSearchButtonEx(10)
            SlpField field = ((SlpField)((ArrayList)SlpClient.m_Setup.m_PresetKeySettings.m_aKeyTypesUni9.m_aFields)[1]);
            
            //型形状の初期値を各端末のキーボードのタイプによって変更
            int nDefaultShape = field.m_nNet4KeyShape + 1; //J,Nck

            //型形状数が1のキーボードもいるので、エラー回避対応(通常４型以降)
            if ( (4 <= m_nKeyboardType) && (m_nKeyboardType <= 11) )
            {
                nDefaultShape = 1;
            }

            // Button-style fields use the panel's own height as the title height; other fields use
            // the default title height.
            int nButtonHeightTitle = m_nDefaultTitleHeiht;
            if (field.m_bIsButtonStyle == true)
            {
                nButtonHeightTitle = pnl.m_nHeight;
            }




            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.RecNo, (decimal)this.m_nRecNo);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.KeyId, nKeyId);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.GroupKeyName, nGroup);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.GroupPageName, nPage);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.PanelNo, nLocation);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.KeyNo, nKeyNo);
            // Colours are stored as uppercase hexadecimal strings, so 255 is stored as "FF".
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.BColor, m_nDefaultBackColor.ToString("X"));
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.TColor, m_nDefaultTextColor.ToString("X"));
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.SubBColor, m_nDefaultSubBackColor.ToString("X"));
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.SubTColor, m_nDefaultSubTextColor.ToString("X"));
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.Width, pnl.m_nWidth);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.Height, pnl.m_nHeight); 
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.Net4Shape, nDefaultShape);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.Status, 1);//状態＝有効
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.Bitmap, 0);//％欄がリソースIDで文言を取るので、NULLは許されないので、０を登録
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.Percent, 0);
            //JavaScript保存
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.Key, "");
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.ClassId, 0);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.ButtonHeightTitle, nButtonHeightTitle);
			
            //ずれて見えないように初期値で<NLF/>を入れる
            string sOLESadsDescriptorXml = "<NLF CD=\"FA0600\"/>";
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.OLESadsDescriptorXml, sOLESadsDescriptorXml);

            //上下端文言のフォントとサイズ
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.Font, m_nDefaultFont);

            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.BtnWidth, m_nDefaultKeyWidth);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.BtnHeight, m_nDefaultKeyHeiht);
            
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.ButtonHeightKey, m_nDefaultTitleHeiht);

            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.SubFont, m_nDefaultFont);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.SubMainBColor, m_nDefaultBackColor.ToString("X"));
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.SubMainTColor, m_nDefaultTextColor.ToString("X"));
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.SubSubBColor, m_nDefaultSubBackColor.ToString("X"));
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.SubSubTColor, m_nDefaultSubTextColor.ToString("X"));
            //画面グループ、画面タブ名も登録
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.PresetKeyGroupName, listViewGroup.FocusedItem.SubItems[1].Text);
            m_tablePresetKey.SetValue(row, (int)Net4PresetKeyIndex.PresetKeyPageName, listBoxPage.SelectedItem.ToString());

            pnlctrl.m_DataRowKey = row;
            pnlctrl.m_nKeyId = nKeyId;

            pnl.m_DataRow = row;   //業務名按下処理で使う

            // The row is registered in the location's key list and in m_KeyRows before the
            // location's list is re-sorted with DbRowComparer2.
            pnlKeyList.Add(row);

            m_KeyRows.Add(row);

            //並び替え
            pnlKeyList.Sort(new DbRowComparer2(m_tablePresetKey));

            //真ん中のご指定されたキーを選択状態に
            m_SelectRow = row;

            // Values are set on the detached row first; it joins m_datatablePresetKey only here,
            // at the end.
            m_datatablePresetKey.Rows.Add(row);
            //データに変更がなくても全てのキー座標は保存される
            m_bModified = true; 
        }
        /// <summary>
        /// Builds a six-digit cell code, with the column (1-based) in the upper three digits and
        /// the row (1-based) in the lower three. For example, x=40 and y=16 on an 8×8 grid give
        /// "006" + "003", which is 6003.
        /// </summary>
        private int CreateKeyNo(int x, int y, int ngridW, int ngridH)
        {
            string sKeyNo;
            int nKeyNo;

            try
            {
                nKeyNo = x / ngridW + 1;
                string sX = nKeyNo.ToString().PadLeft(3, '0');
                nKeyNo = y / ngridH + 1;
                sKeyNo = nKeyNo.ToString();
                sKeyNo = sKeyNo.PadLeft(3, '0');
                nKeyNo = Convert.ToInt32(sX + sKeyNo);
            }
            catch
            {
                // Any exception, such as a zero grid size, yields key number 0.
                nKeyNo = 0;
            }


            return nKeyNo;




        }
        /// <summary>
        /// Reverses CreateKeyNo into zero-based cell indices. For example, 6003 pads to "006003"
        /// and gives x=5, y=2; a key number of 0 or below gives 0,0.
        /// </summary>
        private void GetKeyNo(int nKeyNo, out int _x, out int _y)
        {
            _x = 0;
            _y = 0;
            if (nKeyNo > 0)
            {
                string s = nKeyNo.ToString().PadLeft(6, '0');
                string sX = s.Substring(0, 3);
                string sY = s.Substring(3);
                _x = Convert.ToInt32(sX) - 1;
                _y = Convert.ToInt32(sY) - 1;
            }
        }

        /// <summary>
        /// Maps the location panel to its panel number (1–8, or 10 for SelfServiceSearch), its
        /// config row, its grid spacing and its currently selected group and page, then sets the
        /// key number and grid on the control.
        /// </summary>
        private void SetKeyProperty(Net4PresetKeyControl net4key, Net4PresetLocationPanel pnls)
        {
            // The 3×3 grid is kept only when the panel's name matches none of the cases below.
            int nGridW = 3;
            int nGridH = 3;

            // The match is on the control's Name string, so renaming a designer panel would break
            // this mapping.
            if (pnls.Name == "panelMain")
            {
                net4key.m_nParentPanel = 1;
                net4key.m_rowConfig = m_rowConfigMain;
                nGridW = m_nGridDotsMainW;
                nGridH = m_nGridDotsMainH;

                net4key.m_nGroupNo = m_nSelectGroup_Main;
                net4key.m_nPageNo = m_nSelectPage_Main;

            }
            if (pnls.Name == "panelRight")
            {
                net4key.m_nParentPanel = 2;
                net4key.m_rowConfig = m_rowConfigRight;
                nGridW = m_nGridDotsRightW;
                nGridH = m_nGridDotsRightH;

                net4key.m_nGroupNo = m_nSelectGroup_Right;
                net4key.m_nPageNo = m_nSelectPage_Right;

            }
            if (pnls.Name == "panelLower")
            {
                net4key.m_nParentPanel = 3;
                net4key.m_rowConfig = m_rowConfigLower;
                nGridW = m_nGridDotsLowerW;
                nGridH = m_nGridDotsLowerH;

                net4key.m_nGroupNo = m_nSelectGroup_Lower;
                net4key.m_nPageNo = m_nSelectPage_Lower;

            }
            if (pnls.Name == "panelFunction")
            {
                net4key.m_nParentPanel = 4;
                net4key.m_rowConfig = m_rowConfigFunction;
                nGridW = m_nGridDotsFunctionW;
                nGridH = m_nGridDotsFunctionH;

                net4key.m_nGroupNo = m_nSelectGroup_Function;
                net4key.m_nPageNo = m_nSelectPage_Function;

            }
            if (pnls.Name == "panelSubTotal")
            {
                net4key.m_nParentPanel = 5;
                net4key.m_rowConfig = m_rowConfigSubTotal;
                nGridW = m_nGridDotsSubTotalW;
                nGridH = m_nGridDotsSubTotalH;

                net4key.m_nGroupNo = m_nSelectGroup_SubTotal;
                net4key.m_nPageNo = m_nSelectPage_SubTotal;

            }
            if (pnls.Name == "panelOperator")
            {
                net4key.m_nParentPanel = 6;
                net4key.m_rowConfig = m_rowConfigOperator;
                nGridW = m_nGridDotsOperatorW;
                nGridH = m_nGridDotsOperatorH;

                net4key.m_nGroupNo = m_nSelectGroup_Operator;
                net4key.m_nPageNo = m_nSelectPage_Operator;

            }
            if (pnls.Name == "panelSelfService")
            {
                net4key.m_nParentPanel = 7;
                net4key.m_rowConfig = m_rowConfigSelfService;
                nGridW = m_nGridDotsSelfServiceW;
                nGridH = m_nGridDotsSelfServiceH;

                net4key.m_nGroupNo = m_nSelectGroup_SelfService;
                net4key.m_nPageNo = m_nSelectPage_SelfService;

            }

            if (pnls.Name == "panelSelfServicePlu")
            {
                net4key.m_nParentPanel = 8;
                net4key.m_rowConfig = m_rowConfigSelfServicePlu;
                nGridW = m_nGridDotsSelfServicePluW;
                nGridH = m_nGridDotsSelfServicePluH;

                net4key.m_nGroupNo = m_nSelectGroup_SelfServicePlu;
                net4key.m_nPageNo = m_nSelectPage_SelfServicePlu;

            }

            if (pnls.Name == "panelSelfServiceSearch")
            {
                net4key.m_nParentPanel = 10;
                net4key.m_rowConfig = m_rowConfigSelfServiceSearch;
                nGridW = m_nGridDotsSelfServiceSearchW;
                nGridH = m_nGridDotsSelfServiceSearchH;

                net4key.m_nGroupNo = m_nSelectGroup_SelfServiceSearch;
                net4key.m_nPageNo = m_nSelectPage_SelfServiceSearch;

            }
            // SetKeyNo runs after the parent panel, group and page have been assigned above.
            net4key.SetKeyNo();
            net4key.SetGridDots(nGridW, nGridH);

        }
        private void panelMain_MouseUp(object sender, MouseEventArgs e)
        {
            // Passes Main's active flag, key lists and grid spacing to the shared release routine.
            DrawMouseUp(panelMain, m_bMainActive, this.arraylistMainKey, this.arraylistMainKeyCtrl, e, m_nGridDotsMainW, m_nGridDotsMainH);
        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // フォーム終了
            this.Close();
            
            return;

        }

        /// <summary>
        /// Unlike the Main panel, this handler detaches the menu only on a right click while the
        /// panel is inactive; every other press, left clicks included, attaches MenuPaste.
        /// </summary>
        private void panelRight_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !m_bRightActive)
            {
                this.panelRight.ContextMenuStrip = null;
            }
            else
            {
                this.panelRight.ContextMenuStrip = MenuPaste;
            }
            DrawMouseDown(e);
        }

        /// <summary>
        /// Forwards the move with the Right panel's active flag.
        /// </summary>
        private void panelRight_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMouseMove(panelRight, m_bRightActive, this.arraylistRightKey, e);
        }

        /// <summary>
        /// Completes a drag on the Right panel using its own key lists and grid spacing.
        /// </summary>
        private void panelRight_MouseUp(object sender, MouseEventArgs e)
        {
            DrawMouseUp(panelRight, m_bRightActive, this.arraylistRightKey, this.arraylistRightKeyCtrl, e, m_nGridDotsRightW, m_nGridDotsRightH);
        }

        /// <summary>
        /// Same menu rule as panelRight_MouseDown, for the Lower panel.
        /// </summary>
        private void panelLower_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !m_bLowerActive)
            {
                this.panelLower.ContextMenuStrip = null;
            }
            else
            {
                this.panelLower.ContextMenuStrip = MenuPaste;
            }
            DrawMouseDown(e);
        }

        /// <summary>
        /// Forwards the move with the Lower panel's active flag.
        /// </summary>
        private void panelLower_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMouseMove(panelLower, m_bLowerActive, this.arraylistLowerKey, e);
        }

        /// <summary>
        /// Completes a drag on the Lower panel using its own key lists and grid spacing.
        /// </summary>
        private void panelLower_MouseUp(object sender, MouseEventArgs e)
        {
            DrawMouseUp(panelLower, m_bLowerActive, this.arraylistLowerKey, this.arraylistLowerKeyCtrl, e, m_nGridDotsLowerW, m_nGridDotsLowerH);
        }

        /// <summary>
        /// Same menu rule as panelRight_MouseDown, for the Function panel.
        /// </summary>
        private void panelFunction_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !m_bFunctionActive)
            {
                this.panelFunction.ContextMenuStrip = null;
            }
            else
            {
                this.panelFunction.ContextMenuStrip = MenuPaste;
            }
            
            DrawMouseDown(e);
        }

        /// <summary>
        /// Forwards the move with the Function panel's active flag.
        /// </summary>
        private void panelFunction_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMouseMove(panelFunction, m_bFunctionActive, this.arraylistFunctionKey, e);
        }

        /// <summary>
        /// Completes a drag on the Function panel using its own key lists and grid spacing.
        /// </summary>
        private void panelFunction_MouseUp(object sender, MouseEventArgs e)
        {
            DrawMouseUp(panelFunction, m_bFunctionActive, this.arraylistFunctionKey, this.arraylistFunctionKeyCtrl, e, m_nGridDotsFunctionW, m_nGridDotsFunctionH);
        }

        /// <summary>
        /// Same menu rule as panelRight_MouseDown, for the SubTotal panel.
        /// </summary>
        private void panelSubTotal_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !m_bSubTotalActive)
            {
                this.panelSubTotal.ContextMenuStrip = null;
            }
            else
            {
                this.panelSubTotal.ContextMenuStrip = MenuPaste;
            }
            DrawMouseDown(e);
        }

        /// <summary>
        /// Forwards the move with the SubTotal panel's active flag.
        /// </summary>
        private void panelSubTotal_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMouseMove(panelSubTotal, m_bSubTotalActive, this.arraylistSubtotalKey, e);
        }

        /// <summary>
        /// Completes a drag on the SubTotal panel using its own key lists and grid spacing.
        /// </summary>
        private void panelSubTotal_MouseUp(object sender, MouseEventArgs e)
        {
            DrawMouseUp(panelSubTotal, m_bSubTotalActive, this.arraylistSubtotalKey, this.arraylistSubtotalKeyCtrl, e, m_nGridDotsSubTotalW, m_nGridDotsSubTotalH);
        }

        /// <summary>
        /// Same menu rule as panelRight_MouseDown, for the Operator panel.
        /// </summary>
        private void panelOperator_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && !m_bOperatorActive)
            {
                this.panelOperator.ContextMenuStrip = null;
            }
            else
            {
                this.panelOperator.ContextMenuStrip = MenuPaste;
            }
            DrawMouseDown(e);
        }

        /// <summary>
        /// Forwards the move with the Operator panel's active flag.
        /// </summary>
        private void panelOperator_MouseMove(object sender, MouseEventArgs e)
        {
            DrawMouseMove(panelOperator, m_bOperatorActive, this.arraylistOperatorKey, e);
        }

        /// <summary>
        /// Completes a drag on the Operator panel using its own key lists and grid spacing.
        /// </summary>
        private void panelOperator_MouseUp(object sender, MouseEventArgs e)
        {
            DrawMouseUp(panelOperator, m_bOperatorActive, this.arraylistOperatorKey, this.arraylistOperatorKeyCtrl, e, m_nGridDotsOperatorW, m_nGridDotsOperatorH);
        }





    }
    #endregion
}
