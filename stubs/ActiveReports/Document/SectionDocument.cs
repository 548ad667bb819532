// Stand-in for GrapeCity ActiveReports' SectionDocument, the laid-out report (see
// SectionReport.cs): its pages of text lines and the printer it prints on. Only the members
// the client calls.
using System;
using System.Collections.Generic;

using GrapeCity.ActiveReports.Document.Section;

namespace GrapeCity.ActiveReports.Document
{
	/// <summary>
	/// A laid-out report.
	/// </summary>
	public class SectionDocument
	{
		private List<Page> m_aPages = new List<Page>();
		private GrapeCity.ActiveReports.Printing.Printer m_printer = new GrapeCity.ActiveReports.Printing.Printer();

		/// <summary>The pages, in order.</summary>
		public IList<Page> Pages
		{
			get { return m_aPages; }
		}

		/// <summary>The printer the report prints on and its settings.</summary>
		public GrapeCity.ActiveReports.Printing.Printer Printer
		{
			get { return m_printer; }
		}

		/// <summary>
		/// Splits the text into pages of nLinesPerPage lines.
		/// </summary>
		internal void SetPages(IList<string> lines, int nLinesPerPage)
		{
			m_aPages.Clear();
			nLinesPerPage = Math.Max(1, nLinesPerPage);
			for (int nStart = 0; nStart < lines.Count; nStart += nLinesPerPage)
			{
				Page page = new Page();
				for (int i = nStart; i < lines.Count && i < nStart + nLinesPerPage; i++)
					page.Lines.Add(lines[i]);
				m_aPages.Add(page);
			}
		}
	}
}
