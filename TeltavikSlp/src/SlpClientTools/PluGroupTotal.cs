using System;
using System.Collections;
using System.Text;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Generator of the PLU total reports that have no generator of their own (traceability
	/// production, deposit returned): the production records of a table in the date range
	/// (layout 1 date and time, 2 scale, 3 PLU), filtered by scale and scale group; records of
	/// one PLU whose printed plain fields agree make one row, their calculated fields summed.
	/// The rows are sorted by orderField and the PLU's description follows the PLU, as the
	/// reports' builders lay out after field 3; the total row comes last.
	/// </summary>
	internal class PluGroupTotal : BaseGenerator
	{
		/// <summary>Record column the rows are sorted by</summary>
		public int orderField = m_nId_PluId;

		private SlpProdTableId m_nTableId;

		/// <param name="slp_client">The client</param>
		/// <param name="nTableId">Production table read</param>
		/// <param name="aReportFields">The report's fields (SlpField); date and scale are left out</param>
		public PluGroupTotal(SlpClient slp_client, SlpProdTableId nTableId, ArrayList aReportFields)
			: base(slp_client)
		{
			m_nTableId = nTableId;
			InitReportFileds(aReportFields);
		}

		/// <summary>
		/// The printed fields less date and scale: a total row stands for many dates and scales.
		/// </summary>
		protected override void InitReportFileds(ArrayList aReportFileds)
		{
			ArrayList aFields = new ArrayList();
			if (aReportFileds != null)
			{
				foreach (SlpField field in aReportFileds)
				{
					if (field.m_nId != m_nId_PluDateTime && field.m_nId != m_nId_ScaleId)
						aFields.Add(field);
				}
			}
			base.InitReportFileds(aFields);
		}

		protected override void GetSourceList()
		{
			dateColId = m_nId_PluDateTime;
			scaleColId = m_nId_ScaleId;
			pluColId = m_nId_PluId;
			GetRecordsOfDays(m_nTableId);
		}

		/// <summary>
		/// One row for each PLU and set of plain field values, in PLU order; the first record
		/// of a row is copied and the calculated fields of the others added to it.
		/// </summary>
		protected override ArrayList GetTotalRecords(ArrayList array_list)
		{
			array_list.Sort(new ArrayComparerByNumeric(m_nId_PluId));
			ArrayList rows = new ArrayList();
			Hashtable rowOfKey = new Hashtable();
			foreach (ArrayList record in array_list)
			{
				string sKey = RowKey(record);
				ArrayList row = (ArrayList)rowOfKey[sKey];
				if (row == null)
				{
					row = new ArrayList(record);
					rowOfKey[sKey] = row;
					rows.Add(row);
					continue;
				}
				foreach (SlpField field in m_aFields)
				{
					if (!field.m_bIsEdit || field.m_nId < 0 || field.m_nId >= record.Count || field.m_nId >= row.Count)
						continue;
					long nSum = ToLong(row[field.m_nId]) + ToLong(record[field.m_nId]);
					row[field.m_nId] = (nSum >= int.MinValue && nSum <= int.MaxValue) ? (object)(int)nSum : (object)nSum;
				}
			}
			return rows;
		}

		/// <summary>
		/// A cell as a number; 0 for an empty or non-numeric cell.
		/// </summary>
		private static long ToLong(object oValue)
		{
			decimal dValue;
			return ArrayComparerByNumeric.TryNumber(oValue, out dValue) ? (long)dValue : 0;
		}

		/// <summary>
		/// The PLU and the values of the plain fields of a record.
		/// </summary>
		private string RowKey(ArrayList record)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(m_nId_PluId < record.Count ? Convert.ToString(record[m_nId_PluId]) : string.Empty);
			foreach (SlpField field in m_aFields)
			{
				if (field.m_bIsEdit || field.m_nId == m_nId_PluId)
					continue;
				sb.Append('\t');
				if (field.m_nId >= 0 && field.m_nId < record.Count)
					sb.Append(Convert.ToString(record[field.m_nId]));
			}
			return sb.ToString();
		}

		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			array_list.Sort(new ArrayComparerByNumeric(orderField));
			return base.GetDisplayRecords(array_list);
		}

		/// <summary>
		/// The field names with "Description" after the PLU.
		/// </summary>
		public override ArrayList GetDisplayProdReportFieldNames()
		{
			ArrayList names = base.GetDisplayProdReportFieldNames();
			int nCell = PluCell;
			if (nCell >= 0)
				names.Insert(nCell + 1, ResourceManage.GetString("Description"));
			return names;
		}

		/// <summary>
		/// The rows of the base with the PLU's description after the PLU (empty in the total row).
		/// </summary>
		public override ArrayList GetProdReportData()
		{
			ArrayList rows = base.GetProdReportData();
			int nCell = PluCell;
			if (nCell < 0)
				return rows;
			for (int i = 0; i < rows.Count; i++)
			{
				ArrayList row = (ArrayList)rows[i];
				if (nCell >= row.Count)
					continue;
				string sDesc = string.Empty;
				bool bTotalRow = (i == rows.Count - 1) && Convert.ToString(row[0]) == ResourceManage.GetString("Total");
				if (!bTotalRow)
				{
					long nPluNo;
					PluSummary plu = long.TryParse(Convert.ToString(row[nCell]), out nPluNo) ? slpClient.GetPluSummary(nPluNo) : null;
					sDesc = (plu != null) ? plu.m_sDescLine : ResourceManage.GetString("<PLU Not On File>");
				}
				row.Insert(nCell + 1, sDesc);
			}
			return rows;
		}

		/// <summary>
		/// Cell of the PLU in a display row; -1 when the PLU is not printed.
		/// </summary>
		private int PluCell
		{
			get
			{
				for (int i = 0; i < m_aFields.Count; i++)
				{
					if (((SlpField)m_aFields[i]).m_nId == m_nId_PluId)
						return i + (bFirstColumnIsCalColumn ? 1 : 0);
				}
				return -1;
			}
		}
	}
}
