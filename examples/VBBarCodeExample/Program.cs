/*
 * Main writes into the folder named by the first argument, or the current folder if none is given.
 * The same Draw routine feeds both targets, so the SVG and the PNG show the same picture.
 */
using System;
using System.Drawing;
using System.IO;
using JalvoRia.VBBarCode;

// Draws a few bars and a caption through BarCodeGraphics, once into an SVG file and once into a PNG.
class Program
{
	/// <summary>
	/// Widths in units of 3 pixels; even indexes are black bars and odd indexes are gaps, so the
	/// first bar is 6 px wide at x = 10, followed by a 3 px gap.
	/// </summary>
	static readonly int[] Bars = { 2, 1, 1, 2, 3, 1, 1, 1, 2, 2, 1, 3 };

	static void Draw(BarCodeGraphics g)
	{
		float x = 10;
		for (int i = 0; i < Bars.Length; i++)
		{
			if (i % 2 == 0)
				g.FillRectangle(Brushes.Black, new RectangleF(x, 10, Bars[i] * 3, 60));
			// The position advances on gaps too, since a gap's width places the next bar.
			x += Bars[i] * 3;
		}
		using (Font font = new Font(FontFamily.GenericSansSerif, 10))
			g.DrawString("4901234", font, Brushes.Black, new PointF(10, 75));
	}

	static void Main(string[] args)
	{
		string dir = args.Length > 0 ? args[0] : ".";
		using (SvgGraphics svg = new SvgGraphics(GraphicsUnit.Pixel, 200, 100, 1.1f, 96, 96))
		{
			Draw(new BarCodeGraphics(svg));
			using (FileStream fs = File.Create(Path.Combine(dir, "barcode.svg")))
				svg.SaveSvg(fs);
		}
		using (Bitmap bmp = new Bitmap(200, 100))
		{
			using (Graphics gr = Graphics.FromImage(bmp))
			{
				// A new Bitmap is transparent, so it is cleared to white to give the bars a
				// background.
				gr.Clear(Color.White);
				Draw(new BarCodeGraphics(gr));
			}
			bmp.Save(Path.Combine(dir, "barcode.png"), System.Drawing.Imaging.ImageFormat.Png);
		}
		Console.WriteLine("wrote barcode.svg and barcode.png in " + Path.GetFullPath(dir));
	}
}
