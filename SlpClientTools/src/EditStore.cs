/*
 * Edits store records one at a time in a dialog. Load copies the chosen row, or defaults for an
 * unused number, into a detached working row, m_dataRow; the name and address go to two text boxes
 * and the other fields go to a FieldEditPanel. Save copies the working row into m_aStoreRows and
 * the DataTable, updates the table, logs the change and sends the record to the scale. Next and
 * Previous step through aChkList, a copy of m_aStoreRows sorted by store number. New, Next,
 * Previous and closing first call SaveIfModified, and any false result stops the action. The
 * caller must set m_SlpClient, m_tableStore, m_dataTable, m_aStoreRows and m_nCurrentStoreNo
 * before the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpClientTools;
using Teltavik.Slp.UI.Menus;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using System.Drawing;
using System.Collections;


namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// EditStore の概要の説明です。
    /// </summary>
    public class EditStore : FormEx
    {
        /// <summary>
        /// Client used for permission checks, change logging, sending records to the scale and the
        /// database name shown in the title.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// Table wrapper that reads and writes row values by column; column 0 is the store number,
        /// 1 the name and 2 the address.
        /// </summary>
        public SlpDbTable m_tableStore;
        /// <summary>
        /// Source of new rows: Load creates the working row from it, and SaveChanges adds new store
        /// rows to it before calling Update.
        /// </summary>
        public DataTable m_dataTable;
        /// <summary>
        /// Number of the record being edited. SaveIfModified compares it with the number box to
        /// detect renumbering, and SaveChanges sets it to the saved number.
        /// </summary>
        public long m_nCurrentStoreNo;
        /// <summary>
        /// Set through FindRow's out parameter. It holds the matching index in m_aStoreRows, or its
        /// Count when no row matches.
        /// </summary>
        public int m_nCurrentIdx;
        /// <summary>
        /// Detached working row. All edits land here and reach the real table only through
        /// SaveChanges.
        /// </summary>
        public DataRow m_dataRow;
        /// <summary>
        /// Existing store rows supplied by the caller. SaveChanges inserts newly created rows into
        /// this list, and GetNextRow, GetPrevRow and FindUnusedRecordNo read it.
        /// </summary>
        public ArrayList m_aStoreRows;
        /// <summary>
        /// True after New and false after Next or Previous. While true, saving is allowed even when
        /// the client does not support updating store data.
        /// </summary>
        public bool m_bIsAddNew;

        private System.Windows.Forms.MainMenu mainMenu1;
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
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonSave;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonNew;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonNext;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonClose;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonPrev;
        private DescTextBox descTextAddress;
        private Teltavik.Slp.UI.WinControls.LabelEx labelStoreAddress;
        private System.Windows.Forms.Panel panel1;
        private Teltavik.Slp.UI.WinControls.LabelTitleEx label2;
        private NumTextBoxCtrl numTextStoreNo;
        private Teltavik.Slp.UI.WinControls.LabelEx label3;
        private FieldEditPanel fieldEditPanel1;
        private DescTextBox descTextName;
        private Teltavik.Slp.UI.WinControls.LabelEx labelStoreName;
        private Teltavik.Slp.UI.WinControls.LabelEx labelStoreSettings;
        private DescTextCtrlBar descTextCtrlBar1;
        private System.ComponentModel.IContainer components;

        private bool m_bIsFormClosed = false;

        /// <summary>
        /// Lets the caller see whether FormClosed has run for this instance.
        /// </summary>
        public bool IsFormClosed
        {
            get { return m_bIsFormClosed; }
        }

        /// <summary>
        /// Sorted copy of m_aStoreRows used for navigation by index. It is rebuilt at the end of
        /// Load and after every save, so it also holds newly added rows.
        /// </summary>
        private ArrayList aChkList = new ArrayList();

        public bool m_AllowNew = true;

        public EditStore()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // Runs after InitializeComponent so the menu items and controls exist before their
            // texts are replaced with resource texts.
            Teltavik.Slp.Resource.ResourceManage.ChangeMenuText(this.mainMenu1.MenuItems);
            Teltavik.Slp.Resource.ResourceManage.ChangeControlText(this.Controls);
        }

        /// <summary>
        /// 使用されているリソースに対してクリーンアップを実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditStore));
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
            this.buttonSave = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonNew = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrev = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonNext = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonClose = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.descTextAddress = new Teltavik.Slp.SlpClientTools.DescTextBox();
            this.labelStoreAddress = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.numTextStoreNo = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.fieldEditPanel1 = new Teltavik.Slp.SlpClientTools.FieldEditPanel();
            this.descTextName = new Teltavik.Slp.SlpClientTools.DescTextBox();
            this.descTextCtrlBar1 = new Teltavik.Slp.SlpClientTools.DescTextCtrlBar();
            this.labelStoreName = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.labelStoreSettings = new Teltavik.Slp.UI.WinControls.LabelEx();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.menuItem4.Text = "S&tore";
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
            // buttonSave
            // 
            this.buttonSave.BackImage = null;
            this.buttonSave.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Layout | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BackgroundGradient) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.HighLight)));
            this.buttonSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSave.Location = new System.Drawing.Point(8, 5);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(62, 30);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save";
            this.buttonSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.BackImage = null;
            this.buttonNew.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BackgroundGradient | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.HighLight)));
            this.buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(76, 5);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(62, 30);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "New";
            this.buttonNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonPrev
            // 
            this.buttonPrev.BackImage = null;
            this.buttonPrev.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SideL | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BackgroundGradient) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.HighLight)));
            this.buttonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrev.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrev.Image")));
            this.buttonPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPrev.Location = new System.Drawing.Point(144, 5);
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.Size = new System.Drawing.Size(62, 30);
            this.buttonPrev.TabIndex = 2;
            this.buttonPrev.Text = "Prev";
            this.buttonPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackImage = null;
            this.buttonNext.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.SideR | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.BackgroundGradient) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Image) 
            | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.HighLight)));
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonNext.Image = ((System.Drawing.Image)(resources.GetObject("buttonNext.Image")));
            this.buttonNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNext.Location = new System.Drawing.Point(212, 5);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(62, 30);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.Text = "Next";
            this.buttonNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackImage = null;
            this.buttonClose.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.LayoutDn | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.HighLight)));
            this.buttonClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(683, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(62, 30);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "Back";
            this.buttonClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // descTextAddress
            // 
            this.descTextAddress.DescText = "";
            this.descTextAddress.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextAddress.LabelNo = 0;
            this.descTextAddress.Location = new System.Drawing.Point(8, 200);
            this.descTextAddress.Name = "descTextAddress";
            this.descTextAddress.Size = new System.Drawing.Size(738, 38);
            this.descTextAddress.TabIndex = 8;
            // 
            // labelStoreAddress
            // 
            this.labelStoreAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStoreAddress.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelStoreAddress.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelStoreAddress.DrawPattern = ((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns)(((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BaseColor | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.HighlightColor) 
            | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.KeynoteColor)));
            this.labelStoreAddress.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStoreAddress.ForeColor = System.Drawing.SystemColors.Window;
            this.labelStoreAddress.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelStoreAddress.ImageSize = new System.Drawing.Size(0, 0);
            this.labelStoreAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStoreAddress.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelStoreAddress.Location = new System.Drawing.Point(8, 177);
            this.labelStoreAddress.Name = "labelStoreAddress";
            this.labelStoreAddress.NormalMessage = null;
            this.labelStoreAddress.Size = new System.Drawing.Size(738, 20);
            this.labelStoreAddress.TabIndex = 29;
            this.labelStoreAddress.Text = "Address";
            this.labelStoreAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.numTextStoreNo);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(8, 59);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(738, 30);
            this.panel1.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(0, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "No.";
            // 
            // numTextStoreNo
            // 
            this.numTextStoreNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextStoreNo.Location = new System.Drawing.Point(75, 2);
            this.numTextStoreNo.Name = "numTextStoreNo";
            this.numTextStoreNo.Size = new System.Drawing.Size(73, 22);
            this.numTextStoreNo.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BackColor = System.Drawing.Color.RoyalBlue;
            this.label3.BaseColor = System.Drawing.Color.MidnightBlue;
            this.label3.DrawPattern = ((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns)(((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BaseColor | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.HighlightColor) 
            | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.KeynoteColor)));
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
            this.label3.TabIndex = 27;
            this.label3.Text = "No.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fieldEditPanel1
            // 
            this.fieldEditPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.fieldEditPanel1.AutoScroll = true;
            this.fieldEditPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.fieldEditPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fieldEditPanel1.IsModified = false;
            this.fieldEditPanel1.Location = new System.Drawing.Point(8, 260);
            this.fieldEditPanel1.Name = "fieldEditPanel1";
            this.fieldEditPanel1.Size = new System.Drawing.Size(735, 182);
            this.fieldEditPanel1.TabIndex = 9;
            this.fieldEditPanel1.OnNumericValueChanged += new Teltavik.Slp.SlpClientTools.FieldEditPanel.OnNumericValueChangedDelegate(this.fieldEditPanel1_OnNumericValueChanged);
            // 
            // descTextName
            // 
            this.descTextName.DescText = "";
            this.descTextName.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextName.LabelNo = 0;
            this.descTextName.Location = new System.Drawing.Point(8, 138);
            this.descTextName.Name = "descTextName";
            this.descTextName.Size = new System.Drawing.Size(739, 38);
            this.descTextName.TabIndex = 7;
            // 
            // descTextCtrlBar1
            // 
            this.descTextCtrlBar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.descTextCtrlBar1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.descTextCtrlBar1.HideLabelSelect = false;
            this.descTextCtrlBar1.Location = new System.Drawing.Point(7, 111);
            this.descTextCtrlBar1.Name = "descTextCtrlBar1";
            this.descTextCtrlBar1.Size = new System.Drawing.Size(738, 24);
            this.descTextCtrlBar1.TabIndex = 6;
            this.descTextCtrlBar1.IsFontSupported += new Teltavik.Slp.SlpClientTools.DescTextCtrlBar.IsFontSupportedDelegate(this.descTextCtrlBar1_IsFontSupported);
            // 
            // labelStoreName
            // 
            this.labelStoreName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStoreName.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelStoreName.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelStoreName.DrawPattern = ((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns)(((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BaseColor | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.HighlightColor) 
            | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.KeynoteColor)));
            this.labelStoreName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStoreName.ForeColor = System.Drawing.SystemColors.Window;
            this.labelStoreName.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelStoreName.ImageSize = new System.Drawing.Size(0, 0);
            this.labelStoreName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStoreName.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelStoreName.Location = new System.Drawing.Point(8, 90);
            this.labelStoreName.Name = "labelStoreName";
            this.labelStoreName.NormalMessage = null;
            this.labelStoreName.Size = new System.Drawing.Size(738, 20);
            this.labelStoreName.TabIndex = 26;
            this.labelStoreName.Text = "Name";
            this.labelStoreName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelStoreSettings
            // 
            this.labelStoreSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelStoreSettings.BackColor = System.Drawing.Color.RoyalBlue;
            this.labelStoreSettings.BaseColor = System.Drawing.Color.MidnightBlue;
            this.labelStoreSettings.DrawPattern = ((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns)(((Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.BaseColor | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.HighlightColor) 
            | Teltavik.Slp.UI.WinControls.LabelBase.DrawPatterns.KeynoteColor)));
            this.labelStoreSettings.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelStoreSettings.ForeColor = System.Drawing.SystemColors.Window;
            this.labelStoreSettings.HighlightColor = System.Drawing.Color.AliceBlue;
            this.labelStoreSettings.ImageSize = new System.Drawing.Size(0, 0);
            this.labelStoreSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelStoreSettings.KeynoteColor = System.Drawing.Color.MidnightBlue;
            this.labelStoreSettings.Location = new System.Drawing.Point(8, 239);
            this.labelStoreSettings.Name = "labelStoreSettings";
            this.labelStoreSettings.NormalMessage = null;
            this.labelStoreSettings.Size = new System.Drawing.Size(738, 20);
            this.labelStoreSettings.TabIndex = 25;
            this.labelStoreSettings.Text = "Settings...";
            this.labelStoreSettings.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EditStore
            // 
            this.ClientSize = new System.Drawing.Size(749, 645);
            this.Controls.Add(this.descTextAddress);
            this.Controls.Add(this.labelStoreAddress);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.fieldEditPanel1);
            this.Controls.Add(this.descTextName);
            this.Controls.Add(this.descTextCtrlBar1);
            this.Controls.Add(this.labelStoreName);
            this.Controls.Add(this.labelStoreSettings);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonSave);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(755, 695);
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(755, 695);
            this.Name = "EditStore";
            this.ShowInTaskbar = false;
            this.Text = "Edit Store";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditStore_FormClosed);
            this.Load += new System.EventHandler(this.EditMsg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        // The desctext box that is currently the control focus
        private DescTextBox GetCurrentDescTextBox()
        {
            // The control bar edits one text box at a time. A match with the name box's text
            // object returns the name box, and any other state falls back to the address box.
            if (this.descTextCtrlBar1.m_DescText == this.descTextName.m_DescText)
                return this.descTextName;
            return descTextAddress;
        }

        // Exclude the field-settings of the FieldEditPanel's FieldList, with specified field-id.
        private void ExcludeFields(int nFieldId)
        {
            // Removes only the first field whose id matches and returns at once, so removing
            // during the loop never skips an element. If no field matches, the list is left
            // unchanged.
            for (int i = 0; i < this.fieldEditPanel1.m_FieldList.m_aFields.Count; i++)
            {
                if (((SlpField)this.fieldEditPanel1.m_FieldList.m_aFields[i]).m_nId == nFieldId)
                {
                    this.fieldEditPanel1.m_FieldList.m_aFields.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Linear search on column 0 of m_aStoreRows. On a miss nInsertIdx is Count, so SaveChanges
        /// appends the new row. Example: rows numbered 1, 5, 9 and a search for 7 return null with
        /// nInsertIdx 3; a search for 5 returns that row with 1.
        /// </summary>
        private DataRow FindRow(long nMsgNo, out int nInsertIdx)
        {
            DataRow dataRow = null;
            nInsertIdx = this.m_aStoreRows.Count;
            DataRow foundRecord = null;
            for (int i = 0; i < m_aStoreRows.Count; i++)
            {
                dataRow = (DataRow)m_aStoreRows[i];
                if (nMsgNo == Convert.ToInt32(dataRow[0]))
                {
                    nInsertIdx = i;
                    foundRecord = dataRow;
                    break;
                }
            }
            return foundRecord;
        }

        /// <summary>
        /// Returns false only when the caller must stop its action. Returns true when nothing
        /// changed, when the user chooses No (the edits are dropped), or when the save ran.
        /// </summary>
        private bool SaveIfModified()
        {
            // With updates unsupported and no new record pending there is nothing to save, so the
            // caller may go on.
            if (!this.m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Store) && this.m_bIsAddNew == false)
            {
                return true;  //	(変更）データの更新もできず，データ新規作成モードでもないので，下記は不要
            }
            string sText1 = m_tableStore.GetStringValue(m_dataRow, 1);
            string sDesc = this.descTextName.DescText;
            string sText2 = m_tableStore.GetStringValue(m_dataRow, 2);
            string sAddr = this.descTextAddress.DescText;
            // Pulls the panel's current input into the working row before IsModified is read, so
            // the comparison below sees the latest values.
            this.fieldEditPanel1.UpdateFieldValues();
            // A difference in the name, the address, the store number or any panel field counts as
            // a change.
            if (sText1 != sDesc
                || sText2 != sAddr
                || this.numTextStoreNo.NumValue != (int)this.m_nCurrentStoreNo
                || this.fieldEditPanel1.IsModified)
            {
                DialogResult response = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
                    Teltavik.Slp.SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo);
                if (response == DialogResult.Cancel)
                {
                    return false;
                }
                else
                    if (response == DialogResult.Yes)
                    {
                        // Invalid text can still be saved if the user answers Yes; No aborts the
                        // caller's action.
                        if (!this.descTextName.m_DescText.IsTextValid()
                            || !this.descTextAddress.m_DescText.IsTextValid())
                        {
                            if (MessageBox.Show(ResourceManage.GetString("MsgBadDescText"),
                                SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                        string sDesc1 = this.descTextName.DescText;
                        string sAddr1 = this.descTextAddress.DescText;
                        // Too-long text is also only a confirmation. When accepted, the text is
                        // cut down by IsTextTrim before being stored.
                        if (!SlpApp.StoreTable.IsTextLengthOk(sDesc1, sAddr1))
                        {   //	全角の時は 12×３(Desc)×３(Addr)と、それを超えての入力も許可しておきたい
                            if (MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"),
                                SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return false;
                            }
                        }
                        sDesc1 = IsTextTrim(sDesc1);
                        sAddr1 = IsTextTrim(sAddr1);
                        m_tableStore.SetValue(m_dataRow, 1, sDesc1);
                        m_tableStore.SetValue(m_dataRow, 2, sAddr1);
                        // SaveChanges may return without saving if the user declines an overwrite,
                        // but this method still returns true.
                        SaveChanges();
                    }
            }
            return true;
        }

        /// <summary>
        /// Writes the working row under the number now in the number box. If that number belongs to
        /// another row and differs from the current one, the user must confirm an overwrite; Cancel
        /// returns with nothing written.
        /// </summary>
        private void SaveChanges()
        {
            this.fieldEditPanel1.UpdateFieldValues();
            // 編集後の番号への他データの存在チェック
            DataRow dataRow;
            long nNewRecNo = this.numTextStoreNo.NumValue;
            int nIdx;
            dataRow = FindRow(nNewRecNo, out nIdx);
            if (this.m_nCurrentStoreNo != nNewRecNo && dataRow != null
                && MessageBox.Show(ResourceManage.GetString("MsgAskOverwriteMsg"),
                SlpApp.theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return;
            }
            // The index and number are updated before logging, so the log and the scale message
            // below use the new number.
            this.m_nCurrentIdx = nIdx;
            m_nCurrentStoreNo = nNewRecNo;
            // A missing row means an addition and an existing row means an update, both logged
            // under the new number.
            if (null == dataRow)
            {
                // ログを登録
                this.m_SlpClient.LogAddition(m_tableStore, nNewRecNo);
            }
            else
            {
                // ログを登録
                this.m_SlpClient.LogUpdate(m_tableStore, nNewRecNo);
            }
            if (null == dataRow)
            {
                // New record: a fresh table row gets the working values and the number, stored as
                // decimal. It goes into m_aStoreRows at nIdx, which is the end of the list, and
                // into the DataTable.
                dataRow = m_dataTable.NewRow();
                m_tableStore.CopyRowValues(dataRow, m_dataRow);
                m_tableStore.SetValue(dataRow, 0, (decimal)nNewRecNo);
                m_aStoreRows.Insert(nIdx, dataRow);
                m_dataTable.Rows.Add(dataRow);
            }
            else
            {
                // Existing record: the number is written into the working row first, then the
                // whole working row is copied over the found row. When renumbering 5 to an
                // existing 7, row 7 takes the edits and row 5 stays in m_aStoreRows as it was.
                m_tableStore.SetValue(m_dataRow, 0, (decimal)nNewRecNo);
                m_tableStore.CopyRowValues(dataRow, m_dataRow); // num and str fields get updated here
            }
            this.fieldEditPanel1.RefreshFieldValues();

            // Pushes the DataTable changes through the table wrapper.
            m_tableStore.Update(m_dataTable);

            // スケールに電文発信
            this.m_SlpClient.SendToScale(SlpDataTableId.Store, m_nCurrentStoreNo);

            // updata the check list
            this.aChkList.Clear();
            // Rebuilds the sorted navigation list so a newly added number can be reached by Next
            // and Previous.
            for (int k = 0; k < m_aStoreRows.Count; k++)
            {
                aChkList.Add(m_aStoreRows[k]);
            }
            DbRowComparerFreeCol2 comp = new DbRowComparerFreeCol2(m_tableStore, 0, true);
            aChkList.Sort(comp);
        }

        /// <summary>
        /// Shows the working row in every control. m_dataRow and m_nCurrentStoreNo must already
        /// hold the record to display.
        /// </summary>
        private void RefreshDisplay()
        {
            this.descTextName.DescText = m_tableStore.GetStringValue(m_dataRow, 1);
            this.descTextAddress.DescText = m_tableStore.GetStringValue(m_dataRow, 2);
            this.numTextStoreNo.NumValue = (int)m_nCurrentStoreNo;
            this.descTextName.SetFocusToField();
            RefreshEnable();
            descTextName.Refresh();
            descTextAddress.Refresh();
            fieldEditPanel1.m_rowData = m_dataRow;
            fieldEditPanel1.RefreshFieldValues();
        }

        /// <summary>
        /// Probes for a neighbour in each direction to enable Next and Previous. The close button
        /// reads Back when the form is an MDI child.
        /// </summary>
        private void RefreshEnable()
        {
            this.menuNext.Enabled = GetNextRow(m_tableStore, m_aStoreRows, m_nCurrentStoreNo) != null;
            this.buttonNext.Enabled = this.menuNext.Enabled;
            this.menuPrev.Enabled = GetPrevRow(m_tableStore, m_aStoreRows, m_nCurrentStoreNo) != null;
            this.buttonPrev.Enabled = this.menuPrev.Enabled;
            this.buttonClose.Text = this.MdiParent == null ? "&Close" : "&Back";
        }

        /// <summary>
        /// When the current number is in aChkList, the next sorted entry is returned. Otherwise, as
        /// for an unsaved new number, the first row in m_aStoreRows order with a greater number is
        /// returned. Example: sorted numbers 2, 4, 8 and current 4 give index 1 and return row 8;
        /// current 8 returns null.
        /// </summary>
        private DataRow GetNextRow(SlpDbTable dbTable, ArrayList aRows, long nCurrentRecNo)
        {
            DataRow dataRow = null;

            int nIndex = GetIndex(dbTable, aRows, nCurrentRecNo);
            if (nIndex < 0)
            {
                for (int i = 0; i < aRows.Count; i++)
                {
                    DataRow row = (DataRow)aRows[i];
                    long diff = dbTable.GetRecordNo(row) - nCurrentRecNo;
                    if (diff > 0)
                    {
                        dataRow = row;
                        break;
                    }
                }
            }
            else
            {
                // aChkList is rebuilt from m_aStoreRows, so both hold the same number of rows when
                // this bound is checked.
                if (aRows.Count > (nIndex + 1))
                {
                    dataRow = (DataRow)aChkList[nIndex + 1];
                }
            }
            return dataRow;
        }

        /// <summary>
        /// Mirror of GetNextRow. For a number not in the list it scans m_aStoreRows from the end
        /// for the first row with a smaller number. Example: sorted 2, 4, 8 and current 2 give
        /// null; current 8 gives row 4.
        /// </summary>
        private DataRow GetPrevRow(SlpDbTable dbTable, ArrayList aRows, long nCurrentRecNo)
        {
            DataRow dataRow = null;

            int nIndex = GetIndex(dbTable, aRows, nCurrentRecNo);
            if (nIndex < 0)
            {
                for (int i = aRows.Count - 1; i >= 0; i--)
                {
                    DataRow row = (DataRow)aRows[i];
                    long diff = dbTable.GetRecordNo(row) - nCurrentRecNo;
                    if (diff < 0)
                    {
                        dataRow = row;
                        break;
                    }
                }
            }
            else
            {
                int nIdx = nIndex - 1;
                if (nIdx >= 0)
                {
                    dataRow = (DataRow)aChkList[nIdx];
                }
            }
            return dataRow;
        }

        /// <summary>
        /// Returns the position of nRecNo in the sorted aChkList, or -1 when absent. The aRows
        /// argument is not used.
        /// </summary>
        private int GetIndex(SlpDbTable dbTable, ArrayList aRows, long nRecNo)
        {
            int index = -1;
            for (int i = 0; i < aChkList.Count; i++)
            {
                DataRow row = (DataRow)aChkList[i];
                long recno = dbTable.GetRecordNo(row);
                if (nRecNo == recno)
                {	// find rec no then return index
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// New depends only on add permission. Save is also enabled while a new record is pending,
        /// even without update permission.
        /// </summary>
        private void RefreshNewSaveBt()
        {
            this.menuNew.Enabled = this.m_SlpClient.IsDataAddSupported(SlpDataTableId.Store);
            this.buttonNew.Enabled = this.menuNew.Enabled;
            this.menuSave.Enabled = (this.m_bIsAddNew || this.m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Store));
            this.buttonSave.Enabled = this.menuSave.Enabled;
        }

        /// <summary>
        /// Loads the start record and builds the field panel. It then sets up both text boxes,
        /// adjusts the layout, and finally fills the sorted navigation list.
        /// </summary>
        private void EditMsg_Load(object sender, System.EventArgs e)
        {
            m_dataRow = m_dataTable.NewRow();
            DataRow dataRow;
            // Also sets m_nCurrentIdx. A missing number gets default values under that number, so
            // the form can open on an unused number.
            dataRow = FindRow(this.m_nCurrentStoreNo, out this.m_nCurrentIdx);
            if (dataRow != null)
            {
                m_tableStore.CopyRowValues(m_dataRow, dataRow);
            }
            else
            {
                m_tableStore.SetDefaults(m_dataRow, m_nCurrentStoreNo);
            }
            // Set the fields.
            this.fieldEditPanel1.m_FieldList = new SlpFieldList(SlpClient.m_Setup.m_aStoreFields.m_aFields);
            // The shared field list from setup is wrapped, then sorted with SlpFieldComparer
            // before the panel lays it out.
            SlpFieldComparer sortCmp = new SlpFieldComparer();
            this.fieldEditPanel1.m_FieldList.m_aFields.Sort(sortCmp);
            this.fieldEditPanel1.NumColumns = 3;
            this.fieldEditPanel1.m_DbTable = m_tableStore;
            this.fieldEditPanel1.m_rowData = m_dataRow;
            this.fieldEditPanel1.m_SlpClient = this.m_SlpClient;
            // Exclude the field-settings for the name and the address, because they're
            // editted in the text-bars.
            this.ExcludeFields(1);
            this.ExcludeFields(2);
            // Exclude the StoreNo field-settings, because it's editted in the number text box.
            this.ExcludeFields(0);
            // With the anchor set to top and left, panelArea keeps its own size while the outer
            // panel is resized to fit it below.
            this.fieldEditPanel1.panelArea.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.fieldEditPanel1.InitFields();
            // The panel is sized to its content plus 2 pixels and placed flush with the bottom of
            // the client area. The settings label then sits directly above it.
            this.fieldEditPanel1.Size = new System.Drawing.Size(this.fieldEditPanel1.Size.Width + 2, this.fieldEditPanel1.panelArea.Height + 2);
            this.fieldEditPanel1.Location = new System.Drawing.Point(this.fieldEditPanel1.Location.X,
                this.ClientSize.Height - this.fieldEditPanel1.Height);
            this.labelStoreSettings.Location = new System.Drawing.Point(this.labelStoreSettings.Location.X,
                this.fieldEditPanel1.Top - this.labelStoreSettings.Height);
            // Set the store number control.
            this.numTextStoreNo.NumValue = (int)this.m_nCurrentStoreNo;
            // These limits also bound the search for an unused number in menuNew_Click.
            this.numTextStoreNo.MinimumValue = this.m_tableStore.MinRecNo;
            this.numTextStoreNo.MaximumValue = (int)this.m_tableStore.MaxRecNo;
            // Set the desc texts.
            ArrayList aStoreNameFonts = new ArrayList();
            // Each text box is offered a single default scale font taken from the application
            // setup.
            aStoreNameFonts.Add(SlpApp.theApp.theSetup.m_ScaleFontSettings.m_nDefStoreNameFont);
            this.descTextName.Initialize(this.descTextCtrlBar1, SlpClient.m_Setup.m_ScaleFontSettings, aStoreNameFonts,
                this.m_tableStore.GetStringValue(m_dataRow, 1), 0);
            ArrayList aStoreAddressFonts = new ArrayList();
            aStoreAddressFonts.Add(SlpApp.theApp.theSetup.m_ScaleFontSettings.m_nDefStoreAddrFont);
            this.descTextAddress.Initialize(this.descTextCtrlBar1, SlpClient.m_Setup.m_ScaleFontSettings, aStoreAddressFonts,
                this.m_tableStore.GetStringValue(m_dataRow, 2), 0);
            RefreshEnable();
            RefreshNewSaveBt();
            // Half of the gap between the address box and the settings label, after the +2.
            // Example: a 40-pixel gap gives (40 + 2) / 2 = 21 with integer division. Both text
            // boxes grow by that amount, then the address box and its label are moved up to sit
            // just above the settings label.
            int margin = (this.labelStoreSettings.Top - (int)(this.descTextAddress.Top + this.descTextAddress.Height) + 2) / 2;
            this.descTextAddress.Size = new System.Drawing.Size(this.descTextAddress.Width,
                this.descTextAddress.Height + margin);
            this.descTextName.Size = new System.Drawing.Size(this.descTextName.Width,
                this.descTextName.Height + margin);
            this.descTextAddress.Location = new System.Drawing.Point(this.descTextAddress.Location.X,
                this.labelStoreSettings.Top - this.descTextAddress.Height);
            this.labelStoreAddress.Location = new System.Drawing.Point(this.labelStoreAddress.Location.X,
                this.descTextAddress.Top - this.labelStoreAddress.Height);
            this.descTextName.SetFocusToField();
            this.labelStoreAddress.Size = new System.Drawing.Size(730, this.labelStoreAddress.Height);
            this.labelStoreSettings.Size = new System.Drawing.Size(730, this.labelStoreSettings.Height);
            this.Text += " - " + m_SlpClient.GetDBName;
            // As an MDI child the form drops its own menu, and the buttons remain for the same
            // actions.
            if (this.MdiParent != null)
            {
                this.Menu = null;
            }

            // updata the check list
            for (int k = 0; k < m_aStoreRows.Count; k++)
            {
                aChkList.Add(m_aStoreRows[k]);
            }
            // Sorted on column 0, the store number, so GetIndex positions can be stepped by one
            // for Next and Previous.
            DbRowComparerFreeCol2 comp = new DbRowComparerFreeCol2(m_tableStore, 0, true);
            aChkList.Sort(comp);
        }

        private void menuUndo_Click(object sender, System.EventArgs e)
        {
            // Undo goes only to the box attached to the control bar.
            GetCurrentDescTextBox().OnUndo();
        }

        private void menuRedo_Click(object sender, System.EventArgs e)
        {
            this.descTextName.OnRedo();
        }

        private void menuCut_Click(object sender, System.EventArgs e)
        {
            this.descTextName.OnCut();
            this.descTextAddress.OnCut();
        }

        private void menuCopy_Click(object sender, System.EventArgs e)
        {
            this.descTextName.OnCopy();
            this.descTextAddress.OnCopy();
        }

        private void menuPaste_Click(object sender, System.EventArgs e)
        {
            this.descTextName.OnPaste();
            this.descTextAddress.OnPaste();
        }

        private void menuDelete_Click(object sender, System.EventArgs e)
        {
            this.descTextName.OnDelete();
            this.descTextAddress.OnDelete();
        }

        private void menuSelectAll_Click(object sender, System.EventArgs e)
        {
            this.descTextName.OnSelectAll();
        }

        private void menuItem1_Popup(object sender, System.EventArgs e)
        {
            // Each edit item is enabled when either text box can perform it.
            this.menuUndo.Enabled = this.descTextName.CanUndo || this.descTextAddress.CanUndo;
            this.menuRedo.Enabled = this.descTextName.CanRedo || this.descTextAddress.CanRedo;
            this.menuCut.Enabled = this.descTextName.CanCut || this.descTextAddress.CanCut;
            this.menuCopy.Enabled = this.descTextName.CanCopy || this.descTextAddress.CanCopy;
            this.menuPaste.Enabled = this.descTextName.CanPaste || this.descTextAddress.CanPaste;
            // Delete reuses the cut condition, so it is enabled only when something can be cut.
            this.menuDelete.Enabled = this.descTextName.CanCut || this.descTextAddress.CanCut;
        }

        /// <summary>
        /// Only after any pending changes are settled does it reserve an unused number. The working
        /// row is reset to defaults under that number; nothing is added to the table until Save.
        /// </summary>
        private void menuNew_Click(object sender, System.EventArgs e)
        {
            // 保存するかどうか聞いてくる
            if (!SaveIfModified())
            {
                return;
            }
            // 処理（新規メッセージ番号確保
            long nNewRecNo;
            // The search starts just after the current number, within the number box's limits.
            SlpErrCode code = GetNewRecNo(out nNewRecNo, m_tableStore, m_aStoreRows,
                this.numTextStoreNo.MinimumValue, this.numTextStoreNo.MaximumValue, m_nCurrentStoreNo);
            if (code != SlpErrCode.NOERROR)
            {
                ClientUtils.ShowErrorMessage(code);
                return;
            }
            m_nCurrentStoreNo = nNewRecNo;
            m_tableStore.SetDefaults(m_dataRow, m_nCurrentStoreNo);
            // リフレッシュ
            RefreshDisplay();
            // 新規モードにする
            m_bIsAddNew = true;
            RefreshNewSaveBt();
        }

        // Get a new record-number.
        private SlpErrCode GetNewRecNo(out long nNewRecNo, SlpDbTable dbTable,
            ArrayList aRows, long nMinRecNo, long nMaxRecNo, long nCurrentRecNo)
        {
            // Stays -1 when no number is free. Example: min 1, max 99, current 5 and used 1 to 7
            // give a start of 6 and the result 8. With current 99 and only 3 free, the first
            // search from 100 finds nothing and the second from 1 returns 3.
            nNewRecNo = -1;
            long nStartRecNo = nMinRecNo;

            // The start number of the scanning of the unused number is set.
            // If the special value is set newly, The unused number is searched by the digit number.
            // Consecutives numbers are made a possibility to be newly set  , by starting from the previous value.
            if (nMinRecNo <= nCurrentRecNo)
                nStartRecNo = nCurrentRecNo + 1;
            // Find no-used number from start to max .
            long unused = FindUnusedRecordNo(dbTable, aRows, nStartRecNo, nMaxRecNo);
            // If unused number is not found.
            if (unused < 0)
            {
                // Find no-used number from the minimum to the maximum.
                unused = FindUnusedRecordNo(dbTable, aRows, nMinRecNo, nMaxRecNo);
                if (unused < 0)  // detection of no-used number is failed.
                    return SlpErrCode.NoSpaceUnusedRecord;
            }
            nNewRecNo = unused;
            return SlpErrCode.NOERROR;
        }

        /// <summary>
        /// Collects every used number, then returns the lowest number from nStartRecNo to nMaxRecNo
        /// that is not among them. Returns -1 when all are used or when the start exceeds the
        /// maximum.
        /// </summary>
        private long FindUnusedRecordNo(SlpDbTable dbTable, ArrayList aRows, long nStartRecNo, long nMaxRecNo)
        {
            long nUnusedRecNo = -1;
            System.Collections.Generic.List<long> noUseNumbers = new System.Collections.Generic.List<long>();

            foreach (DataRow dataRow in aRows)
            {
                noUseNumbers.Add(dbTable.GetRecordNo(dataRow));
            }

            // find no use number between nStartRecNo and nMaxRecNo
            for (long i = nStartRecNo; i <= nMaxRecNo; i++)
            {
                if (!noUseNumbers.Contains(i))
                {
                    nUnusedRecNo = i;
                    break;
                }
            }

            return nUnusedRecNo;
        }

        /// <summary>
        /// Saves without asking whether anything changed. It checks text validity and length, trims
        /// both texts, writes them to the working row, saves, and redisplays. m_bIsAddNew is not
        /// reset here.
        /// </summary>
        private void menuSave_Click(object sender, System.EventArgs e)
        {
            // 保存不能ならリターン
            if (!this.m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Store) && this.m_bIsAddNew == false)//(変更）レコードの更新ができない，新規レコード作成モードでもない時は不要
            {
                return;
            }
            string sDesc = this.descTextName.DescText;
            string sAddr = this.descTextAddress.DescText;
            if (!this.descTextName.m_DescText.IsTextValid()
                || !this.descTextAddress.m_DescText.IsTextValid())
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgBadDescText"),
                    SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            if (!SlpApp.StoreTable.IsTextLengthOk(sDesc, sAddr))
            {   //	全角では 12×３(印字項目)×３(漢字拡張項目)＝108バイトと、これ以上を許可しておきたい
                if (MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"),
                    SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            // Trimming happens after the length prompt, so accepted overlong text is cut to the
            // limit in IsTextTrim.
            sDesc = IsTextTrim(sDesc);
            sAddr = IsTextTrim(sAddr);
            m_tableStore.SetValue(m_dataRow, 1, sDesc);
            m_tableStore.SetValue(m_dataRow, 2, sAddr);
            SaveChanges();
            RefreshDisplay();
        }

        private void menuNext_Click(object sender, System.EventArgs e)
        {
            // 保存するかどうか聞いてくる
            if (!SaveIfModified())
            {
                return;
            }

            // 処理
            DataRow dataRow;
            // Stops quietly at the end of the list, leaving the current record displayed.
            dataRow = GetNextRow(m_tableStore, m_aStoreRows, this.m_nCurrentStoreNo);
            if (null == dataRow)
            {
                return;
            }
            // The neighbour's values are copied into the working row, and the current number is
            // read back from its column 0.
            m_tableStore.CopyRowValues(m_dataRow, dataRow);
            m_nCurrentStoreNo = this.m_tableStore.GetLongValue(m_dataRow, 0);

            // リフレッシュ：
            RefreshDisplay();
            // 新規モードを解除する
            m_bIsAddNew = false;
            RefreshNewSaveBt();
        }

        private void menuPrev_Click(object sender, System.EventArgs e)
        {
            // 保存するかどうか聞いてくる
            if (!SaveIfModified())
            {
                return;
            }
            // 処理
            DataRow dataRow;
            // Same as Next in the other direction; null at the start of the list leaves the
            // display unchanged.
            dataRow = GetPrevRow(m_tableStore, m_aStoreRows, this.m_nCurrentStoreNo);
            if (null == dataRow)
            {
                return;
            }
            m_tableStore.CopyRowValues(m_dataRow, dataRow);
            m_nCurrentStoreNo = this.m_tableStore.GetLongValue(m_dataRow, 0);

            // リフレッシュ：
            RefreshDisplay();
            // 新規モードを解除する
            m_bIsAddNew = false;
            RefreshNewSaveBt();
        }

        private void menuClose_Click(object sender, System.EventArgs e)
        {
            // Closing raises the Closing event, so FormClosing asks about unsaved changes.
            this.Close();
        }

        private void menuItem4_Popup(object sender, System.EventArgs e)
        {
            // Re-checks Next and Previous each time the Store menu opens, as the data may have
            // changed since the last refresh.
            RefreshEnable();
        }

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            this.menuSave_Click(sender, e);
        }

        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            this.menuNew_Click(sender, e);
        }

        /// <summary>
        /// Handler of the Prev button.
        /// </summary>
        private void button3_Click(object sender, System.EventArgs e)
        {
            this.menuPrev_Click(sender, e);
        }

        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            this.menuNext_Click(sender, e);
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            this.menuClose_Click(sender, e);
        }

        /// <summary>
        /// Only scale fonts enabled for the store table are offered in the control bar.
        /// </summary>
        private bool descTextCtrlBar1_IsFontSupported(SlpScaleFont scaleFont)
        {
            return scaleFont.IsEnabledForTable(SlpDataTableId.Store);
        }

        /// <summary>
        /// Checks a numeric field value entered in the panel. It returns false after a message when
        /// the value breaks a rule, and true otherwise. Any exception is logged and also gives
        /// false.
        /// </summary>
        private bool fieldEditPanel1_OnNumericValueChanged(FieldEditPanel panel, SlpField field, ref int nValue)
        {
            try
            {
                // 個数売り等の各値のチェック （ 個数売り等の端数単位（偶数）
                if (SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.None
                    && SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.Canada
                    && field.m_nId == 43 && nValue % 2 != 0)
                {
                    // Field 43 must be even unless the country version is None or Canada; 15 is
                    // rejected and 16 accepted.
                    MessageBox.Show(ResourceManage.GetString("MsgEvenTare"),
                        SlpApp.theApp.sSoftName);
                    return false;
                }
                // 個数売り等の各値のチェック （ 個数売り等の端数単位（５の倍数）
                if (SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.None)
                {
                    // With country version None, fields 43, 61, 69 and 70 must be multiples of 5;
                    // 12 is rejected and 15 accepted.
                    if (field.m_nId == 43 || field.m_nId == 61 || field.m_nId == 69 || field.m_nId == 70)
                    {
                        if (nValue % 5 != 0)
                        {
                            MessageBox.Show(ResourceManage.GetString("MsgTareMult5"),
                                SlpApp.theApp.sSoftName);
                            return false;
                        }
                    }
                }
                // 個数売り等の各値のチェック （個数売り等の最大、最小重量の大小チェック）
                if (field.m_nId == 69 && nValue < this.fieldEditPanel1.GetNumFieldValue(70))
                {
                    // Field 69 may not be below field 70, and field 70 may not exceed field 69.
                    // With 69 at 100, entering 120 in field 70 is rejected.
                    MessageBox.Show(ResourceManage.GetString("MsgTareBadUpperLower"),
                        SlpApp.theApp.sSoftName);
                    return false;
                }
                else if (field.m_nId == 70 && nValue > this.fieldEditPanel1.GetNumFieldValue(69))
                {
                    MessageBox.Show(ResourceManage.GetString("MsgTareBadUpperLower"),
                        SlpApp.theApp.sSoftName);
                    return false;
                }
                // 商品引落としモードが「時間指定」の場合の消費期限(時間）チェック
                if (field.m_nId == 45 && SlpUtils.IsDesignateExpTime(this.fieldEditPanel1.GetNumFieldValue(8)))
                {
                    // Read as HHMM: 2359 passes, 1260 fails on minutes over 59, and 2400 fails on
                    // hours over 23.
                    if ((nValue % 100 > 59) || (nValue / 100 > 23))
                    {
                        MessageBox.Show(ResourceManage.GetString("MsgBadTimeValue"),
                            SlpApp.theApp.sSoftName);
                        return false;
                    }
                }
                // 値引区分が「率値引」の場合の値引額/値引率(小数表示)自動補完
                if (field.m_nId == 3)
                {
                    // Field 3 sets the decimal digits of field 66: 0 when it is a percent
                    // markdown, otherwise the digits configured for field 66.
                    if (SlpUtils.IsPercentMarkdown(nValue))
                    {
                        this.fieldEditPanel1.SetDecPtDigits(66, 0);
                    }
                    else
                    {
                        SlpField slpField = this.fieldEditPanel1.m_FieldList.GetSlpField(66);
                        if (slpField != null)
                            this.fieldEditPanel1.SetDecPtDigits(66, slpField.m_nDecPtDigits);
                    }
                }
                // 値引区分が「率値引」の場合の値引額/値引率(1-99)チェック
                if (field.m_nId == 66 && SlpUtils.IsPercentMarkdown(this.fieldEditPanel1.GetNumFieldValue(3)) && nValue > 99)
                {
                    // With a percent markdown in field 3, field 66 accepts at most 99.
                    MessageBox.Show(ResourceManage.GetString("MsgBadPercentMkd"),
                        SlpApp.theApp.sSoftName);
                    return false;
                }
                // 個別重量設定あり時の端数の差チェック、個別重量設定あり時は単価が低い商品でも図柄分解表示小数点２桁対応
                if (SlpClient.m_Setup.m_GeneralSettings.m_aSettings.GetSetting(11))
                {
                    // 時間制限・図柄コードの小数点位置
                    if (field.m_nId == 2)
                    {
                        // With general setting 11 on, a weighed product in field 2 gives field 62
                        // one more decimal digit than configured, for example 3 instead of 2.
                        SlpField slpField = fieldEditPanel1.m_FieldList.GetSlpField(62);
                        if (slpField != null)
                        {
                            if (SlpUtils.IsWeighedProd(nValue))
                                this.fieldEditPanel1.SetDecPtDigits(62, slpField.m_nDecPtDigits + 1);
                            else
                                this.fieldEditPanel1.SetDecPtDigits(62, slpField.m_nDecPtDigits);
                        }
                    }
                    // 値引区分・値引額
                    if (field.m_nId == 3)
                    {
                        // Same rule for field 66, driven by whether field 3 is a weighed markdown.
                        // This runs after the percent rule above, so its digit setting takes
                        // effect last.
                        SlpField slpField = fieldEditPanel1.m_FieldList.GetSlpField(66);
                        if (slpField != null)
                        {
                            if (SlpUtils.IsWeighedMarkdown(nValue))
                                this.fieldEditPanel1.SetDecPtDigits(66, slpField.m_nDecPtDigits + 1);
                            else
                                this.fieldEditPanel1.SetDecPtDigits(66, slpField.m_nDecPtDigits);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any error during validation is logged and reported, and the value is then
                // rejected.
                SlpClient.m_EventLog.LogException(exc);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_EXCEPTION_LOGGED);
                return false;
            }
            return true;
        }

        private void FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Guards against running the save prompt again while a close is already in progress.
            if (m_bIsClosing)
                return;
            m_bIsClosing = true;
            if (!SaveIfModified())
            {
                // Cancelling keeps the form open and clears the guard, so a later close attempt
                // asks again.
                e.Cancel = true;
                m_bIsClosing = false;
            }
        }

        private void EditStore_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Set once the form has actually closed, after FormClosing was not cancelled.
            this.m_bIsFormClosed = true;
        }

        /// <summary>
        /// 文字数の上限を超える部分を切り詰める。
        /// </summary>
        /// <param name="sDesc"></param>
        /// <returns></returns>
        private string IsTextTrim(string sDesc)
        {
            // The limit is 360 characters when the country version is neither None nor Hungary and
            // an IP350 scale type is configured, and 120 characters otherwise. Example: a
            // 400-character text becomes its first 360 or 120 characters; shorter text is returned
            // unchanged.
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != Teltavik.Slp.Setup.SlpCountryVersion.None &&
                    SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != Teltavik.Slp.Setup.SlpCountryVersion.Hungary &&
                        SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.IP350))
            {
                if (sDesc.Length > 120 * 3)
                {
                    return sDesc.Substring(0, 120 * 3);
                }
            }
            else
            {
                if (sDesc.Length > 120)
                {
                    return sDesc.Substring(0, 120);
                }
            }
            return sDesc;
        }

    }
}
