using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
    partial class AssignPlus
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignPlus));
            this.buttonDelete = new ButtonEx();
            this.buttonEdit = new ButtonEx();
            this.listViewKeyList = new System.Windows.Forms.ListView();
            this.buttonBack = new ButtonEx();
            this.buttonNew = new ButtonEx();
            this.SuspendLayout();
            //
            // buttonDelete
            //
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = ButtonEx.ButtonTypes.Delete;
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonDelete.Image = (global::System.Drawing.Image)(resources.GetObject("buttonDelete.Image"));
            this.buttonDelete.Location = new System.Drawing.Point(148, 12);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 23;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            //
            // buttonEdit
            //
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonEdit.Image = (global::System.Drawing.Image)(resources.GetObject("buttonEdit.Image"));
            this.buttonEdit.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonEdit.Location = new System.Drawing.Point(80, 12);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 22;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            //
            // listViewKeyList
            //
            this.listViewKeyList.BackColor = System.Drawing.SystemColors.MenuBar;
            this.listViewKeyList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewKeyList.FullRowSelect = true;
            this.listViewKeyList.HideSelection = false;
            this.listViewKeyList.Location = new System.Drawing.Point(12, 57);
            this.listViewKeyList.MultiSelect = false;
            this.listViewKeyList.Name = "listViewKeyList";
            this.listViewKeyList.Size = new System.Drawing.Size(594, 351);
            this.listViewKeyList.TabIndex = 21;
            this.listViewKeyList.UseCompatibleStateImageBehavior = false;
            this.listViewKeyList.View = System.Windows.Forms.View.Details;
            this.listViewKeyList.DoubleClick += new System.EventHandler(this.listViewKeyList_DoubleClick);
            this.listViewKeyList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewKeyList_KeyDown);
            //
            // buttonBack
            //
            this.buttonBack.BackImage = null;
            this.buttonBack.ButtonType = ButtonEx.ButtonTypes.Cancel;
            this.buttonBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonBack.Image = (global::System.Drawing.Image)(resources.GetObject("buttonBack.Image"));
            this.buttonBack.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonBack.Location = new System.Drawing.Point(544, 12);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(62, 30);
            this.buttonBack.TabIndex = 20;
            this.buttonBack.Text = "Back";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            //
            // buttonNew
            //
            this.buttonNew.BackImage = null;
            this.buttonNew.ButtonType = ButtonEx.ButtonTypes.New;
            this.buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNew.Image = (global::System.Drawing.Image)(resources.GetObject("buttonNew.Image"));
            this.buttonNew.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonNew.Location = new System.Drawing.Point(12, 12);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(62, 30);
            this.buttonNew.TabIndex = 24;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            //
            // AssignPlus
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 420);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.listViewKeyList);
            this.Controls.Add(this.buttonBack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssignPlus";
            this.ShowInTaskbar = false;
            this.Text = "Assign PLUs";
            this.Load += new System.EventHandler(this.AssignPlus_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssignPlus_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private ButtonEx buttonDelete;
        private ButtonEx buttonEdit;
        private System.Windows.Forms.ListView listViewKeyList;
        private ButtonEx buttonBack;
        private ButtonEx buttonNew;
    }
}
