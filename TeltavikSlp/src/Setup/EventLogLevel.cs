namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// How much the event log records (general setup). The values are the positions of the
	/// choices in the general setup's log level list.
	/// </summary>
	public enum EventLogLevel
	{
		/// <summary>Everything, with the details of database updates</summary>
		Full = 0,
		/// <summary>Everything but the details of database updates</summary>
		Summary = 1,
		/// <summary>Nothing is logged</summary>
		None = 2,
		/// <summary>Everything, with debugging messages</summary>
		Debug = 3,
	}
}
