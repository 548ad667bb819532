/*
 * Shows a progress dialog while a worker thread uploads one folder of files by FTP to each
 * selected scale in turn. On load it adds one "Waiting" row per scale number in m_aScales and a
 * matching status array, then starts FtpThread and a one-second timer. The worker swaps in a new
 * m_ftpComms per scale and writes status strings under lock(this), and the timer takes the same
 * lock to copy progress and statuses into the controls. Cancelling sets m_bIsCancelled, which the
 * worker checks only between scales; once m_bIsFinished is set the timer either closes the form or
 * re-enables the button. Callers set m_aScales, m_sFolder and the flags first and read m_nResult
 * afterwards.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
	public class FtpCommsProgress:FormEx
	{
		/// <summary>
		/// Used only to send the download-mode command after a successful upload, and only when
		/// m_bIsSr2000 is set.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Boxed int scale numbers; position i matches listView1 row i and m_aScaleSts[i].
		/// </summary>
		public ArrayList m_aScales;
		/// <summary>
		/// Written by the worker when it ends: 0 on success, the failing scale's error,
		/// program-cancelled, or a generic program error after an exception.
		/// </summary>
		public SlpErrCode m_nResult;
		public bool m_bIsSr2000 = false;
		public bool m_bIsUni7 = false;

		public string m_sFolder = "";

		private SlpFtpScaleComms m_ftpComms;
		/// <summary>
		/// Status text per scale, shared by the worker and the timer and filled in Load before the
		/// thread starts, so every index the worker writes already exists.
		/// </summary>
		private ArrayList m_aScaleSts = new ArrayList();

		private Thread m_threadComms;
		/// <summary>
		/// These two flags cross threads without a lock: the worker sets m_bIsFinished, and the
		/// button or closing handler sets m_bIsCancelled.
		/// </summary>
		private bool m_bIsFinished = false;
		private bool m_bIsCancelled = false;
		private LabelTitleEx	labelCurrentFile;
		private ProgressBar		progressBar1;
		private ListViewEx		listView1;
		private ColumnHeader	columnHeader1;
		private ColumnHeader	columnHeader2;
		private ButtonEx		buttonClose;
		private System.Windows.Forms.Timer			timer1;
		private LabelTitleEx	labelSending;
		private System.ComponentModel.IContainer components;

		public FtpCommsProgress()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			this.components = new System.ComponentModel.Container ();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof (FtpCommsProgress));
			this.labelSending = new Teltavik.Slp.UI.WinControls.LabelTitleEx ();
			this.labelCurrentFile = new Teltavik.Slp.UI.WinControls.LabelTitleEx ();
			this.progressBar1 = new System.Windows.Forms.ProgressBar ();
			this.listView1 = new Teltavik.Slp.UI.WinControls.ListViewEx ();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader ();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader ();
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx ();
			this.timer1 = new System.Windows.Forms.Timer (this.components);
			this.SuspendLayout ();
			// 
			// labelSending
			// 
			this.labelSending.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSending.Location = new System.Drawing.Point (6, 19);
			this.labelSending.Name = "labelSending";
			this.labelSending.Size = new System.Drawing.Size (112, 19);
			this.labelSending.TabIndex = 0;
			this.labelSending.Text = "Sending:";
			// 
			// labelCurrentFile
			// 
			this.labelCurrentFile.Font = new System.Drawing.Font ("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCurrentFile.Location = new System.Drawing.Point (124, 19);
			this.labelCurrentFile.Name = "labelCurrentFile";
			this.labelCurrentFile.Size = new System.Drawing.Size (291, 19);
			this.labelCurrentFile.TabIndex = 1;
			// 
			// progressBar1
			// 
			this.progressBar1.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F);
			this.progressBar1.Location = new System.Drawing.Point (6, 51);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size (482, 18);
			this.progressBar1.Step = 5;
			this.progressBar1.TabIndex = 2;
			// 
			// listView1
			// 
			this.listView1.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
			this.listView1.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F);
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point (6, 83);
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size (482, 323);
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Scale";
			this.columnHeader1.Width = 180;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Status";
			this.columnHeader2.Width = 297;
			// 
			// buttonClose
			// 
			this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ScCancelButton;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F);
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject ("buttonClose.Image")));
			this.buttonClose.Location = new System.Drawing.Point (426, 412);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size (62, 30);
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "Cancel";
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler (this.buttonClose_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler (this.timer1_Tick);
			// 
			// FtpCommsProgress
			// 
			this.AcceptButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size (496, 448);
			this.Controls.Add (this.buttonClose);
			this.Controls.Add (this.listView1);
			this.Controls.Add (this.progressBar1);
			this.Controls.Add (this.labelCurrentFile);
			this.Controls.Add (this.labelSending);
			this.Font = new System.Drawing.Font ("Tahoma", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
			this.Name = "FtpCommsProgress";
			this.ShowInTaskbar = false;
			this.Text = "Transferring Files...";
			this.Load += new System.EventHandler (this.FtpCommsProgress_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler (this.FtpCommsProgress_Closing);
			this.ResumeLayout (false);
		}

		public void FtpThread ()
		{
			SlpErrCode nResult = 0;
			try
			{
				int nRet = 0;
				ArrayList aScale = new ArrayList();
				ArrayList aCmd = new ArrayList();
				// One command list reused for every scale.
				SlpScaleCmd cmd = new SlpScaleCmd( SlpScaleOp.GoDownLoadMode,
					14,0,0);

				aCmd.Add(cmd);

				for(int i = 0; i < m_aScales.Count; i++)
				{
					int nScale = (int)m_aScales[i];
					SlpScaleDef scaleDef = SlpClient.m_Setup.m_ScaleSettings.GetScaleDef( nScale);

					// Skipped scales keep their current row text, either Waiting or Canceling.
					if(scaleDef == null || !(scaleDef is SlpStreamScaleDef))
						continue;

					// Replacing the comms object and setting Sending under the timer's lock keeps
					// the timer from showing a new object's progress next to an old status.
					lock(this)
					{
						m_ftpComms = new SlpFtpScaleComms( (SlpStreamScaleDef)scaleDef );
						m_aScaleSts[i] = ResourceManage.GetString( "Sending" );
					}

					if(m_bIsUni7)
						m_ftpComms.m_bIsUni7 = true;
			       
					// Returns 0 on success; any other code stops the whole loop below.
					nResult = m_ftpComms.PutAllFolderFiles( m_sFolder, "" );
					if(nResult == 0)
					{
						aScale.Clear();
						// aScale holds only this scale, so the command goes to it alone.
						aScale.Add( nScale);
						Thread.Sleep(500);
						if(m_bIsSr2000)
							m_SlpClient.RequestScaleOp(aScale, aCmd, out nRet);

						lock(this)
						{
							m_aScaleSts[i] = ResourceManage.GetString("Transfer Complete");
						}
					}
					else
					{
						// On failure the error is logged and shown from this worker thread, and
						// the loop ends, so later scales stay Waiting or Canceling.
						string sError = "Error sending firmware files to scale ["
							+ scaleDef.m_sName + "] : " + SlpUtils.GetErrorMessage( nResult );
						SlpClient.m_EventLog.LogError( sError );
						MessageBox.Show( sError );
						m_aScaleSts[i] = ResourceManage.GetString("Error");
						break;
					}

					// Cancellation is checked only after a scale's upload returns, so a transfer
					// in progress always runs to its end.
					if(m_bIsCancelled)
					{
						nResult = (SlpErrCode) SlpErrorCode.SCS_ERR_PROGRAM_CANCELED;
						break;
					}
				}
			}
			catch(Exception ex)
			{
				// Any exception becomes the generic program error; scales not yet reached keep
				// their status.
				theApp.m_EventLog.LogException( ex );
				nResult = (SlpErrCode) SlpErrorCode.SCS_ERR_PROGRAM;
			}

			m_bIsFinished = true;
			m_nResult = nResult;
		}

		private void FtpCommsProgress_Load(object sender, System.EventArgs e)
		{
			// With one scale (or none) the button is disabled until the run finishes, so a single
			// transfer cannot be cancelled from it.
			if(m_aScales.Count <= 1)
			{
				this.buttonClose.Text = ResourceManage.GetString("Close");
				this.buttonClose.Enabled = false;
			}

			string sWaiting = ResourceManage.GetString( "Waiting");
			for(int i = 0; i < m_aScales.Count; i++)
			{
				int nScale = (int)m_aScales[i];
				SlpScaleDef scaleDef = SlpClient.m_Setup.m_ScaleSettings.GetScaleDef( nScale);

				// Unlike the worker, this assumes every scale number has a definition.
				this.listView1.Items.Add( new ListViewItem( scaleDef.m_sName ) );
				this.listView1.Items[this.listView1.Items.Count-1].SubItems.Add( sWaiting );
				m_aScaleSts.Add( sWaiting );
			}

			m_threadComms= new Thread( new ThreadStart( FtpThread ) );
			m_threadComms.Start();
			timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			lock(this)
			{
				if(m_ftpComms != null)
				{
					// The inner lock covers reading the byte counters and current file name.
					lock(m_ftpComms)
					{
						if( m_ftpComms.m_nTotalSize > 0)
						{
							// Percent sent, e.g. 300 of 1200 bytes gives 300*100/1200 = 25.
							this.progressBar1.Value = Convert.ToInt32(m_ftpComms.m_nSentSize*100/m_ftpComms.m_nTotalSize);
						}
						else
						{
							// Size 0 covers the time before the first file's size is known and
							// avoids dividing by zero.
							this.progressBar1.Value = 0;
						}

						this.labelCurrentFile.Text = m_ftpComms.m_sCurrentFile;

						for(int i = 0; i < m_aScaleSts.Count; i++)
						{
							// Rows are matched to statuses by index, which relies on Load adding
							// both in the same order.
							this.listView1.Items[i].SubItems[1].Text = (string)m_aScaleSts[i];
						}
					}
				}
			}

			// Checked on every tick, even before the first comms object exists.
			if(m_bIsFinished)
			{
				timer1.Stop();

				// A cancelled run closes straight away instead of showing Finished.
				if(m_bIsCancelled)
				{
					Close();
					return;
				}

				this.labelSending.Text = ResourceManage.GetString("Finished" );
				this.labelCurrentFile.Text = "";
				this.buttonClose.Text = ResourceManage.GetString("Close");
				this.buttonClose.Enabled = true;
			}
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// Once finished the button simply closes; before that it only requests cancellation
			// and disables itself until the worker stops.
			if(m_bIsFinished)
			{
				timer1.Stop();
				Close();
			}
			else
			{
				m_bIsCancelled = true;
				this.buttonClose.Enabled = false;
				string sWaiting = ResourceManage.GetString( "Waiting");
				string sCanceling = ResourceManage.GetString( "Canceling");

				for(int i = 0; i < m_aScaleSts.Count; i++)
				{
					// Only rows not yet started change to Canceling; a row showing Sending keeps
					// that text while its upload completes.
					if((string)m_aScaleSts[i] == sWaiting)
					{
						m_aScaleSts[i] = sCanceling;
					}
				}
			}
		}

		private void FtpCommsProgress_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The flag is cleared below when closing is refused, so a later Close from the timer
			// can pass.
			if(m_bIsClosing)		// to avoid re-enter
				return;

			m_bIsClosing = true;

			if(m_bIsFinished)
				timer1.Stop();
			else
			{
				m_bIsCancelled = true;
				e.Cancel = true;
				m_bIsClosing = false;
			}
		}
	}
}
