/*
 * Holds one scale's totals, or the combined totals when ScaleID is int.MaxValue, as integer
 * amounts. Each amount has two string forms: a report form (Rpt) with digit separators and the
 * CurrencyUnit, and a plain export form (Exp). Both pass DecPtDigits to the Int2String extensions,
 * so CurrencyUnit and DecPtDigits should be set before any formatted property is read. Discounts
 * and PaidOut are stored negative and flipped for display, while AccountPayment shows its absolute
 * value only in the report form.
 */
using System;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Data for total receipt
    /// schema: TS_AGGRECATE
    /// </summary>
    public class ScaleIndividualTotalsData
    {
        // Scale相当の日計、週計、月計、年計では、ScaleIDは
        // int.MaxValue

        private int m_nScaleId = -1;
        private string m_sScaleName = string.Empty;

        /// <summary>
        /// The id and name are fixed once constructed; no check is made on either, so a null name
        /// comes back through ScaleName.
        /// </summary>
        public ScaleIndividualTotalsData(int nScaleId, string sScaleName)
        {
            m_nScaleId = nScaleId;
            m_sScaleName = sScaleName;
        }

        // Scale別 帳票データをセットする通貨単位
        public string CurrencyUnit { get; set; }

        // Scale別 帳票データをセットする小数点位置
        public int DecPtDigits { get; set; }

        public int ScaleID { get { return m_nScaleId; } }

        public string ScaleName { get { return m_sScaleName; } }
        /// <summary>
        /// Gives "Scale: name" from the resource label, or just "Total Scales:" with no name for
        /// the combined row.
        /// </summary>
        public string ScaleNameFormatRpt
        {
            get
            {
                if (m_nScaleId != int.MaxValue)
                {
                    return string.Format("{0}: {1}", ResourceManage.GetString("Scale"), ScaleName);
                }
                else
                {
                    return string.Format("{0}:", ResourceManage.GetString("Total Scales"));
                }
            }
        }
        /// <summary>
        /// The bare name, or the resource "Total Scales" label for the combined row.
        /// </summary>
        public string ScaleNameFormatExp
        {
            get
            {
                if (m_nScaleId != int.MaxValue)
                {
                    return ScaleName;
                }
                else
                {
                    return ResourceManage.GetString("Total Scales");
                }
            }
        }

        public int CashTenders { get; set; }
        public string CashTendersFormatRpt
        {
            get
            {
                // Goes through SetCurrency, e.g. unit "$" and formatted text "1,234.50" give
                // "$1,234.50".
                return SetCurrency(CashTenders.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string CashTendersFormatExp
        {
            get
            {
                // The export form has no currency unit and no digit separators from this class,
                // and keeps the sign.
                return CashTenders.Int2String(DecPtDigits);
            }
        }

        public int CreditTenders { get; set; }
        public string CreditTendersFormatRpt
        {
            get
            {
                return SetCurrency(CreditTenders.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string CreditTendersFormatExp
        {
            get
            {
                return CreditTenders.Int2String(DecPtDigits);
            }
        }

        public int AccountTenders { get; set; }
        public string AccountTendersFormatRpt
        {
            get
            {
                return SetCurrency(AccountTenders.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string AccountTendersFormatExp
        {
            get
            {
                return AccountTenders.Int2String(DecPtDigits);
            }
        }

        public int CouponTenders { get; set; }
        public string CouponTendersFormatRpt
        {
            get
            {
                return SetCurrency(CouponTenders.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string CouponTendersFormatExp
        {
            get
            {
                return CouponTenders.Int2String(DecPtDigits);
            }
        }

        /// <summary>
        /// Set independently; this class does not derive it from the credit, account or coupon
        /// amounts.
        /// </summary>
        public int OtherThanCash { get; set; }
        public string OtherThanCashFormatRpt
        {
            get
            {
                return SetCurrency(OtherThanCash.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string OtherThanCashFormatExp
        {
            get
            {
                return OtherThanCash.Int2String(DecPtDigits);
            }
        }

        public int TotalSales { get; set; }
        public string TotalSalesFormatRpt
        {
            get
            {
                return SetCurrency(TotalSales.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string TotalSalesFormatExp
        {
            get
            {
                return TotalSales.Int2String(DecPtDigits);
            }
        }

        public int TotalGST { get; set; }
        public string TotalGSTFormatRpt
        {
            get
            {
                return SetCurrency(TotalGST.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string TotalGSTFormatExp
        {
            get
            {
                return TotalGST.Int2String(DecPtDigits);
            }
        }

        public int AccountPayment { get; set; }
        public string AccountPaymentFormatRpt
        {
            get
            {
                // Math.Abs drops the sign only in the report, so -500 shows from 500 here while
                // the export form keeps -500.
                return SetCurrency(Math.Abs(AccountPayment).Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string AccountPaymentFormatExp
        {
            get
            {
                return AccountPayment.Int2String(DecPtDigits);
            }
        }

        public int ServiceCharge { get; set; }
        public string ServiceChargeFormatRpt
        {
            get
            {
                return SetCurrency(ServiceCharge.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string ServiceChargeFormatExp
        {
            get
            {
                return ServiceCharge.Int2String(DecPtDigits);
            }
        }

        public int Discounts { get; set; }
        public string DiscountsFormatRpt
        {
            get
            {
                var discounts = 0 - Discounts;  // aggregate_discountにはマイナス値が入っている
                return SetCurrency(discounts.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }

        public string DiscountsFormatExp
        {
            get
            {
                // Flipped in the export as well, e.g. a stored -250 exports from 250.
                return (0 - Discounts).Int2String(DecPtDigits);
            }
        }

        public int Returns { get; set; }
        public string ReturnsFormatRpt
        {
            get
            {
                return SetCurrency(Returns.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string ReturnsFormatExp
        {
            get
            {
                return Returns.Int2String(DecPtDigits);
            }
        }

        public int Customers { get; set; }
        public string CustomersFormatRpt
        {
            get
            {
                // A count, so it gets neither decimal formatting nor a currency unit, and both
                // forms are the same.
                return Customers.ToString();
            }
        }
        public string CustomersFormatExp
        {
            get
            {
                return Customers.ToString();
            }
        }

        public int PaidIn { get; set; }
        public string PaidInFormatRpt
        {
            get
            {
                return SetCurrency(PaidIn.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string PaidInFormatExp
        {
            get
            {
                return PaidIn.Int2String(DecPtDigits);
            }
        }

         public int PaidOut { get; set; }
        public string PaidOutFormatRpt
        {
            get
            {
                var paidOut = 0 - PaidOut;  // aggregate_paid_outにはマイナス値が入っている
                return SetCurrency(paidOut.Int2StringWithDigitSeparator(DecPtDigits));
            }
        }
        public string PaidOutFormatExp
        {
            get
            {
                // Like Discounts, the sign is flipped in both forms, e.g. a stored -300 gives 300.
                return (0 - PaidOut).Int2String(DecPtDigits);
            }
        }

        public ScaleIndividualTotalsData Clone()
        {
            // A shallow copy, but every field is an int or an immutable string, so changing the
            // copy leaves the original alone.
            return (ScaleIndividualTotalsData)this.MemberwiseClone();
        }

        private string SetCurrency(string sNumericValue)
        {
            // Null or empty formatted text gives an empty string rather than a bare currency unit.
            if (string.IsNullOrEmpty(sNumericValue)) return ""; 
            if (sNumericValue.StartsWith("-"))
            {
                // Keeps the minus sign ahead of the unit, e.g. "-1,000" with "$" gives "-$1,000";
                // a null CurrencyUnit concatenates as empty.
                return sNumericValue.Substring(0,1) + CurrencyUnit + sNumericValue.Substring(1, sNumericValue.Length - 1);
            }
            else
            {
                return CurrencyUnit + sNumericValue;
            }
        }
    }
}
