using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's title label: the caption of a field or a group of fields. It draws like a
	/// Label; a title of fixed size (not AutoSize) is drawn as a title bar, closed by a line along
	/// its bottom in a darker shade of its back colour.
	/// </summary>
	public class LabelTitleEx : Label
	{
		//==========================================
		/// <summary>
		/// Creates a title label.
		/// </summary>
		public LabelTitleEx()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		//==========================================
		/// <summary>
		/// Draws the text, then the bottom line of the title bar.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (AutoSize || Width <= 0 || Height < 4)
			{
				return;
			}
			Color colorBack = BackColor.A == 255 ? BackColor
				: (Parent != null ? Parent.BackColor : SystemColors.Control);
			using (Pen pen = new Pen(ControlDrawing.Blend(colorBack, Color.Black, 0.25f)))
			{
				e.Graphics.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
			}
		}
	}
}
