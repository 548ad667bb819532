using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A group of scales (reports can be run per group): its number, name and model.
	/// </summary>
	[Serializable]
	public class SlpScaleGroupDef
	{
		/// <summary>Group number</summary>
		public int m_nId;
		/// <summary>Group name</summary>
		public string m_sName = string.Empty;
		/// <summary>Model of the scales in the group</summary>
		public SlpScaleModel m_nModel;
		/// <summary>True when the group is in use</summary>
		public bool m_bIsEnabled = true;
	}
}
