namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Error codes of the tray screens; callers cast them to SlpErrCode.
	/// </summary>
	public enum SlpErrCodes
	{
		ERR_TOO_MANY_RECORDS = (int)SlpErrCode.SLPERROR_TOO_MANY_RECORDS
	}
}
