/*
 * Edits one row of a label specification table in a modal dialog. The caller sets
 * m_tableLabelSpec, m_dataRow, m_SlpClient and m_bIsAddNew before the form loads. It usually sets
 * m_RecNo and m_GroupNo too. Load fills the controls from fixed defaults for a new record, or from
 * numbered columns of the row. SetValues writes every control back into the same row by column
 * number, either from the OK button or from a Yes answer to the unsaved-changes prompt. Some
 * combos store codes that differ from their index and pass through small conversion helpers. A
 * snapshot taken at load decides whether closing asks to save.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;


namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// After ShowDialog returns, DialogResult OK means SetValues wrote the row, either through the
    /// OK button or a Yes answer at close. Ignore from the Cancel button, or Cancel after a No
    /// answer, leaves the row untouched.
    /// </summary>
    public class EditLabelSpecifications : FormEx
    {
        private LabelTitleEx label1;
        private GroupBoxEx groupBox1;
        private LabelTitleEx label2;
        private LabelTitleEx label6;
        private LabelTitleEx label3;
        private LabelTitleEx label4;
        private LabelTitleEx label5;
        private LabelTitleEx label7;
        private LabelTitleEx label8;
        private LabelTitleEx label10;
        private LabelTitleEx label11;
        private LabelTitleEx label12;
        private LabelTitleEx label13;
        private LabelTitleEx label14;
        private LabelTitleEx label15;
        private LabelTitleEx label16;
        private LabelTitleEx label9;
        private LabelTitleEx label17;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        /// <summary>
        /// Disabled in the designer, so the label number shown here changes only through code in
        /// Load.
        /// </summary>
        private NumTextBoxCtrl numTxboLabelForNo;
        /// <summary>
        /// Its selected index is not always the stored type code; see the enum and the two
        /// conversion helpers.
        /// </summary>
        private ComboBoxEx cmbLabelTy;
        private NumTextBoxCtrl numtxboLabelSensorDis;
        private ComboBoxEx cmbSensorTp;
        private ComboBoxEx cmbBackFeed;
        private ComboBoxEx cmbPrintDir;
        private NumTextBoxCtrl numTeboFeedLen;
        private NumTextBoxCtrl numTxboLabelGap;
        private NumTextBoxCtrl numTxboLabelLen;
        private NumTextBoxCtrl numTxboLabelSenDPM;
        private NumTextBoxCtrl numTxboFeedLenForRoun;
        private ComboBoxEx cmbLabelShap;
        private NumTextBoxCtrl numTxboLabelGapDet;
        private ComboBoxEx cmbLabelDis;
        private NumTextBoxCtrl numTxboPrintDen;
        /// <summary>
        /// The selected index is one less than the stored speed value.
        /// </summary>
        private ComboBoxEx cmbPrintSpd;
        private NumTextBoxCtrl numTxboPeelSensorDis;
        /// <summary>
        /// Reads and writes m_dataRow by column number 0 through 18. It must be assigned before
        /// Load runs.
        /// </summary>
        public SlpDbTable m_tableLabelSpec;
        public SlpClient m_SlpClient;
        /// <summary>
        /// Edited in place for both new and existing records. SetValues writes into it whatever
        /// m_bIsAddNew is, so a new record needs a row supplied as well.
        /// </summary>
        public DataRow m_dataRow;
        /// <summary>
        /// When true, Load ignores the row's contents and uses built-in defaults, and OK stays
        /// enabled even if table updates are not supported.
        /// </summary>
        public bool m_bIsAddNew;
        private ButtonEx buttonLabelTySet;
        /// <summary>
        /// Receives the list from the label type dialog after it closes.
        /// </summary>
        SlpSetupLabelTypeList m_labelType;
        /// <summary>
        /// Label number shown for a new record. The default 1 matches the number box's minimum.
        /// </summary>
        public long m_RecNo = 1;
        /// <summary>
        /// Written into column 0 by SetValues.
        /// </summary>
        public long m_GroupNo;

        /// <summary>
        /// Snapshot filled once in Load by SetArrayList. newValues is refilled on every isModified
        /// call and compared with it index by index.
        /// </summary>
        private ArrayList oldValues = new ArrayList();
        private ArrayList newValues = new ArrayList();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

       

        public EditLabelSpecifications()
        {
            InitializeComponent();
            // The loops below build each resource key from a label's Text as it stands after this
            // call, followed by the item index. For example, sensor item 1 uses label8's text plus
            // "1". This makes the keys depend on the localized label text.
            ResourceManage.ChangeControlText(this.Controls);

            // Changes the form's strings to correct language
            for(int i=0; i<cmbSensorTp.Items.Count; i++)
            {
                cmbSensorTp.Items[i] = ResourceManage.GetString(label8.Text + i.ToString());
            }
            for(int i=0; i<cmbBackFeed.Items.Count; i++)
            {
                cmbBackFeed.Items[i] = ResourceManage.GetString(label7.Text + i.ToString());
            }
            for(int i=0; i<cmbPrintDir.Items.Count; i++)
            {
                cmbPrintDir.Items[i] = ResourceManage.GetString(label5.Text + i.ToString());
            }
            for(int i=0; i<cmbLabelShap.Items.Count; i++)
            {
                cmbLabelShap.Items[i] = ResourceManage.GetString(label15.Text + i.ToString());
            }
            for(int i=0; i<cmbLabelDis.Items.Count; i++)
            {
                cmbLabelDis.Items[i] = ResourceManage.GetString(label13.Text + i.ToString());
            }
            for(int i=0; i<cmbPrintSpd.Items.Count; i++)
            {
                // Speed keys start at 1, matching the 1-based stored speed value.
                int iNum = i+1;
                cmbPrintSpd.Items[i] = ResourceManage.GetString(label11.Text + iNum.ToString());
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Only the designer container is released here; the base class handles the rest.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditLabelSpecifications));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.cmbLabelTy = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.numTxboLabelSenDPM = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label17 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTxboFeedLenForRoun = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numtxboLabelSensorDis = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label16 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.cmbLabelShap = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label15 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTxboLabelGapDet = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label14 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.cmbLabelDis = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label13 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTxboPrintDen = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.cmbPrintSpd = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTxboPeelSensorDis = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.cmbSensorTp = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.cmbBackFeed = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.cmbPrintDir = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTeboFeedLen = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTxboLabelGap = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTxboLabelLen = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonLabelTySet = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTxboLabelForNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(27, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Label Specification No.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.cmbLabelTy);
            this.groupBox1.Controls.Add(this.numTxboLabelSenDPM);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.numTxboFeedLenForRoun);
            this.groupBox1.Controls.Add(this.numtxboLabelSensorDis);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.cmbLabelShap);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.numTxboLabelGapDet);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.cmbLabelDis);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.numTxboPrintDen);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.cmbPrintSpd);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.numTxboPeelSensorDis);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cmbSensorTp);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.cmbBackFeed);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbPrintDir);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numTeboFeedLen);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.numTxboLabelGap);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numTxboLabelLen);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(13, 41);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(604, 311);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // cmbLabelTy
            // 
            this.cmbLabelTy.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbLabelTy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLabelTy.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbLabelTy.Items.AddRange(new object[] {
            "Receipt",
            "130LA-1",
            "150LA-1"});
            this.cmbLabelTy.Location = new System.Drawing.Point(131, 23);
            this.cmbLabelTy.Name = "cmbLabelTy";
            this.cmbLabelTy.Size = new System.Drawing.Size(139, 22);
            this.cmbLabelTy.TabIndex = 43;
            // 
            // numTxboLabelSenDPM
            // 
            this.numTxboLabelSenDPM.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxboLabelSenDPM.Location = new System.Drawing.Point(452, 262);
            this.numTxboLabelSenDPM.MaximumValue = 999;
            this.numTxboLabelSenDPM.Name = "numTxboLabelSenDPM";
            this.numTxboLabelSenDPM.Size = new System.Drawing.Size(80, 22);
            this.numTxboLabelSenDPM.TabIndex = 42;
            this.numTxboLabelSenDPM.Visible = false;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(288, 257);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(155, 30);
            this.label17.TabIndex = 41;
            this.label17.Text = "Label sensor DPM";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label17.Visible = false;
            // 
            // numTxboFeedLenForRoun
            // 
            this.numTxboFeedLenForRoun.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxboFeedLenForRoun.Location = new System.Drawing.Point(452, 160);
            this.numTxboFeedLenForRoun.MaximumValue = 9999;
            this.numTxboFeedLenForRoun.Name = "numTxboFeedLenForRoun";
            this.numTxboFeedLenForRoun.Size = new System.Drawing.Size(80, 22);
            this.numTxboFeedLenForRoun.TabIndex = 40;
            // 
            // numtxboLabelSensorDis
            // 
            this.numtxboLabelSensorDis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numtxboLabelSensorDis.Location = new System.Drawing.Point(452, 194);
            this.numtxboLabelSensorDis.MaximumValue = 999;
            this.numtxboLabelSensorDis.Name = "numtxboLabelSensorDis";
            this.numtxboLabelSensorDis.NumValue = 410;
            this.numtxboLabelSensorDis.Size = new System.Drawing.Size(80, 22);
            this.numtxboLabelSensorDis.TabIndex = 39;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(288, 189);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(155, 30);
            this.label9.TabIndex = 38;
            this.label9.Text = "label sensor distance";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(288, 155);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(155, 30);
            this.label16.TabIndex = 37;
            this.label16.Text = "Feed length for rounding label";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbLabelShap
            // 
            this.cmbLabelShap.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbLabelShap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLabelShap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbLabelShap.Items.AddRange(new object[] {
            "Standard",
            "Rounding"});
            this.cmbLabelShap.Location = new System.Drawing.Point(452, 125);
            this.cmbLabelShap.Name = "cmbLabelShap";
            this.cmbLabelShap.Size = new System.Drawing.Size(139, 22);
            this.cmbLabelShap.TabIndex = 36;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(289, 121);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(155, 30);
            this.label15.TabIndex = 35;
            this.label15.Text = "Label shape";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTxboLabelGapDet
            // 
            this.numTxboLabelGapDet.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxboLabelGapDet.Location = new System.Drawing.Point(452, 92);
            this.numTxboLabelGapDet.MaximumValue = 999;
            this.numTxboLabelGapDet.Name = "numTxboLabelGapDet";
            this.numTxboLabelGapDet.Size = new System.Drawing.Size(80, 22);
            this.numTxboLabelGapDet.TabIndex = 34;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(288, 87);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(155, 30);
            this.label14.TabIndex = 33;
            this.label14.Text = "Label gap detection";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbLabelDis
            // 
            this.cmbLabelDis.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbLabelDis.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLabelDis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbLabelDis.Items.AddRange(new object[] {
            "Continuous",
            "Peel",
            "Roll up"});
            this.cmbLabelDis.Location = new System.Drawing.Point(131, 227);
            this.cmbLabelDis.Name = "cmbLabelDis";
            this.cmbLabelDis.Size = new System.Drawing.Size(139, 22);
            this.cmbLabelDis.TabIndex = 32;
            this.cmbLabelDis.Visible = false;
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label13.Location = new System.Drawing.Point(13, 223);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 30);
            this.label13.TabIndex = 31;
            this.label13.Text = "Label discharge";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label13.Visible = false;
            // 
            // numTxboPrintDen
            // 
            this.numTxboPrintDen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxboPrintDen.Location = new System.Drawing.Point(452, 58);
            this.numTxboPrintDen.MaximumValue = 9;
            this.numTxboPrintDen.Name = "numTxboPrintDen";
            this.numTxboPrintDen.NumValue = 5;
            this.numTxboPrintDen.Size = new System.Drawing.Size(80, 22);
            this.numTxboPrintDen.TabIndex = 30;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(288, 53);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(155, 30);
            this.label12.TabIndex = 29;
            this.label12.Text = "Print density";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPrintSpd
            // 
            this.cmbPrintSpd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbPrintSpd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintSpd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbPrintSpd.Items.AddRange(new object[] {
            "80mm/sec",
            "100mm/sec",
            "120mm/sec",
            "150mm/sec"});
            this.cmbPrintSpd.Location = new System.Drawing.Point(452, 23);
            this.cmbPrintSpd.Name = "cmbPrintSpd";
            this.cmbPrintSpd.Size = new System.Drawing.Size(139, 22);
            this.cmbPrintSpd.TabIndex = 28;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(288, 19);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(155, 30);
            this.label11.TabIndex = 27;
            this.label11.Text = "Print speed";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTxboPeelSensorDis
            // 
            this.numTxboPeelSensorDis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxboPeelSensorDis.Location = new System.Drawing.Point(452, 228);
            this.numTxboPeelSensorDis.MaximumValue = 999;
            this.numTxboPeelSensorDis.Name = "numTxboPeelSensorDis";
            this.numTxboPeelSensorDis.NumValue = 110;
            this.numTxboPeelSensorDis.Size = new System.Drawing.Size(80, 22);
            this.numTxboPeelSensorDis.TabIndex = 26;
            this.numTxboPeelSensorDis.Visible = false;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(288, 223);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(155, 30);
            this.label10.TabIndex = 25;
            this.label10.Text = "peel sensor distance";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.Visible = false;
            // 
            // cmbSensorTp
            // 
            this.cmbSensorTp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbSensorTp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSensorTp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbSensorTp.Items.AddRange(new object[] {
            "None",
            "Percolation"});
            this.cmbSensorTp.Location = new System.Drawing.Point(131, 193);
            this.cmbSensorTp.Name = "cmbSensorTp";
            this.cmbSensorTp.Size = new System.Drawing.Size(139, 22);
            this.cmbSensorTp.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(13, 189);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(112, 30);
            this.label8.TabIndex = 21;
            this.label8.Text = "Sensor type";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbBackFeed
            // 
            this.cmbBackFeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbBackFeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBackFeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbBackFeed.Items.AddRange(new object[] {
            "Disable",
            "Enable"});
            this.cmbBackFeed.Location = new System.Drawing.Point(131, 159);
            this.cmbBackFeed.Name = "cmbBackFeed";
            this.cmbBackFeed.Size = new System.Drawing.Size(139, 22);
            this.cmbBackFeed.TabIndex = 20;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(13, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(112, 30);
            this.label7.TabIndex = 19;
            this.label7.Text = "Back feed";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmbPrintDir
            // 
            this.cmbPrintDir.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbPrintDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cmbPrintDir.Items.AddRange(new object[] {
            "Standard",
            "Reverse"});
            this.cmbPrintDir.Location = new System.Drawing.Point(131, 125);
            this.cmbPrintDir.Name = "cmbPrintDir";
            this.cmbPrintDir.Size = new System.Drawing.Size(139, 22);
            this.cmbPrintDir.TabIndex = 18;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(13, 121);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 30);
            this.label5.TabIndex = 17;
            this.label5.Text = "Print direction";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTeboFeedLen
            // 
            this.numTeboFeedLen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTeboFeedLen.Location = new System.Drawing.Point(131, 92);
            this.numTeboFeedLen.MaximumValue = 999;
            this.numTeboFeedLen.Name = "numTeboFeedLen";
            this.numTeboFeedLen.NumValue = 75;
            this.numTeboFeedLen.Size = new System.Drawing.Size(80, 22);
            this.numTeboFeedLen.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(13, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 30);
            this.label4.TabIndex = 15;
            this.label4.Text = "Feed length";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTxboLabelGap
            // 
            this.numTxboLabelGap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxboLabelGap.Location = new System.Drawing.Point(131, 58);
            this.numTxboLabelGap.MaximumValue = 999;
            this.numTxboLabelGap.Name = "numTxboLabelGap";
            this.numTxboLabelGap.NumValue = 25;
            this.numTxboLabelGap.Size = new System.Drawing.Size(80, 22);
            this.numTxboLabelGap.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(13, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 30);
            this.label3.TabIndex = 13;
            this.label3.Text = "Label gap";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTxboLabelLen
            // 
            this.numTxboLabelLen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxboLabelLen.Location = new System.Drawing.Point(131, 262);
            this.numTxboLabelLen.MaximumValue = 9999;
            this.numTxboLabelLen.Name = "numTxboLabelLen";
            this.numTxboLabelLen.Size = new System.Drawing.Size(80, 22);
            this.numTxboLabelLen.TabIndex = 12;
            this.numTxboLabelLen.Visible = false;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(13, 257);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(112, 30);
            this.label6.TabIndex = 11;
            this.label6.Text = "Label length";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(13, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 30);
            this.label2.TabIndex = 0;
            this.label2.Text = "Label type";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Apply) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Help)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(15, 368);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Help)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(83, 368);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonLabelTySet
            // 
            this.buttonLabelTySet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLabelTySet.BackImage = null;
            this.buttonLabelTySet.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Refresh | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Print) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Help)));
            this.buttonLabelTySet.Image = ((System.Drawing.Image)(resources.GetObject("buttonLabelTySet.Image")));
            this.buttonLabelTySet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonLabelTySet.Location = new System.Drawing.Point(555, 368);
            this.buttonLabelTySet.Name = "buttonLabelTySet";
            this.buttonLabelTySet.Size = new System.Drawing.Size(62, 30);
            this.buttonLabelTySet.TabIndex = 10;
            this.buttonLabelTySet.Text = "Edit Label Type...";
            this.buttonLabelTySet.UseVisualStyleBackColor = false;
            this.buttonLabelTySet.Click += new System.EventHandler(this.buttonLabelTySet_Click);
            // 
            // numTxboLabelForNo
            // 
            this.numTxboLabelForNo.Enabled = false;
            this.numTxboLabelForNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTxboLabelForNo.Location = new System.Drawing.Point(209, 15);
            this.numTxboLabelForNo.MaximumValue = 999;
            this.numTxboLabelForNo.MinimumValue = 1;
            this.numTxboLabelForNo.Name = "numTxboLabelForNo";
            this.numTxboLabelForNo.NumValue = 1;
            this.numTxboLabelForNo.Size = new System.Drawing.Size(54, 22);
            this.numTxboLabelForNo.TabIndex = 6;
            // 
            // EditLabelSpecifications
            // 
            this.ClientSize = new System.Drawing.Size(641, 409);
            this.Controls.Add(this.buttonLabelTySet);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.numTxboLabelForNo);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditLabelSpecifications";
            this.ShowInTaskbar = false;
            this.Text = "Edit Label Specifications";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
            this.Load += new System.EventHandler(this.EditLabelSpecifications_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Stored label type codes. Code 2 is unused, so combo index 2 (150LA-1) maps to code 3;
        /// GetLabelTpSelIndex and GetSelectedLabelType convert between the two.
        /// </summary>
        enum m_LabelTypeList
        {
            nReceipt = 0,
            n130LA_1,
            /// <summary>
            /// Takes code 2 so that n150LA_1 becomes 3, which GetLabelTpSelIndex and
            /// GetSelectedLabelType rely on.
            /// </summary>
            none,
            n150LA_1,
            /// <summary>
            /// Equals 4, one past the last real code.
            /// </summary>
            nEnd,
        };

        /// <summary>
        /// The order matters here: the label type list is rebuilt first, then every combo gets a
        /// valid default index, and only then are the record values applied over the defaults.
        /// </summary>
        private				void			EditLabelSpecifications_Load(object sender, System.EventArgs e)
        {
            // If any step throws, the catch logs it and shows an error. Controls keep whatever was
            // set before the failure, and later steps such as button enabling are skipped.
            try
            {
                // Clears and refills the type combo and selects index 0, so the designer's items
                // are replaced by localized ones.
                GetLabelType();

                this.InitializeCombox();

                this.label1.Text = ResourceManage.GetString("LabelNo");
                // Moves the number box to follow the label, because the label's width changes
                // after the localized text is set.
                this.numTxboLabelForNo.Left = this.label1.Left + this.label1.Width + 5;

                if (m_bIsAddNew)
                {
                    // The long record number is cast to int for the number box.
                    numTxboLabelForNo.NumValue = (int)m_RecNo;

                    // Defaults for a new record. Index 1 is 130LA-1, index 2 is the third speed
                    // entry, and sensor index 1 is the second sensor entry.
                    cmbLabelTy.SelectedIndex = 1;
                    // Length, gap detection, rounding feed length and sensor DPM start at 0. The
                    // gap of 25 and feed of 75 repeat the designer values.
                    numTxboLabelLen.NumValue= 0;
                    numTxboLabelGap.NumValue = 25;
                    numTeboFeedLen.NumValue = 75;
                    cmbPrintDir.SelectedIndex = 0;
                    cmbBackFeed.SelectedIndex = 0;
                    cmbSensorTp.SelectedIndex = 1;
                    // 270 overrides the designer's 410, so a new record starts at 270, not at what
                    // the designer shows.
                    numtxboLabelSensorDis.NumValue = 270;
                    numTxboPeelSensorDis.NumValue = 110;

                    cmbPrintSpd.SelectedIndex = 2;
						numTxboPrintDen.NumValue = 5;
                    cmbLabelDis.SelectedIndex = 0;

                    numTxboLabelGapDet.NumValue = 0;
                    cmbLabelShap.SelectedIndex = 0;
                    numTxboFeedLenForRoun.NumValue = 0;
                    numTxboLabelSenDPM.NumValue = 0;
                }
                else
                {
                    // Uses the same column layout SetValues writes: 1 is the label number, 3 the
                    // type code, and 4 to 18 each feed one control. Columns 0 and 2 are never read
                    // back here.
                    numTxboLabelForNo.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,1);
                    int iLabelType = m_tableLabelSpec.GetNumericValue(m_dataRow,3);
                    // The stored type code must pass through GetLabelTpSelIndex because code 3 is
                    // shown at index 2.
                    cmbLabelTy.SelectedIndex = GetLabelTpSelIndex(iLabelType);
                    numTxboLabelLen.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,4);
                    numTxboLabelGap.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,5);
                    numTeboFeedLen.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,6);
                    // Direction, back feed, sensor type, discharge and shape use the stored number
                    // directly as the combo index, with no conversion.
                    cmbPrintDir.SelectedIndex = m_tableLabelSpec.GetNumericValue(m_dataRow,7);
                    cmbBackFeed.SelectedIndex = m_tableLabelSpec.GetNumericValue(m_dataRow,8);
                    cmbSensorTp.SelectedIndex = m_tableLabelSpec.GetNumericValue(m_dataRow,9);
                    numtxboLabelSensorDis.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,10);
                    numTxboPeelSensorDis.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,11);
                    // Print speed is stored 1-based and the combo is 0-based. For example, stored
                    // 3 selects index 2 (third entry), and SetValues writes index + 1 back.
                    cmbPrintSpd.SelectedIndex = m_tableLabelSpec.GetNumericValue(m_dataRow,12) - 1;
						numTxboPrintDen.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,13);
                    cmbLabelDis.SelectedIndex = m_tableLabelSpec.GetNumericValue(m_dataRow,14);

                    numTxboLabelGapDet.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,15);

                    cmbLabelShap.SelectedIndex = m_tableLabelSpec.GetNumericValue(m_dataRow,16);
                    numTxboFeedLenForRoun.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,17);
                    numTxboLabelSenDPM.NumValue = m_tableLabelSpec.GetNumericValue(m_dataRow,18);
                }

                // A new record can always be saved. An existing one can be saved only if the
                // client supports updating the label specification table.
                buttonOK.Enabled = (m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TBLID_LABELSPEC) || m_bIsAddNew);
                // The label type button depends only on operation support, not on whether the
                // record is new.
                buttonLabelTySet.Enabled = m_SlpClient.IsOperationSupported(SlpOperationId.SLP_OPEID_SETLABLE);

                // Appends the client's database name to the localized caption.
                this.Text = this.Text+" - " + m_SlpClient.GetDBName;

                // Snapshot for the unsaved-changes check. It is taken after the record is loaded
                // but before the UNI-3 speed override, so a forced speed change counts as a
                // modification.
                this.SetArrayList(oldValues);

                // When every scale reported is UNI-3, speed is fixed at index 1 and the user
                // cannot change it.
                if (IsUni3ScaleOnly())
                {
                    cmbPrintSpd.SelectedIndex = 1;
                    cmbPrintSpd.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage (SlpErrCode.SLPERR_UNEXPECTED, ex.Message);
            }
        }

        /// <summary>
        /// Returns true only if the status list is non-empty and every entry has m_bUNI_3 set. A
        /// null or empty list gives false, so speed stays editable.
        /// </summary>
        private bool IsUni3ScaleOnly()
        {
            SlpArrayList arySts;
            // Only the out list decides the result. For example, two entries that both have
            // m_bUNI_3 set give true, and one entry without it gives false.
            m_SlpClient.GetScaleStatusList(out arySts);
            if(arySts == null || arySts.Count < 1)
                return false;

            for(int i = 0; i < arySts.Count; i++)
            {
                // Each entry is cast to SlpScaleSts, so an entry of another type throws
                // InvalidCastException, which Load's catch handles.
                Teltavik.Slp.ScaleDb.SlpScaleSts scaleState = (Teltavik.Slp.ScaleDb.SlpScaleSts)arySts[i];
                if(!scaleState.m_bUNI_3)
                    return false;
            }

            return true;
        }
        private			void			buttonOK_Click						(object sender, System.EventArgs e)
        {
            // Writes the controls into m_dataRow. The button's DialogResult of OK then closes the
            // form, and FormClosing does not prompt because the result is not Cancel.
            SetValues();
        }
        private void buttonLabelTySet_Click(object sender, System.EventArgs e)
        {
            try
            {
                EditLableTypeSettings dlg = new EditLableTypeSettings();
                object				objSetup;
                SlpErrCode			error;

                // On any error code the message is shown and the method returns before the dialog
                // opens, so nothing is written back or unlocked on that path.
                error = m_SlpClient.GetSetupObject (SlpSetupType.SLP_SETUP_LABELTYPE, true, out objSetup);
                if (error != SlpErrCode.SLPERR_OK)
                {
                    ClientUtils.ShowErrorMessage (error);
                    return;
                }
                dlg.m_SlpClient = m_SlpClient;
                // The dialog receives the fetched object. objSetup is what PutSetupObject sends
                // back if the dialog reports a change.
                dlg.m_aLabelTypes = (SlpSetupLabelTypeList)objSetup;
                dlg.ShowDialog();
                // The dialog is modal, so this point is reached only after it closes. The setup
                // object is written back only if it was edited, and it is unlocked either way.
                // GetSetupObject was called with true, which is assumed here to lock it.
                Cursor.Current = Cursors.WaitCursor;
                if (dlg.m_bIsModified) m_SlpClient.PutSetupObject (SlpSetupType.SLP_SETUP_LABELTYPE, objSetup);
                m_SlpClient.LockSetupObject (SlpSetupType.SLP_SETUP_LABELTYPE, false);
                Cursor.Current = Cursors.Default;

                m_labelType = dlg.m_aLabelTypes;
                // Rebuilding the list resets the selection to index 0, so any earlier label type
                // choice is lost.
                RefreshLabelType();
            }
            catch(Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage (SlpErrCode.SLPERR_UNEXPECTED, ex.Message);
            }
        }
        /// <summary>
        /// The item order must stay Receipt, 130LA-1, 150LA-1 to match the index-to-code mapping.
        /// </summary>
        private void RefreshLabelType()
        {
            cmbLabelTy.Items.Clear();
            // Only the first entry goes through resources. The two model names are shown as
            // written.
            cmbLabelTy.Items.Add(ResourceManage.GetString("Die-cut/Receipt"));
            cmbLabelTy.Items.Add("130LA-1");
            cmbLabelTy.Items.Add("150LA-1");
            cmbLabelTy.SelectedIndex	= 0;
        }

        private void GetLabelType()
        {
            // Just rebuilds the combo; no setup object is read here.
            RefreshLabelType();
        }

        /// <summary>
        /// Converts a combo index into the stored label type code. Only index 2 changes: it becomes
        /// 3 because code 2 is unused. Indexes 0 and 1 pass through unchanged.
        /// </summary>
        private void GetSelectedLabelType(ref int index)
        {
            if(index == 2) index = 3;
        }

        private void InitializeCombox()
        {
            // Gives every combo a valid selection before Load applies record values, so that any
            // combo Load does not reach keeps index 0.
            cmbLabelTy.SelectedIndex = 0;
            cmbSensorTp.SelectedIndex = 0;
            cmbBackFeed.SelectedIndex = 0;
            cmbPrintDir.SelectedIndex = 0;
            cmbLabelShap.SelectedIndex = 0;
            cmbLabelDis.SelectedIndex = 0;
            cmbPrintSpd.SelectedIndex = 0;
        }

        /// <summary>
        /// Inverse of GetSelectedLabelType: stored code 3 is shown at combo index 2. Any other code
        /// is used as the index unchanged, so it must be 0 or 1 to fit the combo.
        /// </summary>
        private int GetLabelTpSelIndex(int selectIndex)
        {
            if(selectIndex == 3)
                return 2;

            return selectIndex;
        }
        private void SetValues()
        {
            // Column 2 is always written as 0, and column 0 takes the group number supplied by the
            // caller.
            m_tableLabelSpec.SetValue(m_dataRow,0,(decimal)m_GroupNo);
            // For a new record this is m_RecNo as placed in the disabled box by Load.
            m_tableLabelSpec.SetValue(m_dataRow,1,numTxboLabelForNo.NumValue);
            m_tableLabelSpec.SetValue(m_dataRow,2,0);

            // The combo index is not the stored code. Index 2 must become 3 before it is written.
            int iLabelType = cmbLabelTy.SelectedIndex;
            GetSelectedLabelType(ref iLabelType);

            m_tableLabelSpec.SetValue(m_dataRow,3,iLabelType);
            // Hidden fields, namely label length, peel distance, discharge and sensor DPM, are
            // written too. They keep whatever Load put in them, because the user cannot see or
            // edit them.
            m_tableLabelSpec.SetValue(m_dataRow,4,numTxboLabelLen.NumValue);
            m_tableLabelSpec.SetValue(m_dataRow,5,numTxboLabelGap.NumValue);
            m_tableLabelSpec.SetValue(m_dataRow,6,numTeboFeedLen.NumValue);
            m_tableLabelSpec.SetValue(m_dataRow,7,cmbPrintDir.SelectedIndex);
            m_tableLabelSpec.SetValue(m_dataRow,8,cmbBackFeed.SelectedIndex);
            m_tableLabelSpec.SetValue(m_dataRow,9,cmbSensorTp.SelectedIndex);
            m_tableLabelSpec.SetValue(m_dataRow,10,numtxboLabelSensorDis.NumValue);
            m_tableLabelSpec.SetValue(m_dataRow,11,numTxboPeelSensorDis.NumValue);
            // Speed is stored 1-based, matching the read in Load. Index 0 is written as 1.
            m_tableLabelSpec.SetValue(m_dataRow,12,cmbPrintSpd.SelectedIndex + 1);
            m_tableLabelSpec.SetValue(m_dataRow,13,numTxboPrintDen.NumValue);
            m_tableLabelSpec.SetValue(m_dataRow,14,cmbLabelDis.SelectedIndex);
            m_tableLabelSpec.SetValue(m_dataRow,15,numTxboLabelGapDet.NumValue);
            m_tableLabelSpec.SetValue(m_dataRow,16,cmbLabelShap.SelectedIndex);
            m_tableLabelSpec.SetValue(m_dataRow,17,numTxboFeedLenForRoun.NumValue);
            m_tableLabelSpec.SetValue(m_dataRow,18,numTxboLabelSenDPM.NumValue);
        }


        /// <summary>
        /// The order of values here defines the comparison in isModified, so oldValues and
        /// newValues must be filled by this same method. Fields not listed, such as label discharge
        /// or the peel distance, never trigger the save prompt.
        /// </summary>
        private void SetArrayList(ArrayList arr)
        {
            arr.Clear();
            // Twelve boxed entries in a fixed order: six number values, then six combo indexes.
            // For example, a new record snapshot starts 25, 75, 5.
            arr.Add(numTxboLabelGap.NumValue);
            arr.Add(numTeboFeedLen.NumValue);
            arr.Add(numTxboPrintDen.NumValue);
            arr.Add(numTxboLabelGapDet.NumValue);
            arr.Add(numTxboFeedLenForRoun.NumValue);
            arr.Add(numtxboLabelSensorDis.NumValue);
            arr.Add(cmbLabelTy.SelectedIndex);
            arr.Add(cmbPrintSpd.SelectedIndex);
            arr.Add(cmbPrintDir.SelectedIndex);
            arr.Add(cmbLabelShap.SelectedIndex);
            arr.Add(cmbBackFeed.SelectedIndex);
            arr.Add(cmbSensorTp.SelectedIndex);
        }

        /// <summary>
        /// Refills newValues from the current controls and compares them entry by entry with the
        /// snapshot. Returns true at the first difference.
        /// </summary>
        private bool isModified()
        {
            SetArrayList(newValues);
            
            if(newValues == null || oldValues == null)
                return false;
            
            // Runs over newValues' twelve entries and reads oldValues at the same index, so both
            // lists must come from SetArrayList with the same order and count.
            for(int i=0; i < newValues.Count; i++)
            {
                // Values are boxed, so Equals compares by value; comparing with == would compare
                // references.
                if(!newValues[i].Equals(oldValues[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The guard stops the prompt from being shown twice when the close is re-entered. It is
        /// reset only when the user cancels the close.
        /// </summary>
        private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if(m_bIsClosing)
                return;

            m_bIsClosing = true;

            // The prompt appears only when DialogResult is Cancel, for example when closing with
            // the window's close button. The Cancel button sets Ignore and OK sets OK, so neither
            // of them prompts.
            if(DialogResult == System.Windows.Forms.DialogResult.Cancel && isModified())
            {
                // Offers Yes, No and Cancel. No needs no handling: the close goes ahead with
                // DialogResult still Cancel and the row unwritten.
                DialogResult dr = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),SlpApp.theApp.sSoftName,MessageBoxButtons.YesNoCancel);

                // Yes writes the controls into the row and turns the close into OK. No closes
                // without writing.
                if(dr ==DialogResult.Yes)
                {
                    this.SetValues();
                    // Changing DialogResult inside Closing is what ShowDialog returns, so a Yes
                    // answer looks to the caller exactly like pressing OK.
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }

                // Cancel keeps the form open and clears the guard so a later close prompts again.
                if(dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    m_bIsClosing = false;
                }
            }
        }
    }
}
