using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits a user of a user profile: the name and the password (typed twice). The caller sets
	/// m_sUserName and m_sPassword and reads them back after OK.
	/// </summary>
	public class EditUserName : FormEx
	{
		/// <summary>The user's name</summary>
		public string m_sUserName = "";
		/// <summary>The user's password</summary>
		public string m_sPassword = "";

		private TextBox textBoxUserName;
		private TextBox textBoxPassword;
		private TextBox textBoxConfirm;

		public EditUserName()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelUserName = new LabelTitleEx();
			LabelTitleEx labelPassword = new LabelTitleEx();
			LabelTitleEx labelConfirm = new LabelTitleEx();
			this.textBoxUserName = new TextBox();
			this.textBoxPassword = new TextBox();
			this.textBoxConfirm = new TextBox();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelUserName.Location = new Point(12, 15);
			labelUserName.Size = new Size(130, 20);
			labelUserName.Text = "User Name";
			this.textBoxUserName.Location = new Point(150, 12);
			this.textBoxUserName.Size = new Size(200, 21);
			this.textBoxUserName.MaxLength = 32;
			this.textBoxUserName.TabIndex = 0;

			labelPassword.Location = new Point(12, 45);
			labelPassword.Size = new Size(130, 20);
			labelPassword.Text = "Password";
			this.textBoxPassword.Location = new Point(150, 42);
			this.textBoxPassword.Size = new Size(200, 21);
			this.textBoxPassword.MaxLength = 32;
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.TabIndex = 1;

			labelConfirm.Location = new Point(12, 75);
			labelConfirm.Size = new Size(130, 20);
			labelConfirm.Text = "Confirm Password";
			this.textBoxConfirm.Location = new Point(150, 72);
			this.textBoxConfirm.Size = new Size(200, 21);
			this.textBoxConfirm.MaxLength = 32;
			this.textBoxConfirm.PasswordChar = '*';
			this.textBoxConfirm.TabIndex = 2;

			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Location = new Point(170, 110);
			buttonOK.Size = new Size(85, 30);
			buttonOK.TabIndex = 3;
			buttonOK.Text = "&OK";
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(265, 110);
			buttonCancel.Size = new Size(85, 30);
			buttonCancel.TabIndex = 4;
			buttonCancel.Text = "&Cancel";

			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(364, 152);
			this.Controls.Add(labelUserName);
			this.Controls.Add(this.textBoxUserName);
			this.Controls.Add(labelPassword);
			this.Controls.Add(this.textBoxPassword);
			this.Controls.Add(labelConfirm);
			this.Controls.Add(this.textBoxConfirm);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditUserName";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "User Name";
			this.Load += new EventHandler(this.EditUserName_Load);
			this.ResumeLayout(false);
		}

		private void EditUserName_Load(object sender, EventArgs e)
		{
			textBoxUserName.Text = m_sUserName;
			textBoxPassword.Text = m_sPassword;
			textBoxConfirm.Text = m_sPassword;
			SlpUtils.ModifyFonts(textBoxUserName);
		}

		/// <summary>
		/// Takes the values when the name is given and the password typed the same twice.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			string sUserName = textBoxUserName.Text.Trim();
			if (sUserName.Length == 0)
			{
				MessageBox.Show(ResourceManage.GetString("Enter the user name."), SlpApp.theApp.sSoftName);
				textBoxUserName.Focus();
				return;
			}
			if (textBoxPassword.Text != textBoxConfirm.Text)
			{
				MessageBox.Show(ResourceManage.GetString("The passwords do not match."), SlpApp.theApp.sSoftName);
				textBoxConfirm.Focus();
				return;
			}
			m_sUserName = sUserName;
			m_sPassword = textBoxPassword.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
