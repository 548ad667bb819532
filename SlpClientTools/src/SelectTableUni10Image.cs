/*
 * Loads the image table's rows into a sorted list, shows each row as a thumbnail in a list view,
 * and lets the user add, edit, delete or bulk-load image and video files, or pick one in select
 * mode. m_aRows holds the live rows in display order, and every list item's index is also its
 * index into m_aRows, so each action reads the selected index, changes m_dataTable and m_aRows
 * together, and calls ShowImage to rebuild the view. Add and edit go through ShowDialog, which
 * runs the edit form, merges the edited row, writes the table and the stored file, and sends the
 * record to enabled MCGSi scales. Delete and bulk load take the same path, one row at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{

    //***************************************************************************
    /// <summary>
    /// Uni10 image table dialog Class.
    /// </summary>
    //***************************************************************************
    public partial class SelectTableUni10Image : FormEx
    {
        #region Controls Event Handling

        /// <summary>
        /// Uni10 image table form initialize processing.
        /// </summary>
        private void SelectTableUni10Image_Load(object sender, System.EventArgs e)
        {
            // DataRow of dataTable to ArrayList.
            foreach (DataRow dataRow in m_dataTable.Rows)
            {
                // Rows marked Deleted are left out, so m_aRows holds only rows that can be shown
                // and edited.
                if (dataRow.RowState != DataRowState.Deleted)
                    m_aRows.Add(dataRow);
            }

            // The free record number scans in buttonAdd_Click and SaveValue walk m_aRows in this
            // sorted order.
            DbRowComparer cmpr = new DbRowComparer(m_table);
            m_aRows.Sort(cmpr);

            // Overrides the designer's 100 x 48 size before any image is added, so every thumbnail
            // is resized to fit 48 x 48.
            this.listViewImage.LargeImageList.ImageSize = new Size(48, 48);

            // Adds the connected database name to the caption, for example "Images - " followed by
            // that name.
            this.Text = this.Text + @" - " + m_SlpClient.GetDBName;

            // In select mode only the Select button stays visible, moved to the Add button's
            // position so the toolbar has no gap.
            if (m_bSelectMode)
            {
                this.buttonSelect.Left = this.buttonAdd.Left;
                this.buttonAdd.Visible = false;
                this.buttonEdit.Visible = false;
                this.buttonDelete.Visible = false;
                this.buttonBulkLoad.Visible = false;
            }
            else
            {
                this.buttonSelect.Visible = false;
                // In this case Edit is the only change button left visible.
                if (SlpUtils.IsCPSWHO)
                {
                    this.buttonAdd.Visible = false;
                    this.buttonDelete.Visible = false;
                    this.buttonBulkLoad.Visible = false;
                }
            }

            // Passes false because the rows were just loaded above, so there is nothing to reload
            // from the table.
            ShowImage(false, 0);
        }

        /// <summary>
        /// Rebuilds the list view from m_aRows, optionally reloading the rows from the table first,
        /// then focuses nFocusIndex or the last item when that index is out of range. Rows whose
        /// stored file or folder is missing are shown with an error icon, and the user gets a
        /// single message with the count.
        /// </summary>
        private void ShowImage(bool bRefreshDataFlg, int nFocusIndex)
        {
            // Both lists are cleared together because each item's ImageIndex is its position in
            // imageList.
            this.imageList.Images.Clear();
            this.listViewImage.Items.Clear();

            // Each pass of the loop below adds exactly one image and one item, so item stays equal
            // to the index of the image just added.
            int item = 0;
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Reloads m_dataTable and m_aRows from the table after a change, so the view
                // matches what was written.
                if (bRefreshDataFlg)
                {
                    RefreshDataTable();
                }

                string uni10ImageFolderPath;
                bool bUni10ImageFolder = false;
                // When the folder is missing, every row is shown as an error item and the single
                // message further down replaces the per-file messages.
                if (ClientUtils.ExistsUni10ImageDirectory(out uni10ImageFolderPath))
                {
                    bUni10ImageFolder = true;
                }
                else
                {
                    SlpApp.theApp.m_EventLog.LogMessage("not found Uni10Images directory : " + uni10ImageFolderPath);
                }

                // Suspends repainting while the items are added one by one.
                this.listViewImage.BeginUpdate();
                int errItem = 0;
                foreach (DataRow row in m_aRows)
                {
                    bool bImageExtFile = false;
                    string size = string.Empty;

                    if (bUni10ImageFolder)
                    {
                        // The stored file is named from column 0 and the extension in column 3;
                        // for example id 12 with extension jpg gives "12.jpg".
                        string ext = m_table.GetStringValue(row, 3);
                        int id = m_table.GetNumericValue(row, 0);
                        string fileName = id.ToString() + "." + ext;
                        if (ClientUtils.ExistsUni10ImageFile(fileName))
                        {
                            // The size text is used only in the tooltip.
                            size = ClientUtils.GetUni10ImageInfo(fileName, false);
                            bImageExtFile = true;
                        }
                        else
                        {
                            SlpApp.theApp.m_EventLog.LogMessage("not found Uni10Image file : " + fileName);
                            // Counts the missing files so that one message after the loop can
                            // report how many there were.
                            errItem++;
                        }
                    }

                    ListViewItem newItem = new ListViewItem();
                    // The thumbnail comes from the bytes in column 4, not from the file; the file
                    // check above only decides whether the row is shown as valid.
                    if (bUni10ImageFolder && bImageExtFile)
                    {
                        using (Image image = SlpUtils.GetImageFromBytes(m_table.GetBinValue(row, 4)))
                        {
                            if (image != null)
                            {
                                // Scales the thumbnail, keeping its aspect ratio, to the image
                                // list's 48 x 48 size before adding it.
                                using (Bitmap resizeBmp = SlpUtils.ChangeImageSizeAspectRatio(image, imageList.ImageSize.Width, imageList.ImageSize.Height)) {
                                    this.imageList.Images.Add(resizeBmp);
                                }

                                newItem.Text = m_table.GetStringValue(row, 1);
                                // A non-null Tag marks an item as editable; buttonEdit_Click
                                // ignores items whose Tag is null.
                                newItem.Tag = m_table.GetNumericValue(row, 0);

                                string tooltip = newItem.Text;
                                tooltip += "\r\n" + "Size : " + size;
                                newItem.ToolTipText = tooltip;

                            }
                            else
                            {
                                // Thumbnail bytes that give no image are shown with the system
                                // error icon and a null Tag, the same as a missing file.
                                using (Bitmap bmp = SystemIcons.Error.ToBitmap())
                                {
                                    this.imageList.Images.Add(bmp);

                                }
                                newItem.Text = m_table.GetStringValue(row, 1);
                                newItem.Tag = null;
                                newItem.ToolTipText = "image file is not found.";

                            }
                        }
                    }
                    else
                    {
                        // Used when the folder or this row's file is missing, so the row still
                        // takes one image slot and the indices stay aligned.
                        using (Bitmap bmp = SystemIcons.Error.ToBitmap())
                        {
                            this.imageList.Images.Add(bmp);
                        }
                        newItem.Text = m_table.GetStringValue(row, 1);
                        newItem.Tag = null;

                        newItem.ToolTipText = "image file is not found.";
                    }

                    // Points the item at the image added in this same pass.
                    newItem.ImageIndex = item;

                    item++;

                    this.listViewImage.Items.Add(newItem);
                }
                this.listViewImage.EndUpdate();

                // Brings the form to the front after a reload, which may have run while another
                // form was showing.
                Activate();

                // For example, with 5 items and nFocusIndex 7 the focus goes to item 4; with 5
                // items and nFocusIndex 2 it goes to item 2.
                if (this.listViewImage.Items.Count > 0)
                {
                    if (this.listViewImage.Items.Count > nFocusIndex)
                        this.listViewImage.FocusedItem = this.listViewImage.Items[nFocusIndex];
                    else
                        this.listViewImage.FocusedItem = this.listViewImage.Items[this.listViewImage.Items.Count - 1];
                    this.listViewImage.FocusedItem.EnsureVisible();
                }

                // A missing folder is reported alone; the count of missing files is shown only
                // when the folder exists.
                if (!bUni10ImageFolder)
                {
                    MessageBox.Show(ResourceManage.GetString("Uni10ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                }
                else if (errItem > 0)
                {
                    MessageBox.Show(string.Format(ResourceManage.GetString("Uni10ImageNotFound"), errItem.ToString()), SlpApp.theApp.sSoftName);
                }

                // Runs after EndUpdate so the items have their laid-out positions, which
                // RefreshImgList reads to count the items per row.
                RefreshImgList();
                listViewImage.Focus();
            }
            catch (System.Exception)
            {
                // Caller processing.
                throw;
            }
            finally
            {
                // Restores the caller's cursor on both the normal and the exception paths.
                Cursor.Current = current;
            }
        }

        /// <summary>
        /// Add button click processing.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            // The record number starts at 1, the lowest one the gap scan below can assign.
            long nRecNo = 1;        // Auto setting value (For the input screen display)

            string uni10ImageFolderPath;
            // Stops before the file dialog, because the chosen file is saved into this folder
            // after the update.
            if (!ClientUtils.ExistsUni10ImageDirectory(out uni10ImageFolderPath))
            {
                MessageBox.Show(ResourceManage.GetString("Uni10ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                return;
            }

            // Check exists empty recno
            foreach (DataRow dataRow in this.m_aRows)
            {
                // Stops at the first row whose record number breaks the run 1, 2, 3 and so on;
                // rows numbered 1, 2, 4 give 3, and rows 1, 2, 3 give 4.
                if (m_table.GetRecordNo(dataRow) != nRecNo)
                    break;
                nRecNo++;
            }
            // With MaxRecNo 3 and rows 1, 2, 3 the scan gives 4, so the table is full and nothing
            // is added.
            if (nRecNo > m_table.MaxRecNo)
            {
                // No Free Image.
                ClientUtils.ShowErrorMessage(SlpErrCode.DATA_TABLE_IMAGE_FULL);
                return;
            }

            // The same resource string serves as the dialog filter here and as the extension list
            // checked after the file is picked.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = ResourceManage.GetString("TitleUni10ImageFilter");

            // Load filename.
            if (dialog.ShowDialog() != DialogResult.OK)
                return;

            // Any exception while checking the extension or size is swallowed, and the add goes on
            // to the edit dialog.
            try
            {
                bool bValidExt = false;
                // Validate video extension.
                string[] settingsExt = ResourceManage.GetString("TitleUni10ImageFilter").Split('|')[1].Split(';');
                // Takes the pattern part after the first '|' of the filter and compares each
                // pattern without its '*' to the file's extension, ignoring case, so a pattern
                // such as *.png matches ".PNG".
                for (int idx = 0; idx < settingsExt.Length; idx++)
                {
                    string exts = settingsExt[idx];
                    if (Path.GetExtension(dialog.FileName).ToUpper().Equals(exts.Replace("*", "").ToUpper()))
                    {
                        bValidExt = true;
                    }
                }
                // Validate video size
                if (bValidExt && new FileInfo(dialog.FileName).Length >= 104857600 - 1048576 /* 100MByte - 1MByte(measures) */)
                {
                    // The limit is 104857600 - 1048576 = 103809024 bytes; a file of that size or
                    // more is refused after this message.
                    MessageBox.Show(ResourceManage.GetString("SelectUni10ImageMaxSizeErr"), SlpApp.theApp.sSoftName);
                    bValidExt = false;
                }

                // Returns when the extension matched no pattern, and also after the size message
                // above.
                if (!bValidExt)
                    return;
            }
            catch { /* nop */ }

            // Screen display.
            this.m_bIsAddNew = true;
            // ShowDialog sets this to the insertion index of the new row, which becomes the focus
            // index for the refresh.
            int item = 0;
            // m_bIsAddNew is set just before this call because ShowDialog reads it to choose the
            // image type, to pass it to the edit form and to skip the update-support check.
            if (this.ShowDialog(null, nRecNo, dialog.FileName, ref item))
            {
                this.ShowImage(true, item);
            }
        }

        /// <summary>
        /// Edit dialog display.
        /// </summary>
        public bool ShowDialog(DataRow row, long nRecNo, String sFileName, ref int nIdx)
        {
            // Edit dialog.
            using (EditUni10Image dlg = new EditUni10Image())
            {
                // Video File
                dlg.m_sFileName = sFileName;

                // Creation change DataRow.
                DataRow updRow = this.m_dataTable.NewRow();
                // A new row starts from the table defaults with the free record number; an edit
                // starts from a copy, so the original row stays unchanged until the merge below.
                if (row == null)            // Add process
                {
                    this.m_table.SetDefaults(updRow, nRecNo);
                }
                else                   // Edit process.
                {
                    this.m_table.CopyRowValues(updRow, row);
                    // On edit the record number passed in is replaced by the one in the row
                    // itself.
                    nRecNo = this.m_table.GetRecordNo(row);
                }

                // An empty file name during an edit means a still image that is already stored;
                // otherwise an ".MP4" extension, in any case, marks a video and anything else a
                // still image.
                if (sFileName == "" && !m_bIsAddNew)
                {
                    dlg.m_nImageType = 0;       // Photo
                }
                else if (Path.GetExtension(sFileName).ToUpper() == ".MP4")
                {
                    dlg.m_nImageType = 1;       // Video
                }
                else
                {
                    dlg.m_nImageType = 0;       // Photo
                }

                // Parameter setting.
                dlg.m_dataRow = updRow;
                // The edit form works on the copied row, so cancelling it leaves m_dataTable as it
                // was.
                dlg.m_tableImage = m_table;
                dlg.m_SlpClient = m_SlpClient;
                dlg.m_bIsAddNew = m_bIsAddNew;

                // FormClosed Event registration.
                dlg.MdiParent = this.MdiParent;
                // The handler only casts the sender; closure is detected through dlg.IsFormClosed.
                dlg.FormClosed += new FormClosedEventHandler(EditUni10Image_FormClosed);

                // Display.
                IParentForm parentForm;
                // A null MdiParent takes the modal branch; a parent that is not an IParentForm
                // makes the cast throw.
                if ((parentForm = (IParentForm)this.MdiParent) != null)
                {
                    parentForm.ShowNextForm(dlg);
                    // Waits for the child form to close while pumping messages with DoEvents, so
                    // the UI stays responsive and the rest of this method runs only after the form
                    // is closed.
                    while (!dlg.IsFormClosed)
                    {
                        System.Threading.Thread.Sleep(2);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // None means the form closed without a result, and false skips the refresh;
                    // any other result except OK returns true, so the caller still refreshes.
                    if (dlg.DialogResult == DialogResult.None)
                    {
                        return false;       // tab not matched
                    }
                    else if (dlg.DialogResult != DialogResult.OK)
                    {
                        return true;        // Nop
                    }
                }
                else
                {
                    // A cancelled modal dialog returns false, so the caller does not refresh.
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return false;
                }

                // Check scale tdatatable and datarow delete
                if (!(m_SlpClient.IsDataUpdateSupported(SlpDataTableId.UNI10_IMAGE)) && !m_bIsAddNew)
                {
                    // For an edit, nothing is merged, written or sent when the client reports that
                    // this table can't be updated; an add goes on.
                    return false;
                }

                // Merge update.
                bool bFind = false;
                DataRow foundRow = null;
                // Reads the record number back from the edited row, because the form may have
                // changed it.
                nRecNo = m_table.GetRecordNo(updRow);
                // An existing row with the same record number is treated as a change, otherwise
                // the row is added.
                for (int i = 0; i < this.m_aRows.Count; i++)
                {
                    foundRow = ((DataRow)this.m_aRows[i]);
                    if (nRecNo == m_table.GetRecordNo(foundRow))
                    {
                        bFind = true;
                        break;
                    }
                }
                if (bFind)          // Change
                {
                    // The log entry is written before the values are copied into the live row.
                    m_SlpClient.LogUpdate(m_table, nRecNo);
                    m_table.CopyRowValues(foundRow, updRow);
                }
                else            // add
                {
                    m_SlpClient.LogAddition(m_table, nRecNo);

                    // Collects the record numbers from column 0 of the rows not marked Deleted and
                    // sorts them to find where the new row belongs.
                    List<int> recnos = new List<int>();
                    foreach (DataRow dataRow in m_dataTable.Rows)
                    {
                        if (dataRow.RowState != DataRowState.Deleted)
                        {
                            recnos.Add((int)dataRow[0]);
                        }
                    }
                    recnos.Sort();
                    // nIdx counts the record numbers not above the new one; with 1, 2, 4 and a new
                    // number 3 it becomes 2, so the row goes between 2 and 4.
                    nIdx = 0;
                    foreach (int recno in recnos)
                    {
                        if (nRecNo < recno)
                            break;
                        nIdx++;
                    }

                    // Inserts at the same index in the table and in m_aRows, keeping both in
                    // record order and in step with the list view.
                    this.m_dataTable.Rows.InsertAt(updRow, nIdx);
                    this.m_aRows.Insert(nIdx, updRow);
                }

                // DB updating.
                if (m_table.Update(this.m_dataTable) == SlpErrCode.SUCCESS)
                {
                    // The file work below compares the ids and extensions of the row before the
                    // dialog and the edited row.
                    int nOldId = m_table.GetNumericValue(row, 0);
                    int nNewId = m_table.GetNumericValue(updRow, 0);
                    string sExtOld = m_table.GetStringValue(row, 3);
                    string sExtNew = m_table.GetStringValue(updRow, 3);

                    string sFileNew = nNewId.ToString() + "." + sExtNew;
                    string sFileOld = nOldId.ToString() + "." + sExtOld;

                    // Nothing is done to the files when the id is unchanged, or when the chosen
                    // file already has the new stored name.
                    if (nOldId != nNewId && !sFileName.Equals(sFileNew))
                    {
                        // Delete file.
                        ClientUtils.DeleteUni10Image(nNewId);

                        // When the id is 0, the file picked in the dialog is read into memory and
                        // saved under the new id; otherwise the file stored under the old name is
                        // copied to the new name.
                        if (nOldId == 0)
                        {
                            // Reads the whole chosen file into the stream's buffer, which
                            // SaveUni10Image then receives.
                            MemoryStream stream = new MemoryStream();
                            using (FileStream fs = System.IO.File.OpenRead(sFileName))
                            {
                                stream.SetLength(fs.Length);
                                fs.Read(stream.GetBuffer(), 0, (int)fs.Length);
                                stream.Flush();
                                fs.Close(); fs.Dispose();
                            }

                            // Save File
                            ClientUtils.SaveUni10Image(stream.GetBuffer(), nNewId, sExtNew);
                        }
                        else
                        {
                            // Move File
                            ClientUtils.CopyUni10Image(sFileOld, sFileNew);
                        }
                    }
                }

                // On line
                SlpArrayList aScales = null;
                // Collects the ids of the enabled scales whose model is MCGSi; only these receive
                // the record.
                m_SlpClient.GetScaleStatusList(out aScales);
                ArrayList targetScales = new ArrayList();
                foreach (SlpScaleSts scaleSts in aScales)
                {
                    if (scaleSts.m_bIsEnabled && scaleSts.m_nModel == SlpScaleModel.MCGSi)
                    {
                        targetScales.Add(scaleSts.m_nId);
                    }
                }
                if (1 <= targetScales.Count)
                {
                    int nReqId;
                    // Sends only this record, as the range nRecNo to nRecNo.
                    m_SlpClient.SendToScale(targetScales, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out nReqId);
                }

                if (parentForm != null)
                {
                    // When the child form reports bIsCancel, control goes back to the parent form.
                    if (dlg.bIsCancel)
                    {
                        parentForm.ReturnForm();
                    }
                }
            }
            // true tells the caller to rebuild the list.
            return true;        // OK
        }

        /// <summary>
        /// Edit button click processing.
        /// </summary>
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            int nIdx = 0;
            if (this.listViewImage.SelectedItems == null || this.listViewImage.SelectedItems.Count == 0)
                return;

            string uni10ImageFolderPath;
            if (!ClientUtils.ExistsUni10ImageDirectory(out uni10ImageFolderPath))
            {
                MessageBox.Show(ResourceManage.GetString("Uni10ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                return;
            }

            // The list item's index is also the row's index in m_aRows, because ShowImage adds the
            // items in that order.
            nIdx = this.listViewImage.SelectedItems[0].Index;
            if (nIdx < 0 || nIdx >= this.m_aRows.Count)
                return;

            // Items shown with the error icon have a null Tag and can't be edited.
            if (this.listViewImage.SelectedItems[0].Tag == null)
                return;

            DataRow row = (DataRow)this.m_aRows[nIdx];
            // The record number is read here and later used to name the stored file.
            long nRecNo = m_table.GetRecordNo(row);
            string sExtention = m_table.GetStringValue(row, 3);

            string strMP4FilePath = "";
            // A video is first copied out of storage into a temporary file, so the edit form gets
            // a path to it; a still image is only checked to exist.
            if (sExtention.ToUpper() == "MP4")
            {
                string Mp4workDirectory = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "mp4File");

                // check directory
                SlpUtils.DeleteDirectory(Mp4workDirectory);
                // The folder is deleted and created again, so a temp.mp4 from an earlier edit is
                // gone before the new one is written; the FormClosing handler deletes it on exit.
                Directory.CreateDirectory(Mp4workDirectory);
                Mp4workDirectory = Path.Combine(Mp4workDirectory, "temp.mp4");
                using (FileStream fs = System.IO.File.OpenWrite(Mp4workDirectory))
                {
                    MemoryStream ms = new MemoryStream();
                    // The stored video is looked up as the record number plus ".mp4".
                    ms = ClientUtils.GetUni10ImageStreamData(nRecNo.ToString() + ".mp4");
                    // Without stored data the user is told, and the list is reloaded so it matches
                    // the storage.
                    if (ms == null)
                    {
                        // no data is found
                        MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), nRecNo.ToString() + ".mp4"), SlpApp.theApp.sSoftName);
                        ShowImage(true, nIdx);
                        fs.Close();
                        fs.Dispose();
                        return;
                    }

                    // An empty stream leaves temp.mp4 as an empty file.
                    if ((int)ms.Length > 0)
                    {
                        fs.Write(ms.GetBuffer(), 0, (int)ms.Length);
                    }

                    fs.Close();
                    fs.Dispose();
                }

                // For a video the edit form gets the temp file path; for a still image it gets an
                // empty string, which ShowDialog reads as a still image.
                strMP4FilePath = Mp4workDirectory;
            }
            else
            {
                // Check file.
                if (!ClientUtils.ExistsUni10ImageFile(string.Format("{0}.{1}", nRecNo, sExtention)))
                {
                    // no data is found
                    MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), string.Format("{0}.{1}", nRecNo, sExtention)), SlpApp.theApp.sSoftName);
                    // Reloads the list so the missing file shows up as an error item, keeping the
                    // focus on the same index.
                    ShowImage(true, nIdx);
                    return;
                }
            }

            // Must be cleared before ShowDialog, which reads it.
            this.m_bIsAddNew = false;
            if (this.ShowDialog(row, nRecNo, strMP4FilePath, ref nIdx))
            {
                this.ShowImage(true, nIdx);
            }
        }

        /// <summary>
        /// Delete button click processing.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            int nIdx = 0;

            // Nothing happens without a selection.
            if (this.listViewImage.SelectedItems == null || this.listViewImage.SelectedItems.Count == 0)
                return;

            string uni10ImageFolderPath;
            if (!ClientUtils.ExistsUni10ImageDirectory(out uni10ImageFolderPath))
            {
                MessageBox.Show(ResourceManage.GetString("Uni10ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                return;
            }

            // Deletion confirmation dialog.
            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName,
                    MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;

            // The wait cursor is restored before the refresh and before the error message.
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bool bChenge = false;
                // Deletes from the highest selected index down, so removing an entry from m_aRows
                // does not shift the indices still to be deleted; nIdx ends at the lowest deleted
                // index.
                for (int i = this.listViewImage.SelectedItems.Count - 1; i >= 0; i--)
                {
                    nIdx = this.listViewImage.SelectedItems[i].Index;
                    if (nIdx >= 0 && nIdx < m_aRows.Count)
                    {
                        if (this.DoDelete(nIdx))
                            bChenge = true;
                    }
                }

                // Restored before ShowImage, which sets and restores the cursor itself.
                Cursor.Current = current;

                if (bChenge)
                {
                    // Focuses the position of the lowest deleted item, or the last item if that is
                    // now past the end.
                    this.ShowImage(true, nIdx);
                }
            }
            catch (Exception err)
            {
                // Any failure is logged and reported as a data update failure; the list is not
                // reloaded in this case.
                Cursor.Current = current;
                SlpClient.m_EventLog.LogException(err);
                ClientUtils.ShowErrorMessage(SlpErrCode.DATA_UPDATE_FAILED, err.Message);
            }
        }

        /// <summary>
        /// The deletion processing.
        /// </summary>
        private bool DoDelete(int nIdx)
        {
            // Returns false for an index past the end of m_aRows and changes nothing.
            if (nIdx < this.m_aRows.Count)
            {
                DataRow row = (DataRow)this.m_aRows[nIdx];
                long nRecNo = m_table.GetRecordNo(row);
                string ext = m_table.GetStringValue(row, 3);

                // The row is removed from the DataTable and from m_aRows together, keeping the
                // list view indices in step.
                this.m_dataTable.Rows.Remove(row);
                this.m_aRows.RemoveAt(nIdx);

                // Logs and deletes the range nRecNo to nRecNo, which is this one record.
                m_SlpClient.LogDeletion(m_table, nRecNo, nRecNo);
                m_table.Delete(nRecNo, nRecNo);

                // Also removes the stored image or video file for that record number.
                ClientUtils.DeleteUni10Image(nRecNo);

                // Delete setting table information to online scale
                SlpArrayList aScales = null;
                m_SlpClient.GetScaleStatusList(out aScales);
                ArrayList targetScales = new ArrayList();
                foreach (SlpScaleSts scaleSts in aScales)
                {
                    // The deletion goes only to enabled MCGSi scales, and only when this table is
                    // the image table.
                    if (m_table.m_nTableIdx == (int)SlpDataTableId.UNI10_IMAGE && scaleSts.m_bIsEnabled && scaleSts.m_nModel == SlpScaleModel.MCGSi)
                    {
                        targetScales.Add(scaleSts.m_nId);
                    }
                }
                if (1 <= targetScales.Count)
                {
                    int nReqId;
                    m_SlpClient.DeleteOnScale(targetScales, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out nReqId);
                }

                return true;
            }

            // false tells the caller that nothing was deleted, so no refresh is needed.
            return false;
        }

        /// <summary>
        /// Edit dialog FormClosed event processing.
        /// </summary>
        private void EditUni10Image_FormClosed(object sender, System.EventArgs e)
        {
            // Closure is tracked by the loop in ShowDialog through dlg.IsFormClosed, not by this
            // handler.
            EditUni10Image dlg = (EditUni10Image)sender;
        }

        /// <summary>
        /// The setting table dialog FormClosing event processing.
        /// </summary>
        private void SelectTableUni10Image_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nest block
            if (m_bIsClosing)
                return;

            // The flag makes any later FormClosing call return at once, so the cleanup below runs
            // only once.
            m_bIsClosing = true;

            // delete workdirecory
            SlpUtils.DeleteDirectory(Path.Combine(SlpApp.theApp.m_sWorkDirectory, "mp4File"));
        }

        /// <summary>
        /// The setting table dialog Shown event processing.
        /// </summary>
        private void SelectTableUni10Image_Shown(object sender, EventArgs e)
        {
            // Gives the list keyboard focus as soon as the form appears, so the arrow and shortcut
            // keys work at once.
            this.listViewImage.Focus();
        }

        /// <summary>
        /// Select button click.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown modally; the caller then reads the choice
            // through GetSelectedRecNo.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The ListView DoubleClick event processing.
        /// </summary>
        private void listViewImage_DoubleClick(object sender, EventArgs e)
        {
            // A double click picks the item in select mode and opens it for editing otherwise.
            if (m_bSelectMode)
            {
                buttonSelect_Click(sender, e);
                return;
            }
            buttonEdit_Click(sender, e);
        }


        #endregion

        #region Private variable.

        /// <summary>
        /// Dataset row array.
        /// </summary>
        private ArrayList m_aRows = new ArrayList();

        #endregion

        #region Publick variable.

        /// <summary>
        /// SlpClient object
        /// </summary>
        public SlpClient m_SlpClient = null;

        /// <summary>
        /// The setting table information.
        /// </summary>
        public SlpDbTable m_table = null;

        /// <summary>
        /// The setting table of information of DataTable.
        /// </summary>
        public DataTable m_dataTable;

        /// <summary>
        /// Selected return value initial value.
        /// </summary>
        public int m_nInitValue = 0;

        /// <summary>
        /// Add new flag
        /// </summary>
        bool m_bIsAddNew = false;

        /// <summary>
        /// Selection mode.
        /// </summary>
        public bool m_bSelectMode = false;

        #endregion

        #region Constructor

        /// <summary>
        /// The table, client and DataTable fields are set by the caller before the form loads; the
        /// Load handler reads them.
        /// </summary>
        public SelectTableUni10Image()
        {
            InitializeComponent();        
        }

        #endregion


        /// <summary>
        /// Return the record number of the selected row.
        /// </summary>
        /// <returns></returns>
        public long GetSelectedRecNo()
        {
            // Returns 0 when nothing is selected.
            if (listViewImage.Items.Count == 0 || listViewImage.SelectedItems == null || listViewImage.SelectedItems.Count == 0)
                return 0;

            // return value of record number of dataRow.
            DataRow row = (DataRow)m_aRows[listViewImage.SelectedItems[0].Index];
            // Maps the list index to the row in m_aRows, which matches because the list is built
            // in m_aRows order.
            return m_table.GetRecordNo(row);
        }

        /// <summary>
        /// Number of items per visual row in the list view, set by RefreshImgList and used by the
        /// KeyUp handler to find the row edges.
        /// </summary>
        private int m_nColumnItem = -1;
        private void RefreshImgList()
        {
            // Get one row for one line.
            m_nColumnItem = -1;

            // An empty list is given one item per row, which keeps the modulo in the KeyUp handler
            // from dividing by zero.
            if (listViewImage.Items.Count == 0)
            {
                m_nColumnItem = 1;
                return;
            }

            // Walks the items until the next item sits lower on screen; the count up to there is
            // the number per row, and if all items share one row it becomes the item count.
            for (int index = 0; index < listViewImage.Items.Count || m_nColumnItem == -1; index++)
            {
                int nFindY = index + 1;
                if (nFindY == listViewImage.Items.Count)
                {
                    m_nColumnItem = (index + 1);
                }
                else
                {
                    // For example, with 7 thumbnails per row, item 6 is above item 7, so
                    // m_nColumnItem becomes 7.
                    if (listViewImage.Items[index].Position.Y < listViewImage.Items[index + 1].Position.Y)
                    {
                        m_nColumnItem = (index + 1);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Refresh DataTable and ArrayList
        /// </summary>
        private void RefreshDataTable()
        {
            // Empties the old table and list before the fresh copy is read from the table.
            m_dataTable.Clear();
            m_aRows.Clear();

            // Get of the setting table information.
            m_table.Get(out m_dataTable);

            // DataRow of dataTable to ArrayList.
            foreach (DataRow dataRow in m_dataTable.Rows)
            {
                if (dataRow.RowState != DataRowState.Deleted)
                    m_aRows.Add(dataRow);
            }

            // Sorted the same way as on load, so the record number scans and the display order
            // stay consistent.
            DbRowComparer cmpr = new DbRowComparer(m_table);
            m_aRows.Sort(cmpr);
        }

        /// <summary>
        /// buttonBulkLoad Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBulkLoad_Click(object sender, EventArgs e)
        {
            // Checked first, because every loaded file is saved into this folder.
            string uni10ImageFolderPath;
            if (!ClientUtils.ExistsUni10ImageDirectory(out uni10ImageFolderPath))
            {
                MessageBox.Show(ResourceManage.GetString("Uni10ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                return;
            }

            string dir = string.Empty;
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Only existing folders can be picked, since files are read from the folder and
                // never written to it.
                dialog.ShowNewFolderButton = false;
                dialog.Description = ResourceManage.GetString("MsgSelectImageFolder");

                // Load filename.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                dir = dialog.SelectedPath;
            }

            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                List<string> files = new List<string>();
                // The filter string holds description|pattern pairs, so the odd entries are the
                // pattern lists; each ';'-separated pattern is searched in the top folder only.
                string[] filters = ResourceManage.GetString("TitleUni10ImageFilter").Split('|');
                for (int i = 1; i < filters.Length; i += 2)
                {
                    foreach (string filter in filters[i].Split(';'))
                    {
                        foreach (string path in Directory.GetFiles(dir, filter, SearchOption.TopDirectoryOnly))
                        {
                            files.Add(Path.GetFileName(path));
                        }
                    }
                }

                // Sorted by name, so the free record numbers are handed out in that order.
                files.Sort(new FileNameComparer());

                // A folder with no matching files gets a failure message, and the list is not
                // reloaded.
                if (files.Count == 0)
                {
                    Cursor.Current = current;
                    MessageBox.Show(ResourceManage.GetString("FailureImageBulkLoad"), SlpApp.theApp.sSoftName);
                    return;
                }

                int nCount = 0;
                using (ProgressDialog dialog = new ProgressDialog())
                {
                    dialog.Title = buttonBulkLoad.Text;
                    dialog.Minimum = 0;
                    // One progress step per file.
                    dialog.Maximum = files.Count;
                    dialog.Value = 0;
                    dialog.Show(this.MdiParent);

                    try
                    {
                        foreach (string file in files)
                        {
                            // The bar moves before the cancel check, so a cancelled run stops
                            // before saving the file it just counted.
                            ++dialog.Value;
                            if (dialog.Canceled)
                            {
                                break;
                            }

                            // Only files that were actually added are counted; the rest, including
                            // the ones skipped after a cancel, are reported as not loaded.
                            if (this.SaveValue(Path.Combine(dir, file)))
                            {
                                ++nCount;
                            }
                        }

                    }
                    catch (Exception)
                    {
                        // Caller processing.
                        throw;
                    }
                    finally
                    {
                        dialog.Close();
                        Cursor.Current = current;
                    }
                }

                // Yes sends the whole record range 1..MaxRecNo to the scales in one request, not
                // only the files just loaded.
                if (MessageBox.Show(this.MdiParent, string.Format(ResourceManage.GetString("ResultImageBulkLoad"), nCount.ToString(), (files.Count - nCount).ToString()), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Stays SUCCESS when no scale qualifies, and then nothing is sent.
                    SlpErrCode errCode = SlpErrCode.SUCCESS;

                    SlpArrayList aScales = null;
                    this.m_SlpClient.GetScaleStatusList(out aScales);
                    System.Collections.ArrayList targetScales = new System.Collections.ArrayList();
                    foreach (SlpScaleSts scaleSts in aScales)
                    {
                        if (scaleSts.m_bIsEnabled && scaleSts.m_nModel == SlpScaleModel.MCGSi)
                        {
                            targetScales.Add(scaleSts.m_nId);
                        }
                    }

                    if (1 <= targetScales.Count)
                    {
                        int reqID = 0;
                        errCode = this.m_SlpClient.SendToScale(targetScales, (SlpDataTableId)this.m_table.m_nTableIdx, 1, this.m_table.MaxRecNo, out reqID);
                        // On success the progress form follows the send request until it finishes.
                        if (errCode == SlpErrCode.SUCCESS)
                        {
                            using (ScaleCommsProgress dlg = new ScaleCommsProgress())
                            {
                                dlg.m_nRequestId = reqID;
                                dlg.m_SlpClient = this.m_SlpClient;
                                dlg.ShowDialog();
                            }
                        }
                        else
                        {
                            ClientUtils.ShowErrorMessage(errCode);
                        }
                    }
                }

                // Reloads from the table and focuses the first item, whether or not anything was
                // sent.
                this.ShowImage(true, 0);
            }
            catch (Exception err)
            {
                // Any failure is logged and reported as a data update failure, without a reload.
                Cursor.Current = current;
                SlpClient.m_EventLog.LogException(err);
                ClientUtils.ShowErrorMessage(SlpErrCode.DATA_UPDATE_FAILED, err.Message);
            }
        }

        /// <summary>
        /// Set save data
        /// </summary>
        private bool SaveValue(string sFilePath)
        {
            bool bAdd = false;

            try
            {
                // Check file size.
                FileInfo info = new FileInfo(sFilePath);
                // Files of 103809024 bytes or more are skipped without a message and counted as
                // not loaded.
                if (info.Length >= 104857600 - 1048576)
                {
                    return false;
                }

                // Each call finds its own free number, because the rows already added are in
                // m_aRows; rows 1, 2, 4 give 3 first and then 5.
                long nRecNo = 1;        // Auto setting value (For the input screen display)

                // Check exists empty recno
                foreach (DataRow dataRow in this.m_aRows)
                {
                    if (m_table.GetRecordNo(dataRow) != nRecNo)
                        break;
                    nRecNo++;
                }
                // A full table shows an error for each remaining file.
                if (nRecNo > m_table.MaxRecNo)
                {
                    // No Free Image.
                    ClientUtils.ShowErrorMessage(SlpErrCode.DATA_TABLE_IMAGE_FULL);
                    return false;
                }

                DataRow row = this.m_dataTable.NewRow();
                this.m_table.SetDefaults(row, nRecNo);

                // Set extension
                string ext = Path.GetExtension(sFilePath).Substring(1);
                // Substring(1) drops the leading dot, so "photo.jpg" stores "jpg" in column 3.
                this.m_table.SetValue(row, 3, ext);

                // Set printkeyword: "number:filename".
                this.m_table.SetValue(row, 1, string.Format("{0}:{1}", nRecNo.ToString(), Path.GetFileName(sFilePath)));

                // Set tn value
                Byte[] arByte = SlpUtils.CreateThumbnailDataUni10(sFilePath);
                // Column 4 holds the thumbnail that ShowImage later displays.
                this.m_table.SetValue(row, 4, arByte);

                // Add
                m_SlpClient.LogAddition(m_table, nRecNo);

                // Counts the number of record numbers not above the new one, to find the insertion
                // index, the same way as in ShowDialog.
                List<int> recnos = new List<int>();
                foreach (DataRow dataRow in m_dataTable.Rows)
                {
                    recnos.Add((int)dataRow[0]);
                }
                recnos.Sort();
                int nIdx = 0;
                foreach (int recno in recnos)
                {
                    if (nRecNo < recno)
                        break;
                    nIdx++;
                }

                // Inserted at the same index in the table and in m_aRows, keeping them in record
                // order.
                this.m_dataTable.Rows.InsertAt(row, nIdx);
                this.m_aRows.Insert(nIdx, row);

                // DB updating.
                if (m_table.Update(this.m_dataTable) == SlpErrCode.SUCCESS)
                {
                    // After a successful update the whole file is read into memory and saved as
                    // the record number plus the extension.
                    MemoryStream stream = new MemoryStream();
                    using (FileStream fs = System.IO.File.OpenRead(sFilePath))
                    {
                        stream.SetLength(fs.Length);
                        fs.Read(stream.GetBuffer(), 0, (int)fs.Length);
                        stream.Flush();
                        fs.Close(); fs.Dispose();
                    }

                    // Save File
                    ClientUtils.SaveUni10Image(stream.GetBuffer(), nRecNo, ext);
                }

                // Reaching this point counts the file as added for the caller's tally.
                bAdd = true;
            }
            catch (Exception)
            {
                // Caller processing.
                throw;
            }

            return bAdd;
        }

        /// <summary>
        /// Focused item index captured on KeyDown of Left or Right, so that KeyUp can tell whether
        /// the list view moved the focus.
        /// </summary>
        private int nChangeBeforeListViewIdx = 0;
        private void listViewImage_KeyDown(object sender, KeyEventArgs e)
        {
            // Besides the arrow keys, Ctrl+A selects all items and Ctrl+D or Delete runs the
            // Delete button.
            Keys key = e.KeyCode;
            switch (key)
            {
                case Keys.Right:
                    if (this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
                    {
                        nChangeBeforeListViewIdx = this.listViewImage.FocusedItem.Index;
                    }
                    break;
                case Keys.Left:
                    if (this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
                    {
                        nChangeBeforeListViewIdx = this.listViewImage.FocusedItem.Index;
                    }
                    break;
                // Selects every item, so a following delete removes all of them.
                case Keys.A:
                    if (e.Control)
                    {
                        foreach (var item in this.listViewImage.Items)
                        {
                            ((ListViewItem)item).Selected = true;
                        }
                    }
                    break;
                // PerformClick goes through the same confirmation as a mouse click.
                case Keys.D:
                    if (e.Control)
                    {
                        this.buttonDelete.PerformClick();
                    }
                    break;
                case Keys.Delete:
                    this.buttonDelete.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Moves the focus across row edges when the list view itself did not: Left from the first
        /// item of a row goes to the last item of the row above, and Right from the last item of a
        /// row goes to the first item of the next row.
        /// </summary>
        private void listViewImage_KeyUp(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key == Keys.Left)
            {
                if (this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
                {
                    int nFocueIdx = this.listViewImage.FocusedItem.Index;
                    // The focus did not move, and the item is first in its row; with 7 per row,
                    // index 7 gives (7 + 1) % 7 == 1, so the focus goes to index 6.
                    if (nChangeBeforeListViewIdx == nFocueIdx && nFocueIdx > 0 && ((nFocueIdx + 1) % m_nColumnItem == 1))
                    {
                        if (e.Shift)
                        {
                            // With Shift, an already selected previous item means the selection is
                            // shrinking, so the current item is deselected; otherwise the previous
                            // item is added.
                            if (this.listViewImage.SelectedIndices.Contains(nFocueIdx - 1))
                            {
                                this.listViewImage.SelectedIndices.Remove(nFocueIdx);
                            }
                            else
                            {
                                this.listViewImage.SelectedIndices.Add(nFocueIdx - 1);
                            }
                        }
                        else
                        {
                            // Without Shift the selection moves to the new item alone.
                            this.listViewImage.SelectedIndices.Clear();
                            this.listViewImage.SelectedIndices.Add(nFocueIdx - 1);
                        }
                        this.listViewImage.FocusedItem = this.listViewImage.Items[nFocueIdx - 1];
                        this.listViewImage.FocusedItem.EnsureVisible();
                    }
                }
            }
            else if (key == Keys.Right)
            {
                if (this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
                {
                    int nFocueIdx = this.listViewImage.FocusedItem.Index;
                    // The focus did not move, a next item exists, and the item is last in its row;
                    // with 7 per row, index 6 gives 7 % 7 == 0, so the focus goes to index 7.
                    if (nChangeBeforeListViewIdx == nFocueIdx && this.listViewImage.Items.Count > (nFocueIdx + 1) && ((nFocueIdx + 1) % m_nColumnItem == 0))
                    {
                        if (e.Shift)
                        {
                            // With Shift the next item is added to the selection when it is not
                            // already selected.
                            if (!this.listViewImage.SelectedIndices.Contains(nFocueIdx + 1))
                            {
                                this.listViewImage.SelectedIndices.Add(nFocueIdx + 1);
                            }
                        }
                        else
                        {
                            this.listViewImage.SelectedIndices.Clear();
                            this.listViewImage.SelectedIndices.Add(nFocueIdx + 1);
                        }
                        this.listViewImage.FocusedItem = this.listViewImage.Items[nFocueIdx + 1];
                        this.listViewImage.FocusedItem.EnsureVisible();
                    }
                }
            }
        }
    }
}
