using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A string number: its number and name.
	/// </summary>
	[Serializable]
	public class SlpSetupStringNo
	{
		/// <summary>String number</summary>
		public int m_nId;
		/// <summary>Name</summary>
		public string m_sName = string.Empty;
	}
}
