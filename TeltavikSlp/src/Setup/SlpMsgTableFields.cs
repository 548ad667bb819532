namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of a message table: number, text (the message editor keeps the text in column 4).
	/// </summary>
	public enum SlpMsgTableFields
	{
		MSG_NO = 0,
		DESCS = 4
	}
}
