using System;
using System.Collections;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for BatchProd.
	/// </summary>
	public class BatchProd : BaseGenerator
	{
		/// <summary>
		/// Item totals read the batch production field setup.
		/// </summary>
		public BatchProd(SlpClient slp_client)
			: base(slp_client)
		{
			InitReportFileds((ArrayList)SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aBatchProdFields.m_aFields);
		}

		/// <summary>
		/// Field 1 is left out so rows combine by item and not by date.
		/// </summary>
		protected override void InitReportFileds(ArrayList aReportFileds)
		{
			try
			{
				m_aFields = new ArrayList();
				foreach (SlpField slp_field in aReportFileds)
				{
					if (slp_field.m_nId != 1 && slp_field.m_bIsPrint)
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
		/// Get the total list
		/// </summary>
		/// <param name="array_list"></param>
		/// <returns></returns>
		protected override ArrayList GetTotalRecords(ArrayList array_list)
		{
			int pluId = -1;
			int i = 0;
			int nValue = 0;

			ArrayList total_list = new ArrayList();

			// The records come in stored order, as Batch Daily needs them; sorted by item id, the
			// records of an item are neighbours and combine into one row.
			array_list.Sort(new ArrayComparerByNumeric(3));

			foreach (ArrayList theRecord in array_list)
			{
				if (Convert.ToInt32(theRecord[3]) != pluId)
				{
					pluId = Convert.ToInt32(theRecord[3]);
					total_list.Add(theRecord);
					i++;
				}
				else
				{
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
					aRecord.Add(theRecord[theField.m_nId]);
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
