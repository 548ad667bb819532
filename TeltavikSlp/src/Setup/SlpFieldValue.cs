using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// One entry of a field's value list (SlpField.m_aValues): a value and the name a combo box
	/// shows for it.
	/// </summary>
	[Serializable]
	public class SlpFieldValue
	{
		/// <summary>The value</summary>
		public int m_nValue;

		/// <summary>The name shown for the value</summary>
		public string m_sName = "";

		/// <summary>
		/// Makes an empty entry (value 0, no name).
		/// </summary>
		public SlpFieldValue()
		{
		}

		/// <summary>
		/// Makes an entry.
		/// </summary>
		/// <param name="nValue">The value</param>
		/// <param name="sName">The name shown for it</param>
		public SlpFieldValue(int nValue, string sName)
		{
			m_nValue = nValue;
			m_sName = sName;
		}

		/// <summary>
		/// Copies an entry.
		/// </summary>
		/// <param name="other">The entry copied</param>
		public SlpFieldValue(SlpFieldValue other)
		{
			m_nValue = other.m_nValue;
			m_sName = other.m_sName;
		}
	}
}
