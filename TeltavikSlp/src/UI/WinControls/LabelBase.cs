using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The base of the product's drawn labels (headers, section bars). The DrawPattern flags say
	/// what is painted under the text: fills and gradients in the base colour, highlights in the
	/// highlight colour, and lines or bars in the keynote colour. The label paints its text and image
	/// itself over the pattern.
	/// </summary>
	public class LabelBase : Label
	{
		//==========================================
		/// <summary>
		/// What a drawn label paints under its text. The parts are flags and combine; some names
		/// stand for a usual combination (All, Both, Pattern5, Header01, ...).
		/// </summary>
		[Flags]
		public enum DrawPatterns
		{
			/// <summary>Nothing drawn: only BackColor.</summary>
			Flat = 0,
			/// <summary>The whole label filled in BaseColor.</summary>
			BaseColor = 0x00000001,
			/// <summary>A highlight line, 1 pixel, along the top in HighlightColor.</summary>
			HighlightColor = 0x00000002,
			/// <summary>A keynote bar, 4 pixels wide, at the left edge in KeynoteColor.</summary>
			KeynoteColor = 0x00000004,
			/// <summary>A vertical gradient from a lighter BaseColor (towards HighlightColor) at the top to BaseColor.</summary>
			Gradient = 0x00000008,
			/// <summary>A vertical gradient from BaseColor at the top to a lighter BaseColor at the bottom.</summary>
			GradientDown = 0x00000010,
			/// <summary>A horizontal gradient from BaseColor at the left to a lighter BaseColor at the right.</summary>
			HorzGradation = 0x00000020,
			/// <summary>A gloss: the upper half tinted with HighlightColor.</summary>
			Highlight = 0x00000040,
			/// <summary>The lower half tinted with HighlightColor.</summary>
			LightDown = 0x00000080,
			/// <summary>The image repeated over the whole label instead of placed once.</summary>
			Tile = 0x00000100,
			/// <summary>A light backward-diagonal hatch over the fill.</summary>
			BackDiagonalHatch = 0x00000200,
			/// <summary>The fill is clipped to rounded corners.</summary>
			CurveNorm = 0x00000400,
			/// <summary>A rounded bevel frame, 2 pixels wide.</summary>
			ROUNDBEVEL_W2 = 0x00000800,
			/// <summary>A soft frame fading inwards in BaseColor.</summary>
			AroundBlur = 0x00001000,
			/// <summary>Smoothed (anti-aliased) drawing of the pattern and the text.</summary>
			AddSmooth = 0x00002000,
			/// <summary>A 1 pixel line along the bottom in BaseColor.</summary>
			LineBottom = 0x00004000,
			/// <summary>A 2 pixel line along the bottom in KeynoteColor.</summary>
			Underline_Keynote = 0x00008000,
			/// <summary>A separator line along the right edge.</summary>
			DrawSeparator = 0x00010000,
			/// <summary>A separator line along the left edge.</summary>
			DrawSeparaborLeft = 0x00020000,
			/// <summary>BackColor filled first, under the other parts.</summary>
			DrawBackColos = 0x00040000,

			/// <summary>The label filled in BaseColor (same as BaseColor).</summary>
			BaseColorFill = BaseColor,
			/// <summary>BaseColor fill with the highlight line.</summary>
			Both = BaseColor | HighlightColor,
			/// <summary>BaseColor fill with the highlight line and the keynote bar.</summary>
			All = BaseColor | HighlightColor | KeynoteColor,
			/// <summary>BaseColor fill with the keynote bar.</summary>
			Pattern5 = BaseColor | KeynoteColor,
			/// <summary>Header look: the gradient underlined in the keynote colour.</summary>
			Header01 = Gradient | Underline_Keynote,
			/// <summary>BaseColor fill (no gradation) with the gloss.</summary>
			DRAW_PATTERN_BASE_NONGRADATION_HILIGHT = BaseColor | Highlight,
		}

		private DrawPatterns m_eDrawPattern = DrawPatterns.Flat;
		private Color m_BaseColor = SystemColors.ControlDark;
		private Color m_HighlightColor = SystemColors.ControlLightLight;
		private Color m_KeynoteColor = SystemColors.Highlight;

		//==========================================
		/// <summary>
		/// Creates a label that paints its pattern, image and text itself.
		/// </summary>
		public LabelBase()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		//==========================================
		/// <summary>
		/// What is painted under the text.
		/// </summary>
		[Category("Appearance")]
		[Description("What is painted under the text")]
		public DrawPatterns DrawPattern
		{
			get { return m_eDrawPattern; }
			set
			{
				m_eDrawPattern = value;
				Invalidate();
			}
		}

		/// <summary>The main colour of the pattern.</summary>
		[Category("Appearance")]
		public Color BaseColor
		{
			get { return m_BaseColor; }
			set
			{
				m_BaseColor = value;
				Invalidate();
			}
		}

		/// <summary>The light colour of the pattern (bands and gradient ends).</summary>
		[Category("Appearance")]
		public Color HighlightColor
		{
			get { return m_HighlightColor; }
			set
			{
				m_HighlightColor = value;
				Invalidate();
			}
		}

		/// <summary>The accent colour of the pattern (keynote bar and underline).</summary>
		[Category("Appearance")]
		public Color KeynoteColor
		{
			get { return m_KeynoteColor; }
			set
			{
				m_KeynoteColor = value;
				Invalidate();
			}
		}

		//==========================================
		/// <summary>The text the label shows; a subclass may show another.</summary>
		protected virtual string DisplayText
		{
			get { return Text; }
		}

		/// <summary>The size the image is drawn at; a subclass may scale it.</summary>
		protected virtual Size DisplayImageSize
		{
			get { return Image == null ? Size.Empty : Image.Size; }
		}

		//==========================================
		/// <summary>
		/// Paints the pattern, then the image and the text.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}
			SmoothingMode eOldSmoothing = g.SmoothingMode;
			TextRenderingHint eOldHint = g.TextRenderingHint;
			if (Is(DrawPatterns.AddSmooth))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
			}

			PaintPattern(g, rect);
			PaintImage(g, rect);
			PaintText(g, rect);

			g.SmoothingMode = eOldSmoothing;
			g.TextRenderingHint = eOldHint;
		}

		//==========================================
		/// <summary>Says whether all bits of a pattern are set.</summary>
		private bool Is(DrawPatterns ePart)
		{
			return (m_eDrawPattern & ePart) == ePart;
		}

		private void PaintPattern(Graphics g, Rectangle rect)
		{
			Region oldClip = null;
			GraphicsPath pathClip = null;
			if (Is(DrawPatterns.CurveNorm))
			{
				pathClip = ControlDrawing.RoundedRect(new Rectangle(0, 0, rect.Width - 1, rect.Height - 1), 6);
				oldClip = g.Clip;
				using (SolidBrush brushParent = new SolidBrush(Parent != null ? Parent.BackColor : BackColor))
				{
					g.FillRectangle(brushParent, rect);
				}
				g.SetClip(pathClip, CombineMode.Intersect);
			}

			if (Is(DrawPatterns.DrawBackColos) || pathClip != null)
			{
				Fill(g, BackColor, rect);
			}

			Rectangle rectUpper = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height / 2);
			Rectangle rectLower = Rectangle.FromLTRB(rect.Left, rectUpper.Bottom, rect.Right, rect.Bottom);
			if (Is(DrawPatterns.BaseColor))
			{
				Fill(g, m_BaseColor, rect);
			}

			// the gradients run between the base colour and a lighter base (towards the highlight
			// colour), so that the text stays readable on them
			Color colorLightBase = ControlDrawing.Blend(m_BaseColor, m_HighlightColor, 0.35f);
			if (Is(DrawPatterns.Gradient))
			{
				FillGradient(g, rect, colorLightBase, m_BaseColor, LinearGradientMode.Vertical);
			}
			else if (Is(DrawPatterns.GradientDown))
			{
				FillGradient(g, rect, m_BaseColor, colorLightBase, LinearGradientMode.Vertical);
			}
			else if (Is(DrawPatterns.HorzGradation))
			{
				FillGradient(g, rect, m_BaseColor, colorLightBase, LinearGradientMode.Horizontal);
			}

			if (Is(DrawPatterns.BackDiagonalHatch))
			{
				using (HatchBrush brush = new HatchBrush(HatchStyle.BackwardDiagonal, Color.FromArgb(48, ForeColor), Color.Transparent))
				{
					g.FillRectangle(brush, rect);
				}
			}
			if (Is(DrawPatterns.Highlight))
			{
				Fill(g, Color.FromArgb(48, m_HighlightColor), rectUpper);
			}
			if (Is(DrawPatterns.LightDown))
			{
				Fill(g, Color.FromArgb(40, m_HighlightColor), rectLower);
			}
			if (Is(DrawPatterns.HighlightColor))
			{
				Fill(g, m_HighlightColor, new Rectangle(rect.X, rect.Y, rect.Width, 1));
			}
			if (Is(DrawPatterns.KeynoteColor))
			{
				Fill(g, m_KeynoteColor, new Rectangle(rect.X, rect.Y, Math.Min(4, rect.Width), rect.Height));
			}
			if (Is(DrawPatterns.AroundBlur))
			{
				for (int i = 0; i < 3; i++)
				{
					using (Pen pen = new Pen(Color.FromArgb(160 - 50 * i, m_BaseColor)))
					{
						g.DrawRectangle(pen, i, i, rect.Width - 1 - 2 * i, rect.Height - 1 - 2 * i);
					}
				}
			}
			if (Is(DrawPatterns.LineBottom))
			{
				Fill(g, m_BaseColor, new Rectangle(rect.X, rect.Bottom - 1, rect.Width, 1));
			}
			if (Is(DrawPatterns.Underline_Keynote))
			{
				Fill(g, m_KeynoteColor, new Rectangle(rect.X, rect.Bottom - 2, rect.Width, 2));
			}
			if (Is(DrawPatterns.DrawSeparator))
			{
				Fill(g, SystemColors.ControlDark, new Rectangle(rect.Right - 1, rect.Y + 2, 1, Math.Max(0, rect.Height - 4)));
			}
			if (Is(DrawPatterns.DrawSeparaborLeft))
			{
				Fill(g, SystemColors.ControlDark, new Rectangle(rect.X, rect.Y + 2, 1, Math.Max(0, rect.Height - 4)));
			}

			if (pathClip != null)
			{
				g.Clip = oldClip;
				pathClip.Dispose();
			}
			if (Is(DrawPatterns.ROUNDBEVEL_W2))
			{
				using (GraphicsPath path = ControlDrawing.RoundedRect(new Rectangle(1, 1, rect.Width - 3, rect.Height - 3), 6))
				using (Pen penLight = new Pen(m_HighlightColor, 2))
				using (Pen penDark = new Pen(ControlPaint.Dark(m_BaseColor), 1))
				{
					g.DrawPath(penLight, path);
					g.DrawPath(penDark, path);
				}
			}
		}

		private void PaintImage(Graphics g, Rectangle rect)
		{
			Image image = Image;
			if (image == null)
			{
				return;
			}
			Size size = DisplayImageSize;
			if (size.Width <= 0 || size.Height <= 0)
			{
				return;
			}
			if (Is(DrawPatterns.Tile))
			{
				for (int y = rect.Top; y < rect.Bottom; y += size.Height)
				{
					for (int x = rect.Left; x < rect.Right; x += size.Width)
					{
						g.DrawImage(image, new Rectangle(x, y, size.Width, size.Height));
					}
				}
				return;
			}
			g.DrawImage(image, ControlDrawing.Align(rect, size, ImageAlign));
		}

		private void PaintText(Graphics g, Rectangle rect)
		{
			string sText = DisplayText;
			if (string.IsNullOrEmpty(sText))
			{
				return;
			}
			Rectangle rectText = Rectangle.Inflate(rect, -Padding.Horizontal / 2, -Padding.Vertical / 2);
			if (Is(DrawPatterns.KeynoteColor))
			{
				// keep the text clear of the keynote bar
				rectText = Rectangle.FromLTRB(Math.Max(rectText.Left, rect.Left + 6), rectText.Top, rectText.Right, rectText.Bottom);
			}
			TextFormatFlags eFlags = ControlDrawing.TextFlags(TextAlign);
			if (!AutoSize)
			{
				eFlags |= TextFormatFlags.WordBreak;
			}
			if (AutoEllipsis)
			{
				eFlags |= TextFormatFlags.EndEllipsis;
			}
			if (!UseMnemonic)
			{
				eFlags |= TextFormatFlags.NoPrefix;
			}
			else if (!ShowKeyboardCues)
			{
				eFlags |= TextFormatFlags.HidePrefix;
			}
			TextRenderer.DrawText(g, sText, Font, rectText, Enabled ? ForeColor : SystemColors.GrayText, eFlags);
		}

		//==========================================
		private static void Fill(Graphics g, Color color, Rectangle rect)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.FillRectangle(brush, rect);
			}
		}

		private static void FillGradient(Graphics g, Rectangle rect, Color colorFrom, Color colorTo, LinearGradientMode eMode)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(rect, colorFrom, colorTo, eMode))
			{
				g.FillRectangle(brush, rect);
			}
		}
	}
}
