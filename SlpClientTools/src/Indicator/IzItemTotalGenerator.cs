/*
 * Configures IzTotalBaseGenerator for per-item totals grouped by category. Category fields 20 and
 * 52 are the fixed columns, weights and limits are the flexible columns, and the totalize sort key
 * combines category, description, target weight, limits and pack grouping weight. InsertSubSummary
 * then walks the rows and closes each run of equal category values with a row from
 * GetSubSummaryRow.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    public class IzItemTotalGenerator : IzTotalBaseGenerator
    {
        public IzItemTotalGenerator(SlpClient slp_client) : base(slp_client) { }

        protected override List<int> GetFixedDisplayFieldIdList()
        {
            return new List<int>() { 
                20, // category
                52, // category desc
            };
        }

        protected override List<int> GetFlexibleDisplayFieldIdList()
        {
            return new List<int>() { 
	            25, // targetweight
	            3,  // lowerlimit
	            4,  // upperlimit
	            8,  // packcount
	            10, // weight
	            107, // packgroupingweight
            };
        }

        protected override List<int> GetTotalizeSortKeyFieldIdList()
        {
            return new List<int>() { 
		        20,     // category
		        52,     // category desc
		        25,     // targetweight
		        3,      // lowerlimit
		        4,      // upperlimit
		        107,	// packgroupingweight
	        };
        }


        /// <summary>
        /// Add a subtotal row after each category group
        /// </summary>
        protected override ArrayList InsertSubSummary(ArrayList source_list)
        {
            // The category column is found by its position in m_aFields, so rows must be in
            // display-column order; if field 20 is not displayed, the index stays -1, no row
            // passes the check below and the result is empty.
            ArrayList alRecords = new ArrayList();

            int nCategoryFieldIdx = -1; // don't do it
            SlpField category = GetField(m_aFields, 20);
            if (null != category)
            {
                nCategoryFieldIdx = m_aFields.IndexOf(category);
            }
            // -1 means no group is open yet; valid categories are 0 or greater.
            long lPreCategory = -1;
            ArrayList alSubSummaryTargetList = null;
            foreach (ArrayList alRecord in source_list)
            {
                // Rows that are null or too short, or that carry a null, non-numeric or negative
                // category, are left out of the result entirely.
                if (alRecord != null && 0 <= nCategoryFieldIdx && alRecord.Count > nCategoryFieldIdx)
                {
                    object value = alRecord[nCategoryFieldIdx];

                    if (value != null)
                    {
                        long lCategory = 0;
                        try
                        {
                            lCategory = Convert.ToInt64(value.ToString());
                        }
                        catch (Exception exp)
                        {
                            SlpClient.m_EventLog.LogException(exp);
                            ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED, exp.Message);
                            continue;
                        }

                        if (0 <= lCategory)
                        {
                            if (0 > lPreCategory)
                            {
                                alSubSummaryTargetList = new ArrayList();
                                lPreCategory = lCategory;
                            }
                            else
                            {
                                // Groups follow consecutive runs, not distinct values: categories
                                // 1, 1, 2 give row, row, subtotal 1, row, subtotal 2, while 1, 2,
                                // 1 give three groups.
                                if (lPreCategory != lCategory)
                                {
                                    // The subtotal row is computed over the group before it is
                                    // added, and then the whole group is appended to the output.
                                    alSubSummaryTargetList.Add(new ArrayList(GetSubSummaryRow(alSubSummaryTargetList).ToArray()));
                                    alRecords.AddRange(alSubSummaryTargetList);
                                    alSubSummaryTargetList = new ArrayList();
                                    lPreCategory = lCategory;
                                }
                            }
                            alSubSummaryTargetList.Add(alRecord);
                        }
                    }
                }
            }
            // Flushes the last open group, because no later category change triggers it.
            if (alSubSummaryTargetList != null)
            {
                alSubSummaryTargetList.Add(new ArrayList(GetSubSummaryRow(alSubSummaryTargetList).ToArray()));
                alRecords.AddRange(alSubSummaryTargetList);
            }

            return alRecords;
        }
    }
}
