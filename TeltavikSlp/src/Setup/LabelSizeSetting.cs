using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The label a PLU is printed on when its own label number is not a defined label size: the
	/// label number used for a plan code.
	/// </summary>
	[Serializable]
	public class LabelSizeSetting
	{
		/// <summary>The plan code the label is used for</summary>
		public int m_nPlanCode;
		/// <summary>The label number</summary>
		public int m_nLabelNo;
	}
}
