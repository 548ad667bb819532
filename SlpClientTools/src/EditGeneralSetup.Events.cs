/*
 * Event handlers for the general-setup dialog, all working on the shared m_GeneralSetup object and
 * on the m_nVisible*List lists, which map each list-box row to a setting, operation, table or
 * report id. The OK handler first checks the licence. It then copies every control into
 * m_GeneralSetup and checks the combined values. It sets DialogResult only when every check
 * passes, so an early return keeps the dialog open. The ItemCheck handler stops incompatible
 * settings from being checked together. The decimal text box has its own key and leave handlers to
 * keep its format. A timer keeps renewing the setup lock until the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditGeneralSetup : FormEx
    {
        /// <summary>
        /// Opens the zone-group picker with the current price zones and the current zone-group
        /// list. After the picker closes, its zone-group list replaces the one in m_GeneralSetup,
        /// whatever result the picker returned.
        /// </summary>
        private void buttonZoneGroup_Click(object sender, EventArgs e)
        {
            using (SelectZoneGroupSetup selectZoneGroupSetup = new SelectZoneGroupSetup())
            {
                selectZoneGroupSetup.m_SlpClient = this.m_SlpClient;
                selectZoneGroupSetup.m_aPriceZones = this.m_GeneralSetup.m_aPriceZones;
                // The picker edits a new SlpArrayList built from the setup's groups, not the
                // setup's own list object.
                selectZoneGroupSetup.m_aPriceZoneGroups = new SlpArrayList(this.m_GeneralSetup.m_aPriceZoneGroups);
                selectZoneGroupSetup.ShowDialog(this);
                this.m_GeneralSetup.m_aPriceZoneGroups = selectZoneGroupSetup.m_aPriceZoneGroups;
            }
        }

        /// <summary>
        /// Harvests the dialog into m_GeneralSetup. It also sets m_IsRequiredRestartDalleZo when a
        /// change needs a restart, and sets m_bCreateFirstTimeFile when the ESL setting is first
        /// switched on.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Cleared on every attempt, so the restart flag reflects only the changes found in
            // this pass.
            m_IsRequiredRestartDalleZo = false;

            // IndexOf returns -1 when the operation is not shown as a row.
            int num1 = this.m_nVisibleOperationList.IndexOf(SlpOperationId.ListLoad);
            // Because && binds tighter than ||, this reads: the row is visible and checked, or the
            // row is hidden and the stored permission is on. Either way, a licence check is
            // needed.
            if (num1 >= 0 && this.listBoxOperations.GetItemCheckState(num1) == CheckState.Checked || num1 < 0 && this.m_GeneralSetup.m_aOperationPermissions.GetSetting(39))
            {
                // A failed licence check returns before any control value is written to
                // m_GeneralSetup.
                if (this.m_SlpClient.CheckPricerEslLicense(false) != SlpErrCode.ERR_SOCKET_NOERROR)
                    return;
            }

            // Tabs can be removed from tabControl1. Values are read only from pages that are still
            // present, so hidden pages leave their stored settings alone.
            if (this.tabControl1.TabPages.Contains(this.tabPage16))
            {
                m_GeneralSetup.m_bEnableVitaminsMinerals = this.cbxEnableVitamin.Checked;
                // Maps the combo position to a table id with an offset of two. For example,
                // position 0 stores id 2 and position 3 stores id 5.
                m_GeneralSetup.m_nVitaminsMineralsLink = (SlpDataTableId)(comboExtraMsgForNutrText.SelectedIndex + 2);
                SetDefaultNutrText();
            }

            if (this.tabControl1.TabPages.Contains(this.tabPage17))
            {
                SetDefaultNutrUSAText();
                SetNutrUSATitleText();
            }
            
            //M0.97 change log level
            this.m_GeneralSetup.m_nEventLogKeepDays = numTextBoxLogKeepDays.NumValue;
            // The combo positions are cast straight to the enum, so the combo items must follow
            // the enum order.
            this.m_GeneralSetup.m_nEventLogLevel = (EventLogLevel)comboLogLevel.SelectedIndex;
            // The entered value is scaled by 1024. For example, 512 is stored as 524288.
            this.m_GeneralSetup.m_nMaxCommsLogSize = numTextBoxMaxCommsLogSize.NumValue * 1024;

            this.m_GeneralSetup.m_nMaxPluNo = numTextBoxMaxPlu.NumValue;
            this.m_GeneralSetup.m_nMaxStoreNo = numTextBoxMaxStore.NumValue;
            this.m_GeneralSetup.m_nMaxCampNo = numTextBoxMaxCamp.NumValue;
            this.m_GeneralSetup.m_nMaxScrollMsgNo = numTextBoxMaxScroll.NumValue;
            this.m_GeneralSetup.m_nNumExMsgDigits = numTextBoxMaxExMsg.NumValue;
            this.m_GeneralSetup.m_sCustomerCode = this.textCustomerCode.Text;
            this.m_GeneralSetup.m_nCountryVersion = (SlpCountryVersion)this.comboBoxCountry.SelectedIndex;
            // The combo position is translated through m_nVisibleScaleModelList, because the combo
            // lists only the visible models.
            this.m_GeneralSetup.m_nDefaultScaleModel = this.m_nVisibleScaleModelList[this.comboBoxModel.SelectedIndex];
            this.m_GeneralSetup.m_sDefaultFont = this.m_sDialogFont;
            this.m_GeneralSetup.m_bCheckScaleStatus = this.checkBoxScaleCheck.Checked;
            // NumericUpDown.Value is a decimal, so it is converted to int for storage.
            this.m_GeneralSetup.m_nCheckScaleTime = Convert.ToInt32(this.numericUpDown.Value);
            this.m_GeneralSetup.m_nServerPortNo = numTextBoxRecPortNo.NumValue;
            this.m_GeneralSetup.m_nPluLineNo = numTextBoxPluLineNo.NumValue;
            this.m_GeneralSetup.m_nScaleReplyTimeout = numTextRecvTimeout.NumValue;
            this.m_GeneralSetup.m_nOsPackageSplitSize = numTextOsSplitSize.NumValue;

            // If no radio button is checked, m_nDisPlayImageIndex keeps its previous value.
            if (this.radioUni7Image.Checked) this.m_GeneralSetup.m_nDisPlayImageIndex = 0;
            else if (this.radioSrImage.Checked) this.m_GeneralSetup.m_nDisPlayImageIndex = 1;
            else if (this.radioNet4Image.Checked) this.m_GeneralSetup.m_nDisPlayImageIndex = 2;
            else if (this.radioUni8Image.Checked) this.m_GeneralSetup.m_nDisPlayImageIndex = 3;
            else if (this.radioUni10Image.Checked) this.m_GeneralSetup.m_nDisPlayImageIndex = 4;

            //analysis options settings
            for (int index = 0; index < this.m_nVisibleSettingList.Count; ++index)
                this.m_GeneralSetup.m_aSettings.SetSetting((int)this.m_nVisibleSettingList[index], checkedListBoxGeneral.GetItemCheckState(index) == CheckState.Checked);



            #region PricerESL社内システム化案件対応　20200430 COPY
            //PricerEsl<-off(checked) ->on(unchecked) and PricerEsl is enable then will create Pricer English dat file.
            if (!this.m_bOldEnablePricerEsl)
                if (this.m_nVisibleSettingList.Contains(SlpSettingId.IDS_SETTING_ENBALE_PRICERESL))
                    if (this.checkedListBoxGeneral.GetItemCheckState(this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_ENBALE_PRICERESL)) == CheckState.Checked)
                        this.m_bCreateFirstTimeFile = true;

            // The restart flag is set when the CSV-export setting differs from the value
            // remembered in m_bOldExportIz7000TranDataToCsv. Both turning it on and turning it off
            // count.
            if (m_nVisibleSettingList.Contains(SlpSettingId.IDS_SETTING_IZ2_IZ1_CSV_EXPORT_IZ7000))
            {
                if (m_bOldExportIz7000TranDataToCsv !=
                    checkedListBoxGeneral.GetItemChecked(m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_IZ2_IZ1_CSV_EXPORT_IZ7000)))
                    m_IsRequiredRestartDalleZo = true;
            }
            #endregion


            //Plu search condition
            for (int index = (int)SlpPluSrcId.PLU_CODE; index < (int)SlpPluSrcId.MAX_PLU_SRC_NO; ++index)
            {
                // Skips ids that have no matching row, so a list with fewer items than the enum
                // range causes no out-of-range access. Row n holds id PLU_CODE + n.
                if (index - (int)SlpPluSrcId.PLU_CODE < checkedListBoxPluSearch.Items.Count)
                    this.m_GeneralSetup.m_aPluSrcSettings.SetSetting(index, this.checkedListBoxPluSearch.GetItemCheckState(index - (int)SlpPluSrcId.PLU_CODE) == CheckState.Checked);
            }

            //analysis User Right
            for (int index = 0; index < this.m_nVisibleOperationList.Count; ++index)
                this.m_GeneralSetup.m_aOperationPermissions.SetSetting((int)this.m_nVisibleOperationList[index], this.listBoxOperations.GetItemCheckState(index) == CheckState.Checked);

            // Row index i in each permission list corresponds to the id at position i of its
            // visible list.
            for (int index = 0; index < this.m_nVisibleDataTableList.Count; ++index)
                this.m_GeneralSetup.m_aDataPermissions.SetSetting((int)this.m_nVisibleDataTableList[index], this.listBoxTables.GetItemCheckState(index) == CheckState.Checked);

            // Report permissions follow the same row-to-id pattern as the data and operation
            // permissions above.
            for (int index = 0; index < this.m_nVisibleReportList.Count; ++index)
                this.m_GeneralSetup.m_aReportPermissions.SetSetting((int)this.m_nVisibleReportList[index], this.listBoxReports.GetItemCheckState(index) == CheckState.Checked);

            // Rejects this combination of data permissions after they have been written. The
            // return leaves DialogResult unset. Everything already copied above stays in
            // m_GeneralSetup.
            if (this.m_GeneralSetup.m_aDataPermissions.GetSetting(112)
                && ( this.m_GeneralSetup.m_aDataPermissions.GetSetting(107) 
                || this.m_GeneralSetup.m_aDataPermissions.GetSetting(110)) )
            {
                // The resource key supplies the message text and SlpApp.theApp.sSoftName the
                // caption.
                MessageBox.Show(ResourceManage.GetString("TitleDataPermissionError"), SlpApp.theApp.sSoftName);
                return;
            }

            // Validates the country and model pair that is currently selected. On failure, focus
            // moves to the model combo so the user can choose again.
            if (!SlpGeneralSetup.IsSupportScale(this.comboBoxCountry.SelectedIndex, (int)this.m_nVisibleScaleModelList[this.comboBoxModel.SelectedIndex]))
            {
                MessageBox.Show(ResourceManage.GetString("The scale model is not supported !"), SlpApp.theApp.sSoftName);

                // Focus goes to the model combo before returning.
                this.comboBoxModel.Focus();
                return;
            }

            // The POS file path is stored only when its text box is shown. The text is trimmed
            // first.
            if (this.textPosFilePath.Visible)
                this.m_GeneralSetup.m_sFsAuckPosFileName = this.textPosFilePath.Text.Trim();

            this.m_GeneralSetup.m_nScaleListRefreshInterval = this.numTextBoxScaleRefreshInterval.NumValue;
            this.m_GeneralSetup.m_bUseNutrition = this.checkBoxUseNutrition.Checked;
            this.m_GeneralSetup.m_bUseMsg28forXT = this.checkBoxUseMsg28.Checked;//tx2.16
            this.m_GeneralSetup.m_bIncrHeadSts = this.checkBoxPrintHead.Checked;
            this.m_GeneralSetup.m_nServiceJournalKeepDays = numTextBoxJournalKeepDays.NumValue;
            this.m_GeneralSetup.m_sCurrency = textCurrency.Text;
            this.m_GeneralSetup.m_sVAT = textVAT.Text;
            this.m_GeneralSetup.m_nChangeBefore = numTextBoxChangeBefore.NumValue;
            this.m_GeneralSetup.m_sChangeLater = textBox1.Text;
            this.m_GeneralSetup.m_nDigitNumber = numTextBoxChangeNumber.NumValue;
            // Stores the backup combo position as is.
            this.m_GeneralSetup.m_nBackup = comboBoxBackup.SelectedIndex;

            #region tx2.59
            // The extra-message and coupon counts are read only when tabPage8 exists.
            if (tabPage8 != null)
            {
                this.m_GeneralSetup.m_nNumExMsg1 = this.cbx_Exmsg1.SelectedIndex;
                this.m_GeneralSetup.m_nNumExMsg2 = this.cbx_Exmsg2.SelectedIndex;
                this.m_GeneralSetup.m_nNumExMsg3 = this.cbx_Exmsg3.SelectedIndex;
                this.m_GeneralSetup.m_nNumCoupon = this.cbx_Coupons.SelectedIndex;
            }
            #endregion

            //M2>M3.0 Comm timeout label changed and saved in Operation (Sec.)
            m_GeneralSetup.m_nCommLink = numTextCommLink.NumValue * 1000;

            //PriceZone
            if (this.radioGrouping.Checked)
                this.m_GeneralSetup.m_nWPLMode = 0;
            else if (this.radioNonGrouping.Checked)
                this.m_GeneralSetup.m_nWPLMode = 1;
            else
                this.m_GeneralSetup.m_nWPLMode = 2;

            // Converted from decimal. The KeyPress handlers below block typing in these two
            // spinners.
            this.m_GeneralSetup.m_nWPLPriceMasterRec = Convert.ToInt32(this.numericUpDown1.Value);
            this.m_GeneralSetup.m_nWPLDeliveryTruckRec = Convert.ToInt32(this.numericUpDown2.Value);

            //Import settings
            this.m_GeneralSetup.m_sImportCmdTag = this.textCmdColName.Text;
            // The import command column name and the add, update and delete marker values are
            // stored as typed.
            this.m_GeneralSetup.m_sImportCmdAdd = this.textValueAdd.Text;
            this.m_GeneralSetup.m_sImportCmdUpd = this.textValueUpd.Text;
            this.m_GeneralSetup.m_sImportCmdDel = this.textValueDel.Text;

            //M2v2.93
            this.m_GeneralSetup.m_sLogoIconPath = this.textLogo.Text;
            // The logo path above and this title are stored without validation.
            this.m_GeneralSetup.m_sTitleName = this.textTiltleName.Text;

            // Position 0 means no default menu and stores an empty string. Any other position
            // picks the matching entry of m_sMenuItemList.
            if (this.comboBoxDefaultMenu.SelectedIndex > 0)
                this.m_GeneralSetup.m_sDefaultDispMenu = (string)this.m_sMenuItemList[this.comboBoxDefaultMenu.SelectedIndex];
            else
                this.m_GeneralSetup.m_sDefaultDispMenu = string.Empty;


            //M2v2.95
            this.m_GeneralSetup.m_nMaxItemNo = numTextBoxMaxItem.NumValue;

            //M2v who has SlpSettingId.IDS_SETTING_SUREFIRE_COOL_LABEL
            if (SlpUtils.IsSurefire)
            {
                // The CoOL fields are read only for this build. The other build reads only the
                // skip-tare checkbox.
                this.m_GeneralSetup.m_sCoolDeptNo = textCoOLDeptNo.Text;
                this.m_GeneralSetup.m_nCoolFmtNo = textCoOL2ndFmtNo.NumValue;
                this.m_GeneralSetup.m_bCoolSkipTare = checkBoxCoOLSkipTare.Checked;
                this.m_GeneralSetup.m_bCoolImpExtraMsgNo = checkBoxCoOLImpMsgNo.Checked;
            }
            else if (SlpUtils.IsWorldSmart)//M3.0
                this.m_GeneralSetup.m_bCoolSkipTare = checkBoxCoOLSkipTare.Checked;


            //M3.0 change page and data. if tab has not developer page no effected
            this.m_GeneralSetup.m_nCommunicationTimeout = numTextBoxCommTimeout.NumValue;
            this.m_GeneralSetup.m_nAnswerFileCheckTimeout = numTextBoxAnswerTimeout.NumValue;

            // Compared before the new port is stored. Overwriting first would hide the change and
            // the restart flag would never be set.
            if (numTextBoxSocketPort.NumValue != m_GeneralSetup.m_nSocketServerPortNo)
            {
                m_IsRequiredRestartDalleZo = true;
            }
            this.m_GeneralSetup.m_nSocketServerPortNo = numTextBoxSocketPort.NumValue;

            // The maximum blend detail number and the CSV check box are stored as they are.
            this.m_GeneralSetup.m_nMaxBlendDetailNo = numTextBoxBlendDetailNo.NumValue;
            this.m_GeneralSetup.checkBoxIzCsvCheck = checkBoxIzCsvCheck.Checked;

            //M3.0 Save Net4 free text
            m_GeneralSetup.m_nFreeMsgUrlFroNet4 = comboFreeMsgForNet4.SelectedIndex + 1;

            //folder path format
            textBackupDir.Text = textBackupDir.Text.TrimEnd(Path.DirectorySeparatorChar);
            textLogDir.Text = textLogDir.Text.TrimEnd(Path.DirectorySeparatorChar);
            
            // Log change of backup directory
            if (this.m_GeneralSetup.m_sBackupDir != textBackupDir.Text)
            {
                // The old folder is still in m_GeneralSetup at this point, which is why the
                // logging comes before the assignment.
                SlpApp.theApp.m_EventLog.LogMessage(ResourceManage.GetString("Changed Backup folder") + " " + textBackupDir.Text);
            }
            // Log change of log directory
            if (this.m_GeneralSetup.m_sLogDir != textLogDir.Text)
            {
                SlpApp.theApp.m_EventLog.LogMessage(ResourceManage.GetString("Changed Log forlder") + " " + textLogDir.Text);
            }

            //M3.00
            this.m_GeneralSetup.m_sBackupDir = textBackupDir.Text;
            // The folder paths are stored after both changes have been logged.
            this.m_GeneralSetup.m_sLogDir = textLogDir.Text;

            // The network user id and password for each folder are stored from their text boxes.
            this.m_GeneralSetup.m_sNetworkUserId_Backup = textUserId_Backup.Text;
            this.m_GeneralSetup.m_sNetworkPassword_Backup = textPassword_Backup.Text;
            this.m_GeneralSetup.m_sNetworkUserId_Log = textUserId_Log.Text;
            this.m_GeneralSetup.m_sNetworkPassword_Log = textPassword_Log.Text;

            //M3.23
            this.m_GeneralSetup.m_nTranFileNameFormat = (SlpTranFileNameFormat)this.comboTranFileFormat.SelectedIndex;

            // Each enum value is used directly as the row index in listBoxScaleStatus.
            for (int index = (int)SlpScaleStsPermissionId.IDS_SCALE_STS_PERMISSION_0; index < (int)SlpScaleStsPermissionId.MAX_SCALE_STS_PERMISSION_NO; ++index)
                this.m_GeneralSetup.m_aScaleStatusPermissions.SetSetting(index, this.listBoxScaleStatus.GetItemCheckState(index) == CheckState.Checked);

            // Two flags control whether the last send and last receive times are enabled.
            this.m_GeneralSetup.m_bEnableLastSendDateTime = this.cbxEnableLastSendDateTime.Checked;//M3.2D(#7802)
            this.m_GeneralSetup.m_bEnableLastRecvDateTime = this.cbxEnableLastRecvDateTime.Checked;//M3.2D(#7802)

            //M3.04
            if (this.tabControl1.TabPages.Contains(this.tabPage19))
            {
                // The warehouse number is read only when tabPage19 is present.
                this.m_GeneralSetup.m_nWarehouseNo = textWarehouseNo.NumValue;
            }

            // Setting DialogResult closes the modal form with OK. This is the only place in the
            // handler that sets it.
            base.DialogResult = DialogResult.OK;
            return;
        }

        /// <summary>
        /// Each tick asks the client to lock the general setup again while the dialog is open. The
        /// null check covers ticks that arrive before a client is assigned.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.m_SlpClient != null)
                this.m_SlpClient.LockSetupObject(SlpSetupType.SETUP_GENERAL, true);
        }

        /// <summary>
        /// The timer is stopped on closing so no lock request is sent after the dialog ends.
        /// </summary>
        private void EditGeneralSetup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.timer1.Enabled = false;
        }

        private void comboBoxModel_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only the font name is kept. The size shown in the dialog is whatever FontDialog uses by
        /// default.
        /// </summary>
        private void buttonDisplayFont_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            // Starts the dialog on the current face name.
            fontDialog.Font = new Font(this.m_sDialogFont, fontDialog.Font.Size);

            if (fontDialog.ShowDialog() != DialogResult.OK) return;

            this.m_sDialogFont = fontDialog.Font.Name;
        }

        /// <summary>
        /// The listed countries are refused with a message and the selection is reset to position
        /// 0. That reset raises this event again with the new index.
        /// </summary>
        private void comboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            int nCountryVersion = this.comboBoxCountry.SelectedIndex;

            if (nCountryVersion == (int)SlpCountryVersion.SOUTH_AFRICA
                || nCountryVersion == (int)SlpCountryVersion.UK
                || nCountryVersion == (int)SlpCountryVersion.USA
                || nCountryVersion == (int)SlpCountryVersion.TAIWAN
                || nCountryVersion == (int)SlpCountryVersion.AUSTRALIA)
            {
                MessageBox.Show(ResourceManage.GetString("TitleCountryNoSupport"), SlpApp.theApp.sSoftName);
                this.comboBoxCountry.SelectedIndex = 0;
            }
        }

        private void listBoxTables_SelectedValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets the user pick scales. On OK, the chosen ids are passed on to clear their print-head
        /// counters.
        /// </summary>
        private void buttonClearPrintHead_Click(object sender, EventArgs e)
        {
            // The dialog is also set to list scales that are not connected.
            SelectScales selectScales = new SelectScales(this.m_SlpClient, 0);
            selectScales.bSetupIcon = true;
            selectScales.m_bShowOnlyConnnected = false;

            if (selectScales.ShowDialog() != DialogResult.OK) return;
            this.ClearSelectedScalesPrintHead(selectScales.m_SelectScales);
        }

        /// <summary>
        /// Has the chosen scales clear their print-head counters and waits for them in the progress
        /// dialog.
        /// </summary>
        /// <param name="aScaleIds">Ids of the chosen scales</param>
        private void ClearSelectedScalesPrintHead(System.Collections.ArrayList aScaleIds)
        {
            // Returns without a message when nothing was chosen.
            if (aScaleIds == null || aScaleIds.Count == 0) return;

            int nRequestId;
            System.Collections.ArrayList aCmds = new System.Collections.ArrayList();
            // One request carries a single ClearPrintHead command for every chosen scale.
            aCmds.Add(new SlpScaleCmd(SlpScaleOp.ClearPrintHead, 0));
            // nRequestId identifies the queued request. The progress dialog uses it to follow that
            // request.
            SlpErrCode eErr = this.m_SlpClient.RequestScaleOp(aScaleIds, aCmds, out nRequestId);
            if (eErr != SlpErrCode.ERR_OK)
            {
                // If the request is rejected, the error is shown and no progress dialog opens.
                ClientUtils.ShowErrorMessage(eErr);
                return;
            }
            using (ScaleCommsProgress dlg = new ScaleCommsProgress())
            {
                dlg.m_nRequestId = nRequestId;
                dlg.m_SlpClient = this.m_SlpClient;
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Allows digits, control keys and one decimal-point character, as defined by SlpConvert.
        /// The point is refused when the box is empty, when the text is already longer than four
        /// characters, or when a point is already present.
        /// </summary>
        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != SlpConvert.GetDecPtChar() && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
                return;
            }

            if (SlpConvert.GetDecPtChar() != e.KeyChar)
                return;

            if (this.textBox1.Text.Length == 0)
                e.Handled = true;

            // The length is measured on the whole text, not at the caret. For example, "12345"
            // followed by a point is refused, and the range 0 to 9999.999999 is shown.
            if (this.textBox1.Text.Length > 4)
            {
                e.Handled = true;

                MessageBox.Show(
                    string.Format(ResourceManage.GetString("MsgValOutOfRange"), (object)"0", (object)"9999.999999"),
                    SlpApp.theApp.sSoftName);
            }

            // This keeps the text to at most one decimal point.
            if (this.textBox1.Text.IndexOf(SlpConvert.GetDecPtChar().ToString()) >= 0)
                e.Handled = true;
        }

        /// <summary>
        /// Brings the text to a fixed number of decimal places when the box loses focus.
        /// </summary>
        private void textBox1_Leave(object sender, EventArgs e)
        {
            int num = this.textBox1.Text.IndexOf(SlpConvert.GetDecPtChar().ToString());
            string text = this.textBox1.Text;

            if (num < 0)
            {
                // Ten characters with no point have a point inserted after the fourth character.
                if (text.Length == 10)
                    text = text.Insert(4, SlpConvert.GetDecPtChar().ToString());
                if (text.Length > 10)
                {
                    MessageBox.Show(
                        string.Format(ResourceManage.GetString("MsgValOutOfRange"), (object)"0", (object)"9999.999999"),
                        SlpApp.theApp.sSoftName);
                    this.textBox1.Text = "0";
                    return;
                }
                // Point-less text is parsed as an integer and passed to SlpConvert.Int2String with
                // 6.
                if (text.Length > 0)
                    text = SlpConvert.Int2String(Convert.ToInt32(text), 6);
            }
            else if (num == 0)
            {
                // A point at position 0, such as ".5", is replaced by "0".
                text = "0";
            }
            else
            {
                string str = this.textBox1.Text;
                // num1 is the number of digits after the point.
                int num1 = text.Length - num - 1;

                // Extra decimals are cut off. For example, "1.12345678" has num1 = 8, Remove(8, 2)
                // runs, and the result is "1.123456".
                if (num1 > 6)
                {
                    text = str.Remove(num + 1 + 6, num1 - 6);
                }
                else
                {
                    // The loop bound works out to 6 - num1 zeros. For example, "12.5" gets five
                    // zeros and becomes "12.500000". Only str grows, so the bound stays fixed
                    // during the loop.
                    for (int index = 0; index < 7 - text.Length + num; ++index)
                        str = str.Insert(str.Length, "0");
                    text = str;
                }
            }

            // Empty input is stored as "0".
            if (text.Length == 0)
                text = "0";

            this.textBox1.Text = text;
        }

        /// <summary>
        /// The scale-check panel is shown only while scale checking is enabled.
        /// </summary>
        private void checkBoxScaleCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxScaleCheck.Checked)
            {
                this.panelScaleCheck.Visible = true;
            }
            else
            {
                this.panelScaleCheck.Visible = false;
            }
        }

        /// <summary>
        /// ItemCheck fires before the state changes. Setting e.NewValue = e.CurrentValue cancels
        /// the click. Rows are found with IndexOf, which returns -1 for hidden settings, so a
        /// hidden setting never matches e.Index. When the partner setting is hidden, its stored
        /// value in m_aSettings is consulted instead.
        /// </summary>
        private void checkedListBoxGeneral_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            int num = -1;
            bool bChecked = false;

            //<M3.29> add
            #region v.M3.29 cannot set recal funcs
            if (e.Index == m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_MI_FUNCTION))
            {
                // While MRW or grouping is selected, this setting cannot be unchecked. Otherwise,
                // checking it enables those two radio buttons and unchecking it disables them.
                if (radioMRW.Checked || radioGrouping.Checked)
                {
                    if (e.NewValue == CheckState.Unchecked)
                    {
                        MessageBox.Show(ResourceManage.GetString("Can not checked this item"), SlpApp.theApp.sSoftName);
                        e.NewValue = e.CurrentValue;
                    }
                }
                else
                {
                    if (e.NewValue == CheckState.Checked)
                    {
                        radioMRW.Enabled = true;
                        radioGrouping.Enabled = true;
                    }
                    else
                    {
                        radioMRW.Enabled = false;
                        radioGrouping.Enabled = false;
                    }
                }
            }
            #endregion

            // The two socket encodings exclude each other. Checking one is refused while the other
            // is checked, either on screen or in storage.
            if (e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_SOCKET_ENCODE_111)
                || e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_SOCKET_ENCODE_011))
            {
                bChecked = false;

                if (e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_SOCKET_ENCODE_111)
                    && e.NewValue == CheckState.Checked)
                {
                    num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_SOCKET_ENCODE_011);

                    if (num >= 0)
                    {
                        if (this.checkedListBoxGeneral.GetItemChecked(num))
                            bChecked = true;
                    }
                    else if (this.m_GeneralSetup.m_aSettings.GetSetting(40))
                    {
                        bChecked = true;
                    }
                }


                if (e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_SOCKET_ENCODE_011)
                    && e.NewValue == CheckState.Checked)
                {
                    num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_SOCKET_ENCODE_111);

                    if (num >= 0)
                    {
                        if (this.checkedListBoxGeneral.GetItemChecked(num))
                            bChecked = true;
                    }
                    else if (this.m_GeneralSetup.m_aSettings.GetSetting(39))
                        bChecked = true;
                }

                if (bChecked)
                {
                    e.NewValue = e.CurrentValue;

                    MessageBox.Show(ResourceManage.GetString("SelectEncodeErr"), SlpApp.theApp.sSoftName);
                }
            }

            // Any change to this row, checking or unchecking, shows the message and leaves the row
            // unchecked.
            if (e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_EMON))
            {
                MessageBox.Show(ResourceManage.GetString("Not available. Click OK."), SlpApp.theApp.sSoftName);
                e.NewValue = CheckState.Unchecked;
            }

            // The advanced date format and the 7-digit on-sale setting exclude each other. Each
            // block below refuses to check one while the other is set.
            num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_ADVANCED_DATE_FORMAT);
            if (e.Index == num && e.NewValue == CheckState.Checked)
            {
                bChecked = false;
                num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_ON_SALE_7_DIGIT);

                if (num >= 0)
                {
                    if (this.checkedListBoxGeneral.GetItemChecked(num))
                        bChecked = true;
                }
                else if (this.m_GeneralSetup.m_aSettings.GetSetting(46))
                    bChecked = true;

                if (bChecked)
                {
                    e.NewValue = e.CurrentValue;

                    MessageBox.Show(ResourceManage.GetString("SelectDateFlagErr"), SlpApp.theApp.sSoftName);
                }
            }

            num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_ON_SALE_7_DIGIT);
            if (e.Index == num && e.NewValue == CheckState.Checked)
            {
                bChecked = false;
                num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_ADVANCED_DATE_FORMAT);

                if (num >= 0)
                {
                    if (this.checkedListBoxGeneral.GetItemChecked(num))
                        bChecked = true;
                }
                else if (this.m_GeneralSetup.m_aSettings.GetSetting(13))
                    bChecked = true;

                if (bChecked)
                {
                    e.NewValue = e.CurrentValue;

                    MessageBox.Show(ResourceManage.GetString("SelectDateFlagErr"), SlpApp.theApp.sSoftName);
                }
            }

            //<M3.19>
            num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_IDENTIFY_TARE_MZ);
            // Unchecking the tare row also unchecks the overwrite-log row. SetItemChecked raises
            // ItemCheck again, but the block below only acts on a check.
            bool flag = e.Index == num && e.NewValue == CheckState.Unchecked;
            if (flag)
            {
                num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_OVERWRITE_LOG_PRINT_PATTERN);
                if (num >= 0 && this.checkedListBoxGeneral.GetItemChecked(num))
                    this.checkedListBoxGeneral.SetItemChecked(num, false);
            }
            #region Overwrite Log Print Print Pattern
            num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_OVERWRITE_LOG_PRINT_PATTERN);
            // The overwrite-log row can be checked only while the tare-identification setting is
            // on.
            if (e.Index == num && e.NewValue == CheckState.Checked)
            {
                bChecked = false;
                num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_IDENTIFY_TARE_MZ);
                if (num >= 0)
                {
                    if (!this.checkedListBoxGeneral.GetItemChecked(num))
                        bChecked = true;
                }
                else if (!this.m_GeneralSetup.m_aSettings.GetSetting(61))
                    bChecked = true;

                if (bChecked)
                {
                    e.NewValue = e.CurrentValue;

                    MessageBox.Show(ResourceManage.GetString("SelectProdTranFlagErr"), SlpApp.theApp.sSoftName);
                }
            }

            // These two settings exclude each other. The message names both of them, whichever one
            // was clicked.
            if (e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_ENDIX_NUM)
                || e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_DISPLAY_SCREEN_FLAG))
            {
                bChecked = false;

                if (e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_ENDIX_NUM)
                    && e.NewValue == CheckState.Checked)
                {
                    num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_DISPLAY_SCREEN_FLAG);

                    if (num >= 0)
                    {
                        if (this.checkedListBoxGeneral.GetItemChecked(num))
                            bChecked = true;
                    }
                    else if (this.m_GeneralSetup.m_aSettings.GetSetting(74))
                        bChecked = true;
                }

                if (e.Index == this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_DISPLAY_SCREEN_FLAG)
                    && e.NewValue == CheckState.Checked)
                {
                    num = this.m_nVisibleSettingList.IndexOf(SlpSettingId.IDS_SETTING_ENDIX_NUM);

                    if (num >= 0)
                    {
                        if (this.checkedListBoxGeneral.GetItemChecked(num))
                            bChecked = true;
                    }
                    else if (this.m_GeneralSetup.m_aSettings.GetSetting(42))
                        bChecked = true;
                }

                if (bChecked)
                {
                    e.NewValue = e.CurrentValue;

                    MessageBox.Show(
                        string.Format(
                            ResourceManage.GetString("MsgSelectSettingExclErr"),
                            SlpUtils.GetSlpSettingName(SlpSettingId.IDS_SETTING_ENDIX_NUM),
                            SlpUtils.GetSlpSettingName(SlpSettingId.IDS_DISPLAY_SCREEN_FLAG)),
                        SlpApp.theApp.sSoftName);
                }
            }
            #endregion
        }

        /// <summary>
        /// Typed keys are discarded, so the value changes only through the spinner buttons.
        /// </summary>
        private void numericUpDown1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void numericUpDown2_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Grouping and MRW cannot be used while the price-zone fields include the division-1
        /// price. In that case the selection is forced back to non-grouping.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioGrouping.Checked ||this.radioMRW.Checked)
            {
                if ( m_GeneralSetup.m_aPriceZoneFields.Count > 0 && m_GeneralSetup.m_aPriceZoneFields.Contains((int)SlpFieldId.IDS_FIELD_DIV1_PRICE))
                {
                    MessageBox.Show(ResourceManage.GetString("WPLNotSelectThisMode"), SlpApp.theApp.sSoftName);
                    // Checking this radio button raises CheckedChanged again. Neither grouping nor
                    // MRW is checked at that point, so no second message appears.
                    this.radioNonGrouping.Checked = true;
                }
            }
        }

        private void btnSelectLogo_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = ResourceManage.GetString("TitleImageFilter");

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // An empty file name is ignored, so the logo path changes only when a file was
                    // picked.
                    if (dialog.FileName != "")
                    {
                        textLogo.Text = dialog.FileName;
                    }
                }
            }
        }

        /// <summary>
        /// The text box takes SelectedPath after the dialog closes, whether or not the dialog was
        /// confirmed.
        /// </summary>
        private void btnSelectBackupDir_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = this.textBackupDir.Text;
                dialog.ShowDialog();
                this.textBackupDir.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Works like the backup-folder picker, but for the log folder.
        /// </summary>
        private void btnSelectLogDir_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = this.textLogDir.Text;
                dialog.ShowDialog();
                this.textLogDir.Text = dialog.SelectedPath;
            }
        }
    }
}
