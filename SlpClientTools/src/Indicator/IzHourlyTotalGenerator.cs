/*
 * Configures IzTotalBaseGenerator for hourly totals using the same field-id lists as the daily
 * generator. RoundValue is also overridden so that each record's slot 0 holds its date combined
 * with the hour of its time, with minutes and seconds set to zero, which gives records in the same
 * hour the same slot 0 value.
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
    public class IzHourlyTotalGenerator : IzTotalBaseGenerator
    {
        public IzHourlyTotalGenerator(SlpClient slp_client) : base(slp_client) { }

        protected override List<int> GetFixedDisplayFieldIdList()
        {
            return new List<int>() { 
                0, // datetime
            };
        }

        protected override List<int> GetFlexibleDisplayFieldIdList()
        {
            return new List<int>() { 
                8, // packcount
                10, // weight
            };
        }

        /// <summary>
        /// Builds new records rather than changing the input: slot 0 is replaced by the rounded
        /// date-time string, and every other slot is copied. For a time of 9:45, the hour 9 is
        /// padded to 09, and the text parsed is the date followed by 09:00:00. The value is written
        /// back with DateTime.ToString, so its format follows the current culture. A record that
        /// cannot be parsed is logged, shown and left out of the result.
        /// </summary>
        protected override ArrayList RoundValue(ArrayList list)
        {
            ArrayList al = new ArrayList();

            foreach (ArrayList record in list)
            {
                string sFmtDateTime = "";
                try
                {
                    string sDate = record[0].ToString();
                    string[] sTime = record[1].ToString().Split(':');
                    sFmtDateTime = Convert.ToDateTime(
                        sDate + " " + sTime[0].PadLeft(2, '0') + ":00:00"
                        ).ToString();
                }
                catch (Exception exp)
                {
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_UNEXPECTED, exp.Message);
                    continue;
                }

                ArrayList alRecord = new ArrayList();
                for (int nIdx = 0; record.Count > nIdx; nIdx++)
                {
                    object oValue = record[nIdx];
                    if (nIdx == 0) { oValue = sFmtDateTime; }
                    alRecord.Add(oValue);
                }
                al.Add(alRecord);
            }

            return al;
        }

        protected override List<int> GetTotalizeSortKeyFieldIdList()
        {
            return new List<int>() { 0 };
        }
    }
}
