/*
 * Sets up the column layout and title for the weekly batch production report. The constructor
 * passes the batch production field list from the shared setup to InitReportBuilderTitle. That
 * method keeps printable fields other than id 3, sorts them into m_aFields with
 * ProdReportFieldComparer, and adds one width and one right alignment per kept field. The
 * localized title and the caller's condition are stored afterwards.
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
    /// Summary description for BatchWeeklyReportBuilder.
    /// </summary>
    public class BatchWeeklyReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "Weekly Totals -- Batch Prod.";

        public BatchWeeklyReportBuilder(string xml_name, string condition) : base(xml_name)
        {
            this.InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aBatchProdFields.m_aFields);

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
                    // Id 3 is dropped before the print check, so it never gets a column even when
                    // it is marked for printing.
                    if (((SlpField)enumerator.Current).m_nId != 3)
                        if(((SlpField)enumerator.Current).m_bIsPrint)
                            m_aFields.Add((SlpField)enumerator.Current);
                }

                m_aFields.Sort(new ProdReportFieldComparer());
                // A leading 15-wide column is added only when the first field after sorting has
                // m_bIsEdit set; an empty list adds no columns at all.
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
                }
            }
            catch
            { }            
        }
    }
}
