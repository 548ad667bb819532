/*
 * Builds the column layout for the scale production total report from the setup's PLU production
 * fields. It keeps printable fields, except those with id 1 or 3, and sorts them. It then adds one
 * right-aligned column per field, using the field's edit width. An extra narrow leading column is
 * added when the first sorted field is editable. The constructor then sets the localized title and
 * the print condition.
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
	public class ScaleProdReportBuilder : ReportBuilder
	{
		private const string REPORT_TITLE = "Scale Prod. Total Report";

		public ScaleProdReportBuilder(string xml_name, string condition)
            :
			base(xml_name)
		{
			InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields);

			// the report title
			reportTitle = ResourceManage.GetString(REPORT_TITLE);

			// print condition
			printCondition = condition;
		}

		// Initialize the title of report
		protected override void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			// Any exception is caught and ignored, leaving whatever fields and columns were added
			// up to that point.
			try
			{
				//  Remove the field which isn't print
                foreach (SlpField en in aReportFileds)
				{
					// Ids 1 and 3 are dropped even when they are marked for printing.
					if (en.m_nId != 1 && en.m_nId != 3 && en.m_bIsPrint)
					{
						m_aFields.Add(en);
					}
				}
				// 對欄位做重新排序
				IComparer myComp = new ProdReportFieldComparer(); 
				m_aFields.Sort(myComp);

				// This leading column makes colWidthList one entry longer than m_aFields. For
				// example, 4 kept fields with an editable first field give 5 widths: 15 first,
				// then the 4 edit widths.
				if (m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit == true)
				{
					colWidthList.Add(15);
					colAlignList.Add(StringAlignment.Far);
				}

				foreach(SlpField field_item in m_aFields)
				{
					SlpField pluField = (SlpField)field_item;

					colWidthList.Add(pluField.m_nEditWidth);
					colAlignList.Add(StringAlignment.Far);
				}
			}
			catch(Exception e)
			{

			}
		}
	}	// end of ScaleProdReportBuilder
}
