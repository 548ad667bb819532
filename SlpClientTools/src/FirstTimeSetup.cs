/*
 * A first-run wizard for the client: the user sets up the database first, then the scale network,
 * and can then open the setup utility. On load the last two links are disabled, and only an
 * accepted database dialog enables them, which enforces that order. The database and scale
 * handlers fetch setup objects from the shared SlpClient with a lock, show an edit dialog, write
 * the results back and then release the locks. Both send their exceptions to HandleException. The
 * creator must assign m_SlpClient before any link is clicked.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Data;
using System.Threading;
using System.IO;

using Teltavik.Slp.UI;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for FirstTime.
	/// </summary>
	public class FirstTimeSetup : FormEx
	{
		/// <summary>
		/// The shared client connection, assigned by whoever creates the form. Each link handler
		/// uses it and passes it on to its child dialog. If it is null, the handlers throw inside
		/// their try blocks and report a generic error.
		/// </summary>
		public SlpClient m_SlpClient = null;
		private System.ComponentModel.IContainer components;
		private ButtonEx buttonClose;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox picLogo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.LinkLabel linkDbSettings;
		private System.Windows.Forms.LinkLabel linkScaleSettings;
		private System.Windows.Forms.LinkLabel linkSetupUtility;
		private System.Windows.Forms.Label label5;
		public FirstTimeSetup()
		{
			InitializeComponent();
			// This runs after InitializeComponent so that the control collection it walks is
			// already populated.
			ResourceManage.ChangeControlText(this.Controls);
		}
		/// <summary>
		/// Used by the database and scale handlers. The setup-utility handler has its own catch,
		/// which never shuts the client down.
		/// </summary>
		public void HandleException(Exception theExcep)
		{
            // Logging comes first, so the exception is recorded even when the client is about to
            // shut down.
            SlpClient.m_EventLog.LogException(theExcep);
            // A lost server connection shuts the client down after the message; any other
            // exception only shows an error.
            if (theExcep is SlpServerLostException)
			{
				MessageBox.Show(ResourceManage.GetString("MsgServerConnectionLost"), SlpApp.theApp.sSoftName);
                ClientUtils.Shutdown();
                return;
            }
            else
			{
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_CLIENT_FAILED, theExcep.Message);
			}
		}

		/// <summary>
		/// Wired to the Load event in InitializeComponent, so it runs once, before the form is
		/// first shown.
		/// </summary>
		private void FirstTime_Load(object sender, EventArgs e)
		{
			// Both later steps start disabled; they are enabled only after the database dialog
			// returns OK.
			linkScaleSettings.Enabled = false;
			linkSetupUtility.Enabled = false;

			string path = Path.Combine(SlpApp.theApp.m_sWorkDirectory, "AboutLogo.png");
			try
			{
				// A missing or unreadable logo file keeps the designer image; any load error is
				// ignored.
				if (File.Exists(path))
                {
					// Image.FromFile keeps the file open for as long as the image exists.
					picLogo.Image = System.Drawing.Image.FromFile(path);
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// For example, SetTitle("Lite") produces "Welcome to Lite". A null argument is not equal
		/// to "", so it produces just "Welcome to ".
		/// </summary>
		public void SetTitle(string sTitle)
		{
			// An empty title keeps the designer's window text.
			if (sTitle != "")
			{
				this.Text = "Welcome to " + sTitle;
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void linkDbSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Object Dbobj;
				// The true argument takes a lock on the object. Every path after a successful
				// fetch pairs it with LockSetupObject(..., false).
				SlpErrCode eErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ST_DB, true, out Dbobj);
				if (eErrCode != SlpErrCode.SLPERR_OK)
				{
					ClientUtils.ShowErrorMessage(eErrCode);
					return;
				}
				Object Userobj;
				eErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ST_USERS, true, out Userobj);
				if (eErrCode != SlpErrCode.SLPERR_OK)
				{
					// The database object is already locked by this point, so it must be released
					// before returning. Otherwise it would stay locked after the user fetch fails.
					m_SlpClient.LockSetupObject(SlpSetupType.ST_DB, false);
					ClientUtils.ShowErrorMessage(eErrCode);
					return;
				}
				// The flag is carried out of the using block so that the restart runs only after
				// the dialog is disposed and both locks are released.
				bool IsSingleDbChange = false;
				using (EditDbSettings frm = new EditDbSettings())
				{
					// The casts assume the fetched objects have these types. A mismatch throws
					// InvalidCastException, which reaches HandleException.
					frm.m_DbSettings = (SlpDbSettings)Dbobj;
					frm.m_SlpClient = m_SlpClient;
					frm.m_UserSettings = (SlpUsers)Userobj;
					if (frm.ShowDialog(this) == DialogResult.OK)
					{
                        // In united mode every database definition must carry a scale list before
                        // it is sent to the server, so a missing list is replaced with an empty
                        // one rather than left null.
                        if(frm.m_DbSettings.m_nMode == SlpDbMode.DM_UNITED_CMOS)
                        {
                            foreach(SlpDbDef sdbDef in frm.m_DbSettings.m_aDbDefs)
                            {
                                if(sdbDef.m_aScales == null)
                                {
                                    sdbDef.m_aScales = new SlpArrayList();
                                }
                            }
                        }
                        Cursor.Current = Cursors.WaitCursor;
						// update server
                        m_SlpClient.PutSetupObject(SlpSetupType.ST_DB, frm.m_DbSettings);
	                    m_SlpClient.PutSetupObject(SlpSetupType.ST_USERS, frm.m_UserSettings);
		                Cursor.Current = Cursors.Default;
						// if Dbsettings are OK then linkScaleSettings is potentially enabled
						linkScaleSettings.Enabled = true;
						// When this window was opened from the setup utility itself, its link
						// stays disabled.
						if (m_SlpClient.m_sTitle != "SetupUtility")
						{
							linkSetupUtility.Enabled = true;
						}
						// This is read while the dialog still exists, because the using block
						// disposes it right after.
						if (frm.m_bIsSingleDbChange)
						{
							IsSingleDbChange = true;
						}
					}
				}
				// Both locks are released even when the dialog was cancelled, because
				// GetSetupObject was called with true for each object; only the early returns
				// above skip this, and they happen before the dialog opens.
				m_SlpClient.LockSetupObject(SlpSetupType.ST_DB, false);
				m_SlpClient.LockSetupObject(SlpSetupType.ST_USERS, false);
				// A restart happens only after an accepted dialog that set m_bIsSingleDbChange. A
				// cancelled dialog leaves the flag false.
				if (IsSingleDbChange)
				{
					MessageBox.Show(ResourceManage.GetString("There Will be Restart Service, Please wait a minute"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK);
					Cursor.Current = Cursors.WaitCursor;
					try
					{
						// The restart is requested through the event-log object. The loop below
						// then watches for its trigger files.
						SlpApp.theApp.m_EventLog.RequestServiceControl(SlpRequestServiceTrigger.ST_RESTART);
						// Waits in two-second steps until neither the stop nor the start trigger
						// file remains in the Logs folder, for at most the minute the message
						// above asks for (30 steps). The path is relative to the current directory.
						int nWaitSteps = 0;
						// File.Exists is checked only after each sleep, and nWaitSteps grows only
						// while a trigger file exists. So if both files are already gone at the
						// first check, the wait is a single 2-second sleep. If the files persist,
						// it ends after 30 sleeps, 60 seconds.
						do
							Thread.Sleep(2000);
						while ((File.Exists("Logs\\" + SlpApp.theApp.m_EventLog.ServiceStopTrigger)
							 || File.Exists("Logs\\" + SlpApp.theApp.m_EventLog.ServiceStartTrigger))
							 && ++nWaitSteps < 30);
						
						Cursor.Current = Cursors.Default;
                        try
                        {
                            // The service name follows m_bIsSilkVersion, and the catch below uses
                            // the same choice for its log text. If reading Status throws, for
                            // example because the service is not installed, the error is only
                            // logged and no result message appears.
                            using (ServiceController sc = new ServiceController())
                            {
                                if (SlpApp.theApp.m_bIsSilkVersion)
                                {
                                    sc.ServiceName = "MT800Service";
                                }
                                else
                                {
                                    sc.ServiceName = "Slp5Service";
                                }
                                // The status is read once, after the trigger files are gone or
                                // the minute is up; a service that is still starting at that
                                // moment is reported as failed.
                                if (sc.Status == ServiceControllerStatus.Running)
                                {
                                    MessageBox.Show(ResourceManage.GetString("Service Restarted Successfully!"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK);
                                }
                                else
                                {
                                    MessageBox.Show(ResourceManage.GetString("Service Restarted Failed!"), SlpApp.theApp.sSoftName, MessageBoxButtons.OK);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            if (SlpApp.theApp.m_bIsSilkVersion)
                            {
                                SlpApp.theApp.m_EventLog.LogException(ex,"MT800Service check.");
                            }
                            else
                            {
                                SlpApp.theApp.m_EventLog.LogException(ex, "Slp5Service check.");
                            }
                        }
					}
					catch (Exception ex)
					{
						// The cursor is reset here too, because the request or the wait can throw
						// before the cursor was restored above.
						Cursor.Current = Cursors.Default;
						SlpApp.theApp.m_EventLog.LogException(ex, "Request service restart.");
					}
					// Logs in again after the restart attempt, whether or not it succeeded.
					m_SlpClient.UserLogin("Administrator", "", false);
				}
			}
			catch (Exception theExcep)
			{
				// Exceptions from the fetches, the puts, the dialog or the relogin all end here.
				// Locks already taken are not released on this path.
				HandleException(theExcep);
			}
		}

		private void linkScaleSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Object obj;
				// The scales object is locked here and unlocked after the dialog, whether or not
				// anything changed.
				SlpErrCode eErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ST_SCALES, true, out obj);
				if (eErrCode !=SlpErrCode.SLPERR_OK)
				{
					ClientUtils.ShowErrorMessage(eErrCode);
					return;
				}
				using (SelectScaleSetup frm = new SelectScaleSetup())
				{
					frm.m_SlpClient = m_SlpClient;
					frm.m_Scales = (SlpScaleSettings)obj;
                    frm.m_DbSettings = null;
                    Object Dbobj;
                    // The database object is fetched and locked only in united mode, and a failed
                    // fetch leaves m_DbSettings null, so it is then neither saved nor unlocked.
                    if (SlpClient.m_Setup.m_dbSettings.m_nMode == SlpDbMode.DM_UNITED_CMOS)
                    {
                        // The mode test above reads the static SlpClient.m_Setup copy, not the
                        // database object that this handler fetches.
                        eErrCode = m_SlpClient.GetSetupObject(SlpSetupType.ST_DB, true, out Dbobj);
                        if (eErrCode == SlpErrCode.SLPERR_OK)
                        {
                            frm.m_DbSettings = (SlpDbSettings)Dbobj;
                        }
                    }
                    // The dialog result is ignored; only m_bIsModified decides whether anything is
                    // saved.
                    frm.ShowDialog(this);
                    // Changes are saved and applied to the scales only when the dialog reports a
                    // modification; the scale lock is released in either case.
                    Cursor.Current = Cursors.WaitCursor;
                    if (frm.m_bIsModified)
                    {
                        m_SlpClient.PutSetupObject(SlpSetupType.ST_SCALES, frm.m_Scales);
                        if (frm.m_DbSettings != null)
                        {
                            m_SlpClient.PutSetupObject(SlpSetupType.ST_DB, frm.m_DbSettings);
                        }
                        // This is called only after the scales, and in united mode the database
                        // object, have been written.
                        m_SlpClient.ApplySetupToScales();
                    }
                    m_SlpClient.LockSetupObject(SlpSetupType.ST_SCALES, false);
                    if (frm.m_DbSettings != null)
                    {
                        // This unlock mirrors the fetch: m_DbSettings is non-null only when the
                        // database object was fetched with a lock.
                        m_SlpClient.LockSetupObject(SlpSetupType.ST_DB, false);
                    }
                    Cursor.Current = Cursors.Default;
                }
			}
			catch (Exception theExcep)
			{
				HandleException(theExcep);
			}
		}

		/// <summary>
		/// Unlike the other two links, this handler takes no lock itself and does not use
		/// HandleException. A lost server connection is therefore only logged and reported, without
		/// shutdown.
		/// </summary>
		private void linkSetupUtility_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				using (SetupUtility frm = new SetupUtility(false))
				{
					frm.m_SlpClient = m_SlpClient;
					// This changes the title on the shared client object, so it stays set after
					// the utility closes.
					frm.m_SlpClient.m_sTitle = ResourceManage.GetString("SetupUtility");
					// The dialog is shown without an owner, unlike the other two dialogs, which
					// pass this form.
					frm.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_CLIENT_FAILED);
			}
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds designer-created components. It can be null when the designer added
			// none.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirstTimeSetup));
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.linkDbSettings = new System.Windows.Forms.LinkLabel();
            this.linkScaleSettings = new System.Windows.Forms.LinkLabel();
            this.linkSetupUtility = new System.Windows.Forms.LinkLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.UserDefine;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(390, 377);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.picLogo);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 110);
            this.panel1.TabIndex = 11;
            // 
            // picLogo
            // 
            this.picLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.picLogo.Image = global::SlpClientTools.Properties.Resources.Teltavik;
            this.picLogo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picLogo.Location = new System.Drawing.Point(7, 4);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(254, 104);
            this.picLogo.TabIndex = 1;
            this.picLogo.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(23, 133);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(419, 76);
            this.label1.TabIndex = 12;
            this.label1.Text = "TitleFirstRun";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(33, 209);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 18);
            this.label2.TabIndex = 13;
            this.label2.Text = "Step 1";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(33, 236);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 18);
            this.label3.TabIndex = 14;
            this.label3.Text = "Step 2";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(20, 263);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(432, 75);
            this.label4.TabIndex = 15;
            this.label4.Text = "TitleOtherSetting";
            // 
            // linkDbSettings
            // 
            this.linkDbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkDbSettings.Location = new System.Drawing.Point(87, 209);
            this.linkDbSettings.Name = "linkDbSettings";
            this.linkDbSettings.Size = new System.Drawing.Size(365, 18);
            this.linkDbSettings.TabIndex = 16;
            this.linkDbSettings.TabStop = true;
            this.linkDbSettings.Text = "Database Settings";
            this.linkDbSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDbSettings_LinkClicked);
            // 
            // linkScaleSettings
            // 
            this.linkScaleSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkScaleSettings.Location = new System.Drawing.Point(87, 236);
            this.linkScaleSettings.Name = "linkScaleSettings";
            this.linkScaleSettings.Size = new System.Drawing.Size(365, 18);
            this.linkScaleSettings.TabIndex = 17;
            this.linkScaleSettings.TabStop = true;
            this.linkScaleSettings.Text = "Scale Network Settings";
            this.linkScaleSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkScaleSettings_LinkClicked);
            // 
            // linkSetupUtility
            // 
            this.linkSetupUtility.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.linkSetupUtility.Location = new System.Drawing.Point(20, 348);
            this.linkSetupUtility.Name = "linkSetupUtility";
            this.linkSetupUtility.Size = new System.Drawing.Size(422, 18);
            this.linkSetupUtility.TabIndex = 18;
            this.linkSetupUtility.TabStop = true;
            this.linkSetupUtility.Text = "Click here to open the Setup Utility now.";
            this.linkSetupUtility.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSetupUtility_LinkClicked);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Gray;
            this.label5.Location = new System.Drawing.Point(7, 110);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(445, 1);
            this.label5.TabIndex = 19;
            // 
            // FirstTimeSetup
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(464, 420);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.linkSetupUtility);
            this.Controls.Add(this.linkScaleSettings);
            this.Controls.Add(this.linkDbSettings);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FirstTimeSetup";
            this.Text = "Welcome to ScaleLink Pro 5 Lite";
            this.Load += new System.EventHandler(this.FirstTime_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion
	}
}
