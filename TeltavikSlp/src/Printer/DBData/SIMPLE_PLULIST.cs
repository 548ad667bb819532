namespace Teltavik.Slp.Printer.DBData
{
	/// <summary>
	/// The printer's simple item list record. The client imports its static members
	/// (EditNet4Preset.PanelEvents) but uses none of them.
	/// </summary>
	public static class SIMPLE_PLULIST
	{
	}
}
