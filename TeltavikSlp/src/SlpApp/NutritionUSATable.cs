using System;
using System.Collections;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The USA nutrition table: one row a US nutrition facts record.
	/// </summary>
	public class NutritionUSATable : SlpDbTable
	{
		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public NutritionUSATable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}
	}
}
