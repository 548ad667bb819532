using System.Collections;
using System.Collections.Generic;
using System.Data;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The traceability records: lists them in key order and returns the key of the one chosen
	/// (GetSelectedKeyValue; the records are keyed by text); records are deleted here (no record
	/// editor exists for the table). The caller sets m_SlpClient, m_table, m_dataTable (the
	/// table's rows) and m_nSelectMode before showing it.
	/// </summary>
	public class SelectTableTraceability : SelectTableBase
	{
		#region Member variables
		/// <summary>Column of a record's name</summary>
		private const int COL_NAME = 1;
		#endregion

		#region Initialization
		public SelectTableTraceability()
			: base("SelectTableTraceability", "Traceability", SlpDataTableId.SQL_TABLE_135)
		{
			m_bHasRecordEditor = false;
			m_bSelectsInitValue = false;
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Key of the record chosen; "" when none is.
		/// </summary>
		public string GetSelectedKeyValue()
		{
			if (selectionList.m_nSelectionIdx < 0 || selectionList.m_nSelectionIdx >= m_aRows.Count)
			{
				return "";
			}
			return GetKey((DataRow)m_aRows[selectionList.m_nSelectionIdx]);
		}

		/// <summary>Key of a record (its first column, as text)</summary>
		private string GetKey(DataRow row)
		{
			return m_table.GetStringValue(row, 0);
		}

		/// <summary>Orders the records by their keys, character by character</summary>
		private int CompareKeys(object x, object y)
		{
			return string.CompareOrdinal(GetKey((DataRow)x), GetKey((DataRow)y));
		}

		protected override IComparer GetRowComparer()
		{
			return Comparer<object>.Create(CompareKeys);
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = GetKey(row);
			// Only the first line of the name fits in a cell.
			aStrings[1] = SlpDescTextUtils.GetNextLineText(m_table.GetStringValue(row, COL_NAME).ToCharArray(), 0);
		}

		/// <summary>
		/// The record is keyed by text: it is deleted as a row of the table and the change written
		/// back.
		/// </summary>
		protected override void DeleteRecord(int nIdx)
		{
			DataRow row = (DataRow)m_aRows[nIdx];
			m_aRows.RemoveAt(nIdx);
			row.Delete();
			m_table.Update(m_dataTable);
		}
		#endregion
	}
}
