/*
 * Builds the rows of a production report in one of two modes chosen at construction:
 * per-transaction production or per-PLU production. The constructor picks a field list, and
 * InitReportFileds filters and orders it into m_aFields. GetSourceList loads the raw rows into
 * allList. GetTotalRecords and GetDisplayRecords turn those raw rows into display rows, and
 * CalculateProdReportSummary and FormatProdReportLines add a total row and format values. Raw rows
 * use fixed column indexes. Display rows follow m_aFields, plus a description column after the PLU
 * number and, when bFirstColumnIsCalColumn is set, a leading blank column. Most methods change the
 * row ArrayLists in place.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Utils.Util;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    #region PluProd
    /// <summary>
    /// IsTranProd selects the branch taken in each override and the raw column that holds the PLU
    /// number: 4 in transaction mode, 3 otherwise.
    /// </summary>
    public class PluProd : BaseGenerator
    {
        #region Members
        private bool IsTranProd = false;
        public int orderField;
        /// <summary>
        /// Selects the filtering in GetProdOrSalesData. With 0, columns 16 to 18 are added into 4
        /// to 6. With 1, only rows with a nonzero value in 4 to 6 are kept. With 2, only rows with
        /// a nonzero value in 16 to 18 are kept, and those values move into 4 to 6.
        /// </summary>
        public int nProdorSales = 0;

        /// <summary>
        /// GetDisplayRecords reads indexes 0 to 3 of this list for field ids 902 to 905, so it must
        /// hold enough tables for the highest such id printed. This class never fills it.
        /// </summary>
        public List<SlpDbTable> m_PriceMasterTableList = new List<SlpDbTable>();  // for bug 14250
        #endregion

        #region Constructor
        /// <summary>
        /// IsTranProd is set before InitReportFileds runs because the field filter inside it
        /// depends on the mode.
        /// </summary>
        public PluProd(SlpClient slp_client, bool IsTranProdShow)
            : base(slp_client)
        {
            IsTranProd = IsTranProdShow;
            if (IsTranProd)
            {
                InitReportFileds(SlpApp.theApp.theSetup.m_SlpSetupProdTransaction.m_aTransactionProdFields.m_aFields);
            }
            else
            {
                InitReportFileds(SlpApp.theApp.theSetup.m_SlpSetupProdReport.GetPluProdFieldsWithExtension().m_aFields);  // for bug 14250, include pricemaster fields(900 ~ 999)
            }
        }
        #endregion


        #region Override Methods
        protected override void InitReportFileds(ArrayList aReportFileds)
        {
            try
            {
                m_aFields = new ArrayList();

                foreach (SlpField field in aReportFileds)
                {
                    if (IsTranProd)
                    {
                        // Ids 0, 1, 2, 18, 19 and 20 are dropped in transaction mode, and only ids
                        // 1 and 2 otherwise, even when they are marked for printing.
                        if (field.m_nId == 2 || field.m_nId == 1
                        || field.m_nId == 0 || field.m_nId == 18
                        || field.m_nId == 19 || field.m_nId == 20)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (field.m_nId == 2 || field.m_nId == 1)
                        {
                            continue;
                        }
                    }

                    if (field.m_bIsPrint)
                    {
                        m_aFields.Add(field);
                    }
                }

                // Display columns follow this sorted order, so every method that walks m_aFields
                // by position depends on this sort.
                IComparer comparer = new ProdReportFieldComparer();
                m_aFields.Sort(comparer);

                // An editable first field makes every header and display row start with a blank
                // column, and the later methods shift their column indexes by one for it.
                if (m_aFields.Count > 0)
                {
                    if (((SlpField)m_aFields[0]).m_bIsEdit)
                    {
                        bFirstColumnIsCalColumn = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the raw column indexes of the PLU number, the scale and, in transaction mode only,
        /// the date, then loads the rows between StartDate and EndDate into allList.
        /// </summary>
        protected override void GetSourceList()
        {
            if (IsTranProd)
            {
                pluColId = 4;
                scaleColId = 2;
                dateSpeColId = 1;
                slpClient.GetSelectProdRecords(SlpProdTableId.PROD_TRANSACTION, null, StartDate.ToShortDateString(), EndDate.ToShortDateString(), out allList);
            }
            else
            {
                pluColId = 3;
                scaleColId = 2;
                // The PLU-mode range covers whole days: the same StartDate and EndDate day gives
                // bounds from 0:00:00 to 23:59:59 of that day.
                slpClient.GetSelectProdRecords(SlpProdTableId.PROD_PLU, null, StartDate.ToString("yyyy-MM-dd 0:00:00"), EndDate.ToString("yyyy-MM-dd 23:59:59"), out allList);
            }
        }

        /// <summary>
        /// Transaction rows pass through unchanged; GetTranProdRecords merges them later. PLU rows
        /// are first filtered by nProdorSales and then merged into one row per PLU number.
        /// </summary>
        protected override ArrayList GetTotalRecords(ArrayList array_list)
        {
            int nTemp = int.MinValue;
            int nTotal = 0;

            if (IsTranProd)
            {
                return array_list;
            }

            array_list = GetProdOrSalesData(array_list);
            
            // Sort the ArrayList by PluNo
            IComparer comparar = new ArrayComparerByNumeric(3);
            // The sort makes rows with the same PLU number adjacent, which the single pass below
            // relies on. nTemp starts at int.MinValue so the first row always opens a group.
            array_list.Sort(comparar);

            // Calculate the quantity
            ArrayList total_list = new ArrayList();

            // Get total
            foreach (ArrayList row in array_list)
            {
                // The casts unbox directly, so column 3 and every editable field's column must
                // hold boxed ints. Each group's first row is stored in total_list and receives the
                // sums. Example: two rows for PLU 5 with an editable column holding 3 and 4 leave
                // one row for PLU 5 holding 7.
                if ((int)row[3] != nTemp)
                {
                    nTemp = (int)row[3];
                    total_list.Add(row);
                }
                else
                {
                    ArrayList total_row = (ArrayList)total_list[total_list.Count - 1];
                    // Only editable fields are summed; the other columns keep the values of the
                    // group's first row.
                    foreach (SlpField field in m_aFields)
                    {
                        if (field.m_bIsEdit)
                        {
                            nTotal = (int)total_row[field.m_nId];
                            nTotal += (int)row[field.m_nId];
                            total_row[field.m_nId] = nTotal;
                        }
                    }
                }
            }

            return total_list;
        }

        /// <summary>
        /// Example with nProdorSales 0: column 4 = 2 and column 16 = 3 give column 4 = 5. Any value
        /// other than 0, 1 or 2 keeps every row unchanged.
        /// </summary>
        private ArrayList GetProdOrSalesData(ArrayList array_list)
        {
            ArrayList totalList = new ArrayList();
            foreach (ArrayList row in array_list)
            {
                if (nProdorSales == 0)
                {
                    row[4] = Convert.ToInt32(row[4]) + Convert.ToInt32(row[16]);
                    row[5] = Convert.ToInt32(row[5]) + Convert.ToInt32(row[17]);
                    row[6] = Convert.ToInt32(row[6]) + Convert.ToInt32(row[18]);
                }
                else
                {
                    if (nProdorSales == 1)
                    {
                        if (Convert.ToInt32(row[4]) == 0
                         && Convert.ToInt32(row[5]) == 0
                            && Convert.ToInt32(row[6]) == 0)
                        {
                            continue;
                        }
                    }
                    else if (nProdorSales == 2)
                    {

                        if (Convert.ToInt32(row[16]) == 0
                                && Convert.ToInt32(row[17]) == 0
                            && Convert.ToInt32(row[18]) == 0)
                        {
                            continue;
                        }
                        row[4] = row[16];
                        row[5] = row[17];
                        row[6] = row[18];
                    }

                }
                totalList.Add(row);

            }
            return totalList;
        }

        /// <summary>
        /// Must match the column layout of GetDisplayRecords. A Description header follows the PLU
        /// number field (id 3, or id 4 in transaction mode), and a blank header comes first when
        /// the leading column is the calculated one.
        /// </summary>
        public override ArrayList GetDisplayProdReportFieldNames()
        {
            ArrayList display_field_names = new ArrayList();
            foreach (SlpField field in m_aFields)
            {
                display_field_names.Add(field.m_sName);

                if (!IsTranProd && field.m_nId == 3)
                {
                    display_field_names.Add(ResourceManage.GetString("Description"));
                }
                else if (IsTranProd && field.m_nId == 4)
                {
                    display_field_names.Add(ResourceManage.GetString("Description"));
                }
            }

            if (bFirstColumnIsCalColumn)
            {
                display_field_names.Insert(0, "     ");
            }

            return display_field_names;
        }

        /// <summary>
        /// Sorts the raw rows by orderField, merges transaction rows by PLU, then emits one display
        /// row per row following m_aFields. The sort runs before the merge, so merged transaction
        /// rows keep the order in which each PLU first occurs.
        /// </summary>
        protected override ArrayList GetDisplayRecords(ArrayList array_list)
        {
            // Sort the ArrayList by orderField
            IComparer comparar = new ArrayComparerByNumeric(orderField);
            array_list.Sort(comparar);
            ArrayList display_list = new ArrayList();

            PluSummary table = null;  // for bug 14250
            int nPluNoId = 3;
            if (IsTranProd)
            {
                array_list = GetTranProdRecords(array_list);
                nPluNoId = 4;
            }
            foreach (ArrayList row in array_list)
            {
                ArrayList display_row = new ArrayList();
                foreach (SlpField field in m_aFields)
                {
                    // bug 14250
                    if (!IsTranProd && field.m_nId > 19)
                    {
                        int fieldValue;
                        string sValue = "0";
                        SlpDbTable pmTable = null;
                        if (int.TryParse(row[nPluNoId].ToString(), out fieldValue))
                        {
                            if (field.m_nId == 901)
                            {
                                table = slpClient.GetPluSummary((long)fieldValue);
                                if (table != null)
                                {
                                    sValue = table.m_nPrice.ToString();
                                }
                            }

                            else
                            {
                                switch (field.m_nId)
                                {
                                    case 902:  // price0
                                        pmTable = m_PriceMasterTableList[0];
                                        break;
                                    case 903:
                                        pmTable = m_PriceMasterTableList[1];
                                        break;
                                    case 904:
                                        pmTable = m_PriceMasterTableList[2];
                                        break;
                                    case 905:  // price3
                                        pmTable = m_PriceMasterTableList[3];
                                        break;

                                }

                                if (pmTable != null)
                                {
                                    DataTable dt;
                                    pmTable.Get((long)fieldValue, out dt);
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        // fieldValue is reused here to carry the price read from
                                        // the first matching price master row.
                                        fieldValue = pmTable.GetNumericValue(dt.Rows[0], (int)PriceMasterFieldId.PriceValue);
                                        sValue = fieldValue.ToString();
                                    }
                                }
                            }
                        }
                        display_row.Add(sValue);
                    }
                    else
                    {
                        display_row.Add(row[field.m_nId]);

                        // The description is added right after the PLU number, which gives the
                        // extra display column that the other methods step over. A PLU number that
                        // fails to convert becomes 0 before the lookup.
                        if (field.m_nId == nPluNoId)
                        {
                            int myPluNo = 0;
                            try
                            {
                                myPluNo = Convert.ToInt32(row[nPluNoId].ToString());
                            }
                            catch { myPluNo = 0; }

                            table = slpClient.GetPluSummary(myPluNo);
                            if (table != null)
                            {
                                display_row.Add(table.m_sDescLine);
                            }
                            else
                            {
                                display_row.Add(ResourceManage.GetString("<PLU Not On File>"));
                            }
                        }
                    }
                }

                // The blank placeholder keeps the row aligned with the blank header added in
                // GetDisplayProdReportFieldNames.
                if (bFirstColumnIsCalColumn)
                {
                    display_row.Insert(0, " ");
                }

                display_list.Add(display_row);
            }

            return display_list;
        }

        /// <summary>
        /// Collapses transaction rows into one row per PLU number (column 4), keeping the first row
        /// seen for each PLU. Later rows' columns 14 to 17 are folded into it: added, or subtracted
        /// when that row's column 5 is 2. Example: a first row with column 5 = 2 and column 14 = 5
        /// is stored as -5, and a later row with column 5 = 1 and column 14 = 8 brings it to 3.
        /// </summary>
        private ArrayList GetTranProdRecords(ArrayList data_list)
        {
            int nTemp = 0;
            ArrayList all_list = new ArrayList();
            foreach (ArrayList row in data_list)
            {
                nTemp++;
                if (nTemp == 1)
                {
                    // Column 21 is set to the date and column 22 to the hour and minute, each
                    // padded to two digits, so 9:05 becomes "0905".
                    DateTime dt = Convert.ToDateTime(row[21]);
                    row[21] = dt.Date.ToString();
                    DateTime dt1 = Convert.ToDateTime(row[22]);
                    row[22] = dt1.Hour.ToString("D2") + dt1.Minute.ToString("D2");

                    //Calculate Down Time
                    if (Convert.ToInt32(row[5]) == 2)
                    {
                        // A first row of type 2 is negated, so it enters the total with the same
                        // sign that later type-2 rows get by subtraction.
                        row[14] = 0 - Convert.ToInt32(row[14]);
                        row[15] = 0 - Convert.ToInt32(row[15]);
                        row[16] = 0 - Convert.ToInt32(row[16]);
                        row[17] = 0 - Convert.ToInt32(row[17]);  // for bug 16870
                    }

                    all_list.Add(row);
                    continue;
                }
                else
                {
                    int nPluNo = Convert.ToInt32(row[4]);
                    bool bExitInAllList = false;
                    // The loop does not stop at a match, but each PLU is added only once, so at
                    // most one kept row matches.
                    foreach (ArrayList listrow in all_list)
                    {
                        if (nPluNo == Convert.ToInt32(listrow[4]))
                        {
                            if (Convert.ToInt32(row[5]) == 2)
                            {
                                listrow[14] = Convert.ToInt32(listrow[14]) - Convert.ToInt32(row[14]);
                                listrow[15] = Convert.ToInt32(listrow[15]) - Convert.ToInt32(row[15]);
                                listrow[16] = Convert.ToInt32(listrow[16]) - Convert.ToInt32(row[16]);
                                listrow[17] = Convert.ToInt32(listrow[17]) - Convert.ToInt32(row[17]);  // for bug 16870
                            }
                            else
                            {
                                listrow[14] = Convert.ToInt32(listrow[14]) + Convert.ToInt32(row[14]);
                                listrow[15] = Convert.ToInt32(listrow[15]) + Convert.ToInt32(row[15]);
                                listrow[16] = Convert.ToInt32(listrow[16]) + Convert.ToInt32(row[16]);
                                listrow[17] = Convert.ToInt32(listrow[17]) + Convert.ToInt32(row[17]);  // for bug 16870

                            }
                            bExitInAllList = true;
                        }
                    }
                    // A row with a new PLU is normalised the same way as the first row before it
                    // is kept.
                    if (!bExitInAllList)
                    {
                        DateTime dt = Convert.ToDateTime(row[21]);
                        row[21] = dt.Date.ToString();
                        DateTime dt1 = Convert.ToDateTime(row[22]);
                        row[22] = dt1.Hour.ToString("D2") + dt1.Minute.ToString("D2");

                        //Calculate Down Time.
                        if (Convert.ToInt32(row[5]) == 2)
                        {
                            row[14] = 0 - Convert.ToInt32(row[14]);
                            row[15] = 0 - Convert.ToInt32(row[15]);
                            row[16] = 0 - Convert.ToInt32(row[16]);
                            row[17] = 0 - Convert.ToInt32(row[17]);  // for bug 16870
                        }
                        all_list.Add(row);
                    }

                }


            }
            return all_list;
        }

        /// <summary>
        /// Appends one total row to data_list, starting with the localised Total label; an empty
        /// list gets nothing. In transaction mode the totals are empty, so the appended row holds
        /// only the label.
        /// </summary>
        protected override void CalculateProdReportSummary(ArrayList data_list)
        {
            if (data_list.Count <= 0)
            {
                return;
            }

            ArrayList totalValue = new ArrayList();
            if (IsTranProd)
            {
                totalValue = CalculateTranProdReportSummary(data_list);
            }
            else
            {
                totalValue = CalculatePLUProdReportSummary(data_list);
            }

            ArrayList totalList = new ArrayList();
            totalList.Add(ResourceManage.GetString("Total"));
            foreach (object  v in totalValue)
            {
                totalList.Add(v);
            }
            data_list.Add(totalList);
        }

        private ArrayList CalculateTranProdReportSummary(ArrayList data_list)
        {
            ArrayList totalValue = new ArrayList();
            return totalValue;
        }

        /// <summary>
        /// Builds totals aligned with display columns 1 onward, leaving column 0 for the Total
        /// label, so totalValue[i - 1] pairs with row[i]. The first row fills ints for editable
        /// fields and blanks for the rest, and later rows add into the same positions. The PLU
        /// field (id 3) spans the PLU number and description columns, so i skips an extra step
        /// there.
        /// </summary>
        private ArrayList CalculatePLUProdReportSummary(ArrayList data_list)
        {
            ArrayList totalValue = new ArrayList();
            int nTemp = 0;
            int nIndex = 0;
            foreach (ArrayList row in data_list)
            {
                nIndex = 0;
                for (int i = 1; i < row.Count; i++)
                {
                    if (nTemp == 0)
                    {
                        // With the calculated column, display column 0 is the blank placeholder,
                        // so column i pairs with m_aFields[nIndex]. Example: fields C (editable),
                        // PLU, A (editable) give rows [" ", c, plu, desc, a] and totals [c, "",
                        // "", a].
                        if (bFirstColumnIsCalColumn)
                        {
                            if (((SlpField)m_aFields[nIndex]).m_bIsEdit)
                            {
                                totalValue.Add(Convert.ToInt32(row[i]));
                            }
                            else if (((SlpField)m_aFields[nIndex]).m_nId == 3)
                            {
                                totalValue.Add("");
                                totalValue.Add("");
                                i++;
                            }
                            else
                            {
                                totalValue.Add("");
                            }

                        }
                        else // For Bug 12823
                        {
                            // Without the calculated column, display column 0 is m_aFields[0] and
                            // is covered by the label, so column i pairs with m_aFields[nIndex +
                            // 1]. If m_aFields[0] is the PLU field, its description column is
                            // skipped first. Example: fields PLU, A (editable), B give totals ["",
                            // a, ""].
                            if (nIndex == 0 && ((SlpField)m_aFields[nIndex]).m_nId == 3)
                            {
                                totalValue.Add("");
                                i++;
                            }
                            if (((SlpField)m_aFields[nIndex + 1]).m_bIsEdit)
                            {
                                totalValue.Add(Convert.ToInt32(row[i]));
                            }
                            else if (((SlpField)m_aFields[nIndex + 1]).m_nId == 3)
                            {
                                totalValue.Add("");
                                totalValue.Add("");
                                i++;
                            }
                            else
                            {
                                totalValue.Add("");
                            }
                        }
                    }
                    else
                    {
                        if (bFirstColumnIsCalColumn)
                        {
                            if (((SlpField)m_aFields[nIndex]).m_bIsEdit)
                            {
                                // On later rows only editable positions change; the blanks set by
                                // the first row stay.
                                totalValue[i - 1] = Convert.ToInt32(totalValue[i - 1]) + Convert.ToInt32(row[i]);
                            }
                            else if (((SlpField)m_aFields[nIndex]).m_nId == 3)
                            {
                                i++;
                            }
                        }
                        else // For Bug 12823
                        {
                            if (nIndex == 0 && ((SlpField)m_aFields[nIndex]).m_nId == 3)
                            {
                                i++;
                            }
                            if (((SlpField)m_aFields[nIndex + 1]).m_bIsEdit)
                            {
                                totalValue[i - 1] = Convert.ToInt32(totalValue[i - 1]) + Convert.ToInt32(row[i]);
                            }
                            else if (((SlpField)m_aFields[nIndex + 1]).m_nId == 3)
                            {
                                i++;
                            }
                        }
                    }
                    nIndex++;

                }
                nTemp++;
            }
            return totalValue;
        }

        /// <summary>
        /// Rewrites, in place, the cells of fields that have decimal digits, using
        /// SlpField.FormatValue. temp_field_id tracks the display column of field i. It takes one
        /// extra step after the PLU field to pass the description, and is offset by one when the
        /// calculated column leads.
        /// </summary>
        protected override void FormatProdReportLines(ArrayList source_list)
        {
            if (m_aFields.Count == 0)
            {
                return;
            }

            string sDisValue = null;
            foreach (ArrayList row in source_list)
            {
                int temp_field_id = 0;

                for (int i = 0; i < m_aFields.Count; i++)
                {
                    SlpField field = (SlpField)m_aFields[i];
                    if (field != null)
                    {
                        try
                        {
                            if (bFirstColumnIsCalColumn)
                            {
                                if ( field.m_nDecPtDigits > 0)
                                {
                                    // Negatives are formatted from their absolute value and then
                                    // prefixed: -1234 formats 1234 and adds "-".
                                    if (Convert.ToInt32(row[temp_field_id + 1]) < 0)
                                    {
                                        int value = Math.Abs(Convert.ToInt32(row[temp_field_id + 1]));
                                        sDisValue = field.FormatValue(value);
                                        row[temp_field_id + 1] = "-" + sDisValue;
                                    }
                                    else
                                    {
                                        sDisValue = field.FormatValue(Convert.ToInt32(row[temp_field_id + 1]));
                                        row[temp_field_id + 1] = sDisValue;
                                    }
                                }
                                else if (IsTranProd && ((SlpField)m_aFields[i]).m_nId == 4)
                                {
                                    temp_field_id++;
                                }
                                else if (!IsTranProd && ((SlpField)m_aFields[i]).m_nId == 3)
                                {
                                    temp_field_id++;
                                }
                            }
                            else
                            {
                                if (IsTranProd && ((SlpField)m_aFields[i]).m_nId == 4)
                                {
                                    temp_field_id++;
                                }
                                else if (!IsTranProd && ((SlpField)m_aFields[i]).m_nId == 3)
                                {
                                    temp_field_id++;
                                }
                                else if (field.m_nDecPtDigits > 0)
                                {
                                    if (Convert.ToInt32(row[temp_field_id]) < 0)
                                    {
                                        int value = Math.Abs(Convert.ToInt32(row[temp_field_id]));
                                        sDisValue = field.FormatValue(value);
                                        row[temp_field_id] = "-" + sDisValue;
                                    }
                                    else
                                    {
                                        sDisValue = field.FormatValue(Convert.ToInt32(row[temp_field_id]));
                                        row[temp_field_id] = sDisValue;
                                    }
                                }
                            }

                        }
                        catch
                        {
                        }
                    }

                    // Because of the empty catch, a cell that fails to convert or format keeps its
                    // old value, and the rest of the row is still processed.
                    temp_field_id++;
                }
            }
        }

        /// <summary>
        /// Cuts each row's description cell to the text before the first CR LF. The cell read is
        /// the one after the PLU field's position in m_aFields (id 3, or id 4 in transaction mode).
        /// Lists with fewer than two rows are returned untouched.
        /// </summary>
        public ArrayList GetFirstRowData(ArrayList aTotalRecords)
        {
            if (aTotalRecords.Count < 2)
            {
                return aTotalRecords;
            }

            if (!IsTranProd)
            {
                foreach (ArrayList row in aTotalRecords)
                {
                    int nIndex = 0;
                    foreach (object field in m_aFields)
                    {
                        if (((SlpField)field).m_nId == 3)
                        {
                            string sFieldValue = row[nIndex + 1].ToString();
                            int nRetIndex = sFieldValue.IndexOf("\r\n");
                            // No line break, or one at position 0, leaves the cell unchanged.
                            if (nRetIndex <= 0)
                            {
                                break;
                            }

                            row[nIndex + 1] = sFieldValue.Substring(0, nRetIndex);
                            break;
                        }

                        nIndex++;
                    }
                }
            }
            else
            {
                foreach (ArrayList row in aTotalRecords)
                {
                    int nIndex = 0;
                    foreach (object field in m_aFields)
                    {
                        if (((SlpField)field).m_nId == 4)
                        {
                            string sFieldValue = row[nIndex + 1].ToString();
                            int nRetIndex = sFieldValue.IndexOf("\r\n");
                            if (nRetIndex <= 0)
                            {
                                break;
                            }

                            row[nIndex + 1] = sFieldValue.Substring(0, nRetIndex);
                            break;
                        }

                        nIndex++;
                    }
                }
            }

            return aTotalRecords;
        }

        #endregion
    }
    #endregion
}
