/*
 * Fixed positions of the operator table's columns, from 0 to 7, so a row's fields can be read by
 * name instead of by a bare index.
 */
namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Columns of the operator table.
	/// </summary>
	public static class SlpDataOperator
	{
		public const int OperatorNo = 0;
		public const int Name = 1;
		public const int Password = 2;
		public const int AccessLevel = 3;
		public const int OperatorLevel = 4;
		public const int LogoffTimerMinutes = 5;
		public const int Uni7Password = 6;
		public const int WplPassword = 7;
	}
}
