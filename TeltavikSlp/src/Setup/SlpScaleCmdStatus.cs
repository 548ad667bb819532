namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// State of a command sent to the scales.
	/// </summary>
	public enum SlpScaleCmdStatus
	{
		PENDING = 0,
		RUNNING = 1,
		CANCELLING = 2,
		CANCELLED = 3,
		COMPLETED_OK = 4,
		COMPLETED_WITH_ERROR = 5
	}
}
