namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Stored boolean values.
	/// </summary>
	public enum DefinedData
	{
		FALSE = 0,
		TRUE = 1
	}
}
