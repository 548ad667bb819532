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
	/// The receipt descriptions table: the header and footer texts printed on receipts.
	/// </summary>
	public class ReceiptDescriptionsTable : SlpDbTable
	{
		/// <summary>Lines a receipt header or footer can have</summary>
		public const int MAX_LINES = 6;
		/// <summary>Bytes a receipt line can hold</summary>
		public const int MAX_LINE_BYTES = 40;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public ReceiptDescriptionsTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>
		/// True when header and footer fit the receipt: at most 6 lines each, each line at most
		/// 40 bytes in the site's encoding.
		/// </summary>
		public static bool IsTextLengthOk(string sHeader, string sFooter)
		{
			return TextFits.Lines(sHeader, MAX_LINES, MAX_LINE_BYTES) && TextFits.Lines(sFooter, MAX_LINES, MAX_LINE_BYTES);
		}
	}
}
