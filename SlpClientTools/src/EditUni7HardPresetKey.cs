/*
 * Lets the user edit one preset key row, m_rowKey, of the preset key table in a modal dialog, with
 * a live preview of the key. The caller fills the public fields (client, table, row, table id,
 * cell size and flags) before showing the form. Load then copies the type, key data, size, image,
 * text and alignment from fixed columns of the row into the controls. Changes to key type or key
 * data go through RefreshDataText, which rebuilds the description label, the Select button state
 * and the key data limits. Save writes the control values back through RefreshDataRow, while the
 * font and colour dialogs write their columns into the row as soon as they are confirmed.
 */
using System;
using System . Collections;
using System . ComponentModel;
using System . Data;
using System . Drawing;
using System . IO;
using System . Drawing . Imaging;
using System . Drawing . Printing;  
using System . Drawing . Drawing2D;  
using System . Reflection ;

using System . Windows . Forms;
using Teltavik . Slp;
using Teltavik . Slp . Setup;
using Teltavik . Slp . ScaleDb;
using Teltavik . Slp . SlpApp;
using Teltavik . Slp . AppLogic;
using Teltavik . Slp . Utils;
using Teltavik . Slp . Resource;
using Teltavik . Slp . UI . WinControls;

namespace Teltavik . Slp . SlpClientTools
{
    /// <summary>
    /// EditUni7HardPresetKey 的摘要说明。
    /// </summary>
    public class EditUni7HardPresetKey : FormEx
    {
        #region private
        /// <summary>
        /// Reads image records, PLU summaries, operator records and the database name shown in the
        /// title.
        /// </summary>
        public SlpClient m_SlpClient ;
        /// <summary>
        /// Every read and write of m_rowKey goes through this table's GetNumericValue,
        /// GetStringValue and SetValue, addressed by column number.
        /// </summary>
        public SlpDbTable m_tablePresetKeys ;
        /// <summary>
        /// Supplies m_aKeyTypesUni7, the field list that InitKeyTypeCombox filters into the key
        /// type combo.
        /// </summary>
        public SlpPresetKeySetup m_PresetKeySettings ;
        /// <summary>
        /// The row is edited in place; there is no separate copy that Save commits.
        /// </summary>
        public DataRow m_rowKey ;
        /// <summary>
        /// When true, Load calls ReplaceDefaultValue before reading anything, so the editor starts
        /// from the default columns.
        /// </summary>
        public bool m_bIsDefault = false ;
        /// <summary>
        /// When true, InitKeyTypeCombox locks the key type combo on its first entry.
        /// </summary>
        public bool m_bIsFunctionKey = false ;
        /// <summary>
        /// Image number written to column 10 on Save. Only comboBoxImageId_SelectedIndexChanged
        /// sets it, and it holds 0 for "none" or when no caption matches.
        /// </summary>
        private int m_ImageNo ;
        /// <summary>
        /// Width and height of the key's cell in millimetres. They are read by GetScaling and by
        /// the preview paint.
        /// </summary>
        public float m_fWidth = 0;
        public float m_fHeight = 0;
        /// <summary>
        /// Image records sorted by number. RefreshImageCombox, SetImageComboValue and the image
        /// combo handler all search this list, so it must be loaded before any of them runs.
        /// </summary>
        private ArrayList m_aImageList ;
        /// <summary>
        /// Set by the caller to the size code of the key's cell, which GetScaling and the preview
        /// use. RefreshDataRow overwrites it with the code that was saved.
        /// </summary>
        public int m_nPresetKeySize ;
        /// <summary>
        /// Size code read from column 6 at Load. It is used only to pick the first selection in the
        /// size combo.
        /// </summary>
        private int m_nKeySize ;

        public ArrayList m_aPresetKeyRows = new ArrayList();
        private ArrayList m_FontList = new ArrayList();
        /// <summary>
        /// m_aKeyTypes holds the SlpField of each listed type and m_aKeyTypeIndexes holds its id.
        /// Both are kept in the same order as the key type combo items, so one combo index
        /// addresses all three.
        /// </summary>
        private ArrayList m_aKeyTypes = new ArrayList();
        private ArrayList m_aKeyTypeIndexes = new ArrayList();
        /// <summary>
        /// InitCategoryCombox lists the m_sName of each SlpFieldValue in this list and selects the
        /// one whose m_nValue equals column 8.
        /// </summary>
        private ArrayList m_aCategoryList = new ArrayList();
        /// <summary>
        /// Width limit in millimetres for GetScaling, applied to the cell width m_fWidth.
        /// </summary>
        private const float nConstWidth = 23f;
        private const float nConstHeight = 22f;

        /// <summary>
        /// These two flags decide whether the large and medium captions are offered. They must be
        /// set before Load, because InitKeySizeCombox reads them there.
        /// </summary>
        public bool m_bCanLarge = true;
        public bool m_bCanMedium = true;
        public float m_fScaling = 1; //按钮缩放比例
       
        /// <summary>
        /// Most reads and writes branch on this value, and both accepted ids use the same column
        /// numbers. GetScaling changes the scale only for PresetKeys2.
        /// </summary>
        public SlpDataTableId m_nTableId; //FormUni7HardKeyboard /FormUni7SelfPreset 窗口传过来的值

        #endregion

        #region controls
        private Teltavik . Slp . UI . WinControls . LabelTitleEx label6;
        private Teltavik . Slp . UI . WinControls . ComboBoxEx comboBoxKeyType;
        private Teltavik . Slp . UI . WinControls . LabelTitleEx label1;
        private Teltavik . Slp . UI . WinControls . ButtonEx buttonSelect;
        private Teltavik . Slp . UI . WinControls . ButtonEx buttonCopyText;
        private Teltavik . Slp . UI . WinControls . LabelTitleEx label2;
        private Teltavik . Slp . UI . WinControls . LabelTitleEx label3;
        private Teltavik . Slp . UI . WinControls . ButtonEx buttonEditImage;
        private System.Windows.Forms.PictureBox pictureBoxImage;
        private Teltavik . Slp . UI . WinControls . LabelTitleEx label4;
        private Teltavik . Slp . UI . WinControls . ComboBoxEx comboBoxKeySize;
        private Teltavik . Slp . UI . WinControls . ComboBoxEx comboBoxImageId;
        private Teltavik . Slp . UI . WinControls . ButtonEx buttonOK;
        private Teltavik . Slp . UI . WinControls . ButtonEx buttonCancel;
        /// <summary>
        /// Numeric key data from column 8. Its ValueChanged event runs RefreshDataText, and
        /// RefreshDataText also sets its limits and decimal digits from the selected type.
        /// </summary>
        private NumTextBoxCtrl numTextKeyData;
        /// <summary>
        /// Shows the description of the record that the key data points at. Copy Text copies it
        /// into textKeyText.
        /// </summary>
        private Teltavik . Slp . UI . WinControls . LabelTitleEx labelKeyText;
        /// <summary>
        /// Hidden in the designer and placed at the same position as numTextKeyData.
        /// InitCategoryCombox fills it for category key types.
        /// </summary>
        private Teltavik . Slp . UI . WinControls . ComboBoxEx comboBoxCategory;
        private System.Windows.Forms.TextBox textKeyText;
        private Teltavik . Slp . UI . WinControls . ButtonEx buttonFont;
        private Teltavik . Slp . UI . WinControls . ButtonEx buttonColor;
        private Teltavik . Slp . UI . WinControls . LabelTitleEx label5;
        /// <summary>
        /// Painted by panelKeyPreview_Paint. Every handler that changes a value shown in the
        /// preview invalidates it.
        /// </summary>
        private System.Windows.Forms.Panel panelKeyPreview;
        /// <summary>
        /// The "Search" button. It picks an image by caption through the SearchImage dialog.
        /// </summary>
        private Teltavik . Slp . UI . WinControls . ButtonEx button1;
        private System.Windows.Forms.Panel panelAlign;
        private Teltavik . Slp . UI . WinControls . RadioButtonEx radioAlignLeft;
        private Teltavik . Slp . UI . WinControls . RadioButtonEx radioAlignCenter;
        private Teltavik . Slp . UI . WinControls . RadioButtonEx radioAlignRight;
        /// <summary>
        /// Disposed in Dispose when it was created.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        public EditUni7HardPresetKey()
        {
            InitializeComponent();
            // ChangeControlText walks this.Controls, so it has to run after InitializeComponent
            // has created and added the controls.
            ResourceManage.ChangeControlText(this.Controls);
        }

        /// <summary>
        /// The captions are added in the order large, medium, small, and the first two are
        /// optional. Positions therefore shift: with m_bCanLarge false and m_bCanMedium true,
        /// Medium is 0 and Small is 1. That is why GetKeySizeIndex finds captions by text and not
        /// by a fixed index.
        /// </summary>
        private void InitKeySizeCombox()
        {
            this.comboBoxKeySize.Items.Clear();
            if (m_bCanLarge)
                this.comboBoxKeySize.Items.Add(ResourceManage.GetString("KeyLarge"));
            if (m_bCanMedium)
                this.comboBoxKeySize.Items.Add(ResourceManage.GetString("KeyMedium"));
            this.comboBoxKeySize.Items.Add(ResourceManage.GetString("KeySmall"));

            // Enables the size combo after it has been filled.
            this.comboBoxKeySize.Enabled = true;
        }

        //初始化按键类型
        private void InitKeyTypeCombox(bool bLinkedCateGory)
        {
            this.m_aKeyTypes.Clear();
            this.m_aKeyTypeIndexes.Clear();

            // nValue is the stored type id from column 7. The loop below selects the combo entry
            // with that id.
            int nValue = 0;
            SlpFieldList KeyTypeList = null;

            // Both table ids read the same column and the same type list.
            if (this.m_nTableId == SlpDataTableId.PresetKeys)
            {
                nValue = m_tablePresetKeys.GetNumericValue(m_rowKey , 7);
                KeyTypeList = this.m_PresetKeySettings.m_aKeyTypesUni7;
            }
            else if (this.m_nTableId == SlpDataTableId.PresetKeys2)
            {
                nValue = m_tablePresetKeys.GetNumericValue(m_rowKey , 7);
                KeyTypeList = this.m_PresetKeySettings.m_aKeyTypesUni7;
            }

            // Flag 0 of each field holds its KeyTypeMeaning, and a field is listed only when
            // m_bIsEnabled is set. Load passes false here, so there every enabled type is listed.
            for (int i = 0 ; i < KeyTypeList.m_aFields.Count ; i++)
            {
                SlpField field = (SlpField) KeyTypeList.m_aFields[i];
                SlpApp.KeyTypeMeaning keyMeaning = (SlpApp.KeyTypeMeaning) field.GetFlag(0);

                // With bLinkedCateGory set, Function types are left out except the one with id 0.
                if (bLinkedCateGory)
                {
                    //<种别>
                    if (keyMeaning != KeyTypeMeaning.Function)
                    {
                        if (field.m_bIsEnabled)
                        {
                            m_aKeyTypes.Add(field);
                            m_aKeyTypeIndexes.Add(field.m_nId);
                        }
                    }
                    else if (keyMeaning == KeyTypeMeaning.Function && field.m_nId == 0 && field.m_bIsEnabled)
                    {
                        m_aKeyTypes.Add(field);
                        m_aKeyTypeIndexes.Add(field.m_nId);
                    }
                    //</种别>		
                }
                else
                {
                    if (field.m_bIsEnabled)
                    {
                        this.m_aKeyTypes.Add(field);
                        this.m_aKeyTypeIndexes.Add(field.m_nId);
                    }
                }
            }

            // Each SelectedIndex assignment below raises comboBoxKeyType_SelectedIndexChanged,
            // which runs RefreshDataText with whatever numTextKeyData holds at that moment.
            this.comboBoxKeyType.Items.Clear();
            foreach (SlpField field in this.m_aKeyTypes)
            {
                this.comboBoxKeyType.Items.Add(field.m_sName);
                // Selects the entry whose id equals the stored type in column 7. If no entry
                // matches, nothing is selected.
                if (field.m_nId == nValue)
                    this.comboBoxKeyType.SelectedIndex = this.comboBoxKeyType.Items.Count - 1;
            }

            // A function key is fixed to the first listed type and the user cannot change it.
            if (this.m_bIsFunctionKey)
            {
                this.comboBoxKeyType.SelectedIndex = 0;
                this.comboBoxKeyType.Enabled = false;
            }
        }

        //初始化种别ID
        private void InitCategoryCombox()
        {
            int nSelect = 0;
            int nValue = 0;
            int nColumn = 0;
            if (m_nTableId == SlpDataTableId.PresetKeys)
                nColumn = 8;
            else if (m_nTableId == SlpDataTableId.PresetKeys2)
                nColumn = 8;
            else
                return;

            // Column 8 holds the category value here. For other key types the same column holds
            // the key data.
            nValue = this.m_tablePresetKeys.GetNumericValue(m_rowKey, nColumn);
            this.comboBoxCategory.Items.Clear();
            foreach (SlpFieldValue value in this.m_aCategoryList)
            {
                this.comboBoxCategory.Items.Add(value.m_sName);
                if (nValue == value.m_nValue)
                    nSelect = this.comboBoxCategory.Items.Count - 1;
            }

            // With no match the first category is selected. With an empty list nothing is
            // selected.
            if (this.comboBoxCategory.Items.Count > nSelect)
                this.comboBoxCategory.SelectedIndex = nSelect;
        }

        /// <summary>
        /// Returns every image record sorted by its number in column 0. Column 1 is the caption and
        /// column 4 the picture bytes.
        /// </summary>
        private ArrayList GetAllImage()
        {
            ArrayList aRecords = null;
            // Column 0 of each record is the image number, column 1 the caption and column 4 the
            // picture bytes.
            this.m_SlpClient.GetAllRecords(SlpDataTableId.Images, null, out aRecords);
            
            // Sorting in ascending number order decides which record a caption lookup meets first
            // when captions repeat.
            IComparer comparer = new Teltavik . Slp . Utils . ArrayComparerByNumeric(0);
            aRecords . Sort(comparer);

            return aRecords;
        }

        /// <summary>
        /// Item 0 is always the "none" entry. Images are listed only when column 1 of the key row
        /// is 0 to 2; otherwise "none" is the only choice.
        /// </summary>
        private void RefreshImageCombox(int nKeySize)
        {
            this.comboBoxImageId.Items.Clear();
            this.comboBoxImageId.Items.Add(ResourceManage.GetString("TitleNone"));

            // The images are listed only when the value in column 1 lies in 0 to 2. Otherwise a
            // stored image number cannot be selected, even by SetImageComboValue.
            int nType = this.m_tablePresetKeys.GetNumericValue(this.m_rowKey, 1);
            if (nType >= 0 && nType <= 2)
            {
                foreach (ArrayList aRecord in m_aImageList)
                {
                    this.comboBoxImageId.Items.Add(aRecord[1].ToString());
                }
            }

            // The "none" item is always present, so this branch always runs. Selecting index 0
            // raises comboBoxImageId_SelectedIndexChanged, which sets m_ImageNo to 0 and clears
            // the picture. Any rebuild therefore drops the chosen image.
            if (this.comboBoxImageId.Items.Count > 0)
            {
                this.comboBoxImageId.SelectedIndex = 0;
            }
        }
       
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // components holds designer-created components that are not child controls.
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUni7HardPresetKey));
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
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextKeyData = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.comboBoxCategory = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.textKeyText = new System.Windows.Forms.TextBox();
            this.buttonFont = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonColor = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.panelKeyPreview = new System.Windows.Forms.Panel();
            this.button1 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panelAlign = new System.Windows.Forms.Panel();
            this.radioAlignLeft = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioAlignCenter = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioAlignRight = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.panelAlign.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxKeyType
            // 
            this.comboBoxKeyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxKeyType.ItemHeight = 15;
            this.comboBoxKeyType.Location = new System.Drawing.Point(102, 14);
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
            this.buttonSelect.ButtonType = ( (Teltavik . Slp . UI.WinControls.ButtonEx.ButtonTypes) 159 );
            this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelect.Image = ( (System.Drawing.Image)( resources.GetObject("buttonSelect.Image") ) );
            this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelect.Location = new System.Drawing.Point(190, 42);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 15;
            this.buttonSelect.Tag = "0";
            this.buttonSelect.Text = "Select...";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCopyText
            // 
            this.buttonCopyText.BackImage = null;
            this.buttonCopyText.ButtonType = ( (Teltavik . Slp . UI.WinControls.ButtonEx.ButtonTypes) 48 );
            this.buttonCopyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCopyText.Image = ( (System.Drawing.Image)( resources.GetObject("buttonCopyText.Image") ) );
            this.buttonCopyText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopyText.Location = new System.Drawing.Point(262, 42);
            this.buttonCopyText.Name = "buttonCopyText";
            this.buttonCopyText.Size = new System.Drawing.Size(62, 30);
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
            this.labelKeyText.Location = new System.Drawing.Point(102, 75);
            this.labelKeyText.Name = "labelKeyText";
            this.labelKeyText.Size = new System.Drawing.Size(230, 34);
            this.labelKeyText.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 121);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 30);
            this.label2.TabIndex = 18;
            this.label2.Text = "Key Text";
            // 
            // comboBoxKeySize
            // 
            this.comboBoxKeySize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxKeySize.ItemHeight = 15;
            this.comboBoxKeySize.Location = new System.Drawing.Point(102, 213);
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
            this.label3.Location = new System.Drawing.Point(8, 213);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 22);
            this.label3.TabIndex = 21;
            this.label3.Text = "Key Size";
            // 
            // buttonEditImage
            // 
            this.buttonEditImage.BackImage = null;
            this.buttonEditImage.ButtonType = ( (Teltavik . Slp . UI.WinControls.ButtonEx.ButtonTypes) 74 );
            this.buttonEditImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonEditImage.Image = ( (System.Drawing.Image)( resources.GetObject("buttonEditImage.Image") ) );
            this.buttonEditImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEditImage.Location = new System.Drawing.Point(394, 237);
            this.buttonEditImage.Name = "buttonEditImage";
            this.buttonEditImage.Size = new System.Drawing.Size(62, 30);
            this.buttonEditImage.TabIndex = 22;
            this.buttonEditImage.Tag = "0";
            this.buttonEditImage.Text = "&Edit Image...";
            this.buttonEditImage.UseVisualStyleBackColor = false;
            this.buttonEditImage.Click += new System.EventHandler(this.buttonEditImage_Click);
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pictureBoxImage.Location = new System.Drawing.Point(102, 293);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(120, 111);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxImage.TabIndex = 23;
            this.pictureBoxImage.TabStop = false;
            // 
            // comboBoxImageId
            // 
            this.comboBoxImageId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxImageId.ItemHeight = 15;
            this.comboBoxImageId.Location = new System.Drawing.Point(102, 247);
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
            this.label4.Location = new System.Drawing.Point(8, 247);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 20);
            this.label4.TabIndex = 25;
            this.label4.Text = "Image No.";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) ) );
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ( (Teltavik . Slp . UI.WinControls.ButtonEx.ButtonTypes) 152 );
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ( (System.Drawing.Image)( resources.GetObject("buttonOK.Image") ) );
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(223, 521);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 30;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) ) );
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ( (Teltavik . Slp . UI.WinControls.ButtonEx.ButtonTypes) 35 );
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ( (System.Drawing.Image)( resources.GetObject("buttonCancel.Image") ) );
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(291, 521);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 31;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // numTextKeyData
            // 
            this.numTextKeyData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextKeyData.Location = new System.Drawing.Point(102, 46);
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
            this.comboBoxCategory.Location = new System.Drawing.Point(102, 46);
            this.comboBoxCategory.MaxDropDownItems = 40;
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(140, 23);
            this.comboBoxCategory.TabIndex = 35;
            this.comboBoxCategory.Visible = false;
            // 
            // textKeyText
            // 
            this.textKeyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textKeyText.Location = new System.Drawing.Point(102, 117);
            this.textKeyText.Multiline = true;
            this.textKeyText.Name = "textKeyText";
            this.textKeyText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textKeyText.Size = new System.Drawing.Size(227, 74);
            this.textKeyText.TabIndex = 41;
            this.textKeyText.TextChanged += new System.EventHandler(this.textKeyText_TextChanged);
            // 
            // buttonFont
            // 
            this.buttonFont.BackImage = null;
            this.buttonFont.ButtonType = ( (Teltavik . Slp . UI.WinControls.ButtonEx.ButtonTypes) 87 );
            this.buttonFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonFont.Image = ( (System.Drawing.Image)( resources.GetObject("buttonFont.Image") ) );
            this.buttonFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFont.Location = new System.Drawing.Point(326, 273);
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Size = new System.Drawing.Size(62, 30);
            this.buttonFont.TabIndex = 16;
            this.buttonFont.Tag = "0";
            this.buttonFont.Text = "Font...";
            this.buttonFont.UseVisualStyleBackColor = false;
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // buttonColor
            // 
            this.buttonColor.BackImage = null;
            this.buttonColor.ButtonType = ( (Teltavik . Slp . UI.WinControls.ButtonEx.ButtonTypes) 36 );
            this.buttonColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonColor.Image = ( (System.Drawing.Image)( resources.GetObject("buttonColor.Image") ) );
            this.buttonColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor.Location = new System.Drawing.Point(394, 273);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(62, 30);
            this.buttonColor.TabIndex = 16;
            this.buttonColor.Tag = "0";
            this.buttonColor.Text = "Color...";
            this.buttonColor.UseVisualStyleBackColor = false;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(330, 312);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 16);
            this.label5.TabIndex = 39;
            this.label5.Text = "Preview";
            // 
            // panelKeyPreview
            // 
            this.panelKeyPreview.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelKeyPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelKeyPreview.Location = new System.Drawing.Point(330, 336);
            this.panelKeyPreview.Name = "panelKeyPreview";
            this.panelKeyPreview.Size = new System.Drawing.Size(212, 172);
            this.panelKeyPreview.TabIndex = 42;
            this.panelKeyPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelKeyPreview_Paint);
            // 
            // button1
            // 
            this.button1.BackImage = null;
            this.button1.ButtonType = ( (Teltavik . Slp . UI.WinControls.ButtonEx.ButtonTypes) 165 );
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button1.Image = ( (System.Drawing.Image)( resources.GetObject("button1.Image") ) );
            this.button1.Location = new System.Drawing.Point(326, 237);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(62, 30);
            this.button1.TabIndex = 43;
            this.button1.Text = "Search";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // panelAlign
            // 
            this.panelAlign.Controls.Add(this.radioAlignLeft);
            this.panelAlign.Controls.Add(this.radioAlignCenter);
            this.panelAlign.Controls.Add(this.radioAlignRight);
            this.panelAlign.Location = new System.Drawing.Point(335, 117);
            this.panelAlign.Name = "panelAlign";
            this.panelAlign.Size = new System.Drawing.Size(130, 86);
            this.panelAlign.TabIndex = 44;
            // 
            // radioAlignLeft
            // 
            this.radioAlignLeft.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioAlignLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioAlignLeft.Location = new System.Drawing.Point(3, 3);
            this.radioAlignLeft.Name = "radioAlignLeft";
            this.radioAlignLeft.Size = new System.Drawing.Size(120, 24);
            this.radioAlignLeft.TabIndex = 5;
            this.radioAlignLeft.Text = "Left";
            this.radioAlignLeft.CheckedChanged += new System.EventHandler(this.radioAlign_CheckedChanged);
            // 
            // radioAlignCenter
            // 
            this.radioAlignCenter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioAlignCenter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioAlignCenter.Location = new System.Drawing.Point(3, 28);
            this.radioAlignCenter.Name = "radioAlignCenter";
            this.radioAlignCenter.Size = new System.Drawing.Size(120, 24);
            this.radioAlignCenter.TabIndex = 4;
            this.radioAlignCenter.Text = "Center";
            this.radioAlignCenter.CheckedChanged += new System.EventHandler(this.radioAlign_CheckedChanged);
            // 
            // radioAlignRight
            // 
            this.radioAlignRight.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioAlignRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioAlignRight.Location = new System.Drawing.Point(3, 54);
            this.radioAlignRight.Name = "radioAlignRight";
            this.radioAlignRight.Size = new System.Drawing.Size(120, 24);
            this.radioAlignRight.TabIndex = 3;
            this.radioAlignRight.Text = "Right";
            this.radioAlignRight.CheckedChanged += new System.EventHandler(this.radioAlign_CheckedChanged);
            // 
            // EditUni7HardPresetKey
            // 
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(572, 563);
            this.Controls.Add(this.panelAlign);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panelKeyPreview);
            this.Controls.Add(this.textKeyText);
            this.Controls.Add(this.comboBoxCategory);
            this.Controls.Add(this.numTextKeyData);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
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
            this.Controls.Add(this.buttonFont);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.label5);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject("$this.Icon") ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUni7HardPresetKey";
            this.ShowInTaskbar = false;
            this.Text = "Edit Preset Key";
            this.Load += new System.EventHandler(this.EditUni7HardPresetKey_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.panelAlign.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void EditUni7HardPresetKey_Load(object sender, EventArgs e)
        {
            try
            {
                // ModifyFonts takes the label font by reference, so the adjusted font has to be
                // assigned back to the label.
                Font labelFont = this.labelKeyText.Font;
                SlpUtils.ModifyFonts(ref labelFont);
                this.labelKeyText.Font = labelFont;
                SlpUtils.ModifyFonts(this.textKeyText);

                // The picture box stays hidden. It only holds the selected image for the preview
                // paint to draw.
                this.pictureBoxImage.Visible = false;

                // Copies the default columns (16-22 and 25-28) over the working columns before
                // anything below reads the row. The editor then starts from the defaults.
                if (m_bIsDefault)
                {
                    ReplaceDefaultValue();
                }

                #region 加载数值

                // Must run before any paint, because the preview reads m_fScaling. It depends on
                // m_fWidth and m_nPresetKeySize having been set by the caller before Show.
                GetScaling();

                // The image list must be loaded before RefreshImageCombox and SetImageComboValue,
                // which both look up records in it.
                m_aImageList = this.GetAllImage();

                // The size captions must exist before GetKeySizeIndex looks them up below.
                InitKeySizeCombox();
                //Initialize the key type combobox.
                this.InitKeyTypeCombox(false);
               
                // Column 8 holds the key data and column 6 the stored size code.
                if (this.m_nTableId == SlpDataTableId.PresetKeys)
                {
                    this.numTextKeyData.NumValue = this.m_tablePresetKeys.GetNumericValue(this.m_rowKey, 8);
                    this.m_nKeySize = this.m_tablePresetKeys.GetNumericValue(this.m_rowKey, 6);
                }
                else if (this.m_nTableId == SlpDataTableId.PresetKeys2)
                {
                    this.numTextKeyData.NumValue = this.m_tablePresetKeys.GetNumericValue(this.m_rowKey, 8);
                    this.m_nKeySize = this.m_tablePresetKeys.GetNumericValue(this.m_rowKey, 6);
                }

                // Returns -1 when the matching caption was not added, for example when m_bCanLarge
                // is false and the stored size is 1. Setting -1 leaves no size selected.
                this.comboBoxKeySize.SelectedIndex = this.GetKeySizeIndex(this.m_nKeySize);

                // Rebuilding the list resets the selection to "none". The stored image is selected
                // afterwards by SetImageComboValue.
                RefreshImageCombox(this.comboBoxKeySize.SelectedIndex);

                // Column 10 holds the stored image number and column 9 the key text.
                string sKeyText = "";
                if (this.m_nTableId == SlpDataTableId.PresetKeys)
                {
                    this.SetImageComboValue(this.m_tablePresetKeys.GetNumericValue(this.m_rowKey, 10));
                    sKeyText = this.m_tablePresetKeys.GetStringValue(this.m_rowKey, 9);
                }
                else if (this.m_nTableId == SlpDataTableId.PresetKeys2)
                {
                    this.SetImageComboValue(this.m_tablePresetKeys.GetNumericValue(this.m_rowKey, 10));
                    sKeyText = this.m_tablePresetKeys.GetStringValue(this.m_rowKey, 9);
                }

                // Index 1 of the key type list is taken as the PLU type. An empty stored text is
                // filled from the PLU's two description lines, or stays empty when no PLU matches.
                if (this.comboBoxKeyType.SelectedIndex == 1 && sKeyText == "") // Plu&1000000
                {
                    // The PLU number is the key data that was just loaded into numTextKeyData.
                    PluSummary pluSummary = this.m_SlpClient.GetPluSummary(this.numTextKeyData.NumValue);
                    if (pluSummary != null)
                    {
                        sKeyText = pluSummary.m_sDescLine1 + "\r\n" + pluSummary.m_sDescLine2;
                    }
                    else
                    {
                        sKeyText = "";
                    }
                }
                // The text box is filled after the key type and key data are set, so the stored
                // text replaces anything RefreshDataText wrote into it while the combos were
                // loading.
                this.textKeyText.Lines = EditUni3SelfPreset.ParseKeyText(sKeyText);
                this.textKeyText.Enabled = true;
                // If the stored value matches none of the three alignments, no radio button is
                // checked. The preview then draws centred text.
                KeyTextJustification justify = (KeyTextJustification) this.m_tablePresetKeys.GetNumericValue(this.m_rowKey , 24);
                this.radioAlignLeft.Checked = (justify == KeyTextJustification.Left);
                this.radioAlignCenter.Checked = (justify == KeyTextJustification.Center);
                this.radioAlignRight.Checked = (justify == KeyTextJustification.Right);
                #endregion
                // The title gets the database name appended, after " - ".
                this.Text = this.Text + " - " + m_SlpClient.GetDBName;
            }
            catch (System.Exception ex)
            {
                // Any exception while loading shows its message and leaves the form open with
                // whatever controls were already filled.
                System.Windows.Forms.MessageBox.Show(ex.Message.ToString());
            }
        }

        /// <summary>
        /// Overwrites the working columns of m_rowKey with the stored defaults: type, size,
        /// colours, alignment, font, text and image. Any failure part way through is swallowed, so
        /// the row may end up only partly replaced.
        /// </summary>
        private void ReplaceDefaultValue()
        {
            try
            {
                int nKeyType = m_tablePresetKeys.GetNumericValue(m_rowKey, 17);
                int nKeySize = m_tablePresetKeys.GetNumericValue(m_rowKey, 16);
                int nColor1 = m_tablePresetKeys.GetNumericValue(m_rowKey, 18);
                int nColor2 = m_tablePresetKeys.GetNumericValue(m_rowKey, 19);
                int nKeyJustification = m_tablePresetKeys.GetNumericValue(m_rowKey, 20);

                int nFontSize = m_tablePresetKeys.GetNumericValue(m_rowKey, 22);
                string sFontName = m_tablePresetKeys.GetStringValue(m_rowKey, 21);
                int nFontCharSet = m_tablePresetKeys.GetNumericValue(m_rowKey, 25);
                int nFontStyle = m_tablePresetKeys.GetNumericValue(m_rowKey, 26);

                string sKeyText = m_tablePresetKeys.GetStringValue(m_rowKey, 27);
                int nImageNo = m_tablePresetKeys.GetNumericValue(m_rowKey, 28);

                // Defaults map to working columns as follows: 17 goes to 7 (type), 16 to 6 (size),
                // 18 to 4 and 19 to 5 (key and text colour), and 20 to 24 (alignment).
                m_tablePresetKeys.SetValue(m_rowKey, 7, nKeyType);
                m_tablePresetKeys.SetValue(m_rowKey, 6, nKeySize);
                m_tablePresetKeys.SetValue(m_rowKey, 4, nColor1);
                m_tablePresetKeys.SetValue(m_rowKey, 5, nColor2);
                m_tablePresetKeys.SetValue(m_rowKey, 24, nKeyJustification);

                // Font defaults map as follows: 22 goes to 11 (size), 21 to 13 (name), 25 to 12
                // (character set) and 26 to 14 (style flags).
                m_tablePresetKeys.SetValue(m_rowKey, 11, nFontSize);
                m_tablePresetKeys.SetValue(m_rowKey, 13, sFontName);
                m_tablePresetKeys.SetValue(m_rowKey, 12, nFontCharSet);
                m_tablePresetKeys.SetValue(m_rowKey, 14, nFontStyle);

                // Column 27 goes to 9 (text) and column 28 to 10 (image number).
                m_tablePresetKeys.SetValue(m_rowKey, 9, sKeyText);
                m_tablePresetKeys.SetValue(m_rowKey, 10, nImageNo);
            }
            catch { }
        }

        /// <summary>
        /// Maps a stored size code (1 large, 2 medium, 5 self-service, anything else small) to its
        /// position in the size combo. It returns -1 when that caption is not in the list.
        /// </summary>
        private int GetKeySizeIndex(int nValue)
        {
            switch (nValue)
            {
                case 1:
                    return this.comboBoxKeySize.Items.IndexOf(ResourceManage.GetString("KeyLarge"));
                case 2:
                    return this.comboBoxKeySize.Items.IndexOf(ResourceManage.GetString("KeyMedium"));
                // InitKeySizeCombox adds no self-service caption. This lookup therefore gives -1
                // unless that string equals one of the three captions that were added.
                case 5:
                    return this.comboBoxKeySize.Items.IndexOf(ResourceManage.GetString("Self-Service"));
                default:
                    return this.comboBoxKeySize.Items.IndexOf(ResourceManage.GetString("KeySmall"));
            }
        }

        /// <summary>
        /// Inverse of the overload above, from caption to stored code: large 1, medium 2, small 3.
        /// Any other caption gives 5.
        /// </summary>
        private int GetKeySizeIndex(string sValue)
        {
            // Used on Save and in the preview. With no size selected, the DropDownList text is ""
            // and the result is 5. So a stored 5 loads as index -1, shows no size, and is saved
            // back as 5.
            if (sValue == ResourceManage.GetString("KeyLarge"))
                return 1;
            else if (sValue == ResourceManage.GetString("KeyMedium"))
                return 2;
            else if (sValue == ResourceManage.GetString("KeySmall"))
                return 3;
            else
                return 5;
        }

        /// <summary>
        /// Falls back to the first key type when none is selected. The dialog closes only after
        /// this handler returns, so the row is already updated when the caller sees OK.
        /// </summary>
        private void buttonOK_Click(object sender , EventArgs e)
        {
            if (this.comboBoxKeyType.SelectedIndex < 0)
            {
                this.comboBoxKeyType.SelectedIndex = 0;
            }
            // The result is set before the row is written. The form closes only after this handler
            // returns.
            this.DialogResult = DialogResult.OK;
            this.RefreshDataRow();
        }

        
        //刷新记录
        private void RefreshDataRow()
        {
            if (this.comboBoxKeyType.SelectedIndex < 0)
            {
                this.comboBoxKeyType.SelectedIndex = 0;
            }

            // Both accepted table ids map to the same columns: type 7, key data 8, text 9, image
            // 10, size 6 and alignment 24.
            int nColumnKeyType = 0;
            int nColumnKeyText = 0;
            int nColumnKeySize = 0;
            int nColumnImageNo = 0;
            int nColumnKeyData = 0;
            int nColumnJustification = 0;
            if (m_nTableId == SlpDataTableId.PresetKeys)
            {
                nColumnKeyType = 7;
                nColumnKeyText = 9;
                nColumnKeySize = 6;
                nColumnImageNo = 10;
                nColumnKeyData = 8;
                nColumnJustification = 24;
            }
            else if (m_nTableId == SlpDataTableId.PresetKeys2)
            {
                nColumnKeyType = 7;
                nColumnKeyText = 9;
                nColumnKeySize = 6;
                nColumnImageNo = 10;
                nColumnKeyData = 8;
                nColumnJustification = 24;
            }
            // The selected index also indexes m_aKeyTypeIndexes and m_aKeyTypes. All three lists
            // are filled in the same order by InitKeyTypeCombox.
            int nValue = this.comboBoxKeyType.SelectedIndex;
            if (nValue >= 0 && nValue < this.m_aKeyTypeIndexes.Count)
            {
                // The stored value is the field id from m_aKeyTypeIndexes, not the combo position.
                // For example, with types of ids 0, 1 and 4 listed, position 2 stores 4.
                this.m_tablePresetKeys.SetValue(this.m_rowKey, //主表
                    nColumnKeyType, //按键类型字段
                    (int)this.m_aKeyTypeIndexes[nValue]);  //按键类型值
                // Key types that do not show a data field always store 0 as key data.
                int nKeyData = 0;
                // m_bIsDisplay is the same flag that RefreshDataText uses to enable
                // numTextKeyData.
                if (((SlpField)m_aKeyTypes[nValue]).m_bIsDisplay)
                {
                    nKeyData = this.numTextKeyData.NumValue; //Keydata的值
                }
                this.m_tablePresetKeys.SetValue(this.m_rowKey, nColumnKeyData, nKeyData);
            }

            // An empty text on the PLU type is stored as a single space. On reload it is then not
            // "" and is not replaced by the PLU description.
            if (this.comboBoxKeyType.SelectedIndex == 1 && this.textKeyText.Text == "") // Plu&1000000
            {
                this.m_tablePresetKeys.SetValue(this.m_rowKey, nColumnKeyText, " ");
            }
            else
            {
                // The first line is always kept, even when empty. Later empty lines are dropped
                // and the rest are joined with "\n". For example, lines "A", "", "B" are stored as
                // "A\nB".
                string[] aLines = this.textKeyText.Lines;
                string sText = "";
                bool bFirstLine = true;
                foreach (string line in aLines)
                {
                    if (bFirstLine)
                    {
                        sText += line;
                        bFirstLine = false;
                    }
                    else
                    {
                        if (line != "")
                            sText += "\n" + line;
                    }
                }

                this.m_tablePresetKeys.SetValue(this.m_rowKey, nColumnKeyText, sText);
            }
            // When no alignment is checked, Left is stored.
            if (this.radioAlignCenter.Checked)
            {
                this.m_tablePresetKeys.SetValue(this.m_rowKey, nColumnJustification, (int)KeyTextJustification.Center);
            }
            else if (this.radioAlignRight.Checked)
            {
                this.m_tablePresetKeys.SetValue(this.m_rowKey, nColumnJustification, (int)KeyTextJustification.Right);
            }
            else
            {
                this.m_tablePresetKeys.SetValue(this.m_rowKey, nColumnJustification, (int)KeyTextJustification.Left);
            }
            // The code stored here (1, 2, 3 or 5) also becomes m_nPresetKeySize for the caller.
            int nKeySizeIndex = GetKeySizeIndex(this.comboBoxKeySize.Text);
            this.m_tablePresetKeys.SetValue(this.m_rowKey, nColumnKeySize, nKeySizeIndex);
            m_nPresetKeySize = nKeySizeIndex;
            // m_ImageNo is 0 when "none" is selected or when no image caption matched.
            this.m_tablePresetKeys.SetValue(this.m_rowKey, nColumnImageNo, m_ImageNo);
        }

        private void buttonEditImage_Click(object sender , EventArgs e)
        {
            // After the image editor closes, the list is reloaded so that new or renamed images
            // appear. Rebuilding the combo resets it to "none", so the image has to be chosen
            // again.
            ClientUtils.DoImage(SlpDataTableId.Images);
            m_aImageList = this.GetAllImage();
            this.RefreshImageCombox(this.comboBoxKeySize.SelectedIndex);
        }

        private void comboBoxKeySize_SelectedIndexChanged(object sender , EventArgs e)
        {
            // Any size change rebuilds the image list, which also drops the chosen image back to
            // "none" and repaints.
            this.RefreshImageCombox(this.comboBoxKeySize.SelectedIndex);
            panelKeyPreview.Invalidate();
        }

        /// <summary>
        /// Image number 0 stands for no image. Records are matched by caption, so when captions
        /// repeat, the first record in number order wins. An index of -1, from a search miss, also
        /// ends with no image.
        /// </summary>
        private void comboBoxImageId_SelectedIndexChanged(object sender , EventArgs e)
        {
            if (this.comboBoxImageId.SelectedIndex == 0)	// '0' means 'no image'
            {
                m_ImageNo = 0;
                this.pictureBoxImage.Image = null;
                this.panelKeyPreview.Invalidate();
                return;
            }
            // Looks the record up by the caption currently shown in the combo.
            foreach (ArrayList aRecord in m_aImageList)
            {
                if (aRecord[1].ToString() == this.comboBoxImageId.Text)
                {
                    // The bytes in column 4 become the picture that the preview draws, and column
                    // 0 becomes the number that Save stores.
                    this.pictureBoxImage.Image = SlpUtils.GetImageFromBytes((byte[])aRecord[4]);
                    m_ImageNo = Convert.ToInt32(aRecord[0]);

                    this.panelKeyPreview.Invalidate();
                    return;
                }
            }
            m_ImageNo = 0;
            this.pictureBoxImage.Image = null;
            this.panelKeyPreview.Invalidate();
        }

        // 根据传回的图象 id 找到相应的文字
        private void SetImageComboValue(int nImageNo)
        {
            // If no record has nImageNo, sImageText stays "" and the loop below selects nothing,
            // so the selection made by RefreshImageCombox ("none") stays. For example, a stored 7
            // whose record has the caption "A" selects the "A" item, provided images are listed at
            // all.
            string sImageText = "";

            foreach (ArrayList aRecord in m_aImageList)
            {
                if (Convert.ToInt32(aRecord[0]) == nImageNo)
                {
                    sImageText = aRecord[1].ToString();
                    break;
                }
            }

            for (int i = 0 ; i < this.comboBoxImageId.Items.Count ; i ++)
            {
                // A match raises comboBoxImageId_SelectedIndexChanged, which loads the picture and
                // sets m_ImageNo from the record.
                if (sImageText == this.comboBoxImageId.Items[i].ToString())
                {
                    this.comboBoxImageId.SelectedIndex = i ;
                    return ;
                }
            }
        }

        /// <summary>
        /// 拷贝用户定义的文字到键的文字中来
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCopyText_Click(object sender , EventArgs e)
        {
            // Falls back to the key type name when the linked record gave no text.
            if (this.labelKeyText.Text.Trim() == "")
                this.textKeyText.Text = this.comboBoxKeyType.Text;
            else
                this.textKeyText.Text = this.labelKeyText.Text;
        }

        void comboBoxKeyType_SelectedIndexChanged(object sender , EventArgs e)
        {
            // Both this handler and numTextKeyData_ValueChanged run RefreshDataText, so a change
            // to either input recomputes the label, the limits and n_tableid.
            this.RefreshDataText();
        }

        /// <summary>
        /// Picks the table the key data refers to. Unlisted meanings fall back to the PLU table, so
        /// Select browses PLUs for them.
        /// </summary>
        private void GetTableMeanings(SlpApp.KeyTypeMeaning keyMeaning , ref SlpDataTableId tableid)
        {
            // OpenCategory, CloseCategory and Function are among the meanings not listed here, so
            // they take the default.
            switch (keyMeaning)
            {
                case KeyTypeMeaning.Plu:				// = 1,
                    tableid = SlpDataTableId.Plu;
                    break;
                case KeyTypeMeaning.OperatorNo:			// = 6,
                    tableid = SlpDataTableId.Operators;
                    break;
                case KeyTypeMeaning.Message: 			// = 2,
                    tableid = SlpDataTableId.Messages;
                    break;

                case KeyTypeMeaning.Scale: 			// = 3,
                    tableid = SlpDataTableId.Scales;
                    break;
                case KeyTypeMeaning.Destination: 		// = 4,
                    tableid = SlpDataTableId.Destinations;
                    break;
                case KeyTypeMeaning.PrintCode: 		// = 5,
                    tableid = SlpDataTableId.PrintCodes;
                    break;
                case KeyTypeMeaning.LabelFormat: 		// = 11,
                    tableid = SlpDataTableId.PlFormats;
                    break;
                case KeyTypeMeaning.SPFormat: 		// = 12,
                    tableid = SlpDataTableId.SPFormats;
                    break;
                case KeyTypeMeaning.ReceiptFormats: 		// = 13,
                    tableid = SlpDataTableId.ReceiptFormats;
                    break;
                case KeyTypeMeaning.JournalFormat: 		// = 14,
                    tableid = SlpDataTableId.JournalFormats;
                    break;
                case KeyTypeMeaning.TareNo: 			// = 15,
                    tableid = SlpDataTableId.Tares;
                    break;
                case KeyTypeMeaning.CurrencyNo: 		// = 16,
                    tableid = SlpDataTableId.Currencys;
                    break;
                case KeyTypeMeaning.ExchangeRateNo:	// = 17,
                    tableid = SlpDataTableId.ExchangeRates;
                    break;
                case KeyTypeMeaning.Ftp:				// = 18,
                    tableid = SlpDataTableId.FtpSetting;
                    break;
                case KeyTypeMeaning.Store:				// = 19,
                    tableid = SlpDataTableId.Stores;
                    break;
                case KeyTypeMeaning.BarcodeCtrl:		// = 20,
                    tableid = SlpDataTableId.BarcodeCtrl;
                    break;
                case KeyTypeMeaning.PeopleMeter:		// = 21,
                    tableid = SlpDataTableId.PeopleMeters;
                    break;
                case KeyTypeMeaning.HHT:				// = 22,
                    tableid = SlpDataTableId.HHT;
                    break;
                case KeyTypeMeaning.Vehicle:			// = 23,
                    tableid = SlpDataTableId.Vehicles;
                    break;
                case KeyTypeMeaning.Farmer:			// = 24,
                    tableid = SlpDataTableId.Farmer;
                    break;
                case KeyTypeMeaning.Disposal:			// = 25,
                    tableid = SlpDataTableId.Disposal;
                    break;
                case KeyTypeMeaning.SRNo:				// = 26,
                    tableid = SlpDataTableId.SerialRecords;
                    break;
                case KeyTypeMeaning.TestFunction:		// = 27,
                    tableid = SlpDataTableId.TestFunction;
                    break;
                case KeyTypeMeaning.AlipayChange:		// = 28, 支付宝转账
                    tableid = SlpDataTableId.CrashRecover;
                    break;
                case KeyTypeMeaning.Weixin:			// = 29, 微信支付码
                    tableid = SlpDataTableId.CrashWrite;
                    break;
                case KeyTypeMeaning.MemberPay:			// = 31,
                    tableid = SlpDataTableId.MemberPay;
                    break;
                case KeyTypeMeaning.CardPay:			// = 30,
                    tableid = SlpDataTableId.CardPay;
                    break;
                default:
                    tableid = SlpDataTableId.Plu;
                    break;
            }
        }
        
        /// <summary>
        /// Set only by RefreshDataText through GetTableMeanings. buttonSelect_Click and the label
        /// of the message-like types read it, so it follows the last selected type.
        /// </summary>
        SlpDataTableId n_tableid;
        /// <summary>
        /// Rebuilds the description label from the key type and key data. It runs on every type or
        /// data change, and it also sets n_tableid, which buttonSelect_Click uses.
        /// </summary>
        private void RefreshDataText()
        {
            int nValue = this.comboBoxKeyType.SelectedIndex;

            if (nValue >= 0 && nValue < this.m_aKeyTypes.Count)
            {
                SlpField fieldKeyType = (SlpField) this.m_aKeyTypes[nValue];
                SlpApp.KeyTypeMeaning keyMeaning = (SlpApp.KeyTypeMeaning) fieldKeyType.GetFlag(0);
                // Runs before the switch because the Message, Scale, Destination and PrintCode
                // branch formats its label from n_tableid.
                GetTableMeanings(keyMeaning, ref n_tableid);
                switch (keyMeaning)
                {
                    case KeyTypeMeaning.Plu: // = 1,
                        PluSummary plu = this.m_SlpClient.GetPluSummary(this.numTextKeyData.NumValue);
                        if (plu != null)
                        {
                            // With the PersonnelChange setting on, only the first description line
                            // is shown. Otherwise both lines are shown, joined by a line break.
                            if (SlpUtils.GetSetting(SlpSettingId.PersonnelChange))
                                this.labelKeyText.Text = plu.m_sDescLine1;
                            else
                                this.labelKeyText.Text = plu.m_sDescLine1 + "\r\n" + plu.m_sDescLine2;
                            // For PLU and operator types, the key text is overwritten whenever the
                            // key data changes, which replaces anything typed before.
                            this.textKeyText.Text = labelKeyText.Text;
                        }
                        else
                        {
                            this.labelKeyText.Text = "";
                            this.textKeyText.Text = labelKeyText.Text;
                        }
                        break;
                    case KeyTypeMeaning.OperatorNo: // = 6,
                        // Each call reads the whole operator table again.
                        this.labelKeyText.Text = this.GetOperatorNameByNo(numTextKeyData.NumValue);
                        this.textKeyText.Text = labelKeyText.Text;
                        break;
                    case KeyTypeMeaning.Message: 			
                    case KeyTypeMeaning.Scale: 			
                    case KeyTypeMeaning.Destination: 		
                    case KeyTypeMeaning.PrintCode:
                        // For example, key data 12 gives the table's display name followed by "
                        // #12". The key text is left as it was.
                        this.labelKeyText.Text = string.Format("{0} #{1}", SlpUtils.GetSlpDataTableName(n_tableid), numTextKeyData.NumValue);
                        break;

                    // Category types show the category combo's data instead of a text description.
                    case KeyTypeMeaning.OpenCategory:		// = 8,
                    case KeyTypeMeaning.CloseCategory: 	// = 10,
                        this.InitCategoryCombox();
                        this.labelKeyText.Text = "";
                        break;
                    default:
                        if (fieldKeyType.m_bIsDisplay)
                        {
                            // Shows the type name, followed by the key data formatted with the
                            // type's decimal digits when the type has a data field.
                            this.labelKeyText.Text = string.Format("{0} {1}", fieldKeyType.m_sName, SlpConvert.Int2String(numTextKeyData.NumValue, fieldKeyType.m_nDecPtDigits));
                        }
                        else
                        {
                            this.labelKeyText.Text = fieldKeyType.m_sName;
                        }
                        break;
                }

                this.buttonCopyText.Enabled = true;
                // Depends on the enum's numeric order: Plu to OperatorNo and LabelFormat to
                // MemberPay are the types that have a record table to pick from.
                this.buttonSelect.Enabled = ((KeyTypeMeaning.Plu <= keyMeaning && keyMeaning <= KeyTypeMeaning.OperatorNo) || (KeyTypeMeaning.LabelFormat <= keyMeaning && keyMeaning <= KeyTypeMeaning.MemberPay));

                // The key data limits and decimal digits follow the selected type.
                this.numTextKeyData.MaximumValue = (int)fieldKeyType.m_nMaxValue;
                this.numTextKeyData.MinimumValue = (int)fieldKeyType.m_nMinValue;
                this.numTextKeyData.DecPtDigits = fieldKeyType.m_nDecPtDigits;
                // Types without a data field disable entry. RefreshDataRow then stores 0 as their
                // key data.
                this.numTextKeyData.Enabled = fieldKeyType.m_bIsDisplay;
            }
            else
            {
                // With no type selected, the label is cleared and both buttons are disabled. The
                // key data limits keep their last values.
                this.labelKeyText.Text = "";
                this.buttonCopyText.Enabled = false;
                this.buttonSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Returns "" when the operator table cannot be read or no operator has that number.
        /// </summary>
        private string GetOperatorNameByNo(int nIndex)
        {
            string sResult = "";
            ArrayList aRecords = null;
            SlpErrCode nRet = this.m_SlpClient.GetAllRecords(SlpDataTableId.Operators, null, out aRecords);
            if (nRet != SlpErrCode.RET_OK)
            {
                return "";
            }

            foreach (ArrayList aRecord in aRecords)
            {
                // Column 0 is unboxed as an int and compared with the number. Column 1 of the
                // first match is the name.
                if ((int)aRecord[0] == nIndex)
                {
                    sResult = aRecord[1].ToString();
                    break;
                }
            }

            return sResult;
        }

        private void buttonSelect_Click(object sender , EventArgs e)
        {
            int nValue = this.comboBoxKeyType.SelectedIndex;
            if (nValue >= 0 && nValue < this.m_aKeyTypes.Count)
            {
                SlpField fieldKeyType = (SlpField) m_aKeyTypes[nValue];
                int nKeyType = fieldKeyType.GetFlag(0);
                int nValueSelected;
                // The current key data is passed in as the start value. n_tableid comes from the
                // last RefreshDataText, so it matches the selected type.
                SlpErrCode nRet = ClientUtils.SelectRecNoFromTable(this.m_SlpClient , this.n_tableid , numTextKeyData.NumValue, out nValueSelected);
                if (nRet == SlpErrCode.RET_OK)
                {
                    // Only a RET_OK result changes the key data; otherwise it stays as it was.
                    numTextKeyData.NumValue = nValueSelected;
                }
            }
        }

        private void numTextKeyData_ValueChanged(NumTextBoxCtrl sender , int nValue)
        {
            // Keeps the description label in step with every key data change.
            this.RefreshDataText();
        }

        private void buttonFont_Click(object sender , EventArgs e)
        {
            // DoSelectFont writes to m_rowKey itself, so the preview reads the new font straight
            // from the row.
            this.DoSelectFont(m_rowKey);
            this.panelKeyPreview.Invalidate();
        }

        /// <summary>
        /// Column 5 holds the text colour, 13 the font name and 11 the size in tenths of a point,
        /// so 10.5 pt is stored as 105. Column 12 holds the GDI character set and 14 the style
        /// flags. Nothing changes if the dialog is cancelled.
        /// </summary>
        private void DoSelectFont(System.Data.DataRow row)
        {
            System.Windows.Forms.FontDialog fontDlg = new System.Windows.Forms.FontDialog();
            if (m_nTableId == SlpDataTableId.PresetKeys)
                fontDlg.Color = Color.FromArgb(m_tablePresetKeys.GetNumericValue(row, 5));
            else if (m_nTableId == SlpDataTableId.PresetKeys2)
                fontDlg.Color = Color.FromArgb(m_tablePresetKeys.GetNumericValue(row, 5));

            fontDlg.ShowColor = true;
            // Passes 1 as the last argument to GetTextFont, where the preview paint passes
            // m_fScaling.
            if (m_nTableId == SlpDataTableId.PresetKeys)
                fontDlg.Font = EditUni7Preset.GetTextFont(m_tablePresetKeys, row, 1);
            else if (m_nTableId == SlpDataTableId.PresetKeys2)
                fontDlg.Font = EditUni7Preset.GetTextFont(m_tablePresetKeys, row, 1);

            if (fontDlg.ShowDialog() == DialogResult.OK)
            {
                // These writes go into m_rowKey as soon as the dialog is confirmed, not through
                // RefreshDataRow. They are in the row before Save is pressed.
                if (m_nTableId == SlpDataTableId.PresetKeys)
                {
                    m_tablePresetKeys.SetValue(row, 5, fontDlg.Color.ToArgb());
                    m_tablePresetKeys.SetValue(row, 13, fontDlg.Font.Name);
                    m_tablePresetKeys.SetValue(row, 11, (int)(fontDlg.Font.Size * 10));
                    m_tablePresetKeys.SetValue(row, 12, (int)fontDlg.Font.GdiCharSet);
                }
                else if (m_nTableId == SlpDataTableId.PresetKeys2)
                {
                    m_tablePresetKeys.SetValue(row, 5, fontDlg.Color.ToArgb());
                    m_tablePresetKeys.SetValue(row, 13, fontDlg.Font.Name);
                    m_tablePresetKeys.SetValue(row, 11, (int)(fontDlg.Font.Size * 10));
                    m_tablePresetKeys.SetValue(row, 12, (int)fontDlg.Font.GdiCharSet);
                }

                // Style flags: bold 0x1, strikeout 0x10, italic 0x100, underline 0x1000. For
                // example, bold italic is 0x101 = 257.
                int nValue = 0;
                if (fontDlg.Font.Bold)
                {
                    nValue += 0x00000001;
                }
                if (fontDlg.Font.Strikeout)
                {
                    nValue += 0x00000010;
                }

                if (fontDlg.Font.Italic)
                {
                    nValue += 0x00000100;
                }
                if (fontDlg.Font.Underline)
                {
                    nValue += 0x00001000;
                }

                // Column 14 receives the style flags computed above.
                if (m_nTableId == SlpDataTableId.PresetKeys)
                    m_tablePresetKeys.SetValue(row, 14, nValue);
                else if (m_nTableId == SlpDataTableId.PresetKeys2)
                    m_tablePresetKeys.SetValue(row, 14, nValue);

                panelKeyPreview.Invalidate();
            }
        }

        private void buttonColor_Click(object sender , EventArgs e)
        {
            this.DoSelectColor(this.m_rowKey);
            this.panelKeyPreview.Invalidate();
        }

        /// <summary>
        /// Column 4 holds the key colour as an ARGB integer. Nothing changes if the dialog is
        /// cancelled.
        /// </summary>
        private void DoSelectColor(System.Data.DataRow row)
        {
            System.Windows.Forms.ColorDialog clrDlg = new System.Windows.Forms.ColorDialog();
            // A new empty set of 16 custom colours is given to the dialog on each call.
            clrDlg.CustomColors = new int[16];
            if (m_nTableId == SlpDataTableId.PresetKeys)
                clrDlg.Color = Color.FromArgb(m_tablePresetKeys.GetNumericValue(row, 4));
            else if (m_nTableId == SlpDataTableId.PresetKeys2)
                clrDlg.Color = Color.FromArgb(m_tablePresetKeys.GetNumericValue(row, 4));

            if (clrDlg.ShowDialog() == DialogResult.OK)
            {
                // As with the font, the colour goes into the row at once, before Save.
                if (m_nTableId == SlpDataTableId.PresetKeys)
                    m_tablePresetKeys.SetValue(row, 4, clrDlg.Color.ToArgb());
                else if (m_nTableId == SlpDataTableId.PresetKeys2)
                    m_tablePresetKeys.SetValue(row, 4, clrDlg.Color.ToArgb());
                panelKeyPreview.Invalidate();
            }
        }

        /// <summary>
        /// Paints the key preview in millimetres, scaled by m_fScaling, so m_fWidth and m_fHeight
        /// are millimetre sizes of the key's own cell. The chosen size is drawn relative to
        /// m_nPresetKeySize, the size of the cell the key comes from.
        /// </summary>
        private void panelKeyPreview_Paint(object sender , System.Windows.Forms.PaintEventArgs e)
        {
            // With millimetre units and PageScale m_fScaling, one drawing unit is m_fScaling mm.
            // For example, at 0.5 a 46 mm key is drawn 23 mm wide.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter ;			
            e.Graphics.PageScale = m_fScaling;			
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality ;

            // The rectangle starts at the cell size. Each case below resizes it only when the
            // chosen size differs from m_nPresetKeySize, and the same code leaves it unchanged.
            RectangleF rect = new RectangleF(0 , 0 , m_fWidth , m_fHeight);

            // The codes here come from the combo caption: 1 is large, 2 medium, 3 small. A caption
            // that matches none of these gives 5, and then the rectangle stays at m_fWidth by
            // m_fHeight.
            switch (this.GetKeySizeIndex(this.comboBoxKeySize.Text))
            {
                case 1:	// Large
                    // A large key on a small cell is twice as wide and twice as tall. For example,
                    // a 20 x 15 cell draws at 40 x 30.
                    if (m_nPresetKeySize == 3)
                    {
                        rect.Width = m_fWidth * 2;
                        rect.Height = m_fHeight * 2;
                    }
                    else  if (m_nPresetKeySize == 2)
                    {
                        rect.Height = m_fHeight * 2;
                    }
                    break;
                case 2:	// Medium
                    // A medium key on a small cell doubles only the width. For example, 20 x 15
                    // draws at 40 x 15.
                    if (m_nPresetKeySize == 3)
                    {
                        rect.Width = m_fWidth * 2;
                    }
                    else if (m_nPresetKeySize == 1)
                    {
                        // A medium key on a large cell keeps the width and halves the height. For
                        // example, 20 x 15 draws at 20 x 7.5.
                        rect.Height = m_fHeight / 2;
                    }
                    break;
                case 3:	// Small
                    // A small key on a medium cell halves only the width. For example, 40 x 15
                    // draws at 20 x 15.
                    if (m_nPresetKeySize == 2)
                    {
                        rect.Width = m_fWidth / 2;
                    }
                    else if (m_nPresetKeySize == 1)
                    {
                        // A small key on a large cell halves both sides. For example, 20 x 15
                        // draws at 10 x 7.5.
                        rect.Width = m_fWidth / 2;
                        rect.Height = m_fHeight / 2;
                    }
                    break;
            }
            // With a picture, the image fills the rectangle and the text is drawn over it without
            // the rounded border. Column 5 is the text colour and column 4 the key colour.
            if (this.pictureBoxImage.Image != null)
            {
                e.Graphics.DrawImage(this.pictureBoxImage.Image, rect);
                if (m_nTableId == SlpDataTableId.PresetKeys)
                {
                    Brush bFont = new SolidBrush(Color.FromArgb(m_tablePresetKeys.GetNumericValue(m_rowKey, 5)));
                    String strText = textKeyText.Text;
                    // Passing m_fScaling to GetTextFont keeps the text size in step with the
                    // scaled page.
                    Font font = EditUni7Preset.GetTextFont(m_tablePresetKeys, m_rowKey, m_fScaling);
                    StringFormat format = new StringFormat();
                    format.Alignment = GetStringAlignment();
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(strText, font, bFont, rect, format);
                    font.Dispose();
                }
                else if (m_nTableId == SlpDataTableId.PresetKeys2)
                {
                    Brush bFont = new SolidBrush(Color.FromArgb(m_tablePresetKeys.GetNumericValue(m_rowKey, 5)));
                    String strText = textKeyText.Text;
                    Font font = EditUni7Preset.GetTextFont(m_tablePresetKeys, m_rowKey, m_fScaling);
                    StringFormat format = new StringFormat();
                    format.Alignment = GetStringAlignment();
                    format.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(strText, font, bFont, rect, format);
                    font.Dispose();
                }
            }
            else if (m_nTableId == SlpDataTableId.PresetKeys)
            {
                // Without a picture, the key colour from column 4 goes to DrawRoundedRect with
                // corner value 1.8, and the text is then drawn over that rectangle.
                Brush bBorder = new SolidBrush(Color.FromArgb(m_tablePresetKeys.GetNumericValue(m_rowKey, 4)));
                EditUni3SelfPreset.DrawRoundedRect(e.Graphics, bBorder, (float)0, (float)0, rect.Width, rect.Height, (float)1.8);

                Brush bFont = new SolidBrush(Color.FromArgb(m_tablePresetKeys.GetNumericValue(m_rowKey, 5)));
                String strText = textKeyText.Text;
                Font font = EditUni7Preset.GetTextFont(m_tablePresetKeys, m_rowKey, m_fScaling);
                StringFormat format = new StringFormat();
                format.Alignment = GetStringAlignment();
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(strText, font, bFont, rect, format);
                font.Dispose();
            }
            else if (m_nTableId == SlpDataTableId.PresetKeys2)
            {
                Brush bBorder = new SolidBrush(Color.FromArgb(m_tablePresetKeys.GetNumericValue(m_rowKey, 4)));
                EditUni3SelfPreset.DrawRoundedRect(e.Graphics, bBorder, (float)0, (float)0, rect.Width, rect.Height, (float)1.8);
                Brush bFont = new SolidBrush(Color.FromArgb(m_tablePresetKeys.GetNumericValue(m_rowKey, 5)));
                String strText = textKeyText.Text;
                Font font = EditUni7Preset.GetTextFont(m_tablePresetKeys, m_rowKey, m_fScaling);
                StringFormat format = new StringFormat();
                format.Alignment = GetStringAlignment();
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(strText, font, bFont, rect, format);
                font.Dispose();
            }
            e.Dispose();
        }

        /// <summary>
        /// Shrinks the preview so a wide key still fits the preview panel. Width 23 is the limit
        /// for size 3, and 23 * 2.15 = 49.45 for sizes 1 and 2. For example, size 3 at 46 mm gives
        /// 23 / 46 = 0.5, and size 2 at 98.9 mm gives 49.45 / 98.9 = 0.5. In every other case the
        /// scale stays 1.
        /// </summary>
        private void GetScaling()
        {
            // Only one of the three size tests can hold for a given m_nPresetKeySize, so at most
            // one assignment runs.
            if (m_nTableId == SlpDataTableId.PresetKeys2)
            {
                if (m_nPresetKeySize == 3 && m_fWidth > nConstWidth)
                {
                    m_fScaling = (float)(nConstWidth / m_fWidth);
                }
                if (m_nPresetKeySize == 2 && m_fWidth > nConstWidth * 2.15)
                {
                    m_fScaling = (float)((nConstWidth * 2.15) / m_fWidth);
                }
                if (m_nPresetKeySize == 1 && m_fWidth > nConstWidth * 2.15)
                {
                    m_fScaling = (float)((nConstWidth * 2.15) / m_fWidth);
                }
            }
        }


        /// <summary>
        /// Converts typed text with ConvertToBig5 and restores the caret. Setting Text raises this
        /// event again, but the second pass finds no change and stops.
        /// </summary>
        private void textKeyText_TextChanged(object sender , EventArgs e)
        {
            string textKeyTextstring = textKeyText.Text;
            string textKeyTextstring2 = textKeyTextstring;
            // The caret position is saved first, because assigning Text moves the caret.
            int SelectionStartValue = textKeyText.SelectionStart;
            SlpConvert.ConvertToBig5(ref textKeyTextstring);
            if (textKeyTextstring != textKeyTextstring2)
            {
                textKeyText.Text = textKeyTextstring;
                textKeyText.SelectionStart = SelectionStartValue;
            }
            // Every edit repaints, because the preview draws textKeyText.Text directly.
            this.panelKeyPreview.Invalidate();
        }

        /// <summary>
        /// An image caption that is not in the combo gives index -1, which clears the image.
        /// </summary>
        private void button1_Click(object sender , EventArgs e)
        {
            using (SearchImage ctl = new SearchImage())
            {
                ctl.m_slpClient = this.m_SlpClient;
                // The returned value is an image caption, which is matched against the combo items
                // below.
                ctl.openType = 2;
                if (ctl.ShowDialog() == DialogResult.OK)
                {
                    string sText = ctl.returnvalue;
                    // A match raises comboBoxImageId_SelectedIndexChanged, which loads the picture
                    // and sets m_ImageNo.
                    this.comboBoxImageId.SelectedIndex = comboBoxImageId.Items.IndexOf(sText);
                }
            }
        }

        private void radioAlign_CheckedChanged(object sender , EventArgs e)
        {
            // All three buttons share this handler, so one switch of alignment repaints once for
            // the button being cleared and once for the button being checked.
            this.panelKeyPreview.Invalidate();
        }

        /// <summary>
        /// Center is the default when neither Left nor Right is checked.
        /// </summary>
        private StringAlignment GetStringAlignment()
        {
            // Maps Left to Near and Right to Far for the StringFormat used in the preview.
            if (this.radioAlignLeft.Checked)
                return StringAlignment.Near;
            if (this.radioAlignRight.Checked)
                return StringAlignment.Far;
            return StringAlignment.Center;
        }
    }
}
