using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.Menus
{
	/// <summary>
	/// The product's menu item. Owner-drawn (OwnerDraw = true, as the screens set it), it draws a
	/// column with the item's picture (its Icon, or image ImageIndex of its ImageList, with
	/// IconTransparentColor made transparent), the text and, at the right, the shortcut text
	/// (ShortcutText, or the Shortcut key when that is empty). A click also calls ClickHandler.
	/// </summary>
	public class MenuItemEx : MenuItem
	{
		/// <summary>Width of the picture column of a drop-down item.</summary>
		private const int PictureColumnWidth = 24;

		/// <summary>Size a picture is drawn at.</summary>
		private const int PictureSize = 16;

		private EventHandler m_ClickHandler = null;
		private object m_Operation = null;
		private Image m_Icon = null;
		private Color m_IconTransparentColor = Color.Empty;
		private ImageList m_ImageList = null;
		private int m_nImageIndex = -1;
		private string m_sShortcutText = string.Empty;

		//==========================================
		/// <summary>
		/// A handler called with this item after its Click event; null for none.
		/// </summary>
		[Browsable(false)]
		public EventHandler ClickHandler
		{
			get { return m_ClickHandler; }
			set { m_ClickHandler = value; }
		}

		/// <summary>
		/// The operation the item stands for, for ClickHandler to read from the item; null for none.
		/// </summary>
		[Browsable(false)]
		public object Operation
		{
			get { return m_Operation; }
			set { m_Operation = value; }
		}

		/// <summary>
		/// The item's own picture; when null the picture comes from ImageList and ImageIndex.
		/// </summary>
		[Category("Appearance")]
		public Image Icon
		{
			get { return m_Icon; }
			set { m_Icon = value; }
		}

		/// <summary>
		/// The colour that is transparent in the picture (e.g. teal in the toolbar bitmaps);
		/// Color.Empty for none.
		/// </summary>
		[Category("Appearance")]
		public Color IconTransparentColor
		{
			get { return m_IconTransparentColor; }
			set { m_IconTransparentColor = value; }
		}

		/// <summary>The image list the picture comes from when Icon is null.</summary>
		[Category("Appearance")]
		public ImageList ImageList
		{
			get { return m_ImageList; }
			set { m_ImageList = value; }
		}

		/// <summary>The picture's index in ImageList; -1 for none.</summary>
		[Category("Appearance")]
		public int ImageIndex
		{
			get { return m_nImageIndex; }
			set { m_nImageIndex = value; }
		}

		/// <summary>
		/// The shortcut text drawn at the right; when empty, the Shortcut key is shown (if
		/// ShowShortcut).
		/// </summary>
		[Category("Appearance")]
		public string ShortcutText
		{
			get { return m_sShortcutText; }
			set { m_sShortcutText = value ?? string.Empty; }
		}

		//==========================================
		/// <summary>
		/// A copy of the item, with its picture, operation and handlers (the menu a window shows
		/// while a screen is maximized inside it is such a copy).
		/// </summary>
		public override MenuItem CloneMenu()
		{
			MenuItemEx item = new MenuItemEx();
			item.CloneMenu(this);
			item.m_ClickHandler = m_ClickHandler;
			item.m_Operation = m_Operation;
			item.m_Icon = m_Icon;
			item.m_IconTransparentColor = m_IconTransparentColor;
			item.m_ImageList = m_ImageList;
			item.m_nImageIndex = m_nImageIndex;
			item.m_sShortcutText = m_sShortcutText;
			return item;
		}

		//==========================================
		/// <summary>
		/// Raises Click, then calls ClickHandler.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (m_ClickHandler != null)
			{
				m_ClickHandler(this, e);
			}
		}

		//==========================================
		/// <summary>
		/// Measures the owner-drawn item: picture column, text and shortcut text.
		/// </summary>
		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			Font font = SystemInformation.MenuFont;
			if (IsTopLevel())
			{
				Size sizeText = TextRenderer.MeasureText(e.Graphics, Text, font);
				e.ItemWidth = sizeText.Width;
				e.ItemHeight = Math.Max(sizeText.Height, SystemInformation.MenuHeight);
			}
			else if (Text == "-")
			{
				e.ItemWidth = PictureColumnWidth;
				e.ItemHeight = 7;
			}
			else
			{
				Size sizeText = TextRenderer.MeasureText(e.Graphics, Text, font);
				string sShortcut = GetShortcutText();
				int nShortcutWidth = sShortcut.Length == 0 ? 0
					: TextRenderer.MeasureText(e.Graphics, sShortcut, font).Width + 24;
				e.ItemWidth = PictureColumnWidth + 4 + sizeText.Width + nShortcutWidth + 8;
				e.ItemHeight = Math.Max(sizeText.Height + 6, PictureSize + 6);
			}
			base.OnMeasureItem(e);
		}

		//==========================================
		/// <summary>
		/// Draws the owner-drawn item: background (highlighted when selected), picture or check
		/// mark, text and shortcut text; grayed when disabled.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rect = e.Bounds;
			Font font = SystemInformation.MenuFont;
			bool bIsSelected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
			bool bIsEnabled = Enabled && (e.State & DrawItemState.Disabled) != DrawItemState.Disabled;
			Color colorBack = bIsSelected && bIsEnabled ? SystemColors.Highlight : SystemColors.Menu;
			Color colorText = !bIsEnabled ? SystemColors.GrayText
				: bIsSelected ? SystemColors.HighlightText : SystemColors.MenuText;

			using (SolidBrush brush = new SolidBrush(colorBack))
			{
				g.FillRectangle(brush, rect);
			}

			TextFormatFlags eFlags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
			if ((e.State & DrawItemState.NoAccelerator) == DrawItemState.NoAccelerator)
			{
				eFlags |= TextFormatFlags.HidePrefix;
			}

			if (IsTopLevel())
			{
				TextRenderer.DrawText(g, Text, font, rect, colorText, eFlags | TextFormatFlags.HorizontalCenter);
				base.OnDrawItem(e);
				return;
			}

			if (Text == "-")
			{
				int y = rect.Top + rect.Height / 2;
				g.DrawLine(SystemPens.ControlDark, rect.Left + PictureColumnWidth, y, rect.Right - 2, y);
				base.OnDrawItem(e);
				return;
			}

			Rectangle rectPicture = new Rectangle(rect.Left + (PictureColumnWidth - PictureSize) / 2,
				rect.Top + (rect.Height - PictureSize) / 2, PictureSize, PictureSize);
			Image picture = GetPicture();
			if (picture != null)
			{
				DrawPicture(g, picture, rectPicture, bIsEnabled);
			}
			else if (Checked)
			{
				ControlPaint.DrawMenuGlyph(g, rectPicture, RadioCheck ? MenuGlyph.Bullet : MenuGlyph.Checkmark,
					colorText, colorBack);
			}

			Rectangle rectText = Rectangle.FromLTRB(rect.Left + PictureColumnWidth + 4, rect.Top, rect.Right - 8, rect.Bottom);
			TextRenderer.DrawText(g, Text, font, rectText, colorText, eFlags);
			string sShortcut = GetShortcutText();
			if (sShortcut.Length > 0)
			{
				TextRenderer.DrawText(g, sShortcut, font, rectText, colorText,
					TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
			}
			base.OnDrawItem(e);
		}

		//==========================================
		/// <summary>A top-level item sits in the menu bar, not in a drop-down.</summary>
		private bool IsTopLevel()
		{
			return Parent is MainMenu;
		}

		/// <summary>The picture: Icon, or ImageList's image ImageIndex, or null.</summary>
		private Image GetPicture()
		{
			if (m_Icon != null)
			{
				return m_Icon;
			}
			if (m_ImageList != null && m_nImageIndex >= 0 && m_nImageIndex < m_ImageList.Images.Count)
			{
				return m_ImageList.Images[m_nImageIndex];
			}
			return null;
		}

		/// <summary>ShortcutText, else the Shortcut key in words (when ShowShortcut), else empty.</summary>
		private string GetShortcutText()
		{
			if (m_sShortcutText.Length > 0)
			{
				return m_sShortcutText;
			}
			if (!ShowShortcut || Shortcut == Shortcut.None)
			{
				return string.Empty;
			}
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)Shortcut);
		}

		/// <summary>Draws the picture with IconTransparentColor made transparent; grayed when disabled.</summary>
		private void DrawPicture(Graphics g, Image picture, Rectangle rect, bool bIsEnabled)
		{
			using (Bitmap bitmap = new Bitmap(rect.Width, rect.Height))
			{
				using (Graphics gBitmap = Graphics.FromImage(bitmap))
				using (ImageAttributes attributes = new ImageAttributes())
				{
					if (!m_IconTransparentColor.IsEmpty)
					{
						attributes.SetColorKey(m_IconTransparentColor, m_IconTransparentColor);
					}
					gBitmap.DrawImage(picture, new Rectangle(0, 0, rect.Width, rect.Height),
						0, 0, picture.Width, picture.Height, GraphicsUnit.Pixel, attributes);
				}
				if (bIsEnabled)
				{
					g.DrawImage(bitmap, rect);
				}
				else
				{
					ControlPaint.DrawImageDisabled(g, bitmap, rect.X, rect.Y, SystemColors.Menu);
				}
			}
		}
	}
}
