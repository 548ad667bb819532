using System;
using System.Collections;
using System.Data;
using System.Text;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpApp
{
	/// <summary>
	/// The batch price change table: one row a scheduled price change (id, name, schedule type,
	/// status, start and end times, and for weekly changes the start and end days as seven
	/// 'Y'/'N' flags from Sunday).
	/// </summary>
	public class PriceChangeTable : SlpDbTable
	{
		/// <summary>The columns of the table</summary>
		public enum SlpFieldId
		{
			/// <summary>Record number</summary>
			ID = 0,
			/// <summary>Name</summary>
			NAME = 1,
			/// <summary>Schedule type (ScheduleRepeatType)</summary>
			TYPE = 2,
			/// <summary>Status (ScheduleItemSts)</summary>
			STATUS = 3,
			/// <summary>Start date and time</summary>
			START_TIME = 4,
			/// <summary>End date and time</summary>
			END_TIME = 5,
			/// <summary>Weekly: the days it starts on</summary>
			START_DAY_WEEK = 6,
			/// <summary>Weekly: the days it ends on</summary>
			END_DAY_WEEK = 7,
		}

		/// <summary>Day flags of a change that runs on no day</summary>
		private const string NO_DAYS = "NNNNNNN";

		/// <summary>
		/// Opens the table on the database server.
		/// </summary>
		/// <param name="server">The database server (null: a table of no storage)</param>
		/// <param name="id">The table id</param>
		public PriceChangeTable(Teltavik.Slp.SlpDbServer.SlpDbServer server, SlpDataTableId id)
			: base(server, id)
		{
		}

		/// <summary>True while the change runs on the scales (started, or started with an error).</summary>
		public bool IsInProgress(DataRow row)
		{
			ScheduleItemSts nStatus = Status(row);
			return nStatus == ScheduleItemSts.Started || nStatus == ScheduleItemSts.StartError;
		}

		/// <summary>
		/// True for a temporary change (the prices go back at its end): its end differs from its
		/// start. A permanent change happens at one moment.
		/// </summary>
		public bool IsTemporaryChange(DataRow row)
		{
			return GetDateValue(row, (int)SlpFieldId.END_TIME) != GetDateValue(row, (int)SlpFieldId.START_TIME);
		}

		/// <summary>The status as text.</summary>
		public string StatusText(DataRow row)
		{
			ScheduleItemSts nStatus = Status(row);
			if (nStatus == ScheduleItemSts.Disabled)
			{
				return ResourceManage.GetString("Disabled");
			}
			if (nStatus == ScheduleItemSts.Pending)
			{
				return ResourceManage.GetString("Pending");
			}
			if (nStatus == ScheduleItemSts.Started)
			{
				return ResourceManage.GetString("Started");
			}
			if (nStatus == ScheduleItemSts.StartError)
			{
				return ResourceManage.GetString("Start error");
			}
			return ResourceManage.GetString("Unknown");
		}

		/// <summary>The weekly end days: seven 'Y'/'N' flags from Sunday.</summary>
		public char[] GetEndDays(DataRow row)
		{
			return DayFlags(GetStringValue(row, (int)SlpFieldId.END_DAY_WEEK)).ToCharArray();
		}

		/// <summary>
		/// Moves dtEnd to the first end day after dtStart (at dtEnd's time of day), within a week.
		/// </summary>
		/// <param name="aEndDays">End days: 'Y'/'N' from Sunday</param>
		/// <param name="dtStart">Start of the running change</param>
		/// <param name="dtEnd">End; its time of day is kept</param>
		/// <returns>False when no end day is set</returns>
		public bool GetNextWeeklyEnd(char[] aEndDays, DateTime dtStart, ref DateTime dtEnd)
		{
			if (aEndDays == null)
			{
				return false;
			}
			TimeSpan tsTime = dtEnd.TimeOfDay;
			for (int nDays = 0; nDays <= 7; nDays++)
			{
				DateTime dtCandidate = dtStart.Date.AddDays(nDays) + tsTime;
				int nDay = (int)dtCandidate.DayOfWeek;
				if (nDay < aEndDays.Length && char.ToUpperInvariant(aEndDays[nDay]) == 'Y' && dtCandidate > dtStart)
				{
					dtEnd = dtCandidate;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Brings a row's values together: day flags of seven 'Y'/'N', none for a change that is
		/// not weekly, and an end not before the start (except weekly, where the days decide).
		/// </summary>
		public void CheckRowConsistency(DataRow row)
		{
			ScheduleRepeatType nType = (ScheduleRepeatType)GetNumericValue(row, (int)SlpFieldId.TYPE);
			if (nType == ScheduleRepeatType.Weekly)
			{
				SetValue(row, (int)SlpFieldId.START_DAY_WEEK, DayFlags(GetStringValue(row, (int)SlpFieldId.START_DAY_WEEK)));
				SetValue(row, (int)SlpFieldId.END_DAY_WEEK, DayFlags(GetStringValue(row, (int)SlpFieldId.END_DAY_WEEK)));
				return;
			}
			SetValue(row, (int)SlpFieldId.START_DAY_WEEK, NO_DAYS);
			SetValue(row, (int)SlpFieldId.END_DAY_WEEK, NO_DAYS);
			DateTime dtStart = GetDateValue(row, (int)SlpFieldId.START_TIME);
			if (GetDateValue(row, (int)SlpFieldId.END_TIME) < dtStart)
			{
				SetValue(row, (int)SlpFieldId.END_TIME, dtStart);
			}
		}

		private ScheduleItemSts Status(DataRow row)
		{
			return (ScheduleItemSts)GetNumericValue(row, (int)SlpFieldId.STATUS);
		}

		/// <summary>Seven upper-case 'Y'/'N' flags from a stored value (missing days 'N').</summary>
		private static string DayFlags(string sDays)
		{
			char[] aDays = NO_DAYS.ToCharArray();
			if (sDays != null)
			{
				for (int i = 0; i < aDays.Length && i < sDays.Length; i++)
				{
					aDays[i] = (char.ToUpperInvariant(sDays[i]) == 'Y') ? 'Y' : 'N';
				}
			}
			return new string(aDays);
		}
	}
}
