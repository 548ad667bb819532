namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the preset default layout table.
	/// </summary>
	public enum PresetDefLayoutField
	{
		LAYOUT_NO = 0,
		LAYOUT_KEY_ID = 1
	}
}
