namespace Teltavik.Slp.SlpClientTools
{
    partial class EditScrollMsg
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditScrollMsg));
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextMessageNo = new NumTextBoxCtrl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBoxEx3 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonClearUni10 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.textMediaSelectedImage6Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage5Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage4Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage3Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage2Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage1Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaType5Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaType6Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaType4Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaType2Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaType3Uni10 = new System.Windows.Forms.TextBox();
            this.textMediaType1Uni10 = new System.Windows.Forms.TextBox();
            this.btnSelectUrlUni10 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.pictureBoxImageUni10 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.rdoImageSelectUrlUni10 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.rdoImageSelectImgUni10 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.Label63 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxImageNoUni10 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.Label59 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.Label61 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.Label62 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.Label60 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.Label56 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.Label57 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.Label58 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxSelImageFieldNoUni10 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.Label55 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonSearchUni10 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBoxEx4 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonPlannerUni10 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextBoxNoOfTimeToDisUni10 = new NumTextBoxCtrl();
            this.Label53 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxImageDisTypeUni10 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.Label54 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxTextDisplayTypeUni10 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.Label52 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxTextSpeedUni10 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.Label51 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBoxEx1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonClearUni8 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.textMediaSelectedImage6Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage5Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage4Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage3Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage2Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage1Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaType5Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaType6Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaType4Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaType2Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaType3Uni8 = new System.Windows.Forms.TextBox();
            this.textMediaType1Uni8 = new System.Windows.Forms.TextBox();
            this.btnSelectUrlUni8 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.pictureBoxImageUni8 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdoImageSelectUrlUni8 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.rdoImageSelectImgUni8 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxImageNoUni8 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label48 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.Labe50 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label49 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label45 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label46 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label47 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxSelImageFieldNoUni8 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label44 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonSearchUni8 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBoxEx2 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonPlannerUni8 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextBoxNoOfTimeToDisUni8 = new NumTextBoxCtrl();
            this.label42 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxImageDisTypeUni8 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label43 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxTextDisplayTypeUni8 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label41 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxTextSpeedUni8 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label40 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox2 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonClear = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.textMediaSelectedImage6 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage5 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage4 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage3 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage2 = new System.Windows.Forms.TextBox();
            this.textMediaSelectedImage1 = new System.Windows.Forms.TextBox();
            this.textMediaType5 = new System.Windows.Forms.TextBox();
            this.textMediaType6 = new System.Windows.Forms.TextBox();
            this.textMediaType4 = new System.Windows.Forms.TextBox();
            this.textMediaType2 = new System.Windows.Forms.TextBox();
            this.textMediaType3 = new System.Windows.Forms.TextBox();
            this.textMediaType1 = new System.Windows.Forms.TextBox();
            this.btnSelectUrl = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.pictureBoxImageNet4 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rdoImageSelectUrl = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.rdoImageSelectImg = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.label24 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxImageNoNet4 = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label26 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label27 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label28 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label29 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label33 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label30 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label31 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxSelImageFieldNo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label32 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonSearchNet4 = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.buttonPlanner = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.numTextBoxNoOfTimeToDis = new NumTextBoxCtrl();
            this.label20 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxImageDisType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label21 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxTextDisplayType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label22 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxTextSpeed = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label23 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupUni7 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.numTextBoxWaitTm1 = new NumTextBoxCtrl();
            this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboImgSp = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboDisTp = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboMovSpd = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupImage = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.numTextBoxImage6 = new NumTextBoxCtrl();
            this.label11 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboNo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label19 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxImage2 = new NumTextBoxCtrl();
            this.numTextBoxImage3 = new NumTextBoxCtrl();
            this.numTextBoxImage4 = new NumTextBoxCtrl();
            this.numTextBoxImage5 = new NumTextBoxCtrl();
            this.numTextBoxImage1 = new NumTextBoxCtrl();
            this.label18 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label17 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label16 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label15 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label14 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label12 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboImageNo = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label13 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.btnSearch = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.groupSR2000 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.comboBoxNoTimeFlash = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxSize = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxSpeed = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxDisplay = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.groupAC4000 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
            this.numTextStartTime = new NumTextBoxCtrl();
            this.labelStartTime = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTime = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.checkBoxConsecutive = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.comboDisplayMode = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.labelDisplayMode = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelDisplayDay = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboDisplayDay = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.labelEndTime = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextEndTime = new NumTextBoxCtrl();
            this.checkBoxReverse = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.tabEx1 = new Teltavik.Slp.UI.WinControls.TabEx();
            this.tabPage4.SuspendLayout();
            this.groupBoxEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageUni10)).BeginInit();
            this.panel3.SuspendLayout();
            this.groupBoxEx4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBoxEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageUni8)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBoxEx2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageNet4)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupUni7.SuspendLayout();
            this.groupImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.groupSR2000.SuspendLayout();
            this.groupAC4000.SuspendLayout();
            this.tabEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(12, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CloseDialog;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(685, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "&Back";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 71);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "Scrolling Message";
            // 
            // textBoxMsg
            // 
            this.textBoxMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBoxMsg.Location = new System.Drawing.Point(8, 89);
            this.textBoxMsg.Multiline = true;
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.Size = new System.Drawing.Size(729, 49);
            this.textBoxMsg.TabIndex = 0;
            this.textBoxMsg.TextChanged += new System.EventHandler(this.textBoxMsg_TextChanged);
            this.textBoxMsg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onKeyPress);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(93, 19);
            this.label2.TabIndex = 9;
            this.label2.Text = "Message No.";
            // 
            // numTextMessageNo
            // 
            this.numTextMessageNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextMessageNo.Location = new System.Drawing.Point(113, 45);
            this.numTextMessageNo.Name = "numTextMessageNo";
            this.numTextMessageNo.Size = new System.Drawing.Size(120, 22);
            this.numTextMessageNo.TabIndex = 9;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.groupBoxEx3);
            this.tabPage4.Controls.Add(this.groupBoxEx4);
            this.tabPage4.Location = new System.Drawing.Point(4, 21);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(192, 75);
            this.tabPage4.TabIndex = 4;
            this.tabPage4.Text = "UNI-10";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // groupBoxEx3
            // 
            this.groupBoxEx3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxEx3.Controls.Add(this.buttonClearUni10);
            this.groupBoxEx3.Controls.Add(this.textMediaSelectedImage6Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaSelectedImage5Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaSelectedImage4Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaSelectedImage3Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaSelectedImage2Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaSelectedImage1Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaType5Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaType6Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaType4Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaType2Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaType3Uni10);
            this.groupBoxEx3.Controls.Add(this.textMediaType1Uni10);
            this.groupBoxEx3.Controls.Add(this.btnSelectUrlUni10);
            this.groupBoxEx3.Controls.Add(this.pictureBoxImageUni10);
            this.groupBoxEx3.Controls.Add(this.panel3);
            this.groupBoxEx3.Controls.Add(this.Label63);
            this.groupBoxEx3.Controls.Add(this.comboBoxImageNoUni10);
            this.groupBoxEx3.Controls.Add(this.Label59);
            this.groupBoxEx3.Controls.Add(this.Label61);
            this.groupBoxEx3.Controls.Add(this.Label62);
            this.groupBoxEx3.Controls.Add(this.Label60);
            this.groupBoxEx3.Controls.Add(this.Label56);
            this.groupBoxEx3.Controls.Add(this.Label57);
            this.groupBoxEx3.Controls.Add(this.Label58);
            this.groupBoxEx3.Controls.Add(this.comboBoxSelImageFieldNoUni10);
            this.groupBoxEx3.Controls.Add(this.Label55);
            this.groupBoxEx3.Controls.Add(this.buttonSearchUni10);
            this.groupBoxEx3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBoxEx3.Location = new System.Drawing.Point(255, 6);
            this.groupBoxEx3.Name = "groupBoxEx3";
            this.groupBoxEx3.Size = new System.Drawing.Size(449, 484);
            this.groupBoxEx3.TabIndex = 21;
            this.groupBoxEx3.TabStop = false;
            // 
            // buttonClearUni10
            // 
            this.buttonClearUni10.BackImage = null;
            this.buttonClearUni10.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Clear;
            this.buttonClearUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClearUni10.Image = ((System.Drawing.Image)(resources.GetObject("buttonClearUni10.Image")));
            this.buttonClearUni10.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonClearUni10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClearUni10.Location = new System.Drawing.Point(341, 232);
            this.buttonClearUni10.Name = "buttonClearUni10";
            this.buttonClearUni10.Size = new System.Drawing.Size(62, 30);
            this.buttonClearUni10.TabIndex = 66;
            this.buttonClearUni10.Text = "Clear";
            this.buttonClearUni10.UseVisualStyleBackColor = false;
            this.buttonClearUni10.Click += new System.EventHandler(this.buttonClearUni10_Click);
            // 
            // textMediaSelectedImage6Uni10
            // 
            this.textMediaSelectedImage6Uni10.Enabled = false;
            this.textMediaSelectedImage6Uni10.Location = new System.Drawing.Point(230, 451);
            this.textMediaSelectedImage6Uni10.Name = "textMediaSelectedImage6Uni10";
            this.textMediaSelectedImage6Uni10.ReadOnly = true;
            this.textMediaSelectedImage6Uni10.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage6Uni10.TabIndex = 65;
            // 
            // textMediaSelectedImage5Uni10
            // 
            this.textMediaSelectedImage5Uni10.Enabled = false;
            this.textMediaSelectedImage5Uni10.Location = new System.Drawing.Point(230, 424);
            this.textMediaSelectedImage5Uni10.Name = "textMediaSelectedImage5Uni10";
            this.textMediaSelectedImage5Uni10.ReadOnly = true;
            this.textMediaSelectedImage5Uni10.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage5Uni10.TabIndex = 64;
            // 
            // textMediaSelectedImage4Uni10
            // 
            this.textMediaSelectedImage4Uni10.Enabled = false;
            this.textMediaSelectedImage4Uni10.Location = new System.Drawing.Point(230, 397);
            this.textMediaSelectedImage4Uni10.Name = "textMediaSelectedImage4Uni10";
            this.textMediaSelectedImage4Uni10.ReadOnly = true;
            this.textMediaSelectedImage4Uni10.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage4Uni10.TabIndex = 63;
            // 
            // textMediaSelectedImage3Uni10
            // 
            this.textMediaSelectedImage3Uni10.Enabled = false;
            this.textMediaSelectedImage3Uni10.Location = new System.Drawing.Point(230, 370);
            this.textMediaSelectedImage3Uni10.Name = "textMediaSelectedImage3Uni10";
            this.textMediaSelectedImage3Uni10.ReadOnly = true;
            this.textMediaSelectedImage3Uni10.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage3Uni10.TabIndex = 62;
            // 
            // textMediaSelectedImage2Uni10
            // 
            this.textMediaSelectedImage2Uni10.Enabled = false;
            this.textMediaSelectedImage2Uni10.Location = new System.Drawing.Point(230, 343);
            this.textMediaSelectedImage2Uni10.Name = "textMediaSelectedImage2Uni10";
            this.textMediaSelectedImage2Uni10.ReadOnly = true;
            this.textMediaSelectedImage2Uni10.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage2Uni10.TabIndex = 59;
            // 
            // textMediaSelectedImage1Uni10
            // 
            this.textMediaSelectedImage1Uni10.Enabled = false;
            this.textMediaSelectedImage1Uni10.Location = new System.Drawing.Point(230, 316);
            this.textMediaSelectedImage1Uni10.Name = "textMediaSelectedImage1Uni10";
            this.textMediaSelectedImage1Uni10.ReadOnly = true;
            this.textMediaSelectedImage1Uni10.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage1Uni10.TabIndex = 58;
            // 
            // textMediaType5Uni10
            // 
            this.textMediaType5Uni10.Enabled = false;
            this.textMediaType5Uni10.Location = new System.Drawing.Point(120, 424);
            this.textMediaType5Uni10.Name = "textMediaType5Uni10";
            this.textMediaType5Uni10.ReadOnly = true;
            this.textMediaType5Uni10.Size = new System.Drawing.Size(104, 21);
            this.textMediaType5Uni10.TabIndex = 56;
            // 
            // textMediaType6Uni10
            // 
            this.textMediaType6Uni10.Enabled = false;
            this.textMediaType6Uni10.Location = new System.Drawing.Point(120, 451);
            this.textMediaType6Uni10.Name = "textMediaType6Uni10";
            this.textMediaType6Uni10.ReadOnly = true;
            this.textMediaType6Uni10.Size = new System.Drawing.Size(104, 21);
            this.textMediaType6Uni10.TabIndex = 57;
            // 
            // textMediaType4Uni10
            // 
            this.textMediaType4Uni10.Enabled = false;
            this.textMediaType4Uni10.Location = new System.Drawing.Point(120, 397);
            this.textMediaType4Uni10.Name = "textMediaType4Uni10";
            this.textMediaType4Uni10.ReadOnly = true;
            this.textMediaType4Uni10.Size = new System.Drawing.Size(104, 21);
            this.textMediaType4Uni10.TabIndex = 55;
            // 
            // textMediaType2Uni10
            // 
            this.textMediaType2Uni10.Enabled = false;
            this.textMediaType2Uni10.Location = new System.Drawing.Point(120, 343);
            this.textMediaType2Uni10.Name = "textMediaType2Uni10";
            this.textMediaType2Uni10.ReadOnly = true;
            this.textMediaType2Uni10.Size = new System.Drawing.Size(104, 21);
            this.textMediaType2Uni10.TabIndex = 54;
            // 
            // textMediaType3Uni10
            // 
            this.textMediaType3Uni10.Enabled = false;
            this.textMediaType3Uni10.Location = new System.Drawing.Point(120, 370);
            this.textMediaType3Uni10.Name = "textMediaType3Uni10";
            this.textMediaType3Uni10.ReadOnly = true;
            this.textMediaType3Uni10.Size = new System.Drawing.Size(104, 21);
            this.textMediaType3Uni10.TabIndex = 54;
            // 
            // textMediaType1Uni10
            // 
            this.textMediaType1Uni10.Enabled = false;
            this.textMediaType1Uni10.Location = new System.Drawing.Point(120, 316);
            this.textMediaType1Uni10.Name = "textMediaType1Uni10";
            this.textMediaType1Uni10.ReadOnly = true;
            this.textMediaType1Uni10.Size = new System.Drawing.Size(104, 21);
            this.textMediaType1Uni10.TabIndex = 53;
            // 
            // btnSelectUrlUni10
            // 
            this.btnSelectUrlUni10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectUrlUni10.BackImage = null;
            this.btnSelectUrlUni10.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.btnSelectUrlUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnSelectUrlUni10.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectUrlUni10.Image")));
            this.btnSelectUrlUni10.ImageSize = new System.Drawing.Size(62, 30);
            this.btnSelectUrlUni10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSelectUrlUni10.Location = new System.Drawing.Point(273, 232);
            this.btnSelectUrlUni10.Name = "btnSelectUrlUni10";
            this.btnSelectUrlUni10.Size = new System.Drawing.Size(62, 30);
            this.btnSelectUrlUni10.TabIndex = 52;
            this.btnSelectUrlUni10.Text = "Select";
            this.btnSelectUrlUni10.UseVisualStyleBackColor = false;
            this.btnSelectUrlUni10.Click += new System.EventHandler(this.btnSelectUni10_Click);
            // 
            // pictureBoxImageUni10
            // 
            this.pictureBoxImageUni10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxImageUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pictureBoxImageUni10.Location = new System.Drawing.Point(55, 89);
            this.pictureBoxImageUni10.Name = "pictureBoxImageUni10";
            this.pictureBoxImageUni10.Size = new System.Drawing.Size(212, 137);
            this.pictureBoxImageUni10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImageUni10.TabIndex = 24;
            this.pictureBoxImageUni10.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.rdoImageSelectUrlUni10);
            this.panel3.Controls.Add(this.rdoImageSelectImgUni10);
            this.panel3.Location = new System.Drawing.Point(7, 47);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(217, 234);
            this.panel3.TabIndex = 51;
            // 
            // rdoImageSelectUrlUni10
            // 
            this.rdoImageSelectUrlUni10.AutoSize = true;
            this.rdoImageSelectUrlUni10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rdoImageSelectUrlUni10.Location = new System.Drawing.Point(12, 192);
            this.rdoImageSelectUrlUni10.Name = "rdoImageSelectUrlUni10";
            this.rdoImageSelectUrlUni10.Size = new System.Drawing.Size(49, 18);
            this.rdoImageSelectUrlUni10.TabIndex = 50;
            this.rdoImageSelectUrlUni10.Text = "URL";
            this.rdoImageSelectUrlUni10.UseVisualStyleBackColor = true;
            // 
            // rdoImageSelectImgUni10
            // 
            this.rdoImageSelectImgUni10.AutoSize = true;
            this.rdoImageSelectImgUni10.Checked = true;
            this.rdoImageSelectImgUni10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rdoImageSelectImgUni10.Location = new System.Drawing.Point(13, 11);
            this.rdoImageSelectImgUni10.Name = "rdoImageSelectImgUni10";
            this.rdoImageSelectImgUni10.Size = new System.Drawing.Size(83, 18);
            this.rdoImageSelectImgUni10.TabIndex = 49;
            this.rdoImageSelectImgUni10.TabStop = true;
            this.rdoImageSelectImgUni10.Text = "Image No";
            this.rdoImageSelectImgUni10.UseVisualStyleBackColor = true;
            // 
            // Label63
            // 
            this.Label63.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label63.Location = new System.Drawing.Point(9, 453);
            this.Label63.Name = "Label63";
            this.Label63.Size = new System.Drawing.Size(105, 20);
            this.Label63.TabIndex = 47;
            this.Label63.Text = "Media #6";
            this.Label63.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxImageNoUni10
            // 
            this.comboBoxImageNoUni10.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxImageNoUni10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageNoUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxImageNoUni10.Location = new System.Drawing.Point(230, 56);
            this.comboBoxImageNoUni10.Name = "comboBoxImageNoUni10";
            this.comboBoxImageNoUni10.Size = new System.Drawing.Size(173, 22);
            this.comboBoxImageNoUni10.TabIndex = 46;
            this.comboBoxImageNoUni10.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageNoUni10_SelectedIndexChanged);
            // 
            // Label59
            // 
            this.Label59.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label59.Location = new System.Drawing.Point(9, 343);
            this.Label59.Name = "Label59";
            this.Label59.Size = new System.Drawing.Size(105, 20);
            this.Label59.TabIndex = 34;
            this.Label59.Text = "Media #2";
            this.Label59.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label61
            // 
            this.Label61.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label61.Location = new System.Drawing.Point(9, 398);
            this.Label61.Name = "Label61";
            this.Label61.Size = new System.Drawing.Size(105, 20);
            this.Label61.TabIndex = 33;
            this.Label61.Text = "Media #4";
            this.Label61.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label62
            // 
            this.Label62.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label62.Location = new System.Drawing.Point(9, 425);
            this.Label62.Name = "Label62";
            this.Label62.Size = new System.Drawing.Size(105, 20);
            this.Label62.TabIndex = 32;
            this.Label62.Text = "Media #5";
            this.Label62.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label60
            // 
            this.Label60.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label60.Location = new System.Drawing.Point(9, 370);
            this.Label60.Name = "Label60";
            this.Label60.Size = new System.Drawing.Size(105, 20);
            this.Label60.TabIndex = 31;
            this.Label60.Text = "Media #3";
            this.Label60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label56
            // 
            this.Label56.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label56.Location = new System.Drawing.Point(117, 284);
            this.Label56.Name = "Label56";
            this.Label56.Size = new System.Drawing.Size(107, 28);
            this.Label56.TabIndex = 30;
            this.Label56.Text = "Type";
            // 
            // Label57
            // 
            this.Label57.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label57.Location = new System.Drawing.Point(230, 284);
            this.Label57.Name = "Label57";
            this.Label57.Size = new System.Drawing.Size(188, 28);
            this.Label57.TabIndex = 30;
            this.Label57.Text = "Selected Image No.";
            // 
            // Label58
            // 
            this.Label58.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label58.Location = new System.Drawing.Point(9, 316);
            this.Label58.Name = "Label58";
            this.Label58.Size = new System.Drawing.Size(105, 20);
            this.Label58.TabIndex = 28;
            this.Label58.Text = "Media #1";
            this.Label58.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxSelImageFieldNoUni10
            // 
            this.comboBoxSelImageFieldNoUni10.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxSelImageFieldNoUni10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelImageFieldNoUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxSelImageFieldNoUni10.ItemHeight = 15;
            this.comboBoxSelImageFieldNoUni10.Items.AddRange(new object[] {
            "None",
            "Media #1",
            "Media #2",
            "Media #3",
            "Media #4",
            "Media #5",
            "Media #6"});
            this.comboBoxSelImageFieldNoUni10.Location = new System.Drawing.Point(230, 27);
            this.comboBoxSelImageFieldNoUni10.Name = "comboBoxSelImageFieldNoUni10";
            this.comboBoxSelImageFieldNoUni10.Size = new System.Drawing.Size(173, 21);
            this.comboBoxSelImageFieldNoUni10.TabIndex = 27;
            this.comboBoxSelImageFieldNoUni10.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelImageFieldNoUni10_SelectedIndexChanged);
            // 
            // Label55
            // 
            this.Label55.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label55.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label55.Location = new System.Drawing.Point(12, 27);
            this.Label55.Name = "Label55";
            this.Label55.Size = new System.Drawing.Size(175, 28);
            this.Label55.TabIndex = 26;
            this.Label55.Text = "Select Image Field No.";
            // 
            // buttonSearchUni10
            // 
            this.buttonSearchUni10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSearchUni10.BackImage = null;
            this.buttonSearchUni10.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Search;
            this.buttonSearchUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSearchUni10.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearchUni10.Image")));
            this.buttonSearchUni10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSearchUni10.Location = new System.Drawing.Point(273, 89);
            this.buttonSearchUni10.Name = "buttonSearchUni10";
            this.buttonSearchUni10.Size = new System.Drawing.Size(62, 30);
            this.buttonSearchUni10.TabIndex = 19;
            this.buttonSearchUni10.Text = "Search";
            this.buttonSearchUni10.UseVisualStyleBackColor = false;
            this.buttonSearchUni10.Click += new System.EventHandler(this.buttonSearchUni10_Click);
            // 
            // groupBoxEx4
            // 
            this.groupBoxEx4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxEx4.Controls.Add(this.buttonPlannerUni10);
            this.groupBoxEx4.Controls.Add(this.numTextBoxNoOfTimeToDisUni10);
            this.groupBoxEx4.Controls.Add(this.Label53);
            this.groupBoxEx4.Controls.Add(this.comboBoxImageDisTypeUni10);
            this.groupBoxEx4.Controls.Add(this.Label54);
            this.groupBoxEx4.Controls.Add(this.comboBoxTextDisplayTypeUni10);
            this.groupBoxEx4.Controls.Add(this.Label52);
            this.groupBoxEx4.Controls.Add(this.comboBoxTextSpeedUni10);
            this.groupBoxEx4.Controls.Add(this.Label51);
            this.groupBoxEx4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBoxEx4.Location = new System.Drawing.Point(6, 6);
            this.groupBoxEx4.Name = "groupBoxEx4";
            this.groupBoxEx4.Size = new System.Drawing.Size(243, 484);
            this.groupBoxEx4.TabIndex = 0;
            this.groupBoxEx4.TabStop = false;
            // 
            // buttonPlannerUni10
            // 
            this.buttonPlannerUni10.BackImage = null;
            this.buttonPlannerUni10.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Planner;
            this.buttonPlannerUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPlannerUni10.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlannerUni10.Image")));
            this.buttonPlannerUni10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPlannerUni10.Location = new System.Drawing.Point(15, 169);
            this.buttonPlannerUni10.Name = "buttonPlannerUni10";
            this.buttonPlannerUni10.Size = new System.Drawing.Size(62, 30);
            this.buttonPlannerUni10.TabIndex = 16;
            this.buttonPlannerUni10.Text = "&Planner";
            this.buttonPlannerUni10.UseVisualStyleBackColor = false;
            this.buttonPlannerUni10.Click += new System.EventHandler(this.buttonPlannerUni10_Click);
            // 
            // numTextBoxNoOfTimeToDisUni10
            // 
            this.numTextBoxNoOfTimeToDisUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxNoOfTimeToDisUni10.Location = new System.Drawing.Point(116, 128);
            this.numTextBoxNoOfTimeToDisUni10.MaximumValue = ((short)(999));
            this.numTextBoxNoOfTimeToDisUni10.MinimumValue = ((short)(1));
            this.numTextBoxNoOfTimeToDisUni10.Name = "numTextBoxNoOfTimeToDisUni10";
            this.numTextBoxNoOfTimeToDisUni10.NumValue = ((short)(1));
            this.numTextBoxNoOfTimeToDisUni10.Size = new System.Drawing.Size(26, 22);
            this.numTextBoxNoOfTimeToDisUni10.TabIndex = 15;
            // 
            // Label53
            // 
            this.Label53.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label53.Location = new System.Drawing.Point(12, 89);
            this.Label53.Name = "Label53";
            this.Label53.Size = new System.Drawing.Size(103, 28);
            this.Label53.TabIndex = 7;
            this.Label53.Text = "Image DisPlay Type";
            // 
            // comboBoxImageDisTypeUni10
            // 
            this.comboBoxImageDisTypeUni10.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxImageDisTypeUni10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageDisTypeUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxImageDisTypeUni10.Items.AddRange(new object[] {
            "None",
            "Scroll",
            "Flash"});
            this.comboBoxImageDisTypeUni10.Location = new System.Drawing.Point(116, 89);
            this.comboBoxImageDisTypeUni10.Name = "comboBoxImageDisTypeUni10";
            this.comboBoxImageDisTypeUni10.Size = new System.Drawing.Size(123, 22);
            this.comboBoxImageDisTypeUni10.TabIndex = 5;
            // 
            // Label54
            // 
            this.Label54.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label54.Location = new System.Drawing.Point(12, 128);
            this.Label54.Name = "Label54";
            this.Label54.Size = new System.Drawing.Size(103, 28);
            this.Label54.TabIndex = 4;
            this.Label54.Text = "No. of Times To Display";
            // 
            // comboBoxTextDisplayTypeUni10
            // 
            this.comboBoxTextDisplayTypeUni10.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxTextDisplayTypeUni10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextDisplayTypeUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxTextDisplayTypeUni10.Items.AddRange(new object[] {
            "None",
            "Slide",
            "Flash"});
            this.comboBoxTextDisplayTypeUni10.Location = new System.Drawing.Point(116, 55);
            this.comboBoxTextDisplayTypeUni10.Name = "comboBoxTextDisplayTypeUni10";
            this.comboBoxTextDisplayTypeUni10.Size = new System.Drawing.Size(123, 22);
            this.comboBoxTextDisplayTypeUni10.TabIndex = 3;
            // 
            // Label52
            // 
            this.Label52.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label52.Location = new System.Drawing.Point(12, 55);
            this.Label52.Name = "Label52";
            this.Label52.Size = new System.Drawing.Size(103, 28);
            this.Label52.TabIndex = 2;
            this.Label52.Text = "Text display Type";
            // 
            // comboBoxTextSpeedUni10
            // 
            this.comboBoxTextSpeedUni10.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxTextSpeedUni10.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextSpeedUni10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxTextSpeedUni10.Location = new System.Drawing.Point(116, 21);
            this.comboBoxTextSpeedUni10.Name = "comboBoxTextSpeedUni10";
            this.comboBoxTextSpeedUni10.Size = new System.Drawing.Size(123, 22);
            this.comboBoxTextSpeedUni10.TabIndex = 1;
            // 
            // Label51
            // 
            this.Label51.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Label51.Location = new System.Drawing.Point(12, 21);
            this.Label51.Name = "Label51";
            this.Label51.Size = new System.Drawing.Size(103, 28);
            this.Label51.TabIndex = 0;
            this.Label51.Text = "Text Speed";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBoxEx1);
            this.tabPage3.Controls.Add(this.groupBoxEx2);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(192, 75);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "UNI-8";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBoxEx1
            // 
            this.groupBoxEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxEx1.Controls.Add(this.buttonClearUni8);
            this.groupBoxEx1.Controls.Add(this.textMediaSelectedImage6Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaSelectedImage5Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaSelectedImage4Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaSelectedImage3Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaSelectedImage2Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaSelectedImage1Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaType5Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaType6Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaType4Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaType2Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaType3Uni8);
            this.groupBoxEx1.Controls.Add(this.textMediaType1Uni8);
            this.groupBoxEx1.Controls.Add(this.btnSelectUrlUni8);
            this.groupBoxEx1.Controls.Add(this.pictureBoxImageUni8);
            this.groupBoxEx1.Controls.Add(this.panel2);
            this.groupBoxEx1.Controls.Add(this.labelTitleEx1);
            this.groupBoxEx1.Controls.Add(this.comboBoxImageNoUni8);
            this.groupBoxEx1.Controls.Add(this.label48);
            this.groupBoxEx1.Controls.Add(this.Labe50);
            this.groupBoxEx1.Controls.Add(this.labelTitleEx4);
            this.groupBoxEx1.Controls.Add(this.label49);
            this.groupBoxEx1.Controls.Add(this.label45);
            this.groupBoxEx1.Controls.Add(this.label46);
            this.groupBoxEx1.Controls.Add(this.label47);
            this.groupBoxEx1.Controls.Add(this.comboBoxSelImageFieldNoUni8);
            this.groupBoxEx1.Controls.Add(this.label44);
            this.groupBoxEx1.Controls.Add(this.buttonSearchUni8);
            this.groupBoxEx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBoxEx1.Location = new System.Drawing.Point(255, 6);
            this.groupBoxEx1.Name = "groupBoxEx1";
            this.groupBoxEx1.Size = new System.Drawing.Size(449, 484);
            this.groupBoxEx1.TabIndex = 21;
            this.groupBoxEx1.TabStop = false;
            // 
            // buttonClearUni8
            // 
            this.buttonClearUni8.BackImage = null;
            this.buttonClearUni8.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Clear;
            this.buttonClearUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClearUni8.Image = ((System.Drawing.Image)(resources.GetObject("buttonClearUni8.Image")));
            this.buttonClearUni8.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonClearUni8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClearUni8.Location = new System.Drawing.Point(341, 232);
            this.buttonClearUni8.Name = "buttonClearUni8";
            this.buttonClearUni8.Size = new System.Drawing.Size(62, 30);
            this.buttonClearUni8.TabIndex = 66;
            this.buttonClearUni8.Text = "Clear";
            this.buttonClearUni8.UseVisualStyleBackColor = false;
            this.buttonClearUni8.Click += new System.EventHandler(this.buttonClearUni8_Click);
            // 
            // textMediaSelectedImage6Uni8
            // 
            this.textMediaSelectedImage6Uni8.Enabled = false;
            this.textMediaSelectedImage6Uni8.Location = new System.Drawing.Point(230, 451);
            this.textMediaSelectedImage6Uni8.Name = "textMediaSelectedImage6Uni8";
            this.textMediaSelectedImage6Uni8.ReadOnly = true;
            this.textMediaSelectedImage6Uni8.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage6Uni8.TabIndex = 65;
            // 
            // textMediaSelectedImage5Uni8
            // 
            this.textMediaSelectedImage5Uni8.Enabled = false;
            this.textMediaSelectedImage5Uni8.Location = new System.Drawing.Point(230, 424);
            this.textMediaSelectedImage5Uni8.Name = "textMediaSelectedImage5Uni8";
            this.textMediaSelectedImage5Uni8.ReadOnly = true;
            this.textMediaSelectedImage5Uni8.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage5Uni8.TabIndex = 64;
            // 
            // textMediaSelectedImage4Uni8
            // 
            this.textMediaSelectedImage4Uni8.Enabled = false;
            this.textMediaSelectedImage4Uni8.Location = new System.Drawing.Point(230, 397);
            this.textMediaSelectedImage4Uni8.Name = "textMediaSelectedImage4Uni8";
            this.textMediaSelectedImage4Uni8.ReadOnly = true;
            this.textMediaSelectedImage4Uni8.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage4Uni8.TabIndex = 63;
            // 
            // textMediaSelectedImage3Uni8
            // 
            this.textMediaSelectedImage3Uni8.Enabled = false;
            this.textMediaSelectedImage3Uni8.Location = new System.Drawing.Point(230, 370);
            this.textMediaSelectedImage3Uni8.Name = "textMediaSelectedImage3Uni8";
            this.textMediaSelectedImage3Uni8.ReadOnly = true;
            this.textMediaSelectedImage3Uni8.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage3Uni8.TabIndex = 62;
            // 
            // textMediaSelectedImage2Uni8
            // 
            this.textMediaSelectedImage2Uni8.Enabled = false;
            this.textMediaSelectedImage2Uni8.Location = new System.Drawing.Point(230, 343);
            this.textMediaSelectedImage2Uni8.Name = "textMediaSelectedImage2Uni8";
            this.textMediaSelectedImage2Uni8.ReadOnly = true;
            this.textMediaSelectedImage2Uni8.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage2Uni8.TabIndex = 59;
            // 
            // textMediaSelectedImage1Uni8
            // 
            this.textMediaSelectedImage1Uni8.Enabled = false;
            this.textMediaSelectedImage1Uni8.Location = new System.Drawing.Point(230, 316);
            this.textMediaSelectedImage1Uni8.Name = "textMediaSelectedImage1Uni8";
            this.textMediaSelectedImage1Uni8.ReadOnly = true;
            this.textMediaSelectedImage1Uni8.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage1Uni8.TabIndex = 58;
            // 
            // textMediaType5Uni8
            // 
            this.textMediaType5Uni8.Enabled = false;
            this.textMediaType5Uni8.Location = new System.Drawing.Point(120, 424);
            this.textMediaType5Uni8.Name = "textMediaType5Uni8";
            this.textMediaType5Uni8.ReadOnly = true;
            this.textMediaType5Uni8.Size = new System.Drawing.Size(104, 21);
            this.textMediaType5Uni8.TabIndex = 56;
            // 
            // textMediaType6Uni8
            // 
            this.textMediaType6Uni8.Enabled = false;
            this.textMediaType6Uni8.Location = new System.Drawing.Point(120, 451);
            this.textMediaType6Uni8.Name = "textMediaType6Uni8";
            this.textMediaType6Uni8.ReadOnly = true;
            this.textMediaType6Uni8.Size = new System.Drawing.Size(104, 21);
            this.textMediaType6Uni8.TabIndex = 57;
            // 
            // textMediaType4Uni8
            // 
            this.textMediaType4Uni8.Enabled = false;
            this.textMediaType4Uni8.Location = new System.Drawing.Point(120, 397);
            this.textMediaType4Uni8.Name = "textMediaType4Uni8";
            this.textMediaType4Uni8.ReadOnly = true;
            this.textMediaType4Uni8.Size = new System.Drawing.Size(104, 21);
            this.textMediaType4Uni8.TabIndex = 55;
            // 
            // textMediaType2Uni8
            // 
            this.textMediaType2Uni8.Enabled = false;
            this.textMediaType2Uni8.Location = new System.Drawing.Point(120, 343);
            this.textMediaType2Uni8.Name = "textMediaType2Uni8";
            this.textMediaType2Uni8.ReadOnly = true;
            this.textMediaType2Uni8.Size = new System.Drawing.Size(104, 21);
            this.textMediaType2Uni8.TabIndex = 54;
            // 
            // textMediaType3Uni8
            // 
            this.textMediaType3Uni8.Enabled = false;
            this.textMediaType3Uni8.Location = new System.Drawing.Point(120, 370);
            this.textMediaType3Uni8.Name = "textMediaType3Uni8";
            this.textMediaType3Uni8.ReadOnly = true;
            this.textMediaType3Uni8.Size = new System.Drawing.Size(104, 21);
            this.textMediaType3Uni8.TabIndex = 54;
            // 
            // textMediaType1Uni8
            // 
            this.textMediaType1Uni8.Enabled = false;
            this.textMediaType1Uni8.Location = new System.Drawing.Point(120, 316);
            this.textMediaType1Uni8.Name = "textMediaType1Uni8";
            this.textMediaType1Uni8.ReadOnly = true;
            this.textMediaType1Uni8.Size = new System.Drawing.Size(104, 21);
            this.textMediaType1Uni8.TabIndex = 53;
            // 
            // btnSelectUrlUni8
            // 
            this.btnSelectUrlUni8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectUrlUni8.BackImage = null;
            this.btnSelectUrlUni8.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.btnSelectUrlUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnSelectUrlUni8.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectUrlUni8.Image")));
            this.btnSelectUrlUni8.ImageSize = new System.Drawing.Size(62, 30);
            this.btnSelectUrlUni8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSelectUrlUni8.Location = new System.Drawing.Point(273, 232);
            this.btnSelectUrlUni8.Name = "btnSelectUrlUni8";
            this.btnSelectUrlUni8.Size = new System.Drawing.Size(62, 30);
            this.btnSelectUrlUni8.TabIndex = 52;
            this.btnSelectUrlUni8.Text = "Select";
            this.btnSelectUrlUni8.UseVisualStyleBackColor = false;
            this.btnSelectUrlUni8.Click += new System.EventHandler(this.btnSelectUni8_Click);
            // 
            // pictureBoxImageUni8
            // 
            this.pictureBoxImageUni8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxImageUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pictureBoxImageUni8.Location = new System.Drawing.Point(55, 89);
            this.pictureBoxImageUni8.Name = "pictureBoxImageUni8";
            this.pictureBoxImageUni8.Size = new System.Drawing.Size(212, 137);
            this.pictureBoxImageUni8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImageUni8.TabIndex = 24;
            this.pictureBoxImageUni8.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdoImageSelectUrlUni8);
            this.panel2.Controls.Add(this.rdoImageSelectImgUni8);
            this.panel2.Location = new System.Drawing.Point(7, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(217, 234);
            this.panel2.TabIndex = 51;
            // 
            // rdoImageSelectUrlUni8
            // 
            this.rdoImageSelectUrlUni8.AutoSize = true;
            this.rdoImageSelectUrlUni8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rdoImageSelectUrlUni8.Location = new System.Drawing.Point(12, 192);
            this.rdoImageSelectUrlUni8.Name = "rdoImageSelectUrlUni8";
            this.rdoImageSelectUrlUni8.Size = new System.Drawing.Size(49, 18);
            this.rdoImageSelectUrlUni8.TabIndex = 50;
            this.rdoImageSelectUrlUni8.Text = "URL";
            this.rdoImageSelectUrlUni8.UseVisualStyleBackColor = true;
            this.rdoImageSelectUrlUni8.CheckedChanged += new System.EventHandler(this.rdoImageSelectUrlUni8_CheckedChanged);
            // 
            // rdoImageSelectImgUni8
            // 
            this.rdoImageSelectImgUni8.AutoSize = true;
            this.rdoImageSelectImgUni8.Checked = true;
            this.rdoImageSelectImgUni8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rdoImageSelectImgUni8.Location = new System.Drawing.Point(13, 11);
            this.rdoImageSelectImgUni8.Name = "rdoImageSelectImgUni8";
            this.rdoImageSelectImgUni8.Size = new System.Drawing.Size(83, 18);
            this.rdoImageSelectImgUni8.TabIndex = 49;
            this.rdoImageSelectImgUni8.TabStop = true;
            this.rdoImageSelectImgUni8.Text = "Image No";
            this.rdoImageSelectImgUni8.UseVisualStyleBackColor = true;
            this.rdoImageSelectImgUni8.CheckedChanged += new System.EventHandler(this.rdoImageSelectImgUni8_CheckedChanged);
            // 
            // labelTitleEx1
            // 
            this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx1.Location = new System.Drawing.Point(9, 453);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new System.Drawing.Size(105, 20);
            this.labelTitleEx1.TabIndex = 47;
            this.labelTitleEx1.Text = "Media #6";
            this.labelTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxImageNoUni8
            // 
            this.comboBoxImageNoUni8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxImageNoUni8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageNoUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxImageNoUni8.Location = new System.Drawing.Point(230, 56);
            this.comboBoxImageNoUni8.Name = "comboBoxImageNoUni8";
            this.comboBoxImageNoUni8.Size = new System.Drawing.Size(173, 22);
            this.comboBoxImageNoUni8.TabIndex = 46;
            this.comboBoxImageNoUni8.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageNoUni8_SelectedIndexChanged);
            // 
            // label48
            // 
            this.label48.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label48.Location = new System.Drawing.Point(9, 343);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(105, 20);
            this.label48.TabIndex = 34;
            this.label48.Text = "Media #2";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Labe50
            // 
            this.Labe50.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.Labe50.Location = new System.Drawing.Point(9, 398);
            this.Labe50.Name = "Labe50";
            this.Labe50.Size = new System.Drawing.Size(105, 20);
            this.Labe50.TabIndex = 33;
            this.Labe50.Text = "Media #4";
            this.Labe50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTitleEx4
            // 
            this.labelTitleEx4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx4.Location = new System.Drawing.Point(9, 425);
            this.labelTitleEx4.Name = "labelTitleEx4";
            this.labelTitleEx4.Size = new System.Drawing.Size(105, 20);
            this.labelTitleEx4.TabIndex = 32;
            this.labelTitleEx4.Text = "Media #5";
            this.labelTitleEx4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label49
            // 
            this.label49.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label49.Location = new System.Drawing.Point(9, 370);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(105, 20);
            this.label49.TabIndex = 31;
            this.label49.Text = "Media #3";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label45
            // 
            this.label45.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label45.Location = new System.Drawing.Point(117, 284);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(107, 28);
            this.label45.TabIndex = 30;
            this.label45.Text = "Type";
            // 
            // label46
            // 
            this.label46.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label46.Location = new System.Drawing.Point(230, 284);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(188, 28);
            this.label46.TabIndex = 30;
            this.label46.Text = "Selected Image No.";
            // 
            // label47
            // 
            this.label47.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label47.Location = new System.Drawing.Point(9, 316);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(105, 20);
            this.label47.TabIndex = 28;
            this.label47.Text = "Media #1";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxSelImageFieldNoUni8
            // 
            this.comboBoxSelImageFieldNoUni8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxSelImageFieldNoUni8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelImageFieldNoUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxSelImageFieldNoUni8.ItemHeight = 15;
            this.comboBoxSelImageFieldNoUni8.Items.AddRange(new object[] {
            "None",
            "Media #1",
            "Media #2",
            "Media #3",
            "Media #4",
            "Media #5",
            "Media #6"});
            this.comboBoxSelImageFieldNoUni8.Location = new System.Drawing.Point(230, 27);
            this.comboBoxSelImageFieldNoUni8.Name = "comboBoxSelImageFieldNoUni8";
            this.comboBoxSelImageFieldNoUni8.Size = new System.Drawing.Size(173, 21);
            this.comboBoxSelImageFieldNoUni8.TabIndex = 27;
            this.comboBoxSelImageFieldNoUni8.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelImageFieldNoUni8_SelectedIndexChanged);
            // 
            // label44
            // 
            this.label44.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label44.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label44.Location = new System.Drawing.Point(12, 27);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(175, 28);
            this.label44.TabIndex = 26;
            this.label44.Text = "Select Image Field No.";
            // 
            // buttonSearchUni8
            // 
            this.buttonSearchUni8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSearchUni8.BackImage = null;
            this.buttonSearchUni8.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Search;
            this.buttonSearchUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSearchUni8.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearchUni8.Image")));
            this.buttonSearchUni8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSearchUni8.Location = new System.Drawing.Point(273, 89);
            this.buttonSearchUni8.Name = "buttonSearchUni8";
            this.buttonSearchUni8.Size = new System.Drawing.Size(62, 30);
            this.buttonSearchUni8.TabIndex = 19;
            this.buttonSearchUni8.Text = "Search";
            this.buttonSearchUni8.UseVisualStyleBackColor = false;
            this.buttonSearchUni8.Click += new System.EventHandler(this.buttonSearchUni8_Click);
            // 
            // groupBoxEx2
            // 
            this.groupBoxEx2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxEx2.Controls.Add(this.buttonPlannerUni8);
            this.groupBoxEx2.Controls.Add(this.numTextBoxNoOfTimeToDisUni8);
            this.groupBoxEx2.Controls.Add(this.label42);
            this.groupBoxEx2.Controls.Add(this.comboBoxImageDisTypeUni8);
            this.groupBoxEx2.Controls.Add(this.label43);
            this.groupBoxEx2.Controls.Add(this.comboBoxTextDisplayTypeUni8);
            this.groupBoxEx2.Controls.Add(this.label41);
            this.groupBoxEx2.Controls.Add(this.comboBoxTextSpeedUni8);
            this.groupBoxEx2.Controls.Add(this.label40);
            this.groupBoxEx2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBoxEx2.Location = new System.Drawing.Point(6, 6);
            this.groupBoxEx2.Name = "groupBoxEx2";
            this.groupBoxEx2.Size = new System.Drawing.Size(243, 484);
            this.groupBoxEx2.TabIndex = 20;
            this.groupBoxEx2.TabStop = false;
            // 
            // buttonPlannerUni8
            // 
            this.buttonPlannerUni8.BackImage = null;
            this.buttonPlannerUni8.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Planner;
            this.buttonPlannerUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPlannerUni8.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlannerUni8.Image")));
            this.buttonPlannerUni8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPlannerUni8.Location = new System.Drawing.Point(15, 169);
            this.buttonPlannerUni8.Name = "buttonPlannerUni8";
            this.buttonPlannerUni8.Size = new System.Drawing.Size(62, 30);
            this.buttonPlannerUni8.TabIndex = 16;
            this.buttonPlannerUni8.Text = "&Planner";
            this.buttonPlannerUni8.UseVisualStyleBackColor = false;
            this.buttonPlannerUni8.Click += new System.EventHandler(this.buttonPlannerUni8_Click);
            // 
            // numTextBoxNoOfTimeToDisUni8
            // 
            this.numTextBoxNoOfTimeToDisUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxNoOfTimeToDisUni8.Location = new System.Drawing.Point(116, 128);
            this.numTextBoxNoOfTimeToDisUni8.MaximumValue = ((short)(999));
            this.numTextBoxNoOfTimeToDisUni8.MinimumValue = ((short)(1));
            this.numTextBoxNoOfTimeToDisUni8.Name = "numTextBoxNoOfTimeToDisUni8";
            this.numTextBoxNoOfTimeToDisUni8.NumValue = ((short)(1));
            this.numTextBoxNoOfTimeToDisUni8.Size = new System.Drawing.Size(26, 22);
            this.numTextBoxNoOfTimeToDisUni8.TabIndex = 15;
            // 
            // label42
            // 
            this.label42.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label42.Location = new System.Drawing.Point(12, 89);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(103, 28);
            this.label42.TabIndex = 7;
            this.label42.Text = "Image DisPlay Type";
            // 
            // comboBoxImageDisTypeUni8
            // 
            this.comboBoxImageDisTypeUni8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxImageDisTypeUni8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageDisTypeUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxImageDisTypeUni8.Items.AddRange(new object[] {
            "None",
            "Scroll",
            "Flash"});
            this.comboBoxImageDisTypeUni8.Location = new System.Drawing.Point(116, 89);
            this.comboBoxImageDisTypeUni8.Name = "comboBoxImageDisTypeUni8";
            this.comboBoxImageDisTypeUni8.Size = new System.Drawing.Size(123, 22);
            this.comboBoxImageDisTypeUni8.TabIndex = 5;
            // 
            // label43
            // 
            this.label43.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label43.Location = new System.Drawing.Point(12, 128);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(103, 28);
            this.label43.TabIndex = 4;
            this.label43.Text = "No. of Times To Display";
            // 
            // comboBoxTextDisplayTypeUni8
            // 
            this.comboBoxTextDisplayTypeUni8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxTextDisplayTypeUni8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextDisplayTypeUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxTextDisplayTypeUni8.Items.AddRange(new object[] {
            "None",
            "Slide",
            "Flash"});
            this.comboBoxTextDisplayTypeUni8.Location = new System.Drawing.Point(116, 55);
            this.comboBoxTextDisplayTypeUni8.Name = "comboBoxTextDisplayTypeUni8";
            this.comboBoxTextDisplayTypeUni8.Size = new System.Drawing.Size(123, 22);
            this.comboBoxTextDisplayTypeUni8.TabIndex = 3;
            // 
            // label41
            // 
            this.label41.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label41.Location = new System.Drawing.Point(12, 55);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(103, 28);
            this.label41.TabIndex = 2;
            this.label41.Text = "Text display Type";
            // 
            // comboBoxTextSpeedUni8
            // 
            this.comboBoxTextSpeedUni8.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxTextSpeedUni8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextSpeedUni8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxTextSpeedUni8.Location = new System.Drawing.Point(116, 21);
            this.comboBoxTextSpeedUni8.Name = "comboBoxTextSpeedUni8";
            this.comboBoxTextSpeedUni8.Size = new System.Drawing.Size(123, 22);
            this.comboBoxTextSpeedUni8.TabIndex = 1;
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label40.Location = new System.Drawing.Point(12, 21);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(103, 28);
            this.label40.TabIndex = 0;
            this.label40.Text = "Text Speed";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage2.Controls.Add(this.groupBox2);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(192, 75);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "UNI-9";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox2.Controls.Add(this.buttonClear);
            this.groupBox2.Controls.Add(this.textMediaSelectedImage6);
            this.groupBox2.Controls.Add(this.textMediaSelectedImage5);
            this.groupBox2.Controls.Add(this.textMediaSelectedImage4);
            this.groupBox2.Controls.Add(this.textMediaSelectedImage3);
            this.groupBox2.Controls.Add(this.textMediaSelectedImage2);
            this.groupBox2.Controls.Add(this.textMediaSelectedImage1);
            this.groupBox2.Controls.Add(this.textMediaType5);
            this.groupBox2.Controls.Add(this.textMediaType6);
            this.groupBox2.Controls.Add(this.textMediaType4);
            this.groupBox2.Controls.Add(this.textMediaType2);
            this.groupBox2.Controls.Add(this.textMediaType3);
            this.groupBox2.Controls.Add(this.textMediaType1);
            this.groupBox2.Controls.Add(this.btnSelectUrl);
            this.groupBox2.Controls.Add(this.pictureBoxImageNet4);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.comboBoxImageNoNet4);
            this.groupBox2.Controls.Add(this.label26);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.comboBoxSelImageFieldNo);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.buttonSearchNet4);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox2.Location = new System.Drawing.Point(255, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(449, 484);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            // 
            // buttonClear
            // 
            this.buttonClear.BackImage = null;
            this.buttonClear.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Clear;
            this.buttonClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonClear.Image")));
            this.buttonClear.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClear.Location = new System.Drawing.Point(341, 232);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(62, 30);
            this.buttonClear.TabIndex = 66;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // textMediaSelectedImage6
            // 
            this.textMediaSelectedImage6.Enabled = false;
            this.textMediaSelectedImage6.Location = new System.Drawing.Point(230, 451);
            this.textMediaSelectedImage6.Name = "textMediaSelectedImage6";
            this.textMediaSelectedImage6.ReadOnly = true;
            this.textMediaSelectedImage6.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage6.TabIndex = 65;
            // 
            // textMediaSelectedImage5
            // 
            this.textMediaSelectedImage5.Enabled = false;
            this.textMediaSelectedImage5.Location = new System.Drawing.Point(230, 424);
            this.textMediaSelectedImage5.Name = "textMediaSelectedImage5";
            this.textMediaSelectedImage5.ReadOnly = true;
            this.textMediaSelectedImage5.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage5.TabIndex = 64;
            // 
            // textMediaSelectedImage4
            // 
            this.textMediaSelectedImage4.Enabled = false;
            this.textMediaSelectedImage4.Location = new System.Drawing.Point(230, 397);
            this.textMediaSelectedImage4.Name = "textMediaSelectedImage4";
            this.textMediaSelectedImage4.ReadOnly = true;
            this.textMediaSelectedImage4.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage4.TabIndex = 63;
            // 
            // textMediaSelectedImage3
            // 
            this.textMediaSelectedImage3.Enabled = false;
            this.textMediaSelectedImage3.Location = new System.Drawing.Point(230, 370);
            this.textMediaSelectedImage3.Name = "textMediaSelectedImage3";
            this.textMediaSelectedImage3.ReadOnly = true;
            this.textMediaSelectedImage3.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage3.TabIndex = 62;
            // 
            // textMediaSelectedImage2
            // 
            this.textMediaSelectedImage2.Enabled = false;
            this.textMediaSelectedImage2.Location = new System.Drawing.Point(230, 343);
            this.textMediaSelectedImage2.Name = "textMediaSelectedImage2";
            this.textMediaSelectedImage2.ReadOnly = true;
            this.textMediaSelectedImage2.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage2.TabIndex = 59;
            // 
            // textMediaSelectedImage1
            // 
            this.textMediaSelectedImage1.Enabled = false;
            this.textMediaSelectedImage1.Location = new System.Drawing.Point(230, 316);
            this.textMediaSelectedImage1.Name = "textMediaSelectedImage1";
            this.textMediaSelectedImage1.ReadOnly = true;
            this.textMediaSelectedImage1.Size = new System.Drawing.Size(195, 21);
            this.textMediaSelectedImage1.TabIndex = 58;
            // 
            // textMediaType5
            // 
            this.textMediaType5.Enabled = false;
            this.textMediaType5.Location = new System.Drawing.Point(120, 424);
            this.textMediaType5.Name = "textMediaType5";
            this.textMediaType5.ReadOnly = true;
            this.textMediaType5.Size = new System.Drawing.Size(104, 21);
            this.textMediaType5.TabIndex = 56;
            // 
            // textMediaType6
            // 
            this.textMediaType6.Enabled = false;
            this.textMediaType6.Location = new System.Drawing.Point(120, 451);
            this.textMediaType6.Name = "textMediaType6";
            this.textMediaType6.ReadOnly = true;
            this.textMediaType6.Size = new System.Drawing.Size(104, 21);
            this.textMediaType6.TabIndex = 57;
            // 
            // textMediaType4
            // 
            this.textMediaType4.Enabled = false;
            this.textMediaType4.Location = new System.Drawing.Point(120, 397);
            this.textMediaType4.Name = "textMediaType4";
            this.textMediaType4.ReadOnly = true;
            this.textMediaType4.Size = new System.Drawing.Size(104, 21);
            this.textMediaType4.TabIndex = 55;
            // 
            // textMediaType2
            // 
            this.textMediaType2.Enabled = false;
            this.textMediaType2.Location = new System.Drawing.Point(120, 343);
            this.textMediaType2.Name = "textMediaType2";
            this.textMediaType2.ReadOnly = true;
            this.textMediaType2.Size = new System.Drawing.Size(104, 21);
            this.textMediaType2.TabIndex = 54;
            // 
            // textMediaType3
            // 
            this.textMediaType3.Enabled = false;
            this.textMediaType3.Location = new System.Drawing.Point(120, 370);
            this.textMediaType3.Name = "textMediaType3";
            this.textMediaType3.ReadOnly = true;
            this.textMediaType3.Size = new System.Drawing.Size(104, 21);
            this.textMediaType3.TabIndex = 54;
            // 
            // textMediaType1
            // 
            this.textMediaType1.Enabled = false;
            this.textMediaType1.Location = new System.Drawing.Point(120, 316);
            this.textMediaType1.Name = "textMediaType1";
            this.textMediaType1.ReadOnly = true;
            this.textMediaType1.Size = new System.Drawing.Size(104, 21);
            this.textMediaType1.TabIndex = 53;
            // 
            // btnSelectUrl
            // 
            this.btnSelectUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectUrl.BackImage = null;
            this.btnSelectUrl.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.btnSelectUrl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnSelectUrl.Image = ((System.Drawing.Image)(resources.GetObject("btnSelectUrl.Image")));
            this.btnSelectUrl.ImageSize = new System.Drawing.Size(62, 30);
            this.btnSelectUrl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSelectUrl.Location = new System.Drawing.Point(273, 232);
            this.btnSelectUrl.Name = "btnSelectUrl";
            this.btnSelectUrl.Size = new System.Drawing.Size(62, 30);
            this.btnSelectUrl.TabIndex = 52;
            this.btnSelectUrl.Text = "Select";
            this.btnSelectUrl.UseVisualStyleBackColor = false;
            this.btnSelectUrl.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // pictureBoxImageNet4
            // 
            this.pictureBoxImageNet4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxImageNet4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pictureBoxImageNet4.Location = new System.Drawing.Point(55, 89);
            this.pictureBoxImageNet4.Name = "pictureBoxImageNet4";
            this.pictureBoxImageNet4.Size = new System.Drawing.Size(212, 137);
            this.pictureBoxImageNet4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImageNet4.TabIndex = 24;
            this.pictureBoxImageNet4.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoImageSelectUrl);
            this.panel1.Controls.Add(this.rdoImageSelectImg);
            this.panel1.Location = new System.Drawing.Point(7, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(217, 234);
            this.panel1.TabIndex = 51;
            // 
            // rdoImageSelectUrl
            // 
            this.rdoImageSelectUrl.AutoSize = true;
            this.rdoImageSelectUrl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rdoImageSelectUrl.Location = new System.Drawing.Point(12, 192);
            this.rdoImageSelectUrl.Name = "rdoImageSelectUrl";
            this.rdoImageSelectUrl.Size = new System.Drawing.Size(49, 18);
            this.rdoImageSelectUrl.TabIndex = 50;
            this.rdoImageSelectUrl.Text = "URL";
            this.rdoImageSelectUrl.UseVisualStyleBackColor = true;
            this.rdoImageSelectUrl.CheckedChanged += new System.EventHandler(this.rdoImageSelectUrl_CheckedChanged);
            // 
            // rdoImageSelectImg
            // 
            this.rdoImageSelectImg.AutoSize = true;
            this.rdoImageSelectImg.Checked = true;
            this.rdoImageSelectImg.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.rdoImageSelectImg.Location = new System.Drawing.Point(13, 11);
            this.rdoImageSelectImg.Name = "rdoImageSelectImg";
            this.rdoImageSelectImg.Size = new System.Drawing.Size(83, 18);
            this.rdoImageSelectImg.TabIndex = 49;
            this.rdoImageSelectImg.TabStop = true;
            this.rdoImageSelectImg.Text = "Image No";
            this.rdoImageSelectImg.UseVisualStyleBackColor = true;
            this.rdoImageSelectImg.CheckedChanged += new System.EventHandler(this.rdoImageSelectImg_CheckedChanged);
            // 
            // label24
            // 
            this.label24.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label24.Location = new System.Drawing.Point(9, 453);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(105, 20);
            this.label24.TabIndex = 47;
            this.label24.Text = "Media #6";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxImageNoNet4
            // 
            this.comboBoxImageNoNet4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxImageNoNet4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageNoNet4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxImageNoNet4.Location = new System.Drawing.Point(230, 56);
            this.comboBoxImageNoNet4.Name = "comboBoxImageNoNet4";
            this.comboBoxImageNoNet4.Size = new System.Drawing.Size(173, 22);
            this.comboBoxImageNoNet4.TabIndex = 46;
            this.comboBoxImageNoNet4.SelectedIndexChanged += new System.EventHandler(this.comboBoxImageNoNet4_SelectedIndexChanged);
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label26.Location = new System.Drawing.Point(9, 343);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(105, 20);
            this.label26.TabIndex = 34;
            this.label26.Text = "Media #2";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label27
            // 
            this.label27.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label27.Location = new System.Drawing.Point(9, 398);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(105, 20);
            this.label27.TabIndex = 33;
            this.label27.Text = "Media #4";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label28
            // 
            this.label28.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label28.Location = new System.Drawing.Point(9, 425);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(105, 20);
            this.label28.TabIndex = 32;
            this.label28.Text = "Media #5";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label29
            // 
            this.label29.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label29.Location = new System.Drawing.Point(9, 370);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(105, 20);
            this.label29.TabIndex = 31;
            this.label29.Text = "Media #3";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label33.Location = new System.Drawing.Point(117, 284);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(107, 28);
            this.label33.TabIndex = 30;
            this.label33.Text = "Type";
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label30.Location = new System.Drawing.Point(230, 284);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(188, 28);
            this.label30.TabIndex = 30;
            this.label30.Text = "Selected Image No.";
            // 
            // label31
            // 
            this.label31.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label31.Location = new System.Drawing.Point(9, 316);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(105, 20);
            this.label31.TabIndex = 28;
            this.label31.Text = "Media #1";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxSelImageFieldNo
            // 
            this.comboBoxSelImageFieldNo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxSelImageFieldNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelImageFieldNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxSelImageFieldNo.ItemHeight = 15;
            this.comboBoxSelImageFieldNo.Items.AddRange(new object[] {
            "None",
            "Media #1",
            "Media #2",
            "Media #3",
            "Media #4",
            "Media #5",
            "Media #6"});
            this.comboBoxSelImageFieldNo.Location = new System.Drawing.Point(230, 27);
            this.comboBoxSelImageFieldNo.Name = "comboBoxSelImageFieldNo";
            this.comboBoxSelImageFieldNo.Size = new System.Drawing.Size(173, 21);
            this.comboBoxSelImageFieldNo.TabIndex = 27;
            this.comboBoxSelImageFieldNo.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelImageFieldNo_SelectedIndexChanged);
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label32.Location = new System.Drawing.Point(12, 27);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(175, 28);
            this.label32.TabIndex = 26;
            this.label32.Text = "Select Image Field No.";
            // 
            // buttonSearchNet4
            // 
            this.buttonSearchNet4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSearchNet4.BackImage = null;
            this.buttonSearchNet4.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Search;
            this.buttonSearchNet4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSearchNet4.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearchNet4.Image")));
            this.buttonSearchNet4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSearchNet4.Location = new System.Drawing.Point(273, 89);
            this.buttonSearchNet4.Name = "buttonSearchNet4";
            this.buttonSearchNet4.Size = new System.Drawing.Size(62, 30);
            this.buttonSearchNet4.TabIndex = 19;
            this.buttonSearchNet4.Text = "Search";
            this.buttonSearchNet4.UseVisualStyleBackColor = false;
            this.buttonSearchNet4.Click += new System.EventHandler(this.buttonSearchNet4_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.buttonPlanner);
            this.groupBox1.Controls.Add(this.numTextBoxNoOfTimeToDis);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.comboBoxImageDisType);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.comboBoxTextDisplayType);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.comboBoxTextSpeed);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(243, 484);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            // 
            // buttonPlanner
            // 
            this.buttonPlanner.BackImage = null;
            this.buttonPlanner.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Planner;
            this.buttonPlanner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPlanner.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlanner.Image")));
            this.buttonPlanner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPlanner.Location = new System.Drawing.Point(15, 169);
            this.buttonPlanner.Name = "buttonPlanner";
            this.buttonPlanner.Size = new System.Drawing.Size(62, 30);
            this.buttonPlanner.TabIndex = 16;
            this.buttonPlanner.Text = "&Planner";
            this.buttonPlanner.UseVisualStyleBackColor = false;
            this.buttonPlanner.Click += new System.EventHandler(this.buttonPlanner_Click);
            // 
            // numTextBoxNoOfTimeToDis
            // 
            this.numTextBoxNoOfTimeToDis.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxNoOfTimeToDis.Location = new System.Drawing.Point(116, 128);
            this.numTextBoxNoOfTimeToDis.MaximumValue = ((short)(999));
            this.numTextBoxNoOfTimeToDis.MinimumValue = ((short)(1));
            this.numTextBoxNoOfTimeToDis.Name = "numTextBoxNoOfTimeToDis";
            this.numTextBoxNoOfTimeToDis.NumValue = ((short)(1));
            this.numTextBoxNoOfTimeToDis.Size = new System.Drawing.Size(26, 22);
            this.numTextBoxNoOfTimeToDis.TabIndex = 15;
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label20.Location = new System.Drawing.Point(12, 89);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(103, 28);
            this.label20.TabIndex = 7;
            this.label20.Text = "Image DisPlay Type";
            // 
            // comboBoxImageDisType
            // 
            this.comboBoxImageDisType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxImageDisType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageDisType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxImageDisType.Items.AddRange(new object[] {
            "None",
            "Scroll",
            "Flash"});
            this.comboBoxImageDisType.Location = new System.Drawing.Point(116, 89);
            this.comboBoxImageDisType.Name = "comboBoxImageDisType";
            this.comboBoxImageDisType.Size = new System.Drawing.Size(123, 22);
            this.comboBoxImageDisType.TabIndex = 5;
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label21.Location = new System.Drawing.Point(12, 128);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(103, 28);
            this.label21.TabIndex = 4;
            this.label21.Text = "No. of Times To Display";
            // 
            // comboBoxTextDisplayType
            // 
            this.comboBoxTextDisplayType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxTextDisplayType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextDisplayType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxTextDisplayType.Items.AddRange(new object[] {
            "None",
            "Slide",
            "Flash"});
            this.comboBoxTextDisplayType.Location = new System.Drawing.Point(116, 55);
            this.comboBoxTextDisplayType.Name = "comboBoxTextDisplayType";
            this.comboBoxTextDisplayType.Size = new System.Drawing.Size(123, 22);
            this.comboBoxTextDisplayType.TabIndex = 3;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label22.Location = new System.Drawing.Point(12, 55);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(103, 28);
            this.label22.TabIndex = 2;
            this.label22.Text = "Text display Type";
            // 
            // comboBoxTextSpeed
            // 
            this.comboBoxTextSpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxTextSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTextSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxTextSpeed.Location = new System.Drawing.Point(116, 21);
            this.comboBoxTextSpeed.Name = "comboBoxTextSpeed";
            this.comboBoxTextSpeed.Size = new System.Drawing.Size(123, 22);
            this.comboBoxTextSpeed.TabIndex = 1;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label23.Location = new System.Drawing.Point(12, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(103, 28);
            this.label23.TabIndex = 0;
            this.label23.Text = "Text Speed";
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage1.Controls.Add(this.groupUni7);
            this.tabPage1.Controls.Add(this.groupImage);
            this.tabPage1.Controls.Add(this.groupSR2000);
            this.tabPage1.Controls.Add(this.groupAC4000);
            this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(721, 496);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "AC/BC/SR/UNI-7";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupUni7
            // 
            this.groupUni7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupUni7.Controls.Add(this.numTextBoxWaitTm1);
            this.groupUni7.Controls.Add(this.label10);
            this.groupUni7.Controls.Add(this.comboImgSp);
            this.groupUni7.Controls.Add(this.label9);
            this.groupUni7.Controls.Add(this.comboDisTp);
            this.groupUni7.Controls.Add(this.label8);
            this.groupUni7.Controls.Add(this.comboMovSpd);
            this.groupUni7.Controls.Add(this.label7);
            this.groupUni7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupUni7.Location = new System.Drawing.Point(6, 243);
            this.groupUni7.Name = "groupUni7";
            this.groupUni7.Size = new System.Drawing.Size(454, 123);
            this.groupUni7.TabIndex = 14;
            this.groupUni7.TabStop = false;
            this.groupUni7.Text = "UNI-3/UNI-5/UNI-7";
            // 
            // numTextBoxWaitTm1
            // 
            this.numTextBoxWaitTm1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxWaitTm1.Location = new System.Drawing.Point(389, 21);
            this.numTextBoxWaitTm1.MaximumValue = ((short)(999));
            this.numTextBoxWaitTm1.MinimumValue = ((short)(1));
            this.numTextBoxWaitTm1.Name = "numTextBoxWaitTm1";
            this.numTextBoxWaitTm1.NumValue = ((short)(1));
            this.numTextBoxWaitTm1.Size = new System.Drawing.Size(26, 22);
            this.numTextBoxWaitTm1.TabIndex = 15;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label10.Location = new System.Drawing.Point(12, 89);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(97, 28);
            this.label10.TabIndex = 7;
            this.label10.Text = "Image Change Speed";
            // 
            // comboImgSp
            // 
            this.comboImgSp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboImgSp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboImgSp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboImgSp.Items.AddRange(new object[] {
            "None",
            "Scroll",
            "Flash"});
            this.comboImgSp.Location = new System.Drawing.Point(111, 89);
            this.comboImgSp.Name = "comboImgSp";
            this.comboImgSp.Size = new System.Drawing.Size(123, 22);
            this.comboImgSp.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label9.Location = new System.Drawing.Point(240, 21);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(140, 28);
            this.label9.TabIndex = 4;
            this.label9.Text = "Text Waiting Time";
            // 
            // comboDisTp
            // 
            this.comboDisTp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboDisTp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDisTp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboDisTp.Items.AddRange(new object[] {
            "None",
            "Slide",
            "Flash"});
            this.comboDisTp.Location = new System.Drawing.Point(111, 55);
            this.comboDisTp.Name = "comboDisTp";
            this.comboDisTp.Size = new System.Drawing.Size(123, 22);
            this.comboDisTp.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(12, 55);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 28);
            this.label8.TabIndex = 2;
            this.label8.Text = "Text display Type";
            // 
            // comboMovSpd
            // 
            this.comboMovSpd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboMovSpd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMovSpd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboMovSpd.Items.AddRange(new object[] {
            "Fast",
            "Medium",
            "Slow",
            "Time",
            "Char"});
            this.comboMovSpd.Location = new System.Drawing.Point(111, 21);
            this.comboMovSpd.Name = "comboMovSpd";
            this.comboMovSpd.Size = new System.Drawing.Size(123, 22);
            this.comboMovSpd.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(12, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 28);
            this.label7.TabIndex = 0;
            this.label7.Text = "Text Move Speed";
            // 
            // groupImage
            // 
            this.groupImage.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupImage.Controls.Add(this.numTextBoxImage6);
            this.groupImage.Controls.Add(this.label11);
            this.groupImage.Controls.Add(this.comboNo);
            this.groupImage.Controls.Add(this.label19);
            this.groupImage.Controls.Add(this.numTextBoxImage2);
            this.groupImage.Controls.Add(this.numTextBoxImage3);
            this.groupImage.Controls.Add(this.numTextBoxImage4);
            this.groupImage.Controls.Add(this.numTextBoxImage5);
            this.groupImage.Controls.Add(this.numTextBoxImage1);
            this.groupImage.Controls.Add(this.label18);
            this.groupImage.Controls.Add(this.label17);
            this.groupImage.Controls.Add(this.label16);
            this.groupImage.Controls.Add(this.label15);
            this.groupImage.Controls.Add(this.label14);
            this.groupImage.Controls.Add(this.label12);
            this.groupImage.Controls.Add(this.comboImageNo);
            this.groupImage.Controls.Add(this.label13);
            this.groupImage.Controls.Add(this.pictureBoxImage);
            this.groupImage.Controls.Add(this.btnSearch);
            this.groupImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupImage.Location = new System.Drawing.Point(466, 6);
            this.groupImage.Name = "groupImage";
            this.groupImage.Size = new System.Drawing.Size(236, 484);
            this.groupImage.TabIndex = 18;
            this.groupImage.TabStop = false;
            this.groupImage.Text = "Image for Uni-7";
            // 
            // numTextBoxImage6
            // 
            this.numTextBoxImage6.Enabled = false;
            this.numTextBoxImage6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxImage6.Location = new System.Drawing.Point(127, 447);
            this.numTextBoxImage6.MaximumValue = ((short)(999));
            this.numTextBoxImage6.Name = "numTextBoxImage6";
            this.numTextBoxImage6.Size = new System.Drawing.Size(93, 22);
            this.numTextBoxImage6.TabIndex = 48;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(42, 447);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(79, 20);
            this.label11.TabIndex = 47;
            this.label11.Text = "Image #6";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboNo
            // 
            this.comboNo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboNo.Location = new System.Drawing.Point(102, 59);
            this.comboNo.Name = "comboNo";
            this.comboNo.Size = new System.Drawing.Size(123, 22);
            this.comboNo.TabIndex = 46;
            this.comboNo.SelectedIndexChanged += new System.EventHandler(this.comboNo_SelectedIndexChanged);
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(12, 59);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(91, 28);
            this.label19.TabIndex = 45;
            this.label19.Text = "Image No";
            // 
            // numTextBoxImage2
            // 
            this.numTextBoxImage2.Enabled = false;
            this.numTextBoxImage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxImage2.Location = new System.Drawing.Point(127, 337);
            this.numTextBoxImage2.MaximumValue = ((short)(999));
            this.numTextBoxImage2.Name = "numTextBoxImage2";
            this.numTextBoxImage2.Size = new System.Drawing.Size(93, 22);
            this.numTextBoxImage2.TabIndex = 44;
            // 
            // numTextBoxImage3
            // 
            this.numTextBoxImage3.Enabled = false;
            this.numTextBoxImage3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxImage3.Location = new System.Drawing.Point(127, 364);
            this.numTextBoxImage3.MaximumValue = ((short)(999));
            this.numTextBoxImage3.Name = "numTextBoxImage3";
            this.numTextBoxImage3.Size = new System.Drawing.Size(93, 22);
            this.numTextBoxImage3.TabIndex = 43;
            // 
            // numTextBoxImage4
            // 
            this.numTextBoxImage4.Enabled = false;
            this.numTextBoxImage4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxImage4.Location = new System.Drawing.Point(127, 392);
            this.numTextBoxImage4.MaximumValue = ((short)(999));
            this.numTextBoxImage4.Name = "numTextBoxImage4";
            this.numTextBoxImage4.Size = new System.Drawing.Size(93, 22);
            this.numTextBoxImage4.TabIndex = 42;
            // 
            // numTextBoxImage5
            // 
            this.numTextBoxImage5.Enabled = false;
            this.numTextBoxImage5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxImage5.Location = new System.Drawing.Point(127, 419);
            this.numTextBoxImage5.MaximumValue = ((short)(999));
            this.numTextBoxImage5.Name = "numTextBoxImage5";
            this.numTextBoxImage5.Size = new System.Drawing.Size(93, 22);
            this.numTextBoxImage5.TabIndex = 41;
            // 
            // numTextBoxImage1
            // 
            this.numTextBoxImage1.Enabled = false;
            this.numTextBoxImage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxImage1.Location = new System.Drawing.Point(127, 310);
            this.numTextBoxImage1.MaximumValue = ((short)(999));
            this.numTextBoxImage1.Name = "numTextBoxImage1";
            this.numTextBoxImage1.Size = new System.Drawing.Size(93, 22);
            this.numTextBoxImage1.TabIndex = 40;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label18.Location = new System.Drawing.Point(42, 337);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(79, 20);
            this.label18.TabIndex = 34;
            this.label18.Text = "Image #2";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label17.Location = new System.Drawing.Point(42, 392);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(79, 20);
            this.label17.TabIndex = 33;
            this.label17.Text = "Image #4";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(42, 419);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(79, 20);
            this.label16.TabIndex = 32;
            this.label16.Text = "Image #5";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(42, 364);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(79, 20);
            this.label15.TabIndex = 31;
            this.label15.Text = "Image #3";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(127, 275);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(105, 28);
            this.label14.TabIndex = 30;
            this.label14.Text = "Selected ImageNo";
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label12.Location = new System.Drawing.Point(42, 310);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(79, 20);
            this.label12.TabIndex = 28;
            this.label12.Text = "Image #1";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboImageNo
            // 
            this.comboImageNo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboImageNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboImageNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboImageNo.ItemHeight = 15;
            this.comboImageNo.Items.AddRange(new object[] {
            "None",
            "Image #1",
            "Image #2",
            "Image #3",
            "Image #4",
            "Image #5",
            "Image #6"});
            this.comboImageNo.Location = new System.Drawing.Point(102, 27);
            this.comboImageNo.Name = "comboImageNo";
            this.comboImageNo.Size = new System.Drawing.Size(123, 21);
            this.comboImageNo.TabIndex = 27;
            this.comboImageNo.SelectedIndexChanged += new System.EventHandler(this.comboImageNo_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(12, 27);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(91, 28);
            this.label13.TabIndex = 26;
            this.label13.Text = "Image #No";
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pictureBoxImage.Location = new System.Drawing.Point(12, 128);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(212, 137);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxImage.TabIndex = 24;
            this.pictureBoxImage.TabStop = false;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSearch.BackImage = null;
            this.btnSearch.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Search;
            this.btnSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSearch.Location = new System.Drawing.Point(162, 90);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(62, 30);
            this.btnSearch.TabIndex = 19;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // groupSR2000
            // 
            this.groupSR2000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupSR2000.Controls.Add(this.comboBoxNoTimeFlash);
            this.groupSR2000.Controls.Add(this.label5);
            this.groupSR2000.Controls.Add(this.comboBoxSize);
            this.groupSR2000.Controls.Add(this.label6);
            this.groupSR2000.Controls.Add(this.comboBoxSpeed);
            this.groupSR2000.Controls.Add(this.label4);
            this.groupSR2000.Controls.Add(this.comboBoxDisplay);
            this.groupSR2000.Controls.Add(this.label3);
            this.groupSR2000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupSR2000.Location = new System.Drawing.Point(6, 135);
            this.groupSR2000.Name = "groupSR2000";
            this.groupSR2000.Size = new System.Drawing.Size(454, 102);
            this.groupSR2000.TabIndex = 11;
            this.groupSR2000.TabStop = false;
            this.groupSR2000.Text = "SR-2000 Alpha";
            // 
            // comboBoxNoTimeFlash
            // 
            this.comboBoxNoTimeFlash.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxNoTimeFlash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNoTimeFlash.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxNoTimeFlash.ItemHeight = 15;
            this.comboBoxNoTimeFlash.Items.AddRange(new object[] {
            "Do not flash",
            "once",
            "2 times",
            "3 times",
            "4 times",
            "5 times",
            "6 times",
            "7 times",
            "8 times",
            "9 times"});
            this.comboBoxNoTimeFlash.Location = new System.Drawing.Point(326, 57);
            this.comboBoxNoTimeFlash.Name = "comboBoxNoTimeFlash";
            this.comboBoxNoTimeFlash.Size = new System.Drawing.Size(123, 21);
            this.comboBoxNoTimeFlash.TabIndex = 21;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(240, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 28);
            this.label5.TabIndex = 22;
            this.label5.Text = "No. Times To Flash";
            // 
            // comboBoxSize
            // 
            this.comboBoxSize.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxSize.ItemHeight = 15;
            this.comboBoxSize.Items.AddRange(new object[] {
            "Standard",
            "Enlarged"});
            this.comboBoxSize.Location = new System.Drawing.Point(326, 27);
            this.comboBoxSize.Name = "comboBoxSize";
            this.comboBoxSize.Size = new System.Drawing.Size(123, 21);
            this.comboBoxSize.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(240, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 20);
            this.label6.TabIndex = 20;
            this.label6.Text = "Size";
            // 
            // comboBoxSpeed
            // 
            this.comboBoxSpeed.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSpeed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxSpeed.ItemHeight = 15;
            this.comboBoxSpeed.Items.AddRange(new object[] {
            "Fast",
            "Medium",
            "Slow"});
            this.comboBoxSpeed.Location = new System.Drawing.Point(111, 57);
            this.comboBoxSpeed.Name = "comboBoxSpeed";
            this.comboBoxSpeed.Size = new System.Drawing.Size(123, 21);
            this.comboBoxSpeed.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(12, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 19);
            this.label4.TabIndex = 18;
            this.label4.Text = "Speed";
            // 
            // comboBoxDisplay
            // 
            this.comboBoxDisplay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxDisplay.ItemHeight = 15;
            this.comboBoxDisplay.Items.AddRange(new object[] {
            "Flash",
            "Scroll"});
            this.comboBoxDisplay.Location = new System.Drawing.Point(111, 27);
            this.comboBoxDisplay.Name = "comboBoxDisplay";
            this.comboBoxDisplay.Size = new System.Drawing.Size(123, 21);
            this.comboBoxDisplay.TabIndex = 15;
            this.comboBoxDisplay.SelectedIndexChanged += new System.EventHandler(this.comboBoxDisplay_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(12, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 20);
            this.label3.TabIndex = 16;
            this.label3.Text = "Display";
            // 
            // groupAC4000
            // 
            this.groupAC4000.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupAC4000.Controls.Add(this.numTextStartTime);
            this.groupAC4000.Controls.Add(this.labelStartTime);
            this.groupAC4000.Controls.Add(this.labelTime);
            this.groupAC4000.Controls.Add(this.checkBoxConsecutive);
            this.groupAC4000.Controls.Add(this.comboDisplayMode);
            this.groupAC4000.Controls.Add(this.labelDisplayMode);
            this.groupAC4000.Controls.Add(this.labelDisplayDay);
            this.groupAC4000.Controls.Add(this.comboDisplayDay);
            this.groupAC4000.Controls.Add(this.labelEndTime);
            this.groupAC4000.Controls.Add(this.numTextEndTime);
            this.groupAC4000.Controls.Add(this.checkBoxReverse);
            this.groupAC4000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupAC4000.Location = new System.Drawing.Point(6, 6);
            this.groupAC4000.Name = "groupAC4000";
            this.groupAC4000.Size = new System.Drawing.Size(454, 123);
            this.groupAC4000.TabIndex = 10;
            this.groupAC4000.TabStop = false;
            this.groupAC4000.Text = "AC4000/BC4000";
            // 
            // numTextStartTime
            // 
            this.numTextStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextStartTime.Location = new System.Drawing.Point(354, 34);
            this.numTextStartTime.MaximumValue = ((short)(23));
            this.numTextStartTime.Name = "numTextStartTime";
            this.numTextStartTime.Size = new System.Drawing.Size(22, 22);
            this.numTextStartTime.TabIndex = 11;
            // 
            // labelStartTime
            // 
            this.labelStartTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelStartTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStartTime.Location = new System.Drawing.Point(338, 14);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(40, 19);
            this.labelStartTime.TabIndex = 18;
            this.labelStartTime.Text = "Start";
            // 
            // labelTime
            // 
            this.labelTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTime.Location = new System.Drawing.Point(251, 34);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(99, 32);
            this.labelTime.TabIndex = 17;
            this.labelTime.Text = "Times (hour)";
            // 
            // checkBoxConsecutive
            // 
            this.checkBoxConsecutive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxConsecutive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxConsecutive.Location = new System.Drawing.Point(243, 69);
            this.checkBoxConsecutive.Name = "checkBoxConsecutive";
            this.checkBoxConsecutive.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxConsecutive.Size = new System.Drawing.Size(184, 18);
            this.checkBoxConsecutive.TabIndex = 15;
            this.checkBoxConsecutive.Text = "Consecutive Message?";
            // 
            // comboDisplayMode
            // 
            this.comboDisplayMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDisplayMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboDisplayMode.ItemHeight = 15;
            this.comboDisplayMode.Items.AddRange(new object[] {
            "Display OFF",
            "Scroll 1",
            "Scroll 2",
            "Scroll 3",
            "Flash 1",
            "Flash 2",
            "Flash 3"});
            this.comboDisplayMode.Location = new System.Drawing.Point(111, 34);
            this.comboDisplayMode.Name = "comboDisplayMode";
            this.comboDisplayMode.Size = new System.Drawing.Size(123, 21);
            this.comboDisplayMode.TabIndex = 9;
            // 
            // labelDisplayMode
            // 
            this.labelDisplayMode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDisplayMode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDisplayMode.Location = new System.Drawing.Point(12, 34);
            this.labelDisplayMode.Name = "labelDisplayMode";
            this.labelDisplayMode.Size = new System.Drawing.Size(93, 37);
            this.labelDisplayMode.TabIndex = 14;
            this.labelDisplayMode.Text = "Display Mode";
            // 
            // labelDisplayDay
            // 
            this.labelDisplayDay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDisplayDay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDisplayDay.Location = new System.Drawing.Point(12, 71);
            this.labelDisplayDay.Name = "labelDisplayDay";
            this.labelDisplayDay.Size = new System.Drawing.Size(93, 45);
            this.labelDisplayDay.TabIndex = 12;
            this.labelDisplayDay.Text = "Display Day";
            // 
            // comboDisplayDay
            // 
            this.comboDisplayDay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboDisplayDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDisplayDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboDisplayDay.ItemHeight = 15;
            this.comboDisplayDay.Items.AddRange(new object[] {
            "Every Day",
            "Sunday",
            "Monday",
            "Tuesday",
            "Wednesday",
            "Thursday",
            "Friday",
            "Saturday"});
            this.comboDisplayDay.Location = new System.Drawing.Point(111, 69);
            this.comboDisplayDay.Name = "comboDisplayDay";
            this.comboDisplayDay.Size = new System.Drawing.Size(123, 21);
            this.comboDisplayDay.TabIndex = 10;
            // 
            // labelEndTime
            // 
            this.labelEndTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelEndTime.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelEndTime.Location = new System.Drawing.Point(386, 14);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(33, 19);
            this.labelEndTime.TabIndex = 19;
            this.labelEndTime.Text = "End";
            // 
            // numTextEndTime
            // 
            this.numTextEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextEndTime.Location = new System.Drawing.Point(389, 34);
            this.numTextEndTime.MaximumValue = ((short)(23));
            this.numTextEndTime.Name = "numTextEndTime";
            this.numTextEndTime.Size = new System.Drawing.Size(23, 22);
            this.numTextEndTime.TabIndex = 13;
            // 
            // checkBoxReverse
            // 
            this.checkBoxReverse.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxReverse.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxReverse.Location = new System.Drawing.Point(243, 98);
            this.checkBoxReverse.Name = "checkBoxReverse";
            this.checkBoxReverse.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.checkBoxReverse.Size = new System.Drawing.Size(179, 18);
            this.checkBoxReverse.TabIndex = 16;
            this.checkBoxReverse.Text = "Use Reverse Font?";
            // 
            // tabEx1
            // 
            this.tabEx1.Controls.Add(this.tabPage1);
            this.tabEx1.Controls.Add(this.tabPage2);
            this.tabEx1.Controls.Add(this.tabPage3);
            this.tabEx1.Controls.Add(this.tabPage4);
            this.tabEx1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.tabEx1.ItemSize = new System.Drawing.Size(0, 17);
            this.tabEx1.Location = new System.Drawing.Point(8, 144);
            this.tabEx1.Name = "tabEx1";
            this.tabEx1.SelectedIndex = 0;
            this.tabEx1.Size = new System.Drawing.Size(729, 521);
            this.tabEx1.TabIndex = 19;
            this.tabEx1.SelectedIndexChanged += new System.EventHandler(this.tabEx1_SelectedIndexChanged);
            // 
            // EditScrollMsg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.tabEx1);
            this.Controls.Add(this.numTextMessageNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxMsg);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditScrollMsg";
            this.ShowInTaskbar = false;
            this.Text = "Edit Advertising Message";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditScrollMsg_FormClosed);
            this.Load += new System.EventHandler(this.EditScrollMsg_Load);
            this.tabPage4.ResumeLayout(false);
            this.groupBoxEx3.ResumeLayout(false);
            this.groupBoxEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageUni10)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBoxEx4.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBoxEx1.ResumeLayout(false);
            this.groupBoxEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageUni8)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBoxEx2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImageNet4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupUni7.ResumeLayout(false);
            this.groupImage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.groupSR2000.ResumeLayout(false);
            this.groupAC4000.ResumeLayout(false);
            this.tabEx1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
