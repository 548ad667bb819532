using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits an image record (the key images and the SR images): its number and its name, with
	/// the picture shown. A new image comes from the file m_sFileName, whose bytes and key size
	/// (m_KeySize) are stored with it. The image is written into m_dataRow (a copy the caller
	/// stores after OK). The caller sets m_SlpClient, m_tableImage, m_dataRow, m_bIsAddNew,
	/// m_sFileName and m_KeySize; bIsCancel tells it the editor was left with Cancel.
	/// </summary>
	public class EditImage : FormEx
	{
		public SlpClient m_SlpClient;
		/// <summary>The image table</summary>
		public SlpDbTable m_tableImage;
		/// <summary>The image edited (a copy; the caller stores it)</summary>
		public DataRow m_dataRow;
		/// <summary>True when the image is new</summary>
		public bool m_bIsAddNew;
		/// <summary>File of a new image ("" when the stored picture is kept)</summary>
		public string m_sFileName = "";
		/// <summary>Key size of a new image</summary>
		public KeySize m_KeySize = KeySize.KEY_SMALL;
		/// <summary>True when the editor was left with Cancel</summary>
		public bool bIsCancel = false;

		/// <summary>Columns of an image: name, key size and picture (file bytes)</summary>
		private const int COL_NAME = 1;
		private const int COL_KEY_SIZE = 3;
		private const int COL_IMAGE = 4;

		private NumTextBoxCtrl numTextImageNo;
		private TextBox textBoxName;
		private LabelTitleEx labelSize;
		private PictureBox pictureBoxImage;
		private ButtonEx buttonOK;
		private Image m_Image = null;
		private bool m_bModify = false;
		private bool m_bIsFormClosed = false;

		public EditImage()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		/// <summary>True once the editor has closed</summary>
		public bool IsFormClosed
		{
			get { return m_bIsFormClosed; }
		}

		private void InitializeComponent()
		{
			this.numTextImageNo = new NumTextBoxCtrl();
			this.textBoxName = new TextBox();
			this.labelSize = new LabelTitleEx();
			this.pictureBoxImage = new PictureBox();
			this.buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddTitledBox(this, "Image No.", 100, this.numTextImageNo, 12, new Size(80, 22), 0);
			this.numTextImageNo.MinimumValue = 1;
			this.numTextImageNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(this.numTextImageNo_ValueChanged);
			DialogLayout.AddTitledBox(this, "TitleName", 100, this.textBoxName, 42, new Size(300, 21), 1);
			this.textBoxName.MaxLength = 40;
			this.textBoxName.TextChanged += new EventHandler(this.textBoxName_TextChanged);

			this.labelSize.Location = new Point(120, 70);
			this.labelSize.Size = new Size(300, 20);
			this.pictureBoxImage.BorderStyle = BorderStyle.FixedSingle;
			this.pictureBoxImage.Location = new Point(12, 95);
			this.pictureBoxImage.Size = new Size(408, 200);
			this.pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Location = new Point(240, 305);
			this.buttonOK.Size = new Size(85, 30);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "&OK";
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.Location = new Point(335, 305);
			buttonCancel.Size = new Size(85, 30);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = "&Cancel";
			buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

			this.AcceptButton = this.buttonOK;
			this.ClientSize = new Size(432, 347);
			this.Controls.Add(this.labelSize);
			this.Controls.Add(this.pictureBoxImage);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(buttonCancel);
			this.Name = "EditImage";
			DialogLayout.SetDialogFrame(this, "Image");
			this.Load += new EventHandler(this.EditImage_Load);
			this.FormClosed += new FormClosedEventHandler(this.EditImage_FormClosed);
			this.ResumeLayout(false);
		}

		private void EditImage_Load(object sender, EventArgs e)
		{
			Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)m_tableImage.m_nTableIdx) + " - " + m_SlpClient.GetDBName;
			numTextImageNo.MaximumValue = (int)Math.Min(int.MaxValue, m_tableImage.MaxRecNo);
			numTextImageNo.NumValue = m_tableImage.GetNumericValue(m_dataRow, 0);
			textBoxName.Text = m_tableImage.GetStringValue(m_dataRow, COL_NAME);

			// A new image shows its file, an existing one the picture stored.
			byte[] aBytes = m_sFileName != "" ? SlpUtils.GetByteFromFile(m_sFileName) : m_tableImage.GetBinValue(m_dataRow, COL_IMAGE);
			m_Image = SlpUtils.GetImageFromBytes(aBytes);
			if (m_Image != null)
			{
				pictureBoxImage.Image = m_Image;
				labelSize.Text = m_Image.Width.ToString() + "(W) x " + m_Image.Height.ToString() + "(H) dots - "
					+ ((aBytes.Length + 1023) / 1024).ToString() + "KB";
			}
			// A new image is named after its number and file, as "5:logo.bmp".
			if (m_bIsAddNew)
			{
				textBoxName.Text = numTextImageNo.NumValue.ToString() + ":" + Path.GetFileName(m_sFileName);
			}
			// An existing image the client may not update is only shown.
			buttonOK.Enabled = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_tableImage.m_nTableIdx);
			SlpUtils.ModifyFonts(textBoxName);
			m_bModify = false;
		}

		private void numTextImageNo_ValueChanged(NumTextBoxCtrl sender, int nValue)
		{
			m_bModify = true;
		}

		private void textBoxName_TextChanged(object sender, EventArgs e)
		{
			m_bModify = true;
		}

		/// <summary>
		/// Writes the fields into the image; a picture taken from a file goes in with its key size.
		/// </summary>
		private void SetValues()
		{
			m_tableImage.SetValue(m_dataRow, 0, numTextImageNo.NumValue);
			m_tableImage.SetValue(m_dataRow, COL_NAME, textBoxName.Text);
			if (m_sFileName != "")
			{
				m_tableImage.SetValue(m_dataRow, COL_KEY_SIZE, (int)m_KeySize);
				m_tableImage.SetValue(m_dataRow, COL_IMAGE, SlpUtils.GetByteFromFile(m_sFileName));
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			SetValues();
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// A new image, or a changed one, is saved when the user says so.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			bIsCancel = true;
			DialogResult = DialogResult.Cancel;
			if (buttonOK.Enabled && (m_bIsAddNew || m_bModify)
				&& MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				SetValues();
				DialogResult = DialogResult.OK;
			}
			Close();
		}

		private void EditImage_FormClosed(object sender, FormClosedEventArgs e)
		{
			pictureBoxImage.Image = null;
			if (m_Image != null)
			{
				m_Image.Dispose();
				m_Image = null;
			}
			m_bIsFormClosed = true;
		}
	}
}
