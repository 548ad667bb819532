/*
 * Sets up the batch daily totals report. Printable batch production fields are filtered, sorted
 * and mapped to paired column widths and alignments, then the localized title and print condition
 * are stored.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;


namespace Teltavik.Slp.SlpClientTools
{
	public class BatchDailyReportBuilder : ReportBuilder
	{
		private const String REPORT_TITLE = "Daily Totals -- Batch Prod.";
		/// <summary>
		/// Constructor.
		/// </summary>
		public BatchDailyReportBuilder(string xml_name, string condition) : base(xml_name)
		{
			InitReportBuilderTitle(Teltavik.Slp.SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aBatchProdFields.m_aFields);
			this.reportTitle = Teltavik.Slp.Resource.ResourceManage.GetString(REPORT_TITLE);
			printCondition = condition;
		}
		protected override void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			try
			{
				foreach(SlpField field in aReportFileds)
				{
					// Field id 3 is dropped; every other field stays only when it is marked for
					// printing.
					if(field.m_nId == 3)
						continue;
					if(field.m_bIsPrint)
						m_aFields.Add(field);
				}
				IComparer fieldComparer = new ProdReportFieldComparer();
				m_aFields.Sort(fieldComparer);
				if(m_aFields.Count > 0)
				{
					// An editable first field adds a leading right-aligned column of width 15,
					// kept in step with the alignment list.
					if(((SlpField)m_aFields[0]).m_bIsEdit)
					{
						this.colWidthList.Add(15);
						this.colAlignList.Add(StringAlignment.Far);
					}
				}
				foreach(SlpField field in m_aFields)
				{
					this.colWidthList.Add(field.m_nEditWidth);
					this.colAlignList.Add(StringAlignment.Far);
				}
			}//end try
			catch
			{
			}
		}
	}
}
