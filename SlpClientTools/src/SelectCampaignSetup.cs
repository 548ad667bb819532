/*
 * Shows the campaign flags held in m_CampaignSettings as rows in a selection list and edits them
 * through add, edit and delete callbacks that the list control invokes. Changes are made directly
 * on the shared flag list, and each successful change sets m_bIsModified. Only the last flag may
 * be deleted. While the form is open, a timer repeatedly renews a lock on the campaign flag
 * settings through m_SlpClient, and closing the form stops that timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.ServiceProcess;
using System.Text;
using WMPLib;
using System.Threading;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.SlpDbServer;

namespace Teltavik.Slp.SlpClientTools {
	/// <summary>
	/// Summary description for SelectCampaignSetup.
	/// </summary>
	public class SelectCampaignSetup : FormEx
	{
		/// <summary>
		/// Must be assigned before the form loads, because every list callback dereferences its
		/// m_aCampaignFlags.
		/// </summary>
		public SlpCampaignSettings m_CampaignSettings;
		/// <summary>
		/// Only ever set to true here, so callers can read it after the dialog closes.
		/// </summary>
		public bool m_bIsModified;
		/// <summary>
		/// May stay null, in which case the timer does nothing.
		/// </summary>
		public SlpClient m_SlpClient;
		private System.Windows.Forms.Timer timer1;
		private SelectionListControl selListCtrlCampaign;
		private System.ComponentModel.IContainer components;

		public SelectionListMode m_nSelectMode 
		{ 
			get
			{ 
				return selListCtrlCampaign.m_nSelectMode; 
			} 
			set 
			{
				selListCtrlCampaign.m_nSelectMode = value;
			}
		}

		public SelectCampaignSetup()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);

			// GetItemData fills aStrings in this column order: name first, then enabled.
			selListCtrlCampaign.m_aColumns.Add(new SelectionListCtrlColumn(60, ResourceManage.GetString("Flag Name")));
			selListCtrlCampaign.m_aColumns.Add(new SelectionListCtrlColumn(30, ResourceManage.GetString("Enable?")));
			selListCtrlCampaign.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
			selListCtrlCampaign.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
			selListCtrlCampaign.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
			selListCtrlCampaign.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
			selListCtrlCampaign.DoCancel = new SelectionListControl.DoCancelDelegate(DoClose);
			selListCtrlCampaign.DoSelectedIndexChanged = new SelectionListControl.DoSelectedIndexChangedDelegate(DoSelChange);}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectCampaignSetup));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.selListCtrlCampaign = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 20000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// selListCtrlCampaign
			// 
			this.selListCtrlCampaign.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.selListCtrlCampaign.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selListCtrlCampaign.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.MASTER_CAMPAIGN_FLAG;
			this.selListCtrlCampaign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selListCtrlCampaign.Location = new System.Drawing.Point(6, 3);
			this.selListCtrlCampaign.Name = "selListCtrlCampaign";
			this.selListCtrlCampaign.Size = new System.Drawing.Size(575, 434);
			this.selListCtrlCampaign.TabIndex = 4;
			// 
			// SelectCampaignSetup
			// 
			this.ClientSize = new System.Drawing.Size(586, 439);
			this.Controls.Add(this.selListCtrlCampaign);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectCampaignSetup";
			this.ShowInTaskbar = false;
			this.Text = "Campaign Flag";
			this.Load += new System.EventHandler(this.SelectCampaignSetup_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectCampaignSetup_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Supplies row nIdx to the list. With three flags, indices 0 to 2 fill a row and index 3
		/// returns false.
		/// </summary>
		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			if (nIdx < m_CampaignSettings.m_aCampaignFlags.Count) 
			{
				SlpCampaignFlag campaignFlag = m_CampaignSettings.m_aCampaignFlags[nIdx] as SlpCampaignFlag;
				aStrings[0] = campaignFlag.m_sName;
				aStrings[1] = campaignFlag.m_bIsEnabled.ToString();
				return true;
			}
			else
				return false;
		}

        /// <summary>
        /// The dialog starts from a fresh flag, and nothing is added unless it returns OK. The new
        /// row's index is then reported as Count - 1.
        /// </summary>
        private bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            EditCampaignFlag campaignFlagDlg = new EditCampaignFlag();
            campaignFlagDlg.m_CampaignFlag = new SlpCampaignFlag();

            if (campaignFlagDlg.ShowDialog() != DialogResult.OK)
                return false;

            m_CampaignSettings.AddFlag(campaignFlagDlg.m_CampaignFlag);
            bIsNew = true;
            nIdx = m_CampaignSettings.m_aCampaignFlags.Count - 1;
            m_bIsModified = true;
            return true;
        }

        /// <summary>
        /// The dialog works on a copy, so cancelling leaves the stored flag unchanged. On OK, Copy
        /// writes the edits back into the same object held in the list.
        /// </summary>
        private bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx >= m_CampaignSettings.m_aCampaignFlags.Count)
                return false;

            EditCampaignFlag employeeDlg = new EditCampaignFlag();
            SlpCampaignFlag campaignFlag = m_CampaignSettings.m_aCampaignFlags[nIdx] as SlpCampaignFlag;
            employeeDlg.m_CampaignFlag = new SlpCampaignFlag(campaignFlag);

            if (employeeDlg.ShowDialog() != DialogResult.OK)
                return false;

            campaignFlag.Copy(employeeDlg.m_CampaignFlag);
            bIsNew = false;
            m_bIsModified = true;
            return true;
        }

		/// <summary>
		/// Only the last row can be removed. With four flags, only index 3 reaches the confirmation
		/// prompt.
		/// </summary>
		private bool DoDelete(int nIdx)
		{
			if (nIdx != m_CampaignSettings.m_aCampaignFlags.Count - 1)
				return false;
			
			if (MessageBox.Show(this, ResourceManage.GetString("MsgConfirmCampaignDel"), 
				SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
				return false;

			m_CampaignSettings.m_aCampaignFlags.RemoveAt(nIdx);
			m_bIsModified = true;

			return true;
		}

        public void DoSelChange(int nIdx)
        {
            // Keeps the Delete button in line with the last-row-only rule in DoDelete.
            selListCtrlCampaign.buttonDelete.Enabled = (nIdx == m_CampaignSettings.m_aCampaignFlags.Count - 1);
        }

		private void DoClose()
		{
			Close();
		}

		/// <summary>
		/// Fires every 20000 ms while enabled and renews the lock on the campaign flag settings.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (m_SlpClient != null)
				m_SlpClient.LockSetupObject(SlpSetupType.CAMPAIGN_FLAG_SETTINGS, true);
		}

		private void SelectCampaignSetup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing may be raised more than once, so the timer is disabled only the first time.
			if (m_bIsClosing)
				return;

			m_bIsClosing = true;
			timer1.Enabled = false;
		}

		private void SelectCampaignSetup_Load(object sender, System.EventArgs e)
		{
			// Rows are filled on Load, so the caller must set m_CampaignSettings before showing
			// the form.
			selListCtrlCampaign.RefreshItems();
		}
	}
}
