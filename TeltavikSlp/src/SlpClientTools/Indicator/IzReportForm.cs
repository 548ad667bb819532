using System;

using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
	/// <summary>
	/// The indicator reports, opened from the main window's Indicator menu: the report chosen
	/// (the daily, hourly, item or range totals of the indicator production records of the date
	/// range and scale, or the item list) made by its generator and laid out by
	/// IzItemProdReportBuilder. The caller sets m_SlpClient before showing the form.
	/// </summary>
	public class IzReportForm : ReportFormBase
	{
		/// <summary>String keys of the reports, in the order of the Report list</summary>
		private static readonly string[] s_aReports = { "Daily Totals", "Hourly Totals", "Item Totals", "Specified Range Totals", "Item List" };

		private ComboBoxEx comboReport;

		public IzReportForm()
			: base("Indicator Reports", true, false)
		{
			comboReport = NewCombo("comboReport");
			foreach (string sReport in s_aReports)
				comboReport.Items.Add(ResourceManage.GetString(sReport));
			comboReport.SelectedIndex = 0;
			AddConditionRow("Report", comboReport);
		}

		/// <summary>
		/// The report log names the report as the report centre has it do.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			ReportLogControl log = ReportLogControl.GetInstance();
			log.MySlpClient = m_SlpClient;
			log.Initialize();
			log.ReportName = this.Text;
			base.OnLoad(e);
		}

		protected override string[] ExtraConditions()
		{
			return new string[] { comboReport.Text };
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			IzBaseGenerator generator;
			switch (comboReport.SelectedIndex)
			{
				case 1: generator = new IzHourlyTotalGenerator(m_SlpClient); break;
				case 2: generator = new IzItemTotalGenerator(m_SlpClient); break;
				case 3: generator = new IzSpecifiedRangeTotalGenerator(m_SlpClient); break;
				case 4: generator = new IzItemGenerator(m_SlpClient); break;
				default: generator = new IzDailyTotalGenerator(m_SlpClient); break;
			}
			IzTotalBaseGenerator total = generator as IzTotalBaseGenerator;
			if (total != null)
			{
				total.RefineDateTime = new IzBaseGenerator.RefineRange<DateTime>(datePickerFrom.Value.Date, datePickerTo.Value.Date);
				total.RefineScaleId = new IzBaseGenerator.RefineValue<int>(ScaleId >= 0, ScaleId);
				// The item totals are listed by item; the others by their date.
				if (!(total is IzItemTotalGenerator))
					total.OrderField = 0;
			}
			m_aTotalRecords = generator.GetData();
			m_aFieldNameList = generator.GetDisplayFieldNames();
			IzItemProdReportBuilder.m_bLandscapeFlag = previewControl1.m_bPageSetting;
			return new IzItemProdReportBuilder(sXmlFile, m_sCondition);
		}
	}
}
