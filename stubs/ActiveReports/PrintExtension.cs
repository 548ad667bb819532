// Stand-in for GrapeCity ActiveReports' PrintExtension (see SectionReport.cs): prints a laid-out
// report's pages, one text line under the other, on the printer its Printer names, through
// System.Drawing.Printing. Only the members the client calls.
using System;
using System.Drawing;
using System.Drawing.Printing;

using GrapeCity.ActiveReports.Document;

namespace GrapeCity.ActiveReports
{
	/// <summary>
	/// Printing of a laid-out report.
	/// </summary>
	public static class PrintExtension
	{
		/// <summary>
		/// Prints the document's pages; false when no printer is installed or printing failed.
		/// The dialogs and the printing thread the renderer offers are not shown or used here:
		/// the pages print at once with the document's printer settings.
		/// </summary>
		public static bool Print(SectionDocument document, bool showPrintDialog, bool showPrintProgressDialog, bool usePrintingThread)
		{
			if (document == null || document.Pages.Count == 0)
				return false;
			try
			{
				if (PrinterSettings.InstalledPrinters.Count == 0)
					return false;
			}
			catch (Exception)
			{
				return false;
			}

			int nPage = 0;
			using (PrintDocument printDocument = new PrintDocument())
			using (Font font = new Font(FontFamily.GenericMonospace, 9f))
			{
				printDocument.PrinterSettings = document.Printer.PrinterSettings;
				document.Printer.DefaultPageSettings.ApplyTo(printDocument.DefaultPageSettings);
				printDocument.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					RectangleF area = Teltavik.Slp.SlpClientTools.DataGridViewPrinter.DrawInPoints(e.Graphics, e.MarginBounds, printDocument);
					float fY = area.Top;
					foreach (string sLine in document.Pages[nPage].Lines)
					{
						e.Graphics.DrawString(sLine.Replace('\t', ' '), font, Brushes.Black, area.Left, fY);
						fY += font.GetHeight(e.Graphics);
					}
					nPage++;
					e.HasMorePages = nPage < document.Pages.Count;
				};
				try
				{
					printDocument.Print();
				}
				catch (InvalidPrinterException)
				{
					return false;
				}
			}
			return true;
		}
	}
}
