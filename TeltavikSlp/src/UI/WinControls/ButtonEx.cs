using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.UI.WinControls
{
	/// <summary>
	/// The product's push button. Its ButtonType picks the look: the style flags of the type decide
	/// the face colour, the frame, where the picture sits and how large it is drawn; the kind part of
	/// the type says what the button is for and gives its tool tip (GetToolTip) and the caption
	/// shown in place of an empty or placeholder text (GetCaption). The button paints itself, so
	/// it looks the same on every platform.
	/// </summary>
	public class ButtonEx : Button
	{
		//==========================================
		/// <summary>
		/// What a button is for and how it looks. A value is one kind (a number in the low 10 bits)
		/// combined with any of the style flags (one bit each from bit 10 upwards); the designer code
		/// ORs them together, e.g. <c>GREEN | NODEFAULT</c> or <c>SAVE | STYLE_SMALL</c>.
		/// </summary>
		[Flags]
		public enum ButtonTypes : long
		{
			/// <summary>No kind and no style: a plain button.</summary>
			None = 0,
			/// <summary>A plain button (same as None).</summary>
			Normal = None,

			// ---- Style flags (bit 10 upwards): they decide the look and combine freely ----
			/// <summary>Small style: the picture is drawn at the small (16x16) size.</summary>
			STYLE_SMALL = 1L << 10,
			/// <summary>The picture is drawn at the small (16x16) size.</summary>
			ImageSizeSmall = 1L << 11,
			/// <summary>Never shows the default-button frame, even as a form's AcceptButton.</summary>
			NODEFAULT = 1L << 12,
			/// <summary>The face is drawn lighter, tinted with the keynote colour.</summary>
			HighLight = 1L << 13,
			/// <summary>The face is a vertical gradient, light at the top.</summary>
			BackgroundGradient = 1L << 14,
			/// <summary>Blue face with white text.</summary>
			BlueTheme = 1L << 15,
			/// <summary>Blue face with white text.</summary>
			BlueButton = 1L << 16,
			/// <summary>Green face with white text.</summary>
			GREEN = 1L << 17,
			/// <summary>Green face with white text.</summary>
			GreenButton = 1L << 18,
			/// <summary>Red face with white text.</summary>
			RED = 1L << 19,
			/// <summary>Red face with white text.</summary>
			RedButton = 1L << 20,
			/// <summary>Orange face with white text.</summary>
			ORANGE = 1L << 21,
			/// <summary>Face in the keynote colour with white text.</summary>
			Primary = 1L << 22,
			/// <summary>The face keeps BackColor even when a colour flag is set.</summary>
			BackColored = 1L << 23,
			/// <summary>The text keeps ForeColor even when a colour flag is set.</summary>
			ForeColored = 1L << 24,
			/// <summary>No face: the parent's colour shows through, only the frame is drawn.</summary>
			noBackground = 1L << 25,
			/// <summary>Rounded corners.</summary>
			Rounded = 1L << 26,
			/// <summary>Gray frame instead of the keynote colour.</summary>
			GrayBorder = 1L << 27,
			/// <summary>Square corners, even with Rounded.</summary>
			Shape_Rectangle = 1L << 28,
			/// <summary>The picture sits at the right, the text beside it.</summary>
			RightImage = 1L << 29,
			/// <summary>The picture sits at the right, the text beside it.</summary>
			SideR = 1L << 30,
			/// <summary>The picture sits at the left, the text beside it.</summary>
			LeftImage = 1L << 31,
			/// <summary>The picture sits at the left, the text beside it.</summary>
			ImageLeft = 1L << 32,
			/// <summary>The picture sits at the left, the text beside it.</summary>
			SideL = 1L << 33,
			/// <summary>Text only: the picture is not drawn.</summary>
			NoImageText = 1L << 34,
			/// <summary>The picture is drawn at its own size, not fitted to ImageSize.</summary>
			Image_Original = 1L << 35,
			/// <summary>The button takes the size GetSize gives it whenever the type is set.</summary>
			AutoSize = 1L << 36,
			/// <summary>A long button: GetSize gives at least twice the standard width.</summary>
			LongButton = 1L << 37,
			/// <summary>A large button: GetSize gives at least 48 pixels of height.</summary>
			LargeButton = 1L << 38,
			/// <summary>No picture in the centre: it sits at the left of the text.</summary>
			HideCenter = 1L << 39,

			// ---- Kinds (numbers in the low 10 bits): what the button is for; they name its tool tip ----
			Accept = 1,
			Active = 2,
			ADD = 3,
			Add = 4,
			AddNewButton = 5,
			AllDistribution = 6,
			Allergen = 7,
			AlphaNumeric = 8,
			Application1 = 9,
			Apply = 10,
			Arrow_Down_V = 11,
			Arrow_Left = 12,
			Arrow_Up_V = 13,
			ArrowButton = 14,
			ARRWLEFT = 15,
			AssignPlus = 16,
			Attach = 17,
			AutoLayout = 18,
			BACK = 19,
			Back = 20,
			BACK_RESET = 21,
			BackButton = 22,
			BackCancel = 23,
			BarButtonReport = 24,
			BelowLoginIcon = 25,
			BelowReasonIcon = 26,
			bntAdd = 27,
			bntDelete = 28,
			bntMessage = 29,
			bntPayment = 30,
			bntReceive = 31,
			bntStore = 32,
			bntTally = 33,
			Browse = 34,
			BrowseBlockText = 35,
			BT_CANCEL = 36,
			BT_CLEARALL = 37,
			BT_COPY = 38,
			BT_GOBACK = 39,
			BT_GOFORWARD = 40,
			BT_SAVE = 41,
			BtBack_Return = 42,
			BtCancel_Close = 43,
			btClose = 44,
			btGoBack = 45,
			btImport = 46,
			BtnClose = 47,
			BtnConfgCommsData = 48,
			BtnConfgDataDisDataFields = 49,
			BtnConfgDataDisMachinelaneFields = 50,
			BtnConfgGeneralFields = 51,
			BtnConfgKeyLockDisplay = 52,
			BtnConfgKeyLockFunction = 53,
			BtnConfgKeyLockStoke = 54,
			BtnConfgLoadFromFile = 55,
			BtnConfgPluFields = 56,
			BtnConfgPresetReportCum = 57,
			BtnConfgPresetReportDaily = 58,
			BtnConfgPresetReportWeekly = 59,
			BtnConfigDumpToTxt = 60,
			BtnConfigSaveToFile = 61,
			BtnSave = 62,
			Button = 63,
			Button1 = 64,
			Button3 = 65,
			Button4 = 66,
			Button5 = 67,
			Button6 = 68,
			Button7 = 69,
			Button9F = 70,
			BUTTON_APPLY = 71,
			BUTTON_APPLY_ADD = 72,
			BUTTON_CLOSE = 73,
			BUTTON_DELETE = 74,
			BUTTON_EXPORT = 75,
			BUTTON_NEXT = 76,
			BUTTON_OK = 77,
			BUTTON_OPERATE = 78,
			BUTTON_OPERATE_IMAGE = 79,
			BUTTON_PREV = 80,
			BUTTON_PRINT_LIST = 81,
			BUTTON_PRINT_SEL = 82,
			ButtonA = 83,
			ButtonA5 = 84,
			ButtonCancel = 85,
			ButtonEx_1 = 86,
			ButtonEx_16 = 87,
			ButtonEx_2 = 88,
			ButtonEx_32 = 89,
			ButtonEx_4 = 90,
			ButtonEx_64 = 91,
			ButtonSelect = 92,
			Cancel = 93,
			cancel = 94,
			CancelButton = 95,
			CancelCurrentProcess = 96,
			CancelType = 97,
			CharacterMap = 98,
			ChildTable = 99,
			Clear = 100,
			ClearAll = 101,
			ClearAllCommErrorButton = 102,
			ClearAllOperationErrorButton = 103,
			ClearData = 104,
			CLOSE = 105,
			Close = 106,
			CloseButton = 107,
			CloseDialog = 108,
			CLOSEOL = 109,
			CM_DBR = 110,
			CM_DBS = 111,
			CM_DBSCV = 112,
			CM_DPR = 113,
			CM_DSR = 114,
			Color = 115,
			CommonCopy = 116,
			CommonNavi = 117,
			Comms = 118,
			CommsDataSetup = 119,
			Configuration = 120,
			ConfirmTxtButton = 121,
			ContentEdit = 122,
			ContinueInBackground = 123,
			Copy = 124,
			CopyFrom = 125,
			CopyFromPreset = 126,
			CopyKbd = 127,
			CopyPage = 128,
			CopyPlu = 129,
			CopyText = 130,
			Create = 131,
			Custom6 = 132,
			DataDistributionData = 133,
			DataDistributionMachine = 134,
			Date = 135,
			DefaultKey = 136,
			DefKeyLayout = 137,
			Del = 138,
			DELETE = 139,
			Delete = 140,
			DeleteAll = 141,
			detaildisplay = 142,
			Details = 143,
			DetailsNG = 144,
			DisplayFont = 145,
			Down = 146,
			Download = 147,
			DrawImage = 148,
			DumpToText = 149,
			eBack = 150,
			eCampaign = 151,
			eClose = 152,
			EDIT = 153,
			Edit = 154,
			EditDelete = 155,
			EditImage = 156,
			EditSelfKeys = 157,
			ePriceChange = 158,
			Execute = 159,
			Exit = 160,
			Export = 161,
			ExportPreset = 162,
			ExportToFile = 163,
			FieldSettings = 164,
			Files = 165,
			Find = 166,
			Finish = 167,
			Folder = 168,
			Font = 169,
			Force = 170,
			fullBackground = 171,
			fullBackground2 = 172,
			fullBackground3 = 173,
			Function = 174,
			FunctionTypeA = 175,
			FunctionTypeB = 176,
			FunctionTypeB7 = 177,
			FunctionTypeC = 178,
			GoBack = 179,
			GoFolder = 180,
			GoTo = 181,
			GotoCampaign = 182,
			GotoPriceChange = 183,
			HasImage = 184,
			Help = 185,
			Home = 187,
			Icon_Close = 188,
			Icon_Next = 189,
			Icon_Prev = 190,
			Icon_Save1 = 191,
			Icons = 192,
			Image = 193,
			Image_Replaced = 194,
			Images = 195,
			IMEXT_BUTTON_BACK = 196,
			IMEXT_BUTTON_EXIT = 197,
			Import = 198,
			ImportPreset = 199,
			Info = 200,
			Ingredient = 201,
			Ingredients = 202,
			IsActuateButton = 203,
			IsGeneralButton = 204,
			IsToggleButton = 205,
			KeepButton = 206,
			KeyLockDisplay = 207,
			KeyLockFunction = 208,
			KeyLockStroke = 209,
			Layout = 210,
			LayoutDn = 211,
			Left = 212,
			leftMinWhiteExceed = 213,
			leftWithGreenBall = 214,
			leftWithRedBall = 215,
			LIST = 216,
			LoadFromFile = 217,
			Location = 218,
			Log = 219,
			Login = 220,
			Login2 = 221,
			Lower = 222,
			M_Button = 223,
			Main = 224,
			MenuAdd = 225,
			Message = 226,
			Modify = 227,
			More = 228,
			mousedownnew = 229,
			mouseleft = 230,
			MultiDisplayButton = 231,
			Name = 232,
			Navbar = 233,
			NeverReport = 234,
			NEW = 235,
			New = 236,
			NewDefault = 237,
			Next = 238,
			No = 239,
			NoControlKeys = 240,
			NoDisplay2 = 241,
			NoDisplayDel = 242,
			NoDisplayEdit = 243,
			NoDisplayOK = 244,
			NumPad100 = 245,
			NumPad102 = 246,
			Nutrition = 247,
			O_Button = 248,
			OK = 249,
			Ok = 250,
			ok = 251,
			OkButton = 252,
			OKIcon = 253,
			OpenFile = 254,
			Operator = 255,
			Option = 256,
			PageSetup = 257,
			Palette = 258,
			PartDistribution = 259,
			PGDN = 260,
			PGUP = 261,
			Picker = 262,
			Planner = 263,
			PluInfoCampaignBtn = 264,
			PluInfoPriceChangeBtn = 265,
			PluOverwrite = 266,
			Preparation = 267,
			PresetReportCumulative = 268,
			PresetReportDaily = 269,
			PresetReportWeekly = 270,
			Prev = 271,
			Preview = 272,
			Previous = 273,
			PriceChange = 274,
			Print = 275,
			PrintSet = 276,
			PrintSetting = 277,
			PrintSetup = 278,
			Problem = 279,
			Recall = 280,
			Refer = 281,
			Refresh = 282,
			Remove = 283,
			ReportButton = 284,
			ReportPreview = 285,
			Reset = 286,
			Retry = 287,
			Right = 288,
			rightWithLeftBar = 289,
			rightWithLeftBar2 = 290,
			SAVE = 291,
			Save = 292,
			SaveMemoKeysPreset = 293,
			SAVEMIDOL = 294,
			SaveNew = 295,
			SaveSend = 296,
			SaveToFile = 297,
			ScCancelButton = 298,
			Search = 299,
			Select = 300,
			SelectAll = 301,
			SelectTo = 302,
			SelfService = 303,
			SelfServicePlu = 304,
			SelfServiceSearch = 305,
			Send = 306,
			SetStringNoSettings = 307,
			Setting = 308,
			Settings = 309,
			Setup = 310,
			Shape_InReplacedImageShape = 311,
			ShortSetup = 312,
			ShowScaleStatus = 313,
			ShutTxtButton = 314,
			SmallDown = 315,
			SmallUp = 316,
			SpinDown = 317,
			SpinUp = 318,
			ST_CANCEL = 319,
			SubTotal = 320,
			Summary = 321,
			SystemCustomization = 322,
			Text = 323,
			Themes = 324,
			These = 325,
			Transfer = 326,
			True = 327,
			Two = 328,
			UnitPrice = 329,
			UnlockLock = 330,
			Up = 331,
			UserDefine = 332,
			View = 333,
		}

		/// <summary>The bits of a ButtonTypes value that hold the kind.</summary>
		private const ButtonTypes KindMask = (ButtonTypes)0x3FF;

		/// <summary>The texts the designers leave on a button in place of its type's caption.</summary>
		private static readonly string[] s_aPlaceholders = { "Apply", "zzzzzzz" };

		/// <summary>The standard button size of the screens.</summary>
		private static readonly Size StandardSize = new Size(62, 30);

		/// <summary>The size of a small picture.</summary>
		private static readonly Size SmallPictureSize = new Size(16, 16);

		/// <summary>Space between the frame and the content, and between picture and text.</summary>
		private const int Gap = 4;

		private ButtonTypes m_eButtonType = ButtonTypes.None;
		private System.Drawing.Image m_BackImage = null;
		private Size m_ImageSize = Size.Empty;
		private Color m_KeynoteColor = Color.Empty;
		private bool m_bIsHover = false;
		private bool m_bIsPressed = false;

		//==========================================
		/// <summary>
		/// Creates a plain button that paints itself.
		/// </summary>
		public ButtonEx()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		//==========================================
		/// <summary>
		/// What the button is for and how it looks (see ButtonTypes). A type with the AutoSize flag
		/// resizes the button to GetSize.
		/// </summary>
		[Category("Appearance")]
		[Description("What the button is for and how it looks")]
		public ButtonTypes ButtonType
		{
			get { return m_eButtonType; }
			set
			{
				m_eButtonType = value;
				if (Has(ButtonTypes.AutoSize))
				{
					Size = GetSize(this);
				}
				Invalidate();
			}
		}

		//==========================================
		/// <summary>
		/// The button's text; an empty text or a placeholder the designer left (s_aPlaceholders)
		/// shows the caption of the button's type instead (GetCaption), when the type has one.
		/// </summary>
		public override string Text
		{
			get
			{
				string sText = base.Text;
				string sCaption = string.IsNullOrEmpty(sText) || Array.IndexOf(s_aPlaceholders, sText) >= 0 ? GetCaption(m_eButtonType) : string.Empty;
				return sCaption.Length > 0 ? sCaption : sText;
			}
			set { base.Text = value; }
		}

		//==========================================
		/// <summary>
		/// A picture stretched over the whole face, under the picture and the text; null for none.
		/// </summary>
		[Category("Appearance")]
		[Description("A picture stretched over the whole face")]
		public System.Drawing.Image BackImage
		{
			get { return m_BackImage; }
			set
			{
				m_BackImage = value;
				Invalidate();
			}
		}

		//==========================================
		/// <summary>
		/// The box the picture (Image) is fitted into, keeping its proportions and never enlarged;
		/// an empty size fits it into the button.
		/// </summary>
		[Category("Appearance")]
		[Description("The box the picture is fitted into")]
		public Size ImageSize
		{
			get { return m_ImageSize; }
			set
			{
				m_ImageSize = value;
				Invalidate();
			}
		}

		//==========================================
		/// <summary>
		/// The accent colour: the frame is drawn in it, a Primary face is filled with it and a
		/// HighLight face is tinted with it. Color.Empty uses the system's dark control colour.
		/// </summary>
		[Category("Appearance")]
		[Description("The accent colour of the frame")]
		public Color KeynoteColor
		{
			get { return m_KeynoteColor; }
			set
			{
				m_KeynoteColor = value;
				Invalidate();
			}
		}

		//==========================================
		/// <summary>
		/// The size the button needs for its text and picture under its type: at least the standard
		/// 62x30 (48x23 in the small style, twice as wide for a LongButton, 48 high for a LargeButton).
		/// </summary>
		/// <param name="button">The button to measure</param>
		/// <returns>The size to give the button</returns>
		public static Size GetSize(ButtonEx button)
		{
			bool bIsSmall = button.Has(ButtonTypes.STYLE_SMALL);
			Size sizeMin = bIsSmall ? new Size(48, 23) : StandardSize;
			if (button.Has(ButtonTypes.LongButton))
			{
				sizeMin.Width = StandardSize.Width * 2;
			}
			if (button.Has(ButtonTypes.LargeButton))
			{
				sizeMin.Height = 48;
			}

			Size sizeText = string.IsNullOrEmpty(button.Text) ? Size.Empty
				: TextRenderer.MeasureText(button.Text, button.Font);
			Size sizePicture = button.GetPictureSize(new Size(int.MaxValue, int.MaxValue));
			int nWidth = sizeText.Width + 4 * Gap;
			if (sizePicture.Width > 0)
			{
				nWidth += sizePicture.Width + Gap;
			}
			int nHeight = Math.Max(sizeText.Height, sizePicture.Height) + 2 * Gap + 2;
			return new Size(Math.Max(sizeMin.Width, nWidth), Math.Max(sizeMin.Height, nHeight));
		}

		//==========================================
		/// <summary>
		/// The tool tip of a button type: the name of its kind in words, e.g. "Continue in background"
		/// for ContinueInBackground or "Close" for BtnClose; empty when the type has no known kind.
		/// </summary>
		/// <param name="eType">The button type</param>
		/// <returns>The tool tip text</returns>
		public static string GetToolTip(ButtonTypes eType)
		{
			ButtonTypes eKind = eType & KindMask;
			if (eKind == ButtonTypes.None)
			{
				return string.Empty;
			}
			string sName = Enum.GetName(typeof(ButtonTypes), eKind);
			return sName == null ? string.Empty : NameToWords(sName);
		}

		//==========================================
		/// <summary>
		/// The caption of a button type, translated through the string table: the text it holds
		/// for "ButtonType" and the kind's name, else the kind's words (GetToolTip); empty when
		/// the type has no known kind.
		/// </summary>
		/// <param name="eType">The button type</param>
		/// <returns>The caption</returns>
		public static string GetCaption(ButtonTypes eType)
		{
			string sWords = GetToolTip(eType);
			if (sWords.Length == 0)
			{
				return sWords;
			}
			string sKey = "ButtonType" + Enum.GetName(typeof(ButtonTypes), eType & KindMask);
			string sCaption = ResourceManage.GetString(sKey);
			return sCaption != sKey ? sCaption : ResourceManage.GetString(sWords);
		}

		//==========================================
		/// <summary>
		/// Turns a kind's name into words: the prefixes and suffixes that only say "button" are
		/// dropped, the rest is split at underscores and at the change to a capital letter.
		/// </summary>
		private static string NameToWords(string sName)
		{
			string[] aPrefixes = { "IMEXT_BUTTON_", "BUTTON_", "BT_", "ST_", "Icon_", "Button", "Btn", "Bt", "bnt", "bt", "e" };
			foreach (string sPrefix in aPrefixes)
			{
				// a prefix counts only when a capital letter follows it (eClose, BtnSave, not Exit or Button)
				if (sName.Length > sPrefix.Length && sName.StartsWith(sPrefix, StringComparison.Ordinal) &&
					(sPrefix.EndsWith("_") || char.IsUpper(sName[sPrefix.Length])))
				{
					sName = sName.Substring(sPrefix.Length);
					break;
				}
			}
			string[] aSuffixes = { "_Button", "Button", "Btn" };
			foreach (string sSuffix in aSuffixes)
			{
				if (sName.Length > sSuffix.Length && sName.EndsWith(sSuffix, StringComparison.Ordinal))
				{
					sName = sName.Substring(0, sName.Length - sSuffix.Length);
					break;
				}
			}

			StringBuilder sb = new StringBuilder();
			foreach (string sPart in sName.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries))
			{
				bool bIsAllCaps = sPart.ToUpperInvariant() == sPart;
				for (int i = 0; i < sPart.Length; i++)
				{
					char c = sPart[i];
					bool bNewWord = i == 0 || (!bIsAllCaps && char.IsUpper(c) && !char.IsUpper(sPart[i - 1]));
					if (bNewWord && sb.Length > 0)
					{
						sb.Append(' ');
					}
					sb.Append(sb.Length == 0 ? char.ToUpperInvariant(c) : char.ToLowerInvariant(c));
				}
			}
			return sb.ToString();
		}

		//==========================================
		/// <summary>
		/// On a modal FormEx, a button with a DialogResult runs its Click handlers before the form
		/// takes that result (FormEx.RunClick), as on Windows.
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			FormEx form = FindForm() as FormEx;
			DialogResult eResult = DialogResult;
			if (eResult == DialogResult.None || form == null || !form.Modal)
			{
				base.OnClick(e);
				return;
			}
			// without its result, the button's own OnClick leaves the form's result alone
			DialogResult = DialogResult.None;
			try
			{
				form.RunClick(eResult, delegate { base.OnClick(e); });
			}
			finally
			{
				DialogResult = eResult;
			}
		}

		//==========================================
		/// <summary>
		/// A NODEFAULT button never takes the default-button look.
		/// </summary>
		public override void NotifyDefault(bool value)
		{
			base.NotifyDefault(value && !Has(ButtonTypes.NODEFAULT));
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			m_bIsHover = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			m_bIsHover = false;
			m_bIsPressed = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left)
			{
				m_bIsPressed = true;
				Invalidate();
			}
			base.OnMouseDown(mevent);
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			m_bIsPressed = false;
			Invalidate();
			base.OnMouseUp(mevent);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			m_bIsHover = false;
			m_bIsPressed = false;
			Invalidate();
			base.OnEnabledChanged(e);
		}

		//==========================================
		/// <summary>
		/// Paints the face, the back picture, the picture, the text and the frame as the type says.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pevent)
		{
			Graphics g = pevent.Graphics;
			Rectangle rect = new Rectangle(0, 0, Width - 1, Height - 1);
			if (rect.Width <= 0 || rect.Height <= 0)
			{
				return;
			}

			Color colorParent = Parent != null ? Parent.BackColor : SystemColors.Control;
			using (SolidBrush brushParent = new SolidBrush(colorParent))
			{
				g.FillRectangle(brushParent, ClientRectangle);
			}

			SmoothingMode eOldMode = g.SmoothingMode;
			bool bIsRounded = Has(ButtonTypes.Rounded) && !Has(ButtonTypes.Shape_Rectangle);
			using (GraphicsPath path = bIsRounded ? ControlDrawing.RoundedRect(rect, 5) : RectPath(rect))
			{
				if (bIsRounded)
				{
					g.SmoothingMode = SmoothingMode.AntiAlias;
				}

				// face
				if (!Has(ButtonTypes.noBackground))
				{
					Color colorFace = GetFaceColor();
					if (Has(ButtonTypes.BackgroundGradient))
					{
						using (LinearGradientBrush brush = new LinearGradientBrush(rect,
							ControlDrawing.Blend(colorFace, Color.White, 0.6f), colorFace, LinearGradientMode.Vertical))
						{
							g.FillPath(brush, path);
						}
					}
					else
					{
						using (SolidBrush brush = new SolidBrush(colorFace))
						{
							g.FillPath(brush, path);
						}
					}
				}
				if (m_BackImage != null)
				{
					Region oldClip = g.Clip;
					g.SetClip(path, CombineMode.Intersect);
					g.DrawImage(m_BackImage, rect);
					g.Clip = oldClip;
				}

				// picture and text
				Rectangle rectContent = Rectangle.Inflate(ClientRectangle, -Gap, -Gap / 2);
				if (m_bIsPressed)
				{
					rectContent.Offset(1, 1);
				}
				Size sizePicture = GetPictureSize(rectContent.Size);
				Rectangle rectText = rectContent;
				if (sizePicture.Width > 0 && sizePicture.Height > 0)
				{
					Rectangle rectPicture;
					if (IsPictureLeft())
					{
						rectPicture = new Rectangle(rectContent.Left, rectContent.Top + (rectContent.Height - sizePicture.Height) / 2,
							sizePicture.Width, sizePicture.Height);
						rectText = Rectangle.FromLTRB(rectPicture.Right + Gap, rectContent.Top, rectContent.Right, rectContent.Bottom);
					}
					else if (IsPictureRight())
					{
						rectPicture = new Rectangle(rectContent.Right - sizePicture.Width, rectContent.Top + (rectContent.Height - sizePicture.Height) / 2,
							sizePicture.Width, sizePicture.Height);
						rectText = Rectangle.FromLTRB(rectContent.Left, rectContent.Top, rectPicture.Left - Gap, rectContent.Bottom);
					}
					else
					{
						rectPicture = ControlDrawing.Align(rectContent, sizePicture, ImageAlign);
					}
					if (Enabled)
					{
						g.DrawImage(Image, rectPicture);
					}
					else
					{
						using (Bitmap bitmap = new Bitmap(Image, sizePicture))
						{
							ControlPaint.DrawImageDisabled(g, bitmap, rectPicture.X, rectPicture.Y, GetFaceColor());
						}
					}
				}
				if (!string.IsNullOrEmpty(Text) && rectText.Width > 0)
				{
					TextFormatFlags eFlags = ControlDrawing.TextFlags(TextAlign) | TextFormatFlags.WordBreak;
					if (!ShowKeyboardCues)
					{
						eFlags |= TextFormatFlags.HidePrefix;
					}
					TextRenderer.DrawText(g, Text, Font, rectText, Enabled ? GetTextColor() : SystemColors.GrayText, eFlags);
				}

				// frame: the keynote colour, twice as thick for the default button
				int nFrame = IsDefault ? 2 : 1;
				using (Pen pen = new Pen(GetFrameColor(), nFrame))
				{
					pen.Alignment = PenAlignment.Inset;
					g.DrawPath(pen, path);
				}
			}
			g.SmoothingMode = eOldMode;

			if (Focused && ShowFocusCues)
			{
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(ClientRectangle, -3, -3));
			}
		}

		//==========================================
		/// <summary>Says whether the button's type holds a style flag.</summary>
		private bool Has(ButtonTypes eFlag)
		{
			return (m_eButtonType & eFlag) == eFlag;
		}

		private bool IsPictureLeft()
		{
			return Has(ButtonTypes.LeftImage) || Has(ButtonTypes.ImageLeft) || Has(ButtonTypes.SideL) || Has(ButtonTypes.HideCenter);
		}

		private bool IsPictureRight()
		{
			return Has(ButtonTypes.RightImage) || Has(ButtonTypes.SideR);
		}

		//==========================================
		/// <summary>
		/// The size the picture is drawn at inside the given room: none for NoImageText, its own size
		/// for Image_Original, else fitted (never enlarged) into the small size, ImageSize or the room.
		/// </summary>
		private Size GetPictureSize(Size sizeRoom)
		{
			System.Drawing.Image image = Image;
			if (image == null || Has(ButtonTypes.NoImageText))
			{
				return Size.Empty;
			}
			if (Has(ButtonTypes.Image_Original))
			{
				return image.Size;
			}
			Size sizeBox = sizeRoom;
			if (Has(ButtonTypes.STYLE_SMALL) || Has(ButtonTypes.ImageSizeSmall))
			{
				sizeBox = SmallPictureSize;
			}
			else if (m_ImageSize.Width > 0 && m_ImageSize.Height > 0)
			{
				sizeBox = m_ImageSize;
			}
			sizeBox = new Size(Math.Min(sizeBox.Width, sizeRoom.Width), Math.Min(sizeBox.Height, sizeRoom.Height));
			if (sizeBox.Width <= 0 || sizeBox.Height <= 0 || image.Width <= 0 || image.Height <= 0)
			{
				return Size.Empty;
			}
			double dScale = Math.Min(1.0, Math.Min((double)sizeBox.Width / image.Width, (double)sizeBox.Height / image.Height));
			return new Size(Math.Max(1, (int)(image.Width * dScale)), Math.Max(1, (int)(image.Height * dScale)));
		}

		//==========================================
		/// <summary>
		/// The face colour: BackColor, or the colour the type's colour flag names (BackColored keeps
		/// BackColor); HighLight lightens it towards the keynote colour, hovering lightens and
		/// pressing darkens it, a disabled button is grayed.
		/// </summary>
		private Color GetFaceColor()
		{
			Color color;
			if (Has(ButtonTypes.BackColored) || !TryGetTypeColor(out color))
			{
				color = BackColor;
			}
			if (color.A < 255)
			{
				color = Color.FromArgb(255, color);
			}
			if (Has(ButtonTypes.HighLight))
			{
				color = ControlDrawing.Blend(ControlDrawing.Blend(color, KeynoteOrDefault(), 0.15f), Color.White, 0.35f);
			}
			if (!Enabled)
			{
				return ControlDrawing.Blend(color, SystemColors.Control, 0.6f);
			}
			if (m_bIsPressed)
			{
				return ControlDrawing.Blend(color, Color.Black, 0.15f);
			}
			if (m_bIsHover)
			{
				return ControlDrawing.Blend(color, Color.White, 0.15f);
			}
			return color;
		}

		/// <summary>The colour the type's colour flag names; false when it names none.</summary>
		private bool TryGetTypeColor(out Color color)
		{
			if (Has(ButtonTypes.GREEN) || Has(ButtonTypes.GreenButton))
			{
				color = Color.FromArgb(56, 142, 60);
			}
			else if (Has(ButtonTypes.RED) || Has(ButtonTypes.RedButton))
			{
				color = Color.FromArgb(198, 40, 40);
			}
			else if (Has(ButtonTypes.ORANGE))
			{
				color = Color.FromArgb(239, 124, 0);
			}
			else if (Has(ButtonTypes.BlueTheme) || Has(ButtonTypes.BlueButton))
			{
				color = Color.FromArgb(30, 90, 180);
			}
			else if (Has(ButtonTypes.Primary))
			{
				color = KeynoteOrDefault();
			}
			else
			{
				color = Color.Empty;
				return false;
			}
			return true;
		}

		/// <summary>The text colour: white on a coloured face unless ForeColored, else ForeColor.</summary>
		private Color GetTextColor()
		{
			if (Has(ButtonTypes.ForeColored) || Has(ButtonTypes.BackColored) || Has(ButtonTypes.noBackground))
			{
				return ForeColor;
			}
			Color colorType;
			return TryGetTypeColor(out colorType) && !Has(ButtonTypes.HighLight) ? Color.White : ForeColor;
		}

		/// <summary>The frame colour: gray for GrayBorder, else the keynote colour.</summary>
		private Color GetFrameColor()
		{
			if (!Enabled || Has(ButtonTypes.GrayBorder))
			{
				return Color.Gray;
			}
			return m_KeynoteColor.IsEmpty ? SystemColors.ControlDark : m_KeynoteColor;
		}

		private Color KeynoteOrDefault()
		{
			return m_KeynoteColor.IsEmpty ? SystemColors.Highlight : m_KeynoteColor;
		}

		private static GraphicsPath RectPath(Rectangle rect)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(rect);
			return path;
		}
	}
}
