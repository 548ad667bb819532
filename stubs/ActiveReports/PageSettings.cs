// Stand-in for GrapeCity ActiveReports' report page settings (see SectionReport.cs). Only the
// members the client calls, and the lines a page holds for the text layout.
using System;
using System.Drawing.Printing;

namespace GrapeCity.ActiveReports
{
	/// <summary>
	/// Paper a report is laid out for.
	/// </summary>
	public class PageSettings
	{
		/// <summary>Paper kind; A4 by default.</summary>
		public PaperKind PaperKind = PaperKind.A4;

		/// <summary>
		/// Text lines one page holds: 60 on a tall paper (A4, letter), 40 on a short one.
		/// </summary>
		public int LinesPerPage
		{
			get
			{
				switch (PaperKind)
				{
					case PaperKind.A5:
					case PaperKind.B5:
					case PaperKind.Executive:
						return 40;
					default:
						return 60;
				}
			}
		}
	}
}
