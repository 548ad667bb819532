using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Helpers for description texts as the scales keep them: plain characters mixed with
	/// control codes written as four characters "\xNN" (NN two hex digits). Every line starts
	/// with the end-of-line code followed by the line's font code, e.g. "\x0d\x05Apples".
	/// </summary>
	public static class SlpDescTextUtils
	{
		/// <summary>End of line: starts each line, followed by the line's font code</summary>
		public const int AC4000_EOL = 0x0D;
		/// <summary>Bold on/off</summary>
		public const int AC4000_BOLD = 0x02;
		/// <summary>Reverse (white on black) on/off</summary>
		public const int AC4000_REVERSE = 0x04;
		/// <summary>Box around the text on/off</summary>
		public const int AC4000_BOX = 0x05;
		/// <summary>Font change: followed by the font code</summary>
		public const int AC4000_FONTID = 0x10;
		/// <summary>Colour: followed by the colour code and the part code</summary>
		public const int AC4000_COLOR = 0x11;
		/// <summary>Effect: followed by the effect code</summary>
		public const int AC4000_EFFECT = 0x12;

		/// <summary>Colour code: no colour</summary>
		public const int AC4000_COLOR_NONE = 0x00;
		/// <summary>Colour code: red</summary>
		public const int AC4000_COLOR_RED = 0x01;
		/// <summary>Colour code: blue</summary>
		public const int AC4000_COLOR_BLUE = 0x02;

		/// <summary>Part code: the title</summary>
		public const int AC4000_PART_TITLE = 0x01;
		/// <summary>Part code: the text</summary>
		public const int AC4000_PART_TEXT = 0x02;
		/// <summary>Part code: the border</summary>
		public const int AC4000_PART_BORDER = 0x03;

		/// <summary>Effect code: shadow</summary>
		public const int AC4000_MOD_SHADOW = 0x01;
		/// <summary>Effect code: outline</summary>
		public const int AC4000_MOD_OUTLINE = 0x02;

		/// <summary>Line start used by UNI-7 key texts for their first line</summary>
		private const int UNI7_FIRST_LINE = 0x14;

		/// <summary>
		/// True when a control code "\xNN" (or "\XNN") starts at nIdx.
		/// </summary>
		public static bool IsControlChar(char[] aChars, int nIdx)
		{
			if (aChars == null || nIdx < 0 || nIdx + 3 >= aChars.Length)
			{
				return false;
			}
			return aChars[nIdx] == '\\'
				&& (aChars[nIdx + 1] == 'x' || aChars[nIdx + 1] == 'X')
				&& IsHexDigit(aChars[nIdx + 2])
				&& IsHexDigit(aChars[nIdx + 3]);
		}

		/// <summary>
		/// The value of the control code starting at nIdx ("\x0d" gives 13), or -1 when there is
		/// none.
		/// </summary>
		public static int ControlCharValue(char[] aChars, int nIdx)
		{
			if (!IsControlChar(aChars, nIdx))
			{
				return -1;
			}
			return HexValue(aChars[nIdx + 2]) * 16 + HexValue(aChars[nIdx + 3]);
		}

		/// <summary>
		/// The text with its control codes written in lower case ("\X0D" becomes "\x0d"), so two
		/// texts can be compared as strings. Other characters stay.
		/// </summary>
		public static string ConvertCtrlToLower(char[] aChars)
		{
			if (aChars == null)
			{
				return string.Empty;
			}
			char[] aResult = (char[])aChars.Clone();
			for (int i = 0; i < aResult.Length; i++)
			{
				if (IsControlChar(aResult, i))
				{
					aResult[i + 1] = 'x';
					aResult[i + 2] = char.ToLowerInvariant(aResult[i + 2]);
					aResult[i + 3] = char.ToLowerInvariant(aResult[i + 3]);
					i += 3;
				}
			}
			return new string(aResult);
		}

		/// <summary>
		/// The plain text of a description: control codes removed, lines separated by "\r\n".
		/// </summary>
		public static string GetAsText(string sDescText)
		{
			if (string.IsNullOrEmpty(sDescText))
			{
				return string.Empty;
			}
			char[] aChars = sDescText.ToCharArray();
			StringBuilder sb = new StringBuilder();
			int nIdx = 0;
			bool bFirst = true;
			while (nIdx < aChars.Length)
			{
				string sLine = GetNextLineText(aChars, ref nIdx);
				if (!bFirst)
				{
					sb.Append("\r\n");
				}
				sb.Append(sLine);
				bFirst = false;
			}
			return sb.ToString();
		}

		/// <summary>
		/// The plain text of a description's first line.
		/// </summary>
		public static string GetFirstLine(string sDescText)
		{
			if (string.IsNullOrEmpty(sDescText))
			{
				return string.Empty;
			}
			return GetNextLineText(sDescText.ToCharArray(), 0);
		}

		/// <summary>
		/// The plain text of the line starting at nIdx; nIdx moves on to the start of the next
		/// line (or the end of the text). The line's start code and font code are skipped, other
		/// control codes left out.
		/// </summary>
		public static string GetNextLineText(char[] aChars, ref int nIdx)
		{
			StringBuilder sb = new StringBuilder();
			if (aChars == null)
			{
				return string.Empty;
			}
			if (nIdx < 0)
			{
				nIdx = 0;
			}
			bool bLineStarted = false;
			while (nIdx < aChars.Length)
			{
				if (IsControlChar(aChars, nIdx))
				{
					int nCode = ControlCharValue(aChars, nIdx);
					if (nCode == AC4000_EOL || nCode == UNI7_FIRST_LINE)
					{
						if (bLineStarted)
						{
							// The next line starts here.
							break;
						}
						bLineStarted = true;
						nIdx += 4;
						SkipFontCode(aChars, ref nIdx);
						continue;
					}
					bLineStarted = true;
					nIdx += 4;
					continue;
				}
				if (aChars[nIdx] == '\r' || aChars[nIdx] == '\n')
				{
					// A plain line break also ends the line.
					nIdx++;
					if (aChars[nIdx - 1] == '\r' && nIdx < aChars.Length && aChars[nIdx] == '\n')
					{
						nIdx++;
					}
					break;
				}
				bLineStarted = true;
				sb.Append(aChars[nIdx]);
				nIdx++;
			}
			return sb.ToString();
		}

		/// <summary>
		/// The plain text of the line starting at nIdx.
		/// </summary>
		public static string GetNextLineText(char[] aChars, int nIdx)
		{
			int nPos = nIdx;
			return GetNextLineText(aChars, ref nPos);
		}

		/// <summary>
		/// Reads a UNI-7 key text: returns the font of its first line (the code after the line
		/// start, as a number) and gives the lines' plain texts separated by "\r\n".
		/// Returns -1 when the text starts without a font.
		/// </summary>
		/// <param name="sText">Stored key text</param>
		/// <param name="sRealText">The key's text without codes</param>
		/// <returns>Font number or -1</returns>
		public static int GetUni7FontAsText(string sText, out string sRealText)
		{
			sRealText = string.Empty;
			if (string.IsNullOrEmpty(sText))
			{
				return -1;
			}
			char[] aChars = sText.ToCharArray();
			int nFont = -1;
			int nCode = ControlCharValue(aChars, 0);
			if (nCode == AC4000_EOL || nCode == UNI7_FIRST_LINE)
			{
				int nPos = 4;
				nFont = ReadFontCode(aChars, ref nPos);
			}
			sRealText = GetAsText(sText);
			return nFont;
		}

		/// <summary>
		/// The line start and font code for a font: "\x0d" followed by the font as "\xNN".
		/// </summary>
		public static string GetScaleFontString(int nFontId)
		{
			return "\\x0d" + ControlCode(nFontId);
		}

		/// <summary>
		/// The default font of a line: the entry for the line in the list of line fonts, or
		/// nDefaultFont when the list has none for it. With neither (nDefaultFont -1, a text
		/// of a table with no line fonts), the first font of the setup's scale fonts.
		/// </summary>
		public static int GetDefaultFont(ArrayList aDefaultFonts, int nLineNo, int nDefaultFont)
		{
			if (aDefaultFonts == null || nLineNo < 0 || nLineNo >= aDefaultFonts.Count || aDefaultFonts[nLineNo] == null)
			{
				SlpSetup setup = SlpApp.theApp.theSetup;
				if (nDefaultFont < 0 && setup != null && setup.m_ScaleFontSettings != null
					&& setup.m_ScaleFontSettings.m_aScaleFonts.Count > 0)
				{
					return ((SlpScaleFont)setup.m_ScaleFontSettings.m_aScaleFonts[0]).m_nId;
				}
				return nDefaultFont;
			}
			return Convert.ToInt32(aDefaultFonts[nLineNo], CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The default fonts of the lines of a table's description: for the item (PLU) tables the
		/// setup's PLU line fonts when those are in use, else none (each line then takes the
		/// text box's default font).
		/// </summary>
		public static ArrayList GetDefaultLineFonts(SlpDataTableId nTableId)
		{
			ArrayList aFonts = new ArrayList();
			SlpSetup setup = SlpApp.theApp.theSetup;
			if (setup == null || setup.m_ScaleFontSettings == null)
			{
				return aFonts;
			}
			if ((nTableId == SlpDataTableId.PLU || nTableId == SlpDataTableId.PLUS)
				&& setup.m_ScaleFontSettings.m_bUsePluDefLineFonts
				&& setup.m_ScaleFontSettings.m_aPluLineFonts != null)
			{
				aFonts.AddRange(setup.m_ScaleFontSettings.m_aPluLineFonts);
			}
			return aFonts;
		}

		/// <summary>
		/// The text encoding the scales use for a country version.
		/// </summary>
		public static Encoding GetEncoding(SlpCountryVersion nCountry)
		{
			return GetEncodingByCodePage(GetCodePage(nCountry));
		}

		/// <summary>
		/// The number of bytes a character takes in the site's encoding (1 or 2).
		/// </summary>
		public static int CharNumBytes(char ch)
		{
			if (ch < 0x80)
			{
				return 1;
			}
			Encoding encoding = null;
			if (SlpApp.theApp.theSetup != null && SlpApp.theApp.theSetup.m_GeneralSettings != null)
			{
				encoding = GetEncoding(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion);
			}
			if (encoding == null)
			{
				return (ch < 0x100) ? 1 : 2;
			}
			int nBytes = encoding.GetByteCount(new char[] { ch });
			return (nBytes > 1) ? 2 : 1;
		}

		/// <summary>
		/// True when every character of the text has a code in the encoding.
		/// </summary>
		public static bool CanEncode(Encoding encoding, string sText)
		{
			Encoding strict = Encoding.GetEncoding(encoding.CodePage, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
			try
			{
				strict.GetBytes(sText);
			}
			catch (EncoderFallbackException)
			{
				return false;
			}
			return true;
		}

		/// <summary>A value as a control code "\xNN".</summary>
		public static string ControlCode(int nValue)
		{
			return "\\x" + (nValue & 0xFF).ToString("x2", CultureInfo.InvariantCulture);
		}

		/// <summary>The Windows code page of a country version's scale texts.</summary>
		private static int GetCodePage(SlpCountryVersion nCountry)
		{
			if (nCountry == SlpCountryVersion.THAILAND)
			{
				return 874;
			}
			if (nCountry == SlpCountryVersion.VIET_NAM)
			{
				return 1258;
			}
			if (nCountry == SlpCountryVersion.JAPAN)
			{
				return 932;
			}
			if (nCountry == SlpCountryVersion.KOREA)
			{
				return 949;
			}
			if (nCountry == SlpCountryVersion.CHINA)
			{
				return 936;
			}
			if (nCountry == SlpCountryVersion.HongKongBig5 || nCountry == SlpCountryVersion.TAIWAN
				|| nCountry == SlpCountryVersion.CHINESE_TRADITIONAL)
			{
				return 950;
			}
			if (nCountry == SlpCountryVersion.RUSSIA || nCountry == SlpCountryVersion.BELARUS_RUSSIA
				|| nCountry == SlpCountryVersion.SASBON_RUSSIA)
			{
				return 1251;
			}
			if (nCountry == SlpCountryVersion.POLAND || nCountry == SlpCountryVersion.Hungary)
			{
				return 1250;
			}
			if (nCountry == SlpCountryVersion.HEBREW)
			{
				return 1255;
			}
			if (nCountry == SlpCountryVersion.QATAR)
			{
				return 1256;
			}
			return 1252;
		}

		/// <summary>An encoding by code page; the system default when it has no such code page.</summary>
		private static Encoding GetEncodingByCodePage(int nCodePage)
		{
			try
			{
				return Encoding.GetEncoding(nCodePage);
			}
			catch (Exception)
			{
				return Encoding.Default;
			}
		}

		/// <summary>
		/// Skips the font code after a line start: a control code, or (in older key texts) one
		/// plain character.
		/// </summary>
		private static void SkipFontCode(char[] aChars, ref int nIdx)
		{
			ReadFontCode(aChars, ref nIdx);
		}

		/// <summary>Reads the font code at nIdx (see SkipFontCode); -1 when the text ends.</summary>
		private static int ReadFontCode(char[] aChars, ref int nIdx)
		{
			if (nIdx >= aChars.Length)
			{
				return -1;
			}
			if (IsControlChar(aChars, nIdx))
			{
				int nCode = ControlCharValue(aChars, nIdx);
				nIdx += 4;
				return nCode;
			}
			int nChar = aChars[nIdx];
			nIdx++;
			return nChar;
		}

		private static bool IsHexDigit(char c)
		{
			return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
		}

		private static int HexValue(char c)
		{
			if (c >= '0' && c <= '9')
			{
				return c - '0';
			}
			if (c >= 'a' && c <= 'f')
			{
				return c - 'a' + 10;
			}
			return c - 'A' + 10;
		}
	}
}
