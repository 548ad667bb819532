// Stand-in for GrapeCity ActiveReports' Printer (see SectionReport.cs): the printer settings a
// laid-out report prints with. Only the members the client calls.
using System;

namespace GrapeCity.ActiveReports.Printing
{
	/// <summary>
	/// The printer of a laid-out report.
	/// </summary>
	public class Printer
	{
		private System.Drawing.Printing.PrinterSettings m_printerSettings = new System.Drawing.Printing.PrinterSettings();
		private PrinterPageSettings m_defaultPageSettings = new PrinterPageSettings();

		/// <summary>Printer, copies and page range.</summary>
		public System.Drawing.Printing.PrinterSettings PrinterSettings
		{
			get { return m_printerSettings; }
		}

		/// <summary>Paper, margins, orientation and paper source.</summary>
		public PrinterPageSettings DefaultPageSettings
		{
			get { return m_defaultPageSettings; }
		}
	}
}
