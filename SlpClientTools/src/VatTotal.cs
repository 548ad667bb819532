/*
 * Builds a VAT total report from the VAT total production table. Records in the chosen date range
 * are fetched, grouped by PLU with their editable fields summed, reordered into the printed field
 * order, given a grand total row and formatted for display. InitReportFileds runs from the
 * constructor and sets m_aFields and bFirstColumnIsCalColumn, and every later step reads cells
 * through them. When bFirstColumnIsCalColumn is set, the header and each display row get a blank
 * cell at position 0, so display cell indexes run one ahead of field indexes. While grouping, the
 * VAT rate cell turns from a number into a percent string, and it is left out of every sum.
 */
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using System;
using System.Collections;
namespace Teltavik.Slp.SlpClientTools
{
    public class VatTotal : BaseGenerator
    {
        /// <summary>
        /// These ids are used directly as cell indexes into each raw record ArrayList, so
        /// record[FIELD_PLU] is the PLU cell.
        /// </summary>
        private const int FIELD_DATE_TIME = 1;
        private const int FIELD_SCALE = 2;
        private const int FIELD_PLU = 3;
        private const int FIELD_VATRATE = 4;

        /// <summary>
        /// Stays -1 until GetDisplayRecords builds a row that contains the VAT rate field.
        /// </summary>
        private int m_nVatRateIndex = -1;
        public int VatRateIndex { get { return m_nVatRateIndex; } }
        /// <summary>
        /// Set by the caller before display rows are built, and used as the sort key column in
        /// GetDisplayRecords.
        /// </summary>
        public int orderField;
        public VatTotal(SlpClient slp_client)
             :base(slp_client)
        {
            
            InitReportFileds(theApp.theSetup.m_SlpSetupProdReport.m_aVatTotalFields.m_aFields);
        }
        protected override void InitReportFileds(ArrayList aReportFileds)
        {
            try
            {
                // Keeps only printed fields other than date-time and scale. Any exception is
                // swallowed, leaving m_aFields with whatever was added before it.
                m_aFields = new ArrayList();
                foreach (SlpField field in aReportFileds)
                {
                    if (field.m_nId != FIELD_SCALE &&
                        field.m_nId != FIELD_DATE_TIME &&
                        field.m_bIsPrint)
                    {
                        m_aFields.Add(field);
                    }
                }
                IComparer myComparer = new ProdReportFieldComparer();
                m_aFields.Sort(myComparer);
                // An editable first column marks the report as having a leading blank cell in the
                // header and in every display row.
                if(m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
                {
                    bFirstColumnIsCalColumn = true;
                }
            }
            catch
            { }
        }
        protected override void GetSourceList()
        {
            // Records which raw cells hold the PLU and scale before the fetch fills allList.
            pluColId = FIELD_PLU;
            scaleColId = FIELD_SCALE;

            // Widens the range to whole days, from 0:00:00 on StartDate to 23:59:59 on EndDate.
            slpClient.GetSelectProdRecords(SlpProdTableId.VAT_TOTAL_TABLE_ID, null,
                StartDate.ToString("yyyy-MM-dd 0:00:00"), EndDate.ToString("yyyy-MM-dd 23:59:59"),
                out allList);
        }

        protected override ArrayList GetTotalRecords(ArrayList array_list)
        {
            // Sentinel, so the first record starts a new group unless its PLU is Int32.MinValue.
            int nPLU = Int32.MinValue;
            int nValue = 0;
            string strValue = string.Empty;
            IComparer myComparer = new ArrayComparerByNumeric(FIELD_PLU);
            // Sorting by PLU puts equal PLUs next to each other, so a single pass with one running
            // nPLU can group them.
            array_list.Sort(myComparer);
            
            ArrayList arrayCalculatedList = new ArrayList();
            foreach(ArrayList singleRecord in array_list)
            {
                if((int)singleRecord[FIELD_PLU] != nPLU)
                {
                    nPLU = (int)singleRecord[FIELD_PLU];
                    // The first record of each group becomes that group's total row and is changed
                    // in place.
                    arrayCalculatedList.Add(singleRecord);                    
                    ArrayList singleVATRecord = (ArrayList)arrayCalculatedList[arrayCalculatedList.Count-1];
                    strValue = singleVATRecord[FIELD_VATRATE].ToString().PadLeft(3, '0');
                    // Turns the stored rate into text with two decimals, e.g. 700 -> "700" ->
                    // "7.00%", and 5 -> "005" -> "0.05%".
                    singleVATRecord[FIELD_VATRATE] = strValue.Insert(strValue.ToString().Length-2, ".")+"%";
                    continue;
                }
                // Later records of the same PLU add into the group row and are not kept
                // themselves.
                ArrayList TempVATRecord = (ArrayList)arrayCalculatedList[arrayCalculatedList.Count-1];
                foreach (SlpField singleField in m_aFields)
                {
                    //  The vat rate should not be added.
                    if (singleField.m_bIsEdit && singleField.m_nId != FIELD_VATRATE)
                    {
                        // The (int) casts need both cells to hold boxed ints. Fields that are not
                        // printed are not summed and keep the first record's values, e.g.
                        // quantities 2 and 3 for one PLU give 5.
                        nValue = (int)TempVATRecord[singleField.m_nId];
                        nValue = nValue + (int)singleRecord[singleField.m_nId];
                        TempVATRecord[singleField.m_nId] = nValue;
                    };
                }
            }
            return arrayCalculatedList;
        }

        public override ArrayList GetDisplayProdReportFieldNames()
        {
            ArrayList product_field_list = new ArrayList();
            foreach (SlpField single_field in m_aFields)
            {
                product_field_list.Add(single_field.m_sName);
            }
            if(bFirstColumnIsCalColumn)
            {
                // A blank header matching the blank cell that GetDisplayRecords inserts, so the
                // headings stay over their columns.
                product_field_list.Insert(0, "     ");
            }
            return product_field_list;
        }

        protected override ArrayList GetDisplayRecords(ArrayList array_list)
        {
            IComparer myComparer = new ArrayComparerByNumeric(orderField);
            array_list.Sort(myComparer);
            ArrayList display_list = new ArrayList();
            foreach (ArrayList single_record in array_list)
            {
                ArrayList display_record = new ArrayList();
                foreach (SlpField single_field in m_aFields)
                {
                    display_record.Add(single_record[single_field.m_nId]);
                    if(single_field.m_nId == FIELD_VATRATE)
                    {
                        // Taken before the blank cell is inserted at position 0, so it counts from
                        // the first field cell.
                        m_nVatRateIndex = display_record.Count-1;
                    }
                }
                if(bFirstColumnIsCalColumn)
                {
                    display_record.Insert(0, " ");
                }
                display_list.Add(display_record);
            }
            return display_list;
        }

        protected override void CalculateProdReportSummary(ArrayList data_list)
        {
            // An empty report gets no total row.
            if (data_list.Count <= 0) { return; }
            ArrayList ValueList = CalculateVatReportSummary(data_list);
            ArrayList totalList = new ArrayList();
            // Cell 0 of the total row is the "Total" label, and the sums follow, one per display
            // cell after the first.
            totalList.Add(ResourceManage.GetString("Total"));
            foreach (object totalValue in ValueList)
            {
                totalList.Add(totalValue);
            }
            data_list.Add(totalList);
        }

        private ArrayList CalculateVatReportSummary(ArrayList data_list)
        {
            //  The first row of reports' summary is title(total : )
            ArrayList summary_record = new ArrayList();
            int nRecordNumber = 0;
            foreach (ArrayList single_record in data_list)
            {
                // Starts at 1 because cell 0 holds either the blank cell or the first field, and
                // the "Total" label takes that position.
                for (int index = 1; index < single_record.Count; index++)
                {
                    // With a leading blank column, cell index shows field index - 1. Without it,
                    // cell index lines up with field index, because field 0 sits at cell 0.
                    SlpField singleField = (SlpField)m_aFields[bFirstColumnIsCalColumn ? index - 1 : index];
                    //  Only editable fields other than the vat rate are added together.
                    if (nRecordNumber == 0)
                    {
                        if (singleField.m_bIsEdit && singleField.m_nId != FIELD_VATRATE)
                        {
                            // The first row seeds summary_record, so summary entry index - 1 lines
                            // up with display cell index. Convert.ToInt32 needs these cells to
                            // still hold numbers.
                            summary_record.Add(Convert.ToInt32(single_record[index]));
                        }
                        else
                        {
                            // The PLU has no description cell after it, so no cell is skipped.
                            summary_record.Add("");
                        }
                    }
                    else
                    {
                        if (singleField.m_bIsEdit && singleField.m_nId != FIELD_VATRATE)
                        {
                            // Rows after the first only add into the seeded entries, and
                            // non-summed entries stay "".
                            summary_record[index - 1] = Convert.ToInt32(summary_record[index - 1]) + Convert.ToInt32(single_record[index]);
                        }
                    }
                }
                nRecordNumber++;
            }
            return summary_record;
        }

        protected override void FormatProdReportLines(ArrayList source_list)
        {
            // With no fields there is nothing to format.
            if(m_aFields.Count==0)
            {
                return;
            }
            string display_format;
            foreach (ArrayList single_record in source_list)
            {
                // Counts the field position in the row, and with a leading blank cell the actual
                // cell is one further on.
                int nTimeColumnId = 0;
                for (int nFieldIndex = 0; nFieldIndex < m_aFields.Count; nFieldIndex++)
                {
                    SlpField field = (SlpField)m_aFields[nFieldIndex];
                    if (field == null)
                    {
                        // A null field still advances the counter, so the fields after it stay
                        // aligned with their cells.
                        nTimeColumnId++;
                        continue;
                    }
                    try
                    {
                        if (bFirstColumnIsCalColumn)
                        {
                            if (field.m_nDecPtDigits > 0)
                            {
                                //  Format Float Number.
                                if (Convert.ToInt32(single_record[nTimeColumnId + 1]) < 0)
                                {
                                    // FormatValue gets the absolute value and the sign is put back
                                    // in front, e.g. -150 becomes "-" plus the formatted 150.
                                    int nVaule = Math.Abs(Convert.ToInt32(single_record[nTimeColumnId + 1]));
                                    display_format = field.FormatValue(nVaule);
                                    single_record[nTimeColumnId + 1] = "-" + display_format;
                                }
                                else
                                {
                                    display_format = field.FormatValue(Convert.ToInt32(single_record[nTimeColumnId + 1]));
                                    single_record[nTimeColumnId + 1] = display_format;
                                }
                            }
                        }
                        else
                        {
                            if (field.m_nDecPtDigits > 0)
                            {
                                //  Format Float Number.
                                if (Convert.ToInt32(single_record[nTimeColumnId]) < 0)
                                {
                                    int nVaule = Math.Abs(Convert.ToInt32(single_record[nTimeColumnId]));
                                    display_format = field.FormatValue(nVaule);
                                    single_record[nTimeColumnId] = "-" + display_format;
                                }
                                else
                                {
                                    // Only fields with decimal digits are rewritten, and all other
                                    // cells keep their raw values.
                                    display_format = field.FormatValue(Convert.ToInt32(single_record[nTimeColumnId]));
                                    single_record[nTimeColumnId] = display_format;
                                }
                            }
                        }
                    }
                    catch
                    { }
                    finally
                    {
                        // Runs even when a cell throws, e.g. Convert.ToInt32 on "" in the total
                        // row, so that cell is left as is and the next field still reads its own
                        // cell.
                        nTimeColumnId++;
                    }
                }
            }
        }
    }
}
