using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Draws a description as the picture the scale prints: black text on white, one text line
	/// a printed line, as wide as the label's description area.
	/// </summary>
	public static class DescBitmap
	{
		/// <summary>Printer dots a millimetre (8 dots: 203 dpi, 12 dots: 300 dpi)</summary>
		private const int DOTS_PER_MM = 8;
		private const int DOTS_PER_MM_12DOT = 12;

		/// <summary>
		/// The picture of a description; null for an empty text or width.
		/// </summary>
		/// <param name="sText">The text, lines separated by line breaks</param>
		/// <param name="nLabelWidth">Width of the label's description area, mm</param>
		/// <param name="nFontSize">Font size, printer dots</param>
		/// <param name="nLineSpacing">Dots between lines</param>
		/// <param name="bIs12DotPrinter">True for a 12 dots/mm printer</param>
		/// <param name="bTrueColor">True for a 24-bit picture (else 1 bit a dot, as the scale takes it)</param>
		/// <returns>The picture</returns>
		public static Bitmap createBitmap(string sText, int nLabelWidth, int nFontSize, int nLineSpacing, bool bIs12DotPrinter, bool bTrueColor)
		{
			if (string.IsNullOrEmpty(sText) || nLabelWidth <= 0)
			{
				return null;
			}
			string[] aLines = sText.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
			int nWidth = nLabelWidth * (bIs12DotPrinter ? DOTS_PER_MM_12DOT : DOTS_PER_MM);
			int nLineHeight = Math.Max(nFontSize, 1) + Math.Max(nLineSpacing, 0);
			int nHeight = Math.Max(nLineHeight * aLines.Length, 1);

			Bitmap bitmap = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Font font = DescBitmapUtil.GetFont(nFontSize))
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			{
				g.Clear(Color.White);
				// No smoothing: the printer has black or white dots only.
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
				format.Trimming = StringTrimming.None;
				for (int i = 0; i < aLines.Length; i++)
				{
					g.DrawString(aLines[i], font, Brushes.Black, new RectangleF(0, i * nLineHeight, nWidth, nLineHeight), format);
				}
			}
			if (bTrueColor)
			{
				return bitmap;
			}
			Bitmap monochrome = ToMonochrome(bitmap);
			if (!ReferenceEquals(monochrome, bitmap))
			{
				bitmap.Dispose();
			}
			return monochrome;
		}

		/// <summary>The picture with 1 bit a dot (dark dots black); the picture itself where that cannot be made.</summary>
		private static Bitmap ToMonochrome(Bitmap bitmap)
		{
			try
			{
				Bitmap monochrome = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format1bppIndexed);
				BitmapData data = monochrome.LockBits(new Rectangle(0, 0, monochrome.Width, monochrome.Height),
					ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
				try
				{
					byte[] aRow = new byte[data.Stride];
					for (int y = 0; y < bitmap.Height; y++)
					{
						Array.Clear(aRow, 0, aRow.Length);
						for (int x = 0; x < bitmap.Width; x++)
						{
							// Palette entry 1 is white: light dots set their bit.
							if (bitmap.GetPixel(x, y).GetBrightness() >= 0.5f)
							{
								aRow[x >> 3] |= (byte)(0x80 >> (x & 7));
							}
						}
						System.Runtime.InteropServices.Marshal.Copy(aRow, 0, data.Scan0 + y * data.Stride, aRow.Length);
					}
				}
				finally
				{
					monochrome.UnlockBits(data);
				}
				return monochrome;
			}
			catch (Exception)
			{
				return bitmap;
			}
		}
	}
}
