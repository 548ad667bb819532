/*
 * Handles the image, price-panel, description-length and closing logic of the PLU edit form. An
 * image comes from one of two places. When SlpUtils.IsCPSWHO is set, it is a file on disk, and its
 * path is kept in picImage.Tag. Otherwise, it is a record number picked from one of five image
 * tables, chosen by m_nDisPlayImageIndex. SaveNet4Image and SaveUni8Image later read picImage.Tag,
 * where either a path or "Delete" decides whether the table row and its image file are written or
 * removed. The remaining-characters label shows the smallest remainder over every scale model
 * present in setup, and closing the form writes edited preset-key tables and resends changed key
 * layouts to matching scales.
 */
namespace Teltavik.Slp.SlpClientTools
{
    using Teltavik.Slp.Setup;
    using Teltavik.Slp.AppLogic;
    using Teltavik.Slp.ScaleDb;
    using Teltavik.Slp.UI.WinControls;
    using Teltavik.Slp.Resource;
    using Teltavik.Slp.Utils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Text;
    using System.Linq;

    public partial class EditPlu : Form
    {
        /// <summary>
        /// Ticks each master check box when column 1 of its price row holds a value above zero, so
        /// 0 or a negative value leaves it clear. It then calls SetPanelEnable directly with null
        /// arguments so the panels follow the new states without a click event.
        /// </summary>
        private void RefreshCheckBox()
        {
            this.checkBoxMaster2.Checked = this.m_tablePrice2.GetNumericValue(this.m_rowPrice2, 1) > 0;
            this.checkBoxMaster3.Checked = this.m_tablePrice3.GetNumericValue(this.m_rowPrice3, 1) > 0;
            this.checkBoxMaster4.Checked = this.m_tablePrice4.GetNumericValue(this.m_rowPrice4, 1) > 0;
            this.checkBoxMaster5.Checked = this.m_tablePrice5.GetNumericValue(this.m_rowPrice5, 1) > 0;
            this.SetPanelEnable(null, null);
        }

        /// <summary>
        /// Enables each price panel 2 to 5 only while its master check box is ticked. The handler
        /// ignores its arguments, which lets RefreshCheckBox call it with nulls.
        /// </summary>
        private void SetPanelEnable(object sender, EventArgs e)
        {
            this.m_panelPrice2.Enabled = this.checkBoxMaster2.Checked;
            this.m_panelPrice3.Enabled = this.checkBoxMaster3.Checked;
            this.m_panelPrice4.Enabled = this.checkBoxMaster4.Checked;
            this.m_panelPrice5.Enabled = this.checkBoxMaster5.Checked;
        }

        /// <summary>
        /// Pairs description panels 2 to 5 with their check boxes in the same way SetPanelEnable
        /// does for the price panels.
        /// </summary>
        private void SetDescPanelEnable(object sender, EventArgs e)
        {
            this.panelDesc2.Enabled = this.checkBoxDesc2.Checked;
            this.panelDesc3.Enabled = this.checkBoxDesc3.Checked;
            this.panelDesc4.Enabled = this.checkBoxDesc4.Checked;
            this.panelDesc5.Enabled = this.checkBoxDesc5.Checked;
        }

        /// <summary>
        /// With IsCPSWHO the user picks a file that is loaded and shown here but stored only later
        /// by the save methods through picImage.Tag. Without it, the user picks a record number
        /// from the table chosen by the display index, which goes into numTextImageNo and is shown
        /// through SetImage.
        /// </summary>
        private void buttonImage_Click(object sender, EventArgs e)
        {
            // Starting number handed to the record selector; the chosen number comes back through
            // the out argument into the same variable.
            int nNo = 1;
            SlpErrCode retCode;
            if (SlpUtils.IsCPSWHO)
            {
                string sFile = string.Empty;
                using (OpenFileDialog theFileDialog = new OpenFileDialog())
                {
                    theFileDialog.Filter = ResourceManage.GetString("TitleNet4ImageFilter");
                    if (theFileDialog.ShowDialog() != DialogResult.OK)
                        return;
                    sFile = theFileDialog.FileName;
                }

                bool bChk = false;
                // Takes the second '|' section of the filter resource as the pattern list and
                // compares each ';'-separated pattern, with '*' removed, to the file's extension
                // ignoring case. For example a pattern "*.png" becomes ".png" and matches
                // "photo.PNG". A file whose extension is not listed is dropped without a message.
                foreach (string file in ResourceManage.GetString("TitleNet4ImageFilter").Split(new char[] { '|' })[1].Split(new char[] { ';' }))
                {
                    if (Path.GetExtension(sFile).ToUpper().Equals(file.Replace("*", "").ToUpper()))
                    {
                        bChk = true;
                        break;
                    }
                }
                if (!bChk) return;

                FileInfo fileInfo = new FileInfo(sFile);
                // Files of 0x6300000 bytes (103,809,024) or more are refused with a message before
                // anything already shown is touched.
                if (fileInfo.Length >= 0x6300000)
                {
                    MessageBox.Show(ResourceManage.GetString("SelectNet4ImageMaxSizeErr"), SlpApp.theApp.sSoftName);
                    return;
                }

                // The previous file image and its stream are released before new ones are made.
                // Tag is cleared so that a path is set again only once an image has actually been
                // produced.
                if (m_Image != null)
                {
                    m_Image.Dispose();
                }
                if (m_MemoryStream != null)
                {
                    m_MemoryStream.Dispose();
                }
                picImage.Tag = null;

                // The extension is compared without its dot, ignoring case. MP4 files are shown as
                // a thumbnail byte array built by CreateThumbnailDataNet4 rather than decoded
                // directly.
                if (Path.GetExtension(sFile).Substring(1).ToUpper() == "MP4")
                {
                    byte[] lstBytes = SlpUtils.CreateThumbnailDataNet4(sFile);
                    m_Image = SlpUtils.GetImageFromBytes(lstBytes);
                }
                else
                {
                    // The file is copied into a MemoryStream held in m_MemoryStream because an
                    // Image made by Image.FromStream needs its stream kept open for the image's
                    // lifetime, while the file itself is closed when the using block ends.
                    // SetLength sizes the stream first so GetBuffer offers room for the whole file
                    // in one Read.
                    using (FileStream filestreamPic = File.OpenRead(sFile))
                    {
                        m_MemoryStream = new MemoryStream();
                        m_MemoryStream.SetLength(filestreamPic.Length);
                        filestreamPic.Read(m_MemoryStream.GetBuffer(), 0, (int)filestreamPic.Length);
                        m_MemoryStream.Flush();
                        m_Image = Image.FromStream(m_MemoryStream);
                    }
                }

                this.picImage.Image = m_Image;
                if (m_Image != null)
                {
                    // An image larger than the picture box in either direction is shown with Zoom
                    // to fit; otherwise it is centred at its own size. For example 800x600 in a
                    // 400x300 box zooms, while 200x100 is centred.
                    if ((m_Image.Width > this.picImage.Width) || (m_Image.Height > this.picImage.Height))
                        this.picImage.SizeMode = PictureBoxSizeMode.Zoom;
                    else
                        this.picImage.SizeMode = PictureBoxSizeMode.CenterImage;
                    // Only a successfully loaded image leaves its path in Tag and marks the form
                    // as modified, so a failed load gives the save methods nothing to store.
                    picImage.Tag = sFile;
                    m_bIsOtherModified = true;
                }
            }
            else
            {
                // Display indexes 0 to 4 each select a different table. Any return other than
                // ERR_OK leaves the number field and the picture unchanged. With any other index
                // no selector is shown and record 1 is passed on.
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 0)
                {
                    retCode = ClientUtils.SelectRecNoFromTable(this.m_SlpClient, SlpDataTableId.SLP_TI_SYM, nNo, out nNo);
                    if (retCode != SlpErrCode.ERR_OK)
                        return;
                }
                else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 1)
                {
                    retCode = ClientUtils.SelectRecNoFromTable(this.m_SlpClient, SlpDataTableId.SLP_TI_IMG, nNo, out nNo);
                    if (retCode != SlpErrCode.ERR_OK)
                        return;
                }
                else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 2)
                {
                    retCode = ClientUtils.SelectRecNoFromTable(this.m_SlpClient, SlpDataTableId.SLP_TI_BC4_IMAGE, nNo, out nNo);
                    if (retCode != SlpErrCode.ERR_OK)
                        return;
                }
                else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 3)
                {
                    retCode = ClientUtils.SelectRecNoFromTable(this.m_SlpClient, SlpDataTableId.SLP_TI_U08, nNo, out nNo);
                    if (retCode != SlpErrCode.ERR_OK)
                        return;
                }
                else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 4)
                {
                    retCode = ClientUtils.SelectRecNoFromTable(this.m_SlpClient, SlpDataTableId.SLP_TI_U10_IMAGE, nNo, out nNo);
                    if (retCode != SlpErrCode.ERR_OK)
                        return;
                }

                numTextImageNo.NumValue = nNo;
                this.SetImage(nNo);
            }
        }

        /// <summary>
        /// Finds record nImageNo in the table chosen by the display index by scanning every row for
        /// a match in column 0, then shows the bytes of column 4. For indexes 2, 3 and 4 the
        /// picture is also dropped unless the file named "&lt;number&gt;.&lt;column 3&gt;" exists
        /// for that target. Tag is cleared at the end, so the save methods do nothing for an image
        /// taken from a table.
        /// </summary>
        private void SetImage(int nImageNo)
        {
            // 設定機能「画像」が有効な場合のみ処理を行う
            if (!SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(19))
                return;

            ArrayList aRec = null;
            Image theImage = null;

            // 画像を選択画面の表示設定が「記号画像」の場合
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 0)
                m_SlpClient.GetAllRecords(SlpDataTableId.SLP_TI_SYM, null, out aRec);
            // 画像を選択画面の表示設定が「BMPファイル登録(常設)」の場合
            else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 1)
                m_SlpClient.GetAllRecords(SlpDataTableId.SLP_TI_IMG, null, out aRec);
            // 画像を選択画面の表示設定が「BMPファイル登録(CPS-WHO)」の場合
            else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 2)
                m_SlpClient.GetAllRecords(SlpDataTableId.SLP_TI_BC4_IMAGE, null, out aRec);
            // 画像を選択画面の表示設定が「UNI8画像」の場合
            else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 3)
                m_SlpClient.GetAllRecords(SlpDataTableId.SLP_TI_U08, null, out aRec);
            // 画像を選択画面の表示設定が「UNI10画像」の場合
            else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 4)
                m_SlpClient.GetAllRecords(SlpDataTableId.SLP_TI_U10_IMAGE, null, out aRec);

            // The scan stops at the first row whose column 0 equals nImageNo. If no row matches,
            // theImage stays null and the picture box is emptied.
            foreach (ArrayList aRow in aRec)
            {
                // CPS-WHO画像の場合
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 2)
                {
                    // 「画像NO」列の値が「nImageNo」ではない場合
                    if(Convert.ToInt32(aRow[0])!= nImageNo)
                        continue;
                    //Net4Imageファイル名を作成
                    string strFileName = nImageNo.ToString() + '.' + aRow[3].ToString();

                    // A DBNull binary column means the record holds no image: the number field is
                    // reset to 0, a message is shown, and the loop ends with theImage still null.
                    if (aRow[4] is System.DBNull)
                    {
                        numTextImageNo.NumValue = 0;
                        MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."),
                                    SlpApp.theApp.sSoftName);
                        break;
                    }
                    // Net4の対応不可のBMPファイル
                    theImage = SlpUtils.GetImageFromBytes((byte[])aRow[4]);
                    // The name is the image number plus column 3, so image 12 with extension "bmp"
                    // gives "12.bmp". If that file is absent, the picture is cleared even though
                    // the database has bytes for it.
                    if (!ClientUtils.ExistsNet4ImageFile(strFileName))
                        theImage = null;
                    break;
                }
                // UNI8画像の場合
                else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 3)
                {
                    // 「画像NO」列の値が「nImageNo」ではない場合
                    if (Convert.ToInt32(aRow[0]) != nImageNo)
                        continue;
                    //UNI8ファイル名を作成
                    string strFileName = nImageNo.ToString() + '.' + aRow[3].ToString();

                    // A DBNull binary column is handled the same way as in the CPS-WHO case.
                    if (aRow[4] is System.DBNull)
                    {
                        numTextImageNo.NumValue = 0;
                        MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."),
                                    SlpApp.theApp.sSoftName);
                        break;
                    }
                    // UNI8の対応不可のBMPファイル
                    theImage = SlpUtils.GetImageFromBytes((byte[])aRow[4]);
                    // Same file check as the CPS-WHO case, but against the UNI8 image location.
                    if (!ClientUtils.ExistsUni8ImageFile(strFileName))
                        theImage = null;
                    break;
                }
                // UNI10画像の場合
                else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDisPlayImageIndex == 4)
                {
                    // 「画像NO」列の値が「nImageNo」ではない場合
                    if (Convert.ToInt32(aRow[0]) != nImageNo)
                        continue;
                    //UNIK10ファイル名を作成
                    string strFileName = nImageNo.ToString() + '.' + aRow[3].ToString();

                    // A DBNull binary column is handled the same way as in the CPS-WHO case.
                    if (aRow[4] is System.DBNull)
                    {
                        numTextImageNo.NumValue = 0;
                        MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."),
                                    SlpApp.theApp.sSoftName);
                        break;
                    }
                    // UNIK10の対応不可のBMPファイル
                    theImage = SlpUtils.GetImageFromBytes((byte[])aRow[4]);
                    // Same file check as the CPS-WHO case, but against the UNI10 image location.
                    if (!ClientUtils.ExistsUni10ImageFile(strFileName))
                        theImage = null;
                    break;
                }
                // 全て画像の場合
                else
                {
                    // 「画像NO」列の値が「nImageNo」ではない場合
                    if (Convert.ToInt32(aRow[0]) != nImageNo)
                        continue;

                    // Indexes 0 and 1 need only the stored bytes; no image file is looked for.
                    if (aRow[4] is System.DBNull)
                    {
                        numTextImageNo.NumValue = 0;
                        MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."),
                                    SlpApp.theApp.sSoftName);
                        break;
                    }
                    theImage = SlpUtils.GetImageFromBytes((byte[])aRow[4]);
                    break;
                }
            }

            this.picImage.Image = theImage;
            if (theImage != null)
            {
                // Uses the same Zoom-or-centre choice as for a file picked from disk.
                if ((theImage.Width > this.picImage.Width) || (theImage.Height > this.picImage.Height))
                    this.picImage.SizeMode = PictureBoxSizeMode.Zoom;
                else
                    this.picImage.SizeMode = PictureBoxSizeMode.CenterImage;
            }
            picImage.Tag = null;
        }

        /// <summary>
        /// Clears the number field and the picture and marks Tag "Delete". SaveNet4Image and
        /// SaveUni8Image read that as a request to remove the row and file for the image number
        /// they are given.
        /// </summary>
        private void buttonDeleteImage_Click(object sender, EventArgs e)
        {
            this.numTextImageNo.NumValue = 0;
            this.picImage.Image = null;
            if (m_Image != null)
            {
                m_Image.Dispose();
            }
            if (m_MemoryStream != null)
            {
                m_MemoryStream.Dispose();
            }
            picImage.Tag = "Delete";
            m_bIsOtherModified = true;
        }

        /// <summary>
        /// m_bIsClosing blocks re-entry while the save prompt or the scale transfer is running.
        /// When m_bCheckModified is false and SaveIfModified returns false, the close is cancelled
        /// and the flag is reset so that a later attempt runs again.
        /// </summary>
        private void EditPlu_Closing(object sender, CancelEventArgs e)
        {
            if (this.m_bIsClosing)
                return;
            this.m_bIsClosing = true;

            if (!this.m_bCheckModified && !SaveIfModified())
            {
                e.Cancel = true;
                this.m_bIsClosing = false;
            }

            // Only preset keyboards whose key tables were edited in this form are stored in the
            // dictionary, so an empty dictionary skips all writing and transfer.
            if(m_dicPresetKeyDataTableList.Count > 0)
            {
                //ボタン操作不可
                btnControl();
                // btnControl is called once before the try and once in finally, so the second call
                // is reached even when writing or transfer throws.
                try
                {
                    foreach (KeyValuePair<int, DataTable> valuepair in m_dicPresetKeyDataTableList)
                    {
                        //PresetKeyMasterに書込
                        this.m_tablePresetKey.UpdateChildRows(valuepair.Key, valuepair.Value);
                    }

                    //システム設定オブジェクト取得
                    object theSetup;
                    // The general setup object is cast to SlpScaleSettings below to reach the list
                    // of scale definitions.
                    this.m_SlpClient.GetSetupObject(SlpSetupType.SLP_TYPE_GENERAL, false, out theSetup);

                    //キー配置情報更新
                    foreach (KeyValuePair<int, int> valuepair in m_ModifiedPresetInfoList)
                    {
                        // Each entry pairs a preset number with a key number. Only scales assigned
                        // to this database, of the five WM4000-family models, and with a keyboard
                        // id equal to the preset receive the change.
                        int nModifiedPreset = valuepair.Key;
                        int nModifiedKeyNo = valuepair.Value;

                        //転送先スケール
                        ArrayList ScaleList = new ArrayList();

                        //キー配置の変更に対応したスケールを抽出
                        foreach (SlpScaleDef theScaleDef in ((SlpScaleSettings)theSetup).m_aScaleDefs)
                        {
                            //接続先スケールかどうか
                            if (!m_SlpClient.IsScaleAssignedToDb(theScaleDef.m_nId))
                                continue;

                            //対応スケール
                            if ((theScaleDef.m_nModel == SlpScaleModel.SLP_MODEL_WM4200) ||
                                (theScaleDef.m_nModel == SlpScaleModel.SLP_MODEL_WM4000) ||
                                (theScaleDef.m_nModel == SlpScaleModel.SLP_MODEL_WM4600) ||
                                (theScaleDef.m_nModel == SlpScaleModel.SLP_MODEL_WM4600V2) ||
                                (theScaleDef.m_nModel == SlpScaleModel.SLP_MODEL_WM4000KR))
                            {
                                //キーボードItemが一致
                                if (theScaleDef.m_nKeyboardId == nModifiedPreset)
                                {
                                    //転送先スケールに追加
                                    ScaleList.Add(theScaleDef.m_nId);
                                }
                            }
                        }

                        //変更対象がある場合のみ
                        if (ScaleList.Count > 0)
                        {
                            //スケール削除
                            int nCommErr;
                            // The preset is passed as both range start and end, so only that
                            // preset's key record is removed and then sent again with the new
                            // layout.
                            this.m_SlpClient.DeleteOnScale(ScaleList, SlpDataTableId.SLP_TI_KEYPS, nModifiedPreset, nModifiedPreset, nModifiedKeyNo, out nCommErr);
                            //スケールに転送
                            this.m_SlpClient.SendToScale(ScaleList, SlpDataTableId.SLP_TI_KEYPS, nModifiedPreset, nModifiedPreset, nModifiedKeyNo, out nCommErr);
                        }
                    }
                }
                catch (Exception theException)
                {
                    // Any failure while writing or sending is logged and reported to the user as
                    // ERR_UNKNOWN.
                    SlpClient.m_EventLog.LogException(theException);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
                }
                finally
                {
                    //操作可
                    btnControl();
                }
            }
        }

        private void buttonCharacterMap_Click(object sender, EventArgs e)
        {
            // Opens the Windows Character Map through WinExec with show flag 1.
            WinExec("charmap.exe", 1);
        }

        private void descTextBox1_UpdateDescText(object sender, EventArgs e)
        {
            // Both description editors recount the remaining characters on every change of the
            // text.
            this.RefreshCharRemaining();
        }

        private void descTextCtrlBar1_UpdateDescText(object sender, EventArgs e)
        {
            this.RefreshCharRemaining();
        }

        /// <summary>
        /// Each scale model present in setup measures the text with its own length rule and
        /// encoding and is compared against its own limit. CalcMinCharRemaining keeps the smallest
        /// remainder across all of them. If no listed model exists, 99999999 is displayed.
        /// </summary>
        private void RefreshCharRemaining()
        {
            Encoding theEncoding = SlpDescTextUtils.GetEncoding(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion);
            // The plain character count is only a starting value; every model block below
            // overwrites it with that model's measured length.
            int nDescTextLength = this.descTextBox1.DescText.Length;
            int nMaxLength = 0;
            int nRemainCnt = 99999999;
            // DP6700 and DP6800 both use the DP6700 measure, with a limit of 150 when IsNzAust and
            // 1000 otherwise.
            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_DP6700) || (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_DP6800)))
            {
                nDescTextLength = SlpConvert.GetScaleDescTextLength(theEncoding, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_DP6700);
                if (SlpUtils.IsNzAust)
                    nMaxLength = 150;
                else
                    nMaxLength = 1000;
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }
            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_DP8600))
            {
                nDescTextLength = SlpConvert.GetScaleDescTextLength(theEncoding, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_DP8600);
                // DP8600 limit: 0x207 (519).
                nMaxLength = 0x207;
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }
            // ABN, ANY, and BC4000 under the United States version all share the ANY measure and a
            // limit of 0x7ff (2047). BC4000 under any other country version is handled further
            // down.
            if ((SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_ABN)) ||
                (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_ANY)) ||
                ((SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SLP_CV_UnitedStates) && SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_BC4000)))
            {
                nDescTextLength = SlpConvert.GetScaleDescTextLength(theEncoding, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_ANY);
                nMaxLength = 0x7ff;
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }
            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_GP))
            {
                nDescTextLength = SlpConvert.GetScaleDescTextLength(theEncoding, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_GP);
                nMaxLength = 0x800;
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }
            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_WM))
            {
                nDescTextLength = SlpConvert.GetScaleDescTextLength(theEncoding, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_WM);
                // Limit is 0x800 (2048) when IsWm4000 holds, otherwise 0x7fd (2045) for the
                // Swedish version, otherwise 0x401 (1025).
                if (SlpUtils.IsWm4000(SlpScaleModel.SLP_MODEL_WM))
                {
                    nMaxLength = 0x800;
                }
                else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SLP_CV_Swedish)
                {
                    nMaxLength = 0x7fd;
                }
                else
                {
                    nMaxLength = 0x401;
                }
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }
            if ((SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.SLP_CV_UnitedStates) && SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_BC4000))
            {
                nDescTextLength = SlpConvert.GetScaleDescTextLength(theEncoding, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_BC4000);
                // Long-PLU BC4000 countries get 0x800 (2048); the rest get 0x400 (1024).
                if (SlpApp.PluTable.IsLongPluBc4000Country() && SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_BC4000))
                {
                    nMaxLength = 0x800;
                }
                else
                {
                    nMaxLength = 0x400;
                }
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }
            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_SR2000))
            {
                nDescTextLength = SlpConvert.GetScaleDescTextLength(theEncoding, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_SR2000);
                // SR2000 gets 1024 when IsSr2000CT holds and 2048 otherwise.
                if (SlpUtils.IsSr2000CT())
                {
                    nMaxLength = 0x400;
                }
                else
                {
                    nMaxLength = 0x800;
                }
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }
            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_WM4000) || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_WM4200) || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_WM4600) || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_WM4600V2) || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_WM4000KR))
            {
                // The WM4000 family is always measured in UTF-8 instead of the country encoding,
                // against 0x1400 (5120).
                nDescTextLength = SlpConvert.GetScaleDescTextLength(Encoding.UTF8, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_WM4000);
                nMaxLength = 0x1400;
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }
            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_KG))
            {
                // KG is measured in the country encoding against 0x1400 (5120).
                nDescTextLength = SlpConvert.GetScaleDescTextLength(theEncoding, this.descTextBox1.DescText, SlpScaleModel.SLP_MODEL_KG);
                nMaxLength = 0x1400;
                CalcMinCharRemaining(nMaxLength, nDescTextLength, ref nRemainCnt);
            }

            // For example, with GP (2048) and DP8600 (519) both present and a text measuring 500
            // for each, GP leaves 1548, DP8600 lowers that to 19, and 19 is shown.
            labelCharRemaining.Text = nRemainCnt.ToString();
        }

        /// <summary>
        /// 最少残文字数チェック
        /// </summary>
        private void CalcMinCharRemaining(int nMaxLen, int nDescTextLen, ref int nRemainCnt)
        {
            // Once any model has reached 0 the result stays 0. A positive remainder replaces
            // nRemainCnt only if it is smaller. A text at or over a limit forces 0 rather than a
            // negative count, so a limit of 1024 with length 1030 gives 0.
            if (nRemainCnt == 0)
                return;


            if (nMaxLen - nDescTextLen > 0)
            {
                if (nRemainCnt > (nMaxLen - nDescTextLen))
                {
                    nRemainCnt = (nMaxLen - nDescTextLen);
                }
            }
            else
            {
                nRemainCnt = 0;
            }
        }

        private void buttonPreparation_Click(object sender, EventArgs e)
        {
            // Preparation and allergen editing need the PLU number of a saved record, so a new PLU
            // only gets a message.
            if (this.m_bIsNewPlu)
            {
                MessageBox.Show(ResourceManage.GetString("TitleNoPluData"),SlpApp.theApp.sSoftName);
                return;
            }
            this.DoPreparation();
        }

        private void buttonAllergen_Click(object sender, EventArgs e)
        {
            if (this.m_bIsNewPlu)
            {
                MessageBox.Show(ResourceManage.GetString("TitleNoPluData"), SlpApp.theApp.sSoftName);
                return;
            }

            this.DoAllergen();
        }

        /// <summary>
        /// Pushes panel edits into m_dataRow first so that column 0 yields the current PLU number.
        /// It then opens EditIngredNz on the preparation table with adding new entries disabled.
        /// Any exception is logged and reported as ERR_UNKNOWN.
        /// </summary>
        private void DoPreparation()
        {
            try
            {
                this.panelPlu.UpdateFieldValues();
                long nPluNo = this.m_tablePlus.GetLongValue(this.m_dataRow, 0);

                using (EditIngredNz dialog = new EditIngredNz(SlpDataTableId.SLP_TI_PRP))
                {
                    dialog.m_bAllowNew = false;
                    dialog.m_nCurrentPluNo = nPluNo;
                    dialog.m_tableMsg = this.m_SlpClient.GetTable(SlpDataTableId.SLP_TI_PRP);
                    dialog.m_aPluSummary = this.m_aPluSummary;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                SlpClient.m_EventLog.LogException(exception);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
            }
        }

        /// <summary>
        /// Works the same way as DoPreparation, but on the allergen table.
        /// </summary>
        private void DoAllergen()
        {
            try
            {
                this.panelPlu.UpdateFieldValues();
                long nPluNo = this.m_tablePlus.GetLongValue(this.m_dataRow, 0);

                using (EditIngredNz dialog = new EditIngredNz(SlpDataTableId.SLP_TI_ALG))
                {
                    dialog.m_bAllowNew = false;
                    dialog.m_nCurrentPluNo = nPluNo;
                    dialog.m_tableMsg = this.m_SlpClient.GetTable(SlpDataTableId.SLP_TI_ALG);
                    dialog.m_aPluSummary = this.m_aPluSummary;
                    dialog.m_SlpClient = m_SlpClient;
                    dialog.ShowDialog();
                }
            }
            catch (Exception exception)
            {
                SlpClient.m_EventLog.LogException(exception);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNKNOWN);
            }
        }

        /// <summary>
        /// Acts only when IsCPSWHO is set and picImage.Tag holds something. "Delete" removes the
        /// row for nImageNo and, if that succeeds, its image file. Any other Tag is a file path:
        /// its thumbnail, name and extension go into a new or existing row, and after a successful
        /// table update the whole original file is saved under the image number. Returns ERR_OK
        /// when there is nothing to do, otherwise the code from the table call.
        /// </summary>
        private SlpErrCode SaveNet4Image(long nImageNo)
        {
            SlpErrCode retCode = SlpErrCode.ERR_OK;
            if (SlpUtils.IsCPSWHO && picImage.Tag != null)
            {
                // BMPテーブル更新
                SlpDbTable tableBMP = this.m_SlpClient.GetTable(SlpDataTableId.SLP_TI_BC4_IMAGE);
                DataTable dataTable = null;
                retCode = tableBMP.Get(out dataTable);
                if (retCode != SlpErrCode.ERR_OK)
                    return retCode;
                // The existing row for this image number decides between update and insert, and,
                // for a deletion, whether anything is removed at all.
                DataRow[] findRows = dataTable.Select(string.Format("{0} = {1}", "ImageNo", nImageNo));

                // テーブル更新
                if (picImage.Tag.ToString() == "Delete")  // 削除
                {
                    // Deleting an image number that has no row changes nothing and returns ERR_OK.
                    if (findRows.Length != 0)
                    {
                        // ログ記録
                        m_SlpClient.LogDeletion(tableBMP, nImageNo, nImageNo);

                        //データベースを削除
                        retCode = tableBMP.Delete(nImageNo);
                        if (retCode == SlpErrCode.ERR_OK)
                        {
                            // 画像ファイルを削除
                            ClientUtils.DeleteNet4Image(nImageNo);
                        }
                    }
                }
                else   // 新規か編集
                {
                    string strFile = picImage.Tag.ToString();
                    // The extension is taken without its dot, so "b.png" gives "png". It is stored
                    // in column 3, which lets SetImage later rebuild the file name as
                    // "<number>.png".
                    string strExtension = Path.GetExtension(strFile).Substring(1);
                    DataRow aRow = dataTable.NewRow();
                    tableBMP.SetDefaults(aRow, nImageNo);
                    //キー(画像No:ファイル名)
                    tableBMP.SetValue(aRow, 1, string.Format("{0}:{1}", nImageNo.ToString(), Path.GetFileName(strFile)));
                    // 拡張子
                    tableBMP.SetValue(aRow, 3, strExtension);
                    //バイナリ(常設)
                    tableBMP.SetValue(aRow, 4, SlpUtils.CreateThumbnailDataNet4(strFile));
                    // When a row already exists, it is combined with the new row through
                    // CopyRowValues and logged as an update. Otherwise the new row is inserted and
                    // logged as an addition.
                    if (findRows.Length != 0)
                    {
                        tableBMP.CopyRowValues(findRows[0], aRow);
                        m_SlpClient.LogUpdate(tableBMP, nImageNo);
                    }
                    else
                    {
                        //テーブルに行を挿入
                        dataTable.Rows.Add(aRow);
                        m_SlpClient.LogAddition(tableBMP, nImageNo);
                    }
                    //データベースを更新
                    retCode = tableBMP.Update(dataTable);

                    // CPS-WHO画像ファイル保存
                    if (retCode == SlpErrCode.ERR_OK)
                    {
                        // 転送先画像の作成
                        MemoryStream memoryStreamPic = new MemoryStream();
                        // The bytes of the original file, not the thumbnail stored in the table,
                        // are what ClientUtils.SaveNet4Image receives.
                        using (FileStream filestreamPic = File.OpenRead(strFile))
                        {
                            memoryStreamPic.SetLength(filestreamPic.Length);
                            filestreamPic.Read(memoryStreamPic.GetBuffer(), 0, (int)filestreamPic.Length);
                            memoryStreamPic.Flush();
                        }

                        // Net4画像ファイルを保存
                        ClientUtils.SaveNet4Image(memoryStreamPic.GetBuffer(), nImageNo, strExtension);
                    }
                }
            }
            return retCode;
        }

        /// <summary>
        /// Follows the same flow as SaveNet4Image, with the same IsCPSWHO and Tag conditions, but
        /// uses the UNI8 table, CreateThumbnailDataUni8, and the UNI8 file helpers.
        /// </summary>
        private SlpErrCode SaveUni8Image(long nImageNo)
        {
            SlpErrCode retCode = SlpErrCode.ERR_OK;
            if (SlpUtils.IsCPSWHO && picImage.Tag != null)
            {
                // BMPテーブル更新
                SlpDbTable tableBMP = this.m_SlpClient.GetTable(SlpDataTableId.SLP_TI_U08);
                DataTable dataTable = null;
                retCode = tableBMP.Get(out dataTable);
                if (retCode != SlpErrCode.ERR_OK)
                    return retCode;
                DataRow[] findRows = dataTable.Select(string.Format("{0} = {1}", "ImageNo", nImageNo));

                // テーブル更新
                if (picImage.Tag.ToString() == "Delete")  // 削除
                {
                    // As in SaveNet4Image, the file is deleted only after the row deletion returns
                    // ERR_OK.
                    if (findRows.Length != 0)
                    {
                        // ログ記録
                        m_SlpClient.LogDeletion(tableBMP, nImageNo, nImageNo);

                        //データベースを削除
                        retCode = tableBMP.Delete(nImageNo);
                        if (retCode == SlpErrCode.ERR_OK)
                        {
                            // 画像ファイルを削除
                            ClientUtils.DeleteUni8Image(nImageNo);
                        }
                    }
                }
                else   // 新規か編集
                {
                    string strFile = picImage.Tag.ToString();
                    // The extension without its dot goes into column 3, which SetImage uses for
                    // the UNI8 file-existence check.
                    string strExtension = Path.GetExtension(strFile).Substring(1);
                    DataRow aRow = dataTable.NewRow();
                    tableBMP.SetDefaults(aRow, nImageNo);
                    //キー(画像No:ファイル名)
                    tableBMP.SetValue(aRow, 1, string.Format("{0}:{1}", nImageNo.ToString(), Path.GetFileName(strFile)));
                    // 拡張子
                    tableBMP.SetValue(aRow, 3, strExtension);
                    //バイナリ(常設)
                    tableBMP.SetValue(aRow, 4, SlpUtils.CreateThumbnailDataUni8(strFile));
                    if (findRows.Length != 0)
                    {
                        tableBMP.CopyRowValues(findRows[0], aRow);
                        m_SlpClient.LogUpdate(tableBMP, nImageNo);
                    }
                    else
                    {
                        //テーブルに行を挿入
                        dataTable.Rows.Add(aRow);
                        m_SlpClient.LogAddition(tableBMP, nImageNo);
                    }
                    //データベースを更新
                    retCode = tableBMP.Update(dataTable);

                    // UNI8画像ファイル保存
                    if (retCode == SlpErrCode.ERR_OK)
                    {
                        // 転送先画像の作成
                        MemoryStream memoryStreamPic = new MemoryStream();
                        // The whole original file, not the UNI8 thumbnail kept in the table, is
                        // what ClientUtils.SaveUni8Image receives.
                        using (FileStream filestreamPic = File.OpenRead(strFile))
                        {
                            memoryStreamPic.SetLength(filestreamPic.Length);
                            filestreamPic.Read(memoryStreamPic.GetBuffer(), 0, (int)filestreamPic.Length);
                            memoryStreamPic.Flush();
                        }

                        // UNI8画像ファイルを保存
                        ClientUtils.SaveUni8Image(memoryStreamPic.GetBuffer(), nImageNo, strExtension);
                    }
                }
            }
            return retCode;
        }
    }
}
