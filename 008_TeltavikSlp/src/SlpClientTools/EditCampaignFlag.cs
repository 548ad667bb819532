using System;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits one campaign flag: its name, whether it is in use, the flag numbers the UNI-7 and
	/// NET4 scales know it by and the decimal places of its value. The caller sets m_CampaignFlag
	/// (a new flag or a copy) before ShowDialog and reads it back after OK.
	/// </summary>
	public class EditCampaignFlag : FormEx
	{
		/// <summary>The flag edited (set by the caller before ShowDialog)</summary>
		public SlpCampaignFlag m_CampaignFlag;

		private TextBox textName;
		private CheckBoxEx checkEnabled;
		private NumTextBox numTextUni7Flag;
		private NumTextBox numTextNet4Flag;
		private NumTextBox numTextDecPt;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public EditCampaignFlag()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.textName = new TextBox();
			this.checkEnabled = new CheckBoxEx();
			this.numTextUni7Flag = new NumTextBox();
			this.numTextNet4Flag = new NumTextBox();
			this.numTextDecPt = new NumTextBox();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			AddRow("Flag Name", this.textName, 0, 220);
			this.textName.MaxLength = 32;
			this.checkEnabled.Text = ResourceManage.GetString("Enable");
			this.checkEnabled.Location = new Point(140, 42);
			this.checkEnabled.Size = new Size(200, 20);
			this.checkEnabled.TabIndex = 1;
			this.Controls.Add(this.checkEnabled);
			AddRow("UNI-7 Flag No.", this.numTextUni7Flag, 2, 80);
			this.numTextUni7Flag.m_nMaxValue = 99;
			AddRow("NET4 Flag No.", this.numTextNet4Flag, 3, 80);
			this.numTextNet4Flag.m_nMaxValue = 99;
			AddRow("Decimal Places", this.numTextDecPt, 4, 80);
			this.numTextDecPt.m_nMaxValue = 4;

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(140, 170);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(210, 170);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 6;
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);

			this.ClientSize = new Size(376, 212);
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Font = new Font("Tahoma", 9F);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = ResourceManage.GetString("Campaign Flag");
			this.Load += new EventHandler(this.EditCampaignFlag_Load);
			this.ResumeLayout(false);
		}

		/// <summary>A title and its box on row nRow.</summary>
		private void AddRow(string sTitle, Control control, int nRow, int nWidth)
		{
			LabelTitleEx label = new LabelTitleEx();
			label.Text = ResourceManage.GetString(sTitle);
			label.Location = new Point(12, 15 + 30 * nRow);
			label.Size = new Size(120, 20);
			control.Location = new Point(140, 12 + 30 * nRow);
			control.Size = new Size(nWidth, 21);
			control.TabIndex = nRow;
			this.Controls.Add(label);
			this.Controls.Add(control);
		}

		private void EditCampaignFlag_Load(object sender, EventArgs e)
		{
			if (m_CampaignFlag == null)
			{
				m_CampaignFlag = new SlpCampaignFlag();
			}
			this.textName.Text = m_CampaignFlag.m_sName;
			this.checkEnabled.Checked = m_CampaignFlag.m_bIsEnabled;
			this.numTextUni7Flag.NumValue = m_CampaignFlag.m_nUni7Flag;
			this.numTextNet4Flag.NumValue = m_CampaignFlag.m_nNET4Flag;
			this.numTextDecPt.NumValue = m_CampaignFlag.m_nDecPtDigits;
		}

		/// <summary>
		/// A flag needs a name; the numbers are kept within their ranges by the boxes.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			if (this.textName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, ResourceManage.GetString("MsgEnterName"), this.Text);
				this.textName.Focus();
				return;
			}
			m_CampaignFlag.m_sName = this.textName.Text.Trim();
			m_CampaignFlag.m_bIsEnabled = this.checkEnabled.Checked;
			m_CampaignFlag.m_nUni7Flag = this.numTextUni7Flag.LimitCheck(this.numTextUni7Flag.NumValue);
			m_CampaignFlag.m_nNET4Flag = this.numTextNet4Flag.LimitCheck(this.numTextNet4Flag.NumValue);
			m_CampaignFlag.m_nDecPtDigits = this.numTextDecPt.LimitCheck(this.numTextDecPt.NumValue);
			this.DialogResult = DialogResult.OK;
		}
	}
}
