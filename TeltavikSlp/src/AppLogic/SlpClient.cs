using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using DbServerStandIn = Teltavik.Slp.SlpDbServer.SlpDbServer;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The client of the SLP database server. The screens get their tables and setup objects
	/// through it, log their changes with it, and have it send, delete and request data on the
	/// scales. It reaches the server through its data folder, which comes from a setting: the
	/// environment variable SLP_SERVER_DATA, the application setting "SlpServerDataFolder", the
	/// "ServerDataFolder=" line of the client setup file, or else the folder "ServerData" in the
	/// program's work directory.
	/// </summary>
	public class SlpClient
	{
		#region Constants

		/// <summary>Environment variable naming the server's data folder</summary>
		public const string ServerDataEnvVar = "SLP_SERVER_DATA";

		/// <summary>Application setting naming the server's data folder</summary>
		public const string ServerDataAppSetting = "SlpServerDataFolder";

		/// <summary>Port the server listens on when the setup file names none</summary>
		private const int DefaultServerPort = 50203;

		/// <summary>Table code of the PLUs (the PLU summaries are read from it)</summary>
		private const SlpDataTableId PluTableId = SlpDataTableId.PLU;

		/// <summary>Table code of the indicator items (the item summaries are read from it)</summary>
		private const SlpDataTableId ItemTableId = SlpDataTableId.ITEM_TBL_ID;

		/// <summary>Item field holding the item name</summary>
		private const int ItemNameFieldId = 30;

		/// <summary>First table id the server keeps the production tables under</summary>
		private const int ProdTableBase = 100000;

		/// <summary>First table id the server keeps the sales transaction tables under</summary>
		private const int STranTableBase = 200000;

		#endregion

		#region Static members

		/// <summary>The client's event log (theApp.m_EventLog is the same log)</summary>
		public static SlpEventLog m_EventLog = new SlpEventLog(
			Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"), "SlpClient.log"));

		/// <summary>The setup of the site, as last read from the server (theApp.theSetup)</summary>
		public static SlpSetup m_Setup = new SlpSetup();

		#endregion

		#region Fields

		/// <summary>Host of the server</summary>
		public string m_sServerHost = "localhost";

		/// <summary>Port of the server</summary>
		public int m_nServerPort = DefaultServerPort;

		/// <summary>The client setup file (server host, port and data folder)</summary>
		public string m_sSetupFile;

		/// <summary>Title of the program shown in window captions</summary>
		public string m_sTitle = string.Empty;

		/// <summary>The user logged in</summary>
		public string m_sUserName = string.Empty;

		/// <summary>The profile of the user logged in (null: no user profiles defined)</summary>
		public SlpUser m_UserSettings = null;

		/// <summary>The database open</summary>
		public SlpDbDef m_DbDef = null;

		/// <summary>The server (stand-in) the client works with, null before connecting</summary>
		public DbServerStandIn m_DbServer = null;

		/// <summary>Session on the server, 0 before log-in</summary>
		public int m_nSessionId = 0;

		/// <summary>True when the server runs on another machine</summary>
		public bool m_bIsRemoteServer = false;

		/// <summary>Index of the department database used last</summary>
		public int m_nLastDbIdx = 0;

		/// <summary>The database file used last</summary>
		public string m_sLastDb = string.Empty;

		/// <summary>The server's work directory (its data folder)</summary>
		public string m_sServerWorkDirectory = string.Empty;

		/// <summary>Days the event logs are kept (general settings)</summary>
		public int m_nEventLogKeepDays
		{
			get { return (m_Setup.m_GeneralSettings == null) ? 0 : m_Setup.m_GeneralSettings.m_nEventLogKeepDays; }
		}

		/// <summary>The server's data folder named in the client setup file</summary>
		private string m_sSetupDataFolder = null;

		/// <summary>PLU summaries, read again when null</summary>
		private ArrayList m_aPluSummary = null;

		/// <summary>Item summaries, read again when null</summary>
		private ArrayList m_aIzItemSummary = null;

		/// <summary>Per-scale counts of each request made by this client</summary>
		private readonly Dictionary<int, ScaleRequest> m_aRequests = new Dictionary<int, ScaleRequest>();

		/// <summary>What one request did on each scale</summary>
		private class ScaleRequest
		{
			public readonly Hashtable m_aSent = new Hashtable();
			public readonly Hashtable m_aReceived = new Hashtable();
			public readonly Hashtable m_aTotal = new Hashtable();
		}

		#endregion

		#region Construction, settings, connection

		/// <summary>
		/// Makes a client; it connects when it is initialized for log-in.
		/// </summary>
		public SlpClient()
		{
			m_sSetupFile = Path.Combine(theApp.m_sWorkDirectory, "SlpClient.ini");
			if (theApp.m_EventLog == null)
			{
				theApp.m_EventLog = m_EventLog;
			}
			if (theApp.theSetup == null)
			{
				theApp.theSetup = m_Setup;
			}
		}

		/// <summary>
		/// The data folder of the server: from the environment, the application settings, the
		/// client setup file, or the default folder in the work directory.
		/// </summary>
		public string ServerDataFolder
		{
			get
			{
				string sFolder = Environment.GetEnvironmentVariable(ServerDataEnvVar);
				if (string.IsNullOrEmpty(sFolder))
				{
					try
					{
						sFolder = ConfigurationManager.AppSettings[ServerDataAppSetting];
					}
					catch (ConfigurationErrorsException)
					{
						sFolder = null;
					}
				}
				if (string.IsNullOrEmpty(sFolder))
				{
					sFolder = m_sSetupDataFolder;
				}
				if (string.IsNullOrEmpty(sFolder))
				{
					sFolder = Path.Combine(theApp.m_sWorkDirectory, "ServerData");
				}
				return sFolder;
			}
		}

		/// <summary>
		/// Reads the client setup file: lines "Name=Value" (ServerHost, ServerPort,
		/// ServerDataFolder, LastDb, LastDbIdx); ";" starts a comment.
		/// </summary>
		private void LoadClientSetup()
		{
			if (string.IsNullOrEmpty(m_sSetupFile) || !File.Exists(m_sSetupFile))
			{
				return;
			}
			foreach (string sRawLine in File.ReadAllLines(m_sSetupFile))
			{
				string sLine = sRawLine.Trim();
				int nEq = sLine.IndexOf('=');
				if (sLine.Length == 0 || sLine.StartsWith(";") || nEq <= 0)
				{
					continue;
				}
				string sName = sLine.Substring(0, nEq).Trim();
				string sValue = sLine.Substring(nEq + 1).Trim();
				int nValue;
				switch (sName)
				{
					case "ServerHost":
						m_sServerHost = sValue;
						break;
					case "ServerPort":
						if (int.TryParse(sValue, out nValue))
						{
							m_nServerPort = nValue;
						}
						break;
					case "ServerDataFolder":
						m_sSetupDataFolder = sValue;
						break;
					case "LastDb":
						m_sLastDb = sValue;
						break;
					case "LastDbIdx":
						if (int.TryParse(sValue, out nValue))
						{
							m_nLastDbIdx = nValue;
						}
						break;
				}
			}
		}

		/// <summary>
		/// Writes the client settings to the client setup file.
		/// </summary>
		public void Save()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("; SLP client settings");
			sb.AppendLine("ServerHost=" + m_sServerHost);
			sb.AppendLine("ServerPort=" + m_nServerPort.ToString());
			if (!string.IsNullOrEmpty(m_sSetupDataFolder))
			{
				sb.AppendLine("ServerDataFolder=" + m_sSetupDataFolder);
			}
			sb.AppendLine("LastDb=" + m_sLastDb);
			sb.AppendLine("LastDbIdx=" + m_nLastDbIdx.ToString());
			string sDir = Path.GetDirectoryName(Path.GetFullPath(m_sSetupFile));
			Directory.CreateDirectory(sDir);
			File.WriteAllText(m_sSetupFile, sb.ToString(), Encoding.UTF8);
		}

		/// <summary>True when the server runs on this machine</summary>
		public bool IsLocalHost
		{
			get
			{
				string sHost = (m_sServerHost ?? string.Empty).Trim();
				return sHost.Length == 0
					|| string.Equals(sHost, "localhost", StringComparison.OrdinalIgnoreCase)
					|| sHost == "127.0.0.1" || sHost == "::1" || sHost == "."
					|| string.Equals(sHost, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Connects to the server (opens its data folder) and reads the setup.
		/// </summary>
		private void Connect()
		{
			string sFolder = ServerDataFolder;
			try
			{
				m_DbServer = new DbServerStandIn(sFolder);
			}
			catch (Exception e)
			{
				throw new SlpServerLostException("The database server's data folder can't be opened: " + sFolder, e);
			}
			DbServerStandIn.Connected = m_DbServer;
			m_sServerWorkDirectory = m_DbServer.m_sDataFolder;
			m_bIsRemoteServer = !IsLocalHost;
			LoadSetup();
		}

		/// <summary>The server, connecting first when not connected yet.</summary>
		private DbServerStandIn Server
		{
			get
			{
				if (m_DbServer == null)
				{
					Connect();
				}
				return m_DbServer;
			}
		}

		/// <summary>
		/// Initializes the client for a log-in from a window program: reads the client setup
		/// file, connects to the server and reads the setup, and tells who may log in.
		/// </summary>
		/// <param name="userInfo">The user names and whether a password is needed</param>
		/// <returns>ERR_NONE, or ERR_ConnectFailed when the server can't be reached</returns>
		public SlpErrCode WinFormPreLoginInitialize(out SlpUserInfo userInfo)
		{
			userInfo = null;
			try
			{
				LoadClientSetup();
				Connect();
				userInfo = GetSetupUserInfo();
				return SlpErrCode.ERR_NONE;
			}
			catch (Exception e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_ConnectFailed;
			}
		}

		/// <summary>
		/// Initializes the client for a web page: connects and tells whether a log-in is needed
		/// (it is when user profiles are defined and nobody is logged in yet).
		/// </summary>
		/// <param name="bNeedLogin">True when the page must ask for a log-in</param>
		public SlpErrCode WebFormInitialize(out bool bNeedLogin)
		{
			bNeedLogin = false;
			SlpUserInfo userInfo;
			SlpErrCode nErr = WinFormPreLoginInitialize(out userInfo);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				return nErr;
			}
			bNeedLogin = userInfo.m_bNeedsPassword && m_nSessionId == 0;
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Ends the session on the server (its setup locks are released).
		/// </summary>
		public void Shutdown()
		{
			if (m_DbServer != null && m_nSessionId != 0)
			{
				m_DbServer.CloseSession(m_nSessionId);
				m_DbServer.AppendLog("Server.log", "Log-out: " + m_sUserName);
			}
			m_nSessionId = 0;
		}

		/// <summary>
		/// Restarts the server service. The stand-in server lives in the client's data folder and
		/// needs no restart: the setup is read again, the client reconnects and opens its database
		/// again.
		/// </summary>
		/// <param name="bAskUser">Ask before restarting</param>
		/// <param name="owner">Window the question belongs to</param>
		/// <returns>True when the restart was done</returns>
		public bool RestartService(bool bAskUser, IWin32Window owner)
		{
			if (bAskUser && MessageBox.Show(owner, ResourceManage.GetString("There Will be Restart Service, Please wait a minute"),
				theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				return false;
			}
			Server.AppendLog("Server.log", "Service restart requested by " + m_sUserName);
			m_DbServer = null;
			Connect();
			OpenCurrentDb();
			return true;
		}

		#endregion

		#region Users

		/// <summary>All user profiles (SlpUser) of the stored users setup, or an empty list.</summary>
		private ArrayList UserProfiles()
		{
			SlpUsers users = ReadSetup(SlpSetupType.Users) as SlpUsers;
			ArrayList aProfiles = new ArrayList();
			if (users != null && users.m_aUserDefs != null)
			{
				foreach (object user in users.m_aUserDefs)
				{
					if (user is SlpUser)
					{
						aProfiles.Add(user);
					}
				}
			}
			return aProfiles;
		}

		/// <summary>
		/// Who may log in: the user names of all profiles, and whether a password is asked (it is
		/// whenever any user name is defined).
		/// </summary>
		/// <returns>The user info</returns>
		public SlpUserInfo GetSetupUserInfo()
		{
			List<string> aNames = new List<string>();
			foreach (SlpUser user in UserProfiles())
			{
				if (user.m_aUsers == null)
				{
					continue;
				}
				foreach (object obj in user.m_aUsers)
				{
					SlpUserName userName = obj as SlpUserName;
					if (userName != null && !string.IsNullOrEmpty(userName.m_sUserName) && !aNames.Contains(userName.m_sUserName))
					{
						aNames.Add(userName.m_sUserName);
					}
				}
			}
			SlpUserInfo info = new SlpUserInfo();
			info.m_aUserNames = aNames.ToArray();
			info.m_bNeedsPassword = aNames.Count > 0;
			return info;
		}

		/// <summary>
		/// Logs a user in. The user name is looked up in the stored users setup and the password
		/// must match. While no user names are defined anyone may log in (with no profile).
		/// </summary>
		/// <param name="sUserName">User name</param>
		/// <param name="sPassword">Password</param>
		/// <param name="bSilent">Log in without a note in the server log</param>
		/// <param name="bSetupUtil">The log-in is for the setup utility: the profile must allow it</param>
		/// <returns>ERR_NONE; ERR_LoginPassword_Wrong for an unknown user or a wrong password;
		/// ERR_PROFILE_NOT_PERMIT when the profile may not use the setup utility</returns>
		public SlpErrCode UserLogin(string sUserName, string sPassword, bool bSilent, bool bSetupUtil = false)
		{
			try
			{
				ArrayList aProfiles = UserProfiles();
				SlpUser found = null;
				bool bAnyUser = false;
				foreach (SlpUser user in aProfiles)
				{
					if (user.m_aUsers == null)
					{
						continue;
					}
					foreach (object obj in user.m_aUsers)
					{
						SlpUserName userName = obj as SlpUserName;
						if (userName == null || string.IsNullOrEmpty(userName.m_sUserName))
						{
							continue;
						}
						bAnyUser = true;
						if (found == null && string.Equals(userName.m_sUserName, sUserName, StringComparison.OrdinalIgnoreCase)
							&& (userName.m_sPassword ?? string.Empty) == (sPassword ?? string.Empty))
						{
							found = user;
						}
					}
				}

				if (bAnyUser && found == null)
				{
					m_EventLog.LogMessage("Log-in refused: " + sUserName);
					return SlpErrCode.ERR_LoginPassword_Wrong;
				}
				if (found != null && bSetupUtil && found.m_aOperationPermissions != null
					&& !found.m_aOperationPermissions.GetSetting((int)SlpUserNames.SettingsSetup))
				{
					return SlpErrCode.ERR_PROFILE_NOT_PERMIT;
				}

				m_UserSettings = found;
				m_sUserName = sUserName ?? string.Empty;
				m_nSessionId = Server.OpenSession();
				OpenCurrentDb();
				if (!bSilent)
				{
					Server.AppendLog("Server.log", "Log-in: " + m_sUserName + " (session " + m_nSessionId.ToString() + ")");
				}
				return SlpErrCode.ERR_NONE;
			}
			catch (SlpServerLostException e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_ConnectFailed;
			}
		}

		/// <summary>File of a user's properties in the server's data folder.</summary>
		private string UserPropertyFile()
		{
			string sUser = string.IsNullOrEmpty(m_sUserName) ? "_default" : m_sUserName;
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				sUser = sUser.Replace(c, '_');
			}
			return Server.FilePath(Path.Combine("UserProperties", sUser + ".txt"));
		}

		/// <summary>The properties of the user logged in.</summary>
		private Dictionary<string, string> ReadUserProperties()
		{
			Dictionary<string, string> aProps = new Dictionary<string, string>();
			string sFile = UserPropertyFile();
			if (File.Exists(sFile))
			{
				foreach (string sLine in File.ReadAllLines(sFile))
				{
					int nEq = sLine.IndexOf('=');
					if (nEq > 0)
					{
						aProps[sLine.Substring(0, nEq)] = sLine.Substring(nEq + 1);
					}
				}
			}
			return aProps;
		}

		/// <summary>
		/// Reads a property kept for the user logged in.
		/// </summary>
		/// <param name="sName">Property name</param>
		/// <returns>The value, or null when not set</returns>
		public string GetUserProperty(string sName)
		{
			string sValue;
			return ReadUserProperties().TryGetValue(sName, out sValue) ? sValue : null;
		}

		/// <summary>
		/// Keeps a property for the user logged in.
		/// </summary>
		/// <param name="sName">Property name</param>
		/// <param name="sValue">Value</param>
		public void SetUserProperty(string sName, string sValue)
		{
			Dictionary<string, string> aProps = ReadUserProperties();
			aProps[sName] = sValue ?? string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> pair in aProps)
			{
				sb.Append(pair.Key).Append('=').Append(pair.Value.Replace("\r", " ").Replace("\n", " ")).AppendLine();
			}
			string sFile = UserPropertyFile();
			Directory.CreateDirectory(Path.GetDirectoryName(sFile));
			File.WriteAllText(sFile, sb.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// Keeps the size of a form for the user logged in (property "&lt;form type&gt;_Size").
		/// </summary>
		/// <param name="form">The form</param>
		public void SaveFormSizeForUser(Form form)
		{
			if (form == null || form.WindowState != FormWindowState.Normal)
			{
				return;
			}
			SetUserProperty(form.GetType().ToString() + "_Size",
				form.Size.Width.ToString() + "," + form.Size.Height.ToString());
		}

		#endregion

		#region Permissions

		/// <summary>
		/// True when the user may view a data table: the site works with the table and the
		/// user's profile allows viewing it.
		/// </summary>
		public bool IsDataViewSupported(SlpDataTableId nTableId)
		{
			return m_Setup.IsDataSupported(nTableId)
				&& (m_UserSettings == null || m_UserSettings.m_aDbTablePermissionsView == null
					|| m_UserSettings.m_aDbTablePermissionsView.GetSetting((int)nTableId));
		}

		/// <summary>
		/// True when the user may change records of a data table.
		/// </summary>
		public bool IsDataUpdateSupported(SlpDataTableId nTableId)
		{
			return m_Setup.IsDataSupported(nTableId)
				&& (m_UserSettings == null || m_UserSettings.m_aDbTablePermissionsUpdate == null
					|| m_UserSettings.m_aDbTablePermissionsUpdate.GetSetting((int)nTableId));
		}

		/// <summary>
		/// True when the user may add records to a data table.
		/// </summary>
		public bool IsDataAddSupported(SlpDataTableId nTableId)
		{
			return m_Setup.IsDataSupported(nTableId)
				&& (m_UserSettings == null || m_UserSettings.m_aDbTablePermissionsAdd == null
					|| m_UserSettings.m_aDbTablePermissionsAdd.GetSetting((int)nTableId));
		}

		/// <summary>
		/// True when the user may delete records of a data table.
		/// </summary>
		public bool IsDataDeleteSupported(SlpDataTableId nTableId)
		{
			return m_Setup.IsDataSupported(nTableId)
				&& (m_UserSettings == null || m_UserSettings.m_aDbTablePermissionsDelete == null
					|| m_UserSettings.m_aDbTablePermissionsDelete.GetSetting((int)nTableId));
		}

		/// <summary>
		/// True when the user may send a data table to the scales and receive it from them.
		/// </summary>
		public bool IsDataSendReceiveSupported(SlpDataTableId nTableId)
		{
			return m_Setup.IsDataSupported(nTableId)
				&& (m_UserSettings == null || m_UserSettings.m_aDbTablePermissionsSendReceive == null
					|| m_UserSettings.m_aDbTablePermissionsSendReceive.GetSetting((int)nTableId));
		}

		/// <summary>
		/// True when an operation is enabled for the site (general settings) and allowed by the
		/// user's profile.
		/// </summary>
		public bool IsOperationSupported(SlpOperationId nOperation)
		{
			SlpGeneralSetup general = m_Setup.m_GeneralSettings;
			if (general != null && general.m_aOperationPermissions != null
				&& !general.m_aOperationPermissions.GetSetting((int)nOperation))
			{
				return false;
			}
			return m_UserSettings == null || m_UserSettings.m_aOperationPermissions == null
				|| m_UserSettings.m_aOperationPermissions.GetSetting((int)nOperation);
		}

		/// <summary>
		/// True when a report is enabled for the site (general settings) and allowed by the
		/// user's profile.
		/// </summary>
		public bool IsReportSupported(SlpReportId nReport)
		{
			SlpGeneralSetup general = m_Setup.m_GeneralSettings;
			if (general != null && general.m_aReportPermissions != null
				&& !general.m_aReportPermissions.GetSetting((int)nReport))
			{
				return false;
			}
			return m_UserSettings == null || m_UserSettings.m_aReportPermissions == null
				|| m_UserSettings.m_aReportPermissions.GetSetting((int)nReport);
		}

		/// <summary>
		/// True when the user's profile shows a PLU field.
		/// </summary>
		/// <param name="nFieldId">PLU field id</param>
		public bool IsDisplayPluField(int nFieldId)
		{
			return m_UserSettings == null || m_UserSettings.m_aPluFieldPermissions == null
				|| m_UserSettings.m_aPluFieldPermissions.GetSetting(nFieldId);
		}

		/// <summary>
		/// True when the user's profile shows a price zone.
		/// </summary>
		/// <param name="nZone">Price zone</param>
		public bool IsDisplayPriceZones(int nZone)
		{
			return m_UserSettings == null || m_UserSettings.m_aPriceZonesPermissions == null
				|| m_UserSettings.m_aPriceZonesPermissions.GetSetting(nZone);
		}

		/// <summary>
		/// True when the user's PLU profile allows a PLU: with no PLU profile ranges every PLU is
		/// allowed, otherwise the value of the profile's field must lie in one of its ranges.
		/// </summary>
		/// <param name="nPluNo">PLU number</param>
		/// <param name="nValue">The PLU's value of the field the profile filters on</param>
		public bool IsPermittedByProfile(long nPluNo, long nValue)
		{
			if (m_UserSettings == null || m_UserSettings.m_aPluProfile == null || m_UserSettings.m_aPluProfile.Count == 0)
			{
				return true;
			}
			foreach (object obj in m_UserSettings.m_aPluProfile)
			{
				SlpRecordRange range = obj as SlpRecordRange;
				if (range != null && nValue >= range.m_nStartRecNo && nValue <= range.m_nEndRecNo)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Moves a PLU number to the next one the user may use, with the last number of that run.
		/// The PLU profile filters on a field value, not on the number, so every number up to
		/// the table's maximum may be used: the number is only kept at 1 or more.
		/// </summary>
		/// <param name="nNextPluNo">Candidate PLU number, moved to a permitted one</param>
		/// <param name="nMaxRecNo">In: the table's maximum; out: the last number of the run</param>
		public void GetNextPermittedPluRecRange(ref long nNextPluNo, ref long nMaxRecNo)
		{
			if (nNextPluNo < 1)
			{
				nNextPluNo = 1;
			}
		}

		/// <summary>
		/// Narrows a record range of a table to what the user may change: every record of a
		/// table the user may delete from, none otherwise (the end is then set before the start).
		/// </summary>
		/// <param name="table">The table</param>
		/// <param name="nStartRec">First record</param>
		/// <param name="nEndRec">Last record</param>
		public void GetNextPermittedRecRange(SlpDbTable table, ref long nStartRec, ref long nEndRec)
		{
			if (!IsDataDeleteSupported((SlpDataTableId)table.m_nTableIdx))
			{
				nEndRec = nStartRec - 1;
			}
		}

		/// <summary>
		/// The message of an error code.
		/// </summary>
		public string GetErrorMessage(SlpErrCode nErr)
		{
			return SlpUtils.GetErrorMessage(nErr);
		}

		/// <summary>
		/// Checks the Pricer ESL licence. The licence is the licence library's, which isn't here
		/// (its stand-in refuses every check), so the check always fails.
		/// </summary>
		/// <param name="bShowMessage">Tell the user when the licence is missing</param>
		/// <returns>ERR_SOCKET_NOERROR when licensed, otherwise ERR_feature_invalid</returns>
		public SlpErrCode CheckPricerEslLicense(bool bShowMessage)
		{
			if (bShowMessage)
			{
				MessageBox.Show(GetErrorMessage(SlpErrCode.ERR_feature_invalid), theApp.sSoftName);
			}
			return SlpErrCode.ERR_feature_invalid;
		}

		#endregion

		#region Databases

		/// <summary>The database mode of the site</summary>
		public SlpDbMode DbMode
		{
			get
			{
				return (m_Setup.m_dbSettings == null) ? SlpDbMode.SLP_DbMode_Single : m_Setup.m_dbSettings.m_nMode;
			}
		}

		/// <summary>Name of the database open (empty when none)</summary>
		public string GetDBName
		{
			get { return (m_DbDef == null) ? string.Empty : (m_DbDef.m_sName ?? string.Empty); }
		}

		/// <summary>
		/// The department database definitions (SlpDbDef).
		/// </summary>
		public SlpArrayList GetDeptDbDefs()
		{
			SlpArrayList aDefs = new SlpArrayList();
			if (m_Setup.m_dbSettings != null && m_Setup.m_dbSettings.m_aDbDefs != null)
			{
				foreach (object def in m_Setup.m_dbSettings.m_aDbDefs)
				{
					aDefs.Add(def);
				}
			}
			return aDefs;
		}

		/// <summary>
		/// Makes the database used last the open one; in the department mode the client's tables
		/// are its own.
		/// </summary>
		private void OpenCurrentDb()
		{
			SlpDbSettings settings = m_Setup.m_dbSettings;
			m_DbDef = null;
			if (settings == null)
			{
				return;
			}
			if (settings.m_nMode == SlpDbMode.SLP_DbMode_Single)
			{
				m_DbDef = settings.GetSingleFileDbDef();
			}
			if (m_DbDef == null && settings.m_aDbDefs != null && settings.m_aDbDefs.Count > 0)
			{
				int nIdx = (m_nLastDbIdx >= 0 && m_nLastDbIdx < settings.m_aDbDefs.Count) ? m_nLastDbIdx : 0;
				m_DbDef = (SlpDbDef)settings.m_aDbDefs[nIdx];
			}
			Server.OpenDatabase((settings.m_nMode == SlpDbMode.SLP_DbMode_Department && m_DbDef != null) ? m_DbDef.m_nId : 0);
		}

		/// <summary>
		/// Opens a department database by its id: the client's tables are then its own.
		/// </summary>
		/// <param name="nDbId">Database id</param>
		/// <returns>ERR_NONE, or ERR_NoDb when there is no such database</returns>
		public SlpErrCode OpenDb(int nDbId)
		{
			SlpArrayList aDefs = GetDeptDbDefs();
			for (int i = 0; i < aDefs.Count; i++)
			{
				SlpDbDef def = (SlpDbDef)aDefs[i];
				if (def.m_nId == nDbId)
				{
					m_DbDef = def;
					m_nLastDbIdx = i;
					Server.OpenDatabase(nDbId);
					m_aPluSummary = null;
					m_aIzItemSummary = null;
					Server.AppendLog("Server.log", m_sUserName + " opened database " + def.m_sName);
					return SlpErrCode.ERR_NONE;
				}
			}
			return SlpErrCode.ERR_NoDb;
		}

		/// <summary>
		/// Opens a database file.
		/// </summary>
		/// <param name="sFile">Database file</param>
		/// <returns>ERR_NONE, or ERR_NoDb when the file doesn't exist</returns>
		public SlpErrCode OpenDb(string sFile)
		{
			if (string.IsNullOrEmpty(sFile) || !File.Exists(sFile))
			{
				return SlpErrCode.ERR_NoDb;
			}
			m_sLastDb = sFile;
			m_aPluSummary = null;
			m_aIzItemSummary = null;
			Server.AppendLog("Server.log", m_sUserName + " opened database file " + sFile);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// True when a scale belongs to the database open: in the single-database mode every
		/// scale does, and so does every scale while the database lists no scales of its own.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		public bool IsScaleAssignedToDb(int nScaleId)
		{
			if (m_DbDef == null || m_DbDef.m_aScales == null || m_DbDef.m_aScales.Count == 0
				|| DbMode == SlpDbMode.SLP_DbMode_Single)
			{
				return true;
			}
			foreach (object id in m_DbDef.m_aScales)
			{
				if (id != null && Convert.ToInt32(id) == nScaleId)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Name of the site (the database open, or the server's host)</summary>
		public string GetSiteName()
		{
			string sDb = GetDBName;
			return (sDb.Length > 0) ? sDb : m_sServerHost;
		}

		/// <summary>Backup folder of a database</summary>
		private string BackupFolder(string sKind, int nDeptId)
		{
			return Path.Combine(Path.Combine(Server.m_sDataFolder, "Backup"),
				sKind + "_" + nDeptId.ToString() + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
		}

		/// <summary>
		/// Backs up a database: its tables and the setup are copied to a folder in the server's
		/// Backup folder.
		/// </summary>
		/// <param name="nDeptId">Database id</param>
		public SlpErrCode BackupDb(int nDeptId)
		{
			try
			{
				string sFolder = BackupFolder("Db", nDeptId);
				Server.Backup(sFolder);
				Server.AppendLog("Server.log", "Backup of database " + nDeptId.ToString() + " to " + sFolder);
				return SlpErrCode.SE_NOERROR;
			}
			catch (IOException e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_FILE_IO;
			}
		}

		/// <summary>
		/// Backs up the currency conversion data of a database (its tables, as BackupDb).
		/// </summary>
		/// <param name="nDeptId">Database id</param>
		public SlpErrCode BackupCurrencyConvertDb(int nDeptId)
		{
			try
			{
				string sFolder = BackupFolder("CurrencyConvert", nDeptId);
				Server.Backup(sFolder);
				Server.AppendLog("Server.log", "Currency conversion backup of database " + nDeptId.ToString() + " to " + sFolder);
				return SlpErrCode.SE_NOERROR;
			}
			catch (IOException e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_FILE_IO;
			}
		}

		/// <summary>
		/// Restores a backup folder into the server's data folder. The backup is chosen by any
		/// file in it (or the folder itself).
		/// </summary>
		private SlpErrCode RestoreFrom(string sKind, int nDeptId, string sFile)
		{
			if (string.IsNullOrEmpty(sFile))
			{
				return SlpErrCode.ERR_FILE_IO;
			}
			string sFolder = Directory.Exists(sFile) ? sFile : Path.GetDirectoryName(sFile);
			if (Path.GetFileName(sFolder) == "Tables" || Path.GetFileName(sFolder) == "Setup")
			{
				sFolder = Path.GetDirectoryName(sFolder);
			}
			try
			{
				if (!Server.Restore(sFolder))
				{
					return SlpErrCode.ERR_FILE_IO;
				}
			}
			catch (IOException e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_FILE_IO;
			}
			Server.AppendLog("Server.log", sKind + " restore of database " + nDeptId.ToString() + " from " + sFolder);
			m_aPluSummary = null;
			m_aIzItemSummary = null;
			LoadSetup();
			return SlpErrCode.SE_NOERROR;
		}

		/// <summary>
		/// Restores a database from a backup.
		/// </summary>
		/// <param name="nDeptId">Database id</param>
		/// <param name="sFile">A file of the backup folder</param>
		/// <param name="sUser">Database user (not used by the stand-in server)</param>
		/// <param name="sPassword">Database password (not used by the stand-in server)</param>
		public SlpErrCode RestoreDb(int nDeptId, string sFile, string sUser, string sPassword)
		{
			return RestoreFrom("Db", nDeptId, sFile);
		}

		/// <summary>
		/// Restores the scale image data of a database; the stand-in keeps them with the tables,
		/// which RestoreDb has put back already.
		/// </summary>
		public SlpErrCode RestoreUni8Db(int nDeptId, string sFile, string sUser, string sPassword)
		{
			return SlpErrCode.SE_NOERROR;
		}

		/// <summary>
		/// Restores the production data of a database; the stand-in keeps them with the tables,
		/// which RestoreDb has put back already.
		/// </summary>
		public SlpErrCode RestoreProdDb(int nDeptId, string sFile, string sUser, string sPassword)
		{
			return SlpErrCode.SE_NOERROR;
		}

		/// <summary>
		/// Restores the sales transaction data of a database; the stand-in keeps them with the
		/// tables, which RestoreDb has put back already.
		/// </summary>
		public SlpErrCode RestoreSTranDb(int nDeptId, string sFile, string sUser, string sPassword)
		{
			return SlpErrCode.SE_NOERROR;
		}

		/// <summary>
		/// Converts the sales transaction data to the current format; the stand-in's data are
		/// stored in it already.
		/// </summary>
		public SlpErrCode ConvertSTrans()
		{
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Opens the sales transaction database; the stand-in keeps it in the data folder, so there
		/// is nothing to open.
		/// </summary>
		public SlpErrCode LoadSTranDb(SlpSTranDbSetupMode nMode, string sUser, string sPassword)
		{
			return SlpErrCode.ERR_NONE;
		}

		#endregion

		#region Setup objects

		/// <summary>
		/// A setup object as stored on the server, or null when none is stored or the stored one
		/// can't be read (that is logged).
		/// </summary>
		private object ReadStoredSetup(int nId)
		{
			try
			{
				return Server.ReadSetupObject(nId);
			}
			catch (Exception e)
			{
				if (e is SlpServerLostException)
				{
					throw;
				}
				m_EventLog.LogException(e, "Stored setup object " + nId.ToString() + " can't be read.");
				return null;
			}
		}

		/// <summary>A setup object as stored on the server, or its default when none is stored yet.</summary>
		private object ReadSetup(SlpSetupType nType)
		{
			SlpSetup.SetupEntry entry = SlpSetup.FindEntry(nType);
			object obj = ReadStoredSetup((entry != null) ? entry.StoreId : (int)nType);
			return (obj == null && entry != null) ? entry.m_Create() : obj;
		}

		/// <summary>
		/// Reads every setup object from the server into m_Setup; a kind not stored yet gets its
		/// default object.
		/// </summary>
		private void LoadSetup()
		{
			foreach (SlpSetup.SetupEntry entry in SlpSetup.Entries)
			{
				object obj = ReadStoredSetup(entry.StoreId);
				if (obj == null)
				{
					obj = entry.m_Create();
				}
				m_Setup.SetObject(entry, obj);
			}
		}

		/// <summary>A deep copy of a setup object (through serialization).</summary>
		private static object CopyObject(object obj)
		{
			if (obj == null)
			{
				return null;
			}
			using (MemoryStream ms = new MemoryStream())
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter =
					new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				formatter.Serialize(ms, obj);
				ms.Position = 0;
				return formatter.Deserialize(ms);
			}
		}

		/// <summary>
		/// Gets a setup object.
		/// </summary>
		/// <param name="nType">Setup type</param>
		/// <param name="doCopy">True to get a copy to edit: the object is locked for this
		/// session until LockSetupObject(type, false); false to get the object in use</param>
		/// <param name="obj">The object</param>
		/// <returns>ERR_NONE; ERR_DATALOCK when another session has it locked; ERR_Undefined for
		/// an unknown setup type with nothing stored</returns>
		public SlpErrCode GetSetupObject(SlpSetupType nType, bool doCopy, out object obj)
		{
			obj = null;
			SlpSetup.SetupEntry entry = SlpSetup.FindEntry(nType);
			int nId = (entry != null) ? entry.StoreId : (int)nType;
			if (doCopy && !Server.LockSetupObject(nId, m_nSessionId, true))
			{
				return SlpErrCode.ERR_DATALOCK;
			}

			object stored = ReadStoredSetup(nId);
			if (entry != null)
			{
				if (stored != null)
				{
					m_Setup.SetObject(entry, stored);
				}
				else if (m_Setup.GetObject(entry) == null)
				{
					m_Setup.SetObject(entry, entry.m_Create());
				}
				obj = m_Setup.GetObject(entry);
			}
			else
			{
				obj = stored;
			}
			if (obj == null)
			{
				if (doCopy)
				{
					Server.LockSetupObject(nId, m_nSessionId, false);
				}
				return SlpErrCode.ERR_Undefined;
			}
			if (doCopy)
			{
				obj = CopyObject(obj);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Locks a setup object for this session, or releases the lock.
		/// </summary>
		/// <param name="nType">Setup type</param>
		/// <param name="doLock">True to lock, false to release</param>
		/// <returns>ERR_NONE, or ERR_DATALOCK when another session has it locked</returns>
		public SlpErrCode LockSetupObject(SlpSetupType nType, bool doLock)
		{
			SlpSetup.SetupEntry entry = SlpSetup.FindEntry(nType);
			int nId = (entry != null) ? entry.StoreId : (int)nType;
			return Server.LockSetupObject(nId, m_nSessionId, doLock) ? SlpErrCode.ERR_NONE : SlpErrCode.ERR_DATALOCK;
		}

		/// <summary>
		/// Stores a setup object on the server and makes it the one in use.
		/// </summary>
		/// <param name="nType">Setup type</param>
		/// <param name="obj">The object</param>
		/// <returns>ERR_NONE; ERR_DATALOCK when another session has it locked</returns>
		public SlpErrCode PutSetupObject(SlpSetupType nType, object obj)
		{
			return PutSetupObject(nType, obj, false);
		}

		/// <summary>
		/// Stores a setup object on the server and makes it the one in use.
		/// </summary>
		/// <param name="nType">Setup type</param>
		/// <param name="obj">The object</param>
		/// <param name="bUnlock">Release this session's lock on it afterwards</param>
		/// <returns>ERR_NONE; ERR_DATALOCK when another session has it locked</returns>
		public SlpErrCode PutSetupObject(SlpSetupType nType, object obj, bool bUnlock)
		{
			if (obj == null)
			{
				return SlpErrCode.ERR_Undefined;
			}
			SlpSetup.SetupEntry entry = SlpSetup.FindEntry(nType);
			int nId = (entry != null) ? entry.StoreId : (int)nType;
			// A session may put an object no other session holds locked; a lock it held before
			// stays unless it asks for the release. A client not logged on (session 0, which is
			// also what LockHolder gives for no lock) holds none.
			bool bWasLocked = m_nSessionId != 0 && Server.LockHolder(nId) == m_nSessionId;
			if (!Server.LockSetupObject(nId, m_nSessionId, true))
			{
				return SlpErrCode.ERR_DATALOCK;
			}
			try
			{
				Server.WriteSetupObject(nId, obj);
			}
			catch (Exception e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_SAVE;
			}
			finally
			{
				if (!bWasLocked || bUnlock)
				{
					Server.LockSetupObject(nId, m_nSessionId, false);
				}
			}
			if (entry != null)
			{
				m_Setup.SetObject(entry, CopyObject(obj));
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Writes every setup object to a file (a binary table of setup type and object).
		/// </summary>
		/// <param name="sFileName">The file</param>
		public SlpErrCode SaveSetupToFile(string sFileName)
		{
			try
			{
				Hashtable aObjects = new Hashtable();
				foreach (SlpSetup.SetupEntry entry in SlpSetup.Entries)
				{
					object obj = m_Setup.GetObject(entry);
					if (obj != null)
					{
						aObjects[entry.StoreId] = obj;
					}
				}
				using (FileStream fs = new FileStream(sFileName, FileMode.Create, FileAccess.Write))
				{
					new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(fs, aObjects);
				}
				return SlpErrCode.ERR_NONE;
			}
			catch (Exception e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_FILE_IO;
			}
		}

		/// <summary>
		/// Reads the setup objects of a file written by SaveSetupToFile and stores them on the
		/// server.
		/// </summary>
		/// <param name="sFileName">The file</param>
		public SlpErrCode LoadSetupFromFile(string sFileName)
		{
			Hashtable aObjects;
			try
			{
				using (FileStream fs = new FileStream(sFileName, FileMode.Open, FileAccess.Read))
				{
					aObjects = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(fs) as Hashtable;
				}
			}
			catch (Exception e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_CHECK_FILE_CONTENT;
			}
			if (aObjects == null)
			{
				return SlpErrCode.ERR_CHECK_FILE_CONTENT;
			}
			foreach (DictionaryEntry item in aObjects)
			{
				SlpErrCode nErr = PutSetupObject((SlpSetupType)(int)item.Key, item.Value, true);
				if (nErr != SlpErrCode.ERR_NONE)
				{
					return nErr;
				}
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Sends the setup to all scales of the database open.
		/// </summary>
		public SlpErrCode ApplySetupToScales()
		{
			DoOnScales(null, "APPLY_SETUP", "setup");
			foreach (SlpScaleDef scaleDef in ScalesOf(null))
			{
				Server.KeepSetupOnScale(scaleDef.m_nId);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Tells the server the scheduled operations (price change schedules) changed.
		/// </summary>
		public void OnModifiedSchedules()
		{
			Server.AppendLog("Server.log", "Schedules modified by " + m_sUserName);
		}

		#endregion

		#region Tables

		/// <summary>
		/// The data table of a table id, its rows loaded from the server; a table with a class of
		/// its own (SlpTableClasses) is made of that class, as the screens cast it.
		/// </summary>
		/// <param name="nTableId">Table id</param>
		public SlpDbTable GetTable(SlpDataTableId nTableId)
		{
			SlpDbTable table = Teltavik.Slp.SlpApp.SlpTableClasses.Create(Server, nTableId);
			table.SessionId = m_nSessionId;
			return table;
		}

		/// <summary>
		/// The data table of a table id given as a number.
		/// </summary>
		/// <param name="nTableId">Table id</param>
		public SlpDbTable GetTable(int nTableId)
		{
			return GetTable((SlpDataTableId)nTableId);
		}

		/// <summary>The stored rows of a table (an empty table when none are stored).</summary>
		private DataTable ReadRows(int nTableId)
		{
			DataTable table = Server.ReadTable(nTableId);
			return table ?? new DataTable("T" + nTableId.ToString());
		}

		/// <summary>Rows of a table as lists of values, optionally only some columns.</summary>
		private static ArrayList ToRecords(DataTable table, ArrayList aColumns, Predicate<DataRow> filter)
		{
			ArrayList aRecords = new ArrayList();
			foreach (DataRow row in table.Rows)
			{
				if (filter != null && !filter(row))
				{
					continue;
				}
				ArrayList aRecord = new ArrayList();
				if (aColumns == null || aColumns.Count == 0)
				{
					aRecord.AddRange(row.ItemArray);
				}
				else
				{
					foreach (object col in aColumns)
					{
						int nCol = Convert.ToInt32(col);
						aRecord.Add((nCol >= 0 && nCol < table.Columns.Count) ? row[nCol] : null);
					}
				}
				aRecords.Add(aRecord);
			}
			return aRecords;
		}

		/// <summary>
		/// All records of a table, each an ArrayList of its values in column order.
		/// </summary>
		/// <param name="nTableId">Table id</param>
		/// <param name="aColumns">Indexes of the columns wanted, null for all</param>
		/// <param name="aRecords">The records</param>
		public SlpErrCode GetAllRecords(SlpDataTableId nTableId, ArrayList aColumns, out ArrayList aRecords)
		{
			aRecords = new ArrayList();
			try
			{
				aRecords = ToRecords(ReadRows((int)nTableId), aColumns, null);
				return SlpErrCode.ERR_NONE;
			}
			catch (Exception e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_DB_ACCESS;
			}
		}

		/// <summary>
		/// Sets one value of a record of a table and stores the table.
		/// </summary>
		/// <param name="nTableId">Table id</param>
		/// <param name="nRecNo">Record (key)</param>
		/// <param name="nColumn">Column index</param>
		/// <param name="value">The value</param>
		public SlpErrCode SetTableValue(SlpDataTableId nTableId, long nRecNo, int nColumn, object value)
		{
			DataTable table = Server.ReadTable((int)nTableId);
			if (table == null || nColumn < 0 || nColumn >= table.Columns.Count)
			{
				return SlpErrCode.ERR_DB_ACCESS;
			}
			List<DataRow> aRows = DbServerStandIn.FindRows(table, nRecNo, nRecNo);
			if (aRows.Count == 0)
			{
				return SlpErrCode.ERR_INVALID_RECORD_NO;
			}
			DataColumn col = table.Columns[nColumn];
			foreach (DataRow row in aRows)
			{
				row[col] = (value == null) ? (object)DBNull.Value : Convert.ChangeType(value, col.DataType);
			}
			Server.WriteTable((int)nTableId, table);
			LogChange("UPDATE", (int)nTableId, nRecNo.ToString());
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// The lowest record number not used in a table (1 or more).
		/// </summary>
		/// <param name="nTableId">Table id</param>
		public long GetUnusedRecordNo(SlpDataTableId nTableId)
		{
			DataTable table = ReadRows((int)nTableId);
			if (table.Columns.Count == 0)
			{
				return 1;
			}
			DataColumn key = DbServerStandIn.KeyColumn(table);
			HashSet<long> aUsed = new HashSet<long>();
			foreach (DataRow row in table.Rows)
			{
				long nKey;
				if (long.TryParse(Convert.ToString(row[key]), out nKey))
				{
					aUsed.Add(nKey);
				}
			}
			long nNo = 1;
			while (aUsed.Contains(nNo))
			{
				nNo++;
			}
			return nNo;
		}

		#endregion

		#region Change log

		/// <summary>Writes a change to the server's change log (waiting to be sent).</summary>
		private void LogChange(string sOperation, int nTableId, string sKeys)
		{
			Server.AppendLog("ChangeLog.txt", string.Format("{0}\t{1}\t{2}\t{3}", m_sUserName, sOperation, nTableId, sKeys));
		}

		/// <summary>
		/// Logs that a record was added to a table.
		/// </summary>
		public void LogAddition(SlpDbTable table, long nRecNo)
		{
			LogChange("ADD", table.m_nTableIdx, nRecNo.ToString());
		}

		/// <summary>
		/// Logs that a record of a table was changed.
		/// </summary>
		public void LogUpdate(SlpDbTable table, long nRecNo)
		{
			LogChange("UPDATE", table.m_nTableIdx, nRecNo.ToString());
		}

		/// <summary>
		/// Logs that the records of a range were deleted from a table.
		/// </summary>
		public void LogDeletion(SlpDbTable table, long nFromRecNo, long nToRecNo)
		{
			LogChange("DELETE", table.m_nTableIdx, nFromRecNo.ToString() + "-" + nToRecNo.ToString());
		}

		/// <summary>Text of a list of record numbers (or multi-part keys).</summary>
		private static string KeysText(ArrayList aRecNos)
		{
			StringBuilder sb = new StringBuilder();
			foreach (object no in aRecNos)
			{
				if (sb.Length > 0)
				{
					sb.Append(',');
				}
				sb.Append(Convert.ToString(no));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Logs that records were added to a table.
		/// </summary>
		/// <param name="table">The table</param>
		/// <param name="aRecNos">The record numbers (or the parts of one multi-part key)</param>
		public void LogAddition(SlpDbTable table, ArrayList aRecNos)
		{
			LogChange("ADD", table.m_nTableIdx, KeysText(aRecNos));
		}

		/// <summary>
		/// Logs that records of a table were changed.
		/// </summary>
		/// <param name="table">The table</param>
		/// <param name="aRecNos">The record numbers (or the parts of one multi-part key)</param>
		public void LogUpdate(SlpDbTable table, ArrayList aRecNos)
		{
			LogChange("UPDATE", table.m_nTableIdx, KeysText(aRecNos));
		}

		/// <summary>
		/// Logs that records were deleted from a table.
		/// </summary>
		/// <param name="table">The table</param>
		/// <param name="aRecNos">The record numbers (or the parts of one multi-part key)</param>
		public void LogDeletion(SlpDbTable table, ArrayList aRecNos)
		{
			LogChange("DELETE", table.m_nTableIdx, KeysText(aRecNos));
		}

		/// <summary>
		/// Logs that all records of a table were deleted.
		/// </summary>
		public void LogDeletionAll(SlpDbTable table)
		{
			LogChange("DELETE_ALL", table.m_nTableIdx, "*");
		}

		/// <summary>
		/// Drops the changes waiting to be sent (the change log is emptied).
		/// </summary>
		/// <param name="aScaleIds">Scales whose waiting data go, null for all</param>
		public void ClearWaitingData(ArrayList aScaleIds)
		{
			string sFile = Path.Combine(Server.LogFolder, "ChangeLog.txt");
			if (File.Exists(sFile))
			{
				File.Delete(sFile);
			}
			Server.AppendLog("Server.log", "Waiting data cleared by " + m_sUserName);
		}

		/// <summary>
		/// Writes a line to the server log.
		/// </summary>
		public void WriteServerLog(string sMessage)
		{
			Server.AppendLog("Server.log", sMessage);
		}

		/// <summary>
		/// Writes a line to the totals log.
		/// </summary>
		public void WriteTotalDataLog(string sMessage)
		{
			Server.AppendLog("TotalData.log", sMessage);
		}

		#endregion

		#region Summaries

		/// <summary>
		/// The PLU summaries (PluSummary) of the PLU table, sorted by PLU number. Set to null to
		/// have them read again.
		/// </summary>
		public ArrayList PluSummary
		{
			get
			{
				if (m_aPluSummary == null)
				{
					m_aPluSummary = ReadPluSummary();
				}
				return m_aPluSummary;
			}
			set
			{
				m_aPluSummary = value;
			}
		}

		/// <summary>Reads the PLU summaries from the PLU table.</summary>
		private ArrayList ReadPluSummary()
		{
			ArrayList aSummary = new ArrayList();
			SlpDbTable table = GetTable(PluTableId);
			DataTable data;
			table.Get(out data);
			if (data != null)
			{
				foreach (DataRow row in data.Rows)
				{
					if (row.RowState == DataRowState.Deleted)
					{
						continue;
					}
					aSummary.Add(new PluSummary(row, table));
				}
			}
			aSummary.Sort(new PluNoComparer());
			return aSummary;
		}

		/// <summary>Orders PLU summaries by PLU number.</summary>
		private class PluNoComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return Convert.ToInt64(((PluSummary)x).m_nPluNo).CompareTo(Convert.ToInt64(((PluSummary)y).m_nPluNo));
			}
		}

		/// <summary>
		/// The summary of a PLU.
		/// </summary>
		/// <param name="nPluNo">PLU number</param>
		/// <returns>The summary, or null when there is no such PLU</returns>
		public PluSummary GetPluSummary(long nPluNo)
		{
			int nIdx;
			return GetPluSummary(nPluNo, out nIdx);
		}

		/// <summary>
		/// The summary of a PLU and its index in PluSummary.
		/// </summary>
		/// <param name="nPluNo">PLU number</param>
		/// <param name="nIdx">Its index, -1 when there is no such PLU</param>
		/// <returns>The summary, or null</returns>
		public PluSummary GetPluSummary(long nPluNo, out int nIdx)
		{
			ArrayList aSummary = PluSummary;
			int nLow = 0;
			int nHigh = aSummary.Count - 1;
			while (nLow <= nHigh)
			{
				int nMid = (nLow + nHigh) / 2;
				long nMidNo = Convert.ToInt64(((PluSummary)aSummary[nMid]).m_nPluNo);
				if (nMidNo == nPluNo)
				{
					nIdx = nMid;
					return (PluSummary)aSummary[nMid];
				}
				if (nMidNo < nPluNo)
				{
					nLow = nMid + 1;
				}
				else
				{
					nHigh = nMid - 1;
				}
			}
			nIdx = -1;
			return null;
		}

		/// <summary>
		/// The item summaries (IzItemSummary) of the indicator item table, sorted by item number.
		/// The item number is the table's key, the name is the item name field's column, the code
		/// the first column whose name holds "code".
		/// </summary>
		public ArrayList IzItemSummary
		{
			get
			{
				if (m_aIzItemSummary == null)
				{
					m_aIzItemSummary = ReadIzItemSummary();
				}
				return m_aIzItemSummary;
			}
		}

		/// <summary>Reads the item summaries from the item table.</summary>
		private ArrayList ReadIzItemSummary()
		{
			ArrayList aSummary = new ArrayList();
			DataTable data = Server.ReadTable((int)ItemTableId);
			if (data == null || data.Columns.Count == 0)
			{
				return aSummary;
			}
			DataColumn key = DbServerStandIn.KeyColumn(data);
			DataColumn code = null;
			DataColumn name = null;
			foreach (DataColumn col in data.Columns)
			{
				if (code == null && col != key && col.ColumnName.IndexOf("code", StringComparison.OrdinalIgnoreCase) >= 0)
				{
					code = col;
				}
			}
			if (m_Setup.m_aItemFields != null)
			{
				SlpField field = m_Setup.m_aItemFields.GetSlpField(ItemNameFieldId);
				if (field != null && !string.IsNullOrEmpty(field.m_sDbName) && data.Columns.Contains(field.m_sDbName))
				{
					name = data.Columns[field.m_sDbName];
				}
			}
			foreach (DataRow row in data.Rows)
			{
				IzItemSummary summary = new IzItemSummary();
				summary.m_nItemNo = Convert.ToInt64(row[key]);
				summary.m_sItemCode = (code == null) ? string.Empty : Convert.ToString(row[code]);
				summary.m_sItemName = (name == null) ? string.Empty : Convert.ToString(row[name]);
				aSummary.Add(summary);
			}
			aSummary.Sort(new ItemNoComparer());
			return aSummary;
		}

		/// <summary>Orders item summaries by item number.</summary>
		private class ItemNoComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return Convert.ToInt64(((IzItemSummary)x).m_nItemNo).CompareTo(Convert.ToInt64(((IzItemSummary)y).m_nItemNo));
			}
		}

		/// <summary>
		/// The PLUs with a campaign and those with a price change waiting, each a table of
		/// PLU number (int) to its record. Read from the PLU table's campaign and price change
		/// tables.
		/// </summary>
		/// <param name="htCampaignPlus">PLUs in a campaign</param>
		/// <param name="htPriceChangePlus">PLUs with a price change</param>
		public SlpErrCode GetPriceChangePlus(out Hashtable htCampaignPlus, out Hashtable htPriceChangePlus)
		{
			htCampaignPlus = PluKeys(SlpDataTableId.eTableCampaign);
			htPriceChangePlus = PluKeys(SlpDataTableId.SLPTBL_PROMOTIONPRICE);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>The records of a table by their key (int), the key being a PLU number.</summary>
		private Hashtable PluKeys(SlpDataTableId nTableId)
		{
			Hashtable ht = new Hashtable();
			DataTable data = Server.ReadTable((int)nTableId);
			if (data == null || data.Columns.Count == 0)
			{
				return ht;
			}
			DataColumn key = DbServerStandIn.KeyColumn(data);
			foreach (DataRow row in data.Rows)
			{
				int nKey;
				if (int.TryParse(Convert.ToString(row[key]), out nKey))
				{
					ht[nKey] = row.ItemArray;
				}
			}
			return ht;
		}

		/// <summary>
		/// Adds the allergen marks to a description: the allergen names of the allergen table
		/// found in the text are upper-cased. With no allergen table the text stays as it is.
		/// </summary>
		/// <param name="nTableId">Table the description belongs to</param>
		/// <param name="sDescText">The description</param>
		/// <param name="sDecorated">The description with its allergens marked</param>
		public SlpErrCode DecorateDescriptionForAllergen(SlpDataTableId nTableId, string sDescText, out string sDecorated)
		{
			sDecorated = sDescText ?? string.Empty;
			DataTable allergens = Server.ReadTable((int)SlpDataTableId.AllergenItems);
			if (allergens == null || allergens.Columns.Count < 2)
			{
				return SlpErrCode.ERR_NONE;
			}
			DataColumn key = DbServerStandIn.KeyColumn(allergens);
			foreach (DataRow row in allergens.Rows)
			{
				foreach (DataColumn col in allergens.Columns)
				{
					if (col == key || col.DataType != typeof(string))
					{
						continue;
					}
					string sName = Convert.ToString(row[col]).Trim();
					if (sName.Length == 0)
					{
						continue;
					}
					int nPos = sDecorated.IndexOf(sName, StringComparison.OrdinalIgnoreCase);
					while (nPos >= 0)
					{
						sDecorated = sDecorated.Substring(0, nPos) + sName.ToUpperInvariant() + sDecorated.Substring(nPos + sName.Length);
						nPos = sDecorated.IndexOf(sName, nPos + sName.Length, StringComparison.OrdinalIgnoreCase);
					}
					break;
				}
			}
			return SlpErrCode.ERR_NONE;
		}

		#endregion

		#region Scales

		/// <summary>
		/// The scale definitions of the scales asked for (null: all) that belong to the
		/// database open.
		/// </summary>
		private List<SlpScaleDef> ScalesOf(ArrayList aScaleIds)
		{
			List<SlpScaleDef> aScales = new List<SlpScaleDef>();
			if (m_Setup.m_ScaleSettings == null || m_Setup.m_ScaleSettings.m_aScaleDefs == null)
			{
				return aScales;
			}
			foreach (SlpScaleDef scaleDef in m_Setup.m_ScaleSettings.m_aScaleDefs)
			{
				if (!IsScaleAssignedToDb(scaleDef.m_nId))
				{
					continue;
				}
				if (aScaleIds != null)
				{
					bool bWanted = false;
					foreach (object id in aScaleIds)
					{
						int nId = (id is SlpScaleDef) ? ((SlpScaleDef)id).m_nId
							: (id is SlpScaleSts) ? ((SlpScaleSts)id).m_nId : Convert.ToInt32(id);
						if (nId == scaleDef.m_nId)
						{
							bWanted = true;
							break;
						}
					}
					if (!bWanted)
					{
						continue;
					}
				}
				aScales.Add(scaleDef);
			}
			return aScales;
		}

		/// <summary>Starts a request on the scales asked for (ScalesOf), nothing done on them yet.</summary>
		private int NewRequest(List<SlpScaleDef> aScales)
		{
			int nRequestId = Server.NewRequest(aScales.Count);
			ScaleRequest req = new ScaleRequest();
			foreach (SlpScaleDef scaleDef in aScales)
			{
				req.m_aSent[scaleDef] = 0;
				req.m_aReceived[scaleDef] = 0;
				req.m_aTotal[scaleDef] = 0;
			}
			m_aRequests[nRequestId] = req;
			return nRequestId;
		}

		/// <summary>
		/// Has the scales do one operation that carries no records (it is written to their logs).
		/// </summary>
		private int DoOnScales(ArrayList aScaleIds, string sOperation, string sDetail)
		{
			List<SlpScaleDef> aScales = ScalesOf(aScaleIds);
			int nRequestId = NewRequest(aScales);
			foreach (SlpScaleDef scaleDef in aScales)
			{
				Server.ScaleOperation(nRequestId, scaleDef.m_nId, sOperation, sDetail, null);
			}
			return nRequestId;
		}

		/// <summary>Has the scales carry out one command on a table (RequestScaleOp).</summary>
		private int DoOnScales(ArrayList aScaleIds, SlpScaleCmd cmd)
		{
			int nRequestId;
			RequestScaleOp(aScaleIds, new ArrayList { cmd }, out nRequestId);
			return nRequestId;
		}

		/// <summary>A command on a range of records of a table, sending or deleting them.</summary>
		private static SlpScaleCmd TableCmd(SlpDataTableId nTableId, long nFrom, long nTo, bool bDelete, object tag)
		{
			SlpScaleCmd cmd = new SlpScaleCmd(SlpScaleOp.SERVERTOSCALE, (int)nTableId, nFrom, nTo);
			cmd.m_bDelete = bDelete;
			cmd.m_Tag = tag;
			return cmd;
		}

		/// <summary>Text lines of rows (DbServerStandIn.RecordText).</summary>
		private static List<string> Texts(IEnumerable<DataRow> aRows)
		{
			List<string> aLines = new List<string>();
			foreach (DataRow row in aRows)
			{
				aLines.Add(DbServerStandIn.RecordText(row));
			}
			return aLines;
		}

		/// <summary>Text lines of the records of a table within a key range.</summary>
		private List<string> RecordsOf(SlpDataTableId nTableId, long nFrom, long nTo)
		{
			return Texts(DbServerStandIn.FindRows(Server.ReadTable((int)nTableId), nFrom, nTo));
		}

		/// <summary>Text of a table id.</summary>
		private static string TableText(SlpDataTableId nTableId)
		{
			return "table " + ((int)nTableId).ToString();
		}

		/// <summary>
		/// The key tables of the presets whose keys are kept apart, by preset table: a preset is
		/// sent with its keys (its list stores the keys before the send, for the scale to receive
		/// the record with its keys).
		/// </summary>
		private static readonly Dictionary<SlpDataTableId, SlpDataTableId> s_aPresetKeyTables = new Dictionary<SlpDataTableId, SlpDataTableId>
		{
			{ SlpDataTableId.SLP_TBL_ID_KEY_INDEX_PRESET, SlpDataTableId.SLP_TBL_ID_KEY_INDEX1 },
			{ SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY_PRESET, SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY1 },
			{ SlpDataTableId.SISC_TABLE_SRPRESETS, SlpDataTableId.PresetKeys },
			{ SlpDataTableId.DT_EXT_UNI3_PRESET_LIST, SlpDataTableId.UNI3_PRESET_KEY_TABLE },
			{ SlpDataTableId.TBL_UNI7_PRESETS, SlpDataTableId.UNI7_PRESET_KEY_TABLE }
		};

		/// <summary>
		/// Sends a record of a table to the scales of the database open (a preset with its keys,
		/// s_aPresetKeyTables).
		/// </summary>
		/// <param name="nTableId">Table id</param>
		/// <param name="nRecNo">Record (key)</param>
		public SlpErrCode SendToScale(SlpDataTableId nTableId, long nRecNo)
		{
			ArrayList aCmds = new ArrayList { TableCmd(nTableId, nRecNo, nRecNo, false, null) };
			SlpDataTableId nKeysId;
			if (s_aPresetKeyTables.TryGetValue(nTableId, out nKeysId))
			{
				aCmds.Add(TableCmd(nKeysId, nRecNo, nRecNo, false, null));
			}
			int nRequestId;
			RequestScaleOp(null, aCmds, out nRequestId);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Sends the records of a table with a text key to the scales of the database open.
		/// </summary>
		public SlpErrCode SendToScale(SlpDataTableId nTableId, string sKey)
		{
			DoOnScales(null, new SlpScaleCmd(SlpScaleOp.SERVERTOSCALE, (int)nTableId, sKey, sKey));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Sends a record of a table kept per attribute (attribute id and record) to the scales.
		/// </summary>
		public SlpErrCode SendToScale(SlpDataTableId nTableId, long nAttributeId, long nRecNo)
		{
			DoOnScales(null, TableCmd(nTableId, nAttributeId, nAttributeId, false, nRecNo));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Sends the records of a range of a table to some scales.
		/// </summary>
		/// <param name="aScaleIds">Scale ids, null for all of the database open</param>
		/// <param name="nTableId">Table id</param>
		/// <param name="nFrom">First record</param>
		/// <param name="nTo">Last record</param>
		/// <param name="nRequestId">The request, for GetScaleOpStatus</param>
		public SlpErrCode SendToScale(ArrayList aScaleIds, SlpDataTableId nTableId, long nFrom, long nTo, out int nRequestId)
		{
			nRequestId = DoOnScales(aScaleIds, TableCmd(nTableId, nFrom, nTo, false, null));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Sends the records of a range of a table, for one key of each, to some scales.
		/// </summary>
		public SlpErrCode SendToScale(ArrayList aScaleIds, SlpDataTableId nTableId, long nFrom, long nTo, long nKeyNo, out int nRequestId)
		{
			nRequestId = DoOnScales(aScaleIds, TableCmd(nTableId, nFrom, nTo, false, nKeyNo));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Deletes a record of a table on the scales of the database open.
		/// </summary>
		public SlpErrCode DeleteOnScale(SlpDataTableId nTableId, long nRecNo)
		{
			DoOnScales(null, TableCmd(nTableId, nRecNo, nRecNo, true, null));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Deletes a record of a table kept per attribute on the scales.
		/// </summary>
		public SlpErrCode DeleteOnScale(SlpDataTableId nTableId, long nRecNo, long nAttributeId)
		{
			DoOnScales(null, TableCmd(nTableId, nRecNo, nRecNo, true, nAttributeId));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Deletes the records of a range of a table on some scales.
		/// </summary>
		public SlpErrCode DeleteOnScale(ArrayList aScaleIds, SlpDataTableId nTableId, long nFrom, long nTo, out int nRequestId)
		{
			nRequestId = DoOnScales(aScaleIds, TableCmd(nTableId, nFrom, nTo, true, null));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Deletes a key of the records of a range of a table on some scales.
		/// </summary>
		public SlpErrCode DeleteOnScale(ArrayList aScaleIds, SlpDataTableId nTableId, long nFrom, long nTo, long nKeyNo, out int nRequestId)
		{
			nRequestId = DoOnScales(aScaleIds, TableCmd(nTableId, nFrom, nTo, true, nKeyNo));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Sends an empty description bitmap for a key to the scales (its bitmap is cleared).
		/// </summary>
		/// <param name="sKey">Key of the bitmap</param>
		public SlpErrCode SendEmptyBitmapToScale(string sKey)
		{
			DoOnScales(null, "SEND_EMPTY_BITMAP", "key " + sKey);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Sends the price of a PLU to the scales (a price change): the PLU's record.
		/// </summary>
		/// <param name="nPluNo">PLU number</param>
		public SlpErrCode PriceChangeOnScale(long nPluNo)
		{
			DoOnScales(null, TableCmd(PluTableId, nPluNo, nPluNo, false, "price change"));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>Text of a scale command: its public fields.</summary>
		private static string CommandText(object cmd)
		{
			if (cmd == null)
			{
				return "(none)";
			}
			StringBuilder sb = new StringBuilder(cmd.GetType().Name);
			foreach (FieldInfo field in cmd.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				sb.Append(' ').Append(field.Name).Append('=').Append(Convert.ToString(field.GetValue(cmd)));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Has some scales carry out commands (SlpScaleCmd). Each stand-in scale does each command
		/// at once: a send (and the modify of a sync) puts the database's records of its range
		/// into what the scale holds, a delete takes them out, a key data or partial update does
		/// both, a receive (and the add of a sync) takes the records the scale holds into the
		/// database (for the setup data, the setup it holds); each is written to the scale's log.
		/// </summary>
		/// <param name="aScaleIds">Scale ids, null for all of the database open</param>
		/// <param name="aCommands">The commands</param>
		/// <param name="nRequestId">The request, for GetScaleOpStatus</param>
		public SlpErrCode RequestScaleOp(ArrayList aScaleIds, ArrayList aCommands, out int nRequestId)
		{
			List<SlpScaleDef> aScales = ScalesOf(aScaleIds);
			nRequestId = NewRequest(aScales);
			if (aCommands == null)
			{
				return SlpErrCode.ERR_NONE;
			}
			foreach (object cmd in aCommands)
			{
				foreach (SlpScaleDef scaleDef in aScales)
				{
					CarryOut(nRequestId, scaleDef, cmd);
				}
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>One scale carries out one command of a request (RequestScaleOp).</summary>
		private void CarryOut(int nRequestId, SlpScaleDef scaleDef, object cmd)
		{
			SlpScaleCmd scaleCmd = cmd as SlpScaleCmd;
			if (scaleCmd == null)
			{
				Server.ScaleOperation(nRequestId, scaleDef.m_nId, "REQUEST", CommandText(cmd), null);
				return;
			}
			ScaleRequest req = m_aRequests[nRequestId];
			DbServerStandIn scale = Server.ScaleStandIn(scaleDef.m_nId);
			int nTableId = scaleCmd.m_nTableId;
			string sDetail = TableText((SlpDataTableId)nTableId) + " " + CommandRange(scaleCmd)
				+ ((scaleCmd.m_Tag != null) ? " " + Convert.ToString(scaleCmd.m_Tag) : string.Empty);
			// The range 0-0 is the whole table.
			SlpScaleCmd range = (scaleCmd.m_nStartRecNo == 0 && scaleCmd.m_nEndRecNo == 0 && scaleCmd.m_sStartKey == null
				&& scaleCmd.m_aStartKeys == null) ? null : scaleCmd;
			bool bReceive = scaleCmd.m_nOp == SlpScaleOp.SCALETOSERVER || scaleCmd.m_nOp == SlpScaleOp.OP_PLU_ADD;
			// A key data or partial update makes the scale's records of the range those of the database.
			bool bUpdate = scaleCmd.m_nOp == SlpScaleOp.ScaleOpKeyData || scaleCmd.m_nOp == SlpScaleOp.ScaleOpPartialUpdate;
			bool bSend = !scaleCmd.m_bDelete && (bUpdate || scaleCmd.m_nOp == SlpScaleOp.SERVERTOSCALE || scaleCmd.m_nOp == SlpScaleOp.OP_PLU_MODIFY);
			string sOperation = bReceive ? "RECEIVE" : scaleCmd.m_bDelete ? "DELETE" : bUpdate ? "UPDATE" : bSend ? "SEND" : scaleCmd.m_nOp.ToString();
			List<DataRow> aRows = null;
			DataTable held = scale.ReadTable(nTableId);
			if (bReceive && nTableId == (int)SlpDataTableId.SETUP_DATA_ALLPARAM)
			{
				int nObjects = Server.ReceiveSetupFromScale(scaleDef.m_nId);
				LoadSetup();
				req.m_aReceived[scaleDef] = (int)req.m_aReceived[scaleDef] + nObjects;
				req.m_aTotal[scaleDef] = (int)req.m_aTotal[scaleDef] + nObjects;
			}
			else if (bReceive)
			{
				aRows = (held == null) ? new List<DataRow>() : CommandRows(held, range);
				if (aRows.Count > 0)
				{
					DataTable stored = Server.ReadTable(nTableId) ?? held.Clone();
					DbServerStandIn.PutRows(stored, aRows);
					Server.WriteTable(nTableId, stored);
				}
				req.m_aReceived[scaleDef] = (int)req.m_aReceived[scaleDef] + aRows.Count;
				req.m_aTotal[scaleDef] = (int)req.m_aTotal[scaleDef] + aRows.Count;
			}
			else if (bSend || scaleCmd.m_bDelete)
			{
				if (held != null && (scaleCmd.m_bDelete || bUpdate))
				{
					foreach (DataRow row in CommandRows(held, range))
					{
						held.Rows.Remove(row);
					}
				}
				DataTable stored = Server.ReadTable(nTableId);
				aRows = (stored == null || !bSend) ? new List<DataRow>() : CommandRows(stored, range);
				if (aRows.Count > 0 && held == null)
				{
					held = stored.Clone();
				}
				if (held != null)
				{
					DbServerStandIn.PutRows(held, aRows);
					scale.WriteTable(nTableId, held);
				}
				req.m_aSent[scaleDef] = (int)req.m_aSent[scaleDef] + aRows.Count;
				req.m_aTotal[scaleDef] = (int)req.m_aTotal[scaleDef] + aRows.Count;
			}
			Server.ScaleOperation(nRequestId, scaleDef.m_nId, sOperation, sDetail, (aRows == null) ? null : Texts(aRows));
		}

		/// <summary>The range of a scale command as text: its text keys, or its record numbers.</summary>
		private static string CommandRange(SlpScaleCmd scaleCmd)
		{
			if (scaleCmd.m_aStartKeys != null && scaleCmd.m_aStartKeys.Count > 0)
			{
				return "keys " + Convert.ToString(scaleCmd.m_aStartKeys[0]) + "-"
					+ ((scaleCmd.m_aEndKeys != null && scaleCmd.m_aEndKeys.Count > 0) ? Convert.ToString(scaleCmd.m_aEndKeys[0]) : string.Empty);
			}
			if (!string.IsNullOrEmpty(scaleCmd.m_sStartKey))
			{
				return "keys " + scaleCmd.m_sStartKey + "-" + scaleCmd.m_sEndKey;
			}
			return "records " + scaleCmd.m_nStartRecNo.ToString() + "-" + scaleCmd.m_nEndRecNo.ToString();
		}

		/// <summary>
		/// The rows of a table within a command's range (text keys compared as text, the first of
		/// several keys), of the second key its tag gives when it is a number; every row when
		/// there is no command.
		/// </summary>
		private static List<DataRow> CommandRows(DataTable table, SlpScaleCmd scaleCmd)
		{
			List<DataRow> aRows = new List<DataRow>();
			string sStart = null;
			string sEnd = null;
			if (scaleCmd == null)
			{
				foreach (DataRow row in table.Rows)
				{
					aRows.Add(row);
				}
				return aRows;
			}
			if (scaleCmd.m_aStartKeys != null && scaleCmd.m_aStartKeys.Count > 0)
			{
				sStart = Convert.ToString(scaleCmd.m_aStartKeys[0]);
				sEnd = (scaleCmd.m_aEndKeys != null && scaleCmd.m_aEndKeys.Count > 0) ? Convert.ToString(scaleCmd.m_aEndKeys[0]) : sStart;
			}
			else if (!string.IsNullOrEmpty(scaleCmd.m_sStartKey))
			{
				sStart = scaleCmd.m_sStartKey;
				sEnd = string.IsNullOrEmpty(scaleCmd.m_sEndKey) ? sStart : scaleCmd.m_sEndKey;
			}
			if (sStart == null)
			{
				aRows = DbServerStandIn.FindRows(table, scaleCmd.m_nStartRecNo, scaleCmd.m_nEndRecNo);
			}
			else if (table.Columns.Count > 0)
			{
				DataColumn key = DbServerStandIn.KeyColumn(table);
				foreach (DataRow row in table.Rows)
				{
					string sKey = Convert.ToString(row[key]);
					if (string.CompareOrdinal(sKey, sStart) >= 0 && string.CompareOrdinal(sKey, sEnd) <= 0)
					{
						aRows.Add(row);
					}
				}
			}
			if (table.PrimaryKey.Length >= 2 && (scaleCmd.m_Tag is int || scaleCmd.m_Tag is long))
			{
				DataColumn second = table.PrimaryKey[1];
				aRows.RemoveAll(row => Convert.ToInt64(row[second]) != Convert.ToInt64(scaleCmd.m_Tag));
			}
			return aRows;
		}

		/// <summary>
		/// The state of a request: the stand-in's scales answer at once, so a request is finished
		/// (or cancelled) when asked for.
		/// </summary>
		/// <param name="nRequestId">Request id</param>
		/// <param name="status">Its status</param>
		/// <param name="nCmdErr">The error of its commands</param>
		/// <param name="nScales">Number of scales it addressed</param>
		/// <param name="aSent">Records sent, by scale definition</param>
		/// <param name="aReceived">Records received, by scale definition</param>
		/// <param name="aTotal">Records to send, by scale definition</param>
		public SlpErrCode GetScaleOpStatus(int nRequestId, out SlpScaleCmdStatus status, out SlpErrCode nCmdErr,
			out int nScales, out Hashtable aSent, out Hashtable aReceived, out Hashtable aTotal)
		{
			bool bKnown, bCancelled;
			int nRecords;
			Server.GetRequestStatus(nRequestId, out bKnown, out bCancelled, out nScales, out nRecords);
			ScaleRequest req;
			m_aRequests.TryGetValue(nRequestId, out req);
			aSent = (req == null) ? new Hashtable() : (Hashtable)req.m_aSent.Clone();
			aReceived = (req == null) ? new Hashtable() : (Hashtable)req.m_aReceived.Clone();
			aTotal = (req == null) ? new Hashtable() : (Hashtable)req.m_aTotal.Clone();
			if (!bKnown)
			{
				status = SlpScaleCmdStatus.COMPLETED_WITH_ERROR;
				nCmdErr = SlpErrCode.ERR_INVALID_OPERATION;
				return SlpErrCode.ERR_INVALID_OPERATION;
			}
			status = bCancelled ? SlpScaleCmdStatus.CANCELLED : SlpScaleCmdStatus.COMPLETED_OK;
			nCmdErr = SlpErrCode.ERR_NONE;
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Cancels a request.
		/// </summary>
		public SlpErrCode CancelScaleOp(int nRequestId)
		{
			return Server.CancelRequest(nRequestId) ? SlpErrCode.ERR_NONE : SlpErrCode.ERR_INVALID_OPERATION;
		}

		/// <summary>
		/// The status of every scale defined (SlpScaleSts). The stand-in's scales are always
		/// connected; one that recorded errors has an alarm.
		/// </summary>
		/// <param name="aStatus">The statuses</param>
		public SlpErrCode GetScaleStatusList(out SlpArrayList aStatus)
		{
			aStatus = new SlpArrayList();
			if (m_Setup.m_ScaleSettings == null || m_Setup.m_ScaleSettings.m_aScaleDefs == null)
			{
				return SlpErrCode.ERR_NONE;
			}
			foreach (SlpScaleDef scaleDef in m_Setup.m_ScaleSettings.m_aScaleDefs)
			{
				SlpScaleSts sts = new SlpScaleSts();
				sts.m_nId = scaleDef.m_nId;
				sts.m_sName = scaleDef.m_sName;
				if (scaleDef is SlpStreamScaleDef)
				{
					sts.m_sAddress = ((SlpStreamScaleDef)scaleDef).m_sHostName;
				}
				sts.m_nModel = scaleDef.m_nModel;
				sts.m_bUNI_3 = scaleDef.m_bUNI_3;
				sts.m_bIsEnabled = true;
				sts.m_bIsConnected = true;
				sts.m_bHasAlarm = Server.ReadScaleErrors(scaleDef.m_nId).Length > 0;
				aStatus.Add(sts);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Name of a scale, empty when there is no such scale.
		/// </summary>
		public string GetScaleName(int nScaleId)
		{
			if (m_Setup.m_ScaleSettings != null && m_Setup.m_ScaleSettings.m_aScaleDefs != null)
			{
				foreach (SlpScaleDef scaleDef in m_Setup.m_ScaleSettings.m_aScaleDefs)
				{
					if (scaleDef.m_nId == nScaleId)
					{
						return scaleDef.m_sName;
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Empties the error logs of a scale (or all scales).
		/// </summary>
		/// <param name="nScaleId">Scale id, -1 for all</param>
		/// <param name="bComms">Clear the communication errors</param>
		/// <param name="bScale">Clear the errors the scale reported</param>
		/// <param name="bOnScale">Also clear the log on the scale itself</param>
		public SlpErrCode ClearScaleElog(int nScaleId, bool bComms, bool bScale, bool bOnScale)
		{
			ArrayList aIds = null;
			if (nScaleId >= 0)
			{
				aIds = new ArrayList();
				aIds.Add(nScaleId);
			}
			DoOnScales(aIds, "CLEAR_ELOG", string.Format("comms={0} scale={1} onscale={2}", bComms, bScale, bOnScale));
			foreach (SlpScaleDef scaleDef in ScalesOf(aIds))
			{
				Server.ClearScaleErrors(scaleDef.m_nId, bComms, bScale);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// The error logs of the scales defined (SlpScaleElog): the communication errors and the
		/// errors each scale reported, as the stand-in scales recorded them, one entry an error
		/// and table with how often and when last it happened.
		/// </summary>
		/// <param name="aElogs">The logs, one a scale</param>
		public SlpErrCode GetScaleElog(out SlpArrayList aElogs)
		{
			aElogs = new SlpArrayList();
			if (m_Setup.m_ScaleSettings == null || m_Setup.m_ScaleSettings.m_aScaleDefs == null)
			{
				return SlpErrCode.ERR_NONE;
			}
			foreach (SlpScaleDef scaleDef in m_Setup.m_ScaleSettings.m_aScaleDefs)
			{
				SlpScaleElog elog = new SlpScaleElog();
				elog.m_nId = scaleDef.m_nId;
				foreach (string sLine in Server.ReadScaleErrors(scaleDef.m_nId))
				{
					string[] aParts = sLine.Split('\t');
					ArrayList aEntries = (aParts[1] == "C") ? elog.m_aCommsErrors : elog.m_aScaleErrors;
					SlpScaleElogEntry entry = null;
					foreach (SlpScaleElogEntry other in aEntries)
					{
						if (other.m_nErrorId.ToString() == aParts[2] && other.m_nTableId.ToString() == aParts[3])
						{
							entry = other;
						}
					}
					if (entry == null)
					{
						entry = new SlpScaleElogEntry();
						entry.m_nErrorId = int.Parse(aParts[2]);
						entry.m_nTableId = int.Parse(aParts[3]);
						aEntries.Add(entry);
					}
					entry.m_nCount++;
					entry.m_dtLastEvent = DateTime.ParseExact(aParts[0], "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
					entry.m_sErrorMsg = aParts[4];
				}
				aElogs.Add(elog);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Compares what the scales hold of a table with the database: for each scale asked for
		/// (SlpScaleCompareResult), the records missing on the scale, those missing in the database
		/// and those that differ, with a detail line each after a first line naming the scale.
		/// </summary>
		/// <param name="aScaleIds">Scale ids, null for all of the database open</param>
		/// <param name="nTableId">Table id</param>
		/// <param name="aResults">The results, one a scale</param>
		public SlpErrCode CompareScales(ArrayList aScaleIds, SlpDataTableId nTableId, out ArrayList aResults)
		{
			aResults = new ArrayList();
			SortedDictionary<long, string> aStored = RecordTexts(Server.ReadTable((int)nTableId));
			foreach (SlpScaleDef scaleDef in ScalesOf(aScaleIds))
			{
				SortedDictionary<long, string> aHeld = RecordTexts(Server.ScaleStandIn(scaleDef.m_nId).ReadTable((int)nTableId));
				SlpScaleCompareResult result = new SlpScaleCompareResult();
				result.m_nId = scaleDef.m_nId;
				result.m_CompareDetails.Add(scaleDef.m_sName);
				foreach (KeyValuePair<long, string> record in aStored)
				{
					string sHeld;
					if (!aHeld.TryGetValue(record.Key, out sHeld))
					{
						result.m_CompareNotOnScaleRecList.Add(record.Key);
						result.m_CompareDetails.Add(record.Key.ToString() + "," + ResourceManage.GetString("Not on the scale"));
					}
					else if (sHeld != record.Value)
					{
						result.m_CompareNGRecList.Add(record.Key);
						result.m_CompareDetails.Add(record.Key.ToString() + "," + ResourceManage.GetString("Different") + DifferentColumns(record.Value, sHeld));
					}
				}
				foreach (long nKey in aHeld.Keys)
				{
					if (!aStored.ContainsKey(nKey))
					{
						result.m_CompareNotInDbRecList.Add(nKey);
						result.m_CompareDetails.Add(nKey.ToString() + "," + ResourceManage.GetString("Not in the database"));
					}
				}
				aResults.Add(result);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>The columns two record texts (RecordTexts) give different values, each after a comma.</summary>
		private static string DifferentColumns(string sText, string sOther)
		{
			StringBuilder sb = new StringBuilder();
			string[] aOther = sOther.Split('\t', '\n');
			foreach (string sPair in sText.Split('\t', '\n'))
			{
				if (sPair.Length > 0 && Array.IndexOf(aOther, sPair) < 0)
				{
					sb.Append(',').Append(sPair.Substring(0, sPair.IndexOf('=')));
				}
			}
			return sb.ToString();
		}

		/// <summary>The records of a table by their number, each as the text of its rows.</summary>
		private static SortedDictionary<long, string> RecordTexts(DataTable table)
		{
			SortedDictionary<long, string> aTexts = new SortedDictionary<long, string>();
			foreach (DataRow row in DbServerStandIn.FindRows(table, long.MinValue, long.MaxValue))
			{
				long nKey = Convert.ToInt64(row[DbServerStandIn.KeyColumn(table)]);
				string sText;
				aTexts.TryGetValue(nKey, out sText);
				aTexts[nKey] = sText + DbServerStandIn.RecordText(row) + "\n";
			}
			return aTexts;
		}

		/// <summary>Assigns a preset to a scale (its setup and the scale log note it).</summary>
		private SlpErrCode AssignToScale(int nScaleId, string sWhat, long nId)
		{
			ArrayList aIds = new ArrayList();
			aIds.Add(nScaleId);
			DoOnScales(aIds, "ASSIGN", sWhat + " " + nId.ToString());
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Assigns a category preset to a scale.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		/// <param name="nIndexId">Preset id</param>
		/// <param name="nOldId">The preset the scale had</param>
		public SlpErrCode AssignCategoryToScale(int nScaleId, int nIndexId, out int nOldId)
		{
			nOldId = AssignedId(nScaleId, def => def.m_nCategoryPresetId, (def, id) => def.m_nCategoryPresetId = id, nIndexId);
			return AssignToScale(nScaleId, "category preset", nIndexId);
		}

		/// <summary>
		/// Assigns an index preset to a scale.
		/// </summary>
		public SlpErrCode AssignIndexToScale(int nScaleId, int nIndexId, out int nOldId)
		{
			nOldId = AssignedId(nScaleId, def => def.m_nIndexPresetId, (def, id) => def.m_nIndexPresetId = id, nIndexId);
			return AssignToScale(nScaleId, "index preset", nIndexId);
		}

		/// <summary>
		/// Assigns a self-service preset to a scale.
		/// </summary>
		public SlpErrCode AssignSrPresetToScale(int nScaleId, int nIndexId, out int nOldId)
		{
			nOldId = AssignedId(nScaleId, def => def.m_nKeyboardId, (def, id) => def.m_nKeyboardId = id, nIndexId);
			return AssignToScale(nScaleId, "self-service preset", nIndexId);
		}

		/// <summary>
		/// Assigns a keyboard (memo preset) to a scale.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		/// <param name="nMachineId">Machine id</param>
		/// <param name="nKeyboardId">Keyboard id</param>
		/// <param name="bSend">Send the keyboard to the scales it is assigned to too (a list deletes
		/// it on the scales before it assigns it): the WM-AI memo presets to the Daiichi and Unified
		/// scales, the memo presets to the others</param>
		/// <param name="nLockedId">The scale that holds the keyboard locked, 0 when none</param>
		public SlpErrCode AssignKeyboardToScale(int nScaleId, int nMachineId, int nKeyboardId, bool bSend, out int nLockedId)
		{
			nLockedId = 0;
			AssignedId(nScaleId, def => def.m_nMemoPresetId, (def, id) => def.m_nMemoPresetId = id, nKeyboardId);
			if (bSend && nKeyboardId != 0)
			{
				foreach (SlpScaleDef scaleDef in ScalesOf(null))
				{
					if (scaleDef.m_nMemoPresetId == nKeyboardId)
					{
						bool bWmai = scaleDef.m_nModel == SlpScaleModel.SCALE_DAIICHI_MS || scaleDef.m_nModel == SlpScaleModel.SCALE_UNIFIED;
						int nRequestId;
						SendToScale(new ArrayList { scaleDef.m_nId }, bWmai ? SlpDataTableId.TBL_WMAIMEMOPRESETS : SlpDataTableId.PRESET_MEMO, nKeyboardId, nKeyboardId, out nRequestId);
					}
				}
			}
			return AssignToScale(nScaleId, "keyboard (machine " + nMachineId.ToString() + ")", nKeyboardId);
		}

		/// <summary>
		/// Assigns a preset of the Uni-3 family to a scale.
		/// </summary>
		public SlpErrCode AssignUni3PresetToScale(int nScaleId, int nIndexId, long nRecNo, bool bSend, out int nWarningStatus)
		{
			nWarningStatus = 0;
			AssignedId(nScaleId, def => def.m_nKeyboardId, (def, id) => def.m_nKeyboardId = id, nIndexId);
			return AssignToScale(nScaleId, "Uni-3 preset " + nIndexId.ToString() + " record", nRecNo);
		}

		/// <summary>
		/// Assigns a preset of the Uni-7 family to a scale.
		/// </summary>
		public SlpErrCode AssignUni7PresetToScale(int nScaleId, int nIndexId, long nRecNo, out int nCount)
		{
			nCount = 1;
			AssignedId(nScaleId, def => def.m_nKeyboardId, (def, id) => def.m_nKeyboardId = id, nIndexId);
			return AssignToScale(nScaleId, "Uni-7 preset " + nIndexId.ToString() + " record", nRecNo);
		}

		/// <summary>
		/// Sets an assignment of a scale in the scale setup and stores it; returns the old value.
		/// </summary>
		private int AssignedId(int nScaleId, Func<SlpScaleDef, int> get, Action<SlpScaleDef, int> set, int nNewId)
		{
			object obj;
			if (GetSetupObject(SlpSetupType.ScaleSettings, true, out obj) != SlpErrCode.ERR_NONE)
			{
				return 0;
			}
			int nOld = 0;
			try
			{
				SlpScaleSettings settings = (SlpScaleSettings)obj;
				foreach (SlpScaleDef def in settings.m_aScaleDefs)
				{
					if (def.m_nId == nScaleId)
					{
						nOld = get(def);
						set(def, nNewId);
					}
				}
				PutSetupObject(SlpSetupType.ScaleSettings, settings, true);
			}
			finally
			{
				LockSetupObject(SlpSetupType.ScaleSettings, false);
			}
			return nOld;
		}

		/// <summary>
		/// Sends a batch price change record to the scales: its stop and its start are two
		/// requests.
		/// </summary>
		/// <param name="nRecNo">Price change record</param>
		/// <param name="nRequestIdStop">Request of the stop</param>
		/// <param name="nRequestIdStart">Request of the start</param>
		public SlpErrCode LoadBatchPriceChange(long nRecNo, out int nRequestIdStop, out int nRequestIdStart)
		{
			nRequestIdStop = DoOnScales(null, "PRICE_CHANGE_STOP", "price change " + nRecNo.ToString());
			nRequestIdStart = DoOnScales(null, "PRICE_CHANGE_START", "price change " + nRecNo.ToString());
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Asks the scales for their production data. The stand-in's scales have none.
		/// </summary>
		/// <param name="nRequestId">The request</param>
		/// <param name="bIsProduction">True when production data came</param>
		/// <param name="bIsSr2000Scale">True when a self-service scale is among them</param>
		public SlpErrCode ReceiveProdFromScale(out int nRequestId, out bool bIsProduction, out bool bIsSr2000Scale)
		{
			nRequestId = DoOnScales(null, "RECEIVE_PRODUCTION", "production");
			bIsProduction = false;
			bIsSr2000Scale = false;
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Asks the self-service scales for their production data.
		/// </summary>
		public SlpErrCode ReceiveProdFromScaleSr2000(out int nRequestId)
		{
			nRequestId = DoOnScales(null, "RECEIVE_PRODUCTION_SR", "production");
			return SlpErrCode.ERR_NONE;
		}

		#endregion

		#region Store distribution

		/// <summary>File of the result of the last distribution to the stores</summary>
		private string SendStoreResultFile
		{
			get { return Server.FilePath(Path.Combine("Distribution", "SendStoreResult.txt")); }
		}

		/// <summary>Writes PLU records to a distribution file for the stores.</summary>
		private void Distribute(string sKind, IList<string> aRecords)
		{
			string sFile = Server.FilePath(Path.Combine("Distribution", sKind + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".txt"));
			Directory.CreateDirectory(Path.GetDirectoryName(sFile));
			File.WriteAllLines(sFile, aRecords, Encoding.UTF8);
			File.WriteAllText(SendStoreResultFile, "OK", Encoding.UTF8);
		}

		/// <summary>
		/// Sends all PLUs to the stores.
		/// </summary>
		/// <param name="tablePlus">The PLU table</param>
		/// <param name="tableStorePlus">The stores' PLU table</param>
		/// <param name="bInProgress">True when an earlier distribution is still being processed</param>
		public SlpErrCode AllDistribution(SlpDbTable tablePlus, SlpDbTable tableStorePlus, out bool bInProgress)
		{
			bInProgress = false;
			DataTable data;
			tablePlus.Get(out data);
			List<string> aLines = new List<string>();
			if (data != null)
			{
				foreach (DataRow row in data.Rows)
				{
					if (row.RowState != DataRowState.Deleted)
					{
						aLines.Add(DbServerStandIn.RecordText(row));
					}
				}
			}
			Distribute("All", aLines);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Sends the PLUs changed since the last distribution to the stores.
		/// </summary>
		/// <param name="bNoData">True when nothing changed</param>
		public SlpErrCode PartDistribution(out bool bNoData)
		{
			bNoData = true;
			string sLog = Path.Combine(Server.LogFolder, "ChangeLog.txt");
			List<string> aLines = new List<string>();
			if (File.Exists(sLog))
			{
				string sPluTable = "\t" + ((int)PluTableId).ToString() + "\t";
				foreach (string sLine in File.ReadAllLines(sLog))
				{
					if (sLine.Contains(sPluTable))
					{
						aLines.Add(sLine);
					}
				}
			}
			if (aLines.Count == 0)
			{
				return SlpErrCode.ERR_NONE;
			}
			bNoData = false;
			Distribute("Part", aLines);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// The result of the last distribution to the stores.
		/// </summary>
		/// <param name="bFound">True when there is a result</param>
		/// <param name="bResult">True when it succeeded</param>
		public SlpErrCode GetResultOfSendStore(out bool bFound, out bool bResult)
		{
			bFound = File.Exists(SendStoreResultFile);
			bResult = bFound && File.ReadAllText(SendStoreResultFile).Trim() == "OK";
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Removes the result of the last distribution to the stores.
		/// </summary>
		public SlpErrCode DeleteResultOfSendStore()
		{
			if (File.Exists(SendStoreResultFile))
			{
				File.Delete(SendStoreResultFile);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Exports a PLU to the store server, locked or not (it is written to the export log
		/// with its record).
		/// </summary>
		/// <param name="tablePlus">The PLU table</param>
		/// <param name="tableStorePlus">The stores' PLU table</param>
		/// <param name="nPluNo">PLU number</param>
		/// <param name="bLock">Lock the PLU at the stores</param>
		public SlpErrCode ExportPlusToServer(SlpDbTable tablePlus, SlpDbTable tableStorePlus, long nPluNo, bool bLock)
		{
			try
			{
				List<string> aLines = RecordsOf((SlpDataTableId)tablePlus.m_nTableIdx, nPluNo, nPluNo);
				Server.AppendLog("PluExport.log", string.Format("PLU {0} lock={1}\t{2}", nPluNo, bLock, string.Join(" | ", aLines.ToArray())));
				return SlpErrCode.ERR_NONE;
			}
			catch (IOException e)
			{
				m_EventLog.LogException(e);
				return SlpErrCode.ERR_DB_ACCESS;
			}
		}

		#endregion

		#region Production and sales transaction data

		/// <summary>
		/// The production table of an id (production data are kept by the server under their
		/// own range of table ids).
		/// </summary>
		public SlpDbTable GetProdTable(SlpProdTableId nTableId)
		{
			return GetTable((SlpDataTableId)(ProdTableBase + (int)nTableId));
		}

		/// <summary>
		/// The production table of an id and its data.
		/// </summary>
		public SlpErrCode GetProdDataTable(SlpProdTableId nTableId, out SlpDbTable table, out DataTable data)
		{
			table = GetProdTable(nTableId);
			return table.Get(out data);
		}

		/// <summary>
		/// The sales transaction table of an id.
		/// </summary>
		public SlpDbTable GetSTranTable(SlpSTranTableId nTableId)
		{
			return GetTable((SlpDataTableId)(STranTableBase + (int)nTableId));
		}

		/// <summary>True when a record's date column lies between two dates (as text).</summary>
		private static Predicate<DataRow> DateFilter(string sFrom, string sTo)
		{
			DateTime dtFrom, dtTo;
			bool bFrom = DateTime.TryParse(sFrom, out dtFrom);
			bool bTo = DateTime.TryParse(sTo, out dtTo);
			return row =>
			{
				foreach (DataColumn col in row.Table.Columns)
				{
					if (col.DataType == typeof(DateTime) && row[col] != DBNull.Value)
					{
						DateTime dt = (DateTime)row[col];
						return (!bFrom || dt >= dtFrom) && (!bTo || dt <= dtTo);
					}
				}
				return true;
			};
		}

		/// <summary>
		/// The production records of a table within dates, each an ArrayList of values.
		/// </summary>
		public SlpErrCode GetSelectProdRecords(SlpProdTableId nTableId, ArrayList aColumns, string sFrom, string sTo, out ArrayList aRecords)
		{
			aRecords = ToRecords(ReadRows(ProdTableBase + (int)nTableId), aColumns, DateFilter(sFrom, sTo));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// The indicator production records of a table within dates.
		/// </summary>
		public SlpErrCode GetSelectIzProdRecords(SlpProdTableId nTableId, ArrayList aColumns, string sFrom, string sTo, out ArrayList aRecords)
		{
			return GetSelectProdRecords(nTableId, aColumns, sFrom, sTo, out aRecords);
		}

		/// <summary>
		/// All production records of a table.
		/// </summary>
		public SlpErrCode GetAllProdRecords(SlpProdTableId nTableId, ArrayList aColumns, out ArrayList aRecords)
		{
			aRecords = ToRecords(ReadRows(ProdTableBase + (int)nTableId), aColumns, null);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// The sales transaction records of a table within dates.
		/// </summary>
		public SlpErrCode GetSelSTranRecords(SlpSTranTableId nTableId, ArrayList aColumns, string sFrom, string sTo, out ArrayList aRecords)
		{
			aRecords = ToRecords(ReadRows(STranTableBase + (int)nTableId), aColumns, DateFilter(sFrom, sTo));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Deletes the sales transactions of a range of transaction numbers.
		/// </summary>
		public SlpErrCode DeleteSTransData(int nFrom, int nTo)
		{
			int nId = STranTableBase + (int)SlpSTranTableId.STRANS_HEADER;
			DataTable table = Server.ReadTable(nId);
			if (table == null)
			{
				return SlpErrCode.ERR_NONE;
			}
			foreach (DataRow row in DbServerStandIn.FindRows(table, nFrom, nTo))
			{
				row.Delete();
			}
			Server.WriteTable(nId, table);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>The public fields and properties of a record, the record number first.</summary>
		private static List<KeyValuePair<string, object>> RecordMembers(object record, string sRecNoMember)
		{
			List<KeyValuePair<string, object>> aMembers = new List<KeyValuePair<string, object>>();
			foreach (FieldInfo field in record.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				aMembers.Add(new KeyValuePair<string, object>(field.Name, field.GetValue(record)));
			}
			foreach (PropertyInfo prop in record.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (prop.CanRead && prop.GetIndexParameters().Length == 0)
				{
					aMembers.Add(new KeyValuePair<string, object>(prop.Name, prop.GetValue(record, null)));
				}
			}
			aMembers.Sort((a, b) => (a.Key == sRecNoMember ? 0 : 1).CompareTo(b.Key == sRecNoMember ? 0 : 1));
			return aMembers;
		}

		/// <summary>True for a member that holds a measured value (quantity, weight, price).</summary>
		private static bool IsValueMember(string sName)
		{
			string s = sName.ToUpperInvariant();
			return s.Contains("QUANTITY") || s.Contains("QANTITY") || s.Contains("WEIGHT") || s.Contains("PRICE");
		}

		/// <summary>
		/// Stores a production record (its public fields and properties are the columns, the
		/// record number the first; a table the schema lays out has the schema's columns, named
		/// as the members, and a new record the defaults in the others). An existing record is
		/// the one with the same PLU, scale and date; its values are replaced. A new record is
		/// added.
		/// </summary>
		private SlpErrCode StoreProdRecord(SlpProdTableId nTableId, object record, string sRecNoMember, bool bIsExist)
		{
			if (record == null)
			{
				return SlpErrCode.ERR_Undefined;
			}
			int nId = ProdTableBase + (int)nTableId;
			DataTable table = Server.ReadTable(nId);
			if (table == null)
			{
				table = SlpDbSchema.CreateTable(nId);
				if (!table.Columns.Contains(sRecNoMember))
				{
					table = new DataTable(table.TableName);
				}
			}
			List<KeyValuePair<string, object>> aMembers = RecordMembers(record, sRecNoMember);
			foreach (KeyValuePair<string, object> member in aMembers)
			{
				if (!table.Columns.Contains(member.Key))
				{
					table.Columns.Add(member.Key, (member.Value == null) ? typeof(string) : member.Value.GetType());
				}
			}
			DataRow target = null;
			if (bIsExist)
			{
				foreach (DataRow row in table.Rows)
				{
					bool bSame = true;
					foreach (KeyValuePair<string, object> member in aMembers)
					{
						if (member.Key != sRecNoMember && !IsValueMember(member.Key) && !Equals(row[member.Key], member.Value))
						{
							bSame = false;
							break;
						}
					}
					if (bSame)
					{
						target = row;
						break;
					}
				}
			}
			bool bNew = (target == null);
			if (bNew)
			{
				target = table.NewRow();
				GetProdTable(nTableId).SetDefaults(target, 0);
			}
			foreach (KeyValuePair<string, object> member in aMembers)
			{
				if (bNew || member.Key != sRecNoMember)
				{
					target[member.Key] = member.Value ?? DBNull.Value;
				}
			}
			if (bNew)
			{
				table.Rows.Add(target);
			}
			Server.WriteTable(nId, table);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Stores an adjusted PLU production record.
		/// </summary>
		/// <param name="nTableId">Production table</param>
		/// <param name="data">The record</param>
		/// <param name="bIsExist">True when the record (same PLU, scale and date) exists</param>
		public SlpErrCode UpdateProdDataTable(SlpProdTableId nTableId, PluProdTable data, bool bIsExist)
		{
			return StoreProdRecord(nTableId, data, "NRECORDNO", bIsExist);
		}

		/// <summary>
		/// Stores an adjusted transaction production record.
		/// </summary>
		/// <param name="nTableId">Production table</param>
		/// <param name="data">The record</param>
		/// <param name="bIsExist">True when the record (same PLU, scale and date) exists</param>
		public SlpErrCode UpdateTransProdTable(SlpProdTableId nTableId, TableTranProd data, bool bIsExist)
		{
			return StoreProdRecord(nTableId, data, "RECNO", bIsExist);
		}

		/// <summary>
		/// Converts the received meat-cut file into production data; the stand-in's scales send
		/// none, so there is nothing to convert.
		/// </summary>
		public SlpErrCode ConvertMeatCutFile()
		{
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// Converts a received meat-cut file of the VALVABEX format; the stand-in's scales send
		/// none, so there is nothing to convert.
		/// </summary>
		public SlpErrCode ConvertMeatCutFileForVALVABEX(string sFile)
		{
			return SlpErrCode.ERR_NONE;
		}

		#endregion

		#region Server files

		/// <summary>Folder of one kind of image on the server.</summary>
		private string ImageFolder(string sKind)
		{
			string sFolder = Server.FilePath(Path.Combine("Images", sKind));
			Directory.CreateDirectory(sFolder);
			return sFolder;
		}

		/// <summary>Saves an image file "&lt;record&gt;.&lt;type&gt;".</summary>
		private SlpErrCode SaveImage(string sKind, byte[] bytImage, long nRecNo, string sType)
		{
			DeleteImage(sKind, nRecNo);
			string sExt = (sType ?? string.Empty).TrimStart('.');
			File.WriteAllBytes(Path.Combine(ImageFolder(sKind), nRecNo.ToString() + "." + sExt), bytImage ?? new byte[0]);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>Deletes the image files of a record.</summary>
		private SlpErrCode DeleteImage(string sKind, long nRecNo)
		{
			foreach (string sFile in Directory.GetFiles(ImageFolder(sKind), nRecNo.ToString() + ".*"))
			{
				File.Delete(sFile);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>Copies an image file.</summary>
		private SlpErrCode CopyImage(string sKind, string sSrcFileName, string sDestFileName)
		{
			string sFolder = ImageFolder(sKind);
			File.Copy(Path.Combine(sFolder, Path.GetFileName(sSrcFileName)), Path.Combine(sFolder, Path.GetFileName(sDestFileName)), true);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>Text about an image file: its name, and its size in pixels when asked.</summary>
		private SlpErrCode ImageInfo(string sKind, string sFileName, bool bSizeShowFlg, out string sInfo)
		{
			sInfo = string.Empty;
			string sFile = Path.Combine(ImageFolder(sKind), Path.GetFileName(sFileName ?? string.Empty));
			if (!File.Exists(sFile))
			{
				return SlpErrCode.ERR_FILE_IO;
			}
			sInfo = Path.GetFileName(sFile);
			if (bSizeShowFlg)
			{
				try
				{
					using (Image image = Image.FromFile(sFile))
					{
						sInfo += string.Format(" ({0} x {1})", image.Width, image.Height);
					}
				}
				catch (OutOfMemoryException)
				{
					// Not an image the runtime can read: the name alone.
				}
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>The bytes of a file in a stream (null when it doesn't exist).</summary>
		private static SlpErrCode FileData(string sFile, out MemoryStream msBin)
		{
			msBin = null;
			if (!File.Exists(sFile))
			{
				return SlpErrCode.ERR_FILE_IO;
			}
			msBin = new MemoryStream(File.ReadAllBytes(sFile));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>The bytes of an image of a kind (null when it doesn't exist).</summary>
		private SlpErrCode ImageData(string sKind, string sFileName, out MemoryStream msBin)
		{
			return FileData(Path.Combine(ImageFolder(sKind), Path.GetFileName(sFileName ?? string.Empty)), out msBin);
		}

		/// <summary>Whether an image of a kind exists.</summary>
		private SlpErrCode ImageExists(string sKind, string sFileName, out bool bResult)
		{
			bResult = File.Exists(Path.Combine(ImageFolder(sKind), Path.GetFileName(sFileName ?? string.Empty)));
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>The folder of the images of a kind, and whether it exists.</summary>
		private SlpErrCode ImageFolderExists(string sKind, out string sImageDirPath, out bool bResult)
		{
			sImageDirPath = ImageFolder(sKind);
			bResult = Directory.Exists(sImageDirPath);
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>Saves an image of the NET4 scales.</summary>
		public SlpErrCode SaveNet4Image(byte[] bytImage, long nRecNo, string sType) { return SaveImage("Net4", bytImage, nRecNo, sType); }

		/// <summary>Deletes an image of the NET4 scales.</summary>
		public SlpErrCode DeleteNet4Image(long nRecNo) { return DeleteImage("Net4", nRecNo); }

		/// <summary>Copies an image of the NET4 scales.</summary>
		public SlpErrCode CopyNet4Image(string sSrcFileName, string sDestFileName) { return CopyImage("Net4", sSrcFileName, sDestFileName); }

		/// <summary>Text about an image of the NET4 scales.</summary>
		public SlpErrCode GetNet4ImageInfo(string sFileName, bool bSizeShowFlg, out string sInfo) { return ImageInfo("Net4", sFileName, bSizeShowFlg, out sInfo); }

		/// <summary>The bytes of an image of the NET4 scales.</summary>
		public SlpErrCode GetNet4ImageBinaryData(string sFileName, out MemoryStream msBin) { return ImageData("Net4", sFileName, out msBin); }

		/// <summary>Whether an image of the NET4 scales exists.</summary>
		public SlpErrCode ExistsNet4ImageFile(string sFileName, out bool bResult) { return ImageExists("Net4", sFileName, out bResult); }

		/// <summary>The folder of the images of the NET4 scales.</summary>
		public SlpErrCode ExistsImageDirectory(out string sImageDirPath, out bool bResult) { return ImageFolderExists("Net4", out sImageDirPath, out bResult); }

		/// <summary>Saves an image of the Uni-8 scales.</summary>
		public SlpErrCode SaveUni8Image(byte[] bytImage, long nRecNo, string sType) { return SaveImage("Uni8", bytImage, nRecNo, sType); }

		/// <summary>Deletes an image of the Uni-8 scales.</summary>
		public SlpErrCode DeleteUni8Image(long nRecNo) { return DeleteImage("Uni8", nRecNo); }

		/// <summary>Copies an image of the Uni-8 scales.</summary>
		public SlpErrCode CopyUni8Image(string sSrcFileName, string sDestFileName) { return CopyImage("Uni8", sSrcFileName, sDestFileName); }

		/// <summary>Text about an image of the Uni-8 scales.</summary>
		public SlpErrCode GetUni8ImageInfo(string sFileName, bool bSizeShowFlg, out string sInfo) { return ImageInfo("Uni8", sFileName, bSizeShowFlg, out sInfo); }

		/// <summary>The bytes of an image of the Uni-8 scales.</summary>
		public SlpErrCode GetUni8ImageBinaryData(string sFileName, out MemoryStream msBin) { return ImageData("Uni8", sFileName, out msBin); }

		/// <summary>Whether an image of the Uni-8 scales exists.</summary>
		public SlpErrCode ExistsUni8ImageFile(string sFileName, out bool bResult) { return ImageExists("Uni8", sFileName, out bResult); }

		/// <summary>The folder of the images of the Uni-8 scales.</summary>
		public SlpErrCode ExistsUni8ImageDirectory(out string sImageDirPath, out bool bResult) { return ImageFolderExists("Uni8", out sImageDirPath, out bResult); }

		/// <summary>Saves an image of the Uni-10 scales.</summary>
		public SlpErrCode SaveUni10Image(byte[] bytImage, long nRecNo, string sType) { return SaveImage("Uni10", bytImage, nRecNo, sType); }

		/// <summary>Deletes an image of the Uni-10 scales.</summary>
		public SlpErrCode DeleteUni10Image(long nRecNo) { return DeleteImage("Uni10", nRecNo); }

		/// <summary>Copies an image of the Uni-10 scales.</summary>
		public SlpErrCode CopyUni10Image(string sSrcFileName, string sDestFileName) { return CopyImage("Uni10", sSrcFileName, sDestFileName); }

		/// <summary>Text about an image of the Uni-10 scales.</summary>
		public SlpErrCode GetUni10ImageInfo(string sFileName, bool bSizeShowFlg, out string sInfo) { return ImageInfo("Uni10", sFileName, bSizeShowFlg, out sInfo); }

		/// <summary>The bytes of an image of the Uni-10 scales.</summary>
		public SlpErrCode GetUni10ImageBinaryData(string sFileName, out MemoryStream msBin) { return ImageData("Uni10", sFileName, out msBin); }

		/// <summary>Whether an image of the Uni-10 scales exists.</summary>
		public SlpErrCode ExistsUni10ImageFile(string sFileName, out bool bResult) { return ImageExists("Uni10", sFileName, out bResult); }

		/// <summary>The folder of the images of the Uni-10 scales.</summary>
		public SlpErrCode ExistsUni10ImageDirectory(out string sImageDirPath, out bool bResult) { return ImageFolderExists("Uni10", out sImageDirPath, out bResult); }

		/// <summary>
		/// The bytes of a file kept by the server (a path below its data folder).
		/// </summary>
		public SlpErrCode GetBinaryDataInServer(string sServerFilePath, out MemoryStream msBin)
		{
			string sFile = Path.IsPathRooted(sServerFilePath ?? string.Empty) ? sServerFilePath
				: Path.Combine(Server.m_sDataFolder, sServerFilePath ?? string.Empty);
			return FileData(sFile, out msBin);
		}

		/// <summary>Reads a file the server keeps for its clients ("Files\Client\...").</summary>
		private SlpErrCode ReadClientFile(string sName, out byte[] bytBin, out string sPathName)
		{
			sPathName = Path.Combine(Path.GetTempPath(), sName);
			string sFile = Server.FilePath(Path.Combine("Client", sName));
			bytBin = File.Exists(sFile) ? File.ReadAllBytes(sFile) : new byte[0];
			return File.Exists(sFile) ? SlpErrCode.ERR_NONE : SlpErrCode.ERR_FILE_IO;
		}

		/// <summary>
		/// The server's resource (string table) file for its clients, and where the client keeps
		/// its copy.
		/// </summary>
		public SlpErrCode ReadFromResourceFile(out byte[] bytBin, out string sPathName)
		{
			return ReadClientFile("SlpResource.txt", out bytBin, out sPathName);
		}

		/// <summary>
		/// The server's menu file for its clients, and where the client keeps its copy.
		/// </summary>
		public SlpErrCode ReadFromMenuXmlFile(out byte[] bytBin, out string sPathName)
		{
			return ReadClientFile("SlpMenu.xml", out bytBin, out sPathName);
		}

		#endregion
	}
}
