/*
 * Lays out the PLU edit form for one of three setups: a single price master without WPL5000, a
 * single price master with WPL5000, or several price masters. The choice depends on
 * m_bSinglePriceMaster, m_bIncludeWPL5000 and, for WPL5000, m_nWPLMode. In each setup it removes
 * the tab pages that don't apply and attaches the remaining edit panels to their pages. Each panel
 * is initialised through InitPanel or InitWPLPanel with a field list, a table and a row. It then
 * stacks labelPluSettings and the optional help labels upward from the top of panelPlu or
 * tabControl, whichever sits at the bottom of the client area. Finally it places the price and
 * description group boxes and tabControlDesc relative to the final labelPluSettings position.
 */
using Teltavik.Slp.AppLogic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// PLUデータ登録フォーム
    /// </summary>
    public partial class EditPlu : Form
    {
        /// <summary>
        /// 各コントロールの表示設定
        /// </summary>
        private void RefreshControls()
        {
            // Both label visibilities are set first because every later branch reads them back to
            // decide how many labels to stack and how much height to take away.
            labelZoneHelp.Visible = IsPriceZonesEnabled;
            labelPromotionStatus.Visible = m_bPromotionActive;

            // The font is applied to the tab control, so it affects the tab headers as well as the
            // pages.
            tabControl.Font = new System.Drawing.Font("Tahoma", 8);

            // In single price master mode the PLU fields go either on a bare panel (no WPL5000) or
            // on a trimmed tab control (WPL5000); otherwise the General and Master tabs are used.
            if (m_bSinglePriceMaster)
            {
                if (!m_bIncludeWPL5000)
                {
                    // Swapping tabControl for panelPlu makes panelPlu a direct child of the form,
                    // so the Location values below are in form client coordinates and the panel is
                    // aligned to the form's bottom edge.
                    this.Controls.Remove(tabControl);
                    this.Controls.Add(panelPlu);

                    // This path takes its field list from the setup's PLU fields rather than from
                    // CreateFieldList or CreateWPLFiledList.
                    InitPanel(panelPlu, SlpClient.m_Setup.m_aPluFields.m_aFields, m_tablePlus, m_dataRow);

                    // A content area taller than 170 gets a fixed 163 pixel panel, 18 pixels wider
                    // than the area plus 3. Example: area 300x200 gives a panel of 321x163, with
                    // its top at ClientSize.Height - 176, so its bottom sits 13 pixels above the
                    // form's edge.
                    if (panelPlu.panelArea.Height + 3 > 173)
                    {
                        panelPlu.Size = new Size(panelPlu.panelArea.Width + 3 + 18, 163);
                        panelPlu.Location = new Point(panelPlu.Location.X + 8, this.ClientSize.Height - 173 - 3);
                    }
                    else
                    {
                        // With a short content area the panel wraps it exactly, e.g. area 300x120
                        // gives 303x123. The next line puts its bottom flush with the client area.
                        panelPlu.Size = new Size(panelPlu.panelArea.Width + 3, panelPlu.panelArea.Height + 3);
                        panelPlu.Location = new Point(panelPlu.Location.X, this.ClientSize.Height - panelPlu.Height);
                    }

                    // For Silk, the height computed above is replaced by the space left under
                    // tabControlDesc, which is taken as 240 high to match the fixed height set at
                    // the end. Example: client height 700, tabControlDesc.Top 20, settings label
                    // 15, zone help visible at 15 gives 700 - 260 - 10 - 15 - 15 = 400.
                    if (SlpApp.theApp.m_bIsSilkVersion)
                    {
                        int nHeight = this.ClientSize.Height - (tabControlDesc.Top + 240) - 10
                                      - labelPluSettings.Height
                                      - (labelZoneHelp.Visible ? labelZoneHelp.Height : 0);
                        panelPlu.Height = nHeight;

                        // The panel is re-anchored to the bottom because changing Height leaves
                        // Top unchanged.
                        panelPlu.Location = new Point(panelPlu.Location.X, this.ClientSize.Height - panelPlu.Height);
                    }


                    // Labels are stacked bottom-up: promotion status directly above the panel,
                    // zone help above that, and labelPluSettings on top. Each Top depends on the
                    // label placed before it, so the order of these assignments matters.
                    if (labelZoneHelp.Visible)
                    {
                        if (labelPromotionStatus.Visible)
                        {
                            labelPromotionStatus.Location = new Point(labelPromotionStatus.Location.X, panelPlu.Top - labelPromotionStatus.Height);
                            labelZoneHelp.Location = new Point(labelZoneHelp.Location.X, labelPromotionStatus.Top - labelZoneHelp.Height);
                        }
                        else
                        {
                            // With only the zone help shown, it sits directly on the panel and the
                            // promotion label is left where it is.
                            labelZoneHelp.Location = new Point(labelZoneHelp.Location.X, panelPlu.Top - labelZoneHelp.Height);
                        }

                        labelPluSettings.Location = new Point(labelPluSettings.Location.X, labelZoneHelp.Top - labelPluSettings.Height);
                    }
                    else if (labelPromotionStatus.Visible)
                    {
                        // With only the promotion label shown, the zone help label keeps its
                        // position because it is hidden.
                        labelPromotionStatus.Location = new Point(labelPromotionStatus.Location.X, panelPlu.Top - labelPromotionStatus.Height);
                        labelPluSettings.Location = new Point(labelPluSettings.Location.X, labelPromotionStatus.Top - labelPluSettings.Height);
                    }
                    else
                    {
                        // With no help labels, the settings label gets an extra 7 pixel gap above
                        // the panel, a gap the stacked cases don't have.
                        labelPluSettings.Location = new Point(labelPluSettings.Location.X, panelPlu.Top - labelPluSettings.Height - 7);
                    }
                }
                else  // m_bIncludeWPL5000
                {
                    //非該当のTabPageを削除
                    tabControl.TabPages.Remove(tabMaster1);
                    // The five Master tab pages are dropped because in this mode price data is
                    // shown on the WPL pages instead.
                    tabControl.TabPages.Remove(tabMaster2);
                    tabControl.TabPages.Remove(tabMaster3);
                    tabControl.TabPages.Remove(tabMaster4);
                    tabControl.TabPages.Remove(tabMaster5);
                    // CreateWPLFiledList is called before any of the field lists used below. It
                    // must stay ahead of the InitPanel and InitWPLPanel calls in this branch.
                    CreateWPLFiledList();
                    InitPanel(panelPlu, m_aGeneralFields, m_tablePlus, m_dataRow);
                    //タブ位置を調整
                    panelPlu.Size = new Size(panelPlu.Size.Width + 15, 130);
                    // The tab control is made 16 pixels wider and 55 taller than the 130 pixel
                    // panel, then bottom-aligned to the client area.
                    tabControl.Width = panelPlu.Width + 16;
                    tabControl.Height = panelPlu.Height + 55;
                    tabControl.Location = new Point(tabControl.Location.X, ClientSize.Height - tabControl.Height);
                    // This is a provisional position 40 pixels above the tabs, used by the group
                    // and description layout just below. The label is moved flush to the tabs at
                    // the end of this branch.
                    labelPluSettings.Location = new Point(labelPluSettings.Location.X, tabControl.Top - labelPluSettings.Height - 40);
                    //詳細テキストの調整
                    descTextBox1.Size = new Size(descTextBox1.Size.Width, panelDesc1.Bottom - descTextBox1.Top);
                    // groupUsePrice sits 5 pixels above the settings label, and groupUseDesc sits
                    // directly above groupUsePrice. Both are measured from the label's current
                    // Top.
                    groupUsePrice.Location = new Point(groupUsePrice.Location.X, labelPluSettings.Top - groupUsePrice.Height - 5);
                    groupUseDesc.Location = new Point(groupUseDesc.Location.X, labelPluSettings.Top - groupUsePrice.Height - groupUseDesc.Height - 5);
                    // The height grows by the gap so that tabControlDesc ends 10 pixels above the
                    // label. Example: Bottom 300 and label Top 350 add 40 to the height, giving a
                    // Bottom of 340.
                    tabControlDesc.Size = new Size(tabControlDesc.Size.Width, tabControlDesc.Size.Height + labelPluSettings.Top - tabControlDesc.Bottom - 10);
                    // m_nWPLMode selects the page set. PLUMASTER keeps up to four delivery pages
                    // and price pages 2–5, WPL5000 keeps only the first delivery page, and
                    // PRICEMASTER keeps price pages 2–15 with no delivery pages.
                    if (m_nWPLMode == WPLMode.PLUMASTER)
                    {
                        //非該当のTabPageを削除
                        tabControl.TabPages.Remove(WPLPrice6);
                        tabControl.TabPages.Remove(WPLPrice7);
                        tabControl.TabPages.Remove(WPLPrice8);
                        tabControl.TabPages.Remove(WPLPrice9);
                        tabControl.TabPages.Remove(WPLPrice10);
                        tabControl.TabPages.Remove(WPLPrice11);
                        tabControl.TabPages.Remove(WPLPrice12);
                        tabControl.TabPages.Remove(WPLPrice13);
                        tabControl.TabPages.Remove(WPLPrice14);
                        tabControl.TabPages.Remove(WPLPrice15);
                        //Deliveryパネル処理
                        tabDelivery1.Controls.Add(m_panelDelivery1);
                        // The first delivery page is bound to the same m_tablePlus and m_dataRow
                        // as the main PLU record. Later delivery pages use their own table and row
                        // pairs.
                        InitWPLPanel(m_panelDelivery1, m_aWPLDeliveryFields, m_tablePlus, m_dataRow);

                        // m_nWPLDeliveryTruckRec sets how many delivery pages stay. Example: a
                        // value of 3 passes the >1 and >2 tests and fails >3, so tabDelivery2 and
                        // tabDelivery3 get panels and tabDelivery4 is removed. Values of 1 or less
                        // keep only tabDelivery1, and values above 4 still stop at four pages.
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 1)
                        {
                            tabDelivery2.Controls.Add(m_panelDelivery2);
                            InitWPLPanel(m_panelDelivery2, m_aWPLDeliveryFields, m_tableWPLDelivery2, m_WPLrowDelivery2);
                        }
                        else
                        { tabControl.TabPages.Remove(tabDelivery2); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 2)
                        {
                            tabDelivery3.Controls.Add(m_panelDelivery3);
                            InitWPLPanel(m_panelDelivery3, m_aWPLDeliveryFields, m_tableWPLDelivery3, m_WPLrowDelivery3);
                        }
                        else
                        { tabControl.TabPages.Remove(tabDelivery3); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 3)
                        {
                            tabDelivery4.Controls.Add(m_panelDelivery4);
                            InitWPLPanel(m_panelDelivery4, m_aWPLDeliveryFields, m_tableWPLDelivery4, m_WPLrowDelivery4);
                        }
                        else
                        { tabControl.TabPages.Remove(tabDelivery4); }

                        //Priceパネル処理
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 1)
                        {
                            // m_nWPLPriceMasterRec works the same way for price pages. A value N
                            // keeps WPLPrice2 through WPLPriceN, capped at WPLPrice5 in this mode
                            // because pages 6–15 were already removed above.
                            WPLPrice2.Controls.Add(m_panelWPLPrice2);
                            InitWPLPanel(m_panelWPLPrice2, m_aWPLPriceFields, m_tableWPLPrice2, m_WPLrowPrice2);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice2); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 2)
                        {
                            WPLPrice3.Controls.Add(m_panelWPLPrice3);
                            InitWPLPanel(m_panelWPLPrice3, m_aWPLPriceFields, m_tableWPLPrice3, m_WPLrowPrice3);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice3); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 3)
                        {
                            WPLPrice4.Controls.Add(m_panelWPLPrice4);
                            InitWPLPanel(m_panelWPLPrice4, m_aWPLPriceFields, m_tableWPLPrice4, m_WPLrowPrice4);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice4); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 4)
                        {
                            WPLPrice5.Controls.Add(m_panelWPLPrice5);
                            InitWPLPanel(m_panelWPLPrice5, m_aWPLPriceFields, m_tableWPLPrice5, m_WPLrowPrice5);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice5); }
                    }
                    // WPL5000 strips every extra delivery page and every WPL price page, leaving
                    // one delivery page tied to the main PLU row.
                    if (m_nWPLMode == WPLMode.WPL5000)
                    {
                        //非該当のTabPageを削除
                        tabControl.TabPages.Remove(tabDelivery2);
                        tabControl.TabPages.Remove(tabDelivery3);
                        tabControl.TabPages.Remove(tabDelivery4);
                        tabControl.TabPages.Remove(WPLPrice2);
                        tabControl.TabPages.Remove(WPLPrice3);
                        tabControl.TabPages.Remove(WPLPrice4);
                        tabControl.TabPages.Remove(WPLPrice5);
                        tabControl.TabPages.Remove(WPLPrice6);
                        tabControl.TabPages.Remove(WPLPrice7);
                        tabControl.TabPages.Remove(WPLPrice8);
                        tabControl.TabPages.Remove(WPLPrice9);
                        tabControl.TabPages.Remove(WPLPrice10);
                        tabControl.TabPages.Remove(WPLPrice11);
                        tabControl.TabPages.Remove(WPLPrice12);
                        tabControl.TabPages.Remove(WPLPrice13);
                        tabControl.TabPages.Remove(WPLPrice14);
                        tabControl.TabPages.Remove(WPLPrice15);
                        //Deliveryパネル処理
                        tabDelivery1.Controls.Add(m_panelDelivery1);
                        InitWPLPanel(m_panelDelivery1, m_aWPLDeliveryFields, m_tablePlus, m_dataRow);
                    }
                    // Price master mode removes every delivery page. Price pages follow
                    // m_nWPLPriceMasterRec up to WPLPrice15, e.g. a value of 7 keeps
                    // WPLPrice2–WPLPrice7 and removes WPLPrice8–WPLPrice15.
                    if (m_nWPLMode == WPLMode.PRICEMASTER)
                    {
                        //非該当のTabPageを削除
                        tabControl.TabPages.Remove(tabDelivery1);
                        tabControl.TabPages.Remove(tabDelivery2);
                        tabControl.TabPages.Remove(tabDelivery3);
                        tabControl.TabPages.Remove(tabDelivery4);      //Priceパネル処理
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 1)
                        {
                            InitWPLPanel(m_panelWPLPrice2, m_aWPLPriceFields, m_tableWPLPrice2, m_WPLrowPrice2);
                            WPLPrice2.Controls.Add(m_panelWPLPrice2);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice2); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 2)
                        {
                            WPLPrice3.Controls.Add(m_panelWPLPrice3);
                            InitWPLPanel(m_panelWPLPrice3, m_aWPLPriceFields, m_tableWPLPrice3, m_WPLrowPrice3);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice3); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 3)
                        {
                            WPLPrice4.Controls.Add(m_panelWPLPrice4);
                            InitWPLPanel(m_panelWPLPrice4, m_aWPLPriceFields, m_tableWPLPrice4, m_WPLrowPrice4);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice4); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 4)
                        {
                            WPLPrice5.Controls.Add(m_panelWPLPrice5);
                            InitWPLPanel(m_panelWPLPrice5, m_aWPLPriceFields, m_tableWPLPrice5, m_WPLrowPrice5);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice5); }

                        // Pages 6–15 exist only in this mode; the other modes remove them
                        // unconditionally.
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 5)
                        {
                            WPLPrice6.Controls.Add(m_panelWPLPrice6);
                            InitWPLPanel(m_panelWPLPrice6, m_aWPLPriceFields, m_tableWPLPrice6, m_WPLrowPrice6);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice6); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 6)
                        {
                            WPLPrice7.Controls.Add(m_panelWPLPrice7);
                            InitWPLPanel(m_panelWPLPrice7, m_aWPLPriceFields, m_tableWPLPrice7, m_WPLrowPrice7);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice7); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 7)
                        {
                            WPLPrice8.Controls.Add(m_panelWPLPrice8);
                            InitWPLPanel(m_panelWPLPrice8, m_aWPLPriceFields, m_tableWPLPrice8, m_WPLrowPrice8);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice8); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 8)
                        {
                            WPLPrice9.Controls.Add(m_panelWPLPrice9);
                            InitWPLPanel(m_panelWPLPrice9, m_aWPLPriceFields, m_tableWPLPrice9, m_WPLrowPrice9);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice9); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 9)
                        {
                            WPLPrice10.Controls.Add(m_panelWPLPrice10);
                            InitWPLPanel(m_panelWPLPrice10, m_aWPLPriceFields, m_tableWPLPrice10, m_WPLrowPrice10);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice10); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 10)
                        {
                            WPLPrice11.Controls.Add(m_panelWPLPrice11);
                            InitWPLPanel(m_panelWPLPrice11, m_aWPLPriceFields, m_tableWPLPrice11, m_WPLrowPrice11);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice11); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 11)
                        {
                            WPLPrice12.Controls.Add(m_panelWPLPrice12);
                            InitWPLPanel(m_panelWPLPrice12, m_aWPLPriceFields, m_tableWPLPrice12, m_WPLrowPrice12);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice12); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 12)
                        {
                            WPLPrice13.Controls.Add(m_panelWPLPrice13);
                            InitWPLPanel(m_panelWPLPrice13, m_aWPLPriceFields, m_tableWPLPrice13, m_WPLrowPrice13);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice13); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 13)
                        {
                            WPLPrice14.Controls.Add(m_panelWPLPrice14);
                            InitWPLPanel(m_panelWPLPrice14, m_aWPLPriceFields, m_tableWPLPrice14, m_WPLrowPrice14);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice14); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 14)
                        {
                            WPLPrice15.Controls.Add(m_panelWPLPrice15);
                            InitWPLPanel(m_panelWPLPrice15, m_aWPLPriceFields, m_tableWPLPrice15, m_WPLrowPrice15);
                        }
                        else
                        { tabControl.TabPages.Remove(WPLPrice15); }
                    }
                    // panelPlu ends at the stored field-edit coordinates, replacing any location
                    // set earlier in this branch.
                    panelPlu.Location = new Point(m_nFieldEditPanel_X, m_nFieldEditPanel_Y);
                    // This replaces the provisional 40 pixel gap with a flush position directly
                    // above the tab control.
                    labelPluSettings.Location = new Point(labelPluSettings.Location.X, tabControl.Top - labelPluSettings.Height);
                }
            }
            else
            {    // not single price master
                // With several price masters the WPL price pages 2–15 are always removed, since
                // prices are edited on tabMaster1–tabMaster5 instead.
                tabControl.TabPages.Remove(WPLPrice2);
                tabControl.TabPages.Remove(WPLPrice3);
                tabControl.TabPages.Remove(WPLPrice4);
                tabControl.TabPages.Remove(WPLPrice5);
                tabControl.TabPages.Remove(WPLPrice6);
                tabControl.TabPages.Remove(WPLPrice7);
                tabControl.TabPages.Remove(WPLPrice8);
                tabControl.TabPages.Remove(WPLPrice9);
                tabControl.TabPages.Remove(WPLPrice10);
                tabControl.TabPages.Remove(WPLPrice11);
                tabControl.TabPages.Remove(WPLPrice12);
                tabControl.TabPages.Remove(WPLPrice13);
                tabControl.TabPages.Remove(WPLPrice14);
                tabControl.TabPages.Remove(WPLPrice15);
                if (m_bIncludeWPL5000)
                {   //WPL5000はDeliveryを表示
                    // CreateWPLFiledList fills nothing that the later CreateFieldList call relies
                    // on here. It is only needed before the delivery panels below use
                    // m_aWPLDeliveryFields.
                    CreateWPLFiledList();
                    if (m_nWPLMode == WPLMode.PLUMASTER)
                    {
                        //Deliveryパネル処理
                        tabDelivery1.Controls.Add(m_panelDelivery1);
                        // As in the single master path, the first delivery page edits the main PLU
                        // row, and pages 2–4 appear only when m_nWPLDeliveryTruckRec exceeds 1, 2
                        // and 3.
                        InitWPLPanel(m_panelDelivery1, m_aWPLDeliveryFields, m_tablePlus, m_dataRow);

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 1)
                        {
                            tabDelivery2.Controls.Add(m_panelDelivery2);
                            InitWPLPanel(m_panelDelivery2, m_aWPLDeliveryFields, m_tableWPLDelivery2, m_WPLrowDelivery2);
                        }
                        else
                        { tabControl.TabPages.Remove(tabDelivery2); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 2)
                        {
                            tabDelivery3.Controls.Add(m_panelDelivery3);
                            InitWPLPanel(m_panelDelivery3, m_aWPLDeliveryFields, m_tableWPLDelivery3, m_WPLrowDelivery3);
                        }
                        else
                        { tabControl.TabPages.Remove(tabDelivery3); }

                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 3)
                        {
                            tabDelivery4.Controls.Add(m_panelDelivery4);
                            InitWPLPanel(m_panelDelivery4, m_aWPLDeliveryFields, m_tableWPLDelivery4, m_WPLrowDelivery4);
                        }
                        else
                        { tabControl.TabPages.Remove(tabDelivery4); }
                    }                     //非該当のTabPageを削除
                    // WPL5000 keeps just the first delivery page, bound to the main PLU row.
                    if (m_nWPLMode == WPLMode.WPL5000)
                    {
                        tabControl.TabPages.Remove(tabDelivery2);
                        tabControl.TabPages.Remove(tabDelivery3);
                        tabControl.TabPages.Remove(tabDelivery4);
                        //Deliveryパネル処理
                        tabDelivery1.Controls.Add(m_panelDelivery1);
                        InitWPLPanel(m_panelDelivery1, m_aWPLDeliveryFields, m_tablePlus, m_dataRow);
                    }
                }
                else
                {   //非WPLの場合はGeneral/Master表示（一般シリーズ）
                    //非該当のTabPageを削除
                    tabControl.TabPages.Remove(tabDelivery1);
                    // Without WPL5000 none of the four delivery pages apply.
                    tabControl.TabPages.Remove(tabDelivery2);
                    tabControl.TabPages.Remove(tabDelivery3);
                    tabControl.TabPages.Remove(tabDelivery4);

                    panelPlu.Location = new Point(m_nFieldEditPanel_X, m_nFieldEditPanel_Y);      // 新UIのPLU編集フィールドのx,y座標

                }

                // The panel size comes from m_nPanelSize_Width, and its inner area is 30 pixels
                // narrower than the panel. Example: a width of 400 gives a 415x130 panel with a
                // 385 pixel wide area.
                panelPlu.Size = new Size(m_nPanelSize_Width + 15, 130);
                panelPlu.panelArea.Width = m_nPanelSize_Width - 15;

                // When any help label is shown, the panel is made 5 pixels wider and 5 shorter
                // (420x125 in the example above) to leave room for the labels.
                if (labelZoneHelp.Visible || labelPromotionStatus.Visible)
                {
                    panelPlu.Size = new Size(panelPlu.Size.Width + 5, 125);
                }

                // CreateFieldList runs before the InitPanel calls that take m_aGeneralFields,
                // m_aNotGeneralFields and m_aPriceFields. The price panels are attached to their
                // Master pages first, then initialised.
                CreateFieldList();
                tabMaster1.Controls.Add(m_panelPrice1);
                tabMaster2.Controls.Add(m_panelPrice2);
                tabMaster3.Controls.Add(m_panelPrice3);
                tabMaster4.Controls.Add(m_panelPrice4);
                tabMaster5.Controls.Add(m_panelPrice5);

                InitPanel(panelPlu, m_aGeneralFields, m_tablePlus, m_dataRow);
                // The first price panel shares m_tablePlus and m_dataRow with the General panel,
                // while price panels 2–5 each use their own table and row pair.
                InitPanel(m_panelPrice1, m_aNotGeneralFields, m_tablePlus, m_dataRow);
                InitPanel(m_panelPrice2, m_aPriceFields, m_tablePrice2, m_rowPrice2);
                InitPanel(m_panelPrice3, m_aPriceFields, m_tablePrice3, m_rowPrice3);
                InitPanel(m_panelPrice4, m_aPriceFields, m_tablePrice4, m_rowPrice4);
                InitPanel(m_panelPrice5, m_aPriceFields, m_tablePrice5, m_rowPrice5);

                // Silk sizes the panels to the remaining height. Example: client height 700,
                // tabControlDesc.Top 20, groupUsePrice 50, settings label 15, zone help 15 gives
                // 700 - 260 - 50 - 15 - 15 - 30 = 330. All five price panels are set to the same
                // height so the tab pages match.
                if (SlpApp.theApp.m_bIsSilkVersion)
                {
                    int nHeight = this.ClientSize.Height - (tabControlDesc.Top + 240) - groupUsePrice.Height
                                  - labelPluSettings.Height
                                  - (labelZoneHelp.Visible ? labelZoneHelp.Height : 0)
                                  - 30;
                    panelPlu.Height = nHeight;
                    m_panelPrice1.Height = panelPlu.Height;
                    m_panelPrice2.Height = panelPlu.Height;
                    m_panelPrice3.Height = panelPlu.Height;
                    m_panelPrice4.Height = panelPlu.Height;
                    m_panelPrice5.Height = panelPlu.Height;
                }

                tabControl.Width = panelPlu.Width + 16;
                // The tab control is 40 pixels taller than the taller of panelPlu and the first
                // price panel, e.g. 330 and 300 give 370, and is then bottom-aligned.
                tabControl.Height = (panelPlu.Height > m_panelPrice1.Height ? panelPlu.Height : m_panelPrice1.Height) + 40;
                tabControl.Location = new Point(tabControl.Location.X, ClientSize.Height - tabControl.Height);


                panelPlu.Location = new Point(m_nFieldEditPanel_X, m_nFieldEditPanel_Y);      // 新UIのPLU編集フィールドのx,y座標


                // The labels stack upward from the tab control in the same order as the single
                // master layout. Whenever a help label shows, the tab width is trimmed to the
                // panel width plus 11 instead of plus 16.
                if (labelZoneHelp.Visible)
                {
                    if (labelPromotionStatus.Visible)
                    {
                        // ゾーンとプロモーションのヘルプ表示
                        tabControl.Width = panelPlu.Width + 11;
                        labelPromotionStatus.Location = new Point(labelPromotionStatus.Location.X, tabControl.Top - labelPromotionStatus.Height);
                        labelZoneHelp.Location = new Point(labelZoneHelp.Location.X, labelPromotionStatus.Top - labelZoneHelp.Height);
                        labelPluSettings.Location = new Point(labelPluSettings.Location.X, labelZoneHelp.Top - labelPluSettings.Height);
                    }
                    else
                    {
                        // ゾーンのヘルプ表示
                        tabControl.Width = panelPlu.Width + 11;
                        labelZoneHelp.Location = new Point(labelZoneHelp.Location.X, tabControl.Top - labelZoneHelp.Height);
                        labelPluSettings.Location = new Point(labelPluSettings.Location.X, labelZoneHelp.Top - labelPluSettings.Height);
                    }

                    // panelPlu's position is reapplied after the label layout, so it stays at the
                    // stored coordinates in every case.
                    panelPlu.Location = new Point(m_nFieldEditPanel_X, m_nFieldEditPanel_Y);      // 新UIのPLU編集フィールドのx,y座標
                }
                else if (labelPromotionStatus.Visible)
                {
                    // プロモーションのヘルプ表示
                    tabControl.Width = panelPlu.Width + 11;
                    labelPromotionStatus.Location = new Point(labelPromotionStatus.Location.X, tabControl.Top - labelPromotionStatus.Height);
                    labelPluSettings.Location = new Point(labelPluSettings.Location.X, labelPromotionStatus.Top - labelPluSettings.Height);

                    panelPlu.Location = new Point(m_nFieldEditPanel_X, m_nFieldEditPanel_Y);      // 新UIのPLU編集フィールドのx,y座標
                }
                else
                {
                    // With no help labels, the settings label sits flush on the tabs and the 16
                    // pixel wider tab control is kept.
                    labelPluSettings.Location = new Point(labelPluSettings.Location.X, tabControl.Top - labelPluSettings.Height);
                }

                // Focus is put on the General tab so it is the active page when the form opens in
                // this mode.
                tabGeneral.Focus();		// not single price master
            } // not single price master


            // The first description box is stretched so its bottom meets the bottom of panelDesc1.
            descTextBox1.Size = new Size(descTextBox1.Size.Width, panelDesc1.Bottom - descTextBox1.Top);

            // These run after every branch has placed labelPluSettings for the last time, so the
            // group boxes follow its final position: groupUsePrice 5 pixels above it, groupUseDesc
            // directly above groupUsePrice.
            groupUsePrice.Location = new Point(groupUsePrice.Location.X, labelPluSettings.Top - groupUsePrice.Height - 5);
            groupUseDesc.Location = new Point(groupUseDesc.Location.X, labelPluSettings.Top - groupUsePrice.Height - groupUseDesc.Height - 5);

            // The fixed Silk height of 240 matches the 240 assumed in the Silk panel-height
            // formulas above, so a change here must be made there as well.
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                tabControlDesc.Height = 240;                        // Silkの場合 240で固定。
            }
            else
                tabControlDesc.Size = new Size(tabControlDesc.Size.Width, tabControlDesc.Size.Height + labelPluSettings.Top - tabControlDesc.Bottom - 10);

            // 複数コメントの場合のサイズ指定
            if (m_bMultiDesc)
            {
                // Description boxes 2–5 are resized only when several descriptions are enabled,
                // each one reaching the bottom of its own panel.
                descTextBox2.Size = new Size(descTextBox2.Size.Width, panelDesc2.Bottom - descTextBox2.Top);
                descTextBox3.Size = new Size(descTextBox3.Size.Width, panelDesc3.Bottom - descTextBox3.Top);
                descTextBox4.Size = new Size(descTextBox4.Size.Width, panelDesc4.Bottom - descTextBox4.Top);
                descTextBox5.Size = new Size(descTextBox5.Size.Width, panelDesc5.Bottom - descTextBox5.Top);
            }

            // パネルの背景色を一段灰色にする
            panelPlu.BackColor = Color.WhiteSmoke;
        }
    }
}
