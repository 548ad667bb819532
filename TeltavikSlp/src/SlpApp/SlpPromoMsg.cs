using System;
using System.Collections;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// A promotion message: its message number, the item groups it is shown for, when it starts
	/// and ends and whether it is in use.
	/// </summary>
	[Serializable]
	public class SlpPromoMsg
	{
		/// <summary>Message number</summary>
		public int m_nMsgNo;
		/// <summary>Item group numbers (int) the message is shown for, in ascending order</summary>
		public ArrayList m_aGroups = new ArrayList();
		/// <summary>When the promotion starts</summary>
		public DateTime m_dtStartTime = DateTime.Now;
		/// <summary>When the promotion ends</summary>
		public DateTime m_dtEndTime = DateTime.Now;
		/// <summary>Whether the message is in use</summary>
		public SlpPromoMsgStatus m_PromoMsgStatus = SlpPromoMsgStatus.Unused;
	}
}
