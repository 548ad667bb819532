/*
 * Builds the column layout and title for the coupon price totals report from the coupon price
 * field list in the shared setup. InitReportBuilderTitle keeps printable fields except ids 1 and
 * 3, sorts them into m_aFields, and pairs each column width with an alignment. The static
 * m_bLandscapeFlag is read during construction and shared by every instance, so it has to be set
 * before the builder is created.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for CouponPriceReportBuilder.
    /// </summary>
    public class CouponPriceReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "Coupon Price Totals";
        public static bool m_bLandscapeFlag;

        public CouponPriceReportBuilder(string xml_name, string condition)
            : base(xml_name)
        {
            this.InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aCouponPriceFields.m_aFields);

            reportTitle = ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }

        protected override void InitReportBuilderTitle(ArrayList aReportFileds)
        {
            try
            {
                // Any cast or setup failure inside the try is swallowed, which leaves only the
                // columns added so far.
                IEnumerator enumerator = aReportFileds.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (((SlpField)enumerator.Current).m_bIsPrint
                        && ((SlpField)enumerator.Current).m_nId != 1
                        && ((SlpField)enumerator.Current).m_nId != 3)
                        m_aFields.Add((SlpField)enumerator.Current);
                }

                m_aFields.Sort(new ProdReportFieldComparer());
                if (m_aFields.Count > 0)
                {
                    // The extra 15-wide right-aligned column comes first, and only when the first
                    // sorted field has m_bIsEdit set.
                    if (((SlpField)m_aFields[0]).m_bIsEdit)
                    {
                        colWidthList.Add(15);
                        colAlignList.Add(StringAlignment.Far);
                    }
                }
                enumerator = m_aFields.GetEnumerator();
                while (enumerator.MoveNext())
                {

                    // Field id 2 shows the scale name in its place, so it gets one wide
                    // left-aligned column instead of its own.
                    if (((SlpField)enumerator.Current).m_nId == 2)
                    {
                        // For a field width of 10 this gives ceil(24.0)=24 in portrait and
                        // ceil(48.0)=48 in landscape; Math.Ceiling rounds fractions up, so width 7
                        // gives 17 (from 16.8) or 34 (from 33.6).
                        if (!m_bLandscapeFlag)
                        {
                            colWidthList.Add(Convert.ToInt32(Math.Ceiling(((SlpField)enumerator.Current).m_nEditWidth * 2.4)));
                        }
                        else
                        {
                            colWidthList.Add(Convert.ToInt32(Math.Ceiling(((SlpField)enumerator.Current).m_nEditWidth * 4.8)));
                        }
                        colAlignList.Add(StringAlignment.Near);
                    }
                    else
                    {
                        colWidthList.Add(((SlpField)enumerator.Current).m_nEditWidth);
                        colAlignList.Add(StringAlignment.Far);
                    }
                }
            }
            catch
            { }            
        }
    }
}
