using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// What the text and host importers share: reading a delimited text file into a data table. The
	/// file's first line holds the column titles and the lines after it one record each; the
	/// delimiter is the one the title line uses (tab, semicolon or comma). When the settings'
	/// format is XML, the file is the XML a text export writes instead (its columns the titles, its
	/// rows the records). A title names a column of the table (case does not matter); titles that
	/// name none are skipped. The table's key column must be among them. A record whose key is
	/// already stored is updated (unless only additions are asked for), a new one is added with the
	/// table's defaults in the columns the file leaves out; a line with a key or field that can't
	/// be read changes nothing, and the import ends with ERR_CHECK_FILE_CONTENT naming those lines'
	/// keys in m_sErrorMsg. Afterwards the records can be sent to the scales of the database open.
	/// </summary>
	public abstract class DelimitedTextImport
	{
		/// <summary>The client</summary>
		public SlpClient m_SlpClient;

		/// <summary>The import settings (the file in m_sFilePath)</summary>
		public SlpSetupImport m_ImportSettings;

		/// <summary>What went wrong, empty when nothing or when the error code says it all</summary>
		public string m_sErrorMsg = string.Empty;

		/// <summary>Keys of the records that could not be imported (text)</summary>
		protected readonly ArrayList m_aBadKeys = new ArrayList();

		/// <summary>
		/// The delimiter a title line uses: tab, semicolon or comma; '\0' when it has none.
		/// </summary>
		protected static char FindDelimiter(string sTitleLine)
		{
			if (sTitleLine == null)
			{
				return '\0';
			}
			foreach (char c in new char[] { '\t', ';', ',' })
			{
				if (sTitleLine.IndexOf(c) >= 0)
				{
					return c;
				}
			}
			return '\0';
		}

		/// <summary>
		/// Splits a line at a delimiter; a field in double quotes may hold the delimiter, and a
		/// doubled quote in it stands for one quote.
		/// </summary>
		protected static List<string> SplitLine(string sLine, char cDelim)
		{
			List<string> aFields = new List<string>();
			StringBuilder sb = new StringBuilder();
			bool bQuoted = false;
			for (int i = 0; i < sLine.Length; i++)
			{
				char c = sLine[i];
				if (bQuoted)
				{
					if (c == '"' && i + 1 < sLine.Length && sLine[i + 1] == '"')
					{
						sb.Append('"');
						i++;
					}
					else if (c == '"')
					{
						bQuoted = false;
					}
					else
					{
						sb.Append(c);
					}
				}
				else if (c == '"' && sb.Length == 0)
				{
					bQuoted = true;
				}
				else if (c == cDelim)
				{
					aFields.Add(sb.ToString());
					sb.Length = 0;
				}
				else
				{
					sb.Append(c);
				}
			}
			aFields.Add(sb.ToString());
			return aFields;
		}

		/// <summary>
		/// True when a file exists and its first line is a title line with a delimiter.
		/// </summary>
		protected static bool IsDelimitedFile(string sFilePathName)
		{
			if (string.IsNullOrEmpty(sFilePathName) || !File.Exists(sFilePathName))
			{
				return false;
			}
			using (StreamReader reader = new StreamReader(sFilePathName, Encoding.Default, true))
			{
				return FindDelimiter(reader.ReadLine()) != '\0';
			}
		}

		/// <summary>
		/// Reads the file of the import settings into a table.
		/// </summary>
		protected SlpErrCode ImportFile(SlpDataTableId nTableId, bool bAddOnly, bool bSend,
			out int nRequestId, out ArrayList aScaleList, out ArrayList aCmdList)
		{
			nRequestId = -1;
			aScaleList = new ArrayList();
			aCmdList = new ArrayList();
			string sFile = (m_ImportSettings == null) ? null : m_ImportSettings.m_sFilePath;
			if (string.IsNullOrEmpty(sFile) || !File.Exists(sFile))
			{
				m_sErrorMsg = "Import file not found: " + sFile;
				return SlpErrCode.ERR_FILE_IO;
			}
			string sTitleLine;
			string sBody;
			using (StreamReader reader = new StreamReader(sFile, Encoding.Default, true))
			{
				sTitleLine = reader.ReadLine();
				sBody = reader.ReadToEnd();
			}
			return ImportText(nTableId, sTitleLine, sBody, bAddOnly, bSend, out nRequestId, out aScaleList, out aCmdList);
		}

		/// <summary>
		/// Reads a title line and the data lines after it into a table.
		/// </summary>
		protected SlpErrCode ImportText(SlpDataTableId nTableId, string sTitleLine, string sBody, bool bAddOnly, bool bSend,
			out int nRequestId, out ArrayList aScaleList, out ArrayList aCmdList)
		{
			nRequestId = -1;
			aScaleList = new ArrayList();
			aCmdList = new ArrayList();
			m_sErrorMsg = string.Empty;
			m_aBadKeys.Clear();

			List<string> aTitles;
			List<List<string>> aLines = new List<List<string>>();
			if (m_ImportSettings != null && m_ImportSettings.m_TextFormat == TextFormat.XML)
			{
				// The XML a text export writes: the table (its schema passed over, so a value the
				// schema's type refuses is read as text and its line told as a bad one), a row a record
				DataSet set = new DataSet();
				try
				{
					set.ReadXml(new StringReader(sTitleLine + "\n" + sBody), XmlReadMode.InferSchema);
				}
				catch (XmlException e)
				{
					m_sErrorMsg = e.Message;
					return SlpErrCode.ERR_CHECK_FILE_CONTENT;
				}
				DataTable xml = set.Tables[0];
				aTitles = xml.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
				foreach (DataRow row in xml.Rows)
				{
					aLines.Add(row.ItemArray.Select(v => Convert.ToString(v)).ToList());
				}
			}
			else
			{
				char cDelim = FindDelimiter(sTitleLine);
				if (cDelim == '\0')
				{
					m_sErrorMsg = "Column titles delimiter not recognized";
					return SlpErrCode.ERR_CHECK_FILE_CONTENT;
				}
				aTitles = SplitLine(sTitleLine, cDelim);
				foreach (string sRawLine in sBody.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None))
				{
					if (sRawLine.Trim().Length > 0)
					{
						aLines.Add(SplitLine(sRawLine, cDelim));
					}
				}
			}

			// The table with its schema and stored rows
			SlpDbTable dbTable = m_SlpClient.GetTable(nTableId);
			DataTable table;
			dbTable.Get(out table);
			if (table == null || table.Columns.Count == 0)
			{
				m_sErrorMsg = "No columns known for table " + ((int)nTableId).ToString();
				return SlpErrCode.ERR_TABLE_DATA_INVALID;
			}
			DataColumn key = SlpDbServer.SlpDbServer.KeyColumn(table);

			// Columns of the titles
			DataColumn[] aColumns = new DataColumn[aTitles.Count];
			int nKeyIdx = -1;
			for (int i = 0; i < aTitles.Count; i++)
			{
				string sTitle = aTitles[i].Trim();
				foreach (DataColumn col in table.Columns)
				{
					if (string.Equals(col.ColumnName, sTitle, StringComparison.OrdinalIgnoreCase))
					{
						aColumns[i] = col;
						if (col == key)
						{
							nKeyIdx = i;
						}
						break;
					}
				}
			}
			if (nKeyIdx < 0)
			{
				m_sErrorMsg = "The key column " + key.ColumnName + " is not among the column titles";
				return SlpErrCode.ERR_CHECK_FILE_CONTENT;
			}

			long nMinKey = long.MaxValue;
			long nMaxKey = long.MinValue;
			int nImported = 0;
			foreach (List<string> aFields in aLines)
			{
				string sKey = (nKeyIdx < aFields.Count) ? aFields[nKeyIdx].Trim() : string.Empty;
				long nKey;
				if (!long.TryParse(sKey, out nKey))
				{
					m_aBadKeys.Add(sKey);
					continue;
				}
				List<DataRow> aFound = SlpDbServer.SlpDbServer.FindRows(table, nKey, nKey);
				DataRow row = (aFound.Count > 0) ? aFound[0] : null;
				if (row != null && bAddOnly)
				{
					continue;
				}
				bool bNew = (row == null);
				if (bNew)
				{
					row = table.NewRow();
					dbTable.SetDefaults(row, nKey);
				}
				try
				{
					// A line refused at a field leaves the stored record as it was
					row.BeginEdit();
					for (int i = 0; i < aColumns.Length && i < aFields.Count; i++)
					{
						if (aColumns[i] != null)
						{
							string sValue = aFields[i].Trim();
							row[aColumns[i]] = (sValue.Length == 0 && aColumns[i].DataType != typeof(string))
								? (object)DBNull.Value : Convert.ChangeType(sValue, aColumns[i].DataType);
						}
					}
					row.EndEdit();
					if (bNew)
					{
						table.Rows.Add(row);
						m_SlpClient.LogAddition(dbTable, nKey);
					}
					else
					{
						m_SlpClient.LogUpdate(dbTable, nKey);
					}
				}
				catch (Exception e)
				{
					if (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
					{
						row.CancelEdit();
						m_aBadKeys.Add(sKey);
						continue;
					}
					throw;
				}
				nImported++;
				nMinKey = Math.Min(nMinKey, nKey);
				nMaxKey = Math.Max(nMaxKey, nKey);
			}

			m_SlpClient.m_DbServer.WriteTable((int)nTableId, table);
			m_SlpClient.PluSummary = null;

			SlpErrCode nErr = SlpErrCode.ERR_NONE;
			if (bSend && nImported > 0)
			{
				ArrayList aCmds = new ArrayList();
				aCmds.Add(new SlpScaleCmd(SlpScaleOp.SERVERTOSCALE, (int)nTableId, nMinKey, nMaxKey));
				nErr = m_SlpClient.RequestScaleOp(null, aCmds, out nRequestId);
			}
			if (nErr == SlpErrCode.ERR_NONE && m_aBadKeys.Count > 0)
			{
				m_sErrorMsg = "Records not imported (bad lines): " + string.Join(", ", (string[])m_aBadKeys.ToArray(typeof(string)));
				nErr = SlpErrCode.ERR_CHECK_FILE_CONTENT;
			}
			return nErr;
		}
	}
}
