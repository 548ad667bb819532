using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Prints a list report and shows its pages. The report is the file a ReportBuilder wrote
	/// (XmlData: title, condition, columns with widths and alignments, rows); without that file
	/// it is made of FieldNames and Records. The report forms also ask it whether a printer is
	/// installed and set the page orientation through it (m_bPageSetting, PageSettingSetup).
	/// </summary>
	public class PreviewControl : UserControl
	{
		/// <summary>
		/// Landscape when true; applied by PageSettingSetup.
		/// </summary>
		public bool m_bPageSetting = false;

		private ArrayList m_aFieldNames;
		private ArrayList m_aRecords;
		private string m_sXmlData;
		private string m_sXmlFormat;

		private bool m_bLandscape = false;
		private Margins m_margins = new Margins(50, 50, 50, 70);
		private PrintDocument m_printDocument;
		private PrintPreviewControl m_printPreview;

		// State of the print run in progress.
		private Table m_table;
		private string m_sTitle;
		private string m_sCondition;
		private float m_fBodyLineHeight;
		private int m_nNextRow;
		private int m_nPage;

		public PreviewControl()
		{
			m_printPreview = new PrintPreviewControl();
			m_printPreview.Dock = DockStyle.Fill;
			m_printPreview.Name = "printPreview";
			m_printPreview.UseAntiAlias = true;
			Controls.Add(m_printPreview);
			Name = "PreviewControl";
		}

		/// <summary>
		/// Column names, used when there is no report file.
		/// </summary>
		public ArrayList FieldNames
		{
			get { return m_aFieldNames; }
			set { m_aFieldNames = value; }
		}

		/// <summary>
		/// Rows (ArrayLists of cells), used when there is no report file.
		/// </summary>
		public ArrayList Records
		{
			get { return m_aRecords; }
			set { m_aRecords = value; RefreshPreview(); }
		}

		/// <summary>
		/// Path of the report file a ReportBuilder wrote.
		/// </summary>
		public string XmlData
		{
			get { return m_sXmlData; }
			set { m_sXmlData = value; RefreshPreview(); }
		}

		/// <summary>
		/// Path of a layout file; when it exists, its root element's FontName and FontSize
		/// attributes choose the font the rows are printed in.
		/// </summary>
		public string XmlFormat
		{
			get { return m_sXmlFormat; }
			set { m_sXmlFormat = value; RefreshPreview(); }
		}

		/// <summary>
		/// Applies m_bPageSetting (landscape or portrait) to the pages printed from now on.
		/// </summary>
		public void PageSettingSetup()
		{
			m_bLandscape = m_bPageSetting;
			RefreshPreview();
		}

		/// <summary>
		/// Page set-up of the sales transaction list: the given orientation and narrow margins
		/// (a quarter inch), so its many columns fit.
		/// </summary>
		public void DoSalesTranListPageSetup(bool bLandscape)
		{
			m_bPageSetting = bLandscape;
			m_bLandscape = bLandscape;
			m_margins = new Margins(25, 25, 25, 25);
			RefreshPreview();
		}

		/// <summary>
		/// Whether a printer is installed.
		/// </summary>
		public bool PrinterExist()
		{
			try
			{
				return PrinterSettings.InstalledPrinters.Count > 0;
			}
			catch (Exception)
			{
				// No print system at all counts as no printer.
				return false;
			}
		}

		/// <summary>
		/// Prints the report on the default printer with the current page settings.
		/// </summary>
		public void DoPrint()
		{
			PrintDocument document = CreateDocument();
			try
			{
				document.Print();
			}
			finally
			{
				document.Dispose();
			}
		}

		/// <summary>
		/// A document that prints the report; PrintPage draws one page at a time.
		/// </summary>
		private PrintDocument CreateDocument()
		{
			PrintDocument document = new PrintDocument();
			document.DocumentName = string.IsNullOrEmpty(m_sXmlData) ? "Report" : Path.GetFileNameWithoutExtension(m_sXmlData);
			try
			{
				document.DefaultPageSettings.Landscape = m_bLandscape;
				document.DefaultPageSettings.Margins = m_margins;
			}
			catch (InvalidPrinterException)
			{
				// Without a printer there are no page settings; printing then reports that.
			}
			document.BeginPrint += new PrintEventHandler(Document_BeginPrint);
			document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
			return document;
		}

		private void Document_BeginPrint(object sender, PrintEventArgs e)
		{
			LoadReport();
			m_nNextRow = 0;
			m_nPage = 0;
		}

		private void Document_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			RectangleF area = DataGridViewPrinter.DrawInPoints(g, e.MarginBounds, (PrintDocument)sender);
			m_nPage++;

			Font font = GetRowFont();
			Font titleFont = SlpUtils.GetReportFont(12, FontStyle.Bold, GraphicsUnit.Point);

			// The foot line keeps the page number (and the printing time) clear of the rows.
			float fFootHeight = font.GetHeight(g) * 1.5f;
			RectangleF body = new RectangleF(area.Left, area.Top, area.Width, area.Height - fFootHeight);
			if (m_nPage == 1)
			{
				float fHeadHeight = Title.Draw(g, body, m_sTitle, m_sCondition, titleFont, font);
				body = new RectangleF(body.Left, body.Top + fHeadHeight, body.Width, body.Height - fHeadHeight);
			}

			m_nNextRow = m_table.DrawPage(g, body, m_nNextRow);

			RectangleF foot = new RectangleF(area.Left, area.Bottom - fFootHeight, area.Width, fFootHeight);
			g.DrawString(m_nPage.ToString(), font, Brushes.Black, foot.Left, foot.Bottom - font.GetHeight(g));
			if (Table.isNowDraw)
				Table.DrawNow(g, foot, font);

			e.HasMorePages = m_nNextRow < m_table.RowCount;
		}

		/// <summary>
		/// Reads the report: the report file when it exists, otherwise FieldNames and Records.
		/// </summary>
		private void LoadReport()
		{
			m_sTitle = string.Empty;
			m_sCondition = string.Empty;
			m_fBodyLineHeight = 0;
			List<string> names = new List<string>();
			List<int> widths = new List<int>();
			List<StringAlignment> aligns = new List<StringAlignment>();
			List<string[]> rows = new List<string[]>();

			if (!LoadReportFile(names, widths, aligns, rows))
			{
				if (m_aFieldNames != null)
				{
					foreach (object oName in m_aFieldNames)
					{
						names.Add(Convert.ToString(oName));
						widths.Add(1);
						aligns.Add(StringAlignment.Near);
					}
				}
				if (m_aRecords != null)
				{
					foreach (object oRecord in m_aRecords)
					{
						List<string> cells = new List<string>();
						IList aCells = oRecord as IList;
						if (aCells != null)
						{
							foreach (object oCell in aCells)
								cells.Add(oCell == null ? string.Empty : Convert.ToString(oCell));
						}
						rows.Add(cells.ToArray());
					}
				}
			}

			// A row longer than the heading gets columns of its own, unnamed.
			foreach (string[] row in rows)
			{
				while (names.Count < row.Length)
				{
					names.Add(string.Empty);
					widths.Add(1);
					aligns.Add(StringAlignment.Near);
				}
			}
			m_table = new Table(names.ToArray(), widths.ToArray(), aligns.ToArray(), rows, GetRowFont());
		}

		/// <summary>
		/// Reads the report file into the lists; false (the lists left empty) when there is no
		/// file or it can't be read.
		/// </summary>
		private bool LoadReportFile(List<string> names, List<int> widths, List<StringAlignment> aligns, List<string[]> rows)
		{
			if (string.IsNullOrEmpty(m_sXmlData) || !File.Exists(m_sXmlData))
				return false;
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(m_sXmlData);
				XmlElement root = doc.DocumentElement;
				m_sTitle = root.GetAttribute("Title");
				m_sCondition = root.GetAttribute("Condition");
				float fHeight;
				if (float.TryParse(root.GetAttribute("BodyEachLineHeight"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fHeight) && fHeight > 0)
					m_fBodyLineHeight = fHeight;
				foreach (XmlElement column in root.SelectNodes("Columns/Column"))
				{
					names.Add(column.GetAttribute("Name"));
					int nWidth;
					widths.Add(int.TryParse(column.GetAttribute("Width"), out nWidth) ? nWidth : 1);
					StringAlignment align;
					aligns.Add(Enum.TryParse(column.GetAttribute("Align"), out align) ? align : StringAlignment.Near);
				}
				foreach (XmlElement row in root.SelectNodes("Rows/Row"))
				{
					List<string> cells = new List<string>();
					foreach (XmlElement cell in row.SelectNodes("Cell"))
						cells.Add(cell.InnerText);
					rows.Add(cells.ToArray());
				}
				return true;
			}
			catch (Exception ex)
			{
				if (!(ex is XmlException) && !(ex is IOException) && !(ex is UnauthorizedAccessException))
					throw;
				m_sTitle = string.Empty;
				m_sCondition = string.Empty;
				names.Clear();
				widths.Clear();
				aligns.Clear();
				rows.Clear();
				return false;
			}
		}

		/// <summary>
		/// Font of the rows: the layout file's when it names one, otherwise the report font, at
		/// the report file's body line height when it gives one.
		/// </summary>
		private Font GetRowFont()
		{
			if (!string.IsNullOrEmpty(m_sXmlFormat) && File.Exists(m_sXmlFormat))
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(m_sXmlFormat);
					string sName = doc.DocumentElement.GetAttribute("FontName");
					float fSize;
					if (sName.Length > 0 && float.TryParse(doc.DocumentElement.GetAttribute("FontSize"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fSize))
						return new Font(sName, fSize);
				}
				catch (XmlException)
				{
					// A layout file that can't be read leaves the report font.
				}
			}
			return SlpUtils.GetReportFont(m_fBodyLineHeight > 0 ? m_fBodyLineHeight : 10, FontStyle.Regular, GraphicsUnit.Point);
		}

		/// <summary>
		/// Shows the report in the control's own page view once there is something to show.
		/// </summary>
		private void RefreshPreview()
		{
			bool bHasReport = (!string.IsNullOrEmpty(m_sXmlData) && File.Exists(m_sXmlData)) || m_aRecords != null;
			// Pages are laid out on a printer's paper; without a printer there is nothing to show.
			if (!bHasReport || !IsHandleCreated || !PrinterExist())
				return;
			if (m_printDocument != null)
				m_printDocument.Dispose();
			m_printDocument = CreateDocument();
			m_printPreview.Document = m_printDocument;
			m_printPreview.InvalidatePreview();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			RefreshPreview();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_printDocument != null)
			{
				m_printDocument.Dispose();
				m_printDocument = null;
			}
			base.Dispose(disposing);
		}
	}
}
