/*
 * Builds the column layout for an item totals report. The constructor uses SlpUtils.IsIPEMZHK to
 * choose the title and the setup field list. InitReportBuilderTitle then filters those fields,
 * keeps the printable ones in m_aFields, sorts them and fills colWidthList and colAlignList to
 * match. The constructor does all of this, so m_bLandscapeFlag must be set before a builder is
 * created.
 */
using System.Collections;
using System.Drawing;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    /// <summary>
    /// class for printing item total report
    /// </summary>
    public class IzItemProdReportBuilder : ReportBuilder
    {
        private const string REPORT_TITLE = "Item Totals";
        private const string TRANREPORT_TITLE = "Transaction Data";

        /// <summary>
        /// Static, so it is shared by every instance. It is read only while columns are built, so
        /// changing it affects only builders constructed afterwards.
        /// </summary>
        public static bool m_bLandscapeFlag = false;

        /// <summary>
        /// setting print item total path
        /// </summary>
        /// <param name="xml_name">print layout xml name</param>
        /// <param name="condition">specified device address</param>
        public IzItemProdReportBuilder(string xml_name, string condition)
            : base(xml_name)
        {
            // The same flag is checked again inside InitReportBuilderTitle, so the title, source
            // fields and column rules always follow one mode.
            if (Utils.SlpUtils.IsIPEMZHK)
            {
                reportTitle = ResourceManage.GetString(IzItemProdReportBuilder.TRANREPORT_TITLE);
                InitReportBuilderTitle((ArrayList)SlpApp.theApp.theSetup.m_SlpSetupProdTransaction.
                    m_aTransactionProdFields.m_aFields);
            }
            else
            {
                reportTitle = ResourceManage.GetString(IzItemProdReportBuilder.REPORT_TITLE);
                InitReportBuilderTitle((ArrayList)SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields);
            }

            // The device address condition is kept in the base class's printCondition for later
            // use when the report prints.
            printCondition = condition; //devices addr
        }

        /// <summary>
        /// init report build
        /// </summary>
        /// <param name="aReportFileds">selected fileds in print setup</param>
        protected override void InitReportBuilderTitle(ArrayList aReportFileds)
        {
            try
            {
                foreach (SlpField field in aReportFileds)
                {
                    // In IPEMZHK mode, izd_addr, ean_code, barcode_id, onhand_scale,
                    // teltavik_label and izdwork_status are skipped. Otherwise only izd_addr and
                    // ean_code are skipped.
                    if (Utils.SlpUtils.IsIPEMZHK)
                    {
                        if (field.m_nId == (int)iRepProdFields.izd_addr
                            || field.m_nId == (int)iRepProdFields.ean_code
                            || field.m_nId == (int)iRepProdFields.barcode_id
                            || field.m_nId == (int)iRepProdFields.onhand_scale
                            || field.m_nId == (int)iRepProdFields.teltavik_label)
                        {
                            continue;
                        }
                        else if (field.m_nId == (int)iRepProdFields.izdwork_status)
                        {
                            continue;
                        }
                    }
                    else if (field.m_nId == (int)iRepProdFields.izd_addr
                        || field.m_nId == (int)iRepProdFields.ean_code)
                    {
                        continue;
                    }

                    // Fields that pass the filter still need m_bIsPrint set to reach m_aFields.
                    if (field.m_bIsPrint)
                    {
                        m_aFields.Add(field);
                    }
                }

                // Sorting happens before widths are added, so each width and alignment entry lines
                // up with the sorted field order.
                IComparer mycomparer = new ProdReportFieldComparer();
                m_aFields.Sort(mycomparer);

                //devices addr
                if (m_aFields.Count > 0)
                {
                    // When the first sorted field is editable, an extra right-aligned column of
                    // width 15 is inserted first. After that, colWidthList no longer lines up
                    // index for index with m_aFields.
                    if (((SlpField)m_aFields[0]).m_bIsEdit)//device addr editable
                    {
                        colWidthList.Add(15); //default width
                        colAlignList.Add(StringAlignment.Far);
                    }
                }

                foreach (SlpField field in m_aFields)
                {
                    // Every kept field adds one right-aligned column using its edit width.
                    colWidthList.Add(field.m_nEditWidth);
                    colAlignList.Add(StringAlignment.Far);

                    // Outside IPEMZHK mode, item_name adds a second, left-aligned column. Its
                    // width is the edit width times 3.8 in portrait or 6.8 in landscape, rounded
                    // up; for example, width 20 gives 76 or 136.
                    if (!Utils.SlpUtils.IsIPEMZHK && field.m_nId == (int)iRepProdFields.item_name)
                    {
                        if (m_bLandscapeFlag == false)
                        {
                            colWidthList.Add(System.Convert.ToInt32(System.Math.Ceiling((double)(field.m_nEditWidth * 3.8))));
                        }
                        else
                        {
                            colWidthList.Add(System.Convert.ToInt32(System.Math.Ceiling((double)(field.m_nEditWidth * 6.8))));
                        }

                        colAlignList.Add(StringAlignment.Near);
                    }
                    else if (Utils.SlpUtils.IsIPEMZHK && field.m_nId == (int)iRepProdFields.tran_totalnum)
                    {
                        // In IPEMZHK mode, tran_totalnum gets the same extra left-aligned column
                        // with the same 3.8 and 6.8 scaling.
                        if (m_bLandscapeFlag == false)
                        {
                            colWidthList.Add(System.Convert.ToInt32(System.Math.Ceiling((double)(field.m_nEditWidth * 3.8))));
                        }
                        else
                        {
                            colWidthList.Add(System.Convert.ToInt32(System.Math.Ceiling((double)(field.m_nEditWidth * 6.8))));
                        }

                        colAlignList.Add(StringAlignment.Near);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
