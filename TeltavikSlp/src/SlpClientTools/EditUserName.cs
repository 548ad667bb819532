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
			this.textBoxUserName = new TextBox();
			this.textBoxPassword = new TextBox();
			this.textBoxConfirm = new TextBox();
			this.SuspendLayout();

			DialogLayout.AddTitledBox(this, "User Name", 130, this.textBoxUserName, 12, new Size(200, 21), 0);
			this.textBoxUserName.MaxLength = 32;
			DialogLayout.AddTitledBox(this, "Password", 130, this.textBoxPassword, 42, new Size(200, 21), 1);
			this.textBoxPassword.MaxLength = 32;
			this.textBoxPassword.PasswordChar = '*';
			DialogLayout.AddTitledBox(this, "Confirm Password", 130, this.textBoxConfirm, 72, new Size(200, 21), 2);
			this.textBoxConfirm.MaxLength = 32;
			this.textBoxConfirm.PasswordChar = '*';
			DialogLayout.AddWideOkCancel(this, 170, 110, 3, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(364, 152);
			this.Name = "EditUserName";
			DialogLayout.SetDialogFrame(this, "User Name");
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
