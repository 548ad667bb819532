using System;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// A print ID of a label unit setup: its name and short name, the ID sent to the scale, its
	/// special meaning and the unit type (its default item code) it prints by default.
	/// </summary>
	[Serializable]
	public class SlpPrintID
	{
		/// <summary>Name</summary>
		public string m_sName = string.Empty;
		/// <summary>Short name</summary>
		public string m_sShortName = string.Empty;
		/// <summary>The ID (0 to 255)</summary>
		public int m_nPrintID;
		/// <summary>Special meaning</summary>
		public SlpPrintIdMeaning m_nSpecialMeaning = SlpPrintIdMeaning.None;
		/// <summary>Default code of the unit type printed by default</summary>
		public int m_nDefaultItemType;
	}
}
