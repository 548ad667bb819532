using System;
using System.Collections;

using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Returned PLU total report, opened from ReportSelect: the returned PLU records of the date
	/// range, scale and scale group, one row for each PLU with its description, sorted by the
	/// chosen field (ReturnedPluTotal, ReturnedPluReportBuilder).
	/// </summary>
	public class ReturnedPluTotalForm : ReportFormBase
	{
		public ReturnedPluTotalForm()
			: base("Returned Plu Total", true)
		{
			AddSortBy(theApp.theSetup.m_SlpSetupProdReport.m_aReturnedPluTotalFields.m_aFields, (int)SlpProduceFieldId.plu_id);
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			ReturnedPluTotal total = new ReturnedPluTotal(m_SlpClient);
			SetConditions(total);
			total.orderField = OrderField;
			m_aTotalRecords = total.GetProdReportData();
			m_aFieldNameList = total.GetDisplayProdReportFieldNames();
			// The builder reads the orientation while it lays out the description column.
			ReturnedPluReportBuilder.m_bLandscapeFlag = previewControl1.m_bPageSetting;
			return new ReturnedPluReportBuilder(sXmlFile, m_sCondition);
		}
	}
}
