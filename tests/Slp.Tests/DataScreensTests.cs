using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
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
using Xunit;
using static Slp.Tests.ScreenJobsTests;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The data screens as a user works them from the main window (behind the licence check, on
	/// a fresh data folder): what is typed is stored and shown back, and each editor closes
	/// without asking about what it saved. Dialogs are driven from a timer as they appear.
	/// </summary>
	public class DataScreensTests : DataFolderTests
	{
		/// <summary>Adds a record through the list the main window's entry opens, with its editor.</summary>
		private static void AddThroughList(SlpMainForm main, Driver driver, string sPath, string sList, string sEditor, Action<Form> edit)
		{
			driver.On(sList, list =>
			{
				driver.On(sEditor, edit);
				Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick();
				Pump(300);
				list.Close();
			});
			Choose(main, sPath);
			Pump(300);
		}

		/// <summary>Saves an editor with a button and closes it as the user does.</summary>
		internal static void SaveAndClose(Form editor, string sSave)
		{
			Click(editor, sSave);
			Pump(200);
			if (!editor.IsDisposed && editor.Visible)
			{
				editor.Close();
			}
		}

		/// <summary>
		/// Setup Utility > Scale Configuration > Cassette Fields lists the stored fields, and a
		/// field's Enable? box shows and keeps whether it is enabled.
		/// </summary>
		[Fact]
		public void CassetteFieldsListAndKeepTheirEnableBox()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpSetupScaleConfigList>(client, SlpSetupType.ScaleConfig, configs =>
				{
					SlpSetupScaleConfig config = new SlpSetupScaleConfig();
					SlpField field = Field(1, "Lot", true);
					field.m_bIsEnabled = false;
					config.m_aCassetteFields.m_aFields.Add(field);
					configs.m_aScaleConfigSetups.Add(config);
				});
				bool bEnableShown = true;
				List<string> aListed = EditFirstCassetteField(main, def =>
				{
					CheckBox enable = Private<CheckBox>(def, "checkBoxEnable");
					bEnableShown = enable.Checked;
					enable.Checked = true;
					Click(def, "buttonOK");
				});
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "Lot" }, aListed);
				Assert.False(bEnableShown);
				SlpSetupScaleConfig stored = (SlpSetupScaleConfig)Setup<SlpSetupScaleConfigList>(NewClient(), SlpSetupType.ScaleConfig).m_aScaleConfigSetups[0];
				Assert.True(((SlpField)stored.m_aCassetteFields.m_aFields[0]).m_bIsEnabled);
			});
		}

		/// <summary>
		/// Setup Utility > Scale Configuration > Cassette Fields: a field of a meaning of its own
		/// (an id above LABEL_NEW_FIELDS) edited and taken with OK keeps its id.
		/// </summary>
		[Fact]
		public void ACassetteFieldOfItsOwnKeepsItsIdWhenEdited()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				int nId = (int)CONFIG_FIELDS.LABEL_NEW_FIELDS + 1;
				ChangeSetup<SlpSetupScaleConfigList>(client, SlpSetupType.ScaleConfig, configs =>
				{
					SlpSetupScaleConfig config = new SlpSetupScaleConfig();
					config.m_aCassetteFields.m_aFields.Add(Field(nId, "Lot", true));
					configs.m_aScaleConfigSetups.Add(config);
				});
				EditFirstCassetteField(main, def => Click(def, "buttonOK"));
				main.Close();
				client.Shutdown();

				SlpSetupScaleConfig stored = (SlpSetupScaleConfig)Setup<SlpSetupScaleConfigList>(NewClient(), SlpSetupType.ScaleConfig).m_aScaleConfigSetups[0];
				Assert.Equal(nId, stored.m_aCassetteFields.m_aFields.Cast<SlpField>().Single().m_nId);
			});
		}

		/// <summary>
		/// Setup Utility > Scale Configuration, the first scale configuration's Cassette Fields:
		/// the texts the list shows are returned, and its first field is edited and its editor
		/// handed to onDef.
		/// </summary>
		static List<string> EditFirstCassetteField(SlpMainForm main, Action<Form> onDef)
		{
			List<string> aListed = null;
			using (Driver driver = new Driver(main))
			{
				driver.On("EditCassetteFields", fields =>
				{
					SelectionListControl list = Private<SelectionListControl>(fields, "selectionList");
					aListed = list.listItem.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
					driver.On("EditCassetteFieldDef", onDef);
					list.SelectItem(0);
					list.buttonEdit.PerformClick();
					Pump(200);
					fields.Close();
				});
				EditSetupRow(main, driver, SetupUtilMenu.ScaleConfig, "SelectScaleConfigSetup", 7, 1);
			}
			return aListed;
		}

		/// <summary>
		/// Setup Utility > Scale Configuration > Cassette Comms Data: two cassette fields of
		/// meanings the field editor gives (Baudrate, MAC address) put in the used list reopen
		/// as themselves, not as fillers.
		/// </summary>
		[Fact]
		public void CassetteCommsFieldsReopenAsThemselves()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpSetupScaleConfigList>(client, SlpSetupType.ScaleConfig, configs =>
				{
					SlpSetupScaleConfig config = new SlpSetupScaleConfig();
					config.m_aCassetteFields.m_aFields.Add(Field((int)CONFIG_FIELDS.Baudrate, "Tare Code", true));
					config.m_aCassetteFields.m_aFields.Add(Field((int)CONFIG_FIELDS.MacAddress, "Lot", true));
					configs.m_aScaleConfigSetups.Add(config);
				});
				List<string> aUsed = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("CassetteCommsDataSetup", comms =>
					{
						for (int i = 0; i < 2; i++)
						{
							// a click on the field enables Add
							Private<ListView>(comms, "listViewAvailable").Items[0].Selected = true;
							comms.GetType().GetMethod("listViewAvailable_Click", BindingFlags.Instance | BindingFlags.NonPublic)
								.Invoke(comms, new object[] { null, EventArgs.Empty });
							Click(comms, "buttonAdd");
						}
						Click(comms, "buttonOk");
					});
					driver.On("CassetteCommsDataSetup", comms =>
					{
						aUsed = Private<ListView>(comms, "listViewUsed").Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
						comms.Close();
					});
					EditSetupRow(main, driver, SetupUtilMenu.ScaleConfig, "SelectScaleConfigSetup", 8, 2);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "Tare Code", "Lot" }, aUsed);
			});
		}

		/// <summary>
		/// Data > Tables > Lookup Data: two values of lookup table 1 and two of lookup table 2 are
		/// stored apart, and deleting a value of table 2 leaves table 1's.
		/// </summary>
		[Fact]
		public void LookupTablesKeepTheirOwnValues()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string> aListed = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("SelectLookup", list =>
					{
						for (int nTable = 1; nTable <= 2; nTable++)
						{
							int n = nTable;
							driver.On("SelectLookupData", values =>
							{
								SelectionListControl control = Private<SelectionListControl>(values, "selectionList");
								for (int i = 1; i <= 2; i++)
								{
									string sText = n + "." + i;
									driver.On("EditLookupData", entry =>
									{
										Private<TextBox>(entry, "textBoxText").Text = sText;
										Press(entry, ButtonEx.ButtonTypes.OK);
									});
									control.buttonAdd.PerformClick();
									Pump(300);
								}
								if (n == 2)
								{
									control.SelectItem(0);
									control.buttonDelete.PerformClick();
									Pump(300);
								}
								values.Close();
							});
							Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick();
							Pump(300);
						}
						aListed = TestHelpers.Listed(Private<SelectionListControl>(list, "selectionList").listItem);
						list.Close();
					});
					Choose(main, "Data/Tables/Lookup Data");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				string[] aKept = { "1|1|1.1", "1|2|1.2", "2|2|2.2" };
				Assert.Equal(aKept, aListed);
				Assert.Equal(aKept, Rows(client, SlpDataTableId.SLP_DATA_LOOKUP).Rows.Cast<DataRow>()
					.Select(r => r[0] + "|" + r[1] + "|" + r[2]).OrderBy(t => t));
			});
		}

		/// <summary>
		/// Data > Tables > Lookup Data: a value edited to another number moves there, and its old
		/// number is no longer listed or stored.
		/// </summary>
		[Fact]
		public void ALookupValueGivenAnotherNumberMovesThere()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string> aListed = null;
				using (Driver driver = new Driver(main))
				{
					AddThroughList(main, driver, "Data/Tables/Lookup Data", "SelectLookup", "SelectLookupData", values =>
					{
						SelectionListControl control = Private<SelectionListControl>(values, "selectionList");
						for (int i = 1; i <= 2; i++)
						{
							string sText = "1." + i;
							driver.On("EditLookupData", entry =>
							{
								Private<TextBox>(entry, "textBoxText").Text = sText;
								Press(entry, ButtonEx.ButtonTypes.OK);
							});
							control.buttonAdd.PerformClick();
							Pump(300);
						}
						driver.On("EditLookupData", entry =>
						{
							Private<NumTextBoxCtrl>(entry, "numTextNo").NumValue = 3;
							Press(entry, ButtonEx.ButtonTypes.OK);
						});
						control.SelectItem(1);
						control.buttonEdit.PerformClick();
						Pump(300);
						aListed = TestHelpers.Listed(control.listItem);
						values.Close();
					});
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "1|1.1", "3|1.2" }, aListed);
				Assert.Equal(new[] { "1|1|1.1", "1|3|1.2" }, Rows(client, SlpDataTableId.SLP_DATA_LOOKUP).Rows.Cast<DataRow>()
					.Select(r => r[0] + "|" + r[1] + "|" + r[2]).OrderBy(t => t));
			});
		}

		/// <summary>
		/// Data > Promotion Message: the message number given is stored and shown when the
		/// promotion message is opened again.
		/// </summary>
		[Fact]
		public void ThePromotionMessageIsKeptAndShownAgain()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				int nShown = 0;
				using (Driver driver = new Driver(main))
				{
					driver.On("EditPromoMsg", promo =>
					{
						NumTextBox number = Private<NumTextBox>(Private<NumTextBoxCtrl>(promo, "numTextMsgNo"), "textBox");
						number.Text = "5";
						number.DoOnValidating(true);
						Click(promo, "buttonOK");
					});
					Choose(main, "Data/Promotion Message");
					driver.On("EditPromoMsg", promo =>
					{
						nShown = Private<NumTextBoxCtrl>(promo, "numTextMsgNo").NumValue;
						Click(promo, "buttonCancel");
					});
					Choose(main, "Data/Promotion Message");
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(5, nShown);
				Assert.Equal(5, Setup<SlpGeneralSetup>(NewClient(), SlpSetupType.GeneralSetup).m_PromoMsg.m_nMsgNo);
			});
		}

		/// <summary>
		/// Data > Promotion Message: the start time given is shown when the promotion message is
		/// opened again (not the time it is opened).
		/// </summary>
		[Fact]
		public void ThePromotionMessagesStartTimeIsKept()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				DateTime dtStart = new DateTime(2027, 1, 10, 8, 0, 0), dtShown = DateTime.MinValue;
				using (Driver driver = new Driver(main))
				{
					driver.On("EditPromoMsg", promo =>
					{
						Private<DateTimePicker>(promo, "dateTimeStartDate").Value = dtStart;
						Private<DateTimePicker>(promo, "dateTimeStartTime").Value = dtStart;
						Click(promo, "buttonOK");
					});
					Choose(main, "Data/Promotion Message");
					driver.On("EditPromoMsg", promo =>
					{
						dtShown = Private<DateTimePicker>(promo, "dateTimeStartDate").Value.Date
							+ Private<DateTimePicker>(promo, "dateTimeStartTime").Value.TimeOfDay;
						Click(promo, "buttonCancel");
					});
					Choose(main, "Data/Promotion Message");
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(dtStart, dtShown);
			});
		}

		/// <summary>
		/// Data > Promotion Message: a free message stored through Data > Messages is listed by
		/// Browse and, chosen there, its title is shown.
		/// </summary>
		[Fact]
		public void ThePromotionMessageIsChosenFromTheFreeMessages()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string> aListed = null;
				string sTitle = null;
				using (Driver driver = new Driver(main))
				{
					AddThroughList(main, driver, "Data/Messages/Free Message", "SelectTableMsg", "EditMsg", editor =>
					{
						TypeText(Private<DescTextBox>(editor, "descTextBox1"), "Summer Sale");
						SaveAndClose(editor, "buttonSave");
					});
					driver.On("EditPromoMsg", promo =>
					{
						driver.On("SelectTableMsg", list =>
						{
							SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
							aListed = Listed(control.listItem);
							control.SelectItem(0);
							control.buttonSelect.PerformClick();
						});
						Click(promo, "buttonBrowse");
						sTitle = Private<Control>(promo, "labelPromoMsgTitle").Text;
						Click(promo, "buttonCancel");
					});
					Choose(main, "Data/Promotion Message");
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "1|Summer Sale" }, aListed);
				Assert.Equal("Summer Sale", sTitle);
			});
		}

		/// <summary>
		/// Data > Promotion Message: a free message found by typing in Browse's search box and
		/// chosen there is the one the promotion message takes.
		/// </summary>
		[Fact]
		public void AFreeMessageFoundBySearchIsTheOneChosen()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.SQL_TABLE_002, 4, 1, 2, 3);
				int nChosen = 0;
				using (Driver driver = new Driver(main))
				{
					driver.On("EditPromoMsg", promo =>
					{
						driver.On("SelectTableMsg", list =>
						{
							Private<TextBox>(list, "textBoxName").Text = "Record 3";
							SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
							control.SelectItem(0);
							control.buttonSelect.PerformClick();
						});
						Click(promo, "buttonBrowse");
						nChosen = Private<NumTextBoxCtrl>(promo, "numTextMsgNo").NumValue;
						Click(promo, "buttonCancel");
					});
					Choose(main, "Data/Promotion Message");
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(3, nChosen);
			});
		}

		/// <summary>
		/// Data > Tables > Scroll Messages: a message added is stored with its text speeds and
		/// the editor closes.
		/// </summary>
		[Fact]
		public void AScrollMessageIsStoredAndItsEditorCloses()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				bool bClosed = false;
				using (Driver driver = new Driver(main))
				{
					AddThroughList(main, driver, "Data/Tables/Scroll Messages", "SelectTableScrollMsg", "EditScrollMsg", editor =>
					{
						Private<TextBox>(editor, "textBoxMsg").Text = "Fresh bread";
						Private<ComboBox>(editor, "comboBoxTextSpeedUni8").SelectedIndex = 3;
						SaveAndClose(editor, "buttonOK");
						bClosed = editor.IsDisposed || !editor.Visible;
					});
				}
				main.Close();
				client.Shutdown();

				Assert.True(bClosed);
				DataRow row = Rows(client, SlpDataTableId.ScrollMsg).Rows.Cast<DataRow>().Single();
				Assert.Equal("Fresh bread", row[7]);
				Assert.Equal(4, Convert.ToInt32(row[38]));
			});
		}

		/// <summary>
		/// Data > Tables > Operators: an operator saved is stored, and the editor closes without
		/// asking to save it again.
		/// </summary>
		[Fact]
		public void AnOperatorSavedIsStoredWithoutAskingAgain()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				List<string> aBoxTexts;
				using (Driver driver = new Driver(main))
				{
					AddThroughList(main, driver, "Data/Tables/Operators", "SelectTableOperators", "EditOperator", editor =>
					{
						Private<TextBox>(editor, "textBoxName").Text = "Anna";
						SaveAndClose(editor, "buttonOK");
					});
					aBoxTexts = driver.m_aBoxTexts;
				}
				main.Close();
				client.Shutdown();

				Assert.Empty(aBoxTexts);
				Assert.Equal("Anna", Rows(client, SlpDataTableId.OPERATOR_TABLE).Rows.Cast<DataRow>().Single()[SlpDataOperator.Name]);
			});
		}

		/// <summary>
		/// Data > Tables > Label Batches: an item of a stored batch whose PLU no longer exists,
		/// changed to a stored PLU, is listed with that PLU.
		/// </summary>
		[Fact]
		public void ALabelBatchItemOfAMissingPluTakesAStoredOne()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.PLUS, 0, 1);
				SlpDbTable table;
				DataTable batches = Rows(client, SlpDataTableId.LabelBatchStore, out table);
				DataRow batch = batches.NewRow();
				table.SetDefaults(batch, 1);
				table.SetValue(batch, 2, "5");
				table.SetValue(batch, 3, "2");
				batches.Rows.Add(batch);
				Assert.Equal(SlpErrCode.ERR_NONE, table.Update(batches));
				List<string> aListed = null;
				using (Driver driver = new Driver(main))
				{
					driver.On("SelectTableLabelBatch", list =>
					{
						SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
						driver.On("EditLabelBatch", editor =>
						{
							ListView items = Private<ListView>(editor, "listPlu");
							items.Items[0].Selected = true;
							driver.On("SelectLabelBatchPlu", item =>
							{
								Private<NumTextBoxCtrl>(item, "numTextPluNo").NumValue = 1;
								Press(item, ButtonEx.ButtonTypes.OK);
							});
							Click(editor, "buttonEdit");
							Pump(300);
							aListed = TestHelpers.Listed(items);
							driver.m_aAnswers.Enqueue(DialogResult.No);
							Click(editor, "buttonClose");
						});
						control.SelectItem(0);
						control.buttonEdit.PerformClick();
						Pump(300);
						list.Close();
					});
					Choose(main, "Data/Tables/Label Batches");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				Assert.NotNull(aListed);
				Assert.StartsWith("1|2|", Assert.Single(aListed));
				Assert.Equal(4, aListed[0].Split('|').Length);
			});
		}

		/// <summary>
		/// Data > PLU: a PLU's nutrients typed in its nutrition editor are stored, and an odd
		/// tare typed in the PLU editor is refused with one message.
		/// </summary>
		[Fact]
		public void APlusNutrientsAreStoredAndAnOddTareIsToldOnce()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.PLUS, 0, 1);
				List<string> aBoxTexts;
				using (Driver driver = new Driver(main))
				{
					driver.On("PluListForm", list =>
					{
						All(list).OfType<PluListCtrl>().Single().SelectedPluNo = 1;
						driver.On("EditNutritionNZ", nutrition =>
						{
							Private<TextBox>(nutrition, "textServeSize").Text = "150";
							Private<TextBox>(nutrition, "textServeEnergy").Text = "327";
							Private<TextBox>(nutrition, "text100gEnergy").Text = "218";
							Private<TextBox>(nutrition, "textServeSugar").Text = "15.6";
							Click(nutrition, "buttonSave");
							Click(nutrition, "buttonClose");
						});
						Click(list, "buttonNutr");
						Pump(300);
						driver.On("EditPlu", editor =>
						{
							NumTextBox tare = All(Private<FieldEditPanel>(editor, "panelPlu")).OfType<NumTextBox>()
								.Single(c => c.Tag is SlpField && ((SlpField)c.Tag).m_nId == (int)SlpPluFieldId.eTare);
							string sTare = tare.Text;
							tare.Text = "0.005";
							tare.DoOnValidating(true);
							tare.Text = sTare;
							Click(editor, "buttonClose");
						});
						Click(list, "buttonEdit");
						Pump(600);
						list.Close();
					});
					Choose(main, "Data/PLU");
					Pump(300);
					aBoxTexts = driver.m_aBoxTexts;
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "The tare must be an even value." }, aBoxTexts.Where(t => t.Contains("tare")));
				SlpDbTable table;
				DataRow row = Rows(client, SlpDataTableId.NUTRITION, out table).Rows.Cast<DataRow>().Single();
				NutritionTable nutrients = (NutritionTable)table;
				Assert.Equal("150", nutrients.GetStringValue(row, (int)NutritionItems.SERVE_SIZE));
				Assert.Equal("327", nutrients.GetPerServeValue(row, NutritionItems.CALORIES));
				Assert.Equal("218", nutrients.GetPer100Value(row, NutritionItems.CALORIES));
				Assert.Equal("15.6", nutrients.GetPerServeValue(row, NutritionItems.SUGARS));
			});
		}

		/// <summary>
		/// Data > PLU: saving the nutrients of a PLU that has them already keeps its stored
		/// nutrition flag.
		/// </summary>
		[Fact]
		public void SavingStoredNutrientsKeepsThePlusNutritionFlag()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.PLUS, 0, 1);
				Store(client, SlpDataTableId.NUTRITION, 0, 1);
				using (Driver driver = new Driver(main))
				{
					driver.On("PluListForm", list =>
					{
						All(list).OfType<PluListCtrl>().Single().SelectedPluNo = 1;
						driver.On("EditNutritionNZ", nutrition =>
						{
							Private<TextBox>(nutrition, "textServeSize").Text = "150";
							Click(nutrition, "buttonSave");
							Click(nutrition, "buttonClose");
						});
						Click(list, "buttonNutr");
						Pump(300);
						list.Close();
					});
					Choose(main, "Data/PLU");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				SlpDbTable table;
				DataRow row = Rows(client, SlpDataTableId.PLUS, out table).Rows.Cast<DataRow>().Single();
				Assert.Equal(0, table.GetNumericValue(row, (int)PluItems.NUTRITION_INFO));
				row = Rows(client, SlpDataTableId.NUTRITION, out table).Rows.Cast<DataRow>().Single();
				Assert.Equal("150", table.GetStringValue(row, (int)NutritionItems.SERVE_SIZE));
			});
		}

		/// <summary>
		/// Data > PLU: an odd tare is refused when its box is left (the box keeps the focus, so
		/// it is not saved), an even one is saved.
		/// </summary>
		[Fact]
		public void AnOddTareIsRefusedAndAnEvenOneStored()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				Store(client, SlpDataTableId.PLUS, 0, 1);
				List<string> aSaved = new List<string>();
				using (Driver driver = new Driver(main))
				{
					driver.On("PluListForm", list =>
					{
						All(list).OfType<PluListCtrl>().Single().SelectedPluNo = 1;
						driver.On("EditPlu", editor =>
						{
							NumTextBox tare = All(Private<FieldEditPanel>(editor, "panelPlu")).OfType<NumTextBox>()
								.Single(c => c.Tag is SlpField && ((SlpField)c.Tag).m_nId == (int)SlpPluFieldId.eTare);
							foreach (string sTare in new[] { "0.007", "0.006" })
							{
								tare.Text = sTare;
								if (tare.DoOnValidating(true))
								{
									Click(editor, "buttonSave");
									aSaved.Add(sTare);
								}
							}
							Click(editor, "buttonClose");
						});
						Click(list, "buttonEdit");
						Pump(600);
						list.Close();
					});
					Choose(main, "Data/PLU");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "0.006" }, aSaved);
				SlpDbTable table;
				DataRow row = Rows(client, SlpDataTableId.PLUS, out table).Rows.Cast<DataRow>().Single();
				Assert.Equal(6, table.GetNumericValue(row, (int)SlpPluFieldId.eTare));
			});
		}

		/// <summary>
		/// Data > Tables > Currency: a currency and the exchange rate are stored apart, each shown
		/// back as typed.
		/// </summary>
		[Fact]
		public void ACurrencyAndTheExchangeRateKeepTheirOwnRecords()
		{
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				int nRateShown = -1;
				using (Driver driver = new Driver(main))
				{
					driver.On("SelectTableCurrency", list =>
					{
						driver.On("ConvertPriceSetting", editor =>
						{
							Private<NumTextBoxCtrl>(editor, "numTextBoxConvRate").NumValue = 1085;
							Private<NumTextBoxCtrl>(editor, "numTextBoxDecPos").NumValue = 3;
							SaveAndClose(editor, "BtnOK");
						});
						Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick();
						Pump(300);
						driver.On("ExchangeRate", rate =>
						{
							nRateShown = Private<NumTextBoxCtrl>(rate, "numTextExchangeRate").NumValue;
							Private<NumTextBoxCtrl>(rate, "numTextExchangeRate").NumValue = 7;
							Private<NumTextBoxCtrl>(rate, "numTextDecimalPosition").NumValue = 2;
							SaveAndClose(rate, "buttonOK");
						});
						Click(list, "buttonExchangeRate");
						Pump(300);
						list.Close();
					});
					Choose(main, "Data/Tables/Currency");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(0, nRateShown);
				DataRow currency = Rows(client, SlpDataTableId.PLU_CURRENCY_TABLE).Rows.Cast<DataRow>().Single();
				Assert.Equal(new[] { 1, 3, 1085 }, new[] { 0, 1, 2 }.Select(i => Convert.ToInt32(currency[i])));
				DataRow rate = Rows(client, SlpDataTableId.EXCHANGE_RATE).Rows.Cast<DataRow>().Single();
				Assert.Equal(new[] { 1, 7, 2 }, new[] { 0, 1, 2 }.Select(i => Convert.ToInt32(rate[i])));
			});
		}

		/// <summary>Has the next file dialog choose a file (typed into its file name box), under its file type nFileType if given.</summary>
		internal static void ChooseFile(Driver driver, string sFile, int nFileType = -1)
		{
			driver.On("DialogForm", form =>
			{
				FileDialog dialog = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
					.Select(f => f.GetValue(form)).OfType<FileDialog>().First();
				Func<string, Control> control = sName => (Control)typeof(FileDialog).GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
				if (nFileType >= 0)
				{
					((ComboBox)control("fileTypeComboBox")).SelectedIndex = nFileType;
				}
				control("fileNameComboBox").Text = sFile;
				((Button)control("openSaveButton")).PerformClick();
			});
		}

		/// <summary>
		/// Ticks the boxes of a page of ImportOrExportSetup and presses its button; when beforeAgain
		/// is given, it is run and the button pressed a second time.
		/// </summary>
		private static void SaveOrLoad(Driver driver, Form dialog, string sFile, string sPage, string sButton, Action beforeAgain = null)
		{
			ChooseFile(driver, sFile);
			Click(dialog, "btBrowse");
			Pump(300);
			foreach (CheckBox box in Private<TabPage>(dialog, sPage).Controls.OfType<CheckBox>())
			{
				box.Checked = box.Enabled;
			}
			Click(dialog, sButton);
			Pump(300);
			if (beforeAgain != null)
			{
				beforeAgain();
				Click(dialog, sButton);
				Pump(300);
			}
			dialog.Close();
		}

		/// <summary>
		/// Setup Utility > Save Selected Setup writes the setups chosen to a file, and Load
		/// Selected Setup brings a changed one back from it.
		/// </summary>
		[Fact]
		public void SelectedSetupsSavedToAFileAreLoadedBack()
		{
			string sFile = Path.Combine(m_sFolder, "site.sit");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, general => general.m_nEventLogKeepDays = 33);
				List<string> aBoxTexts;
				using (Driver driver = new Driver(main))
				{
					driver.On("SetupUtility", setup =>
					{
						driver.On("ImportOrExportSetup", dialog => SaveOrLoad(driver, dialog, sFile, "tabPageSaveToFile", "btSave2File"));
						CallHandler(setup, "menuSaveSelectedSetup_Click", null, EventArgs.Empty);
						ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, general => general.m_nEventLogKeepDays = 44);
						driver.On("ImportOrExportSetup", dialog => SaveOrLoad(driver, dialog, sFile, "tabPageLoadFromFile", "btLoadFromFile"));
						CallHandler(setup, "menuLoadSelectedSetup_Click", null, EventArgs.Empty);
						setup.Close();
					});
					Choose(main, "File/Setup Utility");
					Pump(300);
					aBoxTexts = driver.m_aBoxTexts;
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(new[] { "The setup file has been saved.", "The setup file has been loaded." }, aBoxTexts);
				Assert.Equal(33, Setup<SlpGeneralSetup>(NewClient(), SlpSetupType.GeneralSetup).m_nEventLogKeepDays);
			});
		}

		/// <summary>
		/// Setup Utility > Save Selected Setup pressed a second time on the file chosen, without
		/// choosing it again, replaces what the first save wrote: Load Selected Setup brings back the
		/// setup of the second save.
		/// </summary>
		[Fact]
		public void ASecondSaveToTheSameFileIsTheOneLoadedBack()
		{
			string sFile = Path.Combine(m_sFolder, "site.sit");
			OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, general => general.m_nEventLogKeepDays = 33);
				using (Driver driver = new Driver(main))
				{
					driver.On("SetupUtility", setup =>
					{
						driver.On("ImportOrExportSetup", dialog => SaveOrLoad(driver, dialog, sFile, "tabPageSaveToFile", "btSave2File",
							() => ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, general => general.m_nEventLogKeepDays = 55)));
						CallHandler(setup, "menuSaveSelectedSetup_Click", null, EventArgs.Empty);
						ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup, general => general.m_nEventLogKeepDays = 44);
						driver.On("ImportOrExportSetup", dialog => SaveOrLoad(driver, dialog, sFile, "tabPageLoadFromFile", "btLoadFromFile"));
						CallHandler(setup, "menuLoadSelectedSetup_Click", null, EventArgs.Empty);
						setup.Close();
					});
					Choose(main, "File/Setup Utility");
					Pump(300);
				}
				main.Close();
				client.Shutdown();

				Assert.Equal(55, Setup<SlpGeneralSetup>(NewClient(), SlpSetupType.GeneralSetup).m_nEventLogKeepDays);
			});
		}

		/// <summary>
		/// The welcome dialog's defaults save the port it names.
		/// </summary>
		[Fact]
		public void TheWelcomeDialogsDefaultsSaveTheDefaultPort()
		{
			File.Delete(SetupFile);
			OnWindowThread(() =>
			{
				using (Driver driver = new Driver(null))
				{
					driver.On("NotifyNoClientSetup", welcome => Click(welcome, "buttonOK"));
					SlpErrCode nErr;
					StartToLicenceCheck(out nErr);
					Assert.Contains("NotifyNoClientSetup", driver.m_aShown);
				}
			});
			Assert.Contains("ServerPort=50203", File.ReadAllLines(SetupFile));
		}
	}
}
