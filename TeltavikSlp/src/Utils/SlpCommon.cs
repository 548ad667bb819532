namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Ids shared by the scale configuration screens.
	/// </summary>
	public static class SlpCommon
	{
		/// <summary>
		/// Network fields of the Uni-7 parameter set.
		/// </summary>
		public enum ParamFieldId
		{
			IpAddress = 1,
			SubnetMask = 2,
			GateWay = 3,
			DNSServer = 4,
			ServerIpAddress = 5
		}
	}
}
