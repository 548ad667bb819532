using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// What the editors of one value a label unit property can take (EditUnitPropFontSize,
	/// EditUnitPropFontType, EditUnitPropImageID, EditUnitPropMeaning) share: the value and the
	/// name shown for it, rows an editor adds under them, and OK and Cancel. The caller sets the
	/// editor's entry before ShowDialog; OK writes the boxes into it and sets m_bIsModify, Cancel
	/// leaves it as it was.
	/// </summary>
	public abstract class EditUnitPropFormBase : FormEx
	{
		/// <summary>True when OK wrote the boxes into the entry</summary>
		public bool m_bIsModify = false;

		protected NumTextBox numTextValue;
		protected TextBox textName;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		/// <param name="sCaption">String key of the caption</param>
		/// <param name="sValueTitle">String key of the value's title</param>
		/// <param name="nMinValue">Lowest value allowed</param>
		/// <param name="nMaxValue">Highest value allowed</param>
		/// <param name="nExtraRows">Rows the editor adds under the name (from y 72, 30 a row)</param>
		protected EditUnitPropFormBase(string sCaption, string sValueTitle, int nMinValue, int nMaxValue, int nExtraRows)
		{
			InitializeComponent(sCaption, sValueTitle, nMinValue, nMaxValue, nExtraRows);
		}

		private void InitializeComponent(string sCaption, string sValueTitle, int nMinValue, int nMaxValue, int nExtraRows)
		{
			LabelTitleEx labelValue = new LabelTitleEx();
			LabelTitleEx labelName = new LabelTitleEx();
			this.numTextValue = new NumTextBox();
			this.textName = new TextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelValue.Text = ResourceManage.GetString(sValueTitle);
			labelValue.Location = new Point(12, 15);
			labelValue.Size = new Size(100, 20);
			this.numTextValue.Location = new Point(120, 12);
			this.numTextValue.Size = new Size(80, 21);
			this.numTextValue.m_nMinValue = nMinValue;
			this.numTextValue.m_nMaxValue = nMaxValue;
			this.numTextValue.TabIndex = 0;

			labelName.Text = ResourceManage.GetString("Name");
			labelName.Location = new Point(12, 45);
			labelName.Size = new Size(100, 20);
			this.textName.Location = new Point(120, 42);
			this.textName.Size = new Size(200, 21);
			this.textName.MaxLength = 40;
			this.textName.TabIndex = 1;

			int nButtonTop = 80 + 30 * nExtraRows;
			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(120, nButtonTop);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 2 + nExtraRows;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(190, nButtonTop);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 3 + nExtraRows;

			this.ClientSize = new Size(336, nButtonTop + 42);
			this.Controls.Add(labelValue);
			this.Controls.Add(this.numTextValue);
			this.Controls.Add(labelName);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString(sCaption);
			this.Load += new EventHandler(this.EditUnitProp_Load);
			this.ResumeLayout(false);
		}

		/// <summary>The entry edited, made when the caller set none.</summary>
		protected abstract SlpFieldValue GetEntry();

		/// <summary>Fills the boxes from the entry.</summary>
		protected virtual void ShowValues(SlpFieldValue entry)
		{
			this.numTextValue.NumValue = entry.m_nValue;
			this.textName.Text = entry.m_sName;
		}

		/// <summary>Writes the boxes into the entry; without a name of its own it is shown by its value.</summary>
		protected virtual void TakeValues(SlpFieldValue entry, int nValue)
		{
			entry.m_nValue = nValue;
			entry.m_sName = NameOr(nValue.ToString());
		}

		/// <summary>The name entered, or sDefault when none was.</summary>
		protected string NameOr(string sDefault)
		{
			return (this.textName.Text.Trim().Length > 0) ? this.textName.Text.Trim() : sDefault;
		}

		private void EditUnitProp_Load(object sender, EventArgs e)
		{
			ShowValues(GetEntry());
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			int nValue = this.numTextValue.NumValue;
			if (nValue < this.numTextValue.m_nMinValue || nValue > this.numTextValue.m_nMaxValue)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgInvalidValue"), this.Text);
				this.numTextValue.Focus();
				return;
			}
			TakeValues(GetEntry(), nValue);
			m_bIsModify = true;
			this.DialogResult = DialogResult.OK;
		}
	}
}
