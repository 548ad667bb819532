// Stand-in for the SLP database server: the service the client tools talk to, which holds the
// data tables and the setup objects of the site, keeps the change log, and commands the scales
// (sends, deletes, reads, price changes, status). The real server isn't rebuilt here; this
// stand-in keeps everything in a data folder on this machine:
//   Tables\T<id>.xml        each data table (DataTable XML with its schema); a department
//                           database other than 0 keeps its own in Db<id>\Tables\T<id>.xml
//   Setup\S<id>.bin         each setup object (BinaryFormatter)
//   Scales\Scale<id>.log    one log a scale: every operation the stand-in "did" on it and the
//                           records it sent, so a run can show what reached the scales
//   Scales\Scale<id>\...    what the scale holds, laid out as a data folder of its own: the
//                           records it was sent (Tables), the setup (Setup), its errors (Logs)
//   Files\...               image files, the resource and menu files, backups
//   Logs\...                the server log, the totals log and the change log
// The scales are stood in for too: an operation on a scale is written to its log and counts as
// done at once; a scale keeps the records and the setup it is sent until they are deleted.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Teltavik.Slp.SlpDbServer
{
	/// <summary>
	/// The database server stand-in on one data folder.
	/// </summary>
	public class SlpDbServer
	{
		/// <summary>The operations of one request, kept so its status can be asked for.</summary>
		private class ScaleRequest
		{
			public int m_nId;
			public int m_nScales;
			public int m_nRecords;
			public bool m_bCancelled;
			public DateTime m_dtStart;
		}

		/// <summary>Locks on setup objects: "folder|type" to the session holding it.</summary>
		private static readonly Dictionary<string, int> m_aSetupLocks = new Dictionary<string, int>();

		/// <summary>Requests of all servers of this process, by id.</summary>
		private static readonly Dictionary<int, ScaleRequest> m_aRequests = new Dictionary<int, ScaleRequest>();

		/// <summary>Last session and request ids given out in this process.</summary>
		private static int m_nLastSessionId = 0;
		private static int m_nLastRequestId = 0;

		/// <summary>Guards the files of every data folder in this process.</summary>
		private static readonly object m_Sync = new object();

		/// <summary>The data folder of this server</summary>
		public readonly string m_sDataFolder;

		/// <summary>
		/// The server the client of this process connected to last (null before), for the parts
		/// that reach the server without a client at hand (production databases, scale FTP).
		/// </summary>
		public static SlpDbServer Connected = null;

		/// <summary>
		/// Opens the server on a data folder, creating its folders when they don't exist.
		/// </summary>
		/// <param name="sDataFolder">The data folder</param>
		public SlpDbServer(string sDataFolder)
		{
			if (string.IsNullOrEmpty(sDataFolder))
			{
				throw new ArgumentException("No data folder for the database server.", "sDataFolder");
			}
			m_sDataFolder = Path.GetFullPath(sDataFolder);
			Directory.CreateDirectory(TableFolder);
			Directory.CreateDirectory(SetupFolder);
			Directory.CreateDirectory(ScaleFolder);
			Directory.CreateDirectory(FileFolder);
			Directory.CreateDirectory(LogFolder);
		}

		/// <summary>Folder of the database open (null: database 0, the data folder itself)</summary>
		private string m_sDbFolder = null;

		/// <summary>Folder of the data tables of the database open</summary>
		public string TableFolder { get { return Path.Combine(m_sDbFolder ?? m_sDataFolder, "Tables"); } }

		/// <summary>
		/// Opens a database of the site: its tables are kept in the folder Db&lt;id&gt; of the data
		/// folder, those of database 0 in the data folder's own. The setup objects, scale logs,
		/// files and logs are the site's.
		/// </summary>
		/// <param name="nDbId">Database id</param>
		public void OpenDatabase(int nDbId)
		{
			lock (m_Sync)
			{
				m_sDbFolder = (nDbId == 0) ? null : Path.Combine(m_sDataFolder, "Db" + nDbId.ToString());
				Directory.CreateDirectory(TableFolder);
			}
		}

		/// <summary>Folder of the setup objects</summary>
		public string SetupFolder { get { return Path.Combine(m_sDataFolder, "Setup"); } }

		/// <summary>Folder of the scale logs</summary>
		public string ScaleFolder { get { return Path.Combine(m_sDataFolder, "Scales"); } }

		/// <summary>Folder of the server's files (images, backups, resource files)</summary>
		public string FileFolder { get { return Path.Combine(m_sDataFolder, "Files"); } }

		/// <summary>Folder of the server's logs</summary>
		public string LogFolder { get { return Path.Combine(m_sDataFolder, "Logs"); } }

		#region Sessions

		/// <summary>
		/// Opens a session for a client that logs in.
		/// </summary>
		/// <returns>The new session id</returns>
		public int OpenSession()
		{
			lock (m_Sync)
			{
				return ++m_nLastSessionId;
			}
		}

		/// <summary>
		/// Closes a session: the setup objects it holds locked are released.
		/// </summary>
		/// <param name="nSessionId">Session id</param>
		public void CloseSession(int nSessionId)
		{
			lock (m_Sync)
			{
				List<string> aKeys = new List<string>();
				foreach (KeyValuePair<string, int> pair in m_aSetupLocks)
				{
					if (pair.Value == nSessionId && pair.Key.StartsWith(m_sDataFolder + "|", StringComparison.Ordinal))
					{
						aKeys.Add(pair.Key);
					}
				}
				foreach (string sKey in aKeys)
				{
					m_aSetupLocks.Remove(sKey);
				}
			}
		}

		#endregion

		#region Tables

		/// <summary>File of a table</summary>
		private string TableFile(int nTableId)
		{
			return Path.Combine(TableFolder, "T" + nTableId.ToString() + ".xml");
		}

		/// <summary>
		/// Reads a stored table.
		/// </summary>
		/// <param name="nTableId">Table id</param>
		/// <returns>The stored rows with their schema, or null when none are stored yet</returns>
		public DataTable ReadTable(int nTableId)
		{
			lock (m_Sync)
			{
				string sFile = TableFile(nTableId);
				if (!File.Exists(sFile))
				{
					return null;
				}
				DataSet set = new DataSet();
				set.ReadXml(sFile, XmlReadMode.ReadSchema);
				if (set.Tables.Count == 0)
				{
					return null;
				}
				DataTable table = set.Tables[0];
				set.Tables.Remove(table);
				table.AcceptChanges();
				return table;
			}
		}

		/// <summary>
		/// Stores a table: its current rows (deleted rows left out) and its schema.
		/// </summary>
		/// <param name="nTableId">Table id</param>
		/// <param name="table">The table</param>
		public void WriteTable(int nTableId, DataTable table)
		{
			if (table == null)
			{
				throw new ArgumentNullException("table");
			}
			DataTable copy = table.Copy();
			copy.AcceptChanges();
			if (string.IsNullOrEmpty(copy.TableName))
			{
				copy.TableName = "T" + nTableId.ToString();
			}
			lock (m_Sync)
			{
				string sFile = TableFile(nTableId);
				string sTemp = sFile + ".tmp";
				copy.WriteXml(sTemp, XmlWriteMode.WriteSchema);
				ReplaceFile(sTemp, sFile);
			}
		}

		/// <summary>
		/// Removes a stored table (its rows go; the schema is rebuilt by the next reader).
		/// </summary>
		/// <param name="nTableId">Table id</param>
		public void DeleteTable(int nTableId)
		{
			lock (m_Sync)
			{
				string sFile = TableFile(nTableId);
				if (File.Exists(sFile))
				{
					File.Delete(sFile);
				}
			}
		}

		/// <summary>
		/// Finds the rows of a table whose key lies in a range. The key is the table's primary key
		/// when it has a one-column one, otherwise its first column.
		/// </summary>
		/// <param name="table">The table</param>
		/// <param name="nFrom">Lowest key</param>
		/// <param name="nTo">Highest key</param>
		/// <returns>The rows, in table order</returns>
		public static List<DataRow> FindRows(DataTable table, long nFrom, long nTo)
		{
			List<DataRow> aRows = new List<DataRow>();
			if (table == null || table.Columns.Count == 0)
			{
				return aRows;
			}
			DataColumn key = KeyColumn(table);
			foreach (DataRow row in table.Rows)
			{
				if (row.RowState == DataRowState.Deleted)
				{
					continue;
				}
				long nKey;
				if (long.TryParse(Convert.ToString(row[key]), out nKey) && nKey >= nFrom && nKey <= nTo)
				{
					aRows.Add(row);
				}
			}
			return aRows;
		}

		/// <summary>
		/// The key column of a table: its one-column primary key, otherwise its first column.
		/// </summary>
		public static DataColumn KeyColumn(DataTable table)
		{
			if (table.PrimaryKey != null && table.PrimaryKey.Length >= 1)
			{
				return table.PrimaryKey[0];
			}
			return table.Columns[0];
		}

		/// <summary>
		/// One record as text: column=value pairs separated by tabs.
		/// </summary>
		public static string RecordText(DataRow row)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataColumn col in row.Table.Columns)
			{
				if (sb.Length > 0)
				{
					sb.Append('\t');
				}
				object value = row[col];
				string sValue = (value is byte[]) ? ("<" + ((byte[])value).Length.ToString() + " bytes>") : Convert.ToString(value);
				sb.Append(col.ColumnName).Append('=').Append(sValue.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t"));
			}
			return sb.ToString();
		}

		#endregion

		#region Setup objects

		/// <summary>File of a setup object</summary>
		private string SetupFile(int nSetupType)
		{
			return Path.Combine(SetupFolder, "S" + nSetupType.ToString() + ".bin");
		}

		/// <summary>
		/// Reads a stored setup object.
		/// </summary>
		/// <param name="nSetupType">Setup type</param>
		/// <returns>The object, or null when none is stored yet</returns>
		public object ReadSetupObject(int nSetupType)
		{
			lock (m_Sync)
			{
				string sFile = SetupFile(nSetupType);
				if (!File.Exists(sFile))
				{
					return null;
				}
				using (FileStream fs = new FileStream(sFile, FileMode.Open, FileAccess.Read))
				{
					return new BinaryFormatter().Deserialize(fs);
				}
			}
		}

		/// <summary>
		/// Stores a setup object.
		/// </summary>
		/// <param name="nSetupType">Setup type</param>
		/// <param name="obj">The object (its class and all it holds [Serializable])</param>
		public void WriteSetupObject(int nSetupType, object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			lock (m_Sync)
			{
				string sFile = SetupFile(nSetupType);
				string sTemp = sFile + ".tmp";
				using (FileStream fs = new FileStream(sTemp, FileMode.Create, FileAccess.Write))
				{
					new BinaryFormatter().Serialize(fs, obj);
				}
				ReplaceFile(sTemp, sFile);
			}
		}

		/// <summary>
		/// Locks or releases a setup object for a session.
		/// </summary>
		/// <param name="nSetupType">Setup type</param>
		/// <param name="nSessionId">The session</param>
		/// <param name="bLock">True to lock, false to release</param>
		/// <returns>False when another session holds the lock</returns>
		public bool LockSetupObject(int nSetupType, int nSessionId, bool bLock)
		{
			string sKey = m_sDataFolder + "|" + nSetupType.ToString();
			lock (m_Sync)
			{
				int nHolder;
				bool bHeld = m_aSetupLocks.TryGetValue(sKey, out nHolder);
				if (bHeld && nHolder != nSessionId)
				{
					return false;
				}
				if (bLock)
				{
					m_aSetupLocks[sKey] = nSessionId;
				}
				else if (bHeld)
				{
					m_aSetupLocks.Remove(sKey);
				}
				return true;
			}
		}

		/// <summary>
		/// The session holding a setup object locked.
		/// </summary>
		/// <param name="nSetupType">Setup type</param>
		/// <returns>The session, 0 when nobody holds it</returns>
		public int LockHolder(int nSetupType)
		{
			lock (m_Sync)
			{
				int nHolder;
				return m_aSetupLocks.TryGetValue(m_sDataFolder + "|" + nSetupType.ToString(), out nHolder) ? nHolder : 0;
			}
		}

		#endregion

		#region Scales

		/// <summary>Log file of a scale</summary>
		public string ScaleLogFile(int nScaleId)
		{
			return Path.Combine(ScaleFolder, "Scale" + nScaleId.ToString() + ".log");
		}

		/// <summary>
		/// Starts a request on a number of scales.
		/// </summary>
		/// <param name="nScales">Number of scales it addresses</param>
		/// <returns>Request id</returns>
		public int NewRequest(int nScales)
		{
			lock (m_Sync)
			{
				ScaleRequest req = new ScaleRequest();
				req.m_nId = ++m_nLastRequestId;
				req.m_nScales = nScales;
				req.m_dtStart = DateTime.Now;
				m_aRequests[req.m_nId] = req;
				return req.m_nId;
			}
		}

		/// <summary>
		/// Does one operation on one scale: the stand-in for the scale writes it to the scale's
		/// log with the records it carries.
		/// </summary>
		/// <param name="nRequestId">Request id (0: none)</param>
		/// <param name="nScaleId">Scale id</param>
		/// <param name="sOperation">What was done (e.g. SEND, DELETE, REQUEST, PRICE_CHANGE)</param>
		/// <param name="sDetail">The table and range or the command</param>
		/// <param name="aRecords">The records sent, one text line each (may be null)</param>
		public void ScaleOperation(int nRequestId, int nScaleId, string sOperation, string sDetail, IList<string> aRecords)
		{
			lock (m_Sync)
			{
				using (StreamWriter writer = new StreamWriter(ScaleLogFile(nScaleId), true, Encoding.UTF8))
				{
					writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\trequest {3}\t{4} record(s)",
						DateTime.Now, sOperation, sDetail, nRequestId, (aRecords == null) ? 0 : aRecords.Count);
					if (aRecords != null)
					{
						foreach (string sRecord in aRecords)
						{
							writer.WriteLine("\t" + sRecord);
						}
					}
				}
				ScaleRequest req;
				if (m_aRequests.TryGetValue(nRequestId, out req) && aRecords != null)
				{
					req.m_nRecords += aRecords.Count;
				}
			}
		}

		/// <summary>
		/// Reads what a scale was sent (the lines of its log).
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		/// <returns>The lines, empty when nothing reached the scale</returns>
		public string[] ReadScaleLog(int nScaleId)
		{
			lock (m_Sync)
			{
				string sFile = ScaleLogFile(nScaleId);
				return File.Exists(sFile) ? File.ReadAllLines(sFile) : new string[0];
			}
		}

		/// <summary>
		/// Empties the log of a scale.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		public void ClearScaleLog(int nScaleId)
		{
			lock (m_Sync)
			{
				string sFile = ScaleLogFile(nScaleId);
				if (File.Exists(sFile))
				{
					File.Delete(sFile);
				}
			}
		}

		/// <summary>
		/// What a stand-in scale holds, kept as a data folder of its own (Scales\Scale&lt;id&gt;):
		/// its tables hold the records it was sent, its setup objects the setup, its log folder the
		/// errors it had.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		public SlpDbServer ScaleStandIn(int nScaleId)
		{
			return new SlpDbServer(this, nScaleId);
		}

		/// <summary>Opens the data folder of a stand-in scale (ScaleStandIn), with its tables and logs.</summary>
		private SlpDbServer(SlpDbServer server, int nScaleId)
		{
			m_sDataFolder = Path.Combine(server.ScaleFolder, "Scale" + nScaleId.ToString());
			Directory.CreateDirectory(TableFolder);
			Directory.CreateDirectory(LogFolder);
		}

		/// <summary>
		/// Puts rows into a table of the same columns in place of the rows of the same records (a
		/// record: the values of the primary key, or of the key column; a record of several rows is
		/// replaced whole).
		/// </summary>
		/// <param name="target">The table the rows go to</param>
		/// <param name="aRows">The rows</param>
		public static void PutRows(DataTable target, ICollection<DataRow> aRows)
		{
			HashSet<string> aKeys = new HashSet<string>();
			foreach (DataRow row in aRows)
			{
				aKeys.Add(RecordKey(row));
			}
			for (int i = target.Rows.Count - 1; i >= 0; i--)
			{
				if (aKeys.Contains(RecordKey(target.Rows[i])))
				{
					target.Rows.RemoveAt(i);
				}
			}
			foreach (DataRow row in aRows)
			{
				target.ImportRow(row);
			}
		}

		/// <summary>The record a row belongs to: the values of its table's primary key or key column.</summary>
		private static string RecordKey(DataRow row)
		{
			DataColumn[] aKey = (row.Table.PrimaryKey.Length > 0) ? row.Table.PrimaryKey : new DataColumn[] { KeyColumn(row.Table) };
			StringBuilder sb = new StringBuilder();
			foreach (DataColumn col in aKey)
			{
				sb.Append(Convert.ToString(row[col])).Append('\t');
			}
			return sb.ToString();
		}

		/// <summary>
		/// A scale keeps the setup objects it is sent: those stored now.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		public void KeepSetupOnScale(int nScaleId)
		{
			lock (m_Sync)
			{
				CopyFolder(SetupFolder, ScaleStandIn(nScaleId).SetupFolder);
			}
		}

		/// <summary>
		/// Takes the setup a scale holds back into the data folder.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		/// <returns>The number of setup objects taken</returns>
		public int ReceiveSetupFromScale(int nScaleId)
		{
			lock (m_Sync)
			{
				string sFrom = ScaleStandIn(nScaleId).SetupFolder;
				CopyFolder(sFrom, SetupFolder);
				return Directory.Exists(sFrom) ? Directory.GetFiles(sFrom).Length : 0;
			}
		}

		/// <summary>File of the errors a scale had</summary>
		private string ScaleErrorFile(int nScaleId)
		{
			return Path.Combine(ScaleStandIn(nScaleId).LogFolder, "Errors.log");
		}

		/// <summary>
		/// Records an error a scale had: a communication error, or one the scale reported.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		/// <param name="bComms">True for a communication error</param>
		/// <param name="nErrorId">Error id</param>
		/// <param name="nTableId">Table (or 200 + the operation) it happened on</param>
		/// <param name="sMessage">What happened</param>
		public void RecordScaleError(int nScaleId, bool bComms, int nErrorId, int nTableId, string sMessage)
		{
			lock (m_Sync)
			{
				File.AppendAllText(ScaleErrorFile(nScaleId), string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}\t{3}\t{4}",
					DateTime.Now, bComms ? "C" : "S", nErrorId, nTableId, sMessage.Replace("\r", " ").Replace("\n", " ").Replace("\t", " ")) + Environment.NewLine, Encoding.UTF8);
			}
		}

		/// <summary>
		/// The errors a scale had, one line each: time, C (communication) or S (scale), error id,
		/// table id and message, separated by tabs.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		public string[] ReadScaleErrors(int nScaleId)
		{
			lock (m_Sync)
			{
				string sFile = ScaleErrorFile(nScaleId);
				return File.Exists(sFile) ? File.ReadAllLines(sFile) : new string[0];
			}
		}

		/// <summary>
		/// Clears the errors of a scale.
		/// </summary>
		/// <param name="nScaleId">Scale id</param>
		/// <param name="bComms">Clear the communication errors</param>
		/// <param name="bScale">Clear the errors the scale reported</param>
		public void ClearScaleErrors(int nScaleId, bool bComms, bool bScale)
		{
			lock (m_Sync)
			{
				List<string> aKept = new List<string>();
				foreach (string sLine in ReadScaleErrors(nScaleId))
				{
					bool bIsComms = sLine.Split('\t')[1] == "C";
					if (bIsComms ? !bComms : !bScale)
					{
						aKept.Add(sLine);
					}
				}
				File.WriteAllLines(ScaleErrorFile(nScaleId), aKept.ToArray(), Encoding.UTF8);
			}
		}

		/// <summary>
		/// The status of a request. The stand-in's scales answer at once, so a known request is
		/// always finished.
		/// </summary>
		/// <param name="nRequestId">Request id</param>
		/// <param name="bKnown">False when there is no such request</param>
		/// <param name="bCancelled">True when it was cancelled</param>
		/// <param name="nScales">Scales it addressed</param>
		/// <param name="nRecords">Records sent</param>
		public void GetRequestStatus(int nRequestId, out bool bKnown, out bool bCancelled, out int nScales, out int nRecords)
		{
			lock (m_Sync)
			{
				ScaleRequest req;
				bKnown = m_aRequests.TryGetValue(nRequestId, out req);
				bCancelled = bKnown && req.m_bCancelled;
				nScales = bKnown ? req.m_nScales : 0;
				nRecords = bKnown ? req.m_nRecords : 0;
			}
		}

		/// <summary>
		/// Cancels a request.
		/// </summary>
		/// <param name="nRequestId">Request id</param>
		/// <returns>False when there is no such request</returns>
		public bool CancelRequest(int nRequestId)
		{
			lock (m_Sync)
			{
				ScaleRequest req;
				if (!m_aRequests.TryGetValue(nRequestId, out req))
				{
					return false;
				}
				req.m_bCancelled = true;
				return true;
			}
		}

		#endregion

		#region Files and logs

		/// <summary>
		/// Full path of a file kept by the server, below its file folder.
		/// </summary>
		/// <param name="sRelativePath">Path below the file folder</param>
		public string FilePath(string sRelativePath)
		{
			return Path.Combine(FileFolder, sRelativePath);
		}

		/// <summary>
		/// Adds a line to one of the server's logs.
		/// </summary>
		/// <param name="sLogName">Log name (file name in the log folder)</param>
		/// <param name="sLine">The line</param>
		public void AppendLog(string sLogName, string sLine)
		{
			lock (m_Sync)
			{
				File.AppendAllText(Path.Combine(LogFolder, sLogName),
					DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + sLine + Environment.NewLine, Encoding.UTF8);
			}
		}

		/// <summary>
		/// Copies the tables and setup objects of the data folder into a backup folder.
		/// </summary>
		/// <param name="sBackupFolder">Backup folder (created)</param>
		public void Backup(string sBackupFolder)
		{
			lock (m_Sync)
			{
				CopyFolder(TableFolder, Path.Combine(sBackupFolder, "Tables"));
				CopyFolder(SetupFolder, Path.Combine(sBackupFolder, "Setup"));
			}
		}

		/// <summary>
		/// Puts back the tables and setup objects of a backup folder made by Backup, as they were:
		/// those stored since are removed.
		/// </summary>
		/// <param name="sBackupFolder">Backup folder</param>
		/// <returns>False when the folder holds no backup</returns>
		public bool Restore(string sBackupFolder)
		{
			string sTables = Path.Combine(sBackupFolder, "Tables");
			string sSetup = Path.Combine(sBackupFolder, "Setup");
			if (!Directory.Exists(sTables) && !Directory.Exists(sSetup))
			{
				return false;
			}
			lock (m_Sync)
			{
				if (Directory.Exists(sTables))
				{
					ReplaceFolder(sTables, TableFolder);
				}
				if (Directory.Exists(sSetup))
				{
					ReplaceFolder(sSetup, SetupFolder);
				}
			}
			return true;
		}

		/// <summary>Puts a file just written under a temporary name in place of a stored one.</summary>
		private static void ReplaceFile(string sTemp, string sFile)
		{
			if (File.Exists(sFile))
			{
				File.Delete(sFile);
			}
			File.Move(sTemp, sFile);
		}

		/// <summary>Replaces the files of a folder by those of another.</summary>
		private static void ReplaceFolder(string sFrom, string sTo)
		{
			foreach (string sFile in Directory.GetFiles(sTo))
			{
				File.Delete(sFile);
			}
			CopyFolder(sFrom, sTo);
		}

		/// <summary>Copies the files of a folder into another.</summary>
		private static void CopyFolder(string sFrom, string sTo)
		{
			Directory.CreateDirectory(sTo);
			if (!Directory.Exists(sFrom))
			{
				return;
			}
			foreach (string sFile in Directory.GetFiles(sFrom))
			{
				File.Copy(sFile, Path.Combine(sTo, Path.GetFileName(sFile)), true);
			}
		}

		#endregion
	}
}
