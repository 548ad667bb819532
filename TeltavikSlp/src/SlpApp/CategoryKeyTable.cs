using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The category preset key table: the keys of each category keyboard, one row a key, column 1 the key's slot (12 keys).
	/// </summary>
	public class CategoryKeyTable : SlpDbTable
	{
		/// <summary>Column of a key's slot</summary>
		public const int COL_KEY_INDEX = 1;
		/// <summary>Keys of a keyboard</summary>
		public const int KEYS = 12;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public CategoryKeyTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// Adds the default (empty) keys of a new keyboard. Slots that have a key keep it.
		/// </summary>
		/// <param name="dataTable">The keyboard's key rows</param>
		/// <param name="aRows">The editor's rows by slot</param>
		/// <param name="nRecNo">Record number of the keyboard</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, int nRecNo)
		{
			for (int nKey = 0; nKey < KEYS; nKey++)
			{
				PresetKeyRows.AddDefault(this, dataTable, aRows, nRecNo, nKey, COL_KEY_INDEX);
			}
		}
	}
}
