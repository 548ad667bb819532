using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Sets up a text export to the file m_sFilePathName: the data exported (a table; fixed when
	/// one keyboard, m_nKeyboardNo, or the sales transaction data, bIsSalesTranData, are
	/// exported) and the file's format. The caller sets m_ExportSettings, m_SlpClient and
	/// m_sFilePathName before ShowDialog; OK writes the choices and the file into
	/// m_ExportSettings, and the caller runs the export (TextExport).
	/// </summary>
	public class SetupTextExport : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The export settings (set by the caller before ShowDialog)</summary>
		public SlpSetupExport m_ExportSettings;

		/// <summary>The file written</summary>
		public string m_sFilePathName = string.Empty;

		/// <summary>The keyboard exported when one keyboard is exported</summary>
		public int m_nKeyboardNo = 0;

		/// <summary>True when the sales transaction data are exported</summary>
		public bool bIsSalesTranData = false;

		/// <summary>The tables offered, in the order of the data combo's items</summary>
		private readonly ArrayList m_aTables = new ArrayList();

		private LabelEx labelFile;
		private ComboBoxEx comboData;
		private LabelEx labelKeyboard;
		private ComboBoxEx comboFormat;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public SetupTextExport()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelFile = new LabelEx();
			this.comboData = new ComboBoxEx();
			this.labelKeyboard = new LabelEx();
			this.comboFormat = new ComboBoxEx();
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

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(348, 136);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(418, 136);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 5;
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);

			this.ClientSize = new Size(492, 178);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Text Export");
			this.Load += new EventHandler(this.SetupTextExport_Load);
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
				// The tables the user may view, and the table asked for.
				foreach (string sName in Enum.GetNames(typeof(SlpDataTableId)))
				{
					SlpDataTableId nTable = (SlpDataTableId)Enum.Parse(typeof(SlpDataTableId), sName);
					if (!sName.StartsWith("SQL_TABLE_") || m_aTables.Contains((int)nTable))
					{
						continue;
					}
					if ((int)nTable == m_ExportSettings.m_nExportData
						|| (m_SlpClient != null && m_SlpClient.IsDataViewSupported(nTable)))
					{
						m_aTables.Add((int)nTable);
					}
				}
				if (!m_aTables.Contains(m_ExportSettings.m_nExportData))
				{
					m_aTables.Add(m_ExportSettings.m_nExportData);
				}
				foreach (int nTable in m_aTables)
				{
					this.comboData.Items.Add(SlpUtils.GetSlpDataTableName((SlpDataTableId)nTable));
				}
				this.comboData.SelectedIndex = m_aTables.IndexOf(m_ExportSettings.m_nExportData);
				this.comboData.Enabled = !m_ExportSettings.m_bIsSingleKeyboard;
			}
			this.labelKeyboard.Text = m_ExportSettings.m_bIsSingleKeyboard ? m_nKeyboardNo.ToString() : ResourceManage.GetString("All");
			this.comboFormat.SelectedIndex = (m_ExportSettings.m_TextFormat == TextFormat.XML) ? 1 : 0;
		}

		/// <summary>Writes the choices and the file into the settings.</summary>
		private void buttonOK_Click(object sender, EventArgs e)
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
