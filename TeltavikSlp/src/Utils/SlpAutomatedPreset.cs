using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Automated preset keys: a NET keyboard area can place a key for each item of a preset
	/// group by itself, in the slots its default layout gives (rows with LayoutKeyId > 0). These
	/// helpers make, name and remove such keys.
	/// </summary>
	public static class SlpAutomatedPreset
	{
		/// <summary>Key type of an item (PLU) key</summary>
		private const int KEY_TYPE_PLU = 1;
		/// <summary>Key description type: the layout key id is shown</summary>
		private const int DESC_TYPE_LAYOUT_KEY_ID = 1;
		/// <summary>Key description type: layout key id, then the item name</summary>
		private const int DESC_TYPE_ID_AND_NAME = 2;

		/// <summary>
		/// Fills a new key row from a default layout row: every column the two tables share by
		/// name takes the layout's value; the others keep their defaults.
		/// </summary>
		/// <param name="keyTable">The preset key table</param>
		/// <param name="keyDataTable">The keyboard's key rows (the new row's table)</param>
		/// <param name="newRow">The new key row</param>
		/// <param name="layoutRow">The default layout row the key is placed by</param>
		public static void CopyToPresetKeyDataRow(SlpDbTable keyTable, DataTable keyDataTable, DataRow newRow, DataRow layoutRow)
		{
			if (newRow == null || layoutRow == null)
			{
				return;
			}
			foreach (DataColumn column in keyDataTable.Columns)
			{
				if (layoutRow.Table.Columns.Contains(column.ColumnName))
				{
					object value = layoutRow[column.ColumnName];
					keyTable.SetValue(newRow, column.Ordinal, (value is DBNull) ? null : value);
				}
			}
		}

		/// <summary>
		/// The description an automated key shows, by the area's description type: the layout
		/// key id (type 1), the id and the item name (type 2), else the item name. The name is the
		/// first line of the item's description, as text (without its control codes).
		/// </summary>
		/// <param name="configTable">The preset area configuration table</param>
		/// <param name="layoutTable">The default layout table</param>
		/// <param name="layoutRow">The layout row the key is placed by</param>
		/// <param name="configRow">The area's configuration row</param>
		/// <param name="sItemName">The item's description</param>
		public static string GetDesc(SlpDbTable configTable, SlpDbTable layoutTable, DataRow layoutRow, DataRow configRow, string sItemName)
		{
			int nDescType = configTable.GetNumericValue(configRow, (int)Config_Table.KEYDESC_TYPE);
			string sLayoutKeyId = layoutTable.GetNumericValue(layoutRow, (int)PresetDefLayoutField.LAYOUT_KEY_ID).ToString(CultureInfo.InvariantCulture);
			string sName = SlpDescTextUtils.GetFirstLine(sItemName);
			if (nDescType == DESC_TYPE_LAYOUT_KEY_ID)
			{
				return sLayoutKeyId;
			}
			if (nDescType == DESC_TYPE_ID_AND_NAME)
			{
				return sLayoutKeyId + " " + sName;
			}
			return sName;
		}

		/// <summary>
		/// Removes an item's automated keys from a group of a keyboard area, and closes the gap:
		/// the group's later automated keys move up one slot each (taking the page and layout
		/// position of the key before them), so the keys stay packed from the first slot.
		/// </summary>
		/// <param name="keyTable">The preset key table</param>
		/// <param name="keyDataTable">The keyboard's key rows</param>
		/// <param name="nKeyboardNo">Keyboard number</param>
		/// <param name="nKeyLocation">Keyboard area</param>
		/// <param name="nGroupNo">Preset group</param>
		/// <param name="nPluNo">The item</param>
		/// <param name="bPageNumbering">True when key descriptions count on across pages
		/// (second shift): a moved key's description number is its new slot's</param>
		public static void DeleteAutoPresetKey(SlpDbTable keyTable, DataTable keyDataTable, int nKeyboardNo, int nKeyLocation, int nGroupNo, long nPluNo, bool bPageNumbering)
		{
			if (keyDataTable == null)
			{
				return;
			}
			string sGroup = string.Format(CultureInfo.InvariantCulture,
				"KeyLocation = {0} and GroupNo = {1} and KeyType = {2} and LayoutKeyId > 0", nKeyLocation, nGroupNo, KEY_TYPE_PLU);
			DataRow[] aKeys = keyDataTable.Select(sGroup, "PageNo, LayoutKeyId");
			if (aKeys.Length == 0)
			{
				return;
			}
			// The slots in order, and the keys that stay.
			List<object[]> aSlots = new List<object[]>();
			List<DataRow> aStaying = new List<DataRow>();
			foreach (DataRow row in aKeys)
			{
				aSlots.Add(new object[]
				{
					keyTable.GetNumericValue(row, (int)PresetKeyField.PAGE_NO),
					keyTable.GetNumericValue(row, (int)PresetKeyField.LAYOUT_KEY_ID),
					keyTable.GetStringValue(row, (int)PresetKeyField.DESC_NO),
				});
				if (keyTable.GetLongValue(row, (int)PresetKeyField.KEY_DATA) == nPluNo)
				{
					row.Delete();
				}
				else
				{
					aStaying.Add(row);
				}
			}
			if (aStaying.Count == aKeys.Length)
			{
				return;
			}
			for (int i = 0; i < aStaying.Count; i++)
			{
				DataRow row = aStaying[i];
				object[] aSlot = aSlots[i];
				keyTable.SetValue(row, (int)PresetKeyField.PAGE_NO, aSlot[0]);
				keyTable.SetValue(row, (int)PresetKeyField.LAYOUT_KEY_ID, aSlot[1]);
				if (bPageNumbering)
				{
					keyTable.SetValue(row, (int)PresetKeyField.DESC_NO, aSlot[2]);
				}
			}
		}
	}
}
