using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Orders file names as people read them: runs of digits by their value ("2.bmp" before
	/// "10.bmp"), the rest alphabetically without regard to case.
	/// </summary>
	public class FileNameComparer : IComparer, IComparer<string>
	{
		/// <summary>
		/// Compares two file names (or paths, by their file names).
		/// </summary>
		public int Compare(object x, object y)
		{
			return Compare(x == null ? null : x.ToString(), y == null ? null : y.ToString());
		}

		/// <summary>
		/// Compares two file names (or paths, by their file names).
		/// </summary>
		public int Compare(string x, string y)
		{
			string sX = (x == null) ? string.Empty : Path.GetFileName(x);
			string sY = (y == null) ? string.Empty : Path.GetFileName(y);
			int nResult = CompareNatural(sX, sY);
			return (nResult != 0) ? nResult : string.CompareOrdinal(sX, sY);
		}

		/// <summary>Compares two texts with digit runs by value.</summary>
		internal static int CompareNatural(string sX, string sY)
		{
			int i = 0, j = 0;
			while (i < sX.Length && j < sY.Length)
			{
				if (char.IsDigit(sX[i]) && char.IsDigit(sY[j]))
				{
					int nStartX = i, nStartY = j;
					while (i < sX.Length && char.IsDigit(sX[i])) i++;
					while (j < sY.Length && char.IsDigit(sY[j])) j++;
					string sNumX = sX.Substring(nStartX, i - nStartX).TrimStart('0');
					string sNumY = sY.Substring(nStartY, j - nStartY).TrimStart('0');
					if (sNumX.Length != sNumY.Length)
					{
						return sNumX.Length.CompareTo(sNumY.Length);
					}
					int nDigits = string.CompareOrdinal(sNumX, sNumY);
					if (nDigits != 0)
					{
						return nDigits;
					}
					continue;
				}
				int nChar = char.ToUpperInvariant(sX[i]).CompareTo(char.ToUpperInvariant(sY[j]));
				if (nChar != 0)
				{
					return nChar;
				}
				i++;
				j++;
			}
			return (sX.Length - i).CompareTo(sY.Length - j);
		}
	}
}
