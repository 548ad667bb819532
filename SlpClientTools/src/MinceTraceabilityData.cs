/*
 * Provides lot traceability report rows from all ID_LOT_TRACEABILITY records. The three check
 * flags decide which display columns the base generator treats as lot number (0), date (1) and
 * scale (2), and -1 means a column is not used. Each display row keeps the lot number, a date and
 * a time cut from record columns 3 and 4, and six or twelve lot columns depending on
 * IfOnlyFirstLine, to match the header list.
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
    public class MinceTraceabilityData : BaseGenerator
    {
        /// <summary>
        /// The placeholder count for m_aFields. It is public and static, so changing it affects
        /// every instance constructed afterwards.
        /// </summary>
        public static int iFieldCount = 15;

        private bool ifOnlyFirstLine;

        public bool isLotNoCheck;
        public bool isScaleCheck;
        public bool isDateCheck;

        public MinceTraceabilityData(SlpClient slp_client):base(slp_client)
        {
            //初始化m_aFields
            m_aFields = new System.Collections.ArrayList();
            for (int i = 0; i < iFieldCount; i++)
            {
                // The entries stay null, so m_aFields has only a length and holds no SlpField
                // settings.
                m_aFields.Add(null);
            }
        }
 
        protected override void GetSourceList()
        {
            lotNoColId = -1;
            scaleColId = -1;
            dateColId = -1;

            if(isLotNoCheck)
            {
                lotNoColId = 0;
            }

            if(isScaleCheck)
            {
                scaleColId = 2;
            }

            if (isDateCheck)
            {
                dateColId = 1;
            }

            slpClient.GetAllRecords(SlpDataTableId.ID_LOT_TRACEABILITY, null, out allList);
        }

        public bool IfOnlyFirstLine
        {
            get{return ifOnlyFirstLine;}
            set{ifOnlyFirstLine = value;}
        }

        public override ArrayList GetDisplayFieldNames()
        {
            ArrayList list = new ArrayList();

            list.Add(ResourceManage.GetString("Lot No."));
            list.Add(ResourceManage.GetString("Date"));
            list.Add(ResourceManage.GetString("Time"));
            list.Add(ResourceManage.GetString("Lot #1"));
            list.Add(ResourceManage.GetString("Lot #2"));
            list.Add(ResourceManage.GetString("Lot #3"));
            list.Add(ResourceManage.GetString("Lot #4"));
            list.Add(ResourceManage.GetString("Lot #5"));
            list.Add(ResourceManage.GetString("Lot #6"));

            if (!ifOnlyFirstLine)
            {
                list.Add(ResourceManage.GetString("Lot #7"));
                list.Add(ResourceManage.GetString("Lot #8"));
                list.Add(ResourceManage.GetString("Lot #9"));
                list.Add(ResourceManage.GetString("Lot #10"));
                list.Add(ResourceManage.GetString("Lot #11"));
                list.Add(ResourceManage.GetString("Lot #12"));
            }

            return list;
        }

        protected override ArrayList GetDisplayRecords(ArrayList array_list)
        {
            ArrayList display_list = new ArrayList();

            string str;

            foreach (ArrayList one in array_list)
            {
                ArrayList buf = new ArrayList();

                buf.Add(one[0]);

                str = one[3].ToString();
                // Removes eight characters starting two before the first colon, which drops a
                // hh:mm:ss part. For example, "X 08:15:00" becomes "X ". Text with no colon, or a
                // colon before index 2, makes Remove throw.
                str = str.Remove(str.IndexOf(":") - 2, 8);
                buf.Add(str);

                str = one[4].ToString();
                // Keeps the text from two before the first colon, then removes three characters at
                // the last colon. For example, "Y 08:15:00" becomes "08:15:00" and then "08:15".
                str = str.Substring(str.IndexOf(":") - 2);
                str = str.Remove(str.LastIndexOf(":"), 3);
                buf.Add(str);

                buf.Add(one[5]);
                buf.Add(one[6]);
                buf.Add(one[7]);
                buf.Add(one[8]);
                buf.Add(one[9]);
                buf.Add(one[10]);

                // Record columns 11 to 16 are shown only for full rows, matching the Lot #7 to Lot
                // #12 headers.
                if(!ifOnlyFirstLine)
                {
                    buf.Add(one[11]);
                    buf.Add(one[12]);
                    buf.Add(one[13]);
                    buf.Add(one[14]);
                    buf.Add(one[15]);
                    buf.Add(one[16]);
                }

                display_list.Add(buf);
            }

            return display_list;
        }
     }
}
