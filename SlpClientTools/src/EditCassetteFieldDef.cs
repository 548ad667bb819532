/*
 * Shows a modal dialog that edits one SlpField held in m_FieldDef. The caller assigns m_FieldDef,
 * and optionally m_aFields, m_nSetupType and m_nNumFields, before showing the form. The Load
 * handler copies the field into the controls and builds the meaning, data type and page lists. The
 * OK handler writes every control back into the field. The value list panel is a
 * SelectionListControl driven through four callbacks that read and change m_FieldDef.m_aValues
 * directly and keep it sorted by value. RefreshFieldEnable then switches between the
 * min/max/default controls and the value list depending on HasValueList.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
	public class EditCassetteFieldDef : UI.WinControls.FormEx
	{
        /// <summary>
        /// this is the field being edited. If the user clicks Cancel then any changes must be lost.
        /// </summary>
        public SlpField m_FieldDef;

        /// <summary>
        /// Passed unchanged to every EditFieldValue dialog opened by DoAdd and DoEdit.
        /// </summary>
        public SlpSetupType m_nSetupType;

        /// <summary>
        /// Fields already defined elsewhere, searched by id. ExistField uses it to hide meanings
        /// already taken, and GetFieldId uses it to pick a fresh id. It may be null.
        /// </summary>
        public ArrayList m_aFields;

        /// <summary>
        /// this is used to set maximum value for sequence number. 
        /// If all labels need 10 fields, we need M 10, if 5 we need M5
        /// </summary>
        public int m_nNumFields = 99;

        #region Member Data
        UI.WinControls.ButtonEx buttonOK;
        UI.WinControls.ButtonEx buttonCancel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private UI.WinControls.LabelTitleEx label1;
        private System.Windows.Forms.TextBox textBoxName;
        private UI.WinControls.CheckBoxEx checkBoxEnable;
        private UI.WinControls.LabelTitleEx label2;
        private UI.WinControls.GroupBoxEx groupBox1;
        private UI.WinControls.LabelTitleEx label3;
        private UI.WinControls.LabelTitleEx label4;
        private UI.WinControls.CheckBoxEx checkBoxDisplay;
        private UI.WinControls.LabelTitleEx label5;
        private UI.WinControls.LabelTitleEx label6;
        private UI.WinControls.LabelTitleEx label7;
        private UI.WinControls.GroupBoxEx groupBox2;
        private System.Windows.Forms.NumericUpDown numericUpDownEditWidth;
        private System.Windows.Forms.NumericUpDown numericUpDownDecPtDigits;
        private NumTextBoxCtrl numTextMin;
        private NumTextBoxCtrl numTextMax;
        private NumTextBoxCtrl numTextDefault;
        private UI.WinControls.LabelTitleEx labelDecPt;
        private UI.WinControls.LabelTitleEx labelEditWidth;
        private UI.WinControls.ButtonEx buttonSetAsDefault;
        private UI.WinControls.ComboBoxEx comboBoxPage;
        private UI.WinControls.LabelTitleEx labelPage;
        private NumTextBoxCtrl numTextDataSize;
        private UI.WinControls.ComboBoxEx comboBoxDataType;
        private UI.WinControls.ComboBoxEx comboBoxMeaning;
        private UI.WinControls.CheckBoxEx checkBoxIsEdit;
        private NumericUpDown numericUpDownSeqNo;
        private UI.WinControls.LabelTitleEx label8;
        /// <summary>
        /// Lists m_FieldDef.m_aValues; it gets its rows and edits only through the four callbacks
        /// wired in the constructor.
        /// </summary>
        private SelectionListControl selectionListCtrl1;
        #endregion
        private UI.WinControls.CheckBoxEx checkBoxIsBcd;
        #region Construstors and Destructors
        /// <summary>
        /// Localization runs right after InitializeComponent, so the controls exist and their
        /// designer texts are replaced before the list columns and callbacks are added.
        /// </summary>
        public EditCassetteFieldDef()
        {
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);

            SelectionListCtrlColumn col1 = new SelectionListCtrlColumn(30, ResourceManage.GetString("Value"));
            SelectionListCtrlColumn col2 = new SelectionListCtrlColumn(68, ResourceManage.GetString("Title"));
            selectionListCtrl1.m_aColumns.Add(col1);
            selectionListCtrl1.m_aColumns.Add(col2);

            // From here on the list control never touches the value collection itself; it calls
            // back into this form for reading, adding, editing and deleting.
            selectionListCtrl1.GetItemData = new SelectionListControl.GetItemDataDelegate(this.GetItemData);
            selectionListCtrl1.DoAdd = new SelectionListControl.DoAddDelegate(this.DoAdd);
            selectionListCtrl1.DoEdit = new SelectionListControl.DoEditDelegate(this.DoEdit);
            selectionListCtrl1.DoDelete = new SelectionListControl.DoDeleteDelegate(this.DoDelete);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCassetteFieldDef));
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.checkBoxEnable = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.comboBoxDataType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.numTextDataSize = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.checkBoxDisplay = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelDecPt = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelEditWidth = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupBox2 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonSetAsDefault = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.selectionListCtrl1 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.numericUpDownEditWidth = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDecPtDigits = new System.Windows.Forms.NumericUpDown();
            this.numTextMin = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextMax = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextDefault = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.labelPage = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxPage = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.checkBoxIsBcd = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.comboBoxMeaning = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.checkBoxIsEdit = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.numericUpDownSeqNo = new System.Windows.Forms.NumericUpDown();
            this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEditWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDecPtDigits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeqNo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(555, 12);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 10;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(555, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 18);
            this.label1.TabIndex = 12;
            this.label1.Text = "Display Title";
            // 
            // textBoxName
            // 
            this.textBoxName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxName.Location = new System.Drawing.Point(126, 13);
            this.textBoxName.MaxLength = 100;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(109, 21);
            this.textBoxName.TabIndex = 0;
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxEnable.Location = new System.Drawing.Point(309, 13);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(199, 19);
            this.checkBoxEnable.TabIndex = 6;
            this.checkBoxEnable.Text = "Enable?";
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(12, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 18);
            this.label2.TabIndex = 13;
            this.label2.Text = "Meaning";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.comboBoxDataType);
            this.groupBox1.Controls.Add(this.numTextDataSize);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(6, 79);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(287, 83);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Field Data";
            // 
            // comboBoxDataType
            // 
            this.comboBoxDataType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxDataType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxDataType.ItemHeight = 15;
            this.comboBoxDataType.Location = new System.Drawing.Point(123, 53);
            this.comboBoxDataType.Name = "comboBoxDataType";
            this.comboBoxDataType.Size = new System.Drawing.Size(107, 21);
            this.comboBoxDataType.TabIndex = 26;
            // 
            // numTextDataSize
            // 
            this.numTextDataSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextDataSize.Location = new System.Drawing.Point(123, 26);
            this.numTextDataSize.Name = "numTextDataSize";
            this.numTextDataSize.Size = new System.Drawing.Size(56, 22);
            this.numTextDataSize.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(17, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 18);
            this.label4.TabIndex = 2;
            this.label4.Text = "Data Type";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(17, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 18);
            this.label3.TabIndex = 0;
            this.label3.Text = "Data Size";
            // 
            // checkBoxDisplay
            // 
            this.checkBoxDisplay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxDisplay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxDisplay.Location = new System.Drawing.Point(309, 37);
            this.checkBoxDisplay.Name = "checkBoxDisplay";
            this.checkBoxDisplay.Size = new System.Drawing.Size(244, 19);
            this.checkBoxDisplay.TabIndex = 7;
            this.checkBoxDisplay.Text = "Display in Edit Screen?";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(12, 178);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 18);
            this.label5.TabIndex = 11;
            this.label5.Text = "Minimum";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(12, 206);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(99, 19);
            this.label6.TabIndex = 12;
            this.label6.Text = "Maximum";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(12, 233);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 19);
            this.label7.TabIndex = 13;
            this.label7.Text = "Default";
            // 
            // labelDecPt
            // 
            this.labelDecPt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDecPt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDecPt.Location = new System.Drawing.Point(12, 267);
            this.labelDecPt.Name = "labelDecPt";
            this.labelDecPt.Size = new System.Drawing.Size(99, 30);
            this.labelDecPt.TabIndex = 16;
            this.labelDecPt.Text = "Digits After Decimal Point";
            // 
            // labelEditWidth
            // 
            this.labelEditWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelEditWidth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelEditWidth.Location = new System.Drawing.Point(12, 267);
            this.labelEditWidth.Name = "labelEditWidth";
            this.labelEditWidth.Size = new System.Drawing.Size(85, 19);
            this.labelEditWidth.TabIndex = 15;
            this.labelEditWidth.Text = "Edit Width";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Controls.Add(this.buttonSetAsDefault);
            this.groupBox2.Controls.Add(this.selectionListCtrl1);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox2.Location = new System.Drawing.Point(309, 90);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(308, 296);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Values (Leave blank if any value can be set)";
            // 
            // buttonSetAsDefault
            // 
            this.buttonSetAsDefault.BackImage = null;
            this.buttonSetAsDefault.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.LargeButton;
            this.buttonSetAsDefault.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetAsDefault.Image")));
            this.buttonSetAsDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSetAsDefault.Location = new System.Drawing.Point(229, 50);
            this.buttonSetAsDefault.Name = "buttonSetAsDefault";
            this.buttonSetAsDefault.Size = new System.Drawing.Size(62, 30);
            this.buttonSetAsDefault.TabIndex = 1;
            this.buttonSetAsDefault.Text = "Set &As Default";
            this.buttonSetAsDefault.UseVisualStyleBackColor = false;
            this.buttonSetAsDefault.Click += new System.EventHandler(this.buttonSetAsDefault_Click);
            // 
            // selectionListCtrl1
            // 
            this.selectionListCtrl1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionListCtrl1.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.LookUpCassetteFieldCoinVal;
            this.selectionListCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionListCtrl1.IsShowRecordCount = false;
            this.selectionListCtrl1.Location = new System.Drawing.Point(16, 45);
            this.selectionListCtrl1.Name = "selectionListCtrl1";
            this.selectionListCtrl1.Size = new System.Drawing.Size(286, 245);
            this.selectionListCtrl1.TabIndex = 2;
            // 
            // numericUpDownEditWidth
            // 
            this.numericUpDownEditWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numericUpDownEditWidth.Location = new System.Drawing.Point(126, 267);
            this.numericUpDownEditWidth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericUpDownEditWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownEditWidth.Name = "numericUpDownEditWidth";
            this.numericUpDownEditWidth.Size = new System.Drawing.Size(56, 21);
            this.numericUpDownEditWidth.TabIndex = 4;
            this.numericUpDownEditWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDownDecPtDigits
            // 
            this.numericUpDownDecPtDigits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numericUpDownDecPtDigits.Location = new System.Drawing.Point(126, 267);
            this.numericUpDownDecPtDigits.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.numericUpDownDecPtDigits.Name = "numericUpDownDecPtDigits";
            this.numericUpDownDecPtDigits.Size = new System.Drawing.Size(56, 21);
            this.numericUpDownDecPtDigits.TabIndex = 5;
            this.numericUpDownDecPtDigits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numTextMin
            // 
            this.numTextMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextMin.Location = new System.Drawing.Point(126, 178);
            this.numTextMin.Name = "numTextMin";
            this.numTextMin.Size = new System.Drawing.Size(56, 22);
            this.numTextMin.TabIndex = 1;
            // 
            // numTextMax
            // 
            this.numTextMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextMax.Location = new System.Drawing.Point(126, 206);
            this.numTextMax.Name = "numTextMax";
            this.numTextMax.Size = new System.Drawing.Size(56, 22);
            this.numTextMax.TabIndex = 2;
            // 
            // numTextDefault
            // 
            this.numTextDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextDefault.Location = new System.Drawing.Point(126, 233);
            this.numTextDefault.Name = "numTextDefault";
            this.numTextDefault.Size = new System.Drawing.Size(56, 22);
            this.numTextDefault.TabIndex = 3;
            // 
            // labelPage
            // 
            this.labelPage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPage.Location = new System.Drawing.Point(12, 341);
            this.labelPage.Name = "labelPage";
            this.labelPage.Size = new System.Drawing.Size(111, 30);
            this.labelPage.TabIndex = 24;
            this.labelPage.Text = "Display on page?";
            // 
            // comboBoxPage
            // 
            this.comboBoxPage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxPage.ItemHeight = 15;
            this.comboBoxPage.Location = new System.Drawing.Point(126, 341);
            this.comboBoxPage.Name = "comboBoxPage";
            this.comboBoxPage.Size = new System.Drawing.Size(131, 21);
            this.comboBoxPage.TabIndex = 25;
            // 
            // checkBoxIsBcd
            // 
            this.checkBoxIsBcd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxIsBcd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxIsBcd.Location = new System.Drawing.Point(309, 13);
            this.checkBoxIsBcd.Name = "checkBoxIsBcd";
            this.checkBoxIsBcd.Size = new System.Drawing.Size(244, 19);
            this.checkBoxIsBcd.TabIndex = 26;
            this.checkBoxIsBcd.Text = "Is Bcd?";
            // 
            // comboBoxMeaning
            // 
            this.comboBoxMeaning.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxMeaning.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxMeaning.ItemHeight = 15;
            this.comboBoxMeaning.Location = new System.Drawing.Point(126, 48);
            this.comboBoxMeaning.Name = "comboBoxMeaning";
            this.comboBoxMeaning.Size = new System.Drawing.Size(109, 21);
            this.comboBoxMeaning.TabIndex = 27;
            this.comboBoxMeaning.SelectedIndexChanged += new System.EventHandler(this.comboBoxMeaning_SelectedIndexChanged);
            // 
            // checkBoxIsEdit
            // 
            this.checkBoxIsEdit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxIsEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxIsEdit.Location = new System.Drawing.Point(309, 61);
            this.checkBoxIsEdit.Name = "checkBoxIsEdit";
            this.checkBoxIsEdit.Size = new System.Drawing.Size(244, 19);
            this.checkBoxIsEdit.TabIndex = 28;
            this.checkBoxIsEdit.Text = "Allow Edit in Edit Screen?";
            // 
            // numericUpDownSeqNo
            // 
            this.numericUpDownSeqNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numericUpDownSeqNo.Location = new System.Drawing.Point(126, 304);
            this.numericUpDownSeqNo.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
            this.numericUpDownSeqNo.Name = "numericUpDownSeqNo";
            this.numericUpDownSeqNo.Size = new System.Drawing.Size(56, 21);
            this.numericUpDownSeqNo.TabIndex = 31;
            this.numericUpDownSeqNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(12, 304);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(99, 30);
            this.label8.TabIndex = 32;
            this.label8.Text = "Sequence No. on Screen";
            // 
            // EditCassetteFieldDef
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(672, 421);
            this.Controls.Add(this.numericUpDownSeqNo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.checkBoxIsEdit);
            this.Controls.Add(this.comboBoxMeaning);
            this.Controls.Add(this.comboBoxPage);
            this.Controls.Add(this.labelPage);
            this.Controls.Add(this.numTextMax);
            this.Controls.Add(this.numTextMin);
            this.Controls.Add(this.numericUpDownEditWidth);
            this.Controls.Add(this.labelDecPt);
            this.Controls.Add(this.labelEditWidth);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.checkBoxDisplay);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.numericUpDownDecPtDigits);
            this.Controls.Add(this.numTextDefault);
            this.Controls.Add(this.checkBoxIsBcd);
            this.Controls.Add(this.checkBoxEnable);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditCassetteFieldDef";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Edit Cassett Field Definition";
            this.Load += new System.EventHandler(this.EditCassetteFieldDef_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEditWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDecPtDigits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeqNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region Private helper functions
        /// <summary>
        /// Returns early in design mode, so the designer never dereferences m_FieldDef. It also
        /// runs during Load, because setting checkBoxEnable.Checked there fires
        /// checkBoxEnable_CheckedChanged whenever the value changes.
        /// </summary>
        public void RefreshFieldEnable()
        {
            if (SlpUtils.IsInDesignMode())
            {
                return;
            }
            checkBoxDisplay.Enabled = checkBoxEnable.Checked;
            // The numeric range controls and Set As Default are mutually exclusive: with a value
            // list the range boxes are disabled and only picking a listed value as default is
            // possible; without one it is the other way round.
            numTextMin.Enabled = (!(m_FieldDef.HasValueList));
            numTextMax.Enabled = (!(m_FieldDef.HasValueList));
            numTextDefault.Enabled = (!(m_FieldDef.HasValueList));
            numericUpDownEditWidth.Enabled = (!(m_FieldDef.HasValueList));
            numericUpDownDecPtDigits.Enabled = (!(m_FieldDef.HasValueList));
            buttonSetAsDefault.Enabled = m_FieldDef.HasValueList;
        }
        #endregion
        #region Call backs for field value list controls
        /// <summary>
        /// Returning false tells the list control there is no item at nIdx. aStrings must have room
        /// for two entries: value and title.
        /// </summary>
        public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            // is valid item index
            if (nIdx >= m_FieldDef.m_aValues.Count)
            {
                return false;
            }
            
            SlpFieldValue divideMap = (SlpFieldValue)(m_FieldDef.m_aValues[nIdx]);
            // fill out strings
            aStrings[0] = divideMap.m_nValue.ToString();
            aStrings[1] = divideMap.m_sName;

            // Marks the default with a star, e.g. value 5 with m_nDefaultValue 5 shows as "5*".
            if (divideMap.m_nValue == m_FieldDef.m_nDefaultValue)
            {
                aStrings[0] += "*";
            }
            return true;
        }

        /// <summary>
        /// Keeps m_aValues sorted ascending by m_nValue with unique values. Example: with values 1,
        /// 3, 7, adding 5 inserts at index 2 (nIdx 2, bIsNew true); adding 3 only renames the
        /// existing entry at index 1 (bIsNew false).
        /// </summary>
        public bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            // display dialog
            EditFieldValue dlg = new EditFieldValue();

            dlg.m_nValue = 0;
            dlg.m_sTitle = "";
            dlg.m_nSetupType = m_nSetupType;
            // if user confirms (hits OK btn)
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            SlpFieldValue newDivMap = new SlpFieldValue(dlg.m_nValue, dlg.m_sTitle);
            int count = m_FieldDef.m_aValues.Count;
            bool bDone = false;

            int i;
            // The loop still runs ++i after bDone is set, but nIdx has already been assigned
            // inside the body, so the extra increment does not matter.
            for (i = 0; !bDone && i < count; ++i)
            {
                SlpFieldValue divMap = (SlpFieldValue)(m_FieldDef.m_aValues[i]);

                if (newDivMap.m_nValue < divMap.m_nValue)
                {
                    m_FieldDef.m_aValues.Insert(i, newDivMap);
                    bDone = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (newDivMap.m_nValue == divMap.m_nValue)
                {
                    divMap.m_sName = newDivMap.m_sName;
                    bDone = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bDone)
            {
                m_FieldDef.m_aValues.Add(newDivMap);
                // After a full pass without a match, i equals count, which is the index of the
                // appended item.
                nIdx = i;
                bIsNew = true;
            }

            // The list may have just become non-empty, so the range controls and Set As Default
            // are re-evaluated.
            RefreshFieldEnable();
            return true;
        }

        /// <summary>
        /// Works like DoAdd, except the edited entry is taken out first when its value changes. If
        /// the value is unchanged, the loop finds the same entry and only renames it. If the new
        /// value already belongs to another entry, say 3 is edited to 7 while 7 exists, the 3 entry
        /// is gone and the 7 entry is renamed. nIdx comes back as the entry's new position.
        /// </summary>
        public bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx >= m_FieldDef.m_aValues.Count)
            {
                return false;
            }

            // display dialog
            EditFieldValue dlg = new EditFieldValue();

            SlpFieldValue divMap = (SlpFieldValue)(m_FieldDef.m_aValues[nIdx]);
            dlg.m_nValue = divMap.m_nValue;
            dlg.m_sTitle = divMap.m_sName;
            dlg.m_nSetupType = m_nSetupType;
            // if user confirms (hits OK btn)
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            if (dlg.m_nValue != divMap.m_nValue)
            {
                m_FieldDef.m_aValues.RemoveAt(nIdx);
            }
            // A fresh object is built because the old one may have been removed; the loop below
            // inserts or merges it just as DoAdd does.
            divMap = new SlpFieldValue(dlg.m_nValue, dlg.m_sTitle);

            int count = m_FieldDef.m_aValues.Count;
            bool bDone = false;

            int i;
            for (i = 0; !bDone && i < count; ++i)
            {
                SlpFieldValue DivMap = (SlpFieldValue)(m_FieldDef.m_aValues[i]);

                if (divMap.m_nValue < DivMap.m_nValue)
                {
                    m_FieldDef.m_aValues.Insert(i, divMap);
                    bDone = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (divMap.m_nValue == DivMap.m_nValue)
                {
                    DivMap.m_sName = divMap.m_sName;
                    bDone = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bDone)
            {
                m_FieldDef.m_aValues.Add(divMap);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
            return true;
        }

        /// <summary>
        /// Asks for confirmation before removing. The refresh that follows matters because deleting
        /// the last value can change HasValueList and re-enable the range controls.
        /// </summary>
        public bool DoDelete(int nIdx)
        {
            if (nIdx >= m_FieldDef.m_aValues.Count)
            {
                return false;
            }

            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel)
                != DialogResult.OK)
            {
                return false;
            }

            m_FieldDef.m_aValues.RemoveAt(nIdx);
            RefreshFieldEnable();
            return true;
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Linear search by m_nId. With a null m_aFields every id counts as free, so all meanings
        /// are offered.
        /// </summary>
        private bool ExistField(int nId)
        {
            if (m_aFields == null)
            {
                return false;
            }

            foreach (SlpField fd in m_aFields)
            {
                if (fd.m_nId == nId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the chosen meaning text back to a CONFIG_FIELDS id. "VAT %" is the display text for
        /// VAT1, so it is matched specially. Any other text, such as LABEL_NEW_FIELDS, keeps the
        /// field's own id when it is already at or above LABEL_NEW_FIELDS, and otherwise gets a new
        /// id one past the largest id in m_aFields, and never below LABEL_NEW_FIELDS + 1. Example:
        /// if LABEL_NEW_FIELDS is 40 and the largest existing id is 43, the result is 44.
        /// </summary>
        private int GetFieldId()
        {
            int i;
            for (i = 0; i < (int)ScaleDb.CONFIG_FIELDS.NUMBER_OF_FIELDS; ++i)
            {
                // Indexes are turned into names with Enum.GetName, so this matching works by text,
                // not by combo index. That is needed because the new-field branch of Load leaves
                // out taken meanings, so combo indexes there no longer equal ids.
                if (Enum.GetName(typeof(ScaleDb.CONFIG_FIELDS), i) == comboBoxMeaning.Text)
                {
                    return i;
                }
                if (Enum.GetName(typeof(ScaleDb.CONFIG_FIELDS), i).Equals("VAT1") && comboBoxMeaning.Text == "VAT %")
                {
                    return i;
                }
            }
            // it's narrow field
            if (m_FieldDef.m_nId >= (int)ScaleDb.CONFIG_FIELDS.LABEL_NEW_FIELDS)
            {
                return m_FieldDef.m_nId;
            }
            i = (int)ScaleDb.CONFIG_FIELDS.LABEL_NEW_FIELDS + 1;
            // m_aFields may be null here, as in ExistField.
            if (m_aFields != null)
            {
                foreach (SlpField fld in m_aFields)
                {
                    if (fld.m_nId >= i)
                    {
                        i = fld.m_nId + 1;
                    }
                }
            }
            return i;
        }
        #endregion
        #region Events
        /// <summary>
        /// Everything runs inside a try whose catch is empty. If any step throws, for example on a
        /// null m_FieldDef, filling stops there and the remaining controls keep their designer
        /// values.
        /// </summary>
        private void EditCassetteFieldDef_Load(object sender, EventArgs e)
        {
            if (SlpUtils.IsInDesignMode())
            {
                return;
            }
            try
            {
                // The name is set before comboBoxMeaning gets a selection, so
                // comboBoxMeaning_SelectedIndexChanged sees a non-blank stored name and leaves it
                // alone.
                textBoxName.Text = m_FieldDef.m_sName;
                checkBoxIsBcd.Checked = m_FieldDef.m_bIsBcd;
                checkBoxEnable.Checked = m_FieldDef.m_bIsEnabled;
                checkBoxDisplay.Checked = m_FieldDef.m_bIsDisplay;

                numTextDataSize.NumValue = m_FieldDef.m_nSize;
                // NumTextBoxCtrl.NumValue is an int, so the stored limits and default are cast
                // down to int for display.
                numTextMin.NumValue = (int)m_FieldDef.m_nMinValue;
                numTextMax.NumValue = (int)m_FieldDef.m_nMaxValue;
                numTextDefault.NumValue = (int)m_FieldDef.m_nDefaultValue;
                // Clamped because assigning a NumericUpDown value outside Minimum..Maximum throws.
                // Edit width is kept in 1..12 and decimal digits in 0..6, e.g. a stored width of 0
                // shows as 1 and 20 shows as 12.
                numericUpDownEditWidth.Value = Math.Max(numericUpDownEditWidth.Minimum, Math.Min(numericUpDownEditWidth.Maximum, (decimal)m_FieldDef.m_nEditWidth));
                numericUpDownDecPtDigits.Value = Math.Max(numericUpDownDecPtDigits.Minimum, Math.Min(numericUpDownDecPtDigits.Maximum, (decimal)m_FieldDef.m_nDecPtDigits));
                checkBoxIsEdit.Checked = m_FieldDef.m_bIsEdit;
                // The maximum is raised to the stored sequence number when needed, so the Value
                // assignment below does not throw. Example: m_nNumFields 10 and m_nSeqNo 15 gives
                // a maximum of 15.
                if (m_FieldDef.m_nSeqNo > m_nNumFields)
                {
                    numericUpDownSeqNo.Maximum = m_FieldDef.m_nSeqNo;
                }
                else
                {
                    numericUpDownSeqNo.Maximum = m_nNumFields; 
                }
                numericUpDownSeqNo.Value = m_FieldDef.m_nSeqNo;
                
                // only integer can show width
                labelEditWidth.Visible = (m_FieldDef.m_nType == dbType.INT
                  || m_FieldDef.m_nType == dbType.STRING_NUMERIC);
                numericUpDownEditWidth.Visible = labelEditWidth.Visible;

                labelDecPt.Visible = !labelEditWidth.Visible;
                numericUpDownDecPtDigits.Visible = labelDecPt.Visible;

                int i, nFIdx = 0;
                comboBoxDataType.Items.Clear();
                // Items are added for every value from 0 through dbType.NO inclusive, so an item's
                // index equals its enum value. buttonOK_Click relies on this when it casts
                // SelectedIndex back to dbType. An unmatched type leaves index 0 selected.
                for (i = 0; i <= (int)dbType.NO; ++i)
                {
                    comboBoxDataType.Items.Add(Enum.GetName(typeof(dbType), i));
                    if (Enum.GetName(typeof(dbType), i) == m_FieldDef.m_nType.ToString())
                    {
                        nFIdx = i;
                    }
                }
                comboBoxDataType.SelectedIndex = nFIdx;
                comboBoxDataType.DropDownStyle = ComboBoxStyle.DropDownList;

                comboBoxPage.Items.Clear();
                for (i = 0; i < (int)ConfigUiPage.NumberOfPages; ++i)
                {
                    comboBoxPage.Items.Add(Enum.GetName(typeof(ConfigUiPage), i));
                }
                comboBoxPage.SelectedIndex = 0;
                // The stored page in flag 0 is preselected only when it is a valid item index.
                if (m_FieldDef.GetFlag(0) >= 0 && m_FieldDef.GetFlag(0) < comboBoxPage.Items.Count)
                {
                    comboBoxPage.SelectedIndex = m_FieldDef.GetFlag(0);
                }
                // Whatever was stored, the page ends up as Others and the combo is disabled, so OK
                // always writes the Others index into flag 0.
                if (comboBoxPage.SelectedIndex != (int)ConfigUiPage.Others)
                {
                    comboBoxPage.SelectedIndex = (int)ConfigUiPage.Others;
                }
                comboBoxPage.Enabled = false;

                // processing items in comboBoxMeaning:
                // If it's updating to field list, only the field items which not exist in config db can
                // be added to combobox list, so user can only adds the field that do not exist. It avoided user
                // can add same field. 
                // If user adds the new field, the Item (LABEL_NEW_FIELDS) should be added to the tail of list. 
                // User can only checks individual values for the new field.
                comboBoxMeaning.Items.Clear();
                // An id of -1 takes the else branch, which lists only meanings not already in
                // m_aFields. Otherwise every meaning is listed in enum order, so combo index
                // equals field id and m_nId can be used directly as SelectedIndex.
                if (m_FieldDef.m_nId != -1)
                {
                    for (i = 0; i < (int)ScaleDb.CONFIG_FIELDS.NUMBER_OF_FIELDS; ++i)
                    {
                        if (Enum.GetName(typeof(ScaleDb.CONFIG_FIELDS), i).Equals("VAT1"))
                        {
                            comboBoxMeaning.Items.Add("VAT %");
                        }
                        else
                        {
                            comboBoxMeaning.Items.Add(Enum.GetName(typeof(ScaleDb.CONFIG_FIELDS), i));
                        }
                    }
                    // LABEL_NEW_FIELDS is always the last item. Ids at or above it select this
                    // item rather than an enum position.
                    comboBoxMeaning.Items.Add(ScaleDb.CONFIG_FIELDS.LABEL_NEW_FIELDS.ToString());
                    if (m_FieldDef.m_nId >= (int)ScaleDb.CONFIG_FIELDS.LABEL_NEW_FIELDS)
                    {
                        comboBoxMeaning.SelectedIndex = comboBoxMeaning.Items.Count - 1;
                    }
                    else
                    {
                        comboBoxMeaning.SelectedIndex = m_FieldDef.m_nId;
                    }
                }
                else
                {
                    for (i = 0; i < (int)ScaleDb.CONFIG_FIELDS.NUMBER_OF_FIELDS; ++i)
                    {
                        if (!ExistField(i))
                        {
                            if (Enum.GetName(typeof(ScaleDb.CONFIG_FIELDS), i).Equals("VAT1"))
                            {
                                comboBoxMeaning.Items.Add("VAT %");
                            }
                            else
                            {
                                comboBoxMeaning.Items.Add(Enum.GetName(typeof(ScaleDb.CONFIG_FIELDS), i));
                            }
                        }
                    }
                    comboBoxMeaning.Items.Add(ScaleDb.CONFIG_FIELDS.LABEL_NEW_FIELDS.ToString());
                    // Selects the first free meaning, which fires
                    // comboBoxMeaning_SelectedIndexChanged and fills a blank title with that
                    // meaning's text.
                    comboBoxMeaning.SelectedIndex = 0;
                }
                comboBoxMeaning.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Runs before the dialog closes with OK and writes every control back into m_FieldDef. On
        /// an exception its message is shown and the dialog stays open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                m_FieldDef.m_sName = textBoxName.Text;
                // GetFieldId reads the old m_FieldDef.m_nId during the call, before the new id is
                // assigned.
                m_FieldDef.m_nId = GetFieldId();
                m_FieldDef.m_bIsEnabled = checkBoxEnable.Checked;
                m_FieldDef.m_bIsDisplay = checkBoxDisplay.Checked;
                m_FieldDef.m_bIsBcd = checkBoxIsBcd.Checked;
                m_FieldDef.m_nMinValue = numTextMin.NumValue;
                m_FieldDef.m_nMaxValue = numTextMax.NumValue;
                m_FieldDef.m_nDefaultValue = numTextDefault.NumValue;
                m_FieldDef.m_nEditWidth = (int)numericUpDownEditWidth.Value;
                m_FieldDef.m_nDecPtDigits = (int)numericUpDownDecPtDigits.Value;

                // GetUiPage returns -1 when the text matches no page. Here the text is always
                // Others because Load forces it.
                m_FieldDef.SetFlag(0, GetUiPage(comboBoxPage.Text));
                m_FieldDef.m_nSize = numTextDataSize.NumValue;
                // Valid only because Load filled comboBoxDataType in enum order starting at 0.
                m_FieldDef.m_nType = (dbType)comboBoxDataType.SelectedIndex;
                m_FieldDef.m_bIsEdit = checkBoxIsEdit.Checked;
                m_FieldDef.m_nSeqNo = (int)numericUpDownSeqNo.Value;
                m_FieldDef.ResetEditWidth();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, SlpApp.theApp.sSoftName);
                // Clearing DialogResult stops the form from closing with the OK result that
                // buttonOK carries.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Linear match of the page name against ConfigUiPage names; the result is the page index,
        /// or -1 when nothing matches.
        /// </summary>
        private int GetUiPage(string sUiPageName)
        {
            int i, nIdx = -1;
            for (i = 0; i < (int)ConfigUiPage.NumberOfPages; ++i)
            {
                if (Enum.GetName(typeof(ConfigUiPage), i) == sUiPageName)
                {
                    nIdx = i;
                    break;
                }
            }
            return nIdx;
        }

        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            RefreshFieldEnable();
        }

        /// <summary>
        /// Does nothing when no row is selected (-1) or the index is past the list. Otherwise it
        /// writes the default both to numTextDefault and straight into m_FieldDef, so RefreshItems
        /// moves the star at once. OK later stores the same value again from numTextDefault.
        /// </summary>
        private void buttonSetAsDefault_Click(object sender, EventArgs e)
        {
            int nItem = selectionListCtrl1.GetSelectedItem();
            if (nItem < 0 || nItem >= m_FieldDef.m_aValues.Count)
            {
                return;
            }
            SlpFieldValue divMap = (SlpFieldValue)(m_FieldDef.m_aValues[nItem]);
            numTextDefault.NumValue = divMap.m_nValue;
            m_FieldDef.m_nDefaultValue = divMap.m_nValue;
            selectionListCtrl1.RefreshItems();
        }

        /// <summary>
        /// Copies the meaning text into the title only while the title is blank, so changing the
        /// meaning never overwrites a title the user typed or one loaded from the field.
        /// </summary>
        private void comboBoxMeaning_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (textBoxName.Text.Trim() == "")
            {
                textBoxName.Text = comboBoxMeaning.Text;
            }
        }
        #endregion
    }
}
