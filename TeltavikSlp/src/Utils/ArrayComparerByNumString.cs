using System;
using System.Collections;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders records (lists of column values) by a column holding texts of digits, such as
	/// dates written "yyyyMMdd": texts that are numbers compare as numbers, other texts
	/// character by character.
	/// </summary>
	public class ArrayComparerByNumString : IComparer
	{
		private int m_nColumn;

		/// <summary>
		/// Creates the comparer for a column.
		/// </summary>
		/// <param name="nColumn">Index of the column compared</param>
		public ArrayComparerByNumString(int nColumn)
		{
			m_nColumn = nColumn;
		}

		/// <summary>
		/// Compares two records by the column's texts.
		/// </summary>
		public int Compare(object x, object y)
		{
			object a = ArrayComparerByNumeric.ColumnValue(x, m_nColumn);
			object b = ArrayComparerByNumeric.ColumnValue(y, m_nColumn);
			decimal dA, dB;
			if (ArrayComparerByNumeric.TryNumber(a, out dA) && ArrayComparerByNumeric.TryNumber(b, out dB))
			{
				return dA.CompareTo(dB);
			}
			string sA = (a == null || a is DBNull) ? string.Empty : a.ToString();
			string sB = (b == null || b is DBNull) ? string.Empty : b.ToString();
			return string.CompareOrdinal(sA, sB);
		}
	}
}
