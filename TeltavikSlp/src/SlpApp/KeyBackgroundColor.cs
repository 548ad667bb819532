namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Background colour numbers of the Uni-3 keys (47 is the default grey).
	/// </summary>
	public enum KeyBackgroundColor
	{
		Gray47 = 47
	}
}
