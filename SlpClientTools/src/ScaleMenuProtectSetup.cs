/*
 * Edits a list of menu protect entries (id, name, enabled flag) held in m_MenuProtects and shown
 * through a SetFieldSeqCtrl. Load copies the entries into the control, and each button handler
 * first copies the control's state back with GetMenuProState, then changes the list and rebuilds
 * the control with RefreshFieldLists. Add and edit keep the list in id order: they insert before
 * the first larger id, overwrite an equal id after the user confirms, or append at the end. While
 * the form is open a timer calls LockSetupObject on m_SlpClient every ten seconds, and closing the
 * form stops it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using Teltavik.Slp;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for ScaleMenuProtectSetup.
	/// </summary>
	public class ScaleMenuProtectSetup : FormEx
	{
		public Teltavik.Slp.AppLogic.SlpClient	m_SlpClient;
		public System.Collections.ArrayList		m_aFields;
		/// <summary>
		/// Must be set by the caller before the form loads, because Load and every button handler
		/// read its m_aMenuProtects list.
		/// </summary>
		public SlpSetupMenuProtects				m_MenuProtects;
		/// <summary>
		/// Only the OK handler sets this, after it has synced the list, so callers can tell an OK
		/// close from a cancel.
		/// </summary>
		public bool								m_bIsModified;
	    public SetFieldSeqCtrl setFieldSeqCtrlDisplay;
		private ButtonEx buttonEditMenu;
		private ButtonEx buttonAddMenu;
        private System.Windows.Forms.Timer timer1;
		private ButtonEx buttonDeletemenu;

		private System.ComponentModel.IContainer components;
	    private ButtonEx buttonOK;
	    private ButtonEx buttonCan;
        /// <summary>
        /// Shared by the add and edit handlers: it stays true when the ordering loop finds no
        /// larger or equal id, which means the entry is appended at the end.
        /// </summary>
        private bool isExist = true;

		public ScaleMenuProtectSetup()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(Controls);

			// The list control is built in code after InitializeComponent. Its size comes from the
			// form, so a 318x390 client area leaves room for the buttons on the right and bottom.
			this.setFieldSeqCtrlDisplay = new SetFieldSeqCtrl();
			this.setFieldSeqCtrlDisplay.Location = new System.Drawing.Point(8, 20);
			this.setFieldSeqCtrlDisplay.Size = new System.Drawing.Size(this.Size.Width - 20, this.Size.Height - 86);
			this.setFieldSeqCtrlDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) |System.Windows.Forms.AnchorStyles.Left));

			this.Controls.Add(this.setFieldSeqCtrlDisplay);
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region "Windows 窗体设计器生成的代码"


		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器,
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleMenuProtectSetup));
            this.buttonAddMenu = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonEditMenu = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDeletemenu = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCan = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // buttonAddMenu
            // 
            this.buttonAddMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddMenu.BackImage = null;
            this.buttonAddMenu.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.MenuAdd;
            this.buttonAddMenu.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddMenu.Image")));
            this.buttonAddMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAddMenu.Location = new System.Drawing.Point(246, 93);
            this.buttonAddMenu.Name = "buttonAddMenu";
            this.buttonAddMenu.Size = new System.Drawing.Size(62, 30);
            this.buttonAddMenu.TabIndex = 4;
            this.buttonAddMenu.Text = "zzzzzzz";
            this.buttonAddMenu.UseVisualStyleBackColor = false;
            this.buttonAddMenu.Click += new System.EventHandler(this.buttonMenuAdd_Click);
            // 
            // buttonEditMenu
            // 
            this.buttonEditMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditMenu.BackImage = null;
            this.buttonEditMenu.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
            this.buttonEditMenu.Image = ((System.Drawing.Image)(resources.GetObject("buttonEditMenu.Image")));
            this.buttonEditMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEditMenu.Location = new System.Drawing.Point(246, 129);
            this.buttonEditMenu.Name = "buttonEditMenu";
            this.buttonEditMenu.Size = new System.Drawing.Size(62, 30);
            this.buttonEditMenu.TabIndex = 5;
            this.buttonEditMenu.Text = "zzzzzzz";
            this.buttonEditMenu.UseVisualStyleBackColor = false;
            this.buttonEditMenu.Click += new System.EventHandler(this.buttonEditMenu_Click);
            // 
            // buttonDeletemenu
            // 
            this.buttonDeletemenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDeletemenu.BackImage = null;
            this.buttonDeletemenu.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDeletemenu.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeletemenu.Image")));
            this.buttonDeletemenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDeletemenu.Location = new System.Drawing.Point(246, 165);
            this.buttonDeletemenu.Name = "buttonDeletemenu";
            this.buttonDeletemenu.Size = new System.Drawing.Size(62, 30);
            this.buttonDeletemenu.TabIndex = 6;
            this.buttonDeletemenu.Text = "zzzzzzz";
            this.buttonDeletemenu.UseVisualStyleBackColor = false;
            this.buttonDeletemenu.Click += new System.EventHandler(this.buttonDeletemenu_Click);
            // 
            // buttonCan
            // 
            this.buttonCan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCan.BackImage = null;
            this.buttonCan.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCan.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCan.Image = ((System.Drawing.Image)(resources.GetObject("buttonCan.Image")));
            this.buttonCan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCan.Location = new System.Drawing.Point(168, 357);
            this.buttonCan.Name = "buttonCan";
            this.buttonCan.Size = new System.Drawing.Size(62, 30);
            this.buttonCan.TabIndex = 7;
            this.buttonCan.Text = "Cancel";
            this.buttonCan.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(100, 357);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ScaleMenuProtectSetup
            // 
            this.ClientSize = new System.Drawing.Size(318, 390);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCan);
            this.Controls.Add(this.buttonDeletemenu);
            this.Controls.Add(this.buttonEditMenu);
            this.Controls.Add(this.buttonAddMenu);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ScaleMenuProtectSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scale Menu Protect Setup";
            this.Load += new System.EventHandler(this.ScaleMenuProtectSetup_Load);
            this.Shown += new System.EventHandler(this.ScaleMenuProtectSetup_Shown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditFieldStatus_Closing);
            this.ResumeLayout(false);

		}


		#endregion

		/// <summary>
		/// Builds a new item list, one item per entry in list order, and assigns it whole to the
		/// control, so selection indexes match m_aMenuProtects indexes.
		/// </summary>
		private void RefreshFieldLists()
		{
			ArrayList aFields = new ArrayList();
			for( int i = 0; i < this.m_MenuProtects.m_aMenuProtects.Count; i++ )
			{
				SlpSetupMenuProtect MenuProtect = (SlpSetupMenuProtect)m_MenuProtects.m_aMenuProtects[i];
				SetFieldSeqCtrl.SetFieldSeqItem item = new SetFieldSeqCtrl.SetFieldSeqItem();
				item.m_sName = MenuProtect.m_sName;
				item.m_nFieldId = MenuProtect.m_nId;
				item.m_bEnabled = MenuProtect.m_bIsEnabled;
				aFields.Add(item);
			}
			this.setFieldSeqCtrlDisplay.FieldList = aFields;
		}

        private void ScaleMenuProtectSetup_Load(object sender, System.EventArgs e)
        {
            RefreshFieldLists();

        }

        /// <summary>
        /// Lines up the add, edit and delete buttons with the first Button found inside the list
        /// control. That button's X is relative to the control, so the control's own X is added to
        /// get form coordinates. If the control has no Button, the buttons keep their designer X.
        /// </summary>
        private void ScaleMenuProtectSetup_Shown(object sender, System.EventArgs e)
        {
            int x = buttonAddMenu.Location.X;

            foreach (Control control in setFieldSeqCtrlDisplay.Controls)
            {
                if (control is Button)
                {
                    x = setFieldSeqCtrlDisplay.Location.X + control.Location.X;
                    break;
                }
            }

            ArrayList arrays = new ArrayList();
            arrays.Add(buttonAddMenu);
            arrays.Add(buttonEditMenu);
            arrays.Add(buttonDeletemenu);

            foreach (Button button in arrays)
            {
                button.Location = new System.Drawing.Point(x, button.Location.Y);
            }
        }

		private void buttonMenuAdd_Click(object sender, System.EventArgs e)
		{
            // Syncs first so that enabled flags the user changed in the control are kept when the
            // list is rebuilt.
            GetMenuProState();

            // Finds the smallest free id starting from 1, for at most 9999 tries. Example: with
            // ids 1, 2 and 4, ids 1 and 2 are taken, so the dialog is offered 3.
            int iID = 1;
            for (int j = 0; j < 9999; j++)
            {
                bool exist = false;
                foreach (SlpSetupMenuProtect p in this.m_MenuProtects.m_aMenuProtects)
                {
                    if (iID == p.m_nId)
                    {
                        exist = true;
                    }
                }

                if (!exist)
                {
                    break;
                }
                else
                {
                    iID++;
                }
            }

            EditMenuProtect dlg = new EditMenuProtect();
            dlg.m_MenuProtect = new SlpSetupMenuProtect();
            dlg.m_MenuProtect.m_nId = iID;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The id is read back from the dialog because the user may have changed the offered
            // one.
            iID = dlg.m_MenuProtect.m_nId;
            this.isExist = true;
            int index = 0;
            foreach (SlpSetupMenuProtect menuProtect in m_MenuProtects.m_aMenuProtects)
            {
                if (iID < menuProtect.m_nId)
                {
                    this.m_MenuProtects.m_aMenuProtects.Insert(index, dlg.m_MenuProtect);
                    this.isExist = false;
                    break;
                }
                else if (iID == menuProtect.m_nId)
                {
                    // Reached only when the user typed an id that is already used. Confirming
                    // copies the name and flag into the existing entry rather than adding a second
                    // one.
                    if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        this.isExist = false;
                        menuProtect.m_sName = dlg.m_MenuProtect.m_sName;
                        menuProtect.m_bIsEnabled = dlg.m_MenuProtect.m_bIsEnabled;
                        break;
                    }
                }
                index++;
            }

            if (this.isExist)
            {
                this.m_MenuProtects.AddFlag(dlg.m_MenuProtect);
                index = this.m_MenuProtects.m_aMenuProtects.Count - 1;
            }

            RefreshFieldLists();
            // index points at the inserted, overwritten or appended entry, so it stays selected
            // after the rebuild.
            this.setFieldSeqCtrlDisplay.SelectedIndex = index;
		}

		private void buttonEditMenu_Click(object sender, System.EventArgs e)
		{
            GetMenuProState();

            int sel = this.setFieldSeqCtrlDisplay.SelectedIndex;
            if (sel < 0)
            {
                return;
            }

            // 获取选中的菜单
            SetFieldSeqCtrl.SetFieldSeqItem item = setFieldSeqCtrlDisplay.SelectedField();
            // Edits a detached copy, so the list is not changed if the dialog is cancelled.
            SlpSetupMenuProtect menuProtect = new SlpSetupMenuProtect();
            menuProtect.m_nId = item.m_nFieldId;
            menuProtect.m_sName = item.m_sName;
            menuProtect.m_bIsEnabled = item.m_bEnabled;

            EditMenuProtect dlg = new EditMenuProtect(menuProtect);
            dlg.isEdit = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.isExist = true;
            // 将菜单按ID排列，得到正确的菜单顺序
			menuProtect = dlg.m_MenuProtect;
		    int index = 0;
		    foreach (SlpSetupMenuProtect menu in m_MenuProtects.m_aMenuProtects)
		    {
		        if (menuProtect.m_nId < menu.m_nId)
		        {
		            this.m_MenuProtects.m_aMenuProtects.Insert(index, dlg.m_MenuProtect);
		            sel = index;
		            this.isExist = false;
                    break;
		        }
                else if ((menu.m_nId == menuProtect.m_nId) && (menu.m_nId == item.m_nFieldId))
                {
                    menu.m_sName = menuProtect.m_sName;
                    sel = index;
                    this.isExist = false;
                    break;
                }
                else if (menu.m_nId == menuProtect.m_nId)
                {
                    if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        return;
                    }
                    menu.m_sName = dlg.m_MenuProtect.m_sName;
                    menu.m_bIsEnabled = dlg.m_MenuProtect.m_bIsEnabled;
                    this.isExist = false;
                    sel = index;
                    break;
                }

		        index++;
		    }

            if (this.isExist)
            {
                this.m_MenuProtects.AddFlag(dlg.m_MenuProtect);
                sel = this.m_MenuProtects.m_aMenuProtects.Count - 1;
            }

            // When the id changed, the edited entry now sits at its new place and the entry under
            // the old id is still in the list, so it is removed. Example: with ids 1, 2 and 5,
            // editing 2 to 4 inserts at index 2, giving 1, 2, 4, 5 with sel 2. Removing old 2 at
            // index 1 shifts sel to 1, which is id 4.
            if (menuProtect.m_nId != item.m_nFieldId)
            {
                for (int i = 0; i < this.m_MenuProtects.m_aMenuProtects.Count; i++)
                {
                    if (((SlpSetupMenuProtect)this.m_MenuProtects.m_aMenuProtects[i]).m_nId == item.m_nFieldId)
                    {
                        this.m_MenuProtects.m_aMenuProtects.RemoveAt(i);
                        if (i < sel)
                        {
                            sel--;
                        }
                        break;
                    }
                }
            }

            RefreshFieldLists();
			setFieldSeqCtrlDisplay.SelectedIndex = sel;
        }

		/// <summary>
		/// buttonOK has DialogResult.OK, so the form closes after this handler has written the
		/// control's state into m_MenuProtects.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
		    GetMenuProState();
			m_bIsModified = true;
		}

        /// <summary>
        /// 获取菜单保护状态
        /// </summary>
        private void GetMenuProState()
        {
            setFieldSeqCtrlDisplay.UpdateFieldStatus();
            ArrayList fields = this.setFieldSeqCtrlDisplay.FieldList;

            this.m_MenuProtects.m_aMenuProtects.Clear();
            foreach (SetFieldSeqCtrl.SetFieldSeqItem item in fields)
            {
                SlpSetupMenuProtect MenuProtect = new SlpSetupMenuProtect();
                MenuProtect.m_sName = item.m_sName;
                MenuProtect.m_nId = item.m_nFieldId;
                MenuProtect.m_bIsEnabled = item.m_bEnabled;
                m_MenuProtects.m_aMenuProtects.Add(MenuProtect);
            }
        }
        /// <summary>
        /// Runs every 10000 ms from the moment the form is created. Each tick renews the
        /// MenuProtect lock on the client, if a client was given.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if (m_SlpClient != null)
            {
                m_SlpClient.LockSetupObject(Teltavik.Slp.Setup.SlpSetupType.MenuProtect, true);
            }
        }
        /// <summary>
        /// Stops the timer so no lock call is made once the form is closing.
        /// </summary>
        private void EditFieldStatus_Closing(object sender, CancelEventArgs e)
        {
            timer1.Enabled = false;
        }

        /// <summary>
        /// 删除菜单
        /// </summary>
        private void buttonDeletemenu_Click(object sender, EventArgs e)
        {
            GetMenuProState();

            SetFieldSeqCtrl.SetFieldSeqItem item = this.setFieldSeqCtrlDisplay.SelectedField();
            if (item == null)
            {
                return;
            }

            if (MessageBox.Show(this, ResourceManage.GetString("MsgConfirmMenuProtectDel"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }

            // Removes only the first entry whose id matches the selected item, then breaks at
            // once, so the loop never reads past the shortened list.
            int iQuantity = this.m_MenuProtects.m_aMenuProtects.Count;
            for (int i = 0; i < iQuantity; i++)
            {
                SlpSetupMenuProtect MenuProtect = (SlpSetupMenuProtect)this.m_MenuProtects.m_aMenuProtects[i];
                if (MenuProtect.m_nId == item.m_nFieldId)
                {
                    this.m_MenuProtects.m_aMenuProtects.Remove(MenuProtect);
                    break;
                }
            }

            this.RefreshFieldLists();
        }
	}
}
