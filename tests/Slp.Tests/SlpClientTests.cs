using System;
using System.Data;
using System.IO;
using System.Linq;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The database client against the server stand-in: tables and setup objects kept in the
	/// data folder across clients, the scale stand-in's record of what was sent, and log-in.
	/// Each test works in a data folder of its own, named to the client through its setup file.
	/// </summary>
	public class SlpClientTests : DataFolderTests
	{
		/// <summary>PLU number the tests use</summary>
		private const long PluNo = 4711;

		/// <summary>The key column of a table (the record number).</summary>
		private static DataColumn KeyColumn(DataTable table)
		{
			return Teltavik.Slp.SlpDbServer.SlpDbServer.KeyColumn(table);
		}

		/// <summary>The first text column of a table other than its key.</summary>
		private static DataColumn TextColumn(DataTable table)
		{
			return table.Columns.Cast<DataColumn>().First(c => c.DataType == typeof(string) && c != KeyColumn(table));
		}

		/// <summary>Reads the PLU through a client: its text, or null when there is no such PLU.</summary>
		private static string ReadPluText(SlpClient client)
		{
			DataTable table;
			Assert.Equal(SlpErrCode.ERR_NONE, client.GetTable(SlpDataTableId.PLU).Get(PluNo, out table));
			if (table.Rows.Count == 0)
			{
				return null;
			}
			return Convert.ToString(table.Rows[0][TextColumn(table)]);
		}

		/// <summary>Adds the PLU with a text through a client.</summary>
		private static void AddPlu(SlpClient client, string sText)
		{
			SlpDbTable dbTable = client.GetTable(SlpDataTableId.PLU);
			DataTable table;
			Assert.Equal(SlpErrCode.ERR_NONE, dbTable.Get(out table));
			DataRow row = table.NewRow();
			row[KeyColumn(table)] = Convert.ChangeType(PluNo, KeyColumn(table).DataType);
			row[TextColumn(table)] = sText;
			table.Rows.Add(row);
			Assert.Equal(SlpErrCode.ERR_NONE, dbTable.Update(table));
			client.LogAddition(dbTable, PluNo);
		}

		[Fact]
		public void RecordAddedUpdatedAndDeletedIsThereForTheNextClient()
		{
			// Added
			AddPlu(Connect(), "Apples");
			SlpClient second = Connect();
			Assert.Equal("Apples", ReadPluText(second));
			System.Collections.ArrayList aRecords;
			Assert.Equal(SlpErrCode.ERR_NONE, second.GetAllRecords(SlpDataTableId.PLU, null, out aRecords));
			Assert.Single(aRecords);
			Assert.NotNull(second.GetPluSummary(PluNo));

			// Updated
			SlpDbTable dbTable = second.GetTable(SlpDataTableId.PLU);
			DataTable table;
			Assert.Equal(SlpErrCode.ERR_NONE, dbTable.Get(PluNo, out table));
			table.Rows[0][TextColumn(table)] = "Pears";
			Assert.Equal(SlpErrCode.ERR_NONE, dbTable.Update(table));
			second.LogUpdate(dbTable, PluNo);
			SlpClient third = Connect();
			Assert.Equal("Pears", ReadPluText(third));

			// Deleted
			dbTable = third.GetTable(SlpDataTableId.PLU);
			Assert.Equal(SlpErrCode.ERR_NONE, dbTable.Get(PluNo, out table));
			table.Rows[0].Delete();
			Assert.Equal(SlpErrCode.ERR_NONE, dbTable.Update(table));
			third.LogDeletion(dbTable, PluNo, PluNo);
			Assert.Null(ReadPluText(Connect()));

			// The change log holds the three changes
			string[] aLog = File.ReadAllLines(Path.Combine(third.m_DbServer.LogFolder, "ChangeLog.txt"));
			Assert.Contains(aLog, l => l.Contains("\tADD\t") && l.Contains(PluNo.ToString()));
			Assert.Contains(aLog, l => l.Contains("\tUPDATE\t") && l.Contains(PluNo.ToString()));
			Assert.Contains(aLog, l => l.Contains("\tDELETE\t") && l.Contains(PluNo.ToString()));
		}

		[Fact]
		public void SetupObjectLockedChangedPutAndReadBack()
		{
			SlpClient first = Connect();
			object obj;
			Assert.Equal(SlpErrCode.ERR_NONE, first.GetSetupObject(SlpSetupType.General, doCopy: true, out obj));
			SlpGeneralSetup general = Assert.IsType<SlpGeneralSetup>(obj);
			int nKeepDays = general.m_nEventLogKeepDays + 17;
			general.m_nEventLogKeepDays = nKeepDays;

			// Another session can't take it while it is locked
			SlpClient other = Connect();
			object otherObj;
			Assert.Equal(SlpErrCode.ERR_DATALOCK, other.GetSetupObject(SlpSetupType.General, doCopy: true, out otherObj));
			Assert.Equal(SlpErrCode.ERR_DATALOCK, other.LockSetupObject(SlpSetupType.General, doLock: true));

			Assert.Equal(SlpErrCode.ERR_NONE, first.PutSetupObject(SlpSetupType.General, general));
			Assert.Equal(SlpErrCode.ERR_NONE, first.LockSetupObject(SlpSetupType.General, doLock: false));
			Assert.Equal(nKeepDays, SlpClient.m_Setup.m_GeneralSettings.m_nEventLogKeepDays);

			// Released: the other session may lock it now
			Assert.Equal(SlpErrCode.ERR_NONE, other.LockSetupObject(SlpSetupType.General, doLock: true));
			Assert.Equal(SlpErrCode.ERR_NONE, other.LockSetupObject(SlpSetupType.General, doLock: false));

			// A new client reads what was put
			SlpClient next = Connect();
			Assert.Equal(SlpErrCode.ERR_NONE, next.GetSetupObject(SlpSetupType.GENERAL, false, out obj));
			Assert.Equal(nKeepDays, ((SlpGeneralSetup)obj).m_nEventLogKeepDays);
			Assert.Equal(nKeepDays, next.m_nEventLogKeepDays);
		}

		[Fact]
		public void SendToScaleReachesTheScaleStandInWithTheRecords()
		{
			SlpClient client = Connect();
			ChangeSetup<SlpScaleSettings>(client, SlpSetupType.ScaleSettings, scales =>
			{
				SlpScaleDef deli = new SlpScaleDef();
				deli.m_nId = 7;
				deli.m_sName = "Deli";
				scales.m_aScaleDefs.Add(deli);
			});

			AddPlu(client, "Smoked ham");
			Assert.Equal(SlpErrCode.ERR_NONE, client.SendToScale(SlpDataTableId.PLU, PluNo));

			string[] aLog = client.m_DbServer.ReadScaleLog(7);
			Assert.Contains(aLog, l => l.Contains("SEND") && l.Contains(PluNo.ToString()) && l.Contains("1 record(s)"));
			Assert.Contains(aLog, l => l.StartsWith("\t") && l.Contains("Smoked ham") && l.Contains(PluNo.ToString()));

			// The status of a request tells what each scale was sent
			SlpScaleCmdStatus status;
			SlpErrCode nCmdErr;
			int nScales, nRequestId;
			System.Collections.Hashtable sent, recv, total;
			System.Collections.ArrayList aIds = new System.Collections.ArrayList();
			aIds.Add(7);
			Assert.Equal(SlpErrCode.ERR_NONE, client.SendToScale(aIds, SlpDataTableId.PLU, 1, 99999, out nRequestId));
			Assert.Equal(SlpErrCode.ERR_NONE, client.GetScaleOpStatus(nRequestId, out status, out nCmdErr, out nScales, out sent, out recv, out total));
			Assert.Equal(SlpScaleCmdStatus.COMPLETED_OK, status);
			Assert.Equal(1, nScales);
			Assert.Equal(1, (int)sent.Values.Cast<object>().Single());

			// A scale not defined is sent nothing
			Assert.Empty(client.m_DbServer.ReadScaleLog(8));
		}

		[Fact]
		public void UnknownUserIsRefusedBeforeAnyUsersAreStored()
		{
			Assert.Equal(SlpErrCode.ERR_LoginPassword_Wrong, NewClient().UserLogin("nobody", string.Empty, false));
		}

		[Fact]
		public void WrongPasswordIsRefused()
		{
			ChangeSetup<SlpUsers>(Connect(), SlpSetupType.Users, users =>
			{
				SlpUser clerks = new SlpUser();
				clerks.m_sName = "Clerks";
				clerks.m_aUsers.Add(new SlpUserName("clerk", "secret"));
				users.m_aUserDefs.Add(clerks);
			});

			SlpUserInfo userInfo;
			SlpClient next = NewClient(out userInfo);
			Assert.True(userInfo.m_bNeedsPassword);
			Assert.Contains("clerk", userInfo.m_aUserNames);

			Assert.Equal(SlpErrCode.ERR_LoginPassword_Wrong, next.UserLogin("clerk", "wrong", false));
			Assert.Equal(SlpErrCode.ERR_LoginPassword_Wrong, next.UserLogin("nobody", "secret", false));
			Assert.Equal(0, next.m_nSessionId);

			Assert.Equal(SlpErrCode.ERR_NONE, next.UserLogin("clerk", "secret", false));
			Assert.Equal("clerk", next.m_sUserName);
			Assert.Equal("Clerks", next.m_UserSettings.m_sName);
		}
	}
}
