namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Columns of the operator table as the Net4 key editor reads it: number, name.
	/// </summary>
	public enum OperatorsField
	{
		nKey = 0,
		sName = 1
	}
}
