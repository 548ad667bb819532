/*
 * Produces PLU listing rows, each holding the PLU number, the description, the price field and the
 * raw value of column 92 under the item id header. A fifth column holds that value passed through
 * SlpUtils.SetModulus10Weight3. Price-zone values can replace the base values, and department
 * columns for sorting can be added. The constructor lines m_aFields up with the five display
 * columns, GetDisplayFieldNames supplies matching headers, and GetDisplayRecords builds the rows
 * in that same order.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Utils.Util;
using Teltavik.Slp.Setup;
using System.Windows.Forms;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    #region PricerEANCode
    public class PricerEANCode : PluGenerator
    {
        public const string COL_NAME_ITEM_ID = "Item ID";

        #region Constructor
        /// <summary>
        /// The price and item id field definitions are found by their sequence numbers and placed
        /// at positions 2 and 3. Positions 0, 1 and 4 stay null because the PLU number, description
        /// and computed columns have no field definition here.
        /// </summary>
        public PricerEANCode(SlpClient slp_client)
            :base(slp_client)
        {
            int nPriceFiledNo = SlpClient.m_Setup.m_aPluFields.GetSlpField((int)PluFieldId.Price).m_nSeqNo;
            int nItemIdFieldNo = SlpClient.m_Setup.m_aPluFields.GetSlpField((int)PluFieldId.ItemId).m_nSeqNo;

            m_aFields = new ArrayList();
            m_aFields.Add(null);
            m_aFields.Add(null);
            m_aFields.Add(((ArrayList)SlpClient.m_Setup.m_aPluFields.m_aFields)[nPriceFiledNo]);
            m_aFields.Add(((ArrayList)SlpClient.m_Setup.m_aPluFields.m_aFields)[nItemIdFieldNo]);
            m_aFields.Add(null);
        }
        #endregion

        #region Override Methods
        public override ArrayList GetDisplayFieldNames()
        {
            PluTable table = new PluTable();
            ArrayList display_field_names = new ArrayList();
            display_field_names.Add(table.GetFieldName(table.GetField((int)PluFieldId.PluNo)));
            display_field_names.Add(table.GetFieldName(table.GetField((int)PluFieldId.DescLine1)));
            display_field_names.Add(table.GetFieldName(table.GetField((int)PluFieldId.Price)));
            display_field_names.Add(table.GetFieldName(table.GetField((int)PluFieldId.ItemId)));
            // This localised header labels the computed fifth column.
            display_field_names.Add(ResourceManage.GetString(COL_NAME_ITEM_ID));
            // The department headers are appended in the same order as GetDisplayRecords adds the
            // department columns.
            if (IsSortByDeptName)
            {
                display_field_names.Add(COL_NAME_DEPTNO_FOR_SORT);
                display_field_names.Add(COL_NAME_DEPTNAME_FOR_SORT);
            }
            return display_field_names;
        }

        protected override ArrayList GetDisplayRecords(ArrayList array_list)
        {
            ArrayList display_list = new ArrayList();

            ArrayList rowPriceZone = null;

            int nPluNo = 0;
            string DescLine1 = string.Empty;
            string tmpPrice = string.Empty;
            string itemId = string.Empty;

            // Zone records are fetched only when a price zone is selected; otherwise every row
            // uses its base values.
            if (m_nPriceZone > 0)
            {
                rowPriceZone = GetPriceZoneRecords();
            }
            foreach (ArrayList row in array_list)
            {
                ArrayList display_row = new ArrayList();

                // The direct cast needs column 0 to hold a boxed int.
                nPluNo = (int)(row[0]);
                display_row.Add(nPluNo); //PluNo
                DescLine1 = SlpDescTextUtils.GetAsText((row[94]).ToString());
                if (IfOnlyFirstLine)
                {
                    DescLine1 = SlpDescTextUtils.GetFirstLine((row[94]).ToString());
                }
                display_row.Add(DescLine1);    //Description1

                // A zone value replaces the base value only when field 62 is configured as a zone
                // field.
                if (rowPriceZone != null && SlpApp.theApp.theSetup.IsZoneField(62))
                {
                    display_row.Add(GetZoneValue(rowPriceZone, nPluNo, 62, row[62]));
                }
                else
                {
                    display_row.Add(row[62]);
                }

                if (rowPriceZone != null && SlpApp.theApp.theSetup.IsZoneField(92))
                {
                    tmpPrice = GetZoneValue(rowPriceZone, nPluNo, 92, row[92]).ToString();
                }
                else
                {
                    tmpPrice = row[92].ToString();
                }
                //remove the leading zeros
                tmpPrice = tmpPrice.TrimStart('0');
                // Example: "000123" becomes "123", while "0000" trims to empty and is reset to
                // "0".
                if (tmpPrice.Length == 0)
                {
                    tmpPrice = "0";
                }
                display_row.Add(tmpPrice);
                // A zero value leaves the computed column empty instead of calling
                // SetModulus10Weight3.
                if (tmpPrice == "0")
                {
                    itemId = string.Empty;
                }
                else
                {
                    itemId = SlpUtils.SetModulus10Weight3(tmpPrice);
                }
                display_row.Add(itemId);  //ItemId.

                if ( IsSortByDeptName )
                {
                    display_row.Add(row[(int)PluFieldId.DeptNo]);
                    // The department number index is rewritten for every row, but the department
                    // name index is set only while it is still negative, so the first row fixes
                    // it. Columns are added in a fixed order, so both indexes are the same on
                    // every row.
                    m_nDeptNoIndexForSort = display_row.Count - 1;

                    // The department number must be a boxed int for these casts. A department
                    // missing from m_dicDeptName gets an empty name.
                    if ( m_dicDeptName.ContainsKey((int)row[(int)PluFieldId.DeptNo]))
                    {
                        display_row.Add(m_dicDeptName[(int)row[(int)PluFieldId.DeptNo]]);
                    }
                    else
                    {
                        display_row.Add("");
                    }
                    if ( m_nDeptNameIndexForSort < 0 )
                    {
                        m_nDeptNameIndexForSort = display_row.Count - 1;
                    }
                }

                display_list.Add(display_row);
            }

            return display_list;
        }
        #endregion
    }
    #endregion
}
