using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.WinControls;
using Xunit;
using static Slp.Tests.DataScreensTests;
using static Slp.Tests.ScreenJobsTests;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// How the editors close after their OK or Save button (from the main window, behind the
	/// licence check): the button's handlers run before the dialog takes the button's result, so
	/// a record saved is not asked about again and a record refused keeps its editor open.
	/// </summary>
	public class EditorClosingTests : DataFolderTests
	{
		/// <summary>
		/// Data > Tables > Scroll Messages: a message saved and closed asks nothing; changed and
		/// closed unsaved, it asks to save, and No keeps what was stored.
		/// </summary>
		[Fact]
		public void AScrollMessageAsksOnlyAboutWhatWasNotSaved()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string> aBoxTexts;
				using (Driver driver = new Driver(main))
				{
					driver.On("SelectTableScrollMsg", list =>
					{
						SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
						driver.On("EditScrollMsg", editor =>
						{
							Private<TextBox>(editor, "textBoxMsg").Text = "Fresh bread";
							SaveAndClose(editor, "buttonOK");
						});
						control.buttonAdd.PerformClick();
						Pump(300);
						driver.m_aAnswers.Enqueue(DialogResult.No);
						driver.On("EditScrollMsg", editor =>
						{
							Private<TextBox>(editor, "textBoxMsg").Text = "Stale bread";
							editor.Close();
						});
						control.SelectItem(0);
						control.buttonEdit.PerformClick();
						Pump(300);
						list.Close();
					});
					Choose(main, "Data/Tables/Scroll Messages");
					Pump(300);
					aBoxTexts = driver.m_aBoxTexts;
				}
				main.Close();
				client.Shutdown();

				Assert.Contains(ResourceManage.GetString("MsgSaveChanges"), Assert.Single(aBoxTexts));
				Assert.Equal("Fresh bread", Rows(client, SlpDataTableId.ScrollMsg).Rows.Cast<DataRow>().Single()[7]);
			});
		}

		/// <summary>
		/// Setup Utility > Users > Add: OK on a profile without users tells the user to select one
		/// and keeps the editor open.
		/// </summary>
		[Fact]
		public void AUserProfileWithoutUsersStaysOpenOnOk()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				bool bOpenAfterOk = false;
				List<string> aBoxTexts;
				using (Driver driver = new Driver(main))
				{
					driver.On("SetupUtility", setup =>
					{
						driver.On("SelectUserSetup", users =>
						{
							driver.On("EditUser", user =>
							{
								Click(user, "buttonOK");
								user.BeginInvoke((MethodInvoker)delegate
								{
									bOpenAfterOk = user.Visible;
									user.Close();
								});
							});
							Private<SelectionListControl>(users, "selectionList").buttonAdd.PerformClick();
							Pump(200);
							users.Close();
						});
						OpenSetupItem(setup, SetupUtilMenu.Users);
						setup.Close();
					});
					Choose(main, "File/Setup Utility");
					Pump(300);
					aBoxTexts = driver.m_aBoxTexts;
				}
				main.Close();
				client.Shutdown();

				Assert.True(bOpenAfterOk);
				Assert.Contains(ResourceManage.GetString("MsgSelectUser"), Assert.Single(aBoxTexts));
			});
		}
	}
}
