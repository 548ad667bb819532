/*
 * Lets the user choose and order the fields sent as cassette comms data. On load, the used list is
 * built from the stored comms entries, with names looked up in m_aCassetteFields. The available
 * list then gets every enabled cassette field whose id is not already used. Add and Delete move
 * selected rows between the two lists, Up and Down reorder the single selected used row, and
 * RefrashButton resyncs Add and Delete after each change. OK empties the stored comms list and
 * rebuilds it from the used rows in their shown order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Dialog that edits the ordered list of cassette comms fields in m_ScaleConfigSetup.
	/// m_ScaleConfigSetup must be set before the form loads. OK rewrites that list and sets
	/// m_bIsModified; Cancel leaves it as it was.
	/// </summary>
	public class CassetteCommsDataSetup : FormEx
	{
		private ButtonEx buttonCancel;
		private ButtonEx buttonOk;
		private System.Windows.Forms.ImageList imageList1;
		private ButtonEx buttonAdd;
		private ButtonEx buttonDelete;
		private ButtonEx buttonUp;
		private LabelTitleEx label1;
		private LabelTitleEx label2;
		private System.ComponentModel.IContainer components;
		private ListViewEx listViewAvailable;
		private ListViewEx listViewUsed;
		/// <summary>
		/// Read by both refresh methods and by the filler handler, and rewritten in place by the OK
		/// handler.
		/// </summary>
		public SlpSetupScaleConfig m_ScaleConfigSetup;
		private ButtonEx buttonAddFiller;
		private ButtonEx buttonDown;
		/// <summary>
		/// Closing the window by any means other than OK or Cancel leaves this value unchanged.
		/// </summary>
		public bool m_bIsModified;

		public CassetteCommsDataSetup()
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the controls already exist when they are passed
			// to ResourceManage.ChangeControlText.
			ResourceManage.ChangeControlText(this.Controls);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CassetteCommsDataSetup));
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonOk = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.listViewAvailable = new Teltavik.Slp.UI.WinControls.ListViewEx();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.buttonAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.listViewUsed = new Teltavik.Slp.UI.WinControls.ListViewEx();
			this.buttonUp = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonAddFiller = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonDown = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.Location = new System.Drawing.Point(374, 351);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 32;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOk
			// 
			this.buttonOk.BackImage = null;
			this.buttonOk.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Home;
			this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
			this.buttonOk.Location = new System.Drawing.Point(306, 351);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(62, 30);
			this.buttonOk.TabIndex = 31;
			this.buttonOk.Text = "OK";
			this.buttonOk.UseVisualStyleBackColor = false;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// listViewAvailable
			// 
			this.listViewAvailable.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listViewAvailable.Location = new System.Drawing.Point(8, 45);
			this.listViewAvailable.Name = "listViewAvailable";
			this.listViewAvailable.Size = new System.Drawing.Size(280, 294);
			this.listViewAvailable.TabIndex = 33;
			this.listViewAvailable.UseCompatibleStateImageBehavior = false;
			this.listViewAvailable.View = System.Windows.Forms.View.List;
			this.listViewAvailable.Click += new System.EventHandler(this.listViewAvailable_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonAdd.BackImage = null;
			this.buttonAdd.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.More;
			this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
			this.buttonAdd.Location = new System.Drawing.Point(294, 45);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(62, 30);
			this.buttonAdd.TabIndex = 34;
			this.buttonAdd.Text = "&Add >>";
			this.buttonAdd.UseVisualStyleBackColor = false;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonDelete.BackImage = null;
			this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.Location = new System.Drawing.Point(294, 81);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(62, 30);
			this.buttonDelete.TabIndex = 35;
			this.buttonDelete.Text = "<< &Delete";
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// listViewUsed
			// 
			this.listViewUsed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listViewUsed.Location = new System.Drawing.Point(362, 45);
			this.listViewUsed.Name = "listViewUsed";
			this.listViewUsed.Size = new System.Drawing.Size(280, 294);
			this.listViewUsed.TabIndex = 36;
			this.listViewUsed.UseCompatibleStateImageBehavior = false;
			this.listViewUsed.View = System.Windows.Forms.View.List;
			this.listViewUsed.SelectedIndexChanged += new System.EventHandler(this.listViewUsed_SelectedIndexChanged);
			this.listViewUsed.Click += new System.EventHandler(this.listViewUsed_Click);
			// 
			// buttonUp
			// 
			this.buttonUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonUp.BackImage = null;
			this.buttonUp.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Up;
			this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
			this.buttonUp.Location = new System.Drawing.Point(648, 45);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(62, 30);
			this.buttonUp.TabIndex = 37;
			this.buttonUp.UseVisualStyleBackColor = false;
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(5, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(283, 19);
			this.label1.TabIndex = 39;
			this.label1.Text = "Available Fields";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(359, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(283, 19);
			this.label2.TabIndex = 40;
			this.label2.Text = "Used Fields";
			// 
			// buttonAddFiller
			// 
			this.buttonAddFiller.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonAddFiller.BackImage = null;
			this.buttonAddFiller.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Problem;
			this.buttonAddFiller.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddFiller.Image")));
			this.buttonAddFiller.Location = new System.Drawing.Point(294, 117);
			this.buttonAddFiller.Name = "buttonAddFiller";
			this.buttonAddFiller.Size = new System.Drawing.Size(62, 30);
			this.buttonAddFiller.TabIndex = 41;
			this.buttonAddFiller.Text = "Add &Filler>>";
			this.buttonAddFiller.UseVisualStyleBackColor = false;
			this.buttonAddFiller.Click += new System.EventHandler(this.buttonAddFiller_Click);
			// 
			// buttonDown
			// 
			this.buttonDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonDown.BackImage = null;
			this.buttonDown.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Down;
			this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
			this.buttonDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDown.Location = new System.Drawing.Point(649, 81);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(62, 30);
			this.buttonDown.TabIndex = 38;
			this.buttonDown.UseVisualStyleBackColor = false;
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// CassetteCommsDataSetup
			// 
			this.ClientSize = new System.Drawing.Size(730, 393);
			this.Controls.Add(this.buttonAddFiller);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.listViewUsed);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.listViewAvailable);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CassetteCommsDataSetup";
			this.ShowInTaskbar = false;
			this.Text = "Comms Data Setup(Cassette)";
			this.Load += new System.EventHandler(this.CassetteCommsDataSetup_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each selected available row becomes a used row carrying its name and id, then leaves the
		/// available list, so this method never leaves a field in both lists.
		/// </summary>
		private void DoAddTo ()
		{
			foreach(ListViewItem currItem in listViewAvailable.SelectedItems)
			{
				if(currItem.Selected)
				{
					// Used items have four columns: name, id, type, size. The size column starts
					// at 32 for a newly added field.
					ListViewItem  tmpItem = new ListViewItem(new string[]{currItem.SubItems[0].Text,currItem.SubItems[1].Text,currItem.SubItems[2].Text,"32"});
					listViewUsed.Items.Add(tmpItem);
					listViewAvailable.Items.Remove(currItem);
				}
			}
		}

		/// <summary>
		/// Reverses DoAddTo for the selected used row. The used list is single-select, so at most
		/// one row moves per click.
		/// </summary>
		private void DoRemove()
		{
			foreach(ListViewItem currItem in listViewUsed.SelectedItems)
			{
				if(currItem.Selected)
				{
					// Fillers do not come from the cassette field list, so they are dropped
					// instead of being returned to the available list.
					if(currItem.SubItems[2].Text.Trim() == Enum.GetName(typeof(ConfigFieldType),ConfigFieldType.Filler))
					{
						listViewUsed.Items.Remove(currItem);
					}
					else
					{
						// Builds a three-column row shaped like those made by
						// RefreshListViewAvailable: name, id, then 32.
						ListViewItem  tmpItem = new ListViewItem(new string[]{currItem.SubItems[0].Text,currItem.SubItems[1].Text,"32"});
						listViewAvailable.Items.Add(tmpItem);
						listViewUsed.Items.Remove(currItem);
					}
				}
			}
		}

		private void CassetteCommsDataSetup_Load(object sender, System.EventArgs e)
		{
			this.buttonAddFiller.Enabled=false;
			this.buttonAddFiller.Visible=false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.listViewAvailable.MultiSelect = true;
			// Single selection keeps Up and Down working on one item.
			this.listViewUsed.MultiSelect = false;
			// The used list must be filled first, because the available list leaves out every id
			// already in it.
			RefreshListViewUsed();
			RefreshListViewAvailable();
			// No rows are selected yet, so this disables both Add and Delete.
			RefrashButton();
		}

		/// <summary>
		/// Appends rows without clearing the list first, so each call adds rows again; only the
		/// load handler calls it. Example: with used ids 3 and 7, an enabled field with id 5 is
		/// added and one with id 7 is not.
		/// </summary>
		private void RefreshListViewAvailable()
		{
			const int INT_NUM = 3;			
			// One array is reused for every field. ListViewItem builds its subitems from the
			// strings, so later writes to the array do not change rows already added.
			string[] aString = new string[INT_NUM];
			bool bAdd = false;

			foreach(SlpField currField in m_ScaleConfigSetup.m_aCassetteFields.m_aFields)
			{
				bAdd = false;
				aString[0] = currField.m_sName;
				aString[1] = currField.m_nId.ToString();
				aString[2] = "32";
				if (currField.m_bIsEnabled==true)
				{
					if (listViewUsed.Items.Count > 0)
					{
						foreach (ListViewItem item in listViewUsed.Items)
						{
							// An enabled field is listed only if no used item has its id. Disabled
							// fields are never listed.
							if (item.SubItems[1].Text == currField.m_nId.ToString())
							{
								bAdd = false;
								break;
							}
							bAdd = true;
						}
					}
					else
					{
						bAdd = true;
					}
				}
				if (bAdd)
				{
					ListViewItem tmpItem = new ListViewItem(aString);
					listViewAvailable.Items.Add(tmpItem);
				}
			}
		}

		/// <summary>
		/// Clears the used list and rebuilds it in the stored order. Entries whose type is neither
		/// Normal nor Filler fall to the default case and get no row.
		/// </summary>
		private void RefreshListViewUsed()
		{
			const int INT_NUM = 4;
			string[] aString = new string[INT_NUM];
			ListViewItem tmpItem = null;
			listViewUsed.Items.Clear();

			foreach (ScaleConfigCommsField commsField in m_ScaleConfigSetup.m_aCassetteCommsFields)
			{
				switch(commsField.m_nFieldType)
				{
					case ConfigFieldType.Normal:
						// A Normal entry whose id is not among the cassette fields gets no row.
						foreach (SlpField currField in m_ScaleConfigSetup.m_aCassetteFields.m_aFields)
						{
							if (currField.m_nId == commsField.m_nFieldId)
							{
								aString[0] = currField.m_sName;
								aString[1] = currField.m_nId.ToString();
								// The type column holds the enum name, such as Normal, which
								// DoRemove compares with the name of Filler.
								aString[2] = commsField.m_nFieldType.ToString();
								aString[3] = commsField.m_nSize.ToString();
								tmpItem = new ListViewItem(aString);
								listViewUsed.Items.Add(tmpItem);
								break;
							}
						}
						break;
					case ConfigFieldType.Filler:
						// The label shows the size; a filler of size 5 reads "Filler(5)".
						aString[0] = "Filler(" + commsField.m_nSize.ToString() + ")";
						aString[1] = commsField.m_nFieldId.ToString();
						aString[2] = commsField.m_nFieldType.ToString();
						aString[3] = commsField.m_nSize.ToString();
						tmpItem = new ListViewItem(aString);
						listViewUsed.Items.Add(tmpItem);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Empties the existing list object instead of replacing it, so m_ScaleConfigSetup keeps
		/// the same list instance with new contents.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			bool bLoop=true;
			// Each pass removes one entry and breaks out before the enumerator moves on, so the
			// collection is never enumerated after it changes. The loop ends once the list is
			// empty.
			while (bLoop == true)
			{
				if (m_ScaleConfigSetup.m_aCassetteCommsFields.Count > 0)
				{
					foreach (ScaleConfigCommsField tmp in m_ScaleConfigSetup.m_aCassetteCommsFields)
					{
						m_ScaleConfigSetup.m_aCassetteCommsFields.Remove(tmp);
						if (m_ScaleConfigSetup.m_aCassetteCommsFields.Count == 0)
						{
							bLoop = false;
						}
						break;
					}
				}
				else
				{
					bLoop = false;
				}
			}

			// The order of rows in the used list becomes the order of the rebuilt entries.
			foreach (ListViewItem item in listViewUsed.Items)
			{
				ScaleConfigCommsField commsField = new ScaleConfigCommsField();

				// The id column is parsed back to an int. Normal rows were written from m_nId and
				// filler rows from their stored m_nFieldId.
				commsField.m_nFieldId = Convert.ToInt32(item.SubItems[1].Text);
				// Filler entries are stored with id 0, so an id of 0 read back from the list makes
				// a Filler.
				if(commsField.m_nFieldId==0)
				{
					commsField.m_nFieldType = ConfigFieldType.Filler;
				}
				else
				{
					commsField.m_nFieldType = ConfigFieldType.Normal;
				}
				// The size is read from the fourth column, which every used item carries. New
				// entries get 32.
				commsField.m_nSize = Convert.ToInt32(item.SubItems[3].Text);
				m_ScaleConfigSetup.m_aCassetteCommsFields.Add(commsField);
			}
			m_bIsModified = true;
			// DialogResult is not set here, so m_bIsModified is this form's only sign that OK was
			// used.
			Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			m_bIsModified = false;
			Close();		
		}

		/// <summary>
		/// RefrashButton runs after the move so Add and Delete match the selection left afterwards.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			DoAddTo();
			RefrashButton();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			DoRemove();
			RefrashButton();
		}

		private int GetFieldId(string sFieldName)
		{
			string sTemp;
			int iID= -1;

			// Only enum values 0 to 124 are searched. If no name matches, the result is -1.
			for(int i=0;i<125;i++)
			{
				sTemp = Enum.GetName(typeof(CONFIG_FIELDS), i );
				if (sFieldName == sTemp)
				{
					iID = i;
					break;
				}
			}
			return iID;
		}

		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			int iSelectedIndex = -1;

			if(listViewUsed.Items.Count > 0)
			{
				try
				{
					// This throws when nothing is selected. The catch keeps -1, so the bounds
					// check below returns.
					iSelectedIndex = listViewUsed.SelectedIndices[0];
				}
				catch
				{
				}
				// Index 0 has nothing above it, and an index outside the list means there is no
				// usable selection.
				if ( iSelectedIndex <= 0 || iSelectedIndex >= listViewUsed.Items.Count)
					return;
				// The item above is moved below the selection instead of the selection being
				// moved. For example, with index 3 selected, item 2 is removed, the selected item
				// shifts to 2, and the removed item goes back in at 3.
				int insertIndex = iSelectedIndex-1;
				ListViewItem tmpItem = new ListViewItem();
				
				tmpItem = listViewUsed.Items[insertIndex];
				listViewUsed.Items.Remove(tmpItem);
				listViewUsed.Items.Insert(iSelectedIndex,tmpItem);
				// Reselects the originally selected item at its new, lower index, so repeated
				// clicks keep moving it up.
				listViewUsed.Items[insertIndex].Selected = true;
			}
			return;
		}

		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			int iSelectedIndex = -1;

			if(listViewUsed.Items.Count > 0)
			{
				try
				{
					// As in buttonUp_Click, an empty selection throws here and the index stays -1.
					iSelectedIndex = listViewUsed.SelectedIndices[0];
				}
				catch
				{
				}
				// The last row has nothing below it. With 4 rows, index 3 returns here.
				if ( iSelectedIndex < 0 || iSelectedIndex+1 >= listViewUsed.Items.Count)
					return;
				int insertIndex = iSelectedIndex+1;
				ListViewItem tmpItem = new ListViewItem();
				
				// The item below is taken out and put back at the selected index, which pushes the
				// selected item to index + 1.
				tmpItem = listViewUsed.Items[insertIndex];
				listViewUsed.Items.Remove(tmpItem);
				listViewUsed.Items.Insert(iSelectedIndex,tmpItem);
				// Example: with index 1 selected, item 2 is removed and reinserted at 1, so the
				// selected item moves to 2 and is selected there.
				listViewUsed.Items[insertIndex].Selected = true;
			}
			return;
		}

		private void listViewAvailable_Click(object sender, System.EventArgs e)
		{
			RefrashButton();
		}

		private void listViewUsed_Click(object sender, System.EventArgs e)
		{
			RefrashButton();
		}

		/// <summary>
		/// Add is enabled only while an available row is selected, and Delete only while a used row
		/// is. Up and Down are not touched here and check the selection themselves.
		/// </summary>
		private void RefrashButton()
		{
			if(IsSelected(listViewAvailable))
			{
				this.buttonAdd.Enabled = true;
			}
			else
			{
				this.buttonAdd.Enabled = false;
			}
			if(IsSelected(listViewUsed))
			{
				this.buttonDelete.Enabled = true;
			}
			else
			{
				this.buttonDelete.Enabled = false;
			}
		}

		/// <summary>
		/// Returns true at the first selected item. An empty SelectedItems gives false.
		/// </summary>
		private bool IsSelected(ListView listView)
		{
			bool bSelected = false;
			foreach( ListViewItem currItem in listView.SelectedItems )
			{
				if(currItem.Selected)
				{
					bSelected = true;
					break;
				}
			}
			return bSelected;
		}

		private bool IsMoveDown(ListView listView)
		{
			bool bCanMove = false;
			int k = listView.SelectedIndices[0];
			if(listView.SelectedIndices[0] != listView.Items.Count -1 )
			{
				bCanMove = true;
			}
			return bCanMove;
		}

		private bool IsMoveUp(ListView listView)
		{
			bool bCanMove = false;
			int k = listView.SelectedIndices[0];
			if(listView.SelectedIndices[0] != 0)
			{
				bCanMove = true;
			}
			return bCanMove;
		}

		/// <summary>
		/// Unlike Add, this writes the filler straight into m_aCassetteCommsFields with id 0. It
		/// then rebuilds the used list from that stored list, so the rows shown afterwards are the
		/// stored entries plus the filler. The list is rebuilt even when the filler dialog is
		/// cancelled.
		/// </summary>
		private void buttonAddFiller_Click(object sender, System.EventArgs e)
		{
			AddFiller addFillerDlg = new AddFiller();
			addFillerDlg.Text = ResourceManage.GetString("Add Filler");
			if(addFillerDlg.ShowDialog()==DialogResult.OK)
			{
				int iFillerSize=addFillerDlg.m_nFillerSize;

				ScaleConfigCommsField co = new ScaleConfigCommsField();
				co.m_nFieldId = 0;
				co.m_nFieldType = ConfigFieldType.Filler;
				co.m_nSize = iFillerSize;
				m_ScaleConfigSetup.m_aCassetteCommsFields.Add(co);
			}
			RefreshListViewUsed();
		}

		private void listViewUsed_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
	}


}
