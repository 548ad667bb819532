using System;
using System.Collections;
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
	/// Sets up a text import of the file m_sFilePathName: the data imported (a table; fixed when
	/// one keyboard is imported), the file's format and whether the records are added or update
	/// the stored ones. The caller sets m_ImportSettings, m_SlpClient and m_sFilePathName before
	/// ShowDialog; OK writes the choices and the file into m_ImportSettings.
	/// The callers run the import (TextImport) after OK themselves, except for the NET4 presets
	/// (table 150), whose editor reloads its keys after the dialog: for those the dialog imports
	/// the file itself on OK and reports the result in m_ErrCode.
	/// </summary>
	public class SetupTextImport : SetupTextFormBase
	{
		/// <summary>The NET4 preset table, which the dialog imports itself</summary>
		private const int NET4_PRESET_TABLE = (int)SlpDataTableId.SQL_TABLE_150;

		/// <summary>The import settings (set by the caller before ShowDialog)</summary>
		public SlpSetupImport m_ImportSettings;

		/// <summary>The result of the import the dialog ran itself; ERR_NONE otherwise</summary>
		public SlpErrCode m_ErrCode = SlpErrCode.ERR_NONE;

		private RadioButtonEx radioAdd;
		private RadioButtonEx radioUpdate;

		public SetupTextImport()
			: base("Text Import", 192, 6)
		{
			this.radioAdd = new RadioButtonEx();
			this.radioUpdate = new RadioButtonEx();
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
			this.Load += new EventHandler(this.SetupTextImport_Load);
		}

		/// <summary>The tables the user may add or change records of.</summary>
		protected override bool IsTableOffered(SlpDataTableId nTable)
		{
			return m_SlpClient.IsDataAddSupported(nTable) || m_SlpClient.IsDataUpdateSupported(nTable);
		}

		private void SetupTextImport_Load(object sender, EventArgs e)
		{
			if (m_ImportSettings == null)
			{
				m_ImportSettings = new SlpSetupImport();
			}
			this.labelFile.Text = m_sFilePathName;

			ShowTables(m_ImportSettings.m_nImportData, m_ImportSettings.m_bIsSingleKeyboard);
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
		protected override void buttonOK_Click(object sender, EventArgs e)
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
