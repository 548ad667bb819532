using System;
using System.Collections;
using System.Data;
using System.Globalization;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Orders the rows of a data table by any one column, up or down: numbers by value, texts
	/// alphabetically; rows with the same value by their key.
	/// </summary>
	public class DbRowComparerFreeCol2 : IComparer
	{
		/// <summary>The table of the rows</summary>
		private SlpDbTable m_Table;

		/// <summary>Index of the column ordered by</summary>
		private int m_nColumn;

		/// <summary>True for ascending order</summary>
		private bool m_bAscending;

		/// <summary>Orders rows of the same value</summary>
		private DbRowComparer m_KeyComparer;

		/// <summary>
		/// Makes a comparer.
		/// </summary>
		/// <param name="table">The table of the rows</param>
		/// <param name="nColumn">Index of the column ordered by</param>
		/// <param name="bAscending">True for ascending, false for descending order</param>
		public DbRowComparerFreeCol2(SlpDbTable table, int nColumn, bool bAscending)
		{
			m_Table = table;
			m_nColumn = nColumn;
			m_bAscending = bAscending;
			m_KeyComparer = new DbRowComparer(table);
		}

		/// <summary>
		/// Compares two rows (DataRow); a missing row comes first in ascending order.
		/// </summary>
		public int Compare(object x, object y)
		{
			DataRow rowX = x as DataRow;
			DataRow rowY = y as DataRow;
			int nResult;
			if (rowX == null || rowY == null)
			{
				nResult = (rowX != null).CompareTo(rowY != null);
			}
			else
			{
				nResult = CompareValues(rowX, rowY);
				if (nResult == 0)
				{
					nResult = m_KeyComparer.Compare(rowX, rowY);
				}
			}
			return m_bAscending ? nResult : -nResult;
		}

		/// <summary>Compares the values of the column in two rows.</summary>
		private int CompareValues(DataRow rowX, DataRow rowY)
		{
			if (m_nColumn < 0 || m_nColumn >= rowX.Table.Columns.Count)
			{
				return 0;
			}
			Type type = rowX.Table.Columns[m_nColumn].DataType;
			if (type == typeof(string))
			{
				return string.Compare(m_Table.GetStringValue(rowX, m_nColumn), m_Table.GetStringValue(rowY, m_nColumn), StringComparison.CurrentCultureIgnoreCase);
			}
			if (type == typeof(DateTime))
			{
				return m_Table.GetDateValue(rowX, m_nColumn).CompareTo(m_Table.GetDateValue(rowY, m_nColumn));
			}
			return m_Table.GetLongValue(rowX, m_nColumn).CompareTo(m_Table.GetLongValue(rowY, m_nColumn));
		}
	}
}
