using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// A unit type of a label unit setup: its names, kind of item, default item code, the item
	/// codes it has and the unit properties it uses (their positions in the setup's property
	/// list, in print order).
	/// </summary>
	[Serializable]
	public class SlpUnitType
	{
		/// <summary>Name</summary>
		public string m_sName = string.Empty;
		/// <summary>Name of a child unit</summary>
		public string m_sChildName = string.Empty;
		/// <summary>Kind of item</summary>
		public SlpItemType m_nItemType;
		/// <summary>Default item code (unique among the unit types)</summary>
		public int m_nDefaultCode;
		/// <summary>The item codes (SlpFieldValue), in order of their values</summary>
		public SlpArrayList m_aItemCodes = new SlpArrayList();
		/// <summary>The properties used (int: positions in SlpSetupLabel.m_aUnitProperties)</summary>
		public SlpArrayList m_aProperties = new SlpArrayList();
	}
}
