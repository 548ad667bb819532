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
			this.comboStartDay = new ComboBoxEx();
			this.checkLandscape = new CheckBoxEx();
			this.buttonOK = new ButtonEx();
			this.buttonCancel = new ButtonEx();
			this.SuspendLayout();

			this.comboStartDay.DropDownStyle = ComboBoxStyle.DropDownList;
			DialogLayout.AddRow(this, "Start Day of Week", 150, this.comboStartDay, 0, 150);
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
			this.Controls.Add(this.checkLandscape);
			DialogLayout.AddOkCancel(this, this.buttonOK, this.buttonCancel, 190, 82, 2, new EventHandler(this.buttonOK_Click));

			this.ClientSize = new Size(336, 124);
			DialogLayout.SetDialogFrame(this, null);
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
