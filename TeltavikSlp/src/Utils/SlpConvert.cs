using System;
using System.Globalization;
using System.Text;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Conversions between the values the database keeps and the texts the screens show:
	/// whole numbers with an implied decimal point, scale description text lengths, network byte
	/// order and character widths.
	/// </summary>
	public static class SlpConvert
	{
		/// <summary>Big5 (traditional Chinese) code page</summary>
		private const int CODEPAGE_BIG5 = 950;

		/// <summary>
		/// The decimal point character of the current culture.
		/// </summary>
		public static char GetDecPtChar()
		{
			string sSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			return string.IsNullOrEmpty(sSep) ? '.' : sSep[0];
		}

		/// <summary>
		/// Shows a stored whole number with an implied decimal point: 1234 with 2 digits is
		/// "12.34", -5 with 2 digits is "-0.05", 7 with 0 digits is "7".
		/// </summary>
		/// <param name="nValue">Stored value</param>
		/// <param name="nDecPtDigits">Digits after the implied decimal point</param>
		/// <returns>The value as text, with the culture's decimal point</returns>
		public static string Int2String(long nValue, int nDecPtDigits)
		{
			if (nDecPtDigits <= 0)
			{
				return nValue.ToString(CultureInfo.InvariantCulture);
			}
			bool bNegative = nValue < 0;
			// Through decimal so that long.MinValue keeps its magnitude.
			string sDigits = Math.Abs((decimal)nValue).ToString(CultureInfo.InvariantCulture);
			if (sDigits.Length <= nDecPtDigits)
			{
				sDigits = sDigits.PadLeft(nDecPtDigits + 1, '0');
			}
			string sText = sDigits.Substring(0, sDigits.Length - nDecPtDigits)
				+ GetDecPtChar()
				+ sDigits.Substring(sDigits.Length - nDecPtDigits);
			return bNegative ? "-" + sText : sText;
		}

		/// <summary>
		/// Reads a number typed with up to nDecPtDigits decimals into its stored whole number:
		/// "12.34" with 2 digits gives 1234, "12.3" gives 1230, "12" gives 1200.
		/// Empty text is 0. Text that is no number, has more decimals than allowed or does not fit
		/// an int gives 0 with bOK false.
		/// </summary>
		/// <param name="sText">Typed text (the culture's decimal point; '.' is also taken)</param>
		/// <param name="nDecPtDigits">Digits after the implied decimal point</param>
		/// <param name="bOK">False when the text is not a valid number</param>
		/// <returns>The stored value</returns>
		public static int String2Int(string sText, int nDecPtDigits, out bool bOK)
		{
			bOK = false;
			string s = (sText == null) ? string.Empty : sText.Trim();
			if (s.Length == 0)
			{
				bOK = true;
				return 0;
			}
			bool bNegative = false;
			if (s[0] == '-' || s[0] == '+')
			{
				bNegative = (s[0] == '-');
				s = s.Substring(1);
			}
			char cDecPt = GetDecPtChar();
			int nPoint = s.IndexOf(cDecPt);
			if (nPoint < 0 && cDecPt != '.')
			{
				nPoint = s.IndexOf('.');
			}
			string sWhole = (nPoint < 0) ? s : s.Substring(0, nPoint);
			string sFraction = (nPoint < 0) ? string.Empty : s.Substring(nPoint + 1);
			if (sWhole.Length + sFraction.Length == 0
				|| !IsDigits(sWhole) || !IsDigits(sFraction)
				|| sFraction.Length > Math.Max(nDecPtDigits, 0))
			{
				return 0;
			}
			string sDigits = sWhole + sFraction.PadRight(Math.Max(nDecPtDigits, 0), '0');
			long nValue;
			if (!long.TryParse(sDigits, NumberStyles.None, CultureInfo.InvariantCulture, out nValue))
			{
				return 0;
			}
			if (bNegative)
			{
				nValue = -nValue;
			}
			if (nValue < int.MinValue || nValue > int.MaxValue)
			{
				return 0;
			}
			bOK = true;
			return (int)nValue;
		}

		/// <summary>
		/// Tidies a typed decimal number: leading zeros of the whole part go, an empty whole part
		/// becomes "0", the decimals stay as typed ("007.50" gives "7.50", ".5" gives "0.5").
		/// </summary>
		/// <param name="sText">Typed text with the culture's decimal point</param>
		/// <returns>The tidied text</returns>
		/// <exception cref="FormatException">The text is not a decimal number</exception>
		public static string GetDecString(string sText)
		{
			string s = (sText == null) ? string.Empty : sText.Trim();
			string sSign = string.Empty;
			if (s.Length > 0 && (s[0] == '-' || s[0] == '+'))
			{
				sSign = (s[0] == '-') ? "-" : string.Empty;
				s = s.Substring(1);
			}
			char cDecPt = GetDecPtChar();
			int nPoint = s.IndexOf(cDecPt);
			string sWhole = (nPoint < 0) ? s : s.Substring(0, nPoint);
			string sFraction = (nPoint < 0) ? null : s.Substring(nPoint + 1);
			if (!IsDigits(sWhole) || (sFraction != null && !IsDigits(sFraction))
				|| (sWhole.Length == 0 && string.IsNullOrEmpty(sFraction)))
			{
				throw new FormatException("Not a decimal number: " + sText);
			}
			sWhole = sWhole.TrimStart('0');
			if (sWhole.Length == 0)
			{
				sWhole = "0";
			}
			string sResult = (sFraction == null) ? sWhole : sWhole + cDecPt + sFraction;
			// "-0" and "-0.00" are shown without the sign.
			if (sSign.Length > 0 && sResult.Trim('0', cDecPt).Length == 0)
			{
				sSign = string.Empty;
			}
			return sSign + sResult;
		}

		/// <summary>
		/// Writes the low 32 bits of a value into four bytes in network (big-endian) order, as an
		/// IP address is shown: 0xC0A80001 gives 192, 168, 0, 1.
		/// </summary>
		/// <param name="aBuffer">Buffer to write into</param>
		/// <param name="nValue">Value</param>
		/// <param name="nOffset">Position of the first byte</param>
		public static void Long2nl(byte[] aBuffer, long nValue, int nOffset)
		{
			aBuffer[nOffset] = (byte)((nValue >> 24) & 0xFF);
			aBuffer[nOffset + 1] = (byte)((nValue >> 16) & 0xFF);
			aBuffer[nOffset + 2] = (byte)((nValue >> 8) & 0xFF);
			aBuffer[nOffset + 3] = (byte)(nValue & 0xFF);
		}

		/// <summary>
		/// The number of bytes a description text takes on the scale: each control code
		/// ("\xNN", four characters in the text) is one byte, each character as many bytes as
		/// the encoding gives it.
		/// </summary>
		/// <param name="encoding">The scale's text encoding</param>
		/// <param name="sDescText">Description text with control codes</param>
		/// <param name="model">Scale model the text is measured for</param>
		/// <returns>Length in bytes</returns>
		public static int GetScaleDescTextLength(Encoding encoding, string sDescText, SlpScaleModel model)
		{
			if (string.IsNullOrEmpty(sDescText))
			{
				return 0;
			}
			if (encoding == null)
			{
				encoding = Encoding.Default;
			}
			char[] aChars = sDescText.ToCharArray();
			int nLength = 0;
			int nIdx = 0;
			while (nIdx < aChars.Length)
			{
				if (SlpDescTextUtils.IsControlChar(aChars, nIdx))
				{
					nLength++;
					nIdx += 4;
					continue;
				}
				// A surrogate pair is measured as one character.
				int nCount = (char.IsHighSurrogate(aChars[nIdx]) && nIdx + 1 < aChars.Length) ? 2 : 1;
				nLength += encoding.GetByteCount(aChars, nIdx, nCount);
				nIdx += nCount;
			}
			return nLength;
		}

		/// <summary>
		/// Turns the characters the encoding keeps in one byte (ASCII letters, digits, signs and
		/// the space) into their full-width forms, so that an Asian scale shows them in its
		/// double-byte font. Other characters stay.
		/// </summary>
		/// <param name="sText">Text</param>
		/// <param name="encoding">The scale's encoding</param>
		/// <returns>The text with full-width characters</returns>
		public static string GetFullChar(string sText, Encoding encoding)
		{
			if (string.IsNullOrEmpty(sText))
			{
				return sText;
			}
			StringBuilder sb = new StringBuilder(sText.Length);
			foreach (char c in sText)
			{
				bool bSingleByte = (encoding == null) ? (c < 0x80) : (encoding.GetByteCount(new char[] { c }) == 1);
				if (bSingleByte && c == ' ')
				{
					sb.Append('\u3000');
				}
				else if (bSingleByte && c >= '!' && c <= '~')
				{
					sb.Append((char)(c - '!' + '\uFF01'));
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Where the site's text is Big5 (traditional Chinese), turns simplified Chinese
		/// characters typed or pasted into their traditional forms. Elsewhere, or where the
		/// system offers no such mapping, the text stays as it is.
		/// </summary>
		/// <param name="sText">Text to convert in place</param>
		public static void ConvertToBig5(ref string sText)
		{
			if (string.IsNullOrEmpty(sText) || !IsBig5Site())
			{
				return;
			}
			try
			{
				string sConverted = Microsoft.VisualBasic.Strings.StrConv(sText,
					Microsoft.VisualBasic.VbStrConv.TraditionalChinese, 0x0404);
				if (sConverted != null && sConverted.Length == sText.Length)
				{
					sText = sConverted;
				}
			}
			catch (Exception)
			{
				// No simplified-to-traditional mapping on this system: the text stays.
			}
		}

		/// <summary>
		/// The one-character form of ConvertToBig5.
		/// </summary>
		/// <param name="cChar">Character to convert in place</param>
		public static void ConvertToBig5(ref char cChar)
		{
			string sText = cChar.ToString();
			ConvertToBig5(ref sText);
			if (sText.Length == 1)
			{
				cChar = sText[0];
			}
		}

		/// <summary>True when the site's country version uses the Big5 encoding.</summary>
		private static bool IsBig5Site()
		{
			if (SlpApp.theApp.theSetup == null || SlpApp.theApp.theSetup.m_GeneralSettings == null)
			{
				return false;
			}
			Encoding encoding = SlpDescTextUtils.GetEncoding(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion);
			return encoding != null && encoding.CodePage == CODEPAGE_BIG5;
		}

		/// <summary>True when every character is a digit 0-9 (also for empty text).</summary>
		private static bool IsDigits(string s)
		{
			foreach (char c in s)
			{
				if (c < '0' || c > '9')
				{
					return false;
				}
			}
			return true;
		}
	}
}
