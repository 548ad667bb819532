using System;
using System.IO;
using System.Text;
using DbServerStandIn = Teltavik.Slp.SlpDbServer.SlpDbServer;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The link of a database to the Pricer electronic shelf labels: its settings file
	/// "PricerESL\Db&lt;id&gt;.ini" in the server's files.
	/// </summary>
	public class SlpPricerESL
	{
		/// <summary>Database id</summary>
		private readonly int m_nDbId;

		/// <summary>
		/// Makes the link of a database.
		/// </summary>
		/// <param name="nDbId">Database id</param>
		public SlpPricerESL(int nDbId)
		{
			m_nDbId = nDbId;
		}

		/// <summary>
		/// Writes the default settings file of the database when it has none yet.
		/// </summary>
		public void CreateDefaultIni()
		{
			DbServerStandIn server = DbServerStandIn.Connected;
			if (server == null)
			{
				return;
			}
			string sFile = server.FilePath(Path.Combine("PricerESL", "Db" + m_nDbId.ToString() + ".ini"));
			if (File.Exists(sFile))
			{
				return;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(sFile));
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("[PricerESL]");
			sb.AppendLine("DbId=" + m_nDbId.ToString());
			sb.AppendLine("Enabled=0");
			File.WriteAllText(sFile, sb.ToString(), Encoding.UTF8);
		}
	}
}
