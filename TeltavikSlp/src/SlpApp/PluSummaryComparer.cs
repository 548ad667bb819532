using System;
using System.Collections;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Orders item summaries: by PLU number (the default), by department, or by description,
	/// ascending or descending. One side may also be a PLU number, so a list sorted by number
	/// can be searched for a number with BinarySearch.
	/// </summary>
	public class PluSummaryComparer : IComparer
	{
		private PluListSortMode m_nMode;
		private bool m_bAscending;

		/// <summary>
		/// A comparer by PLU number, ascending.
		/// </summary>
		public PluSummaryComparer()
			: this(PluListSortMode.PluNo, true)
		{
		}

		/// <summary>
		/// A comparer by the given order.
		/// </summary>
		/// <param name="nMode">What to order by</param>
		/// <param name="bAscending">True for ascending</param>
		public PluSummaryComparer(PluListSortMode nMode, bool bAscending)
		{
			m_nMode = nMode;
			m_bAscending = bAscending;
		}

		/// <summary>
		/// Compares two item summaries (or a summary and a PLU number).
		/// </summary>
		public int Compare(object x, object y)
		{
			PluSummary summaryX = x as PluSummary;
			PluSummary summaryY = y as PluSummary;
			int nResult;
			if (summaryX == null || summaryY == null)
			{
				// A PLU number: only the number order applies.
				nResult = PluNo(x).CompareTo(PluNo(y));
			}
			else if (m_nMode == PluListSortMode.ByDepartment)
			{
				nResult = summaryX.m_nDeptCode.CompareTo(summaryY.m_nDeptCode);
				if (nResult == 0)
				{
					nResult = summaryX.m_nPluNo.CompareTo(summaryY.m_nPluNo);
				}
			}
			else if (m_nMode == PluListSortMode.DescLine1)
			{
				nResult = string.Compare(summaryX.m_sDescLine1, summaryY.m_sDescLine1, StringComparison.CurrentCultureIgnoreCase);
				if (nResult == 0)
				{
					nResult = summaryX.m_nPluNo.CompareTo(summaryY.m_nPluNo);
				}
			}
			else
			{
				nResult = summaryX.m_nPluNo.CompareTo(summaryY.m_nPluNo);
			}
			return m_bAscending ? nResult : -nResult;
		}

		private static long PluNo(object value)
		{
			PluSummary summary = value as PluSummary;
			if (summary != null)
			{
				return summary.m_nPluNo;
			}
			return (value == null) ? long.MinValue : Convert.ToInt64(value);
		}
	}
}
