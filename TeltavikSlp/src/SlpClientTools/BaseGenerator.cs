using System;
using System.Collections;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Base of the report generators: turns the records the client returns for a report (one
	/// ArrayList per record, indexed by field id) into the rows the report shows.
	/// GetProdReportData and GetData run a fixed pipeline of virtual steps: GetSourceList fills
	/// allList, the filters set on the generator are applied, GetTotalRecords merges records,
	/// GetDisplayRecords projects them to the columns of m_aFields, and for production reports
	/// CalculateProdReportSummary adds the total row and FormatProdReportLines formats the
	/// decimal columns. A subclass overrides only the steps its report needs.
	/// </summary>
	public class BaseGenerator : ProdReportGenerator
	{
		#region Members
		/// <summary>
		/// Client the records are read through.
		/// </summary>
		protected SlpClient slpClient;

		/// <summary>
		/// The records of the report; GetSourceList fills it, each pipeline step replaces it.
		/// </summary>
		protected ArrayList allList = new ArrayList();

		/// <summary>
		/// Printed fields in column order. Before GetDisplayRecords a record is indexed by field
		/// id; after it, by position in this list (one more when bFirstColumnIsCalColumn).
		/// </summary>
		protected ArrayList m_aFields = new ArrayList();

		/// <summary>
		/// Set when the first printed field is a calculated (summed) one: every display row then
		/// starts with a blank cell, which the total row uses for its label.
		/// </summary>
		protected bool bFirstColumnIsCalColumn = false;

		/// <summary>
		/// Record column read by the scale filters; -1 turns them off.
		/// </summary>
		protected int scaleColId = m_nId_ScaleId;

		/// <summary>
		/// Record column holding the PLU number, read by the PLU and department filters; -1
		/// turns them off.
		/// </summary>
		protected int pluColId = m_nId_PluId;

		/// <summary>
		/// Record column holding the date filtered by StartDate and EndDate (both days
		/// inclusive); -1 (the default) turns the filter off. The production reports read their
		/// dates through the date range of the query, and the reports of tables without dates
		/// (the PLU list) have no such column.
		/// </summary>
		protected int dateColId = -1;

		/// <summary>
		/// Record column holding the date of a sales transaction record, filtered with the
		/// counter-clear rule (see GetDateSpeRangeRecords); -1 turns the filter off.
		/// </summary>
		protected int dateSpeColId = -1;

		/// <summary>
		/// Record column holding the lot number filtered by StartLotNo and EndLotNo; -1 turns
		/// the filter off.
		/// </summary>
		protected int lotNoColId = -1;

		/// <summary>First day of the report.</summary>
		public DateTime StartDate = DateTime.Today;
		/// <summary>Last day of the report, included.</summary>
		public DateTime EndDate = DateTime.Today;
		/// <summary>Only records of this scale; -1 for all scales.</summary>
		public int ScaleId = -1;
		/// <summary>Only records of these scale ids (ints); empty for all.</summary>
		public ArrayList ScaleIdOfScaleGroup = new ArrayList();
		/// <summary>PLU range; -1 for all PLUs.</summary>
		public int StartPluNo = -1;
		public int EndPluNo = -1;
		/// <summary>Department range of the records' PLUs; -1 for all departments.</summary>
		public int StartDeptNo = -1;
		public int EndDeptNo = -1;
		/// <summary>
		/// Group range of the records' PLUs; a start of -1 for all groups (the range then holds
		/// every group, as the department totals read it).
		/// </summary>
		public int StartGroupNo = -1;
		public int EndGroupNo = int.MaxValue;
		/// <summary>Lot number range (text, compared ordinally); empty for all lots.</summary>
		public string StartLotNo = string.Empty;
		public string EndLotNo = string.Empty;
		#endregion

		/// <summary>
		/// The subclass constructor chooses the fields (InitReportFileds) after this runs.
		/// </summary>
		public BaseGenerator(SlpClient slp_client)
		{
			slpClient = slp_client;
		}

		#region Fields and column names
		/// <summary>
		/// Keeps the printed fields, sorted in print order, and notes whether the first one is a
		/// calculated column.
		/// </summary>
		protected virtual void InitReportFileds(ArrayList aReportFileds)
		{
			m_aFields = new ArrayList();
			bFirstColumnIsCalColumn = false;
			if (aReportFileds == null)
				return;

			foreach (SlpField field in aReportFileds)
			{
				if (field != null && field.m_bIsPrint)
					m_aFields.Add(field);
			}
			m_aFields.Sort(new ProdReportFieldComparer());

			if (m_aFields.Count > 0 && ((SlpField)m_aFields[0]).m_bIsEdit)
				bFirstColumnIsCalColumn = true;
		}

		/// <summary>
		/// Column names of a list report, one a field; a null field (a column the subclass fills
		/// itself) gives a single space.
		/// </summary>
		public virtual ArrayList GetDisplayFieldNames()
		{
			ArrayList names = new ArrayList();
			foreach (SlpField field in m_aFields)
			{
				names.Add(field == null ? " " : field.m_sName);
			}
			return names;
		}

		/// <summary>
		/// Column names of a production report: the field names, after a blank heading for the
		/// label column when bFirstColumnIsCalColumn is set.
		/// </summary>
		public virtual ArrayList GetDisplayProdReportFieldNames()
		{
			ArrayList names = GetDisplayFieldNames();
			if (bFirstColumnIsCalColumn)
				names.Insert(0, "     ");
			return names;
		}
		#endregion

		#region Pipeline
		/// <summary>
		/// Rows of a list report: source records, filtered, merged and projected to the display
		/// columns. No total row is added and nothing is formatted.
		/// </summary>
		public virtual ArrayList GetData()
		{
			try
			{
				allList = new ArrayList();
				GetSourceList();
				allList = GetRefinedRecords(allList);
				allList = GetTotalRecords(allList) ?? new ArrayList();
				allList = GetDisplayRecords(allList) ?? new ArrayList();
			}
			catch (Exception ex)
			{
				ReportError(ex);
				allList = new ArrayList();
			}
			return allList;
		}

		/// <summary>
		/// Rows of a production report: as GetData, then the total row is added and the decimal
		/// columns are formatted. An error gives an empty list.
		/// </summary>
		public virtual ArrayList GetProdReportData()
		{
			try
			{
				allList = new ArrayList();
				GetSourceList();
				allList = GetRefinedRecords(allList);
				allList = GetTotalRecords(allList) ?? new ArrayList();
				allList = GetDisplayRecords(allList) ?? new ArrayList();
				CalculateProdReportSummary(allList);
				FormatProdReportLines(allList);
			}
			catch (Exception ex)
			{
				ReportError(ex);
				allList = new ArrayList();
			}
			return allList;
		}

		/// <summary>
		/// Reads the records of the report into allList and sets the column ids the filters
		/// read. The base reads nothing.
		/// </summary>
		protected virtual void GetSourceList()
		{
		}

		/// <summary>
		/// Reads into allList the records of a production table made from StartDate to EndDate
		/// (whole days); allList is left empty when none can be read.
		/// </summary>
		protected void GetRecordsOfDays(SlpProdTableId nTableId)
		{
			slpClient.GetSelectProdRecords(nTableId, null,
				StartDate.ToString("yyyy-MM-dd 0:00:00"), EndDate.ToString("yyyy-MM-dd 23:59:59"),
				out allList);
			if (allList == null)
				allList = new ArrayList();
		}

		/// <summary>
		/// Merges the records that make one report row. The base keeps every record.
		/// </summary>
		protected virtual ArrayList GetTotalRecords(ArrayList array_list)
		{
			return array_list;
		}

		/// <summary>
		/// One display row a record: the value of each field of m_aFields, after a blank cell
		/// when bFirstColumnIsCalColumn is set. A null field or a field past the end of the record
		/// gives an empty cell.
		/// </summary>
		protected virtual ArrayList GetDisplayRecords(ArrayList array_list)
		{
			ArrayList rows = new ArrayList();
			foreach (ArrayList record in array_list)
			{
				if (record == null)
					continue;
				ArrayList row = new ArrayList();
				foreach (SlpField field in m_aFields)
				{
					object oValue = "";
					if (field != null && field.m_nId >= 0 && field.m_nId < record.Count && record[field.m_nId] != null)
						oValue = record[field.m_nId];
					row.Add(oValue);
				}
				if (bFirstColumnIsCalColumn)
					row.Insert(0, " ");
				rows.Add(row);
			}
			return rows;
		}

		/// <summary>
		/// Adds the total row: "Total" in the first cell, then under each calculated field the
		/// sum of its column, and an empty cell under the others. An empty report gets no total
		/// row.
		/// </summary>
		protected virtual void CalculateProdReportSummary(ArrayList data_list)
		{
			if (data_list == null || data_list.Count <= 0)
				return;

			// Cell 0 of the total row holds the label. Without the blank leading column that
			// cell belongs to the first field, whose total is then not shown.
			int nFirstCell = bFirstColumnIsCalColumn ? 1 : 0;
			ArrayList total = new ArrayList();
			total.Add(ResourceManage.GetString("Total"));
			for (int nField = 0; nField < m_aFields.Count; nField++)
			{
				int nCell = nField + nFirstCell;
				if (nCell == 0)
					continue;
				SlpField field = (SlpField)m_aFields[nField];
				if (field == null || !field.m_bIsEdit)
				{
					total.Add("");
					continue;
				}
				long nSum = 0;
				foreach (ArrayList row in data_list)
				{
					if (nCell < row.Count)
						nSum += ToLong(row[nCell]);
				}
				total.Add(nSum >= int.MinValue && nSum <= int.MaxValue ? (object)(int)nSum : (object)nSum);
			}
			data_list.Add(total);
		}

		/// <summary>
		/// Writes the value of every field with decimal digits as its formatted text (the sign
		/// in front of the formatted absolute value), the total row included.
		/// </summary>
		protected virtual void FormatProdReportLines(ArrayList source_list)
		{
			if (source_list == null || m_aFields.Count == 0)
				return;

			int nFirstCell = bFirstColumnIsCalColumn ? 1 : 0;
			foreach (ArrayList row in source_list)
			{
				for (int nField = 0; nField < m_aFields.Count; nField++)
				{
					SlpField field = (SlpField)m_aFields[nField];
					int nCell = nField + nFirstCell;
					if (field == null || field.m_nDecPtDigits <= 0 || nCell >= row.Count)
						continue;
					int nValue;
					if (!TryToInt(row[nCell], out nValue))
						continue;
					if (nValue < 0)
						row[nCell] = "-" + field.FormatValue(Math.Abs(nValue));
					else
						row[nCell] = field.FormatValue(nValue);
				}
			}
		}
		#endregion

		#region Filters
		/// <summary>
		/// Applies the filters whose column id and range are set: date, transaction date, scale,
		/// scale group, PLU, department and group, and lot number.
		/// </summary>
		protected virtual ArrayList GetRefinedRecords(ArrayList source_list)
		{
			ArrayList list = source_list ?? new ArrayList();

			if (dateColId >= 0)
				list = GetDateRangeRecords(list, StartDate, EndDate, dateColId);
			if (dateSpeColId >= 0)
				list = GetDateSpeRangeRecords(list, StartDate, EndDate, dateSpeColId);
			if (scaleColId >= 0 && ScaleId != -1)
				list = GetIntRangeRecords(list, ScaleId, ScaleId, scaleColId);
			if (scaleColId >= 0 && ScaleIdOfScaleGroup != null && ScaleIdOfScaleGroup.Count > 0)
				list = GetScaleGroupRecords(list, ScaleIdOfScaleGroup, scaleColId);
			if (pluColId >= 0 && StartPluNo != -1)
				list = GetIntRangeRecords(list, StartPluNo, EndPluNo == -1 ? int.MaxValue : EndPluNo, pluColId);
			if (pluColId >= 0 && (StartDeptNo != -1 || StartGroupNo != -1))
				list = GetDeptGroupRecords(list);
			if (lotNoColId >= 0 && (StartLotNo.Length > 0 || EndLotNo.Length > 0))
				list = GetStrRangeRecords(list, StartLotNo, EndLotNo, lotNoColId);

			return list;
		}

		/// <summary>
		/// Records whose date falls on a day from start_date to end_date, both included.
		/// </summary>
		protected static ArrayList GetDateRangeRecords(ArrayList source_list, DateTime start_date, DateTime end_date, int col_id)
		{
			ArrayList result = new ArrayList();
			foreach (ArrayList record in source_list)
			{
				DateTime date;
				if (!TryToDate(record, col_id, out date))
					continue;
				if (date.Date >= start_date.Date && date.Date <= end_date.Date)
					result.Add(record);
			}
			return result;
		}

		/// <summary>
		/// Sales transaction records of the range. Records not to be cleared (NOT_CLEAR in
		/// column 5 or 6) are left out. A counter-clear record (COUNTER_CLEAR in column 5) counts
		/// for the day after its date: one dated the day before the start is taken, one dated on
		/// the end day is not.
		/// </summary>
		protected static ArrayList GetDateSpeRangeRecords(ArrayList source_list, DateTime start_date, DateTime end_date, int col_id)
		{
			int nNotClear = Convert.ToInt32(SlpTransDataNeedClearMethod.NOT_CLEAR);
			int nCounterClear = Convert.ToInt32(SlpTransDataNeedClearMethod.COUNTER_CLEAR);
			ArrayList result = new ArrayList();
			foreach (ArrayList record in source_list)
			{
				DateTime date;
				if (record.Count <= 6 || !TryToDate(record, col_id, out date))
					continue;
				int nClear5 = Convert.ToInt32(record[5]);
				int nClear6 = Convert.ToInt32(record[6]);
				if (nClear5 == nNotClear || nClear6 == nNotClear)
					continue;

				DateTime day = (nClear5 == nCounterClear) ? date.Date.AddDays(1) : date.Date;
				if (day >= start_date.Date && day <= end_date.Date)
					result.Add(record);
			}
			return result;
		}

		/// <summary>
		/// Records whose integer in col_id lies from start_no to end_no, both included.
		/// </summary>
		protected static ArrayList GetIntRangeRecords(ArrayList source_list, int start_no, int end_no, int col_id)
		{
			ArrayList result = new ArrayList();
			foreach (ArrayList record in source_list)
			{
				int nValue;
				if (col_id < record.Count && TryToInt(record[col_id], out nValue) && nValue >= start_no && nValue <= end_no)
					result.Add(record);
			}
			return result;
		}

		/// <summary>
		/// Records of the scales listed, in the order of the records.
		/// </summary>
		protected static ArrayList GetScaleGroupRecords(ArrayList source_list, ArrayList aScaleIds, int col_id)
		{
			ArrayList result = new ArrayList();
			foreach (ArrayList record in source_list)
			{
				int nScaleId;
				if (col_id >= record.Count || !TryToInt(record[col_id], out nScaleId))
					continue;
				foreach (object oId in aScaleIds)
				{
					if (Convert.ToInt32(oId) == nScaleId)
					{
						result.Add(record);
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Records whose text in col_id lies from start_no to end_no (ordinal comparison); an
		/// empty end has no upper bound.
		/// </summary>
		protected static ArrayList GetStrRangeRecords(ArrayList source_list, string start_no, string end_no, int col_id)
		{
			ArrayList result = new ArrayList();
			foreach (ArrayList record in source_list)
			{
				if (col_id >= record.Count || record[col_id] == null)
					continue;
				string sValue = record[col_id].ToString().Trim();
				if (string.CompareOrdinal(sValue, start_no ?? "") < 0)
					continue;
				if (!string.IsNullOrEmpty(end_no) && string.CompareOrdinal(sValue, end_no) > 0)
					continue;
				result.Add(record);
			}
			return result;
		}

		/// <summary>
		/// Records whose PLU (column pluColId) belongs to the department range and, when a group
		/// is set, the group range. PLUs no longer on file are left out.
		/// </summary>
		protected ArrayList GetDeptGroupRecords(ArrayList source_list)
		{
			ArrayList result = new ArrayList();
			foreach (ArrayList record in source_list)
			{
				int nPluNo;
				if (pluColId >= record.Count || !TryToInt(record[pluColId], out nPluNo))
					continue;
				PluSummary plu = slpClient.GetPluSummary(nPluNo);
				if (plu == null)
					continue;
				if (StartDeptNo != -1 && !InRange(plu.m_nDeptCode, StartDeptNo, EndDeptNo))
					continue;
				if (StartGroupNo != -1 && !InRange(plu.m_nGroupCode, StartGroupNo, EndGroupNo))
					continue;
				result.Add(record);
			}
			return result;
		}

		private static bool InRange(long nValue, int nStart, int nEnd)
		{
			return nValue >= nStart && (nEnd == -1 || nValue <= nEnd);
		}
		#endregion

		#region Page setting
		/// <summary>
		/// The landscape setting of the general setup; portrait (false) when it can't be read.
		/// </summary>
		public virtual bool GetPageSettingLandscapeValue()
		{
			try
			{
				object setupObject;
				SlpErrCode err = slpClient.GetSetupObject(SlpSetupType.GENERAL, false, out setupObject);
				if (err != SlpErrCode.ERR_NONE || setupObject == null)
				{
					ShowError(err);
					return false;
				}
				return ((SlpGeneralSetup)setupObject).m_bPageSetting;
			}
			catch (Exception ex)
			{
				ReportError(ex);
				return false;
			}
		}

		/// <summary>
		/// Stores the landscape setting in the general setup (locked while it is written).
		/// </summary>
		public virtual void SetPageSettingLandscapeValue(bool bPageSetting)
		{
			object setupObject;
			SlpErrCode err = slpClient.GetSetupObject(SlpSetupType.GENERAL, true, out setupObject);
			if (err != SlpErrCode.ERR_NONE || setupObject == null)
			{
				ShowError(err);
				return;
			}
			((SlpGeneralSetup)setupObject).m_bPageSetting = bPageSetting;
			slpClient.PutSetupObject(SlpSetupType.GENERAL, setupObject);
			slpClient.LockSetupObject(SlpSetupType.GENERAL, false);
		}
		#endregion

		#region Helpers
		private static bool TryToInt(object oValue, out int nValue)
		{
			nValue = 0;
			if (oValue == null || oValue is DBNull)
				return false;
			try
			{
				nValue = Convert.ToInt32(oValue);
				return true;
			}
			catch (FormatException)
			{
				return false;
			}
			catch (InvalidCastException)
			{
				return false;
			}
			catch (OverflowException)
			{
				return false;
			}
		}

		private static long ToLong(object oValue)
		{
			if (oValue == null || oValue is DBNull)
				return 0;
			try
			{
				return Convert.ToInt64(oValue);
			}
			catch (FormatException)
			{
				return 0;
			}
			catch (InvalidCastException)
			{
				return 0;
			}
		}

		private static bool TryToDate(ArrayList record, int col_id, out DateTime date)
		{
			date = DateTime.MinValue;
			if (col_id < 0 || col_id >= record.Count || record[col_id] == null || record[col_id] is DBNull)
				return false;
			if (record[col_id] is DateTime)
			{
				date = (DateTime)record[col_id];
				return true;
			}
			return DateTime.TryParse(record[col_id].ToString(), out date);
		}

		/// <summary>
		/// Logs the exception and shows its message.
		/// </summary>
		protected static void ReportError(Exception ex)
		{
			try
			{
				SlpClient.m_EventLog.LogException(ex);
			}
			catch
			{
				// The log is best effort; the message below still tells the user.
			}
			MessageBox.Show(ex.Message, theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private static void ShowError(SlpErrCode err)
		{
			MessageBox.Show(SlpUtils.GetErrorMessage(err), theApp.sSoftName, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion
	}
}
