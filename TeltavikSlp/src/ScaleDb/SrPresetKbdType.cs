namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Kind of an SR/Uni-7 preset keyboard as stored in column 2 of the preset table: 1 is a
	/// self-service keyboard (AssignSrPresets writes 1 or 0).
	/// </summary>
	public enum SrPresetKbdType
	{
		TOUCH = 0,
		SELF = 1,
		E_SELF_SERVE_PRESET_KEYBOARD = SELF,
		String = 2,
		Image = 3
	}
}
