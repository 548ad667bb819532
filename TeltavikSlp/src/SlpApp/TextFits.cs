using System;
using System.Text;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Measures description texts against what a scale can hold, in the site's encoding.
	/// </summary>
	internal static class TextFits
	{
		/// <summary>The site's text encoding.</summary>
		public static Encoding SiteEncoding
		{
			get
			{
				if (theApp.theSetup == null || theApp.theSetup.m_GeneralSettings == null)
				{
					return Encoding.Default;
				}
				return SlpDescTextUtils.GetEncoding(theApp.theSetup.m_GeneralSettings.m_nCountryVersion);
			}
		}

		/// <summary>
		/// True when a description has at most nMaxLines lines and each line's plain text at most
		/// nMaxLineBytes bytes.
		/// </summary>
		public static bool Lines(string sDescText, int nMaxLines, int nMaxLineBytes)
		{
			if (string.IsNullOrEmpty(sDescText))
			{
				return true;
			}
			Encoding encoding = SiteEncoding;
			char[] aChars = sDescText.ToCharArray();
			int nIdx = 0;
			int nLines = 0;
			while (nIdx < aChars.Length)
			{
				string sLine = SlpDescTextUtils.GetNextLineText(aChars, ref nIdx);
				nLines++;
				if (nLines > nMaxLines || encoding.GetByteCount(sLine) > nMaxLineBytes)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>The bytes a description takes on the scale (codes one byte each).</summary>
		public static int Bytes(string sDescText)
		{
			return SlpConvert.GetScaleDescTextLength(SiteEncoding, sDescText, default(Teltavik.Slp.Setup.SlpScaleModel));
		}
	}
}
