namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Bits of a PLU's item usage flags.
	/// </summary>
	public enum ItemUsageFlag
	{
		HOST_SUPPORTED = 0,
		CONTROLLED_SLEEVE = 1
	}
}
