/*
 * Shows and edits the label format settings for one scale model in a dialog. The caller sets
 * m_SlpClient and m_ScaleModel before the form loads. The Load handler fetches the SST_LABELFORMAT
 * list through GetSetupObject with its lock flag set, then picks or creates the entry for that
 * model, releases the lock with LockSetupObject and copies the entry into the numeric boxes and
 * check boxes. Each button handler fetches the list again, changes the model's entry from the
 * boxes, a file or a sub-dialog, writes the list back with PutSetupObject (except Save to File),
 * and unlocks. A text dump formats the Load-time entry and its three tables into fixed-width
 * columns.
 */
namespace Teltavik.Slp.SlpClientTools
{
	#region using
	using System;
	using System.IO;
	using System.Diagnostics;
	using System.ServiceProcess;
	using System.Text;
	using System.Drawing;
	using System.Data;
	using System.Collections;
	using System.Windows.Forms;

	using Teltavik.Slp.Setup;
	using Teltavik.Slp.UI;
	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.ScaleDb;
	using Teltavik.Slp.Utils;
	using Teltavik.Slp.AppLogic;
	using System.IO.Ports;
	using Teltavik.Slp.Resource;

	#endregion

	/// <summary>
	/// EditLabelFormatsetup 的摘要说明。
	/// </summary>
    public class EditLabelFormatSetup : FormEx
    {
        /// <summary>
        /// Client for every fetch, store and unlock of the setup list. It is public and Load reads
        /// it straight away, so the caller has to assign it before the form is shown.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// The scale model whose entry this form edits. Every handler passes it to
        /// GetSetupForScale, and Load shows its name in labelScaleModel. Like m_SlpClient, it must
        /// be set before the form loads.
        /// </summary>
        public SlpScaleModel m_ScaleModel;
        /// <summary>
        /// The list fetched in Load. The button handlers do not use this field; each one fetches
        /// the list again into a local variable.
        /// </summary>
        private SlpSetupLabelList m_SlpSetupLabelList;   //The label setup for all scales
        /// <summary>
        /// The entry for m_ScaleModel that Load found or created. DumpFile and the print id name
        /// lookup read from it. The button handlers declare locals with the same name, which hide
        /// this field, so their changes never pass through it.
        /// </summary>
        private SlpSetupLabel m_SlpSetupLabel;                             //Setup data object for specified scale
        /// <summary>
        /// The UNI9 entry. Load looks it up only after it had to create a missing FDM or UNI7
        /// entry. If found, its values fill the boxes in place of the new entry's values.
        /// </summary>
        private SlpSetupLabel m_SlpSetupLabel_UNI9;                             //Setup data object for specified scale
        /// <summary>
        /// The WMAI entry. Load looks it up only after it had to create a missing FDT entry, and
        /// uses it the same way as the UNI9 entry.
        /// </summary>
        private SlpSetupLabel m_SlpSetupLabel_WMAI;                             //Setup data object for specified scale
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label7;
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox2;
        private Teltavik.Slp.UI.WinControls.GroupBoxEx groupBox3;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label8;
        private NumTextBoxCtrl numTextUnitPacketSize;
        private NumTextBoxCtrl numTextUnitPerLabel;
        private NumTextBoxCtrl numTextMinLabelNo;
        private NumTextBoxCtrl numTextMaxLabelNo;
        private NumTextBoxCtrl numTextMaxLabelWidth;
        private NumTextBoxCtrl numTextMaxLabelHeight;
        /// <summary>
        /// Shows its value in hex because InitializeComponent sets HexFormat. Both save paths cast
        /// its value to byte before putting it into the entry.
        /// </summary>
        private NumTextBoxCtrl numTextDefaultTitleFont;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelScaleModel;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonUnitPropertiesSetup;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonUnitTypeSetup;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonPrintIDSetup;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave2File;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonLoadFromFile;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDumptoText;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonLoadFromOld;
        private Teltavik.Slp.UI.WinControls.CheckBoxEx checkBoxIsPrinter;
        private Teltavik.Slp.UI.WinControls.CheckBoxEx checkBoxIncludeName;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label10;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label11;
        private NumTextBoxCtrl numTextDefaultLabelWidth;
        private NumTextBoxCtrl numTextDefaultLabelHeight;
        /// <summary>
        /// Load disables this box for the EMZ and FDP models. The asterisk in its caption points to
        /// the note in label12.
        /// </summary>
        private NumTextBoxCtrl numTextMaxLogoMemoryArea;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label12;
        private LabelTitleEx label13;
        /// <summary>
        /// Max title number box. buttonSave_Click is the only handler that writes it back, and Load
        /// From File does not refresh it.
        /// </summary>
        private NumTextBoxCtrl numTextMaxTitleNo;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        public EditLabelFormatSetup()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the controls it walks already exist. Called
            // before that, it would find an empty control collection.
            ResourceManage.ChangeControlText(base.Controls);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true, that is on an explicit
            // Dispose and not from a finalizer. The base call then disposes the form itself.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditLabelFormatSetup));
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.checkBoxIncludeName = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.numTextMaxTitleNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label13 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextDefaultLabelWidth = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.numTextDefaultLabelHeight = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextMaxLogoMemoryArea = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.checkBoxIsPrinter = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.numTextUnitPacketSize = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextUnitPerLabel = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.numTextMinLabelNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextMaxLabelNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextMaxLabelWidth = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextMaxLabelHeight = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextDefaultTitleFont = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.groupBox2 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.buttonUnitPropertiesSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonUnitTypeSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonPrintIDSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.groupBox3 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.buttonLoadFromOld = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonSave2File = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonDumptoText = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonLoadFromFile = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelScaleModel = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.fullBackground;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.Location = new System.Drawing.Point(418, 414);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 6;
			this.buttonClose.Text = "&Close";
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.noBackground;
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.Location = new System.Drawing.Point(350, 414);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 5;
			this.buttonSave.Text = "&Save";
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox1.Controls.Add(this.checkBoxIncludeName);
			this.groupBox1.Controls.Add(this.numTextMaxTitleNo);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.label12);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.numTextDefaultLabelWidth);
			this.groupBox1.Controls.Add(this.numTextDefaultLabelHeight);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.numTextMaxLogoMemoryArea);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.checkBoxIsPrinter);
			this.groupBox1.Controls.Add(this.numTextUnitPacketSize);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.numTextUnitPerLabel);
			this.groupBox1.Controls.Add(this.numTextMinLabelNo);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.numTextMaxLabelNo);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.numTextMaxLabelWidth);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.numTextMaxLabelHeight);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.numTextDefaultTitleFont);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox1.Location = new System.Drawing.Point(13, 28);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(327, 380);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "General Settings";
            // 
            // checkBoxIncludeName
            // 
            this.checkBoxIncludeName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxIncludeName.Location = new System.Drawing.Point(16, 348);
			this.checkBoxIncludeName.Name = "checkBoxIncludeName";
			this.checkBoxIncludeName.Size = new System.Drawing.Size(296, 26);
			this.checkBoxIncludeName.TabIndex = 24;
			this.checkBoxIncludeName.Text = "Include Name Unit in Label?";
            // 
            // numTextMaxTitleNo
            // 
            this.numTextMaxTitleNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextMaxTitleNo.Location = new System.Drawing.Point(234, 258);
			this.numTextMaxTitleNo.Name = "numTextMaxTitleNo";
			this.numTextMaxTitleNo.Size = new System.Drawing.Size(80, 22);
			this.numTextMaxTitleNo.TabIndex = 21;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label13.Location = new System.Drawing.Point(13, 260);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(220, 21);
			this.label13.TabIndex = 20;
			this.label13.Text = "Max. Title No.";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label12.Location = new System.Drawing.Point(6, 282);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(306, 43);
			this.label12.TabIndex = 22;
			this.label12.Text = "* Not applicable for EMZ,FDP,WPL and some AC-4000 models";
			this.label12.Click += new System.EventHandler(this.label12_Click);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(13, 188);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(220, 21);
			this.label9.TabIndex = 14;
			this.label9.Text = "Default Label Width";
            // 
            // numTextDefaultLabelWidth
            // 
            this.numTextDefaultLabelWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextDefaultLabelWidth.Location = new System.Drawing.Point(234, 185);
			this.numTextDefaultLabelWidth.Name = "numTextDefaultLabelWidth";
			this.numTextDefaultLabelWidth.Size = new System.Drawing.Size(80, 22);
			this.numTextDefaultLabelWidth.TabIndex = 15;
            // 
            // numTextDefaultLabelHeight
            // 
            this.numTextDefaultLabelHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextDefaultLabelHeight.Location = new System.Drawing.Point(234, 209);
			this.numTextDefaultLabelHeight.Name = "numTextDefaultLabelHeight";
			this.numTextDefaultLabelHeight.Size = new System.Drawing.Size(80, 22);
			this.numTextDefaultLabelHeight.TabIndex = 17;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(13, 213);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(220, 21);
			this.label10.TabIndex = 16;
			this.label10.Text = "Default Label Height";
            // 
            // numTextMaxLogoMemoryArea
            // 
            this.numTextMaxLogoMemoryArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextMaxLogoMemoryArea.Location = new System.Drawing.Point(234, 233);
			this.numTextMaxLogoMemoryArea.Name = "numTextMaxLogoMemoryArea";
			this.numTextMaxLogoMemoryArea.Size = new System.Drawing.Size(80, 22);
			this.numTextMaxLogoMemoryArea.TabIndex = 19;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label11.Location = new System.Drawing.Point(13, 237);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(220, 21);
			this.label11.TabIndex = 18;
			this.label11.Text = "Max. Logo Memory Area*";
            // 
            // checkBoxIsPrinter
            // 
            this.checkBoxIsPrinter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxIsPrinter.Location = new System.Drawing.Point(16, 322);
			this.checkBoxIsPrinter.Name = "checkBoxIsPrinter";
			this.checkBoxIsPrinter.Size = new System.Drawing.Size(261, 26);
			this.checkBoxIsPrinter.TabIndex = 23;
			this.checkBoxIsPrinter.Text = "12 dot/mm printer?";
            // 
            // numTextUnitPacketSize
            // 
            this.numTextUnitPacketSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextUnitPacketSize.Location = new System.Drawing.Point(234, 17);
			this.numTextUnitPacketSize.Name = "numTextUnitPacketSize";
			this.numTextUnitPacketSize.Size = new System.Drawing.Size(80, 22);
			this.numTextUnitPacketSize.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(13, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(220, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "Unit Packet Size";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(13, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(220, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "Units per Label";
            // 
            // numTextUnitPerLabel
            // 
            this.numTextUnitPerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextUnitPerLabel.Location = new System.Drawing.Point(234, 41);
			this.numTextUnitPerLabel.Name = "numTextUnitPerLabel";
			this.numTextUnitPerLabel.Size = new System.Drawing.Size(80, 22);
			this.numTextUnitPerLabel.TabIndex = 3;
            // 
            // numTextMinLabelNo
            // 
            this.numTextMinLabelNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextMinLabelNo.Location = new System.Drawing.Point(234, 65);
			this.numTextMinLabelNo.Name = "numTextMinLabelNo";
			this.numTextMinLabelNo.Size = new System.Drawing.Size(80, 22);
			this.numTextMinLabelNo.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(13, 116);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(220, 21);
			this.label3.TabIndex = 8;
			this.label3.Text = "Max. Label Width";
            // 
            // numTextMaxLabelNo
            // 
            this.numTextMaxLabelNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextMaxLabelNo.Location = new System.Drawing.Point(234, 89);
			this.numTextMaxLabelNo.Name = "numTextMaxLabelNo";
			this.numTextMaxLabelNo.Size = new System.Drawing.Size(80, 22);
			this.numTextMaxLabelNo.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(13, 90);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(220, 21);
			this.label4.TabIndex = 6;
			this.label4.Text = "Max. Label No.";
            // 
            // numTextMaxLabelWidth
            // 
            this.numTextMaxLabelWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextMaxLabelWidth.Location = new System.Drawing.Point(234, 113);
			this.numTextMaxLabelWidth.Name = "numTextMaxLabelWidth";
			this.numTextMaxLabelWidth.Size = new System.Drawing.Size(80, 22);
			this.numTextMaxLabelWidth.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(13, 67);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(220, 21);
			this.label5.TabIndex = 4;
			this.label5.Text = "Min. Label No.";
            // 
            // numTextMaxLabelHeight
            // 
            this.numTextMaxLabelHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextMaxLabelHeight.Location = new System.Drawing.Point(234, 137);
			this.numTextMaxLabelHeight.Name = "numTextMaxLabelHeight";
			this.numTextMaxLabelHeight.Size = new System.Drawing.Size(80, 22);
			this.numTextMaxLabelHeight.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(13, 140);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(220, 21);
			this.label6.TabIndex = 10;
			this.label6.Text = "Max. Label Height";
            // 
            // numTextDefaultTitleFont
            // 
            this.numTextDefaultTitleFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextDefaultTitleFont.HexFormat = true;
			this.numTextDefaultTitleFont.Location = new System.Drawing.Point(234, 161);
			this.numTextDefaultTitleFont.Name = "numTextDefaultTitleFont";
			this.numTextDefaultTitleFont.Size = new System.Drawing.Size(80, 22);
			this.numTextDefaultTitleFont.TabIndex = 13;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.Location = new System.Drawing.Point(13, 164);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(220, 21);
			this.label7.TabIndex = 12;
			this.label7.Text = "Default Title Font Code (Hex)";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox2.Controls.Add(this.buttonUnitPropertiesSetup);
			this.groupBox2.Controls.Add(this.buttonUnitTypeSetup);
			this.groupBox2.Controls.Add(this.buttonPrintIDSetup);
			this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox2.Location = new System.Drawing.Point(346, 28);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(134, 172);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Label Format Data";
            // 
            // buttonUnitPropertiesSetup
            // 
            this.buttonUnitPropertiesSetup.BackImage = null;
			this.buttonUnitPropertiesSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.rightWithLeftBar;
			this.buttonUnitPropertiesSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonUnitPropertiesSetup.Image")));
			this.buttonUnitPropertiesSetup.Location = new System.Drawing.Point(34, 39);
			this.buttonUnitPropertiesSetup.Name = "buttonUnitPropertiesSetup";
			this.buttonUnitPropertiesSetup.Size = new System.Drawing.Size(62, 30);
			this.buttonUnitPropertiesSetup.TabIndex = 0;
			this.buttonUnitPropertiesSetup.Text = "Unit Properties Setup...";
			this.buttonUnitPropertiesSetup.UseVisualStyleBackColor = false;
			this.buttonUnitPropertiesSetup.Click += new System.EventHandler(this.buttonUnitPropertiesSetup_Click);
            // 
            // buttonUnitTypeSetup
            // 
            this.buttonUnitTypeSetup.BackImage = null;
			this.buttonUnitTypeSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.rightWithLeftBar2;
			this.buttonUnitTypeSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonUnitTypeSetup.Image")));
			this.buttonUnitTypeSetup.Location = new System.Drawing.Point(34, 75);
			this.buttonUnitTypeSetup.Name = "buttonUnitTypeSetup";
			this.buttonUnitTypeSetup.Size = new System.Drawing.Size(62, 30);
			this.buttonUnitTypeSetup.TabIndex = 1;
			this.buttonUnitTypeSetup.Text = "Unit Types Setup...";
			this.buttonUnitTypeSetup.UseVisualStyleBackColor = false;
			this.buttonUnitTypeSetup.Click += new System.EventHandler(this.buttonUnitTypeSetup_Click);
            // 
            // buttonPrintIDSetup
            // 
            this.buttonPrintIDSetup.BackImage = null;
			this.buttonPrintIDSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.fullBackground2;
			this.buttonPrintIDSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrintIDSetup.Image")));
			this.buttonPrintIDSetup.Location = new System.Drawing.Point(34, 111);
			this.buttonPrintIDSetup.Name = "buttonPrintIDSetup";
			this.buttonPrintIDSetup.Size = new System.Drawing.Size(62, 30);
			this.buttonPrintIDSetup.TabIndex = 2;
			this.buttonPrintIDSetup.Text = "Print ID Setup...";
			this.buttonPrintIDSetup.UseVisualStyleBackColor = false;
			this.buttonPrintIDSetup.Click += new System.EventHandler(this.buttonPrintIDSetup_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox3.Controls.Add(this.buttonLoadFromOld);
			this.groupBox3.Controls.Add(this.buttonSave2File);
			this.groupBox3.Controls.Add(this.buttonDumptoText);
			this.groupBox3.Controls.Add(this.buttonLoadFromFile);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox3.Location = new System.Drawing.Point(346, 207);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(134, 201);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "File Maintenance";
            // 
            // buttonLoadFromOld
            // 
            this.buttonLoadFromOld.BackImage = null;
			this.buttonLoadFromOld.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.leftWithRedBall;
			this.buttonLoadFromOld.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadFromOld.Image")));
			this.buttonLoadFromOld.Location = new System.Drawing.Point(34, 139);
			this.buttonLoadFromOld.Name = "buttonLoadFromOld";
			this.buttonLoadFromOld.Size = new System.Drawing.Size(62, 30);
			this.buttonLoadFromOld.TabIndex = 3;
			this.buttonLoadFromOld.Text = "Load From Old File...";
			this.buttonLoadFromOld.UseVisualStyleBackColor = false;
			this.buttonLoadFromOld.Click += new System.EventHandler(this.buttonLoadFromOld_Click);
            // 
            // buttonSave2File
            // 
            this.buttonSave2File.BackImage = null;
			this.buttonSave2File.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.fullBackground3;
			this.buttonSave2File.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave2File.Image")));
			this.buttonSave2File.Location = new System.Drawing.Point(34, 31);
			this.buttonSave2File.Name = "buttonSave2File";
			this.buttonSave2File.Size = new System.Drawing.Size(62, 30);
			this.buttonSave2File.TabIndex = 0;
			this.buttonSave2File.Text = "Save to File...";
			this.buttonSave2File.UseVisualStyleBackColor = false;
			this.buttonSave2File.Click += new System.EventHandler(this.buttonSave2File_Click);
            // 
            // buttonDumptoText
            // 
            this.buttonDumptoText.BackImage = null;
			this.buttonDumptoText.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.leftMinWhiteExceed;
			this.buttonDumptoText.Image = ((System.Drawing.Image)(resources.GetObject("buttonDumptoText.Image")));
			this.buttonDumptoText.Location = new System.Drawing.Point(34, 103);
			this.buttonDumptoText.Name = "buttonDumptoText";
			this.buttonDumptoText.Size = new System.Drawing.Size(62, 30);
			this.buttonDumptoText.TabIndex = 2;
			this.buttonDumptoText.Text = "Dump to Text...";
			this.buttonDumptoText.UseVisualStyleBackColor = false;
			this.buttonDumptoText.Click += new System.EventHandler(this.buttonDumptoText_Click);
            // 
            // buttonLoadFromFile
            // 
            this.buttonLoadFromFile.BackImage = null;
			this.buttonLoadFromFile.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.leftWithGreenBall;
			this.buttonLoadFromFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonLoadFromFile.Image")));
			this.buttonLoadFromFile.Location = new System.Drawing.Point(34, 67);
			this.buttonLoadFromFile.Name = "buttonLoadFromFile";
			this.buttonLoadFromFile.Size = new System.Drawing.Size(62, 30);
			this.buttonLoadFromFile.TabIndex = 1;
			this.buttonLoadFromFile.Text = "Load From File...";
			this.buttonLoadFromFile.UseVisualStyleBackColor = false;
			this.buttonLoadFromFile.Click += new System.EventHandler(this.buttonLoadFromFile_Click);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(5, 411);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(117, 30);
			this.label8.TabIndex = 1;
			this.label8.Text = "Scale Model:";
            // 
            // labelScaleModel
            // 
            this.labelScaleModel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelScaleModel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelScaleModel.Location = new System.Drawing.Point(118, 411);
			this.labelScaleModel.Name = "labelScaleModel";
			this.labelScaleModel.Size = new System.Drawing.Size(172, 30);
			this.labelScaleModel.TabIndex = 2;
            // 
            // EditLabelFormatSetup
            // 
            this.AcceptButton = this.buttonSave;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(495, 450);
			this.Controls.Add(this.labelScaleModel);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditLabelFormatSetup";
			this.ShowInTaskbar = false;
			this.Text = "Edit Label Format Configuration setup";
			this.Load += new System.EventHandler(this.EditLabelFormatsetup_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Initialize the form when load
        /// </summary>
        private void EditLabelFormatsetup_Load(object sender, System.EventArgs e)
        {
           
            //Get setup configuration
            object oSetup;
            // The true argument goes with the LockSetupObject(..., false) call that every success
            // branch below makes before it fills the boxes. If this fetch fails, the error is
            // shown and the method returns, so the boxes keep their designer defaults and the
            // fields stay null.
            SlpErrCode nError = m_SlpClient.GetSetupObject(SlpSetupType.SST_LABELFORMAT, true, out oSetup);

            if (nError != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(nError);
                return;
            }

            // The cast assumes the SST_LABELFORMAT object is a SlpSetupLabelList. GetSetupForScale
            // returns null when the model has no entry yet, and the branches below create one in
            // that case.
            m_SlpSetupLabelList = (SlpSetupLabelList)oSetup;
            m_SlpSetupLabel = m_SlpSetupLabelList.GetSetupForScale(m_ScaleModel);

            // Missing FDM entry. A new entry is tagged with the model, given IniMaxTitleNo, added
            // to the list and stored at once. If a UNI9 entry exists, it then supplies the values
            // shown in the boxes.
            if (m_SlpSetupLabel == null && m_ScaleModel == SlpScaleModel.FDM_MODEL)
			{
                m_SlpSetupLabel = new SlpSetupLabel();
                m_SlpSetupLabel.m_nModel = m_ScaleModel;
                m_SlpSetupLabel.IniMaxTitleNo();
                m_SlpSetupLabelList.m_aLabelSetups.Add(m_SlpSetupLabel);
                // Stored before the unlock, so the new entry exists in the database even if the
                // user closes without saving.
                m_SlpClient.PutSetupObject(SlpSetupType.SST_LABELFORMAT, m_SlpSetupLabelList);
                //Get UNI9 setup data
                m_SlpSetupLabel_UNI9 = m_SlpSetupLabelList.GetSetupForScale(SlpScaleModel.UNI9);
                // No UNI9 entry exists, so the boxes show the newly created FDM entry.
                if (m_SlpSetupLabel_UNI9 == null)
                {
                    //Unlock configuration database
                    m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
                    labelScaleModel.Text = SlpUtils.GetScaleModelName(m_ScaleModel);
                    numTextUnitPacketSize.NumValue = m_SlpSetupLabel.m_nUnitPacketSize;
                    numTextUnitPerLabel.NumValue = m_SlpSetupLabel.m_nUnitPerLabel;
                    numTextMinLabelNo.NumValue = m_SlpSetupLabel.m_nMinLabelNo;
                    numTextMaxLabelNo.NumValue = m_SlpSetupLabel.m_nMaxLabelNo;
                    numTextMaxLabelWidth.NumValue = m_SlpSetupLabel.m_nMaxLabelWidth;
                    numTextMaxLabelHeight.NumValue = m_SlpSetupLabel.m_nMaxLabelHeight;
                    numTextDefaultTitleFont.NumValue = m_SlpSetupLabel.m_nDefaultTitleFont;
                    numTextMaxTitleNo.NumValue = m_SlpSetupLabel.m_nMaxTitleNo;
                    numTextDefaultLabelHeight.NumValue = m_SlpSetupLabel.m_nDefLabelHeight;
                    numTextDefaultLabelWidth.NumValue = m_SlpSetupLabel.m_nDefLabelWidth;
                    numTextMaxLogoMemoryArea.NumValue = m_SlpSetupLabel.m_nMaxLogoMemory;
                    checkBoxIsPrinter.Checked = m_SlpSetupLabel.m_bIs12DotPrinter;
                    checkBoxIncludeName.Checked = m_SlpSetupLabel.m_bAddNameUnitToLabel;
                }
                else
                {
                    //Unlock configuration database
                    m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
                    // A UNI9 entry was found. The caption still names the FDM model, but every box
                    // value comes from UNI9. Pressing Save therefore copies UNI9's general
                    // settings into the FDM entry. Example: if UNI9 has a unit packet size of 8,
                    // the FDM entry gets 8 when Save is pressed.
                    labelScaleModel.Text = SlpUtils.GetScaleModelName(m_ScaleModel);
                    numTextUnitPacketSize.NumValue = m_SlpSetupLabel_UNI9.m_nUnitPacketSize;
                    numTextUnitPerLabel.NumValue = m_SlpSetupLabel_UNI9.m_nUnitPerLabel;
                    numTextMinLabelNo.NumValue = m_SlpSetupLabel_UNI9.m_nMinLabelNo;
                    numTextMaxLabelNo.NumValue = m_SlpSetupLabel_UNI9.m_nMaxLabelNo;
                    numTextMaxLabelWidth.NumValue = m_SlpSetupLabel_UNI9.m_nMaxLabelWidth;
                    numTextMaxLabelHeight.NumValue = m_SlpSetupLabel_UNI9.m_nMaxLabelHeight;
                    numTextDefaultTitleFont.NumValue = m_SlpSetupLabel_UNI9.m_nDefaultTitleFont;
                    numTextMaxTitleNo.NumValue = m_SlpSetupLabel_UNI9.m_nMaxTitleNo;
                    numTextDefaultLabelHeight.NumValue = m_SlpSetupLabel_UNI9.m_nDefLabelHeight;
                    numTextDefaultLabelWidth.NumValue = m_SlpSetupLabel_UNI9.m_nDefLabelWidth;
                    numTextMaxLogoMemoryArea.NumValue = m_SlpSetupLabel_UNI9.m_nMaxLogoMemory;
                    checkBoxIsPrinter.Checked = m_SlpSetupLabel_UNI9.m_bIs12DotPrinter;
                    checkBoxIncludeName.Checked = m_SlpSetupLabel_UNI9.m_bAddNameUnitToLabel;
                }
            }           
			else
			{
				// A missing UNI7 entry is created, stored and shown the same way as a missing FDM
				// entry, with the same UNI9 fallback.
				if (m_SlpSetupLabel == null && m_ScaleModel == SlpScaleModel.UNI7)
				{
					m_SlpSetupLabel = new SlpSetupLabel();
					m_SlpSetupLabel.m_nModel = m_ScaleModel;
					m_SlpSetupLabel.IniMaxTitleNo();
					m_SlpSetupLabelList.m_aLabelSetups.Add(m_SlpSetupLabel);
					m_SlpClient.PutSetupObject(SlpSetupType.SST_LABELFORMAT, m_SlpSetupLabelList);
					//Get UNI9 setup data
					m_SlpSetupLabel_UNI9 = m_SlpSetupLabelList.GetSetupForScale(SlpScaleModel.UNI9);
					if (m_SlpSetupLabel_UNI9 == null)
					{
						//Unlock configuration database
						m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
						// The UNI9 lookup failed, so the boxes show the new UNI7 entry's own
						// values.
						labelScaleModel.Text = SlpUtils.GetScaleModelName(m_ScaleModel);
						numTextUnitPacketSize.NumValue = m_SlpSetupLabel.m_nUnitPacketSize;
						numTextUnitPerLabel.NumValue = m_SlpSetupLabel.m_nUnitPerLabel;
						numTextMinLabelNo.NumValue = m_SlpSetupLabel.m_nMinLabelNo;
						numTextMaxLabelNo.NumValue = m_SlpSetupLabel.m_nMaxLabelNo;
						numTextMaxLabelWidth.NumValue = m_SlpSetupLabel.m_nMaxLabelWidth;
						numTextMaxLabelHeight.NumValue = m_SlpSetupLabel.m_nMaxLabelHeight;
						numTextDefaultTitleFont.NumValue = m_SlpSetupLabel.m_nDefaultTitleFont;
						numTextMaxTitleNo.NumValue = m_SlpSetupLabel.m_nMaxTitleNo;
						numTextDefaultLabelHeight.NumValue = m_SlpSetupLabel.m_nDefLabelHeight;
						numTextDefaultLabelWidth.NumValue = m_SlpSetupLabel.m_nDefLabelWidth;
						numTextMaxLogoMemoryArea.NumValue = m_SlpSetupLabel.m_nMaxLogoMemory;
						checkBoxIsPrinter.Checked = m_SlpSetupLabel.m_bIs12DotPrinter;
						checkBoxIncludeName.Checked = m_SlpSetupLabel.m_bAddNameUnitToLabel;
					}
					else
					{
						//Unlock configuration database
						m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
						// A UNI9 entry was found, so its values appear under the UNI7 caption, and
						// Save writes them into the UNI7 entry.
						labelScaleModel.Text = SlpUtils.GetScaleModelName(m_ScaleModel);
						numTextUnitPacketSize.NumValue = m_SlpSetupLabel_UNI9.m_nUnitPacketSize;
						numTextUnitPerLabel.NumValue = m_SlpSetupLabel_UNI9.m_nUnitPerLabel;
						numTextMinLabelNo.NumValue = m_SlpSetupLabel_UNI9.m_nMinLabelNo;
						numTextMaxLabelNo.NumValue = m_SlpSetupLabel_UNI9.m_nMaxLabelNo;
						numTextMaxLabelWidth.NumValue = m_SlpSetupLabel_UNI9.m_nMaxLabelWidth;
						numTextMaxLabelHeight.NumValue = m_SlpSetupLabel_UNI9.m_nMaxLabelHeight;
						numTextDefaultTitleFont.NumValue = m_SlpSetupLabel_UNI9.m_nDefaultTitleFont;
						numTextMaxTitleNo.NumValue = m_SlpSetupLabel_UNI9.m_nMaxTitleNo;
						numTextDefaultLabelHeight.NumValue = m_SlpSetupLabel_UNI9.m_nDefLabelHeight;
						numTextDefaultLabelWidth.NumValue = m_SlpSetupLabel_UNI9.m_nDefLabelWidth;
						numTextMaxLogoMemoryArea.NumValue = m_SlpSetupLabel_UNI9.m_nMaxLogoMemory;
						checkBoxIsPrinter.Checked = m_SlpSetupLabel_UNI9.m_bIs12DotPrinter;
						checkBoxIncludeName.Checked = m_SlpSetupLabel_UNI9.m_bAddNameUnitToLabel;
					}
				}				
				else
				{ 

				// A missing FDT entry is created and stored the same way, but its fallback source
				// is the WMAI entry instead of UNI9.
				if (m_SlpSetupLabel == null && m_ScaleModel == SlpScaleModel.FDT_MODEL)
				{
					m_SlpSetupLabel = new SlpSetupLabel();
					m_SlpSetupLabel.m_nModel = m_ScaleModel;
					m_SlpSetupLabel.IniMaxTitleNo();
					m_SlpSetupLabelList.m_aLabelSetups.Add(m_SlpSetupLabel);
					m_SlpClient.PutSetupObject(SlpSetupType.SST_LABELFORMAT, m_SlpSetupLabelList);
					//Get WMAI setup data
					m_SlpSetupLabel_WMAI = m_SlpSetupLabelList.GetSetupForScale(SlpScaleModel.WMAI);
					if (m_SlpSetupLabel_WMAI == null)
					{
						//Unlock configuration database
						m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
						labelScaleModel.Text = SlpUtils.GetScaleModelName(m_ScaleModel);
						numTextUnitPacketSize.NumValue = m_SlpSetupLabel.m_nUnitPacketSize;
						numTextUnitPerLabel.NumValue = m_SlpSetupLabel.m_nUnitPerLabel;
						numTextMinLabelNo.NumValue = m_SlpSetupLabel.m_nMinLabelNo;
						numTextMaxLabelNo.NumValue = m_SlpSetupLabel.m_nMaxLabelNo;
						numTextMaxLabelWidth.NumValue = m_SlpSetupLabel.m_nMaxLabelWidth;
						numTextMaxLabelHeight.NumValue = m_SlpSetupLabel.m_nMaxLabelHeight;
						numTextDefaultTitleFont.NumValue = m_SlpSetupLabel.m_nDefaultTitleFont;
						numTextMaxTitleNo.NumValue = m_SlpSetupLabel.m_nMaxTitleNo;
						numTextDefaultLabelHeight.NumValue = m_SlpSetupLabel.m_nDefLabelHeight;
						numTextDefaultLabelWidth.NumValue = m_SlpSetupLabel.m_nDefLabelWidth;
						numTextMaxLogoMemoryArea.NumValue = m_SlpSetupLabel.m_nMaxLogoMemory;
						checkBoxIsPrinter.Checked = m_SlpSetupLabel.m_bIs12DotPrinter;
						checkBoxIncludeName.Checked = m_SlpSetupLabel.m_bAddNameUnitToLabel;
					}
					else
					{
						//Unlock configuration database
						m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
						// A WMAI entry was found. As with UNI9, its values fill the boxes under
						// the FDT model's name, and Save copies them into the FDT entry.
						labelScaleModel.Text = SlpUtils.GetScaleModelName(m_ScaleModel);
						numTextUnitPacketSize.NumValue = m_SlpSetupLabel_WMAI.m_nUnitPacketSize;
						numTextUnitPerLabel.NumValue = m_SlpSetupLabel_WMAI.m_nUnitPerLabel;
						numTextMinLabelNo.NumValue = m_SlpSetupLabel_WMAI.m_nMinLabelNo;
						numTextMaxLabelNo.NumValue = m_SlpSetupLabel_WMAI.m_nMaxLabelNo;
						numTextMaxLabelWidth.NumValue = m_SlpSetupLabel_WMAI.m_nMaxLabelWidth;
						numTextMaxLabelHeight.NumValue = m_SlpSetupLabel_WMAI.m_nMaxLabelHeight;
						numTextDefaultTitleFont.NumValue = m_SlpSetupLabel_WMAI.m_nDefaultTitleFont;
						numTextMaxTitleNo.NumValue = m_SlpSetupLabel_WMAI.m_nMaxTitleNo;
						numTextDefaultLabelHeight.NumValue = m_SlpSetupLabel_WMAI.m_nDefLabelHeight;
						numTextDefaultLabelWidth.NumValue = m_SlpSetupLabel_WMAI.m_nDefLabelWidth;
						numTextMaxLogoMemoryArea.NumValue = m_SlpSetupLabel_WMAI.m_nMaxLogoMemory;
						checkBoxIsPrinter.Checked = m_SlpSetupLabel_WMAI.m_bIs12DotPrinter;
						checkBoxIncludeName.Checked = m_SlpSetupLabel_WMAI.m_bAddNameUnitToLabel;
					}
				}
				else
				{
					// Covers every other case, including FDM, UNI7 and FDT once their entries
					// exist. A missing entry is created and stored if needed, and then the boxes
					// show the model's own values.
					if (m_SlpSetupLabel == null)
					{
						m_SlpSetupLabel = new SlpSetupLabel();
						m_SlpSetupLabel.m_nModel = m_ScaleModel;
						m_SlpSetupLabel.IniMaxTitleNo();
						m_SlpSetupLabelList.m_aLabelSetups.Add(m_SlpSetupLabel);
						m_SlpClient.PutSetupObject(SlpSetupType.SST_LABELFORMAT, m_SlpSetupLabelList);
					}
					//Unlock configuration database
					m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
					labelScaleModel.Text = SlpUtils.GetScaleModelName(m_ScaleModel);
					numTextUnitPacketSize.NumValue = m_SlpSetupLabel.m_nUnitPacketSize;
					numTextUnitPerLabel.NumValue = m_SlpSetupLabel.m_nUnitPerLabel;
					numTextMinLabelNo.NumValue = m_SlpSetupLabel.m_nMinLabelNo;
					numTextMaxLabelNo.NumValue = m_SlpSetupLabel.m_nMaxLabelNo;
					numTextMaxLabelWidth.NumValue = m_SlpSetupLabel.m_nMaxLabelWidth;
					numTextMaxLabelHeight.NumValue = m_SlpSetupLabel.m_nMaxLabelHeight;
					numTextDefaultTitleFont.NumValue = m_SlpSetupLabel.m_nDefaultTitleFont;
					numTextMaxTitleNo.NumValue = m_SlpSetupLabel.m_nMaxTitleNo;
					numTextDefaultLabelHeight.NumValue = m_SlpSetupLabel.m_nDefLabelHeight;
					numTextDefaultLabelWidth.NumValue = m_SlpSetupLabel.m_nDefLabelWidth;
					numTextMaxLogoMemoryArea.NumValue = m_SlpSetupLabel.m_nMaxLogoMemory;

					// The logo memory box is disabled only in this branch, for EMZ and FDP. Save
					// still copies the box's value into the entry.
					if (m_ScaleModel == SlpScaleModel.EMZ_MODEL || m_ScaleModel == SlpScaleModel.FDP_MODEL)
					{
						numTextMaxLogoMemoryArea.Enabled = false;
					}

					checkBoxIsPrinter.Checked = m_SlpSetupLabel.m_bIs12DotPrinter;
					checkBoxIncludeName.Checked = m_SlpSetupLabel.m_bAddNameUnitToLabel;
				}
				}
			}

		}

		/// <summary>
		/// Setup data which type is UnitProperties, UnitTypes, PrintId definitions
		/// </summary>
		private void DoSetup(SlpSetupType nSetupType, LabelSetupType nLabelSetupType)
        {
            //For setup dlg
            UnitsSetting theDlg = null;

            // Each of the three label setup types gets its own title. The title and the type are
            // both passed to UnitsSetting. The buttons below use only these three types.
            switch (nLabelSetupType)
            {
                case LabelSetupType.LST_PROPERTY:
                    theDlg = new UnitsSetting("Unit Properties", nLabelSetupType);
                    break;
                case LabelSetupType.LST_TYPE:
                    theDlg = new UnitsSetting("Unit Types", nLabelSetupType);
                    break;
                case LabelSetupType.LST_PRINTID:
                    theDlg = new UnitsSetting("Print Id Definition", nLabelSetupType);
                    break;
                default:
                    break;
            }

            try
            {
                //Get Setup data
                object oSetup;
                // The list is fetched with the lock flag after the dialog is created. If this
                // fetch fails and the method returns early, the finally block still disposes the
                // dialog.
                SlpErrCode nError = m_SlpClient.GetSetupObject(nSetupType, true, out oSetup);
                if (nError != SlpErrCode.ERR_NONE)
                {
                    ClientUtils.ShowErrorMessage(nError);
                    return;
                }
                // The dialog receives the model's entry from inside oSetup. Any change the dialog
                // makes to that entry is therefore part of oSetup when it is written back below.
                theDlg.m_aLabelConfig = ((SlpSetupLabelList)oSetup).GetSetupForScale(m_ScaleModel);
                theDlg.ShowDialog();

                Cursor.Current = Cursors.WaitCursor;
                // The list is written only when the dialog reports a change. The unlock that
                // follows runs in both cases.
                if (theDlg.m_bIsModified)
                {
                    m_SlpClient.PutSetupObject(nSetupType, oSetup);
                }

                //Unlock configuration database
                m_SlpClient.LockSetupObject(nSetupType, false);

                Cursor.Current = Cursors.Default;
            }

            catch (Exception ex)
            {
                // write to event log
                SlpClient.m_EventLog.LogException(ex);
                // Any exception from fetching, showing or storing is written to the event log and
                // shown with the label format error code and the exception message.
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_CONFIG_LABEL_FORMAT_FAILED, ex.Message);
            }
            finally
            {
                // theDlg stays null if no case above matched, so this check guards the Dispose.
                if (theDlg != null)
                {
                    theDlg.Dispose();
                }
            }
        }
		

		/// <summary>
		/// Execute the configuration dialog for UnitTypes definitions
		/// </summary>
		private void buttonUnitTypeSetup_Click(object sender, System.EventArgs e)
        {
            // All three setup buttons call DoSetup with SST_LABELFORMAT. Only the label setup type
            // differs, and it selects the dialog title and what the dialog edits.
            DoSetup(SlpSetupType.SST_LABELFORMAT, LabelSetupType.LST_TYPE);
		}

		/// <summary>
		/// Execute the configuration dialog for PrintId definitions
		/// </summary>
		private void buttonPrintIDSetup_Click(object sender, System.EventArgs e)
        {
            DoSetup(SlpSetupType.SST_LABELFORMAT, LabelSetupType.LST_PRINTID);
		}

		/// <summary>
		/// Execute the configuration dialog for UnitProperties definitions
		/// </summary>
		private void buttonUnitPropertiesSetup_Click(object sender, System.EventArgs e)
        {
            DoSetup(SlpSetupType.SST_LABELFORMAT, LabelSetupType.LST_PROPERTY);
		}

		/// <summary>
		/// Load the configuration from an old format .ist file
		/// </summary>
		private void buttonLoadFromOld_Click(object sender, System.EventArgs e)
        {
             String sSetupFile = String.Empty;
            //Get Setup File Name
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                // RestoreDirectory is not set here, unlike the .sit dialogs, so the process's
                // current directory can be left at the folder the user picked.
                openFileDlg.Filter = "Setup files (*.ist)|*.ist|All files (*.*)|*.*";

                if (openFileDlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // A blank file name returns before any fetch, so no lock is taken.
                if (openFileDlg.FileName.Trim() == "")
                {
                    return;
                }
                sSetupFile = openFileDlg.FileName;
            }
            //Get Setup object
            try
            {
                // get the Ist file
                object oSetup;
                // The whole list is fetched with the lock flag. The legacy import then works on
                // the model's entry inside that list, and the full list is stored.
                SlpErrCode nError = m_SlpClient.GetSetupObject(SlpSetupType.SST_LABELFORMAT, true, out oSetup);
                if (nError == SlpErrCode.ERR_NONE)
                {
                    //Get Setup data
                    SlpSetupLabel m_SlpSetupLabel = ((SlpSetupLabelList)oSetup).GetSetupForScale(m_ScaleModel);

                    // The local declared above hides the field of the same name. A missing entry
                    // is therefore created only in the fetched list, and neither the field nor the
                    // boxes see the imported values. Unlike Load, a new entry here does not get
                    // IniMaxTitleNo.
                    if (m_SlpSetupLabel == null)
                    {
                        m_SlpSetupLabel = new SlpSetupLabel();
                        m_SlpSetupLabel.m_nModel = m_ScaleModel;
                        ((SlpSetupLabelList)oSetup).m_aLabelSetups.Add(m_SlpSetupLabel);
                    }
                    Cursor.Current = Cursors.WaitCursor;

                    // The three tables are emptied before LoadLegacySetup runs, so no earlier
                    // print ids, unit types or unit properties remain next to whatever the .ist
                    // file supplies.
                    m_SlpSetupLabel.m_aPrintIDs.Clear();
                    m_SlpSetupLabel.m_aUnitTypes.Clear();
                    m_SlpSetupLabel.m_aUnitProperties.Clear();

                    // Load the scale label setup from legacy setup (*.ist) file
                    m_SlpSetupLabel.LoadLegacySetup(sSetupFile);

                    //Save
                    m_SlpClient.PutSetupObject(SlpSetupType.SST_LABELFORMAT, oSetup);
                    //Unlock configuration database
                    m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);

                    Cursor.Current = Cursors.Default;
                    // Shown only after the store and the unlock have returned without throwing.
                    MessageBox.Show(ResourceManage.GetString("LoadOldSetupFileSuccessed"), SlpApp.theApp.sSoftName);
                }
                else
                {
                    MessageBox.Show(ResourceManage.GetString("LoadOldSetupFileFailed"), SlpApp.theApp.sSoftName);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the import or the store shows the failure text with the
                // exception message and releases the lock.
                MessageBox.Show(ResourceManage.GetString("LoadOldSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
                m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
            }
        }

		/// <summary>
		/// Store current setup items to a file
		/// </summary>
		private void buttonSave2File_Click(object sender, System.EventArgs e)
        {
            String sFileName = String.Empty;
            //Get Setup File Name
            using (SaveFileDialog saveFileDlg = new SaveFileDialog())
            {
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes.
                saveFileDlg.RestoreDirectory = true;
                saveFileDlg.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";

                if (saveFileDlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (saveFileDlg.FileName.Trim() == "")
                {
                    return;
                }

                sFileName = saveFileDlg.FileName;
            }

            try
            {
                //Delete file if exist
                if (File.Exists(sFileName))
                {
                    // The FileStream below uses OpenOrCreate, which does not truncate. Without
                    // this delete, writing a shorter archive over a longer old file would leave
                    // the old tail bytes after the new data.
                    File.Delete(sFileName);
                }

                object oSetup;
                // The list is fetched with the lock flag, but this handler never writes it back.
                // The box values copied into the entry below reach only the file.
                if (m_SlpClient.GetSetupObject(SlpSetupType.SST_LABELFORMAT, true, out oSetup) == SlpErrCode.ERR_NONE)
                {
                    //Get Setup data
                    SlpSetupLabel m_SlpSetupLabel = ((SlpSetupLabelList)oSetup).GetSetupForScale(m_ScaleModel);
                    // If the model has no entry, only the failure message is shown and no file is
                    // written. The earlier delete has already removed any old file at that path.
                    if (m_SlpSetupLabel != null)
                    {
                        // The box values go into the entry before it is serialized, so the file
                        // holds what is on screen, not the last stored values. The max title
                        // number is not copied, so the file carries the stored value for it.
                        m_SlpSetupLabel.m_bAddNameUnitToLabel = checkBoxIncludeName.Checked;
                        m_SlpSetupLabel.m_bIs12DotPrinter = checkBoxIsPrinter.Checked;
                        m_SlpSetupLabel.m_nDefaultTitleFont = (byte)numTextDefaultTitleFont.NumValue;
                        m_SlpSetupLabel.m_nMaxLabelHeight = numTextMaxLabelHeight.NumValue;
                        m_SlpSetupLabel.m_nMaxLabelWidth = numTextMaxLabelWidth.NumValue;
                        m_SlpSetupLabel.m_nMaxLabelNo = numTextMaxLabelNo.NumValue;
                        m_SlpSetupLabel.m_nMinLabelNo = numTextMinLabelNo.NumValue;
                        m_SlpSetupLabel.m_nUnitPacketSize = numTextUnitPacketSize.NumValue;
                        m_SlpSetupLabel.m_nUnitPerLabel = numTextUnitPerLabel.NumValue;
                        m_SlpSetupLabel.m_nDefLabelHeight = numTextDefaultLabelHeight.NumValue;
                        m_SlpSetupLabel.m_nDefLabelWidth = numTextDefaultLabelWidth.NumValue;
                        m_SlpSetupLabel.m_nMaxLogoMemory = numTextMaxLogoMemoryArea.NumValue;
 
                        //Save setup to a file
                        Cursor.Current = Cursors.WaitCursor;
                        // The file was deleted above, so this stream starts on an empty file
                        // opened for writing.
                        using (FileStream fs = new FileStream(sFileName, FileMode.OpenOrCreate, FileAccess.Write))
                        {
                            using (BinaryWriter bw = new BinaryWriter(fs))
                            {
                                // SlpSerialize gets a writer-backed archive here and a
                                // reader-backed one in buttonLoadFromFile_Click. That one method
                                // therefore defines the .sit layout in both directions.
                                SlpArchive ar = new SlpArchive(bw);
                                m_SlpSetupLabel.SlpSerialize(ar);
                                Cursor.Current = Cursors.Default;
                                ar.Close();
                            }
                        }

                        MessageBox.Show(ResourceManage.GetString("SaveSetupFileSuccessed"), SlpApp.theApp.sSoftName);
                    }
                    else
                    {
                        MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed"), SlpApp.theApp.sSoftName);
                    }
                }
                // Also reached when the fetch failed or the entry was missing, so the lock is
                // released on every path that does not throw.
                m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
            }
            catch (Exception ex)
            {
                // Exceptions, such as a failed delete or a failed write, show the failure text
                // with the exception message and release the lock.
                MessageBox.Show(ResourceManage.GetString("SaveSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
                m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
            }
		}

		/// <summary>
		/// Load the configuration from an .sit configuration file
		/// </summary>
        private void buttonLoadFromFile_Click(object sender, System.EventArgs e)
        {
            String sFileName = String.Empty;
            //Get Setup File Name 
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                // RestoreDirectory puts the process's current directory back after the dialog
                // closes, as in Save to File.
                openFileDlg.RestoreDirectory = true;
                openFileDlg.Filter = "Setup files (*.sit)|*.sit|All files (*.*)|*.*";

                if (openFileDlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                if (openFileDlg.FileName.Trim() == "")
                {
                    return;
                }
                sFileName = openFileDlg.FileName;
            }

            try
            {
                object oSetup;
                // The list is fetched with the lock flag. The file is read directly into the
                // model's entry in that list, and the list is then stored.
                if (m_SlpClient.GetSetupObject(SlpSetupType.SST_LABELFORMAT, true, out oSetup) == SlpErrCode.ERR_NONE)
                {
                    //Get Setup data
                    SlpSetupLabel m_SlpSetupLabel = ((SlpSetupLabelList)oSetup).GetSetupForScale(m_ScaleModel);
                    // The model must already have an entry. This handler does not create one and
                    // shows the failure message instead.
                    if (m_SlpSetupLabel != null)
                    {
                        //Load data from File
                        Cursor.Current = Cursors.WaitCursor;
                        // FileMode.Open throws if the file no longer exists. The catch below
                        // reports the error and unlocks.
                        using (FileStream fs = new FileStream(sFileName, FileMode.Open, FileAccess.Read))
                        {
                            using (BinaryReader br = new BinaryReader(fs))
                            {
                                SlpArchive ar = new SlpArchive(br);
                                // Overwrites the entry's fields from the archive. The boxes are
                                // then refreshed from the entry, except the max title number box.
                                m_SlpSetupLabel.SlpSerialize(ar);
                                checkBoxIncludeName.Checked = m_SlpSetupLabel.m_bAddNameUnitToLabel;
                                checkBoxIsPrinter.Checked = m_SlpSetupLabel.m_bIs12DotPrinter;
                                numTextDefaultTitleFont.NumValue = m_SlpSetupLabel.m_nDefaultTitleFont;
                                numTextMaxLabelHeight.NumValue = m_SlpSetupLabel.m_nMaxLabelHeight;
                                numTextMaxLabelWidth.NumValue = m_SlpSetupLabel.m_nMaxLabelWidth;
                                numTextMaxLabelNo.NumValue = m_SlpSetupLabel.m_nMaxLabelNo;
                                numTextMinLabelNo.NumValue = m_SlpSetupLabel.m_nMinLabelNo;
                                numTextUnitPacketSize.NumValue = m_SlpSetupLabel.m_nUnitPacketSize;
                                numTextUnitPerLabel.NumValue = m_SlpSetupLabel.m_nUnitPerLabel;
                                numTextDefaultLabelHeight.NumValue = m_SlpSetupLabel.m_nDefLabelHeight;
                                numTextDefaultLabelWidth.NumValue = m_SlpSetupLabel.m_nDefLabelWidth;
                                numTextMaxLogoMemoryArea.NumValue = m_SlpSetupLabel.m_nMaxLogoMemory;
                                // If reading changed m_nModel, it is set back to this form's model
                                // so that GetSetupForScale still finds the entry. Example: a file
                                // saved while editing UNI9 and loaded for FDM is stored tagged as
                                // FDM.
                                if (m_SlpSetupLabel.m_nModel != m_ScaleModel)
                                {
                                    m_SlpSetupLabel.m_nModel = m_ScaleModel;
                                }
                                // The list is stored while the archive is still open. An exception
                                // here unwinds through the using blocks, which close the file, and
                                // the catch unlocks.
                                m_SlpClient.PutSetupObject(SlpSetupType.SST_LABELFORMAT, oSetup);
                                Cursor.Current = Cursors.Default;
                                ar.Close();
                            }
                        }
                        MessageBox.Show(ResourceManage.GetString("LoadSetupFileSuccessed"), SlpApp.theApp.sSoftName);
                    }
                    else
                    {
                        MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed"), SlpApp.theApp.sSoftName);
                    }
                }
                // Also runs when the fetch failed or the entry was missing, so the lock is always
                // released on these paths.
                m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourceManage.GetString("LoadSetupFileFailed") + ex.Message.ToString(), SlpApp.theApp.sSoftName);
                m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
            }
        }
            
		/// <summary>
		/// Store current setup
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
        {
            // buttonSave has DialogResult OK and is the AcceptButton, so a modal form closes after
            // this handler returns, whether or not the store succeeded.
            try
            {
                //Get Setup
                object oSetup;
                // The list is fetched again, so changes made through the setup dialogs or the file
                // loads since Load are kept. Only the general fields below are replaced with the
                // box values.
                SlpErrCode nError = m_SlpClient.GetSetupObject(SlpSetupType.SST_LABELFORMAT, true, out oSetup);
                if (nError != SlpErrCode.ERR_NONE)
                {
                    ClientUtils.ShowErrorMessage(nError);
                    return;
                }

                //Set Setup Value 
                SlpSetupLabel m_SlpSetupLabel = ((SlpSetupLabelList)oSetup).GetSetupForScale(m_ScaleModel);
                // Relies on the model's entry already existing. Load ensures this by creating and
                // storing an entry when the model has none.
                m_SlpSetupLabel.m_bAddNameUnitToLabel = checkBoxIncludeName.Checked;
                m_SlpSetupLabel.m_bIs12DotPrinter = checkBoxIsPrinter.Checked;
                m_SlpSetupLabel.m_nDefaultTitleFont = (byte)numTextDefaultTitleFont.NumValue;
                m_SlpSetupLabel.m_nMaxLabelHeight = numTextMaxLabelHeight.NumValue;
                m_SlpSetupLabel.m_nMaxLabelWidth = numTextMaxLabelWidth.NumValue;
                m_SlpSetupLabel.m_nMaxLabelNo = numTextMaxLabelNo.NumValue;
                m_SlpSetupLabel.m_nMinLabelNo = numTextMinLabelNo.NumValue;
                m_SlpSetupLabel.m_nUnitPacketSize = numTextUnitPacketSize.NumValue;
                m_SlpSetupLabel.m_nUnitPerLabel = numTextUnitPerLabel.NumValue;
                // This is the only path that writes the max title number back into the entry.
                m_SlpSetupLabel.m_nMaxTitleNo = numTextMaxTitleNo.NumValue;
                m_SlpSetupLabel.m_nDefLabelHeight = numTextDefaultLabelHeight.NumValue;
                m_SlpSetupLabel.m_nDefLabelWidth = numTextDefaultLabelWidth.NumValue;
                m_SlpSetupLabel.m_nMaxLogoMemory = numTextMaxLogoMemoryArea.NumValue;

                //Store Setup
                Cursor.Current = Cursors.WaitCursor;
                // The list is stored and then unlocked. The WaitCursor is shown only for the
                // length of these two calls.
                m_SlpClient.PutSetupObject(SlpSetupType.SST_LABELFORMAT, oSetup);
                //Unlock configuration database
                m_SlpClient.LockSetupObject(SlpSetupType.SST_LABELFORMAT, false);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // write to event log
                SlpClient.m_EventLog.LogException(ex);
                // Exceptions are logged and shown with the label format error code.
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_CONFIG_LABEL_FORMAT_FAILED, ex.Message);
            }
        }
		/// <summary>
		/// exit dialog
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// buttonClose also has DialogResult Cancel and is the CancelButton, so Escape or a
			// click ends a modal form with Cancel. Close also ends a modeless one.
			this.Close();
		}

		/// <summary>
		/// Attached to label12's Click in InitializeComponent. Removing this method means removing
		/// that event wiring too.
		/// </summary>
		private void label12_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Dump contents to a .txt file
		/// </summary>
		private void buttonDumptoText_Click(object sender, System.EventArgs e)
		{
			using (SaveFileDialog saveFileDialog1 = new SaveFileDialog())
			{
				
				// OverwritePrompt asks before an existing file is chosen. The StreamWriter in
				// DumpFile then replaces the file's contents.
				saveFileDialog1.FileName = "";
				saveFileDialog1.Filter = "Text Files(*.txt)|*.txt|All Files(*.*)|*.*";
				saveFileDialog1.OverwritePrompt = true;

				if (saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					Cursor.Current = Cursors.WaitCursor;
					// DumpFile reads the m_SlpSetupLabel field from Load, not the boxes. Values
					// typed on screen but not saved do not appear in the dump.
					DumpFile(saveFileDialog1.FileName);
					Cursor.Current = Cursors.Default;
					// The file is opened only if the user answers Yes, after the cursor has been
					// restored.
					if (MessageBox.Show(this, ResourceManage.GetString("MsgAskViewFile"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						ViewFile(saveFileDialog1.FileName);
					}
				}
			}
		}

		/// <summary>
		/// Export SlpSetupLabel object to text document
		/// </summary>
		/// <param name="sFileName">To destanation file</param>
		private void DumpFile(string sFileName)
		{
			//Setup's general item
			string[] rows =
			{
				"\t\t\t\tLabel Format Configuration Setup Data",
				"Scale model   :" + System.Enum.GetName(typeof(SlpScaleModel), m_SlpSetupLabel.m_nModel),
				"       -------------------------------\r\n",
				"Unit Packet Size      :" + m_SlpSetupLabel.m_nUnitPacketSize.ToString() + "\r\n",
				"Units per Label       :" + m_SlpSetupLabel.m_nUnitPerLabel.ToString() + "\r\n",
				"Min. Label No.        :" + m_SlpSetupLabel.m_nMinLabelNo.ToString() + "\r\n",
				"Max. Label No.        :" + m_SlpSetupLabel.m_nMaxLabelNo.ToString() + "\r\n",
				"Max. Label Width      :" + m_SlpSetupLabel.m_nMaxLabelWidth.ToString() + "\r\n",
				"Max. Label Height     :" + m_SlpSetupLabel.m_nMaxLabelHeight.ToString() + "\r\n",
				"Default Title Font Code (Hex):" + m_SlpSetupLabel.m_nDefaultTitleFont.ToString() + "\r\n",
				"Default Label Width   :" + m_SlpSetupLabel.m_nDefLabelWidth.ToString() + "\r\n",
				"Default Label Height  :" + m_SlpSetupLabel.m_nDefLabelHeight.ToString() + "\r\n",
				"Max. Logo Memory Area*:" + m_SlpSetupLabel.m_nMaxLogoMemory.ToString() + "\r\n",
				"12 dot/mm printer?    :" + m_SlpSetupLabel.m_bIs12DotPrinter.ToString() + "\r\n",
				"Include Name Unit in Label?:" + m_SlpSetupLabel.m_bAddNameUnitToLabel.ToString() + "\r\n",
					"       -------------------------------\r\n"
				};

			// The three tables are each built into a single string first. The writer is opened
			// only after all three strings are ready.
			string sUnitPropertiesData = ExportSetupData(m_SlpSetupLabel.m_aUnitProperties, LabelSetupType.LST_PROPERTY);
			string sUnitTypeData = ExportSetupData(m_SlpSetupLabel.m_aUnitTypes, LabelSetupType.LST_TYPE);
			string sUnitPrintIdData = ExportSetupData(m_SlpSetupLabel.m_aPrintIDs, LabelSetupType.LST_PRINTID);

				//Save the setup info
				using (StreamWriter sw = new StreamWriter(sFileName))
				{
					// WriteLine adds a line break, and most rows already end in CR LF, so each
					// setting line is followed by a blank line. The title row and the model row
					// are not. The title font row uses ToString, which writes decimal digits, so
					// 0x1A appears as 26.
					foreach (string row in rows)
					{
						sw.WriteLine(row);
					}
					// Writing a CR LF string with WriteLine gives two line breaks, which separate
					// the general block from the first table.
					sw.WriteLine("\r\n");
					// Export the labelsUnitProperties setup data
					sw.WriteLine(sUnitPropertiesData);
					sw.WriteLine("\r\n");
					// Export the labelsUnit Type setup data
					sw.WriteLine(sUnitTypeData);
					sw.WriteLine("\r\n");
					// Export the labelsPrint Id setup data
					sw.WriteLine(sUnitPrintIdData);
				}
		}

		/// <summary>
		/// Export various from SlpSetupLabel config file
		/// </summary>
		/// <param name="dataList">ArrayList object from config file</param>
		/// <param name="setupType">Setup Type</param>
		/// <returns>Return string of setup</returns>
		private string ExportSetupData(SlpArrayList dataList, LabelSetupType setupType)
		{
			// Starts empty and is appended to only by the reader for the matching type. Any other
			// setup type returns an empty string.
			string sSetupData = "";
			switch (setupType)
			{
				case LabelSetupType.LST_PROPERTY:
					ReadFromUnitProperties(dataList, ref sSetupData);
					break;
				case LabelSetupType.LST_TYPE:
					ReadFromUnitTypes(dataList, ref sSetupData);
					break;
				case LabelSetupType.LST_PRINTID:
					ReadFromPrintIds(dataList, ref sSetupData);
					break;
				default:
					break;
			}
			return sSetupData;
		}

		/// <summary>
		/// Dump PrintIDs configuration to text
		/// </summary>
		/// <param name="dataList">input ArrayList</param>
		/// <param name="sSetupData">output string</param>
		private void ReadFromPrintIds(SlpArrayList dataList, ref string sSetupData)
		{
			// Numeric columns are 10 characters wide and text columns 50. The headings use the
			// same widths, so the columns line up unless a value is longer than its width.
			int nCode = 10;
			int nString = 50;
			//Headings
			sSetupData += "PrintIds Setup:\r\n";
			sSetupData += "\r\n";
			sSetupData += CharPadRight("Name", nString, ' ');
			sSetupData += CharPadRight("Short Name", nString, ' ');
			sSetupData += CharPadRight("Code", nCode, ' ');
			sSetupData += CharPadRight("Special Meaning", nString, ' ');
			sSetupData += CharPadRight("Unit Type", nString, ' ');
			sSetupData += "\r\n";
			sSetupData += "------------------------------------------------------\r\n";
			//Output setup info
			foreach (SlpPrintID arrayItem in dataList)
			{
				// Null elements in the list are skipped and produce no line.
				if (arrayItem != null)
				{
					string sName = "";
					bool bFind = false;
					sSetupData += CharPadRight(arrayItem.m_sName, nString, ' ');
					sSetupData += CharPadRight(arrayItem.m_sShortName, nString, ' ');
					sSetupData += CharPadRight(arrayItem.m_nPrintID.ToString(), nCode, ' ');
					sSetupData += CharPadRight(System.Enum.GetName(typeof(SlpPrintIdMeaning), arrayItem.m_nSpecialMeaning), nString, ' ');
					// Finds the name for the print id's default item type by scanning the item
					// codes of every unit type in order. The first value match wins, and bFind
					// stops the outer loop as well. It searches the m_SlpSetupLabel field's unit
					// types, not dataList. Example: if two unit types both hold code 3, the
					// earlier one's name is printed. With no match, the column is blank.
					foreach (SlpUnitType sutype in m_SlpSetupLabel.m_aUnitTypes )
					{
						foreach (SlpFieldValue sval in sutype.m_aItemCodes)
						{
							if (sval.m_nValue == arrayItem.m_nDefaultItemType)
							{
								sName = sval.m_sName;
								bFind = true;
								break;
							}
						}
						if (bFind)
						{
							break;
						}
					}
					sSetupData += CharPadRight(sName, nString, ' ');
					sSetupData += "\r\n";
				}
			}
		}
		/// <summary>
		/// Dump UnitTypes configuration to text
		/// </summary>
		/// <param name="dataList">input ArrayList</param>
		/// <param name="sSetupData">output string</param>
		private void ReadFromUnitTypes(SlpArrayList dataList, ref string sSetupData)
		{
			// Uses the same 10 and 50 character widths as the print id table, so the same
			// alignment rules apply.
			int nCode = 10;
			int nString = 50;
			//Headings
			sSetupData += "UnitTypes Setup:\r\n";
			sSetupData += "\r\n";
			sSetupData += CharPadRight("Name", nString, ' ');
			sSetupData += CharPadRight("Unit Type", nString, ' ');
			sSetupData += CharPadRight("Default Code", nCode, ' ');
			sSetupData += "\r\n";
			sSetupData += "------------------------------------------------------\r\n";
			//Output setup info
			foreach (SlpUnitType arrayItem in dataList)
			{
				// Null elements are skipped, as in the other two tables.
				if (arrayItem != null)
				{
					sSetupData += CharPadRight(arrayItem.m_sName, nString, ' ');
					sSetupData += CharPadRight(System.Enum.GetName(typeof(SlpItemType), arrayItem.m_nItemType), nString, ' ');
					sSetupData += CharPadRight(arrayItem.m_nDefaultCode.ToString(), nCode, ' ');
					sSetupData += "\r\n";
				}
			}
		}

		/// <summary>
		/// Dump UnitProperties configuration to text
		/// </summary>
		/// <param name="dataList">input ArrayList</param>
		/// <param name="sSetupData">output string</param>
		private void ReadFromUnitProperties(SlpArrayList dataList, ref string sSetupData)
		{
			// Uses the same width scheme. The four short columns are 10 characters wide, so True
			// or False fits in the display column with spaces left over.
			int nCode = 10;
			int nString = 50;
			//Headings
			sSetupData += "UnitProperties Setup:\r\n";
			sSetupData += "\r\n";
			sSetupData += CharPadRight("Name", nString, ' ');
			sSetupData += CharPadRight("Property Type", nString, ' ');
			sSetupData += CharPadRight("Display?", nCode, ' ');
			sSetupData += CharPadRight("Minimum", nCode, ' ');
			sSetupData += CharPadRight("Maximum", nCode, ' ');
			sSetupData += CharPadRight("Default Value", nCode, ' ');
			sSetupData += "\r\n";
			sSetupData += "------------------------------------------------------\r\n";
			//Output setup info
			foreach (SlpField arrayItem in dataList)
			{
				// Null elements are skipped, as in the other two tables.
				if (arrayItem != null)
				{
					sSetupData += CharPadRight(arrayItem.m_sName, nString, ' ');
					sSetupData += CharPadRight(System.Enum.GetName(typeof(SlpLabelProp), arrayItem.m_nId), nString, ' ');
					sSetupData += CharPadRight(arrayItem.m_bIsDisplay.ToString(), nCode, ' ');
					sSetupData += CharPadRight(arrayItem.m_nMinValue.ToString(), nCode, ' ');
					sSetupData += CharPadRight(arrayItem.m_nMaxValue.ToString(), nCode, ' ');
					sSetupData += CharPadRight(arrayItem.m_nDefaultValue.ToString(), nCode, ' ');
					sSetupData += "\r\n";
				}
			}
		}

        /// <summary>
        /// Open the dump file with the shell
        /// </summary>
        /// <param name="dir">dump file dir</param>
        private void ViewFile(string dir)
        {
            // The next line replaces the notepad file name, so the process started is the dump
            // file path itself. With UseShellExecute set, the shell opens that path in the program
            // associated with its extension.
            var psei = new ProcessStartInfo("notepad");
            psei.FileName = dir;
            psei.UseShellExecute = true;
            new Process() { StartInfo = psei }.Start();
        }

        /// <summary>
        ///  Append Char to right when string is not long enough.
        /// </summary>
        /// <param name="src">Input string</param>
        /// <param name="length">Length of new string</param>
        /// <param name="c">Char to pad</param>
        /// <returns>New string after padding</returns>
		private string CharPadRight(string src,int length,char c)
		{
            // Longer strings come back whole, not cut, so an over-long value pushes every later
            // column on that line to the right. A string of exactly the given length gets no
            // padding.
            if (src.Length > length)
            {
                return src;
            }

            // Example: "Code" with length 10 gets six spaces, giving a ten-character cell.
            return src + new string(c, length - src.Length);
		}
	}
}
