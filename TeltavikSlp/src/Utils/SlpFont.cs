using System;
using System.Drawing;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// The Windows fonts the screens draw scale texts with: FreeSans (the face of the NET4 key
	/// texts) and Tahoma (for Thai and the Chinese setups). Where a face is not installed, the
	/// system's sans-serif face is used.
	/// </summary>
	public static class SlpFont
	{
		//==========================================
		/// <summary>
		/// Returns a FreeSans font.
		/// </summary>
		/// <param name="fSize">Size</param>
		/// <param name="style">Style</param>
		/// <param name="unit">Unit of the size</param>
		/// <returns>The font</returns>
		public static Font GetFreeSans(float fSize, FontStyle style, GraphicsUnit unit)
		{
			return GetFont("FreeSans", fSize, style, unit);
		}

		//==========================================
		/// <summary>
		/// Returns a Tahoma font (size in points).
		/// </summary>
		/// <param name="fSize">Size in points</param>
		/// <param name="style">Style</param>
		/// <returns>The font</returns>
		public static Font GetTahomaXp(float fSize, FontStyle style)
		{
			return GetFont("Tahoma", fSize, style, GraphicsUnit.Point);
		}

		private static Font GetFont(string sFamily, float fSize, FontStyle style, GraphicsUnit unit)
		{
			if (fSize <= 0)
			{
				fSize = 1;
			}
			Font font = new Font(sFamily, fSize, style, unit);
			if (string.Equals(font.FontFamily.Name, sFamily, StringComparison.OrdinalIgnoreCase))
			{
				return font;
			}
			font.Dispose();
			return new Font(FontFamily.GenericSansSerif, fSize, style, unit);
		}
	}
}
