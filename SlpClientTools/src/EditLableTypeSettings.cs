/*
 * Maintains the caller's label type list, which is kept in ascending order of id and shown in a
 * list box row for row. Add and Edit open EditLabelType on one object. If that dialog reports OK,
 * the object is placed before the first entry whose id is equal or greater. Delete asks for
 * confirmation first. Every change edits the caller's list in place, sets m_bIsModified and
 * rebuilds the list box.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Description for LabelTypeSettings.
	/// </summary>
	public class EditLableTypeSettings : FormEx
	{
        /// <summary>
        /// Must be set by the caller before the form loads. Its ArrayList order is the list box
        /// order, so a selected row index is used directly as an index into this list.
        /// </summary>
        public SlpSetupLabelTypeList m_aLabelTypes = null;
        public SlpClient m_SlpClient = null;
        public ArrayList m_aFields = null;
        /// <summary>
        /// Set to true after any add, edit or delete, and never reset here, so the caller can tell
        /// whether the list changed.
        /// </summary>
        public bool m_bIsModified = false;

        private ButtonEx buttonDel;
        private ButtonEx buttonEdit;
        private ButtonEx buttonAdd;
        private ButtonEx buttonExit;
        private System.Windows.Forms.ListBox listBoxItems;

        private System.ComponentModel.Container components = null;

        public EditLableTypeSettings()
        {
            InitializeComponent();		
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditLableTypeSettings));
            this.buttonDel = new ButtonEx();
            this.buttonEdit = new ButtonEx();
            this.buttonAdd = new ButtonEx();
            this.buttonExit = new ButtonEx();
            this.listBoxItems = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // buttonDel
            // 
            this.buttonDel.BackImage = null;
            this.buttonDel.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Normal | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoDisplayDel));
            this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
            this.buttonDel.Location = new System.Drawing.Point(140, 11);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(62, 30);
            this.buttonDel.TabIndex = 15;
            this.buttonDel.Text = "&Delete";
            this.buttonDel.UseVisualStyleBackColor = false;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Normal | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoDisplayEdit));
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.Location = new System.Drawing.Point(74, 11);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 14;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.BackImage = null;
            this.buttonAdd.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Login | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Log));
            this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
            this.buttonAdd.Location = new System.Drawing.Point(8, 11);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(62, 30);
            this.buttonAdd.TabIndex = 13;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonExit
            // 
            this.buttonExit.BackImage = null;
            this.buttonExit.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NoDisplay2 | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Normal));
            this.buttonExit.Image = ((System.Drawing.Image)(resources.GetObject("buttonExit.Image")));
            this.buttonExit.Location = new System.Drawing.Point(206, 11);
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.Size = new System.Drawing.Size(62, 30);
            this.buttonExit.TabIndex = 12;
            this.buttonExit.Text = "&Exit";
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // listBoxItems
            // 
            this.listBoxItems.BackColor = System.Drawing.SystemColors.Window;
            this.listBoxItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listBoxItems.ItemHeight = 15;
            this.listBoxItems.Location = new System.Drawing.Point(8, 45);
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.Size = new System.Drawing.Size(260, 199);
            this.listBoxItems.TabIndex = 11;
            this.listBoxItems.DoubleClick += new System.EventHandler(this.listBoxItems_DoubleClick);
            // 
            // EditLableTypeSettings
            // 
            this.ClientSize = new System.Drawing.Size(279, 252);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.listBoxItems);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EditLableTypeSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Label Type Settings";
            this.Load += new System.EventHandler(this.LableTypeSettings_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void LableTypeSettings_Load(object sender, EventArgs e)
		{
			RefreshListBox(0);

            //=========================按钮标题========================
            this.buttonAdd.Text = ResourceManage.GetString("Add");
            this.buttonDel.Text = ResourceManage.GetString("Delete");
            this.buttonEdit.Text = ResourceManage.GetString("Edit");
            this.buttonExit.Text = ResourceManage.GetString("Exit");
            this.Text = ResourceManage.GetString("Label Type Settings");// 标签类型设置
		}

		private void RefreshListBox(int nSelected)
		{
			listBoxItems.Items.Clear();
			// Each row shows the id, a space and the name, for example "5 Box".
			foreach( SlpSetupLabelType items in (ArrayList)m_aLabelTypes.m_aLabelTypes)
			{
				listBoxItems.Items.Add(items.m_nId.ToString() + " " + items.m_sName.ToString());	
			}			

			// Only a positive index is selected, so passing 0 leaves no row selected, even when an
			// item was just placed at index 0.
			if(nSelected>0)
				listBoxItems.SelectedIndex= nSelected;
			else
				listBoxItems.SelectedIndex=-1;
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			DoAddLabelTypeField(this.listBoxItems);
		}
		private void DoAddLabelTypeField(ListBox listBox)
		{
            int nSelected = 0; 
            // The new object keeps its default field values, and the dialog shows them as the
            // starting input.
            SlpSetupLabelType labelType = new SlpSetupLabelType(); 
            EditLabelType LabelTypeFrm = new EditLabelType();
			LabelTypeFrm.m_LabelType = labelType;
			LabelTypeFrm.ShowDialog();
			// On cancel, the new object is dropped and the list is left unchanged.
			if(LabelTypeFrm.bIsOk)
			{
				nSelected = DoGenerateLabelType(labelType);
				m_bIsModified = true;
				RefreshListBox(nSelected);
			}
			else
			{	 
				RefreshListBox(listBoxItems.SelectedIndex);
			}
		}
		private int DoGenerateLabelType(SlpSetupLabelType labelType)
		{
			SlpSetupLabelTypeList aLabelTypes = new SlpSetupLabelTypeList();
            return this.AddLabelTypeField(this.m_aLabelTypes, labelType);//解决bug521
			 
		}
        /// <summary>
        /// Inserts before the first entry whose id is equal or greater, and returns the index where
        /// the item ends up. With ids 3, 7 and 9, a new id 7 goes to index 1, ahead of the existing
        /// 7. A new id 12 matches nothing, is appended and returns 3. An empty list returns 0. The
        /// parameter hides the field of the same name.
        /// </summary>
        public int AddLabelTypeField(SlpSetupLabelTypeList m_aLabelTypes, SlpSetupLabelType labelType)
		{
			int nSelected = 0;
			if( ((ArrayList)m_aLabelTypes.m_aLabelTypes).Count > 0)
			{
				bool bInserted = false; 
				foreach( SlpSetupLabelType items in (ArrayList)m_aLabelTypes.m_aLabelTypes)
				{					
					// The loop breaks immediately after Insert, because the ArrayList is being
					// enumerated and must not be walked again after it changes.
					if(items.m_nId >= labelType.m_nId)
					{
						((ArrayList)m_aLabelTypes.m_aLabelTypes).Insert(nSelected,labelType);
						bInserted = true; 
						break; 
					}
					nSelected++;
				}	
				if(bInserted == false)
				{
					((ArrayList)m_aLabelTypes.m_aLabelTypes).Add(labelType);
				}
			}
			else
			{
				((ArrayList)m_aLabelTypes.m_aLabelTypes).Add(labelType);			
			}
			return nSelected;
		}
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			DoEditLabelTypeField(this.listBoxItems);
		}
		private void DoEditLabelTypeField(ListBox listBox)
		{
			int nSelectedOld = -1;
			int nSelectedNew = 0;
			nSelectedOld = listBox.SelectedIndex ;
			if(nSelectedOld == -1)
				return;					

			// The row index maps straight to the list index, because RefreshListBox adds rows in
			// list order.
			SlpSetupLabelType labelType = (SlpSetupLabelType)((ArrayList)m_aLabelTypes.m_aLabelTypes)[nSelectedOld]; 
			EditLabelType LabelTypeFrm = new EditLabelType();
			LabelTypeFrm.m_LabelType = labelType;
			LabelTypeFrm.ShowDialog();
			if(LabelTypeFrm.bIsOk)
			{
				// The dialog changed this same object. It is removed and reinserted so that a
				// changed id moves it to its sorted place. For example, with ids 3, 7 and 9,
				// editing 3 to 8 gives 7, 8, 9 and selects index 1.
				labelType = LabelTypeFrm.m_LabelType;
				((ArrayList)m_aLabelTypes.m_aLabelTypes).RemoveAt(nSelectedOld);
				if( ((ArrayList)m_aLabelTypes.m_aLabelTypes).Count > 0)
				{
					bool bInserted = false;
					foreach( SlpSetupLabelType items in (ArrayList)m_aLabelTypes.m_aLabelTypes)
					{
						if(items.m_nId >= labelType.m_nId)
						{
							((ArrayList)m_aLabelTypes.m_aLabelTypes).Insert(nSelectedNew,labelType);
							bInserted = true;
							break;
						}
						nSelectedNew++;
					}
					if(bInserted == false)
					{
						((ArrayList)m_aLabelTypes.m_aLabelTypes).Add(labelType);
					}
				}
				else
				{
					((ArrayList)m_aLabelTypes.m_aLabelTypes).Add(labelType);
				}

				m_bIsModified = true;
				RefreshListBox(nSelectedNew);
			}
			else
			{				
				RefreshListBox(nSelectedOld);
			}

		}
		private void buttonDel_Click(object sender, EventArgs e)
		{
			DoDelLabelTypeField(this.listBoxItems);
		}

		private void DoDelLabelTypeField(ListBox listBox)
		{
			int nSelected = -1;
			nSelected = listBox.SelectedIndex;
			if(nSelected == -1)
				return;
			// Any answer other than OK leaves the list unchanged.
			if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"),
				SlpApp.theApp.sSoftName,MessageBoxButtons.OKCancel) != DialogResult.OK)
				return;
			SlpSetupLabelType labelType = (SlpSetupLabelType)((ArrayList)m_aLabelTypes.m_aLabelTypes)[nSelected]; 
			((ArrayList)m_aLabelTypes.m_aLabelTypes).Remove(labelType);
						
			m_bIsModified = true;
			// Selects the row above the deleted one. Deleting row 0 or row 1 leaves nothing
			// selected, because only a positive index is selected.
			RefreshListBox(nSelected - 1);			
		}

		private void buttonExit_Click(object sender, EventArgs e)
		{
			// Closing does not undo anything, since every change has already been made to the
			// caller's list.
			Close();
		}

		private void listBoxItems_DoubleClick(object sender, EventArgs e)
		{
			// A double click runs the same edit path as the Edit button, and does nothing if no
			// row is selected.
			DoEditLabelTypeField(this.listBoxItems);
		}
	}
}
