namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Field ids of the message setup.
	/// </summary>
	public enum SlpSetupFieldMainType
	{
		ADD_LOGO_NO = 1
	}
}
