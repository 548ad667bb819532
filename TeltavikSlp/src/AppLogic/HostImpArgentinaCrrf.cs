using System;
using System.Collections;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Imports the host PLU file of the Argentine CRRF sites. The file is read the plain way (see DelimitedTextImport): a title line
	/// naming the PLU table's columns, then one PLU a line; the PLUs are stored and sent to the
	/// scales.
	/// </summary>
	public class HostImpArgentinaCrrf : DelimitedTextImport
	{
		/// <summary>
		/// Imports the PLUs of the file in m_ImportSettings.m_sFilePath.
		/// </summary>
		/// <param name="nRequestId">Request that sends them, -1 when none</param>
		/// <param name="progress">Progress display (not used: the import is quick)</param>
		/// <param name="bSend">Send the PLUs to the scales</param>
		/// <param name="aScaleList">Scales left to send to separately (none)</param>
		/// <param name="aCmdList">Commands left to send separately (none)</param>
		public SlpErrCode DoImport(out int nRequestId, ImportProgressShow progress, bool bSend, out ArrayList aScaleList, out ArrayList aCmdList)
		{
			return ImportFile(SlpDataTableId.PLU, false, bSend, out nRequestId, out aScaleList, out aCmdList);
		}
	}
}
