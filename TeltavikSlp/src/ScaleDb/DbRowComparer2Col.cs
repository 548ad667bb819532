using System;
using System.Collections;
using System.Data;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Orders the keys of a preset keyboard (rows of a table with a KeyNo column, the key's grid
	/// cell as column * 1000 + row) by row, then by column within the row; keys at the same cell
	/// by their record key.
	/// </summary>
	public class DbRowComparer2Col : IComparer
	{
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
		public DbRowComparer2Col(SlpDbTable table)
		{
			m_Table = table;
			m_nKeyNoColumn = DbRowComparer2.FindColumn(table, DbRowComparer2.KeyNoColumn);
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
				int nKeyNoX = m_Table.GetNumericValue(rowX, m_nKeyNoColumn);
				int nKeyNoY = m_Table.GetNumericValue(rowY, m_nKeyNoColumn);
				int nResult = (nKeyNoX % 1000).CompareTo(nKeyNoY % 1000);
				if (nResult == 0)
				{
					nResult = (nKeyNoX / 1000).CompareTo(nKeyNoY / 1000);
				}
				if (nResult != 0)
				{
					return nResult;
				}
			}
			return m_KeyComparer.Compare(x, y);
		}
	}
}
