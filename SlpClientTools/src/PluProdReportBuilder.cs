/*
 * Sets up the title and columns for the PLU production report, switching between two layouts on
 * SlpUtils.IsIPEMZHK. When the flag is set, the transaction field list and transaction title are
 * used and ids 0, 1, 2, 18, 19 and 20 are skipped. Otherwise the PLU field list and totals title
 * are used and only ids 1 and 2 are skipped. The remaining printable fields are sorted into
 * m_aFields and each gets a right-aligned column. One field also gets a second, wider left-aligned
 * column sized by the static m_bLandscapeFlag.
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
    /// Summary description for PluProdReportBuilder.
    /// </summary>
    public class PluProdReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "PLU Totals";
        private const string TRANREPORT_TITLE = "Production Transaction Data";
        /// <summary>
        /// Read during construction and shared by all instances, so it must be set before the
        /// builder is created to affect the widths.
        /// </summary>
        public static bool m_bLandscapeFlag;

        public PluProdReportBuilder(string xml_name, string condition)
            : base(xml_name)
        {
            if (SlpUtils.IsIPEMZHK)
            {
                reportTitle = ResourceManage.GetString(TRANREPORT_TITLE);
                InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdTransaction.m_aTransactionProdFields.m_aFields);
            }
            else
            {
                reportTitle = ResourceManage.GetString(REPORT_TITLE);
                InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields);
            }
            printCondition = condition;
        }

        protected override void InitReportBuilderTitle(ArrayList aReportFileds)
        {
            try
            {
                IEnumerator enumerator = aReportFileds.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // The flag is checked again for every field; the two skip lists exclude
                    // different ids before the print check is applied.
                    if (SlpUtils.IsIPEMZHK)
                    {
                        if (((SlpField)enumerator.Current).m_nId == 2
                            || ((SlpField)enumerator.Current).m_nId == 1
                            || ((SlpField)enumerator.Current).m_nId == 0
                            || ((SlpField)enumerator.Current).m_nId == 18
                            || ((SlpField)enumerator.Current).m_nId == 19
                            || ((SlpField)enumerator.Current).m_nId == 20)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (((SlpField)enumerator.Current).m_nId == 2 || ((SlpField)enumerator.Current).m_nId == 1)
                            continue;
                    }

                    if (((SlpField)enumerator.Current).m_bIsPrint)
                        m_aFields.Add((SlpField)enumerator.Current);
                }

                m_aFields.Sort(new ProdReportFieldComparer());
                // A leading 15-wide right-aligned column appears only when the first field after
                // sorting has m_bIsEdit set.
                if (m_aFields.Count > 0)
                {
                    if (((SlpField)m_aFields[0]).m_bIsEdit)
                    {
                        colWidthList.Add(15);
                        colAlignList.Add(StringAlignment.Far);
                    }
                }
                enumerator = m_aFields.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    colWidthList.Add(((SlpField)enumerator.Current).m_nEditWidth);
                    colAlignList.Add(StringAlignment.Far);

                    // Here the widened field keeps its own column and the extra column is inserted
                    // right after it, so both lists grow by two entries for that field.
                    if (!SlpUtils.IsIPEMZHK)
                    {
                        if (((SlpField)enumerator.Current).m_nId == 3)
                        {
                            // For an edit width of 10 the extra column is ceil(38.0)=38 in
                            // portrait or ceil(68.0)=68 in landscape; width 3 gives ceil(11.4)=12
                            // or ceil(20.4)=21.
                            if (!m_bLandscapeFlag)
                            {
                                colWidthList.Add(Convert.ToInt32(Math.Ceiling(((SlpField)enumerator.Current).m_nEditWidth * 3.8)));
                            }
                            else
                            {
                                colWidthList.Add(Convert.ToInt32(Math.Ceiling(((SlpField)enumerator.Current).m_nEditWidth * 6.8)));
                            }
                            colAlignList.Add(StringAlignment.Near);
                        }
                    }
                    else if (SlpUtils.IsIPEMZHK)
                    {
                        // In this mode field id 4, not id 3, gets the extra wide column.
                        if (((SlpField)enumerator.Current).m_nId == 4)
                        {
                            if (!m_bLandscapeFlag)
                            {
                                colWidthList.Add(Convert.ToInt32(Math.Ceiling(((SlpField)enumerator.Current).m_nEditWidth * 3.8)));
                            }
                            else
                            {
                                colWidthList.Add(Convert.ToInt32(Math.Ceiling(((SlpField)enumerator.Current).m_nEditWidth * 6.8)));
                            }
                            colAlignList.Add(StringAlignment.Near);
                        }
                    }
                }
            }
            catch
            { }            
        }
    }
}
