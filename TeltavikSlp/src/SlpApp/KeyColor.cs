namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Key colours of the Uni-3 keyboards, by their stored number.
	/// </summary>
	public enum KeyColor
	{
		Black = 0,
		Blue = 1,
		Green = 2,
		Yellow = 3,
		Red = 4,
		Purple = 5,
		Gray = 6
	}
}
