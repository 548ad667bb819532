/*
 * Shows the records of an image table as thumbnails in a list view and lets the user add, edit,
 * delete and bulk-load media files, or, in select mode, pick one record. Before the form is shown
 * the caller sets m_SlpClient, m_table, m_dataTable and m_bSelectMode. On load, the non-deleted
 * rows are copied into m_aRows and sorted. ShowImage then builds one list item per m_aRows entry,
 * so a list index is also an index into m_aRows. Add and edit go through ShowDialog, which runs
 * EditNet4Image, stores the row, syncs the media file in the image folder and sends the record to
 * enabled scales. After each change ShowImage(true, ...) reloads the data from the database, and
 * the arrow-key handlers use the column count from RefreshImgList to wrap focus between rows.
 */
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class SelectTableNet4Image : FormEx
    {
        /// <summary>
        /// Container released by Dispose in the designer part; the designer creates imageList
        /// inside it.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Used for the database name, change logging, the update-capability check, the scale
        /// status list and sending or deleting records on scales.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// Columns are read by index: 0 is the number used in the stored file name, 1 is the
        /// display text, 3 is the file extension and 4 holds the thumbnail bytes.
        /// </summary>
        public SlpDbTable m_table;
        /// <summary>
        /// In-memory rows that are written back through m_table.Update; RefreshDataTable points
        /// this field at a freshly fetched table.
        /// </summary>
        public DataTable m_dataTable;
        public int m_nInitValue;

        /// <summary>
        /// Live rows in display order. Position i here must match list item i, because selection
        /// handlers turn list indices into rows, so every insert or removal must touch both this
        /// list and the list view consistently.
        /// </summary>
        private ArrayList m_aRows = new ArrayList();

        /// <summary>
        /// Set true by the add button and false by edit. ShowDialog reads it to pick the media type
        /// and to decide whether the update-capability check applies.
        /// </summary>
        private bool m_bIsAddNew;
        /// <summary>
        /// Set by the caller. When true, only the Select button stays visible and a double click
        /// confirms instead of editing.
        /// </summary>
        public bool m_bSelectMode;

        private ButtonEx buttonDelete;
        private ButtonEx buttonEdit;
        private ButtonEx buttonAdd;
        private ListViewEx listViewImage;
        private System.Windows.Forms.ImageList imageList;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// Number of items per visual row, computed by RefreshImgList and used as the modulus in
        /// listViewImage_KeyUp; it is -1 until first computed.
        /// </summary>
        private int m_nColumnItem = -1;

        private Panel panelSelection;
        private ButtonEx buttonSelect;
        private ButtonEx buttonBulkLoad;
        /// <summary>
        /// Focused index captured on KeyDown for Left/Right, so KeyUp can tell whether the list
        /// view's own navigation moved the focus.
        /// </summary>
        private int nChangeBeforeListViewIdx;

        public SelectTableNet4Image()
        {
            InitializeComponent();
        }

        private void SelectTableNet4Image_Load(object sender, EventArgs e)
        {
            // Deleted rows remain in Rows until changes are accepted, so they are skipped here to
            // keep m_aRows aligned with what is displayed.
            foreach (DataRow row in m_dataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    m_aRows.Add(row);
                }
            }

            // The display order is whatever DbRowComparer defines for this table. The free-number
            // search in buttonAdd_Click and SaveValue walks m_aRows expecting ascending record
            // numbers.
            DbRowComparer comp = new DbRowComparer(m_table);
            m_aRows.Sort(comp);

            // Replaces the designer's 100x48 size with 48x48 before any thumbnail is added;
            // ShowImage scales each picture to this size.
            listViewImage.LargeImageList.ImageSize = new Size(48, 48);
            Text += " - " + m_SlpClient.GetDBName;

            // Select mode moves the Select button into the Add slot and hides every editing
            // button.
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
                // Under this condition Edit stays visible but Add, Delete and Bulk Load are
                // hidden.
                if (SlpUtils.IsCPSWHO)
                {
                    this.buttonAdd.Visible = false;
                    this.buttonDelete.Visible = false;
                    this.buttonBulkLoad.Visible = false;
                }
            }

            // The first fill uses the rows already passed in, so false skips the database reload.
            ShowImage(false, 0);
        }

        /// <summary>
        /// Rebuilds both the image list and the list view from m_aRows, reloading from the database
        /// first when bRefreshDataFlg is set. Focus goes to nFocusIndex, clamped to the last item,
        /// and at most one message is shown: either the missing folder or the number of missing
        /// files.
        /// </summary>
        private void ShowImage(bool bRefreshDataFlg, int nFocusIndex)
        {
            // Both are cleared together because ImageIndex values are assigned from 0 upward and
            // must line up with the image list.
            imageList.Images.Clear();
            listViewImage.Items.Clear();

            int nIdx = 0;
            // The previous cursor is saved so the finally block can restore it even when an
            // exception is rethrown.
            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //再読込する場合
                if (bRefreshDataFlg)
                {
                    RefreshDataTable();
                }

                //Imageのディレクトリが在るか
                bool isFolderExists = false;
                string strImagePath;
                // The path is only used in the log message when the folder is missing.
                if (ClientUtils.ExistsImageDirectory(out strImagePath))
                {
                    isFolderExists = true;
                }
                else
                {
                    SlpApp.theApp.m_EventLog.LogMessage("not found Net4Images directory : " + strImagePath);
                }

                listViewImage.BeginUpdate();

                int nErrorCnt = 0;
                foreach (DataRow row in m_aRows)
                {
                    bool isFileExists = false;
                    string imageInfo = string.Empty;

                    // The expected file name is "<column 0>.<column 3>"; for example, number 12
                    // with extension "jpg" gives "12.jpg". Each missing file is logged and
                    // counted.
                    if (isFolderExists)
                    {
                        string ext = m_table.GetStringValue(row, 3);
                        int n = m_table.GetNumericValue(row, 0);
                        string fileName = n.ToString() + "." + ext;
                        if (ClientUtils.ExistsNet4ImageFile(fileName))
                        {
                            imageInfo = ClientUtils.GetNet4ImageInfo(fileName, false);
                            isFileExists = true;
                        }
                        else
                        {
                            SlpApp.theApp.m_EventLog.LogMessage("not found Net4Image file : " + fileName);
                            nErrorCnt++;
                        }
                    }

                    // There are three outcomes. If the file exists and the thumbnail decodes, the
                    // item gets the scaled picture and Tag holds the number. Otherwise it gets the
                    // error icon and Tag is null, which later makes buttonEdit_Click ignore the
                    // item.
                    ListViewItem item = new ListViewItem();
                    if (isFolderExists & isFileExists)
                    {
                        // The thumbnail comes from the column 4 bytes of the row, not from the
                        // file on disk. The disk file only decides whether it is shown and
                        // supplies the size text for the tooltip.
                        using (Image image = SlpUtils.GetImageFromBytes(this.m_table.GetBinValue(row, 4)))
                        {
                            if (image != null)
                            {
                                // Keeps the aspect ratio while fitting the picture into the image
                                // list size set in Load.
                                using (Bitmap picture = SlpUtils.ChangeImageSizeAspectRatio(image, imageList.ImageSize.Width, imageList.ImageSize.Height))
                                {
                                    imageList.Images.Add(picture);
                                }


                                item.Text = m_table.GetStringValue(row, 1);
                                item.Tag = m_table.GetNumericValue(row, 0);
                                string toolTip = item.Text +
                                            "\r\nSize : " + imageInfo;
                                item.ToolTipText = toolTip;
                            }
                            else
                            {
                                using (Bitmap errorBitmap = SystemIcons.Error.ToBitmap())
                                {
                                    imageList.Images.Add(errorBitmap);
                                }
                                item.Text = m_table.GetStringValue(row, 1);
                                item.Tag = null;
                                item.ToolTipText = "image file is not found.";
                            }
                        }
                    }
                    else
                    {
                        using (Bitmap errorBitmap = SystemIcons.Error.ToBitmap())
                        {
                            imageList.Images.Add(errorBitmap);
                        }
                        item.Text = m_table.GetStringValue(row, 1);
                        item.Tag = null;
                        item.ToolTipText = "image file is not found.";
                    }

                    // Every row adds exactly one image, whether thumbnail or error icon, so nIdx
                    // always equals the item's index.
                    item.ImageIndex = nIdx;
                    nIdx++;

                    listViewImage.Items.Add(item);
                }

                listViewImage.EndUpdate();

                this.Activate();

                // Focus clamp example: with 5 items and nFocusIndex 7, focus goes to item 4; with
                // nFocusIndex 2 it goes to item 2.
                if (listViewImage.Items.Count > 0)
                {
                    if (listViewImage.Items.Count > nFocusIndex)
                    {
                        this.listViewImage.FocusedItem = this.listViewImage.Items[nFocusIndex];
                    }
                    else
                    {
                        this.listViewImage.FocusedItem = this.listViewImage.Items[this.listViewImage.Items.Count - 1];
                    }

                    this.listViewImage.FocusedItem.EnsureVisible();
                }

                //エラーの場合
                if (!isFolderExists)
                {
                    // When the folder is missing, no file was checked, so nErrorCnt is still 0 and
                    // only this message appears.
                    MessageBox.Show(ResourceManage.GetString("NET4ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                }
                else if (nErrorCnt > 0)
                {
                    MessageBox.Show(string.Format(ResourceManage.GetString("NET4ImageNotFound"), nErrorCnt.ToString()), SlpApp.theApp.sSoftName);
                }

                // Runs after EndUpdate so the item positions reflect the final layout when columns
                // are counted.
                RefreshImgList();


                this.listViewImage.Focus();
            }
            catch (Exception)
            {
                // Exceptions propagate to the caller; the finally block still restores the cursor.
                throw;
            }
            finally
            {
                Cursor.Current = cursor;
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Finds the lowest unused record number by walking the sorted rows while they read 1,
            // 2, 3, and so on. Rows 1, 2, 4 give 3; rows 1, 2, 3 give 4; no rows gives 1.
            long nRecNo = 1;

            string path;
            // Imageのディレクトリが在るか
            if (!ClientUtils.ExistsImageDirectory(out path))
            {
                MessageBox.Show(ResourceManage.GetString("NET4ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                return;
            }

            foreach (DataRow row in m_aRows)
            {
                if (m_table.GetRecordNo(row) != nRecNo)
                {
                    break;
                }

                nRecNo++;
            }

            // A first free number above MaxRecNo means the table has no slot left.
            if (nRecNo > m_table.MaxRecNo)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SCALEDB_ROWNO_FULL);
                return;
            }

            OpenFileDialog od = new OpenFileDialog();
            od.Filter = ResourceManage.GetString("TitleNet4ImageFilter");

            if (od.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Only element 1 of the '|'-split filter resource is checked. It is split on ';', each
            // '*' is removed and the result is compared with the picked file's extension, ignoring
            // case; for example, "*.jpg;*.mp4" accepts ".jpg" and ".mp4".
            try
            {
                bool isFilter = false;
                string filter = ResourceManage.GetString("TitleNet4ImageFilter");
                string extension = filter.Split('|')[1];
                foreach (var ex in extension.Split(';'))
                {
                    if (Path.GetExtension(od.FileName).ToUpper().Equals(ex.Replace("*", "").ToUpper()))
                    {
                        isFilter = true;

                    }
                }
                // Files of 103809024 bytes or more are refused with a message, even when their
                // extension matches.
                if (isFilter && new FileInfo(od.FileName).Length >= 103809024L)
                {
                    MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("SelectNet4ImageMaxSizeErr"), SlpApp.theApp.sSoftName);
                    isFilter = false;
                }

                if (!isFilter)
                {
                    return;
                }
            }
            catch
            {
            }

            // Must be set before ShowDialog, which copies it to the editor and branches on it.
            m_bIsAddNew = true;

            int nIdx = 0;
            nIdx = 0;

            // A null row makes ShowDialog start from defaults for nRecNo. nIdx receives the insert
            // position so the refresh can focus the new item.
            if (ShowDialog(null, nRecNo, od.FileName, ref nIdx))
            {
                ShowImage(true, nIdx);
            }
        }

        /// <summary>
        /// Runs the editor for a new row (row null) or a copy of an existing row and stores the
        /// result. True tells the caller to refresh the list. False is returned when the modal
        /// editor is not confirmed, when an MDI tab closes without a result, or when an edit is not
        /// supported by the client. The stored row is then written with m_table.Update, the media
        /// file is moved or saved, and the record is sent to enabled scales of three models.
        /// </summary>
        public bool ShowDialog(DataRow row, long nRecNo, string sFileName, ref int nIdx)
        {
            using (EditNet4Image edit = new EditNet4Image())
            {
                edit.m_sFileName = sFileName;

                // The editor works on a separate new row, so a cancelled edit leaves m_dataTable
                // and m_aRows untouched.
                DataRow editRow = m_dataTable.NewRow();
                if (row == null)
                {
                    m_table.SetDefaults(editRow, nRecNo);
                }
                else
                {
                    m_table.CopyRowValues(editRow, row);
                    m_table.GetRecordNo(row);
                }

                // Edits of non-movie records pass an empty name and open as Image. A ".mp4" name,
                // whether a picked file or the temp file from buttonEdit_Click, opens as Movie.
                if (sFileName == "" && !m_bIsAddNew)
                {
                    edit.m_nImageType = Net4ImageTypeEnum.Image;
                }
                else if (Path.GetExtension(sFileName).ToUpper() == ".MP4")
                {
                    edit.m_nImageType = Net4ImageTypeEnum.Movie;
                }
                else
                {
                    edit.m_nImageType = Net4ImageTypeEnum.Image;
                }
                edit.m_dataRow = editRow;
                edit.m_tableImage = m_table;
                edit.m_SlpClient = m_SlpClient;
                edit.m_bIsAddNew = m_bIsAddNew;

                // The editor opens as a sibling MDI child; the FormClosed handler is attached to
                // it.
                edit.MdiParent = this.MdiParent;
                edit.FormClosed += new FormClosedEventHandler(this.EditNet4Image_FormClosed);

                // DialogResultがOKの場合、タブが閉じられるまでClientToolの
                // フォーカスを受け付けを止める
                IParentForm parent = (IParentForm)this.MdiParent;
                if (parent == null)
                {
                    DialogResult result = edit.ShowDialog();
                    if (result != DialogResult.OK)
                    {
                        return false;
                    }
                }
                else
                {
                    // The parent shows the editor as a tab, and this loop blocks here by sleeping
                    // 2 ms and pumping messages until the editor reports closed. Because of
                    // DoEvents, other events, including this form's own handlers, can run during
                    // the wait.
                    parent.ShowNextForm(edit);
                    while (edit.IsFormClosed == false)
                    {
                        System.Threading.Thread.Sleep(2);
                        Application.DoEvents();
                    }

                    // Tabが既にクローズされてから来た場合はDialogResultが
                    // 設定されているか確認する
                    if (edit.DialogResult == DialogResult.None)
                    {
                        return false;
                    }

                    if (edit.DialogResult != DialogResult.OK)
                    {
                        // キャンセルボタンやダイアログ右上のXボタンの押下の
                        // ときはtrueを返すようにする。NGになるのは編集の場合
                        // OKボタンが押されたときのみ
                        return true;
                    }
                }

                // For edits, nothing is written when the client does not support updating this
                // table id; adds skip this check.
                if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_DB_SQ_CODE_NETIMAGE_DATA_LIGHT) && !m_bIsAddNew)
                {
                    return false;
                }

                bool bFound = false;
                DataRow orgRow = null;
                // The number is read back from editRow because the editor may have changed it, as
                // the old/new file handling below expects.
                nRecNo = m_table.GetRecordNo(editRow);
                for (int i = 0; i < m_aRows.Count; i++)
                {
                    orgRow = (DataRow)m_aRows[i];
                    if (nRecNo == m_table.GetRecordNo(orgRow))   // レコードNoが同じになったら
                    {
                        bFound = true;
                        break;
                    }
                }

                // A matching row is overwritten in place. It is the same object in m_aRows and
                // m_dataTable, so its index and the caller's nIdx stay valid.
                if (bFound)
                {
                    m_SlpClient.LogUpdate(m_table, nRecNo);
                    m_table.CopyRowValues(orgRow, editRow);
                }
                else
                {
                    // The insert position is the count of live record numbers not greater than
                    // nRecNo, read from column 0 as int. For example, live 1, 2, 5, 9 with nRecNo
                    // 3 gives position 2, which is also returned in nIdx.
                    m_SlpClient.LogAddition(m_table, nRecNo);
                    List<int> recordNoArray = new List<int>();
                    foreach (DataRow dr in m_dataTable.Rows)
                    {
                        if (dr.RowState != DataRowState.Deleted)
                        {
                            recordNoArray.Add((int)dr[0]);
                        }
                    }

                    // レコードNoの並び替えを行う
                    recordNoArray.Sort();

                    // 現在の行位置を検索
                    int currentPosition = 0;
                    foreach (int dr in recordNoArray)
                    {
                        if (nRecNo < dr)
                        {
                            break;
                        }
                        currentPosition++;
                    }

                    m_dataTable.Rows.InsertAt(editRow, currentPosition);
                    m_aRows.Insert(currentPosition, editRow);
                    nIdx = currentPosition;
                }

                // The media file is touched only after the database accepts the table.
                if (m_table.Update(m_dataTable) == SlpErrCode.ERR_OK)
                {

                    // The file is moved or saved only when the record's number changed and the
                    // source name is not already the target name.
                    int oldNo = m_table.GetNumericValue(row, 0);
                    int newNo = m_table.GetNumericValue(editRow, 0);

                    string oldExt = m_table.GetStringValue(row, 3);
                    string newExt = m_table.GetStringValue(editRow, 3);

                    string newfile = newNo.ToString() + "." + newExt;
                    string oldfile = oldNo.ToString() + "." + oldExt;

                    if (oldNo != newNo && !sFileName.Equals(newfile))
                    {
                        // Any file already stored under the new number is removed first.
                        ClientUtils.DeleteNet4Image(newNo);

                        if (oldNo == 0)
                        {
                            // An oldNo of 0 takes the new-file path: the picked file at sFileName
                            // is read in one Read call and saved under newNo with newExt.
                            MemoryStream ms = new MemoryStream();

                            using (FileStream fs = File.OpenRead(sFileName))
                            {
                                ms.SetLength(fs.Length);
                                fs.Read(ms.GetBuffer(), 0, (int)fs.Length);
                                ms.Flush();
                                fs.Close();
                            }

                            ClientUtils.SaveNet4Image(ms.GetBuffer(), newNo, newExt);
                        }
                        else
                        {
                            // Otherwise the stored file is copied from the old name to the new
                            // one; the old file is not removed here.
                            ClientUtils.CopyNet4Image(oldfile, newfile);
                        }
                    }
                }

                // 配分対象のIDを取得する
                SlpArrayList ids = null;
                // Collects enabled scales of the NETXB, VERSA and NETSX models and sends only this
                // record (range nRecNo..nRecNo). The request id is not used further.
                m_SlpClient.GetScaleStatusList(out ids);

                // Busyでないデバイスを取り出す
                ArrayList busyScales = new ArrayList();
                foreach (SlpScaleSts scale in ids)
                {
                    if (!scale.m_bIsEnabled)
                    {
                        continue;
                    }

                    //Nets〔β〕またはVersaレンジの場合にのみ配分対象に追加する
                    if (scale.m_nModel == SlpScaleModel.MODEL_NETXB_SCALE ||
                        scale.m_nModel == SlpScaleModel.MODEL_VERSA_SCALE ||
                        scale.m_nModel == SlpScaleModel.MODEL_NETSX_SCALE)
                    {
                        busyScales.Add(scale.m_nId);
                    }
                }

                if (busyScales.Count > 0)
                {
                    // 配分処理
                    int nRequestId = 0;
                    m_SlpClient.SendToScale(busyScales, (SlpDataTableId)m_table.m_nTableIdx, nRecNo, nRecNo, out nRequestId);
                }

                // Hands focus back to the parent only in MDI mode and only when the editor set
                // bIsCancel.
                if (parent != null && edit.bIsCancel)
                {
                    parent.ReturnForm();
                }

                return true;
            }

        }

        /// <summary>
        /// Opens the editor for the first selected item. The item must have a row behind it, a
        /// non-null Tag (a valid thumbnail and file) and an existing image folder. Movies are first
        /// extracted to a temp file, whose path is passed on; other types only have their stored
        /// file checked and pass an empty name.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            int nIdx = 0;

            if (listViewImage.SelectedItems == null ||
                listViewImage.SelectedItems.Count == 0)
            {
                return;
            }

            // Imageのディレクトリが在るか
            string path;
            if (!ClientUtils.ExistsImageDirectory(out path))
            {
                MessageBox.Show(ResourceManage.GetString("NET4ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                return;
            }

            nIdx = listViewImage.SelectedItems[0].Index;
            if ((nIdx < 0) || (nIdx >= m_aRows.Count))
            {
                return;
            }

            if (listViewImage.SelectedItems[0].Tag == null)
            {
                return;
            }

            DataRow row = (DataRow)m_aRows[nIdx];
            long nRecNo = m_table.GetRecordNo(row);
            string sExtension = m_table.GetStringValue(row, 3);

            string tempPath = "";

            if (sExtension.ToUpper() == "MP4")
            {
                // The temp folder is deleted and recreated so each edit starts without an earlier
                // temp.mp4; the same folder is removed again when the form closes.
                string tempDirPath = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "mp4File");

                SlpUtils.DeleteDirectory(tempDirPath);

                Directory.CreateDirectory(tempDirPath);

                tempDirPath = Path.Combine(tempDirPath, "temp.mp4");

                using (FileStream writeFs = File.OpenWrite(tempDirPath))
                {
                    MemoryStream ms = new MemoryStream();
                    // The stored movie is read from the store under "<record number>.mp4" and
                    // written out so the editor can open it as a file.
                    ms = ClientUtils.GetNet4ImageStreamData(nRecNo.ToString() + ".mp4");
                    if (ms == null)
                    {
                        // On missing data a message is shown and the list is reloaded, so an
                        // outdated item is replaced.
                        MessageBox.Show(string.Format(Teltavik.Slp.Resource.ResourceManage.GetString("No Image Data:"), nRecNo.ToString() + ".mp4"), Teltavik.Slp.SlpApp.theApp.sSoftName);
                        ShowImage(true, nIdx);
                        return;
                    }

                    if ((int)ms.Length > 0)
                    {
                        writeFs.Write(ms.GetBuffer(), 0, (int)ms.Length);
                    }
                }
                tempPath = tempDirPath;
            }
            else
            {
                if (!ClientUtils.ExistsNet4ImageFile(string.Format("{0}.{1}", nRecNo.ToString(), sExtension)))
                {
                    MessageBox.Show(string.Format(Teltavik.Slp.Resource.ResourceManage.GetString("No Image Data:"), nRecNo.ToString() + "." + sExtension), Teltavik.Slp.SlpApp.theApp.sSoftName);
                    ShowImage(true, nIdx);
                    return;
                }
            }

            // Marks the dialog as an edit before ShowDialog copies the flag to the editor.
            m_bIsAddNew = false;
            if (ShowDialog(row, nRecNo, tempPath, ref nIdx))
            {
                ShowImage(true, nIdx);
            }
        }

        /// <summary>
        /// Deletes every selected item after a single confirmation, then reloads the list with
        /// focus near the removed items.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int nIdx = 0;

            if (listViewImage.SelectedItems == null ||
                listViewImage.SelectedItems.Count == 0)
            {
                return;
            }

            // Imageのディレクトリが在るか
            string path;
            if (!ClientUtils.ExistsImageDirectory(out path))
            {
                MessageBox.Show(ResourceManage.GetString("NET4ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                return;
            }

            DialogResult ret = MessageBox.Show(ResourceManage.GetString("MsgAskDelItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel);

            if (ret != DialogResult.OK)
            {
                return;
            }

            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                bool isDel = false;
                // Walks the selection from highest index to lowest. Removing a row from m_aRows
                // then never shifts the rows still to be deleted; for example, with items 1 and 3
                // selected, 3 goes first, so index 1 still points to its own row.
                for (int j = listViewImage.SelectedItems.Count - 1; j >= 0; j--)
                {
                    nIdx = listViewImage.SelectedItems[j].Index;
                    if ((nIdx >= 0) && (nIdx < m_aRows.Count))
                    {
                        if (DoDelete(nIdx))
                        {
                            isDel = true;
                        }
                    }
                }

                // Restored before ShowImage, which applies its own wait cursor.
                Cursor.Current = cursor;

                if (isDel)
                {
                    // nIdx ends as the lowest selected index, and ShowImage clamps it if it is
                    // past the new end.
                    ShowImage(true, nIdx);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = cursor;
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECT, ex.Message);
            }
        }

        /// <summary>
        /// Removes row nIdx from the DataTable and m_aRows, logs the deletion, deletes record
        /// recordNo..recordNo in the database and deletes its stored file. Then, for this table id
        /// only, it removes the record from enabled scales of the three models. It returns false
        /// only when nIdx is past the end.
        /// </summary>
        private bool DoDelete(int nIdx)
        {

            if (nIdx < m_aRows.Count)
            {
                DataRow row = (DataRow)m_aRows[nIdx];
                long recordNo = m_table.GetRecordNo(row);

                // Rows.Remove drops the row from the collection rather than marking it deleted, so
                // the database deletion is done by the explicit m_table.Delete call below, not by
                // Update.
                m_dataTable.Rows.Remove(row);
                m_aRows.RemoveAt(nIdx);

                m_SlpClient.LogDeletion(m_table, recordNo, recordNo);           // チェンジログ

                m_table.Delete(recordNo, recordNo);
                ClientUtils.DeleteNet4Image(recordNo);

                // 配分対象のIDを取得する
                SlpArrayList ids = null;
                m_SlpClient.GetScaleStatusList(out ids);

                // Busyでないデバイスを取り出す
                ArrayList busyScales = new ArrayList();
                foreach (SlpScaleSts scale in ids)
                {
                    // Busyでないデバイスの設定対象NO
                    if (m_table.m_nTableIdx == (int)SlpDataTableId.SLP_DB_SQ_CODE_NETIMAGE_DATA_LIGHT && scale.m_bIsEnabled)
                    {
                        //Nets〔β〕またはVersaレンジの場合にのみ配分対象に追加する
                        if (scale.m_nModel == SlpScaleModel.MODEL_VERSA_SCALE ||
                            scale.m_nModel == SlpScaleModel.MODEL_NETXB_SCALE ||
                            scale.m_nModel == SlpScaleModel.MODEL_NETSX_SCALE)
                        {
                            busyScales.Add(scale.m_nId);
                        }
                    }
                }

                if (busyScales.Count > 0)
                {
                    // 配分処理
                    int nRequestId = 0;
                    m_SlpClient.DeleteOnScale(busyScales, (SlpDataTableId)m_table.m_nTableIdx, recordNo, recordNo, out nRequestId);
                }

                return true;
            }

            return false;
        }

        private void EditNet4Image_FormClosed(object sender, EventArgs e)
        {
            EditNet4Image dlg = (EditNet4Image)sender;
        }

        /// <summary>
        /// Removes the work folder that buttonEdit_Click fills with temp.mp4.
        /// </summary>
        private void SelectTableNet4Image_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormのCloseを2回呼ばれることが昔からある（原因不明、再現不可のため）
            // 一旦応急処置として、例外で落ちないように回避対処。
            if (m_bIsClosing == true)
            {
                return;
            }
            // 応急処置ここまで
            m_bIsClosing = true;

            // 終了時にWorkフォルダの一時ファイルを削除する
            SlpUtils.DeleteDirectory(Path.Combine(SlpApp.theApp.m_sWorkDirectory, "mp4File"));

        }

        private void SelectTableNet4Image_Shown(object sender, EventArgs e)
        {
            // Puts keyboard focus on the list once the form is visible, so arrow and delete keys
            // work at once.
            this.listViewImage.Focus();
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form; the caller then reads
            // GetSelectedRecNo.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A double click confirms in select mode and opens the editor otherwise.
        /// </summary>
        private void listViewImage_DoubleClick(object sender, EventArgs e)
        {
            if (m_bSelectMode == true)
            {
                this.buttonSelect_Click(sender, e);
            }
            else
            {
                this.buttonEdit_Click(sender, e);
            }
        }

        /// <summary>
        /// Returns 0 when nothing is selected. Otherwise the first selected index is mapped through
        /// m_aRows, which works because item i displays row i.
        /// </summary>
        public long GetSelectedRecNo()
        {
            if (this.listViewImage.Items.Count == 0
                || this.listViewImage.SelectedItems == null
                || this.listViewImage.SelectedItems.Count == 0)
            {
                return 0;
            }

            DataRow row = (DataRow)m_aRows[this.listViewImage.SelectedItems[0].Index];
            return m_table.GetRecordNo(row);
        }

        /// <summary>
        /// 画像一覧の列数を取得する
        /// </summary>
        private void RefreshImgList()
        {
            //Reset
            m_nColumnItem = -1;

            //列数を割出す
            if (this.listViewImage.Items.Count == 0)
            {
                // An empty list gets 1 so the modulus in listViewImage_KeyUp never divides by
                // zero.
                m_nColumnItem = 1;
                return;
            }

            // Finds the first item whose successor sits lower on screen; its index plus one is the
            // number of items per row. For example, if items 0 to 5 share a row and item 6 starts
            // the next, the result is 6. A single row yields the item count.
            for (int i = 0; i < this.listViewImage.Items.Count; i++)
            {
                if (i + 1 == this.listViewImage.Items.Count)
                {
                    m_nColumnItem = i + 1;
                    break;
                }
                if (this.listViewImage.Items[i].Position.Y < this.listViewImage.Items[i + 1].Position.Y)
                {
                    m_nColumnItem = i + 1;
                    break;
                }
            }
        }

        /// <summary>
        /// 最新のデータを取得する
        /// </summary>
        private void RefreshDataTable()
        {
            // The DataTable the field pointed to is emptied, and the field then points to the
            // table returned by Get; a caller holding the old instance sees it empty.
            m_dataTable.Clear();
            m_aRows.Clear();
            m_table.Get(out this.m_dataTable);
            foreach (DataRow row in m_dataTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    m_aRows.Add(row);
                }
            }

            // Sorted the same way as in Load, so reload keeps the index alignment and the
            // free-number search working.
            DbRowComparer comp = new DbRowComparer(m_table);
            m_aRows.Sort(comp);
        }

        /// <summary>
        /// Adds every matching file from the top level of a chosen folder as new records, one
        /// SaveValue call each, with a cancellable progress dialog. It then reports successes and
        /// failures, optionally sends the whole table to the scales, and reloads the list.
        /// </summary>
        private void buttonBulkLoad_Click(object sender, EventArgs e)
        {
            string sPath;
            if (!ClientUtils.ExistsImageDirectory(out sPath))
            {
                MessageBox.Show(ResourceManage.GetString("NET4ImageFolderNotFound"), SlpApp.theApp.sSoftName);
                return;
            }

            string fileName = string.Empty;

            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = false;
                dialog.Description = Resource.ResourceManage.GetString("MsgSelectImageFolder");
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                fileName = dialog.SelectedPath;
            }

            Cursor cursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                List<string> arrayFile = new List<string>();

                // The filter resource alternates description and pattern lists, so odd indices
                // hold patterns. For example, "Images|*.jpg;*.png" yields "*.jpg" and "*.png" at i
                // = 1.
                string[] filters = ResourceManage.GetString("TitleNet4ImageFilter").Split(new char[] { '|' });
                for (int i = 1; i < filters.Length; i += 2)
                {
                    string[] exts = filters[i].Split(new char[] { ';' });
                    foreach (var filter in exts)
                    {
                        foreach (var file in Directory.GetFiles(fileName, filter, SearchOption.TopDirectoryOnly))
                        {
                            arrayFile.Add(Path.GetFileName(file));
                        }
                    }
                }

                // Files are added in the order FileNameComparer gives, which decides their record
                // numbers.
                arrayFile.Sort(new FileNameComparer());

                if (arrayFile.Count == 0)
                {
                    Cursor.Current = cursor;
                    
                    MessageBox.Show(Resource.ResourceManage.GetString("FailureImageBulkLoad"), SlpApp.theApp.sSoftName);
                }
                else
                {
                    int successCount = 0;
                    using (var progress = new ProgressDialog())
                    {
                        progress.Title = buttonBulkLoad.Text;
                        progress.Minimum = 0;
                        progress.Maximum = arrayFile.Count;
                        progress.Value = 0;
                        progress.Show(this.MdiParent);

                        try
                        {
                            foreach (var file in arrayFile)
                            {
                                // The bar advances before the cancel check, so the file that
                                // triggers a cancel is counted on the bar but not saved.
                                progress.Value = progress.Value + 1;

                                if (progress.Canceled)
                                {
                                    break;
                                }

                                // An exception from SaveValue leaves this loop; the finally block
                                // closes the progress dialog and the outer catch reports it.
                                if (SaveValue(Path.Combine(fileName, file)))
                                {
                                    successCount++;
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
                            Cursor.Current = cursor;
                        }
                    }

                    // Failures are the total minus successes, so files skipped after a cancel
                    // count as failures; for example, 10 files with 4 saved before cancel shows 4
                    // and 6.
                    if (MessageBox.Show(this.MdiParent, string.Format(Resource.ResourceManage.GetString("ResultImageBulkLoad"), successCount.ToString(), (arrayFile.Count - successCount).ToString()),
                        SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SlpErrCode errCode = SlpErrCode.ERR_OK;
                        // 同期処理
                        SlpArrayList ids = null;
                        m_SlpClient.GetScaleStatusList(out ids);

                        // Busyでないデバイスを取り出す
                        ArrayList busyScales = new ArrayList();
                        foreach (SlpScaleSts scale in ids)
                        {
                            if (scale.m_bIsEnabled)
                            {
                                //Nets〔β〕またはVersaレンジの場合にのみ配分対象に追加する
                                if (scale.m_nModel == SlpScaleModel.MODEL_NETXB_SCALE ||
                                    scale.m_nModel == SlpScaleModel.MODEL_VERSA_SCALE ||
                                    scale.m_nModel == SlpScaleModel.MODEL_NETSX_SCALE)
                                {
                                    busyScales.Add(scale.m_nId);
                                }
                            }
                        }

                        if (busyScales.Count > 0)
                        {
                            // 配分処理
                            int nRequestId = 0;
                            // Sends the full range from 1 to MaxRecNo in one request and follows
                            // it with a progress dialog, unlike the per-record send in ShowDialog.
                            errCode = m_SlpClient.SendToScale(busyScales, (SlpDataTableId)m_table.m_nTableIdx, 1L, m_table.MaxRecNo, out nRequestId);
                            // 要求ID取得
                            if (errCode == SlpErrCode.ERR_OK)
                            {
                                // 配分中ダイアログ
                                using (ScaleCommsProgress progress = new ScaleCommsProgress())
                                {
                                    progress.m_nRequestId = nRequestId;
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

                    // The list is reloaded whether or not the user chose to send.
                    ShowImage(true, 0);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = cursor;
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECT, ex.Message);
            }
        }


        /// <summary>
        /// データ保存
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool SaveValue(string sFilePath)
        {
            bool bRet = false;
            try
            {
                FileInfo fi = new FileInfo(sFilePath);
                // Uses the same 103809024-byte limit as buttonAdd_Click, but skips the file
                // silently instead of showing a message.
                if (fi.Length >= 103809024L)
                {
                    return false;
                }
                // Same gap search as buttonAdd_Click; because m_aRows gains each new row, the next
                // call in a bulk run finds the next gap.
                long nRecNo = 1L;
                foreach (DataRow row in m_aRows)
                {
                    if (m_table.GetRecordNo(row) != nRecNo)
                    {
                        break;
                    }
                    nRecNo += 1L;
                }
                if (nRecNo > m_table.MaxRecNo)
                {
                    // The bulk loop keeps going, so a full table shows this error once for each
                    // remaining file.
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_SCALEDB_ROWNO_FULL);
                    return false;
                }

                //レコード処理
                DataRow dataRow = this.m_dataTable.NewRow();
                this.m_table.SetDefaults(dataRow, nRecNo);
                
                // The extension is stored without the dot and with its case kept; for example,
                // "photo.JPG" gives "JPG".
                string extension = Path.GetExtension(sFilePath).Substring(1);
                m_table.SetValue(dataRow, 3, extension);

                // For example, record 3 from "photo.jpg" gets the caption "3:photo.jpg".
                m_table.SetValue(dataRow, 1, $"{nRecNo.ToString() }:{ Path.GetFileName(sFilePath) }");
               
                byte[] bufferThumbnailData = SlpUtils.CreateThumbnailDataNet4(sFilePath);
                m_table.SetValue(dataRow, 4, bufferThumbnailData);

                m_SlpClient.LogAddition(m_table, nRecNo);

                List<int> recordNoArray = new List<int>();
                foreach (DataRow row in m_dataTable.Rows)
                {
                    recordNoArray.Add((int)row[0]);
                }

                // レコードNoの並び替えを行う
                recordNoArray.Sort();

                // 現在の行位置を検索
                int currentPosition = 0;
                // The insert position is the count of record numbers not greater than nRecNo;
                // numbers 1, 2, 6 with nRecNo 3 give 2.
                foreach (int row in recordNoArray)
                {
                    if (nRecNo < row)
                    {
                        break;
                    }
                    currentPosition++;
                }

                m_dataTable.Rows.InsertAt(dataRow, currentPosition);
                m_aRows.Insert(currentPosition, dataRow);

                // The file bytes go to the store under the new number only after the database
                // accepts the table.
                if (m_table.Update(m_dataTable) == SlpErrCode.ERR_OK)
                {
                    MemoryStream ms = new MemoryStream();

                    using (FileStream fs = File.OpenRead(sFilePath))
                    {
                        ms.SetLength(fs.Length);
                        fs.Read(ms.GetBuffer(), 0, (int)fs.Length);
                        ms.Flush();
                        fs.Close();
                    }

                    ClientUtils.SaveNet4Image(ms.GetBuffer(), nRecNo, extension);

                }
                bRet = true;
            }
            catch (Exception)
            {
                // Errors are rethrown to buttonBulkLoad_Click, whose outer catch logs and shows
                // them.
                throw;
            }
            return bRet;
        }
        /// <summary>
        /// Remembers the focused index before Left/Right navigation. Ctrl+A selects every item.
        /// Ctrl+D and Delete route through the Delete button, so its handler's checks and
        /// confirmation apply.
        /// </summary>
        private void listViewImage_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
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
                case Keys.A:
                    if (e.Control)
                    {
                        foreach (var item in listViewImage.Items)
                        {
                            ((ListViewItem)item).Selected = true;
                        }
                    }
                    break;
                case  Keys.D:
                    if (e.Control)
                    {
                        this.buttonDelete.PerformClick();
                    }
                    break;
                case Keys.Delete:
                    this.buttonDelete.PerformClick();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When Left or Right left the focus where it was (the list view stops at a row edge),
        /// focus is moved across the row boundary by hand. Shift extends or shrinks the selection;
        /// without Shift, only the new item is selected.
        /// </summary>
        private void listViewImage_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    if (this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
                    {
                        int nChangeAfterListViewIdx = this.listViewImage.FocusedItem.Index;
                        if (nChangeBeforeListViewIdx == nChangeAfterListViewIdx)
                        {
                            // Applies to the first item of any row except the first row. With 6
                            // columns, index 6 gives (6 + 1) % 6 = 1, so focus moves to index 5.
                            if (nChangeAfterListViewIdx > 0
                                && (nChangeAfterListViewIdx + 1) % m_nColumnItem == 1)
                            {
                                if (e.Shift)
                                {
                                    // If the previous item is already selected, Shift+Left shrinks
                                    // the selection by deselecting the current item; otherwise it
                                    // adds the previous item.
                                    if (this.listViewImage.SelectedIndices.Contains(nChangeAfterListViewIdx - 1))
                                    {
                                        this.listViewImage.SelectedIndices.Remove(nChangeAfterListViewIdx);
                                    }
                                    else
                                    {
                                        this.listViewImage.SelectedIndices.Add(nChangeAfterListViewIdx - 1);
                                    }
                                }
                                else
                                {
                                    this.listViewImage.SelectedIndices.Clear();
                                    this.listViewImage.SelectedIndices.Add(nChangeAfterListViewIdx - 1);
                                }

                                this.listViewImage.FocusedItem = this.listViewImage.Items[nChangeAfterListViewIdx - 1];
                                this.listViewImage.FocusedItem.EnsureVisible();
                            }
                        }
                    }
                    break;
                case Keys.Right:
                    if (this.listViewImage.Items.Count > 0 && this.listViewImage.FocusedItem != null)
                    {
                        int nChangeAfterListViewIdx = this.listViewImage.FocusedItem.Index;
                        if (nChangeBeforeListViewIdx == nChangeAfterListViewIdx)
                        {
                            // Applies to the last item of a row when a next item exists. With 6
                            // columns, index 5 gives 6 % 6 = 0, so focus moves to index 6.
                            if (this.listViewImage.Items.Count > nChangeAfterListViewIdx + 1
                                && (nChangeAfterListViewIdx + 1) % m_nColumnItem == 0)
                            {
                                if (e.Shift)
                                {
                                    if (!this.listViewImage.SelectedIndices.Contains(nChangeAfterListViewIdx + 1))
                                    {
                                        this.listViewImage.SelectedIndices.Add(nChangeAfterListViewIdx + 1);
                                    }
                                }
                                else
                                {
                                    this.listViewImage.SelectedIndices.Clear();
                                    this.listViewImage.SelectedIndices.Add(nChangeAfterListViewIdx + 1);
                                }
                                this.listViewImage.FocusedItem = this.listViewImage.Items[nChangeAfterListViewIdx + 1];
                                this.listViewImage.FocusedItem.EnsureVisible();
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

    }
}
