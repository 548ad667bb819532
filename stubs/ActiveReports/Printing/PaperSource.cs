// Stand-in for GrapeCity ActiveReports' PaperSource (see SectionReport.cs).
using System;

namespace GrapeCity.ActiveReports.Printing
{
	/// <summary>
	/// A paper tray of the printer.
	/// </summary>
	public class PaperSource
	{
		public PaperSourceKind Kind;
		public string SourceName;

		public PaperSource(PaperSourceKind kind, string name)
		{
			Kind = kind;
			SourceName = name;
		}
	}
}
