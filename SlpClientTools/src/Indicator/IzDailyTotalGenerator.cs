/*
 * Configures IzTotalBaseGenerator for daily totals: field 0 is both the fixed display column and
 * the totalize sort key, and fields 8 and 10 are the flexible display columns.
 */
using System.Collections.Generic;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    public class IzDailyTotalGenerator : IzTotalBaseGenerator
    {
        public IzDailyTotalGenerator(SlpClient slp_client) : base(slp_client) { }

        protected override List<int> GetFixedDisplayFieldIdList()
        {
            return new List<int>() { 
                0, // date
            };
        }

        protected override List<int> GetFlexibleDisplayFieldIdList()
        {
            return new List<int>() { 
                8, // packcount
                10, // weight
            };
        }

        protected override List<int> GetTotalizeSortKeyFieldIdList()
        {
            return new List<int>() { 0 };
        }
    }
}
