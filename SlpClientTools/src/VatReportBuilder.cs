/*
 * Sets up the VAT total report. Printable VAT total fields are sorted, and each becomes a
 * right-aligned column widened to 1.3 times its edit width.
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
	public class VatReportBuilder : ReportBuilder
	{
		private const String REPORT_TITLE = "VAT Total";

		/// <summary>
		/// Constructor.
		/// </summary>
		public VatReportBuilder(string xml_name,string condition) : base(xml_name)
		{
			InitReportBuilderTitle(Teltavik.Slp.SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aVatTotalFields.m_aFields);
			reportTitle = Teltavik.Slp.Resource.ResourceManage.GetString(REPORT_TITLE);
			printCondition = condition;
		}
		protected override void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			try
			{
				// No field ids are excluded; only the print flag filters fields.
				foreach(SlpField field in aReportFileds)
				{
					if(field.m_bIsPrint)
						m_aFields.Add(field);
				}
				IComparer fieldComparer = new ProdReportFieldComparer();
				m_aFields.Sort(fieldComparer);
				if(m_aFields.Count > 0)
				{
					// An editable first field adds a leading width-15 column.
					if(((SlpField)m_aFields[0]).m_bIsEdit)
					{
						this.colWidthList.Add(15);
						this.colAlignList.Add(StringAlignment.Far);
					}
				}
				foreach(SlpField field in m_aFields)
				{
					// Widths are rounded up, so edit width 12 gives ceiling(15.6) = 16.
					this.colWidthList.Add(System.Convert.ToInt32(Math.Ceiling(field.m_nEditWidth*1.3))); 
					this.colAlignList.Add(StringAlignment.Far);
				}
			}//end try
			catch
			{
			}
		}
	}
}
