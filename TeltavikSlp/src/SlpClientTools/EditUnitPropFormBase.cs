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
			this.numTextValue = new NumTextBox();
			this.textName = new TextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			DialogLayout.AddRow(this, sValueTitle, 100, this.numTextValue, 0, 80);
			this.numTextValue.m_nMinValue = nMinValue;
			this.numTextValue.m_nMaxValue = nMaxValue;
			DialogLayout.AddRow(this, "Name", 100, this.textName, 1, 200);
			this.textName.MaxLength = 40;

			int nButtonTop = 80 + 30 * nExtraRows;
			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 120, nButtonTop, 2 + nExtraRows, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(336, nButtonTop + 42);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString(sCaption));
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
