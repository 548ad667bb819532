/*
 * Lays out the remaining tab pages of a settings form through small static helpers. Each helper
 * sets one control's font, position, size, name and tab index from its arguments, so a page reads
 * as a list of calls. The container helpers add their children in the order passed, and that order
 * sets the children's z-order. Every helper creates a new Font for each control it touches.
 * InitMessageFileCombo is the one instance helper: it reads cbx_Coupons, so it must run only after
 * that combo has its items, or the copy comes out empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	public partial class EditGeneralSetup : FormEx
	{
        /// <summary>
        /// Lays out the message file mapping page's remaining controls and the Communication, WPL,
        /// Import, Main Window, AX-7000N, Scale Status and Nutrition Text pages, and wires their
        /// handlers; ends with the first controls of panel1, which InitializeComponentPart4 goes on
        /// with.
        /// </summary>
        private void InitializeComponentPart3()
        {
            // cbx_Exmsg3 and cbx_Exmsg1 choose among the message files cbx_Coupons does.
            InitMessageFileCombo(this.cbx_Exmsg3, "cbx_Exmsg3", 279, 50, 6);
            InitMessageFileCombo(this.cbx_Exmsg1, "cbx_Exmsg1", 30, 50, 5);
            InitTitleLabel(this.label36, "label36", 30, 150, 560, 40, 4,
                "Each extra message and the coupon text is taken from the message file chosen here.");
            InitTitleLabel(this.label35, "label35", 279, 90, 193, 18, 3, "Coupon");
            InitTitleLabel(this.label34, "label34", 30, 90, 193, 18, 2, "Extra Message #2");
            InitTitleLabel(this.label33, "label33", 279, 30, 193, 18, 1, "Extra Message #3");
            InitTitleLabel(this.label29, "label29", 30, 30, 193, 18, 0, "Extra Message #1");
            InitSetupPage(this.tabPage9, "tabPage9", 8, "Communication", 260,
                this.panelOsSplitSize, this.labelTitleEx22, this.labelTitleEx23, this.numTextRecvTimeout,
                this.labelTitleEx21, this.numTextBoxPluLineNo, this.panelScaleCheck, this.checkBoxScaleCheck,
                this.label38, this.label37, this.label54, this.numTextCommLink, this.numTextBoxRecPortNo);
            // 
            // panelOsSplitSize
            // 
            this.panelOsSplitSize.Controls.Add(this.labelTitleEx25);
            this.panelOsSplitSize.Controls.Add(this.labelTitleEx26);
            this.panelOsSplitSize.Controls.Add(this.numTextOsSplitSize);
            this.panelOsSplitSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelOsSplitSize.Location = new System.Drawing.Point(0, 176);
            this.panelOsSplitSize.Name = "panelOsSplitSize";
            this.panelOsSplitSize.Size = new System.Drawing.Size(640, 34);
            this.panelOsSplitSize.TabIndex = 10;
            InitTitleLabel(this.labelTitleEx25, "labelTitleEx25", 10, 6, 230, 22, 0, "OS Package Split Size");
            InitTitleLabel(this.labelTitleEx26, "labelTitleEx26", 331, 6, 80, 22, 2, "Bytes");
            InitNumText(this.numTextOsSplitSize, "numTextOsSplitSize", 250, 6, 75, 99999999, 1, 65536, 1);
            InitTitleLabel(this.labelTitleEx22, "labelTitleEx22", 10, 97, 230, 22, 5, "Scale Reply Timeout");
            InitTitleLabel(this.labelTitleEx23, "labelTitleEx23", 310, 97, 80, 22, 7, "Sec.");
            InitNumText(this.numTextRecvTimeout, "numTextRecvTimeout", 250, 97, 53, 9999, 1, 30, 6);
            InitTitleLabel(this.labelTitleEx21, "labelTitleEx21", 10, 69, 230, 22, 3, "PLU Line No.");
            InitNumText(this.numTextBoxPluLineNo, "numTextBoxPluLineNo", 250, 69, 53, 99, 1, 4, 4);
            // 
            // panelScaleCheck
            // 
            this.panelScaleCheck.Controls.Add(this.label39);
            this.panelScaleCheck.Controls.Add(this.numericUpDown);
            this.panelScaleCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelScaleCheck.Location = new System.Drawing.Point(245, 122);
            this.panelScaleCheck.Name = "panelScaleCheck";
            this.panelScaleCheck.Size = new System.Drawing.Size(300, 30);
            this.panelScaleCheck.TabIndex = 9;
            InitTitleLabel(this.label39, "label39", 64, 4, 120, 22, 1, "Minutes");
            InitUpDown(this.numericUpDown, "numericUpDown", 5, 4, 60, 1, 5, 0);
            // 
            // checkBoxScaleCheck
            // 
            this.checkBoxScaleCheck.Checked = true;
            this.checkBoxScaleCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxScaleCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxScaleCheck.Location = new System.Drawing.Point(10, 125);
            this.checkBoxScaleCheck.Name = "checkBoxScaleCheck";
            this.checkBoxScaleCheck.Size = new System.Drawing.Size(230, 22);
            this.checkBoxScaleCheck.TabIndex = 8;
            this.checkBoxScaleCheck.Text = "Check Scale Status";
            this.checkBoxScaleCheck.CheckedChanged += new System.EventHandler(this.checkBoxScaleCheck_CheckedChanged);
            InitTitleLabel(this.label38, "label38", 10, 41, 230, 22, 2, "Comm. Link Timeout");
            InitTitleLabel(this.label37, "label37", 10, 13, 230, 22, 0, "Receive Port No.");
            InitTitleLabel(this.label54, "label54", 310, 41, 80, 22, 11, "Sec.");
            InitNumText(this.numTextCommLink, "numTextCommLink", 250, 41, 53, 9999, 1, 30, 3);
            InitNumText(this.numTextBoxRecPortNo, "numTextBoxRecPortNo", 250, 13, 75, 65535, 1, 2000, 1);
            InitSetupPage(this.tabPage10, "tabPage10", 9, "WPL", 260,
                this.label50, this.numericUpDown2, this.numericUpDown1, this.label49, this.label48,
                this.groupBox7);
            InitTitleLabel(this.label50, "label50", 10, 200, 620, 50, 5, string.Empty, ContentAlignment.TopLeft);
            InitUpDown(this.numericUpDown2, "numericUpDown2", 250, 163, 99, 1, 1, 4);
            this.numericUpDown2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown2_KeyPress);
            InitUpDown(this.numericUpDown1, "numericUpDown1", 250, 135, 99, 1, 1, 2);
            this.numericUpDown1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown1_KeyPress);
            InitTitleLabel(this.label49, "label49", 10, 163, 230, 22, 3, "Delivery Truck Records");
            InitTitleLabel(this.label48, "label48", 10, 135, 230, 22, 1, "Price Master Records");
            InitGroupBox(this.groupBox7, "groupBox7", 10, 10, 300, 110, 0, "WPL Mode",
                this.radioMRW, this.radioNonGrouping, this.radioGrouping);
            InitRadioButton(this.radioMRW, "radioMRW", 15, 79, 150, 18, 2, "MRW");
            InitRadioButton(this.radioNonGrouping, "radioNonGrouping", 15, 52, 150, 18, 1, "Non Grouping");
            InitRadioButton(this.radioGrouping, "radioGrouping", 15, 25, 150, 18, 0, "Grouping");
            InitSetupPage(this.tabPage11, "tabPage11", 10, "Import", 260,
                this.groupBoxCmd, this.label47);
            InitGroupBox(this.groupBoxCmd, "groupBoxCmd", 10, 50, 620, 205, 1, "Import Command",
                this.groupBox8, this.textCmdColName, this.label40);
            InitGroupBox(this.groupBox8, "groupBox8", 10, 60, 600, 135, 2, "Command Values",
                this.textValueDel, this.label45, this.label46, this.textValueUpd, this.label43, this.label44,
                this.textValueAdd, this.label41, this.label42);
            InitTextBox(this.textValueDel, "textValueDel", 140, 95, 100, 8, 7);
            InitTitleLabel(this.label45, "label45", 10, 95, 120, 22, 6, "Delete");
            InitTitleLabel(this.label46, "label46", 250, 95, 340, 22, 8, "Value that deletes the record");
            InitTextBox(this.textValueUpd, "textValueUpd", 140, 60, 100, 8, 4);
            InitTitleLabel(this.label43, "label43", 10, 60, 120, 22, 3, "Update");
            InitTitleLabel(this.label44, "label44", 250, 60, 340, 22, 5, "Value that updates the record");
            InitTextBox(this.textValueAdd, "textValueAdd", 140, 25, 100, 8, 1);
            InitTitleLabel(this.label41, "label41", 10, 25, 120, 22, 0, "Add");
            InitTitleLabel(this.label42, "label42", 250, 25, 340, 22, 2, "Value that adds the record");
            InitTextBox(this.textCmdColName, "textCmdColName", 220, 25, 150, 32, 1);
            InitTitleLabel(this.label40, "label40", 10, 25, 200, 22, 0, "Command Column Name");
            InitTitleLabel(this.label47, "label47", 10, 10, 620, 36, 0,
                "An import file can carry a command column: its value says whether a record is added, updated or deleted.",
                ContentAlignment.TopLeft);
            InitSetupPage(this.tabPage12, "tabPage12", 11, "Main Window", 260,
                this.comboBoxDefaultMenu, this.labelTitleEx17, this.label53, this.textTiltleName,
                this.label52, this.btnSelectLogo, this.textLogo, this.label51);
            // 
            // comboBoxDefaultMenu
            // 
            this.comboBoxDefaultMenu.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxDefaultMenu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxDefaultMenu.Location = new System.Drawing.Point(165, 95);
            this.comboBoxDefaultMenu.Name = "comboBoxDefaultMenu";
            this.comboBoxDefaultMenu.Size = new System.Drawing.Size(250, 22);
            this.comboBoxDefaultMenu.TabIndex = 7;
            InitTitleLabel(this.labelTitleEx17, "labelTitleEx17", 10, 95, 150, 22, 6, "Default Menu");
            InitTitleLabel(this.label53, "label53", 470, 55, 160, 22, 5, "(window title)");
            InitTextBox(this.textTiltleName, "textTiltleName", 165, 55, 300, 64, 4);
            InitTitleLabel(this.label52, "label52", 10, 55, 150, 22, 3, "Title Name");
            // 
            // btnSelectLogo
            // 
            this.btnSelectLogo.BackImage = null;
            this.btnSelectLogo.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Browse;
            this.btnSelectLogo.Location = new System.Drawing.Point(562, 11);
            this.btnSelectLogo.Name = "btnSelectLogo";
            this.btnSelectLogo.Size = new System.Drawing.Size(62, 30);
            this.btnSelectLogo.TabIndex = 2;
            this.btnSelectLogo.Text = "&Select...";
            this.btnSelectLogo.UseVisualStyleBackColor = false;
            this.btnSelectLogo.Click += new System.EventHandler(this.btnSelectLogo_Click);
            InitTextBox(this.textLogo, "textLogo", 165, 15, 390, 260, 1);
            InitTitleLabel(this.label51, "label51", 10, 15, 150, 22, 0, "Logo Icon");
            InitSetupPage(this.tabPage13, "tabPage13", 12, "AX-7000N", 260,
                this.checkBoxIzCsvCheck, this.lblIzMaxBlendDetailNo, this.lblIzServerPort, this.lblIzSecond2,
                this.lblIzAnswerFileCheckTimeOut, this.lblIzSecond1, this.lblIzCommunicationTimeout,
                this.lblIzMaxItemNo, this.numTextBoxBlendDetailNo, this.numTextBoxSocketPort,
                this.numTextBoxAnswerTimeout, this.numTextBoxCommTimeout, this.numTextBoxMaxItem);
            InitCheckBox(this.checkBoxIzCsvCheck, "checkBoxIzCsvCheck", 7, 150, 400, 22, 19, "Check the IZ CSV export");
            InitTitleLabel(this.lblIzMaxBlendDetailNo, "lblIzMaxBlendDetailNo", 7, 120, 181, 26, 17, "Max. Blend Detail No.", ContentAlignment.TopLeft);
            InitTitleLabel(this.lblIzServerPort, "lblIzServerPort", 7, 93, 188, 18, 16, "Socket Server Port", ContentAlignment.TopLeft);
            InitTitleLabel(this.lblIzSecond2, "lblIzSecond2", 253, 67, 69, 18, 14, "Second", ContentAlignment.TopLeft);
            InitTitleLabel(this.lblIzAnswerFileCheckTimeOut, "lblIzAnswerFileCheckTimeOut", 7, 67, 188, 18, 13, "Answer File Check Timeout", ContentAlignment.TopLeft);
            InitTitleLabel(this.lblIzSecond1, "lblIzSecond1", 253, 41, 69, 18, 11, "Second", ContentAlignment.TopLeft);
            InitTitleLabel(this.lblIzCommunicationTimeout, "lblIzCommunicationTimeout", 7, 41, 166, 18, 10, "Communication Timeout", ContentAlignment.TopLeft);
            InitTitleLabel(this.lblIzMaxItemNo, "lblIzMaxItemNo", 7, 15, 181, 18, 8, "Max. Item No.", ContentAlignment.TopLeft);
            InitNumText(this.numTextBoxBlendDetailNo, "numTextBoxBlendDetailNo", 194, 118, 53, 99, 1, 99, 18);
            InitNumText(this.numTextBoxSocketPort, "numTextBoxSocketPort", 194, 91, 75, 65535, 1, 9000, 15);
            InitNumText(this.numTextBoxAnswerTimeout, "numTextBoxAnswerTimeout", 194, 65, 53, 999999, 1, 60, 12);
            InitNumText(this.numTextBoxCommTimeout, "numTextBoxCommTimeout", 194, 39, 53, 999999, 1, 60, 9);
            InitNumText(this.numTextBoxMaxItem, "numTextBoxMaxItem", 194, 13, 75, 99999999, 999, 999999, 7);
            InitSetupPage(this.tabPage15, "tabPage15", 14, "Scale Status", 260,
                this.cbxEnableLastRecvDateTime, this.cbxEnableLastSendDateTime, this.labelTitleEx8,
                this.listBoxScaleStatus);
            InitCheckBox(this.cbxEnableLastRecvDateTime, "cbxEnableLastRecvDateTime", 330, 60, 300, 22, 3, "Show Last Receive Date/Time");
            InitCheckBox(this.cbxEnableLastSendDateTime, "cbxEnableLastSendDateTime", 330, 30, 300, 22, 2, "Show Last Send Date/Time");
            InitTitleLabel(this.labelTitleEx8, "labelTitleEx8", 11, 8, 300, 18, 0, "Scale Status Items", ContentAlignment.TopLeft);
            // 
            // listBoxScaleStatus
            // 
            this.listBoxScaleStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxScaleStatus.HorizontalScrollbar = true;
            this.listBoxScaleStatus.Location = new System.Drawing.Point(11, 30);
            this.listBoxScaleStatus.Name = "listBoxScaleStatus";
            this.listBoxScaleStatus.Size = new System.Drawing.Size(300, 220);
            this.listBoxScaleStatus.TabIndex = 1;
            InitSetupPage(this.tabPage16, "tabPage16", 15, "Nutrition Text", 300,
                this.comboExtraMsgForNutrText, this.labelTitleEx16, this.cbxEnableVitamin, this.panel1,
                this.labelTitleEx11, this.labelTitleEx12, this.labelTitleEx13, this.labelTitleEx14,
                this.textContentHdr3, this.textContentHdr2, this.textContentHdr1, this.textTitleHdr,
                this.textNutr3, this.textNutr2, this.textNutr1, this.labelTitleEx10);
            // 
            // comboExtraMsgForNutrText
            // 
            this.comboExtraMsgForNutrText.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboExtraMsgForNutrText.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExtraMsgForNutrText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboExtraMsgForNutrText.Items.AddRange(new object[] {
            "Free Message",
            "Ingredients",
            "Random Message",
            "Customer Message",
            "PLU Nutrition Extension",
            "Preparation",
            "Allergens",
            "Nutrition Information",
            "Shop Message",
            "POP Message",
            "Department Names",
            "Group Names",
            "Receipt Header",
            "Receipt Footer",
            "Receipt Memo",
            "Check Digit Numbers",
            "Weight Check Numbers",
            "PLU Logo Messages",
            "South African Ingredients",
            "Japanese Ingredients",
            "Tare Weights",
            "Extra Message",
            "Notes",
            "Index Preset"});
            this.comboExtraMsgForNutrText.Location = new System.Drawing.Point(420, 266);
            this.comboExtraMsgForNutrText.Name = "comboExtraMsgForNutrText";
            this.comboExtraMsgForNutrText.Size = new System.Drawing.Size(210, 22);
            this.comboExtraMsgForNutrText.TabIndex = 25;
            InitTitleLabel(this.labelTitleEx16, "labelTitleEx16", 200, 266, 215, 22, 24, "Vitamins and Minerals Text");
            // 
            // cbxEnableVitamin
            // 
            this.cbxEnableVitamin.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbxEnableVitamin.Location = new System.Drawing.Point(13, 266);
            this.cbxEnableVitamin.Name = "cbxEnableVitamin";
            this.cbxEnableVitamin.Size = new System.Drawing.Size(180, 22);
            this.cbxEnableVitamin.TabIndex = 23;
            this.cbxEnableVitamin.Text = "Vitamins and Minerals";
            this.cbxEnableVitamin.UseVisualStyleBackColor = true;
            this.cbxEnableVitamin.CheckedChanged += new System.EventHandler(this.cbxEnableVitamin_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.labelTitleEx15);
            this.panel1.Controls.Add(this.textContent3_17);
            this.panel1.Controls.Add(this.textContent2_17);
            this.panel1.Controls.Add(this.textContent1_17);
            this.panel1.Controls.Add(this.textTitle17);
            this.panel1.Controls.Add(this.textContent3_16);
            this.panel1.Controls.Add(this.textContent2_16);
            this.panel1.Controls.Add(this.textContent1_16);
            this.panel1.Controls.Add(this.textTitle16);
            this.panel1.Controls.Add(this.textContent3_15);
            this.panel1.Controls.Add(this.textContent2_15);
            this.panel1.Controls.Add(this.textContent1_15);
            this.panel1.Controls.Add(this.textTitle15);
            this.panel1.Controls.Add(this.textContent3_14);
            this.panel1.Controls.Add(this.textContent2_14);
            this.panel1.Controls.Add(this.textContent1_14);
            this.panel1.Controls.Add(this.textTitle14);
            this.panel1.Controls.Add(this.textContent3_13);
        }

        /// <summary>
        /// Lays out a page of the settings on the pages' colour, its controls added in the order given.
        /// </summary>
        private static void InitSetupPage(TabPage page, string sName, int nTabIndex, string sText, int nHeight,
            params Control[] aControls)
        {
            page.BackColor = Color.WhiteSmoke;
            // Children are attached before any of them is laid out; the caller sets each child's
            // own properties after this call returns, which works because Add only attaches the
            // control.
            foreach (Control control in aControls)
            {
                page.Controls.Add(control);
            }
            page.Font = new Font("Microsoft Sans Serif", 9F);
            // Every page gets the same location and width, and only the height varies with
            // nHeight: for example, 300 for Nutrition Text against 260 for the other pages.
            page.Location = new Point(4, 123);
            page.Name = sName;
            page.Padding = new Padding(3);
            page.Size = new Size(642, nHeight);
            page.TabIndex = nTabIndex;
            page.Text = sText;
        }

        /// <summary>
        /// Lays out a group of a page, its controls added in the order given.
        /// </summary>
        private static void InitGroupBox(GroupBox groupBox, string sName, int nX, int nY, int nWidth, int nHeight,
            int nTabIndex, string sText, params Control[] aControls)
        {
            groupBox.BackColor = Color.WhiteSmoke;
            foreach (Control control in aControls)
            {
                groupBox.Controls.Add(control);
            }
            groupBox.Font = new Font("Microsoft Sans Serif", 9F);
            groupBox.Location = new Point(nX, nY);
            groupBox.Name = sName;
            groupBox.Size = new Size(nWidth, nHeight);
            groupBox.TabIndex = nTabIndex;
            // TabStop is off, so tabbing skips the group frame itself and lands on the controls
            // inside it.
            groupBox.TabStop = false;
            groupBox.Text = sText;
        }

        /// <summary>
        /// Lays out a title of a page: bold Tahoma on the pages' colour.
        /// </summary>
        private static void InitTitleLabel(LabelTitleEx label, string sName, int nX, int nY, int nWidth, int nHeight,
            int nTabIndex, string sText, ContentAlignment textAlign = ContentAlignment.MiddleLeft)
        {
            label.BackColor = Color.WhiteSmoke;
            label.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            label.ImeMode = ImeMode.NoControl;
            label.Location = new Point(nX, nY);
            label.Name = sName;
            label.Size = new Size(nWidth, nHeight);
            label.TabIndex = nTabIndex;
            label.Text = sText;
            // textAlign defaults to MiddleLeft; callers pass TopLeft for taller or wrapping text,
            // such as the 36-high Import note or the 26-high blend detail label.
            label.TextAlign = textAlign;
        }

        /// <summary>
        /// Lays out a number box of a page, 22 high, with its range and first value.
        /// </summary>
        private static void InitNumText(NumTextBoxCtrl numText, string sName, int nX, int nY, int nWidth,
            int nMaximum, int nMinimum, int nValue, int nTabIndex)
        {
            numText.Font = new Font("Microsoft Sans Serif", 9F);
            numText.Location = new Point(nX, nY);
            // The range comes from the caller before the first value, for example 1 to 99999999
            // with 65536 for numTextOsSplitSize; the height is fixed at 22 whatever the caller
            // lays out.
            numText.MaximumValue = nMaximum;
            numText.MinimumValue = nMinimum;
            numText.Name = sName;
            numText.NumValue = nValue;
            numText.Size = new Size(nWidth, 22);
            numText.TabIndex = nTabIndex;
        }

        /// <summary>
        /// Lays out an up-down box of a page, 53 wide, with its range and first value.
        /// </summary>
        private static void InitUpDown(NumericUpDown upDown, string sName, int nX, int nY,
            int nMaximum, int nMinimum, int nValue, int nTabIndex)
        {
            upDown.Font = new Font("Microsoft Sans Serif", 9F);
            upDown.Location = new Point(nX, nY);
            // Value is set last because a NumericUpDown throws ArgumentOutOfRangeException when
            // Value falls outside Minimum..Maximum. For example, numericUpDown gets the range 1 to
            // 60 before its value of 5. The width is fixed at 53 for every up-down box.
            upDown.Maximum = nMaximum;
            upDown.Minimum = nMinimum;
            upDown.Name = sName;
            upDown.Size = new Size(53, 21);
            upDown.TabIndex = nTabIndex;
            upDown.Value = nValue;
        }

        /// <summary>
        /// Lays out a text box of a page, 21 high, with the length it takes.
        /// </summary>
        private static void InitTextBox(TextBox textBox, string sName, int nX, int nY, int nWidth, int nMaxLength,
            int nTabIndex)
        {
            textBox.Font = new Font("Microsoft Sans Serif", 9F);
            textBox.Location = new Point(nX, nY);
            // MaxLength limits what can be typed: 8 characters for each import command value, 32
            // for the column name, 64 for the title and 260 for the logo path.
            textBox.MaxLength = nMaxLength;
            textBox.Name = sName;
            textBox.Size = new Size(nWidth, 21);
            textBox.TabIndex = nTabIndex;
        }

        /// <summary>
        /// Lays out a check box of a page, its text in bold Tahoma.
        /// </summary>
        private static void InitCheckBox(CheckBox checkBox, string sName, int nX, int nY, int nWidth, int nHeight,
            int nTabIndex, string sText)
        {
            checkBox.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            checkBox.Location = new Point(nX, nY);
            checkBox.Name = sName;
            checkBox.Size = new Size(nWidth, nHeight);
            checkBox.TabIndex = nTabIndex;
            checkBox.Text = sText;
        }

        /// <summary>
        /// Lays out a radio button of a page, its text in bold Tahoma.
        /// </summary>
        private static void InitRadioButton(RadioButton radioButton, string sName, int nX, int nY, int nWidth,
            int nHeight, int nTabIndex, string sText)
        {
            // With AutoSize on, the radio button sizes itself to its text, so the nWidth and
            // nHeight given here are replaced once the control is laid out.
            radioButton.AutoSize = true;
            radioButton.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            radioButton.Location = new Point(nX, nY);
            radioButton.Name = sName;
            radioButton.Size = new Size(nWidth, nHeight);
            radioButton.TabIndex = nTabIndex;
            radioButton.TabStop = true;
            radioButton.Text = sText;
            radioButton.UseVisualStyleBackColor = true;
        }

        /// <summary>
        /// Lays out a message file choice of the message file mapping page, with the choices
        /// InitializeComponentPart2 gives cbx_Coupons.
        /// </summary>
        private void InitMessageFileCombo(ComboBox comboBox, string sName, int nX, int nY, int nTabIndex)
        {
            // With OwnerDrawVariable, the items are painted and measured through the combo's
            // DrawItem and MeasureItem events rather than by the control itself.
            comboBox.DrawMode = DrawMode.OwnerDrawVariable;
            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox.Font = new Font("Microsoft Sans Serif", 9F);
            // The items are copied into a new array and added, so each combo gets its own list
            // holding the same objects. Changes made to cbx_Coupons afterwards do not carry over,
            // and if cbx_Coupons is still empty here, Count is 0 and this combo stays empty.
            object[] aItems = new object[this.cbx_Coupons.Items.Count];
            this.cbx_Coupons.Items.CopyTo(aItems, 0);
            comboBox.Items.AddRange(aItems);
            comboBox.Location = new Point(nX, nY);
            comboBox.Name = sName;
            // Every message file combo is 193 wide, the same width as the labels placed above it.
            comboBox.Size = new Size(193, 22);
            comboBox.TabIndex = nTabIndex;
        }
	}
}
