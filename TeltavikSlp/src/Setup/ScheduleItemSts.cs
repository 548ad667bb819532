namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// State of a scheduled price change (stored in its STATUS column).
	/// </summary>
	public enum ScheduleItemSts
	{
		Pending = 0,
		Started = 1,
		StartError = 2,
		Disabled = 3
	}
}
