using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits a string number: its number and its name, written into m_StringNo itself on OK,
	/// when bIsOk tells the caller to take it.
	/// </summary>
	public class EditStringNo : FormEx
	{
		/// <summary>The string number edited (changed in place on OK)</summary>
		public SlpSetupStringNo m_StringNo = new SlpSetupStringNo();
		/// <summary>True once the string number was taken with OK</summary>
		public bool bIsOk = false;

		private NumTextBoxCtrl numTextValue;
		private TextBox textBoxTitle;

		public EditStringNo()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelValue = new LabelTitleEx();
			LabelTitleEx labelTitle = new LabelTitleEx();
			this.numTextValue = new NumTextBoxCtrl();
			this.textBoxTitle = new TextBox();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelValue.Location = new Point(12, 15);
			labelValue.Size = new Size(90, 20);
			labelValue.Text = "String No.";
			this.numTextValue.Location = new Point(110, 12);
			this.numTextValue.Size = new Size(100, 22);
			this.numTextValue.TabIndex = 0;

			labelTitle.Location = new Point(12, 45);
			labelTitle.Size = new Size(90, 20);
			labelTitle.Text = "Name";
			this.textBoxTitle.Location = new Point(110, 42);
			this.textBoxTitle.Size = new Size(240, 21);
			this.textBoxTitle.MaxLength = 64;
			this.textBoxTitle.TabIndex = 1;

			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Location = new Point(170, 80);
			buttonOK.Size = new Size(85, 30);
			buttonOK.TabIndex = 2;
			buttonOK.Text = "&OK";
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(265, 80);
			buttonCancel.Size = new Size(85, 30);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = "&Cancel";

			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(364, 122);
			this.Controls.Add(labelValue);
			this.Controls.Add(this.numTextValue);
			this.Controls.Add(labelTitle);
			this.Controls.Add(this.textBoxTitle);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditStringNo";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "String No.";
			this.Load += new EventHandler(this.EditStringNo_Load);
			this.ResumeLayout(false);
		}

		private void EditStringNo_Load(object sender, EventArgs e)
		{
			numTextValue.MinimumValue = 1;
			numTextValue.MaximumValue = 9999;
			numTextValue.NumValue = Math.Max(1, Math.Min(9999, m_StringNo.m_nId));
			textBoxTitle.Text = m_StringNo.m_sName;
			SlpUtils.ModifyFonts(textBoxTitle);
		}

		/// <summary>
		/// Takes the number and the name (a string number needs a name).
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (textBoxTitle.Text.Trim().Length == 0)
			{
				MessageBox.Show(ResourceManage.GetString("Enter the name."), SlpApp.theApp.sSoftName);
				textBoxTitle.Focus();
				return;
			}
			m_StringNo.m_nId = numTextValue.NumValue;
			m_StringNo.m_sName = textBoxTitle.Text.Trim();
			bIsOk = true;
			DialogResult = DialogResult.OK;
		}
	}
}
