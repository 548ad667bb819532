using System;
using System.IO;
using System.Text;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The client's event log: messages, errors and exceptions, one line each with the time,
	/// written to a log file (SlpClient.m_EventLog; theApp.m_EventLog is the same log).
	/// </summary>
	public class SlpEventLog
	{
		/// <summary>The log file</summary>
		public string m_sLogFileName;

		/// <summary>Guards the log file</summary>
		private readonly object m_Sync = new object();

		/// <summary>
		/// Makes a log writing to a file.
		/// </summary>
		/// <param name="sLogFileName">The log file (its folder is created when missing)</param>
		public SlpEventLog(string sLogFileName)
		{
			m_sLogFileName = sLogFileName;
		}

		/// <summary>Name of the trigger file that asks the server service to stop</summary>
		public string ServiceStopTrigger
		{
			get { return "ServiceStop.trg"; }
		}

		/// <summary>Name of the trigger file that asks the server service to start</summary>
		public string ServiceStartTrigger
		{
			get { return "ServiceStart.trg"; }
		}

		/// <summary>
		/// Writes a message.
		/// </summary>
		public void LogMessage(string sMessage)
		{
			Write("INFO", sMessage);
		}

		/// <summary>
		/// Writes the message of an error code.
		/// </summary>
		public void LogMessage(SlpErrCode nErr)
		{
			Write("INFO", ErrText(nErr));
		}

		/// <summary>
		/// Writes an error.
		/// </summary>
		public void LogError(string sMessage)
		{
			Write("ERROR", sMessage);
		}

		/// <summary>
		/// Writes an error code.
		/// </summary>
		public void LogError(SlpErrCode nErr)
		{
			Write("ERROR", ErrText(nErr));
		}

		/// <summary>
		/// Writes an exception with its stack.
		/// </summary>
		public void LogException(Exception e)
		{
			LogException(e, null);
		}

		/// <summary>
		/// Writes an exception with its stack, after a note on where it happened.
		/// </summary>
		public void LogException(Exception e, string sNote)
		{
			StringBuilder sb = new StringBuilder();
			if (!string.IsNullOrEmpty(sNote))
			{
				sb.Append(sNote).Append(' ');
			}
			sb.Append((e == null) ? "(null exception)" : e.ToString());
			Write("EXCEPTION", sb.ToString());
		}

		/// <summary>
		/// Writes a line of additional information as it is (no time or level added).
		/// </summary>
		public void LogAdditionalInfo(string sInfo)
		{
			WriteLine(sInfo);
		}

		/// <summary>
		/// Asks the server service to stop, start or restart. The service the client runs
		/// against here is the database server stand-in inside the client, which needs no
		/// restart: the request is logged and no trigger file is left waiting for a service.
		/// </summary>
		/// <param name="nTrigger">What to do</param>
		public void RequestServiceControl(SlpRequestServiceTrigger nTrigger)
		{
			Write("INFO", "Service control requested: " + nTrigger.ToString());
		}

		/// <summary>Text of an error code</summary>
		private static string ErrText(SlpErrCode nErr)
		{
			return string.Format("{0} ({1})", nErr, (int)nErr);
		}

		/// <summary>Writes one line with the time and level.</summary>
		private void Write(string sLevel, string sMessage)
		{
			WriteLine(string.Format("{0:yyyy/MM/dd HH:mm:ss}\t{1}\t{2}", DateTime.Now, sLevel, sMessage));
		}

		/// <summary>Appends a line to the log file; a log that can't be written is skipped.</summary>
		private void WriteLine(string sLine)
		{
			if (string.IsNullOrEmpty(m_sLogFileName))
			{
				return;
			}
			lock (m_Sync)
			{
				try
				{
					string sDir = Path.GetDirectoryName(Path.GetFullPath(m_sLogFileName));
					if (!string.IsNullOrEmpty(sDir))
					{
						Directory.CreateDirectory(sDir);
					}
					File.AppendAllText(m_sLogFileName, sLine + Environment.NewLine, Encoding.UTF8);
				}
				catch (IOException)
				{
				}
				catch (UnauthorizedAccessException)
				{
				}
			}
		}
	}
}
