/*
 * Saves the PLU being edited on this form and reports the result to the scale or server.
 * SaveChanges checks the profile permission and asks before overwriting another PLU number. It
 * then sets the active flag and writes the main panel and the price, delivery and price-zone data,
 * each panel through SavePanelChanges. Next it exports the PLU to the server or sends the records
 * to the scale or deletes them there, and it updates the cached summary list. SavePanelChanges
 * reads the stored row by m_nCurrentPluNo, so that field must already hold the new number.
 * RefreshDisplayFormat sets price decimal places and lock radios from a row, and GetPluLabelNo
 * picks the label number with fallbacks.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;


namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditPlu : System.Windows.Forms.Form
    {
        /// <summary>
        /// Any exception from these steps is logged and reported as ERR_SAVE. Steps that already
        /// finished are not undone.
        /// </summary>
        private void SaveChanges()
        {
            long nNewPlu;
            int nNewIdx;
            long nPluProfile = 0;

	        try
	        {
		        // Both values come from the edited row, not from the stored record, so the
		        // permission check applies to the number and plancode the user has just typed.
		        nNewPlu = m_tablePlus.GetLongValue(m_dataRow, (int)(PluField.PLU_NUMBER));
		        nPluProfile= m_tablePlus.GetLongValue(m_dataRow, (int)(PluField.PLANCODE));
		
		        if(!m_SlpClient.IsPermittedByProfile(nNewPlu, nPluProfile))
		        {
			        MessageBox.Show(SlpUtils.GetErrorMessage(SlpErrCode.ERR_PROFILE_NOT_PERMIT), SlpApp.theApp.sSoftName);
			        return;
		        }

		        // nNewIdx is an out value from FindPluSummary. It is kept and later used as the
		        // insert position when no summary exists yet for this number.
		        PluSummary aSummary = FindPluSummary(nNewPlu, out nNewIdx);
		        // The user is asked only when the PLU number was changed to one that already has a
		        // summary. Choosing Cancel returns before anything is written.
		        if( (m_nCurrentPluNo != nNewPlu) &&
			        (aSummary != null) &&
			        (MessageBox.Show(ResourceManage.GetString("MsgOkPluOverwrite"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK))
		        {
			        return;
		        }

		        // bWasInactive is read from the row before the flag is changed below. Comparing
		        // the two values later decides whether the linked tables must be sent or deleted.
		        bool bIsInactive = radioInActive.Checked;
		        bool bWasInactive = !m_tablePlus.IsActive(m_dataRow);

		        // In the IsCPSWHO build, if the client does not support HOP_LOCK_PLU, the record
		        // is forced to the inactive state whatever the radio button shows.
		        if (SlpUtils.IsCPSWHO && !m_SlpClient.IsOperationSupported(SlpOperationId.HOP_LOCK_PLU))
		        {
			        bIsInactive = true;
		        }
		        ((PluTable)m_tablePlus).ChangeControlFlag(m_dataRow, PluCtrlFlagIdx.PLUF_RECORD_ACTIVE, bIsInactive);
		        if (aSummary != null)
		        {
			        aSummary.m_nControlFlag = PluTable.ChangeControlFlag(aSummary.m_nControlFlag, PluCtrlFlagIdx.PLUF_RECORD_ACTIVE, bIsInactive);
		        }
		
		        // Cleared before OnSavePlu, which sets it again when the user asks for the POS code
		        // to follow a changed PLU number; SavePanelChanges below then sets both codes.
		        m_bNeedInitPosCode = false;
		        // The old number is passed as the second argument because m_nCurrentPluNo still
		        // holds the old value here. It is replaced only on the next lines.
		        OnSavePlu(nNewPlu, m_nCurrentPluNo);
		
		        // This must happen before SavePanelChanges, which reads the stored record by
		        // m_nCurrentPluNo.
		        m_nCurrentIdx = nNewIdx;
		        m_nCurrentPluNo = nNewPlu;

		        if(m_bIsPluNutritionSaved)
		        {
			        m_tablePlus.SetValue(m_dataRow, (int)PluField.NUTRITION_LINK, (Decimal)m_nCurrentPluNo);
		        }

		        // The main panel is saved first. A null result means the read or the write failed
		        // and was already reported, so prices, zones and the scale transfer are skipped.
		        DataRow rowPlu = SavePanelChanges(panelPlu, m_tablePlus, m_dataRow);
		        if (rowPlu == null)
		        {
			        return;
		        }

                    if (m_bSinglePriceMaster == false)
                    {
                        // Column 1 of each extra price row is set to 1 or 0 from its checkbox
                        // before that panel is saved.
                        m_tablePrice2.SetValue(m_rowPrice2, 1, this.checkBoxMaster2.Checked == true ? 1 : 0);
                        m_tablePrice3.SetValue(m_rowPrice3, 1, this.checkBoxMaster3.Checked == true ? 1 : 0);
                        m_tablePrice4.SetValue(m_rowPrice4, 1, this.checkBoxMaster4.Checked == true ? 1 : 0);
                        m_tablePrice5.SetValue(m_rowPrice5, 1, this.checkBoxMaster5.Checked == true ? 1 : 0);

                        // m_panelPrice1 writes into the same PLU row as panelPlu. Panels 2 to 5
                        // each have their own table and row. A failure here is reported inside
                        // SavePanelChanges, but the save still goes on.
                        SavePanelChanges(m_panelPrice1, m_tablePlus, m_dataRow);
                        SavePanelChanges(m_panelPrice2, m_tablePrice2, m_rowPrice2);
                        SavePanelChanges(m_panelPrice3, m_tablePrice3, m_rowPrice3);
                        SavePanelChanges(m_panelPrice4, m_tablePrice4, m_rowPrice4);
                        SavePanelChanges(m_panelPrice5, m_tablePrice5, m_rowPrice5);
                    }
                		
                    // In WPL mode 0, delivery panel 1 writes into the PLU row. Each further
                    // delivery or price panel is saved only when the setup count is above its
                    // index minus one. For example, m_nWPLDeliveryTruckRec = 3 saves delivery
                    // panels 2 and 3 but not 4.
                    if (m_bIncludeWPL5000 && m_nWPLMode == 0)
                    {
                        SavePanelChanges(m_panelDelivery1, m_tablePlus, m_dataRow);
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 1)
                        {
                            SavePanelChanges(m_panelDelivery2, m_tableWPLDelivery2, m_WPLrowDelivery2);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 2)
                        {
                            SavePanelChanges(m_panelDelivery3, m_tableWPLDelivery3, m_WPLrowDelivery3);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLDeliveryTruckRec > 3)
                        {
                            SavePanelChanges(m_panelDelivery4, m_tableWPLDelivery4, m_WPLrowDelivery4);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 1)
                        {
                            SavePanelChanges(m_panelWPLPrice2, m_tableWPLPrice2, m_WPLrowPrice2);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 2)
                        {
                            SavePanelChanges(m_panelWPLPrice3, m_tableWPLPrice3, m_WPLrowPrice3);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 3)
                        {
                            SavePanelChanges(m_panelWPLPrice4, m_tableWPLPrice4, m_WPLrowPrice4);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 4)
                        {
                            SavePanelChanges(m_panelWPLPrice5, m_tableWPLPrice5, m_WPLrowPrice5);
                        }
                    }

                    // Mode 1 saves only the first delivery panel.
                    if (m_bIncludeWPL5000 && m_nWPLMode == 1)
                    {
                        SavePanelChanges(m_panelDelivery1, m_tablePlus, m_dataRow);
                    }
                    // Mode 2 saves up to fifteen price masters. For example, m_nWPLPriceMasterRec
                    // = 4 saves price panels 2, 3 and 4.
                    if (m_bIncludeWPL5000 && m_nWPLMode == 2)
                    {
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 1)
                        {
                            SavePanelChanges(m_panelWPLPrice2, m_tableWPLPrice2, m_WPLrowPrice2);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 2)
                        {
                            SavePanelChanges(m_panelWPLPrice3, m_tableWPLPrice3, m_WPLrowPrice3);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 3)
                        {
                            SavePanelChanges(m_panelWPLPrice4, m_tableWPLPrice4, m_WPLrowPrice4);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 4)
                        {
                            SavePanelChanges(m_panelWPLPrice5, m_tableWPLPrice5, m_WPLrowPrice5);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 5)
                        {
                            SavePanelChanges(m_panelWPLPrice6, m_tableWPLPrice6, m_WPLrowPrice6);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 6)
                        {
                            SavePanelChanges(m_panelWPLPrice7, m_tableWPLPrice7, m_WPLrowPrice7);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 7)
                        {
                            SavePanelChanges(m_panelWPLPrice8, m_tableWPLPrice8, m_WPLrowPrice8);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 8)
                        {
                            SavePanelChanges(m_panelWPLPrice9, m_tableWPLPrice9, m_WPLrowPrice9);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 9)
                        {
                            SavePanelChanges(m_panelWPLPrice10, m_tableWPLPrice10, m_WPLrowPrice10);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 10)
                        {
                            SavePanelChanges(m_panelWPLPrice11, m_tableWPLPrice11, m_WPLrowPrice11);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 11)
                        {
                            SavePanelChanges(m_panelWPLPrice12, m_tableWPLPrice12, m_WPLrowPrice12);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 12)
                        {
                            SavePanelChanges(m_panelWPLPrice13, m_tableWPLPrice13, m_WPLrowPrice13);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 13)
                        {
                            SavePanelChanges(m_panelWPLPrice14, m_tableWPLPrice14, m_WPLrowPrice14);
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLPriceMasterRec > 14)
                        {
                            SavePanelChanges(m_panelWPLPrice15, m_tableWPLPrice15, m_WPLrowPrice15);
                        }
                    }
		
		        // The zone table is rebuilt in full from m_aZoneValues and passed as the child
		        // rows of the current PLU number. An empty list passes an empty table.
		        if (IsPriceZonesEnabled && m_dataTableZone != null)
		        {
			        m_dataTableZone.Rows.Clear();
			
			        foreach (PriceZoneValue aZone in m_aZoneValues)
			        {
				        DataRow row = m_dataTableZone.NewRow();
				        ((PriceZoneTable)m_tablePriceZone).SetValuesToRow(aZone, ref row);
				        m_dataTableZone.Rows.Add(row);
			        }
			
			        m_tablePriceZone.UpdateChildRows(m_nCurrentPluNo, m_dataTableZone);
		        }
		
		        // The modified markers are cleared only after the data has been written, so a
		        // failure above leaves them set.
		        m_bIsOtherModified = false;

                if (m_bSinglePriceMaster == false)
                {
                    m_panelPrice2.IsModified = false;
                    m_panelPrice3.IsModified = false;
                    m_panelPrice4.IsModified = false;
                    m_panelPrice5.IsModified = false;
                }
		
		
		        // When the export fails, the error is shown and the method returns before the
		        // summary list is updated.
		        if (SlpUtils.IsCPSWHO)
		        {
			        SlpDbTable tableWho = m_SlpClient.GetTable(SlpDataTableId.ID_WHO_PLU);
			
			        // The PLU is exported locked only when the lock panel is shown and radioLock is checked;
			        // otherwise it is exported unlocked.
			        SlpErrCode ret = m_SlpClient.ExportPlusToServer(m_tablePlus, tableWho, m_nCurrentPluNo, panelLock.Visible && radioLock.Checked);
			        if(ret != SlpErrCode.ERR_NONE)
			        {
				        ClientUtils.ShowErrorMessage(ret);
				        return;
			        }
		        }
		        else
		        {
			        // An active PLU is sent to the scale. An inactive one gets empty description
			        // bitmaps and is deleted on the scale.
			        if( bIsInactive == false )
			        {
				        // Checks whether the PLU bitmap needs to be created or not.
				        // By this we can reduce the time delay caused because of scale bitmap creation.
				        if( m_bCreateBitmap == true )
				        {
					        // The bitmaps are sent before the PLU record itself, and only when
					        // m_bCreateBitmap is set.
					        string pluKey = DescBitmapUtil.GetPluKey(m_nCurrentPluNo);
					        m_SlpClient.SendToScale(SlpDataTableId.ID_DESC_BMP, pluKey);
					
					        pluKey = DescBitmapUtil.GetExtraMsgKey(m_nCurrentPluNo);
					        m_SlpClient.SendToScale(SlpDataTableId.ID_DESC_BMP, pluKey);
				        }
				
				        m_SlpClient.SendToScale(SlpDataTableId.ID_PLU, m_nCurrentPluNo);
				        if(SlpUtils.IsFsAuck)
				        {
					        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SCV_US)
						        m_SlpClient.SendToScale(SlpDataTableId.ID_INGREDIENT_US, m_nCurrentPluNo);
					        else
						        m_SlpClient.SendToScale(SlpDataTableId.ID_INGREDIENT, m_nCurrentPluNo);
				        }
			        }
			        else
			        {
				        // Send the empty bitmap to scale.
				        string pluKey = DescBitmapUtil.GetPluKey(m_nCurrentPluNo);
				        m_SlpClient.SendEmptyBitmapToScale(pluKey);
				
				        pluKey = DescBitmapUtil.GetExtraMsgKey(m_nCurrentPluNo);
				        m_SlpClient.SendEmptyBitmapToScale(pluKey);
				
				        // To delete the PLU on the scale.
				        m_SlpClient.DeleteOnScale(SlpDataTableId.ID_PLU, m_nCurrentPluNo);
			        }
			
			        // The linked records are sent or deleted only when the active state changed in
			        // this save. Each one is handled only if its button is visible and enabled.
			        if( bIsInactive != bWasInactive )
			        {
				        if( buttonNutrition.Visible && buttonNutrition.Enabled )
				        {
					        if( bIsInactive )
					        {
						        // European versions and France use the EU nutrition table plus the
						        // table id taken from the m_nVitaminsMineralsLink setting. Other
						        // versions use Nutr.
						        if(SlpUtils.IsEuropeCountry(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion) || (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SCV_FRANCE))
						        {
							        m_SlpClient.DeleteOnScale(SlpDataTableId.ID_PLU_NUTR_EU, m_nCurrentPluNo);
							        m_SlpClient.DeleteOnScale(SlpApp.theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink, m_nCurrentPluNo);
						        }
						        else
						        {
							        m_SlpClient.DeleteOnScale(Nutr, m_nCurrentPluNo);
						        }
					        }
					        else
					        {
						        if(SlpUtils.IsEuropeCountry(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion) || (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SCV_FRANCE))
						        {
							        m_SlpClient.SendToScale(SlpDataTableId.ID_PLU_NUTR_EU, m_nCurrentPluNo);
							        m_SlpClient.SendToScale(SlpApp.theApp.theSetup.m_GeneralSettings.m_nVitaminsMineralsLink, m_nCurrentPluNo);
						        }
						        else
						        {
							        m_SlpClient.SendToScale(Nutr, m_nCurrentPluNo);
						        }
					        }
				        }
				
				        if( buttonIngred.Visible && buttonIngred.Enabled )
				        {
					        // Deleting ingredients does not check IsFsAuck, but sending them again
					        // on reactivation happens only when IsFsAuck is true.
					        if( bIsInactive )
					        {
						        if(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SCV_US)
							        m_SlpClient.DeleteOnScale(SlpDataTableId.ID_INGREDIENT_US, m_nCurrentPluNo);
						        else
							        m_SlpClient.DeleteOnScale(SlpDataTableId.ID_INGREDIENT, m_nCurrentPluNo);
					        }
					        else
					        {
						        if(SlpUtils.IsFsAuck)
						        {
							        if(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SCV_US)
								        m_SlpClient.SendToScale(SlpDataTableId.ID_INGREDIENT_US, m_nCurrentPluNo);
							        else
								        m_SlpClient.SendToScale(SlpDataTableId.ID_INGREDIENT, m_nCurrentPluNo);
						        }
					        }
				        }
				
				        if( buttonPreparation.Visible && buttonPreparation.Enabled )
				        {
					        if( bIsInactive )
					        {
						        m_SlpClient.DeleteOnScale(SlpDataTableId.ID_CONTAINER, m_nCurrentPluNo);
					        }
					        else
					        {
						        m_SlpClient.SendToScale(SlpDataTableId.ID_CONTAINER, m_nCurrentPluNo);
					        }
				        }
				
				        if( buttonAllergen.Visible && buttonAllergen.Enabled )
				        {
					        if( bIsInactive )
					        {
						        m_SlpClient.DeleteOnScale(SlpDataTableId.ID_ALLERGENS, m_nCurrentPluNo);
					        }
					        else
					        {
						        m_SlpClient.SendToScale(SlpDataTableId.ID_ALLERGENS, m_nCurrentPluNo);
					        }
				        }
			        }
			
			        // The automated preset key step runs in the scale branch only, never after a
			        // server export.
			        if( CheckDoAutomatedPresetKey() )
			        {
				        DoAutomatedPresetKey(m_nCurrentPluNo);
			        }
		        }
		
		        // A new summary is inserted at the index that FindPluSummary returned. An existing
		        // one is refreshed from the row returned by SavePanelChanges.
		        if (aSummary == null)
		        {
			        aSummary = new PluSummary(rowPlu, m_tablePlus);
			        m_aPluSummary.Insert(nNewIdx, aSummary);
		        }
		        else
		        {
			        aSummary.Copy(rowPlu, m_tablePlus);
		        }        	
	        }
	        catch (Exception ex)
	        {
		        SlpClient.m_EventLog.LogException(ex);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SAVE);
	        }
        }

        /// <summary>
        /// Writes one panel's edits into updateRow, merges that row into the stored record for
        /// m_nCurrentPluNo, and commits it. It returns the stored row, or null after reporting an
        /// error.
        /// </summary>
        DataRow SavePanelChanges(FieldEditPanel panelEdit, SlpDbTable updateTable, DataRow updateRow)
        {
	        try
	        {
                // In single-price-master mode, m_panelPrice1 is updated and later refreshed along
                // with every panel saved, whichever panel was passed in.
                panelEdit.UpdateFieldValues();

                if (m_bSinglePriceMaster == true)
                {
                    m_panelPrice1.UpdateFieldValues();
                }

		        DataRow existRow = null;
		        DataTable existTable;
		
		        // A failed read is logged and shown; the caller gets null.
		        SlpErrCode nRet = updateTable.Get(m_nCurrentPluNo, out existTable);
		
		        if (nRet != SlpErrCode.ERR_NONE)
		        {
			        SlpClient.m_EventLog.LogError(nRet);
			        ClientUtils.ShowErrorMessage(nRet);
			        return null;
		        }
		
		        // Only the first matching row is used. No rows means the record is new and gets
		        // added below.
		        if (existTable.Rows.Count > 0)
		        {
			        existRow = existTable.Rows[0];
		        }
		
		        // The add or update log entry and the field details are written only for the main
		        // panel. LogDetails compares the stored row with the edited row before the values
		        // are copied.
		        if (panelEdit == panelPlu)
		        {
			        if (existRow == null)
			        {
				        m_SlpClient.LogAddition(m_tablePlus, m_nCurrentPluNo);
			        }
			        else
			        {
				        m_SlpClient.LogUpdate(m_tablePlus, m_nCurrentPluNo);
			        }
			
			        m_tablePlus.LogDetails(SlpClient.m_EventLog, existRow, m_dataRow);
		        }
		
		        // m_bNeedInitPosCode is not cleared here, so every panel saved in one SaveChanges
		        // call gets POS_CODE. Only panelPlu also gets MATCH_CODE. For example, PLU 1234
		        // gives POS code "1234".
		        if(m_bNeedInitPosCode)
		        {
			        if(panelEdit == panelPlu)
			        {
				        updateTable.SetValue(updateRow, (int)PluField.MATCH_CODE, (Decimal)m_nCurrentPluNo);
			        }
			
			        updateTable.SetValue(updateRow, (int)PluField.POS_CODE, m_nCurrentPluNo.ToString());
		        }
		
		        // The values are copied into the row of the table that was read, so Update commits
		        // existTable rather than updateRow.
		        if (existRow == null)
		        {
			        existRow = existTable.NewRow();
			        updateTable.CopyRowValues(existRow, updateRow);
			        existTable.Rows.Add(existRow);
		        }
		        else
		        {
			        updateTable.CopyRowValues(existRow, updateRow);
		        }
		
		        panelEdit.RefreshFieldValues();

                if (m_bSinglePriceMaster == true)
                {
                    m_panelPrice1.RefreshFieldValues();
                }

		        if (panelEdit == panelPlu)
		        {
                // The row state is logged before and after Update, which shows whether the record
                // was written as an add or a modify.
                SlpClient.m_EventLog.LogMessage(string.Format("[EditPlu] Save the PLU. [RowState] = {0}. (PLU No. = {1}) ", existRow.RowState, m_tablePlus.GetNumericValue(existRow, (int)PluField.PLU_NUMBER)));
		        }
		
		        updateTable.Update(existTable);
		
		        if (panelEdit == panelPlu)
		        {
                SlpClient.m_EventLog.LogMessage(string.Format("[EditPlu] PLU Saved. [RowState] = {0}. (PLU No. = {1}) ", existRow.RowState, m_tablePlus.GetNumericValue(existRow, (int)PluField.PLU_NUMBER)));
		        }

		        // The caller gets the stored row, and SaveChanges builds the PLU summary from it.
		        return existRow;
	        }
	        catch (Exception ex)
	        {
		        SlpClient.m_EventLog.LogException(ex);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SAVE);
		        // Any exception is logged and shown, and null is returned like a failed read.
		        return null;
	        }
        }

        /// <summary>
        /// Sets the decimal places of the price fields and the lock radio buttons from the values
        /// in the given row.
        /// </summary>
        void RefreshDisplayFormat(FieldEditPanel panel, SlpDbTable table, DataRow row)
        {
	        try
	        {
		        int nPriceEntry;

		        // The customer code is compared in upper case, so "fssi" also matches. The two
		        // checkboxes reflect the CONTROLLED_SLEEVE and HOST_SUPPORTED bits of ITEM_USAGE.
		        if (SlpClient.m_Setup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "FSSI")
		        {
			        int nItemsFlag = table.GetNumericValue(row, (int)PluField.ITEM_USAGE);
			        checkHostControlled.Checked = SlpUtils.CheckBit(nItemsFlag, (int)ItemUsageFlag.CONTROLLED_SLEEVE);
			        checkHostSupported.Checked = SlpUtils.CheckBit(nItemsFlag, (int)ItemUsageFlag.HOST_SUPPORTED);

		        }

		        nPriceEntry = table.GetNumericValue(row, (int)PluField.PRICING_METHOD);

		        // With BI_DEVAPP set, a weighed product shows one more unit-price decimal than the
		        // field definition. For example, a base of 2 digits becomes 3. A weighed markdown
		        // does the same for the special price.
		        if (SlpClient.m_Setup.m_GeneralSettings.m_aSettings.GetSetting((int)SetupBoolId.BI_DEVAPP))
		        {
			        int nAppType = table.GetNumericValue(row, (int)PluField.PROD_TYPE);

			        SlpField fieldPrice = panel.m_FieldList.GetSlpField((int)PluField.UNIT_PRICE);
			        if (fieldPrice != null)
			        {
				        if (SlpUtils.IsWeighedProd(nAppType))
				        {
					        panel.SetDecPtDigits((int)PluField.UNIT_PRICE, fieldPrice.m_nDecPtDigits + 1);
				        }
				        else
				        {
					        panel.SetDecPtDigits((int)PluField.UNIT_PRICE, fieldPrice.m_nDecPtDigits);
				        }
			        }

			        SlpField fieldSpecial = panel.m_FieldList.GetSlpField((int)PluField.SPECIAL_PRICE);
			        if (fieldSpecial != null)
			        {
				        if (SlpUtils.IsWeighedMarkdown(nPriceEntry))
				        {
					        panel.SetDecPtDigits((int)PluField.SPECIAL_PRICE, fieldSpecial.m_nDecPtDigits + 1);
				        }
				        else
				        {
					        panel.SetDecPtDigits((int)PluField.SPECIAL_PRICE, fieldSpecial.m_nDecPtDigits);
				        }
			        }
		        }

		        // This block sets the special-price digits again in every case, so it replaces the
		        // value set in the block above. A percent markdown gets 0 digits with WPL5000 and
		        // 1 digit without it. Otherwise the field's base digits are used, if the field
		        // exists.
		        if (SlpUtils.IsPercentMarkdown(nPriceEntry))
		        {
                    if (m_bIncludeWPL5000 == true)
                    {
                        panel.SetDecPtDigits((int)PluField.SPECIAL_PRICE, 0);
                    }
                    else
                    {
                        panel.SetDecPtDigits((int)PluField.SPECIAL_PRICE, 1);
                    }
		        }
		        else
		        {
			        SlpField field = panel.m_FieldList.GetSlpField((int)PluField.SPECIAL_PRICE);
			        if (field != null)
			        {
				        panel.SetDecPtDigits((int)PluField.SPECIAL_PRICE, field.m_nDecPtDigits);
			        }
		        }

		        if (SlpUtils.IsCPSWHO)
		        {
			        if (panelLock.Visible)
			        {
				        // The two radios are always set as opposites. A lock flag of exactly 1
				        // checks radioLock, and any other value checks radioUnLock.
				        if (table.GetNumericValue(row, (int)PluField.WHO_lockflag) == 1)
					        radioLock.Checked = true;
				        else
					        radioLock.Checked = false;
				
				        radioUnLock.Checked = !radioLock.Checked;
			        }
		        }
	        }
	        catch (Exception ex)
	        {
		        // Errors here are reported with the save error code, even though nothing is saved.
		        SlpClient.m_EventLog.LogException(ex);
		        ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SAVE);
	        }
        }

        /// <summary>
        /// The enhanced label number is used when BI_ENHANCED_PLU is on and it is not zero.
        /// Otherwise LABEL_NO is used. If that number is not in the label size settings, the
        /// default label for this PLU and plancode is used. For example, an enhanced number of 0
        /// and LABEL_NO 5 with no size 5 gives the default label's number.
        /// </summary>
        public int GetPluLabelNo()
        {
	        int nLabelNo = 0;

	        if (SlpClient.m_Setup.m_GeneralSettings.m_aSettings.GetSetting((int)SetupBoolId.BI_ENHANCED_PLU))
	        {
		        nLabelNo = m_tablePlus.GetNumericValue(m_dataRow, (int)PluField.ENH_LABEL_NO);
	        }

	        if (nLabelNo == 0)
	        {
		        nLabelNo = m_tablePlus.GetNumericValue(m_dataRow, (int)PluField.LABEL_NO);
	        }

	        bool bExists = SlpClient.m_Setup.m_LabelSizeSettings.LabelNoExists(nLabelNo);
	        if (!bExists)
	        {
		        int nPlancode = m_tablePlus.GetNumericValue(m_dataRow, (int)PluField.PLANCODE);
		        LabelSizeSetting labelSize = SlpClient.m_Setup.m_LabelSizeSettings.GetDefaultLabelSize(m_nCurrentPluNo, nPlancode);
		        nLabelNo = labelSize.m_nLabelNo;
	        }

	        return nLabelNo;
        }
    }
}
