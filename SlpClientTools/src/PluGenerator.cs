/*
 * Builds a PLU report by reading the PLU table and the image-information tables, filtering records
 * by preset group range and active status, and turning each PLU into a row of display values. Each
 * row's values line up with the column names produced from the same field list. The constructor
 * fixes the printed field list, loads department names and prepares the reusable search key. That
 * field list then drives both GetDisplayFieldNames and GetDisplayRecords, so a change to how one
 * of them walks it must be mirrored in the other. An image field becomes two ImagedataInfo cells:
 * a text description and the file content, looked up in the image list for the configured scale
 * model. Price-zone values can replace zone fields, and department number and name columns can be
 * appended for sorting.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using System.Collections.Generic;
using System.Data;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Holds one image cell of a report row: the header tells whether Body is description text
    /// (Info), image bytes (Image) or the record's stored content for MP4 files (mp4). ImageNo is
    /// the image number taken from the PLU record. Each image field produces one Info cell and one
    /// Image/mp4 cell.
    /// </summary>
    public class ImagedataInfo
    {
        public ImageInfoHedder Hedder;
        public int ImageNo;
        public object Body;

        public ImagedataInfo(ImageInfoHedder CurHedder, int CurImageNo, object CurBody)
        {
            this.Hedder = CurHedder;
            this.ImageNo = CurImageNo;
            this.Body = CurBody;
        }
    }

    /// <summary>
    /// 商品出力クラス
    /// </summary>
	public class PluGenerator : BaseGenerator
	{
        ///<summary>アクティブ絞込み 0:Active, 1:InActive 2:ALL</summary>
        public int ActiveFlag;
        /// <summary>
        /// Inclusive preset group bounds passed to the range filter in GetData. An end of 0 is
        /// widened there to 99999999, so it acts as "no upper limit".
        /// </summary>
        public int StartPresetGroupNo = 0;
        public int EndPresetGroupNo = 99999999;

        /// <summary> MAX_COLS </summary>
        private const int MAX_COLS = 200;
        /// <summary>
        /// 画像情報を全部取ってくる　ただし、順序を無視
        /// </summary>
        private System.Collections.ArrayList ImageArrayList;
        /// <summary>
        /// Image information for the Unified 8 and Unified 10 scale models. These lists are filled
        /// in GetSourceList and read by the Uni8 and Uni10 lookups.
        /// </summary>
        private System.Collections.ArrayList Uni8ImageArrayList;
        private System.Collections.ArrayList Uni10ImageArrayList;

        /// <summary> プリセットグループ名の印刷ならTrue</summary>
        public bool m_bIsPluPresetImageList = true;

        /// <summary> 部門名でソートする PLU計算書 機能拡張</summary>
        private bool m_bIsSortByDeptName = false;
        /// <summary> 部門No.の項目番号</summary>
        protected int m_nDeptNoIndexForSort = -1;
        /// <summary>部門名の項目番号</summary>
        protected int m_nDeptNameIndexForSort = -1;
        /// <summary>PLU部門登録ファイルから取得した部門No、部門名を保持する辞書</summary>
        protected Dictionary<int, string> m_dicDeptName = new Dictionary<int, string>();
        /// <summary>価格帯制御番号</summary>
        public int m_nPriceZone = 0;
        
        /// <summary>部門No.列名</summary>
        public const string COL_NAME_DEPTNO_FOR_SORT = "DeptNoForSort";
        /// <summary>部門名列名</summary>
        public const string COL_NAME_DEPTNAME_FOR_SORT = "DeptNameForSort";
        /// <summary> 品番情報列名</summary>
        public const string COL_NAME_IMAGE_INFO = "Image Information";
        /// <summary> 品番列名</summary>
        public const string COL_NAME_IMAGE = "Image";

        /// <summary> ファーストラインのみ出力ならTrue </summary>
        private bool ifOnlyFirstLine = true;
        /// <summary> ファーストライン Only:True </summary>
        public bool IfOnlyFirstLine
		{
			get
			{
				return ifOnlyFirstLine;
			}

			set
			{
				ifOnlyFirstLine = value;
			}
		}
        /// <summary> 部門名でソートする PLU計算書 機能拡張 部門名でソートするならTrue</summary>
        public bool IsSortByDeptName
        {
            get
            {
                return m_bIsSortByDeptName;
            }

            set
            {
                m_bIsSortByDeptName = value;
            }
        }
        /// <summary> 部門No.の項目番号 接続ロジックからデータを取得し直すためのプロパティ</summary>
        public int DeptNoIndexForSort
        {
            get {
                // Stays -1 until GetDisplayRecords has built a row with department sorting on.
                return m_nDeptNoIndexForSort;
            }
        }
        /// <summary> 部門名の項目番号 接続ロジックからデータを取得し直すためのプロパティ</summary>
        public int DeptNameIndexForSort
        {
            get
            {
                return m_nDeptNameIndexForSort;
            }
        }

        /// <summary> コンストラクタ </summary>
		/// <param name="slp_client">SLPクライアントメインクラス</param>
		public PluGenerator(SlpClient slp_client) : base(slp_client)
		{
			m_aFields = new ArrayList();
			// Builds the printed field list from the setup's PLU fields. PLU number (0) and item
			// name (94) are skipped because every row adds them explicitly at its start. Once 200
			// fields are collected, later fields are ignored.
			foreach(SlpField wrk_field in SlpClient.m_Setup.m_aPluFields.m_aFields)
			{
				if(!wrk_field.m_bIsPrint) continue;
				if(m_aFields.Count >= MAX_COLS) continue;
				if(wrk_field.m_nId == 0) continue; //PLU番号
				if(wrk_field.m_nId == 94) continue; //商品名
                // The preset image list layout stays on only while every printed field that
                // reaches here is 172 or 97. A single other field, for example a price field,
                // switches the image text to the compact single-line layout.
                if (wrk_field.m_nId != 172 && wrk_field.m_nId != 97)
                {
                    m_bIsPluPresetImageList = false;
                }
                m_aFields.Add(wrk_field);
				// The image field is added twice because it fills two columns.
				// GetDisplayFieldNames turns the first entry into "Image Information" and the
				// second into "Image". GetDisplayRecords emits both cells on the first entry and
				// skips the second.
				if(wrk_field.m_nId == 97) m_aFields.Add(wrk_field);
			}
            //m_aFields のソートはここで行い、商品毎にフィールド位置を維持させる
            IComparer myComparer = (IComparer)new ProdReportFieldComparer();
            // The sort runs before the null placeholders are inserted, so the placeholders always
            // stay at the front and each field keeps the same position for every product.
            m_aFields.Sort(myComparer); 

			// The two null entries are placeholders at indexes 0 and 1. Every loop over m_aFields
			// must skip nulls, as GetDisplayFieldNames and GetDisplayRecords do.
			m_aFields.Insert(0,null); //商品名
			m_aFields.Insert(0,null); //プレゼン送り先

            #region 部門名の取得
            //部門ファイルから部門名を取得してきて保持する
            SlpDbTable table_pludepart = slpClient.GetTable(SlpDataTableId.MAIN_PLU_DEPARTMENT_TABLE);
            System.Data.DataTable pludepartTable = null;
            // If the department table is missing or cannot be read, the dictionary stays empty and
            // every department name column is written as an empty string.
            if (table_pludepart != null && table_pludepart.Get(out pludepartTable) == SlpErrCode.ERR_OK && pludepartTable != null)
            {
                foreach (DataRow row in pludepartTable.Rows)
                {
                    // Column 0 holds the department number and column 4 the description, which is
                    // reduced to plain text before storing.
                    int intDeptNo = table_pludepart.GetNumericValue(row, 0); //部門No.
                    string strDeptName = table_pludepart.GetStringValue(row, 4); //部門名
                    strDeptName = SlpDescTextUtils.GetAsText(strDeptName);                   
                    // When a department number appears more than once, the first row's name is
                    // kept.
                    if(!m_dicDeptName.ContainsKey(intDeptNo))
                    {
                        m_dicDeptName.Add(intDeptNo, strDeptName);
                    }
                }
            }
            #endregion

            // Prepares a three-slot search key for GetZoneValue: PLU number, zone number and field
            // number. The field initializer has already created the list before this constructor
            // body runs. GetZoneValue only overwrites slots 0 and 2, so slot 1 stays 0.
            aTarget.Add(0); //PluNo
            aTarget.Add(0); //ZoneNo
            aTarget.Add(0); //FieldNo
        }

        /// <summary>ソートList </summary>
        private ArrayList aTarget = new ArrayList();

        /// <summary>
        /// データ完全なRecords を取得
        /// </summary>
		protected override void GetSourceList()
		{
            // Resets the PLU column index used by the preset range filter in GetData.
            pluColId = 0;

            slpClient.GetAllRecords(SlpDataTableId.MAIN_PLU_TABLE, null, out this.allList);
            // The three image lists are each sorted by image number in column 0. The lookups still
            // scan them linearly and return the first match. This method must have run before
            // GetDisplayRecords reaches an image field, since the Setup*ImageField methods read
            // these lists.
            slpClient.GetAllRecords(SlpDataTableId.MAIN_SP_IMAGE_INFO, null, out this.ImageArrayList);
            IComparer myComparer = (IComparer)new ArrayComparerByNumeric(0);
            this.ImageArrayList.Sort(myComparer);    // ソートを行う

            slpClient.GetAllRecords(SlpDataTableId.SPU8IMAGE_INFO, null, out this.Uni8ImageArrayList);
            IComparer myComparer8 = (IComparer)new ArrayComparerByNumeric(0);
            this.Uni8ImageArrayList.Sort(myComparer8);    // ソートを行う
            slpClient.GetAllRecords(SlpDataTableId.SPU10IMAGE_INFO, null, out this.Uni10ImageArrayList);
            IComparer myComparer10 = (IComparer)new ArrayComparerByNumeric(0);
            this.Uni10ImageArrayList.Sort(myComparer10);    // ソートを行う
        }

        /// <summary>
		/// データを全部取得
		/// Override 条件項目からーデータ取得
		/// </summary>
		/// <returns></returns>
		public override ArrayList GetData()
		{
			//１００プリセットページ番号の場合は数値で抽出する
			base.GetData();
			// The preset group range filter only applies when field 172 is both enabled and
			// displayed. Otherwise allList is returned exactly as base.GetData left it.
			SlpField wrk_field = SlpClient.m_Setup.m_aPluFields.GetSlpField(172);
			if(wrk_field != null && wrk_field.m_bIsEnabled && wrk_field.m_bIsDisplay)
			{
				// Treats an end of 0 as no upper bound. For example, start 5 and end 0 become the
				// range 5 to 99999999.
				if(EndPresetGroupNo == 0) EndPresetGroupNo = 99999999;
                allList = ReportUtil.GetMsgNoRangeRecords(slpClient, allList, pluColId, 172, StartPresetGroupNo, EndPresetGroupNo);
			}

			return allList;
		}

		///<summary>出力するフィールド名一覧をArrayListで取得</summary>
		/// <returns>出力するフィールド名</returns>
		public override ArrayList GetDisplayFieldNames()
		{
			PluTable wrk_Table = new PluTable();
			ArrayList aDisplayedFieldNames = new ArrayList();

			//先頭の2フィールドはPLUの代表フィールド
			aDisplayedFieldNames.Add(wrk_Table.GetFieldName(wrk_Table.GetField(0)));  //PLU番号
			aDisplayedFieldNames.Add(wrk_Table.GetFieldName(wrk_Table.GetField(94)));  //商品名

			foreach(SlpField wrk_field in m_aFields)
			{
				if(wrk_field == null) continue; //プレゼン送り先
				if(!wrk_field.m_bIsPrint) continue;
				// The count already includes the two leading names, so at most 198 field columns
				// follow them.
				if(aDisplayedFieldNames.Count >= MAX_COLS) continue;

				if(wrk_field.m_nId == 0) continue; //PLU番号
				if(wrk_field.m_nId == 94) continue; //商品名
				if(wrk_field.m_nId == 97) //画像情報
				{
                    //画像情報の列名が既存する場合は、画像の列名とする
                    if (aDisplayedFieldNames.Contains(ResourceManage.GetString(COL_NAME_IMAGE_INFO)) == true)
                    {
                        aDisplayedFieldNames.Add(ResourceManage.GetString(COL_NAME_IMAGE));
                    }
                    else
                    {
                        aDisplayedFieldNames.Add(ResourceManage.GetString(COL_NAME_IMAGE_INFO));
                    }
				} 
				else 
				{
                   aDisplayedFieldNames.Add(wrk_Table.GetFieldName(wrk_Table.GetField(wrk_field.m_nId)));
				}
			}
            // These two names must match the department number and name values that
            // GetDisplayRecords appends under the same flag.
            if (m_bIsSortByDeptName == true)
            {
                aDisplayedFieldNames.Add(COL_NAME_DEPTNO_FOR_SORT);
                aDisplayedFieldNames.Add(COL_NAME_DEPTNAME_FOR_SORT);
            }
			return aDisplayedFieldNames;
		}

        /// <summary>出力するレコードを取得</summary>
		/// <param name="array_list">出力するデータベース</param>
		/// <returns>出力するレコード</returns>
		protected override ArrayList GetDisplayRecords(ArrayList array_list)
		{
			//出力のレコードを取得する
			ArrayList aDisplayRecords = new ArrayList ();
			string descript_text = "";
            ArrayList aPriceZoneRecords = null;

			// Zone records are loaded once per call, and only for a positive zone number. If
			// loading fails, the list is null and zone fields fall back to the PLU record's own
			// values.
			if(m_nPriceZone > 0)
			{
                aPriceZoneRecords = GetPriceZoneRecords();
			}

			foreach(ArrayList records in array_list)
			{
                ArrayList aDisplayRecord = new ArrayList();

				// Column 0 must hold a boxed int; the cast fails for any other type.
				int nPluNo = (int)records[0];
				aDisplayRecord.Add(nPluNo);

				descript_text = SlpDescTextUtils.GetAsText(records[94].ToString());
				// With first-line-only on, the full text computed just above is replaced by only
				// the first line of the raw description.
				if(ifOnlyFirstLine)
				{
					descript_text =  SlpDescTextUtils.GetFirstLine(records[94].ToString());
				}
				aDisplayRecord.Add(descript_text);  //商品名　テキストのみ抽出

				bool ImageInfo = false;

				foreach(SlpField field in m_aFields)
				{
					if(field == null) continue; //プレゼン送り先は除く
					if(field.m_nId == 97 & ImageInfo == true) continue;  //画像情報は除く

					// The first image entry adds both the description cell and the content cell,
					// then sets the flag so the duplicate entry adds nothing. This keeps the row's
					// width equal to the number of names.
					if(field.m_nId == 97) //片方ブランクにしないといけないので、画像パターンは暫定的に苦しい記載になっている
					{
						object ImageInfo_impl = null;
						object Image_impl = null;

                        // The default scale model decides which image list and file store are
                        // used: Unified 8, Unified 10, or the general store for any other model.
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel == SlpScaleModel.SLP_SETUP_MODEL_UNIFIED_8)
                        {
                            SetupUni8ImageField(records, ref ImageInfo_impl, ref Image_impl);
                        }
                        else if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel == SlpScaleModel.SLP_SETUP_MODEL_UNIFIED_10)
                        {
                            SetupUni10ImageField(records, ref ImageInfo_impl, ref Image_impl);
                        }
                        else
						{
							SetupImageField(records, ref ImageInfo_impl, ref Image_impl);
						}                     
						aDisplayRecord.Add(ImageInfo_impl);
						aDisplayRecord.Add(Image_impl);
						ImageInfo = true;
					}
					else if(aPriceZoneRecords != null && SlpApp.theApp.theSetup.IsZoneField(field.m_nId))
					{   
						// For zone fields, the price-zone value for this PLU and field is used.
						// The PLU record's own value is passed as the fallback for when no zone
						// entry matches.
						aDisplayRecord.Add(GetZoneValue(aPriceZoneRecords, nPluNo, field.m_nId, records[field.m_nId] ));
					} 
					else 
					{
						aDisplayRecord.Add(records[field.m_nId]);
					}
				}
                if (m_bIsSortByDeptName == true)
                {
                    //接続ロジックから元データを再度取得し直してきた場合、配列のデータ順はソートしていないので
                    //部門名でソートした時の項目位置が保証されない。
                    //そのため、部門No.項目、部門名項目の位置は保持しておくこととする
                    aDisplayRecord.Add(records[71]); //部門No.
                    // Every row has the same width, so each record writes the same index here.
                    m_nDeptNoIndexForSort = aDisplayRecord.Count - 1;
                    if (m_dicDeptName.ContainsKey((int)records[71]) == true)
                    {
                        aDisplayRecord.Add(m_dicDeptName[(int)records[71]]);
                    }
                    else {
                        aDisplayRecord.Add("");
                    }
                    // The name index is recorded from the first row built while it is negative and
                    // is kept after that.
                    if (m_nDeptNameIndexForSort < 0)
                    {
                        m_nDeptNameIndexForSort = aDisplayRecord.Count - 1;
                    }
                }

				aDisplayRecords.Add(aDisplayRecord);
			}
			return aDisplayRecords;
		}

        /// <summary>ソートした新規価格帯の表記価格を戻す</summary>
        /// <param name="_aPriceZoneRecords">価格帯リストであること</param>
        /// <param name="nPluNo">PLU番号</param>
        /// <param name="nId">項目ID番号</param>
        /// <param name="oDefault">該当箇所なし時のデフォルト値</param>
        protected object GetZoneValue(ArrayList _aPriceZoneRecords, int nPluNo, int nId, Object oDefault)
        {
            // The key is built with the same comparer that GetPriceZoneRecords used for sorting. A
            // binary search is only valid against a list sorted by that same comparer.
            IComparer myComparer = (IComparer)new Fields2Comparer(0, 2);
            
            aTarget[0] = nPluNo;
            // The field ID is boxed as a short before it is placed in the key.
            aTarget[2] = (short)nId;

            int n = _aPriceZoneRecords.BinarySearch(aTarget, myComparer);

            // BinarySearch returns a negative value when no entry matches, and the caller's
            // default is then returned. On a match, column 3 of the zone record is the value
            // returned.
            if (n >= 0 && n < _aPriceZoneRecords.Count)
            {
                return ((ArrayList)_aPriceZoneRecords[n])[3];
            }
            return oDefault;            
        }

        /// <summary>価格制御帯データを読んでPluNo順にソートして戻す</summary>
        protected ArrayList GetPriceZoneRecords()
        {
            SlpErrCode err = SlpErrCode.ERR_OK;
            
            try
            {
                ArrayList result = new ArrayList();
                
                // A read failure is logged and shown to the user. Returning null makes
                // GetDisplayRecords skip zone substitution entirely.
                err = slpClient.GetAllRecords(SlpDataTableId.MAIN_PLU_ZONE_TABLE, null, out result);
                if (err != SlpErrCode.ERR_OK)
                {
                    SlpClient.m_EventLog.LogMessage(err);
                    ClientUtils.ShowErrorMessage(err);
                    return null;
                }

                //指定番号だけ残して Other Remove
                for (int i = 0; i < result.Count; i++)
                {
                    // Keeps only rows whose column 1 equals the selected zone. Stepping i back
                    // after RemoveAt re-examines the row that shifted into the removed slot. For
                    // example, with zones [1, 2, 1] and zone 1 selected, the row at index 1 is
                    // removed and index 1 is checked again, now holding the third row.
                    if ((int)((ArrayList)result[i])[1] != m_nPriceZone)
                    {
                        result.RemoveAt(i);
                        i--;
                    }
                }

                IComparer myComparer = (IComparer)new Fields2Comparer(0, 2);
                result.Sort(myComparer);

                return result;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as unprocessable, and null is returned,
                // with the same effect as a read failure.
                SlpClient.m_EventLog.LogException(ex);
                err = SlpErrCode.ERR_UNPROCESSABLE;
                ClientUtils.ShowErrorMessage(err);
                return null;
            }
        }

        /// <summary>
        /// Builds the description cell and the content cell for the general image store. Column 97
        /// of the PLU record gives the image number. For example, image 12 with extension "JPG" in
        /// the image record's column 3 gives the file name "12.JPG".
        /// </summary>
        protected void SetupImageField(ArrayList aRecords, ref object ImageInfo, ref object Image)
        {
            string strImageInfo = null;
            string strScaleFileNameList = null;
            string strImageFileName = null;

            int Index = Convert.ToInt32(aRecords[97]);

            ArrayList aImageRecord = GetImageInfo(Index);
            if (aImageRecord != null)
            {
                strScaleFileNameList = aImageRecord[1].ToString();
                strImageFileName = Index.ToString() + "." + aImageRecord[3].ToString();

                string strImage = ClientUtils.GetNet4ImageInfo(strImageFileName, true);
                // The preset image list layout puts the scale file list on its own indented line
                // and splits the image details at each " - " onto separate lines. The product list
                // layout keeps both on single lines.
                if (m_bIsPluPresetImageList == true)//画像品番の場適合
                {
                    strImage = strImage.Replace(" - ", "\r\n");
                    strImageInfo = ResourceManage.GetString( "Image No") + ":" + Index.ToString()
                                 + "\r\n" + ResourceManage.GetString("Scale File") + ":"
                                 + "\r\n  " + strScaleFileNameList
                                 + "\r\n" + strImage;
                }
                else //商品一覧の場合
                {
                    strImageInfo = ResourceManage.GetString("Image No") + ":" + Index.ToString()
                                 + "\r\n" + ResourceManage.GetString("Scale File") + ":" + strScaleFileNameList
                                 + "\r\n" + strImage;
                }
            }
            // The description cell is created even when no image record matches; its Body is then
            // null but ImageNo still carries the number.
            ImageInfo = new ImagedataInfo(ImageInfoHedder.Info, Index, strImageInfo);
            
            //画像ファイルの存在確認　存在する場合はの読込
            object ImageContent = null;
            ImageInfoHedder Hedder = ImageInfoHedder.Image;

            // A file name is only set when an image record was found, so the record is non-null
            // inside this block. When the file is missing, the cell keeps the Image header and
            // null content.
            if (!string.IsNullOrEmpty(strImageFileName)
                && ClientUtils.ExistsNet4ImageFile(strImageFileName) == true)
            {
                // MP4 is matched case-insensitively. For video, the record's column 4 is used as
                // content instead of reading the file.
                if (aImageRecord[3].ToString().ToUpper() == "MP4")
                {
                    Hedder = ImageInfoHedder.mp4;
                    ImageContent = aImageRecord[4];
                }
                else
                {
                    Hedder = ImageInfoHedder.Image;
                    ImageContent = ClientUtils.GetNet4ImageStreamData(strImageFileName).GetBuffer();
                }
            }
            
            Image = new ImagedataInfo(Hedder, Index, ImageContent);
        }

        /// <summary>
        /// Returns the first image record whose column 0 equals the number, or null when none
        /// matches.
        /// </summary>
        protected ArrayList GetImageInfo(int idxImageNo)
        {
            foreach (ArrayList aRecord in ImageArrayList)
            {
                if (Convert.ToInt32(aRecord[0]) == idxImageNo)
                {
                    return aRecord;
                }
            }
            return null;
        }

        /// <summary>
        /// Same steps as SetupImageField, but uses the Unified 8 image list and file store.
        /// </summary>
        protected void SetupUni8ImageField(ArrayList aRecords, ref object ImageInfo, ref object Image)
        {
            string strImageInfo = null;
            string strScaleFileNameList = null;
            string strImageFileName = null;

            int Index = Convert.ToInt32(aRecords[97]);

            ArrayList aImageRecord = GetUni8ImageInfo(Index);
            if (aImageRecord != null)
            {
                strScaleFileNameList = aImageRecord[1].ToString();
                strImageFileName = Index.ToString() + "." + aImageRecord[3].ToString();

                string strImage = ClientUtils.GetUni8ImageInfo(strImageFileName, true);
                if (m_bIsPluPresetImageList == true)//画像品番の場適合
                {
                    strImage = strImage.Replace(" - ", "\r\n");
                    strImageInfo = ResourceManage.GetString("Image No") + ":" + Index.ToString()
                                 + "\r\n" + ResourceManage.GetString("Scale File") + ":"
                                 + "\r\n  " + strScaleFileNameList
                                 + "\r\n" + strImage;
                }
                else //商品一覧の場合
                {
                    strImageInfo = ResourceManage.GetString("Image No") + ":" + Index.ToString()
                                 + "\r\n" + ResourceManage.GetString("Scale File") + ":" + strScaleFileNameList
                                 + "\r\n" + strImage;
                }
            }
            ImageInfo = new ImagedataInfo(ImageInfoHedder.Info, Index, strImageInfo);

            //画像ファイルの存在確認　存在する場合はの読込
            object ImageContent = null;
            ImageInfoHedder Hedder = ImageInfoHedder.Image;

            if (!string.IsNullOrEmpty(strImageFileName)
                && ClientUtils.ExistsUni8ImageFile(strImageFileName) == true)
            {
                if (aImageRecord[3].ToString().ToUpper() == "MP4")
                {
                    Hedder = ImageInfoHedder.mp4;
                    ImageContent = aImageRecord[4];
                }
                else
                {
                    Hedder = ImageInfoHedder.Image;
                    ImageContent = ClientUtils.GetUni8ImageStreamData(strImageFileName).GetBuffer();
                }
            }

            Image = new ImagedataInfo(Hedder, Index, ImageContent);
        }

        /// <summary>
        /// Returns the first Unified 8 image record whose column 0 equals the number, or null when
        /// none matches.
        /// </summary>
        protected ArrayList GetUni8ImageInfo(int idxImageNo)
        {
            foreach (ArrayList aRecord in Uni8ImageArrayList)
            {
                if (Convert.ToInt32(aRecord[0]) == idxImageNo)
                {
                    return aRecord;
                }
            }
            return null;
        }

        /// <summary>
        /// Same steps as SetupImageField, but uses the Unified 10 image list and file store.
        /// </summary>
        protected void SetupUni10ImageField(ArrayList aRecords, ref object ImageInfo, ref object Image)
        {
            string strImageInfo = null;
            string strScaleFileNameList = null;
            string strImageFileName = null;

            int Index = Convert.ToInt32(aRecords[97]);

            ArrayList aImageRecord = GetUni10ImageInfo(Index);
            if (aImageRecord != null)
            {
                strScaleFileNameList = aImageRecord[1].ToString();
                strImageFileName = Index.ToString() + "." + aImageRecord[3].ToString();

                string strImage = ClientUtils.GetUni10ImageInfo(strImageFileName, true);
                if (m_bIsPluPresetImageList == true)//画像品番の場適合
                {
                    strImage = strImage.Replace(" - ", "\r\n");
                    strImageInfo = ResourceManage.GetString("Image No") + ":" + Index.ToString()
                                 + "\r\n" + ResourceManage.GetString("Scale File") + ":"
                                 + "\r\n  " + strScaleFileNameList
                                 + "\r\n" + strImage;
                }
                else //商品一覧の場合
                {
                    strImageInfo = ResourceManage.GetString("Image No") + ":" + Index.ToString()
                                 + "\r\n" + ResourceManage.GetString("Scale File") + ":" + strScaleFileNameList
                                 + "\r\n" + strImage;
                }
            }
            ImageInfo = new ImagedataInfo(ImageInfoHedder.Info, Index, strImageInfo);

            //画像ファイルの存在確認　存在する場合はの読込
            object ImageContent = null;
            ImageInfoHedder Hedder = ImageInfoHedder.Image;

            if (!string.IsNullOrEmpty(strImageFileName)
                && ClientUtils.ExistsUni10ImageFile(strImageFileName) == true)
            {
                if (aImageRecord[3].ToString().ToUpper() == "MP4")
                {
                    Hedder = ImageInfoHedder.mp4;
                    ImageContent = aImageRecord[4];
                }
                else
                {
                    Hedder = ImageInfoHedder.Image;
                    ImageContent = ClientUtils.GetUni10ImageStreamData(strImageFileName).GetBuffer();
                }
            }

            Image = new ImagedataInfo(Hedder, Index, ImageContent);
        }

        /// <summary>
        /// Returns the first Unified 10 image record whose column 0 equals the number, or null when
        /// none matches.
        /// </summary>
        protected ArrayList GetUni10ImageInfo(int idxImageNo)
        {
            foreach (ArrayList aRecord in Uni10ImageArrayList)
            {
                if (Convert.ToInt32(aRecord[0]) == idxImageNo)
                {
                    return aRecord;
                }
            }
            return null;
        }
        
        /// <summary>共通表示レコードをセットしたレポートの取得</summary>
		/// <param name="array_list">出力するデータベース</param>
		/// <returns>出力するレコード</returns>
		protected override ArrayList GetTotalRecords(ArrayList array_list)
		{
		    try
            {
                IComparer myComparer = (IComparer)new ArrayComparerByNumeric(0);
                // Sorts the caller's list in place by the number in column 0, so the filtered
                // result comes out in PLU-number order. Any exception is logged and shown, and
                // null is returned.
                array_list.Sort(myComparer);    // ソートを行う

                return GetRecordsByActiveFlag(array_list, ActiveFlag);            
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                SlpErrCode err = SlpErrCode.ERR_UNPROCESSABLE;
                ClientUtils.ShowErrorMessage(err);
                return null;
            }
		}

        /// <summary>アクティブフラグで絞り込んだリストを作る</summary>
        /// <param name="source_list">絞込み対象</param>
        /// <param name="active_flag">絞込み条件 0:ActiveOnly 1:InActiveOnly 2:None</param>
        private ArrayList GetRecordsByActiveFlag(ArrayList source_list, int active_flag)
        {
            // Builds a new list and leaves the source unchanged. Column 68 is the status value
            // passed to PluTable.IsActive. A flag of 0 keeps active rows, 1 keeps inactive rows,
            // and any other value keeps every row, always in source order.
            ArrayList result = new ArrayList();
            foreach (ArrayList row in source_list)
            {
                if (active_flag == 0)
                {
                    if (PluTable.IsActive((int)row[68]))
                    {
                        result.Add(row);
                    }
                }
                else if(active_flag == 1)
                {
                    if (!PluTable.IsActive((int)row[68]))
                    {
                        result.Add(row);
                    }                   
                }
                else
                {
                    result.Add(row);
                }
            }
            return result;
        }
	}
}
