/*
 * Fixes the image list report's line height and its three columns, widths 60, 3 and 120. It then
 * stores the localized title and print condition.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;


namespace Teltavik.Slp.SlpClientTools
{
    public class ImageReportBuilder : ReportBuilder
    {
        private const String REPORT_TITLE = "Image List";

        public ImageReportBuilder(string xml_name,string condition)
            : base(xml_name)
        {
            //Add it in report baseEachLineHeight.
            this.bodyEachLineHeight = "10";

            // Each width is added together with its alignment, so the two lists stay the same
            // length.
            this.colWidthList.Add(60);
            this.colAlignList.Add(StringAlignment.Near);

            this.colWidthList.Add(3);
            this.colAlignList.Add(StringAlignment.Near);

            this.colWidthList.Add(120);
            this.colAlignList.Add(StringAlignment.Far);
            
            reportTitle = Teltavik.Slp.Resource.ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }
    }
}
