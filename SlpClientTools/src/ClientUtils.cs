/*
 * Static helpers that the client's forms call for login, database and scale selection, record
 * pickers, file imports, server-side image, resource and menu files, and edition-based feature
 * checks. Most helpers show a modal dialog, call an SlpClient and return an SlpErrCode, with
 * ERR_Cancelled for a dismissed dialog and exceptions logged through SlpClient.m_EventLog. The
 * static m_SlpClient is assigned by CheckClientSetup and the license checks and read by the image,
 * resource, menu, list-mode and several selection helpers, so one of those must run first. The
 * host-file imports mostly share one path: pick a file, run an importer that queues scale
 * commands, send the queue through ScaleCommsProgress, then report errors through
 * ShowErrorMessage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;

using Microsoft.Win32;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Common utility functions.
    /// </summary>
    public class ClientUtils
    {
        /// <summary>常駐アイコン情報</summary>
        public static Icon m_AppIcon = null;

        /// <summary>SLPクライアント</summary>
        public static SlpClient m_SlpClient = null;

        /// <summary>The traceability table (string key), read by the transaction reports</summary>
        public const SlpDataTableId SLPTABLE_TRACE = SlpDataTableId.SQL_TABLE_135;

        /// <summary>
        /// Get SLP Client object from web session.
        /// </summary>
        /// <param name="page">the web page</param>
        /// <returns>the SLP Client object</returns>
        public static SlpClient GetFromWebSession(Page page)
        {
            // Reads the object stored under the session key "SlpClient". A missing entry gives
            // null from the cast, and an entry of another type throws InvalidCastException, so a
            // page must have put the client into its session before calling this or WebLogin,
            // which dereferences the result.
            return (SlpClient)page.Session["SlpClient"];
        }

        /// <summary>
        /// Web login.
        /// </summary>
        /// <param name="slpClient">SLPクライアント情報</param>
        /// <param name="bNeedLogin">ログイン必要フラグ</param>
        /// <returns>the login result</returns>
        public static SlpErrCode WebLogin(SlpClient slpClient, out bool bNeedLogin)
        {
            // Call the web login method of the SLP Client object
            return slpClient.WebFormInitialize(out bNeedLogin);
        }

        /// <summary>
        /// To acquire initial START date and time.
        /// </summary>
        /// <returns>Initial START date and time</returns>
        private static DateTime GetFirstRunTime()
        {
            // Returns the first-run timestamp kept as the FirstRunDate value under the
            // local-machine key, creating the key and storing the current time on the first call.
            // The value is written with DateTime.ToString and read back with Convert.ToDateTime,
            // both using the current culture, so a stored string that no longer parses (for
            // example after a culture change) ends in the catch, which replaces it with the
            // current time.
            DateTime dtResult;
            RegistryKey rKey = null;
            try
            {
                // The key is opened writable so the catch block can overwrite a bad value through
                // the same handle. Opening or creating a key under the local-machine hive can
                // throw without write access; that exception also reaches the catch while rKey is
                // still null, so the current time is returned but nothing is stored, and every
                // later call repeats the same fallback.
                rKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Teltavik\Slp4", true);
                if (rKey == null)
                {
                    // If a registry key does not exist, initial date and time is set.
                    rKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Teltavik\Slp4");
                    // A new key gets the current time stored as text immediately, so the read that
                    // follows parses exactly what was just written and the first call returns the
                    // moment of creation.
                    rKey.SetValue("FirstRunDate", DateTime.Now.ToString());
                }

                // Read registry key value
                dtResult = Convert.ToDateTime(rKey.GetValue("FirstRunDate").ToString());
            }
            catch
            {
                // A missing value (GetValue returns null and ToString then throws) and an
                // unparseable string both land here. The fallback is the current time, and when a
                // key handle exists the bad value is replaced, so the next call reads a valid date
                // instead of falling back again.
                dtResult = DateTime.Now;
                if (rKey != null)
                    rKey.SetValue("FirstRunDate", dtResult.ToString());
            }
            return dtResult;
        }

        /// <summary>
        /// Win form login.
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <param name="sUserName">the user name (optional)</param>
        /// <param name="sPassword">the password (optional)</param>
        /// <param name="loginType">the login type</param>
        /// <param name="nRemainingDay">Trial period</param>
        /// <returns>the login result</returns>
        public static SlpErrCode WinFormLogin(SlpClient slpClient, string sUserName, string sPassword, SlpLoginType loginType, int nRemainingDay)
        {
            // Runs the desktop login sequence: pre-login initialization, a warning about a
            // leftover SetupTemp.ser, the first-launch license dialog, optional first-time setup
            // driven by FirstTime.slp, then a direct login with the supplied password, up to three
            // attempts in the UserLogon dialog, or a password-less login. Any exception inside
            // that sequence is logged and returned as ERR_ConnectFailed without a message box.
            // After a successful login while FirstTime.slp still reads TRUE, the file is rewritten
            // to FALSE.
            string sDefaultUser = string.Empty;

            // The first-time flag file is looked up in the process's current working directory,
            // while SetupTemp.ser below is looked up in the application work directory; starting
            // the process from another directory means no flag file is found and the first-time
            // steps are skipped.
            string sFirstTimeFilePath = Directory.GetCurrentDirectory() + "\\FirstTime.slp";

            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            try
            {
                // Perform the pre-login initialization
                SlpUserInfo userInfo;
                // Fills userInfo, whose m_bNeedsPassword and m_aUserNames steer the rest of the
                // method. The code returned here is replaced by whichever login call runs later,
                // and if userInfo comes back null the read of m_bNeedsPassword throws, which the
                // catch at the end turns into ERR_ConnectFailed.
                nErr = slpClient.WinFormPreLoginInitialize(out userInfo);

                // If error in Save of setup file during last execution.
                if (File.Exists(Path.Combine(SlpApp.theApp.m_sWorkDirectory, "SetupTemp.ser")))
                {
                    // A SetupTemp.ser still present at startup marks a save that did not complete
                    // in the previous run. The condition is logged and the user is warned with a
                    // resource message, and deleting the file afterwards means the same warning
                    // does not appear again on the next start.
                    SlpClient.m_EventLog.LogError("Because it failed to save the configuration file has been restored to the state that was last saved.");
                    MessageBox.Show(ResourceManage.GetString("MsgSaveSetupFileFailed"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // TEMPファイルを削除し、上書き抑止
                    SlpUtils.DeleteFile(Path.Combine(SlpApp.theApp.m_sWorkDirectory, "SetupTemp.ser"));
                }

                // If the license agreement and language selection screen in the Setup.Exe program already displayed,
                // no need to display it again.

                // Check if license agreement and language selection has been completed.
                using (InitializeFirst initializeFirst = new InitializeFirst())
                {
                    // The license and language dialog appears only while its init file exists, as
                    // reported by ExistsInitFile. It is given the static m_SlpClient rather than
                    // the slpClient parameter, so the static field must already be set, for
                    // example by CheckClientSetup, before this method is called.
                    if (initializeFirst.ExistsInitFile)
                    {
                        initializeFirst.m_SlpClient = m_SlpClient;
                        initializeFirst.ShowDialog();
                    }
                }

                // 初回起動フラグファイルがある場合LogonNameを表示しない
                if (File.Exists(sFirstTimeFilePath))
                {
                    // Admin 固定
                    sUserName = "Administrator";
                }

                // Default user name
                if (sUserName != null)
                    sDefaultUser = sUserName;

                // If this is the first time, allow the user to decide whether or not to proceed.
                if (File.Exists(sFirstTimeFilePath) && IsFirstTime(sFirstTimeFilePath))
                {
                    // The first-time branch needs both the flag file and a first line reading
                    // TRUE. DoFirstTime logs in as Administrator with an empty password, runs the
                    // setup dialog and replaces userInfo with freshly fetched setup user info, so
                    // the password decision below reflects the state after setup. A failure code
                    // is shown and returned at once; an exception thrown by DoFirstTime goes to
                    // the outer catch instead.
                    nErr = DoFirstTime(slpClient, out userInfo);
                    if (nErr != SlpErrCode.ERR_NONE)
                    {
                        ShowErrorMessage(nErr);
                        return nErr;
                    }
                }

                // If a password is required
                if (userInfo.m_bNeedsPassword)
                {
                    // A non-null sPassword means the caller supplied the credential: one login
                    // attempt, no dialog and no retry. The user name is sDefaultUser, which is the
                    // passed name, or Administrator while the flag file exists. The last argument
                    // is true only for the SetupUtil login type.
                    if (sPassword != null)
                    {
                        // Perform the login with supplied password
                        nErr = slpClient.UserLogin(sDefaultUser, sPassword, false, loginType == SlpLoginType.SetupUtil);
                    }
                    else
                    {
                        // Display the password dialog
                        using (UserLogon logon = new UserLogon())
                        {
                            // The dialog lists the user names returned by pre-login initialization
                            // or by first-time setup and preselects sDefaultUser; the login type,
                            // edition flags and trial day count are passed in before the dialog is
                            // shown.
                            logon.m_aUserNames = userInfo.m_aUserNames;
                            logon.m_sUserName = sDefaultUser;
                            logon.m_loginType = loginType;

                            // Set Flag about Role Display
                            logon.m_bIsLite = SlpApp.theApp.m_bIsLiteVersion;
                            logon.m_bIsSilk = SlpApp.theApp.m_bIsSilkVersion;
                            // nRemainingDay is passed to the dialog unchanged; CheckNewLicense in
                            // this class leaves -99 in its out value when no trial count was
                            // computed.
                            logon.m_nRemainingDay = nRemainingDay;
                            // The shared tray icon is applied only when one has been assigned to
                            // m_AppIcon; otherwise the dialog keeps its designer icon.
                            if (m_AppIcon != null) logon.Icon = m_AppIcon;
                            // Seeding nErr with the wrong-password code makes the loop condition
                            // true on entry, so the dialog is shown at least once.
                            nErr = SlpErrCode.ERR_LoginPassword_Wrong;
                            // At most three dialog attempts. The loop goes on only while the last
                            // result is the wrong-password code, so success, a cancel or any other
                            // login error ends it early. Example: three wrong passwords show three
                            // error boxes and return ERR_LoginPassword_Wrong; a wrong then a
                            // correct password returns ERR_NONE after the second showing; pressing
                            // Cancel first returns ERR_Cancelled.
                            for (int i = 0; i < 3 && nErr == SlpErrCode.ERR_LoginPassword_Wrong; i++)
                            {
                                // The password field is cleared before every showing, so a
                                // rejected password is not offered again on the next attempt.
                                logon.m_sPassword = "";
                                if (logon.ShowDialog() == DialogResult.OK)
                                {
                                    // 初回起動フラグファイルがある場合パスワードチェックをしない
                                    if (File.Exists(sFirstTimeFilePath) && IsFirstTime(sFirstTimeFilePath))
                                    {
                                        // Setting ERR_NONE and continuing re-tests the loop
                                        // condition, which is now false, so the loop ends with a
                                        // successful result and no UserLogin call is made for this
                                        // first-time OK.
                                        nErr = SlpErrCode.ERR_NONE;
                                        continue;
                                    }

                                    // Perform the login with supplied password
                                    nErr = slpClient.UserLogin(logon.m_sUserName, logon.m_sPassword,
                                        false, (loginType == SlpLoginType.SetupUtil));
                                    // Invalid
                                    if (nErr == SlpErrCode.ERR_LoginPassword_Wrong)
                                        ShowErrorMessage(nErr);
                                }
                                else
                                {
                                    // A cancelled dialog ends the loop because ERR_Cancelled no
                                    // longer matches the loop condition; that code is what the
                                    // method returns.
                                    nErr = SlpErrCode.ERR_Cancelled;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Perform the login with no password
                    nErr = slpClient.UserLogin("", "", false);
                }
            }
            catch (Exception e)
            {
                // Every exception from the steps above, including a null userInfo, a failed
                // first-time setup and errors from the dialogs, is logged and reported as a
                // connection failure. This early return skips the rewrite below, so FirstTime.slp
                // keeps its TRUE content.
                SlpClient.m_EventLog.LogException(e);
                return SlpErrCode.ERR_ConnectFailed;
            }

            // 初回起動フラグファイルをFALSEへ書き換え
            if ((nErr == SlpErrCode.ERR_NONE) &&
                File.Exists(sFirstTimeFilePath) &&
                IsFirstTime(sFirstTimeFilePath))
            {                    
                // ファイルを削除する。
                if (File.Exists(sFirstTimeFilePath))
                {
                    // The flag file is deleted and recreated holding FALSE, so IsFirstTime returns
                    // false on later launches and the Administrator shortcut and first-time setup
                    // are skipped. This runs only after a successful login; a cancelled or failed
                    // login keeps the file reading TRUE, and the first-time flow repeats on the
                    // next launch.
                    File.Delete(sFirstTimeFilePath);
                }

                using (StreamWriter file = File.CreateText(sFirstTimeFilePath))
                {
                    file.WriteLine("FALSE");
                }
            }
            return nErr;
        }

        /// <summary>
        /// Win form login
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <param name="loginType">the login type</param>
        /// <param name="nRemainingDay">Trial period</param>
        /// <returns>the login result</returns>
        public static SlpErrCode WinFormLogin(SlpClient slpClient, SlpLoginType loginType, int nRemainingDay)
        {
            // For each login
            return WinFormLogin(slpClient, slpClient.m_sUserName, null, loginType, nRemainingDay);
        }

        /// <summary>
        /// Shuts down the client.
        /// </summary>
        public static void Shutdown()
        {
            // Shut down the SLP client
            if (m_SlpClient != null)
                m_SlpClient.Shutdown();

            // Exit is requested even when no client was registered in m_SlpClient.
            // Application.Exit closes the message loops after pending messages are processed, so
            // code that runs after a call to Shutdown, such as the break in ShowErrorMessage,
            // still executes.
            Application.Exit();
        }

        /// <summary>
        /// Check if this is to be the first time of this side.
        /// </summary>
        /// <returns>True if it is the first time</returns>
        public static bool IsFirstTime(string sStartupFile)
        {
            // Reports true when the first line of the file equals TRUE in any letter case.
            // Example: a first line of "true" or "True" gives true, "FALSE" gives false, "TRUE "
            // with a trailing space gives false, and an empty file keeps the TRUE default. A
            // missing or unreadable file throws inside the try, is logged and also counts as first
            // time, which is why the callers in WinFormLogin test File.Exists before calling this.
            string sFlag = "TRUE";
            // 言語設定のためTRUEに設定
            try
            {
                using (StreamReader file = File.OpenText(sStartupFile))
                {
                    if (file == null)
                    {
                        return true;
                    }

                    // Only the first line is read. An empty file makes ReadLine return null, and
                    // the flag then keeps its TRUE default.
                    sFlag = file.ReadLine() ?? sFlag;
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                return true;
            }
            return (sFlag.ToUpper() == "TRUE") ? true : false;
        }

        /// <summary>
        /// Execute the sequence of events to be called when this is to be the first time of this side.
        /// </summary>
        /// <returns>Execution Result</returns>
        public static SlpErrCode DoFirstTime(SlpClient slpClient, out SlpUserInfo userInfo)
        {
            // Logs in as Administrator with an empty password, shows the FirstTimeSetup dialog and
            // then fetches setup user info for the login that follows. When that login fails its
            // code is returned before the dialog is shown and userInfo stays null. The dialog's
            // result is not checked, so closing it by any means continues to the user info fetch.
            userInfo = null;

            // The title is captured before the dialog and written back after it, so whatever the
            // setup dialog leaves in m_sTitle is discarded once it closes.
            string sTitle = slpClient.m_sTitle;

            using (FirstTimeSetup dlg = new FirstTimeSetup())
            {
                SlpErrCode nErr = slpClient.UserLogin("Administrator", "", false);
                if (nErr != SlpErrCode.ERR_NONE)
                    return nErr;

                dlg.m_SlpClient = slpClient;
                dlg.SetTitle(slpClient.m_sTitle);
                dlg.ShowDialog();
            }

            slpClient.m_sTitle = sTitle;

            // Fresh setup user info after the dialog; WinFormLogin reads its m_bNeedsPassword and
            // m_aUserNames to decide between a password prompt and a password-less login.
            userInfo = slpClient.GetSetupUserInfo();

            if (userInfo == null)
            {
                // A null result is thrown rather than returned as a code, so WinFormLogin's catch
                // turns it into ERR_ConnectFailed. The string given to ResourceManage.GetString is
                // used as a resource key for the exception text.
                throw new Exception(ResourceManage.GetString("Server not running"));
            }

            return SlpErrCode.ERR_NONE;
        }

        /// <summary>
        /// Selects department database.
        /// </summary>
        public static SlpErrCode SelectDb(SlpClient slpClient)
        {
            // Lets the user choose the database for the client's current DbMode and opens it.
            // Single mode has nothing to choose and returns ERR_DbMode; Mdb mode picks a database
            // file; Department mode picks from the server's department definitions. The OpenDb
            // result is returned, ERR_Cancelled when a dialog is dismissed, and ERR_Undefined for
            // any other mode.
            string sFile;
            int nDbId;

            switch (slpClient.DbMode)
            {
                case SlpDbMode.SLP_DbMode_Single:
                    // No action required if in this mode
                    return SlpErrCode.ERR_DbMode;

                case SlpDbMode.SLP_DbMode_Mdb:
                    // Display the open file dialog if in this mode
                    sFile = string.Empty;
                    // The dialog starts at the last opened database path and filters with the
                    // TitleMdbFilter resource; the chosen name is copied out before the dialog is
                    // disposed at the end of the using block.
                    using (OpenFileDialog dlg = new OpenFileDialog())
                    {
                        dlg.Filter = ResourceManage.GetString("TitleMdbFilter");
                        dlg.FileName = slpClient.m_sLastDb;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            return SlpErrCode.ERR_Cancelled;
                        }
                        sFile = dlg.FileName;
                    }

                    // Open the database
                    Cursor.Current = Cursors.WaitCursor;
                    // OpenDb receives the chosen file path, and its code is returned unchanged;
                    // the wait cursor covers only this call.
                    SlpErrCode nErr1 = slpClient.OpenDb(sFile);

                    Cursor.Current = Cursors.Default;

                    return nErr1;

                case SlpDbMode.SLP_DbMode_Department:
                    // Display the department selection dialog if in this mode
                    SelectDepartmentDb dlgDb = null;
                    try
                    {
                        // Department definitions come from the server. An empty list returns
                        // ERR_NoDb without showing any dialog, and the finally block still runs
                        // with a null dialog.
                        Teltavik.Slp.Setup.SlpArrayList arrayList = slpClient.GetDeptDbDefs();
                        if (arrayList.Count == 0)
                        {
                            return SlpErrCode.ERR_NoDb;
                        }

                        // The dialog is preselected with the index of the last used department
                        // database and writes the user's choice back into m_nDbId.
                        dlgDb = new SelectDepartmentDb(arrayList);
                        dlgDb.m_nDbId = slpClient.m_nLastDbIdx;
                        if (dlgDb.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nDbId = dlgDb.m_nDbId;
                    }
                    catch (Exception e)
                    {
                        // Failures while fetching the definitions or showing the dialog are logged
                        // and mapped to ERR_Undefined. The finally block disposes the dialog on
                        // every path, including the cancel and empty-list returns above.
                        SlpClient.m_EventLog.LogException(e);
                        return SlpErrCode.ERR_Undefined;
                    }
                    finally
                    {
                        if (dlgDb != null)
                            dlgDb.Dispose();
                    }
                    // Open the database
                    Cursor.Current = Cursors.WaitCursor;
                    // OpenDb is called with the chosen id. The next statement records that id as
                    // text against the current user name through the static m_SlpClient whatever
                    // OpenDb returned, and PluSummary is cleared afterwards so the PLU summary is
                    // fetched again for the newly opened database.
                    SlpErrCode nErr2 = slpClient.OpenDb(dlgDb.m_nDbId);

                    // 使用中のアカウントを更新しておく
                    m_SlpClient.SetUserProperty(slpClient.m_sUserName, nDbId.ToString());

                    Cursor.Current = Cursors.Default;

                    // DBが切り替わったので、PLUサマリーを再取得させる
                    m_SlpClient.PluSummary = null;

                    return nErr2;
                default:
                    // For all other modes
                    return SlpErrCode.ERR_Undefined;
            }
        }

        /// <summary>
        /// v1.30.02 選択対象の接続状態に応じたスケールリストを返す
        /// </summary>
        /// <param name="slpClient">SLPクライアント</param>
        /// <param name="nModel">スケールモデル</param>
        /// <param name="bSortedFlg">ソート表示フラグ</param>
        /// <returns>選択したスケール番号リスト</returns>
        public static ArrayList SelectScales(SlpClient slpClient, SlpScaleModel nModel, bool bSortedFlg)
        {
            // 接続対象として表示できるリストを作る(カウント、スケール番号)
            // v1.46.00 スケール未定義の場合はそのまま進む
            int nCount = 0;
            // nNo keeps the id of the last enabled scale of the requested model, which is the
            // answer when exactly one matches. Example: statuses (id 3, model A, enabled), (id 5,
            // model A, disabled) and (id 7, model B, enabled) with nModel A give nCount 1 and
            // return a list holding only 3, with no dialog.
            int nNo = -1;
            // A failed status fetch returns null, the same result as no matching scale.
            if (slpClient.GetScaleStatusList(out Teltavik.Slp.Setup.SlpArrayList rList) == SlpErrCode.ERR_NONE)
            {
                foreach (SlpScaleSts sts in rList)
                {
                    if (sts.m_nModel == nModel && sts.m_bIsEnabled)
                    {
                        nCount++;
                        nNo = sts.m_nId;
                    }
                }
            }
            else
            {
                return null;
            }
            // 対象機種が未定義の場合、nullで戻す（v1.46.00）⇒RecallResults等で選択肢を出さずにエラーとしてしまうので
            if (nCount == 0) return null;
            // 条件に合うのが一つの場合、直接指定
            if (nCount == 1) return new ArrayList { nNo };

            // Two or more matches show a picker. bSortedFlg chooses the sorted-list dialog or the
            // plain one, and both are configured the same way: every scale listed rather than only
            // connected ones, multiple selection allowed and the list limited to nModel. Both
            // dialogs are built from the static m_SlpClient, not the slpClient parameter.
            if (bSortedFlg)
            {
                using (SelectScalesSortedList dlg = new SelectScalesSortedList(m_SlpClient))
                {
                    dlg.m_bShowOnlyConnnected = false;
                    dlg.m_bMultiSelect = true;
                    dlg.m_nModel = nModel;
                    // When IsSelectNeeded reports false the dialog is never shown and its current
                    // m_SelectScales is returned as is; a shown dialog closed with anything but OK
                    // returns null.
                    if (dlg.IsSelectNeeded())
                    {
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            return null;
                        }
                    }
                    return dlg.m_SelectScales;
                }
            }
            else
            {
                using (SelectScales dlg = new SelectScales(m_SlpClient))
                {
                    dlg.m_bShowOnlyConnnected = false;
                    dlg.m_bMultiSelect = true;
                    dlg.m_nModel = nModel;
                    if (dlg.IsSelectNeeded())
                    {
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            return null;
                        }
                    }
                    return dlg.m_SelectScales;
                }
            }
        }

        /// <summary>
        /// Displays an error message.
        /// </summary>
        /// <param name="nErrorId">Error Id</param>
        public static void ShowErrorMessage(SlpErrCode nErrorId)
        {
            // Connection-failed, disconnected, license-expired and not-activated codes all show
            // one generic server-connection message and then call Shutdown, which ends the
            // application; every other code is turned into text by SlpUtils.GetErrorMessage. An
            // exception while showing the message is logged and not rethrown.
            try
            {
                switch (nErrorId)
                {
                    case SlpErrCode.ERR_ConnectFailed:
                    case SlpErrCode.ERR_ConnectionDisconnected:
                    case SlpErrCode.ERR_LicenseExpired:
                    case SlpErrCode.ERR_NotActivated:
                        MessageBox.Show(ResourceManage.GetString("MsgServerConnectError"), SlpApp.theApp.sSoftName);
                        Shutdown();
                        break;

                    default:
                        MessageBox.Show(SlpUtils.GetErrorMessage(nErrorId), SlpApp.theApp.sSoftName);
                        break;
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// Displays an error message.
        /// </summary>
        /// <param name="nErrorId">Error Id</param>
        /// <param name="sMsg">Error Message</param>
        public static void ShowErrorMessage(SlpErrCode nErrorId, string sMsg)
        {
            // Same code mapping as the one-argument overload, except the default branch shows the
            // caller's text. For the four connection and license codes sMsg is ignored and the
            // application is shut down, so an importer's own message never replaces the generic
            // one for those codes.
            try
            {
                switch (nErrorId)
                {
                    case SlpErrCode.ERR_ConnectFailed:
                    case SlpErrCode.ERR_ConnectionDisconnected:
                    case SlpErrCode.ERR_LicenseExpired:
                    case SlpErrCode.ERR_NotActivated:
                        MessageBox.Show(ResourceManage.GetString("MsgServerConnectError"), SlpApp.theApp.sSoftName);
                        Shutdown();
                        break;

                    default:
                        MessageBox.Show(sMsg, SlpApp.theApp.sSoftName);
                        break;
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// Select a selection value from a selection list form.
        /// This function will be selected from the selection mode in the list by the most recent number of the
        /// selected record.
        /// </summary>
        /// <param name="slpClient"></param>
        /// <param name="nTableId"> the table id</param>
        /// <param name="nInitValue"> the initial value</param>
        /// <param name="nValue"> return value</param>
        /// <returns>the last selected record number</returns>
        public static SlpErrCode SelectRecNoFromTable(SlpClient slpClient, SlpDataTableId nTableId, int nInitValue,
            out int nValue)
        {
            // Fills in Select as the listing mode; the next overload then fills in SCALE_MODEL_ALL
            // and the full overload does the work.
            return SelectRecNoFromTable(slpClient, nTableId, nInitValue, SelectionListMode.Select, out nValue);
        }

        /// <summary>
        /// Select a selection value from a selection list form.
        /// This function will be selected from the selection mode in the list by the most recent number of the
        /// selected record.
        /// </summary>
        /// <param name="slpClient">SLPクライアント</param>
        /// <param name="nTableId">the table id</param>
        /// <param name="nInitValue">the initial value</param>
        /// <param name="nMode">the listing mode</param>
        /// <param name="nValue">return value</param>
        /// <returns>the last selected record number</returns>
        public static SlpErrCode SelectRecNoFromTable(SlpClient slpClient, SlpDataTableId nTableId, int nInitValue,
            SelectionListMode nMode, out int nValue)
        {
            // Fills in SCALE_MODEL_ALL as the scale model and forwards everything else unchanged.
            return SelectRecNoFromTable(slpClient, nTableId, nInitValue, nMode, SlpScaleModel.SCALE_MODEL_ALL, out nValue);
        }

        /// <summary>
        /// Select a selection value from a selection list form.
        /// This function will be selected from the selection mode in the list by the most recent number of the
        /// selected record.
        /// </summary>
        /// <param name="slpClient">SLPクライアント</param>
        /// <param name="nTableId">the table id</param>
        /// <param name="nInitValue">the initial value</param>
        /// <param name="nMode">the listing mode</param>
        /// <param name="nModel">the model of scale</param>
        /// <param name="nValue">return value</param>
        /// <returns>the last selected record number</returns>
        public static SlpErrCode SelectRecNoFromTable(SlpClient slpClient, SlpDataTableId nTableId, int nInitValue,
            SelectionListMode nMode, SlpScaleModel nModel, out int nValue)
        {
            // Shows the record picker that matches the table id and returns the chosen record
            // number through nValue, which keeps nInitValue on every path that does not end in a
            // confirmed selection. Some ids are first redirected to SQL_TABLE_001, message tables
            // then go to SelectTableMsg, and the rest go through the switch, where an unknown id
            // returns ERR_Invalid. Most branches load the table's rows with Get before showing the
            // dialog and return a load error without showing anything.
            DataTable dataTable = null;
            SlpErrCode nErr = SlpErrCode.ERR_NONE;

            nValue = nInitValue;

            // Display the appropriate table
            if (nTableId == SlpDataTableId.SQL_TABLE_105)
                nTableId = SlpDataTableId.SQL_TABLE_001;
            else if (nTableId == SlpDataTableId.SQL_TABLE_003 && SlpUtils.IsNzAust)
                nTableId = SlpDataTableId.SQL_TABLE_001;
            else if (nTableId == SlpDataTableId.SQL_TABLE_007 && SlpUtils.IsAusAlreza && SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE_MODEL_I60))
                nTableId = SlpDataTableId.SQL_TABLE_001;
            else if (nTableId == SlpDataTableId.SQL_TABLE_008 && SlpUtils.IsAusAlreza && SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE_MODEL_I60))
                nTableId = SlpDataTableId.SQL_TABLE_001;
            else if ((nTableId == SlpDataTableId.SQL_TABLE_169) && (SlpUtils.IsEUComms() || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.EU))
                nTableId = SlpDataTableId.SQL_TABLE_001;
            else if (nTableId == SlpDataTableId.SQL_TABLE_171 && SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.BRARITO_PORTUGAL && SlpUtils.GetSetting(SlpSettingId.EnableAlrezaMarineMgtType))
                nTableId = SlpDataTableId.SQL_TABLE_001;
            else if (nTableId == SlpDataTableId.SQL_TABLE_171 && SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SASBON_RUSSIA && SlpUtils.GetSetting(SlpSettingId.EnableComunalkaMarineMgtType))
                nTableId = SlpDataTableId.SQL_TABLE_001;

            // The redirections above are tested in order and only the first matching one applies;
            // each sends the id to SQL_TABLE_001, so those lookups end in the SelectTablePlu case
            // below. SQL_TABLE_105 is redirected unconditionally; the others depend on SlpUtils
            // region flags, the configured country version, a scale-model check or a setting.
            // After that, any id that MsgTextTable reports as a message table is handled here
            // before the switch.
            if (SlpApp.MsgTextTable.IsMsgTable(nTableId))
            {
                using (SelectTableMsg dlgMsg = new SelectTableMsg())
                {
                    dlgMsg.m_nSelectMode = nMode;
                    // Get the selection list
                    dlgMsg.m_SlpClient = slpClient;
                    dlgMsg.m_table = slpClient.GetTable(nTableId);
                    // Get fills dataTable with the rows the picker lists; a non-success code is
                    // returned before the dialog is shown, and nValue still holds nInitValue.
                    nErr = dlgMsg.m_table.Get(out dataTable);
                    if (nErr != SlpErrCode.ERR_NONE)
                    {
                        // Error
                        return nErr;
                    }
                    // 表示用フィルター
                    dlgMsg.m_dataTable = dataTable;
                    // m_nInitValue lets the picker preselect the caller's current record; the
                    // selection mode was assigned before loading so the dialog has everything it
                    // needs when it is shown.
                    dlgMsg.m_nInitValue = nInitValue;
                    if (dlgMsg.ShowDialog() != DialogResult.OK)
                    {
                        // Cancelled
                        return SlpErrCode.ERR_Cancelled;
                    }
                    // The selected record number is cast to int for the out parameter; the method
                    // then returns ERR_NONE without entering the switch.
                    nValue = (int)dlgMsg.GetSelectedRecNo();
                }
                return SlpErrCode.ERR_NONE;
            }

            switch (nTableId)
            {
                case SlpDataTableId.SQL_TABLE_001:
                    using (SelectTablePlu dlgPlu = new SelectTablePlu())
                    {
                        // No table rows are fetched for this case: the dialog receives only the
                        // client and the initial PLU number in m_nSelectedPlu, and the same field
                        // carries the chosen PLU back.
                        dlgPlu.m_SlpClient = slpClient;
                        dlgPlu.m_nSelectedPlu = nInitValue;
                        if (dlgPlu.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlgPlu.m_nSelectedPlu;
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_106:
                    // Operator picker. Like most cases below it gets the table object from
                    // GetTable, loads its rows with Get, and hands mode, initial value and rows to
                    // the dialog; OK returns the dialog's selected record number.
                    using (SelectTableOperators dlg = new SelectTableOperators())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_107:
                    // SQL_TABLE_107 picker with the standard sequence: initial value, table object
                    // and mode are set, rows are loaded, and a load error or a cancel leaves
                    // nValue at nInitValue.
                    using (SelectTableCampaign dlg = new SelectTableCampaign())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_108:
                    // Scroll-message picker for SQL_TABLE_108, using the same load-then-show
                    // sequence as the operator case.
                    using (SelectTableScrollMsg dlg = new SelectTableScrollMsg())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_101:
                    // SQL_TABLE_101 picker; same sequence, with the selection mode taken from
                    // nMode.
                    using (SelectTableStore dlg = new SelectTableStore())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_104:
                    // Keyboard picker for SQL_TABLE_104; same sequence, returning the chosen
                    // record number on OK.
                    using (SelectTableKbd dlg = new SelectTableKbd())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_109:
                    // Tray picker for SQL_TABLE_109; same sequence.
                    using (SelectTableTray dlg = new SelectTableTray())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_103:
                    // SQL_TABLE_103 picker backed by SelectTableIndexPreset; same sequence.
                    using (SelectTableIndexPreset dlg = new SelectTableIndexPreset())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_102:
                    // SQL_TABLE_102 picker backed by SelectTableMemoPreset constructed without
                    // arguments; SQL_TABLE_149 further down uses the same dialog class built with
                    // true.
                    using (SelectTableMemoPreset dlg = new SelectTableMemoPreset())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_111:
                    // Label batch picker for SQL_TABLE_111; same sequence.
                    using (SelectTableLabelBatch dlg = new SelectTableLabelBatch())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_114:
                    // Image picker for SQL_TABLE_114. Unlike the other pickers it is not given
                    // nMode; m_bSelectMode is forced to true whatever listing mode the caller
                    // asked for.
                    using (SelectTableImage dlg = new SelectTableImage())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_bSelectMode = true;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_105:
                    // In this case, Message.slp non-editable, so do not display it
                    return SlpErrCode.ERR_Invalid;

                case SlpDataTableId.SQL_TABLE_124:
                    // Unit picker for SQL_TABLE_124; same sequence with nMode.
                    using (SelectTableUnit dlg = new SelectTableUnit())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_123:
                    // SQL_TABLE_123 reuses the SelectTableImage dialog of the SQL_TABLE_114 case,
                    // also with m_bSelectMode forced to true and nMode ignored.
                    using (SelectTableImage dlg = new SelectTableImage())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_bSelectMode = true;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_148:
                    // SQL_TABLE_148 uses SelectTableNet4Image in forced select mode, the same
                    // dialog class DoImageNet4 opens for browsing.
                    using (SelectTableNet4Image dlg = new SelectTableNet4Image())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_bSelectMode = true;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_174:
                    // SQL_TABLE_174 uses SelectTableUni8Image in forced select mode; DoImageUni8
                    // opens the same class for browsing.
                    using (SelectTableUni8Image dlg = new SelectTableUni8Image())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_bSelectMode = true;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_175:
                    // SQL_TABLE_175 uses SelectTableUni10Image in forced select mode; DoImageUni10
                    // opens the same class for browsing.
                    using (SelectTableUni10Image dlg = new SelectTableUni10Image())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_bSelectMode = true;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_129:
                    // Currency picker for SQL_TABLE_129; same sequence with nMode.
                    using (SelectTableCurrency dlg = new SelectTableCurrency())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_132:
                    // SQL_TABLE_132 lookup picker. No initial value is passed, so the dialog opens
                    // without the caller's current record preselected, although nValue still falls
                    // back to nInitValue on cancel.
                    using (SelectLookup dlg = new SelectLookup())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_136:
                    // SQL_TABLE_136 picker; like the lookup case it receives no initial value.
                    using (SelectMinceTraceabilityData dlg = new SelectMinceTraceabilityData())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_134:
                    // SQL_TABLE_134 picker built on SelectCookingTime; standard sequence with
                    // initial value and nMode.
                    using (SelectCookingTime dlg = new SelectCookingTime())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_131:
                    // SQL_TABLE_131 picker built on SelectGen; it receives no initial value.
                    using (SelectGen dlg = new SelectGen())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_130:
                    // SQL_TABLE_130 picker built on SelectScheme. Besides its own table it is
                    // given the SCHEME_TEXT table object; only the main table's rows are loaded
                    // here, so a load error concerns SQL_TABLE_130 alone.
                    using (SelectScheme dlg = new SelectScheme())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        // The scheme text table object is handed over without loading its rows
                        // here.
                        dlg.m_tableSchemeText = slpClient.GetTable(SlpDataTableId.SCHEME_TEXT);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_127:
                    // SQL_TABLE_127 picker built on SelectTableCassette; standard sequence.
                    using (SelectTableCassette dlg = new SelectTableCassette())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_126:
                    // SQL_TABLE_126 picker built on SelectTableMenuProtect; standard sequence.
                    using (SelectTableMenuProtect dlg = new SelectTableMenuProtect())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_143:
                    // SQL_TABLE_143 picker built on SelectTableTax; standard sequence.
                    using (SelectTableTax dlg = new SelectTableTax())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_147:
                    // SQL_TABLE_147 picker built on SelectTablePlanner; standard sequence.
                    using (SelectTablePlanner dlg = new SelectTablePlanner())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_149:
                    // SQL_TABLE_149 reuses SelectTableMemoPreset but constructs it with true,
                    // unlike the SQL_TABLE_102 case.
                    using (SelectTableMemoPreset dlg = new SelectTableMemoPreset(true))
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                case SlpDataTableId.SQL_TABLE_170:
                    // SQL_TABLE_170 picker built on SelectTableCustomer; standard sequence.
                    using (SelectTableCustomer dlg = new SelectTableCustomer())
                    {
                        // Get the selection list
                        dlg.m_SlpClient = slpClient;
                        dlg.m_nInitValue = nInitValue;
                        dlg.m_table = slpClient.GetTable(nTableId);
                        dlg.m_nSelectMode = nMode;
                        nErr = dlg.m_table.Get(out dataTable);
                        if (nErr != SlpErrCode.ERR_NONE)
                        {
                            // Error
                            return nErr;
                        }
                        // 表示用フィルター
                        dlg.m_dataTable = dataTable;
                        if (dlg.ShowDialog() != DialogResult.OK)
                        {
                            // Cancelled
                            return SlpErrCode.ERR_Cancelled;
                        }
                        nValue = (int)dlg.GetSelectedRecNo();
                    }
                    return SlpErrCode.ERR_NONE;

                // Any id without a case, including redirected ids that are not handled above,
                // returns ERR_Invalid with nValue left at nInitValue and no dialog shown.
                default:
                    // Prohibited Code
                    return SlpErrCode.ERR_Invalid;
            }
        }

        /// <summary>
        /// Select a selection value from a selection list form.
        /// This function will be selected from the selection mode in the list by the most recent number of the
        /// selected record.
        /// </summary>
        /// <param name="slpClient">SLPクライアント</param>
        /// <param name="nTableId">the table id</param>
        /// <param name="sInitValue">the initial value</param>
        /// <param name="nMode">the listing mode</param>
        /// <param name="nModel">the model of scale</param>
        /// <param name="sValue">return value</param>
        /// <returns>the selected key value</returns>
        public static SlpErrCode SelectRecNoFromTable(SlpClient slpClient, SlpDataTableId nTableId, string sInitValue,
            SelectionListMode nMode, SlpScaleModel nModel, out string sValue)
        {
            // String-keyed variant: only SQL_TABLE_135, the table named by SLPTABLE_TRACE, has a
            // picker; any other id returns ERR_Invalid with sValue left at sInitValue. sInitValue
            // serves only as that fallback result, because the dialog is not given it and opens
            // without a preselected key.
            DataTable dataTable = null;
            SlpErrCode nErr = SlpErrCode.ERR_NONE;

            sValue = sInitValue;

            // Display the appropriate table
            if (nTableId == SlpDataTableId.SQL_TABLE_135)
            {
                // Standard load-then-show sequence with the caller's listing mode; a load error or
                // a cancel returns with sValue still at sInitValue.
                using (SelectTableTraceability dlgTraceabi = new SelectTableTraceability())
                {
                    // Get the selection list
                    dlgTraceabi.m_SlpClient = slpClient;
                    dlgTraceabi.m_table = slpClient.GetTable(nTableId);
                    dlgTraceabi.m_nSelectMode = nMode;
                    nErr = dlgTraceabi.m_table.Get(out dataTable);
                    if (nErr != SlpErrCode.ERR_NONE)
                    {
                        // Error
                        return nErr;
                    }
                    // 表示用フィルター
                    dlgTraceabi.m_dataTable = dataTable;
                    if (dlgTraceabi.ShowDialog() != DialogResult.OK)
                    {
                        // Cancelled
                        return SlpErrCode.ERR_Cancelled;
                    }
                    // The selection comes back as a key string rather than a record number, which
                    // is why this overload exists alongside the int versions.
                    sValue = dlgTraceabi.GetSelectedKeyValue();
                }
                return SlpErrCode.ERR_NONE;
            }
            return SlpErrCode.ERR_Invalid;
        }

        /// <summary>
        /// クライアントの設定ファイル存在チェック
        /// </summary>
        /// <param name="slpClient">SlpClientクラスのインスタンス</param>
        /// <param name="sSetupFile">設定ファイル名</param>
        /// <returns>エラーコード</returns>
        public static SlpErrCode CheckClientSetup(SlpClient slpClient, string sSetupFile)
        {
            // Registers slpClient as the shared static client before anything else, so helpers
            // that read m_SlpClient work even when the setup file already exists. When the file is
            // missing, the NotifyNoClientSetup dialog asks whether to use defaults: defaults are
            // saved as they stand, otherwise EditSettings lets the user set the server host and
            // port, and cancelling there returns ERR_CmdCancelled without saving.
            m_SlpClient = slpClient;

            // v1.30.05 クライアントの設定ファイルの存在チェック
            if (!File.Exists(sSetupFile))
            {
                using (NotifyNoClientSetup dlg = new NotifyNoClientSetup())
                {
                    if (m_AppIcon != null) dlg.Icon = m_AppIcon;
                    dlg.ShowDialog();
                    // Any way of closing the dialog that leaves m_bUseDefaults false leads to the
                    // settings editor rather than ending the method.
                    if (dlg.m_bUseDefaults)
                    {
                        // m_sSetupFile is set to the checked path before Save in both branches.
                        slpClient.m_sSetupFile = sSetupFile;
                        slpClient.Save();
                    }
                    else
                    {
                        // EditSettings copies an edited host and port into slpClient only on OK; a
                        // false result means nothing was changed and nothing is saved.
                        bool bEdit = EditSettings(slpClient);
                        if (!bEdit)
                        {
                            return SlpErrCode.ERR_CmdCancelled;
                        }
                        slpClient.m_sSetupFile = sSetupFile;
                        slpClient.Save();
                    }
                }
            }

            return SlpErrCode.ERR_NONE;
        }

        /// <summary>
        /// 新しいライセンス管理ファイルをチェックする
        /// </summary>
        /// <param name="slpClient">SlpClientクラスのインスタンス</param>
        /// <param name="nRemainingDay">試用日数</param>
        /// <returns></returns>
        public static SlpErrCode CheckNewLicense(SlpClient slpClient, out int nRemainingDay)
        {
            // Uses the running application's name from SlpApp as the license application name.
            return CheckNewLicense(slpClient, SlpApp.theApp.m_sAppName, out nRemainingDay);
        }

        /// <summary>
        /// 新しいライセンス管理ファイルをチェックする
        /// </summary>
        /// <param name="slpClient">SlpClientクラスのオブジェクト</param>
        /// <param name="sAppName">アプリケーション名</param>
        /// <param name="nRemaingDay">試用日数</param>
        /// <returns></returns>
        public static SlpErrCode CheckNewLicense(SlpClient slpClient, string sAppName, out int nRemaingDay)
        {
            // Also registers the shared static client. nRemaingDay starts at -99 and keeps that
            // value unless the m_bIsSilkVersion branch reads an expiry period, so -99 tells the
            // caller that no trial count was computed. Any exception from the license calls maps
            // to ERR_feature_invalid.
            m_SlpClient = slpClient;
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            nRemaingDay = -99;
            try
            {
                // スキップ
                if (SlpUtils.IsSkipActivation())
                {
                    // Skipping activation returns the distinct ERR_NONE_SkipActivation code rather
                    // than ERR_NONE, and the day count stays at -99; CheckNewLicenseNotTrial
                    // returns plain ERR_NONE in the same situation.
                    return SlpErrCode.ERR_NONE_SkipActivation;
                }

                // The license data is refreshed before the feature-flag check reads it; when the
                // SlpClientTools feature is absent the method fails at once without looking at
                // expiry.
                Win32Api.SE_UpdateLicense(sAppName);
                if (!Win32Api.SE_CheckLicenseFF(sAppName, (int)FeatureFlag.SlpClientTools))
                {
                    return SlpErrCode.ERR_feature_invalid;
                }
                // SILKの場合は、トライアル期間を算出するため
                if (SlpApp.theApp.m_bIsSilkVersion)
                {
                    // The expiry-period call serves both as a remaining-day count and as an error
                    // channel. The two named error codes are handled below; any other value falls
                    // to the default branch and is passed back unchanged in nRemaingDay.
                    nRemaingDay = Win32Api.SE_CheckExpiryPeriodFF(sAppName, (int)LICTYPE_PREINSTALL.LICTYPE_PREINSTALL);
                    switch (nRemaingDay)
                    {
                        // For the expired-license code the feature check is repeated and the
                        // expiry period is read a second time; only the trial-expired code on that
                        // second read fails, and any other second value is kept as the day count.
                        case (int)SE_FWERROR.SE_ERR_PAST_LIC_EXP_DATE: // -1:体験版ライセンスの期間切れ
                            // 本体版ならばエラー
                            if (!(Win32Api.SE_CheckLicenseFF(sAppName, (int)FeatureFlag.SlpClientTools)))
                            {
                                return SlpErrCode.ERR_feature_invalid;
                            }
                            // 体験版ならばトライアル
                            nRemaingDay = Win32Api.SE_CheckExpiryPeriodFF(sAppName, (int)LICTYPE_PREINSTALL.LICTYPE_PREINSTALL);
                            if (nRemaingDay == (int)SE_FWERROR.SE_ERR_PAST_LIC_TRIAL_EXP_DATE) // -3:トライアルライセンスの期間切れ
                            {
                                return SlpErrCode.ERR_Undefined;
                            }
                            break;
                        // A trial-expired result on the first read fails immediately with
                        // ERR_Undefined rather than a license-specific code.
                        case (int)SE_FWERROR.SE_ERR_PAST_LIC_TRIAL_EXP_DATE: // -3:トライアルライセンスの期間切れ
                            return SlpErrCode.ERR_Undefined;
                        default:
                            break;
                    }
                }
                nErr = SlpErrCode.ERR_NONE;
            }
            catch
            {
                nErr = SlpErrCode.ERR_feature_invalid;
            }
            return nErr;
        }

        /// <summary>
        /// 体験版をチェックしない新しいライセンス管理ファイルのチェック
        /// </summary>
        /// <param name="slpClient">SlpClientクラスのオブジェクト</param>
        /// <param name="sAppName">アプリケーション名</param>
        /// <returns></returns>
        public static SlpErrCode CheckNewLicenseNotTrial(SlpClient slpClient, string sAppName)
        {
            // Same refresh-then-check sequence as CheckNewLicense, but against the DUMMY feature
            // flag and with no expiry lookup, so no trial count is produced. It also assigns the
            // shared static client, and any exception from the license calls maps to
            // ERR_feature_invalid.
            m_SlpClient = slpClient;
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            try
            {
                // スキップ
                if (SlpUtils.IsSkipActivation())
                {
                    return SlpErrCode.ERR_NONE;
                }

                Win32Api.SE_UpdateLicense(sAppName);
                // The feature test uses FeatureFlag.DUMMY here, not SlpClientTools as in
                // CheckNewLicense.
                if (!(Win32Api.SE_CheckLicenseFF(sAppName, (int)FeatureFlag.DUMMY)))
                {
                    return SlpErrCode.ERR_feature_invalid;
                }
                nErr = SlpErrCode.ERR_NONE;
            }
            catch
            {
                nErr = SlpErrCode.ERR_feature_invalid;
            }
            return nErr;
        }

        /// <summary>
        /// Configuration settings
        /// </summary>
        /// <param name="slpClient">設定変更前のクライアント側パラメータ</param>
        /// <returns>クライアント側設定を行う場合はtrue</returns>
        public static bool EditSettings(SlpClient slpClient)
        {
            // Copies the client's server host and port into the dialog and writes the edited
            // values back only when the user presses OK; any other result leaves the client
            // unchanged and returns false. Nothing is saved here; CheckClientSetup calls Save
            // after a true result.
            using (EditSlpClientSettings dlg = new EditSlpClientSettings())
            {
                dlg.m_sServerHost = slpClient.m_sServerHost;
                dlg.m_nServerPort = slpClient.m_nServerPort;

                // Only an OK result copies the dialog's values back, so a cancelled edit cannot
                // leave half-changed connection settings on the client.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    slpClient.m_sServerHost = dlg.m_sServerHost;
                    slpClient.m_nServerPort = dlg.m_nServerPort;
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Import via text file.
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoTextImport(SlpClient slpClient, ImportProgressShow progress)
        {
            // Runs a text-file import: the user picks a file, confirms the import options in
            // SetupTextImport, TextImport builds the scale command queue, and ScaleCommsProgress
            // sends it. Unlike most host imports below, the chosen path is not written back to the
            // import settings here. Exceptions anywhere, including a null settings object, are
            // logged and returned as ERR_Undefined without a message box.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;

            // Retrieve the computer's filename.
            string sFilePathName = string.Empty;

            try
            {
                // v1.30.06 新規import設定クラスを生成
                TextImport textImport = null;
                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.Filter = ResourceManage.GetString("TitleTextFilter");
                    // The open dialog starts at the last import file path stored in the
                    // application setup and filters with the TitleTextFilter resource.
                    dlgOpenFile.FileName = SlpApp.theApp.theSetup.m_Import.m_sFilePath;    
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                        return SlpErrCode.ERR_Cancelled;

                    sFilePathName = dlgOpenFile.FileName;
                }

                using (SetupTextImport dlg = new SetupTextImport())
                {
                    // Display the setup setup dialog
                    dlg.m_sFilePathName = sFilePathName;
                    dlg.m_SlpClient = slpClient;
                    // The import settings object comes from the static m_SlpClient while the
                    // dialog receives the slpClient parameter, so both must refer to a usable
                    // client. The object is cast to SlpSetupImport; a null object makes the
                    // keyboard-number assignment throw into the catch.
                    m_SlpClient.GetSetupObject(SlpSetupType.SLP_SETUP_IMPORT, false, out object obj);
                    dlg.m_ImportSettings = (SlpSetupImport)obj;
                    
                    // Set default Text file import settings.
                    dlg.m_ImportSettings.m_nKeyboardNo = 0;
                    // The keyboard number is set to 0 before the dialog opens, so the dialog
                    // starts from that default. A dialog that returns OK but leaves
                    // m_ImportSettings null is treated as cancelled too.
                    if (dlg.ShowDialog() != DialogResult.OK || dlg.m_ImportSettings == null)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    // v1.30.06 クラスを割当
                    textImport = new TextImport(slpClient, dlg.m_ImportSettings);
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // スケールリストとコマンドリストを追加				
                int nRequestId;
                // These lists are placeholders; DoImport replaces both through its out parameters
                // with the scale list and command list that the progress dialog needs.
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();

                // The third argument is true in every DoImport call in this class. The progress
                // dialog below runs only for a successful import whose request id is zero or more.
                nErr = textImport.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    // The progress dialog is given the request id, the client, split-command mode
                    // and both lists; DoHostPriceImport further down passes only the request id
                    // and client.
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                // If an error has occurred
                if (nErr != SlpErrCode.ERR_NONE)
                {
                    // An importer-supplied message replaces the generic text for the code, and an
                    // empty m_sErrorMsg falls back to GetErrorMessage. Connection and license
                    // codes still show the generic server message and shut the application down
                    // either way.
                    if (textImport.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, textImport.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send import.
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImport(SlpClient slpClient, ImportProgressShow progress)
        {
            // FS auck型ならダイアログ上でファイル選択できるので、ここで終わり
            if (SlpUtils.IsFsAuck)
            {
                // Sends a host-file import to one customer-specific importer. The tests run in the
                // order written and the first match wins, so a site that matches both an SlpUtils
                // flag and a customer code uses the earlier one. Customer codes are compared after
                // ToUpper, so any letter case matches. The importer objects from the out
                // parameters are discarded, and no match returns ERR_Invalid without any message.
                return ClientUtils.DoHostImportFsAuck(slpClient, out _, progress);
            }

            // The customer code is read from SlpClient.m_Setup, whereas the individual importers
            // read the file path from SlpApp.theApp.theSetup.
            if (SlpClient.m_Setup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "FSSI")
            {
                // This importer takes no progress callback and opens no file dialog;
                // DoHostImportFsSi reads fixed file names from the working directory instead.
                return ClientUtils.DoHostImportFsSi(slpClient);
            }

            if (SlpClient.m_Setup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "GALVENEX")
            {
                return ClientUtils.DoHostImportGalveNex(slpClient, out _, progress);
            }

            if (SlpClient.m_Setup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "JALVAVIA")
            {
                return ClientUtils.DoHostImportJalvavia(slpClient, out _, progress);
            }

            if (SlpClient.m_Setup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CARREASIAGOLD")
            {
                return ClientUtils.DoHostImportGold(slpClient, out _, progress);
            }

            if (SlpUtils.IsArJmbd)
            {
                return ClientUtils.DoHostImportArJmbd(slpClient, out _, progress);
            }

            if (SlpUtils.IsArCrrf)
            {
                return ClientUtils.DoHostImportArCrrf(slpClient, out _, progress);
            }

            if (SlpUtils.IsFinScaleDta)
            {
                return ClientUtils.DoHostImportFinScaleDta(slpClient, out _, progress);
            }

            if (SlpUtils.IsFinScaleDtaLatvia)
            {
                return ClientUtils.DoHostImportFinScaleDtaLatvia(slpClient, out _, progress);
            }

            if (SlpUtils.IsAltaRel)
            {
                return ClientUtils.DoHostImportAltaRel(slpClient, out _, progress);
            }

            if (SlpUtils.IsSurefire)
            {
                return ClientUtils.DoHostImportSurefire(slpClient, out _, progress);
            }

            if (SlpUtils.IsWorldSmart)
            {
                return ClientUtils.DoHostImportWorldSmart(slpClient, out _, progress);
            }

            if (SlpClient.m_Setup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "TWDONKI")
            {
                return ClientUtils.DoHostImportTwTorvelix(slpClient, out _, progress);
            }

            if (SlpUtils.IsAeonVietnam)
            {
                return ClientUtils.DoHostImportAeonVietnam(slpClient, out _, progress);
            }

            // Reached only when no flag and no customer code matched; the caller gets ERR_Invalid
            // and no dialog has been shown.
            return SlpErrCode.ERR_Invalid;
        }

        /// <summary>
        /// Import Ingedient Data
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportIngred(SlpClient slpClient, ImportProgressShow progress)
        {
            // Ingredient import through HostImpGold's DoImportIngred entry point, held in a local
            // named importFsAuck. It opens the file dialog at the saved import path and afterwards
            // stores the chosen path back through PutSetupObject whether or not the import
            // succeeded; sending and error reporting follow the shared pattern.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            HostImpGold importFsAuck = null;
            string sFilePathName = string.Empty;

            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                // No filter is set, so the dialog lists all files; a cancel returns before the
                // importer is created.
                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // The importer gets a fresh SlpSetupImport that holds only the chosen path, not
                // the application's saved import settings, so every other import option keeps the
                // default of a new settings object.
                importFsAuck = new HostImpGold();
                importFsAuck.m_SlpClient = slpClient;
                importFsAuck.m_ImportSettings = new SlpSetupImport();
                importFsAuck.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                // The ingredient entry point returns the same request id and scale and command
                // lists as DoImport, so the same progress dialog handles sending.
                nErr = importFsAuck.DoImportIngred(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // The path is saved before the result is checked, so even a failed import
                // remembers the chosen file for the next dialog. PutSetupObject hands the updated
                // settings to the client.
                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importFsAuck.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importFsAuck.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to Argentine JMBD
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportArJmbd(SlpClient slpClient, out HostImpArgentinaJmbd importArJmbd, ImportProgressShow progress)
        {
            // Host import through HostImpArgentinaJmbd. It follows the shared pattern: saved path
            // as the dialog's start, fresh importer settings holding only the path, path saved
            // afterwards, progress dialog on success and error display on failure. The importer is
            // returned through the out parameter and stays null when the user cancels.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importArJmbd = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    // This is the only host import with its own filter, taken from the
                    // TitleHostArJmbdFilter resource.
                    dlgOpenFile.Filter = ResourceManage.GetString("TitleHostArJmbdFilter");
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // 進捗表示
                Cursor.Current = Cursors.WaitCursor;

                // The importer is assigned to the out parameter as soon as it exists, so a caller
                // can read m_sErrorMsg from it even after a failed import.
                importArJmbd = new HostImpArgentinaJmbd();
                importArJmbd.m_SlpClient = slpClient;
                importArJmbd.m_ImportSettings = new SlpSetupImport();
                importArJmbd.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importArJmbd.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // The path is stored before the error check, as in the other host imports that
                // read the saved path.
                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }
                // エラー表示
                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importArJmbd.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importArJmbd.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to Argentine CRRF
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportArCrrf(SlpClient slpClient, out HostImpArgentinaCrrf importArCrrf, ImportProgressShow progress)
        {
            // Host import through HostImpArgentinaCrrf, with no file filter and no file-name
            // check. importArCrrf stays null when the dialog is cancelled, so a caller reading the
            // out parameter must test it for null.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importArCrrf = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // Fresh settings holding only the chosen path, as in the other host imports.
                importArCrrf = new HostImpArgentinaCrrf();
                importArCrrf.m_SlpClient = slpClient;
                importArCrrf.m_ImportSettings = new SlpSetupImport();
                importArCrrf.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加				
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importArCrrf.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // The chosen path is saved even when the import failed.
                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importArCrrf.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importArCrrf.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to Fin Scale
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportFinScaleDta(SlpClient slpClient, out HostImpFinScaleDta importFinScaleDta, ImportProgressShow progress)
        {
            // Host import through HostImpFinScaleDta that accepts only a file named SCALE.DTA;
            // otherwise it follows the shared pattern, including saving the path afterwards.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importFinScaleDta = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }
                // v1.44.44 ファイル名が違ったら、異常終了させる
                // ファイル名を取得する
                if (Path.GetFileName(sFilePathName).ToUpper() != "SCALE.DTA")
                {
                    // The file name part must equal SCALE.DTA ignoring case. Example: a chosen
                    // file named scale.dta passes, while scale1.dta or scale.dta.bak shows the
                    // warning and returns ERR_Cancelled, so the rejection looks like a cancel to
                    // the caller, no importer is created and the saved path is not updated.
                    MessageBox.Show(ResourceManage.GetString("FinlandImpFileError"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return SlpErrCode.ERR_Cancelled;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // Reached only for an accepted file name; the out parameter is non-null from here
                // on.
                importFinScaleDta = new HostImpFinScaleDta();
                importFinScaleDta.m_SlpClient = slpClient;
                importFinScaleDta.m_ImportSettings = new SlpSetupImport();
                importFinScaleDta.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importFinScaleDta.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importFinScaleDta.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importFinScaleDta.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to Fin Scale for Latvia
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportFinScaleDtaLatvia(SlpClient slpClient, out HostImpFinScaleDtaLatvia importFinScaleDtaLatvia, ImportProgressShow progress)
        {
            // Same as DoHostImportFinScaleDta, with the same SCALE.DTA rule and warning, but using
            // HostImpFinScaleDtaLatvia as the importer.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importFinScaleDtaLatvia = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }
                // v1.44.44 ファイル名が違ったら、異常終了させる
                // ファイル名を取得する
                if (Path.GetFileName(sFilePathName).ToUpper() != "SCALE.DTA")
                {
                    // A rejected name returns ERR_Cancelled before any importer is created,
                    // leaving the out parameter null and the saved path unchanged.
                    MessageBox.Show(ResourceManage.GetString("FinlandImpFileError"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return SlpErrCode.ERR_Cancelled;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // Fresh settings holding only the chosen path, as in the other host imports.
                importFinScaleDtaLatvia = new HostImpFinScaleDtaLatvia();
                importFinScaleDtaLatvia.m_SlpClient = slpClient;
                importFinScaleDtaLatvia.m_ImportSettings = new SlpSetupImport();
                importFinScaleDtaLatvia.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importFinScaleDtaLatvia.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importFinScaleDtaLatvia.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importFinScaleDtaLatvia.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to AltaRel
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportAltaRel(SlpClient slpClient, out HostImpAltaRel importAltaRel, ImportProgressShow progress)
        {
            // Host import through HostImpAltaRel. A file is accepted only when CheckTargetFileName
            // classifies it as something other than NONE; the rest follows the shared pattern,
            // including saving the chosen path.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importAltaRel = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // v1.44.44 ファイル名と形式が違ったら、異常終了させる
                if (HostImpAltaRel.CheckTargetFileName(sFilePathName) == HostImpAltaRel.FileType.NONE)
                {
                    // A rejection shows the same file-error message as the SCALE.DTA importers and
                    // returns ERR_Cancelled, with the out parameter still null.
                    MessageBox.Show(ResourceManage.GetString("FinlandImpFileError"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return SlpErrCode.ERR_Cancelled;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // The importer is created only after the file passed the type check.
                importAltaRel = new HostImpAltaRel();
                importAltaRel.m_SlpClient = slpClient;
                importAltaRel.m_ImportSettings = new SlpSetupImport();
                importAltaRel.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importAltaRel.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importAltaRel.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importAltaRel.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to HostImpSurefire
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportSurefire(SlpClient slpClient, out HostImpSurefire importSurefire, ImportProgressShow progress)
        {
            // Host import through HostImpSurefire, gated by its boolean CheckTargetFileName;
            // otherwise the shared pattern with the path saved afterwards.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importSurefire = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // v1.44.44 ファイル名と形式が違ったら、異常終了させる
                if (!HostImpSurefire.CheckTargetFileName(sFilePathName))
                {
                    // A false check shows the shared file-error warning and returns ERR_Cancelled
                    // before any importer exists.
                    MessageBox.Show(ResourceManage.GetString("FinlandImpFileError"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return SlpErrCode.ERR_Cancelled;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // Fresh settings holding only the chosen path.
                importSurefire = new HostImpSurefire();
                importSurefire.m_SlpClient = slpClient;
                importSurefire.m_ImportSettings = new SlpSetupImport();
                importSurefire.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importSurefire.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importSurefire.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importSurefire.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to HostImpWorldSmart
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportWorldSmart(SlpClient slpClient, out HostImpWorldSmart importWorldSmart, ImportProgressShow progress)
        {
            // Host import through HostImpWorldSmart, gated by its boolean CheckTargetFileName and
            // otherwise following the shared pattern.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importWorldSmart = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // v1.44.44 ファイル名と形式が違ったら、異常終了させる
                if (!HostImpWorldSmart.CheckTargetFileName(sFilePathName))
                {
                    // A false check shows the shared file-error warning and returns ERR_Cancelled,
                    // leaving the out parameter null.
                    MessageBox.Show(ResourceManage.GetString("FinlandImpFileError"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return SlpErrCode.ERR_Cancelled;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                importWorldSmart = new HostImpWorldSmart();
                importWorldSmart.m_SlpClient = slpClient;
                importWorldSmart.m_ImportSettings = new SlpSetupImport();
                importWorldSmart.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importWorldSmart.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importWorldSmart.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importWorldSmart.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to Torvelix
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportTwTorvelix(SlpClient slpClient, out HostImpTwTorvelix importTwTorvelix, ImportProgressShow progress)
        {
            // Host import through HostImpTwTorvelix with no file-name check. Its only difference
            // from the shared pattern is setting the text import operation type to update on the
            // importer's fresh settings.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importTwTorvelix = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                importTwTorvelix = new HostImpTwTorvelix();
                importTwTorvelix.m_SlpClient = slpClient;
                importTwTorvelix.m_ImportSettings = new SlpSetupImport();
                importTwTorvelix.m_ImportSettings.m_sFilePath = sFilePathName;
                // DataOpType_update is set only on the importer's own settings object; the
                // application's saved import settings are handed to PutSetupObject below with just
                // the new file path.
                importTwTorvelix.m_ImportSettings.m_TextImportOpType = DataOpType.DataOpType_update;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importTwTorvelix.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // The chosen path is stored whether or not the import succeeded.
                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importTwTorvelix.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importTwTorvelix.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to Aeon Vietnam
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportAeonVietnam(SlpClient slpClient, out HostImpAeonVietnam importAeonVietnam, ImportProgressShow progress)
        {
            // Host import through HostImpAeonVietnam with no file-name check; like the previous
            // importer it sets the operation type to update on its fresh settings.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importAeonVietnam = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                importAeonVietnam = new HostImpAeonVietnam();
                importAeonVietnam.m_SlpClient = slpClient;
                importAeonVietnam.m_ImportSettings = new SlpSetupImport();
                importAeonVietnam.m_ImportSettings.m_sFilePath = sFilePathName;
                // The update operation type lives only on the importer's settings; the saved
                // settings receive just the file path.
                importAeonVietnam.m_ImportSettings.m_TextImportOpType = DataOpType.DataOpType_update;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importAeonVietnam.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importAeonVietnam.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importAeonVietnam.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to Gold
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportGold(SlpClient slpClient, out HostImpGold importGold, ImportProgressShow progress)
        {
            // Host import through HostImpGold's regular DoImport; DoHostImportIngred uses the same
            // importer class through DoImportIngred.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importGold = null;
            string sFilePathName = string.Empty;
            try
            {
                // 当該部署の設定情報を取得
                SlpSetupImport importSettings = SlpApp.theApp.theSetup.m_Import;

                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    dlgOpenFile.FileName = importSettings.m_sFilePath;
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // Fresh settings holding only the chosen path, as in the other host imports.
                importGold = new HostImpGold();
                importGold.m_SlpClient = slpClient;
                importGold.m_ImportSettings = new SlpSetupImport();
                importGold.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importGold.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // The path is stored before the error check, so a failed import still updates the
                // saved path.
                importSettings.m_sFilePath = sFilePathName;
                slpClient.PutSetupObject(SlpSetupType.SLP_SETUP_IMPORT, importSettings);

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importGold.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importGold.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to Jalvavia
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportJalvavia(SlpClient slpClient, out HostImpJalvavia importJalvavia, ImportProgressShow progress)
        {
            // Host import through HostImpJalvavia. Unlike most host imports it neither starts the
            // dialog at the saved import path nor writes the chosen path back, and it sets no file
            // filter.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importJalvavia = null;
            string sFilePathName = string.Empty;
            try
            {
                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    // The dialog opens with its default file name and location.
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                importJalvavia = new HostImpJalvavia();
                importJalvavia.m_SlpClient = slpClient;
                importJalvavia.m_ImportSettings = new SlpSetupImport();
                importJalvavia.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                // Same DoImport call shape as the other importers; the shared progress and error
                // steps follow.
                nErr = importJalvavia.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importJalvavia.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importJalvavia.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to GalveNex
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportGalveNex(SlpClient slpClient, out HostImpGalveNex importGalveNex, ImportProgressShow progress)
        {
            // Host import through HostImpGalveNex; like the previous method it does not use or
            // update the saved import path and sets no filter.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importGalveNex = null;
            string sFilePathName = string.Empty;
            try
            {
                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    // A cancel returns ERR_Cancelled with the out parameter still null.
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                importGalveNex = new HostImpGalveNex();
                importGalveNex.m_SlpClient = slpClient;
                importGalveNex.m_ImportSettings = new SlpSetupImport();
                importGalveNex.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importGalveNex.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importGalveNex.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importGalveNex.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to FsAuck
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportFsAuck(SlpClient slpClient, out HostImpFsAuck importFsAuck, ImportProgressShow progress)
        {
            // Host import through HostImpFsAuck with the TitleHostFilter file filter. Like the two
            // previous methods it leaves the saved import path untouched. DoHostPriceImport uses
            // the same importer class for price files.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            importFsAuck = null;
            string sFilePathName = string.Empty;
            try
            {
                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    // The same TitleHostFilter resource is used by DoHostPriceImport.
                    dlgOpenFile.Filter = ResourceManage.GetString("TitleHostFilter");
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                // Fresh settings holding only the chosen path.
                importFsAuck = new HostImpFsAuck();
                importFsAuck.m_SlpClient = slpClient;
                importFsAuck.m_ImportSettings = new SlpSetupImport();
                importFsAuck.m_ImportSettings.m_sFilePath = sFilePathName;

                // スケールリストとコマンドリストを追加				
                int nRequestId;
                ArrayList arScaleList = new ArrayList();
                ArrayList arCmdList = new ArrayList();
                nErr = importFsAuck.DoImport(out nRequestId, progress, true, out arScaleList, out arCmdList);

                Cursor.Current = Cursors.Default;

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.m_bSplitCmd = true;
                        dlgProgress.m_aScaleList = arScaleList;
                        dlgProgress.m_aCmdList = arCmdList;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importFsAuck.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importFsAuck.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Host send Import to FSSI
        /// </summary>
        /// <param name="slpClient">the SLP client</param>
        /// <returns></returns>
        public static SlpErrCode DoHostImportFsSi(SlpClient slpClient)
        {
            // Imports up to four fixed files from the process's current working directory, each
            // mapped by position to a data type: the first name to PLU data, then messages,
            // ingredients and nutrition. A missing file is skipped. For each present file the
            // first line supplies the column titles and the delimiter, the rest is the data; the
            // import is queued and sent, and rejected PLUs turn the result into ERR_NotEnoughData.
            // The returned code is the one left after the last file index.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            string sBuf;
            string strLLoutPut;
            HostImpFsSi importFsSi = null;
            FileStream aFileStrimm = null;
            StreamReader aStreamReader = null;

            // aImportFile and aImportData are parallel: index i of the file list is imported as
            // aImportData[i], so their order and length must stay in step.
            string[] aImportFile = new string[] {
                "PLU.slp",
                "Message.slp",
                "Ingredient.slp",
                "Nutrition.slp"
            };

            SlpImportExportData[] aImportData = new SlpImportExportData[] {
                SlpImportExportData.SLP_ImportExportData_PLU,
                SlpImportExportData.SLP_ImportExportData_Msg,
                SlpImportExportData.SLP_ImportExportData_Ingr,
                SlpImportExportData.SLP_ImportExportData_Nutr
            };

            try
            {
                // テキストリクエストＩＤ
                int nTxtReqId = -1;
                // ＦＳインポート
                importFsSi = new HostImpFsSi(slpClient, new SlpSetupImport());

                // The names are relative and resolve against the current working directory. One
                // HostImpFsSi instance, created above with empty settings, is reused for every
                // file; only the data type, text format and bad-PLU list are reset per file.
                for (int i = 0; i < aImportFile.Length; i++)
                {
                    // 対象ファイル
                    if (File.Exists(aImportFile[i]))
                    {
                        // 進捗表示
                        Cursor.Current = Cursors.WaitCursor;

                        // The file is opened read-only with read sharing, and both readers are
                        // closed right after reading; the finally block closes them again to cover
                        // an exception between opening and closing.
                        aFileStrimm = new FileStream(aImportFile[i], FileMode.Open, FileAccess.Read, FileShare.Read);
                        aStreamReader = new StreamReader(aFileStrimm);

                        // 列タイトル行を読み込む
                        strLLoutPut = aStreamReader.ReadLine();
                        // データ部を読み込む
                        sBuf = aStreamReader.ReadToEnd();
                        aStreamReader.Close();
                        aFileStrimm.Close();
                        // パラメータ設定
                        importFsSi.m_ImportSettings.m_nImportData = (int)aImportData[i];
                        // GetTextDelim infers the delimiter from the header line. An unknown
                        // delimiter throws, which skips the remaining files, logs the exception
                        // and shows its message with ERR_Undefined.
                        importFsSi.m_ImportSettings.m_TextFormat = SlpUtils.GetTextDelim(strLLoutPut);
                        if (importFsSi.m_ImportSettings.m_TextFormat == TextFormat.SLP_TextFormatUNKNOWN)
                        {
                            throw new Exception("Column titles delimitter character not recognized");
                        }
                        // エラーリスト初期化
                        importFsSi.m_aBadPlus.Clear();
                        ArrayList arScaleList = new ArrayList();
                        ArrayList arCmdList = new ArrayList();

                        // コマンド送信for FSSI
                        nErr = importFsSi.DoImport(strLLoutPut, sBuf, out nTxtReqId, true, out arScaleList, out arCmdList);

                        // This DoImport takes the header and the data text directly instead of a
                        // file path, and returns the request id through nTxtReqId.
                        Cursor.Current = Cursors.Default;

                        // スケールに送信キューを実行
                        if ((nErr == SlpErrCode.ERR_NONE) && (nTxtReqId >= 0))
                        {
                            using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                            {
                                dlgProgress.m_nRequestId = nTxtReqId;
                                dlgProgress.m_SlpClient = slpClient;
                                dlgProgress.m_bSplitCmd = true;
                                dlgProgress.m_aScaleList = arScaleList;
                                dlgProgress.m_aCmdList = arCmdList;
                                dlgProgress.ShowDialog();
                            }
                        }

                        // 不正PLUがあればエラー
                        if (importFsSi.m_aBadPlus.Count > 0)
                        {
                            // Rejected PLUs collected by the importer override a successful code
                            // even though the commands for the accepted records have already been
                            // sent above.
                            nErr = SlpErrCode.ERR_NotEnoughData;
                        }
                    }

                    // The check runs inside the loop, once per file index, so a failure on one
                    // file is shown and the next file is still attempted.
                    if (nErr != SlpErrCode.ERR_NONE)
                    {
                        if (importFsSi.m_sErrorMsg == "")
                        {
                            ShowErrorMessage(nErr);
                        }
                        else
                        {
                            ShowErrorMessage(nErr, importFsSi.m_sErrorMsg);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
                // Unlike the other imports, the exception message is shown to the user here as
                // well as logged.
                ShowErrorMessage(nErr, e.Message);
            }
            finally
            {
                if (aStreamReader != null) aStreamReader.Close();
                if (aFileStrimm != null) aFileStrimm.Close();
            }
            return nErr;
        }

        /// <summary>
        /// 価格変更差分情報送信
        /// </summary>
        /// <param name="slpClient">SLPクライアントオブジェクト</param>
        /// <param name="bIsCurrentPrice">価格バージョン</param>
        /// <returns>エラーコード</returns>
        public static SlpErrCode DoHostPriceImport(SlpClient slpClient, bool bIsCurrentPrice)
        {
            // Sends price changes from a host file through HostImpFsAuck.DoImportPrice, where
            // bIsCurrentPrice selects the price version. The saved import path is neither read nor
            // written, and exceptions are logged and returned as ERR_Undefined.
            SlpErrCode nErr = SlpErrCode.ERR_NONE;
            string sFilePathName = string.Empty;

            try
            {
                // Retrieve the computer's filename.
                using (OpenFileDialog dlgOpenFile = new OpenFileDialog())
                {
                    // Same file filter as DoHostImportFsAuck.
                    dlgOpenFile.Filter = ResourceManage.GetString("TitleHostFilter");
                    if (dlgOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_Cancelled;
                    }
                    sFilePathName = dlgOpenFile.FileName;
                }

                // Perform the import operation
                Cursor.Current = Cursors.WaitCursor;

                HostImpFsAuck importFsAuck = new HostImpFsAuck();
                importFsAuck.m_SlpClient = slpClient;
                importFsAuck.m_ImportSettings = new SlpSetupImport();
                importFsAuck.m_ImportSettings.m_sFilePath = sFilePathName;

                // 価格データの取込
                int nRequestId;
                // DoImportPrice yields only a request id, with no scale or command lists, so the
                // progress dialog below runs without split-command mode.
                nErr = importFsAuck.DoImportPrice(bIsCurrentPrice, out nRequestId);

                Cursor.Current = Cursors.Default;

                // スケールに送信キューを実行
                if ((nErr == SlpErrCode.ERR_NONE) && (nRequestId >= 0))
                {
                    // The progress dialog gets just the request id and client; errors afterwards
                    // use the importer's message when it has one.
                    using (ScaleCommsProgress dlgProgress = new ScaleCommsProgress())
                    {
                        dlgProgress.m_nRequestId = nRequestId;
                        dlgProgress.m_SlpClient = slpClient;
                        dlgProgress.ShowDialog();
                    }
                }

                if (nErr != SlpErrCode.ERR_NONE)
                {
                    if (importFsAuck.m_sErrorMsg == "")
                    {
                        ShowErrorMessage(nErr);
                    }
                    else
                    {
                        ShowErrorMessage(nErr, importFsAuck.m_sErrorMsg);
                    }
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                nErr = SlpErrCode.ERR_Undefined;
            }
            return nErr;
        }

        /// <summary>
        /// Display the image table.
        /// </summary>
        /// <param name="nTableId">the table id</param>
        public static void DoImage(SlpDataTableId nTableId)
        {
            // Opens the SelectTableImage browser for the given table through the static
            // m_SlpClient, with no selection mode set and the dialog result ignored. A table load
            // error or an exception is shown to the user here, since nothing is returned.
            try
            {
                // Display the table window
                using (SelectTableImage dlg = new SelectTableImage())
                {
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_table = m_SlpClient.GetTable(nTableId);

                    DataTable dataTable;
                    // A load failure is reported through ShowErrorMessage before the dialog is
                    // shown; connection and license codes therefore also shut the application down
                    // from here.
                    SlpErrCode nErr = dlg.m_table.Get(out dataTable);
                    if (nErr != SlpErrCode.ERR_NONE)
                    {
                        ShowErrorMessage(nErr);
                        return;
                    }
                    dlg.m_dataTable = dataTable;
                    dlg.ShowDialog();
                }
            }
            catch (Exception error)
            {
                SlpClient.m_EventLog.LogException(error);
                ShowErrorMessage(SlpErrCode.ERR_Undefined);
            }
        }

        /// <summary>
        /// Display the image table.
        /// </summary>
        public static void DoImageNet4(SlpDataTableId nTableId)
        {
            // Same as DoImage but with SelectTableNet4Image, the dialog class that
            // SelectRecNoFromTable opens in select mode for SQL_TABLE_148.
            try
            {
                // Display the table window
                using (SelectTableNet4Image dlg = new SelectTableNet4Image())
                {
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_table = m_SlpClient.GetTable(nTableId);

                    DataTable dataTable;
                    SlpErrCode nErr = dlg.m_table.Get(out dataTable);
                    if (nErr != SlpErrCode.ERR_NONE)
                    {
                        ShowErrorMessage(nErr);
                        return;
                    }
                    dlg.m_dataTable = dataTable;
                    dlg.ShowDialog();
                }
            }
            catch (Exception error)
            {
                SlpClient.m_EventLog.LogException(error);
                ShowErrorMessage(SlpErrCode.ERR_Undefined);
            }
        }

        /// <summary>
        /// Display the image table.
        /// </summary>
        public static void DoImageUni8(SlpDataTableId nTableId)
        {
            // Same browse sequence with SelectTableUni8Image; requires m_SlpClient to be set.
            try
            {
                // Display the table window
                using (SelectTableUni8Image dlg = new SelectTableUni8Image())
                {
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_table = m_SlpClient.GetTable(nTableId);

                    DataTable dataTable;
                    SlpErrCode nErr = dlg.m_table.Get(out dataTable);
                    if (nErr != SlpErrCode.ERR_NONE)
                    {
                        ShowErrorMessage(nErr);
                        return;
                    }
                    dlg.m_dataTable = dataTable;
                    dlg.ShowDialog();
                }
            }
            catch (Exception error)
            {
                SlpClient.m_EventLog.LogException(error);
                ShowErrorMessage(SlpErrCode.ERR_Undefined);
            }
        }

        /// <summary>
        /// Display the image table.
        /// </summary>
        public static void DoImageUni10(SlpDataTableId nTableId)
        {
            // Same browse sequence with SelectTableUni10Image; requires m_SlpClient to be set.
            try
            {
                // Display the table window
                using (SelectTableUni10Image dlg = new SelectTableUni10Image())
                {
                    dlg.m_SlpClient = m_SlpClient;
                    dlg.m_table = m_SlpClient.GetTable(nTableId);

                    DataTable dataTable;
                    SlpErrCode nErr = dlg.m_table.Get(out dataTable);
                    if (nErr != SlpErrCode.ERR_NONE)
                    {
                        ShowErrorMessage(nErr);
                        return;
                    }
                    dlg.m_dataTable = dataTable;
                    dlg.ShowDialog();
                }
            }
            catch (Exception error)
            {
                SlpClient.m_EventLog.LogException(error);
                ShowErrorMessage(SlpErrCode.ERR_Undefined);
            }
        }
        /// <summary>
        /// Get the list mode from the table.
        /// </summary>
        /// <param name="nTableId"> table ID＞</param>
        /// <returns>list mode from table</returns>
        public static int GetSelectionListMode(SlpDataTableId nTableId)
        {
            // Derives the picker mode from what the setup and client allow for the table: -1 when
            // the setup does not support the data or the client cannot view it, ResultOnly when
            // updates are not allowed, ChangeResult when updates are allowed but deletes are not,
            // and Select when both are allowed. Callers need to test for -1 before treating the
            // result as a SelectionListMode.
            int nListMode = -1;

            if (!(SlpApp.theApp.theSetup.IsDataSupported(nTableId) &&
                m_SlpClient.IsDataViewSupported(nTableId)))
            {
                return nListMode;
            }

            // The tests go from most to least restrictive; for example a table that is viewable
            // and updatable but not deletable gets ChangeResult.
            if (!m_SlpClient.IsDataUpdateSupported(nTableId))
            {
                // List Mode: Result Only
                nListMode = (int)SelectionListMode.ResultOnly;
            }
            else if (!m_SlpClient.IsDataDeleteSupported(nTableId))
            {
                // List Mode: Change and Result
                nListMode = (int)SelectionListMode.ChangeResult;
            }
            else
            {
                // List Mode: Select
                nListMode = (int)SelectionListMode.Select;
            }
            return nListMode;
        }

        /// <summary>
        /// ローカルファイルの画像情報を取得する
        /// </summary>
        /// <param name="srcFilePath">画像ファイルFullPath</param>
        /// <param name="bSizeShowFlg">サイズ表示フラグ</param>
        /// <returns>画像情報</returns>
        public static string GetNet4ImageInfoOfLocal(string srcFilePath, bool bSizeShowFlg)
        {
            // 画像情報
            string sInfo = string.Empty;
            // 画像ファイルが存在する
            if (System.IO.File.Exists(srcFilePath))
            {
                // MP4情報は動画

                // 動画(.mp4)以外のみ画像サイズを取得
                string sImageFilePath = string.Empty;
                // Builds a text such as "640(W) x 480(H) dots - 1.5MB" for a local file, or an
                // empty string when the file does not exist. The extension without its dot is
                // upper-cased, and a file with extension MP4 is treated as video, so only its size
                // is shown.
                string sExtension = System.IO.Path.GetExtension(srcFilePath).Substring(1).ToUpper(); ;
                if (sExtension != "MP4")
                {
                    sImageFilePath = srcFilePath;
                }

                // Dimensions are read only when bSizeShowFlg is set and the file is not MP4. The
                // stream stays open until the using blocks end, because Image.FromStream needs its
                // source stream for the lifetime of the image.
                if (bSizeShowFlg && !string.IsNullOrEmpty(sImageFilePath))
                {
                    using (System.IO.FileStream fs = System.IO.File.OpenRead(sImageFilePath))
                    using (Image image = Image.FromStream(fs))
                    {

                        // The dimension part ends in " - " so the size text appended below follows
                        // it directly; without dimensions the result is just the size.
                        sInfo = image.Width.ToString() + "(W) x " +
                                image.Height.ToString() + "(H) dots" + " - ";
                    }
                }

                // サイズ情報
                System.IO.FileInfo fi = new System.IO.FileInfo(srcFilePath);
                // Files larger than 1,048,576 bytes are shown in MB, others in KB, both rounded to
                // two decimals and formatted with the current culture. Example: 1,572,864 bytes
                // gives 1.5MB, 2,048 bytes gives 2KB, and exactly 1,048,576 bytes is not larger,
                // so it gives 1024KB.
                if (fi.Length > 1024 * 1024)
                {
                    sInfo += Math.Round(fi.Length / (1024.0 * 1024.0), 2).ToString() + "MB";
                }
                else
                {
                    sInfo += Math.Round(fi.Length / 1024.0, 2).ToString() + "KB";
                }
            }

            return sInfo;
        }


        /// <summary>
        /// ローカルファイルの画像情報を取得する
        /// </summary>
        /// <param name="srcFilePath">画像ファイルFullPath</param>
        /// <param name="bSizeShowFlg">サイズ表示フラグ</param>
        /// <returns>画像情報</returns>
        public static string GetUni8ImageInfoOfLocal(string srcFilePath, bool bSizeShowFlg)
        {
            // 画像情報
            string sInfo = string.Empty;
            // 画像ファイルが存在する
            if (System.IO.File.Exists(srcFilePath))
            {
                // MP4情報は動画

                // 動画(.mp4)以外のみ画像サイズを取得
                string sImageFilePath = string.Empty;
                // Same steps as GetNet4ImageInfoOfLocal: the result looks like "640(W) x 480(H)
                // dots - 2KB", or only the size for MP4 files or when bSizeShowFlg is false, and
                // an empty string for a missing file.
                string sExtension = System.IO.Path.GetExtension(srcFilePath).Substring(1).ToUpper(); ;
                if (sExtension != "MP4")
                {
                    sImageFilePath = srcFilePath;
                }

                // Dimensions are added only when requested and the file is not MP4.
                if (bSizeShowFlg && !string.IsNullOrEmpty(sImageFilePath))
                {
                    using (System.IO.FileStream fs = System.IO.File.OpenRead(sImageFilePath))
                    using (Image image = Image.FromStream(fs))
                    {

                        sInfo = image.Width.ToString() + "(W) x " +
                                image.Height.ToString() + "(H) dots" + " - ";
                    }
                }

                // サイズ情報
                System.IO.FileInfo fi = new System.IO.FileInfo(srcFilePath);
                // Same size thresholds: above 1,048,576 bytes in MB, otherwise KB; for example
                // 524,288 bytes gives 512KB.
                if (fi.Length > 1024 * 1024)
                {
                    sInfo += Math.Round(fi.Length / (1024.0 * 1024.0), 2).ToString() + "MB";
                }
                else
                {
                    sInfo += Math.Round(fi.Length / 1024.0, 2).ToString() + "KB";
                }
            }

            return sInfo;
        }

        /// <summary>
        /// ローカルファイルの画像情報を取得する
        /// </summary>
        /// <param name="srcFilePath">画像ファイルFullPath</param>
        /// <param name="bSizeShowFlg">サイズ表示フラグ</param>
        /// <returns>画像情報</returns>
        public static string GetUni10ImageInfoOfLocal(string srcFilePath, bool bSizeShowFlg)
        {
            // 画像情報
            string sInfo = string.Empty;
            // 画像ファイルが存在する
            if (System.IO.File.Exists(srcFilePath))
            {
                // MP4情報は動画

                // 動画(.mp4)以外のみ画像サイズを取得
                string sImageFilePath = string.Empty;
                // Same steps as the two local-info helpers above, for the 10-inch image files.
                string sExtension = System.IO.Path.GetExtension(srcFilePath).Substring(1).ToUpper(); ;
                if (sExtension != "MP4")
                {
                    sImageFilePath = srcFilePath;
                }

                // Dimensions are added only when requested and the file is not MP4; the image is
                // decoded from the file stream.
                if (bSizeShowFlg && !string.IsNullOrEmpty(sImageFilePath))
                {
                    using (System.IO.FileStream fs = System.IO.File.OpenRead(sImageFilePath))
                    using (Image image = Image.FromStream(fs))
                    {

                        sInfo = image.Width.ToString() + "(W) x " +
                                image.Height.ToString() + "(H) dots" + " - ";
                    }
                }

                // サイズ情報
                System.IO.FileInfo fi = new System.IO.FileInfo(srcFilePath);
                // Same thresholds; for example 3,145,728 bytes is above 1,048,576 and gives 3MB.
                if (fi.Length > 1024 * 1024)
                {
                    sInfo += Math.Round(fi.Length / (1024.0 * 1024.0), 2).ToString() + "MB";
                }
                else
                {
                    sInfo += Math.Round(fi.Length / 1024.0, 2).ToString() + "KB";
                }
            }

            return sInfo;
        }

        
        /// <summary>
        /// Renders an image into the rectangle position preserving the image's aspect ratio.
        /// </summary>
        /// <param name="graphics">A System.Drawing.Graphics object used to draw the specified image.</param>
        /// <param name="image">The Image to draw.</param>
        /// <param name="rectangle">A System.Drawing.RectangleF structure that specifies the location and size of the drawn image.</param>
        /// <param name="isKeepAspectRatio">true to preserve the aspect ratio of image.</param>
        public static void DrawImage(System.Drawing.Graphics graphics, System.Drawing.Image image, System.Drawing.RectangleF rectangle, bool isKeepAspectRatio)
        {
            // Draws the image into the rectangle, scaled to fit and centered when
            // isKeepAspectRatio is true. When it is false the image is drawn at its own pixel size
            // from the rectangle's top-left corner, not scaled to the rectangle. A null graphics
            // or a non-positive rectangle side throws; a null image draws nothing.
            if (graphics == null)
            {
                throw new ArgumentNullException();
            }
            // Both sides must be positive; the fit calculation below divides by the aspect ratio
            // and centers within these sizes.
            if (rectangle.Width <= 0f || rectangle.Height <= 0f)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (image == null)
            {
                return;
            }

            float dstX = rectangle.Left;
            float dstY = rectangle.Top;

            float width = image.Width;
            float height = image.Height;

            if (isKeepAspectRatio)
            {
                // aspectRatio is height over width. The image is first sized to the rectangle's
                // height; if that is wider than the rectangle it is sized to the width instead.
                // Example: a 200x100 image in a 50x50 rectangle gives ratio 0.5 and width 100 at
                // full height, which is too wide, so it becomes 50x25.
                float aspectRatio = (height / width);

                width = rectangle.Height / aspectRatio; height = rectangle.Height;

                if (width > rectangle.Width)
                {
                    width = rectangle.Width;
                    height = rectangle.Width * aspectRatio;
                }

                // The leftover space is split evenly on both sides; at least one offset is zero.
                // In the 200x100 into 50x50 example, the horizontal offset is 0 and the vertical
                // offset is 12.5.
                dstX += ((float)rectangle.Width - width) / 2.0f;
                dstY += ((float)rectangle.Height - height) / 2.0f;
            }

            graphics.DrawImage(image, dstX, dstY, width, height);
        }
        
        /// <summary>
        /// サーバーからリソースファイルを取得して切り替える。
        /// </summary>
        public static void ChangeResource()
        {
            // Only a client connected to a remote server replaces its resources: the current
            // resource set is released, the resource file's bytes and target path are fetched from
            // the server, any file at that path is deleted and rewritten, and the resource manager
            // switches to it. A delete or write failure is only logged, and the switch still goes
            // ahead with whatever the path then holds.
            if (!m_SlpClient.IsLocalHost)
            {
                // The current resources are released before the file at the server-supplied path
                // is deleted and rewritten.
                Resource.ResourceManage.ReleaseResource();

                byte[] bytBin = null;
                string sPathName = null;

                // リソースファイルデータ取得
                m_SlpClient.ReadFromResourceFile(out bytBin, out sPathName);
                // File.Delete does not throw for a missing file, so a first run without a local
                // copy proceeds straight to writing it.
                try
                {
                    // テンポラリのリソースファイルを削除
                    File.Delete(sPathName);

                    // ファイル書き出し
                    using (var fs = new FileStream(sPathName, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(bytBin, 0, bytBin.Length);
                    }
                }
                catch (Exception e)
                {
                    SlpClient.m_EventLog.LogException(e);
                }
                // リソースを変更する。
                Resource.ResourceManage.ChangeResource(sPathName);
            }
        }


        /// <summary>
        /// サーバーからメニューファイルを取得する。
        /// </summary>
        public static void ChangeMenu()
        {
            // Same fetch, delete and rewrite sequence as ChangeResource, applied to the menu XML
            // file, with no switch afterwards; a client on the local host keeps its existing file.
            if (!m_SlpClient.IsLocalHost)
            {
                byte[] bytBin = null;
                string sPathName = null;

                // メニューファイルデータ取得
                m_SlpClient.ReadFromMenuXmlFile(out bytBin, out sPathName);
                // A delete or write failure is only logged, so the caller cannot tell whether the
                // menu file was replaced.
                try
                {
                    // テンポラリのメニューファイルを削除
                    File.Delete(sPathName);

                    // ファイル書き出し
                    using (var fs = new FileStream(sPathName, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(bytBin, 0, bytBin.Length);
                    }
                }
                catch (Exception e)
                {
                    SlpClient.m_EventLog.LogException(e);
                }
            }
        }

        /// <summary>
        /// NET4IMAGE画像ファイルが存在するか。
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <returns>存在するか</returns>
        public static bool ExistsNet4ImageFile(string sFileName)
        {
            // Returns false for a null or empty name without asking the server, and false when the
            // server call throws; otherwise it returns the client's answer.
            bool bResult = false;
            try
            {
                if (!string.IsNullOrEmpty(sFileName))
                {
                    m_SlpClient.ExistsNet4ImageFile(sFileName, out bResult);
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return bResult;
        }

        /// <summary>
        /// Get data on the network without data on the whole content of the directory contains images.
        /// </summary>
        /// <param name="sImageDirPath">Pass to image folder retrie(UNC)</param>
        /// <returns>If the directory exists, it returns true. If the directory doesn't exist, it returns false.</returns>
        public static bool ExistsImageDirectory(out string sImageDirPath)
        {
            // The directory path and the existence flag both come from the client. On an exception
            // the path stays empty and the result false.
            bool bResult = false;
            sImageDirPath = string.Empty;
            try
            {
                m_SlpClient.ExistsImageDirectory(out sImageDirPath, out bResult);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return bResult;
        }

        /// <summary>
        /// UNI20　8インチ画像ファイルが存在するか。
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <returns>存在するか</returns>
        public static bool ExistsUni8ImageFile(string sFileName)
        {
            // Same contract as ExistsNet4ImageFile for the 8-inch image files: an empty name or an
            // exception gives false.
            bool bResult = false;
            try
            {
                if (!string.IsNullOrEmpty(sFileName))
                {
                    m_SlpClient.ExistsUni8ImageFile(sFileName, out bResult);
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return bResult;
        }

        /// <summary>
        /// UNI20　8インチ画像ルートディレクトリを取得する
        /// </summary>
        /// <param name="sImageDirPath">画像ルートディレクトリ格納領域</param>
        /// <returns>画像ルートディレクトリ有無</returns>
        public static bool ExistsUni8ImageDirectory(out string sImageDirPath)
        {
            // Same contract as ExistsImageDirectory for the 8-inch image root: on failure the path
            // is empty and the result false.
            bool bResult = false;
            sImageDirPath = string.Empty;
            try
            {
                m_SlpClient.ExistsUni8ImageDirectory(out sImageDirPath, out bResult);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return bResult;
        }

        /// <summary>
        /// UNI20　10インチ画像ファイルが存在するか。
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <returns>存在するか</returns>
        public static bool ExistsUni10ImageFile(string sFileName)
        {
            // Same contract as ExistsNet4ImageFile for the 10-inch image files.
            bool bResult = false;
            try
            {
                if (!string.IsNullOrEmpty(sFileName))
                {
                    m_SlpClient.ExistsUni10ImageFile(sFileName, out bResult);
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return bResult;
        }

        /// <summary>
        /// UNI20　10インチ画像ルートディレクトリを取得する
        /// </summary>
        /// <param name="sImageDirPath">画像ルートディレクトリ格納領域</param>
        /// <returns>画像ルートディレクトリ有無</returns>
        public static bool ExistsUni10ImageDirectory(out string sImageDirPath)
        {
            // Same contract as ExistsImageDirectory for the 10-inch image root.
            bool bResult = false;
            sImageDirPath = string.Empty;
            try
            {
                m_SlpClient.ExistsUni10ImageDirectory(out sImageDirPath, out bResult);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return bResult;
        }

        /// <summary>
        /// SendStoreMessage結果情報削除
        /// </summary>
        public static void DeleteResultOfSendStore()
        {
            // Exceptions are logged and swallowed, so the caller gets no sign that the delete
            // failed.
            try
            {
                m_SlpClient.DeleteResultOfSendStore();
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// SendStoreMessage結果情報取得
        /// </summary>
        /// <returns>結果情報取得結果</returns>
        public static bool GetResultOfSendStore(out bool bResult)
        {
            // Two flags: the return value says whether the result information was obtained, and
            // bResult carries the result itself. Both are false when the call throws, so bResult
            // is meaningful only when the return value is true.
            bool bRet = false;
            bResult = false;
            try
            {
                m_SlpClient.GetResultOfSendStore(out bRet, out bResult);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return bRet;
        }

        /// <summary>
        /// NET4 IMAGE画像保存
        /// </summary>
        /// <param name="bytImage">バイナリーファイル</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <param name="sType">画像種別</param>
        public static void SaveNet4Image(byte[] bytImage, long nRecNo, string sType)
        {
            // Like the other image wrappers below, a failed save is logged and swallowed; a caller
            // that needs the outcome can check afterwards, for example with ExistsNet4ImageFile.
            try
            {
                m_SlpClient.SaveNet4Image(bytImage, nRecNo, sType);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// NET4 IMAGE画像削除
        /// </summary>
        /// <param name="nRecNo">レコード番号</param>
        public static void DeleteNet4Image(long nRecNo)
        {
            // A failed delete is logged and swallowed; the record number is passed straight to the
            // client.
            try
            {
                m_SlpClient.DeleteNet4Image(nRecNo);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// NET4 IMAGEファイルを複製する
        /// </summary>
        /// <param name="sSrcFileName">コピー元ファイル</param>
        /// <param name="sDestFileName">コピー先ファイル</param>
        public static void CopyNet4Image(string sSrcFileName, string sDestFileName)
        {
            // A failed copy is logged and swallowed; both file names are passed unchanged to the
            // client.
            try
            {
                m_SlpClient.CopyNet4Image(sSrcFileName, sDestFileName);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// 画像情報を取得する
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <param name="bSizeShowFlg">サイズ表示フラグ</param>
        /// <returns>画像情報</returns>
        public static string GetNet4ImageInfo(string sFileName, bool bSizeShowFlg)
        {
            // Returns the client's description text, or an empty string when the call throws.
            string sInfo = string.Empty;
            try
            {
                m_SlpClient.GetNet4ImageInfo(sFileName, bSizeShowFlg, out sInfo);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return sInfo;
        }

        /// <summary>
        /// バイナリデータを取得する
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <returns>バイナリデータ</returns>
        public static System.IO.MemoryStream GetNet4ImageStreamData(string sFileName)
        {
            // Returns the stream the client produced, or null when the call throws, so callers
            // must test for null before reading it.
            System.IO.MemoryStream msBin = null;
            try
            {
                m_SlpClient.GetNet4ImageBinaryData(sFileName, out msBin);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return msBin;
        }

        /// <summary>
        /// UNI20 8インチ画像保存
        /// </summary>
        /// <param name="bytImage">バイナリーファイル</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <param name="sType">画像種別</param>
        public static void SaveUni8Image(byte[] bytImage, long nRecNo, string sType)
        {
            // 8-inch counterpart of SaveNet4Image: failures are logged and swallowed.
            try
            {
                m_SlpClient.SaveUni8Image(bytImage, nRecNo, sType);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// UNI20 8インチ画像削除
        /// </summary>
        /// <param name="nRecNo">レコード番号</param>
        public static void DeleteUni8Image(long nRecNo)
        {
            // 8-inch counterpart of DeleteNet4Image: failures are logged and swallowed.
            try
            {
                m_SlpClient.DeleteUni8Image(nRecNo);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// UNI20 8インチ画像ファイルを複製する
        /// </summary>
        /// <param name="sSrcFileName">コピー元ファイル</param>
        /// <param name="sDestFileName">コピー先ファイル</param>
        public static void CopyUni8Image(string sSrcFileName, string sDestFileName)
        {
            // 8-inch counterpart of CopyNet4Image: failures are logged and swallowed.
            try
            {
                m_SlpClient.CopyUni8Image(sSrcFileName, sDestFileName);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// 画像情報を取得する
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <param name="bSizeShowFlg">サイズ表示フラグ</param>
        /// <returns>画像情報</returns>
        public static string GetUni8ImageInfo(string sFileName, bool bSizeShowFlg)
        {
            // Returns the client's description text for the 8-inch image, or an empty string when
            // the call throws.
            string sInfo = string.Empty;
            try
            {
                m_SlpClient.GetUni8ImageInfo(sFileName, bSizeShowFlg, out sInfo);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return sInfo;
        }

        /// <summary>
        /// バイナリデータを取得する
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <returns>メモリ</returns>
        public static System.IO.MemoryStream GetUni8ImageStreamData(string sFileName)
        {
            // Returns the client's stream for the 8-inch image, or null when the call throws.
            System.IO.MemoryStream msBin = null;
            try
            {
                m_SlpClient.GetUni8ImageBinaryData(sFileName, out msBin);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return msBin;
        }
        /// <summary>
        /// UNI20 10インチ画像保存
        /// </summary>
        /// <param name="bytImage">バイナリーファイル</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <param name="sType">画像種別</param>
        public static void SaveUni10Image(byte[] bytImage, long nRecNo, string sType)
        {
            // 10-inch counterpart of SaveNet4Image: failures are logged and swallowed.
            try
            {
                m_SlpClient.SaveUni10Image(bytImage, nRecNo, sType);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// UNI20 10インチ画像削除
        /// </summary>
        /// <param name="nRecNo">レコード番号</param>
        public static void DeleteUni10Image(long nRecNo)
        {
            // 10-inch counterpart of DeleteNet4Image: failures are logged and swallowed.
            try
            {
                m_SlpClient.DeleteUni10Image(nRecNo);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// UNI20　10インチ画像ファイルを複製する
        /// </summary>
        /// <param name="sSrcFileName">コピー元ファイル</param>
        /// <param name="sDestFileName">コピー先ファイル</param>
        public static void CopyUni10Image(string sSrcFileName, string sDestFileName)
        {
            // 10-inch counterpart of CopyNet4Image: failures are logged and swallowed.
            try
            {
                m_SlpClient.CopyUni10Image(sSrcFileName, sDestFileName);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
        }

        /// <summary>
        /// 画像情報を取得する
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <param name="bSizeShowFlg">サイズ表示フラグ</param>
        /// <returns>画像情報</returns>
        public static string GetUni10ImageInfo(string sFileName, bool bSizeShowFlg)
        {
            // Returns the client's description text for the 10-inch image, or an empty string when
            // the call throws.
            string sInfo = string.Empty;
            try
            {
                m_SlpClient.GetUni10ImageInfo(sFileName, bSizeShowFlg, out sInfo);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return sInfo;
        }

        /// <summary>
        /// バイナリデータを取得する
        /// </summary>
        /// <param name="sFileName">画像ファイル</param>
        /// <returns>メモリ</returns>
        public static System.IO.MemoryStream GetUni10ImageStreamData(string sFileName)
        {
            // Returns the client's stream for the 10-inch image, or null when the call throws.
            System.IO.MemoryStream msBin = null;
            try
            {
                m_SlpClient.GetUni10ImageBinaryData(sFileName, out msBin);
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return msBin;
        }

        /// <summary>
        /// サーバー側ファイルのバイナリ取得
        /// </summary>
        /// <param name="sServerFilePath">ファイル名</param>
        /// <returns>バイナリデータ</returns>
        public static System.IO.MemoryStream GetStreamDataInServer(string sServerFilePath)
        {
            // Fetches any server-side file by its path through the client; null when the call
            // throws.
            System.IO.MemoryStream msBin = null;
            try
            {
                m_SlpClient.GetBinaryDataInServer(sServerFilePath, out msBin);
            }
            catch(Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }
            return msBin;
        }

        /// <summary>
        /// 設定項目のアプリ対応可能チェック
        /// </summary>
        /// <param name="nSettingId"></param>
        /// <returns></returns>
        public static bool IsAvailableSetting(SlpSettingId nSettingId)
        {
            // Decides whether a setting is offered in this edition. CashPortControl is refused in
            // every edition before the edition check. With m_bIsSilkVersion set only the listed
            // settings are allowed; otherwise every setting is allowed except CommTestMode.
            bool bResult = false;

            // 独自仕様1機種のためスキップ
            if (nSettingId == SlpSettingId.CashPortControl) return false;

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                switch (nSettingId)
                {
                    // 共通設定
                    case SlpSettingId.EnableList:
                    case SlpSettingId.DatabaseType:
                    case SlpSettingId.OracleUid:
                    case SlpSettingId.OraclePwd:
                    case SlpSettingId.OracleDb:
                    case SlpSettingId.CommTestMode:
                    case SlpSettingId.RsCommType:
                    case SlpSettingId.TCPClientPort:
                    case SlpSettingId.ConnectionRetry:

                    // PED機
                    case SlpSettingId.TwoPassWant:
                    case SlpSettingId.TwoPassSick:
                    case SlpSettingId.TwoPassDisp:
                    case SlpSettingId.FramePed30Option:
                    case SlpSettingId.FramePedSetScrollDir:
                        bResult = true; // SILKで有効      
                        break;

                    // LAB機SAS
                    case SlpSettingId.ClearDepartmentOnceUsed:
                    case SlpSettingId.DefaultNo:
                    case SlpSettingId.DepartmentOperation:
                    case SlpSettingId.WeightConfirmation:
                    case SlpSettingId.WeightConfirmBeep:
                    case SlpSettingId.QuickTouch:
                    case SlpSettingId.TtlIncludeManualwpw:
                    case SlpSettingId.ReceiptTransaction:
                    case SlpSettingId.CategoryView:
                    case SlpSettingId.InnerBoxQuantity:
                        bResult = true; // SILKで有効
                        break;

                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                // Everything is allowed by default here, and the switch only removes CommTestMode.
                bResult = true; // 通常版
                switch (nSettingId)
                {
                    case SlpSettingId.CommTestMode: // v1.51.01 通常版では無効
                        bResult = false;
                        break;
                    default:
                        break;
                }
            }

            return bResult;
        }

        /// <summary>
        /// スケール機種のアプリ対応可能チェック
        /// </summary>
        /// <param name="nModel"></param>
        /// <returns></returns>
        public static bool IsAvailableScaleModel(SlpScaleModel nModel)
        {
            // With m_bIsSilkVersion set only SCALE_MODEL_I572 and SCALE_MODEL_I572PED are allowed;
            // every other edition allows every model.
            bool bResult = false;

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                switch (nModel)
                {
                    // LAB/PED
                    case SlpScaleModel.SCALE_MODEL_I572:
                    case SlpScaleModel.SCALE_MODEL_I572PED:
                        bResult = true; // SILKで有効
                        break;
                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                bResult = true; // 通常版
            }

            return bResult;
        }

        /// <summary>
        /// メニュー操作のアプリ対応可能チェック
        /// </summary>
        /// <param name="nOperation"></param>
        /// <returns></returns>
        public static bool IsAvailableOperation(SlpOperationId nOperation)
        {
            // With m_bIsSilkVersion set only the listed operations are allowed and anything else,
            // including operations added later, is refused. Other editions allow every operation
            // except PLU_BROWSER and AUTO_FUNCTION, which depend on the configured scale types.
            bool bResult = false;

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                switch (nOperation)
                {
                    case SlpOperationId.NO_OP:
                    case SlpOperationId.REPORTS:
                    case SlpOperationId.CURR_PRICE_BUILD:
                    case SlpOperationId.NEXT_PRICE_BUILD:
                    case SlpOperationId.FUTURE_PRICE_BUILD:
                    case SlpOperationId.PRICE_CLEAR:
                    case SlpOperationId.NUTRITION_CALC:
                    case SlpOperationId.TM_CLOCK:
                    case SlpOperationId.WEIGH_REQ:
                    case SlpOperationId.TM_AUTO_CALIBRATION:
                    case SlpOperationId.ONE_TIME_SETUP:
                    case SlpOperationId.COMM_TEST:
                    case SlpOperationId.TM_TOPUP_AUTO_CALIBRATION:
                    case SlpOperationId.PLUS_PER_TRAY:
                    case SlpOperationId.NUT_PLA_SET_MAINTENANCE:
                    case SlpOperationId.TM_SET_NEW_INDEX:
                    case SlpOperationId.STORAGE_PRICE_BUILD:
                    case SlpOperationId.POS_ITEMS:
                    case SlpOperationId.NEXT2_PRICE_BUILD:
                    case SlpOperationId.IMPORTEXPORT_PLANNER:
                    case SlpOperationId.EXPORT:
                    case SlpOperationId.PRICE_TICKET_PRINT:
                    case SlpOperationId.DATA_UPDATE:
                    case SlpOperationId.MAKER_MASTER:
                    case SlpOperationId.TM_RESENDHOT:
                    case SlpOperationId.LABEL_CREATE:
                    case SlpOperationId.BATCH_PRINT:
                    case SlpOperationId.AUTO_FUNCTION:
                    case SlpOperationId.CALORIE_CALC:
                    case SlpOperationId.PLU_BROWSER:
                    case SlpOperationId.STORE_DIRECTORY_UPDATE:
                    case SlpOperationId.TM_AUTO_TOPUP:
                        bResult = true; // SILKで有効
                        break;
                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                // v1.44.07 運用動作時に不要な動作なので、対象機種がある場合のみ有効
                if (nOperation == SlpOperationId.PLU_BROWSER || nOperation == SlpOperationId.AUTO_FUNCTION)
                {
                    // Those two operations are allowed only when the setup contains an I15V or
                    // I15VF scale type.
                    bResult = false;
                    if (SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.SCALE_MODEL_I15V) || SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.SCALE_MODEL_I15VF))
                    {
                        bResult = true;
                    }
                }
                else
                {
                    bResult = true; // 通常版
                }
            }

            return bResult;
        }

        /// <summary>
        /// データテーブルのアプリ対応可能チェック
        /// </summary>
        /// <param name="nDataTableId"></param>
        /// <returns></returns>
        public static bool IsAvailableDataTable(SlpDataTableId nDataTableId)
        {
            // With m_bIsSilkVersion set a table is allowed only when it is in the first case list;
            // the explicit excluded list and the default branch both return false, so a table id
            // in neither list is also refused. Other editions allow every table.
            bool bResult = false;

            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                switch (nDataTableId)
                {
                    // LAB/PED対応テーブル
                    case SlpDataTableId.SQL_TABLE_001:
                    case SlpDataTableId.SQL_TABLE_002:
                    case SlpDataTableId.SQL_TABLE_003:
                    case SlpDataTableId.SQL_TABLE_004:
                    case SlpDataTableId.SQL_TABLE_005:
                    case SlpDataTableId.SQL_TABLE_007:
                    case SlpDataTableId.SQL_TABLE_008:
                    case SlpDataTableId.SQL_TABLE_009:
                    case SlpDataTableId.SQL_TABLE_010:
                    case SlpDataTableId.SQL_TABLE_011:
                    case SlpDataTableId.SQL_TABLE_012:
                    case SlpDataTableId.SQL_TABLE_013:
                    case SlpDataTableId.SQL_TABLE_014:
                    case SlpDataTableId.SQL_TABLE_015:
                    case SlpDataTableId.SQL_TABLE_016:
                    case SlpDataTableId.SQL_TABLE_017:
                    case SlpDataTableId.SQL_TABLE_018:
                    case SlpDataTableId.SQL_TABLE_019:
                    case SlpDataTableId.SQL_TABLE_020:
                    case SlpDataTableId.SQL_TABLE_021:
                    case SlpDataTableId.SQL_TABLE_023:
                    case SlpDataTableId.SQL_TABLE_026:
                    case SlpDataTableId.SQL_TABLE_028:
                    case SlpDataTableId.SQL_TABLE_029:
                    case SlpDataTableId.SQL_TABLE_101:
                    case SlpDataTableId.SQL_TABLE_105:
                    case SlpDataTableId.SQL_TABLE_107:
                    case SlpDataTableId.SQL_TABLE_110:
                    case SlpDataTableId.SQL_TABLE_115:
                    case SlpDataTableId.SQL_TABLE_116:
                    case SlpDataTableId.SQL_TABLE_117:
                    case SlpDataTableId.SQL_TABLE_118:
                    case SlpDataTableId.SQL_TABLE_120:
                    case SlpDataTableId.SQL_TABLE_122:
                    case SlpDataTableId.SQL_TABLE_123:
                    case SlpDataTableId.SQL_TABLE_124:
                    case SlpDataTableId.SQL_TABLE_126:
                    case SlpDataTableId.SQL_TABLE_127:
                    case SlpDataTableId.SQL_TABLE_128:
                    case SlpDataTableId.SQL_TABLE_130:
                    case SlpDataTableId.SQL_TABLE_131:
                    case SlpDataTableId.SQL_TABLE_132:
                    case SlpDataTableId.SQL_TABLE_133:
                    case SlpDataTableId.SQL_TABLE_134:
                    case SlpDataTableId.SQL_TABLE_135:
                    case SlpDataTableId.SQL_TABLE_136:
                    case SlpDataTableId.SQL_TABLE_137:
                    case SlpDataTableId.SQL_TABLE_145:
                    case SlpDataTableId.SQL_TABLE_146:
                    case SlpDataTableId.SQL_TABLE_147:
                    case SlpDataTableId.SQL_TABLE_148:
                    case SlpDataTableId.SQL_TABLE_149:
                    case SlpDataTableId.SQL_TABLE_150:
                    case SlpDataTableId.SQL_TABLE_151:
                        bResult = true; // SILKで有効
                        break;

                    // SILK対象外のテーブル
                    case SlpDataTableId.SQL_TABLE_006: // PLU Nutri Ext
                    case SlpDataTableId.SQL_TABLE_022: // Tare Weight
                    case SlpDataTableId.SQL_TABLE_024: // Notes
                    case SlpDataTableId.SQL_TABLE_025: // Index Preset
                    case SlpDataTableId.SQL_TABLE_027: // MicroLog
                    case SlpDataTableId.SQL_TABLE_102: // Message
                    case SlpDataTableId.SQL_TABLE_103: // Index Preset
                    case SlpDataTableId.SQL_TABLE_104: // Keyboard
                    case SlpDataTableId.SQL_TABLE_106: // Operators
                    case SlpDataTableId.SQL_TABLE_108: // Scroll Messages
                    case SlpDataTableId.SQL_TABLE_109: // Tray Types
                    case SlpDataTableId.SQL_TABLE_111: // Label Batch
                    case SlpDataTableId.SQL_TABLE_112: // Unit Id
                    case SlpDataTableId.SQL_TABLE_113: // Coupon
                    case SlpDataTableId.SQL_TABLE_114: // Image
                    case SlpDataTableId.SQL_TABLE_119: // Abt Messages
                    case SlpDataTableId.SQL_TABLE_121: // Expressions
                    case SlpDataTableId.SQL_TABLE_125:
                    case SlpDataTableId.SQL_TABLE_129: // Currency
                    case SlpDataTableId.SQL_TABLE_138: // MicroData
                    case SlpDataTableId.SQL_TABLE_139: // FarmCode
                    case SlpDataTableId.SQL_TABLE_140: // PaymentCode
                    case SlpDataTableId.SQL_TABLE_141: // HaccpCode
                    case SlpDataTableId.SQL_TABLE_142: // Maker
                    case SlpDataTableId.SQL_TABLE_143:
                    case SlpDataTableId.SQL_TABLE_144:
                        bResult = false; // SILKで無効
                        break;

                    // The default gives the same result as the explicit excluded list, so the
                    // excluded list changes nothing for the result.
                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                bResult = true; // 通常版
            }

            return bResult;
        }

        /// <summary>
        /// レポートのアプリ対応可能チェック
        /// </summary>
        /// <param name="nReportId"></param>
        /// <returns></returns>
        public static bool IsAvailableReports(SlpReportId nReportId)
        {
            // Report ids 11 to 16 are refused in every edition before the edition check. With
            // m_bIsSilkVersion set only the listed reports are allowed; other editions allow every
            // remaining report.
            bool bResult = false;

            // 廃止したレポートの場合は、非表示
            if ((nReportId == SlpReportId.SLP_REPORT_ID_11) ||
               (nReportId == SlpReportId.SLP_REPORT_ID_12) ||
               (nReportId == SlpReportId.SLP_REPORT_ID_13) ||
               (nReportId == SlpReportId.SLP_REPORT_ID_14) ||
               (nReportId == SlpReportId.SLP_REPORT_ID_15) ||
               (nReportId == SlpReportId.SLP_REPORT_ID_16))
            {
                return false; // 全バージョンで無効
            }

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                switch (nReportId)
                {
                    case SlpReportId.SLP_REPORT_ID_01: // PLU List
                    case SlpReportId.SLP_REPORT_ID_02: // DepartmentPLU List
                    case SlpReportId.SLP_REPORT_ID_03: // Tray List
                    case SlpReportId.SLP_REPORT_ID_04: // Label List
                    case SlpReportId.SLP_REPORT_ID_05: // Print Queue
                    case SlpReportId.SLP_REPORT_ID_06: // Last Transaction Applied
                    case SlpReportId.SLP_REPORT_ID_07: // Check Keyboard
                    case SlpReportId.SLP_REPORT_ID_10: // Text File Exports
                    case SlpReportId.SLP_REPORT_ID_20: // Card Printing
                    case SlpReportId.SLP_REPORT_ID_22: // Log File
                    case SlpReportId.SLP_REPORT_ID_23: // Price Comparison
                    case SlpReportId.SLP_REPORT_ID_25: // Version Comparison
                        bResult = true; // SILKで有効
                        break;

                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                bResult = true; // 通常版
            }
            return bResult;
        }

        /// <summary>
        /// セットアップユーティリティメニューのアプリ対応可能チェック
        /// </summary>
        /// <param name="nMenuItem"></param>
        /// <returns></returns>
        public static bool IsAvailableSetupUtilMenu(SetupUtilMenu nMenuItem)
        {
            // The maker, unit and allergen menu items are refused first when the static client
            // does not support the MAKER_MASTER operation; this check applies to every edition and
            // needs m_SlpClient to be set. Then m_bIsSilkVersion selects one fixed list,
            // m_bIsLiteVersion selects another, and the full edition allows everything.
            bool bResult = false;

            // メーカー管理のオプションオフ(v1.31.04)・・・メーカーメニューを表示しない。
            if (nMenuItem == SetupUtilMenu.MENU_TABLE_220_MAKER || nMenuItem == SetupUtilMenu.MENU_TABLE_221_MAKER ||
                nMenuItem == SetupUtilMenu.MENU_RECORD_MAKER || nMenuItem == SetupUtilMenu.MENU_TABLE_476_UNIT ||
                nMenuItem == SetupUtilMenu.MENU_TABLE_230_ALLERGEN || nMenuItem == SetupUtilMenu.MENU_TABLE_330_PLU_ALLERGEN ||
                nMenuItem == SetupUtilMenu.MENU_TABLE_436_ALLERGEN)
            {
                // Support for the item itself is decided below; this only refuses items when the
                // maker operation is unsupported.
                if (!m_SlpClient.IsOperationSupported(SlpOperationId.MAKER_MASTER)) return false;                
            }

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                // The m_bIsSilkVersion flag is tested before m_bIsLiteVersion, so when both are
                // set the first list applies.
                switch (nMenuItem)
                {
                    case SetupUtilMenu.MENU_DATABASE:
                    case SetupUtilMenu.MENU_DEPT_PREF:
                    case SetupUtilMenu.MENU_GENERAL_PREF:
                    case SetupUtilMenu.MENU_SETTINGS:
                    case SetupUtilMenu.MENU_SETTINGS_CLIENT_SETTINGS:
                    case SetupUtilMenu.MENU_TABLE_530_PLU:
                    case SetupUtilMenu.MENU_TABLE_301_NUTRITION:
                    case SetupUtilMenu.MENU_TABLE_431_NUTRITION:
                    case SetupUtilMenu.MENU_TABLE_201_MESSAGES:
                    case SetupUtilMenu.MENU_RECORD_MESSAGE:
                    case SetupUtilMenu.MENU_TABLE_334_COUPON_MAINTENANCE:
                    case SetupUtilMenu.MENU_TABLE_335_GRAPHICAL_COUPON:
                    case SetupUtilMenu.MENU_RECORD_GRAPHICAL_COUPON:
                        bResult = true; // SILKで有効        
                        break;
                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                // v1.28.05 LIGHT版のメニュー対応
                if (SlpApp.theApp.m_bIsLiteVersion)
                {
                    // The m_bIsLiteVersion list adds PLU, scale, ingredient and import-export
                    // items that the first list lacks.
                    switch (nMenuItem)
                    {
                        case SetupUtilMenu.MENU_DATABASE:
                        case SetupUtilMenu.MENU_DEPT_PREF:
                        case SetupUtilMenu.MENU_GENERAL_PREF:
                        case SetupUtilMenu.MENU_SETTINGS:
                        case SetupUtilMenu.MENU_SETTINGS_CLIENT_SETTINGS:
                        case SetupUtilMenu.MENU_TABLE_530_PLU:
                        case SetupUtilMenu.MENU_RECORD_PLU:
                        case SetupUtilMenu.MENU_TABLE_100_SCALE:
                        case SetupUtilMenu.MENU_RECORD_SCALE:
                        case SetupUtilMenu.MENU_TABLE_310_INGRED:
                        case SetupUtilMenu.MENU_RECORD_INGRED:
                        case SetupUtilMenu.MENU_IMPORTEXPORT:
                            bResult = true; // LIGHTで有効
                            break;
                        default:
                            bResult = false; // LIGHTで無効
                            break;
                    }
                }
                else
                {
                    bResult = true; // 通常版
                }
            }
            return bResult;
        }

        /// <summary>
        /// PLUで共通アプリ対応可能チェック
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool IsAvailablePluProdField(SlpField field)
        {
            // With m_bIsSilkVersion set only the listed PLU production fields are allowed; other
            // editions allow every field.
            bool bResult = false;

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                switch (field.m_nId)
                {
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_PLUNUMBER:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_PLUNAME:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_PLUSALESPRICE:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_PLUTARE:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_PLUKIND:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_PLUMEMO:
                        bResult = true; // SILKで有効        
                        break;
                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                bResult = true; // 通常版
            }

            return bResult;
        }

        /// <summary>
        /// 時間別集計で共通アプリ対応可能チェック
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool IsAvailableHourlyProdField(SlpField field)
        {
            // With m_bIsSilkVersion set only the listed hourly fields are allowed; other editions
            // allow every field.
            bool bResult = false;

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                switch (field.m_nId)
                {
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_HOURLY_TIME:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_HOURLY_COUNT:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_HOURLY_WEIGHT:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_HOURLY_AMOUNT:
                        bResult = true; // SILKで有効        
                        break;
                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                bResult = true; // 通常版
            }

            return bResult;
        }

        /// <summary>
        /// オペレータ別集計で共通アプリ対応可能チェック
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool IsAvailableOperatorProdField(SlpField field)
        {
            // With m_bIsSilkVersion set only the listed operator fields are allowed; other
            // editions allow every field.
            bool bResult = false;

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                switch (field.m_nId)
                {
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_OPERATOR_ID:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_OPERATOR_NAME:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_OPERATOR_COUNT:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_OPERATOR_WEIGHT:
                        bResult = true; // SILKで有効        
                        break;
                    default:
                        bResult = false; // SILKで無効
                        break;
                }
            }
            else
            {
                bResult = true; // 通常版
            }

            return bResult;
        }

        /// <summary>
        /// 釣銭用プロダクトレポート用フィールド判定
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool IsAvailableProductionTransactionField(SlpField field)
        {
            // Reverses the pattern of the other field checks: with m_bIsSilkVersion set every
            // field is allowed, while other editions refuse the five change fields and allow the
            // rest.
            bool bResult = false;

            // SILKかどうか(ライセンス)
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                bResult = true;       
            }
            else
            {
                // The refused fields are the change count, change amount, change VAT amount,
                // change VAT rate and change-in-total amount.
                switch (field.m_nId)
                {
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_CHANGECOUNT:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_CHANGEAMOUNT:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_CHANGEVATAMOUNT:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_CHANGEVATRATE:
                    case (int)SlpProdInfoFieldIndex.SLP_PROD_INFO_INDEX_CHANGEINTOTALAMOUNT:
                        bResult = false; // 通常版で無効     
                        break;
                    default:
                        bResult = true; // 通常版で有効
                        break;
                }
            }
            return bResult;
        }
    }
}
