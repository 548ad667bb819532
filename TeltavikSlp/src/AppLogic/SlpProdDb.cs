using System;
using System.IO;
using Teltavik.Slp.ScaleDb;
using DbServerStandIn = Teltavik.Slp.SlpDbServer.SlpDbServer;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// A production database of the server (its price and price log tables): the tables of
	/// database nId are kept by the server stand-in in the folder "ProdDb&lt;nId&gt;" of the data
	/// folder the client works with.
	/// </summary>
	public class SlpProdDb
	{
		/// <summary>Database id</summary>
		private readonly int m_nId;

		/// <summary>
		/// Opens a production database.
		/// </summary>
		/// <param name="nId">Database id</param>
		public SlpProdDb(int nId)
		{
			m_nId = nId;
		}

		/// <summary>
		/// A table of the production database, or null when the client has not connected to a
		/// server yet.
		/// </summary>
		/// <param name="nTableId">Table code</param>
		public SlpDbServerTable GetServerTable(int nTableId)
		{
			DbServerStandIn server = DbServerStandIn.Connected;
			if (server == null)
			{
				return null;
			}
			DbServerStandIn prodServer = new DbServerStandIn(Path.Combine(server.m_sDataFolder, "ProdDb" + m_nId.ToString()));
			return new SlpDbServerTable(prodServer, nTableId);
		}
	}
}
