namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the preset default layout table as EditNet4PresetLayoutKey writes a layout key:
	/// its layout key id, whose highest in a group is the group's number of layout keys.
	/// </summary>
	public enum PresetDefLayoutField
	{
		LAYOUT_NO = 31,
		LAYOUT_KEY_ID = 31
	}
}
