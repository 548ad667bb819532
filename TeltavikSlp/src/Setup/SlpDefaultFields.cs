using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The field lists a new site starts with: the default of each field list of the setup (PLU
	/// fields, store fields, tray fields, the production reports' fields, ...), as the setup file
	/// shipped with the program (SetupFields.txt, embedded) defines them. A site's own lists, once
	/// stored on the server, take their place.
	/// </summary>
	internal static class SlpDefaultFields
	{
		/// <summary>Name of the embedded setup file</summary>
		private const string RESOURCE_NAME = "Teltavik.Slp.Setup.SetupFields.txt";

		/// <summary>Columns of a field line: id, name, type, size, decimals, min, max, flags, select (values optional)</summary>
		private const int MIN_COLUMNS = 9;

		/// <summary>The fields of each list (SlpField), by setup type and member (Key), read on first use</summary>
		private static Dictionary<string, SlpArrayList> s_aLists;

		/// <summary>Guards s_aLists</summary>
		private static readonly object s_Sync = new object();

		/// <summary>
		/// A new default list of a setup type: copies of the shipped fields, in screen order (an
		/// empty list for a setup type the file has none for).
		/// </summary>
		/// <param name="nType">Setup type of the list</param>
		/// <returns>The list</returns>
		public static SlpFieldList Create(SlpSetupType nType)
		{
			return Create(nType, string.Empty);
		}

		/// <summary>
		/// A new default list of one of the field lists of a setup object that holds several (the
		/// production report fields): copies of the shipped fields, in screen order (an empty list
		/// when the file has none for it).
		/// </summary>
		/// <param name="nType">Setup type of the object</param>
		/// <param name="sMember">The object's field that holds the list</param>
		/// <returns>The list</returns>
		public static SlpFieldList Create(SlpSetupType nType, string sMember)
		{
			SlpArrayList aFields = new SlpArrayList();
			SlpArrayList aShipped;
			if (Lists().TryGetValue(Key(nType, sMember), out aShipped))
			{
				foreach (SlpField field in aShipped)
				{
					aFields.Add(new SlpField(field));
				}
			}
			return new SlpFieldList(aFields);
		}

		/// <summary>The key of a list: its setup type and member (empty for a setup object that is one list).</summary>
		private static string Key(SlpSetupType nType, string sMember)
		{
			return ((int)nType).ToString(CultureInfo.InvariantCulture) + " " + sMember;
		}

		/// <summary>The shipped lists, read from the setup file on first use.</summary>
		private static Dictionary<string, SlpArrayList> Lists()
		{
			lock (s_Sync)
			{
				if (s_aLists == null)
				{
					Assembly assembly = typeof(SlpDefaultFields).Assembly;
					using (Stream stream = assembly.GetManifestResourceStream(RESOURCE_NAME))
					{
						if (stream == null)
						{
							throw new InvalidDataException("The setup file " + RESOURCE_NAME + " is missing.");
						}
						using (StreamReader reader = new StreamReader(stream))
						{
							s_aLists = Read(reader);
						}
					}
				}
				return s_aLists;
			}
		}

		/// <summary>
		/// Reads the lists of a setup file (see SetupFields.txt for its form).
		/// </summary>
		/// <param name="reader">The file</param>
		/// <returns>The fields of each list, by setup type and member (Key)</returns>
		internal static Dictionary<string, SlpArrayList> Read(TextReader reader)
		{
			Dictionary<string, SlpArrayList> aLists = new Dictionary<string, SlpArrayList>();
			SlpArrayList aFields = null;
			DataTable schema = null;
			int nLineNo = 0;
			string sLine;
			while ((sLine = reader.ReadLine()) != null)
			{
				nLineNo++;
				string sTrimmed = sLine.Trim();
				if (sTrimmed.Length == 0 || sTrimmed.StartsWith("#", StringComparison.Ordinal))
				{
					continue;
				}
				try
				{
					if (sTrimmed.StartsWith("list ", StringComparison.Ordinal))
					{
						string[] aWords = sTrimmed.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
						SlpSetupType nType = (SlpSetupType)Enum.Parse(typeof(SlpSetupType), aWords[1]);
						aFields = new SlpArrayList();
						schema = null;
						string sMember = string.Empty;
						if (aWords.Length > 3 && aWords[2] == "table")
						{
							SlpDataTableId nTableId = (SlpDataTableId)Enum.Parse(typeof(SlpDataTableId), aWords[3]);
							schema = SlpDbSchema.CreateTable((int)nTableId);
						}
						else if (aWords.Length > 2)
						{
							sMember = aWords[2];
						}
						aLists[Key(nType, sMember)] = aFields;
						continue;
					}
					if (aFields == null)
					{
						throw new InvalidDataException("a field before the first list");
					}
					SlpField field = ReadField(sTrimmed, aFields.Count);
					if (schema != null && field.m_nId < schema.Columns.Count)
					{
						field.m_sDbName = schema.Columns[field.m_nId].ColumnName;
					}
					aFields.Add(field);
				}
				catch (Exception e)
				{
					throw new InvalidDataException("Setup file " + RESOURCE_NAME + " line " + nLineNo.ToString(CultureInfo.InvariantCulture) + ": " + e.Message, e);
				}
			}
			return aLists;
		}

		/// <summary>A field of a field line, at a place in its list.</summary>
		private static SlpField ReadField(string sLine, int nSeqNo)
		{
			string[] aCols = sLine.Split('|');
			if (aCols.Length < MIN_COLUMNS)
			{
				throw new InvalidDataException("a field needs " + MIN_COLUMNS.ToString(CultureInfo.InvariantCulture) + " columns");
			}
			for (int i = 0; i < aCols.Length; i++)
			{
				aCols[i] = aCols[i].Trim();
			}

			SlpField field = new SlpField();
			field.m_nId = SlpDbSchema.ColumnIndex(aCols[0]);
			if (field.m_nId < 0)
			{
				throw new InvalidDataException("the program has no id " + aCols[0]);
			}
			field.m_sName = aCols[1];
			field.m_sDbName = aCols[1];
			field.m_nType = (dbType)Enum.Parse(typeof(dbType), aCols[2]);
			field.m_nSize = Number(aCols[3]);
			field.m_nDecPtDigits = Number(aCols[4]);
			field.m_nMinValue = Number(aCols[5]);
			field.m_nMaxValue = Number(aCols[6]);
			field.m_nDefaultValue = field.m_nMinValue;
			field.m_nSeqNo = nSeqNo;
			field.m_nPrintSeqNo = nSeqNo;

			string sFlags = aCols[7];
			field.m_bIsEnabled = sFlags.IndexOf('X') < 0;
			field.m_bIsDisplay = sFlags.IndexOf('D') >= 0;
			field.m_bIsEdit = sFlags.IndexOf('E') >= 0;
			field.m_bIsPrint = sFlags.IndexOf('P') >= 0;
			if (sFlags.IndexOf('M') >= 0)
			{
				field.SetFlag((int)SlpField.FieldGroupNo.TableType, (int)SlpField.FieldClassify.PriceMaster);
			}

			if (aCols[8].Length > 0)
			{
				field.m_nSelectId = (int)(SlpDataTableId)Enum.Parse(typeof(SlpDataTableId), aCols[8]);
			}

			if (aCols.Length > MIN_COLUMNS && aCols[9].Length > 0)
			{
				foreach (string sValue in aCols[9].Split(';'))
				{
					int nEquals = sValue.IndexOf('=');
					if (nEquals <= 0)
					{
						throw new InvalidDataException("a value is VALUE=NAME");
					}
					field.m_aValues.Add(new SlpFieldValue(Number(sValue.Substring(0, nEquals).Trim()), sValue.Substring(nEquals + 1).Trim()));
				}
			}

			field.ResetEditWidth();
			return field;
		}

		/// <summary>A whole number of the file.</summary>
		private static int Number(string s)
		{
			return int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
	}
}
