using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's drawn label (section headers and bars): a LabelBase whose image can be drawn
	/// at a set size and which shows its normal message while it has no text.
	/// </summary>
	public class LabelEx : LabelBase
	{
		private Size m_ImageSize = Size.Empty;
		private string m_sNormalMessage = null;

		//==========================================
		/// <summary>
		/// The size the image is drawn at; an empty size draws it at its own size.
		/// </summary>
		[Category("Appearance")]
		[Description("The size the image is drawn at")]
		public Size ImageSize
		{
			get { return m_ImageSize; }
			set
			{
				m_ImageSize = value;
				Invalidate();
			}
		}

		//==========================================
		/// <summary>
		/// The message the label shows in its normal state, that is while its Text is empty; null
		/// for none.
		/// </summary>
		[Category("Appearance")]
		[Description("The message shown while the label has no text")]
		public string NormalMessage
		{
			get { return m_sNormalMessage; }
			set
			{
				m_sNormalMessage = value;
				Invalidate();
			}
		}

		//==========================================
		/// <summary>The text, or the normal message while the text is empty.</summary>
		protected override string DisplayText
		{
			get { return string.IsNullOrEmpty(Text) ? m_sNormalMessage : Text; }
		}

		/// <summary>ImageSize when set, else the image's own size.</summary>
		protected override Size DisplayImageSize
		{
			get
			{
				if (Image == null)
				{
					return Size.Empty;
				}
				return m_ImageSize.Width > 0 && m_ImageSize.Height > 0 ? m_ImageSize : Image.Size;
			}
		}
	}
}
