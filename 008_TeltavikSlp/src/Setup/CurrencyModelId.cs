namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Models of a backup currency; the combo lists WeighIn..UpperLimit-1.
	/// </summary>
	public enum CurrencyModelId
	{
		WeighIn = 0,
		UpperLimit = 1
	}
}
