/*
 * Builds a weekly report from the PLU production table. GetSourceList fetches records for the date
 * range, GetTotalRecords picks production or sales figures according to nProdorSales and folds
 * them into one row per week that has data, and GetDisplayRecords reorders each row into the
 * printed field order. Rows built during totalling use the COL_ layout, where the date goes to 0,
 * ids 4 to 18 shift down by three to 1 to 15, and PLU and scale move to 16 and 17.
 * GetConvertRecordFieldId maps each field id to its column. InitReportFileds, called from the
 * constructor, sets m_aFields and bFirstColumnIsCalColumn, and both totalling and display depend
 * on them.
 */
using System;
using System.Collections;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    public class WeeklyTotal : BaseGenerator
    {
        /// <summary>
        /// Cell positions in the weekly rows built by GetTotalRecords.
        /// </summary>
        private const int COL_DATE = 0;     //缺省列号
        private const int COL_QUANTITY = 1;
        private const int COL_WEIGHT = 2;
        private const int COL_PRICE = 3;
        private const int COL_TARGETWEIGHT = 4;
        private const int COL_UPPERWEIGHT = 5;
        private const int COL_T1WEIGHT = 6;
        private const int COL_T2WEIGHT = 7;
        private const int COL_WARNINGWEIGHT = 8;
        private const int COL_QUANTITYBETT1ANDT2 = 9;
        private const int COL_RATIOBETT1ANDT2 = 10;
        private const int COL_AVERAGEWEIGHT = 11;
        private const int COL_STANDARDDEVIATION = 12;
        private const int COL_QUANTITYSALES = 13;
        private const int COL_WEIGHTSALES = 14;
        private const int COL_PRICESALES = 15;
        private const int COL_PLU = 16;
        private const int COL_SCALE = 17;

        /// <summary>
        /// Cell positions in the raw records fetched from the PLU production table.
        /// </summary>
        private const int FIELD_DATE_TIME = 1;
        private const int FIELD_SCALE = 2;
        private const int FIELD_PLU = 3;
        private const int FIELD_QUANTITY = 4;
        private const int FIELD_WEIGHT = 5;
        private const int FIELD_PRICE = 6;
        private const int FIELD_TARGETWEIGHT = 7;
        private const int FIELD_UPPERWEIGHT = 8;
        private const int FIELD_T1WEIGHT = 9;
        private const int FIELD_T2WEIGHT = 10;
        private const int FIELD_WARNINGWEIGHT = 11;
        private const int FIELD_QUANTITYBETT1ANDT2 = 12;
        private const int FIELD_RATIOBETT1ANDT2 = 13;
        private const int FIELD_AVERAGEWEIGHT = 14;
        private const int FIELD_STANDARDDEVIATION = 15;
        private const int FIELD_QUANTITYSALES = 16;
        private const int FIELD_WEIGHTSALES = 17;
        private const int FIELD_PRICESALES = 18;

        /// <summary>
        /// Mode read by GetProdOrSalesData, which handles 0, 1 and 2. Any other value lets every
        /// record through unchanged.
        /// </summary>
        public int nProdorSales;

        public WeeklyTotal(SlpClient slp_client)
             : base(slp_client)
        {
            // Uses the PLU production field list, the same list that GetDisplayList sizes rows
            // from.
            InitReportFileds(theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields);  
        }

        protected override void InitReportFileds(ArrayList aReportFileds)
        {
            try
            {
                m_aFields = new ArrayList();
                foreach (SlpField field in aReportFileds)
                {
                    //  Remove scale and PLU fields.
                    if (field.m_nId != FIELD_SCALE && field.m_nId != FIELD_PLU &&
                        field.m_bIsPrint)
                    {
                        m_aFields.Add(field);
                    }
                }
                IComparer myComparer = new ProdReportFieldComparer();
                m_aFields.Sort(myComparer);
                // An editable first column marks rows as getting a leading blank cell in
                // GetDisplayRecords.
                if (m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
                {
                    bFirstColumnIsCalColumn = true;
                }
            }
            catch
            { }
        }

        protected override void GetSourceList()
        {
            scaleColId = FIELD_SCALE;
            pluColId = FIELD_PLU;

            // The range covers whole days, from 0:00:00 on StartDate to 23:59:59 on EndDate, and
            // the result lands in allList.
            slpClient.GetSelectProdRecords(SlpProdTableId.PLU_PROD_TABLE_ID,null,
                                        StartDate.ToString("yyyy-MM-dd 0:00:00"), EndDate.ToString("yyyy-MM-dd 23:59:59"),
                                        out allList);

        }

        private ArrayList GetDisplayList()
        {
            ArrayList disList = new ArrayList();
            // One null slot per configured field. Indexing with a COL_ value needs that value to
            // be below this count, or the assignment throws.
            int nCount = theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields.Count;
            for (int i = 0; i < nCount; i++)
            {
                disList.Add(null);
            }
            return disList;
        }

        /// <summary>
        /// 取生产或销售数据
        /// </summary>
        /// <param name="array_list"></param>
        /// <returns></returns>
        private ArrayList GetProdOrSalesData(ArrayList array_list)
        {
            // Records are changed in place, and skipped records are left out of the returned list.
            ArrayList newList = new ArrayList();
            foreach (ArrayList singleRecord in array_list)
            {
                //生产
                if (nProdorSales == 0)
                {
                    // Mode 0 adds the sales quantity, weight and price onto the production ones,
                    // e.g. quantity 3 plus sales quantity 2 gives 5.
                    singleRecord[FIELD_QUANTITY] = Convert.ToInt32(singleRecord[FIELD_QUANTITY]) + Convert.ToInt32(singleRecord[FIELD_QUANTITYSALES]);
                    singleRecord[FIELD_WEIGHT] = Convert.ToInt32(singleRecord[FIELD_WEIGHT]) + Convert.ToInt32(singleRecord[FIELD_WEIGHTSALES]);
                    singleRecord[FIELD_PRICE] = Convert.ToInt32(singleRecord[FIELD_PRICE]) + Convert.ToInt32(singleRecord[FIELD_PRICESALES]);
                }
                if (nProdorSales == 1)//销售
                {
                    // Mode 1 drops records whose quantity, weight and price are all zero.
                    if(Convert.ToInt32(singleRecord[FIELD_QUANTITY]) == 0 &&
                        Convert.ToInt32(singleRecord[FIELD_WEIGHT]) == 0 &&
                        Convert.ToInt32(singleRecord[FIELD_PRICE]) == 0)
                    {
                        continue;
                    }
                }
                if (nProdorSales == 2)//合计
                {
                    // Mode 2 drops records with no sales figures, then copies the sales quantity,
                    // weight and price over the main ones, so the totalling code only ever reads
                    // the main cells.
                    if (Convert.ToInt32(singleRecord[FIELD_QUANTITYSALES]) ==0 &&
                        Convert.ToInt32(singleRecord[FIELD_WEIGHTSALES]) == 0 &&
                        Convert.ToInt32(singleRecord[FIELD_PRICESALES]) == 0)
                    {
                        continue;
                    }
                    singleRecord[FIELD_QUANTITY] = singleRecord[FIELD_QUANTITYSALES];
                    singleRecord[FIELD_WEIGHT] = singleRecord[FIELD_WEIGHTSALES];
                    singleRecord[FIELD_PRICE] = singleRecord[FIELD_PRICESALES];
                }
                    newList.Add(singleRecord);
            }

            return newList;
        }

        protected override ArrayList GetTotalRecords(ArrayList array_list)
        {
            ArrayList displayRecordList = new ArrayList();

            // The first week starts at the date ReportUtil gives for StartDate, and each week
            // covers seven days from dtStart to dtEnd inclusive.
            DateTime dtStart       = ReportUtil.GetStartDayOfWeek(StartDate).Date;
            DateTime dtStartOfLEnd = ReportUtil.GetEndDayOfWeek(EndDate).Date;
            DateTime dtEnd         = dtStart.AddDays(6).Date;
            DateTime dtRecord;

            int      nColumnCount  = 0;

            array_list = GetProdOrSalesData(array_list);
            //  开始产生每一行。
            while (DateTime.Compare(dtEnd, dtStartOfLEnd) <= 0)
            {
                // Reset each week, so the first matching record opens a new row and weeks with no
                // records get no row.
                int nRow = 0;
                int nColumnNameCount = 0;

                // The week label shows both dates in the current culture's short date format.
                string strTime = dtStart.ToShortDateString() + " - " + dtEnd.ToShortDateString();
                // 对时间段内的所有数据进行计算

                foreach (ArrayList original_record in array_list)
                {
                    dtRecord = Convert.ToDateTime(original_record[FIELD_DATE_TIME]).Date;
                    // Only the dates are compared, so the time of day is ignored and both ends
                    // count.
                    if (DateTime.Compare(dtStart, dtRecord) <= 0 &&
                        DateTime.Compare(dtRecord, dtEnd) <= 0)
                    {
                        //  如果这是一个新的列。
                        if (nRow == 0)
                        {
                            ArrayList disArrayList = GetDisplayList();
                            // The row is filled from every configured field, not only the printed
                            // ones, so the first record also supplies values that are never
                            // summed, such as the target weight.
                            foreach (SlpField field in theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields)
                            {
                                nColumnNameCount = GetConvertRecordFieldId(field);
                                if (field.m_nId == FIELD_DATE_TIME)
                                {
                                    disArrayList[nColumnNameCount] = strTime;
                                }
                                else
                                {
                                    disArrayList[nColumnNameCount] = original_record[field.m_nId];
                                }
                            }

                            displayRecordList.Add(disArrayList);
                            nRow++;
                        }
                        else
                        {
                            //  求Display_record的和，赋给display_record[m_nId]。
                            // 取最后一条
                            ArrayList last_display_record = (ArrayList)displayRecordList[displayRecordList.Count - 1];

                            // Later records in the same week only add editable printed fields into
                            // the row. The (int) casts need boxed int cells, e.g. quantities 3 and
                            // 4 give 7.
                            foreach (SlpField field in m_aFields)
                            {
                                if (field.m_bIsEdit)
                                {
                                    nColumnNameCount = GetConvertRecordFieldId(field);
                                    nColumnCount = (int)last_display_record[nColumnNameCount];
                                    nColumnCount += (int)original_record[field.m_nId];
                                    last_display_record[nColumnNameCount] = nColumnCount;
                                }
                            }
                        }
                    }
                }

                // Both ends move one week together, so the weeks never overlap or leave gaps.
                dtStart = dtStart.AddDays(7).Date;
                dtEnd = dtEnd.AddDays(7).Date;
            }

            return displayRecordList;
        }

        private int GetConvertRecordFieldId(SlpField slpFiled)
        {
            // An id not matched below stays at 0, the date column.
            int nCol = 0;
            if (slpFiled.m_nId == FIELD_DATE_TIME)
            {
                nCol = COL_DATE;
            }

            if (slpFiled.m_nId == FIELD_QUANTITY)
            {
                nCol = COL_QUANTITY;
            }
            
            if (slpFiled.m_nId == FIELD_WEIGHT)
            {
                nCol = COL_WEIGHT;
            }

            if (slpFiled.m_nId == FIELD_PRICE)
            {
                nCol = COL_PRICE;
            }

            if (slpFiled.m_nId == FIELD_TARGETWEIGHT)
            {
                nCol = COL_TARGETWEIGHT;
            }

            if (slpFiled.m_nId == FIELD_UPPERWEIGHT)
            {
                nCol = COL_UPPERWEIGHT;
            }

            if (slpFiled.m_nId == FIELD_T1WEIGHT)
            {
                nCol = COL_T1WEIGHT;
            }

            if (slpFiled.m_nId == FIELD_T2WEIGHT)
            {
                nCol = COL_T2WEIGHT;
            }

            if(slpFiled.m_nId == FIELD_WARNINGWEIGHT)
            {
                nCol = COL_WARNINGWEIGHT;
            }

            if (slpFiled.m_nId == FIELD_QUANTITYBETT1ANDT2)
            {
                nCol = COL_QUANTITYBETT1ANDT2;
            }

            if (slpFiled.m_nId == FIELD_RATIOBETT1ANDT2)
            {
                nCol = COL_RATIOBETT1ANDT2;
            }

            if (slpFiled.m_nId == FIELD_AVERAGEWEIGHT)
            {
                nCol = COL_AVERAGEWEIGHT;
            }

            if (slpFiled.m_nId == FIELD_STANDARDDEVIATION)
            {
                nCol = COL_STANDARDDEVIATION;
            }

            //销售
            if (slpFiled.m_nId == FIELD_QUANTITYSALES)
            {
                nCol = COL_QUANTITYSALES;
            }

            if (slpFiled.m_nId == FIELD_WEIGHTSALES)
            {
                nCol = COL_WEIGHTSALES;
            }

            if (slpFiled.m_nId == FIELD_PRICESALES)
            {
                nCol = COL_PRICESALES;
            }

            if (slpFiled.m_nId == FIELD_PLU)
            {
                nCol = COL_PLU;
            }

            if (slpFiled.m_nId == FIELD_SCALE)
            {
                nCol = COL_SCALE;
            }

            return nCol;
        }

        protected override ArrayList GetDisplayRecords(ArrayList array_list)
        {
            ArrayList lisDisplay = new ArrayList();
            int nConvert = 0;
            //  将List中每一条记录的字段顺序进行调整。
            foreach (ArrayList single_record in array_list)
            {
                ArrayList display_record = new ArrayList();
                foreach (SlpField single_field in m_aFields)
                {
                    // Rows from GetTotalRecords are in the COL_ layout, so each field is read
                    // through its mapped column rather than by its id.
                    nConvert = GetConvertRecordFieldId(single_field);
                    display_record.Add(single_record[nConvert]);
                }

                if (bFirstColumnIsCalColumn)
                {
                    // Matches the leading blank column set up in InitReportFileds.
                    display_record.Insert(0, " ");
                }
                lisDisplay.Add(display_record);
            }
            return lisDisplay;
        }

    }
}
