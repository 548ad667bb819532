// Stand-in for GrapeCity ActiveReports' ReportInfo report control (see SectionReport.cs). Only the
// members the client calls.
using System;

namespace GrapeCity.ActiveReports.SectionReportModel
{
	/// <summary>
	/// A ReportInfo control of a report section.
	/// </summary>
	public class ReportInfo : ARControl
	{
	}
}
