/*
 * Edits a preset keyboard layout kept in database tables. The caller fills the public table, row,
 * client and flag fields before the form is shown. The Load handler then picks a key-type list and
 * an image table from m_nKeyboardType and reads each location's auto-layout flag from its config
 * row. It calls the base-info and area-panel routines, shows the stored keys unless a new preset
 * is being added, and finally activates a starting location by clicking that location's button in
 * code. Each location keeps its own parallel state: key rows, key controls, active flag, grid dot
 * size, selected group and page, page lists and group dictionary.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Common;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using System.Windows.Forms.VisualStyles;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditNet4Preset : FormEx
    {
        /// <summary>
        /// Table wrappers supplied by the caller before Load. m_tableConfig reads each location's
        /// AutoLayout value in Load, and m_tablePresetKey reads KeyId in GetNextKeyId.
        /// </summary>
        public SlpDbTable m_tablePreset;
        public SlpDbTable m_tablePresetKey;
        public SlpDbTable m_tableConfig;
        public SlpDbTable m_tablePresetDefLayout;
        public SlpDbTable m_tablePlu;
        public SlpDbTable m_tableDefLayoutAssign;

        /// <summary>
        /// Data held as ADO.NET tables. GetNextKeyId runs its query on m_datatablePresetKey, so
        /// that table must be assigned before a key id is requested.
        /// </summary>
        public DataTable m_datatablePreset;
        public DataTable m_datatablePresetKey;
        public DataTable m_datatableConfig;
        public DataTable m_datatablePresetDefLayout;
        public DataTable m_datatablePlu;
        public DataTable m_datatableDefLayoutAssign;

        /// <summary>
        /// When true, Load skips ShowPresetKey and marks the form modified at once, so a new preset
        /// starts out unsaved.
        /// </summary>
        public bool m_bAddNew;

        public long m_nRecNo;

        //キーボードの絶対値を記録する
        private Point ptMouseStart;

        //直前の座標を記憶する
        private Point ptMouseLast = new Point(-1, -1);

        /// <summary>
        /// Load, InitImgData and ShowLocation all use this client without a null check, so it must
        /// be assigned before the form loads.
        /// </summary>
        public SlpClient m_SlpClient;

        //配置情報取得
        public DataRow m_rowConfigMain;
        /// <summary>
        /// One config row per location. Load passes each row to GetNumericValue to build that
        /// location's entry in m_dicAutoLayoutFlag, so every row must be set before Load.
        /// </summary>
        public DataRow m_rowConfigRight;
        public DataRow m_rowConfigLower;
        public DataRow m_rowConfigFunction;
        public DataRow m_rowConfigSubTotal;
        public DataRow m_rowConfigOperator;
        public DataRow m_rowConfigSelfService;
        public DataRow m_rowConfigSelfServicePlu;
        public DataRow m_rowConfigSelfServiceSearch;

        //背景(キーの表示切替用)
        public DataRow m_rowPreset;

        /// <summary>
        /// One list per location; each pairs by name with the matching Ctrl list that follows.
        /// </summary>
        ArrayList arraylistMainKey = new ArrayList();
        ArrayList arraylistRightKey = new ArrayList();
        ArrayList arraylistLowerKey = new ArrayList();
        ArrayList arraylistFunctionKey = new ArrayList();
        ArrayList arraylistSubtotalKey = new ArrayList();
        ArrayList arraylistOperatorKey = new ArrayList();
        ArrayList arraylistSelfserviceKey = new ArrayList();
        ArrayList arraylistSelfservicePluKey = new ArrayList();
        ArrayList arraylistSelfserviceSearchKey = new ArrayList();

        ArrayList arraylistMainKeyCtrl = new ArrayList();
        ArrayList arraylistRightKeyCtrl = new ArrayList();
        ArrayList arraylistLowerKeyCtrl = new ArrayList();
        ArrayList arraylistFunctionKeyCtrl = new ArrayList();
        ArrayList arraylistSubtotalKeyCtrl = new ArrayList();
        ArrayList arraylistOperatorKeyCtrl = new ArrayList();
        ArrayList arraylistSelfserviceKeyCtrl = new ArrayList();
        ArrayList arraylistSelfservicePluKeyCtrl = new ArrayList();
        ArrayList arraylistSelfserviceSearchKeyCtrl = new ArrayList();

        /// <summary>
        /// Main starts as the only active location; the others start inactive.
        /// </summary>
        bool m_bMainActive = true;
        bool m_bRightActive = false;
        bool m_bLowerActive = false;
        bool m_bFunctionActive = false;
        bool m_bSubTotalActive = false;
        bool m_bOperatorActive = false;
        bool m_bSelfServiceActive = false;
        bool m_bSelfServicePluActive = false;
        bool m_bSelfServiceSearchActive = false;

        /// <summary>
        /// The selection starts empty, with -1 ids and numbers and null row and control, until a
        /// key is chosen.
        /// </summary>
        ArrayList m_KeyRows = new ArrayList();
        System.Data.DataRow m_SelectRow = null;
        int m_SelectParentPnl = -1;
        long m_SelectKeyId = -1;
        int m_nSelectKeyNo = -1;
        Net4PresetKeyPanel m_SelectCtrl = null;

        bool bStartFlag;

        bool bBtnMove;

        //背景色(キー表示)
        public int m_nDefaultBackColor = Color.White.ToArgb();
        /// <summary>
        /// Colours are kept as ARGB integers from Color.ToArgb, so any comparison must use ToArgb
        /// values rather than Color objects.
        /// </summary>
        public int m_nDefaultTextColor = Color.Black.ToArgb();
        public int m_nDefaultSubBackColor = Color.White.ToArgb();
        public int m_nDefaultSubTextColor = Color.Black.ToArgb();
        public int m_nDefaultKeyWidth = 30;
        public int m_nDefaultKeyHeiht = 17;
        public int m_nDefaultTitleHeiht = 10;
        public int m_nDefaultFont = 15;

        bool m_bModified;
        DataRow m_rowCopy;

        /// <summary>
        /// Chosen in Load from m_nKeyboardType; stays null until Load runs.
        /// </summary>
        SlpFieldList m_aKeyTypeList;

        bool m_bSaved;
        public bool m_bDoImport;

        private ButtonEx buttonSave;
        private ButtonEx buttonEdit;
        private ButtonEx buttonDelete;
        private ButtonEx buttonDeleteAll;
        private ButtonEx buttonDefKey;
        private ButtonEx buttonLocation;
        private ButtonEx buttonExport;
        private ButtonEx buttonImport;
        private ButtonEx buttonBack;
        private ButtonEx buttonMain;
        private ButtonEx buttonRight;
        private ButtonEx buttonLower;
        private ButtonEx buttonFunction;
        private ButtonEx buttonSubTotal;
        private ButtonEx buttonOperator;
        private ButtonEx buttonSelfService;
        private Panel panelArea;
        private LabelTitleEx label1;
        private TextBox textBoxName;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ButtonEx buttonGroupDelete;
        private ButtonEx buttonGroupAdd;
        private ButtonEx buttonGroupCopy;
        private ButtonEx buttonPageDelete;
        private ButtonEx buttonPageAdd;
        private ButtonEx buttonPageCopy;
        private ListBox listBoxPage;
        private Net4PresetLocationPanel panelSelfService;
        private Net4PresetLocationPanel panelOperator;
        private Net4PresetLocationPanel panelSubTotal;
        private Net4PresetLocationPanel panelFunction;
        private Net4PresetLocationPanel panelLower;
        private Net4PresetLocationPanel panelRight;
        private Net4PresetLocationPanel panelMain;
        private IContainer components = null;
        private ButtonEx buttonKeyList;
        private ContextMenuStrip MenuCopyCut;
        private ContextMenuStrip MenuPaste;
        private ToolStripMenuItem menu_Copy;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem menu_Cut;
        private ToolStripMenuItem menu_Paste;
        private ButtonEx buttonSelfServicePlu;
        private Net4PresetLocationPanel panelSelfServicePlu;
        private CheckBox checkBoxDisGrid;             //GRID ON/OFFチェックボックス
        private TransparentPanel transPnlMain;
        private TransparentPanel transPnlSelfServicePlu;
        private TransparentPanel transPnlSelfService;
        private TransparentPanel transPnlOperator;
        private TransparentPanel transPnlSubTotal;
        private TransparentPanel transPnlFunction;
        private TransparentPanel transPnlLower;
        private TransparentPanel transPnlRight;

        private bool m_bFirst = true;
        
        /// <summary>
        /// Grid dot spacing per location, as a width and height pair; every location starts at 3 by
        /// 3.
        /// </summary>
        private int m_nGridDotsMainW = 3;
        private int m_nGridDotsMainH = 3;
        private int m_nGridDotsRightW = 3;
        private int m_nGridDotsRightH = 3;
        private int m_nGridDotsLowerW = 3;
        private int m_nGridDotsLowerH = 3;
        private int m_nGridDotsFunctionW = 3;
        private int m_nGridDotsFunctionH = 3;
        private int m_nGridDotsSubTotalW = 3;
        private int m_nGridDotsSubTotalH = 3;
        private int m_nGridDotsOperatorW = 3;
        private int m_nGridDotsOperatorH = 3;
        private int m_nGridDotsSelfServiceW = 3;
        private int m_nGridDotsSelfServiceH = 3;
        private int m_nGridDotsSelfServicePluW = 3;
        private int m_nGridDotsSelfServicePluH = 3;
        private int m_nGridDotsSelfServiceSearchW = 3;
        private int m_nGridDotsSelfServiceSearchH = 3;
        /// <summary>
        /// Defaults to 2, which matches no explicit branch. With 2, Load picks the Uni9 key-type
        /// list and InitImgData reads set_wm10image.
        /// </summary>
        public int m_nKeyboardType = 2;
        public ListViewEx listViewGroup;
        private ButtonEx buttonCopyFromKeyboard;
        private ButtonEx buttonDefKeyLayout;
        private ButtonEx buttonAssignPlus;
        /// <summary>
        /// Holds every row of the image table chosen by InitImgData.
        /// </summary>
        private ArrayList m_aImgList = new ArrayList();
        private CheckBox checkBoxAutoLayout;       //Transaction Layout優先チェックボックス
        /// <summary>
        /// Selected group and page per location. Both start at 1, in line with the rule in Load
        /// that group numbers begin at 1.
        /// </summary>
        private int m_nSelectGroup_Main = 1;
        private int m_nSelectPage_Main = 1;
        private int m_nSelectGroup_Right = 1;
        private int m_nSelectPage_Right = 1;
        private int m_nSelectGroup_Lower = 1;
        private int m_nSelectPage_Lower = 1;
        private int m_nSelectGroup_Function = 1;
        private int m_nSelectPage_Function = 1;
        private int m_nSelectGroup_SubTotal = 1;
        private int m_nSelectPage_SubTotal = 1;
        private int m_nSelectGroup_Operator = 1;
        private int m_nSelectPage_Operator = 1;
        private int m_nSelectGroup_SelfService = 1;
        private int m_nSelectPage_SelfService = 1;
        private int m_nSelectGroup_SelfServicePlu = 1;
        private int m_nSelectPage_SelfServicePlu = 1;
        private int m_nSelectGroup_SelfServiceSearch = 1;
        private int m_nSelectPage_SelfServiceSearch = 1;
        private bool m_bFirstPresetLocationFlg = true;
        private GroupBox groupBox3;
        private ButtonEx buttonSelfServiceSearch;
        private Net4PresetLocationPanel panelSelfServiceSearch;
        private TransparentPanel transPnlSelfServiceSearch;
        /// <summary>
        /// Page ids and page names per location, kept as separate lists side by side.
        /// </summary>
        private ArrayList m_aPageIdList_Main = new ArrayList();
        private ArrayList m_aPageNames_Main = new ArrayList();
        private ArrayList m_aPageIdList_Right = new ArrayList();
        private ArrayList m_aPageNames_Right = new ArrayList();
        private ArrayList m_aPageIdList_Lower = new ArrayList();
        private ArrayList m_aPageNames_Lower = new ArrayList();
        private ArrayList m_aPageIdList_Function = new ArrayList();
        private ArrayList m_aPageNames_Function = new ArrayList();
        private ArrayList m_aPageIdList_SubTotal = new ArrayList();
        private ArrayList m_aPageNames_SubTotal = new ArrayList();
        private ArrayList m_aPageIdList_Operator = new ArrayList();
        private ArrayList m_aPageNames_Operator = new ArrayList();
        private ArrayList m_aPageIdList_SelfService = new ArrayList();
        private ArrayList m_aPageNames_SelfService = new ArrayList();
        private ArrayList m_aPageIdList_SelfServicePlu = new ArrayList();
        private ArrayList m_aPageNames_SelfServicePlu = new ArrayList();
        private ArrayList m_aPageIdList_SelfServiceSearch = new ArrayList();
        private ArrayList m_aPageNames_SelfServiceSeach = new ArrayList();
        /// <summary>
        /// SortedDictionary keeps each location's groups ordered by their integer key, whatever
        /// order they are added in.
        /// </summary>
        private SortedDictionary<int, string> m_dicGroup_Main = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_dicGroup_Right = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_dicGroup_Lower = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_dicGroup_Function = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_dicGroup_SubTotal = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_dicGroup_Operator = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_dicGroup_SelfService = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_dicGroup_SelfServicePlu = new SortedDictionary<int, string>();
        private SortedDictionary<int, string> m_dicGroup_SelfServiceSearch = new SortedDictionary<int, string>();

        // ロケーション毎のAutoLayoutフラグ
        private Dictionary<Net4PresetLocNo, bool> m_dicAutoLayoutFlag = new Dictionary<Net4PresetLocNo, bool>();

        /// <summary> 背景(キー表示)</summary>
        private const int CONST_BACKGROUND_KEYTYPE = 469;

        //Uni10用 Category名変換辞書。
        private readonly Dictionary<int, string> m_Uni10NameDic = new Dictionary<int, string>(){
                                                                {4, "Scale16"}, //Kana
                                                                {5, "Scale17"}, //Private
                                                                {6, "Scale18"}, //Dept
                                                                {7, "Scale19"}, //Descrip
                                                                {8, "Scale20"}, //Function
                                                                {9, "Scale21"}, //Image
                                                                {10, "Scale22"},//PrintKey
                                                                {11, "Scale23"}};//LifeKey

        /// <summary>
        /// Starts at 1. ShowLocation overwrites it with the stored location of the user whose name
        /// matches the current user settings, then compares it with NET4_PRESET_KEY_LOCATION
        /// values.
        /// </summary>
        private int m_nFirstSelectLocation=1;
        //コンストラクタ
        public EditNet4Preset()
        {
            // Controls exist only after InitializeComponent, so text translation and column setup
            // must come after it.
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);

            //ちらつき防止
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            // ResourceManage.GetString()で内部的な翻訳をしてくれるので別途改行は不要。
            listViewGroup.Columns.Add(ResourceManage.GetString("No"), 40);
            // The list view gets two columns, 40 and 155 pixels wide.
            listViewGroup.Columns.Add(ResourceManage.GetString("Name"), 155);

        }

        /// <summary>
        /// Chooses the image table from m_nKeyboardType and copies its rows into m_aImgList. Type 3
        /// reads wm8ikey, types 4 to 11 read wm10ikey, and every other type reads set_wm10image;
        /// for example, types 1, 2 and 12 all read set_wm10image.
        /// </summary>
        private void InitImgData()
        {
            SlpDbTable table;
            if (this.m_nKeyboardType == 3)
            {
                table = m_SlpClient.GetTable(SlpDataTableId.wm8ikey);
            }
            else if (this.m_nKeyboardType >= 4 && this.m_nKeyboardType <= 11)
            {
                table = m_SlpClient.GetTable(SlpDataTableId.wm10ikey);
            }
            else
            {
                table = m_SlpClient.GetTable(SlpDataTableId.set_wm10image);
            }

            DataTable data;
            table.Get(out data);
            // Clearing first keeps a repeated call from adding the same rows twice.
            m_aImgList.Clear();
            foreach (DataRow row in data.Rows)
            {
                m_aImgList.Add(row);
            }
        }

        /// <summary>
        /// フォーム表示時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditNet4Preset_Load(object sender, EventArgs e)
        {
            // Preset-Key-ID/Group-NO は1から開始とする。

            #region 導線引き

            if (m_nKeyboardType == 1 || m_nKeyboardType == 12)
            {
                // Types 1 and 12 use WMAI, 3 uses Uni8, 4 to 11 use Uni10, and anything else,
                // including the default 2, uses Uni9. The ranges match InitImgData except that 1
                // and 12 have their own key-type list here.
                this.m_aKeyTypeList = SlpClient.m_Setup.m_PresetKeySettings.m_aKeyTypesWMAI;
            }
            else if (m_nKeyboardType == 3)
            {
                this.m_aKeyTypeList = SlpClient.m_Setup.m_PresetKeySettings.m_aKeyTypesUni8;
            }
            else if (m_nKeyboardType >= 4 && m_nKeyboardType <= 11)
            {
                this.m_aKeyTypeList = SlpClient.m_Setup.m_PresetKeySettings.m_aKeyTypesUni10;
            }
            else
            {
                this.m_aKeyTypeList = SlpClient.m_Setup.m_PresetKeySettings.m_aKeyTypesUni9;
            }

            // Runs after the key-type choice and before any panel is shown, so the image rows are
            // ready when keys are drawn.
            InitImgData();

#endregion
            // Dictionary.Add throws on a duplicate key, so clearing first lets this block run
            // again without failing.
            m_dicAutoLayoutFlag.Clear();
            // A location counts as auto-layout only when the stored value is exactly 1; 0, 2 or
            // any other value gives false.
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.Main, m_tableConfig.GetNumericValue(m_rowConfigMain, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.Right, m_tableConfig.GetNumericValue(m_rowConfigRight, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.Lower, m_tableConfig.GetNumericValue(m_rowConfigLower, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.Function, m_tableConfig.GetNumericValue(m_rowConfigFunction, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.Subtotal, m_tableConfig.GetNumericValue(m_rowConfigSubTotal, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.Operator, m_tableConfig.GetNumericValue(m_rowConfigOperator, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.Selfservice, m_tableConfig.GetNumericValue(m_rowConfigSelfService, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.SelfservicePlu, m_tableConfig.GetNumericValue(m_rowConfigSelfServicePlu, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);
            m_dicAutoLayoutFlag.Add(Net4PresetLocNo.SelfserviceSearch, m_tableConfig.GetNumericValue(m_rowConfigSelfServiceSearch, (int)ConfigTableItemConstants.ConstAutoLayout) == 1);

            // Both routines run while m_bFirst is still true, so they can tell the first load
            // apart from later calls.
            ShowBaseinfo();
            ShowAreaPanel();

            m_bFirst = false;

            if(!m_bAddNew)
            {
                // An existing preset gets its stored keys shown. A new one shows no keys here and
                // is marked modified instead.
                ShowPresetKey();
            }
            else 
            {
                m_bModified = true;
            }

            //enforce operation buttons
            //操作権限がない場合はﾛｹｰｼｮﾝﾎﾞﾀﾝを無効化
            if (!m_SlpClient.IsOperationSupported(SlpOperationId.SaleOpeLocation))
            {
                // Without the location permission, the location button is disabled, while the rest
                // of the form still loads.
                this.buttonLocation.Enabled = false;
            }


            // Runs last, after the panels are set up, because it reads each transparent panel's
            // m_bIsActive to choose which location button to click.
            ShowLocation(true);
        }

        //追加、変更時の動きを全キーボード用に修正
        private void ShowLocation(bool bLoadFlag)
        {
            // Records whether the user's preferred location was clicked. If it was not, the
            // fallback below picks the first active location.
            bool bFlag = false;

            if (bLoadFlag)
            {
                object setupData;
                // If reading the user list fails, an error is shown and the method returns at
                // once, so no location is clicked, not even by the fallback.
                SlpErrCode errCode = this.m_SlpClient.GetSetupObject(SlpSetupType.Users, false, out setupData);
                if (errCode != SlpErrCode.ERR_NONE)
                {   // マスタ情報の取得に失敗
                    ClientUtils.ShowErrorMessage(errCode);
                    return;
                }

                SlpUsers users = (SlpUsers)setupData;
                // Every user is checked, so if several share the current name, the last one wins.
                // If m_UserSettings is null, nothing matches and the stored value stays as it was.
                for (int i = 0; i < users.m_aUserDefs.Count; i++)
                {
                    SlpUser user = (SlpUser)users.m_aUserDefs[i];
                    if (this.m_SlpClient.m_UserSettings != null && user.m_sName == this.m_SlpClient.m_UserSettings.m_sName)
                    {
                        m_nFirstSelectLocation = user.m_nNet4PresetLocation;
                    }
                }

                // The preferred location is clicked only if its panel is active. From SubTotal
                // onward, its button must also be visible. For example, if the preference is RIGHT
                // but transPnlRight is inactive, nothing is clicked, bFlag stays false, and the
                // fallback runs.
                if (transPnlMain.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.MAIN)
                {
                    this.buttonMain.PerformClick();
                    bFlag = true;
                }
                else if (transPnlRight.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.RIGHT)
                {
                    this.buttonRight.PerformClick();
                    bFlag = true;
                }
                else if (transPnlLower.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.LOWER)
                {
                    this.buttonLower.PerformClick();
                    bFlag = true;
                }
                else if (transPnlFunction.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.FUNCTION)
                {
                    this.buttonFunction.PerformClick();
                    bFlag = true;
                }
                else if (this.buttonSubTotal.Visible && transPnlSubTotal.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.SUBTOTAL)
                {
                    this.buttonSubTotal.PerformClick();
                    bFlag = true;
                }
                else if (this.buttonOperator.Visible && transPnlOperator.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.OPERATOR)
                {
                    this.buttonOperator.PerformClick();
                    bFlag = true;
                }
                else if (this.buttonSelfService.Visible && transPnlSelfService.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.SELF_SERVICE)
                {
                    this.buttonSelfService.PerformClick();
                    bFlag = true;
                }
                else if (this.buttonSelfServicePlu.Visible && transPnlSelfServicePlu.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.SELF_SERVICE_PLU)
                {
                    this.buttonSelfServicePlu.PerformClick();
                    bFlag = true;
                }
                //3.50追加(2018/10/24)ＳＳ検索機能対応
                else if (this.buttonSelfServiceSearch.Visible && transPnlSelfServiceSearch.m_bIsActive && m_nFirstSelectLocation == (int)NET4_PRESET_KEY_LOCATION.SELF_SERVICE_SCH)
                {
                    this.buttonSelfServiceSearch.PerformClick();
                    bFlag = true;
                }
            }
            // The fallback runs when called with false, or when no preference was clicked. It
            // clicks the first active panel in a fixed order from Main to SelfServiceSearch and
            // does not check whether the button is visible. If no panel is active, nothing is
            // clicked.
            if (!bLoadFlag || !bFlag)
            {
                if (transPnlMain.m_bIsActive)
                {
                    // PerformClick makes the switch go through the button's own Click handler, the
                    // same path as a mouse click.
                    this.buttonMain.PerformClick();
                }
                else if (transPnlRight.m_bIsActive)
                {
                    this.buttonRight.PerformClick();
                }
                else if (transPnlLower.m_bIsActive)
                {
                    this.buttonLower.PerformClick();
                }
                else if (transPnlFunction.m_bIsActive)
                {
                    this.buttonFunction.PerformClick();
                }
                else if (transPnlSubTotal.m_bIsActive)
                {
                    this.buttonSubTotal.PerformClick();
                }
                else if (transPnlOperator.m_bIsActive)
                {
                    this.buttonOperator.PerformClick();
                }
                else if (transPnlSelfService.m_bIsActive)
                {
                    this.buttonSelfService.PerformClick();
                }
                else if (transPnlSelfServicePlu.m_bIsActive)
                {
                    this.buttonSelfServicePlu.PerformClick();
                }
                //3.50追加(2018/10/24)ＳＳ検索機能対応
                else if (transPnlSelfServiceSearch.m_bIsActive)
                {
                    this.buttonSelfServiceSearch.PerformClick();
                }
            }

        }

        /// <summary>
        /// 次のKeyIDを取得する
        /// </summary>
        /// <returns></returns>
        private int GetNextKeyId()
        {
            // Reads every key row sorted by KeyId from highest to lowest, takes the first row's id
            // as the maximum, and returns it plus 1. With ids 1, 2 and 5 it returns 6, so gaps are
            // never reused; an empty table returns 1, which matches the rule that key ids start at
            // 1.
            int nKeyId = 0;

            System.Data.DataRow[] rows = m_datatablePresetKey.Select(string.Format("1=1"), "KeyId DESC");
            if (rows != null && rows.Length != 0)
            {
                nKeyId = m_tablePresetKey.GetNumericValue(rows[0], (int)PresetkeyTableItemConstants.KeyId);
            }
            return nKeyId + 1;
        }

    }
}
