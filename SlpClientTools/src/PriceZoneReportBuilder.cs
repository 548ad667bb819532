/*
 * Builds a fixed column layout for the PLU price zone report from the number of display fields the
 * caller passes, not from the setup.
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
    /// Summary description for PriceZoneReportBuilder.
    /// </summary>
    public class PriceZoneReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "PLU Price Zone Report";

        public PriceZoneReportBuilder(string xml_name, ArrayList aDisplayFields, string condition)
            : base(xml_name)
        {
            colWidthList.Add(20);
            colAlignList.Add(StringAlignment.Far);

            colWidthList.Add(20);
            colAlignList.Add(StringAlignment.Near);

            colWidthList.Add(60);
            colAlignList.Add(StringAlignment.Near);

            // Starting at 2 adds Count - 2 price columns of 17 after the three fixed ones; five
            // display fields give 3 + 3 = 6 columns, and two or fewer add none.
            for (int i = 2; i < aDisplayFields.Count; i++)
            {
                colWidthList.Add(17);
                colAlignList.Add(StringAlignment.Far);
            }

            reportTitle = ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }
    }
}
