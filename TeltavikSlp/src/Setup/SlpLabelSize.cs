using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A label size: its number, its name and the width of the description on it (tenths of a
	/// millimetre).
	/// </summary>
	[Serializable]
	public class SlpLabelSize
	{
		/// <summary>Label number</summary>
		public int m_nLabelNo;
		/// <summary>Name shown</summary>
		public string m_sName = string.Empty;
		/// <summary>Width of the description, in tenths of a millimetre</summary>
		public int m_nDescWidth;
	}
}
