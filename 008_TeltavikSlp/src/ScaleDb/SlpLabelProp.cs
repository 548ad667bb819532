namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Properties of a label unit (EditUnitPropertyDef lists them by name).
	/// </summary>
	public enum SlpLabelProp
	{
		ImageID = 0,
		FontType = 1,
		FontSize = 2,
		Orientation = 3
	}
}
