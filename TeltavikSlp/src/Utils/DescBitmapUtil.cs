using System;
using System.Drawing;
using System.Globalization;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Description bitmaps: sites whose script the scales' fonts cannot draw (right-to-left
	/// scripts) send item and extra message descriptions to the scales as pictures, kept on the
	/// scale as logos under a key a PLU.
	/// </summary>
	public static class DescBitmapUtil
	{
		/// <summary>Logo key prefix of a PLU's description picture</summary>
		private const string PLU_KEY_PREFIX = "PLU";
		/// <summary>Logo key prefix of a PLU's extra message picture</summary>
		private const string EXTRA_MSG_KEY_PREFIX = "EXM";

		/// <summary>
		/// True where descriptions go to the scales as pictures: the Hebrew and Arabic country
		/// versions.
		/// </summary>
		public static bool IsCreateBitmap()
		{
			if (SlpApp.theApp.theSetup == null || SlpApp.theApp.theSetup.m_GeneralSettings == null)
			{
				return false;
			}
			SlpCountryVersion nCountry = SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion;
			return nCountry == SlpCountryVersion.HEBREW || nCountry == SlpCountryVersion.QATAR;
		}

		/// <summary>The logo key of a PLU's description picture ("PLU00001234").</summary>
		public static string GetPluKey(long nPluNo)
		{
			return PLU_KEY_PREFIX + nPluNo.ToString("D8", CultureInfo.InvariantCulture);
		}

		/// <summary>The logo key of a PLU's extra message picture ("EXM00001234").</summary>
		public static string GetExtraMsgKey(long nPluNo)
		{
			return EXTRA_MSG_KEY_PREFIX + nPluNo.ToString("D8", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The font descriptions are drawn in: Arial (it has the Hebrew and Arabic letters), the
		/// scale font's size in pixels.
		/// </summary>
		public static Font GetFont(int nFontSize)
		{
			return new Font("Arial", Math.Max(nFontSize, 1), FontStyle.Regular, GraphicsUnit.Pixel);
		}
	}
}
