// Stand-in for GrapeCity ActiveReports' PaperSize (see SectionReport.cs).
using System;

namespace GrapeCity.ActiveReports.Printing
{
	/// <summary>
	/// A paper size in hundredths of an inch.
	/// </summary>
	public class PaperSize
	{
		public string PaperName;
		public int Width;
		public int Height;

		public PaperSize(string name, int width, int height)
		{
			PaperName = name;
			Width = width;
			Height = height;
		}
	}
}
