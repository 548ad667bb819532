/*
 * Builds the empty DataTable of each data table (columns, primary key and record number range)
 * from the definition text the class holds. CreateTable is the entry point: on the first request
 * for an id it calls BuildTable, caches the result and gives every caller a Clone of it.
 * BuildTable gets the definition's lines from Definitions, which splits the text once into blocks
 * and files each block under the SlpDataTableId values of its names through File. BuildTable then
 * resolves each column's index with ColumnIndex, which reads program members by reflection over
 * the top-level types that Types gathers once. Every lazily built cache is taken under s_Sync. Any
 * parse error propagates out of CreateTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.ScaleDb
{
	/// <summary>
	/// The columns of every data table: one definition a table, in the text s_sSchema below.
	/// SlpDbTable builds its DataTable from it.
	/// </summary>
	/// <remarks>
	/// The definitions were worked out from the screens: which getter reads a column, what type
	/// SetValue writes into it, which column GetRecordNo and the keyed calls imply. A definition
	/// starts with a line
	///     table NAME [NAME ...] [records MIN-MAX] [columns COUNT] [fill TYPE] [list]
	/// naming the table by its SlpDataTableId names (a table known under several names lists them
	/// all; names the enum doesn't have are passed over; a table of no name, such as a production
	/// table, is named by its id), the range of its record numbers
	/// (default 1-9999), and for the tables the screens index by field id (the PLU and its price
	/// masters) how many columns they have and the type of the columns not listed; "list" marks a
	/// table holding several rows a record with nothing else telling them apart (they have no
	/// primary key, and a changed row is found by the values it had). Then one line a column:
	///     INDEX NAME TYPE [LENGTH] [key]
	/// INDEX is the column index, or the id the screens index the column by, written as in the
	/// program (KeyboardKeyTable.Field.Index); such a column takes the index the id has. TYPE is
	/// int, long, decimal, string, date or bin; LENGTH is the most characters of a string column. "key"
	/// marks the columns of the primary key, in key order; the first of them holds the record
	/// number (with no key marked, column 0 is the key). When two lines give one index, the first
	/// gives the type and the first real name stays. A line with INDEX "+" adds a column after the
	/// others unless the table has one of its name already: it keeps a name the screens use as
	/// text (in a filter, say) when the id that should give it a column gives another's. Columns
	/// not listed are named F&lt;index&gt;
	/// and are int (or of the fill type). A table with no definition gets one int key column.
	/// Lines starting with # are comments. A string column whose line ends with "slots N" holds N
	/// key values joined by '#' (a memo preset's keys): a new row has N empty ones.
	/// </remarks>
	internal static class SlpDbSchema
	{
		/// <summary>ExtendedProperties key of a table's lowest record number (long)</summary>
		public const string MinRecNoProperty = "MinRecNo";

		/// <summary>ExtendedProperties key of a table's highest record number (long)</summary>
		public const string MaxRecNoProperty = "MaxRecNo";

		/// <summary>ExtendedProperties key of the index of a table's record number column (int)</summary>
		public const string RecNoColumnProperty = "RecNoColumn";

		/// <summary>Name of the column holding a record's control flags (active or not)</summary>
		public const string ControlFlagColumn = "CtrlFlag";

		/// <summary>The definitions by table id, read from s_sSchema on first use</summary>
		private static Dictionary<int, string[]> s_aDefinitions;

		/// <summary>The empty tables built so far, by table id</summary>
		private static readonly Dictionary<int, DataTable> s_aTables = new Dictionary<int, DataTable>();

		/// <summary>Guards s_aDefinitions and s_aTables</summary>
		private static readonly object s_Sync = new object();

		/// <summary>
		/// The empty DataTable of a table: its columns, primary key and record range. The table is
		/// built from its definition once; each call gets a copy of it.
		/// </summary>
		/// <param name="nTableId">Table id (SlpDataTableId)</param>
		/// <returns>The table</returns>
		public static DataTable CreateTable(int nTableId)
		{
			// One lock covers both the lookup and the build, so two threads asking for the same
			// new id build it only once. BuildTable calls Definitions and Types, and both take
			// s_Sync again. This works because a Monitor lock can be re-entered by the thread that
			// already holds it.
			lock (s_Sync)
			{
				DataTable table;
				// Only a table that was built without error is cached. If BuildTable throws (an
				// unknown column type, or a bad number or range in a definition), nothing is
				// stored, and the next call for that id tries again and fails the same way.
				if (!s_aTables.TryGetValue(nTableId, out table))
				{
					table = BuildTable(nTableId);
					s_aTables[nTableId] = table;
				}
				// The cached table never leaves this method, only its Clone, so it stays empty and
				// no caller's rows or column changes reach another caller. Clone copies the
				// columns and constraints, including the primary key, but no rows.
				return table.Clone();
			}
		}

		/// <summary>
		/// Builds the empty DataTable of a table from its definition.
		/// </summary>
		/// <param name="nTableId">Table id (SlpDataTableId)</param>
		/// <returns>The table</returns>
		private static DataTable BuildTable(int nTableId)
		{
			// TryGetValue leaves aLines null for an id with no definition. That table then gets
			// only the defaults below: one int column F0 that is both key and record number
			// column, with records 1 to 9999.
			string[] aLines;
			Definitions().TryGetValue(nTableId, out aLines);

			// The name is T plus the id in invariant digits, so id 100001 gives T100001.
			DataTable table = new DataTable("T" + nTableId.ToString(CultureInfo.InvariantCulture));
			// These defaults hold when the head gives no records, columns or fill. Record numbers
			// run from 1 to 9999, the column count comes only from the highest listed index,
			// unlisted columns are int, and the table gets a primary key.
			long nMin = 1;
			long nMax = 9999;
			int nCount = 0;
			Type fillType = typeof(int);
			bool bList = false;
			// The columns by index, and the key columns in key order
			SortedDictionary<int, DataColumn> aColumns = new SortedDictionary<int, DataColumn>();
			// aKeys keeps column indexes in the order their first key mark appears, so the first
			// column marked key becomes the record number column. aExtra keeps the + lines, which
			// can only be checked once the indexed columns exist.
			List<int> aKeys = new List<int>();
			List<string[]> aExtra = new List<string[]>();
			// Every option below is read only when a definition exists; otherwise the loop bodies
			// are skipped and the defaults stand.
			if (aLines != null)
			{
				// aLines[0] is always the head line, because Definitions starts every block with
				// its table line.
				string[] aHead = Words(aLines[0]);
				// Word 0 is "table". The names come before the keywords and pass through every
				// branch unmatched, as do the values that follow keywords. Trace for "table 100015
				// records 0-99999999 list": i=3 reads the range 0 to 99999999, i=4 is the range
				// word again and matches nothing, and i=5 sets the list flag.
				for (int i = 1; i < aHead.Length; i++)
				{
					// "list" is tested before the last-word check because it takes no value and
					// may end the head.
					if (aHead[i] == "list")
					{
						bList = true;
					}
					else if (i == aHead.Length - 1)
					{
						// A keyword standing last has no value after it, so the loop stops here
						// rather than read past the end of the array. A name standing last is
						// passed over the same way.
						break;
					}
					else if (aHead[i] == "records")
					{
						// The range is split at '-' and both bounds are parsed as long in
						// invariant culture. A range word with no '-' leaves aRange one element
						// long, so aRange[1] throws; a bound that is not a number throws
						// FormatException.
						string[] aRange = aHead[i + 1].Split('-');
						nMin = long.Parse(aRange[0], CultureInfo.InvariantCulture);
						nMax = long.Parse(aRange[1], CultureInfo.InvariantCulture);
					}
					else if (aHead[i] == "columns")
					{
						// The declared count can only raise the total. A listed index beyond it
						// still adds columns, as computed after the loop.
						nCount = int.Parse(aHead[i + 1], CultureInfo.InvariantCulture);
					}
					else if (aHead[i] == "fill")
					{
						// The fill type applies to every unlisted column except column 0, which
						// stays int.
						fillType = TypeOf(aHead[i + 1]);
					}
				}
				// Column lines follow the head. Blank and # lines never reach this loop because
				// Definitions drops them before filing.
				for (int nLine = 1; nLine < aLines.Length; nLine++)
				{
					string[] aWords = Words(aLines[nLine]);
					// A + line names a column by name only. It is kept aside and added after the
					// indexed columns, so the name check can see every name they got.
					if (aWords[0] == "+")
					{
						aExtra.Add(aWords);
						continue;
					}
					// A numeric index is used as written; a member id resolves to its value by
					// reflection. For example, Net4PresetKeyIndex.PanelNo gives 2.
					int nIdx = ColumnIndex(aWords[0]);
					// An id this assembly lacks, or a negative number, drops the whole line,
					// including any key or length it carried.
					if (nIdx < 0)
					{
						// A column named by an id the program doesn't have
						continue;
					}
					// The first line for an index fixes the column's type. In BasePreset,
					// Net4PresetKeyIndex.PanelNo makes index 2 the int column KeyLocation. The
					// later lines "2 F2 string" and "Net4PresetKeyIndex.PanelNo PanelNo string"
					// change neither its type (F2 is a filler name, PanelNo is not the first real
					// name) nor its name.
					DataColumn column;
					if (!aColumns.TryGetValue(nIdx, out column))
					{
						// TypeOf throws FormatException for an unknown type word, which aborts the
						// whole build for this id.
						column = new DataColumn(aWords[1], TypeOf(aWords[2]));
						aColumns[nIdx] = column;
					}
					else if (IsFillerName(column.ColumnName, nIdx) && !IsFillerName(aWords[1], nIdx))
					{
						// One column known under several ids: the first real name stays.
						column.ColumnName = aWords[1];
					}
					// The words after the type are options: key, slots N, or, on a string column,
					// a length. A number after a non-string type is ignored. A later line for an
					// index that already has a column still applies its options to that column, so
					// it can add a key mark or a length.
					for (int i = 3; i < aWords.Length; i++)
					{
						if (aWords[i] == "key")
						{
							// In BasePreset both KeyboardNo and "0 F0 int key" sit at index 0, and
							// both KeyId and "1 F1 int key" at index 1. Each index is counted once
							// and keeps the key position of its first mark.
							if (!aKeys.Contains(nIdx))
							{
								aKeys.Add(nIdx);
							}
						}
						else if (aWords[i] == "slots")
						{
							// N slots need N-1 separators, so "slots 350" gives a default of 349
							// '#' characters, and "slots 1" an empty string. A count below 1 makes
							// the string constructor throw. The ++i consumes the number so the
							// next pass does not read it as a length.
							column.DefaultValue = new string('#', int.Parse(aWords[++i], CultureInfo.InvariantCulture) - 1);
						}
						else if (column.DataType == typeof(string))
						{
							// MaxLength is the largest number of characters the column accepts. A
							// word here that is neither key, slots nor a number throws
							// FormatException.
							column.MaxLength = int.Parse(aWords[i], CultureInfo.InvariantCulture);
						}
					}
				}
			}
			// aColumns is a SortedDictionary, so the last key enumerated is the highest listed
			// index. nLast stays -1 when no column was listed.
			int nLast = -1;
			foreach (int nIdx in aColumns.Keys)
			{
				nLast = nIdx;
			}
			// The total is the largest of the declared count, the highest index plus one, and 1.
			// The PLU head says columns 200 and lists up to 185, giving 200. NUTR says 90 and
			// lists up to 88, giving 90. With no definition nLast is -1 and the total is 1.
			nCount = Math.Max(Math.Max(nCount, nLast + 1), 1);
			// Columns are added in index order with no gaps, so a column's position in
			// table.Columns equals its index. The key lookup below depends on this.
			for (int nIdx = 0; nIdx < nCount; nIdx++)
			{
				DataColumn column;
				if (!aColumns.TryGetValue(nIdx, out column))
				{
					// An unlisted index gets the name F<index>. Index 0 is int even under "fill
					// string", because it is the default key.
					column = new DataColumn(FillerName(nIdx), (nIdx == 0) ? typeof(int) : fillType);
				}
				// Names are checked as the columns are added, so the lower index keeps the plain
				// name and a later one with the same name gets its index appended. A second
				// KEYBOARD_NO at index 7 would become KEYBOARD_NO_7.
				if (table.Columns.Contains(column.ColumnName))
				{
					// Two ids of one table named alike: the later one is told apart by its index.
					column.ColumnName = column.ColumnName + "_" + nIdx.ToString(CultureInfo.InvariantCulture);
				}
				table.Columns.Add(column);
			}
			// Extra columns go after the last indexed one, in their order in the definition, and
			// have no field index of their own. A + line adds nothing when a column of that name
			// already exists. For example, "+ KeyLocation int" in BasePreset adds nothing, because
			// index 2 is already KeyLocation.
			foreach (string[] aWords in aExtra)
			{
				if (!table.Columns.Contains(aWords[1]))
				{
					table.Columns.Add(new DataColumn(aWords[1], TypeOf(aWords[2])));
				}
			}
			// With no key marked, column 0 becomes the key and the record number column.
			if (aKeys.Count == 0)
			{
				aKeys.Add(0);
			}
			List<DataColumn> aKeyColumns = new List<DataColumn>();
			// table.Columns[nIdx] is the column at position nIdx, which is the index it was listed
			// under. Key indexes come from aColumns, so each is below nCount and always exists.
			foreach (int nIdx in aKeys)
			{
				aKeyColumns.Add(table.Columns[nIdx]);
			}
			// A list table gets no primary key, so several rows may share a record number. Its key
			// marks still choose the record number column.
			if (!bList)
			{
				// Setting PrimaryKey makes the key columns reject null and adds a unique
				// constraint on their combined values in every copy.
				table.PrimaryKey = aKeyColumns.ToArray();
			}
			// The record number column is the first key index and is stored as a boxed int even
			// for list tables. The range bounds are stored as boxed long, so readers must unbox
			// each property as exactly that type.
			table.ExtendedProperties[RecNoColumnProperty] = aKeys[0];
			table.ExtendedProperties[MinRecNoProperty] = nMin;
			table.ExtendedProperties[MaxRecNoProperty] = nMax;
			return table;
		}

		/// <summary>Name of a column the schema gives no name: F&lt;index&gt;.</summary>
		private static string FillerName(int nIdx)
		{
			// Invariant digits, so index 12 always gives F12.
			return "F" + nIdx.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>True for the name a column gets when it has no name of its own.</summary>
		private static bool IsFillerName(string sName, int nIdx)
		{
			// A name counts as filler only for its own index: at index 2 "F2" is filler, but "F3"
			// counts as a real name.
			return sName == FillerName(nIdx);
		}

		/// <summary>
		/// Index of a column: a number, or the id the screens index the column by, written as
		/// in the program ("KeyboardKeyTable.Field.Index": type names, then the member). -1 when
		/// the program has no such id.
		/// </summary>
		internal static int ColumnIndex(string sIndex)
		{
			// NumberStyles.Integer accepts surrounding spaces and a leading sign. A negative
			// number parses and is returned as it stands, and BuildTable drops lines whose index
			// is below 0.
			int nIdx;
			if (int.TryParse(sIndex, NumberStyles.Integer, CultureInfo.InvariantCulture, out nIdx))
			{
				return nIdx;
			}
			// "KeyboardKeyTable.Field.Index" splits into the outer type, the nested type path and
			// the member. A single word that is not a number has no member part, so it gives -1.
			string[] aParts = sIndex.Split('.');
			List<Type> aTypes;
			// The outer part is looked up by simple name among this assembly's top-level types
			// only, so an id declared in another assembly gives -1.
			if (aParts.Length < 2 || !Types().TryGetValue(aParts[0], out aTypes))
			{
				return -1;
			}
			// Several top-level types may share a simple name in different namespaces. Each is
			// tried in turn until one has the whole nested path and the member.
			foreach (Type type in aTypes)
			{
				Type current = type;
				// The middle parts walk nested types, public or not. For three parts the loop runs
				// once (i=1, Field). A missing level leaves current null, and the next candidate
				// type is tried.
				for (int i = 1; i < aParts.Length - 1 && current != null; i++)
				{
					current = current.GetNestedType(aParts[i], BindingFlags.Public | BindingFlags.NonPublic);
				}
				if (current == null)
				{
					continue;
				}
				// Only static fields are searched. That covers enum members and const fields, and
				// leaves instance fields out.
				FieldInfo field = current.GetField(aParts[aParts.Length - 1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
				if (field == null)
				{
					continue;
				}
				// A const or an enum member is a literal field, so its raw constant is read. For
				// an enum that is the underlying number (Net4PresetKeyIndex.PanelNo gives 2), not
				// the enum object. Other static fields are read by value.
				object value = field.IsLiteral ? field.GetRawConstantValue() : field.GetValue(null);
				// The first type that has the member decides the result. A value Convert.ToInt32
				// cannot take returns -1 at once, without trying the remaining candidates.
				try
				{
					return Convert.ToInt32(value, CultureInfo.InvariantCulture);
				}
				catch (Exception)
				{
					return -1;
				}
			}
			// None of the candidate types had both the nested path and the member.
			return -1;
		}

		/// <summary>The types of the program by their simple name, read once</summary>
		private static Dictionary<string, List<Type>> s_aTypes;

		/// <summary>The types of the program by their simple name.</summary>
		private static Dictionary<string, List<Type>> Types()
		{
			// The map is built once under s_Sync and never rebuilt, so later calls return the same
			// map.
			lock (s_Sync)
			{
				if (s_aTypes == null)
				{
					Type[] aAll;
					try
					{
						// If some types fail to load, the exception still carries the ones that
						// did. Its array holds null in place of each failed type, and the loop
						// skips those.
						aAll = typeof(SlpDbSchema).Assembly.GetTypes();
					}
					catch (ReflectionTypeLoadException e)
					{
						aAll = e.Types;
					}
					Dictionary<string, List<Type>> aTypes = new Dictionary<string, List<Type>>();
					foreach (Type type in aAll)
					{
						// Nested types are left out because ColumnIndex reaches them through their
						// outer type.
						if (type == null || type.IsNested)
						{
							continue;
						}
						List<Type> aList;
						// Types with one simple name share a list, in the order GetTypes returned
						// them, so ColumnIndex tries them in that order.
						if (!aTypes.TryGetValue(type.Name, out aList))
						{
							aList = new List<Type>();
							aTypes[type.Name] = aList;
						}
						aList.Add(type);
					}
					// The map is stored only when complete, while the lock is still held, so no
					// caller sees it half filled.
					s_aTypes = aTypes;
				}
				return s_aTypes;
			}
		}

		/// <summary>The .NET type of a schema type name.</summary>
		private static Type TypeOf(string sType)
		{
			// The type words are matched exactly and with case; any other word, "Int" for example,
			// falls to the default branch.
			switch (sType)
			{
				case "int":
					return typeof(int);
				case "long":
					return typeof(long);
				case "decimal":
					return typeof(decimal);
				case "string":
					return typeof(string);
				// Time-of-day columns such as LogTime are also written "date" and so hold
				// DateTime.
				case "date":
					return typeof(DateTime);
				case "bin":
					return typeof(byte[]);
				default:
					// The exception leaves BuildTable and CreateTable, so that table id caches
					// nothing.
					throw new FormatException("Unknown column type in the table schema: " + sType);
			}
		}

		/// <summary>The words of a line.</summary>
		private static string[] Words(string sLine)
		{
			// Spaces and tabs both separate words, and runs of them count as one, so definitions
			// can be aligned with tabs.
			return sLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Splits s_sSchema into its definitions and files each under the ids of its names.
		/// </summary>
		private static Dictionary<int, string[]> Definitions()
		{
			// The text is parsed once; every later call returns the same dictionary under the same
			// lock.
			lock (s_Sync)
			{
				if (s_aDefinitions != null)
				{
					return s_aDefinitions;
				}
				Dictionary<int, string[]> aDefinitions = new Dictionary<int, string[]>();
				List<string> aBlock = null;
				// The extra "table" line closes the last real definition so that it gets filed;
				// the empty block it opens is never filed. Lines are split at '\n' and then
				// trimmed, which also removes any '\r' left by CRLF line ends.
				foreach (string sRaw in (s_sSchema + "\ntable").Split('\n'))
				{
					string sLine = sRaw.Trim();
					// Blank lines and # comments are dropped anywhere, even inside a definition,
					// so a comment may sit between a head and its columns.
					if (sLine.Length == 0 || sLine.StartsWith("#", StringComparison.Ordinal))
					{
						continue;
					}
					// "table" alone, or followed by a space, starts a block; a word that merely
					// begins with "table" does not. A tab after "table" would not start one
					// either.
					if (sLine == "table" || sLine.StartsWith("table ", StringComparison.Ordinal))
					{
						// The previous block is filed before the new one starts. aBlock is null
						// only before the first head.
						if (aBlock != null)
						{
							File(aDefinitions, aBlock.ToArray());
						}
						aBlock = new List<string>();
					}
					// Lines before the first table line belong to no block and are dropped.
					if (aBlock != null)
					{
						aBlock.Add(sLine);
					}
				}
				s_aDefinitions = aDefinitions;
				return s_aDefinitions;
			}
		}

		/// <summary>Files one definition under the ids of the names on its first line.</summary>
		private static void File(Dictionary<int, string[]> aDefinitions, string[] aBlock)
		{
			// The head's names run from word 1 up to the first keyword.
			string[] aHead = Words(aBlock[0]);
			for (int i = 1; i < aHead.Length; i++)
			{
				// Once a keyword appears, the rest of the head is options and values, never names.
				if (aHead[i] == "records" || aHead[i] == "columns" || aHead[i] == "fill" || aHead[i] == "list")
				{
					break;
				}
				SlpDataTableId id;
				// Enum.TryParse also accepts numbers and comma-joined names. A name is therefore
				// taken only if it is exactly a member name (with case) or starts with a digit.
				// Numeric ids such as 100000 are filed whether the enum names them or not. A name
				// that fails to parse is passed over.
				if (Enum.TryParse<SlpDataTableId>(aHead[i], false, out id) && (Enum.IsDefined(typeof(SlpDataTableId), aHead[i]) || char.IsDigit(aHead[i], 0))
					&& !aDefinitions.ContainsKey((int)id))
				{
					// The first block to claim an id keeps it; a later block listing a name with
					// the same value leaves the entry as it is. All the ids of one block share the
					// same line array.
					aDefinitions[(int)id] = aBlock;
				}
			}
		}

		/// <summary>The definitions (see the remarks of the class).</summary>
		private const string s_sSchema = @"
# The indicator production records: the production table ALL, which SlpClient keeps under the
# table id 100000 and the indicator reports read (IzTotalBaseGenerator, up to column 107). The date
# and time a record came, the indicator's scale id and address, then each field of the IZ
# production field list (SetupFields.txt) in the column of its id.
table 100000 list
	0	Date	date
	1	Time	string	8
	2	ScaleId	int
	3	LowerLimit	decimal
	4	UpperLimit	decimal
	5	Address	string	39
	7	TransactionType	int
	8	Weight	decimal
	9	WeightUnit	string	2
	10	Count	int
	20	ItemNo	int
	21	ExtraWeight	decimal
	22	ExtraWeightUnit	string	2
	25	ItemCode	string	16
	52	ItemName	string	64
	71	OperatorNo	int
	87	BlendNo	int
	89	BlendCode	string	16
	92	BlendItemNo	int
	107	PackWeight	decimal
# The PLU production records: the production table Plu (table id 100001), as AdjustProdData writes
# and reads them and PluProd and WeeklyTotal read them (up to column 18); the day's production by
# scale (PRODDAY, 100005) as ScaleProdTotal reads it, in the fields of the PLU production report.
table 100001 100005 records 0-99999999
	0	NRECORDNO	int	key
	1	DATETIME1	date
	2	NSCLAEID	int
	3	NPLUNO	int
	4	NQANTITY	int
	5	NWEIGHT	int
	6	NPRICE	int
	7	TARGETWEIGHT	int
	8	UPPERWEIGHT	int
	9	T1WEIGHT	int
	10	T2WEIGHT	int
	11	WARNINGWEIGHT	int
	12	QUANTITYBETT1ANDT2	int
	13	RATIOBETT1ANDT2	int
	14	AVERAGEWEIGHT	int
	15	STANDARDDEVIATION	int
	16	QUANTITYSALES	int
	17	WEIGHTSALES	int
	18	PRICESALES	int
table ALLERGEN DTI_CS2CUSTTABLE DTI_CS2MSGTABLE DTI_CS2POPMSGTABLE DTI_CS2RMSGTABLE DTI_CS2SHOPMSGTABLE INGREDIENTS JP_INGRED_MSG MSGS PREPARATION RSA_MSG SLP_TI_ALG SLP_TI_PRP
	0	F0	int	key
	3	F3	string
	4	F4	string
	5	F5	int
table AllergenStatus records 1-1
	0	F0	int	key
	1	Bold	int
	2	Italic	int
	3	Underline	int
	4	Reverse	int
	5	Box	int
	6	Capital	int
	7	Additive	int
	8	NutritionInfo	int
table AllergenItems
	0	F0	int	key
	1	F1	string
table IzOperators IZ_PLU_DATA_FIXED_LIST_NO IZ_PLU_DATA_CLASSIFICATION IZ_PLU_DATA_BARCODE_SEARCH IZ_PLU_DATA_PLU_NAME_SEARCH IZ_PLU_DATA_SALES_NO IZ_PLU_DATA_COPY_LIST_NO_VR MSIZ_GENERAL_MSG MSIZ_SCROLLING_MSG MSIZ_TICKET_MSG1 MSIZ_TICKET_MSG2 MSIZ_TICKET_MSG3
	0	F0	int	key
	1	F1	string
table AUTO_PRESET_KEY_DATA
# An area's flag of automated preset keys is column 1, where the NET keyboard editor keeps it.
	AutoPresetKeyData.KEYBOARD_NO	KeyboardNo	int	key
	PresetConfigField.KEY_AREA_TYPE	KeyAreaType	int	key
	Config_Table.ISAUTOLAYOUT	IsAutoLayout	int
	AutoPresetKeyData.KEY_LOCATION	KeyLocation	int
	0	F0	int
	2	F2	int
	3	F3	int
	4	F4	int
	5	F5	int
	6	F6	int
	7	F7	int
	8	F8	int
	9	F9	int
	11	F11	int
	12	F12	int
	AutoPresetKeyData.KEYBOARD_NO	KEYBOARD_NO	int
	ConfigTableItemConstants.ConstAutoLayout	ConstAutoLayout	int
	Config_Table.KEYDESC_TYPE	KEYDESC_TYPE	int
	Config_Table.KEY_MAX	KEY_MAX	int
	PresetConfigField.KEYBOARD_NO	KEYBOARD_NO	int
	PresetConfigField.KEY_AREA_TYPE	KEY_AREA_TYPE	int
	PresetConfigField.USE_SHIFT2	USE_SHIFT2	int
	SETUP_NET4CONFIG_COL.AUTOLAYOUTFLAG	AUTOLAYOUTFLAG	int
	+	KeyAreaType	int
	+	KeyLocation	int
	+	IsAutoLayout	int
table BasePreset dn_scpreset_key KEY_FILE_DATA KEYBOARD_LAYOUT_DATA
# A key as the NET keyboard editor (EditNet4Preset) writes and reads it: keyboard, key, area, group, page, cell,
# type and data, and the default layout key it was placed by (the automated preset keys' filters). A default
# layout key (EditNet4PresetLayoutKey) has the same columns.
	Net4PresetKeyIndex.RecNo	KeyboardNo	int	key
	Net4PresetKeyIndex.KeyId	KeyId	int	key
	Net4PresetKeyIndex.PanelNo	KeyLocation	int	key
	Net4PresetKeyIndex.GroupKeyName	GroupNo	int	key
	Net4PresetKeyIndex.GroupPageName	PageNo	int	key
	Net4PresetKeyIndex.KeyNo	KeyNo	int
	13	KeyType	int
	14	KeyData	int
	PresetKeyField.LAYOUT_KEY_ID	LayoutKeyId	int
	0	F0	int	key
	1	F1	int	key
	2	F2	string
	3	F3	string
	4	F4	string
	5	F5	string
	6	F6	string
	7	F7	string
	8	F8	string
	9	F9	string
	10	F10	int
	11	F11	int
	12	F12	int
	13	F13	int
	14	F14	int
	15	F15	int
	16	F16	string
	17	F17	int
	18	F18	int
	19	F19	string
	20	F20	int
	21	F21	int
	22	F22	int
	23	F23	int
	24	F24	string
	25	F25	string
	26	F26	string
	27	F27	string
	28	F28	string
	29	F29	string
	30	F30	string
	31	F31	int
	33	F33	int
	DB_NET2_PRESET.BackgroundColor	BackgroundColor	int
	DB_NET2_PRESET.DataId	DataId	int
	DB_NET2_PRESET.DescText	DescText	string
	DB_NET2_PRESET.FontSize	FontSize	int
	DB_NET2_PRESET.IconId	IconId	string
	DB_NET2_PRESET.KeyMode	KeyMode	string
	DB_NET2_PRESET.Shape	Shape	string
	DB_NET2_PRESET.SubBackgroundColor	SubBackgroundColor	string
	DB_NET2_PRESET.SubTextColor	SubTextColor	string
	DB_NET2_PRESET.TextColor	TextColor	string
	DB_NET2_PRESET.TitleIndex	TitleIndex	string
	DefLayoutFields.iFieldDefault_TextSize	iFieldDefault_TextSize	string
	Net4PresetKeyEnum.Height	Height	string
	Net4PresetKeyEnum.No	No	int
	Net4PresetKeyEnum.TitleIndex	TitleIndex	int
	Net4PresetKeyEnum.Width	Width	string
	Net4PresetKeyIndex.BColor	BColor	string
	Net4PresetKeyIndex.Bitmap	Bitmap	int
	Net4PresetKeyIndex.BtnHeight	BtnHeight	int
	Net4PresetKeyIndex.BtnWidth	BtnWidth	int
	Net4PresetKeyIndex.ButtonHeightKey	ButtonHeightKey	int
	Net4PresetKeyIndex.ButtonHeightTitle	ButtonHeightTitle	int
	Net4PresetKeyIndex.ClassId	ClassId	int
	Net4PresetKeyIndex.Font	Font	int
	Net4PresetKeyIndex.GroupKeyName	GroupKeyName	string
	Net4PresetKeyIndex.GroupPageName	GroupPageName	string
	Net4PresetKeyIndex.Height	Height	int
	Net4PresetKeyIndex.Key	Key	string
	Net4PresetKeyIndex.KeyId	KeyId	int
	Net4PresetKeyIndex.KeyNo	KeyNo	string
	Net4PresetKeyIndex.Net4Shape	Net4Shape	int
	Net4PresetKeyIndex.OLESadsDescriptorXml	OLESadsDescriptorXml	string
	Net4PresetKeyIndex.PanelNo	PanelNo	string
	Net4PresetKeyIndex.Percent	Percent	int
	Net4PresetKeyIndex.PresetKeyGroupName	PresetKeyGroupName	string
	Net4PresetKeyIndex.PresetKeyPageName	PresetKeyPageName	string
	Net4PresetKeyIndex.RecNo	RecNo	int
	Net4PresetKeyIndex.Status	Status	int
	Net4PresetKeyIndex.SubBColor	SubBColor	string
	Net4PresetKeyIndex.SubFont	SubFont	string
	Net4PresetKeyIndex.SubMainBColor	SubMainBColor	string
	Net4PresetKeyIndex.SubMainTColor	SubMainTColor	string
	Net4PresetKeyIndex.SubSubBColor	SubSubBColor	string
	Net4PresetKeyIndex.SubSubTColor	SubSubTColor	string
	Net4PresetKeyIndex.SubTColor	SubTColor	string
	Net4PresetKeyIndex.TColor	TColor	string
	Net4PresetKeyIndex.Width	Width	int
	PRESET_KEYBOARD_COL.BACKCOLOR	BACKCOLOR	string
	PRESET_KEYBOARD_COL.FUNC_TYPE	FUNC_TYPE	int
	PRESET_KEYBOARD_COL.GROUP_NAME	GROUP_NAME	string
	PRESET_KEYBOARD_COL.GROUP_NO	GROUP_NO	int
	PRESET_KEYBOARD_COL.KEY_ID	KEY_ID	int
	PRESET_KEYBOARD_COL.PAGE_NAME	PAGE_NAME	string
	PRESET_KEYBOARD_COL.PARENT_PANEL	PARENT_PANEL	string
	PRESET_KEYBOARD_COL.TEXTCOLOR	TEXTCOLOR	int
	PRESET_KEYBOARD_COL.XSIZE	XSIZE	string
	PRESET_KEYBOARD_COL.YSIZE	YSIZE	string
	PresetKeyField.DESC_NO	DESC_NO	string
	PresetKeyField.GROUP_NO	GROUP_NO	int
	PresetKeyField.KEY_DATA	KEY_DATA	string
	PresetKeyField.KEY_LOCATION	KEY_LOCATION	string
	PresetKeyField.PAGE_NO	PAGE_NO	string
	PresetKeyField.PAGE_TEXT	PAGE_TEXT	string
	PresetKeyField.PRICE	PRICE	string
	PresetKey_Table.COLOR	COLOR	string
	PresetKey_Table.DESCRIPTION	DESCRIPTION	string
	PresetKey_Table.KEYPAGE	KEYPAGE	int
	PresetKey_Table.PAGENAME	PAGENAME	string
	PresetKey_Table.PLUNO	PLUNO	string
	PresetKeysField.Color1	Color1	string
	PresetKeysField.Color2	Color2	string
	PresetKeysField.Color3	Color3	string
	PresetKeysField.Color4	Color4	string
	PresetKeysField.FontSize	FontSize	string
	PresetKeysField.nData	nData	string
	PresetKeysField.nData2	nData2	string
	PresetKeysField.nHeight	nHeight	int
	PresetKeysField.nImgId	nImgId	int
	PresetKeysField.nKeyType	nKeyType	int
	PresetKeysField.nLocation	nLocation	int
	PresetKeysField.nPresetType	nPresetType	string
	PresetKeysField.nTitleHeight	nTitleHeight	int
	PresetKeysField.nWidth	nWidth	int
	PresetKeysField.sDesc	sDesc	int
	PresetkeyTableItemConstants.KeyId	KeyId	int
	SlpPresetKeyFields.iField_Descriptor	iField_Descriptor	string
	SlpPresetKeyFields.iField_ImageFileNo	iField_ImageFileNo	string
	SlpPresetKeyFields.iField_KeyID	iField_KeyID	string
	SlpPresetKeyFields.iField_MaxDotWidth	iField_MaxDotWidth	string
	SlpPresetKeyFields.iField_Name	iField_Name	string
	SlpPresetKeyFields.iField_PageNo	iField_PageNo	int
	SlpPresetKeyFields.iField_PluNo	iField_PluNo	string
	SlpPresetKeyFields.iField_PresetGroup	iField_PresetGroup	int
	TablePresetKey.KEY_GROUP_NAME	KEY_GROUP_NAME	string
	TablePresetKey.KEY_PAGE_ID	KEY_PAGE_ID	string
	TablePresetKey.KEY_PAGE_NAME	KEY_PAGE_NAME	string
	+	KeyLocation	int
	+	GroupNo	int
	+	PageNo	int
	+	KeyId	int
	+	KeyNo	int
	+	LayoutKeyId	int
table advcampaign CAMPAIGN SQL_TABLE_107
# EditPlanner finds a campaign by CampaignNo and shows its Name.
	0	CampaignNo	int	key
	1	Name	string
	SlpDataTableFieldId.eTableCampaign_CampaignNo	eTableCampaign_CampaignNo	int
	SlpDataTableFieldId.eTableCampaign_End	eTableCampaign_End	date
	SlpDataTableFieldId.eTableCampaign_Name	eTableCampaign_Name	string
	SlpDataTableFieldId.eTableCampaign_Start	eTableCampaign_Start	date
	SlpDef.SLPCPN_DOFW1Plus6	SLPCPN_DOFW1Plus6	int
	SlpDef.SLPCPN_DTYPE	SLPCPN_DTYPE	int
	SlpDef.SLPCPN_DVALUE	SLPCPN_DVALUE	int
	SlpDef.SLPCPN_DailyPattern	SLPCPN_DailyPattern	int
	SlpDef.SLPCPN_EDATE	SLPCPN_EDATE	date
	SlpDef.SLPCPN_FRI1Plus4	SLPCPN_FRI1Plus4	int
	SlpDef.SLPCPN_MON1	SLPCPN_MON1	int
	SlpDef.SLPCPN_NAME	SLPCPN_NAME	string
	SlpDef.SLPCPN_NUMBER	SLPCPN_NUMBER	int
	SlpDef.SLPCPN_SAT1Plus5	SLPCPN_SAT1Plus5	int
	SlpDef.SLPCPN_SDATE	SLPCPN_SDATE	date
	SlpDef.SLPCPN_SUN1	SLPCPN_SUN1	int
	SlpDef.SLPCPN_THU1Plus3	SLPCPN_THU1Plus3	int
	SlpDef.SLPCPN_TUE1Plus1	SLPCPN_TUE1Plus1	int
	SlpDef.SLPCPN_WED1Plus2	SLPCPN_WED1Plus2	int
table CAMPAIGN_PLUS eTableCampaignPlu
	SlpDef.SLPPLUCPN_PLUNO	PluNo	int	key
	0	F0	int	key
	SlpDataTableFieldId.eTableCampaignPlu_CampaignNo	eTableCampaignPlu_CampaignNo	int
	SlpDef.SLPPLUCPN_GPRICE	SLPPLUCPN_GPRICE	int
	SlpDef.SLPPLUCPN_PNUMBER	SLPPLUCPN_PNUMBER	int
	SlpDef.SLPPLUCPN_SPRICE	SLPPLUCPN_SPRICE	int
	+	PluNo	int
table CD_PA00 eTablePlu ID_PLU MAIN_PLU_TABLE NET4_PLUS PLU Plu PLU_DATA PLU_TABLE PLUS PLUTABLE PluTable PRICE2 PRICE3 PRICE4 PRICE5 SLP_DTID_PLU SLP_TABLEID_PLU SLP_TID_PLU SLPTBL_PLU TABLE_PLU WPL_DEL_PATTERN2 WPL_DEL_PATTERN4 WPL_DEL_PATTERN6 WPL_PRICE10 WPL_PRICE11 WPL_PRICE12 WPL_PRICE13 WPL_PRICE14 WPL_PRICE15 WPL_PRICE2 WPL_PRICE3 WPL_PRICE4 WPL_PRICE5 WPL_PRICE6 WPL_PRICE7 WPL_PRICE8 WPL_PRICE9 SQL_TABLE_001 records 1-999999 columns 200 fill string
	PluFieldId.DeptNo	DeptNo	int
	PluFieldId.PRESET_KEY_GROUP	PresetGroup	int
	0	Plu_No	int	key
	1	F1	int
	2	F2	int
	3	F3	string
	45	F45	int
	51	F51	string
	59	F59	int
	62	UnitPrice	int
	67	F67	int
	68	CtrlFlag	int
	71	F71	int
	72	F72	int
	78	F78	int
	92	F92	string
	94	F94	string
	97	F97	int
	129	F129	int
	159	F159	string
	160	F160	string
	161	F161	string
	162	F162	string
	163	F163	string
	164	F164	string
	165	F165	string
	166	F166	string
	167	F167	string
	172	F172	int
	173	F173	int
	185	F185	int
	PluData.LABEL_COUNTRY_NO	LABEL_COUNTRY_NO	int
	PluData.LABEL_NO	LABEL_NO	int
	PluData.PLU_NO	PLU_NO	string
	PluData.UPC_NO	UPC_NO	int
	PluDataFields.iField_ImageFileNo	iField_ImageFileNo	int
	PluField.ENH_LABEL_NO	ENH_LABEL_NO	int
	PluField.ITEM_USAGE	ITEM_USAGE	int
	PluField.LABEL_NO	LABEL_NO	int
	PluField.MATCH_CODE	MATCH_CODE	string
	PluField.NUTRITION_LINK	NUTRITION_LINK	int
	PluField.PLANCODE	PLANCODE	int
	PluField.PLU_NUMBER	PLU_NUMBER	string
	PluField.POS_CODE	POS_CODE	string
	PluField.PRICING_METHOD	PRICING_METHOD	int
	PluField.PROD_TYPE	PROD_TYPE	int
	PluField.WHO_lockflag	WHO_lockflag	int
	PluFieldId.DESC_LINE1	DESC_LINE1	string
	PluFieldId.NO_AUTO_PRESET_KEY	NO_AUTO_PRESET_KEY	int
	PluFieldId.PRICE	PRICE	int
	PluFields.DESCRIPTION	DESCRIPTION	string
	PluFields.DESCRIPTION_2	DESCRIPTION_2	string
	PluFields.DESCRIPTION_3	DESCRIPTION_3	string
	PluFields.DESCRIPTION_4	DESCRIPTION_4	string
	PluFields.DESCRIPTION_5	DESCRIPTION_5	string
	PluFields.ENGLISH_LANGUAGE	ENGLISH_LANGUAGE	string
	PluFields.LABEL_NO	LABEL_NO	int
	PluFields.LANGUAGE_2	LANGUAGE_2	string
	PluFields.LANGUAGE_3	LANGUAGE_3	string
	PluFields.LANGUAGE_4	LANGUAGE_4	string
	PluFields.LANGUAGE_5	LANGUAGE_5	string
	PluFields.LINK_ID	LINK_ID	string
	PluFields.MAX_REGISTER_DESCRIPTION_LINES	MAX_REGISTER_DESCRIPTION_LINES	int
	PluFields.PLU_NO	PLU_NO	string
	PluItems.NUTRITION_INFO	NUTRITION_INFO	int
	Plu_Table.COLOR	COLOR	int
	Plu_Table.POS_NAME	POS_NAME	string
	SlpDataColumnId.DATACOL_ID	DATACOL_ID	int
	SlpDataColumnId.PLUMULTIADDITIONDESC1_MULTI_LANGUAGE_NO	PLUMULTIADDITIONDESC1_MULTI_LANGUAGE_NO	string
	SlpDataColumnId.PLUMULTIADDITIONDESC2_MULTI_LANGUAGE_NO	PLUMULTIADDITIONDESC2_MULTI_LANGUAGE_NO	string
	SlpDataColumnId.PLUMULTIADDITIONDESC3_MULTI_LANGUAGE_NO	PLUMULTIADDITIONDESC3_MULTI_LANGUAGE_NO	string
	SlpDataColumnId.PLUMULTIADDITIONDESC4_MULTI_LANGUAGE_NO	PLUMULTIADDITIONDESC4_MULTI_LANGUAGE_NO	string
	SlpDataColumnId.PLUMULTILANGUAGERECORD_MULTI_LANGUAGE_NO	PLUMULTILANGUAGERECORD_MULTI_LANGUAGE_NO	string
	SlpDataColumnId.PLU_ADDITION_DESC_1	PLU_ADDITION_DESC_1	string
	SlpDataColumnId.PLU_ADDITION_DESC_2	PLU_ADDITION_DESC_2	string
	SlpDataColumnId.PLU_ADDITION_DESC_3	PLU_ADDITION_DESC_3	string
	SlpDataColumnId.PLU_ADDITION_DESC_4	PLU_ADDITION_DESC_4	int
	SlpDataColumnId.PLU_DESC_1	PLU_DESC_1	string
	SlpDataColumnId.PLU_IMAGE_NO	PLU_IMAGE_NO	int
	SlpPluField.LINKED	LINKED	int
	SlpPluField.PLUNO	PLUNO	string
	SlpPluField.PRICE	PRICE	int
	SlpPluField.UNIT_TYPE	UNIT_TYPE	int
	SlpPluFieldId.eNo	eNo	string
	SlpPluFieldId.ePluNutFlag	ePluNutFlag	int
	SlpTableId.SLP_TID_PLU_DESC_BITMAP_FONT_IDX	SLP_TID_PLU_DESC_BITMAP_FONT_IDX	int
	SlpTableId.SLP_TID_PLU_DESC_TEXT	SLP_TID_PLU_DESC_TEXT	string
	SlpTableId.SLP_TID_PLU_DESC_TEXT2	SLP_TID_PLU_DESC_TEXT2	string
	SlpTableId.SLP_TID_PLU_DESC_TEXT3	SLP_TID_PLU_DESC_TEXT3	string
	SlpTableId.SLP_TID_PLU_DESC_TEXT4	SLP_TID_PLU_DESC_TEXT4	string
	SlpTableId.SLP_TID_PLU_DESC_TEXT5	SLP_TID_PLU_DESC_TEXT5	string
	SlpTableId.SLP_TID_PLU_EXP_TIME	SLP_TID_PLU_EXP_TIME	int
	SlpTableId.SLP_TID_PLU_GENR5_LOCK	SLP_TID_PLU_GENR5_LOCK	int
	SlpTableId.SLP_TID_PLU_LANGUAGE	SLP_TID_PLU_LANGUAGE	string
	SlpTableId.SLP_TID_PLU_LANGUAGE2	SLP_TID_PLU_LANGUAGE2	string
	SlpTableId.SLP_TID_PLU_LANGUAGE3	SLP_TID_PLU_LANGUAGE3	string
	SlpTableId.SLP_TID_PLU_LANGUAGE4	SLP_TID_PLU_LANGUAGE4	string
	SlpTableId.SLP_TID_PLU_LANGUAGE5	SLP_TID_PLU_LANGUAGE5	string
	SlpTableId.SLP_TID_PLU_OLD_LABEL_NO	SLP_TID_PLU_OLD_LABEL_NO	int
	SlpTableId.SLP_TID_PLU_PRICE_CHECKED_MASTER	SLP_TID_PLU_PRICE_CHECKED_MASTER	int
	SlpTableId.SLP_TID_PLU_PRODUCT_NO	SLP_TID_PLU_PRODUCT_NO	string
	SlpTableId.SLP_TID_PLU_PROMOTION_NO	SLP_TID_PLU_PROMOTION_NO	int
	SlpTableId.SLP_TID_PLU_RIA_NUMBER	SLP_TID_PLU_RIA_NUMBER	int
	+	DeptNo	int
	+	PresetGroup	int
	+	FixedPrice	int
	+	CostPrice	int
	+	MarkPrice	int
	+	MarkFlag	string
table CUSTOM_TEXT
	0	F0	int	key
	CUSTOMTEXT_FIELDS.DETAIL_HEADER_TEXT	DETAIL_HEADER_TEXT	string
	CUSTOMTEXT_FIELDS.DETAIL_ROWHEADER1_2	DETAIL_ROWHEADER1_2	string
	CUSTOMTEXT_FIELDS.HEADER_LINE1	HEADER_LINE1	string
	CUSTOMTEXT_FIELDS.HEADER_LINE2	HEADER_LINE2	string
	CUSTOMTEXT_FIELDS.HEADER_LINE3	HEADER_LINE3	string
	CUSTOMTEXT_FIELDS.KEY_PLUNO	KEY_PLUNO	int
table DB_DEPT_TABLE Departments DEPARTMENTS DEPT DEPT_TABLE ID_DEPARTMENT_TABLE MAIN_PLU_DEPARTMENT_TABLE SLP_TBLID_DEPTNAME SYS_DEPT_TABLE_ID
	0	F0	int	key
	4	F4	string
table DB_GROUP_TABLE GROUP GROUPS Groups ID_GROUP_TABLE PluGroupDef SLP_TBLID_GROUPNAME SYS_GROUP_TABLE_ID
	0	F0	int	key
	4	F4	string
table DB_PROMOTION_TABLE PROMO_PLUS SLPTBL_PROMOTIONPRICE list
	0	F0	int	key
	7	F7	int
table DT_EXT_UNI3_PRESET_LIST Uni3SelfPresets
	0	KeyboardNo	int	key
	1	F1	string
	2	F2	int
	SlpPresetSetup.Uni3SelfPresetFieldId.NAME	NAME	string
	SlpPresetSetup.Uni3SelfPresetFieldId.SELF_KBD_PAGES	SELF_KBD_PAGES	int
	SlpPresetSetup.Uni7PresetFieldId.ID	ID	int
	SlpPresetSetup.Uni7PresetFieldId.KBD_TYPE	KBD_TYPE	int
	SlpPresetSetup.Uni7PresetFieldId.NAME	NAME	string
	SlpUni3SelfPresetsFields.iName	iName	string
	SlpUni3SelfPresetsFields.iPresetNo	iPresetNo	int
table DTI_CS2CUSTATTRTABLE DTI_CS2RMSGATTRTABLE
	0	F0	int	key
table EXCHANGE_RATE
	ExchangeRateIndex.exc_dec_pos	exc_dec_pos	int
	ExchangeRateIndex.exc_exc_rate	exc_exc_rate	int
	ExchangeRateIndex.exc_id	exc_id	int
table PLU_CURRENCY_TABLE SQL_TABLE_129
	0	F0	int	key
	1	F1	int
	2	F2	int
	3	F3	int
	4	F4	int
	5	F5	int
	6	F6	string
table ID_SCALE_UNI10_IMAGE ImageUni10 UNI10_IMAGE_FILE Uni10Images SQL_TABLE_175
	0	F0	int	key
	1	F1	string
	3	F3	string
	4	F4	bin
	Option.UNI10_IMAGE_ITEM.DATA_EXT	DATA_EXT	string
	Option.UNI10_IMAGE_ITEM.IMAGE_NO	IMAGE_NO	int
	Option.UNI10_IMAGE_ITEM.NAME	NAME	string
	Option.UNI10_IMAGE_ITEM.THUMBNAIL_DATA	THUMBNAIL_DATA	bin
	Uni10ImagesField.bsImage	bsImage	bin
	Uni10ImagesField.nKey	nKey	int
	Uni10ImagesField.sComment	sComment	string
	Uni8ImagesField.nKey	nKey	int
	Uni8ImagesField.sTitle	sTitle	bin
table Image SQL_TABLE_114 SQL_TABLE_123
	0	F0	int	key
	1	F1	string
	4	F4	bin
table ImageUni8 SLP_TI_U08 UNI8_IMAGE_FILE Uni8Images SQL_TABLE_174
	0	F0	int	key
	1	F1	string
	3	F3	bin
	4	F4	bin
	Uni8ImagesField.bsImage	bsImage	bin
	Uni8ImagesField.nKey	nKey	int
	Uni8ImagesField.sComment	sComment	string
	Uni8ImagesField.sTitle	sTitle	string
table ItemCodeMap
	0	ItemCode	string	key
	1	F1	int	key
	2	F2	int	key
table ITEM_TBL_ID records 1-999999
	0	ItemNo	int	key
	1	ItemCode	string	50
	30	Description	string	64
table KEY_GROUP_KEY_DATA
# A PLU given a default layout key by hand (AssignPlusDragDrop): keyboard, area, layout key, PLU.
	0	KeyboardNo	int	key
	1	KeyLocation	int	key
	DefLayoutAssign_Table.LAYOUTKEYID	LayoutKeyId	int	key
	DefLayoutAssign_Table.PLUNO	PluNo	int
table Keyboard SQL_TABLE_104
	0	F0	int	key
	KeyboardKeyTable.Field.BkgColorUpper	BkgColorUpper	int
	KeyboardKeyTable.Field.Index	Index	string
	KeyboardKeyTable.Field.KeyCaption	KeyCaption	int
	KeyboardKeyTable.Field.KeyDouble	KeyDouble	int
	KeyboardKeyTable.Field.KeyDuplicate	KeyDuplicate	int
	KeyboardKeyTable.Field.Pluno	Pluno	int
	KeyboardKeyTable.Field.Remark	Remark	int
	KeyboardKeyTable.Field.RemarksNo	RemarksNo	int
	KeyboardKeyTable.Field.TextBold	TextBold	int
	KeyboardKeyTable.Field.TextCharSet	TextCharSet	int
	KeyboardKeyTable.Field.TextColorUpper	TextColorUpper	int
	KeyboardKeyTable.Field.TextFont	TextFont	string
	KeyboardKeyTable.Field.TextInfo	TextInfo	string
	KeyboardKeyTable.Field.TextItalic	TextItalic	int
	KeyboardKeyTable.Field.TextJust	TextJust	int
	KeyboardKeyTable.Field.TextSize	TextSize	int
	KeyboardKeyTable.Field.TextStrikeout	TextStrikeout	int
	KeyboardKeyTable.Field.TextUnderline	TextUnderline	int
	KeyboardKeyTable.Field.Type	Type	int
	KeyboardTable.Field.Index	Index	int
	KeyboardTable.Field.Model	Model	int
	KeyboardTable.Field.Name	Name	string
# The keys of the keyboards (SelectTableKbd, EditKeyboard): the rows of a keyboard are its child
# rows, one a slot.
table KEYBOARD_EXTENSION_DATA
	KeyboardKeyTable.Field.RemarksNo	RemarksNo	int	key
	KeyboardKeyTable.Field.Index	Index	int	key
	KeyboardKeyTable.Field.Type	Type	int
	KeyboardKeyTable.Field.Pluno	Pluno	int
	KeyboardKeyTable.Field.KeyCaption	KeyCaption	int
	KeyboardKeyTable.Field.Remark	Remark	int
	KeyboardKeyTable.Field.TextInfo	TextInfo	string
	KeyboardKeyTable.Field.TextFont	TextFont	string
	KeyboardKeyTable.Field.TextSize	TextSize	int
	KeyboardKeyTable.Field.TextCharSet	TextCharSet	int
	KeyboardKeyTable.Field.TextBold	TextBold	int
	KeyboardKeyTable.Field.TextItalic	TextItalic	int
	KeyboardKeyTable.Field.TextUnderline	TextUnderline	int
	KeyboardKeyTable.Field.TextStrikeout	TextStrikeout	int
	KeyboardKeyTable.Field.TextJust	TextJust	int
	KeyboardKeyTable.Field.TextColorUpper	TextColorUpper	int
	KeyboardKeyTable.Field.BkgColorUpper	BkgColorUpper	int
	KeyboardKeyTable.Field.KeyDouble	KeyDouble	int
	KeyboardKeyTable.Field.KeyDuplicate	KeyDuplicate	int
table LABEL_FORMAT_ASSIGN LABELFORM
	0	F0	int	key
	2	F2	int
table NET4_IMAGE Net4Images SQL_TABLE_148
	0	F0	int	key
	1	F1	string
	3	F3	bin
	4	F4	bin
	Net4ImagesField.bsImage	bsImage	bin
	Net4ImagesField.nKey	nKey	int
	Net4ImagesField.sComment	sComment	string
	Net4ImagesField.sTitle	sTitle	string
table NetTk4KbdTable
	0	F0	int	key
	1	F1	string
	2	F2	int
	Net4PresetCol.KeyboardNo	KeyboardNo	int
	Net4PresetCol.Name	Name	string
# The nutrients follow from column 10 on, four columns each (NutritionTable): the amount per
# serving (text), its unit, the amount per 100 g/ml (text) and its unit, up to EXTRA_3's 86-89.
table NUTR NUTRITION columns 90
	0	F0	int	key
	1	F1	string
	2	F2	string
	5	F5	int
	6	F6	int
	7	F7	string
	10	F10	string
	12	F12	string
	14	F14	string
	16	F16	string
	18	F18	string
	20	F20	string
	22	F22	string
	24	F24	string
	26	F26	string
	28	F28	string
	30	F30	string
	32	F32	string
	34	F34	string
	36	F36	string
	38	F38	string
	40	F40	string
	42	F42	string
	44	F44	string
	46	F46	string
	48	F48	string
	50	F50	string
	52	F52	string
	54	F54	string
	56	F56	string
	58	F58	string
	60	F60	string
	62	F62	string
	64	F64	string
	66	F66	string
	68	F68	string
	70	F70	string
	72	F72	string
	74	F74	string
	76	F76	string
	78	F78	string
	80	F80	string
	82	F82	string
	84	F84	string
	86	F86	string
	88	F88	string
	NutritionItems.DESC_EXTRA_3	DESC_EXTRA_3	string
	NutritionItems.PLU	PLU	int
	NutritionItems.SERVES_PER_PACK	SERVES_PER_PACK	string
	NutritionItems.SERVE_SIZE	SERVE_SIZE	string
table NUTR_USA NUTRITION_USA
	0	F0	int	key
	1	F1	string
	2	F2	string
	3	F3	string
	4	F4	string
	5	F5	string
	6	F6	string
	7	F7	string
	8	F8	string
	9	F9	string
	10	F10	string
	11	F11	string
	12	F12	string
	13	F13	string
	14	F14	string
	15	F15	string
	16	F16	string
	17	F17	string
	18	F18	string
	19	F19	string
	20	F20	string
	21	F21	string
	22	F22	string
	23	F23	string
	24	F24	string
	25	F25	string
	26	F26	string
	27	F27	string
	28	F28	string
	29	F29	string
	30	F30	string
	31	F31	string
	32	F32	string
	33	F33	string
	34	F34	string
	35	F35	string
	36	F36	string
	37	F37	string
	38	F38	string
	39	F39	string
	40	F40	string
	41	F41	string
	42	F42	string
	43	F43	string
	44	F44	string
	45	F45	string
	46	F46	string
	47	F47	string
	48	F48	string
	49	F49	string
	50	F50	string
	51	F51	string
	52	F52	string
	53	F53	string
	54	F54	string
	55	F55	string
	56	F56	string
	57	F57	string
	58	F58	string
	59	F59	string
	60	F60	string
	61	F61	string
	62	F62	string
	63	F63	string
	64	F64	string
	65	F65	string
	66	F66	string
	67	F67	string
	68	F68	string
	69	F69	string
table OPERATOR OPERATOR_TABLE Operators SQL_TABLE_106
	0	F0	int	key
	SlpDataOperator.AccessLevel	AccessLevel	int
	SlpDataOperator.LogoffTimerMinutes	LogoffTimerMinutes	int
	SlpDataOperator.Name	Name	string
	SlpDataOperator.OperatorLevel	OperatorLevel	int
	SlpDataOperator.OperatorNo	OperatorNo	int
	SlpDataOperator.Password	Password	string
	SlpDataOperator.Uni7Password	Uni7Password	string
	SlpDataOperator.WplPassword	WplPassword	string
table actionsplaner PlannerNet4 SLP_TABLEID_PLANNER SQL_TABLE_147
	0	SchedulerNo	int	key
	1	F1	string
	2	F2	date
	3	F3	date
	4	F4	date
	5	F5	date
	45	ActionNo	int	key
table PRESET_MEMO SQL_TABLE_102 SQL_TABLE_149
	0	F0	int	key
	1	F1	string
	2	F2	string	slots 350
	3	F3	int
table PresetKeys PresetKeys2 list
	0	F0	int	key
	9	F9	string
	13	F13	string
	21	F21	string
	27	F27	string
	28	F28	int
table PresetKeysHardUni3 UNI3_SELF_PRESET_KEY_TABLE list
	0	F0	int	key
	3	F3	string
	4	F4	int
	5	F5	int
	10	F10	int
	11	F11	int
	12	F12	string
	13	F13	int
	SlpKeyUni3.iBackColor	iBackColor	int
	SlpKeyUni3.iCharSet1	iCharSet1	int
	SlpKeyUni3.iFaceName1	iFaceName1	string
	SlpKeyUni3.iFontHeight1	iFontHeight1	int
	SlpKeyUni3.iFontStyle1	iFontStyle1	int
	SlpKeyUni3.iGroupName	iGroupName	string
	SlpKeyUni3.iGroupValue	iGroupValue	int
	SlpKeyUni3.iIsDefault	iIsDefault	int
	SlpKeyUni3.iKeyId	iKeyId	int
	SlpKeyUni3.iKeySize	iKeySize	int
	SlpKeyUni3.iKeyTop1	iKeyTop1	string
	SlpKeyUni3.iKeyType	iKeyType	int
	SlpKeyUni3.iKeyValue	iKeyValue	int
	SlpKeyUni3.iTextColor	iTextColor	int
	SlpKeyUni7.iCharSet1	iCharSet1	int
	SlpKeyUni7.iCharSet2	iCharSet2	int
	SlpKeyUni7.iFaceName1	iFaceName1	string
	SlpKeyUni7.iFaceName2	iFaceName2	string
	SlpKeyUni7.iFontStyle1	iFontStyle1	int
	SlpKeyUni7.iFontStyle2	iFontStyle2	int
	SlpKeyUni7.iKeySize	iKeySize	int
	SlpKeyUni7.iKeyTopHeight1	iKeyTopHeight1	int
	SlpKeyUni7.iTopBackColor1	iTopBackColor1	int
	SlpKeyUni7.iTopKeySize1	iTopKeySize1	int
	SlpKeyUni7.iTopTextColor1	iTopTextColor1	int
	SlpPresetSetup.Uni3SelfPresetKeyFieldId.PARENT_ID	PARENT_ID	int
table PRICE_CHANGE PRICE_CHANGES
	0	F0	int	key
	7	F7	int
	PriceChangePluTable.SlpFieldId.PLUNO	PLUNO	string
	PriceChangeTable.SlpFieldId.END_DAY_WEEK	END_DAY_WEEK	int
	PriceChangeTable.SlpFieldId.END_TIME	END_TIME	date
	PriceChangeTable.SlpFieldId.ID	ID	int
	PriceChangeTable.SlpFieldId.NAME	NAME	string
	PriceChangeTable.SlpFieldId.START_DAY_WEEK	START_DAY_WEEK	int
	PriceChangeTable.SlpFieldId.START_TIME	START_TIME	date
	PriceChangeTable.SlpFieldId.STATUS	STATUS	int
	PriceChangeTable.SlpFieldId.TYPE	TYPE	int
table PRICE_CHANGE_PLUS
	PriceChangePluTable.SlpFieldId.PLUNO	PluNo	int	key
	PriceChangePluTable.SlpFieldId.PRICE_ZONE	PriceZone	int	key
	0	F0	int	key
	1	F1	int
	3	F3	int
	5	F5	int
	PriceChangePluTable.SlpFieldId.ID	ID	int
	PriceChangePluTable.SlpFieldId.NEW_PRICE	NEW_PRICE	int
	PriceChangePluTable.SlpFieldId.NEW_SALES_MODE	NEW_SALES_MODE	int
	PriceChangePluTable.SlpFieldId.OLD_PRICE	OLD_PRICE	int
	PriceChangePluTable.SlpFieldId.OLD_SALES_MODE	OLD_SALES_MODE	int
	+	PluNo	int
	+	PriceZone	int
table PRICE_ZONE
	0	PluNo	int	key
	1	Zone	int	key
	2	FieldId	int	key
	3	FieldValue	int
	PriceZoneFields.FIELD_ID	FIELD_ID	int
	PriceZoneFields.FIELD_VALUE	FIELD_VALUE	int
	PriceZoneFields.ZONE	ZONE	int
table ReceiptDescriptions
	0	F0	int	key
	1	F1	string
	2	F2	string
table SCHEME_TEXT list
	0	F0	int	key
table SISC_TABLE_SRPRESETS list
	0	F0	int	key
	1	F1	string
	2	F2	int
# The lookup data: a record is a lookup table (its attribute), its rows are the entries, told apart
# by LookupData, the entry's number (SelectLookupData updates and deletes by it).
table SLP_DATA_LOOKUP SQL_TABLE_132
	LookupDataHolder.COL_LDH_ATTRIBUTE_ID	COL_LDH_ATTRIBUTE_ID	int	key
	LookupDataHolder.COL_LDH_ENUM_REC_NO	LookupData	int	key
	LookupDataHolder.COL_LDH_LOOKUPTXT	COL_LDH_LOOKUPTXT	string
table SLP_TABLE_RANKMASTER
	0	F0	int	key
	1	F1	string
	SlpRankMasterField.LIMIT01	LIMIT01	int
	SlpRankMasterField.LIMIT02	LIMIT02	int
	SlpRankMasterField.LIMIT03	LIMIT03	int
	SlpRankMasterField.LIMIT04	LIMIT04	int
	SlpRankMasterField.LIMIT05	LIMIT05	int
	SlpRankMasterField.RANK_NAME	RANK_NAME	string
	SlpRankMasterField.RANK_NO	RANK_NO	int
	SlpRankMasterField.UNIT_PRICE01	UNIT_PRICE01	int
	SlpRankMasterField.UNIT_PRICE02	UNIT_PRICE02	int
	SlpRankMasterField.UNIT_PRICE03	UNIT_PRICE03	int
	SlpRankMasterField.UNIT_PRICE04	UNIT_PRICE04	int
	SlpRankMasterField.UNIT_PRICE05	UNIT_PRICE05	int
table SLP_TABLE_RECEIPT_TEMPLATE
	0	F0	int	key
	SlpReceiptTemplate.REC_HEADER_FILTER	REC_HEADER_FILTER	int
table SLP_TBL_ID_KEY_CATEGORY1 SLP_TBL_ID_KEY_INDEX1 list
	0	F0	int	key
	3	F3	string
table SLP_TBL_ID_KEY_INDEX_PRESET SQL_TABLE_103 SLP_TBL_ID_KEY_CATEGORY_PRESET list
	0	F0	int	key
	1	F1	string
table SLP_TBLID_LABELSPEC
	0	F0	int	key
	18	F18	int
table SLP_TI_BC4_IMAGE
	0	F0	int	key
	1	F1	string
	3	F3	string
	4	F4	int
table SLPDBTABLE_INSTRUCTIONDATAMASTER
	0	InstractionCode	int	key
	1	RecordNo	int	key
	2	F2	string
	5	F5	int
table SLPDBTABLE_INSTRUCTIONMASTER records 1-99
	0	InstractionCode	int	key
table SQL_TABLE_101 records 1-9999
	0	F0	int	key
	1	F1	string
	2	F2	string
table scrollmsg SQL_TABLE_108
	0	Message_No	int	key
	7	MessageData	string
	69	F69	int
table SQL_TABLE_109 records 1-99
	0	F0	int	key
	SlpFieldId.COM_FIELD_NAME	COM_FIELD_NAME	string
	SlpFieldId.PLU_FIELD_RECID	PLU_FIELD_RECID	int
	TrayField.NAME	NAME	string
	TrayField.NUM	NUM	int
table SQL_TABLE_111
	0	F0	int	key
	1	F1	string
	2	F2	string
	3	F3	string
table SQL_TABLE_124
	0	F0	int	key
	1	F1	string
table SQL_TABLE_126
	0	Menu_No	int	key
	1	Protect_flag	int
table SQL_TABLE_127
	0	GroupNo	int	key
	1	CassetteNo	int	key
	2	PrinterNo	int	key
	3	F3	string
	4	F4	string
table SQL_TABLE_130
	0	F0	int	key
	1	F1	string
table SQL_TABLE_136 records 0-99999999
	0	F0	int	key
	3	F3	date
	4	F4	date
	5	F5	string
	6	F6	string
	7	F7	string
	8	F8	string
	9	F9	string
	10	F10	string
	11	F11	string
	12	F12	string
	13	F13	string
	14	F14	string
	15	F15	string
	16	F16	string
	MinceTraceDataFields.COL_MINCE_TRANCEABILITY_DATETIME	COL_MINCE_TRANCEABILITY_DATETIME	date
	MinceTraceDataFields.COL_MINCE_TRANCEABILITY_TIME	COL_MINCE_TRANCEABILITY_TIME	date
	MinceTraceDataFields.COL_MINCE_TRANCEABILITY_TIMEINT	COL_MINCE_TRANCEABILITY_TIMEINT	int
table SQL_TABLE_170
	0	F0	int	key
	1	F1	string
	CustomerTable.SlpDataIds.ACCOUNT_ALANCE	ACCOUNT_ALANCE	int
	CustomerTable.SlpDataIds.CREDIT_LIMIT	CREDIT_LIMIT	int
	CustomerTable.SlpDataIds.CUSTOMER_NO	CUSTOMER_NO	int
	CustomerTable.SlpDataIds.DEPOSIT	DEPOSIT	int
	CustomerTable.SlpDataIds.NAME	NAME	string
table ST6K_CONFIG_WMN_TRAY_TABLE
	0	F0	int	key
	4	F4	string
table TABLE_WM_MICRO_TRAY WM_MICRO_TRAY
	0	TrayNo	int	key
	1	ScaleId	int	key
	6	F6	string
table TARE
	0	F0	int	key
	1	F1	string
	2	F2	string
	3	F3	string
table TBL_UNI7_PRESETS TBL_UNI7_SELF_PRESETS UNI7_PRESET UNI7_SELF_PRESET list
	0	KeyboardNo	int	key
	1	F1	string
	2	F2	int
	3	F3	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_BACK_COLOR	DEFAULT_KEY_BACK_COLOR	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_DESCRIPTION	DEFAULT_KEY_DESCRIPTION	string
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_IMAGE_NO	DEFAULT_KEY_IMAGE_NO	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_RECORD_TYPE	DEFAULT_KEY_RECORD_TYPE	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SHAPE	DEFAULT_KEY_SHAPE	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SIZE	DEFAULT_KEY_SIZE	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TEXT_COLOR	DEFAULT_KEY_TEXT_COLOR	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TYPE	DEFAULT_KEY_TYPE	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_BACK_COLOR	DEFAULT_PAGE_BACK_COLOR	int
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_NAME	DEFAULT_PAGE_NAME	string
	UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_TEXT_COLOR	DEFAULT_PAGE_TEXT_COLOR	int
	UNI7_PRESETS_KEY_FIELDS.KEY_BACK_COLOR	KEY_BACK_COLOR	int
	UNI7_PRESETS_KEY_FIELDS.KEY_DESCRIPTION	KEY_DESCRIPTION	int
	UNI7_PRESETS_KEY_FIELDS.KEY_IMAGE_NO	KEY_IMAGE_NO	int
	UNI7_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE	KEY_RECORD_TYPE	int
	UNI7_PRESETS_KEY_FIELDS.KEY_SHAPE	KEY_SHAPE	int
	UNI7_PRESETS_KEY_FIELDS.KEY_SIZE	KEY_SIZE	int
	UNI7_PRESETS_KEY_FIELDS.KEY_TEXT_COLOR	KEY_TEXT_COLOR	int
	UNI7_PRESETS_KEY_FIELDS.KEY_TYPE	KEY_TYPE	int
	UNI7_PRESETS_KEY_FIELDS.PAGE_BACK_COLOR	PAGE_BACK_COLOR	int
	UNI7_PRESETS_KEY_FIELDS.PAGE_NAME	PAGE_NAME	int
	UNI7_PRESETS_KEY_FIELDS.PAGE_TEXT_COLOR	PAGE_TEXT_COLOR	int
table TBL_WMAIMEMOPRESETS
	0	F0	int	key
	1	F1	string
	SlpKeyboardRec.DirectPrUSA	DirectPrUSA	string	slots 300
	SlpKeyboardRec.Name	Name	string
table TRANSACTIONS list
	0	F0	int	key
	CustomerItemsTable.SlpDataIds.ENTRY_NO	ENTRY_NO	int
	CustomerItemsTable.SlpDataIds.TRANS_DATE	TRANS_DATE	date
	CustomerItemsTable.SlpDataIds.UNDEFINED	UNDEFINED	int
# The keys of the UNI-7 presets (Uni7PresetKeyTable): one row a key, column 2 its type, 3 its
# slot. A touch key is edited on the UNI7_PRESETS_KEY_FIELDS columns (EditUni7PresetKey), a
# hard key on the hard keyboard's (EditUni7HardPresetKey), so the other columns hold text and
# numbers alike.
table UNI7_PRESET_KEY_TABLE columns 29 fill string list
	0	F0	int	key
	2	F2	int
	3	F3	int
table UNI3_PRESET_KEY_TABLE list
	0	F0	int	key
	3	F3	int
	SlpPresetSetup.Uni3PresetKeyFieldId.BACKGROUND_COLOR	BACKGROUND_COLOR	int
	SlpPresetSetup.Uni3PresetKeyFieldId.COLOR_TEXT	COLOR_TEXT	int
	SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY	EMPTY	int
	SlpPresetSetup.Uni3PresetKeyFieldId.IS_DASHED_LINE	IS_DASHED_LINE	int
	SlpPresetSetup.Uni3PresetKeyFieldId.IS_DOUBLE_HEIGHT	IS_DOUBLE_HEIGHT	int
	SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK	KEY_LINK	int
	SlpPresetSetup.Uni3PresetKeyFieldId.LABEL	LABEL	int
	SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID	PARENT_ID	int
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT	TEXT	string
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_BOLD	TEXT_BOLD	int
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_FONT	TEXT_FONT	string
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_FONT_SET	TEXT_FONT_SET	int
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_ITALIC	TEXT_ITALIC	int
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_JUSTIFICATION	TEXT_JUSTIFICATION	int
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_SIZE	TEXT_SIZE	int
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_STRIKE_THRU	TEXT_STRIKE_THRU	int
	SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_UNDERLINE	TEXT_UNDERLINE	int
	SlpPresetSetup.Uni3PresetKeyFieldId.TYPE	TYPE	int
table WM_AI_TRAY_TABLEID
	0	F0	int	key
	6	F6	string
# The tables only the scales fill, as their readers read them: production tables (SlpProdTableId)
# under 100000 + their id, sales transaction tables (SlpSTranTableId) under 200000 + theirs.
# The weighings and the voided weighings (WEIGHING: OperatorProdTotal; VOID_WEIGHING:
# OperatorVoidTotal, PluVoidTotal): SlpConfProd1RecordFields, 3 the PLU sorted on and 4 the
# void quantity and 5 the void price (PluVoidTotalForm's sort fields).
table 100003 100004 records 0-99999999
	0	RecNo	int	key
	SlpConfProd1RecordFields.PACK_TIME	PackTime	date
	2	ScaleNo	int
	SlpConfProd1RecordFields.PRODUCT_NO	ProductNo	int
	4	Quantity	int
	5	Price	int
	SlpConfProd1RecordFields.WEIGHT	Weight	int
	SlpConfProd1RecordFields.OP_NO	OperatorNo	int
# The scale totals by scale (FOUR_BY_SCALE, HourlyTotalForm's individual scale totals): 2 the
# scale, 7 paid in, 11 paid out.
table 100009 records 0-99999999
	0	RecNo	int	key
	1	DateTime	date
	2	ScaleNo	int
	7	PaidIn	int
	11	PaidOut	int
# The coupon records totalled by price (TOTAL_BY_SAME_PRICE, CouponPriceTotal): the production
# records' layout, 1 time, 2 scale (what the report combines its records by and shows as the
# scale), 3 PLU, then the amounts summed, 4 the quantity and 5 the price.
table 100010 records 0-99999999
	0	RecNo	int	key
	1	DateTime	date
	2	ScaleNo	int
	3	PluNo	int
	4	Quantity	int
	5	Price	int
# The production log (ProductionLog, PaidInOutGenerator): 2 the scale, 6 local or foreign
# currency, 7-59 and 64-108 the amounts (7 paid in and 11 paid out, as in the scale totals), 60
# and 61 the date and time, 62 and 63 the operator's number and name.
table 100007 records 0-99999999 columns 109
	0	RecNo	int	key
	1	DateTime	date
	2	ScaleNo	int
	60	LogDate	date
	61	LogTime	date
	63	OperatorName	string
# The markdown PLU log (ID_SL_MARKDOWN_PLU_LOG, MarkdownPluTotal): MarkdownPluFieldId.
table 100012 records 0-99999999 columns 7
	0	RecNo	int	key
	MarkdownTotalConst.MarkdownPluFieldId.FID_DATETIME	DateTime	date
	MarkdownTotalConst.MarkdownPluFieldId.FID_SCALE_NO	ScaleNo	int
	MarkdownTotalConst.MarkdownPluFieldId.FID_PLU	PluNo	int
# The VAT totals (VAT_TOTAL_TABLE_ID, VatTotal): 1 date, 2 scale, 3 PLU, 4 the VAT rate, 5-7 the
# amounts.
table 100011 records 0-99999999 columns 8
	0	RecNo	int	key
	1	DateTime	date
	2	ScaleNo	int
	3	PluNo	int
	4	VatRate	int
	5	Amount	int
	6	VatAmount	int
	7	NetAmount	int
# The cash drawer openings (DRAWER_OPEN, DrawerReportForm): DrawerReportField and 4 the scale.
table 100015 records 0-99999999 list
	DrawerReportField.Operator	OperatorNo	int
	DrawerReportField.Drawer	DrawerNo	int
	DrawerReportField.Time	OpenTime	date
	DrawerReportField.CustomerName	CustomerName	string
	4	ScaleNo	int
# The sales transactions: the header (STRANS_HEADER: DeleteRange, SpePreviewControl, TextExport),
# the sales lines (SELECT_SALESTRAN: SalesTransactionData, SpePreviewControl) and the tenders
# (TENDER: HourlyTotalForm's individual scale totals), one layout: 1 the record's kind (level,
# or tender type), 2 machine, 6 tender code, 8 and 9 the site's date and time, 10 department,
# 11 scale (master id), 12 receipt (master key), 13 operator, 14 total price, 15 PLU, 70 and 71
# the network's date and time, ... 189 and 190 the change.
table 200000 200001 200002 records 0-99999999 columns 191
	0	RecNo	int	key
	8	SiteDate	date
	9	SiteTime	date
	70	NetDate	date
	71	NetDateTime	date
";
	}
}
