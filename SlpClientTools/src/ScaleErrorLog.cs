/*
 * Shows a dialog listing, for each scale, its communication errors and operation errors, with
 * commands to clear them for one scale or for all. The caller must set the public client, the
 * status list and the error log list before the form loads. Load builds a tree from the status
 * list. Each selection change refills both lists from the error log list and updates which clear
 * commands are enabled. Each clear command asks the server through the client, and only when that
 * call succeeds does it empty the matching in-memory error lists and redraw. Tree nodes hold the
 * same status objects as the status list, so alarm flags reset in the list show up in the node
 * icons.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Teltavik.Slp.UI;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpDbServer;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI.Menus;
using Teltavik.Slp.ScaleDb;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Dialog to display the Scale Error Log
	/// </summary>
	public class ScaleErrorLog : Teltavik.Slp.UI.WinControls.FormEx
	{
        /// <summary>
        /// Client used for every server request made by the clear commands and handed on to the
        /// progress dialog.
        /// </summary>
        public SlpClient m_SlpClient = null;
        /// <summary>
        /// Holds SlpScaleSts objects, one per tree node. It must be non-null before Load, since
        /// InitScaleList enumerates it outside any try block.
        /// </summary>
        public SlpArrayList m_scaleStsList = null;
        /// <summary>
        /// Holds SlpScaleElog objects, matched to scales by id. The clear handlers empty their
        /// lists in place, so the caller's objects change as well.
        /// </summary>
        public SlpArrayList m_aScaleElog = null;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TreeView treeViewScales;
        private System.Windows.Forms.Splitter splitter1;
        private Teltavik.Slp.UI.WinControls.LabelEx label1;
        private Teltavik.Slp.UI.WinControls.ListViewEx listCommsErrors;
        private System.Windows.Forms.Splitter splitter2;
        private Teltavik.Slp.UI.WinControls.ListViewEx listScaleErrors;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
        private System.Windows.Forms.ImageList imageListScaleSts;
        private Teltavik.Slp.UI.WinControls.LabelEx labelScaleOpErrors;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem2;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuClearComms;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuClearCommsAll;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem5;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuClearOp;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuClearOpAll;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem3;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuClose;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonClearAllCommError;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonClearAllOperationError;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
         
        /// <summary>
        /// Title texts for the operation-errors label. Load fills both, and RefreshOpErrors
        /// switches between them by scale model.
        /// </summary>
        private string m_sAc3000ScaleOpErrorsText = "";
        private string m_sStdScaleOpErrorsText = "";

        public ScaleErrorLog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Translating UI strings into caption language
            ResourceManage.ChangeMenuText(mainMenu1.MenuItems);
            ResourceManage.ChangeControlText(Controls);
            // Column headers are not in the Controls collection, so they are not covered by
            // ChangeControlText. Each header's designer text is used as the resource key for its
            // translation.
            foreach (ColumnHeader ch in listCommsErrors.Columns)
            {
                ch.Text = ResourceManage.GetString(ch.Text);
            }
            foreach (ColumnHeader ch in listScaleErrors.Columns)
            {
                ch.Text = ResourceManage.GetString(ch.Text);
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleErrorLog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClearAllOperationError = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClearAllCommError = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.treeViewScales = new System.Windows.Forms.TreeView();
            this.imageListScaleSts = new System.Windows.Forms.ImageList(this.components);
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.listCommsErrors = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.labelScaleOpErrors = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.listScaleErrors = new Teltavik.Slp.UI.WinControls.ListViewEx();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem2 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuClearComms = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuClearCommsAll = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem5 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuClearOp = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuClearOpAll = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem3 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuClose = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.buttonClearAllOperationError);
            this.panel1.Controls.Add(this.buttonClearAllCommError);
            this.panel1.Controls.Add(this.buttonClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(0, 453);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(982, 44);
            this.panel1.TabIndex = 0;
            // 
            // buttonClearAllOperationError
            // 
            this.buttonClearAllOperationError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearAllOperationError.BackImage = null;
            this.buttonClearAllOperationError.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ClearAllOperationErrorButton;
            this.buttonClearAllOperationError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClearAllOperationError.Image = ((System.Drawing.Image)(resources.GetObject("buttonClearAllOperationError.Image")));
            this.buttonClearAllOperationError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClearAllOperationError.Location = new System.Drawing.Point(80, 7);
            this.buttonClearAllOperationError.Name = "buttonClearAllOperationError";
            this.buttonClearAllOperationError.Size = new System.Drawing.Size(62, 30);
            this.buttonClearAllOperationError.TabIndex = 6;
            this.buttonClearAllOperationError.Text = "Clear All &Operation Errors";
            this.buttonClearAllOperationError.UseVisualStyleBackColor = false;
            this.buttonClearAllOperationError.Click += new System.EventHandler(this.menuClearOpAll_Click);
            // 
            // buttonClearAllCommError
            // 
            this.buttonClearAllCommError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearAllCommError.BackImage = null;
            this.buttonClearAllCommError.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.ClearAllCommErrorButton;
            this.buttonClearAllCommError.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClearAllCommError.Image = ((System.Drawing.Image)(resources.GetObject("buttonClearAllCommError.Image")));
            this.buttonClearAllCommError.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClearAllCommError.Location = new System.Drawing.Point(12, 7);
            this.buttonClearAllCommError.Name = "buttonClearAllCommError";
            this.buttonClearAllCommError.Size = new System.Drawing.Size(62, 30);
            this.buttonClearAllCommError.TabIndex = 5;
            this.buttonClearAllCommError.Text = "Clear All Co&mms Errors";
            this.buttonClearAllCommError.UseVisualStyleBackColor = false;
            this.buttonClearAllCommError.Click += new System.EventHandler(this.menuClearCommsAll_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CloseButton;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(912, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            // 
            // treeViewScales
            // 
            this.treeViewScales.Dock = System.Windows.Forms.DockStyle.Left;
            this.treeViewScales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.treeViewScales.HideSelection = false;
            this.treeViewScales.ImageIndex = 0;
            this.treeViewScales.ImageList = this.imageListScaleSts;
            this.treeViewScales.Indent = 19;
            this.treeViewScales.ItemHeight = 18;
            this.treeViewScales.Location = new System.Drawing.Point(0, 0);
            this.treeViewScales.Name = "treeViewScales";
            this.treeViewScales.SelectedImageIndex = 0;
            this.treeViewScales.Size = new System.Drawing.Size(258, 453);
            this.treeViewScales.TabIndex = 1;
            this.treeViewScales.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewScales_AfterSelect);
            // 
            // imageListScaleSts
            // 
            this.imageListScaleSts.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListScaleSts.ImageStream")));
            this.imageListScaleSts.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListScaleSts.Images.SetKeyName(0, "");
            this.imageListScaleSts.Images.SetKeyName(1, "");
            this.imageListScaleSts.Images.SetKeyName(2, "");
            this.imageListScaleSts.Images.SetKeyName(3, "");
            this.imageListScaleSts.Images.SetKeyName(4, "");
            this.imageListScaleSts.Images.SetKeyName(5, "IZ-10.png");
            this.imageListScaleSts.Images.SetKeyName(6, "IZ-11.png");
            // 
            // splitter1
            // 
            this.splitter1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitter1.Location = new System.Drawing.Point(258, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 453);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.RoyalBlue;
            this.label1.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.All;
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label1.ImageSize = new System.Drawing.Size(0, 0);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label1.Location = new System.Drawing.Point(259, 0);
            this.label1.Name = "label1";
            this.label1.NormalMessage = null;
            this.label1.Size = new System.Drawing.Size(723, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Scale Communication Errors";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listCommsErrors
            // 
            this.listCommsErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listCommsErrors.Dock = System.Windows.Forms.DockStyle.Top;
            this.listCommsErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listCommsErrors.HideSelection = false;
            this.listCommsErrors.Location = new System.Drawing.Point(259, 20);
            this.listCommsErrors.Name = "listCommsErrors";
            this.listCommsErrors.Size = new System.Drawing.Size(723, 205);
            this.listCommsErrors.TabIndex = 2;
            this.listCommsErrors.UseCompatibleStateImageBehavior = false;
            this.listCommsErrors.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Code";
            this.columnHeader8.Width = 73;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Last Occurred";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Count";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Data";
            this.columnHeader3.Width = 124;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Description";
            this.columnHeader4.Width = 399;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.splitter2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitter2.Location = new System.Drawing.Point(259, 225);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(723, 3);
            this.splitter2.TabIndex = 5;
            this.splitter2.TabStop = false;
            // 
            // labelScaleOpErrors
            // 
            this.labelScaleOpErrors.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelScaleOpErrors.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelScaleOpErrors.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelScaleOpErrors.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.All;
            this.labelScaleOpErrors.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelScaleOpErrors.ForeColor = System.Drawing.Color.White;
            this.labelScaleOpErrors.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelScaleOpErrors.ImageSize = new System.Drawing.Size(0, 0);
            this.labelScaleOpErrors.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelScaleOpErrors.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelScaleOpErrors.Location = new System.Drawing.Point(259, 228);
            this.labelScaleOpErrors.Name = "labelScaleOpErrors";
            this.labelScaleOpErrors.NormalMessage = null;
            this.labelScaleOpErrors.Size = new System.Drawing.Size(723, 20);
            this.labelScaleOpErrors.TabIndex = 6;
            this.labelScaleOpErrors.Text = "Scale Operation Errors";
            this.labelScaleOpErrors.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listScaleErrors
            // 
            this.listScaleErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader9,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader10,
            this.columnHeader7});
            this.listScaleErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listScaleErrors.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.listScaleErrors.HideSelection = false;
            this.listScaleErrors.Location = new System.Drawing.Point(259, 248);
            this.listScaleErrors.Name = "listScaleErrors";
            this.listScaleErrors.Size = new System.Drawing.Size(723, 205);
            this.listScaleErrors.TabIndex = 3;
            this.listScaleErrors.UseCompatibleStateImageBehavior = false;
            this.listScaleErrors.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Code";
            this.columnHeader9.Width = 45;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Last Occurred";
            this.columnHeader5.Width = 150;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Count";
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "PLU No.";
            this.columnHeader10.Width = 0;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Description";
            this.columnHeader7.Width = 458;
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1});
            // 
            // menuItem1
            // 
            this.menuItem1.ClickHandler = null;
            this.menuItem1.Icon = null;
            this.menuItem1.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem1.ImageIndex = -1;
            this.menuItem1.ImageList = null;
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem2,
            this.menuItem5,
            this.menuItem3,
            this.menuClose});
            this.menuItem1.Operation = null;
            this.menuItem1.OwnerDraw = true;
            this.menuItem1.ShortcutText = "";
            this.menuItem1.Text = "Clear Errors";
            // 
            // menuItem2
            // 
            this.menuItem2.ClickHandler = null;
            this.menuItem2.Icon = null;
            this.menuItem2.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem2.ImageIndex = -1;
            this.menuItem2.ImageList = null;
            this.menuItem2.Index = 0;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuClearComms,
            this.menuClearCommsAll});
            this.menuItem2.Operation = null;
            this.menuItem2.OwnerDraw = true;
            this.menuItem2.ShortcutText = "";
            this.menuItem2.Text = "Clear Comms Errors";
            // 
            // menuClearComms
            // 
            this.menuClearComms.ClickHandler = null;
            this.menuClearComms.Icon = null;
            this.menuClearComms.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuClearComms.ImageIndex = -1;
            this.menuClearComms.ImageList = null;
            this.menuClearComms.Index = 0;
            this.menuClearComms.Operation = null;
            this.menuClearComms.OwnerDraw = true;
            this.menuClearComms.ShortcutText = "";
            this.menuClearComms.Text = "Selected Scale Only";
            this.menuClearComms.Click += new System.EventHandler(this.menuClearComms_Click);
            // 
            // menuClearCommsAll
            // 
            this.menuClearCommsAll.ClickHandler = null;
            this.menuClearCommsAll.Icon = null;
            this.menuClearCommsAll.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuClearCommsAll.ImageIndex = -1;
            this.menuClearCommsAll.ImageList = null;
            this.menuClearCommsAll.Index = 1;
            this.menuClearCommsAll.Operation = null;
            this.menuClearCommsAll.OwnerDraw = true;
            this.menuClearCommsAll.ShortcutText = "";
            this.menuClearCommsAll.Text = "All Scales";
            this.menuClearCommsAll.Click += new System.EventHandler(this.menuClearCommsAll_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.ClickHandler = null;
            this.menuItem5.Icon = null;
            this.menuItem5.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem5.ImageIndex = -1;
            this.menuItem5.ImageList = null;
            this.menuItem5.Index = 1;
            this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuClearOp,
            this.menuClearOpAll});
            this.menuItem5.Operation = null;
            this.menuItem5.OwnerDraw = true;
            this.menuItem5.ShortcutText = "";
            this.menuItem5.Text = "Clear Operation Errors";
            // 
            // menuClearOp
            // 
            this.menuClearOp.ClickHandler = null;
            this.menuClearOp.Icon = null;
            this.menuClearOp.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuClearOp.ImageIndex = -1;
            this.menuClearOp.ImageList = null;
            this.menuClearOp.Index = 0;
            this.menuClearOp.Operation = null;
            this.menuClearOp.OwnerDraw = true;
            this.menuClearOp.ShortcutText = "";
            this.menuClearOp.Text = "Selected Scale Only";
            this.menuClearOp.Click += new System.EventHandler(this.menuClearOp_Click);
            // 
            // menuClearOpAll
            // 
            this.menuClearOpAll.ClickHandler = null;
            this.menuClearOpAll.Icon = null;
            this.menuClearOpAll.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuClearOpAll.ImageIndex = -1;
            this.menuClearOpAll.ImageList = null;
            this.menuClearOpAll.Index = 1;
            this.menuClearOpAll.Operation = null;
            this.menuClearOpAll.OwnerDraw = true;
            this.menuClearOpAll.ShortcutText = "";
            this.menuClearOpAll.Text = "All Scales";
            this.menuClearOpAll.Click += new System.EventHandler(this.menuClearOpAll_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.ClickHandler = null;
            this.menuItem3.Icon = null;
            this.menuItem3.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem3.ImageIndex = -1;
            this.menuItem3.ImageList = null;
            this.menuItem3.Index = 2;
            this.menuItem3.Operation = null;
            this.menuItem3.OwnerDraw = true;
            this.menuItem3.ShortcutText = "";
            this.menuItem3.Text = "-";
            // 
            // menuClose
            // 
            this.menuClose.ClickHandler = null;
            this.menuClose.Icon = null;
            this.menuClose.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuClose.ImageIndex = 4;
            this.menuClose.ImageList = this.imageListScaleSts;
            this.menuClose.Index = 3;
            this.menuClose.Operation = null;
            this.menuClose.OwnerDraw = true;
            this.menuClose.ShortcutText = "";
            this.menuClose.Text = "Close";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            // 
            // ScaleErrorLog
            // 
            this.AcceptButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(982, 497);
            this.Controls.Add(this.listScaleErrors);
            this.Controls.Add(this.labelScaleOpErrors);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.listCommsErrors);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.treeViewScales);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "ScaleErrorLog";
            this.ShowInTaskbar = false;
            this.Text = "Scale Error Log";
            this.Load += new System.EventHandler(this.ScaleErrorLog_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Picks the icon index in imageListScaleSts: 3 for an alarm, 0 for connected and enabled,
		/// 1 for enabled but not connected, 2 for disabled. The alarm check comes first, so an
		/// alarmed scale shows 3 whatever its connection state.
		/// </summary>
		private int GetScaleImageId( SlpScaleSts scaleSts )
		{
			int iRetVal = 0;
			
			if( scaleSts.m_bHasAlarm )
			{
				iRetVal = 3;
			}
			else if ( scaleSts.m_bIsConnected && scaleSts.m_bIsEnabled )
			{
				iRetVal = 0;
			}
			else if ( scaleSts.m_bIsEnabled )
			{
				iRetVal = 1;
			}
			else
			{
				iRetVal = 2;
            }
            // IZ13 scales swap 0 and 1 for 5 and 6. For example, a connected, enabled IZ13 without
            // an alarm first gets 0 and then 5, while a disabled IZ13 keeps 2.
            if (scaleSts.m_nModel == SlpScaleModel.IZ13)
            {
                if (scaleSts.m_bHasAlarm)
                {
                    iRetVal = 3;
                }
                else if (scaleSts.m_bIsConnected && scaleSts.m_bIsEnabled)
                {
                    iRetVal = 5;
                }
                else if (scaleSts.m_bIsEnabled)
                {
                    iRetVal = 6;
                }
            }
            return iRetVal;
		}

		private void InitScaleList()
        {
            foreach (SlpScaleSts scaleSts in m_scaleStsList)
            {
                // If any listed scale is one of these models, the PLU column (width 0 in the
                // designer) is widened to 60. It stays visible for every scale selected
                // afterwards.
                if (scaleSts.m_nModel == SlpScaleModel.IZGP || scaleSts.m_nModel == SlpScaleModel.IZ11 ||
                    scaleSts.m_nModel == SlpScaleModel.DP1B || scaleSts.m_nModel == SlpScaleModel.SW1A ||
                    scaleSts.m_nModel == SlpScaleModel.SW2A || scaleSts.m_nModel == SlpScaleModel.DP1A)
                {
                    columnHeader10.Width = 60;
                }
            }
            foreach (SlpScaleSts scaleSts in m_scaleStsList )
			{
                string sScaleText;

                // The address is appended only when there is one and it differs from the name, so
                // the label is never shown as "X (X)" or "X ()".
                if (scaleSts.m_sName != scaleSts.m_sAddress && scaleSts.m_sAddress != string.Empty)
                {
                    sScaleText = string.Format("{0} ({1})", scaleSts.m_sName, scaleSts.m_sAddress);
                }
                else
                {
                    sScaleText = scaleSts.m_sName;
                }
                // The same index is used for the normal and the selected image, so the icon does
                // not change when a node is selected.
                int iImageId = GetScaleImageId( scaleSts );

                TreeNode scaleNode = new TreeNode( sScaleText, iImageId, iImageId );
                // RefreshScaleList, the refresh methods and the clear handlers read the status
                // object back through this Tag.
                scaleNode.Tag = scaleSts;
                treeViewScales.Nodes.Add( scaleNode );

				// If it is the first node in the list, select it
				if( treeViewScales.Nodes.Count == 1 )
				{
					treeViewScales.SelectedNode = scaleNode;
				}
			}
		}

		/// <summary>
		/// Recomputes only the icons, from each node's status object; the node texts and the tree
		/// order are left unchanged.
		/// </summary>
		private void RefreshScaleList()
		{
			// Update the status of the tree view
			foreach( TreeNode curNode in treeViewScales.Nodes )
			{
				SlpScaleSts scaleSts = (SlpScaleSts) curNode.Tag;
				int iImageId = GetScaleImageId( scaleSts );
				curNode.ImageIndex = iImageId;
				curNode.SelectedImageIndex = iImageId;
			}
		}

		/// <summary>
		/// Rebuilds the comms list for the selected node. With no selection it returns before
		/// clearing, so the old rows stay.
		/// </summary>
		private void RefreshCommsErrors()
		{
			if ( treeViewScales.SelectedNode == null )
			{
				return;
			}

			// Any exception, including a null error log list, is logged and shown as a
			// corrupted-file error. Rows added before the failure stay in the list.
			try
			{
				// One array is reused for every row, because each ListViewItem copies the strings
				// into its own subitems.
				string[] arrListItem = new string[5];

				listCommsErrors.Items.Clear();
				
				SlpScaleSts scaleSts = (SlpScaleSts) treeViewScales.SelectedNode.Tag;

				// Find the scale corresponding to the node
				foreach( SlpScaleElog curEvent in m_aScaleElog )
				{

					// There is no break after a match, so every error log entry with this scale's
					// id adds its rows.
					if ( curEvent.m_nId == scaleSts.m_nId )
					{
						// Populate the listview
						foreach( SlpScaleElogEntry curError in curEvent.m_aCommsErrors )
						{
                            arrListItem[0] = curError.m_nErrorId.ToString();
                            arrListItem[1] = curError.m_dtLastEvent.ToShortDateString() + " " + 
                                             curError.m_dtLastEvent.ToShortTimeString();
                            arrListItem[2] = curError.m_nCount.ToString();
                            // Ids of 200 and above name a non-database operation. For example, 203
                            // looks up the SlpNonDbScaleOp name for value 3 and uses it as a
                            // resource key. Lower ids name a production or data table, depending
                            // on the flag.
                            if (curError.m_nTableId >= 200)
                            {
                                arrListItem[3] = ResourceManage.GetString(Enum.GetName(typeof(SlpNonDbScaleOp), 
                                                                          curError.m_nTableId - 200));
                            }
                            else if (curError.m_bIsProdTable)
                            {
                                arrListItem[3] = SlpUtils.GetSlpProdTableName((SlpProdTableId)curError.m_nTableId);
                            }
                            else
                            { 
                                arrListItem[3] = SlpUtils.GetSlpDataTableName((SlpDataTableId)curError.m_nTableId);
                            }
                            arrListItem[4] = SlpUtils.GetScaleCommsErrorString(curError.m_nErrorId);

                            if( curError.m_nErrorItemId != 0)
							{
								// Error item id will be used to give more info about the error 
								arrListItem[4] += string.Format( 	ResourceManage.GetString("CommsErrorInvalidColumnId"), 
                                                                    curError.m_nErrorItemId.ToString() );
							}

							// Columns in order: code, date and short time, count, table or
							// operation, description.
							listCommsErrors.Items.Add( new ListViewItem( arrListItem ) );
						}
					}

				}

			}
			catch(Exception ex)
			{
				// Write a log file entry
				SlpClient.m_EventLog.LogException( ex );

				// Unable to load Scale Error Log file
				ClientUtils.ShowErrorMessage( SlpErrCode.ERR_SERVER_CORRUPTED_FILE );
			}			
		}

        /// <summary>
        /// Rebuilds the operation list for the selected node and sets the layout and title to match
        /// the scale's model.
        /// </summary>
        private void RefreshOpErrors()
		{
			if ( treeViewScales.SelectedNode == null )
			{
				return;
			}

			try
			{
				string[] arrListItem = new string[5];

				listScaleErrors.Items.Clear();
				
				SlpScaleSts scaleSts = (SlpScaleSts) treeViewScales.SelectedNode.Tag;

                // The visibility and size are reset first, because the previous selection may have
                // been an IZ13 that hid this section.
                labelScaleOpErrors.Visible = true;
                listScaleErrors.Visible = true;
                listCommsErrors.Size = new Size(723, 205);
                if (scaleSts.m_nModel == SlpScaleModel.IZ13)
                {
                    labelScaleOpErrors.Visible = false;
                    listScaleErrors.Visible = false;
                    // 433 is the height of the space freed by the hidden parts: 205 for the comms
                    // list, 3 for the splitter, 20 for the label and 205 for the operation list.
                    listCommsErrors.Size = new Size(723, 433);
                    return;
                }
                // For AC3000 only the title changes. The list was already cleared above, so it
                // stays empty.
                if ( scaleSts.m_nModel == SlpScaleModel.AC3000 )
                {
                    labelScaleOpErrors.Text = m_sAc3000ScaleOpErrorsText;
                    return;
                }
                else
                {
                    labelScaleOpErrors.Text = m_sStdScaleOpErrorsText;
                }

				// Find the scale corresponding to the node
				foreach( SlpScaleElog curEvent in m_aScaleElog )
				{
					if ( curEvent.m_nId == scaleSts.m_nId )
					{
						// Populate the listview
						foreach( SlpScaleElogEntry curError in curEvent.m_aScaleErrors )
						{
                            // These models fill the PLU column with the entry's table id and show
                            // the full timestamp and the stored message. Other models show only
                            // the date, take the description from the error code and leave the PLU
                            // column unset.
                            if (scaleSts.m_nModel == SlpScaleModel.IZGP || scaleSts.m_nModel == SlpScaleModel.IZ11 ||
                                scaleSts.m_nModel == SlpScaleModel.DP1B || scaleSts.m_nModel == SlpScaleModel.SW1A ||
                                scaleSts.m_nModel == SlpScaleModel.SW2A || scaleSts.m_nModel == SlpScaleModel.DP1A)
                            {
                                arrListItem[0] = curError.m_nErrorId.ToString();
                                arrListItem[1] = curError.m_dtLastEvent.ToString();
                                arrListItem[2] = curError.m_nCount.ToString();
                                arrListItem[3] = curError.m_nTableId.ToString();
                                arrListItem[4] = curError.m_sErrorMsg;

                                listScaleErrors.Items.Add(new ListViewItem(arrListItem));
                            }
                            else
                            {
                                arrListItem[0] = curError.m_nErrorId.ToString();
                                arrListItem[1] = curError.m_dtLastEvent.ToShortDateString();
                                arrListItem[2] = curError.m_nCount.ToString();
                                arrListItem[4] = SlpUtils.GetScaleErrorString(curError.m_nErrorId);

                                listScaleErrors.Items.Add(new ListViewItem(arrListItem));
                            }

                        }
						// Only the first error log entry with a matching id is used.
						break;
					}

				}

			}
			catch(Exception ex)
			{
				// Write a log file entry
				SlpClient.m_EventLog.LogException( ex );

				// Unable to load Scale Error Log file
				ClientUtils.ShowErrorMessage( SlpErrCode.ERR_SERVER_CORRUPTED_FILE );
			}			
		}

        /// <summary>
        /// True for every model except AC3000, AC5, C300, IZ13 and FA8. RefreshEnable uses it to
        /// decide whether the operation clears are offered.
        /// </summary>
        public static bool IsScaleSupportsElog(SlpScaleModel nModel)
        {
            return nModel != SlpScaleModel.AC3000 && 
                   nModel != SlpScaleModel.AC5 &&
                   nModel != SlpScaleModel.C300 && 
                   nModel != SlpScaleModel.IZ13 &&
                   nModel != SlpScaleModel.FA8;
        }

        /// <summary>
        /// True only for IZ11, DP1B, SW1A, SW2A and DP1A.
        /// </summary>
        public static bool IsScaleSupportsElogWithoutComms(SlpScaleModel nModel)
        { 
            return nModel == SlpScaleModel.IZ11 || 
                   nModel == SlpScaleModel.DP1B || nModel == SlpScaleModel.SW1A ||
                   nModel == SlpScaleModel.SW2A || nModel == SlpScaleModel.DP1A;
        }

		/// <summary>
		/// Must run after the tree is built, because it reads the current selection.
		/// </summary>
		private void RefreshEnable()
		{
            // Selected scale
            SlpScaleSts scaleSts = null;
            if (treeViewScales.SelectedNode != null)
            {
                scaleSts = (SlpScaleSts)treeViewScales.SelectedNode.Tag;
            }

			// Find out whether an enabled scale supporting the error log is present
			bool bAc3000Present = false;
            // The flag becomes true as soon as any enabled scale supports the error log, whether
            // or not that scale is selected.
            foreach (SlpScaleSts curScaleSts in m_scaleStsList)
			{
				if ( curScaleSts.m_bIsEnabled && IsScaleSupportsElog(curScaleSts.m_nModel))
				{
					bAc3000Present = true;
					break;
				}
			}

			// Enable/disable the menu and buttons
            menuClearComms.Enabled = scaleSts != null;
            // The all-scales comms button follows the selected-scale menu item, so it is disabled
            // while nothing is selected.
            buttonClearAllCommError.Enabled = menuClearComms.Enabled;
            // For example, when an AC3000 is selected, both operation-clear menu items and the
            // all-scales operation button are disabled, even if other scales support the log.
            menuClearOpAll.Enabled = bAc3000Present && scaleSts != null && IsScaleSupportsElog(scaleSts.m_nModel);
            buttonClearAllOperationError.Enabled = menuClearOpAll.Enabled;
            menuClearOp.Enabled = scaleSts != null && IsScaleSupportsElog(scaleSts.m_nModel);
		}

		private void ScaleErrorLog_Load(object sender, System.EventArgs e)
		{
            // This reads the label text after the constructor has translated it, and before
            // RefreshOpErrors may replace it, so the standard title can be restored later.
            m_sStdScaleOpErrorsText = labelScaleOpErrors.Text;
            m_sAc3000ScaleOpErrorsText = ResourceManage.GetString("TitleAc3000ScaleOpErrors");

			// Order matters: both refresh methods and RefreshEnable depend on InitScaleList having
			// selected the first node.
			InitScaleList();
			RefreshCommsErrors();
			RefreshOpErrors();
			RefreshEnable();
		}

		/// <summary>
		/// Every new selection repeats the Load sequence apart from building the tree.
		/// </summary>
		private void treeViewScales_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			RefreshCommsErrors();
			RefreshOpErrors();
			RefreshEnable();
		}

		/// <summary>
		/// Id -1 asks the server for all scales. The comms clears pass the flag pattern true,
		/// false, false, while the operation clears pass false, true, false.
		/// </summary>
		private void menuClearCommsAll_Click(object sender, System.EventArgs e)
		{
			// Request the server to clear the error - DB & file
			SlpErrCode eErr = m_SlpClient.ClearScaleElog( -1, true, false, false );

			if ( eErr == SlpErrCode.ERR_OK )
			{
				// Update the data
				foreach( SlpScaleElog curElog in m_aScaleElog )
				{
					// The in-memory data changes only after the server call succeeds. Operation
					// errors are left as they are.
					curElog.m_aCommsErrors.Clear();
				}
				// Update the scale status
				foreach( SlpScaleSts curScale in m_scaleStsList)
				{
					// Alarms are reset on every scale, so RefreshScaleList turns alarm icons
					// (index 3) back into status icons.
					curScale.m_bHasAlarm = false;
				}

				// Refresh the screen
				RefreshScaleList();
				RefreshCommsErrors();
			}
			else
			{
				// report fail
				ClientUtils.ShowErrorMessage( eErr );
			}
		}

		private void menuClearComms_Click(object sender, System.EventArgs e)
		{
			// Check for selection
			if ( treeViewScales.SelectedNode == null )
			{
				return;
			}	

            // The server call comes first, and nothing local changes if it fails.
            SlpScaleSts scaleSts = (SlpScaleSts) treeViewScales.SelectedNode.Tag;

            // Request the server to clear the error
            SlpErrCode eErr = m_SlpClient.ClearScaleElog(scaleSts.m_nId, true, false, false);

            // Clear failed
            if (eErr != SlpErrCode.ERR_OK)
            {
                // report fail
                ClientUtils.ShowErrorMessage(eErr);
                return;
            }

			// Find the scale corresponding to the node
			foreach( SlpScaleElog curEvent in m_aScaleElog )
			{
				// The alarm is cleared, and the view redrawn, only when an error log entry exists
				// for this scale.
				if ( curEvent.m_nId == scaleSts.m_nId )
					{
						// Clear the entry on the screen
						scaleSts.m_bHasAlarm = false;
						curEvent.m_aCommsErrors.Clear();
						RefreshScaleList();
						RefreshCommsErrors();
						break;
					}
			}
		}

		/// <summary>
		/// Shared by the menu item and the all-scales operation button. It first sends a
		/// clear-error operation to the scales, then clears the logged operation errors.
		/// </summary>
		private void menuClearOpAll_Click(object sender, System.EventArgs e)
		{
			int				iRequestId;
			ArrayList		scaleOpList = new ArrayList();
			
			// Using the scale operation "clear error"
			SlpScaleCmd scaleCmd = new SlpScaleCmd( SlpScaleOp.ClearErr, 2 );
			// The operation list holds the single clear-error command, which is sent to every
			// scale id collected below.
			scaleOpList.Add( scaleCmd );
			ArrayList scaleIdList = new ArrayList();
            // Only FA8, AC5 and IZ13 are filtered out here, so enabled AC3000 and C300 scales
            // still receive the command.
            for (int i = 0; i < m_scaleStsList.Count; ++i)
            {
                if (((SlpScaleSts)m_scaleStsList[i]).m_bIsEnabled &&
                    ((SlpScaleSts)m_scaleStsList[i]).m_nModel != SlpScaleModel.FA8 &&
                    ((SlpScaleSts)m_scaleStsList[i]).m_nModel != SlpScaleModel.AC5 &&
                    ((SlpScaleSts)m_scaleStsList[i]).m_nModel != SlpScaleModel.IZ13)
                {
                    scaleIdList.Add(((SlpScaleSts)m_scaleStsList[i]).m_nId);
                }
            }
            
			// Request the server to clear the error - DB & file
            SlpErrCode eErr = m_SlpClient.RequestScaleOp(scaleIdList, scaleOpList, out iRequestId);
			// The progress dialog is shown modally, and only if the server accepted the request.
			if ( eErr == SlpErrCode.ERR_OK )
			{
				ScaleCommsProgress dlg = new ScaleCommsProgress();
				dlg.m_nRequestId = iRequestId;
				dlg.m_SlpClient = m_SlpClient;
				dlg.ShowDialog();
			}

			// This runs whether or not the scale operation was accepted.
			eErr = m_SlpClient.ClearScaleElog( -1, false, true, false );

			if ( eErr == SlpErrCode.ERR_OK )
			{
				// Update the data
                foreach (SlpScaleElog curElog in m_aScaleElog)
				{
					curElog.m_aScaleErrors.Clear();
				}

				// Refresh the screen
				RefreshOpErrors();
			}
			else
			{
				// report fail
				ClientUtils.ShowErrorMessage( eErr );
			}
		}

		/// <summary>
		/// Selected-scale version of menuClearOpAll. It relies on RefreshEnable to offer it only
		/// for models that support the log.
		/// </summary>
		private void menuClearOp_Click(object sender, System.EventArgs e)
		{
			// Check for selection
			if ( treeViewScales.SelectedNode == null )
			{
				return;
			}
		
			int				iRequestId;
			ArrayList		scaleOpList = new ArrayList();
			ArrayList		scaleIdList = new ArrayList();

			SlpScaleSts scaleSts = (SlpScaleSts) treeViewScales.SelectedNode.Tag;
			
			// Using the scale operation "clear error"
			SlpScaleCmd scaleCmd = new SlpScaleCmd( SlpScaleOp.ClearErr, 2 );
			scaleOpList.Add( scaleCmd );

			// Only specified scale 
			scaleIdList.Add(scaleSts.m_nId);

			// Request the server to clear the error - DB & file
			SlpErrCode eErr = m_SlpClient.RequestScaleOp( scaleIdList, scaleOpList, out iRequestId );
			if ( eErr == SlpErrCode.ERR_OK )
			{
				ScaleCommsProgress dlg = new ScaleCommsProgress();
				dlg.m_nRequestId = iRequestId;
				dlg.m_SlpClient = m_SlpClient;
				dlg.ShowDialog();
			}

			// Request the server to clear the error - DB & file
			eErr = m_SlpClient.ClearScaleElog( scaleSts.m_nId, false, true, false );

			// The list is redrawn only if the selected scale has an error log entry.
			if ( eErr == SlpErrCode.ERR_OK )
			{
				// Update the data
				foreach( SlpScaleElog curEvent in m_aScaleElog )
				{
					if ( curEvent.m_nId == scaleSts.m_nId )
					{
						curEvent.m_aScaleErrors.Clear();

						// Refresh the screen
						RefreshOpErrors();
						break;
					}
				}
			}
			else
			{
				// report fail
				ClientUtils.ShowErrorMessage( eErr );
			}
		}

		/// <summary>
		/// The menu closes the form through Close. The Close button instead closes the dialog
		/// through its DialogResult of OK.
		/// </summary>
		private void menuClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
