/*
 * Builds report rows that total production records per key. It fetches all records for the date
 * range, narrows them by whichever refine filters are enabled, and collapses rows with equal key
 * columns into one row whose editable columns are summed. Records are ArrayLists indexed by field
 * id: for example, 7 holds the flag that sets each total's sign, 8 the weight, 9 its unit and 10
 * the count. GetTotalRecords runs RoundValue, SortByKey and Totalize in that order. Total columns
 * come from m_aFields, so SetDisplayFields must fill it before totalling. Subclasses pick columns
 * and keys through the virtual id-list methods.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Text;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Common;
using Teltavik.Slp.Utils;


namespace Teltavik.Slp.SlpClientTools.Indicator
{
    /// <summary>
    /// IzTotalBaseGenerator は帳票の基底クラスである IzBaseGenerator を継承する、合計項目を含む帳票データを作成する際の基底クラスです。
    /// </summary>
    public class IzTotalBaseGenerator : IzBaseGenerator
    {
        /// <summary>
        /// Field id that SortDisplayByKey orders the final rows by. The value 0 selects a
        /// numeric-string comparer because column 0 holds date text.
        /// </summary>
        public int OrderField
        {
            set;
            get;
        }

        /// <summary>
        /// 集計範囲（日付）を取得または設定します。
        /// </summary>
        public RefineRange<DateTime> RefineDateTime
        {
            set;
            get;
        }

        /// <summary>
        /// 集計範囲（アイテム番号）を取得または設定します。
        /// </summary>
        public RefineRange<int> RefineItemNo
        {
            set;
            get;
        }

        /// <summary>
        /// 集計範囲（スケールID）を取得または設定します。
        /// </summary>
        public RefineValue<int> RefineScaleId
        {
            set;
            get;
        }

        /// <summary>
        /// 集計範囲（スケールグループ）を取得または設定します。
        /// </summary>
        public RefineValue<List<int>> RefineScaleGroup { set; get; }

        /// <summary>
        /// 集計範囲（生産フラグ）を取得または設定します。
        /// </summary>
        public RefineValue<List<int>> RefineProductionFlag { set; get; }

        /// <summary>
        /// 集計範囲（アイテムコード）を取得または設定します。
        /// </summary>
        public RefineValue<string> RefineItemCode
        {
            set;
            get;
        }

        /// <summary>
        /// 集計範囲（オペレータ）を取得または設定します。
        /// </summary>
        public RefineValue<int> RefineOperator
        {
            set;
            get;
        }

        /// <summary>
        /// 集計範囲（ブレンド番号）を取得または設定します。
        /// </summary>
        public RefineRange<int> RefineBlendNo { set; get; }

        /// <summary>
        /// 集計範囲（ブレンドコード）を取得または設定します。
        /// </summary>
        public RefineValue<string> RefineBlendCode { set; get; }

        /// <summary>
        /// 集計範囲（ブレンドアイテム番号）を取得または設定します。
        /// </summary>
        public RefineRange<int> RefineBlendItemNo { set; get; }

        /// <summary>
        /// IzTotalBaseGeneratorの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="slp_client">クライアント</param>
        public IzTotalBaseGenerator(SlpClient slp_client)
            : base(slp_client)
        {
            // 20 is the column the RefineItemNo filter tests, so by default totals are displayed
            // in item number order.
            OrderField = 20;

            // 全期間
            RefineDateTime = new RefineRange<DateTime>(DateTime.MinValue, DateTime.MaxValue);

            // 全てのアイテム番号
            RefineItemNo = new RefineRange<int>(int.MinValue, int.MaxValue);

            // 全てのスケールID
            RefineScaleId = new RefineValue<int>(-1);

            // 全ての機器種別
            RefineScaleGroup = new RefineValue<List<int>>(null);

            // 全ての生産フラグ
            RefineProductionFlag = new RefineValue<List<int>>(null);

            // 全てのアイテム
            RefineItemCode = new RefineValue<string>("");

            // 全てのオペレータ
            RefineOperator = new RefineValue<int>(-1);

            // 全てのブレンド番号
            RefineBlendNo = new RefineRange<int>(int.MinValue, int.MaxValue);

            // 全てのブレンド
            RefineBlendCode = new RefineValue<string>("");

            // 全てのブレンドアイテム番号
            RefineBlendItemNo = new RefineRange<int>(int.MinValue, int.MaxValue);

            IsOnlyFirstLine = false;
        }

        #region データ取得系関数

        /// <summary>
        /// 処理に必要な表示フィールド情報を設定します。
        /// </summary>
        protected override void SetDisplayFields()
        {
            // m_aFields is rebuilt from scratch on each call, so calling this again does not pile
            // up columns.
            m_aFields = new ArrayList();

            // オプション上のフィールド情報を取得
            foreach (SlpField field in SlpApp.theApp.theSetup.m_SlpSetupIzProdTransaction.m_aIzTransactionProdFields.m_aFields)
            {
                //オプション設定で非表示になっているフィールドは除く
                if (field.m_bIsPrint == true)
                {
                    // Field 8 is the weight column; its heading gets the unit GetUseWeightSymbol
                    // returns, e.g. "(kg)", on the report's copy of the setup field.
                    SlpField printField = field;
                    if (field.m_nId == 8)
                    {
                        //単位を表示
                        String sUsUnit = GetUseWeightSymbol();
                        printField = new SlpField(field);
                        printField.m_sName += "(" + sUsUnit + ")";
                    }

                    m_aFields.Add(printField);
                }
            }

            // 並び順変更
            IComparer comparer = new ProdReportFieldComparer();
            // Printable fields are sorted with ProdReportFieldComparer. GetDisplayFields then
            // keeps only the fixed ids followed by the flexible ids and drops every other
            // printable field. With the base class's empty id lists, only the row header column
            // remains.
            m_aFields.Sort(comparer);

            // 固有フィールドの位置の調整とカスタム列の追加
            m_aFields = GetDisplayFields(m_aFields);

			// 行数見出しフィールド取得
            List<int> list_row_header = GetRowHeaderFieldIdList();
            // The row header id (108 here) goes in front of every other column. GetSummaryRow
            // writes the Total or Sub Total label into whichever field comes first, which is this
            // one.
            if (0 < list_row_header.Count)
            {
                // 先頭にこの項目をつける
                m_aFields.Insert(0, CreateFixedField(null, list_row_header[0]));
            }

        }

        /// <summary>
        /// レポートに表示する総重量の単位を取得。
        /// </summary>
        /// <returns>総重量の単位</returns>
        protected string GetUseWeightSymbol()
        {
            // Always "kg" and not virtual, so ResetWeight takes its kg branch and the weight
            // heading ends in "(kg)".
            String sResult = "kg";

            return sResult;
        }

        /// <summary>
        /// コンストラクタで調整済みのフィールドに表示種目固有の調整を施します。
        /// </summary>
        /// <param name="aFields">フィールド</param>
        /// <returns>表示フィールドリスト</returns>
        protected virtual ArrayList GetDisplayFields(ArrayList aFields)
        {
            // カスタム列
            ArrayList alFields = new ArrayList();

            // 固定フィールドを取得
            alFields.AddRange(GetFixedDisplayFields(aFields));

            // 種目毎に調整したフィールドを取得
            alFields.AddRange(GetFlexibleDisplayFields(aFields));


            // Fixed columns always precede flexible ones, whatever the setup order. For example,
            // fixed {0} and flexible {8, 10} give field 0 followed by fields 8 and 10 in the
            // comparer's order.
            return alFields;
        }

        /// <summary>
        /// 固定フィールドを取得
        /// </summary>
        /// <param name="aFields">コンストラクタで各種ユーザー設定を反映したフィールド情報</param>
        /// <returns>カスタム列</returns>
        protected virtual ArrayList GetFixedDisplayFields(ArrayList aFields)
        {
            // カスタム列
            ArrayList alFields = new ArrayList();

            // Columns follow the order of the id list, and a repeated id yields a repeated column.
            foreach (int nFieldId in GetFixedDisplayFieldIdList())
            {
                // 何列目に固定表示することを指示されているかを調べます
                // aFields は追加で固定表示列を挿入したり、先頭列を削除したりする加工を施されているケースが多いので、
                // 最低限必要何な列情報は持ってきます。
                SlpField cur_field = null;
                foreach (SlpField field in aFields)
                {
                    // The first field with a matching id wins; later duplicates in aFields are
                    // ignored.
                    if (nFieldId == field.m_nId)
                    {
                        cur_field = field;
                        break;
                    }
                }

                //  列情報を取得できなかった場合は独自に生成する
                if (cur_field == null)
                {
                    SlpArrayList field_list = SlpApp.theApp.theSetup.m_SlpSetupIzProdTransaction.m_aIzTransactionProdFields.m_aFields;

                    // A fixed id that is not among the printable fields is still shown. Its column
                    // is built from the full setup field list, so hiding it in the options does
                    // not remove it.
                    cur_field = CreateFixedField(field_list, nFieldId);
                }

                // カスタムリストに格納
                alFields.Add(cur_field);
            }

            return alFields;
        }

        /// <summary>
        /// 固定表示するフィールドを取得
        /// </summary>
        /// <returns>フィールドidリスト</returns>
        protected virtual List<int> GetFixedDisplayFieldIdList()
        {
            // Empty by default, so the base class shows no fixed columns.
            return new List<int>();
        }

        /// <summary>
        /// 可変フィールドを取得
        /// </summary>
        /// <param name="aFields">コンストラクタで各種ユーザー設定を反映したフィールド情報</param>
        /// <returns>カスタム列</returns>
        protected virtual ArrayList GetFlexibleDisplayFields(ArrayList aFields)
        {
            // カスタム列
            ArrayList alFields = new ArrayList();

            // 可変フィールドを取得
            List<int> listField = GetFlexibleDisplayFieldIdList();

            foreach (SlpField field in aFields)
            {
                // Unlike fixed columns, these keep aFields' sorted order and appear only if
                // printable; an id absent from aFields is skipped without notice.
                if (listField.Contains(field.m_nId))
                {
                    alFields.Add(field);
                }
            }

            return alFields;
        }

        /// <summary>
        /// 可変フィールドを手前にもってくるフィールドを取得
        /// </summary>
        /// <returns>フィールドidリスト</returns>
        protected virtual List<int> GetFlexibleDisplayFieldIdList()
        {
            // Empty by default, so there are no flexible columns unless a subclass lists ids.
            return new List<int>();
        }

        /// <summary>
        /// 検索対象の全レコードを取得します。
        /// </summary>
        /// <returns>全レコード</returns>
        protected override ArrayList GetSourceList()
        {
            ArrayList allList;

            // A null field id list is passed with record_from ALL. The date range is sent as
            // yyyy/MM/dd text, where '/' becomes the current culture's date separator.
            ArrayList fieldIdList = null;


            // record_from=ALL
            SlpProdTableId recordFrom = SlpProdTableId.ALL;
            // 全件取得
            m_slpClient.GetSelectIzProdRecords(
                recordFrom, fieldIdList,
                RefineDateTime.Start.ToString("yyyy/MM/dd"),
                RefineDateTime.End.ToString("yyyy/MM/dd"),out allList);


            foreach (ArrayList record in allList)
            {
                // Column 0 is rewritten in place as short date text. This drops the time of day,
                // so records from the same day get equal text. A null cell becomes
                // DateTime.MinValue's date, and text that Convert.ToDateTime cannot parse throws
                // out of this method.
                record[0] = Convert.ToDateTime(record[0]).ToShortDateString();
            }

            return allList;
        }

        /// <summary>
        /// 検索レコードから検索条件に基づいて、絞り込んだレコードを取得します。
        /// </summary>
        /// <param name="source_list">検索対象レコード</param>
        /// <returns>絞込み済みレコード(サマリを含むレコード)</returns>
        /// <remarks>検索条件に基づいた絞込みを施します。</remarks>
        protected override ArrayList GetRefineRecords(ArrayList source_list)
        {
            //--- 絞込み条件に従って支障 ---------------------------------------------
            ArrayList refine_list = source_list;

            // 日付
            if (RefineDateTime.Enabled)
            {
                // Filters run one after another, each on the previous result, and a disabled
                // filter leaves the list untouched. The date filter is given columns 0 and 1.
                refine_list = ReportUtil.GetSplitDateTimeRangeRecords(refine_list,
                    RefineDateTime.Start, RefineDateTime.End, 0, 1);
            }

            // アイテム番号
            if (RefineItemNo.Enabled)
            {
                refine_list = ReportUtil.GetIntRangeRecords(refine_list, RefineItemNo.Start, RefineItemNo.End, 20);
            }

            // スケールID
            if (RefineScaleId.Enabled)
            {
                // A single scale id is matched as the range Value to Value on column 2, that is,
                // by equality. The operator filter on column 71 works the same way.
                refine_list = ReportUtil.GetIntRangeRecords(refine_list, RefineScaleId.Value, RefineScaleId.Value, 2);
            }

            // スケールグループ
            if (RefineScaleGroup.Enabled)
            {
                // The ArrayList copy constructor throws on null, so Value must hold a list
                // whenever this filter is enabled. The constructor's null default therefore has to
                // come with Enabled false; the production flag filter below has the same rule.
                refine_list = ReportUtil.GetScaleGroupNoRangeRecords(refine_list, new ArrayList(RefineScaleGroup.Value), 2);
            }

            // 生産フラグ
            if (RefineProductionFlag.Enabled)
            {
                refine_list = ReportUtil.GetIntListRangeRecords(refine_list, new ArrayList(RefineProductionFlag.Value), 7);
            }

            // アイテムコード
            if (RefineItemCode.Enabled)
            {
                // Item code uses GetStrContainsRecords on column 25, and blend code does the same
                // on column 89.
                refine_list = ReportUtil.GetStrContainsRecords(refine_list, RefineItemCode.Value, 25);
            }

            // 作業者
            if (RefineOperator.Enabled)
            {
                refine_list = ReportUtil.GetIntRangeRecords(refine_list, RefineOperator.Value, RefineOperator.Value, 71);
            }

            // ブレンド番号
            if (RefineBlendNo.Enabled)
            {
                // Blend number (87) and blend item number (92) use the same integer range filter
                // as item number (20).
                refine_list = ReportUtil.GetIntRangeRecords(refine_list, RefineBlendNo.Start, RefineBlendNo.End, 87);
            }

            // ブレンドコード
            if (RefineBlendCode.Enabled)
            {
                refine_list = ReportUtil.GetStrContainsRecords(refine_list, RefineBlendCode.Value, 89);
            }

            // ブレンドアイテム番号
            if (RefineBlendItemNo.Enabled)
            {
                refine_list = ReportUtil.GetIntRangeRecords(refine_list, RefineBlendItemNo.Start, RefineBlendItemNo.End, 92);
            }

            // When no filter is enabled, this is source_list itself.
            return refine_list;
        }

        /// <summary>
        /// 合計処理
        /// </summary>
        /// <param name="source_list">検索条件で絞込んだレコード</param>
        /// <returns>合計したレコード</returns>
        protected override ArrayList GetTotalRecords(ArrayList source_list)
        {
            // 値の丸め
            source_list = RoundValue(source_list);

            // キー項目でソート
            source_list = SortByKey(source_list);

            // 合計
            source_list = Totalize(source_list);

            // RoundValue runs first so a subclass can rewrite key columns before they are
            // compared. SortByKey must precede Totalize because Totalize merges only consecutive
            // rows with equal keys; unsorted input would give several rows for one key.
            return source_list;
        }

        /// <summary>
        /// 値の丸め
        /// </summary>
        /// <param name="list">丸め対象値リスト</param>
        /// <returns>丸め後リスト</returns>
        protected virtual ArrayList RoundValue(ArrayList list)
        {
            // The base version hands back the same list unchanged.
            return list;
        }

        /// <summary>
        /// キー項目でソート
        /// </summary>
        /// <param name="list">検索値リスト</param>
        /// <returns>ソート後リスト</returns>
        protected virtual ArrayList SortByKey(ArrayList list)
        {
            // nullか実データがない場合は終了
            if ((null == list) || (0 >= list.Count))
                return list;

            // データテーブル作成
            DataTable table = new DataTable();

            // The column count comes from the first record. DataRowCollection.Add throws if a
            // later record has more values, and leaves missing trailing cells as DBNull.Value.
            for (int field_loop = 0; ((ArrayList)list[0]).Count > field_loop; field_loop++)
            {
                // Columns are named by position ("0", "1", ...), so the sort expression can refer
                // to them by field id.
                table.Columns.Add(new DataColumn(field_loop.ToString(), typeof(object)));
            }

            // テーブルに実データ挿入
            foreach (ArrayList obj in list)
            {
                List<object> itemArray = new List<object>();

                foreach (object value in obj)
                {
                    itemArray.Add(value);
                }

                // A null cell is stored, and later read back, as DBNull.Value rather than null.
                table.Rows.Add(itemArray.ToArray());
            }

            table.AcceptChanges();

            // ORDER BY 句を作成
            StringBuilder build = new StringBuilder();

            List<int> order_list = GetTotalizeSortKeyFieldIdList();

            List<int> field_id_list = GetTotalFieldIdList();

            bool is_first_loop = true;

            // Builds a comma-separated ascending sort expression from the key ids below 108 that
            // are not total fields. Keys {0} with totals {8, 10} give "0"; keys {0, 20} give "0,
            // 20". With no eligible key the expression stays empty and Select is asked for no
            // ordering.
            for (int field_loop = 0; 108 > field_loop; field_loop++)
            {
                bool is_order_target = order_list.Contains(field_loop);
                bool is_total_target = field_id_list.Contains(field_loop);

                // A summed column is never a sort key. Totalize skips the same columns when
                // comparing, so both methods agree on what the key is.
                if ((!is_order_target) || (is_total_target))
                    continue;

                if (!is_first_loop)
                {
                    build.Append(", ");
                }

                build.Append(field_loop.ToString());

                is_first_loop = false;
            }

            // 並び替え
            DataRow[] rows = table.Select(string.Empty, build.ToString());

            // Rows are copied into fresh ArrayLists in sorted order, so the result shares no row
            // lists with the input.
            ArrayList sorted_list = new ArrayList();

            // ArrayListに変換しなおして戻り値に設定
            foreach (DataRow row in rows)
            {
                ArrayList line = new ArrayList();

                for (int field_loop = 0; table.Columns.Count > field_loop; field_loop++)
                {
                    line.Add(row[field_loop]);
                }

                sorted_list.Add(line);
            }

            return sorted_list;
        }
        #endregion

        #region 集計処理
        /// <summary>
        /// キー項目で集計
        /// </summary>
        /// <param name="sortedList">ソート後リスト</param>
        /// <returns>集計後リスト</returns>
        protected virtual ArrayList Totalize(ArrayList sortedList)
        {
            // Walks the sorted rows once, keeping each group's first row as linefield and adding
            // every following row with equal keys into its total columns; a key change stores
            // linefield and starts a new group. Example: with keys {0} and totals {8, 10}, rows
            // (A, 5, 2), (A, 3, 1), (B, 4, 1) give (A, 8, 3) and (B, 4, 1). An empty list gives an
            // empty result.
            ArrayList totalList = new ArrayList();

            // 初回フラグ
            bool first_time = true;

            // 重複テスト対象
            ArrayList linefield = null;

            List<int> listOrder = GetTotalizeSortKeyFieldIdList();
            List<int> listTotal = GetTotalFieldIdList();

            foreach (ArrayList record in sortedList)
            {
                // Null rows are skipped. Every other row, including a group's first, has its
                // weight, count and sign corrected before any comparison or sum.
                if (null == record)
                    continue;

                // 重量補正
                ResetWeight(record);

                // 個数補正
                ResetQuantity(record);

                // 合計フィールドの処理
                ResetTotalFieldFlag(record, listTotal);


                // 初回
                if (first_time)
                {
                    first_time = false;
                    // The group's first record object is kept and later matching rows are added
                    // into it, so that record is modified in place.
                    linefield = record;
                    continue;
                }

                // キー一致フラグ
                bool isMatched = true;

                // 重複検査
                for (int loopCnt = 0; record.Count > loopCnt; loopCnt++)
                {
                    bool isOrderTarget = listOrder.Contains(loopCnt);
                    bool isTotalTarget = listTotal.Contains(loopCnt);

                    if ((!isOrderTarget) || (isTotalTarget))
                        continue;

                    // Values are compared with Equals, so the type matters: a decimal 1 does not
                    // equal an int 1 or the string "1".
                    if (!linefield[loopCnt].Equals(record[loopCnt]))
                    {
                        isMatched = false;
                        break;
                    }
                }

                //キーが一致するなら、合計、代表行生成、それ以外は合計結果格納
                if (isMatched)
                {
                    // Only indexes present in both rows are summed; a shorter row adds nothing
                    // past its end.
                    for (int fieldIdx = 0; (record.Count > fieldIdx) && (linefield.Count > fieldIdx); fieldIdx++)
                    {
                        if (listTotal.Contains(fieldIdx))
                        {
                            decimal accumulationVal = GetValue(record, fieldIdx, decimal.Zero);

                            decimal newVal = GetValue(linefield, fieldIdx, decimal.Zero);

                            // The sum is stored as decimal, and a cell that cannot be read counts
                            // as 0 through GetValue.
                            linefield[fieldIdx] = newVal + accumulationVal;
                        }
                    }
                }
                else
                {
                    // 合計格納
                    if (null != linefield)
                    {
                        totalList.Add(linefield);
                    }

                    // 代表行生成
                    linefield = record;
                }
            }

            // 最終代表行の格納
            if (null != linefield)
            {
                // Stores the last group, which never meets a key change inside the loop.
                totalList.Add(linefield);
            }

            return totalList;
        }

        /// <summary>
        /// 集計時の代表キー項目を取得
        /// </summary>
        /// <returns>代表キー項目</returns>
        protected virtual List<int> GetTotalizeSortKeyFieldIdList()
        {
            return new List<int>();
        }

        /// <summary>
        /// 集計時の対象項目を取得
        /// </summary>
        /// <returns>集計対象項目</returns>
        protected virtual List<int> GetTotalFieldIdList()
        {
            // Every editable (m_bIsEdit) display field is a total column, and its id is used as a
            // record index. This depends on SetDisplayFields having filled m_aFields.
            List<int> listTotal = new List<int>();

            foreach (SlpField field in this.m_aFields)
            {
                if (field.m_bIsEdit)
                {
                    listTotal.Add(field.m_nId);
                }
            }

            return listTotal;
        }

        /// <summary>
        /// 重量補正
        /// </summary>
        /// <param name="record">レコード</param>
        protected void ResetWeight(ArrayList record)
        {
            if (null == record)
                return;

            // Missing unit columns fall back to the display unit, so such a record is treated as
            // already being in that unit.
            string sUs = GetUseWeightSymbol(); //表示時の単位
            decimal nworigin = GetValue(record, 8, 0.0M);
            string sw = GetValue(record, 9, sUs); //入力時の単位
            decimal ddWeightCount = GetValue(record, 10, 0.0M);
            decimal nsleeveorigin = GetValue(record, 21, 0.0M);
            string sws = GetValue(record, 22, sUs);

            //入力時の単位に合わせてKGもしくはLBに変換
            if ("lb" == sUs)
            {
                // Both weights are converted by IzUtils from their own input units to the display
                // unit. A display unit other than "lb" or "kg" leaves the record unchanged.
                nworigin = IzUtils.GetLbWeight(nworigin, sw);
                nsleeveorigin = IzUtils.GetLbWeight(nsleeveorigin, sws);
            }
            else if ("kg" == sUs)
            {
                nworigin = IzUtils.GetKgWeight(nworigin, sw);
                nsleeveorigin = IzUtils.GetKgWeight(nsleeveorigin, sws);
            }
            else
            {
                return;
            }

            //正味重量+おまけ重量×算定重量
            int fieldIdx = 8;

            // Column 8 becomes weight 8 plus weight 21 times the count in column 10. For example,
            // converted weights 2.0 and 0.1 with count 3 give 2.3. Short records skip the write,
            // although the reads above used defaults.
            if ((0 <= fieldIdx) && (record.Count > fieldIdx))
            {
                record[fieldIdx] = nworigin + nsleeveorigin * ddWeightCount;
            }

            //総重量の単位
            fieldIdx = 9;

            if ((0 <= fieldIdx) && (record.Count > fieldIdx))
            {
                // Column 9 now names the unit that column 8 is expressed in.
                record[fieldIdx] = sUs;
            }
        }

        /// <summary>
        /// 個数補正
        /// </summary>
        /// <param name="record">レコード</param>
        protected void ResetQuantity(ArrayList record)
        {
            // Only a setup with the INDIVALUAL scale specification makes each record count as one
            // piece. ResetWeight has already used the original count for the weight.
            if (!SlpApp.theApp.theSetup.SysTypeIzScaleSpecificationExist(ScaleSpecification.INDIVALUAL))
                return;

            if (null == record)
                return;

            int fieldIdx = 10;

            // The record must have at least 11 cells, because this write has no bounds check.
            record[fieldIdx] = 1;
        }

        /// <summary>
        /// 合計フィールドの処理
        /// </summary>
        /// <param name="record">レコード</param>
        /// <param name="nTotalFieldIdList">集計項目</param>
        protected void ResetTotalFieldFlag(ArrayList record, List<int> nTotalFieldIdList)
        {
            if (null == record)
                return;

            // Column 7 decides each total column's sign; a missing or negative flag leaves the
            // record untouched. A non-numeric flag shows a conversion error and is treated as -1.
            int flag = GetValue(record, 7, -1);

            if (0 > flag)
                return;

            for (int index = 0; record.Count > index; index++)
            {
                if (nTotalFieldIdList.Contains(index))
                {
                    decimal num = GetValue(record, index, decimal.Zero);

                    switch (flag)
                    {
                        // Flag 1 forces a positive value and flag 2 a negative one, so under flag
                        // 2 both 5 and -5 become -5. Flags 3, 12 and any other value keep the
                        // value as it is.
                        case 1:     // 通常取引
                            num = Math.Abs(num);
                            break;
                        case 2:     // 返品取引

                            num = Math.Abs(num) * -1M;
                            break;
                        case 3:     // 廃棄取引
                            // 何もしない
                            break;
                        case 12:     // 計量確認取引
                            // 何もしない
                            break;

                    }

                    // Each total column is rewritten as decimal whatever the flag; for example,
                    // the string "5" becomes 5m.
                    record[index] = num;
                }
            }
        }

        /// <summary>
        /// 値を返す。NULLのときはdefaultValueで指定した値を返す
        /// </summary>
        /// <param name="record">レコード</param>
        /// <param name="nFieldIndex">記録情報</param>
        /// <param name="defaultValue">デフォルト値</param>
        /// <returns>値</returns>
        protected int GetValue(ArrayList record, int nFieldIndex, int defaultValue)
        {
            int intValue = defaultValue;

            object value = GetValue(record, nFieldIndex);

            if (null != value)
            {
                try
                {
                    // The value is parsed from its text, so "3" works but "3.5" fails. Each
                    // failing cell logs, shows its own error message and returns defaultValue.
                    intValue = Convert.ToInt32(value.ToString());

                }
                catch (Exception exp)
                {
                    // 変換可能な文字列として認められなかった
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.CONVERT_ERROR, exp.Message);
                }
            }

            return intValue;
        }

        /// <summary>
        /// 値を返す。NULLのときはdefaultValueで指定した値を返す
        /// </summary>
        /// <param name="record">レコード</param>
        /// <param name="nFieldIndex">記録情報</param>
        /// <param name="defaultValue">デフォルト値</param>
        /// <returns>値</returns>
        protected decimal GetValue(ArrayList record, int nFieldIndex, decimal defaultValue)
        {
            decimal decimalValue = defaultValue;

            object value = GetValue(record, nFieldIndex);

            if (null != value)
            {
                try
                {
                    // Parsed from its ToString text with the current culture. DBNull gives "",
                    // which fails and shows an error.
                    decimalValue = Convert.ToDecimal(value.ToString());
                }
                catch (Exception exp)
                {
                    // 変換可能な文字列として認められなかった
                    SlpClient.m_EventLog.LogException(exp);
                    ClientUtils.ShowErrorMessage(SlpErrCode.CONVERT_ERROR, exp.Message);
                }
            }

            return decimalValue;
        }

        /// <summary>
        /// 値を返す。NULLのときはdefaultValueで指定した値を返す
        /// </summary>
        /// <param name="record">レコード</param>
        /// <param name="nFieldIndex">記録情報</param>
        /// <param name="defaultValue">デフォルト値</param>
        /// <returns>値</returns>
        protected string GetValue(ArrayList record, int nFieldIndex, string defaultValue)
        {
            string value = defaultValue;

            object field = GetValue(record, nFieldIndex);

            if (null != field)
            {
                // DBNull becomes "" rather than defaultValue, because only null falls back.
                value = field.ToString();
            }

            return value;
        }

        /// <summary>
        /// 値を返す。
        /// </summary>
        /// <param name="record">レコード</param>
        /// <param name="nFieldIndex">記録情報</param>
        /// <returns>値</returns>
        protected Object GetValue(ArrayList record, int nFieldIndex)
        {
            Object objRet = null;

            // Returns null for a null record, a negative index or an index past the end, which the
            // typed overloads turn into their default.
            if ((null != record)
                && (0 <= nFieldIndex)
                && (record.Count > nFieldIndex))
            {
                objRet = record[nFieldIndex];
            }

            return objRet;
        }
        #endregion

        #region 表示処理
        /// <summary>
        /// 表示順に項目をソート
        /// </summary>
        /// <param name="source_list">集計データ</param>
        /// <returns>ソート後リスト</returns>
        protected override ArrayList SortDisplayByKey(ArrayList source_list)
        {
            IComparer comparer = new ArrayComparerByNumeric(OrderField);

            // Column 0 holds date text, so it is compared with ArrayComparerByNumString; every
            // other column uses ArrayComparerByNumeric.
            if (OrderField == 0)
            {
                comparer = new ArrayComparerByNumString(OrderField);
            }

            // Sorts in place and returns the same list. ArrayList.Sort is not stable, so rows with
            // equal values may change their relative order.
            source_list.Sort(comparer);

            return source_list;
        }

        /// <summary>
        /// 集計処理
        /// </summary>
        /// <param name="source_list">検索条件で絞込んだレコードから集計したレコードを取得します。</param>
        /// <returns>絞込み集計済みレコード</returns>
        protected override ArrayList CalculateSummary(ArrayList source_list)
        {
            // An empty list gets no total row.
            if (0 < source_list.Count)
            {
                // The grand total is computed before subtotal rows are inserted, so subtotals are
                // not counted twice.
                List<string> lineTotal = GetSummaryRow(source_list);

                // 小計行挿入
                source_list = InsertSubSummary(source_list);

                source_list.Add(new ArrayList(lineTotal));
            }

            return source_list;
        }

        /// <summary>
        /// 集計行取得
        /// </summary>
        /// <param name="source_list">合計データ</param>
        /// <returns>集計行データ</returns>
        protected List<string> GetSummaryRow(ArrayList source_list)
        {
            return GetSummaryRow(source_list, ResourceManage.GetString("Total"));
        }

        /// <summary>
        /// 小計行取得
        /// </summary>
        /// <param name="source_list">合計データ</param>
        /// <returns>小計行データ</returns>
        protected List<string> GetSubSummaryRow(ArrayList source_list)
        {
            return GetSummaryRow(source_list, ResourceManage.GetString("Sub Total"));
        }

        /// <summary>
        /// 小計・集計行取得
        /// </summary>
        /// <param name="source_list">合計データ</param>
        /// <param name="sHeader">見出し</param>
        /// <returns>小計・集計行データ</returns>
        protected List<string> GetSummaryRow(ArrayList source_list, string sHeader)
        {
            // Position i in m_aFields is used as index i into each line, so at this point rows
            // must be laid out in display-field order, not by field id.
            List<string> lineTotal = new List<string>();

            bool bIsFirst = true;

            foreach (SlpField field in m_aFields)
            {
                string cell = "";

                // 行見出し
                if (bIsFirst)
                {
                    bIsFirst = false;

                    // The first display field carries the label; editable fields start at "0" and
                    // all others stay "".
                    cell = sHeader;
                }
                // 応答重量、おまけ重量、個数
                else if (field.m_bIsEdit)
                {
                    cell = "0";
                }

                lineTotal.Add(cell);
            }

            int fieldcnt = m_aFields.Count;

            foreach (ArrayList line in source_list)
            {
                // Only editable columns are summed.
                for (int i = 0; fieldcnt > i; i++)
                {
                    if (((SlpField)m_aFields[i]).m_bIsEdit)
                    {
                        decimal ddCurRecord = new decimal();

                        decimal ddCurItemTotal = new decimal();

                        // 応答重量、おまけ重量、個数のみ合計を表示
                        try
                        {
                            ddCurRecord = Convert.ToDecimal(lineTotal[i]);
                            // A line that is too short or a cell that is not numeric is caught and
                            // counted as 0, with an error message each time.
                            ddCurItemTotal = Convert.ToDecimal(line[i]);

                        }
                        catch (Exception exp)
                        {
                            // 変換できないレコード
                            // DB上では数値で記録されているので、ここに入るのは、かなりのレア
                            // とりあえず0として計上
                            SlpClient.m_EventLog.LogException(exp);
                            ClientUtils.ShowErrorMessage(SlpErrCode.CONVERT_ERROR);
                        }

                        ddCurRecord += ddCurItemTotal;

                        // The running total is kept as text; for example, "0" plus 8 plus 4 gives
                        // "12".
                        lineTotal[i] = ddCurRecord.ToString();
                    }
                }
            }

            return lineTotal;
        }

        /// <summary>
        /// 小計行を挿入
        /// </summary>
        /// <param name="source_list">データリスト</param>
        /// <returns>小計行挿入後リスト</returns>
        protected virtual ArrayList InsertSubSummary(ArrayList source_list)
        {
            // The base version inserts no subtotals. GetSubSummaryRow builds the row a subclass
            // would insert.
            return source_list;
        }
        #endregion

        #region レイアウト要素取得

        /// <summary>
        /// 行数見出しの位置を取得(可変長)
        /// </summary>
        /// <returns>行数見出しの項目</returns>
        protected override List<int> GetRowHeaderFieldIdList()
        {
            // 108 is SortByKey's loop bound, so the row header column can never be a sort key.
            return new List<int>() { 108 };
        }

        /// <summary>
        /// 小数点表示の位置を取得(可変長)
        /// </summary>
        /// <returns>小数表示の項目</returns>
        protected override List<int> GetDecimalValueFieldIdList()
        {
            // Field 8 is the weight, which ResetWeight writes as a decimal.
            return new List<int>() { 8 };
        }

        /// <summary>
        /// 改行表示の位置を取得する(可変)
        /// </summary>
        /// <returns>改行表示の項目</returns>
        protected override List<int> GetLineBreakFieldIdList()
        {
            return new List<int>() { 52 };
        }

        #endregion

    }
}
