namespace Teltavik.Slp.SlpClientTools
{
    partial class SetFieldSeqCtrl
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Collections.ArrayList m_aFieldList;
        private UI.WinControls.CheckedListBoxEx listBoxFields;
        private UI.WinControls.ButtonEx buttonUp;
        private System.Windows.Forms.ImageList imageList1;
        private UI.WinControls.ButtonEx buttonDown;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetFieldSeqCtrl));
            this.listBoxFields = new Teltavik.Slp.UI.WinControls.CheckedListBoxEx();
            this.buttonUp = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonDown = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // listBoxFields
            // 
            this.listBoxFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxFields.Location = new System.Drawing.Point(0, 0);
            this.listBoxFields.Name = "listBoxFields";
            this.listBoxFields.Size = new System.Drawing.Size(374, 242);
            this.listBoxFields.TabIndex = 0;
            this.listBoxFields.SelectedIndexChanged += new System.EventHandler(this.listBoxFields_SelectedIndexChanged);
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUp.BackImage = null;
            this.buttonUp.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SpinUp;
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.Location = new System.Drawing.Point(380, 1);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(62, 30);
            this.buttonUp.TabIndex = 1;
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // buttonDown
            // 
            this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDown.BackImage = null;
            this.buttonDown.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SpinDown;
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDown.Location = new System.Drawing.Point(380, 37);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(62, 30);
            this.buttonDown.TabIndex = 2;
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // SetFieldSeqCtrl
            // 
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.listBoxFields);
            this.Name = "SetFieldSeqCtrl";
            this.Size = new System.Drawing.Size(448, 248);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
