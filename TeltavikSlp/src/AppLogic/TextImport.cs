using System;
using System.Collections;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Imports a text file into the table the import settings name (m_nImportData), the way
	/// DelimitedTextImport reads it: a title line of column names, then one record a line, or
	/// the XML a text export writes when the settings' format is XML.
	/// </summary>
	public class TextImport : DelimitedTextImport
	{
		/// <summary>
		/// Makes the importer.
		/// </summary>
		/// <param name="slpClient">The client</param>
		/// <param name="importSettings">Import settings (file, table)</param>
		public TextImport(SlpClient slpClient, SlpSetupImport importSettings)
		{
			m_SlpClient = slpClient;
			m_ImportSettings = importSettings;
		}

		/// <summary>
		/// Imports the file, adding new records only when the settings ask for that. When sending,
		/// the records go to the scales in one request. Keys that could not be imported make the
		/// import end with ERR_CHECK_FILE_CONTENT and are named in m_sErrorMsg; without sending,
		/// the first list tells them too.
		/// </summary>
		/// <param name="nRequestId">Request that sends them, -1 when none</param>
		/// <param name="progress">Progress display (not used: the import is quick)</param>
		/// <param name="bSend">Send the records to the scales</param>
		/// <param name="aList1">Sending: scales left to send to (none); otherwise keys not imported</param>
		/// <param name="aList2">Sending: commands left to send (none); otherwise empty</param>
		public SlpErrCode DoImport(out int nRequestId, ImportProgressShow progress, bool bSend, out ArrayList aList1, out ArrayList aList2)
		{
			SlpErrCode nErr = ImportFile((SlpDataTableId)m_ImportSettings.m_nImportData,
				m_ImportSettings.m_TextImportOpType == DataOpType.DataOpType_add, bSend,
				out nRequestId, out aList1, out aList2);
			if (!bSend)
			{
				aList1 = new ArrayList(m_aBadKeys);
			}
			return nErr;
		}
	}
}
