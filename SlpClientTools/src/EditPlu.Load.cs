/*
 * Prepares the PLU edit form when it opens. It reads the current PLU record into a working row,
 * loads the extra price and WPL rows and the zone data, and sets up the description editors,
 * language combos, status controls and layout, then refreshes the display. Data flows from
 * m_tablePlus into m_dataRow, a detached row that either copies the stored record or gets defaults
 * for a new PLU number; later controls take their starting values from that row. Setup settings
 * and the client's supported operations decide which controls are enabled, visible or moved. A
 * failed PLU or zone read shows an error and closes the form, while an exception is logged and
 * shown but leaves the form open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Text;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI.Menus;
using Teltavik.Slp.Report;
using Teltavik.Slp.SlpDbServer;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Plu Item
	/// </summary>
	public partial class EditPlu : System.Windows.Forms.Form
	{
		private void EditPlu_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.Text = this.Text + " - " + m_SlpClient.GetDBName;

                // Fills the two hashtables that are checked near the end to choose the caption and
                // type of the price change button.
                m_SlpClient.GetPriceChangePlus(out m_htCampaignPlus, out m_htPriceChangePlus);

				// When the data source cannot update the PLU table, the create, save and delete
				// controls are disabled, so the form can only be viewed.
				if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.PLU))
				{
					this.buttonNew.Enabled		= false;
					this.buttonSave.Enabled		= false;
					this.menuDelete.Enabled		= false;
					this.menuSave.Enabled		= false;
				}
				//Check the Nutrition(18 Column) option
				if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.GENERAL
					&& SlpUtils.GetSetting(SlpSettingId.Nutrition18NameInPlu))
				{
					// Nutr gets the 18-name table id only for the general country version with its
					// setting on, or the Russia version with its own setting on.
					Nutr = SlpDataTableId.PLU18Name;
				}
				else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.RUSSIA
					&& SlpUtils.GetSetting(SlpSettingId.Nutrition18NameInRussia))
				{
					Nutr = SlpDataTableId.PLU18Name;
				}
				else
				{
					// Any other country version, or either of those settings off, falls back to
					// the plain PLUName table id.
					Nutr = SlpDataTableId.PLUName;
				}

				// The stored customer code is upper-cased before the compare, so panelHost shows
				// for that code in any letter case.
				if (SlpClient.m_Setup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "SYLAVIK")
				{
					this.panelHost.Visible = true;
				}

				// Passes the current PLU number and receives its position in m_nCurrentIdx through
				// the out parameter.
				FindPluSummary(m_nCurrentPluNo, out m_nCurrentIdx);

				DataTable dataTable;
				DataRow dataRow;
				// Any result other than ERR_NONE shows the error and closes the form before any
				// control has been filled.
				SlpErrCode errCode = m_tablePlus.Get(m_nCurrentPluNo, out dataTable);
				if	(errCode != SlpErrCode.ERR_NONE)
				{
					ClientUtils.ShowErrorMessage(errCode);
					Close();
					return;
				}

				// NewRow builds a row with the table's schema but does not add it to
				// dataTable.Rows, so all edits go to this working copy.
				m_dataRow = dataTable.NewRow();
				
				// Zero rows means no record exists for this PLU number yet, so the form treats it
				// as a new record.
				if (dataTable.Rows.Count > 0)
					dataRow = dataTable.Rows[0];
				else
					dataRow = null;

				if (dataRow != null)
				{
					m_tablePlus.CopyRowValues(m_dataRow, dataRow);
				}
				else
				{
					// New-record path: defaults come first, keyed to the PLU number, and the
					// optional overrides below are written over them.
					m_tablePlus.SetDefaults(m_dataRow, m_nCurrentPluNo);

					if (SlpUtils.GetSetting(SlpSettingId.InsertOperatorInPluNumber))
					{
						m_tablePlus.SetValue(m_dataRow, 67, m_nCurrentPluNo); // operator no
						m_tablePlus.SetValue(m_dataRow, 92, m_nCurrentPluNo.ToString()); // operator name
					}

					// Column 59 takes the database definition's label format number only when both
					// label settings are on; otherwise the default stays.
					if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.LabelFormatFromDBSetting)
						&& SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.UseDefaultLabelField))
					{
						m_tablePlus.SetValue(m_dataRow, 59, m_SlpClient.m_DbDef.m_nLabelFormatNo);
					}
				}

				// The extra price rows 2 to 5 are loaded only when more than one price master is
				// in use, and RefreshCheckBox runs after all four rows are loaded.
				if (!m_bSinglePriceMaster)
				{
					// price 2~5
					GetPriceMasterRow(m_tablePrice2, ref m_rowPrice2);
					GetPriceMasterRow(m_tablePrice3, ref m_rowPrice3);
					GetPriceMasterRow(m_tablePrice4, ref m_rowPrice4);
					GetPriceMasterRow(m_tablePrice5, ref m_rowPrice5);

					this.groupUsePrice.Visible = true;
					RefreshCheckBox();
				}
				else
				{
					this.groupUsePrice.Visible = false;
				}

				// WPL 2~15
				if(m_nWPLMode == 0 && m_bIncludeWPL5000)
				{
					// Mode 0 with m_bIncludeWPL5000 loads delivery rows 2 to 4 and price rows 2 to
					// 5; mode 2 loads price rows 2 to 15 instead; any other mode, or the flag off,
					// loads none.
					GetWPLPriceMasterRow(m_tableWPLDelivery2, ref m_WPLrowDelivery2);
					GetWPLPriceMasterRow(m_tableWPLDelivery3, ref m_WPLrowDelivery3);
					GetWPLPriceMasterRow(m_tableWPLDelivery4, ref m_WPLrowDelivery4);

					GetWPLPriceMasterRow(m_tableWPLPrice2, ref m_WPLrowPrice2);
					GetWPLPriceMasterRow(m_tableWPLPrice3, ref m_WPLrowPrice3);
					GetWPLPriceMasterRow(m_tableWPLPrice4, ref m_WPLrowPrice4);
					GetWPLPriceMasterRow(m_tableWPLPrice5, ref m_WPLrowPrice5);
				}

				// MCO price 2~15
				if (m_nWPLMode == 2 && m_bIncludeWPL5000)
				{
					GetWPLPriceMasterRow(m_tableWPLPrice2, ref m_WPLrowPrice2);
					GetWPLPriceMasterRow(m_tableWPLPrice3, ref m_WPLrowPrice3);
					GetWPLPriceMasterRow(m_tableWPLPrice4, ref m_WPLrowPrice4);
					GetWPLPriceMasterRow(m_tableWPLPrice5, ref m_WPLrowPrice5);
					GetWPLPriceMasterRow(m_tableWPLPrice6, ref m_WPLrowPrice6);
					GetWPLPriceMasterRow(m_tableWPLPrice7, ref m_WPLrowPrice7);
					GetWPLPriceMasterRow(m_tableWPLPrice8, ref m_WPLrowPrice8);
					GetWPLPriceMasterRow(m_tableWPLPrice9, ref m_WPLrowPrice9);
					GetWPLPriceMasterRow(m_tableWPLPrice10, ref m_WPLrowPrice10);
					GetWPLPriceMasterRow(m_tableWPLPrice11, ref m_WPLrowPrice11);
					GetWPLPriceMasterRow(m_tableWPLPrice12, ref m_WPLrowPrice12);
					GetWPLPriceMasterRow(m_tableWPLPrice13, ref m_WPLrowPrice13);
					GetWPLPriceMasterRow(m_tableWPLPrice14, ref m_WPLrowPrice14);
					GetWPLPriceMasterRow(m_tableWPLPrice15, ref m_WPLrowPrice15);
				}

				// Zone data is read after the price rows, and a failure closes the form in the
				// same way as a failed PLU read.
				errCode = GetZoneData();
				if	(errCode != SlpErrCode.ERR_NONE)
				{
					ClientUtils.ShowErrorMessage(errCode);
					Close();
					return;
				}

				// A null MdiParent gives null here, which marks the form as a standalone dialog:
				// the close button then becomes a dialog close, and the fixed standalone sizes are
				// applied further down.
				IParentForm parentForm = (IParentForm)MdiParent;
				if (parentForm != null)
				{
					this.ClientSize = new System.Drawing.Size(755, 695);	

                    this.buttonClose.Text = "&Back";
					this.buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
				}
				else
				{
					this.buttonClose.Text = "&Close";
					this.buttonClose.ButtonType = ButtonEx.ButtonTypes.CloseDialog;
				}

				// Taken after the embedded size is set but before the standalone size below, so a
				// standalone form records its designer height here.
				this.m_nClientSize_Height = this.ClientSize.Height;
				this.m_nPanelSize_Width = this.panelPlu.Size.Width;
				
				// m_bMultiDesc is true only when at least one of the listed scale series exists
				// and ApplyMultiDescSetting is on.
				if (!(SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WDP5100Series)
					|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WDM5100Series)
					|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WDPW5100Series)
					|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WDMW5100Series)
					|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WLK5500Series))
					|| !SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.ApplyMultiDescSetting))
				{
					m_bMultiDesc = false;
				}
				else
				{
					m_bMultiDesc = true;
				}

				// The same series test alone sets m_bMultiLanguage to true; when it fails the
				// field keeps whatever value it already had.
				if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WDP5100Series)
					|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WDM5100Series)
					|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WDPW5100Series)
					|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WDMW5100Series)
					|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WLK5500Series))
				{
					m_bMultiLanguage = true;
				}


				// Runs after the description and language flags are set.
				RefreshControls();

				panelImage.Visible = SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.ApplyPluImage);

				// In IsCPSWHO mode the image is looked up by the record ID column; otherwise by
				// PLU_IMAGE_NO, which is also shown in numTextImageNo.
				if (SlpUtils.IsCPSWHO)
				{
					SetImage(m_tablePlus.GetNumericValue(m_dataRow, (int)SlpDataColumnId.DATACOL_ID));
				}
				else
				{
					numTextImageNo.NumValue = m_tablePlus.GetNumericValue(m_dataRow, (int)SlpDataColumnId.PLU_IMAGE_NO);
					SetImage(numTextImageNo.NumValue);
				}

				// The label number and the font list are read once and passed to every description
				// editor, so all of them start from the same label and fonts.
				m_nOldLabelNo = GetPluLabelNo();
				ArrayList aFonts = SlpDescTextUtils.GetDefaultLineFonts(SlpDataTableId.PLU);
				descTextBox1.Initialize(this.descTextCtrlBar1,
										SlpClient.m_Setup.m_ScaleFontSettings,
										aFonts,
										m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLU_DESC_1),
										m_nOldLabelNo);
					

				descTextBox1.SetFocusToField();
				
				if (m_bMultiLanguage)
				{
					string sValue = m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLUMULTILANGUAGERECORD_MULTI_LANGUAGE_NO);
					// An empty or "0" language number selects the first combo entry; any other
					// value is looked up, and that lookup also yields 0 when nothing matches.
					if (sValue == "" || sValue == "0")
					{
						comboLanguage.SelectedIndex = 0;
					}
					else
					{
						comboLanguage.SelectedIndex = GetMultiLanguageComboIndex(sValue);
					}
				}
				else
				{
					// Without multi-language support the combo is disabled and cleared with index
					// -1.
					comboLanguage.Enabled = false;
					comboLanguage.SelectedIndex = -1;
				}

				if (!m_bMultiDesc)
				{
					// Without multiple descriptions, the tabs for descriptions 2 to 5 are removed
					// and their use-group is hidden.
					this.tabControlDesc.TabPages.Remove(this.tabPageDesc2);
					this.tabControlDesc.TabPages.Remove(this.tabPageDesc3);
					this.tabControlDesc.TabPages.Remove(this.tabPageDesc4);
					this.tabControlDesc.TabPages.Remove(this.tabPageDesc5);
					this.groupUseDesc.Visible = false;
				}
				else
				{
					// Editors 2 to 5 are flagged before Initialize and are filled from
					// PLU_ADDITION_DESC_1 to 4, so editor n shows additional description n-1.
					descTextBox2.m_bIsOtherDesc = true;
					descTextBox3.m_bIsOtherDesc = true;;
					descTextBox4.m_bIsOtherDesc = true;
					descTextBox5.m_bIsOtherDesc = true;

					this.descTextBox2.Initialize(this.descTextCtrlBar2, 
												SlpClient.m_Setup.m_ScaleFontSettings,
												aFonts,
												m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLU_ADDITION_DESC_1),
												m_nOldLabelNo);
					this.descTextBox3.Initialize(this.descTextCtrlBar3, 
												SlpClient.m_Setup.m_ScaleFontSettings,
												aFonts,
												m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLU_ADDITION_DESC_2),
												m_nOldLabelNo);
					this.descTextBox4.Initialize(this.descTextCtrlBar4, 
												SlpClient.m_Setup.m_ScaleFontSettings,
												aFonts,
												m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLU_ADDITION_DESC_3),
												m_nOldLabelNo);
					this.descTextBox5.Initialize(this.descTextCtrlBar5, 
												SlpClient.m_Setup.m_ScaleFontSettings,
												aFonts,
												m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLU_ADDITION_DESC_4),
												m_nOldLabelNo);

                    // All four checkboxes are checked, then the panel-enable handler is called
                    // directly with null sender and arguments to apply that state.
                    this.checkBoxDesc2.Checked = true;
					this.checkBoxDesc3.Checked = true;
					this.checkBoxDesc4.Checked = true;
					this.checkBoxDesc5.Checked = true;

					SetDescPanelEnable(null, null);

					if (m_bMultiLanguage)
					{
						// Each additional description keeps its own language number and follows
						// the same empty-or-"0" rule as the first.
						string sValue2 = m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLUMULTIADDITIONDESC1_MULTI_LANGUAGE_NO);
						string sValue3 = m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLUMULTIADDITIONDESC2_MULTI_LANGUAGE_NO);
						string sValue4 = m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLUMULTIADDITIONDESC3_MULTI_LANGUAGE_NO);
						string sValue5 = m_tablePlus.GetStringValue(m_dataRow, (int)SlpDataColumnId.PLUMULTIADDITIONDESC4_MULTI_LANGUAGE_NO);

						if (sValue2 == "" || sValue2 == "0")
						{
							comboLanguage2.SelectedIndex = 0;
						}
						else
						{
							comboLanguage2.SelectedIndex = GetMultiLanguageComboIndex(sValue2);
						}

						if (sValue3 == "" || sValue3 == "0")
						{
							comboLanguage3.SelectedIndex = 0;
						}
						else
						{
							comboLanguage3.SelectedIndex = GetMultiLanguageComboIndex(sValue3);
						}

						if (sValue4 == "" || sValue4 == "0")
						{
							comboLanguage4.SelectedIndex = 0;
						}
						else
						{
							comboLanguage4.SelectedIndex = GetMultiLanguageComboIndex(sValue4);
						}

						if (sValue5 == "" || sValue5 == "0")
						{
							comboLanguage5.SelectedIndex = 0;
						}
						else
						{
							comboLanguage5.SelectedIndex = GetMultiLanguageComboIndex(sValue5);
						}
					}
					else
					{
						comboLanguage2.Enabled = false;
						comboLanguage2.SelectedIndex = -1;
						comboLanguage3.Enabled = false;
						comboLanguage3.SelectedIndex = -1;
						comboLanguage4.Enabled = false;
						comboLanguage4.SelectedIndex = -1;
						comboLanguage5.Enabled = false;
						comboLanguage5.SelectedIndex = -1;
					}
				}

				// The two radios always hold opposite values, taken from the row's active flag.
				this.radioActive.Checked	= m_tablePlus.IsActive(m_dataRow);
				this.radioInActive.Checked	= !this.radioActive.Checked;

				// Panels below panelStatus are restacked with a 5-pixel gap: for example,
				// panelStatus at Y=100 with height 40 puts panelImage at Y=145. In IsCPSWHO mode
				// without status change support, the active radios are hidden and moved onto the
				// lock radios' positions.
				if (SlpUtils.IsCPSWHO)
				{
					if (!m_SlpClient.IsOperationSupported(SlpOperationId.CHANGE_PLU_ACTIVE_STATUS))
					{
						this.panelStatus.Height = this.radioActive.Top;
						this.radioActive.Location = new System.Drawing.Point(this.radioInActive.Location.X, this.radioUnLock.Location.Y);
						this.radioInActive.Location = new System.Drawing.Point(this.radioInActive.Location.X, this.radioLock.Location.Y);
						this.radioActive.Visible = false;
						this.radioInActive.Visible = false;
						panelImage.Location = new System.Drawing.Point(panelStatus.Location.X, panelStatus.Location.Y + panelStatus.Height + 5);
						panelCharRemaining.Location = new System.Drawing.Point(panelCharRemaining.Location.X, panelImage.Location.Y + panelImage.Size.Height + 5);
						panelHost.Location = new System.Drawing.Point(panelHost.Location.X, panelCharRemaining.Location.Y + panelCharRemaining.Size.Height + 5);
					}
				}
				else
				{
					// Outside IsCPSWHO mode the lock controls are hidden; the active radios then
					// move up to the lock panel's Y when status change is supported, and otherwise
					// panelImage takes panelStatus's place.
					this.panelLock.Visible = false;
					this.radioUnLock.Visible = false;
					this.radioLock.Visible = false;

					if (m_SlpClient.IsOperationSupported(SlpOperationId.CHANGE_PLU_ACTIVE_STATUS))
					{
						this.panelStatus.Height = this.radioActive.Top;
						this.radioActive.Location = new System.Drawing.Point(this.radioActive.Location.X, this.panelLock.Location.Y);
						this.radioInActive.Location = new System.Drawing.Point(this.radioInActive.Location.X, this.panelLock.Location.Y);
						panelImage.Location = new System.Drawing.Point(panelStatus.Location.X, panelStatus.Location.Y + panelStatus.Height + 5);
						panelCharRemaining.Location = new System.Drawing.Point(panelCharRemaining.Location.X, panelImage.Location.Y + panelImage.Size.Height + 5);
						panelHost.Location = new System.Drawing.Point(panelHost.Location.X, panelCharRemaining.Location.Y + panelCharRemaining.Size.Height + 5);
					}
					else
					{
						this.panelImage.Location = panelStatus.Location;
						panelCharRemaining.Location = new System.Drawing.Point(panelCharRemaining.Location.X, panelImage.Location.Y + panelImage.Size.Height + 5);
						panelHost.Location = new System.Drawing.Point(panelHost.Location.X, panelCharRemaining.Location.Y + panelCharRemaining.Size.Height + 5);
					}
				}

				// With PLU images off, panelCharRemaining moves into panelImage's slot and
				// panelHost is restacked below it.
				if (!SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.ApplyPluImage))
				{
					panelCharRemaining.Location = panelImage.Location;
					panelHost.Location = new System.Drawing.Point(panelHost.Location.X, panelCharRemaining.Location.Y + panelCharRemaining.Size.Height + 5);
				}

				// Campaign is checked first, so a PLU in both tables shows the campaign button; a
				// PLU in neither keeps the button's current text and type.
				if (m_htCampaignPlus != null && m_htCampaignPlus.ContainsKey((int)this.m_nCurrentPluNo))
				{
                    this.buttonGoPriceChange.Text = ResourceManage.GetString("Ca&mpaign");
					buttonGoPriceChange.ButtonType = ButtonEx.ButtonTypes.GotoCampaign;
				}
				else if (m_htPriceChangePlus != null && m_htPriceChangePlus.ContainsKey((int)this.m_nCurrentPluNo))
				{
                    this.buttonGoPriceChange.Text = ResourceManage.GetString("Pr&ice Change");
					buttonGoPriceChange.ButtonType = ButtonEx.ButtonTypes.GotoPriceChange;
				}

				// The tooltip is set only after the button type has been chosen, because it is
				// looked up from that type.
				toolTip.SetToolTip(this.buttonGoPriceChange,	ButtonEx.GetToolTip(buttonGoPriceChange.ButtonType));

				// The label selector on the first description bar is hidden unless the label
				// format comes from the database.
				if (!SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.LabelFormatFromDBSetting))
				{
					descTextCtrlBar1.HideLabelSelect = true;
				}

				// The bitmap editor is sized to lie exactly over tabControlDesc; which of the two
				// is visible is decided below.
				this.m_bCreateBitmap = DescBitmapUtil.IsCreateBitmap();
				if (this.m_bCreateBitmap)
				{
					this.descBitmap.Initialize(SlpDataTableId.PLU);
					this.descBitmap.HideLabelSelect = true;
					this.descBitmap.Location = new System.Drawing.Point(this.tabControlDesc.Location.X, this.tabControlDesc.Location.Y);
					this.descBitmap.Height = this.tabControlDesc.Height;
					this.descBitmap.Width = this.tabControlDesc.Width;
				}
			
			
				// Both refreshes run only after all flags, rows and layout above are in place.
				RefreshEnable();
				RefreshDisplay();

				if (tabControl.Visible)
				{
					tabControl.SelectedIndex = 0;
				}

				toolTip.SetToolTip(this.buttonSave,		ButtonEx.GetToolTip(buttonSave.ButtonType));
				toolTip.SetToolTip(this.buttonNew,		ButtonEx.GetToolTip(buttonNew.ButtonType));
				toolTip.SetToolTip(this.buttonPrev,		ButtonEx.GetToolTip(buttonPrev.ButtonType));
				toolTip.SetToolTip(this.buttonNext,		ButtonEx.GetToolTip(buttonNext.ButtonType));
				toolTip.SetToolTip(this.buttonNutrition,ButtonEx.GetToolTip(buttonNutrition.ButtonType));
				toolTip.SetToolTip(this.buttonIngred,	ButtonEx.GetToolTip(buttonIngred.ButtonType));

				toolTip.SetToolTip(this.buttonGoPriceChange,	ButtonEx.GetToolTip(buttonGoPriceChange.ButtonType));
				toolTip.SetToolTip(this.buttonCharacterMap,	ButtonEx.GetToolTip(buttonCharacterMap.ButtonType));
				toolTip.SetToolTip(this.buttonClose,	ButtonEx.GetToolTip(buttonClose.ButtonType));

				toolTip.SetToolTip(this.buttonImage,	ButtonEx.GetToolTip(buttonImage.ButtonType));
				toolTip.SetToolTip(this.buttonDeleteImage,	ButtonEx.GetToolTip(buttonDeleteImage.ButtonType));

				toolTip.SetToolTip(this.buttonPreparation,	ButtonEx.GetToolTip(buttonPreparation.ButtonType));
				toolTip.SetToolTip(this.buttonAllergen,	ButtonEx.GetToolTip(buttonAllergen.ButtonType));

				// An embedded form drops its menu.
				if (parentForm != null)
				{
					this.Menu = null;
				}

				// A standalone form gets a fixed client size, a width locked at 770, and a height
				// kept between 669 and 695.
				if (parentForm == null)
				{
					this.ClientSize = new System.Drawing.Size(754, 630); 
					this.MaximumSize = new System.Drawing.Size(770, 695);
					this.MinimumSize = new System.Drawing.Size(770, 669);
				}

				// In bitmap mode the text tabs and the character count panel are hidden, and focus
				// goes to the bitmap editor.
				if (this.m_bCreateBitmap)
				{
					this.tabControlDesc.Visible = false;
					this.panelCharRemaining.Visible = false;
					this.descBitmap.Visible = true;
					this.ActiveControl = this.descBitmap;
					descBitmap.SetFocusToField();
				}
				else
				{
					this.descBitmap.Visible = false;
					// Focus is set on panelDesc1 first, then on descTextBox1 inside it.
					this.ActiveControl = this.panelDesc1;
					this.ActiveControl = this.descTextBox1;
					descTextBox1.SetFocusToField();
				}

				// Both controls are hidden right here, so the test below is always true:
				// descTextBox1 moves up to label3's Y and stretches to the panel bottom, e.g. Y=8
				// in a 200-high panel gives height 192.
				this.comboLanguage.Visible = false;
				this.label3.Visible = false;
				if (!this.label3.Visible && !this.comboLanguage.Visible)
				{
					descTextBox1.Location = new System.Drawing.Point(descTextBox1.Location.X, label3.Location.Y);
					descTextBox1.Size = new System.Drawing.Size(descTextBox1.Size.Width, panelDesc1.Height - descTextBox1.Location.Y);
				}
			}
			catch (System.Exception ex)
			{
				// The exception is logged and shown, and the form stays open with whatever had
				// been set up before the failure.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.CMN_EXCEPTION_OCCURED, ex.Message);
				return;
			}
		}

		/// <summary>
		/// Maps a stored language number to its position in m_sMultiLanguage, which is taken as the
		/// combo's item order. An empty string, or one no entry matches, gives index 0.
		/// </summary>
		private int GetMultiLanguageComboIndex(string sLanguage)
		{
			if (sLanguage == "")
			{
				return 0;
			}

			// A match on the first entry also returns 0, the same as no match, so callers cannot
			// tell the two apart.
			int nIndex = 0;
			// The index is the position of the first entry equal to sLanguage.
			foreach (string sValue in this.m_sMultiLanguage)
			{
				if (sValue == sLanguage)
				{
					return nIndex;
				}
				nIndex++;
			}
			return 0;
		}

	}
}
