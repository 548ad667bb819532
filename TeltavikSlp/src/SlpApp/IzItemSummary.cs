using System;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// One item of the IZ indicators as the item lists show it: its number, code and name.
	/// </summary>
	[Serializable]
	public class IzItemSummary
	{
		/// <summary>Item number</summary>
		public long m_nItemNo;
		/// <summary>Item code</summary>
		public string m_sItemCode = string.Empty;
		/// <summary>Item name</summary>
		public string m_sItemName = string.Empty;
	}
}
