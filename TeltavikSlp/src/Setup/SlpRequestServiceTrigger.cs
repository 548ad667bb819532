namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Requests to the server service.
	/// </summary>
	public enum SlpRequestServiceTrigger
	{
		ST_RESTART = 0
	}
}
