using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// EditPromoMsg form.
	/// </summary>
	public class EditPromoMsg : UI.WinControls.FormEx
	{
		#region Public data

		/// <summary>
		/// Holds the one scale client object.
		/// </summary>
		public AppLogic.SlpClient m_SlpClient;
		/// <summary>
		/// Holds the information of promotional message.
		/// </summary>
		public SlpApp.SlpPromoMsg m_PromoMsgDef;
		/// <summary>
		/// Holds the start time.
		/// </summary>
		public DateTime m_dtStartTime;
		
		#endregion

		#region Private data
		
		private ScaleDb.SlpDbTable m_dbTableMsg;
		private ScaleDb.SlpDbTable m_dbTableGroup;
		private DataTable m_dataTableGroup;
		private UI.WinControls.LabelTitleEx label2;
		private UI.WinControls.LabelTitleEx labelPromoMsgTitle;
		private UI.WinControls.ButtonEx buttonBrowse;
		private UI.WinControls.LabelTitleEx label3;
		private UI.WinControls.ButtonEx buttonOK;
		private UI.WinControls.ButtonEx buttonCancel;
		private UI.WinControls.LabelTitleEx label4;
		private NumTextBoxCtrl numTextMsgNo;
		private UI.WinControls.ListViewEx listGroups;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private UI.WinControls.ButtonEx buttonAdd;
		private UI.WinControls.ButtonEx buttonRemove;
		private UI.WinControls.LabelTitleEx label1;
		private System.Windows.Forms.DateTimePicker dateTimeEndDate;
		private System.Windows.Forms.DateTimePicker dateTimeEndTime;
		private UI.WinControls.LabelTitleEx label5;
		private System.Windows.Forms.DateTimePicker dateTimeStartDate;
		private System.Windows.Forms.DateTimePicker dateTimeStartTime;
		private System.ComponentModel.Container components;
		#endregion

		#region Construction / Destruction
		/// <summary>
		/// Constructor
		/// </summary>
		public EditPromoMsg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			ResourceManage.ChangeControlText( this.Controls );
			foreach( ColumnHeader hd in listGroups.Columns )
			{
				hd.Text = ResourceManage.GetString("Title" + hd.Text);
			}
		}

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
			base.Dispose( disposing );
		}
		#endregion
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditPromoMsg));
			label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			labelPromoMsgTitle = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			buttonBrowse = new Teltavik.Slp.UI.WinControls.ButtonEx();
			label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			dateTimeEndDate = new System.Windows.Forms.DateTimePicker();
			buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			dateTimeEndTime = new System.Windows.Forms.DateTimePicker();
			numTextMsgNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			listGroups = new Teltavik.Slp.UI.WinControls.ListViewEx();
			columnHeader1 = new System.Windows.Forms.ColumnHeader();
			columnHeader2 = new System.Windows.Forms.ColumnHeader();
			buttonAdd = new Teltavik.Slp.UI.WinControls.ButtonEx();
			buttonRemove = new Teltavik.Slp.UI.WinControls.ButtonEx();
			label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			dateTimeStartDate = new System.Windows.Forms.DateTimePicker();
			dateTimeStartTime = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			//
			// label2
			//
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font( "Tahoma", 9F, FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(8, 57);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(124, 28);
			this.label2.TabIndex = 0;
			this.label2.Text = "Promotional Msg.";
			//
			//	labelPromoMsgTitle
			//
			this.labelPromoMsgTitle.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPromoMsgTitle.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold );
			this.labelPromoMsgTitle.Location = new System.Drawing.Point(29, 90);
			this.labelPromoMsgTitle.Name = "labelPromoMsgTitle";
			this.labelPromoMsgTitle.Size = new System.Drawing.Size(332, 18);
			this.labelPromoMsgTitle.TabIndex = 0;
			//
			// buttonBrowse
			//
			this.buttonBrowse.BackImage = null;
			this.buttonBrowse.ButtonType = UI.WinControls.ButtonEx.ButtonTypes.Browse;
			this.buttonBrowse.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F );
			this.buttonBrowse.Image = ((Image)(resources.GetObject("buttonBrowse.Image")));
			this.buttonBrowse.Location = new System.Drawing.Point(213, 57);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(62, 30);
			this.buttonBrowse.TabIndex = 1;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.UseVisualStyleBackColor = false;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			//
			//	label3
			//
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold );
			this.label3.Location = new System.Drawing.Point(8, 142);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(124, 18);
			this.label3.TabIndex = 0;
			this.label3.Text = "Expiry Time";
			//
			//	dateTimeEndDate
			//
			this.dateTimeEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.dateTimeEndDate.Location = new System.Drawing.Point(138, 140);
			this.dateTimeEndDate.Name = "dateTimeEndDate";
			this.dateTimeEndDate.Size = new System.Drawing.Size(143, 21);
			this.dateTimeEndDate.TabIndex = 2;
			//
			// buttonOK
			//
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = UI.WinControls.ButtonEx.ButtonTypes.OK;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.buttonOK.Image = ((Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.Location = new System.Drawing.Point(161, 422);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 7;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			//
			// buttonCancel
			//
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = UI.WinControls.ButtonEx.ButtonTypes.Close;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.buttonCancel.Image = ((Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.Location = new System.Drawing.Point(229, 422);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 8;
			this.buttonCancel.Text = "&Close";
			this.buttonCancel.UseVisualStyleBackColor = false;
			//	
			// label4
			//
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold );
			this.label4.Location = new System.Drawing.Point(8, 166);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(124, 18);
			this.label4.TabIndex = 0;
			this.label4.Text = "Groups";
			//
			//	dateTimeEndTime
			//
			this.dateTimeEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.dateTimeEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimeEndTime.Location = new System.Drawing.Point(287, 140);
			this.dateTimeEndTime.Name = "dateTimeEndTime";
			this.dateTimeEndTime.ShowUpDown = true;
			this.dateTimeEndTime.Size = new System.Drawing.Size(74, 21);
			this.dateTimeEndTime.TabIndex = 3;
			//	
			//	numTextMsgNo
			//
			this.numTextMsgNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.numTextMsgNo.Location = new System.Drawing.Point(138, 57);
			this.numTextMsgNo.Name = "numTextMsgNo";
			this.numTextMsgNo.Size = new System.Drawing.Size(69, 22);
			this.numTextMsgNo.TabIndex = 0;
			this.numTextMsgNo.ValueValidated += new NumTextBoxCtrl.ValueValidatedDelegate(this.numTextMsgNo_ValueValidated);
			//	
			//	listGroups
			//
			this.listGroups.Columns.AddRange(new ColumnHeader[] {
															  this.columnHeader1,
															  this.columnHeader2});
			this.listGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.listGroups.FullRowSelect = true;
			this.listGroups.Location = new System.Drawing.Point(8, 185);
			this.listGroups.Name = "listGroups";
			this.listGroups.Size = new System.Drawing.Size(353, 166);
			this.listGroups.TabIndex = 4;
			this.listGroups.UseCompatibleStateImageBehavior = false;
			this.listGroups.View = System.Windows.Forms.View.Details;
			//	
			//	columnHeader1
			//
			this.columnHeader1.Text = "No.";
			this.columnHeader1.Width = 100;
			//	
			//	columnHeader2
			//
			this.columnHeader2.Text = "Name";
			this.columnHeader2.Width = 311;
			//	
			//	buttonAdd
			//
			this.buttonAdd.BackImage = null;
			this.buttonAdd.ButtonType = UI.WinControls.ButtonEx.ButtonTypes.Add;
			this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.buttonAdd.Image = ((Image)(resources.GetObject("buttonAdd.Image")));
			this.buttonAdd.Location = new System.Drawing.Point(367, 185);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(62, 30);
			this.buttonAdd.TabIndex = 5;
			this.buttonAdd.Text = "Add...";
			this.buttonAdd.UseVisualStyleBackColor = false;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			//
			//	buttonRemove
			//
			this.buttonRemove.BackImage = null;
			this.buttonRemove.ButtonType = UI.WinControls.ButtonEx.ButtonTypes.Remove;
			this.buttonRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.buttonRemove.Image = ((Image)(resources.GetObject("buttonRemove.Image")));
			this.buttonRemove.Location = new System.Drawing.Point(367, 221);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(62, 30);
			this.buttonRemove.TabIndex = 6;
			this.buttonRemove.Text = "Remove";
			this.buttonRemove.UseVisualStyleBackColor = false;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			//
			//	label1
			//
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold );
			this.label1.Location = new System.Drawing.Point(8, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(377, 42);
			this.label1.TabIndex = 0;
			this.label1.Text = "Promo Msg: Uses the scheduler to print the specified message for PLUs that belong" +
				" to the specified groups from the scheduled time until the specified expiry time" +
				".";
			//	
			//	label5
			//
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold );
			this.label5.Location = new System.Drawing.Point(8, 117);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(124, 19);
			this.label5.TabIndex = 0;
			this.label5.Text = "Start Time";
			//
			//	dateTimeStartDate
			//
			this.dateTimeStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.dateTimeStartDate.Location = new System.Drawing.Point(138, 114);
			this.dateTimeStartDate.Name = "dateTimeStartDate";
			this.dateTimeStartDate.Size = new System.Drawing.Size(143, 21);
			this.dateTimeStartDate.TabIndex = 2;
			//	
			//	dateTimeStartTime
			//
			this.dateTimeStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F );
			this.dateTimeStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.dateTimeStartTime.Location = new System.Drawing.Point(287, 114);
			this.dateTimeStartTime.Name = "dateTimeStartTime";
			this.dateTimeStartTime.ShowUpDown = true;
			this.dateTimeStartTime.Size = new System.Drawing.Size(74, 21);
			this.dateTimeStartTime.TabIndex = 3;
			//	
			//	EditPromoMsg
			//
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(438, 464);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.listGroups);
			this.Controls.Add(this.numTextMsgNo);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.dateTimeEndDate);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labelPromoMsgTitle);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.dateTimeEndTime);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.dateTimeStartDate);
			this.Controls.Add(this.dateTimeStartTime);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EditPromoMsg";
			this.ShowInTaskbar = false;
			this.Text = "Setup Promotion Message";
			this.Load += new System.EventHandler(this.EditPromoMsg_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region [Private Methods] RefreshMsg
		private void RefreshMsg()
		{
			numTextMsgNo.NumValue = m_PromoMsgDef.m_nMsgNo;
			if (m_dbTableMsg != null)
			{
				DataTable dataTableMsg;
				if (m_dbTableMsg.Get(m_PromoMsgDef.m_nMsgNo, out dataTableMsg) == SlpErrCode.ERR_OK
					&& dataTableMsg.Rows.Count > 0)
				{
					DataRow msgRow = dataTableMsg.Rows[0];
					char[] pszData = m_dbTableMsg.GetStringValue(msgRow, 4).ToCharArray();
					labelPromoMsgTitle.Text = Utils.SlpDescTextUtils.GetNextLineText(pszData, 0);
				}
			}
			else
			{
				labelPromoMsgTitle.Text = "";
			}
		}
		#endregion
		#region [Private Methods] GetGroupItem
		private ListViewItem GetGroupItem(int nGroupNo)
		{
			string[] sItem = new string[2];

			sItem[0] = nGroupNo.ToString();
			DataRow groupRow = m_dataTableGroup.Rows.Find(nGroupNo);
			if (groupRow != null)
			{
				char[] pszData = m_dbTableGroup.GetStringValue(groupRow, 4).ToCharArray();
				sItem[1] = Utils.SlpDescTextUtils.GetNextLineText(pszData, 0);
			}
			else
			{
				sItem[1] = ResourceManage.GetString("TitleNotInDb");
			}
			
			ListViewItem newItem = new ListViewItem(sItem);
			newItem.Tag = nGroupNo;

			return newItem;
		}
		#endregion
		#region [Private Methods] RefreshEnable
		private void RefreshEnable()
		{
			bool bEnable = m_PromoMsgDef.m_PromoMsgStatus == SlpApp.SlpPromoMsgStatus.Unused;

			dateTimeStartDate.Enabled = bEnable;
			dateTimeStartTime.Enabled = bEnable;
			dateTimeEndDate.Enabled = bEnable;
			dateTimeEndTime.Enabled = bEnable;
			numTextMsgNo.Enabled = bEnable;
			buttonBrowse.Enabled = bEnable;
			buttonAdd.Enabled = bEnable;
			buttonRemove.Enabled = bEnable
				&& this.listGroups.Items.Count > 0
				? true: false;
		}
		#endregion
		#region [Event handler]	EditPromoMsg_Load
		private void EditPromoMsg_Load(object sender, EventArgs e)
		{
			//	Initialize numTextMsgNo
			Setup.SlpDataTableId tableMsg
				= Utils.SlpUtils.IsNzAust
				? Setup.SlpDataTableId.MsgDef
				: Setup.SlpDataTableId.LabelMsgDef;
			m_dbTableMsg = m_SlpClient.GetTable(tableMsg);
			numTextMsgNo.MaximumValue = (int)m_dbTableMsg.MaxRecNo;
			numTextMsgNo.MinimumValue = m_dbTableMsg.MinRecNo;

			RefreshMsg();

			//	
			//	Initialize group
			//
			m_dbTableGroup = m_SlpClient.GetTable(Setup.SlpDataTableId.PluGroupDef);
			if (m_dbTableGroup != null)
			{
				m_dbTableGroup.Get(out m_dataTableGroup);
			}

			if (m_dataTableGroup != null)
			{
				foreach (int nGroup in m_PromoMsgDef.m_aGroups)
				{
					this.listGroups.Items.Add(GetGroupItem(nGroup));
				}
			}

			dateTimeEndDate.Value = m_PromoMsgDef.m_dtEndTime.Date;
			dateTimeEndTime.Value = m_PromoMsgDef.m_dtEndTime;

			dateTimeStartDate.Value = this.m_dtStartTime.Date;
			dateTimeStartTime.Value = this.m_dtStartTime;

			RefreshEnable();
		}
		#endregion

		#region [Event handler]	buttonBrowse_Click
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			int nRecNo;

			if (ClientUtils.SelectRecNoFromTable(m_SlpClient, 
				Utils.SlpUtils.IsNzAust ? Setup.SlpDataTableId.MsgDef : Setup.SlpDataTableId.LabelMsgDef,
				m_PromoMsgDef.m_nMsgNo, out nRecNo) == SlpErrCode.ERR_OK)
			{
				m_PromoMsgDef.m_nMsgNo = nRecNo;

				RefreshMsg();
			}
		}
		#endregion
		#region [Event handler]	numTextMsgNo_ValueValidated
		private bool numTextMsgNo_ValueValidated(NumTextBoxCtrl sender, ref int nValue)
		{
			m_PromoMsgDef.m_nMsgNo = this.numTextMsgNo.NumValue;

			RefreshMsg();

			return true;
		}
		#endregion
		#region [Event handler]	buttonOK_Click
		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_PromoMsgDef.m_dtEndTime = dateTimeEndDate.Value.Date;
			m_PromoMsgDef.m_dtEndTime = m_PromoMsgDef.m_dtEndTime.Add( dateTimeEndTime.Value.TimeOfDay );

			this.m_dtStartTime = dateTimeStartDate.Value.Date;
			this.m_dtStartTime = this.m_dtStartTime.Add( dateTimeStartTime.Value.TimeOfDay );
		}
		#endregion
		#region [Event handler]	buttonAdd_Click
		private void buttonAdd_Click(object sender, EventArgs e)
		{
			if (m_dataTableGroup == null)
			{
				return;
			}

			int nGroupNo;

			if (ClientUtils.SelectRecNoFromTable(m_SlpClient,
				Setup.SlpDataTableId.PluGroupDef, 1, out nGroupNo) != SlpErrCode.ERR_OK)
			{
				return;
			}

			foreach (ListViewItem listItem in this.listGroups.Items)
			{
				listItem.Selected = false;
			}

			bool bInserted = false;
			for (int i = 0; !bInserted && i < m_PromoMsgDef.m_aGroups.Count; i++)
			{
				int nItemGroupNo = (int)m_PromoMsgDef.m_aGroups[i];

				if (nGroupNo < nItemGroupNo)
				{
					ListViewItem newItem = GetGroupItem(nGroupNo);
					newItem.Selected = true;

					this.listGroups.Items.Insert(i, newItem);
					m_PromoMsgDef.m_aGroups.Insert(i, nGroupNo);
					bInserted = true;
				}
			}

			if (!bInserted)
			{
				ListViewItem newItem = GetGroupItem(nGroupNo);
				newItem.Selected = true;

				this.listGroups.Items.Add(newItem);
				m_PromoMsgDef.m_aGroups.Add(nGroupNo);
			}

			RefreshEnable();
		}
		#endregion
		#region [Event handler]	buttonRemove_Click
		private void buttonRemove_Click(object sender, EventArgs e)
		{
			ArrayList removeList = new ArrayList();

			foreach (ListViewItem listItem in this.listGroups.Items)
			{
				if (listItem.Selected)
				{
					m_PromoMsgDef.m_aGroups.Remove((int)listItem.Tag);

					removeList.Add(listItem);
				}
			}

			foreach (ListViewItem listItem in removeList)
			{
				this.listGroups.Items.Remove(listItem);
			}

			RefreshEnable();
		}
		#endregion
	}
}
