/*
 * Sets up the discounted PLU total report. All printable markdown PLU fields are sorted and given
 * paired right-aligned columns, with an extra column after the field with id 3.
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
	public class MarkdownPluReportBuilder : ReportBuilder
	{
		private const String REPORT_TITLE = "Discounted PLU Total";
		/// <summary>
		/// Constructor.
		/// </summary>
        public MarkdownPluReportBuilder(string xml_name, string condition)
            : base(xml_name)
		{
			InitReportBuilderTitle(Teltavik.Slp.SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aMarkdownPluTotalFields.m_aFields);
			reportTitle = Teltavik.Slp.Resource.ResourceManage.GetString(REPORT_TITLE);
			printCondition = condition;
		}
		protected override void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			try
			{
				foreach(SlpField field in aReportFileds)
				{
					if(field.m_bIsPrint)
						m_aFields.Add(field);
				}
				IComparer fieldComparer = new ProdReportFieldComparer();
				m_aFields.Sort(fieldComparer);
				if(m_aFields.Count > 0)
				{
					// An editable first field puts a width-15 column in front of the field
					// columns.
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
					// The extra column's width is truncated, not rounded: edit width 7 gives
					// (int)10.5 = 10, and width 12 gives 18.
					if(field.m_nId == 3)
					{
						this.colWidthList.Add((int)(field.m_nEditWidth*1.5));
						this.colAlignList.Add(StringAlignment.Far);
					}
				}
			}//end try
			catch
			{
			}
		}
	}
}
