namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Text colour numbers of the Uni-3 keys.
	/// </summary>
	public enum KeyTextColor
	{
		Black = 0
	}
}
