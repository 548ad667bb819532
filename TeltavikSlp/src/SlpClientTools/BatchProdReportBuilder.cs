using System;
using System.Collections;
using System.Drawing;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Lays out the batch production report: the printed batch production fields without the
	/// date (the BatchProd generator merges the records of each batch across days).
	/// </summary>
	public class BatchProdReportBuilder : ReportBuilder
	{
		private const string REPORT_TITLE = "Batch Production Report";

		public BatchProdReportBuilder(string xml_name, string condition)
			: base(xml_name)
		{
			InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aBatchProdFields.m_aFields);
			reportTitle = ResourceManage.GetString(REPORT_TITLE);
			printCondition = condition;
		}

		/// <summary>
		/// Printed fields other than the date (id 1), in print order, each as wide as its edit
		/// width; a calculated first field gets the 15-wide label column in front.
		/// </summary>
		protected override void InitReportBuilderTitle(ArrayList aReportFileds)
		{
			try
			{
				foreach (SlpField field in aReportFileds)
				{
					if (field.m_nId != ProdReportGenerator.m_nId_PluDateTime && field.m_bIsPrint)
						m_aFields.Add(field);
				}
				m_aFields.Sort(new ProdReportFieldComparer());

				if (m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
				{
					colWidthList.Add(15);
					colAlignList.Add(StringAlignment.Far);
				}
				foreach (SlpField field in m_aFields)
				{
					colWidthList.Add(field.m_nEditWidth);
					colAlignList.Add(StringAlignment.Far);
				}
			}
			catch (Exception)
			{
				// A field list that can't be read leaves the columns made so far.
			}
		}
	}
}
