using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.Utils
{
	/// <summary>
	/// Program-wide helpers: the site's settings and customer flags, display names of ids,
	/// price and image helpers, file helpers.
	/// </summary>
	public static class SlpUtils
	{
		#region Customer codes
		// The customer code of the general setup (m_sCustomerCode, compared in upper case) turns
		// on a customer's own functions, as the client's host import does for "FSSI".
		private const string CUST_AEON_VIETNAM = "AEONVIETNAM";
		private const string CUST_ALTA_REL = "ALTAREL";
		private const string CUST_AR_CRRF = "ARCRRF";
		private const string CUST_AR_JMBD = "ARJMBD";
		private const string CUST_AR_PELSANIX = "ARPELSANIX";
		private const string CUST_AUS_ALREZA = "AUSALREZA";
		private const string CUST_AUS_COSTCO = "AUSCOSTCO";
		private const string CUST_CPS_WHO = "CPSWHO";
		private const string CUST_FIN_SCALE_DTA = "FINSCALEDTA";
		private const string CUST_FIN_SCALE_DTA_LATVIA = "FINSCALEDTALATVIA";
		private const string CUST_FS_AUCK = "FSAUCK";
		private const string CUST_IPEM_ZHK = "IPEMZHK";
		private const string CUST_POS_FEED = "POSFEED";
		private const string CUST_SLP_V = "SLPV";
		private const string CUST_SUREFIRE = "SUREFIRE";
		private const string CUST_TW_ALREZA_MEATCUT_TEST = "TWALREZAMEATCUTTEST";
		private const string CUST_WORLD_SMART = "WORLDSMART";
		#endregion

		#region Field value meanings
		/// <summary>Product type (PLU field): sold by weight</summary>
		private const int PROD_TYPE_WEIGHED = 0;
		/// <summary>Markdown type (PLU / store field): an amount off the price</summary>
		private const int MARKDOWN_AMOUNT = 1;
		/// <summary>Markdown type: a percentage off the price</summary>
		private const int MARKDOWN_PERCENT = 2;
		/// <summary>Markdown type: an amount off the price per weight unit</summary>
		private const int MARKDOWN_WEIGHED = 3;
		/// <summary>Item deduction mode (store field 8): the expiry is a time of day</summary>
		private const int DEDUCTION_MODE_DESIGNATE_TIME = 2;
		/// <summary>Bit of a PLU's control flag set for items the host system keeps</summary>
		private const int PLU_CTRL_HOST_BIT = 7;
		#endregion

		/// <summary>Name of the indicator communication service (DalleZo)</summary>
		private const string DALLEZO_SERVICE = "DalleZo";

		/// <summary>Marks put around a search hit in a description: text colour red, then none.</summary>
		private const string SEARCH_TAG_START = "\\x11\\x01\\x02";
		private const string SEARCH_TAG_END = "\\x11\\x00\\x02";

		/// <summary>Thumbnail sizes the scale models show in their image lists.</summary>
		private static readonly Size THUMBNAIL_NET4 = new Size(160, 120);
		private static readonly Size THUMBNAIL_UNI10 = new Size(160, 120);
		private static readonly Size THUMBNAIL_UNI8 = new Size(96, 72);

		#region Settings and site flags
		/// <summary>
		/// The state of a general setting (false while no setup is loaded).
		/// </summary>
		public static bool GetSetting(SlpSettingId nSettingId)
		{
			SlpGeneralSetup general = GeneralSettings;
			if (general == null || general.m_aSettings == null)
			{
				return false;
			}
			return general.m_aSettings.GetSetting((int)nSettingId);
		}

		/// <summary>True when the item price master (several price masters per item) is on.</summary>
		public static bool EnabledPriceMaster()
		{
			SlpGeneralSetup general = GeneralSettings;
			if (general == null || general.m_aSettings == null)
			{
				return false;
			}
			return general.m_aSettings.GetSetting(SlpSetupData.SettingsFields.SETTING_PLU_PRICE_MASTER_CTRL);
		}

		/// <summary>
		/// Licence activation is never skipped: the licence check always runs.
		/// </summary>
		public static bool IsSkipActivation()
		{
			return false;
		}

		/// <summary>True when the customer's extended (SLP-V) functions are on</summary>
		public static bool EnableSlpVFunc { get { return IsCustomer(CUST_SLP_V); } }
		/// <summary>Customer AEON Vietnam</summary>
		public static bool IsAeonVietnam { get { return IsCustomer(CUST_AEON_VIETNAM); } }
		/// <summary>Customer Alta Rel</summary>
		public static bool IsAltaRel { get { return IsCustomer(CUST_ALTA_REL); } }
		/// <summary>Customer Argentina CRRF</summary>
		public static bool IsArCrrf { get { return IsCustomer(CUST_AR_CRRF); } }
		/// <summary>Customer Argentina JMBD</summary>
		public static bool IsArJmbd { get { return IsCustomer(CUST_AR_JMBD); } }
		/// <summary>Customer Argentina Pelsanix</summary>
		public static bool IsArPelsanix { get { return IsCustomer(CUST_AR_PELSANIX); } }
		/// <summary>Customer Australia Alreza</summary>
		public static bool IsAusAlreza { get { return IsCustomer(CUST_AUS_ALREZA); } }
		/// <summary>Customer Australia Costco</summary>
		public static bool IsAusCostco { get { return IsCustomer(CUST_AUS_COSTCO); } }
		/// <summary>Customer CPS WHO</summary>
		public static bool IsCPSWHO { get { return IsCustomer(CUST_CPS_WHO); } }
		/// <summary>Customer Finland ScaleDTA</summary>
		public static bool IsFinScaleDta { get { return IsCustomer(CUST_FIN_SCALE_DTA); } }
		/// <summary>Customer Finland ScaleDTA, Latvia</summary>
		public static bool IsFinScaleDtaLatvia { get { return IsCustomer(CUST_FIN_SCALE_DTA_LATVIA); } }
		/// <summary>Customer Foodstuffs Auckland</summary>
		public static bool IsFsAuck { get { return IsCustomer(CUST_FS_AUCK); } }
		/// <summary>Customer IPEM ZHK</summary>
		public static bool IsIPEMZHK { get { return IsCustomer(CUST_IPEM_ZHK); } }
		/// <summary>Customer with a POS feed file</summary>
		public static bool IsPosFeed { get { return IsCustomer(CUST_POS_FEED); } }
		/// <summary>Customer Surefire</summary>
		public static bool IsSurefire { get { return IsCustomer(CUST_SUREFIRE); } }
		/// <summary>Customer Taiwan Alreza with the meat cut test</summary>
		public static bool IsTaiwanAlrezaMeatCutTest { get { return IsCustomer(CUST_TW_ALREZA_MEATCUT_TEST); } }
		/// <summary>Customer World Smart</summary>
		public static bool IsWorldSmart { get { return IsCustomer(CUST_WORLD_SMART); } }

		/// <summary>The site is in Australia or New Zealand</summary>
		public static bool IsNzAust
		{
			get
			{
				SlpCountryVersion nCountry;
				return TryGetCountry(out nCountry)
					&& (nCountry == SlpCountryVersion.AUSTRALIA || nCountry == SlpCountryVersion.SCV_AUSTRALIA);
			}
		}

		/// <summary>The site is in Hong Kong or China</summary>
		public static bool IsHKChina
		{
			get
			{
				SlpCountryVersion nCountry;
				return TryGetCountry(out nCountry)
					&& (nCountry == SlpCountryVersion.HongKong || nCountry == SlpCountryVersion.HongKongBig5
						|| nCountry == SlpCountryVersion.HGK || nCountry == SlpCountryVersion.CHINA);
			}
		}

		/// <summary>The site is in the USA or Canada</summary>
		public static bool IsUsaCanada
		{
			get
			{
				SlpCountryVersion nCountry;
				return TryGetCountry(out nCountry) && IsNorthAmerica(nCountry);
			}
		}

		/// <summary>The site is in Argentina</summary>
		public static bool IsArgentina
		{
			get
			{
				SlpCountryVersion nCountry;
				return TryGetCountry(out nCountry)
					&& (nCountry == SlpCountryVersion.ARGENTINA || nCountry == SlpCountryVersion.SLP_CTRY_ARGENTINA);
			}
		}

		/// <summary>True for the European country versions (France has its own)</summary>
		public static bool IsEuropeCountry(SlpCountryVersion nCountry)
		{
			return nCountry == SlpCountryVersion.EUROPE || nCountry == SlpCountryVersion.EU
				|| nCountry == SlpCountryVersion.UK || nCountry == SlpCountryVersion.Norway
				|| nCountry == SlpCountryVersion.SLP_CV_Swedish || nCountry == SlpCountryVersion.Hungary
				|| nCountry == SlpCountryVersion.BRARITO_PORTUGAL;
		}

		/// <summary>The site's scales talk the European protocol</summary>
		public static bool IsEUComms()
		{
			SlpCountryVersion nCountry;
			return TryGetCountry(out nCountry) && IsEuropeCountry(nCountry);
		}

		/// <summary>The site's scales talk the North American protocol</summary>
		public static bool IsUSAComms()
		{
			return IsUsaCanada;
		}

		/// <summary>The site has SR-2000 scales of the CT kind (longer description texts)</summary>
		public static bool IsSr2000CT()
		{
			SlpSetup setup = SlpApp.theApp.theSetup;
			return setup != null && setup.m_ScaleSettings != null
				&& setup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_SR2000)
				&& setup.m_ScaleSettings.SysTypeExist(SlpScaleModel.COMA_300CT);
		}

		/// <summary>
		/// True when the site has scales of the model and they are of the WM-4000 family.
		/// </summary>
		public static bool IsWm4000(SlpScaleModel nModel)
		{
			SlpSetup setup = SlpApp.theApp.theSetup;
			if (setup == null || setup.m_ScaleSettings == null || !setup.m_ScaleSettings.SysTypeExist(nModel))
			{
				return false;
			}
			return setup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_WM4000)
				|| setup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SLP_MODEL_WM4000KR)
				|| setup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE_MODEL_WM4000);
		}

		/// <summary>True for the network (NET series) scale models</summary>
		public static bool IsNet4Scale(SlpScaleModel nModel)
		{
			return nModel == SlpScaleModel.NET1000 || nModel == SlpScaleModel.NET5000
				|| nModel == SlpScaleModel.NET9000 || nModel == SlpScaleModel.NET10000
				|| nModel == SlpScaleModel.NET777 || nModel == SlpScaleModel.NetNTEP;
		}

		/// <summary>
		/// True when the message screens show their search bar: the site's scales can show
		/// coloured text, which marks the hits.
		/// </summary>
		public static bool IsCheckDescTextCtrlBarStatus()
		{
			SlpSetup setup = SlpApp.theApp.theSetup;
			return setup != null && setup.m_ScaleSettings != null
				&& (setup.m_ScaleSettings.SysTypeExist(SlpScaleModel.Ac4000)
					|| setup.m_ScaleSettings.SysTypeExist(SlpScaleModel.AC_4000_BROAD));
		}

		/// <summary>True when the code runs inside a form designer, not in the program</summary>
		public static bool IsInDesignMode()
		{
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
			{
				return true;
			}
			try
			{
				return Process.GetCurrentProcess().ProcessName.Equals("devenv", StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}
		#endregion

		#region Field values
		/// <summary>True when the bit (0 = lowest) is set</summary>
		public static bool CheckBit(long nFlags, int nBit)
		{
			if (nBit < 0 || nBit > 63)
			{
				return false;
			}
			return ((nFlags >> nBit) & 1L) != 0;
		}

		/// <summary>True for an item the host system keeps (its control flag has the host bit)</summary>
		public static bool IsHostPlu(long nControlFlag)
		{
			return CheckBit(nControlFlag, PLU_CTRL_HOST_BIT);
		}

		/// <summary>True for the weighed product type</summary>
		public static bool IsWeighedProd(long nProdType)
		{
			return nProdType == PROD_TYPE_WEIGHED;
		}

		/// <summary>True for the percent markdown type</summary>
		public static bool IsPercentMarkdown(long nMarkdownType)
		{
			return nMarkdownType == MARKDOWN_PERCENT;
		}

		/// <summary>True for the markdown per weight unit</summary>
		public static bool IsWeighedMarkdown(long nMarkdownType)
		{
			return nMarkdownType == MARKDOWN_WEIGHED;
		}

		/// <summary>True when the item deduction mode sets the expiry as a time of day</summary>
		public static bool IsDesignateExpTime(long nDeductionMode)
		{
			return nDeductionMode == DEDUCTION_MODE_DESIGNATE_TIME;
		}

		/// <summary>True when the value lies in the range (both ends included)</summary>
		public static bool LimitCheck(long nValue, long nMin, long nMax)
		{
			return nValue >= nMin && nValue <= nMax;
		}

		/// <summary>
		/// Appends the modulus-10 check digit (weights 3 and 1 from the right, as in EAN codes)
		/// to a number: "123456789012" gives "1234567890128".
		/// </summary>
		public static string SetModulus10Weight3(string sDigits)
		{
			if (string.IsNullOrEmpty(sDigits))
			{
				return sDigits;
			}
			int nSum = 0;
			bool bWeight3 = true;
			for (int i = sDigits.Length - 1; i >= 0; i--)
			{
				char c = sDigits[i];
				if (c < '0' || c > '9')
				{
					continue;
				}
				nSum += (c - '0') * (bWeight3 ? 3 : 1);
				bWeight3 = !bWeight3;
			}
			int nCheck = (10 - (nSum % 10)) % 10;
			return sDigits + nCheck.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A price as shown in lists: with the price field's decimals, followed by the sales mode's
		/// name in brackets when the setup gives one ("12.34 (Weight)").
		/// </summary>
		public static string GetFormattedPrice(int nPrice, int nSalesMode)
		{
			SlpSetup setup = SlpApp.theApp.theSetup;
			int nDecPtDigits = 0;
			string sSalesMode = string.Empty;
			if (setup != null && setup.m_aPluFields != null)
			{
				SlpField fieldPrice = setup.m_aPluFields.GetSlpField((int)SlpPluField.PRICE);
				if (fieldPrice != null)
				{
					nDecPtDigits = fieldPrice.m_nDecPtDigits;
				}
				SlpField fieldSalesMode = setup.m_aPluFields.GetSlpField((int)SlpPluField.UNIT_TYPE);
				if (fieldSalesMode != null && fieldSalesMode.HasValueList)
				{
					sSalesMode = fieldSalesMode.GetValueString(nSalesMode);
				}
			}
			string sPrice = SlpConvert.Int2String(nPrice, nDecPtDigits);
			return string.IsNullOrEmpty(sSalesMode) ? sPrice : sPrice + " (" + sSalesMode + ")";
		}

		/// <summary>"Yes" or "No" (translated)</summary>
		public static string GetYesNoString(bool bValue)
		{
			return ResourceManage.GetString(bValue ? "Yes" : "No");
		}

		/// <summary>
		/// The import file's text format, told from its column title line: XML when it starts
		/// with '&lt;', delimited text when it has tabs or commas, else unknown.
		/// </summary>
		public static TextFormat GetTextDelim(string sTitleLine)
		{
			if (string.IsNullOrEmpty(sTitleLine))
			{
				return TextFormat.SLP_TextFormatUNKNOWN;
			}
			string sLine = sTitleLine.TrimStart('\uFEFF', ' ', '\t');
			if (sLine.StartsWith("<", StringComparison.Ordinal))
			{
				return TextFormat.XML;
			}
			if (sTitleLine.IndexOf('\t') >= 0 || sTitleLine.IndexOf(',') >= 0)
			{
				return TextFormat.Standard;
			}
			return TextFormat.SLP_TextFormatUNKNOWN;
		}
		#endregion

		#region Names
		/// <summary>Display name of a data table ("" for tables without one)</summary>
		public static string GetSlpDataTableName(SlpDataTableId nTableId)
		{
			return GetEnumName("DataTable", nTableId, true);
		}

		/// <summary>Display name of a production table</summary>
		public static string GetSlpProdTableName(SlpProdTableId nTableId)
		{
			return GetEnumName("ProdTable", nTableId, false);
		}

		/// <summary>Display name of a setup object type</summary>
		public static string GetSlpSetupTypeName(SlpSetupType nType)
		{
			return GetEnumName("SetupType", nType, false);
		}

		/// <summary>Display name of a general setting</summary>
		public static string GetSlpSettingName(SlpSettingId nSettingId)
		{
			return GetEnumName("Setting", nSettingId, false);
		}

		/// <summary>Display name of a country version</summary>
		public static string GetCountryName(SlpCountryVersion nCountry)
		{
			return GetEnumName("Country", nCountry, false);
		}

		/// <summary>Display name of a currency conversion model</summary>
		public static string GetCurrencyModelName(CurrencyModelId nModel)
		{
			return GetEnumName("CurrencyModel", nModel, false);
		}

		/// <summary>Display name of a transaction file name format</summary>
		public static string GetTranFileFormatName(SlpTranFileNameFormat nFormat)
		{
			return GetEnumName("TranFileFormat", nFormat, false);
		}

		/// <summary>
		/// Display name of a scale model, keyed "ScaleModel" and the model's number ("Scale" and a
		/// number names the UNI-10 key categories of EditNet4Preset)
		/// </summary>
		public static string GetScaleModelName(SlpScaleModel nModel)
		{
			return GetEnumName("ScaleModel", nModel, false);
		}

		/// <summary>
		/// Display name of a scale's model with its kind: UNI-3 and self-service scales are named
		/// so.
		/// </summary>
		public static string GetScaleModelName2(SlpScaleDef scale)
		{
			if (scale == null)
			{
				return string.Empty;
			}
			string sName = GetScaleModelName((SlpScaleModel)scale.m_nModel);
			if (scale.m_bUNI_3)
			{
				sName += " " + ResourceManage.GetString("UNI3");
			}
			if (scale.m_bSelfService)
			{
				sName += " (" + ResourceManage.GetString("Self-Service") + ")";
			}
			return sName;
		}

		/// <summary>Text of a scale operation's state</summary>
		public static string GetScaleStatus(SlpScaleCmdStatus nStatus)
		{
			return GetEnumName("ScaleCmdStatus", nStatus, false);
		}

		/// <summary>Text of an error code</summary>
		public static string GetErrorMessage(SlpErrCode nErr)
		{
			return GetEnumName("ErrCode", nErr, false);
		}

		/// <summary>Text of a scale's communication error</summary>
		public static string GetScaleCommsErrorString(long nErrorId)
		{
			return GetNumberedText("ScaleCommsError", "Communication error {0}", nErrorId);
		}

		/// <summary>Text of an error a scale reported</summary>
		public static string GetScaleErrorString(long nErrorId)
		{
			return GetNumberedText("ScaleError", "Scale error {0}", nErrorId);
		}

		/// <summary>
		/// The line start and font code a new item text begins with: the first PLU line's default
		/// font.
		/// </summary>
		public static string GetDefaultPluFont()
		{
			int nFont = SlpDescTextUtils.GetDefaultFont(SlpDescTextUtils.GetDefaultLineFonts(SlpDataTableId.PLU), 0, 0);
			return SlpDescTextUtils.GetScaleFontString(nFont);
		}
		#endregion

		#region Search marks in descriptions
		/// <summary>
		/// Marks every hit of the search word in a description (ignoring case; control codes are
		/// not searched). Earlier marks are removed first.
		/// </summary>
		public static string DoSearch(string sDescText, string sSearchWord)
		{
			string sText = removeSearchWordTag(sDescText);
			if (string.IsNullOrEmpty(sText) || string.IsNullOrEmpty(sSearchWord))
			{
				return sText;
			}
			char[] aChars = sText.ToCharArray();
			StringBuilder sb = new StringBuilder();
			int nIdx = 0;
			while (nIdx < aChars.Length)
			{
				if (SlpDescTextUtils.IsControlChar(aChars, nIdx))
				{
					sb.Append(aChars, nIdx, 4);
					nIdx += 4;
					continue;
				}
				if (nIdx + sSearchWord.Length <= aChars.Length
					&& string.Compare(sText, nIdx, sSearchWord, 0, sSearchWord.Length, StringComparison.CurrentCultureIgnoreCase) == 0
					&& !ContainsControlChar(aChars, nIdx, sSearchWord.Length))
				{
					sb.Append(SEARCH_TAG_START);
					sb.Append(aChars, nIdx, sSearchWord.Length);
					sb.Append(SEARCH_TAG_END);
					nIdx += sSearchWord.Length;
					continue;
				}
				sb.Append(aChars[nIdx]);
				nIdx++;
			}
			return sb.ToString();
		}

		/// <summary>Removes the marks DoSearch put in a description.</summary>
		public static string removeSearchWordTag(string sDescText)
		{
			if (string.IsNullOrEmpty(sDescText))
			{
				return sDescText;
			}
			return sDescText.Replace(SEARCH_TAG_START, string.Empty).Replace(SEARCH_TAG_END, string.Empty);
		}
		#endregion

		#region Fonts and keys
		/// <summary>
		/// A plain report font of the given size in points, of a family that shows the site's
		/// characters.
		/// </summary>
		public static Font GetReportFont(float fSize)
		{
			return GetReportFont(fSize, FontStyle.Regular, GraphicsUnit.Point);
		}

		/// <summary>
		/// A report font of the given size and style, of a family that shows the site's
		/// characters.
		/// </summary>
		public static Font GetReportFont(float fSize, FontStyle style, GraphicsUnit unit)
		{
			return new Font(GetSiteFontFamily("Arial"), fSize, style, unit);
		}

		/// <summary>
		/// Gives a control a font of a family that shows the site's characters (for Asian
		/// country versions), keeping its size and style.
		/// </summary>
		/// <returns>True when the control's font now shows the site's double-byte characters
		/// (Big5 and the other Asian code pages)</returns>
		public static bool ModifyFonts(Control control)
		{
			if (control == null)
			{
				return false;
			}
			Font font = control.Font;
			ModifyFonts(ref font);
			if (!ReferenceEquals(font, control.Font))
			{
				control.Font = font;
			}
			return IsDoubleByteSite();
		}

		/// <summary>
		/// Replaces a font by one of a family that shows the site's characters, same size and
		/// style; the font stays when the site needs no other family.
		/// </summary>
		public static void ModifyFonts(ref Font font)
		{
			if (font == null)
			{
				return;
			}
			string sFamily = GetSiteFontFamily(null);
			if (sFamily == null || font.FontFamily.Name.Equals(sFamily, StringComparison.OrdinalIgnoreCase))
			{
				return;
			}
			font = new Font(sFamily, font.Size, font.Style, font.Unit, font.GdiCharSet);
		}

		/// <summary>
		/// Key filter for name boxes: characters the site's scales cannot show (not in their
		/// encoding) are not taken.
		/// </summary>
		public static void OnKeypress(object sender, KeyPressEventArgs e)
		{
			if (e == null || char.IsControl(e.KeyChar))
			{
				return;
			}
			Encoding encoding = GetSiteEncoding();
			if (encoding != null && !SlpDescTextUtils.CanEncode(encoding, e.KeyChar.ToString()))
			{
				e.Handled = true;
			}
		}
		#endregion

		#region Images
		/// <summary>
		/// A bitmap of the given size holding the image scaled to fit with its proportions kept,
		/// centred on a transparent background.
		/// </summary>
		public static Bitmap ChangeImageSizeAspectRatio(Image image, int nWidth, int nHeight)
		{
			Bitmap bitmap = new Bitmap(Math.Max(nWidth, 1), Math.Max(nHeight, 1));
			if (image == null)
			{
				return bitmap;
			}
			float fScale = Math.Min((float)bitmap.Width / image.Width, (float)bitmap.Height / image.Height);
			float fWidth = image.Width * fScale;
			float fHeight = image.Height * fScale;
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.Transparent);
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.DrawImage(image, (bitmap.Width - fWidth) / 2f, (bitmap.Height - fHeight) / 2f, fWidth, fHeight);
			}
			return bitmap;
		}

		/// <summary>An image from its file bytes, or null when they hold none.</summary>
		public static Image GetImageFromBytes(byte[] aBytes)
		{
			if (aBytes == null || aBytes.Length == 0)
			{
				return null;
			}
			try
			{
				using (MemoryStream stream = new MemoryStream(aBytes))
				using (Image image = Image.FromStream(stream))
				{
					// A copy, so the image does not hold on to the stream.
					return new Bitmap(image);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// The format of image file bytes, told from their first bytes (BMP, JPEG, PNG, GIF);
		/// an empty format for anything else.
		/// </summary>
		public static ImageFormat GetImageFormatFromBytes(byte[] aBytes)
		{
			if (aBytes != null)
			{
				if (aBytes.Length >= 2 && aBytes[0] == 'B' && aBytes[1] == 'M')
				{
					return ImageFormat.Bmp;
				}
				if (aBytes.Length >= 3 && aBytes[0] == 0xFF && aBytes[1] == 0xD8 && aBytes[2] == 0xFF)
				{
					return ImageFormat.Jpeg;
				}
				if (aBytes.Length >= 8 && aBytes[0] == 0x89 && aBytes[1] == 'P' && aBytes[2] == 'N' && aBytes[3] == 'G')
				{
					return ImageFormat.Png;
				}
				if (aBytes.Length >= 3 && aBytes[0] == 'G' && aBytes[1] == 'I' && aBytes[2] == 'F')
				{
					return ImageFormat.Gif;
				}
			}
			return new ImageFormat(Guid.Empty);
		}

		/// <summary>The bytes of a file; none when it cannot be read.</summary>
		public static byte[] GetByteFromFile(string sFileName)
		{
			try
			{
				return File.ReadAllBytes(sFileName);
			}
			catch (Exception)
			{
				return new byte[0];
			}
		}

		/// <summary>The thumbnail (PNG bytes) a NET series scale's image list shows for an image file.</summary>
		public static byte[] CreateThumbnailDataNet4(string sFileName)
		{
			return CreateThumbnail(sFileName, THUMBNAIL_NET4);
		}

		/// <summary>The thumbnail (PNG bytes) a UNI-10 scale's image list shows for an image file.</summary>
		public static byte[] CreateThumbnailDataUni10(string sFileName)
		{
			return CreateThumbnail(sFileName, THUMBNAIL_UNI10);
		}

		/// <summary>The thumbnail (PNG bytes) a UNI-8 scale's image list shows for an image file.</summary>
		public static byte[] CreateThumbnailDataUni8(string sFileName)
		{
			return CreateThumbnail(sFileName, THUMBNAIL_UNI8);
		}
		#endregion

		#region Files and services
		/// <summary>Deletes a folder and everything in it; nothing happens when it is not there.</summary>
		public static void DeleteDirectory(string sPath)
		{
			try
			{
				if (!string.IsNullOrEmpty(sPath) && Directory.Exists(sPath))
				{
					foreach (string sFile in Directory.GetFiles(sPath, "*", SearchOption.AllDirectories))
					{
						File.SetAttributes(sFile, FileAttributes.Normal);
					}
					Directory.Delete(sPath, true);
				}
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		/// <summary>Deletes a file (also a read-only one); nothing happens when it is not there.</summary>
		public static void DeleteFile(string sFileName)
		{
			try
			{
				if (!string.IsNullOrEmpty(sFileName) && File.Exists(sFileName))
				{
					File.SetAttributes(sFileName, FileAttributes.Normal);
					File.Delete(sFileName);
				}
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		/// <summary>
		/// Restarts the indicator communication service (DalleZo) so that it reads the changed
		/// setup; nothing happens where it is not installed.
		/// </summary>
		public static void RestartDalleZo()
		{
			try
			{
				using (ServiceController service = new ServiceController(DALLEZO_SERVICE))
				{
					if (service.Status != ServiceControllerStatus.Stopped)
					{
						service.Stop();
						service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
					}
					service.Start();
				}
			}
			catch (Exception ex)
			{
				LogException(ex);
			}
		}

		/// <summary>
		/// Connects to the network folders of the log and the backup with the accounts the
		/// general setup gives for them, so the server's files can be written there.
		/// </summary>
		public static void LogAndBackupDirAuthentication()
		{
			SlpGeneralSetup general = GeneralSettings;
			if (general == null)
			{
				return;
			}
			ConnectNetworkFolder(general.m_sLogDir, general.m_sNetworkUserId_Log, general.m_sNetworkPassword_Log);
			ConnectNetworkFolder(general.m_sBackupDir, general.m_sNetworkUserId_Backup, general.m_sNetworkPassword_Backup);
		}
		#endregion

		#region Private helpers
		/// <summary>The general setup in use, or null.</summary>
		private static SlpGeneralSetup GeneralSettings
		{
			get
			{
				SlpSetup setup = SlpApp.theApp.theSetup;
				return (setup == null) ? null : setup.m_GeneralSettings;
			}
		}

		/// <summary>True when the site's code page keeps characters in two bytes (Asian sites).</summary>
		private static bool IsDoubleByteSite()
		{
			Encoding encoding = GetSiteEncoding();
			int nCodePage = (encoding == null) ? 0 : encoding.CodePage;
			return nCodePage == 932 || nCodePage == 936 || nCodePage == 949 || nCodePage == 950;
		}

		/// <summary>The encoding of the site's scale texts; null while no setup is loaded.</summary>
		private static Encoding GetSiteEncoding()
		{
			SlpCountryVersion nCountry;
			return TryGetCountry(out nCountry) ? SlpDescTextUtils.GetEncoding(nCountry) : null;
		}

		/// <summary>True when the setup's customer code is the code.</summary>
		private static bool IsCustomer(string sCode)
		{
			SlpGeneralSetup general = GeneralSettings;
			return general != null && general.m_sCustomerCode != null
				&& general.m_sCustomerCode.Trim().ToUpperInvariant() == sCode;
		}

		/// <summary>The setup's country version, when a setup is loaded.</summary>
		private static bool TryGetCountry(out SlpCountryVersion nCountry)
		{
			SlpGeneralSetup general = GeneralSettings;
			nCountry = (general == null) ? default(SlpCountryVersion) : general.m_nCountryVersion;
			return general != null;
		}

		private static bool IsNorthAmerica(SlpCountryVersion nCountry)
		{
			return nCountry == SlpCountryVersion.USA || nCountry == SlpCountryVersion.COUNTRYVERSION_USA
				|| nCountry == SlpCountryVersion.SLP_CV_UnitedStates || nCountry == SlpCountryVersion.SCV_US
				|| nCountry == SlpCountryVersion.Canada || nCountry == SlpCountryVersion.COUNTRYVERSION_CANADA
				|| nCountry == SlpCountryVersion.USA_CAN || nCountry == SlpCountryVersion.NORTH_AMERICA;
		}

		/// <summary>
		/// A font family that shows the site's characters: by the code page of its country
		/// version; sDefault where the site needs no special family.
		/// </summary>
		private static string GetSiteFontFamily(string sDefault)
		{
			Encoding encoding = GetSiteEncoding();
			switch (encoding == null ? 0 : encoding.CodePage)
			{
				case 932: return "MS UI Gothic";
				case 936: return "SimSun";
				case 949: return "Gulim";
				case 950: return "MingLiU";
				case 874: return "Tahoma";
				default: return sDefault;
			}
		}

		/// <summary>
		/// The display name of an id: the string table's text for prefix + number, prefix + name
		/// or the name (underscores as spaces), else the name, or the number of an undefined id.
		/// With bEmptyIfUnnamed an id the string table doesn't name gives "" (a data table id
		/// with no name is no table of its own, and the table lists leave it out).
		/// </summary>
		private static string GetEnumName(string sPrefix, Enum value, bool bEmptyIfUnnamed)
		{
			long nValue = Convert.ToInt64(value, CultureInfo.InvariantCulture);
			string sKey = sPrefix + nValue.ToString(CultureInfo.InvariantCulture);
			string sText = ResourceManage.GetString(sKey);
			if (sText != sKey)
			{
				return sText;
			}
			string sName = Enum.GetName(value.GetType(), value);
			if (sName == null)
			{
				return bEmptyIfUnnamed ? string.Empty : nValue.ToString(CultureInfo.InvariantCulture);
			}
			sKey = sPrefix + sName;
			sText = ResourceManage.GetString(sKey);
			if (sText != sKey)
			{
				return sText;
			}
			sKey = sName.Replace('_', ' ');
			sText = ResourceManage.GetString(sKey);
			return (bEmptyIfUnnamed && sText == sKey) ? string.Empty : sText;
		}

		/// <summary>
		/// The string table's text for prefix + number, else the format's text with the number.
		/// </summary>
		private static string GetNumberedText(string sKeyPrefix, string sFormat, long nNumber)
		{
			string sKey = sKeyPrefix + nNumber.ToString(CultureInfo.InvariantCulture);
			string sText = ResourceManage.GetString(sKey);
			return (sText != sKey) ? sText : string.Format(ResourceManage.GetString(sFormat), nNumber);
		}

		/// <summary>True when a control code starts within the range.</summary>
		private static bool ContainsControlChar(char[] aChars, int nStart, int nLength)
		{
			for (int i = nStart; i < nStart + nLength; i++)
			{
				if (SlpDescTextUtils.IsControlChar(aChars, i))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>A PNG thumbnail of an image file; null when the file holds no image.</summary>
		private static byte[] CreateThumbnail(string sFileName, Size size)
		{
			using (Image image = GetImageFromBytes(GetByteFromFile(sFileName)))
			{
				if (image == null)
				{
					return null;
				}
				using (Bitmap thumbnail = ChangeImageSizeAspectRatio(image, size.Width, size.Height))
				using (MemoryStream stream = new MemoryStream())
				{
					thumbnail.Save(stream, ImageFormat.Png);
					return stream.ToArray();
				}
			}
		}

		/// <summary>Writes an exception to the program's event log when there is one.</summary>
		private static void LogException(Exception ex)
		{
			if (SlpApp.theApp.m_EventLog != null)
			{
				SlpApp.theApp.m_EventLog.LogException(ex);
			}
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private class NETRESOURCE
		{
			public int dwScope = 0;
			public int dwType = 1;	// RESOURCETYPE_DISK
			public int dwDisplayType = 0;
			public int dwUsage = 0;
			public string lpLocalName = null;
			public string lpRemoteName = null;
			public string lpComment = null;
			public string lpProvider = null;
		}

		[DllImport("mpr.dll", CharSet = CharSet.Unicode)]
		private static extern int WNetAddConnection2(NETRESOURCE netResource, string sPassword, string sUserName, int nFlags);

		/// <summary>Connects to a network folder (\\server\share\...) with an account.</summary>
		private static void ConnectNetworkFolder(string sFolder, string sUserId, string sPassword)
		{
			if (string.IsNullOrEmpty(sFolder) || !sFolder.StartsWith(@"\\", StringComparison.Ordinal) || string.IsNullOrEmpty(sUserId))
			{
				return;
			}
			// The share is the first two parts of the path.
			string[] aParts = sFolder.Substring(2).Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
			if (aParts.Length < 2)
			{
				return;
			}
			NETRESOURCE resource = new NETRESOURCE();
			resource.lpRemoteName = @"\\" + aParts[0] + @"\" + aParts[1];
			try
			{
				int nResult = WNetAddConnection2(resource, sPassword, sUserId, 0);
				if (nResult != 0 && SlpApp.theApp.m_EventLog != null)
				{
					SlpApp.theApp.m_EventLog.LogError(string.Format("Connecting to {0} failed ({1}).", resource.lpRemoteName, nResult));
				}
			}
			catch (Exception ex)
			{
				// No Windows networking here (mpr.dll): the folder is used as it is.
				LogException(ex);
			}
		}
		#endregion
	}
}
