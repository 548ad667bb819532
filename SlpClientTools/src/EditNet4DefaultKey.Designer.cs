namespace Teltavik.Slp.SlpClientTools
{
    partial class EditNet4DefaultKey
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNet4DefaultKey));
            this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxFont = new NumTextBoxCtrl();
            this.numTextBoxKeyWidth = new NumTextBoxCtrl();
            this.numTextBoxKeyHeight = new NumTextBoxCtrl();
            this.buttonColor1 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelColor1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelColor2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonColor2 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelColor3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonColor3 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelColor4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonColor4 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxTitleHeight = new NumTextBoxCtrl();
            this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.SuspendLayout();
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(24, 24);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 25);
            this.label10.TabIndex = 49;
            this.label10.Text = "Font";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.DrawImage | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.RightImage)
                        | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BlueTheme)
                        | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.GrayBorder)));
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(247, 189);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.DrawImage | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.LeftImage)
                        | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BlueTheme)
                        | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.GrayBorder)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(315, 189);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "&Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(284, 66);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(127, 28);
            this.label7.TabIndex = 45;
            this.label7.Text = "Upper Text Color";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(284, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(135, 39);
            this.label5.TabIndex = 43;
            this.label5.Text = "Upper Background Color";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(284, 144);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 28);
            this.label1.TabIndex = 53;
            this.label1.Text = "Lower Text Color";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(284, 107);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 41);
            this.label2.TabIndex = 51;
            this.label2.Text = "Lower Background Color";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(24, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(86, 28);
            this.label3.TabIndex = 55;
            this.label3.Text = "Key Height";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(24, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 28);
            this.label4.TabIndex = 54;
            this.label4.Text = "Key Width";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(217, 66);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 14);
            this.label6.TabIndex = 58;
            this.label6.Text = "grid";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(217, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 14);
            this.label8.TabIndex = 59;
            this.label8.Text = "grid";
            // 
            // numTextBoxFont
            // 
            this.numTextBoxFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxFont.Location = new System.Drawing.Point(116, 24);
            this.numTextBoxFont.Name = "numTextBoxFont";
            this.numTextBoxFont.Size = new System.Drawing.Size(93, 24);
            this.numTextBoxFont.TabIndex = 61;
            // 
            // numTextBoxKeyWidth
            // 
            this.numTextBoxKeyWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxKeyWidth.Location = new System.Drawing.Point(116, 66);
            this.numTextBoxKeyWidth.MaximumValue = 999;
            this.numTextBoxKeyWidth.MinimumValue = 1;
            this.numTextBoxKeyWidth.Name = "numTextBoxKeyWidth";
            this.numTextBoxKeyWidth.NumValue = 1;
            this.numTextBoxKeyWidth.Size = new System.Drawing.Size(93, 24);
            this.numTextBoxKeyWidth.TabIndex = 62;
            // 
            // numTextBoxKeyHeight
            // 
            this.numTextBoxKeyHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxKeyHeight.Location = new System.Drawing.Point(116, 107);
            this.numTextBoxKeyHeight.MaximumValue = 999;
            this.numTextBoxKeyHeight.MinimumValue = 1;
            this.numTextBoxKeyHeight.Name = "numTextBoxKeyHeight";
            this.numTextBoxKeyHeight.NumValue = 1;
            this.numTextBoxKeyHeight.Size = new System.Drawing.Size(93, 24);
            this.numTextBoxKeyHeight.TabIndex = 63;
            // 
            // buttonColor1
            // 
            this.buttonColor1.BackImage = null;
            this.buttonColor1.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.RightImage | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BlueTheme)));
            this.buttonColor1.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor1.Image")));
            this.buttonColor1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor1.Location = new System.Drawing.Point(529, 24);
            this.buttonColor1.Name = "buttonColor1";
            this.buttonColor1.Size = new System.Drawing.Size(61, 30);
            this.buttonColor1.TabIndex = 64;
            this.buttonColor1.Tag = "0";
            this.buttonColor1.Text = "Color...";
            this.buttonColor1.UseVisualStyleBackColor = false;
            this.buttonColor1.Click += new System.EventHandler(this.buttonColor1_Click);
            // 
            // labelColor1
            // 
            this.labelColor1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelColor1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelColor1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelColor1.Location = new System.Drawing.Point(440, 24);
            this.labelColor1.Name = "labelColor1";
            this.labelColor1.Size = new System.Drawing.Size(83, 30);
            this.labelColor1.TabIndex = 65;
            this.labelColor1.Tag = "color";
            // 
            // labelColor2
            // 
            this.labelColor2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelColor2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelColor2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelColor2.Location = new System.Drawing.Point(440, 66);
            this.labelColor2.Name = "labelColor2";
            this.labelColor2.Size = new System.Drawing.Size(83, 30);
            this.labelColor2.TabIndex = 67;
            this.labelColor2.Tag = "color";
            // 
            // buttonColor2
            // 
            this.buttonColor2.BackImage = null;
            this.buttonColor2.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.RightImage | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BlueTheme)));
            this.buttonColor2.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor2.Image")));
            this.buttonColor2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor2.Location = new System.Drawing.Point(529, 66);
            this.buttonColor2.Name = "buttonColor2";
            this.buttonColor2.Size = new System.Drawing.Size(61, 30);
            this.buttonColor2.TabIndex = 66;
            this.buttonColor2.Tag = "0";
            this.buttonColor2.Text = "Color...";
            this.buttonColor2.UseVisualStyleBackColor = false;
            this.buttonColor2.Click += new System.EventHandler(this.buttonColor2_Click);
            // 
            // labelColor3
            // 
            this.labelColor3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelColor3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelColor3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelColor3.Location = new System.Drawing.Point(440, 107);
            this.labelColor3.Name = "labelColor3";
            this.labelColor3.Size = new System.Drawing.Size(83, 28);
            this.labelColor3.TabIndex = 69;
            this.labelColor3.Tag = "color";
            // 
            // buttonColor3
            // 
            this.buttonColor3.BackImage = null;
            this.buttonColor3.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.RightImage | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BlueTheme)));
            this.buttonColor3.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor3.Image")));
            this.buttonColor3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor3.Location = new System.Drawing.Point(529, 107);
            this.buttonColor3.Name = "buttonColor3";
            this.buttonColor3.Size = new System.Drawing.Size(61, 30);
            this.buttonColor3.TabIndex = 68;
            this.buttonColor3.Tag = "0";
            this.buttonColor3.Text = "Color...";
            this.buttonColor3.UseVisualStyleBackColor = false;
            this.buttonColor3.Click += new System.EventHandler(this.buttonColor3_Click);
            // 
            // labelColor4
            // 
            this.labelColor4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelColor4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelColor4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelColor4.Location = new System.Drawing.Point(440, 144);
            this.labelColor4.Name = "labelColor4";
            this.labelColor4.Size = new System.Drawing.Size(83, 28);
            this.labelColor4.TabIndex = 71;
            this.labelColor4.Tag = "color";
            // 
            // buttonColor4
            // 
            this.buttonColor4.BackImage = null;
            this.buttonColor4.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.RightImage | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BlueTheme)));
            this.buttonColor4.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor4.Image")));
            this.buttonColor4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor4.Location = new System.Drawing.Point(529, 144);
            this.buttonColor4.Name = "buttonColor4";
            this.buttonColor4.Size = new System.Drawing.Size(61, 30);
            this.buttonColor4.TabIndex = 70;
            this.buttonColor4.Tag = "0";
            this.buttonColor4.Text = "Color...";
            this.buttonColor4.UseVisualStyleBackColor = false;
            this.buttonColor4.Click += new System.EventHandler(this.buttonColor4_Click);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(24, 144);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 28);
            this.label9.TabIndex = 72;
            this.label9.Text = "Title Height";
            // 
            // numTextBoxTitleHeight
            // 
            this.numTextBoxTitleHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxTitleHeight.Location = new System.Drawing.Point(116, 144);
            this.numTextBoxTitleHeight.MaximumValue = 999;
            this.numTextBoxTitleHeight.MinimumValue = 1;
            this.numTextBoxTitleHeight.Name = "numTextBoxTitleHeight";
            this.numTextBoxTitleHeight.NumValue = 8;
            this.numTextBoxTitleHeight.Size = new System.Drawing.Size(93, 24);
            this.numTextBoxTitleHeight.TabIndex = 74;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(217, 144);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(51, 14);
            this.label11.TabIndex = 73;
            this.label11.Text = "grid";
            // 
            // EditNet4DefaultKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(619, 242);
            this.Controls.Add(this.numTextBoxTitleHeight);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.labelColor4);
            this.Controls.Add(this.buttonColor4);
            this.Controls.Add(this.labelColor3);
            this.Controls.Add(this.buttonColor3);
            this.Controls.Add(this.labelColor2);
            this.Controls.Add(this.buttonColor2);
            this.Controls.Add(this.labelColor1);
            this.Controls.Add(this.buttonColor1);
            this.Controls.Add(this.numTextBoxKeyHeight);
            this.Controls.Add(this.numTextBoxKeyWidth);
            this.Controls.Add(this.numTextBoxFont);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditNet4DefaultKey";
            this.ShowInTaskbar = false;
            this.Text = "Edit Default Key";
            this.Load += new System.EventHandler(this.EditNet4DefaultKey_Load);
            this.ResumeLayout(false);

        }

        #endregion
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label10;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label7;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label8;
        private NumTextBoxCtrl numTextBoxFont;
        private NumTextBoxCtrl numTextBoxKeyWidth;
        private NumTextBoxCtrl numTextBoxKeyHeight;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonColor1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelColor1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelColor2;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonColor2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelColor3;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonColor3;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelColor4;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonColor4;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label9;
        private NumTextBoxCtrl numTextBoxTitleHeight;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label11;
    }
}
