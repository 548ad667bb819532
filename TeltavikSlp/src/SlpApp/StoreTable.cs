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
	/// The store table: one row a store (number, name and address as description texts).
	/// </summary>
	public class StoreTable : SlpDbTable
	{
		/// <summary>Lines a store name or address can have on the label</summary>
		public const int MAX_LINES = 3;
		/// <summary>Bytes a line can hold (12 double-byte characters)</summary>
		public const int MAX_LINE_BYTES = 24;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public StoreTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// True when the store's name and address fit the label: at most 3 lines each, each line
		/// at most 24 bytes in the site's encoding.
		/// </summary>
		public static bool IsTextLengthOk(string sName, string sAddress)
		{
			return TextFits.Lines(sName, MAX_LINES, MAX_LINE_BYTES) && TextFits.Lines(sAddress, MAX_LINES, MAX_LINE_BYTES);
		}
	}
}
