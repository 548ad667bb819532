using System;
using System.Diagnostics;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// A time-out: started when made, timed out once the given time has passed.
	/// </summary>
	public class SlpTimer
	{
		/// <summary>Time-out in milliseconds</summary>
		private readonly long m_nTimeoutMs;

		/// <summary>Time since the timer was made</summary>
		private readonly Stopwatch m_Watch;

		/// <summary>
		/// Starts a time-out.
		/// </summary>
		/// <param name="nTimeoutMs">Time-out in milliseconds</param>
		public SlpTimer(int nTimeoutMs)
		{
			m_nTimeoutMs = nTimeoutMs;
			m_Watch = Stopwatch.StartNew();
		}

		/// <summary>
		/// True once the time-out has passed.
		/// </summary>
		public bool IsTimedOut()
		{
			return m_Watch.ElapsedMilliseconds >= m_nTimeoutMs;
		}
	}
}
