using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The fields of the production reports, one list per report (SlpSetupType ProdReportFields):
	/// which fields a report prints and in what order. The PLU and traceability reports have
	/// extension fields (the price master fields) besides their own. A new object starts with
	/// the shipped lists.
	/// </summary>
	[Serializable]
	public class SlpSetupProdReport
	{
		/// <summary>PLU production fields</summary>
		public SlpFieldList m_aPluProdFields = DefaultFields(nameof(m_aPluProdFields));
		/// <summary>PLU production extension fields (price master)</summary>
		public SlpFieldList m_aPluProdExtensionFields = DefaultFields(nameof(m_aPluProdExtensionFields));
		/// <summary>Hourly production fields</summary>
		public SlpFieldList m_aHourlyProdFields = DefaultFields(nameof(m_aHourlyProdFields));
		/// <summary>Operator production fields</summary>
		public SlpFieldList m_aOperatorProdFields = DefaultFields(nameof(m_aOperatorProdFields));
		/// <summary>Batch production fields</summary>
		public SlpFieldList m_aBatchProdFields = DefaultFields(nameof(m_aBatchProdFields));
		/// <summary>Traceability production fields</summary>
		public SlpFieldList m_aTraceabilityProdFields = DefaultFields(nameof(m_aTraceabilityProdFields));
		/// <summary>Traceability production extension fields (price master)</summary>
		public SlpFieldList m_aTraceabilityProdExtensionFields = DefaultFields(nameof(m_aTraceabilityProdExtensionFields));
		/// <summary>Markdown PLU total fields</summary>
		public SlpFieldList m_aMarkdownPluTotalFields = DefaultFields(nameof(m_aMarkdownPluTotalFields));
		/// <summary>Returned PLU total fields</summary>
		public SlpFieldList m_aReturnedPluTotalFields = DefaultFields(nameof(m_aReturnedPluTotalFields));
		/// <summary>Deposit returned total fields</summary>
		public SlpFieldList m_aDepositReturnedTotalFields = DefaultFields(nameof(m_aDepositReturnedTotalFields));
		/// <summary>VAT total fields</summary>
		public SlpFieldList m_aVatTotalFields = DefaultFields(nameof(m_aVatTotalFields));
		/// <summary>Operator void total fields</summary>
		public SlpFieldList m_aOperatorVoidTotalFields = DefaultFields(nameof(m_aOperatorVoidTotalFields));
		/// <summary>PLU void total fields</summary>
		public SlpFieldList m_aPluVoidTotalFields = DefaultFields(nameof(m_aPluVoidTotalFields));
		/// <summary>Paid in / paid out fields</summary>
		public SlpFieldList m_aPaidInOutFields = DefaultFields(nameof(m_aPaidInOutFields));
		/// <summary>Minus PLU fields</summary>
		public SlpFieldList m_aMinusPluFields = DefaultFields(nameof(m_aMinusPluFields));
		/// <summary>Coupon price fields</summary>
		public SlpFieldList m_aCouponPriceFields = DefaultFields(nameof(m_aCouponPriceFields));
		/// <summary>Drawer open report fields</summary>
		public SlpFieldList m_aDrawerReportFields = DefaultFields(nameof(m_aDrawerReportFields));

		internal static SlpFieldList NewFieldList()
		{
			return new SlpFieldList(new SlpArrayList());
		}

		/// <summary>The shipped default of one of the lists (SetupFields.txt), empty when none ships.</summary>
		private static SlpFieldList DefaultFields(string sMember)
		{
			return SlpDefaultFields.Create(SlpSetupType.ProdReportFields, sMember);
		}

		//==========================================
		/// <summary>
		/// Returns the PLU production fields followed by their extension fields, as a new list
		/// (the fields themselves are shared).
		/// </summary>
		/// <returns>The fields</returns>
		public SlpFieldList GetPluProdFieldsWithExtension()
		{
			return Join(m_aPluProdFields, m_aPluProdExtensionFields);
		}

		//==========================================
		/// <summary>
		/// Returns the traceability production fields followed by their extension fields, as a
		/// new list (the fields themselves are shared).
		/// </summary>
		/// <returns>The fields</returns>
		public SlpFieldList GetTraceabilityProdFieldsWithExtension()
		{
			return Join(m_aTraceabilityProdFields, m_aTraceabilityProdExtensionFields);
		}

		internal static SlpFieldList Join(SlpFieldList first, SlpFieldList second)
		{
			SlpArrayList aFields = new SlpArrayList();
			if (first != null && first.m_aFields != null)
			{
				aFields.AddRange(first.m_aFields);
			}
			if (second != null && second.m_aFields != null)
			{
				aFields.AddRange(second.m_aFields);
			}
			return new SlpFieldList(aFields);
		}

		//==========================================
		/// <summary>
		/// Writes the report fields to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}
