using System;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Traceability production total report, opened from ReportSelect: the PLU production
	/// records of the date range, scale and scale group, one row for each PLU and set of
	/// traceability values (the plain fields of the traceability report fields), with the
	/// PLU's description, sorted by the chosen field (PluGroupTotal,
	/// TraceabilityProdReportBuilder).
	/// </summary>
	public class TraceabilityProdForm : ReportFormBase
	{
		public TraceabilityProdForm()
			: base("Traceability Total Data", true)
		{
			AddSortBy(theApp.theSetup.m_SlpSetupProdReport.m_aTraceabilityProdFields.m_aFields, ProdReportGenerator.m_nId_PluId);
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			PluGroupTotal total = new PluGroupTotal(m_SlpClient, SlpProdTableId.PROD_PLU,
				theApp.theSetup.m_SlpSetupProdReport.m_aTraceabilityProdFields.m_aFields);
			SetConditions(total);
			total.orderField = OrderField;
			m_aTotalRecords = total.GetProdReportData();
			m_aFieldNameList = total.GetDisplayProdReportFieldNames();
			return new TraceabilityProdReportBuilder(sXmlFile, m_sCondition);
		}
	}
}
