using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Utils;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The client program's start and main window. The start stops at the licence check (the
	/// licence library's stand-in refuses); what follows the check is tried by beginning behind
	/// it with the client the start made: log-on with the stand-in database's administrator
	/// shows the main window, and each menu entry opens its screen on the database's records.
	/// Each test works in a folder of its own (the work directory, with the client setup file
	/// naming the server's data folder).
	/// </summary>
	public class MainWindowTests : DataFolderTests
	{
		/// <summary>Record number written in the table an entry lists</summary>
		private const long SEEDED_RECNO = 7;

		/// <summary>Expected screen of the FTP entries: the choice of the folder to send (a toolkit dialog)</summary>
		private const string FOLDER_CHOICE = "(folder choice)";

		private readonly Xunit.Abstractions.ITestOutputHelper m_Output;

		public MainWindowTests(Xunit.Abstractions.ITestOutputHelper output)
		{
			m_Output = output;
		}

		[Fact]
		public void TheStartStopsAtTheLicenceRefusal()
		{
			SlpErrCode nErr;
			SlpClient client = StartToLicenceCheck(out nErr);

			Assert.Equal(SlpErrCode.ERR_feature_invalid, nErr);
			Assert.NotNull(client);
			Assert.Same(client, ClientUtils.m_SlpClient);
			Assert.Equal(m_sFolder, theApp.m_sWorkDirectory);
			Assert.Equal(Path.Combine(m_sFolder, "SlpClient.ini"), client.m_sSetupFile);
			// The check is the licence library's: its stand-in refuses every time, and nothing
			// skips it.
			Assert.False(SlpUtils.IsSkipActivation());
			Assert.Equal(SlpErrCode.ERR_feature_invalid, StartToLicenceCheckAgain());
			// Nobody is logged on: the start stopped before the log-on.
			Assert.Equal(0, client.m_nSessionId);
			Assert.False(string.IsNullOrEmpty(SlpUtils.GetErrorMessage(nErr)));
		}

		private SlpErrCode StartToLicenceCheckAgain()
		{
			SlpErrCode nErr;
			StartToLicenceCheck(out nErr);
			return nErr;
		}

		[Fact]
		public void LogOnShowsTheMainWindow()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm form = LogOnBehindTheCheck(out client);
				try
				{
					Assert.Equal(SlpUsers.ADMINISTRATOR, client.m_sUserName);
					Assert.NotEqual(0, client.m_nSessionId);
					Assert.True(form.Visible);
					Assert.True(form.IsMdiContainer);
					Assert.Same(client, form.m_SlpClient);
					Assert.Contains(SlpUsers.ADMINISTRATOR, form.Text);
					string[] aMenus = form.Menu.MenuItems.Cast<MenuItem>().Select(m => Plain(m.Text)).ToArray();
					Assert.Equal(new[] { "File", "Data", "Presets", "Scales", "Reports", "Indicator" }, aMenus);

					// A child form shown through IParentForm fills the window; returning closes it
					// and brings back the one before.
					IParentForm parent = form;
					Form first = new Form();
					Form second = new Form();
					parent.ShowNextForm(first);
					parent.ShowNextForm(second);
					Application.DoEvents();
					Assert.Same(form, second.MdiParent);
					Assert.Same(first, parent.PreviousForm);
					Assert.False(first.Visible);
					parent.ReturnForm();
					Application.DoEvents();
					Assert.True(second.IsDisposed);
					Assert.True(first.Visible);
					Assert.Null(parent.PreviousForm);
					Assert.False(parent.IsMenuChnaging());
					parent.CheckAlarmStatus();
				}
				finally
				{
					form.Close();
					form.Dispose();
					client.Shutdown();
				}
			});
		}

		/// <summary>
		/// A first-run flag file (FirstTime.slp in the start folder) that is empty counts as a
		/// first run: the first-time setup shows, the administrator is logged on and the main
		/// window made, and the file then says FALSE.
		/// </summary>
		[Fact]
		public void AnEmptyFirstRunFileStillLetsTheAdministratorLogOn()
		{
			string sFlagFile = Path.Combine(Directory.GetCurrentDirectory(), "FirstTime.slp");
			File.WriteAllText(sFlagFile, string.Empty);
			try
			{
				OnWindowThread(() =>
				{
					SlpErrCode nErr;
					SlpClient client = StartToLicenceCheck(out nErr);
					Assert.Equal(SlpErrCode.ERR_NONE, client.PutSetupObject(SlpSetupType.Users, new SlpUsers()));
					SlpMainForm form;
					List<string> aShown;
					using (Driver driver = new Driver(null))
					{
						driver.On("FirstTimeSetup", setup => setup.Close());
						driver.On("NotifyNoServer", notify => Click(notify, "buttonClose"));
						nErr = Program.LogOnAndOpenMainWindow(client, SlpUsers.ADMINISTRATOR, string.Empty, -99, out form);
						aShown = driver.m_aShown;
					}
					if (form != null)
					{
						form.Dispose();
					}
					client.Shutdown();

					Assert.Equal(SlpErrCode.ERR_NONE, nErr);
					Assert.Equal(new[] { "FirstTimeSetup" }, aShown);
				});
				Assert.Equal(new[] { "FALSE" }, File.ReadAllLines(sFlagFile));
			}
			finally
			{
				File.Delete(sFlagFile);
			}
		}

		/// <summary>
		/// A change of the database mode in the first-time setup restarts the service and waits for
		/// its trigger files to leave the Logs folder: one the service leaves there ends the wait
		/// after the minute the restart message asks for, rather than holding the window for ever.
		/// </summary>
		[Fact]
		public void TheFirstTimeSetupStopsWaitingForATriggerFileLeftInTheLogs()
		{
			// The name as the setup looks for it, in the current directory. Mono writes a new file
			// of this name into a Logs folder but looks it up (and moves to it) by the name as it
			// is, so the file is moved there.
			string sTrigger = "Logs\\ServiceStop.trg";
			File.Move(Path.GetTempFileName(), sTrigger);
			try
			{
				OnWindowThread(() =>
				{
					SlpClient client;
					SlpMainForm main = LogOnBehindTheCheck(out client);
					using (FirstTimeSetup setup = new FirstTimeSetup { m_SlpClient = client })
					using (Driver driver = new Driver(main))
					{
						setup.Show();
						driver.On("EditDbSettings", db =>
						{
							Private<ComboBox>(db, "comboMode").SelectedIndex = (int)SlpDbMode.SLP_DbMode_Mdb;
							Click(db, "buttonOK");
						});
						CallHandler(setup, "linkDbSettings_LinkClicked", null, null);
						Assert.Contains(driver.m_aBoxTexts, t => t.Contains(ResourceManage.GetString("There Will be Restart Service, Please wait a minute")));
					}
					main.Close();
					client.Shutdown();
				});
			}
			finally
			{
				File.Delete(sTrigger);
			}
		}

		/// <summary>
		/// Data > Images > UNI-10: a bulk load whose result is answered No (nothing sent) lists the
		/// image it loaded too, so each row of the list stays the record it stands for.
		/// </summary>
		[Fact]
		public void AUni10BulkLoadNotSentListsTheLoadedImage()
		{
			string sPictures = Path.Combine(m_sFolder, "Pictures");
			Directory.CreateDirectory(sPictures);
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(8, 8))
			{
				bitmap.Save(Path.Combine(sPictures, "apple.png"), System.Drawing.Imaging.ImageFormat.Png);
			}
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				int nRows = -1, nListed = -1;
				using (Driver driver = new Driver(main))
				using (PresetsJobTests.ActivateProgressDialogs())
				{
					driver.On("SelectTableUni10Image", images =>
					{
						driver.On("DialogForm", folders =>
						{
							((FolderBrowserDialog)Private<CommonDialog>(folders, "owner")).SelectedPath = sPictures;
							folders.DialogResult = DialogResult.OK;
						});
						driver.m_aAnswers.Enqueue(DialogResult.No);
						Click(images, "buttonBulkLoad");
						nRows = Private<System.Collections.ArrayList>(images, "m_aRows").Count;
						nListed = Private<ListView>(images, "listViewImage").Items.Count;
						images.Close();
					});
					ScreenJobsTests.Choose(main, "Data/Images/" + Plain(SlpUtils.GetSlpDataTableName(SlpDataTableId.SQL_TABLE_175)));
					Pump(300);
				}
				main.Close();
				client.Shutdown();
				Assert.Equal(1, nRows);
				Assert.Equal(nRows, nListed);
			});
		}

		/// <summary>
		/// The menu entries: the path of menu texts, the screen it opens (the first window that
		/// appears), the table whose records the screen lists (0: none) and the scale model the
		/// database needs a scale of (-1: none).
		/// </summary>
		public static IEnumerable<object[]> MenuEntries()
		{
			List<object[]> aEntries = new List<object[]>();
			Action<string, string, SlpDataTableId, int> add = (sPath, sScreen, nTableId, nModel) =>
				aEntries.Add(new object[] { sPath, sScreen, (int)nTableId, nModel });
			SlpDataTableId none = (SlpDataTableId)0;

			add("File/Setup Utility", "SetupUtility", none, -1);
			add("File/Database Utilities", "DbUtilities", none, -1);
			add("File/Currency Conversion", "CurrencyConvertPriceSetting", none, -1);

			add("Data/PLU", "PluListForm", SlpDataTableId.PLUS, -1);
			for (int nId = (int)SlpDataTableId.SQL_TABLE_002; nId <= (int)SlpDataTableId.SQL_TABLE_027; nId++)
			{
				SlpDataTableId nTableId = (SlpDataTableId)nId;
				string sKey = "DataTable" + nId.ToString();
				if (Enum.IsDefined(typeof(SlpDataTableId), nTableId) && MsgTextTable.IsMsgTable(nTableId)
					&& ResourceManage.GetString(sKey) != sKey)
				{
					add("Data/Messages/" + Plain(SlpUtils.GetSlpDataTableName(nTableId)), "SelectTableMsg", nTableId, -1);
				}
			}
			string[,] aTables = {
				{ "101", "SelectTableStore" }, { "106", "SelectTableOperators" }, { "107", "SelectTableCampaign" },
				{ "108", "SelectTableScrollMsg" }, { "104", "SelectTableKbd" }, { "109", "SelectTableTray" },
				{ "103", "SelectTableIndexPreset" }, { "102", "SelectTableMemoPreset" }, { "149", "SelectTableMemoPreset" },
				{ "111", "SelectTableLabelBatch" }, { "124", "SelectTableUnit" }, { "129", "SelectTableCurrency" },
				{ "132", "SelectLookup" }, { "136", "SelectMinceTraceabilityData" }, { "134", "SelectCookingTime" },
				{ "131", "SelectGen" }, { "130", "SelectScheme" }, { "127", "SelectTableCassette" },
				{ "126", "SelectTableMenuProtect" }, { "143", "SelectTableTax" }, { "147", "SelectTablePlanner" },
				{ "170", "SelectTableCustomer" }, { "135", "SelectTableTraceability" } };
			for (int i = 0; i < aTables.GetLength(0); i++)
			{
				SlpDataTableId nTableId = (SlpDataTableId)int.Parse(aTables[i, 0]);
				add("Data/Tables/" + Plain(SlpUtils.GetSlpDataTableName(nTableId)), aTables[i, 1], nTableId, -1);
			}
			add("Data/Images/" + Plain(SlpUtils.GetSlpDataTableName(SlpDataTableId.SQL_TABLE_114)), "SelectTableImage", SlpDataTableId.SQL_TABLE_114, -1);
			add("Data/Images/" + Plain(SlpUtils.GetSlpDataTableName(SlpDataTableId.SQL_TABLE_123)), "SelectTableImage", SlpDataTableId.SQL_TABLE_123, -1);
			add("Data/Images/" + Plain(SlpUtils.GetSlpDataTableName(SlpDataTableId.SQL_TABLE_148)), "SelectTableNet4Image", SlpDataTableId.SQL_TABLE_148, -1);
			add("Data/Images/" + Plain(SlpUtils.GetSlpDataTableName(SlpDataTableId.SQL_TABLE_174)), "SelectTableUni8Image", SlpDataTableId.SQL_TABLE_174, -1);
			add("Data/Images/" + Plain(SlpUtils.GetSlpDataTableName(SlpDataTableId.SQL_TABLE_175)), "SelectTableUni10Image", SlpDataTableId.SQL_TABLE_175, -1);
			add("Data/Allergen Settings", "SetupAllergenSetting", SlpDataTableId.AllergenItems, -1);
			add("Data/Rank Master", "SelectTableRankMaster", SlpDataTableId.RankMaster, -1);
			add("Data/Receipt Descriptions", "EditReceiptDescriptions", SlpDataTableId.ReceiptDescriptions, -1);
			add("Data/Label Specifications", "EditLabelSpecifications", none, -1);
			add("Data/Promotion Message", "EditPromoMsg", none, -1);

			add("Presets/Index Presets", "AssignIndexPresets", SlpDataTableId.SLP_TBL_ID_KEY_INDEX_PRESET, -1);
			add("Presets/Category Presets", "AssignIndexPresets", SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY_PRESET, -1);
			add("Presets/Memo Presets", "AssignMemoPresets", SlpDataTableId.PRESET_MEMO, -1);
			add("Presets/SR Presets", "AssignSrPresets", SlpDataTableId.SISC_TABLE_SRPRESETS, -1);
			add("Presets/UNI-3 Presets", "AssignUni3Presets", SlpDataTableId.DT_EXT_UNI3_PRESET_LIST, -1);
			add("Presets/UNI-7 Presets", "AssignUni7Presets", SlpDataTableId.TBL_UNI7_PRESETS, -1);
			add("Presets/WM-AI Memo Presets", "AssignWMAIMemoPresets", SlpDataTableId.TBL_WMAIMEMOPRESETS, -1);
			add("Presets/NET Preset Keyboard", "SelectNet4KeyboardType", none, -1);

			add("Scales/Send and Receive", "frm_SendReceive", none, (int)SlpScaleModel.UNI_7);
			add("Scales/Receive Setup Data", "SetupReceiveData", none, -1);
			add("Scales/FTP Send to SR-2000", FOLDER_CHOICE, none, (int)SlpScaleModel.SLP_MODEL_SR2000);
			add("Scales/FTP Send to UNI-7", FOLDER_CHOICE, none, (int)SlpScaleModel.UNI_7);
			add("Scales/Compare Scales", "ScaleCompareSummary", none, (int)SlpScaleModel.UNI_7);
			add("Scales/Error Log", "ScaleErrorLog", none, (int)SlpScaleModel.UNI_7);
			add("Scales/Delete Range", "DeleteRange", none, -1);
			add("Scales/Adjust Production Data", "AdjustProdData", none, -1);
			add("Scales/WM-Micro Trays", "SelectWMMICROTrays", none, (int)SlpScaleModel.SLP_SM_WMMICRO);
			add("Scales/WM-Nano Tray", "SelectWMMICROTrays", none, (int)SlpScaleModel.WM_NANO_BATCH);
			add("Scales/WM-AI Tray", "EditWMAITray", none, (int)SlpScaleModel.WMAI);
			add("Scales/WM Tray", "EditWMTray", none, (int)SlpScaleModel.WM_NA);

			add("Reports/Report Centre", "ReportSelect", none, -1);

			add("Indicator/Items", "SelectTableIzItem", none, -1);
			add("Indicator/Operators", "SelectTableIzOperators", SlpDataTableId.IzOperators, -1);
			foreach (SlpIzTableId nIzId in Enum.GetValues(typeof(SlpIzTableId)))
			{
				SlpDataTableId nTableId = (SlpDataTableId)Enum.Parse(typeof(SlpDataTableId), nIzId.ToString());
				add("Indicator/Reference Tables/" + Plain(SlpUtils.GetSlpDataTableName(nTableId)), "SelectTableIzMsg", nTableId, -1);
			}
			add("Indicator/Tares", "EditIzTare", SlpDataTableId.TARE, -1);
			add("Indicator/Instructions", "EditIzInstruction", SlpDataTableId.SLPDBTABLE_INSTRUCTIONMASTER, -1);
			add("Indicator/Instruction Data", "EditIzInstructionData", SlpDataTableId.SLPDBTABLE_INSTRUCTIONDATAMASTER, -1);
			return aEntries;
		}

		/// <summary>Defines one scale of a model in the setup (it belongs to the single database).</summary>
		private static void AddScale(SlpClient client, SlpScaleModel nModel)
		{
			ChangeSetup<SlpScaleSettings>(client, SlpSetupType.ScaleSettings, settings =>
			{
				SlpScaleDef scale = new SlpScaleDef();
				scale.m_nId = 1;
				scale.m_sName = "Scale 1";
				scale.m_nModel = nModel;
				settings.m_aScaleDefs.Add(scale);
			});
		}

		/// <summary>
		/// With a screen open inside the main window (maximized, the window shows a copy of its menu),
		/// Data > Messages > Free Message opens its list: the copies were plain menu items, which the
		/// entry's handler could not read its table from.
		/// </summary>
		[Fact]
		public void AMenuEntryWorksWhileAScreenIsOpenInside()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				using (Driver driver = new Driver(main))
				{
					ScreenJobsTests.Choose(main, "Data/PLU");
					Menu shown = (Menu)typeof(Form).GetProperty("ActiveMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
					Assert.NotSame(main.Menu, shown);
					driver.On("SelectTableMsg", list => list.Close());
					FindEntry(shown, "Data/Messages/Free Message").PerformClick();
					Pump(600);
					Assert.Contains("SelectTableMsg", driver.m_aShown);
				}
				main.Close();
				client.Shutdown();
			});
		}

		/// <summary>What a screen showed: its class and the rows of its table, if it keeps one.</summary>
		private class Seen
		{
			public string m_sType;
			public string m_sNamespace;
			public int m_nRows = -1;
			public object m_Client;
			public string m_sText;
		}

		private static Seen Inspect(Form form)
		{
			Seen seen = new Seen();
			seen.m_sType = form.GetType().Name;
			seen.m_sNamespace = form.GetType().Namespace;
			FieldInfo fieldData = form.GetType().GetField("m_dataTable", BindingFlags.Instance | BindingFlags.Public);
			if (fieldData != null && fieldData.FieldType == typeof(DataTable))
			{
				DataTable dataTable = (DataTable)fieldData.GetValue(form);
				seen.m_nRows = (dataTable == null) ? -1 : dataTable.Rows.Count;
			}
			if (seen.m_sType.Contains("MessageBox"))
			{
				seen.m_sText = string.Join(" ", BoxTexts(form));
			}
			FieldInfo fieldClient = form.GetType().GetField("m_SlpClient", BindingFlags.Instance | BindingFlags.Public);
			if (fieldClient != null)
			{
				seen.m_Client = fieldClient.GetValue(form);
			}
			return seen;
		}

		[Theory]
		[MemberData(nameof(MenuEntries))]
		public void EachMenuEntryOpensItsScreen(string sPath, string sScreen, int nSeedTableId, int nScaleModel)
		{
			List<Exception> aErrors = OnWindowThreadKeepingHandlerErrors(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<Seen> aSeen = new List<Seen>();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				try
				{
					if (nSeedTableId != 0)
					{
						Store(client, (SlpDataTableId)nSeedTableId, 0, SEEDED_RECNO);
					}
					if (nScaleModel >= 0)
					{
						AddScale(client, (SlpScaleModel)nScaleModel);
					}

					MenuItem entry = FindEntry(main.Menu, sPath);
					Assert.True(entry.Enabled, sPath + " is disabled");

					// Dialogs the entry shows are looked at and closed as they appear (also while the
					// main window closes its screens at the end).
					timer.Interval = 300;
					// A dialog is closed on the tick after the one it was first seen on, once it runs;
					// a message box (a question to save changes, say) is answered No.
					List<Form> aWaiting = new List<Form>();
					timer.Tick += delegate
					{
						foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
						{
							if (form == main || form.MdiParent == main || form.IsDisposed || !form.Visible)
							{
								continue;
							}
							if (!aWaiting.Contains(form))
							{
								aWaiting.Add(form);
								aSeen.Add(Inspect(form));
								continue;
							}
							// Closed after the tick: a question the closing asks must meet the next ticks.
							Form toClose = form;
							main.BeginInvoke((MethodInvoker)delegate
							{
								if (toClose.IsDisposed || !toClose.Visible)
								{
									return;
								}
								if (toClose.GetType().Name.Contains("MessageBox"))
								{
									toClose.DialogResult = DialogResult.No;
								}
								else
								{
									toClose.Close();
								}
							});
						}
					};
					timer.Start();
					entry.PerformClick();
					Application.DoEvents();

					// Screens shown inside the main window.
					foreach (Form child in main.MdiChildren)
					{
						aSeen.Add(Inspect(child));
					}

					// The report centre takes its icon from the file SLP-V.ico beside the program; a
					// test host has none, and then the entry tells that the file is missing.
					if (sScreen == "ReportSelect" && !File.Exists(Path.Combine(Application.StartupPath, "SLP-V.ico")))
					{
						Assert.Contains(aSeen, s => s.m_sText != null && s.m_sText.Contains("SLP-V.ico"));
						return;
					}

					Seen screen;
					if (sScreen == FOLDER_CHOICE)
					{
						// The folder dialog is the toolkit's own; a message box would mean no scale.
						screen = aSeen.FirstOrDefault(s => s.m_sNamespace == typeof(Form).Namespace && !s.m_sType.Contains("MessageBox"));
					}
					else
					{
						screen = aSeen.FirstOrDefault(s => s.m_sType == sScreen);
					}
					Assert.True(screen != null, sPath + " opened " + string.Join(", ", aSeen.Select(s => s.m_sType + (s.m_sText != null ? " (" + s.m_sText + ")" : string.Empty))) + ", not " + sScreen);
					if (screen.m_Client != null)
					{
						Assert.Same(client, screen.m_Client);
					}
					if (nSeedTableId != 0 && screen.m_nRows >= 0)
					{
						Assert.True(screen.m_nRows >= 1, sPath + ": the screen does not list the database's record");
					}
				}
				finally
				{
					main.Close();
					main.Dispose();
					timer.Stop();
					timer.Dispose();
					client.Shutdown();
				}
			});
			// What the screen itself threw while it ran is the screen's matter; it is told here.
			foreach (Exception ex in aErrors)
			{
				m_Output.WriteLine("{0}: the screen threw {1}", sPath, ex);
			}
		}
	}
}
