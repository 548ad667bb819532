/*
 * Builds a one-day paid-in/out report from production-log records, with one block per scale. The
 * constructor takes the printable report fields from setup, drops ids 0 to 5 and orders the rest
 * by id. Callers set StartDate, ScaleId and strScaleName, then call GetProdReportData. That call
 * fetches the day's records, can narrow them to one scale, and keeps each scale's record with the
 * latest time. Each kept record is laid out as a two-column Item/Value table, and the call also
 * fills flat export rows, scale ids and the id-62 and id-63 texts. Field ids double as column
 * indexes into each record, and column 2 holds the scale id.
 */
using System;
using System.Collections;
using System.Data;

using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// “ú•Ê—üo‹ÉŽå‘Ì
	/// </summary>
	public class PaidInOutGenerator
	{
		/// <summary>
		/// Holds the result of the last GetProdReportData call: first the day's raw records, then
		/// the display blocks that the call returns.
		/// </summary>
		private ArrayList allList;

		/// <summary>
		/// Printable report fields without ids 0 to 5, ascending by m_nId; GetDisplayRecords emits
		/// rows and separators in this order.
		/// </summary>
		public ArrayList m_aFields;
		/// <summary>
		/// Only the date part matters, because the query spans 0:00:00 to 23:59:59 of this day.
		/// </summary>
		public DateTime StartDate = DateTime.Parse("1900-1-1");
		/// <summary>
		/// -1 reports every scale; any other value keeps only records whose column 2 matches it.
		/// </summary>
		public int ScaleId = -1;
		/// <summary>
		/// Used only in the header line built by GetDisplayHeader.
		/// </summary>
		public string strScaleName = "";

		private SlpClient slpClient;

		/// <summary>
		/// ƒRƒ“ƒXƒgƒ‰ƒNƒ^
		/// </summary>
		/// <param name="slp_client"></param>
		public PaidInOutGenerator(SlpClient slp_client)
		{
			slpClient = slp_client;

			// ’ñŒ¾•\Ý’èƒtƒB[ƒ‹ƒhID’l
			InitReportFileds(SlpApp.theApp.theSetup.m_SlpSetupProdReport.m_aPaidInOutFields.m_aFields);
		}

		/// <summary>
		/// ƒZƒbƒgƒAƒbƒvÝ’èƒŒƒ|[ƒgó‚Ìˆê‰žƒtƒB[ƒ‹ƒhÝ’è
		/// </summary>
		private void InitReportFileds(ArrayList aReportFileds)
		{
			m_aFields = new ArrayList();
			foreach (SlpField slpfield in aReportFileds)
			{
				// Ids 0 to 5 never become report rows, and a field must also be marked for
				// printing; fields with the same id are all kept.
				if (slpfield.m_nId != 2
							  && slpfield.m_nId != 1
							  && slpfield.m_nId != 3
							  && slpfield.m_nId != 4
							  && slpfield.m_nId != 5
							  && (slpfield.m_nId != 0)
							  && slpfield.m_bIsPrint)
				{
					m_aFields.Add(slpfield);
				}
			}

			//ƒ\[ƒg
			m_aFields = this.SortSlpField(m_aFields);
		}

		/// <summary>
		/// SlpField”z—ñ‚ð‚c‚Í‚r‚r”Ô‚É•À‚ÑŒ¶‚¦‚é
		/// </summary>
		/// <param name="aReportFileds"></param>
		/// <returns></returns>
		private ArrayList SortSlpField(ArrayList aReportFileds)
		{
			// Selection sort on a copy, so the input list is left untouched: each pass finds the
			// smallest remaining m_nId, appends it and removes it. Because the test is strictly
			// less, equal ids keep their input order; e.g. ids 7a, 3, 7b give 3, 7a, 7b.
			SlpField slpfieldHigh = null;
			ArrayList retArray = new ArrayList();
			ArrayList reportFileds = new ArrayList();

			foreach (SlpField slpField in aReportFileds)
			{
				reportFileds.Add(slpField);
			}

			int i = 0;
			int nIndex = 0;
			while (reportFileds.Count > 0)
			{
				slpfieldHigh = (SlpField)reportFileds[0];
				foreach (SlpField slpField in reportFileds)
				{
					if (slpField.m_nId < slpfieldHigh.m_nId)
					{
						slpfieldHigh = slpField;
						// i is the position within the current pass, so nIndex marks slpfieldHigh;
						// it stays 0 when the first entry is already the smallest, which is why
						// both are reset after each pass.
						nIndex = i;
					}
					i++;
				}
				retArray.Add(slpfieldHigh);
				reportFileds.RemoveAt(nIndex);
				nIndex = 0;
				i = 0;
			}
			return retArray;
		}

		/// <summary>
		/// SlpClient‘¤‚©‚çƒf[ƒ^‚ðŽæ“¾‚·‚é
		/// </summary>
		/// <returns></returns>
		public ArrayList GetProdReportData(out ArrayList aExportList, out ArrayList aScaleIds, out ArrayList aOptNames, out ArrayList aOptNos)
		{
			// Fills allList with StartDate's production-log records; the bounds are formatted
			// strings covering the whole calendar day.
			slpClient.GetSelectProdRecords(
				SlpProdTableId.ProductionLog,
				null,
				StartDate.ToString("yyyy-MM-dd 0:00:00"),
				StartDate.ToString("yyyy-MM-dd 23:59:59"),
				out allList);

			if (ScaleId != -1)
			{
				// ScaleId is passed as both bounds, with column 2, the scale-id column, to narrow
				// the records to the selected scale.
				allList = ReportUtil.GetIntRangeRecords(allList, ScaleId, ScaleId, 2);
			}

			// aScaleIds has one entry per returned block in the same order; aExportList starts
			// with a header row before the per-block value rows.
			allList = GetDisplayRecords(allList, out aExportList, out aScaleIds, out aOptNames, out aOptNos);

			return allList;
		}

		/// <summary>
		/// Reduces the scale-sorted records to one per scale: within each run of equal column-2
		/// values it keeps the record with the latest column-61 time. Both times are moved onto
		/// today's date with seconds set to 0, so only hour and minute count, and on a tie the
		/// earlier record wins. E.g. scale 3 with records at 09:15 and 14:40 yields only the 14:40
		/// record.
		/// </summary>
		private ArrayList aSortRecords(ArrayList array_list)
		{
			ArrayList aLists = new ArrayList();
			ArrayList array_records = new ArrayList();

			foreach (ArrayList alist in array_list)
			{
				array_records.Add(alist);
			}

			int nScaleId = 0;
			int nheighScale = 0;
			while (array_records.Count > 0)
			{
				ArrayList arraylists = (ArrayList)array_records[0];
				nScaleId = (int)arraylists[2];

				DateTime checkDate = Convert.ToDateTime(arraylists[61]);

				DateTime checkTimes = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, checkDate.Hour, checkDate.Minute, 0);

				for (int i = 1; i < array_records.Count; i++)
				{
					ArrayList aRecords = (ArrayList)array_records[i];

					nheighScale = (int)aRecords[2];

					if (nheighScale > nScaleId)
					{
						break;
					}


					DateTime _checkDate = Convert.ToDateTime(aRecords[61]);

					DateTime _checkTimes = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, _checkDate.Hour, _checkDate.Minute, 0);

					if (nheighScale == nScaleId && checkTimes < _checkTimes)
					{
						arraylists = aRecords;
						checkTimes = _checkTimes;
					}
				}
				aLists.Add(arraylists);
				// Removes every record of this scale id, which all sit at the head of the list.
				// This step depends on the ascending sort
				// done before it.
				while (array_records.Count > 0 && (int)((ArrayList)array_records[0])[2] == nScaleId)
				{
					array_records.RemoveAt(0);
				}
			}

			return aLists;
		}


		/// <summary>
		/// ƒZƒbƒgƒAƒbƒvÝ’èƒŒƒ|[ƒgó‚Ìˆê‰žƒtƒB[ƒ‹ƒhÝ’è
		/// </summary>
		/// <returns></returns>
		private ArrayList GetDisplayRecords(ArrayList array_list, out ArrayList aExportList, out ArrayList aScaleIds, out ArrayList aOptNames, out ArrayList aOptNos)
		{
			//‚³•À‚×‚É‚·‚éƒ\[ƒg‚Ì“®ì‚ª–{‘ÌŽè‘±‚«ƒtƒ@ƒCƒ‹‚ÌuÓ‰Á•iva‚Ì•À‚×‚Õ‚ð‚¯‚Ì‚¾‚ê‚àŽw‚·
			IComparer acomparer = new ArrayComparerByNumeric(2);
			// Orders the records by column 2 so that aSortRecords sees each scale's records as one
			// consecutive run.
			array_list.Sort(acomparer);
			array_list = aSortRecords(array_list);
			ArrayList rectArrays = new ArrayList();
			ArrayList aOneOfList = null;
			aExportList = new ArrayList();
			aScaleIds = new ArrayList();
			aOptNames = new ArrayList();
			aOptNos = new ArrayList();
			// Computed once per call; the same decimal count applies to every numeric field of
			// every record.
			int nDataPoint = GetDataPoint();
			// Each record becomes one block. aArrList gathers Item/Value pairs for ids below 58
			// (left column) and aOperList those for 58 and up (right column). aList collects the
			// formatted values for export, and aList1 the labels, taken only while aExportList is
			// still empty, that is, from the first record.
			foreach (ArrayList aRecord in array_list)
			{
				int i = 0;
				aOneOfList = new ArrayList();
				ArrayList aList = new ArrayList();

				ArrayList aArrList = new ArrayList();
				ArrayList aOperList = new ArrayList();
				ArrayList aList1 = new ArrayList();
				aScaleIds.Add(aRecord[2]);
				foreach (SlpField field_info in m_aFields)
				{
					string sLabel = null;
					string sValue = null;
					if (field_info.m_nId < 58)
					{
						ArrayList field_array = new ArrayList();
						// A blank pair goes before id 37 and a '--' pair before id 11, and id 6 is
						// followed by one; these pairs appear only in the table, never in the
						// export rows.
						if (field_info.m_nId == 37)
						{
							field_array.Add("");
							field_array.Add("");
							aArrList.Add(field_array);
						}
						if (field_info.m_nId == 11)
						{
							field_array = new ArrayList();
							field_array.Add("--");
							field_array.Add("--");
							aArrList.Add(field_array);
						}

						field_array = new ArrayList();
						sLabel = GetDisplayName(field_info.m_nId, ResourceManage.GetString(field_info.m_sName));
						field_array.Add(sLabel);

						if (aExportList.Count < 1)
						{
							aList1.Add(sLabel);
						}

						sValue = GetEditedData(field_info.m_nId, aRecord, nDataPoint);
						field_array.Add(sValue);
						aList.Add(sValue);


						aArrList.Add(field_array);

						if (field_info.m_nId == 6)
						{
							field_array = new ArrayList();//ˆÈ‰ºð—ñƒŒƒCƒAƒEƒgƒŒƒCƒAƒEƒg
							field_array.Add("--");
							field_array.Add("--");
							aArrList.Add(field_array);
						}
					}
					else
					{
						ArrayList field_rec_array = new ArrayList();

						if (field_info.m_nId == 86)
						{
							field_rec_array.Add("");
							field_rec_array.Add("");
							aOperList.Add(field_rec_array);
						}

						// In the right column, id 86 gets a blank pair before it, ids 107 and 108
						// a '--' pair before them, and id 59 a '--' pair after it.
						if (field_info.m_nId == 107 || field_info.m_nId == 108)
						{
							field_rec_array = new ArrayList();
							field_rec_array.Add("--");
							field_rec_array.Add("--");
							aOperList.Add(field_rec_array);
						}

						field_rec_array = new ArrayList();
						sLabel = GetDisplayName(field_info.m_nId, ResourceManage.GetString(field_info.m_sName));
						sValue = GetEditedData(field_info.m_nId, aRecord, nDataPoint);


						// Ids 62 and 63 are left out of both the export labels and the export
						// values, so header and value rows keep the same width; their text goes to
						// aOptNos and aOptNames instead.
						if (aExportList.Count < 1 && field_info.m_nId != 62 && field_info.m_nId != 63)
						{
							aList1.Add(sLabel);
						}

						if (field_info.m_nId == 63)
						{
							// The id-63 value is converted by SlpDescTextUtils.GetAsText before it
							// is joined to its label.
							aOptNames.Add(sLabel + ResourceManage.GetString(":") + GetFontToText(sValue));
						}
						else if (field_info.m_nId == 62)
						{
							aOptNos.Add(sLabel + ResourceManage.GetString(":") + sValue);
						}
						else
						{
							field_rec_array.Add(sLabel);
							field_rec_array.Add(sValue);
							aList.Add(sValue);
							aOperList.Add(field_rec_array);

							if (field_info.m_nId == 59)
							{
								field_rec_array = new ArrayList();
								field_rec_array.Add("--");
								field_rec_array.Add("--");
								aOperList.Add(field_rec_array);
							}
						}
					}
				}

				// The label row is added once, before the first record's values.
				if (aExportList.Count < 1)
				{
					aExportList.Add(aList1);
				}
				aExportList.Add(aList);

				ArrayList aArrLists = new ArrayList();
				aArrLists.Add("Item");
				aArrLists.Add("Value");
				aArrLists.Add("Item");
				aArrLists.Add("Value");
				aOneOfList.Add(aArrLists);
				aArrLists = new ArrayList();
				aArrLists.Add("--");
				aArrLists.Add("--");
				aArrLists.Add("--");
				aArrLists.Add("--");
				aOneOfList.Add(aArrLists);
				// The longer column sets the row count and the shorter side is padded with empty
				// strings; e.g. 5 left pairs and 3 right pairs give 5 rows, the last 2 with blank
				// right cells.
				if (aArrList.Count <= aOperList.Count)
				{
					i = 0;
					for (; i < aOperList.Count; i++)
					{
						if (i < aArrList.Count)
						{
							aArrLists = new ArrayList();
							aArrLists.Add(((ArrayList)aArrList[i])[0]);
							aArrLists.Add(((ArrayList)aArrList[i])[1]);
							aArrLists.Add(((ArrayList)aOperList[i])[0]);
							aArrLists.Add(((ArrayList)aOperList[i])[1]);
						}
						else
						{
							aArrLists = new ArrayList();
							aArrLists.Add("");
							aArrLists.Add("");
							aArrLists.Add(((ArrayList)aOperList[i])[0]);
							aArrLists.Add(((ArrayList)aOperList[i])[1]);
						}
						aOneOfList.Add(aArrLists);
					}
				}
				else
				{
					i = 0;
					for (; i < aArrList.Count; i++)
					{
						if (i < aOperList.Count)
						{
							aArrLists = new ArrayList();
							aArrLists.Add(((ArrayList)aArrList[i])[0]);
							aArrLists.Add(((ArrayList)aArrList[i])[1]);
							aArrLists.Add(((ArrayList)aOperList[i])[0]);
							aArrLists.Add(((ArrayList)aOperList[i])[1]);
						}
						else
						{
							aArrLists = new ArrayList();
							aArrLists.Add(((ArrayList)aArrList[i])[0]);
							aArrLists.Add(((ArrayList)aArrList[i])[1]);
							aArrLists.Add("");
							aArrLists.Add("");

						}
						aOneOfList.Add(aArrLists);
					}
				}
				aArrLists = new ArrayList();
				aArrLists.Add("--");
				aArrLists.Add("--");
				aArrLists.Add("--");
				aArrLists.Add("--");
				aOneOfList.Add(aArrLists);


				rectArrays.Add(aOneOfList);
			}


			return rectArrays;
		}

		private string GetFontToText(string strOpertName)
		{
			return SlpDescTextUtils.GetAsText(strOpertName);
		}

		//•\ŽÅŒã‚ÌŒ…ŽÌŒÜ“ü
		private int GetDataPoint()
		{
			// Takes the decimal digits of the PLU field whose database name is UnitPrice; with no
			// such field it returns 0, and PointField then prints plain integers.
			SlpArrayList aArrayList = SlpClient.m_Setup.m_aPluFields.m_aFields;
			int nDecPointDigits = 0;

			foreach (SlpField fields in (ArrayList)aArrayList)
			{
				if (fields.m_sDbName.Equals("UnitPrice"))
				{
					nDecPointDigits = fields.m_nDecPtDigits;
					break;
				}
			}
			return nDecPointDigits;
		}

		/// <summary>
		/// ƒfƒ`–â‚í‚ê‚é‚à‚Ì‚ð‚·‚×‚Ä•Ï”‰»‚·‚é
		/// </summary>
		/// <returns></returns>
		private string GetEditedData(int nFieldId, ArrayList _aRecord, int nDataPoint)
		{
			// The field id is also the column index into the record. Ids 7-59 and 64-108 must hold
			// integers, and ids 60 and 61 date-time text.
			string sValue = _aRecord[nFieldId].ToString();
			if (nFieldId == 6)
			{
				// 1 shows the localized Foreign; any other number shows Local.
				if (Convert.ToInt32(sValue) == 1)
				{
					sValue = ResourceManage.GetString("Foreign");
				}
				else
				{
					sValue = ResourceManage.GetString("Local");
				}
			}

			//ŒŽ“ú•\Ž¦
			if (
				(nFieldId >= 7 &&
				nFieldId <= 59)
				||
				(nFieldId >= 64 &&
				nFieldId <= 108)
				)
			{
				// These columns hold scaled integers and get nDataPoint decimals; ids 6 and 60 to
				// 63 are outside both ranges.
				sValue = PointField(Convert.ToInt64(sValue), nDataPoint);
			}
			if (nFieldId == 60)
			{
				DateTime getDateTime = Convert.ToDateTime(sValue);
				// Id 60 keeps only the date and id 61 only the time, each in the current culture's
				// short format.
				sValue = getDateTime.ToShortDateString();
			}
			if (nFieldId == 61)
			{
				sValue = Convert.ToDateTime(sValue).ToShortTimeString();
			}
			//DI—˜“x‚ðŽû‚ß‚é•Ï“®‘¢‚Ì“¾‚ç‚ê‚é•iõEŒ©”[‚ß‚Ü‚Å•Ï”‰»
			return sValue;
		}

		/// <summary>
		/// Å‰‚©‚çã‚ÌƒŒƒRpƒh‚ÌŽíŽ¯î•ñ‚ðÝ’èÝ’è‚·‚é
		/// "  "‚ÆŒ¾‚¤‹ó”’‚ª‚ ‚é‚Æ‚ÍA‚à‚Æ‚©‚çŒ©‚ß“Š‚¯Žg‚í‚È‚¢‚Å‚­‚Ì‚µ‚É‚·‚é
		/// </summary>
		/// <param name="nFieldId"></param>
		/// <param name="strName"></param>
		/// <returns></returns>
		private string GetDisplayName(int nFieldId, string strName)
		{
			// && binds tighter than ||, so there are three ranges, 8-10, 12-15 and 65-106, that
			// get two spaces; 16-57 gets five below. The ranges do not overlap, so no label is
			// indented twice.
			if (nFieldId >= 8 &&
				nFieldId <= 10 ||
				nFieldId >= 12 &&
				nFieldId <= 15 ||
				nFieldId >= 65 &&
				nFieldId <= 106
				)
			{
				strName = strName.Insert(0, "  ").ToString();
			}
			if (nFieldId >= 16 &&
				nFieldId <= 57)
			{
				strName = strName.Insert(0, "     ").ToString();
			}
			return strName;
		}

		/// <summary>
		/// ¬”“_‚Ì•Œì¬ƒƒ\ƒbƒh
		/// </summary>
		/// <param name="nChangeData"></param>
		/// <param name="nChangeCount"></param>
		/// <returns></returns>
		public string PointField(long nChangeData, int nChangeCount)
		{
			// Zero or no decimals returns the plain integer; e.g. 0 gives '0', not '0.00'.
			if (nChangeCount <= 0 || nChangeData == 0)
			{
				return nChangeData.ToString();
			}

			// Divides by ten once per digit through repeated multiplication by 0.1, then pads a
			// shorter fraction with zeros. E.g. 1250 with 2 digits becomes 12.5 and returns
			// '12.50'; 120 with 1 digit becomes 12, has no separator and gets '.0'. A longer
			// fraction is not trimmed.
			double nLogWeight = System.Convert.ToDouble(nChangeData);

			for (int rec = 0; rec < nChangeCount; rec++)
			{
				nLogWeight = nLogWeight * 0.1;
			}
			//ˆê‚Â‚Ìstring‚ÉŒ¾•ÏŠ·‚·‚é
			string LogWeight = nLogWeight.ToString();

			//¬”“_‚Ì•¶Žš‚ðŒŸõ‚·‚é
			int neId = 0;
			// Starts as ','; SearchPointFlag switches it to '.' when the culture formats decimals
			// with a dot, and the same character is both searched for and appended.
			string spoint = ",";
			if (SearchPointFlag(ref spoint))
			{
				neId = nLogWeight.ToString().IndexOf(".");
			}
			else
			{
				neId = nLogWeight.ToString().IndexOf(",");
			}


			if (neId < 0)// ¬”“_‚ª‚È‚¢—Ìˆæ
			{
				LogWeight = LogWeight + spoint + GetZeroCount(nChangeCount);
			}
			else
			{
				//¬”“_ˆÈ‰º‚ª‚¤‚Ü‚Á‚Ä‚¢‚È‚¢‚à‚Ì‚ðŽ©“®‚Å‚ÎŽ~‚ß‚·‚éŒ»—¬
				int outPonit = LogWeight.Length - neId - 1;
				if (outPonit < nChangeCount)
				{
					LogWeight += GetZeroCount(nChangeCount - outPonit);
				}
			}
			return LogWeight;
		}

		/// <summary>
		/// ƒwƒbƒ_üŠúî•ñ
		/// </summary>
		/// <returns></returns>
		public ArrayList GetDisplayHeader()
		{
			// Five lines: the title, the date line, the scale line and two empty strings.
			return new ArrayList(){
				ResourceManage.GetString("PAID IN/OUT REPORT"),
				ResourceManage.GetString("Date :") + StartDate.ToShortDateString(),
				ResourceManage.GetString("Scale :") + strScaleName,
				"",
				""};
		}

		/// <summary>
		/// Formats 1.1 in the current culture and tests only for '.'; any other separator leaves
		/// m_sObjFlag as it was and returns false.
		/// </summary>
		private bool SearchPointFlag(ref string m_sObjFlag)
		{
			//¬”“_‚Ì‹æØ‚è•¶Žš‚ðŒŸõ‚·‚é
			string _sString = (1.1).ToString();
			int nLogWeight = _sString.IndexOf(".");

			if (nLogWeight > 0)
			{
				m_sObjFlag = ".";
				return true;
			}

			return false;
		}

		/// <summary>
		/// 0‚É‚È‚è‚½‚¢Žû‚Ü‚è‚ðˆ—‚·‚é
		/// </summary>
		/// <param name="nZeroCount"></param>
		/// <returns></returns>
		private string GetZeroCount(int nZeroCount)
		{
			// Zero or a negative count gives an empty string.
			string returnstr = "";
			for (int i = 0; i < nZeroCount; i++)
			{
				returnstr += "0";
			}
			return returnstr;
		}

		/// <summary>
		/// ”Ž®ó‚Ì‰¡Žü’¼Ýƒtƒ`
		/// </summary>
		/// <returns></returns>
		public bool GetPageSettingLandscapeValue()
		{
			object _data;
			// Any error is shown to the user and returned as false, which callers cannot tell
			// apart from a stored false.
			SlpErrCode _errCode = slpClient.GetSetupObject(SlpSetupType.GENERALSETUP, false, out _data);
			if (_errCode != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(_errCode);
				return false;
			}
			return ((SlpGeneralSetup)_data).m_bPageSetting;
		}

		/// <summary>
		/// ”Ž®ó‚ÌŽõ‚ß‚µˆÊ’uÝ’è
		/// </summary>
		/// <param name="m_bPageSetting"></param>
		public void SetPageSettingLandscapeValue(bool m_bPageSetting)
		{
			object _data;
			// On error nothing is written and LockSetupObject is not called; on success the flag
			// is stored with PutSetupObject, then LockSetupObject is called with false.
			SlpErrCode _errCode = slpClient.GetSetupObject(SlpSetupType.GENERALSETUP, true, out _data);
			if (_errCode != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(_errCode);
				return;
			}
			((SlpGeneralSetup)_data).m_bPageSetting = m_bPageSetting;

			slpClient.PutSetupObject(SlpSetupType.GENERALSETUP, _data);
			slpClient.LockSetupObject(SlpSetupType.GENERALSETUP, false);
		}
	}
}
