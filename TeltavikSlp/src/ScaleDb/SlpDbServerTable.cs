using System;
using System.Data;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// A table of a production database kept by the database server (a price index or price log
	/// table), edited in place: GetDataTable gives the table itself, UpdateChanges writes it back.
	/// </summary>
	public class SlpDbServerTable
	{
		/// <summary>The server keeping the table</summary>
		private Teltavik.Slp.SlpDbServer.SlpDbServer m_Server;

		/// <summary>Table id on the server</summary>
		private int m_nTableId;

		/// <summary>The rows, read on first use</summary>
		private DataTable m_Table;

		/// <summary>
		/// Opens a table of the server.
		/// </summary>
		/// <param name="server">The server</param>
		/// <param name="nTableId">Table id on the server</param>
		public SlpDbServerTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, int nTableId)
		{
			m_Server = server;
			m_nTableId = nTableId;
		}

		/// <summary>
		/// The table, read from the server on first use (empty when none is stored). Changes made
		/// to it are kept until UpdateChanges.
		/// </summary>
		/// <returns>The table</returns>
		public DataTable GetDataTable()
		{
			if (m_Table == null)
			{
				m_Table = (m_Server != null) ? m_Server.ReadTable(m_nTableId) : null;
				if (m_Table == null)
				{
					m_Table = new DataTable("T" + m_nTableId.ToString());
				}
			}
			return m_Table;
		}

		/// <summary>
		/// Writes the changed table back to the server.
		/// </summary>
		/// <param name="bNotifyScales">True to have the server send the changes on to the scales</param>
		/// <param name="sUserName">User the change is logged under ("" for none)</param>
		/// <param name="nSessionId">Session the change is made in (0 for none)</param>
		public void UpdateChanges(bool bNotifyScales, string sUserName, int nSessionId)
		{
			if (m_Table == null || m_Server == null)
			{
				return;
			}
			m_Server.WriteTable(m_nTableId, m_Table);
			m_Table.AcceptChanges();
			if (bNotifyScales)
			{
				m_Server.AppendLog("Server.log", "Table " + m_nTableId.ToString() + " changed" + (string.IsNullOrEmpty(sUserName) ? "" : " by " + sUserName));
			}
		}
	}
}
