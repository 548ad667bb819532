// Stand-in for GrapeCity ActiveReports' TextBox report control (see SectionReport.cs). Only the
// members the client calls.
using System;

namespace GrapeCity.ActiveReports.SectionReportModel
{
	/// <summary>
	/// A TextBox control of a report section.
	/// </summary>
	public class TextBox : ARControl
	{
	}
}
