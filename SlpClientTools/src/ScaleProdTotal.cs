/*
 * Totals daily production records per scale and turns them into display rows. The constructor
 * picks the report fields from the setup's PLU production field list. GetSourceList loads PRODDAY
 * records for the date range into allList. GetTotalRecords sorts rows by scale id (column 2) and
 * folds every run of equal scale ids into its first row by summing the editable fields.
 * GetDisplayRecords then maps each totalled row to the chosen fields in sorted order, shows the
 * scale name in place of field 2, and can prepend a blank cell.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using Teltavik.Slp.SlpClientTools.Properties;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Common;
using Teltavik.Slp.SlpApp;
using Data = System.Data;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Scapmpd.cs  スケール別生産集計レポートデータ作成部
    /// </summary>
    public class ScaleProdTotal : BaseGenerator
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="slp_client">AppLogic.SlpClient</param>
        public ScaleProdTotal(SlpClient slp_client)
            :base(slp_client)
        {
            // The columns shown follow the PLU production report field list held in the global
            // setup.
            InitReportFileds(SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields);
        }

        /// <summary>
        /// Scaleの種類と計算列初期化
        /// </summary>
        /// <param name="aReportFileds"></param>
        protected override void InitReportFileds(ArrayList aReportFileds)
        {
            // Any exception is caught and ignored, so m_aFields then keeps only the fields added
            // before the failure.
            try
            {
                m_aFields = new ArrayList();

                foreach (SlpField field in aReportFileds)
                {
                    // Keeps printable fields only and drops ids 1 and 3. Id 3 is the column
                    // GetSourceList assigns to pluColId, so PLU numbers never appear in a
                    // per-scale total.
                    if (field.m_nId != 1 && field.m_nId != 3 && field.m_bIsPrint)
                    {
                        m_aFields.Add(field);
                    }
                }
                IComparer comparer = new ProdReportFieldComparer();
                m_aFields.Sort(comparer);

                // The flag is only ever set to true, and only here. GetDisplayRecords uses it to
                // prepend a blank cell to every row.
                if (m_aFields.Count>0 && ((SlpField)m_aFields[0]).m_bIsEdit)
                {
                    bFirstColumnIsCalColumn = true;
                }
            }catch{
            }
        }

        /// <summary>
        /// SLPから生産日報表データ読み出し、各データをArrayListに格納し、Scaleごとの配列allListを生成する
        /// </summary>
        protected override void GetSourceList()
        {
            scaleColId = 2;
            pluColId = 3;

            // The start is midnight of StartDate and the end is 23:59:59 of EndDate, so both
            // boundary days are fully included. The records are returned through allList.
            slpClient.GetSelectProdRecords(SlpProdTableId.PRODDAY, null, StartDate.ToString("yyyy-MM-dd 0:00:00"), EndDate.ToString("yyyy-MM-dd 23:59:59"), out allList);
        }

        /// <summary>
        /// 集計結果を返す
        /// </summary>
        /// <param name="array_list">集計する配列</param>
        /// <returns>集計結果の配列</returns>
        protected override ArrayList GetTotalRecords(ArrayList array_list)
        {
            // Starting at int.MinValue makes the first sorted row open a new group, unless a scale
            // id really is int.MinValue.
            int scale_id = int.MinValue;
            int lngValue = 0;

            IComparer comparer = new ArrayComparerByNumeric(2);
            // Grouping below only compares each row with the previous one, so it depends on this
            // sort by column 2.
            array_list.Sort(comparer);

            ArrayList arrScaleProds = new ArrayList();

            foreach (ArrayList prod in array_list)
            {
                if ((int)prod[2] != scale_id)
                {
                    scale_id = (int)prod[2];
                    // The row object itself becomes the group total, so the sums below are written
                    // into the caller's row lists.
                    arrScaleProds.Add(prod);
                }
                else
                {
                    ArrayList arrScaleProd = (ArrayList)arrScaleProds[arrScaleProds.Count - 1];
                    foreach (SlpField slpf in m_aFields)
                    {
                        if (slpf.m_bIsEdit) // 集計
                        {
                            // Only editable fields are summed as int, and every other field keeps
                            // the first row's value. For example, two scale-4 rows holding 5 and 7
                            // in such a field leave one scale-4 row holding 12.
                            lngValue =(int)arrScaleProd[slpf.m_nId];
                            lngValue += (int)prod[slpf.m_nId];
                            arrScaleProd[slpf.m_nId] = lngValue; // 出力対象フィールドのNOに対する集計を行う
                        }
                    }
                }
            }
            return arrScaleProds;
        }

        //集計後の生産レポートデータを作成する
        protected override ArrayList GetDisplayRecords(ArrayList array_list)
        {
            ArrayList arrDispRecords = new ArrayList();
            foreach (ArrayList prod in array_list)
            {
                ArrayList dispRecord = new ArrayList();
                foreach (SlpField slpf in m_aFields)
                {
                    // Field 2 holds the scale id, which is shown as the scale's name.
                    if (slpf.m_nId == 2)
                    {
                        dispRecord.Add(GetScaleName(Convert.ToInt32(prod[2])));
                    }
                    else
                    {
                        dispRecord.Add(prod[slpf.m_nId]);
                    }
                }
                // Keeps data cells aligned when the first column is a calculated column.
                if (bFirstColumnIsCalColumn) dispRecord.Insert(0, " ");
                arrDispRecords.Add(dispRecord);
            } 
            return arrDispRecords;
        }

        //Scale idから、Scale nameを取得
        private string GetScaleName(int scale_id)
        {
            SlpArrayList slps;
            // The scale status list is fetched again on every call, which means once per displayed
            // row.
            slpClient.GetScaleStatusList(out slps);
            foreach (SlpScaleSts slp in slps)
            {
                if (slp.m_nId == scale_id) return slp.m_sName;
            }
            // Used when no scale in the status list has this id.
            return ResourceManage.GetString("Not Valid Scale Id");
        }
    }

}
