using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.WinControls;
using Xunit;

namespace Slp.Tests
{
	/// <summary>
	/// The preset dialogs' and the report forms' tests run on their own, after the others: the
	/// clients share their setup and the windows their display, so they keep clear of the other
	/// tests' windows and clients.
	/// </summary>
	[CollectionDefinition("PresetDialogs", DisableParallelization = true)]
	public class PresetDialogsCollection
	{
	}

	[CollectionDefinition("ReportForms", DisableParallelization = true)]
	public class ReportFormsCollection
	{
	}

	/// <summary>
	/// A test that works in a data folder of its own (removed afterwards): the client setup file
	/// in it names the server's data folder beside it, and the program started there (its work
	/// directory) and the clients made on the setup file use that data.
	/// </summary>
	public abstract class DataFolderTests : IDisposable
	{
		/// <summary>Folder of this test: the client setup file and the server's data folder</summary>
		protected readonly string m_sFolder;

		protected DataFolderTests()
		{
			m_sFolder = Path.Combine(Path.GetTempPath(), GetType().Name + "_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_sFolder);
			File.WriteAllText(SetupFile, "ServerHost=localhost\r\nServerDataFolder=" + DataFolder + "\r\n");
		}

		public virtual void Dispose()
		{
			try
			{
				Directory.Delete(m_sFolder, true);
			}
			catch (IOException)
			{
			}
		}

		protected string SetupFile
		{
			get { return Path.Combine(m_sFolder, "SlpClient.ini"); }
		}

		protected string DataFolder
		{
			get { return Path.Combine(m_sFolder, "ServerData"); }
		}

		/// <summary>A new client on the test's data folder, connected but not logged in.</summary>
		protected SlpClient NewClient(out SlpUserInfo userInfo)
		{
			SlpClient client = new SlpClient();
			client.m_sSetupFile = SetupFile;
			Assert.Equal(SlpErrCode.ERR_NONE, client.WinFormPreLoginInitialize(out userInfo));
			Assert.Equal(Path.GetFullPath(DataFolder), client.m_DbServer.m_sDataFolder);
			return client;
		}

		protected SlpClient NewClient()
		{
			SlpUserInfo userInfo;
			return NewClient(out userInfo);
		}

		/// <summary>A client of the test's data folder, connected and logged in as the administrator.</summary>
		protected SlpClient Connect()
		{
			SlpClient client = NewClient();
			Assert.Equal(SlpErrCode.ERR_NONE, client.UserLogin(SlpUsers.ADMINISTRATOR, string.Empty, false));
			return client;
		}

		/// <summary>The program's start up to the licence check, in this test's work directory.</summary>
		protected SlpClient StartToLicenceCheck(out SlpErrCode nErr)
		{
			SlpClient client;
			int nRemainingDay;
			nErr = Program.StartUpToLicence(m_sFolder, out client, out nRemainingDay);
			return client;
		}

		/// <summary>
		/// Begins behind the licence check: the start's client stores the users of a fresh
		/// installation (before anyone is logged on), logs on as their administrator and the main
		/// window is made; it is shown and left open for the case.
		/// </summary>
		protected SlpMainForm LogOnBehindTheCheck(out SlpClient client)
		{
			SlpErrCode nErr;
			client = StartToLicenceCheck(out nErr);
			Assert.Equal(SlpErrCode.ERR_feature_invalid, nErr);
			Assert.Equal(SlpErrCode.ERR_NONE, client.PutSetupObject(SlpSetupType.Users, new SlpUsers()));
			SlpMainForm form;
			Assert.Equal(SlpErrCode.ERR_NONE,
				Program.LogOnAndOpenMainWindow(client, SlpUsers.ADMINISTRATOR, string.Empty, -99, out form));
			Assert.NotNull(form);
			form.Show();
			Application.DoEvents();
			return form;
		}
	}

	/// <summary>
	/// What the tests of the screens share: the run's one window thread, the screens' controls
	/// and private fields, and the records and setup objects they work on.
	/// </summary>
	internal static class TestHelpers
	{
		/// <summary>Longest a case may take before it counts as hung (a message box left open, say)</summary>
		public const int CASE_TIMEOUT_MS = 120000;

		/// <summary>The cases waiting for the run's window thread; null until the first case, or after a case hung it</summary>
		private static BlockingCollection<Action> s_aWindowCases;
		/// <summary>Held while a case runs, so that cases take turns on the window thread, whichever test class asks</summary>
		private static readonly object s_CaseLock = new object();

		/// <summary>
		/// Runs an action on the run's one window (STA) thread, as the program has one window thread
		/// for its life: one case at a time, whichever test class asks, so that a window left waiting
		/// cannot stop the test run. The windows a case leaves open are disposed on that thread as it
		/// ends, and what it leaves to the finalizer (fonts, graphics) is finalized then, while no window
		/// draws (GDI+ text layout beside the finalizer's freeing of fonts corrupts memory). When it does
		/// not finish in the time, its windows are closed (a modal one cancelled) until it ends; should it
		/// still not end, the next case gets a new window thread. False when it did not finish in the
		/// time; error is what it threw.
		/// </summary>
		public static bool OnStaThread(Action action, int nTimeoutMs, out Exception error)
		{
			lock (s_CaseLock)
			{
				if (s_aWindowCases == null)
				{
					BlockingCollection<Action> aCases = new BlockingCollection<Action>();
					Thread windowThread = new Thread(() =>
					{
						foreach (Action next in aCases.GetConsumingEnumerable())
						{
							next();
						}
					});
					windowThread.IsBackground = true;
					windowThread.SetApartmentState(ApartmentState.STA);
					windowThread.Start();
					s_aWindowCases = aCases;
				}
				Exception thrown = null;
				Thread thread = null;
				ManualResetEvent ended = new ManualResetEvent(false);
				s_aWindowCases.Add(() =>
				{
					thread = Thread.CurrentThread;
					try
					{
						action();
					}
					catch (Exception ex)
					{
						thrown = ex;
					}
					finally
					{
						// The windows the case left open go with it, on their own thread
						foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray())
						{
							try
							{
								form.Dispose();
							}
							catch (Exception)
							{
								// Disposing is not what is tested.
							}
						}
						GC.Collect();
						GC.WaitForPendingFinalizers();
						ended.Set();
					}
				});
				bool bFinished = ended.WaitOne(nTimeoutMs);
				for (int i = 0; i < 60 && !ended.WaitOne(500); i++)
				{
					try
					{
						foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
						{
							form.BeginInvoke((MethodInvoker)delegate
							{
								if (Thread.CurrentThread != thread)
									return;
								if (form.Modal)
									form.DialogResult = DialogResult.Cancel;
								else
									form.Close();
							});
						}
					}
					catch (InvalidOperationException)
					{
						// The list changed or a window went meanwhile: tried again next time
					}
				}
				if (!ended.WaitOne(0))
				{
					s_aWindowCases.CompleteAdding();
					s_aWindowCases = null;
				}
				error = thrown;
				return bFinished;
			}
		}

		/// <summary>
		/// Runs a case on the run's window thread, failing when it hangs or throws. Exceptions
		/// thrown inside the windows' own event handlers are kept and returned (the program would
		/// show them).
		/// </summary>
		public static List<Exception> OnWindowThreadKeepingHandlerErrors(Action action)
		{
			List<Exception> aHandlerErrors = new List<Exception>();
			Exception error;
			bool bFinished = OnStaThread(() =>
			{
				ThreadExceptionEventHandler onException = (sender, e) => aHandlerErrors.Add(e.Exception);
				Application.ThreadException += onException;
				try
				{
					action();
				}
				finally
				{
					Application.ThreadException -= onException;
				}
			}, CASE_TIMEOUT_MS, out error);
			Assert.True(bFinished, "the case did not finish");
			if (error != null)
			{
				throw new Exception("the case failed", error);
			}
			return aHandlerErrors;
		}

		/// <summary>
		/// Runs a case on the run's window thread; the case fails when it hangs, throws, or a
		/// window's event handler throws.
		/// </summary>
		public static void OnWindowThread(Action action)
		{
			List<Exception> aHandlerErrors = OnWindowThreadKeepingHandlerErrors(action);
			Assert.True(aHandlerErrors.Count == 0, string.Join("\n", aHandlerErrors));
		}

		/// <summary>Lets the windows run a while.</summary>
		public static void Pump(int nMs)
		{
			DateTime end = DateTime.Now.AddMilliseconds(nMs);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>Lets the windows run until a condition holds (at most some seconds).</summary>
		public static bool WaitFor(Func<bool> condition, int nSeconds)
		{
			for (int i = 0; i < nSeconds * 10 && !condition(); i++)
			{
				Pump(100);
			}
			return condition();
		}

		/// <summary>Shows a screen without waiting for it, checks it opened, and closes it.</summary>
		public static void ShowAndClose(Form form)
		{
			using (form)
			{
				form.Show();
				Application.DoEvents();
				Assert.True(form.Visible, form.GetType().Name);
				form.Close();
			}
		}

		/// <summary>A private (or public) field of a screen, such as a control it keeps.</summary>
		public static T Private<T>(object obj, string sName)
		{
			return (T)obj.GetType().GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
		}

		/// <summary>Calls a private method of a screen (or other object), such as an event handler, with args.</summary>
		public static void CallHandler(object form, string sHandler, params object[] args)
		{
			form.GetType().GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		/// <summary>Clicks a button of a screen kept in a field.</summary>
		public static void Click(Control form, string sButton)
		{
			Private<Button>(form, sButton).PerformClick();
		}

		/// <summary>A control and all controls inside it.</summary>
		public static IEnumerable<Control> All(Control control)
		{
			yield return control;
			foreach (Control child in control.Controls)
			{
				foreach (Control inner in All(child))
				{
					yield return inner;
				}
			}
		}

		/// <summary>Types a text into a description box, key by key.</summary>
		public static void TypeText(DescTextBox box, string sText)
		{
			foreach (char ch in sText)
			{
				box.m_DescText.OnKeyPress(new KeyPressEventArgs(ch));
			}
		}

		/// <summary>Clicks the button of a type (ButtonEx) of a screen, and lets the windows run.</summary>
		public static void Press(Control form, ButtonEx.ButtonTypes type)
		{
			All(form).OfType<ButtonEx>().First(b => b.ButtonType == type).PerformClick();
			Pump(200);
		}

		/// <summary>The texts of the rows of a list.</summary>
		public static List<string> Listed(ListView list)
		{
			return list.Items.Cast<ListViewItem>()
				.Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
		}

		/// <summary>The texts a message box of the toolkit keeps in fields of its own.</summary>
		public static IEnumerable<string> BoxTexts(Form box)
		{
			return box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
				.Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(box)).Where(t => !string.IsNullOrEmpty(t));
		}

		/// <summary>A menu text without its access-key marks.</summary>
		public static string Plain(string sText)
		{
			return sText.Replace("&", string.Empty);
		}

		/// <summary>The menu entry at a path of texts (without access-key marks).</summary>
		public static MenuItem FindEntry(Menu menu, string sPath)
		{
			MenuItem found = null;
			Menu current = menu;
			foreach (string sText in sPath.Split('/'))
			{
				found = current.MenuItems.Cast<MenuItem>().FirstOrDefault(m => Plain(m.Text) == sText);
				Assert.True(found != null, "no menu entry " + sText + " in " + sPath);
				current = found;
			}
			return found;
		}

		/// <summary>The stored rows of a table, read as the callers read them.</summary>
		public static DataTable Rows(SlpClient client, SlpDataTableId nTableId, out SlpDbTable table)
		{
			table = client.GetTable(nTableId);
			DataTable rows;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(out rows));
			return rows;
		}

		public static DataTable Rows(SlpClient client, SlpDataTableId nTableId)
		{
			SlpDbTable table;
			return Rows(client, nTableId, out table);
		}

		/// <summary>Stores records of a table with their defaults and (column above 0) a text in a column.</summary>
		public static void Store(SlpClient client, SlpDataTableId nTableId, int nTextColumn, params long[] aRecNos)
		{
			SlpDbTable table;
			DataTable rows = Rows(client, nTableId, out table);
			foreach (long nRecNo in aRecNos)
			{
				DataRow row = rows.NewRow();
				table.SetDefaults(row, nRecNo);
				if (nTextColumn > 0)
				{
					table.SetValue(row, nTextColumn, "\\x0d\\x00Record " + nRecNo.ToString());
				}
				rows.Rows.Add(row);
			}
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
		}

		/// <summary>A setup object as the client has it (not locked).</summary>
		public static T Setup<T>(SlpClient client, SlpSetupType nType) where T : class
		{
			object obj;
			Assert.Equal(SlpErrCode.ERR_NONE, client.GetSetupObject(nType, false, out obj));
			return (T)obj;
		}

		/// <summary>
		/// Changes a setup object as the setup screens do: locked and copied, changed, put back
		/// and released.
		/// </summary>
		public static void ChangeSetup<T>(SlpClient client, SlpSetupType nType, Action<T> change) where T : class
		{
			object obj;
			Assert.Equal(SlpErrCode.ERR_NONE, client.GetSetupObject(nType, true, out obj));
			change((T)obj);
			Assert.Equal(SlpErrCode.ERR_NONE, client.PutSetupObject(nType, obj));
			Assert.Equal(SlpErrCode.ERR_NONE, client.LockSetupObject(nType, false));
		}

		public static SlpField Field(int nId, string sName, bool bIsEdit)
		{
			return Field(nId, sName, bIsEdit, nId);
		}

		/// <summary>
		/// A printed report field; nPrintSeqNo orders the columns.
		/// </summary>
		public static SlpField Field(int nId, string sName, bool bIsEdit, int nPrintSeqNo)
		{
			SlpField field = new SlpField();
			field.m_nId = nId;
			field.m_sName = sName;
			field.m_bIsEdit = bIsEdit;
			field.m_bIsPrint = true;
			field.m_nDecPtDigits = 0;
			field.m_nEditWidth = 8;
			field.m_nPrintSeqNo = nPrintSeqNo;
			return field;
		}

		/// <summary>
		/// A file the program reads from beside itself (Menu.xml, SLP-V.ico), copied there from
		/// the build output when the test host's folder lacks it: the path copied to (for the
		/// test to remove), or null.
		/// </summary>
		public static string CopyBesideTheProgram(string sName)
		{
			string sTarget = Path.Combine(Application.StartupPath, sName);
			if (File.Exists(sTarget))
			{
				return null;
			}
			// The build output is where the test assembly was built (not its shadow copy).
			string sOutput = Path.GetDirectoryName(new Uri(typeof(TestHelpers).Assembly.CodeBase).LocalPath);
			File.Copy(Path.Combine(sOutput, sName), sTarget);
			return sTarget;
		}
	}

	/// <summary>
	/// Drives the windows a case opens: a window of a type with a handler waiting gets it
	/// (once, on the timer tick after it appeared, when it takes input: one that a message box
	/// holds waits for the box's answer, as a user would); a message box is answered from the queue
	/// (OK when it is empty) and its text kept. When a handler fails, the windows still open
	/// are closed (so the case ends) and the failure is told as the window's.
	/// </summary>
	internal class Driver : IDisposable
	{
		private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer();
		private readonly Dictionary<string, Queue<Action<Form>>> m_aHandlers = new Dictionary<string, Queue<Action<Form>>>();
		private readonly HashSet<Form> m_aSeen = new HashSet<Form>();
		private readonly HashSet<Form> m_aHandled = new HashSet<Form>();
		public readonly Queue<DialogResult> m_aAnswers = new Queue<DialogResult>();
		public readonly List<string> m_aBoxTexts = new List<string>();
		public readonly List<string> m_aShown = new List<string>();
		private readonly Form m_Main;
		private bool m_bAbort = false;

		public Driver(Form main)
		{
			m_Main = main;
			m_Timer.Interval = 200;
			m_Timer.Tick += delegate { Tick(); };
			m_Timer.Start();
		}

		/// <summary>Has the next window of a type handled by an action.</summary>
		public void On(string sType, Action<Form> action)
		{
			if (!m_aHandlers.ContainsKey(sType))
			{
				m_aHandlers[sType] = new Queue<Action<Form>>();
			}
			m_aHandlers[sType].Enqueue(action);
		}

		private void Tick()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (form == m_Main || form.IsDisposed || !form.Visible || (!m_bAbort && (m_aHandled.Contains(form) || !form.Enabled)))
				{
					continue;
				}
				if (m_aSeen.Add(form))
				{
					m_aShown.Add(form.GetType().Name);
					continue;
				}
				Form target = form;
				string sType = form.GetType().Name;
				if (m_bAbort)
				{
					m_aHandled.Add(form);
					target.BeginInvoke((MethodInvoker)delegate
					{
						if (sType.Contains("MessageBox"))
							target.DialogResult = DialogResult.Cancel;
						else
							target.Close();
					});
				}
				else if (sType.Contains("MessageBox"))
				{
					m_aHandled.Add(form);
					m_aBoxTexts.Add(string.Join(" ", TestHelpers.BoxTexts(form)));
					DialogResult answer = m_aAnswers.Count > 0 ? m_aAnswers.Dequeue() : DialogResult.OK;
					target.BeginInvoke((MethodInvoker)delegate { target.DialogResult = answer; });
				}
				else if (m_aHandlers.ContainsKey(sType) && m_aHandlers[sType].Count > 0)
				{
					m_aHandled.Add(form);
					Action<Form> action = m_aHandlers[sType].Dequeue();
					target.BeginInvoke((MethodInvoker)delegate
					{
						try
						{
							action(target);
						}
						catch (Exception)
						{
							m_bAbort = true;
							target.Close();
							throw;
						}
					});
				}
			}
		}

		public void Dispose()
		{
			m_Timer.Stop();
			m_Timer.Dispose();
		}
	}
}
