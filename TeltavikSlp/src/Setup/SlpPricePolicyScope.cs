namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Which PLUs a price rounding policy applies to.
	/// </summary>
	public enum SlpPricePolicyScope
	{
		NONE = 0,
		ALL = 1,
		FIXED_ONLY = 2,
		WEIGHED_ONLY = 3
	}
}
