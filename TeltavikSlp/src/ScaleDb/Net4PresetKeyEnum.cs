namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Columns of a Net4 preset key record.
	/// </summary>
	public enum Net4PresetKeyEnum
	{
		No = 5,
		TitleIndex = 18,
		Width = 10,
		Height = 11
	}
}
