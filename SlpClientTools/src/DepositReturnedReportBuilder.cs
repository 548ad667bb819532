/*
 * Sets up the deposit returned total report. Printable fields are sorted into paired width and
 * alignment columns, and the field with id 3 gets a second, left-aligned column whose width
 * depends on the shared landscape flag.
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
	public class DepositReturnedReportBuilder : ReportBuilder
	{
		private const String REPORT_TITLE = "Deposit Returned Total";

		/// <summary>
		/// Static, so one setting serves all instances. It is read inside the constructor, so it
		/// must be set before a builder is created.
		/// </summary>
		public static bool m_bLandscapeFlag;
		/// <summary>
		/// Constructor.
		/// </summary>
        public DepositReturnedReportBuilder(string xml_name,string condition) : base(xml_name)
		{
			InitReportBuilderTitle(Teltavik.Slp.SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aDepositReturnedTotalFields.m_aFields);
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
					// After its own column, id 3 is followed by a widened one. An edit width of 12
					// gives ceiling(45.6) = 46 when the flag is false and ceiling(81.6) = 82 when
					// it is true.
					if(field.m_nId == 3)
					{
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
