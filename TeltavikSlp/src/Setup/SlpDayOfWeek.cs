namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Days of the week as the reports number them (Sunday 0 to Saturday 6).
	/// </summary>
	public enum SlpDayOfWeek
	{
		SUNDAY = 0,
		SATURDAY = 6
	}
}
