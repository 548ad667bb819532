/*
 * Holds the state of a settings form derived from FormEx. Two public reference fields carry an
 * SlpClient and an SlpGeneralSetup. Two public flags start false, and two private flags sit beside
 * them. The rest are private control fields: tab pages, labels, check lists, combo boxes, numeric
 * boxes, text boxes and radio buttons, declared roughly in tab-page groups. No logic or event
 * wiring appears among these declarations, so the order of calls on the form is set by code that
 * uses these fields, not by the fields themselves.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.ServiceProcess;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.WinControls;
using Microsoft.Win32;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditGeneralSetup : Teltavik.Slp.UI.WinControls.FormEx
	{
		/// <summary>
		/// Public field with no initializer, so it is null until something assigns it; any code
		/// that reads it before assignment gets null, and nothing here checks assignments.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Same rule as the client field above: a plain public field, null until set, and
		/// replaceable by any code holding the form reference, because there is no property or
		/// validation in between.
		/// </summary>
		public SlpGeneralSetup m_GeneralSetup;
		/// <summary>
		/// The explicit false matches the default for a bool field, so the form begins with this
		/// flag cleared whether or not the initializer stays.
		/// </summary>
		public bool m_IsRequiredRestartDalleZo = false;
        /// <summary>
        /// Starts false like the flag above; being public, callers can read or set it directly on
        /// the form instance.
        /// </summary>
        public bool m_bCreateFirstTimeFile = false;

        /// <summary>
        /// Private and uninitialized, so it is false by default and only this class can change it;
        /// it is not visible to callers of the form.
        /// </summary>
        private bool m_bOldEnablePricerEsl;
        /// <summary>
        /// Same as the flag above: private, false until assigned inside this class. Keep the name
        /// as written when searching for its uses.
        /// </summary>
        private bool m_bOldExportIz7000TranDataToCsv;

		/// <summary>
		/// Controls from here down are private, so only this class touches them directly; outside
		/// code reaches the form's data only through the public m_ fields above.
		/// </summary>
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		private Teltavik.Slp.UI.WinControls.TabEx tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private Teltavik.Slp.UI.WinControls.CheckedListBoxEx listBoxOperations;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxCountry;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxModel;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
		/// <summary>
		/// The log keep-days, comms-log size and max-count inputs use NumTextBoxCtrl rather than
		/// plain TextBox.
		/// </summary>
		private NumTextBoxCtrl numTextBoxLogKeepDays;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label7;
		private NumTextBoxCtrl numTextBoxMaxCommsLogSize;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label8;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
		private NumTextBoxCtrl numTextBoxMaxPlu;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label10;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label11;
		private NumTextBoxCtrl numTextBoxMaxStore;
		private NumTextBoxCtrl numTextBoxMaxCamp;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelMaxScroll;
		private NumTextBoxCtrl numTextBoxMaxScroll;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelMaxExMsg;
		private NumTextBoxCtrl numTextBoxMaxExMsg;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label14;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label15;
		private Teltavik.Slp.UI.WinControls.ListViewEx listViewZoneFields;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonAddField;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonRemoveField;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelMaxExMsgRemarks;
		private ColumnHeader columnHeader1;
        private CheckedListBoxEx listBoxReports;
        private LabelTitleEx label17;
		/// <summary>
		/// Fully qualified for the reason noted at the imports; a WinForms Timer raises Tick on the
		/// UI thread, so its handlers may touch these controls without marshalling.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TabPage tabPage4;
        private CheckedListBoxEx checkedListBoxGeneral;
        private LabelTitleEx label18;
        private SelectionListControl selectionListPriceZones;
        private System.Windows.Forms.TabPage tabPage5;
        private CheckedListBoxEx checkedListBoxPluSearch;
        private GroupBoxEx groupBox1;
        private LabelTitleEx label19;
        private ComboBoxEx comboLogLevel;
        private LabelTitleEx label20;
        private TextBox textCustomerCode;
        private LabelTitleEx label21;
        private ButtonEx buttonDisplayFont;
		private System.Windows.Forms.TextBox textPosFilePath;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelPosFilePath;
        private System.Windows.Forms.TabPage tabPage6;
		private Teltavik.Slp.UI.WinControls.CheckBoxEx checkBoxUseMsg28;
        private CheckBoxEx checkBoxUseNutrition;
        private GroupBoxEx groupBox4;
        private NumTextBoxCtrl numTextBoxJournalKeepDays;
        private LabelTitleEx label26;
        private LabelTitleEx label27;
        private GroupBoxEx groupBox3;
        private CheckBoxEx checkBoxPrintHead;
        private ButtonEx buttonClearPrintHead;
        private System.Windows.Forms.TabPage tabPage7;
        private LabelTitleEx label25;
        private LabelTitleEx label30;
        private LabelTitleEx label31;
        private LabelTitleEx label32;
        private ComboBoxEx comboBoxBackup;
        private NumTextBoxCtrl numTextBoxChangeBefore;
        private NumTextBoxCtrl numTextBoxChangeNumber;
        private LabelTitleEx label28;
        private TextBox textBox1;
        private System.Windows.Forms.TabPage tabPage8;
        private GroupBoxEx groupBox5;
        private LabelTitleEx label29;
        private LabelTitleEx label33;
        private LabelTitleEx label34;
        private LabelTitleEx label35;
        private LabelTitleEx label36;
        private ComboBoxEx cbx_Exmsg1;
        private ComboBoxEx cbx_Exmsg3;
        private ComboBoxEx cbx_Exmsg2;
        private ComboBoxEx cbx_Coupons;
        private System.Windows.Forms.TabPage tabPage9;
        private LabelTitleEx label37;
        private LabelTitleEx label38;
        private NumTextBoxCtrl numTextCommLink;
        private CheckBoxEx checkBoxScaleCheck;
        /// <summary>
        /// NumericUpDown holds a decimal Value kept within its Minimum and Maximum, so code reading
        /// it as an integer must convert it.
        /// </summary>
        private NumericUpDown numericUpDown;
        private LabelTitleEx label39;
        private Panel panelScaleCheck;
        private GroupBoxEx groupBox6;
        /// <summary>
        /// These image-type radio buttons, along with the two declared near the end of the list,
        /// are all RadioButtonEx; WinForms clears sibling radio buttons that share one parent
        /// container, so exclusivity depends on which container each is placed in.
        /// </summary>
        private RadioButtonEx radioUni7Image;
        private RadioButtonEx radioSrImage;
        private RadioButtonEx radioNet4Image;
        private System.Windows.Forms.TabPage tabPage10;
        private GroupBoxEx groupBox7;
        private RadioButtonEx radioGrouping;
        private RadioButtonEx radioNonGrouping;
        private RadioButtonEx radioMRW;
        private LabelTitleEx label48;
        private LabelTitleEx label49;
        /// <summary>
        /// Two more NumericUpDown inputs; as above, their values are decimals clamped to each
        /// control's own range.
        /// </summary>
        private NumericUpDown numericUpDown1;
        private NumericUpDown numericUpDown2;
        private LabelTitleEx label50;
        private System.Windows.Forms.TabPage tabPage11;
        private GroupBoxEx groupBoxCmd;
        private LabelTitleEx label40;
        private GroupBoxEx groupBox8;
        private LabelTitleEx label41;
        private TextBox textValueAdd;
        private LabelTitleEx label42;
        private LabelTitleEx label43;
        private LabelTitleEx label44;
        private TextBox textValueUpd;
        private TextBox textValueDel;
        private LabelTitleEx label45;
        private LabelTitleEx label46;
        private LabelTitleEx label47;
        private TextBox textCmdColName;
        private CheckedListBoxEx listBoxTables;
        /// <summary>
        /// IContainer is the slot WinForms designer code uses to track non-visual components so
        /// they are disposed with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPage12;
        private LabelTitleEx label51;
        private TextBox textLogo;
        private ButtonEx btnSelectLogo;
        private LabelTitleEx label52;
        private LabelTitleEx label53;
        private System.Windows.Forms.TabPage tabPage13;
        /// <summary>
        /// The Iz-prefixed labels and boxes from here to the max-item box form one block of numeric
        /// settings inputs declared together.
        /// </summary>
        private LabelTitleEx lblIzMaxBlendDetailNo;
        private NumTextBoxCtrl numTextBoxBlendDetailNo;
        private LabelTitleEx lblIzServerPort;
        private NumTextBoxCtrl numTextBoxSocketPort;
        private LabelTitleEx lblIzSecond2;
        private LabelTitleEx lblIzAnswerFileCheckTimeOut;
        private NumTextBoxCtrl numTextBoxAnswerTimeout;
        private LabelTitleEx lblIzSecond1;
        private LabelTitleEx lblIzCommunicationTimeout;
        private NumTextBoxCtrl numTextBoxCommTimeout;
        private LabelTitleEx lblIzMaxItemNo;
        private NumTextBoxCtrl numTextBoxMaxItem;
        private LabelTitleEx label59;
        /// <summary>
        /// Five generically named numeric boxes, numbered 1 to 5, are declared in descending order
        /// among their labels; any code that pairs them must do so by name, since nothing here
        /// groups them.
        /// </summary>
        private NumTextBoxCtrl numTextBoxCtrl5;
        private LabelTitleEx label60;
        private NumTextBoxCtrl numTextBoxCtrl4;
        private LabelTitleEx label57;
        private LabelTitleEx label58;
        private NumTextBoxCtrl numTextBoxCtrl3;
        private LabelTitleEx label55;
        private LabelTitleEx label56;
        private NumTextBoxCtrl numTextBoxCtrl2;
        private NumTextBoxCtrl numTextBoxCtrl1;
        private TextBox textTiltleName;
        private LabelTitleEx label54;
        private System.Windows.Forms.TabPage tabPage14;
        private LabelTitleEx labelTitleEx1;
        private ComboBoxEx comboFreeMsgForNet4;
        private LabelTitleEx labelTitleEx2;
        private ButtonEx btnSelectBackupDir;
        private TextBox textBackupDir;
        private LabelTitleEx labelTitleEx3;
        private ButtonEx btnSelectLogDir;
        private TextBox textLogDir;
        /// <summary>
        /// The user id and password boxes are plain TextBox fields; whether input is masked depends
        /// on how each box is set up, not on its declared type.
        /// </summary>
        private TextBox textUserId_Backup;
        private TextBox textPassword_Backup;
        private LabelTitleEx labelTitleEx5;
        private LabelTitleEx labelTitleEx4;
        private TextBox textPassword_Log;
        private TextBox textUserId_Log;
        private LabelTitleEx labelTitleEx6;
        private LabelTitleEx labelTitleEx7;
        /// <summary>
        /// These two group boxes are plain System.Windows.Forms.GroupBox, unlike the GroupBoxEx
        /// fields elsewhere in the list.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.TabPage tabPage15;
        private LabelTitleEx labelTitleEx8;
        private CheckedListBoxEx listBoxScaleStatus;
        private ButtonEx buttonZoneGroup;
        private LabelTitleEx labelTitleEx9;
        private System.Windows.Forms.TabPage tabPage16;
        private LabelTitleEx labelTitleEx10;
        private TextBox textNutr1;
        private TextBox textNutr3;
        private TextBox textNutr2;
        private LabelTitleEx labelTitleEx11;
        private LabelTitleEx labelTitleEx12;
        private LabelTitleEx labelTitleEx13;
        private LabelTitleEx labelTitleEx14;
        private TextBox textContentHdr3;
        private TextBox textContentHdr2;
        private TextBox textContentHdr1;
        private TextBox textTitleHdr;
        private System.Windows.Forms.Panel panel1;
        private LabelTitleEx labelTitleEx15;
        /// <summary>
        /// From here the form declares seventeen numbered rows, 17 down to 1, each with one title
        /// box and three content boxes named textContentK_N; because they are separate fields
        /// rather than an array, code that walks the rows has to name each field.
        /// </summary>
        private TextBox textContent3_17;
        private TextBox textContent2_17;
        private TextBox textContent1_17;
        private TextBox textTitle17;
        private TextBox textContent3_16;
        private TextBox textContent2_16;
        private TextBox textContent1_16;
        private TextBox textTitle16;
        private TextBox textContent3_15;
        private TextBox textContent2_15;
        private TextBox textContent1_15;
        private TextBox textTitle15;
        private TextBox textContent3_14;
        private TextBox textContent2_14;
        private TextBox textContent1_14;
        private TextBox textTitle14;
        private TextBox textContent3_13;
        private TextBox textContent2_13;
        private TextBox textContent1_13;
        private TextBox textTitle13;
        private TextBox textContent3_12;
        private TextBox textContent2_12;
        private TextBox textContent1_12;
        private TextBox textTitle12;
        private TextBox textContent3_11;
        private TextBox textContent2_11;
        private TextBox textContent1_11;
        private TextBox textTitle11;
        private TextBox textContent3_10;
        private TextBox textContent2_10;
        private TextBox textContent1_10;
        private TextBox textTitle10;
        private TextBox textContent3_9;
        private TextBox textContent2_9;
        private TextBox textContent1_9;
        private TextBox textTitle9;
        private TextBox textContent3_8;
        private TextBox textContent2_8;
        private TextBox textContent1_8;
        private TextBox textTitle8;
        private TextBox textContent3_7;
        private TextBox textContent2_7;
        private TextBox textContent1_7;
        private TextBox textTitle7;
        private TextBox textContent3_6;
        private TextBox textContent2_6;
        private TextBox textContent1_6;
        private TextBox textTitle6;
        private TextBox textContent3_5;
        private TextBox textContent2_5;
        private TextBox textContent1_5;
        private TextBox textTitle5;
        private TextBox textContent3_4;
        private TextBox textContent2_4;
        private TextBox textContent1_4;
        private TextBox textTitle4;
        private TextBox textContent3_3;
        private TextBox textContent2_3;
        private TextBox textContent1_3;
        private TextBox textTitle3;
        private TextBox textContent3_2;
        private TextBox textContent2_2;
        private TextBox textContent1_2;
        private TextBox textTitle2;
        /// <summary>
        /// Row 1 is declared in a different order from the rows above (title between the third and
        /// second content boxes), but the field set per row is the same.
        /// </summary>
        private TextBox textContent3_1;
        private TextBox textTitle1;
        private TextBox textContent2_1;
        private TextBox textContent1_1;
        private LabelTitleEx labelTitleEx16;
        private System.Windows.Forms.CheckBox cbxEnableVitamin;
        private ComboBoxEx comboExtraMsgForNutrText;
        private ComboBoxEx comboBoxDefaultMenu;
        private LabelTitleEx labelTitleEx17;
        private CheckBoxEx cbxEnableLastRecvDateTime;
        private CheckBoxEx cbxEnableLastSendDateTime;
        private ComboBoxEx comboTranFileFormat;
        private LabelTitleEx lblTranFileFormat;
        private GroupBoxEx groupBoxEx1;
        private TextBox textVAT;
        private TextBox textCurrency;
        private LabelTitleEx labelTitleEx20;
        private LabelTitleEx labelTitleEx19;
        private System.Windows.Forms.TabPage tabPage17;
        private LabelTitleEx labelServeSize1;
        private TextBox textServeSize;
        private TextBox textServePerPack;
        private TextBox textServeSize2;
        private LabelTitleEx labelServePerPack;
        private LabelTitleEx labelServeSize2;
        private TabEx tabEx1;
        private System.Windows.Forms.TabPage tabPageForm1;
        /// <summary>
        /// Nutrition form 1 has fifteen content boxes but only eleven per-value boxes here, plus
        /// textPerTotalSugar1 declared much later; protein, trans and calories have content boxes
        /// with no matching per-value box.
        /// </summary>
        private TextBox textPerPotassium1;
        private TextBox textPerIron1;
        private TextBox textPerCalcium1;
        private TextBox textPerVitaminD1;
        private TextBox textPerAddedSugar1;
        private TextBox textPerDietary1;
        private TextBox textPerCarbo1;
        private TextBox textPerSodium1;
        private TextBox textPerCholesterol1;
        private TextBox textPerSaturated1;
        private TextBox textPerTotalFat1;
        private TextBox textContPotassium1;
        private LabelTitleEx labelPotassium1;
        private TextBox textContIron1;
        private LabelTitleEx labelIron1;
        private TextBox textContCalcium1;
        private LabelTitleEx labelCalcium1;
        private TextBox textContVitaminD1;
        private LabelTitleEx labelVitaminD1;
        private TextBox textContProtein1;
        private LabelTitleEx labelProtein1;
        private TextBox textContAddedSugar1;
        private LabelTitleEx labelAddedSugar1;
        private TextBox textContTotalSugar1;
        private LabelTitleEx labelTotalSugar1;
        private TextBox textContDietary1;
        private LabelTitleEx labelDietary1;
        private TextBox textContCarbo1;
        private LabelTitleEx labelCarbo1;
        private TextBox textContSodium1;
        private LabelTitleEx labelSodium1;
        private TextBox textContCholesterol1;
        private LabelTitleEx labelCholesterol1;
        private TextBox textContTrans1;
        private LabelTitleEx labelTrans1;
        private TextBox textContSaturated1;
        private LabelTitleEx labelSaturated1;
        private TextBox textContTotalFat1;
        private LabelTitleEx labelTotalFat1;
        private TextBox textContCalories1;
        private LabelTitleEx labelCalories1;
        private LabelTitleEx labelPer1;
        private LabelTitleEx labelContent1;
        private TextBox textNutrTitle1;
        private LabelTitleEx labelTitle1;
        private System.Windows.Forms.TabPage tabPageForm2;
        /// <summary>
        /// Nutrition form 2 mirrors form 1 field for field, including the later textPerTotalSugar2,
        /// so a change to one form's fields usually needs the same change in the other.
        /// </summary>
        private TextBox textPerPotassium2;
        private TextBox textPerIron2;
        private TextBox textPerCalcium2;
        private TextBox textPerVitaminD2;
        private TextBox textPerAddedSugar2;
        private TextBox textPerDietary2;
        private TextBox textPerCarbo2;
        private TextBox textPerSodium2;
        private TextBox textPerCholesterol2;
        private TextBox textPerSaturated2;
        private TextBox textPerTotalFat2;
        private TextBox textContPotassium2;
        private LabelTitleEx labelPotassium2;
        private TextBox textContIron2;
        private LabelTitleEx labelIron2;
        private TextBox textContCalcium2;
        private LabelTitleEx labelCalcium2;
        private TextBox textContVitaminD2;
        private LabelTitleEx labelVitaminD2;
        private TextBox textContProtein2;
        private LabelTitleEx labelProtein2;
        private TextBox textContAddedSugar2;
        private LabelTitleEx labelAddedSugar2;
        private TextBox textContTotalSugar2;
        private LabelTitleEx labelTotalSugar2;
        private TextBox textContDietary2;
        private LabelTitleEx labelDietary2;
        private TextBox textContCarbo2;
        private LabelTitleEx labelCarbo2;
        private TextBox textContSodium2;
        private LabelTitleEx labelSodium2;
        private TextBox textContCholesterol2;
        private LabelTitleEx labelCholesterol2;
        private TextBox textContTrans2;
        private LabelTitleEx labelTrans2;
        private TextBox textContSaturated2;
        private LabelTitleEx labelSaturated2;
        private TextBox textContTotalFat2;
        private LabelTitleEx labelTotalFat2;
        private TextBox textContCalories2;
        private LabelTitleEx labelCalories2;
        private LabelTitleEx labelPer2;
        private LabelTitleEx labelContent2;
        private TextBox textNutrTitle2;
        private LabelTitleEx labelTitle2;
        private System.Windows.Forms.TabPage tabPageFree;
        /// <summary>
        /// The free section has five per-value and five content boxes; their five title boxes are
        /// declared separately further down.
        /// </summary>
        private TextBox textPerFree5;
        private TextBox textPerFree4;
        private TextBox textPerFree3;
        private TextBox textPerFree2;
        private TextBox textPerFree1;
        private TextBox textContFree5;
        private TextBox textContFree4;
        private TextBox textContFree3;
        private TextBox textContFree2;
        private TextBox textContFree1;
        private LabelTitleEx labelPer3;
        private LabelTitleEx labelContent3;
        private LabelTitleEx labelTitleEx21;
        private NumTextBoxCtrl numTextBoxPluLineNo;
        private System.Windows.Forms.TabPage tabPage18;
        /// <summary>
        /// The CoOL-named check boxes, second format number and department number fields are
        /// declared together here; the department number is a plain TextBox while the format number
        /// is a NumTextBoxCtrl.
        /// </summary>
        private CheckBoxEx checkBoxCoOLImpMsgNo;
        private CheckBoxEx checkBoxCoOLSkipTare;
        private LabelTitleEx labelCoOL2ndFmtNo;
        private NumTextBoxCtrl textCoOL2ndFmtNo;
        private TextBox textCoOLDeptNo;
        private LabelTitleEx labelCoOLDeptNo;
        private LabelTitleEx labelCoOL2ndLabel;
        private LabelTitleEx labelTitleEx22;
        private LabelTitleEx labelTitleEx23;
        private NumTextBoxCtrl numTextRecvTimeout;
        private System.Windows.Forms.TabPage tabPage19;
        private NumTextBoxCtrl textWarehouseNo;
        private LabelTitleEx labelTitleEx24;
        /// <summary>
        /// Titles for free rows 1 to 5 pair by number with the per-value and content boxes declared
        /// above.
        /// </summary>
        private TextBox textFree1Title;
        private TextBox textFree5Title;
        private TextBox textFree4Title;
        private TextBox textFree3Title;
        private TextBox textFree2Title;
        /// <summary>
        /// These two per-value boxes complete the total-sugar row of each nutrition form, although
        /// they are declared far from the rest of those forms.
        /// </summary>
        private TextBox textPerTotalSugar1;
        private TextBox textPerTotalSugar2;
        private LabelTitleEx labelTitleEx26;
        private NumTextBoxCtrl numTextOsSplitSize;
        private LabelTitleEx labelTitleEx25;
        private Panel panelOsSplitSize;
        private CheckBoxEx checkBoxIzCsvCheck;
        private LabelTitleEx labelTitleEx18;
        private LabelTitleEx labelTitleEx27;
        private NumTextBoxCtrl numTextBoxScaleRefreshInterval;
        /// <summary>
        /// Two more image-type radio buttons; see the note on the earlier group for how exclusivity
        /// is decided.
        /// </summary>
        private RadioButtonEx radioUni8Image;
        private RadioButtonEx radioUni10Image;
        /// <summary>
        /// The last control field, a numeric box, is declared after the image radio buttons rather
        /// than with the other port and timeout inputs.
        /// </summary>
        private NumTextBoxCtrl numTextBoxRecPortNo;
	}
}
