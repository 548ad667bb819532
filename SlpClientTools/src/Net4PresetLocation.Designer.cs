namespace Teltavik.Slp.SlpClientTools
{
    partial class Net4PresetLocation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Net4PresetLocation));
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextBoxAreaPosX = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextBoxAreaPosY = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextBoxAreaWidth = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextBoxAreaHeight = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextBoxGridWidth = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.numTextBoxGridHeight = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.comboBoxLocation = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.panelLower = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelFunction = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelSubTotal = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelOperator = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelSelfService = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelSelfServicePlu = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelMain = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelRight = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelSelfServiceSearch = new Teltavik.Slp.SlpClientTools.Net4PresetLocationPanel();
            this.panelArea = new System.Windows.Forms.Panel();
            this.panelArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonSave.Location = new System.Drawing.Point(16, 8);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 22;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonClose.Location = new System.Drawing.Point(763, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 23;
            this.buttonClose.Text = "Save";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(370, 520);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(183, 14);
            this.label1.TabIndex = 24;
            this.label1.Text = "Key Area Original Position(X)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(370, 549);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(182, 14);
            this.label2.TabIndex = 25;
            this.label2.Text = "Key Area Original Position(Y)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(370, 578);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 14);
            this.label3.TabIndex = 26;
            this.label3.Text = "Key Area Width";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(370, 607);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 14);
            this.label4.TabIndex = 27;
            this.label4.Text = "Key Area Height";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.Location = new System.Drawing.Point(370, 636);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 14);
            this.label5.TabIndex = 28;
            this.label5.Text = "Grid Width Per Key";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(370, 665);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(126, 14);
            this.label6.TabIndex = 29;
            this.label6.Text = "Grid Height Per Key";
            // 
            // numTextBoxAreaPosX
            // 
            this.numTextBoxAreaPosX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxAreaPosX.Location = new System.Drawing.Point(634, 521);
            this.numTextBoxAreaPosX.MaximumValue = 1278;
            this.numTextBoxAreaPosX.Name = "numTextBoxAreaPosX";
            this.numTextBoxAreaPosX.NumValue = 3;
            this.numTextBoxAreaPosX.Size = new System.Drawing.Size(115, 22);
            this.numTextBoxAreaPosX.TabIndex = 78;
            this.numTextBoxAreaPosX.Leave += new System.EventHandler(this.numTextBoxAreaPosX_Leave);
            // 
            // numTextBoxAreaPosY
            // 
            this.numTextBoxAreaPosY.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxAreaPosY.Location = new System.Drawing.Point(634, 550);
            this.numTextBoxAreaPosY.MaximumValue = 798;
            this.numTextBoxAreaPosY.Name = "numTextBoxAreaPosY";
            this.numTextBoxAreaPosY.Size = new System.Drawing.Size(115, 22);
            this.numTextBoxAreaPosY.TabIndex = 79;
            this.numTextBoxAreaPosY.Leave += new System.EventHandler(this.numTextBoxAreaPosX_Leave);
            // 
            // numTextBoxAreaWidth
            // 
            this.numTextBoxAreaWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxAreaWidth.Location = new System.Drawing.Point(634, 579);
            this.numTextBoxAreaWidth.MaximumValue = 794;
            this.numTextBoxAreaWidth.MinimumValue = 1;
            this.numTextBoxAreaWidth.Name = "numTextBoxAreaWidth";
            this.numTextBoxAreaWidth.NumValue = 3;
            this.numTextBoxAreaWidth.Size = new System.Drawing.Size(115, 22);
            this.numTextBoxAreaWidth.TabIndex = 80;
            this.numTextBoxAreaWidth.Leave += new System.EventHandler(this.numTextBoxAreaPosX_Leave);
            // 
            // numTextBoxAreaHeight
            // 
            this.numTextBoxAreaHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxAreaHeight.Location = new System.Drawing.Point(634, 608);
            this.numTextBoxAreaHeight.MaximumValue = 462;
            this.numTextBoxAreaHeight.MinimumValue = 1;
            this.numTextBoxAreaHeight.Name = "numTextBoxAreaHeight";
            this.numTextBoxAreaHeight.NumValue = 3;
            this.numTextBoxAreaHeight.Size = new System.Drawing.Size(115, 22);
            this.numTextBoxAreaHeight.TabIndex = 81;
            this.numTextBoxAreaHeight.Leave += new System.EventHandler(this.numTextBoxAreaPosX_Leave);
            // 
            // numTextBoxGridWidth
            // 
            this.numTextBoxGridWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxGridWidth.Location = new System.Drawing.Point(634, 636);
            this.numTextBoxGridWidth.MaximumValue = 794;
            this.numTextBoxGridWidth.MinimumValue = 1;
            this.numTextBoxGridWidth.Name = "numTextBoxGridWidth";
            this.numTextBoxGridWidth.NumValue = 1;
            this.numTextBoxGridWidth.Size = new System.Drawing.Size(115, 22);
            this.numTextBoxGridWidth.TabIndex = 82;
            this.numTextBoxGridWidth.Leave += new System.EventHandler(this.numTextBoxAreaPosX_Leave);
            // 
            // numTextBoxGridHeight
            // 
            this.numTextBoxGridHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextBoxGridHeight.Location = new System.Drawing.Point(634, 666);
            this.numTextBoxGridHeight.MaximumValue = 354;
            this.numTextBoxGridHeight.MinimumValue = 1;
            this.numTextBoxGridHeight.Name = "numTextBoxGridHeight";
            this.numTextBoxGridHeight.NumValue = 1;
            this.numTextBoxGridHeight.Size = new System.Drawing.Size(115, 22);
            this.numTextBoxGridHeight.TabIndex = 83;
            this.numTextBoxGridHeight.Leave += new System.EventHandler(this.numTextBoxAreaPosX_Leave);
            // 
            // checkBoxActive
            // 
            this.checkBoxActive.AutoSize = true;
            this.checkBoxActive.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.checkBoxActive.Location = new System.Drawing.Point(373, 689);
            this.checkBoxActive.Name = "checkBoxActive";
            this.checkBoxActive.Size = new System.Drawing.Size(64, 18);
            this.checkBoxActive.TabIndex = 84;
            this.checkBoxActive.Text = "Active";
            this.checkBoxActive.UseVisualStyleBackColor = true;
            this.checkBoxActive.CheckStateChanged += new System.EventHandler(this.numTextBoxAreaPosX_Leave);
            // 
            // comboBoxLocation
            // 
            this.comboBoxLocation.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBoxLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxLocation.FormattingEnabled = true;
            this.comboBoxLocation.Location = new System.Drawing.Point(16, 520);
            this.comboBoxLocation.Name = "comboBoxLocation";
            this.comboBoxLocation.Size = new System.Drawing.Size(250, 22);
            this.comboBoxLocation.TabIndex = 85;
            this.comboBoxLocation.SelectedIndexChanged += new System.EventHandler(this.comboBoxLocation_SelectedIndexChanged);
            // 
            // panelLower
            // 
            this.panelLower.BackColor = System.Drawing.SystemColors.Control;
            this.panelLower.CanMove = false;
            this.panelLower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelLower.IsFocused = false;
            this.panelLower.Location = new System.Drawing.Point(202, 24);
            this.panelLower.Name = "panelLower";
            this.panelLower.Size = new System.Drawing.Size(77, 65);
            this.panelLower.TabIndex = 1;
            this.panelLower.Tag = "exception";
            this.panelLower.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelLower.Click += new System.EventHandler(this.panelLower_Click);
            this.panelLower.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLower_Paint);
            this.panelLower.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelLower.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelFunction
            // 
            this.panelFunction.BackColor = System.Drawing.SystemColors.Control;
            this.panelFunction.CanMove = false;
            this.panelFunction.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelFunction.IsFocused = false;
            this.panelFunction.Location = new System.Drawing.Point(298, 24);
            this.panelFunction.Name = "panelFunction";
            this.panelFunction.Size = new System.Drawing.Size(77, 65);
            this.panelFunction.TabIndex = 2;
            this.panelFunction.Tag = "exception";
            this.panelFunction.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelFunction.Click += new System.EventHandler(this.panelFunction_Click);
            this.panelFunction.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelFunction.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelSubTotal
            // 
            this.panelSubTotal.BackColor = System.Drawing.SystemColors.Control;
            this.panelSubTotal.CanMove = false;
            this.panelSubTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelSubTotal.IsFocused = false;
            this.panelSubTotal.Location = new System.Drawing.Point(17, 124);
            this.panelSubTotal.Name = "panelSubTotal";
            this.panelSubTotal.Size = new System.Drawing.Size(77, 65);
            this.panelSubTotal.TabIndex = 3;
            this.panelSubTotal.Tag = "exception";
            this.panelSubTotal.Visible = false;
            this.panelSubTotal.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelSubTotal.Click += new System.EventHandler(this.panelSubTotal_Click);
            this.panelSubTotal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelSubTotal.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelOperator
            // 
            this.panelOperator.BackColor = System.Drawing.SystemColors.Control;
            this.panelOperator.CanMove = false;
            this.panelOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelOperator.IsFocused = false;
            this.panelOperator.Location = new System.Drawing.Point(110, 124);
            this.panelOperator.Name = "panelOperator";
            this.panelOperator.Size = new System.Drawing.Size(77, 65);
            this.panelOperator.TabIndex = 4;
            this.panelOperator.Tag = "exception";
            this.panelOperator.Visible = false;
            this.panelOperator.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelOperator.Click += new System.EventHandler(this.panelOperator_Click);
            this.panelOperator.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelOperator.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelSelfService
            // 
            this.panelSelfService.BackColor = System.Drawing.SystemColors.Control;
            this.panelSelfService.CanMove = false;
            this.panelSelfService.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelSelfService.IsFocused = false;
            this.panelSelfService.Location = new System.Drawing.Point(202, 124);
            this.panelSelfService.Name = "panelSelfService";
            this.panelSelfService.Size = new System.Drawing.Size(77, 65);
            this.panelSelfService.TabIndex = 5;
            this.panelSelfService.Tag = "exception";
            this.panelSelfService.Visible = false;
            this.panelSelfService.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelSelfService.Click += new System.EventHandler(this.panelSelfService_Click);
            this.panelSelfService.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelSelfService.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelSelfServicePlu
            // 
            this.panelSelfServicePlu.BackColor = System.Drawing.SystemColors.Control;
            this.panelSelfServicePlu.CanMove = false;
            this.panelSelfServicePlu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelSelfServicePlu.IsFocused = false;
            this.panelSelfServicePlu.Location = new System.Drawing.Point(298, 124);
            this.panelSelfServicePlu.Name = "panelSelfServicePlu";
            this.panelSelfServicePlu.Size = new System.Drawing.Size(77, 65);
            this.panelSelfServicePlu.TabIndex = 6;
            this.panelSelfServicePlu.Tag = "exception";
            this.panelSelfServicePlu.Visible = false;
            this.panelSelfServicePlu.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelSelfServicePlu.Click += new System.EventHandler(this.panelSelfServicePlu_Click);
            this.panelSelfServicePlu.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelSelfServicePlu.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.SystemColors.Control;
            this.panelMain.CanMove = false;
            this.panelMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelMain.IsFocused = false;
            this.panelMain.Location = new System.Drawing.Point(17, 24);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(77, 65);
            this.panelMain.TabIndex = 0;
            this.panelMain.Tag = "exception";
            this.panelMain.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelMain.Click += new System.EventHandler(this.panelMain_Click);
            this.panelMain.Paint += new System.Windows.Forms.PaintEventHandler(this.panelMain_Paint);
            this.panelMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelMain.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.SystemColors.Control;
            this.panelRight.CanMove = false;
            this.panelRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelRight.IsFocused = false;
            this.panelRight.Location = new System.Drawing.Point(110, 24);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(77, 65);
            this.panelRight.TabIndex = 1;
            this.panelRight.Tag = "exception";
            this.panelRight.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelRight.Click += new System.EventHandler(this.panelRight_Click);
            this.panelRight.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRight_Paint);
            this.panelRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelRight.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelSelfServiceSearch
            // 
            this.panelSelfServiceSearch.BackColor = System.Drawing.SystemColors.Control;
            this.panelSelfServiceSearch.CanMove = false;
            this.panelSelfServiceSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelSelfServiceSearch.IsFocused = false;
            this.panelSelfServiceSearch.Location = new System.Drawing.Point(17, 215);
            this.panelSelfServiceSearch.Name = "panelSelfServiceSearch";
            this.panelSelfServiceSearch.Size = new System.Drawing.Size(77, 65);
            this.panelSelfServiceSearch.TabIndex = 7;
            this.panelSelfServiceSearch.Tag = "exception";
            this.panelSelfServiceSearch.Visible = false;
            this.panelSelfServiceSearch.SizeChanged += new System.EventHandler(this.panelMain_SizeChanged);
            this.panelSelfServiceSearch.Click += new System.EventHandler(this.panelSelfServiceSearch_Click);
            this.panelSelfServiceSearch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelMain_MouseUp);
            this.panelSelfServiceSearch.Move += new System.EventHandler(this.panelMain_Move);
            // 
            // panelArea
            // 
            this.panelArea.AutoScroll = true;
            this.panelArea.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArea.Controls.Add(this.panelSelfServiceSearch);
            this.panelArea.Controls.Add(this.panelRight);
            this.panelArea.Controls.Add(this.panelMain);
            this.panelArea.Controls.Add(this.panelSelfServicePlu);
            this.panelArea.Controls.Add(this.panelSelfService);
            this.panelArea.Controls.Add(this.panelOperator);
            this.panelArea.Controls.Add(this.panelSubTotal);
            this.panelArea.Controls.Add(this.panelFunction);
            this.panelArea.Controls.Add(this.panelLower);
            this.panelArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelArea.Location = new System.Drawing.Point(16, 46);
            this.panelArea.Name = "panelArea";
            this.panelArea.Size = new System.Drawing.Size(800, 465);
            this.panelArea.TabIndex = 21;
            this.panelArea.Tag = "exception";
            this.panelArea.Paint += new System.Windows.Forms.PaintEventHandler(this.panelArea_Paint);
            // 
            // Net4PresetLocation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(846, 718);
            this.Controls.Add(this.comboBoxLocation);
            this.Controls.Add(this.checkBoxActive);
            this.Controls.Add(this.numTextBoxGridHeight);
            this.Controls.Add(this.numTextBoxGridWidth);
            this.Controls.Add(this.numTextBoxAreaHeight);
            this.Controls.Add(this.numTextBoxAreaWidth);
            this.Controls.Add(this.numTextBoxAreaPosY);
            this.Controls.Add(this.numTextBoxAreaPosX);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.panelArea);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Net4PresetLocation";
            this.ShowInTaskbar = false;
            this.Text = "Preset Location";
            this.Load += new System.EventHandler(this.Net4PresetLocation_Load);
            this.Shown += new System.EventHandler(this.Net4PresetLocation_Shown);
            this.panelArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
        private NumTextBoxCtrl numTextBoxAreaPosX;
        private NumTextBoxCtrl numTextBoxAreaPosY;
        private NumTextBoxCtrl numTextBoxAreaWidth;
        private NumTextBoxCtrl numTextBoxAreaHeight;
        private NumTextBoxCtrl numTextBoxGridWidth;
        private NumTextBoxCtrl numTextBoxGridHeight;
        private System.Windows.Forms.CheckBox checkBoxActive;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxLocation;
        private Net4PresetLocationPanel panelLower;
        private Net4PresetLocationPanel panelFunction;
        private Net4PresetLocationPanel panelSubTotal;
        private Net4PresetLocationPanel panelOperator;
        private Net4PresetLocationPanel panelSelfService;
        private Net4PresetLocationPanel panelSelfServicePlu;
        private Net4PresetLocationPanel panelMain;
        private Net4PresetLocationPanel panelRight;
        private Net4PresetLocationPanel panelSelfServiceSearch;
        private System.Windows.Forms.Panel panelArea;
    }
}
