// Stand-in for the page settings of GrapeCity ActiveReports' Printer (see SectionReport.cs).
// Only the members the client calls, and their transfer to System.Drawing's page settings.
using System;

namespace GrapeCity.ActiveReports.Printing
{
	/// <summary>
	/// Paper, margins, orientation and paper source a report prints with; null members keep
	/// the printer's own.
	/// </summary>
	public class PrinterPageSettings
	{
		public PaperSize PaperSize;
		public Margins Margins;
		public bool Landscape;
		public PaperSource PaperSource;

		/// <summary>
		/// Puts these settings on System.Drawing's page settings.
		/// </summary>
		internal void ApplyTo(System.Drawing.Printing.PageSettings settings)
		{
			if (PaperSize != null)
				settings.PaperSize = new System.Drawing.Printing.PaperSize(PaperSize.PaperName, PaperSize.Width, PaperSize.Height);
			if (Margins != null)
				settings.Margins = new System.Drawing.Printing.Margins(Margins.Left, Margins.Right, Margins.Top, Margins.Bottom);
			settings.Landscape = Landscape;
			if (PaperSource != null)
			{
				System.Drawing.Printing.PaperSource source = new System.Drawing.Printing.PaperSource();
				source.RawKind = (int)PaperSource.Kind;
				source.SourceName = PaperSource.SourceName;
				settings.PaperSource = source;
			}
		}
	}
}
