/*
 * Builds sorted lists of logo keys for PLU records so client code can match them to stored images.
 * One method selects PLU rows by record range and returns PLU numbers, PLU logo keys and
 * extra-message logo keys. The other reads the whole PLU table and keeps rows whose extra-message
 * number lies in a range. Both can skip inactive rows, derive keys through DescBitmapUtil from
 * each row's PLU number, and return the table's error code.
 */
using System.Collections.Generic;
using System.Data;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpClientTools;


namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// 品種画像関連のクライアントサイドユーティリティクラス
    /// </summary>
    public class DescBitmapClientUtil
    {
        /// <summary>
        /// 指定された品種範囲に対応するPLU logo キーのリストを返す
        /// </summary>
        /// <param name="slpClient">SlpClient from Client side</param>
        /// <param name="nStartRec">start PLU#</param>
        /// <param name="nEndRec">End PLU#</param>
        /// <param name="aPluKey">OUTPUT: PLU key list</param>
        /// <param name="aPluLogoKey">OUTPUT：PLU logo key list</param>
        /// <param name="aExtraMsgLogoKey">OUTPUT：KW label logo key list</param>
        public static SlpErrCode GetPluLgoKeyList(SlpClient slpClient, long nStartRec, long nEndRec,
                                                    out List<long> aPluKey, out List<string> aPluLogoKey,
                                                    out List<string> aExtraMsgLogoKey, bool bIsActiveOnly = true)
        {
            // The out lists are created before any read, so an early error return still hands the
            // caller empty lists rather than null.
            aPluKey = new List<long>();
            aPluLogoKey = new List<string>();
            aExtraMsgLogoKey = new List<string>();

            SlpDbTable tablePlu = slpClient.GetTable(SlpDataTableId.PLUTABLE);
            SlpDbTable tableKwLabel = slpClient.GetTable(SlpDataTableId.PLUTABLE);

            DataTable dtable;
            bool bIsValidData = true;

            // Rows are fetched by the requested record range; a failed read returns its error code
            // at once.
            SlpErrCode err = tablePlu.Get(nStartRec, nEndRec, out dtable);
            if (err != SlpErrCode.ERR_NONE)
            {
                return err;
            }

            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                DataRow drow = dtable.Rows[i];
                // When bIsActiveOnly is false, bIsValidData keeps its initial true, so every row
                // is taken.
                if (bIsActiveOnly)
                {
                    bIsValidData = tablePlu.IsActive(drow);
                }
                if (bIsValidData)
                {
                    long nRecNo = tablePlu.GetLongValue(drow, (int)SlpPluField.PLUNO);
                    // Each accepted row adds one entry to all three lists, so they always end with
                    // equal counts.
                    string sLogoKey = DescBitmapUtil.GetPluKey(nRecNo);
                    aPluKey.Add(nRecNo);
                    aPluLogoKey.Add(sLogoKey);

                    sLogoKey = DescBitmapUtil.GetExtraMsgKey(nRecNo);
                    aExtraMsgLogoKey.Add(sLogoKey);
                }
            }

            // sort
            aPluKey.Sort();
            aPluLogoKey.Sort();
            aExtraMsgLogoKey.Sort();

            return err;
        }



        /// <summary>
        /// 指定されたextraMSG番号範囲に対応するextraMSG logo キーのリストを返す
        /// </summary>
        /// <param name="slpClient">SlpClient from Client side</param>
        /// <param name="nStartRec">start extraMSG#</param>
        /// <param name="nEndRec">End extraMSG#</param>
        /// <param name="aExtraMsgLogoKey">OUTPUT：KW label logo key list</param>        
        public static SlpErrCode GetExtraMsgLogoKeyList(SlpClient slpClient, long nStartRec, long nEndRec,
                                                        out List<string> aExtraMsgLogoKey,
                                                        bool bIsActiveOnly = true)
        {
            aExtraMsgLogoKey = new List<string>();

            SlpDbTable tablePlu = slpClient.GetTable(SlpDataTableId.PLUTABLE);
            SlpDbTable tableKwLabel = slpClient.GetTable(SlpDataTableId.PLUTABLE);

            SlpDbField fieldExtraMsgNo = tablePlu.GetField((int)SlpPluField.EXTMSGNO);

            DataTable dtable;
            bool bIsValidData = true;

            // The whole table is read because the filter below is on the extra-message number, not
            // on the record number.
            SlpErrCode err = tablePlu.Get(out dtable);
            if (err != SlpErrCode.ERR_NONE)
            {
                return err;
            }

            // Builds an inclusive DataTable.Select filter; for 5 and 10 it reads "5 <= name AND
            // name <= 10", and a start above the end selects no rows.
            string sQuery = nStartRec.ToString() + " <= " + fieldExtraMsgNo.m_sName
                            + " AND " + fieldExtraMsgNo.m_sName + " <= " + nEndRec.ToString();
            foreach (DataRow drow in dtable.Select(sQuery))
            {
                if (bIsActiveOnly)
                {
                    bIsValidData = tablePlu.IsActive(drow);
                }
                if (bIsValidData)
                {
                    // The key comes from the row's PLU number, built the same way as the
                    // extra-message keys in GetPluLgoKeyList.
                    string sLogoKey = DescBitmapUtil.GetExtraMsgKey(tablePlu.GetLongValue(drow, (int)SlpPluField.PLUNO));
                    aExtraMsgLogoKey.Add(sLogoKey);
                }
            }

            aExtraMsgLogoKey.Sort();

            return err;
        }

    }
}
