/*
 * Edits the in-memory user list m_Users. Add, edit and delete change m_Users.m_aUserDefs and set
 * m_bIsModified; nothing is saved here, so the caller decides what to do with the flag. While the
 * form is open, a timer locks the users setup object again every 20 seconds. On Load the form
 * finds the logged-in user by name, so that user cannot be deleted or lose the settings-setup
 * permission. Hidden users are removed each time an item is fetched and added back when the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for SelectUserSetup.
	/// </summary>
	public class SelectUserSetup : FormEx
	{
		public SelectionListMode m_nSelectMode
		{
            get { return this.selectionList.m_nSelectMode; }
            set { this.selectionList.m_nSelectMode = value; }
		}
		/// <summary>
		/// Shared with the caller, which sees every change directly.
		/// </summary>
		public SlpUsers                 m_Users;
		public bool                     m_bIsModified;
		public Teltavik.Slp.AppLogic.SlpClient          m_SlpClient;
        /// <summary>
        /// Stays null when no name matches or no user settings exist, and then the self-protection
        /// checks never trigger.
        /// </summary>
        private SlpUser				m_CurrentUser;
        private System.Windows.Forms.Timer timer1;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonDelAll;
        private SelectionListControl selectionList;
        private System.ComponentModel.IContainer components = null;

        //Constructor******
        public SelectUserSetup()
        {
            InitializeComponent();
            ResourceManage.ChangeControlText(Controls);
            GetColumnData();
            selectionList.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            selectionList.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionList.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionList.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
            selectionList.DoCancel = new SelectionListControl.DoCancelDelegate(DoClose);
            selectionList.DoSelect = new SelectionListControl.DoSelectDelegate(DoSelect);
        }

        //Resource clean up
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectUserSetup));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.selectionList = new Teltavik.Slp.SlpClientTools.SelectionListControl();
            this.buttonDelAll = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 20000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // selectionList
            // 
            this.selectionList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.selectionList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionList.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.SlpNutriPointUnit;
            this.selectionList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionList.Location = new System.Drawing.Point(7, 6);
            this.selectionList.Name = "selectionList";
            this.selectionList.Size = new System.Drawing.Size(446, 394);
            this.selectionList.TabIndex = 3;
            // 
            // buttonDelAll
            // 
            this.buttonDelAll.BackImage = null;
            this.buttonDelAll.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.EditDelete;
            this.buttonDelAll.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelAll.Image")));
            this.buttonDelAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelAll.Location = new System.Drawing.Point(219, 11);
            this.buttonDelAll.Name = "buttonDelAll";
            this.buttonDelAll.Size = new System.Drawing.Size(62, 30);
            this.buttonDelAll.TabIndex = 5;
            this.buttonDelAll.Text = "Delete &All";
            this.buttonDelAll.UseVisualStyleBackColor = false;
            this.buttonDelAll.Visible = false;
            this.buttonDelAll.Click += new System.EventHandler(this.buttonDelAll_Click);
            // 
            // SelectUserSetup
            // 
            this.ClientSize = new System.Drawing.Size(459, 403);
            this.Controls.Add(this.buttonDelAll);
            this.Controls.Add(this.selectionList);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectUserSetup";
            this.ShowInTaskbar = false;
            this.Text = "User Settings";
            this.Load += new System.EventHandler(this.SelectUserSetup_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SelectUserSetup_Closing);
            this.ResumeLayout(false);
        }
		#endregion

        private void GetColumnData()
        {
            selectionList.m_aColumns.Add(new SelectionListCtrlColumn(90, ResourceManage.GetString("TitleUserProfile")));
        }

        // Fetch item/column string for list...
		private bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
		{
			// Called on each fetch so list indices count only visible users; DoEdit and DoDelete
			// index the same reduced list.
			m_Users.RemoveHiddenUsers();
			if (nIdx < m_Users.m_aUserDefs.Count)
			{
				SlpUser user = (SlpUser)m_Users.m_aUserDefs[nIdx];
				aStrings[0] = user.m_sName;
				return true;
			}

			return false;
		}

		// List selection handlers...
		// Add...
		private bool DoAdd(ref int nIdx, ref bool bIsNew)
		{
			// Load default user, do the add dialog and insert in list...
			SlpUser newUser = new SlpUser();
			newUser.m_aOperationPermissions.SetSetting(24, false);
			// Default name from the current count, e.g. 3 users give "User Profile 4".
			newUser.m_sName = String.Format("User Profile {0}", m_Users.m_aUserDefs.Count+1);
			EditUser dlg = new EditUser();
			dlg.m_SlpClient = m_SlpClient;
			// The dialog edits its own copy; newUser takes the result only after OK.
			dlg.m_User.Copy(newUser);

			if (dlg.ShowDialog() != DialogResult.OK)
				return false;
			newUser.Copy(dlg.m_User);
			m_Users.m_aUserDefs.Add(newUser);			// append at end...
			nIdx = m_Users.m_aUserDefs.Count - 1;
			bIsNew = true;
			m_bIsModified = true;
			return true;
		}

		// List selection handlers...
		// Edit...
		private bool DoEdit(ref int nIdx, ref bool bIsNew)
		{
			if (nIdx >= m_Users.m_aUserDefs.Count)
				return false;

			// Edit the user...
			EditUser dlg = new EditUser();
			SlpUser user = (SlpUser)m_Users.m_aUserDefs[nIdx];
			dlg.m_SlpClient = m_SlpClient;
			dlg.m_User.Copy(user);

			// Check for permission to remove this privilege for the current user...
			bool bDone = false;

			// Allow cancel to quit...
			while (!bDone)
			{
				if (dlg.ShowDialog() != DialogResult.OK)
					return false;

				// Reference comparison: only the exact object found on Load counts as the current
				// user.
				if (((object)user == (object)m_CurrentUser) &&	// Editing this user and permissions...
					!dlg.m_User.m_aOperationPermissions.GetSetting((int)SlpUserNames.SettingsSetup)) // removing permissions...
				{
                    MessageBox.Show(this, ResourceManage.GetString("MsgDoDelOwnSetup"),
						SlpApp.theApp.sSoftName);
					dlg.m_User.m_aOperationPermissions.SetSetting((int)SlpUserNames.SettingsSetup, true);
				}
				else bDone = true;
			}

			user.Copy(dlg.m_User);
			bIsNew = false;
			m_bIsModified = true;
			return true;
		}

		// List selection handlers...
		// Delete...
		private bool DoDelete(int nIdx)
		{
			if (nIdx >= m_Users.m_aUserDefs.Count)
				return false;

			if (MessageBox.Show(this, ResourceManage.GetString("MsgConfirmUserDel"),
				SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
				return false;

			// The confirmation comes before this check, so the user first confirms and then is
			// told the deletion is refused.
			if (m_CurrentUser == ((SlpUser)m_Users.m_aUserDefs[nIdx])) 
			{
                MessageBox.Show(this, ResourceManage.GetString("MsgDoDelOwnUser"),
					SlpApp.theApp.sSoftName);
				return false;
			}

			m_Users.m_aUserDefs.RemoveAt(nIdx);
			m_bIsModified = true;
			return true;
		}

		// Delete all...
		private void buttonDelAll_Click(object sender, EventArgs e)
		{
			// Removes every definition, the current user included, from the end backwards.
			while (m_Users.m_aUserDefs.Count > 0)
			{
				m_Users.m_aUserDefs.RemoveAt(m_Users.m_aUserDefs.Count - 1);
			}
			m_bIsModified = true;
			selectionList.RefreshList();
		}

		/// <summary>
		/// Fires every 20 seconds while the timer is enabled; Closing disables it.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			// Keep session alive...
			if (m_SlpClient != null)
				m_SlpClient.LockSetupObject(SlpSetupType.ST_USERS, true);
		}

        private void DoSelect() 
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

		private void SelectUserSetup_Load(object sender, System.EventArgs e)
		{
			this.Text = SlpUtils.GetSlpSetupTypeName(SlpSetupType.ST_USERS);
			// Find current user...
			for (int i=0; i<m_Users.m_aUserDefs.Count; i++)
			{
				SlpUser user = (SlpUser)m_Users.m_aUserDefs[i];

				// Find current user by name and exit /if found...
				if ((m_SlpClient.m_UserSettings != null) && 
					(user.m_sName == m_SlpClient.m_UserSettings.m_sName))
				{
					m_CurrentUser = user;
					// Setting i to the count ends the loop, so the first name match wins.
					i = m_Users.m_aUserDefs.Count;
				}
			}

			// Initialise list ctrl...
			selectionList.RefreshItems();
		}

        private void DoClose()
        {
            Close();
        }

        private void SelectUserSetup_Closing(object sender, CancelEventArgs e)
        {
            timer1.Enabled = false;
            // Restores the hidden users that GetItemData removed, so m_Users is complete again for
            // the caller.
            m_Users.AddHiddenUsers();
        }
    }
}
