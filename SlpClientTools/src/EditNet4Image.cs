/*
 * Shows one row of an image table in a dialog so its number and name can be edited. The row holds
 * either a still image, read from remote storage by a "code.extension" key or from a local file,
 * or a looping media file played in a Windows Media Player control created at load time. Load
 * fills the fields from the DataRow, and Shown closes the dialog when nothing could be displayed.
 * Save, or Back with a confirmed save, writes the values back into that same DataRow through
 * SetValues. FormClosed stops playback and disposes the stream and image.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxWMPLib;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using WMPLib;

namespace Teltavik.Slp.SlpClientTools
{
	public class EditNet4Image : FormEx
	{
		private Label labelSize;
		private Label label3;
		/// <summary>
		/// Zero selects still-image mode; any other value selects media-player mode. Load, Shown
		/// and FormClosed all branch on this value.
		/// </summary>
		public int m_nImageType;
		private TextBox textBoxName;
		private NumTextBoxCtrl numTextImageNo;
		private Label label1;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;
		private Label label2;
		public SlpClient m_SlpClient;
		/// <summary>
		/// Row accessor for m_dataRow, used by column index: 0 feeds the number box, 1 the name
		/// box, 3 holds the file extension and 4 receives thumbnail bytes.
		/// </summary>
		public SlpDbTable m_tableImage;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DataRow m_dataRow;
		public bool m_bIsAddNew;

		/// <summary>
		/// Set to true only when Back closes the dialog without saving.
		/// </summary>
		public bool bIsCancel;
		/// <summary>
		/// Cleared at the end of Load and set by the change handlers, so the save prompt on Back
		/// reflects edits made after loading.
		/// </summary>
		bool m_bModify;
		private AxWindowsMediaPlayer axWindowsMediaPlayer1;
		private System.Windows.Forms.Panel panelmain;
		private System.Windows.Forms.PictureBox pictureBoxImage;
		private bool m_bIsFormClosed;
		public bool IsFormClosed
		{
			get
			{
				return m_bIsFormClosed;
			}
		}

		/// <summary>
		/// Local file path; when it is empty and the row is not new, the still image is fetched
		/// remotely instead.
		/// </summary>
		public string m_sFileName = "";
		/// <summary>
		/// Kept open for the form's lifetime, because an Image created by Image.FromStream needs
		/// its stream to stay open; it is released in FormClosed.
		/// </summary>
		MemoryStream m_MemoryStream;
		private System.Drawing.Image m_Image = null;
		/// <summary>
		/// Becomes false when the player control cannot be created, and every later use of the
		/// player checks it first.
		/// </summary>
		bool m_bAvailableWMP = true;

		public EditNet4Image()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
		}

		private void EditNet4Image_Load(object sender, System.EventArgs e)
		{

            try
            {
                // The control is built here rather than in InitializeComponent, so a COMException
                // from an unregistered player can be caught and the form still shows still images.
                this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
                this.axWindowsMediaPlayer1.Enabled = true;
                this.axWindowsMediaPlayer1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
                this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(284, 95);
                this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
                this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(357, 269);
                this.axWindowsMediaPlayer1.TabIndex = 18;
                this.axWindowsMediaPlayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.axWindowsMediaPlayer1_PlayStateChange);
                this.panelmain.Controls.Add(this.axWindowsMediaPlayer1);
            }
            catch (COMException)
            {
				m_bAvailableWMP = false;

                if (this.panelmain.Controls.Contains(this.axWindowsMediaPlayer1))
                {
                    this.panelmain.Controls.Remove(this.axWindowsMediaPlayer1);
                }
                if (this.axWindowsMediaPlayer1 != null)
                {
                    this.axWindowsMediaPlayer1.Dispose();
                }
            }

			numTextImageNo.NumValue = m_tableImage.GetNumericValue(m_dataRow, 0);

			textBoxName.Text = m_tableImage.GetStringValue(m_dataRow,1);		

			if(m_nImageType == 0)  //画像
			{
                if (m_bAvailableWMP)
                {
                    axWindowsMediaPlayer1.Visible = false;
                }
                pictureBoxImage.Visible = true;
                pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                pictureBoxImage.Size = new System.Drawing.Size(panelmain.Width - 10, panelmain.Height - 10);
                pictureBoxImage.Location = new System.Drawing.Point(2, 2);

                string sImageInfo = string.Empty;
                string sKeyValue = string.Empty;
                // Existing row with no new file: the key joins the code and the extension, e.g. 12
                // and "jpg" give "12.jpg".
                if (m_sFileName == "" && !m_bIsAddNew)
                {
                    int nImageCode           = m_tableImage.GetNumericValue(m_dataRow, 0);
                    string strExtension      = m_tableImage.GetStringValue(m_dataRow, 3);
                    sKeyValue                = nImageCode.ToString() + "." + strExtension;
                    sImageInfo               = ClientUtils.GetNet4ImageInfo(sKeyValue,true);
                    m_MemoryStream           = ClientUtils.GetNet4ImageStreamData(sKeyValue);
                    if (m_MemoryStream == null)
                    {
                        //No Image Data:
                        MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), numTextImageNo.NumValue.ToString()), SlpApp.theApp.sSoftName);
                        // Returning here skips the rest of Load, leaving pictureBoxImage empty, so
                        // Shown reports no data and closes the dialog.
                        return;
                    }

                  m_Image = Image.FromStream(m_MemoryStream);
                }
                else
                {
                    sKeyValue = m_sFileName;
                    sImageInfo = ClientUtils.GetNet4ImageInfoOfLocal(m_sFileName, true);

                    // SetLength sizes the stream's buffer and the file bytes are read straight
                    // into GetBuffer(); Position stays at 0, so FromStream decodes from the start.
                    using (FileStream fsImage = File.OpenRead(sKeyValue))
                    {
                        m_MemoryStream = new MemoryStream();
                        m_MemoryStream.SetLength(fsImage.Length);
                        fsImage.Read(m_MemoryStream.GetBuffer(), 0, (int)fsImage.Length);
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
				// Media is played only from an existing local file; otherwise URL stays empty and
				// Shown closes the dialog.
				if(File.Exists(m_sFileName))
				{
                    pictureBoxImage.Visible = false;
                    if (m_bAvailableWMP)
                    {
                        axWindowsMediaPlayer1.Size = new System.Drawing.Size(panelmain.Width - 10, panelmain.Height - 10);
                        axWindowsMediaPlayer1.Location = new System.Drawing.Point(3, 3);
                        axWindowsMediaPlayer1.URL = m_sFileName;
                        axWindowsMediaPlayer1.settings.setMode("loop", true);
                    }
				}
			}
			// New rows get a default name of number plus file name, e.g. 5 and "C:\a\clip.mp4"
			// give "5:clip.mp4".
			if(m_bIsAddNew)
				textBoxName.Text = numTextImageNo.NumValue.ToString()+ ":" + Path.GetFileName(m_sFileName);

			// Save is allowed when the client supports updates to the remote image table, or when
			// a new row is being added.
			buttonOK.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.RemoteImage) || m_bIsAddNew;
			// In this mode every editing control and Save are locked, overriding the line above.
			if(SlpUtils.IsCPSWHO)
			{
				numTextImageNo.Enabled = false;
				textBoxName.Enabled = false;
				buttonOK.Enabled = false;
			}

			this.Text = this.Text + " - " + m_SlpClient.GetDBName;

			// Reset last, because the programmatic assignments above can fire the change handlers.
			m_bModify = false;
		}

		private void EditNet4Image_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Clearing URL and stopping playback happen before the form goes away.
			if(m_nImageType != 0 && m_bAvailableWMP)
			{
                axWindowsMediaPlayer1.URL = "";
                axWindowsMediaPlayer1.Ctlcontrols.stop();
			}
			if(m_MemoryStream != null)
			{
				m_MemoryStream.Close();
				m_MemoryStream.Dispose();
			}
			if(m_Image!=null)
			{
				m_Image.Dispose();
			}
			m_bIsFormClosed = true;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// A new row always prompts to save, whether or not anything was edited.
			if(m_bIsAddNew)
			{
				if(MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName,MessageBoxButtons.YesNo)==DialogResult.Yes)
				{
					SetValues();
					DialogResult= DialogResult.OK;
					Close();
				}
				else
				{
					bIsCancel = true;
					DialogResult= DialogResult.Cancel;	
					Close();
				}
			}
			else
			{
				if(m_bModify )
				{
					if(MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName,MessageBoxButtons.YesNo)==DialogResult.Yes)
					{
						SetValues();
						DialogResult= DialogResult.OK;
						Close();
						return;
					}
				}
				bIsCancel = true;
				DialogResult= DialogResult.Cancel;	
				Close();
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			SetValues();
			DialogResult= DialogResult.OK;	
			Close();
		}

		private void SetValues()
		{
			m_tableImage.SetValue(m_dataRow, 0, numTextImageNo.NumValue);
			if(m_bIsAddNew)
			{
                // Stores the extension without its dot: "clip.mp4" gives ".mp4", then "mp4".
                m_tableImage.SetValue(m_dataRow, 3, Path.GetExtension(m_sFileName).Substring(1));
			}
			m_tableImage.SetValue(m_dataRow,1, textBoxName.Text);
			// A thumbnail is rebuilt only when a local file was chosen.
			if(m_sFileName != "")
			{
				byte[] data = SlpUtils.CreateThumbnailDataNet4(m_sFileName);
				m_tableImage.SetValue(m_dataRow, 4, data);
			}
		}

		private void EditNet4Image_Shown(object sender, System.EventArgs e)
		{
			// Media mode without a working player: log the message, show it and cancel.
			if(m_nImageType != 0 && !m_bAvailableWMP)
			{
				string sInfo = ResourceManage.GetString(ResourceManage.GetString("You can not display the MP4 file. Windows Media Player might not installed."));

				SlpApp.theApp.m_EventLog.LogError(string.Format("[EditNet4Image] {0}", sInfo));

                MessageBox.Show(sInfo, SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Error);

				DialogResult = DialogResult.Cancel;
				Close();

				return;
			}

			// && binds tighter than ||, so this reads as (image mode and no picture) or (media
			// mode and empty URL). The player is touched here only when media mode passed the
			// check above, which needs a working player.
			if(m_nImageType==0 && pictureBoxImage.Image==null
				|| (m_nImageType!=0 && string.IsNullOrEmpty(axWindowsMediaPlayer1.URL)))
			{
				//No Image Data:
				MessageBox.Show(string.Format(ResourceManage.GetString("No Image Data:"), numTextImageNo.NumValue.ToString()), SlpApp.theApp.sSoftName);
				DialogResult = DialogResult.Cancel;
				Close();
				return;
			}
			//Windows メディアプレイヤ
			if(m_bAvailableWMP)
			{
				if(axWindowsMediaPlayer1.URL != "")
				{
					// "none" hides the player's own controls before playback starts.
					axWindowsMediaPlayer1.uiMode = "none";	
					axWindowsMediaPlayer1.Ctlcontrols.play();
				}
			}
		}

		private void axWindowsMediaPlayer1_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
		{
			if(axWindowsMediaPlayer1.currentMedia == null)
				return;
			// Duration is in seconds, rounded to an int. Example: a 3,000,000-byte file lasting 60
			// s gives 24,000,000 bits / 60 / 1000 = 400 kbps, with integer division truncating.
			int nDuration = Convert.ToInt32(axWindowsMediaPlayer1.currentMedia.duration);
			if(nDuration > 0)
			{
				// m_sFileName is read here because media mode plays only local files.
				FileInfo file = new FileInfo(m_sFileName);
				if (file.Length > 0)
				{
					long rate =  (file.Length * 8) / (nDuration) / 1000;
					label3.Text = "Bit Rate : ";
					labelSize.Text = rate.ToString() + " kbps";
				}
			}
		}

		/// <summary>
		/// Any edit to the number marks the form as modified, which Back uses to decide whether to
		/// prompt.
		/// </summary>
		private void numTextImageNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
		{
			m_bModify = true;
		}

		/// <summary>
		/// Any edit to the name marks the form as modified in the same way.
		/// </summary>
		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			m_bModify = true;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the stream and image are freed in
			// FormClosed.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNet4Image));
            this.labelSize = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.numTextImageNo = new NumTextBoxCtrl();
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
            this.numTextImageNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(this.numTextImageNo_ValueChanged);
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
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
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
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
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
            // EditNet4Image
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
            this.Name = "EditNet4Image";
            this.ShowInTaskbar = false;
            this.Text = "Edit Net4 Image";
            this.Load += new System.EventHandler(this.EditNet4Image_Load);
            this.Shown += new System.EventHandler(this.EditNet4Image_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditNet4Image_FormClosed);
            this.panelmain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
