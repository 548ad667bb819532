/*
 * Adds a profit percentage column to a PLU sales report. The field-name list gets one extra column
 * name at the end. Each display row that the base class builds gets the profit text for the raw
 * record at the same index, so both lists must stay in the same order and have the same length.
 */
using System;
using System.Collections;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Total sales report displaying profit.
	/// </summary>
	public class ProfitTotal : PluGenerator
	{
		/// <summary>
		/// Header name of the profit column, which is always appended after the base class's
		/// fields.
		/// </summary>
		private const string COL_PROFIT = "PROFIT";

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="slp_client"></param>
		public ProfitTotal(SlpClient slp_client) : base(slp_client)
		{
		}

		/// <summary>
		/// Get display fields in display order.
		/// </summary>
		/// <returns></returns>
		public override ArrayList GetDisplayFieldNames()
		{
			ArrayList display_fields = base.GetDisplayFieldNames();
			display_fields.Add(COL_PROFIT);
			return display_fields;
		}

		/// <summary>
		/// Get display records in display order.
		/// </summary>
		/// <param name="array_list"></param>
		/// <returns></returns>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			string profit_text;
			ArrayList all_records = new ArrayList();
			ArrayList each_record = new ArrayList();
			ArrayList each_display_record = new ArrayList();
			ArrayList display_records = base.GetDisplayRecords(array_list);

			for (int i = 0; i < array_list.Count; i++)
			{
				each_record = (ArrayList)array_list[i];
				// Profit is (standard unit price - cost) / cost, formatted with "p". For example,
				// unit price 150 and cost 100 give 50 / 100.0 = 0.5, shown as "50.00 %" or
				// similar, depending on the current culture.
				profit_text = GetProfit((int)each_record[(int)SlpRptDBColId.PLU_UP_STD_ID], (int)each_record[(int)SlpRptDBColId.PLU_COST_ID]);
                each_display_record = (ArrayList)display_records[i];
				each_display_record.Add(profit_text);
				all_records.Add(each_display_record);
			}
			return all_records;
		}

		private string GetProfit(int unit_price, int cost)
		{
			string profit_text;
			// A zero cost gets fixed text so that the division never runs with a zero divisor.
			if (cost == 0)
			{
				profit_text = "0.00%";
			}
			else
			{
				profit_text = ((unit_price - cost) / Convert.ToDouble(cost)).ToString("p");
			}

			return profit_text;
		}

		/// <summary>
		/// Returns the last column index of the first row, or 0 for a null list. An empty, non-null
		/// list makes the index access throw.
		/// </summary>
		private int GetProfitColIndex(ArrayList array_list)
		{
			int index = 0;
			if (array_list != null)
			{
				index = ((ArrayList)array_list[0]).Count - 1;
			}
			return index;
		}
	}
}
