namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of a Net4 preset key record as the key editor reads them (its SaveData writes
	/// them by number).
	/// </summary>
	public enum PresetKeysField
	{
		nKeyType = 13,
		nImgId = 17,
		Color1 = 6,
		Color2 = 7,
		Color3 = 8,
		Color4 = 9,
		nPresetType = 12,
		nData = 14,
		nData2 = 15,
		FontSize = 20,
		nLocation = 5,
		nWidth = 10,
		nHeight = 11,
		nTitleHeight = 18,
		sDesc = 16
	}
}
