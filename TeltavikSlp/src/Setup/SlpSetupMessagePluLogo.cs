namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Record numbers of the message PLU logo setup.
	/// </summary>
	public enum SlpSetupMessagePluLogo
	{
		MAIN_TYPE = 1
	}
}
