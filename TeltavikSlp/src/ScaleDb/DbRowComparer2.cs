using System;
using System.Collections;
using System.Data;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Orders the keys of a preset keyboard (rows of a table with a KeyNo column, the key's grid
	/// cell as column * 1000 + row) by their cell: column by column, each from the top; keys at
	/// the same cell by their record key.
	/// </summary>
	public class DbRowComparer2 : IComparer
	{
		/// <summary>Name of the column of the key's grid cell</summary>
		internal const string KeyNoColumn = "KeyNo";

		/// <summary>The table of the rows</summary>
		private SlpDbTable m_Table;

		/// <summary>Index of the KeyNo column; -1 when the table has none</summary>
		private int m_nKeyNoColumn;

		/// <summary>Orders rows of the same cell</summary>
		private DbRowComparer m_KeyComparer;

		/// <summary>
		/// Makes a comparer for the keys of a table.
		/// </summary>
		/// <param name="table">The table</param>
		public DbRowComparer2(SlpDbTable table)
		{
			m_Table = table;
			m_nKeyNoColumn = FindColumn(table, KeyNoColumn);
			m_KeyComparer = new DbRowComparer(table);
		}

		/// <summary>
		/// Compares two rows (DataRow); a missing row comes first.
		/// </summary>
		public int Compare(object x, object y)
		{
			DataRow rowX = x as DataRow;
			DataRow rowY = y as DataRow;
			if (rowX != null && rowY != null && m_nKeyNoColumn >= 0)
			{
				int nResult = m_Table.GetNumericValue(rowX, m_nKeyNoColumn).CompareTo(m_Table.GetNumericValue(rowY, m_nKeyNoColumn));
				if (nResult != 0)
				{
					return nResult;
				}
			}
			return m_KeyComparer.Compare(x, y);
		}

		/// <summary>Index of a column of a table by name (case ignored); -1 when there is none.</summary>
		internal static int FindColumn(SlpDbTable table, string sName)
		{
			foreach (SlpDbField field in table.m_aFields)
			{
				if (string.Equals(field.m_sName, sName, StringComparison.OrdinalIgnoreCase))
				{
					return field.m_nColumnIdx;
				}
			}
			return -1;
		}
	}
}
