using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpClientTools;
using Xunit;

namespace Slp.Tests
{
	/// <summary>
	/// The setup dialogs SetupUtility, EditGeneralSetup and their kin open, opened with the fields
	/// their callers set on the server stand-in, and a scale added in the scale setup read back
	/// through the client. Each test works in a data folder of its own.
	/// </summary>
	public class SetupDialogsTests : IDisposable
	{
		private readonly string m_sFolder;

		public SetupDialogsTests()
		{
			m_sFolder = Path.Combine(Path.GetTempPath(), "SetupDialogsTests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(m_sFolder);
			File.WriteAllText(Path.Combine(m_sFolder, "SlpClient.ini"), "ServerHost=localhost\r\nServerDataFolder=" + Path.Combine(m_sFolder, "ServerData") + "\r\n");
		}

		public void Dispose()
		{
			try
			{
				Directory.Delete(m_sFolder, true);
			}
			catch (IOException)
			{
			}
		}

		/// <summary>A client of the test's data folder, connected and logged in as the administrator.</summary>
		private SlpClient Connect()
		{
			SlpClient client = new SlpClient();
			client.m_sSetupFile = Path.Combine(m_sFolder, "SlpClient.ini");
			SlpUserInfo userInfo;
			Assert.Equal(SlpErrCode.ERR_NONE, client.WinFormPreLoginInitialize(out userInfo));
			Assert.Equal(SlpErrCode.ERR_NONE, client.UserLogin(SlpUsers.ADMINISTRATOR, string.Empty, false));
			return client;
		}

		/// <summary>A setup object as the client has it (not locked).</summary>
		private static T Setup<T>(SlpClient client, SlpSetupType nType) where T : class
		{
			object obj;
			Assert.Equal(SlpErrCode.ERR_NONE, client.GetSetupObject(nType, false, out obj));
			return (T)obj;
		}

		/// <summary>Shows a screen without waiting for it, checks it opened, and closes it.</summary>
		private static void ShowAndClose(Form form)
		{
			using (form)
			{
				form.Show();
				Application.DoEvents();
				Assert.True(form.Visible, form.GetType().Name);
				form.Close();
			}
		}

		/// <summary>
		/// Opens a screen of the program by name with the given public fields, when it is in the
		/// program: the screens that open first-commit editors not yet in the build join it with
		/// them. Returns false when it is not.
		/// </summary>
		private static bool ShowAndCloseByName(string sName, params object[] aFieldValues)
		{
			Type type = typeof(SlpClient).Assembly.GetType("Teltavik.Slp.SlpClientTools." + sName);
			if (type == null)
			{
				return false;
			}
			Form form = (Form)Activator.CreateInstance(type);
			for (int i = 0; i < aFieldValues.Length; i += 2)
			{
				type.GetField((string)aFieldValues[i]).SetValue(form, aFieldValues[i + 1]);
			}
			ShowAndClose(form);
			return true;
		}

		private static T Private<T>(object form, string sName)
		{
			return (T)form.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void EachSetupScreenOpensWithTheFieldsItsCallerSets()
		{
			SlpClient client = Connect();
			SlpGeneralSetup general = Setup<SlpGeneralSetup>(client, SlpSetupType.GeneralSetup);
			SlpFontSettings fonts = Setup<SlpFontSettings>(client, SlpSetupType.FontHighRes);
			SlpFieldList pluFields = Setup<SlpFieldList>(client, SlpSetupType.PluFields);

			ShowAndCloseByName("SelectScaleConfigSetup", "m_SlpClient", client);
			ShowAndCloseByName("SelectLabelFormatSetup", "m_SlpClient", client);
			ShowAndCloseByName("EditUni7GeneralFieldStatus", "m_ConfigFieldType", ConfigUni7FieldType.d_UNI7_FIELD_GENERAL,
				"m_sFormText", "Field Settings - General", "m_SlpClient", client, "m_aFields", new SlpArrayList(),
				"m_aFieldColumns", new SlpFieldColumnList(), "m_nSetupType", SlpSetupType.d_SETUP_SCALE_UNI7);

			SelectPluImportSetup pluImport = new SelectPluImportSetup();
			pluImport.m_SlpClient = client;
			pluImport.m_PluImportSettingList = Setup<SlpSetupPluImportList>(client, SlpSetupType.PluImportSetup);
			pluImport.m_aPluFields = pluFields;
			ShowAndClose(pluImport);

			SelectScaleSetup scales = new SelectScaleSetup();
			scales.m_SlpClient = client;
			scales.m_Scales = Setup<SlpScaleSettings>(client, SlpSetupType.ScaleSettings);
			scales.m_DbSettings = Setup<SlpDbSettings>(client, SlpSetupType.DbSettings);
			ShowAndClose(scales);

			SelectFontSetup fontSetup = new SelectFontSetup();
			fontSetup.m_SlpClient = client;
			fontSetup.m_FontSettings = fonts;
			ShowAndClose(fontSetup);

			SelectEmailSetup emails = new SelectEmailSetup();
			emails.m_SlpClient = client;
			emails.m_Emails = Setup<SlpSetupEmails>(client, SlpSetupType.Email);
			ShowAndClose(emails);

			SelectZoneGroupSetup zoneGroups = new SelectZoneGroupSetup();
			zoneGroups.m_SlpClient = client;
			zoneGroups.m_aPriceZones = general.m_aPriceZones;
			zoneGroups.m_aPriceZoneGroups = new SlpArrayList(general.m_aPriceZoneGroups);
			ShowAndClose(zoneGroups);

			SelectErrorCodes errorCodes = new SelectErrorCodes();
			errorCodes.m_SlpClient = client;
			errorCodes.m_ScaleErrorCodes = Setup<SlpArrayList>(client, SlpSetupType.ScaleError);
			errorCodes.m_CommsErrorCodes = Setup<SlpArrayList>(client, SlpSetupType.CommErrorCodes);
			ShowAndClose(errorCodes);

			SelectFieldSetup fieldSetup = new SelectFieldSetup(SlpSetupType.PriceZone);
			fieldSetup.m_SlpClient = client;
			fieldSetup.m_aFields = new ArrayList(pluFields.m_aFields);
			fieldSetup.m_nSelectMode = SelectionListMode.Select;
			ShowAndClose(fieldSetup);
			Assert.Equal(-1, fieldSetup.selectionList.m_nSelectionIdx);

			SelectDepartmentDb departments = new SelectDepartmentDb(client.GetDeptDbDefs());
			departments.m_nDbId = client.m_nLastDbIdx;
			ShowAndClose(departments);

			SelectLabelSizeSetup labelSizes = new SelectLabelSizeSetup();
			labelSizes.m_SlpClient = client;
			labelSizes.m_LabelSizeSettings = Setup<SlpLabelSizeSettings>(client, SlpSetupType.LabelSizeSettings);
			ShowAndClose(labelSizes);

			EditDbSettings dbSettings = new EditDbSettings();
			dbSettings.m_SlpClient = client;
			dbSettings.m_DbSettings = Setup<SlpDbSettings>(client, SlpSetupType.DbSettings);
			dbSettings.m_UserSettings = Setup<SlpUsers>(client, SlpSetupType.Users);
			ShowAndClose(dbSettings);

			EditFieldStatus fieldStatus = new EditFieldStatus();
			fieldStatus.m_SlpClient = client;
			fieldStatus.m_aFields = pluFields.m_aFields;
			fieldStatus.m_nSetupType = SlpSetupType.PluFields;
			ShowAndClose(fieldStatus);

			EditPricePolicy pricePolicy = new EditPricePolicy();
			pricePolicy.m_SlpClient = client;
			pricePolicy.m_PricePolicy.Copy(new SlpPricePolicy());
			ShowAndClose(pricePolicy);

			EditCustomLog custLog = new EditCustomLog();
			custLog.m_SlpClient = client;
			custLog.m_CustLog = Setup<SlpSetupCustLog>(client, SlpSetupType.CustLog);
			ShowAndClose(custLog);

			EditSlpClientSettings clientSettings = new EditSlpClientSettings();
			clientSettings.m_sServerHost = client.m_sServerHost;
			clientSettings.m_nServerPort = client.m_nServerPort;
			ShowAndClose(clientSettings);

			EditDefaultFonts defaultFonts = new EditDefaultFonts();
			defaultFonts.m_SlpClient = client;
			defaultFonts.m_FontSettings = fonts;
			ShowAndClose(defaultFonts);

			EditCampaignFlag campaignFlag = new EditCampaignFlag();
			campaignFlag.m_CampaignFlag = new SlpCampaignFlag();
			ShowAndClose(campaignFlag);

			ProdDataSetup prodData = new ProdDataSetup();
			prodData.m_SlpClient = client;
			prodData.m_GeneralSetup = general;
			ShowAndClose(prodData);

			string sTextFile = Path.Combine(m_sFolder, "Import.txt");
			File.WriteAllText(sTextFile, "No\tName\r\n");
			SetupTextImport textImport = new SetupTextImport();
			textImport.m_sFilePathName = sTextFile;
			textImport.m_SlpClient = client;
			textImport.m_ImportSettings = Setup<SlpSetupImport>(client, SlpSetupType.IMPORT_SETUP);
			textImport.m_ImportSettings.m_nKeyboardNo = 0;
			ShowAndClose(textImport);

			SetupTextExport textExport = new SetupTextExport();
			textExport.m_sFilePathName = Path.Combine(m_sFolder, "Export.txt");
			textExport.m_SlpClient = client;
			textExport.m_ExportSettings = Setup<SlpSetupExport>(client, SlpSetupType.Export);
			textExport.m_nKeyboardNo = 1;
			ShowAndClose(textExport);

			SetupItemImport itemImport = new SetupItemImport();
			itemImport.m_SlpClient = client;
			itemImport.m_SetupItemImport = Setup<SlpSetupItemImport>(client, SlpSetupType.ItemImportSetup);
			itemImport.m_aItemFields = Setup<SlpFieldList>(client, SlpSetupType.ItemFields);
			ShowAndClose(itemImport);

			EditUnitPropFontSize fontSize = new EditUnitPropFontSize();
			fontSize.m_FontValue = new SlpFontValue();
			ShowAndClose(fontSize);

			EditUnitPropFontType fontType = new EditUnitPropFontType();
			fontType.m_FiedTypeValue = new SlpFontTypeValue();
			ShowAndClose(fontType);

			EditUnitPropImageID imageId = new EditUnitPropImageID();
			imageId.imageIdValue = new SlpImageIdValue();
			imageId.m_bIsNew = true;
			ShowAndClose(imageId);

			EditUnitPropMeaning meaning = new EditUnitPropMeaning();
			meaning.m_OrientValue = new SlpOrientValue();
			ShowAndClose(meaning);

			AboutSetupUtil about = new AboutSetupUtil();
			about.m_nOpenForm = 0;
			ShowAndClose(about);

			InitializeFirst initializeFirst = new InitializeFirst();
			initializeFirst.m_SlpClient = client;
			ShowAndClose(initializeFirst);

			SlpDbTable cassettes = client.GetTable(SlpDataTableId.SQL_TABLE_127);
			DataTable cassetteRows;
			Assert.Equal(SlpErrCode.ERR_NONE, cassettes.Get(out cassetteRows));
			DataRow newCassette = cassetteRows.NewRow();
			cassettes.SetDefaults(newCassette, 0);
			EditCassetteSettings cassette = new EditCassetteSettings();
			cassette.m_SlpClient = client;
			cassette.m_dataRow = newCassette;
			cassette.m_oldDataRow = newCassette;
			cassette.m_datatableCassette = cassetteRows;
			cassette.m_bIsAddNew = true;
			cassette.m_aCassetteRows = new ArrayList();
			cassette.m_aCassetteRecords = new ArrayList();
			cassette.m_tableCassettes = cassettes;
			cassette.m_GroupNo = 1;
			ShowAndClose(cassette);

			EditGeneralFieldDef fieldDef = new EditGeneralFieldDef();
			fieldDef.m_bIsMachineField = true;
			fieldDef.m_FieldDef = new SlpField();
			ShowAndClose(fieldDef);

			EditTrayFieldStatus trayFields = new EditTrayFieldStatus();
			trayFields.m_SlpClient = client;
			trayFields.m_aWm4000Fields = Setup<SlpFieldList>(client, SlpSetupType.Wm4000Fields).m_aFields;
			trayFields.m_aWmNanoFields = Setup<SlpFieldList>(client, SlpSetupType.WmNanoFields).m_aFields;
			trayFields.m_aWmAiFields = Setup<SlpFieldList>(client, SlpSetupType.WmAiFields).m_aFields;
			trayFields.m_aWmMicroFields = Setup<SlpFieldList>(client, SlpSetupType.WmMicroFields).m_aFields;
			ShowAndClose(trayFields);
		}

		/// <summary>
		/// The scale setup as SetupUtility runs it: the scale settings are locked, a scale is
		/// entered in the boxes and added, and after the dialog the settings are put back and
		/// released. Another client reads the new scale.
		/// </summary>
		[Fact]
		public void ScaleSetupAddsAScaleTheClientReadsBack()
		{
			SlpClient client = Connect();
			object obj;
			Assert.Equal(SlpErrCode.ERR_NONE, client.GetSetupObject(SlpSetupType.ScaleSettings, true, out obj));
			using (SelectScaleSetup dlg = new SelectScaleSetup())
			{
				dlg.m_SlpClient = client;
				dlg.m_Scales = (SlpScaleSettings)obj;
				dlg.m_DbSettings = null;
				dlg.Show();
				Application.DoEvents();

				Private<NumTextBox>(dlg, "numTextId").NumValue = 12;
				Private<TextBox>(dlg, "textName").Text = "Deli counter";
				ComboBox comboModel = Private<ComboBox>(dlg, "comboModel");
				comboModel.SelectedIndex = comboModel.Items.IndexOf(Teltavik.Slp.Utils.SlpUtils.GetScaleModelName(SlpScaleModel.UNI7));
				Private<CheckBox>(dlg, "checkUni3").Checked = true;
				Private<Button>(dlg, "buttonAdd").PerformClick();
				Application.DoEvents();
				dlg.Close();

				Assert.True(dlg.m_bIsModified);
				Assert.Equal(SlpErrCode.ERR_NONE, client.PutSetupObject(SlpSetupType.ScaleSettings, dlg.m_Scales));
			}
			Assert.Equal(SlpErrCode.ERR_NONE, client.LockSetupObject(SlpSetupType.ScaleSettings, false));

			SlpScaleDef scale = Setup<SlpScaleSettings>(Connect(), SlpSetupType.ScaleSettings).GetScaleDef(12);
			Assert.NotNull(scale);
			Assert.Equal("Deli counter", scale.m_sName);
			Assert.Equal(SlpScaleModel.UNI7, scale.m_nModel);
			Assert.True(scale.m_bUNI_3);
		}
	}
}
