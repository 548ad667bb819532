/*
 * Provides optional SLP integration, reached entirely through reflection. SLP counts as present
 * when SlpScripting.dll and SlpDbServer.dll both exist one folder above the entry assembly.
 * Initialize then loads them and caches a CommonApi instance plus instances of the types whose
 * named fields supply numeric codes. The public wrappers look up a method by name and parameter
 * types, invoke it on the cached CommonApi object, and on a false result log a message extended
 * with GetLastError. Initialize must run before the wrappers, since until then the cached fields
 * are null; a wrapper called earlier has its exception logged through LogException and returns
 * false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace DalleZo
{
    /// <summary>
    /// SLPにログインしたりするユーティリティクラス。
    /// </summary>
    public static class SlpUtils
    {
        /// <summary>
        /// SLPに接続するユーザー名
        /// </summary>
        public const string LOGIN_USER = "Indicator";

        /// <summary>
        /// SLPに接続するパスワード
        /// </summary>
        public const string LOGIN_PASS = "<password>";

        /// <summary>
        /// SLP連携が有効かどうかを返す
        /// </summary>
        public static bool Enable
        {
            // Nothing is cached: each read repeats the two File.Exists checks, and the path result
            // is discarded.
            get
            {
                DllPath path;
                return GetDllPath(out path);
            }
        } // end Enable

        /// <summary>
        /// The type loaded by Initialize, or null until Initialize has loaded the DLLs; the same
        /// holds for SlpProdTableId.
        /// </summary>
        static public System.Type SlpDataTableId
        {
            get { return m_typeSlpDataTableId; }
        }
        static public System.Type SlpProdTableId
        {
            get { return m_typeSlpProdTableId; }
        }

        #region SLPのDLLをアクセスするリフレクションの準備
        // SLPのDLLをアクセスするリフレクションのためのオブジェクト
        static private System.Type m_typeCommonApi = null;
        /// <summary>
        /// Each pair holds a type loaded from the SLP DLLs and an instance of it made with its
        /// parameterless constructor. The instances are the targets for the reflective field reads
        /// and method calls below.
        /// </summary>
        static private object m_objCommonApi = null;

        static private System.Type m_typeDataOpType = null;
        static private object m_objDataOpType = null;

        static private System.Type m_typeSlpDataTableId = null;
        static private object m_objSlpDataTableId = null;

        static private System.Type m_typeSlpProdTableId = null;
        static private object m_objSlpProdTableId = null;

        static private System.Type m_typeDescTextFormat = null;
        static private object m_objDescTextFormat = null;
        #endregion

        /// <summary>
        /// SLP連携の初期化を行う。
        /// SLP連携が無効の場合はなにもしない。
        /// </summary>
        public static void Initialize()
        {
            // Any failure to load an assembly, find a type or create an instance is logged. Fields
            // set before the failure keep their values and the rest stay null.
            try
            {
                DllPath path;
                bool bCanInit = GetDllPath(out path);

                // SLPのDLLが無い(通常ver)場合はなにもしない。
                if (bCanInit)
                {
                    // SlpScriptingの初期化
                    Assembly assembly = Assembly.LoadFrom(path.SlpScriptingPath);
                    // Assembly.GetType returns null for a missing type, and CreateInstance then
                    // throws, which the catch logs.
                    m_typeCommonApi = assembly.GetType("Teltavik.Slp.Scripting.CommonApi");
                    m_objCommonApi = Activator.CreateInstance(m_typeCommonApi);

                    // SlpDbServerの初期化
                    assembly = Assembly.LoadFrom(path.SlpDbServerPath);
                    // The four setup types come from SlpDbServer.dll. Their instances are only
                    // read for named field values in AddRecords.
                    m_typeDataOpType = assembly.GetType("Teltavik.Slp.Setup.DataOpType");
                    m_objDataOpType = Activator.CreateInstance(m_typeDataOpType);

                    m_typeSlpDataTableId = assembly.GetType("Teltavik.Slp.Setup.SlpDataTableId");
                    m_objSlpDataTableId = Activator.CreateInstance(m_typeSlpDataTableId);

                    m_typeSlpProdTableId = assembly.GetType("Teltavik.Slp.Setup.SlpProdTableId");
                    m_objSlpProdTableId = Activator.CreateInstance(m_typeSlpProdTableId);

                    m_typeDescTextFormat = assembly.GetType("Teltavik.Slp.Setup.DescTextFormat");
                    m_objDescTextFormat = Activator.CreateInstance(m_typeDescTextFormat);
                } // end if(true == bCanInit)
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        } // end Initialize()

        /// <summary>
        /// SLYのフォルダからSLPのDLLの場所を返す
        /// </summary>
        /// <param name="dllPath">SLPのDLLのパスが入る</param>
        /// <returns>取得できた場合true。SLPのバージョンが違ったりすればfalse</returns>
        private static bool GetDllPath(out DllPath dllPath)
        {
            // A new DllPath is always returned, filled with both candidate paths even when the
            // files are missing.
            dllPath = new DllPath();

            string sSlyPath = System.Reflection.Assembly.GetEntryAssembly().Location;
            // SLP is looked for in the parent of the folder holding the entry assembly; an
            // executable in X\Bin gives X\Bin\..\SlpScripting.dll.
            string sSlpPath = Path.GetDirectoryName(sSlyPath) + "\\..\\";

            dllPath.SlpScriptingPath = sSlpPath + "SlpScripting.dll";
            dllPath.SlpDbServerPath = sSlpPath + "SlpDbServer.dll";

            bool bResult = false;
            // Both DLLs must exist; one alone counts as no SLP.
            if ((File.Exists(dllPath.SlpScriptingPath)) && (File.Exists(dllPath.SlpDbServerPath)))
            {
                bResult = true;
            }
            
            return bResult;
        }

        /// <summary>
        /// 最後に発生したエラー文字列を返す。
        /// </summary>
        /// <returns>エラー文字列。取れなかった場合は空文字を返す</returns>
        public static string GetLastError()
        {
            string strRetValue = "";

            try
            {
                // Reads the LastError property by reflection. If Initialize has not loaded the
                // type, the exception is logged and an empty string is returned.
                PropertyInfo property = m_typeCommonApi.GetProperty("LastError");
                strRetValue = (string)property.GetValue(m_objCommonApi, null);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return strRetValue;
        }

        /// <summary>
        /// SLPにログインする。
        /// </summary>
        /// <param name="sUser">ログインユーザー名</param>
        /// <param name="sPassword">パスワード</param>
        /// <returns>ログインできたかどうか</returns>
        public static bool Login(string sUser, string sPassword)
        {
            bool bResult = false;
            try
	        {		
                // The overload taking two strings is selected explicitly, and the result of Invoke
                // is unboxed to bool.
                MethodInfo method = m_typeCommonApi.GetMethod("Login", 
                    new System.Type[] 
                    { typeof(string), typeof(string)} 
                    );
                bResult = (bool)(method.Invoke(m_objCommonApi,
                    new System.String[] 
                    { sUser, sPassword }
                    )
                );

                // On a refused login, the SLP error text is appended after " - " when one is
                // available.
                if (!bResult)
                {
                    // ログイン失敗
                    string msg = "Unable to login to SLP";
                    string err = SlpUtils.GetLastError();
                    if ("" != err)
                    {
                        msg = msg + " - " + err;
                    }

                    Utils.LogMsg(Utils.LOGCLASS.ErrorFree, msg);
                }
	        }
	        catch (Exception ex)
	        {
                LogException(ex);
	        }

            return bResult;
        } // end Login()

        /// <summary>
        /// データベースモニタの初期設定を取得する
        /// </summary>
        /// <param name="sSetting">初期設定が入る</param>
        /// <returns>取得できたらtrue</returns>
        public static bool GetSetting(out string sSetting)
        {
            // The out value stays empty unless the settings text is built without an exception.
            sSetting = string.Empty;
            // Starts true, so when SLP is not initialized the call still succeeds and returns only
            // the log file line.
            bool bResult = true;

            try
            {
                // ここで初期設定をつくる
                StringBuilder sbSetting = new StringBuilder();

                // m_typeCommonApi is null when Initialize was not run or failed; SLP is then not
                // asked.
                if (null != m_typeCommonApi)
                {
                    // SLPから取得
                    MethodInfo method = m_typeCommonApi.GetMethod("GetIzSocketServerSetting",
                        new System.Type[] 
                        { System.Type.GetType(typeof(string).ToString() + "&"), }
                    );

                    // The parameter type is by-ref string ("System.String&"), so Invoke writes the
                    // out value back into paramters[0], which is read once the call returns true.
                    object[] paramters = new object[1];
                    bResult = (bool)(method.Invoke(m_objCommonApi, paramters)
                    );

                    if (bResult)
                    {
                        sbSetting.AppendLine(paramters[0].ToString());
                    }
                    else
                    {
                        // 取得失敗
                        string msg = "Failed to get the settings from SLP";
                        string err = SlpUtils.GetLastError();
                        if ("" != err)
                        {
                            msg = msg + " - " + err;
                        }

                        Utils.LogMsg(Utils.LOGCLASS.ErrorFree, msg);

                    }
                }

                // This line is always appended, after the SLP settings when they were obtained.
                sbSetting.AppendLine("SocketLogFile=ServerLog.txt");

                sSetting = sbSetting.ToString();
            }
            catch (Exception ex)
            {
                LogException(ex);
                // Any exception turns the result into false and leaves sSetting empty.
                bResult = false;
            }

            return bResult;
        } // end GetSetting()

        /// <summary>
        /// 受信したバイト列をSLPに渡し、SLPにインポートさせる。
        /// </summary>
        /// <param name="bytesReceived">受信したバイト列</param>
        /// <param name="nScaleId">CC-Link局番(-1の場合は局番が取れんかったって意味ッス)</param>
        /// <param name="sIpAddress">接続してきたIpアドレス</param>
        /// <returns>処理に成功したらtrue</returns>
        public static bool ImportRecords(List<byte> bytesReceived, int nScaleId, string sIpAddress)
        {
            bool bResult = false;
            try
            {
                // ImportIzProdのオーバーロード解決
                MethodInfo method = m_typeCommonApi.GetMethod("ImportIzProd",
                    new System.Type[] {
                        typeof(byte[]),
                        typeof(int),
                        typeof(string)
                }
                );

                // The list is copied into a new byte array. nScaleId is -1 when the caller could
                // not derive a station number.
                object[] objParameters = new object[] {
                    bytesReceived.ToArray(),
                    nScaleId,
                    sIpAddress
                 };

                bResult = (bool)(method.Invoke(m_objCommonApi, objParameters));

                if (false == bResult)
                {
                    // SLPへのインポート失敗
                    string msg = "Failed to import production data into SLP";
                    string err = SlpUtils.GetLastError();
                    if ("" != err)
                    {
                        msg = msg + " - " + err;
                    }

                    Utils.LogMsg(Utils.LOGCLASS.ErrorFree, msg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return bResult;
        } // end ImportRecords

        /// <summary>
        /// 指定したデータ種類にレコードを追加する
        /// </summary>
        /// <param name="eTableType">追加レコードのテーブルの種別（通常/生産）</param>
        /// <param name="sImportDataType">追加レコードのデータ種類名</param>
        /// <param name="bSendToScales">レシピ追加ならデータをスケール転送がそうでないと転送しない</param>
        /// <param name="sColumnTitles">追加レコードの列名</param>
        /// <param name="sData">追加レコードのデータ</param>
        /// <returns></returns>
        public static bool AddRecords(TableType eTableType, string sImportDataType,bool bSendToScales, string sColumnTitles, string sData)
        {
            bool bResult = false;
            try
            {
                // SlyからAddRecordsを呼び出す
                int dataOport = (int)m_typeDataOpType.InvokeMember("Update", BindingFlags.GetField, null, m_objDataOpType, null);

                int dataTableId = 0;
                switch (eTableType)
                {
                    case TableType.Production:
                        // sImportDataType must name a field of the production id type, and its
                        // value is offset by 1000, e.g. a field value of 3 is passed as 1003. An
                        // unknown name throws, is logged, and the method returns false.
                        dataTableId = (int)m_typeSlpProdTableId.InvokeMember(sImportDataType, BindingFlags.GetField, null, m_objSlpProdTableId, null);
                        dataTableId += 1000;
                        break;
                    case TableType.Normal:
                    default:
                        // Normal, and any undefined TableType value, use the data table id type
                        // without an offset.
                        dataTableId = (int)m_typeSlpDataTableId.InvokeMember(sImportDataType, BindingFlags.GetField, null, m_objSlpDataTableId, null);
                        break ;
                }
                // The text format code is read from a fixed named field of the format type.
                int iFormat = (int)m_typeDescTextFormat.InvokeMember("TeltavikXML", BindingFlags.GetField, null, m_objDescTextFormat, null);

                // Selects the six-parameter AddRecordsEx overload; the argument array below must
                // follow the same order.
                MethodInfo method = m_typeCommonApi.GetMethod("AddRecordsEx",
                    new System.Type[] {
                        typeof(int),
                        typeof(int),
                        typeof(int),
                        typeof(bool),
                        typeof(string),
                        typeof(string)
                    }
                );

                object[] objParameters = new object[] {
                    dataOport, dataTableId, iFormat, bSendToScales, sColumnTitles, sData
                };

                bResult = (bool)(method.Invoke(m_objCommonApi, objParameters));
                if (false == bResult)
                {
                    // SLPへのインポート失敗
                    string msg = "Failed to import into SLP";
                    string err = SlpUtils.GetLastError();
                    if ("" != err)
                    {
                        msg = msg + " - " + err;
                    }

                    Utils.LogMsg(Utils.LOGCLASS.ErrorFree, msg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            return bResult;
        } // end AddRecords

        /// <summary>
        /// ワークインストラクションの生産個数をカウントアップする。
        /// </summary>
        /// <param name="nCode">ワークインストラクションのコード</param>
        /// <param name="nRecNo">レコード番号</param>
        /// <returns>成功ならtrue</returns>
        public static bool CountUpInstruction(int nCode, int nRecNo)
        {
            bool bResult = false;

            // A code or record number of zero is rejected without calling SLP, and the method
            // returns false.
            if ((0 == nCode) || (0 == nRecNo))
            {
                return bResult;
            }

            try
            {
                // CountUpIzInstructionのオーバーロード解決
                MethodInfo method = m_typeCommonApi.GetMethod("CountUpIzInstruction",
                    new System.Type[] {
                        typeof(int),
                        typeof(int)
                }
                );

                // Arguments are boxed in the order of the int, int overload selected above.
                object[] objParameters = new object[] {
                    nCode, nRecNo
                 };

                bResult = (bool)(method.Invoke(m_objCommonApi, objParameters));

                if (false == bResult)
                {
                    // SLPへのインポート失敗
                    string msg = "Failed to Count up Work Instruction production count on SLP";
                    string err = SlpUtils.GetLastError();
                    if ("" != err)
                    {
                        msg = msg + " - " + err;
                    }

                    Utils.LogMsg(Utils.LOGCLASS.ErrorFree, msg);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
    
            return bResult;
        } // end CountUpInstruction()

        /// <summary>
        /// 例外の内容をログに出す
        /// </summary>
        /// <param name="ex">ログに出ること</param>
        public static void LogException(Exception ex)
        {
            // Messages of the outer exception and every inner exception are joined with no
            // separator, then stack traces follow from innermost to outermost. For example, A
            // wrapping B gives "AB", then B's trace, then A's trace.
            Exception err = ex;
            StringBuilder sb = new StringBuilder(err.Message);

            List<Exception> exList = new List<Exception>();
            exList.Add(err);
            while (null != err.InnerException)
            {
                err = err.InnerException;
                sb.Append(err.Message);
                exList.Add(err);
            }

            sb.AppendLine();
            for (int i = exList.Count - 1; 0 <= i; --i)
            {
                sb.AppendLine(exList[i].StackTrace);
            }

            // The last AppendLine leaves a trailing CR LF, which is trimmed before logging.
            if (sb.ToString().EndsWith("\r\n"))
            {
                sb.Remove(sb.Length - 2, 2);
            }
            Utils.LogMsg(Utils.LOGCLASS.ErrorFree, sb.ToString());
        } // end LogException()

        /// <summary>
        /// SLPのDLLのパスを扱うクラス
        /// </summary>
        private class DllPath
        {
            /// <summary>
            /// SlpScriping.dllのフルパス
            /// </summary>
            public string SlpScriptingPath
            {
                get
                {
                    return m_sSlpScriptingPath;
                }
                set
                {
                    m_sSlpScriptingPath = value;
                }
            }
            /// <summary>
            /// Both paths start empty and are filled by GetDllPath.
            /// </summary>
            private string m_sSlpScriptingPath = string.Empty;

            /// <summary>
            /// SlpDbServer.dllのフルパス
            /// </summary>
            public string SlpDbServerPath
            {
                get
                {
                    return m_sSlpDbServerPath;
                }
                set
                {
                    m_sSlpDbServerPath = value;
                }
            }
            private string m_sSlpDbServerPath = string.Empty;
        }

        /// <summary>
        /// テーブルの種類を列挙します
        /// </summary>
        public enum TableType
        {
            /// <summary>
            /// 通常のテーブル
            /// </summary>
            Normal = 0,
            /// <summary>
            /// 生産テーブル
            /// </summary>
            Production,
        }

    } // end class SlpUtils
} // end namespace DalleZo
