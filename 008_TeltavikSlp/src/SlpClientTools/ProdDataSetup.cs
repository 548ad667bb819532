using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The production data settings of the general setup: the day a week of production data
	/// starts on (the weekly totals run from it) and whether the production reports print
	/// landscape. The caller sets m_GeneralSetup (a locked copy) before ShowDialog and puts it
	/// back after OK.
	/// </summary>
	public class ProdDataSetup : FormEx
	{
		/// <summary>The client (set by the caller)</summary>
		public SlpClient m_SlpClient;

		/// <summary>The general setup edited (set by the caller before ShowDialog)</summary>
		public SlpGeneralSetup m_GeneralSetup;

		private ComboBoxEx comboStartDay;
		private CheckBoxEx checkLandscape;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;

		public ProdDataSetup()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			LabelTitleEx labelStartDay = new LabelTitleEx();
			this.comboStartDay = new ComboBoxEx();
			this.checkLandscape = new CheckBoxEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			labelStartDay.Text = ResourceManage.GetString("Start Day of Week");
			labelStartDay.Location = new Point(12, 15);
			labelStartDay.Size = new Size(150, 20);
			this.comboStartDay.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboStartDay.Location = new Point(170, 12);
			this.comboStartDay.Size = new Size(150, 21);
			this.comboStartDay.TabIndex = 0;
			// Item i is day i of the week, Sunday first, as SlpDayOfWeek and DayOfWeek count.
			string[] aDayNames = CultureInfo.CurrentCulture.DateTimeFormat.DayNames;
			for (int i = 0; i < 7; i++)
			{
				this.comboStartDay.Items.Add(aDayNames[i]);
			}

			this.checkLandscape.Text = ResourceManage.GetString("Print Reports in Landscape");
			this.checkLandscape.Location = new Point(12, 45);
			this.checkLandscape.Size = new Size(300, 22);
			this.checkLandscape.TabIndex = 1;

			this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
			this.buttonOK.Text = ResourceManage.GetString("OK");
			this.buttonOK.Location = new Point(190, 82);
			this.buttonOK.Size = new Size(62, 30);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Text = ResourceManage.GetString("Cancel");
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.Location = new Point(260, 82);
			this.buttonCancel.Size = new Size(62, 30);
			this.buttonCancel.TabIndex = 3;

			this.ClientSize = new Size(336, 124);
			this.Controls.Add(labelStartDay);
			this.Controls.Add(this.comboStartDay);
			this.Controls.Add(this.checkLandscape);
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
			this.Load += new EventHandler(this.ProdDataSetup_Load);
			this.ResumeLayout(false);
		}

		private void ProdDataSetup_Load(object sender, EventArgs e)
		{
			this.Text = ResourceManage.GetString("Production Data Setup");
			int nDay = m_GeneralSetup.m_nStartDayOfWeek;
			this.comboStartDay.SelectedIndex = (nDay >= 0 && nDay < 7) ? nDay : 0;
			this.checkLandscape.Checked = m_GeneralSetup.m_bPageSetting;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_GeneralSetup.m_nStartDayOfWeek = this.comboStartDay.SelectedIndex;
			m_GeneralSetup.m_bPageSetting = this.checkLandscape.Checked;
			this.DialogResult = DialogResult.OK;
		}
	}
}
