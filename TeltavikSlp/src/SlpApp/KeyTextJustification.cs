namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Alignment of a key's text as stored in the key tables.
	/// </summary>
	public enum KeyTextJustification
	{
		Left = 0,
		Centre = 1,
		Center = Centre,
		Right = 2
	}
}
