namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of a Net4 preset key record as the key panel draws it.
	/// </summary>
	public enum DB_NET2_PRESET
	{
		DataId = 0,
		BackgroundColor = 1,
		TextColor = 2,
		SubBackgroundColor = 3,
		SubTextColor = 4,
		KeyMode = 5,
		Shape = 6,
		TitleIndex = 7,
		DescText = 8,
		IconId = 9,
		FontSize = 10
	}
}
