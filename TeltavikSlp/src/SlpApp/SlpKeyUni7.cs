namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of a preset key row with two text lines; the first line's columns are those of SlpKeyUni3.
	/// </summary>
	public static class SlpKeyUni7
	{
		public const int iTopBackColor1 = 4;
		public const int iTopTextColor1 = 5;
		public const int iKeySize = 6;
		public const int iKeyTopHeight1 = 10;
		public const int iCharSet1 = 11;
		public const int iFaceName1 = 12;
		public const int iFontStyle1 = 13;
		public const int iTopKeySize1 = 14;
		public const int iCharSet2 = 15;
		public const int iFaceName2 = 16;
		public const int iFontStyle2 = 17;
	}
}
