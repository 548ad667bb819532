namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// State of a promotion message.
	/// </summary>
	public enum SlpPromoMsgStatus
	{
		Unused = 0,
		Used = 1
	}
}
