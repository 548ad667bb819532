/*
 * Serves one accepted TCP connection. It reads asynchronously into a 4096-byte buffer and gathers
 * the chunks in bytesReceived until the data holds more than two CR LF pairs. The finished block
 * then goes either to SlpUtils.ImportRecords, when the SLP DLLs are present, or to a per-scale
 * Tran.txt file, and the client gets a fixed-layout 26-byte reply. CommunicationLog hex-dumps
 * every received chunk and every reply to a per-scale CommsLog.txt. A timer started on the first
 * chunk of a block drops the partial block if it is not finished within BLOCK_RECEIVE_TIMEOUT
 * milliseconds. A zero-length read or any error in the read callback ends in Close, which tears
 * down the stream and socket and removes the handler from listClientHandler.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Reflection;
using System.Threading;

namespace DalleZo
{
    /// <summary>
    /// パーソナルデータベースドライバクラス
    /// </summary>
    public class ClientHandler
    {
        /// <summary>
        /// 受信データ保存バッファ
        /// </summary>
        private byte[] buffer = null;

        /// <summary>
        /// 応答送信時のデータ保存バッファ
        /// </summary>
        private byte[] sbuffer = null;

        /// <summary>
        /// 後方参照用データ格納リスト
        /// </summary>
        private List<byte> bytesReceived = null;

        /// <summary>
        /// 通信開始タイムアウト判定用のタイマデリー
        /// </summary>
        private TimerCallback timerDelegate = null;

        /// <summary>
        /// 通信開始タイムアウトの初回実行か否かを保存するフラグ
        /// </summary>
        private bool isNotFirst = false;

        /// <summary>
        /// 通信開始タイムアウト判定用のタイマ
        /// </summary>
        private System.Threading.Timer timer = null;

        /// <summary>
        /// Socketデータ読み書き用ネットワーク通信データクラス
        /// </summary>
        private NetworkStream networkStream = null;

        /// <summary>
        /// Socketデータ読み込み時に呼ばれるコールバックメソッド
        /// </summary>
        private AsyncCallback callBackRead = null;

        /// <summary>
        /// Socketデータ書き込み時に呼ばれるコールバックメソッド
        /// </summary>
        private AsyncCallback callBackWrite = null;


        /// <summary>
        /// Socket通信用オブジェクト
        /// </summary>
        public Socket socket = null;

        /// <summary>
        /// Lock object owned by this instance, so it only serializes ImportRecords calls made
        /// through this one handler, not calls across connections.
        /// </summary>
        private Object syncObject = new Object();

        /// <summary>
        /// コンストラクタ(デフォルト)
        /// </summary>
        public ClientHandler()
        {
        }

        /// <summary>
        /// コンストラクタ(SocketClient)
        /// </summary>
        /// <param name="socketForClient"></param>
        public ClientHandler(Socket socketForClient)
        {
            // Every log call and every output file name reads the remote address from this socket.
            socket = socketForClient;
            // Each BeginRead fills at most 4096 bytes, so a longer block arrives over several
            // callbacks and is joined in bytesReceived.
            buffer = new byte[4096];
            bytesReceived = new List<byte>();
            // Starts false so that the first TimeOut tick, which the timer fires at once, only
            // flips the flag to true.
            isNotFirst = false;

            // The stream wraps the socket for BeginRead and BeginWrite. Close disposes it and sets
            // it to null, and OnReadComplete checks for that null.
            networkStream = new NetworkStream(socketForClient);
            // The delegates are created once and reused for every read and write on this
            // connection.
            callBackRead = new AsyncCallback(OnReadComplete);
            callBackWrite = new AsyncCallback(OnWriteComplete);
        }

        /// <summary>
        /// データ読み込みの開始
        /// </summary>
        public void StartRead()
        {
            // Only the first read is issued here. OnReadComplete issues each next read itself, so
            // at most one read is outstanding at a time.
            try
            {
                //データ受信開始
                networkStream.BeginRead(buffer, 0, buffer.Length, callBackRead, null);
            }
            catch (Exception ex)
            {
                // A failure to start reading is logged with the client address, and no read is
                // scheduled.
                Utils.LogMsg(((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString(), Utils.LOGCLASS.Exception, string.Empty, ex);
            }
        }

        /// <summary>
        /// 受信したデータブロックに対する応答を送信する
        /// </summary>
        private void ReceiveData()
        {
            // レスポンスを新規に作る
            List<byte> sendData = new List<byte>();
            // The first 16 bytes of the reply are fixed values, the same for every block.
            sendData.Add((byte)0x20);
            sendData.Add((byte)0x03);
            sendData.Add((byte)0x22);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x1a);
            sendData.Add((byte)0x20);
            sendData.Add((byte)0x03);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x00);
            sendData.Add((byte)0x0a);
            try
            {
                // Bytes 16 and 17 of the received block are echoed at the same offsets. A block
                // shorter than 18 bytes throws here, the exception is logged and no reply is
                // written.
                sendData.Add(bytesReceived[16]);
                sendData.Add(bytesReceived[17]);
                // NGコード理由コード
                sendData.Add((byte)0x30);
                sendData.Add((byte)0x30);
                sendData.Add((byte)0x30);
                sendData.Add((byte)0x30);
                sendData.Add((byte)0x30);
                sendData.Add((byte)0x30);

                // The reply ends with CR LF, giving 16 + 2 + 6 + 2 = 26 bytes, which is the length
                // CommunicationLog treats as a sent entry.
                sendData.Add((byte)0x0d);
                sendData.Add((byte)0x0a);

                // The write completes in OnWriteComplete. The copy kept in sbuffer is what the
                // caller logs right after this method returns.
                networkStream.BeginWrite(sendData.ToArray(), 0, sendData.Count, callBackWrite, null);
                sbuffer = sendData.ToArray();
            }
            catch (Exception ex)
            {
                Utils.LogMsg(((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString(), Utils.LOGCLASS.Exception, string.Empty, ex);
            }
        }

        /// <summary>
        /// Socket通信のデータ受信完了時(Asynchronousメソッド)
        /// </summary>
        /// <param name="ar">非同期通信のインターフェイス</param>
        private void OnReadComplete(IAsyncResult ar)
        {
            try
            {
                // Close sets networkStream to null, so a callback that arrives after the
                // connection was closed stops here.
                if (networkStream == null)
                    return;

                // EndRead returns the number of bytes placed in buffer. Zero means the peer closed
                // its side, which the else branch handles by closing.
                int iRecv = networkStream.EndRead(ar);
                if (iRecv > 0)
                {
                    // The address is read again for each chunk. Through Utils.GetScaleName it
                    // gives the name used in log and output file names and, in SLP mode, the
                    // station number.
                    string ipAddr = ((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString();
                    string scaleName = Utils.GetScaleName(ipAddr);

                    //受信データログ記録
                    CommunicationLog(buffer, iRecv, scaleName);

                    // An empty list marks the first chunk of a new block, so the block timer is
                    // started only here.
                    if (bytesReceived.Count == 0)
                    {
                        isNotFirst = false;
                        // With dueTime 0 the timer ticks at once, and that tick only sets
                        // isNotFirst. The next tick, one BLOCK_RECEIVE_TIMEOUT period later,
                        // discards the block if it is still incomplete.
                        timerDelegate = new TimerCallback(this.TimeOut);
                        // 通信断線時タイムアウト設定にて連続送信を不可にさせる
                        timer = new Timer(timerDelegate, null, 0, (int)global::DalleZo.Properties.Settings.Default.BLOCK_RECEIVE_TIMEOUT);
                    }

                    // Only the iRecv bytes actually read are appended, because the rest of buffer
                    // may still hold bytes from an earlier read.
                    for (int i = 0; i < iRecv; i++)
                        bytesReceived.Add(buffer[i]);

                    // CR LF pairs are counted over the whole accumulated block each time, since
                    // one pair can be split across two reads.
                    int endcount = 0;

                    for (int i = 0; i < bytesReceived.Count; i++)
                        if (i < bytesReceived.Count - 1 && bytesReceived[i] == 0x0d && bytesReceived[i + 1] == 0x0a)
                            endcount++;

                    // A block counts as complete once more than two CR LF pairs are seen. For
                    // example, A CR LF B CR LF C CR LF gives 3 and is processed, while two pairs
                    // keep waiting for more data.
                    if (endcount > 2)
                    {
                        // The timer is stopped before processing so that its tick cannot clear
                        // bytesReceived while the block is in use.
                        if (timer != null)
                        {
                            timer.Dispose();
                            timer = null;
                        }

                        // SlpUtils.Enable checks for the SLP DLLs on every access. When they
                        // exist, the whole raw block goes to SLP and no Tran.txt is written.
                        if (SlpUtils.Enable)
                        {
                            // SLP連携ありの場合は、レシピは新規登録しかしない
                            // -1が返った場合は怪しい接続が来たって意味なので無視
                            int designation = -1;
                            // A name of the form Scale followed by a number gives the station
                            // number, e.g. "Scale12" gives 12. Any other name, or a non-numeric
                            // suffix such as "ScaleA", leaves -1.
                            if (scaleName.StartsWith("Scale"))
                            {
                                if (!int.TryParse(scaleName.Substring(5, scaleName.Length - 5), out designation))
                                {
                                    designation = -1;
                                }
                            }

                            lock (syncObject)
                            {
                                // The import result is not used here. A failure is logged inside
                                // ImportRecords, and the reply below is still sent.
                                SlpUtils.ImportRecords(bytesReceived, designation, ipAddr);
                            } // end lock
                        }
                        else
                        {
                            // DLLのパスが取れないなら通常版。従来通り動かす。
                            string folder = string.Empty;
                            // HeaderJudg also picks the output folder. The returned bytes omit the
                            // first line when the Tran.txt file already exists.
                            byte[] recvData = HeaderJudg(out folder, scaleName).ToArray();
                            // The block is decoded with Encoding.Default, the same encoding the
                            // writer below uses.
                            string line = System.Text.Encoding.Default.GetString(recvData);

                            //1レシピ全て受取ったらファイルに書込む
                            using (StreamWriter writer = new StreamWriter(folder + "\\" + scaleName + "(" + ((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString() + ")" + "Tran.txt", true, Encoding.Default))
                                writer.Write(line);
                        } // end slpチェック

                        // The reply must be built before bytesReceived is replaced below, because
                        // it copies bytes 16 and 17 from the current block.
                        ReceiveData();
                        //送信データログ記録
                        CommunicationLog(sbuffer, 26, scaleName);
                        //データ受信ログ記録
                        Utils.LogMsg(((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString(), Utils.LOGCLASS.Receive);

                        //後方参照用データ格納リストをクリア
                        bytesReceived = new List<byte>();
                    }

                    //更に受信データある場合はこの時点でに再受信
                    networkStream.BeginRead(buffer, 0, buffer.Length, callBackRead, null);
                }
                else
                    this.Close();
            }
            catch (Exception ex)
            {
                // Any failure while handling a chunk, including writing the output file, is logged
                // and ends the connection.
                Utils.LogMsg(((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString(), Utils.LOGCLASS.Exception, string.Empty, ex);
                this.Close();
            }
        }

        /// <summary>
        /// Socket通信のデータを送信完了時(Asynchronousメソッド)
        /// </summary>
        /// <param name="ar">非同期通信のインターフェイス</param>
        private void OnWriteComplete(IAsyncResult ar)
        {
            try
            {
                // EndWrite completes the reply started in ReceiveData. A failed send is only
                // logged and does not close the connection.
                networkStream.EndWrite(ar);
            }
            catch (Exception ex)
            {
                Utils.LogMsg(((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString(), Utils.LOGCLASS.Exception, string.Empty, ex);
            }
        }

        /// <summary>
        /// 通信開始タイムアウト判定
        /// </summary>
        /// <param name="o"></param>
        private void TimeOut(object o)
        {
            // The first tick, fired as soon as the timer is created, skips the cleanup. A later
            // tick drops the partial block and stops the timer.
            if (isNotFirst)
            {
                // Clearing empties the list, so the next chunk is seen as the start of a new block
                // and starts a fresh timer.
                if (bytesReceived != null)
                    bytesReceived.Clear();

                if (timer != null)
                    timer.Dispose();
            }

            isNotFirst = true;
        }

        /// <summary>
        /// 追加登録モードヘッダー判定
        /// </summary>
        /// <param name="directory">ファイル格納ディレクトリ</param>
        /// <returns></returns>
        private List<byte> HeaderJudg(out string directory, string scaleName)
        {
            //iR取込時のXML送信用
            List<byte> sendData = new List<byte>();

            //設定追加フラグ
            bool isNotHeader = true;
            //データ開始場所カウンタ
            int i = 0;
            // directory stays empty if reading or creating the configured folder throws.
            directory = string.Empty;

            //通常版
            try
            {
                // A configured OUTPUTFOLDER is used and is created when missing. Without the
                // setting, files go beside the running executable.
                if (!string.IsNullOrEmpty(global::DalleZo.Properties.Settings.Default.OUTPUTFOLDER))
                {
                    if (!System.IO.Directory.Exists(global::DalleZo.Properties.Settings.Default.OUTPUTFOLDER))
                        System.IO.Directory.CreateDirectory(global::DalleZo.Properties.Settings.Default.OUTPUTFOLDER);

                    directory = global::DalleZo.Properties.Settings.Default.OUTPUTFOLDER;
                }
                else
                    directory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            }
            catch (Exception ex)
            {
                Utils.LogMsg(((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString(), Utils.LOGCLASS.Exception, string.Empty, ex);
            }

            //追加登録モードのファイルがあれば上書きモードから変更
            if (File.Exists(directory + "\\" + scaleName + "(" + ((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString() + ")" + "Tran.txt"))
                isNotHeader = false;

            //データ先頭を判定
            for (i = 0; !isNotHeader && i < bytesReceived.Count - 1; i++)
            {
                // When the Tran.txt file already exists, the scan stops at the first CR LF and
                // data starts two bytes later, dropping the first line. For example, H CR LF D1 CR
                // LF yields D1 CR LF.
                if (bytesReceived[i] == 0x0d && bytesReceived[i + 1] == 0x0a)
                {
                    if (!isNotHeader)
                    {
                        i += 2;
                        break;
                    }

                    isNotHeader = true;
                }
            }

            // Copies from the chosen start to the end. When no file existed the scan loop never
            // ran and i is 0, so the first line is kept when the file is created.
            for (int j = i; j < bytesReceived.Count; j++)
                sendData.Add(bytesReceived[j]);

            return sendData;
        }

        /// <summary>
        /// 通信停止(デフォルト)
        /// </summary>
        private void Close()
        {
            // Delegates to the static overload so that internal and external callers share one
            // shutdown path.
            ClientHandler.Close(this);
        }

        /// <summary>
        /// 通信停止(指定オブジェクト)
        /// </summary>
        /// <param name="cl">ClientHandler Object</param>
        public static void Close(ClientHandler cl)
        {
            // The disconnect is logged first because the socket reference is cleared further down.
            Utils.LogMsg(((IPEndPoint)cl.socket.RemoteEndPoint).Address.ToString(), Utils.LOGCLASS.Disconnect);

            // Each resource is released and set to null. OnReadComplete tests networkStream for
            // null to ignore late callbacks.
            if (cl.networkStream != null)
            {
                cl.networkStream.Close();
                cl.networkStream.Dispose();
                cl.networkStream = null;
            }

            if (cl.socket != null)
            {
                // Shutdown on both directions before Close ends both sending and receiving on the
                // connection.
                cl.socket.Shutdown(SocketShutdown.Both);
                cl.socket.Close();
                cl.socket = null;
            }

            // Removes this handler from the shared listClientHandler list.
            DalleZo.listClientHandler.Remove(cl);
        }

        /// <summary>
        /// 通信のログを残す
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="len"></param>
        private void CommunicationLog(byte[] buf, int len, string scaleName)
        {
            // Rounds len up to whole 16-byte rows, used to pad the last hex row. For len 26 this
            // gives 26 + (16 - 10) = 32.
            int putLength = len + (16 - (len % 16));

            int idx = 0;
            StringBuilder sb = new StringBuilder();

            // With SLP the entry starts with a blank line and the general date/time format,
            // otherwise with the RFC1123 format. The label is chosen by length, 26 bytes being the
            // reply size.
            if (SlpUtils.Enable)
            {
                sb.AppendLine();
                sb.Append(DateTime.Now.ToString("G"));
                sb.Append("  " + (len == 26 ? "Send" : "Received") + " : " + len.ToString() + " Bytes");
            }
            else
            {
                sb.Append(System.DateTime.Now.ToString("R"));
                sb.Append(":" + (len == 26 ? "Send " : "Received ") + len.ToString() + " Bytes");
            }
            sb.Append("\r\n");

            // Each byte is written as two hex digits. After every 16th byte, a tab and the same 16
            // bytes as text follow, with CR and LF removed so the row stays on one line.
            for (idx = 0; idx < len; idx++)
            {
                sb.Append(buf[idx].ToString("X").PadLeft(2, '0'));
                sb.Append(" ");

                if (((idx + 1) % 16) == 0)
                {
                    sb.Append("\t");

                    string line = System.Text.Encoding.Default.GetString(buf, idx + 1 - 16, (16)).Replace("\r\n", string.Empty);

                    line = line.Replace("\r", string.Empty);
                    line = line.Replace("\n", string.Empty);

                    sb.Append(line);
                    sb.Append("\r\n");
                }
            }

            // Pads the last partial row with three spaces per missing byte so its text column
            // lines up. For len 26, six pads cover positions 26 to 31.
            for (int pad = idx; pad < putLength; pad++)
                sb.Append("   ");

            // Writes the text column for the last partial row. For len 26 that is the final 10
            // bytes, starting at index 16.
            if (idx != putLength)
            {
                sb.Append("\t");

                string line = System.Text.Encoding.Default.GetString(buf, idx - (len % 16), (len % 16)).Replace("\r\n", string.Empty);

                line = line.Replace("\r", string.Empty);
                line = line.Replace("\n", string.Empty);

                sb.Append(line);
                sb.Append("\r\n");
            }

            // 最後のCRLFを削除
            if (SlpUtils.Enable)
            {
                // In SLP mode the trailing CR LF is removed because WriteLine adds its own line
                // end.
                if (sb.ToString().EndsWith("\r\n"))
                {
                    sb.Remove(sb.Length - 2, 2);
                }
            }

            try
            {
                // The log goes next to the executable, or in SLP mode into the Logs folder one
                // level above it, where it is written as UTF-8. Otherwise it uses the default code
                // page. The file is opened in append mode for each entry.
                using (StreamWriter writer = new StreamWriter(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + (SlpUtils.Enable ? "\\..\\Logs" : "") + "\\" + scaleName + "(" + ((IPEndPoint)this.socket.RemoteEndPoint).Address.ToString() + ")" + "CommsLog.txt", true, SlpUtils.Enable ? System.Text.Encoding.UTF8 : System.Text.Encoding.Default))
                    writer.WriteLine(sb);
            }
            catch (Exception ex)
            {
                // A failure to write the log is recorded without the client address and never
                // reaches the caller.
                Utils.LogMsg(Utils.LOGCLASS.Exception, ex);
            }
        }
    }
}
