using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The UNI-3 preset key table: the keys of each UNI-3 preset layout, one row a key. Column 3
	/// is the key's slot: the upper keys of the sheet are slots 0 to 119, the lower keys 120 on.
	/// </summary>
	public class Uni3PresetKeyTable : SlpDbTable
	{
		/// <summary>Column of a key's slot (lane)</summary>
		public const int COL_KEY_INDEX = 3;
		/// <summary>Column of a key's type (0: blank)</summary>
		public const int COL_KEY_TYPE = (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE;
		/// <summary>Keys a page (the upper or the lower keys of the sheet)</summary>
		public const int KEYS_PER_PAGE = 120;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public Uni3PresetKeyTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// Adds the default (empty) keys of pages nStartPage to nEndPage of a layout, from slot
		/// (page * keys a page) on. Slots that have a key keep it.
		/// </summary>
		/// <param name="dataTable">The layout's key rows</param>
		/// <param name="aRows">The editor's rows by slot</param>
		/// <param name="nRecNo">Record number of the layout</param>
		/// <param name="nStartPage">First page (0 based)</param>
		/// <param name="nEndPage">Last page</param>
		/// <param name="nKeyType">Key type the new keys get (0: blank)</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, long nRecNo, int nStartPage, int nEndPage, int nKeyType)
		{
			for (int nPage = nStartPage; nPage <= nEndPage; nPage++)
			{
				for (int nKey = 0; nKey < KEYS_PER_PAGE; nKey++)
				{
					DataRow row = PresetKeyRows.AddDefault(this, dataTable, aRows, nRecNo, nPage * KEYS_PER_PAGE + nKey, COL_KEY_INDEX);
					if (row != null)
					{
						SetValue(row, COL_KEY_TYPE, nKeyType);
					}
				}
			}
		}

		/// <summary>
		/// Adds the default (empty) keys of pages nStartPage to nEndPage of a hanging or bench
		/// layout.
		/// </summary>
		/// <param name="dataTable">The layout's key rows</param>
		/// <param name="aRows">The editor's rows by slot</param>
		/// <param name="nRecNo">Record number of the layout</param>
		/// <param name="nStartPage">First page (0 based)</param>
		/// <param name="nEndPage">Last page</param>
		/// <param name="nKeyType">Key type the new keys get (0: blank)</param>
		/// <param name="nKbdType">Keyboard type (Uni3PresetKbdType); both types have the same slots</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, long nRecNo, int nStartPage, int nEndPage, int nKeyType, int nKbdType)
		{
			GetDefaultKeyDataRows(dataTable, aRows, nRecNo, nStartPage, nEndPage, nKeyType);
		}

		/// <summary>
		/// Adds the keys of a default keyboard to a new layout.
		/// </summary>
		/// <param name="dataTable">The layout's key rows</param>
		/// <param name="aRows">The editor's rows by slot</param>
		/// <param name="kbd">The default keyboard</param>
		/// <param name="nRecNo">Record number of the layout</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, DefaultKbd kbd, int nRecNo)
		{
			PresetKeyRows.AddFromDefault(this, dataTable, aRows, kbd, nRecNo, COL_KEY_INDEX);
		}

		/// <summary>
		/// Copies a key row's values into a list (to keep it in a default keyboard or an undo
		/// buffer).
		/// </summary>
		public SlpErrCode CopyRowToArray(SlpArrayList aValues, DataRow row)
		{
			return PresetKeyRows.CopyRowToArray(aValues, row);
		}

		/// <summary>
		/// How a key's text is aligned: its justification 0 left, 1 centred, 2 right.
		/// </summary>
		public StringAlignment GetStringAlignment(DataRow row)
		{
			switch (GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_JUSTIFICATION))
			{
				case 0: return StringAlignment.Near;
				case 2: return StringAlignment.Far;
				default: return StringAlignment.Center;
			}
		}
	}
}
