/*
 * Shows a dialog when the server connection cannot be made, offering exit, retry or editing the
 * server settings. Each button sets m_bRetry and closes the form, and the caller reads m_bRetry
 * afterwards to decide whether to reconnect. The settings button passes m_SlpClient to
 * ClientUtils.EditSettings, saves only if that returns true, and then closes without retry, since
 * the dialog text says new settings need a restart.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.Resource;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Dialog to notify the server couldn't be connected, since it's not running
	/// </summary>
	public class NotifyNoServer : UI.WinControls.FormEx
	{
	
		/// <summary>
		/// Set by the caller before the settings button is used; buttonSettings_Click passes it to
		/// EditSettings and calls Save on it.
		/// </summary>
		public SlpClient	m_SlpClient;
		/// <summary>
		/// Stays false when the form is closed from the title bar, which runs none of these
		/// handlers, so that reads as no retry.
		/// </summary>
		public bool		    m_bRetry;

		private System.ComponentModel.Container components = null;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonRetry;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSettings;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
		
		public NotifyNoServer()
		{
			InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotifyNoServer));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonRetry = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSettings = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(480, 31);
            this.label1.TabIndex = 0;
            this.label1.Text = "The connection to the Scale and Database Access Server could not be established!" +
    "";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(480, 33);
            this.label2.TabIndex = 1;
            this.label2.Text = "The most likely reason is that the server is not running. You need to start the s" +
    "erver before you can run this program.";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(8, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(480, 63);
            this.label3.TabIndex = 2;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // buttonClose
            // 
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(155, 211);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "&Exit Program";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRetry
            // 
            this.buttonRetry.BackImage = null;
            this.buttonRetry.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Retry;
            this.buttonRetry.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonRetry.Image = ((System.Drawing.Image)(resources.GetObject("buttonRetry.Image")));
            this.buttonRetry.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonRetry.Location = new System.Drawing.Point(223, 211);
            this.buttonRetry.Name = "buttonRetry";
            this.buttonRetry.Size = new System.Drawing.Size(62, 30);
            this.buttonRetry.TabIndex = 1;
            this.buttonRetry.Text = "&Retry Connection";
            this.buttonRetry.UseVisualStyleBackColor = false;
            this.buttonRetry.Click += new System.EventHandler(this.buttonRetry_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.BackImage = null;
            this.buttonSettings.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Settings;
            this.buttonSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSettings.Image = ((System.Drawing.Image)(resources.GetObject("buttonSettings.Image")));
            this.buttonSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSettings.Location = new System.Drawing.Point(291, 211);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(62, 30);
            this.buttonSettings.TabIndex = 2;
            this.buttonSettings.Text = "&Server Settings";
            this.buttonSettings.UseVisualStyleBackColor = false;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(8, 163);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(480, 40);
            this.label4.TabIndex = 3;
            this.label4.Text = "Note: You need to restart the program to try the new server settings.";
            // 
            // NotifyNoServer
            // 
            this.ClientSize = new System.Drawing.Size(500, 253);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonRetry);
            this.Controls.Add(this.buttonSettings);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotifyNoServer";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Unable to Connect to Server";
            this.ResumeLayout(false);

		}
		#endregion

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			m_bRetry = false;
			Close();
		}

		private void buttonRetry_Click(object sender, System.EventArgs e)
		{
			m_bRetry = true;
			Close();
		}

		private void buttonSettings_Click(object sender, System.EventArgs e)
		{
			
			if (ClientUtils.EditSettings(m_SlpClient))
			{
				m_SlpClient.Save();
			}
				
			m_bRetry = false;
			Close(); 			
		}
	}
}
