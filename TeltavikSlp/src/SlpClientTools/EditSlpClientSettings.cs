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
			this.textHost = new TextBox();
			this.numTextPort = new NumTextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddRow(this, "Server", 110, this.textHost, 0, 220);
			this.textHost.MaxLength = 255;
			DialogLayout.AddRow(this, "Port", 110, this.numTextPort, 1, 80);
			this.numTextPort.m_nMinValue = 1;
			this.numTextPort.m_nMaxValue = 65535;
			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 130, 82, 2, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(366, 124);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Server Connection"), FormStartPosition.CenterScreen, false);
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
