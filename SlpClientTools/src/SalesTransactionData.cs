/*
 * Turns sales transaction records into the rows and page layout of a receipt report. GetData loads
 * records for the StartDate to EndDate span and narrows them with the public range fields.
 * GetSelectData then keeps the records of one selected receipt and sets the two tax flags.
 * GetPrintBodyData or GetBodyData, GetReportHeader, GetReportFooter and SetSumResult turn those
 * records into display rows; each record is an ArrayList read by fixed column number.
 * GetSalePageCount and GetDataHeight measure those rows against footHeight, and GetSalePageCount
 * stores nPageCount and the break list in aPageRowIndex. ScaleName, DeptName, bIsSr and the four
 * date and time strings are read while rows are built, so the caller sets them first.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary> SalesTransactionData is the class used to get sales transaction data.
    /// </summary>
    public class SalesTransactionData
    {
        #region Variable
        //The SlpClient object.
        protected SlpClient slpClient;

        //The start date.
        public DateTime StartDate = DateTime.Parse("1900-1-1");

        //The end date.
        public DateTime EndDate = DateTime.Parse("2999-12-31");

        /// <summary>
        /// Preformatted date and time text for the report. The Start pair feeds the Date and Start
        /// Time row of GetReportHeader, and the End pair feeds the Date and End Time row of
        /// GetReportFooter. Nothing here derives them from StartDate or EndDate, so the caller
        /// fills both forms.
        /// </summary>
        public string StartDateDate;
        public string StartDateTime;
        public string EndDateDate;
        public string EndDateTime;

        //The start PLU Number.
        public int StartPluNo;

        //The end PLU Number.
        public int EndPluNo = 99999999;

        //The start Department Number.
        public int StartDeptNo;

        //The end Department Number.
        public int EndDeptNo = 99;

        //The machine number.
        public int MachineNo = -1;

        //The master id.
        public int nMasterId = -1;

        //The start receipt number.
        public int ReceiptNoStart;

        //The end receipt number.
        public int ReceiptNoEnd = 999999;

        //The start operator number.
        public int OperatorNoStart;

        //The end operator number.
        public int OperatorNoEnd = 9999;

        /// <summary>
        /// Line count of the last wrapped text measured by GetReportHeader or GetReportFooter. Each
        /// of them overwrites it, so its value depends on which of the two ran last.
        /// </summary>
        private int nChageCount = -1;

        //The start total price.
        public int StartTotalPrice = -99999999;

        //The end total price.
        public int EndTotalPrice = 99999999;

        //Page Count
        public int nPageCount;

        //Footer height
        private int footHeight;

        /// <summary>
        /// Page start positions computed by GetSalePageCount. When everything fits on one page it
        /// holds only _aResults.Count. Otherwise it holds 0, then each group index where a break
        /// fell, then _aResults.Count when the summary block needs a page of its own.
        /// </summary>
        private ArrayList aPageRowIndex;

        /// <summary>
        /// Text appended to the Scale label on the Receipt No. row of GetReportHeader.
        /// </summary>
        public string ScaleName;

        /// <summary>
        /// When true, GetWeightFormatResult and GetPcsFormatResult show at most two PLU name lines
        /// instead of three.
        /// </summary>
        public bool bIsSr;

        /// <summary>
        /// Text appended to the NetWork No. label in the report header.
        /// </summary>
        public string DeptName;
        #endregion

        #region Constructors
        /// <summary> The construction method.
        /// </summary>
        /// <param name="slp_client">A slpClient object.</param>
        public SalesTransactionData(SlpClient slp_client)
        {
            // Kept for the table, sales record and setup calls, which only GetDeptDate, GetData
            // and the two page setting methods make.
            slpClient = slp_client;
        }
        #endregion

        #region Property

        //Prop Footer height
        public int FOOTHEIGHT
        {
            // Page height limit that GetSalePageCount compares the running height against. With
            // the default of 0, every body group exceeds it and counts as a new page.
            get { return footHeight; }
            set { footHeight = value; }
        }

        //Prop APageRowIndex
        public ArrayList APAGEROWINDEX
        {
            // Returns the break list stored by the last GetSalePageCount call. It is null until
            // that call has run or a caller sets it.
            get { return aPageRowIndex; }
            set { aPageRowIndex = value; }
        }

        #endregion

        #region Methods
        #region Button -> Common method

        /// <summary> Get the department table.
        /// </summary>
        /// <returns>The department table.</returns>
        public DataTable GetDeptDate()
        {
            SlpErrCode slpErrCode = SlpErrCode.ERR_NONE;

            DataTable aDept;
            // Get fills aDept through its out parameter. The table is returned as it is, or null
            // when none was produced.
            slpClient.GetTable(SlpDataTableId.DEPT_TABLE).Get(out aDept);
            if (slpErrCode != SlpErrCode.ERR_NONE)
            {
                SlpClient.m_EventLog.LogMessage(slpErrCode);
                ClientUtils.ShowErrorMessage(slpErrCode);
                return null;
            }
            if (aDept != null)
            {
                return aDept;
            }
            return null;
        }

        /// <summary>
        /// Loads the sales transaction records for the StartDate to EndDate span, then narrows the
        /// list one filter at a time. Each ReportUtil call takes the current list and returns the
        /// reduced one. If loading or any filter throws, it returns null after logging the
        /// exception and showing ERR_OTHER.
        /// </summary>
        public ArrayList GetData()
        {
            SlpErrCode slpErrCode = SlpErrCode.ERR_NONE;

            try
            {
                ArrayList aResult;
                
                // Both dates go out in yyyy-MM-dd HH:mm:ss form. With the field defaults this is
                // 1900-01-01 00:00:00 to 2999-12-31 00:00:00.
                slpClient.GetSelSTranRecords(SlpSTranTableId.SELECT_SALESTRAN,
                                             null,
                                             StartDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                             EndDate.ToString("yyyy-MM-dd HH:mm:ss"),
                                             out aResult);
                if (slpErrCode != SlpErrCode.ERR_NONE)
                {
                    return null;
                }

                // Get the correct transaction date depending on the setting, the default setting is record 71 - Sales Transactions (Receipt) - Transaction date/time (net).
                // if install setting is 8 - Transaction Date/Time (Site).
                if (SlpUtils.GetSetting(SlpSettingId.TRANSACTION_DATETIME_SITE))
                {
                    // This pass applies StartDate and EndDate again, now to the date column chosen
                    // by the setting: column 8 for site time or column 71 for network time.
                    aResult = ReportUtil.GetDateTimeRangeRecords(aResult, StartDate, EndDate, 8, 8);
                }
                else // Use the default 71 - Transaction Date/Time (Network).
                {
                    aResult = ReportUtil.GetDateTimeRangeRecords(aResult, StartDate, EndDate, 71, 71);
                }

                aResult = ReportUtil.GetIntRangeRecords(aResult, 0, 1, 1);   // 0 Level Sales only, 0=Receipt, 1=Label
                // A StartDeptNo of -1 turns the department filter off. The default pair of 0 and
                // 99 is skipped as well, so the filter runs only for another range.
                if (StartDeptNo != -1)   // All or cascade Channel
                {
                    if (StartDeptNo != 0 || EndDeptNo != 99)
                        aResult = ReportUtil.GetIntRangeReceiptRecords(aResult, StartDeptNo, EndDeptNo, 10, 12);  // 10 = dept, 12=masterkey
                }
                // Machine filtering runs only when MachineNo is not -1. It then also keeps only
                // records whose column 11 equals nMasterId, so if nMasterId is left unset its
                // default of -1 is used as the match value.
                if (MachineNo != -1)  // non network
                {
                    aResult = ReportUtil.GetIntRangeReceiptRecords(aResult, MachineNo, MachineNo, 2, 12);  // 2 = MachineNo, 12=masterkey
                    aResult = ReportUtil.GetIntRangeReceiptRecords(aResult, nMasterId, nMasterId, 11, 12); // use master id same as master key for non-network, since we not save net termianl id but only have master id.
                }
                // The receipt range has no skip condition, so it runs on every call; the defaults
                // are 0 to 999999.
                aResult = ReportUtil.GetIntRangeRecords(aResult, ReceiptNoStart, ReceiptNoEnd, 12);  // 12=Master Key
                // Skipped only when the pair is exactly 1 and 9999. Any other pair runs the
                // filter, including the field defaults of 0 and 9999.
                if (OperatorNoStart != 1 || OperatorNoEnd != 9999)
                    aResult = ReportUtil.GetIntRangeReceiptRecords(aResult, OperatorNoStart, OperatorNoEnd, 13, 12);  // 13 = Op, 12=masterkey
                // Skipped only for exactly 1 and 99999999. With StartPluNo at its default of 0 the
                // filter runs.
                if (StartPluNo != 1 || EndPluNo != 99999999)
                    aResult = ReportUtil.GetIntRangeReceiptRecords(aResult, StartPluNo, EndPluNo, 15, 12);                // 15 = PLU number, 12=masterkey
                // Skipped only for exactly 0 and 99999999. The field defaults of -99999999 and
                // 99999999 do not match that pair, so the filter runs.
                if (StartTotalPrice != 0 || EndTotalPrice != 99999999)
                    aResult = ReportUtil.GetIntRangeReceiptRecords(aResult, StartTotalPrice, EndTotalPrice, 14, 12);  // 14 = Total Price, 12=masterkey

                return aResult;
            }
            catch (Exception e)
            {
                // Every exception from loading or filtering ends here. It is logged, ERR_OTHER is
                // shown to the user and null is returned, so callers must handle a null list.
                SlpClient.m_EventLog.LogException(e);
                slpErrCode = SlpErrCode.ERR_OTHER;
                ClientUtils.ShowErrorMessage(slpErrCode);
                return null;
            }
        }

        /// <summary> Get selected row data.
        /// </summary>
        /// <param name="_aSelectResult">The selected-relative data.</param>
        /// <param name="_aResults">The data that will be selected.</param>
        /// <param name="bIsExclTaxTp">The Tax type.</param>
        /// <param name="bIsInclTaxTp">The Tax type.</param>
        /// <returns>The refreshed data.</returns>
        public ArrayList GetSelectData(ArrayList _aSelectResult, ArrayList _aResults, ref bool bIsExclTaxTp, ref bool bIsInclTaxTp, bool IsView)
        {
            // DistinctNotData reassigns only this method's copy of the _aResults reference. The
            // filtered list therefore reaches the caller only through the return value.
            try
            {
                //Distinct the data.
                DistinctNotData(ref _aResults, _aSelectResult, IsView);

                // The tax flags are only ever set to true, never cleared, so the caller passes
                // them in as false for a new selection. An empty match leaves them unchanged.
                if (_aResults.Count > 0)
                {
                    ModifiySummary(_aResults, ref  bIsExclTaxTp, ref  bIsInclTaxTp);
                }
                return _aResults;
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_OTHER);
                return null;
            }
        }

        /// <summary> Get current the tax type.
        /// </summary>
        /// <param name="_aResult">The data.</param>
        /// <param name="bIsExclTaxTp">The tax type.</param>
        /// <param name="bIsInclTaxTp">The tax type.</param>
        private void ModifiySummary(ArrayList _aResult, ref bool bIsExclTaxTp, ref bool bIsInclTaxTp)
        {
            // Column 36 holds the tax type that DeelTaxType also reads: 1 sets bIsExclTaxTp and 2
            // sets bIsInclTaxTp. A receipt that mixes both types sets both flags, and SetSumResult
            // then prints both VAT lines.
            foreach (ArrayList _result in _aResult)
            {
                if (Convert.ToInt32(_result[36]) == 1)
                {
                    bIsExclTaxTp = true;
                }
                if (Convert.ToInt32(_result[36]) == 2)
                {
                    bIsInclTaxTp = true;
                }
            }
        }

        /// <summary> Distinct the data without empty.
        /// </summary>
        /// <param name="_aResult">The data.</param>
        /// <returns>The returned data.</returns>
        public ArrayList DistinctData(ArrayList _aResult)
        {
            // Keeps one record for each distinct combination of columns 10, 2, 12, 5 and 71,
            // looking only at records whose column 1 equals 1. Records with any other column 1
            // value are dropped entirely.
            bool IsFirst = true;
            bool IsHaveData = false;

            ArrayList aResult = new ArrayList();
            foreach (ArrayList _result in _aResult)
            {
                // The first qualifying record is kept without a search, because there is nothing
                // yet to compare it with.
                if (IsFirst && Convert.ToInt32(_result[1]) == 1)
                {
                    aResult.Add(_result);
                    IsFirst = false;
                }
                else if (aResult.Count > 0 && Convert.ToInt32(_result[1]) == 1)
                {
                    // Linear scan over the records already kept, so the work grows with the square
                    // of the record count. IsHaveData is reset after each hit so the next record
                    // starts clean.
                    foreach (ArrayList _aArrayList in aResult)
                    {
                        if (_aArrayList[10].ToString() == _result[10].ToString()
                            && Convert.ToInt32(_aArrayList[2]) == Convert.ToInt32(_result[2])
                            && Convert.ToInt32(_aArrayList[12]) == Convert.ToInt32(_result[12])
                            && _aArrayList[5].ToString() == _result[5].ToString()
                            && _aArrayList[71].ToString() == _result[71].ToString())
                        {
                            IsHaveData = true;
                            break;
                        }
                    }
                    if (IsHaveData)
                    {
                        IsHaveData = false;
                    }
                    else
                    {
                        aResult.Add(_result);
                    }
                }
            }

            //Sort.
            IComparer comparer = new ArrayComparerByNumeric(0);
            aResult.Sort(comparer);
            //Reverse the order.
            ArrayList aNewResult=new ArrayList();
            // Copies from the last element back to the first, so the result is the reverse of the
            // order ArrayComparerByNumeric(0) produced. Kept records sorted as A, B, C come back
            // as C, B, A.
            for (int i = aResult.Count; i > 0; i--)
            {
                aNewResult.Add(aResult[i-1]);
            }
            return aNewResult;
        }

        /// <summary> Distinct the data without empty.
        /// </summary>
        /// <param name="_aResult">The data</param>
        /// <param name="_aSelectResult">The data.</param>
        private void DistinctNotData(ref ArrayList _aResult, ArrayList _aSelectResult, bool IsView)
        {
            // Keeps the records that match the selected record _aSelectResult on columns 10, 2, 12
            // and 5. GetData's comments name the first three as department, machine number and
            // master key, and GetReportHeader shows column 5 as the operator.
            ArrayList aArrayList = new ArrayList();
            foreach (ArrayList _result in _aResult)
            {
                if (_aSelectResult[10].ToString() == _result[10].ToString()
                    && Convert.ToInt32(_aSelectResult[2]) == Convert.ToInt32(_result[2])
                    && Convert.ToInt32(_aSelectResult[12]) == Convert.ToInt32(_result[12])
                    && _aSelectResult[5].ToString() == _result[5].ToString())
                {
                    // In view mode a match is added only when no kept record has the same column
                    // 74 value, so the first record seen for each column 74 value wins. Outside
                    // view mode every match is kept.
                    if (IsView && aArrayList.Count > 0)
                    {
                        bool flag = false;
                        foreach (ArrayList _tempResult in aArrayList)
                        {
                            if (Convert.ToInt32(_tempResult[74]) == Convert.ToInt32(_result[74]))
                            {
                                flag = true;
                                break;
                            }
                        }

                        if (!flag)
                        {
                            aArrayList.Add(_result);
                        }                        
                    }
                    else
                    {
                        aArrayList.Add(_result);
                    }

                }
            }
            //Sort.
            IComparer comparer = new ArrayComparerByNumeric(0);
            aArrayList.Sort(comparer);

            // The sorted new list replaces the caller's reference through ref. The incoming list
            // object itself is not modified.
            _aResult = aArrayList;
        }

        /// <summary> Distinct the data without empty.
        /// </summary>
        /// <param name="_aResult">The data</param>
        /// <param name="_aSelectResult">The data.</param>
        public ArrayList DistinctNotDataNo(ArrayList _aResult, ArrayList _aSelectResult)
        {
            // Uses the same four-column match as DistinctNotData but returns only column 0 of each
            // matching record. The list is not sorted, has no column 74 check and keeps the input
            // order.
            ArrayList aArrayList = new ArrayList();

            foreach (ArrayList _result in _aResult)
            {
                if (_aSelectResult[10].ToString() == _result[10].ToString()
                    && Convert.ToInt32(_aSelectResult[2]) == Convert.ToInt32(_result[2])
                    && Convert.ToInt32(_aSelectResult[12]) == Convert.ToInt32(_result[12])
                    && _aSelectResult[5].ToString() == _result[5].ToString())
                {
                    aArrayList.Add(_result[0]);
                }
            }
            return aArrayList;
        }

        #endregion
        #region PrintRelative
        /// <summary> set the field list title from weight type.
        /// </summary>
        /// <returns>The collection of the field title.</returns>
        public ArrayList GetDisplayWeightFieldNames()
        {
            // Title row for weighed items. Every body row uses the same eight-slot layout, four
            // flags and then four text cells. A title row is marked by a true second flag, which
            // GetBodyDataRowCount reads to tell whether a group opens with a title.
            ArrayList aDisplayWeightFields = new ArrayList();

            aDisplayWeightFields.Add(false);
            aDisplayWeightFields.Add(true);
            aDisplayWeightFields.Add(false);
            aDisplayWeightFields.Add(false);
            aDisplayWeightFields.Add(ResourceManage.GetString("PLU"));
            aDisplayWeightFields.Add(ResourceManage.GetString("Price/Weight"));
            aDisplayWeightFields.Add(ResourceManage.GetString("Weight"));
            aDisplayWeightFields.Add(ResourceManage.GetString("Total"));

            return aDisplayWeightFields;
        }

        /// <summary> set the field list title from pcs type.
        /// </summary>
        /// <returns>The collection of the field title.</returns>
        public ArrayList GetDisplayPcsFieldNames()
        {
            // Same layout as the weight title, with the price and quantity captions for counted
            // items.
            ArrayList aDisplayPcsFields = new ArrayList();
            aDisplayPcsFields.Add(false);
            aDisplayPcsFields.Add(true);
            aDisplayPcsFields.Add(false);
            aDisplayPcsFields.Add(false);
            aDisplayPcsFields.Add(ResourceManage.GetString("PLU"));
            aDisplayPcsFields.Add(ResourceManage.GetString("Price/Pcs"));
            aDisplayPcsFields.Add(ResourceManage.GetString("Pcs"));
            aDisplayPcsFields.Add(ResourceManage.GetString("Total"));

            return aDisplayPcsFields;
        }

        /// <summary> Get the data rows in weight type.
        /// </summary>
        /// <param name="_aResult">The data of master-table.</param>
        /// <param name="_aPerResult">The relation field.</param>
        /// <returns>The data for display.</returns>
        public ArrayList GetWeightFormatResult(ArrayList _aResult, ref ArrayList _aPerResult)
        {
            // Each row built here is added both to the returned list and to _aPerResult. A caller
            // that passes one shared list through ref therefore collects the rows of many records,
            // as GetBodyData does.
            ArrayList aCollection = new ArrayList(); //The temporary collections.
            ArrayList aArrayList = null; //The temporary collection.
            ArrayList aClientFields = SlpClient.m_Setup.m_aPluFields.m_aFields; //The PLU constructions.
            // Decimal places come from the PLU field setup entries named UnitPrice and Weight. If
            // an entry is missing, its digit count stays 0 and GetDoubleData prints the raw
            // integer.
            int nPriceDegit = 0; //The price with the digital number.
            int nWeightDegit = 0; //The weight with the digital number.
            string strChage;
            //Get the config data(decimal digital)
            for (int i = 0; i < aClientFields.Count; i++)
            {
                SlpField aField = (SlpField)aClientFields[i];
                if (aField.m_sDbName.Equals("UnitPrice"))
                {
                    nPriceDegit = aField.m_nDecPtDigits;
                }

                if (aField.m_sDbName.Equals("Weight"))
                {
                    nWeightDegit = aField.m_nDecPtDigits;
                }
            }
            

            //PLU name
            strChage = GetFontToText(_aResult[37].ToString());
            // GetStrALCount splits the column 37 text at each CR LF and into pieces of at most 40
            // characters.
            ArrayList aStrALCount = GetStrALCount(strChage, 40);

            int nPluCount = 3;
            if (bIsSr)
            {
                nPluCount = 2;
            }
            // Takes the smaller of the limit and the number of lines available. A name that splits
            // into 5 lines shows 3, or 2 with bIsSr, and one that splits into 1 line shows 1.
            nPluCount = nPluCount >= aStrALCount.Count ? aStrALCount.Count : nPluCount;
            for (int i = 0; i < nPluCount; i++)
            {
                aArrayList = new ArrayList();
                // A true third flag marks a PLU name line. The text goes in the first text cell,
                // and three empty strings fill the row out to eight slots.
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(true);
                aArrayList.Add(false);
                aArrayList.Add(aStrALCount[i].ToString());
                GetNullList(3, ref aArrayList);
                _aPerResult.Add(aArrayList);
                aCollection.Add(aArrayList);
            }

            //Description
            strChage = GetFontToText(_aResult[38].ToString());
            // Description lines from column 38 are 45 characters wide and capped at two; their
            // fourth flag is set instead of the third.
            aStrALCount = GetStrALCount(strChage, 45);

            nPluCount = aStrALCount.Count >= 2 ? 2 : aStrALCount.Count;
            for (int i = 0; i < nPluCount; i++)
            {
                aArrayList = new ArrayList();
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(true);
                aArrayList.Add(aStrALCount[i].ToString());
                GetNullList(3, ref aArrayList);
                _aPerResult.Add(aArrayList);
                aCollection.Add(aArrayList);
            }

            aArrayList = new ArrayList();

            //Weight and total
            strChage = GetDoubleData(Convert.ToInt32(_aResult[20]), nWeightDegit);
            // Weight from column 20 and the line total from column 23 are stored as integers.
            // GetDoubleData turns them into decimal text using the configured digit counts.
            string strChage2 = GetDoubleData(Convert.ToInt32(_aResult[23]), nPriceDegit);
            

            // The main item row's first flag is true when column 7 equals 1; its other three flags
            // stay false.
            if (Convert.ToInt32(_aResult[7]) == 1)
            {
                aArrayList.Add(true);
            }
            else
            {
                aArrayList.Add(false);
            }
            aArrayList.Add(false);
            aArrayList.Add(false);
            aArrayList.Add(false);

            //PLU Number
            aArrayList.Add(_aResult[15]);

            // Unit price comes from column 21 for weighed items, while GetPcsFormatResult reads
            // column 22. The cells follow the title order: PLU, price, weight, total.
            aArrayList.Add(GetDoubleData(Convert.ToInt32(_aResult[21]), nPriceDegit));
            aArrayList.Add(strChage);
            aArrayList.Add(strChage2);

            _aPerResult.Add(aArrayList);
            aCollection.Add(aArrayList);

            //Point
            aArrayList = new ArrayList();
            aArrayList.Add(false);
            aArrayList.Add(false);
            aArrayList.Add(false);
            aArrayList.Add(false);
            // The point row shows column 32 as it is, with no decimal formatting.
            aArrayList.Add(ResourceManage.GetString("Point:") + _aResult[32].ToString());
            GetNullList(3, ref aArrayList);
            _aPerResult.Add(aArrayList);
            aCollection.Add(aArrayList);

            bool bIsIncl = false;
            // A VAT row is added only for tax types 1 and 2. The rate in column 35 is scaled by
            // four digits, so 80000 prints as 8.00 in a culture that uses a period separator.
            if (DeelTaxType(Convert.ToInt32(_aResult[36]),out bIsIncl))
            {
                aArrayList = new ArrayList();
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);
                if (bIsIncl)
                {
                    aArrayList.Add(ResourceManage.GetString("(VAT INCL: ") + GetDoubleData(Convert.ToInt32(_aResult[35].ToString()), 4) + "%)");
                }
                else
                {
                    aArrayList.Add(ResourceManage.GetString("(VAT EXCL: ") + GetDoubleData(Convert.ToInt32(_aResult[35].ToString()), 4) + "%)");
                }
                
                GetNullList(3, ref aArrayList);
                _aPerResult.Add(aArrayList);
                aCollection.Add(aArrayList);
            }

            //Discount
            if (Convert.ToInt32(_aResult[31]) > 0)
            {
                // The discount row appears only when column 31 is positive. The label sits in the
                // second text cell, under the Price/Weight caption, and the amount sits in the
                // fourth, under Total, with a leading minus.
                aArrayList = new ArrayList();
                strChage = GetDoubleData(Convert.ToInt32(_aResult[31]), nPriceDegit);
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);

                GetNullList(1, ref aArrayList);
                aArrayList.Add(ResourceManage.GetString("DISCOUNT:")); //Discount
                GetNullList(1, ref aArrayList);
                aArrayList.Add("-" + strChage);

                _aPerResult.Add(aArrayList);
                aCollection.Add(aArrayList);
            }


            return aCollection;
        }

        /// <summary> Convert the data change to string value based on the change count.
        /// The method will support the correct divide data with string type.
        /// </summary>
        /// <param name="nChangeData">The change data.</param>
        /// <param name="nChangeCount">The change count.</param>
        /// <returns>The data change to string value.</returns>
        public string GetDoubleData(long nChangeData, int nChangeCount)
        {
            // Zero or negative digit counts return the plain integer text, so 1234 with 0 digits
            // gives 1234.
            if (nChangeCount <= 0)
            {
                return nChangeData.ToString();
            }
            else
            {
                double dData = Convert.ToDouble(nChangeData);
               
                //Loop for multiple the change count.
                for (int i = 0; i < nChangeCount; i++)
                {
                    // Scales by multiplying by 0.1 once per digit, so 1250 with 2 digits becomes
                    // 12.5 before padding.
                    dData *= 0.1;
                }
                string sResult = dData.ToString();

                int nLength=0;

                string strPointType=",";
                // Which separator to search for depends on how the current culture formats 1.1. If
                // that shows a period, the period is used; otherwise strPointType keeps its
                // initial comma.
                if (SearchPointFlag(ref strPointType))
                {
                    nLength = dData.ToString().IndexOf(".");
                }
                else
                {
                    nLength = dData.ToString().IndexOf(",");
                }
                // No separator means the value is whole, so a separator and zeros are appended:
                // 1200 with 2 digits gives 12, then 12.00. Four digits, as used for the VAT rates
                // here, pad to only two places, so 80000 gives 8.00.
                if (nLength < 0)
                {
                    if (nChangeCount == 4)//Weight must be distinct.
                    {
                        sResult = sResult + strPointType + GetZeroCount(2);
                    }
                    else
                    {
                        sResult = sResult + strPointType + GetZeroCount(nChangeCount);
                    }

                }
                else
                {
                    // nCount is the number of digits after the separator. 12.5 with 2 digits has
                    // nCount 1, so one zero is added to give 12.50. With 4 digits the target is
                    // two places: 0.5 becomes 0.50, and three or more places are left as they are,
                    // because a negative count adds no zeros.
                    int nCount = sResult.Length - nLength - 1;

                    if (nCount < nChangeCount)
                    {
                        if (nChangeCount == 4)//Weight must be distinct.
                        {
                            sResult = sResult + GetZeroCount(2 - nCount);
                        }
                        else
                        {
                            sResult = sResult + GetZeroCount(nChangeCount - nCount);
                        }

                    }

                }

                return sResult;
            }
        }

        /// <summary> Get the zero.
        /// </summary>
        /// <param name="nZeroCount">The zero count.</param>
        /// <returns>The count string.</returns>
        private string GetZeroCount(int nZeroCount)
        {
            // Builds nZeroCount zeros by repeated concatenation; a zero or negative count gives an
            // empty string.
            string strZero = "";
            for (int i = 0; i < nZeroCount; i++)
            {
                strZero = strZero + "0";
            }
            return strZero;
        }

        /// <summary> Get with "." and ",".
        /// <para>Example: 21,12(or 2.1)</para>
        /// </summary>
        /// <param name="m_sObjFlag">The type.</param>
        /// <returns>true: The ".", false: The ",".</returns>
        private bool SearchPointFlag(ref string m_sObjFlag)
        {
            // Formats 1.1 in the current culture. A period after the first character sets
            // m_sObjFlag to a period and returns true. On false, m_sObjFlag keeps whatever the
            // caller set, so callers preset the fallback separator.
            if ((1.1).ToString().IndexOf(".") > 0)
            {
                m_sObjFlag = ".";
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary> Get the data rows in pcs type.
        /// </summary>
        /// <param name="_aResult">The data of master-table.</param>
        /// <param name="_aPerResult">The relation field.</param>
        /// <returns>The data for display.</returns>
        public ArrayList GetPcsFormatResult(ArrayList _aResult, ref ArrayList _aPerResult)
        {
            // Builds the same rows in the same order as GetWeightFormatResult. The differences are
            // the quantity in column 27 with PackQuant digits instead of weight in column 20, and
            // the unit price from column 22 instead of 21.
            ArrayList aCollection = new ArrayList(); //The temporary collections.
            ArrayList aArrayList = null; //The temporary collection.
            ArrayList aClientFields = SlpClient.m_Setup.m_aPluFields.m_aFields; //The PLU constructions.
            int nPriceDegit = 0; //The price with the digital number.
            int nPcsDegit = 0; //The pcs with the digital number.
            string strChage;
            //Get the config data(decimal digital)
            for (int i = 0; i < aClientFields.Count; i++)
            {
                SlpField aField = (SlpField)aClientFields[i];
                if (aField.m_sDbName.Equals("UnitPrice"))
                {
                    nPriceDegit = aField.m_nDecPtDigits;
                }

                if (aField.m_sDbName.Equals("PackQuant"))
                {
                    nPcsDegit = aField.m_nDecPtDigits;
                }
            }


            //PLU name
            strChage = GetFontToText(_aResult[37].ToString());
            ArrayList aStrALCount = GetStrALCount(strChage, 40);

            int nPluCount = 3;
            if (bIsSr)
            {
                nPluCount = 2;
            }
            nPluCount = nPluCount >= aStrALCount.Count ? aStrALCount.Count : nPluCount;
            for (int i = 0; i < nPluCount; i++)
            {
                aArrayList = new ArrayList();
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(true);
                aArrayList.Add(false);
                aArrayList.Add(aStrALCount[i].ToString());
                GetNullList(3, ref aArrayList);
                _aPerResult.Add(aArrayList);
                aCollection.Add(aArrayList);
            }

            //Description
            strChage = GetFontToText(_aResult[38].ToString());
            aStrALCount = GetStrALCount(strChage, 45);

            nPluCount = aStrALCount.Count >= 2 ? 2 : aStrALCount.Count;
            for (int i = 0; i < nPluCount; i++)
            {
                aArrayList = new ArrayList();
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(true);
                aArrayList.Add(aStrALCount[i].ToString());
                GetNullList(3, ref aArrayList);
                _aPerResult.Add(aArrayList);
                aCollection.Add(aArrayList);
            }

            aArrayList = new ArrayList();

            //Pcs and total
            strChage = GetDoubleData(Convert.ToInt32(_aResult[27]), nPcsDegit);
            // The line total again comes from column 23 with the UnitPrice digit count, as in the
            // weight layout.
            string strChage2 = GetDoubleData(Convert.ToInt32(_aResult[23]), nPriceDegit);

            if (Convert.ToInt32(_aResult[7]) == 1)
            {
                aArrayList.Add(true);
            }
            else
            {
                aArrayList.Add(false);
            }
            aArrayList.Add(false);
            aArrayList.Add(false);
            aArrayList.Add(false);

            //PLU Number
            aArrayList.Add(_aResult[15]);

            aArrayList.Add(GetDoubleData(Convert.ToInt32(_aResult[22]), nPriceDegit));
            aArrayList.Add(strChage);
            aArrayList.Add(strChage2);

            _aPerResult.Add(aArrayList);
            aCollection.Add(aArrayList);

            //Point
            aArrayList = new ArrayList();
            aArrayList.Add(false);
            aArrayList.Add(false);
            aArrayList.Add(false);
            aArrayList.Add(false);
            aArrayList.Add(ResourceManage.GetString("Point:") + _aResult[32].ToString());
            GetNullList(3, ref aArrayList);
            _aPerResult.Add(aArrayList);
            aCollection.Add(aArrayList);

            bool bIsIncl =false;
            if (DeelTaxType(Convert.ToInt32(_aResult[36]),out bIsIncl))
            {
                aArrayList = new ArrayList();
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);
                if (bIsIncl)
                {
                    aArrayList.Add(ResourceManage.GetString("(VAT INCL: ") + GetDoubleData(Convert.ToInt32(_aResult[35].ToString()), 4) + "%)");
                }
                else
                {
                    aArrayList.Add(ResourceManage.GetString("(VAT EXCL: ") + GetDoubleData(Convert.ToInt32(_aResult[35].ToString()), 4) + "%)");
                }
                GetNullList(3, ref aArrayList);
                _aPerResult.Add(aArrayList);
                aCollection.Add(aArrayList);
            }

            //Discount
            if (Convert.ToInt32(_aResult[31]) > 0)
            {
                aArrayList = new ArrayList();
                strChage = GetDoubleData(Convert.ToInt32(_aResult[31]), nPriceDegit);
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);
                aArrayList.Add(false);

                GetNullList(1, ref aArrayList);
                aArrayList.Add(ResourceManage.GetString("DISCOUNT:")); //Discount
                GetNullList(1, ref aArrayList);
                aArrayList.Add("-" + strChage);

                _aPerResult.Add(aArrayList);
                aCollection.Add(aArrayList);
            }

            return aCollection;
        }

        /// <summary> Deel Tax type.
        /// </summary>
        /// <param name="nTaxType">The Tax type.</param>
        /// <param name="bIsIncl">Whether the tax is included.</param>
        /// <returns>true if the tax type is excluded or included.</returns>
        private bool DeelTaxType(int nTaxType, out bool bIsIncl)
        {
            // Maps the tax type. 1 returns true with bIsIncl false, shown as VAT EXCL; 2 returns
            // true with bIsIncl true, shown as VAT INCL. Any other value returns false, and the
            // callers then add no VAT row.
            bIsIncl = false;
            if (nTaxType == 1)
            {
                bIsIncl = false;
                return true;
            }
            else if (nTaxType == 2)
            {
                bIsIncl = true;
                return true;
            }

            return false;
        }

        /// <summary> Get the Sum data rows.
        /// </summary>
        /// <param name="_aFirResult">The first data of master-table.</param>
        /// <param name="bIsExclTaxTp">The tax type.</param>
        /// <param name="bIsInclTaxTp">The tax type.</param>
        /// <returns>The sum data for display.</returns>
        public ArrayList SetSumResult(ArrayList _aFirResult, bool bIsExclTaxTp, bool bIsInclTaxTp)
        {
            // Builds the receipt summary block from the first record. Its rows vary in width, from
            // a one-cell empty row to four cells holding text, label, colon and amount.
            ArrayList aSum = new ArrayList(); //The Collection of data.
            ArrayList aArrayList = new ArrayList(); //The Collection of title.

            try
            {
                ArrayList aClientFields = SlpClient.m_Setup.m_aPluFields.m_aFields; //The PLU constructions.
                //Get the config data(decimal digital)

                int nPriceDegit = 0; //The price with the digital number.
                for (int i = 0; i < aClientFields.Count; i++)
                {
                    SlpField aField = (SlpField)aClientFields[i];
                    if (aField.m_sDbName.Equals("UnitPrice"))
                    {
                        nPriceDegit = aField.m_nDecPtDigits;
                    }
                }

                //Empty line
                aArrayList = new ArrayList();
                GetNullList(1, ref aArrayList);
                aSum.Add(aArrayList);

                //Sub total: xx.xx
                aArrayList = new ArrayList();
                // Column 43 is the item count and column 45 the subtotal.
                aArrayList.Add(_aFirResult[43].ToString() + " items");
                aArrayList.Add(ResourceManage.GetString("SUB-TOTAL:"));
                aArrayList.Add(GetDoubleData(Convert.ToInt32(_aFirResult[45]), nPriceDegit));
                aSum.Add(aArrayList);

                //Tax EX: xx.xx
                if (bIsExclTaxTp)
                {
                    // VAT lines take the rate from column 35 at four digits, and the tax amount
                    // from column 49 for exclusive or column 51 for inclusive. With the Total VAT
                    // row from column 46, the tax part is three rows when both flags are set and
                    // two when one is, matching what GetSumBootRowCount adds.
                    aArrayList = new ArrayList();
                    aArrayList.Add(ResourceManage.GetString("(VAT EXCL:") + GetDoubleData(Convert.ToInt32(_aFirResult[35].ToString()), 4) + "% = " + GetDoubleData(Convert.ToInt32(_aFirResult[49].ToString()), nPriceDegit) + ")");
                    aSum.Add(aArrayList);
                }
                //Tax IN: xx.xx
                if (bIsInclTaxTp)
                {
                    aArrayList = new ArrayList();
                    aArrayList.Add(ResourceManage.GetString("(VAT INCL:") + GetDoubleData(Convert.ToInt32(_aFirResult[35].ToString()), 4) + "% = " + GetDoubleData(Convert.ToInt32(_aFirResult[51].ToString()), nPriceDegit) + ")");
                    aSum.Add(aArrayList);
                }

                //Tax  : xx.xx
                if (bIsExclTaxTp | bIsInclTaxTp)
                {
                    aArrayList = new ArrayList();
                    aArrayList.Add(ResourceManage.GetString("Total VAT:") + GetDoubleData(Convert.ToInt32(_aFirResult[46]), nPriceDegit));
                    aSum.Add(aArrayList);
                }

                //Empty line
                aArrayList = new ArrayList();
                GetNullList(1, ref aArrayList);
                aSum.Add(aArrayList);

                //TOTAL: xx.xx
                aArrayList = new ArrayList();
                GetNullList(1, ref aArrayList);
                aArrayList.Add(ResourceManage.GetString("TOTAL:"));
                // The grand total comes from column 14, the same column that GetData's total price
                // filter reads.
                aArrayList.Add(GetDoubleData(Convert.ToInt32(_aFirResult[14]), nPriceDegit));
                aSum.Add(aArrayList);

                //Empty line
                aArrayList = new ArrayList();
                GetNullList(1, ref aArrayList);
                aSum.Add(aArrayList);

                //Barcode and O.CASH xx.xx
                aArrayList = new ArrayList();

                // Payment rows pair a left-hand text with a label, a colon and an amount. They are
                // barcode column 68 with cash column 58, then credit 56, coupon 54 and tendered
                // 61, and finally total points 60 with change 63.
                aArrayList.Add(ResourceManage.GetString("Barcode :") + _aFirResult[68].ToString());
                aArrayList.Add(ResourceManage.GetString("O.CASH  "));
                aArrayList.Add(":");
                aArrayList.Add(GetDoubleData(Convert.ToInt32(_aFirResult[58].ToString()), nPriceDegit));
                aSum.Add(aArrayList);


                //CREDIT xx.xx 
                aArrayList = new ArrayList();
                GetNullList(1, ref aArrayList);
                aArrayList.Add(ResourceManage.GetString("CREDIT  "));
                aArrayList.Add(":");
                aArrayList.Add(GetDoubleData(Convert.ToInt32(_aFirResult[56]), nPriceDegit));
                aSum.Add(aArrayList);

                //COUPON xx.xx
                aArrayList = new ArrayList();
                GetNullList(1, ref aArrayList);
                aArrayList.Add(ResourceManage.GetString("COUPON  "));
                aArrayList.Add(":");
                aArrayList.Add(GetDoubleData(Convert.ToInt32(_aFirResult[54].ToString()), nPriceDegit));
                aSum.Add(aArrayList);

                //TENDERED xx.xx
                aArrayList = new ArrayList();
                GetNullList(1, ref aArrayList);
                aArrayList.Add(ResourceManage.GetString("TENDERED"));
                aArrayList.Add(":");
                aArrayList.Add(GetDoubleData(Convert.ToInt32(_aFirResult[61].ToString()), nPriceDegit));
                aSum.Add(aArrayList);

                //CHANGE xx.xx
                aArrayList = new ArrayList();
                aArrayList.Add(ResourceManage.GetString("Total Point :") + _aFirResult[60].ToString());
                aArrayList.Add(ResourceManage.GetString("CHANGE  "));
                aArrayList.Add(":");
                aArrayList.Add(GetDoubleData(Convert.ToInt32(_aFirResult[63].ToString()), nPriceDegit));
                aSum.Add(aArrayList);

                //Bag No.
                aArrayList = new ArrayList();
                // The bag number row is always added but stays empty when column 176 is zero, so
                // the number of rows in the block does not depend on it.
                if (Convert.ToDouble(_aFirResult[176]) != 0)
                {
                    aArrayList.Add(ResourceManage.GetString("Bag No.     :") + _aFirResult[176].ToString());
                }
                aSum.Add(aArrayList);
            }
            catch (Exception e)
            {
                // Any exception is swallowed, and aSum is returned holding whatever rows were
                // built before it. A partial summary can thus reach the caller with no error
                // shown.
                string aa = e.ToString();
            }
            return aSum;
        }

        /// <summary> Get null list.
        /// </summary>
        /// <param name="nCount">The count.</param>
        /// <param name="_aResult">The data.</param>
        private void GetNullList(int nCount, ref ArrayList _aResult)
        {
            // Appends nCount empty strings to pad out a row; a count of 0 adds nothing.
            for (int i = 0; i < nCount; i++)
            {
                _aResult.Add("");
            }
        }
        #endregion

        #region Print

        /// <summary> Get PageSetting.
        /// </summary>
        /// <returns>The current value.</returns>
        public bool GetPageSettingLandscapeValue()
        {
            object objectResult;
            // Reads the GENERAL setup with false as the second argument.
            // SetPageSettingLandscapeValue passes true there and afterwards calls LockSetupObject
            // with false. On any error code the message is shown and false is returned, the same
            // result as an unset flag.
            SlpErrCode slpErrCode = slpClient.GetSetupObject(SlpSetupType.GENERAL,
                                                             false,
                                                             out objectResult);
            if (slpErrCode != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(slpErrCode);
                return false;
            }
            return ((SlpGeneralSetup)objectResult).m_bPageSetting;
        }

        /// <summary> Set PageSetting.
        /// </summary>
        /// <param name="m_bPageSetting">The Landscape value.</param>
        public void SetPageSettingLandscapeValue(bool m_bPageSetting)
        {
            object objectResult;
            // The write runs in this order: read with true, change m_bPageSetting, PutSetupObject,
            // then LockSetupObject with false. An error on the read returns before anything is
            // written.
            SlpErrCode slpErrCode = slpClient.GetSetupObject(SlpSetupType.GENERAL,
                                                             true,
                                                             out objectResult);
            if (slpErrCode != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(slpErrCode);
                return;
            }

            ((SlpGeneralSetup)objectResult).m_bPageSetting = m_bPageSetting;

            slpClient.PutSetupObject(SlpSetupType.GENERAL,
                                     objectResult);

            slpClient.LockSetupObject(SlpSetupType.GENERAL,
                                      false);
        }

        /// <summary> Get Page count.
        /// </summary>
        /// <param name="_aResults">The data.</param>
        /// <param name="bIsExclTaxTp">The Tax type.</param>
        /// <param name="bIsInclTaxTp">The Tax type.</param>
        /// <returns>The count of the printing-page.</returns>
        public int GetSalePageCount(ArrayList _aResults, bool bIsExclTaxTp, bool bIsInclTaxTp)
        {
            // Adds up the same heights as GetDataHeight but breaks them into pages against
            // footHeight. It stores the break list in aPageRowIndex, so APAGEROWINDEX and
            // nPageCount are only valid after this call. _aResults[0] supplies the header and
            // summary data, so the list must not be empty.
            nPageCount = 1;
            int nCount = 0; //Get the printing-page count.
            //Report header
            nCount = GetReportRowCount(GetReportHeader((ArrayList)_aResults[0])) * 5 + 7;

            //Report Data
            ArrayList _aRowCounts = GetBodyDataRowCount(GetPrintBodyData(_aResults));
            ArrayList _aPageRowIndex = new ArrayList();
            int nRow = 0;

            // The header height is its total text rows times 5, plus 7, and another 5 is added
            // before the body. A header of 5 rows gives 25 + 7 + 5 = 37.
            nCount += 5;
            for (int i = 0; i < _aRowCounts.Count; i++)
            {
                // Each group costs 2 if it opens with a title, plus 5 per row including the title,
                // plus 2. A titled group of 8 rows costs 2 + 40 + 2 = 44.
                if (Convert.ToBoolean(((ArrayList)_aRowCounts[i])[0]))
                {
                    nRow = 2;
                }
                else
                {
                    nRow = 0;
                }
                nRow = nRow + Convert.ToInt32(((ArrayList)_aRowCounts[i])[1]) * 5 + 2;
                nCount = nRow + nCount;

                // The group is added before the check. On overflow the page count grows, the group
                // index i is recorded, and the excess plus 5 carries over to the next page. A
                // total of 113 against a limit of 100 continues at 18.
                if (nCount > footHeight)
                {
                    nPageCount = nPageCount + 1;
                    _aPageRowIndex.Add(i);
                    nCount = nCount - footHeight + 5;
                }
            }

            //Report Sum data
            int nRow1 = GetSumBootRowCount((ArrayList)_aResults[0],
                                           bIsExclTaxTp, 
                                           bIsInclTaxTp);
            // The summary needs 5 per row plus 19. If that does not fit after the body, it gets
            // its own page, marked by _aResults.Count, and the carried height resets to 5.
            if (nCount + nRow1 * 5 + 19 > footHeight)
            {
                nPageCount = nPageCount + 1;
                _aPageRowIndex.Add(_aResults.Count);
                nCount = 5;
            }

            // With no breaks, the list holds only _aResults.Count; otherwise 0 is put first. For n
            // records, [0, 1, n] means a break at group 1 and another before the summary.
            if (_aPageRowIndex.Count < 1)
            {
                _aPageRowIndex.Add(_aResults.Count);
            }
            else
            {
                _aPageRowIndex.Insert(0, 0);
            }
            aPageRowIndex = _aPageRowIndex;


            return nPageCount;
        }

        /// <summary> Get Body data height.
        /// </summary>
        /// <param name="_aResults">The data.</param>
        /// <param name="bIsExclTaxTp">The Tax type.</param>
        /// <param name="bIsInclTaxTp">The Tax type.</param>
        /// <returns>The current data height.</returns>
        public int GetDataHeight(ArrayList _aResults, bool bIsExclTaxTp, bool bIsInclTaxTp)
        {
            // Adds the same header, group and summary heights as GetSalePageCount but without page
            // breaks. It leaves out the 5 added before the body and uses 20 rather than 19 for the
            // summary. A 5-row header, one titled group of 8 rows and 14 summary rows give 32 + 44
            // + 90 = 166.
            int nCount = 0; //Get the data height.
            //Report header
            nCount = GetReportRowCount(GetReportHeader((ArrayList)_aResults[0])) * 5 + 7;

            //Report Data
            ArrayList _aRowCounts = GetBodyDataRowCount(GetPrintBodyData(_aResults));
            for (int i = 0; i < _aRowCounts.Count; i++)
            {
                if (Convert.ToBoolean(((ArrayList)_aRowCounts[i])[0]))
                {
                    nCount = nCount + 2;
                }
                nCount = nCount + Convert.ToInt32(((ArrayList)_aRowCounts[i])[1]) * 5 + 2;
            }

            //Report Sum data
            int nRow1 = GetSumBootRowCount((ArrayList)_aResults[0],
                                           bIsExclTaxTp,
                                           bIsInclTaxTp);
            nCount = nCount + nRow1 * 5 + 20;

            return nCount;
        }

        /// <summary> Get Total row count.
        /// </summary>
        /// <param name="_aResultFooters">The data of footers.</param>
        /// <returns>The count of footers</returns>
        private int GetFooterRowCount(ArrayList _aResultFooters)
        {
            // Sums the line count in slot 0 of each footer row. GetReportFooter stores 1 for its
            // date row and the wrapped count for its text row.
            int nCount = 0;
            for (int i = 0; i < _aResultFooters.Count; i++)
            {
                ArrayList aReportData = (ArrayList)_aResultFooters[i];
                nCount += Convert.ToInt32(aReportData[0]);
            }

            return nCount;
        }

        /// <summary> Get Sum data row count.
        /// </summary>
        /// <param name="_aResultFooter">The footer.</param>
        /// <param name="bIsExclTaxTp">The tax type.</param>
        /// <param name="bIsInclTaxTp">The tax type.</param>
        /// <returns>The count of sum.</returns>
        private int GetSumBootRowCount(ArrayList _aResultFooter, bool bIsExclTaxTp, bool bIsInclTaxTp)
        {
            // Starts from 12 fixed rows, adds 3 when both tax flags are set or 2 when only one is,
            // then adds the footer rows. Both flags with a footer text of 2 lines give 12 + 3 + 1
            // + 2 = 18.
            int nCount = 12;
            if (bIsExclTaxTp & bIsInclTaxTp)
            {
                nCount += 3;
            }
            else if (bIsExclTaxTp | bIsInclTaxTp)
            {
                nCount += 2;
            }
            nCount += GetFooterRowCount(GetReportFooter(_aResultFooter));
            return nCount;
        }

        /// <summary> Get the row count of body-data.
        /// </summary>
        /// <param name="_aRowListResults">The details.</param>
        /// <returns>The row counts of body.</returns>
        private ArrayList GetBodyDataRowCount(ArrayList _aRowListResults)
        {
            // Produces one pair per group: whether the group's first row has the title flag in
            // slot 1, and the group's row count, including any title.
            ArrayList aRowCount = new ArrayList();
            foreach (ArrayList _aRowList in _aRowListResults)
            {
                ArrayList aTitle = new ArrayList();
                bool bIsFirstTime = true;
                foreach (ArrayList _aRows in _aRowList)
                {
                    // Only the first row is examined; the loop runs on over the other rows without
                    // further effect.
                    if (bIsFirstTime
                        && Convert.ToBoolean(_aRows[1]))
                    {
                        aTitle.Add(true);
                        bIsFirstTime = false;
                    }
                    else if (bIsFirstTime)
                    {
                        aTitle.Add(false);
                        bIsFirstTime = false;
                    }

                }

                aTitle.Add(_aRowList.Count);
                aRowCount.Add(aTitle);
            }

            return aRowCount;
        }

        /// <summary> Get the Body data.
        /// </summary>
        /// <param name="_aResults">The details.</param>
        /// <returns>The counts of body.</returns>
        public ArrayList GetPrintBodyData(ArrayList _aResults)
        {
            // Each record becomes one group of rows. A title row goes in front of a group only
            // when the record type changes: types 0, 3 and 4 are weighed, and 1, 2 and 5 are
            // counted, as in GetBodyData. Other types are left out.
            bool bIsWeighted = false;
            bool bIsPcsed = false;
            ArrayList aArrayList = null;
            ArrayList aBodyDataResults = new ArrayList();
            // The format methods also put every row into aPerResult through their ref parameter.
            // Only the per-record lists go into the result.
            ArrayList aPerResult = new ArrayList();

            foreach (ArrayList _aResult in _aResults)
            {
                if (Convert.ToInt32(_aResult[18]) == 0
                   || Convert.ToInt32(_aResult[18]) == 3
                   || Convert.ToInt32(_aResult[18]) == 4)
                {
                    aArrayList = GetWeightFormatResult(_aResult, ref aPerResult);
                    if (bIsWeighted)
                    {
                        aBodyDataResults.Add(aArrayList);
                    }
                    else
                    {
                        // The title goes at index 0 of this record's group. GetBodyDataRowCount
                        // then sees its slot 1 flag, and the height methods count the extra 2.
                        aArrayList.Insert(0, GetDisplayWeightFieldNames());
                        aBodyDataResults.Add(aArrayList);
                        bIsWeighted = true;
                        bIsPcsed = false;
                    }
                }
                else if (Convert.ToInt32(_aResult[18]) == 1
                         || Convert.ToInt32(_aResult[18]) == 2
                         || Convert.ToInt32(_aResult[18]) == 5)
                {
                    aArrayList = GetPcsFormatResult(_aResult, ref aPerResult);
                    if (bIsPcsed)
                    {
                        aBodyDataResults.Add(aArrayList);
                    }
                    else
                    {
                        aArrayList.Insert(0, GetDisplayPcsFieldNames());
                        aBodyDataResults.Add(aArrayList);
                        // Clearing bIsWeighted means the next weighed record opens a new titled
                        // group, so weighed, counted, weighed gives three titles.
                        bIsWeighted = false;
                        bIsPcsed = true;
                    }
                }
            }

            return aBodyDataResults;
        }
        
        /// <summary> Get the PLU details.
        /// </summary>
        /// <param name="_aResults">The details.</param>
        /// <returns>The counts of body.</returns>
        public ArrayList GetBodyData(ArrayList _aResults, ref int nPlayCount)
        {
            // Unlike GetPrintBodyData, this returns one flat row list. nPlayCount is raised once
            // for each title row inserted.
            bool bIsWeighted = false;
            bool bIsPcsed = false;

            // The format methods append straight into aBodyData through their ref list, and their
            // returned lists are not used. nPlayCount is only ever increased, so its incoming
            // value acts as the starting count.
            ArrayList aBodyData = new ArrayList();
            foreach (ArrayList _aData in _aResults)
            {
                if (Convert.ToInt32(_aData[18]) == 0
                    || Convert.ToInt32(_aData[18]) == 3
                    || Convert.ToInt32(_aData[18]) == 4)
                {
                    if (bIsWeighted)
                    {
                        GetWeightFormatResult(_aData, ref aBodyData);
                    }
                    else
                    {
                        nPlayCount = nPlayCount + 1;
                        aBodyData.Add(GetDisplayWeightFieldNames());
                        GetWeightFormatResult(_aData, ref aBodyData);
                        bIsWeighted = true;
                        bIsPcsed = false;
                    }
                }
                else if (Convert.ToInt32(_aData[18]) == 1
                    || Convert.ToInt32(_aData[18]) == 2
                    || Convert.ToInt32(_aData[18]) == 5)
                {
                    if (bIsPcsed)
                    {
                        GetPcsFormatResult(_aData, ref aBodyData);
                    }
                    else
                    {
                        nPlayCount = nPlayCount + 1;
                        aBodyData.Add(GetDisplayPcsFieldNames());
                        GetPcsFormatResult(_aData, ref aBodyData);
                        bIsWeighted = false;
                        bIsPcsed = true;
                    }
                }
            }
            return aBodyData;
        }

        /// <summary> Get report row count.
        /// </summary>
        /// <param name="_aResultHeaders">The collection of row</param>
        /// <returns>The row count</returns>
        private int GetReportRowCount(ArrayList _aResultHeaders)
        {
            // Sums slot 0 of each header row, where GetReportHeader stores that row's line count.
            int nCount = 0;
            for (int i = 0; i < _aResultHeaders.Count; i++)
            {
                ArrayList aReportData = (ArrayList)_aResultHeaders[i];
                nCount += Convert.ToInt32(aReportData[0]);
            }

            return nCount;
        }

        /// <summary> Get the page header
        /// </summary>
        /// <param name="_aResultFirst">The first data of master-table.</param>
        /// <returns>data for display.</returns>
        public ArrayList GetReportHeader(ArrayList _aResultFirst)
        {
            // Each header row starts with its line count and a flag, followed by one or two text
            // cells. The first row's count is the wrapped height of its text, and every other row
            // counts 1.
            ArrayList aResult = new ArrayList();

            //Head address Title
            ArrayList aArrayList = new ArrayList();

            string strCHTXT1 = GetFontToText(_aResultFirst[65].ToString());
            // The column 65 text is measured at 40 characters per line, and the result also
            // overwrites nChageCount.
            nChageCount = GetStrCount(strCHTXT1, 40);

            aArrayList.Add(nChageCount);
            aArrayList.Add(true);
            aArrayList.Add(strCHTXT1);

            aResult.Add(aArrayList);

            //Receipt No. and Scale Name
            aArrayList = new ArrayList();
            aArrayList.Add(1);
            aArrayList.Add(false);
            aArrayList.Add(ResourceManage.GetString("Receipt No.") + _aResultFirst[12].ToString());
            aArrayList.Add(ResourceManage.GetString("Scale :") + ScaleName);
            aResult.Add(aArrayList);

            //mkt network
            string strData = ResourceManage.GetString("NetWork No.") + DeptName;
            string strCustomer = "";
            // The cast requires column 171 to hold a boxed int. Zero or negative values leave the
            // customer cell empty.
            int nCustomerNo = (int)_aResultFirst[171];
            if (nCustomerNo > 0)
            { 
                strCustomer = "Customer No. " + nCustomerNo.ToString();
            }

            //Operator
            string strOperator = ResourceManage.GetString("Operator :") + GetFontToText(_aResultFirst[5].ToString());

            // The operator row, from column 5, is built before the network row but added after it.
            // The row order is title, receipt, network, operator, date.
            aArrayList = new ArrayList();
            aArrayList.Add(1);
            aArrayList.Add(false);
            aArrayList.Add(strData);
            aArrayList.Add(strCustomer);
            aResult.Add(aArrayList);

            aArrayList = new ArrayList();
            aArrayList.Add(1);
            aArrayList.Add(true);
            aArrayList.Add(strOperator);
            aArrayList.Add("");
            aResult.Add(aArrayList);

            //Date&Time
            aArrayList = new ArrayList();
            aArrayList.Add(1);
            aArrayList.Add(false);
            // The date and start time come from the preformatted StartDateDate and StartDateTime
            // strings, not from StartDate.
            aArrayList.Add(ResourceManage.GetString("Date :") + StartDateDate);
            aArrayList.Add(ResourceManage.GetString("Start Time :") + StartDateTime);
            aResult.Add(aArrayList);

            return aResult;
        }

        /// <summary> Get font from text.
        /// </summary>
        /// <param name="strOpertName">string value</param>
        /// <returns>string val</returns>
        private string GetFontToText(string strOpertName)
        {
            // Turns stored description text into plain text through SlpDescTextUtils; every text
            // column shown on the receipt passes through here.
            return SlpDescTextUtils.GetAsText(strOpertName);
        }

        /// <summary> Get report footer
        /// </summary>
        /// <param name="_ResultFirst">The first data of master-table.</param>
        /// <returns>data for display</returns>
        public ArrayList GetReportFooter(ArrayList _ResultFirst)
        {
            // Builds two rows: the end date and time from EndDateDate and EndDateTime, then the
            // column 66 text with its wrapped line count, which also overwrites nChageCount.
            ArrayList aResult = new ArrayList();

            ArrayList aArrayList = new ArrayList();
            aArrayList = new ArrayList();
            aArrayList.Add(1);
            aArrayList.Add(false);
            aArrayList.Add(ResourceManage.GetString("Date :") + EndDateDate);
            aArrayList.Add(ResourceManage.GetString("End Time :") + EndDateTime);
            aResult.Add(aArrayList);

            string strCHTXT1 = GetFontToText(_ResultFirst[66].ToString());
            nChageCount = GetStrCount(strCHTXT1, 40);
            aArrayList = new ArrayList();
            aArrayList.Add(nChageCount);
            aArrayList.Add(true);
            aArrayList.Add(strCHTXT1);
            aResult.Add(aArrayList);

            return aResult;
        }

        /// <summary> Get chang string  to count .
        /// </summary>
        /// <param name="_aCondition">string value</param>
        /// <param name="nRowLength">The row length.</param>
        /// <returns>data for display</returns>
        private int GetStrCount(string _aCondition,int nRowLength)
        {
            // Counts display lines for text wrapped at nRowLength. Each CR LF-ended segment adds
            // one line plus its extra wrapped lines, and the starting 1 covers the final segment.
            // ABC, CR LF, DEF at width 40 gives 2, and 90 characters without breaks gives 3.
            int nResult = 1;
            int nIndex = -1;
            string strvalue = _aCondition;
            string strRemoveValue = null;
            nIndex = strvalue.IndexOf("\r\n");
          
            // The loop stops at a line break in position 0. An empty line, or text that starts
            // with CR LF, leaves the rest to be measured as one tail, break characters included.
            while (nIndex > 0)
            {
                strRemoveValue = strvalue.Substring(0, nIndex);
                nResult = nResult + 1+ GetFieldRowCount(strRemoveValue, nRowLength);
                
                strvalue = strvalue.Substring(nIndex + 2);
                nIndex = strvalue.IndexOf("\r\n");
            }                

            if (strvalue != null
                && strvalue.Length > nRowLength)
            {
                // Adds one line for each full nRowLength beyond the first. For 90 characters at
                // width 40, j steps through 90 and 50, adding 2.
                for (int j = strvalue.Length; j > nRowLength; j -= nRowLength)
                {
                    nResult++;
                }
            }

            return nResult;
        }

        /// <summary> Get readme count .
        /// </summary>
        /// <param name="_aCondition">string value</param>
        /// <param name="nRowLength">The row length.</param>
        /// <returns>data for display</returns>
        private int GetFieldRowCount(string _aCondition, int nRowLength)
        {
            // Returns the wrapped lines beyond the first: 80 characters at width 40 gives 1, 81
            // gives 2, and null or short text gives 0.
            int nResult = 0;          

            if (_aCondition != null
                && _aCondition.Length > nRowLength)
            {
                for (int j = _aCondition.Length; j > nRowLength; j -= nRowLength)
                {
                    nResult++;
                }
            }
            return nResult;
        }

        /// <summary> Get chang string  to count .
        /// </summary>
        /// <param name="_aCondition">string value</param>
        /// <param name="nRowLength">The row length.</param>
        /// <returns>data for display</returns>
        private ArrayList GetStrALCount(string _aCondition, int nRowLength)
        {
            // Returns the line strings themselves, cut at each CR LF and every nRowLength
            // characters. 95 characters at width 40 give pieces of 40, 40 and 15, and empty text
            // gives one empty string.
            ArrayList aResult = new ArrayList();
            int nIndex = -1;
            string strvalue = _aCondition;
            string strRemoveValue = null;
            nIndex = strvalue.IndexOf("\r\n");
            // As in GetStrCount, a break at position 0 ends the loop, and the rest is cut into
            // pieces as one tail, break included.
            while (nIndex > 0)
            {
                strRemoveValue = strvalue.Substring(0, nIndex);
                // A segment of exactly nRowLength characters stays one piece, because the loop
                // needs strictly more characters than that.
                for (int j = strRemoveValue.Length; j > nRowLength; j -= nRowLength)
                {
                    aResult.Add(strRemoveValue.Substring(0, nRowLength));
                    strRemoveValue = strRemoveValue.Substring(nRowLength);
                }
                aResult.Add(strRemoveValue);
                strvalue = strvalue.Substring(nIndex + 2);
                nIndex = strvalue.IndexOf("\r\n");
            }
            if (strvalue != null)
            {
                for (int j = strvalue.Length; j > nRowLength; j -= nRowLength)
                {
                    aResult.Add(strvalue.Substring(0, nRowLength));
                    strvalue = strvalue.Substring(nRowLength);
                }
                aResult.Add(strvalue);
            }
            return aResult;
        }
        #endregion
        #endregion

    }
}
