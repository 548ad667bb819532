/*
 * Edits one campaign record and its list of PLUs in a dialog. The caller fills the public fields
 * (client, campaign table and row, PLU link table and its DataTable, and the new-record and
 * number-editing flags) before the Load event. Load copies the row into the controls and picks one
 * of three schedule layouts from settings: plain date, single day of week, or multi-day with a
 * schedule type. It then builds the PLU summary list from the link rows, hands it to pluListCtrl1
 * and takes a snapshot of the header controls in OldData. Adding, removing and editing PLUs, and
 * switching group discount, change the link rows at once. Header fields reach the row only through
 * checkSave, which runs from Save or from the save prompt on Back, and Closing turns the saved and
 * modified state into the DialogResult the caller reads.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Works both as a modal dialog and as an MDI child. Load reads MdiParent to choose the Back or
	/// Close wording, and the Save and Back handlers use the form's DialogResult to decide whether
	/// the window closes.
	/// </summary>
	public class EditCampaign : FormEx
	{
		private ButtonEx buttonSave;
		private ButtonEx buttonCancel;
		private ButtonEx buttonAddPlus;
		private ButtonEx buttonDeletePlus;
		/// <summary>
		/// Used for PLU lookups, scale status, update support and the planner table. It must be set
		/// before Load.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Reads and writes the fields of m_dataRow, and supplies the record-number range for the
		/// number box.
		/// </summary>
		public SlpDbTable m_tableCampaign;
		/// <summary>
		/// Field accessor for the rows of m_dataTableCampaignPlus, which link PLUs to this
		/// campaign.
		/// </summary>
		public SlpDbTable m_tableCampaignPlus;
		/// <summary>
		/// Link rows edited in place. Adding, removing and grid edits change this table
		/// immediately, not at Save.
		/// </summary>
		public DataTable m_dataTableCampaignPlus;
		/// <summary>
		/// PLU entries shown in pluListCtrl1, at most one per PLU number. The add and remove
		/// handlers keep it in step with the link rows.
		/// </summary>
		public ArrayList m_aPluSummary = new ArrayList();
		/// <summary>
		/// The campaign record being edited. The group-price handler writes to it directly, and
		/// checkSave writes the header fields.
		/// </summary>
		public DataRow m_dataRow;
		/// <summary>
		/// True for a record not yet stored. It enables editing regardless of update support and
		/// selects default times and schedule type in Load.
		/// </summary>
		public bool m_bIsAddNew;
		/// <summary>
		/// Decides in Load whether the campaign number box can be edited.
		/// </summary>
		public bool m_bAllowRecNoChange = true;

		/// <summary>
		/// Set by PLU add, remove and grid edits, which the OldData snapshot does not cover.
		/// Cleared after a successful save.
		/// </summary>
		private bool m_bIsModified;
		/// <summary>
		/// True when the listed PLUs do not all share one sales mode, which keeps group price
		/// disabled.
		/// </summary>
		private bool m_bMulPluType;
		/// <summary>
		/// Add refuses more PLUs once 200 are listed, and checkSave rejects more than 200 for some
		/// scale system types.
		/// </summary>
		private const int nMaxPluCount = 200;
		/// <summary>
		/// Set after checkSave succeeds. Closing needs it before it will report OK.
		/// </summary>
		private bool m_bIsSave;
		/// <summary>
		/// Read by the caller after the dialog closes. It is set only on the Back path that leaves
		/// without saving.
		/// </summary>
		public bool bIsCancel;

		private LabelTitleEx label2;
		private System.Windows.Forms.Panel panelDate;
		private LabelTitleEx label3;
		private LabelTitleEx label4;
		private System.Windows.Forms.DateTimePicker dateTimeStartDate;
		private System.Windows.Forms.DateTimePicker dateTimeStartTime;
		private System.Windows.Forms.DateTimePicker dateTimeEndTime;
		private System.Windows.Forms.DateTimePicker dateTimeEndDate;
		private NumTextBoxCtrl numTextCampaignNo;
		private LabelTitleEx label5;
		private System.Windows.Forms.TextBox textBoxName;
		private ButtonEx buttonHidden;
		private System.Windows.Forms.Panel panelDayOfWeek;
		private LabelTitleEx label6;
		private LabelTitleEx label8;
		private DayOfWeekCtrl dayOfWeekCtrl1;
		private LabelTitleEx label9;
		private LabelEx label1;
		private PluListCtrl pluListCtrl1;
		private LabelEx label7;
		private CheckBoxEx checkEveryDay;
		private LabelTitleEx label10;
		private System.Windows.Forms.DateTimePicker dateTimeDayOfWeekStart;
		private System.Windows.Forms.DateTimePicker dateTimeDayOfWeekEnd;
		private ButtonEx buttonPlanner;
		private System.Windows.Forms.Panel panelScheduleType;
		private LabelTitleEx labelTitleEx2;
		private RadioButtonEx radioDate;
		private RadioButtonEx radioDailyWeekly;
		private System.Windows.Forms.Panel panelGroupPrice;
		private CheckBoxEx checkGroupPrice;
		private NumTextBoxCtrl numTextDiscount;
		// If this is true, the manual closing procedure has finished. Do not proceed to Closing again.
		public bool IsFormClosed { get { return m_bIsFormClosed; } }
		/// <summary>
		/// Set in the FormClosed handler and exposed through IsFormClosed.
		/// </summary>
		private bool m_bIsFormClosed;
		private System.Windows.Forms.Panel panelTime;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only setup data is read here. The public fields are filled by the caller between
		/// construction and the Load event, where they are first used.
		/// </summary>
		public EditCampaign()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Runs after InitializeComponent because it walks the controls that method creates.
			ResourceManage.ChangeControlText( this.Controls );
			// The designer sets MultiSelect to true, so it is reset here and turned back on only
			// by the setting below.
			dayOfWeekCtrl1.MultiSelect = false;

			// Choosing more than one day is allowed only under this setting.
			if (SlpUtils.GetSetting(SlpSettingId.SlpSet_CampaignDayOfWeek3))
			{
				dayOfWeekCtrl1.MultiSelect = true;
			}

			// The discount field first takes its decimal digits from PLU field 62.
			numTextDiscount.DecPtDigits = SlpClient.m_Setup.m_aPluFields.GetSlpField(62).m_nDecPtDigits;

			// The first flag whose Net4 flag is 0 overrides those digits. The return ends the
			// constructor there.
			foreach (SlpCampaignFlag flag in (ArrayList)(SlpClient.m_Setup.m_CampaignSettings.m_aCampaignFlags))
			{
				if (flag.m_nNET4Flag == 0)
				{
					numTextDiscount.DecPtDigits = flag.m_nDecPtDigits;
					return;
				}
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Form Designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditCampaign));
			this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonAddPlus = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonDeletePlus = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonPlanner = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.numTextCampaignNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panelDate = new System.Windows.Forms.Panel();
			this.dateTimeEndTime = new System.Windows.Forms.DateTimePicker();
			this.dateTimeEndDate = new System.Windows.Forms.DateTimePicker();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.dateTimeStartTime = new System.Windows.Forms.DateTimePicker();
			this.dateTimeStartDate = new System.Windows.Forms.DateTimePicker();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonHidden = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panelDayOfWeek = new System.Windows.Forms.Panel();
			this.panelTime = new System.Windows.Forms.Panel();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.dateTimeDayOfWeekStart = new System.Windows.Forms.DateTimePicker();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.dateTimeDayOfWeekEnd = new System.Windows.Forms.DateTimePicker();
			this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.checkEveryDay = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.dayOfWeekCtrl1 = new Teltavik.Slp.SlpClientTools.DayOfWeekCtrl();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.pluListCtrl1 = new Teltavik.Slp.SlpClientTools.PluListCtrl();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.panelScheduleType = new System.Windows.Forms.Panel();
			this.radioDailyWeekly = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.radioDate = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.labelTitleEx2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panelGroupPrice = new System.Windows.Forms.Panel();
			this.numTextDiscount = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
			this.checkGroupPrice = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.panelDate.SuspendLayout();
			this.panelDayOfWeek.SuspendLayout();
			this.panelTime.SuspendLayout();
			this.panelScheduleType.SuspendLayout();
			this.panelGroupPrice.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonSave
			// 
			this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
			this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSave.Location = new System.Drawing.Point(8, 5);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 12;
			this.buttonSave.Text = "&Save";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonSave.UseVisualStyleBackColor = false;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(873, 5);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 15;
			this.buttonCancel.Text = "&Back";
			this.buttonCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonAddPlus
			// 
			this.buttonAddPlus.BackImage = null;
			this.buttonAddPlus.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
			this.buttonAddPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonAddPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddPlus.Image")));
			this.buttonAddPlus.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonAddPlus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAddPlus.Location = new System.Drawing.Point(76, 5);
			this.buttonAddPlus.Name = "buttonAddPlus";
			this.buttonAddPlus.Size = new System.Drawing.Size(62, 30);
			this.buttonAddPlus.TabIndex = 13;
			this.buttonAddPlus.Text = "Add PLUs";
			this.buttonAddPlus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonAddPlus.UseVisualStyleBackColor = false;
			this.buttonAddPlus.Click += new System.EventHandler(this.buttonAddPlus_Click);
			// 
			// buttonDeletePlus
			// 
			this.buttonDeletePlus.BackImage = null;
			this.buttonDeletePlus.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NumPad102) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NumPad100) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.NumPad100) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel)));
			this.buttonDeletePlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonDeletePlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeletePlus.Image")));
			this.buttonDeletePlus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDeletePlus.Location = new System.Drawing.Point(144, 5);
			this.buttonDeletePlus.Name = "buttonDeletePlus";
			this.buttonDeletePlus.Size = new System.Drawing.Size(62, 30);
			this.buttonDeletePlus.TabIndex = 14;
			this.buttonDeletePlus.Text = "Remove PLUs";
			this.buttonDeletePlus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonDeletePlus.UseVisualStyleBackColor = false;
			this.buttonDeletePlus.Click += new System.EventHandler(this.buttonDeletePlus_Click);
			// 
			// buttonPlanner
			// 
			this.buttonPlanner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPlanner.BackImage = null;
			this.buttonPlanner.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Planner;
			this.buttonPlanner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonPlanner.Image = ((System.Drawing.Image)(resources.GetObject("buttonPlanner.Image")));
			this.buttonPlanner.ImageSize = new System.Drawing.Size(62, 30);
			this.buttonPlanner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonPlanner.Location = new System.Drawing.Point(873, 60);
			this.buttonPlanner.Name = "buttonPlanner";
			this.buttonPlanner.Size = new System.Drawing.Size(62, 30);
			this.buttonPlanner.TabIndex = 5;
			this.buttonPlanner.Text = "&Planner";
			this.buttonPlanner.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonPlanner.UseVisualStyleBackColor = false;
			this.buttonPlanner.Click += new System.EventHandler(this.buttonPlanner_Click);
			// 
			// textBoxName
			// 
			this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxName.Location = new System.Drawing.Point(164, 64);
			this.textBoxName.MaxLength = 30;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(343, 21);
			this.textBoxName.TabIndex = 4;
			// 
			// numTextCampaignNo
			// 
			this.numTextCampaignNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextCampaignNo.Location = new System.Drawing.Point(64, 64);
			this.numTextCampaignNo.MaximumValue = 99;
			this.numTextCampaignNo.Name = "numTextCampaignNo";
			this.numTextCampaignNo.Size = new System.Drawing.Size(28, 22);
			this.numTextCampaignNo.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(8, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 18);
			this.label2.TabIndex = 1;
			this.label2.Text = "No.";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(101, 65);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 18);
			this.label5.TabIndex = 3;
			this.label5.Text = "Name";
			// 
			// panelDate
			// 
			this.panelDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panelDate.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelDate.Controls.Add(this.dateTimeEndTime);
			this.panelDate.Controls.Add(this.dateTimeEndDate);
			this.panelDate.Controls.Add(this.label4);
			this.panelDate.Controls.Add(this.dateTimeStartTime);
			this.panelDate.Controls.Add(this.dateTimeStartDate);
			this.panelDate.Controls.Add(this.label3);
			this.panelDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelDate.Location = new System.Drawing.Point(7, 91);
			this.panelDate.Name = "panelDate";
			this.panelDate.Size = new System.Drawing.Size(500, 28);
			this.panelDate.TabIndex = 7;
			// 
			// dateTimeEndTime
			// 
			this.dateTimeEndTime.CustomFormat = "HH:mm";
			this.dateTimeEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEndTime.Location = new System.Drawing.Point(443, 4);
			this.dateTimeEndTime.Name = "dateTimeEndTime";
			this.dateTimeEndTime.ShowUpDown = true;
			this.dateTimeEndTime.Size = new System.Drawing.Size(53, 21);
			this.dateTimeEndTime.TabIndex = 5;
			// 
			// dateTimeEndDate
			// 
			this.dateTimeEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeEndDate.Location = new System.Drawing.Point(310, 4);
			this.dateTimeEndDate.Name = "dateTimeEndDate";
			this.dateTimeEndDate.Size = new System.Drawing.Size(130, 21);
			this.dateTimeEndDate.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(265, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(44, 18);
			this.label4.TabIndex = 3;
			this.label4.Text = "End";
			// 
			// dateTimeStartTime
			// 
			this.dateTimeStartTime.CustomFormat = "HH:mm";
			this.dateTimeStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeStartTime.Location = new System.Drawing.Point(203, 4);
			this.dateTimeStartTime.Name = "dateTimeStartTime";
			this.dateTimeStartTime.ShowUpDown = true;
			this.dateTimeStartTime.Size = new System.Drawing.Size(53, 21);
			this.dateTimeStartTime.TabIndex = 2;
			// 
			// dateTimeStartDate
			// 
			this.dateTimeStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeStartDate.Location = new System.Drawing.Point(57, 4);
			this.dateTimeStartDate.Name = "dateTimeStartDate";
			this.dateTimeStartDate.Size = new System.Drawing.Size(142, 21);
			this.dateTimeStartDate.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(0, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(57, 18);
			this.label3.TabIndex = 0;
			this.label3.Text = "Start";
			// 
			// buttonHidden
			// 
			this.buttonHidden.BackImage = null;
			this.buttonHidden.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Download;
			this.buttonHidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonHidden.Image = ((System.Drawing.Image)(resources.GetObject("buttonHidden.Image")));
			this.buttonHidden.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonHidden.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonHidden.Location = new System.Drawing.Point(86, 115);
			this.buttonHidden.Name = "buttonHidden";
			this.buttonHidden.Size = new System.Drawing.Size(53, 19);
			this.buttonHidden.TabIndex = 4;
			this.buttonHidden.UseVisualStyleBackColor = false;
			this.buttonHidden.Visible = false;
			this.buttonHidden.Enter += new System.EventHandler(this.buttonHidden_Enter);
			// 
			// panelDayOfWeek
			// 
			this.panelDayOfWeek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panelDayOfWeek.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelDayOfWeek.Controls.Add(this.panelTime);
			this.panelDayOfWeek.Controls.Add(this.label10);
			this.panelDayOfWeek.Controls.Add(this.checkEveryDay);
			this.panelDayOfWeek.Controls.Add(this.label9);
			this.panelDayOfWeek.Controls.Add(this.dayOfWeekCtrl1);
			this.panelDayOfWeek.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelDayOfWeek.Location = new System.Drawing.Point(7, 120);
			this.panelDayOfWeek.Name = "panelDayOfWeek";
			this.panelDayOfWeek.Size = new System.Drawing.Size(579, 38);
			this.panelDayOfWeek.TabIndex = 8;
			// 
			// panelTime
			// 
			this.panelTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panelTime.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelTime.Controls.Add(this.label8);
			this.panelTime.Controls.Add(this.dateTimeDayOfWeekStart);
			this.panelTime.Controls.Add(this.label6);
			this.panelTime.Controls.Add(this.dateTimeDayOfWeekEnd);
			this.panelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelTime.Location = new System.Drawing.Point(358, 5);
			this.panelTime.Name = "panelTime";
			this.panelTime.Size = new System.Drawing.Size(218, 28);
			this.panelTime.TabIndex = 4;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(0, 4);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(57, 18);
			this.label8.TabIndex = 0;
			this.label8.Text = "Start";
			// 
			// dateTimeDayOfWeekStart
			// 
			this.dateTimeDayOfWeekStart.CustomFormat = "HH:mm";
			this.dateTimeDayOfWeekStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeDayOfWeekStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeDayOfWeekStart.Location = new System.Drawing.Point(58, 2);
			this.dateTimeDayOfWeekStart.Name = "dateTimeDayOfWeekStart";
			this.dateTimeDayOfWeekStart.ShowUpDown = true;
			this.dateTimeDayOfWeekStart.Size = new System.Drawing.Size(53, 21);
			this.dateTimeDayOfWeekStart.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(115, 4);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(44, 18);
			this.label6.TabIndex = 2;
			this.label6.Text = "End";
			// 
			// dateTimeDayOfWeekEnd
			// 
			this.dateTimeDayOfWeekEnd.CustomFormat = "HH:mm";
			this.dateTimeDayOfWeekEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeDayOfWeekEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeDayOfWeekEnd.Location = new System.Drawing.Point(160, 2);
			this.dateTimeDayOfWeekEnd.Name = "dateTimeDayOfWeekEnd";
			this.dateTimeDayOfWeekEnd.ShowUpDown = true;
			this.dateTimeDayOfWeekEnd.Size = new System.Drawing.Size(53, 21);
			this.dateTimeDayOfWeekEnd.TabIndex = 3;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(256, 2);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(98, 14);
			this.label10.TabIndex = 2;
			this.label10.Text = "Every Day";
			// 
			// checkEveryDay
			// 
			this.checkEveryDay.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkEveryDay.Location = new System.Drawing.Point(277, 19);
			this.checkEveryDay.Name = "checkEveryDay";
			this.checkEveryDay.Size = new System.Drawing.Size(16, 16);
			this.checkEveryDay.TabIndex = 3;
			this.checkEveryDay.CheckedChanged += new System.EventHandler(this.checkEveryDay_CheckedChanged);
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(0, 9);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(133, 18);
			this.label9.TabIndex = 0;
			this.label9.Text = "Day Of Week";
			// 
			// dayOfWeekCtrl1
			// 
			this.dayOfWeekCtrl1.DayOfWeek = 3;
			this.dayOfWeekCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dayOfWeekCtrl1.Location = new System.Drawing.Point(136, 2);
			this.dayOfWeekCtrl1.MultiSelect = true;
			this.dayOfWeekCtrl1.Name = "dayOfWeekCtrl1";
			this.dayOfWeekCtrl1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.dayOfWeekCtrl1.Size = new System.Drawing.Size(115, 33);
			this.dayOfWeekCtrl1.TabIndex = 1;
			this.dayOfWeekCtrl1.Value = "NNNYNYN";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.label1.BackColor = System.Drawing.Color.RoyalBlue;
			this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label1.DrawPattern = ((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns)(((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Highlight | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Gradient) 
            | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Tile)));
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label1.ImageSize = new System.Drawing.Size(0, 0);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label1.Location = new System.Drawing.Point(8, 39);
			this.label1.Name = "label1";
			this.label1.NormalMessage = null;
			this.label1.Size = new System.Drawing.Size(927, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Schedule";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pluListCtrl1
			// 
			this.pluListCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.pluListCtrl1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pluListCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.pluListCtrl1.ListPluSummary = null;
			this.pluListCtrl1.Location = new System.Drawing.Point(8, 180);
			this.pluListCtrl1.Name = "pluListCtrl1";
			this.pluListCtrl1.SearchDeptCode = -1;
			this.pluListCtrl1.SearchGroupCode = -1;
			this.pluListCtrl1.SearchPresetGroup = -1;
			this.pluListCtrl1.SearchString = "";
			this.pluListCtrl1.SelectedIdx = 0;
			this.pluListCtrl1.SelectedPluNo = ((long)(0));
			this.pluListCtrl1.SelectedPosCode = ((long)(0));
			this.pluListCtrl1.Size = new System.Drawing.Size(927, 486);
			this.pluListCtrl1.TabIndex = 11;
			this.pluListCtrl1.OnFieldModified += new Teltavik.Slp.SlpClientTools.PluListCtrl.OnFieldModifiedDelegate(this.pluListCtrl1_OnFieldModified);
			this.pluListCtrl1.GetFieldValue += new Teltavik.Slp.SlpClientTools.PluListCtrl.GetFieldValueDelegate(this.pluListCtrl1_GetFieldValue);
			this.pluListCtrl1.OnFieldModified2 += new Teltavik.Slp.SlpClientTools.PluListCtrl.OnFieldModified2Delegate(this.FieldModified2);
			this.pluListCtrl1.GetFieldValue2 += new Teltavik.Slp.SlpClientTools.PluListCtrl.GetFieldValue2Delegate(this.getFieldValue2);
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.label7.BackColor = System.Drawing.Color.RoyalBlue;
			this.label7.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label7.DrawPattern = ((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns)(((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Highlight | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Gradient) 
            | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.Tile)));
			this.label7.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label7.ImageSize = new System.Drawing.Size(0, 0);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label7.Location = new System.Drawing.Point(8, 158);
			this.label7.Name = "label7";
			this.label7.NormalMessage = null;
			this.label7.Size = new System.Drawing.Size(927, 20);
			this.label7.TabIndex = 10;
			this.label7.Text = "PLUs";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelScheduleType
			// 
			this.panelScheduleType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panelScheduleType.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelScheduleType.Controls.Add(this.radioDailyWeekly);
			this.panelScheduleType.Controls.Add(this.radioDate);
			this.panelScheduleType.Controls.Add(this.labelTitleEx2);
			this.panelScheduleType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelScheduleType.Location = new System.Drawing.Point(513, 60);
			this.panelScheduleType.Name = "panelScheduleType";
			this.panelScheduleType.Size = new System.Drawing.Size(358, 28);
			this.panelScheduleType.TabIndex = 6;
			this.panelScheduleType.Visible = false;
			// 
			// radioDailyWeekly
			// 
			this.radioDailyWeekly.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioDailyWeekly.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioDailyWeekly.Location = new System.Drawing.Point(237, 6);
			this.radioDailyWeekly.Name = "radioDailyWeekly";
			this.radioDailyWeekly.Size = new System.Drawing.Size(118, 18);
			this.radioDailyWeekly.TabIndex = 2;
			this.radioDailyWeekly.Text = "DLY/WLY";
			this.radioDailyWeekly.CheckedChanged += new System.EventHandler(this.radioDailyWeekly_CheckedChanged);
			// 
			// radioDate
			// 
			this.radioDate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioDate.Location = new System.Drawing.Point(121, 6);
			this.radioDate.Name = "radioDate";
			this.radioDate.Size = new System.Drawing.Size(110, 18);
			this.radioDate.TabIndex = 1;
			this.radioDate.Text = "Date";
			this.radioDate.CheckedChanged += new System.EventHandler(this.radioDate_CheckedChanged);
			// 
			// labelTitleEx2
			// 
			this.labelTitleEx2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTitleEx2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitleEx2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelTitleEx2.Location = new System.Drawing.Point(0, 6);
			this.labelTitleEx2.Name = "labelTitleEx2";
			this.labelTitleEx2.Size = new System.Drawing.Size(124, 18);
			this.labelTitleEx2.TabIndex = 0;
			this.labelTitleEx2.Text = "Schedule Type";
			// 
			// panelGroupPrice
			// 
			this.panelGroupPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panelGroupPrice.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelGroupPrice.Controls.Add(this.numTextDiscount);
			this.panelGroupPrice.Controls.Add(this.checkGroupPrice);
			this.panelGroupPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelGroupPrice.Location = new System.Drawing.Point(575, 91);
			this.panelGroupPrice.Name = "panelGroupPrice";
			this.panelGroupPrice.Size = new System.Drawing.Size(296, 28);
			this.panelGroupPrice.TabIndex = 9;
			this.panelGroupPrice.Visible = false;
			// 
			// numTextDiscount
			// 
			this.numTextDiscount.DecPtDigits = 2;
			this.numTextDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.numTextDiscount.Location = new System.Drawing.Point(211, 4);
			this.numTextDiscount.MaximumValue = 99999999;
			this.numTextDiscount.Name = "numTextDiscount";
			this.numTextDiscount.Size = new System.Drawing.Size(80, 22);
			this.numTextDiscount.TabIndex = 1;
			// 
			// checkGroupPrice
			// 
			this.checkGroupPrice.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkGroupPrice.Location = new System.Drawing.Point(0, 6);
			this.checkGroupPrice.Name = "checkGroupPrice";
			this.checkGroupPrice.Size = new System.Drawing.Size(210, 16);
			this.checkGroupPrice.TabIndex = 0;
			this.checkGroupPrice.Text = "Use Group Discount ?";
			this.checkGroupPrice.CheckStateChanged += new System.EventHandler(this.checkGroupPrice_CheckStateChanged);
			// 
			// EditCampaign
			// 
			this.AcceptButton = this.buttonAddPlus;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(944, 670);
			this.Controls.Add(this.panelGroupPrice);
			this.Controls.Add(this.panelScheduleType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.numTextCampaignNo);
			this.Controls.Add(this.buttonPlanner);
			this.Controls.Add(this.panelDayOfWeek);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonDeletePlus);
			this.Controls.Add(this.buttonAddPlus);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.pluListCtrl1);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.panelDate);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonHidden);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditCampaign";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Campaign";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditCampaign_Closing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditCampaign_FormClosed);
			this.Load += new System.EventHandler(this.EditCampaign_Load);
			this.Shown += new System.EventHandler(this.EditCampaign_Shown);
			this.panelDate.ResumeLayout(false);
			this.panelDayOfWeek.ResumeLayout(false);
			this.panelTime.ResumeLayout(false);
			this.panelScheduleType.ResumeLayout(false);
			this.panelGroupPrice.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Appends to m_aPluSummary, checking each PLU number against the entries already there, so
		/// the result holds one entry per number.
		/// </summary>
		void BuildPluSummary()
		{
			foreach (DataRow dataRow in m_dataTableCampaignPlus.Rows)
			{
				// A PLU appearing in several rows is shown once, using the first row found.
				int nPluNo = m_tableCampaignPlus.GetNumericValue(dataRow, SlpDef.SLPPLUCPN_PLUNO);
				// make sure a Plu can exist On Screen only ONE
				// This part is required as the An upgraded version of SM runing on an old DB will show campaignfailed in Groups[].CAMPAIGN list.
				// In which case, some PLUs will show up repeatedly in the Campaign table.
				bool bFound = false;
				foreach (PluSummary pluSummary in m_aPluSummary)
				{
					if (nPluNo == pluSummary.m_nPluNo)
					{
						bFound = true;
						break;
					}
				}
				if (!bFound)
				{
					PluSummary	newPlu;
					newPlu = m_SlpClient.GetPluSummary(nPluNo);
					// A row whose PLU has no summary is left out of the list but stays in
					// m_dataTableCampaignPlus.
					if (newPlu != null)
					{
						// When loading, the stored SPRICE value is shown as the second price.
						newPlu.m_nSecondPrice = m_tableCampaignPlus.GetNumericValue(dataRow, SlpDef.SLPPLUCPN_SPRICE);
						m_aPluSummary.Add(newPlu);
					}
				}

			}
			// The list is shown sorted by department, not in table order.
			m_aPluSummary.Sort(new PluSummaryComparer(PluListSortMode.ByDepartment, true));
		}

		/// <summary>
		/// Copies m_dataRow into the controls, chooses the schedule layout, builds the PLU list and
		/// applies the group-price and scale rules. The snapshot at the end is what later change
		/// checks compare against.
		/// </summary>
		private void EditCampaign_Load(object sender, System.EventArgs e)
		{
			try
			{
				numTextCampaignNo.NumValue = (int)m_tableCampaign.GetNumericValue(m_dataRow, SlpDef.SLPCPN_NUMBER);
				// The number range comes from the campaign table and replaces the designer's
				// maximum of 99.
				numTextCampaignNo.MaximumValue = (int)m_tableCampaign.MaxRecNo;
				numTextCampaignNo.MinimumValue = m_tableCampaign.MinRecNo;
				numTextCampaignNo.Enabled = m_bAllowRecNoChange;
				textBoxName.Text = m_tableCampaign.GetStringValue(m_dataRow, SlpDef.SLPCPN_NAME);
				textBoxName.MaxLength = 30;
			
				// Single day-of-week mode takes precedence over the multi-day setting checked in
				// the else branch.
				bool bDayOfWeek = SlpUtils.GetSetting(SlpSettingId.SlpSet_CampaignDayOfWeek);

				panelDate.Visible = !bDayOfWeek;
				if (bDayOfWeek)
				{
					// The day panel takes the place of the hidden date panel.
					panelDayOfWeek.Location = panelDate.Location;
				}

				panelDayOfWeek.Visible = bDayOfWeek;

				if (bDayOfWeek)
				{
					// Example: a stored 0 ticks every day, and a stored 3 selects index 2 in the
					// control.
					int nDayOfWeek = m_tableCampaign.GetNumericValue(m_dataRow, SlpDef.SLPCPN_DOFW1Plus6);
					if (nDayOfWeek == 0)
					{
						checkEveryDay.Checked = true; ;
						dayOfWeekCtrl1.Enabled = false;
						dayOfWeekCtrl1.DayOfWeek = 0;
					}
					else
					{
						checkEveryDay.Checked = false; ;
						dayOfWeekCtrl1.Enabled = true;
						// The stored day is the control's index plus 1, because 0 means every day.
						dayOfWeekCtrl1.DayOfWeek = nDayOfWeek - 1;
					}
					// Called directly so the day selector's enabled state matches the checkbox.
					checkEveryDay_CheckedChanged(null, null);
				}
				else if (SlpUtils.GetSetting(SlpSettingId.SlpSet_CampaignDayOfWeek3))
				{
					// Multi-day mode keeps the date panel visible and also shows the day panel and
					// the schedule type. panelTime is hidden because start and end times come from
					// the date panel's time pickers in this mode.
					panelDayOfWeek.Visible = true;
					panelScheduleType.Visible = true;
					panelTime.Visible = false;

					// Builds seven Y or N characters from consecutive day fields starting at
					// SLPCPN_SUN1, and only a stored 1 gives Y. Example: with only the first and
					// third fields set, the result is YNYNNNN.
					string sVal = "";
					for (int i = 0; i < 7; i++)
					{
						if (m_tableCampaign.GetNumericValue(m_dataRow, SlpDef.SLPCPN_SUN1 + i) == 1)
						{
							sVal += "Y";
						}
						else
						{
							sVal += "N";
						}
					}

					SetDayofWeek(sVal);

					// All seven days set is shown as "every day", and the individual day boxes are
					// then cleared.
					if (sVal == "YYYYYYY")
					{
						checkEveryDay.Checked = true;
					}

					if (checkEveryDay.Checked)
					{
						SetDayofWeek("NNNNNNN");
					}

					// The handler is detached so that checking the radio while loading does not
					// reset both dates to today through radioDailyWeekly_CheckedChanged.
					radioDailyWeekly.CheckedChanged -= radioDailyWeekly_CheckedChanged;

					if (!m_bIsAddNew)
					{
						if (m_tableCampaign.GetNumericValue(m_dataRow, SlpDef.SLPCPN_DailyPattern) == 0)
						{
							// Checking radioDate runs its handler, which ticks every day and
							// clears the individual day boxes loaded just above.
							radioDate.Checked = true;
						}
						else
						{
							// A nonzero DailyPattern means a daily or weekly schedule. Because the
							// handler is detached, the dates keep their stored values and are
							// locked here by hand.
							radioDailyWeekly.Checked = true;
							dateTimeStartDate.Enabled = false;
							dateTimeEndDate.Enabled = false;
						}
					}
					else
					{
						// A new campaign in this mode starts as a date schedule with the date
						// pickers disabled. Checking radioDate runs its handler, which enables
						// them again.
						dateTimeStartDate.Enabled = false;
						dateTimeEndDate.Enabled = false;
						checkEveryDay.Checked = true;
						radioDate.Checked = true;
					}
					radioDailyWeekly.CheckedChanged += radioDailyWeekly_CheckedChanged;
				}

				// Dates are read in every mode, so hidden pickers still hold the stored values.
				DateTime DateStart = m_tableCampaign.GetDateValue(m_dataRow, SlpDef.SLPCPN_SDATE);
				DateTime DateEnd = m_tableCampaign.GetDateValue(m_dataRow, SlpDef.SLPCPN_EDATE);
				dateTimeStartDate.Value = DateStart.Date;
				dateTimeEndDate.Value = DateEnd.Date;

				if (m_bIsAddNew)
				{
					// Only the time of day is used from these values. checkSave adds TimeOfDay to
					// the picked date, so a new campaign runs from 00:00:00 to 23:59:59.
					dateTimeStartTime.Value = new DateTime(1999, 1, 1, 0, 0, 0);
					dateTimeEndTime.Value = new DateTime(1999, 1, 1, 23, 59, 59);
				}
				else
				{
					dateTimeStartTime.Value = DateStart;
					dateTimeEndTime.Value = DateEnd;
				}
				// In single day-of-week mode, checkSave writes these pickers' full values back,
				// date part included.
				dateTimeDayOfWeekStart.Value = DateStart;
				dateTimeDayOfWeekEnd.Value = DateEnd;

				// An existing record is editable only when the client reports that PLU data can be
				// updated. A new record always is.
				buttonSave.Enabled = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TABLEID_PLU);
				buttonAddPlus.Enabled = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TABLEID_PLU);
				buttonDeletePlus.Enabled = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SLP_TABLEID_PLU);

				// These list options are set before InitCampPluColumns runs and before the list is
				// assigned.
				pluListCtrl1.m_bUseSaleMode = SlpUtils.GetSetting(SlpSettingId.SlpSet_UsePluSaleMode);
				pluListCtrl1.m_bIsCamp = true;
				pluListCtrl1.LinesPerItem = 2;

				pluListCtrl1.InitCampPluColumns();

				pluListCtrl1.m_bIsMultiSelect = true;

				// Must run before the group-price block below, which reads the first entry's sales
				// mode.
				BuildPluSummary();

				pluListCtrl1.ListPluSummary = m_aPluSummary;
				pluListCtrl1.SetFocusTo1stCtrl();

				pluListCtrl1.m_bUseGroupPrice = false;
				if(SlpUtils.GetSetting(SlpSettingId.SlpSet_UseCampaignGroupDiscount))
				{ 
					panelGroupPrice.Visible = true;
					numTextDiscount.Enabled = false;
					pluListCtrl1.m_bUseGroupPrice = checkGroupPrice.Checked;
				
					if ((int)m_tableCampaign.GetNumericValue(m_dataRow, SlpDef.SLPCPN_DTYPE) == 1)
					{
						// Changing the box raises CheckStateChanged, so its handler runs during
						// Load. It sets the discount type, rewrites PNUMBER and SPRICE on every
						// link row and refreshes the list. The discount value is filled only
						// afterwards.
						checkGroupPrice.Checked = true;
						numTextDiscount.NumValue = m_tableCampaign.GetNumericValue(m_dataRow, SlpDef.SLPCPN_DVALUE);
					}
					else
					{
						// The box starts unchecked, so this raises no event and the
						// group-discount-disabled message does not appear on load.
						checkGroupPrice.Checked = false;
					}

					// Group price stays disabled when the loaded PLUs have mixed sales modes. The
					// first PLU's mode becomes the list's mode.
					if (m_aPluSummary.Count > 0)
					{
						// Check if all plu sales modes are the same
						// If not, group price is not availble.
						m_bMulPluType = false;

						// Each entry is compared with the first, and one mismatch is enough.
						PluSummary pluSummary1 = (PluSummary)m_aPluSummary[0];
						foreach (PluSummary pluSummary in m_aPluSummary)
						{
							if (m_bMulPluType)
							{
								break; // Multi plu type is true
							}

							if (pluSummary1.m_nSalesMode != pluSummary.m_nSalesMode)
							{
								m_bMulPluType = true;
							}
						}

						checkGroupPrice.Enabled = !m_bMulPluType;

						// Set even when modes are mixed, in which case the list uses the first
						// PLU's mode.
						pluListCtrl1.m_npluSaleMode = ((PluSummary)m_aPluSummary[0]).m_nSalesMode;
					}
				}

				// Without an MDI parent the dialog is modal, so the button reads Close instead of
				// Back.
				buttonCancel.Text = (MdiParent == null) ? ResourceManage.GetString("&Close") : ResourceManage.GetString("&Back");
				buttonCancel.ButtonType = ((MdiParent == null) ? ButtonEx.ButtonTypes.Close : ButtonEx.ButtonTypes.Cancel);

				// The status of the connected scales decides whether the date and time pickers can
				// be edited and whether the planner is offered.
				SlpArrayList aScaleStatusList = null;
				m_SlpClient.GetScaleStatusList(out aScaleStatusList);
				bool bIsAllSc500 = false;
				bool bHaveSc500 = false;

				// bIsAllSc500 ends true only if every scale is a Net4 model. An empty status list
				// leaves it false.
				foreach (SlpScaleSts sc in aScaleStatusList)
				{
					if (SlpUtils.IsNet4Scale(sc.m_nModel))
					{
						bIsAllSc500 = true;
					}
					else
					{
						bIsAllSc500 = false;
						break;
					}
				}

				// bHaveSc500 is true when at least one scale is a Net4 model.
				foreach (SlpScaleSts sc in aScaleStatusList)
				{
					if (SlpUtils.IsNet4Scale(sc.m_nModel))
					{
						bHaveSc500 = true;
						break;
					}
				}

				// These checks can only disable a picker. A picker already disabled by the
				// schedule type stays disabled.
				if (dateTimeStartDate.Enabled)
				{
					dateTimeStartDate.Enabled = !bIsAllSc500;
				}

				if (dateTimeEndDate.Enabled)
				{
					dateTimeEndDate.Enabled = !bIsAllSc500;
				}

				if (dateTimeStartTime.Enabled)
				{
					dateTimeStartTime.Enabled = !bIsAllSc500;
				}

				if (dateTimeEndTime.Enabled)
				{
					dateTimeEndTime.Enabled = !bIsAllSc500;
				}

				// The planner button can be used only when at least one Net4 scale is present.
				if (bHaveSc500)
				{
					buttonPlanner.Enabled = true;
				}
				else
				{
					buttonPlanner.Enabled = false;
				}

				// Appends the database name to the caption.
				Text = Text + " - " + m_SlpClient.GetDBName;

				// This snapshot is the baseline that isModified compares against, so it must be
				// taken after every control has been filled.
				SetArrayList(OldData);

			}
			catch (Exception ex)
			{
				// On any failure the dialog stays open, showing the controls filled so far.
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
			}
		}

		/// <summary>
		/// Fires both when the radio is checked and when it is unchecked. Only the check does
		/// anything.
		/// </summary>
		private void radioDate_CheckedChanged(object sender, EventArgs e)
		{
			if (radioDate.Checked)
			{
				// A date schedule always counts as every day, and the checkbox is locked.
				checkEveryDay.Checked = true;
				// Called directly because setting Checked raises no event when the box is already
				// ticked. The day boxes must still be cleared and the day control disabled.
				checkEveryDay_CheckedChanged(null, null);
				checkEveryDay.Enabled = false;
				dateTimeStartDate.Enabled = true;
				dateTimeEndDate.Enabled = true;
			}
		}

		/// <summary>
		/// Load detaches this handler while it sets the radio, so opening a saved daily or weekly
		/// campaign keeps its stored dates.
		/// </summary>
		private void radioDailyWeekly_CheckedChanged(object sender, EventArgs e)
		{
			if (radioDailyWeekly.Checked)
			{
				checkEveryDay.Checked = true;
				checkEveryDay.Enabled = true;
				// Switching to daily or weekly resets both dates to today and locks them.
				dateTimeStartDate.Value = System.DateTime.Now;
				dateTimeEndDate.Value = System.DateTime.Now;
				dateTimeStartDate.Enabled = false;
				dateTimeEndDate.Enabled = false;
			}
		}

		/// <summary>
		/// Writes to the campaign row and to every link row at once. Leaving without saving does
		/// not undo these writes.
		/// </summary>
		private void checkGroupPrice_CheckStateChanged(object sender, EventArgs e)
		{
			if (checkGroupPrice.Checked)
			{
				numTextDiscount.Enabled = true;
				// The discount type is written to the data row at once, before Save. A later Back
				// still leaves the row changed.
				m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_DTYPE, 1);
				if (m_aPluSummary.Count > 0)
				{
					pluListCtrl1.m_npluSaleMode = ((PluSummary)m_aPluSummary[0]).m_nSalesMode;
				}

				// For each row every flag is checked, so when several flags are 14 the last one's
				// id is stored.
				foreach (DataRow dataRow in m_dataTableCampaignPlus.Rows)
				{
					foreach (SlpCampaignFlag flag in (ArrayList)(SlpClient.m_Setup.m_CampaignSettings.m_aCampaignFlags))
					{
						// Turning group discount on sets PNUMBER on every campaign row from the
						// flag that matches 14, and sets each special price to 0.
						if (flag.m_nUni7Flag == 14 || flag.m_nNET4Flag == 14)
						{
							m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_PNUMBER, flag.m_nId);
							m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_SPRICE, 0);
						}
					}

				}
			}
			else
			{
				// Turning the box off always shows this message.
				MessageBox.Show(ResourceManage.GetString(@"Group discount is disabled. If ""Group Price"" is used in existing campaign data it is changed to ""Special Price"" automatically."), SlpApp.theApp.sSoftName);
				m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_DTYPE, 0);
				m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_DVALUE, 0);
				pluListCtrl1.m_npluSaleMode = -1;
				foreach (DataRow dataRow in m_dataTableCampaignPlus.Rows)
				{
					// Turning group discount off copies the discount value into each row's special
					// price and sets PNUMBER to 1. This must run before line 1053 resets the
					// discount to 0.
					m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_PNUMBER, 1);
					m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_SPRICE, numTextDiscount.NumValue);
				}
				numTextDiscount.NumValue = 0;
				numTextDiscount.Enabled = false;
			}

			// The list picks up the new mode and repaints with the changed prices.
			pluListCtrl1.m_bUseGroupPrice = checkGroupPrice.Checked;
			pluListCtrl1.RefreshList();
		}

		/// <summary>
		/// Turns the saved and modified state into the final DialogResult that the caller reads.
		/// </summary>
		private void EditCampaign_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// The body runs only once per dialog, even if Closing is raised again.
				if (m_bIsClosing)
				{
					return;
				}

				// Set before the result checks, so the Ignore path also counts as handled.
				m_bIsClosing = true;

				// The Back button's designer result is Ignore. That path skips the saved-state
				// check.
				if (DialogResult == DialogResult.Ignore)
				{
					return;
				}

				// The result becomes OK only when a save succeeded and nothing changed afterwards.
				if (!m_bIsModified && !isModified() && m_bIsSave)
				{
					// Otherwise the result set by the button or handler that started the close is
					// kept. After an earlier successful Save with no later changes, a Cancel from
					// Back is turned into OK here.
					DialogResult = DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
			}
		}

		/// <summary>
		/// Maps one Y or N character of a seven-day string to 1 or 0, and a lower-case y also
		/// counts. Example: "NYNNNNN" gives 1 at index 1 and 0 at index 2.
		/// </summary>
		private int GetDayofWeek(string sval, int nIdx)
		{
			// An empty string reads as 0 for every day. Any other string must have at least nIdx +
			// 1 characters.
			if (sval == "") return 0;
			if (sval.Substring(nIdx, 1).ToUpper() == "Y")
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Null or empty input leaves the control unchanged.
		/// </summary>
		private void SetDayofWeek(string ss)
		{
			if (ss != null && ss != "")
			{
				dayOfWeekCtrl1.Value = ss;
			}
		}

		/// <summary>
		/// Lets the user pick PLUs, then adds a summary entry and a link row for each new one,
		/// keeping to the sales-mode rule while group discount is on.
		/// </summary>
		private void buttonAddPlus_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The list is already full once it holds nMaxPluCount entries (200), so no more
				// PLUs may be added.
				if (m_aPluSummary.Count > (nMaxPluCount - 1))
				{
					MessageBox.Show(ResourceManage.GetString("MsgMaxCampaignPlu"), SlpApp.theApp.sSoftName);
					return;
				}
				ArrayList SelectedPlus = null;

				using (SelectTablePlu dlgSelectPlu = new SelectTablePlu())
				{
					dlgSelectPlu.m_SlpClient = m_SlpClient;
					dlgSelectPlu.m_nSelectedPlu = 1;
					dlgSelectPlu.m_bIsMultiSelect = true;

					// The dialog receives the cap and the number of PLUs already listed.
					dlgSelectPlu.m_nMaxSelectCount = nMaxPluCount;
					dlgSelectPlu.m_sCountErrorMsg = ResourceManage.GetString("MsgMaxCampaignPlu");
					dlgSelectPlu.m_nSelectedCount = m_aPluSummary.Count;

					// With group discount on, the selector is given the list's sales mode, or -1
					// when the list is empty.
					if (checkGroupPrice.Visible && checkGroupPrice.Checked)
					{
						dlgSelectPlu.m_bCtrlSaleMode = true;
						if (m_aPluSummary.Count == 0)
						{
							dlgSelectPlu.m_nCtrlSaleMode = -1;
						}
						else
						{
							dlgSelectPlu.m_nCtrlSaleMode = ((PluSummary)m_aPluSummary[0]).m_nSalesMode;
						}

					}

					if (dlgSelectPlu.ShowDialog() != DialogResult.OK)
					{
						return;
					}
					else
					{
						// Holds PLU numbers, which are read below as long values.
						SelectedPlus = dlgSelectPlu.m_aSelectedPluNos;
					}
				}


				// The count before adding, used afterwards to select the first new entry.
				int nOldCount = m_aPluSummary.Count;

				int nCampNo = m_tableCampaign.GetNumericValue(m_dataRow, SlpDef.SLPCPN_NUMBER);

				foreach (long SelectedPluNo in SelectedPlus)
				{
					// Check current Campaign. Don't add Plu already list in now.
					// make sure a Plu can exist On Screen only ONE
					// This part is required as the An upgraded version of SM runing on an old DB will show campaignfailed in Groups[].CAMPAIGN list.
					// In which case, some PLUs will show up repeatedly in the Campaign table.
					bool bFound = false;
					foreach (PluSummary pluSummary in m_aPluSummary)
					{
						if (SelectedPluNo == pluSummary.m_nPluNo)
						{
							bFound = true;
							break;
						}
					}
					if (!bFound)
					{
						// A number with no summary is skipped and gets no link row.
						PluSummary newPlu = m_SlpClient.GetPluSummary(SelectedPluNo);

						if (newPlu != null)
						{
							// Just restrict one pricezone is alliwed to be group price mode
							if (checkGroupPrice.Visible && checkGroupPrice.Checked)
							{
								if (m_aPluSummary.Count == 0)
								{
									// The first PLU added to an empty group-price campaign sets
									// the sales mode that every later PLU must match.
									pluListCtrl1.m_npluSaleMode = newPlu.m_nSalesMode;
								}
								else
								{
									if (newPlu.m_nSalesMode != pluListCtrl1.m_npluSaleMode)
									{
										// A selected PLU whose sales mode differs from the list's
										// mode ends the whole loop. The remaining selections are
										// dropped, not just this one.
										break;
									}
								}
							}
							// A new PLU starts with its special price equal to its normal price.
							newPlu.m_nSecondPrice = newPlu.m_nPrice;
							m_aPluSummary.Add(newPlu);

							// check all plu sales mode
							m_bMulPluType = false;
							// Every entry, the new one included, is compared with the new PLU's
							// mode.
							foreach (PluSummary pluSummary in m_aPluSummary)
							{
								if (m_bMulPluType)
								{
									break;
								}

								if (newPlu.m_nSalesMode != pluSummary.m_nSalesMode)
								{
									m_bMulPluType = true;
								}
							}

							if (checkGroupPrice.Visible)
							{
								// Group price is offered only when every PLU shares one sales mode
								// and that mode is 0 or 1.
								if (m_bMulPluType || newPlu.m_nSalesMode != 0 && newPlu.m_nSalesMode != 1)
								{
									// Example: a single PLU with mode 2 disables the box even
									// though all modes match.
									checkGroupPrice.Enabled = false;
								}
								else
								{
									checkGroupPrice.Enabled = true;
								}
							}

							// SetDefaults fills the new row first, and the PLU number and prices
							// are then written over it.
							DataRow dataRow = m_dataTableCampaignPlus.NewRow();
							// The row is keyed to the campaign number as it was stored when the
							// dialog opened, not to any number edited since.
							m_tableCampaignPlus.SetDefaults(dataRow, nCampNo);
							m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_PLUNO, (int)SelectedPluNo);
							if (checkGroupPrice.Visible && checkGroupPrice.Checked)
							{
								m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_SPRICE, 0);
							}
							else
							{
								m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_SPRICE, newPlu.m_nPrice);
							}
							// GPRICE gets the normal price. SPRICE gets 0 under group discount and
							// the normal price otherwise.
							m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_GPRICE, newPlu.m_nPrice);

							if (checkGroupPrice.Visible && checkGroupPrice.Checked)
							{
								foreach (SlpCampaignFlag flag in (ArrayList)(SlpClient.m_Setup.m_CampaignSettings.m_aCampaignFlags))
								{
									if (flag.m_nUni7Flag == 14 || flag.m_nNET4Flag == 14)
									{
										// Every flag with value 14 writes PNUMBER, so when several
										// match, the last one wins.
										m_tableCampaignPlus.SetValue(dataRow, SlpDef.SLPPLUCPN_PNUMBER, flag.m_nId);
									}
								}
							}

							m_dataTableCampaignPlus.Rows.Add(dataRow);
						}

					}
				}

				// The list is reassigned only when entries were added, and the first new entry is
				// then selected.
				if (nOldCount < m_aPluSummary.Count)
				{
					pluListCtrl1.ListPluSummary = m_aPluSummary;
					pluListCtrl1.SelectedIdx = nOldCount;
				}

				if (nOldCount == m_aPluSummary.Count)
				{
					pluListCtrl1.SelectedIdx = 0;
				}

				// Set even when every selection was already listed and nothing was added.
				m_bIsModified = true;
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
			}
		}

		/// <summary>
		/// Removes the selected PLUs from both the summary list and the link table, then works out
		/// the sales-mode lock again from the PLUs that remain.
		/// </summary>
		private void buttonDeletePlus_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Every link row with the PLU number is deleted, so repeated rows for one PLU are
				// removed together.
				foreach (long nPluSelected in pluListCtrl1.SelectedPluNos)
				{
					foreach (PluSummary plu in m_aPluSummary)
					{
						if (nPluSelected == plu.m_nPluNo)
						{
							// Break right after Remove so the list is not enumerated again after
							// it has changed.
							m_aPluSummary.Remove(plu);
							break;
						}
					}

					// Walk backwards, because Delete on a row added in this session removes it
					// from the collection at once. Walking forwards would skip the next row.
					for (int i = m_dataTableCampaignPlus.Rows.Count - 1; i >= 0; i--)
					{
						DataRow dataRow = m_dataTableCampaignPlus.Rows[i];

						if (dataRow.RowState != DataRowState.Deleted)
						{
							if (m_tableCampaignPlus.GetNumericValue(dataRow, SlpDef.SLPPLUCPN_PLUNO) == nPluSelected)
							{
								dataRow.Delete();
							}
						}
					}
				}
				// AcceptChanges commits the deletions, so no row in the Deleted state stays
				// behind. The field getters and setters read every row without checking its state.
				m_dataTableCampaignPlus.AcceptChanges();

				// The selection is kept by PLU number across the list reassignment.
				long nPluSelected2 = pluListCtrl1.SelectedPluNo;
				pluListCtrl1.ListPluSummary = m_aPluSummary;
				pluListCtrl1.SelectedPluNo = nPluSelected2;
				m_bIsModified = true;

				// An empty list clears the sales-mode lock, so group price can be turned on again.
				if (m_aPluSummary.Count == 0)
				{
					m_bMulPluType = false;
					pluListCtrl1.m_npluSaleMode = -1;
					if (checkGroupPrice.Visible)
					{
						checkGroupPrice.Enabled = true;
					}
				}
				else
				{
					// Worked out again from the first remaining entry, because the removed PLUs
					// may have been the ones with a different mode.
					PluSummary pluSummary1 = (PluSummary)m_aPluSummary[0];
					m_bMulPluType = false;
					foreach (PluSummary pluSummary in m_aPluSummary)
					{
						if (m_bMulPluType)
						{ break; }/* Multi plu type is true*/
						if (pluSummary1.m_nSalesMode != pluSummary.m_nSalesMode)
						{
							m_bMulPluType = true;
						}
					}

					if (checkGroupPrice.Visible)
					{
						// The same rule as when adding: group price is enabled only for one shared
						// sales mode of 0 or 1.
						if (m_bMulPluType || pluSummary1.m_nSalesMode != 0 && pluSummary1.m_nSalesMode != 1)
						{
							checkGroupPrice.Enabled = false;
						}
						else
						{
							checkGroupPrice.Enabled = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
			}
		}

		/// <summary>
		/// Returns the text value of a link-row field for the list, taken from the first row with
		/// the PLU number. A missing PLU or a failure returns an empty string.
		/// </summary>
		private string getFieldValue2(long nPluNo, int nPriceZone, SlpField fieldDef)
		{
			string sRet = "";
			try
			{
				foreach (DataRow dataRow in m_dataTableCampaignPlus.Rows)
				{
					// Other price zones always read as empty.
					if (m_tableCampaignPlus.GetNumericValue(dataRow, SlpDef.SLPPLUCPN_PLUNO) == nPluNo && nPriceZone == 0)
					{
						return m_tableCampaignPlus.GetStringValue(dataRow, fieldDef.m_nId);
					}
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
			}

			return sRet;
		}

		/// <summary>
		/// Writes edited text into the first link row that has the PLU number.
		/// </summary>
		private void FieldModified2(long nPluNo, string sValue, int nPriceZone, SlpField fieldDef)
		{
			// Only price zone 0 has campaign rows, so edits in other zones are ignored.
			if (nPriceZone != 0) return;

			try
			{
				foreach (DataRow dataRow in m_dataTableCampaignPlus.Rows)
				{
					if (m_tableCampaignPlus.GetNumericValue(dataRow, SlpDef.SLPPLUCPN_PLUNO) == nPluNo)
					{
						m_tableCampaignPlus.SetValue(dataRow, fieldDef.m_nId, sValue);
						break;
					}
				}

				// Set even when no row had the PLU number, unlike in the numeric handler.
				m_bIsModified = true;
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
			}
		}

		/// <summary>
		/// Numeric counterpart of getFieldValue2. A missing PLU or a failure returns 0.
		/// </summary>
		private int pluListCtrl1_GetFieldValue(long nPluNo, int nPriceZone, SlpField fieldDef)
		{
			int nRet = 0;
			try
			{
				foreach (DataRow dataRow in m_dataTableCampaignPlus.Rows)
				{
					// Other price zones always read as 0.
					if (m_tableCampaignPlus.GetNumericValue(dataRow, SlpDef.SLPPLUCPN_PLUNO) == nPluNo && nPriceZone == 0)
					{
						return m_tableCampaignPlus.GetNumericValue(dataRow, fieldDef.m_nId);
					}
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
			}

			return nRet;
		}

		/// <summary>
		/// Writes an edited number into the first link row that has the PLU number. Nothing is
		/// marked modified when no row matches.
		/// </summary>
		private void pluListCtrl1_OnFieldModified(long nPluNo, int nValue, int nPriceZone, SlpField fieldDef)
		{
			if (nPriceZone != 0) return;

			try
			{
				foreach (DataRow dataRow in m_dataTableCampaignPlus.Rows)
				{
					if (m_tableCampaignPlus.GetNumericValue(dataRow, SlpDef.SLPPLUCPN_PLUNO) == nPluNo)
					{
						m_tableCampaignPlus.SetValue(dataRow, fieldDef.m_nId, nValue);
						m_bIsModified = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
			}
		}

		/// <summary>
		/// When this hidden button gets focus, the list moves to its next field.
		/// </summary>
		private void buttonHidden_Enter(object sender, System.EventArgs e)
		{
			pluListCtrl1.ScrollToNextField();
		}

		/// <summary>
		/// Also called directly from Load and radioDate_CheckedChanged so that the day control
		/// matches the box.
		/// </summary>
		private void checkEveryDay_CheckedChanged(object sender, EventArgs e)
		{
			if (checkEveryDay.Checked)
			{
				// Checking every day clears the individual day boxes so that no single day stays
				// selected underneath.
				foreach (Control con in dayOfWeekCtrl1.Controls)
				{
					if (con != null && con is CheckBoxEx)
					{
						((CheckBoxEx)con).Checked = false;
					}
				}
			}

			// The day control can be edited only while every day is unticked.
			dayOfWeekCtrl1.Enabled = !checkEveryDay.Checked;
		}

		/// <summary>
		/// Snapshots of the header values: OldData is the baseline from Load or the last save, and
		/// newData holds the current values.
		/// </summary>
		ArrayList OldData = new ArrayList();
		ArrayList newData = new ArrayList();

		/// <summary>
		/// Captures twelve header values. Changes to the PLU list and the group-price box are not
		/// part of this snapshot.
		/// </summary>
		private void SetArrayList(ArrayList arr)
		{
			// The order of entries must be the same in OldData and newData, because isModified
			// compares them by index.
			arr.Clear();

			arr.Add(numTextCampaignNo.NumValue);
			arr.Add(textBoxName.Text);
			arr.Add(dateTimeStartDate.Value);
			arr.Add(dateTimeStartTime.Value);
			arr.Add(dateTimeEndDate.Value);
			arr.Add(dateTimeEndTime.Value);
			arr.Add(dayOfWeekCtrl1.Value);
			arr.Add(checkEveryDay.Checked);
			arr.Add(dateTimeDayOfWeekStart.Value);
			arr.Add(dateTimeDayOfWeekEnd.Value);
			arr.Add(radioDate.Checked);
			arr.Add(radioDailyWeekly.Checked);
		}

		/// <summary>
		/// Refills newData from the controls and reports whether any value differs from OldData.
		/// Example: renaming the campaign changes the second entry, so the result is true.
		/// </summary>
		bool isModified()
		{
			SetArrayList(newData);

			if (newData == null || OldData == null)
			{
				return false;
			}

			for (int i = 0; i < newData.Count; i++)
			{
				// Values are compared with Equals on the boxed objects. A DateTime that differs
				// only in seconds counts as a change.
				if (!newData[i].Equals(OldData[i]))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// When there are changes, asks whether to save. Yes runs checkSave and closes with OK on
		/// success. No, or no changes at all, closes with Cancel.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if (m_bIsModified || isModified())
			{ 
				if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					//Save Action
					SetArrayList(newData);

					// If validation fails, the dialog stays open.
					if (checkSave())
					{	
						// The same bookkeeping as a successful Save, so Closing reports OK.
						m_bIsSave = true;
						m_bIsModified = false;
						SetArrayList(OldData);
						DialogResult = DialogResult.OK;
						this.Close();
					}
					else
					{
						// In a modal dialog the button's designer result would close the form
						// after this handler. None keeps it open so the input can be corrected.
						DialogResult = DialogResult.None;
					}

					return;
				}
			}

			// bIsCancel is set only when the dialog is left without saving.
			bIsCancel = true;
			DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Marks that closing has completed.
		/// </summary>
		private void EditCampaign_FormClosed(object sender, FormClosedEventArgs e)
		{
			m_bIsFormClosed = true;
		}


		/// <summary>
		/// Validates the schedule and writes the header fields into m_dataRow. Returns false after
		/// a validation message or an exception, and true otherwise.
		/// </summary>
		private bool checkSave()
		{
			try
			{
				DateTime StartDateTime;
				DateTime EndDateTime;

				// Visible in both day-of-week modes and hidden in plain date mode.
				if (panelDayOfWeek.Visible)
				{
					if (SlpUtils.GetSetting(SlpSettingId.SlpSet_CampaignDayOfWeek3))
					{
						string sDateVal = "";

						// Every day counts as all seven days only for the daily or weekly type.
						// For a date schedule, the day control's own value is stored.
						if (checkEveryDay.Checked && !radioDate.Checked)
						{
							sDateVal = "YYYYYYY";
						}
						else
						{
							sDateVal = dayOfWeekCtrl1.Value;
						}

						// Example: "NYNNNNN" stores 1 in SLPCPN_MON1 and 0 in the other six day
						// fields.
						m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_SUN1, GetDayofWeek(sDateVal, 0));
						m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_MON1, GetDayofWeek(sDateVal, 1));
						m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_TUE1Plus1, GetDayofWeek(sDateVal, 2));
						m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_WED1Plus2, GetDayofWeek(sDateVal, 3));
						m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_THU1Plus3, GetDayofWeek(sDateVal, 4));
						m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_FRI1Plus4, GetDayofWeek(sDateVal, 5));
						m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_SAT1Plus5, GetDayofWeek(sDateVal, 6));

						StartDateTime = dateTimeStartDate.Value.Date;
						EndDateTime = dateTimeEndDate.Value.Date;
						// The date comes from one picker and the time from another. For example, a
						// date picked as the 5th plus a time of 08:30 gives the 5th at 08:30.
						StartDateTime += dateTimeStartTime.Value.TimeOfDay;
						EndDateTime += dateTimeEndTime.Value.TimeOfDay;

						// Uses the same coding that Load reads: 0 for a date schedule, 1 for daily
						// or weekly.
						if (radioDate.Checked)
						{
							m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_DailyPattern, 0);
						}
						else
						{
							m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_DailyPattern, 1);
						}
					}
					else
					{
						// In plain day-of-week mode, the time pickers hold the whole stored start
						// and end values.
						StartDateTime = dateTimeDayOfWeekStart.Value;
						EndDateTime = dateTimeDayOfWeekEnd.Value;
					}
				}
				else
				{
					StartDateTime = dateTimeStartDate.Value.Date;
					EndDateTime = dateTimeEndDate.Value.Date;

					StartDateTime += dateTimeStartTime.Value.TimeOfDay;
					EndDateTime += dateTimeEndTime.Value.TimeOfDay;
				}

				// Start must come before end only when the day-of-week panel is hidden. The
				// day-of-week modes skip this check.
				if (!panelDayOfWeek.Visible && StartDateTime >= EndDateTime)
				{
					MessageBox.Show(ResourceManage.GetString("MsgBadStartEndTime"), SlpApp.theApp.sSoftName);
					return false;
				}

				// SC501 Campaign Plu limit is 200
				if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SlpModel_SC500) ||
					(SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SlpModel_WM5000)
					&& SlpUtils.IsWm4000(SlpScaleModel.SlpModel_WM5000)))
				{
					// The 200-PLU limit is checked only when one of these scale system types
					// exists.
					if (pluListCtrl1.ListPluSummary.Count > nMaxPluCount)
					{
						// The PLU limit message stops the save before anything is written.
						MessageBox.Show(ResourceManage.GetString("MsgOverMaxPlu"), SlpApp.theApp.sSoftName);
						return false;
					}
				}

				// Fields are written to the data row only after validation has passed. A rejected
				// save leaves the number, name and dates as they were.
				m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_NUMBER, numTextCampaignNo.NumValue);
				// Link rows added earlier keep the number read when they were added. This method
				// does not rewrite them.
				m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_NAME, textBoxName.Text);

				m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_SDATE, StartDateTime);
				m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_EDATE, EndDateTime);




				if (checkGroupPrice.Visible && checkGroupPrice.Checked)
				{
					// The discount value is written only while group discount is on. Turning it
					// off already zeroed the value at line 1046.
					m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_DVALUE, numTextDiscount.NumValue);
				}

				// Written in every mode: 0 for every day, otherwise the control's index plus 1.
				// Example: index 3 stores 4.
				int nDayOfWeek = 0;

				if (checkEveryDay.Checked)
				{
					nDayOfWeek = 0;
				}
				else
				{
					nDayOfWeek = dayOfWeekCtrl1.DayOfWeek + 1;
				}

				m_tableCampaign.SetValue(m_dataRow, SlpDef.SLPCPN_DOFW1Plus6, nDayOfWeek);

			}
			catch (Exception ex)
			{
				SlpClient.m_EventLog.LogException(ex);
				ClientUtils.ShowErrorMessage(SlpErrCode.SLPERR_SYSTEM_ERR, ex.Message);
				// An exception counts as a failed save, so the callers keep the dialog open.
				return false;
			}

			return true;
		}

		/// <summary>
		/// This button's designer result is OK, so a modal dialog closes after this handler unless
		/// a failed check sets None.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SetArrayList(newData);

			if (checkSave())
			{	
				m_bIsSave = true;
				m_bIsModified = false;
				// The current values become the new baseline, so a later Back finds no changes.
				SetArrayList(OldData);
            }
			else
			{
				DialogResult = DialogResult.None;
			}

		}

		private void EditCampaign_Shown(object sender, EventArgs e)
		{
			// Runs after Load has given focus to the list, and moves focus to the number box.
			numTextCampaignNo.Focus();
		}

		/// <summary>
		/// Opens the planner table for adding, editing and deleting, linked to the campaign number
		/// in the box.
		/// </summary>
		private void buttonPlanner_Click(object sender, EventArgs e)
		{
			using (SelectTablePlanner dlgTableSelect = new SelectTablePlanner())
			{
				DataTable table = null;
				dlgTableSelect.m_nSelectMode = SelectionListMode.SelectAddEditDelete;
				dlgTableSelect.m_SlpClient = m_SlpClient;
				dlgTableSelect.m_table =
					m_SlpClient.GetTable(SlpDataTableId.SLP_TABLEID_PLANNER);
				// Get fills table from the planner table object before the table is passed to the
				// dialog.
				dlgTableSelect.m_table.Get(out table);
				dlgTableSelect.m_dataTable = table;
				// The planner receives the number currently typed in, which may not be saved yet.
				dlgTableSelect.m_nTransferNo = numTextCampaignNo.NumValue;
				dlgTableSelect.m_bIsCompaignTranfer = true;
				dlgTableSelect.ShowDialog();
			}
		}


	}
}
