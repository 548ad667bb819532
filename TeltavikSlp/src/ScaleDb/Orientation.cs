namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Orientation of a label unit.
	/// </summary>
	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1
	}
}
