namespace Teltavik.Slp.SlpClientTools {
	partial class SelectNet4PresetGroupPage {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectNet4PresetGroupPage));
            this.listBoxPage = new System.Windows.Forms.ListBox();
            this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.listViewGroup = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.SuspendLayout();
            // 
            // listBoxPage
            // 
            this.listBoxPage.BackColor = System.Drawing.SystemColors.Window;
            this.listBoxPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxPage.ItemHeight = 15;
            this.listBoxPage.Location = new System.Drawing.Point(12, 12);
            this.listBoxPage.Name = "listBoxPage";
            this.listBoxPage.Size = new System.Drawing.Size(235, 349);
            this.listBoxPage.TabIndex = 33;
            // 
            // buttonSelect
            // 
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelect.Location = new System.Drawing.Point(253, 12);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 34;
            this.buttonSelect.Text = "&OK";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(253, 48);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 35;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // listViewGroup
            // 
            this.listViewGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewGroup.FullRowSelect = true;
            this.listViewGroup.HideSelection = false;
            this.listViewGroup.Location = new System.Drawing.Point(12, 12);
            this.listViewGroup.MultiSelect = false;
            this.listViewGroup.Name = "listViewGroup";
            this.listViewGroup.Size = new System.Drawing.Size(235, 350);
            this.listViewGroup.TabIndex = 36;
            this.listViewGroup.UseCompatibleStateImageBehavior = false;
            this.listViewGroup.View = System.Windows.Forms.View.Details;
            // 
            // SelectNet4PresetGroupPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 374);
            this.Controls.Add(this.listViewGroup);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.listBoxPage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectNet4PresetGroupPage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Preset Page";
            this.Load += new System.EventHandler(this.SelectNet4PresetGroupPage_Load);
            this.ResumeLayout(false);

        }

		#endregion

		private System.Windows.Forms.ListBox listBoxPage;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSelect;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
		public Teltavik.Slp.UI.WinControls.ListViewEx listViewGroup;

	}
}
