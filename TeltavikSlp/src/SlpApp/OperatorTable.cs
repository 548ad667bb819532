namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// Limits of the operator table: most characters of an operator name.
	/// </summary>
	public static class OperatorTable
	{
		public const int MaxTextLength = 16;
	}
}
