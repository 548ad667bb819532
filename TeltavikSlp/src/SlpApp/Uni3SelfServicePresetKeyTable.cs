using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The UNI-3 self-service preset key table: the keys of each self-service layout, one row a
	/// key, column 3 the key's slot (page * 36 + key). The first key of a page holds the page's
	/// name.
	/// </summary>
	public class Uni3SelfServicePresetKeyTable : SlpDbTable
	{
		/// <summary>Column of a key's slot</summary>
		public const int COL_KEY_INDEX = 3;
		/// <summary>Column of a key's type</summary>
		public const int COL_KEY_TYPE = 2;
		/// <summary>Keys a page</summary>
		public const int KEYS_PER_PAGE = 36;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public Uni3SelfServicePresetKeyTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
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
		/// <param name="nKeyType">Key type the new keys get (1: PLU key)</param>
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
		/// The name a self-service page gets while it has none: "Page 1", "Page 2", ...
		/// </summary>
		/// <param name="nPage">Page index (0 based)</param>
		public static string GetPageName(int nPage)
		{
			return Teltavik.Slp.Resource.ResourceManage.GetString("Page") + " " + (nPage + 1).ToString();
		}
	}
}
