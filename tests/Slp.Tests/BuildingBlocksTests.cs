/*
 * Tests the client's report generator and report builder, the selection list control, and the
 * report and media player classes, each on data the test builds itself. The generator tests feed
 * records to PluTotalGenerator, which sums the editable fields per PLU, then check the report
 * rows, the total row and the column names. The builder test loads the XML file the builder
 * writes. The window tests run on OnWindowThread inside a shown Form. The media test builds an MP4
 * file box by box with Box and BigEndian.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;
using static Slp.Tests.TestHelpers;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;

namespace Slp.Tests
{
	/// <summary>
	/// The client's own building blocks: a report generator and builder, the selection list,
	/// and the report renderer and media player stand-ins.
	/// </summary>
	public class BuildingBlocksTests : DataFolderTests
	{
		/// <summary>
		/// Production records as the client returns them: id 1 date, 2 scale, 3 PLU, 4 weight,
		/// 5 quantity.
		/// </summary>
		private static ArrayList Record(DateTime date, int nScale, int nPlu, int nWeight, int nQty)
		{
			// Index 0 holds a 0 so that indices 1 to 5 line up with the field ids passed to Field,
			// such as 3 for PLU and 4 for weight.
			return new ArrayList { 0, date, nScale, nPlu, nWeight, nQty };
		}

		/// <summary>
		/// A production report that totals its records by PLU, made from the records it is given.
		/// </summary>
		private class PluTotalGenerator : BaseGenerator
		{
			private readonly ArrayList m_aSource;

			/// <summary>
			/// No source is passed to the base. The records come from the list given, and aFields
			/// become the report's fields.
			/// </summary>
			public PluTotalGenerator(ArrayList aSource, ArrayList aFields) : base(null)
			{
				m_aSource = aSource;
				InitReportFileds(aFields);
			}

			protected override void GetSourceList()
			{
				// Its records are not read for the date range, so the base filters their dates.
				dateColId = m_nId_PluDateTime;
				// The list is copied, so the caller's ArrayList is not the one the base works on.
				allList = new ArrayList(m_aSource);
			}

			/// <summary>
			/// Groups the records the base kept by their PLU value, in order of first appearance.
			/// The first record of a PLU is copied as its row; each later one adds its m_bIsEdit
			/// fields into that row. For PLU 10 in the first test, weight is 500 + 250 = 750 and
			/// quantity is 2 + 1 = 3. The values must be boxed ints for the casts to work.
			/// </summary>
			protected override ArrayList GetTotalRecords(ArrayList array_list)
			{
				ArrayList rows = new ArrayList();
				Hashtable htByPlu = new Hashtable();
				foreach (ArrayList record in array_list)
				{
					ArrayList row = (ArrayList)htByPlu[record[m_nId_PluId]];
					if (row == null)
					{
						row = new ArrayList(record);
						htByPlu[record[m_nId_PluId]] = row;
						rows.Add(row);
						continue;
					}
					foreach (SlpField field in m_aFields)
					{
						if (field.m_bIsEdit)
							row[field.m_nId] = (int)row[field.m_nId] + (int)record[field.m_nId];
					}
				}
				return rows;
			}
		}

		[Fact]
		public void GeneratorMakesTheRowsOfAReportFromItsRecords()
		{
			// Only the PLU field has false, so only weight and quantity are summed.
			ArrayList aFields = new ArrayList { Field(3, "PLU", false), Field(4, "Weight", true), Field(5, "Qty", true) };
			DateTime day = new DateTime(2024, 3, 5);
			ArrayList aRecords = new ArrayList
			{
				Record(day, 1, 10, 500, 2),
				Record(day, 2, 11, 300, 1),
				Record(day.AddHours(3), 1, 10, 250, 1),
				Record(day.AddDays(2), 1, 10, 999, 9),   // outside the day range
			};

			PluTotalGenerator generator = new PluTotalGenerator(aRecords, aFields);
			generator.StartDate = day;
			generator.EndDate = day;
			ArrayList rows = generator.GetProdReportData();

			// Two PLUs and the total row; the first field is not summed, so no label column.
			Assert.Equal(3, rows.Count);
			// The day+2 record (weight 999) was dropped by the date filter, so it is not in PLU
			// 10's totals.
			Assert.Equal(new object[] { 10, 750, 3 }, ((ArrayList)rows[0]).ToArray());
			Assert.Equal(new object[] { 11, 300, 1 }, ((ArrayList)rows[1]).ToArray());
			ArrayList total = (ArrayList)rows[2];
			Assert.Equal(3, total.Count);
			// The total row sums the rows: weight 750 + 300 = 1050, quantity 3 + 1 = 4.
			Assert.Equal(1050, total[1]);
			Assert.Equal(4, total[2]);
			Assert.Equal(new object[] { "PLU", "Weight", "Qty" }, generator.GetDisplayProdReportFieldNames().ToArray());
		}

		[Fact]
		public void GeneratorFiltersByScaleAndPutsTheTotalLabelInItsOwnColumn()
		{
			// A summed first field gives every row a blank label cell.
			ArrayList aFields = new ArrayList { Field(5, "Qty", true, 1), Field(3, "PLU", false, 2) };
			DateTime day = new DateTime(2024, 3, 5);
			ArrayList aRecords = new ArrayList
			{
				Record(day, 1, 10, 500, 2),
				Record(day, 2, 11, 300, 4),
				Record(day, 1, 12, 100, 5),
			};

			PluTotalGenerator generator = new PluTotalGenerator(aRecords, aFields);
			generator.StartDate = day;
			generator.EndDate = day;
			// ScaleId 1 drops the scale 2 record (PLU 11), leaving PLUs 10 and 12.
			generator.ScaleId = 1;
			ArrayList rows = generator.GetProdReportData();

			Assert.Equal(3, rows.Count);
			// The first field (Qty) is summed, so each row starts with a " " label cell before Qty
			// and PLU.
			Assert.Equal(new object[] { " ", 2, 10 }, ((ArrayList)rows[0]).ToArray());
			Assert.Equal(new object[] { " ", 5, 12 }, ((ArrayList)rows[1]).ToArray());
			// The total quantity is 2 + 5 = 7. The PLU cell of the total row is blank.
			Assert.Equal(7, ((ArrayList)rows[2])[1]);
			Assert.Equal("", ((ArrayList)rows[2])[2]);
			Assert.Equal(3, generator.GetDisplayProdReportFieldNames().Count);
		}

		private class TestReportBuilder : ReportBuilder
		{
			public TestReportBuilder(string xml_name, ArrayList aFields, string condition) : base(xml_name)
			{
				// The column layout comes from the fields first. The title and condition are set
				// after that.
				InitReportBuilderTitle(aFields);
				reportTitle = "Test Report";
				printCondition = condition;
			}
		}

		[Fact]
		public void BuilderLaysOutColumnsAndWritesTheReport()
		{
			ArrayList aFields = new ArrayList { Field(5, "Qty", true, 1), Field(3, "PLU", false, 2) };
			string sFile = Path.Combine(m_sFolder, "Test", "Report.xml");
			// The tab in the condition must survive the round trip into the Condition attribute.
			TestReportBuilder builder = new TestReportBuilder(sFile, aFields, "Date Range:1 - 2\tScale: All");
			// The first header entry is the blank label column; each row gives its label cell
			// first, then its field values.
			builder.Write(new ArrayList { "     ", "Qty", "PLU" },
				new ArrayList { new ArrayList { " ", 2, 10 }, new ArrayList { "Total", 2, "" } });

			XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
			doc.Load(sFile);
			Assert.Equal("Test Report", doc.DocumentElement.GetAttribute("Title"));
			Assert.Equal("Date Range:1 - 2\tScale: All", doc.DocumentElement.GetAttribute("Condition"));
			List<XmlElement> columns = doc.SelectNodes("/Report/Columns/Column").Cast<XmlElement>().ToList();
			Assert.Equal(3, columns.Count);
			// The label column is 15 wide, then each field its edit width, right aligned.
			Assert.Equal(new[] { "15", "8", "8" }, columns.Select(c => c.GetAttribute("Width")).ToArray());
			Assert.All(columns, c => Assert.Equal("Far", c.GetAttribute("Align")));
			List<XmlElement> rows = doc.SelectNodes("/Report/Rows/Row").Cast<XmlElement>().ToList();
			Assert.Equal(2, rows.Count);
			Assert.Equal(new[] { " ", "2", "10" }, rows[0].SelectNodes("Cell").Cast<XmlElement>().Select(c => c.InnerText).ToArray());
		}

		[Fact]
		public void SelectionListListsTheRecordsOfATable()
		{
			OnWindowThread(() =>
			{
				SlpDataTableId nTableId = SlpDataTableId.SlpNutriPointUnit;
				Teltavik.Slp.SlpDbServer.SlpDbServer server = new Teltavik.Slp.SlpDbServer.SlpDbServer(DataFolder);

				// Three records stored in the table.
				SlpDbTable table = new SlpDbTable(server, nTableId);
				DataTable dataTable;
				Assert.Equal(SlpErrCode.ERR_NONE, table.Get(out dataTable));
				// Records are stored out of order (3, 1, 2), so the list's order must come from
				// sorting by record number, not from storage order.
				foreach (long nRecNo in new long[] { 3, 1, 2 })
				{
					DataRow row = dataTable.NewRow();
					table.SetDefaults(row, nRecNo);
					dataTable.Rows.Add(row);
				}
				table.Update(dataTable);

				// A dialog's rows as read back from the server, in record order.
				SlpDbTable readTable = new SlpDbTable(server, nTableId);
				DataTable readRows;
				readTable.Get(out readRows);
				List<DataRow> aRows = readRows.Rows.Cast<DataRow>().OrderBy(r => readTable.GetRecordNo(r)).ToList();

				using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
				{
					SelectionListControl list = new SelectionListControl();
					list.Dock = System.Windows.Forms.DockStyle.Fill;
					form.Controls.Add(list);
					form.Show();
					List<int> aSelected = new List<int>();
					list.DataTableId = nTableId;
					list.m_nSelectMode = SelectionListMode.Select;
					list.m_aColumns.Add(new SelectionListCtrlColumn(100, "No."));
					// Returning false for an index past the end tells the list there are no more
					// items. The tag keeps the DataRow for each item.
					list.GetItemData = delegate(int nIdx, ref string[] aStrings, ref object tag)
					{
						if (nIdx >= aRows.Count)
							return false;
						aStrings[0] = readTable.GetRecordNo(aRows[nIdx]).ToString();
						tag = aRows[nIdx];
						return true;
					};
					list.DoSelectedIndexChanged = delegate(int nIdx) { aSelected.Add(nIdx); };
					bool bChosen = false;
					list.DoSelect = delegate { bChosen = true; };

					list.RefreshItems();

					Assert.Equal(new[] { "1", "2", "3" }, list.listItem.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text).ToArray());
					// After a refresh the first item is selected. In Select mode only the Select
					// button is shown, not Add.
					Assert.Equal(0, list.GetSelectedItem());
					Assert.True(list.buttonSelect.Visible);
					Assert.False(list.buttonAdd.Visible);

					// Selecting item 2 must go through DoSelectedIndexChanged. Clicking Select
					// must call DoSelect and leave m_nSelectionIdx at 2.
					list.SelectItem(2);
					Assert.Contains(2, aSelected);
					list.buttonSelect.PerformClick();
					Assert.True(bChosen);
					Assert.Equal(2, list.m_nSelectionIdx);

					// A record deleted by the dialog leaves the list on the next refresh.
					aRows.RemoveAt(0);
					list.RefreshItems();
					Assert.Equal(new[] { "2", "3" }, list.listItem.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text).ToArray());
				}
			});
		}

		[Fact]
		public void SelectionListAddsWhatTheDialogAdded()
		{
			OnWindowThread(() =>
			{
				List<string> aNames = new List<string> { "A", "C" };
				using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
				{
					SelectionListControl list = new SelectionListControl();
					list.Dock = System.Windows.Forms.DockStyle.Fill;
					form.Controls.Add(list);
					form.Show();
					list.m_nSelectMode = SelectionListMode.AddEditDelete;
					list.m_aColumns.Add(new SelectionListCtrlColumn(100, "Name"));
					list.GetItemData = delegate(int nIdx, ref string[] aStrings, ref object tag)
					{
						if (nIdx >= aNames.Count)
							return false;
						aStrings[0] = aNames[nIdx];
						return true;
					};
					// DoAdd inserts "B" between "A" and "C" and reports its index 1 as new. The
					// list must then show A, B, C with index 1 selected.
					list.DoAdd = delegate(ref int nIdx, ref bool bIsNew)
					{
						aNames.Insert(1, "B");
						nIdx = 1;
						bIsNew = true;
						return true;
					};
					list.RefreshItems();
					list.buttonAdd.PerformClick();

					Assert.Equal(new[] { "A", "B", "C" }, list.listItem.Items.Cast<System.Windows.Forms.ListViewItem>().Select(i => i.Text).ToArray());
					Assert.Equal(1, list.GetSelectedItem());
				}
			});
		}

		private class Line
		{
			/// <summary>
			/// The properties No and Name become the columns of the text the report writes.
			/// </summary>
			public int No { get; set; }
			public string Name { get; set; }
		}

		private class LineReport : GrapeCity.ActiveReports.SectionReport
		{
			public override string ReportName
			{
				// The hash code makes the name, and so the output file name, differ between
				// instances.
				get { return "LineReport_" + GetHashCode().ToString(); }
			}
		}

		[Fact]
		public void ReportRendererStandInWritesTheReportItRan()
		{
			OnWindowThread(() =>
			{
				using (LineReport report = new LineReport())
				{
					report.DataSource = new List<Line> { new Line { No = 1, Name = "Apples" }, new Line { No = 2, Name = "Pears" } };
					// Running the report fills Document and writes ReportName + ".txt" under
					// OUTPUT_FOLDER of the base directory. The file has a tab-separated header of
					// property names, then one line per item.
					report.Run();

					Assert.Single(report.Document.Pages);
					string sFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GrapeCity.ActiveReports.SectionReport.OUTPUT_FOLDER, report.ReportName + ".txt");
					string[] lines = File.ReadAllLines(sFile);
					// The file is deleted before the asserts, so a failing assert does not leave
					// it behind.
					File.Delete(sFile);
					Assert.Contains("No\tName", lines);
					Assert.Contains("1\tApples", lines);
					Assert.Contains("2\tPears", lines);
				}
			});
		}

		[Fact]
		public void MediaPlayerStandInReadsTheLengthOfAnMp4()
		{
			OnWindowThread(() =>
			{
				// ftyp box, then moov with a version 0 mvhd: time scale 1000, duration 7500.
				List<byte> file = new List<byte>();
				// A 16-byte ftyp box comes first, which the reader has to skip by its size before
				// it reaches moov.
				file.AddRange(Box("ftyp", new byte[] { (byte)'i', (byte)'s', (byte)'o', (byte)'m', 0, 0, 2, 0 }));
				// Version byte 0 and three flag bytes, so the reader takes the 32-bit layout.
				List<byte> mvhd = new List<byte> { 0, 0, 0, 0 };
				// 8 bytes of creation and modification time, which the reader skips.
				mvhd.AddRange(new byte[8]);
				mvhd.AddRange(BigEndian(1000));
				mvhd.AddRange(BigEndian(7500));
				// Pads the body to the 100 bytes of a version 0 mvhd; the reader stops after the
				// duration.
				mvhd.AddRange(new byte[80]);
				// mvhd is nested in moov, as the reader only looks for mvhd inside moov. The
				// duration is 7500 / 1000 = 7.5 seconds.
				file.AddRange(Box("moov", Box("mvhd", mvhd.ToArray())));
				string sFile = Path.Combine(m_sFolder, "clip.mp4");
				File.WriteAllBytes(sFile, file.ToArray());

				using (AxWMPLib.AxWindowsMediaPlayer player = new AxWMPLib.AxWindowsMediaPlayer())
				{
					List<int> aStates = new List<int>();
					player.PlayStateChange += delegate(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e) { aStates.Add(e.newState); };
					// Setting URL opens the file as currentMedia. play does nothing while URL is
					// empty, so it must be set first.
					player.URL = sFile;
					Assert.Equal(7.5, player.currentMedia.duration, 3);
					player.Ctlcontrols.stop();
					player.Ctlcontrols.play();
					// After stop and then play, the last state reported is Playing (3).
					Assert.Equal((int)WMPLib.WMPPlayState.wmppsPlaying, aStates[aStates.Count - 1]);
				}
			});
		}

		private static byte[] Box(string sType, byte[] abBody)
		{
			List<byte> box = new List<byte>();
			// A box's size counts its 8-byte header. For example, the mvhd box here is 8 + 100 =
			// 108 bytes and the moov around it is 116.
			box.AddRange(BigEndian(8 + abBody.Length));
			box.AddRange(System.Text.Encoding.ASCII.GetBytes(sType));
			box.AddRange(abBody);
			return box.ToArray();
		}

		private static byte[] BigEndian(int nValue)
		{
			// Most significant byte first, the order the MP4 reader expects. Each cast keeps the
			// low 8 bits, so 1000 gives 0, 0, 3, 232.
			return new[] { (byte)(nValue >> 24), (byte)(nValue >> 16), (byte)(nValue >> 8), (byte)nValue };
		}
	}
}
