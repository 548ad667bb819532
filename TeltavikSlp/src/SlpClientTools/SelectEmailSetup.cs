using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The e-mail settings: the mail server and its account, the sender and the receivers, and
	/// the events (SlpEmailTrigger) a notice is mailed for. The caller sets m_Emails (a locked
	/// copy) before ShowDialog; OK writes the boxes into it and sets m_bIsModified, which tells
	/// the caller to put it back.
	/// </summary>
	public class SelectEmailSetup : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The e-mail settings edited (set by the caller before ShowDialog)</summary>
		public SlpSetupEmails m_Emails;

		/// <summary>True when OK wrote the boxes into m_Emails</summary>
		public bool m_bIsModified = false;

		private TextBox textServer;
		private NumTextBox numTextPort;
		private TextBox textUser;
		private TextBox textPassword;
		private TextBox textFrom;
		private TextBox textTo;
		private CheckedListBoxEx listTriggers;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public SelectEmailSetup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textServer = new TextBox();
			this.numTextPort = new NumTextBox();
			this.textUser = new TextBox();
			this.textPassword = new TextBox();
			this.textFrom = new TextBox();
			this.textTo = new TextBox();
			this.listTriggers = new CheckedListBoxEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddRow(this, "SMTP Server", 120, this.textServer, 0, 260);
			DialogLayout.AddRow(this, "Port", 120, this.numTextPort, 1, 70);
			this.numTextPort.m_nMinValue = 1;
			this.numTextPort.m_nMaxValue = 65535;
			DialogLayout.AddRow(this, "User", 120, this.textUser, 2, 200);
			DialogLayout.AddRow(this, "Password", 120, this.textPassword, 3, 200);
			this.textPassword.UseSystemPasswordChar = true;
			DialogLayout.AddRow(this, "From", 120, this.textFrom, 4, 260);
			DialogLayout.AddRow(this, "To", 120, this.textTo, 5, 260);

			LabelTitleEx labelTriggers = new LabelTitleEx();
			labelTriggers.Text = ResourceManage.GetString("Send Mail When");
			labelTriggers.Location = new Point(12, 195);
			labelTriggers.Size = new Size(120, 20);
			this.listTriggers.CheckOnClick = true;
			this.listTriggers.Location = new Point(140, 192);
			this.listTriggers.Size = new Size(260, 80);
			this.listTriggers.TabIndex = 6;
			foreach (SlpEmailTrigger nTrigger in Enum.GetValues(typeof(SlpEmailTrigger)))
			{
				this.listTriggers.Items.Add(TriggerName(nTrigger));
			}
			this.Controls.Add(labelTriggers);
			this.Controls.Add(this.listTriggers);

			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 268, 284, 7, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(414, 326);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("E-mail Settings"));
			this.Load += new EventHandler(this.SelectEmailSetup_Load);
			this.ResumeLayout(false);
		}

		private static string TriggerName(SlpEmailTrigger nTrigger)
		{
			switch (nTrigger)
			{
				case SlpEmailTrigger.ProductionComms:
					return ResourceManage.GetString("Production data receive failed");
				case SlpEmailTrigger.ScaleComms:
					return ResourceManage.GetString("Scale communication failed");
				case SlpEmailTrigger.ScaleGeneralBatch:
					return ResourceManage.GetString("Scheduled send failed");
				default:
					return ResourceManage.GetString("Price change batch failed");
			}
		}

		private void SelectEmailSetup_Load(object sender, EventArgs e)
		{
			if (m_Emails == null)
			{
				m_Emails = new SlpSetupEmails();
			}
			this.textServer.Text = m_Emails.m_sSmtpServer;
			this.numTextPort.NumValue = m_Emails.m_nSmtpPort;
			this.textUser.Text = m_Emails.m_sSmtpUser;
			this.textPassword.Text = m_Emails.m_sSmtpPassword;
			this.textFrom.Text = m_Emails.m_sFrom;
			this.textTo.Text = m_Emails.m_sTo;
			int nIdx = 0;
			foreach (SlpEmailTrigger nTrigger in Enum.GetValues(typeof(SlpEmailTrigger)))
			{
				this.listTriggers.SetItemChecked(nIdx++, m_Emails.m_aTriggers.Contains((int)nTrigger));
			}
		}

		/// <summary>
		/// A notice needs a server, a sender and a receiver; with no event ticked they may stay
		/// empty. The receivers are separated by ';' or ','.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			bool bAnyTrigger = this.listTriggers.CheckedIndices.Count > 0;
			if (bAnyTrigger && (this.textServer.Text.Trim().Length == 0 || this.textFrom.Text.Trim().Length == 0
				|| this.textTo.Text.Trim().Length == 0))
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterMailSettings"), this.Text);
				return;
			}
			m_Emails.m_sSmtpServer = this.textServer.Text.Trim();
			m_Emails.m_nSmtpPort = this.numTextPort.LimitCheck(this.numTextPort.NumValue);
			m_Emails.m_sSmtpUser = this.textUser.Text.Trim();
			m_Emails.m_sSmtpPassword = this.textPassword.Text;
			m_Emails.m_sFrom = this.textFrom.Text.Trim();
			m_Emails.m_sTo = this.textTo.Text.Trim();
			m_Emails.m_aTriggers.Clear();
			int nIdx = 0;
			foreach (SlpEmailTrigger nTrigger in Enum.GetValues(typeof(SlpEmailTrigger)))
			{
				if (this.listTriggers.GetItemChecked(nIdx++))
				{
					m_Emails.m_aTriggers.Add((int)nTrigger);
				}
			}
			m_bIsModified = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}
