using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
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
	/// The main window's data jobs (behind the licence check): a PLU text file is imported and
	/// exported from the Data menu, File > Currency Conversion divides the PLU prices by the
	/// rate, and File > Select Database switches between department databases with PLUs of
	/// their own; and the text import's faults: add-only, the table's defaults, the bad lines;
	/// the refused line, the host import's bad lines, the XML import, the fresh site's table and
	/// the PLU layouts' list, the restore and the rounding methods of the conversion.
	/// </summary>
	public class ImportJobTests : DataFolderTests
	{
		/// <summary>A PLU file: two good lines, a bad key and a bad price.</summary>
		private const string PLU_FILE = "Plu_No\tDESC_LINE1\tUnitPrice\r\n101\tApple Pie\t350\r\n102\tRye Bread\t275\r\n1O3\tOat Cake\t100\r\n104\tSeed Loaf\t12.5x\r\n";

		private string InFolder(string sName)
		{
			return Path.Combine(m_sFolder, sName);
		}

		/// <summary>Takes the file a file dialog opens on.</summary>
		private static void AcceptFile(Form dlg)
		{
			All(dlg).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
		}

		/// <summary>The unit price of each stored PLU.</summary>
		private static string Prices(SlpClient client)
		{
			return string.Join(" ", Rows(client, SlpDataTableId.PLU).Rows.Cast<DataRow>()
				.OrderBy(r => Convert.ToInt64(r["Plu_No"])).Select(r => r["Plu_No"] + "=" + r["UnitPrice"]));
		}

		[Fact]
		public void TextImportAndExportFromTheDataMenu()
		{
			File.WriteAllText(InFolder("plu.txt"), PLU_FILE);
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpSetupImport>(client, SlpSetupType.Import, s =>
				{
					s.m_sFilePath = InFolder("plu.txt");
					s.m_nImportData = (int)SlpDataTableId.PLU;
				});
				ChangeSetup<SlpSetupExport>(client, SlpSetupType.Export, s =>
				{
					s.m_sFilePath = InFolder("out.txt");
					s.m_nExportData = (int)SlpDataTableId.PLU;
				});
				using (Driver driver = new Driver(main))
				{
					driver.On("DialogForm", AcceptFile);
					driver.On("SetupTextImport", dlg =>
					{
						Private<RadioButtonEx>(dlg, "radioUpdate").Checked = true;
						dlg.AcceptButton.PerformClick();
					});
					ScreenJobsTests.Choose(main, "Data/Text Import");
					Pump(1500);
					Assert.Contains(driver.m_aBoxTexts, t => t.Contains("1O3") && t.Contains("104"));

					driver.On("DialogForm", AcceptFile);
					driver.On("SetupTextExport", dlg => dlg.AcceptButton.PerformClick());
					ScreenJobsTests.Choose(main, "Data/Text Export");
					Pump(1500);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal("101=350 102=275", Prices(client));
				string[] aLines = File.ReadAllLines(InFolder("out.txt"));
				Assert.Contains("Plu_No", aLines[0]);
				Assert.Contains(aLines, l => l.StartsWith("101\t") && l.Contains("Apple Pie") && l.Contains("350"));
			});
		}

		/// <summary>Imports a PLU text as the text import's dialog leaves its settings.</summary>
		private static SlpErrCode Import(SlpClient client, string sFile, string sText, DataOpType nOp, out TextImport import)
		{
			File.WriteAllText(sFile, sText);
			SlpSetupImport settings = new SlpSetupImport();
			settings.m_sFilePath = sFile;
			settings.m_nImportData = (int)SlpDataTableId.PLU;
			settings.m_TextImportOpType = nOp;
			import = new TextImport(client, settings);
			int nRequestId;
			ArrayList aScales, aCmds;
			return import.DoImport(out nRequestId, null, true, out aScales, out aCmds);
		}

		[Fact]
		public void AddOnlyLeavesStoredRecords()
		{
			SlpClient client = Connect();
			TextImport import;
			Import(client, InFolder("a.txt"), PLU_FILE, DataOpType.DataOpType_update, out import);
			Assert.Equal(SlpErrCode.ERR_NONE, Import(client, InFolder("b.txt"), "Plu_No\tUnitPrice\r\n101\t999\r\n105\t120\r\n", DataOpType.DataOpType_add, out import));
			Assert.Equal("101=350 102=275 105=120", Prices(client));
		}

		[Fact]
		public void NewRecordsGetTheTableDefaults()
		{
			SlpClient client = Connect();
			TextImport import;
			Import(client, InFolder("a.txt"), PLU_FILE, DataOpType.DataOpType_update, out import);
			DataRow row = Rows(client, SlpDataTableId.PLU).Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["Plu_No"]) == 101);
			Assert.Equal(0, Convert.ToInt32(row["CtrlFlag"]));
			Assert.Equal(0, Convert.ToInt32(row[2]));
		}

		[Fact]
		public void BadLinesAreHandedToTheCaller()
		{
			SlpClient client = Connect();
			TextImport import;
			Assert.NotEqual(SlpErrCode.ERR_NONE, Import(client, InFolder("a.txt"), PLU_FILE, DataOpType.DataOpType_update, out import));
			Assert.Contains("1O3", import.m_sErrorMsg);
			Assert.Contains("104", import.m_sErrorMsg);
			Assert.Equal("101=350 102=275", Prices(client));
		}

		/// <summary>File > Currency Conversion, after the backup it asks for.</summary>
		private static void ConvertPrices(SlpMainForm main, Driver driver)
		{
			driver.On("CurrencyConvertPriceSetting", dlg =>
			{
				driver.On("DbUtilities", db => Click(db, "buttonBackupDB"));
				Click(dlg, "BtnOK");
				Click(dlg, "BtnNext");
				dlg.Close();
			});
			ScreenJobsTests.Choose(main, "File/Currency Conversion");
			Pump(1500);
		}

		[Fact]
		public void CurrencyConversionDividesThePricesByTheRate()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, g =>
				{
					g.m_sChangeLater = "2.5";
					g.m_nDigitNumber = 2;
				});
				SlpDbTable table;
				DataTable rows = Rows(client, SlpDataTableId.PLU, out table);
				foreach (int[] aPlu in new[] { new[] { 101, 350 }, new[] { 102, 275 } })
				{
					DataRow row = rows.NewRow();
					table.SetDefaults(row, aPlu[0]);
					row["UnitPrice"] = aPlu[1];
					rows.Rows.Add(row);
				}
				Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
				using (Driver driver = new Driver(main))
				{
					ConvertPrices(main, driver);
					Assert.Equal(2, driver.m_aBoxTexts.Count);
				}
				main.Close();
				client.Shutdown();
				Assert.Equal("101=140 102=110", Prices(client));
			});
		}

		/// <summary>
		/// File > Currency Conversion carries a rounded-up 9 into the digits before it: 7.90 and
		/// 7.99 at 4.0 become 2.00 (not 1.10), 7.99 at 0.8 becomes 10.00 (not 9.10).
		/// </summary>
		[Fact]
		public void ConversionCarriesARoundedUpNine()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string> aPrices = new List<string>();
				foreach (string sRate in new[] { "4.0", "0.8" })
				{
					ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, g =>
					{
						g.m_sChangeLater = sRate;
						g.m_nDigitNumber = 2;
					});
					TextImport import;
					Import(client, InFolder("p.txt"), "Plu_No\tUnitPrice\r\n101\t790\r\n102\t799\r\n", DataOpType.DataOpType_update, out import);
					using (Driver driver = new Driver(main))
					{
						ConvertPrices(main, driver);
					}
					aPrices.Add(Prices(client));
				}
				main.Close();
				client.Shutdown();
				Assert.Equal(new[] { "101=200 102=200", "101=990 102=1000" }, aPrices);
			});
		}

		/// <summary>Chooses a department database in File > Select Database.</summary>
		private static void SelectDb(SlpMainForm main, Driver driver, int nIdx)
		{
			driver.On("SelectDepartmentDb", dlg =>
			{
				Private<ListViewEx>(dlg, "listDbs").Items[nIdx].Selected = true;
				Click(dlg, "buttonOK");
			});
			ScreenJobsTests.Choose(main, "File/Select Database");
			Pump(600);
		}

		[Fact]
		public void EachDepartmentDatabaseHasItsOwnPlus()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpDbSettings>(client, SlpSetupType.DbSettings, s =>
				{
					s.m_nMode = SlpDbMode.SLP_DbMode_Department;
					SlpDbDef def = new SlpDbDef();
					def.m_nId = 2;
					def.m_sName = "Fish Counter";
					s.m_aDbDefs.Add(def);
				});
				Store(client, SlpDataTableId.PLU, 0, 101);
				using (Driver driver = new Driver(main))
				{
					SelectDb(main, driver, 1);
					Assert.Equal("Fish Counter", client.GetDBName);
					Assert.Equal(string.Empty, Prices(client));
					Store(client, SlpDataTableId.PLU, 0, 201, 202);
					Assert.True(File.Exists(Path.Combine(DataFolder, "Db2", "Tables", "T" + (int)SlpDataTableId.PLU + ".xml")));

					SelectDb(main, driver, 0);
					Assert.Equal("101=0", Prices(client));
				}
				main.Close();
				client.Shutdown();
			});
		}

		/// <summary>
		/// Imports a PLU text file from Data > Text Import (Format: its index), adding and updating
		/// records; the texts of the message boxes.
		/// </summary>
		private List<string> ImportFromTheMenu(SlpMainForm main, SlpClient client, string sText, int nFormat)
		{
			File.WriteAllText(InFolder("in.txt"), sText);
			ChangeSetup<SlpSetupImport>(client, SlpSetupType.Import, s => s.m_sFilePath = InFolder("in.txt"));
			using (Driver driver = new Driver(main))
			{
				driver.On("DialogForm", AcceptFile);
				driver.On("SetupTextImport", dlg =>
				{
					Assert.Equal(SlpUtils.GetSlpDataTableName(SlpDataTableId.PLU), Private<ComboBoxEx>(dlg, "comboData").Text);
					Private<ComboBoxEx>(dlg, "comboFormat").SelectedIndex = nFormat;
					Private<RadioButtonEx>(dlg, "radioUpdate").Checked = true;
					dlg.AcceptButton.PerformClick();
				});
				driver.On("ScaleCommsProgress", progress => progress.Close());
				ScreenJobsTests.Choose(main, "Data/Text Import");
				Pump(1500);
				return driver.m_aBoxTexts;
			}
		}

		/// <summary>A line refused at its price leaves the stored PLU's description as it was.</summary>
		[Fact]
		public void ARefusedLineLeavesTheStoredRecord()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				TextImport import;
				Import(client, InFolder("a.txt"), PLU_FILE, DataOpType.DataOpType_update, out import);
				Assert.Contains(ImportFromTheMenu(main, client, "Plu_No\tDESC_LINE1\tUnitPrice\r\n102\tRye Changed\t9x9\r\n", 0), t => t.Contains("102"));
				main.Close();
				client.Shutdown();
				Assert.Equal("Rye Bread", Rows(client, SlpDataTableId.PLU).Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["Plu_No"]) == 102)["DESC_LINE1"]);
			});
		}

		/// <summary>Host Import > Carrefour Asia Gold stores the good lines and tells the bad ones.</summary>
		[Fact]
		public void HostImportTellsTheBadLines()
		{
			File.WriteAllText(InFolder("host.txt"), PLU_FILE);
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpSetupImport>(client, SlpSetupType.Import, s => s.m_sFilePath = InFolder("host.txt"));
				using (Driver driver = new Driver(main))
				{
					driver.On("DialogForm", AcceptFile);
					driver.On("ScaleCommsProgress", progress => progress.Close());
					ScreenJobsTests.Choose(main, "Data/Host Import/Carrefour Asia Gold");
					Pump(1500);
					Assert.Contains(driver.m_aBoxTexts, t => t.Contains("1O3") && t.Contains("104"));
				}
				main.Close();
				client.Shutdown();
				Assert.Equal("101=350 102=275", Prices(client));
			});
		}

		/// <summary>Stores the PLUs of a text and exports them from Data > Text Export as XML; the XML.</summary>
		private string ExportedXml(SlpMainForm main, SlpClient client, string sText)
		{
			TextImport import;
			Import(client, InFolder("a.txt"), sText, DataOpType.DataOpType_update, out import);
			ChangeSetup<SlpSetupExport>(client, SlpSetupType.Export, s =>
			{
				s.m_sFilePath = InFolder("out.xml");
				s.m_nExportData = (int)SlpDataTableId.PLU;
				s.m_TextFormat = TextFormat.XML;
			});
			using (Driver driver = new Driver(main))
			{
				driver.On("DialogForm", AcceptFile);
				driver.On("SetupTextExport", dlg => dlg.AcceptButton.PerformClick());
				ScreenJobsTests.Choose(main, "Data/Text Export");
				Pump(1500);
			}
			return File.ReadAllText(InFolder("out.xml"));
		}

		/// <summary>The XML Text Export writes is imported back with Format XML.</summary>
		[Fact]
		public void TextImportReadsTheXmlTextExportWrites()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				string sXml = ExportedXml(main, client, PLU_FILE);
				TextImport import;
				Import(client, InFolder("b.txt"), "Plu_No\tUnitPrice\r\n101\t999\r\n", DataOpType.DataOpType_update, out import);
				Assert.Empty(ImportFromTheMenu(main, client, sXml, 1));
				main.Close();
				client.Shutdown();
				Assert.Equal("101=350 102=275", Prices(client));
			});
		}

		/// <summary>
		/// An XML import whose price for 601 is no number stores 602's new price and tells 601 as
		/// a bad line.
		/// </summary>
		[Fact]
		public void XmlImportStoresTheGoodRecordsAndTellsTheBadOne()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				string sXml = ExportedXml(main, client, "Plu_No\tUnitPrice\r\n601\t100\r\n602\t200\r\n");
				sXml = sXml.Replace("<UnitPrice>100<", "<UnitPrice>abc<").Replace("<UnitPrice>200<", "<UnitPrice>777<");
				Assert.Contains(ImportFromTheMenu(main, client, sXml, 1), t => t.Contains("601"));
				main.Close();
				client.Shutdown();
				Assert.Equal("601=100 602=777", Prices(client));
			});
		}

		/// <summary>Opens an item of File > Setup Utility and has its screen handled.</summary>
		private static void InSetupUtility(SlpMainForm main, Driver driver, SetupUtilMenu nItem, string sScreen, Action<Form> handle)
		{
			driver.On("SetupUtility", setup =>
			{
				driver.On(sScreen, handle);
				ScreenJobsTests.OpenSetupItem(setup, nItem);
				setup.Close();
			});
			ScreenJobsTests.Choose(main, "File/Setup Utility");
			Pump(600);
		}

		/// <summary>
		/// On a fresh site Text Import offers the PLUs (not a blank table) and imports them; the
		/// PLU import layouts list a Tab layout of the editor's "Unfixed Location" by its delimiter.
		/// </summary>
		[Fact]
		public void FreshSiteImportsPlusAndTheLayoutListShowsItsSetting()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Assert.Contains(ImportFromTheMenu(main, client, PLU_FILE, 0), t => t.Contains("1O3"));
				Assert.Equal("101=350 102=275", Prices(client));
				ChangeSetup<SlpSetupPluImportList>(client, SlpSetupType.PluImportSetup,
					l => l.m_aPluImports.Add(new SlpSetupPluImport { m_sName = "Tabs", m_sDataSplit = "\t", m_bFixLocation = true }));
				List<string> aRows = null;
				using (Driver driver = new Driver(main))
				{
					InSetupUtility(main, driver, SetupUtilMenu.PluImportSetup, "SelectPluImportSetup", list =>
					{
						aRows = Listed(Private<SelectionListControl>(list, "selectionList").listItem);
						list.Close();
					});
				}
				main.Close();
				client.Shutdown();
				Assert.Equal(new[] { "1|Tabs|Tab" }, aRows);
			});
		}

		/// <summary>
		/// A PLU import layout whose From box is left empty is refused on OK with the editor's
		/// message, and the editor stays open.
		/// </summary>
		[Fact]
		public void AnEmptyFromBoxOfAPluImportLayoutIsRefused()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				bool bStaysOpen = false;
				List<string> aBoxTexts;
				using (Driver driver = new Driver(main))
				{
					InSetupUtility(main, driver, SetupUtilMenu.PluImportSetup, "SelectPluImportSetup", list =>
					{
						driver.On("SetupPluImport", layout =>
						{
							All(layout).OfType<NumTextBox>().First(c => "UnFixFrom".Equals(c.Tag)).Text = "";
							Click(layout, "buttonOK");
							Pump(300);
							bStaysOpen = layout.Visible;
							Click(layout, "buttonCancel");
						});
						Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick();
						Pump(300);
						list.Close();
					});
					aBoxTexts = driver.m_aBoxTexts;
				}
				main.Close();
				client.Shutdown();
				Assert.True(bStaysOpen, "the layout editor closed");
				Assert.Contains(aBoxTexts, t => t.Contains("invalid"));
			});
		}

		/// <summary>
		/// A department record stored after File > Database Utilities' backup is gone after its
		/// restore.
		/// </summary>
		[Fact]
		public void RestoreGivesBackTheDatabaseAsBackedUp()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.PLU, 0, 101);
				using (Driver driver = new Driver(main))
				{
					driver.On("DbUtilities", db =>
					{
						Click(db, "buttonBackup");
						Store(client, SlpDataTableId.SQL_TABLE_012, 0, 5);
						string sBackup = Directory.GetDirectories(Path.Combine(DataFolder, "Backup")).Single();
						DataScreensTests.ChooseFile(driver, Path.Combine(sBackup, "Tables", "T1.xml"));
						Click(db, "buttonRestore");
						db.Close();
					});
					ScreenJobsTests.Choose(main, "File/Database Utilities");
					Pump(1500);
					Assert.Equal(3, driver.m_aBoxTexts.Count);
				}
				main.Close();
				client.Shutdown();
				Assert.Empty(Rows(client, SlpDataTableId.SQL_TABLE_012).Rows);
				Assert.Equal("101=0", Prices(client));
			});
		}

		/// <summary>
		/// General Settings offer the four rounding methods; each chosen is kept, and File > Currency
		/// Conversion rounds 10.90 and 10.83 at 2.5 its way.
		/// </summary>
		[Fact]
		public void EachRoundingMethodIsKeptAndConvertsItsWay()
		{
			string sCopied = CopyBesideTheProgram("Menu.xml");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, g =>
				{
					g.m_sChangeLater = "2.5";
					g.m_nDigitNumber = 2;
				});
				string[] aExpected = { "101=440 102=430", "101=430 102=430", "101=440 102=440", "101=435 102=435" };
				for (int nMode = 0; nMode < aExpected.Length; nMode++)
				{
					TextImport import;
					Import(client, InFolder("p.txt"), "Plu_No\tUnitPrice\r\n101\t1090\r\n102\t1083\r\n", DataOpType.DataOpType_update, out import);
					using (Driver driver = new Driver(main))
					{
						InSetupUtility(main, driver, SetupUtilMenu.General, "EditGeneralSetup", dlg =>
						{
							ComboBox methods = Private<ComboBox>(dlg, "comboBoxBackup");
							Assert.Equal(4, methods.Items.Count);
							methods.SelectedIndex = nMode;
							Click(dlg, "buttonOK");
						});
						Assert.Equal(nMode, Setup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup).m_nBackup);
						ConvertPrices(main, driver);
					}
					Assert.Equal(aExpected[nMode], Prices(client));
				}
				main.Close();
				client.Shutdown();
			});
			if (sCopied != null)
			{
				File.Delete(sCopied);
			}
		}
	}
}
