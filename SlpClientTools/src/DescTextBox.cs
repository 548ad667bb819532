/*
 * Provides a multi-line description editor control in which a SlpDescText object owns the text,
 * cursor, selection, undo buffer and scrolling, and this control only routes events to it. Keys go
 * to textBox1, while mouse, paint and context-menu events come from panelDescText, and scroll
 * events come from the two scroll bars. Each of these is forwarded to m_DescText, and many of the
 * forwarding calls sit inside a try block that discards any exception. Initialize must be called
 * after m_bPopMsgReverse or m_bIsOtherDesc has been set, and ideally once the control is on a
 * form. Until then, most handlers return early. Edits that may change the text raise
 * UpdateDescText, usually with null or the triggering event arguments.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.UI.Behavior;
using Teltavik.Slp.Utils;
using System.Runtime.InteropServices;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    public class DescTextBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Editing engine built by Initialize. Most members return early or report false while it
        /// is null.
        /// </summary>
        public SlpDescText m_DescText;
        public DescTextCtrlBar m_ControlBar;
        /// <summary>
        /// Read only by Initialize to choose the SlpDescText constructor. It has no effect when
        /// m_bPopMsgReverse is also true.
        /// </summary>
        public bool m_bIsOtherDesc;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelDescText;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuCut;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuCopy;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuPaste;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuItem1;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuUndo;
        private Teltavik.Slp.UI.Menus.MenuItemEx menuRedo;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Snapshot of textBox1's text as of the last Korean-branch KeyUp. Its length is compared
        /// with the current text to classify the edit. It is created in the constructor and never
        /// added to Controls.
        /// </summary>
        private TextBox tbtmp = null;
        /// <summary>
        /// Last character of the tbtmp snapshot, or a single space when the snapshot is empty, so
        /// that indexing element 0 always succeeds.
        /// </summary>
        private String tbtmpstr = "";
        private Teltavik.Slp.UI.Menus.MenuItemEx menusymbol;

        /// <summary>
        /// Read only by Initialize. When true it takes precedence over m_bIsOtherDesc.
        /// </summary>
        public bool m_bPopMsgReverse;

        //Check Input Char selection
        [DllImport("kernel32.dll")]
        public static extern int WinExec(string exeName, int operType);
        //Check Input Char selection--End

        public DescTextBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // The picture box gets a blank bitmap of its designer size (760x256) once, at
            // construction. Resize does not replace it.
            pictureBox1.Image = new Bitmap(pictureBox1.Width, pictureBox1.Height);

            //Multilanguage
            ResourceManage.ChangeMenuText(contextMenu1.MenuItems);
            //Multilanguage--End

            if (this.tbtmp == null)
            {
                this.tbtmp = new TextBox();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components owns timer1 because the timer was created with that container, so
            // disposing here also stops the timer's ticks.
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelDescText = new System.Windows.Forms.Panel();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuUndo = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuRedo = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuItem1 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menusymbol = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(8, 56);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(240, 22);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyUp);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(760, 256);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // panelDescText
            // 
            this.panelDescText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panelDescText.BackColor = System.Drawing.SystemColors.Window;
            this.panelDescText.ContextMenu = this.contextMenu1;
            this.panelDescText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelDescText.Location = new System.Drawing.Point(0, 0);
            this.panelDescText.Name = "panelDescText";
            this.panelDescText.Size = new System.Drawing.Size(760, 256);
            this.panelDescText.TabIndex = 2;
            this.panelDescText.Paint += new System.Windows.Forms.PaintEventHandler(this.panelDescText_Paint);
            this.panelDescText.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelDescText_MouseMove);
            this.panelDescText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelDescText_MouseDown);
            this.panelDescText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelDescText_MouseUp);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUndo,
            this.menuRedo,
            this.menuItem1,
            this.menuCut,
            this.menuCopy,
            this.menuPaste,
            this.menusymbol});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // menuUndo
            // 
            this.menuUndo.ClickHandler = null;
            this.menuUndo.Icon = null;
            this.menuUndo.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuUndo.ImageIndex = -1;
            this.menuUndo.ImageList = null;
            this.menuUndo.Index = 0;
            this.menuUndo.Operation = null;
            this.menuUndo.OwnerDraw = true;
            this.menuUndo.Shortcut = System.Windows.Forms.Shortcut.CtrlZ;
            this.menuUndo.ShortcutText = "";
            this.menuUndo.Text = "Undo";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            // 
            // menuRedo
            // 
            this.menuRedo.ClickHandler = null;
            this.menuRedo.Icon = null;
            this.menuRedo.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuRedo.ImageIndex = -1;
            this.menuRedo.ImageList = null;
            this.menuRedo.Index = 1;
            this.menuRedo.Operation = null;
            this.menuRedo.OwnerDraw = true;
            this.menuRedo.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            this.menuRedo.ShortcutText = "";
            this.menuRedo.Text = "Redo";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.ClickHandler = null;
            this.menuItem1.Icon = null;
            this.menuItem1.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuItem1.ImageIndex = -1;
            this.menuItem1.ImageList = null;
            this.menuItem1.Index = 2;
            this.menuItem1.Operation = null;
            this.menuItem1.OwnerDraw = true;
            this.menuItem1.ShortcutText = "";
            this.menuItem1.Text = "-";
            // 
            // menuCut
            // 
            this.menuCut.ClickHandler = null;
            this.menuCut.Icon = null;
            this.menuCut.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuCut.ImageIndex = -1;
            this.menuCut.ImageList = null;
            this.menuCut.Index = 3;
            this.menuCut.Operation = null;
            this.menuCut.OwnerDraw = true;
            this.menuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.menuCut.ShortcutText = "";
            this.menuCut.Text = "Cut";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            // 
            // menuCopy
            // 
            this.menuCopy.ClickHandler = null;
            this.menuCopy.Icon = null;
            this.menuCopy.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuCopy.ImageIndex = -1;
            this.menuCopy.ImageList = null;
            this.menuCopy.Index = 4;
            this.menuCopy.Operation = null;
            this.menuCopy.OwnerDraw = true;
            this.menuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.menuCopy.ShortcutText = "";
            this.menuCopy.Text = "Copy";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            // 
            // menuPaste
            // 
            this.menuPaste.ClickHandler = null;
            this.menuPaste.Icon = null;
            this.menuPaste.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menuPaste.ImageIndex = -1;
            this.menuPaste.ImageList = null;
            this.menuPaste.Index = 5;
            this.menuPaste.Operation = null;
            this.menuPaste.OwnerDraw = true;
            this.menuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.menuPaste.ShortcutText = "";
            this.menuPaste.Text = "Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // menusymbol
            // 
            this.menusymbol.ClickHandler = null;
            this.menusymbol.Icon = null;
            this.menusymbol.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            this.menusymbol.ImageIndex = -1;
            this.menusymbol.ImageList = null;
            this.menusymbol.Index = 6;
            this.menusymbol.Operation = null;
            this.menusymbol.OwnerDraw = true;
            this.menusymbol.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            this.menusymbol.ShortcutText = "";
            this.menusymbol.Text = "Character Map";
            this.menusymbol.Click += new System.EventHandler(this.menusymbol_Click);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.Location = new System.Drawing.Point(760, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(20, 256);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBar1.Location = new System.Drawing.Point(1, 236);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(760, 20);
            this.hScrollBar1.TabIndex = 3;
            this.hScrollBar1.Visible = false;
            this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // DescTextBox
            // 
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.panelDescText);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBox1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.Name = "DescTextBox";
            this.Size = new System.Drawing.Size(784, 256);
            this.Load += new System.EventHandler(this.DescTextBox_Load);
            this.Leave += new System.EventHandler(this.DescTextBox_Leave);
            this.Resize += new System.EventHandler(this.DescTextBox_Resize);
            this.Enter += new System.EventHandler(this.DescTextBox_Enter);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The getter returns SlpDescText.UnBuild() once initialized, and "" before. The setter is
        /// silently ignored before Initialize and does not raise UpdateDescText from this class.
        /// </summary>
        public string DescText{
            get
            {
                if(m_DescText == null)
                    return "";

                return m_DescText.UnBuild();
            }

            set
            {
                if(m_DescText != null)
                    m_DescText.Refresh(value);
            }

        }

        /// <summary>
        /// Reports 0 before Initialize. Writes made before then are discarded.
        /// </summary>
        public int LabelNo{
            get
            {
                if(m_DescText == null)
                    return 0;

                return m_DescText.LabelNo;
            }

            set
            {
                if(m_DescText != null)
                    m_DescText.LabelNo = value;
            }
        }

        /// <summary>
        /// Builds m_DescText over this control's panel, text box and scroll bars, then tries to add
        /// a Character Map item to the parent form's menu. The SlpDescText overload is chosen by
        /// flags that must already be set: m_bPopMsgReverse passes true after hScrollBar1,
        /// m_bIsOtherDesc passes true before it, and otherwise neither is passed. Font settings,
        /// line spacing and country version come from SlpClient.m_Setup. Calling it again replaces
        /// the engine and its state.
        /// </summary>
        public void Initialize(DescTextCtrlBar ControlBar, SlpFontSettings ScaleFontSettings,
            ArrayList aDefaultFonts, string sDescText, int nLabelNo)
        {
            m_ControlBar = ControlBar;
            // The reverse flag is tested first, so with both flags set the m_bIsOtherDesc overload
            // is never used.
            if (m_bPopMsgReverse)
            {
                m_DescText = new SlpDescText(sDescText, SlpClient.m_Setup.m_ScaleFontSettings, aDefaultFonts, 
                    nLabelNo, SlpClient.m_Setup.m_ScaleFontSettings.m_nLineSpacing, 
                    SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion, panelDescText, textBox1, ControlBar, 
                    vScrollBar1, hScrollBar1, true);
            }
            else if (m_bIsOtherDesc)
            {
                m_DescText = new SlpDescText(sDescText, SlpClient.m_Setup.m_ScaleFontSettings, aDefaultFonts, 
                    nLabelNo, SlpClient.m_Setup.m_ScaleFontSettings.m_nLineSpacing, 
                    SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion, panelDescText, textBox1, ControlBar, 
                    vScrollBar1, true, hScrollBar1);
            }
            else
            {
                m_DescText = new SlpDescText(sDescText, SlpClient.m_Setup.m_ScaleFontSettings, aDefaultFonts, 
                    nLabelNo, SlpClient.m_Setup.m_ScaleFontSettings.m_nLineSpacing, 
                    SlpClient.m_Setup.m_GeneralSettings.m_nCountryVersion, panelDescText, textBox1, ControlBar, 
                    vScrollBar1, hScrollBar1);
            }

            //Check Input Char selection
            Teltavik.Slp.UI.Menus.MenuItemEx menusymbol2 = new Teltavik.Slp.UI.Menus.MenuItemEx();
            menusymbol2.ClickHandler = null;
            menusymbol2.Icon = null;
            menusymbol2.IconTransparentColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(128)), ((System.Byte)(128)));
            menusymbol2.ImageIndex = -1;
            menusymbol2.ImageList = null;
            menusymbol2.Index = 9;
            menusymbol2.Operation = null;
            menusymbol2.OwnerDraw = true;
            menusymbol2.Shortcut = System.Windows.Forms.Shortcut.CtrlM;
            menusymbol2.ShortcutText = "";
            menusymbol2.Text = "Character &Map";
            menusymbol2.Click += new System.EventHandler(this.menusymbol2_Click);
            try
            {
                // Adds the item only to the second top-level menu, and only while it has fewer
                // than 10 items. For example, a submenu with 9 items gets it and reaches 10, so
                // later Initialize calls skip it. The empty catch also absorbs a null ParentForm
                // (control not yet on a form) and a menu with no index 1.
                if(this.ParentForm.Menu != null
                    && this.ParentForm.Menu.MenuItems[1].MenuItems.Count < 10)
                    this.ParentForm.Menu.MenuItems[1].MenuItems.Add(menusymbol2);
            }
            catch{}
            //Check Input Char selection--End
        }
        
         //Set focus
        public void SetFocusToField()
        {
            // Focus goes to textBox1 because it is the control whose key events reach m_DescText.
            this.textBox1.Focus();
        }

        public void RefreshButton()
        {
            if (null != m_DescText)
                m_DescText.RefreshFontTypeButton();
        }

        private void menusymbol2_Click(object sender, EventArgs e)
        {
            WinExec("charmap.exe", 1);
        }

        private void panelDescText_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if(m_DescText == null)
                return;

            // Applies the shared rendering settings to the paint arguments before SlpDescText
            // draws the whole description onto the panel.
            Visual.RenderingMode(ref e);
            m_DescText.Draw(e.Graphics);
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            if(m_DescText == null)
                return;

            // Runs every 500 ms once the control has loaded, so SlpDescText can redraw the cursor
            // area.
            m_DescText.InvalidateCursor();
        }

        private void DescTextBox_Load(object sender, System.EventArgs e)
        {
            // The timer starts on Load rather than in the designer, so no ticks occur before the
            // control is shown.
            timer1.Interval = 500;
            timer1.Start();
        }

        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(m_DescText == null)
                return;

            try
            {
                m_DescText.OnKeyDown(e);
            }
            catch{}

        }

        private void textBox1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (m_DescText == null)
                return;

            // Runs only for the "korean" customer code, compared case-insensitively, and only when
            // the text differs from the tbtmp snapshot.
            try
            {
                //for Korean language update
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToLower() == "korean" &&
                    this.tbtmp.Text != this.textBox1.Text)
                {
                    // m_nCharStat records how the length changed: 1 = grew, 2 = same length but
                    // different text, 3 = shrank. For example, snapshot "ab" and current "abc"
                    // give 1, and m_sKorean becomes 'c'.
                    if (this.tbtmp.Text.Length < this.textBox1.Text.Length)
                        this.m_DescText.m_nCharStat = 1;
                    if (this.tbtmp.Text.Length == this.textBox1.Text.Length)
                        this.m_DescText.m_nCharStat = 2;
                    if (this.tbtmp.Text.Length > this.textBox1.Text.Length)
                        this.m_DescText.m_nCharStat = 3;

                    // The snapshot is updated before m_sKorean is taken from it, so the character
                    // passed on is the newest last character, or a space when the text is empty.
                    this.tbtmp.Text = this.textBox1.Text;
                    this.tbtmpstr = " ";
                    if (this.tbtmp.Text != "")
                        this.tbtmpstr = this.tbtmp.Text.Substring(this.tbtmp.Text.Length - 1, 1);
                    char[] c = tbtmpstr.ToCharArray();
                    this.m_DescText.m_sKorean = c[0];
                    // After this forward, control still falls through to the key filter below, so
                    // a qualifying key also raises UpdateDescText.
                    this.m_DescText.OnKeyUp(e);
                }
                //for Korean language update --End

                switch(e.KeyCode)
                {
                    case Keys.ShiftKey:
                    case Keys.Pause:
                    case Keys.CapsLock:
                    case Keys.KanaMode:
                    case Keys.HanjaMode:
                    case Keys.Prior:
                    case Keys.Next:
                    case Keys.End:
                    case Keys.Home:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.PrintScreen:
                    case Keys.Insert:
                    case Keys.NumLock:
                    case Keys.Shift:
                    case Keys.LShiftKey:
                    case Keys.RShiftKey:
                    case Keys.Control:
                    case Keys.LControlKey:
                    case Keys.RControlKey:
                    case Keys.Alt:
                        return;

                    default:
                        break;
                }

                OnUpdateDescText(e);
            }
            catch{}

        }

        private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(m_DescText == null)
                return;

            // The code's own comment treats this private-use range (0xF6F7 to 0xF79F) as
            // user-defined characters. They are allowed only when both checks below pass.
            if (e.KeyChar >= 0xF6F7 && e.KeyChar <= 0xF79F) //user define chars
            {
                // If this setting is off, Handled stops textBox1 from inserting the character, and
                // focus moves to the user control itself.
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(26) != true) //Define Character User Limitted
                {
                    e.Handled = true;
                    this.Focus();
                    return;
                }
                // The character is also refused unless the country version is HongKong or Taiwan,
                // or the customer code is "CHINESE" in any case.
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.HongKong
                    && SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion != SlpCountryVersion.Taiwan
                    && SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() != "CHINESE") // if country is not hongkong, taiwan & chinese customer, get prebuilt into print out.
                {
                    e.Handled = true;
                    this.Focus();
                    return;
                }

                // Switches textBox1 to a font able to show these characters. Nothing in this class
                // switches it back.
                textBox1.Font = new System.Drawing.Font("MingLiU_HKSCS-ExtB", 9, System.Drawing.GraphicsUnit.Point);
            }

            try
            {
                m_DescText.OnKeyPress(e);
            }
            catch{}

        }

        private void panelDescText_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(m_DescText == null)
                return;

            // Every button first moves focus to textBox1, so keyboard input and the Enter/Leave
            // handling follow the click. Only the left button reaches OnMouseDown. A right click
            // therefore just focuses and lets the panel's context menu open.
            textBox1.Focus();

            if(e.Button != MouseButtons.Left)
                return;

            try
            {
                m_DescText.OnMouseDown(e.X, e.Y);
            }
            catch{}
        }

        private void panelDescText_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(m_DescText == null)
                return;

            try	
            {
                // Only moves made while the left button is held are forwarded. Plain hovering is
                // ignored.
                if(e.Button == MouseButtons.Left)
                {
                    m_DescText.OnMouseMove(e.X, e.Y);
                }

            }
            catch{}

        }

        private void panelDescText_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(m_DescText == null)
                return;

            try
            {
                if(e.Button == MouseButtons.Left)
                {
                    m_DescText.OnMouseUp(e.X, e.Y);
                }

            }
            catch{}

        }

        private void DescTextBox_Leave(object sender, System.EventArgs e)
        {
            if(m_DescText == null)
                return;

            // Leave and Enter fire on the user control, so moving focus between its own child
            // controls does not trigger them.
            m_DescText.OnKillFocus();

        }

        private void DescTextBox_Enter(object sender, System.EventArgs e)
        {
            if(m_DescText == null)
                return;

            m_DescText.OnSetFocus();
        }

        private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            if(m_DescText == null)
                return;

            try
            {
                // Scroll positions are interpreted entirely by SlpDescText, which received both
                // scroll bars in Initialize.
                m_DescText.OnVScroll(e);
            }
            catch{}
        }

        private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            if(m_DescText == null)
                return;

            try
            {
                m_DescText.OnHScroll(e);
            }
            catch{}
        }

        /// <summary>
        /// Public entry points for outside callers such as a form menu. Changing operations raise
        /// UpdateDescText with null arguments. Undo and redo do not require textBox1 to have focus.
        /// </summary>
        public void OnUndo()
        {
            if(m_DescText == null)
                return;

            try
            {
                m_DescText.OnUndo();
                OnUpdateDescText(null);
            }
            catch{}
        }

        public void OnRedo()
        {
            if(m_DescText == null)
                return;

            try
            {
                m_DescText.OnRedo();
                OnUpdateDescText(null);
            }
            catch{}
        }

        public void OnCut()
        {
            // Cut, copy, paste, delete and select-all act only while textBox1 is focused, so with
            // several of these controls on a form only the focused one responds.
            if(m_DescText == null || !textBox1.Focused)
                return;

            try
            {
                m_DescText.OnCut();
                OnUpdateDescText(null);
            }
            catch{}
        }

        /// <summary>
        /// Copy leaves the text unchanged, so it raises no update event. The same holds for
        /// select-all below.
        /// </summary>
        public void OnCopy()
        {
            if(m_DescText == null || !textBox1.Focused)
                return;

            try
            {
                m_DescText.OnCopy();
            }
            catch{}
        }

        public void OnPaste()
        {
            if(m_DescText == null || !textBox1.Focused)
                return;

            try
            {
                m_DescText.OnPaste();
                OnUpdateDescText(null);
            }
            catch{}
        }

        public void OnDelete()
        {
            if(m_DescText == null || !textBox1.Focused)
                return;

            try
            {
                m_DescText.OnDelete();
                OnUpdateDescText(null);
            }
            catch{}
        }

        public void OnSelectAll()
        {
            if(m_DescText == null || !textBox1.Focused)
                return;

            try
            {
                m_DescText.OnSelectAll();
            }
            catch{}
        }

        /// <summary>
        /// Only invalidates the cursor and re-runs SlpDescText's set-focus handling. There is no
        /// null guard, so it needs Initialize to have run.
        /// </summary>
        public void OnColorRed()
        {
            m_DescText.InvalidateCursor();
            m_DescText.OnSetFocus();
        }

        private void DescTextBox_Resize(object sender, System.EventArgs e)
        {
            if(m_DescText == null)
                return;

            // Resizing only requests a repaint. Layout of the text is left to SlpDescText's
            // drawing.
            m_DescText.Invalidate();
        }

        /// <summary>
        /// Context-menu handlers forward the menu's click arguments, so UpdateDescText subscribers
        /// can receive plain EventArgs as well as null or KeyEventArgs.
        /// </summary>
        private void menuCut_Click(object sender, System.EventArgs e)
        {
            m_DescText.OnCut();
            OnUpdateDescText(e);
        }

        private void menuCopy_Click(object sender, System.EventArgs e)
        {
            m_DescText.OnCopy();
        }

        private void menuPaste_Click(object sender, System.EventArgs e)
        {
            m_DescText.OnPaste();
            OnUpdateDescText(e);
        }

        private void menuUndo_Click(object sender, System.EventArgs e)
        {
            m_DescText.OnUndo();
            OnUpdateDescText(e);
        }

        private void menuRedo_Click(object sender, System.EventArgs e)
        {
            m_DescText.OnRedo();
            OnUpdateDescText(e);
        }
        
        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
            // States are recomputed each time the menu opens. The properties all require textBox1
            // focus, which the panel's MouseDown has already given it for a right click.
            menuUndo.Enabled = CanUndo;
            menuRedo.Enabled = CanRedo;
            menuCut.Enabled = CanCut;
            menuCopy.Enabled = CanCopy;
            menuPaste.Enabled = CanPaste;
        }

        private void menusymbol_Click(object sender, System.EventArgs e)
        {
            WinExec("charmap.exe", 1);
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
            // Passes the whole text through SlpConvert.ConvertToBig5 on every change.
            string strOri = textBox1.Text, strConvert = strOri;
            int nSelect = textBox1.SelectionStart;

            SlpConvert.ConvertToBig5(ref strConvert);

            // The write-back happens only when the conversion altered the string. It raises
            // TextChanged again, and the caret index saved beforehand is restored because
            // assigning Text resets it.
            if(strConvert != strOri)
            {
                textBox1.Text = strConvert;
                textBox1.SelectionStart = nSelect;
            }
        }

        /// <summary>
        /// Returns false before Initialize, when there is no undo buffer, or when textBox1 lacks
        /// focus. An exception from the buffer also reads as false.
        /// </summary>
        public bool CanUndo
        {
            get
            {
                if(m_DescText == null || m_DescText.m_UndoBuffer == null || !textBox1.Focused)
                    return false;

                bool bCanUndo = false;
                try
                {
                    bCanUndo = m_DescText.m_UndoBuffer.CanUndo;
                }
                catch{}
			
                return bCanUndo;
            }
        }

        public bool CanRedo
        {
            get
            {
                if(m_DescText == null || m_DescText.m_UndoBuffer == null || !textBox1.Focused)
                    return false;

                bool bCanRedo = false;
                try
                {
                    bCanRedo = m_DescText.m_UndoBuffer.CanRedo;
                }
                catch{}
			
                return bCanRedo;
            }
        }
		
        /// <summary>
        /// Cut and copy are both available exactly when SlpDescText reports a selection.
        /// </summary>
        public bool CanCut
        {
            get
            {
                if(m_DescText == null || !textBox1.Focused)
                    return false;

                bool bCanCut = false;
                try
                {
                    bCanCut = m_DescText.HasSelection;
                }
                catch{}
			
                return bCanCut;
            }
        }

        public bool CanCopy
        {
            get
            {
                if(m_DescText == null || !textBox1.Focused)
                    return false;

                bool bCanCopy = false;
                try
                {
                    bCanCopy = m_DescText.HasSelection;
                }
                catch{}
			
                return bCanCopy;
            }
        }

        /// <summary>
        /// Depends on SlpDescText's own judgement of the clipboard contents, and on focus.
        /// </summary>
        public bool CanPaste
        {
            get
            {
                if(m_DescText == null || !textBox1.Focused)
                    return false;

                bool bCanPaste = false;
                try
                {
                    bCanPaste = m_DescText.CanPaste;
                }
                catch{}
			
                return bCanPaste;
            }
        }

        /// <summary>
        /// Once Initialize has run, control-key combinations are intercepted here before the hidden text box handles them,
        /// so its built-in clipboard and undo commands never run. Each match returns true to mark
        /// the key as consumed. These paths do not raise UpdateDescText.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // Before Initialize, keys whose code is M still pass this guard. Every later branch
            // except Ctrl+M needs a different key code, so none of them touches the null
            // m_DescText. For example, Ctrl+M opens Character Map and a plain M goes to the base
            // class.
            if (m_DescText == null && (keyData & Keys.KeyCode) != Keys.M)
                return base.ProcessCmdKey (ref msg, keyData);
            // The test only requires Ctrl to be among the modifiers, so Ctrl+Shift+Z also undoes
            // and Ctrl+Alt+C also copies.
            if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.Z)
            {
                m_DescText.OnUndo();
                return true;
            }
            else if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.Y)
            {
                m_DescText.OnRedo();
                return true;
            }
            else if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.X)
            {
                m_DescText.OnCut();
                return true;
            }
            else if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.C)
            {
                m_DescText.OnCopy();
                return true;
            }
            else if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.V)
            {
                m_DescText.OnPaste();
                return true;
            }
            else if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.A)
            {
                m_DescText.OnSelectAll();
                return true;
            }
            else if ((keyData & Keys.Control) == Keys.Control && (keyData & Keys.KeyCode) == Keys.M) //Check Input Char selection
            {
                // Character Map is launched with WinExec whether or not textBox1 has focus.
                WinExec("charmap.exe", 1);
                return true;
            }

            return base.ProcessCmdKey (ref msg, keyData);
        }

        #region Definition of External Event
        public delegate void UpdateDescTextEventHandler(object sender, EventArgs e);

        [Category("Behaviour"),
        Description("Fired when scale description text has changed")]
        public event UpdateDescTextEventHandler UpdateDescText;

        /// <summary>
        /// The event arguments may be null (from the public OnUndo and similar methods),
        /// KeyEventArgs (from KeyUp) or menu EventArgs. Nothing is raised when there are no
        /// subscribers.
        /// </summary>
        protected void OnUpdateDescText(EventArgs e)
        {
            if (UpdateDescText != null)
                UpdateDescText(this, e);
        }
        #endregion
    }
}
