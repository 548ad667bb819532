using System;
using System.Collections;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The nutrition table: one row a nutrition record. After the record number, each
	/// nutrient (NutritionItems) has four columns from column FIRST_ITEM_COLUMN + 4 * item on:
	/// its amount per serving (text), the unit of that amount (index in the unit list), its
	/// amount per 100 g/ml (text) and the unit of that.
	/// </summary>
	public class NutritionTable : SlpDbTable
	{
		/// <summary>First column of the nutrients' values</summary>
		public const int FIRST_ITEM_COLUMN = 10;
		/// <summary>Columns a nutrient takes</summary>
		public const int COLUMNS_PER_ITEM = 4;

		private const int PER_SERVE_VALUE = 0;
		private const int PER_SERVE_UNIT = 1;
		private const int PER_100_VALUE = 2;
		private const int PER_100_UNIT = 3;

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public NutritionTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>A nutrient's amount per serving, as text.</summary>
		public string GetPerServeValue(DataRow row, NutritionItems nItem)
		{
			return GetStringValue(row, Column(nItem, PER_SERVE_VALUE));
		}

		/// <summary>The unit (index in the unit list) of a nutrient's amount per serving.</summary>
		public int GetPerServeUnitIdx(DataRow row, NutritionItems nItem)
		{
			return GetNumericValue(row, Column(nItem, PER_SERVE_UNIT));
		}

		/// <summary>A nutrient's amount per 100 g/ml, as text.</summary>
		public string GetPer100Value(DataRow row, NutritionItems nItem)
		{
			return GetStringValue(row, Column(nItem, PER_100_VALUE));
		}

		/// <summary>The unit (index in the unit list) of a nutrient's amount per 100 g/ml.</summary>
		public int GetPer100UnitIdx(DataRow row, NutritionItems nItem)
		{
			return GetNumericValue(row, Column(nItem, PER_100_UNIT));
		}

		/// <summary>Sets a nutrient's amount per serving; bModified is set when it changes.</summary>
		public void SetPerServeValue(DataRow row, NutritionItems nItem, string sValue, ref bool bModified)
		{
			SetText(row, Column(nItem, PER_SERVE_VALUE), sValue, ref bModified);
		}

		/// <summary>Sets the unit of a nutrient's amount per serving; bModified is set when it changes.</summary>
		public void SetPerServeUnitIdx(DataRow row, NutritionItems nItem, int nUnitIdx, ref bool bModified)
		{
			SetNumber(row, Column(nItem, PER_SERVE_UNIT), nUnitIdx, ref bModified);
		}

		/// <summary>Sets a nutrient's amount per 100 g/ml; bModified is set when it changes.</summary>
		public void SetPer100Value(DataRow row, NutritionItems nItem, string sValue, ref bool bModified)
		{
			SetText(row, Column(nItem, PER_100_VALUE), sValue, ref bModified);
		}

		/// <summary>Sets the unit of a nutrient's amount per 100 g/ml; bModified is set when it changes.</summary>
		public void SetPer100UnitIdx(DataRow row, NutritionItems nItem, int nUnitIdx, ref bool bModified)
		{
			SetNumber(row, Column(nItem, PER_100_UNIT), nUnitIdx, ref bModified);
		}

		/// <summary>The column of one of a nutrient's values.</summary>
		private static int Column(NutritionItems nItem, int nPart)
		{
			return FIRST_ITEM_COLUMN + (int)nItem * COLUMNS_PER_ITEM + nPart;
		}

		private void SetText(DataRow row, int nColumn, string sValue, ref bool bModified)
		{
			string sNew = (sValue == null) ? string.Empty : sValue.Trim();
			if (GetStringValue(row, nColumn) != sNew)
			{
				SetValue(row, nColumn, sNew);
				bModified = true;
			}
		}

		private void SetNumber(DataRow row, int nColumn, int nValue, ref bool bModified)
		{
			if (GetNumericValue(row, nColumn) != nValue)
			{
				SetValue(row, nColumn, nValue);
				bModified = true;
			}
		}
	}
}
