using System;
using System.Collections;
using System.Data;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The allergen status table: one record (record 1) holding how allergens are marked in a
	/// text (bold, italic, underline, reverse, box, capitals: columns 1 to 6, 1 when set) and
	/// which master tables' allergens are used (ALLERGENSTATUS_FIELDS). SetupAllergenSetting
	/// edits it as the first row of the table. It is kept apart from the allergen messages
	/// (SlpDataTableId.ALLERGEN, a message table whose first row is a message).
	/// </summary>
	public class AllergenTable : SlpDbTable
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
