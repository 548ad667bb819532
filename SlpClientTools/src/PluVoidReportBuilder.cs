/*
 * Sets up the columns and title for the void PLU report from the void total field list in the
 * shared setup. Every printable field is kept with no id excluded, then sorted into m_aFields with
 * ProdReportFieldComparer. Each field gets a right-aligned column of its edit width. Field id 3
 * also gets a left-aligned column after its own, sized from the static m_bLandscapeFlag.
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
    /// Summary description for PluVoidReportBuilder.
    /// </summary>
    public class PluVoidReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "Void PLU Report";
        public static bool m_bLandscapeFlag;

        public PluVoidReportBuilder(string xml_name, string condition)
            : base(xml_name)
        {
            this.InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aPluVoidTotalFields.m_aFields);

            reportTitle = ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }

        protected override void InitReportBuilderTitle(ArrayList aReportFileds)
        {
            try
            {
                IEnumerator enumerator = aReportFileds.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (((SlpField)enumerator.Current).m_bIsPrint)
                        m_aFields.Add((SlpField)enumerator.Current);
                }

                m_aFields.Sort(new ProdReportFieldComparer());
                if (m_aFields.Count > 0)
                {
                    // The 15-wide leading column depends only on m_bIsEdit of the first sorted
                    // field, so an empty field list produces no columns at all.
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

                    // Each width is added together with its alignment so both lists stay the same
                    // length; for id 3 with width 5 this adds 5, then ceil(19.0)=19 in portrait or
                    // ceil(34.0)=34 in landscape.
                    if (((SlpField)enumerator.Current).m_nId == 3)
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
            catch
            { }            
        }
    }
}
