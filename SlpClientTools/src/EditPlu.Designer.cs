namespace Teltavik.Slp.SlpClientTools {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Teltavik.Slp.UI.WinControls;
    using Teltavik.Slp.UI.Menus;
    
    public partial class EditPlu : Form {
        private void InitializeComponent() 
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditPlu));
            this.mainMenu1 = new MainMenu(this.components);
            this.picImage = new PictureBox();
            this.toolTip = new ToolTip(this.components);
            this.panelCharRemaining = new Panel();
            this.labelCharRemaining = new Label();
            this.panelStatus = new Panel();
            this.panelLock = new Panel();
            this.panelImage = new Panel();
            this.panelHost = new Panel();
            this.button1 = new Button();
            this.descBitmap = new DescBitmapCtrl();
            this.numTextImageNo = new NumTextBoxCtrl();
            this.checkHostSupported = new CheckBoxEx();
            this.checkHostControlled = new CheckBoxEx();
            this.labelImage = new LabelEx();
            this.buttonImage = new ButtonEx();
            this.buttonDeleteImage = new ButtonEx();
            this.radioLock = new RadioButtonEx();
            this.radioUnLock = new RadioButtonEx();
            this.radioInActive = new RadioButtonEx();
            this.labelStatus = new LabelEx();
            this.radioActive = new RadioButtonEx();
            this.buttonAllergen = new ButtonEx();
            this.buttonPreparation = new ButtonEx();
            this.label2 = new LabelTitleEx();
            this.tabControlDesc = new TabEx();
            this.tabPageDesc1 = new TabPage();
            this.panelDesc1 = new Panel();
            this.label3 = new LabelTitleEx();
            this.comboLanguage = new ComboBoxEx();
            this.descTextCtrlBar1 = new DescTextCtrlBar();
            this.descTextBox1 = new DescTextBox();
            this.tabPageDesc2 = new TabPage();
            this.panelDesc2 = new Panel();
            this.label4 = new LabelTitleEx();
            this.comboLanguage2 = new ComboBoxEx();
            this.descTextCtrlBar2 = new DescTextCtrlBar();
            this.descTextBox2 = new DescTextBox();
            this.tabPageDesc3 = new TabPage();
            this.panelDesc3 = new Panel();
            this.label5 = new LabelTitleEx();
            this.comboLanguage3 = new ComboBoxEx();
            this.descTextCtrlBar3 = new DescTextCtrlBar();
            this.descTextBox3 = new DescTextBox();
            this.tabPageDesc4 = new TabPage();
            this.panelDesc4 = new Panel();
            this.label6 = new LabelTitleEx();
            this.comboLanguage4 = new ComboBoxEx();
            this.descTextCtrlBar4 = new DescTextCtrlBar();
            this.descTextBox4 = new DescTextBox();
            this.tabPageDesc5 = new TabPage();
            this.panelDesc5 = new Panel();
            this.label7 = new LabelTitleEx();
            this.comboLanguage5 = new ComboBoxEx();
            this.descTextCtrlBar5 = new DescTextCtrlBar();
            this.descTextBox5 = new DescTextBox();
            this.groupUseDesc = new GroupBoxEx();
            this.checkBoxDesc5 = new CheckBoxEx();
            this.checkBoxDesc4 = new CheckBoxEx();
            this.checkBoxDesc3 = new CheckBoxEx();
            this.checkBoxDesc2 = new CheckBoxEx();
            this.buttonCharacterMap = new ButtonEx();
            this.labelPromotionStatus = new LabelTitleEx();
            this.groupUsePrice = new GroupBoxEx();
            this.checkBoxMaster5 = new CheckBoxEx();
            this.checkBoxMaster4 = new CheckBoxEx();
            this.checkBoxMaster3 = new CheckBoxEx();
            this.checkBoxMaster2 = new CheckBoxEx();
            this.labelZoneHelp = new LabelTitleEx();
            this.buttonGoPriceChange = new ButtonEx();
            this.tabControl = new TabEx();
            this.tabGeneral = new TabPage();
            this.panelPlu = new FieldEditPanel();
            this.tabDelivery1 = new TabPage();
            this.tabDelivery2 = new TabPage();
            this.tabDelivery3 = new TabPage();
            this.tabDelivery4 = new TabPage();
            this.tabMaster1 = new TabPage();
            this.tabMaster2 = new TabPage();
            this.tabMaster3 = new TabPage();
            this.tabMaster4 = new TabPage();
            this.tabMaster5 = new TabPage();
            this.WPLPrice2 = new TabPage();
            this.WPLPrice3 = new TabPage();
            this.WPLPrice4 = new TabPage();
            this.WPLPrice5 = new TabPage();
            this.WPLPrice6 = new TabPage();
            this.WPLPrice7 = new TabPage();
            this.WPLPrice8 = new TabPage();
            this.WPLPrice9 = new TabPage();
            this.WPLPrice10 = new TabPage();
            this.WPLPrice11 = new TabPage();
            this.WPLPrice12 = new TabPage();
            this.WPLPrice13 = new TabPage();
            this.WPLPrice14 = new TabPage();
            this.WPLPrice15 = new TabPage();
            this.buttonSave = new ButtonEx();
            this.label1 = new LabelEx();
            this.labelPluSettings = new LabelEx();
            this.buttonNew = new ButtonEx();
            this.buttonPrev = new ButtonEx();
            this.buttonNext = new ButtonEx();
            this.buttonNutrition = new ButtonEx();
            this.buttonIngred = new ButtonEx();
            this.buttonClose = new ButtonEx();
            this.menuPlu = new MenuItemEx();
            this.menuNew = new MenuItemEx();
            this.menuSave = new MenuItemEx();
            this.menuItem3 = new MenuItemEx();
            this.menuNext = new MenuItemEx();
            this.menuPrev = new MenuItemEx();
            this.menuItem6 = new MenuItemEx();
            this.menuClose = new MenuItemEx();
            this.menuEdit = new MenuItemEx();
            this.menuUndo = new MenuItemEx();
            this.menuRedo = new MenuItemEx();
            this.menuItem4 = new MenuItemEx();
            this.menuCut = new MenuItemEx();
            this.menuCopy = new MenuItemEx();
            this.menuPaste = new MenuItemEx();
            this.menuDelete = new MenuItemEx();
            this.menuItem9 = new MenuItemEx();
            this.menuSelectAll = new MenuItemEx();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            this.panelCharRemaining.SuspendLayout();
            this.panelStatus.SuspendLayout();
            this.panelLock.SuspendLayout();
            this.panelImage.SuspendLayout();
            this.panelHost.SuspendLayout();
            this.tabControlDesc.SuspendLayout();
            this.tabPageDesc1.SuspendLayout();
            this.panelDesc1.SuspendLayout();
            this.tabPageDesc2.SuspendLayout();
            this.panelDesc2.SuspendLayout();
            this.tabPageDesc3.SuspendLayout();
            this.panelDesc3.SuspendLayout();
            this.tabPageDesc4.SuspendLayout();
            this.panelDesc4.SuspendLayout();
            this.tabPageDesc5.SuspendLayout();
            this.panelDesc5.SuspendLayout();
            this.groupUseDesc.SuspendLayout();
            this.groupUsePrice.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.menuPlu,
                        this.menuEdit});
            // 
            // picImage
            // 
            this.picImage.Location = new System.Drawing.Point(12, 58);
            this.picImage.Name = "picImage";
            this.picImage.Size = new System.Drawing.Size(116, 90);
            this.picImage.SizeMode = PictureBoxSizeMode.Zoom;
            this.picImage.TabIndex = 24;
            this.picImage.TabStop = false;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 200;
            this.toolTip.ReshowDelay = 200;
            this.toolTip.ShowAlways = true;
            // 
            // panelCharRemaining
            // 
            this.panelCharRemaining.Controls.Add(this.labelCharRemaining);
            this.panelCharRemaining.Controls.Add(this.label2);
            this.panelCharRemaining.Location = new System.Drawing.Point(613, 267);
            this.panelCharRemaining.Name = "panelCharRemaining";
            this.panelCharRemaining.Size = new System.Drawing.Size(132, 36);
            this.panelCharRemaining.TabIndex = 76;
            // 
            // labelCharRemaining
            // 
            this.labelCharRemaining.BackColor = System.Drawing.Color.White;
            this.labelCharRemaining.BorderStyle = BorderStyle.Fixed3D;
            this.labelCharRemaining.Location = new System.Drawing.Point(82, 7);
            this.labelCharRemaining.Name = "labelCharRemaining";
            this.labelCharRemaining.Size = new System.Drawing.Size(47, 21);
            this.labelCharRemaining.TabIndex = 83;
            this.labelCharRemaining.Text = "0";
            this.labelCharRemaining.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelStatus
            // 
            this.panelStatus.Controls.Add(this.panelLock);
            this.panelStatus.Controls.Add(this.radioInActive);
            this.panelStatus.Controls.Add(this.labelStatus);
            this.panelStatus.Controls.Add(this.radioActive);
            this.panelStatus.Location = new System.Drawing.Point(613, 38);
            this.panelStatus.Name = "panelStatus";
            this.panelStatus.Size = new System.Drawing.Size(142, 72);
            this.panelStatus.TabIndex = 79;
            // 
            // panelLock
            // 
            this.panelLock.Controls.Add(this.radioLock);
            this.panelLock.Controls.Add(this.radioUnLock);
            this.panelLock.Location = new System.Drawing.Point(0, 24);
            this.panelLock.Name = "panelLock";
            this.panelLock.Size = new System.Drawing.Size(142, 25);
            this.panelLock.TabIndex = 80;
            // 
            // panelImage
            // 
            this.panelImage.Controls.Add(this.labelImage);
            this.panelImage.Controls.Add(this.picImage);
            this.panelImage.Controls.Add(this.buttonImage);
            this.panelImage.Controls.Add(this.buttonDeleteImage);
            this.panelImage.Location = new System.Drawing.Point(613, 112);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(136, 150);
            this.panelImage.TabIndex = 80;
            // 
            // panelHost
            // 
            this.panelHost.Controls.Add(this.checkHostSupported);
            this.panelHost.Controls.Add(this.checkHostControlled);
            this.panelHost.Location = new System.Drawing.Point(613, 308);
            this.panelHost.Name = "panelHost";
            this.panelHost.Size = new System.Drawing.Size(133, 40);
            this.panelHost.TabIndex = 81;
            this.panelHost.Visible = false;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.button1.Location = new System.Drawing.Point(252, 292);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(244, 51);
            this.button1.TabIndex = 82;
            this.button1.Text = "WaitMessage";
            this.button1.Visible = false;
            // 
            // descBitmap
            // 
            this.descBitmap.DescText = "";
            this.descBitmap.HideLabelSelect = false;
            this.descBitmap.LabelNo = 0;
            this.descBitmap.Location = new System.Drawing.Point(2, 362);
            this.descBitmap.Name = "descBitmap";
            this.descBitmap.Size = new System.Drawing.Size(312, 94);
            this.descBitmap.TabIndex = 83;
            this.descBitmap.Visible = false;
            this.descBitmap.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescBitmapCtrl.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // numTextImageNo
            // 
            this.numTextImageNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextImageNo.Location = new System.Drawing.Point(576, 415);
            this.numTextImageNo.Name = "numTextImageNo";
            this.numTextImageNo.Size = new System.Drawing.Size(29, 18);
            this.numTextImageNo.TabIndex = 32;
            this.numTextImageNo.Visible = false;
            // 
            // checkHostSupported
            // 
            this.checkHostSupported.Enabled = false;
            this.checkHostSupported.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkHostSupported.Location = new System.Drawing.Point(1, 1);
            this.checkHostSupported.Name = "checkHostSupported";
            this.checkHostSupported.Size = new System.Drawing.Size(131, 18);
            this.checkHostSupported.TabIndex = 36;
            this.checkHostSupported.Text = "Host Supported?";
            // 
            // checkHostControlled
            // 
            this.checkHostControlled.Enabled = false;
            this.checkHostControlled.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.checkHostControlled.Location = new System.Drawing.Point(1, 18);
            this.checkHostControlled.Name = "checkHostControlled";
            this.checkHostControlled.Size = new System.Drawing.Size(131, 21);
            this.checkHostControlled.TabIndex = 36;
            this.checkHostControlled.Text = "Host Controlled?";
            // 
            // labelImage
            // 
            this.labelImage.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelImage.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelImage.DrawPattern = LabelBase.DrawPatterns.LightDown;
            this.labelImage.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelImage.ForeColor = System.Drawing.SystemColors.Window;
            this.labelImage.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelImage.ImageSize = new System.Drawing.Size(0, 0);
            this.labelImage.ImeMode = ImeMode.NoControl;
            this.labelImage.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelImage.Location = new System.Drawing.Point(1, 1);
            this.labelImage.Name = "labelImage";
            this.labelImage.NormalMessage = null;
            this.labelImage.Size = new System.Drawing.Size(134, 20);
            this.labelImage.TabIndex = 34;
            this.labelImage.Text = "Image";
            this.labelImage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonImage
            // 
            this.buttonImage.BackImage = null;
            this.buttonImage.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.CharacterMap | ButtonEx.ButtonTypes.Allergen)
                            | ButtonEx.ButtonTypes.Edit)
                            | ButtonEx.ButtonTypes.Exit)));
            this.buttonImage.Image = ((Image)(resources.GetObject("buttonImage.Image")));
            this.buttonImage.ImeMode = ImeMode.NoControl;
            this.buttonImage.Location = new System.Drawing.Point(2, 23);
            this.buttonImage.Name = "buttonImage";
            this.buttonImage.Size = new System.Drawing.Size(62, 30);
            this.buttonImage.TabIndex = 31;
            this.buttonImage.Text = "&Select";
            this.buttonImage.UseVisualStyleBackColor = false;
            this.buttonImage.Click += new System.EventHandler(this.buttonImage_Click);
            // 
            // buttonDeleteImage
            // 
            this.buttonDeleteImage.BackImage = null;
            this.buttonDeleteImage.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.Edit | ButtonEx.ButtonTypes.Previous)
                            | ButtonEx.ButtonTypes.Exit)
                            | ButtonEx.ButtonTypes.Nutrition)));
            this.buttonDeleteImage.Image = ((Image)(resources.GetObject("buttonDeleteImage.Image")));
            this.buttonDeleteImage.ImeMode = ImeMode.NoControl;
            this.buttonDeleteImage.Location = new System.Drawing.Point(71, 23);
            this.buttonDeleteImage.Name = "buttonDeleteImage";
            this.buttonDeleteImage.Size = new System.Drawing.Size(62, 30);
            this.buttonDeleteImage.TabIndex = 33;
            this.buttonDeleteImage.Text = "&Delete";
            this.buttonDeleteImage.UseVisualStyleBackColor = false;
            this.buttonDeleteImage.Click += new System.EventHandler(this.buttonDeleteImage_Click);
            // 
            // radioLock
            // 
            this.radioLock.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioLock.ImeMode = ImeMode.NoControl;
            this.radioLock.Location = new System.Drawing.Point(75, 2);
            this.radioLock.Name = "radioLock";
            this.radioLock.Size = new System.Drawing.Size(76, 21);
            this.radioLock.TabIndex = 10;
            this.radioLock.Text = "Lock";
            // 
            // radioUnLock
            // 
            this.radioUnLock.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioUnLock.ImeMode = ImeMode.NoControl;
            this.radioUnLock.Location = new System.Drawing.Point(4, 2);
            this.radioUnLock.Name = "radioUnLock";
            this.radioUnLock.Size = new System.Drawing.Size(76, 21);
            this.radioUnLock.TabIndex = 9;
            this.radioUnLock.Text = "Unlock";
            // 
            // radioInActive
            // 
            this.radioInActive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioInActive.ImeMode = ImeMode.NoControl;
            this.radioInActive.Location = new System.Drawing.Point(66, 48);
            this.radioInActive.Name = "radioInActive";
            this.radioInActive.Size = new System.Drawing.Size(76, 21);
            this.radioInActive.TabIndex = 10;
            this.radioInActive.Text = "Inactive";
            // 
            // labelStatus
            // 
            this.labelStatus.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelStatus.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelStatus.DrawPattern = LabelBase.DrawPatterns.LightDown;
            this.labelStatus.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelStatus.ForeColor = System.Drawing.SystemColors.Window;
            this.labelStatus.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelStatus.ImageSize = new System.Drawing.Size(0, 0);
            this.labelStatus.ImeMode = ImeMode.NoControl;
            this.labelStatus.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelStatus.Location = new System.Drawing.Point(1, 1);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.NormalMessage = null;
            this.labelStatus.Size = new System.Drawing.Size(134, 20);
            this.labelStatus.TabIndex = 18;
            this.labelStatus.Text = "Status";
            this.labelStatus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // radioActive
            // 
            this.radioActive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.radioActive.ImeMode = ImeMode.NoControl;
            this.radioActive.Location = new System.Drawing.Point(4, 48);
            this.radioActive.Name = "radioActive";
            this.radioActive.Size = new System.Drawing.Size(76, 21);
            this.radioActive.TabIndex = 9;
            this.radioActive.Text = "Active";
            // 
            // buttonAllergen
            // 
            this.buttonAllergen.BackColor = System.Drawing.Color.LightGray;
            this.buttonAllergen.BackImage = null;
            this.buttonAllergen.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.SaveNew | ButtonEx.ButtonTypes.Execute)
                            | ButtonEx.ButtonTypes.Delete)
                            | ButtonEx.ButtonTypes.Back)));
            this.buttonAllergen.Image = ((Image)(resources.GetObject("buttonAllergen.Image")));
            this.buttonAllergen.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonAllergen.ImeMode = ImeMode.NoControl;
            this.buttonAllergen.Location = new System.Drawing.Point(484, 5);
            this.buttonAllergen.Name = "buttonAllergen";
            this.buttonAllergen.Size = new System.Drawing.Size(62, 30);
            this.buttonAllergen.TabIndex = 78;
            this.buttonAllergen.Text = "&Allergen.";
            this.buttonAllergen.TextAlign = ContentAlignment.MiddleRight;
            this.buttonAllergen.UseVisualStyleBackColor = false;
            this.buttonAllergen.Click += new System.EventHandler(this.buttonAllergen_Click);
            // 
            // buttonPreparation
            // 
            this.buttonPreparation.BackColor = System.Drawing.Color.LightGray;
            this.buttonPreparation.BackImage = null;
            this.buttonPreparation.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.Info | ButtonEx.ButtonTypes.Execute)
                            | ButtonEx.ButtonTypes.Delete)
                            | ButtonEx.ButtonTypes.Back)));
            this.buttonPreparation.Image = ((Image)(resources.GetObject("buttonPreparation.Image")));
            this.buttonPreparation.ImeMode = ImeMode.NoControl;
            this.buttonPreparation.Location = new System.Drawing.Point(416, 5);
            this.buttonPreparation.Name = "buttonPreparation";
            this.buttonPreparation.Size = new System.Drawing.Size(62, 30);
            this.buttonPreparation.TabIndex = 77;
            this.buttonPreparation.Text = "&Preparation.";
            this.buttonPreparation.TextAlign = ContentAlignment.MiddleRight;
            this.buttonPreparation.UseVisualStyleBackColor = false;
            this.buttonPreparation.Click += new System.EventHandler(this.buttonPreparation_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(1, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 34);
            this.label2.TabIndex = 75;
            this.label2.Text = "Characters Remaining";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tabControlDesc
            // 
            this.tabControlDesc.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControlDesc.Controls.Add(this.tabPageDesc1);
            this.tabControlDesc.Controls.Add(this.tabPageDesc2);
            this.tabControlDesc.Controls.Add(this.tabPageDesc3);
            this.tabControlDesc.Controls.Add(this.tabPageDesc4);
            this.tabControlDesc.Controls.Add(this.tabPageDesc5);
            this.tabControlDesc.Font = new System.Drawing.Font("Tahoma", 9F);
            this.tabControlDesc.ItemSize = new System.Drawing.Size(0, 17);
            this.tabControlDesc.Location = new System.Drawing.Point(2, 62);
            this.tabControlDesc.Name = "tabControlDesc";
            this.tabControlDesc.SelectedIndex = 0;
            this.tabControlDesc.Size = new System.Drawing.Size(611, 285);
            this.tabControlDesc.TabIndex = 40;
            // 
            // tabPageDesc1
            // 
            this.tabPageDesc1.Controls.Add(this.panelDesc1);
            this.tabPageDesc1.Location = new System.Drawing.Point(4, 4);
            this.tabPageDesc1.Name = "tabPageDesc1";
            this.tabPageDesc1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDesc1.Size = new System.Drawing.Size(603, 260);
            this.tabPageDesc1.TabIndex = 0;
            this.tabPageDesc1.Text = "Desc1";
            this.tabPageDesc1.UseVisualStyleBackColor = true;
            // 
            // panelDesc1
            // 
            this.panelDesc1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right)));
            this.panelDesc1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDesc1.Controls.Add(this.label3);
            this.panelDesc1.Controls.Add(this.comboLanguage);
            this.panelDesc1.Controls.Add(this.descTextCtrlBar1);
            this.panelDesc1.Controls.Add(this.descTextBox1);
            this.panelDesc1.Location = new System.Drawing.Point(0, 0);
            this.panelDesc1.Name = "panelDesc1";
            this.panelDesc1.Size = new System.Drawing.Size(603, 260);
            this.panelDesc1.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label3.Location = new System.Drawing.Point(427, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 14);
            this.label3.TabIndex = 15;
            this.label3.Text = "Language";
            // 
            // comboLanguage
            // 
            this.comboLanguage.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.Items.AddRange(new object[] {
                        "en : English",
                        "fr : French",
                        "de : German",
                        "it : Itarian",
                        "bg : Bulgarian",
                        "cn : Chinese",
                        "es : Spanish",
                        "nl : Dutch",
                        "ru : Russian"});
            this.comboLanguage.Location = new System.Drawing.Point(496, 31);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(103, 23);
            this.comboLanguage.TabIndex = 14;
            // 
            // descTextCtrlBar1
            // 
            this.descTextCtrlBar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.descTextCtrlBar1.HideLabelSelect = true;
            this.descTextCtrlBar1.Location = new System.Drawing.Point(0, 0);
            this.descTextCtrlBar1.Name = "descTextCtrlBar1";
            this.descTextCtrlBar1.Size = new System.Drawing.Size(603, 25);
            this.descTextCtrlBar1.TabIndex = 11;
            this.descTextCtrlBar1.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            this.descTextCtrlBar1.UpdateDescText += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.UpdateDescTextEventHandler(this.descTextCtrlBar1_UpdateDescText);
            // 
            // descTextBox1
            // 
            this.descTextBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Bottom));
            this.descTextBox1.DescText = "";
            this.descTextBox1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.descTextBox1.LabelNo = 0;
            this.descTextBox1.Location = new System.Drawing.Point(4, 59);
            this.descTextBox1.Name = "descTextBox1";
            this.descTextBox1.Size = new System.Drawing.Size(595, 195);
            this.descTextBox1.TabIndex = 0;
            this.descTextBox1.UpdateDescText += new Teltavik.Slp.SlpClientTools.DescTextBox.UpdateDescTextEventHandler(this.descTextBox1_UpdateDescText);
            // 
            // tabPageDesc2
            // 
            this.tabPageDesc2.Controls.Add(this.panelDesc2);
            this.tabPageDesc2.Location = new System.Drawing.Point(4, 4);
            this.tabPageDesc2.Name = "tabPageDesc2";
            this.tabPageDesc2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDesc2.Size = new System.Drawing.Size(192, 75);
            this.tabPageDesc2.TabIndex = 1;
            this.tabPageDesc2.Text = "Desc2";
            this.tabPageDesc2.UseVisualStyleBackColor = true;
            // 
            // panelDesc2
            // 
            this.panelDesc2.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right)));
            this.panelDesc2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDesc2.Controls.Add(this.label4);
            this.panelDesc2.Controls.Add(this.comboLanguage2);
            this.panelDesc2.Controls.Add(this.descTextCtrlBar2);
            this.panelDesc2.Controls.Add(this.descTextBox2);
            this.panelDesc2.Location = new System.Drawing.Point(0, 0);
            this.panelDesc2.Name = "panelDesc2";
            this.panelDesc2.Size = new System.Drawing.Size(0, 0);
            this.panelDesc2.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label4.Location = new System.Drawing.Point(427, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 14);
            this.label4.TabIndex = 15;
            this.label4.Text = "Language";
            // 
            // comboLanguage2
            // 
            this.comboLanguage2.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboLanguage2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage2.FormattingEnabled = true;
            this.comboLanguage2.Items.AddRange(new object[] {
                        "en : English",
                        "fr : French",
                        "de : German",
                        "it : Itarian",
                        "bg : Bulgarian",
                        "cn : Chinese",
                        "es : Spanish",
                        "nl : Dutch",
                        "ru : Russian"});
            this.comboLanguage2.Location = new System.Drawing.Point(496, 31);
            this.comboLanguage2.Name = "comboLanguage2";
            this.comboLanguage2.Size = new System.Drawing.Size(103, 23);
            this.comboLanguage2.TabIndex = 14;
            // 
            // descTextCtrlBar2
            // 
            this.descTextCtrlBar2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.descTextCtrlBar2.HideLabelSelect = true;
            this.descTextCtrlBar2.Location = new System.Drawing.Point(0, 0);
            this.descTextCtrlBar2.Name = "descTextCtrlBar2";
            this.descTextCtrlBar2.Size = new System.Drawing.Size(603, 25);
            this.descTextCtrlBar2.TabIndex = 11;
            this.descTextCtrlBar2.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // descTextBox2
            // 
            this.descTextBox2.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Bottom));
            this.descTextBox2.DescText = "";
            this.descTextBox2.Font = new System.Drawing.Font("Tahoma", 8F);
            this.descTextBox2.LabelNo = 0;
            this.descTextBox2.Location = new System.Drawing.Point(4, 59);
            this.descTextBox2.Name = "descTextBox2";
            this.descTextBox2.Size = new System.Drawing.Size(595, 0);
            this.descTextBox2.TabIndex = 0;
            // 
            // tabPageDesc3
            // 
            this.tabPageDesc3.Controls.Add(this.panelDesc3);
            this.tabPageDesc3.Location = new System.Drawing.Point(4, 4);
            this.tabPageDesc3.Name = "tabPageDesc3";
            this.tabPageDesc3.Size = new System.Drawing.Size(192, 75);
            this.tabPageDesc3.TabIndex = 2;
            this.tabPageDesc3.Text = "Desc3";
            this.tabPageDesc3.UseVisualStyleBackColor = true;
            // 
            // panelDesc3
            // 
            this.panelDesc3.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right)));
            this.panelDesc3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDesc3.Controls.Add(this.label5);
            this.panelDesc3.Controls.Add(this.comboLanguage3);
            this.panelDesc3.Controls.Add(this.descTextCtrlBar3);
            this.panelDesc3.Controls.Add(this.descTextBox3);
            this.panelDesc3.Location = new System.Drawing.Point(0, 0);
            this.panelDesc3.Name = "panelDesc3";
            this.panelDesc3.Size = new System.Drawing.Size(192, 75);
            this.panelDesc3.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label5.Location = new System.Drawing.Point(427, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "Language";
            // 
            // comboLanguage3
            // 
            this.comboLanguage3.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboLanguage3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage3.FormattingEnabled = true;
            this.comboLanguage3.Items.AddRange(new object[] {
                        "en : English",
                        "fr : French",
                        "de : German",
                        "it : Itarian",
                        "bg : Bulgarian",
                        "cn : Chinese",
                        "es : Spanish",
                        "nl : Dutch",
                        "ru : Russian"});
            this.comboLanguage3.Location = new System.Drawing.Point(496, 31);
            this.comboLanguage3.Name = "comboLanguage3";
            this.comboLanguage3.Size = new System.Drawing.Size(103, 23);
            this.comboLanguage3.TabIndex = 14;
            // 
            // descTextCtrlBar3
            // 
            this.descTextCtrlBar3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.descTextCtrlBar3.HideLabelSelect = true;
            this.descTextCtrlBar3.Location = new System.Drawing.Point(0, 0);
            this.descTextCtrlBar3.Name = "descTextCtrlBar3";
            this.descTextCtrlBar3.Size = new System.Drawing.Size(603, 25);
            this.descTextCtrlBar3.TabIndex = 11;
            this.descTextCtrlBar3.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // descTextBox3
            // 
            this.descTextBox3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Bottom));
            this.descTextBox3.DescText = "";
            this.descTextBox3.Font = new System.Drawing.Font("Tahoma", 8F);
            this.descTextBox3.LabelNo = 0;
            this.descTextBox3.Location = new System.Drawing.Point(4, 59);
            this.descTextBox3.Name = "descTextBox3";
            this.descTextBox3.Size = new System.Drawing.Size(595, 0);
            this.descTextBox3.TabIndex = 0;
            // 
            // tabPageDesc4
            // 
            this.tabPageDesc4.Controls.Add(this.panelDesc4);
            this.tabPageDesc4.Location = new System.Drawing.Point(4, 4);
            this.tabPageDesc4.Name = "tabPageDesc4";
            this.tabPageDesc4.Size = new System.Drawing.Size(192, 75);
            this.tabPageDesc4.TabIndex = 3;
            this.tabPageDesc4.Text = "Desc4";
            this.tabPageDesc4.UseVisualStyleBackColor = true;
            // 
            // panelDesc4
            // 
            this.panelDesc4.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right)));
            this.panelDesc4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDesc4.Controls.Add(this.label6);
            this.panelDesc4.Controls.Add(this.comboLanguage4);
            this.panelDesc4.Controls.Add(this.descTextCtrlBar4);
            this.panelDesc4.Controls.Add(this.descTextBox4);
            this.panelDesc4.Location = new System.Drawing.Point(0, 0);
            this.panelDesc4.Name = "panelDesc4";
            this.panelDesc4.Size = new System.Drawing.Size(192, 75);
            this.panelDesc4.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label6.Location = new System.Drawing.Point(427, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 14);
            this.label6.TabIndex = 15;
            this.label6.Text = "Language";
            // 
            // comboLanguage4
            // 
            this.comboLanguage4.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboLanguage4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage4.FormattingEnabled = true;
            this.comboLanguage4.Items.AddRange(new object[] {
                        "en : English",
                        "fr : French",
                        "de : German",
                        "it : Itarian",
                        "bg : Bulgarian",
                        "cn : Chinese",
                        "es : Spanish",
                        "nl : Dutch",
                        "ru : Russian"});
            this.comboLanguage4.Location = new System.Drawing.Point(496, 31);
            this.comboLanguage4.Name = "comboLanguage4";
            this.comboLanguage4.Size = new System.Drawing.Size(103, 23);
            this.comboLanguage4.TabIndex = 14;
            // 
            // descTextCtrlBar4
            // 
            this.descTextCtrlBar4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.descTextCtrlBar4.HideLabelSelect = true;
            this.descTextCtrlBar4.Location = new System.Drawing.Point(0, 0);
            this.descTextCtrlBar4.Name = "descTextCtrlBar4";
            this.descTextCtrlBar4.Size = new System.Drawing.Size(603, 25);
            this.descTextCtrlBar4.TabIndex = 11;
            this.descTextCtrlBar4.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // descTextBox4
            // 
            this.descTextBox4.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Bottom));
            this.descTextBox4.DescText = "";
            this.descTextBox4.Font = new System.Drawing.Font("Tahoma", 8F);
            this.descTextBox4.LabelNo = 0;
            this.descTextBox4.Location = new System.Drawing.Point(4, 59);
            this.descTextBox4.Name = "descTextBox4";
            this.descTextBox4.Size = new System.Drawing.Size(595, 0);
            this.descTextBox4.TabIndex = 0;
            // 
            // tabPageDesc5
            // 
            this.tabPageDesc5.Controls.Add(this.panelDesc5);
            this.tabPageDesc5.Location = new System.Drawing.Point(4, 4);
            this.tabPageDesc5.Name = "tabPageDesc5";
            this.tabPageDesc5.Size = new System.Drawing.Size(192, 75);
            this.tabPageDesc5.TabIndex = 4;
            this.tabPageDesc5.Text = "Desc5";
            this.tabPageDesc5.UseVisualStyleBackColor = true;
            // 
            // panelDesc5
            // 
            this.panelDesc5.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                            | AnchorStyles.Left)
                            | AnchorStyles.Right)));
            this.panelDesc5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDesc5.Controls.Add(this.label7);
            this.panelDesc5.Controls.Add(this.comboLanguage5);
            this.panelDesc5.Controls.Add(this.descTextCtrlBar5);
            this.panelDesc5.Controls.Add(this.descTextBox5);
            this.panelDesc5.Location = new System.Drawing.Point(0, 0);
            this.panelDesc5.Name = "panelDesc5";
            this.panelDesc5.Size = new System.Drawing.Size(192, 75);
            this.panelDesc5.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label7.Location = new System.Drawing.Point(427, 35);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(67, 14);
            this.label7.TabIndex = 15;
            this.label7.Text = "Language";
            // 
            // comboLanguage5
            // 
            this.comboLanguage5.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboLanguage5.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboLanguage5.FormattingEnabled = true;
            this.comboLanguage5.Items.AddRange(new object[] {
                        "en : English",
                        "fr : French",
                        "de : German",
                        "it : Itarian",
                        "bg : Bulgarian",
                        "cn : Chinese",
                        "es : Spanish",
                        "nl : Dutch",
                        "ru : Russian"});
            this.comboLanguage5.Location = new System.Drawing.Point(496, 31);
            this.comboLanguage5.Name = "comboLanguage5";
            this.comboLanguage5.Size = new System.Drawing.Size(103, 23);
            this.comboLanguage5.TabIndex = 14;
            // 
            // descTextCtrlBar5
            // 
            this.descTextCtrlBar5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.descTextCtrlBar5.HideLabelSelect = true;
            this.descTextCtrlBar5.Location = new System.Drawing.Point(0, 0);
            this.descTextCtrlBar5.Name = "descTextCtrlBar5";
            this.descTextCtrlBar5.Size = new System.Drawing.Size(603, 25);
            this.descTextCtrlBar5.TabIndex = 11;
            this.descTextCtrlBar5.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // descTextBox5
            // 
            this.descTextBox5.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Bottom));
            this.descTextBox5.DescText = "";
            this.descTextBox5.Font = new System.Drawing.Font("Tahoma", 8F);
            this.descTextBox5.LabelNo = 0;
            this.descTextBox5.Location = new System.Drawing.Point(4, 59);
            this.descTextBox5.Name = "descTextBox5";
            this.descTextBox5.Size = new System.Drawing.Size(595, 0);
            this.descTextBox5.TabIndex = 0;
            // 
            // groupUseDesc
            // 
            this.groupUseDesc.Controls.Add(this.checkBoxDesc5);
            this.groupUseDesc.Controls.Add(this.checkBoxDesc4);
            this.groupUseDesc.Controls.Add(this.checkBoxDesc3);
            this.groupUseDesc.Controls.Add(this.checkBoxDesc2);
            this.groupUseDesc.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.groupUseDesc.Location = new System.Drawing.Point(613, 419);
            this.groupUseDesc.Name = "groupUseDesc";
            this.groupUseDesc.Size = new System.Drawing.Size(137, 37);
            this.groupUseDesc.TabIndex = 39;
            this.groupUseDesc.TabStop = false;
            this.groupUseDesc.Text = "Use Desc";
            // 
            // checkBoxDesc5
            // 
            this.checkBoxDesc5.Location = new System.Drawing.Point(103, 15);
            this.checkBoxDesc5.Name = "checkBoxDesc5";
            this.checkBoxDesc5.Size = new System.Drawing.Size(30, 17);
            this.checkBoxDesc5.TabIndex = 3;
            this.checkBoxDesc5.Text = "5";
            this.checkBoxDesc5.CheckedChanged += new System.EventHandler(this.SetDescPanelEnable);
            // 
            // checkBoxDesc4
            // 
            this.checkBoxDesc4.Location = new System.Drawing.Point(70, 15);
            this.checkBoxDesc4.Name = "checkBoxDesc4";
            this.checkBoxDesc4.Size = new System.Drawing.Size(30, 17);
            this.checkBoxDesc4.TabIndex = 2;
            this.checkBoxDesc4.Text = "4";
            this.checkBoxDesc4.CheckedChanged += new System.EventHandler(this.SetDescPanelEnable);
            // 
            // checkBoxDesc3
            // 
            this.checkBoxDesc3.Location = new System.Drawing.Point(39, 15);
            this.checkBoxDesc3.Name = "checkBoxDesc3";
            this.checkBoxDesc3.Size = new System.Drawing.Size(30, 17);
            this.checkBoxDesc3.TabIndex = 1;
            this.checkBoxDesc3.Text = "3";
            this.checkBoxDesc3.CheckedChanged += new System.EventHandler(this.SetDescPanelEnable);
            // 
            // checkBoxDesc2
            // 
            this.checkBoxDesc2.Location = new System.Drawing.Point(6, 15);
            this.checkBoxDesc2.Name = "checkBoxDesc2";
            this.checkBoxDesc2.Size = new System.Drawing.Size(30, 17);
            this.checkBoxDesc2.TabIndex = 0;
            this.checkBoxDesc2.Text = "2";
            this.checkBoxDesc2.CheckedChanged += new System.EventHandler(this.SetDescPanelEnable);
            // 
            // buttonCharacterMap
            // 
            this.buttonCharacterMap.BackColor = System.Drawing.Color.LightGray;
            this.buttonCharacterMap.BackImage = null;
            this.buttonCharacterMap.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.AutoLayout | ButtonEx.ButtonTypes.Application1)
                            | ButtonEx.ButtonTypes.Files)
                            | ButtonEx.ButtonTypes.Back)));
            this.buttonCharacterMap.Image = ((Image)(resources.GetObject("buttonCharacterMap.Image")));
            this.buttonCharacterMap.ImeMode = ImeMode.NoControl;
            this.buttonCharacterMap.Location = new System.Drawing.Point(619, 5);
            this.buttonCharacterMap.Name = "buttonCharacterMap";
            this.buttonCharacterMap.Size = new System.Drawing.Size(62, 30);
            this.buttonCharacterMap.TabIndex = 38;
            this.buttonCharacterMap.Text = "Character Map";
            this.buttonCharacterMap.TextAlign = ContentAlignment.MiddleRight;
            this.buttonCharacterMap.UseVisualStyleBackColor = false;
            this.buttonCharacterMap.Click += new System.EventHandler(this.buttonCharacterMap_Click);
            // 
            // labelPromotionStatus
            // 
            this.labelPromotionStatus.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.labelPromotionStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelPromotionStatus.ImeMode = ImeMode.NoControl;
            this.labelPromotionStatus.Location = new System.Drawing.Point(8, -3840);
            this.labelPromotionStatus.Name = "labelPromotionStatus";
            this.labelPromotionStatus.Size = new System.Drawing.Size(370, 16);
            this.labelPromotionStatus.TabIndex = 35;
            this.labelPromotionStatus.Text = "* Promotion in active.";
            this.labelPromotionStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // groupUsePrice
            // 
            this.groupUsePrice.Controls.Add(this.checkBoxMaster5);
            this.groupUsePrice.Controls.Add(this.checkBoxMaster4);
            this.groupUsePrice.Controls.Add(this.checkBoxMaster3);
            this.groupUsePrice.Controls.Add(this.checkBoxMaster2);
            this.groupUsePrice.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupUsePrice.Location = new System.Drawing.Point(613, 379);
            this.groupUsePrice.Name = "groupUsePrice";
            this.groupUsePrice.Size = new System.Drawing.Size(137, 37);
            this.groupUsePrice.TabIndex = 23;
            this.groupUsePrice.TabStop = false;
            this.groupUsePrice.Text = "Use Price Master";
            // 
            // checkBoxMaster5
            // 
            this.checkBoxMaster5.Location = new System.Drawing.Point(103, 14);
            this.checkBoxMaster5.Name = "checkBoxMaster5";
            this.checkBoxMaster5.Size = new System.Drawing.Size(30, 16);
            this.checkBoxMaster5.TabIndex = 3;
            this.checkBoxMaster5.Text = "5";
            this.checkBoxMaster5.CheckedChanged += new System.EventHandler(this.SetPanelEnable);
            // 
            // checkBoxMaster4
            // 
            this.checkBoxMaster4.Location = new System.Drawing.Point(70, 14);
            this.checkBoxMaster4.Name = "checkBoxMaster4";
            this.checkBoxMaster4.Size = new System.Drawing.Size(30, 16);
            this.checkBoxMaster4.TabIndex = 2;
            this.checkBoxMaster4.Text = "4";
            this.checkBoxMaster4.CheckedChanged += new System.EventHandler(this.SetPanelEnable);
            // 
            // checkBoxMaster3
            // 
            this.checkBoxMaster3.Location = new System.Drawing.Point(39, 14);
            this.checkBoxMaster3.Name = "checkBoxMaster3";
            this.checkBoxMaster3.Size = new System.Drawing.Size(30, 16);
            this.checkBoxMaster3.TabIndex = 1;
            this.checkBoxMaster3.Text = "3";
            this.checkBoxMaster3.CheckedChanged += new System.EventHandler(this.SetPanelEnable);
            // 
            // checkBoxMaster2
            // 
            this.checkBoxMaster2.Location = new System.Drawing.Point(7, 14);
            this.checkBoxMaster2.Name = "checkBoxMaster2";
            this.checkBoxMaster2.Size = new System.Drawing.Size(30, 16);
            this.checkBoxMaster2.TabIndex = 0;
            this.checkBoxMaster2.Text = "2";
            this.checkBoxMaster2.CheckedChanged += new System.EventHandler(this.SetPanelEnable);
            // 
            // labelZoneHelp
            // 
            this.labelZoneHelp.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.labelZoneHelp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelZoneHelp.ImeMode = ImeMode.NoControl;
            this.labelZoneHelp.Location = new System.Drawing.Point(8, -3750);
            this.labelZoneHelp.Name = "labelZoneHelp";
            this.labelZoneHelp.Size = new System.Drawing.Size(370, 14);
            this.labelZoneHelp.TabIndex = 22;
            this.labelZoneHelp.Text = "* Right click on field to edit price zone values.";
            this.labelZoneHelp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonGoPriceChange
            // 
            this.buttonGoPriceChange.BackImage = null;
            this.buttonGoPriceChange.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.View | ButtonEx.ButtonTypes.Refresh)
                            | ButtonEx.ButtonTypes.Delete)
                            | ButtonEx.ButtonTypes.Exit)));
            this.buttonGoPriceChange.Image = ((Image)(resources.GetObject("buttonGoPriceChange.Image")));
            this.buttonGoPriceChange.ImeMode = ImeMode.NoControl;
            this.buttonGoPriceChange.Location = new System.Drawing.Point(552, 5);
            this.buttonGoPriceChange.Name = "buttonGoPriceChange";
            this.buttonGoPriceChange.Size = new System.Drawing.Size(62, 30);
            this.buttonGoPriceChange.TabIndex = 21;
            this.buttonGoPriceChange.Text = "Pr&ice Change";
            this.buttonGoPriceChange.UseVisualStyleBackColor = false;
            this.buttonGoPriceChange.Click += new System.EventHandler(this.buttonGoPriceChange_Click);
            // 
            // tabControl
            // 
            this.tabControl.Alignment = TabAlignment.Bottom;
            this.tabControl.Controls.Add(this.tabGeneral);
            this.tabControl.Controls.Add(this.tabDelivery1);
            this.tabControl.Controls.Add(this.tabDelivery2);
            this.tabControl.Controls.Add(this.tabDelivery3);
            this.tabControl.Controls.Add(this.tabDelivery4);
            this.tabControl.Controls.Add(this.tabMaster1);
            this.tabControl.Controls.Add(this.tabMaster2);
            this.tabControl.Controls.Add(this.tabMaster3);
            this.tabControl.Controls.Add(this.tabMaster4);
            this.tabControl.Controls.Add(this.tabMaster5);
            this.tabControl.Controls.Add(this.WPLPrice2);
            this.tabControl.Controls.Add(this.WPLPrice3);
            this.tabControl.Controls.Add(this.WPLPrice4);
            this.tabControl.Controls.Add(this.WPLPrice5);
            this.tabControl.Controls.Add(this.WPLPrice6);
            this.tabControl.Controls.Add(this.WPLPrice7);
            this.tabControl.Controls.Add(this.WPLPrice8);
            this.tabControl.Controls.Add(this.WPLPrice9);
            this.tabControl.Controls.Add(this.WPLPrice10);
            this.tabControl.Controls.Add(this.WPLPrice11);
            this.tabControl.Controls.Add(this.WPLPrice12);
            this.tabControl.Controls.Add(this.WPLPrice13);
            this.tabControl.Controls.Add(this.WPLPrice14);
            this.tabControl.Controls.Add(this.WPLPrice15);
            this.tabControl.Font = new System.Drawing.Font("Tahoma", 9F);
            this.tabControl.ItemSize = new System.Drawing.Size(0, 17);
            this.tabControl.Location = new System.Drawing.Point(8, 478);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(721, 160);
            this.tabControl.TabIndex = 20;
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabGeneral.Controls.Add(this.panelPlu);
            this.tabGeneral.Location = new System.Drawing.Point(4, 4);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(713, 84);
            this.tabGeneral.TabIndex = 0;
            this.tabGeneral.Text = "General Settings";
            // 
            // panelPlu
            // 
            this.panelPlu.Anchor = AnchorStyles.Bottom;
            this.panelPlu.AutoScroll = true;
            this.panelPlu.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelPlu.Font = new System.Drawing.Font("Tahoma", 8F);
            this.panelPlu.IsModified = false;
            this.panelPlu.Location = new System.Drawing.Point(0, 0);
            this.panelPlu.Name = "panelPlu";
            this.panelPlu.Size = new System.Drawing.Size(709, 130);
            this.panelPlu.TabIndex = 2;
            this.panelPlu.OnNumericValueChanged += new Teltavik.Slp.SlpClientTools.FieldEditPanel.OnNumericValueChangedDelegate(this.panelPlu_OnNumericValueChanged);
            // 
            // tabDelivery1
            // 
            this.tabDelivery1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabDelivery1.Location = new System.Drawing.Point(4, 4);
            this.tabDelivery1.Name = "tabDelivery1";
            this.tabDelivery1.Size = new System.Drawing.Size(192, 58);
            this.tabDelivery1.TabIndex = 1;
            this.tabDelivery1.Text = "Delivery Truck #1";
            // 
            // tabDelivery2
            // 
            this.tabDelivery2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabDelivery2.Location = new System.Drawing.Point(4, 4);
            this.tabDelivery2.Name = "tabDelivery2";
            this.tabDelivery2.Size = new System.Drawing.Size(192, 41);
            this.tabDelivery2.TabIndex = 2;
            this.tabDelivery2.Text = "Delivery Truck #2";
            // 
            // tabDelivery3
            // 
            this.tabDelivery3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabDelivery3.Location = new System.Drawing.Point(4, 4);
            this.tabDelivery3.Name = "tabDelivery3";
            this.tabDelivery3.Size = new System.Drawing.Size(192, 24);
            this.tabDelivery3.TabIndex = 3;
            this.tabDelivery3.Text = "Delivery Truck #3";
            // 
            // tabDelivery4
            // 
            this.tabDelivery4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabDelivery4.Location = new System.Drawing.Point(4, 4);
            this.tabDelivery4.Name = "tabDelivery4";
            this.tabDelivery4.Size = new System.Drawing.Size(192, 7);
            this.tabDelivery4.TabIndex = 4;
            this.tabDelivery4.Text = "Delivery Truck #4";
            // 
            // tabMaster1
            // 
            this.tabMaster1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabMaster1.Location = new System.Drawing.Point(4, 4);
            this.tabMaster1.Name = "tabMaster1";
            this.tabMaster1.Size = new System.Drawing.Size(192, 0);
            this.tabMaster1.TabIndex = 5;
            this.tabMaster1.Text = "Price Master #1";
            // 
            // tabMaster2
            // 
            this.tabMaster2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabMaster2.Location = new System.Drawing.Point(4, 4);
            this.tabMaster2.Name = "tabMaster2";
            this.tabMaster2.Size = new System.Drawing.Size(192, 0);
            this.tabMaster2.TabIndex = 6;
            this.tabMaster2.Text = "Price Master #2";
            // 
            // tabMaster3
            // 
            this.tabMaster3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabMaster3.Location = new System.Drawing.Point(4, 4);
            this.tabMaster3.Name = "tabMaster3";
            this.tabMaster3.Size = new System.Drawing.Size(192, 0);
            this.tabMaster3.TabIndex = 7;
            this.tabMaster3.Text = "Price Master #3";
            // 
            // tabMaster4
            // 
            this.tabMaster4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabMaster4.Location = new System.Drawing.Point(4, 4);
            this.tabMaster4.Name = "tabMaster4";
            this.tabMaster4.Size = new System.Drawing.Size(192, 0);
            this.tabMaster4.TabIndex = 8;
            this.tabMaster4.Text = "Price Master #4";
            // 
            // tabMaster5
            // 
            this.tabMaster5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabMaster5.Location = new System.Drawing.Point(4, 4);
            this.tabMaster5.Name = "tabMaster5";
            this.tabMaster5.Size = new System.Drawing.Size(192, 0);
            this.tabMaster5.TabIndex = 9;
            this.tabMaster5.Text = "Price Master #5";
            // 
            // WPLPrice2
            // 
            this.WPLPrice2.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice2.Name = "WPLPrice2";
            this.WPLPrice2.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice2.TabIndex = 10;
            this.WPLPrice2.Text = "PriceMaster #2";
            // 
            // WPLPrice3
            // 
            this.WPLPrice3.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice3.Name = "WPLPrice3";
            this.WPLPrice3.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice3.TabIndex = 11;
            this.WPLPrice3.Text = "PriceMaster #3";
            // 
            // WPLPrice4
            // 
            this.WPLPrice4.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice4.Name = "WPLPrice4";
            this.WPLPrice4.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice4.TabIndex = 12;
            this.WPLPrice4.Text = "PriceMaster #4";
            // 
            // WPLPrice5
            // 
            this.WPLPrice5.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice5.Name = "WPLPrice5";
            this.WPLPrice5.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice5.TabIndex = 13;
            this.WPLPrice5.Text = "PriceMaster #5";
            // 
            // WPLPrice6
            // 
            this.WPLPrice6.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice6.Name = "WPLPrice6";
            this.WPLPrice6.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice6.TabIndex = 14;
            this.WPLPrice6.Text = "PriceMaster #6";
            // 
            // WPLPrice7
            // 
            this.WPLPrice7.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice7.Name = "WPLPrice7";
            this.WPLPrice7.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice7.TabIndex = 15;
            this.WPLPrice7.Text = "PriceMaster #7";
            // 
            // WPLPrice8
            // 
            this.WPLPrice8.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice8.Name = "WPLPrice8";
            this.WPLPrice8.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice8.TabIndex = 16;
            this.WPLPrice8.Text = "PriceMaster #8";
            // 
            // WPLPrice9
            // 
            this.WPLPrice9.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice9.Name = "WPLPrice9";
            this.WPLPrice9.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice9.TabIndex = 17;
            this.WPLPrice9.Text = "PriceMaster #9";
            // 
            // WPLPrice10
            // 
            this.WPLPrice10.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice10.Name = "WPLPrice10";
            this.WPLPrice10.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice10.TabIndex = 18;
            this.WPLPrice10.Text = "PriceMaster #10";
            // 
            // WPLPrice11
            // 
            this.WPLPrice11.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice11.Name = "WPLPrice11";
            this.WPLPrice11.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice11.TabIndex = 19;
            this.WPLPrice11.Text = "PriceMaster #11";
            // 
            // WPLPrice12
            // 
            this.WPLPrice12.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice12.Name = "WPLPrice12";
            this.WPLPrice12.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice12.TabIndex = 20;
            this.WPLPrice12.Text = "PriceMaster #12";
            // 
            // WPLPrice13
            // 
            this.WPLPrice13.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice13.Name = "WPLPrice13";
            this.WPLPrice13.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice13.TabIndex = 21;
            this.WPLPrice13.Text = "PriceMaster #13";
            // 
            // WPLPrice14
            // 
            this.WPLPrice14.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice14.Name = "WPLPrice14";
            this.WPLPrice14.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice14.TabIndex = 22;
            this.WPLPrice14.Text = "PriceMaster #14";
            // 
            // WPLPrice15
            // 
            this.WPLPrice15.Location = new System.Drawing.Point(4, 4);
            this.WPLPrice15.Name = "WPLPrice15";
            this.WPLPrice15.Size = new System.Drawing.Size(192, 0);
            this.WPLPrice15.TabIndex = 23;
            this.WPLPrice15.Text = "PriceMaster #15";
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.LightGray;
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.Text | ButtonEx.ButtonTypes.Summary)
                            | ButtonEx.ButtonTypes.Cancel)
                            | ButtonEx.ButtonTypes.Save)));
            this.buttonSave.Image = ((Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImeMode = ImeMode.NoControl;
            this.buttonSave.Location = new System.Drawing.Point(8, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "&Save";
            this.buttonSave.TextAlign = ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.RoyalBlue;
            this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label1.DrawPattern = LabelBase.DrawPatterns.LightDown;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Window;
            this.label1.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label1.ImageSize = new System.Drawing.Size(0, 0);
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(8, 39);
            this.label1.Name = "label1";
            this.label1.NormalMessage = null;
            this.label1.Size = new System.Drawing.Size(600, 20);
            this.label1.TabIndex = 16;
            this.label1.Text = "Product Description";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelPluSettings
            // 
            this.labelPluSettings.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
            this.labelPluSettings.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelPluSettings.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelPluSettings.DrawPattern = LabelBase.DrawPatterns.LightDown;
            this.labelPluSettings.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelPluSettings.ForeColor = System.Drawing.SystemColors.Window;
            this.labelPluSettings.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelPluSettings.ImageSize = new System.Drawing.Size(0, 0);
            this.labelPluSettings.ImeMode = ImeMode.NoControl;
            this.labelPluSettings.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelPluSettings.Location = new System.Drawing.Point(8, -889);
            this.labelPluSettings.Name = "labelPluSettings";
            this.labelPluSettings.NormalMessage = null;
            this.labelPluSettings.Size = new System.Drawing.Size(738, 20);
            this.labelPluSettings.TabIndex = 15;
            this.labelPluSettings.Text = "PLU Settings";
            this.labelPluSettings.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // buttonNew
            // 
            this.buttonNew.BackColor = System.Drawing.Color.LightGray;
            this.buttonNew.BackImage = null;
            this.buttonNew.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.UnitPrice | ButtonEx.ButtonTypes.Find)
                            | ButtonEx.ButtonTypes.Delete)
                            | ButtonEx.ButtonTypes.Exit)));
            this.buttonNew.Image = ((Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImeMode = ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(76, 5);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(62, 30);
            this.buttonNew.TabIndex = 3;
            this.buttonNew.Text = "&New";
            this.buttonNew.TextAlign = ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackColor = System.Drawing.Color.LightGray;
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.NoControlKeys | ButtonEx.ButtonTypes.SaveNew)
                            | ButtonEx.ButtonTypes.Delete)
                            | ButtonEx.ButtonTypes.Exit)));
            this.buttonPrev.Image = ((Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImeMode = ImeMode.NoControl;
            this.buttonPrev.Location = new System.Drawing.Point(144, 5);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(62, 30);
            this.buttonPrev.TabIndex = 4;
            this.buttonPrev.Text = "&Prev.";
            this.buttonPrev.TextAlign = ContentAlignment.MiddleRight;
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.LightGray;
            this.buttonNext.BackImage = null;
            this.buttonNext.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.Message | ButtonEx.ButtonTypes.Images)
                            | ButtonEx.ButtonTypes.Delete)
                            | ButtonEx.ButtonTypes.Exit)));
            this.buttonNext.Image = ((Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImeMode = ImeMode.NoControl;
            this.buttonNext.Location = new System.Drawing.Point(212, 5);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(62, 30);
            this.buttonNext.TabIndex = 5;
            this.buttonNext.Text = "Nex&t";
            this.buttonNext.TextAlign = ContentAlignment.MiddleLeft;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonNutrition
            // 
            this.buttonNutrition.BackColor = System.Drawing.Color.LightGray;
            this.buttonNutrition.BackImage = null;
            this.buttonNutrition.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.Icons | ButtonEx.ButtonTypes.Delete)
                            | ButtonEx.ButtonTypes.Exit)
                            | ButtonEx.ButtonTypes.Nutrition)));
            this.buttonNutrition.Image = ((Image)(resources.GetObject("buttonNutrition.Image")));
            this.buttonNutrition.ImeMode = ImeMode.NoControl;
            this.buttonNutrition.Location = new System.Drawing.Point(280, 5);
            this.buttonNutrition.Name = "buttonNutrition";
            this.buttonNutrition.Size = new System.Drawing.Size(62, 30);
            this.buttonNutrition.TabIndex = 6;
            this.buttonNutrition.Text = "N&utr.";
            this.buttonNutrition.TextAlign = ContentAlignment.MiddleRight;
            this.buttonNutrition.UseVisualStyleBackColor = false;
            this.buttonNutrition.Click += new System.EventHandler(this.buttonNutrition_Click);
            // 
            // buttonIngred
            // 
            this.buttonIngred.BackColor = System.Drawing.Color.LightGray;
            this.buttonIngred.BackImage = null;
            this.buttonIngred.ButtonType = ((ButtonEx.ButtonTypes)((((ButtonEx.ButtonTypes.Login2 | ButtonEx.ButtonTypes.Delete)
                            | ButtonEx.ButtonTypes.Exit)
                            | ButtonEx.ButtonTypes.Ingredient)));
            this.buttonIngred.Image = ((Image)(resources.GetObject("buttonIngred.Image")));
            this.buttonIngred.ImeMode = ImeMode.NoControl;
            this.buttonIngred.Location = new System.Drawing.Point(348, 5);
            this.buttonIngred.Name = "buttonIngred";
            this.buttonIngred.Size = new System.Drawing.Size(62, 30);
            this.buttonIngred.TabIndex = 7;
            this.buttonIngred.Text = "&Ingred.";
            this.buttonIngred.TextAlign = ContentAlignment.MiddleRight;
            this.buttonIngred.UseVisualStyleBackColor = false;
            this.buttonIngred.Click += new System.EventHandler(this.buttonIngred_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.LightGray;
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = ((ButtonEx.ButtonTypes)(((ButtonEx.ButtonTypes.New | ButtonEx.ButtonTypes.Back)
                        | ButtonEx.ButtonTypes.Exit)));
            this.buttonClose.Image = ((Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(687, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "&Back";
            this.buttonClose.TextAlign = ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // menuPlu
            // 
            this.menuPlu.ClickHandler = null;
            this.menuPlu.Icon = null;
            this.menuPlu.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuPlu.ImageIndex = -1;
            this.menuPlu.ImageList = null;
            this.menuPlu.Index = 0;
            this.menuPlu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.menuNew,
                        this.menuSave,
                        this.menuItem3,
                        this.menuNext,
                        this.menuPrev,
                        this.menuItem6,
                        this.menuClose});
            this.menuPlu.Operation = null;
            this.menuPlu.OwnerDraw = true;
            this.menuPlu.ShortcutText = "";
            this.menuPlu.Text = "P&LU";
            this.menuPlu.Popup += new System.EventHandler(this.menuPlu_Popup);
            // 
            // menuNew
            // 
            this.menuNew.ClickHandler = null;
            this.menuNew.Icon = null;
            this.menuNew.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuNew.ImageIndex = 10;
            this.menuNew.ImageList = null;
            this.menuNew.Index = 0;
            this.menuNew.Operation = null;
            this.menuNew.OwnerDraw = true;
            this.menuNew.ShortcutText = "";
            this.menuNew.Text = "&New";
            this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
            // 
            // menuSave
            // 
            this.menuSave.ClickHandler = null;
            this.menuSave.Icon = null;
            this.menuSave.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuSave.ImageIndex = 0;
            this.menuSave.ImageList = null;
            this.menuSave.Index = 1;
            this.menuSave.Operation = null;
            this.menuSave.OwnerDraw = true;
            this.menuSave.ShortcutText = "";
            this.menuSave.Text = "&Save";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.ClickHandler = null;
            this.menuItem3.Icon = null;
            this.menuItem3.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuItem3.ImageIndex = -1;
            this.menuItem3.ImageList = null;
            this.menuItem3.Index = 2;
            this.menuItem3.Operation = null;
            this.menuItem3.OwnerDraw = true;
            this.menuItem3.ShortcutText = "";
            this.menuItem3.Text = "-";
            // 
            // menuNext
            // 
            this.menuNext.ClickHandler = null;
            this.menuNext.Icon = null;
            this.menuNext.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuNext.ImageIndex = 2;
            this.menuNext.ImageList = null;
            this.menuNext.Index = 3;
            this.menuNext.Operation = null;
            this.menuNext.OwnerDraw = true;
            this.menuNext.ShortcutText = "";
            this.menuNext.Text = "Nex&t";
            this.menuNext.Click += new System.EventHandler(this.menuNext_Click);
            // 
            // menuPrev
            // 
            this.menuPrev.ClickHandler = null;
            this.menuPrev.Icon = null;
            this.menuPrev.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuPrev.ImageIndex = 1;
            this.menuPrev.ImageList = null;
            this.menuPrev.Index = 4;
            this.menuPrev.Operation = null;
            this.menuPrev.OwnerDraw = true;
            this.menuPrev.ShortcutText = "";
            this.menuPrev.Text = "&Previous";
            this.menuPrev.Click += new System.EventHandler(this.menuPrev_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.ClickHandler = null;
            this.menuItem6.Icon = null;
            this.menuItem6.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuItem6.ImageIndex = -1;
            this.menuItem6.ImageList = null;
            this.menuItem6.Index = 5;
            this.menuItem6.Operation = null;
            this.menuItem6.OwnerDraw = true;
            this.menuItem6.ShortcutText = "";
            this.menuItem6.Text = "-";
            // 
            // menuClose
            // 
            this.menuClose.ClickHandler = null;
            this.menuClose.Icon = null;
            this.menuClose.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuClose.ImageIndex = 3;
            this.menuClose.ImageList = null;
            this.menuClose.Index = 6;
            this.menuClose.Operation = null;
            this.menuClose.OwnerDraw = true;
            this.menuClose.ShortcutText = "";
            this.menuClose.Text = "&Close";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.ClickHandler = null;
            this.menuEdit.Icon = null;
            this.menuEdit.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuEdit.ImageIndex = -1;
            this.menuEdit.ImageList = null;
            this.menuEdit.Index = 1;
            this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                        this.menuUndo,
                        this.menuRedo,
                        this.menuItem4,
                        this.menuCut,
                        this.menuCopy,
                        this.menuPaste,
                        this.menuDelete,
                        this.menuItem9,
                        this.menuSelectAll});
            this.menuEdit.Operation = null;
            this.menuEdit.OwnerDraw = true;
            this.menuEdit.ShortcutText = "";
            this.menuEdit.Text = "&Edit";
            this.menuEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
            // 
            // menuUndo
            // 
            this.menuUndo.ClickHandler = null;
            this.menuUndo.Icon = null;
            this.menuUndo.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuUndo.ImageIndex = 4;
            this.menuUndo.ImageList = null;
            this.menuUndo.Index = 0;
            this.menuUndo.Operation = null;
            this.menuUndo.OwnerDraw = true;
            this.menuUndo.Shortcut = Shortcut.CtrlZ;
            this.menuUndo.ShortcutText = "";
            this.menuUndo.Text = "&Undo";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.ClickHandler = null;
            this.menuRedo.Icon = null;
            this.menuRedo.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuRedo.ImageIndex = 5;
            this.menuRedo.ImageList = null;
            this.menuRedo.Index = 1;
            this.menuRedo.Operation = null;
            this.menuRedo.OwnerDraw = true;
            this.menuRedo.Shortcut = Shortcut.CtrlY;
            this.menuRedo.ShortcutText = "";
            this.menuRedo.Text = "&Redo";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.ClickHandler = null;
            this.menuItem4.Icon = null;
            this.menuItem4.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuItem4.ImageIndex = -1;
            this.menuItem4.ImageList = null;
            this.menuItem4.Index = 2;
            this.menuItem4.Operation = null;
            this.menuItem4.OwnerDraw = true;
            this.menuItem4.ShortcutText = "";
            this.menuItem4.Text = "-";
            // 
            // menuCut
            // 
            this.menuCut.ClickHandler = null;
            this.menuCut.Icon = null;
            this.menuCut.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuCut.ImageIndex = 6;
            this.menuCut.ImageList = null;
            this.menuCut.Index = 3;
            this.menuCut.Operation = null;
            this.menuCut.OwnerDraw = true;
            this.menuCut.Shortcut = Shortcut.CtrlX;
            this.menuCut.ShortcutText = "";
            this.menuCut.Text = "Cu&t";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.ClickHandler = null;
            this.menuCopy.Icon = null;
            this.menuCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuCopy.ImageIndex = 7;
            this.menuCopy.ImageList = null;
            this.menuCopy.Index = 4;
            this.menuCopy.Operation = null;
            this.menuCopy.OwnerDraw = true;
            this.menuCopy.Shortcut = Shortcut.CtrlC;
            this.menuCopy.ShortcutText = "";
            this.menuCopy.Text = "&Copy";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.ClickHandler = null;
            this.menuPaste.Icon = null;
            this.menuPaste.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuPaste.ImageIndex = 8;
            this.menuPaste.ImageList = null;
            this.menuPaste.Index = 5;
            this.menuPaste.Operation = null;
            this.menuPaste.OwnerDraw = true;
            this.menuPaste.Shortcut = Shortcut.CtrlV;
            this.menuPaste.ShortcutText = "";
            this.menuPaste.Text = "&Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.ClickHandler = null;
            this.menuDelete.Icon = null;
            this.menuDelete.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuDelete.ImageIndex = 9;
            this.menuDelete.ImageList = null;
            this.menuDelete.Index = 6;
            this.menuDelete.Operation = null;
            this.menuDelete.OwnerDraw = true;
            this.menuDelete.ShortcutText = "";
            this.menuDelete.Text = "&Delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.ClickHandler = null;
            this.menuItem9.Icon = null;
            this.menuItem9.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuItem9.ImageIndex = -1;
            this.menuItem9.ImageList = null;
            this.menuItem9.Index = 7;
            this.menuItem9.Operation = null;
            this.menuItem9.OwnerDraw = true;
            this.menuItem9.ShortcutText = "";
            this.menuItem9.Text = "-";
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.ClickHandler = null;
            this.menuSelectAll.Icon = null;
            this.menuSelectAll.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuSelectAll.ImageIndex = -1;
            this.menuSelectAll.ImageList = null;
            this.menuSelectAll.Index = 8;
            this.menuSelectAll.Operation = null;
            this.menuSelectAll.OwnerDraw = true;
            this.menuSelectAll.Shortcut = Shortcut.CtrlA;
            this.menuSelectAll.ShortcutText = "";
            this.menuSelectAll.Text = "Select &All";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // EditPlu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(739, 609);
            this.Controls.Add(this.descBitmap);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.numTextImageNo);
            this.Controls.Add(this.panelHost);
            this.Controls.Add(this.panelImage);
            this.Controls.Add(this.panelStatus);
            this.Controls.Add(this.buttonAllergen);
            this.Controls.Add(this.buttonPreparation);
            this.Controls.Add(this.panelCharRemaining);
            this.Controls.Add(this.tabControlDesc);
            this.Controls.Add(this.groupUseDesc);
            this.Controls.Add(this.buttonCharacterMap);
            this.Controls.Add(this.labelPromotionStatus);
            this.Controls.Add(this.groupUsePrice);
            this.Controls.Add(this.labelZoneHelp);
            this.Controls.Add(this.buttonGoPriceChange);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelPluSettings);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonNutrition);
            this.Controls.Add(this.buttonIngred);
            this.Controls.Add(this.buttonClose);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 669 + 26);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 669);
            this.Name = "EditPlu";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit PLU";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditPlu_Closing);
            this.Load += new EventHandler(this.EditPlu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            this.panelCharRemaining.ResumeLayout(false);
            this.panelStatus.ResumeLayout(false);
            this.panelLock.ResumeLayout(false);
            this.panelImage.ResumeLayout(false);
            this.panelHost.ResumeLayout(false);
            this.tabControlDesc.ResumeLayout(false);
            this.tabPageDesc1.ResumeLayout(false);
            this.panelDesc1.ResumeLayout(false);
            this.panelDesc1.PerformLayout();
            this.tabPageDesc2.ResumeLayout(false);
            this.panelDesc2.ResumeLayout(false);
            this.panelDesc2.PerformLayout();
            this.tabPageDesc3.ResumeLayout(false);
            this.panelDesc3.ResumeLayout(false);
            this.panelDesc3.PerformLayout();
            this.tabPageDesc4.ResumeLayout(false);
            this.panelDesc4.ResumeLayout(false);
            this.panelDesc4.PerformLayout();
            this.tabPageDesc5.ResumeLayout(false);
            this.panelDesc5.ResumeLayout(false);
            this.panelDesc5.PerformLayout();
            this.groupUseDesc.ResumeLayout(false);
            this.groupUsePrice.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
