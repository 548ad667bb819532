namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Scale status permissions; the general setup lists 0..UpperLimit-1.
	/// </summary>
	public enum ScaleStatusPermission
	{
		UpperLimit = 16
	}
}
