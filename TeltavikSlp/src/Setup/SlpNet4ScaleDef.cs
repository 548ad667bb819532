using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A scale of the NET4 family: a scale definition with the department (network number) it
	/// works in.
	/// </summary>
	[Serializable]
	public class SlpNet4ScaleDef : SlpScaleDef
	{
		/// <summary>Department, the scale's network number</summary>
		public int m_nDept;
	}
}
