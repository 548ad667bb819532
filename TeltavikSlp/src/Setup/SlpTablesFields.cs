namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of the operator table as the operator reports read it.
	/// </summary>
	public enum SlpTablesFields
	{
		OPERATOR_NO = 0,
		OPERATOR_NAME = 1
	}
}
