/*
 * Shows one image row's content and lets the user edit its number and name. The row is either a
 * still picture (m_nImageType 0) or a looping video played in a Windows Media Player control that
 * is built at run time. The caller sets the public fields before showing the form. Load fills the
 * controls and loads the content. Shown closes the dialog with Cancel when nothing can be
 * displayed. Save and Back write the edits into m_dataRow through SetValues and set DialogResult.
 * FormClosed releases the stream and image and sets IsFormClosed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Web;
using System.Runtime.InteropServices;

using Teltavik.Slp;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using WMPLib;	// add ms windows media player


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Uni10 画像・動画の編集画面です。
	/// </summary>
	public class EditUni10Image : Teltavik.Slp.UI.WinControls.FormEx
	{
		#region フィールド

		/// <summary>
		/// Any nonzero value takes the video branch in Load, Shown and FormClosed.
		/// </summary>
		public int						m_nImageType;	// 0=ＳＬＰ画面用画像，1=接客用動画
		public SlpClient				m_SlpClient;
		public SlpDbTable				m_tableImage;
		public DataRow					m_dataRow;
		/// <summary>
		/// A local path. When it is empty and m_bIsAddNew is false, the content is read from the
		/// database instead. It is also the source for the bit rate and the thumbnail.
		/// </summary>
		public string					m_sFileName = "";
		public bool						m_bIsAddNew;	// true=Add New , false=リスト編集
		public bool						bIsCancel=false;	//Add New を選択し、かつPreviewからキャンセル（閉じると）もう一度SelectFile を起動するため
		/// <summary>
		/// Load resets this at its end, because filling the text boxes fires the change handlers
		/// that set it.
		/// </summary>
		private bool					m_bModify=false;
		private bool					m_bIsFormClosed=false;

		/// <summary>
		/// Cleared when creating the player throws COMException. Player calls are guarded by this
		/// flag.
		/// </summary>
		private bool					m_bAvailableWMP = true;

		public bool IsFormClosed
		{
			get { return m_bIsFormClosed; }
		}
		#endregion

		#region コンポーネント デザイナ変数
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
		private System.ComponentModel.IContainer	components=null;
		private LabelTitleEx			labelSize;
		private LabelTitleEx			label3;
		private TextBox					textBoxName;
		private NumTextBoxCtrl			numTextImageNo;
		private LabelTitleEx			label1;
		private ButtonEx				buttonOK;
		private ButtonEx				buttonCancel;
		private LabelTitleEx			label2;
		private Panel					panelmain;
        private PictureBox              pictureBoxImage;
        /// <summary>
        /// Image.FromStream needs its stream to stay open for as long as the image is used, so both
        /// are kept as fields and released together in FormClosed.
        /// </summary>
        private System.IO.MemoryStream m_MemoryStream;
        private System.Drawing.Image m_Image;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public EditUni10Image()
		{
			InitializeComponent();
            ResourceManage.ChangeControlText(Controls);
        }

		/// <summary>
		/// コンポーネント使用前処理
		/// </summary>
		private void EditUni10Image_Load(object sender, System.EventArgs e)
		{
			#region		// Media Player 未インストールの場合はloadに失敗する
			// The player is created here rather than in InitializeComponent so that a missing
			// player component can be caught and the form can still work for still images.
			try
			{
				axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
				this.axWindowsMediaPlayer1.Enabled = true;
                this.axWindowsMediaPlayer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0F);
                this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(284, 95);
				this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
				this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(357, 269);
				this.axWindowsMediaPlayer1.TabIndex = 18;

				// The handler fills the bit rate label once media with a duration is loaded.
				axWindowsMediaPlayer1.PlayStateChange +=
				new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(axWindowsMediaPlayer1_PlayStateChange);

				panelmain.Controls.Add(axWindowsMediaPlayer1);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				m_bAvailableWMP = false;

				if (panelmain.Controls.Contains(axWindowsMediaPlayer1))
				{
					panelmain.Controls.Remove(axWindowsMediaPlayer1);
				}

				if (axWindowsMediaPlayer1 != null)
				{
					axWindowsMediaPlayer1.Dispose();
				}
			}
			#endregion

			numTextImageNo.NumValue = m_tableImage.GetNumericValue(m_dataRow, (int)Option.UNI10_IMAGE_ITEM.IMAGE_NO);
			textBoxName.Text = m_tableImage.GetStringValue(m_dataRow, (int)Option.UNI10_IMAGE_ITEM.NAME);

			if (m_nImageType == 0)
			{
				// display unicorn1.0 image
				if (m_bAvailableWMP)
				{
					axWindowsMediaPlayer1.Visible = false;
				}
				pictureBoxImage.Visible = true;
				pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
				// Stretches the picture box over the panel, less a 10-pixel margin, so CenterImage
				// centres the picture in the panel.
				pictureBoxImage.Size = new Size(panelmain.Width - 10, panelmain.Height - 10);
				pictureBoxImage.Location = new Point(2, 2);

				string info = string.Empty;
				string filename = string.Empty;

				// DB内のファイルを表示した場合
				if (m_sFileName == "" && !m_bIsAddNew)
				{
					// get database info
					int imageno = m_tableImage.GetNumericValue(m_dataRow, (int)Option.UNI10_IMAGE_ITEM.IMAGE_NO);
					string ext = m_tableImage.GetStringValue(m_dataRow, (int)Option.UNI10_IMAGE_ITEM.DATA_EXT);
					// For example, image number 12 with extension "jpg" gives "12.jpg".
					filename = imageno.ToString() + "." + ext;
					info = ClientUtils.GetUni10ImageInfo(filename, true);

					// stream取得
					m_MemoryStream = ClientUtils.GetUni10ImageStreamData(filename);
					// Returning here skips the rest of Load. Shown then finds the picture box
					// empty and closes the dialog with Cancel.
					if (m_MemoryStream == null)
					{
						MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), numTextImageNo.NumValue.ToString()), SlpApp.theApp.sSoftName);
						return;
					}

					m_Image = Image.FromStream(m_MemoryStream);
				}
				// ファイル選択ダイアログからファイルを選んで表示した場合
				else
				{
					filename = m_sFileName;
					info = ClientUtils.GetUni10ImageInfoOfLocal(m_sFileName, true);

					// The file is copied into memory so the file handle is released at the end of
					// the using block while the image keeps reading from the memory stream.
					using (FileStream fs = System.IO.File.OpenRead(filename))
					{
						m_MemoryStream = new System.IO.MemoryStream();
						// SetLength sizes the internal buffer, so GetBuffer returns an array large
						// enough for the whole file.
						m_MemoryStream.SetLength(fs.Length);
						fs.Read(m_MemoryStream.GetBuffer(), 0, (int)fs.Length);
						m_MemoryStream.Flush();

						m_Image = Image.FromStream(m_MemoryStream);
					}
				}

				if (m_Image != null)
				{
					pictureBoxImage.Image = m_Image;
					labelSize.Text = info;
				}
			}
			else
			{
				// モニタを表示した場合
				if (System.IO.File.Exists(m_sFileName))
				{
					pictureBoxImage.Visible = false;
					if (m_bAvailableWMP)
					{
						axWindowsMediaPlayer1.Size = new Size(panelmain.Width - 10, panelmain.Height - 10);
						axWindowsMediaPlayer1.Location = new Point(3, 3);
						axWindowsMediaPlayer1.URL = m_sFileName;
						axWindowsMediaPlayer1.settings.setMode("loop", true);
					}
				}
			}

			if(m_bIsAddNew)
			{
				// Default name for a new row. For example, number 5 and file "b.mp4" give
				// "5:b.mp4".
				textBoxName.Text = numTextImageNo.NumValue.ToString() + ":" + System.IO.Path.GetFileName(m_sFileName);
			}

			// Saving is allowed when the client supports updates to this table, or when adding a
			// new row.
			buttonOK.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.LCD_JPG_IMAGE) || m_bIsAddNew;

			// In this mode all editing controls are disabled, including Save.
			if (SlpUtils.IsCPSWHO)
			{
				numTextImageNo.Enabled = false;
				textBoxName.Enabled = false;
				buttonOK.Enabled = false;
			}

			this.Text += " - " + m_SlpClient.GetDBName;
			m_bModify = false;
		}

		/// <summary>
		/// ウィンドウがクローズされた後に行う処理
		/// </summary>
		private void EditUni10Image_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Clears the URL and stops playback so the video does not keep playing after the form
			// closes.
			if (m_nImageType != 0 && m_bAvailableWMP)
			{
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

			m_bIsFormClosed = true;
		}

		/// <summary>
		/// キャンセルボタンがクリックされた場合に行う処理
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// When adding, the user is always asked. Answering No marks the dialog as cancelled.
			if (m_bIsAddNew)
			{
				if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					SetValues();

					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				else
				{
					bIsCancel = true;
					this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
			}
			else
			{
				// When editing an existing row, the user is asked only if the number or name
				// changed.
				if (m_bModify)
				{
					if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						SetValues();

						this.DialogResult = DialogResult.OK;
						this.Close();

						// Without this return, the cancel path below would run after saving.
						return;
					}
				}

				bIsCancel = true;
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}

		/// <summary>
		/// 保存ボタンがクリックされた場合に行う処理
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// 値設定
			SetValues();

			// OKを返す
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// 画像情報を保存
		/// </summary>
		private void SetValues()
		{
			m_tableImage.SetValue(m_dataRow, (int)Option.UNI10_IMAGE_ITEM.IMAGE_NO, numTextImageNo.NumValue);
			
			if (m_bIsAddNew)
			{
				// For "movie.mp4", GetExtension gives ".mp4" and Substring(1) gives "mp4".
				string ext = System.IO.Path.GetExtension(m_sFileName);
				ext = ext.Substring(1);	// 拡張子の . を削除
				// 拡張子の保存
				m_tableImage.SetValue(m_dataRow, (int)Option.UNI10_IMAGE_ITEM.DATA_EXT, ext);
			}

			m_tableImage.SetValue(m_dataRow, (int)Option.UNI10_IMAGE_ITEM.NAME, textBoxName.Text);

			// A thumbnail is built only from a chosen local file. Rows shown from the database
			// keep their existing thumbnail.
			if (m_sFileName != "")
			{
				// サムネイル画像データを作成して保存
				byte[] thumbdata = SlpUtils.CreateThumbnailDataUni10(m_sFileName);
				m_tableImage.SetValue(m_dataRow, (int)Option.UNI10_IMAGE_ITEM.THUMBNAIL_DATA, thumbdata);
			}
		}

		/// <summary>
		/// ウィンドウが表示された場合に行う処理
		/// </summary>
		private void EditUni10Image_Shown(object sender, System.EventArgs e)
		{
			// The player could not be created, so a video cannot be shown. The error is logged and
			// reported, and the dialog closes with Cancel.
			if (m_nImageType != 0 && !m_bAvailableWMP)
			{
				string message = ResourceManage.GetString(ResourceManage.GetString("You can not display the MP4 file. Windows Media Player might not installed."));
				SlpApp.theApp.m_EventLog.LogError(string.Format("[EditUni10Image] {0}", message));

				MessageBox.Show(message, SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.Cancel;
				this.Close();
				return;
			}

			// Closes when Load produced no picture, or set no video URL because the file was
			// missing.
			if ((m_nImageType == 0 && pictureBoxImage.Image == null) ||
				(m_nImageType != 0 && string.IsNullOrEmpty(axWindowsMediaPlayer1.URL)))	//empty
			{
				MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), numTextImageNo.NumValue.ToString()), SlpApp.theApp.sSoftName);

				this.DialogResult = DialogResult.Cancel;
				this.Close();
				return;
			}

			// uiMode "none" hides the player's own controls before playback starts.
			if (m_bAvailableWMP && axWindowsMediaPlayer1.URL != "")
			{
				axWindowsMediaPlayer1.uiMode = "none";
				axWindowsMediaPlayer1.Ctlcontrols.play();
			}
		}

		#region WMPLib実装

		private void axWindowsMediaPlayer1_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
		{
			// 再生時間の長さを秒で表します。
			if (axWindowsMediaPlayer1.currentMedia == null)
				return;
			// Duration is in seconds, rounded to an int.
			int duration = Convert.ToInt32(axWindowsMediaPlayer1.currentMedia.duration);

			//Only in effective if the duration exceeds 0
			if (duration > 0)
			{
				System.IO.FileInfo file = new System.IO.FileInfo(m_sFileName);

				//Only in effective if the file size exceeds 0
				if (file.Length > 0)
				{
					//File size/playing time=bit rate.
					long bitrate = file.Length * 8 / duration / 1000;

					// For videos, the label that read "Size" is reused to show the bit rate.
					this.label3.Text = "Bit Rate : ";
					this.labelSize.Text = bitrate.ToString() + " kbps";
				}
			}
		}
		#endregion

		/// <summary>
		/// Any edit to the number marks the form as modified so Back will ask about saving.
		/// </summary>
		private void numTextImageNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
		{
			m_bModify = true;
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			m_bModify = true;
		}

		/// <summary>
		/// Only designer components are disposed here. The stream, image and player URL are handled
		/// in FormClosed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// Layout for the fixed controls. The media player is added in Load instead.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUni10Image));
			this.labelSize = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.numTextImageNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panelmain = new System.Windows.Forms.Panel();
			this.pictureBoxImage = new System.Windows.Forms.PictureBox();
			this.panelmain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
			this.SuspendLayout();
			// 
			// labelSize
			// 
			this.labelSize.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSize.Location = new System.Drawing.Point(84, 88);
			this.labelSize.Name = "labelSize";
			this.labelSize.Size = new System.Drawing.Size(238, 18);
			this.labelSize.TabIndex = 18;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(15, 88);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 18);
			this.label3.TabIndex = 17;
			this.label3.Text = "Size";
			// 
			// textBoxName
			// 
			this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxName.Location = new System.Drawing.Point(306, 59);
			this.textBoxName.MaxLength = 20;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(240, 21);
			this.textBoxName.TabIndex = 13;
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// numTextImageNo
			// 
			this.numTextImageNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextImageNo.Location = new System.Drawing.Point(82, 59);
			this.numTextImageNo.MaximumValue = 99999999;
			this.numTextImageNo.Name = "numTextImageNo";
			this.numTextImageNo.Size = new System.Drawing.Size(66, 21);
			this.numTextImageNo.TabIndex = 10;
			this.numTextImageNo.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextImageNo_ValueChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(15, 61);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(68, 19);
			this.label1.TabIndex = 12;
			this.label1.Text = "Image No.";
			// 
			// buttonOK
			// 
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(8, 5);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 14;
			this.buttonOK.Text = "&Save";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Back;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(686, 5);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "Back";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(234, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(68, 18);
			this.label2.TabIndex = 11;
			this.label2.Text = "Name";
			// 
			// panelmain
			// 
            this.panelmain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelmain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelmain.Controls.Add(this.pictureBoxImage);
            this.panelmain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelmain.Location = new System.Drawing.Point(18, 127);
			this.panelmain.Name = "panelmain";
			this.panelmain.Size = new System.Drawing.Size(717, 456);
			this.panelmain.TabIndex = 19;
			// 
			// pictureBoxImage
			// 
			this.pictureBoxImage.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBoxImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.pictureBoxImage.Location = new System.Drawing.Point(92, 47);
			this.pictureBoxImage.Name = "pictureBoxImage";
			this.pictureBoxImage.Size = new System.Drawing.Size(77, 62);
			this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxImage.TabIndex = 17;
			this.pictureBoxImage.TabStop = false;
			this.pictureBoxImage.Visible = false;
			// 
			// EditUni10Image
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(747, 599);
			this.Controls.Add(this.panelmain);
			this.Controls.Add(this.labelSize);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.numTextImageNo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditUni10Image";
			this.ShowInTaskbar = false;
			this.Text = "Edit Uni10 Image";
			this.Load += new System.EventHandler(this.EditUni10Image_Load);
			this.Shown += new System.EventHandler(this.EditUni10Image_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditUni10Image_FormClosed);
			this.panelmain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
