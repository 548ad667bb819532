/*
 * Copies the scroll-message dialog's controls into a table row and decides, on close, whether
 * there are changes to save. SetValues writes each control into a fixed column of m_dataRow in
 * m_tableScrollMsg. SetArrayList takes a flat snapshot of the same controls so that isModified can
 * compare it, position by position, with oldValue. FormClosing uses that comparison to close
 * quietly or to ask the user, and calls SetValues only on Yes. The field-selector handlers switch
 * the image and URL controls for the Net4, Uni8 and Uni10 sections, and the Net4 image combo loads
 * preview bytes from m_aImageListNet4.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Drawing;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditScrollMsg : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// Writes every control into its own column position, and no column is written twice.
		/// Positions don't follow control order: time goes to 4 after text at 7, and size at 9 is
		/// written after speed at 10. Column 1 is not written here.
		/// </summary>
		private void SetValues()
		{
			m_tableScrollMsg.SetValue(m_dataRow, 0,							                numTextMessageNo.NumValue);				// CHK MSG NO.
			m_tableScrollMsg.SetValue(m_dataRow, 2,						                comboDisplayMode.SelectedIndex);			// DISPLAY MODE			
			m_tableScrollMsg.SetValue(m_dataRow, 3,						                comboDisplayDay.SelectedIndex);			// DISPLAY DAY
			// The checkboxes are stored as 1 or 0, not as bool values.
			if (checkBoxConsecutive.Checked)													                                // COUNT CONSECUTIVE
				m_tableScrollMsg.SetValue(m_dataRow, 5,	        1);				
			else
				m_tableScrollMsg.SetValue(m_dataRow, 5,	        0);
			if (checkBoxReverse.Checked)												                                    // REVERSE CHECK
				m_tableScrollMsg.SetValue(m_dataRow, 6,		        1);
			else
				m_tableScrollMsg.SetValue(m_dataRow, 6,				      0);			
			string sText = textBoxMsg.Text;			
			// The text conversion is considered when the country is none of JAPAN or
			// BELARUS_RUSSIA and the customer code is not "CHINESE" (compared in upper case), or
			// when setting 27 is off. For example, JAPAN with setting 27 on skips it, and JAPAN
			// with setting 27 off goes on to the IsAsianCountry check. m_sCustomerCode must not be
			// null when it is reached, since ToUpper is called on it.
			if (((SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion!=Setup.SlpCountryVersion.JAPAN) && 
				(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion!= Setup.SlpCountryVersion.BELARUS_RUSSIA)&&(SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() != "CHINESE")) ||
				!SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(27))
			{
				// Only Asian-country setups run the text through GetFullChar, using the encoding
				// chosen for the current country version.
				if (SlpApp.theApp.theSetup.m_GeneralSettings.IsAsianCountry)
				{
					Encoding enc = Utils.SlpDescTextUtils.GetEncoding(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion);
					
					sText = Utils.SlpConvert.GetFullChar(sText,enc);
				}			
			}
			// The stored text may be the converted one. SetArrayList records the raw
			// textBoxMsg.Text, so the change check works on unconverted text.
			m_tableScrollMsg.SetValue(m_dataRow, 7,								        sText);					        // CHK TEXT INPUT

			// Packs start and end into one int as start * 100 + end, so start 8 and end 17 give
			// 817. The two parts can only be told apart while end stays below 100.
			int nStartEnd = numTextStartTime.NumValue * 100 + numTextEndTime.NumValue;
			m_tableScrollMsg.SetValue(m_dataRow, 4,							      nStartEnd);				// CHK TIME INPUT
			m_tableScrollMsg.SetValue(m_dataRow, 8,							        comboBoxDisplay.SelectedIndex);          // DISPLAY NO LIGHT or FLASH
			m_tableScrollMsg.SetValue(m_dataRow, 10,								        comboBoxSpeed.SelectedIndex);			// CHK SPEED
			m_tableScrollMsg.SetValue(m_dataRow, 9,								        comboBoxSize.SelectedIndex);				// CHK SIZE
			m_tableScrollMsg.SetValue(m_dataRow, 11,						      comboBoxNoTimeFlash.SelectedIndex);		// DISPLAY TEXT SCROLL(NO DISPLAY)			
			m_tableScrollMsg.SetValue(m_dataRow, 12,			            comboMovSpd.SelectedIndex);				// DISPLAY MOVING SPEED
			m_tableScrollMsg.SetValue(m_dataRow, 13,			            comboDisTp.SelectedIndex);				// DISPLAY TYPE
			m_tableScrollMsg.SetValue(m_dataRow, 15,				              comboImgSp.SelectedIndex);				// DISPLAY TEXT FLASH
			m_tableScrollMsg.SetValue(m_dataRow, 14,								    numTextBoxWaitTm1.NumValue);
			// for net3
			m_tableScrollMsg.SetValue(m_dataRow, 16,						  numTextBoxImage1.NumValue);
			m_tableScrollMsg.SetValue(m_dataRow, 17,				      numTextBoxImage2.NumValue);
			m_tableScrollMsg.SetValue(m_dataRow, 18,				      numTextBoxImage3.NumValue);
			m_tableScrollMsg.SetValue(m_dataRow, 19,								  numTextBoxImage4.NumValue);
			m_tableScrollMsg.SetValue(m_dataRow, 20,								  numTextBoxImage5.NumValue);
			m_tableScrollMsg.SetValue(m_dataRow, 21,								  numTextBoxImage6.NumValue);
			// for Uni9
			m_tableScrollMsg.SetValue(m_dataRow, 22,				      ConvertUni9TextSpeedFromIndex(comboBoxTextSpeed.SelectedIndex));
			// The Uni9 group uses columns 22 to 25: the converted speed, display type, display
			// count at 24 and image display type at 25.
			m_tableScrollMsg.SetValue(m_dataRow, 23,					  comboBoxTextDisplayType.SelectedIndex);
			m_tableScrollMsg.SetValue(m_dataRow, 25,				      comboBoxImageDisType.SelectedIndex);
			m_tableScrollMsg.SetValue(m_dataRow, 24,				  numTextBoxNoOfTimeToDis.NumValue);
			// The Uni8 group mirrors Uni9 at columns 38 to 41, and the Uni10 group (below) uses 54
			// to 57. Each has its own speed conversion, and in each the count column comes before
			// the image-type column even though it is written after it.
			m_tableScrollMsg.SetValue(m_dataRow, 38,				      ConvertUni8TextSpeedFromIndex(comboBoxTextSpeedUni8.SelectedIndex));
			m_tableScrollMsg.SetValue(m_dataRow, 39,					  comboBoxTextDisplayTypeUni8.SelectedIndex);
			m_tableScrollMsg.SetValue(m_dataRow, 41,				      comboBoxImageDisTypeUni8.SelectedIndex);
			m_tableScrollMsg.SetValue(m_dataRow, 40,				  numTextBoxNoOfTimeToDisUni8.NumValue);
			m_tableScrollMsg.SetValue(m_dataRow, 54,				      ConvertUni10TextSpeedFromIndex(comboBoxTextSpeedUni10.SelectedIndex));
			m_tableScrollMsg.SetValue(m_dataRow, 55,					  comboBoxTextDisplayTypeUni10.SelectedIndex);
			m_tableScrollMsg.SetValue(m_dataRow, 57,				      comboBoxImageDisTypeUni10.SelectedIndex);
			m_tableScrollMsg.SetValue(m_dataRow, 56,				  numTextBoxNoOfTimeToDisUni10.NumValue);

			// Six media slots per section. For Net4, slot n stores its type at column 31 + n and
			// its contents number at 25 + n, so slot 1 uses 32 and 26 and slot 6 uses 37 and 31.
			m_tableScrollMsg.SetValue(m_dataRow, 32,				      GetMediaTypeNo(1));
			m_tableScrollMsg.SetValue(m_dataRow, 33,				      GetMediaTypeNo(2));
			m_tableScrollMsg.SetValue(m_dataRow, 34,				      GetMediaTypeNo(3));
			m_tableScrollMsg.SetValue(m_dataRow, 35,				      GetMediaTypeNo(4));
			m_tableScrollMsg.SetValue(m_dataRow, 36,				      GetMediaTypeNo(5));
			m_tableScrollMsg.SetValue(m_dataRow, 37,				      GetMediaTypeNo(6));
			m_tableScrollMsg.SetValue(m_dataRow, 26,				      GetMediaContentsNo(1));
			m_tableScrollMsg.SetValue(m_dataRow, 27,				      GetMediaContentsNo(2));
			m_tableScrollMsg.SetValue(m_dataRow, 28,				      GetMediaContentsNo(3));
			m_tableScrollMsg.SetValue(m_dataRow, 29,				      GetMediaContentsNo(4));
			m_tableScrollMsg.SetValue(m_dataRow, 30,				      GetMediaContentsNo(5));
			m_tableScrollMsg.SetValue(m_dataRow, 31,				      GetMediaContentsNo(6));

			// Uni8 slots: type at 47 + n (48 to 53) and contents at 41 + n (42 to 47).
			m_tableScrollMsg.SetValue(m_dataRow, 48,				      GetMediaTypeNoUni8(1));
			m_tableScrollMsg.SetValue(m_dataRow, 49,				      GetMediaTypeNoUni8(2));
			m_tableScrollMsg.SetValue(m_dataRow, 50,				      GetMediaTypeNoUni8(3));
			m_tableScrollMsg.SetValue(m_dataRow, 51,				      GetMediaTypeNoUni8(4));
			m_tableScrollMsg.SetValue(m_dataRow, 52,				      GetMediaTypeNoUni8(5));
			m_tableScrollMsg.SetValue(m_dataRow, 53,				      GetMediaTypeNoUni8(6));
			m_tableScrollMsg.SetValue(m_dataRow, 42,				      GetMediaContentsNoUni8(1));
			m_tableScrollMsg.SetValue(m_dataRow, 43,				      GetMediaContentsNoUni8(2));
			m_tableScrollMsg.SetValue(m_dataRow, 44,				      GetMediaContentsNoUni8(3));
			m_tableScrollMsg.SetValue(m_dataRow, 45,				      GetMediaContentsNoUni8(4));
			m_tableScrollMsg.SetValue(m_dataRow, 46,				      GetMediaContentsNoUni8(5));
			m_tableScrollMsg.SetValue(m_dataRow, 47,				      GetMediaContentsNoUni8(6));

			// Uni10 slots: type at 63 + n (64 to 69) and contents at 57 + n (58 to 63).
			m_tableScrollMsg.SetValue(m_dataRow, 64,				      GetMediaTypeNoUni10(1));
			m_tableScrollMsg.SetValue(m_dataRow, 65,				      GetMediaTypeNoUni10(2));
			m_tableScrollMsg.SetValue(m_dataRow, 66,				      GetMediaTypeNoUni10(3));
			m_tableScrollMsg.SetValue(m_dataRow, 67,				      GetMediaTypeNoUni10(4));
			m_tableScrollMsg.SetValue(m_dataRow, 68,				      GetMediaTypeNoUni10(5));
			m_tableScrollMsg.SetValue(m_dataRow, 69,				      GetMediaTypeNoUni10(6));
			m_tableScrollMsg.SetValue(m_dataRow, 58,				      GetMediaContentsNoUni10(1));
			m_tableScrollMsg.SetValue(m_dataRow, 59,				      GetMediaContentsNoUni10(2));
			m_tableScrollMsg.SetValue(m_dataRow, 60,				      GetMediaContentsNoUni10(3));
			m_tableScrollMsg.SetValue(m_dataRow, 61,				      GetMediaContentsNoUni10(4));
			m_tableScrollMsg.SetValue(m_dataRow, 62,				      GetMediaContentsNoUni10(5));
			m_tableScrollMsg.SetValue(m_dataRow, 63,				      GetMediaContentsNoUni10(6));
		}

		/// <summary>
		/// Clears arr and refills it in a fixed order. isModified compares by position, so this
		/// order must match the list it is compared against. Unlike SetValues, it stores checkboxes
		/// as bools and the text unconverted. It also records selection-only combos that SetValues
		/// never saves, such as comboImageNo, comboNo and the field and image-number selectors, so
		/// changing only those still counts as a modification.
		/// </summary>
		private void SetArrayList(ArrayList arr)
		{
			arr.Clear();
			arr.Add(numTextMessageNo.NumValue);
			arr.Add(textBoxMsg.Text);
			arr.Add(comboBoxDisplay.SelectedIndex);
			arr.Add(comboBoxNoTimeFlash.SelectedIndex);
			arr.Add(comboBoxSize.SelectedIndex);
			arr.Add(comboBoxSpeed.SelectedIndex);
			arr.Add(comboDisplayDay.SelectedIndex);
			arr.Add(comboDisplayMode.SelectedIndex);
			arr.Add(comboDisTp.SelectedIndex);
			arr.Add(comboImageNo.SelectedIndex);
			arr.Add(comboImgSp.SelectedIndex);
			arr.Add(comboMovSpd.SelectedIndex);
			arr.Add(comboNo.SelectedIndex);
			arr.Add(numTextBoxImage1.NumValue);
			arr.Add(numTextBoxImage2.NumValue);
			arr.Add(numTextBoxImage3.NumValue);
			arr.Add(numTextBoxImage4.NumValue);
			arr.Add(numTextBoxImage5.NumValue);

			arr.Add(numTextBoxImage6.NumValue);
			arr.Add(numTextBoxWaitTm1.NumValue);
			arr.Add(numTextEndTime.NumValue);
			arr.Add(numTextStartTime.NumValue);
			// These are stored as boxed bools, so they compare equal only to bool entries in
			// oldValue.
			arr.Add(checkBoxConsecutive.Checked);
			arr.Add(checkBoxReverse.Checked);
			// The speed is stored after conversion, as in SetValues, so two indexes that convert
			// to the same value compare as unchanged.
			arr.Add(ConvertUni9TextSpeedFromIndex(comboBoxTextSpeed.SelectedIndex));
			arr.Add(comboBoxTextDisplayType.SelectedIndex);
			arr.Add(comboBoxImageDisType.SelectedIndex);
			arr.Add(numTextBoxNoOfTimeToDis.NumValue);
			arr.Add(comboBoxSelImageFieldNo.SelectedIndex);
			arr.Add(comboBoxImageNoNet4.SelectedIndex);
			arr.Add(ConvertUni8TextSpeedFromIndex(comboBoxTextSpeedUni8.SelectedIndex));
			arr.Add(comboBoxTextDisplayTypeUni8.SelectedIndex);
			arr.Add(comboBoxImageDisTypeUni8.SelectedIndex);
			arr.Add(numTextBoxNoOfTimeToDisUni8.NumValue);
			arr.Add(comboBoxSelImageFieldNoUni8.SelectedIndex);
			arr.Add(comboBoxImageNoUni8.SelectedIndex);
			arr.Add(ConvertUni10TextSpeedFromIndex(comboBoxTextSpeedUni10.SelectedIndex));
			arr.Add(comboBoxTextDisplayTypeUni10.SelectedIndex);
			arr.Add(comboBoxImageDisTypeUni10.SelectedIndex);
			arr.Add(numTextBoxNoOfTimeToDisUni10.NumValue);
			arr.Add(comboBoxSelImageFieldNoUni10.SelectedIndex);
			arr.Add(comboBoxImageNoUni10.SelectedIndex);

			// The media slot values follow in groups of six: contents numbers first, then types,
			// for Net4, Uni8 and Uni10 in turn.
			arr.Add(GetMediaContentsNo(1));
			arr.Add(GetMediaContentsNo(2));
			arr.Add(GetMediaContentsNo(3));
			arr.Add(GetMediaContentsNo(4));
			arr.Add(GetMediaContentsNo(5));
			arr.Add(GetMediaContentsNo(6));

			arr.Add(GetMediaTypeNo(1));
			arr.Add(GetMediaTypeNo(2));
			arr.Add(GetMediaTypeNo(3));
			arr.Add(GetMediaTypeNo(4));
			arr.Add(GetMediaTypeNo(5));
			arr.Add(GetMediaTypeNo(6));

			arr.Add(GetMediaContentsNoUni8(1));
			arr.Add(GetMediaContentsNoUni8(2));
			arr.Add(GetMediaContentsNoUni8(3));
			arr.Add(GetMediaContentsNoUni8(4));
			arr.Add(GetMediaContentsNoUni8(5));
			arr.Add(GetMediaContentsNoUni8(6));


			arr.Add(GetMediaTypeNoUni8(1));
			arr.Add(GetMediaTypeNoUni8(2));
			arr.Add(GetMediaTypeNoUni8(3));
			arr.Add(GetMediaTypeNoUni8(4));
			arr.Add(GetMediaTypeNoUni8(5));
			arr.Add(GetMediaTypeNoUni8(6));

			arr.Add(GetMediaContentsNoUni10(1));
			arr.Add(GetMediaContentsNoUni10(2));
			arr.Add(GetMediaContentsNoUni10(3));
			arr.Add(GetMediaContentsNoUni10(4));
			arr.Add(GetMediaContentsNoUni10(5));
			arr.Add(GetMediaContentsNoUni10(6));

			arr.Add(GetMediaTypeNoUni10(1));
			arr.Add(GetMediaTypeNoUni10(2));
			arr.Add(GetMediaTypeNoUni10(3));
			arr.Add(GetMediaTypeNoUni10(4));
			arr.Add(GetMediaTypeNoUni10(5));
			arr.Add(GetMediaTypeNoUni10(6));
		}

		private bool isModified()
		{
			// Refreshes newValue from the controls before comparing. The loop is bounded by
			// newValue.Count and indexes oldValue by the same position, so oldValue needs at least
			// as many entries. Equals compares boxed values, so an int 0 and a bool false count as
			// different.
			SetArrayList(newValue);
			
			if(newValue==null || oldValue==null)
			{
				return false;
			}
			for (int i=0;i<newValue.Count;i++)
			{
				if(!newValue[i].Equals(oldValue[i]))
				{
					return true;
				}
			}
			return false;
		}

		private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// m_bIsClosing stops the check from running twice during one close. It is set before
			// the prompt and cleared again on Cancel, so a later close attempt asks again.
			if (m_bIsClosing) return;
			m_bIsClosing = true;
			if (!isModified())
			{
				// With nothing changed, the result becomes OK only if m_bIsSave was set. Otherwise
				// the dialog result is left as it was.
				if (m_bIsSave) 
				{
					DialogResult = DialogResult.OK;
				}
				return;
			}

			// Yes writes the row and returns OK. No falls through, so the form closes without
			// writing. Cancel stops the close.
			DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
			if(result == DialogResult.Yes)                               
			{
				SetValues();
				DialogResult = DialogResult.OK;
			}
			if (result == DialogResult.Cancel)
			{
				e.Cancel = true;
				m_bIsClosing = false;
			}
		}

		private void EditScrollMsg_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Records that the form has finished closing, which other code can test.
			m_bIsFormClosed = true;
		}

		/// <summary>
		/// Event handler for buttonCancel.Click
		/// </summary>
		/// <param name="sender">Sender object</param>
		/// <param name="e">Event arguments</param>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
            bIsCancel = true;

            // The caller gets Cancel unless the result is changed while the form is closing.
            DialogResult = DialogResult.Cancel;

			Close();
		}

		#region Net4 

		/// <summary>
		/// Selector index 0 means no slot: every image and URL control is disabled, and the image
		/// combo is reset to its first entry when it has one. Any other index is used directly as
		/// the slot number for GetMediaContentsNo and GetMediaTypeNo. A contents number of 0 means
		/// the slot is empty.
		/// </summary>
		private void comboBoxSelImageFieldNo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (comboBoxSelImageFieldNo.SelectedIndex == 0)
			{
				this.rdoImageSelectImg.Enabled = false;
				this.rdoImageSelectUrl.Enabled = false;
				if (comboBoxImageNoNet4.Items.Count > 0)
				{
					comboBoxImageNoNet4.SelectedIndex = 0;
				}
				this.rdoImageSelectImg.Checked = true;
				this.comboBoxImageNoNet4.Enabled = false;
				this.buttonSearchNet4.Enabled = false;
				this.btnSelectUrl.Enabled = false;
				this.buttonClear.Enabled = false;
			}
			else
			{
				this.rdoImageSelectImg.Enabled = true;
				this.rdoImageSelectUrl.Enabled = true;

				this.rdoImageSelectImg.Checked = true;
				this.buttonClear.Enabled = true;

				// For a filled slot, the stored type decides the mode. IMAGE or MOVIE enables
				// image picking, loads the image, then syncs the combo. URL enables the URL
				// controls. Any other type keeps only the defaults set above.
				if (GetMediaContentsNo(comboBoxSelImageFieldNo.SelectedIndex) != 0)
				{
					int imageIndex = GetMediaContentsNo(comboBoxSelImageFieldNo.SelectedIndex);

					MEDIA_TYPE mediaType = (MEDIA_TYPE)GetMediaTypeNo(comboBoxSelImageFieldNo.SelectedIndex);

					if (mediaType == MEDIA_TYPE.IMAGE || mediaType == MEDIA_TYPE.MOVIE)
					{
						this.comboBoxImageNoNet4.Enabled = true;
						this.btnSelectUrl.Enabled = false;
						this.buttonClear.Enabled = false;
						this.buttonSearchNet4.Enabled = true;

						this.rdoImageSelectImg.Checked = true;
						// GetSelectImageNet4 runs before SetcomboxImageNoIndexNet4, so the combo
						// is synced after the image for this slot is loaded.
						GetSelectImageNet4(imageIndex);
						SetcomboxImageNoIndexNet4();
					}
					else if (mediaType == MEDIA_TYPE.URL)
					{
						this.rdoImageSelectUrl.Checked = true;
						this.btnSelectUrl.Enabled = true;
						this.buttonClear.Enabled = true;

						this.buttonSearchNet4.Enabled = false;
					}
				}
				else
				{
					// Empty slot: image picking is enabled and the preview cleared. Setting
					// SelectedIndex to 0 needs comboBoxImageNoNet4 to hold at least one item.
					this.comboBoxImageNoNet4.Enabled = true;
					comboBoxImageNoNet4.SelectedIndex = 0;
					pictureBoxImageNet4.Image = null;
					this.buttonSearchNet4.Enabled = true;
					this.btnSelectUrl.Enabled = false;
					this.buttonClear.Enabled = false;
					int listCount = m_aImageListNet4 == null ? 0 : m_aImageListNet4.Count;
				}
			}

		}

		private void comboBoxSelImageFieldNoUni8_SelectedIndexChanged(object sender, EventArgs e)
		{
				// Same rules as the Net4 handler, applied to the Uni8 controls, list and slot
				// getters.
				if (comboBoxSelImageFieldNoUni8.SelectedIndex == 0)
				{
					this.rdoImageSelectImgUni8.Enabled = false;
					this.rdoImageSelectUrlUni8.Enabled = false;
					if (comboBoxImageNoUni8.Items.Count > 0)
					{
						comboBoxImageNoUni8.SelectedIndex = 0;
					}
					this.rdoImageSelectImgUni8.Checked = true;
					this.comboBoxImageNoUni8.Enabled = false;
					this.buttonSearchUni8.Enabled = false;
					this.btnSelectUrlUni8.Enabled = false;
					this.buttonClearUni8.Enabled = false;
				}
				else
				{
					this.rdoImageSelectImgUni8.Enabled = true;
					this.rdoImageSelectUrlUni8.Enabled = true;

					this.rdoImageSelectImgUni8.Checked = true;
					this.buttonClearUni8.Enabled = true;

					if (GetMediaContentsNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex) != 0)
					{
						int imageIndex = GetMediaContentsNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex);

						MEDIA_TYPE mediaType = (MEDIA_TYPE)GetMediaTypeNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex);

						if (mediaType == MEDIA_TYPE.IMAGE || mediaType == MEDIA_TYPE.MOVIE)
						{
							this.comboBoxImageNoUni8.Enabled = true;
							this.btnSelectUrlUni8.Enabled = false;
							this.buttonClearUni8.Enabled = false;

							this.buttonSearchUni8.Enabled = true;

							this.rdoImageSelectImgUni8.Checked = true;
							GetSelectImageUni8(imageIndex);
							SetcomboxImageNoIndexUni8();
						}
						else if (mediaType == MEDIA_TYPE.URL)
						{
							this.rdoImageSelectUrlUni8.Checked = true;
							this.btnSelectUrlUni8.Enabled = true;
							this.buttonClearUni8.Enabled = true;

							this.buttonSearchUni8.Enabled = false;
						}
					}
					else
					{
						this.comboBoxImageNoUni8.Enabled = true;
						comboBoxImageNoUni8.SelectedIndex = 0;
						pictureBoxImageUni8.Image = null;
						this.buttonSearchUni8.Enabled = true;
						this.btnSelectUrlUni8.Enabled = false;
						this.buttonClearUni8.Enabled = false;
						int listCount = m_aImageListUni8 == null ? 0 : m_aImageListUni8.Count;
					}
				}
		}

		private void comboBoxSelImageFieldNoUni10_SelectedIndexChanged(object sender, EventArgs e)
		{


					// Same rules as the Net4 handler, applied to the Uni10 controls, list and slot
					// getters.
					if (comboBoxSelImageFieldNoUni10.SelectedIndex == 0)
					{
						this.rdoImageSelectImgUni10.Enabled = false;
						this.rdoImageSelectUrlUni10.Enabled = false;
						if (comboBoxImageNoUni10.Items.Count > 0)
						{
							comboBoxImageNoUni10.SelectedIndex = 0;
						}
						this.rdoImageSelectImgUni10.Checked = true;
						this.comboBoxImageNoUni10.Enabled = false;
						this.buttonSearchUni10.Enabled = false;
						this.btnSelectUrlUni10.Enabled = false;
						this.buttonClearUni10.Enabled = false;
					}
					else
					{
						this.rdoImageSelectImgUni10.Enabled = true;
						this.rdoImageSelectUrlUni10.Enabled = true;

						this.rdoImageSelectImgUni10.Checked = true;
						this.buttonClearUni10.Enabled = true;

						if (GetMediaContentsNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex) != 0)
						{
							int imageIndex = GetMediaContentsNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex);

							MEDIA_TYPE mediaType = (MEDIA_TYPE)GetMediaTypeNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex);

							if (mediaType == MEDIA_TYPE.IMAGE || mediaType == MEDIA_TYPE.MOVIE)
							{
								
								this.comboBoxImageNoUni10.Enabled = true;
								this.btnSelectUrlUni10.Enabled = false;
								this.buttonClearUni10.Enabled = false;
								this.buttonSearchUni10.Enabled = true;

								this.rdoImageSelectImgUni10.Checked = true;
								this.GetSelectImageUni10(imageIndex);
								this.SetcomboxImageNoIndexUni10();
							}
							else if (mediaType == MEDIA_TYPE.URL)
							{
								this.rdoImageSelectUrlUni10.Checked = true;
								this.btnSelectUrlUni10.Enabled = true;
								this.buttonClearUni10.Enabled = true;

								this.buttonSearchUni10.Enabled = false;
							}
						}
						else
						{
							this.comboBoxImageNoUni10.Enabled = true;

							this.comboBoxImageNoUni10.SelectedIndex = 0;
							this.pictureBoxImageUni10.Image = null;
							this.buttonSearchUni10.Enabled = true;
							this.btnSelectUrlUni10.Enabled = false;
							this.buttonClearUni10.Enabled = false;
							int listCount = m_aImageListUni10 == null ? 0 : m_aImageListUni10.Count;
						}
					}
		}


		private void comboBoxImageNoNet4_SelectedIndexChanged(object sender, EventArgs e)
		{
			int imageIndex = 0;
            // Entry 0 of the combo means no image: the preview is cleared and the slot is recorded
            // as 0 with no suffix.
            if (comboBoxImageNoNet4.SelectedIndex == 0)
            {
                imageIndex = 0;
				pictureBoxImageNet4.Image = null;
				SetImageNoNet4(0, null);
            }
            else
            {
				// Combo entry k maps to list item k - 1, because the combo has the extra "no
				// image" entry in front. Each item is an ArrayList holding the id at [0], the
				// display name at [1], the file suffix at [3] and the image bytes (or DBNull) at
				// [4].
				ArrayList ar = (ArrayList)m_aImageListNet4[comboBoxImageNoNet4.SelectedIndex - 1];

				// If the name doesn't match the combo text, the preview is cleared but
				// SetImageNoNet4 is not called, so the stored selection stays as it was.
				if (ar[1].ToString() == comboBoxImageNoNet4.Text)
				{
					imageIndex = Convert.ToInt32(ar[0]);

					byte[] imagedata = null;

					if (ar[4] == DBNull.Value)
					{
						// Missing bytes only show a message. Processing continues with null data,
						// and the preview is cleared further down unless an image is produced.
						MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), SlpApp.theApp.sSoftName);
					}
					else
                    {
						imagedata = (byte[])ar[4];
					}

					// The previous image is disposed before it is replaced, unless another preview still shows it.
					if (m_Image != null && !IsImageShownByOtherPreview(pictureBoxImageNet4))
					{
						m_Image.Dispose();
					}

					m_Image = Utils.SlpUtils.GetImageFromBytes(imagedata);

					// The preview is shown only when the bytes decode and the file named from id
					// and suffix exists. For example, id 12 with suffix "png" checks "12.png".
					if ((m_Image != null) && (ClientUtils.ExistsNet4ImageFile(imageIndex + "." + ar[3].ToString())))
					{
						pictureBoxImageNet4.Image = m_Image;

						// Zoom when either side is larger than the box, so a 640x200 image in a
						// 320x240 box is zoomed. Smaller images are centred at their own size.
						if (m_Image.Width > pictureBoxImageNet4.Width || m_Image.Height > pictureBoxImageNet4.Height)
						{
							pictureBoxImageNet4.SizeMode = PictureBoxSizeMode.Zoom;
						}
						else
						{
							pictureBoxImageNet4.SizeMode = PictureBoxSizeMode.CenterImage;
						}
					}
					else
					{
						pictureBoxImageNet4.Image = null;
					}

					// The chosen image is recorded even when the preview could not be shown.
					SetImageNoNet4(imageIndex, ar[3].ToString());
				}
				else
				{
					imageIndex = 0;
					pictureBoxImageNet4.Image = null;
				}

			}
		}

        #endregion Net4 
    }
}
