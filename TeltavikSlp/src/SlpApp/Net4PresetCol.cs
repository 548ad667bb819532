namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the Net4 preset (keyboard) table.
	/// </summary>
	public enum Net4PresetCol
	{
		KeyboardNo = 0,
		Name = 1
	}
}
