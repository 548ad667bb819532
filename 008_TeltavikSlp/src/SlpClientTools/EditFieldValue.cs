using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one entry of a value list (a field's values, the price zones): its value, kept
	/// between m_nMinimumValue and m_nMaximumValue, and its title. The caller sets m_nValue,
	/// m_sTitle and m_nSetupType (the setup the list belongs to, named in the title bar) and reads
	/// m_nValue and m_sTitle back after OK.
	/// </summary>
	public class EditFieldValue : FormEx
	{
		/// <summary>The value</summary>
		public int m_nValue = 0;
		/// <summary>The title shown for the value</summary>
		public string m_sTitle = "";
		/// <summary>The setup the value list belongs to</summary>
		public SlpSetupType m_nSetupType;
		/// <summary>Lowest value allowed</summary>
		public int m_nMinimumValue = 0;
		/// <summary>Highest value allowed</summary>
		public int m_nMaximumValue = 99999999;

		private NumTextBoxCtrl numTextValue;
		private TextBox textBoxTitle;

		public EditFieldValue()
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
			labelValue.Text = "Value";
			this.numTextValue.Location = new Point(110, 12);
			this.numTextValue.Size = new Size(100, 22);
			this.numTextValue.TabIndex = 0;

			labelTitle.Location = new Point(12, 45);
			labelTitle.Size = new Size(90, 20);
			labelTitle.Text = "Title";
			this.textBoxTitle.Location = new Point(110, 42);
			this.textBoxTitle.Size = new Size(240, 21);
			this.textBoxTitle.MaxLength = 64;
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
			this.Name = "EditFieldValue";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Edit Value";
			this.Load += new EventHandler(this.EditFieldValue_Load);
			this.ResumeLayout(false);
		}

		private void EditFieldValue_Load(object sender, EventArgs e)
		{
			string sSetupName = SlpUtils.GetSlpSetupTypeName(m_nSetupType);
			if (!string.IsNullOrEmpty(sSetupName))
			{
				Text = sSetupName;
			}
			numTextValue.MinimumValue = m_nMinimumValue;
			numTextValue.MaximumValue = m_nMaximumValue;
			numTextValue.NumValue = Math.Max(m_nMinimumValue, Math.Min(m_nMaximumValue, m_nValue));
			textBoxTitle.Text = m_sTitle;
			SlpUtils.ModifyFonts(textBoxTitle);
		}

		/// <summary>
		/// Takes the value when it lies in the range allowed.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			int nValue = numTextValue.NumValue;
			if (nValue < m_nMinimumValue || nValue > m_nMaximumValue)
			{
				MessageBox.Show(string.Format(ResourceManage.GetString("MsgValOutOfRange"), m_nMinimumValue, m_nMaximumValue),
					SlpApp.theApp.sSoftName);
				numTextValue.Focus();
				return;
			}
			m_nValue = nValue;
			m_sTitle = textBoxTitle.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
