/*
 * A modal dialog that edits one SlpField in place. The caller assigns m_FieldDef, and optionally
 * VisibleType, before showing the form. The Load handler copies the field's values into the
 * controls, and the OK handler copies them back. Cancel writes nothing, so the field stays as it
 * was.
 */
namespace Teltavik.Slp.SlpClientTools
{
    using Teltavik.Slp.Resource;
    using Teltavik.Slp.Setup;
    using Teltavik.Slp.UI.WinControls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class EditPresetKeyType : FormEx
    {
        private LabelTitleEx label1;
        private TextBox textBoxTitle;
        private LabelTitleEx label2;
        private NumTextBoxCtrl numTextBoxId;
        private CheckBoxEx checkBoxEnable;
        private LabelTitleEx label3;
        private GroupBoxEx groupBox1;
        private LabelTitleEx label4;
        private LabelTitleEx label5;
        private NumTextBoxCtrl numTextBoxMin;
        private NumTextBoxCtrl numTextBoxMax;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        private bool isVisible;
        private LabelTitleEx label6;
        private ComboBoxEx comboBoxPopup;
        private CheckBoxEx checkBoxAllowData;
        private NumericUpDown numericUpDownNumDigits;
        /// <summary>
        /// Edited in place rather than copied; it must be non-null before Load, which dereferences
        /// it at once.
        /// </summary>
        public SlpField m_FieldDef;
        private NumericUpDown numericUpDownNumDecPtDigits;
        private LabelTitleEx label7;
        private GroupBoxEx discriptiontype;
        private IContainer components;
        private RadioButtonEx btnbutton;
        private RadioButtonEx btntitle;
        /// <summary>
        /// Starts true to match btnbutton being checked at design time; it changes only through
        /// btnbutton_Click.
        /// </summary>
        private bool isbutton = true;
        private CheckBoxEx checkBoxUseForUni3;
        private LabelTitleEx labelTitleEx1;
        private ComboBoxEx comboBoxShape;

        public EditPresetKeyType()
        {
            this.InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reads VisibleType here, so setting it after the form has loaded has no effect on the
        /// Description Type group.
        /// </summary>
        private void EditPresetKeyType_Load(object sender, EventArgs e)
        {
            if (!this.isVisible)
            {
                this.discriptiontype.Visible = false;
            }
            else
            {
                this.discriptiontype.Visible = true;
            }
            this.textBoxTitle.Text = this.m_FieldDef.m_sName;
            this.numTextBoxId.NumValue = this.m_FieldDef.m_nId;
            this.checkBoxEnable.Checked = this.m_FieldDef.m_bIsEnabled;
            this.checkBoxAllowData.Checked = this.m_FieldDef.m_bIsDisplay;
            this.numTextBoxMin.NumValue = (int) this.m_FieldDef.m_nMinValue;
            this.numTextBoxMax.NumValue = (int) this.m_FieldDef.m_nMaxValue;
            // NumericUpDown throws ArgumentOutOfRangeException outside its range, so the stored
            // width must be 1 to 8 and the decimal digits 0 to 5.
            this.numericUpDownNumDigits.Value = (decimal) this.m_FieldDef.m_nEditWidth;
            this.numericUpDownNumDecPtDigits.Value = (decimal) this.m_FieldDef.m_nDecPtDigits;
            // Checking btntitle unchecks btnbutton, which fires btnbutton_Click and sets isbutton
            // to false. For example, m_bIsButtonStyle = false gives btntitle true and isbutton
            // false. When the style is true, nothing changes and isbutton keeps its default of
            // true.
            this.btntitle.Checked = !this.m_FieldDef.m_bIsButtonStyle;
            // Hiding and clearing the box means buttonOK_Click writes false back for
            // m_bIsUseForUni3 in this mode.
            if (SlpApp.theApp.m_bIsSilkVersion)
            {
                this.checkBoxUseForUni3.Checked = false;
                this.checkBoxUseForUni3.Visible = false;
            }
            else
            {
                this.checkBoxUseForUni3.Checked = this.m_FieldDef.m_bIsUseForUni3;
            }
            // Enum.ToString gives the member name, or the number for undefined values, so item
            // index i always equals KeyTypeMeaning value i.
            for (SlpApp.KeyTypeMeaning i = 0; (int) i < 0x20; i++)
            {
                this.comboBoxPopup.Items.Add(i.ToString());
            }
            // Flag values outside 0 to 31 fall back to index 0, so pressing OK then stores 0 in
            // flag 0.
            if ((0 <= this.m_FieldDef.GetFlag(0)) && (this.m_FieldDef.GetFlag(0) < 0x20))
            {
                this.comboBoxPopup.SelectedIndex = this.m_FieldDef.GetFlag(0);
            }
            else
            {
                this.comboBoxPopup.SelectedIndex = 0;
            }
            this.comboBoxShape.Items.Clear();
            this.comboBoxShape.Items.Add(ResourceManage.GetString("Flat Box"));
            this.comboBoxShape.Items.Add(ResourceManage.GetString("Corner Round"));
            this.comboBoxShape.Items.Add(ResourceManage.GetString("Thick Box"));
            this.comboBoxShape.Items.Add(ResourceManage.GetString("Thick Corner Round"));
            // Only four shapes exist; a stored value outside -1 to 3 makes SelectedIndex throw.
            this.comboBoxShape.SelectedIndex = this.m_FieldDef.m_nNet4KeyShape;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditPresetKeyType));
            this.label1 = new LabelTitleEx();
            this.textBoxTitle = new TextBox();
            this.label2 = new LabelTitleEx();
            this.numTextBoxId = new NumTextBoxCtrl();
            this.checkBoxEnable = new CheckBoxEx();
            this.label3 = new LabelTitleEx();
            this.groupBox1 = new GroupBoxEx();
            this.numericUpDownNumDecPtDigits = new NumericUpDown();
            this.label7 = new LabelTitleEx();
            this.comboBoxPopup = new ComboBoxEx();
            this.label6 = new LabelTitleEx();
            this.numericUpDownNumDigits = new NumericUpDown();
            this.numTextBoxMax = new NumTextBoxCtrl();
            this.label5 = new LabelTitleEx();
            this.label4 = new LabelTitleEx();
            this.checkBoxAllowData = new CheckBoxEx();
            this.numTextBoxMin = new NumTextBoxCtrl();
            this.buttonOK = new ButtonEx();
            this.buttonCancel = new ButtonEx();
            this.discriptiontype = new GroupBoxEx();
            this.btntitle = new RadioButtonEx();
            this.btnbutton = new RadioButtonEx();
            this.checkBoxUseForUni3 = new CheckBoxEx();
            this.labelTitleEx1 = new LabelTitleEx();
            this.comboBoxShape = new ComboBoxEx();
            this.groupBox1.SuspendLayout();
            this.numericUpDownNumDecPtDigits.BeginInit();
            this.numericUpDownNumDigits.BeginInit();
            this.discriptiontype.SuspendLayout();
            base.SuspendLayout();
            this.label1.BackColor = Color.WhiteSmoke;
            this.label1.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(12, 0x13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x4a, 0x13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            this.textBoxTitle.Font = new Font("Microsoft Sans Serif", 9F);
            this.textBoxTitle.Location = new Point(0x5c, 0x13);
            this.textBoxTitle.MaxLength = 0x20;
            this.textBoxTitle.Name = "textBoxTitle";
            this.textBoxTitle.Size = new Size(0x98, 0x15);
            this.textBoxTitle.TabIndex = 0;
            this.label2.BackColor = Color.WhiteSmoke;
            this.label2.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new Point(12, 0x39);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x4a, 0x2f);
            this.label2.TabIndex = 2;
            this.label2.Text = "Scale Key Type Code";
            this.numTextBoxId.Font = new Font("Microsoft Sans Serif", 9F);
            this.numTextBoxId.Location = new Point(0x5c, 0x39);
            this.numTextBoxId.MaximumValue = 0x3e7;
            this.numTextBoxId.Name = "numTextBoxId";
            this.numTextBoxId.Size = new Size(0x1c, 0x19);
            this.numTextBoxId.TabIndex = 1;
            this.checkBoxEnable.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBoxEnable.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxEnable.ImeMode = ImeMode.NoControl;
            this.checkBoxEnable.Location = new Point(12, 0x66);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.RightToLeft = RightToLeft.No;
            this.checkBoxEnable.Size = new Size(0x91, 0x12);
            this.checkBoxEnable.TabIndex = 2;
            this.checkBoxEnable.Text = "Enable?";
            this.label3.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label3.ImeMode = ImeMode.NoControl;
            this.label3.Location = new Point(12, 0x36);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x74, 0x11);
            this.label3.TabIndex = 5;
            this.label3.Text = "Minimum";
            this.groupBox1.BackColor = Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.numericUpDownNumDecPtDigits);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboBoxPopup);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.numericUpDownNumDigits);
            this.groupBox1.Controls.Add(this.numTextBoxMax);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.checkBoxAllowData);
            this.groupBox1.Controls.Add(this.numTextBoxMin);
            this.groupBox1.Font = new Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new Point(250, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x11e, 0x100);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Key Data";
            this.numericUpDownNumDecPtDigits.Font = new Font("Microsoft Sans Serif", 9F);
            this.numericUpDownNumDecPtDigits.Location = new Point(0x86, 0x92);
            this.numericUpDownNumDecPtDigits.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDownNumDecPtDigits.Name = "numericUpDownNumDecPtDigits";
            this.numericUpDownNumDecPtDigits.Size = new Size(0x22, 0x15);
            this.numericUpDownNumDecPtDigits.TabIndex = 4;
            this.numericUpDownNumDecPtDigits.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.label7.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label7.ImeMode = ImeMode.NoControl;
            this.label7.Location = new Point(12, 0x92);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x74, 50);
            this.label7.TabIndex = 12;
            this.label7.Text = "No. of Digits after Decimal Point";
            this.comboBoxPopup.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBoxPopup.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxPopup.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxPopup.ItemHeight = 15;
            this.comboBoxPopup.Location = new Point(0x86, 0xcf);
            this.comboBoxPopup.Name = "comboBoxPopup";
            this.comboBoxPopup.Size = new Size(0x92, 0x15);
            this.comboBoxPopup.TabIndex = 5;
            this.label6.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label6.ImeMode = ImeMode.NoControl;
            this.label6.Location = new Point(12, 0xd1);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x74, 0x28);
            this.label6.TabIndex = 10;
            this.label6.Text = "Select Popup?/ Meaning";
            this.numericUpDownNumDigits.Font = new Font("Microsoft Sans Serif", 9F);
            this.numericUpDownNumDigits.Location = new Point(0x86, 0x72);
            int[] bits = new int[4];
            bits[0] = 8;
            this.numericUpDownNumDigits.Maximum = new decimal(bits);
            bits = new int[4];
            bits[0] = 1;
            this.numericUpDownNumDigits.Minimum = new decimal(bits);
            this.numericUpDownNumDigits.Name = "numericUpDownNumDigits";
            this.numericUpDownNumDigits.Size = new Size(0x22, 0x15);
            this.numericUpDownNumDigits.TabIndex = 3;
            bits = new int[4];
            bits[0] = 1;
            this.numericUpDownNumDigits.Value = new decimal(bits);
            this.numTextBoxMax.Font = new Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMax.Location = new Point(0x86, 0x53);
            this.numTextBoxMax.MaximumValue = 0x5f5e0ff;
            this.numTextBoxMax.Name = "numTextBoxMax";
            this.numTextBoxMax.Size = new Size(0x44, 0x19);
            this.numTextBoxMax.TabIndex = 2;
            this.label5.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label5.ImeMode = ImeMode.NoControl;
            this.label5.Location = new Point(12, 0x72);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x74, 0x13);
            this.label5.TabIndex = 7;
            this.label5.Text = "No. of Digits";
            this.label4.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.label4.ImeMode = ImeMode.NoControl;
            this.label4.Location = new Point(12, 0x53);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x74, 0x12);
            this.label4.TabIndex = 6;
            this.label4.Text = "Maximum";
            this.checkBoxAllowData.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBoxAllowData.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxAllowData.ImeMode = ImeMode.NoControl;
            this.checkBoxAllowData.Location = new Point(12, 0x13);
            this.checkBoxAllowData.Name = "checkBoxAllowData";
            this.checkBoxAllowData.RightToLeft = RightToLeft.No;
            this.checkBoxAllowData.Size = new Size(0x89, 0x20);
            this.checkBoxAllowData.TabIndex = 0;
            this.checkBoxAllowData.Text = "Allow Key Data?";
            this.numTextBoxMin.Font = new Font("Microsoft Sans Serif", 9F);
            this.numTextBoxMin.Location = new Point(0x86, 0x36);
            this.numTextBoxMin.MaximumValue = 0x5f5e0ff;
            this.numTextBoxMin.Name = "numTextBoxMin";
            this.numTextBoxMin.Size = new Size(0x44, 0x19);
            this.numTextBoxMin.TabIndex = 1;
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = (ButtonEx.ButtonTypes)0x77;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Image = (Image)resources.GetObject("buttonOK.Image");
            this.buttonOK.ImeMode = ImeMode.NoControl;
            this.buttonOK.Location = new Point(0xd3, 0x113);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(0x3e, 30);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = (ButtonEx.ButtonTypes)0x23;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Image = (Image)resources.GetObject("buttonCancel.Image");
            this.buttonCancel.ImeMode = ImeMode.NoControl;
            this.buttonCancel.Location = new Point(0x117, 0x113);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(0x3e, 30);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.discriptiontype.BackColor = Color.WhiteSmoke;
            this.discriptiontype.Controls.Add(this.btntitle);
            this.discriptiontype.Controls.Add(this.btnbutton);
            this.discriptiontype.Font = new Font("Microsoft Sans Serif", 9F);
            this.discriptiontype.Location = new Point(0x10, 0xc3);
            this.discriptiontype.Name = "discriptiontype";
            this.discriptiontype.Size = new Size(0xe4, 0x4a);
            this.discriptiontype.TabIndex = 9;
            this.discriptiontype.TabStop = false;
            this.discriptiontype.Text = "Description Type";
            this.btntitle.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btntitle.Location = new Point(0x18, 0x2d);
            this.btntitle.Name = "btntitle";
            this.btntitle.Size = new Size(0xc6, 0x16);
            this.btntitle.TabIndex = 1;
            this.btntitle.Text = " Title Style";
            this.btntitle.CheckedChanged += new EventHandler(this.btnbutton_Click);
            this.btnbutton.Checked = true;
            this.btnbutton.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.btnbutton.Location = new Point(0x18, 0x16);
            this.btnbutton.Name = "btnbutton";
            this.btnbutton.Size = new Size(0xc6, 0x17);
            this.btnbutton.TabIndex = 0;
            this.btnbutton.TabStop = true;
            this.btnbutton.Text = " Button Style";
            this.btnbutton.CheckedChanged += new EventHandler(this.btnbutton_Click);
            this.checkBoxUseForUni3.CheckAlign = ContentAlignment.MiddleRight;
            this.checkBoxUseForUni3.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.checkBoxUseForUni3.ImeMode = ImeMode.NoControl;
            this.checkBoxUseForUni3.Location = new Point(15, 0x83);
            this.checkBoxUseForUni3.Name = "checkBoxUseForUni3";
            this.checkBoxUseForUni3.RightToLeft = RightToLeft.No;
            this.checkBoxUseForUni3.Size = new Size(0x8e, 0x12);
            this.checkBoxUseForUni3.TabIndex = 10;
            this.checkBoxUseForUni3.Text = "Use for UNI-3?";
            this.labelTitleEx1.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            this.labelTitleEx1.ImeMode = ImeMode.NoControl;
            this.labelTitleEx1.Location = new Point(13, 0x9f);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new Size(0x59, 0x12);
            this.labelTitleEx1.TabIndex = 11;
            this.labelTitleEx1.Text = "Key Shape";
            this.comboBoxShape.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBoxShape.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxShape.Font = new Font("Microsoft Sans Serif", 9F);
            this.comboBoxShape.ItemHeight = 15;
            this.comboBoxShape.Location = new Point(0x66, 0x9d);
            this.comboBoxShape.Name = "comboBoxShape";
            this.comboBoxShape.Size = new Size(0x8e, 0x15);
            this.comboBoxShape.TabIndex = 12;
            base.AcceptButton = this.buttonOK;
            base.CancelButton = this.buttonCancel;
            base.ClientSize = new Size(0x228, 0x13d);
            base.Controls.Add(this.comboBoxShape);
            base.Controls.Add(this.labelTitleEx1);
            base.Controls.Add(this.checkBoxUseForUni3);
            base.Controls.Add(this.discriptiontype);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.checkBoxEnable);
            base.Controls.Add(this.numTextBoxId);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.textBoxTitle);
            base.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 9F);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "EditPresetKeyType";
            base.ShowInTaskbar = false;
            this.Text = "Preset Key Type Settings";
            base.Load += new EventHandler(this.EditPresetKeyType_Load);
            this.groupBox1.ResumeLayout(false);
            this.numericUpDownNumDecPtDigits.EndInit();
            this.numericUpDownNumDigits.EndInit();
            this.discriptiontype.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Runs before the form closes with DialogResult.OK. It pushes every control back into
        /// m_FieldDef, with flag 0 taking the popup combo's index.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.m_FieldDef.m_sName = this.textBoxTitle.Text;
            this.m_FieldDef.m_nId = this.numTextBoxId.NumValue;
            this.m_FieldDef.m_bIsEnabled = this.checkBoxEnable.Checked;
            this.m_FieldDef.m_bIsDisplay = this.checkBoxAllowData.Checked;
            this.m_FieldDef.m_nMinValue = this.numTextBoxMin.NumValue;
            this.m_FieldDef.m_nMaxValue = this.numTextBoxMax.NumValue;
            this.m_FieldDef.m_nEditWidth = (int) this.numericUpDownNumDigits.Value;
            this.m_FieldDef.m_nDecPtDigits = (int) this.numericUpDownNumDecPtDigits.Value;
            this.m_FieldDef.m_bIsButtonStyle = this.isbutton;
            this.m_FieldDef.m_nNet4KeyShape = this.comboBoxShape.SelectedIndex;
            this.m_FieldDef.SetFlag(0, this.comboBoxPopup.SelectedIndex);
            this.m_FieldDef.m_bIsUseForUni3 = this.checkBoxUseForUni3.Checked;
        }

        /// <summary>
        /// Both radio buttons' CheckedChanged events share this handler, so reading btnbutton
        /// covers either click.
        /// </summary>
        private void btnbutton_Click(object sender, EventArgs e)
        {
            this.isbutton = this.btnbutton.Checked;
        }

        public bool VisibleType
        {
            get => 
                this.isVisible;
            set => 
                this.isVisible = value;
        }
    }
}
