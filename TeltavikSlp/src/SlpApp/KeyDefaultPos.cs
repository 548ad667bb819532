namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Default key shapes of the Uni-3 keyboard (width x height in grid cells).
	/// </summary>
	public enum KeyDefaultPos
	{
		W1xH2 = 1,
		W2xH1 = 2,
		W1xH3 = 3,
		W2xH2 = 4,
		W2xH3 = 5,
		W3xH3 = 6
	}
}
