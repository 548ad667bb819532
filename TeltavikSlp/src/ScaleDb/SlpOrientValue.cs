using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// An orientation a label unit property can take (SlpLabelProp.Orientation): its code as
	/// value, its name, and the orientation it stands for.
	/// </summary>
	[Serializable]
	public class SlpOrientValue : SlpFieldValue
	{
		/// <summary>The orientation</summary>
		public Orientation m_nOrientation;

		/// <summary>
		/// Makes an empty entry.
		/// </summary>
		public SlpOrientValue()
		{
		}

		/// <summary>
		/// Copies an entry.
		/// </summary>
		/// <param name="other">The entry copied</param>
		public SlpOrientValue(SlpOrientValue other)
			: base(other)
		{
			m_nOrientation = other.m_nOrientation;
		}
	}
}
