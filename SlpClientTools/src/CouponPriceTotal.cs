using System;
using System.Collections;
using Microsoft.Win32;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Coupon report : combined by same price total
	/// </summary>
	public class CouponPriceTotal : BaseGenerator
	{
		/// <summary>
		/// Column index into each display record that GetDisplayRecords sorts by before scale names
		/// are filled in.
		/// </summary>
		public int orderField;

		/// <summary>
		/// Scale status entries searched by GetScaleName to swap a scale id for its name; an id
		/// with no match keeps its number.
		/// </summary>
		public ArrayList scaleList = new ArrayList();

		public CouponPriceTotal(SlpClient slp_client)
			: base(slp_client)
		{
			//init report field(because coupon report need combine "department and plu" field) 
			InitReportFileds((ArrayList)SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aCouponPriceFields.m_aFields);
		}

		/// <summary>
		/// Fields 1 and 3 are left out so records combine on price alone; only printable fields are
		/// kept, in comparer order.
		/// </summary>
		protected override void InitReportFileds(ArrayList aReportFileds)
		{
			try
			{
				m_aFields = new ArrayList();
				foreach (SlpField slp_field in aReportFileds)
				{
					if (slp_field.m_nId != 1 &&
						slp_field.m_nId != 3 &&
						slp_field.m_bIsPrint)
					{
						m_aFields.Add(slp_field);
					}
				}

				// Column order follows this sort, and the display, summary and format steps all
				// walk m_aFields in this order.
				ProdReportFieldComparer comparer = new ProdReportFieldComparer();
				m_aFields.Sort(comparer);

				//first columen is a edit column		
				if ((m_aFields.Count > 0) && ((SlpField)m_aFields[0]).m_bIsEdit)
				{
					bFirstColumnIsCalColumn = true;
				}
			}
			catch { }
		}

		/// <summary>
		/// The end date gets 23:59:59 so records from the whole last day fall inside the range.
		/// </summary>
		protected override void GetSourceList()
		{
			//get all record from "prdt_rcd_tbl"
			this.slpClient.GetSelectProdRecords(SlpProdTableId.TOTAL_BY_SAME_PRICE,
												null,
												this.StartDate.ToString("yyyy-MM-dd 0:00:00"),
												this.EndDate.ToString("yyyy-MM-dd 23:59:59"),
												out this.allList);
		}

		/// <summary>
		/// Get the total list
		/// </summary>
		/// <param name="array_list"></param>
		/// <returns></returns>
		protected override ArrayList GetTotalRecords(ArrayList array_list)
		{
			//init price
			int price = Int32.MinValue;

			// Summing goes through int, so each edit field must hold a boxed int or the cast
			// throws.
			int nValue = 0;

			// Records with the same price must be next to each other, because grouping below only
			// compares with the previous record.
			IComparer comparer = new ArrayComparerByNumeric(2);
			array_list.Sort(comparer);

			ArrayList total_list = new ArrayList();

			// The first record of each price becomes the total row and is changed in place, so the
			// source list's record also gets the sums.
			foreach (ArrayList theRecord in array_list)
			{
				// Price starts at Int32.MinValue so the first record always opens a group, even
				// when its price is zero.
				if ((int)theRecord[2] != price)
				{
					price = (int)theRecord[2];
					total_list.Add(theRecord);
				}
				else
				{
					ArrayList total_record = (ArrayList)total_list[total_list.Count - 1];

					// Only edit fields add up; the other fields keep the first record's values for
					// that price.
					foreach (SlpField theField in m_aFields)
					{
						if (theField.m_bIsEdit)
						{
							nValue = (int)total_record[theField.m_nId];
							nValue += (int)theRecord[theField.m_nId];
							total_record[theField.m_nId] = nValue;
						}
					}
				}
			}

			return total_list;
		}

		/// <summary>
		/// Field 2 is shown under the "Scale" heading, and the blank heading lines up with the
		/// blank first cell each record gets.
		/// </summary>
		public override ArrayList GetDisplayProdReportFieldNames()
		{
			ArrayList display_fields = new ArrayList();

			foreach (SlpField theField in m_aFields)
			{
				//the other filed is display in normal way
				if (theField.m_nId == 2)
				{
					display_fields.Add(ResourceManage.GetString("Scale"));
				}
				else
				{
					display_fields.Add(theField.m_sName);
				}
			}

			if (bFirstColumnIsCalColumn)
			{
				display_fields.Insert(0, "     ");
			}

			return display_fields;
		}

		/// <summary>
		/// Get the display list
		/// </summary>
		/// <param name="array_list"> total List </param>
		/// <returns></returns>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			// Sorting happens before the blank first cell is inserted, so orderField counts
			// columns of the record as fetched.
			IComparer comparer = new ArrayComparerByNumeric(orderField);
			array_list.Sort(comparer);

			ArrayList display_list = new ArrayList();

			//add list
			foreach (ArrayList theRecord in array_list)
			{
				ArrayList aRecord = new ArrayList();

				//the other filed is display in normal way
				foreach (SlpField theField in m_aFields)
				{
					aRecord.Add(theRecord[theField.m_nId]);
				}

				if (bFirstColumnIsCalColumn)
				{
					aRecord.Insert(0, " ");
				}

				display_list.Add(aRecord);
			}
			// Runs after the blank insert, so with a blank first column GetScaleName reads the
			// scale field's slot instead of slot 0.
			display_list = GetScaleName(display_list);

			return display_list;
		}

		/// <summary>
		/// instead scale id with its name
		/// </summary>
		/// <param name="data_list"></param>
		/// <returns></returns>
		private ArrayList GetScaleName(ArrayList data_list)
		{
			// With a blank first column, the scale id sits in the slot of field 2, if shown.
			int nSlot = 0;
			if (bFirstColumnIsCalColumn)
			{
				nSlot = -1;
				for (int n = 0; n < m_aFields.Count; n++)
				{
					if (((SlpField)m_aFields[n]).m_nId == 2)
					{
						nSlot = n + 1;
						break;
					}
				}
				if (nSlot < 0)
				{
					return data_list;
				}
			}

			foreach (ArrayList theRecord in data_list)
			{
				foreach (SlpScaleSts theScale in this.scaleList)
				{
					// Convert.ToInt32 throws on a slot that cannot be read as a number.
					if (theScale.m_nId == Convert.ToInt32(theRecord[nSlot]))
					{
						theRecord[nSlot] = theScale.m_sName;
						break;
					}
				}
			}

			return data_list;
		}

		/// <summary>
		/// add a total line in the end of list view
		/// </summary>
		/// <param name="data_list"></param>
		protected override void CalculateProdReportSummary(ArrayList data_list)
		{
			// With no rows, no total row is added.
			if (data_list.Count <= 0)
			{
				return;
			}

			// The summary skips slot 0, so the "Total" label fills that column and the row keeps
			// the same width as the data rows.
			ArrayList report_summary = CalculateReportSummary(data_list);

			ArrayList total_list = new ArrayList();
			//add total sign
			total_list.Add(ResourceManage.GetString("Total"));

			foreach (object o in report_summary)
			{
				total_list.Add(o);
			}

			//add tail list
			data_list.Add(total_list);
		}

		/// <summary>
		/// calculate summary record
		/// </summary>
		/// <param name="data_list"></param>
		/// <returns></returns>
		private ArrayList CalculateReportSummary(ArrayList data_list)
		{
			ArrayList size_total = new ArrayList();
			int Idx = 0;
			int nCol = 0;

			foreach (ArrayList aRecord in data_list)
			{
				nCol = 0;

				// i walks the record slots from 1 and nCol is always i - 1: with a blank first
				// column slot i shows field nCol, without one it shows field nCol + 1.
				for (int i = 1; i < aRecord.Count; i++)
				{
					// The first record decides the layout: edit columns start their sums and every
					// other column gets "".
					if (Idx == 0)
					{
						if (bFirstColumnIsCalColumn)
						{
							//is not display scale column and total id column
							if (((SlpField)m_aFields[nCol]).m_bIsEdit)
							{
								size_total.Add(Convert.ToInt32(aRecord[i]));
							}
							else
							{
								size_total.Add("");
							}
						}
						else
						{
							//is not display scale column and total id column
							if (((SlpField)m_aFields[nCol + 1]).m_bIsEdit)
							{
								size_total.Add(Convert.ToInt32(aRecord[i]));
							}
							else
							{
								size_total.Add("");
							}
						}
					}
					else
					{
						// Later records only add to slots that the first record marked as sums; i
						// - 1 maps back to the summary slot.
						if (bFirstColumnIsCalColumn)
						{
							//is not display scale column and total id column
							if (((SlpField)m_aFields[nCol]).m_bIsEdit)
							{
								size_total[i - 1] = Convert.ToInt32(size_total[i - 1]) + Convert.ToInt32(aRecord[i]);
							}
						}
						else
						{
							//is not display scale column and total id column
							if (((SlpField)m_aFields[nCol + 1]).m_bIsEdit)
							{
								size_total[i - 1] = Convert.ToInt32(size_total[i - 1]) + Convert.ToInt32(aRecord[i]);
							}
						}
					}

					nCol++;
				}

				Idx++;
			}

			return size_total;
		}

		/// <summary>
		/// Format the weight , price and unit price
		/// </summary>
		/// <param name="source_list"></param>
		protected override void FormatProdReportLines(ArrayList source_list)
		{
			// With no fields there is nothing to format, and every row is left as it is.
			if (m_aFields.Count == 0)
			{
				return;
			}

			string strValue;
			foreach (ArrayList aRecord in source_list)
			{
				int nID = 0;
				for (int i = 0; i < m_aFields.Count; i++)
				{
					SlpField aField = (SlpField)m_aFields[i];
					if (aField != null)
					{
						try
						{
							if (bFirstColumnIsCalColumn)
							{
								if (aField.m_nDecPtDigits > 0)
								{
									// A negative value is formatted from its absolute value and
									// then gets "-" put in front. For example -1250 becomes "-"
									// followed by FormatValue(1250).
									if (Convert.ToInt32(aRecord[nID + 1]) < 0)
									{
										int nTemp = Math.Abs(Convert.ToInt32(aRecord[nID + 1]));
										strValue = aField.FormatValue(nTemp);

										aRecord[nID + 1] = "-" + strValue;
									}
									else
									{
										strValue = aField.FormatValue(Convert.ToInt32(aRecord[nID + 1]));
										aRecord[nID + 1] = strValue;
									}

								}
							}
							else
							{
								if (aField.m_nDecPtDigits > 0)
								{
									if (Convert.ToInt32(aRecord[nID]) < 0)
									{
										int nTemp = Math.Abs(Convert.ToInt32(aRecord[nID]));
										strValue = aField.FormatValue(nTemp);

										aRecord[nID] = "-" + strValue;
									}
									else
									{
										strValue = aField.FormatValue(Convert.ToInt32(aRecord[nID]));
										aRecord[nID] = strValue;
									}
								}
							}
						}
						catch { }
					}
					// nID moves forward even for null fields so it keeps in step with the field
					// index.
					nID++;
				}
			}
		}
	}
}
