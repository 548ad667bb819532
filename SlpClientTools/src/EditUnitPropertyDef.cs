/*
 * Runs a modal dialog that edits one SlpField held in m_UnitProperty: its name, type, BCD and
 * display flags, range and default, edit width or decimal digits, and an optional list of allowed
 * values. The caller assigns m_UnitProperty, plus m_aLabelConfig when BCD may be chosen, before
 * showing the form. Load copies the field into the controls, OK copies them back and sets
 * m_bIsModified, and Cancel clears it. SelectionListControl shows the value list and calls back
 * into GetItemData, DoAdd, DoEdit, DoDelete and DoSelectedIndexChanged; add and edit open a
 * type-specific sub-dialog and place the result with a sorted insert on m_nValue. Switching the
 * type to or from ImageID, FontType, FontSize or Orientation backs up and empties the list, and
 * Cancel rebuilds the field from that backup.
 */
using System;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp;
using System.Windows.Forms;
using System.ComponentModel;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// EditUnitPropertyDef の概要の説明です。
	/// </summary>
    public class EditUnitPropertyDef: FormEx
	{
        private TextBox txtName;
        private LabelTitleEx labelType;
        private LabelTitleEx labelName;
        private GroupBoxEx groupBox1;
        private LabelTitleEx label1;
        private LabelTitleEx label2;
        private LabelTitleEx label3;
        private LabelTitleEx label4;
        private LabelTitleEx label5;
        private LabelTitleEx label8;
        private LabelTitleEx labelDecPt;
        private LabelTitleEx labelEditWidth;
        private System.Windows.Forms.ImageList imageList1;
		/// <summary> 
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// The edit-width and decimal-digits spinners share one location on the form. Load shows
        /// exactly one of them, chosen by the field's type, yet OK saves both.
        /// </summary>
        private NumericUpDown numericUpDownEditWidth;
        private NumericUpDown numericUpDownSeqNo;
        private NumericUpDown numericUpDownDecPtDigits;
        private CheckBoxEx checkBoxIsDis;
        private CheckBoxEx checkBoxBCDFormat;
        private ComboBoxEx comboBoxUnitPropertyType;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        /// <summary>
        /// The three NumTextBoxCtrl boxes are read and written through NumValue. They sit inside
        /// groupBox1, so they follow that group's Enabled state as well as their own.
        /// </summary>
        private NumTextBoxCtrl txtDefaultValue;
        private NumTextBoxCtrl txtMinimum;
        private NumTextBoxCtrl txtMaximum;
        private ButtonEx buttonSetAsDefault;
        private ButtonEx buttonUp;
        private ButtonEx buttonDown;
        /// <summary>
        /// Lists the allowed values of m_UnitProperty. Its columns and callbacks are attached in
        /// the constructor, after InitializeComponent has created it.
        /// </summary>
        private SelectionListControl selectionListCtrl1;

        /// <summary>
        /// Backup of the field, made by CopyWithTypedValues on the first type switch that empties
        /// the value list. It is read only by buttonCancel_Click, and only when m_bFlg is true.
        /// </summary>
        private SlpField m_UnitPropertyTemp;
        /// <summary>
        /// Set once that backup exists and never reset in this form, so later clearing switches
        /// keep the first backup.
        /// </summary>
        private bool m_bFlg = false;
        private SlpArrayList m_aBackPropValue = new SlpArrayList();
        /// <summary>
        /// Starts false and becomes true only at the end of buttonOK_Click. Closing the window by
        /// any path other than the two buttons leaves whatever value it had.
        /// </summary>
        public bool m_bIsModified = false;
        /// <summary>
        /// The field being edited; it must be set before the form loads. Changes from add, edit,
        /// delete, move and Set As Default are written into this object while the dialog is open,
        /// not held back until OK.
        /// </summary>
        public SlpField m_UnitProperty;
        public SlpArrayList m_aUnitProperties;
        public EditType m_nEditType;
        private bool m_bIsEnabelUp = false;  /* up button is enable or disable */
        private bool m_bIsEnabelDown = false;/* down button is enable or disable */
        /// <summary>
        /// Read only by buttonOK_Click, to look up the default property size of the selected type
        /// when BCD format is checked.
        /// </summary>
        public ScaleDb.SlpSetupLabel m_aLabelConfig;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public EditUnitPropertyDef()
        {
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
            // apllication --> target, target entire combo all in target language.
            ResourceManage.ChangeControlText(this.Controls);
            // Column widths and titles in display order. GetItemData fills aStrings[0] with the
            // value and aStrings[1] with the name to match.
            this.selectionListCtrl1.m_aColumns.Add(new SelectionListCtrlColumn(30, ResourceManage.GetString("Value")));
            this.selectionListCtrl1.m_aColumns.Add(new SelectionListCtrlColumn(68, ResourceManage.GetString("Title")));
            // GetItemData turns an entry of m_UnitProperty.m_aValues into a row. The add, edit,
            // delete and selection handlers assigned below change that list or the up and down
            // buttons, so the list control works on this form's field.
            selectionListCtrl1.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            selectionListCtrl1.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionListCtrl1.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionListCtrl1.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            selectionListCtrl1.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelectedIndexChanged);
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
        protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit Dispose. imageList1 is among them
			// because it was created with the components container.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form is disposed in both cases, after the owned components.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUnitPropertyDef));
			this.comboBoxUnitPropertyType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.txtName = new System.Windows.Forms.TextBox();
			this.labelType = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelName = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.checkBoxBCDFormat = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.groupBox1 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.txtDefaultValue = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.txtMinimum = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.txtMaximum = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.selectionListCtrl1 = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.buttonSetAsDefault = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.checkBoxIsDis = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.numericUpDownSeqNo = new System.Windows.Forms.NumericUpDown();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numericUpDownEditWidth = new System.Windows.Forms.NumericUpDown();
			this.labelDecPt = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelEditWidth = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numericUpDownDecPtDigits = new System.Windows.Forms.NumericUpDown();
			this.buttonUp = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonDown = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeqNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEditWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDecPtDigits)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBoxUnitPropertyType
			// 
			this.comboBoxUnitPropertyType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBoxUnitPropertyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxUnitPropertyType.Location = new System.Drawing.Point(104, 42);
			this.comboBoxUnitPropertyType.Name = "comboBoxUnitPropertyType";
			this.comboBoxUnitPropertyType.Size = new System.Drawing.Size(134, 22);
			this.comboBoxUnitPropertyType.TabIndex = 17;
			this.comboBoxUnitPropertyType.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnitPropertyType_SelectedIndexChanged);
			// 
			// txtName
			// 
			this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.txtName.Location = new System.Drawing.Point(104, 15);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(134, 21);
			this.txtName.TabIndex = 16;
			// 
			// labelType
			// 
			this.labelType.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelType.Location = new System.Drawing.Point(8, 42);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(104, 29);
			this.labelType.TabIndex = 15;
			this.labelType.Text = "Property Type";
			// 
			// labelName
			// 
			this.labelName.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelName.Location = new System.Drawing.Point(8, 15);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(56, 20);
			this.labelName.TabIndex = 14;
			this.labelName.Text = "Name";
			// 
			// checkBoxBCDFormat
			// 
			this.checkBoxBCDFormat.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxBCDFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxBCDFormat.Location = new System.Drawing.Point(7, 70);
			this.checkBoxBCDFormat.Name = "checkBoxBCDFormat";
			this.checkBoxBCDFormat.Size = new System.Drawing.Size(115, 22);
			this.checkBoxBCDFormat.TabIndex = 18;
			this.checkBoxBCDFormat.Text = "BCD Format?";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBox1.Controls.Add(this.txtDefaultValue);
			this.groupBox1.Controls.Add(this.txtMinimum);
			this.groupBox1.Controls.Add(this.txtMaximum);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBox1.Location = new System.Drawing.Point(8, 116);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(230, 112);
			this.groupBox1.TabIndex = 19;
			this.groupBox1.TabStop = false;
			// 
			// txtDefaultValue
			// 
			this.txtDefaultValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.txtDefaultValue.Location = new System.Drawing.Point(174, 75);
			this.txtDefaultValue.Name = "txtDefaultValue";
			this.txtDefaultValue.Size = new System.Drawing.Size(47, 22);
			this.txtDefaultValue.TabIndex = 24;
			// 
			// txtMinimum
			// 
			this.txtMinimum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.txtMinimum.Location = new System.Drawing.Point(174, 44);
			this.txtMinimum.Name = "txtMinimum";
			this.txtMinimum.Size = new System.Drawing.Size(47, 22);
			this.txtMinimum.TabIndex = 23;
			// 
			// txtMaximum
			// 
			this.txtMaximum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.txtMaximum.Location = new System.Drawing.Point(174, 14);
			this.txtMaximum.Name = "txtMaximum";
			this.txtMaximum.Size = new System.Drawing.Size(47, 22);
			this.txtMaximum.TabIndex = 22;
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(8, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(160, 20);
			this.label3.TabIndex = 21;
			this.label3.Text = "Default Value";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 20);
			this.label2.TabIndex = 19;
			this.label2.Text = "Minimum";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(8, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 20);
			this.label1.TabIndex = 17;
			this.label1.Text = "Maximum";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.Location = new System.Drawing.Point(255, 7);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(260, 30);
			this.label4.TabIndex = 20;
			this.label4.Text = "Property Values(Leave blank if any value can be set)";
			// 
			// buttonOK
			// 
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ok | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ImageSizeSmall) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoImageText)));
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.Location = new System.Drawing.Point(259, 392);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 27;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.cancel | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ImageSizeSmall) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoImageText)));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.Location = new System.Drawing.Point(327, 392);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 28;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.Location = new System.Drawing.Point(255, 369);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(276, 20);
			this.label5.TabIndex = 29;
			this.label5.Text = "*:Default Value";
			// 
			// selectionListCtrl1
			// 
			this.selectionListCtrl1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selectionListCtrl1.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.UPROPERTIES;
			this.selectionListCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selectionListCtrl1.IsShowRecordCount = false;
			this.selectionListCtrl1.Location = new System.Drawing.Point(255, 52);
			this.selectionListCtrl1.Name = "selectionListCtrl1";
			this.selectionListCtrl1.Size = new System.Drawing.Size(284, 314);
			this.selectionListCtrl1.TabIndex = 30;
			// 
			// buttonSetAsDefault
			// 
			this.buttonSetAsDefault.BackImage = null;
			this.buttonSetAsDefault.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.mouseleft | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ImageSizeSmall) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoImageText)));
			this.buttonSetAsDefault.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetAsDefault.Image")));
			this.buttonSetAsDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSetAsDefault.Location = new System.Drawing.Point(469, 57);
			this.buttonSetAsDefault.Name = "buttonSetAsDefault";
			this.buttonSetAsDefault.Size = new System.Drawing.Size(62, 30);
			this.buttonSetAsDefault.TabIndex = 31;
			this.buttonSetAsDefault.Text = "&Set As Default";
			this.buttonSetAsDefault.UseVisualStyleBackColor = false;
			this.buttonSetAsDefault.Click += new System.EventHandler(this.buttonSetAsDefault_Click);
			// 
			// checkBoxIsDis
			// 
			this.checkBoxIsDis.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxIsDis.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxIsDis.Location = new System.Drawing.Point(141, 70);
			this.checkBoxIsDis.Name = "checkBoxIsDis";
			this.checkBoxIsDis.Size = new System.Drawing.Size(95, 22);
			this.checkBoxIsDis.TabIndex = 32;
			this.checkBoxIsDis.Text = "Is Display?";
			// 
			// numericUpDownSeqNo
			// 
			this.numericUpDownSeqNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numericUpDownSeqNo.Location = new System.Drawing.Point(182, 274);
			this.numericUpDownSeqNo.Maximum = new decimal(new int[] {
            199,
            0,
            0,
            0});
			this.numericUpDownSeqNo.Name = "numericUpDownSeqNo";
			this.numericUpDownSeqNo.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownSeqNo.TabIndex = 40;
			this.numericUpDownSeqNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(7, 274);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(174, 34);
			this.label8.TabIndex = 41;
			this.label8.Text = "Sequence No. on Screen";
			// 
			// numericUpDownEditWidth
			// 
			this.numericUpDownEditWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numericUpDownEditWidth.Location = new System.Drawing.Point(182, 240);
			this.numericUpDownEditWidth.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
			this.numericUpDownEditWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownEditWidth.Name = "numericUpDownEditWidth";
			this.numericUpDownEditWidth.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownEditWidth.TabIndex = 36;
			this.numericUpDownEditWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// labelDecPt
			// 
			this.labelDecPt.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDecPt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDecPt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDecPt.Location = new System.Drawing.Point(7, 240);
			this.labelDecPt.Name = "labelDecPt";
			this.labelDecPt.Size = new System.Drawing.Size(174, 34);
			this.labelDecPt.TabIndex = 39;
			this.labelDecPt.Text = "Digits After Decimal Point";
			// 
			// labelEditWidth
			// 
			this.labelEditWidth.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelEditWidth.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelEditWidth.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelEditWidth.Location = new System.Drawing.Point(20, 240);
			this.labelEditWidth.Name = "labelEditWidth";
			this.labelEditWidth.Size = new System.Drawing.Size(86, 18);
			this.labelEditWidth.TabIndex = 38;
			this.labelEditWidth.Text = "Edit Width";
			// 
			// numericUpDownDecPtDigits
			// 
			this.numericUpDownDecPtDigits.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numericUpDownDecPtDigits.Location = new System.Drawing.Point(182, 240);
			this.numericUpDownDecPtDigits.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
			this.numericUpDownDecPtDigits.Name = "numericUpDownDecPtDigits";
			this.numericUpDownDecPtDigits.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownDecPtDigits.TabIndex = 37;
			this.numericUpDownDecPtDigits.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// buttonUp
			// 
			this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonUp.BackImage = null;
			this.buttonUp.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.detaildisplay | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ImageSizeSmall) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoImageText)));
			this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
			this.buttonUp.Location = new System.Drawing.Point(537, 92);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(62, 30);
			this.buttonUp.TabIndex = 42;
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
			this.buttonDown.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.mousedownnew | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ImageSizeSmall) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoImageText)));
			this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
			this.buttonDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDown.Location = new System.Drawing.Point(537, 128);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(62, 30);
			this.buttonDown.TabIndex = 43;
			this.buttonDown.UseVisualStyleBackColor = false;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// EditUnitPropertyDef
			// 
			this.ClientSize = new System.Drawing.Size(626, 434);
			this.Controls.Add(this.labelDecPt);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.numericUpDownSeqNo);
			this.Controls.Add(this.numericUpDownEditWidth);
			this.Controls.Add(this.labelEditWidth);
			this.Controls.Add(this.numericUpDownDecPtDigits);
			this.Controls.Add(this.checkBoxIsDis);
			this.Controls.Add(this.buttonSetAsDefault);
			this.Controls.Add(this.selectionListCtrl1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.checkBoxBCDFormat);
			this.Controls.Add(this.comboBoxUnitPropertyType);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.labelName);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EditUnitPropertyDef";
			this.ShowInTaskbar = false;
			this.Text = "EditUnitPropertyDef";
			this.Load += new System.EventHandler(this.EditUnitPropertyDef_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeqNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownEditWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDecPtDigits)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void EditUnitPropertyDef_Load(object sender, System.EventArgs e)
        {
            // The sequence number row is hidden, and numericUpDownSeqNo is not read anywhere in
            // this form, so its value is never saved.
            label8.Visible = false;
            numericUpDownSeqNo.Visible = false;
            // A fixed border with no maximize or minimize box keeps the dialog at its designed
            // size. CenterParent centres it over the owner when it is shown with ShowDialog.
            this.MaximizeBox = false;   
            this.MinimizeBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;

            // Load reads m_UnitProperty directly, so the caller must have set it before showing
            // the form.
            txtName.Text = m_UnitProperty.m_sName;
            // The stored values are cast to int for the numeric text boxes. Values outside the int
            // range would not be shown as they are.
            txtDefaultValue.NumValue = (int)m_UnitProperty.m_nDefaultValue;
            txtMaximum.NumValue = (int)m_UnitProperty.m_nMaxValue;
            txtMinimum.NumValue = (int)m_UnitProperty.m_nMinValue;

            checkBoxBCDFormat.Checked = m_UnitProperty.m_bIsBcd;
            checkBoxIsDis.Checked = m_UnitProperty.m_bIsDisplay;

            // Edit width is shown only for NUMERIC and USER_NUM types; all other types show
            // decimal digits instead. Both controls share the same position, so only one may be
            // visible at a time.
            this.labelEditWidth.Visible = (m_UnitProperty.m_nType == ScaleDb.dbType.NUMERIC || m_UnitProperty.m_nType == ScaleDb.dbType.USER_NUM);
            this.numericUpDownEditWidth.Visible = this.labelEditWidth.Visible;
            this.labelDecPt.Visible = !this.labelEditWidth.Visible;
            this.numericUpDownDecPtDigits.Visible = this.labelDecPt.Visible;

            // Assigning Value throws if it lies outside the control's Minimum..Maximum: 1 to 12
            // for edit width and 0 to 6 for decimal digits, so a stored value outside is shown at
            // the nearest limit.
            this.numericUpDownEditWidth.Value = Math.Max(this.numericUpDownEditWidth.Minimum, Math.Min(this.numericUpDownEditWidth.Maximum, (decimal)m_UnitProperty.m_nEditWidth));
            this.numericUpDownDecPtDigits.Value = Math.Max(this.numericUpDownDecPtDigits.Minimum, Math.Min(this.numericUpDownDecPtDigits.Maximum, (decimal)m_UnitProperty.m_nDecPtDigits));

            // The combo box must be filled before SelectedIndex is set, or the assignment goes out
            // of range. Setting the index also fires SelectedIndexChanged; since it equals m_nId,
            // nothing is cleared.
            IniUnitPropertyType();
            comboBoxUnitPropertyType.SelectedIndex = m_UnitProperty.m_nId;
            // The style is changed only after the index is set. From then on the user can pick
            // only one of the listed types and cannot type a name.
            comboBoxUnitPropertyType.DropDownStyle = ComboBoxStyle.DropDownList;

            // Sets the range boxes, the group and the Set As Default button from the field's
            // current value list.
            RefreshFieldEnable();

            // Computes the up and down buttons from the list selection. When nothing is selected,
            // both end up disabled.
            RefreshButton();
        }

        private void IniUnitPropertyType()
        {
            try
            {
                // Clearing first means a second call rebuilds the list instead of adding the names
                // twice.
                comboBoxUnitPropertyType.Items.Clear();
                // Items are added for enum values 0 to 73 in order, so the item index equals the
                // SlpLabelProp value. For any value with no enum name, GetName returns null.
                for(int i = 0; i < 74; i++)
                {
                    comboBoxUnitPropertyType.Items.Add(Enum.GetName(typeof(ScaleDb.SlpLabelProp), i));
                }
            }
            catch
            {
                // If adding an item throws, the loop stops there and this message is shown with
                // the application name as caption. The combo box then keeps only the items added
                // before the failure.
                MessageBox.Show(ResourceManage.GetString("IniUnitProPertiesErr"), SlpApp.theApp.sSoftName);
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // An empty name or an empty type makes OK do nothing; no message is shown and the
            // dialog stays open.
            if (txtName.Text == "" || comboBoxUnitPropertyType.Text == "")
            {
                return;
            }
            // Nothing is written until both checks pass, so an early return leaves m_UnitProperty
            // untouched.
            m_UnitProperty.m_sName = txtName.Text;
            m_UnitProperty.m_bIsBcd = checkBoxBCDFormat.Checked;
            // The three numbers are saved even while their boxes are disabled. With a value list,
            // the default in txtDefaultValue is the one Load showed or the one Set As Default put
            // there.
            m_UnitProperty.m_nDefaultValue = txtDefaultValue.NumValue;
            m_UnitProperty.m_nMaxValue = txtMaximum.NumValue;
            m_UnitProperty.m_nMinValue = txtMinimum.NumValue;
            // The combo box items are the SlpLabelProp names in order, so the selected index is
            // stored directly as the property id.
            m_UnitProperty.m_nId = comboBoxUnitPropertyType.SelectedIndex;
            m_UnitProperty.m_bIsDisplay = checkBoxIsDis.Checked;
            // Both spinner values are stored whatever the type. The hidden spinner still holds the
            // clamped value Load put into it.
            m_UnitProperty.m_nEditWidth = (int)numericUpDownEditWidth.Value;
            m_UnitProperty.m_nDecPtDigits = (int)numericUpDownDecPtDigits.Value;
            // With BCD format, m_nSize is set to twice the default property size for the selected
            // type. For example, a default size of 3 gives 6. Without BCD, m_nSize is left as it
            // was.
            if (m_UnitProperty.m_bIsBcd)
            {
                // m_aLabelConfig must be set when this runs. The size is looked up for the type
                // just stored in m_nId.
                m_UnitProperty.m_nSize = 2 * m_aLabelConfig.GetDefaultPropSize((ScaleDb.SlpLabelProp)m_UnitProperty.m_nId);
            }
            // The caller reads m_bIsModified after the dialog closes to decide whether to take
            // m_UnitProperty; Cancel sets it to false.
            m_bIsModified = true;
            // DialogResult is not set here, so the caller tells OK from Cancel by m_bIsModified,
            // not by the return value of ShowDialog.
            this.Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // The field is only rebuilt when a type switch cleared the value list. The copy is
            // chosen from the backup's m_nId, which holds the type that was active when the
            // backup was made.
            if (m_bFlg)
            {
                // This assigns a new object to m_UnitProperty. A caller holding the reference
                // it passed in only sees the restored field if it reads m_UnitProperty again
                // after the dialog closes.
                m_UnitProperty = CopyWithTypedValues(m_UnitPropertyTemp);
            }
            m_bIsModified = false;
            // The dialog closes the same way as on OK; only m_bIsModified tells the two outcomes
            // apart.
            this.Close();
        }

        /// <summary>
        /// Copies a field, its values too. The SlpField copy constructor is picked from the
        /// field's m_nId: ImageID, FontType, FontSize and Orientation values are copied as their
        /// typed objects (kinds 1 to 4), any other type as plain values.
        /// </summary>
        private static SlpField CopyWithTypedValues(SlpField field)
        {
            // The comparison uses the given field's own m_nId. For the backup, that is the type
            // stored at the moment the copy was taken.
            if (field.m_nId == (int)ScaleDb.SlpLabelProp.ImageID)
            {
                return new SlpField(field, 1);
            }
            else if (field.m_nId == (int)ScaleDb.SlpLabelProp.FontType)
            {
                return new SlpField(field, 2);
            }
            else if (field.m_nId == (int)ScaleDb.SlpLabelProp.FontSize)
            {
                return new SlpField(field, 3);
            }
            else if (field.m_nId == (int)ScaleDb.SlpLabelProp.Orientation)
            {
                return new SlpField(field, 4);
            }
            else
            {
                // Ordinary types use the plain copy constructor.
                return new SlpField(field);
            }
        }

        private void buttonSet_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonLoad_Click(object sender, System.EventArgs e)
        {
        }

        private void buttonSetAsDefault_Click(object sender, System.EventArgs e)
        {
            int nIdx = selectionListCtrl1.GetSelectedItem();
            // The selected row index must also be a valid index into m_aValues; with no selection
            // it is -1 and nothing happens.
            if (nIdx < 0 || nIdx >= m_UnitProperty.m_aValues.Count)
            {
                return;
            }
            SlpFieldValue fieldValue = (SlpFieldValue)m_UnitProperty.m_aValues[nIdx];
            this.txtDefaultValue.NumValue = fieldValue.m_nValue;
            // The default is written to the field as well as the text box, so GetItemData can mark
            // the new default row with "*" on the refresh below.
            m_UnitProperty.m_nDefaultValue = fieldValue.m_nValue;
            selectionListCtrl1.RefreshItems();
        }

        /// <summary>
        /// DoAdd is the list control's add callback. It opens the sub-dialog that matches the
        /// selected type and returns false when that dialog is dismissed without changes. On
        /// success nIdx and bIsNew report where the value went.
        /// </summary>
        public bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            // The type is taken from the combo box at the moment of adding, so that the correct
            // sub-dialog opens.
            m_UnitProperty.m_nId = comboBoxUnitPropertyType.SelectedIndex;
            // The switch uses the raw combo index. The four special members get their own
            // sub-dialog, and every other index, -1 included, falls to the plain EditValue dialog.
            // Storing m_nId here also makes the stored type equal the combo's, so the next
            // SelectedIndexChanged compares against this type.
            switch (((ScaleDb.SlpLabelProp)m_UnitProperty.m_nId))
            {
                case ScaleDb.SlpLabelProp.ImageID:
                    // Each case starts its sub-dialog with a fresh value object of the kind that
                    // type's list holds. GetItemData and the helpers read every entry as
                    // SlpFieldValue, so these kinds must derive from it.
                    ScaleDb.SlpImageIdValue imageIdValue = new ScaleDb.SlpImageIdValue();
                    using (Teltavik.Slp.SlpClientTools.EditUnitPropImageID dlg = new Teltavik.Slp.SlpClientTools.EditUnitPropImageID())
                    {
                        dlg.imageIdValue = imageIdValue;
                        // Only the image sub-dialog is told that it is creating a new value;
                        // DoEdit leaves this flag unset.
                        dlg.m_bIsNew = true;
                        dlg.ShowDialog();
                        // m_bIsModify is the sub-dialog's accept flag. When it is false nothing is
                        // added, and the return inside the using block still disposes the dialog.
                        if (dlg.m_bIsModify)
                        {
                            imageIdValue = dlg.imageIdValue;
                            // The object handed back by the sub-dialog goes through the typed
                            // sorted insert, which sets nIdx and bIsNew for the list control.
                            AddFieldValueImage(ref nIdx, ref bIsNew, imageIdValue);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                case ScaleDb.SlpLabelProp.FontSize:
                    ScaleDb.SlpFontValue fontValue = new ScaleDb.SlpFontValue();
                    using (Teltavik.Slp.SlpClientTools.EditUnitPropFontSize dlg = new Teltavik.Slp.SlpClientTools.EditUnitPropFontSize())
                    {
                        dlg.m_FontValue = fontValue;
                        // ShowDialog blocks until the sub-dialog closes, so its result flag is
                        // read only after the user has finished.
                        dlg.ShowDialog();

                        if (dlg.m_bIsModify)
                        {
                            fontValue = dlg.m_FontValue;
                            AddFieldValueSize(ref nIdx, ref bIsNew, fontValue);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                case ScaleDb.SlpLabelProp.FontType:
                     ScaleDb.SlpFontTypeValue fontTypeValue = new ScaleDb.SlpFontTypeValue();
                    using (Teltavik.Slp.SlpClientTools.EditUnitPropFontType dlg = new Teltavik.Slp.SlpClientTools.EditUnitPropFontType())
                    {
                        dlg.m_FiedTypeValue = fontTypeValue;
                        dlg.ShowDialog();

                        if (dlg.m_bIsModify)
                        {
                            fontTypeValue = dlg.m_FiedTypeValue;
                            AddFieldValueType(ref nIdx, ref bIsNew, fontTypeValue);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                case ScaleDb.SlpLabelProp.Orientation:
                    ScaleDb.SlpOrientValue orientValue = new ScaleDb.SlpOrientValue();
                    // A new orientation value starts as Horizontal before the sub-dialog opens.
                    orientValue.m_nOrientation = ScaleDb.Orientation.Horizontal;
                    using (Teltavik.Slp.SlpClientTools.EditUnitPropMeaning dlg = new Teltavik.Slp.SlpClientTools.EditUnitPropMeaning())
                    {
                        dlg.m_OrientValue = orientValue;
                        dlg.ShowDialog();
                        if (dlg.m_bIsModify)
                        {
                            orientValue = dlg.m_OrientValue;
                            AddFieldValueOrient(ref nIdx, ref bIsNew, orientValue);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                default:
                    SlpFieldValue fieldValue = new SlpFieldValue();
                    using (Teltavik.Slp.SlpClientTools.EditValue dlg = new Teltavik.Slp.SlpClientTools.EditValue())
                    {
                        dlg.m_field = fieldValue;
                        dlg.ShowDialog();

                        // The generic EditValue dialog reports acceptance through bIsOk rather
                        // than m_bIsModify.
                        if (dlg.bIsOk)
                        {
                            fieldValue = dlg.m_field;
                            AddFieldValue(ref nIdx, ref bIsNew, fieldValue);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
            }

            // Reached only after one of the Add helpers has set nIdx and bIsNew.
            return true;
        }

        private void AddFieldValue(ref int nIdx, ref bool bIsNew, SlpFieldValue fieldValue)
        {
            int i, nLen;
            // nLen is read before the loop. The loop stops right after an Insert, so the count
            // taken before the Insert is never used to read beyond the new end.
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            // This is the sorted insert shared by all the Add and Edit helpers. The list is kept
            // in ascending m_nValue order. A new value goes in before the first larger one. An
            // equal value only has its name overwritten and no second entry is added. For example,
            // adding 5 to [2, 7] gives [2, 5, 7] with nIdx 1; adding 7 again renames the existing
            // 7 entry. The loop stops once bOK is set, because Insert changes Count and the
            // indexes after it.
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (fieldValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, fieldValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (fieldValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = fieldValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(fieldValue);
                // When nothing larger was found, i equals the old count, which is the index of the
                // entry just appended.
                nIdx = i;
                bIsNew = true;
            }

            // RefreshFieldEnable runs after every insert, so the range controls and Set As Default
            // follow the list as soon as the first value is added.
            RefreshFieldEnable();
        }

        /// <summary>
        /// The same sorted insert as AddFieldValue, typed so that the stored object is the
        /// SlpImageIdValue itself. On an equal m_nValue, only the name is copied into the existing
        /// entry and the rest of the new image value is dropped.
        /// </summary>
        private void AddFieldValueImage(ref int nIdx, ref bool bIsNew, ScaleDb.SlpImageIdValue imageIdValue)
        {
            int i, nLen;
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (imageIdValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, imageIdValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (imageIdValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = imageIdValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(imageIdValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
        }

        /// <summary>
        /// Sorted insert for font size values, with the same rules as AddFieldValue. The list entry
        /// keeps its type, and an equal m_nValue only renames the existing entry.
        /// </summary>
        private void AddFieldValueSize(ref int nIdx, ref bool bIsNew, ScaleDb.SlpFontValue fontValue)
        {
            int i, nLen;
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (fontValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, fontValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (fontValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = fontValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(fontValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
        }

        /// <summary>
        /// Sorted insert for font type values, with the same rules as AddFieldValue. The
        /// SlpFontTypeValue object itself is stored, so DoEdit can cast it back.
        /// </summary>
        private void AddFieldValueType(ref int nIdx, ref bool bIsNew, ScaleDb.SlpFontTypeValue fontTypeValue)
        {
            int i, nLen;
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (fontTypeValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, fontTypeValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (fontTypeValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = fontTypeValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(fontTypeValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
        }

        /// <summary>
        /// Sorted insert for orientation values, with the same rules as AddFieldValue. For example,
        /// adding value 1 to [0, 2] stores it at index 1 with bIsNew true.
        /// </summary>
        private void AddFieldValueOrient(ref int nIdx, ref bool bIsNew, ScaleDb.SlpOrientValue orientValue)
        {
            int i, nLen;
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (orientValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, orientValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (orientValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = orientValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(orientValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
        }

        public bool DoDelete(int nIdx)
        {
            // Only an index past the end is checked; a negative index is not checked here.
            if (nIdx >= m_UnitProperty.m_aValues.Count)
            {
                // An index past the end returns false without asking the user.
                return false;
            }

            // The user confirms with OK. Cancel returns false and leaves the list as it was.
            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }

            // m_nDefaultValue is left as it is, even when it equals the removed value.
            m_UnitProperty.m_aValues.RemoveAt(nIdx);

            // Removing the last entry brings Count to 0, which enables groupBox1 again.
            RefreshFieldEnable();
            return true;
        }

        public bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            // The incoming nIdx is replaced by the list's current selection. A negative or
            // past-the-end selection makes DoEdit return false before any dialog opens.
            nIdx = this.selectionListCtrl1.GetSelectedItem();
            if (nIdx < 0 || nIdx >= m_UnitProperty.m_aValues.Count)
            {
                return false;
            }

            // As in DoAdd, the combo's index becomes the stored type before the entry is cast to
            // that type's value kind.
            m_UnitProperty.m_nId = comboBoxUnitPropertyType.SelectedIndex;
            switch (((ScaleDb.SlpLabelProp)m_UnitProperty.m_nId))
            {
                case ScaleDb.SlpLabelProp.ImageID:
                    ScaleDb.SlpImageIdValue imageIdValue = new ScaleDb.SlpImageIdValue();
                    // The entry in the list is passed to the sub-dialog itself, not a copy, so any
                    // change made in the dialog already applies to that entry.
                    imageIdValue = (ScaleDb.SlpImageIdValue)m_UnitProperty.m_aValues[nIdx];
                    using (Teltavik.Slp.SlpClientTools.EditUnitPropImageID dlg = new Teltavik.Slp.SlpClientTools.EditUnitPropImageID())
                    {
                        dlg.imageIdValue = imageIdValue;
                        dlg.ShowDialog();
                        if (dlg.m_bIsModify)
                        {
                            imageIdValue = dlg.imageIdValue;
                            // The edited entry is taken out of the list and passed through the same
                            // sorted insert as Add, so a changed m_nValue moves it to its new
                            // position, or merges it into an entry that already has that value.
                            EditFieldValueImageId(ref nIdx, ref bIsNew, imageIdValue);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                case ScaleDb.SlpLabelProp.FontSize:
                    ScaleDb.SlpFontValue fontValue = new ScaleDb.SlpFontValue();
                    // The cast requires the selected entry to be an SlpFontValue; an entry of
                    // another kind throws InvalidCastException here.
                    fontValue = (ScaleDb.SlpFontValue)m_UnitProperty.m_aValues[nIdx];
                    using (Teltavik.Slp.SlpClientTools.EditUnitPropFontSize dlg = new Teltavik.Slp.SlpClientTools.EditUnitPropFontSize())
                    {
                        dlg.m_FontValue = fontValue;
                        dlg.ShowDialog();

                        if (dlg.m_bIsModify)
                        {
                            fontValue = dlg.m_FontValue;
                            EditFieldValueSize(ref nIdx, ref bIsNew, fontValue);
                        }
                        else
                        {
                            return false;
                        }
                    }

                    break;
                case ScaleDb.SlpLabelProp.FontType:
                    ScaleDb.SlpFontTypeValue fontTypeValue = new ScaleDb.SlpFontTypeValue();
                    fontTypeValue = (ScaleDb.SlpFontTypeValue)m_UnitProperty.m_aValues[nIdx];
                    using (Teltavik.Slp.SlpClientTools.EditUnitPropFontType dlg = new Teltavik.Slp.SlpClientTools.EditUnitPropFontType())
                    {
                        dlg.m_FiedTypeValue = fontTypeValue;
                        dlg.ShowDialog();

                        if (dlg.m_bIsModify)
                        {
                            fontTypeValue = dlg.m_FiedTypeValue;
                            EditFieldValueType(ref nIdx, ref bIsNew, fontTypeValue);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                case ScaleDb.SlpLabelProp.Orientation:
                    ScaleDb.SlpOrientValue orientValue = new ScaleDb.SlpOrientValue();
                    orientValue = (ScaleDb.SlpOrientValue)m_UnitProperty.m_aValues[nIdx];
                    using (Teltavik.Slp.SlpClientTools.EditUnitPropMeaning dlg = new Teltavik.Slp.SlpClientTools.EditUnitPropMeaning())
                    {
                        dlg.m_OrientValue = orientValue;
                        dlg.ShowDialog();
                        if (dlg.m_bIsModify)
                        {
                            orientValue = dlg.m_OrientValue;
                            EditFieldValueOrient(ref nIdx, ref bIsNew, orientValue);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    break;
                default:
                    SlpFieldValue fieldValue = new SlpFieldValue();
                    // The default branch takes any entry, since every entry can be read as
                    // SlpFieldValue.
                    fieldValue = (SlpFieldValue)m_UnitProperty.m_aValues[nIdx];
                    using (Teltavik.Slp.SlpClientTools.EditValue dlg = new Teltavik.Slp.SlpClientTools.EditValue())
                    {
                        dlg.m_field = fieldValue;
                        dlg.ShowDialog();

                        if (dlg.bIsOk)
                        {
                            fieldValue = dlg.m_field;
                            this.EditFieldValue(ref nIdx, ref bIsNew, fieldValue);
                        }
                        else
                        {
                            return false;
                        }
                    }

                    break;
            }
            RefreshFieldEnable();
            return true;
        }

        private void EditFieldValueType(ref int nIdx, ref bool bIsNew, ScaleDb.SlpFontTypeValue fontTypeValue)
        {
            int i, nLen;
            // Removing the entry first keeps it from matching itself; the usual sorted insert then
            // runs on the shorter list. For example, in [2, 5, 7], changing 5 to 9 removes it,
            // finds nothing larger and appends it, giving [2, 7, 9] with nIdx 2. Changing 5 to 7
            // instead meets the existing 7 at index 1 and only copies the name, leaving [2, 7].
            // bIsNew is true whenever the entry is reinserted and false only when it merged.
            m_UnitProperty.m_aValues.RemoveAt(nIdx);
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (fontTypeValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, fontTypeValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (fontTypeValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = fontTypeValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(fontTypeValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();

        }

        private void EditFieldValueOrient(ref int nIdx, ref bool bIsNew, ScaleDb.SlpOrientValue orientValue)
        {
            int i, nLen;
            // The same remove-then-insert as EditFieldValueType, for orientation values.
            m_UnitProperty.m_aValues.RemoveAt(nIdx);
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (orientValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, orientValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (orientValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = orientValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(orientValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
        }

        private void EditFieldValue(ref int nIdx, ref bool bIsNew, SlpFieldValue fieldValue)
        {
            int i, nLen;
            // The same remove-then-insert for plain SlpFieldValue entries. On return, nIdx is
            // where the edited value ended up, not where it started.
            m_UnitProperty.m_aValues.RemoveAt(nIdx);
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (fieldValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, fieldValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (fieldValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = fieldValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(fieldValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
        }

        private void EditFieldValueImageId(ref int nIdx, ref bool bIsNew, ScaleDb.SlpImageIdValue imageIdValue)
        {
            int i, nLen;
            // The same remove-then-insert for image values. On a merge, the image data of the
            // edited value is dropped and only its name is kept.
            m_UnitProperty.m_aValues.RemoveAt(nIdx);
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (imageIdValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, imageIdValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (imageIdValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = imageIdValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(imageIdValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
        }

        private void EditFieldValueSize(ref int nIdx, ref bool bIsNew, ScaleDb.SlpFontValue fontValue)
        {
            int i, nLen;
            // The same remove-then-insert for font size values.
            m_UnitProperty.m_aValues.RemoveAt(nIdx);
            nLen = m_UnitProperty.m_aValues.Count;

            bool bOK = false;
            for (i = 0; !bOK && i < nLen; i++)
            {
                SlpFieldValue temp = (SlpFieldValue)m_UnitProperty.m_aValues[i];
                if (fontValue.m_nValue < temp.m_nValue)
                {
                    m_UnitProperty.m_aValues.Insert(i, fontValue);
                    bOK = true;
                    nIdx = i;
                    bIsNew = true;
                }
                else if (fontValue.m_nValue == temp.m_nValue)
                {
                    temp.m_sName = fontValue.m_sName;
                    bOK = true;
                    nIdx = i;
                    bIsNew = false;
                }
            }

            if (!bOK)
            {
                m_UnitProperty.m_aValues.Add(fontValue);
                nIdx = i;
                bIsNew = true;
            }

            RefreshFieldEnable();
        }

        public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            // Only an index past the end is rejected; the list control is expected to pass
            // non-negative indexes.
            if (nIdx >= m_UnitProperty.m_aValues.Count)
            {
                // Returning false tells the caller there is no row for that index.
                return false;
            }

            // Every entry is read as SlpFieldValue, whichever typed kind it was stored as.
            SlpFieldValue fieldValue = (SlpFieldValue)m_UnitProperty.m_aValues[nIdx];
            // The value is shown padded with zeros to four digits, for example 7 becomes "0007".
            // Longer numbers are not cut.
            aStrings[0] = fieldValue.m_nValue.ToString().PadLeft(4, '0');
            aStrings[1] = fieldValue.m_sName;
            // The "*" prefix marks the default row, as the "*:Default Value" label on the form
            // explains.
            if (fieldValue.m_nValue == m_UnitProperty.m_nDefaultValue)
            {
                // For example, with a default of 7, the row for value 7 shows "*0007".
                aStrings[0] = "*" + aStrings[0];
            }
            
            return true;
        }

        public void RefreshFieldEnable()
        {
            // At design time no field is attached, so m_UnitProperty must not be read.
            if (SlpUtils.IsInDesignMode())
            {
                return;
            }
            // With a value list, range and default come from the list (the default is set via Set
            // As Default), so typing them in the text boxes is turned off.
            this.txtMinimum.Enabled = !m_UnitProperty.HasValueList;
            this.txtMaximum.Enabled = !m_UnitProperty.HasValueList;
            this.txtDefaultValue.Enabled = !m_UnitProperty.HasValueList;
            this.buttonSetAsDefault.Enabled = m_UnitProperty.HasValueList;
            // The range group is enabled only when the value list is empty, matching the "Leave
            // blank if any value can be set" label.
            if (m_UnitProperty.m_aValues.Count == 0)
            {
                this.groupBox1.Enabled = true;
            }
            else
            {
                // A non-empty list disables the group, and with it the three text boxes inside,
                // whatever HasValueList gave above.
                this.groupBox1.Enabled = false;
            }
        }

        private void comboBoxUnitPropertyType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int temp = this.comboBoxUnitPropertyType.SelectedIndex;
            // An index of -1 means no selection, so there is no type to compare with.
            if (temp == -1)
            {
                return;
            }

            // When the chosen type differs from the stored one and either side is ImageID,
            // FontType, FontSize or Orientation, the value list is backed up and then cleared.
            // Values of these kinds are typed objects (image, font, size, orientation) that
            // another type's list cannot hold. The stored m_nId is not changed here, so it still
            // names the old type; the backup keeps it, and buttonCancel_Click picks the restore
            // from the backup's m_nId.
            if (temp != m_UnitProperty.m_nId)
            {
                // Each Is* helper is true when either the newly selected index or the stored m_nId
                // equals that special type. Switching into or out of a special type therefore
                // clears the list. Switching between two ordinary types only updates m_nId and
                // keeps the values.
                if (IsImageID() || IsFontType() || IsFontSize() || IsOrient())
                {
                    // The copy keeps the values as the old type's objects. Only the first switch
                    // takes the backup, so it holds the field as the dialog opened it.
                    if (!m_bFlg)
                    {
                        m_UnitPropertyTemp = CopyWithTypedValues(this.m_UnitProperty);
                    }
                    // The backup must be taken before this Clear, otherwise Cancel has nothing to
                    // restore.
                    m_UnitProperty.m_aValues.Clear();
                    // Redraws the emptied list. m_nId still holds the old type, so picking that
                    // old type again matches it and does nothing. The list stays empty until
                    // Cancel rebuilds the field or new values are added.
                    this.selectionListCtrl1.RefreshList();
                    // m_bFlg records that a backup exists, so buttonCancel_Click knows it may
                    // rebuild the field from m_UnitPropertyTemp.
                    m_bFlg = true;
                }
                else
                {
                    // Between two ordinary types, the stored type follows the combo at once and
                    // the values are kept.
                    m_UnitProperty.m_nId = temp;
                }
            }

        }

        private bool IsImageID()
        {
            return (this.comboBoxUnitPropertyType.SelectedIndex == (int)ScaleDb.SlpLabelProp.ImageID) || (m_UnitProperty.m_nId == (int)ScaleDb.SlpLabelProp.ImageID);
        }

        private bool IsFontType()
        {
            return (this.comboBoxUnitPropertyType.SelectedIndex == (int)ScaleDb.SlpLabelProp.FontType) || (m_UnitProperty.m_nId == (int)ScaleDb.SlpLabelProp.FontType);
        }

        private bool IsFontSize()
        {
            return (this.comboBoxUnitPropertyType.SelectedIndex == (int)ScaleDb.SlpLabelProp.FontSize) || (m_UnitProperty.m_nId == (int)ScaleDb.SlpLabelProp.FontSize);
        }

        private bool IsOrient()
        {
            return (this.comboBoxUnitPropertyType.SelectedIndex == (int)ScaleDb.SlpLabelProp.Orientation) || (m_UnitProperty.m_nId == (int)ScaleDb.SlpLabelProp.Orientation);
        }

        private void buttonDown_Click(object sender, System.EventArgs e)
        {
            DoMoveDown();
        }

        private void buttonUp_Click(object sender, System.EventArgs e)
        {
             DoMoveUp();
        }

        private void DoMoveDown()
        {
            int selIndx = this.selectionListCtrl1.GetSelectedItem();
            if (selIndx < 0 || selIndx >= m_UnitProperty.m_aValues.Count)
            {
                return;
            }

            // Move-down swaps the selected entry with the next one by pulling the next entry out
            // and reinserting it at the selected index. The guard only checks the selected index
            // itself, so on the last entry selIndx+1 is out of range. Reaching this safely relies
            // on RefreshButton having disabled the down button for the last row.
            SlpFieldValue fieldValue = (SlpFieldValue)m_UnitProperty.m_aValues[selIndx+1];
            // For example, with [A, B, C] and A selected at 0, B is taken from index 1 and
            // inserted at 0, giving [B, A, C]. Row 1 is then reselected, so A stays highlighted.
            m_UnitProperty.m_aValues.RemoveAt(selIndx+1);
            // After a move, the list may no longer be in ascending m_nValue order. The next sorted
            // insert still scans from the start and stops at the first entry that is larger or
            // equal.
            m_UnitProperty.m_aValues.Insert(selIndx,fieldValue);
            this.selectionListCtrl1.RefreshList();
            // RefreshList rebuilds the rows and loses the selection. Selecting the moved entry
            // again keeps it highlighted, so repeated clicks keep moving the same entry and
            // RefreshButton reads the new position.
            this.selectionListCtrl1.listItem.Items[selIndx + 1].Selected = true;

            // The buttons are recomputed for the moved row's new position; for example, a row
            // moved down to the last position disables Down.
            RefreshButton();
        }

        private void DoMoveUp()
        {
             
            int selIndx = this.selectionListCtrl1.GetSelectedItem();

            if (selIndx < 0 || selIndx >= m_UnitProperty.m_aValues.Count)
            {
                return;
            }

            // Move-up pulls the selected entry out and reinserts it one slot earlier. On the first
            // entry selIndx-1 is -1, so this relies on RefreshButton having disabled the up button
            // for row 0.
            SlpFieldValue fieldValue = (SlpFieldValue)m_UnitProperty.m_aValues[selIndx];
            m_UnitProperty.m_aValues.RemoveAt(selIndx);
            // For example, with [A, B, C] and C selected at 2, C is removed, giving [A, B], and
            // then inserted at 1, giving [A, C, B]. Row 1 is then reselected.
            m_UnitProperty.m_aValues.Insert(selIndx-1,fieldValue);
            this.selectionListCtrl1.RefreshList();
            this.selectionListCtrl1.listItem.Items[selIndx - 1].Selected = true;

            // A row moved up to position 0 disables Up here.
            RefreshButton();
        }

        private void CheckUsedPropListSelStatus()
        {
            // Maps the selection to the two flags. With three entries, row 0 gives up off and down
            // on, row 1 gives both on, and row 2 gives up on and down off. With one entry, row 0
            // gives both off.
            int nSelIndx = this.selectionListCtrl1.GetSelectedItem();
            if (nSelIndx == -1)
            {
                m_bIsEnabelUp = false;
                m_bIsEnabelDown = false;
                return;
            }
            if (nSelIndx == 0)
            {
                m_bIsEnabelUp = false;
                // On the first row, moving down is only possible when there is a second entry.
                m_bIsEnabelDown = m_UnitProperty.m_aValues.Count > 1 ? true : false;
                return;
            }

            // On the last row only up is allowed. A single-entry list is caught by the index-0
            // case above it.
            if (nSelIndx + 1 == m_UnitProperty.m_aValues.Count)
            {
                m_bIsEnabelUp = true;
                m_bIsEnabelDown = false;
                return;
            }

            m_bIsEnabelUp = true;
            m_bIsEnabelDown = true;
        }

        private void RefreshButton()
        {
            // The flags are recomputed first because this method only reads them and
            // CheckUsedPropListSelStatus is the only place that sets them.
            CheckUsedPropListSelStatus();

            if (m_bIsEnabelUp)
            {
                buttonUp.Enabled = true;
            }
            else
            {
                buttonUp.Enabled = false;
            }

            if (m_bIsEnabelDown)
            {
                buttonDown.Enabled = true;
            }
            else
            {
                buttonDown.Enabled = false;
            }
        }

        public void DoSelectedIndexChanged(int nIdx)
        {
            // Every selection change in the list recomputes the up and down buttons, so they track
            // the highlighted row.
            RefreshButton();
        }

    }
}
