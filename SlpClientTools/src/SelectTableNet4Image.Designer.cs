using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.UI;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
    partial class SelectTableNet4Image
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTableNet4Image));
            this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.listViewImage = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panelSelection = new System.Windows.Forms.Panel();
            this.buttonBulkLoad = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panelSelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete)));
            this.buttonDelete.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(144, 5);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "Apply";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Ok)));
            this.buttonEdit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEdit.Location = new System.Drawing.Point(76, 5);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "Apply";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.BackImage = null;
            this.buttonAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
            this.buttonAdd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdd.Location = new System.Drawing.Point(8, 5);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(62, 30);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "Apply";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // listViewImage
            // 
            this.listViewImage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewImage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewImage.HideSelection = false;
            this.listViewImage.LargeImageList = this.imageList;
            this.listViewImage.Location = new System.Drawing.Point(8, 40);
            this.listViewImage.Name = "listViewImage";
            this.listViewImage.ShowItemToolTips = true;
            this.listViewImage.Size = new System.Drawing.Size(726, 615);
            this.listViewImage.TabIndex = 0;
            this.listViewImage.UseCompatibleStateImageBehavior = false;
            this.listViewImage.DoubleClick += new System.EventHandler(this.listViewImage_DoubleClick);
            this.listViewImage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewImage_KeyDown);
            this.listViewImage.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listViewImage_KeyUp);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageList.ImageSize = new System.Drawing.Size(100, 48);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // panelSelection
            // 
            this.panelSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSelection.Controls.Add(this.buttonBulkLoad);
            this.panelSelection.Controls.Add(this.buttonSelect);
            this.panelSelection.Controls.Add(this.listViewImage);
            this.panelSelection.Controls.Add(this.buttonAdd);
            this.panelSelection.Controls.Add(this.buttonEdit);
            this.panelSelection.Controls.Add(this.buttonDelete);
            this.panelSelection.Location = new System.Drawing.Point(0, 0);
            this.panelSelection.Name = "panelSelection";
            this.panelSelection.Size = new System.Drawing.Size(748, 673);
            this.panelSelection.TabIndex = 0;
            // 
            // buttonBulkLoad
            // 
            this.buttonBulkLoad.BackImage = null;
            this.buttonBulkLoad.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Folder | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Up) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel)));
            this.buttonBulkLoad.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonBulkLoad.Image = ((System.Drawing.Image)(resources.GetObject("buttonBulkLoad.Image")));
            this.buttonBulkLoad.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonBulkLoad.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonBulkLoad.Location = new System.Drawing.Point(212, 5);
            this.buttonBulkLoad.Name = "buttonBulkLoad";
            this.buttonBulkLoad.Size = new System.Drawing.Size(62, 30);
            this.buttonBulkLoad.TabIndex = 4;
            this.buttonBulkLoad.Text = "Bulk Load";
            this.buttonBulkLoad.UseVisualStyleBackColor = false;
            this.buttonBulkLoad.Click += new System.EventHandler(this.buttonBulkLoad_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Down | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Ok) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel)));
            this.buttonSelect.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelect.Location = new System.Drawing.Point(280, 5);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 5;
            this.buttonSelect.Text = "Apply";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // SelectTableNet4Image
            // 
            this.ClientSize = new System.Drawing.Size(739, 656);
            this.Controls.Add(this.panelSelection);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 695);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 695);
            this.Name = "SelectTableNet4Image";
            this.ShowInTaskbar = false;
            this.Text = "Images";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectTableNet4Image_FormClosing);
            this.Load += new System.EventHandler(this.SelectTableNet4Image_Load);
            this.Shown += new System.EventHandler(this.SelectTableNet4Image_Shown);
            this.panelSelection.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
