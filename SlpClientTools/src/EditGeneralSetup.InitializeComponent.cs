/*
 * Creates the tabbed settings dialog's controls, suspends their layout, sets their first
 * properties and handlers, then continues in five follow-on setup methods.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.UI.WinControls;

using System.IO.Ports;
using System.ServiceProcess;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditGeneralSetup : FormEx
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended before properties are set, so the many location and size changes
        /// don't each trigger a relayout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditGeneralSetup));
            this.buttonOK = new ButtonEx();
            this.buttonCancel = new ButtonEx();
            this.tabControl1 = new TabEx();
            this.tabPage1 = new TabPage();
            this.numTextBoxMaxCommsLogSize = new NumTextBoxCtrl();
            this.groupBox6 = new GroupBoxEx();
            this.radioUni10Image = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioUni8Image = new RadioButtonEx();
            this.radioSrImage = new RadioButtonEx();
            this.radioUni7Image = new RadioButtonEx();
            this.radioNet4Image = new RadioButtonEx();
            this.textPosFilePath = new TextBox();
            this.labelPosFilePath = new LabelTitleEx();
            this.buttonDisplayFont = new ButtonEx();
            this.textCustomerCode = new TextBox();
            this.groupBox1 = new GroupBoxEx();
            this.label19 = new LabelTitleEx();
            this.comboLogLevel = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.numTextBoxLogKeepDays = new NumTextBoxCtrl();
            this.label5 = new LabelTitleEx();
            this.label6 = new LabelTitleEx();
            this.labelMaxExMsgRemarks = new LabelTitleEx();
            this.comboBoxCountry = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label3 = new LabelTitleEx();
            this.label4 = new LabelTitleEx();
            this.comboBoxModel = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label7 = new LabelTitleEx();
            this.label8 = new LabelTitleEx();
            this.label9 = new LabelTitleEx();
            this.numTextBoxMaxPlu = new NumTextBoxCtrl();
            this.numTextBoxMaxStore = new NumTextBoxCtrl();
            this.label10 = new LabelTitleEx();
            this.label11 = new LabelTitleEx();
            this.numTextBoxMaxCamp = new NumTextBoxCtrl();
            this.labelMaxScroll = new LabelTitleEx();
            this.numTextBoxMaxScroll = new NumTextBoxCtrl();
            this.labelMaxExMsg = new LabelTitleEx();
            this.numTextBoxMaxExMsg = new NumTextBoxCtrl();
            this.label20 = new LabelTitleEx();
            this.tabPage4 = new TabPage();
            this.label18 = new LabelTitleEx();
            this.checkedListBoxGeneral = new CheckedListBoxEx();
            this.tabPage14 = new TabPage();
            this.comboTranFileFormat = new ComboBoxEx();
            this.lblTranFileFormat = new LabelTitleEx();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.labelTitleEx3 = new LabelTitleEx();
            this.textLogDir = new TextBox();
            this.textUserId_Log = new TextBox();
            this.btnSelectLogDir = new ButtonEx();
            this.labelTitleEx6 = new LabelTitleEx();
            this.textPassword_Log = new TextBox();
            this.labelTitleEx7 = new LabelTitleEx();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.labelTitleEx2 = new LabelTitleEx();
            this.textBackupDir = new TextBox();
            this.btnSelectBackupDir = new ButtonEx();
            this.textUserId_Backup = new TextBox();
            this.textPassword_Backup = new TextBox();
            this.labelTitleEx4 = new LabelTitleEx();
            this.labelTitleEx5 = new LabelTitleEx();
            this.comboFreeMsgForNet4 = new ComboBoxEx();
            this.labelTitleEx1 = new LabelTitleEx();
            this.tabPage5 = new TabPage();
            this.label21 = new LabelTitleEx();
            this.checkedListBoxPluSearch = new CheckedListBoxEx();
            this.tabPage3 = new TabPage();
            this.labelTitleEx9 = new LabelTitleEx();
            this.buttonZoneGroup = new ButtonEx();
            this.selectionListPriceZones = new SelectionListControl();
            this.listViewZoneFields = new ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.buttonAddField = new ButtonEx();
            this.label14 = new LabelTitleEx();
            this.label15 = new LabelTitleEx();
            this.buttonRemoveField = new ButtonEx();
            this.tabPage2 = new TabPage();
            this.label1 = new LabelTitleEx();
            this.listBoxOperations = new CheckedListBoxEx();
            this.listBoxTables = new CheckedListBoxEx();
            this.label2 = new LabelTitleEx();
            this.listBoxReports = new CheckedListBoxEx();
            this.label17 = new LabelTitleEx();
            this.tabPage6 = new TabPage();
            this.labelTitleEx27 = new LabelTitleEx();
            this.numTextBoxScaleRefreshInterval = new NumTextBoxCtrl();
            this.labelTitleEx18 = new LabelTitleEx();
            this.groupBoxEx1 = new GroupBoxEx();
            this.textVAT = new TextBox();
            this.textCurrency = new TextBox();
            this.labelTitleEx20 = new LabelTitleEx();
            this.labelTitleEx19 = new LabelTitleEx();
            this.checkBoxUseMsg28 = new CheckBoxEx();
            this.checkBoxUseNutrition = new CheckBoxEx();
            this.groupBox4 = new GroupBoxEx();
            this.numTextBoxJournalKeepDays = new NumTextBoxCtrl();
            this.label26 = new LabelTitleEx();
            this.label27 = new LabelTitleEx();
            this.groupBox3 = new GroupBoxEx();
            this.buttonClearPrintHead = new ButtonEx();
            this.checkBoxPrintHead = new CheckBoxEx();
            this.tabPage7 = new TabPage();
            this.textBox1 = new TextBox();
            this.label28 = new LabelTitleEx();
            this.comboBoxBackup = new ComboBoxEx();
            this.label32 = new LabelTitleEx();
            this.label31 = new LabelTitleEx();
            this.label30 = new LabelTitleEx();
            this.label25 = new LabelTitleEx();
            this.numTextBoxChangeBefore = new NumTextBoxCtrl();
            this.numTextBoxChangeNumber = new NumTextBoxCtrl();
            this.tabPage8 = new TabPage();
            this.groupBox5 = new GroupBoxEx();
            this.cbx_Coupons = new ComboBoxEx();
            this.cbx_Exmsg2 = new ComboBoxEx();
            this.cbx_Exmsg3 = new ComboBoxEx();
            this.cbx_Exmsg1 = new ComboBoxEx();
            this.label36 = new LabelTitleEx();
            this.label35 = new LabelTitleEx();
            this.label34 = new LabelTitleEx();
            this.label33 = new LabelTitleEx();
            this.label29 = new LabelTitleEx();
            this.tabPage9 = new TabPage();
            this.panelOsSplitSize = new System.Windows.Forms.Panel();
            this.labelTitleEx25 = new LabelTitleEx();
            this.labelTitleEx26 = new LabelTitleEx();
            this.numTextOsSplitSize = new NumTextBoxCtrl();
            this.labelTitleEx22 = new LabelTitleEx();
            this.labelTitleEx23 = new LabelTitleEx();
            this.numTextRecvTimeout = new NumTextBoxCtrl();
            this.labelTitleEx21 = new LabelTitleEx();
            this.numTextBoxPluLineNo = new NumTextBoxCtrl();
            this.panelScaleCheck = new System.Windows.Forms.Panel();
            this.label39 = new LabelTitleEx();
            this.numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.checkBoxScaleCheck = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.label38 = new LabelTitleEx();
            this.label37 = new LabelTitleEx();
            this.label54 = new LabelTitleEx();
            this.numTextCommLink = new NumTextBoxCtrl();
            this.numTextBoxRecPortNo = new NumTextBoxCtrl();
            this.tabPage10 = new TabPage();
            this.label50 = new LabelTitleEx();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label49 = new LabelTitleEx();
            this.label48 = new LabelTitleEx();
            this.groupBox7 = new GroupBoxEx();
            this.radioMRW = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioNonGrouping = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioGrouping = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.tabPage11 = new TabPage();
            this.groupBoxCmd = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.groupBox8 = new GroupBoxEx();
            this.textValueDel = new TextBox();
            this.label45 = new LabelTitleEx();
            this.label46 = new LabelTitleEx();
            this.textValueUpd = new TextBox();
            this.label43 = new LabelTitleEx();
            this.label44 = new LabelTitleEx();
            this.textValueAdd = new TextBox();
            this.label41 = new LabelTitleEx();
            this.label42 = new LabelTitleEx();
            this.textCmdColName = new TextBox();
            this.label40 = new LabelTitleEx();
            this.label47 = new LabelTitleEx();
            this.tabPage12 = new TabPage();
            this.comboBoxDefaultMenu = new ComboBoxEx();
            this.labelTitleEx17 = new LabelTitleEx();
            this.label53 = new LabelTitleEx();
            this.textTiltleName = new TextBox();
            this.label52 = new LabelTitleEx();
            this.btnSelectLogo = new ButtonEx();
            this.textLogo = new TextBox();
            this.label51 = new LabelTitleEx();

            this.tabPage13 = new System.Windows.Forms.TabPage();
            this.checkBoxIzCsvCheck = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.lblIzMaxBlendDetailNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.lblIzServerPort = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.lblIzSecond2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.lblIzAnswerFileCheckTimeOut = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.lblIzSecond1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.lblIzCommunicationTimeout = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.lblIzMaxItemNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxBlendDetailNo = new NumTextBoxCtrl();
            this.numTextBoxSocketPort = new NumTextBoxCtrl();
            this.numTextBoxAnswerTimeout = new NumTextBoxCtrl();
            this.numTextBoxCommTimeout = new NumTextBoxCtrl();
            this.numTextBoxMaxItem = new NumTextBoxCtrl();

            this.tabPage15 = new System.Windows.Forms.TabPage();
            this.cbxEnableLastRecvDateTime = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.cbxEnableLastSendDateTime = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.labelTitleEx8 = new LabelTitleEx();
            this.listBoxScaleStatus = new Teltavik.Slp.UI.WinControls.CheckedListBoxEx();
            this.tabPage16 = new System.Windows.Forms.TabPage();
            this.comboExtraMsgForNutrText = new ComboBoxEx();
            this.labelTitleEx16 = new LabelTitleEx();
            this.cbxEnableVitamin = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitleEx15 = new LabelTitleEx();
            this.textContent3_17 = new System.Windows.Forms.TextBox();
            this.textContent2_17 = new System.Windows.Forms.TextBox();
            this.textContent1_17 = new System.Windows.Forms.TextBox();
            this.textTitle17 = new System.Windows.Forms.TextBox();
            this.textContent3_16 = new System.Windows.Forms.TextBox();
            this.textContent2_16 = new System.Windows.Forms.TextBox();
            this.textContent1_16 = new System.Windows.Forms.TextBox();
            this.textTitle16 = new System.Windows.Forms.TextBox();
            this.textContent3_15 = new System.Windows.Forms.TextBox();
            this.textContent2_15 = new System.Windows.Forms.TextBox();
            this.textContent1_15 = new System.Windows.Forms.TextBox();
            this.textTitle15 = new System.Windows.Forms.TextBox();
            this.textContent3_14 = new System.Windows.Forms.TextBox();
            this.textContent2_14 = new System.Windows.Forms.TextBox();
            this.textContent1_14 = new System.Windows.Forms.TextBox();
            this.textTitle14 = new System.Windows.Forms.TextBox();
            this.textContent3_13 = new System.Windows.Forms.TextBox();
            this.textContent2_13 = new System.Windows.Forms.TextBox();
            this.textContent1_13 = new System.Windows.Forms.TextBox();
            this.textTitle13 = new System.Windows.Forms.TextBox();
            this.textContent3_12 = new System.Windows.Forms.TextBox();
            this.textContent2_12 = new System.Windows.Forms.TextBox();
            this.textContent1_12 = new System.Windows.Forms.TextBox();
            this.textTitle12 = new System.Windows.Forms.TextBox();
            this.textContent3_11 = new System.Windows.Forms.TextBox();
            this.textContent2_11 = new System.Windows.Forms.TextBox();
            this.textContent1_11 = new System.Windows.Forms.TextBox();
            this.textTitle11 = new System.Windows.Forms.TextBox();
            this.textContent3_10 = new System.Windows.Forms.TextBox();
            this.textContent2_10 = new System.Windows.Forms.TextBox();
            this.textContent1_10 = new System.Windows.Forms.TextBox();
            this.textTitle10 = new System.Windows.Forms.TextBox();
            this.textContent3_9 = new System.Windows.Forms.TextBox();
            this.textContent2_9 = new System.Windows.Forms.TextBox();
            this.textContent1_9 = new System.Windows.Forms.TextBox();
            this.textTitle9 = new System.Windows.Forms.TextBox();
            this.textContent3_8 = new System.Windows.Forms.TextBox();
            this.textContent2_8 = new System.Windows.Forms.TextBox();
            this.textContent1_8 = new System.Windows.Forms.TextBox();
            this.textTitle8 = new System.Windows.Forms.TextBox();
            this.textContent3_7 = new System.Windows.Forms.TextBox();
            this.textContent2_7 = new System.Windows.Forms.TextBox();
            this.textContent1_7 = new System.Windows.Forms.TextBox();
            this.textTitle7 = new System.Windows.Forms.TextBox();
            this.textContent3_6 = new System.Windows.Forms.TextBox();
            this.textContent2_6 = new System.Windows.Forms.TextBox();
            this.textContent1_6 = new System.Windows.Forms.TextBox();
            this.textTitle6 = new System.Windows.Forms.TextBox();
            this.textContent3_5 = new System.Windows.Forms.TextBox();
            this.textContent2_5 = new System.Windows.Forms.TextBox();
            this.textContent1_5 = new System.Windows.Forms.TextBox();
            this.textTitle5 = new System.Windows.Forms.TextBox();
            this.textContent3_4 = new System.Windows.Forms.TextBox();
            this.textContent2_4 = new System.Windows.Forms.TextBox();
            this.textContent1_4 = new System.Windows.Forms.TextBox();
            this.textTitle4 = new System.Windows.Forms.TextBox();
            this.textContent3_3 = new System.Windows.Forms.TextBox();
            this.textContent2_3 = new System.Windows.Forms.TextBox();
            this.textContent1_3 = new System.Windows.Forms.TextBox();
            this.textTitle3 = new System.Windows.Forms.TextBox();
            this.textContent3_2 = new System.Windows.Forms.TextBox();
            this.textContent2_2 = new System.Windows.Forms.TextBox();
            this.textContent1_2 = new System.Windows.Forms.TextBox();
            this.textTitle2 = new System.Windows.Forms.TextBox();
            this.textContent3_1 = new System.Windows.Forms.TextBox();
            this.textTitle1 = new System.Windows.Forms.TextBox();
            this.textContent2_1 = new System.Windows.Forms.TextBox();
            this.textContent1_1 = new System.Windows.Forms.TextBox();
            this.labelTitleEx11 = new LabelTitleEx();
            this.labelTitleEx12 = new LabelTitleEx();
            this.labelTitleEx13 = new LabelTitleEx();
            this.labelTitleEx14 = new LabelTitleEx();
            this.textContentHdr3 = new System.Windows.Forms.TextBox();
            this.textContentHdr2 = new System.Windows.Forms.TextBox();
            this.textContentHdr1 = new System.Windows.Forms.TextBox();
            this.textTitleHdr = new System.Windows.Forms.TextBox();
            this.textNutr3 = new System.Windows.Forms.TextBox();
            this.textNutr2 = new System.Windows.Forms.TextBox();
            this.textNutr1 = new System.Windows.Forms.TextBox();
            this.labelTitleEx10 = new LabelTitleEx();
            this.tabPage17 = new System.Windows.Forms.TabPage();
            this.tabEx1 = new TabEx();
            this.tabPageForm1 = new System.Windows.Forms.TabPage();
            this.textPerTotalSugar1 = new System.Windows.Forms.TextBox();
            this.textPerPotassium1 = new System.Windows.Forms.TextBox();
            this.textPerIron1 = new System.Windows.Forms.TextBox();
            this.textPerCalcium1 = new System.Windows.Forms.TextBox();
            this.textPerVitaminD1 = new System.Windows.Forms.TextBox();
            this.textPerAddedSugar1 = new System.Windows.Forms.TextBox();
            this.textPerDietary1 = new System.Windows.Forms.TextBox();
            this.textPerCarbo1 = new System.Windows.Forms.TextBox();
            this.textPerSodium1 = new System.Windows.Forms.TextBox();
            this.textPerCholesterol1 = new System.Windows.Forms.TextBox();
            this.textPerSaturated1 = new System.Windows.Forms.TextBox();
            this.textPerTotalFat1 = new System.Windows.Forms.TextBox();
            this.textContPotassium1 = new System.Windows.Forms.TextBox();
            this.labelPotassium1 = new LabelTitleEx();
            this.textContIron1 = new System.Windows.Forms.TextBox();
            this.labelIron1 = new LabelTitleEx();
            this.textContCalcium1 = new System.Windows.Forms.TextBox();
            this.labelCalcium1 = new LabelTitleEx();
            this.textContVitaminD1 = new System.Windows.Forms.TextBox();
            this.labelVitaminD1 = new LabelTitleEx();
            this.textContProtein1 = new System.Windows.Forms.TextBox();
            this.labelProtein1 = new LabelTitleEx();
            this.textContAddedSugar1 = new System.Windows.Forms.TextBox();
            this.labelAddedSugar1 = new LabelTitleEx();
            this.textContTotalSugar1 = new System.Windows.Forms.TextBox();
            this.labelTotalSugar1 = new LabelTitleEx();
            this.textContDietary1 = new System.Windows.Forms.TextBox();
            this.labelDietary1 = new LabelTitleEx();
            this.textContCarbo1 = new System.Windows.Forms.TextBox();
            this.labelCarbo1 = new LabelTitleEx();
            this.textContSodium1 = new System.Windows.Forms.TextBox();
            this.labelSodium1 = new LabelTitleEx();
            this.textContCholesterol1 = new System.Windows.Forms.TextBox();
            this.labelCholesterol1 = new LabelTitleEx();
            this.textContTrans1 = new System.Windows.Forms.TextBox();
            this.labelTrans1 = new LabelTitleEx();
            this.textContSaturated1 = new System.Windows.Forms.TextBox();
            this.labelSaturated1 = new LabelTitleEx();
            this.textContTotalFat1 = new System.Windows.Forms.TextBox();
            this.labelTotalFat1 = new LabelTitleEx();
            this.textContCalories1 = new System.Windows.Forms.TextBox();
            this.labelCalories1 = new LabelTitleEx();
            this.labelPer1 = new LabelTitleEx();
            this.labelContent1 = new LabelTitleEx();
            this.textNutrTitle1 = new System.Windows.Forms.TextBox();
            this.labelTitle1 = new LabelTitleEx();
            this.tabPageForm2 = new System.Windows.Forms.TabPage();
            this.textPerTotalSugar2 = new System.Windows.Forms.TextBox();
            this.textPerPotassium2 = new System.Windows.Forms.TextBox();
            this.textPerIron2 = new System.Windows.Forms.TextBox();
            this.textPerCalcium2 = new System.Windows.Forms.TextBox();
            this.textPerVitaminD2 = new System.Windows.Forms.TextBox();
            this.textPerAddedSugar2 = new System.Windows.Forms.TextBox();
            this.textPerDietary2 = new System.Windows.Forms.TextBox();
            this.textPerCarbo2 = new System.Windows.Forms.TextBox();
            this.textPerSodium2 = new System.Windows.Forms.TextBox();
            this.textPerCholesterol2 = new System.Windows.Forms.TextBox();
            this.textPerSaturated2 = new System.Windows.Forms.TextBox();
            this.textPerTotalFat2 = new System.Windows.Forms.TextBox();
            this.textContPotassium2 = new System.Windows.Forms.TextBox();
            this.labelPotassium2 = new LabelTitleEx();
            this.textContIron2 = new System.Windows.Forms.TextBox();
            this.labelIron2 = new LabelTitleEx();
            this.textContCalcium2 = new System.Windows.Forms.TextBox();
            this.labelCalcium2 = new LabelTitleEx();
            this.textContVitaminD2 = new System.Windows.Forms.TextBox();
            this.labelVitaminD2 = new LabelTitleEx();
            this.textContProtein2 = new System.Windows.Forms.TextBox();
            this.labelProtein2 = new LabelTitleEx();
            this.textContAddedSugar2 = new System.Windows.Forms.TextBox();
            this.labelAddedSugar2 = new LabelTitleEx();
            this.textContTotalSugar2 = new System.Windows.Forms.TextBox();
            this.labelTotalSugar2 = new LabelTitleEx();
            this.textContDietary2 = new System.Windows.Forms.TextBox();
            this.labelDietary2 = new LabelTitleEx();
            this.textContCarbo2 = new System.Windows.Forms.TextBox();
            this.labelCarbo2 = new LabelTitleEx();
            this.textContSodium2 = new System.Windows.Forms.TextBox();
            this.labelSodium2 = new LabelTitleEx();
            this.textContCholesterol2 = new System.Windows.Forms.TextBox();
            this.labelCholesterol2 = new LabelTitleEx();
            this.textContTrans2 = new System.Windows.Forms.TextBox();
            this.labelTrans2 = new LabelTitleEx();
            this.textContSaturated2 = new System.Windows.Forms.TextBox();
            this.labelSaturated2 = new LabelTitleEx();
            this.textContTotalFat2 = new System.Windows.Forms.TextBox();
            this.labelTotalFat2 = new LabelTitleEx();
            this.textContCalories2 = new System.Windows.Forms.TextBox();
            this.labelCalories2 = new LabelTitleEx();
            this.labelPer2 = new LabelTitleEx();
            this.labelContent2 = new LabelTitleEx();
            this.textNutrTitle2 = new System.Windows.Forms.TextBox();
            this.labelTitle2 = new LabelTitleEx();
            this.tabPageFree = new System.Windows.Forms.TabPage();
            this.textFree5Title = new System.Windows.Forms.TextBox();
            this.textFree4Title = new System.Windows.Forms.TextBox();
            this.textFree3Title = new System.Windows.Forms.TextBox();
            this.textFree2Title = new System.Windows.Forms.TextBox();
            this.textFree1Title = new System.Windows.Forms.TextBox();
            this.textPerFree5 = new System.Windows.Forms.TextBox();
            this.textPerFree4 = new System.Windows.Forms.TextBox();
            this.textPerFree3 = new System.Windows.Forms.TextBox();
            this.textPerFree2 = new System.Windows.Forms.TextBox();
            this.textPerFree1 = new System.Windows.Forms.TextBox();
            this.textContFree5 = new System.Windows.Forms.TextBox();
            this.textContFree4 = new System.Windows.Forms.TextBox();
            this.textContFree3 = new System.Windows.Forms.TextBox();
            this.textContFree2 = new System.Windows.Forms.TextBox();
            this.textContFree1 = new System.Windows.Forms.TextBox();
            this.labelPer3 = new LabelTitleEx();
            this.labelContent3 = new LabelTitleEx();
            this.labelServeSize1 = new LabelTitleEx();
            this.textServeSize = new System.Windows.Forms.TextBox();
            this.textServePerPack = new System.Windows.Forms.TextBox();
            this.textServeSize2 = new System.Windows.Forms.TextBox();
            this.labelServePerPack = new LabelTitleEx();
            this.labelServeSize2 = new LabelTitleEx();
            this.tabPage18 = new System.Windows.Forms.TabPage();
            this.checkBoxCoOLImpMsgNo = new CheckBoxEx();
            this.checkBoxCoOLSkipTare = new CheckBoxEx();
            this.labelCoOL2ndFmtNo = new LabelTitleEx();
            this.textCoOL2ndFmtNo = new NumTextBoxCtrl();
            this.textCoOLDeptNo = new TextBox();
            this.labelCoOLDeptNo = new LabelTitleEx();
            this.labelCoOL2ndLabel = new LabelTitleEx();

            this.tabPage19 = new System.Windows.Forms.TabPage();
            this.textWarehouseNo = new NumTextBoxCtrl();
            this.labelTitleEx24 = new LabelTitleEx();

            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label59 = new LabelTitleEx();
            this.label60 = new LabelTitleEx();
            this.label57 = new LabelTitleEx();
            this.label58 = new LabelTitleEx();
            this.label55 = new LabelTitleEx();
            this.label56 = new LabelTitleEx();
            this.numTextBoxCtrl5 = new NumTextBoxCtrl();
            this.numTextBoxCtrl4 = new NumTextBoxCtrl();
            this.numTextBoxCtrl3 = new NumTextBoxCtrl();
            this.numTextBoxCtrl2 = new NumTextBoxCtrl();
            this.numTextBoxCtrl1 = new NumTextBoxCtrl();


            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage14.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.panelOsSplitSize.SuspendLayout();
            this.panelScaleCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown)).BeginInit();
            this.tabPage10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.groupBoxCmd.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPage12.SuspendLayout();

            this.tabPage13.SuspendLayout();
            this.tabPage15.SuspendLayout();
            this.tabPage16.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage17.SuspendLayout();
            this.tabEx1.SuspendLayout();
            this.tabPageForm1.SuspendLayout();
            this.tabPageForm2.SuspendLayout();
            this.tabPageFree.SuspendLayout();
            this.tabPage18.SuspendLayout();
            this.tabPage19.SuspendLayout();

            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ButtonEx.ButtonTypes.Ok;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(264, 403);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(332, 403);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage14);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            this.tabControl1.Controls.Add(this.tabPage9);
            this.tabControl1.Controls.Add(this.tabPage10);
            this.tabControl1.Controls.Add(this.tabPage11);
            this.tabControl1.Controls.Add(this.tabPage12);

            this.tabControl1.Controls.Add(this.tabPage13);
            this.tabControl1.Controls.Add(this.tabPage15);
            this.tabControl1.Controls.Add(this.tabPage16);
            this.tabControl1.Controls.Add(this.tabPage17);
            this.tabControl1.Controls.Add(this.tabPage18);

            this.tabControl1.Controls.Add(this.tabPage19);

            this.tabControl1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 17);
            this.tabControl1.Location = new System.Drawing.Point(8, 5);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(650, 387);
            this.tabControl1.TabIndex = 2;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage1.Controls.Add(this.numTextBoxMaxCommsLogSize);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.textPosFilePath);
            this.tabPage1.Controls.Add(this.labelPosFilePath);
            this.tabPage1.Controls.Add(this.buttonDisplayFont);
            this.tabPage1.Controls.Add(this.textCustomerCode);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.labelMaxExMsgRemarks);
            this.tabPage1.Controls.Add(this.comboBoxCountry);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.comboBoxModel);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.numTextBoxMaxPlu);
            this.tabPage1.Controls.Add(this.numTextBoxMaxStore);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.numTextBoxMaxCamp);
            this.tabPage1.Controls.Add(this.labelMaxScroll);
            this.tabPage1.Controls.Add(this.numTextBoxMaxScroll);
            this.tabPage1.Controls.Add(this.labelMaxExMsg);
            this.tabPage1.Controls.Add(this.numTextBoxMaxExMsg);
            this.tabPage1.Controls.Add(this.label20);
            this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage1.Location = new System.Drawing.Point(4, 55);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(642, 328);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "General #1";
            // 
            // numTextBoxMaxCommsLogSize
            // 
            this.numTextBoxMaxCommsLogSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMaxCommsLogSize.Location = new System.Drawing.Point(252, 109);
            this.numTextBoxMaxCommsLogSize.MaximumValue = 30;
            this.numTextBoxMaxCommsLogSize.MinimumValue = 1;
            this.numTextBoxMaxCommsLogSize.Name = "numTextBoxMaxCommsLogSize";
            this.numTextBoxMaxCommsLogSize.NumValue = 1;
            this.numTextBoxMaxCommsLogSize.Size = new System.Drawing.Size(36, 24);
            this.numTextBoxMaxCommsLogSize.TabIndex = 3;
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox6.Controls.Add(this.radioUni10Image);
            this.groupBox6.Controls.Add(this.radioUni8Image);
            this.groupBox6.Controls.Add(this.radioSrImage);
            this.groupBox6.Controls.Add(this.radioUni7Image);
            this.groupBox6.Controls.Add(this.radioNet4Image);
            this.groupBox6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox6.Location = new System.Drawing.Point(343, 231);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(287, 83);
            this.groupBox6.TabIndex = 13;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "PLU Image";
            // 
            // radioUni10Image
            // 
            this.radioUni10Image.AutoSize = true;
            this.radioUni10Image.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUni10Image.Location = new System.Drawing.Point(134, 60);
            this.radioUni10Image.Name = "radioUni10Image";
            this.radioUni10Image.Size = new System.Drawing.Size(109, 18);
            this.radioUni10Image.TabIndex = 14;
            this.radioUni10Image.TabStop = true;
            this.radioUni10Image.Text = "UNI-10 Image";
            this.radioUni10Image.UseVisualStyleBackColor = true;
            // 
            // radioUni8Image
            // 
            this.radioUni8Image.AutoSize = true;
            this.radioUni8Image.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUni8Image.Location = new System.Drawing.Point(8, 60);
            this.radioUni8Image.Name = "radioUni8Image";
            this.radioUni8Image.Size = new System.Drawing.Size(101, 18);
            this.radioUni8Image.TabIndex = 3;
            this.radioUni8Image.TabStop = true;
            this.radioUni8Image.Text = "UNI-8 Image";
            this.radioUni8Image.UseVisualStyleBackColor = true;
            // 
            // radioSrImage
            // 
            this.radioSrImage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioSrImage.Location = new System.Drawing.Point(134, 18);
            this.radioSrImage.Name = "radioSrImage";
            this.radioSrImage.Size = new System.Drawing.Size(88, 22);
            this.radioSrImage.TabIndex = 1;
            this.radioSrImage.Text = "SR Image";
            // 
            // radioUni7Image
            // 
            this.radioUni7Image.Checked = true;
            this.radioUni7Image.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUni7Image.Location = new System.Drawing.Point(8, 18);
            this.radioUni7Image.Name = "radioUni7Image";
            this.radioUni7Image.Size = new System.Drawing.Size(120, 22);
            this.radioUni7Image.TabIndex = 0;
            this.radioUni7Image.TabStop = true;
            this.radioUni7Image.Text = "Uni-7 Image";
            // 
            // radioNet4Image
            // 
            this.radioNet4Image.AutoSize = true;
            this.radioNet4Image.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioNet4Image.Location = new System.Drawing.Point(8, 40);
            this.radioNet4Image.Name = "radioNet4Image";
            this.radioNet4Image.Size = new System.Drawing.Size(150, 18);
            this.radioNet4Image.TabIndex = 2;
            this.radioNet4Image.TabStop = true;
            this.radioNet4Image.Text = "UNI-9/WM-AI Image";
            this.radioNet4Image.UseVisualStyleBackColor = true;
            // 
            // textPosFilePath
            // 
            this.textPosFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPosFilePath.Location = new System.Drawing.Point(441, 10);
            this.textPosFilePath.Name = "textPosFilePath";
            this.textPosFilePath.Size = new System.Drawing.Size(189, 21);
            this.textPosFilePath.TabIndex = 12;
            // 
            // labelPosFilePath
            // 
            this.labelPosFilePath.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPosFilePath.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPosFilePath.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPosFilePath.Location = new System.Drawing.Point(336, 14);
            this.labelPosFilePath.Name = "labelPosFilePath";
            this.labelPosFilePath.Size = new System.Drawing.Size(99, 17);
            this.labelPosFilePath.TabIndex = 11;
            this.labelPosFilePath.Text = "Pos File Path";
            // 
            // buttonDisplayFont
            // 
            this.buttonDisplayFont.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonDisplayFont.BackImage = null;
            this.buttonDisplayFont.ButtonType = ButtonEx.ButtonTypes.DisplayFont;
            this.buttonDisplayFont.Image = ((System.Drawing.Image)(resources.GetObject("buttonDisplayFont.Image")));
            this.buttonDisplayFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDisplayFont.Location = new System.Drawing.Point(256, 318);
            this.buttonDisplayFont.Name = "buttonDisplayFont";
            this.buttonDisplayFont.Size = new System.Drawing.Size(88, 27);
            this.buttonDisplayFont.TabIndex = 10;
            this.buttonDisplayFont.Text = "Display Font...";
            this.buttonDisplayFont.UseVisualStyleBackColor = false;
            this.buttonDisplayFont.Visible = false;
            this.buttonDisplayFont.Click += new System.EventHandler(this.buttonDisplayFont_Click);
            // 
            // textCustomerCode
            // 
            this.textCustomerCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textCustomerCode.Location = new System.Drawing.Point(168, 78);
            this.textCustomerCode.Name = "textCustomerCode";
            this.textCustomerCode.Size = new System.Drawing.Size(146, 21);
            this.textCustomerCode.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.comboLogLevel);
            this.groupBox1.Controls.Add(this.numTextBoxLogKeepDays);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(3, 168);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(311, 126);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Server Event Log";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(5, 46);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(109, 30);
            this.label19.TabIndex = 4;
            this.label19.Text = "Logging Level";
            // 
            // comboLogLevel
            // 
            this.comboLogLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLogLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboLogLevel.ItemHeight = 15;
            this.comboLogLevel.Location = new System.Drawing.Point(120, 44);
            this.comboLogLevel.Name = "comboLogLevel";
            this.comboLogLevel.Size = new System.Drawing.Size(181, 21);
            this.comboLogLevel.TabIndex = 0;
            // 
            // numTextBoxLogKeepDays
            // 
            this.numTextBoxLogKeepDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxLogKeepDays.Location = new System.Drawing.Point(199, 80);
            this.numTextBoxLogKeepDays.MaximumValue = 365;
            this.numTextBoxLogKeepDays.Name = "numTextBoxLogKeepDays";
            this.numTextBoxLogKeepDays.Size = new System.Drawing.Size(27, 22);
            this.numTextBoxLogKeepDays.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(5, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(187, 37);
            this.label5.TabIndex = 0;
            this.label5.Text = "Keep event log for";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(226, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 18);
            this.label6.TabIndex = 0;
            this.label6.Text = "days";
            // 
            // labelMaxExMsgRemarks
            // 
            this.labelMaxExMsgRemarks.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelMaxExMsgRemarks.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelMaxExMsgRemarks.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelMaxExMsgRemarks.Location = new System.Drawing.Point(336, 215);
            this.labelMaxExMsgRemarks.Name = "labelMaxExMsgRemarks";
            this.labelMaxExMsgRemarks.Size = new System.Drawing.Size(223, 18);
            this.labelMaxExMsgRemarks.TabIndex = 3;
            this.labelMaxExMsgRemarks.Text = "(Set 0 to use default)";
            // 
            // comboBoxCountry
            // 
            this.comboBoxCountry.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxCountry.ItemHeight = 15;
            this.comboBoxCountry.Location = new System.Drawing.Point(168, 14);
            this.comboBoxCountry.MaxDropDownItems = 30;
            this.comboBoxCountry.Name = "comboBoxCountry";
            this.comboBoxCountry.Size = new System.Drawing.Size(146, 21);
            this.comboBoxCountry.TabIndex = 0;
            this.comboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountry_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(5, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(106, 31);
            this.label3.TabIndex = 0;
            this.label3.Text = "Country";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(5, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 33);
            this.label4.TabIndex = 0;
            this.label4.Text = "Scale Model";
            // 
            // comboBoxModel
            // 
            this.comboBoxModel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxModel.ItemHeight = 15;
            this.comboBoxModel.Location = new System.Drawing.Point(168, 46);
            this.comboBoxModel.MaxDropDownItems = 30;
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Size = new System.Drawing.Size(146, 21);
            this.comboBoxModel.TabIndex = 1;
            this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(5, 111);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(204, 18);
            this.label7.TabIndex = 0;
            this.label7.Text = "Max. Comms Log Size";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(290, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(30, 18);
            this.label8.TabIndex = 0;
            this.label8.Text = "MB";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(336, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(212, 26);
            this.label9.TabIndex = 0;
            this.label9.Text = "Max. PLU No.";
            // 
            // numTextBoxMaxPlu
            // 
            this.numTextBoxMaxPlu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMaxPlu.Location = new System.Drawing.Point(554, 46);
            this.numTextBoxMaxPlu.MaximumValue = 99999999;
            this.numTextBoxMaxPlu.MinimumValue = 999;
            this.numTextBoxMaxPlu.Name = "numTextBoxMaxPlu";
            this.numTextBoxMaxPlu.NumValue = 999;
            this.numTextBoxMaxPlu.Size = new System.Drawing.Size(75, 22);
            this.numTextBoxMaxPlu.TabIndex = 5;
            // 
            // numTextBoxMaxStore
            // 
            this.numTextBoxMaxStore.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMaxStore.Location = new System.Drawing.Point(554, 81);
            this.numTextBoxMaxStore.MaximumValue = 99999999;
            this.numTextBoxMaxStore.MinimumValue = 1;
            this.numTextBoxMaxStore.Name = "numTextBoxMaxStore";
            this.numTextBoxMaxStore.NumValue = 1;
            this.numTextBoxMaxStore.Size = new System.Drawing.Size(75, 22);
            this.numTextBoxMaxStore.TabIndex = 6;
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(336, 81);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(212, 34);
            this.label10.TabIndex = 0;
            this.label10.Text = "Max. Store No.";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(336, 115);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(212, 34);
            this.label11.TabIndex = 0;
            this.label11.Text = "Max. Campaign No.";
            // 
            // numTextBoxMaxCamp
            // 
            this.numTextBoxMaxCamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMaxCamp.Location = new System.Drawing.Point(554, 114);
            this.numTextBoxMaxCamp.MaximumValue = 99999999;
            this.numTextBoxMaxCamp.MinimumValue = 1;
            this.numTextBoxMaxCamp.Name = "numTextBoxMaxCamp";
            this.numTextBoxMaxCamp.NumValue = 1;
            this.numTextBoxMaxCamp.Size = new System.Drawing.Size(75, 22);
            this.numTextBoxMaxCamp.TabIndex = 7;
            // 
            // labelMaxScroll
            // 
            this.labelMaxScroll.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelMaxScroll.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelMaxScroll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelMaxScroll.Location = new System.Drawing.Point(336, 149);
            this.labelMaxScroll.Name = "labelMaxScroll";
            this.labelMaxScroll.Size = new System.Drawing.Size(212, 34);
            this.labelMaxScroll.TabIndex = 0;
            this.labelMaxScroll.Text = "Max. Scroll Msg No.";
            // 
            // numTextBoxMaxScroll
            // 
            this.numTextBoxMaxScroll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMaxScroll.Location = new System.Drawing.Point(554, 148);
            this.numTextBoxMaxScroll.MaximumValue = 99999999;
            this.numTextBoxMaxScroll.MinimumValue = 1;
            this.numTextBoxMaxScroll.Name = "numTextBoxMaxScroll";
            this.numTextBoxMaxScroll.NumValue = 1;
            this.numTextBoxMaxScroll.Size = new System.Drawing.Size(75, 22);
            this.numTextBoxMaxScroll.TabIndex = 8;
            // 
            // labelMaxExMsg
            // 
            this.labelMaxExMsg.BackColor = System.Drawing.Color.WhiteSmoke;
            InitializeComponentPart2(); InitializeComponentPart3(); InitializeComponentPart4(); InitializeComponentPart5(); InitializeComponentPart6();
        }

        #endregion
    }
}
