/*
 * Builds a sorted, two-column message listing and reads or writes one page-orientation flag in the
 * general setup. GetData fetches every record of the requested table, keeps those whose MSG_NO
 * lies between the start and end bounds, sorts them by MSG_NO, and reduces each row to its number
 * and description text. GetDisplayFieldNames supplies the two column headers in the same order.
 * The landscape getter and setter both go through the client's GENERAL setup object.
 */
using System;
using System.Text;
using System.Data;
using System.Collections;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpDbServer;

namespace Teltavik.Slp.SlpClientTools
{
	public class MsgList
	{
		protected SlpClient slpClient;
		/// <summary>
		/// With the defaults 1 and 99999999, nearly every message passes the range filter unless
		/// the write-only properties below narrow it.
		/// </summary>
		private int startMsgNo = 1;
		private int endMsgNo = 99999999;
		public int StartMsgNo
		{
			set{startMsgNo = value;}
		}
		public int EndMsgNo
		{
			set{endMsgNo = value;}
		}

		//constructors
		public MsgList(SlpClient slp_client)
		{
			this.slpClient = slp_client;
		}

		public ArrayList GetData(SlpDataTableId table_id)
		{
			try
			{
				ArrayList all_list;

				SlpErrCode err;

				// A failed fetch and a caught exception both return null, so callers must treat
				// null as failure rather than as an empty list.
				err = slpClient.GetAllRecords(table_id,null,out all_list);

				if (err != SlpErrCode.ERR_NONE)
					return null;

                // Filtering comes before sorting, so only the kept rows are sorted.
                all_list = ReportUtil.GetIntRangeRecords(all_list, startMsgNo, endMsgNo, (int)SlpMsgTableFields.MSG_NO);

				IComparer comparer = new ArrayComparerByNumeric((int) SlpMsgTableFields.MSG_NO);
				all_list.Sort(comparer);

				return GetDisplayRecords(all_list);
				
			}
			catch(Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INTERNAL);
				return null;
			}
		}
		public ArrayList GetDisplayFieldNames()
		{
			ArrayList tmpList = new ArrayList();
			tmpList.Add(ResourceManage.GetString("Message No"));
			tmpList.Add(ResourceManage.GetString("Description"));
			return 	tmpList;
		}
		private ArrayList GetDisplayRecords(ArrayList array_list)
		{
			ArrayList tmpList = new ArrayList();
			foreach(ArrayList row in array_list)
			{
				ArrayList newRow = new ArrayList();
				// Column 0 is the raw MSG_NO and column 1 the description, matching the header
				// order in GetDisplayFieldNames.
				newRow.Add(row[(int)SlpMsgTableFields.MSG_NO]);
                // A null DESCS value throws here, and the catch block in GetData turns that into a
                // null result.
                newRow.Add(SlpDescTextUtils.GetAsText(row[(int)SlpMsgTableFields.DESCS].ToString()));

                tmpList.Add(newRow);
			}
			return tmpList;
		}

		public bool GetPageSettingLandscapeValue()
		{
			SlpErrCode err;
			object setupObject;
			err = this.slpClient.GetSetupObject(SlpSetupType.GENERAL, false, out setupObject);
			if (err != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(err);
				// A failed read also returns false, so the caller cannot tell it apart from a
				// stored false.
				return false;
			}
			return ((SlpGeneralSetup)setupObject).m_bPageSetting;
		}
		public void SetPageSettingLandscapeValue(bool m_bPageSetting)
		{
			SlpErrCode err;
			object setupObject;
			// The flag is true here, unlike the read-only getter, and it is paired with the
			// LockSetupObject(GENERAL, false) call after the write.
			err = this.slpClient.GetSetupObject(SlpSetupType.GENERAL, true, out setupObject);
			if (err != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(err);
				return;
			}
			((SlpGeneralSetup)setupObject).m_bPageSetting = m_bPageSetting;
			this.slpClient.PutSetupObject(SlpSetupType.GENERAL, setupObject);
			this.slpClient.LockSetupObject(SlpSetupType.GENERAL, false);
		}



	}
}
