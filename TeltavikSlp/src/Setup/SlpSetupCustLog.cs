using System;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The custom log settings (SlpSetupType CustLog), edited by EditCustomLog: whether the
	/// custom log is written, the folder its files go to and how many days they are kept.
	/// </summary>
	[Serializable]
	public class SlpSetupCustLog
	{
		/// <summary>True when the custom log is written</summary>
		public bool m_bIsEnabled = false;
		/// <summary>Folder of the log files (empty: the log folder of the general setup)</summary>
		public string m_sLogFolder = string.Empty;
		/// <summary>Days a log file is kept (0: kept for ever)</summary>
		public int m_nKeepDays = 30;

		//==========================================
		/// <summary>
		/// Writes the settings to the archive, or replaces them by those read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}
