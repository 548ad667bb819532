using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// What the log-on screen needs to know before anyone has logged on: whether a password is
	/// asked for and the log-on names to offer.
	/// </summary>
	[Serializable]
	public class SlpUserInfo
	{
		/// <summary>True when the log-on asks for a password</summary>
		public bool m_bNeedsPassword = true;
		/// <summary>The log-on names to offer</summary>
		public string[] m_aUserNames = new string[0];
	}
}
