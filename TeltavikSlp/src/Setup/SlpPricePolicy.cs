using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A price policy: its rules and which prices are rounded. The price policies (SlpSetupType
	/// PricePolicy) are an SlpArrayList holding at most one policy.
	/// </summary>
	[Serializable]
	public class SlpPricePolicy
	{
		/// <summary>The rules (SlpPricePolicyRule)</summary>
		public SlpArrayList m_aPolicyRules = new SlpArrayList();
		/// <summary>Which prices are rounded</summary>
		public SlpPricePolicyScope m_nRoundingScope;

		//==========================================
		/// <summary>
		/// Makes this policy a copy of another (nothing changes for null).
		/// </summary>
		/// <param name="src">The policy to copy</param>
		public void Copy(SlpPricePolicy src)
		{
			SlpSetupArchive.CopyFrom(this, src);
		}
	}
}
