namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// Meanings of a Net4 data distribution machine field (listed by name).
	/// </summary>
	public enum DATADIST_MACHINE_NET4_CONFIG_FIELDS
	{
		DATADIST_MACHINE_SERIALNO = 0,
		DATADIST_MACHINE_NETPASS = 1
	}
}
