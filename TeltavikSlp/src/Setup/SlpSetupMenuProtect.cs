using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A protected scale menu: its number, name and whether the protection is on.
	/// </summary>
	[Serializable]
	public class SlpSetupMenuProtect
	{
		/// <summary>Menu number</summary>
		public int m_nId;
		/// <summary>Menu name</summary>
		public string m_sName = string.Empty;
		/// <summary>True when the menu is protected</summary>
		public bool m_bIsEnabled = true;
	}
}
