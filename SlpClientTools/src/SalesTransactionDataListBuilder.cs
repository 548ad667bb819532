/*
 * Builds the column layout for the virtual receipt list report. The constructor takes the field
 * list from the setup's sales-transaction data fields. It keeps only the printable fields and
 * sorts them with ProdReportFieldComparer. Each kept field gets one right-aligned column of width
 * 37. It then sets the localized title and the print condition.
 */
using System;
using System.Collections;
using System.Drawing;

using Teltavik.Slp.Accessory.ReportProcess;
using Teltavik.Slp.Accessory.Report;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class SalesTransactionDataListBuilder : ReportBuilder
	{
		private const string REPORT_TITLE = "Virtual Receipt List";

		public SalesTransactionDataListBuilder(string xml_name, string condition)
            :
			base(xml_name)
		{
			InitReportBuilderTitle(theApp.theSetup.m_aSalesTransDataFields.m_aFields);

			// the report title
			reportTitle = ResourceManage.GetString(REPORT_TITLE);

			// print condition
			printCondition = condition;
		}

		// Initialize the title of report
		protected override void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			// Any exception is caught and ignored, so m_aFields and the column lists can be left
			// partly filled.
			try
			{
				//  Remove the field which isn't print
                foreach (SlpField en in aReportFileds)
				{
					if (en.m_bIsPrint)
					{
						m_aFields.Add(en);
					}
				}
				// 對欄位做重新排序
				IComparer myComp = new ProdReportFieldComparer(); 
				m_aFields.Sort(myComp);


				foreach(SlpField field_item in m_aFields)
				{
					SlpField pluField = (SlpField)field_item;

					// Every column gets the same width whatever the field's own width is. Widths
					// and alignments are added per field in sorted order, so they stay
					// index-matched with m_aFields.
					colWidthList.Add(37);
					colAlignList.Add(StringAlignment.Far);
				}
			}
			catch(Exception e)
			{

			}
		}
	}	// end of SalesTransactionDataListBuilder
}
