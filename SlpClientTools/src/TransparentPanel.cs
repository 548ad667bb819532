/*
 * Paints a rectangular control that leaves its background unerased and fills it with a
 * semi-transparent colour, then outlines it with an optional dashed border. The window is created
 * with a transparent extended style. OnPaintBackground only picks BackColor from m_bIsActive.
 * OnPaint then blends that colour at the Opacity alpha and draws the border from BorderColor,
 * BorderWidth and BorderStyle.
 */
using System.Drawing; 
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	public class TransparentPanel : Control
	{
		private Color _borderColor;
		private int _borderWidth = 1;
		private System.Drawing.Drawing2D.DashStyle _borderStyle;
		/// <summary>
		/// Alpha of the fill, from 0 to 255; the default 125 lets roughly half of what lies beneath
		/// show through.
		/// </summary>
		private int _opacity = 125;
		/// <summary>
		/// Chooses the fill colour at the next background paint: Control when true, ControlDarkDark
		/// when false.
		/// </summary>
		public bool m_bIsActive = true;
		/*---------------------------------------------------------------------------*/
		/* Constructor <TransparentPanel>                                            */
		/*---------------------------------------------------------------------------*/
		public TransparentPanel()
		{
		}
		/*---------------------------------------------------------------------------*/
		/* Property <BorderColor>                                                    */
		/*---------------------------------------------------------------------------*/
		[Category("Custom")]
		[Description("Border Color")]
		public Color BorderColor 
		{
			get{ return _borderColor;}
			set{ _borderColor = value;}
		}
		/*---------------------------------------------------------------------------*/
		/* Property <BorderWidth>                                                    */
		/*---------------------------------------------------------------------------*/
		[Category("Custom")]
		[Description("Border Width")]
		[DefaultValue(1)]
		public int BorderWidth 
		{
			get{ return _borderWidth;}
			set
			{
				// Negative widths are stored as 0, which OnPaint treats as no border; setting -3
				// leaves BorderWidth at 0.
				if (value<0) value = 0;
				_borderWidth = value;
			}
		}
		/*---------------------------------------------------------------------------*/
		/* Property <BorderStyle>                                                    */
		/*---------------------------------------------------------------------------*/
		[Category("Custom")]
		[Description("Border Style")]
		[DefaultValue(System.Drawing.Drawing2D.DashStyle.Solid)]
		public System.Drawing.Drawing2D.DashStyle BorderStyle
		{
			get
			{
				return _borderStyle;
			}
			set
			{
				_borderStyle = value;
				// Repaints so the new dash pattern shows at once.
				this.Invalidate();
			}
		}
		/*------------------------------------------------------------------------------------------------*/
		/* Property <Opacity>                                                                             */
		/*------------------------------------------------------------------------------------------------*/
		[Bindable(true)]
		[Category("Custom")]
		[Description("The alpha value used to blend the control's background. Valid values are 0 through 255.")]
		[DefaultValue(125)]
		public int Opacity
		{
			get
			{
				return _opacity;
			}

			set
			{
				// Clamps to the valid alpha range before Color.FromArgb uses it, so 300 becomes
				// 255 and -5 becomes 0.
				if (value > 255)
				{
					value = 255;
				}
				else if (value < 0)
				{
					value = 0;
				}
				_opacity = value;
				Invalidate();
			}
		}
		/*------------------------------------------------------------------------------------------------*/
		/* Method <OnPaintBackground>                                                                     */
		/*------------------------------------------------------------------------------------------------*/
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The base background painting is not called, so nothing erases the area; only
			// BackColor is chosen here for OnPaint to blend.
			if (m_bIsActive)
			{
				BackColor = SystemColors.Control;
			}
			else
			{
				BackColor = SystemColors.ControlDarkDark;
			}
		}

		/*------------------------------------------------------------------------------------------------*/
		/* Property <CreateParams>                                                                        */
		/*------------------------------------------------------------------------------------------------*/
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams params2 = base.CreateParams;
				// 0x20 is the Win32 WS_EX_TRANSPARENT extended style, which lets the windows
				// beneath paint first so the translucent fill shows them through.
				params2.ExStyle |= 0x20;
				return params2;
			}
		}


		/*------------------------------------------------------------------------------------------------*/
		/* Method <OnPaint>                                                                               */
		/*------------------------------------------------------------------------------------------------*/
		protected override void OnPaint(PaintEventArgs e)
		{
			// At Opacity 0 the fill is skipped; otherwise BackColor is drawn over the whole client
			// area with Opacity as its alpha.
			if (Opacity > 0)
			{
				Brush brush2 = new SolidBrush(Color.FromArgb(this.Opacity, this.BackColor));
				e.Graphics.FillRectangle(brush2, this.ClientRectangle);
			}
			if (this.BorderWidth > 0)
			{
				// Pen width follows BorderWidth and its dash pattern follows BorderStyle.
				Pen pen1 = new Pen(this.BorderColor, (float)this.BorderWidth);
				pen1.DashStyle = this.BorderStyle;
				// The rectangle is Width-1 by Height-1 so the right and bottom edges stay inside
				// the client area, with its origin at the control's corner.
				e.Graphics.DrawRectangle(pen1, 0, 0, Width - 1, Height - 1);
				pen1.Dispose();
			}
		}
	}
}
