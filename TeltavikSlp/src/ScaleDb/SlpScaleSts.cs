using System;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The status of one scale as the server reports it (SlpClient.GetScaleStatusList): which
	/// scale it is, and whether it is enabled, connected, working, has data waiting or an alarm,
	/// with the times data was last sent to it and received from it.
	/// </summary>
	[Serializable]
	public class SlpScaleSts
	{
		/// <summary>Scale number</summary>
		public int m_nId;
		/// <summary>Scale name</summary>
		public string m_sName = string.Empty;
		/// <summary>Scale address (IP address)</summary>
		public string m_sAddress = string.Empty;
		/// <summary>Scale model</summary>
		public SlpScaleModel m_nModel;
		/// <summary>True for a UNI-7 scale used as UNI-3</summary>
		public bool m_bUNI_3;
		/// <summary>Kind of scale in a linked group (1 master, 2 linked, 0 single)</summary>
		public int m_nScaleType;
		/// <summary>Number of the scale this one is linked to</summary>
		public int m_nScaleLinkId;
		/// <summary>Machine number</summary>
		public int m_nMachineNo;
		/// <summary>Number of the scale group</summary>
		public int m_nScaleGroupNo;
		/// <summary>True when the scale is enabled</summary>
		public bool m_bIsEnabled;
		/// <summary>True when the scale is connected</summary>
		public bool m_bIsConnected;
		/// <summary>True while the scale is working (in operation)</summary>
		public bool m_bIsInOperation;
		/// <summary>True when data is waiting to be sent to the scale</summary>
		public bool m_bIsDataWaiting;
		/// <summary>True when the scale has an alarm</summary>
		public bool m_bHasAlarm;
		/// <summary>When data was last sent to the scale (DateTime.MinValue: never)</summary>
		public DateTime m_LastSendDateTime = DateTime.MinValue;
		/// <summary>When data was last received from the scale (DateTime.MinValue: never)</summary>
		public DateTime m_LastRecvDateTime = DateTime.MinValue;
	}
}
