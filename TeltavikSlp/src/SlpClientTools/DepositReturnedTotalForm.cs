using System;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Deposit returned total report, opened from ReportSelect: the deposit returned records of
	/// the date range, scale and scale group, one row for each deposit PLU with its description
	/// and summed values, sorted by the chosen field (PluGroupTotal,
	/// DepositReturnedReportBuilder).
	/// </summary>
	public class DepositReturnedTotalForm : ReportFormBase
	{
		public DepositReturnedTotalForm()
			: base("Deposit Returned Total", true)
		{
			AddSortBy(theApp.theSetup.m_SlpSetupProdReport.m_aDepositReturnedTotalFields.m_aFields, ProdReportGenerator.m_nId_PluId);
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			PluGroupTotal total = new PluGroupTotal(m_SlpClient, SlpProdTableId.DEPOSIT_RETURNED,
				theApp.theSetup.m_SlpSetupProdReport.m_aDepositReturnedTotalFields.m_aFields);
			SetConditions(total);
			total.orderField = OrderField;
			m_aTotalRecords = total.GetProdReportData();
			m_aFieldNameList = total.GetDisplayProdReportFieldNames();
			// The builder reads the orientation while it lays out the description column.
			DepositReturnedReportBuilder.m_bLandscapeFlag = previewControl1.m_bPageSetting;
			return new DepositReturnedReportBuilder(sXmlFile, m_sCondition);
		}
	}
}
