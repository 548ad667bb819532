using System;
using System.Collections;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders names (texts) alphabetically without regard to case, numbers inside them by value
	/// ("Scale 2" before "Scale 10"), ascending or descending.
	/// </summary>
	public class TextNameComparer : IComparer
	{
		private bool m_bAscending;

		/// <summary>
		/// Creates the comparer.
		/// </summary>
		/// <param name="bAscending">True for A to Z, false for Z to A</param>
		public TextNameComparer(bool bAscending)
		{
			m_bAscending = bAscending;
		}

		/// <summary>
		/// Compares two names.
		/// </summary>
		public int Compare(object x, object y)
		{
			string sX = (x == null) ? string.Empty : x.ToString();
			string sY = (y == null) ? string.Empty : y.ToString();
			int nResult = FileNameComparer.CompareNatural(sX, sY);
			if (nResult == 0)
			{
				nResult = string.CompareOrdinal(sX, sY);
			}
			return m_bAscending ? nResult : -nResult;
		}
	}
}
