namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of a message text table: number, number of labels, text.
	/// </summary>
	public enum MSGTEXT_FIELDS
	{
		MSG_NO = 0,
		NO_OF_LABELS = 1,
		DESC_TEXT = 2
	}
}
