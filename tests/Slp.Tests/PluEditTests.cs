using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.Utils;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The PLU job on a fresh stand-in database, whose setup is the shipped default: the PLU list
	/// opens the PLU editor for New and Edit, the editor lays out the PLU fields, and a PLU the user
	/// fills in and saves is listed, read back by a new client and reported. Each test works in a
	/// data folder of its own.
	/// </summary>
	public class PluEditTests : DataFolderTests
	{
		/// <summary>
		/// Runs a case on the run's window thread; fails when it hangs or throws, or when a
		/// window other than the PLU list and editor (a message box) shows up: it is closed and
		/// its text reported.
		/// </summary>
		private static void OnWindowThread(Action action)
		{
			List<string> aUnexpected = new List<string>();
			List<Exception> aErrors = OnWindowThreadKeepingHandlerErrors(() =>
			{
				using (System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer())
				{
					watch.Interval = 200;
					watch.Tick += (sender, e) =>
					{
						foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
						{
							if (form.Visible && !(form is PluListForm) && !(form is EditPlu))
							{
								aUnexpected.Add(form.GetType().Name + ": " + string.Join(" / ", All(form).Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t))));
								form.Close();
							}
						}
					};
					watch.Start();
					try
					{
						action();
					}
					catch (Exception ex)
					{
						throw new Exception(string.Join("; ", aUnexpected), ex);
					}
				}
			});
			Assert.True(aErrors.Count == 0 && aUnexpected.Count == 0, string.Join("; ", aUnexpected.Concat(aErrors.Select(e => e.ToString()))));
		}

		/// <summary>The edit control of a field in the PLU editor's field panel.</summary>
		private static T FieldControl<T>(FieldEditPanel panel, int nFieldId) where T : Control
		{
			return All(panel).OfType<T>().Single(c => c.Tag is SlpField && ((SlpField)c.Tag).m_nId == nFieldId);
		}

		/// <summary>
		/// Presses a button of a form that opens the PLU editor modally, and acts on the editor
		/// (as the user) once it is shown.
		/// </summary>
		private static void WithEditor(Button button, Action<EditPlu> userActions)
		{
			bool bSeen = false;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += (sender, e) =>
			{
				EditPlu editor = Application.OpenForms.OfType<EditPlu>().FirstOrDefault(f => f.Visible);
				if (editor == null)
				{
					return;
				}
				timer.Stop();
				bSeen = true;
				try
				{
					userActions(editor);
				}
				finally
				{
					if (!editor.IsDisposed && editor.Visible)
					{
						editor.Close();
					}
				}
			};
			timer.Start();
			button.PerformClick();
			timer.Stop();
			timer.Dispose();
			Assert.True(bSeen, "the PLU editor was not shown");
		}

		[Fact]
		public void APluAddedAndEditedThroughThePluEditorIsStoredListedAndReported()
		{
			long nPluNo = 0;
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				// Opened as the main window's PLU entry opens it.
				using (PluListForm list = ShowPluList(client))
				{
					PluListCtrl listCtrl = All(list).OfType<PluListCtrl>().Single();
					Assert.Empty(listCtrl.m_aPluSummary);

					// New: the editor lays out the PLU fields; the user fills some in and saves.
					WithEditor(Private<Button>(list, "buttonAdd"), editor =>
					{
						nPluNo = editor.m_nCurrentPluNo;
						FieldEditPanel panel = Private<FieldEditPanel>(editor, "panelPlu");
						List<int> aShown = All(panel).Where(c => c.Tag is SlpField && c.Visible)
							.Select(c => ((SlpField)c.Tag).m_nId).Distinct().ToList();
						Assert.Contains(62, aShown);
						Assert.Contains(71, aShown);
						Assert.DoesNotContain(94, aShown);	// the description has its own box
						Assert.True(aShown.Count > 20, "fields shown: " + aShown.Count);

						// The description is typed into its box.
						TypeText(Private<DescTextBox>(editor, "descTextBox1"), "Apples");
						FieldControl<NumTextBox>(panel, 62).Text = "12.34";
						FieldControl<NumTextBox>(panel, 71).Text = "3";
						FieldControl<TextBox>(panel, 92).Text = "4001234";
						ComboBox salesMode = FieldControl<ComboBox>(panel, 2);
						Assert.Equal(new[] { "Weighed", "Fixed Price", "By Count" }, salesMode.Items.Cast<object>().Select(o => o.ToString()).ToArray());
						salesMode.SelectedIndex = 2;
						Click(editor, "buttonSave");
						Click(editor, "buttonClose");
					});
					Assert.True(nPluNo > 0);

					// The list shows the new PLU, selected; Edit opens it with its values.
					Assert.Equal(nPluNo, listCtrl.SelectedPluNo);
					PluSummary listed = listCtrl.m_aPluSummary.Cast<PluSummary>().Single();
					Assert.Equal(1234, listed.m_nPrice);
					Assert.Equal("Apples", listed.m_sDescLine1);
					WithEditor(Private<Button>(list, "buttonEdit"), editor =>
					{
						Assert.Equal(nPluNo, editor.m_nCurrentPluNo);
						FieldEditPanel panel = Private<FieldEditPanel>(editor, "panelPlu");
						NumTextBox price = FieldControl<NumTextBox>(panel, 62);
						Assert.Equal(1234, price.NumValue);
						Assert.Equal(2, FieldControl<ComboBox>(panel, 2).SelectedIndex);
						price.Text = "15.00";
						Click(editor, "buttonSave");
						Click(editor, "buttonClose");
					});
					list.Close();
				}
			});

			// A new client reads the PLU back, and the PLU report lists it with its fields.
			SlpClient reader = Connect();
			SlpDbTable table = reader.GetTable(SlpDataTableId.PLUS);
			DataTable rows;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(nPluNo, out rows));
			DataRow row = rows.Rows.Cast<DataRow>().Single();
			Assert.Equal(1500, table.GetNumericValue(row, 62));
			Assert.Equal(3, table.GetNumericValue(row, 71));
			Assert.Equal(2, table.GetNumericValue(row, 2));
			Assert.Equal("4001234", table.GetStringValue(row, 92));
			Assert.Equal("Apples", SlpDescTextUtils.GetAsText(table.GetStringValue(row, 94)).Trim());

			PluGenerator report = new PluGenerator(reader);
			ArrayList aNames = report.GetDisplayFieldNames();
			Assert.Contains("Unit Price", aNames.Cast<object>().Select(o => Convert.ToString(o)));
			ArrayList aRows = report.GetData();
			ArrayList reported = (ArrayList)aRows.Cast<ArrayList>().Single();
			Assert.Equal(aNames.Count, reported.Count);
			Assert.Equal((int)nPluNo, Convert.ToInt32(reported[0]));
			Assert.Contains("4001234", reported.Cast<object>().Select(o => Convert.ToString(o)));
		}

		/// <summary>
		/// Data > PLU: Save follows the host bit of a PLU's control flag, not bit 7 of its number.
		/// A new PLU 5301 (bit 7 set in the number) can be saved; a stored PLU 5401 whose control
		/// flag has the host bit can't.
		/// </summary>
		[Fact]
		public void SaveIsRefusedForAHostPluOnlyNotForAPluNumberWithBit7()
		{
			long nNewPluNo = 0;
			bool bNewSave = false, bHostSave = true;
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client;
				SlpMainForm main = LogOnBehindTheCheck(out client);
				SlpDbTable table;
				DataTable rows = Rows(client, SlpDataTableId.PLUS, out table);
				DataRow host = rows.NewRow();
				table.SetDefaults(host, 5401);
				table.SetValue(host, PluTable.COL_CONTROL_FLAG, 1 << 7);
				rows.Rows.Add(host);
				Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
				using (Driver driver = new Driver(main))
				{
					driver.On("PluListForm", list =>
					{
						driver.On("EditPlu", editor =>
						{
							nNewPluNo = ((EditPlu)editor).m_nCurrentPluNo;
							bNewSave = Private<Button>(editor, "buttonSave").Enabled;
							Click(editor, "buttonClose");
						});
						Private<NumTextBoxCtrl>(list, "numTextPluNo").NumValue = 5301;
						Click(list, "buttonAdd");
						Pump(600);
						All(list).OfType<PluListCtrl>().Single().SelectedPluNo = 5401;
						driver.On("EditPlu", editor =>
						{
							bHostSave = Private<Button>(editor, "buttonSave").Enabled;
							Click(editor, "buttonClose");
						});
						Click(list, "buttonEdit");
						Pump(600);
						list.Close();
					});
					ScreenJobsTests.Choose(main, "Data/PLU");
					Pump(300);
				}
				main.Close();
				client.Shutdown();
			});
			Assert.Equal(5301, nNewPluNo);
			Assert.True(bNewSave, "Save disabled for the new PLU 5301");
			Assert.False(bHostSave, "Save enabled for the host PLU 5401");
		}

		/// <summary>
		/// A stored PLU whose language (column 130) is none of the editor's languages opens with the
		/// first language chosen, not with an error that leaves the editor loaded half-way.
		/// </summary>
		[Fact]
		public void APluOfAnUnlistedLanguageOpensWithTheFirstLanguage()
		{
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				SlpDbTable table;
				DataTable rows = Rows(client, SlpDataTableId.PLUS, out table);
				DataRow plu = rows.NewRow();
				table.SetDefaults(plu, 8);
				table.SetValue(plu, PluFields.ENGLISH_LANGUAGE, "pt");
				rows.Rows.Add(plu);
				Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
				using (PluListForm list = ShowPluList(client))
				{
					All(list).OfType<PluListCtrl>().Single().SelectedPluNo = 8;
					WithEditor(Private<Button>(list, "buttonEdit"), editor =>
					{
						Assert.Equal(0, Private<ComboBox>(editor, "comboLanguage").SelectedIndex);
						Click(editor, "buttonSave");
						Click(editor, "buttonClose");
					});
					list.Close();
				}
			});
		}

		/// <summary>
		/// The PLU list shown with the tables it is given when the main window's PLU entry opens it.
		/// </summary>
		static PluListForm ShowPluList(SlpClient client)
		{
			PluListForm list = new PluListForm();
			list.m_SlpClient = client;
			list.m_tablePlus = client.GetTable(SlpDataTableId.PLUS);
			list.m_tablePresetConfig = client.GetTable(SlpDataTableId.AUTO_PRESET_KEY_DATA);
			list.m_tablePresetKey = client.GetTable(SlpDataTableId.dn_scpreset_key);
			list.m_tablePresetDefLayout = client.GetTable(SlpDataTableId.KEY_FILE_DATA);
			list.m_tableDefLayoutAssign = client.GetTable(SlpDataTableId.KEY_GROUP_KEY_DATA);
			list.Show();
			Application.DoEvents();
			return list;
		}

		/// <summary>
		/// Text pasted into a PLU's description with a leading line break starts a new line; the
		/// line typed before it keeps its own text once.
		/// </summary>
		[Fact]
		public void TextPastedAfterALineBreakLeavesTheTypedLineAsItWas()
		{
			string sText = null;
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				using (PluListForm list = ShowPluList(client))
				{
					WithEditor(Private<Button>(list, "buttonAdd"), editor =>
					{
						DescTextBox desc = Private<DescTextBox>(editor, "descTextBox1");
						TypeText(desc, "Red");
						desc.m_DescText.InsertText("\r\nApples");
						sText = SlpDescTextUtils.GetAsText(desc.DescText);
						Click(editor, "buttonSave");
						Click(editor, "buttonClose");
					});
					list.Close();
				}
			});
			Assert.Equal("Red\r\nApples", sText.TrimEnd());
		}

		/// <summary>
		/// Stores PLUs with their prices (PLU number, price, ...) and shows a price change screen
		/// at the first with the tables the PLU list's price change gives it.
		/// </summary>
		static Form ShowPriceChange(SlpClient client, Type screen, params int[] aPluAndPrice)
		{
			SlpDbTable table;
			DataTable rows = Rows(client, SlpDataTableId.PLUS, out table);
			for (int i = 0; i < aPluAndPrice.Length; i += 2)
			{
				DataRow row = rows.NewRow();
				table.SetDefaults(row, aPluAndPrice[i]);
				table.SetValue(row, 62, (decimal)aPluAndPrice[i + 1]);
				rows.Rows.Add(row);
			}
			Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
			int nIdx;
			client.PluSummary = null;
			Assert.NotNull(client.GetPluSummary(aPluAndPrice[0], out nIdx));
			Form form = (Form)Activator.CreateInstance(screen);
			screen.GetField("m_aPluSummary").SetValue(form, client.PluSummary);
			screen.GetField("m_nCurrentIdx").SetValue(form, nIdx);
			screen.GetField("m_tablePlus").SetValue(form, client.GetTable(SlpDataTableId.PLUS));
			screen.GetField("m_SlpClient").SetValue(form, client);
			if (form is PriceChangeZone)
				((PriceChangeZone)form).m_tablePriceZone = client.GetTable(SlpDataTableId.PRICE_ZONE);
			for (int i = 0; form is PriceChangeEmz && i < 4; i++)
				((PriceChangeEmz)form).m_aTablePriceMaster[i] = client.GetTable(SlpDataTableId.PRICE2 + i);
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>Makes a table unreadable: its stored file no longer holds a table.</summary>
		static void Spoil(SlpClient client, SlpDataTableId nTableId)
		{
			File.WriteAllText(Path.Combine(client.m_DbServer.TableFolder, "T" + ((int)nTableId).ToString() + ".xml"), "spoilt");
		}

		/// <summary>The stored price of a PLU.</summary>
		static long StoredPrice(SlpClient client, long nPluNo)
		{
			SlpDbTable table = client.GetTable(SlpDataTableId.PLUS);
			DataTable rows;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(nPluNo, out rows));
			return table.GetNumericValue(rows.Rows[0], 62);
		}

		/// <summary>
		/// Prev and Next past items whose zone rows or price masters can't be read leave the
		/// screen on the shown item, so the prices typed for it are saved to it, not to the
		/// items tried.
		/// </summary>
		[Theory]
		[InlineData(typeof(PriceChangeZone), "numTextDefPrice", SlpDataTableId.PRICE_ZONE)]
		[InlineData(typeof(PriceChangeEmz), "numTextPrice1", SlpDataTableId.PRICE2)]
		public void PricesTypedAfterStepsPastUnreadableItemsGoToTheShownItem(Type screen, string sPriceBox, SlpDataTableId nSpoilt)
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				Form form = ShowPriceChange(client, screen, 2, 200, 1, 100, 3, 300);
				Spoil(client, nSpoilt);
				Click(form, "buttonPrev");
				Private<NumTextBoxCtrl>(form, sPriceBox).NumValue = 250;
				Click(form, "buttonNext");
				Private<NumTextBoxCtrl>(form, sPriceBox).NumValue = 260;
				Click(form, "buttonPrev");
				Assert.Equal(new long[] { 100, 260, 300 }, new long[] { StoredPrice(client, 1), StoredPrice(client, 2), StoredPrice(client, 3) });
			});
		}

		/// <summary>
		/// Select picks the shown item, which another user deletes meanwhile: the screen stays on
		/// it, so a price then typed and saved is refused as the item is gone, not written to the
		/// next item.
		/// </summary>
		[Theory]
		[InlineData(typeof(PriceChangeZone), "numTextDefPrice")]
		[InlineData(typeof(PriceChangeEmz), "numTextPrice1")]
		[InlineData(typeof(PriceChangeSingle), "numTextPrice")]
		public void PickingTheShownItemDeletedByAnotherUserSavesNothingToTheNextItem(Type screen, string sPriceBox)
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				Form form = ShowPriceChange(client, screen, 1, 100, 2, 200);
				using (Driver driver = new Driver(form))
				{
					driver.On("SelectTablePlu", picker =>
					{
						Private<PluListCtrl>(picker, "pluListCtrl1").SelectedPluNo = 1;
						Assert.Equal(SlpErrCode.ERR_NONE, client.GetTable(SlpDataTableId.PLUS).Delete(1));
						Click(picker, "buttonSelect");
					});
					Click(form, "buttonSelect");
					Private<NumTextBoxCtrl>(form, sPriceBox).NumValue = 150;
					Click(form, "buttonOK");
					Assert.Equal(200, StoredPrice(client, 2));
					Assert.Equal(2, driver.m_aBoxTexts.Count);
				}
			});
		}

		/// <summary>
		/// A price typed for the shown item is saved before another PLU number typed in the number
		/// box is shown.
		/// </summary>
		[Theory]
		[InlineData(typeof(PriceChangeZone), "numTextDefPrice")]
		[InlineData(typeof(PriceChangeSingle), "numTextPrice")]
		public void APriceTypedIsSavedWhenAnotherPluNumberIsTyped(Type screen, string sPriceBox)
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				Form form = ShowPriceChange(client, screen, 1, 100, 2, 200);
				Private<NumTextBoxCtrl>(form, sPriceBox).NumValue = 150;
				Private<NumTextBoxCtrl>(form, "numTextPluNo").NumValue = 2;
				CallHandler(form, "numTextPluNo_Validated", form, EventArgs.Empty);
				Assert.Equal(200, Private<NumTextBoxCtrl>(form, sPriceBox).NumValue);
				Assert.Equal(150, StoredPrice(client, 1));
			});
		}

		/// <summary>
		/// Select picks an item whose row then can't be read: the screen tells that the item was
		/// not loaded instead of staying silently on the shown item as if it had.
		/// </summary>
		[Theory]
		[InlineData(typeof(PriceChangeZone))]
		[InlineData(typeof(PriceChangeEmz))]
		[InlineData(typeof(PriceChangeSingle))]
		public void AnItemPickedThatCannotBeReadIsToldNotLoaded(Type screen)
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				Form form = ShowPriceChange(client, screen, 1, 100, 2, 200);
				using (Driver driver = new Driver(form))
				{
					driver.On("SelectTablePlu", picker =>
					{
						Private<PluListCtrl>(picker, "pluListCtrl1").SelectedPluNo = 2;
						Spoil(client, SlpDataTableId.PLUS);
						Click(picker, "buttonSelect");
					});
					Click(form, "buttonSelect");
					Assert.Single(driver.m_aBoxTexts);
					Assert.Equal(1, Private<NumTextBoxCtrl>(form, "numTextPluNo").NumValue);
				}
			});
		}

		/// <summary>
		/// Next past an item another user deleted leaves the screen's PLU number, which the PLU
		/// list selects when the screen closes, on the shown item.
		/// </summary>
		[Theory]
		[InlineData(typeof(PriceChangeZone))]
		[InlineData(typeof(PriceChangeEmz))]
		public void NextPastADeletedItemKeepsTheShownPluNumber(Type screen)
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				Form form = ShowPriceChange(client, screen, 1, 100, 2, 200);
				Assert.Equal(SlpErrCode.ERR_NONE, client.GetTable(SlpDataTableId.PLUS).Delete(2));
				Click(form, "buttonNext");
				Assert.Equal(1L, screen.GetField("m_nCurrentPluNo").GetValue(form));
			});
		}

		/// <summary>
		/// Select picks a PLU from the list read afresh, after another user added one ahead of it:
		/// the screen shows the PLU picked, not the one at the same place in its older list.
		/// </summary>
		[Theory]
		[InlineData(typeof(PriceChangeZone))]
		[InlineData(typeof(PriceChangeEmz))]
		[InlineData(typeof(PriceChangeSingle))]
		public void SelectShowsThePluPickedAfterAnotherUserAddedOne(Type screen)
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				Form form = ShowPriceChange(client, screen, 1, 100, 3, 300);
				using (Driver driver = new Driver(form))
				{
					Store(client, SlpDataTableId.PLUS, 0, 2);
					driver.On("SelectTablePlu", picker =>
					{
						Private<PluListCtrl>(picker, "pluListCtrl1").SelectedPluNo = 2;
						Click(picker, "buttonSelect");
					});
					Click(form, "buttonSelect");
					Assert.Equal(2, Private<NumTextBoxCtrl>(form, "numTextPluNo").NumValue);
					Assert.Empty(driver.m_aBoxTexts);
				}
			});
		}

		/// <summary>
		/// With sales modes on, a price typed in the EMZ price change is saved when Next is pressed.
		/// </summary>
		[Fact]
		public void TheEmzPriceChangeSavesWithSalesModesOn()
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				ChangeSetup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup,
					general => general.m_aSettings.SetSetting((int)SlpSettingId.ENABLE_SALES_MODE, true));
				Form form = ShowPriceChange(client, typeof(PriceChangeEmz), 1, 100, 2, 200);
				Private<NumTextBoxCtrl>(form, "numTextPrice1").NumValue = 150;
				Click(form, "buttonNext");
				Assert.Equal(150, StoredPrice(client, 1));
			});
		}

		/// <summary>
		/// A price the EMZ price change saved on Select (the picker then cancelled) and typed back
		/// to what it was is saved again by Save.
		/// </summary>
		[Fact]
		public void AnEmzPriceTypedBackAfterASaveIsSavedAgain()
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				Form form = ShowPriceChange(client, typeof(PriceChangeEmz), 1, 100, 2, 200);
				using (Driver driver = new Driver(form))
				{
					driver.On("SelectTablePlu", picker => Click(picker, "buttonCancel"));
					Private<NumTextBoxCtrl>(form, "numTextPrice1").NumValue = 150;
					Click(form, "buttonSelect");
					Assert.Equal(150, StoredPrice(client, 1));
					Private<NumTextBoxCtrl>(form, "numTextPrice1").NumValue = 100;
					Click(form, "buttonOK");
					Assert.Equal(100, StoredPrice(client, 1));
				}
			});
		}

		[Fact]
		public void TheCustomerEditorOpensWithThePriceFieldsDecimals()
		{
			TestHelpers.OnWindowThread(() =>
			{
				SlpClient client = Connect();
				SlpDbTable table;
				DataRow row = Rows(client, SlpDataTableId.SQL_TABLE_170, out table).NewRow();
				table.SetDefaults(row, 1);

				// Opened as SelectTableCustomer opens it for a new account.
				using (EditCustomer editor = new EditCustomer())
				{
					editor.m_SlpClient = client;
					editor.m_table = table;
					editor.m_tableItems = client.GetTable(SlpDataTableId.TRANSACTIONS);
					editor.m_dataRow = row;
					editor.m_aDataRowItems = new ArrayList();
					editor.m_bIsAddNew = true;
					editor.Show();
					Application.DoEvents();
					Assert.True(editor.Visible);
					Assert.Equal(2, Private<NumTextBoxCtrl>(editor, "numTextCreditLimit").DecPtDigits);
					editor.Close();
				}
			});
		}
	}
}
