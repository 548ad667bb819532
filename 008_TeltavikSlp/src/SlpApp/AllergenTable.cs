using System;
using System.Collections;
using System.Data;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The allergen table: a text table like the message tables (so it is one of them), whose
	/// allergen status record (record 1) says which master tables' allergens are used
	/// (ALLERGENSTATUS_FIELDS).
	/// </summary>
	public class AllergenTable : MsgTextTable
	{
		/// <summary>Record number of the allergen status record</summary>
		public const long STATUS_RECORD_NO = 1;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public AllergenTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// Fills a new allergen status record with the default values (no master table's
		/// allergens used).
		/// </summary>
		/// <param name="row">A new row of the table</param>
		public void SetDefaults(DataRow row)
		{
			SetDefaults(row, STATUS_RECORD_NO);
		}
	}
}
