using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The fields of the production reports, one list per report (SlpSetupType ProdReportFields):
	/// which fields a report prints and in what order. The PLU and traceability reports have
	/// extension fields (the price master fields) besides their own.
	/// </summary>
	[Serializable]
	public class SlpSetupProdReport
	{
		/// <summary>PLU production fields</summary>
		public SlpFieldList m_aPluProdFields = NewFieldList();
		/// <summary>PLU production extension fields (price master)</summary>
		public SlpFieldList m_aPluProdExtensionFields = NewFieldList();
		/// <summary>Hourly production fields</summary>
		public SlpFieldList m_aHourlyProdFields = NewFieldList();
		/// <summary>Operator production fields</summary>
		public SlpFieldList m_aOperatorProdFields = NewFieldList();
		/// <summary>Batch production fields</summary>
		public SlpFieldList m_aBatchProdFields = NewFieldList();
		/// <summary>Traceability production fields</summary>
		public SlpFieldList m_aTraceabilityProdFields = NewFieldList();
		/// <summary>Traceability production extension fields (price master)</summary>
		public SlpFieldList m_aTraceabilityProdExtensionFields = NewFieldList();
		/// <summary>Markdown PLU total fields</summary>
		public SlpFieldList m_aMarkdownPluTotalFields = NewFieldList();
		/// <summary>Returned PLU total fields</summary>
		public SlpFieldList m_aReturnedPluTotalFields = NewFieldList();
		/// <summary>Deposit returned total fields</summary>
		public SlpFieldList m_aDepositReturnedTotalFields = NewFieldList();
		/// <summary>VAT total fields</summary>
		public SlpFieldList m_aVatTotalFields = NewFieldList();
		/// <summary>Operator void total fields</summary>
		public SlpFieldList m_aOperatorVoidTotalFields = NewFieldList();
		/// <summary>PLU void total fields</summary>
		public SlpFieldList m_aPluVoidTotalFields = NewFieldList();
		/// <summary>Paid in / paid out fields</summary>
		public SlpFieldList m_aPaidInOutFields = NewFieldList();
		/// <summary>Minus PLU fields</summary>
		public SlpFieldList m_aMinusPluFields = NewFieldList();
		/// <summary>Coupon price fields</summary>
		public SlpFieldList m_aCouponPriceFields = NewFieldList();
		/// <summary>Drawer open report fields</summary>
		public SlpFieldList m_aDrawerReportFields = NewFieldList();

		internal static SlpFieldList NewFieldList()
		{
			return new SlpFieldList(new SlpArrayList());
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
