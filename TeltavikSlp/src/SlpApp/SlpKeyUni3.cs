namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Uni-3 self-service preset key table. EditUni3HardPresetKey reads the same row by
	/// number: 4 background colour, 5 text colour, 6 key size, 8 key data, 10 font size, 11 character
	/// set, 12 face name, 13 font style.
	/// </summary>
	public static class SlpKeyUni3
	{
		public const int iKeyId = 0;
		public const int iKeyType = 1;
		public const int iIsDefault = 2;
		public const int iKeyTop1 = 3;
		public const int iBackColor = 4;
		public const int iTextColor = 5;
		public const int iKeySize = 6;
		public const int iGroupName = 7;
		public const int iKeyValue = 8;
		public const int iGroupValue = 9;
		public const int iFontHeight1 = 10;
		public const int iCharSet1 = 11;
		public const int iFaceName1 = 12;
		public const int iFontStyle1 = 13;
	}
}
