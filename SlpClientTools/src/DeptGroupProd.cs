/*
 * Builds a report with one row per department, or per department and group. GetProdReportData runs
 * the whole pipeline: it loads records and filters them by date, scale and scale group. It then
 * keeps PLUs whose department and group fall in the set ranges and appends both numbers to each
 * record. It folds the records into total rows, builds display rows, appends a totals row and
 * formats decimal fields. One field slot expands into a Dept column, plus a Group column when
 * bUseGroup is set, so the header, summary and formatting methods each step over that extra
 * column.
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
	public class DeptGroupProd: BaseGenerator
	{
		/// <summary>
		/// The totals and display code read the department and group appended by
		/// FilterPluByDeptGroup from these indexes, so each source record must hold 19 entries
		/// before that append.
		/// </summary>
		private const int COL_PLUPROD_DEPT = 19;
		private const int COL_PLUPROD_GROUP = 20;
		
		/// <summary>
		/// Also adds a Group column to headers, display rows, summary and formatting.
		/// </summary>
		public bool bUseGroup;
		public int nProdorSales; //0-生產和銷售，1-生產，2-銷售

		public DeptGroupProd(SlpClient slp_client): base(slp_client)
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
					// Scale and date-time fields are dropped because rows are merged across scales
					// and dates. The PLU id field stays, and its header becomes Dept (and Group).
					if (sf.m_nId != ProdReportGenerator.m_nId_ScaleId 
						&& sf.m_nId != ProdReportGenerator.m_nId_PluDateTime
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

			this.slpClient.GetSelectProdRecords(
				SlpProdTableId.PRODUCTION_CUSTOMER,
				null,
				StartDate.ToString("yyyy-MM-dd 0:00:00"),
				EndDate.ToString("yyyy-MM-dd 23:59:59"),
				out allList);
		}

		public override ArrayList GetProdReportData()
		{
			// Any exception along the way, including a failed PLU table read, makes this return
			// null.
			try
			{
				GetSourceList();

				allList = ReportUtil.GetDateRangeRecords(allList,
					StartDate,
					EndDate,
					m_nId_PluDateTime);

				// A ScaleId of -1 means no single-scale filter.
				if (ScaleId != -1)
				{
					allList = ReportUtil.GetIntRangeRecords(allList,
						ScaleId, ScaleId , this.scaleColId);
				}

				if (ScaleIdOfScaleGroup.Count > 0)
				{
					allList = ReportUtil.GetScaleGroupNoRangeRecords(allList,
						ScaleIdOfScaleGroup, this.scaleColId);
				}

				allList = FilterPluByDeptGroup(allList);//根據PLU的部門和分類範圍篩選數據

				// Group totals need both bUseGroup and a StartGroupNo other than -1; otherwise
				// rows are folded by department only.
				if (bUseGroup && StartGroupNo != -1)
				{
					allList = GetGroupTotalRecords(allList);
				}
				else
				{
					allList = GetDeptTotalRecords(allList);
				}

				allList = GetDisplayRecords(allList);

				//根據m_aFields來計算欄目的總和
				CalculateProdReportSummary(allList);
				// Runs after the summary, which reads cells with Convert.ToInt32 and needs
				// unformatted numbers; the totals row the summary appends is formatted here with
				// the rest.
				FormatProdReportLines(allList);

				return allList;
			}
			catch
			{
				return null;
			}

		}

		/// <summary>
		/// Uses the same per-mode rule as the daily report: mode 0 adds sales into the production
		/// entries, and mode 2 copies sales over them. Records are changed in place.
		/// </summary>
		private ArrayList GetProdOrSalesData(ArrayList array_list)
		{
			ArrayList alData=new ArrayList();
			foreach (ArrayList al in array_list)
			{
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
					al[m_nId_PluWeight] = al[m_nId_PluSaleWeight];
					al[m_nId_PluQty] = al[m_nId_PluSaleQty];
					al[m_nId_PluAmount] = al[m_nId_PluSaleAmount];
				}

				alData.Add(al);
			}
			return alData;
		}

		/// <summary>
		/// 由於數據中大部分類信息不準確所以無法參照daily統計那樣來產生顯示記錄
		/// </summary>
		/// <param name="array_list"></param>
		/// <returns></returns>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			ArrayList rec_list = new ArrayList();

			foreach (ArrayList data_rec in array_list)
			{
				ArrayList rec = new ArrayList();
				foreach (SlpField sf in m_aFields)
				{
					// The field with id 3 gives the department description, and also the group
					// description when bUseGroup is set, so it yields one or two cells. A failed
					// lookup or cast yields a blank in that cell.
					if (sf.m_nId == 3)
					{
						try
						{
							rec.Add(ReportUtil.GetDescByMsgNo(slpClient, SlpDataTableId.DEPT, (int)data_rec[COL_PLUPROD_DEPT]));
						}
						catch
						{
							rec.Add(" ");
						}

						if (bUseGroup)
						{
							try
							{
								rec.Add(ReportUtil.GetDescByMsgNo(slpClient, SlpDataTableId.GROUP, (int)data_rec[COL_PLUPROD_GROUP]));
							}
							catch
							{
								rec.Add(" ");
							}
						}

					}
					else
					{
						rec.Add(data_rec[sf.m_nId]);
					}
				}

				if (bFirstColumnIsCalColumn)
				{
					rec.Insert(0, " ");
				}
				rec_list.Add(rec);
			}

			return rec_list;
		}
		
		#region filter plu by dept_group

		private ArrayList FilterPluByDeptGroup(ArrayList array_list)
		{
			ArrayList rec_list = new ArrayList();
			ArrayList al_plu;

			// On a failed read this returns null. The next totals step then throws on Sort, so
			// GetProdReportData returns null.
			if (slpClient.GetAllRecords(SlpDataTableId.PLU, null, out al_plu) != SlpErrCode.ERR_OK)
			{
				return null;
			}

			foreach (ArrayList al in array_list)
			{
				// Each record scans the whole PLU table. A code match outside the ranges keeps
				// scanning, and records with no in-range match are dropped. The group range is
				// checked even when bUseGroup is false.
				foreach (ArrayList al_plu_rec in al_plu)
				{
					if ((int)al[m_nId_PluId] == (int)al_plu_rec[0]) //plu code
					{
						if ((int)al_plu_rec[71] >= StartDeptNo && (int)al_plu_rec[71] <= EndDeptNo
							&& (int)al_plu_rec[72] >= StartGroupNo && (int)al_plu_rec[72] <= EndGroupNo)
						{
							// Appended to the record itself, these land at COL_PLUPROD_DEPT and
							// COL_PLUPROD_GROUP only when the record had 19 entries.
							al.Add((int)al_plu_rec[71]);
							al.Add((int)al_plu_rec[72]);
							rec_list.Add(al);
							break;
						}
					}
				}
			}

			return rec_list;
		}
		
		#endregion

		private ArrayList GetDeptTotalRecords(ArrayList array_list)
		{
			ArrayList rec_list = new ArrayList();

			// The merge below joins only consecutive records, so the sort must make equal
			// departments adjacent; it reorders the caller's list. Example: departments 2, 1, 2
			// sort to 1, 2, 2 and give two rows.
			IComparer myComparer = new ArrayComparerByNumeric(COL_PLUPROD_DEPT);
			array_list.Sort(myComparer);

			// Starts at 0; the first record always opens a new row whatever its department.
			int nDept = 0;
			int nTemp = 0;

			array_list = GetProdOrSalesData(array_list);
			foreach (ArrayList data_rec in array_list)
			{
				if (rec_list.Count == 0 || (int)data_rec[COL_PLUPROD_DEPT] != nDept)
				{
					nDept = (int)data_rec[COL_PLUPROD_DEPT];
					
					rec_list.Add(data_rec);
					continue;
				}

				ArrayList last_rec = (ArrayList)rec_list[rec_list.Count -1]; 
				// Editable fields are added into the first record of each department, changed in
				// place; other cells keep that record's values.
				foreach (SlpField field in m_aFields)
				{
					if (field.m_bIsEdit == false)
					{
						continue;
					}

					nTemp = (int)last_rec[field.m_nId];
					nTemp +=(int)data_rec[field.m_nId];
					last_rec[field.m_nId] = nTemp;
				}
			}

			return rec_list;
		}

		private ArrayList GetGroupTotalRecords(ArrayList array_list)
		{
			ArrayList rec_list = new ArrayList();

			// Each department and group pair forms one consecutive run after sorting; a new row
			// opens when either value changes.
			IComparer myComparer = new Fields2Comparer(COL_PLUPROD_DEPT, COL_PLUPROD_GROUP);
			array_list.Sort(myComparer);

			int nDept = 0;
			int nGroup = 0;
			int nTemp = 0;

			array_list = GetProdOrSalesData(array_list);
			foreach (ArrayList data_rec in array_list)
			{
				if (rec_list.Count == 0 || (int)data_rec[COL_PLUPROD_DEPT] != nDept || (int)data_rec[COL_PLUPROD_GROUP] != nGroup)
				{
					nDept = (int)data_rec[COL_PLUPROD_DEPT];
					nGroup = (int)data_rec[COL_PLUPROD_GROUP];
					
					rec_list.Add(data_rec);
					continue;
				}

				ArrayList last_rec = (ArrayList)rec_list[rec_list.Count -1]; 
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

			return rec_list;
		}

		#region for Dept/Group report
		public override ArrayList GetDisplayProdReportFieldNames()
		{
			ArrayList col_name_list = new ArrayList();

			foreach (SlpField sf in m_aFields)
			{
				// This field becomes a Dept header and, with bUseGroup, also a Group header,
				// matching the extra cell in display rows.
				if (sf.m_nId == m_nId_PluId)
				{
					col_name_list.Add(ResourceManage.GetString("Dept"));
					if (bUseGroup)
					{
						col_name_list.Add(ResourceManage.GetString("Group"));
					}
				}
				else
				{
					col_name_list.Add(sf.m_sName);
				}
			}

			if (bFirstColumnIsCalColumn)
			{
				col_name_list.Insert(0, "     ");
			}

			return col_name_list;
		}

		protected override void CalculateProdReportSummary(ArrayList data_list)
		{
			if (data_list.Count <= 0)
			{
				return;
			}

			ArrayList al_max = new ArrayList();
			int nRecCount = 0;
			int nColCount = 0;

			//將所有的字段相加
			foreach (ArrayList data_rec in data_list)
			{
				nColCount = 0;

				// Column 0 is skipped because the totals row puts its label there. al_max[i - 1]
				// holds the running sum for column i: the first row fills it with ints for
				// editable fields and "" elsewhere, and later rows add to it.
				for (int i = 1; i < data_rec.Count; i++)
				{
					if (nRecCount == 0)
					{
						// With the blank first column, column i shows m_aFields[nColCount].
						// Without it, column i shows m_aFields[nColCount + 1], because field 0
						// fills the skipped column 0.
						if (bFirstColumnIsCalColumn)
						{
							if (((SlpField)m_aFields[nColCount]).m_bIsEdit)
							{
								al_max.Add(Convert.ToInt32(data_rec[i]));
							}
							else if (((SlpField)m_aFields[nColCount]).m_nId == m_nId_PluId)
							{
								al_max.Add("");
								if (bUseGroup)
								{
									al_max.Add("");
									// Skips the Group cell after Dept, since both come from one
									// field, keeping i and nColCount aligned.
									i = i + 1;
								}
							}
							else
							{
								al_max.Add("");
							}
						}
						else
						{
							// Example without the blank column, with bUseGroup and fields PLU,
							// Qty, Amount: cells are Dept, Group, Qty, Amount. At i = 1 the Group
							// cell gets "" and i moves to 2 for Qty, so rows with Qty 5 and 3
							// total 8.
							if (nColCount == 0 && ((SlpField)m_aFields[nColCount]).m_nId == m_nId_PluId && bUseGroup)
							{
								al_max.Add("");
								i = i + 1;
							}

							if (((SlpField)m_aFields[nColCount + 1]).m_bIsEdit)
							{
								al_max.Add(Convert.ToInt32(data_rec[i]));
							}
							else if (nColCount > 0 && ((SlpField)m_aFields[nColCount + 1]).m_nId == m_nId_PluId)
							{
								al_max.Add("");
								if (bUseGroup)
								{
									al_max.Add("");
									i = i + 1;
								}
							}
							else
							{
								al_max.Add("");
							}
						}
					}
					else
					{
						if (bFirstColumnIsCalColumn)
						{
							//已有數據，再相加
							if (((SlpField)m_aFields[nColCount]).m_bIsEdit)
							{
								al_max[i - 1] = Convert.ToInt32(al_max[i - 1]) + Convert.ToInt32(data_rec[i]);
							}
							else if (((SlpField)m_aFields[nColCount]).m_nId == m_nId_PluId && bUseGroup)
							{
								// Later rows skip the Group cell the same way so i keeps matching
								// al_max.
								i = i + 1;
							}
						}
						else
						{
							if (nColCount == 0 && ((SlpField)m_aFields[nColCount]).m_nId == m_nId_PluId && bUseGroup)
							{
								i = i + 1;
							}

							if (((SlpField)m_aFields[nColCount + 1]).m_bIsEdit)
							{
								al_max[i - 1] = Convert.ToInt32(al_max[i - 1]) + Convert.ToInt32(data_rec[i]);
							}
							else if (nColCount > 0 && ((SlpField)m_aFields[nColCount + 1]).m_nId == m_nId_PluId && bUseGroup)
							{
								i = i + 1;
							}
						}
					}

					nColCount = nColCount + 1;
				}

				nRecCount = nRecCount + 1;
			}

			//將各欄目的和存爲1行
			ArrayList total_rec = new ArrayList();
			// The label takes column 0, so the totals line up under the data columns.
			total_rec.Add(ResourceManage.GetString("Total"));
			foreach (Object o in al_max)
			{
				total_rec.Add(o);
			}

			data_list.Add(total_rec);
		}

		protected override void FormatProdReportLines(ArrayList source_list)
		{
			if (m_aFields.Count == 0)
			{
				return;
			}
			
			String strValue;
			foreach (ArrayList data_rec in source_list)
			{
				// count is the cell index for field j. It takes one extra step past the Group
				// cell, and with the blank first column each value sits at count + 1.
				int count = 0;
				for (int j = 0; j < m_aFields.Count; j++)
				{
					SlpField sf = (SlpField)m_aFields[j];
					if (sf != null)
					{
						try
						{
							//如果手動統計的話每一欄都需要加1
							if (bFirstColumnIsCalColumn)
							{
								// Only fields with decimal digits are rewritten through
								// FormatValue. A cell that fails to convert is left as it was.
								if (sf.m_nDecPtDigits > 0)
								{
									strValue = sf.FormatValue(Convert.ToInt32(data_rec[count + 1]));
									data_rec[count + 1] = strValue;
								}
								else if (((SlpField)m_aFields[j]).m_nId == m_nId_PluId)
								{
									//部門和分類是兩列，但是欄位只有1個
									if (bUseGroup)
									{
										count = count + 1;
									}
								}
							}
							else
							{
								if (((SlpField)m_aFields[j]).m_nId == m_nId_PluId)
								{
									if (bUseGroup)
									{
										//部門和分類是兩列，但是欄位只有1個
										count = count + 1;
									}
								}
								else if (sf.m_nDecPtDigits > 0)
								{
									strValue = sf.FormatValue(Convert.ToInt32(data_rec[count]));
									data_rec[count] = strValue;
								}
							}
						}
						catch
						{
						}
					}

					count = count + 1;
				}
			}
		}
		
		#endregion
	}	
}
