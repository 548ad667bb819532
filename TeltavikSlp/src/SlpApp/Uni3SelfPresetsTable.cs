using System;
using System.Collections;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The UNI-3 self-service preset table: one row a self-service layout.
	/// </summary>
	public class Uni3SelfPresetsTable : SlpDbTable
	{
		/// <summary>
		/// True while the layout edited is the default two-page one (its pages cannot be added or
		/// removed).
		/// </summary>
		public bool m_bIs2PageKeyboartType = false;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public Uni3SelfPresetsTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}
	}
}
