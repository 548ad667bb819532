using System;
using System.Collections;
using System.Data;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// The lookup data: lists the lookup entries (each of a lookup table, its attribute, with a
	/// number and a text) by number and returns the lookup table of the one chosen, its record
	/// number (GetSelectedRecNo).
	/// Add opens SelectLookupData on a new lookup table, Edit on the lookup table of the entry
	/// selected, where its entries are added, edited and deleted; Delete removes the entry. The
	/// caller sets m_SlpClient, m_table, m_dataTable (the table's rows) and m_nSelectMode before
	/// showing it.
	/// </summary>
	public class SelectLookup : SelectTableBase
	{
		#region Initialization
		public SelectLookup()
			: base("SelectLookup", "Lookup Data", SlpDataTableId.SLP_DATA_LOOKUP)
		{
			m_bSelectsInitValue = false;
		}
		#endregion

		#region Communication functions
		/// <summary>
		/// Opens SelectLookupData on the entries of one lookup table (rowTable names it: its
		/// attribute and text), then lists the entries again.
		/// </summary>
		private void ShowLookupTable(DataRow rowTable)
		{
			using (SelectLookupData dlg = new SelectLookupData())
			{
				dlg.m_SlpClient = m_SlpClient;
				dlg.m_table = m_table;
				dlg.m_dataRow = rowTable;
				dlg.m_tableLookupData = m_table;
				dlg.m_dataTableLookup = m_dataTable;
				dlg.m_nSelectMode = SelectionListMode.AddEditDelete;
				dlg.ShowDialog();
			}
			RefreshRows();
		}

		/// <summary>Orders the entries by lookup table, then number.</summary>
		protected override IComparer GetRowComparer()
		{
			return new EntryComparer(m_table);
		}

		/// <summary>
		/// Row of an entry in the list; -1 when it is not listed.
		/// </summary>
		private int GetCurrentIndex(long nAttributeId, long nRecNo)
		{
			for (int i = 0; i < m_aRows.Count; i++)
			{
				DataRow row = (DataRow)m_aRows[i];
				if (GetAttributeId(row) == nAttributeId && GetEntryNo(row) == nRecNo)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>The lookup table (attribute) of an entry: its record number</summary>
		private int GetAttributeId(DataRow row)
		{
			return m_table.GetNumericValue(row, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID);
		}

		/// <summary>The number of an entry within its lookup table</summary>
		private int GetEntryNo(DataRow row)
		{
			return m_table.GetNumericValue(row, (int)LookupDataHolder.COL_LDH_ENUM_REC_NO);
		}

		/// <summary>Orders the entries by lookup table, then number</summary>
		private class EntryComparer : IComparer
		{
			private SlpDbTable m_Table;

			public EntryComparer(SlpDbTable table)
			{
				m_Table = table;
			}

			public int Compare(object x, object y)
			{
				DataRow rowX = (DataRow)x;
				DataRow rowY = (DataRow)y;
				int nResult = m_Table.GetNumericValue(rowX, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID)
					.CompareTo(m_Table.GetNumericValue(rowY, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID));
				if (nResult == 0)
				{
					nResult = m_Table.GetNumericValue(rowX, (int)LookupDataHolder.COL_LDH_ENUM_REC_NO)
						.CompareTo(m_Table.GetNumericValue(rowY, (int)LookupDataHolder.COL_LDH_ENUM_REC_NO));
				}
				return nResult;
			}
		}
		#endregion

		#region Selection list handlers
		protected override void GetItemStrings(DataRow row, string[] aStrings)
		{
			aStrings[0] = GetAttributeId(row).ToString();
			aStrings[1] = GetEntryNo(row).ToString();
			aStrings[2] = m_table.GetStringValue(row, (int)LookupDataHolder.COL_LDH_LOOKUPTXT);
		}

		protected override void GetColumnData()
		{
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(20, ResourceManage.GetString("Lookup Table No.")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(15, ResourceManage.GetString("No")));
			selectionList.m_aColumns.Add(new SelectionListCtrlColumn(64, ResourceManage.GetString("Name")));
		}

		/// <summary>
		/// Starts a new lookup table (the lowest attribute not used yet) and opens it.
		/// </summary>
		protected override bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			int nAttributeId = 1;
			ArrayList aUsed = new ArrayList();
			foreach (DataRow row in m_aRows)
			{
				aUsed.Add(GetAttributeId(row));
			}
			while (aUsed.Contains(nAttributeId))
			{
				nAttributeId++;
			}
			DataRow rowTable = m_dataTable.NewRow();
			m_table.SetValue(rowTable, (int)LookupDataHolder.COL_LDH_ATTRIBUTE_ID, nAttributeId);
			int nCount = m_aRows.Count;
			ShowLookupTable(rowTable);
			bIsNew = m_aRows.Count > nCount;
			nIdx = Math.Max(0, Math.Min(nIdx, m_aRows.Count - 1));
			for (int i = 0; i < m_aRows.Count; i++)
			{
				if (GetAttributeId((DataRow)m_aRows[i]) == nAttributeId)
				{
					nIdx = i;
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// Opens the lookup table of the entry selected.
		/// </summary>
		protected override bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx < 0 || nIdx >= m_aRows.Count)
			{
				return false;
			}
			DataRow row = (DataRow)m_aRows[nIdx];
			int nAttributeId = GetAttributeId(row);
			long nRecNo = GetEntryNo(row);
			ShowLookupTable(row);
			bIsNew = false;
			nIdx = Math.Max(0, GetCurrentIndex(nAttributeId, nRecNo));
			return true;
		}

		protected override void DeleteRecord(int nIdx)
		{
			DataRow row = (DataRow)m_aRows[nIdx];
			int nAttributeId = GetAttributeId(row);
			long nRecNo = GetEntryNo(row);
			m_aRows.RemoveAt(nIdx);
			row.Delete();
			m_SlpClient.LogDeletion(m_table, nAttributeId, nAttributeId);
			m_table.Update(m_dataTable);
			m_SlpClient.DeleteOnScale((SlpDataTableId)m_table.m_nTableIdx, nAttributeId, nRecNo);
		}
		#endregion
	}
}
