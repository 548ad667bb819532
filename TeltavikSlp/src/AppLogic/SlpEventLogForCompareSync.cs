using System;
using System.IO;
using System.Text;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The log of scale compares and synchronizations: one file a day ("CompareSync_yyyyMMdd.log")
	/// in the folder of the client's event log. Files older than the keep days are removed when
	/// the log is opened.
	/// </summary>
	public class SlpEventLogForCompareSync
	{
		/// <summary>The file of today's log</summary>
		private readonly string m_sFileName;

		/// <summary>
		/// Opens today's compare log.
		/// </summary>
		/// <param name="nKeepDays">Days a log file is kept (0 or less: kept for ever)</param>
		public SlpEventLogForCompareSync(int nKeepDays)
		{
			string sDir = null;
			if (SlpClient.m_EventLog != null && !string.IsNullOrEmpty(SlpClient.m_EventLog.m_sLogFileName))
			{
				sDir = Path.GetDirectoryName(Path.GetFullPath(SlpClient.m_EventLog.m_sLogFileName));
			}
			if (string.IsNullOrEmpty(sDir))
			{
				sDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
			}
			Directory.CreateDirectory(sDir);
			m_sFileName = Path.Combine(sDir, "CompareSync_" + DateTime.Now.ToString("yyyyMMdd") + ".log");

			if (nKeepDays > 0)
			{
				DateTime dtLimit = DateTime.Now.Date.AddDays(-nKeepDays);
				foreach (string sFile in Directory.GetFiles(sDir, "CompareSync_*.log"))
				{
					DateTime dtFile;
					string sDate = Path.GetFileNameWithoutExtension(sFile).Substring("CompareSync_".Length);
					if (DateTime.TryParseExact(sDate, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out dtFile)
						&& dtFile < dtLimit)
					{
						try
						{
							File.Delete(sFile);
						}
						catch (IOException)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes a message, after the time.
		/// </summary>
		public void LogMessage(string sMessage)
		{
			LogFreeMessage(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " " + sMessage);
		}

		/// <summary>
		/// Writes a line as it is.
		/// </summary>
		public void LogFreeMessage(string sMessage)
		{
			File.AppendAllText(m_sFileName, sMessage + Environment.NewLine, Encoding.UTF8);
		}
	}
}
