namespace Teltavik.Slp.SlpClientTools {
	partial class SelectNet4KeyboardType {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form 设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectNet4KeyboardType));
			this.button1 = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonEx1 = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.radioButtonUni9 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonWmai = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni8 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni10BR10 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni10BR12 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni10B10 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni10B12 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni10ER10 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni10ER12 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni10E10 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonUni10E12 = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioButtonWmMicro = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.BackImage = null;
			this.button1.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new System.Drawing.Point(105, 505);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(62, 30);
			this.button1.TabIndex = 3;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// buttonEx1
			// 
			this.buttonEx1.BackImage = null;
			this.buttonEx1.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
			this.buttonEx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonEx1.Image = ((System.Drawing.Image)(resources.GetObject("buttonEx1.Image")));
			this.buttonEx1.Location = new System.Drawing.Point(173, 505);
			this.buttonEx1.Name = "buttonEx1";
			this.buttonEx1.Size = new System.Drawing.Size(62, 30);
			this.buttonEx1.TabIndex = 4;
			this.buttonEx1.Text = "Cancel";
			this.buttonEx1.UseVisualStyleBackColor = false;
			this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
			// 
			// radioButtonUni9
			// 
			this.radioButtonUni9.AutoSize = true;
			this.radioButtonUni9.Checked = true;
			this.radioButtonUni9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni9.Location = new System.Drawing.Point(59, 29);
			this.radioButtonUni9.Name = "radioButtonUni9";
			this.radioButtonUni9.Size = new System.Drawing.Size(59, 18);
			this.radioButtonUni9.TabIndex = 5;
			this.radioButtonUni9.TabStop = true;
			this.radioButtonUni9.Text = "UNI-9";
			this.radioButtonUni9.UseVisualStyleBackColor = true;
			// 
			// radioButtonWmai
			// 
			this.radioButtonWmai.AutoSize = true;
			this.radioButtonWmai.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonWmai.Location = new System.Drawing.Point(59, 69);
			this.radioButtonWmai.Name = "radioButtonWmai";
			this.radioButtonWmai.Size = new System.Drawing.Size(67, 18);
			this.radioButtonWmai.TabIndex = 6;
			this.radioButtonWmai.Text = "WM-AI";
			this.radioButtonWmai.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni8
			// 
			this.radioButtonUni8.AutoSize = true;
			this.radioButtonUni8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni8.Location = new System.Drawing.Point(59, 109);
			this.radioButtonUni8.Name = "radioButtonUni8";
			this.radioButtonUni8.Size = new System.Drawing.Size(59, 18);
			this.radioButtonUni8.TabIndex = 7;
			this.radioButtonUni8.Text = "UNI-8";
			this.radioButtonUni8.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni10BR10
			// 
			this.radioButtonUni10BR10.AutoSize = true;
			this.radioButtonUni10BR10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni10BR10.Location = new System.Drawing.Point(59, 149);
			this.radioButtonUni10BR10.Name = "radioButtonUni10BR10";
			this.radioButtonUni10BR10.Size = new System.Drawing.Size(171, 18);
			this.radioButtonUni10BR10.TabIndex = 8;
			this.radioButtonUni10BR10.Text = "UNI-10 Basic Right 10.1";
			this.radioButtonUni10BR10.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni10BR12
			// 
			this.radioButtonUni10BR12.AutoSize = true;
			this.radioButtonUni10BR12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni10BR12.Location = new System.Drawing.Point(59, 189);
			this.radioButtonUni10BR12.Name = "radioButtonUni10BR12";
			this.radioButtonUni10BR12.Size = new System.Drawing.Size(171, 18);
			this.radioButtonUni10BR12.TabIndex = 9;
			this.radioButtonUni10BR12.Text = "UNI-10 Basic Right 12.1";
			this.radioButtonUni10BR12.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni10B10
			// 
			this.radioButtonUni10B10.AutoSize = true;
			this.radioButtonUni10B10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni10B10.Location = new System.Drawing.Point(59, 229);
			this.radioButtonUni10B10.Name = "radioButtonUni10B10";
			this.radioButtonUni10B10.Size = new System.Drawing.Size(133, 18);
			this.radioButtonUni10B10.TabIndex = 10;
			this.radioButtonUni10B10.Text = "UNI-10 Basic 10.1";
			this.radioButtonUni10B10.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni10B12
			// 
			this.radioButtonUni10B12.AutoSize = true;
			this.radioButtonUni10B12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni10B12.Location = new System.Drawing.Point(59, 269);
			this.radioButtonUni10B12.Name = "radioButtonUni10B12";
			this.radioButtonUni10B12.Size = new System.Drawing.Size(133, 18);
			this.radioButtonUni10B12.TabIndex = 11;
			this.radioButtonUni10B12.Text = "UNI-10 Basic 12.1";
			this.radioButtonUni10B12.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni10ER10
			// 
			this.radioButtonUni10ER10.AutoSize = true;
			this.radioButtonUni10ER10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni10ER10.Location = new System.Drawing.Point(59, 309);
			this.radioButtonUni10ER10.Name = "radioButtonUni10ER10";
			this.radioButtonUni10ER10.Size = new System.Drawing.Size(203, 18);
			this.radioButtonUni10ER10.TabIndex = 12;
			this.radioButtonUni10ER10.Text = "UNI-10 Expansion Right 10.1";
			this.radioButtonUni10ER10.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni10ER12
			// 
			this.radioButtonUni10ER12.AutoSize = true;
			this.radioButtonUni10ER12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni10ER12.Location = new System.Drawing.Point(59, 349);
			this.radioButtonUni10ER12.Name = "radioButtonUni10ER12";
			this.radioButtonUni10ER12.Size = new System.Drawing.Size(203, 18);
			this.radioButtonUni10ER12.TabIndex = 13;
			this.radioButtonUni10ER12.Text = "UNI-10 Expansion Right 12.1";
			this.radioButtonUni10ER12.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni10E10
			// 
			this.radioButtonUni10E10.AutoSize = true;
			this.radioButtonUni10E10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni10E10.Location = new System.Drawing.Point(59, 389);
			this.radioButtonUni10E10.Name = "radioButtonUni10E10";
			this.radioButtonUni10E10.Size = new System.Drawing.Size(165, 18);
			this.radioButtonUni10E10.TabIndex = 14;
			this.radioButtonUni10E10.Text = "UNI-10 Expansion 10.1";
			this.radioButtonUni10E10.UseVisualStyleBackColor = true;
			// 
			// radioButtonUni10E12
			// 
			this.radioButtonUni10E12.AutoSize = true;
			this.radioButtonUni10E12.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonUni10E12.Location = new System.Drawing.Point(59, 429);
			this.radioButtonUni10E12.Name = "radioButtonUni10E12";
			this.radioButtonUni10E12.Size = new System.Drawing.Size(165, 18);
			this.radioButtonUni10E12.TabIndex = 15;
			this.radioButtonUni10E12.Text = "UNI-10 Expansion 12.1";
			this.radioButtonUni10E12.UseVisualStyleBackColor = true;
			// 
			// radioButtonWmMicro
			// 
			this.radioButtonWmMicro.AutoSize = true;
			this.radioButtonWmMicro.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonWmMicro.Location = new System.Drawing.Point(59, 469);
			this.radioButtonWmMicro.Name = "radioButtonWmMicro";
			this.radioButtonWmMicro.Size = new System.Drawing.Size(95, 18);
			this.radioButtonWmMicro.TabIndex = 16;
			this.radioButtonWmMicro.Text = "WM-MICRO";
			this.radioButtonWmMicro.UseVisualStyleBackColor = true;
			// 
			// SelectNet4KeyboardType
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(342, 552);
			this.Controls.Add(this.radioButtonWmMicro);
			this.Controls.Add(this.radioButtonUni10E12);
			this.Controls.Add(this.radioButtonUni10E10);
			this.Controls.Add(this.radioButtonUni10ER12);
			this.Controls.Add(this.radioButtonUni10ER10);
			this.Controls.Add(this.radioButtonUni10B12);
			this.Controls.Add(this.radioButtonUni10B10);
			this.Controls.Add(this.radioButtonUni10BR12);
			this.Controls.Add(this.radioButtonUni10BR10);
			this.Controls.Add(this.radioButtonUni8);
			this.Controls.Add(this.radioButtonWmai);
			this.Controls.Add(this.radioButtonUni9);
			this.Controls.Add(this.buttonEx1);
			this.Controls.Add(this.button1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectNet4KeyboardType";
			this.ShowInTaskbar = false;
			this.Text = "Select Keyboard Type";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Teltavik.Slp.UI.WinControls.ButtonEx button1;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonEx1;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni9;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonWmai;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni8;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni10BR10;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni10BR12;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni10B10;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni10B12;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni10ER10;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni10ER12;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni10E10;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonUni10E12;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioButtonWmMicro;
	}
}
