namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// How an import treats existing records.
	/// </summary>
	public enum DataOpType
	{
		DataOpType_add = 0,
		DataOpType_update = 1
	}
}
