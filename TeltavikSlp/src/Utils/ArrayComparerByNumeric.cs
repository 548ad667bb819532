using System;
using System.Collections;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders records (lists of column values, such as the rows GetAllRecords gives) by the
	/// numeric value of one column, smallest first. Empty values come first.
	/// </summary>
	public class ArrayComparerByNumeric : IComparer
	{
		private int m_nColumn;

		/// <summary>
		/// Creates the comparer for a column.
		/// </summary>
		/// <param name="nColumn">Index of the column compared</param>
		public ArrayComparerByNumeric(int nColumn)
		{
			m_nColumn = nColumn;
		}

		/// <summary>
		/// Compares two records by the column's numbers.
		/// </summary>
		public int Compare(object x, object y)
		{
			return CompareNumbers(ColumnValue(x, m_nColumn), ColumnValue(y, m_nColumn));
		}

		/// <summary>The column's value of a record, or the value itself when it is no list.</summary>
		internal static object ColumnValue(object record, int nColumn)
		{
			IList list = record as IList;
			if (list == null)
			{
				return record;
			}
			return (nColumn >= 0 && nColumn < list.Count) ? list[nColumn] : null;
		}

		/// <summary>Compares two values as numbers; values that are no numbers come first.</summary>
		internal static int CompareNumbers(object a, object b)
		{
			decimal dA, dB;
			bool bA = TryNumber(a, out dA);
			bool bB = TryNumber(b, out dB);
			if (!bA || !bB)
			{
				return bA.CompareTo(bB);
			}
			return dA.CompareTo(dB);
		}

		/// <summary>A value (number, or text of a number) as a decimal.</summary>
		internal static bool TryNumber(object value, out decimal dValue)
		{
			dValue = 0;
			if (value == null || value is DBNull)
			{
				return false;
			}
			if (value is string)
			{
				return decimal.TryParse(((string)value).Trim(), System.Globalization.NumberStyles.Any,
					System.Globalization.CultureInfo.InvariantCulture, out dValue);
			}
			try
			{
				dValue = Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
