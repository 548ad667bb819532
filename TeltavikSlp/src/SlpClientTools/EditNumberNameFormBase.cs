using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// What the small editors of a number and its name (EditStringNo, EditValue, EditFieldValue,
	/// EditAllergenItem) share: the two boxes with their titles, OK and Cancel. On Load the editor
	/// fills the boxes (ShowValues); OK closes it when the editor takes them (TakeValues).
	/// </summary>
	public abstract class EditNumberNameFormBase : FormEx
	{
		protected NumTextBoxCtrl numTextValue;
		protected TextBox textBoxTitle;

		/// <param name="sCaption">The caption</param>
		/// <param name="sValueTitle">Title of the number</param>
		/// <param name="sNameTitle">Title of the name</param>
		/// <param name="nNameMaxLength">Longest name allowed</param>
		protected EditNumberNameFormBase(string sCaption, string sValueTitle, string sNameTitle, int nNameMaxLength)
		{
			InitializeComponent(sCaption, sValueTitle, sNameTitle, nNameMaxLength);
			ResourceManage.ChangeControlText(Controls);
		}

		private void InitializeComponent(string sCaption, string sValueTitle, string sNameTitle, int nNameMaxLength)
		{
			this.numTextValue = new NumTextBoxCtrl();
			this.textBoxTitle = new TextBox();
			this.SuspendLayout();

			DialogLayout.AddTitledBox(this, sValueTitle, 90, this.numTextValue, 12, new Size(100, 22), 0);
			DialogLayout.AddTitledBox(this, sNameTitle, 90, this.textBoxTitle, 42, new Size(240, 21), 1);
			this.textBoxTitle.MaxLength = nNameMaxLength;
			DialogLayout.AddWideOkCancel(this, 170, 80, 2, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(364, 122);
			this.Name = GetType().Name;
			DialogLayout.SetDialogFrame(this, sCaption);
			this.Load += new EventHandler(this.EditNumberName_Load);
			this.ResumeLayout(false);
		}

		private void EditNumberName_Load(object sender, EventArgs e)
		{
			ShowValues();
			SlpUtils.ModifyFonts(textBoxTitle);
		}

		/// <summary>Fills the boxes from what the caller set.</summary>
		protected abstract void ShowValues();

		/// <summary>Shows the number, allowed from nMinimum to nMaximum, and the name.</summary>
		protected void ShowValues(int nMinimum, int nMaximum, int nValue, string sName)
		{
			numTextValue.MinimumValue = nMinimum;
			numTextValue.MaximumValue = nMaximum;
			numTextValue.NumValue = nValue;
			textBoxTitle.Text = sName;
		}

		/// <summary>Takes the boxes for the caller; false keeps the editor open.</summary>
		protected abstract bool TakeValues();

		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (TakeValues())
			{
				DialogResult = DialogResult.OK;
			}
		}
	}
}
