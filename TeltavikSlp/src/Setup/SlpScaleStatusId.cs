namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Scale states a user may be allowed to see; a scale status permission is indexed by its
	/// value, TOP_ERR..OUT_OF_RANGE_NEG (16 states).
	/// </summary>
	public enum SlpScaleStatusId
	{
		TOP_ERR = 0,
		OUT_OF_RANGE_NEG = 15
	}
}
