/*
 * Lays out the PLU list report: a right-aligned width-20 column, a left-aligned width-85 column,
 * then one right-aligned width-18 column for each remaining display field.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;


namespace Teltavik.Slp.SlpClientTools
{
	public class PluReportBuilder : ReportBuilder
	{
		private const String REPORT_TITLE = "Plu List";
        public PluReportBuilder(string xml_name, ArrayList aDisplayFields,string condition)
            : base(xml_name)
		{
            this.colWidthList.Add(20);
            this.colAlignList.Add(StringAlignment.Far);

            this.colWidthList.Add(85);
            this.colAlignList.Add(StringAlignment.Near);

            // Starts at 2 to match the two fixed columns added above. Five display fields give
            // three more columns, and two or fewer give none.
            for (int i = 2; i < aDisplayFields.Count; i++)
            {
                this.colWidthList.Add(18);
                this.colAlignList.Add(StringAlignment.Far);
            }
            reportTitle = Teltavik.Slp.Resource.ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }
    }
}
