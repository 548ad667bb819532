namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Key fonts of the Uni-3 keyboard, by their point size.
	/// </summary>
	public enum KeyFont
	{
		Courier7 = 7,
		Courier9 = 9,
		Courier10 = 10,
		Courier11 = 11,
		Courier14 = 14
	}
}
