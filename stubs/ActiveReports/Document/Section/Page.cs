// Stand-in for GrapeCity ActiveReports' document page (see SectionReport.cs): a page of the
// laid-out report as text lines.
using System;
using System.Collections.Generic;

namespace GrapeCity.ActiveReports.Document.Section
{
	/// <summary>
	/// One page of a laid-out report.
	/// </summary>
	public class Page
	{
		private List<string> m_aLines = new List<string>();

		/// <summary>The page's text lines, top to bottom.</summary>
		public IList<string> Lines
		{
			get { return m_aLines; }
		}
	}
}
