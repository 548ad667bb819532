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
	/// The custom text table: one row a custom text.
	/// </summary>
	public class CustomTextTable : SlpDbTable
	{
		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public CustomTextTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}
	}
}
