namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of a message table: number, text.
	/// </summary>
	public enum SlpMsgTableFields
	{
		MSG_NO = 0,
		DESCS = 1
	}
}
