/*
 * Edits one keyboard's key layout in a form. The model stored on m_dataRowKeyboard picks the grid
 * size, key geometry and outline. Every key is a DataRow in the flat list m_aKbdKeyRows, found
 * through GetKeyIndex, with the lower layer offset by MAX_UPPER_KEYS and the two default rows at
 * MAX_TOTAL_KEYS. Painting and printing draw in millimetres scaled by m_fScaling and offset by
 * nMarginMM and the scroll position; PointToRowCol and InvalidateRect undo the same transform to
 * turn mouse positions into cells and key rectangles into pixels. Edits from the key dialog, drag
 * and drop, clipboard, keyboard and menus go through CopyToKey and DoDeleteKey, which keep merged
 * keys (KeyDuplicate links) consistent across the cells they cover, and several edits take an undo
 * snapshot first. The caller must set the client, the tables, the keyboard row and a filled
 * m_aKbdKeyRows before Load, because Load and Paint read them without checks.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
	/// Summary description for EditKeyboard.
	/// </summary>
	public class EditKeyboard : PresetExtendForm
	{
		/// <summary>
		/// One undo snapshot. SaveUndoData builds it from the current view, the selection and every
		/// key slot, and RestoreUndoData writes it back.
		/// </summary>
		public class KeyboardBuffer
        {
            /// <summary>
            /// View that was active when the snapshot was taken. It is restored together with the
            /// radio buttons.
            /// </summary>
            public KbdDispMode m_nDisplayMode;
            /// <summary>
            /// Selected cell at snapshot time. The row may equal m_nNumRows when the Astra extra
            /// key was selected.
            /// </summary>
            public int    m_nSelectedRow;
            public int    m_nSelectedCol;
            /// <summary>
            /// One entry per m_aKbdKeyRows slot, in the same order. Each entry is a field array
            /// from CopyRowToArray, or null where the slot was empty.
            /// </summary>
            public SlpArrayList m_aKeyList = new SlpArrayList();
        }

        /// <summary>
        /// Handler signature for the import notification raised by DoImportKeyboard.
        /// </summary>
        public delegate void ImportSingleKeyboardEvent(object sender, ImportSingleKbdEventArgs e);
        /// <summary>
        /// Raised after the import dialog is confirmed and the import has run, whatever the import
        /// result. The arguments carry m_nKeyboardNo, which is changed only by a successful import.
        /// </summary>
        public event ImportSingleKeyboardEvent m_ImportSingleKbdEvent;

        /// <summary>
        /// Selects what the draw area shows. The two preset views draw key type labels for one
        /// layer, and Template draws the keysheet text and colours. Printing switches to Template
        /// for the page.
        /// </summary>
        public enum KbdDispMode
        {
            UpperPresets,
            LowerPresets,
            Template,
            KbdDispMode_End
        }

		public static bool m_bInEditKey = false;
		/// <summary>
		/// Data access object passed on to the key dialog, the keyboard picker and the import and
		/// export code. It also answers whether keyboard updates are supported.
		/// </summary>
		public SlpClient m_SlpClient;
		/// <summary>
		/// Table helper for the keyboard record. It reads and writes the model, name, number and
		/// custom colour fields of m_dataRowKeyboard.
		/// </summary>
		public SlpDbTable m_tableKeyboard;
        /// <summary>
        /// Table helper for key rows. Every read and write of a key field goes through its
        /// GetNumericValue, GetStringValue, SetValue and CopyRowValues.
        /// </summary>
        public SlpDbTable m_tableKeyboardKeys;
        /// <summary>
        /// All keyboard records. Load scans it for another keyboard of a compatible model, and a
        /// successful import replaces it with the reloaded record.
        /// </summary>
        public DataTable m_dataTableKeyboard;
        /// <summary>
        /// Supplies detached rows through NewRow for dialog copies, the clipboard, temporary rows
        /// in CopyToKey and slots that CopyToKey fills.
        /// </summary>
        public DataTable m_dataTableKeys;
        /// <summary>
        /// The keyboard being edited. Its Model field is read each time IsAstra, IsBc4000 and the
        /// other model checks run.
        /// </summary>
        public DataRow m_dataRowKeyboard;
        /// <summary>
        /// Marks a keyboard that is new. Editing stays allowed for it even when the client does not
        /// support keyboard updates; see RefreshEnable and DoEditKey.
        /// </summary>
        public bool m_bIsAddNew = true;
        /// <summary>
        /// Flat key list. Slots 0 onwards are upper keys, lower keys start at MAX_UPPER_KEYS, and
        /// the default rows sit at MAX_TOTAL_KEYS and MAX_TOTAL_KEYS + 1. A slot may be null where
        /// no row exists.
        /// </summary>
        public ArrayList m_aKbdKeyRows  = new ArrayList();
        /// <summary>
        /// Key type lists per model. The key dialog receives them, and drag and drop looks up the
        /// type with id 1 in them.
        /// </summary>
        public SlpPresetKeySetup m_PresetKeySettings;

        /// <summary>
        /// Clipboard upper row, filled by Cut and Copy as a detached copy. Paste is enabled only
        /// when this and the lower row are both set.
        /// </summary>
        private DataRow m_dataRowEditUpper;
        /// <summary>
        /// Clipboard lower row, filled together with the upper one.
        /// </summary>
        private DataRow m_dataRowEditLower;

        /// <summary>
        /// Keyboard number used by UpdateKeyboardData. Only a successful import sets it.
        /// </summary>
        private int m_nKeyboardNo;
        /// <summary>
        /// Current view. The radio handlers set it, and PrintPage swaps it to Template for one page
        /// and puts it back.
        /// </summary>
        private KbdDispMode m_nDisplayMode;

		/// <summary>
		/// Grid rows. 8 stays for the Bc4000 and AC4000-type layouts, while Astra uses 5 and places
		/// its extra key at row index 5. Load sets the value per model.
		/// </summary>
		private int m_nNumRows = 8;
		/// <summary>
		/// Grid columns: 15 here, 14 for Bc4000 and 13 for Astra, set in Load. GetKeyIndex
		/// multiplies by this, so it must be right before any key lookup.
		/// </summary>
		private int m_nNumCols = 15;
        /// <summary>
        /// Zoom as a fraction, so .68 means 68%. It becomes the PageScale for painting, hit testing
        /// and invalidation, and it is stored per user when the form closes.
        /// </summary>
        public float m_fScaling = .68f;

        /// <summary>
        /// Selected row. PointToRowCol and the keyboard handler snap it to the owning cell of a
        /// merged key.
        /// </summary>
        private int m_nSelectedRow;
        /// <summary>
        /// Selected column, kept together with m_nSelectedRow.
        /// </summary>
        private int m_nSelectedCol;
        /// <summary>
        /// True from a MouseDown on a valid cell until MouseUp. While it is set, MouseMove and the
        /// Ctrl key handlers change the drag cursor.
        /// </summary>
        private bool m_bCaptureMouse;
        /// <summary>
        /// Ctrl state from the last key event. On MouseUp it decides between copying the dragged
        /// key (Ctrl held) and moving it.
        /// </summary>
        private bool m_bIsCtrlPressed;
        /// <summary>
        /// Set in Load when another compatible keyboard exists. It enables the copy-from-keyboard
        /// menu item.
        /// </summary>
        private bool m_bIsCopyKbdAllowed;
        /// <summary>
        /// True only while PrintPage is drawing. It stops the selection highlight from reaching
        /// paper.
        /// </summary>
        private bool m_bIsPrinting;

        /// <summary>
        /// Undo and redo history of KeyboardBuffer snapshots.
        /// </summary>
        private UndoBuffer m_UndoBuffer = new UndoBuffer();
        /// <summary>
        /// Set by key edits and used by the closing code to decide whether to prompt for saving.
        /// </summary>
        private bool m_bIsModified;
        /// <summary>
        /// Font for preset labels. It is created at the start of Paint and disposed at the end, so
        /// it is null outside painting.
        /// </summary>
        private Font m_defaultFont;
        /// <summary>
        /// Drag cursor loaded from a file on MouseDown and disposed on MouseUp, unless it is the
        /// shared arrow cursor.
        /// </summary>
        private Cursor m_cursorKeyDrag;
        /// <summary>
        /// Copy-drag cursor, shown while Ctrl is held. It has the same lifetime as m_cursorKeyDrag.
        /// </summary>
        private Cursor m_cursorKeyDragPlus;

        /// <summary>
        /// Name as last loaded or saved. The closing code compares it with the current text to find
        /// a changed name.
        /// </summary>
        private string sOldName = "";
        /// <summary>
        /// Name text captured at closing time for that comparison.
        /// </summary>
        private string sNewName = "";

        /// <summary>
        /// Gap in millimetres between adjacent keys. It is added when the dialog's double width or
        /// height is computed and when template text is widened.
        /// </summary>
        public const float fKeyGap = 1;
        // BC4000 Display
        // Width = 253mm, Height = 149mm
        public const float fBc4000KbdWidth = 253;
        /// <summary>
        /// Bc4000 outline height in millimetres.
        /// </summary>
        public const float fBc4000KbdHeight = 149;
        public const float fBc4000TabHeight = 168;
        public const float fBc4000KeyWidth = 16.928572f;
        public const float fBc4000KeyHeight = 17.375f;

        // AC4000 Display
        // Width = 273mm, Height = 137mm
        public const float fAc4000KbdWidth = 273;
        /// <summary>
        /// AC4000 keyboard height in millimetres. PointToRowCol divides by it to get rows for every
        /// non-Astra, non-Bc4000 model, and the outline uses it as its bottom.
        /// </summary>
        public const float fAc4000KbdHeight = 137;
        /// <summary>
        /// Y where the AC4000 outline's small bottom tab ends.
        /// </summary>
        public const float fAc4000TabHeight = 156;

        // Astra Display
        // Width = 245mm, Height = 86mm
        public const float fAstraKbdWidth = 245;
        /// <summary>
        /// Astra keyboard body height in millimetres.
        /// </summary>
        public const float fAstraKbdHeight = 86;
        /// <summary>
        /// Y of the bottom edge of the Astra outline path.
        /// </summary>
        public const float fAstraTabHeight = 91;
        /// <summary>
        /// Astra outline corner radius. The value 10 is also used as a plain 10 elsewhere: the
        /// TextSize divisor in GetTextFont, the preset label size in Paint and the left print
        /// margin.
        /// </summary>
        public const float fAstraBottomRadius = 10;
        /// <summary>
        /// X of the Astra extra key, just right of the 245 mm keyboard body. PointToRowCol accepts
        /// clicks from here to 265 mm on row 0 as that key.
        /// </summary>
        public const float fAstraResetKeyX = 247;
        /// <summary>
        /// Width of the nine left-hand Astra keys. It is also the column pitch of the right-hand
        /// block and the key width of the Bc4000 right-hand blocks.
        /// </summary>
        public const float fAstraLeftKeyWidth = 18;
        /// <summary>
        /// Width of the Astra keys from column 9 onwards.
        /// </summary>
        public const float fAstraRightKeyWidth = 17;
        /// <summary>
        /// Height of every Astra key, including the extra key.
        /// </summary>
        public const float fAstraKeyHeight = 15.8f;

        /// <summary>
        /// AC4000 key width. The column pitch is 271 / 15 = 18.07 mm, which leaves about 1 mm
        /// between keys.
        /// </summary>
        public const float fAc4000KeyWidth = 17.066668f;
        /// <summary>
        /// AC4000 key height. The row pitch is 135 / 8 = 16.875 mm, which leaves a 1 mm gap.
        /// </summary>
        public const float fAc4000KeyHeight = 15.875f;

        /// <summary>
        /// Margin in millimetres between the panel origin and the keyboard drawing. Paint,
        /// PointToRowCol and InvalidateRect all add or remove it, and Bc4000 code also uses its
        /// value 10 as a column boundary.
        /// </summary>
        public const int nMarginMM = 10;

        private System.Windows.Forms.TextBox textName;
        private LabelTitleEx label1;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        private System.Windows.Forms.Panel panelDrawArea;
        private ComboBoxEx comboBoxZoom;
		private ButtonEx buttonPrint;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private RadioButtonEx radioUpper;
        private RadioButtonEx radioLower;
        private RadioButtonEx radioKeysheet;
        private System.Windows.Forms.MainMenu mainMenu1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuPrint;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuPrintPreview;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuPrintSetup;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.Panel panel1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem2;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuSaveAndExit;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuQuit;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuEditKey;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuDeleteKey;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem3;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuEditDefault;
        /// <summary>
        /// Receives focus on MouseDown so that arrow keys, Delete, Return and Ctrl reach
        /// textBoxHidden_KeyDown instead of the name box.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxHidden;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem4;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuSaveAsDefault;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuUndo;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuRedo;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuEdit;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuCopyKeyboard;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem5;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuKeyboard;
        private System.Windows.Forms.ImageList imageList1;
        private ButtonEx buttonDelete;
        private ButtonEx buttonEdit;
        private ContextMenu contextMenu1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuCut;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuCopy;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuPaste;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem6;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuEditCut;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuEditCopy;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuEditPaste;
        private System.ComponentModel.IContainer components;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem7;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuImportKeyboard;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuExportKeyboard;
        private System.Windows.Forms.Panel panel2;
        private ButtonEx buttonSaveAsDefaultKey;
        /// <summary>
        /// Set by a save through the OK button. The closing code then reports OK even when nothing
        /// changed after that save.
        /// </summary>
        private bool m_bIsSave;
        /// <summary>
        /// Set only when Back is pressed in the non-docked path, just before the form closes.
        /// </summary>
        public bool bIsCancel;
        private ButtonEx buttonImport;
        private ButtonEx buttonExport;
        private ButtonEx buttonDefaultKey;
        private ButtonEx buttonCopyFromKeyboard;
        private LabelTitleEx labelTitleEx1;
        /// <summary>
        /// Set by FormClosed and exposed through IsFormClosed.
        /// </summary>
        private bool m_bIsFormClosed;

        /// <summary>
        /// Lets an owner check whether this form instance has already closed.
        /// </summary>
        public bool IsFormClosed { get { return m_bIsFormClosed; } }

		/// <summary>
		/// Builds the controls, then replaces menu and control texts through ResourceManage.
		/// </summary>
		public EditKeyboard()
		{
			InitializeComponent();

            ResourceManage.ChangeMenuText(mainMenu1.MenuItems);
            ResourceManage.ChangeControlText(this.Controls);
            // Cancel is the starting result, so a form closed without any save path reports
            // Cancel.
            this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit Dispose, not from the finalizer
			// path.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditKeyboard));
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
            this.comboBoxZoom = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.radioUpper = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioLower = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioKeysheet = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuSaveAndExit = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuQuit = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem4 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuSaveAsDefault = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem2 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPrint = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPrintPreview = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPrintSetup = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEdit = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuUndo = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuRedo = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem6 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuKeyboard = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditKey = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuDeleteKey = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem3 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditDefault = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem5 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCopyKeyboard = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem7 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuImportKeyboard = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuExportKeyboard = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.textBoxHidden = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonCopyFromKeyboard = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonImport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDefaultKey = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSaveAsDefaultKey = new Teltavik.Slp.UI.WinControls.ButtonEx();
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
            this.textName.TabIndex = 0;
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
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(0, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(678, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "&Back";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelDrawArea
            // 
            this.panelDrawArea.AllowDrop = true;
            this.panelDrawArea.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelDrawArea.AutoScroll = true;
            this.panelDrawArea.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelDrawArea.ContextMenu = this.contextMenu1;
            this.panelDrawArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelDrawArea.Location = new System.Drawing.Point(0, 116);
            this.panelDrawArea.Name = "panelDrawArea";
            this.panelDrawArea.Size = new System.Drawing.Size(749, 431);
            this.panelDrawArea.TabIndex = 7;
            this.panelDrawArea.DoubleClick += new System.EventHandler(this.panelDrawArea_DoubleClick);
            this.panelDrawArea.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDrawArea_Paint);
            this.panelDrawArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseMove);
            this.panelDrawArea.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelDrawArea_DragDrop);
            this.panelDrawArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseDown);
            this.panelDrawArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDrawArea_MouseUp);
            this.panelDrawArea.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelDrawArea_DragEnter);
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
            this.menuCut.ImageIndex = 4;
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
            // 
            // menuCopy
            // 
            this.menuCopy.ClickHandler = null;
            this.menuCopy.Icon = null;
            this.menuCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuCopy.ImageIndex = 5;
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
            this.menuPaste.ImageIndex = 6;
            this.menuPaste.ImageList = this.imageList1;
            this.menuPaste.Index = 2;
            this.menuPaste.Operation = null;
            this.menuPaste.OwnerDraw = true;
            this.menuPaste.ShortcutText = "";
            this.menuPaste.Text = "Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // comboBoxZoom
            // 
            this.comboBoxZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxZoom.ItemHeight = 15;
            this.comboBoxZoom.Items.AddRange(new object[] {
            "200%",
            "150%",
            "100%",
            "80%",
            "68%",
            "60%",
            "50%"});
            this.comboBoxZoom.Location = new System.Drawing.Point(98, 32);
            this.comboBoxZoom.Name = "comboBoxZoom";
            this.comboBoxZoom.Size = new System.Drawing.Size(104, 23);
            this.comboBoxZoom.TabIndex = 1;
            this.comboBoxZoom.SelectedIndexChanged += new System.EventHandler(this.comboBoxZoom_TextChanged);
            this.comboBoxZoom.TextChanged += new System.EventHandler(this.comboBoxZoom_TextChanged);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BackImage = null;
            this.buttonPrint.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Print;
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonPrint.Location = new System.Drawing.Point(272, 0);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(62, 30);
            this.buttonPrint.TabIndex = 5;
            this.buttonPrint.Text = "&Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // radioUpper
            // 
            this.radioUpper.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUpper.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioUpper.Location = new System.Drawing.Point(425, 5);
            this.radioUpper.Name = "radioUpper";
            this.radioUpper.Size = new System.Drawing.Size(200, 18);
            this.radioUpper.TabIndex = 2;
            this.radioUpper.Text = "Upper Keys";
            this.radioUpper.CheckedChanged += new System.EventHandler(this.radioUpper_CheckedChanged);
            // 
            // radioLower
            // 
            this.radioLower.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioLower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioLower.Location = new System.Drawing.Point(425, 25);
            this.radioLower.Name = "radioLower";
            this.radioLower.Size = new System.Drawing.Size(200, 18);
            this.radioLower.TabIndex = 3;
            this.radioLower.Text = "Lower Keys";
            this.radioLower.CheckedChanged += new System.EventHandler(this.radioLower_CheckedChanged);
            // 
            // radioKeysheet
            // 
            this.radioKeysheet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioKeysheet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioKeysheet.Location = new System.Drawing.Point(425, 46);
            this.radioKeysheet.Name = "radioKeysheet";
            this.radioKeysheet.Size = new System.Drawing.Size(200, 18);
            this.radioKeysheet.TabIndex = 4;
            this.radioKeysheet.Text = "Keysheet Template";
            this.radioKeysheet.CheckedChanged += new System.EventHandler(this.radioKeysheet_CheckedChanged);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuEdit,
            this.menuKeyboard});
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
            this.menuSaveAndExit,
            this.menuQuit,
            this.menuItem4,
            this.menuSaveAsDefault,
            this.menuItem2,
            this.menuPrint,
            this.menuPrintPreview,
            this.menuPrintSetup});
            this.menuItem1.Operation = null;
            this.menuItem1.OwnerDraw = true;
            this.menuItem1.ShortcutText = "";
            this.menuItem1.Text = "&File";
            // 
            // menuSaveAndExit
            // 
            this.menuSaveAndExit.ClickHandler = null;
            this.menuSaveAndExit.Icon = null;
            this.menuSaveAndExit.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuSaveAndExit.ImageIndex = 0;
            this.menuSaveAndExit.ImageList = this.imageList1;
            this.menuSaveAndExit.Index = 0;
            this.menuSaveAndExit.Operation = null;
            this.menuSaveAndExit.OwnerDraw = true;
            this.menuSaveAndExit.ShortcutText = "";
            this.menuSaveAndExit.Text = "Save && E&xit";
            this.menuSaveAndExit.Click += new System.EventHandler(this.menuSaveAndExit_Click);
            // 
            // menuQuit
            // 
            this.menuQuit.ClickHandler = null;
            this.menuQuit.Icon = null;
            this.menuQuit.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuQuit.ImageIndex = 1;
            this.menuQuit.ImageList = this.imageList1;
            this.menuQuit.Index = 1;
            this.menuQuit.Operation = null;
            this.menuQuit.OwnerDraw = true;
            this.menuQuit.ShortcutText = "";
            this.menuQuit.Text = "Exit &without Saving";
            this.menuQuit.Click += new System.EventHandler(this.menuQuit_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.ClickHandler = null;
            this.menuItem4.Icon = null;
            this.menuItem4.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem4.ImageIndex = -1;
            this.menuItem4.ImageList = null;
            this.menuItem4.Index = 2;
            this.menuItem4.Operation = null;
            this.menuItem4.OwnerDraw = true;
            this.menuItem4.ShortcutText = "";
            this.menuItem4.Text = "-";
            // 
            // menuSaveAsDefault
            // 
            this.menuSaveAsDefault.ClickHandler = null;
            this.menuSaveAsDefault.Icon = null;
            this.menuSaveAsDefault.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuSaveAsDefault.ImageIndex = -1;
            this.menuSaveAsDefault.ImageList = null;
            this.menuSaveAsDefault.Index = 3;
            this.menuSaveAsDefault.Operation = null;
            this.menuSaveAsDefault.OwnerDraw = true;
            this.menuSaveAsDefault.ShortcutText = "";
            this.menuSaveAsDefault.Text = "Save As Default Keyboard";
            this.menuSaveAsDefault.Click += new System.EventHandler(this.menuSaveAsDefault_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.ClickHandler = null;
            this.menuItem2.Icon = null;
            this.menuItem2.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem2.ImageIndex = -1;
            this.menuItem2.ImageList = null;
            this.menuItem2.Index = 4;
            this.menuItem2.Operation = null;
            this.menuItem2.OwnerDraw = true;
            this.menuItem2.ShortcutText = "";
            this.menuItem2.Text = "-";
            // 
            // menuPrint
            // 
            this.menuPrint.ClickHandler = null;
            this.menuPrint.Icon = null;
            this.menuPrint.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPrint.ImageIndex = 8;
            this.menuPrint.ImageList = this.imageList1;
            this.menuPrint.Index = 5;
            this.menuPrint.Operation = null;
            this.menuPrint.OwnerDraw = true;
            this.menuPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            this.menuPrint.ShortcutText = "";
            this.menuPrint.Text = "&Print";
            this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
            // 
            // menuPrintPreview
            // 
            this.menuPrintPreview.ClickHandler = null;
            this.menuPrintPreview.Icon = null;
            this.menuPrintPreview.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPrintPreview.ImageIndex = 9;
            this.menuPrintPreview.ImageList = this.imageList1;
            this.menuPrintPreview.Index = 6;
            this.menuPrintPreview.Operation = null;
            this.menuPrintPreview.OwnerDraw = true;
            this.menuPrintPreview.ShortcutText = "";
            this.menuPrintPreview.Text = "Print Pre&view...";
            this.menuPrintPreview.Click += new System.EventHandler(this.menuPrintPreview_Click);
            // 
            // menuPrintSetup
            // 
            this.menuPrintSetup.ClickHandler = null;
            this.menuPrintSetup.Icon = null;
            this.menuPrintSetup.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuPrintSetup.ImageIndex = -1;
            this.menuPrintSetup.ImageList = null;
            this.menuPrintSetup.Index = 7;
            this.menuPrintSetup.Operation = null;
            this.menuPrintSetup.OwnerDraw = true;
            this.menuPrintSetup.ShortcutText = "";
            this.menuPrintSetup.Text = "Print &Setup";
            this.menuPrintSetup.Click += new System.EventHandler(this.menuPrintSetup_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.ClickHandler = null;
            this.menuEdit.Icon = null;
            this.menuEdit.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuEdit.ImageIndex = -1;
            this.menuEdit.ImageList = null;
            this.menuEdit.Index = 1;
            this.menuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUndo,
            this.menuRedo,
            this.menuItem6,
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste});
            this.menuEdit.Operation = null;
            this.menuEdit.OwnerDraw = true;
            this.menuEdit.ShortcutText = "";
            this.menuEdit.Text = "Edit";
            this.menuEdit.Popup += new System.EventHandler(this.menuEdit_Popup);
            // 
            // menuUndo
            // 
            this.menuUndo.ClickHandler = null;
            this.menuUndo.Icon = null;
            this.menuUndo.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuUndo.ImageIndex = 2;
            this.menuUndo.ImageList = this.imageList1;
            this.menuUndo.Index = 0;
            this.menuUndo.Operation = null;
            this.menuUndo.OwnerDraw = true;
            this.menuUndo.ShortcutText = "";
            this.menuUndo.Text = "&Undo";
            this.menuUndo.Visible = false;
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.ClickHandler = null;
            this.menuRedo.Icon = null;
            this.menuRedo.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuRedo.ImageIndex = 3;
            this.menuRedo.ImageList = this.imageList1;
            this.menuRedo.Index = 1;
            this.menuRedo.Operation = null;
            this.menuRedo.OwnerDraw = true;
            this.menuRedo.ShortcutText = "";
            this.menuRedo.Text = "&Redo";
            this.menuRedo.Visible = false;
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.ClickHandler = null;
            this.menuItem6.Icon = null;
            this.menuItem6.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem6.ImageIndex = -1;
            this.menuItem6.ImageList = null;
            this.menuItem6.Index = 2;
            this.menuItem6.Operation = null;
            this.menuItem6.ShortcutText = "";
            this.menuItem6.Text = "-";
            this.menuItem6.Visible = false;
            // 
            // menuEditCut
            // 
            this.menuEditCut.ClickHandler = null;
            this.menuEditCut.Icon = null;
            this.menuEditCut.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuEditCut.ImageIndex = 4;
            this.menuEditCut.ImageList = this.imageList1;
            this.menuEditCut.Index = 3;
            this.menuEditCut.Operation = null;
            this.menuEditCut.OwnerDraw = true;
            this.menuEditCut.Shortcut = System.Windows.Forms.Shortcut.ShiftDel;
            this.menuEditCut.ShortcutText = "";
            this.menuEditCut.ShowShortcut = false;
            this.menuEditCut.Text = "Cu&t";
            this.menuEditCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.ClickHandler = null;
            this.menuEditCopy.Icon = null;
            this.menuEditCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuEditCopy.ImageIndex = 5;
            this.menuEditCopy.ImageList = this.imageList1;
            this.menuEditCopy.Index = 4;
            this.menuEditCopy.Operation = null;
            this.menuEditCopy.OwnerDraw = true;
            this.menuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
            this.menuEditCopy.ShortcutText = "";
            this.menuEditCopy.ShowShortcut = false;
            this.menuEditCopy.Text = "&Copy";
            this.menuEditCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.ClickHandler = null;
            this.menuEditPaste.Icon = null;
            this.menuEditPaste.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuEditPaste.ImageIndex = 6;
            this.menuEditPaste.ImageList = this.imageList1;
            this.menuEditPaste.Index = 5;
            this.menuEditPaste.Operation = null;
            this.menuEditPaste.OwnerDraw = true;
            this.menuEditPaste.Shortcut = System.Windows.Forms.Shortcut.ShiftIns;
            this.menuEditPaste.ShortcutText = "";
            this.menuEditPaste.ShowShortcut = false;
            this.menuEditPaste.Text = "&Paste";
            this.menuEditPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menuKeyboard
            // 
            this.menuKeyboard.ClickHandler = null;
            this.menuKeyboard.Icon = null;
            this.menuKeyboard.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuKeyboard.ImageIndex = -1;
            this.menuKeyboard.ImageList = null;
            this.menuKeyboard.Index = 2;
            this.menuKeyboard.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEditKey,
            this.menuDeleteKey,
            this.menuItem3,
            this.menuEditDefault,
            this.menuItem5,
            this.menuCopyKeyboard,
            this.menuItem7,
            this.menuImportKeyboard,
            this.menuExportKeyboard});
            this.menuKeyboard.Operation = null;
            this.menuKeyboard.OwnerDraw = true;
            this.menuKeyboard.ShortcutText = "";
            this.menuKeyboard.Text = "Keyboard";
            this.menuKeyboard.Popup += new System.EventHandler(this.menuKeyboard_Popup);
            // 
            // menuEditKey
            // 
            this.menuEditKey.ClickHandler = null;
            this.menuEditKey.Icon = null;
            this.menuEditKey.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuEditKey.ImageIndex = 10;
            this.menuEditKey.ImageList = this.imageList1;
            this.menuEditKey.Index = 0;
            this.menuEditKey.Operation = null;
            this.menuEditKey.OwnerDraw = true;
            this.menuEditKey.ShortcutText = "";
            this.menuEditKey.Text = "&Edit Key...";
            this.menuEditKey.Click += new System.EventHandler(this.menuEditKey_Click);
            // 
            // menuDeleteKey
            // 
            this.menuDeleteKey.ClickHandler = null;
            this.menuDeleteKey.Icon = null;
            this.menuDeleteKey.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuDeleteKey.ImageIndex = 7;
            this.menuDeleteKey.ImageList = this.imageList1;
            this.menuDeleteKey.Index = 1;
            this.menuDeleteKey.Operation = null;
            this.menuDeleteKey.OwnerDraw = true;
            this.menuDeleteKey.ShortcutText = "";
            this.menuDeleteKey.Text = "&Delete Key";
            this.menuDeleteKey.Click += new System.EventHandler(this.menuDeleteKey_Click);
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
            // menuEditDefault
            // 
            this.menuEditDefault.ClickHandler = null;
            this.menuEditDefault.Icon = null;
            this.menuEditDefault.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuEditDefault.ImageIndex = -1;
            this.menuEditDefault.ImageList = null;
            this.menuEditDefault.Index = 3;
            this.menuEditDefault.Operation = null;
            this.menuEditDefault.OwnerDraw = true;
            this.menuEditDefault.ShortcutText = "";
            this.menuEditDefault.Text = "De&fault Key Settings...";
            this.menuEditDefault.Click += new System.EventHandler(this.menuEditDefault_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.ClickHandler = null;
            this.menuItem5.Icon = null;
            this.menuItem5.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem5.ImageIndex = -1;
            this.menuItem5.ImageList = null;
            this.menuItem5.Index = 4;
            this.menuItem5.Operation = null;
            this.menuItem5.OwnerDraw = true;
            this.menuItem5.ShortcutText = "";
            this.menuItem5.Text = "-";
            // 
            // menuCopyKeyboard
            // 
            this.menuCopyKeyboard.ClickHandler = null;
            this.menuCopyKeyboard.Icon = null;
            this.menuCopyKeyboard.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuCopyKeyboard.ImageIndex = -1;
            this.menuCopyKeyboard.ImageList = null;
            this.menuCopyKeyboard.Index = 5;
            this.menuCopyKeyboard.Operation = null;
            this.menuCopyKeyboard.OwnerDraw = true;
            this.menuCopyKeyboard.ShortcutText = "";
            this.menuCopyKeyboard.Text = "&Copy From Keyboard...";
            this.menuCopyKeyboard.Click += new System.EventHandler(this.menuCopyKeyboard_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.ClickHandler = null;
            this.menuItem7.Icon = null;
            this.menuItem7.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuItem7.ImageIndex = -1;
            this.menuItem7.ImageList = null;
            this.menuItem7.Index = 6;
            this.menuItem7.Operation = null;
            this.menuItem7.OwnerDraw = true;
            this.menuItem7.ShortcutText = "";
            this.menuItem7.Text = "-";
            // 
            // menuImportKeyboard
            // 
            this.menuImportKeyboard.ClickHandler = null;
            this.menuImportKeyboard.Icon = null;
            this.menuImportKeyboard.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuImportKeyboard.ImageIndex = -1;
            this.menuImportKeyboard.ImageList = null;
            this.menuImportKeyboard.Index = 7;
            this.menuImportKeyboard.Operation = null;
            this.menuImportKeyboard.OwnerDraw = true;
            this.menuImportKeyboard.ShortcutText = "";
            this.menuImportKeyboard.Text = "&Import keyboard...";
            this.menuImportKeyboard.Click += new System.EventHandler(this.menuImportKeyboard_Click);
            // 
            // menuExportKeyboard
            // 
            this.menuExportKeyboard.ClickHandler = null;
            this.menuExportKeyboard.Icon = null;
            this.menuExportKeyboard.IconTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.menuExportKeyboard.ImageIndex = -1;
            this.menuExportKeyboard.ImageList = null;
            this.menuExportKeyboard.Index = 8;
            this.menuExportKeyboard.Operation = null;
            this.menuExportKeyboard.OwnerDraw = true;
            this.menuExportKeyboard.ShortcutText = "";
            this.menuExportKeyboard.Text = "E&xport keyboard...";
            this.menuExportKeyboard.Click += new System.EventHandler(this.menuExportKeyboard_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.labelTitleEx1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.radioKeysheet);
            this.panel1.Controls.Add(this.radioUpper);
            this.panel1.Controls.Add(this.radioLower);
            this.panel1.Controls.Add(this.comboBoxZoom);
            this.panel1.Controls.Add(this.textName);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel1.Location = new System.Drawing.Point(8, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(740, 69);
            this.panel1.TabIndex = 11;
            // 
            // labelTitleEx1
            // 
            this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx1.Location = new System.Drawing.Point(8, 32);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new System.Drawing.Size(84, 21);
            this.labelTitleEx1.TabIndex = 5;
            this.labelTitleEx1.Text = "Zoom";
            this.labelTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEdit.Location = new System.Drawing.Point(68, 0);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(136, 0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // textBoxHidden
            // 
            this.textBoxHidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textBoxHidden.Location = new System.Drawing.Point(0, 125);
            this.textBoxHidden.Name = "textBoxHidden";
            this.textBoxHidden.Size = new System.Drawing.Size(72, 21);
            this.textBoxHidden.TabIndex = 11;
            this.textBoxHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyDown);
            this.textBoxHidden.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyUp);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.buttonCopyFromKeyboard);
            this.panel2.Controls.Add(this.buttonImport);
            this.panel2.Controls.Add(this.buttonExport);
            this.panel2.Controls.Add(this.buttonDefaultKey);
            this.panel2.Controls.Add(this.buttonSaveAsDefaultKey);
            this.panel2.Controls.Add(this.buttonDelete);
            this.panel2.Controls.Add(this.buttonEdit);
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonPrint);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panel2.Location = new System.Drawing.Point(8, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(740, 34);
            this.panel2.TabIndex = 12;
            // 
            // buttonCopyFromKeyboard
            // 
            this.buttonCopyFromKeyboard.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCopyFromKeyboard.BackImage = null;
            this.buttonCopyFromKeyboard.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Recall;
            this.buttonCopyFromKeyboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCopyFromKeyboard.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyFromKeyboard.Image")));
            this.buttonCopyFromKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopyFromKeyboard.Location = new System.Drawing.Point(408, 0);
            this.buttonCopyFromKeyboard.Name = "buttonCopyFromKeyboard";
            this.buttonCopyFromKeyboard.Size = new System.Drawing.Size(62, 30);
            this.buttonCopyFromKeyboard.TabIndex = 7;
            this.buttonCopyFromKeyboard.Text = "&Copy From Keyboard...";
            this.buttonCopyFromKeyboard.UseVisualStyleBackColor = false;
            this.buttonCopyFromKeyboard.Click += new System.EventHandler(this.buttonCopyFromKeyboard_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.BackColor = System.Drawing.SystemColors.Control;
            this.buttonImport.BackImage = null;
            this.buttonImport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Import;
            this.buttonImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
            this.buttonImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonImport.Location = new System.Drawing.Point(544, 0);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(62, 30);
            this.buttonImport.TabIndex = 9;
            this.buttonImport.Text = "&Import keyboard...";
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackColor = System.Drawing.SystemColors.Control;
            this.buttonExport.BackImage = null;
            this.buttonExport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Export;
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonExport.Location = new System.Drawing.Point(476, 0);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(62, 30);
            this.buttonExport.TabIndex = 8;
            this.buttonExport.Text = "E&xport keyboard...";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonDefaultKey
            // 
            this.buttonDefaultKey.BackColor = System.Drawing.SystemColors.Control;
            this.buttonDefaultKey.BackImage = null;
            this.buttonDefaultKey.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Option;
            this.buttonDefaultKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonDefaultKey.Image = ((System.Drawing.Image)(resources.GetObject("buttonDefaultKey.Image")));
            this.buttonDefaultKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDefaultKey.Location = new System.Drawing.Point(340, 0);
            this.buttonDefaultKey.Name = "buttonDefaultKey";
            this.buttonDefaultKey.Size = new System.Drawing.Size(62, 30);
            this.buttonDefaultKey.TabIndex = 6;
            this.buttonDefaultKey.Text = "De&fault Key Settings...";
            this.buttonDefaultKey.UseVisualStyleBackColor = false;
            this.buttonDefaultKey.Click += new System.EventHandler(this.buttonDefaultKey_Click);
            // 
            // buttonSaveAsDefaultKey
            // 
            this.buttonSaveAsDefaultKey.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveAsDefaultKey.BackImage = null;
            this.buttonSaveAsDefaultKey.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Send;
            this.buttonSaveAsDefaultKey.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSaveAsDefaultKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSaveAsDefaultKey.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveAsDefaultKey.Image")));
            this.buttonSaveAsDefaultKey.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSaveAsDefaultKey.Location = new System.Drawing.Point(204, 0);
            this.buttonSaveAsDefaultKey.Name = "buttonSaveAsDefaultKey";
            this.buttonSaveAsDefaultKey.Size = new System.Drawing.Size(62, 30);
            this.buttonSaveAsDefaultKey.TabIndex = 4;
            this.buttonSaveAsDefaultKey.Text = "Save As Default KeyBoard";
            this.buttonSaveAsDefaultKey.UseVisualStyleBackColor = false;
            this.buttonSaveAsDefaultKey.Click += new System.EventHandler(this.buttonSaveAsDefaultKey_Click);
            // 
            // EditKeyboard
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(749, 569);
            this.Controls.Add(this.panelDrawArea);
            this.Controls.Add(this.textBoxHidden);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "EditKeyboard";
            this.ShowInTaskbar = false;
            this.Text = "Edit Keyboard";
            this.Load += new System.EventHandler(this.EditKeyboard_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditKeyboard_FormClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditKeyboard_Closing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        /// <summary>
        /// True when the country version is not Norway and the setup contains a Bc4000 scale. Astra
        /// keyboards then take their key type names and lists from the Bc4000 definitions, both
        /// when drawing presets and when a PLU is dropped.
        /// </summary>
        public static bool UseBc4000KeyDefs
        {
            get
            {
                return (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.Norway
                && SlpApp.theApp.theSetup.m_ScaleSettings.SysTypeExist(SlpScaleModel.Bc4000));
            }
        }

        /// <summary>
        /// Reads the Model field of m_dataRowKeyboard on each call, so m_tableKeyboard and
        /// m_dataRowKeyboard must be set before any drawing or hit testing.
        /// </summary>
        private bool IsAstra
        {
            get { return m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model) == (int)SlpScaleModel.Astra; }
        }

        // BC3000
        private bool IsAc3000
        {
            // Ac3000 keyboards get their own key type table in DrawKeyPreset, and like Astra they
            // keep the simpler delete behaviour in DeleteKeyData.
            get { return m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model) == (int)SlpScaleModel.Ac3000; }
        }

        private bool IsAc4000
        {
            get
            {
                int nModel = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);
                // Both AC4000 model values count as the same layout.
                return (nModel == (int)SlpScaleModel.Ac4000 || nModel == (int)SlpScaleModel.Ac4000B);
            }
        }

        private bool IsBc4000
        {
            // Bc4000 has its own grid size, geometry, outline and hit testing, and it shows PLU
            // numbers on template keys when the ShowKeyNoBc4000 setting is on.
            get { return m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model) == (int)SlpScaleModel.Bc4000; }
        }

        /// <summary>
        /// Exact cell match. A covered cell of a merged key never matches, but the selection is
        /// snapped to the owner cell, so the owner is the one highlighted.
        /// </summary>
        private bool IsSelectedKey(int nRow, int nCol)
        {
            return (nRow == m_nSelectedRow && nCol == m_nSelectedCol);
        }

        private bool IsSplitKey(DataRow row)
        {
            // KeyDouble == 1 marks a key split into upper and lower halves on one cell. This is
            // separate from KeyDuplicate, which merges neighbouring cells.
            int nSplit = m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.KeyDouble);
            return (nSplit == 1);
        } 

        private bool IsLinkedKey(int nRow, int nCol)
        {
            // Convenience overload that only answers whether the cell is covered, discarding the
            // owner's coordinates.
            int nLinkedRow, nLinkedCol;
            return IsLinkedKey(nRow, nCol, out nLinkedRow, out nLinkedCol);
        } 

        /// <summary>
        /// A cell that is covered by a larger neighbour reports that neighbour as its owner. The
        /// cell above is checked first, then the cell to the left, then the one diagonally up-left.
        /// Out parameters default to the cell itself when no owner is found.
        /// </summary>
        private bool IsLinkedKey(int nRow, int nCol, out int nLinkedRow, out int nLinkedCol)
        {
            nLinkedRow = nRow;
            nLinkedCol = nCol;

            // The upper bound lets the Astra extra key, addressed as row == m_nNumRows, still
            // check the row above it.
            if (nRow > 0 && nRow < m_nNumRows)
            {
                DataRow row = GetKeyDataRow(nRow - 1, nCol, true);
                // A null row from GetKeyDataRow reaches GetNumericValue here. What that returns
                // for null decides whether empty cells count as unlinked.
                KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.KeyDuplicate);
                // An owner above covers this cell when its link reaches downwards, which is
                // Vertical or HorizontalVertical.
                if (nDouble == KeyLinkOptions.HorizontalVertical || nDouble == KeyLinkOptions.Vertical)
                {
                    nLinkedRow = nRow - 1;
                    return true;
                }
            }

            // This check has no row limit, so it also runs for the Astra extra key. That key is at
            // column 0, so it skips the check and is never treated as covered.
            if (nCol > 0)
            {
                DataRow row = GetKeyDataRow(nRow, nCol - 1, true);
                KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.KeyDuplicate);
                // An owner to the left covers this cell when its link reaches rightwards.
                if (nDouble == KeyLinkOptions.Horizontal || nDouble == KeyLinkOptions.HorizontalVertical)
                {
                    nLinkedCol = nCol - 1;
                    return true;
                }
            }

            // Only a HorizontalVertical key reaches across the diagonal. A plain Horizontal or
            // Vertical key never covers row+1, col+1.
            if (nRow > 0 && nCol > 0)
            {
                DataRow row = GetKeyDataRow(nRow - 1, nCol - 1, true);
                KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.KeyDuplicate);
                if (nDouble == KeyLinkOptions.HorizontalVertical)
                {
                    nLinkedRow = nRow - 1;
                    nLinkedCol = nCol - 1;
                    return true;
                }
            }

            // No neighbour's link reaches this cell, so it owns itself and the out values still
            // equal the inputs.
            return false;
        }

        /// <summary>
        /// Copies every slot of m_aKbdKeyRows into a new KeyboardBuffer and pushes it onto the undo
        /// buffer. Edits call it before changing rows, so one undo step reverts one edit.
        /// </summary>
        private void SaveUndoData()
        {   
            KeyboardBuffer buffer = new KeyboardBuffer();

            buffer.m_nDisplayMode   = m_nDisplayMode;
            buffer.m_nSelectedRow   = m_nSelectedRow;
            buffer.m_nSelectedCol   = m_nSelectedCol;
            
            for (int i = 0; i < m_aKbdKeyRows.Count; i++)
            {
                DataRow row = (DataRow)m_aKbdKeyRows[i];
                // Empty slots are stored as null so that restoring can empty the slot again.
                if (row != null)
                {
                    SlpArrayList arrayList = new SlpArrayList();
                    ((KeyboardKeyTable)m_tableKeyboardKeys).CopyRowToArray(arrayList, row);
                    buffer.m_aKeyList.Add(arrayList);
                }
                else
                {
                    buffer.m_aKeyList.Add(null);
                }
            }
            // The undo buffer owns the snapshot from here on.
            m_UndoBuffer.SaveUndoData(buffer);
        }

        /// <summary>
        /// Puts back the view, the selection and the key data of a snapshot. Non-null entries are
        /// written field by field into the row in the same slot, and null entries make that slot
        /// null.
        /// </summary>
        private void RestoreUndoData(KeyboardBuffer buffer)
        {   
            m_nDisplayMode = buffer.m_nDisplayMode;
            m_nSelectedRow = buffer.m_nSelectedRow;
            m_nSelectedCol = buffer.m_nSelectedCol;
            
            for (int i = 0; i < buffer.m_aKeyList.Count; i++)
            {
                SlpArrayList arrayList = (SlpArrayList)buffer.m_aKeyList[i];
                if (arrayList != null)
                {
                    DataRow row = (DataRow)m_aKbdKeyRows[i];
                    if (row == null)
                    {
                        row = m_dataTableKeys.NewRow();
                    }
                    int nIndex = 0;
                    // nIndex advances for every field, including fields with no column, so the
                    // array position keeps following the order of m_aFields.
                    foreach (SlpDbField field in m_tableKeyboardKeys.m_aFields)
                    {
                        if (field.m_nColumnIdx >= 0 && nIndex < arrayList.Count)
                        {   
                            row[field.m_nColumnIdx] = arrayList[nIndex];
                        }
                        nIndex++;
                    }
                }
                else
                {
                    // The slot was empty at snapshot time, so the row added since then is dropped
                    // from the list.
                    m_aKbdKeyRows[i] = null;
                }
            }
            ((RadioButtonEx)radioUpper).Checked = (m_nDisplayMode == KbdDispMode.UpperPresets);
            ((RadioButtonEx)radioLower).Checked = (m_nDisplayMode == KbdDispMode.LowerPresets);
            ((RadioButtonEx)radioKeysheet).Checked = (m_nDisplayMode == KbdDispMode.Template);
            // Setting Checked on the radios runs their CheckedChanged handlers, which set the same
            // mode again. This Invalidate repaints even when no radio changed.
            panelDrawArea.Invalidate();
        } 

        /// <summary>
        /// Prints one landscape page straight to the document's printer without a print dialog.
        /// printDocument1_PrintPage does the drawing.
        /// </summary>
        private void DoPrint()
        {
            printDocument1.DefaultPageSettings.Landscape = true;
            printDocument1.Print();
        }

        private int GetKeyIndex(int nRow, int nCol, bool bIsUpper)
        {
            // Keys are stored row-major in one flat list: index = row * column count + col.
            // Lower-layer keys sit after all upper keys, offset by
            // KeyboardKeyTable.MAX_UPPER_KEYS. Example with 15 columns: row 2, col 3 gives 33 for
            // the upper key and MAX_UPPER_KEYS + 33 for the lower key.
            int nIndex = (nRow * m_nNumCols) + nCol;
            if (!bIsUpper)
            {
                nIndex += KeyboardKeyTable.MAX_UPPER_KEYS;
            }
            // Example for Astra with 13 columns: the extra key at row 5, column 0 gets 5 * 13 =
            // 65, the first index after the 65 grid cells.
            return nIndex;
        }

        /// <summary>
        /// Splits key text into lines. Empty entries are kept, so "A\r\nB" gives "A", "" and "B",
        /// and joining them in DrawKeyTemplate shows a blank line between A and B.
        /// </summary>
        public static string[] ParseKeyText(string sKeyText)
        {
            char[] seps = { '\n', '\r' }; // '\r' needed for textinfo from Astra TICL and MMI
            return sKeyText.Split(seps);
        }

        /// <summary>
        /// Builds the key's font from its stored name, size, style flags and character set. It is
        /// static so that DrawKeyTemplate, and through it other views, can use it.
        /// </summary>
        static public Font GetTextFont(SlpDbTable tableKeyboardKeys, DataRow row, float fScaling)
        {
            int nSize = tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.TextSize);
            if (nSize == 0)
            {
                // A zero size falls back to 80, which gives 8 pt at 100% zoom.
                nSize = 80;
            }

            System.Drawing.FontStyle fontstyle;
            // The stored character set is cut to a byte and passed as the GDI character set of the
            // font.
            byte nFilter = (byte)tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.TextCharSet);
            if (tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.TextBold) == 1) 
            { 
                // Bold, strikeout, italic and underline are independent flags, so any combination
                // is OR-ed into one FontStyle.
                fontstyle = System.Drawing.FontStyle.Bold;
            } 
            else 
            {
                fontstyle = System.Drawing.FontStyle.Regular;
            }
              
            if (tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.TextStrikeout) == 1)
            {
                fontstyle |= System.Drawing.FontStyle.Strikeout;
            }

            if (tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.TextItalic) == 1)
            {
                fontstyle |= System.Drawing.FontStyle.Italic;
            }

            if (tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.TextUnderline) == 1)
            {
                fontstyle |= System.Drawing.FontStyle.Underline;
            }

            // TextSize is stored in tenths of a point. The divisor fAstraBottomRadius is 10.
            // Example: the default size 80 at 68% zoom gives 0.68 * 80 / 10 = 5.44 pt.
            return new System.Drawing.Font(tableKeyboardKeys.GetStringValue(row, (int)KeyboardKeyTable.Field.TextFont), fScaling * nSize / fAstraBottomRadius, fontstyle, System.Drawing.GraphicsUnit.Point, nFilter);
        }

        /// <summary>
        /// Repaints only the area of one key. GetKeyRect returns the full merged rectangle, so a
        /// merged key is repainted as a whole.
        /// </summary>
        private void InvalidateKey(int nRow, int nCol)
        {
            InvalidateRect(GetKeyRect(nRow, nCol));
        }

        private void InvalidateRect(RectangleF rectF)
        {
            // A screen Graphics is set up with the same millimetre unit and zoom as Paint. This
            // lets a key rectangle in millimetres be turned into a pixel rectangle for a partial
            // repaint.
            System.Drawing.Graphics graphics = CreateGraphics();
            // Same unit and scale as Paint, so one millimetre here matches one millimetre on
            // screen.
            graphics.PageUnit = GraphicsUnit.Millimeter;
            graphics.PageScale = m_fScaling;

            Point[] pts = new Point[2];
            pts[0] = new Point(0,0);
            // AutoScrollPosition is in pixels and is negative once the panel is scrolled.
            pts[1] = panelDrawArea.AutoScrollPosition;	
            
            // This direction converts device pixels to world millimetres, giving the scroll offset
            // in the same unit as the key rectangle.
            graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
            // Adding the margin and the negative scroll offset moves the rectangle to where Paint
            // drew it.
            rectF.X += (nMarginMM + (pts[1].X - pts[0].X));
            rectF.Y += (nMarginMM + (pts[1].Y - pts[0].Y));

            PointF[] coords = new PointF[3];
            // The converted origin is subtracted below, so any offset in the transform cancels
            // out.
            coords[0] = new PointF(0,0);
            coords[1] = rectF.Location;
            coords[2] = new PointF(rectF.Right, rectF.Bottom);

            // World to device: the millimetre corners become panel pixels.
            graphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, coords);
            graphics.Dispose();

            // One pixel is added to width and height because truncating to int would otherwise
            // leave the right and bottom edge of the key unrepainted.
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle((int)(coords[1].X - coords[0].X), 
                (int)(coords[1].Y - coords[0].Y), (int)(coords[2].X - coords[1].X) + 1, (int)(coords[2].Y - coords[1].Y) + 1);

            // Only this rectangle is marked invalid. Paint still redraws the whole bitmap, but
            // Windows copies only the invalid part to the screen.
            panelDrawArea.Invalidate(rect);

        } 

        /// <summary>
        /// Turns a panel pixel position into a grid cell and returns false when it is outside every
        /// key area. A merged key's covered cell is reported as its owner. Callers must ignore nRow
        /// and nCol on false, because they may hold partial results.
        /// </summary>
        private bool PointToRowCol(PointF pointClick, out int nRow, out int nCol)
        {
            nRow = nCol = 0;
            System.Drawing.Graphics graphics = CreateGraphics();
            graphics.PageUnit = GraphicsUnit.Millimeter;
            graphics.PageScale = m_fScaling;

            Point[] pts = new Point[2];
            pts[0] = new Point(0,0);
            pts[1] = panelDrawArea.AutoScrollPosition;	
            
            // Pixels to millimetres, as in InvalidateRect, for the scroll offset.
            graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);

            PointF[] coords = new PointF[2];
            coords[0] = new PointF(0,0);
            coords[1] = pointClick;
            // The click point itself is converted the same way.
            graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, coords);
            graphics.Dispose();

            // The click is converted from pixels to world millimetres. The scroll offset and the
            // fixed nMarginMM are then removed, so the point is relative to the keyboard's
            // top-left corner, matching the translation done in panelDrawArea_Paint.
            pointClick = new PointF(coords[1].X - coords[0].X - (nMarginMM + (pts[1].X - pts[0].X)), 
                coords[1].Y - coords[0].Y - (nMarginMM + (pts[1].Y - pts[0].Y)));

            if (IsAstra)
            {
                // 19 mm is the column pitch of the left Astra block, matching x = 19 * col + 1 in
                // GetKeyRectSingle.
                float h = 19;
                float tw = fAstraLeftKeyWidth;
                // Astra rows are 16.8 mm apart. This matches y = 1 + row * 84 / 5 in
                // GetKeyRectSingle.
                nRow = (int)(pointClick.Y / 16.8f);
                // The cast truncates towards zero, so a Y of -5 still gives row 0. The separate Y
                // < 0 test is what rejects clicks above the keyboard.
                if (pointClick.Y < 0 || nRow >= m_nNumRows)
                {
                    return false;
                }

                // The first 9 Astra columns are on a 19 mm pitch and end at 171 mm. Columns to the
                // right use fAstraLeftKeyWidth as the pitch. Example: x = 180 gives 9 + (180 -
                // 171) / 18 = col 9.
                if (0.0f <= pointClick.X && pointClick.X < 9 * h)
                {
                    nCol = (int)(pointClick.X / h);
                }
                else if (pointClick.X <= fAstraKbdWidth)
                {
                    nCol = 9 + (int)((pointClick.X - 9 * h) / tw);
                }
                else if (nRow == 0 && fAstraResetKeyX <= pointClick.X && pointClick.X < 265)
                {
                    // The extra key lives at row m_nNumRows, column 0. Every other method
                    // addresses it the same way.
                    nCol = 0;
                    nRow = m_nNumRows;
                }
                else
                {
                    return false;
                }

                // Example: x = 245 gives 9 + (245 - 171) / 18 = 13, which equals the column count
                // and is rejected.
                if (pointClick.X < 0 || nCol >= m_nNumCols)
                {
                    return false;
                }
            }

            else if (IsBc4000)
            {
                // BC4000 rows are not uniform. The first four rows are on a 17.5 mm pitch, and
                // rows from 70.5 mm downwards use 18.5 mm.
                if (pointClick.Y < 70.5)
                    nRow = (int)((pointClick.Y - 0.5) / 17.5);
                else
                    nRow = 4 + (int)((pointClick.Y - 70.5) / 18.5);


                // BC4000 columns use a 17.5 mm pitch up to 184.5 mm. Past that point columns start
                // at 10, which is the value of nMarginMM here, and use a 19 mm pitch.
                if (pointClick.X < 184.5)
                    nCol = (int)((pointClick.X - 9.5) / 17.5);
                else
                    nCol = nMarginMM + (int)((pointClick.X - 184.5) / 19.0);

                // Example: y = 80 gives 4 + (80 - 70.5) / 18.5 = row 4, and x = 200 gives 10 +
                // (200 - 184.5) / 19 = column 10. Points left of 9.5 mm can give a negative value,
                // which is rejected below.
                if (nRow < 0 || nRow >= m_nNumRows)
                {
                    return false;
                }

                if (nCol < 0 || nCol >= m_nNumCols)
                {
                    return false;
                }
            }
            else
            {
                // Other models divide the keyboard evenly. Example: y = 68.5 mm on the 137 mm
                // AC4000 keyboard gives 68.5 * 8 / 137 = row 4.
                nRow = (int)(pointClick.Y * m_nNumRows / fAc4000KbdHeight);
                if (pointClick.Y < 0 || nRow >= m_nNumRows)
                {
                    return false;
                }

                // Example: x = 136.5 mm gives 136.5 * 15 / 273 = 7.5, truncated to column 7.
                nCol = (int)(pointClick.X * m_nNumCols / fAc4000KbdWidth);
                if (pointClick.X < 0 || nCol >= m_nNumCols)
                {
                    return false;
                }
            }

            int nLinkedRow, nLinkedCol;
            // A click inside a merged key selects the key that owns it, so edits always apply to
            // the owning row.
            if (IsLinkedKey(nRow, nCol, out nLinkedRow, out nLinkedCol))
            {
                // The click inside a merged key's second cell becomes the owner cell, so
                // selection, editing and dragging all act on the owner row.
                nRow = nLinkedRow;
                nCol = nLinkedCol;
            }
            return true;
        } 

        /// <summary>
        /// Chooses the fill of a key or of a split key's upper half. In the preset views the colour
        /// only shows whether the cell is a preset key: white for a preset, light grey otherwise.
        /// In Template view it is the key's own stored colour.
        /// </summary>
        private Brush GetBkgBrush(int nRow, int nCol, bool bIsUpper)
        {
            // The selection highlight is never printed, because m_bIsPrinting is set during
            // PrintPage.
            if (!m_bIsPrinting && IsSelectedKey(nRow, nCol))
            {
                // Selection wins over every other colour, but only on screen.
                return new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
            }

            if (m_nDisplayMode != KbdDispMode.Template)
            {
                if (IsPresetKey(nRow, nCol))
                {
                    return Brushes.White;
                }
                return Brushes.LightGray;
            }

            DataRow row = GetKeyDataRow(nRow, nCol, bIsUpper);
            // Remark == 1 marks a key that holds no own template data. It is painted with the
            // default key colours instead.
            if (row == null || m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Remark) == 1)
            {
                row = GetDefaultKeyDataRow(bIsUpper);
            }

            // The stored integer is read as a 32-bit ARGB value, so its top byte is the alpha.
            return new SolidBrush(Color.FromArgb(m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.BkgColorUpper)));
        }

        /// <summary>
        /// Fill for the lower half of a split key. It differs from GetBkgBrush only in that a
        /// Remark == 1 lower row still shows its own colour. It reads the BkgColorUpper field of
        /// the lower row.
        /// </summary>
        private Brush GetBkgLowerBrush(int nRow, int nCol, bool bIsUpper)
        {
            if (!m_bIsPrinting && IsSelectedKey(nRow, nCol))
            {
                return new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
            }

            if (m_nDisplayMode != KbdDispMode.Template)
            {
                if (IsPresetKey(nRow, nCol))
                {
                    return Brushes.White;
                }
                return Brushes.LightGray;
            }

            DataRow row = GetKeyDataRow(nRow, nCol, bIsUpper);
            if (row == null)
            {
                row = GetDefaultKeyDataRow(bIsUpper);
            }

            return new SolidBrush(Color.FromArgb(m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.BkgColorUpper)));
        }

        /// <summary>
        /// Lower half of a key's rectangle, used to paint the lower colour of a split key. Example:
        /// height 15.875 gives Y + 7.9375 and height 7.9375.
        /// </summary>
        private RectangleF GetKeyRectBottom(int nRow, int nCol)
		{
			RectangleF bottom = GetKeyRect(nRow, nCol);
			bottom.Y += bottom.Height / 2;
			bottom.Height -= bottom.Height / 2;
			return bottom;
		}

		/// <summary>
		/// A merged key's rectangle runs from its own top-left cell to the far edge of the
		/// neighbouring cell. This also covers the gap between the cells. A merge on the last row
		/// or column is ignored, so the key stays single.
		/// </summary>
		private RectangleF GetKeyRect(int nRow, int nCol)
		{
            // The link is stored on the upper-layer row only, so the lower row is not read here.
            DataRow row = GetKeyDataRow(nRow, nCol, true);

            // Deleted keys (Remark == 1) are always drawn as a single cell, even if a stale
            // KeyDuplicate value remains.
            if (row == null || m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Remark) == 1)
            {
                return GetKeyRectSingle(nRow, nCol);
            }
            KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.KeyDuplicate);

            RectangleF rect = GetKeyRectSingle(nRow, nCol);
            RectangleF rect2;
            switch (nDouble)
            {
                default:
                    break;
                case KeyLinkOptions.Horizontal:
                    if (nCol < m_nNumCols - 1)
                    {
                        rect2 = GetKeyRectSingle(nRow, nCol + 1);
                        // Example for AC4000 column 0: x = 1, and column 1 ends at 19.07 + 17.07 =
                        // 36.13, so the merged width is 35.13 mm, two keys plus the gap.
                        rect.Width = (rect2.X + rect2.Width) - rect.X;
                    }
                    break;
                case KeyLinkOptions.Vertical:
                    if (nRow < m_nNumRows - 1)
                    {
                        rect2 = GetKeyRectSingle(nRow + 1, nCol);
                        rect.Height = (rect2.Y + rect2.Height) - rect.Y;
                    }
                    break;
                case KeyLinkOptions.HorizontalVertical:
                    if (nCol < m_nNumCols - 1)
                    {
                        rect2 = GetKeyRectSingle(nRow, nCol + 1);
                        rect.Width = (rect2.X + rect2.Width) - rect.X;
                    }

                    if (nRow < m_nNumRows - 1)
                    {
                        rect2 = GetKeyRectSingle(nRow + 1, nCol);
                        rect.Height = (rect2.Y + rect2.Height) - rect.Y;
                    }
                    break;
            }
            return rect;
		}
    
        /// <summary>
        /// Returns one cell's rectangle in millimetres, relative to the keyboard origin before
        /// nMarginMM is added. PointToRowCol's pitches must stay in step with these values.
        /// </summary>
        private RectangleF GetKeyRectSingle(int nRow, int nCol)
        {
            float w, h, x, y;
            // Astra row 5 is the extra key. With m_nNumRows at 5 for Astra, that is the row ==
            // m_nNumRows slot. It is placed right of the keyboard at fAstraResetKeyX.
            if (IsAstra && nRow == 5)
            {
                w = fAstraLeftKeyWidth;
                h = fAstraKeyHeight;
                x = fAstraResetKeyX;
                y = 1;
            }
            else if (IsAstra)
            {

                h = fAstraKeyHeight;
                if (nCol < 9)
                {
                    w = fAstraLeftKeyWidth;
                    x = 19 * nCol + 1;
                }
                else
                {
                    w = fAstraRightKeyWidth;
                    // Right-hand Astra keys begin after the 9 left keys: 9 * 19 = 171 mm. Example:
                    // col 10 gives x = 171 + 18 * 1 + 1 = 190.
                    x = 171 + fAstraLeftKeyWidth * (nCol - 9) + 1;
                }
                // Example: row 2 gives y = 1 + 2 * 84 / 5 = 34.6.
                y = 1 + nRow * 84f / 5;
            }
            else if (IsBc4000)
            {
                // The BC4000 layout has four blocks. The row split is at 3 and the column split at
                // 10 (nMarginMM). Each block has its own key size and pitch, and the lower rows
                // start at 52.5 mm.
                if (nRow >= 3 && nCol < nMarginMM)
                {
                    // Lower-left Bc4000 block. Example: row 4, column 2 gives y = 1 + (18.5 +
                    // 52.5) - 0.5 = 71.5 and x = 1 + 35 + 8.5 = 44.5.
                    w = 16.5f;
                    h = 17.5f;
                    y = 1 + ((nRow - 3) * 18.5f + 52.5f) - 0.5f;
                    x = 1 + nCol * 17.5f + 8.5f;
                }
                else if (nRow < 3 && nCol >= nMarginMM)
                {
                    // Upper-right block. Its keys are 18 mm wide on a 19 mm pitch starting 175 mm
                    // in.
                    w = fAstraLeftKeyWidth;
                    h = 16.5f;
                    y = 1 + nRow * 17.5f - 0.5f;
                    x = 1 + ((nCol - nMarginMM) * 19.0f + 175.0f) + 8.5f;
                }
                else if (nRow >= 3 && nCol >= nMarginMM)
                {
                    w = fAstraLeftKeyWidth;
                    h = 17.5f;
                    y = 1 + ((nRow - 3) * 18.5f + 52.5f) - 0.5f;
                    x = 1 + ((nCol - nMarginMM) * 19.0f + 175.0f) + 8.5f;
                }
                else
                {
                    // Upper-left block: 16.5 mm square keys on a 17.5 mm pitch.
                    w = 16.5f;
                    h = 16.5f;
                    y = 1 + nRow * 17.5f - 0.5f;
                    x = 1 + nCol * 17.5f + 8.5f;
                }

            }
            else
            {
                w = fAc4000KeyWidth;
                h = fAc4000KeyHeight;
                // AC4000 cells are spread over 135 x 271 mm, keeping a 1 mm margin inside the 137
                // x 273 outline. Example: row 1 gives y = 1 + 135 / 8 = 17.875.
                y = 1 + nRow * 135f / 8;
                // Example: column 14 gives x = 1 + 14 * 271 / 15 = 253.93, so the key ends at 271
                // mm, inside the 273 mm outline.
                x = 1 + nCol * 271f / 15;
            }
            return new RectangleF(x, y, w, h);
        } 

        private void DrawRoundedRect(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
        {
            // The RectangleF overload unpacks to the static version so other views can call that
            // version with plain numbers.
            DrawRoundedRect(graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, fRadius);
        }

        /// <summary>
        /// Fills a rectangle with all four corners rounded by fRadius. The path is filled, never
        /// stroked.
        /// </summary>
        static public void DrawRoundedRect(Graphics graphics, Brush brush, float fX, float fY, float fWidth, float fHeight, float fRadius)
        {
            float fDiameter = fRadius * 2;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            path.AddArc(fX, fY, fDiameter, fDiameter, 180, 90);
            // The top edge starts at fDiameter rather than fX + fRadius. GraphicsPath joins
            // consecutive segments, so the arc end still connects.
            path.AddLine(fDiameter, fY, fX + fWidth - fRadius, fY);
            path.AddArc(fX + fWidth - fDiameter, fY, fDiameter, fDiameter, 270, 90);
            path.AddLine(fX + fWidth, fY + fRadius, fX + fWidth, fY + fHeight - fRadius);
            path.AddArc(fX + fWidth - fDiameter, fY + fHeight - fDiameter, fDiameter, fDiameter, 0, 90);
            path.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight);
            path.AddArc(fX, fY + fHeight - fDiameter, fDiameter, fDiameter, 90, 90);
            path.CloseFigure();
            graphics.FillPath(brush, path);
        }

        /// <summary>
        /// Same as DrawRoundedRect but with fRadius1 on the top corners and fRadius2 on the bottom
        /// ones. The Bc4000 outline uses 5 and 11.
        /// </summary>
        private void DrawRoundedRectBc4000(Graphics graphics, Brush brush, float fX, float fY, float fWidth, float fHeight, 
            float fRadius1, float fRadius2)
        {
            float fDiameter1 = fRadius1 * 2;
            float fDiameter2 = fRadius2 * 2;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            path.AddArc(fX, fY, fDiameter1, fDiameter1, 180, 90);
            path.AddLine(fDiameter1, fY, fX + fWidth - fRadius1, fY);
            path.AddArc(fX + fWidth - fDiameter1, fY, fDiameter1, fDiameter1, 270, 90);
            path.AddLine(fX + fWidth, fY + fRadius1, fX + fWidth, fY + fHeight - fRadius2);
            path.AddArc(fX + fWidth - fDiameter2, fY + fHeight - fDiameter2, fDiameter2, fDiameter2, 0, 90);
            path.AddLine(fX + fWidth - fRadius2, fY + fHeight, fX + fRadius2, fY + fHeight);
            path.AddArc(fX, fY + fHeight - fDiameter2, fDiameter2, fDiameter2, 90, 90);
            path.CloseFigure();
            graphics.FillPath(brush, path);
        }

        private void DrawRoundedRectBottom(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
		{
			DrawRoundedRectBottom(graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, fRadius);
		}


        /// <summary>
        /// Fills a rectangle with square top corners and rounded bottom corners, so the lower half
        /// of a split key joins flush under the upper half.
        /// </summary>
        static public void DrawRoundedRectBottom(Graphics graphics, Brush brush, float fX, float fY, float fWidth, float fHeight, float fRadius)
        {
            float fDiameter = fRadius * 2;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            path.AddLine(fX, fY, fX + fWidth, fY);
            path.AddLine(fX + fWidth, fY, fX + fWidth, fY + fHeight - fRadius);
            path.AddArc(fX + fWidth - fDiameter, fY + fHeight - fDiameter, fDiameter, fDiameter, 0, 90);
            path.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight);
            path.AddArc(fX, fY + fHeight - fDiameter, fDiameter, fDiameter, 90, 90);
            path.CloseFigure();
            graphics.FillPath(brush, path);
        }

        /// <summary>
        /// Draws the black Astra body with its right-hand tab, then the key fills for the grid and
        /// the extra key. The key text is drawn later by DrawKey.
        /// </summary>
        private void DrawBackgroundAstra(Graphics graphics)
        {
            float fRadius = (float)fAstraBottomRadius;
            float fDiameter = fRadius*2;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            // The Astra outline path is made of fixed millimetre coordinates. It includes the tab
            // on the right, the area that holds the extra key.
            path.AddLine(-6, -3, -6, fAstraTabHeight - fRadius);
            path.AddArc(-6, fAstraTabHeight - fDiameter, fDiameter, fDiameter, 90, 90);
            path.AddLine(-6 + fRadius, fAstraTabHeight, fAstraKbdWidth + 7 - fRadius, fAstraTabHeight);
            path.AddArc(fAstraKbdWidth + 7 - fDiameter, fAstraTabHeight - fDiameter, fDiameter, fDiameter, 0, 90);
            path.AddLine(fAstraKbdWidth + 7, fAstraTabHeight - fRadius, fAstraKbdWidth + 9, 43);
            path.AddArc(fAstraKbdWidth + 9, 26, 28, 34, 180, 90);
            path.AddArc(fAstraKbdWidth + 20, 20, 6, 6, 0, 90);
            path.AddLine(fAstraKbdWidth + 26, 23, fAstraKbdWidth + 27.5f, -3);
            path.CloseFigure();
            // The outline goes down first, so every key fill drawn after it sits on top.
            graphics.FillPath(Brushes.Black, path);

            // Only the 5 real Astra rows are looped here. The extra key at row m_nNumRows is drawn
            // on its own below.
            for (int nRow = 0; nRow < 5; nRow++)
            {
                for (int nCol = 0; nCol < m_nNumCols; nCol++)
                {
                    // Cells covered by a merged neighbour are skipped so that the larger owning
                    // key is not painted over.
                    if (!IsLinkedKey(nRow, nCol))
                    {
                        DataRow UpperRow = GetKeyDataRow(nRow, nCol, true);
                        // The upper fill is drawn first across the whole key, so a split key's
                        // lower colour covers only the bottom half.
                        DrawRoundedRect(graphics, GetBkgBrush(nRow, nCol, true), GetKeyRect(nRow, nCol), 1);
                        // A split key gets its lower half painted on top, in the lower layer's
                        // colour.
                        if (IsSplitKey(UpperRow))
                        {
                            DataRow LowerRow = GetKeyDataRow(nRow, nCol, false);
                            DrawRoundedRectBottom(graphics, GetBkgLowerBrush(nRow, nCol, false), GetKeyRectBottom(nRow, nCol), 1);
                        }
                    }
                }
            }

            // The extra key is not inside the loop above, so its fill is drawn here from its own
            // slot.
            DataRow UpperSparRow = GetKeyDataRow(m_nNumRows, 0, true);
            DrawRoundedRect(graphics, GetBkgBrush(m_nNumRows, 0, true), GetKeyRect(m_nNumRows, 0), 1);
            if (m_tableKeyboardKeys.GetNumericValue(UpperSparRow, (int)KeyboardKeyTable.Field.KeyDouble) == 1)
            {
                // The lower half of the extra key uses GetBkgBrush, so a Remark == 1 lower row is
                // painted with the default colour here.
                DrawRoundedRectBottom(graphics, GetBkgBrush(m_nNumRows, 0, false), GetKeyRectBottom(m_nNumRows, 0), 1);
            }
        }

        /// <summary>
        /// Draws the AC4000 outline: a 273 x 140 mm rounded body, then a band below it. The band
        /// narrows to a tab between x 116 and x 157, which hangs down to fAc4000TabHeight. The key
        /// fills come last.
        /// </summary>
        private void DrawBackgroundAc4000(Graphics graphics)
        {
            DrawRoundedRect(graphics, Brushes.Black, 0, -1, fAc4000KbdWidth, 140, 2);
            float h = 4;
            float rh = h / 2;
            float x0 = 55;
            float y1 = 144;
            float x1 = 116;
            // y2 serves as the right x of the tab, as the path calls below show.
            float y2 = 157;

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.StartFigure();
            path.AddArc(0, fAc4000KbdHeight - rh, h, h, 90, 90);
            path.AddLine(rh, fAc4000KbdHeight + rh, x0, y1);
            path.AddLine(x0, y1,  x1 - rh, y1);
            path.AddArc(x1 - h, y1, h, h, 270, 90);
            path.AddLine(x1, y1 + rh, x1, fAc4000TabHeight - rh);
            path.AddArc(x1, fAc4000TabHeight - h, h, h, 90, 90);
            path.AddLine(x1 + rh, fAc4000TabHeight, y2 - rh, fAc4000TabHeight);
            path.AddArc(y2 - h, fAc4000TabHeight - h, h, h, 0, 90);
            path.AddLine(y2, fAc4000TabHeight - rh, y2, y1 + rh);
            path.AddArc(y2, y1, h, h, 180, 90);
            path.AddLine(y2 + rh, y1, fAc4000KbdWidth - x0, y1);
            path.AddLine(fAc4000KbdWidth - x0, y1, fAc4000KbdWidth - rh, fAc4000KbdHeight + rh);
            path.AddArc(fAc4000KbdWidth - h, fAc4000KbdHeight - h, h, h, 0, 90);
            path.CloseFigure();
            graphics.FillPath(Brushes.Black, path);

            // The loop bounds are fixed at 8 x 15, which match m_nNumRows and m_nNumCols for this
            // layout as set in Load.
            for (int nRow = 0; nRow < 8; nRow++)
            {
                for (int nCol = 0; nCol < 15; nCol++)
                {
                    if (!IsLinkedKey(nRow, nCol))
                    {
                        DataRow UpperRow = GetKeyDataRow(nRow, nCol, true);
                        DrawRoundedRect(graphics, GetBkgBrush(nRow, nCol, true), GetKeyRect(nRow, nCol), 1);
                        if (IsSplitKey(UpperRow))
                        {
                            DataRow LowerRow = GetKeyDataRow(nRow, nCol, false);
                            DrawRoundedRectBottom(graphics, GetBkgLowerBrush(nRow, nCol, false), GetKeyRectBottom(nRow, nCol), 1);
                        }
                    }
                }
            }
        }

        private void DrawBackgroundBc4000(Graphics graphics)
        {
            // One outline for the whole Bc4000 body, with small top and large bottom corners.
            DrawRoundedRectBc4000(graphics, Brushes.Black, 0, -1.5f, 269, 154.5f, 5, 11);

            for (int nRow = 0; nRow < 8; nRow++)
            {
                // The BC4000 grid is looped with 14 columns, matching m_nNumCols for that model.
                for (int nCol = 0; nCol < 14; nCol++)
                {
                    if (!IsLinkedKey(nRow, nCol))
                    {
                        DataRow UpperRow = GetKeyDataRow(nRow, nCol, true);
                        DrawRoundedRect(graphics, GetBkgBrush(nRow, nCol, true), GetKeyRect(nRow, nCol), 1);
                        if (IsSplitKey(UpperRow))
                        {
                            DataRow LowerRow = GetKeyDataRow(nRow, nCol, false);
                            DrawRoundedRectBottom(graphics, GetBkgLowerBrush(nRow, nCol, false), GetKeyRectBottom(nRow, nCol), 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any model that is neither Astra nor Bc4000 gets the AC4000 outline and loop. This
        /// includes Ac3000.
        /// </summary>
        private void DrawBackground(Graphics graphics)
        {
            if (IsAstra)
            {
                DrawBackgroundAstra(graphics);
            }
            else if (IsBc4000)
            {
                DrawBackgroundBc4000(graphics);
            }
            else
            {
                DrawBackgroundAc4000(graphics);
            }
        }

        /// <summary>
        /// This draws one key's keysheet text. When KeyDouble is set, the upper text goes in the
        /// top half and the lower text in the bottom half. A null upper row draws nothing. It is
        /// static so that other views can render keys the same way.
        /// </summary>
        static public void DrawKeyTemplate(Graphics graphics, SlpScaleModel nModel, SlpDbTable tableKeyboardKeys, DataRow rowUpper, DataRow rowLower, RectangleF rect, float fScaling)
        {
            if(rowUpper == null)
                return;

            int nIndex;
            string sKeyText = string.Empty;
            RectangleF rectUpper = rect;
            // Text may run one key gap wider, so text is not clipped by the rounding of rectangle
            // widths.
            rectUpper.Width += fKeyGap;
            StringFormat format = new StringFormat();
                
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = ((KeyboardKeyTable)tableKeyboardKeys).GetStringAlignment(rowUpper);
            format.Trimming = StringTrimming.Word;

            // The split flag on the upper row decides the layout for both halves.
            bool IsDouble = tableKeyboardKeys.GetNumericValue(rowUpper, (int)KeyboardKeyTable.Field.KeyDouble)
                == 1;
            if (IsDouble)
            {
                rectUpper.Height = rectUpper.Height / 2;
            }

            string[] sKeyTextLines = ParseKeyText(tableKeyboardKeys.GetStringValue(rowUpper, (int)KeyboardKeyTable.Field.TextInfo));
            Font textFont = GetTextFont(tableKeyboardKeys, rowUpper, fScaling);
            // The stored text colour is read as ARGB, like the background colours.
            Brush textColor = new SolidBrush(Color.FromArgb(tableKeyboardKeys.GetNumericValue(rowUpper,
                (int)KeyboardKeyTable.Field.TextColorUpper)));
            // The Height > 0 condition only stops the loop when the rectangle is empty. Otherwise
            // every line is joined with '\n'.
            for (nIndex = 0; nIndex < sKeyTextLines.Length && rectUpper.Height > 0; nIndex++)
            {
                if (nIndex > 0)
                    sKeyText += "\n";
                sKeyText += sKeyTextLines[nIndex];
            }

            // With the ShowKeyNoBc4000 setting on, BC4000 keys whose type has the Sensitivity flag
            // also show their PLU number on an extra line.
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(GeneralSettings.Setting.ShowKeyNoBc4000) 
                && nModel == SlpScaleModel.Bc4000
                && KeyboardTable.GetKeyTypeDefBc4000(tableKeyboardKeys.GetNumericValue(rowUpper, 
                     (int)KeyboardKeyTable.Field.Type)).GetFlag((int)KeyboardKeyTable.KeyFlags.Sensitivity) == 1)
            {
                sKeyText += "\n" + tableKeyboardKeys.GetNumericValue(rowUpper, (int)KeyboardKeyTable.Field.Pluno).ToString();
            }
            // Word trimming cuts text that does not fit at a word boundary inside the rectangle.
            graphics.DrawString(sKeyText, textFont, textColor, rectUpper, format);

            // Without a split the lower row is not drawn at all, even when it exists.
            if (IsDouble && rowLower != null)
            {
                RectangleF rectLower = rect;
                rectLower.Y += (rectLower.Height / 2);
                rectLower.Height = rectLower.Height / 2;
                sKeyTextLines = ParseKeyText(tableKeyboardKeys.GetStringValue(rowLower, (int)KeyboardKeyTable.Field.TextInfo));
                textFont = GetTextFont(tableKeyboardKeys, rowLower, fScaling);
                textColor = new SolidBrush(Color.FromArgb(tableKeyboardKeys.GetNumericValue(rowLower, (int)KeyboardKeyTable.Field.TextColorUpper)));
                format.Alignment = ((KeyboardKeyTable)tableKeyboardKeys).GetStringAlignment(rowLower);
                sKeyText = string.Empty;
                for (nIndex = 0; nIndex < sKeyTextLines.Length && rectLower.Height > 0; nIndex++)
                {
                    if (nIndex > 0)
                        sKeyText += "\n";
                    sKeyText += sKeyTextLines[nIndex];
                }
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(GeneralSettings.Setting.ShowKeyNoBc4000)
                   && nModel == SlpScaleModel.Bc4000
                   && KeyboardTable.GetKeyTypeDefBc4000(tableKeyboardKeys.GetNumericValue(rowLower,
                            (int)KeyboardKeyTable.Field.Type)).GetFlag((int)KeyboardKeyTable.KeyFlags.Sensitivity) == 1)
                {
                    sKeyText += "\n" + tableKeyboardKeys.GetNumericValue(rowLower, (int)KeyboardKeyTable.Field.Pluno).ToString();
                }
                graphics.DrawString(sKeyText, textFont, textColor, rectLower, format);
                // KeyCaption on the upper row draws a divider between the halves. The pen width is
                // one world unit converted to device units, so the line keeps its thickness at any
                // zoom.
                if (tableKeyboardKeys.GetNumericValue(rowUpper, (int)KeyboardKeyTable.Field.KeyCaption) == 1)
                {
                    float y = rect.Y + (rect.Height / 2);
                    PointF[] pts = new PointF[2];
                    pts[0] = new PointF(0, 0);
                    pts[1] = new PointF(1, 1);
                    graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
                    graphics.DrawLine(new Pen(Color.Black, pts[1].Y - pts[0].Y), rect.X, y, rect.X + rect.Width, y);
                }
            }
        }

        /// <summary>
        /// Whether a key is a preset depends only on the model and the key's upper index.
        /// </summary>
        private bool IsPresetKey(int nRow, int nCol)
        {
            return KeyboardTable.IsPresetKey((SlpScaleModel)m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model), GetKeyIndex(nRow, nCol, true)); 
        } 
        /// <summary>
        /// Draws the key type name, and for display types its value, on a preset key. Nothing is
        /// drawn for non-preset cells, empty slots, type 0 or a type with no definition.
        /// </summary>
        private void DrawKeyPreset(Graphics graphics, int nRow, int nCol, bool bIsUpper)
        {
            if (!IsPresetKey(nRow, nCol))
            {
                return;
            }
                     
            DataRow row = GetKeyDataRow(nRow, nCol, bIsUpper);
            if (row == null)
            {
                return;
            }

            // Type 0 means an empty key, so no label is drawn.
            int nKeyType = m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Type);
            if (nKeyType == 0)
            {
                return;
            }

            SlpField field = null;
            // The key type table is chosen by model. An Astra keyboard uses BC4000 definitions
            // when UseBc4000KeyDefs is true.
            if (IsAstra)
            {
                if (UseBc4000KeyDefs)
                {
                    field = KeyboardTable.GetKeyTypeDefBc4000(nKeyType);
                }
                else
                {
                    field = KeyboardTable.GetKeyTypeDefAstraXt(nKeyType);
                }
            }
            // BC3000
            else if (IsAc3000)
            {
                field = KeyboardTable.GetKeyTypeDefAc3000(nKeyType);
            }
            else if (IsBc4000)
            {
                field = KeyboardTable.GetKeyTypeDefBc4000(nKeyType);
            }
            else
            {
                field = KeyboardTable.GetKeyTypeDefAc4000(nKeyType);
            }

            // An unknown type number gives no definition, and the key stays blank.
            if (field == null)
            {
                return;
            }

            Brush brush; 
            // Highlight text is used on the selected key because its background is the highlight
            // colour.
            if (IsSelectedKey(nRow, nCol))
            {
                brush = new SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));
            }
            else
            {
                brush = new SolidBrush(Color.FromKnownColor(KnownColor.ControlText));
            }

            string sText = field.m_sName;
            RectangleF rect = GetKeyRect(nRow, nCol);
            // Types flagged for display show their PLU value on a second line under the type name.
            if (field.m_bIsDisplay)
            {
                int nPluno = m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Pluno);
                sText += "\n";
                sText += field.GetValueString(nPluno);
            }
            // m_defaultFont is set only during Paint. Printing switches to Template, so this
            // method is not reached while printing.
            graphics.DrawString(sText, m_defaultFont, brush, rect);
        }

        /// <summary>
        /// Draws the content of one key for the current view. The fills are drawn beforehand by
        /// DrawBackground.
        /// </summary>
        private void DrawKey(Graphics graphics, int nRow, int nCol)
        {
            if (m_nDisplayMode == KbdDispMode.Template)
            {
                DataRow rowUpper = GetKeyDataRow(nRow, nCol, true);
                DataRow rowLower = GetKeyDataRow(nRow, nCol, false);
                // Missing rows fall back to the default keys, so every cell still shows template
                // styling.
                if (rowUpper == null)
                {
                    // A missing upper row is drawn from the upper default row, so empty cells
                    // still show template styling.
                    rowUpper = GetDefaultKeyDataRow(true);
                }

                if (rowLower == null)
                {
                    rowLower = GetDefaultKeyDataRow(false);
                }

                RectangleF rect = GetKeyRect(nRow, nCol);


                int nModel = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);
                // The model is passed so that DrawKeyTemplate can add Bc4000 PLU lines.
                DrawKeyTemplate(graphics, (SlpScaleModel)nModel, m_tableKeyboardKeys, rowUpper, rowLower, rect, m_fScaling);
            }
            else if (m_nDisplayMode == KbdDispMode.UpperPresets)
            {
                // The preset views differ only in which layer's row is labelled.
                DrawKeyPreset(graphics, nRow, nCol, true); 
            }
            else
            {
                DrawKeyPreset(graphics, nRow, nCol, false);
            }

        } 

        /// <summary>
        /// Returns the row in a slot, or null for an empty slot. It does not check the range, so a
        /// row or column outside the grid reads a different slot or throws once the index passes
        /// the end of the list.
        /// </summary>
        private DataRow GetKeyDataRow(int nRow, int nCol, bool bIsUpper)
        {
            int nKeyIndex = GetKeyIndex(nRow, nCol, bIsUpper);
            return (DataRow)m_aKbdKeyRows[nKeyIndex];
        }
        
        private DataRow GetDefaultKeyDataRow(bool bIsUpper)
        {   
            if (bIsUpper)
            {
                // The two default key rows sit right after all real keys. Upper is at
                // MAX_TOTAL_KEYS and lower at MAX_TOTAL_KEYS + 1, so m_aKbdKeyRows must be sized
                // past MAX_TOTAL_KEYS or this index throws.
                return (DataRow)m_aKbdKeyRows[KeyboardKeyTable.MAX_TOTAL_KEYS + 0];
            }
            else
            {
                return (DataRow)m_aKbdKeyRows[KeyboardKeyTable.MAX_TOTAL_KEYS + 1]; 
            }
        }   

        /// <summary>
        /// Sets the panel's scroll extent for the model at the current zoom. Load and zoom changes
        /// call it, so the keyboard can be scrolled fully into view.
        /// </summary>
        private void ResetScrollSize()
        {
            System.Drawing.Graphics graphics = CreateGraphics();
            graphics.PageUnit = GraphicsUnit.Millimeter;
            graphics.PageScale = m_fScaling;

            Point[] pts = new Point[2];
            pts[0] = new Point(0,0);
            pts[1] = new Point(0,0);            
            
			// These are the scroll extents in millimetres per model. They are the keyboard size
			// plus the margins, turned into pixels at the current zoom.
			if (IsAstra)
            {
                pts[1].X = 293;
				pts[1].Y = 111;
			}
			else if (IsBc4000)
			{
				pts[1].X = 273;
				pts[1].Y = 188;
			}
            else
            {
                pts[1].X = 293;
				pts[1].Y = 176;
			}

			// World to device turns the millimetre extent into pixels.
			graphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.World, pts);
			// The difference from the converted origin is used, so any offset in the transform
			// drops out.
			panelDrawArea.AutoScrollMinSize = new Size(pts[1].X - pts[0].X, pts[1].Y - pts[0].Y);
		}

        /// <summary>
        /// Rebuilds m_aKbdKeyRows from the stored child rows of record nSrcRecNo. The list is
        /// cleared and filled with nulls, then default rows are placed, then source rows are copied
        /// on top. It returns false and keeps the current keys if the child rows cannot be read.
        /// </summary>
        private bool CopyFromKbd(long nSrcRecNo)
        {
            DataTable table;
            if (m_tableKeyboardKeys.GetChildRows(nSrcRecNo, out table) != SlpErrCode.ERR_NONE || table == null)
            {
                return false;
            }
            m_aKbdKeyRows.Clear();
            // Every slot starts empty. Keys missing from the source stay empty unless the default
            // keyboard fills them.
            for (int i = 0; i < KeyboardKeyTable.MAX_TOTAL_KEYS + KeyboardKeyTable.MAX_ASTRA_DEFAULT_KEYS; i++)
            {
                m_aKbdKeyRows.Add(null);
            }

            // This number is written into every copied row's RemarksNo, so the copies belong to
            // this keyboard and not the source.
            int nRemarks = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Index);  // Note keyboard number NOT remarks!
            int nKeyboardType = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);

            // The stored default keyboard for this model, if any, fills the default rows and other
            // slots first. Source rows are then written over them.
            DefaultKbd defaultKbd = SlpClient.m_Setup.m_DefaultKeyboards.GetDefaultKbd((SlpScaleModel)nKeyboardType);
            if (defaultKbd != null)
            {
                ((KeyboardKeyTable)m_tableKeyboardKeys).GetDefaultKeyDataRows(table, m_aKbdKeyRows, defaultKbd, nRemarks);
            }

            for (int i = 0; i < (int)table.Rows.Count; i++)
            {
                DataRow rowSrc = table.Rows[i];
                // The source row's own key index decides its slot, so rows can be in any order. An
                // index outside the list is skipped.
                int nKeyIdx = m_tableKeyboardKeys.GetNumericValue(rowSrc, (int)KeyboardKeyTable.Field.Index);
                // The stored key Index picks an existing row to overwrite. The copy is then placed
                // at that index.
                if ((nKeyIdx < 0) || (nKeyIdx >= KeyboardKeyTable.MAX_TOTAL_KEYS + KeyboardKeyTable.MAX_ASTRA_DEFAULT_KEYS))
                {
                    continue;
                }
                DataRow row = (DataRow)m_aKbdKeyRows[nKeyIdx];
                if (row == null)
                {
                    // New rows come from the source child table, so they share its schema.
                    row = table.NewRow();
                }
                m_tableKeyboardKeys.CopyRowValues(row, rowSrc);
                m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.RemarksNo, nRemarks);
                // The row is put back into the slot, which matters for a row created just above.
                m_aKbdKeyRows[nKeyIdx] = row;
            }            
            return true;
        }

        private void DeleteKeyData(DataRow row)
        {
            if (row == null)
            {
                return;
            }

            // For models other than AC3000 and Astra, a deleted key becomes a copy of the upper or
            // lower default row, chosen by its index. Index is restored because the copy
            // overwrites it, and Remark = 1 marks it as default. AC3000 and Astra only clear the
            // type, PLU and link.
            if (!IsAc3000 && !IsAstra)
            {
                DataRow UpperRow = GetDefaultKeyDataRow(true);
                DataRow LowerRow = GetDefaultKeyDataRow(false);
                // The index is read before the copy overwrites it. It decides which default
                // applies: below MAX_UPPER_KEYS takes the upper default, otherwise the lower one.
                int nKeyNo = m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Index);
                if (nKeyNo < KeyboardKeyTable.MAX_UPPER_KEYS)
                {
                    m_tableKeyboardKeys.CopyRowValues(row, UpperRow);
                }
                else
                {
                    m_tableKeyboardKeys.CopyRowValues(row, LowerRow);
                }

                m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Index, nKeyNo);
                // Remark = 1 is what GetKeyRect, GetBkgBrush and DoEditKey test to treat the key
                // as a default copy.
                m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Remark, 1);
            }
            else
            {
                m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Remark, 1);
                m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Type, 0);
                m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Pluno, 0);
                // Clearing KeyDuplicate also removes the merge, so the cells the key covered
                // become independent again.
                m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
            }
        }
        
        /// <summary>
        /// Deleting a merged key also resets every cell it covered, in both layers, so no cell is
        /// left pointing at a removed owner. The lower row at the selected cell is always reset,
        /// even when no upper row exists.
        /// </summary>
        private void DoDeleteKey()
        {
            // The upper row holds the KeyDuplicate link for both layers.
            DataRow row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
            if (row != null)
            {
                DataRow rowDouble;
                // The link is read before any row is reset, because the owner itself is deleted
                // last.
                KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.KeyDuplicate);
                if (nDouble == KeyLinkOptions.Horizontal || nDouble == KeyLinkOptions.HorizontalVertical)
                {
                    rowDouble = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol + 1, true);
                    DeleteKeyData(rowDouble);
                    rowDouble = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol + 1, false);
                    DeleteKeyData(rowDouble);
                }
                if (nDouble == KeyLinkOptions.Vertical || nDouble == KeyLinkOptions.HorizontalVertical)
                {
                    rowDouble = GetKeyDataRow(m_nSelectedRow + 1, m_nSelectedCol, true);
                    DeleteKeyData(rowDouble);
                    rowDouble = GetKeyDataRow(m_nSelectedRow + 1, m_nSelectedCol, false);
                    DeleteKeyData(rowDouble);
                }
                if (nDouble == KeyLinkOptions.HorizontalVertical)
                {
                    rowDouble = GetKeyDataRow(m_nSelectedRow + 1, m_nSelectedCol + 1, true);
                    DeleteKeyData(rowDouble);
                    rowDouble = GetKeyDataRow(m_nSelectedRow + 1, m_nSelectedCol + 1, false);
                    DeleteKeyData(rowDouble);
                }
                // The owner is deleted after its covered cells so that its link was still readable
                // above.
                DeleteKeyData(row);
            }
            row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
            // The lower row of the selected cell is reset even when the upper slot is empty.
            DeleteKeyData(row);
            // The whole panel is repainted because a merged key can span several cells.
            panelDrawArea.Invalidate();
        }

        /// <summary>
        /// Writes the given upper and lower rows into the destination cell. Cells the new link will
        /// cover are copied the key type and PLU and marked Remark = 1. Any key that previously
        /// owned those cells is unlinked first. Cells covered only by the old link nOldLink are
        /// reset.
        /// </summary>
        private void CopyToKey(int nDestRow, int nDestCol, DataRow rowUpper, DataRow rowLower, KeyLinkOptions nOldLink)
        {
            // The type and PLU values are read from the sources before anything changes. In a drag
            // move the source is still in the grid, and the covered cells still get the source's
            // values.
            int nKeyType = m_tableKeyboardKeys.GetNumericValue(rowUpper, (int)KeyboardKeyTable.Field.Type);
            int nKeyTypeLower = m_tableKeyboardKeys.GetNumericValue(rowLower, (int)KeyboardKeyTable.Field.Type);
            int nPluno = m_tableKeyboardKeys.GetNumericValue(rowUpper, (int)KeyboardKeyTable.Field.Pluno);
            int nPlunoLower = m_tableKeyboardKeys.GetNumericValue(rowLower, (int)KeyboardKeyTable.Field.Pluno);
            KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(rowUpper, (int)KeyboardKeyTable.Field.KeyDuplicate);

            // Temporary copies are used so that clearing KeyDuplicate at a grid edge does not
            // change the caller's source rows. These may be the clipboard rows or the dialog rows.
            DataRow rowTemp = m_dataTableKeys.NewRow();
            m_tableKeyboardKeys.CopyRowValues(rowTemp, rowUpper);

            DataRow rowTempLower = m_dataTableKeys.NewRow();
            m_tableKeyboardKeys.CopyRowValues(rowTempLower, rowLower);

            // Vertical or HorizontalVertical: the cell below becomes a covered cell of the new
            // key.
            if(nDouble == KeyLinkOptions.Vertical || nDouble == KeyLinkOptions.HorizontalVertical)
            {
                if (nDestRow < m_nNumRows - 1)
                {
                    DataRow rowSet = GetKeyDataRow(nDestRow + 1, nDestCol, true);
                    if (rowSet != null)
                    {
                        int nLinkedRow, nLinkedCol;
                        // If the covered cell belonged to another merged key, that key's link is
                        // dropped in both layers. Otherwise two keys would claim one cell.
                        if (IsLinkedKey(nDestRow + 1, nDestCol, out nLinkedRow, out nLinkedCol))
                        {
                            DataRow rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, true);
                            m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, false);
                            m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        }
                        // The covered cell's own link is cleared so that it cannot claim cells
                        // itself.
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, nKeyType);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, nPluno);
                        // Remark = 1 on covered cells makes GetKeyRect treat them as single, and
                        // they keep the owner's type and PLU.
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);

                        // The lower layer of the covered cell gets the lower source's type and
                        // PLU.
                        rowSet = GetKeyDataRow(nDestRow + 1, nDestCol, false);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, nKeyTypeLower);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, nPlunoLower);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);
                    }
                }
                else
                {
                    // A vertical link on the last row has no cell to cover, so the copy is stored
                    // unlinked.
                    m_tableKeyboardKeys.SetValue(rowTemp, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                }
            }

            // Horizontal or HorizontalVertical: the cell to the right becomes covered in the same
            // way.
            if(nDouble == KeyLinkOptions.Horizontal || nDouble == KeyLinkOptions.HorizontalVertical)
            {
                if (nDestCol < m_nNumCols - 1)
                {
                    DataRow rowSet = GetKeyDataRow(nDestRow, nDestCol + 1, true);
                    if (rowSet != null)
                    {
                        int nLinkedRow, nLinkedCol;
                        if (IsLinkedKey(nDestRow, nDestCol + 1, out nLinkedRow, out nLinkedCol))
                        {
                            DataRow rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, true);
                            m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, false);
                            m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        }
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, nKeyType);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, nPluno);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);
                        
                        rowSet = GetKeyDataRow(nDestRow, nDestCol + 1, false); 
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, nKeyTypeLower);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, nPlunoLower);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);
                    }
                }
                else
                {
                    m_tableKeyboardKeys.SetValue(rowTemp, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                }
            }

            // Only HorizontalVertical also covers the diagonal cell.
            if(nDouble == KeyLinkOptions.HorizontalVertical)
            {
                if (nDestRow < m_nNumRows - 1 && nDestCol < m_nNumCols - 1)
                {
                    DataRow rowSet = GetKeyDataRow(nDestRow + 1, nDestCol + 1, true);
                    if (rowSet != null)
                    {
                        int nLinkedRow, nLinkedCol;
                        if (IsLinkedKey(nDestRow + 1, nDestCol + 1, out nLinkedRow, out nLinkedCol))
                        {
                            DataRow rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, true);
                            m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, false);
                            m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        }
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, nKeyType);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, nPluno);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);

                        rowSet = GetKeyDataRow(nDestRow + 1, nDestCol + 1, false);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, nKeyTypeLower);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, nPlunoLower);
                        m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);
                    }
                }
                else
                {
                    m_tableKeyboardKeys.SetValue(rowTemp, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                    m_tableKeyboardKeys.SetValue(rowTempLower, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                }
            }

            // When the link shrinks or changes, cells that were covered before but are no longer
            // covered get emptied. Without this they would stay hidden behind a key that no longer
            // covers them.
            if (nOldLink != nDouble)
            {
                // The old link reached downwards, so the cell below was covered before. It is
                // reset to an empty default cell.
                if (nOldLink == KeyLinkOptions.Vertical || nOldLink == KeyLinkOptions.HorizontalVertical)
                {
                    if (nDestRow < m_nNumRows - 1)
                    {
                        DataRow rowSet = GetKeyDataRow(nDestRow + 1, nDestCol, true);
                        if (rowSet != null)
                        {
                            int nLinkedRow, nLinkedCol;
                            if (IsLinkedKey(nDestRow + 1, nDestCol, out nLinkedRow, out nLinkedCol))
                            {
                                DataRow rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, true);
                                m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                                rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, false);
                                m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            }
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            // Type and PLU 0 leave the uncovered cell empty rather than keeping
                            // the owner's values.
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);

                            rowSet = GetKeyDataRow(nDestRow + 1, nDestCol, false);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);
                        }
                    }
                    else
                    {
                        m_tableKeyboardKeys.SetValue(rowTemp, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                    }
                }

                // The old link reached rightwards, so the cell to the right is reset.
                if (nOldLink == KeyLinkOptions.Horizontal || nOldLink == KeyLinkOptions.HorizontalVertical)
                {
                    if (nDestCol < m_nNumCols - 1)
                    {
                        DataRow rowSet = GetKeyDataRow(nDestRow, nDestCol + 1, true);
                        if (rowSet != null)
                        {
                            int nLinkedRow, nLinkedCol;
                            if (IsLinkedKey(nDestRow, nDestCol + 1, out nLinkedRow, out nLinkedCol))
                            {
                                DataRow rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, true);
                                m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                                rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, false);
                                m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            }
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);

                            rowSet = GetKeyDataRow(nDestRow, nDestCol + 1, false);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);
                        }
                    }
                    else
                    {
                        m_tableKeyboardKeys.SetValue(rowTemp, (int)KeyboardKeyTable.Field.KeyDuplicate, 0); 
                    }
                }

                // The old HorizontalVertical link also covered the diagonal cell, which is reset
                // here.
                if (nOldLink == KeyLinkOptions.HorizontalVertical)
                {
                    if (nDestRow < m_nNumRows - 1 && nDestCol < m_nNumCols - 1)
                    {
                        DataRow rowSet = GetKeyDataRow(nDestRow + 1, nDestCol + 1, true);
                        if (rowSet != null)
                        {
                            int nLinkedRow, nLinkedCol;
                            if (IsLinkedKey(nDestRow + 1, nDestCol + 1, out nLinkedRow, out nLinkedCol))
                            {
                                DataRow rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, true);
                                m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                                rowLinked = GetKeyDataRow(nLinkedRow, nLinkedCol, false);
                                m_tableKeyboardKeys.SetValue(rowLinked, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            }
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);

                            rowSet = GetKeyDataRow(nDestRow + 1, nDestCol + 1, false);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Type, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Pluno, 0);
                            m_tableKeyboardKeys.SetValue(rowSet, (int)KeyboardKeyTable.Field.Remark, 1);
                        }
                    }
                    else
                    {
                        m_tableKeyboardKeys.SetValue(rowTemp, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                        m_tableKeyboardKeys.SetValue(rowTempLower, (int)KeyboardKeyTable.Field.KeyDuplicate, 0);
                    }
                }
            }

            // Index is written after copying because copied rows carry the source key's index.
            int nKey = GetKeyIndex(nDestRow, nDestCol, true);
            // An existing slot row is updated in place, so anything else holding that row sees the
            // change.
            DataRow row = GetKeyDataRow(nDestRow, nDestCol, true);
            if (row != null)
            {
                m_tableKeyboardKeys.CopyRowValues(row, rowTemp);
            }
            else
            {
                // An empty slot takes the temporary row itself. It belongs to m_dataTableKeys but
                // has not been added to its Rows.
                row = rowTemp;
                m_aKbdKeyRows[nKey] = rowTemp;
            }

            // Example with 15 columns: destination row 2, column 3 gets index 33 here, and
            // MAX_UPPER_KEYS + 33 for the lower row below.
            m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Index, nKey);

            nKey = GetKeyIndex(nDestRow, nDestCol, false);
            // The lower layer is written the same way, with the lower index.
            row = GetKeyDataRow(nDestRow, nDestCol, false);
            if (row != null)
            {
                m_tableKeyboardKeys.CopyRowValues(row, rowTempLower);
            }
            else
            {
                row = rowTempLower;
                m_aKbdKeyRows[nKey] = rowTempLower;
            }

            m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Index, nKey);
        }

        /// <summary>
        /// Opens the key dialog on copies of the selected key's two rows. Deleted or empty keys
        /// start from the default rows. The cell and merge sizes are passed so the dialog can offer
        /// double width or height. Changes are written back only on OK, and only if the keyboard
        /// can be updated.
        /// </summary>
        private void DoEditKey()
        {
            using (EditKeyboardKey dlg = new EditKeyboardKey())
            {
                // The dialog works on detached copies, so cancelling leaves the grid untouched.
                dlg.m_rowKeyUpper = m_dataTableKeys.NewRow();
                dlg.m_bIsEdit = true;
                DataRow row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                if (row != null)
                {
                    // A deleted or default key opens with the current default values but keeps its
                    // own index.
                    if (m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Remark) == 1)
                    {
                        DataRow rowDefault = GetDefaultKeyDataRow(true);
                        m_tableKeyboardKeys.CopyRowValues(dlg.m_rowKeyUpper, rowDefault);
                        m_tableKeyboardKeys.SetValue(dlg.m_rowKeyUpper, (int)KeyboardKeyTable.Field.Index,
                            m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Index));
                    }
                    else
                    {
                        m_tableKeyboardKeys.CopyRowValues(dlg.m_rowKeyUpper, row);
                    }
                }
                else
                {
                    // An empty slot opens with plain default values.
                    DataRow rowDefault = GetDefaultKeyDataRow(true);
                    if (rowDefault != null)
                    {
                        m_tableKeyboardKeys.CopyRowValues(dlg.m_rowKeyUpper, rowDefault);
                    }
                }

                dlg.m_rowKeyLower = m_dataTableKeys.NewRow();
                row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
                if (row != null)
                {
                    // The lower layer follows the same rules as the upper one.
                    if (m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Remark) == 1)
                    {
                        DataRow rowDefault = GetDefaultKeyDataRow(false);
                        m_tableKeyboardKeys.CopyRowValues(dlg.m_rowKeyLower, rowDefault);
                        m_tableKeyboardKeys.SetValue(dlg.m_rowKeyLower, (int)KeyboardKeyTable.Field.Index,
                            m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Index));
                    }
                    else
                    {
                        m_tableKeyboardKeys.CopyRowValues(dlg.m_rowKeyLower, row);
                    }
                }
                else
                {
                    DataRow rowDefault = GetDefaultKeyDataRow(false);
                    if (rowDefault != null)
                    {
                        m_tableKeyboardKeys.CopyRowValues(dlg.m_rowKeyLower, rowDefault);
                    }
                }

                // The edited key is its own data from now on and no longer tracks the default.
                m_tableKeyboardKeys.SetValue(dlg.m_rowKeyUpper, (int)KeyboardKeyTable.Field.Remark, 0);

                RectangleF rect;

                // The dialog's preview size is the single cell, whatever the current link.
                rect = GetKeyRectSingle(m_nSelectedRow, m_nSelectedCol);
                dlg.m_fWidth = rect.Width;
                dlg.m_fHeight = rect.Height;

                // The extra row test leaves the Astra extra key, at row m_nNumRows, with no double
                // width.
                if (m_nSelectedCol < m_nNumCols - 1 && m_nSelectedRow < m_nNumRows)
                {
                    // Example for AC4000: 17.07 + 17.07 + 1 = 35.13 mm, the same width GetKeyRect
                    // gives a Horizontal key.
                    rect = GetKeyRectSingle(m_nSelectedRow, m_nSelectedCol + 1);
                    // A double width is two cells plus the gap between them. A width of 0 tells
                    // the dialog the key cannot be widened, which happens at the last column.
                    dlg.m_fDoubleWidth = dlg.m_fWidth + rect.Width + fKeyGap;
                }
                else
                {
                    dlg.m_fDoubleWidth = 0;
                }

                // The last grid row, and the Astra extra key, get 0, which offers no double
                // height.
                if (m_nSelectedRow < m_nNumRows - 1)
                {
                    rect = GetKeyRectSingle(m_nSelectedRow + 1, m_nSelectedCol);
                    // Example for AC4000: 15.875 * 2 + 1 = 32.75 mm, the same height GetKeyRect
                    // gives a Vertical key.
                    dlg.m_fDoubleHeight = dlg.m_fHeight + rect.Height + fKeyGap;
                }
                else
                {
                    dlg.m_fDoubleHeight = 0;
                }

                dlg.m_SlpClient = m_SlpClient;
                dlg.m_tableKeyboardKeys = m_tableKeyboardKeys;
                dlg.m_PresetKeySettings = m_PresetKeySettings;
                dlg.m_nModel = (SlpScaleModel)m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);
                // The dialog is told whether the cell is a preset position, which matters for the
                // key types it offers.
                dlg.m_bIsPresetKey = IsPresetKey(m_nSelectedRow, m_nSelectedCol);

                // The old link is read before the dialog can change it. CopyToKey needs it to
                // clear cells the key no longer covers.
                KeyLinkOptions nOldLink = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(dlg.m_rowKeyUpper, (int)KeyboardKeyTable.Field.KeyDuplicate);

                // The keyboard-wide palette of custom text colours is passed in and written back
                // on OK, because the dialog can change it.
                dlg.m_aCustomColors = new int[KeyboardKeyTable.MAX_TEXT_COLORS];
                for (int i = 0; i < KeyboardKeyTable.MAX_TEXT_COLORS; i++)
                {
                    dlg.m_aCustomColors[i] = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, 
                        (int)KeyboardTable.Field.CustomColor + i);
                }

                // Cancelling returns before any change, undo snapshot or repaint.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // With updates unsupported on an existing keyboard, the dialog result is dropped
                // before any undo snapshot or change.
                if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Keyboard) && !m_bIsAddNew)
                {
                    return;
                }
                // The snapshot is taken after OK and before writing, so cancelling leaves no empty
                // undo step.
                SaveUndoData();

                for (int i = 0; i < KeyboardKeyTable.MAX_TEXT_COLORS; i++)
                {
                    m_tableKeyboard.SetValue(m_dataRowKeyboard, (int)KeyboardTable.Field.CustomColor + i,
                        dlg.m_aCustomColors[i]);
                }

                // nOldLink lets CopyToKey clear cells the key no longer covers after its link was
                // shrunk or changed in the dialog.
                CopyToKey(m_nSelectedRow, m_nSelectedCol, dlg.m_rowKeyUpper, dlg.m_rowKeyLower, nOldLink);
            }
            // Repaint and the modified flag happen only when the edit was written, because every
            // early return leaves the method.
            panelDrawArea.Invalidate();
            m_bIsModified = true;
        }

        /// <summary>
        /// Save, save-as-default and import need write access, so they are enabled for a new
        /// keyboard or when the client supports keyboard updates.
        /// </summary>
        private void RefreshEnable()
        {
            buttonOK.Enabled = m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Keyboard);
            menuSaveAndExit.Enabled = buttonOK.Enabled;
            menuSaveAsDefault.Enabled = buttonOK.Enabled;
            menuImportKeyboard.Enabled = buttonOK.Enabled;
        }

        #region EditKeyboard_Load
        /// <summary>
        /// Prepares the form from the keyboard row: grid size, saved zoom, name, close-button
        /// label, scroll size, view radios and the copy-keyboard permission. The menu bar items are
        /// hidden at the end.
        /// </summary>
        private void EditKeyboard_Load(object sender, System.EventArgs e)
		{
			// The grid size depends on the model. It must be set before ResetScrollSize and before
			// any key lookup, because GetKeyIndex uses m_nNumCols.
			if (IsAstra)
			{
				m_nNumRows = 5;
				m_nNumCols =  13;
			}
			else if (IsBc4000)
			{
				m_nNumRows = 8;
				m_nNumCols = 14;
			}
			else
			{
				m_nNumRows = 8;
				m_nNumCols = 15;
			}

			// The zoom is stored per form type as a fraction such as 0.68, next to the saved form
			// size.
			string sZoom = m_SlpClient.GetUserProperty(GetType().ToString() + "_Zoom");
            if (sZoom != null)
            {
                float fScaling = (float)Convert.ToDouble(sZoom);
                // A stored zoom outside 30%–600% is ignored and the default .68 is kept.
                if (0.30f < fScaling && fScaling < 6)
                {
                    m_fScaling = fScaling;
                }
            }

            textName.Text = m_tableKeyboard.GetStringValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Name);
            // Example: 0.68 is shown as "68%". When the text matches a list entry, the selection
            // change runs comboBoxZoom_TextChanged, which parses the text back into m_fScaling.
            comboBoxZoom.Text = string.Format("{0}%", (int)(100 * m_fScaling));

            // With online Bc4000 objects the form runs docked and the cancel button only closes
            // it.
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(GeneralSettings.Setting.ModuleBc4000UseOnlineObjets)
                && IsBc4000)
            {
                buttonCancel.Text = "&Close";
            }
            else
            {
                if ((IParentForm)this.MdiParent != null)
                {
                    // Form is MDI child so remove the menu.
                    this.Menu = null;
                    // As an MDI child the form offers Back instead of Close.
                    buttonCancel.Text = "&Back";
                }
                else
                {
                    buttonCancel.Text = "&Close";
                }
            }

            // Scroll size needs the model, so it follows the grid setup above.
            ResetScrollSize();
            ((RadioButton)radioUpper).Checked = (m_nDisplayMode == KbdDispMode.UpperPresets);
            ((RadioButton)radioLower).Checked = (m_nDisplayMode == KbdDispMode.LowerPresets);
            ((RadioButton)radioKeysheet).Checked = (m_nDisplayMode == KbdDispMode.Template);

            // This keyboard's number and model, used to find another compatible keyboard below.
            int nKeyboardNo = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Index);
            int nKeyboardType = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);

            // Copy-from-keyboard is offered only if another keyboard of a compatible model exists.
            m_bIsCopyKbdAllowed = false;
            foreach (DataRow row in m_dataTableKeyboard.Rows)
            {
                int nNo = m_tableKeyboard.GetNumericValue(row, (int)KeyboardTable.Field.Index);
                SlpScaleModel nSrcType = (SlpScaleModel)m_tableKeyboard.GetNumericValue(row, (int)KeyboardTable.Field.Model);
                // Only a different keyboard counts, and KeyboardTable decides which model pairs
                // are compatible.
                if (nNo != nKeyboardNo && KeyboardTable.IsCompatableKbdType(nSrcType, (SlpScaleModel)nKeyboardType))
                {
                    m_bIsCopyKbdAllowed = true;
                    break;
                }
            }
            // Buttons are enabled only after m_bIsAddNew and the client are known.
            RefreshEnable();
            ResourceManage.ChangeMenuText(contextMenu1.MenuItems);
            Utils.SlpUtils.ModifyFonts(textName);
            // The window title gets the database name appended.
            this.Text = this.Text + " - "+m_SlpClient.GetDBName;
            // The loaded name becomes the baseline for detecting a renamed keyboard at closing.
            sOldName = textName.Text;

            // The menu bar is hidden, and the buttons in panel2 stand in for its commands.
            menuItem1.Visible = false;
            menuEdit.Visible = false;
            menuKeyboard.Visible = false;
        }
        #endregion

        /// <summary>
        /// Saves the name and then either closes the docked form through OnMDIModeClose or records
        /// the save and closes an MDI child. The button's DialogResult of OK also closes the form
        /// when it is shown modally.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Only the name needs writing, because key edits already sit in the rows.
            DoButtonOk();

            // With online BC4000 objects the form is docked. It is closed through OnMDIModeClose
            // rather than Close.
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(GeneralSettings.Setting.ModuleBc4000UseOnlineObjets)
                && IsBc4000)
            {
                if (Dock != DockStyle.None)
                {
                    MDIModeCloseEventArgs ex1 = new MDIModeCloseEventArgs();
                    ex1.DResult = DialogResult.OK;
                    this.OnMDIModeClose(ex1);
                }
            }
            else
            {
                // m_bIsSave lets the closing handlers report OK even when nothing changed after a
                // save.
                m_bIsSave = true;
                // The state counts as saved now, so closing without further changes does not
                // prompt.
                m_bIsModified = false;
                sOldName = textName.Text;

                if ((IParentForm)this.MdiParent != null)
                    this.Close();
            }
        }

        /// <summary>
        /// For a docked online Bc4000 form, saves the layout and zoom, asks whether to save a
        /// changed keyboard, and closes through OnMDIModeClose. Otherwise it marks the cancel and
        /// closes the form.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(GeneralSettings.Setting.ModuleBc4000UseOnlineObjets)
                && IsBc4000)
            {
                if (Dock != DockStyle.None)
                {
                    DialogResult = DialogResult.Cancel;

                    //Save Position
                    m_SlpClient.SaveFormSizeForUser(this);
                    // The zoom is saved here because this path does not run through the normal
                    // form close.
                    m_SlpClient.SetUserProperty(GetType().ToString() + "_Zoom", m_fScaling.ToString());

                    // Keyboards that cannot be updated close without a prompt, keeping the Cancel
                    // result.
                    if (m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Keyboard))
                    {
                        sNewName = textName.Text;
                        // The save prompt appears only if keys changed or the name text differs
                        // from the last saved name.
                        if (!m_bIsModified && sOldName == sNewName)
                        {
                            if (m_bIsSave)
                            {
                                base.DialogResult = DialogResult.OK;
                            }
                        }
                        else
                        {
                            System.Windows.Forms.DialogResult eResult = System.Windows.Forms.MessageBox.Show(
								ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, 
								MessageBoxButtons.YesNo);

                            if (eResult == System.Windows.Forms.DialogResult.Yes)
                            {
                                // Yes writes only the name, because key changes are already in the
                                // rows.
                                m_tableKeyboard.SetValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Name, textName.Text);

                                base.DialogResult = DialogResult.OK;
                            }
                            if (eResult == System.Windows.Forms.DialogResult.Cancel)
                            {
                                return;
                            }
                        }
                    }
                    MDIModeCloseEventArgs ex1 = new MDIModeCloseEventArgs();
                    // The owner receives whichever result was set above: OK after a save or a Yes,
                    // otherwise Cancel.
                    ex1.DResult = DialogResult;
                    this.OnMDIModeClose(ex1);
                }
            }
            else
            {
                bIsCancel = true;
                // Cancel is set on the base so the closing prompt still decides on changes.
                base.DialogResult = DialogResult.Cancel;
                this.Close();
            }

        }

        /// <summary>
        /// Saves the name, reports OK, and also signals the owner when the form is docked.
        /// </summary>
        private void menuSaveAndExit_Click(object sender, System.EventArgs e)
        {
            DoButtonOk();
            DialogResult = DialogResult.OK;
            if (Dock != DockStyle.None)
            {
                MDIModeCloseEventArgs ex1 = new MDIModeCloseEventArgs();
                ex1.DResult = DialogResult.OK;
                this.OnMDIModeClose(ex1);
            }
        }

        /// <summary>
        /// Leaves with the Ignore result, without writing the name, and signals the owner when
        /// docked.
        /// </summary>
        private void menuQuit_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Ignore;
            if (Dock != DockStyle.None)
            {
                MDIModeCloseEventArgs ex1 = new MDIModeCloseEventArgs();
                ex1.DResult = DialogResult.Ignore;
                this.OnMDIModeClose(ex1);
            }
		}

        /// <summary>
        /// Parses text such as "68%" as a percentage. Values between 20 and 400 are applied and the
        /// text is normalised to a rounded whole percent. The handler detaches itself while writing
        /// the text, so its own change does not call it again. Text that cannot be parsed is
        /// ignored.
        /// </summary>
        private void comboBoxZoom_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                string sZoom = (comboBoxZoom as Control).Text;
                // A "%" at position 0, or no "%" at all, leaves the text as it is, and the parse
                // below either reads a plain number or fails into the catch.
                int nIndex = sZoom.IndexOf("%");
                if (nIndex > 0)
                {
                    sZoom = sZoom.Substring(0, nIndex);
                }
                float fScaling = (float)Convert.ToDouble(sZoom);

                // Example: "150%" gives m_fScaling = 1.5. "10%" or "500%" are ignored and the
                // current zoom is kept.
                if (20.0f < fScaling && fScaling < 400.0f)
                {
                    m_fScaling = fScaling / 100;

                    ResetScrollSize();
                    panelDrawArea.Invalidate();

                    (comboBoxZoom as ComboBox).TextChanged -= new System.EventHandler(this.comboBoxZoom_TextChanged);
                    (comboBoxZoom as Control).Text = string.Format("{0}%", (int)(fScaling + 0.5f));
                    (comboBoxZoom as ComboBox).TextChanged += new System.EventHandler(this.comboBoxZoom_TextChanged);
                }
            }
            catch
            {
            }
        } 

		/// <summary>
		/// Paints the whole keyboard into an off-screen bitmap the size of the panel and copies it
		/// to the screen in one step, which avoids flicker. The background and key fills come
		/// first, then the key content.
		/// </summary>
		private void panelDrawArea_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
            // Create a Bitmap object.
            Bitmap bitmap = new Bitmap(panelDrawArea.Width, panelDrawArea.Height, e.Graphics);
            // Create a Graphics object based off of the Bitmap image
            Graphics graphicsBitmap = Graphics.FromImage(bitmap);
            
            // Millimetre units with the zoom as page scale, matching PointToRowCol and
            // InvalidateRect.
            graphicsBitmap.PageUnit = GraphicsUnit.Millimeter;
            graphicsBitmap.PageScale = m_fScaling;

            // Anti-aliasing smooths the rounded key corners and outline curves.
            graphicsBitmap.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            Point[] pts = new Point[2];
            pts[0] = new Point(0,0);
            pts[1] = panelDrawArea.AutoScrollPosition;	
            
            // Pixels to millimetres for the scroll offset.
            graphicsBitmap.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
            // World origin is moved by the millimetre margin plus the scroll offset. PointToRowCol
            // and InvalidateRect undo the same offset.
            graphicsBitmap.TranslateTransform(nMarginMM + (pts[1].X - pts[0].X), nMarginMM + (pts[1].Y - pts[0].Y));

            DrawBackground(graphicsBitmap);

            // The preset label font is 10 pt scaled by zoom. It exists only during painting, and
            // DrawKeyPreset relies on it being set.
            m_defaultFont = new Font(FontFamily.GenericSansSerif, (float)fAstraBottomRadius * m_fScaling, GraphicsUnit.Point);

            for (int nRow = 0; nRow < m_nNumRows; nRow++)
            {
                for (int nCol = 0; nCol < m_nNumCols; nCol++)
                {
                    // Covered cells are skipped so that only the owner draws the content of a
                    // merged key.
                    if (!IsLinkedKey(nRow, nCol))
                    {
                        DrawKey(graphicsBitmap, nRow, nCol);
                    }
                }
            }

            // The Astra extra key is outside the grid loop, so its content is drawn separately.
            if (IsAstra)
            {
                // The Astra extra key is outside the grid loop, at row m_nNumRows.
                DrawKey(graphicsBitmap, m_nNumRows, 0);
            }

            m_defaultFont.Dispose();
            m_defaultFont = null;

            // The bitmap is drawn at the panel origin without scaling, and it replaces everything
            // under the clip area.
            e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
            graphicsBitmap.Dispose();
            bitmap.Dispose();
        }


        /// <summary>
        /// Prints directly, the same as the Print menu item.
        /// </summary>
        private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			DoPrint();
		}
 
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Printing uses a fixed scale of 1, so keys come out at real millimetre size. Zoom,
            // display mode and the printing flag are swapped in for the page and put back
            // afterwards.
            float fScaleSave = m_fScaling;
            // Scale 1 gives real millimetre sizes on paper, whatever the screen zoom.
            m_fScaling = 1;

            try
            {
                // The page is drawn in millimetres with no scroll offset or nMarginMM, only the
                // page margins set below.
                e.Graphics.PageUnit = GraphicsUnit.Millimeter;

                // This gives page margins of 10 mm left and 20 mm top, using fAstraBottomRadius as
                // the value 10.
                e.Graphics.TranslateTransform(fAstraBottomRadius, 20);

                KbdDispMode eSave = m_nDisplayMode;
                // Printing always draws the keysheet template, whatever view is on screen.
                m_nDisplayMode = KbdDispMode.Template;

                m_bIsPrinting = true;
                DrawBackground(e.Graphics);
                // The same loops as Paint, drawing directly to the printer graphics.
                for (int nRow = 0; nRow < m_nNumRows; nRow++)
                {
                    for (int nCol = 0; nCol < m_nNumCols; nCol++)
                    {
                        if (!IsLinkedKey(nRow, nCol))
                        {
                            DrawKey(e.Graphics, nRow, nCol);
                        }
                    }
                }

                if (IsAstra)
                {
                    DrawKey(e.Graphics, m_nNumRows, 0);
                }

                // The mode and printing flag are restored only on success. If drawing throws, the
                // exception is logged and only m_fScaling is restored.
                m_nDisplayMode = eSave;
                m_bIsPrinting = false;
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
            }
            // The zoom is put back even when drawing threw, so the screen view keeps its zoom.
            m_fScaling = fScaleSave;
        }

        /// <summary>
        /// Each radio fires this on both check and uncheck, so only the newly checked one changes
        /// the view.
        /// </summary>
        private void radioUpper_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)radioUpper).Checked)
            {
                m_nDisplayMode = KbdDispMode.UpperPresets;
                panelDrawArea.Invalidate();
            }
        }

        private void radioLower_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)radioLower).Checked)
            {
                m_nDisplayMode = KbdDispMode.LowerPresets;
                panelDrawArea.Invalidate();
            }
        }

        private void radioKeysheet_CheckedChanged(object sender, System.EventArgs e)
        {
            if (((RadioButton)radioKeysheet).Checked)
            {
                m_nDisplayMode = KbdDispMode.Template;
                panelDrawArea.Invalidate();
            }
        }

        private void menuPrint_Click(object sender, System.EventArgs e)
        {
            DoPrint();
        }

        /// <summary>
        /// The preview runs the same PrintPage code in landscape.
        /// </summary>
        private void menuPrintPreview_Click(object sender, System.EventArgs e)
        {
            printDocument1.DefaultPageSettings.Landscape = true;
            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Page setup changes apply to later print and preview calls, because they share
        /// printDocument1.
        /// </summary>
        private void menuPrintSetup_Click(object sender, System.EventArgs e)
        {
            pageSetupDialog1.Document = printDocument1;
            pageSetupDialog1.ShowDialog();
        }

        private void panelDrawArea_DoubleClick(object sender, System.EventArgs e)
        {
            DoEditKey();
            // The flag makes the following MouseUp skip its drag handling, so a double-click does
            // not move the key.
            m_bIsDoubleClick = true;

        }

        /// <summary>
        /// Selects the clicked cell, or its owner for a merged key, and starts a possible drag. The
        /// context menu's cut, copy and paste are shown only on preset key positions. A click
        /// outside the keys hides them and changes nothing else.
        /// </summary>
        private void panelDrawArea_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Focus goes to the hidden text box so that arrow, Delete and Ctrl keys reach
            // textBoxHidden_KeyDown during selection and drag.
            textBoxHidden.Focus();
            int nRow, nCol;
            if (!PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol))
            {
                menuCut.Visible = false;
                menuCopy.Visible = false;
                menuPaste.Visible = false;
                return;
            }

            if (!IsPresetKey(nRow, nCol))
            {
                menuCut.Visible = false;
                menuCopy.Visible = false;
                menuPaste.Visible = false;
            }
            else
            {
                menuCut.Visible = true;
                menuCopy.Visible = true;
                menuPaste.Visible = true;
            }
	
            // A right-click also passes here, so the context menu acts on the cell under the
            // mouse.
            m_nSelectedRow = nRow;
            m_nSelectedCol = nCol;
            panelDrawArea.Invalidate();

            try
            {
                // The drag cursors come from files next to the executable. If they cannot be
                // loaded, the arrow cursor is used.
                m_cursorKeyDrag = new Cursor(System.Windows.Forms.Application.StartupPath + "\\KeyDrag.cur");
                m_cursorKeyDragPlus = new Cursor(System.Windows.Forms.Application.StartupPath + "\\KeyDragPlus.cur");
            }
            catch
            {
                m_cursorKeyDrag = Cursors.Arrow;
                m_cursorKeyDragPlus = Cursors.Arrow;
            }

            // Drag tracking starts, and MouseMove and the Ctrl handlers now update the cursor.
            m_bCaptureMouse = true;
        }

        /// <summary>
        /// Gives drag feedback only: No outside the keys, the arrow over the source cell, and the
        /// move or copy cursor elsewhere.
        /// </summary>
        private void panelDrawArea_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!m_bCaptureMouse)
            {
                return;
            }
            
            int nRow, nCol;
            if (!PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol))
            {
                this.Cursor = Cursors.No;
                return;
            }
            if (nRow == m_nSelectedRow && nCol == m_nSelectedCol)
            {
                this.Cursor = Cursors.Arrow;
            }
            else if(m_bIsCtrlPressed)
            {
                this.Cursor = m_cursorKeyDragPlus;
            }
            else
            {
                this.Cursor = m_cursorKeyDrag;
            }
        }

        /// <summary>
        /// Ends a drag. The cursors are released, and if the button comes up over a different cell
        /// the selected key is copied or moved there.
        /// </summary>
        private void panelDrawArea_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.Cursor = Cursors.Arrow;
            m_bCaptureMouse = false;
 
            // Cursors.Arrow is a shared system cursor, so it is never disposed. Only cursors
            // loaded from files are.
            if (m_cursorKeyDrag != null && m_cursorKeyDrag != Cursors.Arrow)
            {
                m_cursorKeyDrag.Dispose();
            }
            m_cursorKeyDrag = null;
 
            if (m_cursorKeyDragPlus != null && m_cursorKeyDragPlus != Cursors.Arrow)
            {
                m_cursorKeyDragPlus.Dispose();
            }
            m_cursorKeyDragPlus = null;
            
            if (m_bIsDoubleClick)
            {
                m_bIsDoubleClick = false;
                return;
            }
            int nRow, nCol;
            if (!PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol))
            {
                return;
            }
            // Releasing over another cell drops the key there. Without Ctrl the key is moved, so
            // the source is deleted after copying. With Ctrl it is copied. The undo snapshot is
            // taken before either change.
            if (nRow != m_nSelectedRow || nCol != m_nSelectedCol)
            {
                // The snapshot covers both the copy and the deletion of the source, so one undo
                // reverts the whole move.
                SaveUndoData();
                DataRow UpperRow = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                DataRow LowerRow = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
                if (UpperRow != null && LowerRow != null)
                {
                    KeyLinkOptions nLink = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(UpperRow, (int)KeyboardKeyTable.Field.KeyDuplicate);
                    // Passing the key's own link as the old link means no shrink clearing happens
                    // at the destination.
                    CopyToKey(nRow, nCol, UpperRow, LowerRow, nLink);
                    if (!m_bIsCtrlPressed)
                    {
                        // DoDeleteKey removes the source because m_nSelectedRow and m_nSelectedCol
                        // still point at it here. The selection is moved afterwards.
                        DoDeleteKey();
                    }
                    m_nSelectedRow = nRow;
                    m_nSelectedCol = nCol;
                }
                else
                {
                    // When the source cell has no rows, the target is selected and cleared
                    // instead.
                    m_nSelectedRow = nRow;
                    m_nSelectedCol = nCol;
                    DoDeleteKey();
                }
                panelDrawArea.Invalidate();
            }
        }

        /// <summary>
        /// Opens the key dialog for the selected key.
        /// </summary>
        private void menuEditKey_Click(object sender, System.EventArgs e)
        {
            DoEditKey();   
        }

        /// <summary>
        /// Snapshot, delete, and mark modified, the same as the Delete button and the Delete key.
        /// </summary>
        private void menuDeleteKey_Click(object sender, System.EventArgs e)
        {
            SaveUndoData();
            DoDeleteKey();
            m_bIsModified = true;
        }

        private void menuEditDefault_Click(object sender, System.EventArgs e)
        {
            // The default key rows are edited in place. For models other than AC3000 and Astra,
            // every key still marked Remark = 1 is then given the new defaults again, keeping its
            // own Index.
            SaveUndoData();

            DataRow UpperRow = null;
            DataRow LowerRow = null;
            using (EditKeyboardKey dlg = new EditKeyboardKey())
            {
                dlg.m_rowKeyUpper = m_dataTableKeys.NewRow();
                UpperRow = GetDefaultKeyDataRow(true);
                // The dialog edits copies of the two default rows, and they are written back only
                // on OK.
                m_tableKeyboardKeys.CopyRowValues(dlg.m_rowKeyUpper, UpperRow);

                dlg.m_rowKeyLower = m_dataTableKeys.NewRow();
                LowerRow = GetDefaultKeyDataRow(false);
                m_tableKeyboardKeys.CopyRowValues(dlg.m_rowKeyLower, LowerRow);

                // The dialog previews the default key at the size of cell 0,0. Merging is not
                // offered because the double width and height are set to 0.
                RectangleF rect = GetKeyRectSingle(0, 0);
                dlg.m_fWidth = rect.Width;
                dlg.m_fHeight = rect.Height;

                // 0 for both sizes turns off the double-width and double-height options for
                // defaults.
                dlg.m_fDoubleWidth = 0;
                dlg.m_fDoubleHeight = 0;

                dlg.m_SlpClient = m_SlpClient;
                dlg.m_tableKeyboardKeys = m_tableKeyboardKeys;
                dlg.m_PresetKeySettings = m_PresetKeySettings;
                dlg.m_nModel = (SlpScaleModel)m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);
                dlg.m_bIsPresetKey = false;
                dlg.m_bIsDefaultKey = true;

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The new values are written straight into the default slots.
                m_tableKeyboardKeys.CopyRowValues(UpperRow, dlg.m_rowKeyUpper);
                m_tableKeyboardKeys.CopyRowValues(LowerRow, dlg.m_rowKeyLower);
            }

            if (!IsAc3000 && !IsAstra)
            {
                // The default rows themselves are in m_aKbdKeyRows. With Remark 0 they are not
                // matched as deleted keys by the loop below.
                m_tableKeyboardKeys.SetValue(GetDefaultKeyDataRow(true), (int)KeyboardKeyTable.Field.Remark, 0);
                m_tableKeyboardKeys.SetValue(GetDefaultKeyDataRow(false), (int)KeyboardKeyTable.Field.Remark, 0);
                int nKeyNo = 0;

                foreach (DataRow row in m_aKbdKeyRows)
                {
                    // This reads Index before the null check. A null slot depends on
                    // GetNumericValue accepting null.
                    nKeyNo = m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Index);
                    if (row != null && m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Remark) == 1)
                    {
                        if (m_tableKeyboardKeys.GetNumericValue(row, (int)KeyboardKeyTable.Field.Index) < KeyboardKeyTable.MAX_UPPER_KEYS)
                        {
                            m_tableKeyboardKeys.CopyRowValues(row, UpperRow);
                        }
                        else
                        {   
                            m_tableKeyboardKeys.CopyRowValues(row, LowerRow);
                        }

                        // The copy overwrote Index and Remark, so both are put back to keep the
                        // slot's own index and its default mark.
                        m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Index, nKeyNo);
                        m_tableKeyboardKeys.SetValue(row, (int)KeyboardKeyTable.Field.Remark, 1);
                    }
                }
            }
            panelDrawArea.Invalidate();
        }

        /// <summary>
        /// Keeps the Ctrl state and the drag cursor in step when a key is released.
        /// </summary>
        private void EditKeyboard_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_bIsCtrlPressed = e.Control;
            if (m_bCaptureMouse && this.Cursor != Cursors.No)
            {
                if (m_bIsCtrlPressed)
                {
                    this.Cursor = m_cursorKeyDragPlus;
                }
                else
                {
                    this.Cursor = m_cursorKeyDrag;
                }
            }
        } 

        /// <summary>
        /// Handles keyboard input while the hidden text box has focus: arrow, Home and End keys
        /// move the selection, Return edits, and Delete removes the selected key. Ctrl updates the
        /// drag cursor.
        /// </summary>
        private void textBoxHidden_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_bIsCtrlPressed = e.Control;
            if (m_bCaptureMouse && this.Cursor != Cursors.No)
            {
                if (m_bIsCtrlPressed)
                {
                    this.Cursor = m_cursorKeyDragPlus;
                }
                else
                {
                    this.Cursor = m_cursorKeyDrag;
                }
            }

            // Plain keys are marked handled so the text box stays empty. Keys with Ctrl or Alt
            // pass through, so menu shortcuts still work.
            e.Handled = !e.Control && !e.Alt;
            // Normally a move is one cell. It becomes 2 when the selected key is merged in the
            // direction of travel.
            int nInc = 1;

            // Right and Down step over a merged key's second cell. Otherwise the selection would
            // land on a covered cell and be snapped back to the same key.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Right:
                {
                    // if double wide key, need to include this range in selection check
                    DataRow UpperRow = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                    KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(UpperRow, 
                        (int) KeyboardKeyTable.Field.KeyDuplicate);
                    if (nDouble == KeyLinkOptions.Horizontal || nDouble == KeyLinkOptions.HorizontalVertical)
                    {
                        nInc = 2;
                    }
                    break;
                }
                case System.Windows.Forms.Keys.Down:
                {
                    // if double high key, need to include this range in selection check
                    DataRow UpperRow = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                    KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(UpperRow, 
                        (int) KeyboardKeyTable.Field.KeyDuplicate);
                    if (nDouble == KeyLinkOptions.Vertical || nDouble == KeyLinkOptions.HorizontalVertical)
                    {
                        nInc = 2;
                    }
                    break;
                }
            }

            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Left:
                    // On Astra the extra key is next in order after the last column of row 0.
                    // Left, Right, Home and End move between the two.
                    if (IsAstra && m_nSelectedRow == m_nNumRows)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedRow = 0;
                        m_nSelectedCol = m_nNumCols - 1;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    else if (m_nSelectedCol > 0)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedCol--;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    break;

                case System.Windows.Forms.Keys.Right:
                    // On Astra, Right from the last column of row 0 moves to the extra key.
                    if (IsAstra && m_nSelectedRow == 0 && m_nSelectedCol == m_nNumCols - 1)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedRow = m_nNumRows;
                        m_nSelectedCol = 0;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    else if (!IsAstra || m_nSelectedRow != m_nNumRows)
                    {
                        if (m_nSelectedCol + nInc < m_nNumCols)
                        {
                            InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                            m_nSelectedCol += nInc;
                            InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        }
                    }
                    break;

                case System.Windows.Forms.Keys.Home:
                    if (IsAstra && m_nSelectedRow == m_nNumRows)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedRow = 0;
                        m_nSelectedCol = 0;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    else if (m_nSelectedCol > 0)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedCol = 0;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    break;

                case System.Windows.Forms.Keys.End:
                    // On Astra, End from any column of row 0 jumps to the extra key.
                    if (IsAstra && m_nSelectedRow == 0)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedRow = m_nNumRows;
                        m_nSelectedCol = 0;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    else if (m_nSelectedCol + 1 < m_nNumCols)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedCol = m_nNumCols - 1;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    break;

                case System.Windows.Forms.Keys.Up:
                    // From the Astra extra key, Up goes to the row above it at column 0.
                    if (m_nSelectedRow > 0)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedRow--;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    break;

                case System.Windows.Forms.Keys.Down:
                    // Down never reaches the Astra extra key, because row m_nNumRows fails this
                    // test.
                    if (m_nSelectedRow + nInc < m_nNumRows)
                    {
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                        m_nSelectedRow += nInc;
                        InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    }
                    break;
                
                case System.Windows.Forms.Keys.Return:
                    // Editing returns at once, so the selection is not redirected afterwards.
                    DoEditKey();
                    return;
                
                case System.Windows.Forms.Keys.Delete:
                    // Snapshot first, so the deletion can be undone.
                    SaveUndoData();
                    DoDeleteKey();
                    m_bIsModified = true;
                    return;

                case System.Windows.Forms.Keys.Select:
                case System.Windows.Forms.Keys.Print:
                case System.Windows.Forms.Keys.Execute:
                case System.Windows.Forms.Keys.Snapshot:
                case System.Windows.Forms.Keys.Insert:
                    return;

                default:
                    // Keys that are not handled return before the redirect below, which therefore
                    // runs only after a selection move.
                    return;
            }

            // A move onto a covered cell is redirected to the key that owns it.
            int nLinkedRow, nLinkedCol;
            // Example: Left from column 3 onto column 2, covered by a Horizontal key at column 1,
            // moves the selection to column 1.
            if (IsLinkedKey(m_nSelectedRow, m_nSelectedCol, out nLinkedRow, out nLinkedCol))
            {
                m_nSelectedRow = nLinkedRow;
                m_nSelectedCol = nLinkedCol;
                InvalidateKey(m_nSelectedRow, m_nSelectedCol);
            }
		}

        /// <summary>
        /// Same Ctrl and cursor update as on key down, so releasing Ctrl during a drag switches
        /// back to the move cursor.
        /// </summary>
        private void textBoxHidden_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_bIsCtrlPressed = e.Control;
            if (m_bCaptureMouse && this.Cursor != Cursors.No)
            {
                if (m_bIsCtrlPressed)
                {
                    this.Cursor = m_cursorKeyDragPlus;
                }
                else
                {
                    this.Cursor = m_cursorKeyDrag;
                }
            }
        }

        /// <summary>
        /// Stores the current key layout as the default keyboard for this model. The default
        /// keyboards setup object is fetched, this model's entry is replaced, and the object is
        /// written back. A failure at any step is shown as an error.
        /// </summary>
        private void menuSaveAsDefault_Click(object sender, System.EventArgs e)
		{
            SlpErrCode eResult;
            object objSettings;
            // The setup object is read before it is changed and written back below.
            eResult = m_SlpClient.GetSetupObject(SlpSetupType.DefaultKeyboards, true, out objSettings);
			if (eResult == SlpErrCode.ERR_NONE)
            {
				DefaultKbdList keyboards = (DefaultKbdList)objSettings;
                DefaultKbd keyboard = new DefaultKbd();
                keyboard.m_nModel = (SlpScaleModel)m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);
                SlpArrayList kbdkeyList;
                DataRow kbdkeyrow;

                // Every slot, including nulls and the default rows, is saved in order so the
                // default keyboard keeps the same indexes. The loop stops at the first copy error,
                // and nothing is stored in that case.
                for (int i = 0; i < m_aKbdKeyRows.Count && eResult == SlpErrCode.ERR_NONE; i++)
                {
                    kbdkeyrow = (DataRow)m_aKbdKeyRows[i];
                    if (kbdkeyrow != null)
                    {
                        kbdkeyList = new SlpArrayList();
                        eResult = ((KeyboardKeyTable)m_tableKeyboardKeys).CopyRowToArray(kbdkeyList, kbdkeyrow);
                        keyboard.m_aKbdKeys.Add(kbdkeyList);
                    }
                    else
                    {
                        keyboard.m_aKbdKeys.Add(null);
                    }
                }

                if (eResult == SlpErrCode.ERR_NONE)
                {
                    // SetDefaultKbd is given the whole key list, including empty slots, so indexes
                    // match on reload.
                    keyboards.SetDefaultKbd(keyboard);
                    m_SlpClient.PutSetupObject(SlpSetupType.DefaultKeyboards, keyboards);
                }
            }
            if (eResult != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(eResult);
            }
		}

        /// <summary>
        /// Undo and Redo follow the buffer state, and Paste needs both clipboard rows.
        /// </summary>
        private void menuEdit_Popup(object sender, System.EventArgs e)
        {
            menuUndo.Enabled = m_UndoBuffer.CanUndo;
            menuRedo.Enabled = m_UndoBuffer.CanRedo;
            menuEditPaste.Enabled = (m_dataRowEditUpper != null && m_dataRowEditLower != null);
        }

        private void menuUndo_Click(object sender, System.EventArgs e)
        {
            // The current state is saved first, so Redo can come back to it after the undo.
            if (!m_UndoBuffer.InProgress)
            {
                SaveUndoData();
            }

            // A null buffer means nothing to undo, and the grid is left as it is.
            KeyboardBuffer buffer = (KeyboardBuffer)m_UndoBuffer.Undo();
            if (buffer != null)
            {
                RestoreUndoData(buffer);
            }
        }

        /// <summary>
        /// Redo restores the next snapshot if the buffer has one.
        /// </summary>
        private void menuRedo_Click(object sender, System.EventArgs e)
        {
            KeyboardBuffer buffer = (KeyboardBuffer)m_UndoBuffer.Redo();
            if (buffer != null)
            {
                RestoreUndoData(buffer);
            }
        }

        /// <summary>
        /// Copying from another keyboard is offered only if Load found a compatible one.
        /// </summary>
        private void menuKeyboard_Popup(object sender, System.EventArgs e)
        {
            menuCopyKeyboard.Enabled = m_bIsCopyKbdAllowed;
        }

        /// <summary>
        /// Lets the user pick another keyboard of a compatible model, excluding this one, and
        /// rebuilds the key list from its stored keys. Any OK marks the form modified and repaints.
        /// </summary>
        private void menuCopyKeyboard_Click(object sender, System.EventArgs e)
        {
            using(SelectTableKbd dlg = new SelectTableKbd())
            {
                dlg.m_SlpClient = m_SlpClient;
                dlg.m_dataTable = m_dataTableKeyboard;
                dlg.m_table = m_tableKeyboard;
                dlg.m_nModel = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);
                dlg.m_nSelectMode = SelectionListMode.Select;
                dlg.m_nExcludeKbdNo = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Index);
                 
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The picker's record number is the source for CopyFromKbd, which replaces every
                // slot.
                CopyFromKbd(dlg.GetSelectedRecNo());
            }
            m_bIsModified = true;
            panelDrawArea.Invalidate();
        }

        /// <summary>
        /// Runs on every close. It saves the form size and zoom, then prompts to save when keys or
        /// the name changed, and Cancel keeps the form open.
        /// </summary>
        private void EditKeyboard_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //Save Position
            m_SlpClient.SaveFormSizeForUser(this);
            // The zoom is saved as a fraction and read back by Load.
            m_SlpClient.SetUserProperty(GetType().ToString() + "_Zoom", m_fScaling.ToString());
 
            // Keyboards that cannot be updated skip the save prompt. Cancel on the prompt keeps
            // the form open.
            if (!m_bIsAddNew && !m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Keyboard))
            {
                return;
            }

            sNewName = textName.Text;
            // With no changes, OK is reported only if a save happened earlier in this session.
            if (!m_bIsModified && sOldName == sNewName)
            {
                if (m_bIsSave)
                {
                    base.DialogResult = DialogResult.OK;
                }
                return;
            }

            System.Windows.Forms.DialogResult eResult = System.Windows.Forms.MessageBox.Show(
				ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
            if (eResult == System.Windows.Forms.DialogResult.Yes)
            {
                // Only the name is written here. Key changes are already in the rows.
                m_tableKeyboard.SetValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Name, textName.Text);
                base.DialogResult = DialogResult.OK;
            }
            if (eResult == System.Windows.Forms.DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Edit button, same as the Edit Key menu item.
        /// </summary>
        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            DoEditKey();   
        }

        /// <summary>
        /// Delete button, same as the Delete Key menu item.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            SaveUndoData();
            DoDeleteKey();
            m_bIsModified = true;
        }

        /// <summary>
        /// Paste is enabled only when Cut or Copy has filled both clipboard rows.
        /// </summary>
        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            menuPaste.Enabled = (m_dataRowEditUpper != null && m_dataRowEditLower != null);
        }

        /// <summary>
        /// Copies both layers of the selected key to the clipboard, then deletes the key and its
        /// covered cells.
        /// </summary>
        private void menuCut_Click(object sender, System.EventArgs e)
        {
            // The clipboard rows are detached copies, so later edits to the cell do not change
            // them.
            m_dataRowEditUpper = m_dataTableKeys.NewRow();
            m_tableKeyboardKeys.CopyRowValues(m_dataRowEditUpper, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true));
            m_dataRowEditLower = m_dataTableKeys.NewRow();
            m_tableKeyboardKeys.CopyRowValues(m_dataRowEditLower, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false));
            DoDeleteKey();
            m_bIsModified = true;
        }

        /// <summary>
        /// Like Cut but leaves the key in place.
        /// </summary>
        private void menuCopy_Click(object sender, System.EventArgs e)
        {
            m_dataRowEditUpper = m_dataTableKeys.NewRow();
            m_tableKeyboardKeys.CopyRowValues(m_dataRowEditUpper, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true));
            m_dataRowEditLower = m_dataTableKeys.NewRow();
            m_tableKeyboardKeys.CopyRowValues(m_dataRowEditLower, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false));
        }

        /// <summary>
        /// Writes the clipboard key into the selected cell, together with any merged cells its link
        /// covers.
        /// </summary>
        private void menuPaste_Click(object sender, System.EventArgs e)
        {
            if (m_dataRowEditUpper != null && m_dataRowEditLower != null)
            {
                KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(
                    m_dataRowEditUpper, (int)KeyboardKeyTable.Field.KeyDuplicate);
                // The clipboard key is pasted with its own link as the old link, so no cells
                // covered before the paste get cleared.
                CopyToKey(m_nSelectedRow, m_nSelectedCol, m_dataRowEditUpper, m_dataRowEditLower, nDouble);
                panelDrawArea.Invalidate();
                m_bIsModified = true;
            }
        }

        /// <summary>
        /// Imports a single keyboard from a text file. On success the key rows are rebuilt from the
        /// stored data and the panel is repainted at once. On failure the error is shown, with the
        /// import message when there is one.
        /// </summary>
        private void menuImportKeyboard_Click(object sender, System.EventArgs e)
        {
            SlpErrCode eError = SlpErrCode.ERR_NONE;
            string sImportMsg = "";
            ImportProgressShow progress = new ImportProgressShow();
            eError = DoImportKeyboard(progress, ref sImportMsg);
            if (eError == SlpErrCode.ERR_NONE)
            {
                UpdateKeyboardData();
                // Refresh repaints synchronously, so the imported layout shows before the handler
                // returns.
                panelDrawArea.Refresh();
                m_bIsModified = true;
            }
            else
            {
                if (sImportMsg == "")
                    ClientUtils.ShowErrorMessage(eError);
                else
                    ClientUtils.ShowErrorMessage(eError, sImportMsg);
            }
        }

        /// <summary>
        /// Reloads the key rows from the stored keyboard with number m_nKeyboardNo.
        /// </summary>
        private void UpdateKeyboardData()
        {
            CopyFromKbd(this.m_nKeyboardNo);
        }
        
        /// <summary>
        /// Exports this keyboard as text. The result is not checked here.
        /// </summary>
        private void menuExportKeyboard_Click(object sender, System.EventArgs e)
        {
            ExportProgressShow progress = new ExportProgressShow();
            DoExportKeyboard(progress);
        }

		/// <summary>
		/// Asks for a file, fills the export settings for this single keyboard, shows the export
		/// setup dialog, and runs the text export. A cancel at either dialog returns
		/// ERR_ABORTED_BY_USER, and any exception is logged and becomes ERR_GENERAL_ERROR.
		/// </summary>
		private SlpErrCode DoExportKeyboard(ExportProgressShow progress)
        {
            SlpErrCode eError = SlpErrCode.ERR_NONE;
            try
            {
                string sFilePath = string.Empty;
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    // The file dialog starts from the last export path in the setup.
                    dlg.FileName = SlpApp.theApp.theSetup.m_Export.m_sFilePath;
                    dlg.Filter = ResourceManage.GetString("TitleTextFilter");
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_ABORTED_BY_USER;
                    }
                    sFilePath = dlg.FileName;
                }

                SetupTextExport export = new SetupTextExport();
                export.m_sFilePathName = sFilePath;
                export.m_SlpClient = m_SlpClient;
                object objSetup;
                // The settings object comes from the client, and the single-keyboard fields set
                // below are reset after use.
                m_SlpClient.GetSetupObject(SlpSetupType.Export, false, out objSetup);
                export.m_ExportSettings = (SlpSetupExport)objSetup;
                export.m_nKeyboardNo = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Index);
                export.m_ExportSettings.m_nKeyboardNo = export.m_nKeyboardNo;
                export.m_ExportSettings.m_bIsSingleKeyboard = true;
                export.m_ExportSettings.m_nExportData = (int)SlpDataTableId.Keyboard;
                export.m_ExportSettings.m_TextFormat = TextFormat.Standard;
                if (export.ShowDialog() != DialogResult.OK || export.m_ExportSettings == null)
                {
                    ((SlpSetupExport)objSetup).m_nKeyboardNo = 0;
                    ((SlpSetupExport)objSetup).m_bIsSingleKeyboard = false;
                    return SlpErrCode.ERR_ABORTED_BY_USER;
                }

                TextExport textExport = new TextExport(m_SlpClient, export.m_ExportSettings);
                // The wait cursor covers only the export itself.
                Cursor.Current = Cursors.WaitCursor;
                eError = textExport.DoExport(progress);
                Cursor.Current = Cursors.Default;

                // The single-keyboard settings are cleared after the export so later exports are
                // not limited to this keyboard.
                export.m_ExportSettings.m_nKeyboardNo = 0;
                export.m_ExportSettings.m_nKeyboardNo = 0;
                export.m_ExportSettings.m_bIsSingleKeyboard = false;
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                eError = SlpErrCode.ERR_GENERAL_ERROR;
            }
            return eError;
        }

        /// <summary>
        /// Asks for a file, fills the import settings for this keyboard number and model, shows the
        /// import setup dialog and runs the text import. On success it reloads the keyboard record
        /// and raises m_ImportSingleKbdEvent. It returns ERR_ABORTED_BY_USER on a cancel and
        /// ERR_GENERAL_ERROR after a logged exception.
        /// </summary>
        private SlpErrCode DoImportKeyboard(ImportProgressShow progress, ref string sImportMsg)
        {
            SlpErrCode eError = SlpErrCode.ERR_NONE;
            try
            {
                string sFilePath = string.Empty;
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = ResourceManage.GetString("TitleTextFilter");
                    // The file dialog starts from the last import path in the setup.
                    dlg.FileName = SlpApp.theApp.theSetup.m_Import.m_sFilePath;
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        return SlpErrCode.ERR_ABORTED_BY_USER;
                    }
                    sFilePath = dlg.FileName;
                }

                SetupTextImport import = new SetupTextImport();
                import.m_sFilePathName = sFilePath;
                object objSetup;
                // The client's import settings are changed in place for this single keyboard.
                m_SlpClient.GetSetupObject(SlpSetupType.Import, false, out objSetup);
                import.m_ImportSettings = (SlpSetupImport)objSetup;
                import.m_SlpClient = m_SlpClient;
                import.m_ImportSettings.m_nImportData = (int)SlpDataTableId.Keyboard;
                import.m_ImportSettings.m_nKeyboardNo = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Index);
                import.m_ImportSettings.m_nKeyboardType = m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);
                import.m_ImportSettings.m_bIsSingleKeyboard = true;
                import.m_ImportSettings.m_TextFormat = TextFormat.Standard;
                if (import.ShowDialog() != DialogResult.OK || import.m_ImportSettings == null)
                {
                    ((SlpSetupImport)objSetup).m_nKeyboardNo = 0;
                    ((SlpSetupImport)objSetup).m_nKeyboardType = 17;
                    ((SlpSetupImport)objSetup).m_bIsSingleKeyboard = false;
                    return SlpErrCode.ERR_ABORTED_BY_USER;
                }

                TextImport textImport = new TextImport(m_SlpClient, import.m_ImportSettings);
                Cursor.Current = Cursors.WaitCursor;
                int nRequestId;

                ArrayList recordDup = new ArrayList();
                ArrayList recordError = new ArrayList();
                // Duplicate and failed records are returned but not used here.
                eError = textImport.DoImport(out nRequestId, progress, false, out recordDup, out recordError);
                Cursor.Current = Cursors.Default;

                if (eError == SlpErrCode.ERR_NONE)
                {
                    // After a successful import the keyboard record is reloaded by its number. The
                    // typed name is put back, because the import may have overwritten it.
                    m_nKeyboardNo = import.m_ImportSettings.m_nKeyboardNo;
                    // The record is fetched again by number into a new table, and its first row
                    // becomes the edited row.
                    m_tableKeyboard.Get(m_nKeyboardNo, out m_dataTableKeyboard);
                    m_dataRowKeyboard = m_dataTableKeyboard.Rows[0];
                    m_tableKeyboard.SetValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Name, textName.Text);
                }

                import.m_ImportSettings.m_nKeyboardNo = 0;
                import.m_ImportSettings.m_nKeyboardType = 17;

                //the following part is for Copy keyboard from Import Row            
                if (m_ImportSingleKbdEvent != null)
                {
                    ImportSingleKbdEventArgs args = new ImportSingleKbdEventArgs(true);
                    args.KeyboardNo = m_nKeyboardNo;
                    m_ImportSingleKbdEvent(this, args);
                }

                // A non-negative request id means the import queued work that ScaleCommsProgress
                // can follow, so its dialog is shown until it ends.
                if (eError == SlpErrCode.ERR_NONE && nRequestId >= 0)
                {
                    using (ScaleCommsProgress scaleProgressDlg = new ScaleCommsProgress())
                    {
                        scaleProgressDlg.m_nRequestId = nRequestId;
                        scaleProgressDlg.m_SlpClient = m_SlpClient;
                        scaleProgressDlg.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                eError = SlpErrCode.ERR_GENERAL_ERROR;
            }
            return eError;
        }

        /// <summary>
        /// Key filtering for the name box is delegated to the shared helper.
        /// </summary>
        private void onKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            Utils.SlpUtils.OnKeypress(sender, e); 
        }

        private void EditKeyboard_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Read through IsFormClosed.
            m_bIsFormClosed = true;
        }

        /// <summary>
        /// The buttons forward to the menu handlers, which stay reachable even with the menu bar
        /// hidden.
        /// </summary>
        private void buttonSaveAsDefaultKey_Click(object sender, System.EventArgs e)
        {
            menuSaveAsDefault_Click(new object(), new EventArgs());
        }

        private void buttonDefaultKey_Click(object sender, System.EventArgs e)
        {
            menuEditDefault_Click(new object(), new EventArgs());
        }

        private void buttonCopyFromKeyboard_Click(object sender, System.EventArgs e)
        {
            menuCopyKeyboard_Click(new object(), new EventArgs());
        }

        private void buttonExport_Click(object sender, System.EventArgs e)
        {
            menuExportKeyboard_Click(new object(), new EventArgs());
        }

        private void buttonImport_Click(object sender, System.EventArgs e)
        {
            menuImportKeyboard_Click(new object(), new EventArgs());
        }
    

        #region "DragandDrop Contloal [ControlListItems]" from ListView to "Graficscontrol PanelArea:panelDrawArea"
        /// <summary>
        /// Every drag effect is accepted on entry. DoEditKey_DragandDrop later ignores data that is
        /// not a list view item.
        /// </summary>
        private void panelDrawArea_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        /// <summary>
        /// The drop is handled by DoEditKey_DragandDrop.
        /// </summary>
        private void panelDrawArea_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            DoEditKey_DragandDrop(e);
        }

        /// <summary>
        /// Dropping a PLU list item on a cell makes that cell a key of the type with id 1 for the
        /// model. It gets the PLU number and description as text, centred in an 8 pt Microsoft Sans
        /// Serif font (stored as size 80). The other layer of the key is kept as it was.
        /// </summary>
        private void DoEditKey_DragandDrop(System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(System.Windows.Forms.ListViewItem)) == false)
                return;

            System.Windows.Forms.ListViewItem listviewitem =
            (System.Windows.Forms.ListViewItem)e.Data.GetData(typeof(System.Windows.Forms.ListViewItem));

            int nRow, nCol;
            // Drag positions arrive in screen coordinates and are converted to panel coordinates
            // before the hit test.
            System.Drawing.Point Dragdropposition = panelDrawArea.PointToClient(new Point(e.X, e.Y));
            if (!PointToRowCol(new PointF(Dragdropposition.X, Dragdropposition.Y), out nRow, out nCol))
            {
                menuCut.Visible = false;
                menuCopy.Visible = false;
                menuPaste.Visible = false;
                return;
            }

            if (!IsPresetKey(nRow, nCol))
            {
                menuCut.Visible = false;
                menuCopy.Visible = false;
                menuPaste.Visible = false;
            }
            else
            {
                menuCut.Visible = true;
                menuCopy.Visible = true;
                menuPaste.Visible = true;
            }

            m_nSelectedRow = nRow;
            m_nSelectedCol = nCol;
            bool bIsUpper = true;
            // The preset view decides which layer receives the PLU. Template and the upper view
            // both edit the upper layer.
            if (m_nDisplayMode == KbdDispMode.LowerPresets)
            {
                bIsUpper = false;
            }

            DataRow OriginalRow = null;
            DataRow SecondRow = null;
            DataRow TempRow = m_dataTableKeys.NewRow();

            // The default row of the edited layer, used when the target key is marked Remark = 1.
            DataRow Default = GetDefaultKeyDataRow(bIsUpper);

            if (bIsUpper)
            {
                OriginalRow = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                SecondRow = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
            }
            else
            {
                OriginalRow = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
                SecondRow = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
            }

            // A drop on an empty slot stops here and changes nothing.
            if (TempRow == null || OriginalRow == null) return;

            // A key marked as default starts from the default row but keeps its own Index.
            if (m_tableKeyboardKeys.GetNumericValue(OriginalRow, (int)KeyboardKeyTable.Field.Remark) == 1)
            {
                m_tableKeyboardKeys.CopyRowValues(TempRow, Default);
                m_tableKeyboardKeys.SetValue(TempRow, (int)KeyboardKeyTable.Field.Index,
                    m_tableKeyboardKeys.GetNumericValue(OriginalRow, (int)KeyboardKeyTable.Field.Index));
            }
            else
            {
                m_tableKeyboardKeys.CopyRowValues(TempRow, OriginalRow);
            }

            // The dropped key is the cell's own data from now on.
            m_tableKeyboardKeys.SetValue(TempRow, (int)KeyboardKeyTable.Field.Remark, 0);

            SlpScaleModel nModel = (SlpScaleModel)m_tableKeyboard.GetNumericValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Model);

            // set TempRow with default value : Start
            SaveUndoData();
            SlpFieldList keyTypes;
            // The same type list per model as DrawKeyPreset uses, including the Bc4000 lists for
            // Astra when UseBc4000KeyDefs is set.
            switch (nModel)
            {
                case SlpScaleModel.Ac3000:
                    keyTypes = m_PresetKeySettings.m_aKeyTypesAc3000;
                    break;
                case SlpScaleModel.Astra:
                    if (UseBc4000KeyDefs)
                    {
                        keyTypes = m_PresetKeySettings.m_aKeyTypesBc4000;
                    }
                    else
                    {
                        keyTypes = m_PresetKeySettings.m_aKeyTypesAstra;
                    }
                    break;
                case SlpScaleModel.Bc4000:
                    keyTypes = m_PresetKeySettings.m_aKeyTypesBc4000;
                    break;
                default:
                    keyTypes = m_PresetKeySettings.m_aKeyTypesAc4000;
                    break;
            }

            // The value stored as the key type is this position in the type list, not the id
            // field.
            int nTypeIndex = 0;
            for (nTypeIndex = 0; nTypeIndex < keyTypes.m_aFields.Count; nTypeIndex++)
            {
                if (((SlpField)keyTypes.m_aFields[nTypeIndex]).m_nId == 1)
                {
                    break;
                }
            }

            // The model has no type with id 1, so the drop leaves the key unchanged.
            if (nTypeIndex >= keyTypes.m_aFields.Count)
            {
                return;
            }
            PluSummary m_PluSummary = (PluSummary)listviewitem.Tag;
            m_tableKeyboardKeys.SetValue(TempRow, (int)KeyboardKeyTable.Field.Type, nTypeIndex);
            // The PLU number comes from the list item's Tag, which must be a PluSummary.
            m_tableKeyboardKeys.SetValue(TempRow, (int)KeyboardKeyTable.Field.Pluno, (decimal)m_PluSummary.m_nPluNo);
            // The first description line becomes the key text.
            m_tableKeyboardKeys.SetValue(TempRow, (int)KeyboardKeyTable.Field.TextInfo, m_PluSummary.m_sDescLine1);

            KeyTextJustification eJustification;
            eJustification = KeyTextJustification.Centre;
            // Dropped keys get centred text.
            m_tableKeyboardKeys.SetValue(TempRow, (int)KeyboardKeyTable.Field.TextJust, (int)eJustification);
            Font defaultFont = new Font("Microsoft Sans Serif", 80);
            // The font object only supplies its name and size.
            m_tableKeyboardKeys.SetValue(TempRow, (int)KeyboardKeyTable.Field.TextFont, defaultFont.Name);
            // Font size 80 is stored as is. GetTextFont divides by 10, giving 8 pt at 100% zoom.
            m_tableKeyboardKeys.SetValue(TempRow, (int)KeyboardKeyTable.Field.TextSize, (object)defaultFont.Size);
            // set TempRow with default value : End

            if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.Keyboard) && !m_bIsAddNew)
            {
                return;
            }

            // The dropped key's own link is passed as the old link, so no cells are cleared for a
            // link change.
            KeyLinkOptions nDouble = (KeyLinkOptions)m_tableKeyboardKeys.GetNumericValue(TempRow, (int)KeyboardKeyTable.Field.KeyDuplicate);
            if (bIsUpper)
            {
                // The prepared row goes into the edited layer and the other layer is written back
                // unchanged.
                CopyToKey(m_nSelectedRow, m_nSelectedCol, TempRow, SecondRow, nDouble);
            }
            else
            {
                CopyToKey(m_nSelectedRow, m_nSelectedCol, SecondRow, TempRow, nDouble);
            }
            panelDrawArea.Invalidate();
            m_bIsModified = true;
            // Focus returns to the hidden text box so keyboard navigation works right after the
            // drop.
            textBoxHidden.Focus();
        }

        /// <summary>
        /// Saving writes only the name into the keyboard row, because key edits are already in the
        /// shared rows.
        /// </summary>
        private void DoButtonOk()
        {
            m_tableKeyboard.SetValue(m_dataRowKeyboard, (int)KeyboardTable.Field.Name, textName.Text);
        }

        #endregion
    }
}
