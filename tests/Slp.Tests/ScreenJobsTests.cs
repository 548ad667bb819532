using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The screens' jobs as a user does them from the main window (behind the licence check, as
	/// MainWindowTests begins): a list adds, edits and deletes records through its editor, the
	/// setup utility's screens change and save the setup, Send and Receive sends a table to the
	/// scale of the scale setup, the report centre totals stored production, Delete Range
	/// deletes a range, the indicator lists keep their records; and the screens that threw on
	/// a stored record open on it. Dialogs are driven from a timer as they appear.
	/// </summary>
	public class ScreenJobsTests : DataFolderTests
	{
		/// <summary>Files copied beside the program by a test, removed afterwards</summary>
		private readonly List<string> m_aCopied = new List<string>();

		public override void Dispose()
		{
			foreach (string sFile in m_aCopied)
			{
				File.Delete(sFile);
			}
			base.Dispose();
		}

		/// <summary>Chooses a menu entry of the main window by its path of texts.</summary>
		internal static void Choose(SlpMainForm main, string sPath)
		{
			MenuItem found = FindEntry(main.Menu, sPath);
			Assert.True(found.Enabled, sPath);
			found.PerformClick();
			Pump(300);
		}

		/// <summary>Opens an item of the setup utility's list as a double click on it does.</summary>
		internal static void OpenSetupItem(Form setup, SetupUtilMenu nItem)
		{
			ListView list = Private<ListView>(setup, "MainListView");
			list.SelectedItems.Clear();
			list.Items.Cast<ListViewItem>().First(i => Convert.ToInt32(i.Tag) == (int)nItem).Selected = true;
			setup.GetType().GetMethod("MainListView_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(setup, new object[] { list, EventArgs.Empty });
			Pump(200);
		}

		/// <summary>
		/// Opens a row of a setup utility's list screen (Edit on it, nTimes over), its editors
		/// handled by the driver.
		/// </summary>
		internal static void EditSetupRow(SlpMainForm main, Driver driver, SetupUtilMenu nItem, string sList, int nRow, int nTimes)
		{
			driver.On("SetupUtility", setup =>
			{
				driver.On(sList, list =>
				{
					SelectionListControl rows = ((SelectionListFormBase)list).selectionList;
					for (int i = 0; i < nTimes; i++)
					{
						rows.SelectItem(nRow);
						rows.buttonEdit.PerformClick();
						Pump(300);
					}
					list.Close();
				});
				OpenSetupItem(setup, nItem);
				setup.Close();
			});
			Choose(main, "File/Setup Utility");
			Pump(300);
		}

		/// <summary>The texts of the rows of a list screen's list.</summary>
		private static List<string> Listed(Form list)
		{
			return TestHelpers.Listed(Private<SelectionListControl>(list, "selectionList").listItem);
		}

		/// <summary>
		/// A file the program reads from beside itself (Menu.xml, SLP-V.ico), copied there from
		/// the build output when the test host's folder lacks it.
		/// </summary>
		private void BesideTheProgram(string sName)
		{
			string sTarget = CopyBesideTheProgram(sName);
			if (sTarget != null)
			{
				m_aCopied.Add(sTarget);
			}
		}

		/// <summary>
		/// Adds a record through a list's editor, edits it and deletes it: the list offers these
		/// from the Data menu (its mode), the editor (whose resources exist) stores them, the list
		/// shows the name, and the lists of the tray types, units and schemes show their editor inside
		/// the main window (they refuse to add without it; a scheme's editor takes its texts too).
		/// </summary>
		[Theory]
		[InlineData("Data/Tables/Stores", "SelectTableStore", "EditStore", (int)SlpDataTableId.Stores)]
		[InlineData("Data/Tables/Tray Types", "SelectTableTray", "EditTray", (int)SlpDataTableId.SQL_TABLE_109)]
		[InlineData("Data/Tables/Units", "SelectTableUnit", "EditUnit", (int)SlpDataTableId.SQL_TABLE_124)]
		[InlineData("Data/Tables/Campaigns", "SelectTableCampaign", "EditCampaign", (int)SlpDataTableId.SQL_TABLE_107)]
		[InlineData("Data/Messages/Free Message", "SelectTableMsg", "EditMsg", (int)SlpDataTableId.SQL_TABLE_002)]
		[InlineData("Data/Tables/Schemes", "SelectScheme", "EditScheme", (int)SlpDataTableId.SQL_TABLE_130)]
		public void ListAddsEditsAndDeletesThroughItsEditor(string sPath, string sList, string sEditor, int nTableId)
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string> aAfterAdd = null, aAfterEdit = null, aAfterDelete = null;
				using (Driver driver = new Driver(main))
				{
					// The name each editor keeps, and its save button.
					Action<Form, string> setName = (editor, sName) =>
					{
						switch (sEditor)
						{
							case "EditStore":
								Private<DescTextBox>(editor, "descTextName").DescText = "\\x0d\\x00" + sName;
								break;
							case "EditTray":
								Private<TextBox>(editor, "textName").Text = sName;
								break;
							case "EditUnit":
								Private<TextBox>(editor, "textBoxUnitName").Text = sName;
								break;
							default:
								Private<TextBox>(editor, "textBoxName").Text = sName;
								break;
						}
						Click(editor, sEditor == "EditUnit" || sEditor == "EditScheme" ? "buttonOK" : "buttonSave");
						Pump(200);
						if (!editor.IsDisposed && editor.Visible)
						{
							editor.Close();
						}
					};
					driver.On(sList, list =>
					{
						SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
						Assert.True(control.buttonAdd.Visible && control.buttonAdd.Enabled, sList + " offers no Add");
						driver.On(sEditor, editor => setName(editor, "Name A"));
						control.buttonAdd.PerformClick();
						Pump(300);
						aAfterAdd = Listed(list);
						control.SelectItem(0);
						driver.On(sEditor, editor => setName(editor, "Name B"));
						control.buttonEdit.PerformClick();
						Pump(300);
						aAfterEdit = Listed(list);
						driver.m_aAnswers.Enqueue(DialogResult.OK);
						control.SelectItem(0);
						control.buttonDelete.PerformClick();
						Pump(300);
						aAfterDelete = Listed(list);
						list.Close();
					});
					Choose(main, sPath);
					Pump(500);
				}
				main.Close();
				client.Shutdown();

				Assert.NotNull(aAfterDelete);
				Assert.Single(aAfterAdd);
				Assert.StartsWith("1|", aAfterAdd[0]);
				if (sEditor != "EditMsg")
				{
					// The message list shows the message text, which was left empty.
					Assert.Contains("Name A", aAfterAdd[0]);
					Assert.Contains("Name B", aAfterEdit[0]);
				}
				Assert.Empty(aAfterDelete);
				Assert.Equal(0, Rows(client, (SlpDataTableId)nTableId).Rows.Count);
			});
		}

		/// <summary>
		/// The setup utility's screens change the setup and it is saved: the general settings
		/// (the menu file beside the program is read, the licensed list load is off on a fresh
		/// installation so OK is taken), a user profile with a user (the users put before the
		/// log-on hold no lock), a scale menu protection (its editor's resources exist, its field
		/// order buttons show their captions) and the report fields.
		/// </summary>
		[Fact]
		public void SetupUtilityChangesAreSaved()
		{
			BesideTheProgram("Menu.xml");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				int nKeepDays = new SlpGeneralSetup().m_nEventLogKeepDays;
				List<string> aOrderButtons = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("SetupUtility", setup =>
					{
						driver.On("EditGeneralSetup", dlg =>
						{
							Private<NumTextBoxCtrl>(dlg, "numTextBoxLogKeepDays").NumValue = nKeepDays + 5;
							Click(dlg, "buttonOK");
						});
						OpenSetupItem(setup, SetupUtilMenu.General);

						driver.On("SelectUserSetup", users =>
						{
							driver.On("EditUser", user =>
							{
								Private<TextBox>(user, "textBoxName").Text = "Clerks";
								// The data permission rows are the tables the string table names.
								ArrayList tables = ((EditUser)user).m_aTableIdxs;
								Assert.Contains((int)SlpDataTableId.PLU_DATA, tables.Cast<int>());
								Assert.All(tables.Cast<int>(), n => Assert.NotEqual("DataTable" + n, Teltavik.Slp.Resource.ResourceManage.GetString("DataTable" + n)));
								driver.On("EditUserName", name =>
								{
									Private<TextBox>(name, "textBoxUserName").Text = "clerk1";
									Private<TextBox>(name, "textBoxPassword").Text = "pw";
									Private<TextBox>(name, "textBoxConfirm").Text = "pw";
									((IButtonControl)name.AcceptButton ?? name.Controls.OfType<ButtonEx>().First(b => b.ButtonType == ButtonEx.ButtonTypes.OK)).PerformClick();
								});
								Private<SelectionListControl>(user, "selListCtrlUsers").buttonAdd.PerformClick();
								Pump(200);
								Click(user, "buttonOK");
							});
							Private<SelectionListControl>(users, "selectionList").buttonAdd.PerformClick();
							Pump(200);
							users.Close();
						});
						OpenSetupItem(setup, SetupUtilMenu.Users);

						driver.On("ScaleMenuProtectSetup", protect =>
						{
							aOrderButtons = All(protect).OfType<SetFieldSeqCtrl>().SelectMany(c => All(c).OfType<ButtonEx>()).Select(b => b.Text).ToList();
							driver.On("EditMenuProtect", edit => Click(edit, "buttonOK"));
							Click(protect, "buttonAddMenu");
							Pump(200);
							Click(protect, "buttonOK");
						});
						OpenSetupItem(setup, SetupUtilMenu.MenuProtect);
						setup.Close();
					});
					Choose(main, "File/Setup Utility");
					Pump(300);
					Assert.Contains("EditGeneralSetup", driver.m_aShown);
					Assert.Empty(driver.m_aBoxTexts);
				}
				main.Close();
				client.Shutdown();

				SlpClient reader = NewClient();
				Assert.Equal(nKeepDays + 5, Setup<SlpGeneralSetup>(reader, SlpSetupType.GeneralSetup).m_nEventLogKeepDays);
				SlpUser clerks = Setup<SlpUsers>(reader, SlpSetupType.Users).m_aUserDefs.Cast<SlpUser>().Single(u => u.m_sName == "Clerks");
				Assert.Equal("clerk1", ((SlpUserName)clerks.m_aUsers[0]).m_sUserName);
				Assert.Single(Setup<SlpSetupMenuProtects>(reader, SlpSetupType.ScaleMenuProtect).m_aMenuProtects);
				Assert.Equal(new[] { "Spin up", "Spin down" }, aOrderButtons.OrderByDescending(t => t));
			});
		}

		/// <summary>Adds a scale in the setup utility's scale setup.</summary>
		private static void AddScale(SlpMainForm main, Driver driver, int nId, SlpScaleModel nModel)
		{
			driver.On("SetupUtility", setup =>
			{
				driver.On("SelectScaleSetup", scales =>
				{
					Private<NumTextBox>(scales, "numTextId").NumValue = nId;
					Private<TextBox>(scales, "textName").Text = "Deli";
					ComboBox model = Private<ComboBox>(scales, "comboModel");
					model.SelectedIndex = model.Items.IndexOf(SlpUtils.GetScaleModelName(nModel));
					Click(scales, "buttonAdd");
					scales.Close();
				});
				OpenSetupItem(setup, SetupUtilMenu.Scales);
				setup.Close();
			});
			Choose(main, "File/Setup Utility");
		}

		/// <summary>
		/// Setup Utility > Label Formats > a UNI-7's unit properties, unit types and print IDs:
		/// two of each (the properties X and Y, the unit types using both) are stored and
		/// listed, Print ID Add opening on the unit types, with no message.
		/// </summary>
		[Fact]
		public void UnitsOfTheirOwnAreStoredAndListed()
		{
			BesideTheProgram("SLP-V.ico");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string>[] aListed = new List<string>[3];
				List<string> aBoxTexts;
				using (Driver driver = new Driver(main))
				{
					AddScale(main, driver, 1, SlpScaleModel.UNI7);
					Action<Form, int, string, string, Action<Form, int>> addTwo = (format, nPart, sButton, sEditor, edit) =>
					{
						driver.On("UnitsSetting", units =>
						{
							for (int i = 0; i < 2; i++)
							{
								int n = i;
								driver.On(sEditor, editor => edit(editor, n));
								Click(units, "buttonAdd");
								Pump(300);
							}
							aListed[nPart] = TestHelpers.Listed(Private<ListView>(units, "listViewItems"));
							units.Close();
						});
						Click(format, sButton);
						Pump(300);
					};
					driver.On("EditLabelFormatSetup", format =>
					{
						addTwo(format, 0, "buttonUnitPropertiesSetup", "EditUnitPropertyDef", (def, n) =>
						{
							Private<TextBox>(def, "txtName").Text = n == 0 ? "Left" : "Top";
							Private<ComboBox>(def, "comboBoxUnitPropertyType").SelectedIndex = (int)SlpLabelProp.X + n;
							Click(def, "buttonOK");
						});
						addTwo(format, 1, "buttonUnitTypeSetup", "EditUnitTypeDef", (def, n) =>
						{
							Private<TextBox>(def, "txtName").Text = "Type " + n;
							Private<TextBox>(def, "txtChildName").Text = "Child " + n;
							Private<NumTextBoxCtrl>(def, "txtDefaultCode").NumValue = n + 1;
							foreach (ListViewItem item in Private<ListView>(def, "listViewAvailable").Items)
							{
								item.Selected = true;
							}
							Click(def, "buttonAddProperty");
							Click(def, "buttonOk");
						});
						addTwo(format, 2, "buttonPrintIDSetup", "PrintIdsEdit", (def, n) =>
						{
							Private<TextBox>(def, "txbName").Text = "Print " + n;
							Private<ComboBox>(def, "cbxUnitType").SelectedIndex = n;
							Click(def, "btnOK");
						});
						format.Close();
					});
					EditSetupRow(main, driver, SetupUtilMenu.LabelFormat, "SelectLabelFormatSetup", 0, 1);
					aBoxTexts = driver.m_aBoxTexts;
				}
				main.Close();
				client.Shutdown();

				Assert.Empty(aBoxTexts);
				Assert.Equal(new[] { "Left|X|0", "Top|Y|0" }, aListed[0]);
				Assert.Equal(new[] { "Type 0|Text|1", "Type 1|Text|2" }, aListed[1]);
				Assert.Equal(new[] { "Print 0||0", "Print 1||0" }, aListed[2]);
				SlpSetupLabel stored = Setup<SlpSetupLabelList>(NewClient(), SlpSetupType.LabelFormat).GetSetupForScale(SlpScaleModel.UNI7);
				Assert.Equal(new[] { 2, 2, 2 }, new[] { stored.m_aUnitProperties.Count, stored.m_aUnitTypes.Count, stored.m_aPrintIDs.Count });
				Assert.Equal(2, ((SlpPrintID)stored.m_aPrintIDs[1]).m_nDefaultItemType);
			});
		}

		/// <summary>
		/// Send and Receive sends the stores to the one scale of the scale setup (chosen without
		/// asking): the scale's log shows the command and the store record; Delete Range then
		/// deletes stores 2-3 from the database and the scale.
		/// </summary>
		[Fact]
		public void SendAndDeleteRangeReachTheScaleOfTheScaleSetup()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.Stores, 1, 1, 2, 3, 4);
				using (Driver driver = new Driver(main))
				{
					AddScale(main, driver, 3, SlpScaleModel.UNI7);
					driver.On("frm_SendReceive", send =>
					{
						Private<RadioButton>(send, "rbtnSelect").Checked = true;
						Click(send, "btnClear");
						Private<ArrayList>(send, "ctrlList").Cast<CheckBox>().Single(c => (SlpDataTableId)c.Tag == SlpDataTableId.Stores).Checked = true;
						driver.On("ScaleCommsProgress", progress => progress.Close());
						Click(send, "btnSend");
						Pump(300);
						send.Close();
					});
					Choose(main, "Scales/Send and Receive");
					Pump(300);
					Assert.Contains("ScaleCommsProgress", driver.m_aShown);

					DeleteRange(main, driver, SlpDataTableId.Stores, 2, 3);
				}
				main.Close();
				client.Shutdown();

				string[] aLog = client.m_DbServer.ReadScaleLog(3);
				Assert.Contains(aLog, l => l.Contains("SEND\ttable 101 records") && l.Contains("4 record(s)"));
				Assert.Contains(aLog, l => l.StartsWith("\t") && l.Contains("Record 3"));
				Assert.Contains(aLog, l => l.Contains("table 101 records 2-3"));
				Assert.Equal(new[] { 1, 4 }, Rows(client, SlpDataTableId.Stores).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).OrderBy(n => n).ToArray());
			});
		}

		/// <summary>Deletes a range of a table in Scales > Delete Range.</summary>
		internal static void DeleteRange(SlpMainForm main, Driver driver, SlpDataTableId nTableId, int nFrom, int nTo)
		{
			driver.On("DeleteRange", range =>
			{
				SelectSlpTableCtrl tables = Private<SelectSlpTableCtrl>(range, "selectSlpTableCtrl1");
				Private<ComboBox>(tables, "m_combo").SelectedIndex = Private<ArrayList>(tables, "m_AvailableTableList").IndexOf(nTableId);
				Private<NumTextBoxCtrl>(range, "numTextFrom").NumValue = nFrom;
				Private<NumTextBoxCtrl>(range, "numTextTo").NumValue = nTo;
				driver.On("ScaleCommsProgress", progress => progress.Close());
				Click(range, "buttonDelRange");
				Pump(500);
				range.Close();
			});
			Choose(main, "Scales/Delete Range");
			Pump(800);
		}

		/// <summary>
		/// The report centre's daily totals add up the production stored for the day (weight,
		/// quantity and amount of the fields the report prints).
		/// </summary>
		[Fact]
		public void ReportCentreTotalsTheDaysStoredProduction()
		{
			BesideTheProgram("SLP-V.ico");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				// Production records: 0 record, 1 time, 2 scale, 3 PLU, 4 weight, 5 quantity,
				// 6 amount, ... 16-18 the sales.
				DataTable prod = new DataTable("Prod");
				for (int i = 0; i <= 18; i++)
				{
					prod.Columns.Add("C" + i, i == 1 ? typeof(DateTime) : typeof(int));
				}
				foreach (object[] a in new[] { new object[] { 1, DateTime.Today.AddHours(9), 10, 500, 2, 100 },
					new object[] { 2, DateTime.Today.AddHours(10), 20, 250, 1, 40 },
					new object[] { 3, DateTime.Today.AddDays(-1), 10, 100, 7, 350 } })
				{
					DataRow row = prod.NewRow();
					for (int i = 0; i <= 18; i++)
					{
						row[i] = (i == 1) ? (object)DateTime.Today : 0;
					}
					row[0] = a[0];
					row[1] = a[1];
					row[2] = 1;
					for (int i = 2; i < a.Length; i++)
					{
						row[i + 1] = a[i];
					}
					prod.Rows.Add(row);
				}
				client.m_DbServer.WriteTable(client.GetProdTable(SlpProdTableId.PRODUCTION_CUSTOMER).m_nTableIdx, prod);
				SlpArrayList aFields = theApp.theSetup.m_SlpSetupProdReport.m_aPluProdFields.m_aFields;
				aFields.Clear();
				aFields.AddRange(new[] { Field(1, "Date", false), Field(4, "Weight", true), Field(5, "Qty", true), Field(6, "Amount", true) });

				ArrayList aTotals = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("ReportSelect", centre =>
					{
						driver.On("DailyTotalForm", daily =>
						{
							// Print runs the report; the stand-in machine has no printer, which is told.
							daily.Controls.OfType<ButtonEx>().First(b => b.ButtonType == ButtonEx.ButtonTypes.Print).PerformClick();
							Pump(200);
							aTotals = Private<ArrayList>(daily, "aTotalRecords");
							daily.Close();
						});
						centre.GetType().GetMethod("linkReportDaily_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(centre, new object[] { Private<LinkLabel>(centre, "linkDailyTotals"), null });
						Pump(200);
						centre.Close();
					});
					Choose(main, "Reports/Report Centre");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				Assert.NotNull(aTotals);
				List<string> aRows = aTotals.Cast<IEnumerable>().Select(r => string.Join("|", r.Cast<object>())).ToList();
				Assert.Equal(new[] { DateTime.Today.ToShortDateString() + "|750|3|140", "Total|750|3|140" }, aRows);
			});
		}

		/// <summary>
		/// Screens that threw on a stored record open on it: the mince traceability list shows
		/// the lot number with its date and time (the columns its editor and report read) and
		/// offers no Add, the
		/// allergen settings keep their status record apart from the allergen messages and save
		/// it, the image lists draw their pictures, and the indicator lists keep their names.
		/// </summary>
		[Fact]
		public void ScreensOpenOnStoredRecordsAndKeepTheirChanges()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.SQL_TABLE_136, 0, 7);
				Store(client, SlpDataTableId.SQL_TABLE_008, 3, 1);
				Store(client, SlpDataTableId.AllergenItems, 0, 7);
				Store(client, SlpDataTableId.SQL_TABLE_174, 0, 7);
				List<string> aMince = null;
				bool bMinceAdds = true;
				List<string> aIzOperators = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("SelectMinceTraceabilityData", list =>
					{
						bMinceAdds = Private<SelectionListControl>(list, "selectionList").buttonAdd.Visible;
						aMince = Listed(list);
						list.Close();
					});
					Choose(main, "Data/Tables/Mince Traceability");

					driver.On("SetupAllergenSetting", allergens =>
					{
						Private<CheckBox>(allergens, "checkBoxBold").Checked = true;
						Click(allergens, "buttonSave");
						allergens.Close();
					});
					Choose(main, "Data/Allergen Settings");

					driver.On("SelectTableUni8Image", images =>
					{
						images.Refresh();
						Pump(200);
						images.Close();
					});
					Choose(main, "Data/Images/UNI-8 Images");

					driver.On("SelectTableIzOperators", list =>
					{
						driver.On("EditIzOperator", editor =>
						{
							Private<Control>(editor, "descText").Text = "Anna";
							Click(editor, "buttonSave");
							Pump(200);
							editor.Close();
						});
						Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick();
						Pump(300);
						aIzOperators = Listed(list);
						list.Close();
					});
					Choose(main, "Indicator/Operators");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				Assert.Single(aMince);
				Assert.False(bMinceAdds);
				string[] aMinceColumns = aMince[0].Split('|');
				Assert.Equal("7", aMinceColumns[0]);
				Assert.Contains(DateTime.Today.Year.ToString(), aMinceColumns[1]);
				Assert.Contains(":", aMinceColumns[2]);
				DataTable status = Rows(client, SlpDataTableId.AllergenStatus);
				Assert.Equal(1, Convert.ToInt32(status.Rows[0][1]));
				Assert.Equal("\\x0d\\x00Record 1", Rows(client, SlpDataTableId.SQL_TABLE_008).Rows[0][3]);
				Assert.Equal(new[] { "1|Anna" }, aIzOperators);
				Assert.Equal("Anna", Rows(client, SlpDataTableId.IzOperators).Rows[0][1]);
			});
		}

		/// <summary>
		/// An image added to the image list of a list view shown is copied into it at once, so
		/// the bitmap added may be disposed of (the image lists do so).
		/// </summary>
		[Fact]
		public void ImagesOfAShownListViewMayBeDisposedOnceAdded()
		{
			OnWindowThread(() =>
			{
				using (Form form = new Form())
				{
					ListViewEx list = new ListViewEx();
					list.LargeImageList = new System.Windows.Forms.ImageList();
					list.LargeImageList.ImageSize = new Size(100, 48);
					form.Controls.Add(list);
					form.Show();
					list.LargeImageList.ImageSize = new Size(48, 48);
					using (Bitmap bitmap = SystemIcons.Error.ToBitmap())
					{
						list.LargeImageList.Images.Add(bitmap);
					}
					Assert.Equal(48, list.LargeImageList.Images[0].Width);
					form.Close();
				}
			});
		}

		/// <summary>
		/// A description text of a table without line fonts starts in the first scale font, and
		/// the forms whose designer code reads resources find them.
		/// </summary>
		[Fact]
		public void DescriptionsStartInAFontAndFormsFindTheirResources()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Assert.Equal(1, SlpDescTextUtils.GetDefaultFont(new ArrayList(), 0, -1));
				Assert.Equal(5, SlpDescTextUtils.GetDefaultFont(new ArrayList(), 0, 5));
				new EditUnit().Dispose();
				new EditMenuProtect().Dispose();
				new MsgListForm().Dispose();
				main.Close();
				client.Shutdown();
			});
		}

		/// <summary>
		/// The general settings list the countries from 0 to SlpCountryVersion.UpperLimit and take the combo
		/// index as the country's value: a site of the last country opens with that country chosen.
		/// </summary>
		[Fact]
		public void GeneralSetupListsEveryCountryByItsValue()
		{
			BesideTheProgram("Menu.xml");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				SlpCountryVersion nLast = SlpCountryVersion.UpperLimit - 1;
				ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, general => general.m_nCountryVersion = nLast);
				ComboBox countries = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("SetupUtility", setup =>
					{
						driver.On("EditGeneralSetup", dlg =>
						{
							countries = Private<ComboBox>(dlg, "comboBoxCountry");
							Assert.Equal((int)SlpCountryVersion.UpperLimit, countries.Items.Count);
							Assert.Equal(SlpUtils.GetCountryName(nLast), countries.SelectedItem);
							Click(dlg, "buttonCancel");
						});
						OpenSetupItem(setup, SetupUtilMenu.General);
						setup.Close();
					});
					Choose(main, "File/Setup Utility");
					Pump(300);
				}
				Assert.NotNull(countries);
				main.Close();
				client.Shutdown();
			});
		}
	}
}
