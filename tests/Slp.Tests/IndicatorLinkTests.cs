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

		/// <summary>The address DalleZo listens on: the last IPv4 address DNS gives for the host</summary>
		static readonly string HostAddress = Dns.GetHostEntry(Dns.GetHostName()).AddressList
			.Last(a => a.AddressFamily == AddressFamily.InterNetwork).ToString();

		/// <summary>
		/// The service in the other domain, taken from its program (the copy below the SLP folder):
		/// started and stopped as the service controller does.
		/// </summary>
		public class LinkedService : MarshalByRefObject
		{
			private object m_Service;

			/// <param name="nPort">The port listened on while the site's setup can't be had</param>
			public void Start(int nPort)
			{
				Assembly program = Assembly.GetEntryAssembly();
				((ApplicationSettingsBase)program.GetType("DalleZo.Properties.Settings").GetProperty("Default").GetValue(null, null))["PORT"] = nPort;
				m_Service = Activator.CreateInstance(program.GetType("DalleZo.DalleZo"));
				m_Service.GetType().GetMethod("OnStart", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Service, new object[] { new string[0] });
			}

			public void Stop()
			{
				m_Service.GetType().GetMethod("OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Service, null);
			}
		}

		/// <summary>The indicators' connections, left open until the service has stopped</summary>
		private readonly List<TcpClient> m_aIndicators = new List<TcpClient>();

		/// <summary>
		/// Runs DalleZo installed below the test's folder while a case sends to it; the port is
		/// the one it listens on when it can't take the site's. The service is stopped while the
		/// indicators' connections are open.
		/// </summary>
		private void WhileLinkedServiceRuns(int nPort, Action run)
		{
			string sBin = Path.GetDirectoryName(new Uri(typeof(IndicatorLinkTests).Assembly.CodeBase).LocalPath);
			string sDalleZo = Path.Combine(m_sFolder, "DalleZo");
			Directory.CreateDirectory(sDalleZo);
			Directory.CreateDirectory(Path.Combine(m_sFolder, "Logs"));
			foreach (string sFile in new[] { "DalleZo.exe", "DalleZo.exe.config" })
				File.Copy(Path.Combine(sBin, sFile), Path.Combine(sDalleZo, sFile), true);
			foreach (string sFile in new[] { "SlpScripting.dll", "SlpDbServer.dll" })
				File.Copy(Path.Combine(sBin, sFile), Path.Combine(m_sFolder, sFile), true);

			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = sBin;
			setup.ConfigurationFile = Path.Combine(sDalleZo, "DalleZo.exe.config");
			AppDomain domain = AppDomain.CreateDomain("h17-DalleZo", null, setup);
			try
			{
				domain.ExecuteAssembly(Path.Combine(sDalleZo, "DalleZo.exe"));
				LinkedService service = (LinkedService)domain.CreateInstanceAndUnwrap(typeof(LinkedService).Assembly.FullName, typeof(LinkedService).FullName);
				service.Start(nPort);
				try
				{
					run();
				}
				finally
				{
					service.Stop();
					m_aIndicators.ForEach(indicator => indicator.Close());
					m_aIndicators.Clear();
				}
			}
			finally
			{
				AppDomain.Unload(domain);
			}
		}

		/// <summary>A port no one listens on.</summary>
		static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Any, 0);
			listener.Start();
			int nPort = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return nPort;
		}

		/// <summary>
		/// The site as the setup screens store it: the users of a fresh installation (and a user
		/// Indicator), the socket server port and an IZ-7000 indicator at an address.
		/// </summary>
		private SlpClient SetUpSite(bool bIndicatorUser, int nPort, string sIndicatorAddress)
		{
			SlpClient client = Connect();
			ChangeSetup<SlpUsers>(client, SlpSetupType.Users, users => { });
			if (bIndicatorUser)
				AddIndicatorUser(client);
			ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, general => general.m_nSocketServerPortNo = nPort);
			SetIndicatorAddress(client, sIndicatorAddress);
			return client;
		}

		static void AddIndicatorUser(SlpClient client)
		{
			ChangeSetup<SlpUsers>(client, SlpSetupType.Users, users =>
			{
				SlpUser profile = new SlpUser();
				profile.m_sName = "Indicator";
				profile.m_aUsers.Add(new SlpUserName("Indicator", "Indicator"));
				users.m_aUserDefs.Add(profile);
			});
		}

		static void SetIndicatorAddress(SlpClient client, string sIndicatorAddress)
		{
			ChangeSetup<SlpScaleSettings>(client, SlpSetupType.ScaleSettings, settings =>
			{
				SlpIz7000ScaleDef scale = new SlpIz7000ScaleDef();
				scale.m_nId = 1;
				scale.m_sName = "IndA";
				scale.m_nMachineNo = 1;
				scale.m_sHostName = sIndicatorAddress;
				settings.m_aScaleDefs.Clear();
				settings.m_aScaleDefs.Add(scale);
			});
		}

		static byte[] Block(string code, string records)
		{
			return Header.Concat(Encoding.ASCII.GetBytes(code + "\r\n" + records)).ToArray();
		}

		/// <summary>Sends a block as an indicator of the host (once the service listens) and gives the answer.</summary>
		private byte[] Send(int nPort, byte[] block)
		{
			TcpClient indicator = new TcpClient();
			m_aIndicators.Add(indicator);
			for (DateTime end = DateTime.Now.AddSeconds(20); !indicator.Connected; Thread.Sleep(200))
			{
				try
				{
					indicator.Connect(IPAddress.Parse(HostAddress), nPort);
				}
				catch (SocketException)
				{
					if (DateTime.Now > end)
						throw;
				}
			}
			return Exchange(indicator.GetStream(), block);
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

		static ArrayList StoredRecords(SlpClient client)
		{
			ArrayList aRecords;
			string sToday = DateTime.Today.ToString("yyyy/MM/dd");
			Assert.Equal(SlpErrCode.ERR_NONE, client.GetSelectIzProdRecords(SlpProdTableId.ALL, null, sToday, sToday, out aRecords));
			return aRecords;
		}

		private string ServiceLog
		{
			get { return File.ReadAllText(Path.Combine(Path.Combine(m_sFolder, "Logs"), "ServerLog.txt")); }
		}

		[Fact]
		public void ABlockOfAnIndicatorTheSiteListsIsStoredWhereTheReportsReadIt()
		{
			int nPort = FreePort();
			SlpClient client = SetUpSite(true, nPort, HostAddress);
			byte[] answer = null;
			WhileLinkedServiceRuns(0, () =>
				answer = Send(nPort, Block("07", "501,A501,APPLE,1,1.250,kg,1\r\n502,A502,PEAR,1,0.750,kg,2\r\n")));

			Assert.Equal(new byte[] { 0x30, 0x37 }, answer.Skip(16).Take(2).ToArray());
			ArrayList aRecords = StoredRecords(client);
			Assert.Equal(2, aRecords.Count);
			ArrayList pear = (ArrayList)aRecords.Cast<ArrayList>().Single(r => (int)r[20] == 502);
			Assert.Equal(DateTime.Today, pear[0]);
			Assert.Equal(1, pear[2]);
			Assert.Equal(HostAddress, pear[5]);
			Assert.Equal(new object[] { "A502", "PEAR", 1, 0.75m, "kg", 2 }, new[] { pear[25], pear[52], pear[7], pear[8], pear[9], pear[10] });
			Assert.Contains("[Receive] Scale1(" + HostAddress + ")", ServiceLog);
		}

		[Fact]
		public void ARefusedLogOnAnUnknownAddressAndABlockWithoutRecordsStoreNothingAndAreLogged()
		{
			int nPort = FreePort();
			byte[] records = Block("01", "501,A501,APPLE,1,1.250,kg,1\r\n\r\n");
			// The site has no user Indicator: the service can't log on and listens where it is set to.
			SlpClient client = SetUpSite(false, nPort, HostAddress);
			WhileLinkedServiceRuns(nPort, () => Send(nPort, records));
			Assert.Contains("Unable to login to SLP - " + Teltavik.Slp.Utils.SlpUtils.GetErrorMessage(SlpErrCode.ERR_LoginPassword_Wrong), ServiceLog);
			Assert.Contains("Failed to import production data into SLP - Not logged on to SLP.", ServiceLog);

			AddIndicatorUser(client);
			WhileLinkedServiceRuns(0, () =>
			{
				Send(nPort, Block("02", "\r\n\r\n"));
				// The next connection reloads the setup: the indicator's address is no longer the site's.
				SetIndicatorAddress(client, "198.51.100.7");
				Send(nPort, records);
			});
			Assert.Contains("Failed to import production data into SLP - " + Teltavik.Slp.Utils.SlpUtils.GetErrorMessage(SlpErrCode.SLPERR_NO_DATA), ServiceLog);
			Assert.Contains("Failed to import production data into SLP - The address " + HostAddress + " is not an indicator of the site.", ServiceLog);
			Assert.Empty(StoredRecords(client));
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
