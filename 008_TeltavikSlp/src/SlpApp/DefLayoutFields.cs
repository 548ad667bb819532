namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 default layout as the PLU key editor reads them.
	/// </summary>
	public static class DefLayoutFields
	{
		public const int iFieldDefault_TextSize = 3;
	}
}
