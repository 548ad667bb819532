namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Layouts of a virtual receipt summary row.
	/// </summary>
	public enum RowModel
	{
		Model1 = 0,
		Model2 = 1,
		Model3 = 2
	}
}
