/*
 * Each setup dialog is opened with the fields its caller fills and then closed. Two of them are
 * also driven through their controls and the stored results checked. Every case runs through
 * OnWindowThread, so dialogs open on the shared window thread and a hang or a handler exception
 * fails the test. Setup<T> reads setup objects without a lock. The scale test instead takes a
 * locked copy, puts it back after the dialog closes and only then releases it, in the same order
 * ChangeSetup uses.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;
using Xunit;
using static Slp.Tests.TestHelpers;

namespace Slp.Tests
{
	/// <summary>
	/// The setup dialogs SetupUtility, EditGeneralSetup and their kin open, opened with the fields
	/// their callers set on the server stand-in, and a scale added in the scale setup read back
	/// through the client. Each test works in a data folder of its own.
	/// </summary>
	public class SetupDialogsTests : DataFolderTests
	{
		/// <summary>
		/// All dialogs open in one window case, one after another, and ShowAndClose fails the test
		/// as soon as a dialog is not visible after its first message pump.
		/// </summary>
		[Fact]
		public void EachSetupScreenOpensWithTheFieldsItsCallerSets()
		{
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				// These three objects are read once and handed to several dialogs below: general
				// feeds the zone screens and ProdDataSetup, fonts feeds both font screens, and
				// pluFields feeds the import and field screens.
				SlpGeneralSetup general = Setup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup);
				SlpFontSettings fonts = Setup<SlpFontSettings>(client, SlpSetupType.FontHighRes);
				SlpFieldList pluFields = Setup<SlpFieldList>(client, SlpSetupType.PluFields);

				ShowAndClose(new SelectScaleConfigSetup { m_SlpClient = client });
				ShowAndClose(new SelectLabelFormatSetup { m_SlpClient = client });
				ShowAndClose(new EditUni7GeneralFieldStatus { m_ConfigFieldType = ConfigUni7FieldType.d_UNI7_FIELD_GENERAL,
					m_sFormText = "Field Settings - General", m_SlpClient = client, m_aFields = new SlpArrayList(),
					m_aFieldColumns = new SlpFieldColumnList(), m_nSetupType = SlpSetupType.d_SETUP_SCALE_UNI7 });
				ShowAndClose(new SelectPluImportSetup { m_SlpClient = client,
					m_PluImportSettingList = Setup<SlpSetupPluImportList>(client, SlpSetupType.PluImportSetup), m_aPluFields = pluFields });
				ShowAndClose(new SelectScaleSetup { m_SlpClient = client,
					m_Scales = Setup<SlpScaleSettings>(client, SlpSetupType.ScaleSettings), m_DbSettings = Setup<SlpDbSettings>(client, SlpSetupType.DbSettings) });
				ShowAndClose(new SelectFontSetup { m_SlpClient = client, m_FontSettings = fonts });
				ShowAndClose(new SelectEmailSetup { m_SlpClient = client, m_Emails = Setup<SlpSetupEmails>(client, SlpSetupType.Email) });
				// The zones are passed as the general setup's own list, while the groups go in a
				// new SlpArrayList built from the general setup's groups.
				ShowAndClose(new SelectZoneGroupSetup { m_SlpClient = client,
					m_aPriceZones = general.m_aPriceZones, m_aPriceZoneGroups = new SlpArrayList(general.m_aPriceZoneGroups) });
				ShowAndClose(new SelectErrorCodes { m_SlpClient = client,
					m_ScaleErrorCodes = Setup<SlpArrayList>(client, SlpSetupType.ScaleError), m_CommsErrorCodes = Setup<SlpArrayList>(client, SlpSetupType.CommErrorCodes) });

				// Built with its setup type and filled field by field so that Select mode is set
				// before Show.
				SelectFieldSetup fieldSetup = new SelectFieldSetup(SlpSetupType.PriceZone);
				fieldSetup.m_SlpClient = client;
				fieldSetup.m_aFields = new ArrayList(pluFields.m_aFields);
				fieldSetup.m_nSelectMode = SelectionListMode.Select;
				ShowAndClose(fieldSetup);
				// Nothing was picked before closing, so the selection index stays at -1.
				Assert.Equal(-1, fieldSetup.selectionList.m_nSelectionIdx);

				ShowAndClose(new SelectDepartmentDb(client.GetDeptDbDefs()) { m_nDbId = client.m_nLastDbIdx });
				ShowAndClose(new SelectLabelSizeSetup { m_SlpClient = client,
					m_LabelSizeSettings = Setup<SlpLabelSizeSettings>(client, SlpSetupType.LabelSizeSettings) });
				ShowAndClose(new EditDbSettings { m_SlpClient = client,
					m_DbSettings = Setup<SlpDbSettings>(client, SlpSetupType.DbSettings), m_UserSettings = Setup<SlpUsers>(client, SlpSetupType.Users) });
				ShowAndClose(new EditFieldStatus { m_SlpClient = client, m_aFields = pluFields.m_aFields, m_nSetupType = SlpSetupType.PluFields });

				EditPricePolicy pricePolicy = new EditPricePolicy();
				pricePolicy.m_SlpClient = client;
				// Copies a fresh policy onto the dialog's own m_PricePolicy object instead of
				// replacing the field.
				pricePolicy.m_PricePolicy.Copy(new SlpPricePolicy());
				ShowAndClose(pricePolicy);

				ShowAndClose(new EditCustomLog { m_SlpClient = client, m_CustLog = Setup<SlpSetupCustLog>(client, SlpSetupType.CustLog) });
				ShowAndClose(new EditSlpClientSettings { m_sServerHost = client.m_sServerHost, m_nServerPort = client.m_nServerPort });
				ShowAndClose(new EditDefaultFonts { m_SlpClient = client, m_FontSettings = fonts });
				ShowAndClose(new EditCampaignFlag { m_CampaignFlag = new SlpCampaignFlag() });
				ShowAndClose(new ProdDataSetup { m_SlpClient = client, m_GeneralSetup = general });

				string sTextFile = Path.Combine(m_sFolder, "Import.txt");
				// A one-line, tab-separated header gives the import dialog an existing file to
				// open, inside the test folder.
				File.WriteAllText(sTextFile, "No\tName\r\n");
				SetupTextImport textImport = new SetupTextImport();
				textImport.m_sFilePathName = sTextFile;
				textImport.m_SlpClient = client;
				textImport.m_ImportSettings = Setup<SlpSetupImport>(client, SlpSetupType.IMPORT_SETUP);
				// The keyboard number is set on the settings just read, before the dialog is
				// shown.
				textImport.m_ImportSettings.m_nKeyboardNo = 0;
				ShowAndClose(textImport);

				ShowAndClose(new SetupTextExport { m_sFilePathName = Path.Combine(m_sFolder, "Export.txt"), m_SlpClient = client,
					m_ExportSettings = Setup<SlpSetupExport>(client, SlpSetupType.Export), m_nKeyboardNo = 1 });
				ShowAndClose(new SetupItemImport { m_SlpClient = client,
					m_SetupItemImport = Setup<SlpSetupItemImport>(client, SlpSetupType.ItemImportSetup), m_aItemFields = Setup<SlpFieldList>(client, SlpSetupType.ItemFields) });
				ShowAndClose(new EditUnitPropFontSize { m_FontValue = new SlpFontValue() });
				ShowAndClose(new EditUnitPropFontType { m_FiedTypeValue = new SlpFontTypeValue() });
				ShowAndClose(new EditUnitPropImageID { imageIdValue = new SlpImageIdValue(), m_bIsNew = true });
				ShowAndClose(new EditUnitPropMeaning { m_OrientValue = new SlpOrientValue() });
				ShowAndClose(new AboutSetupUtil { m_nOpenForm = 0 });
				ShowAndClose(new InitializeFirst { m_SlpClient = client });

				SlpDbTable cassettes;
				DataTable cassetteRows = Rows(client, SlpDataTableId.SQL_TABLE_127, out cassettes);
				DataRow newCassette = cassetteRows.NewRow();
				// The new row gets the table defaults with record number 0, which is the row the
				// dialog starts from.
				cassettes.SetDefaults(newCassette, 0);
				EditCassetteSettings cassette = new EditCassetteSettings();
				cassette.m_SlpClient = client;
				cassette.m_dataRow = newCassette;
				// For an add, the same new row serves as both the current row and the old row.
				cassette.m_oldDataRow = newCassette;
				cassette.m_datatableCassette = cassetteRows;
				cassette.m_bIsAddNew = true;
				cassette.m_aCassetteRows = new ArrayList();
				cassette.m_aCassetteRecords = new ArrayList();
				cassette.m_tableCassettes = cassettes;
				cassette.m_GroupNo = 1;
				ShowAndClose(cassette);

				ShowAndClose(new EditGeneralFieldDef { m_bIsMachineField = true, m_FieldDef = new SlpField() });
				ShowAndClose(new EditTrayFieldStatus { m_SlpClient = client,
					m_aWm4000Fields = Setup<SlpFieldList>(client, SlpSetupType.Wm4000Fields).m_aFields,
					m_aWmNanoFields = Setup<SlpFieldList>(client, SlpSetupType.WmNanoFields).m_aFields,
					m_aWmAiFields = Setup<SlpFieldList>(client, SlpSetupType.WmAiFields).m_aFields,
					m_aWmMicroFields = Setup<SlpFieldList>(client, SlpSetupType.WmMicroFields).m_aFields });
			});
		}

		/// <summary>
		/// A price zone whose number is changed in its editor moves to the new number: the old
		/// entry goes, and a zone group that held the old number holds the new one.
		/// </summary>
		[Fact]
		public void AZoneRenumberedInItsEditorMovesWithItsGroups()
		{
			OnWindowThread(() =>
			{
				SlpGeneralSetup general = new SlpGeneralSetup();
				general.m_aPriceZones.Add(new SlpFieldValue(1, "North"));
				general.m_aPriceZones.Add(new SlpFieldValue(3, "South"));
				general.m_aPriceZoneGroups.Add(new SlpZoneGroup(1, "All", new SlpArrayList { 1, 3 }));
				// The dialog and the Driver are disposed before the asserts, so the timer has
				// stopped by then. Driver(null) excludes no main window from handling.
				using (EditGeneralSetup dlg = new EditGeneralSetup { m_GeneralSetup = general })
				using (Driver driver = new Driver(null))
				{
					// The handler runs on a timer tick after EditFieldValue appears and can take
					// input. It enters 5 and presses the accept button, which ends the modal
					// editor that DoEdit opens.
					driver.On("EditFieldValue", edit =>
					{
						Private<NumTextBoxCtrl>(edit, "numTextValue").NumValue = 5;
						((IButtonControl)edit.AcceptButton).PerformClick();
					});
					// Index 1 is the second zone (3, South), and bIsNew false edits it in place
					// rather than adding a zone.
					int nIdx = 1;
					bool bIsNew = false;
					Assert.True(dlg.DoEdit(ref nIdx, ref bIsNew));
				}
				// Trace: zone 3 becomes 5, so the list reads 1 North then 5 South, with zone 1
				// untouched.
				Assert.Equal(new[] { "1 North", "5 South" }, general.m_aPriceZones.Cast<SlpFieldValue>().Select(z => z.m_nValue + " " + z.m_sName));
				// The group that held {1, 3} now holds {1, 5}, which shows the renumbering is
				// carried into the groups.
				Assert.Equal(new[] { 1, 5 }, ((SlpZoneGroup)general.m_aPriceZoneGroups[0]).m_aPriceZones.Cast<int>());
			});
		}

		/// <summary>
		/// The scale setup as SetupUtility runs it: the scale settings are locked, a scale is
		/// entered in the boxes and added, and after the dialog the settings are put back and
		/// released. Another client reads the new scale.
		/// </summary>
		[Fact]
		public void ScaleSetupAddsAScaleTheClientReadsBack()
		{
			OnWindowThread(() =>
			{
				SlpClient client = Connect();
				object obj;
				// Passing true takes the scale settings locked for this session, as ChangeSetup
				// does. They stay locked until the release call after the dialog.
				Assert.Equal(SlpErrCode.ERR_NONE, client.GetSetupObject(SlpSetupType.ScaleSettings, true, out obj));
				using (SelectScaleSetup dlg = new SelectScaleSetup())
				{
					dlg.m_SlpClient = client;
					dlg.m_Scales = (SlpScaleSettings)obj;
					// Opened without database settings, as the caller in this scenario does.
					dlg.m_DbSettings = null;
					dlg.Show();
					// Lets the shown dialog process its pending messages before its boxes are
					// filled.
					Application.DoEvents();

					Private<NumTextBox>(dlg, "numTextId").NumValue = 12;
					Private<TextBox>(dlg, "textName").Text = "Deli counter";
					ComboBox comboModel = Private<ComboBox>(dlg, "comboModel");
					// The model is chosen by the display name SlpUtils gives UNI7. If that name
					// were not in the combo, IndexOf would return -1 and leave no model selected.
					comboModel.SelectedIndex = comboModel.Items.IndexOf(Teltavik.Slp.Utils.SlpUtils.GetScaleModelName(SlpScaleModel.UNI7));
					Private<CheckBox>(dlg, "checkUni3").Checked = true;
					// The add button reads the boxes filled above, so id, name, model and the
					// UNI-3 check must all be set before this click.
					Click(dlg, "buttonAdd");
					Application.DoEvents();
					dlg.Close();

					Assert.True(dlg.m_bIsModified);
					// Puts back the dialog's m_Scales, and must come before the release, because
					// the release only unlocks.
					Assert.Equal(SlpErrCode.ERR_NONE, client.PutSetupObject(SlpSetupType.ScaleSettings, dlg.m_Scales));
				}
				Assert.Equal(SlpErrCode.ERR_NONE, client.LockSetupObject(SlpSetupType.ScaleSettings, false));

				// A separate client reads the settings without a lock, so a scale with id 12 can
				// only be found if the put reached the server data.
				SlpScaleDef scale = Setup<SlpScaleSettings>(Connect(), SlpSetupType.ScaleSettings).GetScaleDef(12);
				Assert.NotNull(scale);
				Assert.Equal("Deli counter", scale.m_sName);
				Assert.Equal(SlpScaleModel.UNI7, scale.m_nModel);
				Assert.True(scale.m_bUNI_3);
			});
		}
	}
}
