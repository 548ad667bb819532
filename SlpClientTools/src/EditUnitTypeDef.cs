/*
 * Dialog form that edits one SlpUnitType against a label setup: its name, child name, item type
 * and default code, an ordered list of coded values, and the ordered property numbers that make up
 * its packet. The caller must set m_UnitType and m_aLabelConfig before the form loads, because the
 * Load handler reads both at once to fill the controls. Coded values and used properties are
 * changed on m_UnitType directly as each button is pressed; adds and deletes rebuild the affected
 * list views from that data, while moves shift the list item and the stored entry together. The
 * text fields and combo box are copied back only when OK passes its checks, and m_bIsModified is
 * what the caller can read after the form closes. The Up and Down buttons follow two flags worked
 * out from the used list's selection, and Add property is disabled once the summed property sizes
 * reach the packet limit.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for EditUnitTypeDef.
    /// </summary>
    public class EditUnitTypeDef : Teltavik.Slp.UI.WinControls.FormEx
    {
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelName;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelType;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelDefaultCode;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelUnitType;
        private System.Windows.Forms.TextBox txtName;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonAdd;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonEdit;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDel;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private Teltavik.Slp.UI.WinControls.ComboBoxEx comboBoxUnitType;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelUsed;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOk;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelAvailable;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonAddProperty;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelProperty;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        /// <summary>
        /// RefreshlistUsed drops entries that have no property, so row i here matches
        /// m_UnitType.m_aProperties[i], which the move methods rely on.
        /// </summary>
        private Teltavik.Slp.UI.WinControls.ListViewEx listViewUsed;
        /// <summary>
        /// Each row carries the property number as a second subitem. With only one column it is not
        /// displayed, but DoAddProperty reads it from SubItems[1].
        /// </summary>
        private Teltavik.Slp.UI.WinControls.ListViewEx listViewAvailable;
        /// <summary>
        /// Rows follow m_aItemCodes order, so a row index is also an index into that list for edit
        /// and delete.
        /// </summary>
        private Teltavik.Slp.UI.WinControls.ListViewEx listViewzUintType;
        /// <summary>
        /// Read and written as an int through NumValue by both Load and buttonOk_Click.
        /// </summary>
        private NumTextBoxCtrl txtDefaultCode;
        private System.Windows.Forms.ColumnHeader colAvailableName;
        private System.Windows.Forms.ColumnHeader colUsedName;
        private System.Windows.Forms.ColumnHeader colUnitTypeValue;
        private System.Windows.Forms.ColumnHeader colUnitTypeName;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDown;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonUp;
        private System.Windows.Forms.ImageList imageList1;

        /// <summary>
        /// Starts false; OK sets it true and Cancel sets it false, so closing the form any other
        /// way leaves it unchanged.
        /// </summary>
        public bool m_bIsModified = false;
        /// <summary>
        /// The unit type being edited, set by the caller before Load. Its item code and property
        /// lists are changed in place as the user works, not only on OK.
        /// </summary>
        public  SlpUnitType m_UnitType = null;
        public  SlpArrayList m_aUnitType = null;
        private SlpArrayList m_aUsedProp = new SlpArrayList();
        private SlpArrayList m_aItemCodes = new SlpArrayList();
        /// <summary>
        /// Supplies the property fields, the packet size limit and the other unit types for the
        /// default code clash check; Load needs it set.
        /// </summary>
        public  SlpSetupLabel m_aLabelConfig = null;
        private System.Windows.Forms.TextBox txtChildName;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelChildName;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Computed by CheckUsedPropListSelStatus and applied to the buttons by RefreshButton. Both
        /// start false, so Up and Down begin disabled after Load.
        /// </summary>
        private bool m_bIsEnabelUp = false;
        private bool m_bIsEnabelDown = false;
        /// <summary>
        /// Default code at load time. buttonOk_Click compares the new code with it and writes it
        /// back into the box when the new code clashes.
        /// </summary>
        private int m_nOldDefaultCode;

        public EditUnitTypeDef()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Texts set by the designer act as resource keys and are replaced with translated
            // strings. Column headers are not part of Controls, so each list view's columns are
            // translated separately.
            Resource.ResourceManage.ChangeControlText(this.Controls);
            foreach (ColumnHeader col in this.listViewUsed.Columns)
            {
                col.Text = Resource.ResourceManage.GetString(col.Text);
            }
            foreach (ColumnHeader col in this.listViewAvailable.Columns)
            {
                col.Text = Resource.ResourceManage.GetString(col.Text);
            }
            foreach (ColumnHeader col in this.listViewzUintType.Columns)
            {
                col.Text = Resource.ResourceManage.GetString(col.Text);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only a true disposing argument releases the designer container; the base call runs
            // in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUnitTypeDef));
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelName = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelType = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelDefaultCode = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelUnitType = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.txtName = new System.Windows.Forms.TextBox();
            this.comboBoxUnitType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.txtDefaultCode = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.listViewzUintType = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.colUnitTypeValue = new System.Windows.Forms.ColumnHeader();
            this.colUnitTypeName = new System.Windows.Forms.ColumnHeader();
            this.buttonAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelUsed = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonOk = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.listViewUsed = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.colUsedName = new System.Windows.Forms.ColumnHeader();
            this.labelAvailable = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.listViewAvailable = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.colAvailableName = new System.Windows.Forms.ColumnHeader();
            this.buttonAddProperty = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDelProperty = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.buttonDown = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonUp = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.txtChildName = new System.Windows.Forms.TextBox();
            this.labelChildName = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.Location = new System.Drawing.Point(334, 442);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 23;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelName
            // 
            this.labelName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelName.Location = new System.Drawing.Point(14, 7);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(124, 19);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Group";
            // 
            // labelType
            // 
            this.labelType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelType.Location = new System.Drawing.Point(14, 61);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(124, 20);
            this.labelType.TabIndex = 4;
            this.labelType.Text = "Type";
            // 
            // labelDefaultCode
            // 
            this.labelDefaultCode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelDefaultCode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelDefaultCode.Location = new System.Drawing.Point(14, 88);
            this.labelDefaultCode.Name = "labelDefaultCode";
            this.labelDefaultCode.Size = new System.Drawing.Size(124, 32);
            this.labelDefaultCode.TabIndex = 6;
            this.labelDefaultCode.Text = "Default Code";
            // 
            // labelUnitType
            // 
            this.labelUnitType.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelUnitType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelUnitType.Location = new System.Drawing.Point(363, 1);
            this.labelUnitType.Name = "labelUnitType";
            this.labelUnitType.Size = new System.Drawing.Size(84, 19);
            this.labelUnitType.TabIndex = 8;
            this.labelUnitType.Text = "Unit Type";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtName.Location = new System.Drawing.Point(144, 7);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(202, 21);
            this.txtName.TabIndex = 1;
            // 
            // comboBoxUnitType
            // 
            this.comboBoxUnitType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxUnitType.Location = new System.Drawing.Point(144, 61);
            this.comboBoxUnitType.Name = "comboBoxUnitType";
            this.comboBoxUnitType.Size = new System.Drawing.Size(202, 23);
            this.comboBoxUnitType.TabIndex = 5;
            // 
            // txtDefaultCode
            // 
            this.txtDefaultCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtDefaultCode.Location = new System.Drawing.Point(144, 89);
            this.txtDefaultCode.Name = "txtDefaultCode";
            this.txtDefaultCode.Size = new System.Drawing.Size(202, 21);
            this.txtDefaultCode.TabIndex = 7;
            // 
            // listViewzUintType
            // 
            this.listViewzUintType.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUnitTypeValue,
            this.colUnitTypeName});
            this.listViewzUintType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewzUintType.FullRowSelect = true;
            this.listViewzUintType.Location = new System.Drawing.Point(364, 18);
            this.listViewzUintType.Name = "listViewzUintType";
            this.listViewzUintType.Size = new System.Drawing.Size(180, 102);
            this.listViewzUintType.TabIndex = 9;
            this.listViewzUintType.UseCompatibleStateImageBehavior = false;
            this.listViewzUintType.View = System.Windows.Forms.View.Details;
            this.listViewzUintType.DoubleClick += new System.EventHandler(this.listViewzUintType_DoubleClick);
            // 
            // colUnitTypeValue
            // 
            this.colUnitTypeValue.Text = "Value";
            // 
            // colUnitTypeName
            // 
            this.colUnitTypeName.Text = "Name";
            this.colUnitTypeName.Width = 130;
            // 
            // buttonAdd
            // 
            this.buttonAdd.BackImage = null;
            this.buttonAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(550, 18);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(62, 30);
            this.buttonAdd.TabIndex = 10;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.Location = new System.Drawing.Point(550, 54);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 11;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.BackImage = null;
            this.buttonDel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
            this.buttonDel.Location = new System.Drawing.Point(550, 90);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(62, 30);
            this.buttonDel.TabIndex = 12;
            this.buttonDel.Text = "&Delete";
            this.buttonDel.UseVisualStyleBackColor = false;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // labelUsed
            // 
            this.labelUsed.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelUsed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelUsed.Location = new System.Drawing.Point(331, 137);
            this.labelUsed.Name = "labelUsed";
            this.labelUsed.Size = new System.Drawing.Size(250, 45);
            this.labelUsed.TabIndex = 18;
            this.labelUsed.Text = "Properties used(the order must match the comms data packet)";
            // 
            // buttonOk
            // 
            this.buttonOk.BackImage = null;
            this.buttonOk.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
            this.buttonOk.Location = new System.Drawing.Point(268, 442);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(62, 30);
            this.buttonOk.TabIndex = 22;
            this.buttonOk.Text = "&Ok";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // listViewUsed
            // 
            this.listViewUsed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colUsedName});
            this.listViewUsed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewUsed.FullRowSelect = true;
            this.listViewUsed.HideSelection = false;
            this.listViewUsed.Location = new System.Drawing.Point(334, 180);
            this.listViewUsed.Name = "listViewUsed";
            this.listViewUsed.Size = new System.Drawing.Size(210, 256);
            this.listViewUsed.TabIndex = 19;
            this.listViewUsed.UseCompatibleStateImageBehavior = false;
            this.listViewUsed.View = System.Windows.Forms.View.Details;
            this.listViewUsed.SelectedIndexChanged += new System.EventHandler(this.listViewUsed_SelectedIndexChanged);
            // 
            // colUsedName
            // 
            this.colUsedName.Text = "Name";
            this.colUsedName.Width = 160;
            // 
            // labelAvailable
            // 
            this.labelAvailable.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelAvailable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelAvailable.Location = new System.Drawing.Point(20, 137);
            this.labelAvailable.Name = "labelAvailable";
            this.labelAvailable.Size = new System.Drawing.Size(126, 20);
            this.labelAvailable.TabIndex = 14;
            this.labelAvailable.Text = "Available";
            // 
            // listViewAvailable
            // 
            this.listViewAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colAvailableName});
            this.listViewAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listViewAvailable.FullRowSelect = true;
            this.listViewAvailable.Location = new System.Drawing.Point(20, 180);
            this.listViewAvailable.Name = "listViewAvailable";
            this.listViewAvailable.Size = new System.Drawing.Size(210, 257);
            this.listViewAvailable.TabIndex = 15;
            this.listViewAvailable.UseCompatibleStateImageBehavior = false;
            this.listViewAvailable.View = System.Windows.Forms.View.Details;
            // 
            // colAvailableName
            // 
            this.colAvailableName.Text = "Name";
            this.colAvailableName.Width = 160;
            // 
            // buttonAddProperty
            // 
            this.buttonAddProperty.BackImage = null;
            this.buttonAddProperty.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
            this.buttonAddProperty.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddProperty.Image")));
            this.buttonAddProperty.Location = new System.Drawing.Point(236, 180);
            this.buttonAddProperty.Name = "buttonAddProperty";
            this.buttonAddProperty.Size = new System.Drawing.Size(62, 30);
            this.buttonAddProperty.TabIndex = 16;
            this.buttonAddProperty.Text = "&Add >>";
            this.buttonAddProperty.UseVisualStyleBackColor = false;
            this.buttonAddProperty.Click += new System.EventHandler(this.buttonAddProperty_Click);
            // 
            // buttonDelProperty
            // 
            this.buttonDelProperty.BackImage = null;
            this.buttonDelProperty.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDelProperty.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelProperty.Image")));
            this.buttonDelProperty.Location = new System.Drawing.Point(236, 216);
            this.buttonDelProperty.Name = "buttonDelProperty";
            this.buttonDelProperty.Size = new System.Drawing.Size(62, 30);
            this.buttonDelProperty.TabIndex = 17;
            this.buttonDelProperty.Text = "<< &Delete";
            this.buttonDelProperty.UseVisualStyleBackColor = false;
            this.buttonDelProperty.Click += new System.EventHandler(this.buttonDelProperty_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(4, 127);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(540, 1);
            this.label1.TabIndex = 13;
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
            this.buttonDown.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SmallDown;
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDown.Location = new System.Drawing.Point(550, 216);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(62, 30);
            this.buttonDown.TabIndex = 21;
            this.buttonDown.UseVisualStyleBackColor = false;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUp.BackImage = null;
            this.buttonUp.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SmallUp;
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.Location = new System.Drawing.Point(550, 180);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(62, 30);
            this.buttonUp.TabIndex = 20;
            this.buttonUp.UseVisualStyleBackColor = false;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // txtChildName
            // 
            this.txtChildName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtChildName.Location = new System.Drawing.Point(144, 34);
            this.txtChildName.Name = "txtChildName";
            this.txtChildName.Size = new System.Drawing.Size(202, 21);
            this.txtChildName.TabIndex = 3;
            // 
            // labelChildName
            // 
            this.labelChildName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelChildName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelChildName.Location = new System.Drawing.Point(14, 34);
            this.labelChildName.Name = "labelChildName";
            this.labelChildName.Size = new System.Drawing.Size(124, 19);
            this.labelChildName.TabIndex = 2;
            this.labelChildName.Text = "Name";
            // 
            // EditUnitTypeDef
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(681, 484);
            this.Controls.Add(this.txtDefaultCode);
            this.Controls.Add(this.comboBoxUnitType);
            this.Controls.Add(this.labelDefaultCode);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.txtChildName);
            this.Controls.Add(this.labelChildName);
            this.Controls.Add(this.listViewUsed);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonDelProperty);
            this.Controls.Add(this.buttonAddProperty);
            this.Controls.Add(this.listViewAvailable);
            this.Controls.Add(this.labelAvailable);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelUsed);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listViewzUintType);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.labelUnitType);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditUnitTypeDef";
            this.ShowInTaskbar = false;
            this.Text = "Unit Type Definition";
            this.Load += new System.EventHandler(this.EditUnitTypeDef_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Fills every control from m_UnitType and m_aLabelConfig. The used list is built before
        /// the available list and RefreshButton, since RefreshlistUsed may remove stale entries
        /// from m_aProperties, which both of those then read.
        /// </summary>
        private void EditUnitTypeDef_Load(object sender, System.EventArgs e)
        {
            // The dialog has a fixed size, cannot be minimized or maximized, and opens centred on
            // its parent.
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;

            this.txtName.Text = m_UnitType.m_sName;
            this.txtChildName.Text = m_UnitType.m_sChildName;
            this.txtDefaultCode.NumValue = m_UnitType.m_nDefaultCode;
            this.listViewzUintType.View = View.Details;
            this.listViewAvailable.View = View.Details;
            this.listViewUsed.View = View.Details;
            // Coded values allow a single selection because edit and delete act on one row; the
            // property lists allow several rows for bulk add and delete.
            this.listViewzUintType.MultiSelect = false;
            this.listViewAvailable.MultiSelect = true;
            this.listViewUsed.MultiSelect = true;

            // ini  the comboBoxUnitType
            IniUnitType();
            // Fills the combo box before setting SelectedIndex, because setting the index on an
            // empty list would fail.
            this.comboBoxUnitType.SelectedIndex = (int)m_UnitType.m_nItemType;
            // DropDownList stops free typing, so the text and SelectedIndex always name one of the
            // eleven entries, which the enum cast in buttonOk_Click relies on.
            this.comboBoxUnitType.DropDownStyle = ComboBoxStyle.DropDownList;
            // The code at load time is remembered so buttonOk_Click can tell whether the user
            // changed it.
            m_nOldDefaultCode = m_UnitType.m_nDefaultCode;
            // Selects the coded value 0 if the unit type has one; otherwise no row is selected.
            RefreshListUnitType(0);

            // ini the property lists
            RefreshlistUsed();
            RefreshlistAvailable();
            // Enables Add property only if the loaded properties are still under the packet limit.
            RefreshButton();
        }
        /// <summary>
        /// True once the summed size of the used properties reaches the packet limit, so equality
        /// already counts as full. Only the Add button reads it; DoAddProperty checks the limit
        /// itself using strictly greater than.
        /// </summary>
        public bool IsOverPacketSize
        {
            get
            {
                // Sizes 20 and 42 against a limit of 62 give 62 >= 62, so this returns true and
                // Add property is disabled.
                if (GetUnitPacketSize() >= m_aLabelConfig.m_nUnitPacketSize)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Index i in the combo box stands for SlpItemType value i. A failure shows one message and
        /// keeps the entries that were added before it.
        /// </summary>
        private void IniUnitType()
        {
            try
            {
                this.comboBoxUnitType.Items.Clear();
                // Eleven entries are added, one for each SlpItemType value 0 to 10. Each name is
                // translated before it is added.
                for (int i = 0; i < 11; i++)
                {
                    comboBoxUnitType.Items.Add(Resource.ResourceManage.GetString(Enum.GetName(typeof(SlpItemType), i)));
                }
            }
            catch
            {
                MessageBox.Show(Resource.ResourceManage.GetString("IniUnitTypeErr"),SlpApp.theApp.sSoftName);
            }
        }

        /// <summary>
        /// Rebuilds the coded value list from m_UnitType.m_aItemCodes and selects each row whose
        /// value equals nValue. One string array is refilled for every row because each
        /// ListViewItem builds its own subitems from it.
        /// </summary>
        private void RefreshListUnitType(int nValue)
        {
            try
            {
                string[] strItems = new string[2];
                ListViewItem newItem = null;
                this.listViewzUintType.BeginUpdate();
                this.listViewzUintType.Items.Clear();
                foreach (SlpFieldValue field in m_UnitType.m_aItemCodes)
                {
                    // Values are shown padded to four digits, so 7 shows as 0007 and 12345 shows
                    // in full.
                    strItems[0] = field.m_nValue.ToString().PadLeft(4, '0');
                    strItems[1] = field.m_sName;
                    newItem = new ListViewItem(strItems);
                    if (field.m_nValue == nValue)
                        newItem.Selected = true;
                    this.listViewzUintType.Items.Add(newItem);
                }
                this.listViewzUintType.EndUpdate();
            }
            catch
            {
                MessageBox.Show(Resource.ResourceManage.GetString("RefreshListUnitTypeErr"),SlpApp.theApp.sSoftName);
            }
        }

        /// <summary>
        /// Lists every non-null property in m_aLabelConfig.m_aUnitProperties that m_UnitType does
        /// not use, in setup order. Column one holds the name and the undisplayed second subitem
        /// holds the GetFlag(1) number that DoAddProperty adds.
        /// </summary>
        private void RefreshlistAvailable()
        {
            string[] strItems = new string[2];
            ListViewItem newItem = null;
            try
            {
                this.listViewAvailable.BeginUpdate();
                this.listViewAvailable.Items.Clear();
                for (int i = 0; i < m_aLabelConfig.m_aUnitProperties.Count; i++)
                {
                    SlpField field = (SlpField)m_aLabelConfig.m_aUnitProperties[i];
                    // The used list stores indexes into m_aUnitProperties, so a property counts as
                    // used when its index is present. Null entries are never listed.
                    if ((field != null)&&(!this.m_UnitType.m_aProperties.Contains(i)))
                    {
                        strItems[0] = field.m_sName;
                        strItems[1] = field.GetFlag(1).ToString();
                        newItem = new ListViewItem(strItems);
                        this.listViewAvailable.Items.Add(newItem);
                    }
                }
                this.listViewAvailable.EndUpdate();
            }
            catch
            {
                MessageBox.Show(Resource.ResourceManage.GetString("RefreshlistAvailableErr"), SlpApp.theApp.sSoftName);
            }
        }

        /// <summary>
        /// Rebuilds the used list in m_aProperties order, looking up each stored number through
        /// GetProperty. Besides drawing, it prunes numbers that have no property, so it changes the
        /// unit type and must run before code that sums sizes or matches rows to entries.
        /// </summary>
        private void RefreshlistUsed()
        {
            string[] strItems = new string[2];
            ListViewItem newItem = null;
            try
            {
                this.listViewUsed.BeginUpdate();
                this.listViewUsed.Items.Clear();
                // The count is read on every pass because entries can be removed inside the loop.
                for (int i = 0; i < m_UnitType.m_aProperties.Count; i++)
                {
                    SlpField field = m_aLabelConfig.GetProperty((int)m_UnitType.m_aProperties[i]);
                    if (field != null)
                    {
                        strItems[0] = field.m_sName;
                        strItems[1] = field.GetFlag(1).ToString();
                        newItem = new ListViewItem(strItems);
                        this.listViewUsed.Items.Add(newItem);
                    }
                    else
                    {
                        // An index with no matching property is removed from the unit type itself,
                        // not only from the view. The i-- makes the next entry, now shifted into
                        // slot i, get checked too.
                        m_UnitType.m_aProperties.RemoveAt(i);
                        // For entries 3, 99, 5 where 99 has no property: 99 is removed at i = 1, i
                        // drops to 0, the loop raises it back to 1 and 5 is read next.
                        i--;
                    }
                }
                this.listViewUsed.EndUpdate();
            }
            catch
            {
                MessageBox.Show(Resource.ResourceManage.GetString("RefreshlistUsedErr"), SlpApp.theApp.sSoftName);
            }
        }

        /// <summary>
        /// Validates in order: required text, required properties 27 and 28, then a default code no
        /// other unit type uses. Each failure returns and the form stays open; only when all pass
        /// are the fields copied into m_UnitType and the form closed.
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // With an empty name, child name or type, OK does nothing and shows no message.
            if ((this.txtName.Text == "") || (this.txtChildName.Text == "") || (this.comboBoxUnitType.Text == ""))
                return;

            // Both property ids 27 and 28 must be among the used properties before the dialog can
            // be accepted.
            if (!CheckUsedProp(28) || !CheckUsedProp(27))
            {
                // Shown without a caption, unlike the other messages in this form.
                MessageBox.Show(Resource.ResourceManage.GetString("MsgNeedX&Y"));
                return;
            }

            // The new code is stored first; the loop below compares each unit type in
            // m_aLabelConfig.m_aUnitTypes against it.
            m_UnitType.m_nDefaultCode = this.txtDefaultCode.NumValue;

            // Only checked when the code changed, so keeping the unit's own code does not clash
            // with itself.
            if (m_UnitType.m_nDefaultCode != m_nOldDefaultCode)
            {
                // Any other unit type already holding this default code blocks saving. The box is
                // reset to the old value and the dialog stays open.
                foreach (SlpUnitType obj in (ArrayList)m_aLabelConfig.m_aUnitTypes)
                {
                    // Example: old code 5 changed to 9 while another unit type holds 9. The
                    // message shows, the box returns to 5 and OK does nothing more.
                    if (obj.m_nDefaultCode == m_UnitType.m_nDefaultCode)
                    {
                        string msg = Resource.ResourceManage.GetString("MsgIsOverWriteDefaultCode");
                        string caption = Resource.ResourceManage.GetString("Meessage");
                        MessageBox.Show(msg, caption);
                        this.txtDefaultCode.NumValue = this.m_nOldDefaultCode;
                        return;
                    }
                }
            }

            m_UnitType.m_sName = this.txtName.Text;
            m_UnitType.m_sChildName = this.txtChildName.Text;
            m_UnitType.m_nDefaultCode = this.txtDefaultCode.NumValue;
            // The combo box entries are added in SlpItemType order from 0 to 10, so the selected
            // index converts straight to the enum. Load sets the index the other way around.
            m_UnitType.m_nItemType = (SlpItemType)this.comboBoxUnitType.SelectedIndex;

            m_bIsModified = true;

            this.Close();
        }

        /// <summary>
        /// The Add, Edit and Delete buttons each call a matching Do method, which also refreshes
        /// the coded value list.
        /// </summary>
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            DoAddUnitType();
        }

        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            DoEditUnitType();
        }

        private void buttonDel_Click(object sender, System.EventArgs e)
        {
            DoDeleteUnitType();
        }

        private void buttonAddProperty_Click(object sender, System.EventArgs e)
        {
            DoAddProperty();
        }

        private void buttonDelProperty_Click(object sender, System.EventArgs e)
        {
            DoDelProperty();
        }

        /// <summary>
        /// Inserts or replaces a coded value while keeping the list ordered by value. The row
        /// indexes of listViewzUintType then match positions in m_aItemCodes, which edit and delete
        /// depend on.
        /// </summary>
        private void DoAddUnitType(SlpFieldValue fieldValue)
        {
            bool bIsInstert = false;
            int nIndex = 0;
            foreach (SlpFieldValue field in m_UnitType.m_aItemCodes)
            {
                if (field.m_nValue == fieldValue.m_nValue)
                {
                    m_UnitType.m_aItemCodes[nIndex] = fieldValue;
                    // An entry with the same value is replaced, so each value appears at most
                    // once.
                    bIsInstert = true;
                    break;
                }
                // Keeps m_aItemCodes sorted by value ascending. For values 1, 5, 9, a new 7 goes
                // in at index 2 and a new 12 is appended.
                if (field.m_nValue > fieldValue.m_nValue)
                {
                    m_UnitType.m_aItemCodes.Insert(nIndex, fieldValue);
                    bIsInstert = true;
                    break;
                }
                nIndex++;
            }
            // An empty list also ends up here, so the first value is simply added.
            if (!bIsInstert)
                m_UnitType.m_aItemCodes.Add(fieldValue);
        }

        /// <summary>
        /// Opens EditValue on a fresh SlpFieldValue. On confirm, the object the dialog holds in
        /// m_field afterwards is placed by the sorting overload.
        /// </summary>
        private void DoAddUnitType()
        {
            SlpFieldValue fieldValue = new SlpFieldValue();
            EditValue editValue = new EditValue();
            editValue.m_field = fieldValue;
            editValue.ShowDialog();
            if (editValue.bIsOk)
            {
                fieldValue = editValue.m_field;
                DoAddUnitType(fieldValue);
            }
            // Runs even when the dialog is cancelled. The row whose value matches the field is
            // then reselected.
            RefreshListUnitType(fieldValue.m_nValue);
        }

        /// <summary>
        /// Edits the first selected coded value. Row i is taken as m_aItemCodes[i], which holds
        /// because RefreshListUnitType lists the codes in order and Load allows only one selection.
        /// </summary>
        private void DoEditUnitType()
        {
            for (int i = 0; i < (int)this.listViewzUintType.Items.Count; i++)
            {
                if (this.listViewzUintType.Items[i].Selected)
                {
                    EditValue editValue = new EditValue();
                    // Both locals refer to the same object. The old entry is removed by reference
                    // before the edited value is placed again, so a change of value moves it to
                    // its new sorted position.
                    SlpFieldValue fieldValue = (SlpFieldValue)m_UnitType.m_aItemCodes[i];
                    SlpFieldValue fieldValueOld = (SlpFieldValue)m_UnitType.m_aItemCodes[i];
                    editValue.m_field = fieldValue;
                    editValue.ShowDialog();
                    if (editValue.bIsOk)
                    {
                        fieldValue = editValue.m_field;
                        m_UnitType.m_aItemCodes.Remove(fieldValueOld);
                        DoAddUnitType(fieldValue);
                    }
                    RefreshListUnitType(fieldValue.m_nValue);
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes the first selected coded value using the same row-to-index match as edit, then
        /// rebuilds the list with value 0 selected if present. With no selection nothing changes.
        /// </summary>
        private void DoDeleteUnitType()
        {
            for (int i = 0; i < (int)this.listViewzUintType.Items.Count; i++)
            {
                if (this.listViewzUintType.Items[i].Selected)
                {
                    SlpFieldValue fieldValue = (SlpFieldValue)m_UnitType.m_aItemCodes[i];
                    m_UnitType.m_aItemCodes.Remove(fieldValue);
                    RefreshListUnitType(0);
                    break;
                }
            }
        }

        /// <summary>
        /// Sums the sizes of all used properties; numbers with no property add 0. Sizes 4, 2 and 8
        /// give 14.
        /// </summary>
        private int GetUnitPacketSize()
        {
            int nSize = 0;
            foreach (int nProp in m_UnitType.m_aProperties)
            {
                nSize += GetPropertySize(nProp);
            }
            return nSize;
        }

        /// <summary>
        /// Returns the m_nSize of the property that GetProperty finds, or 0 when none is found, so
        /// an unknown number adds nothing to the total.
        /// </summary>
        private int GetPropertySize(int nProp)
        {
            int nSize = 0;
            SlpField field = m_aLabelConfig.GetProperty(nProp);
            if (field != null)
                nSize = field.m_nSize;

            return nSize;
        }

        /// <summary>
        /// Appends each selected available property number to m_UnitType.m_aProperties, reading the
        /// number from the undisplayed second subitem. Each item is tested against the limit using
        /// the size summed so far, so earlier items in the selection count toward later tests. The
        /// lists and buttons are then rebuilt in the same order as at Load.
        /// </summary>
        private void DoAddProperty()
        {
            foreach (ListViewItem item in this.listViewAvailable.SelectedItems)
            {
                if (item.Selected)
                {
                    // Rejects the selection when this property's size plus the current packet size
                    // would pass the limit, for example 6 + 58 > 62. The break stops all remaining
                    // selected items too, so those checked earlier stay added.
                    if ((GetPropertySize(Convert.ToInt32(item.SubItems[1].Text.Trim()))+GetUnitPacketSize())>m_aLabelConfig.m_nUnitPacketSize)
                    {
                        MessageBox.Show(Resource.ResourceManage.GetString("MsgOverflowUnitPacketSize"), SlpApp.theApp.sSoftName);
                        break;
                    }
                    
                    bool bIsExists = false;
                    foreach (int nProp in m_UnitType.m_aProperties)
                    {
                        // Compared as text: each stored number's ToString against the subitem
                        // text, which RefreshlistAvailable wrote with the same ToString.
                        if (nProp.ToString() == item.SubItems[1].Text)
                        {
                            bIsExists = true;
                            break;
                        }
                    }
		            if (!bIsExists)
                    {
                        // Appended, so a new property goes last in the packet order until Up and
                        // Down move it.
                        m_UnitType.m_aProperties.Add(Convert.ToInt32(item.SubItems[1].Text.Trim()));
                    }
                }
            }
            RefreshlistUsed();
            RefreshlistAvailable();
            RefreshButton();
        }
        /// <summary>
        /// Removes each selected used property number from m_UnitType, then rebuilds both lists.
        /// The rebuilt used list has no selection, so CheckUsedPropListSelStatus turns both move
        /// flags off before RefreshButton applies them.
        /// </summary>
        private void DoDelProperty()
        {
            foreach (ListViewItem item in this.listViewUsed.SelectedItems)
            {
                if (item.Selected)
                {
                    // Remove takes the number out by value, so the first matching entry is
                    // deleted.
                    m_UnitType.m_aProperties.Remove(Convert.ToInt32(item.SubItems[1].Text.Trim()));
                }
            }
            RefreshlistUsed();
            RefreshlistAvailable();
            CheckUsedPropListSelStatus();
            RefreshButton();
        }

        /// <summary>
        /// A double-click edits the selected coded value, the same as the Edit button.
        /// </summary>
        private void listViewzUintType_DoubleClick(object sender, System.EventArgs e)
        {
            DoEditUnitType();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Close without setting DialogResult. Callers read m_bIsModified to learn whether the
            // changes were accepted.
            m_bIsModified = false;
            this.Close();
        }
        /// <summary>
        /// Returns true when any used number maps to a field whose m_nId equals nPropType. Every
        /// setup field is scanned for each used number, so the cost is the used count times the
        /// field count.
        /// </summary>
        private bool CheckUsedProp(int nPropType)
        {
            foreach (int nProp in m_UnitType.m_aProperties)
            {
                foreach (SlpField field in m_aLabelConfig.m_aUnitProperties)
                {
                    if (field != null)
                    {
                        // Matches a used property number against GetFlag(1) of each field, the
                        // same number DoAddProperty stores. The id is then compared with
                        // nPropType.
                        if (nProp == field.GetFlag(1))
                        {
                           if (field.m_nId == nPropType)
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        private void buttonUp_Click(object sender, EventArgs e)
        {
            DoMoveUp();
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            DoMoveDown();
        }

        /// <summary>
        /// Example with rows A, B, C and B selected at 1: B is removed and inserted at 0, giving B,
        /// A, C in both the view and m_aProperties, and row 0 is reselected.
        /// </summary>
        private void DoMoveUp()
        {
            // SelectedIndices[0] throws when nothing is selected. The buttons are enabled only for
            // a single selection that can be moved, which CheckUsedPropListSelStatus decides.
            int nIndex = this.listViewUsed.SelectedIndices[0];
            // These guards also stop the move when the view and m_aProperties differ in length.
            if (nIndex < 0 || nIndex >= this.listViewUsed.Items.Count)
                return;
            if (nIndex >= m_UnitType.m_aProperties.Count)
                return;
            ListViewItem item = this.listViewUsed.Items[nIndex];
            this.listViewUsed.Items.RemoveAt(nIndex);
            // The list item and the m_aProperties entry are moved together so the view and the
            // packet order stay in step. Index 0 must never reach this point, because it would
            // insert at -1.
            this.listViewUsed.Items.Insert(nIndex - 1, item);
            int nItemValue = (int)m_UnitType.m_aProperties[nIndex];
            m_UnitType.m_aProperties.RemoveAt(nIndex);
            m_UnitType.m_aProperties.Insert(nIndex - 1, nItemValue);
            this.listViewUsed.Items[nIndex - 1].Selected = true;
            CheckUsedPropListSelStatus();
            RefreshButton();
        }
        /// <summary>
        /// Example with rows A, B, C and B selected at 1: C is taken from 2 and inserted at 1,
        /// giving A, C, B, and row 2, which holds B again, is selected.
        /// </summary>
        private void DoMoveDown()
        {
            int nIndex = this.listViewUsed.SelectedIndices[0];
            if (nIndex < 0 || nIndex + 1 >= this.listViewUsed.Items.Count)
                return;
            if (nIndex + 1 >= m_UnitType.m_aProperties.Count)
                return;

            // Moving down swaps the item below up into nIndex, which has the same effect as moving
            // the selected item down by one.
            ListViewItem item = this.listViewUsed.Items[nIndex + 1];
            this.listViewUsed.Items.RemoveAt(nIndex + 1);
            this.listViewUsed.Items.Insert(nIndex, item);

            int nItemValue = (int)m_UnitType.m_aProperties[nIndex + 1];
            m_UnitType.m_aProperties.RemoveAt(nIndex + 1);
            m_UnitType.m_aProperties.Insert(nIndex, nItemValue);
            // Other selections are not cleared here because MultiSelect is on. The selection
            // status is then worked out again.
            this.listViewUsed.Items[nIndex + 1].Selected = true;
            CheckUsedPropListSelStatus();
            RefreshButton();
        }
        /// <summary>
        /// Applies the two move flags to Up and Down and disables Add property while
        /// IsOverPacketSize holds. It never recomputes the flags, so code that changes the
        /// selection calls CheckUsedPropListSelStatus first.
        /// </summary>
        private void RefreshButton()
        {
            if (m_bIsEnabelUp)
            {
                this.buttonUp.Enabled = true;
            }
            else
            {
                this.buttonUp.Enabled = false;
            }

            if (m_bIsEnabelDown)
            {
                this.buttonDown.Enabled = true;
            }
            else
            {
                this.buttonDown.Enabled = false;
            }
            if (IsOverPacketSize)
            {
                buttonAddProperty.Enabled = false;
            }
            else
            {
                buttonAddProperty.Enabled = true;
            }
        }
        /// <summary>
        /// Up and Down are only allowed for exactly one selected item. The first item cannot move
        /// up and the last cannot move down.
        /// </summary>
        private void CheckUsedPropListSelStatus()
        {
            if (this.listViewUsed.SelectedItems.Count > 1)
            {
                m_bIsEnabelUp = false;
                m_bIsEnabelDown = false;
                return;
            }
            if (this.listViewUsed.SelectedItems.Count < 1)
            {
                m_bIsEnabelUp = false;
                m_bIsEnabelDown = false;
                return;
            }
            // With three rows, row 0 gives Up off and Down on, row 1 gives both on, and row 2
            // gives Up on and Down off. A single row at 0 gives both off.
            int nIndex = this.listViewUsed.SelectedIndices[0];
            if (nIndex == 0)
            {
                m_bIsEnabelUp = false;
                m_bIsEnabelDown = this.listViewUsed.Items.Count > 1;
                return;
            }
            if (nIndex + 1 == this.listViewUsed.Items.Count)
            {
                m_bIsEnabelUp = true;
                m_bIsEnabelDown = false;
                return;
            }
            m_bIsEnabelUp = true;
            m_bIsEnabelDown = true;
        }

        /// <summary>
        /// Recomputes the move flags for the new selection and applies them together with the
        /// packet size check.
        /// </summary>
        private void listViewUsed_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckUsedPropListSelStatus();
            RefreshButton();
        }
    }
}
