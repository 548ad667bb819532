/*
 * Builds the column layout for the operator void report. The constructor passes the setup's
 * operator void total fields to InitReportBuilderTitle, which keeps the printable ones, sorts them
 * and fills parallel width and alignment lists. The constructor then sets the localized title and
 * the print condition. Each column is wider than its field's edit width.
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
    /// <summary>
    /// Builds the operator void report from the operator void total fields marked for printing,
    /// other than product number and pack time.
    /// </summary>
    public class OperatorVoidReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "Operator Void Report";
        public OperatorVoidReportBuilder(string xml_name, string condition)
            : base(xml_name)
        {
            InitReportBuilderTitle(SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aOperatorVoidTotalFields.m_aFields);

            reportTitle = ResourceManage.GetString(REPORT_TITLE);
            printCondition = condition;
        }
        protected override void InitReportBuilderTitle(ArrayList aReportFileds)
        {
            try
            {
                foreach (SlpField field in aReportFileds)
                {
                    // Product number and pack time are left out, as the void total leaves them out.
                    if (field.m_nId != (int)SlpConfProd1RecordFields.PRODUCT_NO &&
                        field.m_nId != (int)SlpConfProd1RecordFields.PACK_TIME &&
                        field.m_bIsPrint)
                        m_aFields.Add(field);
                }

                //根据顺序标记重新排序。
                IComparer myComparer = new ProdReportFieldComparer();
                m_aFields.Sort(myComparer);
                // When the first field after sorting is editable, a fixed right-aligned column of
                // width 15 goes ahead of the field columns, so colWidthList then has one more
                // entry than m_aFields.
                if (m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
                {
                    colWidthList.Add(15);
                    colAlignList.Add(StringAlignment.Far);
                }
                foreach (SlpField field in m_aFields)
                {
                    // Widths grow by 30 percent and are rounded up: an edit width of 7 gives 9.1,
                    // so 10, and an edit width of 10 gives exactly 13.
                    colWidthList.Add(Convert.ToInt32(Math.Ceiling(field.m_nEditWidth * 1.3)));
                    colAlignList.Add(StringAlignment.Far);
                }
            }
            catch
            {
            }
        }
    }
}
