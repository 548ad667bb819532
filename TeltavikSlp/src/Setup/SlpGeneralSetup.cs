using System;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.Setup
{
	/// <summary>
	/// The general settings of the installation (SlpSetupType General): limits, folders, country
	/// and default scale model, the switches of the general settings list, the searches offered,
	/// the operations, tables, reports and scale statuses the installation permits, the price
	/// zones and their groups, and the import, currency and nutrition texts.
	/// A new object holds the settings of a fresh installation.
	/// </summary>
	[Serializable]
	public class SlpGeneralSetup
	{
		/// <summary>
		/// The promotion table (data permission 112). It cannot be permitted together with the
		/// campaign table (107) or table 110, so a fresh installation leaves it off.
		/// </summary>
		public const int PROMOTION_TABLE_ID = 112;

		#region Limits and communication
		/// <summary>Days the event log is kept</summary>
		public int m_nEventLogKeepDays = 30;
		/// <summary>What the event log records</summary>
		public EventLogLevel m_nEventLogLevel;
		/// <summary>Largest size of a communication log, in bytes</summary>
		public int m_nMaxCommsLogSize = 1024 * 1024;
		/// <summary>Highest PLU number</summary>
		public int m_nMaxPluNo = 999999;
		/// <summary>Highest store number</summary>
		public int m_nMaxStoreNo = 99;
		/// <summary>Highest campaign number</summary>
		public int m_nMaxCampNo = 999;
		/// <summary>Highest scroll message number</summary>
		public int m_nMaxScrollMsgNo = 99;
		/// <summary>Digits of an extra message number</summary>
		public int m_nNumExMsgDigits = 4;
		/// <summary>Highest item number</summary>
		public int m_nMaxItemNo = 999999;
		/// <summary>Largest number of blend details</summary>
		public int m_nMaxBlendDetailNo = 99;
		/// <summary>True to poll the scales' status</summary>
		public bool m_bCheckScaleStatus = true;
		/// <summary>Minutes between two polls of the scales' status</summary>
		public int m_nCheckScaleTime = 5;
		/// <summary>Port the server receives on</summary>
		public int m_nServerPortNo = 2000;
		/// <summary>Lines of a PLU description</summary>
		public int m_nPluLineNo = 4;
		/// <summary>Seconds a scale is given to reply</summary>
		public int m_nScaleReplyTimeout = 30;
		/// <summary>Size of one part of an OS package sent to a scale, in bytes</summary>
		public int m_nOsPackageSplitSize = 65536;
		/// <summary>Seconds between two refreshes of the scale list</summary>
		public int m_nScaleListRefreshInterval = 10;
		/// <summary>Days the service journal is kept</summary>
		public int m_nServiceJournalKeepDays = 30;
		/// <summary>Time allowed for a communication link, in milliseconds</summary>
		public int m_nCommLink = 30000;
		/// <summary>Seconds a communication may take</summary>
		public int m_nCommunicationTimeout = 60;
		/// <summary>Seconds an answer file is waited for</summary>
		public int m_nAnswerFileCheckTimeout = 60;
		/// <summary>Port of the socket server (the indicator driver)</summary>
		public int m_nSocketServerPortNo = 9000;
		/// <summary>True to check the IZ CSV export</summary>
		public bool checkBoxIzCsvCheck = false;
		/// <summary>Warehouse number</summary>
		public int m_nWarehouseNo = 0;
		/// <summary>How transaction files are named</summary>
		public SlpTranFileNameFormat m_nTranFileNameFormat;
		/// <summary>True to show when data was last sent to a scale in the scale list</summary>
		public bool m_bEnableLastSendDateTime = false;
		/// <summary>True to show when data was last received from a scale in the scale list</summary>
		public bool m_bEnableLastRecvDateTime = false;
		#endregion

		#region Installation
		/// <summary>The country version</summary>
		public SlpCountryVersion m_nCountryVersion;
		/// <summary>The scale model assumed where none is chosen</summary>
		public SlpScaleModel m_nDefaultScaleModel;
		/// <summary>Customer code (selects customer-specific behaviour)</summary>
		public string m_sCustomerCode = string.Empty;
		/// <summary>Font of the dialogs</summary>
		public string m_sDefaultFont = "Microsoft Sans Serif";
		/// <summary>Which image table the PLU screens show (0 UNI-7, 1 SR, 2 NET4, 3 UNI-8, 4 UNI-10)</summary>
		public int m_nDisPlayImageIndex = 0;
		/// <summary>Position of the POS file (POS feed installations)</summary>
		public string m_sFsAuckPosFileName = string.Empty;
		/// <summary>True when nutrition is used</summary>
		public bool m_bUseNutrition = false;
		/// <summary>True to send message 28 to XT scales</summary>
		public bool m_bUseMsg28forXT = false;
		/// <summary>True to increase the head status</summary>
		public bool m_bIncrHeadSts = false;
		/// <summary>The logo icon shown in the main window</summary>
		public string m_sLogoIconPath = string.Empty;
		/// <summary>The title of the main window</summary>
		public string m_sTitleName = string.Empty;
		/// <summary>The menu shown at start ("" for none)</summary>
		public string m_sDefaultDispMenu = string.Empty;
		/// <summary>Backup folder</summary>
		public string m_sBackupDir = string.Empty;
		/// <summary>Log folder</summary>
		public string m_sLogDir = string.Empty;
		/// <summary>Network user of the backup folder</summary>
		public string m_sNetworkUserId_Backup = string.Empty;
		/// <summary>Network password of the backup folder</summary>
		public string m_sNetworkPassword_Backup = string.Empty;
		/// <summary>Network user of the log folder</summary>
		public string m_sNetworkUserId_Log = string.Empty;
		/// <summary>Network password of the log folder</summary>
		public string m_sNetworkPassword_Log = string.Empty;
		/// <summary>First day of a report week (a DayOfWeek value)</summary>
		public int m_nStartDayOfWeek = (int)DayOfWeek.Sunday;
		/// <summary>True when reports print landscape</summary>
		public bool m_bPageSetting = false;
		/// <summary>Width of the virtual receipt's item column</summary>
		public int m_TransData = 0;
		/// <summary>The fields of the virtual receipt (SlpField)</summary>
		public SlpArrayList m_aTransDatas = new SlpArrayList();
		/// <summary>Table of the free message sent as URL to NET4 scales (1 = the first free message table)</summary>
		public int m_nFreeMsgUrlFroNet4 = 1;
		#endregion

		#region Currency, extra messages and coupons
		/// <summary>Currency name</summary>
		public string m_sCurrency = string.Empty;
		/// <summary>VAT title</summary>
		public string m_sVAT = "VAT";
		/// <summary>Number before conversion</summary>
		public int m_nChangeBefore = 1;
		/// <summary>Exchange rate (text of a number)</summary>
		public string m_sChangeLater = "1";
		/// <summary>Decimal digits of a converted price</summary>
		public int m_nDigitNumber = 2;
		/// <summary>How a converted price is rounded (a currency model)</summary>
		public int m_nBackup = 0;
		/// <summary>Extra message 1 mapping (0 none, 1 to 9)</summary>
		public int m_nNumExMsg1 = 0;
		/// <summary>Extra message 2 mapping (0 none, 1 to 9)</summary>
		public int m_nNumExMsg2 = 0;
		/// <summary>Extra message 3 mapping (0 none, 1 to 9)</summary>
		public int m_nNumExMsg3 = 0;
		/// <summary>Coupon mapping (0 none, 1 to 9)</summary>
		public int m_nNumCoupon = 0;
		/// <summary>The promotion message (Data > Promotion Message)</summary>
		public SlpApp.SlpPromoMsg m_PromoMsg = new SlpApp.SlpPromoMsg();
		#endregion

		#region Price zones and import
		/// <summary>0 grouped price zones, 1 not grouped, 2 none</summary>
		public int m_nWPLMode = 2;
		/// <summary>Records of the price master</summary>
		public int m_nWPLPriceMasterRec = 1;
		/// <summary>Records of the delivery truck data</summary>
		public int m_nWPLDeliveryTruckRec = 1;
		/// <summary>The price zones (SlpFieldValue: zone number and name)</summary>
		public SlpArrayList m_aPriceZones = new SlpArrayList();
		/// <summary>The PLU fields kept per price zone (field ids)</summary>
		public SlpArrayList m_aPriceZoneFields = new SlpArrayList();
		/// <summary>The price zone groups (SlpZoneGroup)</summary>
		public SlpArrayList m_aPriceZoneGroups = new SlpArrayList();
		/// <summary>Import column holding the command</summary>
		public string m_sImportCmdTag = "CMD";
		/// <summary>Import command value: add</summary>
		public string m_sImportCmdAdd = "A";
		/// <summary>Import command value: update</summary>
		public string m_sImportCmdUpd = "U";
		/// <summary>Import command value: delete</summary>
		public string m_sImportCmdDel = "D";
		/// <summary>Import column holding the price zone</summary>
		public string m_sImportZoneTag = "ZONE";
		/// <summary>Import column holding the price zone flag</summary>
		public string m_sImportZoneFlagTag = "ZONEFLAG";
		#endregion

		#region CoOL
		/// <summary>Department number of CoOL labels</summary>
		public string m_sCoolDeptNo = string.Empty;
		/// <summary>Second format number of CoOL labels</summary>
		public int m_nCoolFmtNo = 0;
		/// <summary>True to skip the tare on CoOL labels</summary>
		public bool m_bCoolSkipTare = false;
		/// <summary>True to import the extra message number of CoOL labels</summary>
		public bool m_bCoolImpExtraMsgNo = false;
		#endregion

		#region Nutrition
		/// <summary>True when vitamins and minerals are kept</summary>
		public bool m_bEnableVitaminsMinerals = false;
		/// <summary>The message table vitamins and minerals are linked to</summary>
		public SlpDataTableId m_nVitaminsMineralsLink = (SlpDataTableId)2;
		/// <summary>Default texts of the custom nutrition lines (by field id)</summary>
		public SlpArrayList m_aDefCustomTextList = new SlpArrayList();
		/// <summary>Default texts of the USA nutrition lines (by field id)</summary>
		public SlpArrayList m_aDefNutritionUSAList = new SlpArrayList();
		/// <summary>Free titles of the USA nutrition panel (by title id)</summary>
		public SlpArrayList m_aDefNutritionUSAFreeTitleList = new SlpArrayList();
		/// <summary>Nutrition information panel text 1</summary>
		public string m_sNip1 = string.Empty;
		/// <summary>Nutrition information panel text 2</summary>
		public string m_sNip2 = string.Empty;
		/// <summary>Nutrition information panel text 3</summary>
		public string m_sNip3 = string.Empty;
		/// <summary>Nutrition information panel text 4</summary>
		public string m_sNip4 = string.Empty;
		#endregion

		#region Settings and permissions
		/// <summary>The general settings list (by SlpSettingId); all off on a fresh installation</summary>
		public PermissionSetting m_aSettings = new PermissionSetting(typeof(SlpSettingId), false);
		/// <summary>The PLU searches offered (by search id); all on</summary>
		public PermissionSetting m_aPluSrcSettings = new PermissionSetting(typeof(SlpSrcSettingId), true);
		/// <summary>The operations the installation permits (by SlpOperationId); all on but the list
		/// load, which needs the Pricer ESL licence (the general setup keeps no change while it is on
		/// and the licence is missing)</summary>
		public PermissionSetting m_aOperationPermissions = new PermissionSetting(typeof(SlpOperationId), true);
		/// <summary>The tables the installation permits (by SlpDataTableId); all on but the promotion table</summary>
		public PermissionSetting m_aDataPermissions = new PermissionSetting(typeof(SlpDataTableId), true);
		/// <summary>The reports the installation permits (by SlpReportId); all on</summary>
		public PermissionSetting m_aReportPermissions = new PermissionSetting(typeof(SlpReportId), true);
		/// <summary>The scale statuses shown (by scale status permission id); all on</summary>
		public PermissionSetting m_aScaleStatusPermissions = new PermissionSetting(typeof(SlpScaleStsPermissionId), true);
		#endregion

		//==========================================
		/// <summary>
		/// The settings of a fresh installation.
		/// </summary>
		public SlpGeneralSetup()
		{
			m_aDataPermissions.SetSetting(PROMOTION_TABLE_ID, false);
			m_aOperationPermissions.SetSetting((int)SlpOperationId.ListLoad, false);
		}

		//==========================================
		/// <summary>
		/// True when price zones are in use, that is when at least one zone is defined.
		/// </summary>
		public bool IsPriceZonesEnabled
		{
			get { return m_aPriceZones != null && m_aPriceZones.Count > 0; }
		}

		//==========================================
		/// <summary>
		/// True when price zone groups are in use, that is when at least one group is defined.
		/// </summary>
		public bool IsPriceZoneGroupEnabled
		{
			get { return m_aPriceZoneGroups != null && m_aPriceZoneGroups.Count > 0; }
		}

		//==========================================
		/// <summary>
		/// True for the country versions whose texts use double-byte characters (Japan, China,
		/// Hong Kong, Taiwan, Korea, Asia), where a text holds half as many characters.
		/// </summary>
		public bool IsAsianCountry
		{
			get
			{
				SlpCountryVersion nCountry = m_nCountryVersion;
				return nCountry == SlpCountryVersion.Japan
					|| nCountry == SlpCountryVersion.China
					|| nCountry == SlpCountryVersion.Hongkong
					|| nCountry == SlpCountryVersion.TAIWAN
					|| nCountry == SlpCountryVersion.KOREA
					|| nCountry == SlpCountryVersion.ASIA;
			}
		}

		//==========================================
		/// <summary>
		/// True when a scale model can be the default model of a country version: the country
		/// must be one of the country versions and the model one of the scale models, and not
		/// the "no model" value (ST_NONE), which stands for any model in the scale lists.
		/// </summary>
		/// <param name="nCountry">The country version (its value)</param>
		/// <param name="nModel">The scale model (its value)</param>
		/// <returns>True when supported</returns>
		public static bool IsSupportScale(int nCountry, int nModel)
		{
			if (nCountry < 0 || nCountry >= (int)SlpCountryVersion.UpperLimit)
			{
				return false;
			}
			if (nModel < 0 || nModel >= (int)SlpScaleModel.UpperLimit)
			{
				return false;
			}
			return nModel != (int)SlpScaleModel.ST_NONE;
		}

		//==========================================
		/// <summary>
		/// Writes the settings to the archive, or replaces them by the settings read from it.
		/// </summary>
		/// <param name="ar">The archive, made on a writer (save) or on a reader (load)</param>
		public void SlpSerialize(SlpArchive ar)
		{
			SlpSetupArchive.Serialize(this, ar);
		}
	}
}
