/*
 * Gives the message list report three fixed columns of widths 30, 10 and 100, with only the first
 * right-aligned. The title is the localized name, then "--", then the message type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;


namespace Teltavik.Slp.SlpClientTools
{
    public class MsgReportBuilder : ReportBuilder
    {
        private const String REPORT_TITLE = "Message List";
        public MsgReportBuilder(string xml_name, string msg_type, string condition)
            : base(xml_name)
        {
            this.colWidthList.Add(30);
            this.colAlignList.Add(StringAlignment.Far);
            this.colWidthList.Add(10);
            this.colAlignList.Add(StringAlignment.Near);
            colWidthList.Add(100);
            colAlignList.Add(StringAlignment.Near);
            // msg_type is appended exactly as passed in, without localization.
            reportTitle = Teltavik.Slp.Resource.ResourceManage.GetString(REPORT_TITLE)+"--"+msg_type;
            printCondition = condition;
        }
    }
}
