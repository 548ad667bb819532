namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Database modes: one database, one file database, a database a department, or one unified database.
	/// </summary>
	public enum SlpDbMode
	{
		SLP_DbMode_Single = 0,
		SINGLE_SEP = SLP_DbMode_Single,
		SLP_DbMode_Mdb = 1,
		SLP_DbMode_Department = 2,
		Multi = SLP_DbMode_Department,
		SDM_Unified = 3,
		DM_UNITED_CMOS = SDM_Unified
	}
}
