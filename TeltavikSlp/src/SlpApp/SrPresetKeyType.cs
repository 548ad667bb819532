namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Type of an SR preset key row (column 3): 0 is a page title.
	/// </summary>
	public enum SrPresetKeyType
	{
		PageTitle = 0
	}
}
