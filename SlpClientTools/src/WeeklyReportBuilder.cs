/*
 * Builds the column layout for the weekly total report from the setup's PLU product fields. The
 * constructor keeps the printable fields, sorts them and turns them into parallel width and
 * alignment lists, then sets the localized title and the print condition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Data;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
    public class WeeklyReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "Weekly Total Report";
        public WeeklyReportBuilder(string xml_name, string condition)
            : base(xml_name)
        {
            InitReportBuilderTitle(SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields);

            reportTitle = ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }
        protected override void InitReportBuilderTitle(ArrayList aReportFileds)
        {
            try
            {
                foreach (SlpField field in aReportFileds)
                {
                    // Fields with id 2 or 3 are skipped even when they are marked for printing.
                    if (field.m_nId == 2 || field.m_nId == 3)
                    {

                    }
                    else if (field.m_bIsPrint)
                        m_aFields.Add(field);

                }

                //根据顺序标记重新排序。
                IComparer myComparer = new ProdReportFieldComparer();
                m_aFields.Sort(myComparer);
                // An editable first field adds a leading column of width 15, so there is then one
                // more width than there are fields.
                if (m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
                {
                    colWidthList.Add(15);
                    colAlignList.Add(StringAlignment.Far);
                }
                foreach (SlpField field in m_aFields)
                {
                    // Unlike the operator void report, edit widths are used here as they are,
                    // without scaling.
                    colWidthList.Add(field.m_nEditWidth);
                    colAlignList.Add(StringAlignment.Far);
                }
            }
            catch
            {
            }
        }
    }
}
