using System;
using System.Collections;
using System.Data;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Orders the rows of a data table by their key: the record number, then the second key
	/// column of a table with a two-part key.
	/// </summary>
	public class DbRowComparer : IComparer
	{
		/// <summary>The table of the rows</summary>
		protected SlpDbTable m_Table;

		/// <summary>
		/// Makes a comparer for the rows of a table.
		/// </summary>
		/// <param name="table">The table</param>
		public DbRowComparer(SlpDbTable table)
		{
			m_Table = table;
		}

		/// <summary>
		/// Compares two rows (DataRow); a missing row comes first.
		/// </summary>
		public int Compare(object x, object y)
		{
			DataRow rowX = x as DataRow;
			DataRow rowY = y as DataRow;
			if (rowX == null || rowY == null)
			{
				return (rowX != null).CompareTo(rowY != null);
			}
			long nSubX;
			long nSubY;
			int nResult = m_Table.GetRecordNo(rowX, out nSubX).CompareTo(m_Table.GetRecordNo(rowY, out nSubY));
			if (nResult == 0)
			{
				nResult = nSubX.CompareTo(nSubY);
			}
			return nResult;
		}
	}
}
