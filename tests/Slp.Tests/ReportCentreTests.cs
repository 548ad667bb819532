using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.WinControls;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The reports of the Report Centre as a user runs them from the main window (behind the
	/// licence check), over rows stored in the layouts their readers read: what they print (the
	/// PDF printer's files, when a printer is installed), preview and total.
	/// </summary>
	[Collection("ReportForms")]
	public class ReportCentreTests : DataFolderTests
	{
		/// <summary>The report windows' icon, copied beside the program by a test (removed afterwards)</summary>
		private string m_sCopiedIcon;
		/// <summary>The Desktop folder made for the file dialogs by a test (removed afterwards)</summary>
		private string m_sMadeDesktop;

		public ReportCentreTests()
		{
			string sTarget = Path.Combine(Application.StartupPath, "SLP-V.ico");
			if (!File.Exists(sTarget))
			{
				string sOutput = Path.GetDirectoryName(new Uri(typeof(ReportCentreTests).Assembly.CodeBase).LocalPath);
				File.Copy(Path.Combine(sOutput, "SLP-V.ico"), sTarget);
				m_sCopiedIcon = sTarget;
			}
		}

		public override void Dispose()
		{
			if (m_sCopiedIcon != null)
			{
				File.Delete(m_sCopiedIcon);
			}
			if (m_sMadeDesktop != null)
			{
				Directory.Delete(m_sMadeDesktop);
			}
			base.Dispose();
		}

		/// <summary>Whether a printer is installed (CI's PDF printer).</summary>
		private static bool PrinterInstalled
		{
			get { return PrinterSettings.InstalledPrinters.Count > 0; }
		}

		/// <summary>
		/// Opens the Report Centre from the main window and in it a report as its link does; the
		/// driver handles the windows the report opens.
		/// </summary>
		private static void RunFromReportCentre(SlpMainForm main, Driver driver, string sHandler, string sLink)
		{
			driver.On("ReportSelect", centre =>
			{
				centre.GetType().GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(centre, new object[] { Private<LinkLabel>(centre, sLink), null });
				Pump(200);
				centre.Close();
			});
			FindEntry(main.Menu, "Reports/Report Centre").PerformClick();
			Pump(500);
		}

		/// <summary>
		/// Opens a report from the Report Centre, sets its dates to today, presses Print (a
		/// missing printer is told) and gives its rows, cells joined by "|": the rows of the
		/// report file it wrote, or those it keeps (aTotalRecords). The messages it told other
		/// than the missing printer's are added to aTold.
		/// </summary>
		private static List<string> PrintedRows(SlpMainForm main, string sHandler, string sLink, string sForm, List<string> aTold, Action<Form> choose = null)
		{
			List<string> aRows = new List<string>();
			using (Driver driver = new Driver(main))
			{
				driver.On(sForm, report =>
				{
					foreach (DateTimePicker picker in All(report).OfType<DateTimePicker>().Where(p => p.Name.StartsWith("datePicker")))
					{
						picker.Value = DateTime.Today;
					}
					choose?.Invoke(report);
					string sFile = Path.Combine(Application.StartupPath, sForm + "Report.xml");
					File.Delete(sFile);
					(All(report).OfType<Button>().FirstOrDefault(b => b.Name == "buttonPrint")
						?? All(report).OfType<ButtonEx>().First(b => b.ButtonType == ButtonEx.ButtonTypes.Print)).PerformClick();
					Pump(300);
					if (File.Exists(sFile))
					{
						XmlDocument doc = new XmlDocument();
						doc.Load(sFile);
						File.Delete(sFile);
						aRows.AddRange(doc.SelectNodes("Report/Rows/Row").Cast<XmlElement>()
							.Select(row => string.Join("|", row.SelectNodes("Cell").Cast<XmlElement>().Select(c => c.InnerText))));
					}
					else
					{
						FieldInfo records = report.GetType().GetField("aTotalRecords", BindingFlags.Instance | BindingFlags.NonPublic)
							?? typeof(ReportFormBase).GetField("m_aTotalRecords", BindingFlags.Instance | BindingFlags.NonPublic);
						aRows.AddRange(((ArrayList)records.GetValue(report)).Cast<IEnumerable>().Select(r => string.Join("|", r.Cast<object>())));
					}
					report.Close();
				});
				RunFromReportCentre(main, driver, sHandler, sLink);
				aTold.AddRange(driver.m_aBoxTexts.Where(t => t != ResourceManage.GetString("PrinterMsg")));
			}
			return aRows;
		}

		/// <summary>
		/// Has the next file dialog choose a file. Mono's file dialogs hang without the Desktop
		/// folder of the home folder, which is made for the test if missing.
		/// </summary>
		private void ChooseFile(Driver driver, string sFile)
		{
			string sDesktop = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Desktop");
			if (!Directory.Exists(sDesktop))
			{
				m_sMadeDesktop = Directory.CreateDirectory(sDesktop).FullName;
			}
			DataScreensTests.ChooseFile(driver, sFile);
		}

		/// <summary>
		/// Opens a report from the Report Centre and exports it (its Export button, a file chosen
		/// in its save dialog).
		/// </summary>
		private void Export(SlpMainForm main, string sHandler, string sLink, string sForm, string sFile, List<string> aTold)
		{
			using (Driver driver = new Driver(main))
			{
				driver.On(sForm, report =>
				{
					ChooseFile(driver, sFile);
					Press(report, ButtonEx.ButtonTypes.Export);
					report.Close();
				});
				RunFromReportCentre(main, driver, sHandler, sLink);
				aTold.AddRange(driver.m_aBoxTexts);
			}
		}

		/// <summary>The texts of the PDFs the PDF printer writes (under PDF in the home folder).</summary>
		private static Dictionary<string, string> PrintedPdfs()
		{
			string sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			Dictionary<string, string> aTexts = new Dictionary<string, string>();
			foreach (string sFile in Directory.Exists(sFolder) ? Directory.GetFiles(sFolder, "*.pdf") : new string[0])
			{
				using (Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + sFile + "\" -")
					{ UseShellExecute = false, RedirectStandardOutput = true }))
				{
					string sText = pdftotext.StandardOutput.ReadToEnd();
					pdftotext.WaitForExit();
					aTexts[sFile] = pdftotext.ExitCode == 0 ? sText : null;
				}
			}
			return aTexts;
		}

		/// <summary>
		/// Waits (30 s at most) until each text looked for is in a PDF printed since before.
		/// </summary>
		private static bool Printed(Dictionary<string, string> before, params Func<string, bool>[] aLookedFor)
		{
			for (int nTry = 0; nTry < 100; nTry++)
			{
				System.Threading.Thread.Sleep(300);
				List<string> aTexts = PrintedPdfs().Where(p => !before.ContainsKey(p.Key) && p.Value != null).Select(p => p.Value).ToList();
				if (aLookedFor.All(found => aTexts.Any(found)))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Stores records in a table's layout: each record its values by column (null keeps the
		/// column's default), the record number the first.
		/// </summary>
		private static void StoreRecords(SlpDbTable table, params object[][] aRecords)
		{
			DataTable rows;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(out rows));
			foreach (object[] aValues in aRecords)
			{
				DataRow row = rows.NewRow();
				table.SetDefaults(row, Convert.ToInt64(aValues[0]));
				for (int i = 1; i < aValues.Length; i++)
				{
					if (aValues[i] != null)
					{
						row[i] = aValues[i];
					}
				}
				rows.Rows.Add(row);
			}
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
		}

		/// <summary>PLUs 101 "Apples" (department 1, group 1) and 102 "Pears" (department 2, group 1).</summary>
		private static void StorePlus(SlpClient client)
		{
			SlpDbTable table = client.GetTable(SlpDataTableId.PLU);
			object[] aApples = new object[95], aPears = new object[95];
			aApples[0] = 101;
			aPears[0] = 102;
			aApples[71] = aApples[72] = aPears[72] = 1;
			aPears[71] = 2;
			aApples[94] = "Apples";
			aPears[94] = "Pears";
			StoreRecords(table, aApples, aPears);
		}

		/// <summary>A record of a sales transaction table: its number and values by column.</summary>
		private static object[] SalesRecord(int nRecNo, params KeyValuePair<int, object>[] aValues)
		{
			object[] aRecord = new object[191];
			aRecord[0] = nRecNo;
			foreach (KeyValuePair<int, object> value in aValues)
			{
				aRecord[value.Key] = value.Value;
			}
			return aRecord;
		}

		private static KeyValuePair<int, object> At(int nColumn, object value)
		{
			return new KeyValuePair<int, object>(nColumn, value);
		}

		/// <summary>
		/// Stores a sale of today in a sales transaction table (1 the line's level, 8 and 71 the
		/// times, 12 receipt 5, 14 total 3.00, 15 PLU 101), with a further line of the receipt
		/// for each kind given (18 the kind, 15 PLU 4001, 4002, ..., 74 the line's number).
		/// </summary>
		private static void StoreReceipt(SlpClient client, SlpSTranTableId nTable, params int[] aKinds)
		{
			DateTime dtNoon = DateTime.Today.AddHours(12);
			Func<int, int, int, object[]> line = (nRecNo, nPlu, nKind) => SalesRecord(nRecNo, At(1, 1), At(8, dtNoon), At(9, dtNoon),
				At(10, 1), At(12, 5), At(13, 1), At(14, 300), At(15, nPlu), At(18, nKind), At(70, dtNoon), At(71, dtNoon), At(74, nRecNo));
			StoreRecords(client.GetSTranTable(nTable), new[] { line(1, 101, 0) }.Concat(aKinds.Select((nKind, i) => line(i + 2, 4001 + i, nKind))).ToArray());
		}

		/// <summary>
		/// Opens Sales Transaction Data from the Report Centre and previews today's receipts; the
		/// action handles the preview window (with the driver of the windows), which is closed
		/// afterwards.
		/// </summary>
		private static void InSalesPreview(SlpMainForm main, List<string> aTold, Action<Form, Driver> action)
		{
			using (Driver driver = new Driver(main))
			{
				driver.On("SalesTransactionDataForm", sales =>
				{
					driver.On("SpePreviewControl", receipts =>
					{
						action(receipts, driver);
						receipts.Close();
					});
					Private<DateTimePicker>(sales, "datePickerFrom").Value = Private<DateTimePicker>(sales, "datePickerTo").Value = DateTime.Today;
					Click(sales, "buttonPreview");
					Pump(500);
					sales.Close();
				});
				RunFromReportCentre(main, driver, "linkSalesTransData_LinkClicked", "linkSalesTransData");
				aTold.AddRange(driver.m_aBoxTexts);
			}
		}

		/// <summary>
		/// Stores production records of the day (0 record, 1 time, 2 scale, 3 PLU, 4 weight,
		/// 5 quantity, 6 amount, ... 18) as the daily totals read them, and the fields printed.
		/// </summary>
		private static void StoreDailyProduction(SlpClient client)
		{
			DataTable prod = new DataTable("Prod");
			for (int i = 0; i <= 18; i++)
			{
				prod.Columns.Add("C" + i, i == 1 ? typeof(DateTime) : typeof(int));
			}
			prod.Rows.Add(new object[] { 1, DateTime.Today.AddHours(9), 1, 101, 500, 2, 100 }.Concat(Enumerable.Repeat((object)0, 12)).ToArray());
			prod.Rows.Add(new object[] { 2, DateTime.Today.AddHours(10), 1, 102, 250, 1, 40 }.Concat(Enumerable.Repeat((object)0, 12)).ToArray());
			client.m_DbServer.WriteTable(client.GetProdTable(SlpProdTableId.PRODUCTION_CUSTOMER).m_nTableIdx, prod);
			SlpArrayList aFields = theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields;
			aFields.Clear();
			aFields.AddRange(new[] { Field(1, "Date", false), Field(4, "Weight", true), Field(5, "Qty", true), Field(6, "Amount", true) });
		}

		/// <summary>
		/// Stores returned PLU records of the day (0 record, 1 time, 2 scale, 3 PLU, 4 quantity,
		/// 5 amount) and the fields printed.
		/// </summary>
		private static void StoreReturnedPlus(SlpClient client)
		{
			DataTable table = new DataTable("Prod");
			table.Columns.Add("RecNo", typeof(int));
			table.Columns.Add("Time", typeof(DateTime));
			foreach (string sName in new[] { "Scale", "Plu", "Qty", "Amount" })
			{
				table.Columns.Add(sName, typeof(int));
			}
			table.Rows.Add(1, DateTime.Today.AddHours(9), 1, 10, 2, 100);
			table.Rows.Add(2, DateTime.Today.AddHours(10), 1, 20, 1, 40);
			client.m_DbServer.WriteTable(client.GetProdTable(SlpProdTableId.prod_for_returned_plu_report).m_nTableIdx, table);
			SlpArrayList aFields = theApp.theSetup.m_SlpSetupProdReport.m_aReturnedPluTotalFields.m_aFields;
			aFields.Clear();
			aFields.AddRange(new[] { Field(3, "PLU", false), Field(4, "Returned Qty", true), Field(5, "Returned Amount", true) });
		}

		/// <summary>
		/// A printed report's PDF holds its title, headings and values: the daily totals (a
		/// report form printing its grid through its own print document) and the returned PLU
		/// totals (a report printed from its report file).
		/// </summary>
		[Fact]
		public void PrintedReportsHoldTheirText()
		{
			if (!PrinterInstalled)
			{
				return;
			}
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreDailyProduction(client);
				StoreReturnedPlus(client);
				Dictionary<string, string> before = PrintedPdfs();
				using (Driver driver = new Driver(main))
				{
					driver.On("DailyTotalForm", daily =>
					{
						Press(daily, ButtonEx.ButtonTypes.Print);
						daily.Close();
					});
					RunFromReportCentre(main, driver, "linkReportDaily_LinkClicked", "linkDailyTotals");
					driver.On("ReturnedPluTotalForm", returned =>
					{
						Press(returned, ButtonEx.ButtonTypes.Print);
						returned.Close();
					});
					RunFromReportCentre(main, driver, "linkReturnedPluTotal_LinkClicked", "linkReturnedPluTotal");
					Assert.Empty(driver.m_aBoxTexts);
				}
				main.Close();
				client.Shutdown();

				Assert.True(Printed(before, t => t.Contains("Daily Total Report") && t.Contains("Weight") && t.Contains("750") && t.Contains("140"),
					t => t.Contains("Returned Plu Total") && t.Contains("Description") && t.Contains("<PLU Not On File>") && t.Contains("140")));
			});
		}

		/// <summary>
		/// A report's preview (Daily Totals) draws its figures in their cells: on the page the
		/// preview drew, the first row below the grey heading has ink off the cells' lines.
		/// </summary>
		[Fact]
		public void PreviewShowsTheFiguresInTheirCells()
		{
			if (!PrinterInstalled)
			{
				return;
			}
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreDailyProduction(client);
				System.Drawing.Bitmap page = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("DailyTotalForm", daily =>
					{
						driver.On("PrintPreviewDialog", preview =>
						{
							PrintPreviewControl control = ((PrintPreviewDialog)preview).PrintPreviewControl;
							page = new System.Drawing.Bitmap(Private<PreviewPageInfo[]>(control, "page_infos")[0].Image);
							preview.Close();
						});
						Press(daily, ButtonEx.ButtonTypes.Preview);
						daily.Close();
					});
					RunFromReportCentre(main, driver, "linkReportDaily_LinkClicked", "linkDailyTotals");
					Assert.Empty(driver.m_aBoxTexts);
				}
				main.Close();
				client.Shutdown();

				// The heading's grey (runs of it, unlike the grey edges of letters), and the columns
				// with grey in it: inside the cells, off their lines.
				int nGrey = System.Drawing.Color.Gainsboro.ToArgb();
				List<System.Drawing.Point> aGrey = (from y in Enumerable.Range(0, page.Height) from x in Enumerable.Range(0, page.Width - 4)
					where Enumerable.Range(x, 5).All(i => page.GetPixel(i, y).ToArgb() == nGrey) select new System.Drawing.Point(x, y)).ToList();
				int nTop = aGrey.Min(p => p.Y), nBottom = aGrey.Max(p => p.Y);
				IEnumerable<int> aInside = aGrey.Select(p => p.X).Distinct();
				// The first row's band, off its lines: its figures are there.
				Assert.Contains(aInside, x => Enumerable.Range(nBottom + 4, nBottom - nTop - 6).Any(y => page.GetPixel(x, y).GetBrightness() < 0.5f));
			});
		}

		/// <summary>
		/// A report printed after its preview (the Message List's Preview, then Print) prints its
		/// rows.
		/// </summary>
		[Fact]
		public void ReportsPrintAfterTheirPreview()
		{
			if (!PrinterInstalled)
			{
				return;
			}
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.SQL_TABLE_002, 4, 3030);
				Dictionary<string, string> before = PrintedPdfs();
				using (Driver driver = new Driver(main))
				{
					driver.On("MsgListForm", list =>
					{
						driver.On("PrintPreviewDialog", preview => preview.Close());
						Press(list, ButtonEx.ButtonTypes.Preview);
						Press(list, ButtonEx.ButtonTypes.Print);
						list.Close();
					});
					RunFromReportCentre(main, driver, "linkMessageList_LinkClicked", "linkMessageList");
					Assert.Empty(driver.m_aBoxTexts);
				}
				main.Close();
				client.Shutdown();

				Assert.True(Printed(before, t => t.Contains("Message List") && t.Contains("Record 3030")));
			});
		}

		/// <summary>
		/// Scale Totals, individual: the day's tenders (1 type, 6 code, 11 scale, 14 total, 31
		/// discount, 46 tax, 52 cash, 189 change) and paid in and out (2 scale, 7, 11) of a scale
		/// are totalled and previewed, and printed when a printer is installed.
		/// </summary>
		[Fact]
		public void ScaleIndividualTotalsArePreviewedAndPrinted()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				DateTime dtNoon = DateTime.Today.AddHours(12);
				StoreRecords(client.GetSTranTable(SlpSTranTableId.TENDER),
					SalesRecord(1, At(1, 1), At(6, 1), At(8, dtNoon), At(11, 1), At(14, 800), At(31, 20), At(46, 80), At(52, 1000), At(71, dtNoon), At(189, 150)));
				StoreRecords(client.GetProdTable(SlpProdTableId.FOUR_BY_SCALE), new object[] { 1, dtNoon, 1, 0, 0, 0, 0, 700, 0, 0, 0, 300 });
				Dictionary<string, string> before = PrintedPdfs();
				string sPreview = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("HourlyTotalForm", totals =>
					{
						Private<RadioButton>(totals, "radioScaleIndividualTotals").Checked = true;
						Private<DateTimePicker>(totals, "datePickerFrom").Value = DateTime.Today;
						driver.On("PreviewActiveReport", preview =>
						{
							sPreview = Private<TextBox>(preview, "textPages").Text;
							preview.Close();
						});
						Press(totals, ButtonEx.ButtonTypes.Preview);
						Pump(500);
						if (PrinterInstalled)
						{
							Press(totals, ButtonEx.ButtonTypes.Print);
						}
						totals.Close();
					});
					RunFromReportCentre(main, driver, "linkReportHourly_LinkClicked", "linkScaleTotals");
					Assert.Empty(driver.m_aBoxTexts);
				}
				main.Close();
				client.Shutdown();

				// Cash 800 - 150 change, tax 80, paid in 7.00 and out 3.00, in the scale's line and the total's.
				Assert.NotNull(sPreview);
				foreach (string sValue in new[] { "6.50", "0.80", "7.00", "3.00" })
				{
					Assert.Equal(2, sPreview.Split(new[] { sValue }, StringSplitOptions.None).Length - 1);
				}
				if (PrinterInstalled)
				{
					Assert.True(Printed(before, t => t.Contains("6.50") && t.Contains("7.00")));
				}
			});
		}

		/// <summary>
		/// The operator void and PLU void reports read one table, the voided weighings (1 time,
		/// 2 scale, 3 PLU, 4 and 5 the void quantity and price, 6 the weight, 7 the operator):
		/// each totals the day's voids its way.
		/// </summary>
		[Fact]
		public void VoidReportsTotalTheVoidedWeighings()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreRecords(client.GetProdTable(SlpProdTableId.VOID_WEIGHING),
					new object[] { 1, DateTime.Today.AddHours(9), 1, 101, 2, 100, 500, 3 },
					new object[] { 2, DateTime.Today.AddHours(10), 1, 102, 1, 40, 250, 3 });
				SlpSetupProdReport report = theApp.theSetup.m_SlpSetupProdReport;
				report.m_aOperatorVoidTotalFields.m_aFields.Clear();
				report.m_aOperatorVoidTotalFields.m_aFields.AddRange(new[] { Field(7, "Operator", false, 1), Field(6, "Weight", true, 2) });
				report.m_aPluVoidTotalFields.m_aFields.Clear();
				report.m_aPluVoidTotalFields.m_aFields.AddRange(new[] { Field(3, "PLU", false), Field(4, "Void Qty", true), Field(5, "Void Price", true) });
				List<string> aTold = new List<string>();

				List<string> aOperator = PrintedRows(main, "linkOperatorVoid_LinkClicked", "linkOperatorVoid", "OperatorVoidTotalForm", aTold);
				List<string> aPlu = PrintedRows(main, "linkPluVoid_LinkClicked", "linkPluVoid", "PluVoidTotalForm", aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(new[] { "3|750", "Total|750" }, aOperator);
				Assert.Equal(new[] { "101|<PLU Not On File>|2|100", "102|<PLU Not On File>|1|40", "Total||3|140" }, aPlu);
			});
		}

		/// <summary>
		/// The operator void report with a column after the operator, and its builder given the
		/// pack time the report leaves out: each total and each width stays under its column.
		/// </summary>
		[Fact]
		public void OperatorVoidColumnsAfterTheOperatorKeepTheirPlace()
		{
			string sFile = Path.Combine(m_sFolder, "operatorvoid.xml");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreRecords(client.GetProdTable(SlpProdTableId.VOID_WEIGHING),
					new object[] { 1, DateTime.Today.AddHours(9), 1, 101, 2, 100, 500, 3 },
					new object[] { 2, DateTime.Today.AddHours(10), 1, 102, 1, 40, 250, 3 },
					new object[] { 3, DateTime.Today.AddHours(11), 1, 101, 1, 50, 100, 4 });
				SlpField operatorField = Field(7, "Operator", false, 3);
				operatorField.m_nEditWidth = 20;
				ArrayList aFields = theApp.theSetup.m_SlpSetupProdReport.m_aOperatorVoidTotalFields.m_aFields;
				aFields.Clear();
				aFields.AddRange(new[] { Field(6, "Weight", true, 1), Field(1, "Time", false, 2), operatorField, Field(4, "Void Qty", true, 4) });
				List<string> aTold = new List<string>();

				List<string> aOperator = PrintedRows(main, "linkOperatorVoid_LinkClicked", "linkOperatorVoid", "OperatorVoidTotalForm", aTold);
				using (Driver driver = new Driver(main))
				{
					OperatorVoidTotal total = new OperatorVoidTotal(client, -1);
					new OperatorVoidReportBuilder(sFile, "").Write(total.GetDisplayProdReportFieldNames(), total.GetProdReportData());
					aTold.AddRange(driver.m_aBoxTexts);
				}
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(new[] { "|750|3|3", "|100|4|1", "Total|850||4" }, aOperator);
				XmlDocument doc = new XmlDocument();
				doc.Load(sFile);
				Assert.Equal(new[] { "15", "11", "26", "11" }, doc.SelectNodes("Report/Columns/Column").Cast<XmlElement>().Select(c => c.GetAttribute("Width")));
			});
		}

		/// <summary>
		/// The reports over the scales' logs: paid in and out (the production log: 2 scale, 6
		/// currency, 7 on the amounts, 60 and 61 date and time) and the markdown PLUs (1 time,
		/// 2 scale, 3 PLU), each PLU on its own line.
		/// </summary>
		[Fact]
		public void PaidInOutAndMarkdownReportsShowTheirRows()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StorePlus(client);
				object[] aLog = new object[109];
				aLog[0] = 1;
				aLog[2] = 1;
				aLog[7] = 1234;
				aLog[60] = aLog[61] = DateTime.Today.AddHours(9);
				StoreRecords(client.GetProdTable(SlpProdTableId.ProductionLog), aLog);
				StoreRecords(client.GetProdTable(SlpProdTableId.ID_SL_MARKDOWN_PLU_LOG),
					new object[] { 1, DateTime.Today.AddHours(9), 1, 101, 5 }, new object[] { 2, DateTime.Today.AddHours(10), 1, 102, 7 });
				SlpSetupProdReport report = theApp.theSetup.m_SlpSetupProdReport;
				report.m_aPaidInOutFields.m_aFields.Clear();
				report.m_aPaidInOutFields.m_aFields.AddRange(new[] { Field(7, "Paid In", false), Field(60, "Date", false) });
				report.m_aMarkdownPluTotalFields.m_aFields.Clear();
				report.m_aMarkdownPluTotalFields.m_aFields.AddRange(new[] { Field(3, "PLU", false), Field(4, "Qty", true) });
				List<string> aTold = new List<string>();

				List<string> aPaid = PrintedRows(main, "linkPaidInOut_LinkClicked", "linkPaidInOut", "PaidInOutForm", aTold);
				List<string> aMarkdown = PrintedRows(main, "linkMarkdownPluTotal_LinkClicked", "linkMarkdownPluTotal", "MarkdownPluTotalForm", aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Contains(aPaid, r => r.Contains("12.34") && r.Contains(DateTime.Today.ToShortDateString()));
				Assert.Equal(new[] { "101|Apples|5", "102|Pears|7", "Total||12" }, aMarkdown);
			});
		}

		/// <summary>
		/// Department totals sum the day's production of the PLUs of each department (the PLU's
		/// department and group in its columns 71 and 72), and Sales Transaction Data lists the
		/// day's receipts (1 the line's level, 8 and 71 the times, 12 receipt, 14 total, 15 PLU), previews
		/// them and prints their list.
		/// </summary>
		[Fact]
		public void DepartmentTotalsAndSalesTransactionsShowTheirRows()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StorePlus(client);
				Store(client, SlpDataTableId.SYS_DEPT_TABLE_ID, 4, 1, 2);
				StoreDailyProduction(client);
				StoreReceipt(client, SlpSTranTableId.SELECT_SALESTRAN);
				List<string> aTold = new List<string>();
				List<string> aDepts = PrintedRows(main, "linkDeptGroupProd_LinkClicked", "linkDeptGroupProd", "DeptGroupForm", aTold);

				Dictionary<string, string> before = PrintedPdfs();
				int nReceipts = -1;
				InSalesPreview(main, aTold, (receipts, driver) =>
				{
					nReceipts = ((ArrayList)receipts.GetType().GetField("_aSelectResults").GetValue(receipts)).Count;
					if (PrinterInstalled)
					{
						Click(receipts, "buttonPrintList");
					}
				});
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { " |500|2|100", " |250|1|40", "Total|750|3|140" }, aDepts);
				Assert.Empty(aTold);
				Assert.Equal(1, nReceipts);
				if (PrinterInstalled)
				{
					Assert.True(Printed(before, t => t.Contains("Receipt No.") && t.Contains("3.00")));
				}
			});
		}

		/// <summary>
		/// Department totals with the first PLU in department 0: its production opens a row of
		/// its own (the report is not lost).
		/// </summary>
		[Fact]
		public void DepartmentTotalsBeginWithDepartmentZero()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				object[] aApples = new object[95], aPears = new object[95];
				aApples[0] = 101;
				aPears[0] = 102;
				aApples[71] = 0;
				aPears[71] = 2;
				aApples[72] = aPears[72] = 1;
				StoreRecords(client.GetTable(SlpDataTableId.PLU), aApples, aPears);
				Store(client, SlpDataTableId.SYS_DEPT_TABLE_ID, 4, 0, 2);
				StoreDailyProduction(client);
				List<string> aTold = new List<string>();
				List<string> aDepts = PrintedRows(main, "linkDeptGroupProd_LinkClicked", "linkDeptGroupProd", "DeptGroupForm", aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(new[] { " |500|2|100", " |250|1|40", "Total|750|3|140" }, aDepts);
			});
		}

		/// <summary>
		/// The image list lists an image stored without its picture beside one with a picture,
		/// and prints them under its title when a printer is installed.
		/// </summary>
		[Fact]
		public void ImageListListsImagesWithoutPictures()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				using (System.Drawing.Bitmap picture = new System.Drawing.Bitmap(8, 8))
				using (MemoryStream stream = new MemoryStream())
				{
					picture.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
					StoreRecords(client.GetTable(SlpDataTableId.ID_IMAGE_LIST), new object[] { 1, "Apples.bmp", null, null, stream.ToArray() }, new object[] { 2, "Pears.bmp" });
				}
				List<string> aTold = new List<string>();
				Dictionary<string, string> before = PrintedPdfs();
				List<string> aImages = PrintedRows(main, "linkImage_LinkClicked", "linkImage", "ImageForm", aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(2, aImages.Count);
				Assert.Contains("8(W)*8(H) dots", aImages[0]);
				Assert.Contains("Pears.bmp", aImages[1]);
				Assert.True(!PrinterInstalled || Printed(before, t => t.Contains("Image List") && t.Contains("Pears.bmp")));
			});
		}

		/// <summary>Stores batch records (1 time, 2 scale, 3 item, 4 quantity, 5 weight, 6 price).</summary>
		private static void StoreBatch(SlpClient client, params object[][] aRecords)
		{
			DataTable batch = new DataTable("Prod");
			for (int i = 0; i <= 6; i++)
			{
				batch.Columns.Add("C" + i, i == 1 ? typeof(DateTime) : typeof(int));
			}
			foreach (object[] aValues in aRecords)
			{
				batch.Rows.Add(aValues);
			}
			client.m_DbServer.WriteTable(client.GetProdTable(SlpProdTableId.BATCH_PROD_DB).m_nTableIdx, batch);
		}

		/// <summary>
		/// Batch Totals gives an item one row though another item's record lies between its
		/// records, and item 0 a row of its own; Batch Daily still gives the day one row (its batch
		/// range, from 1, leaves item 0 out).
		/// </summary>
		[Fact]
		public void BatchTotalsGiveAnItemOneRow()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreBatch(client, new object[] { 1, DateTime.Today.AddHours(7), 1, 301, 5, 2340, 1170 },
					new object[] { 2, DateTime.Today.AddHours(10), 2, 302, 1, 455, 318 }, new object[] { 3, DateTime.Today.AddHours(16), 2, 301, 2, 980, 590 },
					new object[] { 4, DateTime.Today.AddHours(12), 1, 0, 3, 600, 240 });
				List<string> aTold = new List<string>();
				List<string> aTotals = PrintedRows(main, "linkReportHourly_LinkClicked", "linkBatchTotal", "HourlyTotalForm", aTold);
				List<string> aDaily = PrintedRows(main, "linkReportDaily_LinkClicked", "linkBatchDaily", "DailyTotalForm", aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(new[] { "0|3|0.600|2.40", "301|7|3.320|17.60", "302|1|0.455|3.18", "Total|11|4.375|23.18" }, aTotals);
				Assert.Equal(new[] { DateTime.Today.ToShortDateString() + "|8|3.775|20.78", "Total|8|3.775|20.78" }, aDaily);
			});
		}

		/// <summary>
		/// Batch Weekly on a fresh site's fields: the week's batch records (1 time, 2 scale, 3
		/// item, 4 quantity, 5 weight, 6 price) of two scales in one row dated by the week.
		/// </summary>
		[Fact]
		public void BatchWeeklyRowsAreDatedByTheirWeek()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreBatch(client, new object[] { 1, DateTime.Today.AddHours(9), 1, 18, 2, 500, 100 }, new object[] { 2, DateTime.Today.AddHours(10), 2, 18, 1, 250, 40 });
				List<string> aTold = new List<string>();
				List<string> aRows = PrintedRows(main, "linkReportDaily_LinkClicked", "linkBatchWeekly", "DailyTotalForm", aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				string sWeek = ReportUtil.GetStartDayOfWeek(DateTime.Today).ToShortDateString() + " - " + ReportUtil.GetEndDayOfWeek(DateTime.Today).ToShortDateString();
				Assert.Equal(new[] { sWeek + "|3|0.750|1.40", "Total|3|0.750|1.40" }, aRows);
			});
		}

		/// <summary>
		/// VAT Totals on a fresh site's fields: the day's VAT records (1 time, 2 scale, 3 PLU, 4
		/// the VAT rate, 5-7 the amounts) of two scales summed by PLU, and in the total.
		/// </summary>
		[Fact]
		public void VatTotalsSumTheAmounts()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				DateTime dtNine = DateTime.Today.AddHours(9);
				StoreRecords(client.GetProdTable(SlpProdTableId.VAT_TOTAL_TABLE_ID), new object[] { 1, dtNine, 1, 101, 1700, 351, 51, 300 },
					new object[] { 2, dtNine, 2, 101, 1700, 117, 17, 100 });
				List<string> aTold = new List<string>();
				List<string> aRows = PrintedRows(main, "linkVatTotal_LinkClicked", "linkVatTotal", "VatTotalForm", aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(new[] { "101|17.00%|4.68|0.68|4.00", "Total||4.68|0.68|4.00" }, aRows);
			});
		}

		/// <summary>
		/// VAT Totals with a summed field first and the PLU before the VAT amount: every summed
		/// field is totalled under its own column.
		/// </summary>
		[Fact]
		public void VatTotalsSumTheFieldsAfterThePlu()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				DateTime dtNine = DateTime.Today.AddHours(9);
				StoreRecords(client.GetProdTable(SlpProdTableId.VAT_TOTAL_TABLE_ID), new object[] { 1, dtNine, 1, 101, 1700, 351, 51, 300 },
					new object[] { 2, dtNine, 1, 102, 1700, 117, 17, 100 });
				SlpArrayList aFields = theApp.theSetup.m_SlpSetupProdReport.m_aVatTotalFields.m_aFields;
				aFields.Clear();
				aFields.AddRange(new[] { Field(5, "Amount", true, 1), Field(3, "PLU", false, 2), Field(6, "VAT Amount", true, 3), Field(7, "Net Amount", true, 4) });
				List<string> aTold = new List<string>();
				List<string> aRows = PrintedRows(main, "linkVatTotal_LinkClicked", "linkVatTotal", "VatTotalForm", aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(3, aRows.Count);
				Assert.Equal("Total|468||68|400", aRows[2]);
			});
		}

		/// <summary>
		/// Export writes a report's rows and total to the file chosen, on a fresh site's report
		/// fields: the markdown PLUs totalled by PLU, the drawer openings counted.
		/// </summary>
		[Fact]
		public void ExportedReportsHoldTheirRowsAndTotals()
		{
			string sMarkdown = Path.Combine(m_sFolder, "markdown.txt"), sDrawer = Path.Combine(m_sFolder, "drawer.txt");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StorePlus(client);
				StoreRecords(client.GetProdTable(SlpProdTableId.ID_SL_MARKDOWN_PLU_LOG),
					new object[] { 1, DateTime.Today.AddHours(9), 1, 101, 5 }, new object[] { 2, DateTime.Today.AddHours(10), 1, 101, 7 });
				StoreRecords(client.GetProdTable(SlpProdTableId.DRAWER_OPEN), new object[] { 3, 2, DateTime.Today.AddHours(9), "Ann", 1 });
				List<string> aTold = new List<string>();
				Export(main, "linkMarkdownPluTotal_LinkClicked", "linkMarkdownPluTotal", "MarkdownPluTotalForm", sMarkdown, aTold);
				Export(main, "linkDrawerOpen_LinkClicked", "linkDrawerOpen", "DrawerReportForm", sDrawer, aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(new[] { "PLU No.,Description,Quantity", "101,\"Apples\",12", "Total,\"\",12" }, File.ReadAllLines(sMarkdown));
				string[] aDrawer = File.ReadAllLines(sDrawer);
				Assert.Equal(3, aDrawer.Length);
				Assert.Contains("Ann", aDrawer[1]);
				Assert.StartsWith("Total,1,", aDrawer[2]);
			});
		}

		/// <summary>
		/// Sales Transaction Data's preview exports the receipts it lists (its Export, a file
		/// chosen, the text export's OK): their records, also after the splitter was moved (the
		/// list is rebuilt to the new width).
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void SalesTransactionsAreExported(bool bMoveSplitter)
		{
			string sFile = Path.Combine(m_sFolder, "sales.txt");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreReceipt(client, SlpSTranTableId.SELECT_SALESTRAN);
				StoreReceipt(client, SlpSTranTableId.STRANS_HEADER);
				List<string> aTold = new List<string>();
				InSalesPreview(main, aTold, (receipts, driver) =>
				{
					if (bMoveSplitter)
					{
						Private<SplitContainer>(receipts, "splitContainer1").SplitterDistance = 400;
					}
					ChooseFile(driver, sFile);
					driver.On("SetupTextExport", setup => Press(setup, ButtonEx.ButtonTypes.OK));
					Click(receipts, "buttonExport");
				});
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				string[] aLines = File.ReadAllLines(sFile);
				Assert.Equal(2, aLines.Length);
				Assert.Equal(new[] { "1", "5", "300", "101" }, new[] { 0, 12, 14, 15 }.Select(i => aLines[1].Split('\t')[i]));
			});
		}

		/// <summary>
		/// A receipt printed from Sales Transaction Data's preview (Print Sel) holds its text,
		/// also its lines of kinds 4 (weighed) and 5 (counted), as the preview shows them.
		/// </summary>
		[Theory]
		[InlineData(new int[0])]
		[InlineData(new[] { 4, 5 })]
		public void PrintedReceiptHoldsItsText(int[] aKinds)
		{
			if (!PrinterInstalled)
			{
				return;
			}
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				StoreReceipt(client, SlpSTranTableId.SELECT_SALESTRAN, aKinds);
				Dictionary<string, string> before = PrintedPdfs();
				List<string> aTold = new List<string>();
				InSalesPreview(main, aTold, (receipts, driver) => Click(receipts, "buttonPrint"));
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.True(Printed(before, t => t.Contains("Receipt No.5") && t.Contains("TOTAL") && t.Contains("3.00")
					&& aKinds.Select((nKind, i) => (4001 + i).ToString()).All(t.Contains)));
			});
		}

		/// <summary>
		/// The operator totals and operator void reports with a scale chosen total the
		/// weighings of that scale (2 the scale) only.
		/// </summary>
		[Fact]
		public void OperatorReportsTotalTheChosenScale()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpScaleSettings>(client, SlpSetupType.ScaleSettings, settings =>
				{
					foreach (int nId in new[] { 1, 2 })
					{
						settings.m_aScaleDefs.Add(new SlpScaleDef { m_nId = nId, m_sName = "Scale " + nId, m_nModel = SlpScaleModel.mPandora });
					}
				});
				foreach (SlpProdTableId nTable in new[] { SlpProdTableId.WEIGHING, SlpProdTableId.VOID_WEIGHING })
				{
					StoreRecords(client.GetProdTable(nTable),
						new object[] { 1, DateTime.Today.AddHours(9), 1, 101, 1, 100, 500, 3 },
						new object[] { 2, DateTime.Today.AddHours(10), 2, 102, 1, 40, 250, 4 });
				}
				List<string> aTold = new List<string>();
				Action<Form> chooseScale1 = report => Private<ComboBoxEx>(report, "comboScale").SelectedItem = "Scale 1";
				List<string> aTotals = PrintedRows(main, "linkReportHourly_LinkClicked", "linkOperatorTotals", "HourlyTotalForm", aTold, chooseScale1);
				List<string> aVoids = PrintedRows(main, "linkOperatorVoid_LinkClicked", "linkOperatorVoid", "OperatorVoidTotalForm", aTold, chooseScale1);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(new[] { "3|0.500", "Total|0.500" }, aTotals);
				Assert.Equal(aTotals, aVoids);
			});
		}

		/// <summary>
		/// Coupon Price Totals on a fresh site's fields: the day's coupon records (1 time, 2
		/// scale, 3 PLU, 4 quantity, 5 price) combined by their scale (column 2), printed and
		/// exported with their total.
		/// </summary>
		[Fact]
		public void CouponPriceTotalsArePrintedAndExported()
		{
			string sFile = Path.Combine(m_sFolder, "coupon.txt");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				DateTime dtNine = DateTime.Today.AddHours(9);
				StoreRecords(client.GetProdTable(SlpProdTableId.TOTAL_BY_SAME_PRICE), new object[] { 1, dtNine, 1, 101, 2, 300 },
					new object[] { 2, dtNine, 1, 102, 1, 150 }, new object[] { 3, dtNine, 2, 101, 1, 100 });
				Dictionary<string, string> before = PrintedPdfs();
				List<string> aTold = new List<string>();
				List<string> aRows = PrintedRows(main, "linkCouponPrice_LinkClicked", "linkCouponPrice", "CouponPriceForm", aTold);
				Export(main, "linkCouponPrice_LinkClicked", "linkCouponPrice", "CouponPriceForm", sFile, aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				Assert.Equal(new[] { "1|3|4.50", "2|1|1.00", "Total|4|5.50" }, aRows);
				Assert.Equal(new[] { "Scale,Quantity,Price", "1,3,4.50", "2,1,1.00", "Total,4,5.50" }, File.ReadAllLines(sFile));
				if (PrinterInstalled)
				{
					Assert.True(Printed(before, t => t.Contains("Coupon Price Totals") && t.Contains("Quantity") && t.Contains("5.50")));
				}
			});
		}

		/// <summary>
		/// Paid In/Out on a fresh site's fields exports the amounts of the scale's last log
		/// record: 7 paid in and 11 paid out (as the scale totals read them).
		/// </summary>
		[Fact]
		public void PaidInOutExportsItsAmounts()
		{
			string sFile = Path.Combine(m_sFolder, "paid.txt");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				object[] aLog = new object[109];
				aLog[0] = 1;
				aLog[2] = 1;
				aLog[7] = 1234;
				aLog[11] = -300;
				aLog[60] = aLog[61] = DateTime.Today.AddHours(9);
				StoreRecords(client.GetProdTable(SlpProdTableId.ProductionLog), aLog);
				List<string> aTold = new List<string>();
				Export(main, "linkPaidInOut_LinkClicked", "linkPaidInOut", "PaidInOutForm", sFile, aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				string[] aLines = File.ReadAllLines(sFile);
				Assert.Equal(2, aLines.Length);
				Assert.StartsWith("Currency,Paid In,Paid Out,", aLines[0]);
				Assert.StartsWith("Local,12.34,-3.00,", aLines[1]);
			});
		}

		/// <summary>
		/// Paid In/Out exports one row a scale, its last log record of the day, though the scale
		/// logged several times, and each row has a value under each heading.
		/// </summary>
		[Fact]
		public void PaidInOutExportsOneRowAScale()
		{
			string sFile = Path.Combine(m_sFolder, "paid.txt");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				object[] aEarly = new object[109], aLate = new object[109];
				aEarly[0] = 1;
				aLate[0] = 2;
				aEarly[2] = aLate[2] = 1;
				aEarly[7] = 1000;
				aLate[7] = 1234;
				aLate[11] = -300;
				aEarly[60] = aEarly[61] = DateTime.Today.AddHours(9);
				aLate[60] = aLate[61] = DateTime.Today.AddHours(10);
				StoreRecords(client.GetProdTable(SlpProdTableId.ProductionLog), aEarly, aLate);
				List<string> aTold = new List<string>();
				Export(main, "linkPaidInOut_LinkClicked", "linkPaidInOut", "PaidInOutForm", sFile, aTold);
				main.Close();
				client.Shutdown();

				Assert.Empty(aTold);
				string[] aLines = File.ReadAllLines(sFile);
				Assert.Equal(2, aLines.Length);
				Assert.StartsWith("Local,12.34,-3.00,", aLines[1]);
				Assert.Equal(aLines[0].Split(',').Length, aLines[1].Split(',').Length);
			});
		}
	}
}
