namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Kind of a Uni-3 preset keyboard.
	/// </summary>
	public enum Uni3PresetKbdType
	{
		KT_HANGING = 0,
		KT_BENCH = 1,
		BENCH = KT_BENCH,
		CUSTOMER_SERVICE_PATIENT = 2,
		MAX = 3
	}
}
