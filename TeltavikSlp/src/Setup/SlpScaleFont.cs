using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A font of the scales: its number, name, character sizes on the scale and on the screen,
	/// and the tables whose texts may use it.
	/// </summary>
	[Serializable]
	public class SlpScaleFont
	{
		/// <summary>Font number</summary>
		public int m_nId;
		/// <summary>Font name</summary>
		public string m_sName = string.Empty;
		/// <summary>True when the font can be chosen</summary>
		public bool m_bIsEnabled = true;
		/// <summary>True for a font of double-byte (Asian) characters</summary>
		public bool m_bIsAsian = false;
		/// <summary>Character width on the scale, in dots</summary>
		public int m_nCharX;
		/// <summary>Character width shown on the screen, in pixels</summary>
		public int m_nCharDispX;
		/// <summary>Character height shown on the screen, in pixels</summary>
		public int m_nCharDispY;
		/// <summary>Space between two characters, in dots</summary>
		public int m_nCharSpacing;
		/// <summary>Size of the Windows font that shows it</summary>
		public int m_nWinFontSize;
		/// <summary>The font's code on AC-4000 scales</summary>
		public int m_nAc4000Code;
		/// <summary>The tables whose texts may use the font (SlpDataTableId as int); none for all</summary>
		public SlpArrayList m_aTables = new SlpArrayList();

		//==========================================
		/// <summary>
		/// True when texts of a table may use the font: when the font is limited to no table, or
		/// the table is one of its tables.
		/// </summary>
		/// <param name="nTableId">The table</param>
		/// <returns>True when it may</returns>
		public bool IsEnabledForTable(SlpDataTableId nTableId)
		{
			return m_aTables.Count == 0 || m_aTables.Contains((int)nTableId);
		}
	}
}
