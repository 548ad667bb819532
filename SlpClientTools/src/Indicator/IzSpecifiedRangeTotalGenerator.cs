/*
 * Totals every production record in the chosen date range into a single report row. RoundValue
 * overwrites column 0 of each record with a "start - end" label built from RefineDateTime. Column
 * 0 is also the only key, so the base class's Totalize finds every record equal and merges them
 * all, provided field 0 is not an editable total column. The report shows field 0 as its fixed
 * column, followed by the weight (8) and count (10) columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Common;

namespace Teltavik.Slp.SlpClientTools.Indicator
{
    /// <summary>
    /// IzSpecifiedRangeTotalGeneratorは帳票データを作成するクラスである
    /// IzTotalBaseGeneratorを継承する指定範囲を合計表示する帳票データを作成する際の実装クラスです。
    /// </summary>
    public class IzSpecifiedRangeTotalGenerator : IzTotalBaseGenerator
    {
        /// <summary>
        /// IzSpecifiedRangeTotalGeneratorの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="slp_client">クライアント</param>
        public IzSpecifiedRangeTotalGenerator(SlpClient slp_client)
            : base(slp_client)
        {
        }

        /// <summary>
        /// 固定表示項目挿入場所のリストを取得する
        /// </summary>
        /// <returns>固定項目挿入リスト</returns>
        protected override List<int> GetFixedDisplayFieldIdList()
        {
            // Field 0 is the column that carries the date-range label after RoundValue.
            return new List<int>() { 0 };
            
        }
        
        /// <summary>
        /// 可変表示項目のリストを取得する
        /// </summary>
        /// <returns>可変項目リスト</returns>
        protected override List<int> GetFlexibleDisplayFieldIdList()
        {
            //重量、個数

            return new List<int>() { 8, 10 };
        }
        #region データ取得系関数

        /// <summary>
        /// 集計用丸め
        /// </summary>
        /// <param name="list">丸めのフィールドリスト</param>
        /// <returns>丸め後テーブル</returns>
        protected override ArrayList RoundValue(ArrayList list)
        {
            ArrayList newlist = new ArrayList();

            // If building the label throws, the error is logged and shown. Column 0 of every
            // record is still overwritten, with this empty string, so the records still merge into
            // one row.
            string dding = string.Empty;

            try
            {
                string sStart = RefineDateTime.Start.ToShortDateString();
                string sEnd = RefineDateTime.End.ToShortDateString();

                dding = sStart + " - " + sEnd;
            }
            catch (Exception exp)
            {
                // 変換できない
                SlpClient.m_EventLog.LogException(exp);
                ClientUtils.ShowErrorMessage(SlpErrCode.CONVERT_ERROR, exp.Message);
            }

            // 日付を丸める
            foreach (ArrayList record in list)
            {
                ArrayList item = new ArrayList();

                for (int cnt = 0; record.Count > cnt; cnt++)
                {
                    object value = record[cnt];

                    // 日付を丸める
                    if (0 == cnt)
                    {
                        // Column 0 gets the range label instead of the record's own date. With the
                        // base constructor's defaults, the label spans the short dates of
                        // DateTime.MinValue and DateTime.MaxValue. The other cells go into a new
                        // row, so the input rows themselves are left unchanged.
                        value = dding;
                    }

                    item.Add(value);
                }

                newlist.Add(item);
            }

            return newlist;
        }

        
        /// <summary>
        /// 集計時の代表キー項目を取得
        /// </summary>
        /// <returns>代表キー項目</returns>
        protected override List<int> GetTotalizeSortKeyFieldIdList()
        {
            // Column 0 is the only key. Every row now carries the same label there, so all rows
            // form one group.
            return new List<int>() { 0 };
        }
        #endregion
    }
}
