/*
 * Edits one key of the UNI7_PRESET or UNI7_SELF_PRESET table inside a dialog. It loads the key's
 * stored fields from a DataRow into combos and text boxes and writes them back when the user
 * saves. The caller fills the public fields (client, key table, row, settings, keyboard type,
 * table id and size permissions) before showing the form. The Load handler reads the row through
 * the Get*KeyNumericValue helpers, fills each combo in a fixed order, and then snapshots the
 * control state. Selection events cascade: key type and number changes refresh the description
 * label, while size, image and font changes recompute the chars-per-line and line limits shown in
 * two labels. Saving checks or trims the text against those limits and then writes every field,
 * using the default columns when m_bIsDefaultKey is set.
 */
namespace Teltavik.Slp.SlpClientTools
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	
	using Teltavik.Slp.Setup;
	using Teltavik.Slp.SlpApp;
	using Teltavik.Slp.AppLogic;
	using Teltavik.Slp.ScaleDb;
	using Teltavik.Slp.UI;
	using Teltavik.Slp.Utils;
	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.Resource;
    /// <summary>
    /// An EditKeyForm
    /// </summary>
    public class EditUni7PresetKey : FormEx
    {
		/// <summary>
		/// Key type id that the four-argument InitKeyTypeCombox uses as its selection target when
		/// bExcludeNonCategory is in effect.
		/// </summary>
		private const int CATEGORY_TYPE_CODE = 64;
		private const int GROUP_TYPE_CODE = 62;
		/// <summary>
		/// Client used for every data read in the form: image and operator records, PLU summaries,
		/// record selection and the update-support check on close. It must be set before the form
		/// loads.
		/// </summary>
		public Teltavik.Slp.AppLogic.SlpClient			m_SlpClient;
		/// <summary>
		/// Reads and writes the fields of m_rowKey by integer column id. Both Uni7 tables go
		/// through this one object, with the column chosen by the Get and Set helpers at the end of
		/// the class.
		/// </summary>
		public SlpDbTable								m_tablePresetKeys		= null;
		/// <summary>
		/// Supplies the Uni7 key type field list and the Uni7 colour list. InitColorCombox sorts
		/// that colour list in place, so the sorted order is shared with whoever else holds these
		/// settings.
		/// </summary>
		public SlpPresetKeySetup						m_PresetKeySettings		= null;
		/// <summary>
		/// Row being edited. RefreshDataRow writes into it in place, and only after SetValues has
		/// passed or trimmed the key text.
		/// </summary>
		public DataRow									m_rowKey				= null;
		/// <summary>
		/// String or Image. It picks the size names, the key type filter, the text-area limits and
		/// which save checks run.
		/// </summary>
		public SrPresetKbdType							m_nKbdType				= SrPresetKbdType.String;
		/// <summary>
		/// Only UNI7_PRESET and UNI7_SELF_PRESET are handled. For any other id the Load handler
		/// sets the fonts and returns before filling any combo.
		/// </summary>
		public SlpDataTableId							m_nTableId;
		/// <summary>
		/// Table that buttonSelect_Click picks records from. RefreshDataText sets it from the
		/// selected key type's meaning, and it falls back to PLU for meanings with no table.
		/// </summary>
		private SlpDataTableId							n_tableid;
		/// <summary>
		/// Read only in FormClosing. With it set and no update support on the client, the form
		/// closes without the unsaved-changes prompt.
		/// </summary>
		public bool										m_bIsEdit				= false;
		/// <summary>
		/// When true, every Get and Set helper below sends the fields that have a DEFAULT_
		/// counterpart to that column instead of the key column.
		/// </summary>
		public bool										m_bIsDefaultKey			= false;
		/// <summary>
		/// These two flags decide whether the large and medium items are added to the size list.
		/// The small or self-service item is always added.
		/// </summary>
		public bool										m_bCanLarge				= true;
		public bool										m_bCanMedium			= true;

		/// <summary>
		/// Image records returned by GetAllImage. The code reads column 0 as the image number,
		/// column 1 as the display name and column 4 as the picture bytes. The field is null if the
		/// read failed.
		/// </summary>
		private ArrayList								m_aImageList			= null;
		/// <summary>
		/// Fonts enabled both globally and for this table, in the same order as the items of
		/// comboBoxFont.
		/// </summary>
		private ArrayList								m_FontList				= new System.Collections.ArrayList();
		/// <summary>
		/// Parallel to the items of comboBoxKeyType: position n holds the SlpField shown at combo
		/// index n, and m_aKeyTypeIndexes holds that field's id.
		/// </summary>
		private ArrayList								m_aKeyTypes				= new ArrayList();
		private ArrayList								m_aKeyTypeIndexes		= new ArrayList();
		/// <summary>
		/// Image number written on save. The image combo handler keeps it current, and it is 0
		/// whenever None is selected or the chosen name matches no record.
		/// </summary>
		private int										m_ImageNo				= 0;
		/// <summary>
		/// Stored key size code read at load. It is used only to pick the initial size item,
		/// because saving rebuilds the code from the selected text.
		/// </summary>
		private int										m_nKeySize				= 0;
		private int										m_nPageNo				= 0;

		/// <summary>
		/// Control snapshots built by SetArrayList. The old list is taken at the end of Load and
		/// the new list each time isModified runs.
		/// </summary>
		private ArrayList								m_aOldValues			= new ArrayList();
		private ArrayList								m_aNewValues			= new ArrayList();

		private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxKeyType;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelect;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCopyText;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonEditImage;
		private System.Windows.Forms.PictureBox pictureBoxImage;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label7;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxKeySize;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxImageId;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxBackColor;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxTextColor;
		private Teltavik.Slp.SlpClientTools.NumTextBoxCtrl numTextKeyData;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelKeyText;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxCategory;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxFont;
		private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label8;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelLines;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelChars;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label10;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textKeyText;
		private Teltavik.Slp.UI.WinControls.ButtonEx button1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// ChangeControlText runs after InitializeComponent so that the controls it walks already
		/// exist with their default text.
		/// </summary>
		public EditUni7PresetKey()
		{
			//
			// Required for Win Form Designer support
			//
			InitializeComponent();
			Teltavik.Slp.Resource.ResourceManage.ChangeControlText(Controls);
		}

		/// <summary>
		/// Large and medium items are added only when allowed, so list positions change with
		/// m_bCanLarge and m_bCanMedium. Sizes are therefore always matched by text, never by
		/// index.
		/// </summary>
		private void InitKeySizeCombox()
		{
			// Clearing first means a repeated call rebuilds the list instead of adding duplicate
			// size items.
			this.comboBoxKeySize.Items.Clear();
			// The Self- names are used only for an Image keyboard on UNI7_PRESET. The self preset
			// table gets the plain Large, Medium and Small names even with an Image keyboard. For
			// example, with m_bCanLarge false and m_bCanMedium true, an Image preset keyboard
			// lists Self-Medium at 0 and Self-Service at 1.
			if (m_nKbdType == SrPresetKbdType.Image && m_nTableId == SlpDataTableId.UNI7_PRESET) 
			{
				if (m_bCanLarge) 
				{
					this.comboBoxKeySize.Items.Add(Teltavik.Slp.Resource.ResourceManage.GetString("Self-Large"));
				}
				if (m_bCanMedium) 
				{
					this.comboBoxKeySize.Items.Add(Teltavik.Slp.Resource.ResourceManage.GetString("Self-Medium"));
				}
				// The last item is always added, so the size list is never empty.
				this.comboBoxKeySize.Items.Add(Teltavik.Slp.Resource.ResourceManage.GetString("Self-Service"));
				this.comboBoxKeySize.Enabled = true;
			} 
			else 
			{
				if (m_bCanLarge) 
				{
					this.comboBoxKeySize.Items.Add(Teltavik.Slp.Resource.ResourceManage.GetString("KeyLarge"));
				}
				if (m_bCanMedium) 
				{
					this.comboBoxKeySize.Items.Add(Teltavik.Slp.Resource.ResourceManage.GetString("KeyMedium"));
				}
				this.comboBoxKeySize.Items.Add(Teltavik.Slp.Resource.ResourceManage.GetString("KeySmall")); 
				this.comboBoxKeySize.Enabled = true;
			}
		}

		private void InitColorCombox()
		{
			this.comboBoxTextColor.Items.Clear();
			this.comboBoxBackColor.Items.Clear();

			if (this.m_nTableId == SlpDataTableId.UNI7_PRESET || this.m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
			{
				// The sort sets the list order in place, so combo positions and
				// GetUnit7ColorArrayIndex / GetUnit7ColorNo stay aligned only if nothing re-sorts
				// the list while the form is open.
				this.m_PresetKeySettings.m_aUni7PresetKeyColors.Sort(new KeyColorComparer());
				// Both combos get the same names in the same order, so one position lookup through
				// GetUnit7ColorArrayIndex serves both background and text colour.
				foreach (SlpPresetKeyColor color in this.m_PresetKeySettings.m_aUni7PresetKeyColors) 
				{
					this.comboBoxTextColor.Items.Add(color.m_sColorName);
					this.comboBoxBackColor.Items.Add(color.m_sColorName);
				}
			} 
			else 
			{
				// Other tables get empty colour lists and no selection; setting index 0 on an
				// empty combo would throw.
				return;
			}
			this.comboBoxTextColor.SelectedIndex = 0;
			this.comboBoxBackColor.SelectedIndex = 0;
		}

		/// <summary>
		/// Fills the key type combo from the Uni7 key type fields. It skips a field when any filter
		/// rejects its meaning flag and also skips disabled fields. m_aKeyTypes and
		/// m_aKeyTypeIndexes stay parallel to the combo items. The stored key type is selected if
		/// its id survives the filtering. Otherwise the combo keeps the empty selection that Clear
		/// left.
		/// </summary>
		private void InitKeyTypeCombox(bool bIncludeGroup, bool bIncludeCategory, bool bIncludeAnotherCat, bool bExcludeNonCategory)
		{
			m_aKeyTypes.Clear();
			m_aKeyTypeIndexes.Clear();

			int nKeyType = 0;
			SlpFieldList aFields = null;
			int nCatType = CATEGORY_TYPE_CODE;
			if (m_nTableId == SlpDataTableId.UNI7_PRESET) 
			{
				// The stored type is read before the list is built so that it can be matched by
				// field id afterwards, independent of position.
				nKeyType = GetPresetKeyNumericValue(UNI7_PRESETS_KEY_FIELDS.KEY_TYPE);
				aFields = m_PresetKeySettings.m_aKeyTypesUni7;
				nCatType = CATEGORY_TYPE_CODE;
				bExcludeNonCategory = false;
			} 
			else if (m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
			{
				nKeyType = GetSelfPresetKeyNumericValue(UNI7_SELF_PRESETS_KEY_FIELDS.KEY_TYPE);
				aFields = m_PresetKeySettings.m_aKeyTypesUni7;
				nCatType = CATEGORY_TYPE_CODE;
				bExcludeNonCategory = false;
			} 
			else 
			{
				return;
			}
			// When set, the target id for selection becomes the category code instead of the
			// stored key type.
			if (bExcludeNonCategory) 
			{
				nKeyType = nCatType;
			}
			for (int i = 0; i < aFields.m_aFields.Count; i++) 
			{
				SlpField field = (SlpField)aFields.m_aFields[i];
				// Flag 0 of each field holds its KeyTypeMeaning. The checks below run in order,
				// and the first one that fails drops the field.
				KeyTypeMeaning nKeyMeaning	= (KeyTypeMeaning)field.GetFlag(0);

				if (nKeyMeaning == KeyTypeMeaning.Group && !bIncludeGroup) 
				{
					continue;
				}

				if (nKeyMeaning == KeyTypeMeaning.Category && !bIncludeCategory) 
				{
					continue;
				}
				if (nKeyMeaning != KeyTypeMeaning.Category && bExcludeNonCategory) 
				{
					continue;
				}

				if (nKeyMeaning == KeyTypeMeaning.AnotherCategory && !bIncludeAnotherCat) 
				{
					continue;
				}

				// Disabled types are never listed, so combo positions do not match positions in
				// the full field list. m_aKeyTypeIndexes keeps the real id for RefreshDataRow.
				if (field.m_bIsEnabled) 
				{
					m_aKeyTypes.Add(field);
					m_aKeyTypeIndexes.Add(field.m_nId);
				}
			}

			// If several listed fields share the stored id, the last one is selected, because each
			// match overwrites the selection.
			this.comboBoxKeyType.Items.Clear();
			foreach (SlpField field in m_aKeyTypes) 
			{
				this.comboBoxKeyType.Items.Add(field.m_sName);
                
				if (field.m_nId == nKeyType) 
				{
					this.comboBoxKeyType.SelectedIndex = this.comboBoxKeyType.Items.Count-1;
				}
			}
		}

		/// <summary>
		/// With bLinkedCateGory set (the Image keyboard case in Load), only types that carry a
		/// meaning are listed, plus the meaning-less type whose id is 0. Otherwise every enabled
		/// type is listed. The stored type is then selected the same way as in the other overload.
		/// </summary>
		private void InitKeyTypeCombox(bool bLinkedCateGory)
		{
			m_aKeyTypes.Clear();
			m_aKeyTypeIndexes.Clear();

			int nKeyType = 0;
			SlpFieldList aFields = null;
			if (m_nTableId == SlpDataTableId.UNI7_PRESET) 
			{
				nKeyType = GetPresetKeyNumericValue(UNI7_PRESETS_KEY_FIELDS.KEY_TYPE);
				aFields = m_PresetKeySettings.m_aKeyTypesUni7;
			} 
			else if (m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
			{
				nKeyType = GetSelfPresetKeyNumericValue(UNI7_SELF_PRESETS_KEY_FIELDS.KEY_TYPE);
				aFields = m_PresetKeySettings.m_aKeyTypesUni7;
			}

			for (int i = 0; i < aFields.m_aFields.Count; i++) 
			{
				SlpField field = (SlpField)aFields.m_aFields[i];
				KeyTypeMeaning nKeyMeaning	= (KeyTypeMeaning)field.GetFlag(0);
				// For example, an enabled type with meaning None and id 3 is dropped here, while
				// an enabled None type with id 0 is kept.
				if (bLinkedCateGory) 
				{
					if (nKeyMeaning != KeyTypeMeaning.None) 
					{
						if (field.m_bIsEnabled) 
						{
							m_aKeyTypes.Add(field);
							m_aKeyTypeIndexes.Add(field.m_nId);
						}
					} 
					else if ((nKeyMeaning == KeyTypeMeaning.None) && (field.m_nId == 0) && (field.m_bIsEnabled)) 
					{
						m_aKeyTypes.Add(field);
						m_aKeyTypeIndexes.Add(field.m_nId);
					}
				} 
				else 
				{
					if (field.m_bIsEnabled) 
					{
						m_aKeyTypes.Add(field);
						m_aKeyTypeIndexes.Add(field.m_nId);
					}
				}
			}

			this.comboBoxKeyType.Items.Clear();
			foreach (SlpField field in m_aKeyTypes) 
			{
				this.comboBoxKeyType.Items.Add(field.m_sName);
                
				if (field.m_nId == nKeyType) 
				{
					this.comboBoxKeyType.SelectedIndex = this.comboBoxKeyType.Items.Count-1;
				}
			}
		}

		/// <summary>
		/// Set font value
		/// </summary>
		/// <param name="nSelFontId">current font id</param>
		public void InitFontCombox(int nSelFontId)
		{
			// Only fonts enabled both globally and for this table are offered, in the global list
			// order. The combo's own items, including the three added in InitializeComponent, are
			// cleared below.
			m_FontList.Clear();

			foreach (SlpScaleFont font in Teltavik.Slp.SlpApp.theApp.theSetup.m_ScaleFontSettings.m_aScaleFonts ) 
			{
				if (font.m_bIsEnabled && font.IsEnabledForTable(m_nTableId)) 
				{
					m_FontList.Add(font);
				}
			}
			int nSelFontIndex = -1;
			this.comboBoxFont.Items.Clear();
			foreach (SlpScaleFont font in m_FontList) 
			{
				this.comboBoxFont.Items.Add(font.m_sName);
				if (font.m_nId == nSelFontId) 
				{
					// This stores the font id, not the list position. The check below compares it
					// with font id values, not with combo indexes.
					nSelFontIndex = nSelFontId;
				}
			}
			// When Medium is found, or when the id is not in the list, index 0 is selected. When
			// Sm_Medium is found, nothing is selected, which AddFontToDesc then treats as no font
			// prefix.
			if (nSelFontIndex == (int)XmitFontId.Medium) 
			{
				this.comboBoxFont.SelectedIndex = 0;
			} 
			else if (nSelFontIndex == (int)XmitFontId.Sm_Medium) 
			{
				this.comboBoxFont.SelectedIndex = -1;
			} 
			else 
			{
				this.comboBoxFont.SelectedIndex = 0;
			}
	
			// Both Uni7 tables lock the font choice. RefreshTextAreaSize still sets it from code
			// according to the key size.
			if (m_nTableId == SlpDataTableId.UNI7_PRESET ||  m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
			{
				this.comboBoxFont.Enabled = false;
			} 
			else 
			{
				this.comboBoxFont.Enabled = true;
			}
		}

		/// <summary>
		/// Reads every IMAGE record and sorts the list in place with ArrayComparerByNumeric(0)
		/// before returning it. That order becomes the order of the image combo. The result is null
		/// when the client reports an error.
		/// </summary>
		private ArrayList GetAllImage()
		{
			ArrayList aImages = null;
			SlpErrCode nRet = m_SlpClient.GetAllRecords(SlpDataTableId.IMAGE, null, out aImages); 
			if (nRet != SlpErrCode.ERR_NONE) 
			{
				return null;
			}
			IComparer aComparer = new ArrayComparerByNumeric(0);
			aImages.Sort(aComparer);
			return aImages;
		}
		
		/// <summary>
		/// Rebuilds the image combo and selects None. Through the combo's change handler, that
		/// clears m_ImageNo and the picture. Because a key size change calls this, changing the
		/// size always drops the chosen image, and Load must call SetImageComboValue afterwards to
		/// restore the stored one.
		/// </summary>
		private void RefreshImageCombox()
		{
			this.comboBoxImageId.Items.Clear();
			// Index 0 is always the None entry, so image selection index 0 means no image and
			// m_ImageNo becomes 0.
			this.comboBoxImageId.Items.Add(ResourceManage.GetString("TitleNone"));	
			int nKeyLocationType = GetPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_LOCATION_TYPE);
			// Images are listed only when the key location type is between 0 and 2. Otherwise only
			// the None entry is offered.
			if (nKeyLocationType >= 0 && nKeyLocationType <= 2) 
			{
				foreach (ArrayList image in m_aImageList) 
				{
					this.comboBoxImageId.Items.Add(image[1].ToString());
				}
			}
			if (this.comboBoxImageId.Items.Count > 0) 
			{
				this.comboBoxImageId.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUni7PresetKey));
			this.comboBoxKeyType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCopyText = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.labelKeyText = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.comboBoxKeySize = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonEditImage = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.pictureBoxImage = new System.Windows.Forms.PictureBox();
			this.comboBoxImageId = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.comboBoxBackColor = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.comboBoxTextColor = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.numTextKeyData = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.comboBoxCategory = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.comboBoxFont = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.labelLines = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelChars = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textKeyText = new System.Windows.Forms.TextBox();
			this.button1 = new Teltavik.Slp.UI.WinControls.ButtonEx();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// comboBoxKeyType
			// 
			this.comboBoxKeyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxKeyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxKeyType.ItemHeight = 15;
			this.comboBoxKeyType.Location = new System.Drawing.Point(116, 14);
			this.comboBoxKeyType.MaxDropDownItems = 30;
			this.comboBoxKeyType.Name = "comboBoxKeyType";
			this.comboBoxKeyType.Size = new System.Drawing.Size(140, 23);
			this.comboBoxKeyType.TabIndex = 11;
			this.comboBoxKeyType.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyType_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(8, 14);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(86, 21);
			this.label6.TabIndex = 12;
			this.label6.Text = "Key Type";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(8, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 20);
			this.label1.TabIndex = 13;
			this.label1.Text = "Key Data";
			// 
			// buttonSelect
			// 
			this.buttonSelect.BackImage = null;
			this.buttonSelect.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ChildTable;
			this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
			this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSelect.Location = new System.Drawing.Point(198, 44);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(GROUP_TYPE_CODE, 30);
			this.buttonSelect.TabIndex = 15;
			this.buttonSelect.Tag = "0";
			this.buttonSelect.Text = "Select...";
			this.buttonSelect.UseVisualStyleBackColor = false;
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// buttonCopyText
			// 
			this.buttonCopyText.BackImage = null;
			this.buttonCopyText.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Date;
			this.buttonCopyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCopyText.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyText.Image")));
			this.buttonCopyText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCopyText.Location = new System.Drawing.Point(267, 44);
			this.buttonCopyText.Name = "buttonCopyText";
			this.buttonCopyText.Size = new System.Drawing.Size(GROUP_TYPE_CODE, 30);
			this.buttonCopyText.TabIndex = 16;
			this.buttonCopyText.Tag = "0";
			this.buttonCopyText.Text = "Copy &Text";
			this.buttonCopyText.UseVisualStyleBackColor = false;
			this.buttonCopyText.Click += new System.EventHandler(this.buttonCopyText_Click);
			// 
			// labelKeyText
			// 
			this.labelKeyText.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelKeyText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelKeyText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelKeyText.Location = new System.Drawing.Point(116, 78);
			this.labelKeyText.Name = "labelKeyText";
			this.labelKeyText.Size = new System.Drawing.Size(406, 34);
			this.labelKeyText.TabIndex = 17;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(8, 174);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 31);
			this.label2.TabIndex = 18;
			this.label2.Text = "Key Text";
			// 
			// comboBoxKeySize
			// 
			this.comboBoxKeySize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxKeySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxKeySize.ItemHeight = 15;
			this.comboBoxKeySize.Location = new System.Drawing.Point(116, 253);
			this.comboBoxKeySize.Name = "comboBoxKeySize";
			this.comboBoxKeySize.Size = new System.Drawing.Size(95, 23);
			this.comboBoxKeySize.TabIndex = 20;
			this.comboBoxKeySize.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeySize_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(8, 253);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(89, 21);
			this.label3.TabIndex = 21;
			this.label3.Text = "Key Size";
			// 
			// buttonEditImage
			// 
			this.buttonEditImage.BackImage = null;
			this.buttonEditImage.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Text;
			this.buttonEditImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonEditImage.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditImage.Image")));
			this.buttonEditImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonEditImage.Location = new System.Drawing.Point(430, 253);
			this.buttonEditImage.Name = "buttonEditImage";
			this.buttonEditImage.Size = new System.Drawing.Size(GROUP_TYPE_CODE, 30);
			this.buttonEditImage.TabIndex = 22;
			this.buttonEditImage.Tag = "0";
			this.buttonEditImage.Text = "&Edit Image...";
			this.buttonEditImage.UseVisualStyleBackColor = false;
			this.buttonEditImage.Click += new System.EventHandler(this.buttonEditImage_Click);
			// 
			// pictureBoxImage
			// 
			this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBoxImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.pictureBoxImage.Location = new System.Drawing.Point(362, 289);
			this.pictureBoxImage.Name = "pictureBoxImage";
			this.pictureBoxImage.Size = new System.Drawing.Size(152, 144);
			this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxImage.TabIndex = 23;
			this.pictureBoxImage.TabStop = false;
			// 
			// comboBoxImageId
			// 
			this.comboBoxImageId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxImageId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxImageId.ItemHeight = 15;
			this.comboBoxImageId.Location = new System.Drawing.Point(116, 281);
			this.comboBoxImageId.Name = "comboBoxImageId";
			this.comboBoxImageId.Size = new System.Drawing.Size(95, 23);
			this.comboBoxImageId.TabIndex = 24;
			this.comboBoxImageId.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageId_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(8, 281);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 21);
			this.label4.TabIndex = 25;
			this.label4.Text = "Image No.";
			// 
			// comboBoxBackColor
			// 
			this.comboBoxBackColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBackColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxBackColor.ItemHeight = 15;
			this.comboBoxBackColor.Location = new System.Drawing.Point(116, 311);
			this.comboBoxBackColor.Name = "comboBoxBackColor";
			this.comboBoxBackColor.Size = new System.Drawing.Size(134, 23);
			this.comboBoxBackColor.TabIndex = 26;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(8, 310);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(102, 28);
			this.label5.TabIndex = 27;
			this.label5.Text = "Background Color";
			// 
			// comboBoxTextColor
			// 
			this.comboBoxTextColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTextColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxTextColor.ItemHeight = 15;
			this.comboBoxTextColor.Location = new System.Drawing.Point(116, 341);
			this.comboBoxTextColor.Name = "comboBoxTextColor";
			this.comboBoxTextColor.Size = new System.Drawing.Size(134, 23);
			this.comboBoxTextColor.TabIndex = 28;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(8, 346);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(102, 20);
			this.label7.TabIndex = 29;
			this.label7.Text = "Text Color";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.True;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(210, 452);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(GROUP_TYPE_CODE, 30);
			this.buttonOK.TabIndex = 30;
			this.buttonOK.Text = "Save";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(278, 452);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(GROUP_TYPE_CODE, 30);
			this.buttonCancel.TabIndex = 31;
			this.buttonCancel.Text = "&Close";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// numTextKeyData
			// 
			this.numTextKeyData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextKeyData.Location = new System.Drawing.Point(116, 45);
			this.numTextKeyData.Name = "numTextKeyData";
			this.numTextKeyData.Size = new System.Drawing.Size(76, 22);
			this.numTextKeyData.TabIndex = 32;
			this.numTextKeyData.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextKeyData_ValueChanged);
			// 
			// comboBoxCategory
			// 
			this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxCategory.ItemHeight = 15;
			this.comboBoxCategory.Location = new System.Drawing.Point(116, 45);
			this.comboBoxCategory.MaxDropDownItems = 40;
			this.comboBoxCategory.Name = "comboBoxCategory";
			this.comboBoxCategory.Size = new System.Drawing.Size(140, 23);
			this.comboBoxCategory.TabIndex = 35;
			this.comboBoxCategory.Visible = false;
			// 
			// comboBoxFont
			// 
			this.comboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxFont.ItemHeight = 15;
			this.comboBoxFont.Items.AddRange(new object[] {
															  "Small",
															  "Medium",
															  "Large"});
			this.comboBoxFont.Location = new System.Drawing.Point(116, 116);
			this.comboBoxFont.Name = "comboBoxFont";
			this.comboBoxFont.Size = new System.Drawing.Size(227, 23);
			this.comboBoxFont.TabIndex = 37;
			this.comboBoxFont.SelectedIndexChanged += new System.EventHandler(this.comboBoxFont_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox1.Controls.Add(this.labelLines);
			this.groupBox1.Controls.Add(this.labelChars);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox1.Location = new System.Drawing.Point(362, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(200, 89);
			this.groupBox1.TabIndex = 38;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Text area size";
			// 
			// labelLines
			// 
			this.labelLines.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelLines.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelLines.Location = new System.Drawing.Point(108, 58);
			this.labelLines.Name = "labelLines";
			this.labelLines.Size = new System.Drawing.Size(46, 20);
			this.labelLines.TabIndex = 16;
			this.labelLines.Text = "0";
			this.labelLines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelChars
			// 
			this.labelChars.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelChars.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelChars.Location = new System.Drawing.Point(108, 24);
			this.labelChars.Name = "labelChars";
			this.labelChars.Size = new System.Drawing.Size(46, 20);
			this.labelChars.TabIndex = 15;
			this.labelChars.Text = "0";
			this.labelChars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(8, 58);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(94, 20);
			this.label9.TabIndex = 14;
			this.label9.Text = "Max. Lines";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(8, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(94, 20);
			this.label8.TabIndex = 13;
			this.label8.Text = "Chars/Line";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label10.Location = new System.Drawing.Point(8, 119);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(86, 13);
			this.label10.TabIndex = 39;
			this.label10.Text = "Font";
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBox1.Location = new System.Drawing.Point(116, 142);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(227, 24);
			this.textBox1.TabIndex = 40;
			this.textBox1.Text = " 2 4 6 8 0 2 4 6 8 0 2 4 6 8 0 2 4 6 8";
			// 
			// textKeyText
			// 
			this.textKeyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textKeyText.Location = new System.Drawing.Point(116, 171);
			this.textKeyText.Multiline = true;
			this.textKeyText.Name = "textKeyText";
			this.textKeyText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textKeyText.Size = new System.Drawing.Size(227, 77);
			this.textKeyText.TabIndex = 41;
			this.textKeyText.TextChanged += new System.EventHandler(this.textKeyText_TextChanged);
			this.textKeyText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onKeyPress);
			// 
			// button1
			// 
			this.button1.BackImage = null;
			this.button1.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Search;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new System.Drawing.Point(362, 253);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(GROUP_TYPE_CODE, 30);
			this.button1.TabIndex = 42;
			this.button1.Text = "Search";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// EditUni7PresetKey
			// 
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(575, 490);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textKeyText);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.comboBoxFont);
			this.Controls.Add(this.comboBoxCategory);
			this.Controls.Add(this.numTextKeyData);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.comboBoxTextColor);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.comboBoxBackColor);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBoxImageId);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.pictureBoxImage);
			this.Controls.Add(this.buttonEditImage);
			this.Controls.Add(this.comboBoxKeySize);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelKeyText);
			this.Controls.Add(this.buttonCopyText);
			this.Controls.Add(this.buttonSelect);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxKeyType);
			this.Controls.Add(this.label6);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditUni7PresetKey";
			this.ShowInTaskbar = false;
			this.Text = "Edit Preset Key";
			this.Load += new System.EventHandler(this.EditUni7PresetKey_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// The fill order matters: the size list before the size selection, the image list before
		/// the image selection, the key type list before the limits, and the snapshot last. Any
		/// exception is shown in a message box, and the form stays open with whatever was filled so
		/// far.
		/// </summary>
		private void EditUni7PresetKey_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// set the font type
				if ((Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.TaiWan) ||
					(Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.China) ||
					(Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CHINESE")) 
				{
					this.textKeyText.Font	= new Font("MingLiU_HKSCS-ExtB", 9);
					this.labelKeyText.Font	= new Font("MingLiU_HKSCS-ExtB", this.labelKeyText.Font.Size);
					this.textBox1.Font		= new System.Drawing.Font("MingLiU_HKSCS-ExtB", 9F);
				} 
				else 
				{
					this.textKeyText.Font	= new Font("Courier New", 9);
					this.textBox1.Font		= new Font("Courier New", 9);
				}

				if (this.m_nTableId == SlpDataTableId.UNI7_PRESET) 
				{
					this.m_nPageNo = GetPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.PAGE_NO);
					// Page numbers are shown one higher than stored, and the value stops at 99.
					if (this.m_nPageNo < 99) 
					{
						this.m_nPageNo++;
					}
				}
				else if (this.m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
				{
					this.m_nPageNo = 0;
				} 
				else 
				{
					return;
				}
				// The image list must be loaded before RefreshImageCombox and SetImageComboValue
				// run, because both enumerate m_aImageList.
				this.m_aImageList = GetAllImage();
				InitKeySizeCombox();
				InitColorCombox();
				ImageCombo comboBackColor = new ImageCombo(comboBoxBackColor);
				ImageCombo comboTextColor = new ImageCombo(comboBoxTextColor);
				comboBackColor.m_nTableId = m_nTableId;
				comboTextColor.m_nTableId = m_nTableId;
				// Image keyboards get the linked-category filter, and string keyboards list every
				// enabled type. Selecting the stored type here already fires
				// comboBoxKeyType_SelectedIndexChanged.
				if (this.m_nKbdType == SrPresetKbdType.Image) 
				{
					InitKeyTypeCombox(true);
				} 
				else 
				{
					InitKeyTypeCombox(false);
				}
				if (this.m_nTableId == SlpDataTableId.UNI7_PRESET) 
				{
					// The key data number and the size code come from the same record type as the
					// rest of the row. For a default key they are read from the DEFAULT_ columns.
					this.numTextKeyData.NumValue = GetPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE);
					this.m_nKeySize = GetPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_SIZE);
				} 
				else if (this.m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
				{
					this.numTextKeyData.NumValue = GetSelfPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE);
					this.m_nKeySize = GetSelfPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.KEY_SIZE);
				} 
				// InitKeySizeCombox must run first, because the index is looked up by the text of
				// each size item. A size that is not in the list gives -1.
				this.comboBoxKeySize.SelectedIndex = GetKeySizeIndex(this.m_nKeySize);
				// Resets the image combo to None so that SetImageComboValue below starts from a
				// known state and only selects an image the record actually names.
				RefreshImageCombox();
				string sText = "";
				if (m_nTableId == SlpDataTableId.UNI7_PRESET) 
				{
					this.SetImageComboValue(GetPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_IMAGE_NO));
					// Stored colour numbers are turned into positions in the sorted colour list.
					// An unknown number leaves the combo with no selection, and on save
					// GetUnit7ColorNo then writes its fallback number for it.
					this.comboBoxBackColor.SelectedIndex	= GetUnit7ColorArrayIndex(GetPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_BACK_COLOR));
					this.comboBoxTextColor.SelectedIndex	= GetUnit7ColorArrayIndex(GetPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_TEXT_COLOR));
					sText = GetPresetKeyStringValue(UNI7_PRESETS_KEY_FIELDS.KEY_DESCRIPTION);
				} 
				else if (this.m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
				{
					SetImageComboValue(GetSelfPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.IMAGE_ID));
					this.comboBoxBackColor.SelectedIndex	= GetUnit7ColorArrayIndex(GetSelfPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.BACK_COLOR));
					this.comboBoxTextColor.SelectedIndex	= GetUnit7ColorArrayIndex(GetSelfPresetKeyNumericValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.TEXT_COLOR));
					sText = GetSelfPresetKeyStringValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.DESCRIPTION);
				} 
				// If the description has no font marker, or the font value parsed from it is not
				// positive, the key falls back to Medium.
				XmitFontId nFontId = XmitFontId.Medium;
				string sRealText = "";
				// The stored description carries font markers. GetUni7FontAsText returns the font
				// value and puts the marker-free text into sRealText for the text box.
				int nFont = SlpDescTextUtils.GetUni7FontAsText(sText, out sRealText);
				// The stored text is written after the key type has been selected. That selection
				// runs RefreshDataText, which can fill textKeyText from the linked PLU or operator
				// record, so setting the text here keeps the stored text.
				this.textKeyText.Text = sRealText;
				
				if (nFont > 0)
				{
					nFontId = (XmitFontId)nFont;
				}
				// The font is set before the limits are computed. RefreshTextAreaSize may then
				// move the font to the index that the key size requires.
				InitFontCombox((int)nFontId);
				RefreshTextAreaSize();
				// The starting state is captured only after every control has been filled, so
				// isModified compares against the loaded values and not against the designer
				// defaults.
				SetArrayList(m_aOldValues);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
			}
		}

		/// <summary>
		/// Returns -1 when the colour number is not in the list, which leaves that colour combo
		/// with nothing selected.
		/// </summary>
		private int GetUnit7ColorArrayIndex(int nColorNo)
		{
			int nIndex = -1;
			int i = 0;
			bool bFind = false;
			// The position counts against the colour list as sorted by InitColorCombox, which is
			// also the order of the combo items.
			foreach (SlpPresetKeyColor color in m_PresetKeySettings.m_aUni7PresetKeyColors) 
			{
				if (color.m_nColorNo == nColorNo)
				{	
					bFind = true;
					break;
				}
				i++;
			}
			if (bFind) 
			{
				nIndex = i;
			}
			return nIndex;
		}

		/// <summary>
		/// Falls back to colour number 47 when the index is out of range, for example -1 when
		/// nothing is selected.
		/// </summary>
		private int GetUnit7ColorNo(int nIndex)
		{
			int nColorNo = 47;
			try 
			{
				// A negative or too-large index makes the ArrayList indexer throw, and the empty
				// catch turns that into the fallback number.
				nColorNo = ((SlpPresetKeyColor)m_PresetKeySettings.m_aUni7PresetKeyColors[nIndex]).m_nColorNo;
			}
			catch 
			{
			}
			return nColorNo;
		}

		/// <summary>
		/// Codes 1, 2, 5, 6 and 8 map to named sizes, and any other code maps to the small key
		/// item. The result is -1 if that item is not offered in the current list.
		/// </summary>
		private int GetKeySizeIndex(int nValue)
		{
			// For example, code 2 looks up the KeyMedium text. On an Image UNI7_PRESET keyboard
			// that text is not in the list, so the result is -1 and no size is selected.
			switch (nValue) 
			{
				case 1:
					return this.comboBoxKeySize.Items.IndexOf(Teltavik.Slp.Resource.ResourceManage.GetString("KeyLarge"));
				case 2:
					return this.comboBoxKeySize.Items.IndexOf(Teltavik.Slp.Resource.ResourceManage.GetString("KeyMedium"));
				case 5:
					return this.comboBoxKeySize.Items.IndexOf(Teltavik.Slp.Resource.ResourceManage.GetString("Self-Service"));
				case 6:
					return this.comboBoxKeySize.Items.IndexOf(Teltavik.Slp.Resource.ResourceManage.GetString("Self-Large"));
				case 8:
					return this.comboBoxKeySize.Items.IndexOf(Teltavik.Slp.Resource.ResourceManage.GetString("Self-Medium"));
			}
			return this.comboBoxKeySize.Items.IndexOf(Teltavik.Slp.Resource.ResourceManage.GetString("KeySmall"));
		}

		/// <summary>
		/// This is the reverse mapping, from the shown text back to the stored code. Text that
		/// matches nothing, including empty text and the Self-Service item, gives 5.
		/// </summary>
		private int GetKeySizeIndex(string sValue)
		{
			// This compares whole resource strings, so two size names sharing the same text would
			// map to whichever check comes first.
			if (sValue == Teltavik.Slp.Resource.ResourceManage.GetString("KeyLarge")) 
			{
				return 1;
			}
			if (sValue == Teltavik.Slp.Resource.ResourceManage.GetString("KeyMedium")) 
			{
				return 2;
			}
			if (sValue == Teltavik.Slp.Resource.ResourceManage.GetString("KeySmall")) 
			{
				return 3;
			} 
			if (sValue == Teltavik.Slp.Resource.ResourceManage.GetString("Self-Large")) 
			{
				return 6;
			} 
			if (sValue == Teltavik.Slp.Resource.ResourceManage.GetString("Self-Medium")) 
			{
				return 8;
			} 
			return 5;
		}

		/// <summary>
		/// The dialog closes with OK only when SetValues has passed its checks and written the row.
		/// FormClosing then sees OK and does not prompt.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if (SetValues()) 
			{
				this.DialogResult = DialogResult.OK;	
			}
		}

		/// <summary>
		/// Shows a message and returns false at the first limit that is broken. The limits come
		/// from labelLines and labelChars as last set by RefreshTextAreaSize.
		/// </summary>
		private bool CheckTextAreaSize(string sText)
		{
			// The text is split on '\n' only, so each line except the last keeps its '\r'. The
			// line count is checked before any line width.
			string[] sLines = sText.Split("\n".ToCharArray());
			// Example with 8 chars and 1 line: "AB\r\nCD" splits into "AB\r" and "CD", two pieces,
			// and fails here before any width is checked.
			if (sLines.Length > Convert.ToInt32(this.labelLines.Text)) 
			{
				MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("TitleToMuchLines"), Teltavik.Slp.SlpApp.theApp.sSoftName);
				return false;
			}
			foreach (string sLine in sLines) 
			{
				if (sLine.Length > 0) 
				{
					// A trailing '\r' from a "\r\n" break is not counted towards the line length,
					// so "ABCDEFGH\r" still fits an 8-character limit.
					if (sLine[sLine.Length-1].CompareTo('\r') == 0) 
					{
						if (sLine.Length-1 <= Convert.ToInt32(this.labelChars.Text)) 
						{
							continue; 
						}
						MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("TitleToMuchInEachLine"), Teltavik.Slp.SlpApp.theApp.sSoftName);
						return false;
					}
				}
				// Lines without a trailing '\r', such as the last line or lines split from bare
				// '\n' breaks, are measured at their full length.
				if (sLine.Length <= Convert.ToInt32(this.labelChars.Text)) 
				{
					continue; 
				}
				MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("TitleToMuchInEachLine"), Teltavik.Slp.SlpApp.theApp.sSoftName);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes every edited field into m_rowKey for whichever of the two tables is open.
		/// SetValues calls it only after the text checks pass, and the Set helpers pick the key or
		/// default columns.
		/// </summary>
		private void RefreshDataRow()
		{
			// Forcing index 0 throws if the key type list is empty.
			if (this.comboBoxKeyType.SelectedIndex < 0) 
			{
				this.comboBoxKeyType.SelectedIndex = 0;
			}
			// key type
			int i;
			int nIndex = this.comboBoxKeyType.SelectedIndex;
			// The key type and record number are written only when the selection maps into the
			// parallel lists. Otherwise both fields keep their old values.
			if (nIndex >= 0 && nIndex < m_aKeyTypeIndexes.Count) 
			{
				if (m_nTableId == SlpDataTableId.UNI7_PRESET) 
				{
					// The saved key type is the field id from m_aKeyTypeIndexes, not the combo
					// position, because filtered and disabled types are missing from the combo.
					SetPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_TYPE, m_aKeyTypeIndexes[nIndex]);
				} 
				else if (m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
				{
					SetSelfPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.KEY_TYPE, m_aKeyTypeIndexes[nIndex]);
				} 
				// Key types that are not displayed, and group or another-category types, always
				// store a record value of 0, whatever is in the number box.
				if (((SlpField)m_aKeyTypes[nIndex]).m_bIsDisplay) 
				{
					KeyTypeMeaning keyMeaning	= (KeyTypeMeaning)((SlpField)m_aKeyTypes[nIndex]).GetFlag(0);
					if (keyMeaning == KeyTypeMeaning.Group || keyMeaning == KeyTypeMeaning.AnotherCategory) 
					{
						i = 0;
					} 
					else 
					{
						i = this.numTextKeyData.NumValue;
					}
				}
				else
				{
					// set Key parameter to 0
					i = 0;
				}
				if (this.m_nTableId == SlpDataTableId.UNI7_PRESET) 
				{
					SetPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE, i);
				} 
				else if (this.m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
				{
					SetSelfPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE, i);
				} 
			}

			// The text is stored with font prefixes added, so it has to be read back through
			// GetUni7FontAsText.
			string sKeyText = this.AddFontToDesc(this.textKeyText.Text);
			// The size code is rebuilt from the selected text, not from m_nKeySize. For example, a
			// key loaded with code 4 shows the small item and is saved back as 3.
			int nKeySize = GetKeySizeIndex(this.comboBoxKeySize.Text);
			if (m_nTableId == SlpDataTableId.UNI7_PRESET) 
			{
				SetPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_DESCRIPTION, sKeyText);
				SetPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_SIZE, nKeySize);
				// m_ImageNo is 0 when None is selected, so a key without an image saves image
				// number 0.
				SetPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_IMAGE_NO, m_ImageNo);
				// The selected colour positions are turned back into colour numbers through the
				// same sorted list used at load.
				SetPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_BACK_COLOR, GetUnit7ColorNo(this.comboBoxBackColor.SelectedIndex));
				SetPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_PRESETS_KEY_FIELDS.KEY_TEXT_COLOR, GetUnit7ColorNo(this.comboBoxTextColor.SelectedIndex));
			} 
			else if (m_nTableId == SlpDataTableId.UNI7_SELF_PRESET) 
			{
				SetSelfPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.DESCRIPTION, sKeyText);
				SetSelfPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.KEY_SIZE, nKeySize);
				SetSelfPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.IMAGE_ID, m_ImageNo);
				SetSelfPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.BACK_COLOR, GetUnit7ColorNo(this.comboBoxBackColor.SelectedIndex));
				SetSelfPresetKeyValue(Teltavik.Slp.SlpApp.UNI7_SELF_PRESETS_KEY_FIELDS.TEXT_COLOR, GetUnit7ColorNo(this.comboBoxTextColor.SelectedIndex));
			} 
		}

		/// <summary>
		/// Builds the stored description from the text box. It drops empty lines, strips the '\r'
		/// left by "\r\n" breaks, and puts the chosen font string in front of each line. For
		/// example, "AB\r\nCD" with font index 0 becomes the Medium prefix + "AB" + the Medium
		/// prefix + "CD", with the first prefix changed if it contains the \x0d text.
		/// </summary>
		private string AddFontToDesc(string sDesc)
		{
			string sResult = "";
			string[] sLines = sDesc.Split("\n".ToCharArray());
			bool bIsFirst = true;
			string sFont = "";
			// Font index 0 maps to Medium and index 1 to Sm_Medium. Any other index gives an empty
			// prefix, so the lines are joined with no font marker.
			if (this.comboBoxFont.SelectedIndex == 0) 
			{
				sFont = EditUni7Preset.GetFontString((int)XmitFontId.Medium);
			} 
			else if (this.comboBoxFont.SelectedIndex == 1) 
			{
				sFont = EditUni7Preset.GetFontString((int)XmitFontId.Sm_Medium);
			}
			string sFont1 = "";
			// Only when the font string contains the escape text \x0d is a second form built for
			// the first line, with that text replaced by \x14. Otherwise every line gets the same
			// prefix.
			if (sFont.IndexOf(@"\x0d") >= 0) 
			{
				sFont1 = sFont.Replace(@"\x0d", @"\x14");	
			}
			foreach (string sLine in sLines) 
			{
				string sText = sLine;
				// Empty lines are dropped, so blank lines the user typed do not reach the stored
				// description.
				if (sText == "") 
				{
					continue;
				}
				// This assumes any '\r' is the last character of the line, which holds when the
				// text is split on '\n' from "\r\n" breaks.
				if (sText.IndexOf("\r") >= 0) 
				{
					sText = sText.Substring(0, sText.Length-1);	
				}
				if (bIsFirst && sFont1 != "") 
				{
					// The lines are stored one after another with a font prefix in front of each
					// and no line-break characters between them.
					sResult += sFont1 + sText;
					bIsFirst = false;
				} 
				else
				{
					sResult += sFont + sText;
				}
			}
			return sResult;
		}

		/// <summary>
		/// After the image editor returns, the list is reloaded and the combo rebuilt. New images
		/// then appear, and the key's current image choice resets to None.
		/// </summary>
		private void buttonEditImage_Click(object sender, System.EventArgs e)
		{
			ClientUtils.DoImage(SlpDataTableId.IMAGE);
			this.m_aImageList = GetAllImage();
			RefreshImageCombox();
		}

		/// <summary>
		/// A size change rebuilds the image combo, which resets the image to None, and then
		/// recomputes the limits and the forced font for the new size.
		/// </summary>
		private void comboBoxKeySize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RefreshImageCombox();
			RefreshTextAreaSize();
		}

		private void comboBoxImageId_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Limits are recomputed only for an Image keyboard on UNI7_PRESET. There the image
			// choice switches the text area between one and three lines.
			if (this.comboBoxImageId.SelectedIndex == 0) 
			{
				this.m_ImageNo = 0;
				this.pictureBoxImage.Image = null;
				if (m_nTableId == SlpDataTableId.UNI7_PRESET && m_nKbdType == SrPresetKbdType.Image) 
				{
					RefreshTextAreaSize();
				}
				return;
			}
			// Images are matched by their display name, so if two images share a name the first
			// one in the list is used.
			foreach (ArrayList image in m_aImageList) 
			{
				if (image[1].ToString() == this.comboBoxImageId.Text) 
				{
					// The picture comes from the bytes in column 4, and column 0 gives the image
					// number that RefreshDataRow saves.
					this.pictureBoxImage.Image = SlpUtils.GetImageFromBytes((Byte[])image[4]);
					m_ImageNo = Convert.ToInt32(image[0]);
					if (m_nTableId == SlpDataTableId.UNI7_PRESET && m_nKbdType == SrPresetKbdType.Image) 
					{
						RefreshTextAreaSize();
					}
					return;
				}
			}
			this.m_ImageNo = 0;
			this.pictureBoxImage.Image = null;

			// This point is reached only when no image name matched, because a match returns
			// early.
			if (m_nTableId == SlpDataTableId.UNI7_PRESET && m_nKbdType == SrPresetKbdType.Image) 
			{
				RefreshTextAreaSize();
			}
		}

		/// <summary>
		/// Selects the image whose number is nImageNo. It goes from number to name through
		/// m_aImageList and then finds that name among the combo items. The combo's change handler
		/// then sets m_ImageNo and the picture.
		/// </summary>
		private void SetImageComboValue(int nImageNo)
		{
			string sImageName = "";
			foreach (ArrayList image in m_aImageList) 
			{
				// If the number is not found, sImageName stays empty and the selection is left
				// unchanged.
				if (Convert.ToInt32(image[0]) == nImageNo) 
				{
					sImageName = image[1].ToString();
					break;
				}
			}
			for (int i = 0; i < this.comboBoxImageId.Items.Count; i++) 
			{
				if (sImageName == this.comboBoxImageId.Items[i].ToString()) 
				{
					this.comboBoxImageId.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// Copies the label's description of the linked record into the key text, wrapped to the
		/// chars-per-line limit. When the label is blank, the key type name is used instead. With a
		/// limit of 0, SplitLines returns empty text.
		/// </summary>
		private void buttonCopyText_Click(object sender, System.EventArgs e)
		{
			if (this.labelKeyText.Text.Trim() == "") 
			{
				this.textKeyText.Text = SplitLines(this.comboBoxKeyType.Text, Convert.ToInt32(this.labelChars.Text));
			} 
			else 
			{
				this.textKeyText.Text = SplitLines(this.labelKeyText.Text, Convert.ToInt32(this.labelChars.Text));
			}
		}

		/// <summary>
		/// For a string keyboard the limits depend on the key type's button style, so they are
		/// recomputed first. The description label and buttons are then refreshed for the new type.
		/// </summary>
		private void comboBoxKeyType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_nKbdType == SrPresetKbdType.String) 
			{
				RefreshTextAreaSize();
			}
			RefreshDataText();
		}

		/// <summary>
		/// Sets labelChars and labelLines from the size code, the keyboard type, whether an image
		/// is chosen, and, for string keyboards, the key type's button style. It also forces the
		/// matching font index. Size codes with no case leave both labels and the font unchanged.
		/// For example, Self_Service with an image chosen gives 8 chars and 1 line.
		/// </summary>
		private void RefreshTextAreaSize()
		{
			int nKeySize = GetKeySizeIndex(this.comboBoxKeySize.Text);
			int nCurFont = this.comboBoxFont.SelectedIndex;

			if (this.m_nKbdType == SrPresetKbdType.Image) 
			{
				// Each size also forces a font index, and setting it raises
				// comboBoxFont_SelectedIndexChanged, which calls this method again. The nCurFont
				// checks keep that second call from setting the font a third time.
				switch (nKeySize)
				{
					case (int)KeySize.Self_Service:
						// With an image on the key, the text area shrinks to a single line.
						if (this.comboBoxImageId.SelectedIndex > 0) 
						{
							this.labelChars.Text = "8";
							this.labelLines.Text = "1";
						} 
						else 
						{
							this.labelChars.Text = "8";
							this.labelLines.Text = "3";
						}
						if (nCurFont != 0) 
						{
							this.comboBoxFont.SelectedIndex = 0;
						}
						break;
					case (int)KeySize.Self_Medium:
						if (this.comboBoxImageId.SelectedIndex > 0) 
						{
							this.labelChars.Text = "16";
							this.labelLines.Text = "1";
						} 
						else 
						{
							this.labelChars.Text = "16";
							this.labelLines.Text = "3";
						}
						if (nCurFont != 0) 
						{
							this.comboBoxFont.SelectedIndex = 0;
						}
						break;
					case (int)KeySize.Self_Large:
						if (this.comboBoxImageId.SelectedIndex > 0) 
						{
							this.labelChars.Text = "8";
							this.labelLines.Text = "1";
						} 
						else 
						{
							this.labelChars.Text = "8";
							this.labelLines.Text = "3";
						}
						if (nCurFont != 1) 
						{
							this.comboBoxFont.SelectedIndex = 1;
						}
						break;
					default:
						break;
				}
			} 
			else 
			{
				// This indexes the key type list with the current selection and throws if nothing
				// is selected. The designer hooks up the key type combo before any selection is
				// made.
				if (((SlpField)m_aKeyTypes[this.comboBoxKeyType.SelectedIndex]).m_bIsButtonStyle) 
				{
					// Button-style types get three lines and plain types one line, with the same
					// chars per line and font for each size. This switch has no default, so an
					// unhandled size keeps the old limits.
					switch (nKeySize)
					{
						case (int)KeySize.Large:
							this.labelChars.Text = "8";
							this.labelLines.Text = "3";
							if (nCurFont != 1) 
							{
								this.comboBoxFont.SelectedIndex = 1;
							}
							break;
						case (int)KeySize.Small:
							this.labelChars.Text = "8";
							this.labelLines.Text = "3";
							if (nCurFont != 0) 
							{
								this.comboBoxFont.SelectedIndex = 0;
							}
							break;
						case (int)KeySize.Medium:
							this.labelChars.Text = "16";
							this.labelLines.Text = "3";
							if (nCurFont != 0) 
							{
								this.comboBoxFont.SelectedIndex = 0;
							}
							break;
					}
				} 
				else 
				{
					switch (nKeySize)
					{
						case (int)KeySize.Large:
							this.labelChars.Text = "8";
							this.labelLines.Text = "1";
							if (nCurFont != 1) 
							{
								this.comboBoxFont.SelectedIndex = 1;
							}
							break;
						case (int)KeySize.Small:
							this.labelChars.Text = "8";
							this.labelLines.Text = "1";
							if (nCurFont != 0) 
							{
								this.comboBoxFont.SelectedIndex = 0;
							}
							break;
						case (int)KeySize.Medium:
							this.labelChars.Text = "16";
							this.labelLines.Text = "1";
							if (nCurFont != 0) 
							{
								this.comboBoxFont.SelectedIndex = 0;
							}
							break;
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Maps a key type meaning to the table that its record number refers to. Meanings without
		/// a table fall back to PLU, so the ref argument is always assigned.
		/// </summary>
		private void GetTableMeanings(KeyTypeMeaning keyMeaning, ref SlpDataTableId tableid)
		{	
			switch (keyMeaning)
			{
				case KeyTypeMeaning.Plu:
					tableid = SlpDataTableId.PLU;
					break;
				case KeyTypeMeaning.Ingredients:
					tableid = SlpDataTableId.INGREDIENTS;
					break;
				case KeyTypeMeaning.Tare:
					tableid = SlpDataTableId.TARE;
					break;
				case KeyTypeMeaning.ValidDate:
					tableid = SlpDataTableId.DATE;
					break;
				case KeyTypeMeaning.Packing:
					tableid = SlpDataTableId.PACKING;
					break;
				case KeyTypeMeaning.Operator:
					tableid = SlpDataTableId.OPERATOR;
					break;
				case KeyTypeMeaning.FreeText1:
					tableid = SlpDataTableId.FREETEXT1;
					break;
				case KeyTypeMeaning.FreeText2:
					tableid = SlpDataTableId.FREETEXT2;
					break;
				case KeyTypeMeaning.FreeText3:
					tableid = SlpDataTableId.FREETEXT3;
					break;
				case KeyTypeMeaning.FreeText4:
					tableid = SlpDataTableId.FREETEXT4;
					break;
				case KeyTypeMeaning.FreeText5:
					tableid = SlpDataTableId.FREETEXT5;
					break;
				case KeyTypeMeaning.FreeText6:
					tableid = SlpDataTableId.FREETEXT6;
					break;
				case KeyTypeMeaning.FreeText7:
					tableid = SlpDataTableId.FREETEXT7;
					break;
				case KeyTypeMeaning.FreeText8:
					tableid = SlpDataTableId.FREETEXT8;
					break;
				case KeyTypeMeaning.FreeText9:
					tableid = SlpDataTableId.FREETEXT9;
					break;
				case KeyTypeMeaning.FreeText10:
					tableid = SlpDataTableId.FREETEXT10;
					break;
				case KeyTypeMeaning.FreeText11:
					tableid = SlpDataTableId.FREETEXT11;
					break;
				case KeyTypeMeaning.FreeText12:
					tableid = SlpDataTableId.FREETEXT12;
					break;
				case KeyTypeMeaning.FreeText13:
					tableid = SlpDataTableId.FREETEXT13;
					break;
				case KeyTypeMeaning.FreeText14:
					tableid = SlpDataTableId.FREETEXT14;
					break;
				case KeyTypeMeaning.FreeText15:
					tableid = SlpDataTableId.FREETEXT15;
					break;
				case KeyTypeMeaning.FreeText16:
					tableid = SlpDataTableId.FREETEXT16;
					break;
				case KeyTypeMeaning.FreeText17:
					tableid = SlpDataTableId.FREETEXT17;
					break;
				case KeyTypeMeaning.Legend:
					tableid = SlpDataTableId.LEGEND;
					break;
				case KeyTypeMeaning.UNI7Msg1:
					tableid = SlpDataTableId.MESSAGE1_UNI7;
					break;
				case KeyTypeMeaning.UNI7Msg2:
					tableid = SlpDataTableId.MESSAGE2_UNI7;
					break;
				case KeyTypeMeaning.UNI7Msg3:
					tableid = SlpDataTableId.MESSAGE3_UNI7;
					break;
				default:
					tableid = SlpDataTableId.PLU;
					break;
			}
		}

		/// <summary>
		/// Updates the description label for the selected key type and number, and refills the key
		/// text for PLU and operator types. It also enables the copy and select buttons and applies
		/// the type's range, decimal digits and editability to the key data box. With no valid
		/// selection it clears the label and disables both buttons.
		/// </summary>
		private void RefreshDataText()
		{
			int nIndex = this.comboBoxKeyType.SelectedIndex;
			if (nIndex >= 0 && nIndex < m_aKeyTypes.Count) 
			{
				SlpField keyType = (SlpField)m_aKeyTypes[nIndex];
				KeyTypeMeaning keyMeaning	= (KeyTypeMeaning)keyType.GetFlag(0);

				// This sets n_tableid, which buttonSelect_Click later uses to pick the table that
				// records are selected from.
				GetTableMeanings(keyMeaning, ref n_tableid);
				switch (keyMeaning) 
				{
					case KeyTypeMeaning.Plu:
						// The PLU summary is looked up by the key data number. When the lookup
						// returns null, both the label and the key text are cleared.
						SlpApp.PluSummary pluCombine = m_SlpClient.GetPluSummary(this.numTextKeyData.NumValue);
						if (pluCombine != null) 
						{
							// When PLU_INCLUDE_PLU_NO_DESC is on, only the first description line
							// is shown. Otherwise both lines are joined with "\r\n", which
							// SplitLines treats as a word boundary.
							if (SlpUtils.GetSetting(SlpSettingId.PLU_INCLUDE_PLU_NO_DESC)) 
							{
								labelKeyText.Text = pluCombine.m_sDescLine1;
							} 
							else 
							{
								labelKeyText.Text = pluCombine.m_sDescLine1 + "\r\n" + pluCombine.m_sDescLine2;
							}
							// Only the PLU and operator types overwrite the key text. The other
							// types change just the label.
							textKeyText.Text = SplitLines(labelKeyText.Text, Convert.ToInt32(this.labelChars.Text));
						} 
						else 
						{
							labelKeyText.Text = "";		
							textKeyText.Text = "";
						}
						break;
					case KeyTypeMeaning.Operator:
						labelKeyText.Text = GetOperatorNameByNo(this.numTextKeyData.NumValue); 
						textKeyText.Text = SplitLines(labelKeyText.Text, Convert.ToInt32(this.labelChars.Text));
						break;
					case KeyTypeMeaning.Ingredients:
					case KeyTypeMeaning.Tare:
					case KeyTypeMeaning.ValidDate:
					case KeyTypeMeaning.Packing:
					case KeyTypeMeaning.FreeText1:
					case KeyTypeMeaning.FreeText2:
					case KeyTypeMeaning.FreeText3:
					case KeyTypeMeaning.FreeText4:
					case KeyTypeMeaning.FreeText5:
					case KeyTypeMeaning.FreeText6:
					case KeyTypeMeaning.FreeText7:
					case KeyTypeMeaning.FreeText8:
					case KeyTypeMeaning.FreeText9:
					case KeyTypeMeaning.FreeText10:
					case KeyTypeMeaning.FreeText11:
					case KeyTypeMeaning.FreeText12:
					case KeyTypeMeaning.FreeText13:
					case KeyTypeMeaning.FreeText14:
					case KeyTypeMeaning.FreeText15:
					case KeyTypeMeaning.FreeText16:
					case KeyTypeMeaning.FreeText17:
						// For example, FreeText1 with number 12 shows the name that
						// GetSlpDataTableName gives for FREETEXT1, followed by " #12".
						labelKeyText.Text = String.Format("{0} #{1}", SlpUtils.GetSlpDataTableName(n_tableid), this.numTextKeyData.NumValue);
						break;
					case KeyTypeMeaning.Legend:
					case KeyTypeMeaning.UNI7Msg1:
					case KeyTypeMeaning.UNI7Msg2:
					case KeyTypeMeaning.UNI7Msg3:
						labelKeyText.Text = String.Format("{0} #{1}", SlpUtils.GetSlpDataTableName(n_tableid), this.numTextKeyData.NumValue);
						break;
					default:
						if (keyType.m_bIsDisplay) 
						{
							// Other types show their name and, when the number is displayed, the
							// number formatted with the type's decimal digits.
							labelKeyText.Text = String.Format("{0} {1}", keyType.m_sName, Teltavik.Slp.Utils.SlpConvert.Int2String(this.numTextKeyData.NumValue, keyType.m_nDecPtDigits));
						} 
						else 
						{
							labelKeyText.Text = keyType.m_sName;
						}
						break;
				}
				this.buttonCopyText.Enabled = true;
				// This relies on the numeric order of KeyTypeMeaning. Selecting a record is
				// enabled only for the ranges Plu through Operator and FreeText1 through UNI7Msg3.
				if ((int)KeyTypeMeaning.Plu <= (int)keyMeaning && (int)keyMeaning <= (int)KeyTypeMeaning.Operator
					|| (int)KeyTypeMeaning.FreeText1 <= (int)keyMeaning && (int)keyMeaning <= (int)KeyTypeMeaning.UNI7Msg3 )
				{
					this.buttonSelect.Enabled = true;
				} 
				else 
				{
					this.buttonSelect.Enabled = false;
				}
				// The limits are set after the label text is filled, so the label may show a value
				// that the new range would not allow.
				this.numTextKeyData.MaximumValue	= (int)keyType.m_nMaxValue;
				this.numTextKeyData.MinimumValue	= (int)keyType.m_nMinValue;
				this.numTextKeyData.DecPtDigits		= keyType.m_nDecPtDigits;
				// A type that is not displayed disables the number box, and RefreshDataRow then
				// saves 0 as its record value.
				this.numTextKeyData.Enabled			= keyType.m_bIsDisplay;
			} 
			else 
			{
				labelKeyText.Text = "";
				this.buttonCopyText.Enabled = false;
				this.buttonSelect.Enabled = false;
			}
		}

		/// <summary>
		/// Reads all operator records on every call and returns column 1 of the first record whose
		/// column 0 equals the number. It returns empty text when none match or the read fails.
		/// </summary>
		private string GetOperatorNameByNo(int nIndex)
		{
			string sOperator = "";
			ArrayList aRecords;
			SlpErrCode nRet = m_SlpClient.GetAllRecords(SlpDataTableId.OPERATOR, null, out aRecords);
			if (nRet != SlpErrCode.ERR_NONE) 
			{
				return "";
			}
			foreach (ArrayList aRecord in aRecords) 
			{
				// The direct cast to int assumes column 0 is boxed as an int. A boxed value of any
				// other type would throw.
				if ((int)(aRecord[0]) == nIndex) 
				{
					sOperator = aRecord[1].ToString();
					break;
				}
			}
			return sOperator;
		}

		/// <summary>
		/// Opens the record picker on n_tableid, starting at the current number. On success it puts
		/// the chosen number into the key data box.
		/// </summary>
		private void buttonSelect_Click(object sender, System.EventArgs e)
		{
			int nIndex = this.comboBoxKeyType.SelectedIndex;
			if (nIndex >= 0 && nIndex < m_aKeyTypes.Count) 
			{
				int nOut;
				SlpField keyType = (SlpField)m_aKeyTypes[nIndex];
				KeyTypeMeaning keyMeaning	= (KeyTypeMeaning)keyType.GetFlag(0);

				SlpErrCode retValue = ClientUtils.SelectRecNoFromTable(m_SlpClient, n_tableid, this.numTextKeyData.NumValue, out nOut);
				if (retValue == SlpErrCode.ERR_NONE) 
				{
					this.numTextKeyData.NumValue = nOut;	
				}
			}
		}
		#region NumTextBoxCtrl event

		/// <summary>
		/// Every change of the number refreshes the label so that it names the current record.
		/// </summary>
		private void numTextKeyData_ValueChanged(NumTextBoxCtrl sender, int nValue)
		{
			RefreshDataText();
		}	

		#endregion

		/// <summary>
		/// A font change re-runs the limit calculation, which sets the font back to the index the
		/// key size requires. In effect the size decides the font.
		/// </summary>
		private void comboBoxFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RefreshTextAreaSize();
		}

		private string SplitWord(string sSource, int nMax)
		{
			string sResult = "";
			// For example, "ABCDEFGHIJ" with nMax 4 gives 2 full chunks, "ABCD\tEFGH\t", and the
			// remaining "IJ\t". nMax must not be zero; SplitLines checks for that before calling.
			int nCount = sSource.Length / nMax;
			for (int i = 0; i < nCount; i++) 
			{
				sResult += sSource.Substring(i*nMax, nMax) + "\t";
			}
			// For an empty word both the loop and this test are skipped, so nothing is added, not
			// even a tab.
			if (sSource.Length > nMax * nCount) 
			{
				sResult += sSource.Substring(nMax * nCount, sSource.Length - nMax * nCount) + "\t";
			}
			return sResult;
		}

		/// <summary>
		/// Word-wraps text into lines joined by "\r\n". Spaces and existing breaks become word
		/// boundaries, words longer than the limit are cut into chunks by SplitWord, and the chunks
		/// are then packed greedily onto lines.
		/// </summary>
		private string SplitLines(string sSource, int nMaxOfEachLine)
		{
			// If nMaxOfEachLine is zero, SplitWord would divide by zero, so the method returns
			// empty text before that can happen.
			if (sSource.Trim() == "" || nMaxOfEachLine == 0)
			{
				return "";
			}

			string sLine = "";
			string sResult = "";
			string sLine0 = "";
			// split long word
			string[] sWords = sSource.Replace("\r\n", "\t").Replace(" ", "\t").Split("\t".ToCharArray());
			foreach (string sWord in sWords)
			{
				// Every word comes back with a trailing tab, including the last, so the second
				// split below yields a final empty piece.
				sLine += SplitWord(sWord, nMaxOfEachLine);
			}
			string[] sWords_0 = sLine.Split("\t".ToCharArray());
			foreach (string sWord_0 in sWords_0)
			{
				// The test is strictly less than, so a line already holding text takes the next
				// word only if the combined length is below the limit, not equal to it.
				if (sLine0.Length + sWord_0.Length < nMaxOfEachLine) 
				{
					if (sResult == "") 
					{
						sResult = sWord_0;
					} 
					else 
					{
						sResult = sResult + " " + sWord_0;
					}
					// last line
					if (sLine0 == "") 
					{
						sLine0 = sWord_0;
					} 
					else 
					{
						sLine0 = sLine0 + " " + sWord_0;
					}
				}
				else
				{
					if (sResult == "") 
					{
						sResult = sWord_0;
					} 
					else 
					{
						// A word that does not fit starts a new line and becomes the only content
						// of the running last line.
						sResult = sResult + "\r\n" + sWord_0;
					}
					// last line
					sLine0 = sWord_0;
				}
			}
			// Only spaces are trimmed. For example, "AB CDEFGHIJ" with a limit of 4 becomes "AB"
			// then "CDEF" and "GHIJ" on separate lines.
			return sResult.Trim(" ".ToCharArray());
		}

		/// <summary>
		/// Opens the image search dialog and selects the returned image name in the combo. The
		/// combo's change handler then sets m_ImageNo and the picture.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			using (SearchImage frmSearch = new SearchImage()) 
			{
				frmSearch.m_slpClient = m_SlpClient;
				// 2 selects the Uni7 image search mode.
				frmSearch.openType = 2; // uni7
				if (frmSearch.ShowDialog() == System.Windows.Forms.DialogResult.OK) 
				{
					string retValue = frmSearch.returnvalue;
					// A name that is not in the combo gives index -1, which clears the image
					// selection.
					this.comboBoxImageId.SelectedIndex = this.comboBoxImageId.Items.IndexOf(retValue);
				}
			}
		}

		private void onKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			SlpUtils.OnKeypress(sender, e);
		}

		/// <summary>
		/// Setting Text inside this handler raises TextChanged again. The comparison keeps the
		/// handler from writing Text when the conversion changed nothing, which ends that re-entry.
		/// </summary>
		private void textKeyText_TextChanged(object sender, System.EventArgs e)
		{
			string sText = this.textKeyText.Text;
			string sOldText = sText;
			int nPos = this.textKeyText.SelectionStart;
			// The selection position is put back after the conversion, so the caret stays in place
			// if the conversion keeps the text length.
			SlpConvert.ConvertToBig5(ref sText);
			if (sText != sOldText) 
			{
				this.textKeyText.Text = sText;
				this.textKeyText.SelectionStart = nPos;
			}
		}

		/// <summary>
		/// Checks or trims the key text according to the keyboard type, the image choice and the
		/// IGNORE_OVER_PLU_DESC_WORD setting, and then writes the row. It returns false, without
		/// calling RefreshDataRow, only when CheckTextAreaSize rejects the text.
		/// </summary>
		private bool SetValues()
		{
			// Forcing the first key type fires the key type change handler, so the label and
			// limits follow that type before the text is checked.
			if (this.comboBoxKeyType.SelectedIndex < 0) 
			{
				this.comboBoxKeyType.SelectedIndex = 0;
			}
			// check for Chars / Lines size
			if (this.m_nKbdType == SrPresetKbdType.String) 
			{
				// When this setting is on, text that is too long is cut to fit instead of being
				// rejected.
				if (SlpUtils.GetSetting(SlpSettingId.IGNORE_OVER_PLU_DESC_WORD)) 
				{
					AutoCutKeyText();
				}
				else if (!CheckTextAreaSize(this.textKeyText.Text))
				{
					return false;
				}
			} 
			else if (this.m_ImageNo > 0) 
			{
				// An image key keeps only its first line, cut to the character limit, without
				// showing any message.
				string[] sLines = this.textKeyText.Text.Split("\r".ToCharArray());
				// Example with an 8-character limit: "ABCDEFGHIJ\r\nX" is saved as "ABCDEFGH",
				// because only the part before the first '\r' is kept.
				if (sLines[0].Length > Convert.ToInt32(this.labelChars.Text)) 
				{
					this.textKeyText.Text = sLines[0].Substring(0, Convert.ToInt32(this.labelChars.Text));
				}
				else
				{
					this.textKeyText.Text = sLines[0];
				}
			}
			else if (SlpUtils.GetSetting(SlpSettingId.IGNORE_OVER_PLU_DESC_WORD))
			{
				AutoCutKeyText();
			}
			else if (!CheckTextAreaSize(this.textKeyText.Text))
			{
				return false;
			}
			RefreshDataRow();
			return true;
		}

		// temp data
		private void SetArrayList(ArrayList arr)
		{
			// The order of the values matters: isModified compares the two lists position by
			// position.
			arr.Clear();
			arr.Add(comboBoxKeyType.SelectedIndex);
			arr.Add(numTextKeyData.NumValue);
			arr.Add(comboBoxFont.SelectedIndex);
			arr.Add(textKeyText.Text);
			arr.Add(comboBoxKeySize.SelectedIndex);
			arr.Add(comboBoxImageId.SelectedIndex);
			arr.Add(comboBoxBackColor.SelectedIndex);
			arr.Add(comboBoxTextColor.SelectedIndex);
		}

		/// <summary>
		/// Takes a fresh snapshot and returns true at the first position that differs from the
		/// snapshot taken at the end of Load.
		/// </summary>
		private bool isModified()
		{
			SetArrayList(m_aNewValues);
			if (m_aNewValues == null || m_aOldValues == null)
			{
				return false;
			}
			for (int i = 0; i < m_aNewValues.Count; i++)
			{
				// This compares boxed values and strings by value. Both lists hold the same number
				// of items because both come from SetArrayList.
				if (!m_aNewValues[i].Equals(m_aOldValues[i]))
				{
					return true;
				}
			}
			return false;
		}

		bool m_bIsClosing = false;
		private void FormClosing(object sender, CancelEventArgs e)
		{
			// This guard stops the prompt from showing twice while the form is closing. It is
			// cleared whenever the close is cancelled, so the next close attempt asks again.
			if (m_bIsClosing)
			{
				return;
			}
			m_bIsClosing = true;
			// When the data is being edited and the target does not support updates, the form
			// closes without asking about unsaved changes.
			if (m_bIsEdit && !m_SlpClient.IsDataUpdateSupported(SlpDataTableId.UNI7_PRESET))
			{
				return;
			}
			// Only a close with result Cancel asks, which covers the title-bar close button and
			// Escape. The Close button sets Ignore and so closes without the prompt.
			if (this.DialogResult == DialogResult.Cancel && isModified())
			{
				// Yes saves and closes with OK, No lets the close go on without saving, and Cancel
				// keeps the form open.
				DialogResult ret = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
				if (ret == DialogResult.Yes) 
				{
					// If saving fails validation, the close is cancelled so the user can correct
					// the text.
					if (this.SetValues()) 
					{
						this.DialogResult = DialogResult.OK;
					}
					else
					{
						e.Cancel = true;
						m_bIsClosing = false;
					}
				}
				if (ret == DialogResult.Cancel)
				{
					e.Cancel = true;
					m_bIsClosing = false;
				}
			}
		}

		/// <summary>
		/// For a default key, each field that has a default column is read from that column instead
		/// of the key column. Fields with no default column fall through to the plain read.
		/// </summary>
		private int GetPresetKeyNumericValue(UNI7_PRESETS_KEY_FIELDS nId)
		{
			// Fields with no DEFAULT_ counterpart, such as KEY_LOCATION_TYPE and PAGE_NO, come
			// from the key column even for a default key.
			int nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)nId);
			switch (nId) 
			{
				case UNI7_PRESETS_KEY_FIELDS.KEY_BACK_COLOR:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_BACK_COLOR);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_TEXT_COLOR:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TEXT_COLOR);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_SIZE:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SIZE);
					}
					break;

				case UNI7_PRESETS_KEY_FIELDS.KEY_TYPE:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TYPE);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_RECORD_TYPE);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_IMAGE_NO:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_IMAGE_NO);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_SHAPE:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SHAPE);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.PAGE_BACK_COLOR:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_BACK_COLOR);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.PAGE_TEXT_COLOR:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_TEXT_COLOR);
					}
					break;
			}
			return nValue;
		}

		/// <summary>
		/// Uses the same routing as the numeric read. Only KEY_DESCRIPTION and PAGE_NAME have
		/// default columns here, and every other string comes from its own column.
		/// </summary>
		private string GetPresetKeyStringValue(UNI7_PRESETS_KEY_FIELDS nId)
		{
			string sValue = m_tablePresetKeys.GetStringValue(m_rowKey, (int)nId);
			switch (nId) 
			{
				case UNI7_PRESETS_KEY_FIELDS.KEY_DESCRIPTION:
					if (m_bIsDefaultKey) 
					{
						sValue = m_tablePresetKeys.GetStringValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_DESCRIPTION);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.PAGE_NAME:
					if (m_bIsDefaultKey) 
					{
						sValue = m_tablePresetKeys.GetStringValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_NAME);
					}
					break;
			}
			return sValue;
		}

		/// <summary>
		/// For a default key, fields with a DEFAULT_ column are written there and the key column is
		/// left as it was. Fields without such a column always go to their own id.
		/// </summary>
		private void SetPresetKeyValue(UNI7_PRESETS_KEY_FIELDS nId, object value)
		{
			switch (nId) 
			{
				case UNI7_PRESETS_KEY_FIELDS.KEY_BACK_COLOR:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_BACK_COLOR, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_BACK_COLOR, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_TEXT_COLOR:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TEXT_COLOR, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_TEXT_COLOR, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_SIZE:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SIZE, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_SIZE, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_TYPE:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TYPE, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_TYPE, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_RECORD_TYPE, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_DESCRIPTION:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_DESCRIPTION, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_DESCRIPTION, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_IMAGE_NO:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_IMAGE_NO, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_IMAGE_NO, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.KEY_SHAPE:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SHAPE, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_SHAPE, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.PAGE_BACK_COLOR:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_BACK_COLOR, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.PAGE_BACK_COLOR, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.PAGE_NAME:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_NAME, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.PAGE_NAME, value);
					}
					break;
				case UNI7_PRESETS_KEY_FIELDS.PAGE_TEXT_COLOR:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_TEXT_COLOR, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.PAGE_TEXT_COLOR, value);
					}
					break;
				default:
					m_tablePresetKeys.SetValue(m_rowKey, (int)nId, value);
					break;
			}
		}
		
		/// <summary>
		/// This reads Self-preset fields first by their own id. For a default key, it then reads
		/// the default columns from the UNI7_PRESETS_KEY_FIELDS layout.
		/// </summary>
		private int GetSelfPresetKeyNumericValue(UNI7_SELF_PRESETS_KEY_FIELDS nId)
		{
			int nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)nId);
			switch (nId) 
			{
				case UNI7_SELF_PRESETS_KEY_FIELDS.BACK_COLOR:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_BACK_COLOR);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.TEXT_COLOR:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TEXT_COLOR);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.KEY_SIZE:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SIZE);
					}
					break;

				case UNI7_SELF_PRESETS_KEY_FIELDS.KEY_TYPE:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TYPE);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_RECORD_TYPE);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.IMAGE_ID:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_IMAGE_NO);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.KEY_SHAPE:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SHAPE);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.PAGE_BACK_COLOR:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_BACK_COLOR);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.PAGE_TEXT_COLOR:
					if (m_bIsDefaultKey) 
					{
						nValue = m_tablePresetKeys.GetNumericValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_TEXT_COLOR);
					}
					break;
			}
			return nValue;
		}

		/// <summary>
		/// The default description and page name are read from the UNI7_PRESETS_KEY_FIELDS default
		/// columns, the same ones the preset string read uses.
		/// </summary>
		private string GetSelfPresetKeyStringValue(UNI7_SELF_PRESETS_KEY_FIELDS nId)
		{
			string sValue = m_tablePresetKeys.GetStringValue(m_rowKey, (int)nId);
			switch (nId) 
			{
				case UNI7_SELF_PRESETS_KEY_FIELDS.DESCRIPTION:
					if (m_bIsDefaultKey) 
					{
						sValue = m_tablePresetKeys.GetStringValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_DESCRIPTION);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.PAGE_NAME:
					if (m_bIsDefaultKey) 
					{
						sValue = m_tablePresetKeys.GetStringValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_NAME);
					}
					break;
			}
			return sValue;
		}

		/// <summary>
		/// Every named field is written to the UNI7_PRESETS_KEY_FIELDS column with the matching
		/// name, so this relies on both tables sharing that column layout.
		/// </summary>
		private void SetSelfPresetKeyValue(UNI7_SELF_PRESETS_KEY_FIELDS nId, object value)
		{
			switch (nId) 
			{
				case UNI7_SELF_PRESETS_KEY_FIELDS.BACK_COLOR:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_BACK_COLOR, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_BACK_COLOR, value);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.TEXT_COLOR:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TEXT_COLOR, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_TEXT_COLOR, value);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.KEY_SIZE:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SIZE, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_SIZE, value);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.KEY_TYPE:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_TYPE, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_TYPE, value);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_RECORD_TYPE, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_RECORD_TYPE, value);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.IMAGE_ID:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_IMAGE_NO, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_IMAGE_NO, value);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.KEY_SHAPE:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_KEY_SHAPE, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.KEY_SHAPE, value);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.PAGE_BACK_COLOR:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_BACK_COLOR, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.PAGE_BACK_COLOR, value);
					}
					break;
				case UNI7_SELF_PRESETS_KEY_FIELDS.PAGE_TEXT_COLOR:
					if (m_bIsDefaultKey) 
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.DEFAULT_PAGE_TEXT_COLOR, value);
					}
					else
					{
						m_tablePresetKeys.SetValue(m_rowKey, (int)UNI7_PRESETS_KEY_FIELDS.PAGE_TEXT_COLOR, value);
					}
					break;
				// Fields without a case are written with their own UNI7_SELF_PRESETS_KEY_FIELDS
				// id, whether or not the key is a default key.
				default:
					m_tablePresetKeys.SetValue(m_rowKey, (int)nId, value);
					break;
			}
		}

		/// <summary>
		/// Re-wraps the key text with SplitLines to the chars limit and keeps lines up to the line
		/// limit. Example with 8 chars and 1 line: "ABCDEFGHIJ" wraps to "ABCDEFGH" and "IJ", and
		/// only "ABCDEFGH" is kept.
		/// </summary>
		private void AutoCutKeyText()
		{
			// Line and character limits are read back from the labels that RefreshTextAreaSize
			// set, so they must always hold integer text.
			int nLines = int.Parse(labelLines.Text);
			int nChars = int.Parse(labelChars.Text);
			string sLines = SplitLines(this.textKeyText.Text, nChars);
			string[] aLines = sLines.Split(new string[] {"\r\n"}, StringSplitOptions.None);
			sLines = string.Empty;
			// Lines past the line limit are dropped without any message.
			for (int i = 0; i < nLines && i < aLines.Length; i++ )
			{
				sLines = sLines + aLines[i] + "\r\n";
			}
            // Trailing CR and LF characters are removed, so the last kept line has no break after
            // it.
            this.textKeyText.Text = sLines.TrimEnd("\r\n".ToCharArray());
		}
	}
}
