/*
 * Builds a report with one row per calendar day from production records. The constructor picks the
 * printed report fields, and GetSourceList loads records for the date range. GetTotalRecords picks
 * production or sales figures and folds them into daily rows. GetDisplayRecords lays each row out
 * in field order. nProdorSales must be set before totals are built, because GetProdOrSalesData
 * reads it and rewrites the weight, quantity and amount entries of each record in place.
 */
using System;
using System.Collections;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
	public class DailyTotal : BaseGenerator
	{
		/// <summary>
		/// Any value other than 0, 1 or 2 passes every record through unchanged.
		/// </summary>
		public int nProdorSales; //0-生產和銷售，1-生產，2-銷售
		
		public DailyTotal(SlpClient slp_client): base(slp_client)
		{
			InitReportFileds(theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields);
		}

		protected override void InitReportFileds(ArrayList aReportFileds)
		{
			try
			{
				m_aFields = new ArrayList();

				foreach (SlpField sf in aReportFileds)
				{
					// Scale and PLU fields are left out because GetTotalRecords merges each day's
					// records across all scales and PLUs.
					if (sf.m_nId != ProdReportGenerator.m_nId_ScaleId 
						&& sf.m_nId != ProdReportGenerator.m_nId_PluId
						&& sf.m_bIsPrint)
					{
						m_aFields.Add(sf);
					}
				}
				
				IComparer myComparer = new ProdReportFieldComparer();
				m_aFields.Sort(myComparer);

				if (m_aFields.Count > 0)
				{
					if (((SlpField)m_aFields[0]).m_bIsEdit)
					{
						//如果第一個欄位是可編輯欄位，那麼就要把第一欄留作空行
						bFirstColumnIsCalColumn = true;
					}
				}
			}
			catch
			{
			}
		}

		protected override void GetSourceList()
		{
			scaleColId = m_nId_ScaleId;
			pluColId = m_nId_PluId;

			// Queries from the start of StartDate to the last second of EndDate, filling allList.
			this.slpClient.GetSelectProdRecords(
				SlpProdTableId.PRODUCTION_CUSTOMER,
				null,
				StartDate.ToString("yyyy-MM-dd 0:00:00"),
				EndDate.ToString("yyyy-MM-dd 23:59:59"),
				out allList);
		}

		private ArrayList GetProdOrSalesData(ArrayList array_list)
		{
			ArrayList alData=new ArrayList();
			foreach (ArrayList al in array_list)
			{
				// Example for mode 0: weight 100 and sale weight 40 become weight 140, while the
				// sale entries keep their values.
				if(nProdorSales == 0)
				{
					al[m_nId_PluWeight] = Convert.ToInt32(al[m_nId_PluWeight]) + Convert.ToInt32(al[m_nId_PluSaleWeight]);
					al[m_nId_PluQty] = Convert.ToInt32(al[m_nId_PluQty]) + Convert.ToInt32(al[m_nId_PluSaleQty]);
					al[m_nId_PluAmount] = Convert.ToInt32(al[m_nId_PluAmount]) + Convert.ToInt32(al[m_nId_PluSaleAmount]);
				}
				else if(nProdorSales == 1)
				{
					//生產数据的3列的值全为0时，不进行统计
					if( Convert.ToInt32(al[m_nId_PluWeight]) == 0 &&
						Convert.ToInt32(al[m_nId_PluQty]) == 0 &&
						Convert.ToInt32(al[m_nId_PluAmount]) == 0)
					{
						continue;
					}
				}
				else if(nProdorSales == 2)//銷售
				{
					//销售数据在包含销售的3列的值全为0时，不进行统计
					if( Convert.ToInt32(al[m_nId_PluSaleWeight]) == 0 &&
						Convert.ToInt32(al[m_nId_PluSaleQty]) == 0 &&
						Convert.ToInt32(al[m_nId_PluSaleAmount]) == 0)
					{
						continue;
					}
					// Sales values overwrite the production entries, so later steps read sales
					// through the same indexes.
					al[m_nId_PluWeight] = al[m_nId_PluSaleWeight];
					al[m_nId_PluQty] = al[m_nId_PluSaleQty];
					al[m_nId_PluAmount] = al[m_nId_PluSaleAmount];
				}

				alData.Add(al);
			}
			return alData;
		}

		protected override ArrayList GetTotalRecords(ArrayList array_list)
		{
			DateTime dtDate = Convert.ToDateTime("1900-01-01");
			int nTemp = 0 ;
			ArrayList rec_list = new ArrayList();
			
			array_list = GetProdOrSalesData(array_list);
			// Only consecutive records with the same date are merged, so input must be ordered by
			// date. For example, qty 2 at 10:00 and qty 3 at 15:00 on one day, then qty 1 the next
			// day, give two rows with 5 and 1.
			foreach (ArrayList data_rec in array_list)
			{
				//System.DateTime.Compare：
				//小於零    t1 小於 t2。 
				//零        t1 等於 t2。 
				//大於零    t1 大於 t2。
				if (System.DateTime.Compare(dtDate.Date, Convert.ToDateTime(data_rec[m_nId_PluDateTime]).Date) != 0)
				{
					dtDate = (DateTime)data_rec[m_nId_PluDateTime];
					rec_list.Add(data_rec);
					continue;
				}
				else
				{
					//該日的所有數據相加
					ArrayList last_rec = (ArrayList)rec_list[rec_list.Count -1]; 
					// Editable fields are added into the day's first record, changed in place;
					// other fields keep that first record's values.
					foreach (SlpField field in m_aFields)
					{
						if (field.m_bIsEdit == false)
						{
							continue;
						}
						nTemp = (int)last_rec[field.m_nId];
						nTemp += (int)data_rec[field.m_nId];
						last_rec[field.m_nId] = nTemp;
					}
				}
			}

			return rec_list;
		}

		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			ArrayList rec_list = new ArrayList();

			foreach (ArrayList data_rec in array_list)
			{
				ArrayList rec = new ArrayList();
				foreach (SlpField sf in m_aFields)
				{
					// The date field shows only the date in the culture's short format; other
					// fields are copied as stored.
					if(sf.m_nId==m_nId_PluDateTime)//日期欄位只顯示日期部分
					{
						DateTime Temptime=System.DateTime.Parse(data_rec[m_nId_PluDateTime].ToString());
						rec.Add(Temptime.ToShortDateString());
					}
					else
					{
					rec.Add(data_rec[sf.m_nId]);
					}
				}

				if (bFirstColumnIsCalColumn)
				{
					// When the first field is editable, a blank cell goes first and every value
					// moves one column right.
					rec.Insert(0, " ");
				}
				rec_list.Add(rec);	
			}

			return rec_list;
		}
	}
}
