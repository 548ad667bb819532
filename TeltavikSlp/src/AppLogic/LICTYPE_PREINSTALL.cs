namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Licence types of the licence library's expiry check.
	/// </summary>
	public enum LICTYPE_PREINSTALL
	{
		LICTYPE_PREINSTALL = 1	// the pre-installed (trial) licence
	}
}
