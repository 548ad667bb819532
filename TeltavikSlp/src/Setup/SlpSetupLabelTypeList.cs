using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The label types (kept in order of their numbers by the screen that edits them).
	/// </summary>
	[Serializable]
	public class SlpSetupLabelTypeList
	{
		/// <summary>The label types (SlpSetupLabelType)</summary>
		public SlpArrayList m_aLabelTypes = new SlpArrayList();
	}
}
