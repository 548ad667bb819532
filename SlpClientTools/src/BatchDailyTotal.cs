/*
 * Builds a batch production report with one row per calendar day. It fetches batch records for the
 * date range, then merges records that share a day by adding up their edit fields.
 * GetDisplayRecords then lays out each day row in the configured field order, with the date
 * shortened.
 */
using System;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for BatchDailyTotal.
	/// </summary>
	public class BatchDailyTotal : BaseGenerator
	{
		public BatchDailyTotal(SlpClient slp_client)
			: base(slp_client)
		{
			InitReportFileds((ArrayList)SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aBatchProdFields.m_aFields);
		}

		protected override void InitReportFileds(ArrayList aReportFileds)
		{
			try
			{
				m_aFields = new ArrayList();
				foreach (SlpField slp_field in aReportFileds)
				{
					// Field 3, the column GetSourceList sets as pluColId, is left out because a
					// day row merges records of different items. Only printed fields are kept.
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
					// When this is set, GetDisplayRecords puts a blank first column in each row.
					bFirstColumnIsCalColumn = true;
				}
			}
			catch { }
		}

		protected override void GetSourceList()
		{
			scaleColId = 2;
			pluColId = 3;
			// The time parts stretch the range to whole days, from midnight on StartDate to
			// 23:59:59 on EndDate.
			this.slpClient.GetSelectProdRecords(SlpProdTableId.BATCH_PROD_DB,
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
			// The 1900 seed date makes the first record open a new row.
			DateTime preDateData = Convert.ToDateTime("1900-01-01");
			int nValue = 0;

			ArrayList total_list = new ArrayList();

			foreach (ArrayList theRecord in array_list)
			{
				//if time if not same,then insert current time
				DateTime detDate = (DateTime)preDateData.Date;
				DateTime newDate = Convert.ToDateTime(theRecord[1]);
				// Only neighbouring records are merged, and this method does not sort, so records
				// of one day must arrive together. Example: 3 Mar 10:00 qty 2, 3 Mar 15:00 qty 5
				// and 4 Mar qty 1 give two rows, 7 and 1.
				if (DateTime.Compare(detDate, newDate.Date) != 0)
				{
					preDateData = (DateTime)theRecord[1];
					total_list.Add(theRecord);
				}
				else
				{
					// The day's first record is itself the total row, so its edit fields are
					// changed in place and must hold boxed ints.
					ArrayList total_record = (ArrayList)total_list[total_list.Count - 1];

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
		/// Get the display list
		/// </summary>
		/// <param name="array_list"> total List </param>
		/// <returns></returns>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			ArrayList display_list = new ArrayList();

			//add list
			foreach (ArrayList theRecord in array_list)
			{
				ArrayList aRecord = new ArrayList();

				//the other filed is display in normal way
				foreach (SlpField theField in m_aFields)
				{
					if (theField.m_nId == 1)
					{
						// Column 1 holds a timestamp, and only its date part is shown.
						aRecord.Add(((DateTime)DateTime.Parse(theRecord[1].ToString())).ToShortDateString());
					}
					else
					{
						aRecord.Add(theRecord[theField.m_nId]);
					}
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
