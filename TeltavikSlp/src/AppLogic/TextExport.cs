using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Exports the table the export settings name (m_nExportData) to their file (m_sFilePath):
	/// in the standard format a title line of column names and one record a line, separated by
	/// tabs; in the XML format the table as XML with its schema. A sales transaction export takes
	/// only the transactions whose keys are in aKeyArray.
	/// </summary>
	public class TextExport
	{
		/// <summary>The client</summary>
		private readonly SlpClient m_SlpClient;

		/// <summary>The export settings</summary>
		private readonly SlpSetupExport m_ExportSettings;

		/// <summary>True when sales transactions are exported</summary>
		public bool bIsSalesTranExport = false;

		/// <summary>Keys of the sales transactions to export, each its record number first (null: all)</summary>
		public ArrayList aKeyArray = null;

		/// <summary>
		/// Makes the exporter.
		/// </summary>
		/// <param name="slpClient">The client</param>
		/// <param name="exportSettings">Export settings (file, table, format)</param>
		public TextExport(SlpClient slpClient, SlpSetupExport exportSettings)
		{
			m_SlpClient = slpClient;
			m_ExportSettings = exportSettings;
		}

		/// <summary>A field as text, quoted when it holds the tab, a quote or a line break.</summary>
		private static string FieldText(object value)
		{
			string s = (value == null || value == DBNull.Value) ? string.Empty : Convert.ToString(value);
			if (s.IndexOfAny(new char[] { '\t', '"', '\r', '\n' }) >= 0)
			{
				s = "\"" + s.Replace("\"", "\"\"") + "\"";
			}
			return s;
		}

		/// <summary>
		/// Writes the export file.
		/// </summary>
		/// <param name="progress">Progress display (not used: the export is quick)</param>
		/// <returns>ERR_NONE, or ERR_FILE_IO when the file can't be written</returns>
		public SlpErrCode DoExport(ExportProgressShow progress)
		{
			DataTable table;
			if (bIsSalesTranExport)
			{
				m_SlpClient.GetSTranTable(SlpSTranTableId.STRANS_HEADER).Get(out table);
			}
			else
			{
				m_SlpClient.GetTable((SlpDataTableId)m_ExportSettings.m_nExportData).Get(out table);
			}
			if (table == null)
			{
				table = new DataTable("Export");
			}
			if (bIsSalesTranExport && aKeyArray != null && table.Columns.Count > 0)
			{
				DataColumn key = SlpDbServer.SlpDbServer.KeyColumn(table);
				DataTable selected = table.Clone();
				foreach (DataRow row in table.Rows)
				{
					foreach (object k in aKeyArray)
					{
						if (Convert.ToString(((object[])k)[0]) == Convert.ToString(row[key]))
						{
							selected.ImportRow(row);
							break;
						}
					}
				}
				table = selected;
			}

			try
			{
				string sFile = m_ExportSettings.m_sFilePath;
				if (m_ExportSettings.m_TextFormat == TextFormat.XML)
				{
					if (string.IsNullOrEmpty(table.TableName))
					{
						table.TableName = "Export";
					}
					table.WriteXml(sFile, XmlWriteMode.WriteSchema);
					return SlpErrCode.ERR_NONE;
				}
				using (StreamWriter writer = new StreamWriter(sFile, false, Encoding.UTF8))
				{
					StringBuilder sb = new StringBuilder();
					foreach (DataColumn col in table.Columns)
					{
						sb.Append(sb.Length > 0 ? "\t" : string.Empty).Append(FieldText(col.ColumnName));
					}
					writer.WriteLine(sb.ToString());
					foreach (DataRow row in table.Rows)
					{
						if (row.RowState == DataRowState.Deleted)
						{
							continue;
						}
						sb.Length = 0;
						for (int i = 0; i < table.Columns.Count; i++)
						{
							sb.Append(i > 0 ? "\t" : string.Empty).Append(FieldText(row[i]));
						}
						writer.WriteLine(sb.ToString());
					}
				}
				return SlpErrCode.ERR_NONE;
			}
			catch (IOException e)
			{
				SlpClient.m_EventLog.LogException(e);
				return SlpErrCode.ERR_FILE_IO;
			}
			catch (UnauthorizedAccessException e)
			{
				SlpClient.m_EventLog.LogException(e);
				return SlpErrCode.ERR_FILE_IO;
			}
		}
	}
}
