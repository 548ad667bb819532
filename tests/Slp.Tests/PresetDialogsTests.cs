/*
 * Tests that build the preset and keyboard editors and their small dialogs by setting the public
 * fields their callers set, show and close them on the window thread, and in some cases drive them
 * through a button and check what is stored. NewPresetEditor and NewSrPresetEditor build a new
 * preset's editor: they load the preset table and the key rows under one record number, give the
 * editor one empty key slot per key, and leave the new preset row unstored. The Driver answers
 * modal dialogs opened during a click and collects message box texts. Tests in the same xUnit
 * collection do not run in parallel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.WinControls;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The preset and keyboard editors and their small dialogs, opened as their callers open them
	/// on the server stand-in, and a preset's key edited and stored. Each test works in a data
	/// folder of its own.
	/// </summary>
	[Collection("PresetDialogs")]
	public class PresetDialogsTests : DataFolderTests
	{
		/// <summary>An index (or category) preset with the keys its caller, AssignIndexPresets, gives it.</summary>
		private static EditIndexPreset NewPresetEditor(SlpClient client, SlpDataTableId nKeysId, int nKeys, long nRecNo, out DataTable keys)
		{
			// Loads every stored preset and the key rows under nRecNo; keys is handed back so the
			// caller can fill default keys into the same table the editor holds.
			EditIndexPreset form = new EditIndexPreset();
			SlpDbTable table = client.GetTable(SlpDataTableId.SLP_TBL_ID_KEY_INDEX_PRESET);
			SlpDbTable tableKeys = client.GetTable(nKeysId);
			DataTable presets;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(out presets));
			Assert.Equal(SlpErrCode.ERR_NONE, tableKeys.GetChildRows(nRecNo, out keys));
			// One null slot per key, so the slot list is as long as the keyboard: 36 keys give 36
			// slots, left for a later GetDefaultKeyDataRows call to fill.
			for (int i = 0; i < nKeys; i++)
			{
				form.m_aKbdKeyRows.Add(null);
			}
			// The new row gets its defaults for nRecNo but is not added to presets; with
			// m_bIsAddNew set, the editor treats it as a preset not yet stored.
			DataRow row = presets.NewRow();
			table.SetDefaults(row, nRecNo);
			form.m_SlpClient = client;
			form.m_dataRowKeyboard = row;
			form.m_tableKeyboard = table;
			form.m_tableKeyboardKeys = tableKeys;
			form.m_dataTableKeys = keys;
			form.m_dataTableKeyboard = presets;
			form.m_bIsAddNew = true;
			return form;
		}

		/// <summary>A new SR preset (normal keyboard) as AssignSrPresets gives it to its editor.</summary>
		private static EditSrPreset NewSrPresetEditor(SlpClient client, long nRecNo)
		{
			EditSrPreset form = new EditSrPreset();
			SlpDbTable table = client.GetTable(SlpDataTableId.SISC_TABLE_SRPRESETS);
			SlpDbTable tableKeys = client.GetTable(SlpDataTableId.PresetKeys);
			DataTable presets, keys;
			Assert.Equal(SlpErrCode.ERR_NONE, table.Get(out presets));
			Assert.Equal(SlpErrCode.ERR_NONE, tableKeys.GetChildRows(nRecNo, out keys));
			// The slot count is KEYS_PER_PAGE times the default page count, matching the pages 0
			// to nPages - 1 that GetDefaultKeyDataRows fills below.
			int nPages = ((SrPresetsTable)table).NumDefaultPages();
			for (int i = 0; i < SrPresetKeyTable.KEYS_PER_PAGE * nPages; i++)
			{
				form.m_aPresetKeyRows.Add(null);
			}
			DataRow row = presets.NewRow();
			table.SetDefaults(row, nRecNo);
			// Column 2 is set to 0, the normal keyboard named in the summary.
			table.SetValue(row, 2, 0);
			((SrPresetKeyTable)tableKeys).GetDefaultKeyDataRows(keys, form.m_aPresetKeyRows, (int)nRecNo, 0, nPages - 1, false);
			form.m_SlpClient = client;
			form.m_dataRowPresets = row;
			form.m_tableSrPresets = table;
			form.m_tableSrPresetKeys = tableKeys;
			form.m_dataTableSrPresets = presets;
			form.m_dataTableSrPresetKeys = keys;
			// A fresh key setup gets a single key type, field id 1 named PLU, so its UNI-7 key
			// type list is not empty.
			form.m_PresetKeySettings = new SlpPresetKeySetup();
			SlpField plu = new SlpField();
			plu.m_nId = 1;
			plu.m_sName = "PLU";
			form.m_PresetKeySettings.m_aKeyTypesUni7.m_aFields.Add(plu);
			// No old row, index 0 and an empty keyboard list describe a preset being added rather
			// than edited.
			form.m_oldRow = null;
			form.m_nRecNo = nRecNo;
			form.m_nIdx = 0;
			form.m_aKbdRows = new ArrayList();
			form.m_bIsAddNew = true;
			form.m_bIsSelfService = false;
			return form;
		}

		[Fact]
		public void EachScreenOpensWithTheFieldsItsCallerSets()
		{
			OnWindowThread(() =>
			{
				// The client works on this test's own data folder.
				SlpClient client = Connect();

				// These dialogs need no fields set and are only shown and closed.
				ShowAndClose(new SelUni7KeyboardType());
				ShowAndClose(new BenSelUni3KeyboardType());
				SelUni3SelfKeyboardType pages = new SelUni3SelfKeyboardType();
				pages.SeflKeyboardPages = 2;
				ShowAndClose(pages);

				EditPresetKeyColor colors = new EditPresetKeyColor();
				SlpPresetKeyColor color = new SlpPresetKeyColor();
				color.m_nColorNo = 1;
				color.m_sColorName = "Red";
				color.m_nColor = System.Drawing.Color.Red.ToArgb();
				colors.m_aUni7PresetKeyColors = new SlpArrayList();
				colors.m_aUni7PresetKeyColors.Add(color);
				ShowAndClose(colors);

				EditPresetKeyPageName pageName = new EditPresetKeyPageName();
				pageName.textBoxName.Text = "Page 1";
				// The flag is cleared after the name is set, so the dialog opens unmodified.
				pageName.m_bModified = false;
				pageName.m_nTableId = SlpDataTableId.Uni3SelfPresets;
				ShowAndClose(pageName);

				EditNet4GroupPageName groupName = new EditNet4GroupPageName();
				groupName.m_nType = 0;
				groupName.m_sName = "Group 1";
				groupName.m_nGroupNo = 1;
				groupName.m_bIsNewFlag = false;
				// The dictionary holds the same number and name as m_nGroupNo and m_sName.
				groupName.m_dicGroup = new SortedDictionary<int, string> { { 1, "Group 1" } };
				ShowAndClose(groupName);

				SlpDbTable memoPresets = client.GetTable(SlpDataTableId.PRESET_MEMO);
				DataTable memoRows;
				Assert.Equal(SlpErrCode.ERR_NONE, memoPresets.Get(out memoRows));
				// The memo row is only added to the in-memory table; no Update stores it, and the
				// keyboard screen gets it through m_aKbdRows.
				DataRow memo = memoRows.NewRow();
				memoPresets.SetDefaults(memo, 1);
				memoPresets.SetValue(memo, 1, "Memo 1");
				memoRows.Rows.Add(memo);
				AssignMscuKeyboard mscu = new AssignMscuKeyboard();
				mscu.m_ScaleDef = new SlpScaleDef();
				mscu.m_ScaleDef.m_nId = 1;
				mscu.m_ScaleDef.m_sName = "MSCU";
				mscu.m_ScaleDef.m_nModel = SlpScaleModel.MSCU12G;
				// The list is copied from the rows collection, so it holds the one memo row.
				mscu.m_aKbdRows = new ArrayList(memoRows.Rows);
				mscu.m_table = memoPresets;
				mscu.m_SlpClient = client;
				ShowAndClose(mscu);

				// The key dialog of the keyboards (EditKeyboard) and of the UNI-3 presets (EditUni3Preset)
				foreach (SlpDataTableId nKeysId in new[] { SlpDataTableId.KEYBOARD_EXTENSION_DATA, SlpDataTableId.UNI3_PRESET_KEY_TABLE })
				{
					// The same key dialog is opened against two key tables; its upper and lower
					// rows are defaults for record 1, built with the second argument 0 and 1.
					SlpDbTable tableKeys = client.GetTable(nKeysId);
					DataTable keys;
					Assert.Equal(SlpErrCode.ERR_NONE, tableKeys.GetChildRows(1, out keys));
					EditKeyboardKey key = new EditKeyboardKey();
					key.m_rowKeyUpper = keys.NewRow();
					key.m_rowKeyLower = keys.NewRow();
					tableKeys.SetDefaults(key.m_rowKeyUpper, 1, 0);
					tableKeys.SetDefaults(key.m_rowKeyLower, 1, 1);
					key.m_bIsEdit = true;
					key.m_fWidth = 15;
					key.m_fHeight = 15;
					key.m_fDoubleWidth = 31;
					key.m_fDoubleHeight = 0;
					key.m_SlpClient = client;
					key.m_tableKeyboardKeys = tableKeys;
					key.m_PresetKeySettings = new SlpPresetKeySetup();
					key.m_nModel = SlpScaleModel.Ac4000;
					key.m_bIsPresetKey = true;
					// One entry per text colour, all zero.
					key.m_aCustomColors = new int[KeyboardKeyTable.MAX_TEXT_COLORS];
					ShowAndClose(key);
				}

				DataTable indexKeys;
				EditIndexPreset index = NewPresetEditor(client, SlpDataTableId.SLP_TBL_ID_KEY_INDEX1, 36, 1, out indexKeys);
				((IndexKeyTable)index.m_tableKeyboardKeys).GetDefaultKeyDataRows(indexKeys, index.m_aKbdKeyRows, 1);
				ShowAndClose(index);
				// ShowAndClose must leave the index preset editor marked closed.
				Assert.True(index.IsFormClosed);

				ShowAndClose(NewSrPresetEditor(client, 1));

				// A new UNI-7 preset for the touch keyboard, as AssignUni7Presets makes it
				EditUni7Preset uni7 = new EditUni7Preset();
				SlpDbTable uni7Presets = client.GetTable(SlpDataTableId.TBL_UNI7_PRESETS);
				SlpDbTable uni7Self = client.GetTable(SlpDataTableId.TBL_UNI7_SELF_PRESETS);
				SlpDbTable uni7Keys = client.GetTable(SlpDataTableId.UNI7_PRESET_KEY_TABLE);
				DataTable uni7Rows, uni7SelfRows, uni7KeyRows, uni7SelfKeyRows;
				uni7Presets.Get(out uni7Rows);
				uni7Self.Get(out uni7SelfRows);
				uni7Keys.GetChildRows(1, out uni7KeyRows);
				uni7Self.GetChildRows(1, out uni7SelfKeyRows);
				// The slots cover one touch page plus the hard keys; the two GetDefaultKeyDataRows
				// calls fill them.
				for (int i = 0; i < Uni7PresetKeyTable.TOUCH_KEYS_PER_PAGE + Uni7PresetKeyTable.HARD_KEYS; i++)
				{
					uni7.m_aPresetKeyRows.Add(null);
				}
				DataRow uni7Row = uni7Rows.NewRow();
				uni7Presets.SetDefaults(uni7Row, 1);
				DataRow uni7SelfRow = uni7SelfRows.NewRow();
				uni7Self.SetDefaults(uni7SelfRow, 1);
				((Uni7PresetKeyTable)uni7Keys).GetDefaultKeyDataRows(uni7KeyRows, uni7.m_aPresetKeyRows, 1, 0, 0, 1);
				((Uni7PresetKeyTable)uni7Keys).GetDefaultKeyDataRows(uni7KeyRows, uni7.m_aPresetKeyRows, 1, 0, 1, 0, (int)SrPresetKbdType.TOUCH);
				uni7.m_SlpClient = client;
				uni7.m_dataRowPresets = uni7Row;
				uni7.m_dataRowSelfPresets = uni7SelfRow;
				uni7.m_tableUni7Presets = uni7Presets;
				uni7.m_tableUni7SelfPresets = uni7Self;
				uni7.m_tableUni7PresetKeys = uni7Keys;
				uni7.m_tableUni7SelfPresetKeys = uni7Self;
				uni7.m_dataTableUni7Presets = uni7Rows;
				uni7.m_dataTableUni7SelfPresets = uni7SelfRows;
				uni7.m_dataTableUni7PresetKeys = uni7KeyRows;
				uni7.m_dataTableUni7SelfPresetKeys = uni7SelfKeyRows;
				uni7.m_aKbdRows = new ArrayList();
				uni7.m_aSelfKbdRows = new ArrayList();
				uni7.m_PresetKeySettings = new SlpPresetKeySetup();
				// The old self row is the new self row itself, as for a preset being added.
				uni7.m_oldRowSelf = uni7SelfRow;
				uni7.m_nRecNo = 1;
				uni7.m_bIsAddNew = true;
				uni7.m_nTableId = SlpDataTableId.TBL_UNI7_PRESETS;
				uni7.m_nLcdKeyboardType = SrPresetKbdType.TOUCH;
				ShowAndClose(uni7);

				// The default key layout of a Net4 preset's location (EditNet4Preset)
				EditNet4PresetLayout layout = new EditNet4PresetLayout();
				SlpDbTable layoutTable = client.GetTable(SlpDataTableId.KEY_FILE_DATA);
				DataTable layoutRows;
				// The layout rows for record 1 are loaded without checking the returned code.
				layoutTable.GetChildRows(1, out layoutRows);
				layout.m_nKeyboardType = 2;
				layout.m_nSelectLocation = Net4PresetLocNo.Main;
				layout.m_nRecNo = 1;
				layout.m_SlpClient = client;
				layout.m_tablePresetDefLayout = layoutTable;
				layout.m_datatablePresetDefLayout = layoutRows;
				ShowAndClose(layout);

				// The setting lists of a Net4 and a UNI-7 scale configuration (EditNet4ConfigSetup, EditUni7ConfigSetup)
				SlpSetupNet4ScaleConfig net4Config = new SlpSetupNet4ScaleConfig();
				// The setting selection and the first machine fields editor share one Net4
				// configuration.
				Net4ConfigSettingSelection selection = new Net4ConfigSettingSelection();
				selection.m_nFieldType = ConfigNet4FieldType.CONFIG_KEY_LOCK_FUNCTION_KEY_FIELD;
				selection.m_aConfig = net4Config;
				ShowAndClose(selection);
				EditUni7MachineFields machines = new EditUni7MachineFields();
				machines.m_bIsNet4Config = true;
				machines.m_aNet4Config = net4Config;
				ShowAndClose(machines);
				// A second editor is made for a UNI-7 configuration, since the first ran in Net4
				// mode.
				machines = new EditUni7MachineFields();
				machines.m_aConfig = new SlpSetupUni7ScaleConfig();
				ShowAndClose(machines);
			});
		}

		/// <summary>
		/// The key type editor opens on a new key type as SelectPresetSetup's Add makes it (a
		/// field with one flag), its width within the editor's range.
		/// </summary>
		[Fact]
		public void ANewPresetKeyTypeOpensInItsEditor()
		{
			OnWindowThread(() =>
			{
				EditPresetKeyType form = new EditPresetKeyType();
				form.m_FieldDef = new SlpField(1);
				form.VisibleType = true;
				Exception error = null;
				// Application.ThreadException is where Windows Forms reports exceptions raised in
				// UI event handlers; the handler keeps the last one, and the finally removes it so
				// later tests are not affected.
				System.Threading.ThreadExceptionEventHandler onError = (s, e) => error = e.Exception;
				Application.ThreadException += onError;
				try
				{
					ShowAndClose(form);
				}
				finally
				{
					Application.ThreadException -= onError;
				}
				Assert.Null(error);
			});
		}

		/// <summary>
		/// A UNI-7 machine group added beside a field entry of the area, then renamed with another
		/// group after it, keeps those entries and its own id and place: OK emptied the area and
		/// left only the group, and Edit loaded the last group of the area.
		/// </summary>
		[Fact]
		public void AUni7MachineGroupSavedKeepsTheAreasOtherEntries()
		{
			// The configuration is built outside the window thread so its entries can be checked
			// after the thread has finished.
			SlpSetupUni7ScaleConfig config = new SlpSetupUni7ScaleConfig();
			SlpField field = new SlpField();
			config.m_aDataDistributionMachineFields.Add(field);
			SlpSetupUni7ScaleConfig.m_aDataDisMachineChild other = new SlpSetupUni7ScaleConfig.m_aDataDisMachineChild(9);
			OnWindowThread(() =>
			{
				using (EditUni7MachineFields machines = new EditUni7MachineFields())
				{
					machines.m_aConfig = config;
					machines.Show();
					Application.DoEvents();
					using (Driver driver = new Driver(machines))
					{
						// The handler for the group dialog is registered before the button is
						// pressed, because the dialog opens modally and Press returns only once it
						// closes; Pump then lets queued messages run.
						Action<string, ButtonEx.ButtonTypes> save = (sName, type) =>
						{
							driver.On("EditUni7MachineGroup", group =>
							{
								Private<TextBox>(group, "textBoxName").Text = sName;
								Click(group, "buttonOK");
							});
							Press(machines, type);
							Pump(300);
						};
						// Trace: Add leaves [field, Group A]; Group A's id is set to 7 and another
						// entry appended, giving [field, Group A, other], so Edit must load entry
						// 1 and not the last entry.
						save("Group A", ButtonEx.ButtonTypes.Add);
						((SlpSetupUni7ScaleConfig.m_aDataDisMachineChild)config.m_aDataDistributionMachineFields[1]).m_nId = 7;
						config.m_aDataDistributionMachineFields.Add(other);
						save("Group B", ButtonEx.ButtonTypes.Edit);
					}
				}
			});
			// The field and the other entry must be the same objects at their old places, with the
			// renamed group between them.
			Assert.Equal(3, config.m_aDataDistributionMachineFields.Count);
			Assert.Same(field, config.m_aDataDistributionMachineFields[0]);
			Assert.Same(other, config.m_aDataDistributionMachineFields[2]);
			SlpSetupUni7ScaleConfig.m_aDataDisMachineChild saved = (SlpSetupUni7ScaleConfig.m_aDataDisMachineChild)config.m_aDataDistributionMachineFields[1];
			Assert.Equal(new object[] { "Group B", 7 }, new object[] { saved._sName, saved.m_nId });
		}

		/// <summary>
		/// The AC-3000 key types and the label format saved over a file that cannot be deleted
		/// (/proc/version) report that the file could not be saved; the delete ran outside the
		/// handler's try and threw.
		/// </summary>
		[Theory]
		[InlineData(false, "buttonAc3000Export_Click")]
		[InlineData(true, "buttonSave2File_Click")]
		public void SetupSavedOverAnUndeletableFileReportsTheFailure(bool bLabelFormat, string sHandler)
		{
			OnWindowThread(() =>
			{
				// The flag picks the form and handler; each form gets its own client.
				Form form = bLabelFormat
					? (Form)new EditLabelFormatSetup { m_SlpClient = Connect(), m_ScaleModel = SlpScaleModel.UNI7 }
					: new SelectPresetSetup { m_SlpClient = Connect(), m_PresetKeySettings = new SlpPresetKeySetup() };
				using (form)
				{
					form.Show();
					Application.DoEvents();
					using (Driver driver = new Driver(form))
					{
						// The file dialog is answered with /proc/version, which the save handler
						// tries to replace.
						DataScreensTests.ChooseFile(driver, "/proc/version", 1);
						CallHandler(form, sHandler, form, EventArgs.Empty);
						// Driver collects the text of each message box shown while the handler
						// runs.
						Assert.Contains(driver.m_aBoxTexts, s => s.Contains("The setup file could not be saved."));
					}
				}
			});
		}

		/// <summary>
		/// A new SR preset is named and one of its keys given a text through the key editor, as a
		/// user does it; OK stores the preset and its keys, and another client reads them back.
		/// </summary>
		[Fact]
		public void APresetKeyEditedIsStoredAndReadBack()
		{
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				// The preset is built for record 5, which the read-back below asks for.
				using (EditSrPreset form = NewSrPresetEditor(client, 5))
				{
					form.Show();
					Application.DoEvents();
					// The name box is the form's only TextBox.
					All(form).OfType<TextBox>().Single().Text = "Fruit";
					ListViewEx list = All(form).OfType<ListViewEx>().Single();
					// Item 2 is selected so Edit opens that key; the stored key with index 2 is
					// checked below.
					list.Items[2].Selected = true;
					using (Driver driver = new Driver(form))
					{
						// The key editor opens modally: its text is typed and its OK clicked.
						driver.On("EditUni7HardPresetKey", key =>
						{
							Private<TextBox>(key, "textKeyText").Text = "Pears";
							Click(key, "buttonOK");
						});
						// Edit opens the key editor modally; the Driver answers it before
						// PerformClick returns.
						All(form).OfType<ButtonEx>().Single(b => b.ButtonType == ButtonEx.ButtonTypes.Edit).PerformClick();
					}
					// Sub-item 3 of the list row shows the key text.
					Assert.Equal("Pears", list.Items[2].SubItems[3].Text);
					// OK stores the preset and its keys and closes the form with DialogResult.OK.
					All(form).OfType<ButtonEx>().Single(b => b.ButtonType == ButtonEx.ButtonTypes.OK).PerformClick();
					Application.DoEvents();
					Assert.True(form.IsFormClosed);
					Assert.Equal(DialogResult.OK, form.DialogResult);
				}

				// A second client reads the rows back, so the checks see what was stored rather
				// than the editor's rows.
				SlpClient reader = Connect();
				SlpDbTable presets = reader.GetTable(SlpDataTableId.SISC_TABLE_SRPRESETS);
				DataTable presetRows;
				Assert.Equal(SlpErrCode.ERR_NONE, presets.Get(5, out presetRows));
				Assert.Equal("Fruit", presets.GetStringValue(presetRows.Rows.Cast<DataRow>().Single(), 1));
				SlpDbTable keys = reader.GetTable(SlpDataTableId.PresetKeys);
				DataTable keyRows;
				Assert.Equal(SlpErrCode.ERR_NONE, keys.GetChildRows(5, out keyRows));
				// Exactly one stored key must have index 2; column 9 holds its text.
				DataRow key2 = keyRows.Rows.Cast<DataRow>().Single(r => keys.GetNumericValue(r, SrPresetKeyTable.COL_KEY_INDEX) == 2);
				Assert.Equal("Pears", keys.GetStringValue(key2, 9));
			});
		}
	}
}
