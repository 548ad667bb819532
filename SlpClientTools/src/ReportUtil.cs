/*
 * Static helpers shared by the report screens, working on table rows held as ArrayLists whose
 * columns are picked by index arguments or by the constants below. They work out week boundaries
 * from the configured start day and translate between description text and message numbers. They
 * filter rows by date, time, number, string or message-number range, fill combo boxes from a
 * table, and pick a font for ActiveReports controls by country setting. Several helpers load a
 * whole table through SlpClient.GetAllRecords on each call. The filters return new lists that hold
 * the same row objects, but the two date filters first sort the caller's list in place.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.Resource;
using AR = GrapeCity.ActiveReports;


namespace Teltavik.Slp.SlpClientTools
{
	public class ReportUtil
    {
        #region Constants 

        /// <summary>
        /// Column positions of the description text and the message number in message table rows.
        /// The PLU-region lookups and the first FillMsgComb use them.
        /// </summary>
        private const int COL_MSG_DESCRIPTION = 4;
        private const int COL_MSG_MESSAGE_NO = 0;
       
        # endregion

		/// <summary>
		/// To get start day of week.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime GetStartDayOfWeek(DateTime date)
		{
			// The configured start day is compared directly with DayOfWeek, so it is read on the 0
			// = Sunday scale.
			SlpGeneralSetup general = new SlpGeneralSetup();
			int setting = general.m_nStartDayOfWeek;
			int currentdw = (int)date.DayOfWeek;
			double diff = setting - currentdw;
			
			// A positive difference would move forward in time, so 7 is subtracted to land on the
			// most recent start day; the date itself is returned when it already is that day. With
			// setting 5 and a date on day 3, diff is 2, then -5, giving the day-5 date five days
			// earlier. With setting 1 and day 3, diff is -2.
			if (diff > 0)
			{
				diff = diff - 7;
			}

			DateTime startday = date.AddDays(diff);
			return startday;
		}

		/// <summary>
		/// To get end day of week.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static DateTime GetEndDayOfWeek(DateTime date)
		{
			SlpGeneralSetup general = new SlpGeneralSetup();
			int setting = general.m_nStartDayOfWeek;
			int settingEnd;
			// The week ends the day before the start day, wrapping SUNDAY to SATURDAY.
			if (setting == (int)SlpDayOfWeek.SUNDAY)
			{
				settingEnd = (int)SlpDayOfWeek.SATURDAY;
			}
			else
			{
				settingEnd = setting - 1;
			}
			
			int currentdw = (int)date.DayOfWeek;
			double diff = settingEnd - currentdw;

			// A negative difference would move backward, so it becomes 7 - |diff| to reach the
			// next end day. With settingEnd 0 and a date on day 3, diff is -3, then 4, giving the
			// day-0 date four days later.
			if (diff < 0)
			{
				diff = 7 - System.Math.Abs(diff);
			}

			DateTime endday = date.AddDays(diff);
			return endday;
        }

        #region General

        /// <summary>
        /// Loads the whole table and returns the number column of the first row whose decoded
        /// description equals desc_text, using exact, case-sensitive string equality. It returns -1
        /// when no row matches.
        /// </summary>
        public static int GetNoByDescText(SlpClient slp_client, SlpDataTableId table_id,string desc_text,int desc_col,int no_col) 
        {
            ArrayList aMsgAfterChange;
            slp_client.GetAllRecords(table_id,null,out aMsgAfterChange);
            int iMsgMgs = -1;
            
            foreach (ArrayList aEachMsg in aMsgAfterChange)
            {
                //replacing by old text
                if (SlpDescTextUtils.GetAsText(aEachMsg[desc_col].ToString()) == desc_text)
                {
                    iMsgMgs = (int)aEachMsg[no_col];
                    break;
                }
            }
            return iMsgMgs;
        }



        //Get text string of description
        public static string GetDescByNo(ArrayList aTableData, int msg_no ,int desc_col, int no_col)
        {
            try
            {
                foreach (ArrayList list in aTableData)
                {
                    if (msg_no == (int)list[no_col])
                    {
                        return SlpDescTextUtils.GetAsText(list[desc_col].ToString());
                    }
                }

                return msg_no.ToString();
            }
            catch
            {
                return "";                
            }

        }
        #endregion

        #region PLU

        /// <summary>
        /// Works on an already loaded message list with the fixed description and number columns.
        /// It returns -1 when no description matches.
        /// </summary>
        public static int GetMsgNoByDescText(ArrayList msg_list,string desc_text)
        {
            int iMsgMgs = -1;
            for (int i = 0; i < msg_list.Count; i++)
            {
                //replacing by old text
                if (SlpDescTextUtils.GetAsText(((ArrayList)msg_list[i])[COL_MSG_DESCRIPTION].ToString()) == desc_text)
                {
                    iMsgMgs = (int)((ArrayList)msg_list[i])[COL_MSG_MESSAGE_NO];
                    break;
                }
            }
            return iMsgMgs;
        }

        //Get message no by description
        public static int GetMsgNoByDescText(SlpClient slp_client, SlpDataTableId table_id, string desc_text)
        {
            ArrayList msg_list;
            slp_client.GetAllRecords(table_id, null, out msg_list);
            return GetMsgNoByDescText(msg_list, desc_text);
        }

        //Get text string of description
        public static string GetDescByMsgNo(SlpClient slp_client,SlpDataTableId table_id, int msg_no)
        {
            try
            {
                ArrayList aTableData;
                string strDesc = "";
                slp_client.GetAllRecords(table_id, null, out aTableData);
                foreach (ArrayList list in aTableData)
                {
                    if (msg_no == (int)list[COL_MSG_MESSAGE_NO])
                    {
                        strDesc = SlpDescTextUtils.GetAsText(list[COL_MSG_DESCRIPTION].ToString());
                        return strDesc;
                    }
                }
                
                return strDesc;
            }
            catch
            {
                return "";                
            }

        }
        #endregion

        #region Compare

        /// <summary>
        /// start date/end date
        /// </summary>
        /// <param name="source_list"></param>
        /// <param name="start_date"></param>
        /// <param name="end_date"></param>
        /// <param name="col_id"></param>
        /// <returns></returns>
		public static ArrayList GetDateRangeRecords(ArrayList source_list, DateTime start_date, DateTime end_date, int col_id)
		{
            // Sorting happens in place on the caller's list, so the result comes out in the
            // comparer's date order. Both bounds are inclusive and compared by calendar date only;
            // times of day are ignored.
            IComparer myComparer = new ArrayComparerByDate(col_id);
            source_list.Sort(myComparer);

			ArrayList result_list = new ArrayList();
			foreach (ArrayList each_list in source_list)
			{
                DateTime date = (DateTime)each_list[col_id];
                if (date.Date.CompareTo(start_date.Date) >= 0)
                {
                    if (date.Date.CompareTo(end_date.Date) <= 0)
                    {
                       	result_list.Add(each_list);
                    }
                }
			}
			return result_list;
		}

        /// <summary>
        /// start date/end date
        /// </summary>
        /// <param name="source_list"></param>
        /// <param name="start_date"></param>
        /// <param name="end_date"></param>
        /// <param name="col_id"></param>
        /// <returns></returns>
        public static ArrayList GetDateSpeRangeRecords(ArrayList source_list, DateTime start_date, DateTime end_date, int col_id)
        {
            // Sorts the caller's list in place by the date column, then skips any row whose column
            // 5 or column 6 equals NOT_CLEAR.
            IComparer myComparer = new ArrayComparerByDate(col_id);
            source_list.Sort(myComparer);

            ArrayList result_list = new ArrayList();
            foreach (ArrayList each_list in source_list)
            {

                if (Convert.ToInt32(each_list[6]) != Convert.ToInt32(SlpTransDataNeedClearMethod.NOT_CLEAR) && Convert.ToInt32(each_list[5]) != Convert.ToInt32(SlpTransDataNeedClearMethod.NOT_CLEAR))//所有数据都不是3
                {
                    DateTime date = (DateTime)each_list[col_id];

                    // The main window is half-open: the start date is included and the end date is
                    // excluded here. End-date rows are handled separately below.
                    if (date.Date.CompareTo(start_date.Date) >= 0)
                    {
                        if (date.Date.CompareTo(end_date.Date) < 0)
                        {
                            result_list.Add(each_list);
                        }
                    }

                    // A row dated the day before start_date is included only when its column 5 is
                    // COUNTER_CLEAR, so it counts toward the following day. For start 10 and end
                    // 12, a COUNTER_CLEAR row on the 9th is taken, rows on the 10th and 11th are
                    // taken, and a row on the 12th is taken only if it is not COUNTER_CLEAR.
                    if (date.Date.AddDays(1).CompareTo(start_date.Date)==0&&Convert.ToInt32(each_list[5]) == Convert.ToInt32(SlpTransDataNeedClearMethod.COUNTER_CLEAR))
                    {
                        result_list.Add(each_list);
                    }

                    if (date.Date.CompareTo(end_date.Date) == 0)
                    {

                        if (Convert.ToInt32(each_list[5]) != Convert.ToInt32(SlpTransDataNeedClearMethod.COUNTER_CLEAR))
                        {
                            result_list.Add(each_list);
                        }

                    }
                }
            }
            return result_list;
        }

        /// <summary>
        /// Time range
        /// start date/end date
        /// start time/end time
        /// </summary>
        /// <param name="source_list"></param>
        /// <param name="start_date"></param>
        /// <param name="end_date"></param>
        /// <param name="col_Startid"></param>
        /// <param name="col_Endid"></param>
        /// <returns></returns>
        public static ArrayList GetDateTimeRangeRecords(ArrayList source_list, DateTime start_date, DateTime end_date, int col_Startid, int col_Endid)
        {
            // Keeps a row when its start column is at or after start_date and its end column is at
            // or before end_date. Both bounds are inclusive and compared to the minute.
            ArrayList result_list = new ArrayList();
            foreach (ArrayList each_list in source_list)
            {
                if (DeelWithTheDateTime((DateTime)each_list[col_Startid], start_date)
                    && DeelWithTheDateTime(end_date, (DateTime)each_list[col_Endid]))
                {
                    result_list.Add(each_list);
                }
            }
            return result_list;
        }

        /// <summary>
        /// Time range
        /// start date/end date
        /// start time/end time
        /// </summary>
        /// <param name="source_list"></param>
        /// <param name="start_date"></param>
        /// <param name="end_date"></param>
        /// <param name="col_date_id"></param>
        /// <param name="col_time_id"></param>
        /// <returns></returns>
        public static ArrayList GetSplitDateTimeRangeRecords(ArrayList source_list, DateTime start_date, DateTime end_date, int col_date_id, int col_time_id)
        {
            ArrayList result_list = new ArrayList();
            foreach (ArrayList each_list in source_list)
            {
                //合并
                string strDateTime = each_list[col_date_id].ToString() + " " + each_list[col_time_id].ToString();
                DateTime dTime;
                try
                {
                    dTime = Convert.ToDateTime(strDateTime);
                }
                catch(Exception e)
                {
                    SlpClient.m_EventLog.LogException(e);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TABLE_DATA_INVALID,e.Message);
                    continue;
                }
                if (DeelWithTheDateTime(dTime, start_date)
                    && DeelWithTheDateTime(end_date, dTime))
                {
                    result_list.Add(each_list);
                }
            }
            return result_list;
        }

        /// <summary>
        /// Returns true when dTime1 is at or after dTime2, comparing date, then hour, then minute.
        /// Seconds and finer parts are ignored. For example, 10:30:59 against 10:30:00 gives true,
        /// and 10:29 against 10:30 gives false. Because equal minutes pass in both directions,
        /// callers get bounds that are inclusive to the minute.
        /// </summary>
        private static bool DeelWithTheDateTime(DateTime dTime1, DateTime dTime2)
        {
            bool bRes = false;
            if (dTime1.Date.CompareTo(dTime2.Date) > 0)//日期大于
            {
                return true;
            }
            else if (dTime1.Date.CompareTo(dTime2.Date) == 0)
            {
                //日期相同判断小时
                if (dTime1.Hour.CompareTo(dTime2.Hour) > 0)//小时大于
                {
                    return true;
                }
                else if (dTime1.Hour.CompareTo(dTime2.Hour) == 0)
                {
                    //小时相同判断分种
                    if (dTime1.Minute.CompareTo(dTime2.Minute) >= 0)//分种大于等于
                    {
                        return true;
                    }
                }
            }
            return bRes;
        }
        /// <summary>
        /// single column of integer
        /// </summary>
        /// <param name="array_list"></param>
        /// <param name="start_no"></param>
        /// <param name="end_no"></param>
        /// <param name="col_id"></param>
        /// <returns></returns>
		public static ArrayList GetIntRangeRecords(ArrayList array_list, int start_no, int end_no, int col_id) 
		{
			// Both bounds are inclusive. Convert.ToInt32 also accepts numeric strings, but a
			// non-numeric cell throws.
			ArrayList result_list = new ArrayList();
            int intVal;
			foreach (ArrayList each_list in array_list) 
			{
                intVal = Convert.ToInt32(each_list[col_id]);
                if (intVal >= start_no && intVal <= end_no)
                {
					result_list.Add(each_list);
				}
			}
			return result_list;
		}

		/// <summary>
        /// single column of integer
		/// </summary>
		/// <param name="array_list"></param>
		/// <param name="start_no"></param>
		/// <param name="end_no"></param>
		/// <param name="col_id"></param>
        /// <returns></returns>
        public static ArrayList GetIntRangeReceiptRecords(ArrayList array_list, int start_no, int end_no, int col_id, int Recipt_id)
        {
            // An empty input list is returned as the same instance rather than a new list.
            if (array_list.Count == 0)
                return array_list;
            ArrayList result_list = new ArrayList();

            ArrayList aReciptNo = new ArrayList();
            // First pass: for each number from start_no to end_no, collects the distinct receipt
            // numbers of rows whose col_id value equals that number. The whole list is scanned
            // once per number, and start_no > end_no collects nothing.
            for (int i = start_no; i <= end_no;i++ )
            {
                foreach (ArrayList each_list in array_list)
                {
                    if (Convert.ToInt32(each_list[col_id]) == i)
                    {
                        // When col_id is 14, a row contributes its receipt only if column 1 reads
                        // "1".
                        if (col_id == 14)
                        {
                            if (!aReciptNo.Contains(Convert.ToInt32(each_list[Recipt_id])) && each_list[1].ToString().Equals("1"))
                            {
                                aReciptNo.Add(Convert.ToInt32(each_list[Recipt_id]));
                            }
                        }
                        else
                        {
                            if (!aReciptNo.Contains(Convert.ToInt32(each_list[Recipt_id])))
                            {
                                aReciptNo.Add(Convert.ToInt32(each_list[Recipt_id]));
                            }
                        }
                    }            
                }
            }
            
            // Second pass: returns every row that shares a collected receipt number, grouped by
            // receipt in order of first collection. Rows whose own col_id value is outside the
            // range still appear when they share a receipt.
            foreach (int iReciptNo in aReciptNo)
            {
                foreach (ArrayList each_list in array_list)
                {
                    if (Convert.ToInt32(each_list[Recipt_id]) == iReciptNo)
                    {
                        result_list.Add(each_list);
                    }
                }
            }
     
            return result_list;
        }

        /// <summary>
        /// Output is grouped in the order of aScaleIdsOfGroup, whose items must be boxed ints. A
        /// repeated id adds the same rows again.
        /// </summary>
        public static ArrayList GetScaleGroupNoRangeRecords(ArrayList array_list, ArrayList aScaleIdsOfGroup, int col_id)
        {
            ArrayList array_list_result = new ArrayList();

            foreach (int iScaleId in aScaleIdsOfGroup)
            {
                foreach (ArrayList each_list in array_list)
                {
                    if (Convert.ToInt32(each_list[col_id]) == iScaleId)
                    {
                        array_list_result.Add(each_list);         
                    }
                }
            }
            return array_list_result;
        }

        /// <summary>
        /// single column of long
        /// </summary>
        /// <param name="array_list"></param>
        /// <param name="start_no"></param>
        /// <param name="end_no"></param>
        /// <param name="col_id"></param>
        /// <returns></returns>
		public static ArrayList GetLonRangeRecords(ArrayList array_list, long start_no, long end_no, int col_id) 
		{
			// Long version of the inclusive range filter. A cell that cannot convert to Int64
			// throws.
			ArrayList result_list = new ArrayList();
			long longVal;
			foreach (ArrayList each_list in array_list) 
			{
                longVal = Convert.ToInt64(each_list[col_id]);
                if (longVal >= start_no && longVal <= end_no)
                {
					result_list.Add(each_list);
				}
			}
			return result_list;
		}

        /// <summary>
        /// single column of Integer List
        /// </summary>
        /// <param name="array_list"></param>
        /// <param name="array_listCondition"></param>
        /// <param name="col_id"></param>
        /// <returns></returns>
        public static ArrayList GetIntListRangeRecords(ArrayList array_list, ArrayList array_listCondition, int col_id)
        {
            // An empty condition list gives an empty result, not every row.
            ArrayList result_list = new ArrayList();
            int iCountCondit = array_listCondition.Count;
            if (iCountCondit == 0)
            {
                return result_list;
            }

            long longVal;
            foreach (ArrayList each_list in array_list)
            {
                longVal = Convert.ToInt64(each_list[col_id]);

                for (int i = 0; i < iCountCondit; i++)   
                {
                    // The break adds each row at most once, even when the condition list repeats a
                    // value.
                    if (longVal == Convert.ToInt32(array_listCondition[i]))
                    {
                        result_list.Add(each_list);
                        break;
                    }

                }

            }
            return result_list;
        }
        
        /// <summary>
        /// flag to identify, in report,number of string shoud be fixes to like '0000123'
        /// </summary>
        /// <param name="array_list"></param>
        /// <param name="start_no"></param>
        /// <param name="end_no"></param>
        /// <param name="col_id"></param>
        /// <returns></returns>
		public static ArrayList GetStrRangeRecords(ArrayList array_list, string start_no, string end_no, int col_id) 
		{
			// Values beginning with "0" are parsed as Int64 and written back, which strips leading
			// zeros. For example, "0000150" becomes "150" and then falls between "100" and "200".
			// A non-numeric value that begins with "0" throws.
			ArrayList result_list = new ArrayList();
			string strVal;
			foreach (ArrayList each_list in array_list) 
			{
                strVal = Convert.ToString(each_list[col_id]);                
                if (strVal.StartsWith("0"))
                {
                    strVal = Convert.ToInt64(strVal).ToString();
                }

                // Bounds are compared with string ordering and are inclusive.
                if (strVal.CompareTo(start_no) >= 0 && strVal.CompareTo(end_no) <= 0)
                {
					result_list.Add(each_list);
				}
			}
			return result_list;
        }

        /// <summary>
        /// select records whose plu message no is in the range
        /// </summary>
        /// <param name="slpClient"></param>
        /// <param name="source_list"></param>
        /// <param name="rpt_plu_col"></param>
        /// <param name="plu_msg_col"></param>
        /// <param name="start_msg_no"></param>
        /// <param name="end_msg_no"></param>
        /// <returns></returns>
        public static ArrayList GetMsgNoRangeRecords(SlpClient slpClient, ArrayList source_list, int rpt_plu_col, int plu_msg_col, int start_msg_no, int end_msg_no)
        {
            // Returns null, not an empty list, when the PLU table cannot be read.
            ArrayList result_list = new ArrayList();
            ArrayList plu_list = new ArrayList();
        
            //Get plu table
            if (slpClient.GetAllRecords(SlpDataTableId.PLU_TABLE, null, out plu_list) != SlpErrCode.ERR_NO_ERROR)
			{
				return null;
			}

            //value of message no
            int source_list_plu; 

            //table of plu ,
            foreach (ArrayList source_list_eachday in source_list)
            {           
                source_list_plu = (int)source_list_eachday[rpt_plu_col];
               
                // Column 0 of a PLU row holds its PLU number. A source row is kept once, at the
                // first PLU row with the same number whose message number lies inclusively between
                // start_msg_no and end_msg_no.
                foreach (ArrayList plu_each in plu_list)
                {
                    if ((int)plu_each[0] == source_list_plu 
                        && (int)plu_each[plu_msg_col] >= start_msg_no//plu_message_no >= message no start
                        && (int)plu_each[plu_msg_col] <= end_msg_no)//plu_message_no <= message no end
                    {                      
                        result_list.Add(source_list_eachday);
                        break;                   
                    }
                }
            }
            return result_list;
        }

        /// <summary>
        /// select records by string contains by PGM rile 
        /// </summary>
        /// <param name="source_list"></param>
        /// <param name="str"></param>
        /// <param name="col_id"></param>
        /// <returns></returns>
        public static ArrayList GetStrContainsRecords(ArrayList source_list, string str, int col_id)
        {
            // String.Contains is an ordinal, case-sensitive match, so an empty str keeps every
            // row.
            ArrayList result_list = new ArrayList();
            foreach (ArrayList each_list in source_list)
            {
                if (each_list[col_id].ToString().Contains(str))
                {
                    result_list.Add(each_list);
                }
            }
            return result_list;           
        }
        #endregion

        #region comboBox Fill
        /// <summary>
        /// fill combobox for condition
        /// </summary>
        /// <param name="slpClient"></param>
        /// <param name="combo"></param>
        /// <param name="tableId"></param>
        /// <param name="bIncludeAll"></param>
        /// <returns></returns>
        public static ArrayList FillMsgComb(SlpClient slpClient,ComboBoxEx combo,SlpDataTableId tableId,bool bIncludeAll)            
        {
            // Loads the table, sorts it numerically by column 0, and fills the combo box with
            // decoded descriptions in that order. Combo index i matches row i of the returned
            // list, or row i - 1 when "All" is added first. On a read error it logs, shows the
            // error and returns null without touching the combo box. The first item is selected
            // whenever one exists.
            SlpErrCode nResult = SlpErrCode.NONE;
            string str;
            ArrayList aRecordInfo ;
            nResult = slpClient.GetAllRecords(tableId, null, out aRecordInfo);

            IComparer myComparer = new ArrayComparerByNumeric(0);
            aRecordInfo.Sort(myComparer);
            if (nResult != SlpErrCode.ERR_NO_ERROR)
            {
                SlpClient.m_EventLog.LogMessage(nResult);
                ClientUtils.ShowErrorMessage(nResult);
                return null;
            }
            //get message released data
            combo.Items.Clear();
            if (bIncludeAll)
            {
                combo.Items.Add(ResourceManage.GetString("All"));            
            }
            foreach (ArrayList item in aRecordInfo)
            {
                str = SlpDescTextUtils.GetAsText(item[COL_MSG_DESCRIPTION].ToString());
                combo.Items.Add(str);
            }
            if (combo.Items.Count >= 1)
            {
                combo.SelectedIndex = 0;
            }

            return aRecordInfo;

        }

        /// <summary>
        /// Same as the overload above, except that the caller picks the text column and the rows
        /// keep table order without sorting.
        /// </summary>
        public static ArrayList FillMsgComb(SlpClient slpClient, ComboBoxEx combo, SlpDataTableId tableId, int col_id, bool bIncludeAll)
        {
            SlpErrCode nResult = SlpErrCode.NONE;
            string str;
            ArrayList aRecordInfo;
            nResult = slpClient.GetAllRecords(tableId, null, out aRecordInfo);
            if (nResult != SlpErrCode.ERR_NO_ERROR)
            {
                SlpClient.m_EventLog.LogMessage(nResult);
                ClientUtils.ShowErrorMessage(nResult);
                return null;
            }
            //get message released data
            combo.Items.Clear();
            if (bIncludeAll)
            {
                combo.Items.Add(ResourceManage.GetString("All"));
            }
            foreach (ArrayList item in aRecordInfo)
            {
                str = SlpDescTextUtils.GetAsText(item[col_id].ToString());
                combo.Items.Add(str);
            }
            if (combo.Items.Count >= 1)
            {
                combo.SelectedIndex = 0;
            }

            return aRecordInfo;

        }
        #endregion

        #region Font for active report

        /// <summary>
        /// Replaces the font of Label, TextBox and ReportInfo controls with one from GetFont,
        /// keeping their size and style. Other control types are left unchanged.
        /// </summary>
        public static void SetActiveReportCtrlFont(AR.SectionReportModel.ARControl ctrl)
		{
			if (ctrl is AR.SectionReportModel.Label)
			{
				AR.SectionReportModel.Label label = (AR.SectionReportModel.Label)ctrl;
				label.Font = (AR.Document.Drawing.Font)GetFont(label.Font.Size, label.Font.Style);
			}
			else if (ctrl is AR.SectionReportModel.TextBox)
			{
				AR.SectionReportModel.TextBox text = (AR.SectionReportModel.TextBox)ctrl;
				text.Font = (AR.Document.Drawing.Font)GetFont(text.Font.Size, text.Font.Style);
			}
			else if (ctrl is AR.SectionReportModel.ReportInfo)
			{
				AR.SectionReportModel.ReportInfo info = (AR.SectionReportModel.ReportInfo)ctrl;
				info.Font = (AR.Document.Drawing.Font)GetFont(info.Font.Size, info.Font.Style);
			}
        }
        /// <summary>
        /// Chooses a font family from the general settings. Traditional Chinese or Japan country
        /// versions, or customer code "CHINESE" in any letter case, get MingLiU_HKSCS-ExtB. Qatar
        /// gets SlpFont.GetTahomaXp. Everything else gets Tahoma. The checks run in that order, so
        /// the customer code outranks the Qatar setting.
        /// </summary>
        public static Font GetFont(float fSize, FontStyle fontStyle)
        {
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.CHINESE_TRADITIONAL
                  || SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.JAPAN 
                  || SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CHINESE")
            {
                return new Font("MingLiU_HKSCS-ExtB", fSize ,fontStyle);
            }
            else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.QATAR)
            {
                return  SlpFont.GetTahomaXp(fSize, fontStyle);
            }
            else
            {
                return new Font("Tahoma", fSize, fontStyle);
            }
        }
        #endregion



    }
}
