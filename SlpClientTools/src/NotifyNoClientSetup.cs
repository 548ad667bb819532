/*
 * Shows a dialog asking whether the server runs on this computer with default settings or is
 * located elsewhere. It records the choice in m_bUseDefaults when the form closes, so the caller
 * reads that field afterwards.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Dialog to notify user that there is no client setup file.
	/// </summary>
	public class NotifyNoClientSetup : UI.WinControls.FormEx
	{	
		/// <summary>
		/// Starts true to match radioUseDefault's designer Checked state, and is overwritten with
		/// the actual choice only in the Closing handler.
		/// </summary>
		public bool m_bUseDefaults = true;

		private System.ComponentModel.Container components = null;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioUseDefault;
        private Teltavik.Slp.UI.WinControls.RadioButtonEx radioSpecify;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;

		public NotifyNoClientSetup()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it walks the controls that call creates.
			ResourceManage.ChangeControlText(this.Controls);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifyNoClientSetup));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.radioUseDefault = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioSpecify = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(12, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(442, 34);
            this.label1.TabIndex = 0;
            this.label1.Text = "Before you can start using this program, you need to specify where the Scale and" +
    " Database Access Server is located.";
            // 
            // radioUseDefault
            // 
            this.radioUseDefault.Checked = true;
            this.radioUseDefault.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUseDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioUseDefault.Location = new System.Drawing.Point(40, 102);
            this.radioUseDefault.Name = "radioUseDefault";
            this.radioUseDefault.Size = new System.Drawing.Size(404, 33);
            this.radioUseDefault.TabIndex = 1;
            this.radioUseDefault.TabStop = true;
            this.radioUseDefault.Text = "The Scale && DB Server is located on this computer and uses the default port number" +
    " (50203).";
            // 
            // radioSpecify
            // 
            this.radioSpecify.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioSpecify.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioSpecify.Location = new System.Drawing.Point(40, 141);
            this.radioSpecify.Name = "radioSpecify";
            this.radioSpecify.Size = new System.Drawing.Size(404, 32);
            this.radioSpecify.TabIndex = 1;
            this.radioSpecify.Text = "The Scale && DB Server is located on another computer or uses a different port num" +
    "ber.";
            // 
            // buttonOK
            // 
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(195, 198);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(432, 33);
            this.label2.TabIndex = 3;
            this.label2.Text = "If unsure, accept the default settings below. If this does not work, consult your" +
    " system administrator.";
            // 
            // NotifyNoClientSetup
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(466, 261);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.radioUseDefault);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioSpecify);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotifyNoClientSetup";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Welcome to ScaleLink Pro";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NotifyNoClientSetup_Closing);
            this.ResumeLayout(false);

		}
		#endregion

		private void NotifyNoClientSetup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Read in Closing rather than on the OK click, so the choice is captured however the
			// form is dismissed: OK, Enter via AcceptButton, or the title-bar close.
			m_bUseDefaults = radioUseDefault.Checked;
		}

	}
}
