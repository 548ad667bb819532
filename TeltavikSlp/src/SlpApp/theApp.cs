using System;
using System.Collections;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The program-wide state of the client: its name, edition, working folder, event log and
	/// the setup in use. The client's start fills it in before log-on; screens read it.
	/// </summary>
	public static class theApp
	{
		/// <summary>The product name, used as the caption of message boxes</summary>
		public static string sSoftName = "SLP Client Tools";

		/// <summary>The application name the licence is checked under</summary>
		public static string m_sAppName = "SlpClientTools";

		/// <summary>True when the Lite edition runs</summary>
		public static bool m_bIsLiteVersion = false;

		/// <summary>True when the SILK edition runs (it has a trial period)</summary>
		public static bool m_bIsSilkVersion = false;

		/// <summary>True when the client runs with its own local server, not against a shared one</summary>
		public static bool m_bStandAlone = false;

		/// <summary>The folder the program works in (setup temp files, logos, logs, backups)</summary>
		public static string m_sWorkDirectory = AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>The program's event log (the same log as SlpClient.m_EventLog)</summary>
		public static SlpEventLog m_EventLog = null;

		/// <summary>The setup in use (the same object as SlpClient.m_Setup)</summary>
		public static SlpSetup theSetup = null;

		/// <summary>
		/// The production databases opened through AddRefForProdDbId, each with its id and its
		/// number of users. Null until the first caller creates it.
		/// </summary>
		public static ArrayList theProdDbs = null;

		/// <summary>
		/// One open production database in theProdDbs.
		/// </summary>
		private class ProdDbEntry
		{
			public int m_nId;
			public int m_nRefCount;
			public SlpProdDb m_ProdDb;
		}

		/// <summary>
		/// Takes a reference on the production database with the given id, opening it when it is
		/// not open yet. Pair with RemoveRefForProdDbId.
		/// </summary>
		/// <param name="nId">Production database id</param>
		public static void AddRefForProdDbId(int nId)
		{
			if (theProdDbs == null)
			{
				theProdDbs = new ArrayList();
			}
			lock (theProdDbs)
			{
				int nIdx = FindEntry(nId);
				if (nIdx >= 0)
				{
					((ProdDbEntry)theProdDbs[nIdx]).m_nRefCount++;
					return;
				}
				ProdDbEntry entry = new ProdDbEntry();
				entry.m_nId = nId;
				entry.m_nRefCount = 1;
				entry.m_ProdDb = new SlpProdDb(nId);
				theProdDbs.Add(entry);
			}
		}

		/// <summary>
		/// Drops a reference taken by AddRefForProdDbId; the database is closed when its last
		/// reference goes.
		/// </summary>
		/// <param name="nId">Production database id</param>
		public static void RemoveRefForProdDbId(int nId)
		{
			if (theProdDbs == null)
			{
				return;
			}
			lock (theProdDbs)
			{
				int nIdx = FindEntry(nId);
				if (nIdx < 0)
				{
					return;
				}
				ProdDbEntry entry = (ProdDbEntry)theProdDbs[nIdx];
				entry.m_nRefCount--;
				if (entry.m_nRefCount <= 0)
				{
					theProdDbs.RemoveAt(nIdx);
				}
			}
		}

		/// <summary>
		/// Returns the open production database with the given id, or null when it is not open.
		/// </summary>
		/// <param name="nId">Production database id</param>
		/// <param name="nIdx">Its position in theProdDbs, -1 when not open</param>
		/// <returns>The database or null</returns>
		public static SlpProdDb GetProdDbById(int nId, out int nIdx)
		{
			nIdx = -1;
			if (theProdDbs == null)
			{
				return null;
			}
			lock (theProdDbs)
			{
				nIdx = FindEntry(nId);
				return (nIdx < 0) ? null : ((ProdDbEntry)theProdDbs[nIdx]).m_ProdDb;
			}
		}

		/// <summary>Index of the entry with the id in theProdDbs, or -1.</summary>
		private static int FindEntry(int nId)
		{
			for (int i = 0; i < theProdDbs.Count; i++)
			{
				ProdDbEntry entry = theProdDbs[i] as ProdDbEntry;
				if (entry != null && entry.m_nId == nId)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
