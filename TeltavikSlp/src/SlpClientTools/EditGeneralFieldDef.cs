using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one field definition (SlpField): its name, data type and size, its range and
	/// default, how wide it is edited and with how many decimals, its place in the sequence, and
	/// whether it is in use, shown, editable and printed. A field with a value list takes its
	/// values from the list, so its range and default are fixed; the list is shown with the
	/// default marked. A machine field (m_bIsMachineField, the fields of a machine group) keeps
	/// its data type and size.
	/// The caller sets m_FieldDef before ShowDialog; OK writes the boxes into it, Cancel leaves
	/// it as it was.
	/// </summary>
	public class EditGeneralFieldDef : FormEx
	{
		/// <summary>The field edited (set by the caller before ShowDialog)</summary>
		public SlpField m_FieldDef;

		/// <summary>True for a field of a machine group: its data type and size are fixed</summary>
		public bool m_bIsMachineField = false;

		private LabelEx labelId;
		private TextBox textName;
		private ComboBoxEx comboDataType;
		private NumTextBox numTextSize;
		private NumTextBox numTextMin;
		private NumTextBox numTextMax;
		private NumTextBox numTextDefault;
		private NumTextBox numTextEditWidth;
		private NumTextBox numTextDecPt;
		private NumTextBox numTextSeqNo;
		private CheckBoxEx checkEnabled;
		private CheckBoxEx checkDisplay;
		private CheckBoxEx checkEdit;
		private CheckBoxEx checkPrint;
		private ListBox listValues;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditGeneralFieldDef()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelId = new LabelEx();
			this.textName = new TextBox();
			this.comboDataType = new ComboBoxEx();
			this.numTextSize = new NumTextBox();
			this.numTextMin = new NumTextBox();
			this.numTextMax = new NumTextBox();
			this.numTextDefault = new NumTextBox();
			this.numTextEditWidth = new NumTextBox();
			this.numTextDecPt = new NumTextBox();
			this.numTextSeqNo = new NumTextBox();
			this.checkEnabled = new CheckBoxEx();
			this.checkDisplay = new CheckBoxEx();
			this.checkEdit = new CheckBoxEx();
			this.checkPrint = new CheckBoxEx();
			this.listValues = new ListBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddRow(this, "ID", 110, this.labelId, 0, 80);
			DialogLayout.AddRow(this, "Name", 110, this.textName, 1, 200);
			this.textName.MaxLength = 40;
			DialogLayout.AddRow(this, "Data Type", 110, this.comboDataType, 2, 160);
			this.comboDataType.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (string sName in Enum.GetNames(typeof(dbType)))
			{
				this.comboDataType.Items.Add(sName);
			}
			DialogLayout.AddRow(this, "Size", 110, this.numTextSize, 3, 70);
			this.numTextSize.m_nMaxValue = 9999;
			DialogLayout.AddRow(this, "Min", 110, this.numTextMin, 4, 100);
			DialogLayout.AddRow(this, "Max", 110, this.numTextMax, 5, 100);
			DialogLayout.AddRow(this, "Default", 110, this.numTextDefault, 6, 100);
			// Range and default may be negative; nine digits either way.
			foreach (NumTextBox numText in new NumTextBox[] { this.numTextMin, this.numTextMax, this.numTextDefault })
			{
				numText.m_nMinValue = -999999999;
				numText.m_nMaxValue = 999999999;
			}
			DialogLayout.AddRow(this, "Edit Width", 110, this.numTextEditWidth, 7, 70);
			this.numTextEditWidth.m_nMaxValue = 999;
			DialogLayout.AddRow(this, "Decimal Places", 110, this.numTextDecPt, 8, 70);
			this.numTextDecPt.m_nMaxValue = 9;
			DialogLayout.AddRow(this, "Sequence No.", 110, this.numTextSeqNo, 9, 70);
			this.numTextSeqNo.m_nMaxValue = 9999;

			InitCheck(this.checkEnabled, "Enable", 12, 318, 10);
			InitCheck(this.checkDisplay, "Display", 140, 318, 11);
			InitCheck(this.checkEdit, "Edit", 12, 344, 12);
			InitCheck(this.checkPrint, "Print", 140, 344, 13);
			this.checkEnabled.CheckedChanged += new EventHandler(this.checkEnabled_CheckedChanged);

			LabelTitleEx labelValues = new LabelTitleEx();
			labelValues.Text = ResourceManage.GetString("Values");
			labelValues.Location = new Point(340, 15);
			labelValues.Size = new Size(200, 20);
			this.listValues.Location = new Point(340, 40);
			this.listValues.Size = new Size(200, 300);
			this.listValues.TabStop = false;
			this.Controls.Add(labelValues);
			this.Controls.Add(this.listValues);

			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 408, 380, 14, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(552, 422);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Field Settings"));
			this.Load += new EventHandler(this.EditGeneralFieldDef_Load);
			this.ResumeLayout(false);
		}

		private void InitCheck(CheckBoxEx check, string sText, int nX, int nY, int nTabIndex)
		{
			check.Text = ResourceManage.GetString(sText);
			check.Location = new Point(nX, nY);
			check.Size = new Size(120, 22);
			check.TabIndex = nTabIndex;
			this.Controls.Add(check);
		}

		private void EditGeneralFieldDef_Load(object sender, EventArgs e)
		{
			if (m_FieldDef == null)
			{
				m_FieldDef = new SlpField();
			}
			this.labelId.Text = m_FieldDef.m_nId.ToString();
			this.textName.Text = m_FieldDef.m_sName;
			int nType = (int)m_FieldDef.m_nType;
			this.comboDataType.SelectedIndex = (nType >= 0 && nType < this.comboDataType.Items.Count) ? nType : 0;
			this.numTextSize.NumValue = m_FieldDef.m_nSize;
			this.numTextMin.NumValue = (int)m_FieldDef.m_nMinValue;
			this.numTextMax.NumValue = (int)m_FieldDef.m_nMaxValue;
			this.numTextDefault.NumValue = (int)m_FieldDef.m_nDefaultValue;
			this.numTextEditWidth.NumValue = m_FieldDef.m_nEditWidth;
			this.numTextDecPt.NumValue = m_FieldDef.m_nDecPtDigits;
			this.numTextSeqNo.NumValue = m_FieldDef.m_nSeqNo;
			this.checkEnabled.Checked = m_FieldDef.m_bIsEnabled;
			this.checkDisplay.Checked = m_FieldDef.m_bIsDisplay;
			this.checkEdit.Checked = m_FieldDef.m_bIsEdit;
			this.checkPrint.Checked = m_FieldDef.m_bIsPrint;
			foreach (SlpFieldValue value in m_FieldDef.m_aValues)
			{
				string sDefault = (value.m_nValue == m_FieldDef.m_nDefaultValue) ? "*" : string.Empty;
				this.listValues.Items.Add(value.m_nValue.ToString() + sDefault + "  " + value.m_sName);
			}

			this.comboDataType.Enabled = !m_bIsMachineField;
			this.numTextSize.Enabled = !m_bIsMachineField;
			bool bHasValues = m_FieldDef.HasValueList;
			this.numTextMin.Enabled = !bHasValues;
			this.numTextMax.Enabled = !bHasValues;
			this.numTextDefault.Enabled = !bHasValues;
			RefreshEnable();
		}

		/// <summary>A field not in use is neither shown, edited nor printed.</summary>
		private void RefreshEnable()
		{
			this.checkDisplay.Enabled = this.checkEnabled.Checked;
			this.checkEdit.Enabled = this.checkEnabled.Checked;
			this.checkPrint.Enabled = this.checkEnabled.Checked;
		}

		private void checkEnabled_CheckedChanged(object sender, EventArgs e)
		{
			RefreshEnable();
		}

		/// <summary>
		/// A field needs a name, and (without a value list) its minimum may not be above its
		/// maximum nor its default outside them.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (this.textName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterName"), this.Text);
				this.textName.Focus();
				return;
			}
			if (!m_FieldDef.HasValueList)
			{
				int nMin = this.numTextMin.NumValue;
				int nMax = this.numTextMax.NumValue;
				int nDefault = this.numTextDefault.NumValue;
				if (nMin > nMax || nDefault < nMin || nDefault > nMax)
				{
					MessageBox.Show(this, ResourceManage.GetString("MsgInvalidRange"), this.Text);
					this.numTextMin.Focus();
					return;
				}
				m_FieldDef.m_nMinValue = nMin;
				m_FieldDef.m_nMaxValue = nMax;
				m_FieldDef.m_nDefaultValue = nDefault;
			}
			m_FieldDef.m_sName = this.textName.Text.Trim();
			if (!m_bIsMachineField)
			{
				m_FieldDef.m_nType = (dbType)this.comboDataType.SelectedIndex;
				m_FieldDef.m_nSize = this.numTextSize.LimitCheck(this.numTextSize.NumValue);
			}
			m_FieldDef.m_nEditWidth = this.numTextEditWidth.LimitCheck(this.numTextEditWidth.NumValue);
			m_FieldDef.m_nDecPtDigits = this.numTextDecPt.LimitCheck(this.numTextDecPt.NumValue);
			m_FieldDef.m_nSeqNo = this.numTextSeqNo.LimitCheck(this.numTextSeqNo.NumValue);
			m_FieldDef.m_bIsEnabled = this.checkEnabled.Checked;
			m_FieldDef.m_bIsDisplay = this.checkEnabled.Checked && this.checkDisplay.Checked;
			m_FieldDef.m_bIsEdit = this.checkEnabled.Checked && this.checkEdit.Checked;
			m_FieldDef.m_bIsPrint = this.checkEnabled.Checked && this.checkPrint.Checked;
			this.DialogResult = DialogResult.OK;
		}
	}
}
