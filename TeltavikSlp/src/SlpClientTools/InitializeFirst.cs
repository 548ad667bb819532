using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The first start's licence agreement and language choice. The installer leaves the init
	/// file (InitializeFirst.ini in the work directory) when it has not shown them itself; while
	/// that file exists (ExistsInitFile) the client shows this dialog before log-on. Accepting the
	/// licence uses the chosen language and removes the init file, so the dialog is not shown
	/// again; cancelling keeps it for the next start.
	/// The licence text is License.txt of the work directory (the string table's
	/// "MsgLicenseAgreement" when there is none); the languages are the string-table files in the
	/// work directory's Language folder, besides the built-in English. A line "Language=NAME" of
	/// the init file preselects one.
	/// </summary>
	public class InitializeFirst : FormEx
	{
		/// <summary>Name of the init file in the work directory</summary>
		private const string INIT_FILE = "InitializeFirst.ini";

		/// <summary>The client (set by the caller before ShowDialog)</summary>
		public SlpClient m_SlpClient;

		private TextBox textLicense;
		private CheckBoxEx checkAccept;
		private ComboBoxEx comboLanguage;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public InitializeFirst()
		{
			InitializeComponent();
		}

		/// <summary>True while the init file exists, that is while the first start is not done</summary>
		public bool ExistsInitFile
		{
			get { return File.Exists(InitFilePath); }
		}

		private static string InitFilePath
		{
			get { return Path.Combine(SlpApp.theApp.m_sWorkDirectory, INIT_FILE); }
		}

		private static string LanguageFolder
		{
			get { return Path.Combine(SlpApp.theApp.m_sWorkDirectory, "Language"); }
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelLicense = new LabelTitleEx();
			this.textLicense = new TextBox();
			this.checkAccept = new CheckBoxEx();
			this.comboLanguage = new ComboBoxEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelLicense.Text = ResourceManage.GetString("License Agreement");
			labelLicense.Location = new Point(12, 12);
			labelLicense.Size = new Size(460, 20);
			this.textLicense.Multiline = true;
			this.textLicense.ReadOnly = true;
			this.textLicense.ScrollBars = ScrollBars.Vertical;
			this.textLicense.Location = new Point(12, 36);
			this.textLicense.Size = new Size(460, 220);
			this.textLicense.TabStop = false;

			this.checkAccept.Text = ResourceManage.GetString("I accept the terms of the license agreement");
			this.checkAccept.Location = new Point(12, 264);
			this.checkAccept.Size = new Size(460, 22);
			this.checkAccept.TabIndex = 0;
			this.checkAccept.CheckedChanged += new EventHandler(this.checkAccept_CheckedChanged);
			this.Controls.Add(labelLicense);
			this.Controls.Add(this.textLicense);
			this.Controls.Add(this.checkAccept);

			this.comboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			DialogLayout.AddTitledBox(this, ResourceManage.GetString("Language"), 120, this.comboLanguage, 296, new Size(200, 21), 1);
			this.buttonOK.Enabled = false;
			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 340, 334, 2, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(484, 376);
			DialogLayout.SetDialogFrame(this, SlpApp.theApp.sSoftName, FormStartPosition.CenterScreen, true);
			this.Load += new EventHandler(this.InitializeFirst_Load);
			this.ResumeLayout(false);
		}

		private void InitializeFirst_Load(object sender, EventArgs e)
		{
			string sLicenseFile = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "License.txt");
			this.textLicense.Text = File.Exists(sLicenseFile)
				? File.ReadAllText(sLicenseFile)
				: ResourceManage.GetString("MsgLicenseAgreement");

			// The first entry is the built-in table; the others are the language files by name.
			this.comboLanguage.Items.Add(ResourceManage.GetString("English"));
			if (Directory.Exists(LanguageFolder))
			{
				string[] aFiles = Directory.GetFiles(LanguageFolder, "*.txt");
				Array.Sort(aFiles, StringComparer.OrdinalIgnoreCase);
				foreach (string sFile in aFiles)
				{
					this.comboLanguage.Items.Add(Path.GetFileNameWithoutExtension(sFile));
				}
			}
			int nIdx = this.comboLanguage.FindStringExact(ReadInitLanguage());
			this.comboLanguage.SelectedIndex = (nIdx > 0) ? nIdx : 0;
		}

		/// <summary>The language the init file names, empty when none.</summary>
		private static string ReadInitLanguage()
		{
			try
			{
				foreach (string sLine in File.ReadAllLines(InitFilePath))
				{
					string sTrimmed = sLine.Trim();
					if (sTrimmed.StartsWith("Language=", StringComparison.OrdinalIgnoreCase))
					{
						return sTrimmed.Substring("Language=".Length).Trim();
					}
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return string.Empty;
		}

		private void checkAccept_CheckedChanged(object sender, EventArgs e)
		{
			this.buttonOK.Enabled = this.checkAccept.Checked;
		}

		/// <summary>
		/// Uses the chosen language and removes the init file; OK needs the licence accepted.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (!this.checkAccept.Checked)
			{
				return;
			}
			if (this.comboLanguage.SelectedIndex > 0)
			{
				ResourceManage.ChangeResource(Path.Combine(LanguageFolder, this.comboLanguage.Text + ".txt"));
			}
			else
			{
				ResourceManage.ReleaseResource();
			}
			try
			{
				File.Delete(InitFilePath);
			}
			catch (IOException e2)
			{
				SlpClient.m_EventLog.LogException(e2);
			}
			catch (UnauthorizedAccessException e2)
			{
				SlpClient.m_EventLog.LogException(e2);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
