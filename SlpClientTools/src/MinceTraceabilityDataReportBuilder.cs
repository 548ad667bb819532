/*
 * Defines a fixed column layout for the mince traceability report without filtering any field
 * list. The constructor takes the edit width of the traceability field with id 4, or 40 when there
 * is none. That width sizes the first column and the repeated value columns. In between it adds an
 * operator column of 25 and a product column of 15, then iShowRowCount value columns.
 */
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
    /// Summary description for MinceTraceabilityDataReportBuilder.
    /// </summary>
    public class MinceTraceabilityDataReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "Mince Traceability Data";
        /// <summary>
        /// Static and public, so a change affects builders created afterwards; it sets how many
        /// value columns are added, and 12 gives 3 + 12 = 15 columns.
        /// </summary>
        public static int iShowRowCount = 12;

        public MinceTraceabilityDataReportBuilder(string xml_name, string condition)
            : base(xml_name)
        {
            int colWidth = 40;
            try
            {
                IEnumerator enumerator = theApp.theSetup.m_SlpSetupProdReport.m_aTraceabilityProdFields.m_aFields.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (((SlpField)enumerator.Current).m_nId == 4)
                    {
                        colWidth = ((SlpField)enumerator.Current).m_nEditWidth;
                        // Only the first field with id 4 is used; if none exists or the lookup
                        // throws, the width stays at 40.
                        break;
                    }
                }
            }
            catch
            { }
            
            // 加入日期列
            colWidthList.Add(colWidth);
            colAlignList.Add(StringAlignment.Near);

            // 加入操作员列
            colWidthList.Add(25);
            colAlignList.Add(StringAlignment.Near);

            // 加入产品号列
            colWidthList.Add(15);
            colAlignList.Add(StringAlignment.Near);

            // 加入秤号列
            for (int i = 0; i < iShowRowCount; i++)
            {
                if (iShowRowCount < 12)
                {
                    // 加入重量和数量列
                    colWidthList.Add(colWidth);
                    colAlignList.Add(StringAlignment.Far);
                }
                else
                {
                    // 加入重量和数量列
                    colWidthList.Add(colWidth);
                    colAlignList.Add(StringAlignment.Far);
                }
            }
            reportTitle = ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }
    }
}
