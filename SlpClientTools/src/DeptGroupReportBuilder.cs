/*
 * Sets up the dept and group totals report from the PLU production fields, leaving out ids 1 and
 * 2. The group flag decides whether the field with id 3 takes one column or two.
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
	public class DeptGroupReportBuilder : ReportBuilder
	{
		private const String REPORT_TITLE = "Dept & Gorup Totals";
		public bool bUseGroup;
		public DeptGroupReportBuilder(string xml_name,bool use_group,string condition) : base(xml_name)
		{

			// Must be set before InitReportBuilderTitle runs, because that call reads it to size
			// the id 3 columns.
			this.bUseGroup = use_group;

			InitReportBuilderTitle(Teltavik.Slp.SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields);
			this.reportTitle = Teltavik.Slp.Resource.ResourceManage.GetString(REPORT_TITLE);
			printCondition = condition;
		}
		protected override void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			try
			{
				foreach(SlpField field in aReportFileds)
				{
					if(field.m_nId == 2 || field.m_nId == 1)
						continue;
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
					// With bUseGroup true, id 3 adds two right-aligned columns of the same edit
					// width. With it false, it adds just one, like every other field.
					if(field.m_nId == 3)
					{
						this.colWidthList.Add(field.m_nEditWidth);
						this.colAlignList.Add(StringAlignment.Far);
						if(bUseGroup)
						{
							this.colWidthList.Add(field.m_nEditWidth);
							this.colAlignList.Add(StringAlignment.Far);
						}
					}
					else
					{
						this.colWidthList.Add(field.m_nEditWidth);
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
