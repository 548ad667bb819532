using System;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Watches the scales' connections: the scale list with each scale's connected state,
	/// refreshed every few seconds, and how many enabled scales are offline. As the reconnect
	/// form (m_isReConnectForm, ScaleCommsProgress before reading production) it ends with
	/// Retry once every enabled scale is online again, or with Abort; otherwise with Close.
	/// The caller sets m_SlpClient before showing it.
	/// </summary>
	public class ScaleCommsMonitor : FormEx
	{
		public SlpClient m_SlpClient;
		/// <summary>True for the reconnect form: Retry and Abort instead of Close</summary>
		public bool m_isReConnectForm;

		/// <summary>Time between two refreshes of the scale list (ms)</summary>
		private const int REFRESH_INTERVAL = 2000;

		private ScaleStatusControl scaleStatusList;
		private LabelTitleEx labelStatus;
		private ButtonEx buttonRetry;
		private ButtonEx buttonAbort;
		private ButtonEx buttonClose;
		private Timer timerRefresh;

		public ScaleCommsMonitor()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			DialogLayout.SetDialogFrame(this, ResourceManage.GetString("Scale Comms Monitor"));
			this.ClientSize = new Size(520, 360);

			labelStatus = new LabelTitleEx();
			labelStatus.Name = "labelStatus";
			labelStatus.Location = new Point(10, 10);
			labelStatus.Size = new Size(500, 36);

			scaleStatusList = new ScaleStatusControl();
			scaleStatusList.Name = "scaleStatusList";
			scaleStatusList.Location = new Point(10, 50);
			scaleStatusList.Size = new Size(500, 255);
			scaleStatusList.ShowAddress = true;
			scaleStatusList.ShowEnabled = true;
			scaleStatusList.ShowConnected = true;
			scaleStatusList.ShowDataWaiting = false;
			scaleStatusList.MultiSelect = false;

			buttonRetry = NewButton("Retry", ButtonEx.ButtonTypes.Retry, DialogResult.Retry, 150);
			buttonAbort = NewButton("Abort", ButtonEx.ButtonTypes.Cancel, DialogResult.Abort, 280);
			buttonClose = NewButton("Close", ButtonEx.ButtonTypes.Close, DialogResult.Cancel, 215);

			timerRefresh = new Timer();
			timerRefresh.Interval = REFRESH_INTERVAL;
			timerRefresh.Tick += new EventHandler(timerRefresh_Tick);

			this.Controls.Add(labelStatus);
			this.Controls.Add(scaleStatusList);
			this.Controls.Add(buttonRetry);
			this.Controls.Add(buttonAbort);
			this.Controls.Add(buttonClose);
			this.Load += new EventHandler(ScaleCommsMonitor_Load);
			this.FormClosed += new FormClosedEventHandler(ScaleCommsMonitor_FormClosed);
			this.ResumeLayout(false);
		}

		private static ButtonEx NewButton(string sText, ButtonEx.ButtonTypes type, DialogResult result, int nLeft)
		{
			ButtonEx button = new ButtonEx();
			button.ButtonType = type;
			button.Text = ResourceManage.GetString(sText);
			button.DialogResult = result;
			button.Location = new Point(nLeft, 318);
			button.Size = new Size(90, 30);
			return button;
		}

		private void ScaleCommsMonitor_Load(object sender, EventArgs e)
		{
			buttonRetry.Visible = m_isReConnectForm;
			buttonAbort.Visible = m_isReConnectForm;
			buttonClose.Visible = !m_isReConnectForm;
			this.CancelButton = m_isReConnectForm ? buttonAbort : buttonClose;
			scaleStatusList.m_SlpClient = m_SlpClient;
			RefreshStatus();
			timerRefresh.Start();
		}

		private void ScaleCommsMonitor_FormClosed(object sender, FormClosedEventArgs e)
		{
			timerRefresh.Stop();
			timerRefresh.Dispose();
		}

		private void timerRefresh_Tick(object sender, EventArgs e)
		{
			RefreshStatus();
		}

		/// <summary>
		/// Reads the scales' states again, shows how many enabled scales are offline and lets
		/// Retry go on only when none is.
		/// </summary>
		private void RefreshStatus()
		{
			SlpArrayList aScales = scaleStatusList.RefreshScaleStatusList();
			int nOffline = 0;
			if (aScales != null)
			{
				foreach (SlpScaleSts scale in aScales)
				{
					if (scale.m_bIsEnabled && !scale.m_bIsConnected)
						nOffline++;
				}
			}
			if (nOffline > 0)
				labelStatus.Text = string.Format(ResourceManage.GetString("{0} enabled scale(s) offline. Waiting for them to reconnect..."), nOffline);
			else
				labelStatus.Text = ResourceManage.GetString("All enabled scales are online.");
			buttonRetry.Enabled = (nOffline == 0);
		}
	}
}
