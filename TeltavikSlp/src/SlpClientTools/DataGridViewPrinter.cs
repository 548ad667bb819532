using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Prints the visible columns and rows of a report grid page by page, with the report
	/// title on top of each page and the page number at the foot. A form calls
	/// DrawDataGridView from its PrintDocument's PrintPage handler until it returns false.
	/// Image columns print their pictures, a barcode column prints its codes as EAN-13 bars,
	/// and a break column starts a new page (with its group name as a heading) whenever its
	/// value changes.
	/// </summary>
	public class DataGridViewPrinter
	{
		/// <summary>The grid has an image column (m_nImageCol).</summary>
		public bool m_bIsImage = false;

		/// <summary>
		/// Pictures by row, for image cells that hold no picture themselves: entry n is the
		/// list of row n, whose first item is the picture's bytes. Null when the cells hold
		/// their pictures.
		/// </summary>
		public ArrayList m_aImageList = null;

		/// <summary>Index of the image column; -1 for none.</summary>
		public int m_nImageCol = -1;

		/// <summary>Index of the column whose codes print as barcodes; -1 for none.</summary>
		public int m_nBarCodeCol = -1;

		/// <summary>
		/// The report lists preset images only: pictures print large. Otherwise they print as
		/// thumbnails, one text line high at most four times.
		/// </summary>
		public bool m_bIsPluPresetImageList = false;

		/// <summary>
		/// Index of the (hidden) column that groups the rows: a new group starts on a new page.
		/// -1 for none.
		/// </summary>
		public int m_nBreakKeyIndex = -1;

		/// <summary>
		/// Index of the (hidden) column holding the group's name, printed above the group's
		/// rows; -1 for none.
		/// </summary>
		public int m_nPluListHeaderDeptNameIndex = -1;

		private const float CELL_PADDING = 3f;
		private const float THUMBNAIL_LINES = 4f;

		private DataGridView m_grid;
		private PrintDocument m_printDocument;
		private bool m_bCenterOnPage;
		private bool m_bWithTitle;
		private string m_sTitleText;
		private Font m_titleFont;
		private Color m_titleColor;
		private bool m_bWithPaging;

		// Layout, worked out on the first page.
		private List<int> m_aColumns;
		private float[] m_afColWidths;
		private int m_nNextRow;
		private int m_nPageNo;

		/// <param name="grid">The grid to print.</param>
		/// <param name="printDocument">The document whose PrintPage handler calls DrawDataGridView.</param>
		/// <param name="bCenterOnPage">Centre the table between the margins.</param>
		/// <param name="bWithTitle">Print sTitleText on top of each page.</param>
		/// <param name="sTitleText">Title, one line per line break.</param>
		/// <param name="titleFont">Font of the title; the rows print in the grid's font.</param>
		/// <param name="titleColor">Colour of the title.</param>
		/// <param name="bWithPaging">Print the page number at the foot of each page.</param>
		public DataGridViewPrinter(DataGridView grid, PrintDocument printDocument, bool bCenterOnPage,
			bool bWithTitle, string sTitleText, Font titleFont, Color titleColor, bool bWithPaging)
		{
			m_grid = grid;
			m_printDocument = printDocument;
			// Mono's preview leaves its own print controller on the document, which then prints
			// nothing and gives the next preview no pages: the document gets the one it had back.
			if (printDocument.PrintController.IsPreview)
				printDocument.PrintController = new StandardPrintController();
			m_bCenterOnPage = bCenterOnPage;
			m_bWithTitle = bWithTitle;
			m_sTitleText = sTitleText ?? string.Empty;
			m_titleFont = titleFont;
			m_titleColor = titleColor;
			m_bWithPaging = bWithPaging;
			m_nNextRow = 0;
			m_nPageNo = 0;
		}

		/// <summary>
		/// Draws the next page; returns true while rows are left for another page. After the
		/// last page the printer starts over, so the document can be printed again.
		/// </summary>
		public bool DrawDataGridView(Graphics g)
		{
			// The area inside the margins, from the paper size (in hundredths of an inch, as the
			// printer's graphics measure by default).
			PageSettings settings = m_printDocument.DefaultPageSettings;
			Margins m = settings.Margins;
			int nPaperWidth = settings.Landscape ? settings.PaperSize.Height : settings.PaperSize.Width;
			int nPaperHeight = settings.Landscape ? settings.PaperSize.Width : settings.PaperSize.Height;
			RectangleF area = DrawInPoints(g, new RectangleF(m.Left, m.Top, nPaperWidth - m.Left - m.Right, nPaperHeight - m.Top - m.Bottom), m_printDocument);

			if (m_nPageNo == 0)
				InitLayout(g, area.Width);
			m_nPageNo++;

			Font font = m_grid.DefaultCellStyle.Font ?? m_grid.Font;
			float fTableWidth = 0;
			foreach (float fWidth in m_afColWidths)
				fTableWidth += fWidth;
			float fLeft = m_bCenterOnPage ? area.Left + (area.Width - fTableWidth) / 2 : area.Left;
			float fBottom = area.Bottom - (m_bWithPaging ? font.GetHeight(g) * 1.5f : 0);
			float fY = area.Top;

			if (m_bWithTitle && m_sTitleText.Length > 0)
			{
				using (Brush brush = new SolidBrush(m_titleColor))
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					SizeF size = g.MeasureString(m_sTitleText, m_titleFont, (int)area.Width, format);
					g.DrawString(m_sTitleText, m_titleFont, brush, new RectangleF(area.Left, fY, area.Width, size.Height), format);
					fY += size.Height + font.GetHeight(g) * 0.5f;
				}
			}

			int nRows = GetRowCount();
			if (m_nNextRow < nRows)
			{
				string sGroup = GetGroupName(m_nNextRow);
				if (sGroup != null)
				{
					using (Font boldFont = new Font(font, FontStyle.Bold))
					{
						g.DrawString(sGroup, boldFont, Brushes.Black, fLeft, fY);
						fY += boldFont.GetHeight(g) * 1.3f;
					}
				}
			}

			fY += DrawHeader(g, fLeft, fY);

			object oBreakKey = m_nNextRow < nRows ? GetBreakKey(m_nNextRow) : null;
			bool bFirstOnPage = true;
			while (m_nNextRow < nRows)
			{
				// A new group starts on a new page.
				if (!bFirstOnPage && m_nBreakKeyIndex >= 0 && !object.Equals(GetBreakKey(m_nNextRow), oBreakKey))
					break;
				float fHeight = GetRowHeight(g, m_nNextRow, font);
				if (!bFirstOnPage && fY + fHeight > fBottom)
					break;
				DrawRow(g, m_nNextRow, fLeft, fY, fHeight, font);
				fY += fHeight;
				m_nNextRow++;
				bFirstOnPage = false;
			}

			if (m_bWithPaging)
			{
				string sPage = m_nPageNo.ToString();
				using (StringFormat format = new StringFormat())
				{
					format.Alignment = StringAlignment.Center;
					g.DrawString(sPage, font, Brushes.Black, new RectangleF(area.Left, fBottom, area.Width, area.Bottom - fBottom), format);
				}
			}

			if (m_nNextRow < nRows)
				return true;

			m_nNextRow = 0;
			m_nPageNo = 0;
			return false;
		}

		/// <summary>
		/// Has a page draw in points and gives an area of hundredths of an inch in points. Mono's
		/// printer graphics place text as if the page unit were points, whatever it is, while
		/// lines and pictures follow the page unit: on a page drawn in hundredths of an inch the
		/// text lands away from its cells (clipped off, or off the paper). In points the two meet
		/// on any printer. A preview page (the document's print controller a preview) places both
		/// in hundredths of an inch: it is left in its unit, and the area as it is.
		/// </summary>
		public static RectangleF DrawInPoints(Graphics g, RectangleF area, PrintDocument document)
		{
			if (document.PrintController.IsPreview)
				return area;
			g.PageUnit = GraphicsUnit.Point;
			return new RectangleF(area.X * 0.72f, area.Y * 0.72f, area.Width * 0.72f, area.Height * 0.72f);
		}

		#region Layout
		/// <summary>
		/// Chooses the printed columns (the visible ones) and their widths: each as wide as its
		/// widest text, all narrowed in proportion when they don't fit the page.
		/// </summary>
		private void InitLayout(Graphics g, float fPageWidth)
		{
			Font font = m_grid.DefaultCellStyle.Font ?? m_grid.Font;
			m_aColumns = new List<int>();
			List<float> widths = new List<float>();
			foreach (DataGridViewColumn column in m_grid.Columns)
			{
				if (!column.Visible || column.Index == m_nBreakKeyIndex || column.Index == m_nPluListHeaderDeptNameIndex)
					continue;
				m_aColumns.Add(column.Index);
				float fWidth = g.MeasureString(column.HeaderText ?? string.Empty, m_grid.ColumnHeadersDefaultCellStyle.Font ?? font).Width;
				if (IsImageColumn(column.Index))
				{
					fWidth = Math.Max(fWidth, m_bIsPluPresetImageList ? fPageWidth / 3 : font.GetHeight(g) * THUMBNAIL_LINES * 1.5f);
				}
				else if (column.Index == m_nBarCodeCol)
				{
					fWidth = Math.Max(fWidth, font.GetHeight(g) * 8);
				}
				else
				{
					for (int nRow = 0; nRow < GetRowCount(); nRow++)
					{
						string sText = GetCellText(nRow, column.Index);
						foreach (string sLine in sText.Split('\n'))
							fWidth = Math.Max(fWidth, g.MeasureString(sLine.TrimEnd('\r'), font).Width);
					}
				}
				widths.Add(fWidth + 2 * CELL_PADDING);
			}

			float fTotal = 0;
			foreach (float fWidth in widths)
				fTotal += fWidth;
			float fScale = (fTotal > fPageWidth && fTotal > 0) ? fPageWidth / fTotal : 1f;
			m_afColWidths = new float[widths.Count];
			for (int nCol = 0; nCol < widths.Count; nCol++)
				m_afColWidths[nCol] = widths[nCol] * fScale;
		}

		private bool IsImageColumn(int nCol)
		{
			return m_bIsImage && nCol == m_nImageCol;
		}

		private int GetRowCount()
		{
			int nRows = m_grid.Rows.Count;
			// The grid's empty new row isn't part of the report.
			if (m_grid.AllowUserToAddRows && nRows > 0 && m_grid.Rows[nRows - 1].IsNewRow)
				nRows--;
			return nRows;
		}

		private string GetCellText(int nRow, int nCol)
		{
			object oValue = m_grid.Rows[nRow].Cells[nCol].Value;
			if (oValue == null || oValue is DBNull || oValue is Image || oValue is byte[])
				return string.Empty;
			return Convert.ToString(oValue);
		}

		private object GetBreakKey(int nRow)
		{
			if (m_nBreakKeyIndex < 0 || m_nBreakKeyIndex >= m_grid.Columns.Count)
				return null;
			object oValue = m_grid.Rows[nRow].Cells[m_nBreakKeyIndex].Value;
			return oValue == null ? null : Convert.ToString(oValue);
		}

		private string GetGroupName(int nRow)
		{
			if (m_nPluListHeaderDeptNameIndex < 0 || m_nPluListHeaderDeptNameIndex >= m_grid.Columns.Count)
				return null;
			return GetCellText(nRow, m_nPluListHeaderDeptNameIndex);
		}

		/// <summary>
		/// The picture of an image cell: the cell's own, or the row's entry of m_aImageList.
		/// </summary>
		private Image GetCellImage(int nRow, int nCol, out bool bOwned)
		{
			bOwned = false;
			object oValue = m_grid.Rows[nRow].Cells[nCol].Value;
			if (oValue is Image)
				return (Image)oValue;
			byte[] abImage = oValue as byte[];
			if (abImage == null && m_aImageList != null && nRow < m_aImageList.Count)
			{
				ArrayList aEntry = m_aImageList[nRow] as ArrayList;
				if (aEntry != null && aEntry.Count > 0)
					abImage = aEntry[0] as byte[];
			}
			if (abImage == null || abImage.Length == 0)
				return null;
			try
			{
				using (MemoryStream stream = new MemoryStream(abImage))
				using (Image image = Image.FromStream(stream))
				{
					bOwned = true;
					return new Bitmap(image);
				}
			}
			catch (ArgumentException)
			{
				// Bytes that are no picture print as an empty cell.
				return null;
			}
		}
		#endregion

		#region Drawing
		private float DrawHeader(Graphics g, float fLeft, float fTop)
		{
			Font font = m_grid.ColumnHeadersDefaultCellStyle.Font ?? m_grid.Font;
			float fHeight = font.GetHeight(g);
			for (int nCol = 0; nCol < m_aColumns.Count; nCol++)
			{
				string sText = m_grid.Columns[m_aColumns[nCol]].HeaderText ?? string.Empty;
				SizeF size = g.MeasureString(sText, font, (int)Math.Max(1, m_afColWidths[nCol] - 2 * CELL_PADDING));
				fHeight = Math.Max(fHeight, size.Height);
			}
			fHeight += 2 * CELL_PADDING;

			float fX = fLeft;
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				for (int nCol = 0; nCol < m_aColumns.Count; nCol++)
				{
					RectangleF cell = new RectangleF(fX, fTop, m_afColWidths[nCol], fHeight);
					g.FillRectangle(Brushes.Gainsboro, cell);
					g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
					g.DrawString(m_grid.Columns[m_aColumns[nCol]].HeaderText ?? string.Empty, font, Brushes.Black,
						RectangleF.Inflate(cell, -CELL_PADDING, -CELL_PADDING), format);
					fX += m_afColWidths[nCol];
				}
			}
			return fHeight;
		}

		private float GetRowHeight(Graphics g, int nRow, Font font)
		{
			float fLine = font.GetHeight(g);
			float fHeight = fLine;
			for (int nCol = 0; nCol < m_aColumns.Count; nCol++)
			{
				int nGridCol = m_aColumns[nCol];
				float fWidth = Math.Max(1, m_afColWidths[nCol] - 2 * CELL_PADDING);
				if (IsImageColumn(nGridCol))
				{
					bool bOwned;
					Image image = GetCellImage(nRow, nGridCol, out bOwned);
					if (image != null)
					{
						float fImageHeight = image.Height * fWidth / Math.Max(1, image.Width);
						float fMax = m_bIsPluPresetImageList ? fWidth : fLine * THUMBNAIL_LINES;
						fHeight = Math.Max(fHeight, Math.Min(fImageHeight, fMax));
						if (bOwned)
							image.Dispose();
					}
				}
				else if (nGridCol == m_nBarCodeCol && IsEan13(GetCellText(nRow, nGridCol)))
				{
					fHeight = Math.Max(fHeight, fLine * 3);
				}
				else
				{
					SizeF size = g.MeasureString(GetCellText(nRow, nGridCol), font, (int)Math.Ceiling(fWidth));
					fHeight = Math.Max(fHeight, size.Height);
				}
			}
			return fHeight + 2 * CELL_PADDING;
		}

		private void DrawRow(Graphics g, int nRow, float fLeft, float fTop, float fHeight, Font font)
		{
			float fX = fLeft;
			for (int nCol = 0; nCol < m_aColumns.Count; nCol++)
			{
				int nGridCol = m_aColumns[nCol];
				RectangleF cell = new RectangleF(fX, fTop, m_afColWidths[nCol], fHeight);
				RectangleF inner = RectangleF.Inflate(cell, -CELL_PADDING, -CELL_PADDING);
				g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);

				if (IsImageColumn(nGridCol))
				{
					bool bOwned;
					Image image = GetCellImage(nRow, nGridCol, out bOwned);
					if (image != null)
					{
						g.DrawImage(image, FitImage(image, inner));
						if (bOwned)
							image.Dispose();
					}
				}
				else if (nGridCol == m_nBarCodeCol && IsEan13(GetCellText(nRow, nGridCol)))
				{
					DrawEan13(g, GetCellText(nRow, nGridCol).Trim(), inner, font);
				}
				else
				{
					using (StringFormat format = new StringFormat())
					{
						format.Alignment = GetAlignment(m_grid.Columns[nGridCol].DefaultCellStyle.Alignment);
						format.LineAlignment = StringAlignment.Center;
						g.DrawString(GetCellText(nRow, nGridCol), font, Brushes.Black, inner, format);
					}
				}
				fX += m_afColWidths[nCol];
			}
		}

		private static StringAlignment GetAlignment(DataGridViewContentAlignment alignment)
		{
			switch (alignment)
			{
				case DataGridViewContentAlignment.TopRight:
				case DataGridViewContentAlignment.MiddleRight:
				case DataGridViewContentAlignment.BottomRight:
					return StringAlignment.Far;
				case DataGridViewContentAlignment.TopCenter:
				case DataGridViewContentAlignment.MiddleCenter:
				case DataGridViewContentAlignment.BottomCenter:
					return StringAlignment.Center;
				default:
					return StringAlignment.Near;
			}
		}

		/// <summary>
		/// The largest rectangle of the picture's proportions that fits the cell, centred.
		/// </summary>
		private static RectangleF FitImage(Image image, RectangleF cell)
		{
			float fScale = Math.Min(cell.Width / Math.Max(1, image.Width), cell.Height / Math.Max(1, image.Height));
			float fWidth = image.Width * fScale;
			float fHeight = image.Height * fScale;
			return new RectangleF(cell.Left + (cell.Width - fWidth) / 2, cell.Top + (cell.Height - fHeight) / 2, fWidth, fHeight);
		}
		#endregion

		#region EAN-13
		// Bar patterns of the digits: odd (L) and even (G) parity on the left, R on the right.
		private static readonly string[] s_asL = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
		private static readonly string[] s_asG = { "0100111", "0110011", "0011011", "0100001", "0011101", "0111001", "0000101", "0010001", "0001001", "0010111" };
		private static readonly string[] s_asR = { "1110010", "1100110", "1101100", "1000010", "1011100", "1001110", "1010000", "1000100", "1001000", "1110100" };
		// Parity of the left six digits, chosen by the first digit (L = 0, G = 1).
		private static readonly string[] s_asParity = { "000000", "001011", "001101", "001110", "010011", "011001", "011100", "010101", "010110", "011010" };

		/// <summary>
		/// Whether the text is 12 digits, or 13 digits with a right check digit.
		/// </summary>
		private static bool IsEan13(string sCode)
		{
			sCode = sCode.Trim();
			if (sCode.Length != 12 && sCode.Length != 13)
				return false;
			foreach (char ch in sCode)
			{
				if (ch < '0' || ch > '9')
					return false;
			}
			return sCode.Length == 12 || sCode[12] - '0' == GetCheckDigit(sCode.Substring(0, 12));
		}

		private static int GetCheckDigit(string sCode12)
		{
			int nSum = 0;
			for (int i = 0; i < 12; i++)
				nSum += (sCode12[i] - '0') * (i % 2 == 0 ? 1 : 3);
			return (10 - nSum % 10) % 10;
		}

		/// <summary>
		/// Draws the code as EAN-13 bars with its digits underneath.
		/// </summary>
		private static void DrawEan13(Graphics g, string sCode, RectangleF cell, Font font)
		{
			if (sCode.Length == 12)
				sCode += GetCheckDigit(sCode).ToString();

			string sParity = s_asParity[sCode[0] - '0'];
			System.Text.StringBuilder sbModules = new System.Text.StringBuilder("101");
			for (int i = 1; i <= 6; i++)
				sbModules.Append(sParity[i - 1] == '0' ? s_asL[sCode[i] - '0'] : s_asG[sCode[i] - '0']);
			sbModules.Append("01010");
			for (int i = 7; i <= 12; i++)
				sbModules.Append(s_asR[sCode[i] - '0']);
			sbModules.Append("101");

			string sModules = sbModules.ToString();
			float fTextHeight = font.GetHeight(g);
			float fModule = cell.Width / sModules.Length;
			float fBarHeight = Math.Max(1, cell.Height - fTextHeight);
			for (int i = 0; i < sModules.Length; i++)
			{
				if (sModules[i] == '1')
					g.FillRectangle(Brushes.Black, cell.Left + i * fModule, cell.Top, fModule, fBarHeight);
			}
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				g.DrawString(sCode, font, Brushes.Black, new RectangleF(cell.Left, cell.Top + fBarHeight, cell.Width, fTextHeight), format);
			}
		}
		#endregion
	}
}
