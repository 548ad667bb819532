using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using System.Xml;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.WinControls;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The report forms ReportSelect opens, run as ReportSelect runs them, over production records
	/// stored in the server stand-in; and the report and scale communication screens opening as
	/// their callers open them. Each test works in a data folder of its own.
	/// </summary>
	[Collection("ReportForms")]
	public class ReportFormsTests : DataFolderTests
	{
		/// <summary>
		/// A client logged in with the administrator's profile (the users of a fresh installation
		/// stored first), the report log set up as ReportSelect does.
		/// </summary>
		private SlpClient NewLoggedInClient()
		{
			ChangeSetup<SlpUsers>(Connect(), SlpSetupType.Users, users => { });
			SlpClient client = Connect();
			ReportLogControl log = ReportLogControl.GetInstance();
			log.MySlpClient = client;
			log.Initialize();
			return client;
		}

		/// <summary>
		/// Stores production records (0 record no, 1 time, 2 scale, 3 PLU, 4 quantity, 5 amount):
		/// PLU 10 twice today, PLU 20 once today, PLU 10 once yesterday.
		/// </summary>
		private static void StorePluRecords(SlpClient client, SlpProdTableId nTableId)
		{
			DataTable table = new DataTable("Prod");
			table.Columns.Add("RecNo", typeof(int));
			table.Columns.Add("Time", typeof(DateTime));
			table.Columns.Add("Scale", typeof(int));
			table.Columns.Add("Plu", typeof(int));
			table.Columns.Add("Qty", typeof(int));
			table.Columns.Add("Amount", typeof(int));
			table.Rows.Add(1, DateTime.Today.AddHours(9), 1, 10, 2, 100);
			table.Rows.Add(2, DateTime.Today.AddHours(10), 1, 20, 1, 40);
			table.Rows.Add(3, DateTime.Today.AddHours(11), 1, 10, 3, 150);
			table.Rows.Add(4, DateTime.Today.AddDays(-1), 1, 10, 7, 350);
			client.m_DbServer.WriteTable(client.GetProdTable(nTableId).m_nTableIdx, table);
		}

		/// <summary>
		/// Clicks a button of a shown form; the message or window it opens modally is closed.
		/// </summary>
		private static void ClickClosingWhatOpens(Form form, ButtonEx.ButtonTypes type)
		{
			ButtonEx button = form.Controls.OfType<ButtonEx>().First(b => b.ButtonType == type);
			using (Timer timer = new Timer())
			{
				timer.Interval = 300;
				timer.Tick += (s, e) =>
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
					{
						if (open != form && open.Modal)
							open.Close();
					}
				};
				timer.Start();
				button.PerformClick();
				timer.Stop();
			}
		}

		/// <summary>
		/// Opens a report form as ReportSelect does, prints (the report file is written, the
		/// missing printer told) and gives the rows of the report file.
		/// </summary>
		private static List<string[]> RunReport(ReportFormBase form, SlpClient client)
		{
			ReportLogControl.GetInstance().ReportName = form.Text;
			form.m_SlpClient = client;
			string sReport = Path.Combine(Application.StartupPath, form.GetType().Name + "Report.xml");
			File.Delete(sReport);
			form.Show();
			Application.DoEvents();
			ClickClosingWhatOpens(form, ButtonEx.ButtonTypes.Print);
			form.Close();

			XmlDocument doc = new XmlDocument();
			doc.Load(sReport);
			File.Delete(sReport);
			return doc.SelectNodes("Report/Rows/Row").Cast<XmlElement>()
				.Select(row => row.SelectNodes("Cell").Cast<XmlElement>().Select(c => c.InnerText).ToArray())
				.ToList();
		}

		[Fact]
		public void ReturnedPluTotalFormTotalsEachPluOfTheDay()
		{
			OnWindowThread(() =>
			{
				SlpClient client = NewLoggedInClient();
				StorePluRecords(client, SlpProdTableId.prod_for_returned_plu_report);
				SlpArrayList aFields = theApp.theSetup.m_SlpSetupProdReport.m_aReturnedPluTotalFields.m_aFields;
				aFields.Clear();
				aFields.AddRange(new[] { Field(3, "PLU", false), Field(4, "Qty", true), Field(5, "Amount", true) });

				List<string[]> rows = RunReport(new ReturnedPluTotalForm(), client);

				Assert.Equal(3, rows.Count);
				Assert.Equal(new[] { "10", "<PLU Not On File>", "5", "250" }, rows[0]);
				Assert.Equal(new[] { "20", "<PLU Not On File>", "1", "40" }, rows[1]);
				Assert.Equal(new[] { "Total", "", "6", "290" }, rows[2]);
			});
		}

		[Fact]
		public void DepositReturnedTotalFormTotalsEachDepositPluOfTheDay()
		{
			OnWindowThread(() =>
			{
				SlpClient client = NewLoggedInClient();
				StorePluRecords(client, SlpProdTableId.DEPOSIT_RETURNED);
				SlpArrayList aFields = theApp.theSetup.m_SlpSetupProdReport.m_aDepositReturnedTotalFields.m_aFields;
				aFields.Clear();
				aFields.AddRange(new[] { Field(1, "Time", false), Field(3, "PLU", false), Field(4, "Qty", true), Field(5, "Amount", true) });

				List<string[]> rows = RunReport(new DepositReturnedTotalForm(), client);

				Assert.Equal(3, rows.Count);
				Assert.Equal(new[] { "10", "<PLU Not On File>", "5", "250" }, rows[0]);
				Assert.Equal(new[] { "20", "<PLU Not On File>", "1", "40" }, rows[1]);
				Assert.Equal(new[] { "Total", "", "6", "290" }, rows[2]);
			});
		}

		[Fact]
		public void ScaleIndividualTotalsAreLaidOutAndPreviewed()
		{
			OnWindowThread(() =>
			{
				ScaleIndividualTotalsData data = new ScaleIndividualTotalsData(1, "Deli");
				data.DecPtDigits = 2;
				data.CurrencyUnit = "$";
				data.TotalGST = 1234;
				using (RptScaleIndividualTotals report = new RptScaleIndividualTotals(DateTime.Today, "GST"))
				{
					report.DataSource = new List<ScaleIndividualTotalsData> { data };
					report.Run();
					IList<string> lines = report.Document.Pages[0].Lines;
					int nGst = lines.First(l => l.Contains("GST")).Split('\t').ToList().IndexOf("GST");
					Assert.Equal("$12.34", lines.Last().Split('\t')[nGst]);

					using (PreviewActiveReport preview = new PreviewActiveReport(report.Document, 100))
					{
						preview.Show();
						Application.DoEvents();
						preview.Close();
					}
				}
			});
		}

		/// <summary>
		/// A generator that cannot lock the general setup (another client holds it) tells the
		/// error in the words the client's other screens use for it.
		/// </summary>
		[Fact]
		public void APageSettingThatCannotBeStoredTellsTheErrorsText()
		{
			OnWindowThread(() =>
			{
				object general;
				Assert.Equal(SlpErrCode.ERR_NONE, Connect().GetSetupObject(SlpSetupType.GENERAL, true, out general));
				List<string> aTexts = new List<string>();
				using (Timer timer = new Timer())
				{
					timer.Interval = 300;
					timer.Tick += (s, e) =>
					{
						foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
						{
							aTexts.AddRange(BoxTexts(box));
							box.Close();
						}
					};
					timer.Start();
					new BaseGenerator(Connect()).SetPageSettingLandscapeValue(true);
				}
				Assert.Contains(Teltavik.Slp.Utils.SlpUtils.GetErrorMessage(SlpErrCode.ERR_DATALOCK), aTexts);
			});
		}

		[Fact]
		public void EveryScreenOpensAsItsCallerOpensIt()
		{
			OnWindowThread(() =>
			{
				SlpClient client = NewLoggedInClient();
				List<Form> screens = new List<Form>
				{
					new PluProdForm { m_SlpClient = client },
					new TraceabilityProdForm { m_SlpClient = client },
					new MarkdownPluTotalForm { m_SlpClient = client },
					new ReturnedPluTotalForm { m_SlpClient = client },
					new DepositReturnedTotalForm { m_SlpClient = client },
					new VatTotalForm { m_SlpClient = client },
					new PaidInOutForm { m_SlpClient = client },
					new CouponPriceForm { m_SlpClient = client },
					new DrawerReportForm { m_SlpClient = client },
					new ScaleCommsMonitor { m_SlpClient = client, m_isReConnectForm = true },
					new ScaleCompareDetail { m_aStrings = new ArrayList { "PLU 10 differs" } },
					new SelectWMTrayCopy { m_slpClient = client, m_nTrayType = 0 },
					new SelectWMNANOTrayTransfer { m_SlpClient = client, m_nTrayType = 2 },
				};
				foreach (Form screen in screens)
				{
					screen.Show();
					Application.DoEvents();
					Assert.True(screen.Visible, screen.GetType().Name);
					screen.Close();
					Assert.True(screen.IsDisposed, screen.GetType().Name);
				}
			});
		}
	}
}
