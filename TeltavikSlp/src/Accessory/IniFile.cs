namespace Teltavik.Slp.Accessory
{
	/// <summary>
	/// Access to an ini-style settings file. The client names the type (EditNet4PresetDialog
	/// imports it) but calls none of its members.
	/// </summary>
	public class IniFile
	{
	}
}
