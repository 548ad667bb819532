using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A title a field can take, as an entry of its value list: the title number (the value),
	/// the title text (the name shown) and the scale model the title belongs to.
	/// </summary>
	[Serializable]
	public class SlpFieldTitle : SlpFieldValue
	{
		/// <summary>Title number</summary>
		public int m_nTitleNo;

		/// <summary>Title text</summary>
		public string m_strTitleText = "";

		/// <summary>Scale model of the title</summary>
		public int m_nModel;

		/// <summary>
		/// Makes an empty title.
		/// </summary>
		public SlpFieldTitle()
		{
		}

		/// <summary>
		/// Copies a title; as an entry of a value list its value is the title number and its
		/// name the title text.
		/// </summary>
		/// <param name="other">The title copied</param>
		public SlpFieldTitle(SlpFieldTitle other)
			: base(other.m_nTitleNo, other.m_strTitleText)
		{
			m_nTitleNo = other.m_nTitleNo;
			m_strTitleText = other.m_strTitleText;
			m_nModel = other.m_nModel;
		}
	}
}
