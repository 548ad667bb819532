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

			DialogLayout.AddRow(this, "Flag Name", 120, this.textName, 0, 220);
			this.textName.MaxLength = 32;
			this.checkEnabled.Text = ResourceManage.GetString("Enable");
			this.checkEnabled.Location = new Point(140, 42);
			this.checkEnabled.Size = new Size(200, 20);
			this.checkEnabled.TabIndex = 1;
			this.Controls.Add(this.checkEnabled);
			DialogLayout.AddRow(this, "UNI-7 Flag No.", 120, this.numTextUni7Flag, 2, 80);
			this.numTextUni7Flag.m_nMaxValue = 99;
			DialogLayout.AddRow(this, "NET4 Flag No.", 120, this.numTextNet4Flag, 3, 80);
			this.numTextNet4Flag.m_nMaxValue = 99;
			DialogLayout.AddRow(this, "Decimal Places", 120, this.numTextDecPt, 4, 80);
			this.numTextDecPt.m_nMaxValue = 4;

			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 140, 170, 5, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(376, 212);
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Campaign Flag"));
			this.Load += new EventHandler(this.EditCampaignFlag_Load);
			this.ResumeLayout(false);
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
