using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// One data table of the database (PLUs, messages, keyboards, images, ...), kept by the
	/// database server and edited by the screens through a System.Data DataTable. The columns come
	/// from the table's schema (SlpDbSchema); the first key column holds the record number.
	/// Screens read a copy with Get, change it, and write the changes back with Update; rows are
	/// read and written by column index with GetNumericValue, GetStringValue, SetValue and the like.
	/// </summary>
	public class SlpDbTable
	{
		#region Data

		/// <summary>The table id (an SlpDataTableId as int)</summary>
		public int m_nTableIdx;

		/// <summary>The columns of the table (SlpDbField), in column order</summary>
		public ArrayList m_aFields = new ArrayList();

		/// <summary>The database server keeping the table; null for a table with no storage</summary>
		public Teltavik.Slp.SlpDbServer.SlpDbServer slpDbServer;

		/// <summary>The empty table with the columns, key and record range of the schema</summary>
		private DataTable m_Template;

		/// <summary>The stored rows as last read from or written to the server</summary>
		private DataTable m_Table;

		/// <summary>Column of the record number</summary>
		private int m_nRecNoColumn;

		#endregion

		#region Construction

		/// <summary>
		/// Opens a table on the database server: builds its columns from the schema. The stored
		/// rows are read by each call that reads or writes them.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public SlpDbTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
		{
			slpDbServer = server;
			m_nTableIdx = (int)id;
			m_Template = SlpDbSchema.CreateTable(m_nTableIdx);
			m_nRecNoColumn = (int)m_Template.ExtendedProperties[SlpDbSchema.RecNoColumnProperty];
			foreach (DataColumn column in m_Template.Columns)
			{
				m_aFields.Add(new SlpDbField(column.ColumnName, column.Ordinal, column.MaxLength > 0 ? column.MaxLength : 0));
			}
		}

		#endregion

		#region Properties

		/// <summary>The session the table's changes are made in (the client's session on the server)</summary>
		public long SessionId { get; set; }

		/// <summary>Highest record number the table can hold</summary>
		public long MaxRecNo
		{
			get { return (long)m_Template.ExtendedProperties[SlpDbSchema.MaxRecNoProperty]; }
		}

		/// <summary>Lowest record number the table can hold</summary>
		public int MinRecNo
		{
			get { return (int)(long)m_Template.ExtendedProperties[SlpDbSchema.MinRecNoProperty]; }
		}

		#endregion

		#region Reading

		/// <summary>
		/// Reads every record of the table.
		/// </summary>
		/// <param name="table">A copy of the stored rows, sorted by the key</param>
		/// <returns>ERR_NONE, or the error that stopped the read</returns>
		public SlpErrCode Get(out DataTable table)
		{
			return Select(null, out table);
		}

		/// <summary>
		/// Reads the rows of one record (with a two-part key, every row of that record number).
		/// </summary>
		/// <param name="nRecNo">Record number</param>
		/// <param name="table">A copy of the rows found; empty when there is none</param>
		/// <returns>ERR_NONE, or the error that stopped the read</returns>
		public SlpErrCode Get(long nRecNo, out DataTable table)
		{
			return Get(nRecNo, nRecNo, out table);
		}

		/// <summary>
		/// Reads the records of a range of record numbers.
		/// </summary>
		/// <param name="nStartRecNo">First record number</param>
		/// <param name="nEndRecNo">Last record number</param>
		/// <param name="table">A copy of the rows found, sorted by the key</param>
		/// <returns>ERR_NONE, or the error that stopped the read</returns>
		public SlpErrCode Get(long nStartRecNo, long nEndRecNo, out DataTable table)
		{
			return Select(delegate(DataRow row)
			{
				long nRecNo = GetRecordNo(row);
				return nRecNo >= nStartRecNo && nRecNo <= nEndRecNo;
			}, out table);
		}

		/// <summary>
		/// Reads the records of a table keyed by text (an item code, for instance) whose key lies
		/// in a range, compared character by character.
		/// </summary>
		/// <param name="sStartKey">Lowest key</param>
		/// <param name="sEndKey">Highest key</param>
		/// <param name="table">A copy of the rows found, sorted by the key</param>
		/// <returns>ERR_NONE, or the error that stopped the read</returns>
		public SlpErrCode Get(string sStartKey, string sEndKey, out DataTable table)
		{
			return Select(delegate(DataRow row)
			{
				string sKey = Convert.ToString(Value(row, m_nRecNoColumn));
				return string.CompareOrdinal(sKey, sStartKey) >= 0 && string.CompareOrdinal(sKey, sEndKey) <= 0;
			}, out table);
		}

		/// <summary>
		/// Reads the rows belonging to one parent record: the rows whose record number (first key
		/// column) is nRecNo, for instance the keys of one keyboard or the zone prices of one PLU.
		/// </summary>
		/// <param name="nRecNo">Record number of the parent</param>
		/// <param name="table">A copy of the rows found; empty when there is none</param>
		/// <returns>ERR_NONE, or the error that stopped the read</returns>
		public SlpErrCode GetChildRows(long nRecNo, out DataTable table)
		{
			return Get(nRecNo, nRecNo, out table);
		}

		/// <summary>
		/// The definition of one column.
		/// </summary>
		/// <param name="nIdx">Column index</param>
		/// <returns>The field, or null when the table has no such column</returns>
		public SlpDbField GetField(int nIdx)
		{
			if (nIdx < 0 || nIdx >= m_aFields.Count)
			{
				return null;
			}
			return (SlpDbField)m_aFields[nIdx];
		}

		#endregion

		#region Writing

		/// <summary>
		/// Writes the changes made to a table read with Get: added and changed rows are stored
		/// under their key (replacing a stored row of the same key), deleted rows are removed.
		/// The table's changes are accepted afterwards.
		/// </summary>
		/// <param name="table">The changed table</param>
		/// <returns>ERR_NONE, or the error that stopped the write</returns>
		public SlpErrCode Update(DataTable table)
		{
			return ApplyChanges(table, KeyColumns(null), null);
		}

		/// <summary>
		/// As Update(table), with the rows told apart by the record number together with a second
		/// key column, for instance "ScaleId" in the trays kept per scale.
		/// </summary>
		/// <param name="table">The changed table</param>
		/// <param name="sKeyColumn">Name of the second key column</param>
		/// <returns>ERR_NONE, or the error that stopped the write</returns>
		public SlpErrCode Update(DataTable table, string sKeyColumn)
		{
			return ApplyChanges(table, KeyColumns(new string[] { sKeyColumn }), null);
		}

		/// <summary>
		/// As Update(table), for the rows whose two given columns hold the given values only; the
		/// rows are told apart by the record number and these two columns.
		/// </summary>
		/// <param name="table">The changed table</param>
		/// <param name="sColumn1">First column</param>
		/// <param name="nValue1">Value of the first column</param>
		/// <param name="sColumn2">Second column</param>
		/// <param name="nValue2">Value of the second column</param>
		/// <returns>ERR_NONE, or the error that stopped the write</returns>
		public SlpErrCode Update(DataTable table, string sColumn1, long nValue1, string sColumn2, long nValue2)
		{
			int[] aKeys = KeyColumns(new string[] { sColumn1, sColumn2 });
			int nCol1 = ColumnIndex(sColumn1);
			int nCol2 = ColumnIndex(sColumn2);
			if (nCol1 < 0 || nCol2 < 0)
			{
				return SlpErrCode.ERR_DB_ACCESS;
			}
			return ApplyChanges(table, aKeys, delegate(DataRow row)
			{
				return ToLong(row[nCol1]) == nValue1 && ToLong(row[nCol2]) == nValue2;
			});
		}

		/// <summary>
		/// Replaces the rows of one parent record by the rows of a table (deleted rows left out).
		/// </summary>
		/// <param name="nRecNo">Record number of the parent</param>
		/// <param name="table">The new rows</param>
		/// <returns>ERR_NONE, or the error that stopped the write</returns>
		public SlpErrCode UpdateChildRows(long nRecNo, DataTable table)
		{
			try
			{
				Load();
				RemoveRows(delegate(DataRow row) { return GetRecordNo(row) == nRecNo; });
				if (table != null)
				{
					int[] aKeys = KeyColumns(null);
					foreach (DataRow row in table.Rows)
					{
						if (row.RowState == DataRowState.Deleted)
						{
							continue;
						}
						DataRow newRow = m_Table.NewRow();
						CopyRowValues(newRow, row);
						if (aKeys != null)
						{
							RemoveRows(SameKey(newRow, aKeys));
						}
						m_Table.Rows.Add(newRow);
					}
					table.AcceptChanges();
				}
				return Save();
			}
			catch (Exception)
			{
				return SlpErrCode.ERR_DB_ACCESS;
			}
		}

		/// <summary>
		/// Deletes the rows of one record.
		/// </summary>
		/// <param name="nRecNo">Record number</param>
		/// <returns>ERR_NONE, or the error that stopped the delete</returns>
		public SlpErrCode Delete(long nRecNo)
		{
			return Delete(nRecNo, nRecNo);
		}

		/// <summary>
		/// Deletes the records of a range of record numbers.
		/// </summary>
		/// <param name="nStartRecNo">First record number</param>
		/// <param name="nEndRecNo">Last record number</param>
		/// <returns>ERR_NONE, or the error that stopped the delete</returns>
		public SlpErrCode Delete(long nStartRecNo, long nEndRecNo)
		{
			return DeleteWhere(delegate(DataRow row)
			{
				long nRecNo = GetRecordNo(row);
				return nRecNo >= nStartRecNo && nRecNo <= nEndRecNo;
			});
		}

		/// <summary>
		/// Deletes the row of a record whose given column holds the given value, for instance the
		/// tray of one scale ("ScaleId") or one line of an instruction ("RecordNo").
		/// </summary>
		/// <param name="nRecNo">Record number</param>
		/// <param name="nValue">Value of the column</param>
		/// <param name="sColumn">Column name</param>
		/// <returns>ERR_NONE, or the error that stopped the delete</returns>
		public SlpErrCode Delete(long nRecNo, long nValue, string sColumn)
		{
			int nCol = ColumnIndex(sColumn);
			if (nCol < 0)
			{
				return SlpErrCode.ERR_DB_ACCESS;
			}
			return DeleteWhere(delegate(DataRow row)
			{
				return GetRecordNo(row) == nRecNo && ToLong(row[nCol]) == nValue;
			});
		}

		/// <summary>
		/// Deletes the row of a record whose two given columns hold the given values.
		/// </summary>
		/// <param name="nRecNo">Record number</param>
		/// <param name="sColumn1">First column</param>
		/// <param name="nValue1">Value of the first column</param>
		/// <param name="sColumn2">Second column</param>
		/// <param name="nValue2">Value of the second column</param>
		/// <returns>ERR_NONE, or the error that stopped the delete</returns>
		public SlpErrCode Delete(long nRecNo, string sColumn1, long nValue1, string sColumn2, long nValue2)
		{
			int nCol1 = ColumnIndex(sColumn1);
			int nCol2 = ColumnIndex(sColumn2);
			if (nCol1 < 0 || nCol2 < 0)
			{
				return SlpErrCode.ERR_DB_ACCESS;
			}
			return DeleteWhere(delegate(DataRow row)
			{
				return GetRecordNo(row) == nRecNo && ToLong(row[nCol1]) == nValue1 && ToLong(row[nCol2]) == nValue2;
			});
		}

		/// <summary>
		/// Deletes every row of the table.
		/// </summary>
		/// <returns>ERR_NONE, or the error that stopped the delete</returns>
		public SlpErrCode DeleteAll()
		{
			return DeleteWhere(delegate(DataRow row) { return true; });
		}

		/// <summary>
		/// Deletes the rows of one parent record.
		/// </summary>
		/// <param name="nRecNo">Record number of the parent</param>
		/// <returns>ERR_NONE, or the error that stopped the delete</returns>
		public SlpErrCode DeleteChildRows(long nRecNo)
		{
			return Delete(nRecNo, nRecNo);
		}

		/// <summary>
		/// Deletes sales transactions: the rows whose record number is in the list.
		/// </summary>
		/// <param name="aRecNos">Record numbers (any integer type)</param>
		/// <returns>ERR_NONE, or the error that stopped the delete</returns>
		public SlpErrCode DeleteSTran(ArrayList aRecNos)
		{
			if (aRecNos == null || aRecNos.Count == 0)
			{
				return SlpErrCode.ERR_NONE;
			}
			Hashtable aWanted = new Hashtable();
			foreach (object recNo in aRecNos)
			{
				aWanted[ToLong(recNo)] = true;
			}
			return DeleteWhere(delegate(DataRow row) { return aWanted.ContainsKey(GetRecordNo(row)); });
		}

		#endregion

		#region Rows

		/// <summary>
		/// Fills a new row with the default values and the record number.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nRecNo">Record number</param>
		public void SetDefaults(DataRow row, long nRecNo)
		{
			SetDefaults(row, new long[] { nRecNo });
		}

		/// <summary>
		/// Fills a new row of a table with a two-part key with the default values and the key.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nRecNo">Record number (first key column)</param>
		/// <param name="nSubNo">Second key column</param>
		public void SetDefaults(DataRow row, long nRecNo, long nSubNo)
		{
			SetDefaults(row, new long[] { nRecNo, nSubNo });
		}

		/// <summary>
		/// Record number of a row (its first key column); 0 for no row.
		/// </summary>
		/// <param name="row">The row</param>
		/// <returns>The record number</returns>
		public long GetRecordNo(DataRow row)
		{
			if (row == null)
			{
				return 0;
			}
			return ToLong(Value(row, m_nRecNoColumn));
		}

		/// <summary>
		/// Key of a row of a table with a two-part key.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nSubNo">The second key column</param>
		/// <returns>The record number (first key column)</returns>
		public long GetRecordNo(DataRow row, out long nSubNo)
		{
			nSubNo = 0;
			int[] aKeys = KeyColumns(null);
			if (row != null && aKeys != null && aKeys.Length > 1)
			{
				nSubNo = ToLong(Value(row, aKeys[1]));
			}
			return GetRecordNo(row);
		}

		/// <summary>
		/// Copies every value of one row onto another.
		/// </summary>
		/// <param name="rowDst">Row written</param>
		/// <param name="rowSrc">Row read</param>
		public void CopyRowValues(DataRow rowDst, DataRow rowSrc)
		{
			CopyRowValuesExclSpecFields(rowDst, rowSrc, null);
		}

		/// <summary>
		/// Copies the values of one row onto another, all but the given columns.
		/// </summary>
		/// <param name="rowDst">Row written</param>
		/// <param name="rowSrc">Row read</param>
		/// <param name="aExclColumns">Indexes of the columns left as they are (int), or null</param>
		public void CopyRowValuesExclSpecFields(DataRow rowDst, DataRow rowSrc, ArrayList aExclColumns)
		{
			if (rowDst == null || rowSrc == null || object.ReferenceEquals(rowDst, rowSrc))
			{
				return;
			}
			int nCount = Math.Min(rowDst.Table.Columns.Count, rowSrc.Table.Columns.Count);
			for (int i = 0; i < nCount; i++)
			{
				if (aExclColumns != null && aExclColumns.Contains(i))
				{
					continue;
				}
				object value = Value(rowSrc, i);
				if (!SameValue(Value(rowDst, i), value))
				{
					rowDst[i] = (value is byte[]) ? ((byte[])value).Clone() : value;
				}
			}
		}

		/// <summary>
		/// Tells whether two rows hold different values.
		/// </summary>
		/// <param name="rowOld">One row</param>
		/// <param name="rowNew">The other row</param>
		/// <returns>True when a value differs (or only one of the rows is there)</returns>
		public bool IsRowModified(DataRow rowOld, DataRow rowNew)
		{
			if (rowOld == null || rowNew == null)
			{
				return !object.ReferenceEquals(rowOld, rowNew);
			}
			int nCount = Math.Min(rowOld.Table.Columns.Count, rowNew.Table.Columns.Count);
			for (int i = 0; i < nCount; i++)
			{
				if (!SameValue(Value(rowOld, i), Value(rowNew, i)))
				{
					return true;
				}
			}
			return rowOld.Table.Columns.Count != rowNew.Table.Columns.Count;
		}

		/// <summary>
		/// Tells whether the record of a row is active. A record is active unless the control
		/// flag of its table (the schema's "CtrlFlag" column) marks it inactive; a table with no
		/// control flag has active records only.
		/// </summary>
		/// <param name="row">The row</param>
		/// <returns>True when active</returns>
		public bool IsActive(DataRow row)
		{
			int nCol = ColumnIndex(SlpDbSchema.ControlFlagColumn);
			if (row == null || nCol < 0)
			{
				return true;
			}
			return Teltavik.Slp.SlpApp.PluTable.IsActive(GetNumericValue(row, nCol));
		}

		/// <summary>
		/// Writes the values of a row that changed to the event log, one line a column.
		/// </summary>
		/// <param name="log">The event log</param>
		/// <param name="rowOld">The row before the change (null for a new record)</param>
		/// <param name="rowNew">The row after the change</param>
		public void LogDetails(SlpEventLog log, DataRow rowOld, DataRow rowNew)
		{
			if (log == null || rowNew == null)
			{
				return;
			}
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("Table {0} record {1}", m_nTableIdx, GetRecordNo(rowNew));
			sb.Append(rowOld == null ? " added" : " changed");
			log.LogMessage(sb.ToString());
			foreach (SlpDbField field in m_aFields)
			{
				if (field.m_nColumnIdx >= rowNew.Table.Columns.Count)
				{
					continue;
				}
				object newValue = Value(rowNew, field.m_nColumnIdx);
				object oldValue = (rowOld != null && field.m_nColumnIdx < rowOld.Table.Columns.Count) ? Value(rowOld, field.m_nColumnIdx) : DBNull.Value;
				if (rowOld != null && SameValue(oldValue, newValue))
				{
					continue;
				}
				log.LogMessage(string.Format("  {0}: {1} -> {2}", field.m_sName, LogText(oldValue), LogText(newValue)));
			}
		}

		#endregion

		#region Values

		/// <summary>
		/// A value as int; 0 for no row, no column or no value.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nIdx">Column index</param>
		/// <returns>The value</returns>
		public int GetNumericValue(DataRow row, int nIdx)
		{
			return (int)ToLong(Value(row, nIdx));
		}

		/// <summary>
		/// A value as long; 0 for no row, no column or no value.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nIdx">Column index</param>
		/// <returns>The value</returns>
		public long GetLongValue(DataRow row, int nIdx)
		{
			return ToLong(Value(row, nIdx));
		}

		/// <summary>
		/// A value as text; "" for no row, no column or no value.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nIdx">Column index</param>
		/// <returns>The value</returns>
		public string GetStringValue(DataRow row, int nIdx)
		{
			object value = Value(row, nIdx);
			if (value == null || value is DBNull)
			{
				return "";
			}
			if (value is byte[])
			{
				return Encoding.Default.GetString((byte[])value);
			}
			return Convert.ToString(value);
		}

		/// <summary>
		/// A value as date and time; DateTime.MinValue for no row, no column or no value.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nIdx">Column index</param>
		/// <returns>The value</returns>
		public DateTime GetDateValue(DataRow row, int nIdx)
		{
			object value = Value(row, nIdx);
			if (value is DateTime)
			{
				return (DateTime)value;
			}
			DateTime dt;
			if (value is string && DateTime.TryParse((string)value, out dt))
			{
				return dt;
			}
			return DateTime.MinValue;
		}

		/// <summary>
		/// A binary value (an image, for instance); null for no row, no column or no value.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nIdx">Column index</param>
		/// <returns>The value</returns>
		public byte[] GetBinValue(DataRow row, int nIdx)
		{
			object value = Value(row, nIdx);
			if (value is byte[])
			{
				return (byte[])value;
			}
			if (value is string)
			{
				return Encoding.Default.GetBytes((string)value);
			}
			return null;
		}

		/// <summary>
		/// Sets a value, converted to the column's type; text longer than the column holds is cut.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="nIdx">Column index</param>
		/// <param name="value">The value (null: no value)</param>
		public void SetValue(DataRow row, int nIdx, object value)
		{
			if (row == null || nIdx < 0 || nIdx >= row.Table.Columns.Count)
			{
				return;
			}
			DataColumn column = row.Table.Columns[nIdx];
			row[nIdx] = ToColumnType(column, value);
		}

		/// <summary>
		/// A value of a PLU in a price zone: the zone's own value when aZoneValues holds one for
		/// the field and zone, otherwise the value of the row (the default, zone 0).
		/// </summary>
		/// <param name="row">The PLU row</param>
		/// <param name="aZoneValues">The zone values of the PLU (PriceZoneValue)</param>
		/// <param name="nFieldId">Field (column) id</param>
		/// <param name="nZone">Price zone (0: the default)</param>
		/// <returns>The value</returns>
		public int GetNumericZoneValue(DataRow row, ArrayList aZoneValues, int nFieldId, int nZone)
		{
			PriceZoneValue zoneValue = FindZoneValue(aZoneValues, nFieldId, nZone);
			if (zoneValue != null)
			{
				return zoneValue.nValue;
			}
			return GetNumericValue(row, nFieldId);
		}

		/// <summary>
		/// Sets a value of a PLU in a price zone: zone 0 sets the row's own value (the default);
		/// another zone sets or adds its entry in aZoneValues.
		/// </summary>
		/// <param name="row">The PLU row</param>
		/// <param name="aZoneValues">The zone values of the PLU (PriceZoneValue)</param>
		/// <param name="nFieldId">Field (column) id</param>
		/// <param name="nZone">Price zone (0: the default)</param>
		/// <param name="nValue">The value</param>
		public void SetZoneValue(DataRow row, ArrayList aZoneValues, int nFieldId, int nZone, int nValue)
		{
			if (nZone == 0 || aZoneValues == null)
			{
				SetValue(row, nFieldId, nValue);
				return;
			}
			PriceZoneValue zoneValue = FindZoneValue(aZoneValues, nFieldId, nZone);
			if (zoneValue != null)
			{
				zoneValue.nValue = nValue;
			}
			else
			{
				aZoneValues.Add(new PriceZoneValue(GetRecordNo(row), nZone, nFieldId, nValue));
			}
		}

		#endregion

		#region Implementation

		/// <summary>Tells whether a row belongs to a selection.</summary>
		private delegate bool RowTest(DataRow row);

		/// <summary>
		/// Reads the stored rows from the server into a table of the schema's columns. Stored
		/// columns are matched by name, so rows written under an older schema still load.
		/// </summary>
		private void Load()
		{
			DataTable table = m_Template.Clone();
			DataTable stored = (slpDbServer != null) ? slpDbServer.ReadTable(m_nTableIdx) : null;
			if (stored != null)
			{
				int[] aMap = new int[table.Columns.Count];
				for (int i = 0; i < aMap.Length; i++)
				{
					aMap[i] = stored.Columns.IndexOf(table.Columns[i].ColumnName);
				}
				int[] aKeys = KeyColumns(null);
				table.BeginLoadData();
				foreach (DataRow storedRow in stored.Rows)
				{
					if (storedRow.RowState == DataRowState.Deleted)
					{
						continue;
					}
					DataRow row = table.NewRow();
					SetDefaults(row, new long[0]);
					for (int i = 0; i < aMap.Length; i++)
					{
						if (aMap[i] >= 0)
						{
							row[i] = ToColumnType(table.Columns[i], storedRow[aMap[i]]);
						}
					}
					if (aKeys != null)
					{
						RemoveRows(table, SameKey(row, aKeys));
					}
					table.Rows.Add(row);
				}
				table.EndLoadData();
			}
			table.AcceptChanges();
			m_Table = table;
		}

		/// <summary>
		/// Writes the rows back to the server.
		/// </summary>
		private SlpErrCode Save()
		{
			m_Table.AcceptChanges();
			if (slpDbServer != null)
			{
				slpDbServer.WriteTable(m_nTableIdx, m_Table);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// A copy of the stored rows that pass a test (all rows for no test), sorted by the key.
		/// </summary>
		private SlpErrCode Select(RowTest test, out DataTable table)
		{
			table = null;
			try
			{
				Load();
				table = m_Table.Clone();
				List<DataRow> aRows = new List<DataRow>();
				foreach (DataRow row in m_Table.Rows)
				{
					if (row.RowState != DataRowState.Deleted && (test == null || test(row)))
					{
						aRows.Add(row);
					}
				}
				foreach (DataRow row in SortByKey(aRows))
				{
					table.ImportRow(row);
				}
				table.AcceptChanges();
				return SlpErrCode.ERR_NONE;
			}
			catch (Exception)
			{
				table = m_Template.Clone();
				return SlpErrCode.ERR_DB_ACCESS;
			}
		}

		/// <summary>
		/// Deletes the stored rows that pass a test and writes the table back.
		/// </summary>
		private SlpErrCode DeleteWhere(RowTest test)
		{
			try
			{
				Load();
				RemoveRows(test);
				return Save();
			}
			catch (Exception)
			{
				return SlpErrCode.ERR_DB_ACCESS;
			}
		}

		/// <summary>
		/// Writes the pending changes of a table (those of the rows passing a test, or all):
		/// deleted rows are removed, added and changed rows stored under their key.
		/// </summary>
		private SlpErrCode ApplyChanges(DataTable table, int[] aKeys, RowTest test)
		{
			if (table == null)
			{
				return SlpErrCode.ERR_NONE;
			}
			try
			{
				Load();
				ArrayList aDone = new ArrayList();
				m_Table.BeginLoadData();
				foreach (DataRow row in table.Rows)
				{
					DataRowState state = row.RowState;
					if (state == DataRowState.Unchanged || state == DataRowState.Detached)
					{
						continue;
					}
					DataRowVersion version = (state == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current;
					if (test != null && !TestVersion(test, row, version))
					{
						continue;
					}
					DataRow stored = null;
					if (state == DataRowState.Deleted || state == DataRowState.Modified)
					{
						// The stored row is found under the key the row had when it was read (in a
						// list, by all the values it had).
						stored = FindRow(SameKey(row, DataRowVersion.Original, aKeys));
					}
					if (state == DataRowState.Deleted)
					{
						if (stored != null)
						{
							m_Table.Rows.Remove(stored);
						}
					}
					else
					{
						if (aKeys != null)
						{
							// A row stored under the new key is replaced.
							RowTest sameKey = SameKey(row, DataRowVersion.Current, aKeys);
							DataRow keep = stored;
							RemoveRows(delegate(DataRow other) { return !object.ReferenceEquals(other, keep) && sameKey(other); });
						}
						if (stored == null)
						{
							stored = m_Table.NewRow();
							SetDefaults(stored, new long[0]);
							CopyRowValues(stored, row);
							m_Table.Rows.Add(stored);
						}
						else
						{
							CopyRowValues(stored, row);
						}
					}
					aDone.Add(row);
				}
				m_Table.EndLoadData();
				SlpErrCode err = Save();
				foreach (DataRow row in aDone)
				{
					row.AcceptChanges();
				}
				return err;
			}
			catch (Exception)
			{
				return SlpErrCode.ERR_DB_ACCESS;
			}
		}

		/// <summary>Runs a row test on one version of a row.</summary>
		private bool TestVersion(RowTest test, DataRow row, DataRowVersion version)
		{
			if (version == DataRowVersion.Current)
			{
				return test(row);
			}
			DataRow copy = row.Table.NewRow();
			for (int i = 0; i < row.Table.Columns.Count; i++)
			{
				copy[i] = row[i, version];
			}
			return test(copy);
		}

		/// <summary>Fills a row with the default values and the given leading key values.</summary>
		private void SetDefaults(DataRow row, long[] aKey)
		{
			if (row == null)
			{
				return;
			}
			foreach (DataColumn column in row.Table.Columns)
			{
				DataColumn schemaColumn = (column.Ordinal < m_Template.Columns.Count) ? m_Template.Columns[column.Ordinal] : column;
				object value = schemaColumn.DefaultValue;
				if (value == null || value is DBNull)
				{
					value = DefaultOf(schemaColumn.DataType);
				}
				row[column] = ToColumnType(column, value);
			}
			int[] aKeys = KeyColumns(null) ?? new int[] { m_nRecNoColumn };
			for (int i = 0; i < aKey.Length && i < aKeys.Length; i++)
			{
				if (aKeys[i] < row.Table.Columns.Count)
				{
					row[aKeys[i]] = ToColumnType(row.Table.Columns[aKeys[i]], aKey[i]);
				}
			}
		}

		/// <summary>The value a column of a type gets in a new row.</summary>
		private static object DefaultOf(Type type)
		{
			if (type == typeof(string))
			{
				return "";
			}
			if (type == typeof(DateTime))
			{
				return DateTime.Today;
			}
			if (type == typeof(byte[]))
			{
				return DBNull.Value;
			}
			return 0;
		}

		/// <summary>
		/// Column indexes of the key: the schema's key, or the record number and the named columns;
		/// null for a list (a table whose rows of one record have no key of their own).
		/// </summary>
		private int[] KeyColumns(string[] aNames)
		{
			ArrayList aKeys = new ArrayList();
			if (aNames == null)
			{
				if (m_Template.PrimaryKey.Length == 0)
				{
					return null;
				}
				foreach (DataColumn column in m_Template.PrimaryKey)
				{
					aKeys.Add(column.Ordinal);
				}
			}
			else
			{
				aKeys.Add(m_nRecNoColumn);
				foreach (string sName in aNames)
				{
					int nCol = ColumnIndex(sName);
					if (nCol >= 0 && !aKeys.Contains(nCol))
					{
						aKeys.Add(nCol);
					}
				}
			}
			return (int[])aKeys.ToArray(typeof(int));
		}

		/// <summary>Index of a column by name (case ignored); -1 when there is none.</summary>
		private int ColumnIndex(string sName)
		{
			if (string.IsNullOrEmpty(sName))
			{
				return -1;
			}
			return m_Template.Columns.IndexOf(sName);
		}

		/// <summary>A test for the stored rows with the same key as a row.</summary>
		private RowTest SameKey(DataRow row, int[] aKeys)
		{
			return SameKey(row, DataRowVersion.Current, aKeys);
		}

		/// <summary>A test for the stored rows with the same key as one version of a row.</summary>
		private RowTest SameKey(DataRow row, DataRowVersion version, int[] aKeys)
		{
			if (aKeys == null)
			{
				aKeys = new int[Math.Min(row.Table.Columns.Count, m_Template.Columns.Count)];
				for (int i = 0; i < aKeys.Length; i++)
				{
					aKeys[i] = i;
				}
			}
			object[] aValues = new object[aKeys.Length];
			for (int i = 0; i < aKeys.Length; i++)
			{
				aValues[i] = row.HasVersion(version) ? row[aKeys[i], version] : row[aKeys[i]];
			}
			return delegate(DataRow stored)
			{
				for (int i = 0; i < aKeys.Length; i++)
				{
					if (!SameValue(stored[aKeys[i]], aValues[i]))
					{
						return false;
					}
				}
				return true;
			};
		}

		/// <summary>The first stored row passing a test; null when there is none.</summary>
		private DataRow FindRow(RowTest test)
		{
			foreach (DataRow row in m_Table.Rows)
			{
				if (row.RowState != DataRowState.Deleted && test(row))
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Rows in the order of their key (a list's rows of one record keep their stored order).
		/// </summary>
		private List<DataRow> SortByKey(List<DataRow> aRows)
		{
			int[] aKeys = KeyColumns(null) ?? new int[] { m_nRecNoColumn };
			int[] aOrder = new int[aRows.Count];
			for (int i = 0; i < aOrder.Length; i++)
			{
				aOrder[i] = i;
			}
			Array.Sort(aOrder, delegate(int a, int b)
			{
				foreach (int nCol in aKeys)
				{
					int nResult = CompareValues(aRows[a][nCol], aRows[b][nCol]);
					if (nResult != 0)
					{
						return nResult;
					}
				}
				return a.CompareTo(b);
			});
			List<DataRow> aSorted = new List<DataRow>(aOrder.Length);
			foreach (int i in aOrder)
			{
				aSorted.Add(aRows[i]);
			}
			return aSorted;
		}

		/// <summary>Orders two values of a column: numbers by value, texts by their characters, none first.</summary>
		private static int CompareValues(object a, object b)
		{
			bool bNoA = a == null || a is DBNull;
			bool bNoB = b == null || b is DBNull;
			if (bNoA || bNoB)
			{
				return bNoB.CompareTo(bNoA);
			}
			if (IsNumber(a) && IsNumber(b))
			{
				return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
			}
			if (a is DateTime && b is DateTime)
			{
				return ((DateTime)a).CompareTo((DateTime)b);
			}
			return string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
		}

		/// <summary>Removes the stored rows passing a test.</summary>
		private void RemoveRows(RowTest test)
		{
			RemoveRows(m_Table, test);
		}

		/// <summary>Removes the rows of a table passing a test.</summary>
		private static void RemoveRows(DataTable table, RowTest test)
		{
			for (int i = table.Rows.Count - 1; i >= 0; i--)
			{
				DataRow row = table.Rows[i];
				if (row.RowState != DataRowState.Deleted && test(row))
				{
					table.Rows.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// PriceZoneValue of a field in a zone; null when there is none.
		/// </summary>
		private static PriceZoneValue FindZoneValue(ArrayList aZoneValues, int nFieldId, int nZone)
		{
			if (aZoneValues == null || nZone == 0)
			{
				return null;
			}
			foreach (object item in aZoneValues)
			{
				PriceZoneValue zoneValue = item as PriceZoneValue;
				if (zoneValue != null && zoneValue.nFieldId == nFieldId && zoneValue.nZone == nZone)
				{
					return zoneValue;
				}
			}
			return null;
		}

		/// <summary>A value of a row; a deleted row gives its original value, no row or column gives null.</summary>
		private static object Value(DataRow row, int nIdx)
		{
			if (row == null || nIdx < 0 || nIdx >= row.Table.Columns.Count)
			{
				return null;
			}
			if (row.RowState == DataRowState.Deleted)
			{
				return row[nIdx, DataRowVersion.Original];
			}
			try
			{
				return row[nIdx];
			}
			catch (VersionNotFoundException)
			{
				return null;
			}
		}

		/// <summary>A value as long; 0 when it is no number.</summary>
		private static long ToLong(object value)
		{
			if (value == null || value is DBNull)
			{
				return 0;
			}
			if (value is bool)
			{
				return (bool)value ? 1 : 0;
			}
			if (value is DateTime || value is byte[])
			{
				return 0;
			}
			if (value is string)
			{
				long n;
				decimal d;
				string s = ((string)value).Trim();
				if (long.TryParse(s, out n))
				{
					return n;
				}
				return decimal.TryParse(s, out d) ? (long)d : 0;
			}
			try
			{
				return Convert.ToInt64(value);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>Converts a value to the type of a column; text is cut to the column's length.</summary>
		private static object ToColumnType(DataColumn column, object value)
		{
			if (value == null || value is DBNull)
			{
				return DBNull.Value;
			}
			Type type = column.DataType;
			if (type == typeof(string))
			{
				string s = (value is byte[]) ? Encoding.Default.GetString((byte[])value) : Convert.ToString(value);
				if (column.MaxLength > 0 && s.Length > column.MaxLength)
				{
					s = s.Substring(0, column.MaxLength);
				}
				return s;
			}
			if (type == typeof(byte[]))
			{
				if (value is byte[])
				{
					return value;
				}
				return Encoding.Default.GetBytes(Convert.ToString(value));
			}
			if (type == typeof(DateTime))
			{
				if (value is DateTime)
				{
					return value;
				}
				DateTime dt;
				return DateTime.TryParse(Convert.ToString(value), out dt) ? (object)dt : DBNull.Value;
			}
			if (type == typeof(int))
			{
				return unchecked((int)ToLong(value));
			}
			if (type == typeof(long))
			{
				return ToLong(value);
			}
			return Convert.ChangeType(value, type);
		}

		/// <summary>Tells whether two values are the same (byte arrays by content).</summary>
		private static bool SameValue(object a, object b)
		{
			if (a == null)
			{
				a = DBNull.Value;
			}
			if (b == null)
			{
				b = DBNull.Value;
			}
			if (a is byte[] && b is byte[])
			{
				byte[] aa = (byte[])a;
				byte[] ab = (byte[])b;
				if (aa.Length != ab.Length)
				{
					return false;
				}
				for (int i = 0; i < aa.Length; i++)
				{
					if (aa[i] != ab[i])
					{
						return false;
					}
				}
				return true;
			}
			if (a.GetType() != b.GetType() && !(a is DBNull) && !(b is DBNull) && IsNumber(a) && IsNumber(b))
			{
				return Convert.ToDecimal(a) == Convert.ToDecimal(b);
			}
			return a.Equals(b);
		}

		/// <summary>Tells whether a value is a number.</summary>
		private static bool IsNumber(object value)
		{
			return value is int || value is long || value is short || value is byte || value is decimal
				|| value is uint || value is ushort || value is ulong || value is sbyte || value is double || value is float;
		}

		/// <summary>A value as the event log shows it.</summary>
		private static string LogText(object value)
		{
			if (value == null || value is DBNull)
			{
				return "";
			}
			if (value is byte[])
			{
				return "<" + ((byte[])value).Length.ToString() + " bytes>";
			}
			return Convert.ToString(value);
		}

		#endregion
	}
}
