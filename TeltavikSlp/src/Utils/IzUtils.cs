using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Helpers of the indicator (IZ) screens: finding records by record number or by a key of
	/// several fields, stepping to the previous or next record, free record numbers, weight
	/// units, and copying tables between the server and the scales' own tables.
	/// </summary>
	public static class IzUtils
	{
		/// <summary>Direction of a step through the records</summary>
		public enum PrevNextMode
		{
			/// <summary>To the record before</summary>
			Prev,
			/// <summary>To the record after</summary>
			Next,
		}

		/// <summary>The screen a value is chosen for</summary>
		public enum IzSelectScene
		{
			/// <summary>Master data maintenance</summary>
			MasterMainte,
		}

		/// <summary>The kind of value chosen</summary>
		public enum IzSelectValueType
		{
			/// <summary>An item number</summary>
			ItemNo,
		}

		/// <summary>Kilograms in a pound</summary>
		private const decimal KG_PER_LB = 0.45359237M;

		#region Records by record number
		/// <summary>The record number of the row at an index of the list; -1 outside the list.</summary>
		public static long GetRecNo(SlpDbTable table, ArrayList aRows, int nIdx)
		{
			if (aRows == null || nIdx < 0 || nIdx >= aRows.Count)
			{
				return -1;
			}
			return table.GetRecordNo((DataRow)aRows[nIdx]);
		}

		/// <summary>The index in the list of the row with a record number; -1 when none has it.</summary>
		public static int GetIndex(SlpDbTable table, ArrayList aRows, long nRecNo)
		{
			if (aRows == null)
			{
				return -1;
			}
			for (int i = 0; i < aRows.Count; i++)
			{
				DataRow row = aRows[i] as DataRow;
				if (IsLive(row) && table.GetRecordNo(row) == nRecNo)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>The row of a table with a record number; null when none has it.</summary>
		public static DataRow GetOriginalRow(SlpDbTable table, DataTable dataTable, long nRecNo)
		{
			if (dataTable == null)
			{
				return null;
			}
			foreach (DataRow row in dataTable.Rows)
			{
				if (IsLive(row) && table.GetRecordNo(row) == nRecNo)
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// The record number before or after the current one among the rows (in number order);
		/// 0 when there is none.
		/// </summary>
		public static long GetPrevNextRecNo(PrevNextMode nMode, SlpDbTable table, ArrayList aRows, long nCurrentRecNo)
		{
			return Neighbour(nMode, GetRecNos(table, aRows), nCurrentRecNo);
		}

		/// <summary>
		/// True when the record can be edited: changing a stored record needs the update right,
		/// a new one the add right.
		/// </summary>
		public static bool IsDataEditSupported(SlpClient client, SlpDbTable table, DataTable dataTable, long nRecNo)
		{
			bool bExists = GetOriginalRow(table, dataTable, nRecNo) != null;
			return EditSupported(client, table, bExists);
		}

		/// <summary>
		/// True when the work row differs from the stored row of its record number (a row that is
		/// not stored yet counts as changed).
		/// </summary>
		public static bool IsModified(SlpDbTable table, DataTable dataTable, DataRow rowWork)
		{
			if (rowWork == null)
			{
				return false;
			}
			return IsModified(table, dataTable, rowWork, GetOriginalRow(table, dataTable, table.GetRecordNo(rowWork)));
		}

		/// <summary>True when the work row differs from the stored row (no stored row: changed).</summary>
		public static bool IsModified(SlpDbTable table, DataTable dataTable, DataRow rowWork, DataRow rowOriginal)
		{
			if (rowWork == null)
			{
				return false;
			}
			if (rowOriginal == null)
			{
				return true;
			}
			return table.IsRowModified(rowOriginal, rowWork);
		}

		/// <summary>
		/// The first record number from nStart to nMax that no row has; -1 when all are used.
		/// </summary>
		public static long FindUnusedRecordNo(SlpDbTable table, ArrayList aRows, long nStart, long nMax)
		{
			return FindUnusedRecordNo(GetRecNos(table, aRows), nStart, nMax);
		}

		/// <summary>
		/// The first number from nStart to nMax that is not in the list; -1 when all are used.
		/// </summary>
		public static long FindUnusedRecordNo(List<long> aUsed, long nStart, long nMax)
		{
			HashSet<long> used = new HashSet<long>(aUsed ?? new List<long>());
			for (long n = nStart; n <= nMax; n++)
			{
				if (!used.Contains(n))
				{
					return n;
				}
			}
			return -1;
		}
		#endregion

		#region Records by a key of several fields
		/// <summary>
		/// The index in the list of the row whose key fields hold the key values; -1 when none.
		/// </summary>
		public static int GetIndex(SlpDbTable table, ArrayList aRows, List<int> aKeyFields, List<long> aKeys)
		{
			if (aRows == null)
			{
				return -1;
			}
			for (int i = 0; i < aRows.Count; i++)
			{
				DataRow row = aRows[i] as DataRow;
				if (IsLive(row) && HasKey(table, row, aKeyFields, aKeys))
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The row of a table whose key (its primary key columns, in order) holds the values;
		/// null when none.
		/// </summary>
		public static DataRow GetOriginalRow(SlpDbTable table, DataTable dataTable, List<long> aKeys)
		{
			if (dataTable == null || aKeys == null)
			{
				return null;
			}
			List<int> aKeyFields = KeyFields(dataTable, aKeys.Count);
			foreach (DataRow row in dataTable.Rows)
			{
				if (IsLive(row) && HasKey(table, row, aKeyFields, aKeys))
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Steps through the rows that share the other key values: the value of key field
		/// aKeyFields[nStepKey] before or after the current one; 0 when there is none.
		/// </summary>
		/// <param name="nMode">Direction</param>
		/// <param name="table">The table</param>
		/// <param name="aRows">The rows</param>
		/// <param name="aKeyFields">The key fields</param>
		/// <param name="nStepKey">Index in aKeyFields of the field stepped through</param>
		/// <param name="aCurrentKeys">The current key values, one a key field</param>
		public static long GetPrevNextRecNo(PrevNextMode nMode, SlpDbTable table, ArrayList aRows, List<int> aKeyFields, int nStepKey, List<long> aCurrentKeys)
		{
			List<long> aValues = new List<long>();
			if (aRows != null && aKeyFields != null && aCurrentKeys != null && nStepKey >= 0 && nStepKey < aKeyFields.Count)
			{
				foreach (object oRow in aRows)
				{
					DataRow row = oRow as DataRow;
					if (!IsLive(row))
					{
						continue;
					}
					bool bSameGroup = true;
					for (int i = 0; i < aKeyFields.Count && i < aCurrentKeys.Count; i++)
					{
						if (i != nStepKey && table.GetLongValue(row, aKeyFields[i]) != aCurrentKeys[i])
						{
							bSameGroup = false;
							break;
						}
					}
					if (bSameGroup)
					{
						aValues.Add(table.GetLongValue(row, aKeyFields[nStepKey]));
					}
				}
			}
			long nCurrent = (aCurrentKeys != null && nStepKey >= 0 && nStepKey < aCurrentKeys.Count) ? aCurrentKeys[nStepKey] : 0;
			return Neighbour(nMode, aValues, nCurrent);
		}

		/// <summary>
		/// True when the record with the key can be edited (update right for a stored one, add
		/// right for a new one).
		/// </summary>
		public static bool IsDataEditSupported(SlpClient client, SlpDbTable table, DataTable dataTable, List<long> aKeys)
		{
			return EditSupported(client, table, GetOriginalRow(table, dataTable, aKeys) != null);
		}

		/// <summary>The values of a field in the rows, in row order.</summary>
		public static List<long> GetNumericListSpecField(SlpDbTable table, ArrayList aRows, int nField)
		{
			List<long> aValues = new List<long>();
			if (aRows != null)
			{
				foreach (object oRow in aRows)
				{
					DataRow row = oRow as DataRow;
					if (IsLive(row))
					{
						aValues.Add(table.GetLongValue(row, nField));
					}
				}
			}
			return aValues;
		}

		/// <summary>
		/// The rows of an instruction's data: those whose first field (the instruction code) is
		/// the call number.
		/// </summary>
		public static ArrayList GetFilteredDataByCallNo(DataTable dataTable, long nCallNo, SlpDataTableId nTableId, SlpClient client)
		{
			ArrayList aRows = new ArrayList();
			if (dataTable == null)
			{
				return aRows;
			}
			foreach (DataRow row in dataTable.Rows)
			{
				if (IsLive(row) && !(row[0] is DBNull) && Convert.ToInt64(row[0]) == nCallNo)
				{
					aRows.Add(row);
				}
			}
			return aRows;
		}
		#endregion

		#region Lists and choices
		/// <summary>
		/// Fills a combo box with key/text pairs: the texts are shown, SelectedValue is the key.
		/// </summary>
		public static void InitializeComboBoxDictionaryData(ComboBox combo, List<DictionaryEntry> aItems)
		{
			combo.DataSource = null;
			combo.DisplayMember = "Value";
			combo.ValueMember = "Key";
			combo.DataSource = aItems;
		}

		/// <summary>The key of a text in a dictionary; false when no entry has the text.</summary>
		public static bool GetKeyByValue(Dictionary<int, string> aDictionary, string sValue, out int nKey)
		{
			nKey = -1;
			if (aDictionary == null)
			{
				return false;
			}
			foreach (KeyValuePair<int, string> entry in aDictionary)
			{
				if (entry.Value == sValue)
				{
					nKey = entry.Key;
					return true;
				}
			}
			return false;
		}

		/// <summary>The weight units a tare can be entered in (none, grams, kilograms, pounds).</summary>
		public static object[] GetSymbolItems()
		{
			return new object[] { "", "g", "kg", "lb" };
		}

		/// <summary>True when the indicator item exists.</summary>
		public static bool IsExistItem(SlpClient client, int nItemNo)
		{
			if (client == null || client.IzItemSummary == null)
			{
				return false;
			}
			foreach (object item in client.IzItemSummary)
			{
				IzItemSummary summary = item as IzItemSummary;
				if (summary != null && summary.m_nItemNo == nItemNo)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Lets the user choose a value from its list (the indicator items, for an item number)
		/// and puts the choice into the entry box: the control itself when it has a NumValue,
		/// else the control before it (the box a browse button belongs to).
		/// </summary>
		/// <remarks>
		/// The item list is a screen of the indicator tools; it is reached by name so that these
		/// helpers do not depend on the screens.
		/// </remarks>
		public static void SelectValue(IzSelectScene nScene, IzSelectValueType nType, SlpClient client, Control control)
		{
			if (client == null || control == null || nType != IzSelectValueType.ItemNo)
			{
				return;
			}
			Control entry = control;
			if (NumValueProperty(entry) == null && control.Parent != null)
			{
				entry = control.Parent.GetNextControl(control, false);
			}
			System.Reflection.PropertyInfo numValue = NumValueProperty(entry);
			Type formType = typeof(IzUtils).Assembly.GetType(ITEM_LIST_FORM);
			if (formType == null)
			{
				return;
			}
			using (Form dlg = (Form)Activator.CreateInstance(formType))
			{
				formType.GetField("m_SlpClient").SetValue(dlg, client);
				if (numValue != null)
				{
					formType.GetField("m_nSelectedItem").SetValue(dlg, Convert.ToInt64(numValue.GetValue(entry, null)));
				}
				if (dlg.ShowDialog(control.FindForm()) == DialogResult.OK && numValue != null)
				{
					long nItemNo = (long)formType.GetField("m_nSelectedItem").GetValue(dlg);
					numValue.SetValue(entry, (int)nItemNo, null);
				}
			}
		}

		/// <summary>The indicator items' selection list</summary>
		private const string ITEM_LIST_FORM = "Teltavik.Slp.SlpClientTools.Indicator.SelectTableIzItem";

		/// <summary>The int NumValue property of a number box; null for other controls.</summary>
		private static System.Reflection.PropertyInfo NumValueProperty(Control control)
		{
			if (control == null)
			{
				return null;
			}
			System.Reflection.PropertyInfo property = control.GetType().GetProperty("NumValue");
			return (property != null && property.PropertyType == typeof(int) && property.CanWrite) ? property : null;
		}
		#endregion

		#region Weights
		/// <summary>A weight in kilograms, from its unit ("kg", "g" or "lb"; others as kilograms).</summary>
		public static decimal GetKgWeight(decimal dWeight, string sUnit)
		{
			switch ((sUnit ?? string.Empty).Trim().ToLowerInvariant())
			{
				case "g": return dWeight / 1000M;
				case "lb": return dWeight * KG_PER_LB;
				default: return dWeight;
			}
		}

		/// <summary>A weight in pounds, from its unit ("lb", "kg" or "g"; others as pounds).</summary>
		public static decimal GetLbWeight(decimal dWeight, string sUnit)
		{
			switch ((sUnit ?? string.Empty).Trim().ToLowerInvariant())
			{
				case "kg": return dWeight / KG_PER_LB;
				case "g": return dWeight / 1000M / KG_PER_LB;
				default: return dWeight;
			}
		}
		#endregion

		#region Server and scale tables
		/// <summary>Deletes every record of a table; true on success.</summary>
		public static bool DeleteAll(SlpClient client, SlpDataTableId nTableId)
		{
			SlpDbTable table = client.GetTable(nTableId);
			return table != null && table.DeleteAll() == SlpErrCode.ERR_NONE;
		}

		/// <summary>Writes the rows of a table; true on success.</summary>
		public static bool UpdateAll(SlpClient client, SlpDataTableId nTableId, DataTable dataTable)
		{
			SlpDbTable table = client.GetTable(nTableId);
			return table != null && dataTable != null && table.Update(dataTable) == SlpErrCode.ERR_NONE;
		}

		/// <summary>
		/// The scale table the indicators' free messages come from: the free message table for the
		/// indicators' titles; the table itself for any other.
		/// </summary>
		public static SlpDataTableId ConvFreeMessageTableId(SlpDataTableId nTableId)
		{
			if (nTableId == SlpDataTableId.LexTitle)
			{
				return SlpDataTableId.DTI_CS2MSGTABLE;
			}
			return nTableId;
		}

		/// <summary>
		/// Fills a table's rows from another table: a new row for each of its records, field
		/// aDestFields[i] of the other table going to field aFields[i] (pairs outside either
		/// table are passed over).
		/// </summary>
		/// <param name="client">The client</param>
		/// <param name="dataTable">The rows to fill (of table nTableId)</param>
		/// <param name="nTableId">The table filled</param>
		/// <param name="aFields">Its fields</param>
		/// <param name="nDestTableId">The table read</param>
		/// <param name="aDestFields">Its fields, in the same order</param>
		/// <returns>True on success</returns>
		public static bool ImportData(SlpClient client, DataTable dataTable, SlpDataTableId nTableId, List<int> aFields, SlpDataTableId nDestTableId, List<int> aDestFields)
		{
			if (client == null || dataTable == null)
			{
				return false;
			}
			SlpDbTable table = client.GetTable(nTableId);
			SlpDbTable tableSource = client.GetTable(nDestTableId);
			DataTable rowsSource;
			if (table == null || tableSource == null || tableSource.Get(out rowsSource) != SlpErrCode.ERR_NONE || rowsSource == null)
			{
				return false;
			}
			int nPairs = Math.Min(aFields == null ? 0 : aFields.Count, aDestFields == null ? 0 : aDestFields.Count);
			foreach (DataRow rowSource in rowsSource.Rows)
			{
				if (!IsLive(rowSource))
				{
					continue;
				}
				DataRow row = dataTable.NewRow();
				table.SetDefaults(row, tableSource.GetRecordNo(rowSource));
				for (int i = 0; i < nPairs; i++)
				{
					int nField = aFields[i];
					int nSourceField = aDestFields[i];
					if (nField >= 0 && nField < dataTable.Columns.Count && nSourceField >= 0 && nSourceField < rowsSource.Columns.Count)
					{
						object value = rowSource[nSourceField];
						table.SetValue(row, nField, (value is DBNull) ? null : value);
					}
				}
				dataTable.Rows.Add(row);
			}
			return true;
		}
		#endregion

		#region Private helpers
		private static bool IsLive(DataRow row)
		{
			return row != null && row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached;
		}

		/// <summary>The record numbers of the live rows, in row order.</summary>
		private static List<long> GetRecNos(SlpDbTable table, ArrayList aRows)
		{
			List<long> aRecNos = new List<long>();
			if (aRows != null)
			{
				foreach (object oRow in aRows)
				{
					DataRow row = oRow as DataRow;
					if (IsLive(row))
					{
						aRecNos.Add(table.GetRecordNo(row));
					}
				}
			}
			return aRecNos;
		}

		private static bool EditSupported(SlpClient client, SlpDbTable table, bool bExists)
		{
			if (client == null || table == null)
			{
				return false;
			}
			SlpDataTableId nTableId = (SlpDataTableId)table.m_nTableIdx;
			return bExists ? client.IsDataUpdateSupported(nTableId) : client.IsDataAddSupported(nTableId);
		}

		private static bool HasKey(SlpDbTable table, DataRow row, List<int> aKeyFields, List<long> aKeys)
		{
			if (aKeyFields == null || aKeys == null)
			{
				return false;
			}
			for (int i = 0; i < aKeyFields.Count && i < aKeys.Count; i++)
			{
				if (table.GetLongValue(row, aKeyFields[i]) != aKeys[i])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>The key columns of a table (its primary key, else the first columns).</summary>
		private static List<int> KeyFields(DataTable dataTable, int nCount)
		{
			List<int> aFields = new List<int>();
			DataColumn[] aKey = dataTable.PrimaryKey;
			for (int i = 0; i < nCount; i++)
			{
				aFields.Add((aKey != null && i < aKey.Length) ? aKey[i].Ordinal : i);
			}
			return aFields;
		}

		/// <summary>The value before or after nCurrent in the list; 0 when none.</summary>
		private static long Neighbour(PrevNextMode nMode, List<long> aValues, long nCurrent)
		{
			long nResult = 0;
			bool bFound = false;
			foreach (long n in aValues)
			{
				if (nMode == PrevNextMode.Prev && n < nCurrent && (!bFound || n > nResult))
				{
					nResult = n;
					bFound = true;
				}
				else if (nMode == PrevNextMode.Next && n > nCurrent && (!bFound || n < nResult))
				{
					nResult = n;
					bFound = true;
				}
			}
			return bFound ? nResult : 0;
		}
		#endregion
	}
}
