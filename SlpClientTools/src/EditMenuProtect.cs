/*
 * A dialog that edits the number and name of one menu protect entry. The caller supplies the entry
 * before showing it, through the constructor or by setting m_MenuProtect. Load copies the entry's
 * number and name into the two input boxes and translates the labels. Only the OK click copies the
 * values back.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// to edit an new insert menu protect operation.
    /// </summary>
    public class EditMenuProtect : FormEx
    {
        private LabelTitleEx label1;
        private LabelTitleEx label2;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Holds the menu number. Its tab index of 4 puts it after the name box (2) in tab order,
        /// even though it sits above that box.
        /// </summary>
        private NumTextBoxCtrl numTextUnitNo;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        /// <summary>
        /// The entry being edited. Only the OK handler writes to it, so Cancel leaves the caller's
        /// object as it was.
        /// </summary>
        public SlpSetupMenuProtect m_MenuProtect;
        public bool isEdit = false;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// default constructor creator.
        /// </summary>
        public EditMenuProtect()
        {
            // Leaves m_MenuProtect null. It must be assigned before the form loads, because the
            // Load handler reads it.
            InitializeComponent();
        }

        public EditMenuProtect(SlpSetupMenuProtect menuProtect)
        {
            InitializeComponent();
            m_MenuProtect = menuProtect;
        }
        /// <summary>
        /// To dispose all objectes.
        /// </summary>
        /// <param name="disposing">if true, dispose the object.</param>
        protected override void Dispose(bool disposing)
        {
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
        /// The OK and Cancel buttons carry their own DialogResult, so either button closes the
        /// dialog without any handler code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(EditMenuProtect));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.numTextUnitNo = new NumTextBoxCtrl();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            base.SuspendLayout();
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0x21, 0x1b);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x6b, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Menu No";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(0x21, 0x45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x6b, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "Menu Name";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
            this.textBox1.Location = new System.Drawing.Point(0x92, 0x45);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(120, 0x15);
            this.textBox1.TabIndex = 2;
            this.numTextUnitNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
            this.numTextUnitNo.Location = new System.Drawing.Point(0x92, 0x1b);
            this.numTextUnitNo.MaximumValue = 0x270f;
            this.numTextUnitNo.MinimumValue = 1;
            this.numTextUnitNo.Name = "numTextUnitNo";
            this.numTextUnitNo.NumValue = 1;
            this.numTextUnitNo.Size = new System.Drawing.Size(40, 0x15);
            this.numTextUnitNo.TabIndex = 4;
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = ButtonEx.ButtonTypes.OK;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = (System.Drawing.Image)manager.GetObject("buttonOK.Image");
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(0x4e, 0x6b);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(0x3e, 30);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Image = (System.Drawing.Image)manager.GetObject("buttonCancel.Image");
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(0x92, 0x6b);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(0x3e, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            base.ClientSize = new System.Drawing.Size(0x11d, 0xa5);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.buttonOK);
            base.Controls.Add(this.numTextUnitNo);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 9f);
            base.Icon = (System.Drawing.Icon)manager.GetObject("$this.Icon");
            base.Name = "EditMenuProtect";
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit Menu Protect";
            this.Load += new System.EventHandler(this.EditMenuProtect_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion

        private void EditMenuProtect_Load(object sender, System.EventArgs e)
        {
            // The number box is limited to 1 through 9999 by MinimumValue and MaximumValue in
            // InitializeComponent.
            numTextUnitNo.NumValue = m_MenuProtect.m_nId;
            textBox1.Text = m_MenuProtect.m_sName;
            // These translated strings replace the designer texts at load time, so the text set in
            // InitializeComponent is only a fallback.
            label1.Text = ResourceManage.GetString("Menu No");
            label2.Text = ResourceManage.GetString("Menu Name");
            buttonOK.Text = ResourceManage.GetString("OK");
            buttonCancel.Text = ResourceManage.GetString("Cancel");
            Text = ResourceManage.GetString("Edit Menu Protect");
        }

 

        /// <summary>
        /// Runs before the dialog closes with DialogResult.OK, so the new number and name are
        /// already in m_MenuProtect when ShowDialog returns.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            m_MenuProtect.m_nId = numTextUnitNo.NumValue;
            // The name is stored exactly as typed. An empty box gives an empty name.
            m_MenuProtect.m_sName = textBox1.Text;
        }
    }
}
