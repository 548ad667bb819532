using System;
using System.Collections;
using System.Data;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Builds the key rows of a new keyboard or preset layout for the key tables: one row a key
	/// slot, with the layout's record number and the slot's index, put at its index in the list
	/// the editors work on. The layout's key rows stay the rows the server handed out (a new
	/// layout has none), so that the callers may delete them and add the slots' rows back. A slot
	/// that already has a row keeps it.
	/// </summary>
	internal static class PresetKeyRows
	{
		/// <summary>
		/// Adds the default row of one key slot.
		/// </summary>
		/// <param name="table">The key table</param>
		/// <param name="dataTable">The layout's key rows (the new row is made from it)</param>
		/// <param name="aRows">The editor's rows by slot index; grown as needed</param>
		/// <param name="nRecNo">Record number of the layout (the keys' parent)</param>
		/// <param name="nSlot">Index of the key slot</param>
		/// <param name="nSlotColumn">Column of the slot index in the key table</param>
		/// <returns>The new row; null when the slot already had one</returns>
		public static DataRow AddDefault(SlpDbTable table, DataTable dataTable, ArrayList aRows, long nRecNo, int nSlot, int nSlotColumn)
		{
			// A slot that already has a key, in the list or stored, keeps it.
			if (aRows != null && nSlot < aRows.Count && aRows[nSlot] != null)
			{
				return null;
			}
			foreach (DataRow rowOld in dataTable.Rows)
			{
				if (rowOld.RowState != DataRowState.Deleted && table.GetNumericValue(rowOld, nSlotColumn) == nSlot)
				{
					return null;
				}
			}
			DataRow row = dataTable.NewRow();
			table.SetDefaults(row, nRecNo, nSlot);
			table.SetValue(row, nSlotColumn, nSlot);
			Place(aRows, nSlot, row);
			return row;
		}

		/// <summary>
		/// Adds the rows of a default keyboard (DefaultKbd): each stored key's values, in slot
		/// order, with the layout's record number. Empty slots stay empty.
		/// </summary>
		/// <param name="table">The key table</param>
		/// <param name="dataTable">The layout's key rows</param>
		/// <param name="aRows">The editor's rows by slot index</param>
		/// <param name="kbd">The default keyboard</param>
		/// <param name="nRecNo">Record number of the layout</param>
		/// <param name="nSlotColumn">Column of the slot index in the key table</param>
		public static void AddFromDefault(SlpDbTable table, DataTable dataTable, ArrayList aRows, DefaultKbd kbd, long nRecNo, int nSlotColumn)
		{
			if (kbd == null || kbd.m_aKbdKeys == null)
			{
				return;
			}
			for (int nSlot = 0; nSlot < kbd.m_aKbdKeys.Count; nSlot++)
			{
				IList aValues = kbd.m_aKbdKeys[nSlot] as IList;
				if (aValues == null)
				{
					continue;
				}
				DataRow row = dataTable.NewRow();
				table.SetDefaults(row, nRecNo, nSlot);
				// The stored key belonged to another layout: it keeps this one's key columns.
				DataColumn[] aKeys = dataTable.PrimaryKey;
				object[] aKeyValues = new object[aKeys.Length];
				for (int i = 0; i < aKeys.Length; i++)
				{
					aKeyValues[i] = row[aKeys[i]];
				}
				CopyArrayToRow(table, aValues, row);
				for (int i = 0; i < aKeys.Length; i++)
				{
					row[aKeys[i]] = aKeyValues[i];
				}
				table.SetValue(row, nSlotColumn, nSlot);
				Place(aRows, nSlot, row);
			}
		}

		/// <summary>
		/// Copies a key row's values, in column order, into a list (to keep it in a default
		/// keyboard).
		/// </summary>
		public static SlpErrCode CopyRowToArray(SlpArrayList aValues, DataRow row)
		{
			if (aValues == null || row == null)
			{
				return SlpErrCode.ERR_Invalid;
			}
			aValues.Clear();
			foreach (object value in row.ItemArray)
			{
				aValues.Add((value is DBNull) ? null : value);
			}
			return SlpErrCode.ERR_NONE;
		}

		/// <summary>Puts list values back into a row, column by column, as far as both go.</summary>
		public static void CopyArrayToRow(SlpDbTable table, IList aValues, DataRow row)
		{
			int nCount = Math.Min(aValues.Count, row.Table.Columns.Count);
			for (int i = 0; i < nCount; i++)
			{
				table.SetValue(row, i, aValues[i]);
			}
		}

		/// <summary>Puts a row at its slot of the editor's list, growing the list as needed.</summary>
		private static void Place(ArrayList aRows, int nSlot, DataRow row)
		{
			if (aRows == null || nSlot < 0)
			{
				return;
			}
			while (aRows.Count <= nSlot)
			{
				aRows.Add(null);
			}
			aRows[nSlot] = row;
		}
	}
}
