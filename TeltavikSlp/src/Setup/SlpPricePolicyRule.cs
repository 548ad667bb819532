using System;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// A rule of a price policy, as the policy's text shows it.
	/// </summary>
	[Serializable]
	public class SlpPricePolicyRule
	{
		private string m_sRuleText = string.Empty;

		//==========================================
		/// <summary>
		/// A rule.
		/// </summary>
		/// <param name="sRuleText">The rule's text</param>
		public SlpPricePolicyRule(string sRuleText)
		{
			m_sRuleText = sRuleText ?? string.Empty;
		}

		//==========================================
		/// <summary>
		/// The rule's text (one line of the policy).
		/// </summary>
		public string RuleText
		{
			get { return m_sRuleText; }
		}
	}
}
