namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Meanings of a Net4 adjustment field; F_ADJUST_LOAD_VALUE_1..F_ZERO_ADJUST_DATA are listed by name, user fields take ids above F_CUSTOM_DATA.
	/// </summary>
	public enum GENERAL_ADJUST_CONFIG_FIELDS
	{
		F_ADJUST_LOAD_VALUE_1 = 0,
		F_ZERO_ADJUST_DATA = 1,
		F_CUSTOM_DATA = 2
	}
}
