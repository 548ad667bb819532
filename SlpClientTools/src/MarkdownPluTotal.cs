/*
 * Produces a markdown PLU total report on top of BaseGenerator. It gathers markdown PLU log
 * records between StartDate and EndDate and merges records that share a PLU number by adding up
 * their editable (m_bIsEdit) fields. It then turns them into display rows with a description
 * column placed after the PLU column, and can append a Total row and format the decimal fields.
 * The columns are the printable fields from the markdown PLU total setup, leaving out scale number
 * and date-time, in ProdReportFieldComparer order. When the first of these fields is editable,
 * bFirstColumnIsCalColumn adds a blank leading cell to the header and to every row, and the
 * summary and formatting methods shift their column positions to match. GetTotalRecords works on
 * raw records indexed by field id, while the later methods work on display rows.
 */
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Teltavik.Slp.SlpClientTools
{
    public class MarkdownPluTotal:BaseGenerator
    {
        /// <summary>
        /// Gives the raw record column that GetDisplayRecords sorts on as a number. It defaults to
        /// 0.
        /// </summary>
        public int orderField;

        public MarkdownPluTotal(SlpClient slp_client):base(slp_client)
        {
            InitReportFileds(SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aMarkdownPluTotalFields.m_aFields);
        }

        /// <summary>
        /// Keeps only printable fields, except scale number and date-time, then sorts them. Any
        /// exception is swallowed, which leaves m_aFields with whatever was added before the
        /// failure.
        /// </summary>
        protected override void InitReportFileds(ArrayList aReportFileds)
        {
            try
            {
                m_aFields = new ArrayList();
                foreach (SlpField obj in aReportFileds)
                {
                    if (obj.m_nId != (int)MarkdownTotalConst.MarkdownPluFieldId.FID_SCALE_NO &&
                        obj.m_nId != (int)MarkdownTotalConst.MarkdownPluFieldId.FID_DATETIME &&
                        obj.m_bIsPrint)
                    {
                        m_aFields.Add(obj);
                    }
                }

                IComparer cmp1 = new ProdReportFieldComparer();
                m_aFields.Sort(cmp1);

                // An editable first column moves every display column one place to the right,
                // because of the blank cell added in GetDisplayRecords and
                // GetDisplayProdReportFieldNames.
                if (m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
                {
                    bFirstColumnIsCalColumn = true;
                }
            } 
            catch { }
        }

        /// <summary>
        /// The query covers whole days, from 0:00:00 on StartDate to 23:59:59 on EndDate. pluColId
        /// and scaleColId are set here for the base class before the fetch fills allList.
        /// </summary>
        protected override void GetSourceList()
        {
            pluColId = (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU;
            scaleColId = (int)MarkdownTotalConst.MarkdownPluFieldId.FID_SCALE_NO;
            slpClient.GetSelectProdRecords(SlpProdTableId.ID_SL_MARKDOWN_PLU_LOG, null,
                                        StartDate.ToString("yyyy-MM-dd 0:00:00"),
                                        EndDate.ToString("yyyy-MM-dd 23:59:59"), out allList);
        }

        /// <summary>
        /// Sorting by PLU puts equal PLUs next to each other. iIndex starts at Int32.MinValue, so
        /// the first record always starts a group. Later records in a group add their editable
        /// fields into the group's first record, which is the input row object itself, so the input
        /// is changed in place. For example, two PLU 12 records with quantities 3 and 4 become one
        /// row with 7. The PLU and editable cells must hold boxed ints, or the casts throw.
        /// </summary>
        protected override ArrayList GetTotalRecords(ArrayList array_list)
        {
            int iIndex = Int32.MinValue;
            int iCount = 0;
            IComparer cmp = new ArrayComparerByNumeric((int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU);
            array_list.Sort(cmp);

            ArrayList total_list = new ArrayList();

            foreach (ArrayList one in array_list)
            {
                if ((int)one[(int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU] != iIndex)
                {
                    iIndex = (int)one[(int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU];
                    total_list.Add(one);
                }
                else
                {
                    ArrayList buf = (ArrayList)total_list[total_list.Count - 1];

                    foreach (SlpField id in m_aFields)
                    {
                        if (id.m_bIsEdit)
                        {
                            iCount = (int)buf[id.m_nId];
                            iCount += (int)one[id.m_nId];
                            buf[id.m_nId] = iCount;
                        }
                    }
                }
            }

            return total_list;
        }

        /// <summary>
        /// Adds one header per field, with "Description" right after the PLU header so the headers
        /// line up with GetDisplayRecords. A blank header goes first when the first column is a
        /// calculation column.
        /// </summary>
        public override ArrayList GetDisplayProdReportFieldNames()
        {
            ArrayList disp_list = new ArrayList();
            foreach (SlpField fld in m_aFields)
            {
                disp_list.Add(fld.m_sName);

                if (fld.m_nId ==
                    (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                {
                    disp_list.Add(ResourceManage.GetString("Description"));
                }
            }

            if (bFirstColumnIsCalColumn)
            {
                disp_list.Insert(0, "     ");
            }

            return disp_list;
        }

        /// <summary>
        /// Cells follow the m_aFields order and are read from the raw record by field id. After the
        /// PLU cell comes the PLU description, or the "&lt;PLU Not On File&gt;" text when
        /// GetPluSummary returns null.
        /// </summary>
        protected override ArrayList GetDisplayRecords(ArrayList array_list)
        {
            IComparer cmp = new ArrayComparerByNumeric(orderField);
            array_list.Sort(cmp);

            ArrayList all_display = new ArrayList();
            SlpApp.PluSummary theObj = null;
            foreach (ArrayList one in array_list)
            {
                ArrayList buf = new ArrayList();
                foreach (SlpField fld in m_aFields)
                {
                    if (fld.m_nId ==
                        (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                    {
                        buf.Add(one[fld.m_nId]);

                        int iPluNo = 0;
                        try
                        {
                            // A PLU value that cannot be converted is looked up as PLU 0.
                            iPluNo = Convert.ToInt32(one[(int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU].ToString());
                        }
                        catch
                        {
                            iPluNo = 0;
                        }

                        theObj = slpClient.GetPluSummary(iPluNo);

                        if (theObj != null)
                            buf.Add(theObj.m_sDescLine);
                        else
                            buf.Add(ResourceManage.GetString("<PLU Not On File>"));
                    }
                    else
                    {
                        buf.Add(one[fld.m_nId]);
                    }
                }

                if (bFirstColumnIsCalColumn)
                {
                    buf.Insert(0, " ");
                }

                all_display.Add(buf);
            }

            return all_display;
        }

        /// <summary>
        /// Does nothing for an empty list. Otherwise it appends one row: "Total" in column 0, then
        /// the summed cells, so "Total" takes the place of the first column.
        /// </summary>
        protected override void CalculateProdReportSummary(ArrayList data_list)
        {
            if (data_list.Count <= 0)
                return;

            ArrayList list_Calculate = CalculateMarkdownPluReportSummary(data_list);

            ArrayList list_data = new ArrayList();
            list_data.Add(ResourceManage.GetString("Total"));
            foreach (object o in list_Calculate)
            {
                list_data.Add(o);
            }

            data_list.Add(list_data);
        }

        /// <summary>
        /// Walks each display row from column 1 while iRecord tracks the matching field. The first
        /// row builds the result: ints for editable fields, "" for other fields, and "" "" for PLU
        /// plus description, with i++ skipping the description. Later rows add into record[i - 1].
        /// With a calculation first column, fields [Qty, PLU, Amount] and rows [" ",3,12,d,5] and
        /// [" ",4,12,d,6], the first row gives [3,"","",5] and the second row turns it into
        /// [7,"","",11].
        /// </summary>
        private ArrayList CalculateMarkdownPluReportSummary(ArrayList data_list)
        {
            ArrayList record = new ArrayList();
            int iN = 0;
            int iRecord = 0;

            foreach (ArrayList one in data_list)
            {
                iRecord = 0;
                for (int i = 1; i < one.Count; i++)
                {
                    if (iN == 0)
                    {
                        if (bFirstColumnIsCalColumn)
                        {
                            if (((SlpField)m_aFields[iRecord]).m_bIsEdit)
                            {
                                record.Add(Convert.ToInt32(one[i]));
                            }
                            else if (((SlpField)m_aFields[iRecord]).m_nId ==
                                        (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                            {
                                record.Add("");
                                record.Add("");
                                i++;
                            }
                            else
                            {
                                record.Add("");
                            }
                        }
                        else
                        {
                            // Without a leading blank, column 0 is the first field itself, so
                            // column i is checked against field iRecord + 1. A PLU in field 0 adds
                            // "" for its description at column 1 and moves i past it.
                            if (iRecord == 0 && ((SlpField)m_aFields[iRecord]).m_nId ==
                                (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                            {
                                record.Add("");
                                i++;
                            }

                            if (((SlpField)m_aFields[iRecord + 1]).m_bIsEdit)
                            {
                                record.Add(Convert.ToInt32(one[i]));
                            }
                            else if (iRecord > 0 && ((SlpField)m_aFields[iRecord + 1]).m_nId ==
                                        (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                            {
                                record.Add("");
                                record.Add("");
                                i++;
                            }
                            else
                            {
                                record.Add("");
                            }
                        }
                    }
                    else
                    {
                        if (bFirstColumnIsCalColumn)
                        {
                            if (((SlpField)m_aFields[iRecord]).m_bIsEdit)
                            {
                                record[i - 1] = Convert.ToInt32(record[i - 1]) + Convert.ToInt32(one[i]);
                            }
                            else if (((SlpField)m_aFields[iRecord]).m_nId ==
                                        (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                            {
                                i++;
                            }
                        }
                        else
                        {
                            if (iRecord == 0 && ((SlpField)m_aFields[iRecord]).m_nId ==
                                (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                            {
                                i++;
                            }

                            if (((SlpField)m_aFields[iRecord + 1]).m_bIsEdit)
                            {
                                record[i - 1] = Convert.ToInt32(record[i - 1]) + Convert.ToInt32(one[i]);
                            }
                            else if (iRecord > 0 && ((SlpField)m_aFields[iRecord + 1]).m_nId ==
                                        (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                            {
                                i++;
                            }
                        }
                    }

                    iRecord += 1;
                }
                iN += 1;
            }

            return record;
        }

        /// <summary>
        /// Changes cells in place. For fields with decimal digits, an int cell becomes
        /// FormatValue's string. A negative value is formatted as its absolute value with "-" in
        /// front, for example -1250 becomes "-" + FormatValue(1250). iR follows the display column
        /// and takes an extra step at the PLU field to skip the description. The calculation-column
        /// case reads iR + 1 because of the leading blank. A cell that fails to convert, such as ""
        /// or "Total", is left as it is because the exception is swallowed.
        /// </summary>
        protected override void FormatProdReportLines(ArrayList source_list)
        {
            if (m_aFields.Count == 0)
                return;

            foreach (ArrayList one in source_list)
            {
                int iR = 0;
                for (int i = 0; i < m_aFields.Count; i++)
                {
                    SlpField theField = (SlpField)m_aFields[i];

                    if (theField != null)
                    {
                        try
                        {
                            string sValue;
                            if (bFirstColumnIsCalColumn)
                            {
                                if (theField.m_nDecPtDigits > 0)
                                {
                                    if (Convert.ToInt32(one[iR + 1]) < 0)
                                    {

                                        int iOppositeVal = Math.Abs(Convert.ToInt32(one[iR + 1]));
                                        sValue = theField.FormatValue(iOppositeVal);
                                        one[iR + 1] = "-" + sValue;
                                    }
                                    else
                                    {
                                        sValue = theField.FormatValue(Convert.ToInt32(one[iR + 1]));
                                        one[iR + 1] = sValue;
                                    }
                                }
                                else if (((SlpField)m_aFields[i]).m_nId ==
                                        (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                                {
                                    iR += 1;
                                }
                            }
                            else
                            {
                                if (((SlpField)m_aFields[i]).m_nId ==
                                        (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                                {
                                    iR += 1;
                                }
                                else if (theField.m_nDecPtDigits > 0)
                                {
                                    if (Convert.ToInt32(one[iR]) < 0)
                                    {

                                        int iOppositeVal = Math.Abs(Convert.ToInt32(one[iR]));
                                        sValue = theField.FormatValue(iOppositeVal);
                                        one[iR] = "-" + sValue;
                                    }
                                    else
                                    {
                                        sValue = theField.FormatValue(Convert.ToInt32(one[iR]));
                                        one[iR] = sValue;
                                    }
                                }
                            }
                        }
                        catch { }
                    }

                    iR += 1;
                }
            }
        }

        /// <summary>
        /// With fewer than two rows the list is returned unchanged. Otherwise, in each row the cell
        /// at the PLU field's position plus one is cut back to the text before its first "\r\n".
        /// Cells with no line break, or with one at the very start, are left alone.
        /// </summary>
        public ArrayList GetFirstRowData(ArrayList aTotalRecords)
        {
            if (aTotalRecords.Count < 2)
                return aTotalRecords;

            foreach (ArrayList one in aTotalRecords)
            {
                int i = 0;
                foreach (object obj in m_aFields)
                {
                    if (((SlpField)obj).m_nId == (int)MarkdownTotalConst.MarkdownPluFieldId.FID_PLU)
                    {
                        string sName = one[i + 1].ToString();
                        int iLineBreak = sName.IndexOf("\r\n");
                        if(iLineBreak <=0)
                            break;
                        one[i + 1] = sName.Substring(0, iLineBreak);

                        break;
                    }
                    i += 1;
                }
            }

            return aTotalRecords;
        }
     }
}
