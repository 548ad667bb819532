namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Parts of the label format setup.
	/// </summary>
	public enum LabelSetupType
	{
		LST_PROPERTY = 0,
		LST_TYPE = 1,
		LST_PRINTID = 2
	}
}
