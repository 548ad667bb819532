/*
 * Builds a filtered, formatted table of production transaction records joined with trace data. The
 * constructor reads the CSV transaction field setup and splits it into printed and hidden fields.
 * It creates a result DataTable whose column captions hold the field ids, and it maps each network
 * scale's id to its m_nDept value. GetProdReportData reloads the transaction and trace data, and
 * keeps only rows that pass IsTargetRow against the public criteria fields. It orders those rows
 * by column 0 and fills one result row per match by switching on each column's field id. The
 * criteria fields must be set before calling GetProdReportData.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	public class TranProd
	{
        #region 抽出条件
        public int StartPluNo = 0;
        public int EndPluNo = 99999999;
        public int StartOperatorNo = 0;
        public int EndOperatorNo = 9999;
        /// <summary>
        /// Any negative value turns off scale filtering in IsTargetRow.
        /// </summary>
        public int ScaleId = -1;//-1:all scale
        public int StartNetworkNo = 0;
        public int EndNetworkNo = 99999999;
        public DateTime StartDate = DateTime.Parse("1900-1-1");
        public DateTime EndDate = DateTime.Parse("2999-12-31");
        #endregion

        public System.Collections.ArrayList m_aFields;
		public System.Collections.ArrayList m_aHiddenFields;
		/// <summary>
		/// These decimal digit counts for price and weight formatting are never assigned here, so
		/// they stay 0 unless set from outside.
		/// </summary>
		public int m_nPriceDecPtDigits;
		public int m_nWeightDecPtDigits;

		private SlpClient m_SlpClient;

		private SlpDbTable m_tableTranProd;
		private SlpDbTable m_tableTrace;

		private DataTable m_dataTableResult;

		/// <summary>
		/// Maps a scale id to the m_nDept of its network scale definition; IsTargetRow treats that
		/// value as the network number.
		/// </summary>
		private Dictionary<int, int> m_dicScaleNetwrokNo = new Dictionary<int, int>();


		public TranProd(SlpClient slpClient)
		{
			m_SlpClient = slpClient;

			m_tableTranProd = m_SlpClient.GetProdTable(SlpProdTableId.TRANPROD);
			m_tableTrace	= m_SlpClient.GetTable(ClientUtils.SLPTABLE_TRACE);

			InitReportFileds();

			m_dataTableResult = new DataTable();

			DataColumn dataColumn = null;

			foreach(SlpField slpF in m_aFields)
			{
				dataColumn = new DataColumn(slpF.m_sName);
				// The caption stores the field id, which GetProdReportData parses back to choose
				// how to fill the column. Columns are named after fields, so two fields with the
				// same name make Add throw.
				dataColumn.Caption = slpF.m_nId.ToString();

				m_dataTableResult.Columns.Add(dataColumn);
			}

			// Hidden fields also get columns, placed after all printed ones, so they are filled
			// the same way.
			foreach(SlpField slpF in m_aHiddenFields)
			{
				dataColumn = new DataColumn(slpF.m_sName);
				dataColumn.Caption = slpF.m_nId.ToString();

				m_dataTableResult.Columns.Add(dataColumn);
			}

			this.m_dicScaleNetwrokNo.Clear();
			SlpNet4ScaleDef slpNet4ScaleDef = null;

			for(int i=0;i<SlpClient.m_Setup.m_ScaleSettings.m_aScaleDefs.Count;i++)
			{
				if(!(SlpClient.m_Setup.m_ScaleSettings.m_aScaleDefs[i] is SlpNet4ScaleDef))
				{
					continue;
				}

				slpNet4ScaleDef = (SlpNet4ScaleDef)SlpClient.m_Setup.m_ScaleSettings.m_aScaleDefs[i];

				// Only the first definition of each scale id is kept; without this check,
				// Dictionary.Add would throw on a duplicate key.
				if(this.m_dicScaleNetwrokNo.ContainsKey(slpNet4ScaleDef.m_nId))
				{
					continue;
				}

				this.m_dicScaleNetwrokNo.Add(slpNet4ScaleDef.m_nId,slpNet4ScaleDef.m_nDept);
			}
		}


		/// <summary>
		/// 生産レポートフィールド設定
		/// </summary>
		private void InitReportFileds()
		{
			m_aFields = new System.Collections.ArrayList();
			m_aHiddenFields = new System.Collections.ArrayList();

			foreach (SlpField field in SlpClient.m_Setup.m_SlpSetupProdTransactionDataForCSV.m_aTranProdCsvFields.m_aFields)
			{
				// Only base fields go through this availability check; extension fields below are
				// taken as they are.
				if(!ClientUtils.IsAvailableProductionTransactionField(field))
				{
					continue;
				}

				if(field.m_bIsPrint)
				{
					m_aFields.Add(field);
				}
				else
				{
					m_aHiddenFields.Add(field);
				}
			}

			foreach (SlpField field in SlpClient.m_Setup.m_SlpSetupProdTransactionDataForCSV.m_aTranProdCsvExtensionFields.m_aFields)
			{
				if (field.m_bIsPrint)
				{
					m_aFields.Add(field);
				}
				else
				{
					m_aHiddenFields.Add(field);
				}
			}

			System.Collections.IComparer comparer = new ProdReportFieldComparer();
			// Only the printed fields are sorted; the hidden fields keep their setup order.
			m_aFields.Sort(comparer);
		}

		/// <summary>
		/// 生産レポートデータ作成
		/// </summary>
		/// <returns>生産レポートデータ</returns>
		public DataTable GetProdReportData()
		{
			// The result table is reused between calls, so earlier rows are cleared first.
			m_dataTableResult.Rows.Clear();

			DataTable tableTranProdDatabaseData;
			m_SlpClient.GetProdDataTable(SlpProdTableId.TRANPROD, out m_tableTranProd, out tableTranProdDatabaseData);

			DataTable tableTraceDatabaseData;
			m_tableTrace.Get(out tableTraceDatabaseData);

			foreach (SlpField slpF in SlpClient.m_Setup.m_SlpSetupProdTransactionDataForCSV.m_aTranProdCsvExtensionFields.m_aFields)
			{
				if (slpF.m_bIsPrint)
				{
					// Adds one empty column per printed extension field to the freshly loaded
					// transaction table.
					tableTranProdDatabaseData.Columns.Add(slpF.m_sName); // Add column to show.
				}
			}

			// ソート

			var resultTranProd =
				from x in tableTranProdDatabaseData.AsEnumerable()
				where IsTargetRow(x) // 抽出

				orderby x[0]
				select x;


			int iI = 0;
			DataRow rowSub = null;
			DataRow row = null;

			// The query is deferred, so each Count() and ToList() call runs IsTargetRow and the
			// sort again over the whole source table.
			for (int iIndex = 0; iIndex < resultTranProd.Count(); iIndex++)
			{
				rowSub = resultTranProd.ToList()[iIndex];

				row = m_dataTableResult.NewRow();

				// A trace row matches when its column 0 equals transaction column 19 as a string
				// and its column 2 equals transaction column 18 as an int. Sorting by column 1
				// descending puts the row with the highest column 1 first.
				var result =
					from x in tableTraceDatabaseData.AsEnumerable()
					where
					x[0].ToString() == rowSub[19].ToString() &&
					Convert.ToInt32(x[2]) == Convert.ToInt32(rowSub[18])
					orderby x[1] descending
					select x;

				foreach (DataColumn dataColumn in m_dataTableResult.Columns)
				{
					// A caption that is not an integer makes int.Parse throw.
					iI = int.Parse(dataColumn.Caption);

					switch (iI)
					{
						case 10:
						case 11:
						case 16:
						case 17:
						case 28:
							row[dataColumn] = Utils.SlpConvert.Int2String(Convert.ToInt32(rowSub[iI]), m_nPriceDecPtDigits);
							break;

						case 15:
							row[dataColumn] = Utils.SlpConvert.Int2String(Convert.ToInt32(rowSub[iI]), m_nWeightDecPtDigits);
							break;

						case 13:

							// The format of field 13 depends on column 12. Types 1, 2, 4 and 5 use
							// the price digits. For types 3 and 6, a value of 125 is formatted
							// with one decimal digit and gets "%" appended. Any other type copies
							// the raw value.
							switch (Convert.ToInt32(rowSub[12]))
							{
								case 1:
								case 2:
								case 4:
								case 5:
									row[dataColumn] = Utils.SlpConvert.Int2String(Convert.ToInt32(rowSub[iI]), m_nPriceDecPtDigits);
									break;

								case 3:
								case 6:
									row[dataColumn] = Utils.SlpConvert.Int2String(Convert.ToInt32(rowSub[iI]), 1) + "%"; 
									break;

								default:
									row[dataColumn] = rowSub[iI];
									break;
							}
							break;

						case 21:
							// ToShortDateString and ToShortTimeString follow the current culture.
							row[dataColumn] = Convert.ToDateTime(rowSub[iI]).ToShortDateString();
							break;

						case 22:
							row[dataColumn] = Convert.ToDateTime(rowSub[iI]).ToShortTimeString();
							break;

						// Fields 901 to 904 take trace columns 15, 18, 1 and 3 from the first
						// matching trace row, or an empty string when no trace row matches.
						case 901:
							// SlpDbTableはTableIDで検索処理しているので、自力で検索を行う。(GetString())
							if (result.Count() > 0)
							{
								// This reads column 15 of a trace row through the trace table
								// definition, as 902 to 904 do.
								row[dataColumn] = m_tableTrace.GetStringValue(result.ToList()[0], 15);
							}
							else
							{
								row[dataColumn] = "";
							}
							break;

						case 902:
							// SlpDbTableはTableIDで検索処理しているので、自力で検索を行う。(GetString())
							if (result.Count() > 0)
							{
								row[dataColumn] = m_tableTrace.GetStringValue(result.ToList()[0], 18);
							}
							else
							{
								row[dataColumn] = "";
							}
							break;

						case 903:
							// SlpDbTableはTableIDで検索処理しているので、自力で検索を行う。(GetString())
							if (result.Count() > 0)
							{
								row[dataColumn] = m_tableTrace.GetStringValue(result.ToList()[0], 1);
							}
							else
							{
								row[dataColumn] = "";
							}
							break;

						case 904:

							if (result.Count() > 0)
							{
								row[dataColumn] = m_tableTrace.GetNumericValue(result.ToList()[0], 3); // SlpDbTableはTableIDで検索処理しているので、自力で検索を行う。(GetString())
							}
							else
							{
								row[dataColumn] = "";
							}
							break;

						default:
							row[dataColumn] = rowSub[iI];
							break;
					}
				}

				m_dataTableResult.Rows.Add(row);
			}

			// A copy is returned, so clearing the table on the next call leaves earlier results
			// untouched.
			return m_dataTableResult.Copy();
		}

		private bool IsTargetRow(System.Data.DataRow row)
		{
			// Reads date-time from column 22, PLU from column 4, operator from column 24 and scale
			// id from column 2.
			var DateTimeValue = Convert.ToDateTime(row[22]);
			var PluNo = Convert.ToInt32(row[4]);
			var OperatorId = Convert.ToInt32(row[24]);
			var ScaleId_Value = Convert.ToInt32(row[2]);
			int NetworkNo_Value = 0;
			// A scale with no network definition gets network number 0, which passes only while
			// StartNetworkNo is 0 or less.
			if (m_dicScaleNetwrokNo.ContainsKey(ScaleId_Value))
			{
				NetworkNo_Value = m_dicScaleNetwrokNo[ScaleId_Value];
			}

			// 日時検査
			if (DateTimeValue.CompareTo(StartDate) < 0 || DateTimeValue.CompareTo(EndDate) > 0)
			{
				// All bounds are inclusive. EndDate is compared with its time part, so an EndDate
				// at midnight excludes later rows from that same day.
				return false;
			}

			// PLU検査
			if (PluNo < StartPluNo || PluNo > EndPluNo)
			{
				return false;
			}

			// 担当者検査
			if (OperatorId < StartOperatorNo || OperatorId > EndOperatorNo)
			{
				return false;
			}

			// スケール検査
			if (ScaleId >= 0 && ScaleId_Value != ScaleId)
			{
				return false;
			}

			// ネットワーク番号検査
			if (NetworkNo_Value < StartNetworkNo || NetworkNo_Value > EndNetworkNo)
			{
				return false;
			}

			return true;
		}
	}
}
