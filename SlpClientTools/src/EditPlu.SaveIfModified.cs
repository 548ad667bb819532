/*
 * Edit-form logic for a PLU (a product record) that looks up PLU summaries, detects unsaved edits
 * and writes them back. SaveIfModified first pushes every visible panel's values into its data,
 * then compares the descriptions, languages, font, lock, active state and image number in the PLU
 * data row with the current controls. If anything differs, it asks the user whether to save and,
 * on Yes, validates and writes the descriptions before calling SaveChanges. OnSavePlu sets the
 * image, promotion and POS-code state that depends on the old and new PLU numbers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools {
	public partial class EditPlu : Form {
		/// <summary>
		/// Linear search that relies on m_aPluSummary being sorted ascending by m_nPluNo, because
		/// it stops at the first larger number. nInsertIdx is where the number sits or would be
		/// inserted. With numbers 10, 20, 30: searching 20 returns that summary with index 1,
		/// searching 25 returns null with index 2, and searching 40 returns null with index 3.
		/// </summary>
		PluSummary FindPluSummary(long nPluNo, out int nInsertIdx) {
			// Default insert position is the end, which covers an empty list and a number larger
			// than all entries.
			nInsertIdx = m_aPluSummary.Count;
			try {
				for (int i = 0; i < m_aPluSummary.Count; i++) {
					PluSummary ps = (PluSummary)m_aPluSummary[i];
					if (ps.m_nPluNo == nPluNo) {
						nInsertIdx = i;
						return ps;
					} else if (nPluNo < ps.m_nPluNo) {
						nInsertIdx = i;
						break;
					}
				}
			} catch (Exception ex) {
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SE_INTERNAL_ERR);
			}
			return null;
		}

		/// <summary>
		/// Price zones count as enabled only when the price zone table was loaded.
		/// </summary>
		private bool IsPriceZonesEnabled {
			get {
				return m_tablePriceZone != null;
			}
		}

		/// <summary>
		/// A field is a zone field only if it exists, is numeric and the setup lists its id as a
		/// zone field.
		/// </summary>
		private bool IsZoneField(SlpField field) {
			if ( field == null ) {
				return false;
			}
			return field.IsNumeric && SlpClient.m_Setup.IsZoneField(field.m_nId);
		}

		/// <summary>
		/// Returns false when the user or a validation step aborts, so the caller can keep the form
		/// open. Returns true when there is nothing to save, the user declines, the save runs, or
		/// an exception is caught and logged.
		/// </summary>
		private bool SaveIfModified() {
			// Without update support an existing PLU cannot be written, so there is nothing to
			// check; a new PLU is still checked.
			if ( ! m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_DTID_PLU) && ! m_bIsNewPlu ) {
				return true;
			}
			try {
				panelPlu.UpdateFieldValues();

				// Check Expiration Time
				int nExpFlag = panelPlu.m_nExpFlag;
				// The expiry time is stored as HHMM, so hours are the value divided by 100 and
				// minutes are the remainder.
				int nTime = m_tablePlus.GetNumericValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_EXP_TIME);
				// Checked only when the expiry flag is 2. For example, 1230 passes, 1260 fails on
				// minutes (60 > 59) and 2400 fails on hours (24 > 23).
				if (nExpFlag == 2 ) {
					if ( nTime % 100 > 59 ||  //min
						nTime / 100 > 23 ) {	//hour
						MessageBox.Show(ResourceManage.GetString("MsgBadTimeValue"), SlpApplication.theApp.sSoftName);
						return false;
					}
				}
				//checked master
				if ( ! m_bSinglePriceMaster ) {
					m_panelPrice1.UpdateFieldValues();
					m_panelPrice2.UpdateFieldValues();
					m_panelPrice3.UpdateFieldValues();
					m_panelPrice4.UpdateFieldValues();
					m_panelPrice5.UpdateFieldValues();
					if (checkBoxMaster2.Checked != (m_tablePrice2.GetNumericValue(m_rowPrice2, (int)SlpTableId.SLP_TID_PLU_PRICE_CHECKED_MASTER) > 0)) {
						m_panelPrice2.IsModified = true;
					}
					if (checkBoxMaster3.Checked != (m_tablePrice3.GetNumericValue(m_rowPrice3, (int)SlpTableId.SLP_TID_PLU_PRICE_CHECKED_MASTER) > 0)) {
						m_panelPrice3.IsModified = true;
					}
					if (checkBoxMaster4.Checked != (m_tablePrice4.GetNumericValue(m_rowPrice4, (int)SlpTableId.SLP_TID_PLU_PRICE_CHECKED_MASTER) > 0)) {
						m_panelPrice4.IsModified = true;
					}
					if (checkBoxMaster5.Checked != (m_tablePrice5.GetNumericValue(m_rowPrice5, (int)SlpTableId.SLP_TID_PLU_PRICE_CHECKED_MASTER) > 0)) {
						m_panelPrice5.IsModified = true;
					}
				}

				bool bZonePricesOrDeliveriesModified = false;
				// Each delivery and WPL price panel that exists is flushed to its data, and any
				// one being modified sets the shared flag.
				if ( m_bIncludeWPL5000 ) {
					if ( m_panelDelivery1 != null ) {
						m_panelDelivery1.UpdateFieldValues();
						if ( m_panelDelivery1.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelDelivery2 != null ) {
						m_panelDelivery2.UpdateFieldValues();
						if ( m_panelDelivery2.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelDelivery3 != null ) {
						m_panelDelivery3.UpdateFieldValues();
						if ( m_panelDelivery3.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelDelivery4 != null ) {
						m_panelDelivery4.UpdateFieldValues();
						if ( m_panelDelivery4.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice2 != null ) {
						m_panelWPLPrice2.UpdateFieldValues();
						if ( m_panelWPLPrice2.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice3 != null ) {
						m_panelWPLPrice3.UpdateFieldValues();
						if ( m_panelWPLPrice3.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice4 != null ) {
						m_panelWPLPrice4.UpdateFieldValues();
						if ( m_panelWPLPrice4.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice5 != null ) {
						m_panelWPLPrice5.UpdateFieldValues();
						if ( m_panelWPLPrice5.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice6 != null ) {
						m_panelWPLPrice6.UpdateFieldValues();
						if ( m_panelWPLPrice6.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice7 != null ) {
						m_panelWPLPrice7.UpdateFieldValues();
						if ( m_panelWPLPrice7.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice8 != null ) {
						m_panelWPLPrice8.UpdateFieldValues();
						if ( m_panelWPLPrice8.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice9 != null ) {
						m_panelWPLPrice9.UpdateFieldValues();
						if ( m_panelWPLPrice9.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice10 != null ) {
						m_panelWPLPrice10.UpdateFieldValues();
						if ( m_panelWPLPrice10.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice11 != null ) {
						m_panelWPLPrice11.UpdateFieldValues();
						if ( m_panelWPLPrice11.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice12 != null ) {
						m_panelWPLPrice12.UpdateFieldValues();
						if ( m_panelWPLPrice12.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice13 != null ) {
						m_panelWPLPrice13.UpdateFieldValues();
						if ( m_panelWPLPrice13.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice14 != null ) {
						m_panelWPLPrice14.UpdateFieldValues();
						if ( m_panelWPLPrice14.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
					if ( m_panelWPLPrice15 != null ) {
						m_panelWPLPrice15.UpdateFieldValues();
						if ( m_panelWPLPrice15.IsModified ) bZonePricesOrDeliveriesModified = true;
					}
				}
				string sOldDesc = m_tablePlus.GetStringValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_DESC_TEXT);
				// The stored text is converted with ConvertCtrlToLower before it is compared with
				// the editor's text.
				sOldDesc = SlpDescTextUtils.ConvertCtrlToLower(sOldDesc.ToCharArray());
				string sNewDesc;
				//bitmap font id
				bool bChangedFontId = false;
				int iBitmapFontId = 0;
				// In bitmap mode the description and font come from the bitmap editor, and a font
				// index that differs from the stored one counts as a change.
				if ( m_bCreateBitmap ) {
					sNewDesc = descBitmap.DescText;
					iBitmapFontId = descBitmap.FontId;
					if ( m_tablePlus.GetNumericValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_DESC_BITMAP_FONT_IDX) != iBitmapFontId ) {
						bChangedFontId = true;
					}
				} else {
					sNewDesc = descTextBox1.DescText;
				}
				bool bLanguageChanged = false;
				if ( m_bMultiLanguage ) {
					// The stored language string is mapped to a combo index so it can be compared
					// with the current selection.
					int nOldLanguage = GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE));
					int nNewLanguage = comboLanguage.SelectedIndex;
					if ( nOldLanguage != nNewLanguage ) bLanguageChanged = true;
				}
			
				//multi language description
				bool bLanguage2Changed = false;
				bool bDescChanged = false;
				// Languages 2 to 5 share one change flag, and descriptions 2 to 5 share another;
				// each stored text is converted the same way as description 1 before comparing.
				if ( m_bMultiDesc ) {
					int nOldLanguage = GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE2));
					int nNewLanguage = comboLanguage2.SelectedIndex;
					if ( nOldLanguage != nNewLanguage ) bLanguage2Changed = true;
					nOldLanguage = GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE3));
					nNewLanguage = comboLanguage3.SelectedIndex;
					if ( nOldLanguage != nNewLanguage ) bLanguage2Changed = true;
					nOldLanguage = GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE4));
					nNewLanguage = comboLanguage4.SelectedIndex;
					if ( nOldLanguage != nNewLanguage ) bLanguage2Changed = true;
					nOldLanguage = GetMultiLanguageComboIndex(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE5));
					nNewLanguage = comboLanguage5.SelectedIndex;
					if ( nOldLanguage != nNewLanguage ) bLanguage2Changed = true;
					
					string sOldDescN = SlpDescTextUtils.ConvertCtrlToLower(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_DESC_TEXT2).ToCharArray());
					if ( sOldDescN != descTextBox2.DescText ) bDescChanged = true;
					sOldDescN = SlpDescTextUtils.ConvertCtrlToLower(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_DESC_TEXT3).ToCharArray());
					if ( sOldDescN != descTextBox3.DescText ) bDescChanged = true;
					sOldDescN = SlpDescTextUtils.ConvertCtrlToLower(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_DESC_TEXT4).ToCharArray());
					if ( sOldDescN != descTextBox4.DescText ) bDescChanged = true;
					sOldDescN = SlpDescTextUtils.ConvertCtrlToLower(m_tablePlus.GetStringValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_DESC_TEXT5).ToCharArray());
					if ( sOldDescN != descTextBox5.DescText ) bDescChanged = true;
				}
			
				//Pickup prohibit
				if ( radioActive.Checked != m_tablePlus.IsActive(m_dataRow) ) {
					m_bIsOtherModified = true;
				}
				if ( !SlpUtils.IsCPSWHO ) {
					if (m_tablePlus.GetNumericValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_RIA_NUMBER) != numTextImageNo.NumValue )
						m_bIsOtherModified = true;
				}else {
					// The lock is compared only while its panel is shown; radioLock maps to 1 and
					// otherwise to 0.
					if ( panelLock.Visible ) { //checked old label no function is lock
						int nNewLock = 0;
						if (radioLock.Checked ){
							nNewLock = 1;
						} else {
							nNewLock = 0;
						}
						if ( m_tablePlus.GetNumericValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_GENR5_LOCK) != nNewLock ) {
							m_bIsOtherModified = true;
						}
					}
				}

				//DataModified
				if	( panelPlu.IsModified 
					|| m_bIsOtherModified
					|| m_nOldLabelNo != descTextBox1.LabelNo
					|| sOldDesc != sNewDesc
					|| m_panelPrice1.IsModified 
					|| m_panelPrice2.IsModified 
					|| m_panelPrice3.IsModified 
					|| m_panelPrice4.IsModified 
					|| m_panelPrice5.IsModified 
					|| m_bIsPluNutritionSaved
					|| bZonePricesOrDeliveriesModified
					|| bDescChanged
					|| bLanguage2Changed
				    || bLanguageChanged 
					|| bChangedFontId) 
				{
					DialogResult ret = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
						SlpApplication.theApp.sSoftName, MessageBoxButtons.YesNo);
					if ( ret == DialogResult.Cancel ) {
						return false;
					}
					if ( ret == DialogResult.Yes ) {
						// Text mode validates and stores description 1 and, when multi-description
						// is on, descriptions 2 to 5; bitmap mode only checks length and stores
						// the text and font index.
						if ( !m_bCreateBitmap ) {
							// for PLU Desc
							// check for bad text
							if ( !descTextBox1.m_DescText.IsTextValid()
								&& MessageBox.Show(ResourceManage.GetString("MsgBadDescText"),
								SlpApplication.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No) {
								return false;
							}
							
							// decorate allergen info > desctext
							string sDesc = descTextBox1.DescText;
							// The allergen-decorated text replaces the typed description; a
							// failure here stops the save before anything is written.
							SlpErrCode	err = m_SlpClient.DecorateDescriptionForAllergen(SlpDataTableId.SLP_DTID_PLU,
								descTextBox1.DescText, out sDesc);
							if ( err != SlpErrCode.SE_SUCCESS ) {
								ClientUtils.ShowErrorMessage(err);
								return false;
							}

							// check PLU Desc length
							if ( !PluTable.IsTextLengthOk(sDesc, out int nTmp) &&
								MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"),
								SlpApplication.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No )
							{
								return false;
							}

							// Panel values are pulled again before the row is written.
							panelPlu.UpdateFieldValues();
							// The decorated text is put back into the editor and then written to
							// the row, so the control and the data stay the same.
							descTextBox1.DescText = sDesc;

							m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_DESC_TEXT, descTextBox1.DescText);

							// The language string is indexed by the combo selection, so the combo
							// must have a selection; otherwise the outer catch handles the
							// exception.
							if ( m_bMultiLanguage ) {
								//two field has been defined to descript a language,it is dengerous here
								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE,
									m_sMultiLanguage[comboLanguage.SelectedIndex]);
							}
							//multi desc
							if (m_bMultiDesc){
								// One prompt covers invalid text in any of descriptions 2 to 5.
								if ( !descTextBox2.m_DescText.IsTextValid() 
									|| !descTextBox3.m_DescText.IsTextValid() 
									|| !descTextBox4.m_DescText.IsTextValid() 
									|| !descTextBox5.m_DescText.IsTextValid()) {
									if (MessageBox.Show(ResourceManage.GetString("MsgBadDescText"),
										SlpApplication.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No) {
										return false;
									}
								}
								string sDesc2 = descTextBox2.DescText;
								string sDesc3 = descTextBox3.DescText;
								string sDesc4 = descTextBox4.DescText;
								string sDesc5 = descTextBox5.DescText;

								// For descriptions 2 to 5, a decoration error is only reported and
								// does not stop the save.
								err = m_SlpClient.DecorateDescriptionForAllergen(SlpDataTableId.SLP_DTID_PLU,
									descTextBox2.DescText, out sDesc2);
								if ( err != SlpErrCode.SE_SUCCESS ) {
									ClientUtils.ShowErrorMessage(err);
								}
								err = m_SlpClient.DecorateDescriptionForAllergen(SlpDataTableId.SLP_DTID_PLU,
									descTextBox3.DescText, out sDesc3);
								if ( err != SlpErrCode.SE_SUCCESS ) {
									ClientUtils.ShowErrorMessage(err);
								}
								err = m_SlpClient.DecorateDescriptionForAllergen(SlpDataTableId.SLP_DTID_PLU,
									descTextBox4.DescText, out sDesc4);
								if ( err != SlpErrCode.SE_SUCCESS ) {
									ClientUtils.ShowErrorMessage(err);
								}
								err = m_SlpClient.DecorateDescriptionForAllergen(SlpDataTableId.SLP_DTID_PLU,
									descTextBox5.DescText, out sDesc5);
								if ( err != SlpErrCode.SE_SUCCESS ) {
									ClientUtils.ShowErrorMessage(err);
								}

								// Evaluation stops at the first description that is too long, and
								// one prompt covers all four.
								if ( !PluTable.IsTextLengthOk(sDesc2, out int nTmp2)
										|| !PluTable.IsTextLengthOk(sDesc3, out int nTmp3)
										|| !PluTable.IsTextLengthOk(sDesc4, out int nTmp4)
										|| !PluTable.IsTextLengthOk(sDesc5, out int nTmp5) )
								{
									if ( MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"),
											SlpApplication.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No )
									{
										return false;
									}
								}

								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE2,m_sMultiLanguage[comboLanguage2.SelectedIndex]);
								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE3,m_sMultiLanguage[comboLanguage3.SelectedIndex]);
								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE4,m_sMultiLanguage[comboLanguage4.SelectedIndex]);
								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_LANGUAGE5,m_sMultiLanguage[comboLanguage5.SelectedIndex]);
								//private string DescText2,3,4,5
								descTextBox2.DescText = sDesc2;
								descTextBox3.DescText = sDesc3;
								descTextBox4.DescText = sDesc4;
								descTextBox5.DescText = sDesc5;
								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_DESC_TEXT2,descTextBox2.DescText);
								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_DESC_TEXT3,descTextBox3.DescText);
								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_DESC_TEXT4,descTextBox4.DescText);
								m_tablePlus.SetValue(m_dataRow,(int)SlpTableId.SLP_TID_PLU_DESC_TEXT5,descTextBox5.DescText);
							}

							// The label number from the editor is stored as the old label number,
							// and also as the product number when general setting 23 is on.
							m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_OLD_LABEL_NO, descTextBox1.LabelNo);
							if ( SlpClient.m_Setup.m_GeneralSettings.m_aSettings.GetSetting(23) ) {
								m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_PRODUCT_NO, descTextBox1.LabelNo);
							}
						} else {
							// for Desc Bitmap
							// check PLU Desc length
							string sDescBitmap = descBitmap.DescText;
							if ( !PluTable.IsTextLengthOk(sDescBitmap, out int nTmp) &&
								MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"),
								SlpApplication.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No )
							{
								return false;
							}

							panelPlu.UpdateFieldValues();
							m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_DESC_TEXT, sDescBitmap);
							//font id
							m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_DESC_BITMAP_FONT_IDX,
								iBitmapFontId);
						}
						// The lock is written as the radio's boolean state, but only while the
						// lock panel is visible.
						if ( panelLock.Visible) {
							m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_GENR5_LOCK,radioLock.Checked);
						}
						// SaveChanges runs last, after every field above has been written into the
						// row.
						SaveChanges();	
					} else {
						// Declining drops the other-changes flag so they are not reported as
						// pending again.
						m_bIsOtherModified = false;
					}
				}
			} catch (Exception ex) {
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SE_INTERNAL_ERR);
			}
			return true;
		}
		/// <summary>
		/// Called with both PLU numbers so that image fields and the POS-code prompt can react to a
		/// renumbered PLU.
		/// </summary>
		private void OnSavePlu(long nNewPluNo,long nOldPluNo) {
			try {
				// Without CPSWHO, the image number field is saved as the RIA number, and copied to
				// the promotion number when the BGO register setting is on.
				if ( !SlpUtils.IsCPSWHO ) {
					m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_RIA_NUMBER , numTextImageNo.NumValue);
					// Set RIA No to Master BGO No
					if ( theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.BGO_REGISTER_NO) ) {
						m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_PROMOTION_NO , numTextImageNo.NumValue);
					}
				}
				// Net4 Image Information
				if ( SlpUtils.IsCPSWHO && picImage.Tag != null ) {
					if ( picImage.Tag.ToString() == "Delete" ) {
						m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_PROMOTION_NO , 0);
						m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_RIA_NUMBER, 0);
					} else {
						m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_PROMOTION_NO , (decimal)nNewPluNo);
						m_tablePlus.SetValue(m_dataRow, (int)SlpTableId.SLP_TID_PLU_RIA_NUMBER, (decimal)nNewPluNo);
					}
					SlpErrCode errCode = SaveNet4Image(nNewPluNo);
					if ( errCode != SlpErrCode.SE_SUCCESS ) {
						ClientUtils.ShowErrorMessage(errCode);
					}
				}

				//Change Pos Code with New Plu No
				if ( SlpUtils.GetSetting(SlpSettingId.CHANGE_POSNO_WITH_PLU_NO) && nOldPluNo != nNewPluNo ) {
					if ( MessageBox.Show(ResourceManage.GetString("MsgSetPosForNewPluNo"),
							SlpApplication.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes ) {
						m_bNeedInitPosCode = true;
					}
				}
			} catch (Exception ex) {
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SE_INTERNAL_ERR);
			}
		}
	}
}
