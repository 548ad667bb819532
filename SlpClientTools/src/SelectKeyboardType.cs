/*
 * Shows a modal dialog for picking one of four keyboard models. The caller sets m_nType and the
 * four existence flags before showing it. On load, each radio button is enabled from its flag, and
 * the one matching m_nType is checked. OK writes the checked choice back into m_nType.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
	public class SelectKeyboardType : UI.WinControls.FormEx
	{
		/// <summary>
		/// Type code: 0 is AC-4000, 4 is AC-3000, 2 is AstraXT/bench and 7 is BC-4000 standard. Any
		/// other value leaves every option unchecked.
		/// </summary>
		public int					m_nType;
		public bool					m_bAC3000Exist;
		public bool					m_bAC4000Exist;
		public bool					m_bAstraExist;
		public bool					m_bBC4000Exist;
		private UI.WinControls.ButtonEx				buttonOK;
		private UI.WinControls.ButtonEx				buttonCancel;
		private UI.WinControls.RadioButtonEx			radioButtonAc4000;
		private UI.WinControls.RadioButtonEx			radioButtonAc3000;
		private UI.WinControls.RadioButtonEx			radioButtonAstraXT;
		private UI.WinControls.RadioButtonEx			radioButtonBc4000;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SelectKeyboardType()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			// Runs after InitializeComponent, because only then do the controls it walks exist.
			Resource.ResourceManage.ChangeControlText(this.Controls);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectKeyboardType));
			this.buttonOK = new UI.WinControls.ButtonEx();
			this.buttonCancel = new UI.WinControls.ButtonEx();
			this.radioButtonAc4000 = new UI.WinControls.RadioButtonEx();
			this.radioButtonAc3000 = new UI.WinControls.RadioButtonEx();
			this.radioButtonAstraXT = new UI.WinControls.RadioButtonEx();
			this.radioButtonBc4000 = new UI.WinControls.RadioButtonEx();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = ((UI.WinControls.ButtonEx.ButtonTypes)(
			(((((UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_1 | UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_2) 
				| UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_4) 
				| UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_16) 
				| UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_32) 
				| UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_64)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(99, 196);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = ((UI.WinControls.ButtonEx.ButtonTypes)(((UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_1 | UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_2) 
				| UI.WinControls.ButtonEx.ButtonTypes.ButtonEx_32)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(167, 196);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "&Close";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// radioButtonAc4000
			// 
			this.radioButtonAc4000.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonAc4000.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButtonAc4000.Location = new System.Drawing.Point(22, 12);
			this.radioButtonAc4000.Name = "radioButtonAc4000";
			this.radioButtonAc4000.Size = new System.Drawing.Size(310, 40);
			this.radioButtonAc4000.TabIndex = 0;
			this.radioButtonAc4000.Text = "AC-4000";
			// 
			// radioButtonAc3000
			// 
			this.radioButtonAc3000.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonAc3000.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButtonAc3000.Location = new System.Drawing.Point(22, 58);
			this.radioButtonAc3000.Name = "radioButtonAc3000";
			this.radioButtonAc3000.Size = new System.Drawing.Size(310, 40);
			this.radioButtonAc3000.TabIndex = 1;
			this.radioButtonAc3000.Text = "AC-3000";
			// 
			// radioButtonAstraXT
			// 
			this.radioButtonAstraXT.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonAstraXT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButtonAstraXT.Location = new System.Drawing.Point(22, 104);
			this.radioButtonAstraXT.Name = "radioButtonAstraXT";
			this.radioButtonAstraXT.Size = new System.Drawing.Size(310, 40);
			this.radioButtonAstraXT.TabIndex = 2;
			this.radioButtonAstraXT.Text = "AstraXT/BC-4000 (Bench - 88 keys)";
			// 
			// radioButtonBc4000
			// 
			this.radioButtonBc4000.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioButtonBc4000.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButtonBc4000.Location = new System.Drawing.Point(22, 150);
			this.radioButtonBc4000.Name = "radioButtonBc4000";
			this.radioButtonBc4000.Size = new System.Drawing.Size(310, 40);
			this.radioButtonBc4000.TabIndex = 5;
			this.radioButtonBc4000.Text = "BC-4000 (Standard - 170 keys)";
			// 
			// SelectKeyboardType
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(349, 242);
			this.Controls.Add(this.radioButtonBc4000);
			this.Controls.Add(this.radioButtonAc4000);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.radioButtonAc3000);
			this.Controls.Add(this.radioButtonAstraXT);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectKeyboardType";
			this.ShowInTaskbar = false;
			this.Text = "Select Keyboard Type";
			this.Load += new System.EventHandler(this.SelectKeyboardType_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void SelectKeyboardType_Load(object sender, System.EventArgs e)
		{
			this.radioButtonAc4000.Enabled = m_bAC4000Exist;
			this.radioButtonAc3000.Enabled = m_bAC3000Exist;
			// The bench option is also enabled when only BC-4000 exists, unless the country
			// version is ELC.
			this.radioButtonAstraXT.Enabled = (m_bAstraExist||(m_bBC4000Exist && (Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != Slp.Setup.SlpCountryVersion.ELC)));
			this.radioButtonBc4000.Enabled = m_bBC4000Exist;
			this.radioButtonAc4000.Checked = (m_nType == 0);
			this.radioButtonAc3000.Checked = (m_nType == 4);
			this.radioButtonAstraXT.Checked = (m_nType == 2);
			this.radioButtonBc4000.Checked = (m_nType == 7);
			// The buttons take AstraXT's Top before AstraXT moves, so they land at 104, not 12.
			// The form height becomes 104+80=184.
			if(SlpApp.theApp.m_bStandAlone && SlpApp.theApp.m_bIsLiteVersion)
			{
				this.buttonCancel.Top = this.radioButtonAstraXT.Top;
				this.buttonOK.Top = this.radioButtonAstraXT.Top;
				this.radioButtonAc3000.Visible = false;
				this.radioButtonAc4000.Visible = false;
				this.radioButtonAstraXT.Text = "BC-4000(Bench - 88 keys)";
				this.radioButtonBc4000.Text = "BC-4000(Standard - 170 keys)";
				this.radioButtonAstraXT.Top = this.radioButtonAc4000.Top;
				this.radioButtonBc4000.Top = this.radioButtonAc3000.Top;
				this.Height = this.buttonOK.Top+80;
			}
		}

		/// <summary>
		/// The button's DialogResult closes the dialog after this runs. If no option is checked,
		/// m_nType stays unchanged.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(this.radioButtonAc4000.Checked)
				m_nType = 0;
			if(this.radioButtonAc3000.Checked)
				m_nType = 4;
			if(this.radioButtonAstraXT.Checked)
				m_nType = 2;
			if(this.radioButtonBc4000.Checked)
				m_nType = 7;
		}
	}
}
