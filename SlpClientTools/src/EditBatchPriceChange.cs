/*
 * Edits one batch price change schedule row and the per-PLU, per-zone child rows that say which
 * prices and sales modes it changes, and can send the change to the scales. Callers set the public
 * data fields (client, both table wrappers, both DataTables, the schedule row and m_bIsNew) before
 * the form loads, because Load reads them straight away. Load fills the controls from the row,
 * copies it into a snapshot, and builds the PLU summary list that pluListCtrl1 shows. The list
 * then pulls cell values through the GetFieldValue and GetDisplayString callbacks and pushes edits
 * through OnFieldModified, which writes straight into the child rows. GetEnteredValues copies the
 * controls back into the row and validates the times, and SaveChanges writes both tables; Send,
 * the Save button and a Yes at the close prompt all go through SaveChanges.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Edits a batch price change schedule and the PLUs it changes.
	/// </summary>
	public class EditBatchPriceChange : UI.WinControls.FormEx
	{
		private Teltavik.Slp.UI.WinControls.LabelEx label1;
		private System.Windows.Forms.Panel panel1;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.Panel panel2;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label3;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioPermanent;
		private Teltavik.Slp.UI.WinControls.RadioButtonEx radioTemporary;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label6;
		private System.Windows.Forms.DateTimePicker dateTimeEndDate;
		private System.Windows.Forms.DateTimePicker dateTimeEndTime;
		private Teltavik.Slp.UI.WinControls.LabelEx label7;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonSend;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonAddPlus;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonDeletePlus;
		private Teltavik.Slp.UI.WinControls.CheckBoxEx checkBoxEnable;
		private Teltavik.Slp.UI.WinControls.ComboBoxEx comboScheduleType;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label4;
		private System.Windows.Forms.DateTimePicker dateTimeStartDate;
		private System.Windows.Forms.DateTimePicker dateTimeStartTime;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label5;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonResetStatus;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx label8;
		private Teltavik.Slp.UI.WinControls.LabelTitleEx labelStatus;
		private DayOfWeekCtrl dayOfWeekStart;
		private DayOfWeekCtrl dayOfWeekEnd;
		private PluListCtrl pluListCtrl1;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
		private Teltavik.Slp.UI.WinControls.ButtonEx button1;
		private Teltavik.Slp.UI.WinControls.ButtonEx buttonBulkChange;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Set only by the FormClosed handler, so an owner that keeps a reference to this form can
		/// check through IsFormClosed whether it has closed.
		/// </summary>
		private bool m_bIsFormClosed = false;		
		public bool IsFormClosed
		{
			get { return(m_bIsFormClosed); }
		}
		/// <summary>
		/// Shared by reference with pluListCtrl1 through ListPluSummary and holds one PluSummary
		/// per PLU. The add and remove handlers change it in place and then assign it to the
		/// control again so that the control reloads.
		/// </summary>
		public ArrayList m_aPluSummary = new ArrayList();
		/// <summary>
		/// The full localized list of schedule types in ScheduleRepeatType order, copied from the
		/// combo in Load. RefreshScheduleTypeCombo refills the combo from this list.
		/// </summary>
		private ArrayList m_aScheduleTypes = new ArrayList();
		/// <summary>
		/// Price zone values that the current client may not display, computed in Load and handed
		/// to pluListCtrl1.
		/// </summary>
		private ArrayList m_aDisabledList = new ArrayList();

		/// <summary>
		/// The combo items are localized here in the constructor, so when Load copies them into
		/// m_aScheduleTypes it copies translated strings, and every refill of the combo shows
		/// localized text.
		/// </summary>
		public EditBatchPriceChange()
		{
			InitializeComponent();
			ResourceManage.ChangeControlText(this.Controls);
			// The designer items are replaced with their localized strings. The order is kept,
			// because index order is meaningful.
			for(int i = 0; i < comboScheduleType.Items.Count; i++)
				comboScheduleType.Items[i] = ResourceManage.GetString(comboScheduleType.Items[i].ToString());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditBatchPriceChange));
			this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonSend = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonAddPlus = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonDeletePlus = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonBulkChange = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBoxEnable = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
			this.textName = new System.Windows.Forms.TextBox();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelStatus = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.radioPermanent = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.radioTemporary = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
			this.buttonResetStatus = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panel4 = new System.Windows.Forms.Panel();
			this.comboScheduleType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panel3 = new System.Windows.Forms.Panel();
			this.dayOfWeekEnd = new Teltavik.Slp.SlpClientTools.DayOfWeekCtrl();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.dateTimeStartTime = new System.Windows.Forms.DateTimePicker();
			this.dateTimeEndTime = new System.Windows.Forms.DateTimePicker();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.dayOfWeekStart = new Teltavik.Slp.SlpClientTools.DayOfWeekCtrl();
			this.dateTimeStartDate = new System.Windows.Forms.DateTimePicker();
			this.dateTimeEndDate = new System.Windows.Forms.DateTimePicker();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelEx();
			this.pluListCtrl1 = new Teltavik.Slp.SlpClientTools.PluListCtrl();
			this.button1 = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonSave
			// 
			this.buttonSave.BackImage = null;
			this.buttonSave.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
			this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
			this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSave.Location = new System.Drawing.Point(8, 5);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(62, 30);
			this.buttonSave.TabIndex = 0;
			this.buttonSave.Text = "&Save";
			this.buttonSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.BackImage = null;
			this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
			this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonClose.Location = new System.Drawing.Point(678, 5);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(62, 30);
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "&Back";
			this.buttonClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonClose.UseVisualStyleBackColor = false;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonSend
			// 
			this.buttonSend.BackImage = null;
			this.buttonSend.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Comms;
			this.buttonSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonSend.Image = ((System.Drawing.Image)(resources.GetObject("buttonSend.Image")));
			this.buttonSend.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonSend.Location = new System.Drawing.Point(76, 5);
			this.buttonSend.Name = "buttonSend";
			this.buttonSend.Size = new System.Drawing.Size(62, 30);
			this.buttonSend.TabIndex = 1;
			this.buttonSend.Text = "Sen&d Now";
			this.buttonSend.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonSend.UseVisualStyleBackColor = false;
			this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
			// 
			// buttonAddPlus
			// 
			this.buttonAddPlus.BackImage = null;
			this.buttonAddPlus.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Add;
			this.buttonAddPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonAddPlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddPlus.Image")));
			this.buttonAddPlus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAddPlus.Location = new System.Drawing.Point(144, 5);
			this.buttonAddPlus.Name = "buttonAddPlus";
			this.buttonAddPlus.Size = new System.Drawing.Size(62, 30);
			this.buttonAddPlus.TabIndex = 2;
			this.buttonAddPlus.Text = "&Add PLUs";
			this.buttonAddPlus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonAddPlus.UseVisualStyleBackColor = false;
			this.buttonAddPlus.Click += new System.EventHandler(this.buttonAddPlus_Click);
			// 
			// buttonDeletePlus
			// 
			this.buttonDeletePlus.BackImage = null;
			this.buttonDeletePlus.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Remove;
			this.buttonDeletePlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonDeletePlus.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeletePlus.Image")));
			this.buttonDeletePlus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDeletePlus.Location = new System.Drawing.Point(212, 5);
			this.buttonDeletePlus.Name = "buttonDeletePlus";
			this.buttonDeletePlus.Size = new System.Drawing.Size(62, 30);
			this.buttonDeletePlus.TabIndex = 3;
			this.buttonDeletePlus.Text = "&Remove PLUs";
			this.buttonDeletePlus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonDeletePlus.UseVisualStyleBackColor = false;
			this.buttonDeletePlus.Click += new System.EventHandler(this.buttonDeletePlus_Click);
			// 
			// buttonBulkChange
			// 
			this.buttonBulkChange.BackImage = null;
			this.buttonBulkChange.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
			this.buttonBulkChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonBulkChange.Image = ((System.Drawing.Image)(resources.GetObject("buttonBulkChange.Image")));
			this.buttonBulkChange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonBulkChange.Location = new System.Drawing.Point(279, 5);
			this.buttonBulkChange.Name = "buttonBulkChange";
			this.buttonBulkChange.Size = new System.Drawing.Size(62, 30);
			this.buttonBulkChange.TabIndex = 3;
			this.buttonBulkChange.Text = "&Bulk Price Change";
			this.buttonBulkChange.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.buttonBulkChange.UseVisualStyleBackColor = false;
			this.buttonBulkChange.Click += new System.EventHandler(this.buttonBulkChange_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.RoyalBlue;
			this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label1.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.AddSmooth;
			this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label1.ImageSize = new System.Drawing.Size(0, 0);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label1.Location = new System.Drawing.Point(8, 39);
			this.label1.Name = "label1";
			this.label1.NormalMessage = null;
			this.label1.Size = new System.Drawing.Size(732, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Schedule";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.Beige;
			this.panel1.Controls.Add(this.checkBoxEnable);
			this.panel1.Controls.Add(this.textName);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel1.Location = new System.Drawing.Point(7, 59);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(732, 28);
			this.panel1.TabIndex = 1;
			this.panel1.Tag = "exception";
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.checkBoxEnable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.checkBoxEnable.Location = new System.Drawing.Point(351, 5);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(74, 20);
			this.checkBoxEnable.TabIndex = 2;
			this.checkBoxEnable.Text = "Enable?";
			// 
			// textName
			// 
			this.textName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textName.Location = new System.Drawing.Point(63, 5);
			this.textName.MaxLength = 60;
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(258, 21);
			this.textName.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Beige;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label2.Location = new System.Drawing.Point(0, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 20);
			this.label2.TabIndex = 0;
			this.label2.Tag = "exception";
			this.label2.Text = "Name";
			// 
			// panel2
			// 
			this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel2.Controls.Add(this.label8);
			this.panel2.Controls.Add(this.labelStatus);
			this.panel2.Controls.Add(this.radioPermanent);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.radioTemporary);
			this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel2.Location = new System.Drawing.Point(7, 88);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(732, 28);
			this.panel2.TabIndex = 2;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(299, 7);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(62, 20);
			this.label8.TabIndex = 8;
			this.label8.Text = "Status";
			// 
			// labelStatus
			// 
			this.labelStatus.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelStatus.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelStatus.Location = new System.Drawing.Point(367, 7);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(352, 20);
			this.labelStatus.TabIndex = 7;
			// 
			// radioPermanent
			// 
			this.radioPermanent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioPermanent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioPermanent.Location = new System.Drawing.Point(61, 4);
			this.radioPermanent.Name = "radioPermanent";
			this.radioPermanent.Size = new System.Drawing.Size(104, 20);
			this.radioPermanent.TabIndex = 0;
			this.radioPermanent.Text = "Permanent";
			this.radioPermanent.CheckedChanged += new System.EventHandler(this.radioPermanent_CheckedChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(0, 6);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "Type";
			// 
			// radioTemporary
			// 
			this.radioTemporary.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.radioTemporary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioTemporary.Location = new System.Drawing.Point(171, 4);
			this.radioTemporary.Name = "radioTemporary";
			this.radioTemporary.Size = new System.Drawing.Size(110, 20);
			this.radioTemporary.TabIndex = 1;
			this.radioTemporary.Text = "Temporary";
			this.radioTemporary.CheckedChanged += new System.EventHandler(this.radioTemporary_CheckedChanged);
			// 
			// buttonResetStatus
			// 
			this.buttonResetStatus.BackColor = System.Drawing.SystemColors.Control;
			this.buttonResetStatus.BackImage = null;
			this.buttonResetStatus.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Reset;
			this.buttonResetStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonResetStatus.Image = ((System.Drawing.Image)(resources.GetObject("buttonResetStatus.Image")));
			this.buttonResetStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonResetStatus.Location = new System.Drawing.Point(347, 5);
			this.buttonResetStatus.Name = "buttonResetStatus";
			this.buttonResetStatus.Size = new System.Drawing.Size(62, 30);
			this.buttonResetStatus.TabIndex = 2;
			this.buttonResetStatus.Text = "Reset &Status";
			this.buttonResetStatus.UseVisualStyleBackColor = false;
			this.buttonResetStatus.Click += new System.EventHandler(this.buttonResetStatus_Click);
			// 
			// panel4
			// 
			this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel4.BackColor = System.Drawing.Color.Beige;
			this.panel4.Controls.Add(this.comboScheduleType);
			this.panel4.Controls.Add(this.label4);
			this.panel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel4.Location = new System.Drawing.Point(7, 117);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(732, 28);
			this.panel4.TabIndex = 3;
			this.panel4.Tag = "exception";
			// 
			// comboScheduleType
			// 
			this.comboScheduleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboScheduleType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.comboScheduleType.ItemHeight = 15;
			this.comboScheduleType.Items.AddRange(new object[] {
            "Send manually",
            "Schedule for sending once",
            "Schedule for daily sending",
            "Schedule for weekly sending"});
			this.comboScheduleType.Location = new System.Drawing.Point(99, 3);
			this.comboScheduleType.Name = "comboScheduleType";
			this.comboScheduleType.Size = new System.Drawing.Size(225, 23);
			this.comboScheduleType.TabIndex = 0;
			this.comboScheduleType.SelectedIndexChanged += new System.EventHandler(this.comboScheduleType_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Beige;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(0, 6);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(95, 15);
			this.label4.TabIndex = 4;
			this.label4.Tag = "exception";
			this.label4.Text = "Schedule";
			// 
			// panel3
			// 
			this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel3.Controls.Add(this.dayOfWeekEnd);
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.dateTimeStartTime);
			this.panel3.Controls.Add(this.dateTimeEndTime);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.dayOfWeekStart);
			this.panel3.Controls.Add(this.dateTimeStartDate);
			this.panel3.Controls.Add(this.dateTimeEndDate);
			this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel3.Location = new System.Drawing.Point(7, 146);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(732, 30);
			this.panel3.TabIndex = 4;
			// 
			// dayOfWeekEnd
			// 
			this.dayOfWeekEnd.DayOfWeek = -1;
			this.dayOfWeekEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dayOfWeekEnd.Location = new System.Drawing.Point(318, -1);
			this.dayOfWeekEnd.MultiSelect = true;
			this.dayOfWeekEnd.Name = "dayOfWeekEnd";
			this.dayOfWeekEnd.Size = new System.Drawing.Size(124, 32);
			this.dayOfWeekEnd.TabIndex = 3;
			this.dayOfWeekEnd.Value = "NNNNNNN";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(0, 7);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 15);
			this.label5.TabIndex = 5;
			this.label5.Text = "Start";
			// 
			// dateTimeStartTime
			// 
			this.dateTimeStartTime.CustomFormat = "HH:mm";
			this.dateTimeStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeStartTime.Location = new System.Drawing.Point(200, 5);
			this.dateTimeStartTime.Name = "dateTimeStartTime";
			this.dateTimeStartTime.ShowUpDown = true;
			this.dateTimeStartTime.Size = new System.Drawing.Size(56, 21);
			this.dateTimeStartTime.TabIndex = 2;
			// 
			// dateTimeEndTime
			// 
			this.dateTimeEndTime.CustomFormat = "HH:mm";
			this.dateTimeEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEndTime.Location = new System.Drawing.Point(461, 5);
			this.dateTimeEndTime.Name = "dateTimeEndTime";
			this.dateTimeEndTime.ShowUpDown = true;
			this.dateTimeEndTime.Size = new System.Drawing.Size(56, 21);
			this.dateTimeEndTime.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(272, 7);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 15);
			this.label6.TabIndex = 0;
			this.label6.Text = "End";
			// 
			// dayOfWeekStart
			// 
			this.dayOfWeekStart.DayOfWeek = -1;
			this.dayOfWeekStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dayOfWeekStart.Location = new System.Drawing.Point(56, -1);
			this.dayOfWeekStart.MultiSelect = true;
			this.dayOfWeekStart.Name = "dayOfWeekStart";
			this.dayOfWeekStart.Size = new System.Drawing.Size(122, 32);
			this.dayOfWeekStart.TabIndex = 1;
			this.dayOfWeekStart.Value = "NNNNNNN";
			// 
			// dateTimeStartDate
			// 
			this.dateTimeStartDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeStartDate.Location = new System.Drawing.Point(56, 5);
			this.dateTimeStartDate.Name = "dateTimeStartDate";
			this.dateTimeStartDate.Size = new System.Drawing.Size(144, 21);
			this.dateTimeStartDate.TabIndex = 0;
			// 
			// dateTimeEndDate
			// 
			this.dateTimeEndDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.dateTimeEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimeEndDate.Location = new System.Drawing.Point(318, 5);
			this.dateTimeEndDate.Name = "dateTimeEndDate";
			this.dateTimeEndDate.Size = new System.Drawing.Size(143, 21);
			this.dateTimeEndDate.TabIndex = 4;
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label7.BackColor = System.Drawing.Color.RoyalBlue;
			this.label7.BaseColor = System.Drawing.Color.MidnightBlue;
			this.label7.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.AddSmooth;
			this.label7.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.HighlightColor = System.Drawing.Color.AliceBlue;
			this.label7.ImageSize = new System.Drawing.Size(0, 0);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.KeynoteColor = System.Drawing.Color.MidnightBlue;
			this.label7.Location = new System.Drawing.Point(7, 178);
			this.label7.Name = "label7";
			this.label7.NormalMessage = null;
			this.label7.Size = new System.Drawing.Size(732, 20);
			this.label7.TabIndex = 7;
			this.label7.Text = "PLUs";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pluListCtrl1
			// 
			this.pluListCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pluListCtrl1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.pluListCtrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.pluListCtrl1.ListPluSummary = null;
			this.pluListCtrl1.Location = new System.Drawing.Point(8, 201);
			this.pluListCtrl1.Name = "pluListCtrl1";
			this.pluListCtrl1.SearchDeptCode = -1;
			this.pluListCtrl1.SearchGroupCode = -1;
			this.pluListCtrl1.SearchString = "";
			this.pluListCtrl1.SelectedIdx = 0;
			this.pluListCtrl1.SelectedPluNo = ((long)(0));
			this.pluListCtrl1.SelectedPosCode = ((long)(0));
			this.pluListCtrl1.Size = new System.Drawing.Size(733, 462);
			this.pluListCtrl1.TabIndex = 5;
			this.pluListCtrl1.GetFieldValue += new Teltavik.Slp.SlpClientTools.PluListCtrl.GetFieldValueDelegate(this.pluListCtrl1_GetFieldValue);
			this.pluListCtrl1.OnFieldModified += new Teltavik.Slp.SlpClientTools.PluListCtrl.OnFieldModifiedDelegate(this.pluListCtrl1_OnFieldModified);
			this.pluListCtrl1.GetDisplayString += new Teltavik.Slp.SlpClientTools.PluListCtrl.GetDisplayStringDelegate(this.pluListCtrl1_GetDisplayString);
			// 
			// button1
			// 
			this.button1.BackImage = null;
			this.button1.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Button;
			this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button1.Location = new System.Drawing.Point(589, 47);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(53, 19);
			this.button1.TabIndex = 6;
			this.button1.Text = "buttonHidden";
			this.button1.UseVisualStyleBackColor = false;
			this.button1.Enter += new System.EventHandler(this.button1_Enter);
			// 
			// EditBatchPriceChange
			// 
			this.AcceptButton = this.buttonAddPlus;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(749, 667);
			this.Controls.Add(this.buttonResetStatus);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonBulkChange);
			this.Controls.Add(this.buttonDeletePlus);
			this.Controls.Add(this.buttonAddPlus);
			this.Controls.Add(this.buttonSend);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pluListCtrl1);
			this.Controls.Add(this.button1);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(755, 695);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(755, 695);
			this.Name = "EditBatchPriceChange";
			this.ShowInTaskbar = false;
			this.Text = "Batch Price Change";
			this.Load += new System.EventHandler(this.EditBatchPriceChange_Load);
			this.Shown += new System.EventHandler(this.EditBatchPriceChange_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditBatchPriceChange_FormClosed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditBatchPriceChange_Closing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Appends to m_aPluSummary without clearing it, so entries already present stay and only
		/// unlisted PLUs are added. Load calls it after the list columns are set up. Child row
		/// columns are read by position: column 1 as the PLU number and column 3 as the second
		/// price. The duplicate check scans the whole list once for each child row.
		/// </summary>
		void BuildPluSummary()
		{
			// While the change is in progress, column 5 of the PLU row is shown as the current
			// price.
			bool bInProgress = m_tablePriceChanges.IsInProgress(m_dataRow);
			foreach (DataRow row in m_dataTablePriceChangePlus.Rows)
			{
				int nPluNo = m_tablePriceChangePlus.GetNumericValue(row, 1);
				bool bPluFound = false;
				// One PLU can have several rows, one per price zone, but it gets only one summary
				// entry.
				foreach (PluSummary pluSummary in m_aPluSummary)
					if (nPluNo == pluSummary.m_nPluNo)
					{
						bPluFound = true;
						break;
					}
				if (!bPluFound)
				{
					// A PLU for which the client returns no summary gets no list entry, although
					// its child rows stay in the table.
					PluSummary aPluSummary = m_SlpClient.GetPluSummary(nPluNo);
					if (aPluSummary != null)
					{
						// When a PLU has several zone rows, the second price comes from whichever
						// of its rows comes first in the table.
						aPluSummary.m_nSecondPrice 
							= m_tablePriceChangePlus.GetNumericValue(row, 3);
						if (bInProgress)
							aPluSummary.m_nPrice = m_tablePriceChangePlus.GetNumericValue(row, 5);
						m_aPluSummary.Add(aPluSummary);
					}
				}
			}
			// The list is kept sorted by formatted PLU number.
			m_aPluSummary.Sort(new PluSummaryComparer(PluListSortMode.ByFormattedPluNo, true));
		}

		/// <summary>
		/// The DataTable that holds m_dataRow. SaveChanges writes it through Update, Load takes the
		/// snapshot row from it with NewRow, and Send replaces it with the freshly read table.
		/// </summary>
		public DataTable m_dataTablePriceChanges;
		public SlpClient m_SlpClient;
		/// <summary>
		/// The wrapper used for every read and write of the child rows in
		/// m_dataTablePriceChangePlus.
		/// </summary>
		public SlpDbTable m_tablePriceChangePlus;
		public PriceChangeTable m_tablePriceChanges;
		/// <summary>
		/// The schedule row being edited. Controls are loaded from it and written back to it, and
		/// Send swaps in a reread copy.
		/// </summary>
		public DataRow m_dataRow;
		public DataTable m_dataTablePriceChangePlus;
		/// <summary>
		/// Filled by RefreshPriceZoneData. Each table maps a PLU number, boxed as long, to a
		/// Hashtable from price zone to the stored price or sales mode. Load builds them only when
		/// price zones are enabled.
		/// </summary>
		public Hashtable m_htZoneDataPrice;
		public Hashtable m_htZoneDataMode;
		/// <summary>
		/// Decides whether Save is always allowed and whether a save is logged as an addition.
		/// SaveChanges clears it after the first save.
		/// </summary>
		public bool m_bIsNew;
		/// <summary>
		/// The PLU field definitions for sales mode and price. Load looks them up, and they are
		/// passed to GetZoneValue so that it picks the matching zone table.
		/// </summary>
		private SlpField m_fieldSaleMode;
		private SlpField m_fieldPrice;
		/// <summary>
		/// A snapshot of m_dataRow, taken in Load and refreshed after each save and each successful
		/// send. IsRowModified compares the live row against it.
		/// </summary>
		private DataRow m_initDataRow;
		/// <summary>
		/// A sticky dirty flag. PLU edits, additions, removals, bulk changes and row differences
		/// found by GetEnteredValues set it, and only SaveChanges clears it.
		/// </summary>
		private bool m_bIsModified;
		/// <summary>
		/// Set after Send rereads the row. SaveIfModified uses it to offer deleting a new manual
		/// change that was sent but not otherwise edited.
		/// </summary>
		private bool m_bIsSent;

		/// <summary>
		/// Rebuilds the combo items from m_aScheduleTypes to match the Permanent or Temporary
		/// choice and the stand-alone flag, then restores the previous selection if it still fits.
		/// Example: a temporary change that is not stand-alone, with Daily (2) selected, gets four
		/// items and keeps index 2. A stand-alone temporary change gets only the manual item and
		/// falls back to index 0.
		/// </summary>
		private void RefreshScheduleTypeCombo()
		{
			// Read the index before Clear, because Clear resets the selection.
			int nSelectedIndex = comboScheduleType.SelectedIndex;
			comboScheduleType.Items.Clear();
			if (radioTemporary.Checked)
			{
				if (theApp.m_bStandAlone)
					comboScheduleType.Items.Add(m_aScheduleTypes[0]);
				else
					foreach (object o in m_aScheduleTypes)
						comboScheduleType.Items.Add(o);
			}
			else
			{
				// A permanent change offers only manual and one-off sending. A temporary change
				// offers all four types, or only manual when stand-alone.
				if (m_aScheduleTypes.Count >= 2)
				{
					comboScheduleType.Items.Add(m_aScheduleTypes[0]);
					if (!theApp.m_bStandAlone)
						comboScheduleType.Items.Add(m_aScheduleTypes[1]);
				}
			}
			// The list may have shrunk. For example, Weekly (3) followed by a switch to Permanent
			// leaves two items, so the selection falls back to 0.
			if (nSelectedIndex < 0 || nSelectedIndex >= comboScheduleType.Items.Count)
				nSelectedIndex = 0;
			comboScheduleType.SelectedIndex = nSelectedIndex;
		}

		/// <summary>
		/// Shows, hides, enables and places the date, time and weekday pickers for the current type
		/// and schedule, then sets the buttons from the row status and from what the client
		/// supports. It reads the radio state and the combo index, so the radio handlers run it
		/// after RefreshScheduleTypeCombo, and every combo change runs it too. Each time picker is
		/// placed 10 pixels right of the date or weekday control beside it. For example, the start
		/// date spans 56 to 200, so the start time goes to 210; the start weekday control ends at
		/// 178, so the start time moves to 188.
		/// </summary>
		private void RefreshEnable()
		{
			// This cast relies on the combo items keeping the ScheduleRepeatType order: None,
			// AtTime, Daily, Weekly. RefreshScheduleTypeCombo only ever drops items from the end,
			// so the indexes stay aligned.
			ScheduleRepeatType nScheduleType
				= (ScheduleRepeatType)comboScheduleType.SelectedIndex;
			// A permanent change has a single start moment, so only the start pickers can be
			// enabled, and only for a one-off schedule. The end pickers stay visible but disabled,
			// and the weekday controls are hidden.
			if (radioPermanent.Checked)
			{
				dateTimeStartDate.Enabled 
					= nScheduleType == ScheduleRepeatType.AtTime;
				dateTimeStartTime.Enabled 
					= nScheduleType == ScheduleRepeatType.AtTime;
				dateTimeEndDate.Enabled = false;
				dateTimeEndTime.Enabled = false;

				dateTimeStartDate.Visible = true;
				dateTimeEndDate.Visible = true;
				dateTimeStartTime.Location 
					= new Point(dateTimeStartDate.Right + 10, 
						dateTimeStartTime.Location.Y);
				dateTimeEndTime.Location 
					= new Point(dateTimeEndDate.Right + 10,
						dateTimeEndTime.Location.Y);

				dayOfWeekStart.Visible = false;
				dayOfWeekEnd.Visible = false;

			}
			else
			{
				// For a temporary change, dates can be edited only for a one-off schedule, and
				// times for every scheduled type. Nothing can be edited for manual sending. Weekly
				// replaces both date pickers with weekday controls.
				dateTimeStartDate.Enabled 
					= nScheduleType == ScheduleRepeatType.AtTime;
				dateTimeEndDate.Enabled
					= nScheduleType == ScheduleRepeatType.AtTime;
				dateTimeStartTime.Enabled 
					= nScheduleType != ScheduleRepeatType.None;
				dateTimeEndTime.Enabled
					= nScheduleType != ScheduleRepeatType.None;
				dateTimeStartDate.Visible 
					= nScheduleType != ScheduleRepeatType.Weekly;
				dateTimeEndDate.Visible
					= nScheduleType != ScheduleRepeatType.Weekly;

				// Both day-of-week pickers follow the start date picker, so start and end always
				// switch between dates and weekdays together.
				dayOfWeekStart.Visible = !dateTimeStartDate.Visible;
				dayOfWeekEnd.Visible = !dateTimeStartDate.Visible;
				if (dayOfWeekStart.Visible)
				{
					dateTimeStartTime.Location 
						= new Point(dayOfWeekStart.Right + 10, 
						dateTimeStartTime.Location.Y);
					dateTimeEndTime.Location 
						= new Point(dayOfWeekEnd.Right + 10,
						dateTimeEndTime.Location.Y);
				}
				else
				{
					dateTimeStartTime.Location 
						= new Point(dateTimeStartDate.Right + 10, 
						dateTimeStartTime.Location.Y);
					dateTimeEndTime.Location 
						= new Point(dateTimeEndDate.Right + 10,
						dateTimeEndTime.Location.Y);
				}
			}

			ScheduleItemSts nStatus = (ScheduleItemSts)m_tablePriceChanges.GetNumericValue(m_dataRow, 7);
			// Reset is offered only for an enabled schedule whose status has moved past Pending.
			buttonResetStatus.Enabled = checkBoxEnable.Checked && nStatus > ScheduleItemSts.Pending;

			// Add and Remove PLUs follow Save, so PLUs can be changed only when the schedule could
			// be saved. A new row can always be saved.
			buttonSave.Enabled = m_bIsNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.PRICE_CHANGE);
			buttonAddPlus.Enabled = buttonSave.Enabled;
			buttonDeletePlus.Enabled = buttonSave.Enabled;
			// Send depends only on scale control support, not on whether saving is allowed.
			buttonSend.Enabled = m_SlpClient.IsOperationSupported(SlpOperationId.SCALE_CONTROL);
			if (!m_SlpClient.IsOperationSupported(SlpOperationId.BATCH_PRICE_CHANGE))
			{
				buttonBulkChange.Visible = false;
				// The Back/Close button takes the slot freed by the hidden bulk button.
				buttonClose.Location = buttonBulkChange.Location;
			}
		}

		/// <summary>
		/// Copies the controls into m_dataRow, builds the start and end times for the chosen type,
		/// and validates them. On the first failure it shows a message and returns false. The name,
		/// type and weekday strings are written before any check, so a rejected entry still leaves
		/// them in the row. The times and status are written only after every check passes, and on
		/// success m_bIsModified is also updated from the snapshot. Both saving paths call it
		/// first.
		/// </summary>
		private bool GetEnteredValues()
		{
			// Now is the base date for the types whose dates are not entered: manual, daily and
			// weekly.
			DateTime dtStart = DateTime.Now;
			DateTime dtEnd = dtStart;

			m_tablePriceChanges.SetValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.NAME, textName.Text);
			ScheduleItemSts nAction;
			ScheduleRepeatType nType = (ScheduleRepeatType)comboScheduleType.SelectedIndex;
			m_tablePriceChanges.SetValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.TYPE, (int)nType);
			// Other types leave the stored weekday strings unchanged.
			if (nType == ScheduleRepeatType.Weekly)
			{
				m_tablePriceChanges.SetValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.START_DAY_WEEK, dayOfWeekStart.Value);
				m_tablePriceChanges.SetValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.END_DAY_WEEK, dayOfWeekEnd.Value);
			}
			if (radioPermanent.Checked)
			{
				if (nType == ScheduleRepeatType.AtTime)
				{
					// A permanent one-off change happens at one moment, so end equals start. The
					// zero-length check below applies only to temporary changes.
					dtStart = dateTimeStartDate.Value.Date;
					dtStart += dateTimeStartTime.Value.TimeOfDay;
					dtEnd = dtStart;
				}
				else
				{
					// Manual and other permanent types keep the times already stored in the row.
					dtStart = m_tablePriceChanges.GetDateValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.START_TIME);
					dtEnd = m_tablePriceChanges.GetDateValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.END_TIME);
				}
			}
			else
			{
				switch (nType)
				{
				case  ScheduleRepeatType.None:
					// A manually sent temporary change lasts one day from now.
					dtEnd = dtStart + new TimeSpan(1, 0, 0, 0);
					break;
				case ScheduleRepeatType.AtTime:
					// The date comes from the date picker and the time of day from the time
					// picker. Example: day D at 08:00 and day D+2 at 18:00 give that exact span.
					dtStart = dateTimeStartDate.Value.Date;
					dtStart += dateTimeStartTime.Value.TimeOfDay;
					dtEnd = dateTimeEndDate.Value.Date;
					dtEnd += dateTimeEndTime.Value.TimeOfDay;
					break;
				case ScheduleRepeatType.Daily:
					// Daily uses today's date with the picked times. Example: 08:00 and 18:00 give
					// today 08:00 to today 18:00. Example: 22:00 and 06:00 give a start after the
					// end, which the order check below rejects.
					dtStart = dtStart.Date;
					dtStart += dateTimeStartTime.Value.TimeOfDay;
					dtEnd = dtEnd.Date;
					dtEnd += dateTimeEndTime.Value.TimeOfDay;
					break;
				case ScheduleRepeatType.Weekly:
					nAction = (ScheduleItemSts)m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.STATUS);
					// Weekly also builds today's date plus the picked times. The times are
					// adjusted further only while the change is running.
					dtStart = dtStart.Date;
					dtStart += dateTimeStartTime.Value.TimeOfDay;
					dtEnd = dtEnd.Date;
					dtEnd += dateTimeEndTime.Value.TimeOfDay;
					// While a weekly change is running, the end is moved to the next weekly end
					// after the start. If none is found, the entry is rejected.
					if (nAction == ScheduleItemSts.Started || nAction == ScheduleItemSts.StartError)
					{
						char[] cEndDays = m_tablePriceChanges.GetEndDays(m_dataRow);
						// GetNextWeeklyEnd moves dtEnd through the ref parameter and reports
						// whether it found an end.
						if (!m_tablePriceChanges.GetNextWeeklyEnd(cEndDays, dtStart, ref dtEnd))
						{
							MessageBox.Show(
								ResourceManage.GetString("MsgBadStartEndTime"), //"The End date-time format is wrong.",
								theApp.sSoftName);
							return false;
						}
					}
					break;
				}
				// A temporary change of zero length is rejected. Weekly is exempt because its
				// times are per weekday.
				if (nType != ScheduleRepeatType.Weekly && dtStart == dtEnd)
				{
					MessageBox.Show(
						ResourceManage.GetString("MsgBadStartEndTime"), //"The End date-time format is wrong.",
						theApp.sSoftName);
					return false;
				}
			}
			// Weekly skips the order check, because an end time earlier in the day than the start
			// is valid across weekdays.
			if (dtStart > dtEnd && nType != ScheduleRepeatType.Weekly)
			{
				MessageBox.Show(
					ResourceManage.GetString("MsgBadStartEndTime"), //"The End date-time format is wrong.",
					theApp.sSoftName);
				return false;
			}

			m_tablePriceChanges.SetValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.START_TIME, dtStart);
			m_tablePriceChanges.SetValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.END_TIME, dtEnd);

			// Unchecking stores status 0. Checking again only lifts a Disabled row to 1 and leaves
			// any other status as it is.
			if (!checkBoxEnable.Checked)
				m_tablePriceChanges.SetValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.STATUS, 0);
			else
			{
				nAction = (ScheduleItemSts)m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.STATUS);
				if (nAction == ScheduleItemSts.Disabled)
					m_tablePriceChanges.SetValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.STATUS, 1);
			}

			m_tablePriceChanges.CheckRowConsistency(m_dataRow);

			// Once set, the modified flag stays set until SaveChanges clears it.
			if (!m_bIsModified)
				m_bIsModified = m_tablePriceChanges.IsRowModified(m_initDataRow, m_dataRow);

			return true;
		}

		/// <summary>
		/// Loads the controls from m_dataRow; Load and the send path call it. Setting the radio
		/// buttons raises their CheckedChanged handlers whenever the state changes, and those
		/// handlers rebuild the combo and the layout before the stored type is selected. The last
		/// call here then rebuilds the combo once more for the final state.
		/// </summary>
		private void RefreshEditValues()
		{
			textName.Text = m_tablePriceChanges.GetStringValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.NAME);
			bool bIsTemporary = m_tablePriceChanges.IsTemporaryChange(m_dataRow);
			radioTemporary.Checked = bIsTemporary;
			radioPermanent.Checked = !bIsTemporary;
			ScheduleItemSts nStatus = (ScheduleItemSts)m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.STATUS);
			// Any status above Disabled, including Pending and the running states, shows as
			// enabled.
			checkBoxEnable.Checked = nStatus > ScheduleItemSts.Disabled;
			labelStatus.Text = m_tablePriceChanges.StatusText(m_dataRow);
			// The stored type is used directly as the combo index.
			comboScheduleType.SelectedIndex = m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.TYPE);
			// Index 0 (manual) has no meaningful stored times, so the pickers show today from
			// 00:00 to 23:59.
			if (comboScheduleType.SelectedIndex > 0)
			{
				DateTime dtStart = m_tablePriceChanges.GetDateValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.START_TIME);
				DateTime dtEnd = m_tablePriceChanges.GetDateValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.END_TIME);
				dateTimeStartDate.Value = dtStart.Date;
				dateTimeEndDate.Value = dtEnd.Date;
				// A new row shows a full-day window from 00:00 to 23:59 instead of its stored
				// times.
				if (m_bIsNew)
				{
					// The time pickers show only HH:mm, and only TimeOfDay is read back, so the
					// date part here has no effect.
					dateTimeStartTime.Value = new DateTime(1999, 1, 1, (int)0, (int)0, (int)0);
					dateTimeEndTime.Value = new DateTime(1999, 1, 1, (int)23, (int)59, (int)0);
				}
				else
				{
					dateTimeStartTime.Value = dtStart;
					dateTimeEndTime.Value = dtEnd;
				}
			}
			else
			{
				DateTime dtTodsay = DateTime.Now;
				dateTimeStartDate.Value = dtTodsay.Date;
				dateTimeEndDate.Value = dtTodsay.Date;
				dateTimeStartTime.Value = new DateTime(1999, 1, 1, (int)0, (int)0, (int)0);
				dateTimeEndTime.Value = new DateTime(1999, 1, 1, (int)23, (int)59, (int)0);
			}
			// Weekday strings are loaded for every type, so switching to Weekly shows the stored
			// days.
			dayOfWeekStart.Value = m_tablePriceChanges.GetStringValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.START_DAY_WEEK);
			dayOfWeekEnd.Value = m_tablePriceChanges.GetStringValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.END_DAY_WEEK);

			// This rebuilds the combo for the radio state just set. It keeps the index set above
			// while that index is still in range.
			RefreshScheduleTypeCombo();
		}

		/// <summary>
		/// Runs from the Closing handler: true lets the form close, and false keeps it open.
		/// GetEnteredValues is called here to refresh the row and m_bIsModified, and its result is
		/// not used. Yes saves through SaveChanges, No closes without writing, and Cancel keeps the
		/// form open. The second prompt covers a new manual change that was sent and not edited
		/// since: No deletes its record and Yes keeps it.
		/// </summary>
		private bool SaveIfModified()
		{
			GetEnteredValues();
			ScheduleRepeatType nScheduleType 
				= (ScheduleRepeatType)comboScheduleType.SelectedIndex;
			if (m_bIsModified)
			{
				DialogResult nResult = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
					theApp.sSoftName,
					MessageBoxButtons.YesNoCancel);
				if (nResult == DialogResult.Cancel)
					return false;
				else if (nResult == DialogResult.Yes && !SaveChanges())
					return false;
			}
				else if (m_bIsSent && m_bIsNew
					&& nScheduleType == ScheduleRepeatType.None)
				{
					DialogResult nResult
						= MessageBox.Show(
						ResourceManage.GetString("MsgAskDelSentBatchPrice"),
						theApp.sSoftName, 
						MessageBoxButtons.YesNoCancel);
					if (nResult == DialogResult.Cancel)
						return false;
					if (nResult == DialogResult.No)
						m_tablePriceChanges.Delete(m_tablePriceChanges.GetRecordNo(m_dataRow));
				}
			return true;
		}

		/// <summary>
		/// Validates and writes the schedule row, then writes the child rows under its record
		/// number. It then refreshes the snapshot, clears the dirty flag, logs the save and
		/// notifies the client. It returns false only when GetEnteredValues rejects the input.
		/// </summary>
		private bool SaveChanges()
		{
			if (!GetEnteredValues())
				return false;
			// The record number is taken from the row before it is written, and it is used to link
			// the PLU rows.
			long nRecordNo = m_tablePriceChanges.GetRecordNo(m_dataRow);
			m_tablePriceChanges.Update(m_dataTablePriceChanges);
			m_tablePriceChangePlus.UpdateChildRows(nRecordNo, m_dataTablePriceChangePlus);
			// This refreshes the snapshot that IsRowModified compares against.
			m_tablePriceChanges.CopyRowValues(m_initDataRow, m_dataRow);
			m_bIsModified = false;

			// After the first save the row is no longer new. Later saves log updates, and the next
			// RefreshEnable makes Save depend on client support.
			if (m_bIsNew)
			{
				m_SlpClient.LogAddition(m_tablePriceChanges, nRecordNo);
				m_bIsNew = false;
			}
				else
					m_SlpClient.LogUpdate(m_tablePriceChanges, nRecordNo);

			// Other views are told that the schedules changed after both tables are written.
			m_SlpClient.OnModifiedSchedules();
			return true;
		}

		/// <summary>
		/// Rebuilds both zone tables from every PRICE_ZONE_PLU record. Each record is a list of PLU
		/// number, price zone, field id and value. On a read error the tables stay empty, so
		/// GetZoneValue falls back to the PLU's own values. Sales modes are collected only when the
		/// sales style setting is on. A second record for the same PLU, zone and field makes
		/// Hashtable.Add throw, and Load's catch reports it.
		/// </summary>
		void RefreshPriceZoneData()
		{
			m_htZoneDataPrice = new Hashtable();
			m_htZoneDataMode = new Hashtable();
			Hashtable htZone;
			bool bSaleModeEnabled = SlpUtils.GetSetting(SlpSettingId.SALES_STYLE_ENABLED);
			ArrayList alData;
			SlpErrCode nErr = m_SlpClient.GetAllRecords(SlpDataTableId.PRICE_ZONE_PLU, null, out alData);
			if (nErr != SlpErrCode.ERR_NONE)
				return;
			const int nPluNoField = 0;
			const int nPriceZoneField = 1;
			const int nFieldIdField = 2;
			const int nValueField = 3;
			foreach (ArrayList alDataItem in alData)
			{
				// The PLU number is unboxed as int and then widened, so every key in both zone
				// tables is a boxed long. Lookups must use a long key or they miss.
				long nPluNo = (int)alDataItem[nPluNoField];
				int nPriceZone = (int)alDataItem[nPriceZoneField];
				// The field id arrives boxed as Int16 and must be unboxed as exactly that type
				// before it is widened to int.
				int nFieldId = (Int16)alDataItem[nFieldIdField];
				if (nFieldId == (int)SlpDataFieldId.PLU_PRICE)
				{
					htZone = (Hashtable)m_htZoneDataPrice[nPluNo];
					if (htZone == null)
					{
						htZone = new Hashtable();
						m_htZoneDataPrice.Add(nPluNo, htZone);
					}
					htZone.Add(nPriceZone, alDataItem[nValueField]);
				}

				if (bSaleModeEnabled
					&& nFieldId == (int)SlpDataFieldId.PLU_SALES_MODE)
				{
					htZone = (Hashtable)m_htZoneDataMode[nPluNo];
					if (htZone == null)
					{
						htZone = new Hashtable();
						m_htZoneDataMode.Add(nPluNo, htZone);
					}
					// The sales mode is converted to int here so that GetZoneValue can unbox it
					// with an (int) cast.
					htZone.Add(nPriceZone, Convert.ToInt32(alDataItem[nValueField]));
				}
			}
		}

		/// <summary>
		/// Sets up the form in a fixed order: master schedule list, field definitions, zone tables,
		/// controls from the row, layout, disabled zones, list control, PLU summaries, then the
		/// snapshot. Any exception is logged and shown, and the form stays open with whatever was
		/// set up before the exception.
		/// </summary>
		private void EditBatchPriceChange_Load(object sender, System.EventArgs e)
		{
			try
			{
				// This overrides the designer size and position once the form loads.
				ClientSize = new Size(980, 550);
				Left = 10;
				Top = 50;

				// Keep the full item list before RefreshScheduleTypeCombo clears the combo. It is
				// the master list that later refills choose from.
				foreach (object o in comboScheduleType.Items)
					m_aScheduleTypes.Add(o);
				m_fieldSaleMode = AppLogic.SlpClient.m_Setup.m_aPluFields.GetSlpField((short)SlpDataFieldId.PLU_SALES_MODE);
				m_fieldPrice = AppLogic.SlpClient.m_Setup.m_aPluFields.GetSlpField((short)SlpDataFieldId.PLU_PRICE);

				// The zone tables are built only when price zones are enabled; otherwise they are
				// not assigned here.
				if (SlpApp.theApp.theSetup.m_GeneralSettings.IsPriceZonesEnabled)
					RefreshPriceZoneData();

				RefreshEditValues();
				RefreshEnable();

				// Computed after RefreshEnable and before the list columns are built, which read
				// it.
				m_aDisabledList = DisablePriceZonesForUser();

				pluListCtrl1.m_bUseSaleMode
					= SlpUtils.GetSetting(SlpSettingId.SALES_STYLE_ENABLED);
				pluListCtrl1.m_aDisabledList = m_aDisabledList;
				pluListCtrl1.LinesPerItem = 2;
				pluListCtrl1.InitPriceListColumns();
				pluListCtrl1.m_bIsMultiSelect = true;
				// The summary list is filled before the assignment below hands it to the control.
				BuildPluSummary();
				pluListCtrl1.ListPluSummary = m_aPluSummary;
				pluListCtrl1.SetFocusTo1stCtrl();
				pluListCtrl1.m_bIsPriceChange = true;
				
				// The snapshot is taken after the form is filled, so loading alone does not count
				// as a modification.
				m_initDataRow = m_dataTablePriceChanges.NewRow();
				m_tablePriceChanges.CopyRowValues(m_initDataRow, m_dataRow);
				// Stand-alone clients cannot choose a temporary change, which matches the reduced
				// combo list for stand-alone.
				radioTemporary.Enabled = !theApp.m_bStandAlone;
				// The form is labelled Close when it has no MDI parent, and Back when it is shown
				// inside one.
				buttonClose.Text = (MdiParent == null) ? "&Close" : "&Back";
				buttonClose.ButtonType = (MdiParent == null) ? Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CloseButton : Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;

				// Appends the database name to the window title.
				this.Text += " - " + this.m_SlpClient.GetDBName;
			}
			catch(Exception eLoad)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eLoad);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eLoad.Message);
			}
		}

		/// <summary>
		/// Returns the zone values, including default zone 0, that the client says not to display.
		/// Example: with configured zones 1 and 2 and only zone 2 hidden, the result is [2].
		/// </summary>
		private ArrayList DisablePriceZonesForUser()
		{
			ArrayList aDisabledList = new ArrayList();
			ArrayList aPriceZoneValues = new ArrayList();
			// Zone 0, labelled Default, is checked along with the configured zones.
			SlpFieldValue aDefaultValue = new SlpFieldValue(0, ResourceManage.GetString("Default"));
			aPriceZoneValues.Add(aDefaultValue);

			foreach (SlpFieldValue aPriceZoneValue in theApp.theSetup.m_GeneralSettings.m_aPriceZones)
				aPriceZoneValues.Add(aPriceZoneValue);
			foreach (SlpFieldValue aPriceZoneValue in aPriceZoneValues)
				if (!m_SlpClient.IsDisplayPriceZones(aPriceZoneValue.m_nValue))
					aDisabledList.Add(aPriceZoneValue.m_nValue);
			return aDisabledList;
		}

		/// <summary>
		/// Runs on every change to this button's checked state, including the changes made in
		/// RefreshEditValues. The combo is rebuilt before RefreshEnable reads its index.
		/// </summary>
		private void radioPermanent_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RefreshScheduleTypeCombo();
				RefreshEnable();
			}
			catch(Exception eCheckChanged)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eCheckChanged);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eCheckChanged.Message);
			}
		}

		/// <summary>
		/// Does the same as the Permanent handler, so a change to either button rebuilds the combo
		/// and the layout.
		/// </summary>
		private void radioTemporary_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				RefreshScheduleTypeCombo();
				RefreshEnable();
			}
			catch(Exception eCheckChanged)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eCheckChanged);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eCheckChanged.Message);
			}
		}

		/// <summary>
		/// Asks for confirmation, saves, asks the client to load the change, rereads the row, then
		/// shows a progress dialog for each request. The reread runs even when loading fails, so
		/// the form shows the stored status either way.
		/// </summary>
		private void buttonSend_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				// Resending a change that has already started asks with a different message.
				ScheduleItemSts nStatus = (ScheduleItemSts)m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.STATUS);
				if (nStatus == ScheduleItemSts.Started || nStatus == ScheduleItemSts.StartError)
				{
					if (MessageBox.Show(
						ResourceManage.GetString("MsgAskSendStartedBatchPrice"), theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
						return;
				}
				else if (MessageBox.Show(
					ResourceManage.GetString("MsgAskSendBatchPrice"), theApp.sSoftName, 
					MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;

				SlpErrCode nErr = SlpErrCode.ERR_NONE;
				Cursor.Current = Cursors.WaitCursor;

				// The change is saved first so that the scales load what is on screen.
				if (!SaveChanges())
				{
					Cursor.Current = Cursors.Default;
					return;
				}
				int nRequestIdStop, nRequestIdStart;
				long nDataRecord = m_tablePriceChanges.GetRecordNo(m_dataRow);
				// Returns two request ids, one to stop and one to start. Either may be negative.
				nErr = m_SlpClient.LoadBatchPriceChange(nDataRecord, out nRequestIdStop, out nRequestIdStart);
				// The cached PLU summaries are cleared after loading.
				m_SlpClient.PluSummary = null;

				DataTable dataTable;
				SlpErrCode nErrGet = m_tablePriceChanges.Get(nDataRecord, out dataTable);
				// If the reread fails or finds no row, the old row and snapshot stay, and
				// m_bIsSent is left as it was.
				if (nErrGet == SlpErrCode.ERR_NONE && dataTable.Rows.Count > 0)
				{
					m_dataTablePriceChanges = dataTable;
					m_dataRow = dataTable.Rows[0];
					// The row is reread after sending, and the snapshot is reset so the status
					// change is not taken as an edit.
					m_tablePriceChanges.CopyRowValues(m_initDataRow, m_dataRow);
					RefreshEditValues();
					m_bIsSent = true;
				}

				// The wait cursor is cleared before the modal progress dialogs open.
				Cursor.Current = Cursors.Default;
				if (nErr == SlpErrCode.ERR_NONE)
				{
					// A negative request id means no request. The stop request is shown before the
					// start request.
					if (nRequestIdStop >= 0)
					{
						// Each dialog is modal, so the start request appears only after the stop
						// dialog closes.
						using (ScaleCommsProgress progress = new ScaleCommsProgress ())
						{
							progress.m_nRequestId = nRequestIdStop;
							progress.m_SlpClient= m_SlpClient;
							progress.ShowDialog();
						}
					}
					if (nRequestIdStart >= 0)
					{
						using (ScaleCommsProgress progress = new ScaleCommsProgress ())
						{
							progress.m_nRequestId = nRequestIdStart;
							progress.m_SlpClient= m_SlpClient;
							progress.ShowDialog();
						}
					}
				}
				else
					ClientUtils.ShowErrorMessage(nErr);
			}
			catch(Exception eChanged)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eChanged);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eChanged.Message);
			}
		}

		/// <summary>
		/// Searches only the PLUs listed on this form and returns null for a PLU not yet added.
		/// m_SlpClient.GetPluSummary is used when a PLU is not in this list.
		/// </summary>
		private PluSummary GetPluSummary(long nPluNo)
		{
			foreach (PluSummary aPluSummary in m_aPluSummary)
				if (nPluNo == aPluSummary.m_nPluNo)
					return aPluSummary;
			return null;
		}

		/// <summary>
		/// Lets the user pick PLUs and adds each one not already listed, with a zone 0 child row
		/// whose new price and sales mode equal the current ones. Added PLUs go at the end of the
		/// list, which is not re-sorted here. Example: with 5 listed and 3 new picks, the selection
		/// moves to index 5. If every pick was already listed, the selection goes to 0.
		/// </summary>
		private void buttonAddPlus_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectTablePlu form = new SelectTablePlu();
				form.m_SlpClient = m_SlpClient;
				form.m_nSelectedPlu = 1;
				form.m_bIsMultiSelect = true;
				if (form.ShowDialog() != DialogResult.OK)
					return; // user cancelled

				// This is the index of the first PLU added, which becomes the selection. If
				// nothing was added, selection goes to 0.
				int nSelectedIdx = m_aPluSummary.Count;
				// The schedule's ID links each new child row to the schedule.
				int nId = m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.ID);
				foreach (long nPluNo in form.m_aSelectedPluNos)
				{
					if (GetPluSummary(nPluNo) == null)
					{
						PluSummary aPluSummary = m_SlpClient.GetPluSummary(nPluNo);
						if (aPluSummary != null)
						{
							// A new PLU starts with its second price equal to its current price,
							// so it begins with no change.
							aPluSummary.m_nSecondPrice = aPluSummary.m_nPrice;
							m_aPluSummary.Add(aPluSummary);
							//add to changes plu table
							DataRow row = m_dataTablePriceChangePlus.NewRow();
							m_tablePriceChangePlus.SetDefaults(row, nId);
							// The PLU number is narrowed to int for the child row.
							m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.PLUNO, (int)nPluNo);
							m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.PRICE_ZONE, 0);
							m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.OLD_PRICE, (decimal)aPluSummary.m_nPrice);
							m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.NEW_PRICE, (decimal)aPluSummary.m_nPrice);
							m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.OLD_SALES_MODE, (int)aPluSummary.m_nSalesMode);
							m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.NEW_SALES_MODE, (int)aPluSummary.m_nSalesMode);
							m_dataTablePriceChangePlus.Rows.Add(row);
						}
					}
				}
				if (nSelectedIdx < m_aPluSummary.Count)
				{
					pluListCtrl1.ListPluSummary = m_aPluSummary;
					pluListCtrl1.SelectedIdx = nSelectedIdx;
					m_bIsModified = true;
				}
				if (nSelectedIdx == m_aPluSummary.Count)
					pluListCtrl1.SelectedIdx = 0;
			}
			catch(Exception eAdd)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eAdd);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eAdd.Message);
			}
		}

		/// <summary>
		/// Removes each PLU selected in the list from the summary list and deletes all of its child
		/// rows, in every zone. m_bIsModified is set even when nothing was selected.
		/// </summary>
		private void buttonDeletePlus_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				foreach (long  nPluNo in pluListCtrl1.SelectedPluNos)
				{
					foreach (PluSummary aPluSummary in m_aPluSummary)
					{
						if (nPluNo == aPluSummary.m_nPluNo)
						{
							// The break right after Remove is needed, because continuing to
							// enumerate an ArrayList after changing it throws.
							m_aPluSummary.Remove(aPluSummary);
							break;
						}
					}
					int nDataRow;
					// Walk backwards because Delete removes an Added row from the collection at
					// once.
					for(nDataRow = m_dataTablePriceChangePlus.Rows.Count - 1;
						nDataRow >= 0;
						nDataRow--)
					{
						DataRow row = m_dataTablePriceChangePlus.Rows[nDataRow];
						if (row.RowState != DataRowState.Deleted
							&& m_tablePriceChanges.GetNumericValue(row, (int)PriceChangePluTable.SlpFieldId.PLUNO) == nPluNo)
							row.Delete();
					}
				}
				// AcceptChanges removes the rows marked Deleted from the table and marks the rest
				// Unchanged, so afterwards the table holds only the remaining rows.
				m_dataTablePriceChangePlus.AcceptChanges();
				m_bIsModified = true;
				// Keep the selected PLU across the list reload.
				long nLastSelectedPlu = pluListCtrl1.SelectedPluNo;
				pluListCtrl1.ListPluSummary = m_aPluSummary;
				pluListCtrl1.SelectedPluNo = nLastSelectedPlu;
				Invalidate();
			}
			catch(Exception ePrice)
			{
				AppLogic.SlpClient.m_EventLog.LogException(ePrice);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					ePrice.Message);
			}
		}

		/// <summary>
		/// Sets the status back to Pending in the in-memory row only; the change reaches the
		/// database at the next save. The status label and button states are refreshed at once.
		/// </summary>
		private void buttonResetStatus_Click(object sender, System.EventArgs e)
		{
			try
			{
				ScheduleItemSts nStatus 
					= ScheduleItemSts.Pending;
				m_tablePriceChanges.SetValue(
					m_dataRow,
					(int)PriceChangeTable.SlpFieldId.STATUS,
					(int)nStatus);
				labelStatus.Text 
					= m_tablePriceChanges.StatusText(m_dataRow);
				RefreshEnable();

				MessageBox.Show(
					ResourceManage.GetString("MsgSchedResetStatus"),
					theApp.sSoftName);
				// Focus goes to the first enabled picker so that the user can enter new times.
				if (dateTimeStartDate.Enabled)
					dateTimeStartDate.Focus();
				else if (dateTimeStartTime.Enabled)
					dateTimeStartTime.Focus();
			}
			catch(Exception eReset)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eReset);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eReset.Message);
			}
		}

		/// <summary>
		/// The selected schedule type decides which pickers are enabled and shown.
		/// </summary>
		private void comboScheduleType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				RefreshEnable();
			}
			catch(Exception eChanged)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eChanged);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eChanged.Message);
			}
		}

		/// <summary>
		/// Asks whether to save on close. The close is cancelled when the user chooses Cancel or
		/// when the save fails validation. A completed close sets DialogResult to OK, replacing the
		/// Cancel set by buttonClose_Click, and then saves the form size for the user. Exceptions
		/// are logged, and the close goes ahead.
		/// </summary>
		private void EditBatchPriceChange_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// Guards against reentry while the close is still being handled. It is cleared
				// again when the close is cancelled.
				if (m_bIsClosing)
					return;
				m_bIsClosing = true;
				if (!SaveIfModified())
				{
					e.Cancel = true;
					m_bIsClosing = false;
					return;
				}
				this.DialogResult = DialogResult.OK;
				m_SlpClient.SaveFormSizeForUser(this);
			}
			catch (Exception eCloseing)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eCloseing);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eCloseing.Message);
			}
		}

		/// <summary>
		/// pluListCtrl1 calls this when the user changes a value; fieldDef.m_nId is a child table
		/// field id. The row for the matching PLU and zone, if there is one, gets the value, and
		/// the dirty flag is set only when the value differs. The summary and new-row steps run
		/// only when the value differs from the PLU's current price.
		/// </summary>
		private void pluListCtrl1_OnFieldModified(long nPluNo, 
			int nValue, int nPriceZone, SlpField fieldDef)
		{
			try
			{
				bool bFound = false;
				foreach (DataRow rowPlu in m_dataTablePriceChangePlus.Rows)
				{
					int nDataPluNo = m_tablePriceChangePlus.GetNumericValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.PLUNO);
					int nDataPriceZone = m_tablePriceChangePlus.GetNumericValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.PRICE_ZONE);						
					if (nDataPluNo == nPluNo && nDataPriceZone == nPriceZone)
					{
						if (nValue != m_tablePriceChangePlus.GetNumericValue(rowPlu, fieldDef.m_nId))
							m_bIsModified = true;
						m_tablePriceChangePlus.SetValue(rowPlu, fieldDef.m_nId, nValue);
						bFound = true;
						break;
					}
				}
				// Other zones fall back to zone 0 values, so an edit there changes what they
				// display.
				if (theApp.theSetup.m_GeneralSettings.IsPriceZonesEnabled && nPriceZone == 0)
					pluListCtrl1.Invalidate();	// update off-zone prices

				PluSummary pluSummary = m_SlpClient.GetPluSummary(nPluNo);
				if (pluSummary != null && nValue != pluSummary.m_nPrice)
				{
					// Editing the zone 0 OLD_PRICE also sets the second price on the summary that
					// the client returned.
					if (fieldDef.m_nId == (int)PriceChangePluTable.SlpFieldId.OLD_PRICE && nPriceZone == 0)
					{
						pluSummary.m_nSecondPrice = nValue;
					}
					// The first edit of a PLU and zone creates a row seeded with the current zone
					// values, then applies the edited field.
					if (!bFound)
					{
						int nId = m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.ID);
						// The seed values come from the zone tables when they have an entry, and
						// otherwise from the PLU's own values.
						int nOldPrice = GetZoneValue(pluSummary, nPriceZone, m_fieldPrice);
						int nOldMode = GetZoneValue(pluSummary, nPriceZone, m_fieldSaleMode);
						DataRow row = m_dataTablePriceChangePlus.NewRow();
						m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.ID, nId);
						m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.PLUNO, (decimal)nPluNo);
						m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.PRICE_ZONE, nPriceZone);
						m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.OLD_PRICE, nOldPrice);
						m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.NEW_PRICE, nOldPrice);
						m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.OLD_SALES_MODE, nOldMode);
						m_tablePriceChangePlus.SetValue(row, (int)PriceChangePluTable.SlpFieldId.NEW_SALES_MODE, nOldMode);
						//modify the field value
						m_tablePriceChangePlus.SetValue(row, fieldDef.m_nId, nValue);
						m_dataTablePriceChangePlus.Rows.Add(row);
						m_bIsModified = true;
					}
				}
			}
			catch(Exception eModified)
			{
				AppLogic.SlpClient.m_EventLog.LogException(eModified);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					eModified.Message);
			}
		}

		/// <summary>
		/// Gives pluListCtrl1 the value of a child table field for one PLU and zone. A row for that
		/// exact zone wins. Otherwise a zone 0 row's value replaces the PLU's own value as the
		/// base, and GetZoneValue then applies any stored zone value over it. Example: PLU 12 has
		/// only a zone 0 row with 250; for zone 2 the result is the zone table's 300 if present,
		/// else 250. Fields other than old price and old sales mode, and a PLU with no summary,
		/// give 0.
		/// </summary>
		private int pluListCtrl1_GetFieldValue(long nPluNo, int nPriceZone, SlpField fieldDef)
		{
			// -1 means no zone 0 row was found. A zone 0 value becomes the base for zones that
			// have no row of their own.
			int nAltZoneValue = -1;
			try
			{
				foreach (DataRow rowPlu in m_dataTablePriceChangePlus.Rows)
				{
					int nDataPluNo = m_tablePriceChangePlus.GetNumericValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.PLUNO);
					if (nDataPluNo == nPluNo)
					{
						int nDataPriceZone = m_tablePriceChangePlus.GetNumericValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.PRICE_ZONE);
						if (nDataPriceZone == nPriceZone)
							return m_tablePriceChangePlus.GetNumericValue(rowPlu, fieldDef.m_nId);
						if (nDataPriceZone == 0)
							nAltZoneValue = m_tablePriceChangePlus.GetNumericValue(rowPlu, fieldDef.m_nId);
					}
				}
			}
			catch(Exception ePluValue)
			{
				// A scan error is logged and shown, and the fallback below still runs.
				AppLogic.SlpClient.m_EventLog.LogException(ePluValue);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					ePluValue.Message);
			}
			PluSummary pluSummary = m_SlpClient.GetPluSummary(nPluNo);
			if (pluSummary != null)
			{
				// The overrides below go on a new PluSummary, not on the one GetPluSummary
				// returned.
				PluSummary dataPluSummary = new PluSummary (pluSummary);
				if (fieldDef.m_nId == (int)PriceChangePluTable.SlpFieldId.OLD_SALES_MODE)
				{
					if (nAltZoneValue >= 0)
						dataPluSummary.m_nSalesMode = (byte)nAltZoneValue;
					return GetZoneValue(dataPluSummary, nPriceZone, m_fieldSaleMode);
				}
				if (fieldDef.m_nId == (int)PriceChangePluTable.SlpFieldId.OLD_PRICE)
				{
					if (nAltZoneValue >= 0)
						dataPluSummary.m_nPrice = nAltZoneValue;
					return GetZoneValue(dataPluSummary, nPriceZone, m_fieldPrice);
				}
			}
			return 0;
		}

		/// <summary>
		/// Nothing is handled here on failure, because SaveChanges fails only after
		/// GetEnteredValues has shown its message.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			SaveChanges();
		}

		/// <summary>
		/// Entering this hidden button moves the list to its next field.
		/// </summary>
		private void button1_Enter(object sender, System.EventArgs e)
		{
			pluListCtrl1.ScrollToNextField();
		}

		/// <summary>
		/// Returns a PLU's price or sales mode for a zone from the zone tables. It uses the PLU's
		/// own value when the table is missing, the PLU has no entry, or the zone has none.
		/// Example: with zone prices {2: 300} for PLU 12, zone 2 gives 300 and zone 3 gives the
		/// summary price. The stored value is unboxed with an int cast.
		/// </summary>
		int GetZoneValue(	PluSummary pluSummary, int nPriceZone, SlpField fieldDef)
		{
			Hashtable htZoneData;
			// Only price and sales mode have per-zone values. Other fields, and zones with no
			// entry, use the summary.
			if (fieldDef.m_nId == (int)SlpDataFieldId.PLU_SALES_MODE)
				htZoneData = m_htZoneDataMode;
			else if (fieldDef.m_nId == (int)SlpDataFieldId.PLU_PRICE)
				htZoneData = m_htZoneDataPrice;
			else return pluSummary.GetNumericValue(fieldDef);

			Hashtable htZone = null;
			if (htZoneData != null)
				htZone = (Hashtable)htZoneData[pluSummary.m_nPluNo];
			if (htZone != null)
			{
				object oValue = htZone[nPriceZone];
				if (oValue != null)
					return (int)oValue;
			}
			return pluSummary.GetNumericValue(fieldDef);
		}

		/// <summary>
		/// Formats a zone value for display. Prices are formatted together with a sales mode, and
		/// other fields go through the field definition.
		/// </summary>
		string GetZoneStringValue(PluSummary pluSummary, int nPriceZone, SlpField fieldDef)
		{
			int nValue = GetZoneValue(pluSummary, nPriceZone, fieldDef);
			if (fieldDef.m_nId == (int)SlpDataFieldId.PLU_PRICE)
			{
				int nSaleMode;
				// With price zones disabled, the PLU's own sales mode is used for formatting.
				if (SlpUtils.GetSetting(SlpSettingId.PRICE_ZONES_ENABLED))
					nSaleMode = GetZoneValue(pluSummary, nPriceZone, m_fieldSaleMode);
				else	// the non-pricezones setting overrides the sale mode if PZE are disabled
					nSaleMode = pluSummary.m_nSalesMode;
				return SlpUtils.GetFormattedPrice(nValue, nSaleMode);
			}
			return fieldDef.GetValueString(nValue);
		}

		/// <summary>
		/// Gives pluListCtrl1 the text for a PLU field in a zone. Here fieldDef.m_nId is a PLU
		/// field id, unlike the child table ids that GetFieldValue receives. Example: with status
		/// Started and a zone 0 row whose new price is 275, the cell shows 275 formatted with the
		/// sales mode. With status Pending, the current price shows instead. A running change with
		/// no row for that PLU and zone also shows current values.
		/// </summary>
		private string pluListCtrl1_GetDisplayString(PluSummary pluSummary, int nPriceZone, SlpField fieldDef)
		{
			ScheduleItemSts nStatus = 
				(ScheduleItemSts)m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.STATUS);
			// Stored new values are shown only while the change is Started or StartError.
			// Otherwise current values are shown.
			bool bCheckChangedData = fieldDef.m_nId == (int)SlpDataFieldId.PLU_SALES_MODE 
				|| fieldDef.m_nId == (int)SlpDataFieldId.PLU_PRICE;
			if (nStatus != ScheduleItemSts.Started && nStatus != ScheduleItemSts.StartError)
				bCheckChangedData = false;
			if (bCheckChangedData)
			{
				foreach (DataRow rowPlu in m_dataTablePriceChangePlus.Rows)
				{
					int nDataPluNo 
						= m_tablePriceChangePlus.GetNumericValue(
						rowPlu, (int)PriceChangePluTable.SlpFieldId.PLUNO);
					int nDataPriceZone 
						= m_tablePriceChangePlus.GetNumericValue(
						rowPlu, (int)PriceChangePluTable.SlpFieldId.PRICE_ZONE);						
					if (nDataPluNo == pluSummary.m_nPluNo && nDataPriceZone == nPriceZone)
					{
						if (fieldDef.m_nId == (int)SlpDataFieldId.PLU_SALES_MODE)
							return fieldDef.GetValueString(
								m_tablePriceChangePlus.GetNumericValue(
								rowPlu, (int)PriceChangePluTable.SlpFieldId.NEW_SALES_MODE));
						if (fieldDef.m_nId == (int)SlpDataFieldId.PLU_PRICE)
						{
							int nNewPrice 
								= m_tablePriceChangePlus.GetNumericValue(
								rowPlu, (int)PriceChangePluTable.SlpFieldId.NEW_PRICE);
							int nNewMode;
							if (SlpUtils.GetSetting(SlpSettingId.PRICE_ZONES_ENABLED))
								nNewMode = GetZoneValue(pluSummary, nPriceZone, m_fieldSaleMode);
							else	// the non-pricezones setting overrides the sale mode if PZE are disabled
								nNewMode = pluSummary.m_nSalesMode;
							return SlpUtils.GetFormattedPrice(nNewPrice, nNewMode);
						}
						return pluSummary.GetStringValue(fieldDef);
					}
				}
			}
			// Zone 0 is the PLU's own value. Other zones go through the zone tables.
			if (nPriceZone == 0)
				return pluSummary.GetStringValue(fieldDef);
			return GetZoneStringValue(pluSummary, nPriceZone, fieldDef);
		}

		/// <summary>
		/// Adds an unchanged child row for a PLU in one zone and returns it, or returns null if
		/// that PLU already has a row there. The old price and mode come first from the zone
		/// tables, then from the PLU's zone 0 row, then from the summary. Example: a zone 0 old
		/// price of 250 and a zone table price of 300 for zone 2 give 300 for zone 2 and 250 for
		/// zone 3. It is called only with price zones enabled, which is when Load builds both zone
		/// tables.
		/// </summary>
		DataRow AddZonePriceRow(PluSummary pluSummary, int nPriceZone)
		{
			int nOldPrice = -1;
			int nOldMode = -1;
			DataRow rowPlu;
			foreach (DataRow rowTmp in m_dataTablePriceChangePlus.Rows)
			{
				int nPluNo = m_tablePriceChangePlus.GetNumericValue(rowTmp, 
					(int)PriceChangePluTable.SlpFieldId.PLUNO);
				int nPriceZone2 = m_tablePriceChangePlus.GetNumericValue(rowTmp, 
					(int)PriceChangePluTable.SlpFieldId.PRICE_ZONE);
				// If a row for this PLU and zone already exists, nothing is added and null is
				// returned.
				if (nPluNo == pluSummary.m_nPluNo
					&& nPriceZone == nPriceZone2)
					return null;
				if (nPluNo == pluSummary.m_nPluNo
					&& nPriceZone2 == 0)
				{
					nOldPrice = m_tablePriceChangePlus.GetNumericValue(rowTmp, 
						(int)PriceChangePluTable.SlpFieldId.OLD_PRICE);
					nOldMode = m_tablePriceChangePlus.GetNumericValue(rowTmp, 
						(int)PriceChangePluTable.SlpFieldId.OLD_SALES_MODE);
				}
			}

			Hashtable htZone;
			object o;
			htZone = (Hashtable)m_htZoneDataPrice[pluSummary.m_nPluNo];
			if (htZone != null)
			{
				o = htZone[nPriceZone];
				if (o != null)
					nOldPrice = Convert.ToInt32(o);
			}
			htZone = (Hashtable)m_htZoneDataMode[pluSummary.m_nPluNo];
			if (htZone != null)
			{
				o = htZone[nPriceZone];
				if (o != null)
					nOldMode = Convert.ToInt32(o);
			}
			// -1 means no stored value was found, so the PLU's current price or mode is used.
			if (nOldPrice < 0)
				nOldPrice = (int)pluSummary.m_nPrice;
			if (nOldMode < 0)
				nOldMode = pluSummary.m_nSalesMode;

			int nId = m_tablePriceChanges.GetNumericValue(m_dataRow, (int)PriceChangeTable.SlpFieldId.ID);

			rowPlu = m_dataTablePriceChangePlus.NewRow();
			m_tablePriceChangePlus.SetValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.ID, nId);
			m_tablePriceChangePlus.SetValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.PLUNO, (decimal)pluSummary.m_nPluNo);
			m_tablePriceChangePlus.SetValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.PRICE_ZONE, nPriceZone);
			m_tablePriceChangePlus.SetValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.OLD_PRICE, nOldPrice);
			// A new zone row starts unchanged, with the new price and mode equal to the old ones.
			m_tablePriceChangePlus.SetValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.NEW_PRICE, nOldPrice);
			m_tablePriceChangePlus.SetValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.OLD_SALES_MODE, nOldMode);
			m_tablePriceChangePlus.SetValue(rowPlu, (int)PriceChangePluTable.SlpFieldId.NEW_SALES_MODE, nOldMode);
			m_dataTablePriceChangePlus.Rows.Add(rowPlu);
			return rowPlu;
		}

		/// <summary>
		/// Scales the row's OLD_PRICE by the percentage and marks the form modified. NEW_PRICE is
		/// left as it was.
		/// </summary>
		void DoRowPriceChange(DataRow row, float nPercent, SlpPricePolicy pricePolicy)
		{
			int nNewPrice 
				= m_tablePriceChangePlus.GetNumericValue(
				row, (int)PriceChangePluTable.SlpFieldId.OLD_PRICE);
			// nPercent is in hundredths of a percent. For example, 1000 gives a factor of 1.1, so
			// 250 becomes 275, and -500 gives 0.95, so 199 becomes 189. The int cast truncates the
			// result rather than rounding it.
			nNewPrice = (int)(nNewPrice * (1.0f + nPercent / 10000f));
			m_tablePriceChangePlus.GetNumericValue(
				row, (int)PriceChangePluTable.SlpFieldId.OLD_SALES_MODE);
			m_tablePriceChangePlus.SetValue(
				row, (int)PriceChangePluTable.SlpFieldId.OLD_PRICE, nNewPrice);
			m_bIsModified = true;
		}

		/// <summary>
		/// Opens the bulk price dialog for the selected PLUs, or for all PLUs when none are
		/// selected. It then creates missing zone rows and scales the matching rows. Example: zone
		/// -1 with zones 1 and 2 configured gives every chosen PLU rows for zones 1 and 2, then
		/// scales all of its rows, zone 0 included. Zone 2 scales only zone 2 rows. The dialog and
		/// its setup run outside the try block.
		/// </summary>
		private void buttonBulkChange_Click(object sender, System.EventArgs e)
		{
			ArrayList aPluNos = pluListCtrl1.SelectedPluNos;
			EditBulkPriceChange form = new EditBulkPriceChange();
			form.m_SlpClient = m_SlpClient;
			form.m_PricePolicy = new SlpPricePolicy();
			// The dialog starts from the first stored price policy when there is one.
			if (theApp.theSetup.m_PricePolicies.Count > 0)
				form.m_PricePolicy.Copy((SlpPricePolicy)theApp.theSetup.m_PricePolicies[0]);
			// An empty selection applies the change to every PLU.
			if (aPluNos.Count == 0)
				form.m_bAllPlus = true;

			if (form.ShowDialog() != DialogResult.OK)
				return;

			try
			{
				// Zone -1 adds rows for every configured zone, and a positive zone adds rows for
				// that zone only. Zone 0 adds none.
				if (form.m_nPriceZone != 0 && theApp.theSetup.m_GeneralSettings.IsPriceZonesEnabled)
				{
					foreach (PluSummary pluSummary in m_aPluSummary)
					{
						if (form.m_bAllPlus || aPluNos.Contains(pluSummary.m_nPluNo))
						{
							if (form.m_nPriceZone == -1)
							{
								foreach (SlpFieldValue priceZone in theApp.theSetup.m_GeneralSettings.m_aPriceZones)
									AddZonePriceRow(pluSummary, priceZone.m_nValue);
							}
							else
								AddZonePriceRow(pluSummary, form.m_nPriceZone);
						}
					}
					
				}
				foreach (DataRow rowPlu in m_dataTablePriceChangePlus.Rows)
				{
					// GetNumericValue returns an int, but aPluNos holds longs. ArrayList.Contains
					// compares with Equals, and a boxed int never equals a boxed long, so the
					// value is widened first.
					if(form.m_bAllPlus
						|| aPluNos.Contains(
						Convert.ToInt64 (
						m_tablePriceChangePlus.GetNumericValue(
						rowPlu, (int)PriceChangePluTable.SlpFieldId.PLUNO))))
					{
						int nPriceZone = m_tablePriceChangePlus.GetNumericValue(
							rowPlu, (int)PriceChangePluTable.SlpFieldId.PRICE_ZONE);
						// A negative zone selects rows of every zone. Otherwise only rows of the
						// chosen zone change.
						if (form.m_nPriceZone >= 0 && nPriceZone != form.m_nPriceZone)
							continue;
						DoRowPriceChange(rowPlu, form.m_nPercent, form.m_PricePolicy);
					}
				}
				// add the new price policy to the list
				if (theApp.theSetup.m_PricePolicies.Count == 0)
					theApp.theSetup.m_PricePolicies.Add(form.m_PricePolicy);
				Invalidate();
			}
			catch(Exception ePrice)
			{
				AppLogic.SlpClient.m_EventLog.LogException(ePrice);
				ClientUtils.ShowErrorMessage(
					SlpErrCode.ERR_EXCEPTION,
					ePrice.Message);
			}
		}

		/// <summary>
		/// Focus is set on Shown, because a control cannot take focus before the form is visible.
		/// </summary>
		private void EditBatchPriceChange_Shown(object sender, System.EventArgs e)
		{
			textName.Focus();
		}

		private void EditBatchPriceChange_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			m_bIsFormClosed = true;
		}

		/// <summary>
		/// A public flag that callers read. Only the Close/Back button sets it, and nothing clears
		/// it.
		/// </summary>
		public bool bIsCancel = false;
		/// <summary>
		/// Setting DialogResult ends a modal dialog, and Close also handles a form shown without
		/// ShowDialog. The Closing handler can still cancel the close, and bIsCancel stays set in
		/// that case.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// Marks the close as coming from the button, so callers can tell it apart from other
			// closes.
			bIsCancel = true;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

	}
}
