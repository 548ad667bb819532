// Stand-in for GrapeCity ActiveReports' font type (see SectionReport.cs): the font of a report
// control, made from a System.Drawing font. Only the members the client calls.
using System;
using System.Drawing;

namespace GrapeCity.ActiveReports.Document.Drawing
{
	/// <summary>
	/// Font of a report control.
	/// </summary>
	public class Font
	{
		public string Name;
		public float Size;
		public FontStyle Style;

		public Font(string name, float size, FontStyle style)
		{
			Name = name;
			Size = size;
			Style = style;
		}

		public static explicit operator Font(System.Drawing.Font font)
		{
			if (font == null)
				return null;
			return new Font(font.Name, font.Size, font.Style);
		}
	}
}
