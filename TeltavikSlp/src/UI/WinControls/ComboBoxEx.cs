using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's combo box. The screens make many of them owner-drawn (DrawMode
	/// OwnerDrawVariable) without a DrawItem handler of their own: such a combo draws its items
	/// itself, as a plain combo would. When a caller attaches a DrawItem handler (e.g. the colour
	/// swatches of ImageCombo), that handler draws the items instead.
	/// </summary>
	public class ComboBoxEx : ComboBox
	{
		private DrawItemEventHandler m_DrawItemHandlers = null;

		//==========================================
		/// <summary>
		/// Occurs when an owner-drawn item is to be drawn. While a handler is attached, the combo
		/// leaves the drawing to it.
		/// </summary>
		public new event DrawItemEventHandler DrawItem
		{
			add
			{
				m_DrawItemHandlers += value;
				base.DrawItem += value;
			}
			remove
			{
				m_DrawItemHandlers -= value;
				base.DrawItem -= value;
			}
		}

		//==========================================
		/// <summary>
		/// Draws an owner-drawn item: through the attached DrawItem handlers, or, with none, as the
		/// item's text on the normal or selected background.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			if (m_DrawItemHandlers != null)
			{
				base.OnDrawItem(e);
				return;
			}
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				bool bIsSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
				Color colorText = !Enabled ? SystemColors.GrayText
					: bIsSelected ? SystemColors.HighlightText : ForeColor;
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds, colorText,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
			}
			e.DrawFocusRectangle();
		}

		//==========================================
		/// <summary>
		/// Gives each item of a variable owner-drawn combo the combo's ItemHeight, unless a
		/// MeasureItem handler sets another.
		/// </summary>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			e.ItemHeight = ItemHeight;
			base.OnMeasureItem(e);
		}
	}
}
