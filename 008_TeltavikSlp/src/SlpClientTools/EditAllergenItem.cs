using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits an allergen item: its number and its description. The caller hands the item over in
	/// the static RecNo and Description before ShowDialog and reads them back after OK.
	/// </summary>
	public class EditAllergenItem : FormEx
	{
		/// <summary>Number of the item edited</summary>
		public static int RecNo = 0;
		/// <summary>Description of the item edited</summary>
		public static string Description = "";

		private NumTextBoxCtrl numTextValue;
		private TextBox textBoxTitle;

		public EditAllergenItem()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);
		}

		private void InitializeComponent()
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
			labelValue.Text = "No.";
			this.numTextValue.Location = new Point(110, 12);
			this.numTextValue.Size = new Size(100, 22);
			this.numTextValue.TabIndex = 0;

			labelTitle.Location = new Point(12, 45);
			labelTitle.Size = new Size(90, 20);
			labelTitle.Text = "Description";
			this.textBoxTitle.Location = new Point(110, 42);
			this.textBoxTitle.Size = new Size(240, 21);
			this.textBoxTitle.MaxLength = 100;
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
			this.Name = "EditAllergenItem";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Allergen Item";
			this.Load += new EventHandler(this.EditAllergenItem_Load);
			this.ResumeLayout(false);
		}

		private void EditAllergenItem_Load(object sender, EventArgs e)
		{
			numTextValue.MinimumValue = 1;
			numTextValue.MaximumValue = 9999;
			numTextValue.NumValue = Math.Max(1, Math.Min(9999, RecNo));
			textBoxTitle.Text = Description ?? "";
			SlpUtils.ModifyFonts(textBoxTitle);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			RecNo = numTextValue.NumValue;
			Description = textBoxTitle.Text.Trim();
			DialogResult = DialogResult.OK;
		}
	}
}
