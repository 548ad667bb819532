/*
 * Holds the state and controls of a Windows Forms editor for PLU records: database tables, the
 * current data rows, and text, price, delivery and WPL price edit panels. The constructor builds
 * the designer controls, translates the menu and control text, and subscribes numeric change
 * handlers. It then reads the WPL mode and checks whether a WPL5000 scale type is configured, and
 * uses these to decide which optional delivery and WPL price panels exist. Panels that are not
 * created stay null, so code that reaches them must match the same mode test. Dispose releases the
 * designer component container before the base form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI.Menus;
using Teltavik.Slp.UI.Behavior;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditPlu : System.Windows.Forms.Form
    {
        /// <summary>
        /// Imports the Win32 WinExec function, which takes a command line and a show-window mode
        /// and returns a value greater than 31 when it succeeds.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "WinExec")]
        public static extern int WinExec(string exeName, int operType);

        public ArrayList m_aPluSummary = new ArrayList();
        /// <summary>
        /// Starts at -1, a value set before any label number has been assigned to it.
        /// </summary>
        public int m_nOldLabelNo = -1;
        public SlpClient m_SlpClient;
        public SlpDbTable m_tablePlus;
        public SlpDbTable m_tablePriceZone;
        public ArrayList m_aZoneValues;
        public DataTable m_dataTableZone;
        public long m_nCurrentPluNo;
        public int m_nCurrentIdx;
        public DataRow m_dataRow;
        private Hashtable m_htCampaignPlus;
        private Hashtable m_htPriceChangePlus;
        private bool m_bIsOtherModified;
        private bool m_bIsPluNutritionSaved;
        private bool m_bNeedInitPosCode;
        private bool m_bPromotionActive;
        public bool m_bIsNewPlu;
        private bool m_bMultiDesc;
        private bool m_bMultiLanguage;

        private MenuItemEx menuNew;
        private MenuItemEx menuSave;
        private MenuItemEx menuItem3;
        private MenuItemEx menuNext;
        private MenuItemEx menuPrev;
        private MenuItemEx menuItem6;
        private MenuItemEx menuClose;
        private MenuItemEx menuUndo;
        private MenuItemEx menuRedo;
        private MenuItemEx menuItem4;
        private MenuItemEx menuCut;
        private MenuItemEx menuCopy;
        private MenuItemEx menuPaste;
        private MenuItemEx menuDelete;
        private MenuItemEx menuItem9;
        private MenuItemEx menuSelectAll;
        private MenuItemEx menuPlu;
        private MenuItemEx menuEdit;

        private LabelEx labelPluSettings;
        private LabelEx label1;
        private LabelEx labelStatus;
        private RadioButtonEx radioActive;
        private RadioButtonEx radioInActive;
        private DescTextCtrlBar descTextCtrlBar1;
        private DescTextBox descTextBox1;
        private ButtonEx buttonSave;
        private ButtonEx buttonNew;
        private ButtonEx buttonPrev;
        private ButtonEx buttonNext;

        private ButtonEx buttonNutrition;
        private ButtonEx buttonIngred;
        private ButtonEx buttonClose;
        private TabEx tabControl;

        private GroupBoxEx groupUseDesc;
        private CheckBoxEx checkBoxDesc5;
        private CheckBoxEx checkBoxDesc4;
        private CheckBoxEx checkBoxDesc3;
        private CheckBoxEx checkBoxDesc2;

        private TabEx tabControlDesc;
        private TabPage tabPageDesc1;
        private TabPage tabPageDesc2;
        private TabPage tabPageDesc3;
        private TabPage tabPageDesc4;
        private TabPage tabPageDesc5;

        private Panel panelDesc1;
        private LabelTitleEx label3;
        private ComboBoxEx comboLanguage;
        private Panel panelDesc2;
        private LabelTitleEx label4;
        private ComboBoxEx comboLanguage2;
        private DescTextCtrlBar descTextCtrlBar2;
        private DescTextBox descTextBox2;
        private Panel panelDesc3;
        private LabelTitleEx label5;
        private ComboBoxEx comboLanguage3;
        private DescTextCtrlBar descTextCtrlBar3;
        private DescTextBox descTextBox3;
        private Panel panelDesc4;
        private LabelTitleEx label6;
        private ComboBoxEx comboLanguage4;
        private DescTextCtrlBar descTextCtrlBar4;
        private DescTextBox descTextBox4;
        private Panel panelDesc5;
        private LabelTitleEx label7;
        private ComboBoxEx comboLanguage5;
        private DescTextCtrlBar descTextCtrlBar5;
        private DescTextBox descTextBox5;

        private LabelTitleEx label2;
        private Panel panelCharRemaining;
        private ButtonEx buttonPreparation;
        private ButtonEx buttonAllergen;
        private Panel panelStatus;
        private Panel panelImage;
        private Panel panelHost;

        private Button button1;
        private RadioButtonEx radioLock;
        private RadioButtonEx radioUnLock;
        private Panel panelLock;
        /// <summary>
        /// Fixed list of nine two-letter language codes, built once for each form instance.
        /// </summary>
        private string[] m_sMultiLanguage = new String[] { "en", "fr", "de", "it", "bg", "cn", "es", "nl", "ru" };
        private Label labelCharRemaining;
        private DescBitmapCtrl descBitmap;
        private int m_nClientSize_Height;
        private int m_nPanelSize_Width;

        private ToolTip toolTip;
        private bool m_bCheckModified;
        public SlpDbTable m_tablePresetConfig;
        public SlpDbTable m_tablePresetKey;
        public SlpDbTable m_tablePresetDefLayout;
        public SlpDbTable m_tableDefLayoutAssign;

        private DataRow m_ChangeBeforeDataRow;
        private Dictionary<int, SlpLabelFormat> m_dicLabelFormat;
        private bool m_bIsGetLabelFormat;
        private bool m_bCreateBitmap;

        /// <summary>
        /// Menu texts under this main menu are replaced by the localized resource text in the
        /// constructor.
        /// </summary>
        private MainMenu mainMenu1;
        // single price setting
        public bool m_bSinglePriceMaster = true;
        /// <summary>
        /// These five price panels are created as field initializers, which run before the
        /// constructor body, so m_panelPrice1 already exists when its change handler is attached.
        /// </summary>
        private FieldEditPanel m_panelPrice1 = new FieldEditPanel();
        private FieldEditPanel m_panelPrice2 = new FieldEditPanel();
        private FieldEditPanel m_panelPrice3 = new FieldEditPanel();
        private FieldEditPanel m_panelPrice4 = new FieldEditPanel();
        private FieldEditPanel m_panelPrice5 = new FieldEditPanel();
        /// <summary>
        /// Starting X and Y offsets, both 4, held as fields on the form.
        /// </summary>
        private int m_nFieldEditPanel_X = 4;
        private int m_nFieldEditPanel_Y = 4;
        private LabelTitleEx labelZoneHelp;
        private CheckBoxEx checkBoxMaster2;
        private CheckBoxEx checkBoxMaster3;
        private CheckBoxEx checkBoxMaster4;
        private CheckBoxEx checkBoxMaster5;
        /// <summary>
        /// Empty list of integer pairs at construction; nothing in the constructor adds to it.
        /// </summary>
        private System.Collections.Generic.List<KeyValuePair<int, int>> m_ModifiedPresetInfoList = new System.Collections.Generic.List<KeyValuePair<int, int>>();
        /// <summary>
        /// Empty at construction and keyed by an integer, with one DataTable for each key.
        /// </summary>
        private Dictionary<int, DataTable> m_dicPresetKeyDataTableList = new Dictionary<int, DataTable>();
        private ArrayList aScales = new ArrayList();
        private GroupBoxEx groupUsePrice;
        private ButtonEx buttonGoPriceChange;

        private ButtonEx buttonImage;
        private PictureBox picImage;
        private NumTextBoxCtrl numTextImageNo;
        private ButtonEx buttonDeleteImage;

        // bitmap image
        private bool m_bIsClosing = false;
        /// <summary>
        /// Both stay null until they are assigned; the constructor and Dispose never touch them.
        /// </summary>
        private MemoryStream m_MemoryStream;
        private Image m_Image;

        public SlpDbTable m_tablePrice2;
        public SlpDbTable m_tablePrice3;
        public SlpDbTable m_tablePrice4;
        public SlpDbTable m_tablePrice5;

        public DataRow m_rowPrice2;
        public DataRow m_rowPrice3;
        public DataRow m_rowPrice4;
        public DataRow m_rowPrice5;

        private int m_nWPLMode;
        private bool m_bIncludeWPL5000;

        /// <summary>
        /// Not created at declaration; the constructor creates some of these only in WPL modes 0
        /// and 1 when a WPL5000 scale exists, and otherwise they stay null.
        /// </summary>
        private FieldEditPanel m_panelDelivery1;
        private FieldEditPanel m_panelDelivery2;
        private FieldEditPanel m_panelDelivery3;
        private FieldEditPanel m_panelDelivery4;

        /// <summary>
        /// Also null by default; mode 0 creates panels 2 to 5 and mode 2 creates panels 2 to 15, so
        /// only a subset is ever non-null.
        /// </summary>
        private FieldEditPanel m_panelWPLPrice2;
        private FieldEditPanel m_panelWPLPrice3;
        private FieldEditPanel m_panelWPLPrice4;
        private FieldEditPanel m_panelWPLPrice5;
        private FieldEditPanel m_panelWPLPrice6;
        private FieldEditPanel m_panelWPLPrice7;
        private FieldEditPanel m_panelWPLPrice8;
        private FieldEditPanel m_panelWPLPrice9;
        private FieldEditPanel m_panelWPLPrice10;
        private FieldEditPanel m_panelWPLPrice11;
        private FieldEditPanel m_panelWPLPrice12;
        private FieldEditPanel m_panelWPLPrice13;
        private FieldEditPanel m_panelWPLPrice14;
        private FieldEditPanel m_panelWPLPrice15;

        public SlpDbTable m_tableWPLPrice2;
        public SlpDbTable m_tableWPLPrice3;
        public SlpDbTable m_tableWPLPrice4;
        public SlpDbTable m_tableWPLPrice5;
        public SlpDbTable m_tableWPLPrice6;
        public SlpDbTable m_tableWPLPrice7;
        public SlpDbTable m_tableWPLPrice8;
        public SlpDbTable m_tableWPLPrice9;
        public SlpDbTable m_tableWPLPrice10;
        public SlpDbTable m_tableWPLPrice11;
        public SlpDbTable m_tableWPLPrice12;
        public SlpDbTable m_tableWPLPrice13;
        public SlpDbTable m_tableWPLPrice14;
        public SlpDbTable m_tableWPLPrice15;

        public DataRow m_WPLrowPrice2;
        public DataRow m_WPLrowPrice3;
        public DataRow m_WPLrowPrice4;
        public DataRow m_WPLrowPrice5;
        public DataRow m_WPLrowPrice6;
        public DataRow m_WPLrowPrice7;
        public DataRow m_WPLrowPrice8;
        public DataRow m_WPLrowPrice9;
        public DataRow m_WPLrowPrice10;
        public DataRow m_WPLrowPrice11;
        public DataRow m_WPLrowPrice12;
        public DataRow m_WPLrowPrice13;
        public DataRow m_WPLrowPrice14;
        public DataRow m_WPLrowPrice15;

        public SlpDbTable m_tableWPLDelivery2;
        public SlpDbTable m_tableWPLDelivery3;
        public SlpDbTable m_tableWPLDelivery4;

        public DataRow m_WPLrowDelivery2;
        public DataRow m_WPLrowDelivery3;
        public DataRow m_WPLrowDelivery4;

        private SlpArrayList m_aGeneralFields;
        private SlpArrayList m_aNotGeneralFields;
        private SlpArrayList m_aPriceFields;

        private SlpDataTableId Nutr;

        private SlpArrayList m_aWPLDeliveryFields;
        private SlpArrayList m_aWPLPriceFields;
        private TabPage tabGeneral;
        private TabPage tabMaster1;
        private TabPage tabMaster2;
        private TabPage tabMaster3;
        private TabPage tabMaster4;
        private TabPage tabMaster5;

        private FieldEditPanel panelPlu;
        private TabPage tabDelivery1;
        private TabPage tabDelivery2;
        private TabPage tabDelivery3;
        private TabPage tabDelivery4;
        private TabPage WPLPrice2;
        private TabPage WPLPrice3;
        private TabPage WPLPrice4;
        private TabPage WPLPrice5;
        private TabPage WPLPrice6;
        private TabPage WPLPrice7;
        private TabPage WPLPrice8;
        private TabPage WPLPrice9;
        private TabPage WPLPrice10;
        private TabPage WPLPrice11;
        private TabPage WPLPrice12;
        private TabPage WPLPrice13;
        private TabPage WPLPrice14;
        private TabPage WPLPrice15;
        private ButtonEx buttonCharacterMap;
        private LabelEx labelImage;
        private LabelTitleEx labelPromotionStatus;
        private CheckBoxEx checkHostSupported;
        private CheckBoxEx checkHostControlled;
        private IContainer components;

        /// <summary>
        /// The order matters: controls must exist before their text is localized and before
        /// handlers are attached, and the WPL settings must be read before the optional panels are
        /// chosen.
        /// </summary>
        public EditPlu()
        {
            //
            // Required for Windows Form Designer support
            //

            InitializeComponent();

            // Runs after InitializeComponent because it rewrites the text of menu items and
            // controls that only exist once the designer code has run.
            ResourceManage.ChangeMenuText(this.mainMenu1.MenuItems);
            ResourceManage.ChangeControlText(this.Controls);

            // panelPlu has no field initializer, so this subscription depends on
            // InitializeComponent having already assigned it.
            this.panelPlu.OnNumericValueChanged += new FieldEditPanel.OnNumericValueChangedDelegate(OnGeneralChanged);
            this.m_panelPrice1.OnNumericValueChanged += new FieldEditPanel.OnNumericValueChangedDelegate(OnPrice1Changed);
            // The mode and the WPL5000 check are read once from the global setup object here, and
            // the branches below depend on both.
            m_nWPLMode = SlpApp.theApp.theSetup.m_GeneralSettings.m_nWPLMode;
            m_bIncludeWPL5000 = SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.SLP_WPL5000);

            // With a WPL5000 present, mode 0 creates delivery panels 1 to 4 and WPL price panels 2
            // to 5, mode 1 creates only delivery panel 1, mode 2 creates WPL price panels 2 to 15,
            // and any other mode creates none. For example, mode 1 leaves m_panelWPLPrice2 null
            // while m_panelDelivery1 exists.
            if (m_bIncludeWPL5000 && m_nWPLMode == 0)
            {
                m_panelDelivery1 = new FieldEditPanel();
                m_panelDelivery2 = new FieldEditPanel();
                m_panelDelivery3 = new FieldEditPanel();
                m_panelDelivery4 = new FieldEditPanel();
                // In mode 0 only the first delivery panel reports numeric changes, and it uses the
                // same handler as m_panelPrice1.
                m_panelDelivery1.OnNumericValueChanged += new FieldEditPanel.OnNumericValueChangedDelegate(OnPrice1Changed);

                m_panelWPLPrice2 = new FieldEditPanel();
                m_panelWPLPrice3 = new FieldEditPanel();
                m_panelWPLPrice4 = new FieldEditPanel();
                m_panelWPLPrice5 = new FieldEditPanel();
            }
            else if (m_bIncludeWPL5000 && m_nWPLMode == 1)
            {
                m_panelDelivery1 = new FieldEditPanel();
                // In mode 1 the single delivery panel reports through OnGeneralChanged, the
                // handler also used by panelPlu, rather than the price handler used in mode 0.
                m_panelDelivery1.OnNumericValueChanged += new FieldEditPanel.OnNumericValueChangedDelegate(OnGeneralChanged);
            }
            else if (m_bIncludeWPL5000 && m_nWPLMode == 2)
            {
                // Mode 2 creates fourteen panels, numbered 2 to 15, and attaches no change handler
                // to any of them in this constructor.
                m_panelWPLPrice2 = new FieldEditPanel();
                m_panelWPLPrice3 = new FieldEditPanel();
                m_panelWPLPrice4 = new FieldEditPanel();
                m_panelWPLPrice5 = new FieldEditPanel();

                m_panelWPLPrice6 = new FieldEditPanel();
                m_panelWPLPrice7 = new FieldEditPanel();
                m_panelWPLPrice8 = new FieldEditPanel();
                m_panelWPLPrice9 = new FieldEditPanel();
                m_panelWPLPrice10 = new FieldEditPanel();
                m_panelWPLPrice11 = new FieldEditPanel();
                m_panelWPLPrice12 = new FieldEditPanel();
                m_panelWPLPrice13 = new FieldEditPanel();
                m_panelWPLPrice14 = new FieldEditPanel();
                m_panelWPLPrice15 = new FieldEditPanel();
            }
            // Applies the shared radio button and check box fonts; other controls keep their
            // designer fonts.
            radioActive.Font = Teltavik.Slp.UI.Behavior.Font.RadioButtonFont;
            radioInActive.Font = Teltavik.Slp.UI.Behavior.Font.RadioButtonFont;
            checkHostControlled.Font = Teltavik.Slp.UI.Behavior.Font.CheckBoxFont;
            checkHostSupported.Font = Teltavik.Slp.UI.Behavior.Font.CheckBoxFont;
            // lock/unlock Pattern

            if (SlpUtils.IsCPSWHO)
            {
                radioUnLock.Font = Teltavik.Slp.UI.Behavior.Font.RadioButtonFont;
                radioLock.Font = Teltavik.Slp.UI.Behavior.Font.RadioButtonFont;
            }
            // Only the X position changes: 105 when MdiParent is already set at this point in
            // construction, otherwise 252. The Y value comes from the designer layout.
            if(MdiParent  != null)
                button1.Location = new Point(105, button1.Location.Y);
            else
                button1.Location = new Point(252, button1.Location.Y);
        }

        /// <summary>
        /// Plain read and write wrapper over m_bPromotionActive, with no checks and no side
        /// effects.
        /// </summary>
        public bool IsPromotionActive
        {
            get
            {
                return m_bPromotionActive;
            }
            set
            {
                m_bPromotionActive = value;
            }
        }


        /// <summary>
        /// Disposes the designer component container only when disposing is true, meaning an
        /// explicit Dispose rather than finalization. It then always calls the base form's Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components can be null when no designer component needed a container, so it is
                // checked before use.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
