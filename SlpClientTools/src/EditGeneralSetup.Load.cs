/*
 * Fills the general-setup edit dialog from m_GeneralSetup when the form loads, and lets the user
 * add or remove price-zone field ids. The load handler copies stored values into controls and
 * builds combo and checked-list items by looping over enum ranges. Where items are filtered
 * through ClientUtils availability checks, the shown ids are recorded in parallel m_nVisible…List
 * fields, so a list position can be mapped back to its enum id. It then hides controls and removes
 * tab pages according to the Silk or Lite edition flags, the country, the customer code and
 * feature settings. The two price-zone buttons edit m_aPriceZoneFields and then rebuild the view
 * through RefreshFieldIdList.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditGeneralSetup : FormEx
    {
        /// <summary>
        /// Order matters here: every combo is filled before its SelectedIndex is set, because in
        /// WinForms an index outside the item count throws ArgumentOutOfRangeException. Handlers
        /// attached further down are not fired by the values set before them.
        /// </summary>
        private void EditGeneralSetup_Load(object sender, EventArgs e)
        {
            numTextBoxLogKeepDays.NumValue = m_GeneralSetup.m_nEventLogKeepDays;
            // The cast uses the enum value directly as the combo index, so the designer's item
            // order must match the enum order.
            comboLogLevel.SelectedIndex = (int)m_GeneralSetup.m_nEventLogLevel;

            // The size is stored in bytes and shown in kilobytes with integer division, so
            // 1,048,576 shows as 1024 and 1500 shows as 1, with the remainder dropped.
            numTextBoxMaxCommsLogSize.NumValue = m_GeneralSetup.m_nMaxCommsLogSize / 1024; // Kbytes

            numTextBoxMaxPlu.NumValue = m_GeneralSetup.m_nMaxPluNo;
            numTextBoxMaxStore.NumValue = m_GeneralSetup.m_nMaxStoreNo;
            numTextBoxMaxCamp.NumValue = m_GeneralSetup.m_nMaxCampNo;
            numTextBoxMaxScroll.NumValue = m_GeneralSetup.m_nMaxScrollMsgNo;
            numTextBoxMaxExMsg.NumValue = m_GeneralSetup.m_nNumExMsgDigits;

            // Scale Check
            checkBoxScaleCheck.Checked = m_GeneralSetup.m_bCheckScaleStatus;
            // NumericUpDown.Value throws ArgumentOutOfRangeException if the stored time lies
            // outside the control's Minimum and Maximum.
            numericUpDown.Value = m_GeneralSetup.m_nCheckScaleTime;

            // Server Port
            numTextBoxRecPortNo.NumValue = m_GeneralSetup.m_nServerPortNo;
            numTextBoxPluLineNo.NumValue = m_GeneralSetup.m_nPluLineNo;
            numTextRecvTimeout.NumValue = m_GeneralSetup.m_nScaleReplyTimeout;
            numTextOsSplitSize.NumValue = m_GeneralSetup.m_nOsPackageSplitSize;

            // Product Image
            if (m_GeneralSetup.m_nDisPlayImageIndex == 0)
            {
                // Index values 0 to 4 select, in order, the Uni7, Sr, Net4, Uni8 and Uni10 radio
                // buttons, and each branch sets all five explicitly. A value outside 0–4 matches
                // no branch and leaves the radios in their designer state.
                radioUni7Image.Checked = true;
                radioSrImage.Checked = false;
                radioNet4Image.Checked = false;
                radioUni8Image.Checked = false;
                radioUni10Image.Checked = false;
            }
            else if (m_GeneralSetup.m_nDisPlayImageIndex == 1)
            {
                radioUni7Image.Checked = false;
                radioSrImage.Checked = true;
                radioNet4Image.Checked = false;
                radioUni8Image.Checked = false;
                radioUni10Image.Checked = false;
            }
            else if (m_GeneralSetup.m_nDisPlayImageIndex == 2)
            {
                radioUni7Image.Checked = false;
                radioSrImage.Checked = false;
                radioNet4Image.Checked = true;
                radioUni8Image.Checked = false;
                radioUni10Image.Checked = false;
            }
            else if (m_GeneralSetup.m_nDisPlayImageIndex == 3)
            {
                radioUni7Image.Checked = false;
                radioSrImage.Checked = false;
                radioNet4Image.Checked = false;
                radioUni8Image.Checked = true;
                radioUni10Image.Checked = false;
            }
            else if (m_GeneralSetup.m_nDisPlayImageIndex == 4)
            {
                radioUni7Image.Checked = false;
                radioSrImage.Checked = false;
                radioNet4Image.Checked = false;
                radioUni8Image.Checked = false;
                radioUni10Image.Checked = true;
            }

            textCustomerCode.Text = m_GeneralSetup.m_sCustomerCode;

            //Font
            m_sDialogFont = m_GeneralSetup.m_sDefaultFont;

            //Country
            for (int i=0; i<(int)SlpCountryVersion.UpperLimit; ++i) 
            {
                // The loop starts at 0 and has no filter, so the combo index equals the country
                // enum value, which the assignment below relies on.
                comboBoxCountry.Items.Add(SlpUtils.GetCountryName((SlpCountryVersion)i));
            }
            comboBoxCountry.SelectedIndex = (int)m_GeneralSetup.m_nCountryVersion;

            //System
            for (int i=0; i<(int)SlpScaleModel.UpperLimit; ++i)
            {
                // Only available models are listed, so a combo index is not the enum value.
                // m_nVisibleScaleModelList holds the mapping: with models 0 and 2 available and
                // default model 2, IndexOf returns 1.
                if (ClientUtils.IsAvailableScaleModel((SlpScaleModel)i))
                {
                    m_nVisibleScaleModelList.Add((SlpScaleModel)i);
                    comboBoxModel.Items.Add(SlpUtils.GetScaleModelName((SlpScaleModel)i));
                }
            }
            if (m_nVisibleScaleModelList.Contains(m_GeneralSetup.m_nDefaultScaleModel))
            {
                comboBoxModel.SelectedIndex = m_nVisibleScaleModelList.IndexOf(m_GeneralSetup.m_nDefaultScaleModel);
            }
            else
            {
                // When the stored default model is not among the visible ones, the first visible
                // model is selected instead.
                comboBoxModel.SelectedIndex = 0;
            }

            
            //General
            for (int i=1; i<(int)SlpSettingId.UpperLimit; ++i) 
            {
                // The loop starts at 1, so setting id 0 is never listed. m_nVisibleSettingList
                // maps checked-list positions back to setting ids, because unavailable ids leave
                // gaps.
                if (ClientUtils.IsAvailableSetting((SlpSettingId)i))
                {
                    m_nVisibleSettingList.Add((SlpSettingId)i);
                    checkedListBoxGeneral.Items.Add(m_GeneralSetup.m_aSettings.GetTitle(i), m_GeneralSetup.m_aSettings.GetSetting(i));
                }
            }
            // Snapshots settings 60 and 71 as they were loaded, in separate fields, before the
            // user can toggle them in the checked list.
            m_bOldEnablePricerEsl=m_GeneralSetup.m_aSettings.GetSetting(60);
            m_bOldExportIz7000TranDataToCsv = m_GeneralSetup.m_aSettings.GetSetting(71);

            // PLU Search
            for (int i = (int)SlpSrcSettingId.AllData; i < (int)SlpSrcSettingId.UpperLimit; ++i)
            {
                // There is no availability filter or visible-id list here, so item position equals
                // id minus AllData.
                checkedListBoxPluSearch.Items.Add(m_GeneralSetup.m_aPluSrcSettings.GetTitle(i), m_GeneralSetup.m_aPluSrcSettings.GetSetting(i));
            }

            //Operation
            for (int i = (int)SlpOperationId.PluAll; i < (int)SlpOperationId.UpperLimit; ++i)
            {
                // StoreMsgAll is always excluded, and then the availability check applies.
                // m_nVisibleOperationList maps list positions to operation ids.
                if (i != (int)SlpOperationId.StoreMsgAll)
                {
                    if (ClientUtils.IsAvailableOperation((SlpOperationId)i))
                    {
                        m_nVisibleOperationList.Add((SlpOperationId)i);
                        listBoxOperations.Items.Add(m_GeneralSetup.m_aOperationPermissions.GetTitle(i), m_GeneralSetup.m_aOperationPermissions.GetSetting(i));
                    }
                }
            }

            //Data
            for (int i = (int)SlpDataTableId.PluAll; i < (int)SlpDataTableId.UpperLimit; ++i)
            {
                if (ClientUtils.IsAvailableDataTable((SlpDataTableId)i))
                {
                    string sTableName = SlpUtils.GetSlpDataTableName((SlpDataTableId)i);
                    // Tables with an empty name are never listed.
                    if (sTableName != "")
                    {
                        // NutritionNz and NutritionSa are left out only when their name equals the
                        // localized "Nutrition" title. With any other name they are listed like
                        // other tables.
                        if (!(sTableName == ResourceManage.GetString("Nutrition") && i == (int)SlpDataTableId.NutritionNz))
                        {
                            if (!(sTableName == ResourceManage.GetString("Nutrition") && i == (int)SlpDataTableId.NutritionSa))
                            {
                                m_nVisibleDataTableList.Add((SlpDataTableId)i);
                                listBoxTables.Items.Add(sTableName, m_GeneralSetup.m_aDataPermissions.GetSetting(i));
                            }
                        }
                    }
                }
            }

            // Reports
            for (int i = (int)SlpReportId.PluLabel; i < (int)SlpReportId.UpperLimit; ++i)
            {
                if (ClientUtils.IsAvailableReports((SlpReportId)i))
                {
                    m_nVisibleReportList.Add((SlpReportId)i);
                    // m_nVisibleReportList maps list positions back to report ids, because
                    // unavailable reports leave gaps.
                    listBoxReports.Items.Add(ResourceManage.RemoveAndItem(m_GeneralSetup.m_aReportPermissions.GetTitle(i)), m_GeneralSetup.m_aReportPermissions.GetSetting(i));
                }
            }

            // Rebuilds the zone field list view from m_aPriceZoneFields. The add and remove
            // handlers below call it again after each change.
            RefreshFieldIdList();
            selectionListPriceZones.RefreshItems();

            // Reads the flag from the application-wide setup rather than from m_GeneralSetup. When
            // it is off, the group label and button are hidden and the list height is pinned at
            // 260 by setting the minimum, the maximum and the height, so layout cannot resize it.
            if (!Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.InitializeGroupSettings))
            {
                labelTitleEx9.Visible=false;
                buttonZoneGroup.Visible=false;
                listViewZoneFields.MaximumSize=new Size(listViewZoneFields.Width, 260);
                listViewZoneFields.MinimumSize=new Size(listViewZoneFields.Width, 260);
                listViewZoneFields.Height=260;
            }

            // The POS file path is shown and filled only when IsPosFeed is set; otherwise both
            // controls are hidden and the text is not loaded.
            if (SlpUtils.IsPosFeed)
            {
                this.textPosFilePath.Visible = true;
                this.labelPosFilePath.Visible = true;

                this.textPosFilePath.Text = m_GeneralSetup.m_sFsAuckPosFileName;

            }
            else
            {
                this.textPosFilePath.Visible = false;
                this.labelPosFilePath.Visible = false;
            }

            numTextBoxScaleRefreshInterval.NumValue = m_GeneralSetup.m_nScaleListRefreshInterval;

            checkBoxUseNutrition.Checked = m_GeneralSetup.m_bUseNutrition;
            checkBoxUseMsg28.Checked = m_GeneralSetup.m_bUseMsg28forXT;

            checkBoxPrintHead.Checked = m_GeneralSetup.m_bIncrHeadSts;

            numTextBoxJournalKeepDays.NumValue = m_GeneralSetup.m_nServiceJournalKeepDays;

            // Weigh-In-Version
            textCurrency.Text = m_GeneralSetup.m_sCurrency;
            textVAT.Text = m_GeneralSetup.m_sVAT;
            for (int i = (int)CurrencyModelId.WeighIn; i < (int)CurrencyModelId.UpperLimit; i++)
            {
                // Items start at CurrencyModelId.WeighIn, so the backup index set below must fall
                // within the entries added here.
                comboBoxBackup.Items.Add(SlpUtils.GetCurrencyModelName((CurrencyModelId)i));
            }

            // ChangeBefore is always initialised to 1, not read from the setup.
            numTextBoxChangeBefore.NumValue = 1;
            textBox1.Text = m_GeneralSetup.m_sChangeLater;
            numTextBoxChangeNumber.NumValue = m_GeneralSetup.m_nDigitNumber;
            comboBoxBackup.SelectedIndex = Convert.ToInt32(m_GeneralSetup.m_nBackup);

            tabPage7.Text = ResourceManage.GetString("Currency Convert");
            label30.Text = ResourceManage.GetString("Exchange Rate");

            // get Free Index for Messages
            RefreshEMZPage(cbx_Exmsg1);
            RefreshEMZPage(cbx_Exmsg2);
            RefreshEMZPage(cbx_Exmsg3);
            RefreshEMZPage(cbx_Coupons);

            cbx_Exmsg1.SelectedIndex = m_GeneralSetup.m_nNumExMsg1;
            cbx_Exmsg2.SelectedIndex = m_GeneralSetup.m_nNumExMsg2;
            cbx_Exmsg3.SelectedIndex = m_GeneralSetup.m_nNumExMsg3;
            cbx_Coupons.SelectedIndex = m_GeneralSetup.m_nNumCoupon;

            // tabPage8 stays only for Japan, Hongkong, or a customer code equal to "CHINESE"
            // ignoring case, which ToUpper makes possible. In every other case it is removed and
            // the first tab is selected.
            if ((Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.Japan) && (Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.Hongkong) && (Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() != "CHINESE"))
            {
                this.tabControl1.TabPages.Remove(tabPage8);
                this.tabControl1.SelectedIndex = 0;
            }

            // Integer division by 1000: a stored 30000 shows as 30, and 2500 shows as 2.
            numTextCommLink.NumValue = m_GeneralSetup.m_nCommLink / 1000;

            for (int i = 0; i < (int)ScaleStatusPermission.UpperLimit; i++)
            {
                // All scale-status permissions from 0 upward are listed without filtering, so
                // position equals id.
                listBoxScaleStatus.Items.Add(m_GeneralSetup.m_aScaleStatusPermissions.GetTitle(i), m_GeneralSetup.m_aScaleStatusPermissions.GetSetting(i));
            }

            cbxEnableLastSendDateTime.Checked = m_GeneralSetup.m_bEnableLastSendDateTime;
            cbxEnableLastRecvDateTime.Checked = m_GeneralSetup.m_bEnableLastRecvDateTime;

            // The Silk edition locks the country, hides the scroll and extra-message limits and
            // the Sr image option, and removes tabPage6 and tabPage10. In that branch
            // panelOsSplitSize is left in its designer state.
            if (Teltavik.Slp.SlpApp.theApp.m_bIsSilkVersion)
            {
                comboBoxCountry.Enabled = false;
                labelMaxScroll.Visible = false;
                numTextBoxMaxScroll.Visible = false;
                labelMaxExMsg.Visible = false;
                numTextBoxMaxExMsg.Visible = false;
                labelMaxExMsgRemarks.Visible = false;
                radioSrImage.Visible = false;
                this.tabControl1.TabPages.Remove(tabPage6);
                this.tabControl1.TabPages.Remove(tabPage10);

                this.labelTitleEx1.Visible = false;
                this.comboFreeMsgForNet4.Visible = false;
                this.lblTranFileFormat.Visible = false;
                this.comboTranFileFormat.Visible = false;
            }
            else
            {
                if (Teltavik.Slp.SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.IX7000ND) || Teltavik.Slp.SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.IX7000ND2))
                {
                    // The OS split-size panel is shown only when an IX7000ND or IX7000ND2 system
                    // type exists.
                    this.panelOsSplitSize.Visible = true;
                }
                else
                {
                    this.panelOsSplitSize.Visible = false;
                }
            }

            // The Lite edition makes the permission lists read-only with SelectionMode.None and
            // strips most tabs. Removing a page that was already removed, such as tabPage6 or
            // tabPage8, does nothing in WinForms.
            if (Teltavik.Slp.SlpApp.theApp.m_bIsLiteVersion)
            {
                comboBoxCountry.Enabled = false;
                comboBoxModel.Enabled = false;
                label20.Visible = false;
                textCustomerCode.Visible = false;
                labelMaxExMsg.Visible = false;
                labelMaxExMsgRemarks.Visible = false;
                numTextBoxMaxExMsg.Visible = false;
                listBoxOperations.SelectionMode = SelectionMode.None;
                listBoxTables.SelectionMode = SelectionMode.None;
                listBoxReports.SelectionMode = SelectionMode.None;
                groupBox6.Visible = false;

                // tabPage4, tabPage5 and tabPage2 survive in Lite only when the client supports
                // the OtherSetup operation.
                if (!(m_SlpClient.IsOperationSupported(SlpOperationId.OtherSetup)))
                {
                    this.tabControl1.TabPages.Remove(tabPage4);
                    this.tabControl1.TabPages.Remove(tabPage5);
                    this.tabControl1.TabPages.Remove(tabPage2);
                }
                this.tabControl1.TabPages.Remove(tabPage3);
                this.tabControl1.TabPages.Remove(tabPage6);
                this.tabControl1.TabPages.Remove(tabPage7);
                this.tabControl1.TabPages.Remove(tabPage8);
                this.tabControl1.TabPages.Remove(tabPage9);
                this.tabControl1.TabPages.Remove(tabPage10);
                this.tabControl1.TabPages.Remove(tabPage11);
                this.tabControl1.TabPages.Remove(tabPage12);
                this.tabControl1.TabPages.Remove(tabPage13);
                this.tabControl1.TabPages.Remove(tabPage14);
                this.tabControl1.TabPages.Remove(tabPage15);
                this.tabControl1.SelectedIndex = 0;
            }

            #region TAB16.WPL各種設定
            // The WPL mode radios for MRW and Grouping can be used only when setting 1 is on.
            // NonGrouping is not affected.
            if (m_GeneralSetup.m_aSettings.GetSetting(1))
            {
                radioMRW.Enabled = true;
                radioGrouping.Enabled = true;
            }
            else
            {
                radioMRW.Enabled = false;
                radioGrouping.Enabled = false;
            }

            // Mode 2 selects MRW and mode 1 selects NonGrouping; every other value, including 0,
            // falls back to Grouping.
            if (m_GeneralSetup.m_nWPLMode == 2)
            {
                radioMRW.Checked = true;
            }
            else if (m_GeneralSetup.m_nWPLMode == 1)
            {
                radioNonGrouping.Checked = true;
            }
            else
            {
                radioGrouping.Checked = true;
            }

            // The decimal cast is exact, but a value outside a control's Minimum and Maximum
            // throws.
            numericUpDown1.Value = (Decimal)m_GeneralSetup.m_nWPLPriceMasterRec;
            numericUpDown2.Value = (Decimal)m_GeneralSetup.m_nWPLDeliveryTruckRec;
            // These subscriptions come after the radios were checked above, so the initial
            // selection does not run radioButton_CheckedChanged.
            radioGrouping.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            radioMRW.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            label50.Text = ResourceManage.GetString("WPLModeSelectInfo");
            #endregion

            textCmdColName.Text = m_GeneralSetup.m_sImportCmdTag;
            textValueAdd.Text = m_GeneralSetup.m_sImportCmdAdd;
            textValueUpd.Text = m_GeneralSetup.m_sImportCmdUpd;
            textValueDel.Text = m_GeneralSetup.m_sImportCmdDel;

            textLogo.Text = m_GeneralSetup.m_sLogoIconPath;
            textTiltleName.Text = m_GeneralSetup.m_sTitleName;

            CreateMenuItemList();
            comboBoxDefaultMenu.Items.Clear();
            // Stored menu names are compared unlocalized, while the combo shows localized text. A
            // match selects the item just added (Count - 1), and if several names match, the last
            // one wins.
            foreach (string sMenuName in m_sMenuItemList)
            {
                comboBoxDefaultMenu.Items.Add(ResourceManage.GetString(sMenuName));
                if (sMenuName == m_GeneralSetup.m_sDefaultDispMenu)
                {
                    comboBoxDefaultMenu.SelectedIndex = comboBoxDefaultMenu.Items.Count - 1;
                }
            }

            if (comboBoxDefaultMenu.SelectedIndex == -1)
            {
               // When no menu name matched the stored default, the first menu is selected.
               comboBoxDefaultMenu.SelectedIndex = 0;
            }

            // Event for CheckedListBox 
            checkedListBoxGeneral.ItemCheck += new ItemCheckEventHandler(this.checkedListBoxGeneral_ItemCheck);

            // The checkedListBoxGeneral ItemCheck handler was attached only after the list was
            // filled, so populating the list does not raise it.
            numTextBoxMaxItem.NumValue = m_GeneralSetup.m_nMaxItemNo;

            numTextBoxCommTimeout.NumValue = m_GeneralSetup.m_nCommunicationTimeout;
            numTextBoxAnswerTimeout.NumValue = m_GeneralSetup.m_nAnswerFileCheckTimeout;

            numTextBoxSocketPort.NumValue=m_GeneralSetup.m_nSocketServerPortNo;

            numTextBoxBlendDetailNo.NumValue = m_GeneralSetup.m_nMaxBlendDetailNo;

            checkBoxIzCsvCheck.Checked = m_GeneralSetup.checkBoxIzCsvCheck;

            // tabPage13 stays only when an AX7000N system type exists. If Lite already removed it,
            // this call does nothing.
            if (!Teltavik.Slp.SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.AX7000N))
            {
                this.tabControl1.Controls.Remove(this.tabPage13);
            }

            // The stored value is 1-based: a stored 1 selects index 0.
            this.comboFreeMsgForNet4.SelectedIndex = m_GeneralSetup.m_nFreeMsgUrlFroNet4 - 1;

            if (Teltavik.Slp.SlpApp.theApp.m_bIsLiteVersion)
            {
                // Lite ignores the stored directories and always shows the "Backup" and "Logs"
                // subfolders of the work directory.
                textBackupDir.Text = System.IO.Path.Combine(Teltavik.Slp.SlpApp.theApp.m_sWorkDirectory, "Backup");
                textLogDir.Text = System.IO.Path.Combine(Teltavik.Slp.SlpApp.theApp.m_sWorkDirectory, "Logs");
            }
            else
            {
                textBackupDir.Text = m_GeneralSetup.m_sBackupDir;
                textLogDir.Text = m_GeneralSetup.m_sLogDir;
            }

            // The network user ids and passwords for backup and log locations are copied into
            // their text boxes unchanged.
            textUserId_Backup.Text = m_GeneralSetup.m_sNetworkUserId_Backup;
            textPassword_Backup.Text = m_GeneralSetup.m_sNetworkPassword_Backup;

            textUserId_Log.Text = m_GeneralSetup.m_sNetworkUserId_Log;
            textPassword_Log.Text = m_GeneralSetup.m_sNetworkPassword_Log;

            //TranFile
            comboTranFileFormat.Items.Clear();
            for (int i = (int)SlpTranFileNameFormat.Fm; i < (int)SlpTranFileNameFormat.UpperLimit; i++)
            {
                comboTranFileFormat.Items.Add(SlpUtils.GetTranFileFormatName((SlpTranFileNameFormat)i));
            }
            // Items are added from Fm upward, but the selection uses the raw enum value as the
            // index.
            comboTranFileFormat.SelectedIndex = (int)m_GeneralSetup.m_nTranFileNameFormat;

            // Uses the same country and customer-code test as the tabPage8 check above, and gives
            // the zone field list a font one point larger than the form's own font.
            if ((Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.Japan) || (Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.Hongkong) || (Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CHINESE"))
            {
                Font labelFont = new Font("MingLiU_HKSCS-ExtB", this.Font.Size + 1F, this.Font.Style, GraphicsUnit.Point);
                this.listViewZoneFields.Font = labelFont;
            }

            #region TAB17.成分Text
            // Only for European countries and Singapore. The stored link is offset by 2, so 2
            // selects index 0 and 3 selects index 1. The link combo is usable only while the
            // vitamin checkbox is checked.
            if (SlpUtils.IsEuropeCountry(m_GeneralSetup.m_nCountryVersion) || m_GeneralSetup.m_nCountryVersion == SlpCountryVersion.Singapore)
            {
                cbxEnableVitamin.Checked = m_GeneralSetup.m_bEnableVitaminsMinerals;
                comboExtraMsgForNutrText.SelectedIndex = (int)m_GeneralSetup.m_nVitaminsMineralsLink - 2;
                comboExtraMsgForNutrText.Enabled = cbxEnableVitamin.Checked;

                GetDefaultNutrTextValues();
            }
            else
            {
                this.tabControl1.TabPages.Remove(tabPage16);
            }
            #endregion

            #region TAB18.营养成分(美国)
            // The USA and CostaRica cases load the same defaults. CostaRica also shows the two
            // total-sugar fields, and any other case removes tabPage17.
            if (Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.USA && SlpUtils.GetSetting(SlpSettingId.Nutrition_USA))
            {
                GetDefaultNutrUSATextValues();
            }
            else if (Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.CostaRica && SlpUtils.GetSetting(SlpSettingId.NutrPreR365CostaRica))
            {
                GetDefaultNutrUSATextValues();

                textPerTotalSugar1.Visible = true;
                textPerTotalSugar2.Visible = true;
            }
            else
            {
                this.tabControl1.TabPages.Remove(tabPage17);
            }
            #endregion


            #region TAB19.CoOL Setting
            // Surefire or WorldSmart
            if (SlpUtils.IsSurefire)
            {
                // Surefire loads every CoOL field. WorldSmart hides most of them and loads only
                // skip-tare, and any other case removes tabPage18.
                this.tabPage18.Text = ResourceManage.GetString("CoOL Surefire");
                
                this.textCoOLDeptNo.Text = m_GeneralSetup.m_sCoolDeptNo;
                this.textCoOL2ndFmtNo.NumValue = m_GeneralSetup.m_nCoolFmtNo;
                this.checkBoxCoOLSkipTare.Checked = m_GeneralSetup.m_bCoolSkipTare;
                this.checkBoxCoOLImpMsgNo.Checked = m_GeneralSetup.m_bCoolImpExtraMsgNo;
            }
            else if (SlpUtils.IsWorldSmart)
            {
                this.tabPage18.Text = ResourceManage.GetString("CoOL WorldSmart");

                this.labelCoOL2ndLabel.Visible = false;
                this.labelCoOLDeptNo.Visible = false;
                this.textCoOLDeptNo.Visible = false;
                this.labelCoOL2ndFmtNo.Visible = false;
                this.textCoOL2ndFmtNo.Visible = false;
                this.checkBoxCoOLImpMsgNo.Visible = false;
                this.checkBoxCoOLSkipTare.Checked = m_GeneralSetup.m_bCoolSkipTare;
            }
            else
            {
                this.tabControl1.TabPages.Remove(tabPage18);
            }
            #endregion

            #region TAB20. Warehouse No Setting
            // The warehouse number tab exists only when IsTaiwanAlrezaMeatCutTest is set;
            // otherwise tabPage19 is removed.
            if (SlpUtils.IsTaiwanAlrezaMeatCutTest)
            {
                textWarehouseNo.NumValue = m_GeneralSetup.m_nWarehouseNo;
            }
            else
            {
                this.tabControl1.TabPages.Remove(tabPage19);
            }
            #endregion
        }

        /// <summary>
        /// Replaces the items with ten fixed localized entries in a fixed order, with "No file
        /// mapping" at index 0. The stored message numbers are indexes into this order. A null
        /// combo is ignored.
        /// </summary>
        private void RefreshEMZPage(ComboBoxEx cbx)
        {
            if (cbx !=null)
            {
                cbx.Items.Clear();
                cbx.Items.Add(ResourceManage.GetString("No file mapping"));
                cbx.Items.Add(ResourceManage.GetString("Free Message #1"));
                cbx.Items.Add(ResourceManage.GetString("Free Message #2"));
                cbx.Items.Add(ResourceManage.GetString("Free Message #3"));
                cbx.Items.Add(ResourceManage.GetString("Free Message #4"));
                cbx.Items.Add(ResourceManage.GetString("Free Message #5"));
                cbx.Items.Add(ResourceManage.GetString("Ingredients"));
                cbx.Items.Add(ResourceManage.GetString("Comment"));
                cbx.Items.Add(ResourceManage.GetString("DataTable24"));
                cbx.Items.Add(ResourceManage.GetString("DataTable25"));
            }
        }

        /// <summary>
        /// Offers only PLU fields whose id is not already in m_aPriceZoneFields, so the same id
        /// cannot be added twice. The dialog sits in a using block so it is disposed on every exit
        /// path, including the early return.
        /// </summary>
        private void buttonAddField_Click(object sender, EventArgs e)
        {
            using (SelectFieldSetup dialog = new SelectFieldSetup(SlpSetupType.PriceZone))
            {
                dialog.m_SlpClient = m_SlpClient;

                dialog.m_aFields = new ArrayList();
                foreach(SlpField field in (ArrayList)SlpClient.m_Setup.m_aPluFields.m_aFields)
                {
                    if(m_GeneralSetup.m_aPriceZoneFields.Contains(field.m_nId))
                    {
                        continue;	// Already exist
                    }
                    dialog.m_aFields.Add(field);
                }
                dialog.m_nSelectMode = SelectionListMode.Select;
                dialog.ShowDialog(this);
                // A selection index outside the candidate list leaves m_aPriceZoneFields
                // unchanged.
                if (0 <= dialog.selectionList.m_nSelectionIdx && dialog.selectionList.m_nSelectionIdx < dialog.m_aFields.Count)
                {
                    SlpField field = (SlpField)dialog.m_aFields[dialog.selectionList.m_nSelectionIdx];

                    #region check grouping & mrw
                    // The GroupName field is refused while Grouping or MRW mode is checked. The
                    // return also skips RefreshFieldIdList, which is harmless because nothing
                    // changed.
                    if (field.m_nId == (int)SlpFieldId.GroupName)
                    {
                        if (this.radioGrouping.Checked || this.radioMRW.Checked)
                        {
                            return;
                        }
                    }
                    #endregion

                    m_GeneralSetup.m_aPriceZoneFields.Add(field.m_nId);
                }

            }
            RefreshFieldIdList();
        }

        /// <summary>
        /// Relies on list view row i corresponding to m_aPriceZoneFields[i], as RefreshFieldIdList
        /// builds it.
        /// </summary>
        private void buttonRemoveField_Click(object sender, EventArgs e)
        {
            // Set deletion flag
            foreach (int nIndex in listViewZoneFields.SelectedIndices)
            {
                // Marks the entries first instead of removing them here, because removing inside
                // this loop would shift the positions that the remaining selected indices refer
                // to.
                m_GeneralSetup.m_aPriceZoneFields[nIndex] = -1;
            }

            // Delete
            for (int i = m_GeneralSetup.m_aPriceZoneFields.Count - 1; 0 <= i; i--)
            {
                if (((int)m_GeneralSetup.m_aPriceZoneFields[i]) == -1)
                {
                    m_GeneralSetup.m_aPriceZoneFields.RemoveAt(i);
                }
            }
            RefreshFieldIdList();
        }
    }
}
