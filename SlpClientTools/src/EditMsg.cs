/*
 * Edits numbered message records on a detached working row, m_dataRow. The text box, or a bitmap
 * control in bitmap mode, fills that row, and the row is written back to the message table and
 * sent to the scales. Next, Previous, New and Close each call SaveIfModified first. It compares
 * the form with the working row and, if the user agrees, copies the fields in and calls
 * SaveChanges, which finds or inserts the row by number, logs the change, updates the database and
 * sends to the scale. In one configuration it also fills two attribute tables. A counter shows the
 * fewest bytes left across the configured scale families, and an optional search panel adds
 * highlight tags to the description that the save paths remove and then apply again. Load reads
 * m_SlpClient, m_tableMsg, m_dataTable, m_aMsgRows and m_nCurrentMsgNo, so the caller must set
 * them before the form loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;

using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.Menus;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for EditMsg.
	/// </summary>
	public class EditMsg : Teltavik.Slp.UI.WinControls.FormEx
	{
        #region Public Members

        /// <summary>
        /// Used for the checks on update and add support, change logging, allergen decoration,
        /// table lookups and sending to the scale.
        /// </summary>
        public SlpClient m_SlpClient;
		/// <summary>
		/// The code reads and writes message rows through this wrapper and casts it to MsgTextTable
		/// for length checks. By use, column 0 holds the number, 1 the label number, 3 the name, 4
		/// the description and 5 the font id in bitmap mode.
		/// </summary>
		public SlpDbTable m_tableMsg;
        /// <summary>
        /// The detached working row and every inserted row are created from this table, and the
        /// whole table is passed to Update on each save.
        /// </summary>
        public DataTable m_dataTable; // datatable containing ALL message records
		/// <summary>
		/// Number of the message on screen. After New, or while an unsaved number is shown, it need
		/// not be in m_aMsgRows. GetNextRow and GetPrevRow start their search from it.
		/// </summary>
		public long m_nCurrentMsgNo;
		/// <summary>
		/// Holds the position from the last FindRow or FindRow2 call. After an attribute-table save
		/// it is a position in that table, not in m_aMsgRows.
		/// </summary>
		public int  m_nCurrentIdx;
		/// <summary>
		/// Detached row created in Load. Form values are copied into it, and it is copied into
		/// listed rows only by SaveChanges.
		/// </summary>
		public DataRow m_dataRow;
		/// <summary>
		/// Must stay ascending by number, because FindRow stops at the first higher number and
		/// GetNextRow and GetPrevRow depend on the order. SaveChanges inserts new rows at their
		/// sorted position.
		/// </summary>
		public ArrayList m_aMsgRows; // the subset of messages currently being accessed from m_dataTable

		/// <summary>
		/// Set by New and cleared by Next or Previous. While it is set, saving works even if the
		/// table does not support updates.
		/// </summary>
		public bool m_bIsAdd;

		/// <summary>
		/// Selects the bitmap control instead of the text box for display, comparison and saving.
		/// Load sets it again only for the CS2 message table.
		/// </summary>
		public bool m_bCreateBitmap;

		private LabelTitleEx label1;
		/// <summary>
		/// Its value is the number the save is written under. Changing it saves a copy under the
		/// new number, and the row under the old number stays as it was.
		/// </summary>
		private NumTextBoxCtrl numTextMsgNo;
		/// <summary>
		/// Toolbar tied to the text box through Initialize in Load. It is hidden in bitmap mode.
		/// </summary>
		private DescTextCtrlBar descTextCtrlBar1;
		/// <summary>
		/// Main description editor. The counter, the search and the Edit menu work on its text even
		/// in bitmap mode.
		/// </summary>
		private DescTextBox descTextBox1;

		#endregion

		private MainMenu mainMenu1;
		private MenuItemEx menuItem1;
		private MenuItemEx menuUndo;
		private MenuItemEx menuRedo;
		private MenuItemEx menuCut;
		private MenuItemEx menuCopy;
		private MenuItemEx menuItem2;
		private MenuItemEx menuPaste;
		private MenuItemEx menuDelete;
		private MenuItemEx menuItem3;
		private MenuItemEx menuSelectAll;
		private MenuItemEx menuItem4;
		private MenuItemEx menuNew;
		private MenuItemEx menuSave;
		private MenuItemEx menuItem5;
		private MenuItemEx menuNext;
		private MenuItemEx menuPrev;
		private MenuItemEx menuItem6;
		private MenuItemEx menuClose;
		private ButtonEx buttonSave;
		private ButtonEx buttonNew;
		private ButtonEx buttonNext;
		private ButtonEx buttonClose;
		private ButtonEx buttonPrev;
		private LabelEx label2;
		private LabelEx label3;
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Name label and box stay hidden unless the show-name setting is on and the table is the
		/// message, RMSG or customer table.
		/// </summary>
		private LabelTitleEx labelName;
		private System.Windows.Forms.TextBox textBoxName;
		/// <summary>
		/// Container for designer-created components. Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonCharacterMap;
        private LabelTitleEx label4;
        /// <summary>
        /// Holds the characters-remaining counter. Load shows it only for some tables and hides it
        /// in bitmap mode.
        /// </summary>
        private System.Windows.Forms.Panel panelCharRemaining;
        private LabelTitleEx labelMsgNo;
        private Label labelCharRemaining;
        /// <summary>
        /// Bitmap editor. In bitmap mode Load resizes it to cover the toolbar and text box
        /// together.
        /// </summary>
        private DescBitmapCtrl descBitmap;
        /// <summary>
        /// Search panel. Its Visible flag decides whether the save and navigation paths strip the
        /// highlight tags, apply them again, or clear the search word.
        /// </summary>
        private Panel panel2;
        private LabelTitleEx label5;
        private ButtonEx buttonSearch;
        private TextBox txtSearchWord;

        /// <summary>
        /// Win32 call that starts a program from a command line. The second argument is the
        /// show-window mode, and 1 is SW_SHOWNORMAL. The caller ignores the result.
        /// </summary>
        [DllImport("kernel32.dll")]
        public extern static int WinExec(string exeName, int operType); 
		
		#region Constructor and Destructor

		/// <summary>
		/// Only builds the controls and localises their texts. The data fields are read later, in
		/// Load.
		/// </summary>
		public EditMsg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Replaces the menu item texts through the resource manager. This must follow
            // InitializeComponent, because the items exist only after it runs.
            ResourceManage.ChangeMenuText(mainMenu1.MenuItems);
            // Texts assigned later as literals, such as the Close or Back caption, are not passed
            // through this translation.
            ResourceManage.ChangeControlText(this.Controls);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not during finalisation.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMsg));
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem4 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuNew = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuSave = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem5 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuNext = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPrev = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem6 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuClose = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem1 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuUndo = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuRedo = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem2 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuDelete = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem3 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuSelectAll = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.labelName = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelCharRemaining = new System.Windows.Forms.Panel();
            this.labelCharRemaining = new System.Windows.Forms.Label();
            this.label4 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextMsgNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.labelMsgNo = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonNew = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCharacterMap = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.descBitmap = new Teltavik.Slp.SlpClientTools.DescBitmapCtrl();
            this.descTextBox1 = new Teltavik.Slp.SlpClientTools.DescTextBox();
            this.descTextCtrlBar1 = new Teltavik.Slp.SlpClientTools.DescTextCtrlBar();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonSearch = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.txtSearchWord = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panelCharRemaining.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(0, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Message No.";
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4,
            this.menuItem1});
            // 
            // menuItem4
            // 
            this.menuItem4.ClickHandler = null;
            this.menuItem4.Icon = null;
            this.menuItem4.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem4.ImageIndex = -1;
            this.menuItem4.ImageList = null;
            this.menuItem4.Index = 0;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuNew,
            this.menuSave,
            this.menuItem5,
            this.menuNext,
            this.menuPrev,
            this.menuItem6,
            this.menuClose});
            this.menuItem4.Operation = null;
            this.menuItem4.OwnerDraw = true;
            this.menuItem4.ShortcutText = "";
            this.menuItem4.Text = "&Messages";
            this.menuItem4.Popup += new System.EventHandler(this.menuItem4_Popup);
            // 
            // menuNew
            // 
            this.menuNew.ClickHandler = null;
            this.menuNew.Icon = null;
            this.menuNew.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuNew.ImageIndex = 10;
            this.menuNew.ImageList = null;
            this.menuNew.Index = 0;
            this.menuNew.Operation = null;
            this.menuNew.OwnerDraw = true;
            this.menuNew.ShortcutText = "";
            this.menuNew.Text = "&New";
            this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
            // 
            // menuSave
            // 
            this.menuSave.ClickHandler = null;
            this.menuSave.Icon = null;
            this.menuSave.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuSave.ImageIndex = 0;
            this.menuSave.ImageList = null;
            this.menuSave.Index = 1;
            this.menuSave.Operation = null;
            this.menuSave.OwnerDraw = true;
            this.menuSave.ShortcutText = "";
            this.menuSave.Text = "&Save";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.ClickHandler = null;
            this.menuItem5.Icon = null;
            this.menuItem5.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem5.ImageIndex = -1;
            this.menuItem5.ImageList = null;
            this.menuItem5.Index = 2;
            this.menuItem5.Operation = null;
            this.menuItem5.OwnerDraw = true;
            this.menuItem5.ShortcutText = "";
            this.menuItem5.Text = "-";
            // 
            // menuNext
            // 
            this.menuNext.ClickHandler = null;
            this.menuNext.Icon = null;
            this.menuNext.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuNext.ImageIndex = 2;
            this.menuNext.ImageList = null;
            this.menuNext.Index = 3;
            this.menuNext.Operation = null;
            this.menuNext.OwnerDraw = true;
            this.menuNext.ShortcutText = "";
            this.menuNext.Text = "&Next";
            this.menuNext.Click += new System.EventHandler(this.menuNext_Click);
            // 
            // menuPrev
            // 
            this.menuPrev.ClickHandler = null;
            this.menuPrev.Icon = null;
            this.menuPrev.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPrev.ImageIndex = 1;
            this.menuPrev.ImageList = null;
            this.menuPrev.Index = 4;
            this.menuPrev.Operation = null;
            this.menuPrev.OwnerDraw = true;
            this.menuPrev.ShortcutText = "";
            this.menuPrev.Text = "&Previous";
            this.menuPrev.Click += new System.EventHandler(this.menuPrev_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.ClickHandler = null;
            this.menuItem6.Icon = null;
            this.menuItem6.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem6.ImageIndex = -1;
            this.menuItem6.ImageList = null;
            this.menuItem6.Index = 5;
            this.menuItem6.Operation = null;
            this.menuItem6.OwnerDraw = true;
            this.menuItem6.ShortcutText = "";
            this.menuItem6.Text = "-";
            // 
            // menuClose
            // 
            this.menuClose.ClickHandler = null;
            this.menuClose.Icon = null;
            this.menuClose.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuClose.ImageIndex = 3;
            this.menuClose.ImageList = null;
            this.menuClose.Index = 6;
            this.menuClose.Operation = null;
            this.menuClose.OwnerDraw = true;
            this.menuClose.ShortcutText = "";
            this.menuClose.Text = "&Close";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.ClickHandler = null;
            this.menuItem1.Icon = null;
            this.menuItem1.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem1.ImageIndex = -1;
            this.menuItem1.ImageList = null;
            this.menuItem1.Index = 1;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUndo,
            this.menuRedo,
            this.menuItem2,
            this.menuCut,
            this.menuCopy,
            this.menuPaste,
            this.menuDelete,
            this.menuItem3,
            this.menuSelectAll});
            this.menuItem1.Operation = null;
            this.menuItem1.OwnerDraw = true;
            this.menuItem1.ShortcutText = "";
            this.menuItem1.Text = "&Edit";
            this.menuItem1.Popup += new System.EventHandler(this.menuItem1_Popup);
            // 
            // menuUndo
            // 
            this.menuUndo.ClickHandler = null;
            this.menuUndo.Icon = null;
            this.menuUndo.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuUndo.ImageIndex = 4;
            this.menuUndo.ImageList = null;
            this.menuUndo.Index = 0;
            this.menuUndo.Operation = null;
            this.menuUndo.OwnerDraw = true;
            this.menuUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.menuUndo.ShortcutText = "";
            this.menuUndo.Text = "&Undo";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.ClickHandler = null;
            this.menuRedo.Icon = null;
            this.menuRedo.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuRedo.ImageIndex = 5;
            this.menuRedo.ImageList = null;
            this.menuRedo.Index = 1;
            this.menuRedo.Operation = null;
            this.menuRedo.OwnerDraw = true;
            this.menuRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.menuRedo.ShortcutText = "";
            this.menuRedo.Text = "&Redo";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.ClickHandler = null;
            this.menuItem2.Icon = null;
            this.menuItem2.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem2.ImageIndex = -1;
            this.menuItem2.ImageList = null;
            this.menuItem2.Index = 2;
            this.menuItem2.Operation = null;
            this.menuItem2.OwnerDraw = true;
            this.menuItem2.ShortcutText = "";
            this.menuItem2.Text = "-";
            // 
            // menuCut
            // 
            this.menuCut.ClickHandler = null;
            this.menuCut.Icon = null;
            this.menuCut.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuCut.ImageIndex = 6;
            this.menuCut.ImageList = null;
            this.menuCut.Index = 3;
            this.menuCut.Operation = null;
            this.menuCut.OwnerDraw = true;
            this.menuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.menuCut.ShortcutText = "";
            this.menuCut.Text = "Cu&t";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.ClickHandler = null;
            this.menuCopy.Icon = null;
            this.menuCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuCopy.ImageIndex = 7;
            this.menuCopy.ImageList = null;
            this.menuCopy.Index = 4;
            this.menuCopy.Operation = null;
            this.menuCopy.OwnerDraw = true;
            this.menuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menuCopy.ShortcutText = "";
            this.menuCopy.Text = "&Copy";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.ClickHandler = null;
            this.menuPaste.Icon = null;
            this.menuPaste.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPaste.ImageIndex = 8;
            this.menuPaste.ImageList = null;
            this.menuPaste.Index = 5;
            this.menuPaste.Operation = null;
            this.menuPaste.OwnerDraw = true;
            this.menuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.menuPaste.ShortcutText = "";
            this.menuPaste.Text = "&Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.ClickHandler = null;
            this.menuDelete.Icon = null;
            this.menuDelete.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuDelete.ImageIndex = 9;
            this.menuDelete.ImageList = null;
            this.menuDelete.Index = 6;
            this.menuDelete.Operation = null;
            this.menuDelete.OwnerDraw = true;
            this.menuDelete.ShortcutText = "";
            this.menuDelete.Text = "&Delete";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.ClickHandler = null;
            this.menuItem3.Icon = null;
            this.menuItem3.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem3.ImageIndex = -1;
            this.menuItem3.ImageList = null;
            this.menuItem3.Index = 7;
            this.menuItem3.Operation = null;
            this.menuItem3.OwnerDraw = true;
            this.menuItem3.ShortcutText = "";
            this.menuItem3.Text = "-";
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.ClickHandler = null;
            this.menuSelectAll.Icon = null;
            this.menuSelectAll.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuSelectAll.ImageIndex = -1;
            this.menuSelectAll.ImageList = null;
            this.menuSelectAll.Index = 8;
            this.menuSelectAll.Operation = null;
            this.menuSelectAll.OwnerDraw = true;
            this.menuSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
            this.menuSelectAll.ShortcutText = "";
            this.menuSelectAll.Text = "Select &All";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            // 
            // labelName
            // 
            this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelName.Location = new System.Drawing.Point(200, 10);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(55, 19);
            this.labelName.TabIndex = 21;
            this.labelName.Text = "Name";
            this.labelName.Visible = false;
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(264, 8);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(259, 21);
            this.textBoxName.TabIndex = 20;
            this.textBoxName.TabStop = false;
            this.textBoxName.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.panelCharRemaining);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.numTextMsgNo);
            this.panel1.Controls.Add(this.labelMsgNo);
            this.panel1.Controls.Add(this.labelName);
            this.panel1.Controls.Add(this.textBoxName);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(8, 61);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(738, 35);
            this.panel1.TabIndex = 11;
            // 
            // panelCharRemaining
            // 
            this.panelCharRemaining.Controls.Add(this.labelCharRemaining);
            this.panelCharRemaining.Controls.Add(this.label4);
            this.panelCharRemaining.Location = new System.Drawing.Point(530, 1);
            this.panelCharRemaining.Name = "panelCharRemaining";
            this.panelCharRemaining.Size = new System.Drawing.Size(206, 34);
            this.panelCharRemaining.TabIndex = 77;
            // 
            // labelCharRemaining
            // 
            this.labelCharRemaining.BackColor = System.Drawing.Color.White;
            this.labelCharRemaining.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelCharRemaining.Location = new System.Drawing.Point(156, 7);
            this.labelCharRemaining.Name = "labelCharRemaining";
            this.labelCharRemaining.Size = new System.Drawing.Size(47, 21);
            this.labelCharRemaining.TabIndex = 40;
            this.labelCharRemaining.Text = "0";
            this.labelCharRemaining.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(1, 1);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 32);
            this.label4.TabIndex = 75;
            this.label4.Text = "Characters Remaining";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numTextMsgNo
            // 
            this.numTextMsgNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextMsgNo.Location = new System.Drawing.Point(125, 7);
            this.numTextMsgNo.Name = "numTextMsgNo";
            this.numTextMsgNo.Size = new System.Drawing.Size(63, 22);
            this.numTextMsgNo.TabIndex = 2;
            // 
            // labelMsgNo
            // 
            this.labelMsgNo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelMsgNo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelMsgNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelMsgNo.Location = new System.Drawing.Point(125, 8);
            this.labelMsgNo.Name = "labelMsgNo";
            this.labelMsgNo.Size = new System.Drawing.Size(72, 19);
            this.labelMsgNo.TabIndex = 78;
            this.labelMsgNo.Visible = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label3.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.GradientDown;
            this.label3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label3.ImageSize = new System.Drawing.Size(0, 0);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label3.Location = new System.Drawing.Point(8, 39);
            this.label3.Name = "label3";
            this.label3.NormalMessage = null;
            this.label3.Size = new System.Drawing.Size(738, 20);
            this.label3.TabIndex = 10;
            this.label3.Text = "Message No.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label2.DrawPattern = Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.GradientDown;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.HighlightColor = System.Drawing.Color.AliceBlue;
            this.label2.ImageSize = new System.Drawing.Size(0, 0);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.label2.Location = new System.Drawing.Point(8, 99);
            this.label2.Name = "label2";
            this.label2.NormalMessage = null;
            this.label2.Size = new System.Drawing.Size(738, 20);
            this.label2.TabIndex = 9;
            this.label2.Text = "Description";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonClose
            // 
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Close;
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(684, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 8;
            this.buttonClose.Text = "&Close";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackImage = null;
            this.buttonNext.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Next;
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNext.Location = new System.Drawing.Point(212, 5);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(62, 30);
            this.buttonNext.TabIndex = 7;
            this.buttonNext.Text = "&Next";
            this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Prev;
            this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPrev.Location = new System.Drawing.Point(144, 5);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(62, 30);
            this.buttonPrev.TabIndex = 6;
            this.buttonPrev.Text = "&Prev.";
            this.buttonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.BackImage = null;
            this.buttonNew.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.New;
            this.buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(76, 5);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(62, 30);
            this.buttonNew.TabIndex = 5;
            this.buttonNew.Text = "&New";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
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
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "&Save";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCharacterMap
            // 
            this.buttonCharacterMap.BackColor = System.Drawing.Color.LightGray;
            this.buttonCharacterMap.BackImage = null;
            this.buttonCharacterMap.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CharacterMap;
            this.buttonCharacterMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCharacterMap.Image = ((System.Drawing.Image)(resources.GetObject("buttonCharacterMap.Image")));
            this.buttonCharacterMap.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCharacterMap.Location = new System.Drawing.Point(616, 5);
            this.buttonCharacterMap.Name = "buttonCharacterMap";
            this.buttonCharacterMap.Size = new System.Drawing.Size(62, 30);
            this.buttonCharacterMap.TabIndex = 39;
            this.buttonCharacterMap.Text = "Character Map";
            this.buttonCharacterMap.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCharacterMap.UseVisualStyleBackColor = false;
            this.buttonCharacterMap.Click += new System.EventHandler(this.buttonCharacterMap_Click);
            // 
            // descBitmap
            // 
            this.descBitmap.DescText = "";
            this.descBitmap.HideLabelSelect = false;
            this.descBitmap.LabelNo = 0;
            this.descBitmap.Location = new System.Drawing.Point(414, 3);
            this.descBitmap.Name = "descBitmap";
            this.descBitmap.Size = new System.Drawing.Size(133, 85);
            this.descBitmap.TabIndex = 40;
            this.descBitmap.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescBitmapCtrl.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // descTextBox1
            // 
            this.descTextBox1.DescText = "";
            this.descTextBox1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextBox1.LabelNo = 0;
            this.descTextBox1.Location = new System.Drawing.Point(8, 142);
            this.descTextBox1.Name = "descTextBox1";
            this.descTextBox1.Size = new System.Drawing.Size(735, 523);
            this.descTextBox1.TabIndex = 0;
            // 
            // descTextCtrlBar1
            // 
            this.descTextCtrlBar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextCtrlBar1.HideLabelSelect = false;
            this.descTextCtrlBar1.Location = new System.Drawing.Point(7, 123);
            this.descTextCtrlBar1.Name = "descTextCtrlBar1";
            this.descTextCtrlBar1.Size = new System.Drawing.Size(713, 26);
            this.descTextCtrlBar1.TabIndex = 1;
            this.descTextCtrlBar1.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.buttonSearch);
            this.panel2.Controls.Add(this.txtSearchWord);
            this.panel2.Location = new System.Drawing.Point(435, 124);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(314, 27);
            this.panel2.TabIndex = 41;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(3, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(85, 19);
            this.label5.TabIndex = 20;
            this.label5.Text = "Search Word";
            // 
            // buttonSearch
            // 
            this.buttonSearch.BackImage = null;
            this.buttonSearch.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.None;
            this.buttonSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSearch.Location = new System.Drawing.Point(261, 1);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(49, 23);
            this.buttonSearch.TabIndex = 2;
            this.buttonSearch.Text = "Search";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // txtSearchWord
            // 
            this.txtSearchWord.Location = new System.Drawing.Point(90, 2);
            this.txtSearchWord.Name = "txtSearchWord";
            this.txtSearchWord.Size = new System.Drawing.Size(168, 22);
            this.txtSearchWord.TabIndex = 1;
            this.txtSearchWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchWord_KeyDown);
            // 
            // EditMsg
            // 
            this.ClientSize = new System.Drawing.Size(749, 679);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.descBitmap);
            this.Controls.Add(this.buttonCharacterMap);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.descTextBox1);
            this.Controls.Add(this.descTextCtrlBar1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "EditMsg";
            this.ShowInTaskbar = false;
            this.Text = "Edit Message";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditMsg_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditMsg_FormClosed);
            this.Load += new System.EventHandler(this.EditMsg_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelCharRemaining.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        #region Public Methods

        #endregion
        #region Protected Methods
        #endregion
        #region Private Methods
        /// <summary>
        /// Linear scan that assumes m_aMsgRows is ascending by column 0. It returns the matching
        /// row with its index, or null with nInsertIdx at the first higher number. For example,
        /// with rows 3, 5 and 9, looking for 6 gives null and index 2.
        /// </summary>
        private DataRow FindRow(long nMsgNo, out int nInsertIdx)
		{
			// return the datarow for nMsgNo
			int nRow;
			bool bFound = false;
			// When no number is higher, the insert position is the end of the list.
			nInsertIdx = m_aMsgRows.Count;
			// The loop ends through its returns. A match gives the row's own index, which
			// SaveChanges then uses as the current index.
			for (nRow = 0; !bFound && nRow < m_aMsgRows.Count; nRow++)
			{
				DataRow dataRow = (DataRow)m_aMsgRows[nRow];
				// Column 0 holds the message number for this lookup.
				long nRecordNo = m_tableMsg.GetLongValue(dataRow, 0);
				if (nRecordNo == nMsgNo)
				{
					nInsertIdx = nRow;
					return dataRow;
				}
				else if (nMsgNo < nRecordNo)
				{
					nInsertIdx = nRow;
					return null;
				}
			}
			// Reached when the list is empty or every number is lower. For rows 3 and 5, a search
			// for 9 leaves the insert index at 2.
			return null;
		}

        /// <summary>
        /// Same search over every row of another table. The early stop is correct only if those
        /// rows are ordered by number.
        /// </summary>
        private DataRow FindRow2(long nMsgNo, SlpDbTable dts, DataTable dt, out int nInsertIdx)
        {
            // return the datarow for nMsgNo
            int nRow;
            bool bFound = false;
            // When no row has a higher number, the position is after the last row, which equals
            // Rows.Count.
            nInsertIdx = dt.Rows.Count;
            for (nRow = 0; !bFound && nRow < dt.Rows.Count; nRow++)
            {
                DataRow dataRow = dt.Rows[nRow];
                // The other table's own wrapper reads column 0, so its column layout is used
                // rather than the message table's.
                long nRecordNo = dts.GetLongValue(dataRow, 0);
                if (nRecordNo == nMsgNo)
                {
                    nInsertIdx = nRow;
                    return dataRow;
                }
                else if (nMsgNo < nRecordNo)
                {
                    nInsertIdx = nRow;
                    return null;
                }
            }
            return null;
        }


		/// <summary>
		/// Answering No to the save prompt returns true without writing anything, so the caller
		/// goes on and the edits are replaced. It returns false when allergen decoration fails or
		/// when the user refuses to keep invalid or over-long text.
		/// </summary>
		private bool SaveIfModified()
		{
			// return true if no save required or user chose to save, or save ok
			// return false to cancel save
            if (!m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_tableMsg.m_nTableIdx) && !m_bIsAdd)
                return true; // return true as nothing can be modified

            // DoSearch writes highlight tags into the description. They are stripped first so the
            // comparison and the saved text use the plain text, and the highlighting is applied
            // again at the end.
            if (panel2.Visible)
                descTextBox1.DescText = SlpUtils.removeSearchWordTag(descTextBox1.DescText);

		    // The old values come from the working row, so the comparison is against the last
		    // load, navigation or save, not the database.
		    int nOldLabelNo = m_tableMsg.GetNumericValue(m_dataRow, 1);
			string sOldDesc = m_tableMsg.GetStringValue(m_dataRow, 4);
            string sOldName = m_tableMsg.GetStringValue(m_dataRow, 3);
            // The name is compared even while its box is hidden. The box is loaded from column 3,
            // so an unchanged name compares equal.
            string sName = textBoxName.Text;

            bool fontIdChanged = false;
            string sDesc;
			int nNewLabelNo;
            // Stays 0 in text mode, where column 5 is neither compared nor written.
            int nOldFontId = 0;
            // In bitmap mode the description, label and font come from the bitmap control. A font
            // change on its own counts as a modification, and nOldFontId carries the control's
            // current font into column 5.
            if (m_bCreateBitmap)
            {
                sDesc = descBitmap.DescText;
                nNewLabelNo = descBitmap.LabelNo;
                nOldFontId = descBitmap.FontId;
                
                // For example, a row stored with font 2 and a control now set to 3 counts as
                // modified even when the text is unchanged.
                if (m_tableMsg.GetNumericValue(m_dataRow, 5) != nOldFontId)
                {
                    fontIdChanged = true;
                }
            }
            else
            {
                sDesc = descTextBox1.DescText;
                nNewLabelNo = descTextBox1.LabelNo;
            }

            // Any difference from the working row prompts for a save, including a changed number
            // in the number box.
            if (nOldLabelNo != nNewLabelNo || 
				sOldDesc != sDesc  ||
				numTextMsgNo.NumValue != m_nCurrentMsgNo ||
                sOldName != sName
                || fontIdChanged)
			{
				// Asks whether to save the changes found above.
				DialogResult result = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo);
				if (result == DialogResult.Cancel)
				{
					return false;
				}

				// Only Yes copies the form into the working row. No leaves the working row
				// untouched.
				if (result == DialogResult.Yes)
				{
                    if (!m_bCreateBitmap)
                    {
                        // Invalid text is saved only if the user answers Yes. Answering No returns
                        // false, which stops the navigation or close that triggered the save.
                        if (!descTextBox1.m_DescText.IsTextValid() && MessageBox.Show(ResourceManage.GetString("MsgBadDescText"),
                            SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return false;
                        }

                        // Allergen decoration runs before the length check, so the check and the
                        // stored row both use the decorated text. It is also written back into the
                        // box so the display matches what was saved.
                        string sDecoratedDesc = descTextBox1.DescText;
                        // Returns the decorated description through the out parameter. On failure
                        // nothing is written and the caller is stopped.
                        SlpErrCode eAllergenCode = m_SlpClient.DecorateDescriptionForAllergen(
                                        (SlpDataTableId)m_tableMsg.m_nTableIdx, descTextBox1.DescText, out sDecoratedDesc);
                        if (SlpErrCode.ERR_NONE != eAllergenCode)
                        {
                            ClientUtils.ShowErrorMessage(eAllergenCode);
                            return false;
                        }                       

                        int nMaxCharCnt;
                        // Text that is too long is kept only if the user answers Yes to the
                        // warning.
                        if (!MsgTextTable.IsTextLengthOk(((MsgTextTable)m_tableMsg).m_nTableId, sDecoratedDesc, out nMaxCharCnt) 
                            && MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return false;
                        }

                        descTextBox1.DescText = sDecoratedDesc;
                        m_tableMsg.SetValue(m_dataRow, 4, descTextBox1.DescText);
                        m_tableMsg.SetValue(m_dataRow, 1, descTextBox1.LabelNo);
                        // The name is stored in both modes.
                        m_tableMsg.SetValue(m_dataRow, 3, sName);
                    }
                    else
                    {
                        // Bitmap text gets only the length check, with no validity check and no
                        // allergen decoration.
                        string sBitmapDesc = descBitmap.DescText;
                        int nMaxCharCnt;
                        if (!MsgTextTable.IsTextLengthOk(((MsgTextTable)m_tableMsg).m_nTableId, sBitmapDesc, out nMaxCharCnt)
                            && MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return false;
                        }
                        m_tableMsg.SetValue(m_dataRow, 4, sBitmapDesc);
                        m_tableMsg.SetValue(m_dataRow, 1, descBitmap.LabelNo);
                        m_tableMsg.SetValue(m_dataRow, 3, sName);
                        // Writes the control's font id that was read for the comparison.
                        m_tableMsg.SetValue(m_dataRow, 5, nOldFontId);
                    }

                    // SaveChanges returns no result. If the user declines an overwrite there, this
                    // method still returns true and the caller continues.
                    SaveChanges();
				}
			}

            // Restores the search highlighting that was stripped above, whether or not a save took
            // place.
            if (panel2.Visible)
                DoSearch();

			return true;
		}

		/// <summary>
		/// Stores the working row m_dataRow under the number in the number box. If that number
		/// belongs to another message, the user must confirm the overwrite; cancelling writes
		/// nothing and leaves m_nCurrentMsgNo unchanged.
		/// </summary>
		private void SaveChanges()
		{
			DataRow existingDataRow;
			// The number box sets the target number, so the save can renumber the message or copy
			// it.
			long nNewMsgNo = numTextMsgNo.NumValue;

			// search for existing message with that number
			int nRow;
			// nRow is the match's index if the number exists, otherwise the sorted insert
			// position.
			existingDataRow = FindRow(nNewMsgNo, out nRow);

			// if target recno already exists ask before overwriting

			if (m_nCurrentMsgNo != nNewMsgNo && existingDataRow != null)
			{
				// Saving under the current number never prompts. Only a different number that is
				// already in use asks for confirmation.
				if (MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteMsg"), SlpApp.theApp.sSoftName, 
					MessageBoxButtons.OKCancel) != DialogResult.OK)
					return;
			}

			// current message is to be replaced by new one with required number, all other fields are the same

            m_nCurrentIdx = nRow;
            // Set before logging and sending, so both use the new number.
            m_nCurrentMsgNo = nNewMsgNo;

            // log the change prior to replacing the data
            if (existingDataRow == null)
            {
                // Logging happens before the row is written, as an addition for an unused number
                // or an update for an existing one.
                m_SlpClient.LogAddition(m_tableMsg, nNewMsgNo);
            }
            else
            {
                m_SlpClient.LogUpdate(m_tableMsg, nNewMsgNo);
            }

			if (existingDataRow == null)
			{
				existingDataRow = m_dataTable.NewRow();
                // The copy brings the working row's old number into the new row, so column 0 is
                // set after the copy.
                m_tableMsg.CopyRowValues(existingDataRow, m_dataRow);
                m_tableMsg.SetValue(existingDataRow, 0, nNewMsgNo);
				// Inserting at the index returned by FindRow keeps m_aMsgRows ordered by number,
				// which FindRow, GetNextRow and GetPrevRow rely on. The row is simply appended to
				// m_dataTable.
				m_aMsgRows.Insert(nRow, existingDataRow);
                // The new row is placed in the DataTable so that Update below sends it to the
                // database.
                m_dataTable.Rows.Add(existingDataRow);
			}
			else
			{

                // The new number goes into the working row first, so the copy gives the existing
                // row that number as well.
                m_tableMsg.SetValue(m_dataRow, 0, nNewMsgNo);
				// copy all the values across from m_dataRow
                m_tableMsg.CopyRowValues(existingDataRow, m_dataRow);
			}
			
			// Send to database
			m_tableMsg.Update(m_dataTable);

            // Send to Scale
            if (m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2MSGTABLE && m_bCreateBitmap)
            {
                List<string> keList;

                // For bitmap messages in the CS2 message table, this collects the keys for the
                // single number m_nCurrentMsgNo and sends each one to the extra logo table instead
                // of the message record.
                SlpErrCode eCode = DescBitmapClientUtil.GetExtraMsgLogoKeyList(m_SlpClient, m_nCurrentMsgNo, m_nCurrentMsgNo, out keList, true);
                if (SlpErrCode.ERR_NONE != eCode)
                {
                    ClientUtils.ShowErrorMessage(eCode);
                    // Returning here also skips the attribute-table updates below. The message
                    // table has already been written.
                    return;
                }

                for (int i = 0; i < keList.Count; i++)
                {
                    // One send for each key collected above.
                    m_SlpClient.SendToScale(SlpDataTableId.DTI_CS2EXTRAMSGLOGOTABLE, keList[i]);
                }
            }
            else
                m_SlpClient.SendToScale((SlpDataTableId)m_tableMsg.m_nTableIdx, m_nCurrentMsgNo);

            // The same number is written into the customer attribute table and the RMSG attribute
            // table, each built from the working row by that table's CopyRowValues. The position
            // from FindRow2 only updates m_nCurrentIdx, and new rows are appended.
            if (SlpUtils.IsNzAust && m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2MSGTABLE)
            {
                // NZ requires that two other tables besides the msgtable be updated
                SlpDbTable slpCustAttrDbTable;
                DataTable dtCustAttr;
                slpCustAttrDbTable = m_SlpClient.GetTable(SlpDataTableId.DTI_CS2CUSTATTRTABLE);
                // Loads the whole table so that FindRow2 can scan its rows.
                slpCustAttrDbTable.Get(out dtCustAttr);

                // Searches the attribute table by the new number. nRow is the match index or the
                // insert position.
                existingDataRow = FindRow2(nNewMsgNo, slpCustAttrDbTable, dtCustAttr, out nRow);

                // find position, then insert to give table still being in order, or update existing row
                m_nCurrentIdx = nRow;
                m_nCurrentMsgNo = nNewMsgNo;
                if (existingDataRow == null)
                {
                    existingDataRow = dtCustAttr.NewRow();
                    // The working row is copied through this table's own CopyRowValues, and then
                    // the number is set because the copy may bring another value into column 0.
                    slpCustAttrDbTable.CopyRowValues(existingDataRow, m_dataRow);
                    slpCustAttrDbTable.SetValue(existingDataRow, 0, nNewMsgNo);
                    dtCustAttr.Rows.Add(existingDataRow);
                }
                else
                {
                    // Sets the number in the working row before it is copied over the existing
                    // row.
                    slpCustAttrDbTable.SetValue(m_dataRow, 0, nNewMsgNo);

                    // copy all the values across from m_dataRow
                    slpCustAttrDbTable.CopyRowValues(existingDataRow, m_dataRow);
                }

                // Send to database
                slpCustAttrDbTable.Update(dtCustAttr);

                // Send to Scale
                m_SlpClient.SendToScale(SlpDataTableId.DTI_CS2CUSTATTRTABLE, m_nCurrentMsgNo);

                // NZ requires that two other tables besides the msgtable be updated
                SlpDbTable slpRmsgAttrDbTable;
                DataTable dtRmsgAttr;
                slpRmsgAttrDbTable = m_SlpClient.GetTable(SlpDataTableId.DTI_CS2RMSGATTRTABLE);
                // Same steps as for the customer attribute table, now applied to the RMSG
                // attribute table.
                slpRmsgAttrDbTable.Get(out dtRmsgAttr);

                existingDataRow = FindRow2(nNewMsgNo, slpRmsgAttrDbTable, dtRmsgAttr, out nRow);

                // find position, then insert to give table still being in order, or update existing row
                m_nCurrentIdx = nRow;
                m_nCurrentMsgNo = nNewMsgNo;
                if (existingDataRow == null)
                {
                    existingDataRow = dtRmsgAttr.NewRow();
                    // The number is set after the copy here too, and the new row is appended at
                    // the end.
                    slpRmsgAttrDbTable.CopyRowValues(existingDataRow, m_dataRow);
                    slpRmsgAttrDbTable.SetValue(existingDataRow, 0, nNewMsgNo);
                    dtRmsgAttr.Rows.Add(existingDataRow);
                }
                else
                {
                    // The number goes into the working row first, so the copy keeps it.
                    slpRmsgAttrDbTable.SetValue(m_dataRow, 0, nNewMsgNo);

                    // copy all the values across from m_dataRow
                    slpRmsgAttrDbTable.CopyRowValues(existingDataRow, m_dataRow);
                }

                // Send to database
                slpRmsgAttrDbTable.Update(dtRmsgAttr);

                // Send to Scale
                m_SlpClient.SendToScale(SlpDataTableId.DTI_CS2RMSGATTRTABLE, m_nCurrentMsgNo);

            }

		}

		/// <summary>
		/// Loads every visible field from the working row. The counter and the Next and Previous
		/// states are refreshed last, so they reflect the new text and number.
		/// </summary>
		private void RefreshDisplay()
		{
			// Numbers must fit in an int; the maximum is also cast to int at load.
			numTextMsgNo.NumValue = (int)m_nCurrentMsgNo;

            // Filled even while the name box is hidden, so SaveIfModified compares against the
            // stored name.
            textBoxName.Text = m_tableMsg.GetStringValue(m_dataRow, 3);

            if (m_bCreateBitmap)
            {
                int nLabelNo = m_tableMsg.GetNumericValue(m_dataRow, 1);
                descBitmap.LabelNo = nLabelNo;
                // The bitmap control gets the description from column 4 and the font id from
                // column 5 together.
                descBitmap.ChangeData(m_tableMsg.GetStringValue(m_dataRow, 4), m_tableMsg.GetNumericValue(m_dataRow, 5));
                descBitmap.SetFocusToField();
            }
            else
            {
                int nLabelNo = m_tableMsg.GetNumericValue(m_dataRow, 1);
                descTextBox1.LabelNo = nLabelNo;
                descTextBox1.DescText = m_tableMsg.GetStringValue(m_dataRow, 4);
                descTextBox1.SetFocusToField();
            }
			// Must follow the text assignment, because the counter measures the text box's current
			// text.
			RefreshCharRemaining();

			RefreshEnable();
		}

		/// <summary>
		/// Next and Previous are enabled only when a neighbour exists. Each check is a linear scan
		/// of m_aMsgRows.
		/// </summary>
		private void RefreshEnable()
		{
			// The menu state is worked out first and then copied to the matching button.
			menuNext.Enabled = GetNextRow(m_tableMsg, m_aMsgRows, m_nCurrentMsgNo) != null;
			buttonNext.Enabled = menuNext.Enabled;
			menuPrev.Enabled = GetPrevRow(m_tableMsg, m_aMsgRows, m_nCurrentMsgNo) != null;
			buttonPrev.Enabled = menuPrev.Enabled;
		}

		/// <summary>
		/// If the current number is listed, this returns the following entry. Otherwise it returns
		/// the first row with a higher number, so an unsaved 6 between 4 and 8 moves to 8. It
		/// returns null at the end.
		/// </summary>
		private DataRow GetNextRow(SlpDbTable dbTable, ArrayList aRows, long nCurrentRecNo)
		{
			// Stays null when no later row exists.
			DataRow nextDataRow = null;
			// the next record we want is the next higher record number, not simply the next one in the array
			// which may not contain one, two or more records for the same gap  
			// will return -1 if current msg no not present
			int nDisplaySeq = GetIndex(dbTable, aRows, nCurrentRecNo);
			// With numbers 4 and 8 and current number 6, the index is -1, so the loop below runs.
			if (nDisplaySeq < 0)
			{
				// wrong one, search for first one that is greater
                for (int i = 0; i < aRows.Count; i++)
                {
                    DataRow dataRow = (DataRow)aRows[i];
                    // A positive difference means a higher number. Because the list is ascending,
                    // the first one found is the next higher number.
                    long nRecNo = dbTable.GetRecordNo(dataRow) - nCurrentRecNo;
                    if (nRecNo > 0)
                    {
                        nextDataRow = dataRow;
                        break;
                    }
                }
			}
			else
			{
				// right one, get next one in order
                int nNextDataRow = nDisplaySeq + 1;
                // Past the last index the result stays null, which disables Next.
                if (aRows.Count > nNextDataRow)
				{
                    nextDataRow = (DataRow)aRows[nNextDataRow];
				}
			}
			return nextDataRow;
		}

		/// <summary>
		/// Mirror of GetNextRow: an unlisted 6 between 4 and 8 moves to 4, and it returns null
		/// before the first row.
		/// </summary>
		private DataRow GetPrevRow(SlpDbTable dbTable, ArrayList aRows, long nCurrentRecNo)
		{
			// Stays null when no earlier row exists.
			DataRow pPrevDataRow = null;
			// the prev record we want is the prev lower record number, not simply the prev one in the array
			// which may not contain one, two or more records for the same gap  
			int nDisplaySeq = GetIndex(dbTable, aRows, nCurrentRecNo);
			if (nDisplaySeq < 0)
			{
				// wrong one, search for last one that is LOWER
                for (int i = aRows.Count - 1; i >= 0; i--)
                {
                    DataRow dataRow = (DataRow)aRows[i];
                    // A negative difference means a lower number. Scanning backwards finds the
                    // nearest lower number first.
                    long nRecNo = dbTable.GetRecordNo(dataRow) - nCurrentRecNo;
                    if (nRecNo < 0)
                    {
                        pPrevDataRow = dataRow;
                        break;
                    }
                }
			}
			else
			{
				// right one, get PREVIOUS one in order
                int nPrevRecNo = nDisplaySeq - 1;
				// An index of 0 means the first row, so no previous row exists.
				if (nPrevRecNo >= 0)
				{
                    pPrevDataRow = (DataRow)aRows[nPrevRecNo];
				}
			}
			return pPrevDataRow;
		}

        /// <summary>
        /// Index of the row with nRecNo, found by linear scan, or -1 if it is absent.
        /// </summary>
        private int GetIndex(SlpDbTable dbTable, ArrayList aRows, long nRecNo)
        {
            // Stays -1 when no row has the number.
            int nIndex = -1;
            for (int i = 0; i < aRows.Count; i++)
            {
                DataRow dataRow = (DataRow)aRows[i];
                long nRowRecNo = dbTable.GetRecordNo(dataRow);
                if (nRecNo == nRowRecNo)
                {
                    nIndex = i;
                    // The first match wins, and any later row with the same number is ignored.
                    break;
                }
            }
            return nIndex;
        }

		#endregion
		#region Events

        /// <summary>
        /// The order of steps matters. The working row must exist before the controls are filled,
        /// and the mode must be known before the correct editor is shown.
        /// </summary>
        private void EditMsg_Load(object sender, System.EventArgs e)
        {
            // Adds the database name to the window title.
            this.Text += " - " + m_SlpClient.GetDBName;

            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(GeneralSetting.GS_SHOW_MSG_NAME))
            {
                if (m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2MSGTABLE ||
                    m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2RMSGTABLE ||
                    m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2CUSTTABLE)
                {
                    labelName.Visible = true;
                    textBoxName.Visible = true;
                    textBoxName.TabStop = true;
                }
            }

			// m_dataRow is a detached working copy. Listed rows change only in SaveChanges, and a
			// number not in the list starts from table defaults.
			m_dataRow = m_dataTable.NewRow();

			// find current msg, must be there
			DataRow dataRow = FindRow(m_nCurrentMsgNo, out m_nCurrentIdx);
			// A listed number copies its row. Otherwise defaults are applied under that number.
			if (dataRow != null)
                m_tableMsg.CopyRowValues(m_dataRow, dataRow);
			else
                m_tableMsg.SetDefaults(m_dataRow, m_nCurrentMsgNo);

			// The counter is shown, and its update handlers hooked, only for tables whose index is
			// up to CUSTTABLE, plus the shop message table. This relies on the order of the table
			// id enum, and other tables never refresh the count while typing.
			if ((int)m_tableMsg.m_nTableIdx <= (int)SlpDataTableId.DTI_CS2CUSTTABLE ||
                (int)m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2SHOPMSGTABLE)
            {
                panelCharRemaining.Visible = true;

                // The handlers are attached only here, so the other tables never update the
                // counter as the user types.
                descTextBox1.UpdateDescText += new
                    Teltavik.Slp.SlpClientTools.DescTextBox.UpdateDescTextEventHandler(this.descTextBox1_UpdateDescText);
                descTextCtrlBar1.UpdateDescText += new
                    Teltavik.Slp.SlpClientTools.DescTextCtrlBar.UpdateDescTextEventHandler(this.descTextCtrlBar1_UpdateDescText);
            }
            else
            {
                panelCharRemaining.Visible = false;
            } 
                

			// The number box starts at the current number, so SaveIfModified sees no change.
			numTextMsgNo.NumValue = (int)m_nCurrentMsgNo;

            // POP messages start at 7 in the Australian version or when 3K or 7KOLD scales exist,
            // and otherwise at 1.
            if (m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2POPMSGTABLE)
            {
                // For POP messages the lower bound is 7 in these cases. GetNewRecNo then starts
                // its search at 7 or above.
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SCV_AUSTRALIA ||
                    SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE3K) ||
                    SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE7KOLD))
                    numTextMsgNo.MinimumValue = 7;
                else
                    numTextMsgNo.MinimumValue = 1;
            }
            else
                numTextMsgNo.MinimumValue = 1;
            // The number box limits are ints, so the table maximum is cast to int.
            numTextMsgNo.MaximumValue = (int)m_tableMsg.MaxRecNo;
            // Default fonts for each line of this table, passed to Initialize below.
            ArrayList slpScaleFonts = Teltavik.Slp.Utils.SlpDescTextUtils.GetDefaultLineFonts
                ((SlpDataTableId)m_tableMsg.m_nTableIdx);
            int nLabelNo = m_tableMsg.GetNumericValue(m_dataRow, 1);

            if (m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2POPMSGTABLE)
            {
                // Set before Initialize is called below.
                descTextBox1.m_bPopMsgReverse = true;
            }

            textBoxName.Text = m_tableMsg.GetStringValue(m_dataRow, 3);
			// Links the text box to its toolbar and loads the stored text and label number.
			descTextBox1.Initialize(descTextCtrlBar1, SlpClient.m_Setup.m_ScaleFontSettings, slpScaleFonts, m_tableMsg.GetStringValue(m_dataRow, 4), nLabelNo);

            if (m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2MSGTABLE)
            {
                // Bitmap mode is looked up only for the CS2 message table. For other tables
                // m_bCreateBitmap keeps the value it had before Load.
                m_bCreateBitmap = DescBitmapUtil.IsCreateBitmap();
            }
            // Bitmap mode hides the text editor, its toolbar and the counter, and gives focus to
            // the bitmap control.
            if (m_bCreateBitmap)
            {
                descBitmap.Initialize(SlpDataTableId.DTI_CS2MSGTABLE);
                // The bitmap control takes the place of both the toolbar and the text box, so it
                // covers their combined area.
                descBitmap.Location = new Point(descTextCtrlBar1.Location.X, descTextCtrlBar1.Location.Y);
                // The height covers the text box plus the toolbar so that one control fills both
                // places.
                descBitmap.Height = descTextBox1.Height + descTextCtrlBar1.Height;
                descBitmap.Width = descTextBox1.Width;
                descBitmap.LabelNo = nLabelNo;
                // Column 5 is read as a long here and cast to int.
                int fontId = (int)m_tableMsg.GetLongValue(m_dataRow, 5);
                descBitmap.ChangeData(m_tableMsg.GetStringValue(m_dataRow, 4), fontId);
                
                descTextCtrlBar1.Visible = false;
                descTextBox1.Visible = false;
                panelCharRemaining.Visible = false;
                descBitmap.Visible = true;
                // Makes the bitmap control the active control before focus is set inside it.
                ActiveControl = descBitmap;
                descBitmap.SetFocusToField();
            }
            else
            {
                descBitmap.Visible = false;
                // Text mode starts with focus in the description box.
                descTextBox1.SetFocusToField();
            }

            // Sets the initial state of Next and Previous from the loaded number.
            RefreshEnable();
            // Sets Save and New from the table's support for updates and additions.
            RefreshAddEditBt();
            
            // The number can be edited only where adding records is supported.
            numTextMsgNo.Enabled = buttonNew.Enabled;

            // Keeps the window's control box shown.
            ControlBox = true;

            RefreshCharRemaining();

            // Inside an MDI parent the form has no menu, Close becomes Back, and the text box is
            // made taller.
            if (MdiParent != null)
            {
                // Removing the menu also removes its shortcut keys for this form.
                Menu = null;
                buttonClose.Text = "&Back";
                buttonClose.ButtonType = ButtonEx.ButtonTypes.Back;

                // Uses the space the menu bar took.
                descTextBox1.Size = new System.Drawing.Size(descTextBox1.Width, 535);
                
            }

            // The search panel can appear only for these four tables, and only when the toolbar
            // status check passes.
            if (m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2MSGTABLE ||
                m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2RMSGTABLE ||
                m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2CUSTTABLE ||
                m_tableMsg.m_nTableIdx == (int)SlpDataTableId.DTI_CS2EXTRAMSGTABLE)
            {
                // This check alone decides whether the panel is shown for these tables.
                if (SlpUtils.IsCheckDescTextCtrlBarStatus())
                    panel2.Visible = true;
                else
                    panel2.Visible = false;
            }
            else
            {                
                panel2.Visible = false;
            }
        }

        /// <summary>
        /// Called after Load, New, Next and Previous, so the buttons follow m_bIsAdd.
        /// </summary>
        private void RefreshAddEditBt()
        {
            // Saving stays possible while adding, even where updates are not supported.
            buttonSave.Enabled = m_bIsAdd
                    || this.m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_tableMsg.m_nTableIdx);
            // The menu item mirrors the button.
            menuSave.Enabled = buttonSave.Enabled;

            // New and the number box depend on the table supporting additions.
            this.buttonNew.Enabled = this.m_SlpClient.IsDataAddSupported((SlpDataTableId)m_tableMsg.m_nTableIdx);
            this.menuNew.Enabled = buttonNew.Enabled;
            // Set on every refresh, so this literal text replaces the text set by the
            // constructor's resource pass.
            this.buttonClose.Text = (MdiParent == null) ? "&Close" : "&Back";
        }
		/// <summary>
		/// Edit menu actions call the text box directly and work only on the text editor.
		/// </summary>
		private void menuUndo_Click(object sender, System.EventArgs e)
		{
			descTextBox1.OnUndo();
			// Undo changes the text, so the counter is refreshed.
			RefreshCharRemaining();
		}

		private void menuRedo_Click(object sender, System.EventArgs e)
		{
            descTextBox1.OnRedo();
			RefreshCharRemaining();
		}

		private void menuCut_Click(object sender, System.EventArgs e)
		{
            descTextBox1.OnCut();
			RefreshCharRemaining();
        }

		private void menuCopy_Click(object sender, System.EventArgs e)
		{
            // Copy leaves the text unchanged, so the counter is not refreshed.
            descTextBox1.OnCopy();
		}

		private void menuPaste_Click(object sender, System.EventArgs e)
		{
            descTextBox1.OnPaste();
			RefreshCharRemaining();
		}

		private void menuDelete_Click(object sender, System.EventArgs e)
		{
            descTextBox1.OnDelete();
			RefreshCharRemaining();
		}

		private void menuSelectAll_Click(object sender, System.EventArgs e)
		{
            // Selecting does not change the text, so the counter is not refreshed.
            descTextBox1.OnSelectAll();
		}

		/// <summary>
		/// Each item is enabled from the text box state when the Edit menu opens.
		/// </summary>
		private void menuItem1_Popup(object sender, System.EventArgs e)
		{
            menuUndo.Enabled = descTextBox1.CanUndo;
            menuRedo.Enabled = descTextBox1.CanRedo;
            menuCut.Enabled = descTextBox1.CanCut;
            menuCopy.Enabled = descTextBox1.CanCopy;
            menuPaste.Enabled = descTextBox1.CanPaste;
            // Delete is enabled under the same condition as Cut.
            menuDelete.Enabled = descTextBox1.CanCut;
		}

		private void menuNew_Click(object sender, System.EventArgs e)
		{
			// A refused or failed save cancels the new record.
			if (!SaveIfModified())
				return;

            // Clears the search word so the new record starts without highlighting.
            if (panel2.Visible)
                txtSearchWord.Text = "";

			long nNewRecNo;
			// Uses the number box's limits. For example, with minimum 7 and current number 0 the
			// search starts at 7.
			SlpErrCode errCode = GetNewRecNo(out nNewRecNo, m_tableMsg, m_aMsgRows, numTextMsgNo.MinimumValue, numTextMsgNo.MaximumValue, m_nCurrentMsgNo);
			// If every number in the range is taken, an error is shown and nothing changes.
			if (errCode != SlpErrCode.ERR_NONE)
			{
				ClientUtils.ShowErrorMessage(errCode);
				return;
			}
			m_nCurrentMsgNo = nNewRecNo;

            // Reuses the same working row and overwrites its values with the table defaults for
            // the new number.
            m_tableMsg.SetDefaults(m_dataRow, nNewRecNo);
            // The label number and column 2 are reset to 0 after the defaults are applied.
            m_tableMsg.SetValue(m_dataRow, 1, 0);
            m_tableMsg.SetValue(m_dataRow, 2, 0);

			// Shows the empty record. The number is not in m_aMsgRows until it is saved.
			RefreshDisplay();
            // Updates the text box buttons for the cleared content.
            descTextBox1.RefreshButton();

			// Set after the display refresh. While adding, Save stays enabled and SaveIfModified
			// still compares even if the table does not support updates.
			m_bIsAdd = true;
			// Turns on Save even for tables without update support.
			RefreshAddEditBt();
		}


        /// <summary>
        /// Finds a free number by searching above the current one first and then wrapping to the
        /// minimum. With min 1, max 5, used numbers 1, 2 and 4 and current number 4, the result is
        /// 5; if 5 is also used, the search restarts at 1 and returns 3.
        /// </summary>
        private SlpErrCode GetNewRecNo(out long nNewRecNo, SlpDbTable dbTable, ArrayList aRows, long nMinRecNo, long nMaxRecNo, long nCurrentRecNo)
        {
            // Stays -1 when an error code is returned.
            nNewRecNo = -1;

            // look for number after CurrentMsgNo
            long nStartRecNo = nMinRecNo;
            // When the current number is below the minimum, the search starts at the minimum.
            if (nMinRecNo <= nCurrentRecNo)
                nStartRecNo = nCurrentRecNo + 1;

            // Searches upward first, so new numbers follow the current one.
            long nUnusedRecNo = FindUnusedRecordNo(dbTable, aRows, nStartRecNo, nMaxRecNo);
            if (nUnusedRecNo < 0)
            {
                // Search the whole range for a number
                nUnusedRecNo = FindUnusedRecordNo(dbTable, aRows, nMinRecNo, nMaxRecNo);
                if (nUnusedRecNo < 0)
                {
                    // Both passes failed, so the range from minimum to maximum is full.
                    return SlpErrCode.ERR_ALL_MESSAGES_USED;
                }
            }
            nNewRecNo = nUnusedRecNo;
            return SlpErrCode.ERR_NONE;
        }

        /// <summary>
        /// Returns the first number from nStartRecNo to nMaxRecNo that no listed row uses, or -1
        /// when none is free or the start lies above the maximum. Each candidate is checked against
        /// the whole list.
        /// </summary>
        private long FindUnusedRecordNo(SlpDbTable dbTable, ArrayList aRows, long nStartRecNo, long nMaxRecNo)
        {
            // Stays -1 when nothing is free or the start lies above the maximum.
            long nUnusedRecNo = -1;
            // Contains is a linear search, so the cost grows with the number of rows times the
            // size of the range.
            List<long> usedRecNo = new List<long>();
            foreach (DataRow dataRow in aRows)
            {
                // Collects every used number before the range is searched.
                usedRecNo.Add(dbTable.GetRecordNo(dataRow));
            }

            // Search for an unused number in the specified range
            for (long j = nStartRecNo; j <= nMaxRecNo; j++)
            {
                // The first free number is returned, so the lowest gap at or above the start wins.
                if (!usedRecNo.Contains(j))
                {
                    nUnusedRecNo = j;
                    break;
                }
            }

            return nUnusedRecNo;
        }
        /// <summary>
        /// Unlike SaveIfModified, this does not ask first. It copies the form into the working row
        /// and saves, and the name is stored in both modes.
        /// </summary>
        private void menuSave_Click(object sender, System.EventArgs e)
        {
            // Does nothing on tables without update support unless a new record is being added.
            if (!m_SlpClient.IsDataUpdateSupported((SlpDataTableId)m_tableMsg.m_nTableIdx) 
                && !m_bIsAdd)
                return;

            // Strips the highlight tags so they are never stored.
            if (panel2.Visible)
                descTextBox1.DescText = SlpUtils.removeSearchWordTag(descTextBox1.DescText);

            // A number of zero or less is rejected, and the message shows the allowed range.
            if (numTextMsgNo.NumValue <= 0)
			{
				// Shows the box's minimum and maximum in the message, though the only condition
				// checked here is a value of zero or less.
				MessageBox.Show(String.Format(ResourceManage.GetString("MsgValOutOfRange"), 
                    Convert.ToString(numTextMsgNo.MinimumValue), 
                    Convert.ToString(numTextMsgNo.MaximumValue)),
                    SlpApp.theApp.sSoftName);
				return;
			}

            string sDecoratedDesc;
            int nMaxCharCnt;
            // Text mode checks validity, decorates the text and checks its length, and stops if
            // the user refuses at any step.
            if (!m_bCreateBitmap)
            {
                // The undecorated text is kept in case decoration does not assign the out value.
                sDecoratedDesc = descTextBox1.DescText;

                if (!descTextBox1.m_DescText.IsTextValid() && MessageBox.Show(ResourceManage.GetString("MsgBadDescText"),
                                SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                // Decoration runs before the length check, so the check measures the text that
                // will be stored.
                SlpErrCode eAllergenCode = m_SlpClient.DecorateDescriptionForAllergen(
                                (SlpDataTableId)m_tableMsg.m_nTableIdx, descTextBox1.DescText, out sDecoratedDesc);
                if (SlpErrCode.ERR_NONE != eAllergenCode)
                {
                    ClientUtils.ShowErrorMessage(eAllergenCode);
                    return; 
                }

                if (!MsgTextTable.IsTextLengthOk(((MsgTextTable)m_tableMsg).m_nTableId, sDecoratedDesc,
                                out nMaxCharCnt) && MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                // The box shows the decorated text that is about to be saved.
                descTextBox1.DescText = sDecoratedDesc;

                m_tableMsg.SetValue(m_dataRow, 4, descTextBox1.DescText);
                // The label number comes from the text box in text mode.
                m_tableMsg.SetValue(m_dataRow, 1, descTextBox1.LabelNo);

            }
            else
            {
                // Bitmap mode gets only the length check.
                sDecoratedDesc = descBitmap.DescText;

                if (!MsgTextTable.IsTextLengthOk(((MsgTextTable)m_tableMsg).m_nTableId, sDecoratedDesc,
                                    out nMaxCharCnt) && MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                m_tableMsg.SetValue(m_dataRow, 4, sDecoratedDesc);
                m_tableMsg.SetValue(m_dataRow, 1, descBitmap.LabelNo);
                // The font id is saved only in bitmap mode.
                m_tableMsg.SetValue(m_dataRow, 5, descBitmap.FontId);
            }
            
            // The name is stored whether or not its box is visible.
            m_tableMsg.SetValue(m_dataRow, 3, textBoxName.Text);
            
            // If the target number belongs to another message, SaveChanges asks before overwriting
            // it.
            SaveChanges();

			// Reloads the form from the working row. If the overwrite was cancelled, the number
			// box goes back to the current number.
			RefreshDisplay();

            // Applies the highlighting again after the save.
            if (panel2.Visible)
                DoSearch();
        }

		/// <summary>
		/// Saving or discarding comes first, then the working row is replaced by the following row.
		/// </summary>
		private void menuNext_Click(object sender, System.EventArgs e)
		{
			if (!SaveIfModified())
				return;

            // Clears the word so the next message is not highlighted.
            if (panel2.Visible)
                txtSearchWord.Text = "";

			// Also works from an unsaved number, moving to the first higher listed number.
			DataRow nextDataRow = GetNextRow(m_tableMsg, m_aMsgRows, m_nCurrentMsgNo);
			// Already at the last message, so nothing changes.
			if (nextDataRow == null)
				return;

            // The values are copied, so edits never touch the listed row until a save.
            m_tableMsg.CopyRowValues(m_dataRow, nextDataRow);

            // The number is read from the copied row.
            m_nCurrentMsgNo = m_tableMsg.GetLongValue(m_dataRow, 0);
			RefreshDisplay();

			// we are not doing an add op
			m_bIsAdd = false;
			// Navigation ends add mode, so Save again depends on update support.
			RefreshAddEditBt();
		}

		/// <summary>
		/// Mirror of Next, moving to the nearest lower number.
		/// </summary>
		private void menuPrev_Click(object sender, System.EventArgs e)
		{
			if (!SaveIfModified())
				return;

            if (panel2.Visible)
                txtSearchWord.Text = "";

			// Works from an unlisted number as well, moving to the nearest lower number.
			DataRow prevDataRow = GetPrevRow(m_tableMsg, m_aMsgRows, m_nCurrentMsgNo);
			if (prevDataRow == null)
				return;

            // Copying the values leaves the listed row untouched until a save.
            m_tableMsg.CopyRowValues(m_dataRow, prevDataRow);
            m_nCurrentMsgNo = m_tableMsg.GetLongValue(m_dataRow, 0);
			RefreshDisplay();

			// we are not doing an add op
			m_bIsAdd = false;
			RefreshAddEditBt();
		}

		/// <summary>
		/// Closing raises EditMsg_Closing, which runs the save prompt.
		/// </summary>
		private void menuClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Next and Previous are checked again each time the Messages menu opens.
		/// </summary>
		private void menuItem4_Popup(object sender, System.EventArgs e)
		{
			RefreshEnable();
		}

		/// <summary>
		/// Each button calls the matching menu handler, so both share the same checks.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			menuSave_Click(sender, e);
		}


		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			menuNew_Click(sender, e);
		}

		private void buttonPrev_Click(object sender, System.EventArgs e)
		{
			menuPrev_Click(sender, e);
		}

		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			menuNext_Click(sender, e);
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			menuClose_Click(sender, e);
		}

		/// <summary>
		/// Shared by the toolbar and the bitmap control. A font is offered only if it is enabled
		/// for this form's table.
		/// </summary>
		private bool descTextCtrlBar1_IsFontSupported(SlpScaleFont scaleFont)
		{
			return scaleFont.IsEnabledForTable((SlpDataTableId)m_tableMsg.m_nTableIdx);
		}

		/// <summary>
		/// Runs the save prompt before the form closes. A refused save keeps the form open.
		/// </summary>
		private void EditMsg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Guards against running the save prompt twice during one close.
			if (m_bIsClosing)
				return;
			// Set before the prompt so that a second close event during it returns at once.
			m_bIsClosing = true;
			if (!SaveIfModified())
			{
				// Cancels the close and keeps the user's edits on screen.
				e.Cancel = true;
				// The flag is cleared when the close is cancelled, so the next close asks again.
				m_bIsClosing = false;
			}
		}

        private bool m_bIsFormClosed = false;
        /// <summary>
        /// Lets holders of the form check whether it has finished closing.
        /// </summary>
        public bool IsFormClosed
        {
            get { return m_bIsFormClosed; }
        }

        private void EditMsg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Set once the form has closed and never cleared again.
            m_bIsFormClosed = true;
        }

		/// <summary>
		/// Opens the Windows character map as a separate process.
		/// </summary>
		private void buttonCharacterMap_Click(object sender, EventArgs e)
		{
			//button Character Map starts the windows charmap.exe
			WinExec("charmap.exe", 1);
		}

		/// <summary>
		/// Keeps the counter in step with typing in the text box.
		/// </summary>
		private void descTextBox1_UpdateDescText(object sender, System.EventArgs e)
		{
			RefreshCharRemaining();
		}

		/// <summary>
		/// Keeps the counter in step with toolbar changes.
		/// </summary>
		private void descTextCtrlBar1_UpdateDescText(object sender, System.EventArgs e)
		{
			RefreshCharRemaining();
		}

		/// <summary>
		/// Shows the smallest number of bytes left across every scale family in the setup. Each
		/// family measures the text in its own way and reserves its own margin: 3 bytes for 11K,
		/// 12KBC and North American 20K, and 1 byte for 17K, 7KOLD, 3K and 14K2002. For example,
		/// with a maximum of 1000 less 3 and a text of 990 bytes, 7 are left; if another family
		/// leaves 20, the label shows 7.
		/// </summary>
		private void RefreshCharRemaining()
		{
			// The table id selects the maximum length each family allows.
			MsgTextType eMsgTableId = ((MsgTextTable)m_tableMsg).m_nTableId;
			SlpCountryVersion nCountryVersion = SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion;
			// The byte length is measured in the country version's encoding, except for the ACS
			// family.
			Encoding cvtEncoding = SlpDescTextUtils.GetEncoding(SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion);
			// This always measures the text box, even in bitmap mode, where the panel showing the
			// result is hidden.
			int nTextLen = descTextBox1.DescText.Length;
			// Filled in again by each family that applies.
			int nMaxDataLen = 0;

			// Starting value that any configured family replaces. It is what the label shows when
			// no family in the setup matches.
			int nCharRemaining = 99999999;

			// Families are checked independently, and each one that matches may lower the running
			// minimum.
			if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE7K) 
                || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE7KTFT))
			{
				// The 7K length and maximum are also used for 7KTFT. In the same way, 14K below
				// reuses 7KOLD, and non-North-American 20K reuses 17K.
				nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE7K);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE7K, nCountryVersion, eMsgTableId);
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

			if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE11K))
			{
				nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE11K);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE11K, nCountryVersion, eMsgTableId) - 3;
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

            // In North America, 20K is measured as itself only for tables that do not use the BC4k
            // rule.
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SCV_NORTH_AMERICA
                && SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE20K)
                && !MsgTextTable.IsUseByte2048ForBC4k(eMsgTableId))
			{
				nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE20K);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE20K, nCountryVersion, eMsgTableId) - 3;
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE12KBC))
			{
				nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE12KBC);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE12KBC, nCountryVersion, eMsgTableId) - 3;
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

			if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE17K)
                || (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.SCV_NORTH_AMERICA
                    && SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE20K)
                    && !MsgTextTable.IsUseByte2048ForBC4k(eMsgTableId)))
			{
				nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE17K);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE17K, nCountryVersion, eMsgTableId) - 1;
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE7KOLD)
                 || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE14K))
			{
				nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE7KOLD);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE7KOLD, nCountryVersion, eMsgTableId) - 1;
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

			if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE3K))
			{
				nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE3K);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE3K, nCountryVersion, eMsgTableId) - 1;
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

			if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALEACS)
                || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE14K2010)
                || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALEACS2)
                || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALEACS3)
                || SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALEACS4))
			{
                // ACS-type scales are always measured in UTF-8, whatever encoding the country
                // version selects.
                nTextLen = SlpConvert.GetScaleDescTextLength(Encoding.UTF8, descTextBox1.DescText, SlpScaleModel.SCALEACS);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALEACS, nCountryVersion, eMsgTableId);

				// With this setting on, only the ACS result counts. The running minimum is reset,
				// so earlier families are discarded, and the method returns before the later
				// checks.
				if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(GeneralSetting.GS_SUPPORT_USC_2_BYTE_WORD))
				{
					nCharRemaining = 99999999;
					CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
					labelCharRemaining.Text = nCharRemaining.ToString();
					return;
				}
				else
				{
					CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
				}
			}

			// Tables under the BC4k rule are also measured against the 20K limit less 1, whether
			// or not a 20K scale exists.
			if (MsgTextTable.IsUseByte2048ForBC4k(eMsgTableId))
			{
                nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE20K);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE20K, nCountryVersion, eMsgTableId) - 1;
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

            if (SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.SCALE14K2002))
			{
				nTextLen = SlpConvert.GetScaleDescTextLength(cvtEncoding, descTextBox1.DescText, SlpScaleModel.SCALE14K2002);
				nMaxDataLen = MsgTextTable.MaxScaleDataLength(SlpScaleModel.SCALE14K2002, nCountryVersion, eMsgTableId) - 1;
				CalcMinCharRemaining(nMaxDataLen, nTextLen, ref nCharRemaining);
			}

			// Shows the lowest count found, or the starting value when no family matched.
			labelCharRemaining.Text = nCharRemaining.ToString();
		}

		/// <summary>
		/// Lowers nRemainCnt to the room left under nMaxLen and never raises it. Once it is 0 it
		/// stays 0, and text at or over the limit gives 0, never a negative number. With a count of
		/// 50, max 100 and text 70 it becomes 30; with text 120 it becomes 0.
		/// </summary>
		private void CalcMinCharRemaining(int nMaxLen, int nDescTextLen, ref int nRemainCnt)
		{
			// Once at 0 no other limit can lower it, so it returns at once.
			if (nRemainCnt == 0) return;

			// Only a positive gap can lower the count. A gap of zero or less sets it to 0.
			if (nMaxLen - nDescTextLen > 0)
			{
				if (nRemainCnt > (nMaxLen - nDescTextLen))
				{
					nRemainCnt = (nMaxLen - nDescTextLen);
				}
			}
			else
			{
				nRemainCnt = 0;
			}
		}

        #region Search
        /// <summary>
        /// Applies the highlighting for the current search word.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void txtSearchWord_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the search box runs the search.
            if (e.KeyCode == Keys.Return)
            {
                DoSearch();
            }

            // Ctrl+A selects the search word.
            if (e.Control && e.KeyCode == Keys.A)
            {
                txtSearchWord.SelectAll();
            }
        }

        /// <summary>
        /// Replaces the description with a copy in which the search word is highlighted. The save
        /// paths remove these tags before comparing or storing.
        /// </summary>
        private void DoSearch()
        {
            // Reads the text box even in bitmap mode.
            string desc = descTextBox1.DescText;
            // Returns the description with the search word tagged for highlighting.
            desc = SlpUtils.DoSearch(desc, txtSearchWord.Text);

            // Replacing DescText changes the text box contents, and the save paths remove the
            // tags.
            this.descTextBox1.DescText = desc;
            // Redraws the box so the highlighting shows.
            this.descTextBox1.Refresh();
        }
        #endregion
        #endregion
    }
}
