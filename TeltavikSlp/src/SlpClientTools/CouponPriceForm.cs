using System;
using System.Collections;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Coupon price total report, opened from ReportSelect: the records of the date range, scale
	/// and scale group totalled by their column 2 (which CouponPriceTotal totals by as the price
	/// and shows as the scale, named), sorted by the chosen field (CouponPriceTotal,
	/// CouponPriceReportBuilder).
	/// </summary>
	public class CouponPriceForm : ReportFormBase
	{
		/// <summary>Column the records are totalled by (2, the scale)</summary>
		private const int FIELD_PRICE = 2;

		public CouponPriceForm()
			: base("Coupon Price Totals", true)
		{
			AddSortBy(theApp.theSetup.m_SlpSetupProdReport.m_aCouponPriceFields.m_aFields, FIELD_PRICE);
		}

		protected override ReportBuilder CreateReport(string sXmlFile)
		{
			CouponPriceTotal total = new CouponPriceTotal(m_SlpClient);
			SetConditions(total);
			total.orderField = OrderField;
			// The generator swaps the scale ids of its rows for these scales' names.
			SlpArrayList aScales;
			m_SlpClient.GetScaleStatusList(out aScales);
			if (aScales != null)
				total.scaleList = aScales;
			m_aTotalRecords = total.GetProdReportData();
			m_aFieldNameList = total.GetDisplayProdReportFieldNames();
			CouponPriceReportBuilder.m_bLandscapeFlag = previewControl1.m_bPageSetting;
			return new CouponPriceReportBuilder(sXmlFile, m_sCondition);
		}
	}
}
