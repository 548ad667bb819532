/*
 * In the EditScrollMsg form, handles the media settings of three parallel tabs (Net4, Uni8 and
 * Uni10): picking a stored image, picking a record number as URL-type media, clearing a field's
 * media, and converting between text-speed combo items and speed numbers. An image search dialog
 * returns a name that is selected in the image combo. That combo's change handler decodes the
 * image bytes into the single shared m_Image bitmap, shows it in the tab's preview and records the
 * chosen code through SetImageNoUni8 or SetImageNoUni10. The radio buttons enable only the
 * controls for the chosen mode and reset the selected field's media to NONE through the
 * SetMediaInfo variants when its stored type does not fit that mode. Switching tabs reloads the
 * selected field's image.
 */
using System;
using System.Data;
using System.IO;		// DirectoryInfo.
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.IO.Compression;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using System.Drawing.Imaging;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditScrollMsg : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// メディアのタイプ
		/// </summary>
		enum MEDIA_TYPE
		{
			/// <summary>
			/// These numbers are compared as integers with the results of GetMediaTypeNo and its
			/// Uni8 and Uni10 variants, so they must equal the type numbers those methods return.
			/// </summary>
			NONE = 0,
			IMAGE = 1,
			MOVIE = 2,
			URL = 3
		}

		/// <summary>
		/// Uni10変位速度種別
		/// </summary>
		private enum Uni10TextSpeed
		{
			Fast = 0,
			Medium = 1,
			Slow = 2,
			/// <summary>
			/// No member has the value 3. A speed of 3 has no name, so the ToIndex converters fall
			/// back to index 0 for it.
			/// </summary>
			Time = 4
		}

		/// <summary>
		/// Uni8変位速度種別
		/// </summary>
		private enum Uni8TextSpeed
		{
			Fast = 0,
			Medium = 1,
			Slow = 2,
			Time = 4
		}

		/// <summary>
		/// Uni9変位速度種別
		/// </summary>
		private enum Uni9TextSpeed
		{
			Fast = 0,
			Medium = 1,
			Slow = 2,
			Time = 4
		}

		/// <summary>
		/// 画像番号コンボボックス選択変更（Uni8）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void comboBoxImageNoUni8_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only written and never read; the code passed on is taken straight from the row
			// below.
			int nCode = 0;

			// Combo item 0 is the "no image" entry, so choosing it clears the preview and records
			// code 0 with no extension.
			if (comboBoxImageNoUni8.SelectedIndex == 0)
			{
				nCode = 0;
				pictureBoxImageUni8.Image = null;

				SetImageNoUni8(0, null);

				return;
			}
			else
			{
				// Combo item n maps to row n-1 of the cached list because of the blank first item.
				// In each row, [0] is the image code, [1] the display text, [3] the file extension
				// and [4] the image bytes or DBNull.
				ArrayList aRow = (ArrayList)m_aImageListUni8[comboBoxImageNoUni8.SelectedIndex - 1];
				// If the row's display text differs from the combo text, the preview is cleared
				// and the handler returns without calling SetImageNoUni8, so the previously
				// recorded code stays.
				if (aRow[1].ToString() != comboBoxImageNoUni8.Text)
				{
					// 上記以外はありえない
					nCode = 0;
					pictureBoxImageUni8.Image = null;

					return;
				}
				nCode = Convert.ToInt32(aRow[0]);
				byte[] btImage = null;
				// DBNull bytes only raise a message; btImage stays null and the code below still
				// runs with it.
				if (aRow[4] is DBNull)
				{
					MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), SlpApp.theApp.sSoftName);
				}
				else
				{
					btImage = (byte[])aRow[4];
				}
				// The previous bitmap is disposed before it is replaced unless another preview still shows it.
				if (m_Image != null && !IsImageShownByOtherPreview(pictureBoxImageUni8)) { m_Image.Dispose(); }		// BitmapのDispose(GDI+リソース解放) 2011/10/02
				// m_Image is shared with the Uni10 handler, so replacing it here also changes the
				// bitmap that field refers to.
				m_Image = SlpUtils.GetImageFromBytes(btImage);
				// The preview appears only when the bytes decoded and the local file named code
				// plus extension exists, for example "12.png" for code 12 and extension "png".
				// Otherwise the preview is emptied.
				if (m_Image != null && ClientUtils.ExistsUni8ImageFile(nCode + "." + aRow[3].ToString()))
				{
					pictureBoxImageUni8.Image = m_Image;
					// If the bitmap is larger than the box in either dimension it is zoomed to
					// fit; otherwise it is centred at full size. For a 320x240 box, a 640x200
					// image gets Zoom and a 100x50 image gets CenterImage.
					if (m_Image.Width > pictureBoxImageUni8.Width || m_Image.Height > pictureBoxImageUni8.Height)
					{
						pictureBoxImageUni8.SizeMode = PictureBoxSizeMode.Zoom;
					}
					else
					{
						pictureBoxImageUni8.SizeMode = PictureBoxSizeMode.CenterImage;
					}
				}
				else
				{
					pictureBoxImageUni8.Image = null;
				}

				// Runs even when the preview was cleared because the file is missing, so the code
				// and extension are still recorded.
				SetImageNoUni8(nCode, aRow[3].ToString());
				return;

			}

		}
		/// <summary>
		/// Same steps as the Uni8 handler, using the Uni10 combo, list, preview box, file check and
		/// SetImageNoUni10.
		/// </summary>
		private void comboBoxImageNoUni10_SelectedIndexChanged(object sender, EventArgs e)
		{
			int nCode = 0;

			if (comboBoxImageNoUni10.SelectedIndex == 0)
			{
				nCode = 0;
				pictureBoxImageUni10.Image = null;

				SetImageNoUni10(0, null);

				return;
			}
			else
			{
				ArrayList aRow = (ArrayList)m_aImageListUni10[comboBoxImageNoUni10.SelectedIndex - 1];
				if (aRow[1].ToString() != comboBoxImageNoUni10.Text)
				{
					// 上記以外はありえない
					nCode = 0;
					pictureBoxImageUni10.Image = null;

					return;
				}
				nCode = Convert.ToInt32(aRow[0]);
				byte[] btImage = null;
				if (aRow[4] is DBNull)
				{
					MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), SlpApp.theApp.sSoftName);
				}
				else
				{
					btImage = (byte[])aRow[4];
				}
				// The previous bitmap is disposed before it is replaced unless another preview still shows it.
				if (m_Image != null && !IsImageShownByOtherPreview(pictureBoxImageUni10)) { m_Image.Dispose(); }		// BitmapのDispose(GDI+リソース解放) 2011/10/02
				m_Image = SlpUtils.GetImageFromBytes(btImage);
				if (m_Image != null && ClientUtils.ExistsUni10ImageFile(nCode + "." + aRow[3].ToString()))
				{
					pictureBoxImageUni10.Image = m_Image;
					if (m_Image.Width > pictureBoxImageUni10.Width || m_Image.Height > pictureBoxImageUni10.Height)
					{
						pictureBoxImageUni10.SizeMode = PictureBoxSizeMode.Zoom;
					}
					else
					{
						pictureBoxImageUni10.SizeMode = PictureBoxSizeMode.CenterImage;
					}
				}
				else
				{
					pictureBoxImageUni10.Image = null;
				}

				SetImageNoUni10(nCode, aRow[3].ToString());
				return;

			}

		}
		/// <summary>
		/// 検索画像ボタン（V9_Net4）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonSearchNet4_Click(object sender, EventArgs e)
		{
			// The search dialog is disposed when the using block ends, so its returnvalue must be
			// read inside the block.
			using (SearchImage form = new SearchImage())
			{
				form.m_slpClient = m_SlpClient;
				form.openType = 5;
				if (DialogResult.OK == form.ShowDialog())
				{
					string strReturn = form.returnvalue;
					// Setting SelectedIndex raises the combo's change handler when the index
					// actually changes, which updates the preview. A name not in the list falls
					// back to the blank item 0.
					if (comboBoxImageNoNet4.Items.IndexOf(strReturn) >= 0)
					{
						comboBoxImageNoNet4.SelectedIndex = comboBoxImageNoNet4.Items.IndexOf(strReturn);
					}
					else
					{
						// 画像が消去されている可能性があるので、空欄を選択
						comboBoxImageNoNet4.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// 検索画像ボタン（Uni8）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonSearchUni8_Click(object sender, EventArgs e)
		{
			using (SearchImage form = new SearchImage())
			{
				form.m_slpClient = m_SlpClient;
				form.openType = 6;
				if (DialogResult.OK == form.ShowDialog())
				{
					string strReturn = form.returnvalue;
					if (comboBoxImageNoUni8.Items.IndexOf(strReturn) >= 0)
					{
						comboBoxImageNoUni8.SelectedIndex = comboBoxImageNoUni8.Items.IndexOf(strReturn);
					}
					else
					{
						// 画像が消去されている可能性があるので、空欄を選択
						comboBoxImageNoUni8.SelectedIndex = 0;
					}
				}
			}
		}
		/// <summary>
		/// 検索画像ボタン（Uni10）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonSearchUni10_Click(object sender, EventArgs e)
		{
			using (SearchImage form = new SearchImage())
			{
				form.m_slpClient = m_SlpClient;
				form.openType = 7;
				if (DialogResult.OK == form.ShowDialog())
				{
					string strReturn = form.returnvalue;
					if (comboBoxImageNoUni10.Items.IndexOf(strReturn) >= 0)
					{
						comboBoxImageNoUni10.SelectedIndex = comboBoxImageNoUni10.Items.IndexOf(strReturn);
					}
					else
					{
						// 画像が消去されている可能性があるので、空欄を選択
						comboBoxImageNoUni10.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// プランナー欄ボタン（V9_Net4）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonPlanner_Click(object sender, EventArgs e)
		{
			// All three planner handlers fill the dialog from the same PlannerNet4 table and the
			// same message number.
			SelectTablePlanner dlg = new SelectTablePlanner();

			DataTable pT = null;

			dlg.m_nSelectMode = SelectionListMode.SelectAddEditDelete;
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_table = m_SlpClient.GetTable(SlpDataTableId.PlannerNet4);
			dlg.m_table.Get(out pT);
			// The dialog receives the DataTable fetched by Get as well as the table object it came
			// from.
			dlg.m_dataTable = pT;
			dlg.m_nTransferNo = numTextMessageNo.NumValue;
			dlg.m_bIsCompaignTranfer = false;

			// The result of ShowDialog is not checked, and no value is read back from the dialog
			// afterwards.
			dlg.ShowDialog();
		}

		/// <summary>
		/// プランナー欄ボタン（Uni8）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonPlannerUni8_Click(object sender, EventArgs e)
		{
			SelectTablePlanner dlg = new SelectTablePlanner();

			DataTable pT = null;

			dlg.m_nSelectMode = SelectionListMode.SelectAddEditDelete;
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_table = m_SlpClient.GetTable(SlpDataTableId.PlannerNet4);
			dlg.m_table.Get(out pT);
			dlg.m_dataTable = pT;
			dlg.m_nTransferNo = numTextMessageNo.NumValue;
			dlg.m_bIsCompaignTranfer = false;

			dlg.ShowDialog();
		}

		/// <summary>
		/// プランナー欄ボタン（Uni10）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonPlannerUni10_Click(object sender, EventArgs e)
		{
			SelectTablePlanner dlg = new SelectTablePlanner();

			DataTable pT = null;

			dlg.m_nSelectMode = SelectionListMode.SelectAddEditDelete;
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_table = m_SlpClient.GetTable(SlpDataTableId.PlannerNet4);
			dlg.m_table.Get(out pT);
			dlg.m_dataTable = pT;
			dlg.m_nTransferNo = numTextMessageNo.NumValue;
			dlg.m_bIsCompaignTranfer = false;

			dlg.ShowDialog();
		}
		/// <summary>
		/// プランナー・フリーメッセージ選択ボタン
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			// nRow starts as the field's current record number, so when m_SlpClient is null the
			// field is re-stored as URL type with its existing number.
			int nMediacontentsNo = GetMediaContentsNo(comboBoxSelImageFieldNo.SelectedIndex);

			int nRow = nMediacontentsNo;

			if (m_SlpClient != null)
			{
				// フリーメッセージの場合
				if (SlpApp.MsgTextTable.IsMsgTable(nSlpDataTableFreeMsg))
				{
					int nMode = ClientUtils.GetSelectionListMode(nSlpDataTableFreeMsg);
					// Modes below zero, or at or above Select, are refused with a warning and the
					// method returns, leaving the field's media info unchanged.
					if (nMode < 0 || nMode >= (int)SelectionListMode.Select)
					{
						MessageBox.Show(ResourceManage.GetString("Log1020"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					ClientUtils.SelectRecNoFromTable(m_SlpClient, nSlpDataTableFreeMsg, nMediacontentsNo, (SelectionListMode)nMode, out nRow);
				}
				else
				{
					// When the table is not a message table, Select mode is always used.
					ClientUtils.SelectRecNoFromTable(m_SlpClient, nSlpDataTableFreeMsg, nMediacontentsNo, SelectionListMode.Select, out nRow);
				}
			}
			// nRow is an out argument, so it holds whatever record number SelectRecNoFromTable
			// assigned. That number is then stored with URL type.
			SetMediaInfo(comboBoxSelImageFieldNo.SelectedIndex, MEDIA_TYPE.URL, nRow);
		}
		/// <summary>
		/// プランナー・フリーメッセージ選択ボタン(Uni8)
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void btnSelectUni8_Click(object sender, System.EventArgs e)
		{
			int nMediacontentsNo = GetMediaContentsNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex);

			int nRow = nMediacontentsNo;

			if (m_SlpClient != null)
			{
				// フリーメッセージの場合
				if (SlpApp.MsgTextTable.IsMsgTable(nSlpDataTableFreeMsg))
				{
					int nMode = ClientUtils.GetSelectionListMode(nSlpDataTableFreeMsg);
					if (nMode < 0 || nMode >= (int)SelectionListMode.Select)
					{
						MessageBox.Show(ResourceManage.GetString("Log1020"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					ClientUtils.SelectRecNoFromTable(m_SlpClient, nSlpDataTableFreeMsg, nMediacontentsNo, (SelectionListMode)nMode, out nRow);
				}
				else
				{
					ClientUtils.SelectRecNoFromTable(m_SlpClient, nSlpDataTableFreeMsg, nMediacontentsNo, SelectionListMode.Select, out nRow);
				}
			}
			SetMediaInfoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex, MEDIA_TYPE.URL, nRow);
		}
		/// <summary>
		/// プランナー・フリーメッセージ選択ボタン(Uni10)
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void btnSelectUni10_Click(object sender, System.EventArgs e)
		{
			int nMediacontentsNo = GetMediaContentsNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex);

			int nRow = nMediacontentsNo;

			if (m_SlpClient != null)
			{
				// フリーメッセージの場合
				if (SlpApp.MsgTextTable.IsMsgTable(nSlpDataTableFreeMsg))
				{
					int nMode = ClientUtils.GetSelectionListMode(nSlpDataTableFreeMsg);
					if (nMode < 0 || nMode >= (int)SelectionListMode.Select)
					{
						MessageBox.Show(ResourceManage.GetString("Log1020"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					ClientUtils.SelectRecNoFromTable(m_SlpClient, nSlpDataTableFreeMsg, nMediacontentsNo, (SelectionListMode)nMode, out nRow);
				}
				else
				{
					ClientUtils.SelectRecNoFromTable(m_SlpClient, nSlpDataTableFreeMsg, nMediacontentsNo, SelectionListMode.Select, out nRow);
				}
			}
			SetMediaInfoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex, MEDIA_TYPE.URL, nRow);
		}

		/// <summary>
		/// 画像選択ラジオボタン（V9_Net4）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void rdoImageSelectImg_CheckedChanged(object sender, EventArgs e)
		{
			// While the radio button is disabled, check changes are ignored, so setting it in code
			// at that point resets nothing.
			if (!rdoImageSelectImg.Enabled) { return; }
			// Unchecking selects the blank image item, which clears the image through the combo's
			// change handler.
			if (!rdoImageSelectImg.Checked)
			{
				// 画像を解除
				comboBoxImageNoNet4.SelectedIndex = 0;
			}

			// The image combo and search button are usable only while image mode is checked.
			comboBoxImageNoNet4.Enabled = rdoImageSelectImg.Checked;
			buttonSearchNet4.Enabled = rdoImageSelectImg.Checked;

			// When image mode is turned on and the field's stored type is anything but IMAGE (1)
			// or MOVIE (2), for example URL (3), the field is reset to NONE with number 0.
			if (rdoImageSelectImg.Checked && GetMediaTypeNo(comboBoxSelImageFieldNo.SelectedIndex) != (int)MEDIA_TYPE.IMAGE && GetMediaTypeNo(comboBoxSelImageFieldNo.SelectedIndex) != (int)MEDIA_TYPE.MOVIE)
			{
				SetMediaInfo(comboBoxSelImageFieldNo.SelectedIndex, MEDIA_TYPE.NONE, 0);
			}
		}

		/// <summary>
		/// 画像選択ラジオボタン（Uni8）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void rdoImageSelectImgUni8_CheckedChanged(object sender, EventArgs e)
		{
			if (!rdoImageSelectImgUni8.Enabled) { return; }
			if (!rdoImageSelectImgUni8.Checked)
			{
				// 画像を解除
				comboBoxImageNoUni8.SelectedIndex = 0;
			}

			comboBoxImageNoUni8.Enabled = rdoImageSelectImgUni8.Checked;
			buttonSearchUni8.Enabled = rdoImageSelectImgUni8.Checked;

			if (rdoImageSelectImgUni8.Checked && GetMediaTypeNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex) != (int)MEDIA_TYPE.IMAGE && GetMediaTypeNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex) != (int)MEDIA_TYPE.MOVIE)
			{
				// The Uni8 variants are used here with a Uni8 field index, as in the URL handler.
				SetMediaInfoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex, MEDIA_TYPE.NONE, 0);
			}
		}
		/// <summary>
		/// 画像選択ラジオボタン（Uni10）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void rdoImageSelectImgUni10_CheckedChanged(object sender, EventArgs e)
		{
			if (!rdoImageSelectImgUni10.Enabled) { return; }
			if (!rdoImageSelectImgUni10.Checked)
			{
				// 画像を解除
				comboBoxImageNoUni10.SelectedIndex = 0;
			}

			comboBoxImageNoUni10.Enabled = rdoImageSelectImgUni10.Checked;
			buttonSearchUni10.Enabled = rdoImageSelectImgUni10.Checked;

			if (rdoImageSelectImgUni10.Checked && GetMediaTypeNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex) != (int)MEDIA_TYPE.IMAGE && GetMediaTypeNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex) != (int)MEDIA_TYPE.MOVIE)
			{
				// The Uni10 variants are used here with a Uni10 field index, as in the URL handler.
				SetMediaInfoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex, MEDIA_TYPE.NONE, 0);
			}
		}
		/// <summary>
		/// URL選択ラジオボタン（V9_Net4）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void rdoImageSelectUrl_CheckedChanged(object sender, EventArgs e)
		{
			// This radio button also ignores check changes while it is disabled.
			if (!rdoImageSelectUrl.Enabled) { return; }
			btnSelectUrl.Enabled = rdoImageSelectUrl.Checked;
			// The clear button is enabled or disabled together with the URL select button.
			buttonClear.Enabled = btnSelectUrl.Enabled;

			// When URL mode is turned on and the field's stored type is not URL, for example an
			// IMAGE field, the field is reset to NONE with number 0.
			if (rdoImageSelectUrl.Checked && GetMediaTypeNo(comboBoxSelImageFieldNo.SelectedIndex) != (int)MEDIA_TYPE.URL)
			{
				SetMediaInfo(comboBoxSelImageFieldNo.SelectedIndex, MEDIA_TYPE.NONE, 0);
			}
		}
		/// <summary>
		/// URL選択ラジオボタン（Uni8）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void rdoImageSelectUrlUni8_CheckedChanged(object sender, EventArgs e)
		{
			if (!rdoImageSelectUrlUni8.Enabled) { return; }
			btnSelectUrlUni8.Enabled = rdoImageSelectUrlUni8.Checked;
			buttonClearUni8.Enabled = btnSelectUrlUni8.Enabled;

			if (rdoImageSelectUrlUni8.Checked && GetMediaTypeNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex) != (int)MEDIA_TYPE.URL)
			{
				SetMediaInfoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex, MEDIA_TYPE.NONE, 0);
			}
		}
		/// <summary>
		/// URL選択ラジオボタン（Uni10）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void rdoImageSelectUrlUni10_CheckedChanged(object sender, EventArgs e)
		{
			if (!rdoImageSelectUrlUni10.Enabled) { return; }
			btnSelectUrlUni10.Enabled = rdoImageSelectUrlUni10.Checked;
			buttonClearUni10.Enabled = btnSelectUrlUni10.Enabled;

			if (rdoImageSelectUrlUni10.Checked && GetMediaTypeNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex) != (int)MEDIA_TYPE.URL)
			{
				SetMediaInfoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex, MEDIA_TYPE.NONE, 0);
			}
		}

		/// <summary>
		/// 選択解除ボタン（V9_Net4）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonClear_Click(object sender, EventArgs e)
		{
			// Clearing writes type NONE and number 0 for the field selected in the combo.
			SetMediaInfo(comboBoxSelImageFieldNo.SelectedIndex, MEDIA_TYPE.NONE, 0);
		}

		/// <summary>
		/// 選択解除ボタン（Uni8）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonClearUni8_Click(object sender, EventArgs e)
		{
			SetMediaInfoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex, MEDIA_TYPE.NONE, 0);
		}
		/// <summary>
		/// 選択解除ボタン（Uni10）
		/// </summary>
		/// <param name="sender">送信者</param>
		/// <param name="e">EventArgs</param>
		private void buttonClearUni10_Click(object sender, EventArgs e)
		{
			SetMediaInfoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex, MEDIA_TYPE.NONE, 0);
		}

		/// <summary>
		/// コンボボックスのインデックスを変位速度（整数）で変換する（V9_Uni9EX用）
		/// </summary>
		/// <param name="nTextSpeed">変位速度</param>
		private int ConvertUni9TextSpeedToIndex(int nTextSpeed)
		{
			int nRet = 0;
			// The match compares item text with enum member names, so it works only while the
			// combo items are exactly those names.
			for (int i = 0; i < comboBoxTextSpeed.Items.Count; i++)
			{
				// For a speed of 4, GetName returns "Time" and the index of the "Time" item is
				// returned. For an undefined value such as 3, GetName returns null, nothing
				// matches and index 0 results.
				if (comboBoxTextSpeed.Items[i].ToString() == Enum.GetName(typeof(Uni9TextSpeed), nTextSpeed))
				{
					nRet = i;
					break;
				}
			}

			// Index 0 is also returned when no item matches, which leaves the combo on its first
			// item.
			return nRet;
		}

		/// <summary>
		/// コンボボックスのインデックスを変位速度（整数）で変換する（V9_Uni9EX用）
		/// </summary>
		/// <param name="nIndex">コンボボックスインデックス</param>
		private int ConvertUni9TextSpeedFromIndex(int nIndex)
		{
			int nRet = 0;
			// nIndex must be a valid item index; a value such as -1 (no selection) makes the Items
			// indexer throw.
			foreach (Uni9TextSpeed uc in Enum.GetValues(typeof(Uni9TextSpeed)))
			{
				// For an item with the text "Slow", this loop returns 2.
				if (uc.ToString() == comboBoxTextSpeed.Items[nIndex].ToString())
				{
					nRet = (int)uc;
					break;
				}
			}

			// If the item text matches no member, 0 is returned, which is the value of Fast.
			return nRet;
		}

		/// <summary>
		/// コンボボックスのインデックスを変位速度（整数）で変換する（Uni8用）
		/// </summary>
		/// <param name="nTextSpeed">変位速度</param>
		private int ConvertUni8TextSpeedToIndex(int nTextSpeed)
		{
			int nRet = 0;
			for (int i = 0; i < comboBoxTextSpeedUni8.Items.Count; i++)
			{
				if (comboBoxTextSpeedUni8.Items[i].ToString() == Enum.GetName(typeof(Uni8TextSpeed), nTextSpeed))
				{
					nRet = i;
					break;
				}
			}

			return nRet;
		}

		/// <summary>
		/// コンボボックスのインデックスを変位速度（整数）で変換する（Uni8用）
		/// </summary>
		/// <param name="nIndex">コンボボックスインデックス</param>
		private int ConvertUni8TextSpeedFromIndex(int nIndex)
		{
			int nRet = 0;
			foreach (Uni8TextSpeed uc in Enum.GetValues(typeof(Uni8TextSpeed)))
			{
				if (uc.ToString() == comboBoxTextSpeedUni8.Items[nIndex].ToString())
				{
					nRet = (int)uc;
					break;
				}
			}

			return nRet;
		}
		/// <summary>
		/// コンボボックスのインデックスを変位速度（整数）で変換する（Uni10用）
		/// </summary>
		/// <param name="nTextSpeed">変位速度</param>
		private int ConvertUni10TextSpeedToIndex(int nTextSpeed)
		{
			int nRet = 0;
			for (int i = 0; i < comboBoxTextSpeedUni10.Items.Count; i++)
			{
				if (comboBoxTextSpeedUni10.Items[i].ToString() == Enum.GetName(typeof(Uni10TextSpeed), nTextSpeed))
				{
					nRet = i;
					break;
				}
			}

			return nRet;
		}
		/// <summary>
		/// コンボボックスのインデックスを変位速度（整数）で変換する（Uni10用）
		/// </summary>
		/// <param name="nIndex">コンボボックスインデックス</param>
		private int ConvertUni10TextSpeedFromIndex(int nIndex)
		{
			int nRet = 0;
			foreach (Uni10TextSpeed uc in Enum.GetValues(typeof(Uni10TextSpeed)))
			{
				if (uc.ToString() == comboBoxTextSpeedUni10.Items[nIndex].ToString())
				{
					nRet = (int)uc;
					break;
				}
			}

			return nRet;
		}
		/// <summary>
		/// On tab changes, the selected field's image is loaded and the image combo index is set
		/// again, so the image tab shows the current field's choice.
		/// </summary>
		private void tabEx1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Tab indexes other than 0 to 3 do nothing.
			switch (tabEx1.SelectedIndex)
			{
				case 0:     // コンボボックスの選択項目識別
					SetcomboNoIndex1();     //コンボボックスの識別を代入
					break;
				case 1:     // 9_Net4
					// Field combo index 0 is skipped, so nothing is loaded when no field is
					// selected.
					if (comboBoxSelImageFieldNo.SelectedIndex > 0)
					{
						GetSelectImageNet4(GetMediaContentsNo(comboBoxSelImageFieldNo.SelectedIndex));
						SetcomboxImageNoIndexNet4();
					}
					break;
				case 2:     // Uni8
					if (comboBoxSelImageFieldNoUni8.SelectedIndex > 0)
					{
						GetSelectImageUni8(GetMediaContentsNoUni8(comboBoxSelImageFieldNoUni8.SelectedIndex));
						SetcomboxImageNoIndexUni8();
					}
					break;
				case 3:     // Uni10
					if (comboBoxSelImageFieldNoUni10.SelectedIndex > 0)
					{
						GetSelectImageUni10(GetMediaContentsNoUni10(comboBoxSelImageFieldNoUni10.SelectedIndex));
						SetcomboxImageNoIndexUni10();     //コンボボックスの識別を代入
					}
					break;
			}
		}
	}
}
