namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Rounding methods of the currency conversion (the general setup's m_nBackup, which
	/// CurrencyConvertPriceSetting.CurrencyConvert reads); the combo lists WeighIn..UpperLimit-1.
	/// </summary>
	public enum CurrencyModelId
	{
		WeighIn = 0,	// the last digit kept is rounded half up
		RoundDown = 1,	// the digits after it are dropped
		RoundUp = 2,	// it is raised by one
		RoundToFive = 3,	// one more digit is kept, rounded to 0 or 5
		UpperLimit = 4
	}
}
