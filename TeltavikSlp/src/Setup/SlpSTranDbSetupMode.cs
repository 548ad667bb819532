namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Modes of loading the sales transaction database.
	/// </summary>
	public enum SlpSTranDbSetupMode
	{
		DBMODE_NORMAL = 0
	}
}
