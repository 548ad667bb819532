/*
 * Shows the rows of an image and video table as a thumbnail list, and lets the user add, edit,
 * delete or bulk-load records, or pick one in select mode. Rows not marked deleted are copied into
 * m_aRows and sorted with DbRowComparer. ShowImage adds one list item per m_aRows entry in that
 * order, so every handler uses a list item's Index as an m_aRows index. Add and edit go through
 * ShowDialog, which writes the record into m_dataTable and m_aRows, calls m_table.Update, stores
 * the media file and then sends the record to matching scales. After each change, ShowImage(true,
 * ...) reloads from the database and redraws.
 */
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Teltavik.Slp.Resource;


namespace Teltavik.Slp.SlpClientTools
{

	/// <summary>
	/// Summary description for SelectTablePrinter.
	/// </summary>
	public class SelectTableUni8Image : FormEx
	{
		/// <summary>
		/// Public; the caller must set it before Load. It is used for the window title, change
		/// logging, scale status queries and scale sends.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Column layout as the code reads it: 0 is the record number, 1 the display text, 3 the
		/// file extension ("butthead") and 4 the thumbnail bytes.
		/// </summary>
		public SlpDbTable m_table;
		/// <summary>
		/// Must be set before Load. RefreshDataTable replaces it with a fresh copy from
		/// m_table.Get.
		/// </summary>
		public DataTable m_dataTable;

		//ソート後のデータテーブルリスト
		private ArrayList m_aRows = new ArrayList();
		/// <summary>
		/// Number of items in one visual row of the list view, or -1 while RefreshImgList is
		/// measuring. The KeyUp handler uses it as a modulus.
		/// </summary>
		private int m_nColumnItem = -1;
		public int m_nInitValue;

		/// <summary>
		/// Set to true by Add and to false by Edit just before ShowDialog. It selects the image
		/// type and decides whether an edit is blocked when updates are unsupported.
		/// </summary>
		private bool m_bIsAddNew;
		/// <summary>
		/// Set by the caller. In select mode the editing buttons are hidden and a double-click
		/// confirms the choice instead of editing.
		/// </summary>
		public bool m_bSelectMode;
		/// <summary>
		/// Focused index captured on KeyDown for Left/Right. KeyUp compares against it to tell
		/// whether the list view actually moved focus.
		/// </summary>
		private int nChangeBeforeListViewIdx = 0;
		private System.ComponentModel.IContainer components;
		private ButtonEx buttonDelete;
		private ButtonEx buttonEdit;
		private ButtonEx buttonAdd;
		private ListViewEx listViewImage;
		private System.Windows.Forms.ImageList imageList;
		private OpenFileDialog openFileDialog1;
		private Panel panelSelection;
		private ButtonEx buttonSelect;
		private ButtonEx buttonBulkLoad;

		public SelectTableUni8Image()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds m_aRows from the table already held in memory, without a database reload, and
		/// then draws the list with focus on the first item.
		/// </summary>
		private void SelectTableUni8Image_Load(object sender, EventArgs e)
		{
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					m_aRows.Add(row);
				}
			}
			DbRowComparer rowComparer = new DbRowComparer(m_table);
			m_aRows.Sort(rowComparer);

			// Forces 48x48 thumbnails instead of the designer's 100x48, before any image is added.
			listViewImage.LargeImageList.ImageSize = new System.Drawing.Size(48, 48);

			Text = Text + " - " + m_SlpClient.GetDBName;

			// In select mode the Select button moves into the Add button's slot. Otherwise, when
			// SlpUtils.IsCPSWHO is set, only Edit stays available.
			if (m_bSelectMode)
			{
				buttonSelect.Left = buttonAdd.Left;
				buttonAdd.Visible = false;
				buttonEdit.Visible = false;
				buttonDelete.Visible = false;
				buttonBulkLoad.Visible = false;
			}
			else
			{
				buttonSelect.Visible = false;
				if (SlpUtils.IsCPSWHO)
				{
					buttonAdd.Visible = false;
					buttonDelete.Visible = false;
					buttonBulkLoad.Visible = false;
				}
			}

			ShowImage(false, 0);
		}

		/// <summary>
		/// Clears and rebuilds imageList and the list items from m_aRows. bRefreshDataFlg reloads
		/// from the database first. nFocusIndex is the item to focus, limited to the last item.
		/// </summary>
		private void ShowImage(bool bRefreshDataFlg, int nFocusIndex)
		{
			imageList.Images.Clear();
			listViewImage.Items.Clear();

			int idx = 0;
			// シェープの形状をWaitに変更
			Cursor prevCursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				if (bRefreshDataFlg)
				{
					RefreshDataTable();
				}

				bool isExistsDir = false;
				string uni8ImageDir;
				if (ClientUtils.ExistsUni8ImageDirectory(out uni8ImageDir))
				{
					isExistsDir = true;
				}
				else
				{
					SlpApp.theApp.m_EventLog.LogMessage("not found Uni8Images directory : " + uni8ImageDir);
				}

				listViewImage.BeginUpdate();
				var ersCnt = 0;
				foreach (DataRow row in m_aRows)
				{
					bool isExistsImage = false;
					string imageInfo = string.Empty;
					if (isExistsDir)
					{
						// Media files are named "<record no>.<column 3>". For example, record 12
						// with "png" becomes "12.png".
						string butthead = m_table.GetStringValue(row, 3);
						int nReordNo = m_table.GetNumericValue(row, 0);
						String sFileName = nReordNo.ToString() + "." + butthead;
						if (ClientUtils.ExistsUni8ImageFile(sFileName))
						{
							imageInfo = ClientUtils.GetUni8ImageInfo(sFileName, false);
							isExistsImage = true;
						}
						else
						{
							SlpApp.theApp.m_EventLog.LogMessage("not found Uni8Image file : " + sFileName);
							// Counts the rows whose file is missing, so a single summary message
							// is shown after the loop instead of one per row.
							ersCnt++;
						}
					}

					ListViewItem item = new ListViewItem();
					if (isExistsDir && isExistsImage)
					{
						// The list shows the thumbnail stored in column 4, not the file itself.
						// The file is only checked for presence and size information.
						using (Image img = SlpUtils.GetImageFromBytes(m_table.GetBinValue(row, 4)))
						{
							if (img != null)
							{
								using (Bitmap bitmap = SlpUtils.ChangeImageSizeAspectRatio(img, imageList.ImageSize.Width, imageList.ImageSize.Height))
								{
									imageList.Images.Add(bitmap);
								}

								item.Text = m_table.GetStringValue(row, 1);
								// Tag holds the record number only when the thumbnail decoded. A
								// null Tag marks an error entry, which Edit refuses to open.
								item.Tag = m_table.GetNumericValue(row, 0);
								string tips = item.Text + "\r\nSize : " + imageInfo;
								item.ToolTipText = tips;
							}
							else
							{
								using (Bitmap bitmap = SystemIcons.Error.ToBitmap())
								{
									imageList.Images.Add(bitmap);
								}
								item.Text = m_table.GetStringValue(row, 1);
								item.Tag = null;
								item.ToolTipText = "image file is not found.";
							}
						}
					}
					else
					{
						using (Bitmap bitmap = SystemIcons.Error.ToBitmap())
						{
							imageList.Images.Add(bitmap);
						}

						item.Text = m_table.GetStringValue(row, 1);
						item.Tag = null;
						item.ToolTipText = "image file is not found.";
					}
					// Each branch above adds exactly one image, so the running idx always points
					// at this item's own image.
					item.ImageIndex = idx;

					idx++;
					listViewImage.Items.Add(item);
				}
				listViewImage.EndUpdate();

				// 先頭に選択項目を表示
				Activate();

				// Example: with 5 items and nFocusIndex 7, focus falls back to item 4, the last
				// one.
				if (listViewImage.Items.Count > 0)
				{
					if (listViewImage.Items.Count > nFocusIndex)
					{
						listViewImage.FocusedItem = listViewImage.Items[nFocusIndex];
					}
					else
					{
						listViewImage.FocusedItem = listViewImage.Items[listViewImage.Items.Count - 1];
					}
					listViewImage.FocusedItem.EnsureVisible();
				}

				// Runs after the list is built. A missing directory gives one message; otherwise
				// the number of missing files is reported.
				if (!isExistsDir)
				{
					MessageBox.Show(ResourceManage.GetString("Uni8ImageFolderNotFound"), SlpApp.theApp.sSoftName);
				}
				else if (ersCnt > 0)
				{
					MessageBox.Show(string.Format(ResourceManage.GetString("Uni8ImageNotFound"), ersCnt.ToString()), SlpApp.theApp.sSoftName);
				}

				// RefreshImgList reads item positions, so it must run after EndUpdate, once the
				// items are laid out.
				RefreshImgList();

				listViewImage.Focus();
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// シェープの形状を戻す
				Cursor.Current = prevCursor;
			}
		}


		/// <summary>
		/// Picks the lowest free record number by walking the sorted rows while they read 1, 2,
		/// 3... For example, records 1, 2, 4 stop the walk at 3. When 1..MaxRecNo are all used,
		/// nRecNo ends at MaxRecNo+1 and a table-full error is shown.
		/// </summary>
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			long nRecNo = 1;
			string uni8ImageDir;
			if (!ClientUtils.ExistsUni8ImageDirectory(out uni8ImageDir))
			{
				MessageBox.Show(ResourceManage.GetString("Uni8ImageFolderNotFound"), SlpApp.theApp.sSoftName);
				return;
			}

			foreach (DataRow row2 in m_aRows)
			{
				if (m_table.GetRecordNo(row2) != nRecNo)
					break;
				nRecNo++;
			}
			if (nRecNo > m_table.MaxRecNo)
			{
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_TABLE_FULL);
				return;
			}

			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = ResourceManage.GetString("TitleUni8ImageFilter");
			// OKボタンがクリックされたとき
			if (openFileDialog.ShowDialog() != DialogResult.OK)
				return;
			try
			{
				bool bCheck = false;
				// The filter string is "description|patterns". Its second part is split on ';',
				// and each pattern loses its '*' before a case-insensitive extension compare. For
				// example, "*.png" matches ".PNG".
				foreach (var value in ResourceManage.GetString("TitleUni8ImageFilter").Split('|')[1].Split(';'))
				{
					if (Path.GetExtension(openFileDialog.FileName).ToUpper().Equals(value.Replace("*", "").ToUpper()))
						bCheck = true;
				}
				// 99 * (1 << 20) = 103,809,024 bytes. A file of that size or larger is refused.
				if ((bCheck) && (new FileInfo(openFileDialog.FileName).Length >= (99 * (1 << 20))))
				{
					MessageBox.Show(ResourceManage.GetString("SelectUni8ImageMaxSizeErr"), SlpApp.theApp.sSoftName);
					bCheck = false;
				}
				if (!bCheck)
					return;
			}
			catch { }

			m_bIsAddNew = true;
			int nSelectedIdx = 0;
			// nSelectedIdx receives the insert position of a new row, so the redraw focuses the
			// added record.
			if (ShowDialog(null, nRecNo, openFileDialog.FileName, ref nSelectedIdx) == true)
			{
				ShowImage(true, nSelectedIdx);
			}
		}

		/// <summary>
		/// Opens EditUni8Image on a working copy of a row. A null row means a new record with
		/// defaults for nRecNo. Returns false when the dialog closes without a result, or when an
		/// edit is not allowed because updates are unsupported. Otherwise it returns true, and the
		/// caller redraws. After OK the record is written back, saved with m_table.Update, its
		/// media file is stored, and it is sent to scales.
		/// </summary>
		public bool ShowDialog(DataRow row, long nRecNo, string sFileName, ref int nIdx)
		{
			using (EditUni8Image dialog = new EditUni8Image())
			{
				dialog.m_sFileName = sFileName;
				DataRow workRow = m_dataTable.NewRow();
				if (row == null)
				{
					m_table.SetDefaults(workRow, nRecNo);
				}
				else
				{
					m_table.CopyRowValues(workRow, row);
					m_table.GetRecordNo(row);
				}

				// Type 1 is used for a ".MP4" path, 0 for anything else. Edit passes an empty path
				// for non-video rows, which gives type 0.
				if ((sFileName == "") && (!m_bIsAddNew))
				{
					dialog.m_nImageType = 0;
				}
				else
				{
					if (Path.GetExtension(sFileName).ToUpper() == ".MP4")
					{
						dialog.m_nImageType = 1;
					}
					else
					{
						dialog.m_nImageType = 0;
					}
				}



				dialog.m_dataRow = workRow;
				dialog.m_tableImage = m_table;
				dialog.m_SlpClient = m_SlpClient;
				dialog.m_bIsAddNew = m_bIsAddNew;

				dialog.MdiParent = MdiParent;
				dialog.FormClosed += EditUni8Image_FormClosed;

				// With an MDI parent the dialog is shown through ShowNextForm. This method then
				// blocks by pumping messages every 2 ms until IsFormClosed, so the rest of this
				// method still runs after the dialog ends. Without a parent, a normal modal
				// ShowDialog is used.
				IParentForm parentForm = (IParentForm)MdiParent;
				if (parentForm == null)
				{
					DialogResult ret = dialog.ShowDialog();
					if (ret != DialogResult.OK)
						return false;
				}
				else
				{
					parentForm.ShowNextForm(dialog);
					while (dialog.IsFormClosed == false)
					{
						Thread.Sleep(2);
						Application.DoEvents();
					}
					// A result of None means the window was closed and gives false. Any other
					// non-OK result gives true, so the caller still redraws.
					if (dialog.DialogResult == DialogResult.None)
					{
						// window closed
						return false;
					}
					else if (dialog.DialogResult != DialogResult.OK)
					{
						// cancelled
						return true;
					}
				}

				if (m_SlpClient.IsDataUpdateSupported(SlpDataTableId.WowTableUni8Images) == false
					&& m_bIsAddNew == false)
					return false;

				bool bFound = false;
				DataRow searchRow = null;
				// The record number is read back from the working row because the dialog may have
				// changed it.
				nRecNo = m_table.GetRecordNo(workRow);
				for (int i = 0; i < m_aRows.Count; i++)
				{
					searchRow = (DataRow)m_aRows[i];
					if (nRecNo == m_table.GetRecordNo(searchRow))
					{
						bFound = true;
						break;
					}
				}
				if (bFound == true)
				{
					m_SlpClient.LogUpdate(m_table, nRecNo);
					m_table.CopyRowValues(searchRow, workRow);
				}
				else
				{
					m_SlpClient.LogAddition(m_table, nRecNo);
					List<int> RecNos = new List<int>();
					foreach (DataRow searchRow2 in m_dataTable.Rows)
					{
						if (searchRow2.RowState != DataRowState.Deleted)
						{
							RecNos.Add((int)searchRow2[0]);
						}
					}
					RecNos.Sort();

					int index = 0;
					// Finds the insert position among the sorted record numbers. For example,
					// existing 1, 2, 5 and new 3 give index 2. The same index is used in both
					// m_dataTable and m_aRows.
					foreach (int recNo in RecNos)
					{
						if (nRecNo < recNo)
							break;

						index++;
					}
					m_dataTable.Rows.InsertAt(workRow, index);
					m_aRows.Insert(index, workRow);
					nIdx = index;
				}

				if (m_table.Update(m_dataTable) == SlpErrCode.ERR_NONE)
				{
					// File handling runs only when the record number changed and the chosen path
					// is not already the new file name. When the original number is 0, the picked
					// file is read and saved under the new number. Otherwise the stored file is
					// copied from "<old>.<ext>" to "<new>.<ext>".
					int original = m_table.GetNumericValue(row, 0);
					int newCopy = m_table.GetNumericValue(workRow, 0);
					string originalButtHead = m_table.GetStringValue(row, 3);
					string newButtHead = m_table.GetStringValue(workRow, 3);
					string newFilenameButtHead = newCopy.ToString() + "." + newButtHead;
					String sFilenamButtHead = original.ToString() + "." + originalButtHead;
					if ((original != newCopy) && (sFileName.Equals(newFilenameButtHead) == false))
					{
						ClientUtils.DeleteUni8Image(newCopy);
						if (original == 0)
						{
							System.IO.MemoryStream memStr = new System.IO.MemoryStream();
							using (System.IO.FileStream fs = System.IO.File.OpenRead(sFileName))
							{
								memStr.SetLength(fs.Length);
								fs.Read(memStr.GetBuffer(), 0, (int)fs.Length);
								memStr.Flush();
								fs.Close();
								fs.Dispose();
							}
							ClientUtils.SaveUni8Image(memStr.GetBuffer(), newCopy, newButtHead);
						}
						else
						{
							ClientUtils.CopyUni8Image(sFilenamButtHead, newFilenameButtHead);
						}
					}
				}

				// Sends only the single record range nRecNo..nRecNo, and only to scales that are
				// enabled and of the model tested. Nothing is sent when none match.
				SlpArrayList scaleStatusList = null;
				m_SlpClient.GetScaleStatusList(out scaleStatusList);
				ArrayList scaleIdList = new ArrayList();
				foreach (SlpScaleSts scaleStatus in scaleStatusList)
				{
					if(scaleStatus.m_bIsEnabled &&(scaleStatus.m_nModel == SlpScaleModel.WOW_NX_GRAND))
					{
						scaleIdList.Add(scaleStatus.m_nId);
					}
				}
				if (scaleIdList.Count > 0)
				{
					int reqId = 0;
					m_SlpClient.SendToScale(scaleIdList, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out reqId);
				}

				// Returns control to the parent form when the dialog reports bIsCancel.
				if (parentForm != null && dialog.bIsCancel == true)
				{
					parentForm.ReturnForm();
				}
			}

			return true;
		}

		/// <summary>
		/// Acts on the first selected item. Error entries, whose Tag is null, are not opened.
		/// </summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			int idx = 0;
			if ((listViewImage.SelectedItems == null)
				|| (listViewImage.SelectedItems.Count == 0))
			{
				return;
			}

			string uni8Dir;
			if (!ClientUtils.ExistsUni8ImageDirectory(out uni8Dir))
			{
				MessageBox.Show(ResourceManage.GetString("Uni8ImageFolderNotFound"), SlpApp.theApp.sSoftName);
				return;
			}

			idx = listViewImage.SelectedItems[0].Index;
			if ((idx < 0) || (idx >= m_aRows.Count))
			{
				return;
			}
			if(listViewImage.SelectedItems[0].Tag == null)
			{
				// エラー画像の場合は開かない
				return;
			}

			DataRow row = (DataRow)m_aRows[idx];
			long nRecNo = m_table.GetRecordNo(row);
			string butthead = m_table.GetStringValue(row, 3);


			string mp4FilePath = "";
			
			
			if (butthead.ToUpper() == "MP4")
			{
				// For video rows the stored data is written to "mp4File/temp.mp4" under the work
				// directory, and that path is passed to the dialog. The folder is recreated on
				// every edit and removed again when this form closes.
				var tempDir = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "mp4File");
				SlpUtils.DeleteDirectory(tempDir);
				Directory.CreateDirectory(tempDir);
				tempDir = Path.Combine(tempDir, "temp.mp4");
				using (FileStream fs = System.IO.File.OpenWrite(tempDir))
				{
					MemoryStream memStr = new MemoryStream();
					memStr = ClientUtils.GetUni8ImageStreamData(nRecNo.ToString() + ".mp4");
					if (memStr == null)
					{
						MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), (nRecNo.ToString() + ".mp4")), SlpApp.theApp.sSoftName);
						ShowImage(true, idx);
						fs.Close();
						fs.Dispose();
						return;
					}
					if (memStr.Length > 0)
						fs.Write(memStr.GetBuffer(), 0, (int)memStr.Length);
					fs.Close();
					fs.Dispose();
				}
				mp4FilePath = tempDir;
			}
			else
			{
				// For other types an empty path is passed, so the dialog works from stored data. A
				// missing file shows a message and reloads the list.
				if (!ClientUtils.ExistsUni8ImageFile(string.Format("{0}.{1}",nRecNo.ToString(), butthead)))
				{
					MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), (nRecNo.ToString() + ".mp4")), SlpApp.theApp.sSoftName);
					ShowImage(true, idx);
					return;
				}
			}

			m_bIsAddNew = false;
			if (ShowDialog(row, nRecNo, mp4FilePath, ref idx) == true)
			{
				ShowImage(true, idx);
			}
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			int idx = 0;

			if ((listViewImage.SelectedItems == null)
				|| (listViewImage.SelectedItems.Count == 0))
			{
				return;
			}

			string uni8ImageDir;
			if (!ClientUtils.ExistsUni8ImageDirectory(out uni8ImageDir))
			{
				MessageBox.Show(ResourceManage.GetString("Uni8ImageFolderNotFound"), SlpApp.theApp.sSoftName);
				return;
			}
			if ((MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName,MessageBoxButtons.OKCancel) != DialogResult.OK))
			{
				return;
			}

			// シェープの形状をWaitに変更
			Cursor prevCursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				bool bUpdated = false;
				// Walks the selection from last to first, so removing a row from m_aRows never
				// shifts the index of a row still to be processed. idx ends at the lowest selected
				// index, which the redraw then focuses.
				for (int i = listViewImage.SelectedItems.Count - 1; i >= 0; i--)
				{
					idx = listViewImage.SelectedItems[i].Index;
					if ((idx >= 0) && (idx < m_aRows.Count))
					{
						if (DoDelete(idx))
						{
							bUpdated = true;
						}
					}
				}

				// シェープの形状を戻す
				Cursor.Current = prevCursor;

				if (bUpdated == true)
				{
					ShowImage(true, idx);
				}
			}
			catch (Exception exp)
			{
				// シェープの形状を戻す
				Cursor.Current = prevCursor;

				SlpClient.m_EventLog.LogException(exp);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SLPCLIENT_SETTINGS, exp.Message);
				return;
			}
		}

		/// <summary>
		/// Removes the row from m_dataTable and m_aRows, logs the deletion, deletes the record
		/// range nRecNo..nRecNo from the table, removes its media file, and asks matching scales to
		/// delete it. Scale deletion happens only when the table index is 174. Returns false when
		/// nIdx is past the end of m_aRows.
		/// </summary>
		private bool DoDelete(int nIdx)
		{
			if (nIdx < m_aRows.Count)
			{
				DataRow row = (DataRow)m_aRows[nIdx];
				long nRecNo = m_table.GetRecordNo(row);
				string butthead = m_table.GetStringValue(row, 3);

				m_dataTable.Rows.Remove(row);
				m_aRows.RemoveAt(nIdx);

				m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
				m_table.Delete(nRecNo, nRecNo);
				ClientUtils.DeleteUni8Image(nRecNo);

				SlpArrayList scaleStatusList = null;
				m_SlpClient.GetScaleStatusList(out scaleStatusList);
				ArrayList scaleIdList = new ArrayList();
				foreach (SlpScaleSts scaleStatus in scaleStatusList)
				{
					if ((m_table.m_nTableIdx == 174) && scaleStatus.m_bIsEnabled && (scaleStatus.m_nModel == SlpScaleModel.WOW_NX_GRAND))
					{
						scaleIdList.Add(scaleStatus.m_nId);
					}
				}
				if (scaleIdList.Count > 0)
				{
					int reqId = 0;
					m_SlpClient.DeleteOnScale(scaleIdList, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out reqId);
				}

				return true;
			}

			return false;
		}

		private void EditUni8Image_FormClosed(object sender, EventArgs e)
		{
			EditUni8Image editUni8Image = (EditUni8Image)sender;
		}
		bool m_bIsClosing = false;
		/// <summary>
		/// The flag makes the cleanup run only once, even if closing is raised again. Closing
		/// removes the temporary video folder created by Edit.
		/// </summary>
		private void SelectTableUni8Image_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_bIsClosing)
			{
				return;
			}
			m_bIsClosing = true;
			SlpUtils.DeleteDirectory(System.IO.Path.Combine(SlpApp.theApp.m_sWorkDirectory, "mp4File"));
		}

		private void SelectTableUni8Image_Shown(object sender, EventArgs e)
		{
			listViewImage.Focus();
		}

		private void buttonSelect_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		private void listViewImage_DoubleClick(object sender, EventArgs e)
		{
			if (m_bSelectMode == true)
			{
				buttonSelect_Click(sender, e);
			}
			else
			{
				buttonEdit_Click(sender, e);
			}
		}

		/// <summary>
		/// Returns the record number of the first selected item, or 0 when the list is empty or
		/// nothing is selected. It is read by the caller after select mode ends.
		/// </summary>
		public long GetSelectedRecNo()
		{
			if (listViewImage.Items.Count == 0
				|| listViewImage.SelectedItems == null
				|| listViewImage.SelectedItems.Count == 0)
			{
				return 0;
			}

			DataRow row = (DataRow)m_aRows[listViewImage.SelectedItems[0].Index];
			return (m_table.GetRecordNo(row));
		}

		/// <summary>
		/// Counts the items per visual row by finding the first item whose successor sits lower.
		/// For example, Y positions 0, 0, 0, 60 give 3. If every item is on one row, the last index
		/// sets the count. An empty list gives 1, so the KeyUp modulus never divides by zero.
		/// </summary>
		private void RefreshImgList()
		{
			m_nColumnItem = -1;
			if (listViewImage.Items.Count == 0)
			{
				m_nColumnItem = 1;
				return;
			}

			for (int i = 0; (i < listViewImage.Items.Count) || m_nColumnItem == -1; i++)
			{
				if (i + 1 == listViewImage.Items.Count)
				{
					m_nColumnItem = i + 1;
				}
				else if (listViewImage.Items[i].Position.Y < listViewImage.Items[i + 1].Position.Y)
				{
					m_nColumnItem = i + 1;
					break;
				}
			}
		}
		/// <summary>
		/// Clears the old table and m_aRows, fetches a fresh table from m_table.Get, and rebuilds
		/// m_aRows in sorted order, just as Load does.
		/// </summary>
		private void RefreshDataTable()
		{
			m_dataTable.Clear();
			m_aRows.Clear();
			m_table.Get(out m_dataTable);
			foreach (DataRow row in m_dataTable.Rows)
			{
				if (row.RowState != DataRowState.Deleted)
				{
					m_aRows.Add(row);
				}
			}
			DbRowComparer rowComparer = new DbRowComparer(m_table);
			m_aRows.Sort(rowComparer);
		}

		/// <summary>
		/// Collects the top-level files in a chosen folder that match the filter patterns, sorts
		/// them with FileNameComparer, and adds each one through SaveValue under a cancellable
		/// progress dialog. It then offers to send the whole range 1..MaxRecNo to matching scales,
		/// and reloads the list.
		/// </summary>
		private void buttonBulkLoad_Click(object sender, EventArgs e)
		{
			string uni8ImageDir;
			if (!ClientUtils.ExistsUni8ImageDirectory(out uni8ImageDir))
			{
				MessageBox.Show(ResourceManage.GetString("Uni8ImageFolderNotFound"), SlpApp.theApp.sSoftName);
				return;
			}

			string strInitialDir = string.Empty;
			using (System.Windows.Forms.FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.ShowNewFolderButton = false;
				dlg.Description = ResourceManage.GetString("MsgSelectImageFolder");
				if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}
				strInitialDir = dlg.SelectedPath;
			}

			// シェープの形状をWaitに変更
			Cursor prevCursor = Cursor.Current;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				List<string> pattern = new List<string>();

				var splits = ResourceManage.GetString("TitleUni8ImageFilter").Split('|');
				// The filter alternates "description|patterns|description|patterns", so stepping
				// by 2 from index 1 visits only the pattern parts.
				for (int i = 1; i < splits.Length; i += 2) 
				{
					foreach (var item in splits[i].Split(';'))
					{
						if (Directory.GetFiles(strInitialDir, item, SearchOption.TopDirectoryOnly) is var fileList)
						{
							foreach (var file in fileList)
							{
								pattern.Add(Path.GetFileName(file));
							}
						}
					}
				}

				pattern.Sort(new FileNameComparer());

				if (pattern.Count == 0)
				{
					Cursor.Current = prevCursor;
					MessageBox.Show(ResourceManage.GetString("FailureImageBulkLoad"), SlpApp.theApp.sSoftName);
					return;
				}

				int successCnt = 0;
				using (ProgressDialog progress = new ProgressDialog())
				{
					progress.Title = buttonBulkLoad.Text;
					progress.Minimum = 0;
					progress.Maximum = pattern.Count;
					progress.Value = 0;
					progress.Show(MdiParent);
					try
					{
						foreach (var filePath in pattern)
						{
							// The progress value is raised before the cancel check, so cancelling
							// stops before the next file is added.
							progress.Value++;
							if (progress.Canceled)
							{
								break;
							}
							if (SaveValue(Path.Combine(strInitialDir, filePath)))
							{
								successCnt++;
							}
						}
					}
					catch (Exception)
					{
						throw;
					}
					finally
					{
						progress.Close();
						Cursor.Current = prevCursor;
					}
				}

				if (MessageBox.Show(MdiParent, string.Format(ResourceManage.GetString("ResultImageBulkLoad"), successCnt.ToString(), (pattern.Count - successCnt).ToString()),
					SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					SlpErrCode errCode = SlpErrCode.ERR_NONE;
					SlpArrayList scaleStatusList = null;
					m_SlpClient.GetScaleStatusList(out scaleStatusList);
					ArrayList scaleIdList = new ArrayList();
					foreach (SlpScaleSts scaleStatus in scaleStatusList)
					{
						if (scaleStatus.m_bIsEnabled && (scaleStatus.m_nModel == SlpScaleModel.WOW_NX_GRAND))
						{
							scaleIdList.Add(scaleStatus.m_nId);
						}
					}
					if (scaleIdList.Count > 0)
					{
						int reqId = 0;
						// On success the returned request id is passed to ScaleCommsProgress,
						// which shows the transfer; any other code is shown as an error.
						errCode = m_SlpClient.SendToScale(scaleIdList, (SlpDataTableId)m_table.m_nTableIdx, 1, m_table.MaxRecNo, out reqId);

						if (errCode == SlpErrCode.ERR_NONE)
						{

							using (ScaleCommsProgress progress = new ScaleCommsProgress())
							{
								progress.m_nRequestId = reqId;
								progress.m_SlpClient = m_SlpClient;
								progress.ShowDialog();
							}
						}
						else
						{
							ClientUtils.ShowErrorMessage(errCode);
						}

					}
				}



				ShowImage(true, 0);
			}
			catch (Exception exp)
			{
				Cursor.Current = prevCursor;
				SlpClient.m_EventLog.LogException(exp);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SLPCLIENT_SETTINGS, exp.Message);
				return;
			}
		}


		private bool SaveValue(string sFilePath)
		{
			bool ret = false;

			try
			{
				FileInfo fileInfo = new FileInfo(sFilePath);
				if (fileInfo.Length >= (99 * (1 << 20)))
				{
					return false;
				}

				long nRecNo = 1;
				foreach (DataRow row2 in m_aRows)
				{
					if (m_table.GetRecordNo(row2) != nRecNo)
					{
						break;
					}
					nRecNo++;
				}
				if (nRecNo > m_table.MaxRecNo)
				{
					ClientUtils.ShowErrorMessage(SlpErrCode.ERR_DB_TABLE_FULL);
					return false;
				}

				DataRow row = m_dataTable.NewRow();
				m_table.SetDefaults(row, nRecNo);

				// Substring(1) drops the leading dot, so ".png" becomes "png".
				string butthead = Path.GetExtension(sFilePath).Substring(1);
				m_table.SetValue(row, 3, butthead);

				m_table.SetValue(row, 1, string.Format("{0}:{1}", nRecNo.ToString(), Path.GetFileName(sFilePath)));
				byte[] imageData = SlpUtils.CreateThumbnailDataUni8(sFilePath);
				m_table.SetValue(row, 4, imageData);

				// 追加モード
				m_SlpClient.LogAddition(m_table, nRecNo);
				List<int> RecNos = new List<int>();
				foreach (DataRow searchRow2 in m_dataTable.Rows)
				{
					RecNos.Add((int)searchRow2[0]);
				}
				RecNos.Sort();

				int index = 0;
				foreach (int recNo in RecNos)
				{
					if (nRecNo < recNo)
						break;

					index++;
				}
				m_dataTable.Rows.InsertAt(row, index);
				m_aRows.Insert(index, row);

				if (m_table.Update(m_dataTable) == SlpErrCode.ERR_NONE)
				{
					System.IO.MemoryStream memStr = new System.IO.MemoryStream();
					using (System.IO.FileStream fs = System.IO.File.OpenRead(sFilePath))
					{
						memStr.SetLength(fs.Length);
						fs.Read(memStr.GetBuffer(), 0, (int)fs.Length);
						memStr.Flush();
						fs.Close();
						fs.Dispose();
					}
					ClientUtils.SaveUni8Image(memStr.GetBuffer(), nRecNo, butthead);
				}
				ret = true;

			}
			catch (Exception)
			{
				throw;
			}

			return ret;
		}

		/// <summary>
		/// Stores the focused index before Left or Right is handled by the list view. Ctrl+A
		/// selects every item, and Ctrl+D or Delete triggers the Delete button.
		/// </summary>
		private void listViewImage_KeyDown(object sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			switch (keyCode)
			{
				case Keys.Right:
				case Keys.Left:
					if (listViewImage.Items.Count > 0 && listViewImage.FocusedItem != null)
					{
						nChangeBeforeListViewIdx = listViewImage.FocusedItem.Index;
					}
					break;
				case Keys.A:
					if (e.Control)
					{
						foreach (ListViewItem item in listViewImage.Items)
						{
							item.Selected = true;
						}
					}
					break;
				case Keys.D:
					if (e.Control)
					{
						buttonDelete.PerformClick();
					}
					break;
				case Keys.Delete:
					buttonDelete.PerformClick();
					break;
			}
		}

		/// <summary>
		/// When Left or Right left focus unchanged at the edge of a row, this moves it to the
		/// neighbouring row. For Left, (n+1) % m_nColumnItem == 1 means the first item in a row:
		/// with 5 per row, n = 5 moves to 4. For Right, == 0 means the last item: n = 4 moves to 5.
		/// Shift extends the selection; on Left, if the previous item is already selected, the
		/// current one is deselected instead.
		/// </summary>
		private void listViewImage_KeyUp(object sender, KeyEventArgs e)
		{
			Keys keyCode = e.KeyCode;
			switch (keyCode)
			{
				case Keys.Left:
					if (listViewImage.Items.Count > 0 && listViewImage.FocusedItem != null)
					{
						int nFocusedItemNo = listViewImage.FocusedItem.Index;
						if (nChangeBeforeListViewIdx == nFocusedItemNo && nFocusedItemNo > 0 && (nFocusedItemNo + 1) % m_nColumnItem == 1)
						{
							if (e.Shift)
							{
								if (listViewImage.SelectedIndices.Contains(nFocusedItemNo - 1))
								{
									listViewImage.SelectedIndices.Remove(nFocusedItemNo);
								}
								else
								{
									listViewImage.SelectedIndices.Add(nFocusedItemNo - 1);
								}
							}
							else
							{
								listViewImage.SelectedIndices.Clear();
								listViewImage.SelectedIndices.Add(nFocusedItemNo - 1);
							}
							listViewImage.FocusedItem = listViewImage.Items[nFocusedItemNo - 1];
							listViewImage.FocusedItem.EnsureVisible();
						}
					}
					break;
				case Keys.Right:
					if (listViewImage.Items.Count > 0 && listViewImage.FocusedItem != null)
					{
						int nFocusedItemNo = listViewImage.FocusedItem.Index;
						if (nChangeBeforeListViewIdx == nFocusedItemNo && listViewImage.Items.Count > (nFocusedItemNo + 1) && (nFocusedItemNo + 1) % m_nColumnItem == 0)
						{
							if (e.Shift)
							{
								if (!listViewImage.SelectedIndices.Contains(nFocusedItemNo + 1))
								{
									listViewImage.SelectedIndices.Add(nFocusedItemNo + 1);
								}
							}
							else
							{
								listViewImage.SelectedIndices.Clear();
								listViewImage.SelectedIndices.Add(nFocusedItemNo + 1);
							}
							listViewImage.FocusedItem = listViewImage.Items[nFocusedItemNo + 1];
							listViewImage.FocusedItem.EnsureVisible();
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableUni8Image));
			this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.listViewImage = new Teltavik.Slp.UI.WinControls.ListViewEx();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panelSelection = new System.Windows.Forms.Panel();
			this.buttonBulkLoad = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panelSelection.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackImage = null;
			this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_OPERATE;
			this.buttonDelete.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDelete.Location = new System.Drawing.Point(144, 5);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(62, 30);
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "Apply";
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackImage = null;
			this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_APPLY;
			this.buttonEdit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
			this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonEdit.Location = new System.Drawing.Point(76, 5);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(62, 30);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "Apply";
			this.buttonEdit.UseVisualStyleBackColor = false;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.BackImage = null;
			this.buttonAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_APPLY_ADD;
			this.buttonAdd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
			this.buttonAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAdd.Location = new System.Drawing.Point(8, 5);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(62, 30);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Apply";
			this.buttonAdd.UseVisualStyleBackColor = false;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// listViewImage
			// 
			this.listViewImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.listViewImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listViewImage.HideSelection = false;
			this.listViewImage.LargeImageList = this.imageList;
			this.listViewImage.Location = new System.Drawing.Point(8, 40);
			this.listViewImage.Name = "listViewImage";
			this.listViewImage.ShowItemToolTips = true;
			this.listViewImage.Size = new System.Drawing.Size(726, 615);
			this.listViewImage.TabIndex = 0;
			this.listViewImage.UseCompatibleStateImageBehavior = false;
			this.listViewImage.DoubleClick += new System.EventHandler(this.listViewImage_DoubleClick);
			this.listViewImage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewImage_KeyDown);
			this.listViewImage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listViewImage_KeyUp);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size(100, 48);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// panelSelection
			// 
			this.panelSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panelSelection.Controls.Add(this.buttonBulkLoad);
			this.panelSelection.Controls.Add(this.buttonSelect);
			this.panelSelection.Controls.Add(this.listViewImage);
			this.panelSelection.Controls.Add(this.buttonAdd);
			this.panelSelection.Controls.Add(this.buttonEdit);
			this.panelSelection.Controls.Add(this.buttonDelete);
			this.panelSelection.Location = new System.Drawing.Point(0, 0);
			this.panelSelection.Name = "panelSelection";
			this.panelSelection.Size = new System.Drawing.Size(748, 673);
			this.panelSelection.TabIndex = 0;
			// 
			// buttonBulkLoad
			// 
			this.buttonBulkLoad.BackImage = null;
			this.buttonBulkLoad.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_OPERATE_IMAGE;
			this.buttonBulkLoad.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonBulkLoad.Image = ((System.Drawing.Image)(resources.GetObject("buttonBulkLoad.Image")));
			this.buttonBulkLoad.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonBulkLoad.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBulkLoad.Location = new System.Drawing.Point(212, 5);
			this.buttonBulkLoad.Name = "buttonBulkLoad";
			this.buttonBulkLoad.Size = new System.Drawing.Size(62, 30);
			this.buttonBulkLoad.TabIndex = 4;
			this.buttonBulkLoad.Text = "Bulk Load";
			this.buttonBulkLoad.UseVisualStyleBackColor = false;
			this.buttonBulkLoad.Click += new System.EventHandler(this.buttonBulkLoad_Click);
			// 
			// buttonSelect
			// 
			this.buttonSelect.BackImage = null;
			this.buttonSelect.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BUTTON_OK;
			this.buttonSelect.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelect.Location = new System.Drawing.Point(280, 5);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(62, 30);
			this.buttonSelect.TabIndex = 5;
			this.buttonSelect.Text = "Apply";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// SelectTableUni8Image
			// 
			this.ClientSize = new System.Drawing.Size(739, 656);
			this.Controls.Add(this.panelSelection);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(755, 695);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(755, 695);
			this.Name = "SelectTableUni8Image";
			this.ShowInTaskbar = false;
			this.Text = "Images";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectTableUni8Image_FormClosing);
			this.Load += new System.EventHandler(this.SelectTableUni8Image_Load);
			this.Shown += new System.EventHandler(this.SelectTableUni8Image_Shown);
			this.panelSelection.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
