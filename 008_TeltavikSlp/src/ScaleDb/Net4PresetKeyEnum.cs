namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of a Net4 preset key record.
	/// </summary>
	public enum Net4PresetKeyEnum
	{
		No = 0,
		TitleIndex = 1,
		Width = 2,
		Height = 3
	}
}
