using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Drawing options shared by the owner-drawn text controls, so text is drawn the same way on
	/// every repaint.
	/// </summary>
	public static class Visual
	{
		/// <summary>
		/// Sets the paint event's graphics to anti-aliased text and shapes with pixel offsets at
		/// half a pixel, before the control draws.
		/// </summary>
		public static void RenderingMode(ref PaintEventArgs e)
		{
			if (e == null || e.Graphics == null)
				return;
			e.Graphics.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
		}
	}
}
