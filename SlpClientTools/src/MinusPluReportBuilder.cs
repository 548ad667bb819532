/*
 * Sets up the minus PLU totals report. Printable minus PLU fields are sorted into paired width and
 * alignment columns, and the field with id 3 gets an extra left-aligned column sized by the shared
 * landscape flag.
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
	public class MinusPluReportBuilder : ReportBuilder
	{
		private const String REPORT_TITLE = "Minus PLU Totals";
		/// <summary>
		/// Static and read during construction, so it must be set before a builder is created, and
		/// it affects every later instance.
		/// </summary>
		public static bool m_bLandscapeFlag;
		public MinusPluReportBuilder(string xml_name, string condition):base(xml_name)
		{
			InitReportBuilderTitle(Teltavik.Slp.SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aMinusPluFields.m_aFields);
			this.reportTitle = Teltavik.Slp.Resource.ResourceManage.GetString(REPORT_TITLE);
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
					if(field.m_nId == 3)
					{
						// Widths are rounded up: edit width 12 yields 46 when the flag is false
						// and 82 when it is true.
						if(!m_bLandscapeFlag)
							this.colWidthList.Add(System.Convert.ToInt32(System.Math.Ceiling(field.m_nEditWidth*3.8)));
						else
							this.colWidthList.Add(System.Convert.ToInt32(System.Math.Ceiling(field.m_nEditWidth*6.8)));
						this.colAlignList.Add(StringAlignment.Near);
					}
				}
			}//end try
			catch
			{
			}
		}
	}
}
