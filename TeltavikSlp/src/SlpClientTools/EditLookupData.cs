using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits a lookup entry of a lookup table: its number and its text. The caller gives the
	/// entry (m_dataRow, a copy it stores after OK, of m_tableLookupData), the lookup table it
	/// belongs to (iAttributeId, strName) and m_bIsAddNew; the entry is written into m_dataRow,
	/// with its lookup table, on OK.
	/// </summary>
	public class EditLookupData : FormEx
	{
		/// <summary>The entry edited (a copy; the caller stores it)</summary>
		public DataRow m_dataRow;
		/// <summary>The lookup data table</summary>
		public SlpDbTable m_tableLookupData;
		/// <summary>True when the entry is new</summary>
		public bool m_bIsAddNew;
		/// <summary>The lookup table (attribute) the entry belongs to</summary>
		public int iAttributeId;
		/// <summary>Name of the lookup table</summary>
		public string strName = "";

		private LabelTitleEx labelLookupTable;
		private NumTextBoxCtrl numTextNo;
		private TextBox textBoxText;

		public EditLookupData()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelTable = new LabelTitleEx();
			this.labelLookupTable = new LabelTitleEx();
			this.numTextNo = new NumTextBoxCtrl();
			this.textBoxText = new TextBox();
			this.SuspendLayout();

			labelTable.Location = new Point(12, 15);
			labelTable.Size = new Size(130, 20);
			labelTable.Text = "Lookup Table No.";
			this.labelLookupTable.Location = new Point(150, 15);
			this.labelLookupTable.Size = new Size(260, 20);
			this.Controls.Add(labelTable);
			this.Controls.Add(this.labelLookupTable);

			DialogLayout.AddTitledBox(this, "No", 130, this.numTextNo, 42, new Size(100, 22), 0);
			this.numTextNo.MinimumValue = 1;
			this.numTextNo.MaximumValue = 9999;
			DialogLayout.AddTitledBox(this, "Name", 130, this.textBoxText, 72, new Size(260, 21), 1);
			this.textBoxText.MaxLength = 64;
			DialogLayout.AddWideOkCancel(this, 230, 110, 2, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(424, 152);
			this.Name = "EditLookupData";
			DialogLayout.SetDialogFrame(this, "Lookup Data");
			this.Load += new EventHandler(this.EditLookupData_Load);
			this.ResumeLayout(false);
		}

		private void EditLookupData_Load(object sender, EventArgs e)
		{
			labelLookupTable.Text = iAttributeId.ToString() + " " + strName;
			numTextNo.MaximumValue = (int)Math.Min(int.MaxValue, Math.Max(1, m_tableLookupData.MaxRecNo));
			numTextNo.NumValue = m_tableLookupData.GetNumericValue(m_dataRow, (int)LookupDataHolder.COL_LDH_ENUM_REC_NO);
			textBoxText.Text = m_tableLookupData.GetStringValue(m_dataRow, (int)LookupDataHolder.COL_LDH_LOOKUPTXT);
			SlpUtils.ModifyFonts(textBoxText);
			// A new entry starts at its number, an existing one at its text.
			if (m_bIsAddNew)
			{
				numTextNo.Select();
			}
			else
			{
				textBoxText.Select();
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_tableLookupData.SetValue(m_dataRow, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID, iAttributeId);
			m_tableLookupData.SetValue(m_dataRow, (int)LookupDataHolder.COL_LDH_ENUM_REC_NO, numTextNo.NumValue);
			m_tableLookupData.SetValue(m_dataRow, (int)LookupDataHolder.COL_LDH_LOOKUPTXT, textBoxText.Text);
			DialogResult = DialogResult.OK;
		}
	}
}
