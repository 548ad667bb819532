namespace Teltavik.Slp.SlpClientTools
{
    partial class EditNet4PresetLayoutKey
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditNet4PresetLayoutKey));
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxKeyShape = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxKeyType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label13 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label14 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label15 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxKeyPositionX = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextBoxKeyPositionY = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label16 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxKeyWidth = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label17 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxKeyHeight = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label18 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label19 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label20 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxTitleHeight = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label21 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label22 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label23 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxSubKeyFont = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelColor1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonColor1 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelColor2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonColor2 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelColor3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonColor3 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelColor4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonColor4 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextBoxFont = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxMaxLines = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextBoxLayoutKeyId = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label24 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.checkBoxAvailAutoKey = new System.Windows.Forms.CheckBox();
            this.numTextBoxSubData = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextKeyData = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.labelKeyText = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonCopyText = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textKeyText = new System.Windows.Forms.TextBox();
            this.comboBoxImageId = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonSearch = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.buttonEditImage = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button7 | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button5)));
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(321, 588);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 52;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button1 | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button5) 
                        | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button6)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(389, 588);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 53;
            this.buttonCancel.Text = "&Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label7.Location = new System.Drawing.Point(29, 498);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(102, 36);
            this.label7.TabIndex = 40;
            this.label7.Text = "Upper Text Color";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(29, 456);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(117, 28);
            this.label5.TabIndex = 37;
            this.label5.Text = "Upper Background Color";
            // 
            // comboBoxKeyShape
            // 
            this.comboBoxKeyShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyShape.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxKeyShape.ItemHeight = 15;
            this.comboBoxKeyShape.Location = new System.Drawing.Point(158, 378);
            this.comboBoxKeyShape.Name = "comboBoxKeyShape";
            this.comboBoxKeyShape.Size = new System.Drawing.Size(150, 23);
            this.comboBoxKeyShape.TabIndex = 32;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(29, 378);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 21);
            this.label3.TabIndex = 31;
            this.label3.Text = "Key Shape";
            // 
            // comboBoxKeyType
            // 
            this.comboBoxKeyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxKeyType.ItemHeight = 15;
            this.comboBoxKeyType.Location = new System.Drawing.Point(158, 10);
            this.comboBoxKeyType.MaxDropDownItems = 30;
            this.comboBoxKeyType.Name = "comboBoxKeyType";
            this.comboBoxKeyType.Size = new System.Drawing.Size(140, 23);
            this.comboBoxKeyType.TabIndex = 1;
            this.comboBoxKeyType.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyType_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(29, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 21);
            this.label6.TabIndex = 0;
            this.label6.Text = "Key Type";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(29, 275);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(108, 21);
            this.label13.TabIndex = 17;
            this.label13.Text = "Key Position";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label14.Location = new System.Drawing.Point(146, 278);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 14);
            this.label14.TabIndex = 18;
            this.label14.Text = "X";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label15.Location = new System.Drawing.Point(257, 278);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(14, 14);
            this.label15.TabIndex = 20;
            this.label15.Text = "Y";
            // 
            // numTextBoxKeyPositionX
            // 
            this.numTextBoxKeyPositionX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxKeyPositionX.Location = new System.Drawing.Point(174, 274);
            this.numTextBoxKeyPositionX.MaximumValue = 794;
            this.numTextBoxKeyPositionX.MinimumValue = 1;
            this.numTextBoxKeyPositionX.Name = "numTextBoxKeyPositionX";
            this.numTextBoxKeyPositionX.NumValue = 1;
            this.numTextBoxKeyPositionX.Size = new System.Drawing.Size(77, 22);
            this.numTextBoxKeyPositionX.TabIndex = 19;
            this.numTextBoxKeyPositionX.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextBoxKeyPositionX_ValueChanged);
            // 
            // numTextBoxKeyPositionY
            // 
            this.numTextBoxKeyPositionY.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.numTextBoxKeyPositionY.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxKeyPositionY.Location = new System.Drawing.Point(283, 274);
            this.numTextBoxKeyPositionY.MaximumValue = 462;
            this.numTextBoxKeyPositionY.MinimumValue = 1;
            this.numTextBoxKeyPositionY.Name = "numTextBoxKeyPositionY";
            this.numTextBoxKeyPositionY.NumValue = 1;
            this.numTextBoxKeyPositionY.Size = new System.Drawing.Size(76, 22);
            this.numTextBoxKeyPositionY.TabIndex = 21;
            this.numTextBoxKeyPositionY.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextBoxKeyPositionY_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label16.Location = new System.Drawing.Point(29, 310);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(70, 14);
            this.label16.TabIndex = 22;
            this.label16.Text = "Key Width";
            // 
            // numTextBoxKeyWidth
            // 
            this.numTextBoxKeyWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxKeyWidth.Location = new System.Drawing.Point(158, 306);
            this.numTextBoxKeyWidth.MaximumValue = 794;
            this.numTextBoxKeyWidth.MinimumValue = 1;
            this.numTextBoxKeyWidth.Name = "numTextBoxKeyWidth";
            this.numTextBoxKeyWidth.NumValue = 1;
            this.numTextBoxKeyWidth.Size = new System.Drawing.Size(63, 22);
            this.numTextBoxKeyWidth.TabIndex = 23;
            this.numTextBoxKeyWidth.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextBoxKeyWidth_ValueChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label17.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.Location = new System.Drawing.Point(228, 310);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(31, 14);
            this.label17.TabIndex = 24;
            this.label17.Text = "grid";
            // 
            // numTextBoxKeyHeight
            // 
            this.numTextBoxKeyHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxKeyHeight.Location = new System.Drawing.Point(343, 306);
            this.numTextBoxKeyHeight.MaximumValue = 462;
            this.numTextBoxKeyHeight.MinimumValue = 1;
            this.numTextBoxKeyHeight.Name = "numTextBoxKeyHeight";
            this.numTextBoxKeyHeight.NumValue = 1;
            this.numTextBoxKeyHeight.Size = new System.Drawing.Size(63, 22);
            this.numTextBoxKeyHeight.TabIndex = 26;
            this.numTextBoxKeyHeight.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextBoxKeyHeight_ValueChanged);
            this.numTextBoxKeyHeight.Leave += new System.EventHandler(this.numTextBoxKeyHeight_Leave);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(412, 311);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(31, 14);
            this.label18.TabIndex = 27;
            this.label18.Text = "grid";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(265, 310);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(74, 14);
            this.label19.TabIndex = 25;
            this.label19.Text = "Key Height";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label20.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(29, 345);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(78, 14);
            this.label20.TabIndex = 28;
            this.label20.Text = "Title Height";
            // 
            // numTextBoxTitleHeight
            // 
            this.numTextBoxTitleHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxTitleHeight.Location = new System.Drawing.Point(158, 342);
            this.numTextBoxTitleHeight.MaximumValue = 462;
            this.numTextBoxTitleHeight.MinimumValue = 1;
            this.numTextBoxTitleHeight.Name = "numTextBoxTitleHeight";
            this.numTextBoxTitleHeight.NumValue = 1;
            this.numTextBoxTitleHeight.Size = new System.Drawing.Size(63, 22);
            this.numTextBoxTitleHeight.TabIndex = 29;
            this.numTextBoxTitleHeight.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextBoxTitleHeight_ValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label21.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label21.Location = new System.Drawing.Point(230, 346);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(31, 14);
            this.label21.TabIndex = 30;
            this.label21.Text = "grid";
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label22.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(374, 498);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(119, 33);
            this.label22.TabIndex = 46;
            this.label22.Text = "Lower Text Color";
            // 
            // label23
            // 
            this.label23.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label23.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label23.Location = new System.Drawing.Point(374, 456);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(128, 28);
            this.label23.TabIndex = 43;
            this.label23.Text = "Lower Background Color";
            // 
            // numTextBoxSubKeyFont
            // 
            this.numTextBoxSubKeyFont.AutoScroll = true;
            this.numTextBoxSubKeyFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxSubKeyFont.Location = new System.Drawing.Point(508, 101);
            this.numTextBoxSubKeyFont.MaximumValue = 99;
            this.numTextBoxSubKeyFont.Name = "numTextBoxSubKeyFont";
            this.numTextBoxSubKeyFont.NumValue = 1;
            this.numTextBoxSubKeyFont.Size = new System.Drawing.Size(131, 22);
            this.numTextBoxSubKeyFont.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(365, 106);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(138, 17);
            this.label8.TabIndex = 11;
            this.label8.Text = "Sub Key Font Szie";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(29, 240);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 13);
            this.label9.TabIndex = 15;
            this.label9.Text = "Max. Lines";
            // 
            // labelColor1
            // 
            this.labelColor1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelColor1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelColor1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelColor1.Location = new System.Drawing.Point(158, 453);
            this.labelColor1.Name = "labelColor1";
            this.labelColor1.Size = new System.Drawing.Size(83, 26);
            this.labelColor1.TabIndex = 38;
            this.labelColor1.Tag = "color";
            // 
            // buttonColor1
            // 
            this.buttonColor1.BackImage = null;
            this.buttonColor1.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button3;
            this.buttonColor1.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor1.Image")));
            this.buttonColor1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor1.Location = new System.Drawing.Point(247, 456);
            this.buttonColor1.Name = "buttonColor1";
            this.buttonColor1.Size = new System.Drawing.Size(61, 28);
            this.buttonColor1.TabIndex = 39;
            this.buttonColor1.Tag = "0";
            this.buttonColor1.Text = "Color...";
            this.buttonColor1.UseVisualStyleBackColor = false;
            this.buttonColor1.Click += new System.EventHandler(this.buttonColor1_Click);
            // 
            // labelColor2
            // 
            this.labelColor2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelColor2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelColor2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelColor2.Location = new System.Drawing.Point(158, 495);
            this.labelColor2.Name = "labelColor2";
            this.labelColor2.Size = new System.Drawing.Size(83, 26);
            this.labelColor2.TabIndex = 41;
            this.labelColor2.Tag = "color";
            // 
            // buttonColor2
            // 
            this.buttonColor2.BackImage = null;
            this.buttonColor2.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button3;
            this.buttonColor2.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor2.Image")));
            this.buttonColor2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor2.Location = new System.Drawing.Point(247, 498);
            this.buttonColor2.Name = "buttonColor2";
            this.buttonColor2.Size = new System.Drawing.Size(61, 28);
            this.buttonColor2.TabIndex = 42;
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
            this.labelColor3.Location = new System.Drawing.Point(508, 457);
            this.labelColor3.Name = "labelColor3";
            this.labelColor3.Size = new System.Drawing.Size(83, 26);
            this.labelColor3.TabIndex = 44;
            this.labelColor3.Tag = "color";
            // 
            // buttonColor3
            // 
            this.buttonColor3.BackImage = null;
            this.buttonColor3.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button3;
            this.buttonColor3.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor3.Image")));
            this.buttonColor3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor3.Location = new System.Drawing.Point(597, 456);
            this.buttonColor3.Name = "buttonColor3";
            this.buttonColor3.Size = new System.Drawing.Size(61, 28);
            this.buttonColor3.TabIndex = 45;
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
            this.labelColor4.Location = new System.Drawing.Point(508, 499);
            this.labelColor4.Name = "labelColor4";
            this.labelColor4.Size = new System.Drawing.Size(83, 26);
            this.labelColor4.TabIndex = 47;
            this.labelColor4.Tag = "color";
            // 
            // buttonColor4
            // 
            this.buttonColor4.BackImage = null;
            this.buttonColor4.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button3;
            this.buttonColor4.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor4.Image")));
            this.buttonColor4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor4.Location = new System.Drawing.Point(597, 498);
            this.buttonColor4.Name = "buttonColor4";
            this.buttonColor4.Size = new System.Drawing.Size(61, 28);
            this.buttonColor4.TabIndex = 48;
            this.buttonColor4.Tag = "0";
            this.buttonColor4.Text = "Color...";
            this.buttonColor4.UseVisualStyleBackColor = false;
            this.buttonColor4.Click += new System.EventHandler(this.buttonColor4_Click);
            // 
            // numTextBoxFont
            // 
            this.numTextBoxFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxFont.Location = new System.Drawing.Point(158, 101);
            this.numTextBoxFont.MaximumValue = 99;
            this.numTextBoxFont.MinimumValue = 1;
            this.numTextBoxFont.Name = "numTextBoxFont";
            this.numTextBoxFont.NumValue = 1;
            this.numTextBoxFont.Size = new System.Drawing.Size(141, 22);
            this.numTextBoxFont.TabIndex = 10;
            this.numTextBoxFont.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextBoxFont_ValueChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label10.Location = new System.Drawing.Point(29, 106);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(86, 13);
            this.label10.TabIndex = 9;
            this.label10.Text = "Font Size";
            // 
            // numTextBoxMaxLines
            // 
            this.numTextBoxMaxLines.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMaxLines.Location = new System.Drawing.Point(154, 237);
            this.numTextBoxMaxLines.MaximumValue = 99;
            this.numTextBoxMaxLines.MinimumValue = 1;
            this.numTextBoxMaxLines.Name = "numTextBoxMaxLines";
            this.numTextBoxMaxLines.NumValue = 1;
            this.numTextBoxMaxLines.Size = new System.Drawing.Size(30, 22);
            this.numTextBoxMaxLines.TabIndex = 16;
            // 
            // numTextBoxLayoutKeyId
            // 
            this.numTextBoxLayoutKeyId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxLayoutKeyId.Location = new System.Drawing.Point(597, 546);
            this.numTextBoxLayoutKeyId.MaximumValue = 9999;
            this.numTextBoxLayoutKeyId.Name = "numTextBoxLayoutKeyId";
            this.numTextBoxLayoutKeyId.NumValue = 1;
            this.numTextBoxLayoutKeyId.Size = new System.Drawing.Size(61, 22);
            this.numTextBoxLayoutKeyId.TabIndex = 51;
            // 
            // label24
            // 
            this.label24.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label24.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label24.Location = new System.Drawing.Point(511, 549);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(80, 19);
            this.label24.TabIndex = 50;
            this.label24.Text = "Key ID";
            // 
            // checkBoxAvailAutoKey
            // 
            this.checkBoxAvailAutoKey.AutoSize = true;
            this.checkBoxAvailAutoKey.Checked = true;
            this.checkBoxAvailAutoKey.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAvailAutoKey.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxAvailAutoKey.Location = new System.Drawing.Point(32, 549);
            this.checkBoxAvailAutoKey.Name = "checkBoxAvailAutoKey";
            this.checkBoxAvailAutoKey.Size = new System.Drawing.Size(340, 18);
            this.checkBoxAvailAutoKey.TabIndex = 49;
            this.checkBoxAvailAutoKey.Text = "Available for automated key layout configuration ?";
            this.checkBoxAvailAutoKey.UseVisualStyleBackColor = true;
            this.checkBoxAvailAutoKey.CheckedChanged += new System.EventHandler(this.checkBoxAvailAutoKey_CheckedChanged);
            // 
            // numTextBoxSubData
            // 
            this.numTextBoxSubData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxSubData.Location = new System.Drawing.Point(158, 71);
            this.numTextBoxSubData.Name = "numTextBoxSubData";
            this.numTextBoxSubData.Size = new System.Drawing.Size(141, 22);
            this.numTextBoxSubData.TabIndex = 8;
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label11.Location = new System.Drawing.Point(29, 71);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(110, 20);
            this.label11.TabIndex = 7;
            this.label11.Text = "Sub Key Data";
            // 
            // numTextKeyData
            // 
            this.numTextKeyData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextKeyData.Location = new System.Drawing.Point(158, 41);
            this.numTextKeyData.Name = "numTextKeyData";
            this.numTextKeyData.Size = new System.Drawing.Size(141, 22);
            this.numTextKeyData.TabIndex = 3;
            this.numTextKeyData.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextKeyData_ValueChanged);
            // 
            // labelKeyText
            // 
            this.labelKeyText.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelKeyText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelKeyText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelKeyText.Location = new System.Drawing.Point(511, 38);
            this.labelKeyText.Name = "labelKeyText";
            this.labelKeyText.Size = new System.Drawing.Size(159, 53);
            this.labelKeyText.TabIndex = 6;
            this.labelKeyText.Text = "1\r\n";
            // 
            // buttonCopyText
            // 
            this.buttonCopyText.BackImage = null;
            this.buttonCopyText.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button4;
            this.buttonCopyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCopyText.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyText.Image")));
            this.buttonCopyText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopyText.Location = new System.Drawing.Point(379, 38);
            this.buttonCopyText.Name = "buttonCopyText";
            this.buttonCopyText.Size = new System.Drawing.Size(62, 30);
            this.buttonCopyText.TabIndex = 5;
            this.buttonCopyText.Tag = "0";
            this.buttonCopyText.Text = "Copy &Text";
            this.buttonCopyText.UseVisualStyleBackColor = false;
            this.buttonCopyText.Click += new System.EventHandler(this.buttonCopyText_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button9F;
            this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelect.Location = new System.Drawing.Point(310, 38);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 4;
            this.buttonSelect.Tag = "0";
            this.buttonSelect.Text = "Select...";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(29, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Key Data";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(29, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 31);
            this.label2.TabIndex = 13;
            this.label2.Text = "Key Text";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.textKeyText);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(153, 139);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(598, 92);
            this.panel1.TabIndex = 14;
            // 
            // textKeyText
            // 
            this.textKeyText.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textKeyText.Location = new System.Drawing.Point(1, 3);
            this.textKeyText.Multiline = true;
            this.textKeyText.Name = "textKeyText";
            this.textKeyText.Size = new System.Drawing.Size(190, 86);
            this.textKeyText.TabIndex = 0;
            // 
            // comboBoxImageId
            // 
            this.comboBoxImageId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageId.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxImageId.ItemHeight = 15;
            this.comboBoxImageId.Location = new System.Drawing.Point(158, 415);
            this.comboBoxImageId.Name = "comboBoxImageId";
            this.comboBoxImageId.Size = new System.Drawing.Size(149, 23);
            this.comboBoxImageId.TabIndex = 34;
            this.comboBoxImageId.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageId_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(29, 417);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(86, 21);
            this.label4.TabIndex = 33;
            this.label4.Text = "Image No.";
            // 
            // buttonSearch
            // 
            this.buttonSearch.BackImage = null;
            this.buttonSearch.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ButtonA5;
            this.buttonSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
            this.buttonSearch.Location = new System.Drawing.Point(508, 274);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(62, 30);
            this.buttonSearch.TabIndex = 35;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pictureBoxImage.Location = new System.Drawing.Point(508, 309);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(162, 144);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImage.TabIndex = 122;
            this.pictureBoxImage.TabStop = false;
            // 
            // buttonEditImage
            // 
            this.buttonEditImage.BackImage = null;
            this.buttonEditImage.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ButtonA;
            this.buttonEditImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonEditImage.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditImage.Image")));
            this.buttonEditImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEditImage.Location = new System.Drawing.Point(575, 274);
            this.buttonEditImage.Name = "buttonEditImage";
            this.buttonEditImage.Size = new System.Drawing.Size(62, 30);
            this.buttonEditImage.TabIndex = 36;
            this.buttonEditImage.Tag = "0";
            this.buttonEditImage.Text = "&Edit Image...";
            this.buttonEditImage.UseVisualStyleBackColor = false;
            this.buttonEditImage.Click += new System.EventHandler(this.buttonEditImage_Click);
            // 
            // EditNet4PresetLayoutKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 637);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.pictureBoxImage);
            this.Controls.Add(this.buttonEditImage);
            this.Controls.Add(this.comboBoxImageId);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numTextBoxSubData);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.numTextKeyData);
            this.Controls.Add(this.labelKeyText);
            this.Controls.Add(this.buttonCopyText);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxAvailAutoKey);
            this.Controls.Add(this.numTextBoxLayoutKeyId);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.numTextBoxMaxLines);
            this.Controls.Add(this.labelColor4);
            this.Controls.Add(this.buttonColor4);
            this.Controls.Add(this.labelColor3);
            this.Controls.Add(this.buttonColor3);
            this.Controls.Add(this.labelColor2);
            this.Controls.Add(this.buttonColor2);
            this.Controls.Add(this.labelColor1);
            this.Controls.Add(this.buttonColor1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.numTextBoxSubKeyFont);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.numTextBoxFont);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.numTextBoxTitleHeight);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.numTextBoxKeyHeight);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.numTextBoxKeyWidth);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.numTextBoxKeyPositionY);
            this.Controls.Add(this.numTextBoxKeyPositionX);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxKeyShape);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxKeyType);
            this.Controls.Add(this.label6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditNet4PresetLayoutKey";
            this.ShowInTaskbar = false;
            this.Text = "Edit Preset Layout Key";
            this.Load += new System.EventHandler(this.EditNet4PresetLayoutKey_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditNet4PresetLayoutKey_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
