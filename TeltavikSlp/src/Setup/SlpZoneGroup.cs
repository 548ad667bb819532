using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A group of price zones: its number, its name and the numbers of the zones in it.
	/// </summary>
	[Serializable]
	public class SlpZoneGroup
	{
		/// <summary>Group number</summary>
		public int m_nZoneGroupID;
		/// <summary>Group name</summary>
		public string m_sZoneGroupName = string.Empty;
		/// <summary>The zone numbers in the group (int)</summary>
		public SlpArrayList m_aPriceZones = new SlpArrayList();

		//==========================================
		/// <summary>
		/// A group.
		/// </summary>
		/// <param name="nZoneGroupID">Group number</param>
		/// <param name="sZoneGroupName">Group name</param>
		/// <param name="aPriceZones">The zone numbers in the group (int)</param>
		public SlpZoneGroup(int nZoneGroupID, string sZoneGroupName, SlpArrayList aPriceZones)
		{
			m_nZoneGroupID = nZoneGroupID;
			m_sZoneGroupName = sZoneGroupName ?? string.Empty;
			m_aPriceZones = aPriceZones ?? new SlpArrayList();
		}
	}
}
