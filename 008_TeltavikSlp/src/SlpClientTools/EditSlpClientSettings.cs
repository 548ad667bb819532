using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits where the client finds its server: the host (name or address) and the port. The
	/// caller sets m_sServerHost and m_nServerPort before ShowDialog and reads them back after OK.
	/// </summary>
	public class EditSlpClientSettings : FormEx
	{
		/// <summary>Host name or address of the server</summary>
		public string m_sServerHost = string.Empty;

		/// <summary>Port of the server</summary>
		public int m_nServerPort;

		private TextBox textHost;
		private NumTextBox numTextPort;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditSlpClientSettings()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelHost = new LabelTitleEx();
			LabelTitleEx labelPort = new LabelTitleEx();
			this.textHost = new TextBox();
			this.numTextPort = new NumTextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelHost.Text = ResourceManage.GetString("Server");
			labelHost.Location = new Point(12, 15);
			labelHost.Size = new Size(110, 20);
			this.textHost.Location = new Point(130, 12);
			this.textHost.Size = new Size(220, 21);
			this.textHost.MaxLength = 255;
			this.textHost.TabIndex = 0;

			labelPort.Text = ResourceManage.GetString("Port");
			labelPort.Location = new Point(12, 45);
			labelPort.Size = new Size(110, 20);
			this.numTextPort.Location = new Point(130, 42);
			this.numTextPort.Size = new Size(80, 21);
			this.numTextPort.m_nMinValue = 1;
			this.numTextPort.m_nMaxValue = 65535;
			this.numTextPort.TabIndex = 1;

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(130, 82);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(200, 82);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 3;

			this.ClientSize = new Size(366, 124);
			this.Controls.Add(labelHost);
			this.Controls.Add(this.textHost);
			this.Controls.Add(labelPort);
			this.Controls.Add(this.numTextPort);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = ResourceManage.GetString("Server Connection");
			this.Load += new EventHandler(this.EditSlpClientSettings_Load);
			this.ResumeLayout(false);
		}

		private void EditSlpClientSettings_Load(object sender, EventArgs e)
		{
			this.textHost.Text = m_sServerHost ?? string.Empty;
			this.numTextPort.NumValue = m_nServerPort;
		}

		/// <summary>
		/// The host may not be empty or hold blanks, and the port must be 1 to 65535.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			string sHost = this.textHost.Text.Trim();
			if (sHost.Length == 0 || sHost.IndexOf(' ') >= 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidServerName"), this.Text);
				this.textHost.Focus();
				return;
			}
			int nPort = this.numTextPort.NumValue;
			if (nPort < 1 || nPort > 65535)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidPortNo"), this.Text);
				this.numTextPort.Focus();
				return;
			}
			m_sServerHost = sHost;
			m_nServerPort = nPort;
			this.DialogResult = DialogResult.OK;
		}
	}
}
