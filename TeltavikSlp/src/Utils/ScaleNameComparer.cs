using System;
using System.Collections;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders scale definitions by their names (numbers in names by value), ascending or
	/// descending; equal names by scale id.
	/// </summary>
	public class ScaleNameComparer : IComparer
	{
		private bool m_bAscending;

		/// <summary>
		/// Creates the comparer.
		/// </summary>
		/// <param name="bAscending">True for A to Z, false for Z to A</param>
		public ScaleNameComparer(bool bAscending)
		{
			m_bAscending = bAscending;
		}

		/// <summary>
		/// Compares two scales by name.
		/// </summary>
		public int Compare(object x, object y)
		{
			SlpScaleDef scaleX = x as SlpScaleDef;
			SlpScaleDef scaleY = y as SlpScaleDef;
			if (scaleX == null || scaleY == null)
			{
				return (scaleX != null).CompareTo(scaleY != null);
			}
			int nResult = FileNameComparer.CompareNatural(scaleX.m_sName ?? string.Empty, scaleY.m_sName ?? string.Empty);
			if (nResult == 0)
			{
				nResult = scaleX.m_nId.CompareTo(scaleY.m_nId);
			}
			return m_bAscending ? nResult : -nResult;
		}
	}
}
