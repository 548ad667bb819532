namespace Teltavik.Slp.SlpClientTools
{
    partial class AssignPlusDragDrop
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignPlusDragDrop));
            this.panelPluSearch = new System.Windows.Forms.Panel();
            this.labelGroup = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboGroup = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.labelDescription = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxDesc = new System.Windows.Forms.TextBox();
            this.labelDept = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboDepartment = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.textBoxPosCode = new System.Windows.Forms.TextBox();
            this.labelPosCode = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextPluNo = new NumTextBoxCtrl();
            this.labelPlu = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.listPlu = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonBack = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextKeysCount = new NumTextBoxCtrl();
            this.listAssignPlu = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.panelPluSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelPluSearch
            // 
            this.panelPluSearch.Controls.Add(this.labelGroup);
            this.panelPluSearch.Controls.Add(this.comboGroup);
            this.panelPluSearch.Controls.Add(this.labelDescription);
            this.panelPluSearch.Controls.Add(this.textBoxDesc);
            this.panelPluSearch.Controls.Add(this.labelDept);
            this.panelPluSearch.Controls.Add(this.comboDepartment);
            this.panelPluSearch.Controls.Add(this.textBoxPosCode);
            this.panelPluSearch.Controls.Add(this.labelPosCode);
            this.panelPluSearch.Controls.Add(this.numTextPluNo);
            this.panelPluSearch.Controls.Add(this.labelPlu);
            this.panelPluSearch.Location = new System.Drawing.Point(16, 80);
            this.panelPluSearch.Name = "panelPluSearch";
            this.panelPluSearch.Size = new System.Drawing.Size(300, 143);
            this.panelPluSearch.TabIndex = 5;
            // 
            // labelGroup
            // 
            this.labelGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelGroup.Location = new System.Drawing.Point(3, 85);
            this.labelGroup.Name = "labelGroup";
            this.labelGroup.Size = new System.Drawing.Size(109, 20);
            this.labelGroup.TabIndex = 6;
            this.labelGroup.Text = "Group";
            // 
            // comboGroup
            // 
            this.comboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboGroup.ItemHeight = 14;
            this.comboGroup.Location = new System.Drawing.Point(114, 84);
            this.comboGroup.Name = "comboGroup";
            this.comboGroup.Size = new System.Drawing.Size(178, 22);
            this.comboGroup.TabIndex = 7;
            // 
            // labelDescription
            // 
            this.labelDescription.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDescription.Location = new System.Drawing.Point(3, 111);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(109, 20);
            this.labelDescription.TabIndex = 8;
            this.labelDescription.Text = "Description";
            // 
            // textBoxDesc
            // 
            this.textBoxDesc.Location = new System.Drawing.Point(114, 110);
            this.textBoxDesc.Name = "textBoxDesc";
            this.textBoxDesc.Size = new System.Drawing.Size(178, 22);
            this.textBoxDesc.TabIndex = 9;
            this.textBoxDesc.TextChanged += new System.EventHandler(this.textBoxDesc_TextChanged);
            // 
            // labelDept
            // 
            this.labelDept.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDept.Location = new System.Drawing.Point(3, 57);
            this.labelDept.Name = "labelDept";
            this.labelDept.Size = new System.Drawing.Size(109, 20);
            this.labelDept.TabIndex = 4;
            this.labelDept.Text = "Department";
            // 
            // comboDepartment
            // 
            this.comboDepartment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDepartment.ItemHeight = 14;
            this.comboDepartment.Location = new System.Drawing.Point(114, 56);
            this.comboDepartment.Name = "comboDepartment";
            this.comboDepartment.Size = new System.Drawing.Size(178, 22);
            this.comboDepartment.TabIndex = 5;
            // 
            // textBoxPosCode
            // 
            this.textBoxPosCode.Location = new System.Drawing.Point(114, 31);
            this.textBoxPosCode.MaxLength = 8;
            this.textBoxPosCode.Name = "textBoxPosCode";
            this.textBoxPosCode.Size = new System.Drawing.Size(178, 22);
            this.textBoxPosCode.TabIndex = 3;
            this.textBoxPosCode.TextChanged += new System.EventHandler(this.textBoxPosCode_TextChanged);
            // 
            // labelPosCode
            // 
            this.labelPosCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPosCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPosCode.Location = new System.Drawing.Point(3, 32);
            this.labelPosCode.Name = "labelPosCode";
            this.labelPosCode.Size = new System.Drawing.Size(109, 20);
            this.labelPosCode.TabIndex = 2;
            this.labelPosCode.Text = "POS Code";
            // 
            // numTextPluNo
            // 
            this.numTextPluNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextPluNo.Location = new System.Drawing.Point(114, 7);
            this.numTextPluNo.MinimumValue = 1;
            this.numTextPluNo.Name = "numTextPluNo";
            this.numTextPluNo.NumValue = 1;
            this.numTextPluNo.Size = new System.Drawing.Size(178, 22);
            this.numTextPluNo.TabIndex = 1;
            this.numTextPluNo.ValueChanged += new NumTextBoxCtrl.ValueChangedDelegate(this.numTextPluNo_ValueChanged);
            // 
            // labelPlu
            // 
            this.labelPlu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPlu.Location = new System.Drawing.Point(3, 8);
            this.labelPlu.Name = "labelPlu";
            this.labelPlu.Size = new System.Drawing.Size(109, 20);
            this.labelPlu.TabIndex = 0;
            this.labelPlu.Text = "PLU No";
            // 
            // listPlu
            // 
            this.listPlu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listPlu.FullRowSelect = true;
            this.listPlu.HideSelection = false;
            this.listPlu.Location = new System.Drawing.Point(16, 216);
            this.listPlu.MultiSelect = false;
            this.listPlu.Name = "listPlu";
            this.listPlu.Size = new System.Drawing.Size(292, 465);
            this.listPlu.TabIndex = 6;
            this.listPlu.UseCompatibleStateImageBehavior = false;
            this.listPlu.View = System.Windows.Forms.View.Details;
            this.listPlu.SelectedIndexChanged += new System.EventHandler(this.listPlu_SelectedIndexChanged);
            this.listPlu.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listPlu_ColumnClick);
            this.listPlu.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listPlu_ItemDrag);
            // 
            // buttonSave
            // 
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonSave.Location = new System.Drawing.Point(16, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(84, 5);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 1;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.BackImage = null;
            this.buttonBack.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Back;
            this.buttonBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonBack.Image = ((System.Drawing.Image)(resources.GetObject("buttonBack.Image")));
            this.buttonBack.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonBack.Location = new System.Drawing.Point(696, 12);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(62, 30);
            this.buttonBack.TabIndex = 2;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(13, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 24);
            this.label1.TabIndex = 3;
            this.label1.Text = "Number of Keys";
            // 
            // numTextKeysCount
            // 
            this.numTextKeysCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextKeysCount.Location = new System.Drawing.Point(152, 53);
            this.numTextKeysCount.MaximumValue = 300;
            this.numTextKeysCount.MinimumValue = 1;
            this.numTextKeysCount.Name = "numTextKeysCount";
            this.numTextKeysCount.NumValue = 1;
            this.numTextKeysCount.Size = new System.Drawing.Size(45, 22);
            this.numTextKeysCount.TabIndex = 4;
            // 
            // listAssignPlu
            // 
            this.listAssignPlu.AllowDrop = true;
            this.listAssignPlu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listAssignPlu.FullRowSelect = true;
            this.listAssignPlu.HideSelection = false;
            this.listAssignPlu.Location = new System.Drawing.Point(327, 80);
            this.listAssignPlu.Name = "listAssignPlu";
            this.listAssignPlu.Size = new System.Drawing.Size(431, 601);
            this.listAssignPlu.TabIndex = 7;
            this.listAssignPlu.UseCompatibleStateImageBehavior = false;
            this.listAssignPlu.View = System.Windows.Forms.View.Details;
            this.listAssignPlu.DragDrop += new System.Windows.Forms.DragEventHandler(this.listAssignPlu_DragDrop);
            this.listAssignPlu.DragEnter += new System.Windows.Forms.DragEventHandler(this.listAssignPlu_DragEnter);
            this.listAssignPlu.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listAssignPlu_KeyDown);
            this.listAssignPlu.DragOver += new System.Windows.Forms.DragEventHandler(this.listAssignPlu_DragOver);
            // 
            // AssignPlusDragDrop
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(767, 687);
            this.Controls.Add(this.listAssignPlu);
            this.Controls.Add(this.numTextKeysCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.listPlu);
            this.Controls.Add(this.panelPluSearch);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "AssignPlusDragDrop";
            this.Text = "Assign PLUs manually";
            this.Load += new System.EventHandler(this.AssignPlusDragDrop_Load);
            this.Shown += new System.EventHandler(this.AssignPlusDragDrop_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssignPlusDragDrop_FormClosing);
            this.panelPluSearch.ResumeLayout(false);
            this.panelPluSearch.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelPluSearch;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelGroup;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboGroup;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelDescription;
        private System.Windows.Forms.TextBox textBoxDesc;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelDept;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboDepartment;
        private System.Windows.Forms.TextBox textBoxPosCode;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelPosCode;
        private NumTextBoxCtrl numTextPluNo;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelPlu;
        private Teltavik.Slp.UI.WinControls.ListViewEx listPlu;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelete;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonBack;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private NumTextBoxCtrl numTextKeysCount;
        private Teltavik.Slp.UI.WinControls.ListViewEx listAssignPlu;
    }
}
