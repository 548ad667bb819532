using System;
using System.IO;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The client program's start: it fills theApp, makes the SLP client, checks the client setup
	/// file and the licence, logs the user on and runs the main window until the user leaves.
	/// </summary>
	public static class Program
	{
		/// <summary>Name of the client setup file in the work directory</summary>
		private const string SETUP_FILE = "SlpClient.ini";

		/// <summary>
		/// The program's entry: the start up to the licence check, then log-on and the main
		/// window. A refused licence shows the code's message and ends the program.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			string sWorkDirectory = Path.GetDirectoryName(Path.GetFullPath(Application.ExecutablePath));
			// FirstTime.slp, the setup file and the logs are looked for in the work directory.
			Directory.SetCurrentDirectory(sWorkDirectory);

			SlpClient slpClient;
			int nRemainingDay;
			SlpErrCode nErr = StartUpToLicence(sWorkDirectory, out slpClient, out nRemainingDay);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				// A cancelled setup file edit ends quietly; every other refusal is told.
				if (nErr != SlpErrCode.ERR_CmdCancelled)
				{
					ClientUtils.ShowErrorMessage(nErr);
				}
				ClientUtils.Shutdown();
				return;
			}
			RunAfterLicence(slpClient, nRemainingDay);
		}

		/// <summary>
		/// The start up to and including the licence check: fills theApp for the main program,
		/// makes the client, checks its setup file (NotifyNoClientSetup when there is none) and
		/// checks the licence. Shows nothing for a refusal; the caller does.
		/// </summary>
		/// <param name="sWorkDirectory">The program's work directory (its setup file, logs and
		/// temporary files)</param>
		/// <param name="slpClient">The client made</param>
		/// <param name="nRemainingDay">Trial days left, -99 when no trial applies</param>
		/// <returns>ERR_NONE when the program may go on; ERR_CmdCancelled when the setup file
		/// edit was cancelled; the licence check's refusal otherwise</returns>
		public static SlpErrCode StartUpToLicence(string sWorkDirectory, out SlpClient slpClient, out int nRemainingDay)
		{
			nRemainingDay = -99;

			// The main program's application state, set before anything logs or logs on.
			theApp.m_sWorkDirectory = sWorkDirectory;
			theApp.sSoftName = ResourceManage.GetString("SLP Data Management for Scales");
			theApp.m_sAppName = "SlpClientTools";
			// The Lite and SILK editions are told by their licences; the main program runs as
			// the full edition until a licence says otherwise.
			theApp.m_bIsLiteVersion = false;
			theApp.m_bIsSilkVersion = false;

			slpClient = new SlpClient();
			slpClient.m_sSetupFile = Path.Combine(sWorkDirectory, SETUP_FILE);
			theApp.m_EventLog = SlpClient.m_EventLog;
			theApp.theSetup = SlpClient.m_Setup;

			SlpErrCode nErr = ClientUtils.CheckClientSetup(slpClient, slpClient.m_sSetupFile);
			if (nErr != SlpErrCode.ERR_NONE)
			{
				return nErr;
			}

			nErr = ClientUtils.CheckNewLicense(slpClient, out nRemainingDay);
			if (nErr == SlpErrCode.ERR_NONE_SkipActivation)
			{
				nErr = SlpErrCode.ERR_NONE;
			}
			if (nErr != SlpErrCode.ERR_NONE)
			{
				SlpClient.m_EventLog.LogError("Licence check refused: " + nErr.ToString());
			}
			return nErr;
		}

		/// <summary>
		/// What the program does once the licence check has passed: logs the user on (the log-on
		/// dialog) and runs the main window until the user leaves, then shuts the client down.
		/// </summary>
		/// <param name="slpClient">The client the licence check was made with</param>
		/// <param name="nRemainingDay">Trial days left, as the licence check gave them</param>
		/// <returns>ERR_NONE after the main window has run; the log-on's error otherwise</returns>
		public static SlpErrCode RunAfterLicence(SlpClient slpClient, int nRemainingDay)
		{
			SlpMainForm mainForm;
			SlpErrCode nErr = LogOnAndOpenMainWindow(slpClient, null, null, nRemainingDay, out mainForm);
			if (nErr == SlpErrCode.ERR_NONE)
			{
				Application.Run(mainForm);
			}
			ClientUtils.Shutdown();
			return nErr;
		}

		/// <summary>
		/// Logs the user on for the main program and makes the main window (not shown yet). With
		/// no password given the log-on dialog asks for the user and password (three tries);
		/// on a first run the first-time setup runs. When the server can't be reached
		/// NotifyNoServer offers to try again. Then the department database is chosen when the
		/// site has several, and the resource and menu files of a remote server are fetched.
		/// </summary>
		/// <param name="slpClient">The client the licence check was made with</param>
		/// <param name="sUserName">User name offered (null: the one used last)</param>
		/// <param name="sPassword">Password (null: the log-on dialog asks for it)</param>
		/// <param name="nRemainingDay">Trial days left, shown by the log-on dialog</param>
		/// <param name="mainForm">The main window, null unless logged on</param>
		/// <returns>ERR_NONE when logged on; the log-on's error otherwise (already told)</returns>
		public static SlpErrCode LogOnAndOpenMainWindow(SlpClient slpClient, string sUserName, string sPassword,
			int nRemainingDay, out SlpMainForm mainForm)
		{
			mainForm = null;
			SlpErrCode nErr;
			while (true)
			{
				nErr = ClientUtils.WinFormLogin(slpClient, (sUserName != null) ? sUserName : slpClient.m_sUserName,
					sPassword, SlpLoginType.SlpMain, nRemainingDay);
				if (nErr != SlpErrCode.ERR_ConnectFailed)
				{
					break;
				}
				// The server can't be reached: retry, change the settings, or leave.
				using (NotifyNoServer dlg = new NotifyNoServer())
				{
					if (ClientUtils.m_AppIcon != null) dlg.Icon = ClientUtils.m_AppIcon;
					dlg.m_SlpClient = slpClient;
					dlg.ShowDialog();
					if (!dlg.m_bRetry)
					{
						return nErr;
					}
				}
			}
			if (nErr != SlpErrCode.ERR_NONE)
			{
				// Wrong passwords were told by the log-on itself; a cancel needs no message.
				if (nErr != SlpErrCode.ERR_Cancelled && nErr != SlpErrCode.ERR_LoginPassword_Wrong)
				{
					ClientUtils.ShowErrorMessage(nErr);
				}
				return nErr;
			}

			theApp.m_bStandAlone = slpClient.IsLocalHost;

			// A site with department databases or database files chooses one now.
			SlpErrCode nDbErr = ClientUtils.SelectDb(slpClient);
			if (nDbErr == SlpErrCode.ERR_Cancelled)
			{
				return nDbErr;
			}
			if (nDbErr != SlpErrCode.ERR_NONE && nDbErr != SlpErrCode.ERR_DbMode)
			{
				ClientUtils.ShowErrorMessage(nDbErr);
			}

			// A remote server's texts and menu replace the program's own.
			ClientUtils.ChangeResource();
			ClientUtils.ChangeMenu();

			mainForm = new SlpMainForm();
			mainForm.m_SlpClient = slpClient;
			return SlpErrCode.ERR_NONE;
		}
	}
}
