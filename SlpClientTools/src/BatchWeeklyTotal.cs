using System;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for BatchWeeklyTotal.
	/// </summary>
	public class BatchWeeklyTotal : BaseGenerator
	{
		public BatchWeeklyTotal(SlpClient slp_client)
			: base(slp_client)
		{
			InitReportFileds((ArrayList)SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aBatchProdFields.m_aFields);
		}

		/// <summary>
		/// Field 3 is left out so rows combine by week and not by item.
		/// </summary>
		protected override void InitReportFileds(ArrayList aReportFileds)
		{
			try
			{
				m_aFields = new ArrayList();
				foreach (SlpField slp_field in aReportFileds)
				{
					if (slp_field.m_nId != 3 && slp_field.m_bIsPrint)
					{
						m_aFields.Add(slp_field);
					}
				}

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

		protected override void GetSourceList()
		{
			scaleColId = 2;
			pluColId = 3;
			this.slpClient.GetSelectProdRecords(SlpProdTableId.BATCH_PROD_DB,
												null,
												this.StartDate.ToString("yyyy-MM-dd 0:00:00"),
												this.EndDate.ToString("yyyy-MM-dd 23:59:59"),
												out this.allList);
		}

		/// <summary>
		/// Create an empty record with one slot per batch field
		/// </summary>
		private ArrayList GetDisplayList()
		{
			ArrayList groupData = new ArrayList();

			// One slot is made for each field in the setup, not only for the printed ones.
			for (int i = 0; i < ((ArrayList)SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aBatchProdFields.m_aFields).Count; i++)
			{
				groupData.Add(null);
			}

			return groupData;
		}

		/// <summary>
		/// Get the total list
		/// </summary>
		/// <param name="array_list"></param>
		/// <returns></returns>
		protected override ArrayList GetTotalRecords(ArrayList array_list)
		{
			ArrayList total_list = new ArrayList();

			// The range is widened to whole weeks. For example a Wednesday start moves back to its
			// week's start day.
			DateTime start_date = ReportUtil.GetStartDayOfWeek(StartDate).Date;
			DateTime end_date = ReportUtil.GetEndDayOfWeek(EndDate).Date;

			DateTime cur_date = start_date.AddDays(6).Date;

			int nValue = 0;

			// Each pass covers start_date through start_date+6, and weeks with no records add no
			// row.
			while (DateTime.Compare(cur_date, end_date) <= 0)
			{
				DateTime temp_date;
				//FirstInWeek: first total record
				int nFirstInWeek = 0;
				int nID = 0;

				string dateRange = start_date.ToShortDateString() + " - " + cur_date.ToShortDateString();

				// All records are scanned again for each week, so the order of the records does
				// not matter here.
				foreach (ArrayList theRecord in array_list)
				{
					temp_date = Convert.ToDateTime(theRecord[1]).Date;
					if (DateTime.Compare(start_date, temp_date) <= 0
						&& DateTime.Compare(temp_date, cur_date) <= 0)
					{
						//first record
						if (nFirstInWeek == 0)
						{
							//init field array
							ArrayList cur_record = GetDisplayList();
							// Every mapped setup field goes into its compact slot, and field 1 is
							// replaced by the week's date range text.
							foreach (SlpField theField in ((ArrayList)SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aBatchProdFields.m_aFields))
							{
								nID = GetConvertRecordFieldId(theField);
								if (nID == 0 && theField.m_nId != 1)
									continue;
								if (theField.m_nId == 1)
								{
									cur_record[nID] = dateRange;
								}
								else
								{
									cur_record[nID] = theRecord[theField.m_nId];
								}
							}

							total_list.Add(cur_record);

							nFirstInWeek++;
						}
						else
						{
							ArrayList total_record = (ArrayList)total_list[total_list.Count - 1];

							foreach (SlpField theField in m_aFields)
							{
								if (theField.m_bIsEdit)
								{
									nID = GetConvertRecordFieldId(theField);
									nValue = (int)total_record[nID];
									nValue += (int)theRecord[theField.m_nId];
									total_record[nID] = nValue;
								}
							}
						}
					}
				}

				start_date = start_date.AddDays(7).Date;
				cur_date = cur_date.AddDays(7).Date;
			}

			return total_list;
		}

		/// <summary>
		/// Maps field ids to slots in the weekly record: 1 goes to 0, 4 to 1, 5 to 2, 6 to 3, and 3
		/// to 4. Any other id maps to slot 0.
		/// </summary>
		private int GetConvertRecordFieldId(SlpField slpFiled)
		{
			int id = 0;
			if (slpFiled.m_nId == 1)
			{
				id = 0;
			}
			if (slpFiled.m_nId == 4)
			{
				id = 1;
			}
			if (slpFiled.m_nId == 5)
			{
				id = 2;
			}
			if (slpFiled.m_nId == 6)
			{
				id = 3;
			}
			if (slpFiled.m_nId == 3)
			{
				id = 4;
			}

			return id;
		}


		/// <summary>
		/// Get the display list
		/// </summary>
		/// <param name="array_list"> total List </param>
		/// <returns></returns>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			ArrayList display_list = new ArrayList();

			int nID = 0;

			//add list
			foreach (ArrayList theRecord in array_list)
			{
				ArrayList aRecord = new ArrayList();

				//the other filed is display in normal way
				foreach (SlpField theField in m_aFields)
				{
					// Reads through the same slot mapping used when the weekly rows were built.
					nID = GetConvertRecordFieldId(theField);
					aRecord.Add(theRecord[nID]);
				}

				if (bFirstColumnIsCalColumn)
				{
					//first field is add to display list
					aRecord.Insert(0, " ");
				}

				display_list.Add(aRecord);
			}

			return display_list;
		}

	}
}
