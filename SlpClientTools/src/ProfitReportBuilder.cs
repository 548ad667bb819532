/*
 * Builds a fixed column layout for the PLU profit report from the number of display fields the
 * caller passes.
 */
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for ProfitReportBuilder.
    /// </summary>
    public class ProfitReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "PLU Profit Report";

        public ProfitReportBuilder(string xml_name, ArrayList aDisplayFields, string condition)
            : base(xml_name)
        {
            colWidthList.Add(20);
            colAlignList.Add(StringAlignment.Far);

            colWidthList.Add(60);
            colAlignList.Add(StringAlignment.Near);

            // Count - 2 columns of 17 sit between the two fixed leading columns and the trailing
            // id column; four display fields give 2 + 2 + 1 = 5 columns, and two or fewer fields
            // add none here.
            for (int i = 2; i < aDisplayFields.Count; i++)
            {
                colWidthList.Add(17);
                colAlignList.Add(StringAlignment.Far);
            }

            // adding id column in the print out
            colWidthList.Add(20);
            colAlignList.Add(StringAlignment.Far);

            reportTitle = ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }
    }
}
