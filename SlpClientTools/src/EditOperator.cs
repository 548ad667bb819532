/*
 * Edits one operator record in a form, with separate password and level fields for several scale
 * families. The caller sets m_SlpClient, m_tableOperator, m_dataRow and m_bIsAddNew before showing
 * the form. Load copies the row's fields into the controls, enables the device groups that match
 * the scale types in the setup, and takes a baseline snapshot. Save writes the controls back into
 * the row and takes the snapshot again. Closing compares a fresh snapshot with the baseline and
 * offers to save any differences.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// EditOperator 的摘要描述。
	/// </summary>
	public class EditOperator : FormEx
	{
		/// <summary>
		/// Load uses this client to decide whether Save is allowed and to add the database name to
		/// the title, so it must be set before the form loads.
		/// </summary>
		public	SlpClient         m_SlpClient;
		/// <summary>
		/// Load reads from and SetValues writes to m_dataRow through this table's typed getters and
		/// setters.
		/// </summary>
		public	SlpDbTable        m_tableOperator;
		public	DataRow           m_dataRow;
		/// <summary>
		/// When true, Save stays enabled even if the client cannot update the operator table.
		/// </summary>
		public	bool              m_bIsAddNew;
        /// <summary>
        /// Set by Save so that a later close with no further changes still returns OK to the
        /// caller.
        /// </summary>
        private bool              m_bIsSave;
		/// <summary>
		/// Only the Back button sets this.
		/// </summary>
		public	bool              bIsCancel=false;
        /// <summary>
        /// Set in FormClosed and exposed through IsFormClosed, so an owner can tell whether this
        /// form has closed.
        /// </summary>
        private bool              m_bIsFormClosed=false;

        public bool IsFormClosed
        {
            get
            {
                return m_bIsFormClosed;
            }
        }

        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        private LabelTitleEx label1;
        private LabelTitleEx labelName;
        private TextBox textBoxName;

        private TextBox   textBoxPassword;

        private NumTextBoxCtrl numTextOperatorNo;
        private ComboBoxEx comboBoxAccessLevel;
        private NumTextBoxCtrl numTextLogoffTimer;
        private LabelTitleEx labelPassword;
        private LabelTitleEx labelAccessLevel;
        private LabelTitleEx labelLogoff;
        private LabelTitleEx labelMinutes;
        private GroupBoxEx groupBoxAc4000;
        private GroupBoxEx groupBoxUni7;
        private LabelTitleEx label3;

        private GroupBoxEx groupBoxWpl5000;
        private LabelTitleEx labelMemoUni7;
        private LabelTitleEx labelPwdTitleUni7;
        private TextBox textBoxPwdUni7;
        private ComboBoxEx comboBoxAdminLevel;
        private LabelTitleEx label8;
        private LabelTitleEx label6;
        private LabelTitleEx label7;
        private TextBox textBoxPwdWpl5000;
        private System.Windows.Forms.Panel panelUni7;

        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// oldValues is the baseline taken at Load and after each save. newValues is refilled each
        /// time isModified runs.
        /// </summary>
        private System.Collections.ArrayList oldValues = new System.Collections.ArrayList();
        private System.Collections.ArrayList newValues = new System.Collections.ArrayList();
  
		public EditOperator()
		{
			//
			// Windows 窗體設計工具支援的必要項
			//
			InitializeComponent();

            // The combo items hold resource keys, and each one is replaced with its localized text
            // after the controls exist.
            ResourceManage.ChangeControlText(Controls);
            for (int idx = 0;
                idx < comboBoxAccessLevel.Items.Count;
                idx++)
                comboBoxAccessLevel.Items[idx] = 
                          ResourceManage.GetString(comboBoxAccessLevel.Items[idx].ToString());

            for (int idx = 0;
                idx < comboBoxAdminLevel.Items.Count;
                idx++)
                comboBoxAdminLevel.Items[idx] =
                          ResourceManage.GetString(comboBoxAdminLevel.Items[idx].ToString());
		}

		/// <summary>
		/// 清除任何使用中的資源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗體設計工具產生的程式碼
		/// <summary>
		/// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditOperator));
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelName = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelPassword = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.labelAccessLevel = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.comboBoxAccessLevel = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.labelLogoff = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelMinutes = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.groupBoxAc4000 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.numTextLogoffTimer = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.groupBoxUni7 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.panelUni7 = new System.Windows.Forms.Panel();
			this.labelMemoUni7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelPwdTitleUni7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textBoxPwdUni7 = new System.Windows.Forms.TextBox();
			this.groupBoxWpl5000 = new Teltavik.Slp.UI.WinControls.GroupBoxEx();
			this.comboBoxAdminLevel = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.textBoxPwdWpl5000 = new System.Windows.Forms.TextBox();
			this.numTextOperatorNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.groupBoxAc4000.SuspendLayout();
			this.groupBoxUni7.SuspendLayout();
			this.panelUni7.SuspendLayout();
			this.groupBoxWpl5000.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SAVE | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.STYLE_SMALL)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(8, 5);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "Save";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BACK | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.STYLE_SMALL)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(686, 5);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Back";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(20, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(124, 17);
			this.label1.TabIndex = 1;
			this.label1.Text = "Operator No.";
			// 
			// labelName
			// 
			this.labelName.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelName.Location = new System.Drawing.Point(20, 85);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(124, 20);
			this.labelName.TabIndex = 1;
			this.labelName.Text = "Name";
			// 
			// textBoxName
			// 
			this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxName.Location = new System.Drawing.Point(168, 84);
			this.textBoxName.MaxLength = 24;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(241, 21);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			this.textBoxName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onKeyPress);
			// 
			// labelPassword
			// 
			this.labelPassword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPassword.Location = new System.Drawing.Point(12, 26);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(142, 18);
			this.labelPassword.TabIndex = 4;
			this.labelPassword.Text = "Password";
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxPassword.Location = new System.Drawing.Point(160, 23);
			this.textBoxPassword.MaxLength = 6;
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.Size = new System.Drawing.Size(97, 21);
			this.textBoxPassword.TabIndex = 0;
			this.textBoxPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// labelAccessLevel
			// 
			this.labelAccessLevel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelAccessLevel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelAccessLevel.Location = new System.Drawing.Point(12, 57);
			this.labelAccessLevel.Name = "labelAccessLevel";
			this.labelAccessLevel.Size = new System.Drawing.Size(143, 19);
			this.labelAccessLevel.TabIndex = 6;
			this.labelAccessLevel.Text = "Access Level";
			// 
			// comboBoxAccessLevel
			// 
			this.comboBoxAccessLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBoxAccessLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAccessLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxAccessLevel.ItemHeight = 15;
			this.comboBoxAccessLevel.Items.AddRange(new object[] {
            "Level 0",
            "Level 1",
            "Level 2",
            "Level 3",
            "Level 4",
            "Level 5"});
			this.comboBoxAccessLevel.Location = new System.Drawing.Point(160, 54);
			this.comboBoxAccessLevel.Name = "comboBoxAccessLevel";
			this.comboBoxAccessLevel.Size = new System.Drawing.Size(114, 21);
			this.comboBoxAccessLevel.TabIndex = 1;
			// 
			// labelLogoff
			// 
			this.labelLogoff.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelLogoff.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelLogoff.Location = new System.Drawing.Point(12, 87);
			this.labelLogoff.Name = "labelLogoff";
			this.labelLogoff.Size = new System.Drawing.Size(143, 19);
			this.labelLogoff.TabIndex = 6;
			this.labelLogoff.Text = "Logoff Timer";
			// 
			// labelMinutes
			// 
			this.labelMinutes.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelMinutes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelMinutes.Location = new System.Drawing.Point(263, 87);
			this.labelMinutes.Name = "labelMinutes";
			this.labelMinutes.Size = new System.Drawing.Size(72, 19);
			this.labelMinutes.TabIndex = 6;
			this.labelMinutes.Text = "minutes";
			// 
			// groupBoxAc4000
			// 
			this.groupBoxAc4000.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBoxAc4000.Controls.Add(this.label3);
			this.groupBoxAc4000.Controls.Add(this.labelPassword);
			this.groupBoxAc4000.Controls.Add(this.numTextLogoffTimer);
			this.groupBoxAc4000.Controls.Add(this.textBoxPassword);
			this.groupBoxAc4000.Controls.Add(this.comboBoxAccessLevel);
			this.groupBoxAc4000.Controls.Add(this.labelAccessLevel);
			this.groupBoxAc4000.Controls.Add(this.labelLogoff);
			this.groupBoxAc4000.Controls.Add(this.labelMinutes);
			this.groupBoxAc4000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBoxAc4000.Location = new System.Drawing.Point(8, 109);
			this.groupBoxAc4000.Name = "groupBoxAc4000";
			this.groupBoxAc4000.Size = new System.Drawing.Size(539, 118);
			this.groupBoxAc4000.TabIndex = 2;
			this.groupBoxAc4000.TabStop = false;
			this.groupBoxAc4000.Text = "AC4000/BC4000";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.Location = new System.Drawing.Point(273, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(196, 14);
			this.label3.TabIndex = 7;
			this.label3.Text = "* Up to 6 Digits (Numeric only)";
			// 
			// numTextLogoffTimer
			// 
			this.numTextLogoffTimer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextLogoffTimer.Location = new System.Drawing.Point(160, 86);
			this.numTextLogoffTimer.MaximumValue = 60;
			this.numTextLogoffTimer.Name = "numTextLogoffTimer";
			this.numTextLogoffTimer.Size = new System.Drawing.Size(97, 22);
			this.numTextLogoffTimer.TabIndex = 2;
			// 
			// groupBoxUni7
			// 
			this.groupBoxUni7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBoxUni7.Controls.Add(this.panelUni7);
			this.groupBoxUni7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBoxUni7.Location = new System.Drawing.Point(8, 244);
			this.groupBoxUni7.Name = "groupBoxUni7";
			this.groupBoxUni7.Size = new System.Drawing.Size(539, 53);
			this.groupBoxUni7.TabIndex = 3;
			this.groupBoxUni7.TabStop = false;
			this.groupBoxUni7.Text = "UNI-3/UNI-5/UNI-7/UNI-8/UNI-9/UNI-10/WM-NANO";
			// 
			// panelUni7
			// 
			this.panelUni7.Controls.Add(this.labelMemoUni7);
			this.panelUni7.Controls.Add(this.labelPwdTitleUni7);
			this.panelUni7.Controls.Add(this.textBoxPwdUni7);
			this.panelUni7.Location = new System.Drawing.Point(12, 15);
			this.panelUni7.Name = "panelUni7";
			this.panelUni7.Size = new System.Drawing.Size(517, 32);
			this.panelUni7.TabIndex = 7;
			// 
			// labelMemoUni7
			// 
			this.labelMemoUni7.AutoSize = true;
			this.labelMemoUni7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelMemoUni7.Location = new System.Drawing.Point(261, 11);
			this.labelMemoUni7.Name = "labelMemoUni7";
			this.labelMemoUni7.Size = new System.Drawing.Size(196, 14);
			this.labelMemoUni7.TabIndex = 10;
			this.labelMemoUni7.Text = "* Up to 4 Digits (Numeric only)";
			// 
			// labelPwdTitleUni7
			// 
			this.labelPwdTitleUni7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPwdTitleUni7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelPwdTitleUni7.Location = new System.Drawing.Point(0, 11);
			this.labelPwdTitleUni7.Name = "labelPwdTitleUni7";
			this.labelPwdTitleUni7.Size = new System.Drawing.Size(71, 19);
			this.labelPwdTitleUni7.TabIndex = 9;
			this.labelPwdTitleUni7.Text = "Password";
			// 
			// textBoxPwdUni7
			// 
			this.textBoxPwdUni7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxPwdUni7.Location = new System.Drawing.Point(148, 7);
			this.textBoxPwdUni7.MaxLength = 4;
			this.textBoxPwdUni7.Name = "textBoxPwdUni7";
			this.textBoxPwdUni7.Size = new System.Drawing.Size(97, 21);
			this.textBoxPwdUni7.TabIndex = 0;
			this.textBoxPwdUni7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// groupBoxWpl5000
			// 
			this.groupBoxWpl5000.BackColor = System.Drawing.Color.WhiteSmoke;
			this.groupBoxWpl5000.Controls.Add(this.comboBoxAdminLevel);
			this.groupBoxWpl5000.Controls.Add(this.label8);
			this.groupBoxWpl5000.Controls.Add(this.label6);
			this.groupBoxWpl5000.Controls.Add(this.label7);
			this.groupBoxWpl5000.Controls.Add(this.textBoxPwdWpl5000);
			this.groupBoxWpl5000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.groupBoxWpl5000.Location = new System.Drawing.Point(8, 317);
			this.groupBoxWpl5000.Name = "groupBoxWpl5000";
			this.groupBoxWpl5000.Size = new System.Drawing.Size(539, 91);
			this.groupBoxWpl5000.TabIndex = 4;
			this.groupBoxWpl5000.TabStop = false;
			this.groupBoxWpl5000.Text = "WPL-5000";
			// 
			// comboBoxAdminLevel
			// 
			this.comboBoxAdminLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.comboBoxAdminLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAdminLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboBoxAdminLevel.ItemHeight = 15;
			this.comboBoxAdminLevel.Items.AddRange(new object[] {
            "1:Supervisor",
            "2:Manager",
            "3:Operator",
            "4:Engineer"});
			this.comboBoxAdminLevel.Location = new System.Drawing.Point(160, 53);
			this.comboBoxAdminLevel.Name = "comboBoxAdminLevel";
			this.comboBoxAdminLevel.Size = new System.Drawing.Size(114, 21);
			this.comboBoxAdminLevel.TabIndex = 1;
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(12, 57);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(142, 18);
			this.label8.TabIndex = 12;
			this.label8.Text = "Administration Level";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.Location = new System.Drawing.Point(273, 24);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(196, 14);
			this.label6.TabIndex = 10;
			this.label6.Text = "* Up to 6 Digits (Numeric only)";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(12, 26);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(71, 19);
			this.label7.TabIndex = 9;
			this.label7.Text = "Password";
			// 
			// textBoxPwdWpl5000
			// 
			this.textBoxPwdWpl5000.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxPwdWpl5000.Location = new System.Drawing.Point(160, 22);
			this.textBoxPwdWpl5000.MaxLength = 6;
			this.textBoxPwdWpl5000.Name = "textBoxPwdWpl5000";
			this.textBoxPwdWpl5000.Size = new System.Drawing.Size(97, 21);
			this.textBoxPwdWpl5000.TabIndex = 0;
			this.textBoxPwdWpl5000.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
			// 
			// numTextOperatorNo
			// 
			this.numTextOperatorNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextOperatorNo.Location = new System.Drawing.Point(168, 53);
			this.numTextOperatorNo.MaximumValue = 9999;
			this.numTextOperatorNo.Name = "numTextOperatorNo";
			this.numTextOperatorNo.Size = new System.Drawing.Size(97, 22);
			this.numTextOperatorNo.TabIndex = 0;
			// 
			// EditOperator
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(749, 667);
			this.Controls.Add(this.groupBoxWpl5000);
			this.Controls.Add(this.groupBoxUni7);
			this.Controls.Add(this.groupBoxAc4000);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.numTextOperatorNo);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelName);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditOperator";
			this.ShowInTaskbar = false;
			this.Text = "Edit Operator";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditOperator_FormClosed);
			this.Load += new System.EventHandler(this.EditOperator_Load);
			this.groupBoxAc4000.ResumeLayout(false);
			this.groupBoxAc4000.PerformLayout();
			this.groupBoxUni7.ResumeLayout(false);
			this.panelUni7.ResumeLayout(false);
			this.panelUni7.PerformLayout();
			this.groupBoxWpl5000.ResumeLayout(false);
			this.groupBoxWpl5000.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Load calls this after the controls are filled. Each group's enable check is independent,
		/// so several groups can be enabled together.
		/// </summary>
		private void RefreshEnable()
		{
			// Every group starts disabled, and only the scale types present in the setup turn
			// their group back on.
			groupBoxAc4000.Enabled = false;
			groupBoxUni7.Enabled   = false;
			groupBoxWpl5000.Enabled = false;

			// In the silk version the UNI password panel moves out of its group onto the form, at
			// the Name label's X and the AC4000 group's Y. All three groups are hidden. The early
			// return leaves that panel enabled while the groups stay disabled.
			if (SlpApp.theApp.m_bIsSilkVersion)
			{
				// The panel is reparented to the form so it stays visible when its group box is
				// hidden below.
				groupBoxUni7.Controls.Remove(panelUni7);
				Controls.Add(panelUni7);
				panelUni7.Location = new System.Drawing.Point(labelName.Location.X, groupBoxAc4000.Location.Y);
				// Puts the UNI password box directly after Name in the tab order once the panel
				// sits on the form.
				textBoxPwdUni7.TabIndex = textBoxName.TabIndex+1;
				groupBoxAc4000.Visible = false;
				groupBoxUni7.Visible = false;
				groupBoxWpl5000.Visible = false;
				buttonCancel.Left -= 7;
				
				return;
			}

			// && binds tighter than ||, so UNI_10 alone enables this group whatever the country
			// version. UNI_7 enables it only outside NA.
			if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.UNI_7) 
				&& (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.NA)
                || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.UNI_10))
			{
				groupBoxAc4000.Enabled = true;
			}
			// Any one of these four scale types enables the UNI password group.
			if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.AC_4000_BROAD)
				|| SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WM_NA)
                || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.EC_4000)
                || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WPL205))
			{
				groupBoxUni7.Enabled = true;
			}
			if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.WPL_5000))
			{
				groupBoxWpl5000.Enabled = true;
			}
		}

		private void EditOperator_Load(object sender, System.EventArgs e)
		{	
			textBoxName.Text         = m_tableOperator.GetStringValue(m_dataRow, SlpDataOperator.Name);
			textBoxPassword.Text     = m_tableOperator.GetStringValue(m_dataRow, SlpDataOperator.Password);
			numTextOperatorNo.NumValue       = m_tableOperator.GetNumericValue(m_dataRow, SlpDataOperator.OperatorNo);
			numTextLogoffTimer.NumValue      = m_tableOperator.GetNumericValue(m_dataRow, SlpDataOperator.LogoffTimerMinutes);
            // Level 3, for example, selects "Level 3". A level of 6 or more selects "Level 0".
            int userLevel = m_tableOperator.GetNumericValue(m_dataRow, SlpDataOperator.AccessLevel);
            // An access level beyond the six items falls back to Level 0.
            if (userLevel < comboBoxAccessLevel.Items.Count)
    			comboBoxAccessLevel.SelectedIndex = userLevel;
            else
                comboBoxAccessLevel.SelectedIndex = 0;

            textBoxPwdUni7.Text      = m_tableOperator.GetStringValue(m_dataRow, SlpDataOperator.Uni7Password);
            textBoxPwdWpl5000.Text   = m_tableOperator.GetStringValue(m_dataRow, SlpDataOperator.WplPassword);
			// A stored level of 0 gives index -1, which leaves the combo with no selection.
			// SetValues then writes -1+1, so 0 is saved back unchanged.
			int operatorLevel=m_tableOperator.GetNumericValue(m_dataRow, SlpDataOperator.OperatorLevel);
			// The load maps the stored one-based level back to a combo index by subtracting 1.
			// Levels above the item count fall back to the first item.
			if ( operatorLevel <= comboBoxAdminLevel.Items.Count)
				comboBoxAdminLevel.SelectedIndex = operatorLevel -1;
			else
                comboBoxAdminLevel.SelectedIndex = 0;

			// If the table's limit were 24, an Asian-country setup would allow 12 characters.
			textBoxName.MaxLength = SlpApp.OperatorTable.MaxTextLength;
			// For Asian countries the name limit is half the table's text length.
			if ( SlpApp.theApp.theSetup.m_GeneralSettings.IsAsianCountry )
				textBoxName.MaxLength = SlpApp.OperatorTable.MaxTextLength/2;

			RefreshEnable();

			// Reset to enabled on every load before the update-support check can turn it off.
			buttonOK.Enabled        = true;
			// An existing record cannot be saved when the client does not support updating the
			// operator table. New records can still be saved.
			if ( !m_SlpClient.IsDataUpdateSupported(SlpDataTableId.OPERATOR_TABLE) && !m_bIsAddNew)
				buttonOK.Enabled = false;

            Utils.SlpUtils.ModifyFonts(textBoxName);
            // The title ends with the client's database name, so the user can see which database
            // is being edited.
            this.Text += " - " + m_SlpClient.GetDBName;

            // The baseline snapshot must be taken after every control is filled, or closing would
            // report changes the user never made.
            SetArrayList(oldValues); 
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The row is written before the flag is set and the baseline is retaken, so
			// FormClosing sees no changes and does not prompt.
			SetValues();
            m_bIsSave = true;
            // Re-taking the baseline after saving stops the close handler from asking again about
            // values already written.
            SetArrayList(oldValues); 

			// The form is closed here only when it is an MDI child. As a modal dialog, the OK
			// DialogResult closes it.
			if (MdiParent != null)
				Close();
		}


		/// <summary>
		/// The Name box's keystrokes go to the shared SlpUtils key filter.
		/// </summary>
		private void onKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			SlpUtils.OnKeypress(sender, e);
		}

		private void textBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only digits and backspace (0x08) are accepted. Every other key is swallowed.
			if (!char.IsNumber(e.KeyChar) && e.KeyChar != 0x08)
				e.Handled = true;
		}

		/// <summary>
		/// Setting Text here raises this handler again. That second call finds the converted text
		/// unchanged, so it does not set Text again.
		/// </summary>
		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			string sOldValue = textBoxName.Text;
			string sNewValue = sOldValue;
			// Assigning Text resets the caret, so the position is saved and restored when the
			// conversion changes the text.
			int nPos=textBoxName.SelectionStart;
			SlpConvert.ConvertToBig5(ref sNewValue);
			if ( sNewValue != sOldValue )
			{
				textBoxName.Text = sNewValue;
				textBoxName.SelectionStart = nPos;
			}
		}

		/// <summary>
		/// SetValues writes every control into m_dataRow, including the password fields of device
		/// groups that are disabled.
		/// </summary>
		private void SetValues()
		{
			string newName = textBoxName.Text;
			m_tableOperator.SetValue(m_dataRow, SlpDataOperator.Name,        newName);
			m_tableOperator.SetValue(m_dataRow, SlpDataOperator.Password,    textBoxPassword.Text);
			// The operator number and logoff timer are written as the NumTextBoxCtrl values,
			// capped in the designer at 9999 and 60.
			m_tableOperator.SetValue(m_dataRow, SlpDataOperator.OperatorNo,  numTextOperatorNo.NumValue);
			m_tableOperator.SetValue(m_dataRow, SlpDataOperator.LogoffTimerMinutes, numTextLogoffTimer.NumValue);
			m_tableOperator.SetValue(m_dataRow, SlpDataOperator.AccessLevel, comboBoxAccessLevel.SelectedIndex);
            // An empty UNI password is stored as "0000". Otherwise it is left-padded to four
            // digits, e.g. "12" becomes "0012".
            if (textBoxPwdUni7.Text.Trim() != "")
                m_tableOperator.SetValue(m_dataRow, SlpDataOperator.Uni7Password, textBoxPwdUni7.Text.PadLeft(4,'0'));
            else
                m_tableOperator.SetValue(m_dataRow, SlpDataOperator.Uni7Password, "0000");
            // The WPL-5000 password is stored as typed, with no padding, unlike the UNI password
            // above.
            m_tableOperator.SetValue(m_dataRow, SlpDataOperator.WplPassword, textBoxPwdWpl5000.Text);
			// The combo index is zero-based but the stored level is one-based, so index 0
			// ("1:Supervisor") is saved as 1.
			m_tableOperator.SetValue(m_dataRow, SlpDataOperator.OperatorLevel, comboBoxAdminLevel.SelectedIndex+1);
		}

		//==========================
		//        Modify Check
		//==========================

		private void SetArrayList(System.Collections.ArrayList arr)
		{
			// The order of items must stay the same for both lists, because isModified compares
			// them index by index.
			arr.Clear();
			// Numbers, texts and combo indexes are stored boxed in the list. They are compared
			// later without converting them to a common type.
			arr.Add(numTextLogoffTimer.NumValue);
			arr.Add(numTextOperatorNo.NumValue);
			arr.Add(textBoxName.Text);
			arr.Add(textBoxPassword.Text);
			arr.Add(comboBoxAccessLevel.SelectedIndex);
			arr.Add(textBoxPwdUni7.Text);
			arr.Add(textBoxPwdWpl5000.Text);
			arr.Add(comboBoxAdminLevel.SelectedIndex);
		}

		/// <summary>
		/// Returns true as soon as any position differs from the baseline.
		/// </summary>
		private bool isModified()
		{
			SetArrayList(newValues);
			
			if ( newValues  == null || oldValues == null)
				return false;

			// Equals compares the boxed values, so an int matches only an int and a string only a
			// string.
			for(int idx=0;idx<newValues.Count;idx++)
				if ( !newValues[idx].Equals(oldValues[idx]) ) return true;

			return false;
		}


		/// <summary>
		/// Runs for every close path, including Save, Back and the window's close box.
		/// </summary>
		private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            // Closing can re-enter this handler, and the flag makes the prompt appear only once.
            if (m_bIsClosing) return;

            m_bIsClosing = true;
			// After a Save with no later edits, isModified is false, because Save took the
			// baseline again.
			if(!isModified())
			{
				// When nothing has changed since a save, the dialog still reports OK to the
				// caller.
				if ( m_bIsSave)
					DialogResult = DialogResult.OK;
				return;
			}

			DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
            // When the answer is No, neither branch runs. The form closes without writing the row,
            // and DialogResult keeps its earlier value.
            if (result == DialogResult.Yes)
            {
                // Yes writes the current control values into the row before closing.
                SetValues();
                DialogResult = DialogResult.OK;
            }
            
            // Cancel keeps the form open and clears the flag, so the next close attempt prompts
            // again.
            if (result == DialogResult.Cancel)
            {
					e.Cancel = true;
					m_bIsClosing = false;
            }
		}

        private void EditOperator_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // FormClosed runs only after FormClosing did not cancel, so the flag means the form
            // really closed.
            m_bIsFormClosed = true;
        }

		/// <summary>
		/// Back closes through FormClosing, so unsaved edits still prompt. Answering Yes replaces
		/// the Cancel result with OK.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// This lets the owner tell an explicit Back from other ways of closing.
			bIsCancel = true;
			DialogResult = DialogResult.Cancel ;
			Close();
		}
	}
}
