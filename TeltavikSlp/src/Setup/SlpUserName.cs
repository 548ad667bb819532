using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A log-on of a user profile: the name typed at log-on and its password.
	/// </summary>
	[Serializable]
	public class SlpUserName
	{
		/// <summary>Log-on name</summary>
		public string m_sUserName = string.Empty;
		/// <summary>Password ("" for none)</summary>
		public string m_sPassword = string.Empty;

		//==========================================
		/// <summary>
		/// A log-on.
		/// </summary>
		/// <param name="sUserName">Log-on name</param>
		/// <param name="sPassword">Password</param>
		public SlpUserName(string sUserName, string sPassword)
		{
			m_sUserName = sUserName;
			m_sPassword = sPassword;
		}
	}
}
