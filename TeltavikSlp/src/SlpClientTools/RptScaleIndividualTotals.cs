using System;
using System.Collections.Generic;
using System.Reflection;

using GrapeCity.ActiveReports;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The scale individual totals report (HourlyTotalForm, scale totals): one line a scale and a
	/// last line for all scales, each with the printed amounts of its ScaleIndividualTotalsData
	/// (the ...FormatRpt values: tenders, sales, the VAT, payments, charges, discounts, returns,
	/// customers, paid in and out). The page header gives the report's day; the VAT column is
	/// headed with the site's VAT label.
	/// </summary>
	public class RptScaleIndividualTotals : SectionReport
	{
		/// <summary>Data field of each column and the string key of its heading, in order</summary>
		private static readonly string[,] m_aColumns =
		{
			{ "ScaleNameFormatRpt", "Scale" },
			{ "CashTendersFormatRpt", "Cash" },
			{ "CreditTendersFormatRpt", "Credit" },
			{ "AccountTendersFormatRpt", "Account" },
			{ "CouponTendersFormatRpt", "Coupon" },
			{ "OtherThanCashFormatRpt", "Other Than Cash" },
			{ "TotalSalesFormatRpt", "Total Sales" },
			{ "TotalGSTFormatRpt", null },
			{ "AccountPaymentFormatRpt", "Account Payment" },
			{ "ServiceChargeFormatRpt", "Service Charge" },
			{ "DiscountsFormatRpt", "Discounts" },
			{ "ReturnsFormatRpt", "Returns" },
			{ "CustomersFormatRpt", "Customers" },
			{ "PaidInFormatRpt", "Paid In" },
			{ "PaidOutFormatRpt", "Paid Out" },
		};

		private DateTime m_dtDate;
		private string m_sVatLabel;

		/// <param name="dtDate">The report's day</param>
		/// <param name="sVatLabel">The site's name of the VAT (general setup), heading the VAT column</param>
		public RptScaleIndividualTotals(DateTime dtDate, string sVatLabel)
		{
			m_dtDate = dtDate;
			m_sVatLabel = string.IsNullOrEmpty(sVatLabel) ? ResourceManage.GetString("VAT") : sVatLabel;
		}

		protected override IList<string> GetHeader()
		{
			return new string[]
			{
				ResourceManage.GetString("Scale Individual Totals"),
				ResourceManage.GetString("Date :") + m_dtDate.ToShortDateString(),
				string.Empty
			};
		}

		/// <summary>
		/// The bound fields of a record, read by name; a field the record lacks is empty.
		/// </summary>
		protected override IList<KeyValuePair<string, object>> GetFields(object record)
		{
			List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();
			for (int i = 0; i < m_aColumns.GetLength(0); i++)
			{
				string sHeading = (m_aColumns[i, 1] == null) ? m_sVatLabel : ResourceManage.GetString(m_aColumns[i, 1]);
				PropertyInfo property = record.GetType().GetProperty(m_aColumns[i, 0], BindingFlags.Public | BindingFlags.Instance);
				object value = (property != null) ? property.GetValue(record, null) : null;
				fields.Add(new KeyValuePair<string, object>(sHeading, value));
			}
			return fields;
		}
	}
}
