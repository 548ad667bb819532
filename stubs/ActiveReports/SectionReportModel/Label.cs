// Stand-in for GrapeCity ActiveReports' Label report control (see SectionReport.cs). Only the
// members the client calls.
using System;

namespace GrapeCity.ActiveReports.SectionReportModel
{
	/// <summary>
	/// A Label control of a report section.
	/// </summary>
	public class Label : ARControl
	{
	}
}
