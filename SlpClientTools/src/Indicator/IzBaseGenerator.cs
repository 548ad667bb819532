/*
 * Turns records fetched by a derived class into display rows through a fixed pipeline: GetData
 * calls GetSourceList, GetRefineRecords, GetTotalRecords, GetDisplayRecords, CalculateSummary and
 * FormatLines in that order, each taking the list the previous step returned. Most steps are
 * virtual no-ops here, so a derived generator overrides only what it needs. The shared state is
 * m_aFields, filled by SetDisplayFields during construction. GetContentsRecords reshapes each raw
 * record into one slot per entry of m_aFields, and FormatLines then formats each slot by field id
 * and type. The class also reads and writes the page-setting flag of the general setup through the
 * SlpClient.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    public class IzBaseGenerator
    {
        /// <summary>
        /// Base for refine filters; Enabled is the switch a generator checks before applying a
        /// filter, and it stays false unless a constructor taking enabled sets it.
        /// </summary>
        public class RefineBase
        {
            public bool Enabled { get; set; }

            public RefineBase()
            {
                this.Enabled = false;
            }

            public RefineBase(bool enabled)
            {
                this.Enabled = enabled;
            }
        }

        /// <summary>
        /// Single-value filter; the one-argument constructor leaves Enabled false.
        /// </summary>
        public class RefineValue<T> : RefineBase
        {
            public T Value { get; set; }
            public RefineValue(T value)
            {
                this.Value = value;
            }
            public RefineValue(bool enabled, T value) : base(enabled)
            {
                this.Value = value;
            }
        }

        /// <summary>
        /// Start/End filter; the two-argument constructor leaves Enabled false, so a range must be
        /// enabled explicitly to take effect.
        /// </summary>
        public class RefineRange<T> : RefineBase
        {
            public T Start { get; set; }
            public T End { get; set; }
            public RefineRange(T start, T end)
            {
                this.Start = start;
                this.End = end;
            }
            public RefineRange(bool enabled, T start, T end) : base(enabled)
            {
                this.Start = start;
                this.End = end;
            }
        }

        #region Members
        protected SlpClient m_slpClient;
        /// <summary>
        /// Maximum characters per wrapped line in FormatValue.
        /// </summary>
        protected const int LINE_LENGTH= 23;
        /// <summary>
        /// When true, FormatLines wraps the fields listed by GetLineBreakFieldIdList;
        /// IsOnlyFirstLine then decides whether multi-line text is cut to its first line.
        /// </summary>
        public bool DoLineBreak { get; set; }
        public bool IsOnlyFirstLine { get; set; }
        /// <summary>
        /// Display fields in column order; GetContentsRecords and FormatLines index rows by
        /// position in this list, so row slot i belongs to m_aFields[i].
        /// </summary>
        protected ArrayList m_aFields = new ArrayList();
        #endregion
        public IzBaseGenerator(SlpClient slp_client)
        {
            this.DoLineBreak = false;
            this.IsOnlyFirstLine = false;
            m_slpClient = slp_client;
            // SetDisplayFields is virtual and runs from this base constructor, so an override
            // executes before the derived constructor body and cannot rely on fields that body
            // sets.
            this.SetDisplayFields();
        }

        protected virtual void SetDisplayFields() { }

        /// <summary>
        /// Returns one name per display field in column order; a null entry yields a single space
        /// so column positions stay aligned.
        /// </summary>
        public virtual ArrayList GetDisplayFieldNames()
        {
            ArrayList strs = new ArrayList();
            foreach (SlpField slpField in this.m_aFields)
            {
                string str = " ";
                if (slpField != null)
                {
                    str = slpField.m_sName;
                }
                strs.Add(str);
            }
            return strs;
        }

        /// <summary>
        /// Linear search by m_nId that skips null entries; returns the first match or null.
        /// </summary>
        protected SlpField GetField(ArrayList aFields, int nFieldId)
        {
            foreach (SlpField aField in aFields)
            {
                if (aField != null && nFieldId == aField.m_nId)
                {
                    return aField;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the field with nFieldId from aSlpFields if present (that same object); otherwise
        /// it returns a blank-named text placeholder that prints but is not editable, so a fixed
        /// column exists even when setup lacks it.
        /// </summary>
        protected SlpField CreateFixedField(SlpArrayList aSlpFields, int nFieldId)
        {
            SlpField slpField = new SlpField();
            slpField.m_nId = nFieldId;
            slpField.m_bIsEdit = false;
            slpField.m_bIsPrint = true;
            slpField.m_sName = " ";
            slpField.m_nType = dbType.DB_TEXT;
            if (aSlpFields != null)
            {
                foreach (SlpField mField in aSlpFields)
                {
                    if (nFieldId != mField.m_nId)
                    {
                        continue;
                    }
                    slpField = mField;
                    break;
                }
            }
            return slpField;
        }

        /// <summary>
        /// Reads the flag with false as the second argument, unlike the setter; any failure is
        /// shown to the user and false is returned.
        /// </summary>
        public virtual bool GetPageSettingLandscapeValue()
        {
            bool flag = false;
            try
            {
                object obj;
                SlpErrCode setupObject = this.m_slpClient.GetSetupObject(SlpSetupType.SETUP_GENERAL, false, out obj);
                if (setupObject != SlpErrCode.ERR_SUCCEED)
                {
                    ClientUtils.ShowErrorMessage(setupObject);
                }
                else
                {
                    flag = ((SlpGeneralSetup)obj).m_bPageSetting;
                }
            }
            catch (Exception exception)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED, exception.Message);
            }
            return flag;
        }

        public virtual void SetPageSettingLandscapeValue(bool bPageSetting)
        {
            object obj;
            // Fetched with true as the second argument; the object is written back and
            // LockSetupObject is called with false only after a successful fetch, and on failure
            // the method returns before either call.
            SlpErrCode setupObject = this.m_slpClient.GetSetupObject(SlpSetupType.SETUP_GENERAL, true, out obj);
            if (setupObject != SlpErrCode.ERR_SUCCEED)
            {
                ClientUtils.ShowErrorMessage(setupObject);
                return;
            }
            else
            {
                ((SlpGeneralSetup)obj).m_bPageSetting = bPageSetting;
                this.m_slpClient.PutSetupObject(SlpSetupType.SETUP_GENERAL, obj);
                this.m_slpClient.LockSetupObject(SlpSetupType.SETUP_GENERAL, false);
            }
        }

        /// <summary>
        /// Each step receives the list returned by the one before; the order matters because
        /// FormatLines indexes rows by display column, which exists only after GetDisplayRecords
        /// has projected them.
        /// </summary>
        public ArrayList GetData()
        {
            ArrayList alRecords = GetSourceList();

            alRecords = GetRefineRecords(alRecords);

            alRecords = GetTotalRecords(alRecords);

            alRecords = GetDisplayRecords(alRecords);

            alRecords = CalculateSummary(alRecords);

            alRecords = FormatLines(alRecords);

            return alRecords;
        }

        #region Refine-functions
        protected virtual ArrayList GetSourceList()
        {
            return null;
        }
        protected virtual ArrayList GetRefineRecords(ArrayList source_list)
        {
            return source_list;
        }
        #endregion

        #region Total-functions
        protected virtual ArrayList GetTotalRecords(ArrayList source_list)
        {
            return source_list;
        }
        #endregion

        #region Display-functions
        /// <summary>
        /// If sorting or projection throws, the error is logged and shown and an empty list is
        /// returned, so CalculateSummary and FormatLines still receive a list.
        /// </summary>
        protected virtual ArrayList GetDisplayRecords(ArrayList source_list)
        {
            try
            {
                ArrayList alRecords = source_list;

                alRecords = SortDisplayByKey(alRecords);

                alRecords = GetContentsRecords(alRecords);

                return alRecords;
            }
            catch (Exception exp)
            {
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED, exp.Message);
                return new ArrayList();
            }
        }
        /// <summary>
        /// Runs on raw records before projection, so overrides sort by raw indices (field ids), not
        /// display positions.
        /// </summary>
        protected virtual ArrayList SortDisplayByKey(ArrayList source_list)
        {
            return source_list;
        }
        /// <summary>
        /// Builds one row per non-null record with one slot per entry of m_aFields, taking
        /// record[field id] when the id lies within the record and null otherwise. For example,
        /// fields with ids 0, 30 and 8 over a 10-entry record give [record[0], null, record[8]].
        /// Null records are dropped.
        /// </summary>
        protected virtual ArrayList GetContentsRecords(ArrayList source_list)
        {
            ArrayList al = new ArrayList();

            foreach (ArrayList record in source_list)
            {
                if (record != null)
                {
                    ArrayList alRecord = new ArrayList();

                    foreach (SlpField field in m_aFields)
                    {
                        object oValue = null;
                        if (0 <= field.m_nId && record.Count > field.m_nId)
                        {
                            oValue = record[field.m_nId];
                        }
                        alRecord.Add(oValue);
                    }
                    al.Add(alRecord);
                }
            }

            return al;
        }
        #endregion

        #region Summary-functions
        protected virtual ArrayList CalculateSummary(ArrayList source_list)
        {
            return source_list;
        }
        #endregion

        /// <summary>
        /// Formats every row in place, slot by slot, and fetches the id lists again for each field
        /// of each row. A field found in several lists gets each matching conversion in turn:
        /// row-header, then integer, decimal and line break. Each row must have at least as many
        /// slots as m_aFields, which GetContentsRecords provides.
        /// </summary>
        protected virtual ArrayList FormatLines(ArrayList source_list)
        {
            ArrayList result_list = source_list;

            if (m_aFields == null) { return result_list; }

            foreach (ArrayList alRecord in result_list)
            {
                for (int nFieldIdx = 0; m_aFields.Count > nFieldIdx; nFieldIdx++)
                {
                    SlpField field = (SlpField)m_aFields[nFieldIdx];
                    if (field != null)
                    {
                        // Row-header fields become strings, with null turned into an empty string.
                        if (GetRowHeaderFieldIdList().Contains(field.m_nId))
                        {
                            object value = alRecord[nFieldIdx];
                            if (value == null) { value = System.String.Empty; }
                            alRecord[nFieldIdx] = value.ToString();
                        }

                        // Integer fields are parsed from their text, and a null slot counts as 0;
                        // if parsing fails, the error is logged and shown and the slot keeps its
                        // original value.
                        if (GetIntegerValueFieldIdList().Contains(field.m_nId))
                        {
                            object value = alRecord[nFieldIdx];
                            if (value == null) { value = 0; }

                            int iValue = 0;
                            bool bIsInteger = true;
                            try
                            {
                                iValue = Convert.ToInt32(value.ToString());
                            }
                            catch (Exception exp)
                            {
                                SlpClient.m_EventLog.LogException(exp);
                                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED, exp.Message);
                                bIsInteger = false;
                            }

                            if (bIsInteger)
                            {
                                // Negative values are formatted by magnitude and prefixed with a
                                // minus sign, e.g. -1500 becomes "-" + FormatValue(1500), so the
                                // field formatter only sees non-negative numbers.
                                if (0 > iValue)
                                {
                                    iValue = Math.Abs(iValue);
                                    alRecord[nFieldIdx] = "-" + field.FormatValue(iValue);
                                }
                                else
                                {
                                    alRecord[nFieldIdx] = field.FormatValue(iValue);
                                }
                            }
                        }
                        // Decimal fields are parsed with Convert.ToDecimal and rewritten with G29,
                        // which drops trailing zeros, e.g. 12.500 becomes 12.5; on failure the
                        // slot is left as it was.
                        if (GetDecimalValueFieldIdList().Contains(field.m_nId))
                        {
                            object value = alRecord[nFieldIdx];
                            if (value == null) { value = 0m; }

                            Decimal decValue = 0m;

                            try
                            {
                                decValue = Convert.ToDecimal(value.ToString());
                                alRecord[nFieldIdx] = decValue.ToString("G29");
                            }
                            catch (Exception exp)
                            {
                                SlpClient.m_EventLog.LogException(exp);
                                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED, exp.Message);
                            }
                        }

                        // Line-break fields are first cut into 23-character lines by FormatValue.
                        // Only text that then contains CRLF, whether from the original text or
                        // from the breaks inserted by wrapping, is reduced to its first line or
                        // passed through GetAsText, depending on IsOnlyFirstLine.
                        if (this.DoLineBreak)
                        {
                            if (GetLineBreakFieldIdList().Contains(field.m_nId))
                            {
                                object value = alRecord[nFieldIdx];
                                if (value == null) { value = System.String.Empty; }
                                string strDesc = FormatValue(value.ToString());

                                if (strDesc.Contains("\r\n"))
                                {
                                    if (IsOnlyFirstLine)
                                    {
                                        strDesc = SlpDescTextUtils.GetFirstLine(strDesc);
                                    }
                                    else
                                    {
                                        strDesc = SlpDescTextUtils.GetAsText(strDesc);
                                    }
                                }
                                alRecord[nFieldIdx] = strDesc;
                            }
                        }
                    }
                }
            }

            return result_list;
        }

        /// <summary>
        /// Empty by default, so no field is turned into a plain string unless a subclass lists its
        /// id.
        /// </summary>
        protected virtual List<int> GetRowHeaderFieldIdList()
        {
            return new List<int>();
        }

        /// <summary>
        /// By default every DB_INTEGER display field is treated as an integer column, and every
        /// DB_FLOAT field as a decimal column.
        /// </summary>
        protected virtual List<int> GetIntegerValueFieldIdList()
        {
            return GetSpecificTypeFieldIdList(m_aFields, dbType.DB_INTEGER);
        }

        protected virtual List<int> GetDecimalValueFieldIdList()
        {
            return GetSpecificTypeFieldIdList(m_aFields, dbType.DB_FLOAT);
        }

        /// <summary>
        /// Empty by default, so DoLineBreak has no effect unless a subclass lists field ids.
        /// </summary>
        protected virtual List<int> GetLineBreakFieldIdList()
        {
            return new List<int>();
        }

        /// <summary>
        /// Collects the ids of fields whose m_nType equals type; a null list yields an empty
        /// result.
        /// </summary>
        protected List<int> GetSpecificTypeFieldIdList(ArrayList aFields, dbType type)
        {
            List<int> idList = new List<int>();
            if (aFields != null)
            {
                foreach (SlpField field in aFields)
                {
                    if (type == field.m_nType)
                    {
                        idList.Add(field.m_nId);
                    }
                }
            }
            return idList;
        }

        /// <summary>
        /// Splits sSrc into chunks of LINE_LENGTH characters joined by line breaks. For a
        /// 50-character string, chunk 0 starts at 0 and copies 23, chunk 1 starts at 23 and copies
        /// 23, and chunk 2 starts at 46 and copies the remaining 4; the loop stops when the next
        /// start, 69, passes the last index, 49. An empty string gives an empty result.
        /// </summary>
        protected string FormatValue(string sSrc)
        {
            StringBuilder sbText = new StringBuilder();
            int nLeftNum = sSrc.Length - 1;
            int nStartIdx = 0;
            int nCurLine = 0;
            while (nLeftNum >= (nStartIdx = LINE_LENGTH * nCurLine))
            {
                int nCopyNum = LINE_LENGTH;
                int nLastLineLen = nLeftNum - nStartIdx + 1;
                if (nLastLineLen < nCopyNum) { nCopyNum = nLastLineLen; }
                // A break is added before every chunk except the first, so the result has no
                // trailing newline.
                if (0 < nCurLine) { sbText.AppendLine(); }
                sbText.Append(sSrc.Substring(nStartIdx, nCopyNum));
                nCurLine++;
            }

            return sbText.ToString();
        }
    }
}
