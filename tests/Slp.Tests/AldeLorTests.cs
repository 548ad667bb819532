/*
 * Tests FtpOperateThread.DoAction against a local FTP server that a Python script runs on a free
 * loopback port. The cases are an upload then a download, a server started with "--scale" that
 * writes no answer files, and a port with nothing listening. AgainstStandIn gives each case a
 * fresh temporary root for the server plus a port, then kills the process and deletes the root
 * whether the case passes or fails. Indicator and Para build the two arguments DoAction takes.
 * Files go in and come back through the folder that Folder returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using AldeLor;
using TeltavikDriver;
using Xunit;

namespace Slp.Tests
{
	public class AldeLorTests
	{
		/// <summary>
		/// The tests write items.csv into this folder and expect the answer and downloaded files to
		/// appear there.
		/// </summary>
		static string Folder()
		{
			return EntryAssembly.Folder(typeof(AldeLorExample.Program).Assembly);
		}

		static int FreePort()
		{
			// Binding to port 0 makes the operating system pick a free port. The listener is
			// stopped before returning so the server process can bind the same number.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		static SETUP_DEF Indicator(string name, int port)
		{
			SETUP_DEF setupDef = new SETUP_DEF();
			setupDef.Ip = IPAddress.Loopback.ToString();
			setupDef.Port = port;
			setupDef.User = "indicator";
			setupDef.Password = "indicator";
			setupDef.ScaleName = name;
			setupDef.ScaleNo = "1";
			return setupDef;
		}

		/// <summary>
		/// originalFileName names a file in Folder(), as the tests write it there first.
		/// </summary>
		static FtpOperatePara Para(TeltavikDriver.Process process, string file)
		{
			FtpOperatePara para = new FtpOperatePara();
			para.processType = process;
			para.dataType = 0;
			para.originalFileName = file;
			return para;
		}

		// Starts stubs/ftp_indicator.py serving root (with its options), and waits until it takes connections.
		internal static System.Diagnostics.Process StartStandIn(string root, int port, string options = "", [CallerFilePath] string here = "")
		{
			// CallerFilePath fills in this source file's path, so the script is found two
			// directories above its folder, under stubs, wherever the tests run from.
			string stub = Path.Combine(Path.GetDirectoryName(here), "..", "..", "stubs", "ftp_indicator.py");
			System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("/usr/bin/python3", "\"" + stub + "\" \"" + root + "\" " + port + " " + options);
			psi.UseShellExecute = false;
			psi.RedirectStandardError = true;
			System.Diagnostics.Process ftp = System.Diagnostics.Process.Start(psi);
			// Standard error is redirected and read asynchronously into a handler that drops it,
			// so the server never blocks writing to a full pipe.
			ftp.ErrorDataReceived += (s, e) => { };
			ftp.BeginErrorReadLine();
			// Polls the port every 100 ms until a connection succeeds. The SocketException is
			// rethrown once tries reaches 100 (101 refused attempts, about 10 seconds) or as soon
			// as the server process has exited.
			for (int tries = 0; ; tries++)
			{
				try
				{
					using (TcpClient probe = new TcpClient())
						probe.Connect(IPAddress.Loopback, port);
					return ftp;
				}
				catch (SocketException)
				{
					if (tries == 100 || ftp.HasExited)
						throw;
					System.Threading.Thread.Sleep(100);
				}
			}
		}

		// Starts the stand-in with options on a fresh temporary root, runs test with its root and port,
		// then stops the stand-in and deletes the root.
		static void AgainstStandIn(string options, Action<string, int> test)
		{
			// A new Guid in "N" form gives each run its own root, so runs never see each other's
			// files.
			string root = Path.Combine(Path.GetTempPath(), "indicator-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(root);
			int port = FreePort();
			System.Diagnostics.Process ftp = StartStandIn(root, port, options);
			try
			{
				test(root, port);
			}
			finally
			{
				// The server is killed before its root is deleted, so the process no longer holds
				// the directory.
				ftp.Kill();
				Directory.Delete(root, true);
			}
		}

		[Fact]
		public void UploadThenDownloadAgainstStandIn()
		{
			string folder = Folder();
			AgainstStandIn("", (root, port) =>
			{
				File.WriteAllText(Path.Combine(folder, "items.csv"), "1,APPLE,100\r\n");

				// The upload stores items.csv's text in the server root as ITEMCSV.TXT. The answer
				// file ITEMCSV.ANS must end up in the local folder and be gone from the server.
				FtpOperateThreadRes res = new FtpOperateThread().DoAction(Indicator("IndA", port), Para(TeltavikDriver.Process.upload, "items.csv"));
				Assert.Equal(0, res.sts);
				Assert.True(res.isScaleSuccess);
				Assert.Equal("1,APPLE,100\r\n", File.ReadAllText(Path.Combine(root, "ITEMCSV.TXT")));
				Assert.True(File.Exists(Path.Combine(folder, "ITEMCSV.ANS")));
				Assert.False(File.Exists(Path.Combine(root, "ITEMCSV.ANS")));

				// The download saves the server's file under the scale name and IP. It leaves
				// ITEMDEL.TXT with the same text on the server and moves ITEMDEL.ANS to the local
				// folder.
				res = new FtpOperateThread().DoAction(Indicator("IndA", port), Para(TeltavikDriver.Process.download, "items.csv"));
				Assert.Equal(0, res.sts);
				Assert.Equal("1,APPLE,100\r\n", File.ReadAllText(Path.Combine(folder, "IndA(" + IPAddress.Loopback + ")ITEMCSV.TXT")));
				Assert.Equal("1,APPLE,100\r\n", File.ReadAllText(Path.Combine(root, "ITEMDEL.TXT")));
				Assert.True(File.Exists(Path.Combine(folder, "ITEMDEL.ANS")));
				Assert.False(File.Exists(Path.Combine(root, "ITEMDEL.ANS")));
			});
		}

		[Fact]
		public void MissingAnswerFileEndsWithStatus9()
		{
			string folder = Folder();
			// With --scale the stand-in writes no answer files, as a terminal that never answers
			AgainstStandIn("--scale", (root, port) =>
			{
				File.WriteAllText(Path.Combine(folder, "items.csv"), "1,APPLE,100\r\n");

				FtpOperateThreadRes res = null;
				// DoAction runs on a background thread so an endless wait cannot hold the test
				// past the 60-second Join. res is read only after Join has returned true.
				System.Threading.Thread run = new System.Threading.Thread(
					() => res = new FtpOperateThread().DoAction(Indicator("IndSilent", port), Para(TeltavikDriver.Process.upload, "items.csv")));
				run.IsBackground = true;
				run.Start();
				Assert.True(run.Join(TimeSpan.FromSeconds(60)), "the wait for the answer file never ended");
				Assert.Equal(9, res.sts);
				Assert.False(res.isScaleSuccess);
				// The data file still reaches the server; only the missing answer turns the result
				// into status 9.
				Assert.Equal("1,APPLE,100\r\n", File.ReadAllText(Path.Combine(root, "ITEMCSV.TXT")));
			});
		}

		[Fact]
		public void RefusedConnectionEndsWithStatus9AfterTheRetries()
		{
			string folder = Folder();
			// This case has no server, so the input file is written here directly.
			File.WriteAllText(Path.Combine(folder, "items.csv"), "1,APPLE,100\r\n");
			// The log is appended to; an earlier run's is left out
			string sLog = Path.Combine(folder, "IndRefused(" + IPAddress.Loopback + ")FtpLog.txt");
			File.Delete(sLog);

			// FreePort returns a port nobody listens on, so every connection attempt is refused.
			FtpOperateThreadRes res = new FtpOperateThread().DoAction(Indicator("IndRefused", FreePort()), Para(TeltavikDriver.Process.upload, "items.csv"));

			Assert.Equal(9, res.sts);
			Assert.False(res.isScaleSuccess);
			string log = File.ReadAllText(sLog);
			// Exactly three log lines containing "FTP UPLOAD" are expected, one per connection
			// attempt.
			Assert.Equal(3, log.Split('\n').Count(line => line.Contains("FTP UPLOAD")));
		}
	}
}
