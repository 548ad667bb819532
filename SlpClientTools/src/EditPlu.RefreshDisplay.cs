/*
 * Loads the current PLU's rows into the edit form's panels and controls, then decides which
 * commands, buttons and extra panels the user may use. RefreshDisplay takes a snapshot of
 * m_dataRow and binds it and its companion price, delivery and WPL rows to panels. Which panels it
 * binds depends on m_bSinglePriceMaster and m_nWPLMode. It ends by calling RefreshEnable, which
 * sets Save/New from the client's add and update support and sets Next/Previous from neighbours in
 * m_aPluSummary. GetZoneData, GetPriceMasterRow and GetWPLPriceMasterRow load per-PLU rows from
 * their tables, all keyed by m_nCurrentPluNo.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Common;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using ms = Teltavik.Slp.Common.MessageBoxDX;
using Resources = Teltavik.Slp.Resource.ResourceManage;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditPlu : System.Windows.Forms.Form
    {
        /// <summary>
        /// PLU情報の有無を表示
        /// </summary>
        private void RefreshDisplay()
        {
            try
            {
                // tableDummy is fetched only so NewRow below yields a row with the PLU table's
                // columns; its data rows are not read.
                DataTable tableDummy;
                m_tablePlus.Get(m_nCurrentPluNo, out tableDummy);
                m_ChangeBeforeDataRow = tableDummy.NewRow();
                // Copies the current values into a detached row, so m_ChangeBeforeDataRow keeps
                // the pre-edit state while panels write into m_dataRow. A null m_dataRow throws
                // here and lands in the catch below.
                m_ChangeBeforeDataRow.ItemArray = m_dataRow.ItemArray;

                // Show data for short description
                panelPlu.m_rowData = m_dataRow;
                panelPlu.RefreshFieldValues();

                // Price panels 1–5 are used only with multiple price masters. Panel 1 edits the
                // PLU row itself, and panels 2–5 edit rows taken from their own tables.
                if (!m_bSinglePriceMaster)
                {
                    m_panelPrice1.m_rowData = m_dataRow;
                    m_panelPrice1.RefreshFieldValues();
                    RefreshDisplayFormat(m_panelPrice1, m_tablePlus, m_dataRow);

                    m_panelPrice2.m_rowData = m_rowPrice2;
                    m_panelPrice2.RefreshFieldValues();
                    RefreshDisplayFormat(m_panelPrice2, m_tablePrice2, m_rowPrice2);

                    m_panelPrice3.m_rowData = m_rowPrice3;
                    m_panelPrice3.RefreshFieldValues();
                    RefreshDisplayFormat(m_panelPrice3, m_tablePrice3, m_rowPrice3);

                    m_panelPrice4.m_rowData = m_rowPrice4;
                    m_panelPrice4.RefreshFieldValues();
                    RefreshDisplayFormat(m_panelPrice4, m_tablePrice4, m_rowPrice4);

                    m_panelPrice5.m_rowData = m_rowPrice5;
                    m_panelPrice5.RefreshFieldValues();
                    RefreshDisplayFormat(m_panelPrice5, m_tablePrice5, m_rowPrice5);
                }

                // With IsCPSWHO the image number is read from field index 97 and only passed to
                // SetImage. Otherwise field index 129 is shown in numTextImageNo first, and the
                // control's value is then used for the image.
                if (SlpUtils.IsCPSWHO)
                {
                    SetImage(m_tablePlus.GetNumericValue(m_dataRow, 97));
                }
                else
                {
                    numTextImageNo.NumValue = m_tablePlus.GetNumericValue(m_dataRow, 129);
                    SetImage(numTextImageNo.NumValue);
                }

                // The two radio buttons mirror one flag, so exactly one of them ends up checked.
                radioActive.Checked = m_tablePlus.IsActive(m_dataRow);
                radioInActive.Checked = !radioActive.Checked;

                // Records the label number as loaded and gives it to the first description box
                // before its text is set.
                m_nOldLabelNo = GetPluLabelNo();
                descTextBox1.LabelNo = m_nOldLabelNo;
                descTextBox1.DescText = m_tablePlus.GetStringValue(m_dataRow, PluFields.DESCRIPTION);

                // SHOW the real edit Field
                descTextBox1.SetFocusToField();

                // Each of the five description tabs pairs a text with a language combo;
                // GetMultiLanguageComboIndex turns the stored language string into the combo
                // index.
                int nLanguageIndex = this.GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow, PluFields.ENGLISH_LANGUAGE));
                comboLanguage.SelectedIndex = nLanguageIndex;

                descTextBox2.DescText = m_tablePlus.GetStringValue(m_dataRow, PluFields.DESCRIPTION_2);

                nLanguageIndex = this.GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow, PluFields.LANGUAGE_2));
                comboLanguage2.SelectedIndex = nLanguageIndex;

                descTextBox3.DescText = m_tablePlus.GetStringValue(m_dataRow, PluFields.DESCRIPTION_3);

                nLanguageIndex = this.GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow, PluFields.LANGUAGE_3));
                comboLanguage3.SelectedIndex = nLanguageIndex;

                descTextBox4.DescText = m_tablePlus.GetStringValue(m_dataRow, PluFields.DESCRIPTION_4);

                nLanguageIndex = this.GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow, PluFields.LANGUAGE_4));
                comboLanguage4.SelectedIndex = nLanguageIndex;

                descTextBox5.DescText = m_tablePlus.GetStringValue(m_dataRow, PluFields.DESCRIPTION_5);

                nLanguageIndex = this.GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow, PluFields.LANGUAGE_5));
                comboLanguage5.SelectedIndex = nLanguageIndex;

                // Every refresh returns to the first description tab, whichever tab was open for
                // the previous PLU.
                tabControlDesc.SelectedTab = tabPageDesc1;

                // The three WPL branches test distinct m_nWPLMode values, so at most one runs, and
                // each requires m_bIncludeWPL5000. Mode 0 binds deliveries 2–4 and WPL prices 2–5.
                // Mode 1 binds delivery panel 1 to the PLU row itself. Mode 2 binds WPL prices
                // 2–15, and only with a single price master.
                if (m_nWPLMode == 0 && m_bIncludeWPL5000)
                {
                    m_panelDelivery2.m_rowData = m_WPLrowDelivery2;
                    m_panelDelivery2.RefreshFieldValues();
                    m_panelDelivery3.m_rowData = m_WPLrowDelivery3;
                    m_panelDelivery3.RefreshFieldValues();
                    m_panelDelivery4.m_rowData = m_WPLrowDelivery4;
                    m_panelDelivery4.RefreshFieldValues();

                    m_panelWPLPrice2.m_rowData = m_WPLrowPrice2;
                    m_panelWPLPrice2.RefreshFieldValues();
                    m_panelWPLPrice3.m_rowData = m_WPLrowPrice3;
                    m_panelWPLPrice3.RefreshFieldValues();
                    m_panelWPLPrice4.m_rowData = m_WPLrowPrice4;
                    m_panelWPLPrice4.RefreshFieldValues();
                    m_panelWPLPrice5.m_rowData = m_WPLrowPrice5;
                    m_panelWPLPrice5.RefreshFieldValues();
                }

                if (m_nWPLMode == 1 && m_bIncludeWPL5000)
                {
                    m_panelDelivery1.m_rowData = m_dataRow;
                    m_panelDelivery1.RefreshFieldValues();
                }

                if (m_nWPLMode == 2 && m_bIncludeWPL5000 && m_bSinglePriceMaster)
                {
                    m_panelWPLPrice2.m_rowData = m_WPLrowPrice2;
                    m_panelWPLPrice2.RefreshFieldValues();
                    m_panelWPLPrice3.m_rowData = m_WPLrowPrice3;
                    m_panelWPLPrice3.RefreshFieldValues();
                    m_panelWPLPrice4.m_rowData = m_WPLrowPrice4;
                    m_panelWPLPrice4.RefreshFieldValues();
                    m_panelWPLPrice5.m_rowData = m_WPLrowPrice5;
                    m_panelWPLPrice5.RefreshFieldValues();
                    m_panelWPLPrice6.m_rowData = m_WPLrowPrice6;
                    m_panelWPLPrice6.RefreshFieldValues();
                    m_panelWPLPrice7.m_rowData = m_WPLrowPrice7;
                    m_panelWPLPrice7.RefreshFieldValues();
                    m_panelWPLPrice8.m_rowData = m_WPLrowPrice8;
                    m_panelWPLPrice8.RefreshFieldValues();
                    m_panelWPLPrice9.m_rowData = m_WPLrowPrice9;
                    m_panelWPLPrice9.RefreshFieldValues();
                    m_panelWPLPrice10.m_rowData = m_WPLrowPrice10;
                    m_panelWPLPrice10.RefreshFieldValues();
                    m_panelWPLPrice11.m_rowData = m_WPLrowPrice11;
                    m_panelWPLPrice11.RefreshFieldValues();
                    m_panelWPLPrice12.m_rowData = m_WPLrowPrice12;
                    m_panelWPLPrice12.RefreshFieldValues();
                    m_panelWPLPrice13.m_rowData = m_WPLrowPrice13;
                    m_panelWPLPrice13.RefreshFieldValues();
                    m_panelWPLPrice14.m_rowData = m_WPLrowPrice14;
                    m_panelWPLPrice14.RefreshFieldValues();
                    m_panelWPLPrice15.m_rowData = m_WPLrowPrice15;
                    m_panelWPLPrice15.RefreshFieldValues();
                }

                // Runs after all description texts are set, so the remaining-character counts
                // reflect the loaded PLU.
                RefreshCharRemaining();

                if (m_bCreateBitmap)
                {
                    // The preview bitmap is laid out from the width of the PLU's own label number
                    // and its maximum register description line count.
                    int nLabelWidth = GetLabelWidth((int)m_tablePlus.GetLongValue(m_dataRow, PluFields.LABEL_NO));
                    int nMaxLine = m_tablePlus.GetNumericValue(m_dataRow, PluFields.MAX_REGISTER_DESCRIPTION_LINES);
                    descBitmap.ChangeData(m_tablePlus.GetStringValue(m_dataRow, PluFields.DESCRIPTION), nLabelWidth, nMaxLine);
                    descBitmap.SetFocusToField();
                }

                // Called only after the rows are bound, because availability depends on the loaded
                // row and PLU number.
                RefreshEnable();

                // The main panel's format is refreshed last, after the enable state has been set.
                RefreshDisplayFormat(panelPlu, m_tablePlus, m_dataRow);
            }
            catch(Exception exp)
            {
                // Any failure is logged and a general error is shown. Controls filled before the
                // failing step keep their new values, and the rest keep the previous PLU's values.
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_GENERAL);
            }
        }

        /// <summary>
        /// Plu情報の利用可否
        /// </summary>		
        private void RefreshEnable()
        {
            try
            {
                int nPluNo = 0;
                // Both values are read from m_dataRow before the null checks below.
                nPluNo = m_tablePlus.GetNumericValue(m_dataRow, PluFields.PLU_NO);
                long nControlFlag = m_tablePlus.GetLongValue(m_dataRow, PluTable.COL_CONTROL_FLAG);

                // When m_dataRow is set, the four branches cover every combination of update and
                // add support. Wherever Save can be enabled, a host PLU (judged from the control
                // flag) still disables it. When m_dataRow is null, Save and New keep their
                // previous state.
                if (m_dataRow != null && m_SlpClient.IsDataUpdateSupported(SlpDataTableId.PLU) && m_SlpClient.IsDataAddSupported(SlpDataTableId.PLU))
                {
                    menuSave.Enabled = !SlpUtils.IsHostPlu(nControlFlag);
                    buttonSave.Enabled = menuSave.Enabled;

                    buttonNew.Enabled = true;
                    menuNew.Enabled = true;
                }
                else if (m_dataRow != null && m_SlpClient.IsDataAddSupported(SlpDataTableId.PLU) && !m_SlpClient.IsDataUpdateSupported(SlpDataTableId.PLU))
                {
                    buttonNew.Enabled = true;
                    menuNew.Enabled = true;

                    if (m_bIsNewPlu)
                    {
                        menuSave.Enabled = !SlpUtils.IsHostPlu(nControlFlag);
                        buttonSave.Enabled = menuSave.Enabled;
                    }
                    else
                    {
                        buttonSave.Enabled = false;
                        menuSave.Enabled = false;
                    }
                }
                else if(m_dataRow != null && m_SlpClient.IsDataUpdateSupported(SlpDataTableId.PLU) && !m_SlpClient.IsDataAddSupported(SlpDataTableId.PLU))
                {
                    buttonNew.Enabled = false;
                    menuNew.Enabled = false;

                    menuSave.Enabled = !SlpUtils.IsHostPlu(nControlFlag);
                    buttonSave.Enabled = menuSave.Enabled;
                }
                else if (m_dataRow != null && !m_SlpClient.IsDataUpdateSupported(SlpDataTableId.PLU) && !m_SlpClient.IsDataAddSupported(SlpDataTableId.PLU))
                {
                    buttonSave.Enabled = false;
                    menuSave.Enabled = false;
                    buttonNew.Enabled = false;
                    menuNew.Enabled = false;
                }

                //Next button
                PluSummary nextPluSummary = GetNextPluSummary(m_aPluSummary, m_nCurrentPluNo);
                menuNext.Enabled = (nextPluSummary != null);
                buttonNext.Enabled = menuNext.Enabled;

                //Previous Button
                PluSummary prevPluSummary = GetPrevPluSummary(m_aPluSummary, m_nCurrentPluNo);
                menuPrev.Enabled = (prevPluSummary != null);
                buttonPrev.Enabled = menuPrev.Enabled;

                buttonNutrition.Visible = m_SlpClient.IsDataViewSupported(SlpDataTableId.MAF) ? true : false;

                // Ingredients are shown for the North America country version with INGRED viewing,
                // or for NZ/Australia with AUSTRALIA viewing; every other case hides the button.
                if ((SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.NORTH_AMERICA && m_SlpClient.IsDataViewSupported(SlpDataTableId.INGRED))
                    || (SlpUtils.IsNzAust && m_SlpClient.IsDataViewSupported(SlpDataTableId.AUSTRALIA)))
                {
                    buttonIngred.Visible = true;
                }
                else
                {
                    buttonIngred.Visible = false;
                }

                // Under IsCPSWHO, panelStatus visibility is not changed here.
                if (!SlpUtils.IsCPSWHO)
                {
                    panelStatus.Visible = m_SlpClient.IsOperationSupported(SlpOperationId.ACTIVE);
                }

                // The button appears when the PLU is a key in either hashtable; keys are compared
                // as int. If the PLU is in both, the campaign branch wins.
                buttonGoPriceChange.Visible = (m_htCampaignPlus != null && m_htCampaignPlus.ContainsKey((int)m_nCurrentPluNo))
                    || (m_htPriceChangePlus != null && m_htPriceChangePlus.ContainsKey((int)m_nCurrentPluNo));
                if (buttonGoPriceChange.Visible)
                {
                    if (m_htCampaignPlus != null && m_htCampaignPlus.ContainsKey((int)m_nCurrentPluNo))
                    {
                        buttonGoPriceChange.Text = Resources.GetString("Ca&mpaign");
                        buttonGoPriceChange.ButtonType = ButtonEx.ButtonTypes.PluInfoCampaignBtn;
                    }
                    else if (m_htPriceChangePlus != null && m_htPriceChangePlus.ContainsKey((int)m_nCurrentPluNo))
                    {
                        buttonGoPriceChange.Text = Resources.GetString("Pr&ice Change");
                        buttonGoPriceChange.ButtonType = ButtonEx.ButtonTypes.PluInfoPriceChangeBtn;
                    }
                    // The tooltip is set after ButtonType so that it matches the chosen button
                    // type.
                    toolTip.SetToolTip(buttonGoPriceChange, ButtonEx.GetToolTip(buttonGoPriceChange.ButtonType));
                }

                // Preparation and Allergen buttons can appear only for IsAusCostco with a PPL
                // system; otherwise both stay hidden.
                if (SlpUtils.IsAusCostco && SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.PPL))
                {
                    buttonPreparation.Visible = SlpClient.m_Setup.IsDataSupported(SlpDataTableId.PREPARATION);
                    buttonAllergen.Visible = SlpClient.m_Setup.IsDataSupported(SlpDataTableId.ALLERGENC);
                }
                else
                {
                    buttonPreparation.Visible = false;
                    buttonAllergen.Visible = false;
                }

                if (!m_bSinglePriceMaster)
                {
                    RefreshCheckBox();
                }
            }
            catch (Exception exp)
            {
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_GENERAL);
            }
        }

        /// <summary>
        /// Returns the entry after the current PLU, or null when there is none. When the PLU is in
        /// the list, the answer goes by position. For list 10,20,30 and current 20 it returns 30;
        /// for current 30, index 3 is out of range, so it returns null. When the PLU is absent, the
        /// scan returns the first entry in list order whose number is larger; for current 15 that
        /// is 20.
        /// </summary>
        private PluSummary GetNextPluSummary(ArrayList aPluSummarys, long nCurrentPluNo) {
            PluSummary nextPluSummary = null;

            int index = this.GetPluSummaryIndex(aPluSummarys, nCurrentPluNo);

            if (0 > index)
            {
                for (int i = 0; i < aPluSummarys.Count; i++)
                {
                    PluSummary aPluSummary = (PluSummary)aPluSummarys[i];
                    // The difference is taken as long, so the comparison works directly on the two
                    // PLU numbers.
                    long nLongDiff = (long)aPluSummary.m_nPluNo - nCurrentPluNo;
                    if (0 < nLongDiff)
                    {
                        nextPluSummary = aPluSummary;
                        break;
                    }
                }
            }
            else
            {
                int nextIndex = index + 1;
                if (aPluSummarys.Count > nextIndex)
                {
					nextPluSummary = (PluSummary)aPluSummarys[nextIndex];
                }
            }
            return nextPluSummary;
        }

        /// <summary>
        /// Mirror of GetNextPluSummary. A listed PLU takes the entry before it, and the first entry
        /// gets null. An absent PLU scans from the end for the first smaller number; for list
        /// 10,20,30 and current 25 it returns 20, and for current 5 it returns null.
        /// </summary>
        private PluSummary GetPrevPluSummary(ArrayList aPluSummarys, long nCurrentPluNo) {
            PluSummary prevPluSummary = null;

            int index = this.GetPluSummaryIndex(aPluSummarys, nCurrentPluNo);

            if (0 > index)
            {
                for (int i = aPluSummarys.Count - 1; 0 <= i; i--)
                {
                    PluSummary aPluSummary = (PluSummary)aPluSummarys[i];
                    long nLongDiff = (long)aPluSummary.m_nPluNo - nCurrentPluNo;
                    if (0 > nLongDiff)
                    {
                        prevPluSummary = aPluSummary;
                        break;
                    }
                }
            }
            else
            {
                int prevIndex = index - 1;
                if (0 <= prevIndex)
                {
					prevPluSummary = (PluSummary)aPluSummarys[prevIndex];
                }
            }

            return prevPluSummary;
        }

        /// <summary>
        /// Linear search that returns the index of the first entry with this PLU number, so a
        /// duplicate resolves to its earliest position. It returns -1 for a PLU that is not listed
        /// or for an empty list.
        /// </summary>
        private int GetPluSummaryIndex(ArrayList aPluSummarys, long nPluNo) {
            int returnIndex = -1;
            for (int i = 0; i < aPluSummarys.Count; i++)
            {
				PluSummary aPluSummary = (PluSummary)aPluSummarys[i];
				if (nPluNo == aPluSummary.m_nPluNo)
                {
                    returnIndex = i;
                    break;
                }
            }
            return returnIndex;
        }

        /// <summary>
        /// Loads the PLU's price-zone child rows into m_aZoneValues as PriceZoneValue entries of
        /// zone, field id and value. When zones are disabled it returns SUCCESS at once and leaves
        /// m_aZoneValues untouched.
        /// </summary>
        private SlpErrCode GetZoneData()
        {
            if (!IsPriceZonesEnabled) {
                return SlpErrCode.SUCCESS;
            }
            try
            {
                SlpErrCode err = m_tablePriceZone.GetChildRows(m_nCurrentPluNo, out m_dataTableZone);
                if (err != SlpErrCode.SUCCESS)
                {
                    // On a lookup error, the code returns before m_aZoneValues is replaced, so the
                    // earlier list stays in place.
                    return err;
                }

                m_aZoneValues = new ArrayList();
                foreach (DataRow row in m_dataTableZone.Rows)
                {
                    PriceZoneValue zoneValue = new PriceZoneValue();
                    zoneValue.nPluNo = m_nCurrentPluNo;
                    zoneValue.nZone = m_tablePriceZone.GetNumericValue(row, (int)PriceZoneFields.ZONE);
                    zoneValue.nFieldId = m_tablePriceZone.GetNumericValue(row, (int)PriceZoneFields.FIELD_ID);
                    zoneValue.nValue = m_tablePriceZone.GetNumericValue(row, (int)PriceZoneFields.FIELD_VALUE);
                    m_aZoneValues.Add(zoneValue);
                }

                // The rows are cleared once copied, and m_dataTableZone keeps only its columns;
                // m_aZoneValues becomes the sole copy of the zone values.
                m_dataTableZone.Rows.Clear();
            }
            catch (Exception exp)
            {
                // After an exception, SUCCESS is still returned, and m_aZoneValues may hold only
                // the rows read before the failure.
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_GENERAL);
            }

            return SlpErrCode.SUCCESS;
        }

        /// <summary>
        /// Gives rowPrice a detached row for the current PLU. It copies the first stored row when
        /// one exists, and any further rows are ignored. Otherwise it fills table defaults, plus
        /// LINK_ID set to the PLU number as text when the PLU_LINK_ID setting is on. On a lookup
        /// error it shows the error, closes the form and leaves rowPrice unchanged.
        /// </summary>
        private void GetPriceMasterRow(SlpDbTable tablePrice, ref DataRow rowPrice)
        {
            DataTable tablePrice2;
            SlpErrCode errCode = tablePrice.Get(m_nCurrentPluNo, out tablePrice2);
            if (errCode != SlpErrCode.SUCCESS)
            {
                ClientUtils.ShowErrorMessage(errCode);
                this.Close();
                return;
            }
            rowPrice = tablePrice2.NewRow();

            DataRow rowPriceTmp;
            if (tablePrice2.Rows.Count > 0)
            {
                rowPriceTmp = tablePrice2.Rows[0];
            }
            else
            {
                rowPriceTmp = null;
            }

            if (rowPriceTmp != null)
            {
                tablePrice.CopyRowValues(rowPrice, rowPriceTmp);
            }
            else
            {
                tablePrice.SetDefaults(rowPrice, m_nCurrentPluNo);
                if (SlpUtils.GetSetting(SlpSettingId.PLU_LINK_ID))
                {
                    tablePrice.SetValue(rowPrice, PluFields.LINK_ID, m_nCurrentPluNo.ToString());
                }
            }
        }

        /// <summary>
        /// Same loading as GetPriceMasterRow for WPL price tables: it copies the first stored row,
        /// falls back to defaults, and on error shows the message, closes the form and leaves
        /// rowPrice unchanged. It never sets LINK_ID.
        /// </summary>
        private void GetWPLPriceMasterRow(SlpDbTable tablePrice, ref DataRow rowPrice)
        {
            DataTable tablePrice2;
            SlpErrCode errCode = tablePrice.Get(m_nCurrentPluNo, out tablePrice2);
            if (errCode != SlpErrCode.SUCCESS)
            {
                ClientUtils.ShowErrorMessage(errCode);
                this.Close();
                return;
            }
            rowPrice = tablePrice2.NewRow();

            DataRow rowPriceTmp;
            if (tablePrice2.Rows.Count > 0)
            {
                rowPriceTmp = tablePrice2.Rows[0];
            }
            else
            {
                rowPriceTmp = null;
            }

            if (rowPriceTmp != null)
            {
                tablePrice.CopyRowValues(rowPrice, rowPriceTmp);
            }
            else
            {
                tablePrice.SetDefaults(rowPrice, m_nCurrentPluNo);
            }
        }
    }
}
