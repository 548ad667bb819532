using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.Scripting
{
	/// <summary>
	/// The scripting interface of SLP for programs installed below the SLP folder (the indicator
	/// socket service in its SLP link mode): it works on the site's data as the client tools do
	/// from the SLP folder it sits in (its client setup file SlpClient.ini, the server's data
	/// folder found as SlpClient finds it), logs on with a user of the site, gives the indicator
	/// service its setup and stores the production records the indicators send.
	/// </summary>
	public class CommonApi
	{
		#region Constants

		/// <summary>Bytes of a block's header before its code line</summary>
		private const int BLOCK_HEADER_SIZE = 16;

		/// <summary>Columns of an indicator production record the import fills itself</summary>
		private const int COL_DATE = 0;
		private const int COL_TIME = 1;
		private const int COL_SCALE_ID = 2;
		private const int COL_ADDRESS = 5;

		#endregion

		#region Fields

		/// <summary>The client the calls work through</summary>
		private readonly SlpClient m_SlpClient;

		/// <summary>Why the last call failed, empty after a call that succeeded</summary>
		private string m_sLastError = string.Empty;

		/// <summary>Keeps imports of several connections from writing the table at once</summary>
		private readonly object m_Sync = new object();

		#endregion

		/// <summary>
		/// Makes the interface on the SLP folder it sits in; it connects when it logs on.
		/// </summary>
		public CommonApi()
		{
			string sSlpFolder = Path.GetDirectoryName(typeof(CommonApi).Assembly.Location);
			theApp.m_sWorkDirectory = sSlpFolder;
			SlpClient.m_EventLog.m_sLogFileName = Path.Combine(Path.Combine(sSlpFolder, "Logs"), "SlpClient.log");
			m_SlpClient = new SlpClient();
		}

		/// <summary>Why the last call failed, in words; empty when it succeeded</summary>
		public string LastError
		{
			get { return m_sLastError; }
		}

		/// <summary>
		/// Connects to the site's server and logs on (SlpClient's log-on).
		/// </summary>
		/// <param name="sUser">User name</param>
		/// <param name="sPassword">Password</param>
		/// <returns>False when the server can't be reached or the log-on is refused</returns>
		public bool Login(string sUser, string sPassword)
		{
			SlpUserInfo userInfo;
			SlpErrCode nErr = m_SlpClient.WinFormPreLoginInitialize(out userInfo);
			if (nErr == SlpErrCode.ERR_NONE)
			{
				nErr = m_SlpClient.UserLogin(sUser, sPassword, false);
			}
			return Succeeded(nErr);
		}

		/// <summary>
		/// The setup of the indicator socket service: "SocketPort=" the general setup's socket
		/// server port, then for each IZ-7000 scale of the site a line
		/// "ScaleName=Scale&lt;id&gt;,ScaleID=&lt;id&gt;,ScaleNo=&lt;machine no&gt;,IP=&lt;host&gt;".
		/// </summary>
		/// <param name="sSetting">The setup text (empty on a failure)</param>
		/// <returns>False when not logged on or the setup can't be read</returns>
		public bool GetIzSocketServerSetting(out string sSetting)
		{
			sSetting = string.Empty;
			if (!IsLoggedOn())
			{
				return false;
			}
			object general, scales = null;
			SlpErrCode nErr = m_SlpClient.GetSetupObject(SlpSetupType.GeneralSetup, false, out general);
			if (nErr == SlpErrCode.ERR_NONE)
			{
				nErr = m_SlpClient.GetSetupObject(SlpSetupType.ScaleSettings, false, out scales);
			}
			if (nErr != SlpErrCode.ERR_NONE)
			{
				return Succeeded(nErr);
			}
			StringBuilder sb = new StringBuilder();
			sb.Append("SocketPort=").Append(((SlpGeneralSetup)general).m_nSocketServerPortNo).Append("\r\n");
			foreach (SlpScaleDef scaleDef in ((SlpScaleSettings)scales).m_aScaleDefs)
			{
				SlpIz7000ScaleDef iz = scaleDef as SlpIz7000ScaleDef;
				if (iz != null)
				{
					sb.AppendFormat("ScaleName=Scale{0},ScaleID={0},ScaleNo={1},IP={2}\r\n", iz.m_nId, iz.m_nMachineNo, iz.m_sHostName);
				}
			}
			sSetting = sb.ToString();
			return Succeeded(SlpErrCode.ERR_NONE);
		}

		/// <summary>
		/// Stores the record lines of a block an indicator sent (the lines after its 16-byte
		/// header and code line) as indicator production records, in the table the indicator
		/// reports read: the date and time it came, the scale id and the address, then the
		/// comma-separated values of the record in the columns of the other fields of the IZ
		/// production field list, in the list's order.
		/// </summary>
		/// <param name="aBlock">The block received</param>
		/// <param name="nScaleId">Id of the indicator's scale; -1 for an address SLP doesn't know</param>
		/// <param name="sIpAddress">Address the block came from</param>
		/// <returns>False (nothing stored) when not logged on, for an unknown indicator, a block
		/// without records or a record that can't be stored</returns>
		public bool ImportIzProd(byte[] aBlock, int nScaleId, string sIpAddress)
		{
			lock (m_Sync)
			{
				if (!IsLoggedOn())
				{
					return false;
				}
				if (nScaleId < 0)
				{
					m_sLastError = "The address " + sIpAddress + " is not an indicator of the site.";
					return false;
				}
				List<string> aRecords = new List<string>();
				if (aBlock != null && aBlock.Length > BLOCK_HEADER_SIZE)
				{
					string[] aLines = Encoding.Default.GetString(aBlock, BLOCK_HEADER_SIZE, aBlock.Length - BLOCK_HEADER_SIZE).Split(new string[] { "\r\n" }, StringSplitOptions.None);
					for (int i = 1; i < aLines.Length; i++)
					{
						if (aLines[i].Length > 0)
						{
							aRecords.Add(aLines[i]);
						}
					}
				}
				if (aRecords.Count == 0)
				{
					return Succeeded(SlpErrCode.SLPERR_NO_DATA);
				}

				object obj;
				SlpErrCode nErr = m_SlpClient.GetSetupObject(SlpSetupType.SetupIzTranProdReportFields, false, out obj);
				if (nErr != SlpErrCode.ERR_NONE)
				{
					return Succeeded(nErr);
				}
				List<int> aColumns = new List<int>();
				foreach (SlpField field in ((SlpSetupIzTransactionProd)obj).m_aIzTransactionProdFields.m_aFields)
				{
					if (field.m_nId != COL_DATE && field.m_nId != COL_TIME && field.m_nId != COL_SCALE_ID && field.m_nId != COL_ADDRESS)
					{
						aColumns.Add(field.m_nId);
					}
				}

				try
				{
					SlpDbTable table = m_SlpClient.GetProdTable(SlpProdTableId.ALL);
					DataTable rows;
					nErr = table.Get(out rows);
					if (nErr != SlpErrCode.ERR_NONE)
					{
						return Succeeded(nErr);
					}
					DateTime dtCame = DateTime.Now;
					foreach (string sRecord in aRecords)
					{
						DataRow row = rows.NewRow();
						table.SetDefaults(row, 0);
						table.SetValue(row, COL_DATE, dtCame.Date);
						table.SetValue(row, COL_TIME, dtCame.ToString("HH:mm:ss"));
						table.SetValue(row, COL_SCALE_ID, nScaleId);
						table.SetValue(row, COL_ADDRESS, sIpAddress);
						string[] aValues = sRecord.Split(',');
						for (int i = 0; i < aValues.Length && i < aColumns.Count; i++)
						{
							table.SetValue(row, aColumns[i], aValues[i]);
						}
						rows.Rows.Add(row);
					}
					return Succeeded(table.Update(rows));
				}
				catch (Exception e)
				{
					SlpClient.m_EventLog.LogException(e);
					m_sLastError = e.Message;
					return false;
				}
			}
		}

		/// <summary>True after a log-on; otherwise LastError tells that there was none.</summary>
		private bool IsLoggedOn()
		{
			m_sLastError = (m_SlpClient.m_nSessionId != 0) ? string.Empty : "Not logged on to SLP.";
			return m_SlpClient.m_nSessionId != 0;
		}

		/// <summary>Keeps the words of an error for LastError; true for ERR_NONE.</summary>
		private bool Succeeded(SlpErrCode nErr)
		{
			m_sLastError = (nErr == SlpErrCode.ERR_NONE) ? string.Empty : SlpUtils.GetErrorMessage(nErr);
			return nErr == SlpErrCode.ERR_NONE;
		}
	}
}
