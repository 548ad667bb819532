namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// How a price change repeats; the combo box lists them in this order, so the index is the value.
	/// </summary>
	public enum ScheduleRepeatType
	{
		None = 0,
		AtTime = 1,
		Daily = 2,
		Weekly = 3
	}
}
