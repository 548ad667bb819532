using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Sets up a text import of the file m_sFilePathName: the data imported (a table; fixed when
	/// one keyboard is imported), the file's format and whether the records are added or update
	/// the stored ones. The caller sets m_ImportSettings, m_SlpClient and m_sFilePathName before
	/// ShowDialog; OK writes the choices and the file into m_ImportSettings.
	/// The callers run the import (TextImport) after OK themselves, except for the NET4 presets
	/// (table 150), whose editor reloads its keys after the dialog: for those the dialog imports
	/// the file itself on OK and reports the result in m_ErrCode.
	/// </summary>
	public class SetupTextImport : FormEx
	{
		/// <summary>The NET4 preset table, which the dialog imports itself</summary>
		private const int NET4_PRESET_TABLE = (int)SlpDataTableId.SQL_TABLE_150;

		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The import settings (set by the caller before ShowDialog)</summary>
		public SlpSetupImport m_ImportSettings;

		/// <summary>The file imported</summary>
		public string m_sFilePathName = string.Empty;

		/// <summary>The result of the import the dialog ran itself; ERR_NONE otherwise</summary>
		public SlpErrCode m_ErrCode = SlpErrCode.ERR_NONE;

		/// <summary>The tables offered, in the order of the data combo's items</summary>
		private readonly ArrayList m_aTables = new ArrayList();

		private LabelEx labelFile;
		private ComboBoxEx comboData;
		private LabelEx labelKeyboard;
		private ComboBoxEx comboFormat;
		private RadioButtonEx radioAdd;
		private RadioButtonEx radioUpdate;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public SetupTextImport()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelFile = new LabelEx();
			this.comboData = new ComboBoxEx();
			this.labelKeyboard = new LabelEx();
			this.comboFormat = new ComboBoxEx();
			this.radioAdd = new RadioButtonEx();
			this.radioUpdate = new RadioButtonEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			AddRow("File", this.labelFile, 0);
			AddRow("Data", this.comboData, 1);
			AddRow("Keyboard", this.labelKeyboard, 2);
			AddRow("Format", this.comboFormat, 3);
			this.comboData.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboFormat.Items.Add(ResourceManage.GetString("Text (tab separated)"));
			this.comboFormat.Items.Add(ResourceManage.GetString("XML"));

			this.radioAdd.Text = ResourceManage.GetString("Add new records only");
			this.radioAdd.Location = new Point(130, 132);
			this.radioAdd.Size = new Size(280, 22);
			this.radioAdd.TabIndex = 4;
			this.radioUpdate.Text = ResourceManage.GetString("Add and update records");
			this.radioUpdate.Location = new Point(130, 156);
			this.radioUpdate.Size = new Size(280, 22);
			this.radioUpdate.TabIndex = 5;
			this.Controls.Add(this.radioAdd);
			this.Controls.Add(this.radioUpdate);

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(348, 192);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(418, 192);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 7;
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);

			this.ClientSize = new Size(492, 234);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Text Import");
			this.Load += new EventHandler(this.SetupTextImport_Load);
			this.ResumeLayout(false);
		}

		/// <summary>A title and its box on row nRow.</summary>
		private void AddRow(string sTitle, Control control, int nRow)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(12, 15 + 30 * nRow);
			label.Size = new Size(110, 20);
			control.Location = new Point(130, 12 + 30 * nRow);
			control.Size = new Size(350, 21);
			control.TabIndex = nRow;
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void SetupTextImport_Load(object sender, EventArgs e)
		{
			if (m_ImportSettings == null)
			{
				m_ImportSettings = new SlpSetupImport();
			}
			this.labelFile.Text = m_sFilePathName;

			// The tables the user may add or change records of, and the table asked for.
			foreach (string sName in Enum.GetNames(typeof(SlpDataTableId)))
			{
				SlpDataTableId nTable = (SlpDataTableId)Enum.Parse(typeof(SlpDataTableId), sName);
				if (!sName.StartsWith("SQL_TABLE_") || m_aTables.Contains((int)nTable))
				{
					continue;
				}
				if ((int)nTable == m_ImportSettings.m_nImportData
					|| (m_SlpClient != null && (m_SlpClient.IsDataAddSupported(nTable) || m_SlpClient.IsDataUpdateSupported(nTable))))
				{
					m_aTables.Add((int)nTable);
				}
			}
			if (!m_aTables.Contains(m_ImportSettings.m_nImportData))
			{
				m_aTables.Add(m_ImportSettings.m_nImportData);
			}
			foreach (int nTable in m_aTables)
			{
				this.comboData.Items.Add(SlpUtils.GetSlpDataTableName((SlpDataTableId)nTable));
			}
			this.comboData.SelectedIndex = m_aTables.IndexOf(m_ImportSettings.m_nImportData);
			this.comboData.Enabled = !m_ImportSettings.m_bIsSingleKeyboard;
			this.labelKeyboard.Text = m_ImportSettings.m_bIsSingleKeyboard ? m_ImportSettings.m_nKeyboardNo.ToString() : ResourceManage.GetString("All");

			TextFormat nFormat = m_ImportSettings.m_TextFormat;
			if (nFormat != TextFormat.Standard && nFormat != TextFormat.XML)
			{
				nFormat = FormatOfFile(m_sFilePathName);
			}
			this.comboFormat.SelectedIndex = (nFormat == TextFormat.XML) ? 1 : 0;
			this.radioAdd.Checked = m_ImportSettings.m_TextImportOpType == DataOpType.DataOpType_add;
			this.radioUpdate.Checked = !this.radioAdd.Checked;
		}

		/// <summary>XML when the file starts with a tag, otherwise text.</summary>
		private static TextFormat FormatOfFile(string sFile)
		{
			try
			{
				using (StreamReader reader = new StreamReader(sFile, true))
				{
					int nChar;
					while ((nChar = reader.Read()) >= 0)
					{
						if (!char.IsWhiteSpace((char)nChar))
						{
							return (nChar == '<') ? TextFormat.XML : TextFormat.Standard;
						}
					}
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (ArgumentException)
			{
			}
			return TextFormat.Standard;
		}

		/// <summary>
		/// The file must exist. Writes the choices into the settings and, for the NET4 presets,
		/// imports the file.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_sFilePathName) || !File.Exists(m_sFilePathName))
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgFileNotFound"), this.Text);
				return;
			}
			m_ImportSettings.m_sFilePath = m_sFilePathName;
			if (this.comboData.SelectedIndex >= 0)
			{
				m_ImportSettings.m_nImportData = (int)m_aTables[this.comboData.SelectedIndex];
			}
			m_ImportSettings.m_TextFormat = (this.comboFormat.SelectedIndex == 1) ? TextFormat.XML : TextFormat.Standard;
			m_ImportSettings.m_TextImportOpType = this.radioAdd.Checked ? DataOpType.DataOpType_add : DataOpType.DataOpType_update;

			m_ErrCode = SlpErrCode.ERR_NONE;
			if (m_ImportSettings.m_nImportData == NET4_PRESET_TABLE)
			{
				Cursor.Current = Cursors.WaitCursor;
				int nRequestId;
				ArrayList aNotImported;
				ArrayList aUnused;
				m_ErrCode = new TextImport(m_SlpClient, m_ImportSettings).DoImport(out nRequestId, null, false, out aNotImported, out aUnused);
				Cursor.Current = Cursors.Default;
				if (m_ErrCode != SlpErrCode.ERR_NONE)
				{
					MessageBox.Show(this, m_SlpClient.GetErrorMessage(m_ErrCode), this.Text);
				}
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
