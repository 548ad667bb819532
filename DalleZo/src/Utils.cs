/*
 * Provides static helpers for packed BCD and code page 932 (Shift-JIS) byte conversion, and writes
 * the service's log. Every LogMsg overload ends in the four-argument LogMsg. That method builds a
 * line from the LOGMSG templates in settings and appends it to LOG_FILENAME beside the executable,
 * or, when SlpUtils is enabled, hands off to LogMsgSlp, which writes another format into a Logs
 * folder. When an IP is given, the line also gets the scale name that GetScaleName finds, under
 * the same lock the setup reload takes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;

namespace DalleZo
{
    public sealed class Utils
    {
        /// <summary>
        /// Each value selects the LOGMSG template at its position, 0 to 10, in both writers.
        /// </summary>
        public enum LOGCLASS
        {
            LoadSetupFile,// -----[LoadSetupFile]
            Start,// -----[Start]
            Connect,// -----[Connect]
            Receive,// -----[Receive]
            Exception,// -----[Exception]
            Disconnect,// -----[Disconnect]
            End,// -----[End]
            Free,
            ErrorFree,
            ListenerStart,
            Port
        };


        /// <summary>
        /// The private constructor leaves only the static members usable.
        /// </summary>
        private Utils() { }
        #region byte->, ->byte
        /// <summary>
        /// Convert.ToInt32 throws OverflowException when the decoded value is beyond int range;
        /// five bytes of 0x99 give 9999999999.
        /// </summary>
        public static int ToInt(byte[] bcd)
        {
            return Convert.ToInt32(Utils.ToLong(bcd));
        }

        public static int ToInt(byte[] bcd, int pos, int size)
        {
            return Convert.ToInt32(Utils.ToLong(bcd, pos, size));
        }

        /// <summary>
        /// Reads packed BCD with the most significant byte first, two decimal digits per byte: the
        /// high nibble is the tens and the low nibble the units. For {0x12, 0x34} it gives 12, then
        /// 12*100+34 = 1234. An empty array gives 0, and nibbles above 9 are not checked.
        /// </summary>
        public static long ToLong(byte[] bcd)
        {
            long val = 0;
            foreach (byte bcdValue in bcd)
            {
                int upper = bcdValue >> 4;
                int lower = bcdValue & 0x0F;
                val = val * 100 + (upper * 10) + lower;
            }
            return val;
        }

        /// <summary>
        /// Decodes bcd[pos] through bcd[pos+size-1] the same way; a size of 0 gives 0.
        /// </summary>
        public static long ToLong(byte[] bcd, int pos, int size)
        {
            long val = 0;
            for (int i = 0; i <= size - 1; i++)
            {
                int upper = bcd[pos + i] >> 4;
                int lower = bcd[pos + i] & 0x0F;
                val = val * 100 + (upper * 10) + lower;
            }
            return val;
        }

        public static string ToStr(byte[] bcd)
        {
            String val = String.Empty;
            val = Encoding.GetEncoding(932).GetString(bcd);
            return val;
        }

        public static string ToStr(byte[] bcd, int pos, int size)
        {
            String val = String.Empty;
            byte[] bytStr = new byte[size];
            // ConstrainedCopy throws if pos+size runs past the end of bcd.
            System.Array.ConstrainedCopy(bcd, pos, bytStr, 0, size);
            val = Encoding.GetEncoding(932).GetString(bytStr);
            return val;
        }

        // -- Integer/Long値を指定バイト長のBytes型へ変換する
        public static byte[] ToBCD(int num, int byteCount) { return ToBCD<int>(num, byteCount); }
        public static byte[] ToBCD(long num, int byteCount) { return ToBCD<long>(num, byteCount); }
        /// <summary>
        /// Fills byteCount bytes from the right, two decimal digits per byte, and drops the digits
        /// that don't fit. For 1234 in 3 bytes, 34 goes to buffer[2] as 0x34, 12 to buffer[1] as
        /// 0x12 and 0 to buffer[0], giving {0x00,0x12,0x34}; with 1 byte only 0x34 remains. A
        /// negative number gives negative remainders, and Convert.ToByte then throws.
        /// </summary>
        private static byte[] ToBCD<T>(T num, int byteCount) where T : struct, IConvertible
        {
            long leftNum = Convert.ToInt64(num);
            byte[] buffer = new byte[byteCount];
            for (var byte_idx = 1; byte_idx <= byteCount; byte_idx++)
            {
                var surplus = leftNum % 100;
                var lower = surplus % 10;
                var upper = (surplus - lower) / 10;
                buffer[byteCount - byte_idx] = Convert.ToByte(upper * 16 + lower);
                leftNum = (leftNum - surplus) / 100;
            }
            return buffer;
        }
        /// <summary>
        /// Appends len as four big-endian bytes. Its hex digits are padded to an even count and
        /// preceded by zero bytes up to four. For 300, hex 12c becomes 012c, giving 00 00 01 2C.
        /// </summary>
        public static void GetByte(ref List<byte> bytes, int len)
        {
            string str = Convert.ToString(len, 16);
            if (str.Length % 2 == 1) str = str.PadLeft(str.Length + 1, '0');
            for (int i = 0; i < 4 - str.Length / 2; i++)
            {
                bytes.Add(0x00);
            }
            for (int i = 0; i < str.Length / 2; i++)
            {
                bytes.Add(Convert.ToByte(str.Substring(i * 2, 2), 16));
            }
        }


        #endregion


        /// <summary>
        /// The short overloads pass null or empty for the arguments they lack.
        /// </summary>
        public static void LogMsg(LOGCLASS log)
        {
            LogMsg(null, log);
        }

        public static void LogMsg(String ip, LOGCLASS log)
        {
            LogMsg(ip, log, String.Empty, null);
        }

        public static void LogMsg(LOGCLASS log, Exception ex)
        {
            LogMsg(null, log, String.Empty, ex);
        }

        public static void LogMsg(LOGCLASS log, String message)
        {
            LogMsg(null, log, message, null);
        }

        /// <summary>
        /// Returns the SCALE_NAME entry at the position whose SCALE_IP equals ip exactly; with
        /// SlpUtils enabled it returns "Scale" plus the SCALE_ID entry there. When several entries
        /// match the last one wins, and with no match the result is "Undefined". If a parallel list
        /// is shorter, the index throws; the exception is logged and the name found so far is
        /// returned.
        /// </summary>
        internal static string GetScaleName(String ip)
        {
            string ret = "Undefined";
            try
            {
                // The lists are read while no setup reload (DalleZo.ReadSetupFile) fills them.
                lock (Properties.Settings.Default)
                for (int i = 0; i < Properties.Settings.Default.SCALE_IP.Count; i++)
                {
                    // Logged with no ip, so this call doesn't come back into GetScaleName; the
                    // lock can be taken again on the same thread.
                    Utils.LogMsg(Utils.LOGCLASS.Free, Properties.Settings.Default.SCALE_IP[i]);

                    if (Properties.Settings.Default.SCALE_IP[i].Equals(ip))
                    {
                        if (SlpUtils.Enable)
                        {
                            ret = "Scale" + Properties.Settings.Default.SCALE_ID[i];
                        }
                        else
                        {
                            ret = Properties.Settings.Default.SCALE_NAME[i];
                        }
                        
                    }
                }
            }
            catch (Exception ex)
            {
                LogMsg(LOGCLASS.Exception, ex);
            }
            return ret;
        }
        /// <summary>
        /// Hands off to LogMsgSlp when SlpUtils is enabled. Otherwise it builds an RFC1123 ('R')
        /// timestamp, the template for log filled with message or ex.Message, and the scale name
        /// and ip when ip is given. It appends that line and a blank line to LOG_FILENAME beside
        /// the executable, opening the file on each call and swallowing any write failure.
        /// </summary>
        public static void LogMsg(String ip, LOGCLASS log, String message, Exception ex)
        {
            if (SlpUtils.Enable)
            {
                LogMsgSlp(ip, log, message, ex);
                return;
            }

            StringBuilder strb = new StringBuilder();
            strb.Append(System.DateTime.Now.ToString("R"));
            strb.Append(" : ");

            switch (log)
            {
                case LOGCLASS.LoadSetupFile: strb.Append(Properties.Settings.Default.LOGMSG[0]); break;
                case LOGCLASS.Start: strb.Append(Properties.Settings.Default.LOGMSG[1]); break;
                case LOGCLASS.Connect: strb.Append(Properties.Settings.Default.LOGMSG[2]); break;
                case LOGCLASS.Receive: strb.Append(Properties.Settings.Default.LOGMSG[3]); break;
                // The Exception templates read ex.Message, so Exception entries need a non-null
                // ex.
                case LOGCLASS.Exception: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[4], ex.Message)); break;
                case LOGCLASS.Disconnect: strb.Append(Properties.Settings.Default.LOGMSG[5]); break;
                case LOGCLASS.End: strb.Append(Properties.Settings.Default.LOGMSG[6]); break;
                case LOGCLASS.Free: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[7], message)); break;
                case LOGCLASS.ErrorFree: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[8], message)); break;
                case LOGCLASS.ListenerStart: strb.Append(Properties.Settings.Default.LOGMSG[9]); break;
                case LOGCLASS.Port: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[10], message)); break;
            };

            if (!string.IsNullOrEmpty(ip))
            {
                strb.Append(GetScaleName(ip));
                strb.Append("(");
                strb.Append(ip);
                strb.Append(")");
            }

            try
            {
                StreamWriter sw = new StreamWriter(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\" + Properties.Settings.Default.LOG_FILENAME, true, Encoding.Default);
                try
                {
                    sw.WriteLine(strb);
                    sw.WriteLine();
                }
                finally
                {
                    if (sw != null) sw.Dispose();
                }
            }
            catch { }

        }

        /// <summary>
        /// Like LogMsg, but with a general ('G') local timestamp, '|' and a level letter, a Start
        /// template that also receives message, and a trailing " [Indicator]". It writes UTF-8 with
        /// no blank line, to a Logs folder next to the executable's folder.
        /// </summary>
        public static void LogMsgSlp(String ip, LOGCLASS log, String message, Exception ex)
        {

            StringBuilder strb = new StringBuilder();
            strb.Append(System.DateTime.Now.ToString("G"));
            strb.Append("|" + GetLogTypeString(log) + " ");

            switch (log)
            {
                case LOGCLASS.LoadSetupFile: strb.Append(Properties.Settings.Default.LOGMSG[0]); break;
                case LOGCLASS.Start: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[1], message)); break;
                case LOGCLASS.Connect: strb.Append(Properties.Settings.Default.LOGMSG[2]); break;
                case LOGCLASS.Receive: strb.Append(Properties.Settings.Default.LOGMSG[3]); break;
                case LOGCLASS.Exception: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[4], ex.Message)); break;
                case LOGCLASS.Disconnect: strb.Append(Properties.Settings.Default.LOGMSG[5]); break;
                case LOGCLASS.End: strb.Append(Properties.Settings.Default.LOGMSG[6]); break;
                case LOGCLASS.Free: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[7], message)); break;
                case LOGCLASS.ErrorFree: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[8], message)); break;
                case LOGCLASS.ListenerStart: strb.Append(Properties.Settings.Default.LOGMSG[9]); break;
                case LOGCLASS.Port: strb.Append(String.Format(Properties.Settings.Default.LOGMSG[10], message)); break;
            };

            if (!string.IsNullOrEmpty(ip))
            {
                strb.Append(GetScaleName(ip));
                strb.Append("(");
                strb.Append(ip);
                strb.Append(")");
            }
            strb.Append(" [Indicator]");

            try
            {

                StreamWriter sw = new StreamWriter(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\..\\Logs" + "\\" + Properties.Settings.Default.LOG_FILENAME, true, Encoding.UTF8);
                try
                {
                    sw.WriteLine(strb);
                }
                finally
                {
                    if (sw != null) sw.Dispose();
                }
            }
            catch { }

        }

        /// <summary>
        /// Only Exception and ErrorFree are marked E; every other class is G.
        /// </summary>
        private static string GetLogTypeString(LOGCLASS log)
        {
            string ret = "G";
            switch (log)
            {
                case LOGCLASS.Exception: ret = "E"; break;
                case LOGCLASS.ErrorFree: ret = "E"; break;
            }
            return ret;
        }
    }
}
