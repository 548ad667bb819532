/*
 * Produces one void-weighing total row per operator for a date range, followed by a "Total" row.
 * The constructor loads the operator table and builds the field list from the operator void setup.
 * The InitReportFileds override here drops the product and pack-time fields and any unprinted
 * field, then sorts the rest. Records go through the same fetch, merge-per-operator,
 * display-mapping and decimal-formatting stages as the production total.
 * CalculateProdReportSummary then appends column sums for the editable fields.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpDbServer;

namespace Teltavik.Slp.SlpClientTools
{
	public class OperatorVoidTotal :BaseGenerator
	{ 		
		private ArrayList m_aOpTableData;
		private int operatorNo = -1;
		//constructors
		public OperatorVoidTotal(SlpClient slp_client, int operator_no):base(slp_client)
		{
			slp_client.GetAllRecords(SlpDataTableId.OPERATOR, null, out m_aOpTableData);
			this.operatorNo = operator_no;
			InitReportFileds(SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aOperatorVoidTotalFields.m_aFields);
		}
		
		/// <summary>
		/// Exceptions are swallowed, so m_aFields may be left partly filled, and
		/// bFirstColumnIsCalColumn is only ever set here, never cleared.
		/// </summary>
		protected override void InitReportFileds(ArrayList aReportFileds)
		{
			try
			{
				m_aFields = new ArrayList();
				foreach(SlpField tmpField in aReportFileds)
				{
					// A field is kept only when it is printable and is neither PRODUCT_NO nor
					// PACK_TIME.
					if(tmpField.m_nId != (int)SlpConfProd1RecordFields.PRODUCT_NO &&
						tmpField.m_nId != (int)SlpConfProd1RecordFields.PACK_TIME &&
						tmpField.m_bIsPrint == true)
					{
						m_aFields.Add(tmpField);
					}
				}
				IComparer comparer = new ProdReportFieldComparer();
				m_aFields.Sort(comparer);
				// The leading blank column is enabled only when the first field, after sorting, is
				// an editable (summed) field.
				if(m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
				{
					bFirstColumnIsCalColumn = true;
				}
			}
			catch
			{
			}
		}
		protected override void  GetSourceList()
		{
			this.scaleColId = m_nId_ScaleId;
			// The void weighing table is read over whole days, from midnight of StartDate to
			// 23:59:59 of EndDate.
			slpClient.GetSelectProdRecords(SlpProdTableId.VOID_WEIGHING,null,StartDate.ToString("yyyy-MM-dd 0:00:00"),
				EndDate.ToString("yyyy-MM-dd 23:59:59"),out allList);
			// -1 keeps every operator; any other value filters to rows whose OP_NO lies in a range
			// whose two bounds are both that number.
			if (operatorNo != -1)
			{
				allList = ReportUtil.GetIntRangeRecords(allList,operatorNo,operatorNo,(int)SlpConfProd1RecordFields.OP_NO);
			}
		}

		protected override System.Collections.ArrayList GetTotalRecords(System.Collections.ArrayList array_list)
		{
			int current_OperatorNumber = int.MinValue;
			int currentFieldValue = 0;
			
			IComparer comparer = new ArrayComparerByNumeric((int)SlpConfProd1RecordFields.OP_NO);
			array_list.Sort(comparer);		
			
			ArrayList dataList = new ArrayList();
			
			foreach(ArrayList row in array_list)
			{
				// This relies on the sort by OP_NO: the first row of each operator becomes the
				// accumulator, and it is changed in place as later rows with the same number add
				// their editable fields into it.
				if((int)row[(int)SlpConfProd1RecordFields.OP_NO] != current_OperatorNumber)
				{
					current_OperatorNumber = (int)row[(int)SlpConfProd1RecordFields.OP_NO];
					dataList.Add(row);
				}
				else
				{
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
			return dataList;
		}
		protected override System.Collections.ArrayList GetDisplayRecords(System.Collections.ArrayList array_list)
		{
			ArrayList tmpList = new ArrayList();
			
			foreach(ArrayList row in array_list)
			{
				ArrayList newRow = new ArrayList();
				foreach(SlpField ReportField in m_aFields)
				{
					// The operator number is replaced by the operator's name from the table loaded
					// in the constructor.
					if(ReportField.m_nId == (int)SlpConfProd1RecordFields.OP_NO)
					{
						newRow.Add(ReportUtil.GetDescByNo(m_aOpTableData,(int)row[(int)SlpConfProd1RecordFields.OP_NO], 
							(int)SlpTablesFields.OPERATOR_NAME, 0));
					}
					else
					{
						newRow.Add(row[ReportField.m_nId]);
					}
				}
				if(bFirstColumnIsCalColumn)
					newRow.Insert(0,"");
				tmpList.Add(newRow);
			}
			return tmpList;		
		}
		protected override void CalculateProdReportSummary(System.Collections.ArrayList data_list)
		{
			// An empty list gets no "Total" row.
			if(data_list.Count <= 0)
				return;
			
			ArrayList tmpList = new ArrayList();
			
			ArrayList rowValue = CalculateVatReportSummary(data_list);
			
			ArrayList beRowValue = new ArrayList();
			// The label takes column 0, which is the blank cell when a leading column exists and
			// otherwise the first field's column, so the total row is as wide as the data rows.
			beRowValue.Add(ResourceManage.GetString("Total"));
			foreach(Object VatValue in rowValue)
			{
				beRowValue.Add(VatValue);
			}
			
			data_list.Add(beRowValue);
		}
		/// <summary>
		/// Column k of a row matches field k-1 when the blank leading column exists, and field k
		/// when it does not; j tracks that field index. The result holds one entry per column from
		/// 1 onward. For example, with fields OP_NO, A (editable) and B (editable) and rows ("Ann",
		/// 5, 3) and ("Bob", 2, 1), the result is (7, 4).
		/// </summary>
		private ArrayList CalculateVatReportSummary(ArrayList data_list)
		{
			ArrayList returnValue = new ArrayList();
			int i = 0;
			int j = 0;
			foreach(ArrayList row in data_list)
			{
				j = 0;
				// Column 0 is skipped because it is either the blank leading cell or the first
				// field, which CalculateProdReportSummary covers with the "Total" label.
				for(int k = 1; k < row.Count; k++)
				{
					// The first row sets each entry to an int for editable fields and to "" for
					// every other field; later rows only add to the int entries.
					if(i == 0)	//first row
					{
						if(bFirstColumnIsCalColumn)
						{
							if(((SlpField)m_aFields[j]).m_bIsEdit)
							{
								returnValue.Add(System.Convert.ToInt32(row[k]));
							}
							else if(((SlpField)m_aFields[j]).m_nId == (int)SlpConfProd1RecordFields.OP_NO)
							{
								returnValue.Add("");
							}
							else
							{
								returnValue.Add("");
							}
						}
						else
						{
							// Without the leading column the field index is j+1, so m_aFields must
							// hold at least as many fields as the row has columns.
							if(((SlpField)m_aFields[j+1]).m_bIsEdit)
							{
								returnValue.Add(System.Convert.ToInt32(row[k]));
							}
							else if(j > 0 && ((SlpField)m_aFields[j+1]).m_nId == (int)SlpConfProd1RecordFields.OP_NO)
							{
								returnValue.Add("");
							}
							else
							{
								returnValue.Add("");
							}
						}
					}
					else
					{
						if(bFirstColumnIsCalColumn)
						{
							if(((SlpField)m_aFields[j]).m_bIsEdit)
								returnValue[k-1] = System.Convert.ToInt32(returnValue[k-1]) + System.Convert.ToInt32(row[k]);
						}
						else
						{
							if(((SlpField)m_aFields[j+1]).m_bIsEdit)
								returnValue[k-1] = System.Convert.ToInt32(returnValue[k-1]) + System.Convert.ToInt32(row[k]);						
						}
					}
					j++;
				}
				i++;				
			}
			return returnValue;
		}
		/// <summary>
		/// This does the same decimal formatting as in the production total: i is the column
		/// offset, shifted by one when the blank leading column exists, negative values are
		/// formatted by magnitude with a "-" prefix, and a cell that fails conversion is skipped.
		/// </summary>
		protected  override void FormatProdReportLines(System.Collections.ArrayList source_list)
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
						try
						{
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
							else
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
