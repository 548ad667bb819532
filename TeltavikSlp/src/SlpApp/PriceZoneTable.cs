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
	/// The price zone table: the values a PLU has in price zones other than the default, one
	/// row a PLU, zone and field (PLU number, zone, field id, value).
	/// </summary>
	public class PriceZoneTable : SlpDbTable
	{
		/// <summary>Column of the PLU number</summary>
		public const int COL_PLU_NO = 0;
		/// <summary>Column of the price zone</summary>
		public const int COL_ZONE = 1;
		/// <summary>Column of the field (PLU column) id</summary>
		public const int COL_FIELD_ID = 2;
		/// <summary>Column of the value</summary>
		public const int COL_VALUE = 3;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public PriceZoneTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// Puts a zone value into a row of the table.
		/// </summary>
		/// <param name="value">The PLU's value in a zone</param>
		/// <param name="row">A new row of the table</param>
		public void SetValuesToRow(PriceZoneValue value, ref DataRow row)
		{
			SetValue(row, COL_PLU_NO, value.nPluNo);
			SetValue(row, COL_ZONE, value.nZone);
			SetValue(row, COL_FIELD_ID, value.nFieldId);
			SetValue(row, COL_VALUE, value.nValue);
		}
	}
}
