namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of a Net4 preset key record as the key panel draws it.
	/// </summary>
	public enum DB_NET2_PRESET
	{
		DataId = 14,
		BackgroundColor = 6,
		TextColor = 7,
		SubBackgroundColor = 8,
		SubTextColor = 9,
		KeyMode = 13,
		Shape = 12,
		TitleIndex = 18,
		DescText = 16,
		IconId = 17,
		FontSize = 20
	}
}
