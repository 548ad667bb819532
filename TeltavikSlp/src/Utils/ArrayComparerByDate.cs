using System;
using System.Collections;
using System.Globalization;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders records (lists of column values) by the date and time in one column, earliest
	/// first. A column that holds no date comes first.
	/// </summary>
	public class ArrayComparerByDate : IComparer
	{
		private int m_nColumn;

		/// <summary>
		/// Creates the comparer for a column.
		/// </summary>
		/// <param name="nColumn">Index of the column holding the date</param>
		public ArrayComparerByDate(int nColumn)
		{
			m_nColumn = nColumn;
		}

		/// <summary>
		/// Compares two records by the column's dates.
		/// </summary>
		public int Compare(object x, object y)
		{
			DateTime dtX, dtY;
			bool bX = TryDate(ArrayComparerByNumeric.ColumnValue(x, m_nColumn), out dtX);
			bool bY = TryDate(ArrayComparerByNumeric.ColumnValue(y, m_nColumn), out dtY);
			if (!bX || !bY)
			{
				return bX.CompareTo(bY);
			}
			return dtX.CompareTo(dtY);
		}

		/// <summary>A value (DateTime or date text) as a DateTime.</summary>
		private static bool TryDate(object value, out DateTime dtValue)
		{
			dtValue = DateTime.MinValue;
			if (value is DateTime)
			{
				dtValue = (DateTime)value;
				return true;
			}
			string sValue = value as string;
			if (sValue == null)
			{
				return false;
			}
			return DateTime.TryParse(sValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out dtValue)
				|| DateTime.TryParse(sValue, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtValue);
		}
	}
}
