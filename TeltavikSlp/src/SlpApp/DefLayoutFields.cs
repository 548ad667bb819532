namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 default layout as the PLU key editor reads them: the key text's size,
	/// the font the layout key editor (EditNet4PresetLayoutKey) keeps and shows the text in.
	/// </summary>
	public static class DefLayoutFields
	{
		public const int iFieldDefault_TextSize = 20;
	}
}
