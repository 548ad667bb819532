// Stand-in for GrapeCity ActiveReports' ARControl, the base of report controls (see
// SectionReport.cs). Only the members the client calls.
using System;
using System.Drawing;

namespace GrapeCity.ActiveReports.SectionReportModel
{
	/// <summary>
	/// A control of a report section, with its font.
	/// </summary>
	public class ARControl
	{
		private GrapeCity.ActiveReports.Document.Drawing.Font m_font =
			new GrapeCity.ActiveReports.Document.Drawing.Font("Arial", 10f, FontStyle.Regular);

		/// <summary>The control's font.</summary>
		public GrapeCity.ActiveReports.Document.Drawing.Font Font
		{
			get { return m_font; }
			set { m_font = value; }
		}
	}
}
