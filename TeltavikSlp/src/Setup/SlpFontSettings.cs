using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The scale fonts (SlpSetupType ScaleFontSettings): the fonts, the font attributes the
	/// scales can print, and the default fonts and spacing of the texts. A fresh installation has
	/// one font, number 1, used by every default.
	/// </summary>
	[Serializable]
	public class SlpFontSettings
	{
		/// <summary>The fonts (SlpScaleFont)</summary>
		public SlpArrayList m_aScaleFonts = new SlpArrayList();
		/// <summary>The font attributes permitted (by SlpFontAttribute); all on a fresh installation</summary>
		public PermissionSetting m_aFontAttributes = new PermissionSetting(typeof(SlpFontAttribute), true);
		/// <summary>Default line spacing of a text, in dots</summary>
		public int m_nLineSpacing = 0;
		/// <summary>True when PLU description lines take their fonts from m_aPluLineFonts</summary>
		public bool m_bUsePluDefLineFonts = false;
		/// <summary>The default font of each PLU description line (font number, by line)</summary>
		public SlpArrayList m_aPluLineFonts = new SlpArrayList();
		/// <summary>True when PLU descriptions are bold by default</summary>
		public bool m_bPluDefaultBold = false;
		/// <summary>Default font of receipt descriptions</summary>
		public int m_nReceiptDescFont = 1;
		/// <summary>Default font of store names</summary>
		public int m_nDefStoreNameFont = 1;
		/// <summary>Default font of store addresses</summary>
		public int m_nDefStoreAddrFont = 1;

		//==========================================
		/// <summary>
		/// The font settings of a fresh installation: font 1, 12 x 24 dots with 2 dots spacing.
		/// </summary>
		public SlpFontSettings()
		{
			SlpScaleFont font = new SlpScaleFont();
			font.m_nId = 1;
			font.m_sName = "Font 1";
			font.m_nCharX = 12;
			font.m_nCharSpacing = 2;
			font.m_nCharDispX = 12;
			font.m_nCharDispY = 24;
			font.m_nWinFontSize = 20;
			font.m_nAc4000Code = 0;
			m_aScaleFonts.Add(font);
		}

		//==========================================
		/// <summary>
		/// Returns a font.
		/// </summary>
		/// <param name="nFontId">The font number</param>
		/// <returns>The font, or null when no font has that number</returns>
		public SlpScaleFont GetFont(int nFontId)
		{
			foreach (SlpScaleFont font in m_aScaleFonts)
			{
				if (font.m_nId == nFontId)
				{
					return font;
				}
			}
			return null;
		}

		//==========================================
		/// <summary>
		/// Returns the font with an AC-4000 font code.
		/// </summary>
		/// <param name="nAc4000Code">The AC-4000 code</param>
		/// <returns>The first font of that code, or null when none has it</returns>
		public SlpScaleFont FindAc4000Font(int nAc4000Code)
		{
			foreach (SlpScaleFont font in m_aScaleFonts)
			{
				if (font.m_nAc4000Code == nAc4000Code)
				{
					return font;
				}
			}
			return null;
		}

		//==========================================
		/// <summary>
		/// True when texts may use a font attribute.
		/// </summary>
		/// <param name="nAttribute">The attribute</param>
		/// <returns>True when permitted</returns>
		public bool IsFontAttributePermitted(SlpFontAttribute nAttribute)
		{
			return m_aFontAttributes.GetSetting((int)nAttribute);
		}

		//==========================================
		/// <summary>
		/// Writes the font settings to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}
