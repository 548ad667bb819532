using System;
using System.Drawing;

namespace Teltavik.Slp.UI.Behavior
{
	/// <summary>
	/// The product's standard fonts, so that screens which build or restyle controls at run time
	/// give them the same font as the designer gives the rest: Tahoma 9 point bold for check
	/// boxes, radio buttons and field titles.
	/// </summary>
	public static class Font
	{
		//==========================================
		/// <summary>
		/// The kinds of standard font.
		/// </summary>
		public enum FontType
		{
			/// <summary>The font of field titles, used across the screens.</summary>
			Global,
		}

		private const string StandardFamily = "Tahoma";
		private const float StandardPoints = 9F;

		/// <summary>The one standard font (shared: callers must not dispose it).</summary>
		private static readonly System.Drawing.Font m_StandardFont =
			new System.Drawing.Font(StandardFamily, StandardPoints, System.Drawing.FontStyle.Bold, GraphicsUnit.Point);

		//==========================================
		/// <summary>
		/// The font of check boxes.
		/// </summary>
		public static System.Drawing.Font CheckBoxFont
		{
			get { return m_StandardFont; }
		}

		/// <summary>
		/// The font of radio buttons.
		/// </summary>
		public static System.Drawing.Font RadioButtonFont
		{
			get { return m_StandardFont; }
		}

		//==========================================
		/// <summary>
		/// The standard font of a kind.
		/// </summary>
		/// <param name="eType">The kind of font</param>
		/// <returns>The font (shared: callers must not dispose it)</returns>
		public static System.Drawing.Font FontStyle(FontType eType)
		{
			switch (eType)
			{
				case FontType.Global:
				default:
					return m_StandardFont;
			}
		}
	}
}
