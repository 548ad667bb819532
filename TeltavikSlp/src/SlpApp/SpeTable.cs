using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Prints one page of a sales transaction (receipt) report, top to bottom in millimetres:
	/// the header, the item rows, the totals and the footer, in the row layout the report's
	/// data gives (SalesTransactionData). Rows are 5 mm high; a header or footer row is
	/// [rows it takes, centred?, texts...], an item or total row the texts of its columns.
	/// </summary>
	public class SpeTable
	{
		/// <summary>Height of a printed row, mm</summary>
		private const float ROW_HEIGHT = 5f;
		/// <summary>Left and right margin, mm</summary>
		private const float MARGIN = 10f;
		/// <summary>Characters a centred header or footer line takes before it wraps</summary>
		private const int WRAP_CHARS = 40;

		/// <summary>Where the next row is printed, mm from the top</summary>
		private float m_fY = MARGIN;

		/// <summary>Prints the header rows; the items start 7 mm below them.</summary>
		public void DrawHeaderCondition(Graphics g, ArrayList aRows)
		{
			DrawTextRows(g, aRows);
			m_fY += 7f;
		}

		/// <summary>
		/// Prints one item's rows; a title row (field names) is underlined. 2 mm follow the item.
		/// </summary>
		public void DrawDataBody(Graphics g, ArrayList aRows)
		{
			if (aRows == null)
			{
				return;
			}
			using (Font font = SlpUtils.GetReportFont(10))
			using (Pen pen = new Pen(Color.Black, 0.2f))
			{
				foreach (object oRow in aRows)
				{
					IList aCells = oRow as IList;
					if (aCells == null)
					{
						continue;
					}
					DrawColumns(g, font, aCells, 0);
					if (IsTitleRow(aCells))
					{
						g.DrawLine(pen, MARGIN, m_fY + ROW_HEIGHT, PageWidth(g) - MARGIN, m_fY + ROW_HEIGHT);
					}
					m_fY += ROW_HEIGHT;
				}
			}
			m_fY += 2f;
		}

		/// <summary>Prints the totals rows, under a line.</summary>
		public void DrawDataSummary(Graphics g, ArrayList aRows)
		{
			if (aRows == null)
			{
				return;
			}
			using (Pen pen = new Pen(Color.Black, 0.3f))
			{
				g.DrawLine(pen, MARGIN, m_fY, PageWidth(g) - MARGIN, m_fY);
			}
			m_fY += 2f;
			using (Font font = SlpUtils.GetReportFont(10))
			{
				foreach (object oRow in aRows)
				{
					IList aCells = oRow as IList;
					if (aCells != null)
					{
						DrawColumns(g, font, aCells, 0);
					}
					m_fY += ROW_HEIGHT;
				}
			}
			m_fY += 5f;
		}

		/// <summary>Prints the footer rows.</summary>
		public void DrawFooterCondition(Graphics g, ArrayList aRows)
		{
			DrawTextRows(g, aRows);
		}

		/// <summary>Prints header or footer rows: [rows, centred?, texts...].</summary>
		private void DrawTextRows(Graphics g, ArrayList aRows)
		{
			if (aRows == null)
			{
				return;
			}
			using (Font font = SlpUtils.GetReportFont(10))
			{
				foreach (object oRow in aRows)
				{
					IList aRow = oRow as IList;
					if (aRow == null || aRow.Count < 2)
					{
						continue;
					}
					int nRows = Math.Max(1, Convert.ToInt32(aRow[0]));
					bool bCentred = Convert.ToBoolean(aRow[1]);
					if (bCentred)
					{
						string sText = (aRow.Count > 2 && aRow[2] != null) ? aRow[2].ToString() : string.Empty;
						float fY = m_fY;
						foreach (string sLine in Wrap(sText))
						{
							SizeF size = g.MeasureString(sLine, font);
							using (Brush brush = new SolidBrush(Color.Black))
							{
								DrawText(g, sLine, font, brush, new RectangleF((PageWidth(g) - size.Width) / 2f, fY, size.Width + MARGIN, ROW_HEIGHT));
							}
							fY += ROW_HEIGHT;
						}
					}
					else
					{
						DrawColumns(g, font, aRow, 2);
					}
					m_fY += nRows * ROW_HEIGHT;
				}
			}
		}

		/// <summary>Prints a row's cells from nFirst on in equal columns across the page.</summary>
		private void DrawColumns(Graphics g, Font font, IList aCells, int nFirst)
		{
			int nCount = aCells.Count - nFirst;
			if (nCount <= 0)
			{
				return;
			}
			float fWidth = (PageWidth(g) - 2 * MARGIN) / nCount;
			using (Brush brush = new SolidBrush(Color.Black))
			{
				for (int i = 0; i < nCount; i++)
				{
					object cell = aCells[nFirst + i];
					string sText = (cell == null || cell is bool) ? string.Empty : cell.ToString();
					RectangleF rect = new RectangleF(MARGIN + i * fWidth, m_fY, fWidth, ROW_HEIGHT);
					DrawText(g, sText, font, brush, rect);
				}
			}
		}

		/// <summary>
		/// Prints a text in a place given in millimetres. It is drawn in points, as
		/// DataGridViewPrinter.DrawInPoints has pages drawn: Mono's printer graphics place text
		/// in points whatever the page unit, so in points it lands where the lines are.
		/// </summary>
		private static void DrawText(Graphics g, string sText, Font font, Brush brush, RectangleF rect)
		{
			const float POINTS_PER_MM = 72f / 25.4f;
			GraphicsUnit unit = g.PageUnit;
			g.PageUnit = GraphicsUnit.Point;
			g.DrawString(sText, font, brush, new RectangleF(rect.X * POINTS_PER_MM, rect.Y * POINTS_PER_MM, rect.Width * POINTS_PER_MM, rect.Height * POINTS_PER_MM));
			g.PageUnit = unit;
		}

		/// <summary>A title row holds only texts (the field names); data rows hold numbers too.</summary>
		private static bool IsTitleRow(IList aCells)
		{
			foreach (object cell in aCells)
			{
				if (!(cell is string))
				{
					return false;
				}
			}
			return aCells.Count > 0;
		}

		/// <summary>The lines of a text: its own lines, each wrapped at WRAP_CHARS characters.</summary>
		private static ArrayList Wrap(string sText)
		{
			ArrayList aLines = new ArrayList();
			foreach (string sLine in sText.Replace("\r\n", "\n").Split('\n'))
			{
				string s = sLine;
				while (s.Length > WRAP_CHARS)
				{
					aLines.Add(s.Substring(0, WRAP_CHARS));
					s = s.Substring(WRAP_CHARS);
				}
				aLines.Add(s);
			}
			return aLines;
		}

		/// <summary>
		/// Width of the printable page, mm (the page unit is millimetres): the visible area, or
		/// the default page's paper where the printer's graphics give no visible area (Mono's).
		/// </summary>
		private static float PageWidth(Graphics g)
		{
			if (!g.IsVisibleClipEmpty)
			{
				return g.VisibleClipBounds.Width;
			}
			PageSettings page = new PageSettings();
			return (page.Landscape ? page.PaperSize.Height : page.PaperSize.Width) * 0.254f;
		}
	}
}
