using System;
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
            this.cbx_Exmsg3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Exmsg3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cbx_Exmsg3.Items.AddRange(new object[] {
            "No file mapping",
            "Free Message #1",
            "Free Message #2",
            "Free Message #3",
            "Free Message #4",
            "Free Message #5",
            "Ingredients",
            "Comments",
            "Storage Temperature",
            "Storage Instructions"});
            this.cbx_Exmsg3.Location = new System.Drawing.Point(279, 50);
            this.cbx_Exmsg3.Name = "cbx_Exmsg3";
            this.cbx_Exmsg3.Size = new System.Drawing.Size(193, 22);
            this.cbx_Exmsg3.TabIndex = 6;
            // 
            // cbx_Exmsg1
            // 
            this.cbx_Exmsg1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbx_Exmsg1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_Exmsg1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.cbx_Exmsg1.Items.AddRange(new object[] {
            "No file mapping",
            "Free Message #1",
            "Free Message #2",
            "Free Message #3",
            "Free Message #4",
            "Free Message #5",
            "Ingredients",
            "Comments",
            "Storage Temperature",
            "Storage Instructions"});
            this.cbx_Exmsg1.Location = new System.Drawing.Point(30, 50);
            this.cbx_Exmsg1.Name = "cbx_Exmsg1";
            this.cbx_Exmsg1.Size = new System.Drawing.Size(193, 22);
            this.cbx_Exmsg1.TabIndex = 5;
            // 
            // label36
            // 
            this.label36.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label36.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label36.Location = new System.Drawing.Point(30, 150);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(560, 40);
            this.label36.TabIndex = 4;
            this.label36.Text = "Each extra message and the coupon text is taken from the message file chosen here.";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label35
            // 
            this.label35.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label35.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label35.Location = new System.Drawing.Point(279, 90);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(193, 18);
            this.label35.TabIndex = 3;
            this.label35.Text = "Coupon";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label34
            // 
            this.label34.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label34.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label34.Location = new System.Drawing.Point(30, 90);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(193, 18);
            this.label34.TabIndex = 2;
            this.label34.Text = "Extra Message #2";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label33.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label33.Location = new System.Drawing.Point(279, 30);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(193, 18);
            this.label33.TabIndex = 1;
            this.label33.Text = "Extra Message #3";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label29
            // 
            this.label29.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label29.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label29.Location = new System.Drawing.Point(30, 30);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(193, 18);
            this.label29.TabIndex = 0;
            this.label29.Text = "Extra Message #1";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage9
            // 
            this.tabPage9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage9.Controls.Add(this.panelOsSplitSize);
            this.tabPage9.Controls.Add(this.labelTitleEx22);
            this.tabPage9.Controls.Add(this.labelTitleEx23);
            this.tabPage9.Controls.Add(this.numTextRecvTimeout);
            this.tabPage9.Controls.Add(this.labelTitleEx21);
            this.tabPage9.Controls.Add(this.numTextBoxPluLineNo);
            this.tabPage9.Controls.Add(this.panelScaleCheck);
            this.tabPage9.Controls.Add(this.checkBoxScaleCheck);
            this.tabPage9.Controls.Add(this.label38);
            this.tabPage9.Controls.Add(this.label37);
            this.tabPage9.Controls.Add(this.label54);
            this.tabPage9.Controls.Add(this.numTextCommLink);
            this.tabPage9.Controls.Add(this.numTextBoxRecPortNo);
            this.tabPage9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage9.Location = new System.Drawing.Point(4, 123);
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage9.Size = new System.Drawing.Size(642, 260);
            this.tabPage9.TabIndex = 8;
            this.tabPage9.Text = "Communication";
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
            // 
            // labelTitleEx25
            // 
            this.labelTitleEx25.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx25.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx25.Location = new System.Drawing.Point(10, 6);
            this.labelTitleEx25.Name = "labelTitleEx25";
            this.labelTitleEx25.Size = new System.Drawing.Size(230, 22);
            this.labelTitleEx25.TabIndex = 0;
            this.labelTitleEx25.Text = "OS Package Split Size";
            this.labelTitleEx25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitleEx26
            // 
            this.labelTitleEx26.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx26.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx26.Location = new System.Drawing.Point(331, 6);
            this.labelTitleEx26.Name = "labelTitleEx26";
            this.labelTitleEx26.Size = new System.Drawing.Size(80, 22);
            this.labelTitleEx26.TabIndex = 2;
            this.labelTitleEx26.Text = "Bytes";
            this.labelTitleEx26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTextOsSplitSize
            // 
            this.numTextOsSplitSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextOsSplitSize.Location = new System.Drawing.Point(250, 6);
            this.numTextOsSplitSize.MaximumValue = 99999999;
            this.numTextOsSplitSize.MinimumValue = 1;
            this.numTextOsSplitSize.Name = "numTextOsSplitSize";
            this.numTextOsSplitSize.NumValue = 65536;
            this.numTextOsSplitSize.Size = new System.Drawing.Size(75, 22);
            this.numTextOsSplitSize.TabIndex = 1;
            // 
            // labelTitleEx22
            // 
            this.labelTitleEx22.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx22.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx22.Location = new System.Drawing.Point(10, 97);
            this.labelTitleEx22.Name = "labelTitleEx22";
            this.labelTitleEx22.Size = new System.Drawing.Size(230, 22);
            this.labelTitleEx22.TabIndex = 5;
            this.labelTitleEx22.Text = "Scale Reply Timeout";
            this.labelTitleEx22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTitleEx23
            // 
            this.labelTitleEx23.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx23.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx23.Location = new System.Drawing.Point(310, 97);
            this.labelTitleEx23.Name = "labelTitleEx23";
            this.labelTitleEx23.Size = new System.Drawing.Size(80, 22);
            this.labelTitleEx23.TabIndex = 7;
            this.labelTitleEx23.Text = "Sec.";
            this.labelTitleEx23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTextRecvTimeout
            // 
            this.numTextRecvTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextRecvTimeout.Location = new System.Drawing.Point(250, 97);
            this.numTextRecvTimeout.MaximumValue = 9999;
            this.numTextRecvTimeout.MinimumValue = 1;
            this.numTextRecvTimeout.Name = "numTextRecvTimeout";
            this.numTextRecvTimeout.NumValue = 30;
            this.numTextRecvTimeout.Size = new System.Drawing.Size(53, 22);
            this.numTextRecvTimeout.TabIndex = 6;
            // 
            // labelTitleEx21
            // 
            this.labelTitleEx21.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx21.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx21.Location = new System.Drawing.Point(10, 69);
            this.labelTitleEx21.Name = "labelTitleEx21";
            this.labelTitleEx21.Size = new System.Drawing.Size(230, 22);
            this.labelTitleEx21.TabIndex = 3;
            this.labelTitleEx21.Text = "PLU Line No.";
            this.labelTitleEx21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTextBoxPluLineNo
            // 
            this.numTextBoxPluLineNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxPluLineNo.Location = new System.Drawing.Point(250, 69);
            this.numTextBoxPluLineNo.MaximumValue = 99;
            this.numTextBoxPluLineNo.MinimumValue = 1;
            this.numTextBoxPluLineNo.Name = "numTextBoxPluLineNo";
            this.numTextBoxPluLineNo.NumValue = 4;
            this.numTextBoxPluLineNo.Size = new System.Drawing.Size(53, 22);
            this.numTextBoxPluLineNo.TabIndex = 4;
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
            // 
            // label39
            // 
            this.label39.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label39.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label39.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label39.Location = new System.Drawing.Point(64, 4);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(120, 22);
            this.label39.TabIndex = 1;
            this.label39.Text = "Minutes";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown
            // 
            this.numericUpDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numericUpDown.Location = new System.Drawing.Point(5, 4);
            this.numericUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(53, 21);
            this.numericUpDown.TabIndex = 0;
            this.numericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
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
            // 
            // label38
            // 
            this.label38.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label38.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label38.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label38.Location = new System.Drawing.Point(10, 41);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(230, 22);
            this.label38.TabIndex = 2;
            this.label38.Text = "Comm. Link Timeout";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label37.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label37.Location = new System.Drawing.Point(10, 13);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(230, 22);
            this.label37.TabIndex = 0;
            this.label37.Text = "Receive Port No.";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label54
            // 
            this.label54.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label54.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label54.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label54.Location = new System.Drawing.Point(310, 41);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(80, 22);
            this.label54.TabIndex = 11;
            this.label54.Text = "Sec.";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTextCommLink
            // 
            this.numTextCommLink.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextCommLink.Location = new System.Drawing.Point(250, 41);
            this.numTextCommLink.MaximumValue = 9999;
            this.numTextCommLink.MinimumValue = 1;
            this.numTextCommLink.Name = "numTextCommLink";
            this.numTextCommLink.NumValue = 30;
            this.numTextCommLink.Size = new System.Drawing.Size(53, 22);
            this.numTextCommLink.TabIndex = 3;
            // 
            // numTextBoxRecPortNo
            // 
            this.numTextBoxRecPortNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxRecPortNo.Location = new System.Drawing.Point(250, 13);
            this.numTextBoxRecPortNo.MaximumValue = 65535;
            this.numTextBoxRecPortNo.MinimumValue = 1;
            this.numTextBoxRecPortNo.Name = "numTextBoxRecPortNo";
            this.numTextBoxRecPortNo.NumValue = 2000;
            this.numTextBoxRecPortNo.Size = new System.Drawing.Size(75, 22);
            this.numTextBoxRecPortNo.TabIndex = 1;
            // 
            // tabPage10
            // 
            this.tabPage10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage10.Controls.Add(this.label50);
            this.tabPage10.Controls.Add(this.numericUpDown2);
            this.tabPage10.Controls.Add(this.numericUpDown1);
            this.tabPage10.Controls.Add(this.label49);
            this.tabPage10.Controls.Add(this.label48);
            this.tabPage10.Controls.Add(this.groupBox7);
            this.tabPage10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage10.Location = new System.Drawing.Point(4, 123);
            this.tabPage10.Name = "tabPage10";
            this.tabPage10.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage10.Size = new System.Drawing.Size(642, 260);
            this.tabPage10.TabIndex = 9;
            this.tabPage10.Text = "WPL";
            // 
            // label50
            // 
            this.label50.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label50.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label50.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label50.Location = new System.Drawing.Point(10, 200);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(620, 50);
            this.label50.TabIndex = 5;
            this.label50.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numericUpDown2.Location = new System.Drawing.Point(250, 163);
            this.numericUpDown2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(53, 21);
            this.numericUpDown2.TabIndex = 4;
            this.numericUpDown2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown2_KeyPress);
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numericUpDown1.Location = new System.Drawing.Point(250, 135);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(53, 21);
            this.numericUpDown1.TabIndex = 2;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDown1_KeyPress);
            // 
            // label49
            // 
            this.label49.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label49.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label49.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label49.Location = new System.Drawing.Point(10, 163);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(230, 22);
            this.label49.TabIndex = 3;
            this.label49.Text = "Delivery Truck Records";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label48
            // 
            this.label48.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label48.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label48.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label48.Location = new System.Drawing.Point(10, 135);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(230, 22);
            this.label48.TabIndex = 1;
            this.label48.Text = "Price Master Records";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox7.Controls.Add(this.radioMRW);
            this.groupBox7.Controls.Add(this.radioNonGrouping);
            this.groupBox7.Controls.Add(this.radioGrouping);
            this.groupBox7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox7.Location = new System.Drawing.Point(10, 10);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(300, 110);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "WPL Mode";
            // 
            // radioMRW
            // 
            this.radioMRW.AutoSize = true;
            this.radioMRW.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioMRW.Location = new System.Drawing.Point(15, 79);
            this.radioMRW.Name = "radioMRW";
            this.radioMRW.Size = new System.Drawing.Size(150, 18);
            this.radioMRW.TabIndex = 2;
            this.radioMRW.TabStop = true;
            this.radioMRW.Text = "MRW";
            this.radioMRW.UseVisualStyleBackColor = true;
            // 
            // radioNonGrouping
            // 
            this.radioNonGrouping.AutoSize = true;
            this.radioNonGrouping.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioNonGrouping.Location = new System.Drawing.Point(15, 52);
            this.radioNonGrouping.Name = "radioNonGrouping";
            this.radioNonGrouping.Size = new System.Drawing.Size(150, 18);
            this.radioNonGrouping.TabIndex = 1;
            this.radioNonGrouping.TabStop = true;
            this.radioNonGrouping.Text = "Non Grouping";
            this.radioNonGrouping.UseVisualStyleBackColor = true;
            // 
            // radioGrouping
            // 
            this.radioGrouping.AutoSize = true;
            this.radioGrouping.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioGrouping.Location = new System.Drawing.Point(15, 25);
            this.radioGrouping.Name = "radioGrouping";
            this.radioGrouping.Size = new System.Drawing.Size(150, 18);
            this.radioGrouping.TabIndex = 0;
            this.radioGrouping.TabStop = true;
            this.radioGrouping.Text = "Grouping";
            this.radioGrouping.UseVisualStyleBackColor = true;
            // 
            // tabPage11
            // 
            this.tabPage11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage11.Controls.Add(this.groupBoxCmd);
            this.tabPage11.Controls.Add(this.label47);
            this.tabPage11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage11.Location = new System.Drawing.Point(4, 123);
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage11.Size = new System.Drawing.Size(642, 260);
            this.tabPage11.TabIndex = 10;
            this.tabPage11.Text = "Import";
            // 
            // groupBoxCmd
            // 
            this.groupBoxCmd.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxCmd.Controls.Add(this.groupBox8);
            this.groupBoxCmd.Controls.Add(this.textCmdColName);
            this.groupBoxCmd.Controls.Add(this.label40);
            this.groupBoxCmd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBoxCmd.Location = new System.Drawing.Point(10, 50);
            this.groupBoxCmd.Name = "groupBoxCmd";
            this.groupBoxCmd.Size = new System.Drawing.Size(620, 205);
            this.groupBoxCmd.TabIndex = 1;
            this.groupBoxCmd.TabStop = false;
            this.groupBoxCmd.Text = "Import Command";
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox8.Controls.Add(this.textValueDel);
            this.groupBox8.Controls.Add(this.label45);
            this.groupBox8.Controls.Add(this.label46);
            this.groupBox8.Controls.Add(this.textValueUpd);
            this.groupBox8.Controls.Add(this.label43);
            this.groupBox8.Controls.Add(this.label44);
            this.groupBox8.Controls.Add(this.textValueAdd);
            this.groupBox8.Controls.Add(this.label41);
            this.groupBox8.Controls.Add(this.label42);
            this.groupBox8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox8.Location = new System.Drawing.Point(10, 60);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(600, 135);
            this.groupBox8.TabIndex = 2;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Command Values";
            // 
            // textValueDel
            // 
            this.textValueDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textValueDel.Location = new System.Drawing.Point(140, 95);
            this.textValueDel.MaxLength = 8;
            this.textValueDel.Name = "textValueDel";
            this.textValueDel.Size = new System.Drawing.Size(100, 21);
            this.textValueDel.TabIndex = 7;
            // 
            // label45
            // 
            this.label45.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label45.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label45.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label45.Location = new System.Drawing.Point(10, 95);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(120, 22);
            this.label45.TabIndex = 6;
            this.label45.Text = "Delete";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label46
            // 
            this.label46.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label46.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label46.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label46.Location = new System.Drawing.Point(250, 95);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(340, 22);
            this.label46.TabIndex = 8;
            this.label46.Text = "Value that deletes the record";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textValueUpd
            // 
            this.textValueUpd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textValueUpd.Location = new System.Drawing.Point(140, 60);
            this.textValueUpd.MaxLength = 8;
            this.textValueUpd.Name = "textValueUpd";
            this.textValueUpd.Size = new System.Drawing.Size(100, 21);
            this.textValueUpd.TabIndex = 4;
            // 
            // label43
            // 
            this.label43.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label43.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label43.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label43.Location = new System.Drawing.Point(10, 60);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(120, 22);
            this.label43.TabIndex = 3;
            this.label43.Text = "Update";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label44
            // 
            this.label44.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label44.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label44.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label44.Location = new System.Drawing.Point(250, 60);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(340, 22);
            this.label44.TabIndex = 5;
            this.label44.Text = "Value that updates the record";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textValueAdd
            // 
            this.textValueAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textValueAdd.Location = new System.Drawing.Point(140, 25);
            this.textValueAdd.MaxLength = 8;
            this.textValueAdd.Name = "textValueAdd";
            this.textValueAdd.Size = new System.Drawing.Size(100, 21);
            this.textValueAdd.TabIndex = 1;
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label41.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label41.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label41.Location = new System.Drawing.Point(10, 25);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(120, 22);
            this.label41.TabIndex = 0;
            this.label41.Text = "Add";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label42
            // 
            this.label42.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label42.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label42.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label42.Location = new System.Drawing.Point(250, 25);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(340, 22);
            this.label42.TabIndex = 2;
            this.label42.Text = "Value that adds the record";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textCmdColName
            // 
            this.textCmdColName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textCmdColName.Location = new System.Drawing.Point(220, 25);
            this.textCmdColName.MaxLength = 32;
            this.textCmdColName.Name = "textCmdColName";
            this.textCmdColName.Size = new System.Drawing.Size(150, 21);
            this.textCmdColName.TabIndex = 1;
            // 
            // label40
            // 
            this.label40.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label40.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label40.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label40.Location = new System.Drawing.Point(10, 25);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(200, 22);
            this.label40.TabIndex = 0;
            this.label40.Text = "Command Column Name";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label47
            // 
            this.label47.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label47.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label47.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label47.Location = new System.Drawing.Point(10, 10);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(620, 36);
            this.label47.TabIndex = 0;
            this.label47.Text = "An import file can carry a command column: its value says whether a record is added, updated or deleted.";
            this.label47.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // tabPage12
            // 
            this.tabPage12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage12.Controls.Add(this.comboBoxDefaultMenu);
            this.tabPage12.Controls.Add(this.labelTitleEx17);
            this.tabPage12.Controls.Add(this.label53);
            this.tabPage12.Controls.Add(this.textTiltleName);
            this.tabPage12.Controls.Add(this.label52);
            this.tabPage12.Controls.Add(this.btnSelectLogo);
            this.tabPage12.Controls.Add(this.textLogo);
            this.tabPage12.Controls.Add(this.label51);
            this.tabPage12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage12.Location = new System.Drawing.Point(4, 123);
            this.tabPage12.Name = "tabPage12";
            this.tabPage12.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage12.Size = new System.Drawing.Size(642, 260);
            this.tabPage12.TabIndex = 11;
            this.tabPage12.Text = "Main Window";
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
            // 
            // labelTitleEx17
            // 
            this.labelTitleEx17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx17.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx17.Location = new System.Drawing.Point(10, 95);
            this.labelTitleEx17.Name = "labelTitleEx17";
            this.labelTitleEx17.Size = new System.Drawing.Size(150, 22);
            this.labelTitleEx17.TabIndex = 6;
            this.labelTitleEx17.Text = "Default Menu";
            this.labelTitleEx17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label53
            // 
            this.label53.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label53.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label53.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label53.Location = new System.Drawing.Point(470, 55);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(160, 22);
            this.label53.TabIndex = 5;
            this.label53.Text = "(window title)";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textTiltleName
            // 
            this.textTiltleName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTiltleName.Location = new System.Drawing.Point(165, 55);
            this.textTiltleName.MaxLength = 64;
            this.textTiltleName.Name = "textTiltleName";
            this.textTiltleName.Size = new System.Drawing.Size(300, 21);
            this.textTiltleName.TabIndex = 4;
            // 
            // label52
            // 
            this.label52.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label52.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label52.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label52.Location = new System.Drawing.Point(10, 55);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(150, 22);
            this.label52.TabIndex = 3;
            this.label52.Text = "Title Name";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // 
            // textLogo
            // 
            this.textLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textLogo.Location = new System.Drawing.Point(165, 15);
            this.textLogo.MaxLength = 260;
            this.textLogo.Name = "textLogo";
            this.textLogo.Size = new System.Drawing.Size(390, 21);
            this.textLogo.TabIndex = 1;
            // 
            // label51
            // 
            this.label51.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label51.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label51.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label51.Location = new System.Drawing.Point(10, 15);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(150, 22);
            this.label51.TabIndex = 0;
            this.label51.Text = "Logo Icon";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabPage13
            // 
            this.tabPage13.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage13.Controls.Add(this.checkBoxIzCsvCheck);
            this.tabPage13.Controls.Add(this.lblIzMaxBlendDetailNo);
            this.tabPage13.Controls.Add(this.lblIzServerPort);
            this.tabPage13.Controls.Add(this.lblIzSecond2);
            this.tabPage13.Controls.Add(this.lblIzAnswerFileCheckTimeOut);
            this.tabPage13.Controls.Add(this.lblIzSecond1);
            this.tabPage13.Controls.Add(this.lblIzCommunicationTimeout);
            this.tabPage13.Controls.Add(this.lblIzMaxItemNo);
            this.tabPage13.Controls.Add(this.numTextBoxBlendDetailNo);
            this.tabPage13.Controls.Add(this.numTextBoxSocketPort);
            this.tabPage13.Controls.Add(this.numTextBoxAnswerTimeout);
            this.tabPage13.Controls.Add(this.numTextBoxCommTimeout);
            this.tabPage13.Controls.Add(this.numTextBoxMaxItem);
            this.tabPage13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage13.Location = new System.Drawing.Point(4, 123);
            this.tabPage13.Name = "tabPage13";
            this.tabPage13.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage13.Size = new System.Drawing.Size(642, 260);
            this.tabPage13.TabIndex = 12;
            this.tabPage13.Text = "AX-7000N";
            // 
            // checkBoxIzCsvCheck
            // 
            this.checkBoxIzCsvCheck.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxIzCsvCheck.Location = new System.Drawing.Point(7, 150);
            this.checkBoxIzCsvCheck.Name = "checkBoxIzCsvCheck";
            this.checkBoxIzCsvCheck.Size = new System.Drawing.Size(400, 22);
            this.checkBoxIzCsvCheck.TabIndex = 19;
            this.checkBoxIzCsvCheck.Text = "Check the IZ CSV export";
            // 
            // lblIzMaxBlendDetailNo
            // 
            this.lblIzMaxBlendDetailNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblIzMaxBlendDetailNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblIzMaxBlendDetailNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIzMaxBlendDetailNo.Location = new System.Drawing.Point(7, 120);
            this.lblIzMaxBlendDetailNo.Name = "lblIzMaxBlendDetailNo";
            this.lblIzMaxBlendDetailNo.Size = new System.Drawing.Size(181, 26);
            this.lblIzMaxBlendDetailNo.TabIndex = 17;
            this.lblIzMaxBlendDetailNo.Text = "Max. Blend Detail No.";
            // 
            // lblIzServerPort
            // 
            this.lblIzServerPort.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblIzServerPort.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblIzServerPort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIzServerPort.Location = new System.Drawing.Point(7, 93);
            this.lblIzServerPort.Name = "lblIzServerPort";
            this.lblIzServerPort.Size = new System.Drawing.Size(188, 18);
            this.lblIzServerPort.TabIndex = 16;
            this.lblIzServerPort.Text = "Socket Server Port";
            // 
            // lblIzSecond2
            // 
            this.lblIzSecond2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblIzSecond2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblIzSecond2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIzSecond2.Location = new System.Drawing.Point(253, 67);
            this.lblIzSecond2.Name = "lblIzSecond2";
            this.lblIzSecond2.Size = new System.Drawing.Size(69, 18);
            this.lblIzSecond2.TabIndex = 14;
            this.lblIzSecond2.Text = "Second";
            // 
            // lblIzAnswerFileCheckTimeOut
            // 
            this.lblIzAnswerFileCheckTimeOut.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblIzAnswerFileCheckTimeOut.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblIzAnswerFileCheckTimeOut.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIzAnswerFileCheckTimeOut.Location = new System.Drawing.Point(7, 67);
            this.lblIzAnswerFileCheckTimeOut.Name = "lblIzAnswerFileCheckTimeOut";
            this.lblIzAnswerFileCheckTimeOut.Size = new System.Drawing.Size(188, 18);
            this.lblIzAnswerFileCheckTimeOut.TabIndex = 13;
            this.lblIzAnswerFileCheckTimeOut.Text = "Answer File Check Timeout";
            // 
            // lblIzSecond1
            // 
            this.lblIzSecond1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblIzSecond1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblIzSecond1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIzSecond1.Location = new System.Drawing.Point(253, 41);
            this.lblIzSecond1.Name = "lblIzSecond1";
            this.lblIzSecond1.Size = new System.Drawing.Size(69, 18);
            this.lblIzSecond1.TabIndex = 11;
            this.lblIzSecond1.Text = "Second";
            // 
            // lblIzCommunicationTimeout
            // 
            this.lblIzCommunicationTimeout.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblIzCommunicationTimeout.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblIzCommunicationTimeout.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIzCommunicationTimeout.Location = new System.Drawing.Point(7, 41);
            this.lblIzCommunicationTimeout.Name = "lblIzCommunicationTimeout";
            this.lblIzCommunicationTimeout.Size = new System.Drawing.Size(166, 18);
            this.lblIzCommunicationTimeout.TabIndex = 10;
            this.lblIzCommunicationTimeout.Text = "Communication Timeout";
            // 
            // lblIzMaxItemNo
            // 
            this.lblIzMaxItemNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lblIzMaxItemNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblIzMaxItemNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIzMaxItemNo.Location = new System.Drawing.Point(7, 15);
            this.lblIzMaxItemNo.Name = "lblIzMaxItemNo";
            this.lblIzMaxItemNo.Size = new System.Drawing.Size(181, 18);
            this.lblIzMaxItemNo.TabIndex = 8;
            this.lblIzMaxItemNo.Text = "Max. Item No.";
            // 
            // numTextBoxBlendDetailNo
            // 
            this.numTextBoxBlendDetailNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxBlendDetailNo.Location = new System.Drawing.Point(194, 118);
            this.numTextBoxBlendDetailNo.MaximumValue = 99;
            this.numTextBoxBlendDetailNo.MinimumValue = 1;
            this.numTextBoxBlendDetailNo.Name = "numTextBoxBlendDetailNo";
            this.numTextBoxBlendDetailNo.NumValue = 99;
            this.numTextBoxBlendDetailNo.Size = new System.Drawing.Size(53, 22);
            this.numTextBoxBlendDetailNo.TabIndex = 18;
            // 
            // numTextBoxSocketPort
            // 
            this.numTextBoxSocketPort.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxSocketPort.Location = new System.Drawing.Point(194, 91);
            this.numTextBoxSocketPort.MaximumValue = 65535;
            this.numTextBoxSocketPort.MinimumValue = 1;
            this.numTextBoxSocketPort.Name = "numTextBoxSocketPort";
            this.numTextBoxSocketPort.NumValue = 9000;
            this.numTextBoxSocketPort.Size = new System.Drawing.Size(75, 22);
            this.numTextBoxSocketPort.TabIndex = 15;
            // 
            // numTextBoxAnswerTimeout
            // 
            this.numTextBoxAnswerTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxAnswerTimeout.Location = new System.Drawing.Point(194, 65);
            this.numTextBoxAnswerTimeout.MaximumValue = 999999;
            this.numTextBoxAnswerTimeout.MinimumValue = 1;
            this.numTextBoxAnswerTimeout.Name = "numTextBoxAnswerTimeout";
            this.numTextBoxAnswerTimeout.NumValue = 60;
            this.numTextBoxAnswerTimeout.Size = new System.Drawing.Size(53, 22);
            this.numTextBoxAnswerTimeout.TabIndex = 12;
            // 
            // numTextBoxCommTimeout
            // 
            this.numTextBoxCommTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxCommTimeout.Location = new System.Drawing.Point(194, 39);
            this.numTextBoxCommTimeout.MaximumValue = 999999;
            this.numTextBoxCommTimeout.MinimumValue = 1;
            this.numTextBoxCommTimeout.Name = "numTextBoxCommTimeout";
            this.numTextBoxCommTimeout.NumValue = 60;
            this.numTextBoxCommTimeout.Size = new System.Drawing.Size(53, 22);
            this.numTextBoxCommTimeout.TabIndex = 9;
            // 
            // numTextBoxMaxItem
            // 
            this.numTextBoxMaxItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMaxItem.Location = new System.Drawing.Point(194, 13);
            this.numTextBoxMaxItem.MaximumValue = 99999999;
            this.numTextBoxMaxItem.MinimumValue = 999;
            this.numTextBoxMaxItem.Name = "numTextBoxMaxItem";
            this.numTextBoxMaxItem.NumValue = 999999;
            this.numTextBoxMaxItem.Size = new System.Drawing.Size(75, 22);
            this.numTextBoxMaxItem.TabIndex = 7;
            // 
            // tabPage15
            // 
            this.tabPage15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage15.Controls.Add(this.cbxEnableLastRecvDateTime);
            this.tabPage15.Controls.Add(this.cbxEnableLastSendDateTime);
            this.tabPage15.Controls.Add(this.labelTitleEx8);
            this.tabPage15.Controls.Add(this.listBoxScaleStatus);
            this.tabPage15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage15.Location = new System.Drawing.Point(4, 123);
            this.tabPage15.Name = "tabPage15";
            this.tabPage15.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage15.Size = new System.Drawing.Size(642, 260);
            this.tabPage15.TabIndex = 14;
            this.tabPage15.Text = "Scale Status";
            // 
            // cbxEnableLastRecvDateTime
            // 
            this.cbxEnableLastRecvDateTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbxEnableLastRecvDateTime.Location = new System.Drawing.Point(330, 60);
            this.cbxEnableLastRecvDateTime.Name = "cbxEnableLastRecvDateTime";
            this.cbxEnableLastRecvDateTime.Size = new System.Drawing.Size(300, 22);
            this.cbxEnableLastRecvDateTime.TabIndex = 3;
            this.cbxEnableLastRecvDateTime.Text = "Show Last Receive Date/Time";
            // 
            // cbxEnableLastSendDateTime
            // 
            this.cbxEnableLastSendDateTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.cbxEnableLastSendDateTime.Location = new System.Drawing.Point(330, 30);
            this.cbxEnableLastSendDateTime.Name = "cbxEnableLastSendDateTime";
            this.cbxEnableLastSendDateTime.Size = new System.Drawing.Size(300, 22);
            this.cbxEnableLastSendDateTime.TabIndex = 2;
            this.cbxEnableLastSendDateTime.Text = "Show Last Send Date/Time";
            // 
            // labelTitleEx8
            // 
            this.labelTitleEx8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx8.Location = new System.Drawing.Point(11, 8);
            this.labelTitleEx8.Name = "labelTitleEx8";
            this.labelTitleEx8.Size = new System.Drawing.Size(300, 18);
            this.labelTitleEx8.TabIndex = 0;
            this.labelTitleEx8.Text = "Scale Status Items";
            // 
            // listBoxScaleStatus
            // 
            this.listBoxScaleStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxScaleStatus.HorizontalScrollbar = true;
            this.listBoxScaleStatus.Location = new System.Drawing.Point(11, 30);
            this.listBoxScaleStatus.Name = "listBoxScaleStatus";
            this.listBoxScaleStatus.Size = new System.Drawing.Size(300, 220);
            this.listBoxScaleStatus.TabIndex = 1;
            // 
            // tabPage16
            // 
            this.tabPage16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage16.Controls.Add(this.comboExtraMsgForNutrText);
            this.tabPage16.Controls.Add(this.labelTitleEx16);
            this.tabPage16.Controls.Add(this.cbxEnableVitamin);
            this.tabPage16.Controls.Add(this.panel1);
            this.tabPage16.Controls.Add(this.labelTitleEx11);
            this.tabPage16.Controls.Add(this.labelTitleEx12);
            this.tabPage16.Controls.Add(this.labelTitleEx13);
            this.tabPage16.Controls.Add(this.labelTitleEx14);
            this.tabPage16.Controls.Add(this.textContentHdr3);
            this.tabPage16.Controls.Add(this.textContentHdr2);
            this.tabPage16.Controls.Add(this.textContentHdr1);
            this.tabPage16.Controls.Add(this.textTitleHdr);
            this.tabPage16.Controls.Add(this.textNutr3);
            this.tabPage16.Controls.Add(this.textNutr2);
            this.tabPage16.Controls.Add(this.textNutr1);
            this.tabPage16.Controls.Add(this.labelTitleEx10);
            this.tabPage16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage16.Location = new System.Drawing.Point(4, 123);
            this.tabPage16.Name = "tabPage16";
            this.tabPage16.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage16.Size = new System.Drawing.Size(642, 300);
            this.tabPage16.TabIndex = 15;
            this.tabPage16.Text = "Nutrition Text";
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
            // 
            // labelTitleEx16
            // 
            this.labelTitleEx16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx16.Location = new System.Drawing.Point(200, 266);
            this.labelTitleEx16.Name = "labelTitleEx16";
            this.labelTitleEx16.Size = new System.Drawing.Size(215, 22);
            this.labelTitleEx16.TabIndex = 24;
            this.labelTitleEx16.Text = "Vitamins and Minerals Text";
            this.labelTitleEx16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
	}
}
