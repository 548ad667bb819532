using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	partial class MainCommsData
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainCommsData));
            this.listViewAvailable = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.listViewUsed = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDown = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonUp = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonAddFiller = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // listViewAvailable
            // 
            this.listViewAvailable.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listViewAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewAvailable.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewAvailable.HideSelection = false;
            this.listViewAvailable.Location = new System.Drawing.Point(11, 45);
            this.listViewAvailable.Name = "listViewAvailable";
            this.listViewAvailable.Size = new System.Drawing.Size(280, 294);
            this.listViewAvailable.TabIndex = 0;
            this.listViewAvailable.UseCompatibleStateImageBehavior = false;
            this.listViewAvailable.View = System.Windows.Forms.View.Details;
            this.listViewAvailable.SelectedIndexChanged += new System.EventHandler(this.listViewAvailable_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 200;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(283, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Available Fields";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(359, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(274, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "Used Fields";
            // 
            // listViewUsed
            // 
            this.listViewUsed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listViewUsed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listViewUsed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewUsed.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewUsed.HideSelection = false;
            this.listViewUsed.Location = new System.Drawing.Point(365, 45);
            this.listViewUsed.MultiSelect = false;
            this.listViewUsed.Name = "listViewUsed";
            this.listViewUsed.Size = new System.Drawing.Size(280, 294);
            this.listViewUsed.TabIndex = 4;
            this.listViewUsed.UseCompatibleStateImageBehavior = false;
            this.listViewUsed.View = System.Windows.Forms.View.Details;
            this.listViewUsed.SelectedIndexChanged += new System.EventHandler(this.listViewUsed_SelectedIndexChanged);
            this.listViewUsed.DoubleClick += new System.EventHandler(this.listViewUsed_DoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 200;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Arrow_Left;
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(297, 81);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 2;
            this.buttonDelete.Text = "<< &Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonAdd.BackImage = null;
            this.buttonAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Browse;
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(297, 45);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(62, 30);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "&Add >>";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Exit;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new System.Drawing.Point(387, 351);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Ok;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.Location = new System.Drawing.Point(270, 351);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonDown.BackImage = null;
            this.buttonDown.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Arrow_Down_V;
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDown.Location = new System.Drawing.Point(651, 81);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(62, 30);
            this.buttonDown.TabIndex = 6;
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonUp.BackImage = null;
            this.buttonUp.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Arrow_Up_V;
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.Location = new System.Drawing.Point(651, 45);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(62, 30);
            this.buttonUp.TabIndex = 5;
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonAddFiller
            // 
            this.buttonAddFiller.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonAddFiller.BackImage = null;
            this.buttonAddFiller.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.New;
            this.buttonAddFiller.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddFiller.Image")));
            this.buttonAddFiller.Location = new System.Drawing.Point(297, 117);
            this.buttonAddFiller.Name = "buttonAddFiller";
            this.buttonAddFiller.Size = new System.Drawing.Size(62, 30);
            this.buttonAddFiller.TabIndex = 3;
            this.buttonAddFiller.Text = "Add &Filler>>";
            this.buttonAddFiller.UseVisualStyleBackColor = false;
            this.buttonAddFiller.Click += new System.EventHandler(this.buttonAddFiller_Click);
            // 
            // MainCommsData
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(730, 393);
            this.Controls.Add(this.buttonAddFiller);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listViewUsed);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listViewAvailable);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainCommsData";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comms Data Setup (Main)";
            this.Load += new System.EventHandler(this.MainCommsData_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.MainCommsData_Closing);
            this.ResumeLayout(false);

		}

        #endregion

        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.ListViewEx listViewAvailable;
        private Teltavik.Slp.UI.WinControls.ListViewEx listViewUsed;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonAdd;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelete;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDown;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonUp;
        private System.Windows.Forms.ImageList imageList1;
        private ColumnHeader columnHeader2;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonAddFiller;
        private ColumnHeader columnHeader1;


    }
}
