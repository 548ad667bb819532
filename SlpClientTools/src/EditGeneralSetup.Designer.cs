namespace Teltavik.Slp.SlpClientTools
{
    partial class EditGeneralSetup
    {
        private void InitializeComponentPart4()
        {
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textContent2_13);
            this.panel1.Controls.Add(this.textContent1_13);
            this.panel1.Controls.Add(this.textTitle13);
            this.panel1.Controls.Add(this.textContent3_12);
            this.panel1.Controls.Add(this.textContent2_12);
            this.panel1.Controls.Add(this.textContent1_12);
            this.panel1.Controls.Add(this.textTitle12);
            this.panel1.Controls.Add(this.textContent3_11);
            this.panel1.Controls.Add(this.textContent2_11);
            this.panel1.Controls.Add(this.textContent1_11);
            this.panel1.Controls.Add(this.textTitle11);
            this.panel1.Controls.Add(this.textContent3_10);
            this.panel1.Controls.Add(this.textContent2_10);
            this.panel1.Controls.Add(this.textContent1_10);
            this.panel1.Controls.Add(this.textTitle10);
            this.panel1.Controls.Add(this.textContent3_9);
            this.panel1.Controls.Add(this.textContent2_9);
            this.panel1.Controls.Add(this.textContent1_9);
            this.panel1.Controls.Add(this.textTitle9);
            this.panel1.Controls.Add(this.textContent3_8);
            this.panel1.Controls.Add(this.textContent2_8);
            this.panel1.Controls.Add(this.textContent1_8);
            this.panel1.Controls.Add(this.textTitle8);
            this.panel1.Controls.Add(this.textContent3_7);
            this.panel1.Controls.Add(this.textContent2_7);
            this.panel1.Controls.Add(this.textContent1_7);
            this.panel1.Controls.Add(this.textTitle7);
            this.panel1.Controls.Add(this.textContent3_6);
            this.panel1.Controls.Add(this.textContent2_6);
            this.panel1.Controls.Add(this.textContent1_6);
            this.panel1.Controls.Add(this.textTitle6);
            this.panel1.Controls.Add(this.textContent3_5);
            this.panel1.Controls.Add(this.textContent2_5);
            this.panel1.Controls.Add(this.textContent1_5);
            this.panel1.Controls.Add(this.textTitle5);
            this.panel1.Controls.Add(this.textContent3_4);
            this.panel1.Controls.Add(this.textContent2_4);
            this.panel1.Controls.Add(this.textContent1_4);
            this.panel1.Controls.Add(this.textTitle4);
            this.panel1.Controls.Add(this.textContent3_3);
            this.panel1.Controls.Add(this.textContent2_3);
            this.panel1.Controls.Add(this.textContent1_3);
            this.panel1.Controls.Add(this.textTitle3);
            this.panel1.Controls.Add(this.textContent3_2);
            this.panel1.Controls.Add(this.textContent2_2);
            this.panel1.Controls.Add(this.textContent1_2);
            this.panel1.Controls.Add(this.textTitle2);
            this.panel1.Controls.Add(this.textContent3_1);
            this.panel1.Controls.Add(this.textTitle1);
            this.panel1.Controls.Add(this.textContent2_1);
            this.panel1.Controls.Add(this.textContent1_1);
            this.panel1.Location = new System.Drawing.Point(13, 142);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(623, 117);
            this.panel1.TabIndex = 22;
            // 
            // labelTitleEx15
            // 
            this.labelTitleEx15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx15.Location = new System.Drawing.Point(10, 462);
            this.labelTitleEx15.Name = "labelTitleEx15";
            this.labelTitleEx15.Size = new System.Drawing.Size(62, 8);
            this.labelTitleEx15.TabIndex = 51;
            // 
            // textContent3_17
            // 
            this.textContent3_17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_17.Location = new System.Drawing.Point(528, 441);
            this.textContent3_17.MaxLength = 9;
            this.textContent3_17.Name = "textContent3_17";
            this.textContent3_17.Size = new System.Drawing.Size(73, 21);
            this.textContent3_17.TabIndex = 114;
            // 
            // textContent2_17
            // 
            this.textContent2_17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_17.Location = new System.Drawing.Point(386, 441);
            this.textContent2_17.MaxLength = 9;
            this.textContent2_17.Name = "textContent2_17";
            this.textContent2_17.Size = new System.Drawing.Size(73, 21);
            this.textContent2_17.TabIndex = 113;
            // 
            // textContent1_17
            // 
            this.textContent1_17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_17.Location = new System.Drawing.Point(244, 441);
            this.textContent1_17.MaxLength = 9;
            this.textContent1_17.Name = "textContent1_17";
            this.textContent1_17.Size = new System.Drawing.Size(73, 21);
            this.textContent1_17.TabIndex = 112;
            // 
            // textTitle17
            // 
            this.textTitle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle17.Location = new System.Drawing.Point(47, 441);
            this.textTitle17.MaxLength = 20;
            this.textTitle17.Name = "textTitle17";
            this.textTitle17.Size = new System.Drawing.Size(125, 21);
            this.textTitle17.TabIndex = 111;
            // 
            // textContent3_16
            // 
            this.textContent3_16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_16.Location = new System.Drawing.Point(528, 414);
            this.textContent3_16.MaxLength = 9;
            this.textContent3_16.Name = "textContent3_16";
            this.textContent3_16.Size = new System.Drawing.Size(73, 21);
            this.textContent3_16.TabIndex = 110;
            // 
            // textContent2_16
            // 
            this.textContent2_16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_16.Location = new System.Drawing.Point(386, 414);
            this.textContent2_16.MaxLength = 9;
            this.textContent2_16.Name = "textContent2_16";
            this.textContent2_16.Size = new System.Drawing.Size(73, 21);
            this.textContent2_16.TabIndex = 109;
            // 
            // textContent1_16
            // 
            this.textContent1_16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_16.Location = new System.Drawing.Point(244, 414);
            this.textContent1_16.MaxLength = 9;
            this.textContent1_16.Name = "textContent1_16";
            this.textContent1_16.Size = new System.Drawing.Size(73, 21);
            this.textContent1_16.TabIndex = 108;
            // 
            // textTitle16
            // 
            this.textTitle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle16.Location = new System.Drawing.Point(47, 414);
            this.textTitle16.MaxLength = 20;
            this.textTitle16.Name = "textTitle16";
            this.textTitle16.Size = new System.Drawing.Size(125, 21);
            this.textTitle16.TabIndex = 107;
            // 
            // textContent3_15
            // 
            this.textContent3_15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_15.Location = new System.Drawing.Point(528, 387);
            this.textContent3_15.MaxLength = 9;
            this.textContent3_15.Name = "textContent3_15";
            this.textContent3_15.Size = new System.Drawing.Size(73, 21);
            this.textContent3_15.TabIndex = 106;
            // 
            // textContent2_15
            // 
            this.textContent2_15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_15.Location = new System.Drawing.Point(386, 387);
            this.textContent2_15.MaxLength = 9;
            this.textContent2_15.Name = "textContent2_15";
            this.textContent2_15.Size = new System.Drawing.Size(73, 21);
            this.textContent2_15.TabIndex = 105;
            // 
            // textContent1_15
            // 
            this.textContent1_15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_15.Location = new System.Drawing.Point(244, 387);
            this.textContent1_15.MaxLength = 9;
            this.textContent1_15.Name = "textContent1_15";
            this.textContent1_15.Size = new System.Drawing.Size(73, 21);
            this.textContent1_15.TabIndex = 104;
            // 
            // textTitle15
            // 
            this.textTitle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle15.Location = new System.Drawing.Point(47, 387);
            this.textTitle15.MaxLength = 20;
            this.textTitle15.Name = "textTitle15";
            this.textTitle15.Size = new System.Drawing.Size(125, 21);
            this.textTitle15.TabIndex = 103;
            // 
            // textContent3_14
            // 
            this.textContent3_14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_14.Location = new System.Drawing.Point(528, 360);
            this.textContent3_14.MaxLength = 9;
            this.textContent3_14.Name = "textContent3_14";
            this.textContent3_14.Size = new System.Drawing.Size(73, 21);
            this.textContent3_14.TabIndex = 102;
            // 
            // textContent2_14
            // 
            this.textContent2_14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_14.Location = new System.Drawing.Point(386, 360);
            this.textContent2_14.MaxLength = 9;
            this.textContent2_14.Name = "textContent2_14";
            this.textContent2_14.Size = new System.Drawing.Size(73, 21);
            this.textContent2_14.TabIndex = 101;
            // 
            // textContent1_14
            // 
            this.textContent1_14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_14.Location = new System.Drawing.Point(244, 360);
            this.textContent1_14.MaxLength = 9;
            this.textContent1_14.Name = "textContent1_14";
            this.textContent1_14.Size = new System.Drawing.Size(73, 21);
            this.textContent1_14.TabIndex = 100;
            // 
            // textTitle14
            // 
            this.textTitle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle14.Location = new System.Drawing.Point(47, 360);
            this.textTitle14.MaxLength = 20;
            this.textTitle14.Name = "textTitle14";
            this.textTitle14.Size = new System.Drawing.Size(125, 21);
            this.textTitle14.TabIndex = 99;
            // 
            // textContent3_13
            // 
            this.textContent3_13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_13.Location = new System.Drawing.Point(528, 333);
            this.textContent3_13.MaxLength = 9;
            this.textContent3_13.Name = "textContent3_13";
            this.textContent3_13.Size = new System.Drawing.Size(73, 21);
            this.textContent3_13.TabIndex = 98;
            // 
            // textContent2_13
            // 
            this.textContent2_13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_13.Location = new System.Drawing.Point(386, 333);
            this.textContent2_13.MaxLength = 9;
            this.textContent2_13.Name = "textContent2_13";
            this.textContent2_13.Size = new System.Drawing.Size(73, 21);
            this.textContent2_13.TabIndex = 97;
            // 
            // textContent1_13
            // 
            this.textContent1_13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_13.Location = new System.Drawing.Point(244, 333);
            this.textContent1_13.MaxLength = 9;
            this.textContent1_13.Name = "textContent1_13";
            this.textContent1_13.Size = new System.Drawing.Size(73, 21);
            this.textContent1_13.TabIndex = 96;
            // 
            // textTitle13
            // 
            this.textTitle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle13.Location = new System.Drawing.Point(47, 333);
            this.textTitle13.MaxLength = 20;
            this.textTitle13.Name = "textTitle13";
            this.textTitle13.Size = new System.Drawing.Size(125, 21);
            this.textTitle13.TabIndex = 95;
            // 
            // textContent3_12
            // 
            this.textContent3_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_12.Location = new System.Drawing.Point(528, 306);
            this.textContent3_12.MaxLength = 9;
            this.textContent3_12.Name = "textContent3_12";
            this.textContent3_12.Size = new System.Drawing.Size(73, 21);
            this.textContent3_12.TabIndex = 94;
            // 
            // textContent2_12
            // 
            this.textContent2_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_12.Location = new System.Drawing.Point(386, 306);
            this.textContent2_12.MaxLength = 9;
            this.textContent2_12.Name = "textContent2_12";
            this.textContent2_12.Size = new System.Drawing.Size(73, 21);
            this.textContent2_12.TabIndex = 93;
            // 
            // textContent1_12
            // 
            this.textContent1_12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_12.Location = new System.Drawing.Point(244, 306);
            this.textContent1_12.MaxLength = 9;
            this.textContent1_12.Name = "textContent1_12";
            this.textContent1_12.Size = new System.Drawing.Size(73, 21);
            this.textContent1_12.TabIndex = 92;
            // 
            // textTitle12
            // 
            this.textTitle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle12.Location = new System.Drawing.Point(47, 306);
            this.textTitle12.MaxLength = 20;
            this.textTitle12.Name = "textTitle12";
            this.textTitle12.Size = new System.Drawing.Size(125, 21);
            this.textTitle12.TabIndex = 91;
            // 
            // textContent3_11
            // 
            this.textContent3_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_11.Location = new System.Drawing.Point(528, 279);
            this.textContent3_11.MaxLength = 9;
            this.textContent3_11.Name = "textContent3_11";
            this.textContent3_11.Size = new System.Drawing.Size(73, 21);
            this.textContent3_11.TabIndex = 90;
            // 
            // textContent2_11
            // 
            this.textContent2_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_11.Location = new System.Drawing.Point(386, 279);
            this.textContent2_11.MaxLength = 9;
            this.textContent2_11.Name = "textContent2_11";
            this.textContent2_11.Size = new System.Drawing.Size(73, 21);
            this.textContent2_11.TabIndex = 89;
            // 
            // textContent1_11
            // 
            this.textContent1_11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_11.Location = new System.Drawing.Point(244, 279);
            this.textContent1_11.MaxLength = 9;
            this.textContent1_11.Name = "textContent1_11";
            this.textContent1_11.Size = new System.Drawing.Size(73, 21);
            this.textContent1_11.TabIndex = 88;
            // 
            // textTitle11
            // 
            this.textTitle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle11.Location = new System.Drawing.Point(47, 279);
            this.textTitle11.MaxLength = 20;
            this.textTitle11.Name = "textTitle11";
            this.textTitle11.Size = new System.Drawing.Size(125, 21);
            this.textTitle11.TabIndex = 87;
            // 
            // textContent3_10
            // 
            this.textContent3_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_10.Location = new System.Drawing.Point(528, 252);
            this.textContent3_10.MaxLength = 9;
            this.textContent3_10.Name = "textContent3_10";
            this.textContent3_10.Size = new System.Drawing.Size(73, 21);
            this.textContent3_10.TabIndex = 86;
            // 
            // textContent2_10
            // 
            this.textContent2_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_10.Location = new System.Drawing.Point(386, 252);
            this.textContent2_10.MaxLength = 9;
            this.textContent2_10.Name = "textContent2_10";
            this.textContent2_10.Size = new System.Drawing.Size(73, 21);
            this.textContent2_10.TabIndex = 85;
            // 
            // textContent1_10
            // 
            this.textContent1_10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_10.Location = new System.Drawing.Point(244, 252);
            this.textContent1_10.MaxLength = 9;
            this.textContent1_10.Name = "textContent1_10";
            this.textContent1_10.Size = new System.Drawing.Size(73, 21);
            this.textContent1_10.TabIndex = 84;
            // 
            // textTitle10
            // 
            this.textTitle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle10.Location = new System.Drawing.Point(47, 252);
            this.textTitle10.MaxLength = 20;
            this.textTitle10.Name = "textTitle10";
            this.textTitle10.Size = new System.Drawing.Size(125, 21);
            this.textTitle10.TabIndex = 83;
            // 
            // textContent3_9
            // 
            this.textContent3_9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_9.Location = new System.Drawing.Point(528, 225);
            this.textContent3_9.MaxLength = 9;
            this.textContent3_9.Name = "textContent3_9";
            this.textContent3_9.Size = new System.Drawing.Size(73, 21);
            this.textContent3_9.TabIndex = 82;
            // 
            // textContent2_9
            // 
            this.textContent2_9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_9.Location = new System.Drawing.Point(386, 225);
            this.textContent2_9.MaxLength = 9;
            this.textContent2_9.Name = "textContent2_9";
            this.textContent2_9.Size = new System.Drawing.Size(73, 21);
            this.textContent2_9.TabIndex = 81;
            // 
            // textContent1_9
            // 
            this.textContent1_9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_9.Location = new System.Drawing.Point(244, 225);
            this.textContent1_9.MaxLength = 9;
            this.textContent1_9.Name = "textContent1_9";
            this.textContent1_9.Size = new System.Drawing.Size(73, 21);
            this.textContent1_9.TabIndex = 80;
            // 
            // textTitle9
            // 
            this.textTitle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle9.Location = new System.Drawing.Point(47, 225);
            this.textTitle9.MaxLength = 20;
            this.textTitle9.Name = "textTitle9";
            this.textTitle9.Size = new System.Drawing.Size(125, 21);
            this.textTitle9.TabIndex = 79;
            // 
            // textContent3_8
            // 
            this.textContent3_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_8.Location = new System.Drawing.Point(528, 198);
            this.textContent3_8.MaxLength = 9;
            this.textContent3_8.Name = "textContent3_8";
            this.textContent3_8.Size = new System.Drawing.Size(73, 21);
            this.textContent3_8.TabIndex = 78;
            // 
            // textContent2_8
            // 
            this.textContent2_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_8.Location = new System.Drawing.Point(386, 198);
            this.textContent2_8.MaxLength = 9;
            this.textContent2_8.Name = "textContent2_8";
            this.textContent2_8.Size = new System.Drawing.Size(73, 21);
            this.textContent2_8.TabIndex = 77;
            // 
            // textContent1_8
            // 
            this.textContent1_8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_8.Location = new System.Drawing.Point(244, 198);
            this.textContent1_8.MaxLength = 9;
            this.textContent1_8.Name = "textContent1_8";
            this.textContent1_8.Size = new System.Drawing.Size(73, 21);
            this.textContent1_8.TabIndex = 76;
            // 
            // textTitle8
            // 
            this.textTitle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle8.Location = new System.Drawing.Point(47, 198);
            this.textTitle8.MaxLength = 20;
            this.textTitle8.Name = "textTitle8";
            this.textTitle8.Size = new System.Drawing.Size(125, 21);
            this.textTitle8.TabIndex = 75;
            // 
            // textContent3_7
            // 
            this.textContent3_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_7.Location = new System.Drawing.Point(528, 171);
            this.textContent3_7.MaxLength = 9;
            this.textContent3_7.Name = "textContent3_7";
            this.textContent3_7.Size = new System.Drawing.Size(73, 21);
            this.textContent3_7.TabIndex = 74;
            // 
            // textContent2_7
            // 
            this.textContent2_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_7.Location = new System.Drawing.Point(386, 171);
            this.textContent2_7.MaxLength = 9;
            this.textContent2_7.Name = "textContent2_7";
            this.textContent2_7.Size = new System.Drawing.Size(73, 21);
            this.textContent2_7.TabIndex = 73;
            // 
            // textContent1_7
            // 
            this.textContent1_7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_7.Location = new System.Drawing.Point(244, 171);
            this.textContent1_7.MaxLength = 9;
            this.textContent1_7.Name = "textContent1_7";
            this.textContent1_7.Size = new System.Drawing.Size(73, 21);
            this.textContent1_7.TabIndex = 72;
            // 
            // textTitle7
            // 
            this.textTitle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle7.Location = new System.Drawing.Point(47, 171);
            this.textTitle7.MaxLength = 20;
            this.textTitle7.Name = "textTitle7";
            this.textTitle7.Size = new System.Drawing.Size(125, 21);
            this.textTitle7.TabIndex = 71;
            // 
            // textContent3_6
            // 
            this.textContent3_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_6.Location = new System.Drawing.Point(528, 144);
            this.textContent3_6.MaxLength = 9;
            this.textContent3_6.Name = "textContent3_6";
            this.textContent3_6.Size = new System.Drawing.Size(73, 21);
            this.textContent3_6.TabIndex = 70;
            // 
            // textContent2_6
            // 
            this.textContent2_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_6.Location = new System.Drawing.Point(386, 144);
            this.textContent2_6.MaxLength = 9;
            this.textContent2_6.Name = "textContent2_6";
            this.textContent2_6.Size = new System.Drawing.Size(73, 21);
            this.textContent2_6.TabIndex = 69;
            // 
            // textContent1_6
            // 
            this.textContent1_6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_6.Location = new System.Drawing.Point(244, 144);
            this.textContent1_6.MaxLength = 9;
            this.textContent1_6.Name = "textContent1_6";
            this.textContent1_6.Size = new System.Drawing.Size(73, 21);
            this.textContent1_6.TabIndex = 68;
            // 
            // textTitle6
            // 
            this.textTitle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle6.Location = new System.Drawing.Point(47, 144);
            this.textTitle6.MaxLength = 20;
            this.textTitle6.Name = "textTitle6";
            this.textTitle6.Size = new System.Drawing.Size(125, 21);
            this.textTitle6.TabIndex = 67;
            // 
            // textContent3_5
            // 
            this.textContent3_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_5.Location = new System.Drawing.Point(528, 117);
            this.textContent3_5.MaxLength = 9;
            this.textContent3_5.Name = "textContent3_5";
            this.textContent3_5.Size = new System.Drawing.Size(73, 21);
            this.textContent3_5.TabIndex = 66;
            // 
            // textContent2_5
            // 
            this.textContent2_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_5.Location = new System.Drawing.Point(386, 117);
            this.textContent2_5.MaxLength = 9;
            this.textContent2_5.Name = "textContent2_5";
            this.textContent2_5.Size = new System.Drawing.Size(73, 21);
            this.textContent2_5.TabIndex = 65;
            // 
            // textContent1_5
            // 
            this.textContent1_5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_5.Location = new System.Drawing.Point(244, 117);
            this.textContent1_5.MaxLength = 9;
            this.textContent1_5.Name = "textContent1_5";
            this.textContent1_5.Size = new System.Drawing.Size(73, 21);
            this.textContent1_5.TabIndex = 64;
            // 
            // textTitle5
            // 
            this.textTitle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle5.Location = new System.Drawing.Point(47, 117);
            this.textTitle5.MaxLength = 20;
            this.textTitle5.Name = "textTitle5";
            this.textTitle5.Size = new System.Drawing.Size(125, 21);
            this.textTitle5.TabIndex = 63;
            // 
            // textContent3_4
            // 
            this.textContent3_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_4.Location = new System.Drawing.Point(528, 90);
            this.textContent3_4.MaxLength = 9;
            this.textContent3_4.Name = "textContent3_4";
            this.textContent3_4.Size = new System.Drawing.Size(73, 21);
            this.textContent3_4.TabIndex = 62;
            // 
            // textContent2_4
            // 
            this.textContent2_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_4.Location = new System.Drawing.Point(386, 90);
            this.textContent2_4.MaxLength = 9;
            this.textContent2_4.Name = "textContent2_4";
            this.textContent2_4.Size = new System.Drawing.Size(73, 21);
            this.textContent2_4.TabIndex = 61;
            // 
            // textContent1_4
            // 
            this.textContent1_4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_4.Location = new System.Drawing.Point(244, 90);
            this.textContent1_4.MaxLength = 9;
            this.textContent1_4.Name = "textContent1_4";
            this.textContent1_4.Size = new System.Drawing.Size(73, 21);
            this.textContent1_4.TabIndex = 60;
            // 
            // textTitle4
            // 
            this.textTitle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle4.Location = new System.Drawing.Point(47, 90);
            this.textTitle4.MaxLength = 20;
            this.textTitle4.Name = "textTitle4";
            this.textTitle4.Size = new System.Drawing.Size(125, 21);
            this.textTitle4.TabIndex = 59;
            // 
            // textContent3_3
            // 
            this.textContent3_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_3.Location = new System.Drawing.Point(528, 63);
            this.textContent3_3.MaxLength = 9;
            this.textContent3_3.Name = "textContent3_3";
            this.textContent3_3.Size = new System.Drawing.Size(73, 21);
            this.textContent3_3.TabIndex = 58;
            // 
            // textContent2_3
            // 
            this.textContent2_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_3.Location = new System.Drawing.Point(386, 63);
            this.textContent2_3.MaxLength = 9;
            this.textContent2_3.Name = "textContent2_3";
            this.textContent2_3.Size = new System.Drawing.Size(73, 21);
            this.textContent2_3.TabIndex = 57;
            // 
            // textContent1_3
            // 
            this.textContent1_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_3.Location = new System.Drawing.Point(244, 63);
            this.textContent1_3.MaxLength = 9;
            this.textContent1_3.Name = "textContent1_3";
            this.textContent1_3.Size = new System.Drawing.Size(73, 21);
            this.textContent1_3.TabIndex = 56;
            // 
            // textTitle3
            // 
            this.textTitle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle3.Location = new System.Drawing.Point(47, 63);
            this.textTitle3.MaxLength = 20;
            this.textTitle3.Name = "textTitle3";
            this.textTitle3.Size = new System.Drawing.Size(125, 21);
            this.textTitle3.TabIndex = 55;
            // 
            // textContent3_2
            // 
            this.textContent3_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_2.Location = new System.Drawing.Point(528, 36);
            this.textContent3_2.MaxLength = 9;
            this.textContent3_2.Name = "textContent3_2";
            this.textContent3_2.Size = new System.Drawing.Size(73, 21);
            this.textContent3_2.TabIndex = 54;
            // 
            // textContent2_2
            // 
            this.textContent2_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_2.Location = new System.Drawing.Point(386, 36);
            this.textContent2_2.MaxLength = 9;
            this.textContent2_2.Name = "textContent2_2";
            this.textContent2_2.Size = new System.Drawing.Size(73, 21);
            this.textContent2_2.TabIndex = 53;
            // 
            // textContent1_2
            // 
            this.textContent1_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_2.Location = new System.Drawing.Point(244, 36);
            this.textContent1_2.MaxLength = 9;
            this.textContent1_2.Name = "textContent1_2";
            this.textContent1_2.Size = new System.Drawing.Size(73, 21);
            this.textContent1_2.TabIndex = 52;
            // 
            // textTitle2
            // 
            this.textTitle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle2.Location = new System.Drawing.Point(47, 36);
            this.textTitle2.MaxLength = 20;
            this.textTitle2.Name = "textTitle2";
            this.textTitle2.Size = new System.Drawing.Size(125, 21);
            this.textTitle2.TabIndex = 51;
            // 
            // textContent3_1
            // 
            this.textContent3_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent3_1.Location = new System.Drawing.Point(528, 9);
            this.textContent3_1.MaxLength = 9;
            this.textContent3_1.Name = "textContent3_1";
            this.textContent3_1.Size = new System.Drawing.Size(73, 21);
            this.textContent3_1.TabIndex = 50;
            // 
            // textTitle1
            // 
            this.textTitle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitle1.Location = new System.Drawing.Point(47, 9);
            this.textTitle1.MaxLength = 20;
            this.textTitle1.Name = "textTitle1";
            this.textTitle1.Size = new System.Drawing.Size(125, 21);
            this.textTitle1.TabIndex = 47;
            // 
            // textContent2_1
            // 
            this.textContent2_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent2_1.Location = new System.Drawing.Point(386, 9);
            this.textContent2_1.MaxLength = 9;
            this.textContent2_1.Name = "textContent2_1";
            this.textContent2_1.Size = new System.Drawing.Size(73, 21);
            this.textContent2_1.TabIndex = 49;
            // 
            // textContent1_1
            // 
            this.textContent1_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContent1_1.Location = new System.Drawing.Point(244, 9);
            this.textContent1_1.MaxLength = 9;
            this.textContent1_1.Name = "textContent1_1";
            this.textContent1_1.Size = new System.Drawing.Size(73, 21);
            this.textContent1_1.TabIndex = 48;
            // 
            // labelTitleEx11
            // 
            this.labelTitleEx11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx11.Location = new System.Drawing.Point(473, 110);
            this.labelTitleEx11.Name = "labelTitleEx11";
            this.labelTitleEx11.Size = new System.Drawing.Size(69, 29);
            this.labelTitleEx11.TabIndex = 21;
            this.labelTitleEx11.Text = "Content Title3";
            // 
            // labelTitleEx12
            // 
            this.labelTitleEx12.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx12.Location = new System.Drawing.Point(331, 110);
            this.labelTitleEx12.Name = "labelTitleEx12";
            this.labelTitleEx12.Size = new System.Drawing.Size(69, 29);
            this.labelTitleEx12.TabIndex = 20;
            this.labelTitleEx12.Text = "Content Title2";
            // 
            // labelTitleEx13
            // 
            this.labelTitleEx13.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx13.Location = new System.Drawing.Point(188, 110);
            this.labelTitleEx13.Name = "labelTitleEx13";
            this.labelTitleEx13.Size = new System.Drawing.Size(69, 29);
            this.labelTitleEx13.TabIndex = 19;
            this.labelTitleEx13.Text = "Content Title1";
            // 
            // labelTitleEx14
            // 
            this.labelTitleEx14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx14.Location = new System.Drawing.Point(10, 110);
            this.labelTitleEx14.Name = "labelTitleEx14";
            this.labelTitleEx14.Size = new System.Drawing.Size(50, 26);
            this.labelTitleEx14.TabIndex = 18;
            this.labelTitleEx14.Text = "Title";
            // 
            // textContentHdr3
            // 
            this.textContentHdr3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContentHdr3.Location = new System.Drawing.Point(542, 110);
            this.textContentHdr3.MaxLength = 9;
            this.textContentHdr3.Name = "textContentHdr3";
            this.textContentHdr3.Size = new System.Drawing.Size(73, 21);
            this.textContentHdr3.TabIndex = 17;
            // 
            // textContentHdr2
            // 
            this.textContentHdr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContentHdr2.Location = new System.Drawing.Point(400, 110);
            this.textContentHdr2.MaxLength = 9;
            this.textContentHdr2.Name = "textContentHdr2";
            this.textContentHdr2.Size = new System.Drawing.Size(73, 21);
            this.textContentHdr2.TabIndex = 16;
            // 
            // textContentHdr1
            // 
            this.textContentHdr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContentHdr1.Location = new System.Drawing.Point(258, 110);
            this.textContentHdr1.MaxLength = 9;
            this.textContentHdr1.Name = "textContentHdr1";
            this.textContentHdr1.Size = new System.Drawing.Size(73, 21);
            this.textContentHdr1.TabIndex = 15;
            // 
            // textTitleHdr
            // 
            this.textTitleHdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textTitleHdr.Location = new System.Drawing.Point(61, 110);
            this.textTitleHdr.MaxLength = 20;
            this.textTitleHdr.Name = "textTitleHdr";
            this.textTitleHdr.Size = new System.Drawing.Size(125, 21);
            this.textTitleHdr.TabIndex = 14;
            this.textTitleHdr.Text = "123456789";
            // 
            // textNutr3
            // 
            this.textNutr3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textNutr3.Location = new System.Drawing.Point(13, 80);
            this.textNutr3.MaxLength = 40;
            this.textNutr3.Name = "textNutr3";
            this.textNutr3.Size = new System.Drawing.Size(602, 21);
            this.textNutr3.TabIndex = 7;
            // 
            // textNutr2
            // 
            this.textNutr2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textNutr2.Location = new System.Drawing.Point(13, 55);
            this.textNutr2.MaxLength = 40;
            this.textNutr2.Name = "textNutr2";
            this.textNutr2.Size = new System.Drawing.Size(602, 21);
            this.textNutr2.TabIndex = 6;
            // 
            // textNutr1
            // 
            this.textNutr1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textNutr1.Location = new System.Drawing.Point(13, 30);
            this.textNutr1.MaxLength = 40;
            this.textNutr1.Name = "textNutr1";
            this.textNutr1.Size = new System.Drawing.Size(602, 21);
            this.textNutr1.TabIndex = 5;
            // 
            // labelTitleEx10
            // 
            this.labelTitleEx10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx10.Location = new System.Drawing.Point(10, 9);
            this.labelTitleEx10.Name = "labelTitleEx10";
            this.labelTitleEx10.Size = new System.Drawing.Size(422, 18);
            this.labelTitleEx10.TabIndex = 4;
            this.labelTitleEx10.Text = "Default Settings";
            // 
            // tabPage17
            // 
            this.tabPage17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage17.Controls.Add(this.tabEx1);
            this.tabPage17.Controls.Add(this.labelServeSize1);
            this.tabPage17.Controls.Add(this.textServeSize);
            this.tabPage17.Controls.Add(this.textServePerPack);
            this.tabPage17.Controls.Add(this.textServeSize2);
            this.tabPage17.Controls.Add(this.labelServePerPack);
            this.tabPage17.Controls.Add(this.labelServeSize2);
            this.tabPage17.Location = new System.Drawing.Point(4, 174);
            this.tabPage17.Name = "tabPage17";
            this.tabPage17.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage17.Size = new System.Drawing.Size(192, 0);
            this.tabPage17.TabIndex = 16;
            this.tabPage17.Text = "Nutrition";
            // 
            // tabEx1
            // 
            this.tabEx1.Controls.Add(this.tabPageForm1);
            this.tabEx1.Controls.Add(this.tabPageForm2);
            this.tabEx1.Controls.Add(this.tabPageFree);
            this.tabEx1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.tabEx1.ItemSize = new System.Drawing.Size(0, 17);
            this.tabEx1.Location = new System.Drawing.Point(21, 79);
            this.tabEx1.Name = "tabEx1";
            this.tabEx1.SelectedIndex = 0;
            this.tabEx1.Size = new System.Drawing.Size(587, 244);
            this.tabEx1.TabIndex = 47;
            // 
            // tabPageForm1
            // 
            this.tabPageForm1.AutoScroll = true;
            this.tabPageForm1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageForm1.Controls.Add(this.textPerTotalSugar1);
            this.tabPageForm1.Controls.Add(this.textPerPotassium1);
            this.tabPageForm1.Controls.Add(this.textPerIron1);
            this.tabPageForm1.Controls.Add(this.textPerCalcium1);
            this.tabPageForm1.Controls.Add(this.textPerVitaminD1);
            this.tabPageForm1.Controls.Add(this.textPerAddedSugar1);
            this.tabPageForm1.Controls.Add(this.textPerDietary1);
            this.tabPageForm1.Controls.Add(this.textPerCarbo1);
            this.tabPageForm1.Controls.Add(this.textPerSodium1);
            this.tabPageForm1.Controls.Add(this.textPerCholesterol1);
            this.tabPageForm1.Controls.Add(this.textPerSaturated1);
            this.tabPageForm1.Controls.Add(this.textPerTotalFat1);
            this.tabPageForm1.Controls.Add(this.textContPotassium1);
            this.tabPageForm1.Controls.Add(this.labelPotassium1);
            this.tabPageForm1.Controls.Add(this.textContIron1);
            this.tabPageForm1.Controls.Add(this.labelIron1);
            this.tabPageForm1.Controls.Add(this.textContCalcium1);
            this.tabPageForm1.Controls.Add(this.labelCalcium1);
            this.tabPageForm1.Controls.Add(this.textContVitaminD1);
            this.tabPageForm1.Controls.Add(this.labelVitaminD1);
            this.tabPageForm1.Controls.Add(this.textContProtein1);
            this.tabPageForm1.Controls.Add(this.labelProtein1);
            this.tabPageForm1.Controls.Add(this.textContAddedSugar1);
            this.tabPageForm1.Controls.Add(this.labelAddedSugar1);
            this.tabPageForm1.Controls.Add(this.textContTotalSugar1);
            this.tabPageForm1.Controls.Add(this.labelTotalSugar1);
            this.tabPageForm1.Controls.Add(this.textContDietary1);
            this.tabPageForm1.Controls.Add(this.labelDietary1);
            this.tabPageForm1.Controls.Add(this.textContCarbo1);
            this.tabPageForm1.Controls.Add(this.labelCarbo1);
            this.tabPageForm1.Controls.Add(this.textContSodium1);
            this.tabPageForm1.Controls.Add(this.labelSodium1);
            this.tabPageForm1.Controls.Add(this.textContCholesterol1);
            this.tabPageForm1.Controls.Add(this.labelCholesterol1);
            this.tabPageForm1.Controls.Add(this.textContTrans1);
            this.tabPageForm1.Controls.Add(this.labelTrans1);
            this.tabPageForm1.Controls.Add(this.textContSaturated1);
            this.tabPageForm1.Controls.Add(this.labelSaturated1);
            this.tabPageForm1.Controls.Add(this.textContTotalFat1);
            this.tabPageForm1.Controls.Add(this.labelTotalFat1);
            this.tabPageForm1.Controls.Add(this.textContCalories1);
            this.tabPageForm1.Controls.Add(this.labelCalories1);
            this.tabPageForm1.Controls.Add(this.labelPer1);
            this.tabPageForm1.Controls.Add(this.labelContent1);
            this.tabPageForm1.Controls.Add(this.textNutrTitle1);
            this.tabPageForm1.Controls.Add(this.labelTitle1);
            this.tabPageForm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageForm1.Location = new System.Drawing.Point(4, 21);
            this.tabPageForm1.Name = "tabPageForm1";
            this.tabPageForm1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageForm1.Size = new System.Drawing.Size(579, 219);
            this.tabPageForm1.TabIndex = 0;
            this.tabPageForm1.Text = "Form #1";
            // 
            // textPerTotalSugar1
            // 
            this.textPerTotalSugar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerTotalSugar1.Location = new System.Drawing.Point(240, 243);
            this.textPerTotalSugar1.MaxLength = 5;
            this.textPerTotalSugar1.Name = "textPerTotalSugar1";
            this.textPerTotalSugar1.Size = new System.Drawing.Size(46, 21);
            this.textPerTotalSugar1.TabIndex = 17;
            this.textPerTotalSugar1.Visible = false;
            // 
            // textPerPotassium1
            // 
            this.textPerPotassium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerPotassium1.Location = new System.Drawing.Point(240, 390);
            this.textPerPotassium1.MaxLength = 5;
            this.textPerPotassium1.Name = "textPerPotassium1";
            this.textPerPotassium1.Size = new System.Drawing.Size(46, 21);
            this.textPerPotassium1.TabIndex = 29;
            // 
            // textPerIron1
            // 
            this.textPerIron1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerIron1.Location = new System.Drawing.Point(240, 365);
            this.textPerIron1.MaxLength = 5;
            this.textPerIron1.Name = "textPerIron1";
            this.textPerIron1.Size = new System.Drawing.Size(46, 21);
            this.textPerIron1.TabIndex = 27;
            // 
            // textPerCalcium1
            // 
            this.textPerCalcium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerCalcium1.Location = new System.Drawing.Point(240, 341);
            this.textPerCalcium1.MaxLength = 5;
            this.textPerCalcium1.Name = "textPerCalcium1";
            this.textPerCalcium1.Size = new System.Drawing.Size(46, 21);
            this.textPerCalcium1.TabIndex = 25;
            // 
            // textPerVitaminD1
            // 
            this.textPerVitaminD1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerVitaminD1.Location = new System.Drawing.Point(240, 316);
            this.textPerVitaminD1.MaxLength = 5;
            this.textPerVitaminD1.Name = "textPerVitaminD1";
            this.textPerVitaminD1.Size = new System.Drawing.Size(46, 21);
            this.textPerVitaminD1.TabIndex = 23;
            // 
            // textPerAddedSugar1
            // 
            this.textPerAddedSugar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerAddedSugar1.Location = new System.Drawing.Point(240, 267);
            this.textPerAddedSugar1.MaxLength = 5;
            this.textPerAddedSugar1.Name = "textPerAddedSugar1";
            this.textPerAddedSugar1.Size = new System.Drawing.Size(46, 21);
            this.textPerAddedSugar1.TabIndex = 19;
            // 
            // textPerDietary1
            // 
            this.textPerDietary1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerDietary1.Location = new System.Drawing.Point(240, 219);
            this.textPerDietary1.MaxLength = 5;
            this.textPerDietary1.Name = "textPerDietary1";
            this.textPerDietary1.Size = new System.Drawing.Size(46, 21);
            this.textPerDietary1.TabIndex = 15;
            // 
            // textPerCarbo1
            // 
            this.textPerCarbo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerCarbo1.Location = new System.Drawing.Point(240, 195);
            this.textPerCarbo1.MaxLength = 5;
            this.textPerCarbo1.Name = "textPerCarbo1";
            this.textPerCarbo1.Size = new System.Drawing.Size(46, 21);
            this.textPerCarbo1.TabIndex = 13;
            // 
            // textPerSodium1
            // 
            this.textPerSodium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerSodium1.Location = new System.Drawing.Point(240, 171);
            this.textPerSodium1.MaxLength = 5;
            this.textPerSodium1.Name = "textPerSodium1";
            this.textPerSodium1.Size = new System.Drawing.Size(46, 21);
            this.textPerSodium1.TabIndex = 11;
            // 
            // textPerCholesterol1
            // 
            this.textPerCholesterol1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerCholesterol1.Location = new System.Drawing.Point(240, 147);
            this.textPerCholesterol1.MaxLength = 5;
            this.textPerCholesterol1.Name = "textPerCholesterol1";
            this.textPerCholesterol1.Size = new System.Drawing.Size(46, 21);
            this.textPerCholesterol1.TabIndex = 9;
            // 
            // textPerSaturated1
            // 
            this.textPerSaturated1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerSaturated1.Location = new System.Drawing.Point(240, 99);
            this.textPerSaturated1.MaxLength = 5;
            this.textPerSaturated1.Name = "textPerSaturated1";
            this.textPerSaturated1.Size = new System.Drawing.Size(46, 21);
            this.textPerSaturated1.TabIndex = 5;
            // 
            // textPerTotalFat1
            // 
            this.textPerTotalFat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textPerTotalFat1.Location = new System.Drawing.Point(240, 75);
            this.textPerTotalFat1.MaxLength = 5;
            this.textPerTotalFat1.Name = "textPerTotalFat1";
            this.textPerTotalFat1.Size = new System.Drawing.Size(46, 21);
            this.textPerTotalFat1.TabIndex = 3;
            // 
            // textContPotassium1
            // 
            this.textContPotassium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContPotassium1.Location = new System.Drawing.Point(158, 390);
            this.textContPotassium1.MaxLength = 8;
            this.textContPotassium1.Name = "textContPotassium1";
            this.textContPotassium1.Size = new System.Drawing.Size(75, 21);
            this.textContPotassium1.TabIndex = 28;
            // 
            // labelPotassium1
            // 
            this.labelPotassium1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelPotassium1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPotassium1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPotassium1.Location = new System.Drawing.Point(18, 392);
            this.labelPotassium1.Name = "labelPotassium1";
            this.labelPotassium1.Size = new System.Drawing.Size(134, 18);
            this.labelPotassium1.TabIndex = 89;
            this.labelPotassium1.Text = "Potassium";
            // 
            // textContIron1
            // 
            this.textContIron1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContIron1.Location = new System.Drawing.Point(158, 365);
            this.textContIron1.MaxLength = 8;
            this.textContIron1.Name = "textContIron1";
            this.textContIron1.Size = new System.Drawing.Size(75, 21);
            this.textContIron1.TabIndex = 26;
            // 
            // labelIron1
            // 
            this.labelIron1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelIron1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelIron1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelIron1.Location = new System.Drawing.Point(18, 367);
            this.labelIron1.Name = "labelIron1";
            this.labelIron1.Size = new System.Drawing.Size(134, 18);
            this.labelIron1.TabIndex = 86;
            this.labelIron1.Text = "Iron";
            // 
            // textContCalcium1
            // 
            this.textContCalcium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContCalcium1.Location = new System.Drawing.Point(158, 341);
            this.textContCalcium1.MaxLength = 8;
            this.textContCalcium1.Name = "textContCalcium1";
            this.textContCalcium1.Size = new System.Drawing.Size(75, 21);
            this.textContCalcium1.TabIndex = 24;
            // 
            // labelCalcium1
            // 
            this.labelCalcium1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCalcium1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCalcium1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCalcium1.Location = new System.Drawing.Point(18, 343);
            this.labelCalcium1.Name = "labelCalcium1";
            this.labelCalcium1.Size = new System.Drawing.Size(134, 18);
            this.labelCalcium1.TabIndex = 83;
            this.labelCalcium1.Text = "Calcium";
            // 
            // textContVitaminD1
            // 
            this.textContVitaminD1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContVitaminD1.Location = new System.Drawing.Point(158, 316);
            this.textContVitaminD1.MaxLength = 8;
            this.textContVitaminD1.Name = "textContVitaminD1";
            this.textContVitaminD1.Size = new System.Drawing.Size(75, 21);
            this.textContVitaminD1.TabIndex = 22;
            // 
            // labelVitaminD1
            // 
            this.labelVitaminD1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelVitaminD1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelVitaminD1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelVitaminD1.Location = new System.Drawing.Point(18, 318);
            this.labelVitaminD1.Name = "labelVitaminD1";
            this.labelVitaminD1.Size = new System.Drawing.Size(134, 18);
            this.labelVitaminD1.TabIndex = 80;
            this.labelVitaminD1.Text = "Vitamin D";
            // 
            // textContProtein1
            // 
            this.textContProtein1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContProtein1.Location = new System.Drawing.Point(158, 291);
            this.textContProtein1.MaxLength = 8;
            this.textContProtein1.Name = "textContProtein1";
            this.textContProtein1.Size = new System.Drawing.Size(75, 21);
            this.textContProtein1.TabIndex = 20;
            // 
            // labelProtein1
            // 
            this.labelProtein1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelProtein1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelProtein1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelProtein1.Location = new System.Drawing.Point(18, 293);
            this.labelProtein1.Name = "labelProtein1";
            this.labelProtein1.Size = new System.Drawing.Size(134, 18);
            this.labelProtein1.TabIndex = 77;
            this.labelProtein1.Text = "Protein";
            // 
            // textContAddedSugar1
            // 
            this.textContAddedSugar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContAddedSugar1.Location = new System.Drawing.Point(158, 267);
            this.textContAddedSugar1.MaxLength = 8;
            this.textContAddedSugar1.Name = "textContAddedSugar1";
            this.textContAddedSugar1.Size = new System.Drawing.Size(75, 21);
            this.textContAddedSugar1.TabIndex = 18;
            // 
            // labelAddedSugar1
            // 
            this.labelAddedSugar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelAddedSugar1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelAddedSugar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAddedSugar1.Location = new System.Drawing.Point(18, 269);
            this.labelAddedSugar1.Name = "labelAddedSugar1";
            this.labelAddedSugar1.Size = new System.Drawing.Size(134, 18);
            this.labelAddedSugar1.TabIndex = 74;
            this.labelAddedSugar1.Text = "Added Sugar";
            // 
            // textContTotalSugar1
            // 
            this.textContTotalSugar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContTotalSugar1.Location = new System.Drawing.Point(158, 243);
            this.textContTotalSugar1.MaxLength = 8;
            this.textContTotalSugar1.Name = "textContTotalSugar1";
            this.textContTotalSugar1.Size = new System.Drawing.Size(75, 21);
            this.textContTotalSugar1.TabIndex = 16;
            // 
            // labelTotalSugar1
            // 
            this.labelTotalSugar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTotalSugar1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTotalSugar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTotalSugar1.Location = new System.Drawing.Point(18, 245);
            this.labelTotalSugar1.Name = "labelTotalSugar1";
            this.labelTotalSugar1.Size = new System.Drawing.Size(134, 18);
            this.labelTotalSugar1.TabIndex = 71;
            this.labelTotalSugar1.Text = "Total Sugar";
            // 
            // textContDietary1
            // 
            this.textContDietary1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContDietary1.Location = new System.Drawing.Point(158, 219);
            this.textContDietary1.MaxLength = 8;
            this.textContDietary1.Name = "textContDietary1";
            this.textContDietary1.Size = new System.Drawing.Size(75, 21);
            this.textContDietary1.TabIndex = 14;
            // 
            // labelDietary1
            // 
            this.labelDietary1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelDietary1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDietary1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDietary1.Location = new System.Drawing.Point(18, 221);
            this.labelDietary1.Name = "labelDietary1";
            this.labelDietary1.Size = new System.Drawing.Size(134, 18);
            this.labelDietary1.TabIndex = 68;
            this.labelDietary1.Text = "Dietary Fiber";
            // 
            // textContCarbo1
            // 
            this.textContCarbo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContCarbo1.Location = new System.Drawing.Point(158, 195);
            this.textContCarbo1.MaxLength = 8;
            this.textContCarbo1.Name = "textContCarbo1";
            this.textContCarbo1.Size = new System.Drawing.Size(75, 21);
            this.textContCarbo1.TabIndex = 12;
            // 
            // labelCarbo1
            // 
            this.labelCarbo1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCarbo1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCarbo1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCarbo1.Location = new System.Drawing.Point(18, 197);
            this.labelCarbo1.Name = "labelCarbo1";
            this.labelCarbo1.Size = new System.Drawing.Size(134, 18);
            this.labelCarbo1.TabIndex = 65;
            this.labelCarbo1.Text = "Total Carbohydrate";
            // 
            // textContSodium1
            // 
            this.textContSodium1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContSodium1.Location = new System.Drawing.Point(158, 171);
            this.textContSodium1.MaxLength = 8;
            this.textContSodium1.Name = "textContSodium1";
            this.textContSodium1.Size = new System.Drawing.Size(75, 21);
            this.textContSodium1.TabIndex = 10;
            // 
            // labelSodium1
            // 
            this.labelSodium1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelSodium1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSodium1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSodium1.Location = new System.Drawing.Point(18, 173);
            this.labelSodium1.Name = "labelSodium1";
            this.labelSodium1.Size = new System.Drawing.Size(104, 18);
            this.labelSodium1.TabIndex = 62;
            this.labelSodium1.Text = "Sodium";
            // 
            // textContCholesterol1
            // 
            this.textContCholesterol1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContCholesterol1.Location = new System.Drawing.Point(158, 147);
            this.textContCholesterol1.MaxLength = 8;
            this.textContCholesterol1.Name = "textContCholesterol1";
            this.textContCholesterol1.Size = new System.Drawing.Size(75, 21);
            this.textContCholesterol1.TabIndex = 8;
            // 
            // labelCholesterol1
            // 
            this.labelCholesterol1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelCholesterol1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelCholesterol1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCholesterol1.Location = new System.Drawing.Point(18, 149);
            this.labelCholesterol1.Name = "labelCholesterol1";
            this.labelCholesterol1.Size = new System.Drawing.Size(104, 18);
            this.labelCholesterol1.TabIndex = 59;
            this.labelCholesterol1.Text = "Cholesterol";
            // 
            // textContTrans1
            // 
            this.textContTrans1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContTrans1.Location = new System.Drawing.Point(158, 123);
            this.textContTrans1.MaxLength = 8;
            this.textContTrans1.Name = "textContTrans1";
            this.textContTrans1.Size = new System.Drawing.Size(75, 21);
            this.textContTrans1.TabIndex = 6;
            // 
            // labelTrans1
            // 
            this.labelTrans1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTrans1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTrans1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTrans1.Location = new System.Drawing.Point(18, 125);
            this.labelTrans1.Name = "labelTrans1";
            this.labelTrans1.Size = new System.Drawing.Size(104, 18);
            this.labelTrans1.TabIndex = 56;
            this.labelTrans1.Text = "Trans Fat";
            // 
            // textContSaturated1
            // 
            this.textContSaturated1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContSaturated1.Location = new System.Drawing.Point(158, 99);
            this.textContSaturated1.MaxLength = 8;
            this.textContSaturated1.Name = "textContSaturated1";
            this.textContSaturated1.Size = new System.Drawing.Size(75, 21);
            this.textContSaturated1.TabIndex = 4;
            // 
            // labelSaturated1
            // 
            this.labelSaturated1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelSaturated1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSaturated1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSaturated1.Location = new System.Drawing.Point(18, 101);
            this.labelSaturated1.Name = "labelSaturated1";
            this.labelSaturated1.Size = new System.Drawing.Size(104, 18);
            this.labelSaturated1.TabIndex = 53;
            this.labelSaturated1.Text = "Saturated Fat";
            // 
            // textContTotalFat1
            // 
            this.textContTotalFat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textContTotalFat1.Location = new System.Drawing.Point(158, 75);
            this.textContTotalFat1.MaxLength = 8;
            this.textContTotalFat1.Name = "textContTotalFat1";
            this.textContTotalFat1.Size = new System.Drawing.Size(75, 21);
        }
    }
}
