/*
 * Shows and polls a scale communication request, listing sent, received and total counts for each
 * connected scale, with a progress bar and a status message. The caller sets the public fields
 * (client, request id, flags) before showing the form. The Shown handler may start the request
 * itself, fetches the scale status list, refreshes once and starts a 2-second timer. Each tick
 * calls RefreshStatus, which either keeps polling, ends the window, or sets m_bIsFinished so the
 * next tick starts a follow-up request (SendProdComms or SendDataNet4) or closes. m_Result holds
 * the last status for the caller to read once the window is gone.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;

using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for ScaleCommsProgress.
    /// </summary>
    public class ScaleCommsProgress : FormEx
    {
        /// <summary>
        /// Sends a cancel for the current m_nRequestId, records CANCELLED and closes. Its
        /// DialogResult is Cancel and it is the form's CancelButton.
        /// </summary>
        private ButtonEx buttonCancel;
        private ButtonEx buttonClose;

        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelStatus;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
        /// <summary>
        /// Its interval is 2000 ms. It is started by the Shown handler and by both follow-up
        /// methods, and stopped by every path that ends a phase or closes the window.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ButtonEx buttonShowScaleStatus;
        private ScaleStatusControl scaleStatusList;
        /// <summary>
        /// A property over the public field reqid, so both names hold the same id. SendProdComms
        /// and SendDataNet4 replace it, so later polls and Cancel act on the new request.
        /// </summary>
        public int m_nRequestId

        {
            get { return reqid; }
            set { reqid = value; }
        }
        /// <summary>
        /// Caller-supplied counts, used only when m_bIsFilebased is true. RefreshStatus never
        /// updates them itself, so they change only if the caller writes them during polling.
        /// </summary>
        public int m_nFilebasedSendRec = 0;
        public int m_nFilebasedReceiveRec = 0;
        public int m_nFilebasedTotalRec = 0;
        public bool m_bIsFilebased = false;
        public int m_nFlg = 0;

        /// <summary>
        /// download scale command status,
        /// public for resend command when comms in progressbar is failed;
        /// </summary>
        public SlpScaleCmdStatus m_Result;
        /// <summary>
        /// FTP Comms;
        /// </summary>
        public bool m_bFtpComms = false;

        /// <summary>
        /// When true, busy-scale results pop a message box. Both follow-up methods set it to true
        /// for their phase.
        /// </summary>
        public bool m_bShowScaleBusyError = false;
        /// <summary>
        /// Set by RefreshStatus when any listed scale reports a total of -1. During FTP comms this
        /// makes a completed request report as PENDING.
        /// </summary>
        private bool m_bIsNoFtpFile = false;
        /// <summary>
        /// Marks that the current phase has ended. The next tick consumes it to chain or close, and
        /// the Closing handler requires it before an FTP window may close.
        /// </summary>
        private bool m_bIsFinished = false;
        public int reqid;
        private Teltavik.Slp.UI.WinControls.ListViewEx listStatus;
        /// <summary>
        /// Holds the error text from a COMPLETED_WITH_ERROR poll. A non-empty value makes the tick
        /// show it and keep the window open instead of closing.
        /// </summary>
        private string m_sProdErrMsg = "";
        /// <summary>
        /// Captured in Load and restored when the scale status panel is hidden.
        /// </summary>
        private Size m_OriginalSize;
        /// <summary>
        /// Scale status list
        /// </summary>
        private SlpArrayList scaleStsList;
        /// <summary>
        /// Set by the Shown handler to the inverse of the server's isProduction result. Together
        /// with m_bIncSr2000 it makes a finished phase chain into SendProdComms.
        /// </summary>
        public bool m_bIsProd = false;
        public bool m_bIncSr2000 = false;
        public bool m_bSendEmail = false;
        public SlpEmailTrigger m_eMailTrigger = SlpEmailTrigger.ProductionComms;
        public string m_sBatchName = "";
        public bool m_bCallAtMainMenu = false;
        /// <summary>
        /// Set after the first pass through the Closing handler, so the meat-cut conversion and the
        /// MDI menu check run once per form.
        /// </summary>
        private bool m_bClosing = false;
        public SlpErrCode m_eParamErrCode = SlpErrCode.ERR_SLP_OK;
        /// <summary>
        /// With non-empty m_aScaleList and m_aCmdList, a completed request is not final.
        /// SendDataNet4 then sends these lists as a second request and clears this flag.
        /// </summary>
        public bool m_bSplitCmd = false;
        public bool m_bNotWriteOfflineLog = false;
        public bool m_bConvertMeatCut = false;
        public ArrayList m_aScaleList = new ArrayList();
        public ArrayList m_aCmdList = new ArrayList();
        public SlpClient m_SlpClient;
        private ProgressBar progressBar1;
        private ProgressBar progressBarMarquee;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx labelProgress;
        private Button btnWait;
        /// <summary>
        /// When false, RefreshStatus hides the percentage label and the bar and shows the marquee
        /// bar instead.
        /// </summary>
        private bool _IsVisbleProgress = true;
        public bool IsVisbleProgress
        {
            get { return _IsVisbleProgress; }
            set { _IsVisbleProgress = value; }
        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Control text is replaced from resources only after InitializeComponent, because the
        /// controls do not exist before that call.
        /// </summary>
        public ScaleCommsProgress()
        {
            // This call is required by the Windows Form Designer.
            Application.EnableVisualStyles();
            InitializeComponent();

            ResourceManage.ChangeControlText(Controls);
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components (the timer among them) are disposed here. Everything else
            // goes through the base class.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleCommsProgress));
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.labelStatus = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonShowScaleStatus = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.scaleStatusList = new Teltavik.Slp.SlpClientTools.ScaleStatusControl();
            this.listStatus = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.progressBarMarquee = new System.Windows.Forms.ProgressBar();
            this.labelProgress = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.btnWait = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CancelCurrentProcess;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(8, 5);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "&Cancel Comms";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ContinueInBackground;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(76, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Continue Comms in &Background";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelStatus
            // 
            this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStatus.Location = new System.Drawing.Point(132, 38);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(610, 59);
            this.labelStatus.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(5, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(141, 28);
            this.label4.TabIndex = 2;
            this.label4.Text = "Command Status";
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // buttonShowScaleStatus
            // 
            this.buttonShowScaleStatus.BackImage = null;
            this.buttonShowScaleStatus.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ShowScaleStatus;
            this.buttonShowScaleStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonShowScaleStatus.Image = ((System.Drawing.Image)(resources.GetObject("buttonShowScaleStatus.Image")));
            this.buttonShowScaleStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonShowScaleStatus.Location = new System.Drawing.Point(8, 5);
            this.buttonShowScaleStatus.Name = "buttonShowScaleStatus";
            this.buttonShowScaleStatus.Size = new System.Drawing.Size(62, 30);
            this.buttonShowScaleStatus.TabIndex = 1;
            this.buttonShowScaleStatus.Text = "&Show Scale Status";
            this.buttonShowScaleStatus.UseVisualStyleBackColor = false;
            this.buttonShowScaleStatus.Visible = false;
            this.buttonShowScaleStatus.Click += new System.EventHandler(this.buttonShowScaleStatus_Click);
            // 
            // scaleStatusList
            // 
            this.scaleStatusList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scaleStatusList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.scaleStatusList.Location = new System.Drawing.Point(8, 144);
            this.scaleStatusList.Name = "scaleStatusList";
            this.scaleStatusList.Size = new System.Drawing.Size(736, 544);
            this.scaleStatusList.TabIndex = 0;
            this.scaleStatusList.Visible = false;
            // 
            // listStatus
            // 
            this.listStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listStatus.Location = new System.Drawing.Point(8, 144);
            this.listStatus.Name = "listStatus";
            this.listStatus.Size = new System.Drawing.Size(736, 544);
            this.listStatus.TabIndex = 4;
            this.listStatus.UseCompatibleStateImageBehavior = false;
            this.listStatus.View = System.Windows.Forms.View.Details;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.progressBar1.Location = new System.Drawing.Point(7, 120);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(735, 18);
            this.progressBar1.TabIndex = 5;
            // 
            // progressBarMarquee
            // 
            this.progressBarMarquee.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarMarquee.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.progressBarMarquee.Location = new System.Drawing.Point(7, 120);
            this.progressBarMarquee.MarqueeAnimationSpeed = 25;
            this.progressBarMarquee.Name = "progressBarMarquee";
            this.progressBarMarquee.Size = new System.Drawing.Size(735, 18);
            this.progressBarMarquee.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBarMarquee.TabIndex = 5;
            this.progressBarMarquee.Visible = false;
            // 
            // labelProgress
            // 
            this.labelProgress.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelProgress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelProgress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelProgress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelProgress.Location = new System.Drawing.Point(8, 89);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(87, 25);
            this.labelProgress.TabIndex = 6;
            this.labelProgress.Text = "0%";
            // 
            // btnWait
            // 
            this.btnWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.btnWait.Location = new System.Drawing.Point(252, 320);
            this.btnWait.Name = "btnWait";
            this.btnWait.Size = new System.Drawing.Size(244, 53);
            this.btnWait.TabIndex = 54;
            this.btnWait.Text = "WaitMessage";
            this.btnWait.Visible = false;
            // 
            // ScaleCommsProgress
            // 
            this.AcceptButton = this.buttonClose;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(749, 692);
            this.Controls.Add(this.btnWait);
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.progressBarMarquee);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.listStatus);
            this.Controls.Add(this.scaleStatusList);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonShowScaleStatus);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScaleCommsProgress";
            this.ShowInTaskbar = false;
            this.Text = "Scale Comms Progress";
            this.Load += new System.EventHandler(this.ScaleCommsProgress_Load);
            this.Shown += new System.EventHandler(this.ScaleCommsProgress_Shown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ScaleCommsProgress_Closing);
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// Polls m_nRequestId once, rebuilds the list and the bar, then maps the status to button
        /// state and m_Result. PENDING, RUNNING and any other unlisted status return early with the
        /// timer still running. Completion either stops the timer or sets m_bIsFinished for the
        /// next tick.
        /// </summary>
        private void RefreshStatus()
        {
            SlpScaleCmdStatus status;
            SlpErrCode CmdErr;
            Hashtable sent = new Hashtable();
            Hashtable recv = new Hashtable();
            Hashtable total = new Hashtable();
            int scale;
            int PassFileCntAll=0;
            int SendAll = 0;
            int RecvAll = 0;
            // The out hashtables are keyed by SlpScaleDef and replace the empty ones created
            // above. The scale out-parameter is used only in error text and in the busy check.
            SlpErrCode err = m_SlpClient.GetScaleOpStatus(m_nRequestId, out status, 
                out CmdErr, out scale, out sent, out recv, out total);
            // Visibility is applied on every poll, before the result is checked, so it also takes
            // effect when the query fails.
            labelProgress.Visible = _IsVisbleProgress;
            progressBar1.Visible = _IsVisbleProgress;
            if (!_IsVisbleProgress)
            {
                progressBarMarquee.Visible = true;
            }
            if (err == SlpErrCode.ERR_SLP_OK)
            {
                // Rows are rebuilt from scratch on each poll, so no stale row survives a scale
                // going offline.
                listStatus.Items.Clear();
                ArrayList aScaleDef = new ArrayList();
                foreach (SlpScaleDef d in sent.Keys)
                {
                    // Only scales that are enabled, connected and assigned pass this filter. In
                    // the non-file-based branch this also limits which counts go into the bar
                    // totals.
                    if (GetScaleStatus(d.m_nId))
                    {
                        aScaleDef.Add(d);
                    }
                }
                // Rows are displayed in the order given by ScaleComparer, not hashtable order.
                System.Collections.IComparer myComparer = new ScaleComparer();
                aScaleDef.Sort(myComparer);

                if (m_bIsFilebased)
                {
                    SendAll = m_nFilebasedSendRec;
                    RecvAll = m_nFilebasedReceiveRec;
                    PassFileCntAll = m_nFilebasedTotalRec;

                    foreach (SlpScaleDef d in aScaleDef)
                    {
                        // The subitems follow the column order created in Load: name, model, send,
                        // receive, total.
                        listStatus.Items.Add(new ListViewItem(d.m_sName));
                        listStatus.Items[listStatus.Items.Count - 1].SubItems.Add(SlpUtils.GetScaleModelName2(d));
                        listStatus.Items[listStatus.Items.Count - 1].SubItems.Add(SendAll.ToString());
                        listStatus.Items[listStatus.Items.Count - 1].SubItems.Add(RecvAll.ToString());
                        listStatus.Items[listStatus.Items.Count - 1].SubItems.Add(PassFileCntAll.ToString());
                    }
                    // File-based counts come from the caller's public fields, not from the scale
                    // server, and are shown unchanged on every listed scale row.
                    if (PassFileCntAll >= 0)
                    {
                        // If both SendAll and RecvAll are 0, neither branch runs and the bar and
                        // label keep their previous values.
                        if (SendAll > 0)
                        {
                            // The maximum is the larger of sent and total, so a sent count above
                            // the expected total still fits the bar. For example, 40 sent of 160
                            // total gives a maximum of 160, a value of 40 and a label of 25%.
                            progressBar1.Maximum = Math.Max(SendAll, PassFileCntAll);
                            progressBar1.Value = SendAll;
                            // Integer division truncates, so 1 sent of 3 shows 33%. The divisor is
                            // never zero here because SendAll is positive.
                            labelProgress.Text = System.Convert.ToString((SendAll * 100) / Math.Max(SendAll, PassFileCntAll)) + "%";
                        }
                        else if (RecvAll > 0)
                        {
                            // When nothing has been sent yet, the bar tracks the received count
                            // against the total instead.
                            progressBar1.Maximum = Math.Max(RecvAll, PassFileCntAll);
                            progressBar1.Value = RecvAll;
                            labelProgress.Text = System.Convert.ToString((RecvAll * 100) / Math.Max(RecvAll, PassFileCntAll)) + "%";
                        }
                    }
                }
                else {
                    // Received counts are shown per row but never summed, so in this branch
                    // RecvAll stays 0 and the bar tracks only sent against total.
                    foreach (SlpScaleDef d in aScaleDef)
                    {
                        listStatus.Items.Add(new ListViewItem(d.m_sName));
                        listStatus.Items[listStatus.Items.Count - 1].SubItems.Add(SlpUtils.GetScaleModelName2(d));
                        listStatus.Items[listStatus.Items.Count - 1].SubItems.Add(Convert.ToInt32(sent[d]).ToString());
                        listStatus.Items[listStatus.Items.Count - 1].SubItems.Add(Convert.ToInt32(recv[d]).ToString());
                        listStatus.Items[listStatus.Items.Count - 1].SubItems.Add(Convert.ToInt32(total[d]).ToString());
                        SendAll += Convert.ToInt32(sent[d]);
                        // A -1 total is added as is. For example, totals of 100 and -1 give 99,
                        // and a single scale at -1 gives -1, which hides the bar and triggers the
                        // FTP check below.
                        PassFileCntAll += Convert.ToInt32(total[d]);
                        // The check reads the single scale's total, so any scale reporting -1
                        // marks the FTP file as missing.
                        if (Convert.ToInt32(total[d]) == -1)
                        {
                            // Once set, this flag is never cleared in the shown code, so every
                            // later refresh reports the FTP server as offline for this request.
                            m_bIsNoFtpFile = true;
                        }
                    }

                    // This is set before any Value assignment. When both sums are zero, the
                    // maximum is 0 and the bar is hidden just below.
                    progressBar1.Maximum = Math.Max(SendAll, PassFileCntAll);
                    // A non-positive total means there is no measurable work, so the bar and
                    // percentage are hidden rather than showing a meaningless ratio.
                    if (PassFileCntAll > 0)
                    {
                        // m_nFlg selects the display mode: 0 shows sent progress, 1 pins the bar
                        // at 0%. Any other value leaves the bar as it was.
                        if (m_nFlg == 0)
                        {
                            // Value must lie within 0..Maximum. Maximum is at least SendAll, so
                            // this cannot go out of range. For example, 3 sent of 12 sets Value 3
                            // and shows 25%.
                            progressBar1.Value = SendAll;
                            labelProgress.Text = System.Convert.ToString((SendAll * 100) / Math.Max(SendAll, PassFileCntAll)) + "%";
                        }
                        else if (m_nFlg == 1)
                        {
                            progressBar1.Value = 0;
                            labelProgress.Text = "0%";
                        }
                    }
                    else
                    {
                        labelProgress.Visible = false;
                        progressBar1.Visible = false;
                    }
                }
                // Forces an immediate repaint so the new values appear even when the caller of
                // this method keeps the UI thread busy.
                labelProgress.Refresh();
                progressBar1.Refresh();
                
                // For ERR_SCALE_ASB_PACKUNMATCH, the message text is a format string and the scale
                // out-parameter fills its placeholder. Other errors append the plain message.
                if (status == SlpScaleCmdStatus.COMPLETED_WITH_ERROR)
                {
                    if (CmdErr == SlpErrCode.ERR_SCALE_ASB_PACKUNMATCH)
                        m_sProdErrMsg = SlpUtils.GetScaleStatus(status) + string.Format(SlpUtils.GetErrorMessage(CmdErr), scale);
                    else
                        m_sProdErrMsg = SlpUtils.GetScaleStatus(status) + SlpUtils.GetErrorMessage(CmdErr);

                    // For a production read that includes the SR2000 step, the error text is held
                    // back in m_sProdErrMsg. The timer shows it after the follow-up request
                    // instead of overwriting the status now.
                    if ((m_bIsProd && m_bIncSr2000) == false)
                    {
                        labelStatus.Text = m_sProdErrMsg;
                    }
                }
                else
                {
                    labelStatus.Text = SlpUtils.GetScaleStatus(status);
                }
                // This records the raw status. The FTP checks below may still downgrade it to
                // PENDING.
                m_Result = status;
                switch (status)
                {
                    case SlpScaleCmdStatus.COMPLETED_OK:      // Successful
                        {
                            progressBarMarquee.Visible = false;
                            // In a split send with queued scales and commands, the window stays
                            // open and the timer keeps running. The second half is sent from
                            // timer1_Tick through SendDataNet4.
                            if (!m_bSplitCmd || m_aCmdList.Count == 0 || m_aScaleList.Count == 0)
                            {
                                timer1.Stop();
                                buttonClose.Text = ResourceManage.GetString("TitleClose");
                                buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                                SetCloseButtonTooltip();
                                buttonCancel.Visible = false;
                                buttonShowScaleStatus.Visible = true;
                            }
                            // Runs on success as well as failure. The mail body comes only from
                            // m_eMailTrigger, so it reads as an error either way.
                            SendEmail();

                            // A COMPLETED_OK status with a busy scale gets the in-production
                            // "needs resend" message (and, if enabled, the busy error box after
                            // it); any other error gets the plain "needs resend" message.
                            if (CmdErr == SlpErrCode.ERR_SLP_SCALE_BUSY)
                            {
                                labelStatus.Text = ResourceManage.GetString("MsgInProdCommsNeedsResend");
                                if (m_bShowScaleBusyError)
                                {
                                    MessageBox.Show(ResourceManage.GetString("MsgScaleBusyError"), SlpApp.theApp.sSoftName);
                                }
                            }
                            else if (CmdErr != SlpErrCode.ERR_SLP_OK)
                            {
                                labelStatus.Text = ResourceManage.GetString("MsgCommsNeedsResend");
                            }

                            if (m_bFtpComms)
                            {
                                if (!m_bSplitCmd || m_aCmdList.Count == 0 || m_aScaleList.Count == 0)
                                {
                                    buttonClose.Visible = true;
                                }
                                // A total count of -1 or below signals that the FTP file was
                                // missing. m_Result is downgraded to PENDING so the caller sees
                                // the transfer as not done.
                                if (m_bIsNoFtpFile || PassFileCntAll <= -1)
                                {
                                    labelStatus.Text = SlpUtils.GetErrorMessage(SlpErrCode.ERR_SCALE_FTPTRANS_IIS_OFFLINE);
                                    m_Result = SlpScaleCmdStatus.PENDING;
                                }
                            }

                            // This sets m_bIsFinished and returns without break, so the next tick
                            // fires SendDataNet4 for the remaining scales and commands.
                            if (m_bSplitCmd && m_aCmdList.Count > 0 && m_aScaleList.Count > 0)
                            {
                                m_bIsFinished = true;
                                return;
                            }
                        }
                        break;
                    case SlpScaleCmdStatus.COMPLETED_WITH_ERROR:   // Completed with error
                        {
                            progressBarMarquee.Visible = false;
                            // For a production read that includes SR2000, errors do not end the
                            // window. Setting m_bIsFinished makes the next tick start
                            // SendProdComms.
                            if ((m_bIsProd && m_bIncSr2000) == true)
                            {
                                m_bIsFinished = true;
                                return;
                            }
                            if (!m_bSplitCmd || m_aCmdList.Count == 0 || m_aScaleList.Count == 0)
                            {
                                timer1.Stop();
                                buttonClose.Text = ResourceManage.GetString("TitleClose");
                                buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                                SetCloseButtonTooltip();
                                buttonCancel.Visible = false;
                                buttonShowScaleStatus.Visible = true;
                            }
                            SendEmail();
                            if (m_bFtpComms) 
                            {
                                if (!m_bSplitCmd || m_aCmdList.Count == 0 || m_aScaleList.Count == 0)
                                {
                                    buttonClose.Visible = true;
                                }
                                if (m_bIsNoFtpFile || PassFileCntAll <= -1)
                                {
                                    labelStatus.Text = SlpUtils.GetErrorMessage(SlpErrCode.ERR_SCALE_FTPTRANS_IIS_OFFLINE);
                                    m_Result = SlpScaleCmdStatus.PENDING;
                                }
                            }

                            if (m_bShowScaleBusyError)
                            {
                                // The value 30000 in the scale out-parameter is treated the same
                                // as a busy error code.
                                if (scale == 30000 || CmdErr == SlpErrCode.ERR_SLP_SCALE_BUSY)
                                {
                                    MessageBox.Show(ResourceManage.GetString("MsgScaleBusyError"), SlpApp.theApp.sSoftName);
                                }

                            }
                            if (m_bSplitCmd && m_aCmdList.Count > 0 && m_aScaleList.Count > 0)
                            {
                                m_bIsFinished = true;
                                return;
                            }
                        }
                        break;
                    // m_bIsFinished is set but the timer keeps running. The next tick stops it
                    // and, for a non-production request with no held error, closes the window.
                    case SlpScaleCmdStatus.CANCELLING:      // Cancelling
                        {
                            progressBarMarquee.Visible = false;
                            m_bIsFinished = true;
                            buttonClose.Text = ResourceManage.GetString("TitleClose");
                            buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                            SetCloseButtonTooltip();
                            // Cancel is disabled because a cancel is already in progress.
                            buttonCancel.Enabled = false;
                        }
                        break;
                    // PENDING, RUNNING and other statuses leave the timer running so polling
                    // continues.
                    default:
                        return;
                }
            }
            else
            {
                // This is reached when the status query itself fails. The window reports the
                // error, sends the notification mail and closes.
                progressBarMarquee.Visible = false;
                // A WinForms timer still ticks while a modal message box pumps messages. Stopping
                // it first prevents repeated polls and dialogs during the error box.
                timer1.Stop();
                SendEmail();
                ClientUtils.ShowErrorMessage(err);
                Close();
            }
        }


        /// <summary>
        /// This only runs when m_bSendEmail is set. An unrecognised trigger sends an empty body.
        /// The result string from SendNotifyMail is logged: empty means sent, "1" means nothing was
        /// sent, and anything else is the error text.
        /// </summary>
        private void SendEmail()
        {
            if (m_bSendEmail)
            {
                // The subject text is the same for every trigger. Only the body differs, and each
                // body starts with a 24-hour timestamp such as 2000/01/31 14:05:09.
                string strErrors = " Read Transaction Data Error";
                string strBody = "";

                if (m_eMailTrigger == SlpEmailTrigger.ProductionComms)
                {
                    strBody = "Time:\t\t" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\r\n Error:\tRead Production Totals from Scale";
                }
                else if (m_eMailTrigger == SlpEmailTrigger.ScaleComms)
                {
                    strBody = "Time:\t\t" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\r\n Error:\tRead Transaction Data from Scale";
                }
                else if (m_eMailTrigger == SlpEmailTrigger.ScaleGeneralBatch)
                {
                    strBody = "Time:\t\t" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\r\n General Batch Error: " + m_sBatchName;
                }
                else if (m_eMailTrigger == SlpEmailTrigger.PriceChangeBatch)
                {
                    strBody = "Time:\t\t" + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\r\n Price Change Batch Error: " + m_sBatchName;
                }

                // The trigger, subject and body are passed to the configured email settings.
                // Delivery and the meaning of the result belong to SendNotifyMail.
                String sErrors = SlpApp.theApp.theSetup.m_Emails.SendNotifyMail(m_eMailTrigger,
                                                    strErrors, strBody);
                if (sErrors == "")
                {
                    m_SlpClient.WriteServerLog(ResourceManage.GetString("Mail Sent OK"));
                }
                else if (sErrors == "1")
                {
                    m_SlpClient.WriteServerLog(ResourceManage.GetString("No Mail Send "));
                }
                else
                {
                    m_SlpClient.WriteServerLog(sErrors);
                }
            }
        }

        /// <summary>
        /// This returns true only when the scale is in the last fetched status list, is enabled and
        /// connected, and is assigned to the database. If the list was never fetched, it returns
        /// false, so no rows are listed.
        /// </summary>
        private bool GetScaleStatus(int nScaleId)
        {
            if (this.scaleStsList == null) return false;

            // This is a linear search. The first entry with a matching id decides the result, and
            // later duplicates are ignored.
            foreach (SlpScaleSts d in this.scaleStsList)
            {
                if (d.m_nId == nScaleId)
                {
                    // Because && short-circuits, IsScaleAssignedToDb is called only for scales
                    // that are both enabled and connected.
                    if ((d.m_bIsEnabled && d.m_bIsConnected) &&
                        m_SlpClient.IsScaleAssignedToDb(nScaleId))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the five list columns, records the form size, and sets the starting button
        /// visibility before the Shown handler starts polling.
        /// </summary>
        private void ScaleCommsProgress_Load(object sender, System.EventArgs e)
        {
            listStatus.Columns.Add(ResourceManage.GetString("Scale No"), 176, HorizontalAlignment.Center);
            listStatus.Columns.Add(ResourceManage.GetString("Scale Type"), 136, HorizontalAlignment.Center);
            listStatus.Columns.Add(ResourceManage.GetString("Send Count"), 136, HorizontalAlignment.Center);
            listStatus.Columns.Add(ResourceManage.GetString("Recv Count"), 136, HorizontalAlignment.Center);
            listStatus.Columns.Add(ResourceManage.GetString("Total Count"), 136, HorizontalAlignment.Center);

            // Read after InitializeComponent has sized the form, so restoring it undoes any later
            // resizing.
            m_OriginalSize = this.Size;

            // FTP comms hide both buttons until the transfer finishes, and the Closing handler
            // also blocks closing until then.
            if (m_bFtpComms)
            {
                buttonCancel.Visible = false;
                buttonClose.Visible = false;
            }
            // Focus starts on Cancel even when FTP comms have hidden it.
            this.ActiveControl = buttonCancel;
            // Inside an MDI parent implementing IParentForm, background continuation is not
            // offered.
            if ((base.MdiParent as IParentForm) != null)
            {
                buttonClose.Visible = false;
            }

        }
        /// <summary>
        /// Each 2-second tick either finishes the current phase or polls status. When a finished
        /// phase starts a follow-up request, that request's status is refreshed twice on this tick:
        /// once inside the follow-up call and once below.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Set only when a held production error is shown, to skip this tick's refresh.
            bool bScaleEnable = false;
            if (m_bIsFinished)
            {
                // Stopped before any follow-up runs. SendDataNet4 and SendProdComms restart it,
                // and the Close paths leave it stopped.
                timer1.Stop();

                if (m_bIsProd == false)
                {
                    // close in timer;
                    if (m_bSplitCmd && m_aCmdList.Count > 0 && m_aScaleList.Count > 0)
                    {
                        // Starts the second half of a split send as a new request, resets
                        // m_bIsFinished and restarts the timer.
                        SendDataNet4();

                    }
                    else
                    {
                        if (m_sProdErrMsg == "")
                        {
                            // With no held error text, the window closes at once. Under FTP comms
                            // this close is allowed because m_bIsFinished is still true.
                            Close();
                        }
                        else
                        {
                            buttonClose.Text = ResourceManage.GetString("TitleClose");
                            buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                            SetCloseButtonTooltip();
                            buttonCancel.Visible = false;
                            buttonShowScaleStatus.Visible = true;
                            labelStatus.Text = m_sProdErrMsg;
                            // This skips the refresh below so the held production error text is
                            // not overwritten by the status label.
                            bScaleEnable = true;
                            SendEmail();
                        }
                    }
                }
                else
                {
                    if (m_bIncSr2000)
                    {
						// Starts the follow-up production request. It clears m_bIsProd, so its own
						// completion takes the non-production path on a later tick.
						SendProdComms();
                    }
                    else
                    {
                        Close();
                    }
                }
            }
            if (!bScaleEnable)
            {
                // Polls the current request, which may be a new request started on this same tick.
                RefreshStatus();
            }
            if (scaleStatusList.Visible)
            {
                // While shown, the scale status panel is refreshed at the same 2-second rate as
                // the command status.
                scaleStatusList.RefreshScaleStatusList();
            }
        }

        /// <summary>
        /// This is the second phase of a production read. It clears m_bIsProd so the next
        /// completion closes normally instead of chaining again.
        /// </summary>
        void SendProdComms()
        {
            // The new request id replaces the old one, so Cancel and later polls target this
            // phase.
            int nRequestId;
            m_SlpClient.ReceiveProdFromScaleSr2000(out nRequestId);
            m_nRequestId = nRequestId;

            m_bShowScaleBusyError = true;
            this.m_bIsFinished = false;
            this.m_bIsProd = false;
            RefreshStatus();
            timer1.Start();
        }

        void SendDataNet4()
        {
            // m_bSplitCmd is cleared first so this request's completion is treated as final and
            // the split is not re-sent.
            m_bSplitCmd = false;

            int nRequestId;
            // Sends the remaining scale and command lists. They are not cleared, but with
            // m_bSplitCmd false, no split check in RefreshStatus passes again.
            m_SlpClient.RequestScaleOp(m_aScaleList, m_aCmdList, out nRequestId);
            m_nRequestId = nRequestId;

            m_bShowScaleBusyError = true;
            this.m_bIsFinished = false;
            this.m_bIsProd = false;
            RefreshStatus();
            timer1.Start();
        }

        private void ScaleCommsProgress_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

            // During FTP comms, closing is cancelled until the request is finished, which keeps
            // the timer polling.
            if (m_bFtpComms == false)
            {
                // Outside FTP comms, any close attempt stops polling whether or not the request
                // has finished.
                timer1.Stop();
            }
            else
            {
                if (this.m_bIsFinished == true)
                {
                    timer1.Stop();
                }
                else
                {
                    e.Cancel = true;
                    m_bIsClosing = false;
                    return;
                }
            }

            // m_bClosing ensures the meat-cut conversion and the menu check run only once, even if
            // Close is attempted repeatedly.
            if (!m_bClosing)
            {
                // The meat-cut file is converted when the window closes, after comms. A SlpUtils
                // flag chooses which client method does the conversion.
                if (m_bConvertMeatCut)
                {
                    if (SlpUtils.IsTaiwanAlrezaMeatCutTest)
                    {
                        m_SlpClient.ConvertMeatCutFileForVALVABEX("");
                    }
                    else
                    {
                        m_SlpClient.ConvertMeatCutFile();
                    }
                }

                // IParentForm is checked through MdiParent. Without such a parent, this check is
                // skipped and the close goes ahead.
                if (this.MdiParent as IParentForm != null)
                {
                    // The form may only close while the MDI parent reports a menu change in
                    // progress. Otherwise the close is cancelled.
                    e.Cancel = !((this.MdiParent as IParentForm).IsMenuChnaging());
                    if ((this.MdiParent as IParentForm).IsMenuChnaging() == false)
                    {
                        m_bIsClosing = false;
                    }
                }
                // Set even when the MDI check cancelled this close, so a later attempt skips the
                // whole block and is not cancelled here.
                m_bClosing = true;
            }
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // The cancel goes to the server for the current id. m_Result is then forced to
            // CANCELLED, whatever status was last polled.
            m_SlpClient.CancelScaleOp(m_nRequestId);
            timer1.Stop();
            m_Result = SlpScaleCmdStatus.CANCELLED;
            Close();
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Only local polling stops. The request is not cancelled, so the server carries on
            // without this window.
            timer1.Stop();
            // The flag is cleared before Close, so the close attempt below is not judged under
            // FTP rules.
            m_bFtpComms = false;
            this.Close();
        }

        private void buttonShowScaleStatus_Click(object sender, System.EventArgs e)
        {
            if (!scaleStatusList.Visible)
            {
                // The panel needs the client before its first refresh, so it is assigned here on
                // each show.
                scaleStatusList.m_SlpClient = m_SlpClient;
                scaleStatusList.RefreshScaleStatusList();
                scaleStatusList.Visible = true;
                this.buttonShowScaleStatus.Enabled = false;
                // The panel and listStatus share the same location and size, so the list is hidden
                // to swap one for the other.
                this.listStatus.Visible = false;
            }
            else
            {
                scaleStatusList.Visible = false;
                this.Size = m_OriginalSize;
            }
        }

        /// <summary>
        /// Starts or joins the request and fetches the scale status list, then logs offline scales,
        /// polls once and starts the timer. Startup receive runs the longest path. A return before
        /// the timer starts leaves the window without polling until the user closes it.
        /// </summary>
        private void ScaleCommsProgress_Shown(object sender, EventArgs e)
        {
            String logMsg = String.Empty;
            bool bTwoIndicators;

            // Startup receive first asks all scales to send production, waits for that, then
            // checks for offline scales before reading production data.
            if (m_bCallAtMainMenu && SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(SlpSettingId.ENABLE_STARTUP_RECEIVE))
            {
                // Cancel is disabled because the wait loop below blocks the UI thread, which would
                // leave the button unresponsive anyway.
                buttonCancel.Enabled = false;
                this.btnWait.Visible = true;
                // Forces the wait message to paint before the blocking loop starts.
                this.Refresh();

                logMsg = String.Format(ResourceManage.GetString("Scales Receive Start"), m_SlpClient.m_sUserName);
                m_SlpClient.WriteServerLog(logMsg);
                // Writes an empty entry to the total data log before the start message.
                m_SlpClient.WriteTotalDataLog("");
                m_SlpClient.WriteTotalDataLog(logMsg);

                SlpScaleCmdStatus status;
                SlpErrCode CmdErr;
                SlpErrCode lastError = SlpErrCode.ERR_SLP_OK;
                Hashtable sent = new Hashtable();
                Hashtable recv = new Hashtable();
                Hashtable total = new Hashtable();
                int scale;
                int requestId = 0;
                bool isAnyOffline = false;
                // The wait loop polls every 100 ms and stops on error, on timeout, or when the
                // status leaves PENDING and RUNNING.
                SlpTimer scaleTimer = new SlpTimer(300 * 1000); //time out at 5 minutes

                SlpErrCode error = m_SlpClient.GetScaleStatusList(out scaleStsList);

                if (error != SlpErrCode.ERR_SLP_OK)
                {
                    btnWait.Visible = false;
                    this.Refresh();
                    return;
                }

                // Collects the id of every scale in the status list, enabled or not.
                ArrayList aScaleId = new ArrayList();
                foreach (SlpScaleSts d in scaleStsList)
                {
                    aScaleId.Add(d.m_nId);
                }

                ArrayList aScaleCmd = new ArrayList();
                // A single SEND_PRODUCTION command is sent to every scale collected above.
                SlpScaleCmd aScaleCmd1 = new SlpScaleCmd(SlpScaleOp.SEND_PRODUCTION, 0, 0, 0);
                aScaleCmd.Add(aScaleCmd1);
                m_SlpClient.RequestScaleOp(aScaleId, aScaleCmd, out requestId);

                status = SlpScaleCmdStatus.PENDING;
                // status starts as PENDING so the loop is entered. Each pass queries once and then
                // sleeps 100 ms.
                while ((lastError == SlpErrCode.ERR_SLP_OK) &&
                       (!scaleTimer.IsTimedOut()) &&
                        ((status == SlpScaleCmdStatus.PENDING) ||
                         (status == SlpScaleCmdStatus.RUNNING)))
                {
                    lastError = m_SlpClient.GetScaleOpStatus(requestId, out status, out CmdErr, out scale, out sent, out recv, out total);
                    Thread.Sleep(100);
                }

                btnWait.Visible = false;
                this.Refresh();

                // The status list is re-read after the SEND_PRODUCTION round so that offline
                // detection reflects the scales' state afterwards.
                error = m_SlpClient.GetScaleStatusList(out scaleStsList);

                if (error != SlpErrCode.ERR_SLP_OK)
                {
                    return;
                }

                foreach (SlpScaleSts d in scaleStsList)
                {
                    // Only enabled scales that are not connected count as offline. Disabled scales
                    // are ignored.
                    if (d.m_bIsEnabled && d.m_bIsConnected == false)
                    {
                        isAnyOffline = true;
                        logMsg = String.Format(ResourceManage.GetString("OfflineScaleName"), d.m_sName);
                        m_SlpClient.WriteTotalDataLog(logMsg);
                    }
                }

                if (isAnyOffline)
                {
                    // Cancelling the warning ends the window without reading. OK opens the
                    // reconnect monitor.
                    if (MessageBox.Show(ResourceManage.GetString("ReceiveDeleteWarning"), ResourceManage.GetString("Warning"), MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The reconnect monitor is shown modally and disposed when the using block
                        // ends.
                        using (ScaleCommsMonitor commsMonitorForm = new ScaleCommsMonitor())
                        {
                            commsMonitorForm.m_SlpClient = m_SlpClient;
                            commsMonitorForm.m_isReConnectForm = true;

                            DialogResult pressedButton = DialogResult.OK;
                            pressedButton = commsMonitorForm.ShowDialog(this);
                            buttonCancel.Enabled = true;

                            // Only Retry starts the production read. Abort finishes the window.
                            // Any other result falls through to the shared logging and polling
                            // below with no new request.
                            if (pressedButton == DialogResult.Retry)
                            {
                                // Retry-> scale is online, continue
                                buttonCancel.Enabled = true;
                                bool isProduction = false;
                                bool isSr2000Scale = false;
                                // This writes the reqid field directly, which backs m_nRequestId.
                                // On success, m_nRequestId is set again to the same value below.
                                error = m_SlpClient.ReceiveProdFromScale(out reqid, out isProduction, out isSr2000Scale);

                                if (error == SlpErrCode.ERR_SLP_OK)
                                {
                                    // The inverted flag means m_bIsProd is set when the server
                                    // reports no production. That marks the SR2000 follow-up chain
                                    // in timer1_Tick.
                                    m_bIsProd = !isProduction;
                                    m_bIncSr2000 = isSr2000Scale;
                                    m_nRequestId = reqid;
                                }
                                else
                                {
                                    ClientUtils.ShowErrorMessage(error);
                                    progressBarMarquee.Visible = false;
                                    m_bIsFinished = true;
                                    buttonClose.Text = ResourceManage.GetString("TitleClose");
                                    buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                                    SetCloseButtonTooltip();
                                    buttonCancel.Enabled = false;
                                }

                                // The list is re-read so the offline logging and GetScaleStatus
                                // filtering below use the post-reconnect state.
                                error = m_SlpClient.GetScaleStatusList(out scaleStsList);

                                if (error != SlpErrCode.ERR_SLP_OK)
                                {
                                    return;
                                }
                            }
                            else if (pressedButton == DialogResult.Abort)
                            {
                                progressBarMarquee.Visible = false;
                                m_bIsFinished = true;
                                buttonClose.Text = ResourceManage.GetString("TitleClose");
                                buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                                SetCloseButtonTooltip();
                                buttonCancel.Enabled = false;

                                // m_bIsFinished is set, but the timer never starts on this path.
                                // The window waits for the user to press Close.
                                return;
                            }
                        }
                    }
                    else
                    {
                        progressBarMarquee.Visible = false;
                        //abort all operations, but cancel machine status
                        m_bIsFinished = true;
                        buttonClose.Text = ResourceManage.GetString("TitleClose");
                        buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                        SetCloseButtonTooltip();
                        buttonCancel.Enabled = false;

                        // Same ending as Abort: no read is started, no polling begins, and Close
                        // is the only way out.
                        return;
                    }
                }
                else
                {
                    bool isProduction = false;
                    bool isSr2000Scale = false;
                    // With every enabled scale online, the production read starts directly, with
                    // no monitor step.
                    error = m_SlpClient.ReceiveProdFromScale(out requestId, out isProduction, out isSr2000Scale);
                    if (error == SlpErrCode.ERR_SLP_OK)
                    {
                        m_bIsProd = !isProduction;
                        m_bIncSr2000 = isSr2000Scale;
                        m_nRequestId = requestId;
                    }
                    else
                    {
                        ClientUtils.ShowErrorMessage(error);
                        progressBarMarquee.Visible = false;
                        m_bIsFinished = true;
                        buttonClose.Text = ResourceManage.GetString("TitleClose");
                        buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                        SetCloseButtonTooltip();
                        buttonCancel.Enabled = false;
                    }
                }
            }
            else
            {
                // Outside startup receive, only a main-menu call starts the read here. Otherwise
                // the caller must already have set m_nRequestId.
                if (m_bCallAtMainMenu)
                {
                    int requestId;
                    bool isProduction = false;
                    bool isSr2000Scale = false;
                    SlpErrCode theErr = m_SlpClient.ReceiveProdFromScale(out requestId, out isProduction, out isSr2000Scale);
                    if (theErr == SlpErrCode.ERR_SLP_OK)
                    {
                        m_bIsProd = !isProduction;
                        m_bIncSr2000 = isSr2000Scale;
                        m_nRequestId = requestId;
                    }
                    else
                    {
                        ClientUtils.ShowErrorMessage(theErr);
                        progressBarMarquee.Visible = false;
                        m_bIsFinished = true;
                        buttonClose.Text = ResourceManage.GetString("TitleClose");
                        buttonClose.ButtonType = ButtonEx.ButtonTypes.Close;
                        SetCloseButtonTooltip();
                        buttonCancel.Enabled = false;
                    }
                }
                // A failed fetch returns before the timer starts, leaving scaleStsList as it was
                // and the window without polling.
                SlpErrCode error = m_SlpClient.GetScaleStatusList(out scaleStsList);

                if (error != SlpErrCode.ERR_SLP_OK)
                {
                    return;
                }
            }

            // Stays true only if the loop logs no offline scale, including when
            // m_bNotWriteOfflineLog suppresses every entry.
            bTwoIndicators = true;

            // This logs every enabled offline scale unless suppressed. The "all online" line is
            // written only when none were logged.
            foreach (SlpScaleSts d in scaleStsList)
            {
                if (d.m_bIsEnabled && d.m_bIsConnected == false && m_bNotWriteOfflineLog == false)
                {
                    logMsg = String.Format(ResourceManage.GetString("OfflineScaleName"), d.m_sName);
                    m_SlpClient.WriteTotalDataLog(logMsg);
                    bTwoIndicators = false;
                }
            }

            if (bTwoIndicators)
            {
                m_SlpClient.WriteTotalDataLog("All enabled scales are On-line. Receive started.");
            }

            // Continue
            RefreshStatus();
            // The timer starts even when a request error above set m_bIsFinished. The first tick
            // then ends or closes the window.
            timer1.Start();

            // A parameter error from the caller is shown only after polling has started, so the
            // comms still proceed.
            if (m_eParamErrCode != SlpErrCode.ERR_SLP_OK)
            {
                ClientUtils.ShowErrorMessage(m_eParamErrCode);
            }
        }

        private void SetCloseButtonTooltip()
        {
            // The tooltip is looked up from the button's current ButtonType, so it must be called
            // after each switch to Close to stay in step.
            this.ToolTip.SetToolTip(this.buttonClose, ButtonEx.GetToolTip(this.buttonClose.ButtonType));
        }
    }
}
