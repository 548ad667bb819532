using System;
using System.Collections;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders records (lists of column values) by two columns: the first, then the second.
	/// Numbers compare as numbers whatever their type (a short field id and an int one are
	/// equal when their values are).
	/// </summary>
	public class Fields2Comparer : IComparer
	{
		private int m_nColumn1;
		private int m_nColumn2;

		/// <summary>
		/// Creates the comparer for two columns.
		/// </summary>
		/// <param name="nColumn1">Index of the column compared first</param>
		/// <param name="nColumn2">Index of the column compared when the first ones are equal</param>
		public Fields2Comparer(int nColumn1, int nColumn2)
		{
			m_nColumn1 = nColumn1;
			m_nColumn2 = nColumn2;
		}

		/// <summary>
		/// Compares two records by the two columns.
		/// </summary>
		public int Compare(object x, object y)
		{
			int nResult = CompareValues(ArrayComparerByNumeric.ColumnValue(x, m_nColumn1), ArrayComparerByNumeric.ColumnValue(y, m_nColumn1));
			if (nResult != 0)
			{
				return nResult;
			}
			return CompareValues(ArrayComparerByNumeric.ColumnValue(x, m_nColumn2), ArrayComparerByNumeric.ColumnValue(y, m_nColumn2));
		}

		private static int CompareValues(object a, object b)
		{
			decimal dA, dB;
			if (!(a is string) && !(b is string)
				&& ArrayComparerByNumeric.TryNumber(a, out dA) && ArrayComparerByNumeric.TryNumber(b, out dB))
			{
				return dA.CompareTo(dB);
			}
			string sA = (a == null || a is DBNull) ? string.Empty : a.ToString();
			string sB = (b == null || b is DBNull) ? string.Empty : b.ToString();
			return string.CompareOrdinal(sA, sB);
		}
	}
}
