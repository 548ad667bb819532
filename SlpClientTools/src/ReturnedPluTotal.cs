/*
 * Builds a per-PLU total report of returned items over a date range, as a BaseGenerator subclass
 * whose overrides fetch, merge, lay out, total and format the rows. Records are fetched for whole
 * days, then merged so that each PLU number keeps one row whose editable fields hold sums. Display
 * rows add a description column after the PLU column, plus a leading blank column when the first
 * field is editable. A "Total" row summing the editable columns can be appended, and fields with
 * decimal digits are formatted in place. Every column-index calculation depends on the shared
 * m_aFields list and on bFirstColumnIsCalColumn.
 */
#region Using Directives

using System;
using System.IO;
using System.Text;
using System.Web;
using System.Collections;

using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;

#endregion
namespace Teltavik.Slp.SlpClientTools
{
    public class ReturnedPluTotal : BaseGenerator
    {
        /// <summary>
        /// Record index (a field id) that GetDisplayRecords uses to sort rows numerically before
        /// building display rows.
        /// </summary>
        public int orderField;

        #region Constructors
        /// <summary>
        /// Slp system constructor
        /// </summary>
        public ReturnedPluTotal(SlpClient slp_client)
            : base(slp_client)
        {
            // Builds m_aFields from the setup's returned-PLU field list, so the column layout is
            // fixed once construction finishes.
            InitReportFileds(theApp.theSetup.m_SlpSetupProdReport.m_aReturnedPluTotalFields.m_aFields);
        }

        protected override void InitReportFileds(ArrayList aReportFileds)
        {
            // Any exception is swallowed, which can leave m_aFields partly filled and
            // bFirstColumnIsCalColumn unset.
            try
            {
                this.m_aFields = new ArrayList();
                foreach (SlpField slpField in aReportFileds)
                {
                    // Fields with ids 1 and 2 are dropped whatever their print flag, and so is any
                    // field that is not marked for printing.
                    if ((slpField.m_nId != 2) && (slpField.m_nId != 1) &&
                        slpField.m_bIsPrint == true)
                        this.m_aFields.Add(slpField);
                }
                IComparer myComparer = (IComparer)new ProdReportFieldComparer();
                // The sorted order becomes the column order used by the header, display, summary
                // and formatting methods.
                this.m_aFields.Sort(myComparer);

                // When this is set, every data cell sits one column to the right of its field's
                // position in m_aFields.
                if ((this.m_aFields.Count > 0) &&
                    ((SlpField)this.m_aFields[0]).m_bIsEdit == true)
                    this.bFirstColumnIsCalColumn = true;
            }
            catch { }
        }
        #endregion Constructors

        #region Protected_Methods
        protected override void GetSourceList()
        {
            // These column ids are handed to the base class along with the fetched records.
            this.scaleColId = (int)SlpProduceFieldId.rec_scaleno;
            this.pluColId = (int)SlpProduceFieldId.plu_id;
            // The dates are widened to whole days, so a start and end on the same day cover that
            // day from midnight through 23:59:59.
            this.slpClient.GetSelectProdRecords(SlpProdTableId.prod_for_returned_plu_report,
                null, this.StartDate.ToString("yyyy-MM-dd 0:00:00"),
                this.EndDate.ToString("yyyy-MM-dd 23:59:59"),
                out this.allList);
        }

        protected override ArrayList GetTotalRecords(ArrayList array_list)
        {
            // The int.MinValue sentinel makes the first record open a new group.
            int nRecordNo = int.MinValue;
            int currentValue = 0;
            IComparer myComparer =
                (IComparer)new ArrayComparerByNumeric((int)SlpProduceFieldId.plu_id);
            // Sorting by PLU makes all rows for one PLU adjacent, so a single pass can merge them.
            array_list.Sort(myComparer);

            ArrayList total_array = new ArrayList();
            foreach (ArrayList item in array_list)
            {
                if ((int)item[(int)SlpProduceFieldId.plu_id] != nRecordNo)
                {
                    nRecordNo = (int)item[(int)SlpProduceFieldId.plu_id];
                    // The group's first record object is kept and later added into, so the
                    // caller's rows are changed as well.
                    total_array.Add(item);
                }
                else
                {
                    ArrayList tempArray =
                        (ArrayList)total_array[total_array.Count - 1];
                    foreach (SlpField eachSlpField in this.m_aFields)
                    {
                        // Only editable fields are summed; every other field keeps the first
                        // record's value.
                        if (eachSlpField.m_bIsEdit == false)
                            continue;
                        // For example, two rows for PLU 5 with quantities 3 and 4 become one row
                        // holding 7; the values must be boxed ints for these casts to succeed.
                        currentValue = (int)tempArray[eachSlpField.m_nId];
                        currentValue += (int)item[eachSlpField.m_nId];
                        tempArray[eachSlpField.m_nId] = currentValue;
                    }
                }
            }

            return total_array;
        }

        public override ArrayList GetDisplayProdReportFieldNames()
        {
            ArrayList head_list = new ArrayList();
            foreach (SlpField slp_field in m_aFields)
            {
                head_list.Add(slp_field.m_sName);

                // A Description header goes right after the PLU header, matching the extra cell
                // that GetDisplayRecords adds.
                if (slp_field.m_nId == (int)SlpProduceFieldId.plu_id)
                    head_list.Add(ResourceManage.GetString("Description"));
            }
            if (this.bFirstColumnIsCalColumn)
                head_list.Insert(0, "     ");
            return head_list;
        }

        protected override ArrayList GetDisplayRecords(ArrayList array_list)
        {
            //Sort the array_list 
            IComparer myComparer =
                (IComparer)new ArrayComparerByNumeric(this.orderField);
            array_list.Sort(myComparer);

            ArrayList temp_list = new ArrayList();
            PluSummary pluActual = null;
            // Each display row holds the field values in m_aFields order, taken from the raw
            // record by field id.
            foreach (ArrayList eachRecord in array_list)
            {
                ArrayList tempArray = new ArrayList();
                foreach (SlpField slpField in this.m_aFields)
                {
                    if (slpField.m_nId == (int)SlpProduceFieldId.plu_id)
                    {
                        tempArray.Add(eachRecord[slpField.m_nId]);

                        #region PLU Description
                        int nPluNo = 0;
                        try
                        {
                            // A PLU value that cannot be parsed is looked up as 0.
                            nPluNo = Convert.ToInt32(eachRecord[(int)SlpProduceFieldId.plu_id].ToString());
                        }
                        catch { nPluNo = 0; }
                        pluActual = slpClient.GetPluSummary(nPluNo);
                        // If there is no summary for the PLU, the localized "<PLU Not On File>"
                        // text fills the description cell.
                        if (pluActual != null)
                            tempArray.Add(pluActual.m_sDescLine);
                        else
                            tempArray.Add(ResourceManage.GetString("<PLU Not On File>"));
                        #endregion PLU Description
                    }
                    else
                        tempArray.Add(eachRecord[slpField.m_nId]);
                }
                if (this.bFirstColumnIsCalColumn)
                    tempArray.Insert(0, " ");
                temp_list.Add(tempArray);
            }
            return temp_list;
        }
        protected override void CalculateProdReportSummary(ArrayList data_list)
        {
            // With no rows, no Total row is added.
            if (data_list.Count <= 0)
                return;
            //Total row
            ArrayList plu_total_array = new ArrayList();
            plu_total_array = CalculateReturnedPluReportSummary(data_list);
            ArrayList sumary_array = new ArrayList();
            // The label fills column 0, which the summary calculation skips, so the totals line up
            // from column 1 onward.
            sumary_array.Add(ResourceManage.GetString("Total"));
            foreach (object eachTotal in plu_total_array)
                sumary_array.Add(eachTotal);
            data_list.Add(sumary_array);

        }

        /// <summary>
        /// Walks the display rows from column 1, mapping each column to its field; the first row
        /// lays out the summary, and later rows add into it at index j-1.
        /// </summary>
        private ArrayList CalculateReturnedPluReportSummary(ArrayList data_list)
        {
            int nCount = 0;
            ArrayList sumary_array = new ArrayList();
            int nCol = 0;
            foreach (ArrayList eachRecord in data_list)
            {
                nCol = 0;
                for (int j = 1; j < eachRecord.Count; j++)
                {
                    // The first row decides each summary cell: a number for an editable field,
                    // otherwise an empty string.
                    if (nCount == 0)
                    {
                        if (this.bFirstColumnIsCalColumn)
                        {
                            // With the leading blank column, column j holds field nCol, so summary
                            // index j-1 matches column j.
                            if (((SlpField)m_aFields[nCol]).m_bIsEdit == true)
                                sumary_array.Add(Convert.ToInt32(eachRecord[j]));
                            else
                                if (((SlpField)m_aFields[nCol]).m_nId == (int)SlpProduceFieldId.plu_id)
                            {
                                // These are two blanks for the PLU and description cells, and j
                                // skips past the description.
                                sumary_array.Add("");
                                sumary_array.Add("");
                                j = j + 1;
                            }
                            else
                                sumary_array.Add("");
                        }
                        else
                        {
                            // Without the blank column, field 0 sits in column 0, which the loop
                            // skips, so column j holds field nCol+1; if field 0 is the PLU, column
                            // 1 is its description, which gets a blank here.
                            if ((nCol == 0) && (((SlpField)m_aFields[nCol]).m_nId == (int)SlpProduceFieldId.plu_id))
                            {
                                sumary_array.Add("");
                                j = j + 1;
                            }
                            // For example, fields [PLU, Qty] give rows [plu, desc, qty]: j=1 adds
                            // a blank, then j=2 adds qty at index 1.
                            if (((SlpField)m_aFields[nCol + 1]).m_bIsEdit == true)
                                sumary_array.Add(Convert.ToInt32(eachRecord[j]));
                            else
                                if ((nCol > 0) && (((SlpField)m_aFields[nCol + 1]).m_nId == (int)SlpProduceFieldId.plu_id))
                            {
                                sumary_array.Add("");
                                sumary_array.Add("");
                                j = j + 1;
                            }
                            else
                                sumary_array.Add("");
                        }
                    }
                    else
                    {
                        if (this.bFirstColumnIsCalColumn)
                        {
                            // This adds the current row's value onto the running total; for
                            // example, 3 from the first row plus 4 here gives 7.
                            if (((SlpField)m_aFields[nCol]).m_bIsEdit == true)
                                sumary_array[j - 1] =
                                    Convert.ToInt32(sumary_array[j - 1]) +
                                    Convert.ToInt32(eachRecord[j]);
                            else
                                if (((SlpField)m_aFields[nCol]).m_nId == (int)SlpProduceFieldId.plu_id)
                                j = j + 1;
                        }
                        else
                        {
                            if ((nCol == 0) && (((SlpField)m_aFields[nCol]).m_nId == (int)SlpProduceFieldId.plu_id))
                                j = j + 1;
                            if (((SlpField)m_aFields[nCol + 1]).m_bIsEdit == true)
                                sumary_array[j - 1] =
                                    Convert.ToInt32(sumary_array[j - 1]) +
                                    Convert.ToInt32(eachRecord[j]);
                            else
                                if ((nCol > 0) && (((SlpField)m_aFields[nCol + 1]).m_nId == (int)SlpProduceFieldId.plu_id))
                                j = j + 1;
                        }
                    }
                    // nCol advances once per loop pass, while j may advance by two when it skips a
                    // description column.
                    nCol = nCol + 1;
                }
                nCount = nCount + 1;
            }
            return sumary_array;
        }

        protected override void FormatProdReportLines(ArrayList source_list)
        {
            // i tracks the column of the current field, which can differ from j because of the
            // description column and the blank column.
            if (this.m_aFields.Count == 0) return;
            string sValue;
            foreach (ArrayList eachRecord in source_list)
            {
                int i = 0;
                for (int j = 0; j < this.m_aFields.Count; j++)
                {
                    SlpField slpField =
                        (SlpField)this.m_aFields[j];
                    // A null field still uses up one column.
                    if (slpField == null)
                    {
                        i++;
                        continue;
                    }
                    try
                    {
                        if (this.bFirstColumnIsCalColumn)
                        {
                            if (slpField.m_nDecPtDigits > 0)
                            {
                                // i+1 is used because of the leading blank column.
                                sValue = slpField.FormatValue(Convert.ToInt32(eachRecord[i + 1]));
                                eachRecord[i + 1] = sValue;
                            }
                            else
                                if (((SlpField)this.m_aFields[j]).m_nId == (int)SlpProduceFieldId.plu_id)
                            {
                                // A continue inside try still runs finally, so i advances twice,
                                // skipping both the PLU and description columns.
                                i++;
                                continue;
                            }
                        }
                        else
                        {
                            // As above, the PLU field advances i by two so that the description
                            // column is not formatted.
                            if (((SlpField)this.m_aFields[j]).m_nId == (int)SlpProduceFieldId.plu_id)
                            {
                                i++;
                                continue;
                            }
                            else
                                if (slpField.m_nDecPtDigits > 0)
                            {
                                sValue = slpField.FormatValue(Convert.ToInt32(eachRecord[i]));
                                eachRecord[i] = sValue;
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        // This runs after every field, including one whose conversion threw and
                        // was swallowed.
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// get firstRow data,use for detail Report , sorted by Plu
        /// </summary>
        /// <param name="aTotalRecords"></param>
        /// <returns></returns>
        public ArrayList GetFirstRowData(ArrayList aTotalRecords)
        {
            // With one row or none, the list is returned unchanged.
            if (aTotalRecords.Count < 2)
                return aTotalRecords;
            foreach (ArrayList aRow in aTotalRecords)
            {
                int i = 0;
                foreach (object obj in this.m_aFields)
                {
                    if (((SlpField)obj).m_nId == (int)SlpProduceFieldId.plu_id)
                    {
                        // Column i+1 is the cell just after the PLU field's position in m_aFields.
                        string sTemp = aRow[i + 1].ToString();
                        int iIndex = sTemp.IndexOf("\r\n");
                        // If there is no CRLF, or it sits at position 0, the cell is left as it
                        // is.
                        if (iIndex <= 0)
                            break;
                        // Keeps only the first line, so "Apple\r\nRed" becomes "Apple".
                        aRow[i + 1] = sTemp.Substring(0, iIndex);
                        break;
                    }
                    i = i + 1;
                }
            }
            return aTotalRecords;
        }

        #endregion Protected_Methods
    }
}
