using System;
using System.Collections.Generic;
using System.Drawing;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Draws the body of a printed list report page by page: a heading row with the column
	/// names, then as many rows as fit. Column widths are relative; the columns share the
	/// page width in their proportion.
	/// </summary>
	public class Table
	{
		/// <summary>
		/// Draws a frame round every cell (otherwise only a line under the heading).
		/// </summary>
		public static bool isDrawLine = false;

		/// <summary>
		/// The last row is a total row: drawn in bold, with a line above it.
		/// </summary>
		public static bool isHasTotalRow = false;

		/// <summary>
		/// Prints the date and time of printing at the foot of each page.
		/// </summary>
		public static bool isNowDraw = false;

		private const float CELL_PADDING = 2f;

		private string[] m_asNames;
		private int[] m_anWidths;
		private StringAlignment[] m_aAligns;
		private IList<string[]> m_aRows;
		private Font m_font;

		/// <param name="asNames">Column names.</param>
		/// <param name="anWidths">Relative column widths, one a column.</param>
		/// <param name="aAligns">Column alignments, one a column.</param>
		/// <param name="aRows">Rows of cell texts.</param>
		/// <param name="font">Font of the cells.</param>
		internal Table(string[] asNames, int[] anWidths, StringAlignment[] aAligns, IList<string[]> aRows, Font font)
		{
			m_asNames = asNames;
			m_anWidths = anWidths;
			m_aAligns = aAligns;
			m_aRows = aRows;
			m_font = font;
		}

		/// <summary>
		/// Number of rows, the total row included.
		/// </summary>
		internal int RowCount
		{
			get { return m_aRows.Count; }
		}

		/// <summary>
		/// Draws the heading and the rows from nFirstRow that fit in the area; returns the
		/// index of the first row not drawn (RowCount when all are). At least one row is drawn
		/// on a page, however tall.
		/// </summary>
		internal int DrawPage(Graphics g, RectangleF area, int nFirstRow)
		{
			float[] afLefts;
			float[] afWidths;
			GetColumns(area, out afLefts, out afWidths);

			float fY = area.Top;
			using (Font boldFont = new Font(m_font, FontStyle.Bold))
			{
				float fHeadHeight = GetRowHeight(g, m_asNames, afWidths, boldFont);
				DrawRow(g, m_asNames, afLefts, afWidths, fY, fHeadHeight, boldFont, true);
				fY += fHeadHeight;
				g.DrawLine(Pens.Black, area.Left, fY, area.Right, fY);

				int nRow = nFirstRow;
				while (nRow < m_aRows.Count)
				{
					bool bTotal = isHasTotalRow && nRow == m_aRows.Count - 1;
					Font font = bTotal ? boldFont : m_font;
					float fHeight = GetRowHeight(g, m_aRows[nRow], afWidths, font);
					if (fY + fHeight > area.Bottom && nRow > nFirstRow)
						break;
					if (bTotal)
						g.DrawLine(Pens.Black, area.Left, fY, area.Right, fY);
					DrawRow(g, m_aRows[nRow], afLefts, afWidths, fY, fHeight, font, false);
					fY += fHeight;
					nRow++;
				}
				return nRow;
			}
		}

		/// <summary>
		/// Draws the date and time of printing in the bottom right corner of the area.
		/// </summary>
		internal static void DrawNow(Graphics g, RectangleF area, Font font)
		{
			string sNow = DateTime.Now.ToString("g");
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Far;
				float fHeight = font.GetHeight(g);
				g.DrawString(sNow, font, Brushes.Black, new RectangleF(area.Left, area.Bottom - fHeight, area.Width, fHeight), format);
			}
		}

		private void GetColumns(RectangleF area, out float[] afLefts, out float[] afWidths)
		{
			int nCols = m_asNames.Length;
			afLefts = new float[nCols];
			afWidths = new float[nCols];
			float fTotal = 0;
			for (int nCol = 0; nCol < nCols; nCol++)
				fTotal += Math.Max(1, m_anWidths[nCol]);
			float fX = area.Left;
			for (int nCol = 0; nCol < nCols; nCol++)
			{
				afLefts[nCol] = fX;
				afWidths[nCol] = area.Width * Math.Max(1, m_anWidths[nCol]) / fTotal;
				fX += afWidths[nCol];
			}
		}

		private float GetRowHeight(Graphics g, string[] asCells, float[] afWidths, Font font)
		{
			float fHeight = font.GetHeight(g);
			for (int nCol = 0; nCol < afWidths.Length && nCol < asCells.Length; nCol++)
			{
				float fWidth = Math.Max(1f, afWidths[nCol] - 2 * CELL_PADDING);
				SizeF size = g.MeasureString(asCells[nCol] ?? string.Empty, font, (int)Math.Ceiling(fWidth));
				fHeight = Math.Max(fHeight, size.Height);
			}
			return fHeight + 2 * CELL_PADDING;
		}

		private void DrawRow(Graphics g, string[] asCells, float[] afLefts, float[] afWidths, float fTop, float fHeight, Font font, bool bHeading)
		{
			using (StringFormat format = new StringFormat())
			{
				format.Trimming = StringTrimming.Character;
				for (int nCol = 0; nCol < afWidths.Length; nCol++)
				{
					RectangleF cell = new RectangleF(afLefts[nCol], fTop, afWidths[nCol], fHeight);
					if (isDrawLine)
						g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
					if (nCol >= asCells.Length)
						continue;
					format.Alignment = bHeading ? StringAlignment.Center : m_aAligns[nCol];
					RectangleF text = RectangleF.Inflate(cell, -CELL_PADDING, -CELL_PADDING);
					g.DrawString(asCells[nCol] ?? string.Empty, font, Brushes.Black, text, format);
				}
			}
		}
	}
}
