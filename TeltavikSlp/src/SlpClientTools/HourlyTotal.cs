using System;
using System.Collections;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Hourly report: one row for each hour of each day in the range, summing the calculated
	/// fields of every production record made in that hour.
	/// </summary>
	public class HourlyTotal : BaseGenerator
	{
		/// <summary>
		/// 0 production and sales added together, 1 production only (records with no production
		/// are left out), 2 sales only (records with no sales are left out, the sales values
		/// take the production columns).
		/// </summary>
		public int nProdorSales = 0;

		public HourlyTotal(SlpClient slp_client) : base(slp_client)
		{
			InitReportFileds(theApp.theSetup.m_SlpSetupProdReport.m_aHourlyProdFields.m_aFields);
		}

		protected override void GetSourceList()
		{
			scaleColId = m_nId_ScaleId;
			pluColId = m_nId_PluId;
			dateColId = m_nId_PluDateTime;
			GetRecordsOfDays(SlpProdTableId.PRODUCTION_CUSTOMER);
		}

		/// <summary>
		/// Sorts the records by time and merges those of the same hour. The first record of an
		/// hour carries the sums; a plain column whose value differs within the hour is blanked,
		/// since one value cannot stand for the hour.
		/// </summary>
		protected override ArrayList GetTotalRecords(ArrayList array_list)
		{
			ArrayList records = GetProdOrSalesData(array_list);
			records.Sort(new HourComparer());

			ArrayList rows = new ArrayList();
			DateTime dtHour = DateTime.MinValue;
			foreach (ArrayList record in records)
			{
				DateTime dtRecordHour = GetHour(record);
				if (rows.Count == 0 || dtRecordHour != dtHour)
				{
					dtHour = dtRecordHour;
					ArrayList row = new ArrayList(record);
					row[m_nId_PluDateTime] = dtHour;
					rows.Add(row);
					continue;
				}

				ArrayList last = (ArrayList)rows[rows.Count - 1];
				foreach (SlpField field in m_aFields)
				{
					if (field.m_nId == m_nId_PluDateTime || field.m_nId < 0 || field.m_nId >= record.Count)
						continue;
					if (field.m_bIsEdit)
						last[field.m_nId] = Convert.ToInt32(last[field.m_nId]) + Convert.ToInt32(record[field.m_nId]);
					else if (!object.Equals(last[field.m_nId], record[field.m_nId]))
						last[field.m_nId] = "";
				}
			}
			return rows;
		}

		/// <summary>
		/// As the base, with the date column showing the day and the hour.
		/// </summary>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			ArrayList rows = base.GetDisplayRecords(array_list);
			int nFirstCell = bFirstColumnIsCalColumn ? 1 : 0;
			for (int nField = 0; nField < m_aFields.Count; nField++)
			{
				if (((SlpField)m_aFields[nField]).m_nId != m_nId_PluDateTime)
					continue;
				foreach (ArrayList row in rows)
				{
					if (row[nField + nFirstCell] is DateTime)
						row[nField + nFirstCell] = ((DateTime)row[nField + nFirstCell]).ToString("g");
				}
			}
			return rows;
		}

		private ArrayList GetProdOrSalesData(ArrayList array_list)
		{
			ArrayList result = new ArrayList();
			foreach (ArrayList record in array_list)
			{
				if (record.Count <= m_nId_PluSaleAmount)
					continue;
				if (nProdorSales == 0)
				{
					record[m_nId_PluWeight] = Convert.ToInt32(record[m_nId_PluWeight]) + Convert.ToInt32(record[m_nId_PluSaleWeight]);
					record[m_nId_PluQty] = Convert.ToInt32(record[m_nId_PluQty]) + Convert.ToInt32(record[m_nId_PluSaleQty]);
					record[m_nId_PluAmount] = Convert.ToInt32(record[m_nId_PluAmount]) + Convert.ToInt32(record[m_nId_PluSaleAmount]);
				}
				else if (nProdorSales == 1)
				{
					if (Convert.ToInt32(record[m_nId_PluWeight]) == 0
						&& Convert.ToInt32(record[m_nId_PluQty]) == 0
						&& Convert.ToInt32(record[m_nId_PluAmount]) == 0)
						continue;
				}
				else if (nProdorSales == 2)
				{
					if (Convert.ToInt32(record[m_nId_PluSaleWeight]) == 0
						&& Convert.ToInt32(record[m_nId_PluSaleQty]) == 0
						&& Convert.ToInt32(record[m_nId_PluSaleAmount]) == 0)
						continue;
					record[m_nId_PluWeight] = record[m_nId_PluSaleWeight];
					record[m_nId_PluQty] = record[m_nId_PluSaleQty];
					record[m_nId_PluAmount] = record[m_nId_PluSaleAmount];
				}
				result.Add(record);
			}
			return result;
		}

		/// <summary>
		/// The start of the hour a record was made in.
		/// </summary>
		private static DateTime GetHour(ArrayList record)
		{
			DateTime dt = Convert.ToDateTime(record[m_nId_PluDateTime]);
			return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
		}

		/// <summary>
		/// Orders records by the time they were made.
		/// </summary>
		private class HourComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return DateTime.Compare(
					Convert.ToDateTime(((ArrayList)x)[m_nId_PluDateTime]),
					Convert.ToDateTime(((ArrayList)y)[m_nId_PluDateTime]));
			}
		}
	}
}
