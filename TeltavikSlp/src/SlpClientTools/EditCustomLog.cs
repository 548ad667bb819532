using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits the custom log settings: whether the log is written, its folder and how many days
	/// its files are kept. The caller sets m_CustLog (a locked copy) before ShowDialog; OK writes
	/// the boxes into it and sets m_bIsModified when something changed, which tells the caller to
	/// put it back.
	/// </summary>
	public class EditCustomLog : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The custom log settings edited (set by the caller before ShowDialog)</summary>
		public SlpSetupCustLog m_CustLog;

		/// <summary>True when OK changed m_CustLog</summary>
		public bool m_bIsModified = false;

		private CheckBoxEx checkEnabled;
		private TextBox textFolder;
		private ButtonEx buttonBrowse;
		private NumTextBox numTextKeepDays;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditCustomLog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.checkEnabled = new CheckBoxEx();
			this.textFolder = new TextBox();
			this.buttonBrowse = new ButtonEx();
			this.numTextKeepDays = new NumTextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.checkEnabled.Text = ResourceManage.GetString("Write Custom Log");
			this.checkEnabled.Location = new Point(12, 12);
			this.checkEnabled.Size = new Size(300, 22);
			this.checkEnabled.TabIndex = 0;
			this.checkEnabled.CheckedChanged += new EventHandler(this.checkEnabled_CheckedChanged);
			this.Controls.Add(this.checkEnabled);

			DialogLayout.AddTitledBox(this, ResourceManage.GetString("Log Folder"), 110, this.textFolder, 44, new Size(250, 21), 1);
			this.buttonBrowse.ButtonType = ButtonEx.ButtonTypes.Browse;
			this.buttonBrowse.Text = "...";
			this.buttonBrowse.Location = new Point(386, 42);
			this.buttonBrowse.Size = new Size(30, 25);
			this.buttonBrowse.TabIndex = 2;
			this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
			this.Controls.Add(this.buttonBrowse);

			DialogLayout.AddTitledBox(this, ResourceManage.GetString("Keep Days"), 110, this.numTextKeepDays, 74, new Size(60, 21), 3);
			this.numTextKeepDays.m_nMinValue = 0;
			this.numTextKeepDays.m_nMaxValue = 9999;
			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 284, 112, 4, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(428, 154);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Custom Log"));
			this.Load += new EventHandler(this.EditCustomLog_Load);
			this.ResumeLayout(false);
		}

		private void EditCustomLog_Load(object sender, EventArgs e)
		{
			if (m_CustLog == null)
			{
				m_CustLog = new SlpSetupCustLog();
			}
			this.checkEnabled.Checked = m_CustLog.m_bIsEnabled;
			this.textFolder.Text = m_CustLog.m_sLogFolder;
			this.numTextKeepDays.NumValue = m_CustLog.m_nKeepDays;
			RefreshEnable();
		}

		private void RefreshEnable()
		{
			this.textFolder.Enabled = this.checkEnabled.Checked;
			this.buttonBrowse.Enabled = this.checkEnabled.Checked;
			this.numTextKeepDays.Enabled = this.checkEnabled.Checked;
		}

		private void checkEnabled_CheckedChanged(object sender, EventArgs e)
		{
			RefreshEnable();
		}

		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = this.textFolder.Text;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					this.textFolder.Text = dlg.SelectedPath;
				}
			}
		}

		/// <summary>
		/// A folder given must be a valid path; m_bIsModified is set only when a value changed.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			string sFolder = this.textFolder.Text.Trim();
			if (sFolder.Length > 0 && sFolder.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidFolder"), this.Text);
				this.textFolder.Focus();
				return;
			}
			int nKeepDays = this.numTextKeepDays.LimitCheck(this.numTextKeepDays.NumValue);
			if (m_CustLog.m_bIsEnabled != this.checkEnabled.Checked || m_CustLog.m_sLogFolder != sFolder
				|| m_CustLog.m_nKeepDays != nKeepDays)
			{
				m_CustLog.m_bIsEnabled = this.checkEnabled.Checked;
				m_CustLog.m_sLogFolder = sFolder;
				m_CustLog.m_nKeepDays = nKeepDays;
				m_bIsModified = true;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
