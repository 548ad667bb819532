/*
 * Handles the PLU editor's menus, buttons and field-panel callbacks. Most clicks are routed to Do*
 * methods, which work on the shared m_dataRow and m_tablePlus for the current PLU. The Nutrition
 * button picks a country-specific nutrition dialog, and the campaign/price-change button opens
 * whichever schedule contains m_nCurrentPluNo. The numeric-change callbacks validate input and
 * return false to reject it; they also mirror edits between panelPlu and m_panelPrice1 and adjust
 * decimal places. A right-click on a zone field opens a per-zone price editor whose results are
 * merged into m_aZoneValues only when the user confirms.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlClient;

using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI.Menus;
using System.Linq;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditPlu : System.Windows.Forms.Form
    {
		/// <summary>
		/// Closes the editor. Without an MDI parent the form simply closes. Inside the parent, the
		/// list form is refreshed and reselected only when SaveIfModified succeeds; otherwise the
		/// parent just returns to the previous form.
		/// </summary>
		void DoClose()
        {
			IParentForm ParentForm = (IParentForm)MdiParent;
            if (ParentForm == null)
            {
                Close();
                return;
            }

            // When SaveIfModified returns false, ReturnForm runs here and the method stops, so the
            // parent form is asked to return only once on that path.
            if (!SaveIfModified())
            {
				ParentForm.ReturnForm();
				return;
            }

			m_bCheckModified = true;
			// This is a direct cast, so a PreviousForm that is not an IPluListForm throws here. A
			// null PreviousForm passes through and skips the list refresh.
			IPluListForm form = (IPluListForm)ParentForm.PreviousForm;
			if (form != null) 
            {
				// The client's PluSummary is reset to null and then read back, so the list
				// receives whatever the getter yields after the reset, not the old cached summary.
				// The current PLU is then reselected so the list lands on the record just edited.
				m_SlpClient.PluSummary = null;
				form.PLUList.m_aPluSummary = m_SlpClient.PluSummary;
				form.PLUList.RefreshList();
				form.PLUList.SelectedPluNo = m_nCurrentPluNo;
				form.PLUList.Focus();
			}

			ParentForm.ReturnForm();

        }

        /// <summary>
        /// Opens the US-style nutrition editor for the current PLU. UpdateFieldValues runs first so
        /// that edits still in the panel reach m_dataRow before the PLU number is read from it. Any
        /// exception is logged and shown as a generic unexpected error.
        /// </summary>
        void DoNutritionUsa()
        {
	        try
	        {
                panelPlu.UpdateFieldValues();

                long nPluNo = m_tablePlus.GetLongValue(m_dataRow, (int)SlpPluFieldId.eNo);

                using (EditNutritionUsa dialog = new EditNutritionUsa())
                {
                    dialog.m_bAllowNew = false;
                    dialog.m_nCurrentPluNo = nPluNo;
                    dialog.m_tableNutr = (NutritionTable)m_SlpClient.GetTable(SlpDataTableId.NUTR);
                    dialog.m_aPluSummary = m_aPluSummary;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.m_bPluSaved = false;
                    dialog.ShowDialog();
                }
	        }
	        catch (Exception e)
	        {
		        SlpClient.m_EventLog.LogException(e);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED); 
	        }
        }

        /// <summary>
        /// Same flow as DoNutritionUsa, but it uses the EditNutritionUsaNew dialog bound to the
        /// NUTR_USA table instead of NUTR.
        /// </summary>
        void DoNutritionUsaNew()
        {
	        try
	        {
                panelPlu.UpdateFieldValues();

                long nPluNo = m_tablePlus.GetLongValue(m_dataRow, (int)SlpPluFieldId.eNo);

                using (EditNutritionUsaNew dialog = new EditNutritionUsaNew())
                {
                    dialog.m_bAllowNew = false;
                    dialog.m_nCurrentPluNo = nPluNo;
                    dialog.m_tableNutr = (NutritionUSATable)m_SlpClient.GetTable(SlpDataTableId.NUTR_USA);
                    dialog.m_aPluSummary = m_aPluSummary;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.m_bPluSaved = false;
                    dialog.ShowDialog();
                }
	        }
	        catch (Exception e)
	        {
		        SlpClient.m_EventLog.LogException(e);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED); 
	        }
        }

        /// <summary>
        /// Unlike the US and NZ variants, this dialog is allowed to create new records (m_bAllowNew
        /// is true) and also receives the PLU table. The panel values are flushed after the dialog
        /// object is created but before the PLU number is read.
        /// </summary>
        void DoNutritionHK()
        {
	        try
	        {
                using (EditNutritionHK dialog = new EditNutritionHK())
                {
                    panelPlu.UpdateFieldValues();

                    long nPluNo = m_tablePlus.GetLongValue(m_dataRow, (int)SlpPluFieldId.eNo);

                    dialog.m_nCurrentPluNo = nPluNo;
                    dialog.m_tableNutr = (NutritionTable)m_SlpClient.GetTable(SlpDataTableId.NUTR);
                    dialog.m_tablePlu = (PluTable)m_SlpClient.GetTable(SlpDataTableId.PLU);
                    dialog.m_aPluSummary = m_aPluSummary;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.m_bAllowNew = true;
                    dialog.ShowDialog();
                }
	        }
	        catch (Exception e)
	        {
		        SlpClient.m_EventLog.LogException(e);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED); 
	        }
        }

        /// <summary>
        /// Opens the NZ-style nutrition editor. Afterwards it may copy the dialog's nutrition flag
        /// back into this PLU's row.
        /// </summary>
        void DoNutritionNz()
        {
	        try
	        {
                panelPlu.UpdateFieldValues();

                long nPluNo = m_tablePlus.GetLongValue(m_dataRow, (int)SlpPluFieldId.eNo);

                using (EditNutritionNZ dialog = new EditNutritionNZ())
                {
                    dialog.m_bAllowNew = false;
                    dialog.m_nCurrentPluNo = nPluNo;
                    dialog.m_tableNutr = (NutritionTable)m_SlpClient.GetTable(SlpDataTableId.NUTR);
                    dialog.m_tablePlu = (PluTable)m_SlpClient.GetTable(SlpDataTableId.PLU);
                    dialog.m_aPluSummary = m_aPluSummary;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.ShowDialog();
                    // A negative m_nOrigPluNutrFlag means nothing is written back. Any value of
                    // zero or more replaces ePluNutFlag in m_dataRow and is redrawn in the panel,
                    // so the form shows the flag the dialog left behind.
                    if (dialog.m_nOrigPluNutrFlag >= 0)
                    {
                       m_tablePlus.SetValue(m_dataRow, (int)SlpPluFieldId.ePluNutFlag,
                                                        dialog.m_nOrigPluNutrFlag);
                       panelPlu.RefreshFieldValue((int)SlpPluFieldId.ePluNutFlag);
                    }
                }
	        }
	        catch (Exception e)
	        {
		        SlpClient.m_EventLog.LogException(e);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED); 
	        }
        }

        /// <summary>
        /// Opens the EU-style nutrition editor. It uses the custom text table and a message table
        /// chosen by the m_nVitaminsMineralsLink setting; that table must be a MsgTextTable or the
        /// cast throws, which the catch reports as an unexpected error.
        /// </summary>
        void DoNutritionEU()
        {
	        try
	        {
                panelPlu.UpdateFieldValues();

                long nPluNo = m_tablePlus.GetLongValue(m_dataRow, (int)SlpPluFieldId.eNo);

                using (EditNutritionEU dialog = new EditNutritionEU())
                {
                    dialog.m_bAllowNew = false;
                    dialog.m_nCurrentPluNo = nPluNo;
                    dialog.m_tableCustomText = (CustomTextTable)m_SlpClient.GetTable(SlpDataTableId.CUSTOM_TEXT);
                    dialog.m_tableMsg = (MsgTextTable)m_SlpClient.GetTable(theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink);
                    dialog.m_aPluSummary = m_aPluSummary;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.ShowDialog();
                }
	        }
	        catch (Exception e)
	        {
		        SlpClient.m_EventLog.LogException(e);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED); 
	        }
        }

        /// <summary>
        /// Opens the ingredient editor for the current PLU. Japan installations read ingredient
        /// messages from JP_INGRED_MSG; every other country version uses the general MSGS table.
        /// </summary>
        void DoIngred()
        {
	        try
	        {
                panelPlu.UpdateFieldValues();

                long nPluNo = m_tablePlus.GetLongValue(m_dataRow, (int)SlpPluFieldId.eNo);
               
                using (EditIngredNz dialog = new EditIngredNz())
                {
                    dialog.m_bAllowNew = false;
                    dialog.m_nCurrentPluNo = nPluNo;
                    if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SLP_CTRY_JAPAN)
                    {
                        dialog.m_tableMsg = m_SlpClient.GetTable(SlpDataTableId.JP_INGRED_MSG);
                    }
                    else
                    {
                        dialog.m_tableMsg = m_SlpClient.GetTable(SlpDataTableId.MSGS);
                    }
                    dialog.m_aPluSummary = m_aPluSummary;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.ShowDialog();
                }
	        }
	        catch (Exception e)
	        {
		        SlpClient.m_EventLog.LogException(e);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED); 
	        }
        }

        /// <summary>
        /// Edits the campaign linked to the current PLU, then removes the campaign from the scales
        /// and sends it again. Every early return before the scale step leaves the scales
        /// untouched, including a cancelled dialog and a missing update permission.
        /// </summary>
        void DoEditCampaign()
        {
	        SlpErrCode nRes = SlpErrCode.ERR_OK;

	        try
	        {
                // The Hashtable is keyed by the PLU number cast to int. A missing key yields null,
                // and a non-int value also ends the method silently.
                object objCampaignId = m_htCampaignPlus[(int)m_nCurrentPluNo];
                if (objCampaignId == null || !(objCampaignId is Int32))
                {
                    return;
                }

                int nCampaignId = (Int32)objCampaignId;

                DataTable dataTableCampaign, dataTableCampaignPlus;
                SlpDbTable tableCampaign, tableCampaignPlus;
                DataRow dataRow;

                tableCampaign = m_SlpClient.GetTable(SlpDataTableId.CAMPAIGN);
                tableCampaignPlus = m_SlpClient.GetTable(SlpDataTableId.CAMPAIGN_PLUS);

                // Get the original row from the client db and make a local copy for editing
                nRes = tableCampaign.Get(nCampaignId, out dataTableCampaign);
                if (nRes != SlpErrCode.ERR_OK)
                {
                    ClientUtils.ShowErrorMessage(nRes);
                    return;
                }
            
		        if (dataTableCampaign.Rows.Count == 0)
		        {
			        MessageBox.Show(ResourceManage.GetString("MsgItemNotExist"), 
				        			theApp.sSoftName);
			        return;
		        }

		        dataRow = dataTableCampaign.Rows[0];

                // The dialog edits a detached copy of the row. Cancelling therefore leaves the
                // original row, and the table it belongs to, unchanged.
                DataRow dataRowCopy = dataTableCampaign.NewRow();

                tableCampaign.CopyRowValues(dataRowCopy, dataRow);

                // Now get the plu data
                nRes = tableCampaignPlus.GetChildRows(nCampaignId, out dataTableCampaignPlus);

                // A failure while loading the campaign's PLU rows ends the method without any
                // message, unlike the failure of the campaign row lookup above.
                if (nRes != SlpErrCode.ERR_OK || dataTableCampaignPlus == null)
                {
                    return;
                }

                using (EditCampaign dialog = new EditCampaign())
                {
                    dialog.m_dataRow = dataRowCopy;
                    dialog.m_tableCampaign = tableCampaign;
                    dialog.m_tableCampaignPlus = tableCampaignPlus;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.m_dataTableCampaignPlus = dataTableCampaignPlus;
                    dialog.m_bAllowRecNoChange = false;

                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // If we don't have update permission, close without
                    // saving
                    if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.CAMPAIGN))
                    {
                        return;
                    }

                    // Record the update in the Log
                    m_SlpClient.LogUpdate(tableCampaign, nCampaignId);

                    // Copy the changes back into the original data row, tidy up plu edit data
                    tableCampaign.CopyRowValues(dataRow, dialog.m_dataRow);

                    // Column 0 of every campaign PLU row is set to this campaign id, which ties
                    // rows added in the dialog to the campaign before UpdateChildRows saves them.
                    foreach (DataRow dr in dialog.m_dataTableCampaignPlus.Rows)
                    {
                            tableCampaignPlus.SetValue(dr, 0, nCampaignId);
                    }

                    // Update the local copy
                    tableCampaign.Update(dataTableCampaign);
                    tableCampaignPlus.UpdateChildRows(nCampaignId, dialog.m_dataTableCampaignPlus);
                }

                // delete all and send again
                GetScaleSetup();
                if (aScales.Count > 0)
                {
                    int DelCount;
                    m_SlpClient.DeleteOnScale(aScales, SlpDataTableId.CAMPAIGN, nCampaignId, nCampaignId, out DelCount);
                }
                m_SlpClient.SendToScale(SlpDataTableId.CAMPAIGN, nCampaignId);
	        }
	        catch (Exception e)
	        {
		        SlpClient.m_EventLog.LogException(e);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED); 
	        }
        }

        /// <summary>
        /// Opens the batch price change that contains the current PLU. The dialog gets the live
        /// header row, not a copy, and OnModifiedSchedules is called only when the dialog returns
        /// OK.
        /// </summary>
        void DoEditPriceChange()
        {
	        SlpErrCode nRes = SlpErrCode.ERR_OK;

	        try
	        {
                object objPriceChgId = m_htPriceChangePlus[(int)m_nCurrentPluNo];
                if (objPriceChgId == null || !(objPriceChgId is Int32)) 
                {
			        return;
                }

                int nPriceChgId = (Int32) objPriceChgId;

                DataTable dataTableCampaign;
                SlpDbTable tablePriceChanges, tablePriceChangePlus;
                DataRow dataRow;

                tablePriceChanges = m_SlpClient.GetTable(SlpDataTableId.PRICE_CHANGES);
                tablePriceChangePlus = m_SlpClient.GetTable(SlpDataTableId.PRICE_CHANGE_PLUS);

                // Now get the Price Change data
                nRes = tablePriceChanges.Get(nPriceChgId, out dataTableCampaign);
                if (nRes != SlpErrCode.ERR_OK)
                {
                    ClientUtils.ShowErrorMessage(nRes);
			        return;
                }

		        if (dataTableCampaign.Rows.Count == 0)
		        {
			        MessageBox.Show(ResourceManage.GetString("MsgItemNotExist"), 
				        			theApp.sSoftName);
			        return;
		        }

		        dataRow = dataTableCampaign.Rows[0];
        		
                using (EditBatchPriceChange dialog = new EditBatchPriceChange())
                {
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.m_tablePriceChanges = (PriceChangeTable)tablePriceChanges;
                    dialog.m_tablePriceChangePlus = tablePriceChangePlus;
                    dialog.m_dataTablePriceChanges = dataTableCampaign;
                    dialog.m_dataRow = dataRow;
                    dialog.m_bIsNew = false;

                    nRes = tablePriceChangePlus.GetChildRows(nPriceChgId, out dataTableCampaign);
                    // This throw is caught by the method's own catch block, so the user sees the
                    // generic unexpected-error message and the detailed text goes only to the
                    // event log.
                    if (nRes != SlpErrCode.ERR_OK || dataTableCampaign == null)
                    {
                        throw new Exception(ResourceManage.GetString("Error getting price change PLU data from server. Result:") + SlpUtils.GetErrorMessage(nRes));
                    }
                    dialog.m_dataTablePriceChangePlus = dataTableCampaign;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        m_SlpClient.OnModifiedSchedules();
                    }
                }	        
	        }
	        catch (Exception e)
	        {
		        SlpClient.m_EventLog.LogException(e);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED); 
	        }
        }

        private void menuNew_Click(object sender, EventArgs e)
        {
			DoNewPlu();        
       }

		private void menuSave_Click(object sender, EventArgs e)
		{
			DoSave();		
		}

		private void menuNext_Click(object sender, EventArgs e)
		{
			DoNext();		
		}

		private void menuPrev_Click(object sender, EventArgs e)
		{
			DoPrev();		
		}

		private void menuClose_Click(object sender, EventArgs e)
		{
			DoClose();	
		}

		/// <summary>
		/// Every edit-menu action that can change the description text calls RefreshCharRemaining
		/// afterwards so the remaining-character count stays current. Copy and Select All leave the
		/// text unchanged and skip it.
		/// </summary>
		private void menuUndo_Click(object sender, EventArgs e)
		{
			descTextBox1.OnUndo();
			RefreshCharRemaining();
		}

		private void menuRedo_Click(object sender, EventArgs e)
		{
			descTextBox1.OnRedo();
			RefreshCharRemaining();
		}

		private void menuCut_Click(object sender, EventArgs e)
		{
			descTextBox1.OnCut();
			RefreshCharRemaining();
		}

		private void menuCopy_Click(object sender, EventArgs e)
		{
			descTextBox1.OnCopy();
		}

		private void menuPaste_Click(object sender, EventArgs e)
		{
			descTextBox1.OnPaste();
			RefreshCharRemaining();
		}

		private void menuDelete_Click(object sender, EventArgs e)
		{
			descTextBox1.OnDelete();
			RefreshCharRemaining();
		}

		private void menuSelectAll_Click(object sender, EventArgs e)
		{
			descTextBox1.OnSelectAll();
		}

		/// <summary>
		/// Menu item states are recomputed each time the Edit menu opens. Delete is enabled under
		/// the same condition as Cut (CanCut).
		/// </summary>
		private void menuEdit_Popup(object sender, EventArgs e)
		{
			menuUndo.Enabled = descTextBox1.CanUndo;
			menuRedo.Enabled = descTextBox1.CanRedo;
			menuCut.Enabled = descTextBox1.CanCut;
			menuCopy.Enabled = descTextBox1.CanCopy;
			menuPaste.Enabled = descTextBox1.CanPaste;
			menuDelete.Enabled = descTextBox1.CanCut;
		}

		/// <summary>
		/// Enable states for the PLU menu are recomputed each time the menu opens.
		/// </summary>
		private void menuPlu_Popup(object sender, EventArgs e)
		{
			RefreshEnable();		
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			DoSave();		
		}

		private void buttonNew_Click(object sender, EventArgs e)
		{
			DoNewPlu();		
		}

		private void buttonPrev_Click(object sender, EventArgs e)
		{
			DoPrev();		
		}

		private void buttonNext_Click(object sender, EventArgs e)
		{
			DoNext();		
		}

		/// <summary>
		/// Chooses the nutrition editor by country. Nothing opens when there is no PLU summary or
		/// when the PLU is new and unsaved. USA with NutrJuniorValuesUSA, or Argentina with
		/// NutrJuniorValuesArg, gets DoNutritionUsaNew. Any other USA, Canada or Argentina setup
		/// gets DoNutritionUsa, so Canada always takes this path. HK/China gets the HK editor,
		/// Europe or Singapore gets the EU editor, and all remaining countries fall through to the
		/// NZ editor.
		/// </summary>
		private void buttonNutrition_Click(object sender, EventArgs e)
		{
            if (m_aPluSummary.Count <= 0)
            {
		        MessageBox.Show(ResourceManage.GetString("TitleNoPluData"),
					            theApp.sSoftName);
        		return;
            }

            if (m_bIsNewPlu)
            {
		        MessageBox.Show(ResourceManage.GetString("TitleNoPluData"),
					            theApp.sSoftName);
        		return;
            }

            if (SlpUtils.IsUsaCanada || SlpUtils.IsArgentina)   // Canada is USA in this case
            {
                if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SLP_CTRY_USA
                    && SlpUtils.GetSetting(SlpSettingId.NutrJuniorValuesUSA))
                {
                    DoNutritionUsaNew();
                    return;
                }
                if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SLP_CTRY_ARGENTINA
                    && SlpUtils.GetSetting(SlpSettingId.NutrJuniorValuesArg))
                {
                    DoNutritionUsaNew();
                    return;
                }

    			DoNutritionUsa();
            }
            else if (SlpUtils.IsHKChina)
            {
    			DoNutritionHK();
            }
            else if (SlpUtils.IsEuropeCountry(theApp.theSetup.m_GeneralSettings.m_nCountryVersion)
                     || theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SLP_CTRY_SINGAPORE)
            {
    			DoNutritionEU();
            }
            else
            {
    			DoNutritionNz();
            }
		}

		/// <summary>
		/// Only a new, unsaved PLU is blocked here. Unlike the Nutrition button, there is no check
		/// on the PLU summary count.
		/// </summary>
		private void buttonIngred_Click(object sender, EventArgs e)
		{
            if (m_bIsNewPlu)
            {
		        MessageBox.Show(ResourceManage.GetString("TitleNoPluData"),
					            theApp.sSoftName);
        		return;
            }

			DoIngred();		
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			DoClose();		
		}

        // panelPlu_OnNumericValueChanged returns FALSE if the change is to be rejected
        private bool panelPlu_OnNumericValueChanged(FieldEditPanel panel, SlpField field, ref int nValue)
        {
            try
            {
                if (SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.SLP_CTRY_USA
                     && SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.SLP_CTRY_JAPAN
                     && field.m_nId == (int)SlpPluFieldId.eTare
                     && (nValue % 2) != 0)
                {
                    MessageBox.Show(ResourceManage.GetString("MsgEvenTare"),
                                                     theApp.sSoftName);

			        return false;
                }

                if (SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SLP_CTRY_USA
                       && (field.m_nId == (int)SlpPluFieldId.eTare
                           || field.m_nId == (int)SlpPluFieldId.eFixTarWeight
                           || field.m_nId == (int)SlpPluFieldId.eTarWeightUpperLimit
                           || field.m_nId == (int)SlpPluFieldId.eTarWeightLowerLimit)
                       && (nValue % 5) != 0 && !SlpUtils.GetSetting(SlpSettingId.RoundToFive))
                {
                    MessageBox.Show(ResourceManage.GetString("MsgTareMult5"),
                                                     theApp.sSoftName);
                    return false;
                }

                if (field.m_nId == (int)SlpPluFieldId.eTarWeightUpperLimit
                    && nValue < panel.GetNumFieldValue((int)SlpPluFieldId.eTarWeightLowerLimit))
                {
                    MessageBox.Show(ResourceManage.GetString("MsgTareBadUpperLower"),
                                                     theApp.sSoftName);

			        return false;
                }

                if (field.m_nId == (int)SlpPluFieldId.eTarWeightLowerLimit
                    && nValue > panel.GetNumFieldValue((int)SlpPluFieldId.eTarWeightUpperLimit))
                {
                    MessageBox.Show(ResourceManage.GetString("MsgTareBadUpperLower"),
                                                     theApp.sSoftName);

			        return false;
                }

                // Sell-by time validation
                if (field.m_nId == (int)SlpPluFieldId.eSellbByTime && panelPlu.m_nExpFlag == 2)
                {
                    if (nValue % 100 > 59 || nValue / 100 > 23)
                    {
                        MessageBox.Show(ResourceManage.GetString("MsgBadTimeValue"), theApp.sSoftName);
                        return false;
                    }
                }

                // A percent markdown shows its price with 0 decimals when m_bIncludeWPL5000 is set
                // and 1 otherwise. Any other sort restores the decimals defined for the price
                // field, and does nothing when that field is not in the list.
                if (field.m_nId == (int)SlpPluFieldId.eSpClSort)
                {
                    if (SlpUtils.IsPercentMarkdown(nValue))
                    {
                        if (m_bIncludeWPL5000)
                            panelPlu.SetDecPtDigits((int)SlpPluFieldId.eSpClSortPrice, 0);
                        else
                            panelPlu.SetDecPtDigits((int)SlpPluFieldId.eSpClSortPrice, 1);
                    }
                    else
                    {
                        SlpField fieldList = panelPlu.m_FieldList.GetSlpField((int)SlpPluFieldId.eSpClSortPrice);
                        if (fieldList != null)
                        {
                            panelPlu.SetDecPtDigits((int)SlpPluFieldId.eSpClSortPrice, fieldList.m_nDecPtDigits);
                        }
                    }
                }

				// This block runs after the special-sort block above, so with extended weighing
				// enabled its eSpClSort result overrides the earlier one. Weighed products and
				// weighed markdowns get one decimal place more than the field's defined digits;
				// for example, a defined 2 becomes 3.
				if (SlpClient.m_Setup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.EnableExtendedWeighing))
				{
					if (field.m_nId == (int)SlpPluFieldId.eValueClass)
					{
                        SlpField FieldList = panelPlu.m_FieldList.GetSlpField((int)SlpPluFieldId.eMass);
                        if (FieldList != null)
                        {
						    if (SlpUtils.IsWeighedProd(nValue))
							    panelPlu.SetDecPtDigits((int)SlpPluFieldId.eMass, FieldList.m_nDecPtDigits + 1);
						    else
							    panelPlu.SetDecPtDigits((int)SlpPluFieldId.eMass, FieldList.m_nDecPtDigits);
                        }
					}

                    if (field.m_nId == (int)SlpPluFieldId.eSpClSort)
					{
                        SlpField FieldList = panelPlu.m_FieldList.GetSlpField((int)SlpPluFieldId.eSpClSortPrice);
                        if (FieldList != null)
                        {
						    if (SlpUtils.IsWeighedMarkdown(nValue))
							    panelPlu.SetDecPtDigits((int)SlpPluFieldId.eSpClSortPrice, FieldList.m_nDecPtDigits + 1);
						    else
							    panelPlu.SetDecPtDigits((int)SlpPluFieldId.eSpClSortPrice, FieldList.m_nDecPtDigits);
                        }
					}
				}

                // Fields flagged On are redrawn as display strings through RefreshFieldValue2.
                // Fields with flag None are redrawn the same way only if they are the nutrition
                // label text or guarantee field.
                if (field.m_nIsDisplayCharString == SlpField.DisplayCharStringFlag.On ||
                    (field.m_nIsDisplayCharString == SlpField.DisplayCharStringFlag.None &&
                     (field.m_nId == (int)SlpPluFieldId.eNutritionLabelText || field.m_nId == (int)SlpPluFieldId.eGuarantee)))
                {
                    panelPlu.RefreshFieldValue2(field.m_nId, nValue);
                }

                // Changing the label sub-number resizes the description bitmap to that label's
                // width, but only when bitmap creation is active.
                if (m_bCreateBitmap && field.m_nId == (int)SlpPluFieldId.eLabelSubNo)
                {
                    int nWidth = GetLabelWidth(nValue);
                    this.descBitmap.ChangeLabelWidth(nWidth);
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Adjusts special-sort price decimals on whichever FieldEditPanel currently has focus, not
        /// on the panel argument. Percent markdowns always get 1 decimal here, with no
        /// m_bIncludeWPL5000 case. The method never rejects a value.
        /// </summary>
        private bool panelWPL_OnNumericValueChanged(FieldEditPanel panel, SlpField field, ref int nValue)
        {
            if (field.m_nId == (int)SlpPluFieldId.eSpClSort)
            {
                SlpField fpluSpClSortPrice = panelPlu.m_FieldList.GetSlpField((int)SlpPluFieldId.eSpClSortPrice);
                if (fpluSpClSortPrice != null && this.ActiveControl is FieldEditPanel)
                {
                    if (SlpUtils.IsPercentMarkdown(nValue))
                        ((FieldEditPanel)this.ActiveControl).SetDecPtDigits((int)SlpPluFieldId.eSpClSortPrice, 1);
                    else
                        ((FieldEditPanel)this.ActiveControl).SetDecPtDigits((int)SlpPluFieldId.eSpClSortPrice, fpluSpClSortPrice.m_nDecPtDigits);
                }
            }

            return true;
        }

        /// <summary>
        /// Opens the per-zone editor for a zone field on right-click. The field's control is
        /// searched in panelPlu and then in m_panelPrice1, and it is needed only to place the
        /// dialog.
        /// </summary>
        private void panelPlu_OnFieldRightClick(SlpField field, ref int nValue)
        {
            if (field == null || !IsZoneField(field) || m_aZoneValues == null) return;

            try
            {
                System.Windows.Forms.Control Ctrl;
                Ctrl = panelPlu.GetFieldControl(field.m_nId);
                if (Ctrl == null) Ctrl = m_panelPrice1.GetFieldControl(field.m_nId);
                if (Ctrl == null) return;

                // The typed value is stored in the row first, so the dialog's m_nDefault, which is
                // read back from the row, shows what the user currently sees rather than the last
                // saved value.
                m_tablePlus.SetValue(m_dataRow, field.m_nId, nValue);

                using (EditZoneData dialog = new EditZoneData())
                {
                    dialog.m_Field = field;
                    dialog.m_aZoneValues = new ArrayList();
                    dialog.m_dataRow = m_dataRow;
                    dialog.m_tablePlus = m_tablePlus;
                    dialog.m_nDefault = m_tablePlus.GetNumericValue(m_dataRow, field.m_nId);
                    dialog.m_aDisabledList = DisablePriceZonesForUser();
                    // The dialog is placed just right of the clicked control. Its X adds the form,
                    // panel, control-parent and control offsets plus the control's width; its Y
                    // uses only the form and panel offsets.
                    dialog.m_ptLocation = new Point(Location.X + panelPlu.Location.X + Ctrl.Parent.Location.X + Ctrl.Location.X + Ctrl.Size.Width, Location.Y + panelPlu.Location.Y);
                    
                    ArrayList aDeleteList = new ArrayList();

                    // The dialog gets copies of this field's zone values, while the originals are
                    // collected in aDeleteList. On cancel m_aZoneValues is left exactly as it was.
                    foreach (PriceZoneValue priceZoneValue in (ArrayList)m_aZoneValues)
                    {
                        if (priceZoneValue.nFieldId == field.m_nId)
                        {
                            dialog.m_aZoneValues.Add(new PriceZoneValue(priceZoneValue));
                            aDeleteList.Add(priceZoneValue);
                        }
                    }

                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    if (dialog.m_bIsModified) m_bIsOtherModified = true;

                    // On OK, the old entries for this field are removed and the dialog's entries
                    // are added back through SetZoneValue. The zone set for the field is replaced
                    // as a whole, and the default value is then written to the row.
                    foreach (PriceZoneValue priceZoneValue in aDeleteList)
                    {
                        m_aZoneValues.Remove(priceZoneValue);
                    }

                    foreach (PriceZoneValue priceZoneValue in (ArrayList)dialog.m_aZoneValues)
                    {
                        m_tablePlus.SetZoneValue(m_dataRow, m_aZoneValues, field.m_nId, priceZoneValue.nZone, priceZoneValue.nValue);
                    }

                    m_tablePlus.SetValue(m_dataRow, field.m_nId, dialog.m_nDefault);
                    panelPlu.RefreshFieldValue(field.m_nId);
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED);
                return;
            }
        }

        /// <summary>
        /// Lists the price zone numbers this user may not see. Zone 0 is added as "Default" ahead
        /// of the configured zones, and any zone for which IsDisplayPriceZones is false is
        /// returned. For example, with zones 0, 1 and 2 where only 1 is hidden, the result is [1].
        /// </summary>
        private ArrayList DisablePriceZonesForUser()
        {
            ArrayList aDisabled = new ArrayList();

            ArrayList aPriceZones = new ArrayList();

            SlpFieldValue DefaultPriceZone = new SlpFieldValue(0, ResourceManage.GetString("Default"));
            aPriceZones.Add(DefaultPriceZone);

            foreach (SlpFieldValue FieldValue in theApp.theSetup.m_GeneralSettings.m_aPriceZones)
            {
                aPriceZones.Add(FieldValue);
            }

            foreach (SlpFieldValue FieldValue in aPriceZones)
            {
                if (!m_SlpClient.IsDisplayPriceZones(FieldValue.m_nValue))
                {
                    aDisabled.Add(FieldValue.m_nValue);
                }
            }

            return aDisabled;
        }

        // Called during font changes to determine if a font is supported for this form
        private bool descTextCtrlBar1_IsFontSupported(SlpScaleFont scaleFont)
        {
	        return(scaleFont.IsEnabledForTable(SlpDataTableId.PLU));
        }

        /// <summary>
        /// Copies general-panel changes for mass, value class, max sales time, weight limits,
        /// folder and unit price class into m_panelPrice1, but only when m_bSinglePriceMaster is
        /// false. The casts assume each control is of the shown type, and the method always accepts
        /// the value.
        /// </summary>
        private bool OnGeneralChanged(FieldEditPanel panel, SlpField field, ref int nValue)
        {
            if (field.m_nId == (int)SlpPluFieldId.eMass && !m_bSinglePriceMaster)
            {
                ((NumTextBox)m_panelPrice1.GetFieldControl(field.m_nId)).NumValue = nValue;
            }
            if (field.m_nId == (int)SlpPluFieldId.eValueClass && !m_bSinglePriceMaster)
            {
                ComboBoxEx cb = ((ComboBoxEx)m_panelPrice1.GetFieldControl(field.m_nId));
                SlpFieldList.RefreshComboBoxFromField(field, nValue, cb);
            }
            if (field.m_nId == (int)SlpPluFieldId.eMaxSalesTime && !m_bSinglePriceMaster)
            {
                ((NumTextBox)m_panelPrice1.GetFieldControl(field.m_nId)).NumValue = nValue;
            }
            if (field.m_nId == (int)SlpPluFieldId.eWeightUpperLimit && !m_bSinglePriceMaster)
            {
                ((NumTextBox)m_panelPrice1.GetFieldControl(field.m_nId)).NumValue = nValue;
            }
            if (field.m_nId == (int)SlpPluFieldId.eWeightLowerLimit && !m_bSinglePriceMaster)
            {
                ((NumTextBox)m_panelPrice1.GetFieldControl(field.m_nId)).NumValue = nValue;
            }
            if (field.m_nId == (int)SlpPluFieldId.eFolder && !m_bSinglePriceMaster)
            {
                ComboBoxEx cb = ((ComboBoxEx)m_panelPrice1.GetFieldControl(field.m_nId));
                SlpFieldList.RefreshComboBoxFromField(field, nValue, cb);
            }
            if (field.m_nId == (int)SlpPluFieldId.eUnitPriceClass && !m_bSinglePriceMaster)
            {
                ComboBoxEx cb = ((ComboBoxEx)m_panelPrice1.GetFieldControl(field.m_nId));
                SlpFieldList.RefreshComboBoxFromField(field, nValue, cb);
            }

            return true;
        }


        /// <summary>
        /// Mirrors mass and value class from the price panel back into panelPlu, without the
        /// m_bSinglePriceMaster check. The value class combo is set by index equal to nValue rather
        /// than through RefreshComboBoxFromField.
        /// </summary>
        private bool OnPrice1Changed(FieldEditPanel panel, SlpField field, ref int nValue)
        {
            if (field.m_nId == (int)SlpPluFieldId.eMass)
            {
                panelPlu.GetFieldControl(field.m_nId).Text = nValue.ToString();
            }
            if (field.m_nId == (int)SlpPluFieldId.eValueClass)
            {
                ((ComboBoxEx)panelPlu.GetFieldControl(field.m_nId)).SelectedIndex = (int)nValue;
            }
            return true;
        }



        // Campaign/PriceChange
        private void buttonGoPriceChange_Click(object sender, EventArgs e)
        {
            if (m_htCampaignPlus != null && m_htCampaignPlus.ContainsKey((int)m_nCurrentPluNo) == true)
            {
                // campaign
                buttonGoPriceChange.Text = ResourceManage.GetString("Co&mpaign");
                this.buttonGoPriceChange.ButtonType = ButtonEx.ButtonTypes.eCampaign;
                DoEditCampaign();
            }
            else if (m_htPriceChangePlus != null && m_htPriceChangePlus.ContainsKey((int)m_nCurrentPluNo) == true)
            {
                // price change
                buttonGoPriceChange.Text = ResourceManage.GetString("Pr&ice Change");
                this.buttonGoPriceChange.ButtonType = ButtonEx.ButtonTypes.ePriceChange;
                DoEditPriceChange();
            }

            toolTip.SetToolTip(buttonGoPriceChange, ButtonEx.GetToolTip(this.buttonGoPriceChange.ButtonType));
        }
    }
}
