namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// Identifies a setup object kept by the database server (GetSetupObject, PutSetupObject,
	/// LockSetupObject). The first 29 follow the order ImportOrExportSetup saves them in. Names that
	/// the screens use for the same object share its value.
	/// </summary>
	public enum SlpSetupType
	{
		General = 0,	// general setup (SlpGeneralSetup)
		GENERAL = General,
		GENERALSETUP = General,
		GeneralSetup = General,
		SETUP_GENERAL = General,
		SlpSetupType_General = General,
		ScaleSettings = 1,	// scales (SlpScaleSettings)
		SCALE = ScaleSettings,
		SCALES = ScaleSettings,
		SCALE_DEFS = ScaleSettings,
		SCALE_SETTING = ScaleSettings,
		SETUP_SCALES = ScaleSettings,
		SS_SETUP_SCALEDEF = ScaleSettings,
		ST_SCALES = ScaleSettings,
		ST_SCALE_SETTINGS = ScaleSettings,
		ScaleSetup = ScaleSettings,
		stScale = ScaleSettings,
		ID_SCALE = ScaleSettings,
		ID_SCALES_SETUP = ScaleSettings,
		SLP_TYPE_GENERAL = ScaleSettings,
		PluFields = 2,	// PLU fields (SlpFieldList)
		PLU_FIELD = PluFields,
		StoreFields = 3,	// store fields (SlpFieldList)
		TrayFields = 4,	// tray fields (SlpFieldList)
		ProductionFields = 5,	// production fields (SlpFieldList)
		DbSettings = 6,	// database settings (SlpDbSettings)
		DB_SETTINGS = DbSettings,
		ST_DB = DbSettings,
		UserList = 7,	// users (SlpUsers)
		Users = UserList,
		SETUP_USERS = UserList,
		ST_USERS = UserList,
		FontSettings = 8,	// fonts (SlpFontSettings)
		FontHighRes = FontSettings,
		LabelSizeSettings = 9,	// label sizes (SlpLabelSizeSettings)
		PresetKeySetup = 10,	// preset keys (SlpPresetKeySetup)
		SlpSetupType_PresetKeySetup = PresetKeySetup,
		DefaultKbdLayout = 11,	// default keyboards (DefaultKbdList)
		DEFAULT_KBD_SETUP = DefaultKbdLayout,
		DefaultKeyboards = DefaultKbdLayout,
		ScheduledOps = 12,	// scheduled operations (ScheduledOpList)
		ImportDefinitions = 13,	// import definitions (SlpImportDefs)
		ExportDefinitions = 14,	// export definitions (SlpExportDefs)
		CommsErrorCodes = 15,	// comms error codes
		CommErrorCodes = CommsErrorCodes,
		ScaleErrorCodes = 16,	// scale error codes
		ScaleError = ScaleErrorCodes,
		PluTextDefinitions = 17,	// PLU text import (SlpSetupPluImport)
		PricePolicies = 18,	// price policies
		PricePolicy = PricePolicies,
		Emails = 19,	// e-mail (SlpSetupEmails)
		Email = Emails,
		CustLog = 20,	// customer log (SlpSetupCustLog)
		TextImport = 21,	// text import (SlpSetupImport)
		Import = TextImport,
		IMPORT_SETUP = TextImport,
		SLP_SETUP_IMPORT = TextImport,
		TextExport = 22,	// text export (SlpSetupExport)
		Export = TextExport,
		EXPORT = TextExport,
		EXPORT_SETUP = TextExport,
		SLPFW_SETUP_EXPORT = TextExport,
		LabelFmt = 23,	// label formats (SlpSetupLabelList)
		SST_LABELFORMAT = LabelFmt,
		LabelFormat = LabelFmt,
		ScaleConfig = 24,	// scale configuration (SlpSetupScaleConfigList)
		CampaignSettings = 25,	// campaign flags (SlpCampaignSettings)
		CampaignFlag = CampaignSettings,
		CAMPAIGN_FLAG_SETTINGS = CampaignSettings,
		MenuProtects = 26,	// menu protection (SlpSetupMenuProtects)
		MENU_PROTECTS = MenuProtects,
		MenuProtect = MenuProtects,
		ScaleMenuProtect = MenuProtects,
		ProdReportFieldSettings = 27,	// production report fields (SlpSetupProdReport)
		ProdReportFields = ProdReportFieldSettings,
		PluProdSetup = ProdReportFieldSettings,
		TransProdReportFieldSetup = 28,	// transaction production report fields (SlpSetupTransactionProd)
		SetupTranProdReportFields = TransProdReportFieldSetup,
		SetupIzTranProdReportFields = 29,	// IZ transaction production report fields
		SetupTransTranProdCsvFields = 30,	// transaction production CSV fields
		SalesTranFields = 31,	// sales transaction fields (SlpFieldList)
		TOTAL_SETUP = SalesTranFields,
		ItemFields = 32,	// item fields (SlpFieldList)
		ITEM_FIELD = ItemFields,
		ItemImportSetup = 33,	// item import (SlpSetupItemImport)
		PluImportSetup = 34,	// PLU import list (SlpSetupPluImportList)
		SETUP_PLU_IMPORT_LIST = PluImportSetup,
		SETUP_PLU_LIST = 35,
		Wm4000Fields = 36,	// WM-4000 fields
		WmNanoFields = 37,	// WM-Nano fields
		WmAiFields = 38,	// WM-AI fields
		WmMicroFields = 39,	// WM-Micro fields
		SLP_SETUP_SCALECONFIG = 40,	// Net4 scale configuration (SlpSetupNet4ScaleConfigList)
		SLP_SETUP_UNI8CONFIG = 41,	// Uni-8 configuration
		SLP_SETUP_UNI9CONFIG = 42,	// Uni-9 configuration
		SLP_SETUP_UNI10CONFIG = 43,	// Uni-10 configuration
		SLP_SETUP_WMMICROCONFIG = 44,	// WM-Micro configuration
		d_SETUP_SCALE_UNI3 = 45,	// Uni-3 configuration
		d_SETUP_SCALE_UNI7 = 46,	// Uni-7 configuration
		SLP_SETUP_LABELTYPE = 47,	// label types (SlpSetupLabelTypeList)
		STRING_NOS = 48,	// string numbers (SlpSetupStringNos)
		PriceZone = 49,	// price zone fields
		PLU_CATEGORY_GP = 50,	// PLU category groups
		EST_ADD = 51
	}
}
