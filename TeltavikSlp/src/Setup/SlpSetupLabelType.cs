using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A label type: its number and name.
	/// </summary>
	[Serializable]
	public class SlpSetupLabelType
	{
		/// <summary>Label type number</summary>
		public int m_nId;
		/// <summary>Label type name</summary>
		public string m_sName = string.Empty;
	}
}
