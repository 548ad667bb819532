using System;
using System.IO;
using System.Net;
using Teltavik.Slp.Setup;
using DbServerStandIn = Teltavik.Slp.SlpDbServer.SlpDbServer;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Sends files to a scale that takes files (a stream scale) by FTP: each file is stored on the
	/// FTP server of the scale's host (its address, followed by ":port" when the server does not
	/// listen on port 21), logged on to anonymously, as the scale definition holds no account.
	/// A transfer that fails is recorded as a communication error of the scale by the server.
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
		/// <returns>ERR_NONE; ERR_FILE_IO when the folder can't be read; ERR_SCALE_FTPTRANS_IIS_OFFLINE
		/// when the scale's FTP server can't be reached or refuses a file</returns>
		public SlpErrCode PutAllFolderFiles(string sFolder, string sRemoteFolder)
		{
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
			string sTarget = "ftp://" + m_ScaleDef.m_sHostName + "/";
			try
			{
				if (m_bIsUni7)
				{
					sTarget = MakeFolder(sTarget, "uni7");
				}
				foreach (string sPart in sRemoteFolder.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
				{
					sTarget = MakeFolder(sTarget, sPart);
				}
				foreach (string sFile in aFiles)
				{
					lock (this)
					{
						m_sCurrentFile = Path.GetFileName(sFile);
					}
					FtpWebRequest request = NewRequest(sTarget + Uri.EscapeDataString(Path.GetFileName(sFile)), WebRequestMethods.Ftp.UploadFile);
					using (FileStream input = new FileStream(sFile, FileMode.Open, FileAccess.Read))
					using (Stream output = request.GetRequestStream())
					{
						byte[] aBuffer = new byte[8192];
						int nRead;
						while ((nRead = input.Read(aBuffer, 0, aBuffer.Length)) > 0)
						{
							output.Write(aBuffer, 0, nRead);
							lock (this)
							{
								m_nSentSize += nRead;
							}
						}
					}
					request.GetResponse().Close();
				}
			}
			catch (WebException e)
			{
				if (DbServerStandIn.Connected != null)
				{
					DbServerStandIn.Connected.RecordScaleError(m_ScaleDef.m_nId, true, (int)SlpErrCode.ERR_SCALE_FTPTRANS_IIS_OFFLINE,
						200 + (int)SlpNonDbScaleOp.FileTransfer, m_sCurrentFile + ": " + e.Message);
				}
				return SlpErrCode.ERR_SCALE_FTPTRANS_IIS_OFFLINE;
			}
			catch (IOException)
			{
				return SlpErrCode.ERR_FILE_IO;
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>A request to the scale's FTP server, logged on anonymously, in binary mode.</summary>
		private static FtpWebRequest NewRequest(string sUri, string sMethod)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(sUri);
			request.Method = sMethod;
			request.Credentials = new NetworkCredential("anonymous", "slp@");
			request.UseBinary = true;
			request.UsePassive = true;
			request.KeepAlive = false;
			request.Proxy = null;
			return request;
		}

		/// <summary>
		/// Makes a folder below a folder of the scale (one there already is kept).
		/// </summary>
		/// <returns>The folder's address</returns>
		private static string MakeFolder(string sParent, string sName)
		{
			string sFolder = sParent + Uri.EscapeDataString(sName) + "/";
			try
			{
				NewRequest(sFolder, WebRequestMethods.Ftp.MakeDirectory).GetResponse().Close();
			}
			catch (WebException e)
			{
				// 550: the folder is there already; anything else stops the transfer.
				FtpWebResponse response = e.Response as FtpWebResponse;
				if (response == null || response.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable)
				{
					throw;
				}
			}
			return sFolder;
		}
	}
}
