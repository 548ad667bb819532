namespace Teltavik.Slp.SlpClientTools
{
    partial class EditUni8Image
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelSize;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
        private System.Windows.Forms.TextBox textBoxName;
        private Teltavik.Slp.SlpClientTools.NumTextBoxCtrl numTextImageNo;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private System.Windows.Forms.Panel panelmain;
        private System.Windows.Forms.PictureBox pictureBoxImage;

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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUni8Image));
            this.labelSize = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.numTextImageNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.panelmain = new System.Windows.Forms.Panel();
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.panelmain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // labelSize
            // 
            this.labelSize.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelSize.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSize.Location = new System.Drawing.Point(84, 88);
            this.labelSize.Name = "labelSize";
            this.labelSize.Size = new System.Drawing.Size(238, 18);
            this.labelSize.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(15, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 18);
            this.label3.TabIndex = 17;
            this.label3.Text = "Size";
            // 
            // textBoxName
            // 
            this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBoxName.Location = new System.Drawing.Point(306, 59);
            this.textBoxName.MaxLength = 20;
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(240, 21);
            this.textBoxName.TabIndex = 13;
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // numTextImageNo
            // 
            this.numTextImageNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextImageNo.Location = new System.Drawing.Point(82, 59);
            this.numTextImageNo.MaximumValue = 99999999;
            this.numTextImageNo.Name = "numTextImageNo";
            this.numTextImageNo.Size = new System.Drawing.Size(66, 21);
            this.numTextImageNo.TabIndex = 10;
            this.numTextImageNo.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextImageNo_ValueChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(15, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 19);
            this.label1.TabIndex = 12;
            this.label1.Text = "Image No.";
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ImageLeft | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.O_Button)
                        | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save)));
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(8, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 14;
            this.buttonOK.Text = "&Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ImageLeft | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.M_Button) 
                        | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Back)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(686, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 15;
            this.buttonCancel.Text = "Back";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(234, 61);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 18);
            this.label2.TabIndex = 11;
            this.label2.Text = "Name";
            // 
            // panelmain
            // 
            this.panelmain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelmain.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelmain.Controls.Add(this.pictureBoxImage);
            this.panelmain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelmain.Location = new System.Drawing.Point(18, 127);
            this.panelmain.Name = "panelmain";
            this.panelmain.Size = new System.Drawing.Size(717, 456);
            this.panelmain.TabIndex = 19;
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pictureBoxImage.Location = new System.Drawing.Point(92, 47);
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.Size = new System.Drawing.Size(77, 62);
            this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxImage.TabIndex = 17;
            this.pictureBoxImage.TabStop = false;
            this.pictureBoxImage.Visible = false;
            // 
            // EditUni8Image
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(747, 599);
            this.Controls.Add(this.panelmain);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.numTextImageNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUni8Image";
            this.ShowInTaskbar = false;
            this.Text = "Edit Uni8 Image";
            this.Load += new System.EventHandler(this.EditUni8Image_Load);
            this.Shown += new System.EventHandler(this.EditUni8Image_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditUni8Image_FormClosed);
            this.panelmain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
