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
			LabelTitleEx labelValue = new LabelTitleEx();
			LabelTitleEx labelTitle = new LabelTitleEx();
			this.numTextValue = new NumTextBoxCtrl();
			this.textBoxTitle = new TextBox();
			ButtonEx buttonOK = new ButtonEx();
			ButtonEx buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelValue.Location = new Point(12, 15);
			labelValue.Size = new Size(90, 20);
			labelValue.Text = sValueTitle;
			this.numTextValue.Location = new Point(110, 12);
			this.numTextValue.Size = new Size(100, 22);
			this.numTextValue.TabIndex = 0;

			labelTitle.Location = new Point(12, 45);
			labelTitle.Size = new Size(90, 20);
			labelTitle.Text = sNameTitle;
			this.textBoxTitle.Location = new Point(110, 42);
			this.textBoxTitle.Size = new Size(240, 21);
			this.textBoxTitle.MaxLength = nNameMaxLength;
			this.textBoxTitle.TabIndex = 1;

			buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			buttonOK.Location = new Point(170, 80);
			buttonOK.Size = new Size(85, 30);
			buttonOK.TabIndex = 2;
			buttonOK.Text = "&OK";
			buttonOK.Click += new EventHandler(this.buttonOK_Click);
			buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Location = new Point(265, 80);
			buttonCancel.Size = new Size(85, 30);
			buttonCancel.TabIndex = 3;
			buttonCancel.Text = "&Cancel";

			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(364, 122);
			this.Controls.Add(labelValue);
			this.Controls.Add(this.numTextValue);
			this.Controls.Add(labelTitle);
			this.Controls.Add(this.textBoxTitle);
			this.Controls.Add(buttonOK);
			this.Controls.Add(buttonCancel);
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = GetType().Name;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = sCaption;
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
