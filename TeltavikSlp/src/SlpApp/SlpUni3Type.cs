namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Kind of a Uni-3 default keyboard.
	/// </summary>
	public enum SlpUni3Type
	{
		UNI3 = 0,
		HANGING = UNI3,
		UNI3_SELF = 1,
		BENCH = 2
	}
}
