using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
	/// The reports job as a new user does it behind the licence check, on a fresh data folder:
	/// production adjusted through Adjust Production Data is previewed and printed (on the
	/// machine's PDF printer) from the Report Centre with the site's shipped report fields;
	/// the Message List prints the messages' texts; the shipped field defaults pass the field
	/// editor's check.
	/// </summary>
	[Collection("ReportForms")]
	public class ReportsJobTests : DataFolderTests
	{
		private string m_sCopiedIcon;

		public override void Dispose()
		{
			if (m_sCopiedIcon != null)
			{
				File.Delete(m_sCopiedIcon);
			}
			base.Dispose();
		}

		/// <summary>
		/// Adjust Production Data (Scales menu) on a PLU (the first, 101, is shown; another is
		/// chosen through Select): today's quantity, weight and price typed and applied, the
		/// screen closed.
		/// </summary>
		private static void Adjust(SlpMainForm main, Driver driver, long nPluNo, int nQuantity, int nWeight, int nPrice)
		{
			bool bDone = false;
			driver.On("AdjustProdData", adjust =>
			{
				if (nPluNo != 101)
				{
					driver.On("SelectTablePlu", select =>
					{
						Private<PluListCtrl>(select, "pluListCtrl1").SelectedPluNo = nPluNo;
						Click(select, "buttonSelect");
					});
					Click(adjust, "buttonSelect");
				}
				Private<DateTimePicker>(adjust, "dateTimePicker1").Value = DateTime.Today;
				Private<DecTextBoxCtrl>(adjust, "numTxbQuantity").NumValue = nQuantity;
				ArrayList aBoxes = Private<ArrayList>(adjust, "alControls");
				((DecTextBoxCtrl)aBoxes[0]).NumValue = nWeight;
				((DecTextBoxCtrl)aBoxes[1]).NumValue = nPrice;
				Click(adjust, "buttonPrev");
				adjust.Close();
				bDone = true;
			});
			FindEntry(main.Menu, "Scales/Adjust Production Data").PerformClick();
			WaitFor(() => bDone, 10);
		}

		/// <summary>The PDFs the PDF printer has made (in the PDF folder of the user's home).</summary>
		private static string[] Pdfs()
		{
			string sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			return Directory.Exists(sFolder) ? Directory.GetFiles(sFolder, "*.pdf") : new string[0];
		}

		/// <summary>
		/// The job: two PLUs, their production of today adjusted through Adjust Production Data
		/// (PLU 101 twice, the second time replacing the first), and the PLU Production report
		/// of the Report Centre with the shipped fields: the rows and their total, the preview
		/// window with the report, and a PDF from the printer.
		/// </summary>
		[Fact]
		public void AdjustedProductionIsPreviewedAndPrintedFromTheReportCentre()
		{
			m_sCopiedIcon = CopyBesideTheProgram("SLP-V.ico");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.PLU, 94, 101, 102);
				ArrayList aRows = null;
				bool bDone = false;
				List<string> aNames = null;
				string[] aPdfsBefore = Pdfs();
				bool bPdf = false;
				using (Driver driver = new Driver(main))
				{
					Adjust(main, driver, 101, 1, 100, 100);
					Adjust(main, driver, 101, 2, 1500, 300);
					Adjust(main, driver, 102, 1, 250, 125);
					driver.On("ReportSelect", centre =>
					{
						driver.On("PluProdForm", report =>
						{
							driver.On("FormEx", preview =>
							{
								Assert.Contains(All(preview), c => c is PreviewControl);
								preview.Close();
							});
							Press(report, ButtonEx.ButtonTypes.Preview);
							Pump(300);
							aRows = Private<ArrayList>(report, "m_aTotalRecords");
							aNames = Private<ArrayList>(report, "m_aFieldNameList").Cast<object>().Select(o => o.ToString().Trim()).ToList();
							Press(report, ButtonEx.ButtonTypes.Print);
							bPdf = WaitFor(() => Pdfs().Except(aPdfsBefore).Any(), 30);
							report.Close();
						});
						centre.GetType().GetMethod("linkPluProd_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(centre, new object[] { Private<LinkLabel>(centre, "linkPluProd"), null });
						centre.Close();
						bDone = true;
					});
					FindEntry(main.Menu, "Reports/Report Centre").PerformClick();
					WaitFor(() => bDone, 10);
					Assert.Empty(driver.m_aBoxTexts);
					Assert.Contains("FormEx", driver.m_aShown);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "PLU No.", "Description", "Quantity", "Weight", "Price" }, aNames.Where(s => s.Length > 0));
				List<string> aCells = aRows.Cast<IEnumerable>().Select(r => string.Join("|", r.Cast<object>().Select(o => o.ToString().Trim()))).ToList();
				Assert.Equal(new[] { "101|Record 101|2|1.500|3.00", "102|Record 102|1|0.250|1.25", "Total||3|1.750|4.25" },
					aCells.Select(s => s.TrimStart('|')));
				Assert.True(bPdf, "no PDF was printed");
			});
		}

		/// <summary>
		/// The Message List (as the Report Centre opens it) shows a message's text, which the
		/// message editor keeps in column 4, in its Description column.
		/// </summary>
		[Fact]
		public void MessageListShowsTheMessagesText()
		{
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				Store(client, SlpDataTableId.SQL_TABLE_002, 4, 5);
				ArrayList aRows = null;
				using (MsgListForm list = new MsgListForm { m_SlpClient = client })
				using (Driver driver = new Driver(list))
				{
					driver.On("PrintPreviewDialog", preview => preview.Close());
					list.Show();
					Application.DoEvents();
					Click(list, "buttonPreview");
					aRows = Private<ArrayList>(list, "aTotalRecords");
					list.Close();
				}
				Assert.Equal(new object[] { 5, "Record 5" }, ((ArrayList)Assert.Single(aRows)).ToArray());
			});
		}

		/// <summary>
		/// On a fresh site the tabs of Setup Utility > Production Report Fields (opened as the
		/// Setup Utility opens it) list the fields their reports read.
		/// </summary>
		[Fact]
		public void ProductionReportFieldTabsListTheShippedFields()
		{
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				using (EditProdReportFieldSetup dlg = new EditProdReportFieldSetup())
				{
					dlg.m_SlpClient = client;
					dlg.m_SlpSetupProdReport = Setup<SlpSetupProdReport>(client, SlpSetupType.ProdReportFields);
					dlg.m_aFields = Setup<SlpFieldList>(client, SlpSetupType.SalesTranFields);
					dlg.m_SlpSetupTranProdReport = Setup<SlpSetupTransactionProd>(client, SlpSetupType.SetupTranProdReportFields);
					dlg.m_SlpSetupIzTranProdReport = Setup<SlpSetupIzTransactionProd>(client, SlpSetupType.SetupIzTranProdReportFields);
					dlg.m_aProdTransactionDataFieldForCSV = Setup<SlpSetupTransactionProdForCSV>(client, SlpSetupType.SetupTransTranProdCsvFields);
					dlg.Show();
					Application.DoEvents();
					// Every tab but the production transaction CSV's, whose list no report reads.
					TabPage[] aPages = Private<TabControl>(dlg, "tabControl1").TabPages.Cast<TabPage>().Where(p => p.Name != "tabProdTransactionData").ToArray();
					Assert.Equal(13, aPages.Length);
					foreach (TabPage page in aPages)
					{
						Assert.True(All(page).OfType<SetFieldSeqCtrl>().Single().FieldList.Count > 0, page.Text);
					}
					dlg.Close();
				}
			});
		}

		/// <summary>
		/// A shipped field whose minimum is above 0 (the WM-4000 tray number) passes the field
		/// editor's range check as it ships.
		/// </summary>
		[Fact]
		public void ShippedFieldDefaultsPassTheFieldEditorsCheck()
		{
			OnWindowThread(() =>
			{
				SlpField tray = (SlpField)Setup<SlpFieldList>(Connect(), SlpSetupType.Wm4000Fields).m_aFields[0];
				Assert.Equal(1, tray.m_nMinValue);
				using (EditGeneralFieldDef dlg = new EditGeneralFieldDef { m_FieldDef = new SlpField(tray) })
				using (Driver driver = new Driver(null))
				{
					driver.On("EditGeneralFieldDef", edit =>
					{
						Click(edit, "buttonOK");
						// A range message keeps the editor open; it is then cancelled.
						if (edit.Visible)
						{
							edit.Close();
						}
					});
					Assert.Equal(DialogResult.OK, dlg.ShowDialog());
					Assert.Empty(driver.m_aBoxTexts);
				}
			});
		}
	}
}
