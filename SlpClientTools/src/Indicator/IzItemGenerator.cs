/*
 * Lists records from the item table. The display fields are the item fields marked for printing,
 * ordered by ProdReportFieldComparer, with item number (field 0) and the description text (field
 * 30) forced into the first two columns. GetData then filters by an item-number range if that
 * range is enabled, sorts by record slot 0 and projects the records onto those columns; when
 * DoLineBreak is set, field 30 is wrapped.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    public class IzItemGenerator : IzBaseGenerator
    {
        public RefineRange<int> RefineItemNo { get; set; }

        public IzItemGenerator(SlpClient slp_client) : base(slp_client)
        {
            // Covers the whole int range but is created disabled, so no filtering happens until
            // Enabled is set.
            this.RefineItemNo = new RefineRange<int>(System.Int32.MinValue, System.Int32.MaxValue);
            this.IsOnlyFirstLine = false;
        }

        /// <summary>
        /// Called from the base constructor, so it uses only the shared SlpClient.m_Setup and no
        /// instance state of this class.
        /// </summary>
        protected override void SetDisplayFields()
        {       
            m_aFields = new ArrayList();
            foreach (SlpField field in SlpClient.m_Setup.m_aItemFields.m_aFields)
            {
                if (field.m_bIsPrint)
                {
                    m_aFields.Add(field);
                }
            }
            IComparer reportFieldComparer = new ProdReportFieldComparer();
            m_aFields.Sort(reportFieldComparer);

            m_aFields = SortDisplayFields(m_aFields);
        }

        /// <summary>
        /// Fields 0 and 30 come from CreateFixedField, so they appear even if they are not
        /// printable or are missing from setup; the loop then skips those ids to avoid a second
        /// copy.
        /// </summary>
        protected virtual ArrayList SortDisplayFields(ArrayList aFields)
        {
            ArrayList aSortFields = new ArrayList();
            SlpArrayList aItemFields = SlpClient.m_Setup.m_aItemFields.m_aFields;

            SlpField fieldItemId = CreateFixedField(aItemFields, 0); // item no
            aSortFields.Add(fieldItemId);
            SlpField fieldItemDescExt = CreateFixedField(aItemFields, 30); // desc text
            aSortFields.Add(fieldItemDescExt);

            foreach (SlpField field in aFields)
            {
                // is fix field ?
                if ((field.m_nId != 0)
                 && (30 != field.m_nId))
                {
                    aSortFields.Add(field);
                }
            }

            return aSortFields;
        }

        protected override ArrayList GetSourceList()
        {
            ArrayList alRecords = null;
            m_slpClient.GetAllRecords(SlpDataTableId.ITEM_TBL_ID, null, out alRecords);

            return alRecords;
        }

        /// <summary>
        /// Passes Start, End and column 0 to ReportUtil.GetIntRangeRecords only when the range is
        /// enabled; otherwise the source list is returned unchanged.
        /// </summary>
        protected override ArrayList GetRefineRecords(ArrayList source_list)
        {
            ArrayList alRecords = source_list;

            if (this.RefineItemNo.Enabled)
            {
                alRecords = ReportUtil.GetIntRangeRecords(source_list, this.RefineItemNo.Start, this.RefineItemNo.End, 0);
            }

            return alRecords;
        }
        /// <summary>
        /// Sorts the list in place on slot 0 and returns the same object; because this runs before
        /// projection, slot 0 is the raw field 0 (item number).
        /// </summary>
        protected override ArrayList SortDisplayByKey(ArrayList source_list)
        {
            IComparer comparer = new ArrayComparerByNumeric(0);
            source_list.Sort(comparer);

            return source_list;
        }

        protected override List<int> GetLineBreakFieldIdList()
        {
            return new List<int>() { 30 };
        }
    }
}
