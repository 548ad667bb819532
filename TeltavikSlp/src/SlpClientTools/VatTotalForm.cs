using System;
using System.Collections;

using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// VAT total report, opened from ReportSelect: the VAT total records of the date range,
	/// scale and scale group, one row for each PLU with its VAT rate and summed values, sorted
	/// by the chosen field (VatTotal, VatReportBuilder).
	/// </summary>
	public class VatTotalForm : ReportFormBase
	{
		/// <summary>Column of the PLU number in a VAT total record</summary>
		private const int FIELD_PLU = 3;

		public VatTotalForm()
			: base("VAT Total", true)
		{
			AddSortBy(theApp.theSetup.m_SlpSetupProdReport.m_aVatTotalFields.m_aFields, FIELD_PLU);
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			VatTotal total = new VatTotal(m_SlpClient);
			SetConditions(total);
			total.orderField = OrderField;
			m_aTotalRecords = total.GetProdReportData();
			m_aFieldNameList = total.GetDisplayProdReportFieldNames();
			return new VatReportBuilder(sXmlFile, m_sCondition);
		}
	}
}
