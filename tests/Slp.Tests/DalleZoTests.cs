/*
 * Checks three things about a TCP service. It answers blocks sent by an indicator and writes them
 * to a transaction file. A listener whose port is already taken logs the failure. Stopping closes
 * every client connection. The service's settings are reached by reflection and changed within
 * each test, and PORT is put back afterwards. Each connection is a real loopback socket pair: the
 * test writes as the indicator on one end while a ClientHandler owns the accepted end.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DalleZo;
using Xunit;

namespace Slp.Tests
{
	public class DalleZoTests
	{
		/// <summary>
		/// Fixed 16 bytes that Block puts in front of every block's text.
		/// </summary>
		static readonly byte[] Header = { 0x20, 0x03, 0x11, 0x00, 0x00, 0x00, 0x00, 0x40, 0x20, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0A };

		/// <summary>
		/// Looks up the service assembly's settings class by name and reads its static Default
		/// property, so GetValue is given no target.
		/// </summary>
		static ApplicationSettingsBase Settings()
		{
			return (ApplicationSettingsBase)typeof(ClientHandler).Assembly.GetType("DalleZo.Properties.Settings").GetProperty("Default").GetValue(null, null);
		}

		static global::DalleZo.DalleZo NewService()
		{
			EntryAssembly.Folder(typeof(ClientHandler).Assembly);
			return new global::DalleZo.DalleZo();
		}

		// A connected pair on loopback: the indicator's end and the service's accepted socket.
		static Socket Accept(TcpListener listener, TcpClient indicator)
		{
			indicator.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
			return listener.AcceptSocket();
		}

		/// <summary>
		/// Builds one block as the indicator sends it: Header, then the ASCII of the code, CRLF and
		/// the records. Block("02", "3,PLUM,300\r\n") gives the 16 header bytes followed by the 16
		/// characters of "02\r\n3,PLUM,300\r\n".
		/// </summary>
		static byte[] Block(string code, string records)
		{
			MemoryStream ms = new MemoryStream();
			ms.Write(Header, 0, Header.Length);
			byte[] text = Encoding.ASCII.GetBytes(code + "\r\n" + records);
			ms.Write(text, 0, text.Length);
			return ms.ToArray();
		}

		/// <summary>
		/// Reads a 26-byte answer, looping because one Read may return fewer bytes. read starts at
		/// 1 so the loop runs at least once, and a Read of 0 ends it early with the remaining bytes
		/// left zero.
		/// </summary>
		static byte[] Answer(NetworkStream stream)
		{
			byte[] answer = new byte[26];
			for (int n = 0, read = 1; n < answer.Length && read > 0; n += read)
				read = stream.Read(answer, n, answer.Length - n);
			return answer;
		}

		[Fact]
		public void BlockIsAnsweredAndStoredInTranFile()
		{
			string dir = Path.Combine(Path.GetTempPath(), "dallezo-" + Guid.NewGuid().ToString("N"));
			ApplicationSettingsBase settings = Settings();
			settings["OUTPUTFOLDER"] = dir;
			// One scale, with name and address at the same index; the transaction file checked
			// below is named from both.
			settings["SCALE_NAME"] = new StringCollection { "IndA" };
			settings["SCALE_IP"] = new StringCollection { IPAddress.Loopback.ToString() };
			NewService();
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				using (TcpClient indicator = new TcpClient())
				{
					ClientHandler handler = new ClientHandler(Accept(listener, indicator));
					global::DalleZo.DalleZo.addNewClient(handler);
					handler.StartRead();
					NetworkStream stream = indicator.GetStream();
					stream.ReadTimeout = 10000;

					byte[] first = Block("01", "1,APPLE,100\r\n2,PEAR,200\r\n");
					stream.Write(first, 0, first.Length);
					byte[] answer = Answer(stream);
					byte[] second = Block("02", "3,PLUM,300\r\n4,FIG,400\r\n");
					stream.Write(second, 0, second.Length);
					// This answer is only awaited, so the file is read after the service has
					// replied to both blocks.
					Answer(stream);

					Assert.Equal(new byte[] { 0x20, 0x03, 0x22, 0x00, 0x00, 0x00, 0x00, 0x1A, 0x20, 0x03, 0x00, 0x00, 0x00, 0x00, 0x00, 0x0A, 0x30, 0x31, 0x30, 0x30, 0x30, 0x30, 0x30, 0x30, 0x0D, 0x0A }, answer);
					// The first block goes in whole, later blocks without their header line.
					string tran = File.ReadAllText(Path.Combine(dir, "IndA(" + IPAddress.Loopback + ")Tran.txt"), Encoding.Default);
					Assert.Equal(Encoding.Default.GetString(first) + "3,PLUM,300\r\n4,FIG,400\r\n", tran);
					ClientHandler.Close(handler);
				}
			}
			finally
			{
				listener.Stop();
				if (Directory.Exists(dir)) Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void PortInUseIsLoggedAndEndsTheListener()
		{
			global::DalleZo.DalleZo service = NewService();
			ApplicationSettingsBase settings = Settings();
			// The address the service listens on: the last IPv4 address DNS gives for the host
			IPAddress host = null;
			foreach (IPAddress ip in Dns.GetHostEntry(Dns.GetHostName()).AddressList)
				if (ip.AddressFamily == AddressFamily.InterNetwork) host = ip;
			// Holds a free port on that same address, so the service trying that address and port
			// finds it in use.
			TcpListener other = new TcpListener(host, 0);
			other.Start();
			object oldPort = settings["PORT"];
			string log = Path.Combine(EntryAssembly.Folder(typeof(ClientHandler).Assembly), (string)settings["LOG_FILENAME"]);
			// Only log text written after this point is searched, so older entries cannot satisfy
			// the assertion.
			long nLogged = File.Exists(log) ? new FileInfo(log).Length : 0;
			try
			{
				settings["PORT"] = ((IPEndPoint)other.LocalEndpoint).Port;
				// Run here rather than on the service's thread, where an escaping exception ends the process
				TestHelpers.CallHandler(service, "ServerListen");
				Assert.Contains("ServerListen:", File.ReadAllText(log, Encoding.Default).Substring((int)nLogged));
			}
			finally
			{
				settings["PORT"] = oldPort;
				other.Stop();
			}
		}

		[Fact]
		public void StopClosesEveryConnection()
		{
			global::DalleZo.DalleZo service = NewService();
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				using (TcpClient first = new TcpClient())
				using (TcpClient second = new TcpClient())
				{
					// Handlers go straight into the shared static list, and OnStop must close and
					// remove both.
					global::DalleZo.DalleZo.listClientHandler.Add(new ClientHandler(Accept(listener, first)));
					global::DalleZo.DalleZo.listClientHandler.Add(new ClientHandler(Accept(listener, second)));
					TestHelpers.CallHandler(service, "OnStop");
					Assert.Empty(global::DalleZo.DalleZo.listClientHandler);
				}
			}
			finally
			{
				listener.Stop();
			}
		}
	}
}
