/*
 * Runs a Windows service that listens on a TCP port and keeps one ClientHandler per remote IP
 * address. Main runs the service only if it can take a named mutex at once. OnStart loads the
 * scale setup and starts a listener thread. That thread accepts sockets, rereads the setup,
 * registers each client through addNewClient and then starts its reading. The setup text comes
 * from SlpUtils or from scalesetup.txt beside the executable, and its lines fill the scale lists,
 * log file name, output folder and port in Properties.Settings.Default. OnStop closes every
 * registered client, aborts the listener thread and stops the listener.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceProcess;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace DalleZo
{

    public class DalleZo : ServiceBase
    {
        /// <summary>
        /// Created and started on the listener thread; OnStop stops it and clears it after aborting
        /// threadServer.
        /// </summary>
        private TcpListener tcpListener = null;
        private Thread threadServer = null;
        /// <summary>
        /// Shared by the listener thread through addNewClient and by OnStop; it is created in the
        /// constructor, so it is null until an instance exists.
        /// </summary>
        public static List<ClientHandler> listClientHandler = null;

        public DalleZo()
        {
            this.ServiceName = "DalleZo";
            this.CanStop = true;
            this.CanPauseAndContinue = false;
            this.AutoLog = true;

            listClientHandler = new List<ClientHandler>();
        }

        /// <summary>
        /// Named after the executing assembly, so a second process of the same assembly finds it
        /// already held.
        /// </summary>
        private static Mutex _mutex = null;

        public static void Main()
        {
            _mutex = new Mutex(false, Assembly.GetExecutingAssembly().GetName().Name);
            //既に実行されているか
            bool acquired = _mutex.WaitOne(0, false);
            // WaitOne(0) returns at once, so when another process owns the mutex Main returns
            // without running the service.
            if (acquired)
            {
                // ServiceBase.Run blocks until the service has stopped; only then is the mutex
                // released below.
                ServiceBase.Run(new DalleZo());
            }

            if (_mutex != null && acquired)
                _mutex.ReleaseMutex();
        }

        /// <summary>
        /// Any failure here is logged and swallowed, so OnStart returns normally even if reading
        /// the setup or starting the thread fails.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            try
            {
                // The setup is read before logging, so the log lines below already use a
                // LOG_FILENAME taken from it.
                ReadSetupFile();
                Utils.LogMsg(Utils.LOGCLASS.Start, FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
                Utils.LogMsg(Utils.LOGCLASS.Free, "Location:" + Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

                // Listening runs on its own thread so that OnStart can return to the service
                // manager.
                threadServer = new Thread(new ThreadStart(ServerListen));
                threadServer.Start();
            }

            catch (Exception ex)
            {
                // The inner catch keeps a failure of the logger itself from escaping OnStart.
                try
                {
                    Utils.LogMsg(Utils.LOGCLASS.Exception, ex);
                }
                catch { }
            }
        }

        protected override void OnStop()
        {
            try
            {
                // Going from the end keeps the remaining indices valid even if a Close call
                // removes its own entry.
                for (int i = listClientHandler.Count - 1; i >= 0; i--)
                {
                    ClientHandler.Close(listClientHandler[i]);
                }
            }
            catch (Exception ex)
            {
                Utils.LogMsg(Utils.LOGCLASS.ErrorFree, "OnStop:" + ex.Message);
            }
            finally
            {
                // This runs even when closing a client throws, so the thread and the listener are
                // torn down and End is logged in every case.
                if (threadServer != null)
                {
                    threadServer.Abort();
                    threadServer = null;
                }

                if (tcpListener != null)
                {
                    tcpListener.Stop();
                    tcpListener = null;
                }

                Utils.LogMsg(Utils.LOGCLASS.End);
            }
        }

        /// <summary>
        /// Runs on threadServer. When SlpUtils is enabled, it first initializes and logs in, then
        /// rereads the setup now that the login has been made.
        /// </summary>
        private void ServerListen()
        {
            if (SlpUtils.Enable)
            {
                SlpUtils.Initialize();
                SlpUtils.Login("Indicator","Indicator");
                ReadSetupFile();
            }
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            IPAddress ip4Address = null;

            // This keeps the last IPv4 address that DNS returns. With no IPv4 address, ip4Address
            // stays null and the TcpListener constructor throws, which is logged and ends this thread.
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                    ip4Address = ip;
            }

            // The port comes from settings, so a SOCKETPORT line in the setup decides it; later
            // reloads don't move a listener that has already been created.
            Utils.LogMsg(Utils.LOGCLASS.Port, Properties.Settings.Default.PORT.ToString());

            try
            {
                tcpListener = new TcpListener(ip4Address, Properties.Settings.Default.PORT);
                tcpListener.Start();
                Utils.LogMsg(Utils.LOGCLASS.ListenerStart);

                // The loop has no exit of its own; it ends only when a call inside it throws,
                // which is logged and ends the thread.
                while (true)
                {
                    Socket newSocket = tcpListener.AcceptSocket();
                    // The setup is reread on every connection, so changed scale entries apply to
                    // the next client without a restart.
                    ReadSetupFile();
                    ClientHandler client = new ClientHandler(newSocket);
                    // Registration comes before StartRead, so an older handler from the same
                    // address has been closed before the new one begins reading.
                    addNewClient(client);
                    client.StartRead();
                }
            }
            catch (Exception ex)
            {
                Utils.LogMsg(Utils.LOGCLASS.ErrorFree, "ServerListen:" + ex.Message);
            }
        }

        /// <summary>
        /// Closes every registered handler whose remote IP address equals the new one's, with the
        /// port ignored. It then adds the new handler and logs Connect with that address, so
        /// reconnecting from a new source port replaces the old connection.
        /// </summary>
        public static void addNewClient(ClientHandler cl)
        {
            for (int i = 0; i < listClientHandler.Count; i++)
            {
                // The casts assume each RemoteEndPoint is an IPEndPoint, as it is for a TCP socket
                // over IP.
                if (((IPEndPoint)listClientHandler[i].socket.RemoteEndPoint).Address.Equals(((IPEndPoint)cl.socket.RemoteEndPoint).Address))
                {
                    ClientHandler.Close(listClientHandler[i]);
                }
            }
            listClientHandler.Add(cl);

            Utils.LogMsg(((IPEndPoint)cl.socket.RemoteEndPoint).Address.ToString(), Utils.LOGCLASS.Connect);
        }

        /// <summary>
        /// Loads the setup from SlpUtils when it is enabled, and otherwise from scalesetup.txt in
        /// the executable's folder. In both cases the lines go through ReadSetupFile(StreamReader).
        /// A failure is logged with the file path even in the SlpUtils case, and LoadSetupFile is
        /// logged whether or not reading succeeded.
        /// </summary>
        private void ReadSetupFile()
        {
            try
            {
                if (SlpUtils.Enable)
                {
                   
                    String strSettings = null;
                    SlpUtils.GetSetting(out strSettings);
           
                    // The returned text is turned back into UTF-8 bytes, and StreamReader then
                    // decodes them as UTF-8.
                    byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(strSettings);
                    using (MemoryStream stream = new MemoryStream(byteArray))
                    {
                        using (StreamReader sr = new StreamReader(stream))
                        {
                            lock (Properties.Settings.Default) ReadSetupFile(sr);
                        }
                    }

                }
                else
                {
                     // If the file can't be opened, the constructor throws before the lock is
                     // taken, so the previous scale lists stay in place and the outer catch logs
                     // the error.
                     StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\scalesetup.txt");
                    try
                    {
                        // Readers of the scale lists (Utils.GetScaleName) wait while they are filled.
                        lock (Properties.Settings.Default) ReadSetupFile(sr);
                    }
                    finally
                    {
                        if (sr != null) sr.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogMsg(Utils.LOGCLASS.ErrorFree, ex.Message + "/" + Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\scalesetup.txt");
            }
            Utils.LogMsg(Utils.LOGCLASS.LoadSetupFile);
        }

        /// <summary>
        /// Replaces all four scale lists with empty ones, then passes each nonempty line that
        /// doesn't start with ';' to StoreSetupData. A setup with no scale lines therefore leaves
        /// the lists empty, while the log file, folder and port keep their previous values. Callers
        /// hold the lock on Properties.Settings.Default.
        /// </summary>
        private void ReadSetupFile(StreamReader sr)
        {

            Properties.Settings.Default.SCALE_NAME = new System.Collections.Specialized.StringCollection();
            Properties.Settings.Default.SCALE_ID = new System.Collections.Specialized.StringCollection();
            Properties.Settings.Default.SCALE_NO = new System.Collections.Specialized.StringCollection();
            Properties.Settings.Default.SCALE_IP = new System.Collections.Specialized.StringCollection();

            while (!sr.EndOfStream)
            {
                String setupData = sr.ReadLine();
                if (!String.IsNullOrEmpty(setupData) && !setupData.Substring(0, 1).Equals(";")) StoreSetupData(setupData);
            }
        }

        /// <summary>
        /// Keys are matched anywhere in the line and case-insensitively, so one line can set
        /// several settings. Each key group has its own try, so a bad value for one key doesn't
        /// stop the others.
        /// </summary>
        private void StoreSetupData(String setupData)
        {
            String result = String.Empty;

            try
            {
                // A scale line holds comma-separated KEY=value tokens, for example
                // SCALENAME=A,SCALEID=3,SCALENO=1,IP=x. Each token that begins with a key appends
                // the text after its first '=' to the matching list, and a space before a key
                // keeps that token from matching. Utils.GetScaleName indexes the lists together,
                // so they stay aligned only if every scale line has all four tokens.
                if (setupData.ToUpper().IndexOf("SCALENAME") > -1)
                {
                    String[] tokens = setupData.Split(',');
                    for (int i = 0; i < tokens.Length; i++)
                    {
                        result = tokens[i];
                        if (result.ToUpper().IndexOf("SCALENAME=") == 0)
                        {
                            Properties.Settings.Default.SCALE_NAME.Add(result.Split('=')[1]);
                        }
                        if (result.ToUpper().IndexOf("SCALEID=") == 0)
                        {
                            Properties.Settings.Default.SCALE_ID.Add(result.Split('=')[1]);
                        }
                        if (result.ToUpper().IndexOf("SCALENO=") == 0)
                        {
                            Properties.Settings.Default.SCALE_NO.Add(result.Split('=')[1]);
                        }
                        if (result.ToUpper().IndexOf("IP=") == 0)
                        {
                            Properties.Settings.Default.SCALE_IP.Add(result.Split('=')[1]);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogMsg(Utils.LOGCLASS.Exception, ex);
            }

            try
            {
                // The value is the text between the first and second '='; SOCKETLOGFILE=dalle.log
                // sets LOG_FILENAME to dalle.log.
                if (setupData.ToUpper().IndexOf("SOCKETLOGFILE") > -1)
                {
                    if (setupData.Split('=').Length > 1)
                    {
                        Properties.Settings.Default.LOG_FILENAME = setupData.Split('=')[1];
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogMsg(Utils.LOGCLASS.Exception, ex);
            }

            try
            {
                if (setupData.ToUpper().IndexOf("SOCKETOUTPUTFOLDER") > -1)
                {
                    if (setupData.Split('=').Length > 1)
                    {
                        Properties.Settings.Default.OUTPUTFOLDER = setupData.Split('=')[1];
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogMsg(Utils.LOGCLASS.Exception, ex);
            }

            try
            {
                // A value that doesn't parse leaves portNum at 0, and 0 is stored. A value above
                // 65535 is replaced by 1 and logged. For example, SOCKETPORT=70000 stores 1 and
                // SOCKETPORT=abc stores 0.
                if (setupData.ToUpper().IndexOf("SOCKETPORT") > -1)
                {
                    if (setupData.Split('=').Length > 1)
                    {
                        int portNum;
                        int.TryParse(setupData.Split('=')[1], out portNum);
                        try
                        {
                            if (portNum > 65535)
                            {
                                portNum = 1;
                                Utils.LogMsg(Utils.LOGCLASS.ErrorFree, "Port number is incorrect.Please specify a value of 65535.");
                            }
                            Properties.Settings.Default.PORT = portNum;
                        }
                        catch
                        {
                            portNum = 1;
                            Utils.LogMsg(Utils.LOGCLASS.ErrorFree, "Port number is incorrect." + portNum.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.LogMsg(Utils.LOGCLASS.Exception, ex);
            }
        }
    }
}
