using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DalleZo;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.SlpClientTools.Indicator;
using Teltavik.Slp.UI.WinControls;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// DalleZo, the indicator socket service, taking the indicators' blocks: in its SLP link mode
	/// installed below an SLP folder (the test's data folder with its client setup file,
	/// SlpScripting.dll and SlpDbServer.dll) and started as the service starts, in a domain of its
	/// own whose program is that copy; in its plain mode as the other DalleZo tests run it.
	/// </summary>
	public class IndicatorLinkTests : DataFolderTests
	{
		static readonly byte[] Header = { 0x20, 0x03, 0x11, 0x00, 0x00, 0x00, 0x00, 0x40, 0x20, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0A };

		static byte[] Block(string code, string records)
		{
			return Header.Concat(Encoding.ASCII.GetBytes(code + "\r\n" + records)).ToArray();
		}

		/// <summary>Sends a block and reads the answer.</summary>
		static byte[] Exchange(NetworkStream stream, byte[] block)
		{
			stream.ReadTimeout = 20000;
			stream.Write(block, 0, block.Length);
			byte[] answer = new byte[26];
			for (int n = 0, read = 1; n < answer.Length && read > 0; n += read)
				read = stream.Read(answer, n, answer.Length - n);
			return answer;
		}

		/// <summary>
		/// Three indicators send blocks at once while connections reload the setup (plain mode,
		/// scalesetup.txt beside the program): each block is filed under its indicator's name.
		/// </summary>
		[Fact]
		public void BlocksSentWhileTheSetupReloadsAreFiledUnderTheirIndicatorsNames()
		{
			string dir = Path.Combine(Path.GetTempPath(), "h17-dallezo-" + Guid.NewGuid().ToString("N"));
			string sSetupFile = Path.Combine(EntryAssembly.Folder(typeof(ClientHandler).Assembly), "scalesetup.txt");
			string[] aAddresses = { "127.0.0.1", "127.0.0.2", "127.0.0.3" };
			File.WriteAllText(sSetupFile, "SocketOutputFolder=" + dir + "\r\n" + string.Concat(aAddresses.Select((a, i) =>
				"ScaleName=Ind" + i + ",ScaleID=" + (i + 1) + ",ScaleNo=" + (i + 1) + ",IP=" + a + "\r\n")));
			global::DalleZo.DalleZo service = new global::DalleZo.DalleZo();
			MethodInfo reload = typeof(global::DalleZo.DalleZo).GetMethod("ReadSetupFile", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			reload.Invoke(service, null);
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			bool bDone = false;
			Thread reloads = new Thread(() =>
			{
				for (; !bDone; Thread.Sleep(1))
					reload.Invoke(service, null);
			});
			List<TcpClient> indicators = aAddresses.Select(a => new TcpClient(new IPEndPoint(IPAddress.Parse(a), 0))).ToList();
			try
			{
				foreach (TcpClient indicator in indicators)
				{
					indicator.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
					ClientHandler handler = new ClientHandler(listener.AcceptSocket());
					global::DalleZo.DalleZo.addNewClient(handler);
					handler.StartRead();
				}
				reloads.Start();
				List<Exception> aErrors = new List<Exception>();
				Thread[] senders = indicators.Select(indicator => new Thread(() =>
				{
					try
					{
						for (int n = 0; n < 30; n++)
							Exchange(indicator.GetStream(), Block("01", "1,APPLE,100\r\n2,PEAR,200\r\n"));
					}
					catch (Exception ex)
					{
						lock (aErrors) aErrors.Add(ex);
					}
				})).ToArray();
				foreach (Thread sender in senders)
					sender.Start();
				foreach (Thread sender in senders)
					sender.Join();

				Assert.Empty(aErrors);
				Assert.Equal(aAddresses.Select((a, i) => "Ind" + i + "(" + a + ")Tran.txt"), Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f));
			}
			finally
			{
				bDone = true;
				reloads.Join();
				for (int i = global::DalleZo.DalleZo.listClientHandler.Count - 1; i >= 0; i--)
					ClientHandler.Close(global::DalleZo.DalleZo.listClientHandler[i]);
				indicators.ForEach(indicator => indicator.Close());
				listener.Stop();
				File.Delete(sSetupFile);
				if (Directory.Exists(dir)) Directory.Delete(dir, true);
			}
		}
	}

	/// <summary>
	/// The indicator reports, reached from the main window's Indicator menu behind the licence
	/// check, over indicator production records stored in the table the reports read.
	/// </summary>
	[Collection("ReportForms")]
	public class IndicatorReportTests : DataFolderTests
	{
		/// <summary>
		/// Stores indicator production records as they come from an indicator today: item 501
		/// twice (1.25 kg, 1 pack; 2.5 kg, 3 packs) and item 502 once (0.75 kg, 2 packs).
		/// </summary>
		private static void StoreRecords(SlpClient client)
		{
			SlpDbTable table = client.GetProdTable(SlpProdTableId.ALL);
			DataTable rows;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(out rows));
			foreach (object[] record in new[] {
				new object[] { 501, "A501", "APPLE", "1.25", 1 },
				new object[] { 502, "A502", "PEAR", "0.75", 2 },
				new object[] { 501, "A501", "APPLE", "2.5", 3 } })
			{
				DataRow row = rows.NewRow();
				table.SetDefaults(row, 0);
				table.SetValue(row, 0, DateTime.Today);
				table.SetValue(row, 1, "09:30:00");
				table.SetValue(row, 2, 1);
				table.SetValue(row, 7, 1);
				table.SetValue(row, 9, "kg");
				int[] aColumns = { 20, 25, 52, 8, 10 };
				for (int i = 0; i < aColumns.Length; i++)
					table.SetValue(row, aColumns[i], record[i]);
				rows.Rows.Add(row);
			}
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
		}

		/// <summary>Prints the report chosen (the report file is written, the missing printer told) and gives its columns and rows.</summary>
		private static List<string[]> Print(Form form, int nReport)
		{
			TestHelpers.All(form).OfType<ComboBoxEx>().Single(c => c.Name == "comboReport").SelectedIndex = nReport;
			string sReport = Path.Combine(Application.StartupPath, form.GetType().Name + "Report.xml");
			File.Delete(sReport);
			form.Controls.OfType<ButtonEx>().First(b => b.ButtonType == ButtonEx.ButtonTypes.Print).PerformClick();
			XmlDocument doc = new XmlDocument();
			doc.Load(sReport);
			File.Delete(sReport);
			List<string[]> rows = new List<string[]> { doc.SelectNodes("Report/Columns/Column").Cast<XmlElement>().Select(c => c.GetAttribute("Name")).ToArray() };
			rows.AddRange(doc.SelectNodes("Report/Rows/Row").Cast<XmlElement>()
				.Select(row => row.SelectNodes("Cell").Cast<XmlElement>().Select(c => c.InnerText).ToArray()));
			return rows;
		}

		[Fact]
		public void TheIndicatorMenuPrintsTheDailyAndItemTotalsOfTheStoredRecords()
		{
			List<string[]> daily = null, items = null;
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				try
				{
					StoreRecords(client);
					using (Driver driver = new Driver(main))
					{
						driver.On("IzReportForm", form =>
						{
							daily = Print(form, 0);
							items = Print(form, 2);
							form.Close();
						});
						FindEntry(main.Menu, "Indicator/Reports").PerformClick();
					}
				}
				finally
				{
					main.Close();
					main.Dispose();
					client.Shutdown();
				}
			});

			Assert.Equal(new[] { " ", "Date", "Weight(kg)", "Count" }, daily[0]);
			Assert.Equal(new[] { "", DateTime.Today.ToShortDateString(), "4.5", "6" }, daily[1]);
			Assert.Equal(new[] { " ", "Item No.", "Item Name", "Item Code", "Weight(kg)", "Count" }, items[0]);
			Assert.Equal(new[] { "", "501", "APPLE", "A501", "3.75", "4" }, items[1]);
			Assert.Equal(new[] { "", "502", "PEAR", "A502", "0.75", "2" }, items[3]);
			Assert.Equal(new[] { "Total", "", "", "", "4.5", "6" }, items.Last());
		}

		[Fact]
		public void EachReportPutsTheWeightUnitOnItsOwnHeading()
		{
			SlpClient client = Connect();
			new IzDailyTotalGenerator(client);
			new IzHourlyTotalGenerator(client);

			Assert.Contains("Weight(kg)", new IzItemTotalGenerator(client).GetDisplayFieldNames().Cast<string>());
			Assert.Contains(theApp.theSetup.m_SlpSetupIzProdTransaction.m_aIzTransactionProdFields.m_aFields.Cast<SlpField>(), f => f.m_sName == "Weight");
		}
	}
}
