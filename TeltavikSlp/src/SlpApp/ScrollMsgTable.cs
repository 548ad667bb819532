namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Limits of the scroll message table: most characters of a message.
	/// </summary>
	public static class ScrollMsgTable
	{
		public const int MaxTextLength = 100;
	}
}
