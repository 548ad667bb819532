using System;
using System.Collections;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Orders indicator item summaries by item number. Either side may also be an item number
	/// itself, so a list sorted this way can be searched for a number with BinarySearch.
	/// </summary>
	public class IzItemSummaryComparer : IComparer
	{
		/// <summary>
		/// Compares two item summaries (or an item summary and an item number).
		/// </summary>
		public int Compare(object x, object y)
		{
			return ItemNo(x).CompareTo(ItemNo(y));
		}

		private static long ItemNo(object value)
		{
			IzItemSummary summary = value as IzItemSummary;
			if (summary != null)
			{
				return summary.m_nItemNo;
			}
			return (value == null) ? long.MinValue : Convert.ToInt64(value);
		}
	}
}
