using System;
using System.Collections;
using System.Data;
using System.Drawing;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The keyboard key table: one row a key of a keyboard, keyed by the keyboard number
	/// (RemarksNo) and the key's slot (Index). A keyboard has MAX_UPPER_KEYS upper keys, as many
	/// lower keys after them, and MAX_ASTRA_DEFAULT_KEYS extra slots after those for the Astra's
	/// default keys.
	/// </summary>
	public class KeyboardKeyTable : SlpDbTable
	{
		/// <summary>The columns of the keyboard key table</summary>
		public enum Field
		{
			/// <summary>Keyboard number (the parent record)</summary>
			RemarksNo = 0,
			/// <summary>Slot of the key (0 .. MAX_TOTAL_KEYS + MAX_ASTRA_DEFAULT_KEYS - 1)</summary>
			Index = 1,
			/// <summary>Key type (a key type of the keyboard's model)</summary>
			Type = 2,
			/// <summary>PLU number (or other data) of the key</summary>
			Pluno = 3,
			/// <summary>Caption of the key</summary>
			KeyCaption = 4,
			/// <summary>1: the key holds no template data of its own (a default or deleted key)</summary>
			Remark = 5,
			/// <summary>Text printed on the key (its lines)</summary>
			TextInfo = 6,
			/// <summary>Face name of the key text</summary>
			TextFont = 7,
			/// <summary>Size of the key text</summary>
			TextSize = 8,
			/// <summary>Character set of the key text</summary>
			TextCharSet = 9,
			/// <summary>1: bold</summary>
			TextBold = 10,
			/// <summary>1: italic</summary>
			TextItalic = 11,
			/// <summary>1: underlined</summary>
			TextUnderline = 12,
			/// <summary>1: struck out</summary>
			TextStrikeout = 13,
			/// <summary>Alignment of the text (KeyTextJustification)</summary>
			TextJust = 14,
			/// <summary>Text colour (ARGB)</summary>
			TextColorUpper = 15,
			/// <summary>Background colour (ARGB)</summary>
			BkgColorUpper = 16,
			/// <summary>1: the key is split into an upper and a lower half</summary>
			KeyDouble = 17,
			/// <summary>How the key is joined to its neighbours (KeyLinkOptions)</summary>
			KeyDuplicate = 18,
		}

		/// <summary>Flags of a key type definition (SlpField.GetFlag)</summary>
		public enum KeyFlags
		{
			/// <summary>Meaning of the key type (KeyTypeMeaning)</summary>
			Meaning = 0,
			/// <summary>1: the key is touch sensitive; its PLU number can be shown on it</summary>
			Sensitivity = 1,
		}

		/// <summary>Upper keys of a keyboard (one sheet)</summary>
		public const int MAX_UPPER_KEYS = KeyboardTable.KEYS;
		/// <summary>Upper and lower keys of a keyboard</summary>
		public const int MAX_TOTAL_KEYS = 2 * MAX_UPPER_KEYS;
		/// <summary>Extra slots after the keys for the Astra's default keys</summary>
		public const int MAX_ASTRA_DEFAULT_KEYS = 2;
		/// <summary>Custom text colours a keyboard keeps</summary>
		public const int MAX_TEXT_COLORS = 16;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public KeyboardKeyTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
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
		/// Adds the keys of a default keyboard to a keyboard being built: each stored key becomes
		/// a row of the keyboard nRemarks at its slot.
		/// </summary>
		/// <param name="dataTable">The keyboard's key rows</param>
		/// <param name="aRows">The editor's rows by slot</param>
		/// <param name="defaultKbd">The default keyboard</param>
		/// <param name="nRemarks">Number of the keyboard the keys are for</param>
		public void GetDefaultKeyDataRows(DataTable dataTable, ArrayList aRows, DefaultKbd defaultKbd, int nRemarks)
		{
			PresetKeyRows.AddFromDefault(this, dataTable, aRows, defaultKbd, nRemarks, (int)Field.Index);
		}

		/// <summary>
		/// How a key's text is aligned (its TextJust).
		/// </summary>
		public StringAlignment GetStringAlignment(DataRow row)
		{
			switch ((KeyTextJustification)GetNumericValue(row, (int)Field.TextJust))
			{
				case KeyTextJustification.Left:
					return StringAlignment.Near;
				case KeyTextJustification.Right:
					return StringAlignment.Far;
				default:
					return StringAlignment.Center;
			}
		}
	}
}
