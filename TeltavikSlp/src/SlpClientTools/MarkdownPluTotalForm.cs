using System;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Discounted (markdown) PLU total report, opened from ReportSelect: the markdown PLU log
	/// records of the date range, scale and scale group, one row for each PLU with its
	/// description, sorted by the chosen field (MarkdownPluTotal, MarkdownPluReportBuilder).
	/// </summary>
	public class MarkdownPluTotalForm : ReportFormBase
	{
		public MarkdownPluTotalForm()
			: base("Discounted PLU Total", true)
		{
			AddSortBy(theApp.theSetup.m_SlpSetupProdReport.m_aMarkdownPluTotalFields.m_aFields, (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU);
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			MarkdownPluTotal total = new MarkdownPluTotal(m_SlpClient);
			SetConditions(total);
			total.orderField = OrderField;
			m_aTotalRecords = total.GetProdReportData();
			m_aFieldNameList = total.GetDisplayProdReportFieldNames();
			return new MarkdownPluReportBuilder(sXmlFile, m_sCondition);
		}
	}
}
