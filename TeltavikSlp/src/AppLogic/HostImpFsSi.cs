using System;
using System.Collections;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Imports the host files of the FS SI sites: PLU.slp, Message.slp, Ingredient.slp and
	/// Nutrition.slp, each a title line (column titles, its delimiter telling the format) and the
	/// data lines after it. The kind of data (m_ImportSettings.m_nImportData) names the table.
	/// Records whose key can't be read are kept in m_aBadPlus.
	/// </summary>
	public class HostImpFsSi : DelimitedTextImport
	{
		/// <summary>
		/// Makes the importer.
		/// </summary>
		/// <param name="slpClient">The client</param>
		/// <param name="importSettings">Import settings (the kind of data)</param>
		public HostImpFsSi(SlpClient slpClient, SlpSetupImport importSettings)
		{
			m_SlpClient = slpClient;
			m_ImportSettings = importSettings;
		}

		/// <summary>Keys of the records that could not be imported</summary>
		public ArrayList m_aBadPlus
		{
			get { return m_aBadKeys; }
		}

		/// <summary>The table a kind of import data goes to.</summary>
		private static SlpDataTableId TableOf(int nImportData)
		{
			if (nImportData == (int)SlpImportExportData.SLP_ImportExportData_Msg)
			{
				return SlpDataTableId.MESSAGE_DEPT;
			}
			if (nImportData == (int)SlpImportExportData.SLP_ImportExportData_Ingr)
			{
				return SlpDataTableId.ID_INGREDIENT;
			}
			if (nImportData == (int)SlpImportExportData.SLP_ImportExportData_Nutr)
			{
				return SlpDataTableId.ID_NUTRITION;
			}
			return SlpDataTableId.PLU;
		}

		/// <summary>
		/// Imports the data lines of a file already read.
		/// </summary>
		/// <param name="sTitleLine">The title line</param>
		/// <param name="sBody">The data lines</param>
		/// <param name="nRequestId">Request that sends them, -1 when none</param>
		/// <param name="bSend">Send the records to the scales</param>
		/// <param name="aScaleList">Scales left to send to separately (none)</param>
		/// <param name="aCmdList">Commands left to send separately (none)</param>
		public SlpErrCode DoImport(string sTitleLine, string sBody, out int nRequestId, bool bSend, out ArrayList aScaleList, out ArrayList aCmdList)
		{
			return ImportText(TableOf(m_ImportSettings.m_nImportData), sTitleLine, sBody ?? string.Empty, false, bSend,
				out nRequestId, out aScaleList, out aCmdList);
		}
	}
}
