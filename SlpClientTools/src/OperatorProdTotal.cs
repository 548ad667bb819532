/*
 * Produces one production total row per operator from the weighing records in a date range. The
 * constructor loads the operator table for name lookups and takes its report fields from the
 * operator production setup. The overrides then run through the source, total, display and format
 * stages: fetch and optionally filter by operator, merge rows per operator, map fields to columns
 * with the operator number replaced by a name, and format fields that have decimal places.
 */
using System;
using System.Collections;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpDbServer;

namespace Teltavik.Slp.SlpClientTools
{
	public class OperatorProdTotal: BaseGenerator
	{
		private ArrayList m_aOpTableData;
		private const int NUMFIELDS = 20;
		private int operatorNo = -1;
		//constructors
		public OperatorProdTotal(SlpClient slp_client, int operator_no):base(slp_client)
		{
			// The operator table is loaded once here, so GetDisplayRecords can turn operator
			// numbers into names without further queries.
			slp_client.GetAllRecords(SlpDataTableId.OPERATOR, null, out m_aOpTableData);
			this.operatorNo = operator_no;
			InitReportFileds(SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aOperatorProdFields.m_aFields);
		}

		protected override void GetSourceList()
		{
			this.scaleColId = m_nId_ScaleId;
			// The time strings stretch the range to whole days, from midnight of StartDate to
			// 23:59:59 of EndDate.
			slpClient.GetSelectProdRecords(SlpProdTableId.WEIGHING,null,StartDate.ToString("yyyy-MM-dd 0:00:00"),
				EndDate.ToString("yyyy-MM-dd 23:59:59"),out allList);
			// -1 means all operators; any other value keeps only rows whose OP_NO lies in a range
			// whose two bounds are both that operator number.
			if (operatorNo != -1)
			{
				allList = ReportUtil.GetIntRangeRecords(allList,operatorNo,operatorNo,(int)SlpConfProd1RecordFields.OP_NO);
			}
		}
	
		protected override System.Collections.ArrayList GetTotalRecords(System.Collections.ArrayList array_list)
		{
			int current_OperatorNumber = int.MinValue;
			int AccumulatedTotal = 0;
			int currentFieldValue = 0;
			
			IComparer comparer = new ArrayComparerByNumeric((int)SlpConfProd1RecordFields.OP_NO);
			// Sorting by OP_NO first is required, because grouping below only compares each row
			// with the previous one.
			array_list.Sort(comparer);
		
			ArrayList dataList = new ArrayList();
			foreach(ArrayList row in array_list)
			{
				// The int.MinValue start makes the first row open a group. For example, with
				// sorted rows (op 3, qty 2), (op 3, qty 5) and (op 7, qty 1), the result is (op 3,
				// qty 7) and (op 7, qty 1).
				if((int)row[(int)SlpConfProd1RecordFields.OP_NO] != current_OperatorNumber)
				{
					current_OperatorNumber = (int)row[(int)SlpConfProd1RecordFields.OP_NO];
					dataList.Add(row);
					AccumulatedTotal ++;
				}
				else
				{
					// The accumulator is the group's first source row itself, so that row is
					// changed in place, and only fields marked m_bIsEdit are summed; these fields
					// must hold boxed ints.
					ArrayList accumulatedRow = (ArrayList)dataList[dataList.Count-1];
					
					foreach(SlpField datafield in m_aFields)
					{
						if(datafield.m_bIsEdit)
						{
							currentFieldValue = (int)accumulatedRow[datafield.m_nId];
							currentFieldValue += (int)row[datafield.m_nId];
							accumulatedRow[datafield.m_nId] = currentFieldValue;
						}
					}
				}
			}
			return dataList;;
		}
		protected override System.Collections.ArrayList GetDisplayRecords(System.Collections.ArrayList array_list)
		{
			ArrayList tmpList = new ArrayList();
			
			foreach(ArrayList row in array_list)
			{
				ArrayList newRow = new ArrayList();
				foreach(SlpField ReportField in m_aFields)
				{
					if(ReportField.m_nId == (int)SlpConfProd1RecordFields.OP_NO)
					{
						// The operator column shows the name looked up in the operator table
						// instead of the number.
						newRow.Add(ReportUtil.GetDescByNo(m_aOpTableData,(int)row[(int)SlpConfProd1RecordFields.OP_NO], 
							(int)SlpTablesFields.OPERATOR_NAME, 0));
					}
					else
					{
						newRow.Add(row[ReportField.m_nId]);
					}
				}
				// The blank first cell shifts every field column one place to the right, and
				// FormatProdReportLines allows for this with its +1 offset.
				if(bFirstColumnIsCalColumn)
					newRow.Insert(0,"");
				tmpList.Add(newRow);
			}
			
			return tmpList;
		}
		protected override void FormatProdReportLines(System.Collections.ArrayList source_list)
		{
			if(m_aFields.Count == 0)
				return;
			string StrValue;
			foreach(ArrayList row in source_list)
			{
				int i = 0;
				for(int j = 0; j < m_aFields.Count; j++)
				{
					SlpField field = (SlpField)m_aFields[j];
					if(field != null)
					{
						// Only fields with decimal digits are reformatted, and a cell that fails
						// conversion is left unchanged. A negative value such as -1250 is
						// formatted as 1250 and then prefixed with "-".
						try
						{
							// add the pre-calculation column if we have it
							if(bFirstColumnIsCalColumn)
							{
								if( field.m_nDecPtDigits > 0 )
								{
									if ((Convert.ToInt32(row[i+1])) < 0)
									{
										int iAbs = Math.Abs(Convert.ToInt32(row[i+1]));
										StrValue = field.FormatValue(iAbs);
										row[i+1] = "-" + StrValue;
									}
									else
									{
										StrValue = field.FormatValue(Convert.ToInt32(row[i+1]));
										row[i+1] = StrValue;
									}
									
								}
							}
							else // no pre-calc column - normal
							{
								if( field.m_nDecPtDigits > 0 )
								{
									if ((Convert.ToInt32(row[i])) < 0)
									{
										int iAbs = Math.Abs(Convert.ToInt32(row[i]));
										StrValue = field.FormatValue(iAbs);
										row[i] = "-" + StrValue;
									}
									else
									{
										StrValue = field.FormatValue(Convert.ToInt32(row[i]));
										row[i] = StrValue;
									}
								}
							}
						}
						catch
						{
						}
					}
					i++;
				}
			}
		}
	}
}
