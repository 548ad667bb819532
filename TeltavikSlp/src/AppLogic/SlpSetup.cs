using System;
using System.Collections;
using System.Collections.Generic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The whole setup of the site as the client holds it: every setup object the server keeps
	/// (general settings, scales, field lists, databases, fonts, label sizes, preset keys, ...).
	/// SlpClient.m_Setup and theApp.theSetup are this object; SlpClient fills it from the server
	/// and keeps it up to date when a setup object is put back.
	/// </summary>
	[Serializable]
	public class SlpSetup
	{
		/// <summary>General settings</summary>
		public SlpGeneralSetup m_GeneralSettings;

		/// <summary>Scale definitions</summary>
		public SlpScaleSettings m_ScaleSettings;

		/// <summary>Database definitions</summary>
		public SlpDbSettings m_dbSettings;

		/// <summary>PLU fields</summary>
		public SlpFieldList m_aPluFields;

		/// <summary>Store fields</summary>
		public SlpFieldList m_aStoreFields;

		/// <summary>Tray fields</summary>
		public SlpFieldList m_aTrayFields;

		/// <summary>Tray fields of the all-in-one weigher wrapper</summary>
		public SlpFieldList m_aWMAITrayFields;

		/// <summary>Tray fields of the micro weigher wrapper</summary>
		public SlpFieldList m_aWMMICROTrayFields;

		/// <summary>Tray fields of the nano weigher wrapper</summary>
		public SlpFieldList m_aWmNanoTrayFields;

		/// <summary>Item fields (indicators)</summary>
		public SlpFieldList m_aItemFields;

		/// <summary>Sales transaction data fields</summary>
		public SlpFieldList m_aSalesTransDataFields;

		/// <summary>Scale fonts</summary>
		public SlpFontSettings m_ScaleFontSettings;

		/// <summary>Label sizes</summary>
		public SlpLabelSizeSettings m_LabelSizeSettings;

		/// <summary>Preset key settings</summary>
		public SlpPresetKeySetup m_PresetKeySettings;

		/// <summary>Default keyboards</summary>
		public DefaultKbdList m_DefaultKeyboards;

		/// <summary>Text import settings</summary>
		public SlpSetupImport m_Import;

		/// <summary>Text export settings</summary>
		public SlpSetupExport m_Export;

		/// <summary>E-mail settings</summary>
		public SlpSetupEmails m_Emails;

		/// <summary>Price policies (SlpPricePolicy)</summary>
		public SlpArrayList m_PricePolicies;

		/// <summary>Label formats</summary>
		public SlpSetupLabelList m_LabelFormatSetup;

		/// <summary>Campaign settings</summary>
		public SlpCampaignSettings m_CampaignSettings;

		/// <summary>Scale menu protects</summary>
		public SlpSetupMenuProtects m_MenuProtects;

		/// <summary>Production report fields</summary>
		public SlpSetupProdReport m_SlpSetupProdReport;

		/// <summary>Transaction production report fields</summary>
		public SlpSetupTransactionProd m_SlpSetupProdTransaction;

		/// <summary>Transaction production fields of the CSV output</summary>
		public SlpSetupTransactionProdForCSV m_SlpSetupProdTransactionDataForCSV;

		/// <summary>Indicator transaction production report fields</summary>
		public SlpSetupIzTransactionProd m_SlpSetupIzProdTransaction;

		/// <summary>The setup objects that have no field of their own, by setup type</summary>
		private readonly Dictionary<int, object> m_aOthers = new Dictionary<int, object>();

		#region Setup types

		/// <summary>
		/// One kind of setup object: the setup types that name it (the first is the one it is
		/// stored under), how a default one is made, and the field of the setup that holds it.
		/// </summary>
		internal class SetupEntry
		{
			public SlpSetupType[] m_aTypes;
			public Func<object> m_Create;
			public Func<SlpSetup, object> m_Get;
			public Action<SlpSetup, object> m_Set;

			/// <summary>The setup type it is stored under</summary>
			public int StoreId
			{
				get { return (int)m_aTypes[0]; }
			}
		}

		/// <summary>All kinds of setup object</summary>
		private static readonly List<SetupEntry> m_aEntries = new List<SetupEntry>();

		/// <summary>Adds a kind of setup object held in a field of the setup.</summary>
		private static void Add(SlpSetupType[] aTypes, Func<object> create, Func<SlpSetup, object> get, Action<SlpSetup, object> set)
		{
			SetupEntry entry = new SetupEntry();
			entry.m_aTypes = aTypes;
			entry.m_Create = create;
			entry.m_Get = get;
			entry.m_Set = set;
			m_aEntries.Add(entry);
		}

		/// <summary>Adds a kind of setup object with no field of its own.</summary>
		private static void Add(SlpSetupType[] aTypes, Func<object> create)
		{
			int nId = (int)aTypes[0];
			Add(aTypes, create,
				setup => { object obj; return setup.m_aOthers.TryGetValue(nId, out obj) ? obj : null; },
				(setup, obj) => { setup.m_aOthers[nId] = obj; });
		}

		static SlpSetup()
		{
			Add(new SlpSetupType[] { SlpSetupType.General, SlpSetupType.GENERAL, SlpSetupType.GENERALSETUP, SlpSetupType.GeneralSetup,
				SlpSetupType.SETUP_GENERAL, SlpSetupType.SlpSetupType_General },
				() => new SlpGeneralSetup(), s => s.m_GeneralSettings, (s, o) => s.m_GeneralSettings = (SlpGeneralSetup)o);
			Add(new SlpSetupType[] { SlpSetupType.ScaleSettings, SlpSetupType.SCALE, SlpSetupType.SCALES, SlpSetupType.SCALE_DEFS,
				SlpSetupType.SCALE_SETTING, SlpSetupType.SETUP_SCALES, SlpSetupType.ID_SCALE, SlpSetupType.ID_SCALES_SETUP,
				SlpSetupType.SS_SETUP_SCALEDEF, SlpSetupType.ST_SCALES, SlpSetupType.ST_SCALE_SETTINGS, SlpSetupType.ScaleSetup,
				SlpSetupType.stScale },
				() => new SlpScaleSettings(), s => s.m_ScaleSettings, (s, o) => s.m_ScaleSettings = (SlpScaleSettings)o);
			Add(new SlpSetupType[] { SlpSetupType.DbSettings, SlpSetupType.DB_SETTINGS, SlpSetupType.ST_DB },
				() => new SlpDbSettings(), s => s.m_dbSettings, (s, o) => s.m_dbSettings = (SlpDbSettings)o);
			Add(new SlpSetupType[] { SlpSetupType.PluFields, SlpSetupType.PLU_FIELD },
				() => SlpDefaultFields.Create(SlpSetupType.PluFields), s => s.m_aPluFields, (s, o) => s.m_aPluFields = (SlpFieldList)o);
			Add(new SlpSetupType[] { SlpSetupType.StoreFields },
				() => SlpDefaultFields.Create(SlpSetupType.StoreFields), s => s.m_aStoreFields, (s, o) => s.m_aStoreFields = (SlpFieldList)o);
			Add(new SlpSetupType[] { SlpSetupType.TrayFields, SlpSetupType.Wm4000Fields },
				() => SlpDefaultFields.Create(SlpSetupType.TrayFields), s => s.m_aTrayFields, (s, o) => s.m_aTrayFields = (SlpFieldList)o);
			Add(new SlpSetupType[] { SlpSetupType.WmAiFields },
				() => SlpDefaultFields.Create(SlpSetupType.WmAiFields), s => s.m_aWMAITrayFields, (s, o) => s.m_aWMAITrayFields = (SlpFieldList)o);
			Add(new SlpSetupType[] { SlpSetupType.WmMicroFields },
				() => SlpDefaultFields.Create(SlpSetupType.WmMicroFields), s => s.m_aWMMICROTrayFields, (s, o) => s.m_aWMMICROTrayFields = (SlpFieldList)o);
			Add(new SlpSetupType[] { SlpSetupType.WmNanoFields },
				() => SlpDefaultFields.Create(SlpSetupType.WmNanoFields), s => s.m_aWmNanoTrayFields, (s, o) => s.m_aWmNanoTrayFields = (SlpFieldList)o);
			Add(new SlpSetupType[] { SlpSetupType.ItemFields, SlpSetupType.ITEM_FIELD },
				() => SlpDefaultFields.Create(SlpSetupType.ItemFields), s => s.m_aItemFields, (s, o) => s.m_aItemFields = (SlpFieldList)o);
			Add(new SlpSetupType[] { SlpSetupType.SalesTranFields },
				() => SlpDefaultFields.Create(SlpSetupType.SalesTranFields), s => s.m_aSalesTransDataFields, (s, o) => s.m_aSalesTransDataFields = (SlpFieldList)o);
			Add(new SlpSetupType[] { SlpSetupType.FontSettings, SlpSetupType.FontHighRes },
				() => new SlpFontSettings(), s => s.m_ScaleFontSettings, (s, o) => s.m_ScaleFontSettings = (SlpFontSettings)o);
			Add(new SlpSetupType[] { SlpSetupType.LabelSizeSettings },
				() => new SlpLabelSizeSettings(), s => s.m_LabelSizeSettings, (s, o) => s.m_LabelSizeSettings = (SlpLabelSizeSettings)o);
			Add(new SlpSetupType[] { SlpSetupType.PresetKeySetup, SlpSetupType.SlpSetupType_PresetKeySetup },
				() => new SlpPresetKeySetup(), s => s.m_PresetKeySettings, (s, o) => s.m_PresetKeySettings = (SlpPresetKeySetup)o);
			Add(new SlpSetupType[] { SlpSetupType.DefaultKbdLayout, SlpSetupType.DefaultKeyboards, SlpSetupType.DEFAULT_KBD_SETUP },
				() => new DefaultKbdList(), s => s.m_DefaultKeyboards, (s, o) => s.m_DefaultKeyboards = (DefaultKbdList)o);
			Add(new SlpSetupType[] { SlpSetupType.TextImport, SlpSetupType.Import, SlpSetupType.IMPORT_SETUP, SlpSetupType.SLP_SETUP_IMPORT },
				() => new SlpSetupImport(), s => s.m_Import, (s, o) => s.m_Import = (SlpSetupImport)o);
			Add(new SlpSetupType[] { SlpSetupType.TextExport, SlpSetupType.Export, SlpSetupType.EXPORT, SlpSetupType.EXPORT_SETUP,
				SlpSetupType.SLPFW_SETUP_EXPORT },
				() => new SlpSetupExport(), s => s.m_Export, (s, o) => s.m_Export = (SlpSetupExport)o);
			Add(new SlpSetupType[] { SlpSetupType.Emails, SlpSetupType.Email },
				() => new SlpSetupEmails(), s => s.m_Emails, (s, o) => s.m_Emails = (SlpSetupEmails)o);
			Add(new SlpSetupType[] { SlpSetupType.PricePolicies, SlpSetupType.PricePolicy },
				() => new SlpArrayList(), s => s.m_PricePolicies, (s, o) => s.m_PricePolicies = (SlpArrayList)o);
			Add(new SlpSetupType[] { SlpSetupType.LabelFmt, SlpSetupType.LabelFormat, SlpSetupType.SST_LABELFORMAT },
				() => new SlpSetupLabelList(), s => s.m_LabelFormatSetup, (s, o) => s.m_LabelFormatSetup = (SlpSetupLabelList)o);
			Add(new SlpSetupType[] { SlpSetupType.CampaignSettings, SlpSetupType.CampaignFlag, SlpSetupType.CAMPAIGN_FLAG_SETTINGS },
				() => new SlpCampaignSettings(), s => s.m_CampaignSettings, (s, o) => s.m_CampaignSettings = (SlpCampaignSettings)o);
			Add(new SlpSetupType[] { SlpSetupType.MenuProtects, SlpSetupType.MenuProtect, SlpSetupType.MENU_PROTECTS, SlpSetupType.ScaleMenuProtect },
				() => new SlpSetupMenuProtects(), s => s.m_MenuProtects, (s, o) => s.m_MenuProtects = (SlpSetupMenuProtects)o);
			Add(new SlpSetupType[] { SlpSetupType.ProdReportFieldSettings, SlpSetupType.ProdReportFields, SlpSetupType.PluProdSetup },
				() => new SlpSetupProdReport(), s => s.m_SlpSetupProdReport, (s, o) => s.m_SlpSetupProdReport = (SlpSetupProdReport)o);
			Add(new SlpSetupType[] { SlpSetupType.TransProdReportFieldSetup, SlpSetupType.SetupTranProdReportFields },
				() => new SlpSetupTransactionProd(), s => s.m_SlpSetupProdTransaction, (s, o) => s.m_SlpSetupProdTransaction = (SlpSetupTransactionProd)o);
			Add(new SlpSetupType[] { SlpSetupType.SetupTransTranProdCsvFields },
				() => new SlpSetupTransactionProdForCSV(), s => s.m_SlpSetupProdTransactionDataForCSV,
				(s, o) => s.m_SlpSetupProdTransactionDataForCSV = (SlpSetupTransactionProdForCSV)o);
			Add(new SlpSetupType[] { SlpSetupType.SetupIzTranProdReportFields },
				() => new SlpSetupIzTransactionProd(), s => s.m_SlpSetupIzProdTransaction, (s, o) => s.m_SlpSetupIzProdTransaction = (SlpSetupIzTransactionProd)o);

			// Setup objects without a field of their own
			Add(new SlpSetupType[] { SlpSetupType.Users, SlpSetupType.UserList, SlpSetupType.SETUP_USERS, SlpSetupType.ST_USERS },
				() => new SlpUsers());
			Add(new SlpSetupType[] { SlpSetupType.ProductionFields, SlpSetupType.TOTAL_SETUP }, () => new SlpFieldList());
			Add(new SlpSetupType[] { SlpSetupType.ScheduledOps }, () => new ScheduledOpList());
			Add(new SlpSetupType[] { SlpSetupType.ImportDefinitions }, () => new SlpImportDefs());
			Add(new SlpSetupType[] { SlpSetupType.ExportDefinitions }, () => new SlpExportDefs());
			Add(new SlpSetupType[] { SlpSetupType.CommsErrorCodes, SlpSetupType.CommErrorCodes }, () => new SlpArrayList());
			Add(new SlpSetupType[] { SlpSetupType.ScaleErrorCodes, SlpSetupType.ScaleError }, () => new SlpArrayList());
			Add(new SlpSetupType[] { SlpSetupType.PluTextDefinitions }, () => new SlpSetupPluImport());
			Add(new SlpSetupType[] { SlpSetupType.PluImportSetup, SlpSetupType.SETUP_PLU_IMPORT_LIST }, () => new SlpSetupPluImportList());
			Add(new SlpSetupType[] { SlpSetupType.ItemImportSetup }, () => new SlpSetupItemImport());
			Add(new SlpSetupType[] { SlpSetupType.CustLog }, () => new SlpSetupCustLog());
			Add(new SlpSetupType[] { SlpSetupType.ScaleConfig }, () => new SlpSetupScaleConfigList());
			Add(new SlpSetupType[] { SlpSetupType.SLP_SETUP_SCALECONFIG }, () => new SlpSetupNet4ScaleConfigList());
			Add(new SlpSetupType[] { SlpSetupType.SLP_SETUP_UNI8CONFIG }, () => new SlpSetupNet4ScaleConfigList());
			Add(new SlpSetupType[] { SlpSetupType.SLP_SETUP_UNI9CONFIG }, () => new SlpSetupNet4ScaleConfigList());
			Add(new SlpSetupType[] { SlpSetupType.SLP_SETUP_UNI10CONFIG }, () => new SlpSetupNet4ScaleConfigList());
			Add(new SlpSetupType[] { SlpSetupType.SLP_SETUP_WMMICROCONFIG }, () => new SlpSetupNet4ScaleConfigList());
			Add(new SlpSetupType[] { SlpSetupType.d_SETUP_SCALE_UNI3 }, () => new SlpSetupUni7ScaleConfigList());
			Add(new SlpSetupType[] { SlpSetupType.d_SETUP_SCALE_UNI7 }, () => new SlpSetupUni7ScaleConfigList());
			Add(new SlpSetupType[] { SlpSetupType.SLP_SETUP_LABELTYPE }, () => new SlpSetupLabelTypeList());
			Add(new SlpSetupType[] { SlpSetupType.STRING_NOS }, () => new SlpSetupStringNos());
		}

		/// <summary>
		/// The kind of setup object a setup type names, or null when the client knows none.
		/// </summary>
		internal static SetupEntry FindEntry(SlpSetupType nType)
		{
			int nValue = (int)nType;
			foreach (SetupEntry entry in m_aEntries)
			{
				foreach (SlpSetupType nAlias in entry.m_aTypes)
				{
					if ((int)nAlias == nValue)
					{
						return entry;
					}
				}
			}
			return null;
		}

		/// <summary>Every kind of setup object</summary>
		internal static IList<SetupEntry> Entries
		{
			get { return m_aEntries; }
		}

		/// <summary>The object of a kind this setup holds (null when none yet)</summary>
		internal object GetObject(SetupEntry entry)
		{
			return entry.m_Get(this);
		}

		/// <summary>Puts the object of a kind into this setup.</summary>
		internal void SetObject(SetupEntry entry, object obj)
		{
			entry.m_Set(this, obj);
		}

		#endregion

		/// <summary>
		/// True when the site works with a data table: the table is enabled in the general
		/// settings' data permissions (with no general settings every table is).
		/// </summary>
		/// <param name="nTableId">Table id</param>
		public bool IsDataSupported(SlpDataTableId nTableId)
		{
			if (m_GeneralSettings == null || m_GeneralSettings.m_aDataPermissions == null)
			{
				return true;
			}
			return m_GeneralSettings.m_aDataPermissions.GetSetting((int)nTableId);
		}

		/// <summary>
		/// True when a PLU field has a value for each price zone (it is one of the general
		/// settings' price zone fields).
		/// </summary>
		/// <param name="nFieldId">Field id</param>
		public bool IsZoneField(int nFieldId)
		{
			if (m_GeneralSettings == null || m_GeneralSettings.m_aPriceZoneFields == null)
			{
				return false;
			}
			foreach (object id in m_GeneralSettings.m_aPriceZoneFields)
			{
				if (id != null && Convert.ToInt32(id) == nFieldId)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>The scale definitions (SlpScaleDef), empty when there are none.</summary>
		private IEnumerable ScaleDefs
		{
			get
			{
				if (m_ScaleSettings == null || m_ScaleSettings.m_aScaleDefs == null)
				{
					return new ArrayList();
				}
				return m_ScaleSettings.m_aScaleDefs;
			}
		}

		/// <summary>
		/// True when a scale of the model is defined.
		/// </summary>
		/// <param name="nModel">Scale model</param>
		public bool SysTypeExist(SlpScaleModel nModel)
		{
			foreach (SlpScaleDef scaleDef in ScaleDefs)
			{
				if (scaleDef.m_nModel == nModel)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when scales are defined and all are of the model.
		/// </summary>
		/// <param name="nModel">Scale model</param>
		public bool SysTypeOnlyExist(SlpScaleModel nModel)
		{
			bool bAny = false;
			foreach (SlpScaleDef scaleDef in ScaleDefs)
			{
				if (scaleDef.m_nModel != nModel)
				{
					return false;
				}
				bAny = true;
			}
			return bAny;
		}

		/// <summary>
		/// True when an indicator scale of the specification is defined.
		/// </summary>
		/// <param name="nSpecification">Scale specification</param>
		public bool SysTypeIzScaleSpecificationExist(ScaleSpecification nSpecification)
		{
			foreach (SlpScaleDef scaleDef in ScaleDefs)
			{
				SlpIz7000ScaleDef izDef = scaleDef as SlpIz7000ScaleDef;
				if (izDef != null && izDef.m_ScaleSpecification == nSpecification)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when indicator scales are defined and all are of the specification.
		/// </summary>
		/// <param name="nSpecification">Scale specification</param>
		public bool SysTypeIzScaleSpecificationOnlyExist(ScaleSpecification nSpecification)
		{
			bool bAny = false;
			foreach (SlpScaleDef scaleDef in ScaleDefs)
			{
				SlpIz7000ScaleDef izDef = scaleDef as SlpIz7000ScaleDef;
				if (izDef == null)
				{
					continue;
				}
				if (izDef.m_ScaleSpecification != nSpecification)
				{
					return false;
				}
				bAny = true;
			}
			return bAny;
		}
	}
}
