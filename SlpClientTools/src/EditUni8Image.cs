/*
 * Shows one stored Uni8 entry for viewing and editing: a still image in a picture box when
 * m_nImageType is 0, otherwise a media file played in a Windows Media Player control created at
 * load time. The caller fills the public fields (table, row, file name, add-new flag) before
 * showing the form. Load fills the controls from row columns 0 (number), 1 (name) and 3
 * (extension), and Shown closes the form if nothing could be displayed. Save writes the edited
 * values back into the same DataRow; the caller reads DialogResult, bIsCancel and IsFormClosed
 * afterwards.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using AxWMPLib;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditUni8Image : FormEx
    {
        /// <summary>
        /// Zero selects still-image display; any other value selects media playback through Windows
        /// Media Player.
        /// </summary>
        public int m_nImageType = 0;
        /// <summary>
        /// Local file to show and to build thumbnail data from; when empty on an existing row, the
        /// data is fetched by image number and extension instead.
        /// </summary>
        public string m_sFileName = "";
        public SlpClient m_SlpClient = null;
        public SlpDbTable m_tableImage = null;
        public DataRow m_dataRow = null;
        public bool m_bIsAddNew = false;
        public bool bIsCancel = false;
        /// <summary>
        /// Set by the number and name change handlers; only consulted by Back on an existing row to
        /// decide whether to ask about saving.
        /// </summary>
        private bool m_bModify = false;
        /// <summary>
        /// Cleared when the player control cannot be created; every later use of
        /// axWindowsMediaPlayer1 is guarded by it.
        /// </summary>
        private bool m_bAvailableWMP = true;

        private bool m_bIsFormClosed = false;
        public bool IsFormClosed { get { return m_bIsFormClosed; } }
        /// <summary>
        /// Kept as a field because an Image made by Image.FromStream needs its stream to stay open
        /// for the image's lifetime; both are released in FormClosed.
        /// </summary>
        private MemoryStream m_MemoryStream = null;
        private Image m_Image = null;
        /// <summary>
        /// Created in Load rather than in the designer code, so a missing COM component can be
        /// caught there instead of failing InitializeComponent.
        /// </summary>
        private AxWindowsMediaPlayer axWindowsMediaPlayer1 = null;

        public EditUni8Image()
        {
            InitializeComponent();
            ResourceManage.ChangeControlText(Controls);
        }

        private void EditUni8Image_Load(object sender, EventArgs e)
        {
            try
            {
                axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
                axWindowsMediaPlayer1.Enabled = true;
                axWindowsMediaPlayer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
                axWindowsMediaPlayer1.Location = new System.Drawing.Point(284, 95);
                axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
                axWindowsMediaPlayer1.Size = new System.Drawing.Size(357, 269);
                axWindowsMediaPlayer1.TabIndex = 18;
                axWindowsMediaPlayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer1_PlayStateChange);
                this.panelmain.Controls.Add(axWindowsMediaPlayer1);
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                // Windows Media Playerがインストールされていない場合
                m_bAvailableWMP = false;
                // If the constructor itself threw, the field is still null and nothing was added
                // to the panel.
                if (panelmain.Controls.Contains(axWindowsMediaPlayer1))
                {
                    panelmain.Controls.Remove(axWindowsMediaPlayer1);
                }
                if (axWindowsMediaPlayer1 != null)
                {
                    axWindowsMediaPlayer1.Dispose();
                }
            }

            // Setting the name text fires TextChanged and marks the form modified, which is why
            // m_bModify is reset at the end of Load.
            numTextImageNo.NumValue = m_tableImage.GetNumericValue(m_dataRow, 0);
            textBoxName.Text = m_tableImage.GetStringValue(m_dataRow, 1);

            if (m_nImageType == 0)
            {
                if (m_bAvailableWMP)
                {
                    axWindowsMediaPlayer1.Visible = false;
                }

                pictureBoxImage.Visible = true;
                pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
                pictureBoxImage.Size = new Size(panelmain.Width - 10, panelmain.Height - 10);
                pictureBoxImage.Location = new Point(2, 2);
                
                string sImageInfo = string.Empty;
                string sFilePath = string.Empty;
                // Existing row with no local file: the stored data is looked up by a path built
                // from number and extension, e.g. image 12 with extension "png" gives "12.png".
                if (m_sFileName == "" && !m_bIsAddNew)
                {
                    int nImageNo = m_tableImage.GetNumericValue(m_dataRow, 0);
                    string sFileExt = m_tableImage.GetStringValue(m_dataRow, 3);
                    sFilePath = nImageNo.ToString() + "." + sFileExt;
                    sImageInfo = ClientUtils.GetUni8ImageInfo(sFilePath, true);
                    m_MemoryStream = ClientUtils.GetUni8ImageStreamData(sFilePath);
                    if (m_MemoryStream == null)
                    {
                        MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), numTextImageNo.NumValue.ToString()), SlpApp.theApp.sSoftName);
                        // Leaving here skips the name prefill, Save enabling and the title suffix;
                        // Shown then finds no image and closes the form.
                        return;
                    }
                    m_Image = Image.FromStream(m_MemoryStream);
                }
                else
                {
                    sFilePath = m_sFileName;
                    sImageInfo = ClientUtils.GetUni8ImageInfoOfLocal(m_sFileName, true);
                    // 直指定で画像を開いているので、ファイルとて開く
                    using (FileStream fs = File.OpenRead(sFilePath))
                    {
                        m_MemoryStream = new MemoryStream();
                        m_MemoryStream.SetLength(fs.Length);
                        // Bytes are written straight into the stream's buffer, so its position
                        // stays at 0 and FromStream decodes from the start.
                        fs.Read(m_MemoryStream.GetBuffer(), 0, (int)fs.Length);
                        m_MemoryStream.Flush();
                        m_Image = Image.FromStream(m_MemoryStream);
                    }
                }

                if (m_Image != null)
                {
                    pictureBoxImage.Image = m_Image;
                    labelSize.Text = sImageInfo;
                }
            }
            else
            {
                // If the file is missing the URL stays empty, which Shown treats as no data.
                if (File.Exists(m_sFileName)) 
                {
                    pictureBoxImage.Visible = false;
                    // WMPのサイズは常にパネルと同じサイズにする。利用者にサイズの諸元を確認させるため
                    if (m_bAvailableWMP)
                    {
                        // Fills the panel minus a small margin, matching the picture box sizing
                        // used for still images.
                        axWindowsMediaPlayer1.Size = new Size(panelmain.Width - 10, panelmain.Height - 10);
                        axWindowsMediaPlayer1.Location = new Point(3, 3);

                        axWindowsMediaPlayer1.URL = m_sFileName;
                        axWindowsMediaPlayer1.settings.setMode("loop", true);
                    }
                }
            }

            if (m_bIsAddNew)
            {
                // New entries get a default name of number, colon and bare file name, e.g. 12 and
                // a path ending "logo.mp4" give "12:logo.mp4".
                textBoxName.Text = numTextImageNo.NumValue.ToString() + ":" + Path.GetFileName(m_sFileName);
            }

            // (ユーザ保存データ取得以外の場合は、常に保存ボタンOFFにしておく。)
            buttonOK.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.TableId_Unicode8Image) || m_bIsAddNew;

            // CPSWHOの場合は、編集禁止
            if (SlpUtils.IsCPSWHO)
            {
                numTextImageNo.Enabled = false;
                textBoxName.Enabled = false;
                buttonOK.Enabled = false;
            }

            Text = Text + " - " + m_SlpClient.GetDBName;

            // Discards the modified flag raised by filling the controls above, so only user edits
            // count.
            m_bModify = false;
        }
        
        private void EditUni8Image_FormClosed(object sender, FormClosedEventArgs e)
        {
            // PlayStateを変更してmimのプロセスをクリアー
            if (m_nImageType != 0 && m_bAvailableWMP)
            {
                // Clearing the URL before stopping releases the media file the player had open.
                axWindowsMediaPlayer1.URL = "";
                axWindowsMediaPlayer1.Ctlcontrols.stop();
            }
            if (m_MemoryStream != null)
            {
                m_MemoryStream.Close();
                m_MemoryStream.Dispose();
            }

            if (m_Image != null)
            {
                m_Image.Dispose();
            }
            // Exposed through IsFormClosed so the owner can tell the form has already gone away.
            m_bIsFormClosed = true;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // A new entry is not stored until saved, so Back always asks; an existing one asks
            // only after an edit.
            if (m_bIsAddNew)
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SetValues();
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // bIsCancel is set only on the paths that close without saving.
                    bIsCancel = true;
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            else
            {
                if (m_bModify)
                {
                    if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        SetValues();
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                    else
                    {
                        bIsCancel = true;
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                }
                else
                {
                    bIsCancel = true;
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SetValues();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SetValues()
        {
            // Row columns used here: 0 image number, 1 name, 3 extension (new entries only), 4
            // thumbnail data.
            m_tableImage.SetValue(m_dataRow, 0, numTextImageNo.NumValue);
            if (m_bIsAddNew)
            {
                // ファイルの拡張子を画像類別コードに設定
                string sFileExt = Path.GetExtension(m_sFileName);
                // "."を削除
                sFileExt = sFileExt.Substring(1);
                m_tableImage.SetValue(m_dataRow, 3, sFileExt);
            }
            m_tableImage.SetValue(m_dataRow, 1, textBoxName.Text);
            // Thumbnail data is rebuilt only when a local file was chosen; editing a stored entry
            // leaves column 4 as it was.
            if (m_sFileName != "") 
            {
                byte[] data = SlpUtils.CreateThumbnailDataUni8(m_sFileName);
                m_tableImage.SetValue(m_dataRow, 4, data);
            }
        }

        /// <summary>
        /// Runs after Load, so the checks here see what Load managed to set up and can close the
        /// form before the user works with it.
        /// </summary>
        private void EditUni8Image_Shown(object sender, EventArgs e)
        {
            // DBにMP4が格納されている場合で、Windows Media Playerのインストールされていない場合はエラーとして終了させる
            if (m_nImageType != 0 && !m_bAvailableWMP)
            {
                string sErrMsg = ResourceManage.GetString(ResourceManage.GetString("You can not display the MP4 file. Windows Media Player might not installed."));
                SlpApp.theApp.m_EventLog.LogError(string.Format("[EditUni8Image] {0}", sErrMsg));
                MessageBox.Show(sErrMsg, SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
                return;
            }
            // nullでもURLが""で！
            if (m_nImageType == 0 && pictureBoxImage.Image == null ||
                m_nImageType != 0 && string.IsNullOrEmpty(axWindowsMediaPlayer1.URL))
            {
                MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), numTextImageNo.NumValue.ToString()), SlpApp.theApp.sSoftName);
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
                return;
            }

            // For still images the player is hidden and its URL never set, so playback starts only
            // in media mode.
            if (m_bAvailableWMP && axWindowsMediaPlayer1.URL != "")
            {
                // "none" hides the play, pause and stop controls; looping was enabled in Load.
                axWindowsMediaPlayer1.uiMode = "none";  // コントローラー表示pause,play,stop等
                axWindowsMediaPlayer1.Ctlcontrols.play();
            }
        }

        private void axWindowsMediaPlayer1_PlayStateChange(object sender, _WMPOCXEvents_PlayStateChangeEvent e)
        {
            // The event can fire before any media is loaded, when there is no duration to read.
            if (axWindowsMediaPlayer1.currentMedia == null)
                return;
            int nDuration = Convert.ToInt32(axWindowsMediaPlayer1.currentMedia.duration);
            // A zero duration is skipped so the division below cannot divide by zero.
            if (nDuration > 0)
            {
                FileInfo fi = new FileInfo(m_sFileName);
                if (fi.Length > 0)
                {
                    // Kilobits per second from file size and whole-second duration with integer
                    // division, e.g. 5,000,000 bytes over 40 s gives 40,000,000 / 40 / 1000 = 1000
                    // kbps.
                    long nBitrate = fi.Length * 8 / nDuration / 1000;
                    // Reuses the Size caption and value labels to show the bit rate for media
                    // files.
                    label3.Text = "Bit Rate : ";
                    labelSize.Text = nBitrate.ToString() + " kbps";
                }
            }
        }

        private void numTextImageNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            m_bModify = true;
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            m_bModify = true;
        }
    }
}
