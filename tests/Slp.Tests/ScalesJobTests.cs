using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The Scales menu's jobs as a user does them from the main window (behind the licence
	/// check), on scales set up with their addresses in the setup utility: PLUs sent to two
	/// scales, which keep them, compared, synced, received and deleted; files sent by FTP to the
	/// FTP stand-in at a scale's address, and a failed send in the error log; trays sent to their
	/// scale; the setup a scale was sent received back. Dialogs are driven from a timer.
	/// </summary>
	public class ScalesJobTests : DataFolderTests
	{
		/// <summary>
		/// Adds scales 1 "Deli Counter" and 2 "Bakery" of the models given, at the addresses given, in
		/// the setup utility's scale setup.
		/// </summary>
		private static void AddScales(SlpMainForm main, Driver driver, SlpScaleModel[] aModels, params string[] aAddresses)
		{
			driver.On("SetupUtility", setup =>
			{
				driver.On("SelectScaleSetup", scales =>
				{
					for (int i = 0; i < aAddresses.Length; i++)
					{
						Private<NumTextBox>(scales, "numTextId").NumValue = i + 1;
						Private<TextBox>(scales, "textName").Text = new[] { "Deli Counter", "Bakery", "Butcher" }[i];
						ComboBox model = Private<ComboBox>(scales, "comboModel");
						model.SelectedIndex = model.Items.IndexOf(SlpUtils.GetScaleModelName(aModels[i]));
						Private<TextBox>(scales, "textHostName").Text = aAddresses[i];
						Click(scales, "buttonAdd");
					}
					scales.Close();
				});
				ScreenJobsTests.OpenSetupItem(setup, SetupUtilMenu.Scales);
				setup.Close();
			});
			ScreenJobsTests.Choose(main, "File/Setup Utility");
		}

		/// <summary>The PLUs a stand-in scale holds (its data folder's PLU table), by number.</summary>
		private DataRow[] Held(int nScaleId)
		{
			string sFile = Path.Combine(DataFolder, "Scales", "Scale" + nScaleId.ToString(), "Tables", "T1.xml");
			if (!File.Exists(sFile))
			{
				return new DataRow[0];
			}
			DataSet set = new DataSet();
			set.ReadXml(sFile, XmlReadMode.ReadSchema);
			return set.Tables[0].Rows.Cast<DataRow>().OrderBy(r => Convert.ToInt64(r[0])).ToArray();
		}

		/// <summary>Chooses scales in the main window's chooser (SelectScales): those at the positions given.</summary>
		private static void ChooseScales(Driver driver, params int[] aPositions)
		{
			driver.On("SelectScales", choose =>
			{
				ListBox list = Private<ListBox>(choose, "listScale");
				list.ClearSelected();
				foreach (int i in aPositions)
				{
					list.SetSelected(i, true);
				}
				Click(choose, "buttonSelect");
			});
		}

		/// <summary>Sends or receives the PLUs in Send and Receive; the label the progress window ends with.</summary>
		private static string SendOrReceivePlus(SlpMainForm main, Driver driver, string sButton, params int[] aScalePositions)
		{
			string sEnd = null;
			ChooseScales(driver, aScalePositions);
			driver.On("frm_SendReceive", send =>
			{
				Private<RadioButton>(send, "rbtnSelect").Checked = true;
				Click(send, "btnClear");
				Private<ArrayList>(send, "ctrlList").Cast<CheckBox>().Single(c => (SlpDataTableId)c.Tag == SlpDataTableId.PLU).Checked = true;
				driver.On("ScaleCommsProgress", progress =>
				{
					Pump(2500);
					sEnd = Private<Label>(progress, "labelStatus").Text;
					progress.Close();
				});
				Click(send, sButton);
				Pump(300);
				send.Close();
			});
			ScreenJobsTests.Choose(main, "Scales/Send and Receive");
			Pump(3500);
			return sEnd;
		}

		/// <summary>
		/// Two UNI-30 scales (a model the chooser lists) get PLUs 101 and 102 through Send and
		/// Receive and hold them, and the window ends saying so; after PLU 102 changes, Compare
		/// Scales finds it different on both, Sync All sends it; PLU 101, gone from the database, is
		/// received back from one scale; Delete Range deletes 101-102 on both.
		/// </summary>
		[Fact]
		public void ScalesHoldWhatTheyAreSentAndCompareSyncReceiveAndDeleteIt()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.PLU, 0, 101, 102);
				string sSent, sReceived, sSynced;
				string[] aCompared = null;
				long[] aAfterSend, aReceived;
				using (Driver driver = new Driver(main))
				{
					AddScales(main, driver, new[] { SlpScaleModel.UNI30, SlpScaleModel.UNI30 }, "127.0.0.1", "127.0.0.2");
					sSent = SendOrReceivePlus(main, driver, "btnSend", 0, 1);
					aAfterSend = Held(2).Select(r => Convert.ToInt64(r[0])).ToArray();

					SlpDbTable table;
					DataTable rows = Rows(client, SlpDataTableId.PLU, out table);
					rows.Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r[0]) == 102)["UnitPrice"] = 275;
					Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
					ChooseScales(driver, 0, 1);
					driver.On("ScaleCompareSummary", compare =>
					{
						aCompared = Private<ListView>(compare, "listView1").Items.Cast<ListViewItem>()
							.Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
						driver.On("ScaleCommsProgress", progress => progress.Close());
						Click(compare, "buttonSyncAll");
						Pump(300);
						compare.Close();
					});
					ScreenJobsTests.Choose(main, "Scales/Compare Scales");
					Pump(800);
					sSynced = Convert.ToString(Held(1).Last()["UnitPrice"]);

					Assert.Equal(SlpErrCode.ERR_NONE, table.Delete(101));
					sReceived = SendOrReceivePlus(main, driver, "btnReceive", 1);
					aReceived = Rows(client, SlpDataTableId.PLU).Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[0])).OrderBy(n => n).ToArray();

					ScreenJobsTests.DeleteRange(main, driver, SlpDataTableId.PLU, 101, 102);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new long[] { 101, 102 }, aAfterSend);
				Assert.Equal(SlpUtils.GetScaleStatus(SlpScaleCmdStatus.COMPLETED_OK), sSent);
				Assert.DoesNotContain("could not", sSent);
				Assert.Equal(new[] { "Deli Counter,127.0.0.1,0,0,1", "Bakery,127.0.0.2,0,0,1" }, aCompared);
				Assert.Equal("275", sSynced);
				Assert.Equal(new long[] { 101, 102 }, aReceived);
				Assert.DoesNotContain("could not", sReceived);
				Assert.Empty(Held(1));
				Assert.Empty(Held(2));
			});
		}

		/// <summary>
		/// FTP Send to UNI-7 sends the files of the folder chosen to the FTP server at the address
		/// and port the UNI-7 scale was given in the scale setup (the FTP stand-in), into its uni7
		/// folder; FTP Send to SR-2000, whose scale's FTP server is not running, tells the error
		/// once, and the Error Log, naming each scale with its address, lists it among that
		/// scale's communication errors.
		/// </summary>
		[Fact]
		public void FtpSendReachesTheScalesFtpServerAndAFailureIsInTheErrorLog()
		{
			string sRoot = Path.Combine(m_sFolder, "FtpScale");
			Directory.CreateDirectory(sRoot);
			File.WriteAllText(Path.Combine(m_sFolder, "firmware.bin"), "UNI-7 firmware");
			Process ftp = AldeLorTests.StartStandIn(sRoot, 2721, "--scale");
			try
			{
				OnWindowThread(() =>
				{
					SlpClient client;
					SlpMainForm main = LogOnBehindTheCheck(out client);
					List<string> aStatus = new List<string>();
					List<string> aErrors = new List<string>();
					List<string> aBoxes;
					string[] aNames = null;
					using (Driver driver = new Driver(main))
					{
						AddScales(main, driver, new[] { SlpScaleModel.UNI7, SlpScaleModel.SLP_MODEL_SR2000 }, "127.0.0.1:2721", "127.0.0.1:2729");
						foreach (string sEntry in new[] { "Scales/FTP Send to UNI-7", "Scales/FTP Send to SR-2000" })
						{
							driver.On("DialogForm", folder => folder.DialogResult = DialogResult.OK);
							driver.On("FtpCommsProgress", progress =>
							{
								Pump(2500);
								aStatus.Add(Private<ListView>(progress, "listView1").Items[0].SubItems[1].Text);
								progress.Close();
							});
							ScreenJobsTests.Choose(main, sEntry);
							Pump(4000);
						}
						driver.On("ScaleErrorLog", log =>
						{
							TreeView tree = Private<TreeView>(log, "treeViewScales");
							aNames = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
							tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => ((SlpScaleSts)n.Tag).m_nId == 2);
							aErrors.AddRange(Private<ListView>(log, "listCommsErrors").Items.Cast<ListViewItem>()
								.Select(i => string.Join(",", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(t => t.Text))));
							log.Close();
						});
						ScreenJobsTests.Choose(main, "Scales/Error Log");
						Pump(800);
						aBoxes = driver.m_aBoxTexts;
					}
					main.Close();
					client.Shutdown();

					Assert.Equal(new[] { ResourceManage.GetString("Transfer Complete"), ResourceManage.GetString("Error") }, aStatus);
					Assert.Equal("UNI-7 firmware", File.ReadAllText(Path.Combine(sRoot, "uni7", "firmware.bin")));
					Assert.Contains("Bakery", Assert.Single(aBoxes, t => t.Contains(SlpUtils.GetErrorMessage(SlpErrCode.ERR_SCALE_FTPTRANS_IIS_OFFLINE))));
					Assert.Equal(new[] { "Deli Counter (127.0.0.1:2721)", "Bakery (127.0.0.1:2729)" }, aNames);
					Assert.Single(aErrors);
					Assert.StartsWith("57,", aErrors[0]);
					Assert.Contains(",1," + ResourceManage.GetString("FileTransfer") + ",", aErrors[0]);
				});
			}
			finally
			{
				ftp.Kill();
			}
		}

		/// <summary>
		/// On a site of two UNI-7 scales and an SR-2000 (models the chooser once left out), Send and
		/// Receive sends PLUs 101 and 102 to both UNI-7 scales, which hold them; FTP Send to UNI-7
		/// offers both and sends the folder's files to each one's FTP stand-in; Compare lists both.
		/// </summary>
		[Fact]
		public void TwoUni7ScalesAreSentPlusAndFtpFilesAndCompared()
		{
			File.WriteAllText(Path.Combine(m_sFolder, "firmware.bin"), "UNI-7 firmware");
			string[] aRoots = { Path.Combine(m_sFolder, "Uni7A"), Path.Combine(m_sFolder, "Uni7B") };
			Process[] aFtp = aRoots.Select((r, i) => AldeLorTests.StartStandIn(Directory.CreateDirectory(r).FullName, 2731 + i, "--scale")).ToArray();
			try
			{
				OnWindowThread(() =>
				{
					SlpClient client;
					SlpMainForm main = LogOnBehindTheCheck(out client);
					Store(client, SlpDataTableId.PLU, 0, 101, 102);
					string[] aCompared = null;
					using (Driver driver = new Driver(main))
					{
						AddScales(main, driver, new[] { SlpScaleModel.UNI7, SlpScaleModel.UNI7, SlpScaleModel.SLP_MODEL_SR2000 }, "127.0.0.1:2731", "127.0.0.1:2732", "");
						SendOrReceivePlus(main, driver, "btnSend", 0, 1);
						ChooseScales(driver, 0, 1);
						driver.On("DialogForm", folder => folder.DialogResult = DialogResult.OK);
						driver.On("FtpCommsProgress", progress =>
						{
							Pump(2500);
							progress.Close();
						});
						ScreenJobsTests.Choose(main, "Scales/FTP Send to UNI-7");
						Pump(4000);
						ChooseScales(driver, 0, 1);
						driver.On("ScaleCompareSummary", compare =>
						{
							aCompared = Private<ListView>(compare, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
							compare.Close();
						});
						ScreenJobsTests.Choose(main, "Scales/Compare Scales");
						Pump(800);
					}
					main.Close();
					client.Shutdown();

					Assert.All(new[] { 1, 2 }, n => Assert.Equal(new long[] { 101, 102 }, Held(n).Select(r => Convert.ToInt64(r[0]))));
					Assert.All(aRoots, r => Assert.Equal("UNI-7 firmware", File.ReadAllText(Path.Combine(r, "uni7", "firmware.bin"))));
					Assert.Equal(new[] { "Deli Counter", "Bakery" }, aCompared);
				});
			}
			finally
			{
				Array.ForEach(aFtp, p => p.Kill());
			}
		}

		/// <summary>
		/// FTP Send to UNI-7 on two UNI-7 scales ends quietly when its chooser is cancelled; FTP
		/// Send to SR-2000, of which there is none, tells that no scale of the model is assigned.
		/// </summary>
		[Fact]
		public void CancellingTheFtpChooserEndsQuietly()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string> aBoxes;
				using (Driver driver = new Driver(main))
				{
					AddScales(main, driver, new[] { SlpScaleModel.UNI7, SlpScaleModel.UNI7 }, "127.0.0.1", "127.0.0.2");
					driver.On("SelectScales", choose => Click(choose, "buttonCancel"));
					ScreenJobsTests.Choose(main, "Scales/FTP Send to UNI-7");
					ScreenJobsTests.Choose(main, "Scales/FTP Send to SR-2000");
					Pump(300);
					aBoxes = driver.m_aBoxTexts;
				}
				main.Close();
				client.Shutdown();

				Assert.Contains(ResourceManage.GetString("No scale of this model is assigned to the database."), Assert.Single(aBoxes));
			});
		}

		/// <summary>
		/// The Error Log names a scale with an address by its name and address, and a WM-AI scale,
		/// which has none, by its name alone.
		/// </summary>
		[Fact]
		public void ErrorLogNamesAScaleWithoutAnAddressByItsNameAlone()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				string[] aNames = null;
				using (Driver driver = new Driver(main))
				{
					AddScales(main, driver, new[] { SlpScaleModel.UNI7, SlpScaleModel.WMAI }, "127.0.0.1", "");
					driver.On("ScaleErrorLog", log =>
					{
						aNames = Private<TreeView>(log, "treeViewScales").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
						log.Close();
					});
					ScreenJobsTests.Choose(main, "Scales/Error Log");
					Pump(800);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "Deli Counter (127.0.0.1)", "Bakery" }, aNames);
			});
		}

		/// <summary>
		/// Scales > WM-Nano Tray opens the tray list of the WM-Nano scale (empty: the click added
		/// nothing), a tray added there is stored and sent to that scale; a tray added in WM-AI
		/// Tray is stored and sent to the WM-AI scale, one added in WM Tray to the WM scale.
		/// </summary>
		[Fact]
		public void WmTraysSavedAreSentToTheirScale()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				int nListedFirst = -1;
				using (Driver driver = new Driver(main))
				{
					AddScales(main, driver, new[] { SlpScaleModel.WM_NANO_BATCH, SlpScaleModel.WMAI, SlpScaleModel.WM_NA }, "", "", "");
					Action<Form> saveTray = editor =>
					{
						Private<TextBox>(editor, "textName").Text = "Tray A";
						Click(editor, "buttonOk");
					};
					driver.On("SelectWMMICROTrays", list =>
					{
						SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
						nListedFirst = control.listItem.Items.Count;
						driver.On("EditWMMICROTray", saveTray);
						control.buttonAdd.PerformClick();
						Pump(300);
						list.Close();
					});
					ScreenJobsTests.Choose(main, "Scales/WM-Nano Tray");
					driver.On("EditWMAITray", saveTray);
					ScreenJobsTests.Choose(main, "Scales/WM-AI Tray");
					driver.On("EditWMTray", saveTray);
					ScreenJobsTests.Choose(main, "Scales/WM Tray");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(0, nListedFirst);
				Assert.Single(Rows(client, SlpDataTableId.TABLE_WM_MICRO_TRAY).Rows);
				Assert.Contains(client.m_DbServer.ReadScaleLog(1), l => l.Contains("SEND\ttable 446 records 1-1") && l.Contains("1 record(s)"));
				Assert.Single(Rows(client, SlpDataTableId.WM_AI_TRAY_TABLEID).Rows);
				Assert.Contains(client.m_DbServer.ReadScaleLog(2), l => l.Contains("SEND\ttable 448 records 1-1") && l.Contains("1 record(s)"));
				Assert.Equal("Tray A", Rows(client, SlpDataTableId.ST6K_CONFIG_WMN_TRAY_TABLE).Rows.Cast<DataRow>().Single()[4]);
				Assert.Contains(client.m_DbServer.ReadScaleLog(3), l => l.Contains("SEND\ttable 442 records 1-1") && l.Contains("1 record(s)"));
			});
		}

		/// <summary>
		/// A WM-Nano tray transferred to the other WM-Nano scale and then deleted in the same list
		/// is gone from the first scale and kept by the second: the list still held the rows of the
		/// table read before the transfer, so the delete threw.
		/// </summary>
		[Fact]
		public void WmNanoTrayDeletedAfterATransferStaysOnTheOtherScale()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				using (Driver driver = new Driver(main))
				{
					AddScales(main, driver, new[] { SlpScaleModel.WM_NANO_BATCH, SlpScaleModel.WM_NANO_BATCH }, "", "");
					ChooseScales(driver, 0);
					driver.On("SelectWMMICROTrays", list =>
					{
						SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
						driver.On("EditWMMICROTray", editor =>
						{
							Private<TextBox>(editor, "textName").Text = "Tray A";
							Click(editor, "buttonOk");
						});
						control.buttonAdd.PerformClick();
						Pump(300);
						driver.On("SelectWMNANOTrayTransfer", transfer =>
						{
							Click(transfer, "buttonSelectAll");
							Press(transfer, ButtonEx.ButtonTypes.OK);
						});
						Click(list, "buttonTransfer");
						Pump(300);
						control.SelectItem(0);
						control.buttonDelete.PerformClick();
						Pump(300);
						list.Close();
					});
					ScreenJobsTests.Choose(main, "Scales/WM-Nano Tray");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { 2 }, Rows(client, SlpDataTableId.TABLE_WM_MICRO_TRAY).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[1])));
			});
		}

		/// <summary>
		/// Receive Setup Data offers the setup data (all parameters), as its first-commit screen
		/// does, and brings back the setup the scale was sent when the scale setup was saved.
		/// </summary>
		[Fact]
		public void ReceiveSetupDataBringsBackTheSetupTheScaleWasSent()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ArrayList aOffered = null;
				string[] aRow = null;
				using (Driver driver = new Driver(main))
				{
					AddScales(main, driver, new[] { SlpScaleModel.UNI7 }, "127.0.0.1");
					driver.On("SetupReceiveData", receive =>
					{
						aOffered = new ArrayList(Private<SelectSlpTableCtrl>(receive, "selectSlpTableCtrl1").m_AvailableTableList);
						driver.On("ScaleCommsProgress", progress =>
						{
							Pump(2500);
							aRow = Private<ListView>(progress, "listStatus").Items.Cast<ListViewItem>().Single()
								.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(t => t.Text).ToArray();
							progress.Close();
						});
						Click(receive, "buttonOK");
					});
					ScreenJobsTests.Choose(main, "Scales/Receive Setup Data");
					Pump(3500);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new ArrayList { SlpDataTableId.SETUP_DATA_ALLPARAM }, aOffered);
				int nSent = Directory.GetFiles(Path.Combine(DataFolder, "Scales", "Scale1", "Setup")).Length;
				Assert.True(nSent > 0);
				Assert.Equal(nSent.ToString(), aRow[3]);
			});
		}
	}
}
