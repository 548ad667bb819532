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
	/// The SR-2000 preset keyboard table: one row a preset keyboard (record number, name, type:
	/// 0 normal, 1 self-service).
	/// </summary>
	public class SrPresetsTable : SlpDbTable
	{
		/// <summary>Pages a new keyboard gets</summary>
		public const int DEFAULT_PAGES = 3;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public SrPresetsTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>The number of pages a new keyboard gets.</summary>
		public int NumDefaultPages()
		{
			return DEFAULT_PAGES;
		}
	}
}
