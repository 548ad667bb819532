using System;
using System.Collections.Generic;
using System.IO;
using Teltavik.Slp.Setup;
using DbServerStandIn = Teltavik.Slp.SlpDbServer.SlpDbServer;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Sends files to a scale that takes files (a stream scale) by FTP. The scales are stood in
	/// for by the database server stand-in: the files are copied to the folder
	/// "Scales\Ftp\Scale&lt;id&gt;" of its data folder and the transfer is written to the scale's log.
	/// </summary>
	public class SlpFtpScaleComms
	{
		/// <summary>The scale</summary>
		private readonly SlpStreamScaleDef m_ScaleDef;

		/// <summary>True when the scale is of the Uni-7 family (its files go to a "uni7" folder)</summary>
		public bool m_bIsUni7 = false;

		/// <summary>Bytes of all files to send</summary>
		public long m_nTotalSize = 0;

		/// <summary>Bytes sent so far</summary>
		public long m_nSentSize = 0;

		/// <summary>The file being sent</summary>
		public string m_sCurrentFile = string.Empty;

		/// <summary>
		/// Makes the connection to a scale.
		/// </summary>
		/// <param name="scaleDef">The scale</param>
		public SlpFtpScaleComms(SlpStreamScaleDef scaleDef)
		{
			m_ScaleDef = scaleDef;
		}

		/// <summary>
		/// Sends every file of a folder to a folder of the scale.
		/// </summary>
		/// <param name="sFolder">Local folder</param>
		/// <param name="sRemoteFolder">Folder on the scale ("" for its root)</param>
		/// <returns>ERR_NONE; ERR_FILE_IO when the folder can't be read; ERR_ConnectFailed
		/// when no server (and so no scale) is reachable</returns>
		public SlpErrCode PutAllFolderFiles(string sFolder, string sRemoteFolder)
		{
			DbServerStandIn server = DbServerStandIn.Connected;
			if (server == null)
			{
				return SlpErrCode.ERR_ConnectFailed;
			}
			if (string.IsNullOrEmpty(sFolder) || !Directory.Exists(sFolder))
			{
				return SlpErrCode.ERR_FILE_IO;
			}
			string[] aFiles = Directory.GetFiles(sFolder);
			lock (this)
			{
				m_nTotalSize = 0;
				m_nSentSize = 0;
				foreach (string sFile in aFiles)
				{
					m_nTotalSize += new FileInfo(sFile).Length;
				}
			}
			string sTarget = Path.Combine(Path.Combine(server.ScaleFolder, "Ftp"), "Scale" + m_ScaleDef.m_nId.ToString());
			if (m_bIsUni7)
			{
				sTarget = Path.Combine(sTarget, "uni7");
			}
			if (!string.IsNullOrEmpty(sRemoteFolder))
			{
				sTarget = Path.Combine(sTarget, sRemoteFolder.TrimStart('/', '\\'));
			}
			List<string> aSent = new List<string>();
			try
			{
				Directory.CreateDirectory(sTarget);
				foreach (string sFile in aFiles)
				{
					lock (this)
					{
						m_sCurrentFile = Path.GetFileName(sFile);
					}
					File.Copy(sFile, Path.Combine(sTarget, Path.GetFileName(sFile)), true);
					long nSize = new FileInfo(sFile).Length;
					lock (this)
					{
						m_nSentSize += nSize;
					}
					aSent.Add(Path.GetFileName(sFile) + " (" + nSize.ToString() + " bytes)");
				}
			}
			catch (IOException)
			{
				return SlpErrCode.ERR_FILE_IO;
			}
			server.ScaleOperation(0, m_ScaleDef.m_nId, "FTP_PUT", "folder " + sFolder, aSent);
			return SlpErrCode.ERR_NONE;
		}
	}
}
