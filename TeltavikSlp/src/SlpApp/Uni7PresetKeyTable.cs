using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The UNI-7 preset key table: the keys of each UNI-7 preset layout, one row a key, column 3
	/// the key's slot. Slots 0 to 83 are the touch (page) keys, 84 to 123 the hard and function
	/// keys.
	/// </summary>
	public class Uni7PresetKeyTable : SlpDbTable
	{
		/// <summary>Column of a key's slot</summary>
		public const int COL_KEY_INDEX = 3;
		/// <summary>Column of a key's type</summary>
		public const int COL_KEY_TYPE = 2;
		/// <summary>Touch keys a page</summary>
		public const int TOUCH_KEYS_PER_PAGE = 84;
		/// <summary>Hard and function keys</summary>
		public const int HARD_KEYS = 40;
		/// <summary>Key kind argument: hard and function keys</summary>
		private const int KEYS_HARD = 0;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public Uni7PresetKeyTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// Adds default (empty) keys: with nKeyKind 1 the touch keys of pages nStartPage to
		/// nEndPage, with nKeyKind 0 the hard and function keys (slots 84 on, one set whatever the
		/// pages). Slots that have a key keep it.
		/// </summary>
		/// <param name="dataTable">The layout's key rows</param>
		/// <param name="aRows">The editor's rows by slot</param>
		/// <param name="nRecNo">Record number of the layout</param>
		/// <param name="nStartPage">First page (0 based)</param>
		/// <param name="nEndPage">Last page</param>
		/// <param name="nKeyKind">1: touch keys, 0: hard keys</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, int nRecNo, int nStartPage, int nEndPage, int nKeyKind)
		{
			if (nKeyKind == KEYS_HARD)
			{
				for (int nKey = 0; nKey < HARD_KEYS; nKey++)
				{
					PresetKeyRows.AddDefault(this, dataTable, aRows, nRecNo, TOUCH_KEYS_PER_PAGE + nKey, COL_KEY_INDEX);
				}
				return;
			}
			for (int nPage = nStartPage; nPage <= nEndPage; nPage++)
			{
				for (int nKey = 0; nKey < TOUCH_KEYS_PER_PAGE; nKey++)
				{
					PresetKeyRows.AddDefault(this, dataTable, aRows, nRecNo, nPage * TOUCH_KEYS_PER_PAGE + nKey, COL_KEY_INDEX);
				}
			}
		}

		/// <summary>
		/// As GetDefaultKeyDataRows, for a touch or self-service LCD keyboard (both have the same
		/// slots).
		/// </summary>
		/// <param name="nLcdKbdType">LCD keyboard type (SrPresetKbdType)</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, int nRecNo, int nStartPage, int nEndPage, int nKeyKind, int nLcdKbdType)
		{
			GetDefaultKeyDataRows(dataTable, aRows, nRecNo, nStartPage, nEndPage, nKeyKind);
		}

		/// <summary>
		/// Adds the keys of a default keyboard to a new layout.
		/// </summary>
		/// <param name="dataTable">The layout's key rows</param>
		/// <param name="aRows">The editor's rows by slot</param>
		/// <param name="kbd">The default keyboard</param>
		/// <param name="nRecNo">Record number of the layout</param>
		/// <param name="nKeyKind">1: touch keys (the default keyboard holds them all)</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, DefaultKbd kbd, int nRecNo, int nKeyKind)
		{
			PresetKeyRows.AddFromDefault(this, dataTable, aRows, kbd, nRecNo, COL_KEY_INDEX);
		}
	}
}
