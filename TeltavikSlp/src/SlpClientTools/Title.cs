using System;
using System.Collections.Generic;
using System.Drawing;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Draws the head of a printed list report: the title, centred, and the condition lines
	/// under it.
	/// </summary>
	public class Title
	{
		/// <summary>
		/// Set while the sales transaction list prints: its condition joins its lines with '#'
		/// (date range, then the total amount) instead of tabs.
		/// </summary>
		public static bool bIsSalePrintList = false;

		/// <summary>
		/// The condition's lines: split at '#' for the sales list, otherwise at tabs and line
		/// breaks; empty lines are dropped.
		/// </summary>
		internal static List<string> GetConditionLines(string sCondition)
		{
			List<string> lines = new List<string>();
			if (string.IsNullOrEmpty(sCondition))
				return lines;
			char[] separators = bIsSalePrintList ? new char[] { '#' } : new char[] { '\t', '\n', '\r' };
			foreach (string sLine in sCondition.Split(separators))
			{
				if (sLine.Trim().Length > 0)
					lines.Add(sLine.TrimEnd());
			}
			return lines;
		}

		/// <summary>
		/// Draws the title and the condition at the top of the area and returns the height
		/// used, in the graphics' page unit.
		/// </summary>
		internal static float Draw(Graphics g, RectangleF area, string sTitle, string sCondition, Font titleFont, Font font)
		{
			float fY = area.Top;
			if (!string.IsNullOrEmpty(sTitle))
			{
				SizeF size = g.MeasureString(sTitle, titleFont, (int)area.Width);
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					g.DrawString(sTitle, titleFont, Brushes.Black, new RectangleF(area.Left, fY, area.Width, size.Height), format);
				}
				fY += size.Height * 1.5f;
			}
			foreach (string sLine in GetConditionLines(sCondition))
			{
				SizeF size = g.MeasureString(sLine, font, (int)area.Width);
				g.DrawString(sLine, font, Brushes.Black, new RectangleF(area.Left, fY, area.Width, size.Height));
				fY += size.Height;
			}
			return fY - area.Top + font.GetHeight(g) * 0.5f;
		}
	}
}
