using System;
using System.Data;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// One item (PLU) as the item lists show it: the values the lists sort and filter on, and a
	/// copy of the item's whole row for the other columns.
	/// </summary>
	public class PluSummary
	{
		/// <summary>PLU number</summary>
		public long m_nPluNo;
		/// <summary>The description's plain text, all lines</summary>
		public string m_sDescLine = string.Empty;
		/// <summary>The description's first line</summary>
		public string m_sDescLine1 = string.Empty;
		/// <summary>The description's second line</summary>
		public string m_sDescLine2 = string.Empty;
		/// <summary>Unit price</summary>
		public long m_nPrice;
		/// <summary>Special (second) price</summary>
		public long m_nSecondPrice;
		/// <summary>Sales mode</summary>
		public int m_nSalesMode;
		/// <summary>Department number</summary>
		public long m_nDeptCode;
		/// <summary>Group number</summary>
		public long m_nGroupCode;
		/// <summary>Control flags (active or not)</summary>
		public long m_nControlFlag;
		/// <summary>Lock flags</summary>
		public long m_nLockFlag;
		/// <summary>Preset key group</summary>
		public long m_nPresetGroup;
		/// <summary>POS code</summary>
		public string m_sPosCode = string.Empty;

		/// <summary>The item's row values, by column</summary>
		private object[] m_aValues = new object[0];

		/// <summary>
		/// Makes the summary of an item's row.
		/// </summary>
		/// <param name="row">The item's row of the PLU table</param>
		/// <param name="table">The PLU table</param>
		public PluSummary(DataRow row, SlpDbTable table)
		{
			Copy(row, table);
		}

		/// <summary>
		/// Makes a copy of an item summary (to change for a display without touching the
		/// original).
		/// </summary>
		/// <param name="src">The summary copied</param>
		public PluSummary(PluSummary src)
		{
			m_nPluNo = src.m_nPluNo;
			m_sDescLine = src.m_sDescLine;
			m_sDescLine1 = src.m_sDescLine1;
			m_sDescLine2 = src.m_sDescLine2;
			m_nPrice = src.m_nPrice;
			m_nSecondPrice = src.m_nSecondPrice;
			m_nSalesMode = src.m_nSalesMode;
			m_nDeptCode = src.m_nDeptCode;
			m_nGroupCode = src.m_nGroupCode;
			m_nControlFlag = src.m_nControlFlag;
			m_nLockFlag = src.m_nLockFlag;
			m_nPresetGroup = src.m_nPresetGroup;
			m_sPosCode = src.m_sPosCode;
			m_aValues = (object[])src.m_aValues.Clone();
		}

		/// <summary>
		/// Takes the values of an item's row (after the item was changed).
		/// </summary>
		/// <param name="row">The item's row of the PLU table</param>
		/// <param name="table">The PLU table</param>
		public void Copy(DataRow row, SlpDbTable table)
		{
			if (row == null || table == null)
			{
				return;
			}
			m_aValues = (object[])row.ItemArray.Clone();
			m_nPluNo = table.GetLongValue(row, PluTable.COL_PLU_NO);
			m_nDeptCode = table.GetLongValue(row, PluTable.COL_DEPT_NO);
			m_nGroupCode = table.GetLongValue(row, PluTable.COL_GROUP_NO);
			m_nSalesMode = table.GetNumericValue(row, PluTable.COL_SALES_MODE);
			m_nPrice = table.GetLongValue(row, PluTable.COL_PRICE);
			m_nSecondPrice = table.GetLongValue(row, PluTable.COL_SECOND_PRICE);
			m_nControlFlag = table.GetLongValue(row, PluTable.COL_CONTROL_FLAG);
			m_nLockFlag = table.GetLongValue(row, PluTable.COL_LOCK_FLAG);
			m_nPresetGroup = table.GetLongValue(row, PluTable.COL_PRESET_GROUP);
			m_sPosCode = table.GetStringValue(row, PluTable.COL_POS_CODE);
			string sDescText = table.GetStringValue(row, PluTable.COL_DESC_TEXT);
			m_sDescLine = SlpDescTextUtils.GetAsText(sDescText);
			char[] aChars = sDescText.ToCharArray();
			int nIdx = 0;
			m_sDescLine1 = SlpDescTextUtils.GetNextLineText(aChars, ref nIdx);
			m_sDescLine2 = SlpDescTextUtils.GetNextLineText(aChars, ref nIdx);
		}

		/// <summary>
		/// The item's value of a field (field id = column), as a number.
		/// </summary>
		public int GetNumericValue(SlpField field)
		{
			if (field == null)
			{
				return 0;
			}
			switch (field.m_nId)
			{
				case PluTable.COL_PLU_NO: return (int)m_nPluNo;
				case PluTable.COL_DEPT_NO: return (int)m_nDeptCode;
				case PluTable.COL_GROUP_NO: return (int)m_nGroupCode;
				case PluTable.COL_SALES_MODE: return m_nSalesMode;
				case PluTable.COL_PRICE: return (int)m_nPrice;
				case PluTable.COL_SECOND_PRICE: return (int)m_nSecondPrice;
				case PluTable.COL_CONTROL_FLAG: return (int)m_nControlFlag;
				case PluTable.COL_LOCK_FLAG: return (int)m_nLockFlag;
				case PluTable.COL_PRESET_GROUP: return (int)m_nPresetGroup;
			}
			object value = Value(field.m_nId);
			if (value == null)
			{
				return 0;
			}
			try
			{
				return Convert.ToInt32(value);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// The item's value of a field (field id = column), as text.
		/// </summary>
		public string GetStringValue(SlpField field)
		{
			if (field == null)
			{
				return string.Empty;
			}
			switch (field.m_nId)
			{
				case PluTable.COL_POS_CODE: return m_sPosCode;
				case PluTable.COL_DESC_TEXT: return m_sDescLine;
			}
			object value = Value(field.m_nId);
			return (value == null) ? string.Empty : Convert.ToString(value);
		}

		/// <summary>A stored row value, or null.</summary>
		private object Value(int nColumn)
		{
			if (nColumn < 0 || nColumn >= m_aValues.Length || m_aValues[nColumn] is DBNull)
			{
				return null;
			}
			return m_aValues[nColumn];
		}
	}
}
