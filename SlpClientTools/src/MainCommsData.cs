/*
 * Edits the ordered list of fields that a scale configuration sends over comms, for one of three
 * families: a standard setup, a Uni7 setup, or a Net4 setup with separate system and adjust
 * layouts. The caller fills the public setup objects and mode flags before showing the dialog.
 * Load then picks one Init method, which fills the used list from the family's comms-field list
 * and the available list from whatever is not yet used. Add, Delete, Up, Down, Add Filler and
 * filler editing change the view and the matching comms-field list together, and each used row
 * stores its element position in a second column that RefreshListViewUsed renumbers. The handlers
 * change the passed setup objects in place, and OK compares row texts with a snapshot taken at
 * load to set m_bIsModified for the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Data;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class MainCommsData : FormEx
    {
        public SlpClient m_SlpClient;
        /// <summary>
        /// Standard-family setup, used when neither m_bIsNet4Config nor m_bIsUni7 is set. Its
        /// m_aConfigCommsFields list is edited in place by every handler, m_aGeneralFields supplies
        /// the names of general fields, and its size members give the size stored for the Rom
        /// Switch and Plu File elements.
        /// </summary>
        public SlpSetupScaleConfig m_ScaleConfigSetup;
        /// <summary>
        /// Uni7-family setup, used when m_bIsUni7 is set and m_bIsNet4Config is not. Its
        /// m_aConfigCommsFields list is edited in place, and its size members give the size of each
        /// fixed Uni7 field when that field is added.
        /// </summary>
        public SlpSetupUni7ScaleConfig m_ScaleUni7ConfigSetup;

        /// <summary>
        /// Result flag read by the caller after the dialog closes. Only buttonOK_Click sets it,
        /// clearing it first and then setting it when the used rows differ from the load snapshot,
        /// so it keeps its earlier value if the dialog is cancelled.
        /// </summary>
        public bool m_bIsModified;

        /// <summary>
        /// These constants serve two roles: they are the resource keys passed to
        /// ResourceManage.GetString when rows are built, and they are the exact texts the
        /// Get...ConfigFieldType methods compare row text against. Renaming one changes both the
        /// lookup and the match.
        /// </summary>
        private const string ROM_SWITCH = "Rom Switch";
        private const string CASSETTE = "Cassette";
        private const string PLU_FILE = "Plu File";
        /// <summary>
        /// Row classification tests for this text as a substring, so any row whose text contains
        /// it, including a general field whose name contains it, is handled as a filler.
        /// </summary>
        private const string FILLER = "Filler";
        private const string KEYLOCK_DIS = "KeyLock DisplayKey";
        private const string KEYLOCK_FUN = "KeyLock FunctionKey";
        private const string KEYLOCK_STR = "KeyLock StrokeKey";
        private const string PLU_OVERWRITE = "Plu Overwrite";
        private const string DATADIST_DATA = "Data Distribution Data";
        private const string DATADIST_MACHINE = "Data Distribution Machine";
        private const string PRESET_CUMU = "Preset Report Cumulative";
        private const string PRESET_DAI = "Preset Report Daily";
        private const string PRESET_WEEK = "Preset Report Weekly";

        /// <summary>
        /// Texts of the used rows, in order, captured at the end of MainCommsData_Load.
        /// buttonOK_Click compares against it, and nothing else writes it after load.
        /// </summary>
        private ArrayList aOldCommsFieldsName = new ArrayList();

        /// <summary>
        /// Selects the Net4 family. Every three-way branch tests this flag before m_bIsUni7, so
        /// Net4 handling wins when both flags are set.
        /// </summary>
        public bool m_bIsNet4Config = false;

        /// <summary>
        /// Meaningful only for Net4. When true, the system comms list and system general fields are
        /// used; when false, the adjust ones. GetGenFieldName, GetGenField and ExistCommsNet4Fields
        /// all follow this flag, not a parameter.
        /// </summary>
        public bool m_bIsCommsSystem = false;
        /// <summary>
        /// Net4 setup, holding separate system and adjust comms lists (m_aConfigCommsFieldsSystem,
        /// m_aConfigCommsFieldsAdjust) and separate general field sets, plus the sizes of the fixed
        /// Net4 fields.
        /// </summary>
        public SlpSetupNet4ScaleConfig m_ScaleNet4ConfigSetup;

        /// <summary>
        /// These two fixed fields exist only in the Net4 system layout; they are offered and
        /// recognised only in the Net4 code paths.
        /// </summary>
        private const string DATASTO_ADD = "Data Storage Total Add";
        private const string TOTALPRINT_SET = "Total Print Setting";
        /// <summary>
        /// Selects the Uni7 family when m_bIsNet4Config is false. EditFiller and
        /// buttonAddFiller_Click test only this flag, so any non-Uni7 case takes their standard
        /// branch.
        /// </summary>
        public bool m_bIsUni7 = false;

        /// <summary>
        /// The control texts and column headers are translated after InitializeComponent, so the
        /// designer's English strings serve as resource keys.
        /// </summary>
        public MainCommsData()
        {
            InitializeComponent();
            // Translates the texts of the form's controls, using the designer texts as keys.
            ResourceManage.ChangeControlText(Controls);
            // Column headers are not controls in the Controls collection, so they are translated
            // separately for both lists.
            foreach (ColumnHeader header in listViewAvailable.Columns)
            {
                header.Text = ResourceManage.GetString(header.Text);
            }
            foreach (ColumnHeader header in listViewUsed.Columns)
            {
                header.Text = ResourceManage.GetString(header.Text);
            }
        }

        ////////////////////////////////////////////////////////////////
        // Config
        private ConfigUni7FieldType GetUni7ConfigFieldType(string sFieldName)
        {
            // Any name containing "Filler" counts as a filler, because filler rows carry their
            // size in the text, for example "Filler (8)". This substring check runs before the
            // exact-name switch.
            if (sFieldName.IndexOf(FILLER) != -1)
            {
                return ConfigUni7FieldType.Filler;
            }
            // Exact, case-sensitive comparison with the untranslated constants. Each of the nine
            // Uni7 fixed names maps to its own enum value, and any other text, such as a general
            // field's name, falls to General.
            switch (sFieldName)
            {
            case KEYLOCK_DIS:
                return ConfigUni7FieldType.ConfigUni7_KeyLockDisplayKey;
            case KEYLOCK_FUN:
                return ConfigUni7FieldType.ConfigUni7_KeyLockFunctionKey;
            case KEYLOCK_STR:
                return ConfigUni7FieldType.ConfigUni7_KeyLockStrokeKey;
            case PLU_OVERWRITE:
                return ConfigUni7FieldType.ConfigUni7_PluOverwrite;
            case DATADIST_DATA:
                return ConfigUni7FieldType.ConfigUni7_DataDistributionData;
            case DATADIST_MACHINE:
                return ConfigUni7FieldType.ConfigUni7_DataDistributionMachine;
            case PRESET_CUMU:
                return ConfigUni7FieldType.ConfigUni7_PresetReportCumulative;
            case PRESET_DAI:
                return ConfigUni7FieldType.ConfigUni7_PresetReportDaily;
            case PRESET_WEEK:
                return ConfigUni7FieldType.ConfigUni7_PresetReportWeekly;
            default:
                // General tells the caller to look the text up as a general field name with
                // GetGenField, which may still find nothing.
                return ConfigUni7FieldType.General;
            }
        }

        /// <summary>
        /// Row text is the only type key a row carries, so buttonAdd_Click and EditFiller classify
        /// standard-family rows from their visible text through this method.
        /// </summary>
        private ConfigFieldType GetConfigFieldType(string sFieldName)
        {
            // This is the same substring test as the Uni7 mapping, so "Filler (N)" rows are
            // recognised before exact-name matching. Any unmatched name falls through to General
            // and is then looked up as a general field by name.
            if (sFieldName.IndexOf(FILLER) != -1)
            {
                return ConfigFieldType.Filler;
            }
            switch (sFieldName)
            {
                case ROM_SWITCH:
                    return ConfigFieldType.RomSwitch;
                case CASSETTE:
                    return ConfigFieldType.Cassette;
                case PLU_FILE:
                    return ConfigFieldType.PluFile;
                case FILLER:
                    return ConfigFieldType.Filler;
                default:
                    return ConfigFieldType.General;
            }
        }

        /// <summary>
        /// Rebuilds both lists for the standard family from m_ScaleConfigSetup. Used rows carry two
        /// columns: the display text and the element's position in m_aConfigCommsFields. Available
        /// rows carry "-1", because they have no element until they are added.
        /// </summary>
        private void InitListView()
        {
            bool bIsAvailableRom = false;
            bool bIsAvailableCassette = false;
            bool bIsAvailablePluFile = false;
            // One array is reused for every row. The ListViewItem constructor turns the array's
            // strings into sub-items, and strings are immutable, so overwriting the slots for the
            // next row leaves earlier rows as they were.
            string[] listItemString = new string[2];
            ListViewItem listItem;
            string sFieldName;

            // The counter starts at -1 and is incremented first, so each element's list index is
            // recorded in the second column. A General field whose name lookup fails adds no row,
            // which leaves that index missing from the view.
            int nCount = -1;
            listViewUsed.Items.Clear();
            // The loop walks the list in order, so the used view shows the elements in the order
            // they are stored and sent.
            foreach (ScaleConfigCommsField config in m_ScaleConfigSetup.m_aConfigCommsFields)
            {
                nCount++;
                switch (config.m_nFieldType)
                {
                    case ConfigFieldType.RomSwitch:
                        listItemString[0] = ResourceManage.GetString(ROM_SWITCH);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        // Recording that the Rom Switch is in use keeps it out of the available
                        // list built below.
                        bIsAvailableRom = true;
                        break;
                    case ConfigFieldType.Cassette:
                        listItemString[0] = ResourceManage.GetString(CASSETTE);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailableCassette = true;
                        break;
                    case ConfigFieldType.PluFile:
                        listItemString[0] = ResourceManage.GetString(PLU_FILE);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);

                        bIsAvailablePluFile = true;
                        break;
                    case ConfigFieldType.Filler:
                        // The translated filler name is followed by the size in brackets. For a
                        // size of 8 and an untranslated name the text is "Filler (8)", which
                        // GetFillerSize can parse back to 8.
                        listItemString[0] = ResourceManage.GetString(FILLER) + " (" + config.m_nSize.ToString() + ")";
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        break;
                    case ConfigFieldType.General:
                        // The general-field lookup depends on the family flags. In this family it
                        // searches m_ScaleConfigSetup.m_aGeneralFields by id and returns a name
                        // only for an enabled field.
                        sFieldName = GetGenFieldName(config.m_nFieldId);
                        // An empty name means the field id was not found or the field is disabled,
                        // so it is not shown. Its element still remains in the comms list.
                        if (sFieldName != "")
                        {
                            listItemString[0] = sFieldName;
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                        }
                        break;
                }
            }
            // The available list is rebuilt from scratch, after the used loop has set the flags it
            // depends on.
            listViewAvailable.Items.Clear();
            // Each fixed field is offered as available only if the loop found no element of that
            // type. Each fixed type can therefore appear in at most one list.
            if (!bIsAvailableRom)
            {
                listItemString[0] = ResourceManage.GetString(ROM_SWITCH);
                // "-1" marks a row with no element yet. Once the row is added, RefreshListViewUsed
                // replaces it with a real position.
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailableCassette)
            {
                listItemString[0] = ResourceManage.GetString(CASSETTE);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailablePluFile)
            {
                listItemString[0] = ResourceManage.GetString(PLU_FILE);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            // A general field is shown as available unless a General element with the same id is
            // already in use. Disabled fields are still offered here, even though GetGenFieldName
            // hides them when they are in use.
            foreach (SlpField field in m_ScaleConfigSetup.m_aGeneralFields.m_aFields)
            {
                // Only General elements are compared by id here. Fixed fields are handled through
                // the flags above, and filler elements are never offered as available at load.
                if (!ExistCommsFields(ConfigFieldType.General, field.m_nId))
                {
                    // General field names are shown untranslated, and GetGenField later finds the
                    // field by exactly this text, so translating it here would break that lookup.
                    listItemString[0] = field.m_sName;
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Uni7 counterpart of InitListView. Nine fixed fields replace the standard three, each
        /// with its own flag, and general fields come from m_ScaleUni7ConfigSetup.m_aGeneralFields.
        /// </summary>
        private void InitUni7ListView()
        {
            bool bIsAvailableKeyLockDisplayKey = false;
            bool bIsAvailableKeyLockFunctionKey = false;
            bool bIsAvailableKeyLockStrokeKey = false;
            bool bIsAvailablePluOverwrite = false;
            bool bIsAvailableDataDistributionData = false;
            bool bIsAvailableDataDistributionMachine = false;
            bool bIsAvailablePresetReportCum = false;
            bool bIsAvailablePresetReportDai = false;
            bool bIsAvailablePresetReportWeek = false;
            string[] listItemString = new string[2];
            ListViewItem listItem;
            string sFieldName;

            // As in InitListView, the counter runs once per element, whether or not a row is
            // added, so stored positions always refer to the element list.
            int nCount = -1;
            listViewUsed.Items.Clear();
            // The loop walks the Uni7 comms list in stored order, so the view order matches the
            // order of the elements.
            foreach (ScaleConfigUni7CommsField config in m_ScaleUni7ConfigSetup.m_aConfigCommsFields)
            {
                nCount++;
                switch (config.m_nFieldType)
                {
                    case ConfigUni7FieldType.ConfigUni7_KeyLockDisplayKey:
                        listItemString[0] = ResourceManage.GetString(KEYLOCK_DIS);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailableKeyLockDisplayKey = true;
                        break;
                    case ConfigUni7FieldType.ConfigUni7_KeyLockFunctionKey:
                        listItemString[0] = ResourceManage.GetString(KEYLOCK_FUN);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailableKeyLockFunctionKey = true;
                        break;
                    case ConfigUni7FieldType.ConfigUni7_KeyLockStrokeKey:
                        listItemString[0] = ResourceManage.GetString(KEYLOCK_STR);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailableKeyLockStrokeKey = true;
                        break;
                    case ConfigUni7FieldType.ConfigUni7_PluOverwrite:
                        listItemString[0] = ResourceManage.GetString(PLU_OVERWRITE);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailablePluOverwrite = true;
                        break;
                    case ConfigUni7FieldType.ConfigUni7_DataDistributionData:
                        listItemString[0] = ResourceManage.GetString(DATADIST_DATA);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailableDataDistributionData = true;
                        break;
                    case ConfigUni7FieldType.ConfigUni7_DataDistributionMachine:
                        listItemString[0] = ResourceManage.GetString(DATADIST_MACHINE);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailableDataDistributionMachine = true;
                        break;
                    case ConfigUni7FieldType.ConfigUni7_PresetReportCumulative:
                        listItemString[0] = ResourceManage.GetString(PRESET_CUMU);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailablePresetReportCum = true;
                        break;
                    case ConfigUni7FieldType.ConfigUni7_PresetReportDaily:
                        listItemString[0] = ResourceManage.GetString(PRESET_DAI);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailablePresetReportDai = true;
                        break;
                    case ConfigUni7FieldType.ConfigUni7_PresetReportWeekly:
                        listItemString[0] = ResourceManage.GetString(PRESET_WEEK);
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        bIsAvailablePresetReportWeek = true;
                        break;
                    case ConfigUni7FieldType.Filler:
                        // Filler rows carry their size in the text, for example "Filler (16)" for
                        // a size of 16, and the size is parsed back from there when the row is
                        // edited or re-added.
                        listItemString[0] = ResourceManage.GetString(FILLER) + " (" + config.m_nSize.ToString() + ")";
                        listItemString[1] = nCount.ToString();
                        listItem = new ListViewItem(listItemString);
                        listViewUsed.Items.Add(listItem);
                        break;
                    case ConfigUni7FieldType.General:
                        // Hidden general elements still use up a position, so the stored positions
                        // in the rows after one can skip a number.
                        sFieldName = GetGenFieldName(config.m_nFieldId);
                        if (sFieldName != "")
                        {
                            listItemString[0] = sFieldName;
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                        }
                        break;
                }
            }
            // The fixed Uni7 fields not found in the loop above are offered as available, in a
            // fixed order that does not depend on the comms list.
            listViewAvailable.Items.Clear();
            if (!bIsAvailableKeyLockDisplayKey)
            {
                listItemString[0] = ResourceManage.GetString(KEYLOCK_DIS);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailableKeyLockFunctionKey)
            {
                listItemString[0] = ResourceManage.GetString(KEYLOCK_FUN);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailableKeyLockStrokeKey)
            {
                listItemString[0] = ResourceManage.GetString(KEYLOCK_STR);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailablePluOverwrite)
            {
                listItemString[0] = ResourceManage.GetString(PLU_OVERWRITE);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailableDataDistributionData)
            {
                listItemString[0] = ResourceManage.GetString(DATADIST_DATA);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailableDataDistributionMachine)
            {
                listItemString[0] = ResourceManage.GetString(DATADIST_MACHINE);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailablePresetReportCum)
            {
                listItemString[0] = ResourceManage.GetString(PRESET_CUMU);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailablePresetReportDai)
            {
                listItemString[0] = ResourceManage.GetString(PRESET_DAI);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            if (!bIsAvailablePresetReportWeek)
            {
                listItemString[0] = ResourceManage.GetString(PRESET_WEEK);
                listItemString[1] = "-1";
                listItem = new ListViewItem(listItemString);
                listViewAvailable.Items.Add(listItem);
            }
            // General fields not yet used as a General element are offered by their untranslated
            // name, for the name match in GetGenField.
            foreach (SlpField field in m_ScaleUni7ConfigSetup.m_aGeneralFields.m_aFields)
            {
                if (!ExistCommsUni7Fields(ConfigUni7FieldType.General, field.m_nId))
                {
                    listItemString[0] = field.m_sName;
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
            }
        }

        /// <summary>
        /// Linear scan of the Uni7 comms list that returns true at the first element with both the
        /// given type and the given id. Fixed and filler elements are stored with id 0, so callers
        /// pass General to test general fields.
        /// </summary>
        private bool ExistCommsUni7Fields(ConfigUni7FieldType fieldType, int nFieldId)
        {
            foreach (ScaleConfigUni7CommsField config in m_ScaleUni7ConfigSetup.m_aConfigCommsFields)
            {
                if (config.m_nFieldType == fieldType && config.m_nFieldId == nFieldId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Net4 counterpart of InitListView. The system layout has eleven fixed fields plus general
        /// ones, while the adjust layout has only fillers and General2 elements. m_bIsCommsSystem
        /// decides which comms list and general field set are shown, in both the used and available
        /// passes.
        /// </summary>
        private void InitNet4ListView()
        {
            bool bIsAvailableKeyLockDisplayKey = false;
            bool bIsAvailableKeyLockFunctionKey = false;
            bool bIsAvailableKeyLockStrokeKey = false;
            bool bIsAvailablePluOverwrite = false;
            bool bIsAvailableDataDistributionData = false;
            bool bIsAvailableDataDistributionMachine = false;
            bool bIsAvailablePresetReportCum = false;
            bool bIsAvailablePresetReportDai = false;
            bool bIsAvailablePresetReportWeek = false;
            bool bIsAvailableDataStoTotalAdd = false;
            bool bIsAvailableTotalPrintSetting = false;
            string[] listItemString = new string[2];
            ListViewItem listItem;
            string sFieldName;

            // The counter still advances for adjust elements of unlisted types, so each row's
            // stored position stays the element's real index in m_aConfigCommsFieldsAdjust.
            int nCount = -1;
            listViewUsed.Items.Clear();
            // The system and adjust layouts are separate lists. The adjust list shows only Filler
            // and General2 elements, so other types are skipped with no row.
            if (m_bIsCommsSystem)
            {
                // System-layout elements map to rows in the same way as in the Uni7 view, with two
                // extra fixed types.
                foreach (ScaleConfigNet4CommsField config in m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem)
                {
                    nCount++;
                    switch (config.m_nFieldType)
                    {
                        case ConfigNet4FieldType.ConfigNet4_KeyLockDisplayKey:
                            listItemString[0] = ResourceManage.GetString(KEYLOCK_DIS);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailableKeyLockDisplayKey = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_KeyLockFunctionKey:
                            listItemString[0] = ResourceManage.GetString(KEYLOCK_FUN);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailableKeyLockFunctionKey = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_KeyLockStrokeKey:
                            listItemString[0] = ResourceManage.GetString(KEYLOCK_STR);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailableKeyLockStrokeKey = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_PluOverwrite:
                            listItemString[0] = ResourceManage.GetString(PLU_OVERWRITE);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailablePluOverwrite = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_DataDistributionData:
                            listItemString[0] = ResourceManage.GetString(DATADIST_DATA);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailableDataDistributionData = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_DataDistributionMachine:
                            listItemString[0] = ResourceManage.GetString(DATADIST_MACHINE);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailableDataDistributionMachine = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_PresetReportCumulative:
                            listItemString[0] = ResourceManage.GetString(PRESET_CUMU);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailablePresetReportCum = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_PresetReportDaily:
                            listItemString[0] = ResourceManage.GetString(PRESET_DAI);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailablePresetReportDai = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_PresetReportWeekly:
                            listItemString[0] = ResourceManage.GetString(PRESET_WEEK);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailablePresetReportWeek = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_DataStorageTotalAdd:
                            // The Data Storage Total Add and Total Print Setting rows appear only
                            // in the Net4 system layout.
                            listItemString[0] = ResourceManage.GetString(DATASTO_ADD);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailableDataStoTotalAdd = true;
                            break;
                        case ConfigNet4FieldType.ConfigNet4_TotalPrintSetting:
                            listItemString[0] = ResourceManage.GetString(TOTALPRINT_SET);
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            bIsAvailableTotalPrintSetting = true;
                            break;
                        case ConfigNet4FieldType.Filler:
                            listItemString[0] = ResourceManage.GetString(FILLER) + " (" + config.m_nSize.ToString() + ")";
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            break;
                        case ConfigNet4FieldType.General:
                            sFieldName = GetGenFieldName(config.m_nFieldId);
                            if (sFieldName != "")
                            {
                                listItemString[0] = sFieldName;
                                listItemString[1] = nCount.ToString();
                                listItem = new ListViewItem(listItemString);
                                listViewUsed.Items.Add(listItem);
                            }
                            break;
                    }
                }
            }
            else
            {
                // Only Filler and General2 cases add rows here, and the switch has no default
                // branch.
                foreach (ScaleConfigNet4CommsField config in m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust)
                {
                    nCount++;
                    switch (config.m_nFieldType)
                    {
                        case ConfigNet4FieldType.Filler:
                            listItemString[0] = ResourceManage.GetString(FILLER) + " (" + config.m_nSize.ToString() + ")";
                            listItemString[1] = nCount.ToString();
                            listItem = new ListViewItem(listItemString);
                            listViewUsed.Items.Add(listItem);
                            break;
                        case ConfigNet4FieldType.General2:
                            // GetGenFieldName follows m_bIsCommsSystem, so here it searches the
                            // adjust general fields for an enabled field with this id.
                            sFieldName = GetGenFieldName(config.m_nFieldId);
                            if (sFieldName != "")
                            {
                                listItemString[0] = sFieldName;
                                listItemString[1] = nCount.ToString();
                                listItem = new ListViewItem(listItemString);
                                listViewUsed.Items.Add(listItem);
                            }
                            break;
                    }
                }
            }
            // The flags set in the system loop are used only inside the system branch below. In
            // the adjust layout they stay false and are not read.
            listViewAvailable.Items.Clear();
            // Fixed fields are offered only for the system layout. The adjust layout offers
            // general fields alone.
            if (m_bIsCommsSystem)
            {
                if (!bIsAvailableKeyLockDisplayKey)
                {
                    listItemString[0] = ResourceManage.GetString(KEYLOCK_DIS);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailableKeyLockFunctionKey)
                {
                    listItemString[0] = ResourceManage.GetString(KEYLOCK_FUN);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailableKeyLockStrokeKey)
                {
                    listItemString[0] = ResourceManage.GetString(KEYLOCK_STR);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailablePluOverwrite)
                {
                    listItemString[0] = ResourceManage.GetString(PLU_OVERWRITE);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailableDataDistributionData)
                {
                    listItemString[0] = ResourceManage.GetString(DATADIST_DATA);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailableDataDistributionMachine)
                {
                    listItemString[0] = ResourceManage.GetString(DATADIST_MACHINE);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailablePresetReportCum)
                {
                    listItemString[0] = ResourceManage.GetString(PRESET_CUMU);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailablePresetReportDai)
                {
                    listItemString[0] = ResourceManage.GetString(PRESET_DAI);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailablePresetReportWeek)
                {
                    listItemString[0] = ResourceManage.GetString(PRESET_WEEK);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailableDataStoTotalAdd)
                {
                    listItemString[0] = ResourceManage.GetString(DATASTO_ADD);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
                if (!bIsAvailableTotalPrintSetting)
                {
                    listItemString[0] = ResourceManage.GetString(TOTALPRINT_SET);
                    listItemString[1] = "-1";
                    listItem = new ListViewItem(listItemString);
                    listViewAvailable.Items.Add(listItem);
                }
            }
            // System general fields are compared against General elements in the system list.
            if (m_bIsCommsSystem)
            {
                foreach (SlpField field in m_ScaleNet4ConfigSetup.m_aGeneralFieldsSystem.m_aFields)
                {
                    if (!ExistCommsNet4Fields(ConfigNet4FieldType.General, field.m_nId))
                    {
                        listItemString[0] = field.m_sName;
                        listItemString[1] = "-1";
                        listItem = new ListViewItem(listItemString);
                        listViewAvailable.Items.Add(listItem);
                    }
                }
            }
            else
            {
                foreach (SlpField field in m_ScaleNet4ConfigSetup.m_aGeneralFieldsAdjust.m_aFields)
                {
                    // Adjust-layout general fields are stored as General2, so the existence check
                    // must use that type to match.
                    if (!ExistCommsNet4Fields(ConfigNet4FieldType.General2, field.m_nId))
                    {
                        listItemString[0] = field.m_sName;
                        listItemString[1] = "-1";
                        listItem = new ListViewItem(listItemString);
                        listViewAvailable.Items.Add(listItem);
                    }
                }
            }
        }

        /// <summary>
        /// The list searched depends on m_bIsCommsSystem, so one call can test either layout with
        /// no extra parameter. It returns true at the first element whose type and id both match.
        /// </summary>
        private bool ExistCommsNet4Fields(ConfigNet4FieldType fieldType, int nFieldId)
        {
            if (m_bIsCommsSystem)
            {
                foreach (ScaleConfigNet4CommsField config in m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem)
                {
                    if (config.m_nFieldType == fieldType && config.m_nFieldId == nFieldId)
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (ScaleConfigNet4CommsField config in m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust)
                {
                    if (config.m_nFieldType == fieldType && config.m_nFieldId == nFieldId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Standard-family membership test. It returns true at the first element of
        /// m_aConfigCommsFields whose type and id both match, and false for an empty list.
        /// </summary>
        private bool ExistCommsFields(ConfigFieldType fieldType, int nFieldId)
        {
            foreach (ScaleConfigCommsField config in m_ScaleConfigSetup.m_aConfigCommsFields)
            {
                if (config.m_nFieldType == fieldType && config.m_nFieldId == nFieldId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The field collection searched depends on the scale family and on the system/adjust
        /// choice, using the same branch order as GetGenField. The name is returned only when the
        /// field is enabled, and "" is returned otherwise.
        /// </summary>
        private string GetGenFieldName(int nFieldId)
        {
            // Net4 is checked first, then Uni7, with the standard family as the fallback. This is
            // the same priority every other branching method uses.
            if (m_bIsNet4Config)
            {
                if (m_bIsCommsSystem)
                {
                    foreach (SlpField field in m_ScaleNet4ConfigSetup.m_aGeneralFieldsSystem.m_aFields)
                    {
                        if (field.m_nId == nFieldId && field.m_bIsEnabled)
                        {
                            return field.m_sName;
                        }
                    }
                }
                else
                {
                    foreach (SlpField field in m_ScaleNet4ConfigSetup.m_aGeneralFieldsAdjust.m_aFields)
                    {
                        if (field.m_nId == nFieldId && field.m_bIsEnabled)
                        {
                            return field.m_sName;
                        }
                    }
                }
            }
            else if (m_bIsUni7)
            {
                foreach (SlpField field in m_ScaleUni7ConfigSetup.m_aGeneralFields.m_aFields)
                {
                    if (field.m_nId == nFieldId && field.m_bIsEnabled)
                    {
                        return field.m_sName;
                    }
                }
            }
            else
            {
                foreach (SlpField field in m_ScaleConfigSetup.m_aGeneralFields.m_aFields)
                {
                    if (field.m_nId == nFieldId && field.m_bIsEnabled)
                    {
                        return field.m_sName;
                    }
                }
            }
            // The empty string is the "not shown" signal: each Init method adds no row when it
            // gets this value.
            return "";
        }

        /// <summary>
        /// Called at load and whenever either list's selection changes, so button states follow the
        /// current selections.
        /// </summary>
        private void RefreshButtons()
        {
            // Up and Down require exactly one selection, because they act on SelectedIndices[0].
            buttonAdd.Enabled = (listViewAvailable.SelectedItems.Count > 0);
            // Delete works on every selected used row, so any non-empty selection enables it.
            buttonDelete.Enabled = (listViewUsed.SelectedItems.Count > 0);
            buttonUp.Enabled = (listViewUsed.SelectedItems.Count == 1);
            buttonDown.Enabled = (listViewUsed.SelectedItems.Count == 1);
        }

        /// <summary>
        /// This matches by display name only, with no enabled check. If two fields have the same
        /// name, the first one wins. It returns null when nothing matches, and callers then add no
        /// list element.
        /// </summary>
        private SlpField GetGenField(string sFieldName)
        {
            // The lookup follows the same family and layout flags as GetGenFieldName, but compares
            // the field's name instead of its id.
            if (m_bIsNet4Config)
            {
                if (m_bIsCommsSystem)
                {
                    foreach (SlpField field in m_ScaleNet4ConfigSetup.m_aGeneralFieldsSystem.m_aFields)
                    {
                        // The comparison is exact and case-sensitive on the untranslated name, the
                        // same text the Init methods put in the row.
                        if (field.m_sName == sFieldName)
                        {
                            return field;
                        }
                    }
                }
                else
                {
                    foreach (SlpField field in m_ScaleNet4ConfigSetup.m_aGeneralFieldsAdjust.m_aFields)
                    {
                        if (field.m_sName == sFieldName)
                        {
                            return field;
                        }
                    }
                }
            }
            else if (m_bIsUni7)
            {
                foreach (SlpField field in m_ScaleUni7ConfigSetup.m_aGeneralFields.m_aFields)
                {
                    if (field.m_sName == sFieldName)
                    {
                        return field;
                    }
                }
            }
            else
            {
                foreach (SlpField field in m_ScaleConfigSetup.m_aGeneralFields.m_aFields)
                {
                    if (field.m_sName == sFieldName)
                    {
                        return field;
                    }
                }
            }
            // A null result makes buttonAdd_Click skip creating an element while the row itself
            // has already moved to the used list.
            return null;
        }

        private void RefreshListViewUsed()
        {
            // Numbering starts at 0 and follows view order. For example, after the middle row of
            // three rows is removed, the remaining two rows get 0 and 1.
            int nCount = 0;
            foreach (ListViewItem item in listViewUsed.Items)
            {
                // Every row's second column is rewritten with its row index so that it matches the
                // element's position in the active comms-field list. Up, Down, Delete and
                // EditFiller all read this column as a list index, so it must be refreshed after
                // any insert, remove or swap.
                item.SubItems[1].Text = nCount.ToString();
                nCount++;
            }
        }

        private int GetFillerSize(string sFillerName)
        {
            // The size stays 0 unless a bracketed number is parsed, and callers store this value
            // as the element's m_nSize.
            int nFillerSize = 0;

            try
            {
                // This expects text of the form "Filler (N)". For "Filler (12)" the start index is
                // just past '(' and the substring up to ')' gives 12. If there is no '(' the size
                // stays 0, and if the number is malformed, or ')' is missing, the exception is
                // swallowed and 0 is returned.
                int nStartIndex = sFillerName.IndexOf('(') + 1;
                int nEndIndex = sFillerName.IndexOf(')');
                // IndexOf returns -1 when there is no '(', which makes the start index 0, so this
                // test means "a bracket was found".
                if (nStartIndex > 0)
                {
                    nFillerSize = Convert.ToInt32(sFillerName.Substring(nStartIndex,
                                    (nEndIndex - nStartIndex)));
                }
            }
            catch
            {
            }
            return nFillerSize;
        }

        ////////////////////////////////////////////////////////////////
        // Event Handler

        private void MainCommsData_Load(object sender, EventArgs e)
        {
            // The filler button is hidden for Net4, and the Net4 title distinguishes the system
            // layout from the adjust layout.
            if (m_bIsNet4Config)
            {
                // The filler button is hidden for Net4, which is why buttonAddFiller_Click and
                // EditFiller handle only the Uni7 and standard families.
                buttonAddFiller.Visible = false;
                if (m_bIsCommsSystem)
                {
                    this.Text = ResourceManage.GetString("Comms Data Setup (System)");
                }
                else
                {
                    this.Text = ResourceManage.GetString("Comms Data Setup (Adjust)");
                }
                // Net4 takes priority over Uni7 here too, matching the order used throughout the
                // form.
                InitNet4ListView();
            }
            else
            {
                buttonAddFiller.Visible = true;
                if (m_bIsUni7)
                {
                    InitUni7ListView();
                }
                else
                {
                    InitListView();
                }
            }
            // Newly built rows are not selected, so Add, Delete, Up and Down all start disabled.
            RefreshButtons();
            // A snapshot of the used row texts is taken after loading, so that buttonOK_Click can
            // detect a changed layout.
            aOldCommsFieldsName.Clear();
            // Only the first column is stored. Positions are not stored, because they are
            // renumbered on every change and would not show a real difference.
            foreach (ListViewItem item in listViewUsed.Items)
            {
                aOldCommsFieldsName.Add(item.Text);
            }
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            // The button is enabled only when exactly one row is selected, so index 0 exists. The
            // first row cannot move up, so the method returns at index 0.
            int nListViewItemsIndex = listViewUsed.SelectedIndices[0];

            // The bounds check also protects the swap below, which reads the row at index - 1.
            if (nListViewItemsIndex < 1 || nListViewItemsIndex >= listViewUsed.Items.Count)
            {
                return;
            }
            // The second column holds the element's position in the active comms-field list; the
            // view row index and this stored position can differ, so the model is moved by the
            // stored position and the row is swapped separately.
            int nIndex = Convert.ToInt32(listViewUsed.Items[nListViewItemsIndex].SubItems[1].Text);

            // The model element is moved in the comms list that matches the family and layout
            // being shown, so the element order stays the same as the row order.
            if (m_bIsNet4Config)
            {
                if (m_bIsCommsSystem)
                {
                    // A stored position outside the list leaves both the list and the view
                    // unchanged.
                    if (nIndex < 0 || nIndex > m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Count - 1)
                    {
                        return;
                    }
                    ScaleConfigNet4CommsField item = (ScaleConfigNet4CommsField)m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem[nIndex];
                    // RemoveAt then Insert at the previous index swaps the element with the one
                    // above it. In a list A,B,C,D, moving the element at 2 gives A,C,B,D.
                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.RemoveAt(nIndex);
                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Insert(nIndex - 1, item);
                }
                else
                {
                    if (nIndex < 0 || nIndex > m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.Count - 1)
                    {
                        return;
                    }
                    ScaleConfigNet4CommsField item = (ScaleConfigNet4CommsField)m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust[nIndex];
                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.RemoveAt(nIndex);
                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.Insert(nIndex - 1, item);
                }
            }
            else if (m_bIsUni7)
            {
                if (nIndex < 0 || nIndex > m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Count - 1)
                {
                    return;
                }
                ScaleConfigUni7CommsField item = (ScaleConfigUni7CommsField)m_ScaleUni7ConfigSetup.m_aConfigCommsFields[nIndex];
                m_ScaleUni7ConfigSetup.m_aConfigCommsFields.RemoveAt(nIndex);
                m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Insert(nIndex - 1, item);
            }
            else
            {
                if (nIndex < 0 || nIndex > m_ScaleConfigSetup.m_aConfigCommsFields.Count - 1)
                {
                    return;
                }
                ScaleConfigCommsField item = (ScaleConfigCommsField)m_ScaleConfigSetup.m_aConfigCommsFields[nIndex];
                m_ScaleConfigSetup.m_aConfigCommsFields.RemoveAt(nIndex);
                m_ScaleConfigSetup.m_aConfigCommsFields.Insert(nIndex - 1, item);
            }
            // The rows are cloned before being reassigned, because a ListViewItem that is already
            // in the collection cannot be placed at a second index. The stored positions are
            // swapped too, and RefreshListViewUsed resets them afterwards.
            object upItem = listViewUsed.Items[nListViewItemsIndex].Clone();
            object downItem = listViewUsed.Items[nListViewItemsIndex - 1].Clone();

            listViewUsed.Items[nListViewItemsIndex] = (ListViewItem)downItem;
            listViewUsed.Items[nListViewItemsIndex - 1] = (ListViewItem)upItem;
            // The selection follows the moved row, so pressing Up again keeps moving the same
            // field.
            listViewUsed.Items[nListViewItemsIndex - 1].Selected = true;
            // The stored positions were swapped along with the cloned rows. Renumbering makes them
            // match the new view order.
            RefreshListViewUsed();
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            // Down is enabled only with exactly one selected row, so index 0 of SelectedIndices
            // exists.
            int nListViewItemsIndex = listViewUsed.SelectedIndices[0];

            // The last row cannot move down. The model's Insert at nIndex+1 after RemoveAt still
            // stays within the list because nIndex is below Count-1.
            if (nListViewItemsIndex < 0 || nListViewItemsIndex + 1 >= listViewUsed.Items.Count)
            {
                return;
            }
            // The model is moved by the stored position, the same way as in buttonUp_Click.
            int nIndex = Convert.ToInt32(listViewUsed.Items[nListViewItemsIndex].SubItems[1].Text);

            if (m_bIsNet4Config)
            {
                if (m_bIsCommsSystem)
                {
                    if (nIndex < 0 || nIndex > m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Count - 1)
                    {
                        return;
                    }
                    ScaleConfigNet4CommsField item = (ScaleConfigNet4CommsField)m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem[nIndex];
                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.RemoveAt(nIndex);
                    // After RemoveAt the list is one shorter, so Insert at nIndex + 1 puts the
                    // element just past its former neighbour. In A,B,C,D, moving the element at 1
                    // gives A,C,B,D.
                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Insert(nIndex + 1, item);
                }
                else
                {
                    if (nIndex < 0 || nIndex > m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.Count - 1)
                    {
                        return;
                    }
                    ScaleConfigNet4CommsField item = (ScaleConfigNet4CommsField)m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust[nIndex];
                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.RemoveAt(nIndex);
                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.Insert(nIndex + 1, item);
                }
            }
            else if (m_bIsUni7)
            {
                if (nIndex < 0 || nIndex > m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Count - 1)
                {
                    return;
                }
                ScaleConfigUni7CommsField item = (ScaleConfigUni7CommsField)m_ScaleUni7ConfigSetup.m_aConfigCommsFields[nIndex];
                m_ScaleUni7ConfigSetup.m_aConfigCommsFields.RemoveAt(nIndex);
                m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Insert(nIndex + 1, item);
            }
            else
            {
                if (nIndex < 0 || nIndex > m_ScaleConfigSetup.m_aConfigCommsFields.Count - 1)
                {
                    return;
                }
                ScaleConfigCommsField item = (ScaleConfigCommsField)m_ScaleConfigSetup.m_aConfigCommsFields[nIndex];
                m_ScaleConfigSetup.m_aConfigCommsFields.RemoveAt(nIndex);
                m_ScaleConfigSetup.m_aConfigCommsFields.Insert(nIndex + 1, item);
            }

            object upItem = listViewUsed.Items[nListViewItemsIndex].Clone();
            object downItem = listViewUsed.Items[nListViewItemsIndex + 1].Clone();

            listViewUsed.Items[nListViewItemsIndex] = (ListViewItem)downItem;
            listViewUsed.Items[nListViewItemsIndex + 1] = (ListViewItem)upItem;
            // Selecting the moved row lets repeated Down presses carry the same field further.
            listViewUsed.Items[nListViewItemsIndex + 1].Selected = true;
            RefreshListViewUsed();
        }

        /// <summary>
        /// Moves every selected available row to the end of the used list and appends a matching
        /// element to the active comms list. The Net4 and Uni7 branches then reposition the new row
        /// and its element to just below the current used selection. Fixed fields get id 0 and
        /// their size from the setup object, fillers get the size parsed from their text, and
        /// general fields get the id and size of the field found by name.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (m_bIsNet4Config)
            {
                ScaleConfigNet4CommsField config;
                if (m_bIsCommsSystem)
                {
                    // The available list keeps the ListView default of multiple selection, so
                    // several fields can be added in one click, each going through the same steps
                    // in turn.
                    foreach (ListViewItem item in listViewAvailable.SelectedItems)
                    {
                        // The row is deselected before it moves, so it does not arrive in the used
                        // list already selected.
                        item.Selected = false;
                        // The type is taken from the row text before the row moves, and the row's
                        // text is its only type key.
                        ConfigNet4FieldType configFieldType = GetNet4ConfigFieldType(item.Text);
                        listViewAvailable.Items.Remove(item);
                        // The same ListViewItem object moves across lists, keeping its "-1"
                        // position until RefreshListViewUsed rewrites it.
                        listViewUsed.Items.Add(item);
                        switch (configFieldType)
                        {
                            case ConfigNet4FieldType.ConfigNet4_KeyLockDisplayKey:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_KeyLockDisplayKey;
                                // Each fixed Net4 element takes its size from the matching size
                                // member of the setup object, and none of them has a field id.
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nKeyLockDisplaySize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_KeyLockFunctionKey:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_KeyLockFunctionKey;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nKeyLockFunctionSize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_KeyLockStrokeKey:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_KeyLockStrokeKey;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nKeyLockStrokeSize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_PluOverwrite:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_PluOverwrite;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nPluSize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_DataDistributionData:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_DataDistributionData;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nDataDisDataSize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_DataDistributionMachine:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_DataDistributionMachine;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nDataDisMachineSize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_PresetReportCumulative:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_PresetReportCumulative;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nPresetReportCumuSize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_PresetReportDaily:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_PresetReportDaily;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nPresetReportDailySize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_PresetReportWeekly:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_PresetReportWeekly;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nPresetReportWeeklySize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_DataStorageTotalAdd:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_DataStorageTotalAdd;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nDataStorageTotalSize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.ConfigNet4_TotalPrintSetting:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.ConfigNet4_TotalPrintSetting;
                                config.m_nSize = m_ScaleNet4ConfigSetup.m_nTotalPrintSettingSize;
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.Filler:
                                config = new ScaleConfigNet4CommsField();
                                config.m_nFieldId = 0;
                                config.m_nFieldType = ConfigNet4FieldType.Filler;
                                // A filler can reach the available list because Delete moves every
                                // removed row there, filler rows included. Re-adding one rebuilds
                                // its size from its "Filler (N)" text.
                                config.m_nSize = GetFillerSize(item.Text);
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                break;
                            case ConfigNet4FieldType.General:
                                // The row text is an untranslated general field name, so the name
                                // match finds the field and copies its id and size into the new
                                // element.
                                SlpField field = GetGenField(item.Text);
                                if (field != null)
                                {
                                    config = new ScaleConfigNet4CommsField();
                                    config.m_nFieldId = field.m_nId;
                                    config.m_nFieldType = ConfigNet4FieldType.General;
                                    config.m_nSize = field.m_nSize;
                                    m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Add(config);
                                }
                                break;
                        }
                        // The new field was appended at the end of both the view and the list.
                        // This block moves it to just below the current selection, so a field
                        // added while row 2 is selected lands at row 3 and the list element is
                        // moved to index 3 to match. With no selection, SelectedIndices[0] throws
                        // and the empty catch leaves the field at the end.
                        try
                        {
                            int nCurrentItemIndex;
                            object currentItem;
                            object putItem;

                            // The selection index must be read before RefreshListViewUsed
                            // renumbers the rows. The list element is then taken from index
                            // Count-1 of the view, which holds only while the view and the list
                            // have the same length.
                            nCurrentItemIndex = listViewUsed.SelectedIndices[0];
                            RefreshListViewUsed();
                            // The index check guards the list move. The view move below still
                            // runs, and it throws into the empty catch if the index is out of
                            // range.
                            if (nCurrentItemIndex >= 0 && nCurrentItemIndex < listViewUsed.Items.Count)
                            {
                                // The new element is the last one in the list, and it is moved to
                                // just below the element of the selected row.
                                currentItem = m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem[listViewUsed.Items.Count - 1];
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.RemoveAt(listViewUsed.Items.Count - 1);
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Insert(nCurrentItemIndex + 1, currentItem);
                            }
                            // The row is cloned, removed and then inserted, because the same
                            // ListViewItem cannot sit in the collection at a new index while it is
                            // still there.
                            putItem = listViewUsed.Items[listViewUsed.Items.Count - 1].Clone();
                            listViewUsed.Items.RemoveAt(listViewUsed.Items.Count - 1);
                            listViewUsed.Items.Insert(nCurrentItemIndex + 1, (ListViewItem)putItem);
                            // The used list has MultiSelect turned off, so selecting the inserted
                            // row moves the selection to it, and the next field added in the same
                            // click goes below it, keeping the added fields in order.
                            listViewUsed.Items[nCurrentItemIndex + 1].Selected = true;
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // The adjust layout offers only general fields, so the row's type is not
                    // checked. Every added field becomes a General2 element in the adjust list.
                    foreach (ListViewItem item in listViewAvailable.SelectedItems)
                    {
                        item.Selected = false;
                        listViewAvailable.Items.Remove(item);
                        listViewUsed.Items.Add(item);
                        SlpField field = GetGenField(item.Text);
                        if (field != null)
                        {
                            config = new ScaleConfigNet4CommsField();
                            config.m_nFieldId = field.m_nId;
                            // General2 is the type InitNet4ListView and ExistCommsNet4Fields
                            // expect for adjust-layout general fields. Storing General here would
                            // make the field show as available again on the next load.
                            config.m_nFieldType = ConfigNet4FieldType.General2;
                            config.m_nSize = field.m_nSize;
                            m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.Add(config);
                        }
                        try
                        {
                            int nCurrentItemIndex;
                            object currentItem;
                            object putItem;

                            nCurrentItemIndex = listViewUsed.SelectedIndices[0];
                            RefreshListViewUsed();
                            if (nCurrentItemIndex >= 0 && nCurrentItemIndex < listViewUsed.Items.Count)
                            {
                                currentItem = m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust[listViewUsed.Items.Count - 1];
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.RemoveAt(listViewUsed.Items.Count - 1);
                                m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.Insert(nCurrentItemIndex + 1, currentItem);
                            }
                            putItem = listViewUsed.Items[listViewUsed.Items.Count - 1].Clone();
                            listViewUsed.Items.RemoveAt(listViewUsed.Items.Count - 1);
                            listViewUsed.Items.Insert(nCurrentItemIndex + 1, (ListViewItem)putItem);
                            listViewUsed.Items[nCurrentItemIndex + 1].Selected = true;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            else if (m_bIsUni7)
            {
                // The Uni7 branch follows the Net4 system flow, with the nine Uni7 fixed types and
                // Uni7 element objects.
                foreach (ListViewItem item in listViewAvailable.SelectedItems)
                {
                    item.Selected = false;
                    // Classification is done before the row moves, and its text decides which
                    // element type is created.
                    ConfigUni7FieldType configFieldType = GetUni7ConfigFieldType(item.Text);
                    ScaleConfigUni7CommsField config;
                    listViewAvailable.Items.Remove(item);
                    listViewUsed.Items.Add(item);
                    switch (configFieldType)
                    {
                        case ConfigUni7FieldType.ConfigUni7_KeyLockDisplayKey:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_KeyLockDisplayKey;
                            // Fixed Uni7 elements take their size from the setup's size members
                            // and store id 0.
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nKeyLockDisplaySize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.ConfigUni7_KeyLockFunctionKey:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_KeyLockFunctionKey;
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nKeyLockFunctionSize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.ConfigUni7_KeyLockStrokeKey:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_KeyLockStrokeKey;
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nKeyLockStrokeSize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.ConfigUni7_PluOverwrite:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_PluOverwrite;
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nPluSize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.ConfigUni7_DataDistributionData:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_DataDistributionData;
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nDataDisDataSize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.ConfigUni7_DataDistributionMachine:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_DataDistributionMachine;
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nDataDisMachineSize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.ConfigUni7_PresetReportCumulative:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_PresetReportCumulative;
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nPresetReportCumuSize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.ConfigUni7_PresetReportDaily:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_PresetReportDaily;
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nPresetReportDailySize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.ConfigUni7_PresetReportWeekly:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.ConfigUni7_PresetReportWeekly;
                            config.m_nSize = m_ScaleUni7ConfigSetup.m_nPresetReportWeeklySize;
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.Filler:
                            config = new ScaleConfigUni7CommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigUni7FieldType.Filler;
                            // Fillers that were moved back to the available list by Delete are
                            // re-added with the size parsed from their text, or 0 if parsing
                            // fails.
                            config.m_nSize = GetFillerSize(item.Text);
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigUni7FieldType.General:
                            // The general field is found again by its untranslated display name.
                            // Its id and size are copied, so later changes to the field object do
                            // not reach this element.
                            SlpField field = GetGenField(item.Text);
                            if (field != null)
                            {
                                config = new ScaleConfigUni7CommsField();
                                config.m_nFieldId = field.m_nId;
                                config.m_nFieldType = ConfigUni7FieldType.General;
                                config.m_nSize = field.m_nSize;
                                m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                            }
                            break;
                    }
                    try
                    {
                        // This is the same reposition step as for the system list: the appended
                        // field moves to just below the selected row. With no selection the
                        // exception is swallowed and the field stays last.
                        int nCurrentItemIndex = listViewUsed.SelectedIndices[0];
                        RefreshListViewUsed();
                        if (nCurrentItemIndex >= 0 && nCurrentItemIndex < listViewUsed.Items.Count)
                        {
                            object currentItem = m_ScaleUni7ConfigSetup.m_aConfigCommsFields[listViewUsed.Items.Count - 1];
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.RemoveAt(listViewUsed.Items.Count - 1);
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Insert(nCurrentItemIndex + 1, currentItem);
                        }
                        object putItem = listViewUsed.Items[listViewUsed.Items.Count - 1].Clone();
                        listViewUsed.Items.RemoveAt(listViewUsed.Items.Count - 1);
                        listViewUsed.Items.Insert(nCurrentItemIndex + 1, (ListViewItem)putItem);
                        listViewUsed.Items[nCurrentItemIndex + 1].Selected = true;
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                // In this branch the added field stays at the end of the used list. The
                // insert-after-selection step is applied only in the Net4 and Uni7 branches.
                foreach (ListViewItem item in listViewAvailable.SelectedItems)
                {

                    item.Selected = false;
                    // In the standard family only Rom Switch, Cassette, Plu File, Filler and
                    // General are distinguished.
                    ConfigFieldType configFieldType = GetConfigFieldType(item.Text);
                    ScaleConfigCommsField config;

                    listViewAvailable.Items.Remove(item);
                    listViewUsed.Items.Add(item);
                    switch (configFieldType)
                    {
                        case ConfigFieldType.RomSwitch:
                            config = new ScaleConfigCommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigFieldType.RomSwitch;
                            // The Rom Switch element's size comes from the setup object, so
                            // changes to that size affect only elements added after the change.
                            config.m_nSize = m_ScaleConfigSetup.m_nRomSwitchSize;
                            m_ScaleConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigFieldType.Cassette:
                            config = new ScaleConfigCommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigFieldType.Cassette;
                            // The cassette element always has size 0. Every other fixed type takes
                            // its size from the setup object.
                            config.m_nSize = 0;
                            m_ScaleConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigFieldType.PluFile:
                            config = new ScaleConfigCommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigFieldType.PluFile;
                            // The Plu File element's size comes from the setup's m_nPluFileSize
                            // member.
                            config.m_nSize = m_ScaleConfigSetup.m_nPluFileSize;
                            m_ScaleConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigFieldType.Filler:
                            config = new ScaleConfigCommsField();
                            config.m_nFieldId = 0;
                            config.m_nFieldType = ConfigFieldType.Filler;
                            // Fillers re-added in this family keep the size shown in their text,
                            // for example 4 for "Filler (4)".
                            config.m_nSize = GetFillerSize(item.Text);
                            m_ScaleConfigSetup.m_aConfigCommsFields.Add(config);
                            break;
                        case ConfigFieldType.General:
                            // A general field is found by its untranslated name in
                            // m_ScaleConfigSetup.m_aGeneralFields, and the new element records its
                            // id and size.
                            SlpField field = GetGenField(item.Text);
                            if (field != null)
                            {
                                config = new ScaleConfigCommsField();
                                config.m_nFieldId = field.m_nId;
                                config.m_nFieldType = ConfigFieldType.General;
                                config.m_nSize = field.m_nSize;
                                m_ScaleConfigSetup.m_aConfigCommsFields.Add(config);
                            }
                            break;
                    }
                }
            }
            // The final renumbering runs for every family. It gives the appended rows in the
            // standard branch their real positions, replacing "-1".
            RefreshListViewUsed();
        }

        private ConfigNet4FieldType GetNet4ConfigFieldType(string sFieldName)
        {
            // Filler rows are matched by substring first. The fixed names are compared against the
            // untranslated constants, while the row text comes from ResourceManage.GetString, so
            // the two match only when the translation returns the same text.
            if (sFieldName.IndexOf(FILLER) != -1)
            {
                return ConfigNet4FieldType.Filler;
            }
            // Outside the Net4 system layout this method is not called, because the adjust branch
            // of buttonAdd_Click stores every added field as General2 without classifying it.
            switch (sFieldName)
            {
                case KEYLOCK_DIS:
                    return ConfigNet4FieldType.ConfigNet4_KeyLockDisplayKey;
                case KEYLOCK_FUN:
                    return ConfigNet4FieldType.ConfigNet4_KeyLockFunctionKey;
                case KEYLOCK_STR:
                    return ConfigNet4FieldType.ConfigNet4_KeyLockStrokeKey;
                case PLU_OVERWRITE:
                    return ConfigNet4FieldType.ConfigNet4_PluOverwrite;
                case DATADIST_DATA:
                    return ConfigNet4FieldType.ConfigNet4_DataDistributionData;
                case DATADIST_MACHINE:
                    return ConfigNet4FieldType.ConfigNet4_DataDistributionMachine;
                case PRESET_CUMU:
                    return ConfigNet4FieldType.ConfigNet4_PresetReportCumulative;
                case PRESET_DAI:
                    return ConfigNet4FieldType.ConfigNet4_PresetReportDaily;
                case PRESET_WEEK:
                    return ConfigNet4FieldType.ConfigNet4_PresetReportWeekly;
                // The two Net4-only fixed names map to their own types, and anything unmatched
                // falls to General for a name lookup.
                case DATASTO_ADD:
                    return ConfigNet4FieldType.ConfigNet4_DataStorageTotalAdd;
                case TOTALPRINT_SET:
                    return ConfigNet4FieldType.ConfigNet4_TotalPrintSetting;
                default:
                    return ConfigNet4FieldType.General;
            }
        }

        /// <summary>
        /// Removes every selected used row and its element from the active comms list, returning
        /// the row to the available list so it can be added again later. Removal uses each row's
        /// stored position, so the positions must match the element list before this runs.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            int nIndex;

            foreach (ListViewItem item in listViewUsed.SelectedItems)
            {
                // Each row is deselected before it moves, so it does not arrive in the available
                // list selected.
                item.Selected = false;
                listViewUsed.Items.Remove(item);
                // The row object keeps its text, so a filler goes back as "Filler (N)" and can be
                // re-added with the same size.
                listViewAvailable.Items.Add(item);
                // The position is read from the row's second column, and the row has already been
                // moved back to the available list. After each removal, the stored positions of the
                // remaining rows above it are shifted down by one so later removals stay aligned.
                // The multiple-selection case applies only where the used view allows it.
                nIndex = Convert.ToInt32(item.SubItems[1].Text);

                if (m_bIsNet4Config)
                {
                    if (m_bIsCommsSystem)
                    {
                        // A negative or out-of-range index ends the whole loop, not just this
                        // item, so rows already moved stay moved, but their list elements may
                        // remain.
                        if (nIndex < 0)
                        {
                            break;
                        }
                        if (nIndex > m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.Count - 1)
                        {
                            break;
                        }
                        // The element is removed by its stored position, so the row's position
                        // must be correct before deletion. RefreshListViewUsed after each change
                        // keeps it so.
                        m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsSystem.RemoveAt(nIndex);
                    }
                    else
                    {
                        if (nIndex < 0)
                        {
                            break;
                        }
                        if (nIndex > m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.Count - 1)
                        {
                            break;
                        }
                        // In the adjust layout the position refers to m_aConfigCommsFieldsAdjust,
                        // the list the adjust rows were built from.
                        m_ScaleNet4ConfigSetup.m_aConfigCommsFieldsAdjust.RemoveAt(nIndex);
                    }
                }
                else if (m_bIsUni7)
                {
                    if (nIndex < 0)
                    {
                        break;
                    }
                    if (nIndex > m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Count - 1)
                    {
                        break;
                    }
                    // The Uni7 element at the stored position is removed, and the rows below it
                    // have their positions lowered by the loop that follows.
                    m_ScaleUni7ConfigSetup.m_aConfigCommsFields.RemoveAt(nIndex);
                }
                else
                {
                    if (nIndex < 0)
                    {
                        break;
                    }
                    if (nIndex > m_ScaleConfigSetup.m_aConfigCommsFields.Count - 1)
                    {
                        break;
                    }
                    // The standard-family element is removed by the same stored-position rule.
                    m_ScaleConfigSetup.m_aConfigCommsFields.RemoveAt(nIndex);
                }
                // Example: with stored positions 0 to 4, deleting position 2 turns the rows
                // holding 3 and 4 into 2 and 3. Rows below the deleted one are unchanged.
                foreach (ListViewItem usedItem in listViewUsed.Items)
                {
                    int nUsedIndex = Convert.ToInt32(usedItem.SubItems[1].Text);
                    if (nUsedIndex > nIndex)
                    {
                        usedItem.SubItems[1].Text = (nUsedIndex - 1).ToString();
                    }
                }
            }
            // The rows are renumbered once after all removals, so the next operation sees
            // positions that match the shrunken list again.
            RefreshListViewUsed();
        }

        private void listViewAvailable_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Add depends on the available selection, so its state is refreshed whenever that
            // selection changes.
            RefreshButtons();
        }

        private void listViewUsed_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Delete, Up and Down depend on the used selection, so their states are refreshed
            // whenever it changes.
            RefreshButtons();
        }

        private void MainCommsData_Closing(object sender, CancelEventArgs e)
        {
            
        }

        /// <summary>
        /// Reached only for the Uni7 and standard families, because Load hides the button for Net4.
        /// The new filler row and element are appended, and for Uni7 they are then moved below the
        /// current selection.
        /// </summary>
        private void buttonAddFiller_Click(object sender, EventArgs e)
        {
            AddFiller frmFiller = new AddFiller();
            frmFiller.Text = ResourceManage.GetString("Add Filler");
            // The size is read only after the AddFiller dialog returns OK. Cancelling it adds
            // nothing, and the renumbering at the end does no harm.
            if (frmFiller.ShowDialog() == DialogResult.OK)
            {
                int nFillerSize = frmFiller.m_nFillerSize;
                // The literal "Filler (N)" text is used instead of a translated name, because
                // GetFillerSize and the filler-type checks parse and test this exact form. The
                // "-1" placeholder is overwritten by RefreshListViewUsed.
                ListViewItem listItem = new ListViewItem(new string[] { "Filler (" + nFillerSize.ToString() + ")", "-1" });
                // The row is added before the element, and both are last, so they share the index
                // that the reposition step relies on.
                listViewUsed.Items.Add(listItem);

                // The family test here checks only m_bIsUni7, and Net4 never reaches this handler.
                if (m_bIsUni7)
                {
                    ScaleConfigUni7CommsField config = new ScaleConfigUni7CommsField();
                    config.m_nFieldId = 0;
                    config.m_nFieldType = ConfigUni7FieldType.Filler;
                    config.m_nSize = nFillerSize;
                    m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Add(config);
                }
                else
                {
                    ScaleConfigCommsField config = new ScaleConfigCommsField();
                    config.m_nFieldId = 0;
                    config.m_nFieldType = ConfigFieldType.Filler;
                    config.m_nSize = nFillerSize;
                    m_ScaleConfigSetup.m_aConfigCommsFields.Add(config);
                }

                // Only the Uni7 branch moves the new filler to just below the selection. In the
                // standard branch it stays last. The Net4 layout never reaches here, because the
                // filler button is hidden for it.
                if (m_bIsUni7)
                {
                    try
                    {
                        int nCurrentItemIndex;
                        object currentItem;
                        object putItem;

                        // SelectedIndices[0] throws when nothing is selected, and the empty catch
                        // then leaves the filler at the end.
                        nCurrentItemIndex = listViewUsed.SelectedIndices[0];
                        RefreshListViewUsed();
                        if (nCurrentItemIndex >= 0 && nCurrentItemIndex < listViewUsed.Items.Count)
                        {
                            currentItem = m_ScaleUni7ConfigSetup.m_aConfigCommsFields[listViewUsed.Items.Count - 1];
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.RemoveAt(listViewUsed.Items.Count - 1);
                            m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Insert(nCurrentItemIndex + 1, currentItem);
                        }
                        putItem = listViewUsed.Items[listViewUsed.Items.Count - 1].Clone();
                        listViewUsed.Items.RemoveAt(listViewUsed.Items.Count - 1);
                        listViewUsed.Items.Insert(nCurrentItemIndex + 1, (ListViewItem)putItem);
                        listViewUsed.Items[nCurrentItemIndex + 1].Selected = true;
                    }
                    catch
                    {
                    }
                }
            }
            // Renumbering gives the new row its real position, replacing the "-1" placeholder when
            // no reposition took place.
            RefreshListViewUsed();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A layout counts as modified when the row count or any row text differs, in order,
            // from the snapshot taken at load. Because the comparison is by text, a filler whose
            // size changed shows as modified, but reordering two rows with identical text does
            // not.
            m_bIsModified = false;
            // A different row count is enough to mark the layout modified, without comparing
            // texts.
            if (listViewUsed.Items.Count != aOldCommsFieldsName.Count)
            {
                m_bIsModified = true;
                return;
            }
            int rowNo = 0;
            foreach (ListViewItem item in listViewUsed.Items)
            {
                // The snapshot holds objects from an ArrayList, so each one is turned back into a
                // string before the ordered comparison.
                if (item.Text != aOldCommsFieldsName[rowNo].ToString())
                {
                    m_bIsModified = true;
                    return;
                }
                rowNo++;
            }
        }

        private void listViewUsed_DoubleClick(object sender, EventArgs e)
        {
            // The handler is wired only to listViewUsed, so the sender is always that list.
            ListView thisListView = (ListView)sender;
            if (thisListView.SelectedItems.Count > 0)
            {
                // The used list allows one selection, so the first selected item is the row that
                // was double-clicked.
                ListViewItem item = thisListView.SelectedItems[0];
                EditFiller(item);
            }
        }

        /// <summary>
        /// Lets the user change the size of a filler row, updating both the row text and the
        /// element's m_nSize at the row's stored position. Non-filler rows and out-of-range
        /// positions return with no dialog shown.
        /// </summary>
        private void EditFiller(ListViewItem item)
        {
            try
            {
                // Only Uni7 and the standard family are distinguished here, so any non-Uni7 case
                // uses the standard comms list.
                if (m_bIsUni7)
                {
                    // A double-click edits only filler rows. Any other row returns with no change.
                    if (GetUni7ConfigFieldType(item.Text) != ConfigUni7FieldType.Filler)
                        return;

                    // The row's stored position is used to find the matching list element. An
                    // out-of-range value returns without opening the editor.
                    int nIndex = Convert.ToInt32(item.SubItems[1].Text);
                    if (nIndex < 0 || nIndex > m_ScaleUni7ConfigSetup.m_aConfigCommsFields.Count - 1)
                        return;

                    AddFiller frmFiller = new AddFiller();
                    frmFiller.Text = ResourceManage.GetString("Edit Filler");

                    // The dialog starts with the current size parsed from the row text, so an
                    // unchanged OK keeps the same value.
                    frmFiller.m_nFillerSize = GetFillerSize(item.Text);

                    if (frmFiller.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // The new size is applied only after OK. Cancelling leaves the row and its
                    // element unchanged.
                    int nFillerSize = frmFiller.m_nFillerSize;
                    // The text is rebuilt in the "Filler (N)" form so that later edits and parses
                    // still find the size between the brackets.
                    item.Text = "Filler" + " (" + nFillerSize.ToString() + ")";

                    ((ScaleConfigUni7CommsField)m_ScaleUni7ConfigSetup.m_aConfigCommsFields[nIndex]).m_nSize = nFillerSize;
                }
                else
                {
                    // Standard-family rows are classified by their text in the same way, so only
                    // filler rows open the editor.
                    if (GetConfigFieldType(item.Text) != ConfigFieldType.Filler)
                        return;

                    // The stored position links the row to its element. RefreshListViewUsed after
                    // every change keeps it valid here.
                    int nIndex = Convert.ToInt32(item.SubItems[1].Text);
                    if (nIndex < 0 || nIndex > m_ScaleConfigSetup.m_aConfigCommsFields.Count - 1)
                        return;
                    
                    AddFiller frmFiller = new AddFiller();
                    frmFiller.Text = ResourceManage.GetString("Edit Filler");

                    // The editor is pre-filled with the size taken from between the brackets, or 0
                    // when the text cannot be parsed.
                    frmFiller.m_nFillerSize = GetFillerSize(item.Text);

                    if (frmFiller.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    int nFillerSize = frmFiller.m_nFillerSize;
                    // Only the first column changes and the position column stays the same. A
                    // changed size changes the row text, so buttonOK_Click later reports the
                    // layout as modified.
                    item.Text = "Filler (" + nFillerSize.ToString() + ")";

                    ((ScaleConfigCommsField)m_ScaleConfigSetup.m_aConfigCommsFields[nIndex]).m_nSize = nFillerSize;
                }
            }
            catch (Exception ex)
            {
                // Parse or cast failures are reported as an internal error instead of closing the
                // dialog.
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_INTERNAL_SOFTWARE, ex.Message);
            }
        }
    }
}
