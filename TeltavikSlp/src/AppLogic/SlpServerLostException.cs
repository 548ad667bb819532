using System;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// Thrown when the connection to the database server is lost (its data folder can no longer
	/// be reached).
	/// </summary>
	[Serializable]
	public class SlpServerLostException : Exception
	{
		/// <summary>
		/// Makes the exception.
		/// </summary>
		/// <param name="sMessage">What was lost</param>
		/// <param name="inner">The error that showed it</param>
		public SlpServerLostException(string sMessage, Exception inner)
			: base(sMessage, inner)
		{
		}
	}
}
