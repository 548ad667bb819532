using System;
using System.Collections;
using System.Data;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The SR-2000 preset key table: the keys of each preset keyboard, one row a key, column 2
	/// the key's slot (page * keys a page + key).
	/// </summary>
	public class SrPresetKeyTable : SlpDbTable
	{
		/// <summary>Column of a key's slot index</summary>
		public const int COL_KEY_INDEX = 2;
		/// <summary>Keys a page of a normal keyboard</summary>
		public const int KEYS_PER_PAGE = 40;
		/// <summary>Keys a page of a self-service keyboard</summary>
		public const int KEYS_PER_PAGE_SELF_SERVICE = 12;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public SrPresetKeyTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// Adds the default (empty) keys of pages nStartPage to nEndPage of a keyboard.
		/// </summary>
		/// <param name="dataTable">The keyboard's key rows</param>
		/// <param name="aRows">The editor's rows by slot</param>
		/// <param name="nRecNo">Record number of the keyboard</param>
		/// <param name="nStartPage">First page (0 based)</param>
		/// <param name="nEndPage">Last page</param>
		/// <param name="bIsSelfService">True for a self-service keyboard (fewer keys a page)</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, int nRecNo, int nStartPage, int nEndPage, bool bIsSelfService)
		{
			int nKeysPerPage = bIsSelfService ? KEYS_PER_PAGE_SELF_SERVICE : KEYS_PER_PAGE;
			for (int nPage = nStartPage; nPage <= nEndPage; nPage++)
			{
				for (int nKey = 0; nKey < nKeysPerPage; nKey++)
				{
					PresetKeyRows.AddDefault(this, dataTable, aRows, nRecNo, nPage * nKeysPerPage + nKey, COL_KEY_INDEX);
				}
			}
		}
	}
}
