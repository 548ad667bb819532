namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Meanings of a Net4 system setting field; F_NAME1..F_DESTINATION are listed by name, user fields take ids above F_CUSTOM_DATA.
	/// </summary>
	public enum GENERAL_SYSTEM_CONFIG_FIELDS
	{
		F_NAME1 = 0,
		F_DESTINATION = 1,
		F_CUSTOM_DATA = 2
	}
}
