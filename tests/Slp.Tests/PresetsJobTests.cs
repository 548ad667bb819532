using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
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
	/// The Presets menu's screens as a new user works them from the main window (behind the
	/// licence check, on a fresh data folder with the PLUs 101 and 102): a new preset is named,
	/// two keys are given the two PLUs, OK stores it, and the preset and its keys are read back
	/// from the tables and shown again when it is opened.
	/// </summary>
	[Collection("PresetDialogs")]
	public class PresetsJobTests : DataFolderTests
	{
		/// <summary>
		/// Logs on behind the licence check with the two PLUs stored (or the site set up by
		/// onSite), chooses a Presets entry and has its screen (sList) handled; the client is shut
		/// down and returned to read the tables.
		/// </summary>
		private SlpClient OnPresetScreen(string sEntry, string sList, Action<Driver, Form> onList, Action<SlpMainForm, Driver> onSite = null)
		{
			SlpClient client = null;
			OnWindowThread(() =>
			{
				SlpMainForm main = LogOnBehindTheCheck(out client);
				using (Driver driver = new Driver(main))
				{
					(onSite ?? ((m, d) => Store(m.m_SlpClient, SlpDataTableId.PLUS, 0, 101, 102)))(main, driver);
					driver.On(sList, list => onList(driver, list));
					FindEntry(main.Menu, "Presets/" + sEntry).PerformClick();
					Pump(1000);
					Assert.Empty(driver.m_aBoxTexts);
				}
				main.Close();
				client.Shutdown();
			});
			return client;
		}

		private SlpClient OnPresetScreen(string sEntry, string sList, string sEditor, Action<Driver, Form> onEditor,
			Action<Driver, SelectionListControl> afterAdd, Action<SlpMainForm, Driver> onSite = null)
		{
			return OnPresetScreen(sEntry, sList, (driver, list) =>
			{
				SelectionListControl control = Private<SelectionListControl>(list, "selectionListKeyboards");
				// A new SR, UNI-3 or UNI-7 preset is first given its keyboard type (the first offered).
				driver.On(sEntry.StartsWith("UNI-3") ? "BenSelUni3KeyboardType" : "SelUni7KeyboardType", type => type.AcceptButton.PerformClick());
				driver.On(sEditor, editor => onEditor(driver, editor));
				control.buttonAdd.PerformClick();
				Pump(300);
				afterAdd(driver, control);
				list.Close();
			}, onSite);
		}

		/// <summary>Edits the keys of a key list: each key (by its item) through its key editor.</summary>
		private static void EditKeys(Driver driver, Form editor, string sKeyEditor, Action<Form, int> setKey)
		{
			ListViewEx keys = All(editor).OfType<ListViewEx>().Single();
			foreach (int n in new[] { 0, 1 })
			{
				keys.SelectedItems.Clear();
				keys.Items[n].Selected = true;
				driver.On(sKeyEditor, key => setKey(key, n));
				Press(editor, ButtonEx.ButtonTypes.Edit);
				Pump(200);
			}
		}

		/// <summary>Draws a key of 40 x 30 from a point of the NET keyboard editor's main area and selects it.</summary>
		private static Net4PresetKeyPanel DrawKey(Form editor, int nX, int nY)
		{
			Panel panel = Private<Panel>(editor, "panelMain");
			CallHandler(editor, "panelMain_MouseDown", panel, new MouseEventArgs(MouseButtons.Left, 1, nX, nY, 0));
			CallHandler(editor, "panelMain_MouseMove", panel, new MouseEventArgs(MouseButtons.Left, 0, nX + 40, nY + 30, 0));
			CallHandler(editor, "panelMain_MouseUp", panel, new MouseEventArgs(MouseButtons.Left, 1, nX + 40, nY + 30, 0));
			Net4PresetKeyPanel key = panel.Controls.OfType<Net4PresetKeyPanel>().Single(c => c.Bounds.Contains(nX + 20, nY + 15));
			CallHandler(editor, "pnl_Click", key, EventArgs.Empty);
			return key;
		}

		/// <summary>
		/// Logs on again and opens the first stored NET keyboard from the entry's list, handled by
		/// onEditor; the client is shut down and returned to read the tables.
		/// </summary>
		private SlpClient OnStoredNetKeyboard(Action<Driver, Form> onEditor)
		{
			SlpClient client = null;
			OnWindowThread(() =>
			{
				SlpMainForm main = LogOnBehindTheCheck(out client);
				using (Driver driver = new Driver(main))
				{
					driver.On("SelectNet4KeyboardType", type => Click(type, "button1"));
					driver.On("SelectNet4TableKbd", list =>
					{
						SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
						control.SelectItem(0);
						control.buttonEdit.PerformClick();
					});
					driver.On("EditNet4Preset", editor => onEditor(driver, editor));
					FindEntry(main.Menu, "Presets/NET Preset Keyboard").PerformClick();
					Pump(1000);
				}
				main.Close();
				client.Shutdown();
			});
			return client;
		}

		/// <summary>Makes a new NET keyboard "Fruit NET" from the Presets menu: onEditor works its editor, then Save.</summary>
		private void OnNewNetKeyboard(Action<Driver, Form> onEditor)
		{
			OnPresetScreen("NET Preset Keyboard", "SelectNet4KeyboardType", (driver, type) =>
			{
				driver.On("EditNet4Preset", editor =>
				{
					Private<TextBox>(editor, "textBoxName").Text = "Fruit NET";
					onEditor(driver, editor);
					Click(editor, "buttonSave");
					Click(editor, "buttonBack");
				});
				driver.On("SelectNet4TableKbd", list => Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick());
				Click(type, "button1");
			});
		}

		/// <summary>Gives the selected key of a NET keyboard a text through its key dialog.</summary>
		private static void SetKeyText(Driver driver, Form editor, string sText)
		{
			driver.On("EditNet4PresetKey", dialog =>
			{
				Private<TextBox>(dialog, "textKeyText").Text = sText;
				Click(dialog, "buttonOK");
			});
			Click(editor, "buttonEdit");
			Pump(200);
		}

		/// <summary>
		/// The keys a NET keyboard editor shows (where, with their texts), then the groups and
		/// pages listed. A key reads its row (its text too) only when it paints, so each key is
		/// painted first.
		/// </summary>
		private static List<string> NetKeys(Form editor)
		{
			List<Net4PresetKeyPanel> aKeys = Private<Panel>(editor, "panelMain").Controls.OfType<Net4PresetKeyPanel>().ToList();
			List<Control> aUnpainted = new List<Control>(aKeys);
			PaintEventHandler painted = (sender, e) => aUnpainted.Remove((Control)sender);
			aKeys.ForEach(k => { k.Paint += painted; k.Invalidate(); });
			WaitFor(() => aUnpainted.Count == 0, 30);
			aKeys.ForEach(k => k.Paint -= painted);
			Assert.Empty(aUnpainted);
			return aKeys
				.Select(k => k.Bounds + Private<string>(k, "_Desc").Replace("\r\n", string.Empty)).OrderBy(s => s)
				.Concat(Listed(Private<ListView>(editor, "listViewGroup"))).Concat(Private<ListBox>(editor, "listBoxPage").Items.Cast<string>()).ToList();
		}

		/// <summary>Defines scales of a model in the setup (a UT-V4500 used as UNI-3).</summary>
		private static void AddScales(SlpClient client, SlpScaleModel nModel, params int[] aIds)
		{
			ChangeSetup<SlpScaleSettings>(client, SlpSetupType.ScaleSettings, settings =>
			{
				foreach (int n in aIds)
				{
					settings.m_aScaleDefs.Add(new SlpScaleDef { m_nId = n, m_sName = "Scale " + n, m_nModel = nModel, m_bUNI_3 = nModel == SlpScaleModel.UT_V4500 });
				}
			});
		}

		/// <summary>The stored rows of a table of a record whose column holds a value.</summary>
		private static DataRow[] Stored(SlpClient client, SlpDataTableId nTableId, int nColumn, object value)
		{
			return Rows(client, nTableId).Rows.Cast<DataRow>().Where(r => Convert.ToString(r[nColumn]) == Convert.ToString(value)).ToArray();
		}

		/// <summary>
		/// The Presets job on Index Presets: "Fruit Index" with PLU 101 on key 1 and 102 on key 2 is
		/// stored in the index preset table and its keys in the index key table (the key rows
		/// were handed out as new rows, and OK stopped on "Collection was modified") and sent to
		/// the scale with its keys (only its name row was sent), the list shows it, it opens again
		/// with its keys, and a changed name left with Cancel keeps it.
		/// </summary>
		[Fact]
		public void IndexPresetIsStoredWithItsKeysAndOpensAgain()
		{
			List<string> aListed = null, aKeysShown = null;
			SlpClient client = OnPresetScreen("Index Presets", "AssignIndexPresets", "EditIndexPreset", (driver, editor) =>
			{
				Private<TextBox>(editor, "textBoxName").Text = "Fruit Index";
				ListViewEx keys = Private<ListViewEx>(editor, "listViewKeys");
				foreach (int n in new[] { 0, 1 })
				{
					keys.SelectedItems.Clear();
					keys.Items[n].Selected = true;
					Private<NumericUpDown>(editor, "numericNumber").Value = 101 + n;
				}
				Press(editor, ButtonEx.ButtonTypes.OK);
			}, (driver, control) =>
			{
				aListed = Listed(control.listItem);
				control.SelectItem(0);
				driver.On("EditIndexPreset", editor =>
				{
					aKeysShown = Listed(Private<ListViewEx>(editor, "listViewKeys")).Take(2).ToList();
					Private<TextBox>(editor, "textBoxName").Text = "Changed";
					Press(editor, ButtonEx.ButtonTypes.Cancel);
				});
				control.buttonEdit.PerformClick();
				Pump(300);
			}, (main, driver) =>
			{
				Store(main.m_SlpClient, SlpDataTableId.PLUS, 0, 101, 102);
				AddScales(main.m_SlpClient, SlpScaleModel.K10, 1);
			});

			Assert.Equal(new[] { "Fruit Index|Not assigned" }, aListed);
			Assert.Equal(Stored(client, SlpDataTableId.SLP_TBL_ID_KEY_INDEX1, 0, 1).Length,
				client.m_DbServer.ScaleStandIn(1).ReadTable((int)SlpDataTableId.SLP_TBL_ID_KEY_INDEX1).Rows.Count);
			Assert.Equal(new[] { "1|101|", "2|102|" }, aKeysShown);
			Assert.Equal("Fruit Index", Stored(client, SlpDataTableId.SLP_TBL_ID_KEY_INDEX_PRESET, 0, 1).Single()[1]);
			Assert.Single(Stored(client, SlpDataTableId.SLP_TBL_ID_KEY_INDEX1, 2, 101));
			Assert.Single(Stored(client, SlpDataTableId.SLP_TBL_ID_KEY_INDEX1, 2, 102));
		}

		/// <summary>
		/// A category preset is stored in its preset table and its twelve keys in the category key
		/// table; the key table was the preset table too, so the name was lost and the keys were
		/// listed as presets.
		/// </summary>
		[Fact]
		public void CategoryPresetKeepsItsNameApartFromItsKeys()
		{
			List<string> aListed = null;
			SlpClient client = OnPresetScreen("Category Presets", "AssignIndexPresets", "EditIndexPreset", (driver, editor) =>
			{
				Private<TextBox>(editor, "textBoxName").Text = "Fruit Category";
				Private<ListViewEx>(editor, "listViewKeys").Items[1].Selected = true;
				Private<NumericUpDown>(editor, "numericNumber").Value = 101;
				Press(editor, ButtonEx.ButtonTypes.OK);
			}, (driver, control) => aListed = Listed(control.listItem));

			Assert.Equal(new[] { "Fruit Category|Not assigned" }, aListed);
			Assert.Equal("Fruit Category", Stored(client, SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY_PRESET, 0, 1).Single()[1]);
			DataRow[] aKeys = Stored(client, SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY1, 0, 1);
			Assert.Equal(12, aKeys.Length);
			Assert.Equal(101, Convert.ToInt32(aKeys.Single(r => Convert.ToInt32(r[1]) == 1)[2]));
		}

		/// <summary>
		/// A key deleted from a stored category preset (its slot left empty) is gone from the key
		/// table after OK, the other keys kept; the stored key stayed.
		/// </summary>
		[Fact]
		public void CategoryPresetKeyDeletedIsNoLongerStored()
		{
			SlpClient client = OnPresetScreen("Category Presets", "AssignIndexPresets", "EditIndexPreset", (driver, editor) =>
			{
				Private<TextBox>(editor, "textBoxName").Text = "Fruit Category";
				Private<ListViewEx>(editor, "listViewKeys").Items[1].Selected = true;
				Private<NumericUpDown>(editor, "numericNumber").Value = 101;
				Press(editor, ButtonEx.ButtonTypes.OK);
			}, (driver, control) =>
			{
				control.SelectItem(0);
				driver.On("EditIndexPreset", editor =>
				{
					Private<ListViewEx>(editor, "listViewKeys").Items[1].Selected = true;
					Press(editor, ButtonEx.ButtonTypes.Delete);
					Press(editor, ButtonEx.ButtonTypes.OK);
				});
				control.buttonEdit.PerformClick();
				Pump(300);
			});

			DataRow[] aKeys = Stored(client, SlpDataTableId.SLP_TBL_ID_KEY_CATEGORY1, 0, 1);
			Assert.Equal(11, aKeys.Length);
			Assert.DoesNotContain(aKeys, r => Convert.ToInt32(r[1]) == 1);
		}

		/// <summary>
		/// A memo preset (and a WM-AI memo preset) takes a PLU on two keys, each picked in the PLU
		/// list: a new preset's key data had one slot, so the second key threw.
		/// </summary>
		[Theory]
		[InlineData("Memo Presets", "AssignMemoPresets", "EditMemoPresets", (int)SlpDataTableId.PRESET_MEMO)]
		[InlineData("WM-AI Memo Presets", "AssignWMAIMemoPresets", "EditWMAIMemoPresets", (int)SlpDataTableId.TBL_WMAIMEMOPRESETS)]
		public void MemoPresetKeepsTwoKeys(string sEntry, string sList, string sEditor, int nTableId)
		{
			SlpClient client = OnPresetScreen(sEntry, sList, sEditor, (driver, editor) =>
			{
				Private<TextBox>(editor, "textName").Text = "Fruit Memo";
				foreach (int n in new[] { 0, 1 })
				{
					editor.GetType().GetField("m_nSelectedCol", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(editor, n);
					driver.On("SelectTablePlu", plus =>
					{
						Private<PluListCtrl>(plus, "pluListCtrl1").SelectedPluNo = 101 + n;
						Click(plus, "buttonSelect");
					});
					Click(editor, "buttonEdit");
					Pump(300);
				}
				Click(editor, "buttonOK");
			}, (driver, control) => { });

			DataRow memo = Stored(client, (SlpDataTableId)nTableId, 1, "Fruit Memo").Single();
			Assert.StartsWith("101#102#", Convert.ToString(memo[2]));
		}

		/// <summary>
		/// An SR preset on a fresh site: its keys are given the PLU key type and a PLU each. The
		/// key editor's key type list was empty, and its OK threw.
		/// </summary>
		[Fact]
		public void SrPresetTakesPluKeysOnAFreshSite()
		{
			SlpClient client = OnPresetScreen("SR Presets", "AssignSrPresets", "EditSrPreset", (driver, editor) =>
			{
				All(editor).OfType<TextBox>().First().Text = "Fruit SR";
				EditKeys(driver, editor, "EditUni7HardPresetKey", (key, n) =>
				{
					Private<ComboBox>(key, "comboBoxKeyType").SelectedItem = "PLU";
					Private<NumTextBoxCtrl>(key, "numTextKeyData").NumValue = 101 + n;
					Click(key, "buttonOK");
				});
				Press(editor, ButtonEx.ButtonTypes.OK);
			}, (driver, control) => { });

			Assert.Single(Stored(client, SlpDataTableId.SISC_TABLE_SRPRESETS, 1, "Fruit SR"));
			Assert.Equal(new[] { "0", "1" }, new[] { 101, 102 }.Select(n => Convert.ToString(Stored(client, SlpDataTableId.PresetKeys, 8, n).Single()[2])));
		}

		/// <summary>
		/// A UNI-3 preset stores its two keys in their slots and opens again: OK deleted the key
		/// rows in a foreach ("An unknown error occurred"), stored no keys, and the stored keys'
		/// slot column was the record number's.
		/// </summary>
		[Fact]
		public void Uni3PresetStoresTwoKeysAndOpensAgain()
		{
			List<string> aReopened = new List<string>();
			SlpClient client = OnPresetScreen("UNI-3 Presets", "AssignUni3Presets", "EditUni3Preset", (driver, editor) =>
			{
				Private<TextBox>(editor, "textName").Text = "Fruit U3";
				foreach (int n in new[] { 0, 1 })
				{
					editor.GetType().GetField("m_nSelectedCol", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(editor, n);
					driver.On("EditKeyboardKey", key =>
					{
						Private<ComboBox>(key, "comboTypeUpper").SelectedItem = "PLU";
						Private<NumericUpDown>(key, "numericDataUpper").Value = 101 + n;
						Press(key, ButtonEx.ButtonTypes.OK);
					});
					Click(editor, "buttonEdit");
					Pump(200);
				}
				Click(editor, "buttonOK");
			}, (driver, control) =>
			{
				control.SelectItem(0);
				driver.On("EditUni3Preset", editor =>
				{
					EditUni3Preset preset = (EditUni3Preset)editor;
					aReopened.AddRange(preset.m_aPresetKeyRows.Cast<DataRow>().Take(2).Select(r => Convert.ToString(r[2])));
					editor.Close();
				});
				control.buttonEdit.PerformClick();
				Pump(300);
			});

			Assert.Single(Stored(client, SlpDataTableId.DT_EXT_UNI3_PRESET_LIST, 1, "Fruit U3"));
			Assert.Equal(new[] { "101", "102" }, aReopened);
			Assert.Equal(new[] { "1|0", "1|1" }, new[] { 101, 102 }.Select(n => string.Join("|",
				Stored(client, SlpDataTableId.UNI3_PRESET_KEY_TABLE, 2, n).Single().ItemArray.Where((v, i) => i == 0 || i == 3))));
		}

		/// <summary>
		/// A UNI-3 preset whose blank keys are not stored (as an import leaves it) opens with its
		/// stored keys in their slots: it had only as many slots as stored keys, so a key in a later
		/// slot was dropped.
		/// </summary>
		[Fact]
		public void Uni3PresetWithBlankKeysUnstoredOpensWithItsKeys()
		{
			List<int> aSlots = null;
			OnPresetScreen("UNI-3 Presets", "AssignUni3Presets", "EditUni3Preset", (driver, editor) =>
			{
				Private<TextBox>(editor, "textName").Text = "Fruit U3";
				Click(editor, "buttonOK");
			}, (driver, control) => { });
			OnPresetScreen("UNI-3 Presets", "AssignUni3Presets", (driver, list) =>
			{
				SelectionListControl control = Private<SelectionListControl>(list, "selectionListKeyboards");
				control.SelectItem(0);
				driver.On("EditUni3Preset", editor =>
				{
					ArrayList aRows = ((EditUni3Preset)editor).m_aPresetKeyRows;
					aSlots = Enumerable.Range(0, aRows.Count).Where(i => aRows[i] != null).ToList();
					editor.Close();
				});
				control.buttonEdit.PerformClick();
				Pump(300);
				list.Close();
			}, (main, driver) =>
			{
				SlpDbTable table;
				DataTable rows = Rows(main.m_SlpClient, SlpDataTableId.UNI3_PRESET_KEY_TABLE, out table);
				foreach (DataRow row in rows.Rows.Cast<DataRow>().Where(r => Convert.ToInt32(r[3]) != 1 && Convert.ToInt32(r[3]) != 130).ToList())
				{
					row.Delete();
				}
				Assert.Equal(SlpErrCode.ERR_NONE, table.Update(rows));
			});
			Assert.Equal(new[] { 1, 130 }, aSlots);
		}

		/// <summary>
		/// A new UNI-3 bench preset is stored with its self-service keys, opens again with them, and
		/// the scale holds them: they were sent under another table id than stored, so none went.
		/// </summary>
		[Fact]
		public void Uni3BenchPresetSendsItsSelfServiceKeys()
		{
			int nReopened = 0;
			SlpClient client = OnPresetScreen("UNI-3 Presets", "AssignUni3Presets", "EditUni3Preset", (driver, editor) =>
			{
				Private<TextBox>(editor, "textName").Text = "Bench U3";
				Click(editor, "buttonOK");
			}, (driver, control) =>
			{
				control.SelectItem(0);
				driver.On("EditUni3Preset", editor =>
				{
					nReopened = ((EditUni3Preset)editor).m_aSelfPresetKeyRows.Cast<DataRow>().Count(r => r != null);
					editor.Close();
				});
				control.buttonEdit.PerformClick();
				Pump(300);
			}, (main, driver) =>
			{
				AddScales(main.m_SlpClient, SlpScaleModel.UT_V4500, 1);
				driver.On("BenSelUni3KeyboardType", type =>
				{
					All(type).OfType<RadioButton>().Last().Checked = true;
					type.AcceptButton.PerformClick();
				});
			});

			int nStored = Stored(client, SlpDataTableId.UNI3_SELF_PRESET_KEY_TABLE, 0, 1).Length;
			Assert.NotEqual(0, nStored);
			Assert.Equal(nStored, nReopened);
			Assert.Equal(nStored, client.m_DbServer.ScaleStandIn(1).ReadTable((int)SlpDataTableId.UNI3_SELF_PRESET_KEY_TABLE).Rows.Count);
		}

		/// <summary>
		/// A UNI-7 preset stores two touch keys in their slots and opens again with them, their
		/// texts listed as text: the key dialog stopped loading on a fresh site (no key colours),
		/// took every text as too many lines, and its key type overwrote the key's slot; the list
		/// showed the texts with their font codes.
		/// </summary>
		[Fact]
		public void Uni7PresetStoresTwoKeysAndOpensAgain()
		{
			List<string> aReopened = null;
			SlpClient client = OnPresetScreen("UNI-7 Presets", "AssignUni7Presets", "EditUni7Preset", (driver, editor) =>
			{
				All(editor).OfType<TextBox>().First().Text = "Fruit U7";
				EditKeys(driver, editor, "EditUni7PresetKey", (key, n) =>
				{
					Private<ComboBox>(key, "comboBoxKeyType").SelectedItem = "PLU";
					Private<NumTextBoxCtrl>(key, "numTextKeyData").NumValue = 101 + n;
					Private<TextBox>(key, "textKeyText").Text = n == 0 ? "Apple" : "Pear";
					Click(key, "buttonOK");
				});
				Press(editor, ButtonEx.ButtonTypes.OK);
			}, (driver, control) =>
			{
				control.SelectItem(0);
				driver.On("EditUni7Preset", editor =>
				{
					aReopened = Listed(All(editor).OfType<ListViewEx>().Single()).Take(2).ToList();
					editor.Close();
				});
				control.buttonEdit.PerformClick();
				Pump(300);
			});

			Assert.Single(Stored(client, SlpDataTableId.TBL_UNI7_PRESETS, 1, "Fruit U7"));
			Assert.Equal(new[] { "1|Apple", "2|Pear" }, aReopened);
			Assert.Equal(new[] { "0", "1" }, new[] { 101, 102 }.Select(n => Convert.ToString(Stored(client, SlpDataTableId.UNI7_PRESET_KEY_TABLE, 4, n).Single()[3])));
		}

		/// <summary>
		/// A new NET (UNI-9) keyboard gets two keys drawn in its main area, each made a PLU key,
		/// and is stored with its areas and keys; it is chosen again from the entry's list of
		/// stored keyboards (the entry only added new ones) and opens with both keys, and a changed
		/// name left answering No keeps the stored one. The new keyboard's areas had no grid (the
		/// editor divided by it) nor size, OK stored nothing, and a second key broke the key
		/// table's key.
		/// </summary>
		[Fact]
		public void NetKeyboardStoresTwoKeysAndOpensAgain()
		{
			int nShown = 0;
			SlpClient client = OnPresetScreen("NET Preset Keyboard", "SelectNet4KeyboardType", (driver, type) =>
			{
				driver.On("EditNet4Preset", editor =>
				{
					Private<TextBox>(editor, "textBoxName").Text = "Fruit NET";
					foreach (int n in new[] { 0, 1 })
					{
						DrawKey(editor, 6 + 50 * n, 6);
						driver.On("EditNet4PresetKey", key =>
						{
							Private<ComboBox>(key, "comboBoxKeyType").SelectedItem = "PLU";
							Private<NumTextBoxCtrl>(key, "numTextKeyData").NumValue = 101 + n;
							Click(key, "buttonOK");
						});
						Click(editor, "buttonEdit");
						Pump(200);
					}
					Click(editor, "buttonSave");
					Click(editor, "buttonBack");
				});
				driver.On("SelectNet4TableKbd", list => Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick());
				Click(type, "button1");
			});
			Assert.Single(Stored(client, SlpDataTableId.NetTk4KbdTable, 1, "Fruit NET"));
			Assert.Equal(9, Stored(client, SlpDataTableId.AUTO_PRESET_KEY_DATA, 0, 1).Length);

			client = OnStoredNetKeyboard((driver, editor) =>
			{
				nShown = Private<Panel>(editor, "panelMain").Controls.OfType<Net4PresetKeyPanel>().Count();
				Private<TextBox>(editor, "textBoxName").Text = "Changed";
				driver.m_aAnswers.Enqueue(DialogResult.No);
				editor.Close();
			});
			Assert.Equal(2, nShown);
			Assert.Single(Stored(client, SlpDataTableId.NetTk4KbdTable, 1, "Fruit NET"));
		}

		/// <summary>
		/// Three keys drawn on a NET keyboard, the third moved and each given a text, reopen
		/// where and as they were stored in their group and page, and a key's dialog shows its
		/// text and closes without asking: the dialog, the key and the group list read other
		/// columns than the editor writes, a move wrote the key's cell into the keyboard number,
		/// and a third key broke the key table's key.
		/// </summary>
		[Fact]
		public void NetKeyboardKeysReopenWhereAndAsStored()
		{
			List<string> aDrawn = null, aReopened = null;
			string sKeyText = null;
			Func<Form, List<string>> keys = NetKeys;
			OnPresetScreen("NET Preset Keyboard", "SelectNet4KeyboardType", (driver, type) =>
			{
				driver.On("EditNet4Preset", editor =>
				{
					Private<TextBox>(editor, "textBoxName").Text = "Fruit NET";
					foreach (int n in new[] { 0, 1, 2 })
					{
						Net4PresetKeyPanel key = DrawKey(editor, 6 + 50 * (n % 2), 6 + 40 * (n / 2));
						if (n == 2)
						{
							// The third key is dragged 50 to the right.
							CallHandler(key, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
							CallHandler(key, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 55, 5, 0));
							CallHandler(key, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 55, 5, 0));
						}
						driver.On("EditNet4PresetKey", dialog =>
						{
							Private<TextBox>(dialog, "textKeyText").Text = "Key" + n;
							Click(dialog, "buttonOK");
						});
						Click(editor, "buttonEdit");
						Pump(200);
					}
					aDrawn = keys(editor);
					Click(editor, "buttonSave");
					Click(editor, "buttonBack");
				});
				driver.On("SelectNet4TableKbd", list => Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick());
				Click(type, "button1");
			});

			OnStoredNetKeyboard((driver, editor) =>
			{
				aReopened = keys(editor);
				CallHandler(editor, "pnl_Click", Private<Panel>(editor, "panelMain").Controls.OfType<Net4PresetKeyPanel>().OrderBy(k => k.Left).First(), EventArgs.Empty);
				driver.On("EditNet4PresetKey", dialog =>
				{
					sKeyText = Private<TextBox>(dialog, "textKeyText").Text;
					Click(dialog, "buttonCancel");
				});
				Click(editor, "buttonEdit");
				Pump(200);
				Assert.Empty(driver.m_aBoxTexts);
				editor.Close();
			});
			Assert.Equal(new[] { "Key0", "Key1", "Key2" }, aDrawn.Where(k => k.Contains("}")).Select(k => k.Split('}')[1]).OrderBy(k => k));
			Assert.Equal(aDrawn, aReopened);
			Assert.Equal("Key0", sKeyText);
		}

		/// <summary>
		/// A NET key copied and pasted at another point of its area reopens as pasted, with the
		/// copied key's size and text: paste wrote the new key into other columns than the editor's.
		/// </summary>
		[Fact]
		public void NetKeyboardKeyCopiedAndPastedReopens()
		{
			List<string> aPasted = null, aReopened = null;
			OnNewNetKeyboard((driver, editor) =>
			{
				DrawKey(editor, 6, 6);
				SetKeyText(driver, editor, "Apple");
				CallHandler(editor, "menu_Copy_Click", null, EventArgs.Empty);
				// A click 50 to the right, then Paste from the area's menu
				CallHandler(editor, "panelMain_MouseDown", Private<Panel>(editor, "panelMain"), new MouseEventArgs(MouseButtons.Left, 1, 56, 6, 0));
				CallHandler(editor, "menu_Paste_Click", null, EventArgs.Empty);
				Pump(200);
				aPasted = NetKeys(editor);
			});
			OnStoredNetKeyboard((driver, editor) =>
			{
				aReopened = NetKeys(editor);
				editor.Close();
			});
			Assert.Equal(2, aPasted.Count(k => k.EndsWith("}Apple")));
			Assert.Equal(aPasted, aReopened);
		}

		/// <summary>
		/// A NET keyboard's group named again, a page given another page's keys and a group given
		/// another group's keys (with its pages) reopen so: the group and page dialogs read and
		/// wrote other columns than the editor's.
		/// </summary>
		[Fact]
		public void NetKeyboardGroupsAndPagesRenamedAndCopiedReopen()
		{
			List<string> aCopied = null, aReopened = null;
			// Shows the last page of group 2
			Action<Form> toCopy = editor =>
			{
				ListView groups = Private<ListView>(editor, "listViewGroup");
				groups.Items[1].Focused = true;
				groups.Items[1].Selected = true;
				ListBox pages = Private<ListBox>(editor, "listBoxPage");
				pages.SelectedIndex = pages.Items.Count - 1;
				Pump(200);
			};
			OnNewNetKeyboard((driver, editor) =>
			{
				DrawKey(editor, 6, 6);
				SetKeyText(driver, editor, "Apple");
				// Group 1 named "Fruit" again (its number), a page 2 and a group 2 added, through the name dialog
				foreach (string sName in new[] { "Fruit", "Page 2", "Veg" })
				{
					driver.On("EditNet4GroupPageName", dialog =>
					{
						if (sName == "Fruit")
						{
							Private<NumericUpDown>(dialog, "numericGroupNo").Value = 1;
						}
						Private<TextBox>(dialog, "textBoxName").Text = sName;
						dialog.AcceptButton.PerformClick();
					});
					Click(editor, sName == "Page 2" ? "buttonPageAdd" : "buttonGroupAdd");
				}
				// Page 2 takes page 1's keys, then group 2 group 1's (the first offered each time)
				Private<ListBox>(editor, "listBoxPage").SelectedIndex = 1;
				driver.On("SelectNet4PresetGroupPage", select => Click(select, "buttonSelect"));
				Click(editor, "buttonPageCopy");
				toCopy(editor);
				driver.On("SelectNet4PresetGroupPage", select => Click(select, "buttonSelect"));
				Click(editor, "buttonGroupCopy");
				toCopy(editor);
				aCopied = NetKeys(editor);
			});
			OnStoredNetKeyboard((driver, editor) =>
			{
				toCopy(editor);
				aReopened = NetKeys(editor);
				editor.Close();
			});
			Assert.Equal(new[] { "1|Fruit", "2|Veg", "Preset Key Page 1", "Page 2" }, aCopied.Where(k => !k.Contains("}")));
			Assert.Single(aCopied, k => k.EndsWith("}Apple"));
			Assert.Equal(aCopied, aReopened);
		}

		/// <summary>
		/// A new NET keyboard with a key drawn in it takes the keys of a stored keyboard through
		/// Copy From Keyboard: the copy deleted the drawn key's new row while it went through the
		/// key rows, and stopped with "Collection was modified".
		/// </summary>
		[Fact]
		public void NetKeyboardWithADrawnKeyCopiesAnotherKeyboard()
		{
			List<string> aCopied = null;
			OnNewNetKeyboard((driver, editor) =>
			{
				DrawKey(editor, 6, 6);
				SetKeyText(driver, editor, "Apple");
			});
			// A second new keyboard, on the same site
			OnPresetScreen("NET Preset Keyboard", "SelectNet4KeyboardType", (driver, type) =>
			{
				driver.On("EditNet4Preset", editor =>
				{
					DrawKey(editor, 56, 6);
					SetKeyText(driver, editor, "Pear");
					driver.On("SelectNet4TableKbd", list =>
					{
						SelectionListControl control = Private<SelectionListControl>(list, "selectionList");
						control.SelectItem(0);
						control.buttonSelect.PerformClick();
					});
					Click(editor, "buttonCopyFromKeyboard");
					Pump(300);
					aCopied = Private<DataTable>(editor, "m_datatablePresetKey").Select().Select(r => Convert.ToString(r[16])).ToList();
					Click(editor, "buttonSave");
					Click(editor, "buttonBack");
				});
				driver.On("SelectNet4TableKbd", list => Private<SelectionListControl>(list, "selectionList").buttonAdd.PerformClick());
				Click(type, "button1");
			}, (main, driver) => { });
			Assert.Equal(new[] { "Apple" }, aCopied);
		}

		/// <summary>
		/// A NET keyboard's main area dragged down to 600 and saved while the layout window is
		/// scrolled is stored at 600: the save stored the position less the scroll distance.
		/// </summary>
		[Fact]
		public void NetKeyboardAreaSavedScrolledIsStoredWhereDragged()
		{
			object nStoredY = null;
			OnNewNetKeyboard((driver, editor) =>
			{
				driver.On("Net4PresetLocation", location =>
				{
					// The main area dragged down, out of sight; the window scrolled 100 down
					Private<Control>(location, "panelMain").Top = 600;
					Private<Panel>(location, "panelArea").AutoScrollPosition = new System.Drawing.Point(0, 100);
					driver.m_aAnswers.Enqueue(DialogResult.Yes);
					Click(location, "buttonClose");
					Assert.Single(driver.m_aBoxTexts);
					driver.m_aBoxTexts.Clear();
				});
				Click(editor, "buttonLocation");
				Pump(300);
				nStoredY = Private<DataRow>(editor, "m_rowConfigMain")[4];
			});
			Assert.Equal(600, Convert.ToInt32(nStoredY));
		}

		/// <summary>
		/// Gives the NET keyboard editor's area a default layout key for group 1's PLUs and ticks
		/// "Automated key layout" (which asks to take the default layout).
		/// </summary>
		private static void AutomateArea(Driver driver, Form editor)
		{
			driver.On("EditNet4PresetLayout", layout =>
			{
				driver.On("EditNet4PresetLayoutKey", key =>
				{
					Private<CheckBox>(key, "checkBoxAvailAutoKey").Checked = true;
					Click(key, "buttonOK");
				});
				Press(layout, ButtonEx.ButtonTypes.Add);
				Press(layout, ButtonEx.ButtonTypes.OK);
			});
			Click(editor, "buttonDefKeyLayout");
			Private<CheckBox>(editor, "checkBoxAutoLayout").Checked = true;
			Assert.Single(driver.m_aBoxTexts);
			driver.m_aBoxTexts.Clear();
		}

		/// <summary>
		/// Makes a NET keyboard whose area (its button's) places automated keys, ticks automated preset
		/// keys in General Settings (which reads Menu.xml beside the program) and saves a new PLU (103,
		/// "Grape") of preset group 1 in Data > PLU; then has the main window handled by then. The
		/// client is shut down and returned to read the tables.
		/// </summary>
		private SlpClient OnAutomatedPluSaved(string sArea, Action<SlpMainForm, Driver> then)
		{
			string sCopied = CopyBesideTheProgram("Menu.xml");
			OnNewNetKeyboard((driver, editor) =>
			{
				Click(editor, sArea);
				AutomateArea(driver, editor);
			});
			SlpClient client = null;
			OnWindowThread(() =>
			{
				SlpMainForm main = LogOnBehindTheCheck(out client);
				using (Driver driver = new Driver(main))
				{
					driver.On("SetupUtility", setup =>
					{
						driver.On("EditGeneralSetup", general =>
						{
							CheckedListBox settings = Private<CheckedListBox>(general, "checkedListBoxGeneral");
							settings.SetItemChecked(settings.Items.IndexOf("Automated preset keys (NET keyboards)"), true);
							Click(general, "buttonOK");
						});
						ScreenJobsTests.OpenSetupItem(setup, SetupUtilMenu.General);
						setup.Close();
					});
					ScreenJobsTests.Choose(main, "File/Setup Utility");
					Pump(600);
					driver.On("PluListForm", list =>
					{
						driver.On("EditPlu", editor =>
						{
							All(Private<FieldEditPanel>(editor, "panelPlu")).OfType<ComboBox>().Single(c => ((SlpField)c.Tag).m_nId == PluField.PRESET_KEY_GROUP).SelectedIndex = 1;
							TypeText(Private<DescTextBox>(editor, "descTextBox1"), "Grape");
							Click(editor, "buttonSave");
							Click(editor, "buttonClose");
						});
						Click(list, "buttonAdd");
						Pump(600);
						list.Close();
					});
					ScreenJobsTests.Choose(main, "Data/PLU");
					Pump(600);
					Assert.Empty(driver.m_aBoxTexts);
					then(main, driver);
				}
				main.Close();
				client.Shutdown();
			});
			if (sCopied != null)
			{
				System.IO.File.Delete(sCopied);
			}
			return client;
		}

		/// <summary>
		/// With automated preset keys ticked in General Settings (listed without a name), a PLU saved
		/// in Data > PLU with preset group 1 gets a key of a NET keyboard's main area set to automated
		/// keys (a default layout key for group 1's PLUs, "Automated key layout" ticked): the key,
		/// layout, area and assignment tables lacked the names the automated keys are found by, the
		/// layout had no group, the PLU list worked on other keys than the editor's and the PLU kept
		/// its group where it wasn't read; the key's text was its layout key's number (the area's key
		/// text type was read from the area's number), then the description with its control codes.
		/// </summary>
		[Fact]
		public void NetKeyboardAutomatedPresetPlacesAPluWhenItIsSaved()
		{
			SlpClient client = OnAutomatedPluSaved("buttonMain", (main, driver) => { });
			// The new PLU 103's key: area 1, group 1, page 1, on layout key 1
			DataRow key = Stored(client, SlpDataTableId.dn_scpreset_key, 14, 103).Single();
			Assert.Equal(new object[] { 1, 1, 1, 1 }, new object[] { key[2], key[3], key[4], key[31] });
			// Its text is the PLU's first description line as text, not the layout key's number
			Assert.Equal("Grape", key[16]);
		}

		/// <summary>
		/// Has the progress dialogs that open meanwhile (ProgressDialog, on a thread of their own)
		/// activated as a window manager does: their Show waits for it, and Xvfb has none. A tick
		/// that meets the window list changing tries again on the next.
		/// </summary>
		internal static IDisposable ActivateProgressDialogs()
		{
			return new System.Threading.Timer(state =>
			{
				try
				{
					foreach (Form form in Application.OpenForms.OfType<ProgressForm>().Where(f => f.IsHandleCreated).ToArray())
					{
						form.BeginInvoke((MethodInvoker)delegate { CallHandler(form, "OnActivated", EventArgs.Empty); });
					}
				}
				catch (InvalidOperationException)
				{
				}
			}, null, 300, 300);
		}

		/// <summary>
		/// With automated preset keys on, Scales > Delete Range over a PLU placed on a NET keyboard's
		/// lower area removes the PLU's key and leaves the main window usable: Delete Range took the
		/// area's automated flag for its area, looked for the key among the default layout keys and
		/// left its progress window open (the main window disabled).
		/// </summary>
		[Fact]
		public void DeleteRangeRemovesTheAutomatedNetKeyOfAPlu()
		{
			SlpClient client = OnAutomatedPluSaved("buttonLower", (main, driver) =>
			{
				Assert.Single(Stored(main.m_SlpClient, SlpDataTableId.dn_scpreset_key, 14, 103));
				using (ActivateProgressDialogs())
				{
					ScreenJobsTests.DeleteRange(main, driver, SlpDataTableId.PLU, 103, 103);
				}
				// The progress window closed, and the main window is usable again
				Assert.True(main.Enabled);
			});
			Assert.Empty(Stored(client, SlpDataTableId.dn_scpreset_key, 14, 103));
		}

		/// <summary>
		/// A PLU of group 1 given to an automated area's layout key through the NET keyboard editor's
		/// Assign PLUs (New, the PLU and a key text, OK, then Save) is listed on that key when the
		/// keyboard is opened again: the PLU key dialog read and wrote other columns than the editor's
		/// (its most lines were the area, its text box as wide as the group), counted Mono's text lines
		/// from 1, and a key made from the layout had no default colours to open with.
		/// </summary>
		[Fact]
		public void NetKeyboardPluAssignedToALayoutKeyReopens()
		{
			List<string> aListed = null;
			OnNewNetKeyboard((driver, editor) =>
			{
				AutomateArea(driver, editor);
				SlpDbTable plus;
				DataTable rows = Rows(Private<SlpClient>(editor, "m_SlpClient"), SlpDataTableId.PLUS, out plus);
				plus.SetValue(rows.Rows.Find(101), PluField.PRESET_KEY_GROUP, 1);
				Assert.Equal(SlpErrCode.ERR_NONE, plus.Update(rows));
			});
			foreach (bool bAssign in new[] { true, false })
			{
				OnStoredNetKeyboard((driver, editor) =>
				{
					Private<ListView>(editor, "listViewGroup").Items[0].Focused = true;
					driver.On("AssignPlus", assign =>
					{
						if (bAssign)
						{
							driver.On("EditNet4PresetPlu", dialog =>
							{
								Private<NumTextBoxCtrl>(dialog, "numTextPluNo").NumValue = 101;
								Private<TextBox>(dialog, "textKeyText").Text = "Apple";
								Click(dialog, "buttonOK");
							});
							Click(assign, "buttonNew");
						}
						aListed = Listed(All(assign).OfType<ListView>().Single());
						Click(assign, "buttonBack");
					});
					Click(editor, "buttonAssignPlus");
					Pump(300);
					if (bAssign)
					{
						Click(editor, "buttonSave");
					}
					Click(editor, "buttonBack");
					Assert.Empty(driver.m_aBoxTexts);
				});
			}
			Assert.Equal(new[] { "1|1|1|101|Apple" }, aListed);
		}

		/// <summary>
		/// A preset chosen for two scales in its Assign list is shown chosen for both when the list
		/// is opened again: the SR, memo, UNI-3 and UNI-7 assignments were stored in other fields
		/// of the scale than their lists read.
		/// </summary>
		[Theory]
		[InlineData("SR Presets", "AssignSrPresets", SlpScaleModel.SS_MODEL_X2TOUCH_AIO_WEIGHER, (int)SlpDataTableId.SISC_TABLE_SRPRESETS)]
		[InlineData("Memo Presets", "AssignMemoPresets", SlpScaleModel.MSCU12G, (int)SlpDataTableId.PRESET_MEMO)]
		[InlineData("WM-AI Memo Presets", "AssignWMAIMemoPresets", SlpScaleModel.SCALE_UNIFIED, (int)SlpDataTableId.TBL_WMAIMEMOPRESETS)]
		[InlineData("UNI-3 Presets", "AssignUni3Presets", SlpScaleModel.UT_V4500, (int)SlpDataTableId.DT_EXT_UNI3_PRESET_LIST)]
		[InlineData("UNI-7 Presets", "AssignUni7Presets", SlpScaleModel.UNI_7, (int)SlpDataTableId.TBL_UNI7_PRESETS)]
		public void AssignListKeepsThePresetOfTwoScales(string sEntry, string sList, SlpScaleModel nModel, int nTableId)
		{
			List<int> aShown = null;
			OnPresetScreen(sEntry, sList, (driver, list) =>
			{
				foreach (ComboBox combo in Private<ArrayList>(list, "m_aScaleKbdCtrls"))
				{
					combo.SelectedIndex = 1;
				}
				list.Close();
			}, (main, driver) =>
			{
				Store(main.m_SlpClient, (SlpDataTableId)nTableId, 1, 1);
				AddScales(main.m_SlpClient, nModel, 1, 2);
			});
			OnPresetScreen(sEntry, sList, (driver, list) =>
			{
				aShown = Private<ArrayList>(list, "m_aScaleKbdCtrls").Cast<ComboBox>().Select(c => c.SelectedIndex).ToList();
				list.Close();
			}, (main, driver) => { });
			Assert.Equal(new[] { 1, 1 }, aShown);
		}

		/// <summary>
		/// The UNI-7 list sorted by scale name (Z to A) takes a preset on each scale's combo: each
		/// goes to the scale named beside it. The list reloaded its scales in setup order after the
		/// first assignment while the names stayed sorted, so the second went to the first's scale.
		/// </summary>
		[Fact]
		public void Uni7PresetsChosenInAListSortedByNameGoToTheirScales()
		{
			List<int> aShown = null;
			OnPresetScreen("UNI-7 Presets", "AssignUni7Presets", (driver, list) =>
			{
				CallHandler(list, "labelScale_Click", list, EventArgs.Empty);
				CallHandler(list, "labelScale_Click", list, EventArgs.Empty);
				ArrayList aCombos = Private<ArrayList>(list, "m_aScaleKbdCtrls");
				((ComboBox)aCombos[0]).SelectedIndex = 1;
				((ComboBox)aCombos[1]).SelectedIndex = 2;
				list.Close();
			}, (main, driver) =>
			{
				Store(main.m_SlpClient, SlpDataTableId.TBL_UNI7_PRESETS, 1, 1, 2);
				AddScales(main.m_SlpClient, SlpScaleModel.UNI_7, 1, 2);
			});
			OnPresetScreen("UNI-7 Presets", "AssignUni7Presets", (driver, list) =>
			{
				aShown = Private<ArrayList>(list, "m_aScaleKbdCtrls").Cast<ComboBox>().Select(c => c.SelectedIndex).ToList();
				list.Close();
			}, (main, driver) => { });
			// Scale 2 was listed first and took the first preset; Scale 1 took the second.
			Assert.Equal(new[] { 2, 1 }, aShown);
		}

		/// <summary>
		/// A WM-AI memo preset chosen for a Daiichi and a Unified scale in its Assign list is held by
		/// both scales: the list deletes it on the scales before it assigns it, and the assignment
		/// sent it to none.
		/// </summary>
		[Fact]
		public void WmaiMemoPresetAssignedToTwoScalesIsHeldByBoth()
		{
			SlpClient client = OnPresetScreen("WM-AI Memo Presets", "AssignWMAIMemoPresets", (driver, list) =>
			{
				foreach (ComboBox combo in Private<ArrayList>(list, "m_aScaleKbdCtrls"))
				{
					combo.SelectedIndex = 1;
				}
				list.Close();
			}, (main, driver) =>
			{
				Store(main.m_SlpClient, SlpDataTableId.TBL_WMAIMEMOPRESETS, 1, 1);
				AddScales(main.m_SlpClient, SlpScaleModel.SCALE_DAIICHI_MS, 1);
				AddScales(main.m_SlpClient, SlpScaleModel.SCALE_UNIFIED, 2);
			});
			Assert.All(new[] { 1, 2 }, n => Assert.Single(client.m_DbServer.ScaleStandIn(n).ReadTable((int)SlpDataTableId.TBL_WMAIMEMOPRESETS).Rows));
		}

		/// <summary>
		/// A UT-V4500 scale ticked "Used as UNI-3" in the setup utility's Scale Setup is offered by
		/// the UNI-3 list: Scale Setup kept the tick only for UNI-7 scales.
		/// </summary>
		[Fact]
		public void Uni3ListOffersAScaleTickedInScaleSetup()
		{
			int nOffered = 0;
			OnPresetScreen("UNI-3 Presets", "AssignUni3Presets", (driver, list) =>
			{
				nOffered = Private<ArrayList>(list, "m_aScaleKbdCtrls").Count;
				list.Close();
			}, (main, driver) =>
			{
				driver.On("SetupUtility", setup =>
				{
					driver.On("SelectScaleSetup", scales =>
					{
						Private<NumTextBox>(scales, "numTextId").NumValue = 1;
						Private<TextBox>(scales, "textName").Text = "Deli";
						ComboBox model = Private<ComboBox>(scales, "comboModel");
						model.SelectedIndex = model.Items.IndexOf(SlpUtils.GetScaleModelName(SlpScaleModel.UT_V4500));
						Private<CheckBox>(scales, "checkUni3").Checked = true;
						Click(scales, "buttonAdd");
						scales.Close();
					});
					ScreenJobsTests.OpenSetupItem(setup, SetupUtilMenu.Scales);
					setup.Close();
				});
				ScreenJobsTests.Choose(main, "File/Setup Utility");
			});
			Assert.Equal(1, nOffered);
		}
	}
}
