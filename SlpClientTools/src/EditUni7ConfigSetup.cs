/*
 * Edits the configuration entry for one scale model inside a setup list that SlpClient hands out
 * under a lock, in Uni3 or Uni7 mode depending on m_bIsUserForUni3. Load fetches the list, adds
 * and stores a default entry when GetSetupForScale finds none, unlocks, and fills the eight size
 * boxes from that entry. Each editor button fetches the list again with GetSetupObject(type,
 * true), hands the entry for m_ScaleModel to a child dialog that changes it in place, stores the
 * list with PutSetupObject (on a reported change, or always for machine fields), and releases it
 * with LockSetupObject(type, false). Save copies the boxes into the entry and stores the list,
 * Save to File serializes the entry to a .sit file through SlpArchive, and Load from File reads
 * one back into the entry and stores the list. Dump Config writes a text report built from
 * fixed-width columns by the Export methods and CharPadRight.
 */
using System;
using System.Text;
using System.Web;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Resources;

using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Dialog for one scale model's configuration. m_bIsUserForUni3 picks which setup object every
    /// handler reads and writes: d_SETUP_SCALE_UNI3 or d_SETUP_SCALE_UNI7. Both hold an
    /// SlpSetupUni7ScaleConfigList.
    /// </summary>
    public class EditUni7ConfigSetup : Teltavik.Slp.UI.WinControls.FormEx
    {
        #region " --  Data Members -- "

        /// <summary>
        /// Set by the caller before the form is shown; Load and every button handler use it.
        /// </summary>
        public SlpClient        m_SlpClient;
        /// <summary>
        /// Set by the caller before the form loads; Load reads it to choose the setup type, title
        /// and model label.
        /// </summary>
        public bool             m_bIsUserForUni3;
        /// <summary>
        /// Key used with GetSetupForScale to pick this dialog's entry from the config list.
        /// </summary>
        public SlpScaleModel    m_ScaleModel = SlpScaleModel.d_SLP_SCALE_CL7200;

        /// <summary>
        /// Last file path chosen in the save or load dialogs.
        /// </summary>
        private string m_sSetupFile = "";

        /// <summary>
        /// List fetched once in Load; DumpFile reports from the entry taken from it then, not from
        /// a new fetch.
        /// </summary>
        private Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList m_SlpSetupScaleConfigList;
        /// <summary>
        /// Entry for m_ScaleModel, taken from m_SlpSetupScaleConfigList or created in Load; the
        /// boxes are filled from it there and DumpFile reads it. The button handlers do not use
        /// this field; they work on the entry from their own GetSetupObject call.
        /// </summary>
        private Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig m_SlpSetupScaleConfig;
        /// <summary>
        /// Holds the eleven editor buttons: comms data, general fields, the three key lock groups,
        /// PLU overwrite, the two data distribution groups and the three preset reports.
        /// </summary>
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox2;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCommsDataSetup;
        /// <summary>
        /// Holds the three file actions: save the entry to a .sit file, load one back, and dump a
        /// text report.
        /// </summary>
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox4;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave2File;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDumpConfig;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonLoadFromFile;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
        /// <summary>
        /// Runs buttonSave_Click, which covers only the eight size boxes and the fixed machine
        /// size; the editors in groupBox2 store their own changes.
        /// </summary>
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;


        #endregion

        #region " -- Constructor -- "
        /// <summary>
        /// Only builds and labels the controls; m_SlpClient, m_bIsUserForUni3 and m_ScaleModel are
        /// not read until Load, so the caller can assign them after construction.
        /// </summary>
        public EditUni7ConfigSetup()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Localizes every control first; the General Fields button text is set after this so
            // that the localization pass does not overwrite it.
            Teltavik.Slp.Resource.ResourceManage.ChangeControlText(this.Controls);
            btnSetupSetting.Text = Teltavik.Slp.Resource.ResourceManage.GetString("TitleGeneralFields");   
        }

        #endregion

        #region " -- Member Methods -- "

        /// <summary>
        /// Opens the comms data editor on the live config entry. The dialog edits the object inside
        /// oSetup in place, so PutSetupObject writes its changes back as part of the whole list.
        /// </summary>
        private void DoCommsDataSetup(SlpSetupType nSetupType)
        {
            // Created before the try, so it exists even if the fetch fails; on that path it is
            // simply never shown.
            MainCommsData Dlg = new MainCommsData();
            try
            {
                Dlg.m_SlpClient = m_SlpClient;
                // Set to true whichever setup type nSetupType names.
                Dlg.m_bIsUni7 = true;
                SlpErrCode dwErr;
                object oSetup;
                // Fetched with true here and released by LockSetupObject(..., false) below; each
                // handler in this form follows that pairing.
                dwErr = m_SlpClient.GetSetupObject(nSetupType,
                    true, out oSetup);
                // A failed fetch shows the error and returns before the dialog opens; this path
                // makes no PutSetupObject or LockSetupObject call.
                if (dwErr != SlpErrCode.SLPERR_OK)
                {
                    ClientUtils.ShowErrorMessage(dwErr);
                    return;
                }

                // Hands over the entry inside oSetup that is keyed by m_ScaleModel; Load has
                // already created it if it was missing.
                Dlg.m_ScaleUni7ConfigSetup = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
                // Shown modally without an owner form, unlike the general fields dialog below.
                Dlg.ShowDialog();
                // Wait cursor covers only the write-back and unlock, after the modal dialog has
                // closed.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The list is written back only when the dialog reports a change; the unlock that
                // follows runs either way.
                if (Dlg.m_bIsModified == true)
                {
                    m_SlpClient.PutSetupObject(nSetupType, oSetup);
                }
                m_SlpClient.LockSetupObject(nSetupType, false);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception e)
            {
                // Any exception is logged and shown; the dialog stays open.
                SlpClient.m_EventLog.LogException(e);
                // SLPERR_EXCEPTION is shown together with the exception text.
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_EXCEPTION, e.Message);
            }
        }
        /// <summary>
        /// Routes to the Uni3 or Uni7 setup object according to the mode the caller set before
        /// showing the form.
        /// </summary>
        private void buttonCommsDataSetup_Click(object sender, System.EventArgs e)
        {
            if (m_bIsUserForUni3 == true)
                DoCommsDataSetup(SlpSetupType.d_SETUP_SCALE_UNI3);
            else
                DoCommsDataSetup(SlpSetupType.d_SETUP_SCALE_UNI7);
        }

        /// <summary>
        /// Edits the general fields. The dialog gets the same field array and column list that live
        /// in oSetup, so its edits land in the object that PutSetupObject stores.
        /// </summary>
        private void DoSetupFieldSetup(SlpSetupType nSetupType)
        {
            // The try covers the fetch, the dialog and the write-back, so an exception at any of
            // these steps is logged and shown.
            try
            {
                SlpErrCode dwErr;
                object oSetup;
                dwErr = m_SlpClient.GetSetupObject(nSetupType,
                    true, out oSetup);
                if (dwErr != SlpErrCode.SLPERR_OK)
                {
                    ClientUtils.ShowErrorMessage(dwErr);
                    return;
                }

                // Created only after the fetch has succeeded.
                Teltavik.Slp.SlpClientTools.EditUni7GeneralFieldStatus Dlg = new EditUni7GeneralFieldStatus();
                // Tells the dialog it is editing the general field group.
                Dlg.m_ConfigFieldType = ConfigUni7FieldType.d_UNI7_FIELD_GENERAL;
                // The window title is a fixed English string, not a ResourceManage lookup.
                Dlg.m_sFormText = "Field Settings - General";
                Dlg.m_SlpClient = m_SlpClient;
                // GetSetupForScale is called twice on the same list; both calls must return the
                // same entry, which Load makes sure exists.
                Dlg.m_aFields = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel).m_aGeneralFields.m_aFields;
                Dlg.m_aFieldColumns = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel).m_aFieldColumns;
                // The dialog gets the same setup type that was locked above.
                Dlg.m_nSetupType = nSetupType;
                // Owned by this form, so it stays in front of it while open.
                Dlg.ShowDialog(this);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (Dlg.m_bIsModified == true)
                {
                    m_SlpClient.PutSetupObject(nSetupType, oSetup);
                }
                m_SlpClient.LockSetupObject(nSetupType, false);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_EXCEPTION, e.Message);
            }
        }
        /// <summary>
        /// Same mode switch as buttonCommsDataSetup_Click.
        /// </summary>
        private void btnSetupSetting_Click(object sender, System.EventArgs e)
        {
            if (m_bIsUserForUni3 == true)
                DoSetupFieldSetup(SlpSetupType.d_SETUP_SCALE_UNI3);
            else
                DoSetupFieldSetup(SlpSetupType.d_SETUP_SCALE_UNI7);
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Standard designer dispose; components is null unless the designer added components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region " -- Data -- "

        private Teltavik.Slp.UI.WinControls.ButtonEx btnKeyLockDisplay;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnKeyLockFunc;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnKeyLockStorke;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnPlu;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnDataDisData;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnDataDisMachine;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnPresetReportCum;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnPresetReportDaily;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnPresetReportWeekly;
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox5;
        private Teltavik.Slp.UI.WinControls.ButtonEx btnSetupSetting;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label10;
        /// <summary>
        /// This box and the seven below are the editable size values; Load, Save, Save to File and
        /// Load from File each map them one to one onto the matching m_n...Size fields of the
        /// entry.
        /// </summary>
        private NumTextBoxCtrl numTextKeyLockDisSize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private NumTextBoxCtrl numTextKeyLockFunSize;
        private NumTextBoxCtrl numTextKeyLockStrSize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
        private NumTextBoxCtrl numTextPluOverSize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
        private NumTextBoxCtrl numTextDataDistDataSize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
        private NumTextBoxCtrl numTextPresetRepCumuSize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label7;
        private NumTextBoxCtrl numTextPresetRepDailySize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label8;
        private NumTextBoxCtrl numTextPresetRepWeeklySize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
        /// <summary>
        /// Filled in Load with a fixed resource text chosen by the Uni3 flag, not with the name of
        /// m_ScaleModel.
        /// </summary>
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelScaleModel;

        /// <summary>
        /// InitializeComponent never assigns it, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Designer layout: groupBox5 holds the eight size boxes with their labels, groupBox2 the
        /// eleven editor buttons and groupBox4 the three file buttons, with Save, Close and the
        /// model labels on the form itself. Each button's Click handler and the form's Load handler
        /// are wired here. Images and the icon come from the form's resource file through
        /// ComponentResourceManager. The size boxes have no event handlers; only Save and Save to
        /// File read their values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUni7ConfigSetup));
            this.groupBox2 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.btnKeyLockStorke = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnPresetReportWeekly = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnPresetReportDaily = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnPresetReportCum = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnDataDisMachine = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnDataDisData = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnPlu = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCommsDataSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnSetupSetting = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnKeyLockDisplay = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btnKeyLockFunc = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBox4 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonSave2File = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDumpConfig = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonLoadFromFile = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBox5 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.numTextPresetRepWeeklySize = new NumTextBoxCtrl();
            this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextPresetRepDailySize = new NumTextBoxCtrl();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextPresetRepCumuSize = new NumTextBoxCtrl();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextDataDistDataSize = new NumTextBoxCtrl();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextPluOverSize = new NumTextBoxCtrl();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextKeyLockStrSize = new NumTextBoxCtrl();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextKeyLockFunSize = new NumTextBoxCtrl();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextKeyLockDisSize = new NumTextBoxCtrl();
            this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelScaleModel = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Controls.Add(this.btnKeyLockStorke);
            this.groupBox2.Controls.Add(this.btnPresetReportWeekly);
            this.groupBox2.Controls.Add(this.btnPresetReportDaily);
            this.groupBox2.Controls.Add(this.btnPresetReportCum);
            this.groupBox2.Controls.Add(this.btnDataDisMachine);
            this.groupBox2.Controls.Add(this.btnDataDisData);
            this.groupBox2.Controls.Add(this.btnPlu);
            this.groupBox2.Controls.Add(this.buttonCommsDataSetup);
            this.groupBox2.Controls.Add(this.btnSetupSetting);
            this.groupBox2.Controls.Add(this.btnKeyLockDisplay);
            this.groupBox2.Controls.Add(this.btnKeyLockFunc);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox2.Location = new System.Drawing.Point(376, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(267, 279);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Scale Configuration Data";
            // 
            // btnKeyLockStorke
            // 
            this.btnKeyLockStorke.BackImage = null;
            this.btnKeyLockStorke.ButtonType = ButtonEx.ButtonTypes.BtnConfgKeyLockStoke;
            this.btnKeyLockStorke.Image = ((System.Drawing.Image)(resources.GetObject("btnKeyLockStorke.Image")));
            this.btnKeyLockStorke.Location = new System.Drawing.Point(40, 186);
            this.btnKeyLockStorke.Name = "btnKeyLockStorke";
            this.btnKeyLockStorke.Size = new System.Drawing.Size(62, 30);
            this.btnKeyLockStorke.TabIndex = 3;
            this.btnKeyLockStorke.Text = "Key Lock:Stroke Key";
            this.btnKeyLockStorke.UseVisualStyleBackColor = false;
            this.btnKeyLockStorke.Click += new System.EventHandler(this.btnKeyLockStorke_Click);
            // 
            // btnPresetReportWeekly
            // 
            this.btnPresetReportWeekly.BackImage = null;
            this.btnPresetReportWeekly.ButtonType = ButtonEx.ButtonTypes.BtnConfgPresetReportWeekly;
            this.btnPresetReportWeekly.Image = ((System.Drawing.Image)(resources.GetObject("btnPresetReportWeekly.Image")));
            this.btnPresetReportWeekly.Location = new System.Drawing.Point(167, 186);
            this.btnPresetReportWeekly.Name = "btnPresetReportWeekly";
            this.btnPresetReportWeekly.Size = new System.Drawing.Size(62, 30);
            this.btnPresetReportWeekly.TabIndex = 12;
            this.btnPresetReportWeekly.Text = "Preset Report:Weekly";
            this.btnPresetReportWeekly.UseVisualStyleBackColor = false;
            this.btnPresetReportWeekly.Click += new System.EventHandler(this.btnPresetReportWeekly_Click);
            // 
            // btnPresetReportDaily
            // 
            this.btnPresetReportDaily.BackImage = null;
            this.btnPresetReportDaily.ButtonType = ButtonEx.ButtonTypes.BtnConfgPresetReportDaily;
            this.btnPresetReportDaily.Image = ((System.Drawing.Image)(resources.GetObject("btnPresetReportDaily.Image")));
            this.btnPresetReportDaily.Location = new System.Drawing.Point(167, 150);
            this.btnPresetReportDaily.Name = "btnPresetReportDaily";
            this.btnPresetReportDaily.Size = new System.Drawing.Size(62, 30);
            this.btnPresetReportDaily.TabIndex = 11;
            this.btnPresetReportDaily.Text = "Preset Report:Daily";
            this.btnPresetReportDaily.UseVisualStyleBackColor = false;
            this.btnPresetReportDaily.Click += new System.EventHandler(this.btnPresetReportDaily_Click);
            // 
            // btnPresetReportCum
            // 
            this.btnPresetReportCum.BackImage = null;
            this.btnPresetReportCum.ButtonType = ButtonEx.ButtonTypes.BtnConfgPresetReportCum;
            this.btnPresetReportCum.Image = ((System.Drawing.Image)(resources.GetObject("btnPresetReportCum.Image")));
            this.btnPresetReportCum.Location = new System.Drawing.Point(167, 114);
            this.btnPresetReportCum.Name = "btnPresetReportCum";
            this.btnPresetReportCum.Size = new System.Drawing.Size(62, 30);
            this.btnPresetReportCum.TabIndex = 10;
            this.btnPresetReportCum.Text = "Preset Report:Cumulative";
            this.btnPresetReportCum.UseVisualStyleBackColor = false;
            this.btnPresetReportCum.Click += new System.EventHandler(this.btnPresetReportCum_Click);
            // 
            // btnDataDisMachine
            // 
            this.btnDataDisMachine.BackImage = null;
            this.btnDataDisMachine.ButtonType = ButtonEx.ButtonTypes.BtnConfgDataDisMachinelaneFields;
            this.btnDataDisMachine.Image = ((System.Drawing.Image)(resources.GetObject("btnDataDisMachine.Image")));
            this.btnDataDisMachine.Location = new System.Drawing.Point(167, 78);
            this.btnDataDisMachine.Name = "btnDataDisMachine";
            this.btnDataDisMachine.Size = new System.Drawing.Size(62, 30);
            this.btnDataDisMachine.TabIndex = 9;
            this.btnDataDisMachine.Text = "Data Distribution:Machine";
            this.btnDataDisMachine.UseVisualStyleBackColor = false;
            this.btnDataDisMachine.Click += new System.EventHandler(this.btnDataDisMachine_Click);
            // 
            // btnDataDisData
            // 
            this.btnDataDisData.BackImage = null;
            this.btnDataDisData.ButtonType = ButtonEx.ButtonTypes.BtnConfgDataDisDataFields;
            this.btnDataDisData.Image = ((System.Drawing.Image)(resources.GetObject("btnDataDisData.Image")));
            this.btnDataDisData.Location = new System.Drawing.Point(167, 42);
            this.btnDataDisData.Name = "btnDataDisData";
            this.btnDataDisData.Size = new System.Drawing.Size(62, 30);
            this.btnDataDisData.TabIndex = 8;
            this.btnDataDisData.Text = "Data Distribution:Data";
            this.btnDataDisData.UseVisualStyleBackColor = false;
            this.btnDataDisData.Click += new System.EventHandler(this.btnDataDisData_Click);
            // 
            // btnPlu
            // 
            this.btnPlu.BackImage = null;
            this.btnPlu.ButtonType = ButtonEx.ButtonTypes.BtnConfgPluFields;
            this.btnPlu.Image = ((System.Drawing.Image)(resources.GetObject("btnPlu.Image")));
            this.btnPlu.Location = new System.Drawing.Point(40, 222);
            this.btnPlu.Name = "btnPlu";
            this.btnPlu.Size = new System.Drawing.Size(62, 30);
            this.btnPlu.TabIndex = 7;
            this.btnPlu.Text = "PLU Overwrite";
            this.btnPlu.UseVisualStyleBackColor = false;
            this.btnPlu.Click += new System.EventHandler(this.btnPlu_Click);
            // 
            // buttonCommsDataSetup
            // 
            this.buttonCommsDataSetup.BackImage = null;
            this.buttonCommsDataSetup.ButtonType = ButtonEx.ButtonTypes.BtnConfgCommsData;
            this.buttonCommsDataSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonCommsDataSetup.Image")));
            this.buttonCommsDataSetup.Location = new System.Drawing.Point(40, 42);
            this.buttonCommsDataSetup.Name = "buttonCommsDataSetup";
            this.buttonCommsDataSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonCommsDataSetup.TabIndex = 4;
            this.buttonCommsDataSetup.Text = "Comms Data Setup ";
            this.buttonCommsDataSetup.UseVisualStyleBackColor = false;
            this.buttonCommsDataSetup.Click += new System.EventHandler(this.buttonCommsDataSetup_Click);
            // 
            // btnSetupSetting
            // 
            this.btnSetupSetting.BackImage = null;
            this.btnSetupSetting.ButtonType = ButtonEx.ButtonTypes.BtnConfgGeneralFields;
            this.btnSetupSetting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetupSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnSetupSetting.Image")));
            this.btnSetupSetting.Location = new System.Drawing.Point(40, 78);
            this.btnSetupSetting.Name = "btnSetupSetting";
            this.btnSetupSetting.Size = new System.Drawing.Size(62, 30);
            this.btnSetupSetting.TabIndex = 6;
            this.btnSetupSetting.Text = "General Fields";
            this.btnSetupSetting.UseVisualStyleBackColor = false;
            this.btnSetupSetting.Click += new System.EventHandler(this.btnSetupSetting_Click);
            // 
            // btnKeyLockDisplay
            // 
            this.btnKeyLockDisplay.BackImage = null;
            this.btnKeyLockDisplay.ButtonType = ButtonEx.ButtonTypes.BtnConfgKeyLockDisplay;
            this.btnKeyLockDisplay.Image = ((System.Drawing.Image)(resources.GetObject("btnKeyLockDisplay.Image")));
            this.btnKeyLockDisplay.Location = new System.Drawing.Point(40, 114);
            this.btnKeyLockDisplay.Name = "btnKeyLockDisplay";
            this.btnKeyLockDisplay.Size = new System.Drawing.Size(62, 30);
            this.btnKeyLockDisplay.TabIndex = 1;
            this.btnKeyLockDisplay.Text = "Key Lock:Display Key";
            this.btnKeyLockDisplay.UseVisualStyleBackColor = false;
            this.btnKeyLockDisplay.Click += new System.EventHandler(this.btnKeyLockDisplay_Click);
            // 
            // btnKeyLockFunc
            // 
            this.btnKeyLockFunc.BackImage = null;
            this.btnKeyLockFunc.ButtonType = ButtonEx.ButtonTypes.BtnConfgKeyLockFunction;
            this.btnKeyLockFunc.Image = ((System.Drawing.Image)(resources.GetObject("btnKeyLockFunc.Image")));
            this.btnKeyLockFunc.Location = new System.Drawing.Point(40, 150);
            this.btnKeyLockFunc.Name = "btnKeyLockFunc";
            this.btnKeyLockFunc.Size = new System.Drawing.Size(62, 30);
            this.btnKeyLockFunc.TabIndex = 2;
            this.btnKeyLockFunc.Text = "Key Lock:Function Key";
            this.btnKeyLockFunc.UseVisualStyleBackColor = false;
            this.btnKeyLockFunc.Click += new System.EventHandler(this.btnKeyLockFunc_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox4.Controls.Add(this.buttonSave2File);
            this.groupBox4.Controls.Add(this.buttonDumpConfig);
            this.groupBox4.Controls.Add(this.buttonLoadFromFile);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox4.Location = new System.Drawing.Point(376, 321);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(267, 92);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "File Maintenance";
            // 
            // buttonSave2File
            // 
            this.buttonSave2File.BackImage = null;
            this.buttonSave2File.ButtonType = ButtonEx.ButtonTypes.BtnConfigSaveToFile;
            this.buttonSave2File.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave2File.Image")));
            this.buttonSave2File.Location = new System.Drawing.Point(40, 37);
            this.buttonSave2File.Name = "buttonSave2File";
            this.buttonSave2File.Size = new System.Drawing.Size(62, 30);
            this.buttonSave2File.TabIndex = 4;
            this.buttonSave2File.Text = "&Save Config to File...";
            this.buttonSave2File.UseVisualStyleBackColor = false;
            this.buttonSave2File.Click += new System.EventHandler(this.buttonSave2File_Click);
            // 
            // buttonDumpConfig
            // 
            this.buttonDumpConfig.BackImage = null;
            this.buttonDumpConfig.ButtonType = ButtonEx.ButtonTypes.BtnConfigDumpToTxt;
            this.buttonDumpConfig.Image = ((System.Drawing.Image)(resources.GetObject("buttonDumpConfig.Image")));
            this.buttonDumpConfig.Location = new System.Drawing.Point(176, 37);
            this.buttonDumpConfig.Name = "buttonDumpConfig";
            this.buttonDumpConfig.Size = new System.Drawing.Size(62, 30);
            this.buttonDumpConfig.TabIndex = 3;
            this.buttonDumpConfig.Text = "&Dump Config to Text...";
            this.buttonDumpConfig.UseVisualStyleBackColor = false;
            this.buttonDumpConfig.Click += new System.EventHandler(this.buttonDumpConfig_Click);
            // 
            // buttonLoadFromFile
            // 
            this.buttonLoadFromFile.BackImage = null;
            this.buttonLoadFromFile.ButtonType = ButtonEx.ButtonTypes.BtnConfgLoadFromFile;
            this.buttonLoadFromFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadFromFile.Image")));
            this.buttonLoadFromFile.Location = new System.Drawing.Point(108, 37);
            this.buttonLoadFromFile.Name = "buttonLoadFromFile";
            this.buttonLoadFromFile.Size = new System.Drawing.Size(62, 30);
            this.buttonLoadFromFile.TabIndex = 5;
            this.buttonLoadFromFile.Text = "&Load From Config File...";
            this.buttonLoadFromFile.UseVisualStyleBackColor = false;
            this.buttonLoadFromFile.Click += new System.EventHandler(this.buttonLoadFromFile_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = ButtonEx.ButtonTypes.BtnClose;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.Location = new System.Drawing.Point(581, 424);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = ButtonEx.ButtonTypes.BtnSave;
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.Location = new System.Drawing.Point(513, 424);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 9;
            this.buttonSave.Text = "&Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox5.Controls.Add(this.numTextPresetRepWeeklySize);
            this.groupBox5.Controls.Add(this.label8);
            this.groupBox5.Controls.Add(this.numTextPresetRepDailySize);
            this.groupBox5.Controls.Add(this.label7);
            this.groupBox5.Controls.Add(this.numTextPresetRepCumuSize);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.Controls.Add(this.numTextDataDistDataSize);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.numTextPluOverSize);
            this.groupBox5.Controls.Add(this.label3);
            this.groupBox5.Controls.Add(this.numTextKeyLockStrSize);
            this.groupBox5.Controls.Add(this.label2);
            this.groupBox5.Controls.Add(this.numTextKeyLockFunSize);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.numTextKeyLockDisSize);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox5.Location = new System.Drawing.Point(24, 16);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(327, 400);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "General Settings";
            // 
            // numTextPresetRepWeeklySize
            // 
            this.numTextPresetRepWeeklySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPresetRepWeeklySize.Location = new System.Drawing.Point(227, 352);
            this.numTextPresetRepWeeklySize.Name = "numTextPresetRepWeeklySize";
            this.numTextPresetRepWeeklySize.Size = new System.Drawing.Size(71, 22);
            this.numTextPresetRepWeeklySize.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(16, 352);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(205, 45);
            this.label8.TabIndex = 21;
            this.label8.Text = "Preset Report Weekly Area Size (bytes)";
            // 
            // numTextPresetRepDailySize
            // 
            this.numTextPresetRepDailySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPresetRepDailySize.Location = new System.Drawing.Point(227, 306);
            this.numTextPresetRepDailySize.Name = "numTextPresetRepDailySize";
            this.numTextPresetRepDailySize.Size = new System.Drawing.Size(71, 22);
            this.numTextPresetRepDailySize.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(16, 309);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(205, 45);
            this.label7.TabIndex = 19;
            this.label7.Text = "Preset Report Daily Area Size (bytes)";
            // 
            // numTextPresetRepCumuSize
            // 
            this.numTextPresetRepCumuSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPresetRepCumuSize.Location = new System.Drawing.Point(227, 259);
            this.numTextPresetRepCumuSize.Name = "numTextPresetRepCumuSize";
            this.numTextPresetRepCumuSize.Size = new System.Drawing.Size(71, 22);
            this.numTextPresetRepCumuSize.TabIndex = 18;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(16, 260);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(205, 45);
            this.label6.TabIndex = 17;
            this.label6.Text = "Preset Report Cumulative Area Size (bytes)";
            // 
            // numTextDataDistDataSize
            // 
            this.numTextDataDistDataSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextDataDistDataSize.Location = new System.Drawing.Point(227, 212);
            this.numTextDataDistDataSize.Name = "numTextDataDistDataSize";
            this.numTextDataDistDataSize.Size = new System.Drawing.Size(71, 22);
            this.numTextDataDistDataSize.TabIndex = 14;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(16, 213);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(205, 45);
            this.label4.TabIndex = 13;
            this.label4.Text = "Data Distribution Data Area Size (bytes)";
            // 
            // numTextPluOverSize
            // 
            this.numTextPluOverSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPluOverSize.Location = new System.Drawing.Point(227, 168);
            this.numTextPluOverSize.Name = "numTextPluOverSize";
            this.numTextPluOverSize.Size = new System.Drawing.Size(71, 22);
            this.numTextPluOverSize.TabIndex = 12;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(16, 169);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(205, 40);
            this.label3.TabIndex = 11;
            this.label3.Text = "PLU Overwrite Area Size (bytes)";
            // 
            // numTextKeyLockStrSize
            // 
            this.numTextKeyLockStrSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextKeyLockStrSize.Location = new System.Drawing.Point(227, 122);
            this.numTextKeyLockStrSize.Name = "numTextKeyLockStrSize";
            this.numTextKeyLockStrSize.Size = new System.Drawing.Size(71, 22);
            this.numTextKeyLockStrSize.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(16, 122);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(205, 40);
            this.label2.TabIndex = 9;
            this.label2.Text = "Key Lock Stroke Key Area Size (bytes)";
            // 
            // numTextKeyLockFunSize
            // 
            this.numTextKeyLockFunSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextKeyLockFunSize.Location = new System.Drawing.Point(227, 76);
            this.numTextKeyLockFunSize.Name = "numTextKeyLockFunSize";
            this.numTextKeyLockFunSize.Size = new System.Drawing.Size(71, 22);
            this.numTextKeyLockFunSize.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(16, 74);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(205, 40);
            this.label1.TabIndex = 7;
            this.label1.Text = "Key Lock Function Key Area Size (bytes)";
            // 
            // numTextKeyLockDisSize
            // 
            this.numTextKeyLockDisSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextKeyLockDisSize.Location = new System.Drawing.Point(227, 30);
            this.numTextKeyLockDisSize.Name = "numTextKeyLockDisSize";
            this.numTextKeyLockDisSize.Size = new System.Drawing.Size(71, 22);
            this.numTextKeyLockDisSize.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(16, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(205, 40);
            this.label10.TabIndex = 5;
            this.label10.Text = "Key Lock Display Key Area Size (bytes)";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(24, 432);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(150, 20);
            this.label9.TabIndex = 12;
            this.label9.Text = "Scale Model:";
            // 
            // labelScaleModel
            // 
            this.labelScaleModel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelScaleModel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelScaleModel.Location = new System.Drawing.Point(189, 432);
            this.labelScaleModel.Name = "labelScaleModel";
            this.labelScaleModel.Size = new System.Drawing.Size(162, 35);
            this.labelScaleModel.TabIndex = 13;
            // 
            // EditUni7ConfigSetup
            // 
            this.ClientSize = new System.Drawing.Size(665, 476);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.labelScaleModel);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUni7ConfigSetup";
            this.ShowInTaskbar = false;
            this.Text = "Edit Uni7 Config Setup";
            this.Load += new System.EventHandler(this.EditUni7ConfigSetup_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region " -- Event Handling Methods -- "
        /// <summary>
        /// Fetches the setup list, makes sure an entry for m_ScaleModel exists, releases the lock,
        /// then fills the size boxes.
        /// </summary>
        private void EditUni7ConfigSetup_Load(object sender, System.EventArgs e)
        {
            // Only Uni3 mode replaces the title; in Uni7 mode the designer title stays.
            if (m_bIsUserForUni3 == true)
                this.Text = Teltavik.Slp.Resource.ResourceManage.GetString("Edit Uni3 Config Setup");

            object oObject;
            SlpErrCode  nErr = SlpErrCode.SLPERR_OK;

            if (m_bIsUserForUni3 == true)
                nErr = m_SlpClient.GetSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, true, out oObject);
            else
                nErr = m_SlpClient.GetSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, true, out oObject);

            // On a failed fetch the form stays open with the boxes at their designer values and
            // both config fields left unset.
            if (nErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(nErr);
                return;
            }

            // The UNI3 and UNI7 setup objects are both cast to the same list type.
            m_SlpSetupScaleConfigList = (Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)oObject;
            // GetSetupForScale returns null when the list holds no entry for this model, which the
            // check below relies on.
            m_SlpSetupScaleConfig = m_SlpSetupScaleConfigList.GetSetupForScale(m_ScaleModel);

            // No entry for this model yet: a default one is added and stored right away, so every
            // later GetSetupForScale in this form finds it.
            if (m_SlpSetupScaleConfig == null)
            {
                if (m_bIsUserForUni3 == true)
                {
                    m_SlpSetupScaleConfig = new Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig();
                    m_SlpSetupScaleConfig.m_nModel = m_ScaleModel;
                    // Only the Uni3 path sets this flag on the new entry; the Uni7 entry keeps the
                    // constructor default.
                    m_SlpSetupScaleConfig.m_bIsUserForUni3 = true;

                    m_SlpSetupScaleConfigList.m_aScaleConfigSetups.Add(m_SlpSetupScaleConfig);
                    m_SlpClient.PutSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, m_SlpSetupScaleConfigList);
                }
                else
                {
                    // Same steps as the Uni3 branch, stored under the UNI7 setup type.
                    m_SlpSetupScaleConfig = new Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig();
                    m_SlpSetupScaleConfig.m_nModel = m_ScaleModel;
                    m_SlpSetupScaleConfigList.m_aScaleConfigSetups.Add(m_SlpSetupScaleConfig);
                    m_SlpClient.PutSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, m_SlpSetupScaleConfigList);
                }
            }

            // Released on both paths, whether or not an entry had to be created.
            if (m_bIsUserForUni3 == true)
                m_SlpClient.LockSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, false);
            else
                m_SlpClient.LockSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, false);


            // The label text is a fixed resource string for each mode, not the name of
            // m_ScaleModel.
            if (m_bIsUserForUni3 == true)
                this.labelScaleModel.Text = Teltavik.Slp.Resource.ResourceManage.GetString("UNI-3");
            else
                this.labelScaleModel.Text = Teltavik.Slp.Resource.ResourceManage.GetString("UNI-5/UNI-7/WM-NANO");

            // The boxes show the values as they are now; they go back to the scale only through
            // Save or Save to File.
            this.numTextKeyLockDisSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockDisplaySize;
            this.numTextKeyLockFunSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockFunctionSize;
            this.numTextKeyLockStrSize.NumValue = m_SlpSetupScaleConfig.m_nKeyLockStrokeSize;

            this.numTextPluOverSize.NumValue = m_SlpSetupScaleConfig.m_nPluSize;
            this.numTextDataDistDataSize.NumValue = m_SlpSetupScaleConfig.m_nDataDisDataSize;
            this.numTextPresetRepCumuSize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportCumuSize;
            this.numTextPresetRepDailySize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportDailySize;
            this.numTextPresetRepWeeklySize.NumValue = m_SlpSetupScaleConfig.m_nPresetReportWeeklySize;
        }

        /// <summary>
        /// The key lock, PLU, data distribution and preset report handlers below share one pattern:
        /// fetch with lock, hand the live entry to Uni7ConfigSettingSelection with a field type,
        /// store the list if it was modified, then unlock. Only m_nFieldType differs.
        /// </summary>
        private void btnKeyLockDisplay_Click(object sender, System.EventArgs e)
        {
            // Created before the fetch; if the fetch fails it is never shown.
            Uni7ConfigSettingSelection Dlg = new Uni7ConfigSettingSelection();
            // UNI7 is the default; Uni3 mode switches to the UNI3 object.
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            // A failed fetch shows the error and ends the click without opening the dialog or
            // calling LockSetupObject.
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }

            // Selects which field group of the config entry the dialog edits.
            Dlg.m_nFieldType = ConfigUni7FieldType.d_UNI7_FIELD_KEY_LOCK_KEY_DISPLAY;
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            // Modal with no owner; the write-back and unlock below run only after the dialog
            // closes.
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Dlg.m_bIsModified == true)
            {
                m_SlpClient.PutSetupObject(sst, oSetup);
            }
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same steps as btnKeyLockDisplay_Click, with the function key field type.
        /// </summary>
        private void btnKeyLockFunc_Click(object sender, System.EventArgs e)
        {
            Uni7ConfigSettingSelection Dlg = new Uni7ConfigSettingSelection();
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }

            Dlg.m_nFieldType = ConfigUni7FieldType.d_UNI7_FIELD_KEY_LOCK_FUNCTION_KEY;
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Dlg.m_bIsModified == true)
            {
                m_SlpClient.PutSetupObject(sst, oSetup);
            }         
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
       }

        /// <summary>
        /// Same steps as btnKeyLockDisplay_Click, with the stroke key field type.
        /// </summary>
        private void btnKeyLockStorke_Click(object sender, System.EventArgs e)
        {
            Uni7ConfigSettingSelection Dlg = new Uni7ConfigSettingSelection();
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }

            Dlg.m_nFieldType = ConfigUni7FieldType.d_UNI7_FIELD_KEY_LOCK_STROKE_KEY;
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Dlg.m_bIsModified == true)
            {
                m_SlpClient.PutSetupObject(sst, oSetup);
            }         
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same steps as btnKeyLockDisplay_Click, with the PLU field type.
        /// </summary>
        private void btnPlu_Click(object sender, System.EventArgs e)
        {
            Uni7ConfigSettingSelection Dlg = new Uni7ConfigSettingSelection();
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }

            Dlg.m_nFieldType = ConfigUni7FieldType.d_UNI7_FIELD_PLU;
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Dlg.m_bIsModified == true)
            {
                m_SlpClient.PutSetupObject(sst, oSetup);
            }
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same steps as btnKeyLockDisplay_Click, with the data distribution data field type;
        /// machine fields have their own handler below.
        /// </summary>
        private void btnDataDisData_Click(object sender, System.EventArgs e)
        {
            Uni7ConfigSettingSelection Dlg = new Uni7ConfigSettingSelection();
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }

            Dlg.m_nFieldType = ConfigUni7FieldType.d_UNI7_FIELD_DATA_DIS_DATA;
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Dlg.m_bIsModified == true)
            {
                m_SlpClient.PutSetupObject(sst, oSetup);
            }
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same steps as btnKeyLockDisplay_Click, with the cumulative preset report field type.
        /// </summary>
        private void btnPresetReportCum_Click(object sender, System.EventArgs e)
        {
            Uni7ConfigSettingSelection Dlg = new Uni7ConfigSettingSelection();
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }


            Dlg.m_nFieldType = ConfigUni7FieldType.d_UNI7_FIELD_PRESET_REPORT_CUM;
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Dlg.m_bIsModified == true)
            {
                m_SlpClient.PutSetupObject(sst, oSetup);
            }
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same steps as btnKeyLockDisplay_Click, with the daily preset report field type.
        /// </summary>
        private void btnPresetReportDaily_Click(object sender, System.EventArgs e)
        {
            Uni7ConfigSettingSelection Dlg = new Uni7ConfigSettingSelection();
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }

            Dlg.m_nFieldType = ConfigUni7FieldType.d_UNI7_FIELD_PRESET_REPORT_DAILY;
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Dlg.m_bIsModified == true)
            {
                m_SlpClient.PutSetupObject(sst, oSetup);
            }
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Same steps as btnKeyLockDisplay_Click, with the weekly preset report field type.
        /// </summary>
        private void btnPresetReportWeekly_Click(object sender, System.EventArgs e)
        {
            Uni7ConfigSettingSelection Dlg = new Uni7ConfigSettingSelection();
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }

            Dlg.m_nFieldType = ConfigUni7FieldType.d_UNI7_FIELD_PRESET_REPORT_WEEKLY;
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (Dlg.m_bIsModified == true)
            {
                m_SlpClient.PutSetupObject(sst, oSetup);
            }
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Machine fields use their own dialog. The list is stored back after it closes whether or
        /// not anything changed, because this dialog exposes no modified flag here.
        /// </summary>
        private void btnDataDisMachine_Click(object sender, System.EventArgs e)
        {
            SlpSetupType sst = SlpSetupType.d_SETUP_SCALE_UNI7;
            if (m_bIsUserForUni3 == true)
                sst = SlpSetupType.d_SETUP_SCALE_UNI3;

            object oSetup;
            SlpErrCode dwErr = m_SlpClient.GetSetupObject(sst, true, out oSetup);
            if (dwErr != SlpErrCode.SLPERR_OK)
            {
                ClientUtils.ShowErrorMessage(dwErr);
                return;
            }

            // Created only after a successful fetch, unlike the selection dialogs above.
            EditUni7MachineFields Dlg = new EditUni7MachineFields();
            Dlg.m_aConfig = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)(oSetup)).GetSetupForScale(m_ScaleModel);
            // This dialog is told the mode directly; the selection dialogs are not.
            Dlg.m_bIsUserForUni3 = m_bIsUserForUni3;
            Dlg.ShowDialog();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            m_SlpClient.PutSetupObject(sst, oSetup);
            m_SlpClient.LockSetupObject(sst, false);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Copies the size boxes into the stored config entry and serializes that entry to a .sit
        /// file.
        /// </summary>
        private void buttonSave2File_Click(object sender, System.EventArgs e)
        {
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.RestoreDirectory = true;
            dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // Kept in the field that ReadSetupFile also opens, so the last path chosen is shared
            // between saving and loading.
            this.m_sSetupFile = dialog.FileName;

            if (this.m_sSetupFile == "")
                return;

            // The stream is opened with OpenOrCreate, which does not truncate. Deleting first
            // keeps a shorter write from leaving old trailing bytes behind.
            if (File.Exists(m_sSetupFile))
            {
                File.Delete(m_sSetupFile);
            }

            Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig ssc;
            object oSetup;

            // The old file at this path was deleted above, before this fetch; if the fetch fails
            // or no entry is found, no new file takes its place.
            if (m_bIsUserForUni3 == true)
            {
                // A failed fetch writes nothing and shows no message; only the unlock at the end
                // of this branch runs.
                if (m_SlpClient.GetSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, true, out oSetup) == SlpErrCode.SLPERR_OK)
                {
                    // Null when the list has no entry for m_ScaleModel, which leads to the failure
                    // message below.
                    ssc = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)oSetup).GetSetupForScale(m_ScaleModel);
                    if (ssc != null)
                    {
                        // The box values are written into the fetched entry before serializing, so
                        // the file holds what is on screen. The entry itself is not stored back to
                        // the client here.
                        ssc.m_nKeyLockDisplaySize         = this.numTextKeyLockDisSize.NumValue;
                        ssc.m_nKeyLockFunctionSize        = this.numTextKeyLockFunSize.NumValue;
                        ssc.m_nKeyLockStrokeSize          = this.numTextKeyLockStrSize.NumValue;

                        ssc.m_nPluSize                    = this.numTextPluOverSize.NumValue;
                        ssc.m_nDataDisDataSize            = this.numTextDataDistDataSize.NumValue;
                        ssc.m_nPresetReportCumuSize       = this.numTextPresetRepCumuSize.NumValue;
                        ssc.m_nPresetReportDailySize      = this.numTextPresetRepDailySize.NumValue;
                        ssc.m_nPresetReportWeeklySize     = this.numTextPresetRepWeeklySize.NumValue;

                        Cursor.Current = Cursors.WaitCursor;

                        // The archive wraps a BinaryWriter; ar.Close below ends the write.
                        SlpArchive ar = new SlpArchive(new BinaryWriter(new FileStream(m_sSetupFile, FileMode.OpenOrCreate, FileAccess.Write)));
                        // SlpSerialize writes the entry's fields through the archive; Load from
                        // File reads the same layout back through ReadSetupFile.
                        ssc.SlpSerialize(ar);

                        Cursor.Current = Cursors.Default;
                        ar.Close();

                        // Shown without an owner and titled with the application name.
                        System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("SaveSetupFileSuccessed"),
                                                    Teltavik.Slp.SlpApp.theApp.sSoftName);
                    }
                    else
                    {
                        // Reached when the list has no entry for this model; the previous file at
                        // the path has already been deleted.
                        System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("SaveSetupFileFailed"),
                                                    Teltavik.Slp.SlpApp.theApp.sSoftName);   
                    }
                }

                // Unlocked whether or not the fetch succeeded.
                m_SlpClient.LockSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, false);
            }
            else
            {
                // Uni7 path: the same steps as the Uni3 branch, on the UNI7 setup object.
                object oSettings;
                if (m_SlpClient.GetSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, true, out oSettings) == SlpErrCode.SLPERR_OK)
                {
                    Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig sm7 = ((Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)oSettings).GetSetupForScale(m_ScaleModel);
                    // Same null check as the Uni3 path; a missing entry shows the failure message.
                    if (sm7 != null)
                    {
                        sm7.m_nKeyLockDisplaySize         = this.numTextKeyLockDisSize.NumValue;
                        sm7.m_nKeyLockFunctionSize        = this.numTextKeyLockFunSize.NumValue;
                        sm7.m_nKeyLockStrokeSize          = this.numTextKeyLockStrSize.NumValue;

                        sm7.m_nPluSize                    = this.numTextPluOverSize.NumValue;
                        sm7.m_nDataDisDataSize            = this.numTextDataDistDataSize.NumValue;
                        sm7.m_nPresetReportCumuSize       = this.numTextPresetRepCumuSize.NumValue;
                        sm7.m_nPresetReportDailySize      = this.numTextPresetRepDailySize.NumValue;
                        sm7.m_nPresetReportWeeklySize     = this.numTextPresetRepWeeklySize.NumValue;

                        Cursor.Current = Cursors.WaitCursor;

                        SlpArchive ar = new SlpArchive(new BinaryWriter(new FileStream(m_sSetupFile, FileMode.OpenOrCreate, FileAccess.Write)));
                        sm7.SlpSerialize(ar);

                        Cursor.Current = Cursors.Default;
                        ar.Close();

                        System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("SaveSetupFileSuccessed"),
                                                    Teltavik.Slp.SlpApp.theApp.sSoftName);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("SaveSetupFileFailed"),
                                                    Teltavik.Slp.SlpApp.theApp.sSoftName);   
                    }
                }
                // As in the Uni3 path, unlocked whether or not the fetch succeeded.
                m_SlpClient.LockSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, false);
            }

        }

        /// <summary>
        /// Writes a readable report, then offers to open it. The dialog is disposed only when the
        /// user declines the prompt or cancels the save.
        /// </summary>
        private void buttonDumpConfig_Click(object sender, System.EventArgs e)
        {
            // Created fresh on each click, with an empty starting file name.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "";
            saveFileDialog.Filter = "Text Files(*.txt)|*.txt|All Files(*.*)|*.*";
            // The dialog asks before an existing file is chosen; DumpFile then overwrites it.
            saveFileDialog.OverwritePrompt = true;

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The report's sizes come from m_SlpSetupScaleConfig, not from the boxes, so
                // values typed but not yet saved are not in it.
                DumpFile(saveFileDialog.FileName);
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                // Modal to this form; only Yes opens the written file.
                if (System.Windows.Forms.MessageBox.Show(this,
                    Teltavik.Slp.Resource.ResourceManage.GetString("MsgAskViewFile"), Teltavik.Slp.SlpApp.theApp.sSoftName, 
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) 
                {
                    this.ViewFile(saveFileDialog.FileName);
                }
                else
                {
                    // Answering No returns here, so the Dispose below runs after Yes or after a
                    // cancelled save dialog.
                    return;
                }
            }
            saveFileDialog.Dispose();   
        }

        /// <summary>
        /// Builds 13 header lines from the entry fetched in Load, then writes one section for each
        /// field group. A section is skipped only if its text is empty.
        /// </summary>
        private void DumpFile(String strFileName)
        {
            // Indexes 0 to 12 are all filled below, so the loop writes exactly 13 header lines.
            String[] s = new String[13];

            if (m_bIsUserForUni3 == true)
                s[0] = "  Uni3 Scale Configuration Setup Data";
            else
                s[0] = "  Uni7 Scale Configuration Setup Data";

            // This line and the ones below end in \r\n and WriteLine adds another line break, so
            // each is followed by a blank line; s[0] has no \r\n and sits directly above the
            // dashes.
            s[1] = "  -----------------------------------\r\n";
            // Uses the local clock and current culture format.
            s[2] = "  Printed: " + System.DateTime.Now.ToString() + "   \r\n";

            // Uni3 mode shows a resource string; Uni7 mode shows the SlpScaleModel name of the
            // entry's m_nModel. If that value has no name, Enum.GetName returns null, which
            // concatenates as empty text.
            if (m_bIsUserForUni3 == true)
                s[3] = "  Scale: " + Teltavik.Slp.Resource.ResourceManage.GetString("UNI3") + "\r\n";
            else
                s[3] = "  Scale: " + System.Enum.GetName(typeof(SlpScaleModel), (int)m_SlpSetupScaleConfig.m_nModel) + "\r\n";

            s[4] = "  Key Lock Display Key Size: " + this.m_SlpSetupScaleConfig.m_nKeyLockDisplaySize.ToString() + "\r\n";
            s[5] = "  Key Lock Function Key Size: " + this.m_SlpSetupScaleConfig.m_nKeyLockFunctionSize.ToString() + "\r\n";
            s[6] = "  Key Lock Stroke Key Size: " + this.m_SlpSetupScaleConfig.m_nKeyLockStrokeSize.ToString() + "\r\n";

            s[7] = "  PLU Overwrite Size: " + this.m_SlpSetupScaleConfig.m_nPluSize.ToString() + "\r\n";
            s[8] = "  Data Distribution Data Size: " + this.m_SlpSetupScaleConfig.m_nDataDisDataSize.ToString() + "\r\n";
            // Reported though no box edits it; buttonSave_Click stores 256 into this field.
            s[9] = "  Data Distribution Machine Size: " + this.m_SlpSetupScaleConfig.m_nDataDisMachineSize.ToString() + "\r\n";

            s[10] = "  Preset Report Cumulative Size: " + this.m_SlpSetupScaleConfig.m_nPresetReportCumuSize.ToString() + "\r\n";
            s[11] = "  Preset Report Daily Size: " + this.m_SlpSetupScaleConfig.m_nPresetReportDailySize.ToString() + "\r\n";
            s[12] = "  Preset Report Weekly Size: " + this.m_SlpSetupScaleConfig.m_nPresetReportWeeklySize.ToString() + "\r\n";

            // Every section is built before the file is opened, so an exception in an Export
            // method leaves no file written by this call.
            String s1 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aKeyLockDisplayFields, "Key Lock Display Key Fields");
            String s2 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aKeyLockFunctionFields, "Key Lock Function Key Fields");
            String s3 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aKeyLockStrokeFields, "Key Lock Stroke Key Fields");

            String s4 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aPluFields, "PLU Overwrite Fields");

            String s5 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aDataDistributionDataFields, "Data Distribution Data Fields");
            // Machine fields go through ExportSetupMachData, which reads only the first element of
            // the list.
            String s6 = ExportSetupMachData(this.m_SlpSetupScaleConfig.m_aDataDistributionMachineFields, "Data Distribution Machine Fields");

            String s7 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aPresetReportCumuFields, "Preset Report Cumulative Fields");
            String s8 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aPresetReportDailyFields, "Preset Report Daily Fields");
            String s9 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aPresetReportWeeklyFields, "Preset Report Weekly Fields");

            // Which ExportSetupData overload runs depends on each member's declared type:
            // SlpFieldList gives the per-field table, SlpArrayList the number and name table.
            String s10 = ExportSetupData(this.m_SlpSetupScaleConfig.m_aGeneralFields, "General Fields");
            // Comms fields use their own table of id, type name and size.
            String s11 = ExportCommsFieldSetupData(this.m_SlpSetupScaleConfig.m_aConfigCommsFields, "Comms Data Setup");

            // A StreamWriter opened on a path creates or overwrites the file; the using block
            // closes it even if a write throws.
            using (StreamWriter sw = new StreamWriter(strFileName))
            {
                foreach (String line in s)
                {
                    sw.WriteLine(line);
                }
                if (s1 != "")
                    sw.WriteLine(s1);
                if (s2 != "")
                    sw.WriteLine(s2);
                if (s3 != "")
                    sw.WriteLine(s3);
                if (s4 != "")
                    sw.WriteLine(s4);
                if (s5 != "")
                    sw.WriteLine(s5);
                if (s6 != "")
                    sw.WriteLine(s6);
                if (s7 != "")
                    sw.WriteLine(s7);
                if (s8 != "")
                    sw.WriteLine(s8);
                if (s9 != "")
                    sw.WriteLine(s9);
                if (s10 != "")
                    sw.WriteLine(s10);
                if (s11 != "")
                    sw.WriteLine(s11);
            }
        }

        /// <summary>
        /// Reports the machine fields. Only aList[0] is read, so the list must hold at least one
        /// m_aDataDisMachineChild; if it is empty, indexing throws.
        /// </summary>
        public String ExportSetupMachData(Teltavik.Slp.Setup.SlpArrayList aList, String sTile)
        {
            // Builds the section in s1 by concatenation and returns it; unlike the SlpFieldList
            // overload, this table has no page column.
            String s1;
            Int32 IntNameLegth = 50;
            String fieldName = "Field Name";
            // Header is padded to the same widths used for each row so the columns line up. For
            // example, "Field Name" (10 chars) gets 40 trailing spaces to reach 50.
            String sName = CharPadRight(fieldName, IntNameLegth, ' ');
            String sType = "dbType        ";
            String sIsEnabled = "Is Enabled";
            String sIsDisplay = "Is Display";
            String sIsBCD = "Is Bcd";
            String sSize = "Data Size";

            // sTile opens the section, followed by a line of dashes, the padded header row and
            // another line of dashes.
            s1 = sTile;
            s1 += "\r\n";
            s1 += "--------------------------------------------";
            s1 += "\r\n";

            s1 = s1 + sName + "  " + sType + "  " + sIsEnabled + "  " +
                 sIsDisplay + "  " + sIsBCD + "  " + sSize + "\r\n";

            s1 += "--------------------------------------------";
            s1 += "\r\n";

            // An element of any other type makes this cast throw InvalidCastException.
            Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig.m_aDataDisMachineChild oChild =
                (Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig.m_aDataDisMachineChild)aList[0];
            
            // The child's own name sits on a line of its own above its four rows.
            s1 += oChild._sName;
            s1 += "\r\n";

            // Four rows follow in fixed order, MachineNo, SendFlag, MachineAddr and UserDefine,
            // each with name, type, three flags and size.
            s1 += CharPadRight(oChild.MachineNo.m_sName, IntNameLegth, ' ');
            s1 += "  ";
            // The type column width is sType.Length (14). An enum name longer than that is written
            // whole and pushes the later columns right.
            s1 += CharPadRight(System.Enum.GetName(typeof(Teltavik.Slp.ScaleDb.dbType), (int)oChild.MachineNo.m_nType),
                               sType.Length, ' ');
            s1 += "  ";
            // bool.ToString gives "True" or "False", padded to the header width of 10, so "True"
            // becomes "True" plus six spaces.
            s1 += CharPadRight(oChild.MachineNo.m_bIsEnabled.ToString(), sIsEnabled.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.MachineNo.m_bIsDisplay.ToString(), sIsDisplay.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.MachineNo.m_bIsBcd.ToString(), sIsBCD.Length, ' ');
            s1 += "  ";
            // Size is padded to 9, the length of "Data Size"; 256 becomes "256" plus six spaces.
            s1 += CharPadRight(oChild.MachineNo.m_nSize.ToString(), sSize.Length, ' ');
            s1 += "\r\n";

            s1 += CharPadRight(oChild.SendFlag.m_sName, IntNameLegth, ' ');
            s1 += "  ";
            s1 += CharPadRight(System.Enum.GetName(typeof(Teltavik.Slp.ScaleDb.dbType), (int)oChild.SendFlag.m_nType),
                               sType.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.SendFlag.m_bIsEnabled.ToString(), sIsEnabled.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.SendFlag.m_bIsDisplay.ToString(), sIsDisplay.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.SendFlag.m_bIsBcd.ToString(), sIsBCD.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.SendFlag.m_nSize.ToString(), sSize.Length, ' ');
            s1 += "\r\n";

            s1 += CharPadRight(oChild.MachineAddr.m_sName, IntNameLegth, ' ');
            s1 += "  ";
            s1 += CharPadRight(System.Enum.GetName(typeof(Teltavik.Slp.ScaleDb.dbType), (int)oChild.MachineAddr.m_nType),
                               sType.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.MachineAddr.m_bIsEnabled.ToString(), sIsEnabled.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.MachineAddr.m_bIsDisplay.ToString(), sIsDisplay.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.MachineAddr.m_bIsBcd.ToString(), sIsBCD.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.MachineAddr.m_nSize.ToString(), sSize.Length, ' ');
            s1 += "\r\n";

            s1 += CharPadRight(oChild.UserDefine.m_sName, IntNameLegth, ' ');
            s1 += "  ";
            s1 += CharPadRight(System.Enum.GetName(typeof(Teltavik.Slp.ScaleDb.dbType), (int)oChild.UserDefine.m_nType),
                               sType.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.UserDefine.m_bIsEnabled.ToString(), sIsEnabled.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.UserDefine.m_bIsDisplay.ToString(), sIsDisplay.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.UserDefine.m_bIsBcd.ToString(), sIsBCD.Length, ' ');
            s1 += "  ";
            s1 += CharPadRight(oChild.UserDefine.m_nSize.ToString(), sSize.Length, ' ');
            s1 += "\r\n";

            return s1;
        }
        /// <summary>
        /// One row per SlpField. The first flag is read as a ConfigUni7UiPage value for the page
        /// column.
        /// </summary>
        public String ExportSetupData(Teltavik.Slp.Setup.SlpFieldList aList, String sTile)
        {
            // Seven columns per row; the header uses the same padded strings, so columns line up
            // as long as each value fits its width.
            String s1;
            Int32 IntNameLegth = 50;
            String fieldName = "Field Name";
            String sName = CharPadRight(fieldName, IntNameLegth, ' ');
            // Header strings double as column widths: "Page No." and "dbType" are each padded to
            // 14 characters.
            String sPage = "Page No.      ";
            String sType = "dbType        ";
            String sIsEnabled = "Is Enabled";
            String sIsDisplay = "Is Display";
            String sIsBCD = "Is Bcd";
            String sSize = "Data Size";

            s1 = sTile;
            s1 += "\r\n";
            s1 += "--------------------------------------------";
            s1 += "\r\n";

            s1 = s1 + sName + "  " + sPage + "  " + sType + "  " + sIsEnabled + "  " +
                 sIsDisplay + "  " + sIsBCD + "  " + sSize + "\r\n";

            s1 += "--------------------------------------------";
            s1 += "\r\n";
            // Walks the list's m_aFields; an empty list yields only the title and header.
            foreach (Teltavik.Slp.Setup.SlpField field in aList.m_aFields)
            {
                s1 += CharPadRight(field.m_sName, IntNameLegth, ' ');
                s1 += "  ";
                // m_aFlags must have at least one element.
                s1 += CharPadRight(System.Enum.GetName(typeof(Teltavik.Slp.ScaleDb.ConfigUni7UiPage),
                                                        field.m_aFlags[0]), sPage.Length, ' ');
                s1 += "  ";
                s1 += CharPadRight(System.Enum.GetName(typeof(Teltavik.Slp.ScaleDb.dbType), (int)field.m_nType),
                                                       sType.Length, ' ');
                s1 += "  ";
                s1 += CharPadRight(field.m_bIsEnabled.ToString(), sIsEnabled.Length, ' ');
                s1 += "  ";
                s1 += CharPadRight(field.m_bIsDisplay.ToString(), sIsDisplay.Length, ' ');
                s1 += "  ";
                s1 += CharPadRight(field.m_bIsBcd.ToString(), sIsBCD.Length, ' ');
                s1 += "  ";
                // Size padded to 9, so 12 becomes "12" plus seven spaces.
                s1 += CharPadRight(field.m_nSize.ToString(), sSize.Length, ' ');
                s1 += "\r\n";
            }

            return s1;
        }
        /// <summary>
        /// Lists value/name pairs. The number column is 5 wide, so value 12 becomes "12   ".
        /// </summary>
        public String ExportSetupData(Teltavik.Slp.Setup.SlpArrayList aList, String sTitle)
        {
            // Two columns, number then name, for lists of SlpFieldValue.
            String s1;

            Int32 IntNameLegth = 50;
            Int32 nNo = 5;

            String sNo = "No.";
            String sName = "Name";

            // "No." padded to 5 becomes "No." plus two spaces.
            sNo = CharPadRight(sNo, nNo, ' ');
            sName = CharPadRight(sName, IntNameLegth, ' ');

            s1 = sTitle;
            s1 += "\r\n";
            s1 += "--------------------------------------------";
            s1 += "\r\n";

            s1 = s1 + sNo + "  " + sName + "\r\n";

            s1 += "--------------------------------------------";
            s1 += "\r\n";
            // The foreach casts each element to SlpFieldValue; an element of another type throws
            // InvalidCastException.
            foreach (Teltavik.Slp.Setup.SlpFieldValue fieldValue in aList)
            {
                // Values wider than five characters are not cut: 123456 is written whole and
                // pushes its name one column right.
                s1 += CharPadRight(fieldValue.m_nValue.ToString(), nNo, ' ');
                s1 += " ";
                s1 += CharPadRight(fieldValue.m_sName, IntNameLegth, ' ');
                s1 += "\r\n";
            }

            return s1;
        }
        /// <summary>
        /// The type column header follows the Uni3/Uni7 mode, but the rows always name values from
        /// ConfigUni7FieldType.
        /// </summary>
        public String ExportCommsFieldSetupData(Teltavik.Slp.Setup.SlpArrayList aList, String sTitle)
        {
            // Three columns per row: field id, field type name and size.
            String s1;
            Int32 IntNameLegth = 50;
            // The id and size columns are 10 wide; the type column uses the 50-character name
            // width.
            Int32 nIDLength = 10;

            String sId = "Field Id";
            String sFieldType = "";
            if (m_bIsUserForUni3 == true)
                sFieldType = "ConfigUni3FieldType";
            else
                sFieldType = "ConfigUni7FieldType";

            String sSize = "Field Size";

            // "Field Id" (8 characters) gets two trailing spaces to reach 10.
            sId = CharPadRight(sId, nIDLength, ' ');
            // Either mode name is 19 characters, so 31 spaces bring it to 50.
            sFieldType = CharPadRight(sFieldType, IntNameLegth, ' ');
            sSize = CharPadRight(sSize, nIDLength, ' ');

            s1 = sTitle;
            s1 += "\r\n";
            s1 += "--------------------------------------------";
            s1 += "\r\n";

            s1 = s1 + sId + "  " + sFieldType + "  " + sSize + "\r\n";

            s1 += "--------------------------------------------";
            s1 += "\r\n";

            // The foreach casts each element to ScaleConfigUni7CommsField.
            foreach (Teltavik.Slp.ScaleDb.ScaleConfigUni7CommsField field in aList)
            {
                s1 += CharPadRight(field.m_nFieldId.ToString(), nIDLength, ' ');
                s1 += " ";
                s1 += CharPadRight(System.Enum.GetName(typeof(Teltavik.Slp.ScaleDb.ConfigUni7FieldType), (int)field.m_nFieldType),
                                                       IntNameLegth, ' ');
                s1 += " ";
                // Size padded to 10, so 4 becomes "4" plus nine spaces.
                s1 += CharPadRight(field.m_nSize.ToString(), nIDLength, ' ');
                s1 += "\r\n";
            }

            return s1;
        }

        /// <summary>
        /// With UseShellExecute and FileName set to the path, the shell opens the file with the
        /// program associated with its extension.
        /// </summary>
        private void ViewFile(String dir)
        {
            // The "notepad" passed to the constructor is replaced by the FileName assignment on
            // the next line.
            ProcessStartInfo procInfo = new ProcessStartInfo("notepad");
            procInfo.FileName = dir;
            procInfo.UseShellExecute = true;

            Process proc = new Process();
            proc.StartInfo = procInfo;
            // Start returns without waiting for the viewer, and the Process object is not kept.
            proc.Start();              
        }

        /// <summary>
        /// Puts the padding in front instead of behind: ("12", 5, ' ') gives three spaces then
        /// "12"; a longer source comes back unchanged.
        /// </summary>
        private String CharPadLeft(String src, Int32 length, Char c)
        {
            if (src.Length > length)
            {
                return src;
            }

            // new String(c, n) makes n copies of c; n is zero or more here because the longer case
            // has already returned.
            return new String(c, length - src.Length) + src;
        }

        /// <summary>
        /// Pads with c up to length. A source longer than length comes back unchanged, never
        /// truncated. Example: ("True", 6) gives "True  ".
        /// </summary>
        private String CharPadRight(String src, Int32 length, Char c)
        {
            // An equal length falls through and appends an empty string, so "Is Bcd" padded to 6
            // comes back as it was.
            if (src.Length > length)
            {
                return src;
            }

            return src + new String(c, length - src.Length);
        }

        /// <summary>
        /// Reads a .sit file into the stored entry for this model, shows its sizes, and stores the
        /// whole list.
        /// </summary>
        private void buttonLoadFromFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.RestoreDirectory = true;
            dialog.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            // Stored here because ReadSetupFile takes no path and opens m_sSetupFile.
            m_sSetupFile = dialog.FileName;

            // A cancelled dialog returns earlier; an empty name also stops here.
            if (m_sSetupFile == "")
                return;

            if (m_bIsUserForUni3 == true)
            {
                object oObject;
                // A failed fetch ends the click with no message.
                if (m_SlpClient.GetSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, true, out oObject) == SlpErrCode.SLPERR_OK)
                {
                    Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList sml = (Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)oObject;
                    Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig sm = sml.GetSetupForScale(m_ScaleModel);
                    // No entry for this model: the failure message is shown and the click ends.
                    if (sm == null)
                    {
                        System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("LoadSetupFileFailed"),
                                                             Teltavik.Slp.SlpApp.theApp.sSoftName);  
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;

                    // Reads the file straight into the locked entry, so from here on the list in
                    // hand carries the file's values.
                    SlpArchive ar = ReadSetupFile(sm, SlpSetupType.d_SETUP_SCALE_UNI3);
                    // A null result means ReadSetupFile has already unlocked, reset the cursor and
                    // shown the error, so nothing is left to do.
                    if (ar == null)
                        return;
                    // Forced back to Uni3 regardless of what the file held.
                    sm.m_bIsUserForUni3 = true;

                    // The boxes are refreshed from the loaded entry, so a later Save keeps the
                    // file's sizes.
                    this.numTextKeyLockDisSize.NumValue = sm.m_nKeyLockDisplaySize;
                    this.numTextKeyLockFunSize.NumValue = sm.m_nKeyLockFunctionSize;
                    this.numTextKeyLockStrSize.NumValue = sm.m_nKeyLockStrokeSize;

                    this.numTextPluOverSize.NumValue = sm.m_nPluSize;
                    this.numTextDataDistDataSize.NumValue = sm.m_nDataDisDataSize;
                    this.numTextPresetRepCumuSize.NumValue = sm.m_nPresetReportCumuSize;
                    this.numTextPresetRepDailySize.NumValue = sm.m_nPresetReportDailySize;
                    this.numTextPresetRepWeeklySize.NumValue = sm.m_nPresetReportWeeklySize;

                    // The file may come from another model. Resetting m_nModel keeps
                    // GetSetupForScale(m_ScaleModel) finding this entry.
                    if (sm.m_nModel != m_ScaleModel)
                    {
                        sm.m_nModel = m_ScaleModel;
                    }

                    // The loaded values are stored right away; no separate Save is needed.
                    m_SlpClient.PutSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, sml);
                    m_SlpClient.LockSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, false);

                    Cursor.Current = Cursors.Default;
                    // The archive stays open until the list is stored and unlocked, and is closed
                    // before the success message.
                    ar.Close();
                    System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("LoadSetupFileSuccessed"),
                                                         Teltavik.Slp.SlpApp.theApp.sSoftName);

                }
            }
            else
            {
                // Uni7 path: the same steps, except the entry's Uni3 flag is left as the file set
                // it.
                object oObject;
                if (m_SlpClient.GetSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, true, out oObject) == SlpErrCode.SLPERR_OK)
                {
                    Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList sm7l = (Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)oObject;
                    Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig sm7 = sm7l.GetSetupForScale(m_ScaleModel);
                    if (sm7 == null)
                    {
                        System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("LoadSetupFileFailed"),
                                                             Teltavik.Slp.SlpApp.theApp.sSoftName);
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;

                    SlpArchive ar = ReadSetupFile(sm7, SlpSetupType.d_SETUP_SCALE_UNI7);
                    if (ar == null)
                        return;
                    this.numTextKeyLockDisSize.NumValue         = sm7.m_nKeyLockDisplaySize;
                    this.numTextKeyLockFunSize.NumValue         = sm7.m_nKeyLockFunctionSize;
                    this.numTextKeyLockStrSize.NumValue         = sm7.m_nKeyLockStrokeSize;

                    this.numTextPluOverSize.NumValue            = sm7.m_nPluSize;
                    this.numTextDataDistDataSize.NumValue       = sm7.m_nDataDisDataSize;
                    this.numTextPresetRepCumuSize.NumValue      = sm7.m_nPresetReportCumuSize;
                    this.numTextPresetRepDailySize.NumValue     = sm7.m_nPresetReportDailySize;
                    this.numTextPresetRepWeeklySize.NumValue    = sm7.m_nPresetReportWeeklySize;

                    if (sm7.m_nModel != m_ScaleModel)
                    {
                        sm7.m_nModel = m_ScaleModel;
                    }

                    m_SlpClient.PutSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, sm7l);
                    m_SlpClient.LockSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, false);

                    Cursor.Current = Cursors.Default;
                    ar.Close();
                    System.Windows.Forms.MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("LoadSetupFileSuccessed"),
                                                         Teltavik.Slp.SlpApp.theApp.sSoftName);
                }
            }
        }

        /// <summary>
        /// Opens m_sSetupFile and reads it into config. On failure the archive is closed, the
        /// setup object of setupType is unlocked, the cursor reset, the exception logged and
        /// shown, and null returned; otherwise the open archive is returned.
        /// </summary>
        private SlpArchive ReadSetupFile(Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig config, SlpSetupType setupType)
        {
            // Stays null until the archive is built, which lets the catch tell whether there is
            // anything to close.
            SlpArchive ar = null;
            try
            {
                // FileMode.Open throws if the file is gone by now; that lands in the catch just
                // like a read error.
                ar = new SlpArchive(new BinaryReader(new FileStream(m_sSetupFile, FileMode.Open, FileAccess.Read)));
                // The same SlpSerialize call reads here because the archive wraps a
                // BinaryReader. Fields in the file overwrite the entry of the locked copy,
                // which is dropped unstored when the file does not read.
                config.SlpSerialize(ar);
            }
            catch (Exception exception)
            {
                if (ar != null)
                    ar.Close();
                // Unlocks the type the caller fetched, because the caller returns at once on null.
                m_SlpClient.LockSetupObject(setupType, false);
                Cursor.Current = Cursors.Default;
                SlpClient.m_EventLog.LogException(exception);
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_EXCEPTION, exception.Message);
                return null;
            }
            // The caller closes the returned archive once the list has been stored.
            return ar;
        }

        /// <summary>
        /// Copies the size boxes into the stored entry and writes the list back.
        /// </summary>
        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // The try covers the fetch, the copy and the store; an exception is logged and shown.
            try
            {
                SlpErrCode dwErr;
                object oSetup;

                if (m_bIsUserForUni3 == true)
                    dwErr = m_SlpClient.GetSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, true, out oSetup);
                else
                    dwErr = m_SlpClient.GetSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, true, out oSetup);
                // A failed fetch shows the error; the box values stay unsaved.
                if (dwErr != SlpErrCode.SLPERR_OK)
                {
                    ClientUtils.ShowErrorMessage(dwErr);
                    return;
                }

                Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList sml = (Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfigList)oSetup;
                // Load guarantees this entry exists, so it is not checked for null here.
                Teltavik.Slp.ScaleDb.SlpSetupUni7ScaleConfig sm =  sml.GetSetupForScale(m_ScaleModel);

                // Each box is copied onto the size field that Load filled it from.
                sm.m_nKeyLockDisplaySize = this.numTextKeyLockDisSize.NumValue;
                sm.m_nKeyLockFunctionSize = this.numTextKeyLockFunSize.NumValue;
                sm.m_nKeyLockStrokeSize = this.numTextKeyLockStrSize.NumValue;

                sm.m_nPluSize =  this.numTextPluOverSize.NumValue;
                sm.m_nDataDisDataSize = this.numTextDataDistDataSize.NumValue;
                sm.m_nPresetReportCumuSize = this.numTextPresetRepCumuSize.NumValue;
                sm.m_nPresetReportDailySize = this.numTextPresetRepDailySize.NumValue;
                sm.m_nPresetReportWeeklySize =this.numTextPresetRepWeeklySize.NumValue;

                // The machine area size is not editable on this form and is always stored as 256.
                sm.m_nDataDisMachineSize = 256;

                Cursor.Current = Cursors.WaitCursor;

                if (m_bIsUserForUni3 == true)
                {
                    // Stored under the setup type that was fetched, then released.
                    m_SlpClient.PutSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, sml);
                    m_SlpClient.LockSetupObject(SlpSetupType.d_SETUP_SCALE_UNI3, false);
                }
                else
                {
                    m_SlpClient.PutSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, sml);
                    m_SlpClient.LockSetupObject(SlpSetupType.d_SETUP_SCALE_UNI7, false);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exception)
            {
                SlpClient.m_EventLog.LogException(exception);
                ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_EXCEPTION, exception.Message);
            }
        }

        #endregion

        /// <summary>
        /// buttonClose also carries DialogResult.OK, so a modal caller sees OK. Unsaved box values
        /// are dropped.
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Nothing is stored here; only Save, the field editors and Load from File write to the
            // client.
            Close();
        }
    }
}
