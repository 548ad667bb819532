using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The string numbers (kept in order of their numbers by the screen that edits them).
	/// </summary>
	[Serializable]
	public class SlpSetupStringNos
	{
		/// <summary>The string numbers (SlpSetupStringNo)</summary>
		public SlpArrayList m_aStringNo = new SlpArrayList();
	}
}
