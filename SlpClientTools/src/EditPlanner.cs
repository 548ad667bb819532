/*
 * Provides a Windows Forms dialog that edits rows of the planner table, each with a date or
 * weekday schedule and ten action slots that can point at a campaign or an advertising message.
 * RefreshDisPlay copies the current m_dataRow into the controls by column number, and SetValues
 * with SetActionValue copies them back, so both must keep the same column map: 0 to 14 for the
 * plan and 15 to 44 for the slots. SetArrayList snapshots the controls into oldValues after each
 * load, move or save, and isModified compares a fresh snapshot against it to decide whether Prev,
 * Next, New or closing should prompt. SaveChanges keeps m_dataTable, the ordered m_aRows and the
 * ten-entries-per-plan m_aRowsList in step, then writes the table and sends the plan's key to the
 * scale. The caller's public fields must be set before the form loads, and SetValues must run
 * before SaveChanges so the row holds what the form shows.
 */
namespace Teltavik.Slp.SlpClientTools
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using Teltavik.Slp.ScaleDb;
    using Teltavik.Slp.Setup;
    using Teltavik.Slp.AppLogic;
    using Teltavik.Slp.Resource;
    using Teltavik.Slp.UI.WinControls;

    #endregion

    /// <summary>
    /// EditPlanner is a dialog that edits one action plan at a time. It can move through the plans
    /// in m_aRows, add new ones and save each one to the table and to the scale. The caller must
    /// set m_SlpClient, m_tablePlanner, m_dataRow, m_aRows, m_dataTable and m_aRowsList before
    /// showing it.
    /// </summary>
    public class EditPlanner : FormEx
    {
        #region member definitions

        /// <summary>
        /// m_SlpClient supplies the tables used here through GetTable, answers
        /// IsDataUpdateSupported for the Save button, records additions and updates with
        /// LogAddition and LogUpdate, and sends a saved plan to the scale with SendToScale.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// m_tablePlanner reads and writes planner rows by column number (GetStringValue,
        /// GetNumericValue, GetDateValue, SetValue). It also gives the row key through GetRecordNo,
        /// copies rows with CopyRowValues, fills new rows with SetDefaults and writes the table
        /// with Update.
        /// </summary>
        public SlpDbTable m_tablePlanner;
        /// <summary>
        /// m_dataRow is the row the controls show and SetValues writes into. After Prev, Next or
        /// InitSetField it is a new detached row from m_dataTable, and it enters the table only
        /// when SaveChanges adds it.
        /// </summary>
        public DataRow m_dataRow;
        /// <summary>
        /// m_bIsAddNew marks a plan that is not stored yet. While it is true, isModified always
        /// reports a change, RefreshDisPlay skips the repeat flag and uses full-day times, and the
        /// Save button stays enabled.
        /// </summary>
        public bool m_bIsAddNew = false;

        /// <summary>
        /// m_aRows is the list of plan rows the Prev and Next buttons move through, kept sorted by
        /// DbRowComparer when a plan is added.
        /// </summary>
        public ArrayList m_aRows;
        /// <summary>
        /// m_dataTable holds the planner rows. SaveChanges, CheckMaxCount and GetNextActionNo
        /// filter it by SchedulerNo, and SaveChanges passes all of it to Update.
        /// </summary>
        public DataTable m_dataTable;

        /// <summary>
        /// After SaveChanges, bIsNew tells whether a plan was added and nIdx gives the first entry
        /// of its block in m_aRowsList.
        /// </summary>
        public bool bIsNew;
        /// <summary>
        /// nIdx is set only on the two add paths of SaveChanges. An update leaves it at its
        /// previous value, so callers should read it only when bIsNew is true.
        /// </summary>
        public int nIdx;
        /// <summary>
        /// m_aRowsList holds ten action entries for each plan in m_aRows, in the same order.
        /// </summary>
        public ArrayList m_aRowsList;

        /// <summary>
        /// m_bIsSave records that something was saved during this session. The Save button sets it,
        /// as does a Yes answer in buttonNew_Click. FormClosing uses it to return DialogResult.OK,
        /// and Prev and Next use it with m_bIsAddNew to skip their prompt.
        /// </summary>
        private bool m_bIsSave = false;
        /// <summary>
        /// bIsCancel is public so the caller can tell a close through the Back button apart from
        /// other ways of closing.
        /// </summary>
        public bool bIsCancel = false;
        /// <summary>
        /// m_bIsFormClosed is set only in EditPlanner_FormClosed and is read through IsFormClosed.
        /// </summary>
        private bool m_bIsFormClosed = false;

        /// <summary>
        /// m_nCurrentIndex is the zero-based position of the shown plan in m_aRows. Prev and Next
        /// recompute it with GetCurrentIndex before each move, because a save can re-sort m_aRows.
        /// </summary>
        private int m_nCurrentIndex;
        /// <summary>
        /// oldValues is the baseline snapshot from SetArrayList. newValues is refilled on every
        /// isModified call and serves only as the other side of the comparison.
        /// </summary>
        private ArrayList oldValues = new ArrayList();
        private ArrayList newValues = new ArrayList();
        /// <summary>
        /// This is the number of action slots on the form and the per-plan row limit used by
        /// CheckMaxCount and GetNextActionNo.
        /// </summary>
        private int m_nMaxActionCount = 10;
        #endregion

        #region controls

        /// <summary>
        /// components is the designer's container. Dispose releases it when it is not null.
        /// </summary>
        private IContainer components = null;
        private ButtonEx buttonCharacterMap;
        private ButtonEx buttonSave;
        private ButtonEx buttonPrev;
        private ButtonEx buttonNext;
        private ButtonEx buttonClose;
        private LabelTitleEx label1;
        private TextBox textBoxNo;
        private LabelTitleEx label3;
        private TextBox textBoxDesc;
        private DateTimePicker dateTimeEndTime;
        private DateTimePicker dateTimeEndDate;
        private LabelTitleEx label4;
        private DateTimePicker dateTimeStartTime;
        private DateTimePicker dateTimeStartDate;
        private LabelTitleEx label5;
        private LabelTitleEx label6;
        private LabelTitleEx label7;
        private CheckBox checkBoxSunday;
        private LabelTitleEx label8;
        private CheckBox checkBoxMonday;
        private LabelTitleEx label9;
        private CheckBox checkBoxTuesday;
        private LabelTitleEx label10;
        private CheckBox checkBoxWednesday;
        private LabelTitleEx label11;
        private CheckBox checkBoxThursday;
        private LabelTitleEx label12;
        private CheckBox checkBoxFriday;
        private LabelTitleEx label13;
        private CheckBox checkBoxSaturday;
        private LabelTitleEx label14;
        private CheckBox checkBoxRepeatFlag;
        private LabelTitleEx label15;
        private LabelTitleEx label16;
        /// <summary>
        /// Each slot's controls carry the slot number 1 to 10 as a name suffix. SaveChanges finds
        /// the master type combo and the data number box of a slot by that name inside panel1.
        /// </summary>
        private ComboBoxEx comboBoxActionType1;
        private LabelTitleEx label17;
        private ComboBoxEx comboBoxMasterDataType1;
        private LabelTitleEx label18;
        /// <summary>
        /// The data number boxes are disabled in the designer, so their text comes only from
        /// RefreshComboBoxDisplay and SelectDataToActive. This keeps the Convert.ToInt32 calls in
        /// SaveChanges and SetActionValue fed with record numbers or empty text.
        /// </summary>
        private TextBox textBoxDataNo1;
        private ButtonEx buttonSelect1;
        private TextBox textBoxDataName1;
        /// <summary>
        /// radioDaily and radioWeekly sit in the same container, so checking one unchecks the
        /// other. Only radioDaily has a CheckedChanged handler, and it fires for both directions of
        /// the switch.
        /// </summary>
        private RadioButton radioDaily;
        private RadioButton radioWeekly;
        /// <summary>
        /// panel1 holds all ten slots. The order of its Controls collection matters, because
        /// SaveChanges builds each action entry in that order.
        /// </summary>
        private Panel panel1;
        private LabelTitleEx label2;
        private LabelTitleEx label19;
        private LabelTitleEx label20;
        private ComboBoxEx comboBoxActionType2;
        private LabelTitleEx label21;
        private TextBox textBoxDataName2;
        private ComboBoxEx comboBoxMasterDataType2;
        private TextBox textBoxDataNo2;
        private LabelTitleEx label22;
        private ButtonEx buttonSelect2;
        private LabelTitleEx label23;
        private LabelTitleEx label24;
        private ComboBoxEx comboBoxActionType3;
        private LabelTitleEx label25;
        private TextBox textBoxDataName3;
        private ComboBoxEx comboBoxMasterDataType3;
        private TextBox textBoxDataNo3;
        private LabelTitleEx label26;
        private ButtonEx buttonSelect3;
        private LabelTitleEx label27;
        private LabelTitleEx label28;
        private ComboBoxEx comboBoxActionType4;
        private LabelTitleEx label29;
        private TextBox textBoxDataName4;
        private ComboBoxEx comboBoxMasterDataType4;
        private TextBox textBoxDataNo4;
        private LabelTitleEx label30;
        private ButtonEx buttonSelect4;
        private LabelTitleEx label31;
        private LabelTitleEx label32;
        private ComboBoxEx comboBoxActionType5;
        private LabelTitleEx label33;
        private TextBox textBoxDataName5;
        private ComboBoxEx comboBoxMasterDataType5;
        private TextBox textBoxDataNo5;
        private LabelTitleEx label34;
        private ButtonEx buttonSelect5;
        private LabelTitleEx label35;
        private LabelTitleEx label36;
        private ComboBoxEx comboBoxActionType6;
        private LabelTitleEx label37;
        private TextBox textBoxDataName6;
        private ComboBoxEx comboBoxMasterDataType6;
        private TextBox textBoxDataNo6;
        private LabelTitleEx label38;
        private ButtonEx buttonSelect6;
        private LabelTitleEx label39;
        private LabelTitleEx label40;
        private ComboBoxEx comboBoxActionType7;
        private LabelTitleEx label41;
        private TextBox textBoxDataName7;
        private ComboBoxEx comboBoxMasterDataType7;
        private TextBox textBoxDataNo7;
        private LabelTitleEx label42;
        private ButtonEx buttonSelect7;
        private LabelTitleEx label43;
        private LabelTitleEx label44;
        private ComboBoxEx comboBoxActionType8;
        private LabelTitleEx label45;
        private TextBox textBoxDataName8;
        private ComboBoxEx comboBoxMasterDataType8;
        private TextBox textBoxDataNo8;
        private LabelTitleEx label46;
        private ButtonEx buttonSelect8;
        private LabelTitleEx label47;
        private LabelTitleEx label48;
        private ComboBoxEx comboBoxActionType9;
        private LabelTitleEx label49;
        private TextBox textBoxDataName9;
        private ComboBoxEx comboBoxMasterDataType9;
        private TextBox textBoxDataNo9;
        private LabelTitleEx label50;
        private ButtonEx buttonSelect9;
        private LabelTitleEx label51;
        private LabelTitleEx label52;
        private ComboBoxEx comboBoxActionType10;
        private LabelTitleEx label53;
        private TextBox textBoxDataName10;
        private ComboBoxEx comboBoxMasterDataType10;
        private TextBox textBoxDataNo10;
        private LabelTitleEx label54;
        private ButtonEx buttonSelect10;

        #endregion

        /// <summary>
        /// IsFormClosed lets the caller ask after the fact whether the FormClosed event has run.
        /// </summary>
        public bool IsFormClosed
        {
            get { return this.m_bIsFormClosed; }
        }

        /// <summary>
        /// The designer must create the controls before ResourceManage.ChangeControlText is given
        /// this.Controls, so InitializeComponent comes first.
        /// </summary>
        public EditPlanner()
        {
            InitializeComponent();

            ResourceManage.ChangeControlText(this.Controls);
        }

        /// <summary>
        /// The combo boxes must be filled before RefreshDisPlay sets their SelectedIndex. Setting
        /// index 1 or 2 on an empty list would throw ArgumentOutOfRangeException.
        /// </summary>
        private void EditPlanner_Load(object sender, EventArgs e)
        {
            this.InitializeCombox();

            // m_nCurrentIndex must be known before RefreshDisPlay, because RefreshDisPlay enables
            // Prev and Next from it.
            this.m_nCurrentIndex = this.GetCurrentIndex();
            this.RefreshDisPlay();
            // Save is available when the server supports updating this table, or when a new plan
            // is being added.
            this.buttonSave.Enabled = this.m_SlpClient.IsDataUpdateSupported(SlpDataTableId.actionsplaner) || this.m_bIsAddNew;

            // This snapshot is the baseline for isModified. It is taken after the display is
            // filled so the loaded values are not seen as edits.
            SetArrayList(oldValues);
        }
        /// <summary>
        /// RefreshDisPlay copies m_dataRow into every control by column number. Setting the radio
        /// buttons fires radioDaily_CheckedChanged, and setting each master type fires that slot's
        /// clear handler, so the text boxes for data number and name are filled only after their
        /// combo is set.
        /// </summary>
        private void RefreshDisPlay()
        {
            // Column 0 is the record number that SaveChanges uses as the key, and column 1 is the
            // description.
            this.textBoxNo.Text = this.m_tablePlanner.GetStringValue(this.m_dataRow, 0);
            this.textBoxDesc.Text = this.m_tablePlanner.GetStringValue(this.m_dataRow, 1);

            // Column 7 holds the repeat type: 0 is daily and 1 is weekly. Any other value leaves
            // both buttons unchecked.
            this.radioDaily.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 7) == 0 ? true : false;
            // Setting radioWeekly after radioDaily matters when the stored value is 1. radioDaily
            // is first set to false, then radioWeekly to true. With 0, the second line only
            // confirms that weekly is off.
            this.radioWeekly.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 7) == 1 ? true : false;

            // edit first then set true
            this.checkBoxRepeatFlag.Checked = false;
            if (!this.m_bIsAddNew)
            {
                // The repeat flag is loaded only for existing plans. A new plan is shown with the
                // flag cleared.
                this.checkBoxRepeatFlag.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 6) == 1 ? true : false;
            }

            // Columns 8 (Sunday) to 14 (Saturday) hold the weekday flags. Only the value 1 checks
            // a box, so any other number leaves it clear.
            this.checkBoxSunday.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 8) == 1 ? true : false;
            this.checkBoxMonday.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 9) == 1 ? true : false;
            this.checkBoxTuesday.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 10) == 1 ? true : false;
            this.checkBoxWednesday.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 11) == 1 ? true : false;
            this.checkBoxThursday.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 12) == 1 ? true : false;
            this.checkBoxFriday.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 13) == 1 ? true : false;
            this.checkBoxSaturday.Checked = this.m_tablePlanner.GetNumericValue(this.m_dataRow, 14) == 1 ? true : false;

            // The start and end values are built from two columns each. The date part comes from
            // column 2 or 4 and the time of day from column 3 or 5.
            DateTime StartDate = new DateTime(this.m_tablePlanner.GetDateValue(this.m_dataRow, 2).Year, this.m_tablePlanner.GetDateValue(this.m_dataRow, 2).Month, this.m_tablePlanner.GetDateValue(this.m_dataRow, 2).Day, this.m_tablePlanner.GetDateValue(this.m_dataRow, 3).Hour, this.m_tablePlanner.GetDateValue(this.m_dataRow, 3).Minute, this.m_tablePlanner.GetDateValue(this.m_dataRow, 3).Second);
            // The end value is built the same way. For example, a date in column 4 and a time of
            // 17:45:00 in column 5 give that date at 17:45:00.
            DateTime EndDate = new DateTime(this.m_tablePlanner.GetDateValue(this.m_dataRow, 4).Year, this.m_tablePlanner.GetDateValue(this.m_dataRow, 4).Month, this.m_tablePlanner.GetDateValue(this.m_dataRow, 4).Day, this.m_tablePlanner.GetDateValue(this.m_dataRow, 5).Hour, this.m_tablePlanner.GetDateValue(this.m_dataRow, 5).Minute, this.m_tablePlanner.GetDateValue(this.m_dataRow, 5).Second);
            // The date pickers get only the date part. Their Short format would hide a time
            // anyway, and SetValues reads them through Value.Date.
            this.dateTimeStartDate.Value = StartDate.Date;
            this.dateTimeEndDate.Value = EndDate.Date;

            if (m_bIsAddNew)
            {
                // A new plan defaults to the full day, 00:00:00 to 23:59:59. The date part is only
                // a carrier, because SetValues reads just TimeOfDay from the time pickers.
                this.dateTimeStartTime.Value = new DateTime(1999, 1, 1, 0, 0, 0);
                this.dateTimeEndTime.Value = new DateTime(1999, 1, 1, 23, 59, 59);
            }
            else
            {
                // The time pickers get the full combined value. Their HH:mm format hides the
                // seconds, but the seconds stay in Value, and SetValues carries them back through
                // TimeOfDay.
                this.dateTimeStartTime.Value = StartDate;
                this.dateTimeEndTime.Value = EndDate;
            }

            // Daily uses the date and time range, while weekly uses the weekday boxes. Only one
            // group is editable at a time. The same rule is repeated in radioDaily_CheckedChanged
            // and InitSetField.
            if (this.radioDaily.Checked)
            {
                this.dateTimeStartDate.Enabled = true;
                this.dateTimeEndDate.Enabled = true;
                this.dateTimeStartTime.Enabled = true;
                this.dateTimeEndTime.Enabled = true;

                this.checkBoxSunday.Enabled = false;
                this.checkBoxMonday.Enabled = false;
                this.checkBoxTuesday.Enabled = false;
                this.checkBoxWednesday.Enabled = false;
                this.checkBoxThursday.Enabled = false;
                this.checkBoxFriday.Enabled = false;
                this.checkBoxSaturday.Enabled = false;
            }
            else
            {
                this.dateTimeStartDate.Enabled = false;
                this.dateTimeEndDate.Enabled = false;
                this.dateTimeStartTime.Enabled = false;
                this.dateTimeEndTime.Enabled = false;

                this.checkBoxSunday.Enabled = true;
                this.checkBoxMonday.Enabled = true;
                this.checkBoxTuesday.Enabled = true;
                this.checkBoxWednesday.Enabled = true;
                this.checkBoxThursday.Enabled = true;
                this.checkBoxFriday.Enabled = true;
                this.checkBoxSaturday.Enabled = true;
            }

            // Slots 1 to 5 use columns 15 to 29, three columns per slot, in the same order
            // SetValues writes them.
            RefreshComboBoxDisplay(this.comboBoxActionType1, this.comboBoxMasterDataType1, this.textBoxDataNo1, this.textBoxDataName1, 15, 16, 17);
            RefreshComboBoxDisplay(this.comboBoxActionType2, this.comboBoxMasterDataType2, this.textBoxDataNo2, this.textBoxDataName2, 18, 19, 20);
            RefreshComboBoxDisplay(this.comboBoxActionType3, this.comboBoxMasterDataType3, this.textBoxDataNo3, this.textBoxDataName3, 21, 22, 23);
            RefreshComboBoxDisplay(this.comboBoxActionType4, this.comboBoxMasterDataType4, this.textBoxDataNo4, this.textBoxDataName4, 24, 25, 26);
            RefreshComboBoxDisplay(this.comboBoxActionType5, this.comboBoxMasterDataType5, this.textBoxDataNo5, this.textBoxDataName5, 27, 28, 29);

            // Slots 6 to 10 continue at columns 30 to 44, so slot 10 ends at column 44.
            RefreshComboBoxDisplay(this.comboBoxActionType6, this.comboBoxMasterDataType6, this.textBoxDataNo6, this.textBoxDataName6, 30, 31, 32);
            RefreshComboBoxDisplay(this.comboBoxActionType7, this.comboBoxMasterDataType7, this.textBoxDataNo7, this.textBoxDataName7, 33, 34, 35);
            RefreshComboBoxDisplay(this.comboBoxActionType8, this.comboBoxMasterDataType8, this.textBoxDataNo8, this.textBoxDataName8, 36, 37, 38);
            RefreshComboBoxDisplay(this.comboBoxActionType9, this.comboBoxMasterDataType9, this.textBoxDataNo9, this.textBoxDataName9, 39, 40, 41);
            RefreshComboBoxDisplay(this.comboBoxActionType10, this.comboBoxMasterDataType10, this.textBoxDataNo10, this.textBoxDataName10, 42, 43, 44);

            // Next is enabled only when a later plan exists, and Prev only when the index is above
            // 0.
            this.buttonNext.Enabled = this.m_nCurrentIndex < this.m_aRows.Count - 1;
            this.buttonPrev.Enabled = this.m_nCurrentIndex > 0;
        }

        /// <summary>
        /// This fills one action slot from the row. The three column numbers are action type,
        /// master type and data number. Slot n uses columns 15 + 3(n-1) to 17 + 3(n-1); for
        /// example, slot 4 uses 24, 25 and 26.
        /// </summary>
        private void RefreshComboBoxDisplay(ComboBoxEx comboBoxActionType, ComboBoxEx comboBoxMasterDataType, TextBox textBoxDataNo, TextBox textBoxDataName, int nActionType, int nMasterDataType, int nDataToActiveNo)
        {
            // The stored action type is used directly as the list index, so it must stay in the
            // range 0 to 2 (Disable, Enable, Sleep, as InitActionTypeComboBox adds them).
            comboBoxActionType.SelectedIndex = this.m_tablePlanner.GetNumericValue(this.m_dataRow, nActionType);
            // The stored master type is a code (0, 28 or 29), not a list index, so it is
            // translated to an index below.
            int nMasterType = this.m_tablePlanner.GetNumericValue(this.m_dataRow, nMasterDataType);
            // 28 stands for a campaign and 29 for an advertising message. In the Silk version the
            // message item is not in the list, so 29 is shown as None and the number is cleared
            // below.
            if (nMasterType == 28)
            {
                // Index 1 is the Campaign item, the second entry InitMasterDataComboBox adds.
                comboBoxMasterDataType.SelectedIndex = 1;
            }
            else if (nMasterType == 29 && !SlpApp.theApp.m_bIsSilkVersion)
            {
                // Index 2 exists only outside the Silk version, where InitMasterDataComboBox adds
                // the Advertising Message item.
                comboBoxMasterDataType.SelectedIndex = 2;
            }
            else
            {
                // Code 0, and any code not handled above, is shown as None.
                comboBoxMasterDataType.SelectedIndex = 0;
            }

            // The data number is a record number in the campaign or message table, chosen by the
            // master type.
            int nMasterDataNo = this.m_tablePlanner.GetNumericValue(this.m_dataRow, nDataToActiveNo);
            // A data number of 0 means the slot activates nothing, so both boxes are left empty.
            if (nMasterDataNo == 0)
            {
                textBoxDataNo.Text = "";
                textBoxDataName.Text = "";
                return;
            }
            else
            {
                // The number is shown before its name is looked up, so it stays visible even when
                // the lookup finds nothing.
                textBoxDataNo.Text = nMasterDataNo.ToString();
            }

            // The name lookup comes after the master type is set. Setting the master type fires
            // its SelectedIndexChanged handler, which clears both text boxes, so setting the
            // number first would be wiped out.
            if (comboBoxMasterDataType.SelectedIndex == 1)
            {
                DataTable table;
                // The campaign table is fetched through Get for each slot that refers to a
                // campaign, each time the display is refreshed.
                this.m_SlpClient.GetTable(SlpDataTableId.advcampaign).Get(out table);
                // If the campaign no longer exists, the number stays visible but the name is shown
                // empty.
                DataRow[] rows = table.Select(string.Format("CampaignNo = {0}", nMasterDataNo));
                if (rows.Length > 0)
                {
                    textBoxDataName.Text = rows[0]["Name"].ToString();
                }
                else
                {
                    textBoxDataName.Text = "";
                }
            }
            else if (comboBoxMasterDataType.SelectedIndex == 2 && !SlpApp.theApp.m_bIsSilkVersion)
            {
                DataTable table;
                this.m_SlpClient.GetTable(SlpDataTableId.scrollmsg).Get(out table);
                // Messages are matched by their Message_No column, and their text comes from the
                // MessageData column.
                DataRow[] rows = table.Select(string.Format("Message_No = {0}", nMasterDataNo));
                if (rows.Length > 0)
                {
                    textBoxDataName.Text = rows[0]["MessageData"].ToString();
                }
                else
                {
                    textBoxDataName.Text = "";
                }
            }
            else
            {
                // When the slot shows None, any stored number is removed from the display. The
                // next SetActionValue for this slot then writes 0 for both type and number.
                textBoxDataNo.Text = "";
                textBoxDataName.Text = "";
            }
        }

        /// <summary>
        /// InitializeCombox fills all twenty combo boxes. Each call clears them first, so calling
        /// it again does not duplicate items.
        /// </summary>
        private void InitializeCombox()
        {
            this.InitActionTypeComboBox(this.comboBoxActionType1);
            this.InitActionTypeComboBox(this.comboBoxActionType2);
            this.InitActionTypeComboBox(this.comboBoxActionType3);
            this.InitActionTypeComboBox(this.comboBoxActionType4);
            this.InitActionTypeComboBox(this.comboBoxActionType5);
            this.InitActionTypeComboBox(this.comboBoxActionType6);
            this.InitActionTypeComboBox(this.comboBoxActionType7);
            this.InitActionTypeComboBox(this.comboBoxActionType8);
            this.InitActionTypeComboBox(this.comboBoxActionType9);
            this.InitActionTypeComboBox(this.comboBoxActionType10);

            this.InitMasterDataComboBox(this.comboBoxMasterDataType1);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType2);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType3);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType4);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType5);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType6);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType7);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType8);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType9);
            this.InitMasterDataComboBox(this.comboBoxMasterDataType10);
        }

        /// <summary>
        /// The item order defines the stored action values, because SetActionValue writes
        /// SelectedIndex directly. Disable is 0, Enable is 1 and Sleep is 2, and reordering the
        /// items would change what is saved.
        /// </summary>
        private void InitActionTypeComboBox(ComboBoxEx comboBox)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(ResourceManage.GetString("Disable"));
            comboBox.Items.Add(ResourceManage.GetString("Enable"));
            comboBox.Items.Add(ResourceManage.GetString("Sleep"));
        }

        /// <summary>
        /// The item positions map to stored codes in RefreshComboBoxDisplay, SetActionValue and
        /// SaveChanges: 0 is None (code 0), 1 is Campaign (28), 2 is Advertising Message (29).
        /// </summary>
        private void InitMasterDataComboBox(ComboBoxEx comboBox)
        {
            comboBox.Items.Clear();
            comboBox.Items.Add(ResourceManage.GetString("None"));
            comboBox.Items.Add(ResourceManage.GetString("Campaign"));
            // The Silk version gets only two items, so index 2 never occurs there.
            if (!SlpApp.theApp.m_bIsSilkVersion)
            {
                comboBox.Items.Add(ResourceManage.GetString("Advertising Message"));
            }
        }

        /// <summary>
        /// This fills a snapshot of the editable state, and isModified compares two snapshots
        /// element by element. Both must be filled by this method so their order and length match.
        /// Dates and times are compared by their displayed text, so a change finer than the
        /// picker's format does not count as a change.
        /// </summary>
        private void SetArrayList(ArrayList arr)
        {

            // Clearing first lets the same list be refilled on every call, which isModified relies
            // on for newValues.
            arr.Clear();
            arr.Add(this.textBoxNo.Text);
            // The description is trimmed, so adding only trailing spaces is not seen as an edit,
            // while the number text is compared as it is.
            arr.Add(this.textBoxDesc.Text.Trim());

            // Text is the picker's formatted display. The time pickers show HH:mm, so a change in
            // seconds alone is not counted.
            arr.Add(this.dateTimeStartDate.Text);
            arr.Add(this.dateTimeStartTime.Text);
            arr.Add(this.dateTimeEndDate.Text);
            arr.Add(this.dateTimeEndTime.Text);

            arr.Add(this.checkBoxSunday.Checked);
            arr.Add(this.checkBoxMonday.Checked);
            arr.Add(this.checkBoxTuesday.Checked);
            arr.Add(this.checkBoxWednesday.Checked);
            arr.Add(this.checkBoxThursday.Checked);
            arr.Add(this.checkBoxFriday.Checked);
            arr.Add(this.checkBoxSaturday.Checked);

            // The repeat flag is recorded even though its check box is hidden and disabled in the
            // designer.
            arr.Add(this.checkBoxRepeatFlag.Checked);

            // Only radioDaily is recorded, because radioWeekly is always its opposite once one of
            // them is checked.
            arr.Add(this.radioDaily.Checked);

            // The snapshot has 15 plan values followed by 3 values per slot, 45 in all. The data
            // name boxes are not included, since each name follows its number.
            arr.Add(this.comboBoxActionType1.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType1.SelectedIndex);
            arr.Add(this.textBoxDataNo1.Text);

            arr.Add(this.comboBoxActionType2.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType2.SelectedIndex);
            arr.Add(this.textBoxDataNo2.Text);

            arr.Add(this.comboBoxActionType3.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType3.SelectedIndex);
            arr.Add(this.textBoxDataNo3.Text);

            arr.Add(this.comboBoxActionType4.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType4.SelectedIndex);
            arr.Add(this.textBoxDataNo4.Text);

            arr.Add(this.comboBoxActionType5.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType5.SelectedIndex);
            arr.Add(this.textBoxDataNo5.Text);

            arr.Add(this.comboBoxActionType6.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType6.SelectedIndex);
            arr.Add(this.textBoxDataNo6.Text);

            arr.Add(this.comboBoxActionType7.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType7.SelectedIndex);
            arr.Add(this.textBoxDataNo7.Text);

            arr.Add(this.comboBoxActionType8.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType8.SelectedIndex);
            arr.Add(this.textBoxDataNo8.Text);

            arr.Add(this.comboBoxActionType9.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType9.SelectedIndex);
            arr.Add(this.textBoxDataNo9.Text);

            arr.Add(this.comboBoxActionType10.SelectedIndex);
            arr.Add(this.comboBoxMasterDataType10.SelectedIndex);
            arr.Add(this.textBoxDataNo10.Text);
        }

        /// <summary>
        /// SetValues runs first so m_dataRow holds the form's values when SaveChanges reads its key
        /// and adds or copies it.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.SetValues();
            // Setting m_bIsSave lets a later close return DialogResult.OK. Together with
            // m_bIsAddNew, it also lets Prev and Next move on without asking.
            this.m_bIsSave = true;
            // The baseline is reset to what is being saved, so the form no longer counts as
            // modified afterwards.
            SetArrayList(oldValues);
            this.SaveChanges();
        }

        /// <summary>
        /// SaveChanges keeps three collections in step: the table rows, the ordered m_aRows, and
        /// m_aRowsList with ten action entries per plan. bIsNew and nIdx tell the caller whether a
        /// plan was added and where its entries start.
        /// </summary>
        private void SaveChanges()
        {
            // The key comes from the row itself through GetRecordNo. It is compared with column 0
            // of the rows in m_aRows and with the SchedulerNo column of the table.
            long nKeyValue = -1;
            nKeyValue = this.m_tablePlanner.GetRecordNo(this.m_dataRow);

            // With no plans listed yet, the new plan is the only one. Its block starts at entry 0
            // and no sort is needed.
            if (this.m_aRows.Count == 0)
            {
                this.m_SlpClient.LogAddition(this.m_tablePlanner, nKeyValue);
                // The same DataRow object goes into both m_dataTable and m_aRows. Until navigation
                // or InitSetField replaces m_dataRow, a later SetValues writes straight into this
                // stored row.
                this.m_dataTable.Rows.Add(this.m_dataRow);
                this.m_aRows.Add(this.m_dataRow);

                // Each plan gets exactly ten entries, one per action slot, even when a slot is
                // unused. Each entry holds plan number, slot number 1 to 10, description, master
                // type code and data number.
                for (int i = 0; i < 10; i++)
                {
                    ArrayList arrTemp = new ArrayList();
                    // The plan number comes from the record number shown in the disabled
                    // textBoxNo, so it is always numeric here.
                    arrTemp.Add(Convert.ToInt32(this.textBoxNo.Text.Trim()));
                    // The slot number runs from 1 to 10, matching the name suffix used to find the
                    // slot's controls.
                    arrTemp.Add(i + 1);
                    arrTemp.Add(this.textBoxDesc.Text.Trim());
                    // The last two values are added in the order the controls appear in
                    // panel1.Controls. The designer adds each comboBoxMasterDataType before its
                    // textBoxDataNo, so the type code comes before the data number. Reordering the
                    // designer's Add calls would swap them.
                    foreach (Control control in this.panel1.Controls)
                    {
                        // The check compares exact types, so a control of a type derived from
                        // ComboBoxEx or TextBox is skipped.
                        if (control.GetType() == typeof(ComboBoxEx))
                        {
                            // Controls are matched by name, so renaming a slot's controls silently
                            // drops that value from the entry.
                            if (control.Name == "comboBoxMasterDataType" + (i + 1).ToString())
                            {
                                // Selected index 0 is stored as 0, and 1 (Campaign) as 28. Any
                                // other index is stored as 29. These are the same codes
                                // SetActionValue writes into the row.
                                if (((ComboBoxEx)control).SelectedIndex == 0)
                                {
                                    arrTemp.Add(0);
                                }
                                else if (((ComboBoxEx)control).SelectedIndex == 1)
                                {
                                    arrTemp.Add(28);
                                }
                                else
                                {
                                    arrTemp.Add(29);
                                }
                            }
                        }

                        if (control.GetType() == typeof(TextBox))
                        {
                            // The name test keeps the textBoxDataName boxes, which are also
                            // TextBox, out of the entry.
                            if (control.Name == "textBoxDataNo" + (i + 1).ToString())
                            {
                                // An empty data number is stored as 0, which means no data to
                                // activate.
                                if (((TextBox)control).Text.Trim() != "")
                                {
                                    // Convert.ToInt32 throws FormatException on non-numeric text.
                                    // The box is disabled and filled only with record numbers.
                                    arrTemp.Add(Convert.ToInt32(((TextBox)control).Text.Trim()));
                                }
                                else
                                {
                                    arrTemp.Add(0);
                                }
                            }
                        }
                    }

                    // An empty m_aRows means, by the ten-per-plan rule, that m_aRowsList is empty
                    // too, so appending puts this block at entries 0 to 9.
                    this.m_aRowsList.Add(arrTemp);
                }

                this.bIsNew = true;
                this.nIdx = 0;
            }
            else
            {
                // A plan is updated if its SchedulerNo already exists in the table. Otherwise it
                // is added as a new plan.
                if (this.m_dataTable.Select(String.Format("SchedulerNo={0}", nKeyValue)).Length != 0)
                {
                    // The update is logged before the stored row is overwritten.
                    this.m_SlpClient.LogUpdate(this.m_tablePlanner, nKeyValue);
                    int nIndex = 0;
                    // This counts positions from 1 up to and including the row with the same key.
                    // nIndex - 1 is then its zero-based index in m_aRows.
                    foreach (DataRow row in this.m_aRows)
                    {
                        nIndex++;
                        // Column 0 of each stored row is compared with the key as a long, so an
                        // int and a long column value with the same number still match.
                        if (nKeyValue == Convert.ToInt64(row[0]))
                        {
                            break;
                        }
                    }
                    // This writes the edited values back into the row held in m_aRows, so later
                    // navigation shows the saved state.
                    this.m_tablePlanner.CopyRowValues((DataRow)(this.m_aRows[nIndex - 1]), this.m_dataRow);

                    {
                        // m_aRowsList keeps ten entries per plan, in the same order as m_aRows, so
                        // a plan's block starts at ten times its zero-based position. For example,
                        // the third plan has nIndex 3, so its block is entries 20 to 29. The old
                        // block is removed and the new one is inserted in the same place.
                        int nInsertIdx = 10 * (nIndex - 1);
                        // RemoveRange needs ten entries starting at nInsertIdx. For the third plan
                        // these are entries 20 to 29, and they must exist or an ArgumentException
                        // is thrown.
                        this.m_aRowsList.RemoveRange(nInsertIdx, 10);

                        for (int i = 0; i < 10; i++)
                        {
                            ArrayList arrTemp = new ArrayList();
                            arrTemp.Add(Convert.ToInt32(this.textBoxNo.Text.Trim()));
                            arrTemp.Add(i + 1);
                            arrTemp.Add(this.textBoxDesc.Text.Trim());
                            foreach (Control control in this.panel1.Controls)
                            {
                                if (control.GetType() == typeof(ComboBoxEx))
                                {
                                    if (control.Name == "comboBoxMasterDataType" + (i + 1).ToString())
                                    {
                                        if (((ComboBoxEx)control).SelectedIndex == 0)
                                        {
                                            arrTemp.Add(0);
                                        }
                                        else if (((ComboBoxEx)control).SelectedIndex == 1)
                                        {
                                            arrTemp.Add(28);
                                        }
                                        else
                                        {
                                            arrTemp.Add(29);
                                        }
                                    }
                                }

                                if (control.GetType() == typeof(TextBox))
                                {
                                    if (control.Name == "textBoxDataNo" + (i + 1).ToString())
                                    {
                                        if (((TextBox)control).Text.Trim() != "")
                                        {
                                            arrTemp.Add(Convert.ToInt32(((TextBox)control).Text.Trim()));
                                        }
                                        else
                                        {
                                            arrTemp.Add(0);
                                        }
                                    }
                                }
                            }
                            // Inserting at nInsertIdx + i keeps the new entries in slot order 1 to
                            // 10 in the place where the old block was.
                            this.m_aRowsList.Insert(nInsertIdx + i, arrTemp);
                        }
                    }
                    // On an update nIdx is left unchanged, and bIsNew tells the caller that no
                    // block was added.
                    this.bIsNew = false;
                }
                else
                {
                    // This branch adds a plan whose key is not in the table yet, while other plans
                    // are already listed.
                    this.m_SlpClient.LogAddition(this.m_tablePlanner, nKeyValue);
                    this.m_dataTable.Rows.Add(this.m_dataRow);
                    this.m_aRows.Add(this.m_dataRow);
                    this.bIsNew = true;

                    // The comparer is built around m_tablePlanner, so the sort order is the one
                    // DbRowComparer defines for planner rows.
                    DbRowComparer rowComparer = new DbRowComparer(this.m_tablePlanner);
                    // The new row is sorted into m_aRows before its position is looked up, so the
                    // ten action entries below go in at the matching sorted place in m_aRowsList.
                    this.m_aRows.Sort(rowComparer);

                    int nIndex = 0;
                    foreach (DataRow row in this.m_aRows)
                    {
                        nIndex++;
                        // The search runs after the sort, so nIndex is the new plan's 1-based
                        // sorted position. For example, a plan sorted to first place gets nIndex 1
                        // and its block goes in at entry 0.
                        if (nKeyValue == Convert.ToInt64(row[0]))
                        {
                            break;
                        }
                    }

                    {
                        // nIndex is the 1-based position of the new plan after sorting. The block
                        // goes in at 10 * (nIndex - 1), which pushes later plans' blocks down by
                        // ten.
                        int nInsertIdx = 10 * (nIndex - 1);
                        for (int i = 0; i < 10; i++)
                        {
                            ArrayList arrTemp = new ArrayList();
                            arrTemp.Add(Convert.ToInt32(this.textBoxNo.Text.Trim()));
                            arrTemp.Add(i + 1);
                            arrTemp.Add(this.textBoxDesc.Text.Trim());
                            foreach (Control control in this.panel1.Controls)
                            {
                                if (control.GetType() == typeof(ComboBoxEx))
                                {
                                    if (control.Name == "comboBoxMasterDataType" + (i + 1).ToString())
                                    {
                                        if (((ComboBoxEx)control).SelectedIndex == 0)
                                        {
                                            arrTemp.Add(0);
                                        }
                                        else if (((ComboBoxEx)control).SelectedIndex == 1)
                                        {
                                            arrTemp.Add(28);
                                        }
                                        else
                                        {
                                            arrTemp.Add(29);
                                        }
                                    }
                                }

                                if (control.GetType() == typeof(TextBox))
                                {
                                    if (control.Name == "textBoxDataNo" + (i + 1).ToString())
                                    {
                                        if (((TextBox)control).Text.Trim() != "")
                                        {
                                            arrTemp.Add(Convert.ToInt32(((TextBox)control).Text.Trim()));
                                        }
                                        else
                                        {
                                            arrTemp.Add(0);
                                        }
                                    }
                                }
                            }
                            // Each Insert shifts the later plans' entries down by one, so after
                            // ten inserts every later block has moved by ten and stays aligned
                            // with m_aRows.
                            this.m_aRowsList.Insert(nInsertIdx + i, arrTemp);
                        }
                        // nIdx points at the first of the ten entries just inserted for the new
                        // plan.
                        this.nIdx = nInsertIdx;
                    }
                }
            }

            // The whole table is written first. Only this plan's key is then sent to the scale.
            this.m_tablePlanner.Update(this.m_dataTable);
            // SendToScale runs after the table update, so the plan sent is the one that was just
            // saved.
            this.m_SlpClient.SendToScale(SlpDataTableId.actionsplaner, nKeyValue);
        }

        /// <summary>
        /// The limit is checked before the fields are cleared, on every path. After a Yes the plan
        /// is saved first, so the check sees the saved rows. m_bIsSave is cleared so the next
        /// change prompts again.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            // A plan being added always counts as modified here, because isModified returns true
            // while m_bIsAddNew is set.
            if (this.isModified())
            {
                // With m_bIsSave set, the form goes straight to the limit check and InitSetField
                // without asking.
                if (this.m_bIsSave)
                {
                    if (this.CheckMaxCount())
                    {
                        MessageBox.Show(ResourceManage.GetString("MsgMaxActionNoInScheduler"), SlpApp.theApp.sSoftName);
                        return;
                    }

                    this.InitSetField();
                }
                else
                {
                    // The question has only Yes and No, so one of the two branches below always
                    // runs.
                    DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        // SetValues must come before SaveChanges, so the row holds the form's
                        // values when it is stored.
                        this.SetValues();
                        this.SaveChanges();
                        this.m_bIsSave = true;

                        if (this.CheckMaxCount())
                        {
                            MessageBox.Show(ResourceManage.GetString("MsgMaxActionNoInScheduler"), SlpApp.theApp.sSoftName);
                            return;
                        }
                        this.InitSetField();
                    }

                    if (result == DialogResult.No)
                    {
                        if (this.CheckMaxCount())
                        {
                            MessageBox.Show(ResourceManage.GetString("MsgMaxActionNoInScheduler"), SlpApp.theApp.sSoftName);
                            return;
                        }

                        this.InitSetField();
                    }
                }
            }
            else
            {
                if (this.CheckMaxCount())
                {
                    MessageBox.Show(ResourceManage.GetString("MsgMaxActionNoInScheduler"), SlpApp.theApp.sSoftName);
                    return;
                }
                this.InitSetField();
            }

            // These are reached only when InitSetField ran. An early return at the limit leaves
            // the current mode and m_bIsSave as they were.
            this.m_bIsAddNew = true;
            m_bIsSave = false;
        }

        /// <summary>
        /// This returns true once the table already holds m_nMaxActionCount (10) rows with the
        /// current SchedulerNo.
        /// </summary>
        private bool CheckMaxCount()
        {
            // The count covers every table row with this SchedulerNo. For example, with 10 such
            // rows and a limit of 10, it returns true and no new plan is started.
            long nKeyValue = this.m_tablePlanner.GetRecordNo(this.m_dataRow);
            if (this.m_dataTable.Select(String.Format("SchedulerNo = {0}", nKeyValue)).Length >= this.m_nMaxActionCount)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This clears the form for a new plan. The SchedulerNo and next ActionNo are read from the
        /// current row before m_dataRow is replaced, because both reads go through m_dataRow.
        /// </summary>
        private void InitSetField()
        {
            // The new plan keeps the current SchedulerNo and takes the lowest free ActionNo for
            // it.
            long SchedulerNo = this.m_tablePlanner.GetRecordNo(this.m_dataRow);
            long ActionNo = this.GetNextActionNo();

            // textBoxNo shows the SchedulerNo, and SetValues later writes that number into column
            // 0.
            this.textBoxNo.Text = SchedulerNo.ToString();
            this.textBoxDesc.Text = "";

            // These settings match the daily layout, because radioDaily is checked below. The
            // CheckedChanged handler fires only when the check state actually changes.
            this.dateTimeStartDate.Enabled = true;
            this.dateTimeEndDate.Enabled = true;
            this.dateTimeStartTime.Enabled = true;
            this.dateTimeEndTime.Enabled = true;

            this.checkBoxSunday.Enabled = false;
            this.checkBoxMonday.Enabled = false;
            this.checkBoxTuesday.Enabled = false;
            this.checkBoxWednesday.Enabled = false;
            this.checkBoxThursday.Enabled = false;
            this.checkBoxFriday.Enabled = false;
            this.checkBoxSaturday.Enabled = false;

            this.checkBoxSunday.Checked = false;
            this.checkBoxMonday.Checked = false;
            this.checkBoxTuesday.Checked = false;
            this.checkBoxWednesday.Checked = false;
            this.checkBoxThursday.Checked = false;
            this.checkBoxFriday.Checked = false;
            this.checkBoxSaturday.Checked = false;

            this.checkBoxRepeatFlag.Checked = false;

            this.radioDaily.Checked = true;

            // Only the first slot's controls are reset here. Slots 2 to 10 keep what they showed.
            this.comboBoxActionType1.SelectedIndex = 0;
            // -1 leaves the first slot's master type unselected.
            this.comboBoxMasterDataType1.SelectedIndex = -1;
            this.textBoxDataNo1.Text = "";
            this.textBoxDataName1.Text = "";

            // A fresh detached row takes the defaults. It is added to the table only when
            // SaveChanges runs.
            this.m_dataRow = this.m_dataTable.NewRow();
            // SetDefaults fills the new row with the given SchedulerNo and ActionNo.
            this.m_tablePlanner.SetDefaults(this.m_dataRow, SchedulerNo, ActionNo);

            // The index is recomputed from the new row, so Prev and Next are enabled for its
            // position.
            this.m_nCurrentIndex = this.GetCurrentIndex();
            this.buttonNext.Enabled = this.m_nCurrentIndex < this.m_aRows.Count - 1;
            this.buttonPrev.Enabled = this.m_nCurrentIndex > 0;
        }

        /// <summary>
        /// This returns the smallest ActionNo from 1 upward not yet used by a row with the current
        /// SchedulerNo. For example, if 1, 2 and 4 are used, it returns 3. If 1 to 10 are all used,
        /// the loop ends at 11.
        /// </summary>
        private long GetNextActionNo()
        {
            long ActionNo = -1;

            long SchedulerNo = this.m_tablePlanner.GetRecordNo(this.m_dataRow);
            // The filter counts all of the table's rows with this SchedulerNo, including rows not
            // shown in m_aRows.
            DataRow[] rows = this.m_dataTable.Select(String.Format("SchedulerNo = {0}", SchedulerNo));
            ArrayList arrNo = new ArrayList();

            foreach (DataRow r in rows)
            {
               // The values are converted to long so Contains matches the boxed long ActionNo. A
               // boxed int would never be equal.
               arrNo.Add(Convert.ToInt64(r["ActionNo"].ToString()));
            }

            // The search starts at 1, so 0 is never returned. When 1 to 10 are all taken, the loop
            // ends with ActionNo at m_nMaxActionCount + 1.
            ActionNo = 1;
            for(; ActionNo <= m_nMaxActionCount; ActionNo++)
            {
                if (!arrNo.Contains(ActionNo))
                {
                    break;
                }
            }

            return ActionNo;
        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            if (this.isModified())
            {
                // The prompt is skipped only when both m_bIsSave and m_bIsAddNew are true. A No
                // answer moves on without saving.
                if (!this.m_bIsSave || !this.m_bIsAddNew)
                {
                    DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        this.SetValues();
                        this.SaveChanges();
                    }
                }
                // The position is found again after a possible save, because a save can insert and
                // re-sort m_aRows.
                m_nCurrentIndex = GetCurrentIndex();
                // At the first plan the method returns and the form keeps its current values and
                // edits.
                if (m_nCurrentIndex == 0)
                {
                    return;
                }
                else
                {
                    m_nCurrentIndex--;
                }
            }
            else
            {
                // With nothing changed, there is no prompt and the move only needs the current
                // position.
                this.m_nCurrentIndex = this.GetCurrentIndex();
                if (this.m_nCurrentIndex == 0)
                {
                    return;
                }
                else
                {
                    this.m_nCurrentIndex--;
                }
            }

            // The form edits a copy of the stored row, so changes reach m_aRows only through
            // SaveChanges.
            this.m_dataRow = this.m_dataTable.NewRow();
            // m_nCurrentIndex has already been moved by one and checked against the ends of the
            // list, so this index is valid.
            DataRow row = (DataRow)this.m_aRows[this.m_nCurrentIndex];
            // CopyRowValues takes the destination first. Here the stored row is copied into the
            // new m_dataRow, so it is not changed until SaveChanges runs.
            this.m_tablePlanner.CopyRowValues(this.m_dataRow, row);
            this.RefreshDisPlay();
            // m_bIsAddNew is cleared only after RefreshDisPlay, so RefreshDisPlay sees the mode
            // the form was in before the move.
            this.m_bIsAddNew = false;
            // With m_bIsAddNew now false, Save depends only on whether the server supports
            // updating the planner table.
            this.buttonSave.Enabled = this.m_SlpClient.IsDataUpdateSupported(SlpDataTableId.actionsplaner) || this.m_bIsAddNew;
            // The snapshot is retaken after the display is filled, so moving to another plan does
            // not count as an edit.
            SetArrayList(oldValues);
        }

        /// <summary>
        /// This finds the zero-based position of the current plan in m_aRows by SchedulerNo. If the
        /// plan is not in the list, it returns m_aRows.Count. For example, with 3 rows and an
        /// unsaved plan, it returns 3.
        /// </summary>
        private int GetCurrentIndex()
        {
            // The value goes through ToString before Convert.ToInt64. A DBNull SchedulerNo becomes
            // an empty string, which Convert.ToInt64 rejects with a FormatException.
            long nSchedulerNo = Convert.ToInt64(this.m_dataRow["SchedulerNo"].ToString());
            int nIndex = 0;
            foreach (DataRow row in this.m_aRows)
            {
                if (nSchedulerNo == Convert.ToInt64(row["SchedulerNo"].ToString()))
                {
                    break;
                }
                // nIndex counts the rows passed before the match, so it is zero-based, unlike the
                // 1-based count in SaveChanges.
                nIndex++;
            }

            return nIndex;
        }

        /// <summary>
        /// This mirrors buttonPrev_Click. It uses the same prompt rule, finds its position again,
        /// and moves up by one instead of down.
        /// </summary>
        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (this.isModified())
            {
                if (!this.m_bIsSave || !this.m_bIsAddNew)
                {
                    DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        this.SetValues();
                        this.SaveChanges();
                    }
                }

                // This stops at the last plan. With a count of 5, index 4 or higher returns
                // without moving.
                m_nCurrentIndex = GetCurrentIndex();
                if (m_nCurrentIndex >= this.m_aRows.Count - 1)
                {
                    return;
                }
                else
                {
                    m_nCurrentIndex++;
                }
            }
            else
            {
                // With nothing changed, the position is recomputed and checked against the last
                // index without a prompt.
                this.m_nCurrentIndex = this.GetCurrentIndex();
                if (this.m_nCurrentIndex >= this.m_aRows.Count - 1)
                {
                    return;
                }
                else
                {
                    this.m_nCurrentIndex++;
                }
            }

            // As in buttonPrev_Click, the form edits a fresh copy of the stored row, so later
            // edits reach m_aRows only through SaveChanges.
            this.m_dataRow = this.m_dataTable.NewRow();
            DataRow row = (DataRow)this.m_aRows[this.m_nCurrentIndex];
            this.m_tablePlanner.CopyRowValues(this.m_dataRow, row);
            this.RefreshDisPlay();
            this.m_bIsAddNew = false;
            this.buttonSave.Enabled = this.m_SlpClient.IsDataUpdateSupported(SlpDataTableId.actionsplaner) || this.m_bIsAddNew;
            SetArrayList(oldValues);
        }

        /// <summary>
        /// WinExec starts the program by name and returns at once. Its return value is not checked
        /// here.
        /// </summary>
        private void buttonCharacterMap_Click(object sender, EventArgs e)
        {
            // 1 is SW_SHOWNORMAL, which opens the Windows character map in a normal window.
            WinExec("charmap.exe", 1);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // bIsCancel tells the caller that the Back button closed the form.
            this.bIsCancel = true;
            // FormClosing still runs for this close and can replace Cancel with OK or keep the
            // form open.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// This handler is wired to buttonSelect1 in the designer, although its name has no slot
        /// number.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType1, this.textBoxDataNo1, this.textBoxDataName1);
        }

        /// <summary>
        /// CheckedChanged fires both when Daily is checked and when it is unchecked by choosing
        /// Weekly, so this one handler switches both groups.
        /// </summary>
        private void radioDaily_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioDaily.Checked)
            {
                this.dateTimeStartDate.Enabled = true;
                this.dateTimeEndDate.Enabled = true;
                this.dateTimeStartTime.Enabled = true;
                this.dateTimeEndTime.Enabled = true;

                this.checkBoxSunday.Enabled = false;
                this.checkBoxMonday.Enabled = false;
                this.checkBoxTuesday.Enabled = false;
                this.checkBoxWednesday.Enabled = false;
                this.checkBoxThursday.Enabled = false;
                this.checkBoxFriday.Enabled = false;
                this.checkBoxSaturday.Enabled = false;
            }
            else
            {
                this.dateTimeStartDate.Enabled = false;
                this.dateTimeEndDate.Enabled = false;
                this.dateTimeStartTime.Enabled = false;
                this.dateTimeEndTime.Enabled = false;

                this.checkBoxSunday.Enabled = true;
                this.checkBoxMonday.Enabled = true;
                this.checkBoxTuesday.Enabled = true;
                this.checkBoxWednesday.Enabled = true;
                this.checkBoxThursday.Enabled = true;
                this.checkBoxFriday.Enabled = true;
                this.checkBoxSaturday.Enabled = true;
            }
        }

        /// <summary>
        /// This is the handler for slot 1. Changing a slot's master type clears its number and
        /// name, because the old number belongs to the other table.
        /// </summary>
        private void comboBoxMasterDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when code changes the index, as
            // RefreshComboBoxDisplay and InitSetField do. It does not fire when the index is set
            // to the value it already has.
            this.ClearDataToActive(this.textBoxDataNo1, this.textBoxDataName1);
        }

        /// <summary>
        /// A plan being added always counts as modified. Otherwise the current state is compared
        /// with the snapshot taken at load, after navigation or after a save.
        /// </summary>
        private bool isModified()
        {
            if (m_bIsAddNew)
            {
                return true;
            }

            // A fresh snapshot is taken on every call. Both lists hold 45 values in the same
            // order, so the indexes line up.
            this.SetArrayList(newValues);

            if (newValues == null || oldValues == null)
            {
                return false;
            }

            for (int i = 0; i < newValues.Count; i++)
            {
                // Equals compares the boxed values: strings by text, bools and ints by value.
                if (!newValues[i].Equals(oldValues[i]))
                {
                    // The first differing value ends the scan. For example, a changed description
                    // differs at index 1 and returns true at once.
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// SetValues writes every editable value into m_dataRow by column number. The data name
        /// boxes are not written, because only the numbers are stored.
        /// </summary>
        private void SetValues()
        {
            // Column 0 takes the untrimmed number text. Convert.ToInt32 throws FormatException if
            // it is empty or not numeric.
            this.m_tablePlanner.SetValue(this.m_dataRow, 0, Convert.ToInt32(this.textBoxNo.Text));
            this.m_tablePlanner.SetValue(this.m_dataRow, 1, this.textBoxDesc.Text.Trim());

            // Columns 2 and 4 hold the date alone at midnight. Columns 3 and 5 hold the date plus
            // the time of day. For example, a start date at midnight plus a start time of 08:30
            // gives that same day at 08:30.
            DateTime StartDateTime = this.dateTimeStartDate.Value.Date;
            DateTime EndDateTime = this.dateTimeEndDate.Value.Date;
            // The date columns get the date alone before the time is added, so columns 2 and 4
            // always hold midnight.
            this.m_tablePlanner.SetValue(this.m_dataRow, 2, StartDateTime);
            this.m_tablePlanner.SetValue(this.m_dataRow, 4, EndDateTime);
            StartDateTime = StartDateTime + this.dateTimeStartTime.Value.TimeOfDay;
            EndDateTime = EndDateTime + this.dateTimeEndTime.Value.TimeOfDay;
            this.m_tablePlanner.SetValue(this.m_dataRow, 3, StartDateTime);
            this.m_tablePlanner.SetValue(this.m_dataRow, 5, EndDateTime);

            // Weekday flags are stored as 1 or 0 in columns 8 (Sunday) to 14 (Saturday).
            this.m_tablePlanner.SetValue(this.m_dataRow, 8, this.checkBoxSunday.Checked == true ? 1 : 0);
            this.m_tablePlanner.SetValue(this.m_dataRow, 9, this.checkBoxMonday.Checked == true ? 1 : 0);
            this.m_tablePlanner.SetValue(this.m_dataRow, 10, this.checkBoxTuesday.Checked == true ? 1 : 0);
            this.m_tablePlanner.SetValue(this.m_dataRow, 11, this.checkBoxWednesday.Checked == true ? 1 : 0);
            this.m_tablePlanner.SetValue(this.m_dataRow, 12, this.checkBoxThursday.Checked == true ? 1 : 0);
            this.m_tablePlanner.SetValue(this.m_dataRow, 13, this.checkBoxFriday.Checked == true ? 1 : 0);
            this.m_tablePlanner.SetValue(this.m_dataRow, 14, this.checkBoxSaturday.Checked == true ? 1 : 0);

            // Column 6 is the repeat flag, stored as 1 or 0, which RefreshDisPlay reads back for
            // existing plans.
            this.m_tablePlanner.SetValue(this.m_dataRow, 6, this.checkBoxRepeatFlag.Checked == true ? 1 : 0);

            // Daily is stored as 0 and weekly as 1, the reverse of how RefreshDisPlay reads column
            // 7.
            this.m_tablePlanner.SetValue(this.m_dataRow, 7, this.radioDaily.Checked == true ? 0 : 1);

            // The slot columns are the same triples RefreshDisPlay reads, 15 to 17 for slot 1 up
            // to 42 to 44 for slot 10.
            this.SetActionValue(this.comboBoxActionType1, this.comboBoxMasterDataType1, this.textBoxDataNo1, 15, 16, 17);
            this.SetActionValue(this.comboBoxActionType2, this.comboBoxMasterDataType2, this.textBoxDataNo2, 18, 19, 20);
            this.SetActionValue(this.comboBoxActionType3, this.comboBoxMasterDataType3, this.textBoxDataNo3, 21, 22, 23);
            this.SetActionValue(this.comboBoxActionType4, this.comboBoxMasterDataType4, this.textBoxDataNo4, 24, 25, 26);
            this.SetActionValue(this.comboBoxActionType5, this.comboBoxMasterDataType5, this.textBoxDataNo5, 27, 28, 29);

            this.SetActionValue(this.comboBoxActionType6, this.comboBoxMasterDataType6, this.textBoxDataNo6, 30, 31, 32);
            this.SetActionValue(this.comboBoxActionType7, this.comboBoxMasterDataType7, this.textBoxDataNo7, 33, 34, 35);
            this.SetActionValue(this.comboBoxActionType8, this.comboBoxMasterDataType8, this.textBoxDataNo8, 36, 37, 38);
            this.SetActionValue(this.comboBoxActionType9, this.comboBoxMasterDataType9, this.textBoxDataNo9, 39, 40, 41);
            this.SetActionValue(this.comboBoxActionType10, this.comboBoxMasterDataType10, this.textBoxDataNo10, 42, 43, 44);

        }

        /// <summary>
        /// This is the reverse of RefreshComboBoxDisplay for one slot. It writes to the same three
        /// columns with the same 0, 28 and 29 codes.
        /// </summary>
        private void SetActionValue(ComboBoxEx comboBoxActionType, ComboBoxEx comboBoxMasterDataType, TextBox textBoxDataNo, int nActionType, int nMasterDataType, int nDataToActiveNo)
        {
            // The action type is stored as the list index. If nothing is selected, -1 is written.
            this.m_tablePlanner.SetValue(this.m_dataRow, nActionType, comboBoxActionType.SelectedIndex);

            // In the Silk version index 2 does not exist, so a slot without a campaign always
            // stores 0.
            if (comboBoxMasterDataType.SelectedIndex == 1)
            {
                // Code 28 marks a campaign, matching the code RefreshComboBoxDisplay turns back
                // into index 1.
                this.m_tablePlanner.SetValue(this.m_dataRow, nMasterDataType, 28);
            }
            else if (comboBoxMasterDataType.SelectedIndex == 2 && !SlpApp.theApp.m_bIsSilkVersion)
            {
                this.m_tablePlanner.SetValue(this.m_dataRow, nMasterDataType, 29);
            }
            else
            {
                // None, no selection (-1) and index 2 in the Silk version all store 0.
                this.m_tablePlanner.SetValue(this.m_dataRow, nMasterDataType, 0);
            }

            // An empty box is stored as 0, which RefreshComboBoxDisplay reads back as no data.
            if (textBoxDataNo.Text != "")
            {
                // The text is not trimmed here, unlike in SaveChanges. It holds only digits
                // because the box is filled from record numbers.
                this.m_tablePlanner.SetValue(this.m_dataRow, nDataToActiveNo, Convert.ToInt32(textBoxDataNo.Text));
            }
            else
            {
                this.m_tablePlanner.SetValue(this.m_dataRow, nDataToActiveNo, 0);
            }
        }

        /// <summary>
        /// FormClosed runs only after a close was not cancelled in FormClosing, so the flag marks a
        /// close that really happened.
        /// </summary>
        private void EditPlanner_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_bIsFormClosed = true;
        }

        /// <summary>
        /// m_bIsClosing stops this handler from running its prompt twice for the same close.
        /// DialogResult is set to OK whenever something was saved during the session, so the caller
        /// knows to reload.
        /// </summary>
        private void EditPlanner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.m_bIsClosing)
            {
                return;
            }

            // The guard is set before any prompt, so a second FormClosing for the same close
            // returns at once.
            this.m_bIsClosing = true;

            // With nothing modified, the form closes without prompting.
            if (!isModified())
            {
                // Even without unsaved edits, an earlier save makes the dialog return OK, so the
                // caller can reload.
                if (this.m_bIsSave)
                {
                    this.DialogResult = DialogResult.OK;
                }
                return;
            }

            // If Save was pressed and the form was edited again, it closes as OK without prompting
            // again.
            if (this.m_bIsSave)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }

            // Yes saves and closes with OK. No closes without saving and keeps any DialogResult
            // already set, such as Cancel from the Back button. Cancel keeps the form open.
            DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);

            if (result == DialogResult.Yes)
            {
                this.SetValues();
                this.SaveChanges();
                this.DialogResult = DialogResult.OK;
            }

            if (result == DialogResult.Cancel)
            {
                // The guard is reset so the next close attempt prompts again.
                e.Cancel = true;
                this.m_bIsClosing = false;
            }
        }

        /// <summary>
        /// Each slot's Select button passes its own slot's master type combo and text boxes to
        /// SelectDataToActive.
        /// </summary>
        private void buttonSelect10_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType10, this.textBoxDataNo10, this.textBoxDataName10);
        }

        private void buttonSelect2_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType2, this.textBoxDataNo2, this.textBoxDataName2);
        }

        private void buttonSelect3_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType3, this.textBoxDataNo3, this.textBoxDataName3);
        }

        private void buttonSelect4_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType4, this.textBoxDataNo4, this.textBoxDataName4);
        }

        private void buttonSelect5_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType5, this.textBoxDataNo5, this.textBoxDataName5);
        }

        private void buttonSelect6_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType6, this.textBoxDataNo6, this.textBoxDataName6);
        }

        private void buttonSelect7_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType7, this.textBoxDataNo7, this.textBoxDataName7);
        }

        private void buttonSelect8_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType8, this.textBoxDataNo8, this.textBoxDataName8);
        }

        private void buttonSelect9_Click(object sender, EventArgs e)
        {
            this.SelectDataToActive(this.comboBoxMasterDataType9, this.textBoxDataNo9, this.textBoxDataName9);
        }

        /// <summary>
        /// This opens the campaign or message picker for one slot. With no master type (-1) or None
        /// (0) there is nothing to pick, so it returns at once.
        /// </summary>
        private void SelectDataToActive(ComboBoxEx comboBoxMasterDataType, TextBox textBoxDataNo, TextBox textBoxDataName)
        {
            // _dataTable receives the table handed to the picker dialog. The name lookup after the
            // dialog uses the same table.
            DataTable _dataTable = null;
            if (comboBoxMasterDataType.SelectedIndex == -1 || comboBoxMasterDataType.SelectedIndex == 0)
            {
                return;
            }

            if (comboBoxMasterDataType.SelectedIndex == 1)
            {
                // PluSummary is set to null and then read back, with the wait cursor shown during
                // the read.
                Cursor.Current = Cursors.WaitCursor;
                this.m_SlpClient.PluSummary = null;
                ArrayList pluSummary = this.m_SlpClient.PluSummary;
                Cursor.Current = Cursors.Default;

                long nRecordNo = 0;
                // The using block disposes the dialog as soon as the selected record number has
                // been read.
                using (SelectTableCampaign dlg = new SelectTableCampaign())
                {
                    // SelectAddEditDelete lets the picker also add, edit and delete campaigns, not
                    // only select one.
                    dlg.m_nSelectMode = SelectionListMode.SelectAddEditDelete;
                    dlg.m_SlpClient = this.m_SlpClient;
                    dlg.m_table = this.m_SlpClient.GetTable(SlpDataTableId.advcampaign);
                    dlg.m_table.Get(out _dataTable);
                    dlg.m_dataTable = _dataTable;
                    // The result of ShowDialog is not checked. The outcome is taken only from
                    // GetSelectedRecNo.
                    dlg.ShowDialog();
                    // 0 means nothing was chosen, in which case the slot keeps its previous number
                    // and name.
                    nRecordNo = (int)dlg.GetSelectedRecNo();
                }

                if (nRecordNo != 0)
                {
                    textBoxDataNo.Text = nRecordNo.ToString();
                    // The name is looked up in the same table the dialog was given, so records
                    // added in the dialog are found.
                    DataRow[] rows = _dataTable.Select(string.Format("CampaignNo = {0}", nRecordNo));
                    if (rows.Length > 0)
                    {
                        textBoxDataName.Text = rows[0]["Name"].ToString();
                    }
                    else
                    {
                        textBoxDataName.Text = "";
                    }
                }
            }
            else
            {
                // This branch runs for index 2, Advertising Message, and opens the message picker
                // on the scrollmsg table.
                long nRecordNo = 0;
                using (SelectTableScrollMsg dlg = new SelectTableScrollMsg())
                {
                    dlg.m_nSelectMode = SelectionListMode.SelectAddEditDelete;
                    dlg.m_SlpClient = this.m_SlpClient;
                    dlg.m_table = this.m_SlpClient.GetTable(SlpDataTableId.scrollmsg);
                    dlg.m_table.Get(out _dataTable);
                    dlg.m_dataTable = _dataTable;
                    dlg.ShowDialog();
                    // As with campaigns, 0 means nothing was chosen and the slot keeps its
                    // previous number and name.
                    nRecordNo = (int)dlg.GetSelectedRecNo();
                }

                if (nRecordNo != 0)
                {
                    textBoxDataNo.Text = nRecordNo.ToString();
                    // The message text is looked up by Message_No in the table the dialog was
                    // given, so a message added in the dialog is found.
                    DataRow[] rows = _dataTable.Select(string.Format("Message_No = {0}", nRecordNo));
                    if (rows.Length > 0)
                    {
                        textBoxDataName.Text = rows[0]["MessageData"].ToString();
                    }
                    else
                    {
                        textBoxDataName.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Slots 2 to 10 each have their own handler, and each one clears only its own slot's
        /// number and name.
        /// </summary>
        private void comboBoxMasterDataType10_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo10, this.textBoxDataName10);
        }

        private void comboBoxMasterDataType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo2, this.textBoxDataName2);
        }

        private void comboBoxMasterDataType3_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo3, this.textBoxDataName3);
        }

        private void comboBoxMasterDataType4_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo4, this.textBoxDataName4);
        }

        private void comboBoxMasterDataType5_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo5, this.textBoxDataName5);
        }

        private void comboBoxMasterDataType6_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo6, this.textBoxDataName6);
        }

        private void comboBoxMasterDataType7_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo7, this.textBoxDataName7);
        }

        private void comboBoxMasterDataType8_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo8, this.textBoxDataName8);
        }

        private void comboBoxMasterDataType9_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ClearDataToActive(this.textBoxDataNo9, this.textBoxDataName9);
        }

        /// <summary>
        /// ClearDataToActive empties both boxes. SetActionValue later turns the empty number into
        /// 0.
        /// </summary>
        private void ClearDataToActive(TextBox textBoxDataNo, TextBox textBoxDataName)
        {
            textBoxDataNo.Text = "";
            textBoxDataName.Text = "";
        }

        /// <summary>
        /// WinExec is imported from kernel32.dll and used only to start charmap.exe.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int WinExec(string exeName, int operType);

        /// <summary>
        /// Dispose frees the designer's components before the base class releases the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The designer sets the layout and event wiring. The order of the panel1.Controls.Add
        /// calls sets the enumeration order SaveChanges depends on, and slot 1's combo and Select
        /// button are wired to the handlers without a slot number. The repeat flag and its label
        /// are created hidden and disabled, and the time pickers use an up-down HH:mm format.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPlanner));
            this.buttonCharacterMap = new ButtonEx();
            this.buttonSave = new ButtonEx();
            this.buttonPrev = new ButtonEx();
            this.buttonNext = new ButtonEx();
            this.buttonClose = new ButtonEx();
            this.label1 = new LabelTitleEx();
            this.textBoxNo = new TextBox();
            this.label3 = new LabelTitleEx();
            this.textBoxDesc = new TextBox();
            this.dateTimeEndTime = new DateTimePicker();
            this.dateTimeEndDate = new DateTimePicker();
            this.label4 = new LabelTitleEx();
            this.dateTimeStartTime = new DateTimePicker();
            this.dateTimeStartDate = new DateTimePicker();
            this.label5 = new LabelTitleEx();
            this.label6 = new LabelTitleEx();
            this.label7 = new LabelTitleEx();
            this.checkBoxSunday = new CheckBox();
            this.label8 = new LabelTitleEx();
            this.checkBoxMonday = new CheckBox();
            this.label9 = new LabelTitleEx();
            this.checkBoxTuesday = new CheckBox();
            this.label10 = new LabelTitleEx();
            this.checkBoxWednesday = new CheckBox();
            this.label11 = new LabelTitleEx();
            this.checkBoxThursday = new CheckBox();
            this.label12 = new LabelTitleEx();
            this.checkBoxFriday = new CheckBox();
            this.label13 = new LabelTitleEx();
            this.checkBoxSaturday = new CheckBox();
            this.label14 = new LabelTitleEx();
            this.checkBoxRepeatFlag = new CheckBox();
            this.label15 = new LabelTitleEx();
            this.label16 = new LabelTitleEx();
            this.comboBoxActionType1 = new ComboBoxEx();
            this.label17 = new LabelTitleEx();
            this.comboBoxMasterDataType1 = new ComboBoxEx();
            this.label18 = new LabelTitleEx();
            this.textBoxDataNo1 = new TextBox();
            this.buttonSelect1 = new ButtonEx();
            this.textBoxDataName1 = new TextBox();
            this.radioDaily = new RadioButton();
            this.radioWeekly = new RadioButton();
            this.panel1 = new Panel();
            this.label51 = new LabelTitleEx();
            this.label52 = new LabelTitleEx();
            this.comboBoxActionType10 = new ComboBoxEx();
            this.label53 = new LabelTitleEx();
            this.textBoxDataName10 = new TextBox();
            this.comboBoxMasterDataType10 = new ComboBoxEx();
            this.textBoxDataNo10 = new TextBox();
            this.label54 = new LabelTitleEx();
            this.buttonSelect10 = new ButtonEx();
            this.label47 = new LabelTitleEx();
            this.label48 = new LabelTitleEx();
            this.comboBoxActionType9 = new ComboBoxEx();
            this.label49 = new LabelTitleEx();
            this.textBoxDataName9 = new TextBox();
            this.comboBoxMasterDataType9 = new ComboBoxEx();
            this.textBoxDataNo9 = new TextBox();
            this.label50 = new LabelTitleEx();
            this.buttonSelect9 = new ButtonEx();
            this.label43 = new LabelTitleEx();
            this.label44 = new LabelTitleEx();
            this.comboBoxActionType8 = new ComboBoxEx();
            this.label45 = new LabelTitleEx();
            this.textBoxDataName8 = new TextBox();
            this.comboBoxMasterDataType8 = new ComboBoxEx();
            this.textBoxDataNo8 = new TextBox();
            this.label46 = new LabelTitleEx();
            this.buttonSelect8 = new ButtonEx();
            this.label39 = new LabelTitleEx();
            this.label40 = new LabelTitleEx();
            this.comboBoxActionType7 = new ComboBoxEx();
            this.label41 = new LabelTitleEx();
            this.textBoxDataName7 = new TextBox();
            this.comboBoxMasterDataType7 = new ComboBoxEx();
            this.textBoxDataNo7 = new TextBox();
            this.label42 = new LabelTitleEx();
            this.buttonSelect7 = new ButtonEx();
            this.label35 = new LabelTitleEx();
            this.label36 = new LabelTitleEx();
            this.comboBoxActionType6 = new ComboBoxEx();
            this.label37 = new LabelTitleEx();
            this.textBoxDataName6 = new TextBox();
            this.comboBoxMasterDataType6 = new ComboBoxEx();
            this.textBoxDataNo6 = new TextBox();
            this.label38 = new LabelTitleEx();
            this.buttonSelect6 = new ButtonEx();
            this.label31 = new LabelTitleEx();
            this.label32 = new LabelTitleEx();
            this.comboBoxActionType5 = new ComboBoxEx();
            this.label33 = new LabelTitleEx();
            this.textBoxDataName5 = new TextBox();
            this.comboBoxMasterDataType5 = new ComboBoxEx();
            this.textBoxDataNo5 = new TextBox();
            this.label34 = new LabelTitleEx();
            this.buttonSelect5 = new ButtonEx();
            this.label27 = new LabelTitleEx();
            this.label28 = new LabelTitleEx();
            this.comboBoxActionType4 = new ComboBoxEx();
            this.label29 = new LabelTitleEx();
            this.textBoxDataName4 = new TextBox();
            this.comboBoxMasterDataType4 = new ComboBoxEx();
            this.textBoxDataNo4 = new TextBox();
            this.label30 = new LabelTitleEx();
            this.buttonSelect4 = new ButtonEx();
            this.label23 = new LabelTitleEx();
            this.label24 = new LabelTitleEx();
            this.comboBoxActionType3 = new ComboBoxEx();
            this.label25 = new LabelTitleEx();
            this.textBoxDataName3 = new TextBox();
            this.comboBoxMasterDataType3 = new ComboBoxEx();
            this.textBoxDataNo3 = new TextBox();
            this.label26 = new LabelTitleEx();
            this.buttonSelect3 = new ButtonEx();
            this.label19 = new LabelTitleEx();
            this.label20 = new LabelTitleEx();
            this.comboBoxActionType2 = new ComboBoxEx();
            this.label21 = new LabelTitleEx();
            this.textBoxDataName2 = new TextBox();
            this.comboBoxMasterDataType2 = new ComboBoxEx();
            this.textBoxDataNo2 = new TextBox();
            this.label22 = new LabelTitleEx();
            this.buttonSelect2 = new ButtonEx();
            this.label2 = new LabelTitleEx();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCharacterMap
            // 
            this.buttonCharacterMap.BackColor = Color.LightGray;
            this.buttonCharacterMap.BackImage = null;
            this.buttonCharacterMap.ButtonType = ButtonEx.ButtonTypes.CharacterMap;
            this.buttonCharacterMap.Image = ((Image)(resources.GetObject("buttonCharacterMap.Image")));
            this.buttonCharacterMap.ImeMode = ImeMode.NoControl;
            this.buttonCharacterMap.Location = new Point(617, 5);
            this.buttonCharacterMap.Name = "buttonCharacterMap";
            this.buttonCharacterMap.Size = new Size(62, 30);
            this.buttonCharacterMap.TabIndex = 44;
            this.buttonCharacterMap.Text = "Character Map";
            this.buttonCharacterMap.TextAlign = ContentAlignment.MiddleRight;
            this.buttonCharacterMap.UseVisualStyleBackColor = false;
            this.buttonCharacterMap.Click += new EventHandler(this.buttonCharacterMap_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = Color.LightGray;
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = ButtonEx.ButtonTypes.Save;
            this.buttonSave.Image = ((Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImeMode = ImeMode.NoControl;
            this.buttonSave.Location = new Point(12, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(62, 30);
            this.buttonSave.TabIndex = 39;
            this.buttonSave.Text = "&Save";
            this.buttonSave.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackColor = Color.LightGray;
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = ButtonEx.ButtonTypes.Prev;
            this.buttonPrev.Image = ((Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImeMode = ImeMode.NoControl;
            this.buttonPrev.Location = new Point(272, 5);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new Size(62, 30);
            this.buttonPrev.TabIndex = 41;
            this.buttonPrev.Text = "&Prev.";
            this.buttonPrev.TextAlign = ContentAlignment.MiddleRight;
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = Color.LightGray;
            this.buttonNext.BackImage = null;
            this.buttonNext.ButtonType = ButtonEx.ButtonTypes.Next;
            this.buttonNext.Image = ((Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImeMode = ImeMode.NoControl;
            this.buttonNext.Location = new Point(340, 5);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new Size(62, 30);
            this.buttonNext.TabIndex = 42;
            this.buttonNext.Text = "Nex&t";
            this.buttonNext.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new EventHandler(this.buttonNext_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = Color.LightGray;
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = ButtonEx.ButtonTypes.Back;
            this.buttonClose.Image = ((Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = ImeMode.NoControl;
            this.buttonClose.Location = new Point(685, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(62, 30);
            this.buttonClose.TabIndex = 43;
            this.buttonClose.Text = "&Back";
            this.buttonClose.TextAlign = ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label1.Location = new Point(23, 62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(27, 14);
            this.label1.TabIndex = 45;
            this.label1.Text = "No.";
            // 
            // textBoxNo
            // 
            this.textBoxNo.Enabled = false;
            this.textBoxNo.Location = new Point(140, 56);
            this.textBoxNo.Name = "textBoxNo";
            this.textBoxNo.Size = new Size(100, 22);
            this.textBoxNo.TabIndex = 46;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label3.Location = new Point(23, 90);
            this.label3.Name = "label3";
            this.label3.Size = new Size(82, 14);
            this.label3.TabIndex = 49;
            this.label3.Text = "Descriptions";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Font = new Font("Microsoft Sans Serif", 9F);
            this.textBoxDesc.Location = new Point(140, 90);
            this.textBoxDesc.Multiline = true;
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.Size = new Size(582, 116);
            this.textBoxDesc.TabIndex = 50;
            // 
            // dateTimeEndTime
            // 
            this.dateTimeEndTime.CustomFormat = "HH:mm";
            this.dateTimeEndTime.Font = new Font("Microsoft Sans Serif", 9F);
            this.dateTimeEndTime.Format = DateTimePickerFormat.Custom;
            this.dateTimeEndTime.Location = new Point(582, 271);
            this.dateTimeEndTime.Name = "dateTimeEndTime";
            this.dateTimeEndTime.ShowUpDown = true;
            this.dateTimeEndTime.Size = new Size(53, 21);
            this.dateTimeEndTime.TabIndex = 55;
            // 
            // dateTimeEndDate
            // 
            this.dateTimeEndDate.Font = new Font("Microsoft Sans Serif", 9F);
            this.dateTimeEndDate.Format = DateTimePickerFormat.Short;
            this.dateTimeEndDate.Location = new Point(446, 271);
            this.dateTimeEndDate.Name = "dateTimeEndDate";
            this.dateTimeEndDate.Size = new Size(130, 21);
            this.dateTimeEndDate.TabIndex = 54;
            // 
            // label4
            // 
            this.label4.BackColor = Color.WhiteSmoke;
            this.label4.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label4.ImeMode = ImeMode.NoControl;
            this.label4.Location = new Point(401, 273);
            this.label4.Name = "label4";
            this.label4.Size = new Size(44, 18);
            this.label4.TabIndex = 56;
            this.label4.Text = "End";
            // 
            // dateTimeStartTime
            // 
            this.dateTimeStartTime.CustomFormat = "HH:mm";
            this.dateTimeStartTime.Font = new Font("Microsoft Sans Serif", 9F);
            this.dateTimeStartTime.Format = DateTimePickerFormat.Custom;
            this.dateTimeStartTime.Location = new Point(288, 271);
            this.dateTimeStartTime.Name = "dateTimeStartTime";
            this.dateTimeStartTime.ShowUpDown = true;
            this.dateTimeStartTime.Size = new Size(53, 21);
            this.dateTimeStartTime.TabIndex = 53;
            // 
            // dateTimeStartDate
            // 
            this.dateTimeStartDate.Font = new Font("Microsoft Sans Serif", 9F);
            this.dateTimeStartDate.Format = DateTimePickerFormat.Short;
            this.dateTimeStartDate.Location = new Point(140, 271);
            this.dateTimeStartDate.Name = "dateTimeStartDate";
            this.dateTimeStartDate.Size = new Size(142, 21);
            this.dateTimeStartDate.TabIndex = 51;
            // 
            // label5
            // 
            this.label5.BackColor = Color.WhiteSmoke;
            this.label5.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label5.ImeMode = ImeMode.NoControl;
            this.label5.Location = new Point(23, 271);
            this.label5.Name = "label5";
            this.label5.Size = new Size(57, 18);
            this.label5.TabIndex = 52;
            this.label5.Text = "Start";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label6.Location = new Point(21, 318);
            this.label6.Name = "label6";
            this.label6.Size = new Size(50, 14);
            this.label6.TabIndex = 57;
            this.label6.Text = "Weekly";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label7.Location = new Point(151, 302);
            this.label7.Name = "label7";
            this.label7.Size = new Size(15, 14);
            this.label7.TabIndex = 58;
            this.label7.Text = "S";
            // 
            // checkBoxSunday
            // 
            this.checkBoxSunday.AutoSize = true;
            this.checkBoxSunday.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxSunday.Location = new Point(150, 319);
            this.checkBoxSunday.Name = "checkBoxSunday";
            this.checkBoxSunday.Size = new Size(15, 14);
            this.checkBoxSunday.TabIndex = 59;
            this.checkBoxSunday.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label8.Location = new Point(177, 302);
            this.label8.Name = "label8";
            this.label8.Size = new Size(18, 14);
            this.label8.TabIndex = 58;
            this.label8.Text = "M";
            // 
            // checkBoxMonday
            // 
            this.checkBoxMonday.AutoSize = true;
            this.checkBoxMonday.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxMonday.Location = new Point(177, 319);
            this.checkBoxMonday.Name = "checkBoxMonday";
            this.checkBoxMonday.Size = new Size(15, 14);
            this.checkBoxMonday.TabIndex = 59;
            this.checkBoxMonday.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label9.Location = new Point(204, 302);
            this.label9.Name = "label9";
            this.label9.Size = new Size(14, 14);
            this.label9.TabIndex = 58;
            this.label9.Text = "T";
            // 
            // checkBoxTuesday
            // 
            this.checkBoxTuesday.AutoSize = true;
            this.checkBoxTuesday.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxTuesday.Location = new Point(203, 319);
            this.checkBoxTuesday.Name = "checkBoxTuesday";
            this.checkBoxTuesday.Size = new Size(15, 14);
            this.checkBoxTuesday.TabIndex = 59;
            this.checkBoxTuesday.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label10.Location = new Point(229, 302);
            this.label10.Name = "label10";
            this.label10.Size = new Size(19, 14);
            this.label10.TabIndex = 58;
            this.label10.Text = "W";
            // 
            // checkBoxWednesday
            // 
            this.checkBoxWednesday.AutoSize = true;
            this.checkBoxWednesday.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxWednesday.Location = new Point(231, 319);
            this.checkBoxWednesday.Name = "checkBoxWednesday";
            this.checkBoxWednesday.Size = new Size(15, 14);
            this.checkBoxWednesday.TabIndex = 59;
            this.checkBoxWednesday.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label11.Location = new Point(258, 302);
            this.label11.Name = "label11";
            this.label11.Size = new Size(14, 14);
            this.label11.TabIndex = 58;
            this.label11.Text = "T";
            // 
            // checkBoxThursday
            // 
            this.checkBoxThursday.AutoSize = true;
            this.checkBoxThursday.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxThursday.Location = new Point(258, 319);
            this.checkBoxThursday.Name = "checkBoxThursday";
            this.checkBoxThursday.Size = new Size(15, 14);
            this.checkBoxThursday.TabIndex = 59;
            this.checkBoxThursday.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label12.Location = new Point(285, 302);
            this.label12.Name = "label12";
            this.label12.Size = new Size(13, 14);
            this.label12.TabIndex = 58;
            this.label12.Text = "F";
            // 
            // checkBoxFriday
            // 
            this.checkBoxFriday.AutoSize = true;
            this.checkBoxFriday.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxFriday.Location = new Point(284, 319);
            this.checkBoxFriday.Name = "checkBoxFriday";
            this.checkBoxFriday.Size = new Size(15, 14);
            this.checkBoxFriday.TabIndex = 59;
            this.checkBoxFriday.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label13.Location = new Point(310, 302);
            this.label13.Name = "label13";
            this.label13.Size = new Size(15, 14);
            this.label13.TabIndex = 58;
            this.label13.Text = "S";
            // 
            // checkBoxSaturday
            // 
            this.checkBoxSaturday.AutoSize = true;
            this.checkBoxSaturday.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxSaturday.Location = new Point(310, 319);
            this.checkBoxSaturday.Name = "checkBoxSaturday";
            this.checkBoxSaturday.Size = new Size(15, 14);
            this.checkBoxSaturday.TabIndex = 59;
            this.checkBoxSaturday.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Enabled = false;
            this.label14.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label14.Location = new Point(23, 214);
            this.label14.Name = "label14";
            this.label14.Size = new Size(79, 14);
            this.label14.TabIndex = 60;
            this.label14.Text = "Repeat Flag";
            this.label14.Visible = false;
            // 
            // checkBoxRepeatFlag
            // 
            this.checkBoxRepeatFlag.AutoSize = true;
            this.checkBoxRepeatFlag.Checked = true;
            this.checkBoxRepeatFlag.CheckState = CheckState.Checked;
            this.checkBoxRepeatFlag.Enabled = false;
            this.checkBoxRepeatFlag.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxRepeatFlag.Location = new Point(140, 213);
            this.checkBoxRepeatFlag.Name = "checkBoxRepeatFlag";
            this.checkBoxRepeatFlag.Size = new Size(43, 18);
            this.checkBoxRepeatFlag.TabIndex = 61;
            this.checkBoxRepeatFlag.Text = "On";
            this.checkBoxRepeatFlag.UseVisualStyleBackColor = true;
            this.checkBoxRepeatFlag.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label15.Location = new Point(23, 239);
            this.label15.Name = "label15";
            this.label15.Size = new Size(84, 14);
            this.label15.TabIndex = 60;
            this.label15.Text = "Repeat Type";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label16.Location = new Point(69, 14);
            this.label16.Name = "label16";
            this.label16.Size = new Size(80, 14);
            this.label16.TabIndex = 60;
            this.label16.Text = "Action Type";
            // 
            // comboBoxActionType1
            // 
            this.comboBoxActionType1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType1.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType1.FormattingEnabled = true;
            this.comboBoxActionType1.Location = new Point(184, 10);
            this.comboBoxActionType1.Name = "comboBoxActionType1";
            this.comboBoxActionType1.Size = new Size(121, 23);
            this.comboBoxActionType1.TabIndex = 64;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label17.Location = new Point(332, 14);
            this.label17.Name = "label17";
            this.label17.Size = new Size(115, 14);
            this.label17.TabIndex = 60;
            this.label17.Text = "Master Data Type";
            // 
            // comboBoxMasterDataType1
            // 
            this.comboBoxMasterDataType1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType1.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType1.FormattingEnabled = true;
            this.comboBoxMasterDataType1.Location = new Point(453, 10);
            this.comboBoxMasterDataType1.Name = "comboBoxMasterDataType1";
            this.comboBoxMasterDataType1.Size = new Size(154, 23);
            this.comboBoxMasterDataType1.TabIndex = 65;
            this.comboBoxMasterDataType1.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType_SelectedIndexChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label18.Location = new Point(56, 49);
            this.label18.Name = "label18";
            this.label18.Size = new Size(110, 14);
            this.label18.TabIndex = 60;
            this.label18.Text = "Data To Activate";
            // 
            // textBoxDataNo1
            // 
            this.textBoxDataNo1.Enabled = false;
            this.textBoxDataNo1.Location = new Point(184, 46);
            this.textBoxDataNo1.Name = "textBoxDataNo1";
            this.textBoxDataNo1.Size = new Size(83, 21);
            this.textBoxDataNo1.TabIndex = 66;
            // 
            // buttonSelect1
            // 
            this.buttonSelect1.BackColor = Color.LightGray;
            this.buttonSelect1.BackImage = null;
            this.buttonSelect1.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect1.Image = ((Image)(resources.GetObject("buttonSelect1.Image")));
            this.buttonSelect1.ImeMode = ImeMode.NoControl;
            this.buttonSelect1.Location = new Point(277, 41);
            this.buttonSelect1.Name = "buttonSelect1";
            this.buttonSelect1.Size = new Size(62, 30);
            this.buttonSelect1.TabIndex = 40;
            this.buttonSelect1.Text = "S&elect";
            this.buttonSelect1.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect1.UseVisualStyleBackColor = false;
            this.buttonSelect1.Click += new EventHandler(this.buttonSelect_Click);
            // 
            // textBoxDataName1
            // 
            this.textBoxDataName1.Enabled = false;
            this.textBoxDataName1.Location = new Point(346, 46);
            this.textBoxDataName1.Name = "textBoxDataName1";
            this.textBoxDataName1.Size = new Size(325, 21);
            this.textBoxDataName1.TabIndex = 67;
            // 
            // radioDaily
            // 
            this.radioDaily.AutoSize = true;
            this.radioDaily.Checked = true;
            this.radioDaily.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.radioDaily.Location = new Point(140, 239);
            this.radioDaily.Name = "radioDaily";
            this.radioDaily.Size = new Size(54, 18);
            this.radioDaily.TabIndex = 68;
            this.radioDaily.TabStop = true;
            this.radioDaily.Text = "Daily";
            this.radioDaily.UseVisualStyleBackColor = true;
            this.radioDaily.CheckedChanged += new EventHandler(this.radioDaily_CheckedChanged);
            // 
            // radioWeekly
            // 
            this.radioWeekly.AutoSize = true;
            this.radioWeekly.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.radioWeekly.Location = new Point(212, 239);
            this.radioWeekly.Name = "radioWeekly";
            this.radioWeekly.Size = new Size(68, 18);
            this.radioWeekly.TabIndex = 69;
            this.radioWeekly.TabStop = true;
            this.radioWeekly.Text = "Weekly";
            this.radioWeekly.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.label51);
            this.panel1.Controls.Add(this.label52);
            this.panel1.Controls.Add(this.comboBoxActionType10);
            this.panel1.Controls.Add(this.label53);
            this.panel1.Controls.Add(this.textBoxDataName10);
            this.panel1.Controls.Add(this.comboBoxMasterDataType10);
            this.panel1.Controls.Add(this.textBoxDataNo10);
            this.panel1.Controls.Add(this.label54);
            this.panel1.Controls.Add(this.buttonSelect10);
            this.panel1.Controls.Add(this.label47);
            this.panel1.Controls.Add(this.label48);
            this.panel1.Controls.Add(this.comboBoxActionType9);
            this.panel1.Controls.Add(this.label49);
            this.panel1.Controls.Add(this.textBoxDataName9);
            this.panel1.Controls.Add(this.comboBoxMasterDataType9);
            this.panel1.Controls.Add(this.textBoxDataNo9);
            this.panel1.Controls.Add(this.label50);
            this.panel1.Controls.Add(this.buttonSelect9);
            this.panel1.Controls.Add(this.label43);
            this.panel1.Controls.Add(this.label44);
            this.panel1.Controls.Add(this.comboBoxActionType8);
            this.panel1.Controls.Add(this.label45);
            this.panel1.Controls.Add(this.textBoxDataName8);
            this.panel1.Controls.Add(this.comboBoxMasterDataType8);
            this.panel1.Controls.Add(this.textBoxDataNo8);
            this.panel1.Controls.Add(this.label46);
            this.panel1.Controls.Add(this.buttonSelect8);
            this.panel1.Controls.Add(this.label39);
            this.panel1.Controls.Add(this.label40);
            this.panel1.Controls.Add(this.comboBoxActionType7);
            this.panel1.Controls.Add(this.label41);
            this.panel1.Controls.Add(this.textBoxDataName7);
            this.panel1.Controls.Add(this.comboBoxMasterDataType7);
            this.panel1.Controls.Add(this.textBoxDataNo7);
            this.panel1.Controls.Add(this.label42);
            this.panel1.Controls.Add(this.buttonSelect7);
            this.panel1.Controls.Add(this.label35);
            this.panel1.Controls.Add(this.label36);
            this.panel1.Controls.Add(this.comboBoxActionType6);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.textBoxDataName6);
            this.panel1.Controls.Add(this.comboBoxMasterDataType6);
            this.panel1.Controls.Add(this.textBoxDataNo6);
            this.panel1.Controls.Add(this.label38);
            this.panel1.Controls.Add(this.buttonSelect6);
            this.panel1.Controls.Add(this.label31);
            this.panel1.Controls.Add(this.label32);
            this.panel1.Controls.Add(this.comboBoxActionType5);
            this.panel1.Controls.Add(this.label33);
            this.panel1.Controls.Add(this.textBoxDataName5);
            this.panel1.Controls.Add(this.comboBoxMasterDataType5);
            this.panel1.Controls.Add(this.textBoxDataNo5);
            this.panel1.Controls.Add(this.label34);
            this.panel1.Controls.Add(this.buttonSelect5);
            this.panel1.Controls.Add(this.label27);
            this.panel1.Controls.Add(this.label28);
            this.panel1.Controls.Add(this.comboBoxActionType4);
            this.panel1.Controls.Add(this.label29);
            this.panel1.Controls.Add(this.textBoxDataName4);
            this.panel1.Controls.Add(this.comboBoxMasterDataType4);
            this.panel1.Controls.Add(this.textBoxDataNo4);
            this.panel1.Controls.Add(this.label30);
            this.panel1.Controls.Add(this.buttonSelect4);
            this.panel1.Controls.Add(this.label23);
            this.panel1.Controls.Add(this.label24);
            this.panel1.Controls.Add(this.comboBoxActionType3);
            this.panel1.Controls.Add(this.label25);
            this.panel1.Controls.Add(this.textBoxDataName3);
            this.panel1.Controls.Add(this.comboBoxMasterDataType3);
            this.panel1.Controls.Add(this.textBoxDataNo3);
            this.panel1.Controls.Add(this.label26);
            this.panel1.Controls.Add(this.buttonSelect3);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label20);
            this.panel1.Controls.Add(this.comboBoxActionType2);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.textBoxDataName2);
            this.panel1.Controls.Add(this.comboBoxMasterDataType2);
            this.panel1.Controls.Add(this.textBoxDataNo2);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.buttonSelect2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.comboBoxActionType1);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.textBoxDataName1);
            this.panel1.Controls.Add(this.comboBoxMasterDataType1);
            this.panel1.Controls.Add(this.textBoxDataNo1);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.buttonSelect1);
            this.panel1.Font = new Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new Point(26, 347);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(696, 304);
            this.panel1.TabIndex = 70;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label51.Location = new Point(17, 671);
            this.label51.Name = "label51";
            this.label51.Size = new Size(43, 14);
            this.label51.TabIndex = 141;
            this.label51.Text = "No.10";
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label52.Location = new Point(69, 671);
            this.label52.Name = "label52";
            this.label52.Size = new Size(80, 14);
            this.label52.TabIndex = 144;
            this.label52.Text = "Action Type";
            // 
            // comboBoxActionType10
            // 
            this.comboBoxActionType10.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType10.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType10.FormattingEnabled = true;
            this.comboBoxActionType10.Location = new Point(184, 667);
            this.comboBoxActionType10.Name = "comboBoxActionType10";
            this.comboBoxActionType10.Size = new Size(121, 23);
            this.comboBoxActionType10.TabIndex = 145;
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label53.Location = new Point(332, 671);
            this.label53.Name = "label53";
            this.label53.Size = new Size(115, 14);
            this.label53.TabIndex = 143;
            this.label53.Text = "Master Data Type";
            // 
            // textBoxDataName10
            // 
            this.textBoxDataName10.Enabled = false;
            this.textBoxDataName10.Location = new Point(346, 703);
            this.textBoxDataName10.Name = "textBoxDataName10";
            this.textBoxDataName10.Size = new Size(325, 21);
            this.textBoxDataName10.TabIndex = 148;
            // 
            // comboBoxMasterDataType10
            // 
            this.comboBoxMasterDataType10.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType10.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType10.FormattingEnabled = true;
            this.comboBoxMasterDataType10.Location = new Point(453, 667);
            this.comboBoxMasterDataType10.Name = "comboBoxMasterDataType10";
            this.comboBoxMasterDataType10.Size = new Size(154, 23);
            this.comboBoxMasterDataType10.TabIndex = 146;
            this.comboBoxMasterDataType10.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType10_SelectedIndexChanged);
            // 
            // textBoxDataNo10
            // 
            this.textBoxDataNo10.Enabled = false;
            this.textBoxDataNo10.Location = new Point(184, 703);
            this.textBoxDataNo10.Name = "textBoxDataNo10";
            this.textBoxDataNo10.Size = new Size(83, 21);
            this.textBoxDataNo10.TabIndex = 147;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label54.Location = new Point(56, 706);
            this.label54.Name = "label54";
            this.label54.Size = new Size(110, 14);
            this.label54.TabIndex = 142;
            this.label54.Text = "Data To Activate";
            // 
            // buttonSelect10
            // 
            this.buttonSelect10.BackColor = Color.LightGray;
            this.buttonSelect10.BackImage = null;
            this.buttonSelect10.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect10.Image = ((Image)(resources.GetObject("buttonSelect10.Image")));
            this.buttonSelect10.ImeMode = ImeMode.NoControl;
            this.buttonSelect10.Location = new Point(277, 698);
            this.buttonSelect10.Name = "buttonSelect10";
            this.buttonSelect10.Size = new Size(62, 30);
            this.buttonSelect10.TabIndex = 140;
            this.buttonSelect10.Text = "S&elect";
            this.buttonSelect10.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect10.UseVisualStyleBackColor = false;
            this.buttonSelect10.Click += new EventHandler(this.buttonSelect10_Click);
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label47.Location = new Point(17, 598);
            this.label47.Name = "label47";
            this.label47.Size = new Size(35, 14);
            this.label47.TabIndex = 132;
            this.label47.Text = "No.9";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label48.Location = new Point(69, 598);
            this.label48.Name = "label48";
            this.label48.Size = new Size(80, 14);
            this.label48.TabIndex = 135;
            this.label48.Text = "Action Type";
            // 
            // comboBoxActionType9
            // 
            this.comboBoxActionType9.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType9.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType9.FormattingEnabled = true;
            this.comboBoxActionType9.Location = new Point(184, 594);
            this.comboBoxActionType9.Name = "comboBoxActionType9";
            this.comboBoxActionType9.Size = new Size(121, 23);
            this.comboBoxActionType9.TabIndex = 136;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label49.Location = new Point(332, 598);
            this.label49.Name = "label49";
            this.label49.Size = new Size(115, 14);
            this.label49.TabIndex = 134;
            this.label49.Text = "Master Data Type";
            // 
            // textBoxDataName9
            // 
            this.textBoxDataName9.Enabled = false;
            this.textBoxDataName9.Location = new Point(346, 630);
            this.textBoxDataName9.Name = "textBoxDataName9";
            this.textBoxDataName9.Size = new Size(325, 21);
            this.textBoxDataName9.TabIndex = 139;
            // 
            // comboBoxMasterDataType9
            // 
            this.comboBoxMasterDataType9.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType9.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType9.FormattingEnabled = true;
            this.comboBoxMasterDataType9.Location = new Point(453, 594);
            this.comboBoxMasterDataType9.Name = "comboBoxMasterDataType9";
            this.comboBoxMasterDataType9.Size = new Size(154, 23);
            this.comboBoxMasterDataType9.TabIndex = 137;
            this.comboBoxMasterDataType9.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType9_SelectedIndexChanged);
            // 
            // textBoxDataNo9
            // 
            this.textBoxDataNo9.Enabled = false;
            this.textBoxDataNo9.Location = new Point(184, 630);
            this.textBoxDataNo9.Name = "textBoxDataNo9";
            this.textBoxDataNo9.Size = new Size(83, 21);
            this.textBoxDataNo9.TabIndex = 138;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label50.Location = new Point(56, 633);
            this.label50.Name = "label50";
            this.label50.Size = new Size(110, 14);
            this.label50.TabIndex = 133;
            this.label50.Text = "Data To Activate";
            // 
            // buttonSelect9
            // 
            this.buttonSelect9.BackColor = Color.LightGray;
            this.buttonSelect9.BackImage = null;
            this.buttonSelect9.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect9.Image = ((Image)(resources.GetObject("buttonSelect9.Image")));
            this.buttonSelect9.ImeMode = ImeMode.NoControl;
            this.buttonSelect9.Location = new Point(277, 625);
            this.buttonSelect9.Name = "buttonSelect9";
            this.buttonSelect9.Size = new Size(62, 30);
            this.buttonSelect9.TabIndex = 131;
            this.buttonSelect9.Text = "S&elect";
            this.buttonSelect9.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect9.UseVisualStyleBackColor = false;
            this.buttonSelect9.Click += new EventHandler(this.buttonSelect9_Click);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label43.Location = new Point(17, 525);
            this.label43.Name = "label43";
            this.label43.Size = new Size(35, 14);
            this.label43.TabIndex = 123;
            this.label43.Text = "No.8";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label44.Location = new Point(69, 525);
            this.label44.Name = "label44";
            this.label44.Size = new Size(80, 14);
            this.label44.TabIndex = 126;
            this.label44.Text = "Action Type";
            // 
            // comboBoxActionType8
            // 
            this.comboBoxActionType8.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType8.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType8.FormattingEnabled = true;
            this.comboBoxActionType8.Location = new Point(184, 521);
            this.comboBoxActionType8.Name = "comboBoxActionType8";
            this.comboBoxActionType8.Size = new Size(121, 23);
            this.comboBoxActionType8.TabIndex = 127;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label45.Location = new Point(332, 525);
            this.label45.Name = "label45";
            this.label45.Size = new Size(115, 14);
            this.label45.TabIndex = 125;
            this.label45.Text = "Master Data Type";
            // 
            // textBoxDataName8
            // 
            this.textBoxDataName8.Enabled = false;
            this.textBoxDataName8.Location = new Point(346, 557);
            this.textBoxDataName8.Name = "textBoxDataName8";
            this.textBoxDataName8.Size = new Size(325, 21);
            this.textBoxDataName8.TabIndex = 130;
            // 
            // comboBoxMasterDataType8
            // 
            this.comboBoxMasterDataType8.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType8.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType8.FormattingEnabled = true;
            this.comboBoxMasterDataType8.Location = new Point(453, 521);
            this.comboBoxMasterDataType8.Name = "comboBoxMasterDataType8";
            this.comboBoxMasterDataType8.Size = new Size(154, 23);
            this.comboBoxMasterDataType8.TabIndex = 128;
            this.comboBoxMasterDataType8.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType8_SelectedIndexChanged);
            // 
            // textBoxDataNo8
            // 
            this.textBoxDataNo8.Enabled = false;
            this.textBoxDataNo8.Location = new Point(184, 557);
            this.textBoxDataNo8.Name = "textBoxDataNo8";
            this.textBoxDataNo8.Size = new Size(83, 21);
            this.textBoxDataNo8.TabIndex = 129;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label46.Location = new Point(56, 560);
            this.label46.Name = "label46";
            this.label46.Size = new Size(110, 14);
            this.label46.TabIndex = 124;
            this.label46.Text = "Data To Activate";
            // 
            // buttonSelect8
            // 
            this.buttonSelect8.BackColor = Color.LightGray;
            this.buttonSelect8.BackImage = null;
            this.buttonSelect8.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect8.Image = ((Image)(resources.GetObject("buttonSelect8.Image")));
            this.buttonSelect8.ImeMode = ImeMode.NoControl;
            this.buttonSelect8.Location = new Point(277, 552);
            this.buttonSelect8.Name = "buttonSelect8";
            this.buttonSelect8.Size = new Size(62, 30);
            this.buttonSelect8.TabIndex = 122;
            this.buttonSelect8.Text = "S&elect";
            this.buttonSelect8.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect8.UseVisualStyleBackColor = false;
            this.buttonSelect8.Click += new EventHandler(this.buttonSelect8_Click);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label39.Location = new Point(17, 452);
            this.label39.Name = "label39";
            this.label39.Size = new Size(35, 14);
            this.label39.TabIndex = 114;
            this.label39.Text = "No.7";
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label40.Location = new Point(69, 452);
            this.label40.Name = "label40";
            this.label40.Size = new Size(80, 14);
            this.label40.TabIndex = 117;
            this.label40.Text = "Action Type";
            // 
            // comboBoxActionType7
            // 
            this.comboBoxActionType7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType7.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType7.FormattingEnabled = true;
            this.comboBoxActionType7.Location = new Point(184, 448);
            this.comboBoxActionType7.Name = "comboBoxActionType7";
            this.comboBoxActionType7.Size = new Size(121, 23);
            this.comboBoxActionType7.TabIndex = 118;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label41.Location = new Point(332, 452);
            this.label41.Name = "label41";
            this.label41.Size = new Size(115, 14);
            this.label41.TabIndex = 116;
            this.label41.Text = "Master Data Type";
            // 
            // textBoxDataName7
            // 
            this.textBoxDataName7.Enabled = false;
            this.textBoxDataName7.Location = new Point(346, 484);
            this.textBoxDataName7.Name = "textBoxDataName7";
            this.textBoxDataName7.Size = new Size(325, 21);
            this.textBoxDataName7.TabIndex = 121;
            // 
            // comboBoxMasterDataType7
            // 
            this.comboBoxMasterDataType7.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType7.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType7.FormattingEnabled = true;
            this.comboBoxMasterDataType7.Location = new Point(453, 448);
            this.comboBoxMasterDataType7.Name = "comboBoxMasterDataType7";
            this.comboBoxMasterDataType7.Size = new Size(154, 23);
            this.comboBoxMasterDataType7.TabIndex = 119;
            this.comboBoxMasterDataType7.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType7_SelectedIndexChanged);
            // 
            // textBoxDataNo7
            // 
            this.textBoxDataNo7.Enabled = false;
            this.textBoxDataNo7.Location = new Point(184, 484);
            this.textBoxDataNo7.Name = "textBoxDataNo7";
            this.textBoxDataNo7.Size = new Size(83, 21);
            this.textBoxDataNo7.TabIndex = 120;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label42.Location = new Point(56, 487);
            this.label42.Name = "label42";
            this.label42.Size = new Size(110, 14);
            this.label42.TabIndex = 115;
            this.label42.Text = "Data To Activate";
            // 
            // buttonSelect7
            // 
            this.buttonSelect7.BackColor = Color.LightGray;
            this.buttonSelect7.BackImage = null;
            this.buttonSelect7.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect7.Image = ((Image)(resources.GetObject("buttonSelect7.Image")));
            this.buttonSelect7.ImeMode = ImeMode.NoControl;
            this.buttonSelect7.Location = new Point(277, 479);
            this.buttonSelect7.Name = "buttonSelect7";
            this.buttonSelect7.Size = new Size(62, 30);
            this.buttonSelect7.TabIndex = 113;
            this.buttonSelect7.Text = "S&elect";
            this.buttonSelect7.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect7.UseVisualStyleBackColor = false;
            this.buttonSelect7.Click += new EventHandler(this.buttonSelect7_Click);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label35.Location = new Point(17, 380);
            this.label35.Name = "label35";
            this.label35.Size = new Size(35, 14);
            this.label35.TabIndex = 105;
            this.label35.Text = "No.6";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label36.Location = new Point(69, 380);
            this.label36.Name = "label36";
            this.label36.Size = new Size(80, 14);
            this.label36.TabIndex = 108;
            this.label36.Text = "Action Type";
            // 
            // comboBoxActionType6
            // 
            this.comboBoxActionType6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType6.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType6.FormattingEnabled = true;
            this.comboBoxActionType6.Location = new Point(184, 376);
            this.comboBoxActionType6.Name = "comboBoxActionType6";
            this.comboBoxActionType6.Size = new Size(121, 23);
            this.comboBoxActionType6.TabIndex = 109;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label37.Location = new Point(332, 380);
            this.label37.Name = "label37";
            this.label37.Size = new Size(115, 14);
            this.label37.TabIndex = 107;
            this.label37.Text = "Master Data Type";
            // 
            // textBoxDataName6
            // 
            this.textBoxDataName6.Enabled = false;
            this.textBoxDataName6.Location = new Point(346, 412);
            this.textBoxDataName6.Name = "textBoxDataName6";
            this.textBoxDataName6.Size = new Size(325, 21);
            this.textBoxDataName6.TabIndex = 112;
            // 
            // comboBoxMasterDataType6
            // 
            this.comboBoxMasterDataType6.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType6.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType6.FormattingEnabled = true;
            this.comboBoxMasterDataType6.Location = new Point(453, 376);
            this.comboBoxMasterDataType6.Name = "comboBoxMasterDataType6";
            this.comboBoxMasterDataType6.Size = new Size(154, 23);
            this.comboBoxMasterDataType6.TabIndex = 110;
            this.comboBoxMasterDataType6.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType6_SelectedIndexChanged);
            // 
            // textBoxDataNo6
            // 
            this.textBoxDataNo6.Enabled = false;
            this.textBoxDataNo6.Location = new Point(184, 412);
            this.textBoxDataNo6.Name = "textBoxDataNo6";
            this.textBoxDataNo6.Size = new Size(83, 21);
            this.textBoxDataNo6.TabIndex = 111;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label38.Location = new Point(56, 415);
            this.label38.Name = "label38";
            this.label38.Size = new Size(110, 14);
            this.label38.TabIndex = 106;
            this.label38.Text = "Data To Activate";
            // 
            // buttonSelect6
            // 
            this.buttonSelect6.BackColor = Color.LightGray;
            this.buttonSelect6.BackImage = null;
            this.buttonSelect6.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect6.Image = ((Image)(resources.GetObject("buttonSelect6.Image")));
            this.buttonSelect6.ImeMode = ImeMode.NoControl;
            this.buttonSelect6.Location = new Point(277, 407);
            this.buttonSelect6.Name = "buttonSelect6";
            this.buttonSelect6.Size = new Size(62, 30);
            this.buttonSelect6.TabIndex = 104;
            this.buttonSelect6.Text = "S&elect";
            this.buttonSelect6.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect6.UseVisualStyleBackColor = false;
            this.buttonSelect6.Click += new EventHandler(this.buttonSelect6_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label31.Location = new Point(17, 308);
            this.label31.Name = "label31";
            this.label31.Size = new Size(35, 14);
            this.label31.TabIndex = 96;
            this.label31.Text = "No.5";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label32.Location = new Point(69, 308);
            this.label32.Name = "label32";
            this.label32.Size = new Size(80, 14);
            this.label32.TabIndex = 99;
            this.label32.Text = "Action Type";
            // 
            // comboBoxActionType5
            // 
            this.comboBoxActionType5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType5.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType5.FormattingEnabled = true;
            this.comboBoxActionType5.Location = new Point(184, 304);
            this.comboBoxActionType5.Name = "comboBoxActionType5";
            this.comboBoxActionType5.Size = new Size(121, 23);
            this.comboBoxActionType5.TabIndex = 100;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label33.Location = new Point(332, 308);
            this.label33.Name = "label33";
            this.label33.Size = new Size(115, 14);
            this.label33.TabIndex = 98;
            this.label33.Text = "Master Data Type";
            // 
            // textBoxDataName5
            // 
            this.textBoxDataName5.Enabled = false;
            this.textBoxDataName5.Location = new Point(346, 340);
            this.textBoxDataName5.Name = "textBoxDataName5";
            this.textBoxDataName5.Size = new Size(325, 21);
            this.textBoxDataName5.TabIndex = 103;
            // 
            // comboBoxMasterDataType5
            // 
            this.comboBoxMasterDataType5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType5.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType5.FormattingEnabled = true;
            this.comboBoxMasterDataType5.Location = new Point(453, 304);
            this.comboBoxMasterDataType5.Name = "comboBoxMasterDataType5";
            this.comboBoxMasterDataType5.Size = new Size(154, 23);
            this.comboBoxMasterDataType5.TabIndex = 101;
            this.comboBoxMasterDataType5.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType5_SelectedIndexChanged);
            // 
            // textBoxDataNo5
            // 
            this.textBoxDataNo5.Enabled = false;
            this.textBoxDataNo5.Location = new Point(184, 340);
            this.textBoxDataNo5.Name = "textBoxDataNo5";
            this.textBoxDataNo5.Size = new Size(83, 21);
            this.textBoxDataNo5.TabIndex = 102;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label34.Location = new Point(56, 343);
            this.label34.Name = "label34";
            this.label34.Size = new Size(110, 14);
            this.label34.TabIndex = 97;
            this.label34.Text = "Data To Activate";
            // 
            // buttonSelect5
            // 
            this.buttonSelect5.BackColor = Color.LightGray;
            this.buttonSelect5.BackImage = null;
            this.buttonSelect5.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect5.Image = ((Image)(resources.GetObject("buttonSelect5.Image")));
            this.buttonSelect5.ImeMode = ImeMode.NoControl;
            this.buttonSelect5.Location = new Point(277, 335);
            this.buttonSelect5.Name = "buttonSelect5";
            this.buttonSelect5.Size = new Size(62, 30);
            this.buttonSelect5.TabIndex = 95;
            this.buttonSelect5.Text = "S&elect";
            this.buttonSelect5.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect5.UseVisualStyleBackColor = false;
            this.buttonSelect5.Click += new EventHandler(this.buttonSelect5_Click);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label27.Location = new Point(17, 237);
            this.label27.Name = "label27";
            this.label27.Size = new Size(35, 14);
            this.label27.TabIndex = 87;
            this.label27.Text = "No.4";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label28.Location = new Point(69, 237);
            this.label28.Name = "label28";
            this.label28.Size = new Size(80, 14);
            this.label28.TabIndex = 90;
            this.label28.Text = "Action Type";
            // 
            // comboBoxActionType4
            // 
            this.comboBoxActionType4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType4.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType4.FormattingEnabled = true;
            this.comboBoxActionType4.Location = new Point(184, 233);
            this.comboBoxActionType4.Name = "comboBoxActionType4";
            this.comboBoxActionType4.Size = new Size(121, 23);
            this.comboBoxActionType4.TabIndex = 91;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label29.Location = new Point(332, 237);
            this.label29.Name = "label29";
            this.label29.Size = new Size(115, 14);
            this.label29.TabIndex = 89;
            this.label29.Text = "Master Data Type";
            // 
            // textBoxDataName4
            // 
            this.textBoxDataName4.Enabled = false;
            this.textBoxDataName4.Location = new Point(346, 269);
            this.textBoxDataName4.Name = "textBoxDataName4";
            this.textBoxDataName4.Size = new Size(325, 21);
            this.textBoxDataName4.TabIndex = 94;
            // 
            // comboBoxMasterDataType4
            // 
            this.comboBoxMasterDataType4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType4.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType4.FormattingEnabled = true;
            this.comboBoxMasterDataType4.Location = new Point(453, 233);
            this.comboBoxMasterDataType4.Name = "comboBoxMasterDataType4";
            this.comboBoxMasterDataType4.Size = new Size(154, 23);
            this.comboBoxMasterDataType4.TabIndex = 92;
            this.comboBoxMasterDataType4.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType4_SelectedIndexChanged);
            // 
            // textBoxDataNo4
            // 
            this.textBoxDataNo4.Enabled = false;
            this.textBoxDataNo4.Location = new Point(184, 269);
            this.textBoxDataNo4.Name = "textBoxDataNo4";
            this.textBoxDataNo4.Size = new Size(83, 21);
            this.textBoxDataNo4.TabIndex = 93;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label30.Location = new Point(56, 272);
            this.label30.Name = "label30";
            this.label30.Size = new Size(110, 14);
            this.label30.TabIndex = 88;
            this.label30.Text = "Data To Activate";
            // 
            // buttonSelect4
            // 
            this.buttonSelect4.BackColor = Color.LightGray;
            this.buttonSelect4.BackImage = null;
            this.buttonSelect4.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect4.Image = ((Image)(resources.GetObject("buttonSelect4.Image")));
            this.buttonSelect4.ImeMode = ImeMode.NoControl;
            this.buttonSelect4.Location = new Point(277, 264);
            this.buttonSelect4.Name = "buttonSelect4";
            this.buttonSelect4.Size = new Size(62, 30);
            this.buttonSelect4.TabIndex = 86;
            this.buttonSelect4.Text = "S&elect";
            this.buttonSelect4.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect4.UseVisualStyleBackColor = false;
            this.buttonSelect4.Click += new EventHandler(this.buttonSelect4_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label23.Location = new Point(17, 167);
            this.label23.Name = "label23";
            this.label23.Size = new Size(35, 14);
            this.label23.TabIndex = 78;
            this.label23.Text = "No.3";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label24.Location = new Point(69, 167);
            this.label24.Name = "label24";
            this.label24.Size = new Size(80, 14);
            this.label24.TabIndex = 81;
            this.label24.Text = "Action Type";
            // 
            // comboBoxActionType3
            // 
            this.comboBoxActionType3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType3.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType3.FormattingEnabled = true;
            this.comboBoxActionType3.Location = new Point(184, 163);
            this.comboBoxActionType3.Name = "comboBoxActionType3";
            this.comboBoxActionType3.Size = new Size(121, 23);
            this.comboBoxActionType3.TabIndex = 82;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label25.Location = new Point(332, 167);
            this.label25.Name = "label25";
            this.label25.Size = new Size(115, 14);
            this.label25.TabIndex = 80;
            this.label25.Text = "Master Data Type";
            // 
            // textBoxDataName3
            // 
            this.textBoxDataName3.Enabled = false;
            this.textBoxDataName3.Location = new Point(346, 199);
            this.textBoxDataName3.Name = "textBoxDataName3";
            this.textBoxDataName3.Size = new Size(325, 21);
            this.textBoxDataName3.TabIndex = 85;
            // 
            // comboBoxMasterDataType3
            // 
            this.comboBoxMasterDataType3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType3.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType3.FormattingEnabled = true;
            this.comboBoxMasterDataType3.Location = new Point(453, 163);
            this.comboBoxMasterDataType3.Name = "comboBoxMasterDataType3";
            this.comboBoxMasterDataType3.Size = new Size(154, 23);
            this.comboBoxMasterDataType3.TabIndex = 83;
            this.comboBoxMasterDataType3.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType3_SelectedIndexChanged);
            // 
            // textBoxDataNo3
            // 
            this.textBoxDataNo3.Enabled = false;
            this.textBoxDataNo3.Location = new Point(184, 199);
            this.textBoxDataNo3.Name = "textBoxDataNo3";
            this.textBoxDataNo3.Size = new Size(83, 21);
            this.textBoxDataNo3.TabIndex = 84;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label26.Location = new Point(56, 202);
            this.label26.Name = "label26";
            this.label26.Size = new Size(110, 14);
            this.label26.TabIndex = 79;
            this.label26.Text = "Data To Activate";
            // 
            // buttonSelect3
            // 
            this.buttonSelect3.BackColor = Color.LightGray;
            this.buttonSelect3.BackImage = null;
            this.buttonSelect3.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect3.Image = ((Image)(resources.GetObject("buttonSelect3.Image")));
            this.buttonSelect3.ImeMode = ImeMode.NoControl;
            this.buttonSelect3.Location = new Point(277, 194);
            this.buttonSelect3.Name = "buttonSelect3";
            this.buttonSelect3.Size = new Size(62, 30);
            this.buttonSelect3.TabIndex = 77;
            this.buttonSelect3.Text = "S&elect";
            this.buttonSelect3.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect3.UseVisualStyleBackColor = false;
            this.buttonSelect3.Click += new EventHandler(this.buttonSelect3_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label19.Location = new Point(17, 91);
            this.label19.Name = "label19";
            this.label19.Size = new Size(35, 14);
            this.label19.TabIndex = 69;
            this.label19.Text = "No.2";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label20.Location = new Point(69, 91);
            this.label20.Name = "label20";
            this.label20.Size = new Size(80, 14);
            this.label20.TabIndex = 72;
            this.label20.Text = "Action Type";
            // 
            // comboBoxActionType2
            // 
            this.comboBoxActionType2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxActionType2.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxActionType2.FormattingEnabled = true;
            this.comboBoxActionType2.Location = new Point(184, 87);
            this.comboBoxActionType2.Name = "comboBoxActionType2";
            this.comboBoxActionType2.Size = new Size(121, 23);
            this.comboBoxActionType2.TabIndex = 73;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label21.Location = new Point(332, 91);
            this.label21.Name = "label21";
            this.label21.Size = new Size(115, 14);
            this.label21.TabIndex = 71;
            this.label21.Text = "Master Data Type";
            // 
            // textBoxDataName2
            // 
            this.textBoxDataName2.Enabled = false;
            this.textBoxDataName2.Location = new Point(346, 123);
            this.textBoxDataName2.Name = "textBoxDataName2";
            this.textBoxDataName2.Size = new Size(325, 21);
            this.textBoxDataName2.TabIndex = 76;
            // 
            // comboBoxMasterDataType2
            // 
            this.comboBoxMasterDataType2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxMasterDataType2.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxMasterDataType2.FormattingEnabled = true;
            this.comboBoxMasterDataType2.Location = new Point(453, 87);
            this.comboBoxMasterDataType2.Name = "comboBoxMasterDataType2";
            this.comboBoxMasterDataType2.Size = new Size(154, 23);
            this.comboBoxMasterDataType2.TabIndex = 74;
            this.comboBoxMasterDataType2.SelectedIndexChanged += new EventHandler(this.comboBoxMasterDataType2_SelectedIndexChanged);
            // 
            // textBoxDataNo2
            // 
            this.textBoxDataNo2.Enabled = false;
            this.textBoxDataNo2.Location = new Point(184, 123);
            this.textBoxDataNo2.Name = "textBoxDataNo2";
            this.textBoxDataNo2.Size = new Size(83, 21);
            this.textBoxDataNo2.TabIndex = 75;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label22.Location = new Point(56, 126);
            this.label22.Name = "label22";
            this.label22.Size = new Size(110, 14);
            this.label22.TabIndex = 70;
            this.label22.Text = "Data To Activate";
            // 
            // buttonSelect2
            // 
            this.buttonSelect2.BackColor = Color.LightGray;
            this.buttonSelect2.BackImage = null;
            this.buttonSelect2.ButtonType = ButtonEx.ButtonTypes.Select;
            this.buttonSelect2.Image = ((Image)(resources.GetObject("buttonSelect2.Image")));
            this.buttonSelect2.ImeMode = ImeMode.NoControl;
            this.buttonSelect2.Location = new Point(277, 118);
            this.buttonSelect2.Name = "buttonSelect2";
            this.buttonSelect2.Size = new Size(62, 30);
            this.buttonSelect2.TabIndex = 68;
            this.buttonSelect2.Text = "S&elect";
            this.buttonSelect2.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSelect2.UseVisualStyleBackColor = false;
            this.buttonSelect2.Click += new EventHandler(this.buttonSelect2_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label2.Location = new Point(17, 14);
            this.label2.Name = "label2";
            this.label2.Size = new Size(35, 14);
            this.label2.TabIndex = 60;
            this.label2.Text = "No.1";
            // 
            // EditPlanner
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(749, 667);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.radioWeekly);
            this.Controls.Add(this.radioDaily);
            this.Controls.Add(this.checkBoxRepeatFlag);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.checkBoxSaturday);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.checkBoxFriday);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.checkBoxThursday);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.checkBoxWednesday);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.checkBoxTuesday);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.checkBoxMonday);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.checkBoxSunday);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dateTimeEndTime);
            this.Controls.Add(this.dateTimeEndDate);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dateTimeStartTime);
            this.Controls.Add(this.dateTimeStartDate);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxDesc);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCharacterMap);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonClose);
            this.Font = new Font("Tahoma", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditPlanner";
            this.ShowInTaskbar = false;
            this.Text = "Edit Planner";
            this.Load += new EventHandler(this.EditPlanner_Load);
            this.FormClosed += new FormClosedEventHandler(this.EditPlanner_FormClosed);
            this.FormClosing += new FormClosingEventHandler(this.EditPlanner_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
