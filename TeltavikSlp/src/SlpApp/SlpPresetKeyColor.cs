using System;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// A colour preset keys can have (preset key setup): its number on the scale, its name and
	/// its colour (ARGB).
	/// </summary>
	[Serializable]
	public class SlpPresetKeyColor
	{
		/// <summary>Colour number on the scale</summary>
		public int m_nColorNo;
		/// <summary>Name shown in the colour lists</summary>
		public string m_sColorName = string.Empty;
		/// <summary>The colour, as ARGB</summary>
		public int m_nColor;
	}
}
