using System;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Sets up a text export to the file m_sFilePathName: the data exported (a table; fixed when
	/// one keyboard, m_nKeyboardNo, or the sales transaction data, bIsSalesTranData, are
	/// exported) and the file's format. The caller sets m_ExportSettings, m_SlpClient and
	/// m_sFilePathName before ShowDialog; OK writes the choices and the file into
	/// m_ExportSettings, and the caller runs the export (TextExport).
	/// </summary>
	public class SetupTextExport : SetupTextFormBase
	{
		/// <summary>The export settings (set by the caller before ShowDialog)</summary>
		public SlpSetupExport m_ExportSettings;

		/// <summary>The keyboard exported when one keyboard is exported</summary>
		public int m_nKeyboardNo = 0;

		/// <summary>True when the sales transaction data are exported</summary>
		public bool bIsSalesTranData = false;

		public SetupTextExport()
			: base("Text Export", 136, 4)
		{
			this.Load += new EventHandler(this.SetupTextExport_Load);
		}

		/// <summary>The tables the user may view.</summary>
		protected override bool IsTableOffered(SlpDataTableId nTable)
		{
			return m_SlpClient.IsDataViewSupported(nTable);
		}

		private void SetupTextExport_Load(object sender, EventArgs e)
		{
			if (m_ExportSettings == null)
			{
				m_ExportSettings = new SlpSetupExport();
			}
			this.labelFile.Text = m_sFilePathName;
			if (bIsSalesTranData)
			{
				this.comboData.Items.Add(ResourceManage.GetString("Sales Transaction Data"));
				this.comboData.SelectedIndex = 0;
				this.comboData.Enabled = false;
			}
			else
			{
				ShowTables(m_ExportSettings.m_nExportData, m_ExportSettings.m_bIsSingleKeyboard);
			}
			this.labelKeyboard.Text = m_ExportSettings.m_bIsSingleKeyboard ? m_nKeyboardNo.ToString() : ResourceManage.GetString("All");
			this.comboFormat.SelectedIndex = (m_ExportSettings.m_TextFormat == TextFormat.XML) ? 1 : 0;
		}

		/// <summary>Writes the choices and the file into the settings.</summary>
		protected override void buttonOK_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(m_sFilePathName))
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterFileName"), this.Text);
				return;
			}
			m_ExportSettings.m_sFilePath = m_sFilePathName;
			if (!bIsSalesTranData && this.comboData.SelectedIndex >= 0)
			{
				m_ExportSettings.m_nExportData = (int)m_aTables[this.comboData.SelectedIndex];
			}
			if (m_ExportSettings.m_bIsSingleKeyboard)
			{
				m_ExportSettings.m_nKeyboardNo = m_nKeyboardNo;
			}
			m_ExportSettings.m_TextFormat = (this.comboFormat.SelectedIndex == 1) ? TextFormat.XML : TextFormat.Standard;
			this.DialogResult = DialogResult.OK;
		}
	}
}
