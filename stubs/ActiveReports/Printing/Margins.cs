// Stand-in for GrapeCity ActiveReports' Margins (see SectionReport.cs).
using System;

namespace GrapeCity.ActiveReports.Printing
{
	/// <summary>
	/// Page margins in hundredths of an inch.
	/// </summary>
	public class Margins
	{
		public int Left;
		public int Right;
		public int Top;
		public int Bottom;

		public Margins(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}
	}
}
