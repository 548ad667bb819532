namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Formats of a text import or export file.
	/// </summary>
	public enum TextFormat
	{
		SLP_TextFormatUNKNOWN = 0,
		Standard = 1,
		XML = 2
	}
}
