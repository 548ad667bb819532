namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Error codes of the FTP comms; callers cast them to SlpErrCode.
	/// </summary>
	public enum SlpErrorCode
	{
		SCS_ERR_PROGRAM_CANCELED = (int)SlpErrCode.ERR_Cancelled,
		SCS_ERR_PROGRAM = (int)SlpErrCode.ERR_PROGRAM_ERROR
	}
}
