/*
 * Dialog that edits one SlpUser held in m_User: its user names and passwords, its PLU and item
 * record-range profiles, and its permissions for operations, reports, data tables, PLU fields,
 * price zones, item fields, scale status and databases. The caller sets m_SlpClient, and may
 * replace m_User, before the form loads. EditUser_Load reads setup objects and builds each list.
 * For each list it also builds a parallel index list that maps a row back to an id, and it builds
 * a grid of check boxes for the data tables. buttonOK_Click walks those index lists to write the
 * check states back into m_User. The three SelectionListControl instances call the
 * Get/Add/Edit/Delete methods, which change m_User's collections at once, before OK or Cancel is
 * pressed.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Resource;


namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for EditUser.
	/// </summary>
	public class EditUser : UI.WinControls.FormEx
	{
        /// <summary>
        /// Must be set by the caller before the form loads. EditUser_Load calls GetSetupObject on
        /// it for the database settings, the PLU field setup and the item field setup.
        /// </summary>
        public AppLogic.SlpClient m_SlpClient;
        /// <summary>
        /// The profile being edited. Every list callback and buttonOK_Click writes into this object
        /// directly rather than into a copy held by the form.
        /// </summary>
        public Setup.SlpUser m_User = new Setup.SlpUser();
        /// <summary>
        /// Filled in EditUser_Load from the DB_SETTINGS setup object. Its m_nMode decides whether
        /// the database access list is shown on load and read back on OK.
        /// </summary>
        public Setup.SlpDbSettings m_dbSettings;

        UI.WinControls.TabEx tabControl1;
        UI.WinControls.LabelTitleEx label3;
        UI.WinControls.ButtonEx buttonOK;
        UI.WinControls.ButtonEx buttonCancel;
        UI.WinControls.LabelTitleEx labelView;
        UI.WinControls.LabelTitleEx labelModify;
        UI.WinControls.LabelTitleEx labelDelete;
        Panel panelDataTables;
        UI.WinControls.CheckedListBoxEx listBoxOperations;
        UI.WinControls.CheckedListBoxEx listBoxReport;
        UI.WinControls.LabelTitleEx label4;
        UI.WinControls.LabelTitleEx label5;
        UI.WinControls.LabelTitleEx label6;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageDataAccess;
        private System.Windows.Forms.TabPage tabPageReport;
        private UI.WinControls.LabelTitleEx label7;
        private TabPage tabPageUser;
        private LabelTitleEx label1;
        private CheckedListBoxEx listBoxDbAccess;
        private TextBox textBoxName;
        private LabelTitleEx labelDbAccess;
        private TabPage tabPage1;
        private LabelTitleEx label8;
        /// <summary>
        /// Data table ids, as boxed ints, in panel row order. Row i of panelDataTables belongs to
        /// table m_aTableIdxs[i], and the same order drives the check box indexing in
        /// buttonOK_Click.
        /// </summary>
        public System.Collections.ArrayList m_aTableIdxs = new System.Collections.ArrayList();
        private SelectionListControl selListCtrlUsers;
        private SelectionListControl selListPluProfile;
        private System.ComponentModel.IContainer components = null;				// Needed by the designer

        /// <summary>
        /// SlpField objects in the same order as the ListBoxPluField items. buttonOK_Click uses
        /// them to turn a row number back into a field id.
        /// </summary>
        private ArrayList m_aPluFieldIdxs = new ArrayList();
        private TabPage tabPagePluField;
        private LabelTitleEx label2;
        private CheckedListBoxEx ListBoxPluField;
        private LabelTitleEx labelAdd;

        /// <summary>
        /// Operation ids behind the rows of listBoxOperations, added in the same loop as the rows
        /// themselves.
        /// </summary>
        List<Setup.SlpOperationId> m_nVisibleOperationList = new List<SlpOperationId>();
        List<Setup.SlpDataTableId> m_nVisibleDataTableList = new List<SlpDataTableId>();
        /// <summary>
        /// Report ids behind the rows of listBoxReport, filled and read in the same way as the
        /// operation list.
        /// </summary>
        List<Setup.SlpReportId> m_nVisibleReportList = new List<SlpReportId>();
        private TabPage tabPage2;
        private LabelTitleEx label9;
        private SelectionListControl selListItemProfile;
        private TabPage tabPage3;
        private CheckedListBoxEx ListBoxItemField;
        private LabelTitleEx label10;
        /// <summary>
        /// SlpFieldValue entries matching the ListBoxPriceZones items one to one. Entry 0 is always
        /// the Default entry created in EditUser_Load.
        /// </summary>
        private ArrayList m_aPriceZoneIdxs = new ArrayList();
        private TabPage tabPagePriceZones;
        private LabelTitleEx labelPriceZones;
        private CheckedListBox ListBoxPriceZones;
        /// <summary>
        /// SlpField objects in the same order as the ListBoxItemField items, used on OK to find
        /// each row's field id.
        /// </summary>
        private ArrayList m_aItemFieldIdxs = new ArrayList();
        private TabPage tabPageScaleStatus;
        private LabelTitleEx labelTitleEx1;
        private CheckedListBoxEx listBoxScaleStatus;
        /// <summary>
        /// Scale status ids, as boxed ints, parallel to the listBoxScaleStatus items.
        /// </summary>
        private ArrayList m_aScaleStatusIdxs = new ArrayList();
        private LabelTitleEx labelSendRecv;

		/// <summary>
		/// InitializeComponent must run first so that the controls exist. The resource texts are
		/// then applied to them. Columns and callbacks are attached to the three selection lists
		/// here, before EditUser_Load calls RefreshItems on them.
		/// </summary>
		public EditUser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Initializes texts
			//
            ResourceManage.ChangeControlText(this.Controls);

            // One column. GetItemDataUsers writes only aStrings[0], so the column count and the
            // strings written must stay in step.
            this.selListCtrlUsers.m_aColumns.Add(new Teltavik.Slp.SlpClientTools.SelectionListCtrlColumn(48, ResourceManage.GetString("TitleUserName")));
            this.selListCtrlUsers.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemDataUsers);
            this.selListCtrlUsers.DoAdd = new SelectionListControl.DoAddDelegate(DoAddUsers);
            this.selListCtrlUsers.DoEdit = new SelectionListControl.DoEditDelegate(DoEditUsers);
            this.selListCtrlUsers.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDeleteUsers);

            // Two columns, filled as aStrings[0] and aStrings[1] by GetItemDataPluProfile with a
            // range's start and end record numbers.
            this.selListPluProfile.m_aColumns.Add(new Teltavik.Slp.SlpClientTools.SelectionListCtrlColumn(48, ResourceManage.GetString("From No.")));
            this.selListPluProfile.m_aColumns.Add(new Teltavik.Slp.SlpClientTools.SelectionListCtrlColumn(48, ResourceManage.GetString("To No.")));
            this.selListPluProfile.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemDataPluProfile);
            this.selListPluProfile.DoAdd = new SelectionListControl.DoAddDelegate(DoAddPluProfile);
            this.selListPluProfile.DoEdit = new SelectionListControl.DoEditDelegate(DoEditPluProfile);
            this.selListPluProfile.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDeletePluProfile);

            // Same two-column layout as the PLU profile list, but backed by m_User.m_aItemProfile.
            this.selListItemProfile.m_aColumns.Add(new Teltavik.Slp.SlpClientTools.SelectionListCtrlColumn(48, ResourceManage.GetString("From No.")));
            this.selListItemProfile.m_aColumns.Add(new Teltavik.Slp.SlpClientTools.SelectionListCtrlColumn(48, ResourceManage.GetString("To No.")));
            this.selListItemProfile.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemDataItemProfile);
            this.selListItemProfile.DoAdd = new SelectionListControl.DoAddDelegate(DoAddItemProfile);
            this.selListItemProfile.DoEdit = new SelectionListControl.DoEditDelegate(DoEditItemProfile);
            this.selListItemProfile.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDeleteItemProfile);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only when disposing is true. The base class is
			// disposed in both cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region " Windows Form Designer generated code "
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUser));
			this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
			this.tabPageGeneral = new System.Windows.Forms.TabPage();
			this.listBoxOperations = new Teltavik.Slp.UI.WinControls.CheckedListBoxEx();
			this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageDataAccess = new System.Windows.Forms.TabPage();
			this.labelSendRecv = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelModify = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelAdd = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelDelete = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.labelView = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.panelDataTables = new System.Windows.Forms.Panel();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label8 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageReport = new System.Windows.Forms.TabPage();
			this.listBoxReport = new Teltavik.Slp.UI.WinControls.CheckedListBoxEx();
			this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPagePluField = new System.Windows.Forms.TabPage();
			this.ListBoxPluField = new Teltavik.Slp.UI.WinControls.CheckedListBoxEx();
			this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPagePriceZones = new System.Windows.Forms.TabPage();
			this.ListBoxPriceZones = new System.Windows.Forms.CheckedListBox();
			this.labelPriceZones = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.label9 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.selListItemProfile = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.ListBoxItemField = new Teltavik.Slp.UI.WinControls.CheckedListBoxEx();
			this.label10 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.tabPageScaleStatus = new System.Windows.Forms.TabPage();
			this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.listBoxScaleStatus = new Teltavik.Slp.UI.WinControls.CheckedListBoxEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.tabPageUser = new System.Windows.Forms.TabPage();
			this.selListCtrlUsers = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label7 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.listBoxDbAccess = new Teltavik.Slp.UI.WinControls.CheckedListBoxEx();
			this.labelDbAccess = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.selListPluProfile = new Teltavik.Slp.SlpClientTools.SelectionListControl();
			this.tabControl1.SuspendLayout();
			this.tabPageUser.SuspendLayout();
			this.tabPageGeneral.SuspendLayout();
			this.tabPageDataAccess.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPageReport.SuspendLayout();
			this.tabPagePluField.SuspendLayout();
			this.tabPagePriceZones.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPageScaleStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPageUser);
			this.tabControl1.Controls.Add(this.tabPageGeneral);
			this.tabControl1.Controls.Add(this.tabPageDataAccess);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPageReport);
			this.tabControl1.Controls.Add(this.tabPagePluField);
			this.tabControl1.Controls.Add(this.tabPagePriceZones);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPageScaleStatus);
			this.tabControl1.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 17);
			this.tabControl1.Location = new System.Drawing.Point(4, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(576, 399);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPageGeneral
			// 
			this.tabPageGeneral.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageGeneral.Controls.Add(this.label6);
			this.tabPageGeneral.Controls.Add(this.listBoxOperations);
			this.tabPageGeneral.Controls.Add(this.label3);
			this.tabPageGeneral.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageGeneral.Location = new System.Drawing.Point(4, 21);
			this.tabPageGeneral.Name = "tabPageGeneral";
			this.tabPageGeneral.Size = new System.Drawing.Size(192, 75);
			this.tabPageGeneral.TabIndex = 0;
			this.tabPageGeneral.Text = "General";
			// 
			// listBoxOperations
			// 
			this.listBoxOperations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listBoxOperations.CheckOnClick = true;
			this.listBoxOperations.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listBoxOperations.Location = new System.Drawing.Point(66, 57);
			this.listBoxOperations.MaximumSize = new System.Drawing.Size(400, 308);
			this.listBoxOperations.MinimumSize = new System.Drawing.Size(400, 308);
			this.listBoxOperations.Name = "listBoxOperations";
			this.listBoxOperations.Size = new System.Drawing.Size(400, 308);
			this.listBoxOperations.TabIndex = 6;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(154, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(367, 34);
			this.label6.TabIndex = 7;
			this.label6.Text = "Select the operations that the user is allowed to perform.";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(8, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(150, 34);
			this.label3.TabIndex = 5;
			this.label3.Text = "General Permissions -";
			// 
			// tabPageDataAccess
			// 
			this.tabPageDataAccess.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageDataAccess.Controls.Add(this.labelSendRecv);
			this.tabPageDataAccess.Controls.Add(this.labelModify);
			this.tabPageDataAccess.Controls.Add(this.labelAdd);
			this.tabPageDataAccess.Controls.Add(this.labelDelete);
			this.tabPageDataAccess.Controls.Add(this.labelView);
			this.tabPageDataAccess.Controls.Add(this.panelDataTables);
			this.tabPageDataAccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageDataAccess.Location = new System.Drawing.Point(4, 21);
			this.tabPageDataAccess.Name = "tabPageDataAccess";
			this.tabPageDataAccess.Size = new System.Drawing.Size(568, 374);
			this.tabPageDataAccess.TabIndex = 1;
			this.tabPageDataAccess.Text = "Data Access";
			// 
			// labelSendRecv
			// 
			this.labelSendRecv.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelSendRecv.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelSendRecv.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelSendRecv.Location = new System.Drawing.Point(492, 8);
			this.labelSendRecv.Name = "labelSendRecv";
			this.labelSendRecv.Size = new System.Drawing.Size(60, 28);
			this.labelSendRecv.TabIndex = 5;
			this.labelSendRecv.Text = "Send && Receive";
			this.labelSendRecv.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelModify
			// 
			this.labelModify.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelModify.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelModify.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelModify.Location = new System.Drawing.Point(303, 8);
			this.labelModify.Name = "labelModify";
			this.labelModify.Size = new System.Drawing.Size(60, 28);
			this.labelModify.TabIndex = 2;
			this.labelModify.Text = "Modify";
			this.labelModify.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelAdd
			// 
			this.labelAdd.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelAdd.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelAdd.Location = new System.Drawing.Point(429, 8);
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size(60, 28);
			this.labelAdd.TabIndex = 4;
			this.labelAdd.Text = "Add";
			this.labelAdd.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelDelete
			// 
			this.labelDelete.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDelete.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDelete.Location = new System.Drawing.Point(366, 8);
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size(60, 28);
			this.labelDelete.TabIndex = 3;
			this.labelDelete.Text = "Delete";
			this.labelDelete.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// labelView
			// 
			this.labelView.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelView.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelView.Location = new System.Drawing.Point(240, 8);
			this.labelView.Name = "labelView";
			this.labelView.Size = new System.Drawing.Size(60, 28);
			this.labelView.TabIndex = 1;
			this.labelView.Text = "View";
			this.labelView.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// panelDataTables
			// 
			this.panelDataTables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panelDataTables.AutoScroll = true;
			this.panelDataTables.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelDataTables.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelDataTables.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelDataTables.Location = new System.Drawing.Point(9, 38);
			this.panelDataTables.Name = "panelDataTables";
			this.panelDataTables.Size = new System.Drawing.Size(550, 324);
			this.panelDataTables.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.selListPluProfile);
			this.tabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(192, 75);
			this.tabPage1.TabIndex = 4;
			this.tabPage1.Text = "PLU Profile";
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label8.Location = new System.Drawing.Point(13, 6);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(513, 30);
			this.label8.TabIndex = 1;
			this.label8.Text = "Specify the data ranges that this user is not permitted to access.";
			// 
			// tabPageReport
			// 
			this.tabPageReport.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageReport.Controls.Add(this.label5);
			this.tabPageReport.Controls.Add(this.label4);
			this.tabPageReport.Controls.Add(this.listBoxReport);
			this.tabPageReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageReport.Location = new System.Drawing.Point(4, 21);
			this.tabPageReport.Name = "tabPageReport";
			this.tabPageReport.Size = new System.Drawing.Size(192, 75);
			this.tabPageReport.TabIndex = 2;
			this.tabPageReport.Text = "Report";
			// 
			// listBoxReport
			// 
			this.listBoxReport.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listBoxReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listBoxReport.Location = new System.Drawing.Point(66, 57);
			this.listBoxReport.MaximumSize = new System.Drawing.Size(400, 308);
			this.listBoxReport.MinimumSize = new System.Drawing.Size(400, 308);
			this.listBoxReport.Name = "listBoxReport";
			this.listBoxReport.Size = new System.Drawing.Size(400, 308);
			this.listBoxReport.TabIndex = 0;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label5.Location = new System.Drawing.Point(146, 18);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(347, 34);
			this.label5.TabIndex = 2;
			this.label5.Text = "Select the reports that the user is allowed to display and print.";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(8, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(143, 34);
			this.label4.TabIndex = 1;
			this.label4.Text = "Report Permissions -";
			// 
			// tabPagePluField
			// 
			this.tabPagePluField.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPagePluField.Controls.Add(this.ListBoxPluField);
			this.tabPagePluField.Controls.Add(this.label2);
			this.tabPagePluField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPagePluField.Location = new System.Drawing.Point(4, 21);
			this.tabPagePluField.Name = "tabPagePluField";
			this.tabPagePluField.Size = new System.Drawing.Size(192, 75);
			this.tabPagePluField.TabIndex = 5;
			this.tabPagePluField.Text = "PLU Field";
			// 
			// ListBoxPluField
			// 
			this.ListBoxPluField.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.ListBoxPluField.Location = new System.Drawing.Point(66, 73);
			this.ListBoxPluField.MaximumSize = new System.Drawing.Size(302, 292);
			this.ListBoxPluField.MinimumSize = new System.Drawing.Size(302, 292);
			this.ListBoxPluField.Name = "ListBoxPluField";
			this.ListBoxPluField.Size = new System.Drawing.Size(302, 292);
			this.ListBoxPluField.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label2.Location = new System.Drawing.Point(34, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(436, 50);
			this.label2.TabIndex = 0;
			this.label2.Text = "Specify the fields to edit in the PLU Edit Window. Deselected fields are displayed" +
				" in the window but cannot be edited.";
			// 
			// tabPagePriceZones
			// 
			this.tabPagePriceZones.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPagePriceZones.Controls.Add(this.ListBoxPriceZones);
			this.tabPagePriceZones.Controls.Add(this.labelPriceZones);
			this.tabPagePriceZones.Location = new System.Drawing.Point(4, 21);
			this.tabPagePriceZones.Name = "tabPagePriceZones";
			this.tabPagePriceZones.Size = new System.Drawing.Size(192, 75);
			this.tabPagePriceZones.TabIndex = 6;
			this.tabPagePriceZones.Text = "Price Zones";
			// 
			// ListBoxPriceZones
			// 
			this.ListBoxPriceZones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.ListBoxPriceZones.Location = new System.Drawing.Point(66, 73);
			this.ListBoxPriceZones.MaximumSize = new System.Drawing.Size(302, 292);
			this.ListBoxPriceZones.MinimumSize = new System.Drawing.Size(302, 292);
			this.ListBoxPriceZones.Name = "ListBoxPriceZones";
			this.ListBoxPriceZones.Size = new System.Drawing.Size(302, 292);
			this.ListBoxPriceZones.TabIndex = 0;
			// 
			// labelPriceZones
			// 
			this.labelPriceZones.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelPriceZones.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelPriceZones.Location = new System.Drawing.Point(34, 13);
			this.labelPriceZones.Name = "labelPriceZones";
			this.labelPriceZones.Size = new System.Drawing.Size(436, 50);
			this.labelPriceZones.TabIndex = 0;
			this.labelPriceZones.Text = "Specify the Price Zone No. to edit in the PLU Edit Window. Deselected No. are disp" +
				"layed in the window but cannot be edited.";
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPage2.Controls.Add(this.label9);
			this.tabPage2.Controls.Add(this.selListItemProfile);
			this.tabPage2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(192, 75);
			this.tabPage2.TabIndex = 7;
			this.tabPage2.Text = "Item Profile";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label9.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label9.Location = new System.Drawing.Point(13, 6);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(513, 30);
			this.label9.TabIndex = 3;
			this.label9.Text = "Specify the data ranges that this user is not permitted to access.";
			// 
			// selListItemProfile
			// 
			this.selListItemProfile.AllowChangeRecord = false;
			this.selListItemProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.selListItemProfile.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selListItemProfile.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.USER_NAME;
			this.selListItemProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selListItemProfile.IsShowRecordCount = false;
			this.selListItemProfile.Location = new System.Drawing.Point(6, 39);
			this.selListItemProfile.MaximumSize = new System.Drawing.Size(520, 335);
			this.selListItemProfile.MinimumSize = new System.Drawing.Size(520, 335);
			this.selListItemProfile.Name = "selListItemProfile";
			this.selListItemProfile.Size = new System.Drawing.Size(520, 335);
			this.selListItemProfile.TabIndex = 2;
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPage3.Controls.Add(this.ListBoxItemField);
			this.tabPage3.Controls.Add(this.label10);
			this.tabPage3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(192, 75);
			this.tabPage3.TabIndex = 8;
			this.tabPage3.Text = "Item Field";
			// 
			// ListBoxItemField
			// 
			this.ListBoxItemField.Font = new System.Drawing.Font("Tahoma", 9F);
			this.ListBoxItemField.Location = new System.Drawing.Point(66, 73);
			this.ListBoxItemField.MaximumSize = new System.Drawing.Size(302, 276);
			this.ListBoxItemField.MinimumSize = new System.Drawing.Size(302, 276);
			this.ListBoxItemField.Name = "ListBoxItemField";
			this.ListBoxItemField.Size = new System.Drawing.Size(302, 276);
			this.ListBoxItemField.TabIndex = 2;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label10.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label10.Location = new System.Drawing.Point(34, 13);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(436, 50);
			this.label10.TabIndex = 1;
			this.label10.Text = "Specify the fields to edit in the Item Edit Window. Deselected fields are display" +
				"ed in the window but cannot be edited.";
			// 
			// tabPageScaleStatus
			// 
			this.tabPageScaleStatus.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageScaleStatus.Controls.Add(this.labelTitleEx1);
			this.tabPageScaleStatus.Controls.Add(this.listBoxScaleStatus);
			this.tabPageScaleStatus.Location = new System.Drawing.Point(4, 21);
			this.tabPageScaleStatus.Name = "tabPageScaleStatus";
			this.tabPageScaleStatus.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageScaleStatus.Size = new System.Drawing.Size(192, 75);
			this.tabPageScaleStatus.TabIndex = 9;
			this.tabPageScaleStatus.Text = "Scale Network Status";
			// 
			// labelTitleEx1
			// 
			this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelTitleEx1.Location = new System.Drawing.Point(34, 13);
			this.labelTitleEx1.Name = "labelTitleEx1";
			this.labelTitleEx1.Size = new System.Drawing.Size(436, 33);
			this.labelTitleEx1.TabIndex = 2;
			this.labelTitleEx1.Text = "Scale Network Status Button";
			// 
			// listBoxScaleStatus
			// 
			this.listBoxScaleStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listBoxScaleStatus.Location = new System.Drawing.Point(66, 55);
			this.listBoxScaleStatus.MaximumSize = new System.Drawing.Size(302, 292);
			this.listBoxScaleStatus.MinimumSize = new System.Drawing.Size(302, 292);
			this.listBoxScaleStatus.Name = "listBoxScaleStatus";
			this.listBoxScaleStatus.Size = new System.Drawing.Size(302, 292);
			this.listBoxScaleStatus.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(210, 405);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(278, 405);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// tabPageUser
			// 
			this.tabPageUser.BackColor = System.Drawing.Color.WhiteSmoke;
			this.tabPageUser.Controls.Add(this.selListCtrlUsers);
			this.tabPageUser.Controls.Add(this.textBoxName);
			this.tabPageUser.Controls.Add(this.label7);
			this.tabPageUser.Controls.Add(this.listBoxDbAccess);
			this.tabPageUser.Controls.Add(this.labelDbAccess);
			this.tabPageUser.Controls.Add(this.label1);
			this.tabPageUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.tabPageUser.Location = new System.Drawing.Point(4, 21);
			this.tabPageUser.Name = "tabPageUser";
			this.tabPageUser.Size = new System.Drawing.Size(568, 374);
			this.tabPageUser.TabIndex = 3;
			this.tabPageUser.Text = "User";
			// 
			// selListCtrlUsers
			// 
			this.selListCtrlUsers.AllowChangeRecord = false;
			this.selListCtrlUsers.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selListCtrlUsers.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.USER_NAME;
			this.selListCtrlUsers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selListCtrlUsers.IsShowRecordCount = false;
			this.selListCtrlUsers.Location = new System.Drawing.Point(17, 68);
			this.selListCtrlUsers.Name = "selListCtrlUsers";
			this.selListCtrlUsers.Size = new System.Drawing.Size(509, 218);
			this.selListCtrlUsers.TabIndex = 1;
			// 
			// textBoxName
			// 
			this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxName.Location = new System.Drawing.Point(189, 18);
			this.textBoxName.MaxLength = 40;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(147, 21);
			this.textBoxName.TabIndex = 0;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(22, 18);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(169, 20);
			this.label7.TabIndex = 4;
			this.label7.Text = "User Profile Name";
			// 
			// listBoxDbAccess
			// 
			this.listBoxDbAccess.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listBoxDbAccess.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listBoxDbAccess.Location = new System.Drawing.Point(25, 308);
			this.listBoxDbAccess.Name = "listBoxDbAccess";
			this.listBoxDbAccess.Size = new System.Drawing.Size(376, 52);
			this.listBoxDbAccess.TabIndex = 2;
			// 
			// labelDbAccess
			// 
			this.labelDbAccess.BackColor = System.Drawing.Color.WhiteSmoke;
			this.labelDbAccess.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelDbAccess.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelDbAccess.Location = new System.Drawing.Point(25, 289);
			this.labelDbAccess.Name = "labelDbAccess";
			this.labelDbAccess.Size = new System.Drawing.Size(150, 18);
			this.labelDbAccess.TabIndex = 2;
			this.labelDbAccess.Text = "Database Access Permissions";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(22, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(281, 19);
			this.label1.TabIndex = 1;
			this.label1.Text = "User Names and Passwords";
			// 
			// selListPluProfile
			// 
			this.selListPluProfile.AllowChangeRecord = false;
			this.selListPluProfile.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.selListPluProfile.BackColor = System.Drawing.Color.WhiteSmoke;
			this.selListPluProfile.DataTableId = Teltavik.Slp.Setup.SlpDataTableId.USER_NAME;
			this.selListPluProfile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.selListPluProfile.IsShowRecordCount = false;
			this.selListPluProfile.Location = new System.Drawing.Point(6, 39);
			this.selListPluProfile.MaximumSize = new System.Drawing.Size(520, 335);
			this.selListPluProfile.MinimumSize = new System.Drawing.Size(520, 335);
			this.selListPluProfile.Name = "selListPluProfile";
			this.selListPluProfile.Size = new System.Drawing.Size(520, 335);
			this.selListPluProfile.TabIndex = 0;
			// 
			// EditUser
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(584, 447);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.tabControl1);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EditUser";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Edit User Profile";
			this.Load += new System.EventHandler(this.EditUser_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPageUser.ResumeLayout(false);
			this.tabPageUser.PerformLayout();
			this.tabPageGeneral.ResumeLayout(false);
			this.tabPageDataAccess.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPageReport.ResumeLayout(false);
			this.tabPagePluField.ResumeLayout(false);
			this.tabPagePriceZones.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPageScaleStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

        #region " SelectionListControl Methods (Users) "
        /// <summary>
        /// Row source for selListCtrlUsers. It shows only the user name, so passwords never appear
        /// in the list, and listViewItemTag is left as passed in.
        /// </summary>
        public bool GetItemDataUsers(int nIdx, ref string[] aStrings, ref Object listViewItemTag)
        {
            // Only the upper bound is checked. A false return tells the list control there is no
            // row at nIdx.
            if (nIdx >= m_User.m_aUsers.Count)
            {
                return false;
            }
            SlpUserName userName = (SlpUserName)m_User.m_aUsers[nIdx];
            aStrings[0] = userName.m_sUserName;
            return true;
        }

        /// <summary>
        /// Opens EditUserName with empty name and password, and on OK appends a new SlpUserName. No
        /// duplicate-name check is made here, so two entries may share a name.
        /// </summary>
        public bool DoAddUsers(ref int nIdx, ref bool bIsNew)
        {
            SlpUserName userName = null;
            // The sub-dialog is disposed when this block ends. Its values are copied into userName
            // before that happens.
            using (EditUserName fmUserName = new EditUserName())
            {
                fmUserName.m_sUserName = "";
                fmUserName.m_sPassword = "";
                if(fmUserName.ShowDialog()!=DialogResult.OK)
                {
                    return false;
                }
                userName = new SlpUserName(fmUserName.m_sUserName, fmUserName.m_sPassword);
            }
            // Adds a record user name
            m_User.m_aUsers.Add(userName);
            // nIdx is set to the appended entry, and bIsNew tells the list control a row was
            // added.
            nIdx = m_User.m_aUsers.Count - 1;
            bIsNew = true;
            return true;
        }

        /// <summary>
        /// Edits the entry at nIdx in place, so nIdx is returned unchanged. bIsNew is false so the
        /// list control treats the row as updated rather than added.
        /// </summary>
        public bool DoEditUsers(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx >= m_User.m_aUsers.Count)
            {
                return false;
            }
            // Edits the record
            using (EditUserName fmUserName = new EditUserName())
            {
                SlpUserName userName = (SlpUserName)m_User.m_aUsers[nIdx];
                fmUserName.m_sUserName = userName.m_sUserName;
                fmUserName.m_sPassword = userName.m_sPassword;
                if (fmUserName.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // The SlpUserName object in m_aUsers is changed in place. Cancel in the sub-dialog
                // leaves it unchanged.
                userName.m_sUserName = fmUserName.m_sUserName;
                userName.m_sPassword = fmUserName.m_sPassword;
            }
            bIsNew = false;
            return true;
        }

        /// <summary>
        /// Removing an entry shifts every later entry down one index. Deleting the last user is
        /// allowed here, but buttonOK_Click then refuses to close until a user exists.
        /// </summary>
        public bool DoDeleteUsers(int nIdx)
        {
            if (nIdx >= m_User.m_aUsers.Count)
            {
                return false;
            }
            // The entry is removed only after the user confirms with OK.
            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }
            m_User.m_aUsers.RemoveAt(nIdx);
            return true;
        }
        #endregion

        #region " Utility Methods (For Profile) "
        /// <summary>
        /// Checks a proposed PLU range against m_User.m_aPluProfile. On the first problem it shows
        /// a message box and returns false. range is the entry being edited, or null when adding.
        /// Example: a stored range of filter type 1 and a new range of filter type 2 with the same
        /// numbers are never compared, so the new range is accepted.
        /// </summary>
        public bool CheckProfileOverlap(SlpRecordRange range,
                                        int nFilterType, long nStartRecNo, long nEndRecNo)
        {
            // A reversed range is refused before any overlap test. A range whose start equals its
            // end passes.
            if (nStartRecNo > nEndRecNo)
            {
                MessageBox.Show(ResourceManage.GetString("MsgRangeReversed"), 
                                SlpApp.theApp.sSoftName);
                return false;
            }
            // The check runs over m_aPluProfile only. Item ranges are checked by
            // CheckItemProfileOverlap.
            for (int i = 0; i < m_User.m_aPluProfile.Count; ++i)
            {
                SlpRecordRange findRange = (SlpRecordRange)m_User.m_aPluProfile[i];
                // This compares references, so the range being edited is skipped and not reported
                // as overlapping itself. Adding passes null, so every stored range is checked.
                if (range == findRange)
                {
                    continue;
                }
                // Only ranges of the same filter type are compared. Ranges of different types may
                // cover the same numbers.
                if (nFilterType == findRange.m_nFilterType)
                {
                    // Each end of the new range is tested against the stored range's limits. A hit
                    // on either end shows the message and rejects the range.
                    if (SlpUtils.LimitCheck(nStartRecNo, findRange.m_nStartRecNo, findRange.m_nEndRecNo))
                    {
                        MessageBox.Show(ResourceManage.GetString("MsgProfileOverlap"), SlpApp.theApp.sSoftName);
                        return false;
                    }
                    if (SlpUtils.LimitCheck(nEndRecNo, findRange.m_nStartRecNo, findRange.m_nEndRecNo))
                    {
                        MessageBox.Show(ResourceManage.GetString("MsgProfileOverlap"), SlpApp.theApp.sSoftName);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Item counterpart of CheckProfileOverlap. DoAddItemProfile calls it with null, and
        /// DoEditItemProfile calls it with the stored range so that range skips itself.
        /// </summary>
        public bool CheckItemProfileOverlap(SlpRecordRange range,
                                    int nFilterType, long nStartRecNo, long nEndRecNo)
        {
            // Example: start 50 and end 10 show the reversed-range message and return false,
            // without looking at the stored ranges.
            if (nStartRecNo > nEndRecNo)
            {
                MessageBox.Show(ResourceManage.GetString("MsgItemRangeReversed"),
                                SlpApp.theApp.sSoftName);
                return false;
            }
            // This is the same check as CheckProfileOverlap, run over m_aItemProfile with
            // item-specific messages.
            for (int i = 0; i < m_User.m_aItemProfile.Count; ++i)
            {
                SlpRecordRange findRange = (SlpRecordRange)m_User.m_aItemProfile[i];
                if (range == findRange)
                {
                    continue;
                }
                if (nFilterType == findRange.m_nFilterType)
                {
                    if (SlpUtils.LimitCheck(nStartRecNo, findRange.m_nStartRecNo, findRange.m_nEndRecNo))
                    {
                        MessageBox.Show(ResourceManage.GetString("MsgItemProfileOverlap"), SlpApp.theApp.sSoftName);
                        return false;
                    }
                    if (SlpUtils.LimitCheck(nEndRecNo, findRange.m_nStartRecNo, findRange.m_nEndRecNo))
                    {
                        MessageBox.Show(ResourceManage.GetString("MsgItemProfileOverlap"), SlpApp.theApp.sSoftName);
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region " SelectionListControl Methods (PLU Profile) "
        /// <summary>
        /// Row source for selListPluProfile. Start and end numbers are shown as decimal strings,
        /// and the filter type is not displayed.
        /// </summary>
        public bool GetItemDataPluProfile(int nIdx, ref string[] aStrings, ref Object listViewItemTag)
        {
            if (nIdx >= m_User.m_aPluProfile.Count)
            {
                return false;
            }
            SlpRecordRange range = (SlpRecordRange)m_User.m_aPluProfile[nIdx];
            aStrings[0] = range.m_nStartRecNo.ToString();
            aStrings[1] = range.m_nEndRecNo.ToString();
            return true;
        }

        /// <summary>
        /// The new range is appended at the end, so nIdx points at the last row. m_aPluProfile is
        /// only sorted later, by SortPluProfile in buttonOK_Click.
        /// </summary>
        public bool DoAddPluProfile(ref int nIdx, ref bool bIsNew)
        {
            using (EditDataRange fmDataRange = new EditDataRange())
            {
                // A new PLU range starts as filter type 1 with range 1..1, limited to 99999999.
                fmDataRange.m_nFilterType = 1;
                fmDataRange.m_nStartRecNo = 1;
                fmDataRange.m_nEndRecNo = 1;
                fmDataRange.m_nMaxRecNo = 99999999;
                fmDataRange.m_nSetupType = SlpSetupType.PLU_CATEGORY_GP; ;
                if (fmDataRange.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                // On an overlap the add is dropped and nothing is stored. The dialog is not
                // reopened, unlike in edit.
                if (!CheckProfileOverlap(null, fmDataRange.m_nFilterType, fmDataRange.m_nStartRecNo, fmDataRange.m_nEndRecNo))
                {
                    return false;
                }
                // The range is built from the dialog's values before the dialog is disposed at the
                // end of the using block.
                SlpRecordRange newRange = new SlpRecordRange(fmDataRange.m_nFilterType, fmDataRange.m_nStartRecNo, fmDataRange.m_nEndRecNo);
                m_User.m_aPluProfile.Add(newRange);
            }
            bIsNew = true;
            nIdx = m_User.m_aPluProfile.Count - 1;
            return true;
        }

        /// <summary>
        /// Unlike the add path, an overlap here shows the same dialog object again. The loop ends
        /// only when the check passes or the user cancels.
        /// </summary>
        public bool DoEditPluProfile(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx >= m_User.m_aPluProfile.Count)
            {
                return false;
            }
            // Edits the record
            using (EditDataRange fmDataRange = new EditDataRange())
            {
                // The stored object itself is kept in range. It is passed to CheckProfileOverlap
                // so it is skipped there, and it is updated in place afterwards.
                SlpRecordRange range = (SlpRecordRange)m_User.m_aPluProfile[nIdx];
                fmDataRange.m_nFilterType = range.m_nFilterType;
                fmDataRange.m_nStartRecNo = range.m_nStartRecNo;
                fmDataRange.m_nEndRecNo = range.m_nEndRecNo;
                fmDataRange.m_nMaxRecNo = 99999999;
                fmDataRange.m_nSetupType = SlpSetupType.PLU_CATEGORY_GP;

                // Specifies the data range.
                for (; ; )
                {
                    if (fmDataRange.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    if (CheckProfileOverlap(range, fmDataRange.m_nFilterType, fmDataRange.m_nStartRecNo, fmDataRange.m_nEndRecNo))
                    {
                        break;
                    }
                }
                // The stored range changes only after the check has passed. A cancel at any round
                // leaves it exactly as before.
                range.m_nFilterType = fmDataRange.m_nFilterType;
                range.m_nStartRecNo = fmDataRange.m_nStartRecNo;
                range.m_nEndRecNo = fmDataRange.m_nEndRecNo;
            }
            bIsNew = false;
            return true;
        }

        /// <summary>
        /// Same confirm-then-remove rule as DoDeleteUsers, applied to m_aPluProfile.
        /// </summary>
        public bool DoDeletePluProfile(int nIdx)
        {
            if (nIdx >= m_User.m_aPluProfile.Count)
            {
                return false;
            }
            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }
            m_User.m_aPluProfile.RemoveAt(nIdx);
            return true;
        }
        #endregion

        #region " Event Handling Methods "
        /// <summary>
        /// Builds every tab from m_User and the current setup. For each list it records the ids in
        /// display order, because buttonOK_Click maps rows back by position. Steps run in order:
        /// database settings, selection lists, operations, reports, data table grid, PLU fields,
        /// price zones, database list, item fields, tab removal, scale status. An error reading the
        /// PLU or item field setup returns early and skips every later step.
        /// </summary>
        private void EditUser_Load(object sender, System.EventArgs e)
        {
            int i;
            UI.WinControls.CheckBoxEx chk;
            UI.WinControls.LabelTitleEx lbl;

            SlpErrCode err;
            Object dummy;

            // Gets the Database Settings
            m_SlpClient.GetSetupObject(SlpSetupType.DB_SETTINGS, false, out dummy);
            // The result of GetSetupObject is not checked here. m_dbSettings is used later in this
            // method and again in buttonOK_Click.
            m_dbSettings = (SlpDbSettings)dummy;

            // Sets controls
            textBoxName.Text = m_User.m_sName;

            // SelectionListControl
            this.selListCtrlUsers.RefreshItems();
            // RefreshItems draws rows through the GetItemData callbacks attached in the
            // constructor, which read m_User's lists.
            this.selListItemProfile.RefreshItems();
            this.selListPluProfile.RefreshItems();

            // Sets the list box for General Operations
            for (i = (int)SlpOperationId.LOGIN; i <= (int)SlpOperationId.RIMX_CODE_EDIT; i++)
            {
                // MULTI_WINDOW is always listed, whatever IsAvailableOperation returns for it.
                if (i == (int)SlpOperationId.MULTI_WINDOW || ClientUtils.IsAvailableOperation((SlpOperationId)i))
                {
                    // m_nVisibleOperationList is kept parallel to listBoxOperations.Items. Item i
                    // of the list box maps back to operation m_nVisibleOperationList[i] when OK is
                    // pressed.
                    m_nVisibleOperationList.Add((SlpOperationId)i);
                    // Both the title and the initial check state are looked up by operation id i,
                    // so the row shows the user's stored permission for that operation.
                    listBoxOperations.Items.Add(m_User.m_aOperationPermissions.GetTitle(i),
                                                        m_User.m_aOperationPermissions.GetSetting(i));
                }
            }

            // Sets the list box for Report
            for (i = (int)SlpReportId.OPTION_LIST; i <= (int)SlpReportId.NUTRI_LABEL_LIST; i++)
            {
                if (ClientUtils.IsAvailableReports((SlpReportId)i))
                {
                    // m_nVisibleReportList is parallel to listBoxReport.Items, in the same way as
                    // the operation list.
                    m_nVisibleReportList.Add((SlpReportId)i);
                    // RemoveAndItem is applied only to report titles. Operation and scale status
                    // titles are used as GetTitle returns them.
                    listBoxReport.Items.Add(ResourceManage.RemoveAndItem(m_User.m_aReportPermissions.GetTitle(i)),
                                                        m_User.m_aReportPermissions.GetSetting(i));
                }
            }

            // Sets the list box for Data Table Permissions

            m_aTableIdxs.Clear();
            // Only tables with ids below USER_NAME are offered. Each one must also be enabled in
            // the general data permissions and have a non-empty table name.
            for (i = 1; i < (int)SlpDataTableId.USER_NAME; i++)
            {
                // The loop starts at 1, so table id 0 is never offered. A table also needs the
                // general data permission and a non-empty name.
                if (SlpClient.m_Setup.m_GeneralSettings.m_aDataPermissions.GetSetting(i) &&
                    SlpUtils.GetSlpDataTableName((SlpDataTableId)i) != "")
                {
                    // LABEL is left out when EU communication is on or the country version is
                    // Europe.
                    if (i == (int)SlpDataTableId.LABEL)
                    {
                        if (SlpUtils.IsEUComms() ||
                            SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.EUROPE)
                        {
                            continue;
                        }
                    }
                    // BRAND is left out for the China version with simplified Chinese, and for the
                    // Russia version with brand disabled.
                    if (i == (int)SlpDataTableId.BRAND)
                    {
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.CHINA &&
                            SlpUtils.GetSetting(SlpSettingId.CN_SETTING_SIMPLIFIED_CHINESE))
                        {
                            continue;
                        }
                        if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.RUSSIA &&
                            SlpUtils.GetSetting(SlpSettingId.RU_DISABLE_BRAND))
                        {
                            continue;
                        }
                    }
                    // NETWT_TABLE never gets a row, even when it passes the checks above.
                    if (i == (int)SlpDataTableId.NETWT_TABLE)
                    {
                        continue;
                    }
                    // The order of m_aTableIdxs sets both the panel row order and the control
                    // index groups used on OK.
                    m_aTableIdxs.Add(i);
                }
            }

            panelDataTables.AutoScroll = true;

            // The Send & Receive header follows the USB transfer setting. The matching check boxes
            // below are hidden by the same setting.
            labelSendRecv.Visible = SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.ENABLE_USB_TRANSFER_FUNCTIONS);
            // For each item
            for (i = 0; i < m_aTableIdxs.Count; i++)
            {
                // Each table adds one label and then five check boxes to panelDataTables, in the
                // order View, Modify, Delete, Add, Send & Receive. buttonOK_Click reads them back
                // as Controls[i * 6 + 1..5], so this add order and count must not change, and
                // nothing else may be added to the panel before them.
                int n = (int)m_aTableIdxs[i];

                // Data Table name
                lbl = new UI.WinControls.LabelTitleEx();
                lbl.Text = SlpUtils.GetSlpDataTableName((SlpDataTableId)n);
                lbl.Left = 10;
                // The label runs from x = 10 up to the View column. With the designer positions,
                // labelView.Left 240 and panel Left 9, its width is 240 - 10 - 9 = 221.
                lbl.Width = labelView.Left - lbl.Left - panelDataTables.Left;
                // Rows are stacked at 5 + (height + 3) * i. With a label height of 23, row 2 sits
                // at 5 + 26 * 2 = 57.
                lbl.Top = 5 + (lbl.Height + 3) * i;
                // SPRICE_GP keeps the normal top, while SPRICE_DPT is placed 10 lower. Example
                // with a label height of 23 at row 4: SPRICE_DPT's top is 5 + 26 * 4 + 10 = 119.
                if (n == (int)SlpDataTableId.SPRICE_GP || n == (int)SlpDataTableId.SPRICE_DPT)
                {
                    if (n == (int)SlpDataTableId.SPRICE_GP)
                    {
                        lbl.Top = 5 + (lbl.Height + 3) * i;
                    }
                    else
                    {
                        lbl.Top = 5 + (lbl.Height + 3) * i + 10;
                    }
                    // The two SPRICE rows get labels 7 taller. The check boxes below subtract
                    // these 7 again, so their row pitch matches the other rows.
                    lbl.Height += 7;
                }
                // Rows from CATEGORY_LG1 on are shifted down 20 more. This uses the label height
                // read after any SPRICE increase above.
                if (n >= (int)SlpDataTableId.CATEGORY_LG1)
                {
                    // Example with a label height of 23 at row 10: 5 + 26 * 10 + 20 = 285. When
                    // this applies, it replaces any top set above.
                    lbl.Top = 5 + (lbl.Height + 3) * i + 20;
                }
                panelDataTables.Controls.Add(lbl);

                // View
                chk = new UI.WinControls.CheckBoxEx();
                chk.Text = "";
                // Each check box column takes its x position from the matching header label's Left
                // value.
                chk.Left = labelView.Left;
                chk.Width = 47;
                // Normal row top. With a label height of 23 at row 3 this is 5 + 26 * 3 = 83, the
                // same as the label's own top.
                chk.Top = 5 + (lbl.Height + 3) * i;
                if (n == (int)SlpDataTableId.SPRICE_GP)
                {
                    // The 7 added to the SPRICE label height is removed here, so the check box
                    // keeps the normal row pitch.
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i;
                }
                else if (n == (int)SlpDataTableId.SPRICE_DPT)
                {
                    // The SPRICE_DPT check box is shifted 7 down, to sit against its taller,
                    // offset label.
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i + 7;
                }
                // When this applies, it replaces any SPRICE top set above. It uses lbl.Height as
                // it stands after the label code, including any extra 7.
                if (n >= (int)SlpDataTableId.CATEGORY_LG1)
                {
                    chk.Top = 5 + (lbl.Height + 3) * i + 20;
                }
                // The permission arrays are indexed by table id n, not by row index i.
                chk.Checked = m_User.m_aDbTablePermissionsView.GetSetting(n);
                panelDataTables.Controls.Add(chk);

                // Modify
                chk = new UI.WinControls.CheckBoxEx();
                chk.Text = "";
                chk.Left = labelModify.Left;
                chk.Width = 47;
                chk.Top = 5 + (lbl.Height + 3) * i;
                if (n == (int)SlpDataTableId.SPRICE_GP)
                {
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i;
                }
                else if (n == (int)SlpDataTableId.SPRICE_DPT)
                {
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i + 7;
                }
                if (n >= (int)SlpDataTableId.CATEGORY_LG1)
                {
                    chk.Top = 5 + (lbl.Height + 3) * i + 20;
                }
                // The Modify column reads and writes m_aDbTablePermissionsUpdate.
                chk.Checked = m_User.m_aDbTablePermissionsUpdate.GetSetting(n);
                panelDataTables.Controls.Add(chk);

                // Delete
                chk = new UI.WinControls.CheckBoxEx();
                chk.Text = "";
                chk.Left = labelDelete.Left;
                chk.Width = 47;
                chk.Top = 5 + (lbl.Height + 3) * i;
                if (n == (int)SlpDataTableId.SPRICE_GP)
                {
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i;
                }
                else if (n == (int)SlpDataTableId.SPRICE_DPT)
                {
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i + 7;
                }
                if (n >= (int)SlpDataTableId.CATEGORY_LG1)
                {
                    chk.Top = 5 + (lbl.Height + 3) * i + 20;
                }
                // Third check box of the group, read back as Controls[i * 6 + 3].
                chk.Checked = m_User.m_aDbTablePermissionsDelete.GetSetting(n);
                panelDataTables.Controls.Add(chk);

                // Add
                chk = new UI.WinControls.CheckBoxEx();
                chk.Text = "";
                chk.Left = labelAdd.Left;
                chk.Width = 47;
                chk.Top = 5 + (lbl.Height + 3) * i;
                if (n == (int)SlpDataTableId.SPRICE_GP)
                {
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i;
                }
                else if (n == (int)SlpDataTableId.SPRICE_DPT)
                {
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i + 7;
                }
                if (n >= (int)SlpDataTableId.CATEGORY_LG1)
                {
                    chk.Top = 5 + (lbl.Height + 3) * i + 20;
                }
                // Fourth check box of the group, read back as Controls[i * 6 + 4].
                chk.Checked = m_User.m_aDbTablePermissionsAdd.GetSetting(n);
                panelDataTables.Controls.Add(chk);

                // Send & Receive
                chk = new UI.WinControls.CheckBoxEx();
                chk.Text = "";
                chk.Left = labelSendRecv.Left;
                chk.Width = 47;
                chk.Top = 5 + (lbl.Height + 3) * i;
                if (n == (int)SlpDataTableId.SPRICE_GP)
                {
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i;
                }
                else if (n == (int)SlpDataTableId.SPRICE_DPT)
                {
                    chk.Top = 5 + (lbl.Height - 7 + 3) * i + 7;
                }
                if (n >= (int)SlpDataTableId.CATEGORY_LG1)
                {
                    chk.Top = 5 + (lbl.Height + 3) * i + 20;
                }
                chk.Checked = m_User.m_aDbTablePermissionsSendReceive.GetSetting(n);
                // The Send & Receive check box is still created when hidden. This keeps each
                // table's group at six controls, which the indexing in buttonOK_Click relies on.
                chk.Visible = SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting((int)SlpSettingId.ENABLE_USB_TRANSFER_FUNCTIONS);
                panelDataTables.Controls.Add(chk);
            }

            // Gets the PLU Field Setup
            Object obj;
            err = m_SlpClient.GetSetupObject(SlpSetupType.PLU_FIELD, false, out obj);
            if (err != SlpErrCode.ERR_OK)
            {
                // When the PLU field setup cannot be read, loading stops here. The price zone,
                // database, item field and scale status lists then stay empty.
                ClientUtils.ShowErrorMessage(err);
                return;
            }
            // er is the field list of the returned setup object. ArrayList.Sort reorders that list
            // in place.
            ArrayList er =  ((SlpFieldList)obj).m_aFields;
            SlpFieldComparer comparer = new SlpFieldComparer();
            comparer.m_bConsiderDispSetting = true;
            // The sort takes the display settings into account, so the list box order follows this
            // sorted order. m_aPluFieldIdxs keeps the same order, so item i maps to its field on
            // OK.
            er.Sort(comparer);

            // Collects the fields that must be displayed
            m_aPluFieldIdxs.Clear();
            foreach (SlpField field in er)
            {
                // Only fields that are both enabled and displayed are listed. Permissions for
                // other fields are left as they are in m_User.
                if (field.m_bIsEnabled && field.m_bIsDisplay)
                {
                    m_aPluFieldIdxs.Add(field);
                }
            }

            for (i = 0; i < m_aPluFieldIdxs.Count; i++)
            {
                SlpField field = (SlpField)m_aPluFieldIdxs[i];
                // The check state comes from the user's permission for the field id, not from the
                // field's position in the list.
                ListBoxPluField.Items.Add(field.m_sName, m_User.m_aPluFieldPermissions.GetSetting(field.m_nId));
            }

            // Gets the Price Zones
            SlpArrayList aPriceZones = SlpApp.theApp.theSetup.m_GeneralSettings.m_aPriceZones;
            // Collects the Price zones that must be selected
            m_aPriceZoneIdxs.Clear();

            // A "Default" entry with value 0 is always placed first. List box item i therefore
            // maps to m_aPriceZoneIdxs[i], and configured zones start at item 1.
            SlpFieldValue fieldVal = new SlpFieldValue(0, ResourceManage.GetString("Default"));
            m_aPriceZoneIdxs.Add(fieldVal);
            // Configured zones follow the Default entry in the order of m_aPriceZones.
            foreach (SlpFieldValue field in aPriceZones)
            {
                m_aPriceZoneIdxs.Add(field);
            }

            for (i = 0; i < m_aPriceZoneIdxs.Count; i++)
            {
                SlpFieldValue field = (SlpFieldValue)m_aPriceZoneIdxs[i];
                // Permissions are keyed by zone value. A configured zone whose value is also 0
                // shares its setting with the Default entry.
                ListBoxPriceZones.Items.Add(field.m_sName, m_User.m_aPriceZonesPermissions.GetSetting(field.m_nValue));
            }

            // Descriptions for User Profile PLU Fields
            this.label2.Text = ResourceManage.GetString("EditUserProfilePluFieldDescript");
            tabPagePluField.Text = ResourceManage.GetString("PLU Fields");

            // Sets the database group
            if (m_dbSettings.m_nMode == SlpDbMode.SINGLE_SEP)
            {
                labelDbAccess.AutoSize = true;
                listBoxDbAccess.Width = listBoxOperations.Width;
                listBoxDbAccess.Height = 58;
                // The items follow the m_aDbDefs order. buttonOK_Click reads item i as
                // m_aDbDefs[i].
                foreach (SlpDbDef def in m_dbSettings.m_aDbDefs)
                {
                    listBoxDbAccess.Items.Add(def.m_sName, m_User.IsDbAllowed(def.m_nId));
                }
            }
            else
            {
                // In other modes both controls are hidden, and buttonOK_Click leaves
                // m_User.m_aDbIds as it was.
                listBoxDbAccess.Visible = false;
                labelDbAccess.Visible = false;
            }


            // Item fields are read the same way as PLU fields. A failure here returns after the
            // PLU field, price zone and database lists are filled, leaving the item field and
            // scale status lists empty.
            err = m_SlpClient.GetSetupObject(SlpSetupType.ITEM_FIELD, false, out obj);
            if (err != SlpErrCode.ERR_OK)
            {
                ClientUtils.ShowErrorMessage(err);
                return;
            }
            ArrayList af = ((SlpFieldList)obj).m_aFields;
            comparer = new SlpFieldComparer();
            comparer.m_bConsiderDispSetting = true;
            af.Sort(comparer);

            // Collects the fields that must be displayed
            m_aItemFieldIdxs.Clear();
            foreach (SlpField field in af)
            {
                if (field.m_bIsEnabled && field.m_bIsDisplay)
                {
                    m_aItemFieldIdxs.Add(field);
                }
            }

            for (i = 0; i < m_aItemFieldIdxs.Count; i++)
            {
                SlpField field = (SlpField)m_aItemFieldIdxs[i];
                ListBoxItemField.Items.Add(field.m_sName, m_User.m_aItemFieldPermissions.GetSetting(field.m_nId));
            }

            // The Item Profile and Item Field tabs are removed when no MODEL_Q scale type exists.
            // Their lists are still filled and saved on OK.
            if (!SlpApp.theApp.theSetup.SysTypeExist(SlpScaleModel.MODEL_Q))
            {
                tabControl1.Controls.Remove(tabPage2);
                tabControl1.Controls.Remove(tabPage3);
            }

            m_aScaleStatusIdxs.Clear();
            // The loop uses a strict upper bound, so OUT_OF_RANGE_NEG itself is never listed. Only
            // statuses enabled in the general settings are offered.
            for (i = (int)SlpScaleStatusId.TOP_ERR; i < (int)SlpScaleStatusId.OUT_OF_RANGE_NEG; i++)
            {
                // The general settings decide which statuses are offered, and the user's own
                // setting decides the check state.
                if (SlpClient.m_Setup.m_GeneralSettings.m_aScaleStatusPermissions.GetSetting(i))
                {
                    // m_aScaleStatusIdxs is parallel to listBoxScaleStatus.Items.
                    m_aScaleStatusIdxs.Add(i);
                    listBoxScaleStatus.Items.Add(m_User.m_aScaleStatusPermissions.GetTitle(i),
                                                        m_User.m_aScaleStatusPermissions.GetSetting(i));
                }
            }
        }

        /// <summary>
        /// Runs before the dialog closes, since buttonOK carries DialogResult.OK. It writes each
        /// list's check states back into m_User by position, using the index lists built in
        /// EditUser_Load. Settings for ids that were not listed keep their stored values. Both
        /// profile lists are sorted here, so row order in the selection lists can change on the
        /// next load.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The name is stored before the check below, so it is kept in m_User even when the
            // dialog stays open.
            m_User.m_sName = textBoxName.Text;
            // At least one user name is required. Setting DialogResult to None keeps the dialog
            // open, even though buttonOK has DialogResult.OK.
            if (m_User.m_aUsers.Count == 0)
            {
                MessageBox.Show(ResourceManage.GetString("MsgSelectUser"), SlpApp.theApp.sSoftName);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Gets the setting for dbs
            if (m_dbSettings.m_nMode == SlpDbMode.SINGLE_SEP)
            {
                // m_aDbIds is rebuilt from scratch, so unchecking every database leaves it empty.
                m_User.m_aDbIds.Clear();
                for (int i = 0; i < m_dbSettings.m_aDbDefs.Count; i++)
                {
                    // This relies on listBoxDbAccess having one item per m_aDbDefs entry, in the
                    // same order. EditUser_Load fills it that way in SINGLE_SEP mode.
                    if (listBoxDbAccess.GetItemCheckState(i) == CheckState.Checked)
                    {
                        SlpDbDef def = (SlpDbDef)m_dbSettings.m_aDbDefs[i];
                        m_User.m_aDbIds.Add(def.m_nId);
                    }
                }

            }

            // Gets the setting for Operations
            for (int i = 0; i < m_nVisibleOperationList.Count; i++)
            {
                // Row i maps to operation m_nVisibleOperationList[i]. Operations that were not
                // listed are not touched.
                m_User.m_aOperationPermissions.SetSetting((int)m_nVisibleOperationList[i],
                                listBoxOperations.GetItemCheckState(i) == CheckState.Checked);
            }

            // Gets the setting for Reports
            for (int i = 0; i < m_nVisibleReportList.Count; i++)
            {
                // Same positional mapping for reports through m_nVisibleReportList.
                m_User.m_aReportPermissions.SetSetting((int)m_nVisibleReportList[i],
                                listBoxReport.GetItemCheckState(i) == CheckState.Checked);
            }

            // Sorts the PLU Profile & Items
            m_User.m_aPluProfile = SlpUser.SortPluProfile(m_User.m_aPluProfile);

            // For each item
            for (int i = 0; i < m_aTableIdxs.Count; i++)
            {
                // Example: for row i = 2 the label is Controls[12], and the View to Send & Receive
                // check boxes are Controls[13] to Controls[17].
                int n = (int)m_aTableIdxs[i];
                UI.WinControls.CheckBoxEx chk;

                // View
                chk = (UI.WinControls.CheckBoxEx)panelDataTables.Controls[i * 6 + 1];
                m_User.m_aDbTablePermissionsView.SetSetting(n, chk.Checked);

                // Modify
                chk = (UI.WinControls.CheckBoxEx)panelDataTables.Controls[i * 6 + 2];
                m_User.m_aDbTablePermissionsUpdate.SetSetting(n, chk.Checked);

                // Delete
                chk = (UI.WinControls.CheckBoxEx)panelDataTables.Controls[i * 6 + 3];
                m_User.m_aDbTablePermissionsDelete.SetSetting(n, chk.Checked);

                // Add
                chk = (UI.WinControls.CheckBoxEx)panelDataTables.Controls[i * 6 + 4];
                m_User.m_aDbTablePermissionsAdd.SetSetting(n, chk.Checked);

                // Send and Receive
                chk = (UI.WinControls.CheckBoxEx)panelDataTables.Controls[i * 6 + 5];
                m_User.m_aDbTablePermissionsSendReceive.SetSetting(n, chk.Checked);
            }

            // Gets the setting for PLU Fields
            for (int i = 0; i < m_aPluFieldIdxs.Count; i++)
            {
                // The field id comes from the SlpField captured in EditUser_Load, so the sorted
                // order used there must match the list box rows.
                int nFieldId = ((SlpField)m_aPluFieldIdxs[i]).m_nId;
                m_User.m_aPluFieldPermissions.SetSetting(nFieldId, ListBoxPluField.GetItemCheckState(i) == CheckState.Checked);
            }

            // Gets the setting for Price Zones
            for (int i = 0; i < m_aPriceZoneIdxs.Count; i++)
            {
                int nPriceValue = ((SlpFieldValue)m_aPriceZoneIdxs[i]).m_nValue;
                // Value 0 here is the "Default" entry added in EditUser_Load.
                m_User.m_aPriceZonesPermissions.SetSetting(nPriceValue, ListBoxPriceZones.GetItemCheckState(i) == CheckState.Checked);
            }


            // Sorts the Item Profile & Items
            m_User.m_aItemProfile = SlpUser.SortItemProfile(m_User.m_aItemProfile);

            // Gets the setting for Item Fields
            for (int i = 0; i < m_aItemFieldIdxs.Count; i++)
            {
                // Same positional mapping as the PLU fields. It runs even when the Item Field tab
                // was removed, because the list box was still filled.
                int nFieldId = ((SlpField)m_aItemFieldIdxs[i]).m_nId;
                m_User.m_aItemFieldPermissions.SetSetting(nFieldId, ListBoxItemField.GetItemCheckState(i) == CheckState.Checked);
            }

            for (int i = 0; i < m_aScaleStatusIdxs.Count; i++)
            {
                // Row i maps to status id m_aScaleStatusIdxs[i]. Statuses not offered keep their
                // stored setting.
                int nStatusId = (int)m_aScaleStatusIdxs[i];
                m_User.m_aScaleStatusPermissions.SetSetting(nStatusId, listBoxScaleStatus.GetItemCheckState(i) == CheckState.Checked);
            }
        }
        #endregion

        #region " SelectionListControl Methods (Item Profile) "
        /// <summary>
        /// Row source for selListItemProfile, showing start and end record numbers from
        /// m_aItemProfile.
        /// </summary>
        public bool GetItemDataItemProfile(int nIdx, ref string[] aStrings, ref Object listViewItemTag)
        {
            if (nIdx >= m_User.m_aItemProfile.Count)
            {
                return false;
            }
            SlpRecordRange range = (SlpRecordRange)m_User.m_aItemProfile[nIdx];
            aStrings[0] = range.m_nStartRecNo.ToString();
            aStrings[1] = range.m_nEndRecNo.ToString();
            return true;
        }

        /// <summary>
        /// Uses EditDataRangeItem rather than EditDataRange, and checks with
        /// CheckItemProfileOverlap. On an overlap nothing is added.
        /// </summary>
        public bool DoAddItemProfile(ref int nIdx, ref bool bIsNew)
        {
            using (EditDataRangeItem fmDataRange = new EditDataRangeItem())
            {
                // A new item range starts with filter type 154. The setup type is still
                // PLU_CATEGORY_GP, as for PLU ranges.
                fmDataRange.m_nFilterType = 154;
                fmDataRange.m_nStartRecNo = 1;
                fmDataRange.m_nEndRecNo = 1;
                fmDataRange.m_nMaxRecNo = 99999999;
                fmDataRange.m_nSetupType = SlpSetupType.PLU_CATEGORY_GP; ;
                if (fmDataRange.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                if (!CheckItemProfileOverlap(null, fmDataRange.m_nFilterType, fmDataRange.m_nStartRecNo, fmDataRange.m_nEndRecNo))
                {
                    return false;
                }
                SlpRecordRange newRange = new SlpRecordRange(fmDataRange.m_nFilterType, fmDataRange.m_nStartRecNo, fmDataRange.m_nEndRecNo);
                m_User.m_aItemProfile.Add(newRange);
            }
            bIsNew = true;
            nIdx = m_User.m_aItemProfile.Count - 1;
            return true;
        }

        /// <summary>
        /// Same retry loop as DoEditPluProfile. The stored item range is updated in place only
        /// after CheckItemProfileOverlap passes.
        /// </summary>
        public bool DoEditItemProfile(ref int nIdx, ref bool bIsNew)
        {
            if (nIdx >= m_User.m_aItemProfile.Count)
            {
                return false;
            }
            // Edits the record
            using (EditDataRangeItem fmDataRange = new EditDataRangeItem())
            {
                SlpRecordRange range = (SlpRecordRange)m_User.m_aItemProfile[nIdx];
                fmDataRange.m_nFilterType = range.m_nFilterType;
                fmDataRange.m_nStartRecNo = range.m_nStartRecNo;
                fmDataRange.m_nEndRecNo = range.m_nEndRecNo;
                fmDataRange.m_nMaxRecNo = 99999999;
                fmDataRange.m_nSetupType = SlpSetupType.PLU_CATEGORY_GP;

                // Specifies the data range.
                for (; ; )
                {
                    if (fmDataRange.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    if (CheckItemProfileOverlap(range, fmDataRange.m_nFilterType, fmDataRange.m_nStartRecNo, fmDataRange.m_nEndRecNo))
                    {
                        break;
                    }
                }
                range.m_nFilterType = fmDataRange.m_nFilterType;
                range.m_nStartRecNo = fmDataRange.m_nStartRecNo;
                range.m_nEndRecNo = fmDataRange.m_nEndRecNo;
            }
            bIsNew = false;
            return true;
        }

        /// <summary>
        /// Asks for confirmation before removing from m_aItemProfile. Later entries shift down one
        /// index.
        /// </summary>
        public bool DoDeleteItemProfile(int nIdx)
        {
            if (nIdx >= m_User.m_aItemProfile.Count)
            {
                return false;
            }
            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelSetupItem"), SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }
            m_User.m_aItemProfile.RemoveAt(nIdx);
            return true;
        }
        #endregion

        /// <summary>
        /// Has an empty body. Closing with Cancel comes from buttonCancel's DialogResult and the
        /// form's CancelButton. Edits already made to m_User's lists through the selection-list
        /// callbacks stay in m_User.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {

        }

	}
}
