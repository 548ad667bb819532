/*
 * Builds the drawer-open report columns. The constructor passes the drawer-report field list from
 * setup to InitReportBuilderTitle, which keeps the printable fields, puts Drawer first and fills
 * the base width and alignment lists in that order.
 */
using System;
using System.Drawing;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Repprt Builder.
	/// </summary>
	public class DrawerOpenReportBuilder : ReportBuilder
	{
		private const string REPORT_TITLE = "Drawer Open Report";
		
		public DrawerOpenReportBuilder(string xml_name, string condition) : base(xml_name)
		{
			InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aDrawerReportFields.m_aFields);
			reportTitle = ResourceManage.GetString(REPORT_TITLE);
			printCondition = condition;
		}

		/// <summary>
		/// Init Report Builder Title
		/// </summary>
		protected override void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			try
			{

				foreach(SlpField sf in aReportFileds)
				{
					if(sf.m_bIsPrint)
					{
						// Operator is appended where the list stands when it is met. Drawer goes
						// to the front, and any other field goes into slot 1, so later fields land
						// before earlier ones. Example: A, Drawer, B, Operator gives Drawer, B, A,
						// Operator.
						if(sf.m_nId == (int)DrawerReportField.Operator) // Operater
						{
							m_aFields.Add(sf);
						}
						else if(sf.m_nId == (int)DrawerReportField.Drawer) // Drawer
						{
							m_aFields.Insert(0,sf);
						}
						else
						{
							m_aFields.Insert(Math.Min(1, m_aFields.Count),sf);
						}
					}
				}

				foreach(SlpField sf in m_aFields)
				{
					// Drawer and Time each add an extra column ahead of their own, at 1.8 and 0.5
					// times the edit width rounded up; e.g. width 10 gives 18 or 5.
					if(sf.m_nId == (int)DrawerReportField.Drawer)
					{
						colWidthList.Add(System.Convert.ToInt32(Math.Ceiling(sf.m_nEditWidth*1.8)));
						colAlignList.Add(StringAlignment.Far);
					}
					else if(sf.m_nId == (int)DrawerReportField.Time)
					{
						colWidthList.Add(System.Convert.ToInt32(Math.Ceiling(sf.m_nEditWidth*0.5)));
						colAlignList.Add(StringAlignment.Far);
					}
					// Every field, Drawer and Time included, then adds a column at its own edit
					// width.
					colWidthList.Add(sf.m_nEditWidth);
					colAlignList.Add(StringAlignment.Far);
				}


			}
			catch
			{
				
			}
			
		}
	
	}
}
