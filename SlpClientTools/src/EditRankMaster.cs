/*
 * Shows one rank master record (a number, a name and five weight-limit and unit-price pairs) in a
 * dialog and writes edits back to the caller's DataRow through m_tableRankMaster.SetValue. The
 * caller must set m_SlpClient, m_tableRankMaster and m_dataRow before the form loads. Load copies
 * the row into the controls with GetValues and snapshots them into oldValues. Save calls SetValues
 * and retakes that snapshot. On closing, the controls are snapshotted again into newValues and
 * compared with oldValues; if they differ, the user is asked whether to write them to the row.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Report;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI;


using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools {


	/// <summary>
	///  <p>Summary description for EditRankMaster.</p>
	/// </summary>

    public class EditRankMaster : Teltavik.Slp.UI.WinControls.FormEx{

        /// <summary>
        /// Disposed in Dispose when not null; InitializeComponent here never assigns it.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>Link to the data server</summary>
        public SlpClient m_SlpClient;

        /// <summary>Table on the server to be updated 
        /// when the changes are made to the current dataRow
        /// </summary>
        public SlpDbTable m_tableRankMaster;

        /// <summary>
        /// Whether the data editing has been carried out
        /// </summary>
        private bool m_bIsSave;

        /// <summary>
        /// Whether the data editing has been cancelled
        /// </summary>
        public bool bIsCancel = false;


		/// <summary>
        /// Line of data. It is an instance of the current data
        /// record Note that even in the Add New case the RcpDataRow must be initialised before this form opens.
        /// This causes the form to display the data in the right way
        /// </summary>
        public DataRow m_dataRow;

		/// <summary>
        /// Indicates whether a new record to be added to 
        /// the database or update selected record 
        /// if called from a Menu, else it may be ignored
        /// </summary>
        public bool m_bIsAddNew= false;

		private bool m_bIsFormClosed = false;  //Set if the form is actually closed. Not resettable but can be read using the public property IsFormClosed.

        private NumTextBoxCtrl numTextRankNo;
        private System.Windows.Forms.TextBox textRankName;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCancel;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx3;
        private NumTextBoxCtrl numTextLimit1;
        private NumTextBoxCtrl numTextUnitPrice1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx4;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx5;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx6;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx7;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelTitleEx8;
        private NumTextBoxCtrl numTextUnitPrice2;
        private NumTextBoxCtrl numTextLimit2;
        private NumTextBoxCtrl numTextUnitPrice3;
        private NumTextBoxCtrl numTextLimit3;
        private NumTextBoxCtrl numTextUnitPrice4;
        private NumTextBoxCtrl numTextLimit4;
        private NumTextBoxCtrl numTextUnitPrice5;
        private NumTextBoxCtrl numTextLimit5;

        /// <summary>
        /// Whether the form has been closed
        /// </summary>
        public bool IsFormClosed {
            // Read-only view of m_bIsFormClosed, which becomes true in the FormClosed handler and
            // is never reset.
            get { return m_bIsFormClosed; }
        }

        /// <summary>
        /// Builds the fixed layout: the rank number box accepts 1 to 99999999 and starts at 1; each
        /// limit box tops out at 15000 with 3 decimals and each price box at 999999 with 2. Load
        /// then replaces these decimal counts from setup. Enter triggers Save through AcceptButton,
        /// Esc triggers Back through CancelButton, and Closing is routed to FormClosing.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditRankMaster));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextRankNo = new NumTextBoxCtrl();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textRankName = new System.Windows.Forms.TextBox();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextLimit1 = new NumTextBoxCtrl();
            this.numTextUnitPrice1 = new NumTextBoxCtrl();
            this.labelTitleEx4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelTitleEx8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextUnitPrice2 = new NumTextBoxCtrl();
            this.numTextLimit2 = new NumTextBoxCtrl();
            this.numTextUnitPrice3 = new NumTextBoxCtrl();
            this.numTextLimit3 = new NumTextBoxCtrl();
            this.numTextUnitPrice4 = new NumTextBoxCtrl();
            this.numTextLimit4 = new NumTextBoxCtrl();
            this.numTextUnitPrice5 = new NumTextBoxCtrl();
            this.numTextLimit5 = new NumTextBoxCtrl();
            this.SuspendLayout();

            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "No.";

            this.numTextRankNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextRankNo.Location = new System.Drawing.Point(100, 54);
            this.numTextRankNo.MaximumValue = 99999999;
            this.numTextRankNo.MinimumValue = 1;
            this.numTextRankNo.Name = "numTextRankNo";
            this.numTextRankNo.NumValue = 1;
            this.numTextRankNo.Size = new System.Drawing.Size(69, 22);
            this.numTextRankNo.TabIndex = 1;

            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Name";

            this.textRankName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textRankName.Location = new System.Drawing.Point(100, 88);
            this.textRankName.MaxLength = 100;
            this.textRankName.Name = "textRankName";
            this.textRankName.Size = new System.Drawing.Size(552, 21);
            this.textRankName.TabIndex = 3;
            this.textRankName.TextChanged += new System.EventHandler(this.textBoxRankName_TextChanged);

            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(8, 5);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 22;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Back;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(685, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 23;
            this.buttonCancel.Text = "Back";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx1.Location = new System.Drawing.Point(8, 129);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new System.Drawing.Size(90, 20);
            this.labelTitleEx1.TabIndex = 4;
            this.labelTitleEx1.Text = "No.";

            this.labelTitleEx2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx2.Location = new System.Drawing.Point(100, 129);
            this.labelTitleEx2.Name = "labelTitleEx2";
            this.labelTitleEx2.Size = new System.Drawing.Size(118, 18);
            this.labelTitleEx2.TabIndex = 5;
            this.labelTitleEx2.Text = "Weight Limit";

            this.labelTitleEx3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx3.Location = new System.Drawing.Point(220, 129);
            this.labelTitleEx3.Name = "labelTitleEx3";
            this.labelTitleEx3.Size = new System.Drawing.Size(118, 18);
            this.labelTitleEx3.TabIndex = 6;
            this.labelTitleEx3.Text = "Unit Price";

            this.numTextLimit1.DecPtDigits = 3;
            this.numTextLimit1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextLimit1.Location = new System.Drawing.Point(98, 150);
            this.numTextLimit1.MaximumValue = 15000;
            this.numTextLimit1.Name = "numTextLimit1";
            this.numTextLimit1.Size = new System.Drawing.Size(82, 22);
            this.numTextLimit1.TabIndex = 8;

            this.numTextUnitPrice1.DecPtDigits = 2;
            this.numTextUnitPrice1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextUnitPrice1.Location = new System.Drawing.Point(220, 150);
            this.numTextUnitPrice1.MaximumValue = 999999;
            this.numTextUnitPrice1.Name = "numTextUnitPrice1";
            this.numTextUnitPrice1.Size = new System.Drawing.Size(82, 22);
            this.numTextUnitPrice1.TabIndex = 9;

            this.labelTitleEx4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx4.Location = new System.Drawing.Point(8, 154);
            this.labelTitleEx4.Name = "labelTitleEx4";
            this.labelTitleEx4.Size = new System.Drawing.Size(90, 20);
            this.labelTitleEx4.TabIndex = 7;
            this.labelTitleEx4.Text = "1";

            this.labelTitleEx5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx5.Location = new System.Drawing.Point(8, 179);
            this.labelTitleEx5.Name = "labelTitleEx5";
            this.labelTitleEx5.Size = new System.Drawing.Size(90, 20);
            this.labelTitleEx5.TabIndex = 10;
            this.labelTitleEx5.Text = "2";

            this.labelTitleEx6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx6.Location = new System.Drawing.Point(8, 204);
            this.labelTitleEx6.Name = "labelTitleEx6";
            this.labelTitleEx6.Size = new System.Drawing.Size(90, 20);
            this.labelTitleEx6.TabIndex = 13;
            this.labelTitleEx6.Text = "3";

            this.labelTitleEx7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx7.Location = new System.Drawing.Point(8, 229);
            this.labelTitleEx7.Name = "labelTitleEx7";
            this.labelTitleEx7.Size = new System.Drawing.Size(90, 20);
            this.labelTitleEx7.TabIndex = 16;
            this.labelTitleEx7.Text = "4";

            this.labelTitleEx8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx8.Location = new System.Drawing.Point(8, 254);
            this.labelTitleEx8.Name = "labelTitleEx8";
            this.labelTitleEx8.Size = new System.Drawing.Size(90, 20);
            this.labelTitleEx8.TabIndex = 19;
            this.labelTitleEx8.Text = "5";

            this.numTextUnitPrice2.DecPtDigits = 2;
            this.numTextUnitPrice2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextUnitPrice2.Location = new System.Drawing.Point(220, 175);
            this.numTextUnitPrice2.MaximumValue = 999999;
            this.numTextUnitPrice2.Name = "numTextUnitPrice2";
            this.numTextUnitPrice2.Size = new System.Drawing.Size(82, 22);
            this.numTextUnitPrice2.TabIndex = 12;

            this.numTextLimit2.DecPtDigits = 3;
            this.numTextLimit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextLimit2.Location = new System.Drawing.Point(98, 175);
            this.numTextLimit2.MaximumValue = 15000;
            this.numTextLimit2.Name = "numTextLimit2";
            this.numTextLimit2.Size = new System.Drawing.Size(82, 22);
            this.numTextLimit2.TabIndex = 11;

            this.numTextUnitPrice3.DecPtDigits = 2;
            this.numTextUnitPrice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextUnitPrice3.Location = new System.Drawing.Point(220, 200);
            this.numTextUnitPrice3.MaximumValue = 999999;
            this.numTextUnitPrice3.Name = "numTextUnitPrice3";
            this.numTextUnitPrice3.Size = new System.Drawing.Size(82, 22);
            this.numTextUnitPrice3.TabIndex = 15;

            this.numTextLimit3.DecPtDigits = 3;
            this.numTextLimit3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextLimit3.Location = new System.Drawing.Point(98, 200);
            this.numTextLimit3.MaximumValue = 15000;
            this.numTextLimit3.Name = "numTextLimit3";
            this.numTextLimit3.Size = new System.Drawing.Size(82, 22);
            this.numTextLimit3.TabIndex = 14;

            this.numTextUnitPrice4.DecPtDigits = 2;
            this.numTextUnitPrice4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextUnitPrice4.Location = new System.Drawing.Point(220, 225);
            this.numTextUnitPrice4.MaximumValue = 999999;
            this.numTextUnitPrice4.Name = "numTextUnitPrice4";
            this.numTextUnitPrice4.Size = new System.Drawing.Size(82, 22);
            this.numTextUnitPrice4.TabIndex = 18;

            this.numTextLimit4.DecPtDigits = 3;
            this.numTextLimit4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextLimit4.Location = new System.Drawing.Point(98, 225);
            this.numTextLimit4.MaximumValue = 15000;
            this.numTextLimit4.Name = "numTextLimit4";
            this.numTextLimit4.Size = new System.Drawing.Size(82, 22);
            this.numTextLimit4.TabIndex = 17;

            this.numTextUnitPrice5.DecPtDigits = 2;
            this.numTextUnitPrice5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextUnitPrice5.Location = new System.Drawing.Point(220, 250);
            this.numTextUnitPrice5.MaximumValue = 999999;
            this.numTextUnitPrice5.Name = "numTextUnitPrice5";
            this.numTextUnitPrice5.Size = new System.Drawing.Size(82, 22);
            this.numTextUnitPrice5.TabIndex = 21;

            this.numTextLimit5.DecPtDigits = 3;
            this.numTextLimit5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextLimit5.Location = new System.Drawing.Point(98, 250);
            this.numTextLimit5.MaximumValue = 15000;
            this.numTextLimit5.Name = "numTextLimit5";
            this.numTextLimit5.Size = new System.Drawing.Size(82, 22);
            this.numTextLimit5.TabIndex = 20;

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(749, 667);
            this.Controls.Add(this.numTextUnitPrice5);
            this.Controls.Add(this.numTextLimit5);
            this.Controls.Add(this.numTextUnitPrice4);
            this.Controls.Add(this.numTextLimit4);
            this.Controls.Add(this.numTextUnitPrice3);
            this.Controls.Add(this.numTextLimit3);
            this.Controls.Add(this.numTextUnitPrice2);
            this.Controls.Add(this.numTextLimit2);
            this.Controls.Add(this.labelTitleEx8);
            this.Controls.Add(this.labelTitleEx7);
            this.Controls.Add(this.labelTitleEx6);
            this.Controls.Add(this.labelTitleEx5);
            this.Controls.Add(this.labelTitleEx4);
            this.Controls.Add(this.numTextUnitPrice1);
            this.Controls.Add(this.numTextLimit1);
            this.Controls.Add(this.labelTitleEx3);
            this.Controls.Add(this.labelTitleEx2);
            this.Controls.Add(this.labelTitleEx1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textRankName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numTextRankNo);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditRankMaster";
            this.ShowInTaskbar = false;
            this.Text = "Edit RankMaster";
            this.Load += new System.EventHandler(this.EditRankMaster_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditRankMaster_FormClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

		// Constructor
        public EditRankMaster() {

            // ResourceManage.ChangeControlText is given this.Controls, so it must run after
            // InitializeComponent has created and added every control.
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);
        }

		// Resource cleanup
		protected override void Dispose( bool disposing ) {
			// Only an explicit Dispose call releases the component container; finalizer calls skip
			// straight to the base.
			if ( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Load handler, which:
		/// 1.Sets up the form and displays the record;
        /// </summary>
        private void EditRankMaster_Load(object sender, System.EventArgs e) {

            // Save is enabled when the client supports updating the rank master table, or when
            // adding a new row regardless of that support.
            this.buttonOK.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TABLE_RANKMASTER) || m_bIsAddNew;

            // The title becomes the table's display name followed by " - " and the current
            // database name.
            this.Text       = SlpUtils.GetSlpDataTableName((SlpDataTableId)
                                m_tableRankMaster.m_nTableIdx);
			this.Text += " - " + m_SlpClient.GetDBName;

            // The weight-limit precision comes from the PLU field setup, so all five limit boxes
            // show as many decimals as LIMIT_WEIGHT defines, overriding the designer's 3.
            SlpField fLimit   = SlpApp.theApp.theSetup.m_aPluFields.GetSlpField((int)SlpPluField.LIMIT_WEIGHT);
            this.numTextLimit1.DecPtDigits   = fLimit.m_nDecPtDigits;
            this.numTextLimit2.DecPtDigits   = fLimit.m_nDecPtDigits;
            this.numTextLimit3.DecPtDigits   = fLimit.m_nDecPtDigits;
            this.numTextLimit4.DecPtDigits   = fLimit.m_nDecPtDigits;
            this.numTextLimit5.DecPtDigits   = fLimit.m_nDecPtDigits;

            // Likewise, all five price boxes take PRICE_UNIT_PRICE's decimal count instead of the
            // designer's 2.
            SlpField fPrice   = SlpApp.theApp.theSetup.m_aPluFields.GetSlpField((int)SlpPluField.PRICE_UNIT_PRICE);
            this.numTextUnitPrice1.DecPtDigits   = fPrice.m_nDecPtDigits;
            this.numTextUnitPrice2.DecPtDigits   = fPrice.m_nDecPtDigits;
            this.numTextUnitPrice3.DecPtDigits   = fPrice.m_nDecPtDigits;
            this.numTextUnitPrice4.DecPtDigits   = fPrice.m_nDecPtDigits;
            this.numTextUnitPrice5.DecPtDigits   = fPrice.m_nDecPtDigits;

            // The snapshot must follow both GetValues and the decimal settings, so the baseline
            // matches what the controls actually show; otherwise an untouched form could look
            // modified on close.
            this.GetValues();
            this.SetArrayList(this.oldValues);
        }

        /// <summary>
        /// Baseline of the twelve control values, taken at load and after each save.
        /// </summary>
        private System.Collections.ArrayList oldValues = new System.Collections.ArrayList();
        /// <summary>
        /// Current control values, refilled by isModified each time it runs.
        /// </summary>
        private System.Collections.ArrayList newValues = new System.Collections.ArrayList();

        private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Once the flag is set, later Closing events return here without comparing or
            // prompting.
            if (m_bIsClosing) return;
            m_bIsClosing = true;

            // With nothing changed since load or the last save, a form that was saved reports OK.
            // Otherwise DialogResult is left as the clicked button set it.
            if (!this.isModified()) {
                if (this.m_bIsSave)  this.DialogResult = DialogResult.OK;
                return;
            }

            DialogResult res = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
                                    SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo);

            // Yes writes the controls into m_dataRow and reports OK; No lets the form close
            // without writing anything.
            if (res == DialogResult.Yes) {
                SetValues();
                this.DialogResult = DialogResult.OK;
            }
            if (res == DialogResult.Cancel) {
                e.Cancel = true;
                m_bIsClosing = false;
            }
        }
        
		private void EditRankMaster_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Runs only once a close has actually gone through, so IsFormClosed stays false while
			// a close is merely being attempted.
			m_bIsFormClosed = true;
		}

        /// <summary>
        /// Cancel editing 
		/// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
			// haven't saved
			bIsCancel = true;

            // bIsCancel lets the caller tell a back-out from a save. Close still raises Closing,
            // so unsaved edits are prompted for there.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Save the editing data 
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e) {

            // Writes the controls into the row. m_bIsSave and the new baseline then make
            // FormClosing see no changes and report OK.
            SetValues();
            this.m_bIsSave = true;
            this.SetArrayList(this.oldValues);
			
            // The form is closed here only when it has an MDI parent. A modal dialog is closed by
            // the button's OK DialogResult instead.
            if ((IParentForm) this.MdiParent != null)   this.Close();
        }

        /// <summary>
        /// Convert the entered name to the permitted character set
        /// </summary>
        private void textBoxRankName_TextChanged(object sender, System.EventArgs e) {

            // The caret position is saved before conversion because reassigning Text below moves
            // it.
            string sTmp = textRankName.Text;
            string sCmp = sTmp;
            int beginPt = textRankName.SelectionStart;

	        // The text is converted in place. The box is rewritten only if conversion changed
	        // something, so typing permitted characters never resets the text.
	        SlpConvert.ConvertToBig5(ref sTmp);

	        if (sTmp != sCmp) {
		        // Error Recovery
                textRankName.Text = sTmp;
		        // The caret is put back where the user was typing instead of jumping to the start
		        // after the reassignment.
		        textRankName.SelectionStart = beginPt;
	        }

        }

        /// <summary>
        /// Fills arr with the twelve values in a fixed order, and isModified compares the two lists
        /// by index. Any field added here must go in at the same position for both snapshots.
        /// </summary>
        private void SetArrayList(System.Collections.ArrayList arr)
        {
            arr.Clear();
            // Order: rank number, name, limits 1 to 5, then unit prices 1 to 5.
            arr.Add(this.numTextRankNo.NumValue);
            arr.Add(this.textRankName.Text);
            arr.Add(this.numTextLimit1.NumValue);
            arr.Add(this.numTextLimit2.NumValue);
            arr.Add(this.numTextLimit3.NumValue);
            arr.Add(this.numTextLimit4.NumValue);
            arr.Add(this.numTextLimit5.NumValue);
            arr.Add(this.numTextUnitPrice1.NumValue);
            arr.Add(this.numTextUnitPrice2.NumValue);
            arr.Add(this.numTextUnitPrice3.NumValue);
            arr.Add(this.numTextUnitPrice4.NumValue);
            arr.Add(this.numTextUnitPrice5.NumValue);
        }

        private bool isModified()
        {
            // Refreshes newValues from the controls before comparing it with the baseline.
            this.SetArrayList(this.newValues);

            if (newValues == null || oldValues == null)
                return false;

            // The comparison uses Equals element by element. For example, if only Limit3 went from
            // 1.5 to 2, index 4 differs and the method returns true. The name counts as changed
            // even for an extra trailing space.
            for (int i = 0; i < newValues.Count; ++i)
            {
                if (!newValues[i].Equals(oldValues[i]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// display on the form
        /// </summary>
        private void GetValues() {

            // Each control is loaded from m_dataRow by field index. The same fields must be
            // written by SetValues and listed by SetArrayList in matching order.
            this.numTextRankNo.NumValue           = m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.RANK_NO);
            this.textRankName.Text                = (string)  m_tableRankMaster.GetStringValue(
                                                    m_dataRow, (int) SlpRankMasterField.RANK_NAME);
            this.numTextLimit1.NumValue               =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.LIMIT01);
            this.numTextLimit2.NumValue               =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.LIMIT02);
            this.numTextLimit3.NumValue               =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.LIMIT03);
            this.numTextLimit4.NumValue               =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.LIMIT04);
            this.numTextLimit5.NumValue               =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.LIMIT05);
            this.numTextUnitPrice1.NumValue          =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.UNIT_PRICE01);
            this.numTextUnitPrice2.NumValue          =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.UNIT_PRICE02);
            this.numTextUnitPrice3.NumValue          =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.UNIT_PRICE03);
            this.numTextUnitPrice4.NumValue          =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.UNIT_PRICE04);
            this.numTextUnitPrice5.NumValue          =  m_tableRankMaster.GetNumericValue(
                                                    m_dataRow, (int) SlpRankMasterField.UNIT_PRICE05);
        }

        /// <summary>
        /// Save editing data
        /// </summary>
        private void SetValues() {

            // Writes the same twelve fields that GetValues reads, taking each value from its
            // control, with the rank number and name first.
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.RANK_NO ,
                this.numTextRankNo.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.RANK_NAME ,
                this.textRankName.Text);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.LIMIT01 ,
                this.numTextLimit1.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.LIMIT02 ,
                this.numTextLimit2.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.LIMIT03 ,
                this.numTextLimit3.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.LIMIT04 ,
                this.numTextLimit4.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.LIMIT05 ,
                this.numTextLimit5.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.UNIT_PRICE01 ,
                this.numTextUnitPrice1.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.UNIT_PRICE02 ,
                this.numTextUnitPrice2.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.UNIT_PRICE03 ,
                this.numTextUnitPrice3.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.UNIT_PRICE04 ,
                this.numTextUnitPrice4.NumValue);
            m_tableRankMaster.SetValue(m_dataRow, (int) SlpRankMasterField.UNIT_PRICE05 ,
                this.numTextUnitPrice5.NumValue);
        }
    }
}
