/*
 * Runs one FTP exchange with a scale at setupDef.Ip and setupDef.Port. DoAction maps the file
 * names, downloads a file first for the download process, then uploads a local file, and for data
 * types up to 15 it polls for, downloads and deletes an answer file before closing the FTP
 * connection. Each step is a private method that builds its request through Credential and reports
 * back through an int status and ref flags; DoAction wraps the steps in retry loops that stop on
 * success or on a nonzero status. isScaleSuccess is shared by all steps, and once it is false
 * every later step is skipped. Every outcome is written by the LogMsg overloads, which pick a
 * sentence from LOG_SENTENCE by status code.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using TeltavikDriver;
using AldeLor.Properties;

namespace AldeLor
{
    /// <summary>A Class for FTP interface to each indicator.</summary>
    public class FtpOperateThread
    {
        /// <summary>
        /// Operation shown as the first field of status 10 log messages; NONE is passed by the
        /// LogMsg overloads that take no operation.
        /// </summary>
        public enum FTPOPERATION
        {
            NONE,
            DELETE,
            UPLOAD,
            DOWNLOAD,
            SIZECHECK
        }

        /// <summary>
        /// Selects which remote name ReceiveFile fetches and how the local copy is named.
        /// </summary>
        public enum ReceiveFileType
        {
            ANSWER,
            DOWNLOAD
        }

        /// <summary>
        /// Returns 0 when every attempted step ends well, 6 when name mapping fails, 7 when the
        /// local upload file can't be read, or 9 when an FTP step fails; later steps keep the first
        /// nonzero status because their loops only act while isScaleSuccess holds.
        /// </summary>
        public FtpOperateThreadRes DoAction(SETUP_DEF setupDef, FtpOperatePara paraCommon)
        {
            FtpOperatePara para = paraCommon.Clone();
            // result code to be set depending on results
            int sts = 0;
            // Default is success
            bool isScaleSuccess = true;

            // For File name mapping
            FileNameMapping fileRule = new FileNameMapping();
            fileRule.setupDef = setupDef;
            fileRule.processType = para.processType;
            fileRule.dataType = para.dataType;
            isScaleSuccess = fileRule.DoAction(paraCommon);

            // On a mapping failure isScaleSuccess is false, so each retry loop below starts with
            // its flag false, runs once doing nothing and leaves sts at 6; only DisconnectFtp
            // still talks to the scale.
            if (!isScaleSuccess)
            {
                LogMsg(6, setupDef, para);
                sts = 6;
            }

            para.receiveFileName = fileRule.receiveFileName;
            para.sendFileName = fileRule.sendFileName;
            para.answerFileName = fileRule.answerFileName;

            Thread.Sleep(Settings.Default.INTERVAL);

            // If the process type is download
            // download the original CSV file first
            if (para.processType == Process.download)
            {
                int i = 1; // Counter
                bool isRetry = isScaleSuccess;

                // ReceiveFile returns 0 on a failed try until try RETRY_COUNT, so the loop ends on
                // the first success (isRetry false) or on the last try; with RETRY_COUNT 3, tries
                // 1 and 2 may fail silently and a third failure gives sts 9.
                do
                {
                    if (isRetry)
                        sts = ReceiveFile(FtpOperateThread.ReceiveFileType.DOWNLOAD,
                            setupDef, para, i, ref isRetry, ref isScaleSuccess);
                    i++;
                } while (i <= Settings.Default.RETRY_COUNT && sts == 0 && isRetry);

                if (sts == 0)
                    LogMsg(17, setupDef, "Download file", para);

                // Change files to be uploaded, which has been downloaded already
                para.sendFileName = para.sendFileName.Replace("CSV", "DEL");
                // Every occurrence of "CSV" in the answer name is replaced as well, so the later
                // poll, fetch and delete use the changed name.
                para.answerFileName = para.answerFileName.Replace("CSV", "DEL");

                Thread.Sleep(Settings.Default.INTERVAL);
            }

            int j = 1; // Counter
            bool isRetry1 = isScaleSuccess;

            // Same retry pattern as the download loop; FileUpload retries only on
            // InvalidOperationException and returns 7 at once on any other error.
            do
            {
                if (isRetry1)
                    sts = FileUpload(setupDef, para, j, ref isRetry1, ref isScaleSuccess);
                j++;
            } while (j <= Settings.Default.RETRY_COUNT && sts == 0 && isRetry1);

            if (sts == 0)
                LogMsg(17, setupDef, "Upload file", para);

            Thread.Sleep(Settings.Default.INTERVAL);

            // Check Answer file
            if (((int) para.dataType) <= 15)
            {
                // Only data types numbered 15 or lower get the answer check, answer download and
                // answer delete; all others go straight to the disconnect.
                int k = 1;
                long answerFileSize = 0;
                bool isRetry2 = isScaleSuccess;

                // Allows EXCEPTION_COUNT + RETRY_COUNT polls; with 2 and 3 that is up to 5 SIZE
                // requests, each followed by an INTERVAL pause while the file isn't stable yet.
                do
                {
                    if (isRetry2)
                        sts = CheckAnswerFile(setupDef, para, k, ref answerFileSize,
                            ref isRetry2, ref isScaleSuccess);
                    k++;
                } while (k <= Settings.Default.EXCEPTION_COUNT + Settings.Default.RETRY_COUNT && sts == 0 && isRetry2);

                // isRetry2 still true means the polls ran out without two equal nonzero sizes in a
                // row; this turns into status 9 and clears isScaleSuccess, which also skips the
                // answer download and delete.
                if (isRetry2)
                {
                    isScaleSuccess = false;
                    LogMsg(9, setupDef, "CheckAnswerFile: answer file not ready", para);
                    sts = 9;
                }

                if (sts == 0) LogMsg(17, setupDef, "Check answer file", para);

                Thread.Sleep(Settings.Default.INTERVAL);

                // Receive the answer (ANS) file from the terminal
                int i = 1; // Counter
                bool isRetry = isScaleSuccess;

                do
                {
                    if (isRetry)
                        sts = ReceiveFile(ReceiveFileType.ANSWER, setupDef, para, i,
                            ref isRetry, ref isScaleSuccess);
                    i++;
                } while (i <= Settings.Default.RETRY_COUNT && sts == 0 && isRetry);

                if (sts == 0) LogMsg(17, setupDef, "Download answer file", para);

                Thread.Sleep(Settings.Default.INTERVAL);

                // The answer file is deleted from the scale only after it was fetched, so a failed
                // download leaves it in place.
                if (isScaleSuccess)
                {
                    sts = DeleteFile(setupDef, para, ref isScaleSuccess);

                    if (sts == 0) LogMsg(17, setupDef, "Delete answer file", para);

                    Thread.Sleep(Settings.Default.INTERVAL);
                }
            }

            // Runs on every path, after failures too, to close the kept-alive control connection.
            DisconnectFtp(setupDef, para);

            Thread.Sleep(Settings.Default.INTERVAL);

            FtpOperateThreadRes t = new FtpOperateThreadRes();
            t.sts = sts;
            t.isScaleSuccess = isScaleSuccess;
            return t;
        }

        /// <summary>
        /// Sends the local file with STOR under para.sendFileName in 1024-byte blocks; i is the try
        /// number, compared with RETRY_COUNT to decide whether a failure is final.
        /// </summary>
        private int FileUpload(SETUP_DEF setupDef, FtpOperatePara para, int i, ref bool isRetry,
            ref bool isScaleSuccess)
        {
            FTPOPERATION operation = FTPOPERATION.UPLOAD;
            FtpWebRequest ftpReq = null;
            Stream stream = null;

            try
            {
                ftpReq = Credential(ftpReq, "STOR", setupDef, para.sendFileName);

                LogMsg(10, setupDef, ftpReq.RequestUri.ToString(), para, operation);

                // The local file is originalFileName beside the running executable, or
                // originalFileName taken as the full path in slpLinkMode.
                string csvPath = Path.GetDirectoryName(
                    Assembly.GetEntryAssembly().Location) + @"\" +
                    para.originalFileName;
                if (para.slpLinkMode)
                {
                    csvPath = para.originalFileName;
                }

                using (var toIndicatorFtp = new FileStream(csvPath,
                    FileMode.Open, FileAccess.Read))
                {
                    // Upload the file to indicator
                    stream = ftpReq.GetRequestStream();
                    byte[] buff = new byte[1024];
                    while (true)
                    {
                        int read = toIndicatorFtp.Read(buff, 0, buff.Length);
                        if (read == 0)
                            break;

                        stream.Write(buff, 0, read);
                    }
                }

                isRetry = false;
            }
            catch (InvalidOperationException e)
            {
                // WebException derives from InvalidOperationException, so FTP errors land here and
                // are retried; before the last try this returns 0 with isRetry still true.
                if (i == Settings.Default.RETRY_COUNT)
                {
                    isScaleSuccess = false;
                    LogMsg(9, setupDef, "FileUpload:" + e.Message, para);
                    return 9;
                }
            }
            catch
            {
                // Any other error, such as the local file not being found, fails at once without
                // retry and reports status 7 with the file name.
                isScaleSuccess = false;
                LogMsg(7, para);
                return 7;
            }
            finally
            {
                // Closing the request stream ends the STOR transfer; this runs after isRetry has
                // already been cleared.
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                if (ftpReq != null)
                    ftpReq = null;
            }

            return 0;
        }

        /// <summary>
        /// Polls the answer file's size with SIZE and clears isRetry once two successive polls
        /// report the same nonzero size, so a file still growing isn't fetched; answerFileSize
        /// carries the previous size between calls.
        /// </summary>
        private int CheckAnswerFile(SETUP_DEF setupDef, FtpOperatePara para, int i,
            ref long answerFileSize, ref bool isRetry, ref bool isScaleSuccess)
        {
            FTPOPERATION operation = FTPOPERATION.SIZECHECK;
            int sts = 0;
            FtpWebRequest ftpReq = null;
            FtpWebResponse ftpRes = null;

            try
            {
                ftpReq = Credential(ftpReq, "SIZE", setupDef, para.answerFileName,
                    Settings.Default.ANSWERCHECK_TIMEOUT);
                ftpReq.KeepAlive = true;

                ftpRes = (FtpWebResponse) ftpReq.GetResponse();

                // A zero size leaves answerFileSize unchanged, so the next poll still compares
                // against the last nonzero size.
                if (ftpRes.ContentLength == 0)
                {
                    Thread.Sleep(Settings.Default.INTERVAL);
                }
                else
                {
                    // Example: a first poll of 120 against the initial 0 differs, so it waits and
                    // stores 120; a second poll of 120 matches and ends the polling.
                    if (answerFileSize == ftpRes.ContentLength)
                    {
                        LogMsg(10, setupDef, ftpReq.RequestUri.ToString(), para, operation);
                        isRetry = false;
                    }
                    else
                    {
                        Thread.Sleep(Settings.Default.INTERVAL);
                    }

                    answerFileSize = ftpRes.ContentLength;
                }
            }
            catch (Exception e)
            {
                // Exceptions are tolerated at first; only after more than EXCEPTION_COUNT tries
                // does one fail the step, and a message containing 550, which is the FTP reply for
                // a file not found or not ready yet, is tolerated on every try; the loop in
                // DoAction gives up after EXCEPTION_COUNT + RETRY_COUNT tries.
                isScaleSuccess = true;

                if (Settings.Default.EXCEPTION_COUNT < i)
                {
                    if (e.Message.Contains("550") == false)
                    {
                        isScaleSuccess = false;
                    }
                }

                if (!isScaleSuccess)
                {
                    isRetry = false;
                    LogMsg(9, setupDef, "CheckAnswerFile:" + e.Message, para);
                    sts = 9;
                }
                else
                {
                    Thread.Sleep(Settings.Default.INTERVAL);
                }
            }
            finally
            {
                if (ftpReq != null)
                    ftpReq = null;
                if (ftpRes != null)
                {
                    ftpRes.Close();
                    ftpRes = null;
                }
            }


            // Returns 9 only for a non-550 error after EXCEPTION_COUNT tries; every other outcome
            // returns 0, and DoAction reads isRetry to tell ready from not yet ready.
            return sts;
        }

        /// <summary>
        /// Fetches a remote file with RETR and writes it locally in 1024-byte blocks; any failure
        /// returns 0 with isRetry still set until try RETRY_COUNT, where it returns 9.
        /// </summary>
        private int ReceiveFile(ReceiveFileType type, SETUP_DEF setupDef, FtpOperatePara para,
            int i, ref bool isRetry, ref bool isScaleSuccess)
        {
            FTPOPERATION operation = FTPOPERATION.DOWNLOAD;
            int sts = 0;
            FtpWebRequest ftpReq = null;
            FtpWebResponse ftpRes = null;
            Stream stream = null;
            FileStream inputFile = null;

            try
            {
                string targetFile = ReceiveFileType.DOWNLOAD == type ?
                    para.receiveFileName : para.answerFileName;

                ftpReq = Credential(ftpReq, "RETR", setupDef, targetFile);

                LogMsg(10, setupDef, ftpReq.RequestUri.ToString(), para, operation);

                ftpRes = (FtpWebResponse) ftpReq.GetResponse();
                stream = ftpRes.GetResponseStream();

                // A downloaded file is saved as ScaleName(Ip) followed by its remote name, so each
                // scale gets its own copy; an answer file keeps its remote name.
                string fileName = ReceiveFileType.DOWNLOAD == type ?
                    setupDef.ScaleName + "(" + setupDef.Ip + ")" + para.receiveFileName :
                    para.answerFileName;

                string savePath = Path.GetDirectoryName(
                    Assembly.GetEntryAssembly().Location) + @"\" + fileName;
                // In slpLinkMode the file goes beside originalFileName, prefixed with its base
                // name: for C:\data\items.csv and name x.txt the path is C:\data\items_x.txt.
                if (para.slpLinkMode)
                {
                    savePath = Path.GetDirectoryName(para.originalFileName) +
                        Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension
                        (para.originalFileName) + "_" + fileName;
                }

                // FileMode.Create replaces any earlier local copy of the same name.
                inputFile = new FileStream(savePath, FileMode.Create, FileAccess.Write);
                byte[] outputData = new byte[1024];
                while (true)
                {
                    int read = stream.Read(outputData, 0, outputData.Length);
                    if (read == 0)
                        break;

                    inputFile.Write(outputData, 0, read);
                }

                isRetry = false;
            }
            catch (Exception e)
            {
                if (i == Settings.Default.RETRY_COUNT)
                {
                    isScaleSuccess = false;
                    LogMsg(9, setupDef, "ReceiveFile" + e.Message, para);
                    sts = 9;
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                    
                }

                if (inputFile != null)
                {
                    inputFile.Close();
                    inputFile.Dispose();
                    inputFile = null;
                }

                if (ftpRes != null)
                {
                    ftpRes.Close();
                    ftpRes = null;
                }

                if (ftpReq != null)
                    ftpReq = null;
            }

            return sts;
        }

        /// <summary>
        /// Removes the answer file with DELE; an error whose message contains 550 counts as the
        /// file already being absent and is logged as normal, while any other error fails with
        /// status 9.
        /// </summary>
        private int DeleteFile(SETUP_DEF setupDef, FtpOperatePara para, ref bool isScaleSuccess)
        {
            FTPOPERATION operation = FTPOPERATION.DELETE;
            int sts = 0;
            FtpWebRequest ftpReq = null;
            FtpWebResponse ftpRes = null;

            try
            {
                ftpReq = Credential(ftpReq, "DELE", setupDef, para.answerFileName);

                LogMsg(10, setupDef, ftpReq.RequestUri.ToString(), para, operation);

                ftpRes = (FtpWebResponse) ftpReq.GetResponse();
            }
            catch (Exception e)
            {
                if (e.Message.Contains("550") == false)
                {
                    isScaleSuccess = false;
                    LogMsg(9, setupDef, "DeleteFile:" + e.Message, para);
                    sts = 9;
                }
                else
                    LogMsg(10, setupDef, "Normal:" + para.answerFileName + " file is not exist on sclase.",
                        para, operation);
            }
            finally
            {
                if (ftpRes != null)
                {
                    ftpRes.Close();
                    ftpRes = null;
                }

                if (ftpReq != null)
                    ftpReq = null;
            }

            return sts;
        }

        /// <summary>
        /// Uses CONNECTION_TIMEOUT; only CheckAnswerFile passes its own ANSWERCHECK_TIMEOUT.
        /// </summary>
        private FtpWebRequest Credential(FtpWebRequest ftpReq, string method, SETUP_DEF setupDef,
            string filename)
        {
            return Credential(ftpReq, method, setupDef, filename, Settings.Default.CONNECTION_TIMEOUT);
        }

        /// <summary>
        /// Builds a new request on every call: the URI is FTP_FOLDER formatted with Ip and Port,
        /// plus the file name when one is given, set to binary, passive mode and the given timeout
        /// in milliseconds.
        /// </summary>
        private FtpWebRequest Credential(FtpWebRequest ftpReq, string method, SETUP_DEF setupDef,
            string filename, int timeOut)
        {
            ftpReq = (FtpWebRequest) WebRequest.Create(string.Format(Settings.Default.FTP_FOLDER, setupDef.Ip, setupDef.Port) +
                (string.IsNullOrEmpty(filename) ? string.Empty : filename));
            ftpReq.Credentials = new NetworkCredential(setupDef.User, setupDef.Password);
            ftpReq.Method = method;
            ftpReq.KeepAlive = true; // Single FTP connection
            ftpReq.UseBinary = true; // Always "true" for image files / "false" for Text files
            ftpReq.UsePassive = true; // FTP active or passive mode
            ftpReq.Proxy = null; // Seems to be necessary this reset for avoiding EPSV problem
            ftpReq.Timeout = timeOut;

            return ftpReq;
        }

        /// <summary>
        /// Sends PWD with KeepAlive false so FtpWebRequest closes the control connection once the
        /// reply arrives; a failure here is only logged with status 15.
        /// </summary>
        private void DisconnectFtp(SETUP_DEF setupDef, FtpOperatePara para)
        {
            FtpWebRequest ftpReq = null;
            try
            {
                ftpReq = Credential(ftpReq, "PWD", setupDef, null);
                ftpReq.KeepAlive = false;
                ftpReq.Method = "PWD";

                using (FtpWebResponse response = (FtpWebResponse) ftpReq.GetResponse())
                {
                    response?.Close();
                }
            }
            catch (Exception e)
            {
                // Status 15 writes its sentence unformatted, so the exception text passed here is
                // not part of the log line.
                LogMsg(15, setupDef, "DisconnectFtp:" + e.Message, para);
            }

            ftpReq = null;
        }

        /// <summary>
        /// The shorter LogMsg overloads fill in a newly constructed SETUP_DEF, a null message and
        /// FTPOPERATION.NONE where these are not given, and all end in the five-argument form.
        /// </summary>
        public void LogMsg(int sts, FtpOperatePara para)
        {
            LogMsg(sts, new SETUP_DEF(), para);
        }

        public void LogMsg(int sts, SETUP_DEF setupDef, FtpOperatePara para)
        {
            LogMsg(sts, setupDef, null, para);
        }

        public void LogMsg(int sts, string str, FtpOperatePara para)
        {
            LogMsg(sts, new SETUP_DEF(), str, para);
        }

        public void LogMsg(int sts, SETUP_DEF setupDef, string str, FtpOperatePara para)
        {
            LogMsg(sts, setupDef, str, para, FTPOPERATION.NONE);
        }

        /// <summary>
        /// Formats LOG_SENTENCE[sts] with arguments chosen by status code, then prints it to the
        /// console and appends it to a log file; codes not handled below produce an empty line.
        /// </summary>
        public void LogMsg(int sts, SETUP_DEF setupDef, string str, FtpOperatePara para, FTPOPERATION FtpOp)
        {
            string logStr = Settings.Default.LOG_SENTENCE[sts];
            string scaleName = "";
            string proccessType = string.Empty;
            string scaleNo = string.Empty;

            if (para.processType == Process.upload)
                proccessType = "additions";
            else if (para.processType == Process.delete)
                proccessType = "deletions";
            else if (para.processType == Process.download)
                proccessType = "download";

            // The scale number is shown only when present and not negative.
            if (!string.IsNullOrEmpty(setupDef.ScaleNo) && int.Parse(setupDef.ScaleNo) > -1)
                scaleNo = "ScaleNo=" + setupDef.ScaleNo;

            if (!string.IsNullOrEmpty(setupDef.ScaleName))
                scaleName = setupDef.ScaleName;

            switch (sts)
            {
                case 6:
                    logStr = string.Format(logStr,
                        Settings.Default.DATATYPE[(int) para.dataType],
                        scaleNo);
                    break;
                case 7:
                    logStr = string.Format(logStr, para.originalFileName);
                    break;
                case 9:
                    logStr = string.Format(logStr,
                        setupDef.Ip, setupDef.Port, "\r\n" + str, scaleName);
                    break;
                case 10:
                    string[] strDivitions = str.Split('/');
                    string successicng = string.Empty;

                    foreach (string strDivition in strDivitions)
                    {
                        if (strDivition == "ftp:")
                            successicng += strDivition + "//" + scaleName + "(";
                        else
                        {
                            if (new Regex("[0-9]+.[0-9]+.[0-9]+.[0-9]+").IsMatch(strDivition))
                                successicng += strDivition + ")/";
                            else
                                successicng += strDivition;
                        }
                    }

                    logStr = string.Format(logStr, FtpOp, successicng);
                    break;
                case 17:
                    logStr = string.Format(logStr, str);
                    break;
                case 15:
                    break;
                default:
                    logStr = string.Empty;
                    break;
            }

            try
            {
                // Each scale gets its own log file beside the executable, named
                // ScaleName(Ip)FtpLog.txt; in slpLinkMode all entries go to LOGFILENAME instead.
                string fileName = setupDef.ScaleName + "(" + setupDef.Ip + ")FtpLog.txt";
                string logPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\" + fileName;
                if(para.slpLinkMode)
                {
                    logPath = Settings.Default.LOGFILENAME;
                }

                // Opened in append mode; the normal log stamps each entry with the RFC1123 pattern
                // and adds a blank line, while the slpLinkMode log uses the general date pattern
                // on one line.
                using (StreamWriter sw = new StreamWriter(logPath, true, System.Text.Encoding.Default))
                {
                    Console.WriteLine(logStr);
                    if (!para.slpLinkMode)
                    {
                        sw.WriteLine(DateTime.Now.ToString("R") + " : " + logStr);
                        sw.WriteLine();
                    }
                    else
                        sw.WriteLine(DateTime.Now.ToString("G") + "  " + logStr);
                }
            }
            catch
            {
                // A failure to write the log is reported on the console only and is not thrown to
                // the caller.
                Console.WriteLine("Failed to create log files.");
                Console.WriteLine();
            }
        }
    }
}
