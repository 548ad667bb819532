/*
 * Lets the user assign PLU records to a 7-column grid of keys spread over several pages, and
 * writes the result back into a keyboard-table row. On load, column 2 of the row is split on '#'
 * into m_KeyData, where each slot holds a PLU number as text. Every edit (double-click or Enter,
 * Delete, drag, cut/copy/paste) goes through GetArrayValue and SetArrayValue, which index that
 * array by page, row and column. Painting lays the keys out in millimetres on an offscreen bitmap.
 * The same millimetre layout, shifted by the margin and the scroll position, turns mouse points
 * into keys and keys into invalidation rectangles. Saving rejoins the array with '#' into the row,
 * and on closing a snapshot taken at load is compared with the current values to decide whether to
 * prompt.
 */
namespace Teltavik.Slp.SlpClientTools
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using Teltavik.Slp.UI;
	using Teltavik.Slp.UI.WinControls;
	using Teltavik.Slp.UI.Menus;
	using Teltavik.Slp.Utils;
	using Teltavik.Slp.AppLogic;
	using Teltavik.Slp.SlpApp;
	using Teltavik.Slp.ScaleDb;
	using Teltavik.Slp.Setup;
	using Teltavik.Slp.Resource;
	using System.Drawing.Drawing2D;
	using System.Collections.Generic;

	/// <summary>
	/// Summary description for EditMemoPresets.
	/// </summary>
	public class EditMemoPresets : FormEx
	{
		/// <summary>
		/// Load reads the client, table and row, so the caller has to assign them before the form
		/// is shown; m_bIsAddNew also enables saving when the client does not support updating this
		/// table.
		/// </summary>
		public SlpClient m_SlpClient;
		public SlpDbTable m_tableKeyboard;
		public DataTable m_dataTableKeyboard;
		public DataRow m_dataRowKeyboard;
		public bool m_bIsAddNew;

		private TextBox textName;
		private LabelTitleEx label1;
		private ButtonEx buttonOK;
		private ButtonEx buttonCancel;
		private Panel panelDrawArea;
		private Panel panel1;
		private ButtonEx buttonEdit;
		private ButtonEx buttonDelete;
		private TextBox textBoxHidden;
		private ContextMenu contextMenu1;
		private MenuItemEx menuCut;
		private MenuItemEx menuCopy;
		private MenuItemEx menuPaste;
		private MainMenu mainMenu1;
		private MenuItemEx menuEdit;
		private System.Windows.Forms.ImageList imageList1;
		private MenuItemEx menuEditCut;
		private MenuItemEx menuEditCopy;
		private MenuItemEx menuEditPaste;
		private ListBox listPage;
		private Panel panel2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
     
		private const int COLS = 7;
		/// <summary>
		/// Not const because the constructor raises it to 5 for the HongKongBig5 country version;
		/// key height, hit-testing and array indexing all read it.
		/// </summary>
		private int ROWS = 4;
		/// <summary>
		/// Zero-based page shown in the grid, taken from the page list; it offsets the array index
		/// by ROWS*COLS per page.
		/// </summary>
		private int m_nPage;
		/// <summary>
		/// Key under the selection, which drags, keyboard navigation and every edit command act on;
		/// both start at 0, the top-left key.
		/// </summary>
		private int m_nSelectedRow, m_nSelectedCol;
		private Font m_defaultFont;
       
		/// <summary>
		/// True from a mouse-down on a key until the next mouse-up; only then do MouseMove and the
		/// key handlers change the cursor.
		/// </summary>
		private bool m_bCaptureMouse = false;
		private bool m_bIsCtrlPressed = false;
		private Cursor m_cursorKeyDrag; 
		private Cursor m_cursorKeyDragPlus;
       
		/// <summary>
		/// One slot per key over all pages, each a PLU number as text; 0, an empty slot or a
		/// missing slot means no PLU.
		/// </summary>
		private string[] m_KeyData;
		// special processing for big 5 support code
		private bool m_bIsSupportBig5Code;

		public bool IsFormClosed
		{
			get { return m_bIsFormClosed; }
		}

		/// <summary>
		/// PLU number held by Cut or Copy; paste is enabled only while it is above 0, so copying an
		/// empty key leaves nothing to paste.
		/// </summary>
		private int m_nPluEdit = -1;

		public const float fKeyGap = 1.0f; // gap between 2 keys, vetical & horizontal
		public const float fMemoHeight = 65.0f; // keyboard height in mm
		public const float fMemoWidth = 116.0f; // keyboard width in mm
		public float fMemoKeyWidth;   // width of each key
		public float fMemoKeyHeight;  // height of each key
        /// <summary>
        /// Millimetres between the panel's top-left corner and the keyboard drawing; painting,
        /// hit-testing and invalidation each add or remove it.
        /// </summary>
        public const int nMarginMM = 5;
		private bool m_bIsSave;
		public bool bIsCancel;
        private bool m_bIsFormClosed;

		public EditMemoPresets()
		{
			// ROWS has to be settled before the key sizes below are computed, since the key height
			// divides by it.
			if (SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.HongKongBig5)
				ROWS = 5;

            // Worked: width (116 - 2*1)/7 - 1 ≈ 15.29 mm; height (65 - 2)/4 - 1 = 14.75 mm, or
            // 11.6 mm with 5 rows.
            fMemoKeyWidth = (fMemoWidth - 2 * fKeyGap) / COLS - fKeyGap;
            fMemoKeyHeight = (fMemoHeight - 2 * fKeyGap) / ROWS - fKeyGap;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ResourceManage.ChangeControlText(this.Controls);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMemoPresets));
			this.textName = new System.Windows.Forms.TextBox();
			this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
			this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.panelDrawArea = new System.Windows.Forms.Panel();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();

			this.menuCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.menuCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
			this.menuPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
			this.textBoxHidden = new System.Windows.Forms.TextBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuEdit = new Teltavik.Slp.UI.Menus.MenuItemEx();
			this.menuEditCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
			this.menuEditCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
			this.menuEditPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
			this.listPage = new System.Windows.Forms.ListBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// textName
			// 
			this.textName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textName.Location = new System.Drawing.Point(98, 5);
			this.textName.MaxLength = 30;
			this.textName.Name = "textName";
			this.textName.Size = new System.Drawing.Size(287, 21);
			this.textName.TabIndex = 3;
			this.textName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.onKeyPress);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(8, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 21);
			this.label1.TabIndex = 4;
			this.label1.Text = "Name";
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOK.BackImage = null;
			this.buttonOK.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)(((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save) 
				| Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.AlphaNumeric)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(0, 0);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(62, 30);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "Save";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.BackImage = null;
			this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.No;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(677, 0);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(62, 30);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "&Back";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panelDrawArea
			// 
			this.panelDrawArea.AutoScroll = true;
			this.panelDrawArea.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelDrawArea.ContextMenu = this.contextMenu1;
			this.panelDrawArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panelDrawArea.Location = new System.Drawing.Point(132, 116);
			this.panelDrawArea.Name = "panelDrawArea";
			this.panelDrawArea.Size = new System.Drawing.Size(616, 305);
			this.panelDrawArea.TabIndex = 7;
			this.panelDrawArea.DoubleClick += new System.EventHandler(this.panelDrawArea_DoubleClick);
			this.panelDrawArea.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDrawArea_Paint);
			this.panelDrawArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseMove);
			this.panelDrawArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseDown);
			this.panelDrawArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseUp);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                this.menuCut,
                this.menuCopy,
                this.menuPaste});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// menuCut
			// 
			this.menuCut.ClickHandler = null;
			this.menuCut.Icon = null;
			this.menuCut.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.menuCut.ImageIndex = 6;
			this.menuCut.ImageList = this.imageList1;
			this.menuCut.Index = 0;
			this.menuCut.Operation = null;
			this.menuCut.OwnerDraw = true;
			this.menuCut.ShortcutText = "";
			this.menuCut.Text = "Cut";
			this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			this.imageList1.Images.SetKeyName(7, "");
			this.imageList1.Images.SetKeyName(8, "");
			this.imageList1.Images.SetKeyName(9, "");
			this.imageList1.Images.SetKeyName(10, "");
			this.imageList1.Images.SetKeyName(11, "");
			this.imageList1.Images.SetKeyName(12, "");
			this.imageList1.Images.SetKeyName(13, "");
			this.imageList1.Images.SetKeyName(14, "");
			// 
			// menuCopy
			// 
			this.menuCopy.ClickHandler = null;
			this.menuCopy.Icon = null;
			this.menuCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.menuCopy.ImageIndex = 7;
			this.menuCopy.ImageList = this.imageList1;
			this.menuCopy.Index = 1;
			this.menuCopy.Operation = null;
			this.menuCopy.OwnerDraw = true;
			this.menuCopy.ShortcutText = "";
			this.menuCopy.Text = "Copy";
			this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
			// 
			// menuPaste
			// 
			this.menuPaste.ClickHandler = null;
			this.menuPaste.Icon = null;
			this.menuPaste.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.menuPaste.ImageIndex = 8;
			this.menuPaste.ImageList = this.imageList1;
			this.menuPaste.Index = 2;
			this.menuPaste.Operation = null;
			this.menuPaste.OwnerDraw = true;
			this.menuPaste.ShortcutText = "";
			this.menuPaste.Text = "Paste";
			this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textName);
			this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel1.Location = new System.Drawing.Point(8, 43);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(740, 69);
			this.panel1.TabIndex = 11;
			// 
			// buttonDelete
			// 
			this.buttonDelete.BackImage = null;
			this.buttonDelete.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete)));
			this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonDelete.Location = new System.Drawing.Point(136, 0);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(62, 30);
			this.buttonDelete.TabIndex = 12;
			this.buttonDelete.Text = "&Delete";
			this.buttonDelete.UseVisualStyleBackColor = false;
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackImage = null;
			this.buttonEdit.ButtonType = ((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes)((Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK | Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit)));
			this.buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
			this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonEdit.Location = new System.Drawing.Point(68, 0);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(62, 30);
			this.buttonEdit.TabIndex = 11;
			this.buttonEdit.Text = "&Edit";
			this.buttonEdit.UseVisualStyleBackColor = false;
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// textBoxHidden
			// 
			this.textBoxHidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.textBoxHidden.Location = new System.Drawing.Point(267, 158);
			this.textBoxHidden.Name = "textBoxHidden";
			this.textBoxHidden.Size = new System.Drawing.Size(71, 21);
			this.textBoxHidden.TabIndex = 13;
			this.textBoxHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyDown);
			this.textBoxHidden.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyUp);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEdit});
			// 
			// menuEdit
			// 
			this.menuEdit.ClickHandler = null;
			this.menuEdit.Icon = null;
			this.menuEdit.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.menuEdit.ImageIndex = -1;
			this.menuEdit.ImageList = null;
			this.menuEdit.Index = 0;
			this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste});
			this.menuEdit.Operation = null;
			this.menuEdit.OwnerDraw = true;
			this.menuEdit.ShortcutText = "";
			this.menuEdit.Text = "&Edit";
			this.menuEdit.Visible = false;
			this.menuEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
			// 
			// menuEditCut
			// 
			this.menuEditCut.ClickHandler = null;
			this.menuEditCut.Icon = null;
			this.menuEditCut.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.menuEditCut.ImageIndex = 6;
			this.menuEditCut.ImageList = this.imageList1;
			this.menuEditCut.Index = 0;
			this.menuEditCut.Operation = null;
			this.menuEditCut.OwnerDraw = true;
			this.menuEditCut.Shortcut = System.Windows.Forms.Shortcut.ShiftDel;
			this.menuEditCut.ShortcutText = "";
			this.menuEditCut.Text = "Cu&t";
			this.menuEditCut.Click += new System.EventHandler(this.menuCut_Click);
			// 
			// menuEditCopy
			// 
			this.menuEditCopy.ClickHandler = null;
			this.menuEditCopy.Icon = null;
			this.menuEditCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.menuEditCopy.ImageIndex = 7;
			this.menuEditCopy.ImageList = this.imageList1;
			this.menuEditCopy.Index = 1;
			this.menuEditCopy.Operation = null;
			this.menuEditCopy.OwnerDraw = true;
			this.menuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
			this.menuEditCopy.ShortcutText = "";
			this.menuEditCopy.Text = "&Copy";
			this.menuEditCopy.Click += new System.EventHandler(this.menuCopy_Click);
			// 
			// menuEditPaste
			// 
			this.menuEditPaste.ClickHandler = null;
			this.menuEditPaste.Icon = null;
			this.menuEditPaste.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
			this.menuEditPaste.ImageIndex = 8;
			this.menuEditPaste.ImageList = this.imageList1;
			this.menuEditPaste.Index = 2;
			this.menuEditPaste.Operation = null;
			this.menuEditPaste.OwnerDraw = true;
			this.menuEditPaste.Shortcut = System.Windows.Forms.Shortcut.ShiftIns;
			this.menuEditPaste.ShortcutText = "";
			this.menuEditPaste.Text = "&Paste";
			this.menuEditPaste.Click += new System.EventHandler(this.menuPaste_Click);
			// 
			// listPage
			// 
			this.listPage.BackColor = System.Drawing.SystemColors.Window;
			this.listPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.listPage.ItemHeight = 15;
			this.listPage.Location = new System.Drawing.Point(8, 116);
			this.listPage.Name = "listPage";
			this.listPage.Size = new System.Drawing.Size(117, 259);
			this.listPage.TabIndex = 14;
			this.listPage.SelectedIndexChanged += new System.EventHandler(this.listPage_SelectedIndexChanged);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel2.Controls.Add(this.buttonOK);
			this.panel2.Controls.Add(this.buttonCancel);
			this.panel2.Controls.Add(this.buttonEdit);
			this.panel2.Controls.Add(this.buttonDelete);
			this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.panel2.Location = new System.Drawing.Point(8, 5);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(740, 34);
			this.panel2.TabIndex = 15;
			// 
			// EditMemoPresets
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(749, 569);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.listPage);
			this.Controls.Add(this.panelDrawArea);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.textBoxHidden);
			this.Font = new System.Drawing.Font("Tahoma", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "EditMemoPresets";
			this.ShowInTaskbar = false;
			this.Text = "Edit Memo Presets";
			this.Load += new System.EventHandler(this.EditMemoPresets_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditMemoPresets_FormClosed);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EditMemoPresets_Closing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		
		//------------------------------------------------------
		// Helper functions:
		//------------------------------------------------------

		private void CopyKey(int nRow, int nCol)
		{
			// Copies the selected key's PLU number into the given key on the current page; the
			// source is left as it is, so a move needs DoDeleteKey afterwards.
			int nPluNo = GetArrayValue(m_nSelectedRow, m_nSelectedCol);
			SetArrayValue(nPluNo, nRow, nCol);
		}

		private bool IsSelectedKey(int nRow, int nCol)
		{
			return ((nRow == m_nSelectedRow) && (nCol == m_nSelectedCol));
		}
		
		/// <summary>
		/// Opens the PLU picker starting at record 1 and, unless it reports an error, stores the
		/// chosen record number in the selected key and repaints the whole panel.
		/// </summary>
		private void DoEditKey()
		{
			// select a new PLU for key
			int nRecNo = 1;
			if( ClientUtils.SelectRecNoFromTable(m_SlpClient, SlpDataTableId.m_nPluSummaryTableId, nRecNo, out nRecNo) != SlpErrCode.NO_ERR )
				return;

			// save the sleected PLU to the key post
			SetArrayValue(nRecNo, m_nSelectedRow, m_nSelectedCol);
			panelDrawArea.Invalidate();
		}

		private void InvalidateKey(int nRow, int nCol)
		{
			InvalidateRect(GetKeyRectSingle(nRow, nCol));
		}

		/// <summary>
		/// Turns a key rectangle in keyboard millimetres into panel pixels and invalidates it. The
		/// scroll position is first converted from pixels to millimetres through a millimetre-unit
		/// Graphics and added with the margin; the corners are then converted back to pixels
		/// relative to the origin. The extra pixel in width and height covers the truncation of the
		/// float corners to int.
		/// </summary>
		private void InvalidateRect(RectangleF rectF)
		{
			Graphics graphics = CreateGraphics();
			graphics.PageUnit = GraphicsUnit.Millimeter;
			Point[] pointsP = new Point[2];

			pointsP[0] = new Point(0, 0);// world
			pointsP[1] = panelDrawArea.AutoScrollPosition;

			graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pointsP);

			rectF.X += nMarginMM + pointsP[1].X - pointsP[0].X;
			rectF.Y += nMarginMM + pointsP[1].Y - pointsP[0].Y;

			PointF[] pointsF = new PointF[3];

			pointsF[0] = new PointF(0, 0);// world
			pointsF[1] = rectF.Location;
			pointsF[2] = new PointF(rectF.Right, rectF.Bottom);

			graphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, pointsF);
			graphics.Dispose();

			Rectangle rect = new Rectangle((int)(pointsF[1].X - pointsF[0].X),
				(int)(pointsF[1].Y - pointsF[0].Y),
				(int)(pointsF[2].X - pointsF[1].X) + 1,
				(int)(pointsF[2].Y - pointsF[1].Y) + 1);

			panelDrawArea.Invalidate(rect);
		}

		/// <summary>
		/// Maps a mouse point in panel pixels to a key on the current page, returning false when it
		/// lies outside the keyboard. The point and the scroll position are converted to
		/// millimetres and the margin and scroll offset are removed. For example, with 4 rows, y =
		/// 20 mm gives row (int)(80/65) = 1 and x = 50 mm gives column (int)(350/116) = 3. Gaps
		/// between keys count as part of a neighbouring key.
		/// </summary>
		private bool PointToRowCol(PointF pointClick, out int nRow, out int nCol)
		{
			nRow = nCol = 0;

			Graphics graphics = CreateGraphics();
			graphics.PageUnit = GraphicsUnit.Millimeter;
			Point[] pointsP = new Point[2];

			pointsP[0] = new Point(0, 0);// world
			pointsP[1] = panelDrawArea.AutoScrollPosition;

			graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pointsP);

			PointF[] pointsF = new PointF[2];
			pointsF[0] = new PointF(0, 0);// world
			pointsF[1] = pointClick;

			graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pointsF);
			graphics.Dispose();

			pointClick = new PointF(pointsF[1].X - pointsF[0].X - (nMarginMM + pointsP[1].X - pointsP[0].X),
				pointsF[1].Y - pointsF[0].Y - (nMarginMM + pointsP[1].Y - pointsP[0].Y));

			nRow = (int)((pointClick.Y * ROWS) / fMemoHeight);
			// The negative check is needed because the int cast truncates toward zero, so a point
			// just above the keyboard would otherwise land in row 0.
			if( pointClick.Y < 0 || nRow >= ROWS )
				return false;

			nCol = (int)((pointClick.X * COLS) / fMemoWidth);
			if( pointClick.X < 0 || nCol >= COLS )
				return false;
           
			return true;
		}
       
		private Brush GetBkgBrush(int nRow, int nCol)
		{
			if( IsSelectedKey(nRow, nCol) )
				return new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
			else
				return Brushes.White;
		}

		/// <summary>
		/// Key rectangle in keyboard millimetres before margin and scroll: the size less the two
		/// outer gaps is split evenly, and each key starts one gap into its cell; e.g. column 2
		/// starts at 1 + 2*114/7 ≈ 33.57 mm.
		/// </summary>
		private RectangleF GetKeyRectSingle(int nRow, int nCol)
		{
			float fWidth = fMemoKeyWidth;
			float fHeight = fMemoKeyHeight;
			float fX = fKeyGap + nCol * (fMemoWidth - 2 * fKeyGap) / COLS;
			float fY = fKeyGap + nRow * (fMemoHeight - 2 * fKeyGap) / ROWS;

			return new RectangleF(fX, fY, fWidth, fHeight);
		}
       
       
		void DrawRoundedRect(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
		{
			DrawRoundedRect(graphics, brush,rect.X, rect.Y, rect.Width, rect.Height, fRadius);
		}

		/// <summary>
		/// Fills a rounded rectangle; each corner arc sits in a 2*fRadius square at that corner,
		/// and CloseFigure adds the left edge.
		/// </summary>
		public static void DrawRoundedRect(Graphics graphics, Brush brush, float fX, float fY, float fWidth, float fHeight, float fRadius)
		{
			float fRadius2 = fRadius * 2;
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddArc(fX, fY, fRadius2, fRadius2, 180, 90); // Top-left arc
			path.AddLine(fRadius2, fY, fX + fWidth - fRadius, fY); // Top line
			path.AddArc(fX + fWidth - fRadius2, fY, fRadius2, fRadius2, 270, 90); // Top-right arc
			path.AddLine(fX + fWidth, fY + fRadius, fX + fWidth, fY + fHeight - fRadius); // Right line
			path.AddArc(fX + fWidth - fRadius2, fY + fHeight - fRadius2, fRadius2, fRadius2, 0, 90); // Bottom-right arc
			path.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight); // Bottom line
			path.AddArc(fX, fY + fHeight - fRadius2, fRadius2, fRadius2, 90, 90); // Bottom-left arc
			path.CloseFigure(); // Left line

			graphics.FillPath(brush, path);
		}

       
       
		void DrawRoundedRectBottom(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
		{
			DrawRoundedRectBottom(graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, fRadius);
		}

		/// <summary>
		/// Same filling, with square top corners and only the two bottom corners rounded.
		/// </summary>
		public static void DrawRoundedRectBottom(Graphics graphics, Brush brush, float fX, float fY, float fWidth, float fHeight, float fRadius)
		{
			float fRadius2 = fRadius * 2;
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddLine(fX, fY, fX + fWidth, fY); // Top line
			path.AddLine(fX + fWidth, fY, fX + fWidth, fY + fHeight - fRadius); // Right line
			path.AddArc(fX + fWidth - fRadius2, fY + fHeight - fRadius2, fRadius2, fRadius2, 0, 90); // Bottom-right arc
			path.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight); // Bottom line
			path.AddArc(fX, fY + fHeight - fRadius2, fRadius2, fRadius2, 90, 90); // Bottom-left arc
			path.CloseFigure(); // Left line

			graphics.FillPath(brush, path);
		}


		/// <summary>
		/// Writes the PLU's first description line into the key. The selected key uses the
		/// highlight text colour so it stays readable on the highlight fill. A key whose number has
		/// no PLU summary shows no text.
		/// </summary>
		void DrawKeyPreset(Graphics graphics, int nRow, int nCol)
		{
			Brush textBrush;
			if( IsSelectedKey(nRow, nCol) )
				textBrush = new SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));
			else
				textBrush = new SolidBrush(Color.FromKnownColor(KnownColor.ControlText));

			string streKeyLabel = "";

			int nPluNo = GetArrayValue(nRow, nCol);

			RectangleF keyRectF = GetKeyRectSingle(nRow, nCol);
			streKeyLabel = "";
			PluSummary pluSummary = m_SlpClient.GetPluSummary(nPluNo);
			if( pluSummary != null )
			{
				streKeyLabel = pluSummary.m_sDescLine1;
			}
			else
				streKeyLabel = "";

			// With Big5 support on, the shared paint font is replaced by a MingLiU_HKSCS-ExtB font
			// of the same size, and that font stays in use for the later keys of this paint.
			if (m_bIsSupportBig5Code)
			{
				Font font = new Font("MingLiU_HKSCS-ExtB", m_defaultFont.Size, GraphicsUnit.Point); // support big 5 fonts
				m_defaultFont = font;
			}
			graphics.DrawString(streKeyLabel, m_defaultFont, textBrush, keyRectF);
		}
		
		/// <summary>
		/// Fills a black board reaching 1 mm past the keyboard on the top and left, then fills
		/// every key of the current page with its rounded background; the paint handler draws the
		/// key text afterwards.
		/// </summary>
		private void DrawBackground(Graphics graphics)
		{
			GraphicsPath path = new GraphicsPath();
			path.StartFigure();
			path.AddLine(-1, -1, -1, fMemoHeight);
			path.AddLine(-1, fMemoHeight, fMemoWidth, fMemoHeight);
			path.AddLine(fMemoWidth, fMemoHeight, fMemoWidth, -1);
			path.AddLine(fMemoWidth, -1, -1, -1);
			path.CloseFigure();
			
			graphics.FillPath(Brushes.Black, path);
            
		    for( int nRow = 0; nRow < ROWS; nRow++ )
			{
				for( int nCol = 0; nCol < COLS; nCol++ )
				{
					DrawRoundedRect(graphics, GetBkgBrush(nRow, nCol), GetKeyRectSingle(nRow, nCol), 1.0f);
				}
			}
		}

		/// <summary>
		/// Writing 0 clears the key, since 0 is read back as no PLU.
		/// </summary>
		private void DoDeleteKey()
		{
			// set value 0 = empty
			SetArrayValue(0, m_nSelectedRow, m_nSelectedCol);
			panelDrawArea.Invalidate();
		}

		// get the index of the key post in key array by row and column
		private int GetArrayLocation(int nRow, int nCol)
		{
			// E.g. page 1, row 2, column 3 with 4 rows: 1*28 + 2*7 + 3 = 45. The index depends on
			// ROWS, so the same stored string lays out differently when ROWS is 5.
			return m_nPage * ROWS * COLS + nRow * COLS + nCol;
		}

		/// <summary>
		/// Grows the array when the slot lies past its end, as a short stored string or a later
		/// page leaves it; the slots created in between stay null and are written out as empty
		/// fields.
		/// </summary>
		private void SetArrayValue(int nValue, int nRow, int nCol)
		{
			int nLoc = GetArrayLocation(nRow, nCol);
			if( nLoc >= m_KeyData.Length )
				Array.Resize(ref m_KeyData, nLoc + 1);
			m_KeyData[nLoc] = nValue.ToString().Trim();
		}

		/// <summary>
		/// An index past the end of the array, or text that is not a number, is caught and read as
		/// 0, an empty key; a null slot also converts to 0.
		/// </summary>
		private int GetArrayValue(int nRow, int nCol)
		{
			// get key value by row and column
			try
			{
				int nLoc = GetArrayLocation(nRow, nCol);
				return Convert.ToInt32(m_KeyData[nLoc]);
			}
			catch
			{
				return 0;
			}
		}	
		
		// update the changes back to database
		private string SetDatabaseValue()
		{
			// Joins the slots with '#' and drops the trailing separator; e.g. slots "12", null,
			// "7" give "12##7". Split in Load always yields at least one slot, so there is always
			// a separator to drop.
			string strDbData = "";
			for( int i = 0; i < m_KeyData.Length; i ++ ) 
			{
				strDbData += m_KeyData[i] + "#";
			}
			strDbData = strDbData.Substring(0, strDbData.Length-1);

			return strDbData;
		}

		//------------------------------------------------------
		// Form & Control event handlers:
		//------------------------------------------------------

		private void EditMemoPresets_Load(object sender, EventArgs e)
		{
			// No page gets selected here, so the grid opens on page 0. The key string is split
			// into m_KeyData, which the rest of the form edits in place. The snapshot at the end
			// holds the name and the stored key string for isModified to compare against.
			FillPageList();

			textName.Text = m_tableKeyboard.GetStringValue(m_dataRowKeyboard, 1);
			string sKeyData = m_tableKeyboard.GetStringValue(m_dataRowKeyboard, 2);
			m_KeyData = sKeyData.Split("#".ToCharArray());

			// Saving stays disabled for an existing record when the client does not support
			// updating this table.
			buttonOK.Enabled = (m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.m_ncnKeyboardPresets));

     		// The returned flag decides whether DrawKeyPreset switches key labels to the Big5
     		// font.
     		m_bIsSupportBig5Code = SlpUtils.ModifyFonts(textName); // big5
			this.Text += " - " + m_SlpClient.GetDBName;

			SetArrayList(oldValues);
        }

		private void FillPageList()
		{
			int nPageCount = 0; ;
			// India gets 2 pages and every other country version 10; the key array grows as keys
			// on later pages are set.
			if (theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.India)
				nPageCount = 2; 
			else
				nPageCount = 10;

			for( int i = 0; i < nPageCount; i++ )
			{
				listPage.Items.Add(ResourceManage.GetString("Page") + (i + 1).ToString());
			}		
		}

		/// <summary>
		/// Writes the edits into the row and takes the snapshot again, so the closing check finds
		/// nothing modified and, through m_bIsSave, sets OK. Only an MDI child is closed here; a
		/// modal dialog is closed by the button's DialogResult of OK.
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			SetValues();
			m_bIsSave = true;
			SetArrayList(oldValues);
			if(MdiParent != null)
			{
				Close();
			}
        }

		/// <summary>
		/// Draws into an offscreen bitmap in millimetre units and copies it to the panel in one
		/// step. The transform shifts the origin by the margin plus the scroll position in
		/// millimetres, so DrawBackground and DrawKeyPreset work in keyboard coordinates. A new
		/// default font is created for each paint and disposed after the keys; DrawKeyPreset may
		/// swap it for the Big5 font first.
		/// </summary>
		private void panelDrawArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Create offscreen bitmap
			Bitmap memBitmap = new Bitmap(panelDrawArea.Width, panelDrawArea.Height, e.Graphics);

			// Create offscreen graphics
			Graphics memGraph = Graphics.FromImage(memBitmap);
			memGraph.PageUnit = GraphicsUnit.Millimeter;
			memGraph.SmoothingMode = SmoothingMode.HighQuality;

			// Move the graphics origin from the top left corner of the
			// actual graphics to the top left corner of the panel.
			Point[] temp = new Point[2];

			temp[0] = new Point(0, 0);//world
			temp[1] = panelDrawArea.AutoScrollPosition;
                    
			memGraph.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, temp);
			memGraph.TranslateTransform(nMarginMM +  temp[1].X - temp[0].X, nMarginMM + temp[1].Y - temp[0].Y);
         
			DrawBackground(memGraph);

			m_defaultFont = new Font(FontFamily.GenericSansSerif, 9.0f, GraphicsUnit.Point);
			for(int x = 0; x < ROWS; x++)
			{
				for(int y = 0; y < COLS; y++)
				{
					DrawKeyPreset(memGraph, x, y);
				}
			}
			m_defaultFont.Dispose();

			m_defaultFont = null;
       
			// Copy the off screen bitmap to the screen
			e.Graphics.DrawImageUnscaled(memBitmap, 0, 0);

			memGraph.Dispose();
			memBitmap.Dispose();
		}

		private void panelDrawArea_DoubleClick(object sender, EventArgs e)
		{
			DoEditKey();
		}

		/// <summary>
		/// Focus moves to the hidden text box so that arrow, Enter, Delete and Ctrl keys reach its
		/// handlers. A press outside the keys hides the context menu's items. A press on a key
		/// selects it, loads the two drag cursors from the application folder (falling back to the
		/// arrow if loading fails) and starts a drag that ends on mouse-up.
		/// </summary>
		private void panelDrawArea_MouseDown(object sender, MouseEventArgs e)
		{
			textBoxHidden.Focus();

			int nRow, nCol;
			if( !PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol) ) // the point is outside the key post
			{
				menuCut.Visible = false;
				menuCopy.Visible = false;
				menuPaste.Visible = false;

				return;
			}
			else // in key post
			{
				menuCut.Visible = true;
				menuCopy.Visible = true;
				menuPaste.Visible = true;

				m_nSelectedRow = nRow;
				m_nSelectedCol = nCol;
				panelDrawArea.Invalidate();
				
				try
				{
					m_cursorKeyDrag = new Cursor( Application.StartupPath + "\\KeyDrag.cur");
					m_cursorKeyDragPlus = new Cursor( Application.StartupPath + "\\KeyDragPlus.cur");
				}
				catch
				{
					m_cursorKeyDrag = Cursors.Arrow;
					m_cursorKeyDragPlus = Cursors.Arrow;
				}
				m_bCaptureMouse = true;
			}
		}

		/// <summary>
		/// Pressing Ctrl during a drag switches to the plus cursor, which marks a copy instead of a
		/// move. The selected key is invalidated before the move and again after it, so both the
		/// old and the new key repaint. Arrows clamp at the grid edges and Home/End jump to the
		/// first and last key of the page. Enter and Delete return early because their actions
		/// repaint the whole panel.
		/// </summary>
		private void textBoxHidden_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_bIsCtrlPressed = e.Control;
			if( m_bCaptureMouse && Cursor != Cursors.No )
			{
				if( m_bIsCtrlPressed )
					Cursor = m_cursorKeyDragPlus;
				else
					Cursor = m_cursorKeyDrag;
			}

			InvalidateKey(m_nSelectedRow, m_nSelectedCol);
			switch( e.KeyCode )
			{
				case Keys.Left:
					if( --m_nSelectedCol < 0 )
						m_nSelectedCol = 0;
					break;

				case Keys.Right:
					if( ++m_nSelectedCol >= COLS )
						m_nSelectedCol = COLS - 1;
					break;

				case Keys.Home:
					m_nSelectedRow = 0;
					m_nSelectedCol = 0;
					break;

				case Keys.End:
					m_nSelectedRow = ROWS - 1;
					m_nSelectedCol = COLS - 1;
					break;
            
				case Keys.Up:
					if( --m_nSelectedRow < 0 )
						m_nSelectedRow = 0;
					break;

				case Keys.Down:
					if( ++m_nSelectedRow >= ROWS )
						m_nSelectedRow = ROWS - 1;
					break;

				case Keys.Enter:
					DoEditKey();
					return;

				case Keys.Delete:
					DoDeleteKey();
					return;

				case Keys.Select:
				case Keys.Print:
				case Keys.Execute:
				case Keys.Snapshot:
				case Keys.Insert:
					return;

				default:
					return;
			}
			InvalidateKey(m_nSelectedRow, m_nSelectedCol);
		}
        private bool m_bIsClosing = false;
		/// <summary>
		/// m_bIsClosing stops the body from running again once a close is under way and is cleared
		/// when the user cancels. An existing record that cannot be updated closes without a
		/// prompt. Otherwise isModified compares the current values with the snapshot. In the
		/// Yes/No/Cancel prompt, Yes sets OK, Cancel keeps the form open, and No closes it with the
		/// current DialogResult.
		/// </summary>
		private void EditMemoPresets_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_bIsClosing)
				return;
			m_bIsClosing = true;
			// save form size for user
			m_SlpClient.SaveFormSizeForUser(this);

			if( !m_bIsAddNew && !m_SlpClient.IsDataUpdateSupported(SlpDataTableId.m_ncnKeyboardPresets) )
				return;

			if( !isModified() )
			{
				if( m_bIsSave )
					DialogResult = DialogResult.OK;

				return;
			}

			// show some warning to user if any data is modified
			DialogResult ret = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), theApp.sSoftName, MessageBoxButtons.YesNoCancel);
			if( ret == DialogResult.Yes )
				DialogResult = DialogResult.OK;
			if (ret == DialogResult.Cancel)
			{
				e.Cancel = true;
				m_bIsClosing = false;
			}
		}

		private void buttonEdit_Click(object sender, EventArgs e)
		{
			DoEditKey();
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			DoDeleteKey();
		}

		private void textBoxHidden_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_bIsCtrlPressed = e.Control;
			if( m_bCaptureMouse && Cursor != Cursors.No )
			{
				if( m_bIsCtrlPressed )
					Cursor = m_cursorKeyDragPlus;
				else
					Cursor = m_cursorKeyDrag;
			}
		}


		/// <summary>
		/// While dragging, the cursor is No outside the keys and the arrow over the source key.
		/// Over another key it is the plus cursor with Ctrl held (copy) or the plain drag cursor
		/// (move).
		/// </summary>
		private void panelDrawArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( !m_bCaptureMouse )
				return;
			int nRow, nCol;
			if( !PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol) )
				Cursor = Cursors.No;
			else if( nRow == m_nSelectedRow && nCol == m_nSelectedCol )
				Cursor = Cursors.Arrow;
			else if( m_bIsCtrlPressed )
				Cursor = m_cursorKeyDragPlus;
			else
				Cursor = m_cursorKeyDrag;
		}

		/// <summary>
		/// Ends the drag first, disposing only the cursors loaded from file; the arrow fallback is
		/// the shared system cursor and is kept. Dropping on another key copies the PLU there,
		/// clears the source unless Ctrl is held, and selects the target. Dropping on the source
		/// key or outside the keys changes nothing.
		/// </summary>
		private void panelDrawArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Cursor = Cursors.Arrow;
			m_bCaptureMouse = false;
			if( m_cursorKeyDrag != null && m_cursorKeyDrag != Cursors.Arrow )
				m_cursorKeyDrag.Dispose();
			m_cursorKeyDrag = null;
			if( m_cursorKeyDragPlus != null && m_cursorKeyDragPlus != Cursors.Arrow )
				m_cursorKeyDragPlus.Dispose();
			m_cursorKeyDragPlus = null;

			int nRow, nCol;
			if( !PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol) )
				return;
			if( nRow != m_nSelectedRow || nCol != m_nSelectedCol )
			{
				CopyKey(nRow, nCol);
				if( !m_bIsCtrlPressed )
					DoDeleteKey(); // remove old key post value
				m_nSelectedRow = nRow;
				m_nSelectedCol = nCol;
				panelDrawArea.Invalidate();
			}
		}

		private void contextMenu1_Popup(object sender, EventArgs e)
		{
			menuPaste.Enabled = (m_nPluEdit > 0);
		}

		/// <summary>
		/// Cut keeps the PLU number and clears the key; a later paste writes it into whichever key
		/// is selected at that time.
		/// </summary>
		private void menuCut_Click(object sender, EventArgs e)
		{
			m_nPluEdit = GetArrayValue(m_nSelectedRow, m_nSelectedCol);
			DoDeleteKey();
		}

		private void menuCopy_Click(object sender, EventArgs e)
		{
			m_nPluEdit = GetArrayValue(m_nSelectedRow, m_nSelectedCol);
		}

		/// <summary>
		/// The held number goes into the selected key on the current page, which may be a different
		/// page from the one it was cut or copied on.
		/// </summary>
		private void menuPaste_Click(object sender, EventArgs e)
		{
			if( m_nPluEdit <= 0 )
				return;

			SetArrayValue(m_nPluEdit, m_nSelectedRow, m_nSelectedCol);
			panelDrawArea.Invalidate();
		}

		private void menuEdit_Popup(object sender, EventArgs e)
		{
			menuEditPaste.Enabled = (m_nPluEdit > 0);
		}

		/// <summary>
		/// Switching pages only changes the array offset; the selected row and column are kept.
		/// </summary>
		private void listPage_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_nPage = listPage.SelectedIndex;
			panelDrawArea.Invalidate();
		}

		private void onKeyPress(object sender, KeyPressEventArgs e)
		{
			SlpUtils.OnKeypress(sender, e);
		}

		/// <summary>
		/// populate the memo presets key array
		/// </summary>
		private void SetValues()
		{
			// Column 1 takes the name, column 2 the '#'-joined key string, and column 3 the
			// current country version as an int.
			m_tableKeyboard.SetValue(m_dataRowKeyboard, 1, textName.Text);
			string value = SetDatabaseValue();
			m_tableKeyboard.SetValue(m_dataRowKeyboard, 2, value);
            // save country version
			m_tableKeyboard.SetValue(m_dataRowKeyboard, 3, (int)theApp.theSetup.m_GeneralSettings.m_nCountryVersion);
       }

		/// <summary>
		/// Change-detection snapshot: the name box text and the row's stored key string, in that
		/// order. Load and buttonOK_Click fill oldValues, and isModified fills newValues.
		/// </summary>
		private void SetArrayList(ArrayList arr)
		{
			arr.Clear();

			arr.Add(textName.Text);
			string value = m_tableKeyboard.GetStringValue(m_dataRowKeyboard, 2);
			arr.Add(value);
		}
       
		/// <summary>
		/// Writes the edits into the row through SetValues first, so the key string read back
		/// reflects them. It then compares the two snapshots item by item; after Load has run, both
		/// hold two items.
		/// </summary>
		private bool isModified()
		{
			SetValues();
			SetArrayList(newValues);

			if( newValues == null || oldValues == null )
				return false;

			for( int i = 0; i < newValues.Count; i++ )
			{
				if( !newValues[i].Equals(oldValues[i]) )
					return true;
			}

			return false;
		}

		private ArrayList oldValues = new ArrayList();
		private ArrayList newValues = new ArrayList();

		private void EditMemoPresets_FormClosed(object sender, FormClosedEventArgs e)
		{
            // IsFormClosed reports this flag to callers.
            m_bIsFormClosed = true;
		}

		/// <summary>
		/// Close still runs the closing check, so modified data still gets the save prompt, and its
		/// Yes answer replaces Cancel with OK.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			bIsCancel = true;

			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
