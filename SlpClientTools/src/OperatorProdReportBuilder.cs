/*
 * Builds the operator production total report from the operator production field list in setup,
 * using the inherited column setup because InitReportBuilderTitle is not overridden here.
 */
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Repprt Builder.
	/// </summary>
	public class OperatorProdReportBuilder : ReportBuilder
	{
		private const string REPORT_TITLE = "Operator Prod. Total Report";
		
		public OperatorProdReportBuilder(string xml_name, string condition) : base(xml_name)
		{
			InitReportBuilderTitle(theApp.theSetup.m_SlpSetupProdReport.m_aOperatorProdFields.m_aFields);
			reportTitle = ResourceManage.GetString(REPORT_TITLE);
			printCondition = condition;
		}

	}
}
