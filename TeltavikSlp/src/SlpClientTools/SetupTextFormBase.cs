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
	/// What the text export and import setups (SetupTextExport, SetupTextImport) share: the rows
	/// of the file, the data (a table), the keyboard and the file's format, the OK and Cancel
	/// buttons under them, and the tables the data combo offers.
	/// </summary>
	public abstract class SetupTextFormBase : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The file written or read</summary>
		public string m_sFilePathName = string.Empty;

		/// <summary>The tables offered, in the order of the data combo's items</summary>
		protected readonly ArrayList m_aTables = new ArrayList();

		protected LabelEx labelFile;
		protected ComboBoxEx comboData;
		protected LabelEx labelKeyboard;
		protected ComboBoxEx comboFormat;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		/// <param name="sCaption">String key of the caption</param>
		/// <param name="nButtonTop">Top of the OK and Cancel buttons (the form ends under them)</param>
		/// <param name="nButtonTabIndex">Tab index of OK; Cancel comes next</param>
		protected SetupTextFormBase(string sCaption, int nButtonTop, int nButtonTabIndex)
		{
			InitializeComponent(sCaption, nButtonTop, nButtonTabIndex);
		}

		private void InitializeComponent(string sCaption, int nButtonTop, int nButtonTabIndex)
		{
			this.labelFile = new LabelEx();
			this.comboData = new ComboBoxEx();
			this.labelKeyboard = new LabelEx();
			this.comboFormat = new ComboBoxEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddRow(this, "File", 110, this.labelFile, 0, 350);
			DialogLayout.AddRow(this, "Data", 110, this.comboData, 1, 350);
			DialogLayout.AddRow(this, "Keyboard", 110, this.labelKeyboard, 2, 350);
			DialogLayout.AddRow(this, "Format", 110, this.comboFormat, 3, 350);
			this.comboData.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboFormat.Items.Add(ResourceManage.GetString("Text (tab separated)"));
			this.comboFormat.Items.Add(ResourceManage.GetString("XML"));

			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 348, nButtonTop, nButtonTabIndex, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(492, nButtonTop + 42);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString(sCaption));
			this.ResumeLayout(false);
		}

		/// <summary>True when the user may export or import the table (the client is set).</summary>
		protected abstract bool IsTableOffered(SlpDataTableId nTable);

		/// <summary>
		/// Offers the tables the user may export or import, and the table asked for, in the data
		/// combo and chooses the table asked for (the first offered when none is asked for, as on
		/// a fresh site); a single keyboard's table is fixed.
		/// </summary>
		protected void ShowTables(int nTableAskedFor, bool bIsSingleKeyboard)
		{
			foreach (string sName in Enum.GetNames(typeof(SlpDataTableId)))
			{
				SlpDataTableId nTable = (SlpDataTableId)Enum.Parse(typeof(SlpDataTableId), sName);
				if (!sName.StartsWith("SQL_TABLE_") || m_aTables.Contains((int)nTable))
				{
					continue;
				}
				if ((int)nTable == nTableAskedFor || (m_SlpClient != null && IsTableOffered(nTable)))
				{
					m_aTables.Add((int)nTable);
				}
			}
			if (nTableAskedFor == (int)SlpDataTableId.InvalidId && m_aTables.Count > 0)
			{
				nTableAskedFor = (int)m_aTables[0];
			}
			if (!m_aTables.Contains(nTableAskedFor))
			{
				m_aTables.Add(nTableAskedFor);
			}
			foreach (int nTable in m_aTables)
			{
				this.comboData.Items.Add(SlpUtils.GetSlpDataTableName((SlpDataTableId)nTable));
			}
			this.comboData.SelectedIndex = m_aTables.IndexOf(nTableAskedFor);
			this.comboData.Enabled = !bIsSingleKeyboard;
		}

		/// <summary>Writes the choices and the file into the settings.</summary>
		protected abstract void buttonOK_Click(object sender, EventArgs e);
	}
}
