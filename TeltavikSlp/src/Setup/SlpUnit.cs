namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Sales modes of a PLU (0: by weight).
	/// </summary>
	public enum SlpUnit
	{
		UNIT_WEIGHT = 0
	}
}
