/*
 * Sets up the hourly-total report columns. The constructor passes the hourly field list from
 * setup, the printable fields are collected and sorted with ProdReportFieldComparer, and one
 * right-aligned width per field goes into the base lists.
 */
using System;
using System.Drawing;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Repprt Builder.
	/// </summary>
	public class HourlyReportBuilder : ReportBuilder
	{
		private const string REPORT_TITLE = "Hourly Total Report";
		
		public HourlyReportBuilder(string xml_name, string condition) : base(xml_name)
		{
			InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aHourlyProdFields.m_aFields);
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
				IComparer comparer;

				foreach(SlpField sf in aReportFileds)
				{
					// The Customer label is written into the setup field object itself, whether or
					// not that field is printed.
					if(sf.m_nId == (int)DrawerReportField.CustomerName)
					{
						sf.m_sName = ResourceManage.GetString("Customer");
					}

					if(sf.m_bIsPrint)
					{
						m_aFields.Add(sf);
						
					}
				}

				comparer = new ProdReportFieldComparer();
				m_aFields.Sort(comparer);

				// When the first field after sorting is editable, an extra 15-wide column goes in
				// before the field columns.
				if(m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
				{
					colWidthList.Add(15);
					colAlignList.Add(StringAlignment.Far);
				}
				
				foreach(SlpField sf in m_aFields)
				{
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
