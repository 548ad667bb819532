using System;
using System.Collections;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// PLU void report: one row for each voided PLU, summing the calculated fields of its void
	/// records, with the PLU's description after its number.
	/// </summary>
	public class PluVoidTotal : BaseGenerator
	{
		/// <summary>
		/// Record column the rows are sorted by: 3 PLU number (default), 4 void quantity, 5 void
		/// price.
		/// </summary>
		public int orderField = m_nId_PluId;

		public PluVoidTotal(SlpClient slp_client) : base(slp_client)
		{
			InitReportFileds(theApp.theSetup.m_SlpSetupProdReport.m_aPluVoidTotalFields.m_aFields);
		}

		protected override void GetSourceList()
		{
			dateColId = m_nId_PluDateTime;
			scaleColId = m_nId_ScaleId;
			pluColId = m_nId_PluId;
			GetRecordsOfDays(SlpProdTableId.VOID_WEIGHING);
		}

		/// <summary>
		/// Merges the void records of each PLU into its first record.
		/// </summary>
		protected override ArrayList GetTotalRecords(ArrayList array_list)
		{
			ArrayList rows = new ArrayList();
			Hashtable htRowOfPlu = new Hashtable();
			foreach (ArrayList record in array_list)
			{
				int nPluNo = Convert.ToInt32(record[pluColId]);
				ArrayList row = (ArrayList)htRowOfPlu[nPluNo];
				if (row == null)
				{
					row = new ArrayList(record);
					htRowOfPlu[nPluNo] = row;
					rows.Add(row);
					continue;
				}
				foreach (SlpField field in m_aFields)
				{
					if (field.m_bIsEdit && field.m_nId >= 0 && field.m_nId < record.Count)
						row[field.m_nId] = Convert.ToInt32(row[field.m_nId]) + Convert.ToInt32(record[field.m_nId]);
				}
			}
			return rows;
		}

		/// <summary>
		/// Sorts by orderField, smallest first, and adds the description after the PLU number.
		/// </summary>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			array_list.Sort(new ColumnComparer(orderField));

			ArrayList rows = new ArrayList();
			foreach (ArrayList record in array_list)
			{
				ArrayList row = new ArrayList();
				foreach (SlpField field in m_aFields)
				{
					object oValue = (field.m_nId >= 0 && field.m_nId < record.Count) ? record[field.m_nId] : "";
					row.Add(oValue ?? "");
					if (field.m_nId == m_nId_PluId)
						row.Add(GetPluDescription(oValue));
				}
				if (bFirstColumnIsCalColumn)
					row.Insert(0, " ");
				rows.Add(row);
			}
			return rows;
		}

		public override ArrayList GetDisplayProdReportFieldNames()
		{
			ArrayList names = new ArrayList();
			foreach (SlpField field in m_aFields)
			{
				names.Add(field.m_sName);
				if (field.m_nId == m_nId_PluId)
					names.Add(ResourceManage.GetString("Description"));
			}
			if (bFirstColumnIsCalColumn)
				names.Insert(0, "     ");
			return names;
		}

		/// <summary>
		/// "Total" in the first cell, the sums under the calculated fields.
		/// </summary>
		protected override void CalculateProdReportSummary(ArrayList data_list)
		{
			if (data_list.Count <= 0)
				return;

			int[] aCells = GetFieldCells();
			int nCells = ((ArrayList)data_list[0]).Count;
			ArrayList total = new ArrayList();
			for (int nCell = 0; nCell < nCells; nCell++)
				total.Add("");
			total[0] = ResourceManage.GetString("Total");

			for (int nField = 0; nField < m_aFields.Count; nField++)
			{
				if (!((SlpField)m_aFields[nField]).m_bIsEdit || aCells[nField] == 0)
					continue;
				int nSum = 0;
				foreach (ArrayList row in data_list)
					nSum += Convert.ToInt32(row[aCells[nField]]);
				total[aCells[nField]] = nSum;
			}
			data_list.Add(total);
		}

		protected override void FormatProdReportLines(ArrayList source_list)
		{
			int[] aCells = GetFieldCells();
			foreach (ArrayList row in source_list)
			{
				for (int nField = 0; nField < m_aFields.Count; nField++)
				{
					SlpField field = (SlpField)m_aFields[nField];
					object oValue = row[aCells[nField]];
					if (field.m_nDecPtDigits <= 0 || oValue == null || oValue is string)
						continue;
					int nValue = Convert.ToInt32(oValue);
					row[aCells[nField]] = nValue < 0 ? "-" + field.FormatValue(-nValue) : field.FormatValue(nValue);
				}
			}
		}

		/// <summary>
		/// The display cell of each field: the leading blank cell and the description after the
		/// PLU number move the later fields right.
		/// </summary>
		private int[] GetFieldCells()
		{
			int[] aCells = new int[m_aFields.Count];
			int nCell = bFirstColumnIsCalColumn ? 1 : 0;
			for (int nField = 0; nField < m_aFields.Count; nField++)
			{
				aCells[nField] = nCell++;
				if (((SlpField)m_aFields[nField]).m_nId == m_nId_PluId)
					nCell++;
			}
			return aCells;
		}

		private string GetPluDescription(object oPluNo)
		{
			int nPluNo;
			try
			{
				nPluNo = Convert.ToInt32(oPluNo);
			}
			catch (FormatException)
			{
				return ResourceManage.GetString("<PLU Not On File>");
			}
			PluSummary plu = slpClient.GetPluSummary(nPluNo);
			return plu != null ? plu.m_sDescLine : ResourceManage.GetString("<PLU Not On File>");
		}

		/// <summary>
		/// Orders records by the number in one column.
		/// </summary>
		private class ColumnComparer : IComparer
		{
			private int m_nCol;

			public ColumnComparer(int nCol)
			{
				m_nCol = nCol;
			}

			public int Compare(object x, object y)
			{
				decimal decX = ToNumber((ArrayList)x);
				decimal decY = ToNumber((ArrayList)y);
				return decX.CompareTo(decY);
			}

			private decimal ToNumber(ArrayList record)
			{
				if (m_nCol < 0 || m_nCol >= record.Count || record[m_nCol] == null)
					return 0;
				decimal decValue;
				return decimal.TryParse(record[m_nCol].ToString(), out decValue) ? decValue : 0;
			}
		}
	}
}
