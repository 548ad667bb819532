using System;
using System.Globalization;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Extension forms of the number-to-text conversions, for callers that write
	/// nValue.Int2String(nDecPtDigits).
	/// </summary>
	public static class SlpIntExtensions
	{
		/// <summary>
		/// A stored whole number with an implied decimal point as text (see SlpConvert.Int2String).
		/// </summary>
		public static string Int2String(this int nValue, int nDecPtDigits)
		{
			return SlpConvert.Int2String(nValue, nDecPtDigits);
		}

		/// <summary>
		/// As Int2String, with the culture's digit group separator in the whole part:
		/// 123456 with 2 digits is "1,234.56".
		/// </summary>
		public static string Int2StringWithDigitSeparator(this int nValue, int nDecPtDigits)
		{
			if (nDecPtDigits < 0)
			{
				nDecPtDigits = 0;
			}
			decimal dValue = nValue;
			for (int i = 0; i < nDecPtDigits; i++)
			{
				dValue /= 10;
			}
			return dValue.ToString("N" + nDecPtDigits, CultureInfo.CurrentCulture);
		}
	}
}
