using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A run of a description text line written in one style: its characters, its scale font,
	/// its font attributes (SlpFontAttribute) and its colours (SlpFontColorPart).
	/// </summary>
	public class SlpDescString
	{
		/// <summary>The characters</summary>
		public string m_sString = "";

		/// <summary>Scale font id</summary>
		public int m_nFont;

		/// <summary>The font attributes, indexed by SlpFontAttribute</summary>
		public bool[] m_aFontAttributes = new bool[(int)SlpFontAttribute.FONTATTR_COUNT];

		/// <summary>The colours (SlpFontColors), indexed by SlpFontColorPart</summary>
		public int[] m_aColors = new int[(int)SlpFontColorPart.PART_COUNT];

		/// <summary>
		/// Makes a run with no attributes and the colours a text starts with (text red, title
		/// and border none).
		/// </summary>
		/// <param name="sString">The characters</param>
		/// <param name="nFont">Scale font id</param>
		public SlpDescString(string sString, int nFont)
		{
			m_sString = sString ?? "";
			m_nFont = nFont;
			m_aColors[(int)SlpFontColorPart.PART_TITLE] = (int)SlpFontColors.COLOR_NONE;
			m_aColors[(int)SlpFontColorPart.PART_TEXT] = (int)SlpFontColors.COLOR_RED;
			m_aColors[(int)SlpFontColorPart.PART_BORDER] = (int)SlpFontColors.COLOR_NONE;
		}

		/// <summary>
		/// Copies a run.
		/// </summary>
		/// <param name="other">The run copied</param>
		public SlpDescString(SlpDescString other)
		{
			m_sString = other.m_sString;
			m_nFont = other.m_nFont;
			m_aFontAttributes = (bool[])other.m_aFontAttributes.Clone();
			m_aColors = (int[])other.m_aColors.Clone();
		}

		/// <summary>
		/// Width of one character of the run in a scale font, in dots: the character width and
		/// the spacing.
		/// </summary>
		/// <param name="scaleFont">The scale font (null: 0)</param>
		/// <returns>The width</returns>
		public int FontCharWidth(SlpScaleFont scaleFont)
		{
			if (scaleFont == null)
			{
				return 0;
			}
			return scaleFont.m_nCharX + scaleFont.m_nCharSpacing;
		}
	}
}
