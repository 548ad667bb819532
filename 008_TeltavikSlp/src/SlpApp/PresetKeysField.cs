namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of a preset key record (Net4 key editor).
	/// </summary>
	public enum PresetKeysField
	{
		nKeyType = 0,
		nImgId = 1,
		Color1 = 2,
		Color2 = 3,
		Color3 = 4,
		Color4 = 5,
		nPresetType = 6,
		nData = 7,
		nData2 = 8,
		FontSize = 9,
		nLocation = 10,
		nWidth = 11,
		nHeight = 12,
		nTitleHeight = 13,
		sDesc = 14
	}
}
