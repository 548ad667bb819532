using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one image a label unit property can take (SlpLabelProp.ImageID): the image number
	/// and the name shown for it. The caller sets imageIdValue (and m_bIsNew for a new entry)
	/// before ShowDialog; OK writes the boxes into it and sets m_bIsModify, Cancel leaves it as
	/// it was.
	/// </summary>
	public class EditUnitPropImageID : FormEx
	{
		/// <summary>The image entry edited (set by the caller before ShowDialog)</summary>
		public SlpImageIdValue imageIdValue;

		/// <summary>True when the entry is a new one (the caption says so)</summary>
		public bool m_bIsNew = false;

		/// <summary>True when OK wrote the boxes into imageIdValue</summary>
		public bool m_bIsModify = false;

		private NumTextBox numTextImageId;
		private TextBox textName;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditUnitPropImageID()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelImageId = new LabelTitleEx();
			LabelTitleEx labelName = new LabelTitleEx();
			this.numTextImageId = new NumTextBox();
			this.textName = new TextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelImageId.Text = ResourceManage.GetString("Image ID");
			labelImageId.Location = new Point(12, 15);
			labelImageId.Size = new Size(100, 20);
			this.numTextImageId.Location = new Point(120, 12);
			this.numTextImageId.Size = new Size(80, 21);
			this.numTextImageId.m_nMinValue = 0;
			this.numTextImageId.m_nMaxValue = 9999;
			this.numTextImageId.TabIndex = 0;

			labelName.Text = ResourceManage.GetString("Name");
			labelName.Location = new Point(12, 45);
			labelName.Size = new Size(100, 20);
			this.textName.Location = new Point(120, 42);
			this.textName.Size = new Size(200, 21);
			this.textName.MaxLength = 40;
			this.textName.TabIndex = 1;

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(120, 80);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(190, 80);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 3;

			this.ClientSize = new Size(336, 122);
			this.Controls.Add(labelImageId);
			this.Controls.Add(this.numTextImageId);
			this.Controls.Add(labelName);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Image ID");
			this.Load += new EventHandler(this.EditUnitPropImageID_Load);
			this.ResumeLayout(false);
		}

		private void EditUnitPropImageID_Load(object sender, EventArgs e)
		{
			if (imageIdValue == null)
			{
				imageIdValue = new SlpImageIdValue();
			}
			this.Text = ResourceManage.GetString(m_bIsNew ? "Add Image ID" : "Edit Image ID");
			this.numTextImageId.NumValue = imageIdValue.m_nValue;
			this.textName.Text = imageIdValue.m_sName;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			int nImageId = this.numTextImageId.NumValue;
			if (nImageId < this.numTextImageId.m_nMinValue || nImageId > this.numTextImageId.m_nMaxValue)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidValue"), this.Text);
				this.numTextImageId.Focus();
				return;
			}
			imageIdValue.m_nValue = nImageId;
			// Without a name of its own the image is shown by its number.
			imageIdValue.m_sName = (this.textName.Text.Trim().Length > 0) ? this.textName.Text.Trim() : nImageId.ToString();
			m_bIsModify = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}
