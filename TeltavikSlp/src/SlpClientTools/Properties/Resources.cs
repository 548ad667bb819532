using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

// The log-on and first-run windows read their pictures as
// global::SlpClientTools.Properties.Resources; the report generators have a using of
// Teltavik.Slp.SlpClientTools.Properties, declared here with nothing in it.
namespace Teltavik.Slp.SlpClientTools.Properties
{
}

namespace SlpClientTools.Properties
{
	/// <summary>
	/// The client program's pictures: the product banner of each program (main program, setup
	/// utility, maintenance utility, in the full, Lite and 800 series editions) and the company
	/// logo. The product's artwork is not part of the sources, so each picture is drawn: a
	/// banner of the picture's size with its caption, made once and kept.
	/// </summary>
	internal static class Resources
	{
		private static readonly Dictionary<string, Bitmap> s_pictures = new Dictionary<string, Bitmap>();

		/// <summary>Banner size of the log-on window.</summary>
		private static readonly Size BANNER_SIZE = new Size(640, 390);
		/// <summary>Size of the company logo of the first-run window.</summary>
		private static readonly Size LOGO_SIZE = new Size(254, 104);

		internal static Bitmap SLP_Data_Management_for_Scales
		{
			get { return GetPicture("SLP_Data_Management_for_Scales", "SLP Data Management for Scales", BANNER_SIZE); }
		}

		internal static Bitmap SLP_Setup_Utility
		{
			get { return GetPicture("SLP_Setup_Utility", "SLP Setup Utility", BANNER_SIZE); }
		}

		internal static Bitmap SLP_Maintenance_Utility
		{
			get { return GetPicture("SLP_Maintenance_Utility", "SLP Maintenance Utility", BANNER_SIZE); }
		}

		internal static Bitmap SLPLite_Data_Management_for_Scales
		{
			get { return GetPicture("SLPLite_Data_Management_for_Scales", "SLP Lite Data Management for Scales", BANNER_SIZE); }
		}

		internal static Bitmap SLPLite_Setup_Utility
		{
			get { return GetPicture("SLPLite_Setup_Utility", "SLP Lite Setup Utility", BANNER_SIZE); }
		}

		internal static Bitmap SLPLite_Maintenance_Utility
		{
			get { return GetPicture("SLPLite_Maintenance_Utility", "SLP Lite Maintenance Utility", BANNER_SIZE); }
		}

		internal static Bitmap _800SeriesMain
		{
			get { return GetPicture("_800SeriesMain", "800 Series", BANNER_SIZE); }
		}

		internal static Bitmap _800SeriesSetup
		{
			get { return GetPicture("_800SeriesSetup", "800 Series Setup Utility", BANNER_SIZE); }
		}

		internal static Bitmap _800SeriesMaintenance
		{
			get { return GetPicture("_800SeriesMaintenance", "800 Series Maintenance Utility", BANNER_SIZE); }
		}

		internal static Bitmap Teltavik
		{
			get { return GetPicture("Teltavik", "Teltavik", LOGO_SIZE); }
		}

		/// <summary>
		/// The picture of that name, drawn the first time: white, a blue band along the foot,
		/// the caption centred. A window may dispose of its picture, so a disposed one is drawn
		/// again.
		/// </summary>
		private static Bitmap GetPicture(string sName, string sCaption, Size size)
		{
			lock (s_pictures)
			{
				Bitmap picture;
				if (s_pictures.TryGetValue(sName, out picture) && IsAlive(picture))
					return picture;

				picture = new Bitmap(size.Width, size.Height);
				using (Graphics g = Graphics.FromImage(picture))
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
					g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
					g.Clear(Color.White);
					Rectangle band = new Rectangle(0, size.Height * 3 / 4, size.Width, size.Height / 4);
					using (Brush bandBrush = new LinearGradientBrush(band, Color.SteelBlue, Color.Navy, LinearGradientMode.Horizontal))
						g.FillRectangle(bandBrush, band);
					float fFontSize = Math.Max(8f, size.Height / 12f);
					using (Font font = new Font(FontFamily.GenericSansSerif, fFontSize, FontStyle.Bold, GraphicsUnit.Pixel))
					using (StringFormat format = new StringFormat())
					{
						format.Alignment = StringAlignment.Center;
						format.LineAlignment = StringAlignment.Center;
						g.DrawString(sCaption, font, Brushes.Navy, new RectangleF(0, 0, size.Width, band.Top), format);
					}
				}
				s_pictures[sName] = picture;
				return picture;
			}
		}

		private static bool IsAlive(Bitmap picture)
		{
			try
			{
				return picture.Width > 0;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}
	}
}
