namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// How a key is joined to its neighbours (stored in the key table): to the right, downwards, or both (3).
	/// </summary>
	public enum KeyLinkOptions
	{
		NONE = 0,
		Horizontal = 1,
		RIGHT = Horizontal,
		Vertical = 2,
		DOWN = Vertical,
		HorizontalVertical = 3,
		RIGHT_DOWN = HorizontalVertical
	}
}
