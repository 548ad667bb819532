/*
 * Edits one preset keyboard in a form. Keys are drawn in millimetres on a scrollable panel, and
 * the user can select, edit, move, copy, delete, print and drag PLU items onto them. Every key
 * lives in the slot list m_aPresetKeyRows: the upper layer at row times columns plus column, the
 * lower layer 120 slots later, and a default-style row at slot 240. Merged keys keep their span as
 * KEY_LINK (RIGHT, DOWN or RIGHT_DOWN) on the top-left cell, and IsLinkedKey maps covered cells
 * back to that anchor. The caller must set the client, tables, rows and settings before Load.
 * Edits stay in memory until DoSavePreset writes them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI.Menus;
using Teltavik.Slp.Setup;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.SlpApp;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for EditUni3Preset.
    /// </summary>
    public class EditUni3Preset : PresetExtendForm
    {
        /// <summary>
        /// Client used for user properties, update-support checks, change logging, setup objects
        /// and export/import; it must be set before the form loads, because Load reads the stored
        /// zoom through it.
        /// </summary>
        public SlpClient m_SlpClient;

        /// <summary>
        /// Table wrappers and their in-memory DataTables for the preset, the self preset and the
        /// key rows of each. DoSavePreset writes through the wrappers, and CopyFromKbd replaces the
        /// two key DataTables with fresh child rows.
        /// </summary>
        public SlpDbTable m_tableUni3Presets;
        public SlpDbTable m_tableUni3SelfPresets;
        public SlpDbTable m_tableUni3PresetKeys;
        public SlpDbTable m_tableUni3SelfPresetKeys;
        public DataTable m_dataTableUni3Presets;
        public DataTable m_dataTableUni3SelfPresets;
        public DataTable m_dataTableUni3PresetKeys;
        public DataTable m_dataTableUni3SelfPresetKeys;
        /// <summary>
        /// Working preset row shown by the form. Its ID field keys child-row lookups, export and
        /// import, and its NAME field is compared with the name box to detect an unsaved rename.
        /// </summary>
        public DataRow m_dataRowPresets;
        public DataRow m_dataRowSelfPresets;

        /// <summary>
        /// Slot list of key rows. The three-argument GetKeyIndex puts upper keys at
        /// row*m_nNumCols+col and lower keys 120 slots later; the default key sits at m_nKeysNum*2,
        /// which is 240. Null slots mean no row: DoSavePreset skips them, and SaveUndoData and the
        /// default-keyboard snapshot keep them as nulls so positions stay aligned.
        /// </summary>
        public ArrayList m_aPresetKeyRows = new ArrayList();
        /// <summary>
        /// Preset rows held for the caller; a newly saved preset is inserted here at m_nIdx, or
        /// appended when m_nIdx is past the end.
        /// </summary>
        public ArrayList m_aKbdRows = new ArrayList();
        public ArrayList m_aKbdKeyRows = new ArrayList();
        /// <summary>
        /// Self preset rows; UpdateSelfKeyboardPageType rebuilds this list from the self preset
        /// DataTable, leaving out deleted rows, and sorts it.
        /// </summary>
        public ArrayList m_aSelfKbdRows = new ArrayList();
        /// <summary>
        /// Slot list of self preset key rows, filled by CopyFromKbd by PARENT_ID and handed by
        /// reference to the self key editor.
        /// </summary>
        public ArrayList m_aSelfPresetKeyRows = new ArrayList();
        public SlpPresetKeySetup m_PresetKeySettings;

        /// <summary>
        /// Internal clipboard for cut and copy: detached copies of the selected key's upper and
        /// lower rows. Paste is offered only once the upper copy exists and CanPaste finds room for
        /// its link.
        /// </summary>
        DataRow m_dataRowEditUpper;
        DataRow m_dataRowEditLower;

        /// <summary>
        /// m_bIsAddNew enables Save even when the server cannot update keys, and makes
        /// SelectSelfKeyboardType ask for a page type. m_bIsModified is set by every key change and
        /// makes DoSavePreset rewrite all key rows; m_bIsModifySelfKeyboard does the same for the
        /// self keys.
        /// </summary>
        public Boolean m_bIsAddNew = false;
        public Boolean m_bIsModifySelfKeyboard;
        public Boolean m_bIsModified;

        /// <summary>
        /// Zoom used as PageScale on millimetre graphics: at 0.6, 1 mm of keyboard is drawn as 0.6
        /// mm on screen. Load replaces it with a stored value lying strictly between 0.3 and 6.0,
        /// and UpdatePanelScale with a combo value between 20 and 400 percent.
        /// </summary>
        public float m_fScaling = 0.6f;
        public bool m_bSelfKeyboardEnable = true;
        public int m_nDefaultFont = (int)KeyFont.Courier9;
        public int m_nDefaultKeySize = (int)KeyDefaultPos.W1xH3;
        public int m_nDefaultBackColor = (int)KeyBackgroundColor.Gray47;
        public int m_nDefaultTextColor = (int)KeyTextColor.Black;
        /// <summary>
        /// Keys per layer, 120 from IniValues; doubled, it gives the default key slot.
        /// m_nKeyboardRows/Cols are the drawn grid and lose one column when the bench right end is
        /// cut, while m_nNumRows/Cols keep the full size used for slot indexes and bounds checks.
        /// </summary>
        int m_nKeysNum;
        int m_nKeyboardRows;
        int m_nKeyboardCols;
        /// <summary>
        /// Selects which slot list and table wrapper GetArrayList and GetSlpDbTable return; any
        /// value other than the self preset key table falls back to the preset key table.
        /// </summary>
        public SlpDataTableId m_nTableId;
        /// <summary>
        /// Added to slot indexes by the two-argument GetKeyIndex and subtracted in
        /// SetDefaultKeySize; IniValues sets it to 0 for both grids.
        /// </summary>
        int m_nOffset;

        /// <summary>
        /// Layout value: 0 selects the ...Hanging drawing, hit-testing and indexing geometry, and
        /// any other value the bench geometry. IniValues picks the 6 x 17 grid only when it equals
        /// BENCH.
        /// </summary>
        public SlpApp.Uni3PresetKbdType m_nLcdKeyboardType;

        /// <summary>
        /// Stored rows the working rows were copied from. Null means the preset is new, so
        /// DoSavePreset adds it instead of copying values back. It then sets both fields, so a
        /// second Save updates instead of adding again.
        /// </summary>
        public DataRow m_oldRow;
        public DataRow m_oldRowSelf;
        /// <summary>
        /// Record number used for change logging and as the parent key under which UpdateChildRows
        /// writes the key DataTables.
        /// </summary>
        public long m_nRecNo;
        /// <summary>
        /// Position at which a newly saved preset row is inserted into m_aKbdRows.
        /// </summary>
        public int m_nIdx;

        ArrayList m_aKeyTypes = new ArrayList();
        /// <summary>
        /// Receives a KeyboardBuffer snapshot before changes from the key dialog, the Delete key
        /// and PLU drops.
        /// </summary>
        UndoBuffer m_UndoBuffer = new UndoBuffer();

        /// <summary>
        /// Selected cell. PointToRowCol and the arrow-key handler snap covered cells to their
        /// anchor, so after those the selection is the cell that holds a merged key's data. It
        /// starts at (0,0).
        /// </summary>
        int m_nSelectedRow;
        int m_nSelectedCol;
        /// <summary>
        /// True between MouseDown on a key and MouseUp; the move and key handlers change the drag
        /// cursor only while it is set.
        /// </summary>
        bool m_bCaptureMouse = false;
        /// <summary>
        /// Ctrl state from the hidden text box's key events; if it is set when the mouse is
        /// released over another cell, the dragged key is copied, otherwise moved.
        /// </summary>
        bool m_bIsCtrlPressed = false;
        bool m_bHasBeenSaved;
        int m_nNumRows = 6;
        int m_nNumCols = 17;
        /// <summary>
        /// Font for preset-mode key text. It exists only during panelDrawArea_Paint, which creates
        /// it before the key loop and disposes it afterwards, so DrawKeyPreset can only draw text
        /// from inside that paint.
        /// </summary>
        Font m_defaultFont;
        /// <summary>
        /// Drag cursors loaded on each MouseDown and disposed on MouseUp; they fall back to the
        /// arrow when the cursor files cannot be loaded.
        /// </summary>
        Cursor m_cursorKeyDrag;
        Cursor m_cursorKeyDragPlus;

        private Container components = null;
        private const string PAGE_NAME = "Preset Key Page";
        private const int DEFAULT_PAGES = 1;
        private const int MAX_PAGES = 98;
        private const int GROUP_TYPE_CODE = 62;
        private const int CATEGORY_TYPE_CODE = 64;

        /// <summary>
        /// Geometry in millimetres, the page unit of every Graphics used here. fKeyGap is added to
        /// each key's top and left. nMarginMM is the blank border added on each side of the scroll
        /// size, and is shifted into painting, hit testing and invalidation so all three agree.
        /// </summary>
        public const float fKeyGap = 1f;
        public const float fUni3HangingKbdWidth = 253f;
        public const float fUni3HangingKbdHeight = 149f;
        public const float fUni3HangingTabHeight = 150f;
        public const float fUni3HangingKeyWidth = 16.928572f;
        public const float fUni3HangingKeyHeight = 17.375f;
        public const float fUni3BenchKbdWidth = 283f;
        public const float fUni3BenchKbdWidthShort = 266f;
        public const float fUni3BenchKbdHeight = 112f;
        public const float fUni3BenchKeyWidth = 15.529411f;
        public const float fUni3BenchKeyHeight = 17.333334f;
        public const float fUni3SelfKbdHeight = 157f;
        public const float fUni3SelfKbdWidth = 229f;
        public const float fUni3SelfKbdKeyHeight = 24.833334f;
        public const float fUni3SelfKbdKeyWidth = 36.833332f;
        public const int nMarginMM = 10;

        /// <summary>
        /// m_bIsSave is set by Save outside setting-50 mode, so Closing reports OK without asking
        /// again. bIsCancel marks an explicit Cancel for the caller. m_bIsFormClosed backs
        /// IsFormClosed.
        /// </summary>
        private bool m_bIsSave;
        public bool bIsCancel;
        private bool m_bIsFormClosed;

        /// <summary>
        /// What the keys show: the upper or lower preset type and label, or the template look with
        /// colours, fonts and text. Drawing, the brushes and the drop target all follow it;
        /// printing switches it to Template for the length of a page.
        /// </summary>
        KbdDispMode m_nDisplayMode;

        public enum KbdDispMode
        {
            UpperPresets,
            LowerPresets,
            Template,
            KbdDispMode_End,
        };

        /// <summary>
        /// Undo snapshot holding the display mode, the selection and, for each slot in order, that
        /// row's values as an array, or null for an empty slot.
        /// </summary>
        public class KeyboardBuffer
        {
            public KbdDispMode m_nDisplayMode;
            public int m_nSelectedRow;
            public int m_nSelectedCol;
            public SlpArrayList m_aKeyList = new SlpArrayList();
        }

        /// <summary>
        /// Set while a page prints, so the background brushes skip the selection highlight.
        /// </summary>
        bool m_bIsPrinting = false;

        public EditUni3Preset()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Lets the owner find out whether FormClosed has already run for this form.
        /// </summary>
        public bool IsFormClosed
        {
            get
            {
                return m_bIsFormClosed;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Renders the whole keyboard into an off-screen bitmap, then copies it to the panel in one
        /// call. The background (outline, key faces, lower halves) is drawn before the texts so
        /// text lands on top. Covered cells are skipped, so a merged key's text is drawn once over
        /// its enlarged rectangle.
        /// </summary>
        private void panelDrawArea_Paint(object sender, PaintEventArgs e)
        {
            // Using the back buffer, to reduce flicker effects SlpClient log 07856/06
            Bitmap b = new Bitmap(this.panelDrawArea.Width, this.panelDrawArea.Height, e.Graphics);
            // Millimetre units scaled by the zoom make key geometry independent of screen
            // resolution; every drawing helper assumes this mapping.
            Graphics g = Graphics.FromImage(b);
            g.PageUnit = GraphicsUnit.Millimeter;
            g.PageScale = m_fScaling;
            g.SmoothingMode = SmoothingMode.HighQuality;
            // AutoScrollPosition is in pixels and negative when scrolled. Converting it and the
            // origin to world units and taking the difference gives the scroll offset in
            // millimetres, e.g. -20 px is about -5.3 mm at 96 dpi and zoom 1.0. The translation
            // adds the margin, so unscrolled key coordinates start 10 mm in from the panel edge.
            Point[] pts = new Point[2];
            pts[0] = new Point(0, 0);
            pts[1] = this.panelDrawArea.AutoScrollPosition;
            g.TransformPoints(CoordinateSpace.World,
                CoordinateSpace.Device, pts);
            g.TranslateTransform(nMarginMM + pts[1].X - pts[0].X,
                nMarginMM + pts[1].Y - pts[0].Y);

            DrawBackground(g);
            // 10 pt sans serif scaled with the zoom (6 pt at 60 percent); it must exist before the
            // key loop because DrawKeyPreset draws with it.
            m_defaultFont = new Font(FontFamily.GenericSansSerif, 10 * m_fScaling, GraphicsUnit.Point);
            for (int x = 0; x < m_nKeyboardRows; x++)
            {
                for (int y = 0; y < m_nKeyboardCols; y++)
                {
                    if (!IsLinkedKey(x, y))
                        DrawKey(g, x, y);
                }
            }
            m_defaultFont.Dispose();
            m_defaultFont = null;
            // The bitmap was created compatible with e.Graphics and already holds the finished
            // image, so it is drawn at pixel (0,0) without scaling.
            e.Graphics.DrawImageUnscaled(b, 0, 0);
            g.Dispose();
            b.Dispose();
        }

        /// <summary>
        /// Prepares the form from fields the caller has set. IniValues runs first, because the grid
        /// size it sets is needed by ResetScrollSize and by every later paint.
        /// </summary>
        private void EditUni3Preset_Load(object sender, EventArgs e)
        {
            IniValues();

            string sZoom = m_SlpClient.GetUserProperty(GetType().ToString() + "_Zoom");
            if (sZoom != null)
            {
                float fZoom = (float)Convert.ToDouble(sZoom);
                if ((0.3 < fZoom) && (fZoom < 6.0))
                    m_fScaling = fZoom;
            }

            textName.Text = m_tableUni3Presets.GetStringValue(m_dataRowPresets, 
                (int)SlpPresetSetup.Uni7PresetFieldId.NAME);

            // Setting the text raises comboBoxZoom_TextChanged, which parses it back through
            // UpdatePanelScale; 0.6 shows as 60%.
            comboBoxZoom.Text = String.Format("{0}%", (int)(100 * m_fScaling));
            ResetScrollSize();

            // Setting Checked raises the radio handlers; only the radio that becomes checked
            // writes m_nDisplayMode, and it writes the value it already holds.
            radioUpper.Checked = (m_nDisplayMode == KbdDispMode.UpperPresets);
            radioLower.Checked = (m_nDisplayMode == KbdDispMode.LowerPresets);
            radioKeysheet.Checked = (m_nDisplayMode == KbdDispMode.Template);
            RefreshButton();
            SlpUtils.ModifyFonts(textName);

            Text += " - " + m_SlpClient.GetDBName;

            // extended GUI mode SlpClient log 07856/5 etc
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(50))
            {
                // In this mode the cancel button is labelled Close, and its handler performs the
                // unsaved-changes check itself.
                buttonCancel.Text = "&Close"; 
            }
            else
            {
                //if not in the MDI mode, disable MainMenu SlpClient log 07856/07
                if (MdiParent != null)
                {
                    Menu = null;
                }
            }

            // The main menu entries stay hidden. Cut, copy and paste reach their handlers through
            // the context menu and the Ctrl shortcuts, which click these hidden items.
            menuEdit.Visible = false;
            menuPresets.Visible = false;

            this.printDocument1.DefaultPageSettings.Landscape = true;
        }

        /// <summary>
        /// Sets the panel's scroll area to the keyboard size plus both margins, converted from
        /// millimetres at the current zoom into pixels. For example, the bench layout is 283 + 20 =
        /// 303 mm wide, about 1145 px at zoom 1.0 and 96 dpi. It must run again whenever m_fScaling
        /// changes.
        /// </summary>
        void ResetScrollSize()
        {
            Graphics g = CreateGraphics();  // this is really wasteful of resources SlpClient log 07856/02
            g.PageUnit = GraphicsUnit.Millimeter;
            g.PageScale = m_fScaling;
            Point[] bounds = new Point[] { new Point(0, 0), new Point(0, 0)};
            // Layout 0 takes its height from the tab height constant (150) rather than the
            // keyboard height (149).
            if (m_nLcdKeyboardType == 0)
            {
                bounds[1].X = (int)fUni3HangingKbdWidth + nMarginMM * 2;
                bounds[1].Y = (int)fUni3HangingTabHeight + nMarginMM * 2;
            }
            else
            {
                bounds[1].X = (int)fUni3BenchKbdWidth + nMarginMM * 2;
                bounds[1].Y = (int)fUni3BenchKbdHeight + nMarginMM * 2;
            }
            g.TransformPoints(CoordinateSpace.Device,
                CoordinateSpace.World, bounds);
            panelDrawArea.AutoScrollMinSize = new Size(bounds[1].X - bounds[0].X,
                bounds[1].Y - bounds[0].Y);
        }

        /// <summary>
        /// Draws only the text of one key for the current display mode; backgrounds come from
        /// DrawBackground. In template mode, a missing upper row falls back to the default key row
        /// so the cell still gets a style.
        /// </summary>
        void DrawKey(Graphics graphics, int nRow, int nCol)
        {
            if (m_nDisplayMode == KbdDispMode.Template)
            {
                DataRow rowUpper = GetKeyDataRow(nRow, nCol, true);
                DataRow rowLower = GetKeyDataRow(nRow, nCol, false);
                if (rowUpper == null)
                {
                    rowUpper = GetDefaultKeyDataRow();
                }
                RectangleF rect = GetKeyRect(nRow, nCol);
                DrawKeyTemplate(graphics, m_tableUni3PresetKeys, rowUpper, rowLower, rect, m_fScaling);
            }
            else if (m_nDisplayMode == KbdDispMode.UpperPresets)
            {
                DrawKeyPreset(graphics, nRow, nCol, true);
            }
            else
            {
                DrawKeyPreset(graphics, nRow, nCol, false);
            }
        }

        /// <summary>
        /// Shows the key's type name and, for types flagged as displayed, the label's value string
        /// on a second line. Nothing is drawn for cells that cannot hold presets, for null slots,
        /// for type 0 (the value DeleteKeyData writes) or for types without a definition.
        /// </summary>
        void DrawKeyPreset(Graphics graphics, int nRow, int nCol, bool bIsUpper)
        {
            if (!IsPresetKey(nRow, nCol))
                return;

            DataRow row = GetKeyDataRow(nRow, nCol, bIsUpper);
            if (row == null)
                return;

            int nType = m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE);
            if (nType == 0)
                return;

            SlpField field = null;
            field = Uni3PresetsTable.GetKeyTypeDefUni7(nType);
            if (field == null)
                return;

            Brush textBrush;
            // The selected key is drawn in the system highlight text colour, matching the
            // highlight face from GetBkgBrush.
            if (IsSelectedKey(nRow, nCol))
            {
                textBrush = new SolidBrush(Color.FromKnownColor(KnownColor.HighlightText));
            }
            else
            {
                textBrush = new SolidBrush(Color.FromKnownColor(KnownColor.ControlText));
            }
            string text = field.m_sName;
            RectangleF rect = GetKeyRect(nRow, nCol);

            if (field.m_bIsDisplay)
            {
                int nLabel = m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL);
                text += "\n";
                text += field.GetValueString(nLabel);
            }

            graphics.DrawString(text, m_defaultFont, textBrush, rect);
        }
        /// <summary>
        /// Seem redundant - but here in case font stuff needs changing - SlpClient log 07856/04
        /// </summary>
        /// <param name="nFontId"></param>
        /// <returns></returns>
        Font GetStringFont(int nFontId)
        {
            // Maps font ids 1, 3, 6, 14 and 15 to Courier New at 7, 9, 11, 10 and 14 points scaled
            // by the zoom; any other id gets 9 points. For example, id 15 at zoom 0.6 gives 8.4
            // pt. The caller owns the returned font.
            switch (nFontId)
            {
                case 1:
                    return new Font("Courier New", 7 * m_fScaling, GraphicsUnit.Point);
                case 3:
                    return new Font("Courier New", 9 * m_fScaling, GraphicsUnit.Point);
                case 6:
                    return new Font("Courier New", 11 * m_fScaling, GraphicsUnit.Point);
                case 14:
                    return new Font("Courier New", 10 * m_fScaling, GraphicsUnit.Point);
                case 15:
                    return new Font("Courier New", 14 * m_fScaling, GraphicsUnit.Point);
                default:
                    return new Font("Courier New", 9 * m_fScaling, GraphicsUnit.Point);
            }
        }

        /// <summary>
        /// Whether the preset's keyboard type allows a preset at this cell. It asks with the
        /// upper-layer slot index, so both layers of a cell get the same answer.
        /// </summary>
        bool IsPresetKey(int nRow, int nCol)
        {
            return Uni3PresetsTable.IsPresetKey((Uni3PresetKbdType)
                m_tableUni3Presets.GetNumericValue(m_dataRowPresets,
                (int)SlpPresetSetup.Uni7PresetFieldId.KBD_TYPE),
                GetKeyIndex(nRow, nCol, true));
        }

        void DrawBackground(Graphics graphics)
        {
            if (m_nLcdKeyboardType == 0)
                DrawBackgroundUni3Hanging(graphics);
            else
                DrawBackgroundUni3Bench(graphics);
        }

        /// <summary>
        /// Added to be able to draw a line before drawing text. SlpClient log 07856/13
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="brush"></param>
        /// <param name="fX"></param>
        /// <param name="fY"></param>
        /// <param name="fWidth"></param>
        /// <param name="fHeight"></param>
        /// <param name="fRadius"></param>
        public static void DrawRoundedRectBottom(Graphics graphics, Brush brush, float fX, float fY,
            float fWidth, float fHeight, float fRadius)
        {
            // Fills a shape with a square top and rounded bottom corners: top edge, right side
            // down to the arc, bottom-right arc, bottom edge, bottom-left arc, and CloseFigure
            // draws the left side back up. Split keys use it for their lower half, so the top of
            // that half meets the upper half flush.
            float fDia = fRadius * 2;
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddLine(fX, fY, fX + fWidth, fY);
            path.AddLine(fX + fWidth, fY, fX + fWidth, fY + fHeight - fRadius);
            path.AddArc(fX + fWidth - fDia, fY + fHeight - fDia, fDia, fDia, 0, 90);
            path.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight);
            path.AddArc(fX, fY + fHeight - fDia, fDia, fDia, 90, 90);
            path.CloseFigure();
            graphics.FillPath(brush, path);
        }

        /// <summary>
        /// Draws a key as it looks in template mode and on paper: the text in the key's own font,
        /// colour and alignment, centred vertically. A double-height key is split into halves, the
        /// upper row's text in the top half and the lower row's in the bottom half. An optional
        /// dividing line, one device pixel thick, can be drawn between the halves.
        /// </summary>
        public static void DrawKeyTemplate(Graphics graphics, SlpDbTable tableKeyboardKeys, DataRow rowUpper,
            DataRow rowLower, RectangleF rect, float fScaling)
        {
            if (tableKeyboardKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY) == 1)
                return;
            if (rowUpper == null)
            {
                return;
            }

            int nLinesDrawn;
            string sText = string.Empty;
            // Working copy of the key rectangle, widened by one world unit so text that fits
            // exactly is not clipped at the right edge.
            RectangleF rect2 = rect;
            rect2.Width += 1.0f;  // avoid clipping text
            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            // The cast requires the table wrapper to be a Uni3PresetKeyTable, which supplies the
            // alignment from the row's justification.
            stringFormat.Alignment = ((Uni3PresetKeyTable)tableKeyboardKeys).GetStringAlignment(rowUpper);
            stringFormat.Trimming = StringTrimming.Word;

            Boolean bIs2Lines = (tableKeyboardKeys.GetNumericValue(rowUpper, 
                (int)SlpPresetSetup.Uni3PresetKeyFieldId.IS_DOUBLE_HEIGHT) == 1);
            if (bIs2Lines)
            {
                // For a split key, the upper text only gets the top half of the rectangle.
                rect2.Height = rect2.Height / 2;
            }
            string[] alines = ParseKeyText(
                tableKeyboardKeys.GetStringValue(rowUpper, 
                (int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT));
            Font font = GetTextFont(tableKeyboardKeys, rowUpper, fScaling);
            Brush textBrush = new SolidBrush(Color.FromArgb(tableKeyboardKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR_TEXT)));

            // Rejoins the parsed lines with \n. If the rectangle height is zero or less, no lines
            // are added and only the optional label line can follow.
            for (nLinesDrawn = 0; nLinesDrawn < alines.Length && rect2.Height > 0; nLinesDrawn++)
            {
                if (nLinesDrawn > 0)
                    sText += "\n";
                sText += alines[nLinesDrawn];
            }
            // When general setting 55 is on and flag 0 of the key's type definition is 1, the
            // numeric label is appended as an extra line.
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(55) == true &&
                Uni3PresetsTable.GetKeyTypeDefUni7(tableKeyboardKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE)).GetFlag(0) == 1)
            {
                sText = sText + "\n" + tableKeyboardKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL).ToString();
            }
            graphics.DrawString(sText, font, textBrush, rect2, stringFormat);

            if (bIs2Lines && rowLower != null)
            {
                rect2 = rect;
                // The lower row's text goes in the bottom half, using its own font, colour and
                // alignment.
                rect2.Y += rect2.Height / 2;
                rect2.Height = rect2.Height / 2;
                alines = ParseKeyText(tableKeyboardKeys.GetStringValue(rowLower,
                    (int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT));
                font = GetTextFont(tableKeyboardKeys, rowLower, fScaling);
                textBrush = new SolidBrush(Color.FromArgb(tableKeyboardKeys.GetNumericValue(rowLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR_TEXT)));
                stringFormat.Alignment = ((Uni3PresetKeyTable)tableKeyboardKeys).GetStringAlignment(rowLower);

                sText = string.Empty;
                for (nLinesDrawn = 0; nLinesDrawn < alines.Length && rect2.Height > 0; nLinesDrawn++)
                {
                    if (nLinesDrawn > 0)
                        sText += "\n";
                    sText += alines[nLinesDrawn];
                }
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(55) == true &&
                Uni3PresetsTable.GetKeyTypeDefUni7(tableKeyboardKeys.GetNumericValue(rowLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE)).GetFlag(0) == 1)
                {
                    sText = sText + "\n" + tableKeyboardKeys.GetNumericValue(rowLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL).ToString();
                }
                graphics.DrawString(sText, font, textBrush, rect2, stringFormat);
                //Draws a line in the middle of a Key. SlpClient log 07856/13
                if (tableKeyboardKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.IS_DASHED_LINE) == 1)
                {
                    // Converting one device pixel into world units gives a pen exactly one pixel
                    // wide at any zoom; the line runs across the full key width at its vertical
                    // middle.
                    float fY = rect.Y + rect.Height / 2;
                    PointF[] pointF = new PointF[] { new PointF(0.0f, 0.0f), new PointF(1.0f, 1.0f) };
                    graphics.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pointF);        
                    graphics.DrawLine(new System.Drawing.Pen(Color.Black, pointF[1].Y - pointF[0].Y), rect.X, fY, rect.X + rect.Width, fY);
                } 
            }
        }

        /// <summary>
        /// Builds the key's font from its stored fields. The size is divided by 10 and multiplied
        /// by the zoom, so 80 at zoom 0.6 gives 4.8 pt; a stored 0 falls back to 80. Bold,
        /// strike-through, italic and underline flags are combined, and TEXT_FONT_SET is passed as
        /// the GDI character set. The caller owns the returned font.
        /// </summary>
        private static Font GetTextFont(SlpDbTable tableKeyboardKeys, DataRow row, float fScaling)
        {
            int sz = tableKeyboardKeys.GetNumericValue(row, ((int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_SIZE));
            if (sz == 0)
                sz = 80;
            FontStyle fs;
            if (tableKeyboardKeys.GetNumericValue(row, ((int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_BOLD)) == 1)
            {
                fs = FontStyle.Bold;
            }
            else
            {
                fs = FontStyle.Regular;
            }
            if (tableKeyboardKeys.GetNumericValue(row, ((int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_STRIKE_THRU)) == 1)
            {
                fs = fs | FontStyle.Strikeout;
            }
            if (tableKeyboardKeys.GetNumericValue(row, ((int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_ITALIC)) == 1)
            {
                fs = fs | FontStyle.Italic;
            }
            if (tableKeyboardKeys.GetNumericValue(row, ((int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_UNDERLINE)) == 1)
            {
                fs = fs | FontStyle.Underline;
            }
            // The byte cast keeps only the low 8 bits of the stored value.
            byte bFontSet = (byte)tableKeyboardKeys.GetNumericValue(row, ((int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_FONT_SET));
            return new Font(tableKeyboardKeys.GetStringValue(row, ((int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_FONT)), fScaling * sz / 10, fs, GraphicsUnit.Point, bFontSet);
        }

        /// <summary>
        /// Draws the bench outline and then the face of each uncovered cell; split keys get their
        /// lower half painted in the lower layer's colour. When chkCutRight is checked, the outline
        /// is 266 mm wide instead of 283, and the loop covers one column fewer because the checkbox
        /// handler decremented m_nKeyboardCols.
        /// </summary>
        void DrawBackgroundUni3Bench(Graphics graphics)
        {
            float fKbdWidth = fUni3BenchKbdWidth;
            if (chkCutRight.Checked)
            {
                fKbdWidth = fUni3BenchKbdWidthShort;
            }
            // The outline is 7 mm wider and 9.5 mm shorter than the keyboard constants, with
            // corner radius 5 at the top and 1 at the bottom.
            DrawRoundedRectUni3(graphics, Brushes.Black, 3, -1.5f, fKbdWidth + 7, fUni3BenchKbdHeight - 9.5f, 5, 1.0f);

            for (int nRow = 0; nRow < m_nKeyboardRows; nRow++)
            {
                for (int nCol = 0; nCol < m_nKeyboardCols; nCol++)
                {
                    if (!IsLinkedKey(nRow, nCol))
                    {
                        DataRow row = GetKeyDataRow(nRow, nCol, true);
                        DrawRoundedRect(graphics, GetBkgBrush(nRow, nCol, true), GetKeyRect(nRow, nCol), 1.0f);
                        // The upper row decides whether a key is split, from its EMPTY and
                        // IS_DOUBLE_HEIGHT flags.
                        if (IsSplitKey(row))
                        {
                            row = GetKeyDataRow(nRow, nCol, false);
                            DrawRoundedRectBottom(graphics, GetBkgLowerBrush(nRow, nCol, false), GetKeyRectBottom(nRow, nCol), 1.0f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the bench version for layout 0, but with a fixed 8 x 14 loop and an outline 16
        /// mm wider and 5.5 mm taller than the keyboard, rounded with radius 5 at the top and 11 at
        /// the bottom.
        /// </summary>
        void DrawBackgroundUni3Hanging(Graphics graphics)
        {
            DrawRoundedRectUni3(graphics, Brushes.Black, 0, -1.5f, fUni3HangingKbdWidth + 16, fUni3HangingKbdHeight + 5.5f, 5, 11f);

            for (int nRow = 0; nRow < 8; nRow++)
            {
                for (int nCol = 0; nCol < 14; nCol++)
                {
                    if (!IsLinkedKey(nRow, nCol))
                    {
                        DataRow row = GetKeyDataRow(nRow, nCol, true);
                        DrawRoundedRect(graphics, GetBkgBrush(nRow, nCol, true), GetKeyRect(nRow, nCol), 1.0f);
                        if (IsSplitKey(row))
                        {
                            row = GetKeyDataRow(nRow, nCol, false);
                            DrawRoundedRectBottom(graphics, GetBkgLowerBrush(nRow, nCol, false), GetKeyRectBottom(nRow, nCol), 1.0f);
                        }
                    }
                }
            }
        }

        void DrawRoundedRectBottom(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
        {
            DrawRoundedRectBottom(graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, fRadius);
        }

        /// <summary>
        /// Lower half of a key's rectangle, including any merged extent. For example, a key 17.5
        /// tall at Y 53 gives a half starting at 61.75 with height 8.75.
        /// </summary>
        RectangleF GetKeyRectBottom(int nRow, int nCol)
        {
            RectangleF rect = GetKeyRect(nRow, nCol);
            rect.Y += rect.Height / 2;
            rect.Height -= rect.Height / 2; ;
            return rect;
        }

        /// <summary>
        /// An EMPTY filler is never split; any other key is split exactly when its double-height
        /// flag is 1.
        /// </summary>
        bool IsSplitKey(DataRow row)
        {
            if (m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY) == 1)
            {
                return false;
            }    
            return (m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.IS_DOUBLE_HEIGHT) == 1);
        }

        /// <summary>
        /// Draws a 6 x 6 grid of key faces inside an outline sized from the self keyboard
        /// constants. The rectangles come from GetKeyRect, so they use the current layout's
        /// geometry.
        /// </summary>
        void DrawBackgroundUni3Self(Graphics graphics)
        {
            DrawRoundedRectUni3(graphics, Brushes.Black, 0, -1.5f, fUni3SelfKbdWidth + 16, fUni3SelfKbdHeight + 5.5f, 5, 11f);
            for (int nRow = 0; nRow < 6; nRow++)
            {
                for (int nCol = 0; nCol < 6; nCol++)
                {
                    if (!IsLinkedKey(nRow, nCol))
                        DrawRoundedRect(graphics, GetBkgBrush(nRow, nCol, true), GetKeyRect(nRow, nCol), 1.0f);
                }
            }
        }

        /// <summary>
        /// Rectangle of a key including the cells it is merged with. RIGHT widens it to the right
        /// edge of the next column, and DOWN extends it to the bottom of the next row. For example,
        /// layout 0 cell (0,0) starts at X 9.5; column 1 ends at 27 + 16.5 = 43.5, so with RIGHT
        /// the width becomes 34, gap included. Links on the last row or column are ignored.
        /// </summary>
        RectangleF GetKeyRect(int nRow, int nCol)
        {
            DataRow keyRow = GetKeyDataRow(nRow, nCol);
            if (keyRow == null)
                return GetKeyRectSingle(nRow, nCol);

            // The link is read through the two-argument slot lookup, so it follows m_nTableId.
            KeyLinkOptions nKeyLink = (KeyLinkOptions)GetSlpDbTable().GetNumericValue(keyRow, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);

            RectangleF rect = GetKeyRectSingle(nRow, nCol);
            switch (nKeyLink)
            {
                case KeyLinkOptions.NONE:
                    break;
                case KeyLinkOptions.RIGHT:
                    if (nCol < m_nNumCols - 1)
                    {
                        RectangleF rectR = GetKeyRectSingle(nRow, nCol + 1);
                        rect.Width = rectR.X + rectR.Width - rect.X;
                    }
                    break;
                case KeyLinkOptions.DOWN:
                    if (nRow < m_nNumRows - 1)
                    {
                        RectangleF rectD = GetKeyRectSingle(nRow + 1, nCol);
                        rect.Height = rectD.Y + rectD.Height - rect.Y;
                    }
                    break;
                case KeyLinkOptions.RIGHT_DOWN:
                    if (nCol < m_nNumCols - 1)
                    {
                        RectangleF rectR = GetKeyRectSingle(nRow, nCol + 1);
                        rect.Width = rectR.X + rectR.Width - rect.X;
                    }
                    if (nRow < m_nNumRows - 1)
                    {
                        RectangleF rectD = GetKeyRectSingle(nRow + 1, nCol);
                        rect.Height = rectD.Y + rectD.Height - rect.Y;
                    }
                    break;
            }
            return rect;
        }

        /// <summary>
        /// Unmerged rectangle of one cell. Layout 0 has four blocks: rows 0-2 are 16.5 mm tall on a
        /// 17.5 pitch, rows 3 and later 17.5 tall on 18.5 from 53. Columns 0-9 are 16.5 wide on
        /// 17.5, columns 10 and later 18 wide on 19 from 184.5. For example, (4,2) gives top 71.5
        /// and left 44.5. The bench layout is a uniform 16 mm grid: (2,3) has top 34.5 and left 55.
        /// </summary>
        RectangleF GetKeyRectSingle(int nRow, int nCol)
        {
            float fHeight, fWidth, fTop, fLeft;
            if (m_nLcdKeyboardType == 0)
            {
                if (nRow >= 3 && nCol < 10)
                {
                    fHeight = 17.5f;
                    fWidth = 16.5f;
                    fTop = fKeyGap + ((nRow - 3) * 18.5f + 52.5f) - 0.5f;
                    fLeft = fKeyGap + nCol * 17.5f + 8.5f;
                }
                else if (nRow < 3 && nCol >= 10)
                {
                    fHeight = 16.5f;
                    fWidth = 18f;
                    fTop = fKeyGap + nRow * 17.5f - 0.5f;
                    fLeft = fKeyGap + ((nCol - 10) * 19f + 175f) + 8.5f;
                }
                else if (nRow >= 3 && nCol >= 10)
                {
                    fHeight = 17.5f;
                    fWidth = 18f;
                    fTop = fKeyGap + ((nRow - 3) * 18.5f + 52.5f) - 0.5f;
                    fLeft = fKeyGap + ((nCol - 10) * 19f + 175f) + 8.5f;
                }
                else
                {
                    fHeight = 16.5f;
                    fWidth = 16.5f;
                    fTop = fKeyGap + nRow * 17.5f - 0.5f;
                    fLeft = fKeyGap + nCol * 17.5f + 8.5f;
                }
            }
            else
            {
                fHeight = 16f;
                fWidth = 16f;
                fTop = fKeyGap + nRow * 16.5f + 0.5f;
                fLeft = fKeyGap + nCol * 17f + 3f;
            }
            return new RectangleF(fLeft, fTop, fWidth, fHeight);
        }

        /// <summary>
        /// Face colour of a key. The selected cell gets the highlight colour, except while
        /// printing. In template mode the layer row's stored ARGB background is used, with the
        /// default key row standing in when the slot is null or the row is an EMPTY filler.
        /// Otherwise cells that can hold presets are white and the rest light grey. New
        /// SolidBrushes are returned to the caller.
        /// </summary>
        Brush GetBkgBrush(int nRow, int nCol, bool bIsUpper)
        {
            if (m_bIsPrinting == false && IsSelectedKey(nRow, nCol))
            {
                return new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
            }
            if (m_nDisplayMode == KbdDispMode.Template)
            {
                DataRow row = GetKeyDataRow(nRow, nCol, bIsUpper);
                if (row == null || m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY) == 1)
                {
                    row = GetDefaultKeyDataRow();
                }
                return new SolidBrush(Color.FromArgb(m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.BACKGROUND_COLOR)));
            }
            else
            {
                if (IsPresetKey(nRow, nCol))
                {
                    return Brushes.White;
                }
                else
                {
                    return Brushes.LightGray;
                }
            }
        }

        /// <summary>
        /// Like GetBkgBrush, but for the lower half of split keys. An EMPTY lower row keeps its own
        /// colour; only a null slot falls back to the default key row.
        /// </summary>
        Brush GetBkgLowerBrush(int nRow, int nCol, bool bIsUpper)
        {
            if (m_bIsPrinting == false && IsSelectedKey(nRow, nCol))
            {
                return new SolidBrush(Color.FromKnownColor(KnownColor.Highlight));
            }

            if (m_nDisplayMode == KbdDispMode.Template)
            {
                DataRow row = GetKeyDataRow(nRow, nCol, bIsUpper);
                if (row == null)
                {
                    row = GetDefaultKeyDataRow();
                }
                return new SolidBrush(Color.FromArgb(m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.BACKGROUND_COLOR)));
            }
            else
            {
                if (IsPresetKey(nRow, nCol))
                {
                    return Brushes.White;
                }
                else
                {
                    return Brushes.LightGray;
                }
            }
        }

        bool IsSelectedKey(int nRow, int nCol)
        {
            return (nRow == m_nSelectedRow && nCol == m_nSelectedCol);
        }

        /// <summary>
        /// For the preset key table, looks up a colour by number in the key colour list. The list
        /// is sorted in place, and an id below 0 or above the maximum becomes 0. The last entry
        /// with a matching number wins, and with no match the first entry is used. Any exception,
        /// such as an empty list, gives black; other tables always get grey.
        /// </summary>
        Color GetBrushColor(DataRow row, int nFieldId)
        {
            if (m_nTableId == SlpDataTableId.UNI3_PRESET_KEY_TABLE)
            {
                try
                {
                    ((ArrayList)m_PresetKeySettings.m_aUni7PresetKeyColors).Sort(
                        new KeyColorComparer());
                    int nColorId = GetSlpDbTable().GetNumericValue(row, nFieldId);
                    if (nColorId < 0 || nColorId > EditPresetKeyColor.m_nUni7KeyColorsMaxNum)
                        nColorId = 0;
                    SlpPresetKeyColor key = null;
                    foreach (SlpPresetKeyColor c in (ArrayList)m_PresetKeySettings.m_aUni7PresetKeyColors)
                    {
                        if (c.m_nColorNo == nColorId)
                        {
                            key = c;
                        }
                    }
                    if (key == null)
                        key = (SlpPresetKeyColor)((ArrayList)m_PresetKeySettings.m_aUni7PresetKeyColors)[0];
                    return Color.FromArgb(key.m_nColor);
                }
                catch
                {
                    return Color.Black;
                }
            }
            else
            {
                return Color.FromKnownColor(KnownColor.Gray);
            }
        }

        void DrawRoundedRect(Graphics graphics, Brush brush, RectangleF rect, float fRadius)
        {
            DrawRoundedRect(graphics, brush, rect.X, rect.Y, rect.Width, rect.Height, fRadius);
        }

        /// <summary>
        /// Fills a rectangle with all four corners rounded to the same radius, traced clockwise
        /// from the top-left arc. GraphicsPath joins consecutive segments with straight lines, so
        /// each arc connects to the next edge.
        /// </summary>
        public static void DrawRoundedRect(Graphics graphics, Brush brush, float fX, float fY,
            float fWidth, float fHeight, float fRadius)
        {
            float fDia = fRadius * 2;
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddArc(fX, fY, fDia, fDia, 180, 90);
            path.AddLine(fDia, fY, fX + fWidth - fRadius, fY);
            path.AddArc(fX + fWidth - fDia, fY, fDia, fDia, 270, 90);
            path.AddLine(fX + fWidth, fY + fRadius, fX + fWidth, fY + fHeight - fRadius);
            path.AddArc(fX + fWidth - fDia, fY + fHeight - fDia, fDia, fDia, 0, 90);
            path.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight);
            path.AddArc(fX, fY + fHeight - fDia, fDia, fDia, 90, 90);
            path.CloseFigure();
            graphics.FillPath(brush, path);
        }

        /// <summary>
        /// Same outline as DrawRoundedRect, but with fRadius1 for the two top corners and fRadius2
        /// for the two bottom ones; used for the keyboard frame.
        /// </summary>
        void DrawRoundedRectUni3(Graphics graphics, Brush brush, float fX, float fY,
            float fWidth, float fHeight, float fRadius1, float fRadius2)
        {
            float fDia1 = fRadius1 * 2;
            float fDia2 = fRadius2 * 2;
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddArc(fX, fY, fDia1, fDia1, 180, 90);
            path.AddLine(fDia1, fY, fX + fWidth - fRadius1, fY);
            path.AddArc(fX + fWidth - fDia1, fY, fDia1, fDia1, 270, 90);
            path.AddLine(fX + fWidth, fY + fRadius1, fX + fWidth, fY + fHeight - fRadius2);
            path.AddArc(fX + fWidth - fDia2, fY + fHeight - fDia2, fDia2, fDia2, 0, 90);
            path.AddLine(fX + fWidth - fRadius2, fY + fHeight, fX + fRadius2, fY + fHeight);
            path.AddArc(fX, fY + fHeight - fDia2, fDia2, fDia2, 90, 90);
            path.CloseFigure();
            graphics.FillPath(brush, path);
        }

        /// <summary>
        /// Slot lookup in m_aPresetKeyRows regardless of m_nTableId. The ArrayList indexer throws
        /// ArgumentOutOfRangeException past the end, so the list must hold both layers plus the
        /// default slot.
        /// </summary>
        DataRow GetKeyDataRow(int nRow, int nCol, bool bIsUpper)
        {
            int nKeyIndex = GetKeyIndex(nRow, nCol, bIsUpper);
            return (DataRow)m_aPresetKeyRows[nKeyIndex];
        }

        /// <summary>
        /// The upper slot is row*m_nNumCols+col, and the lower layer adds 120. With 14 columns,
        /// cell (2,5) is slot 33 upper and 153 lower; with 17, cell (1,3) is 20 and 140. Both grids
        /// have at most 120 cells (8 x 14 = 112, 6 x 17 = 102), so the layers and the default slot
        /// 240 never overlap.
        /// </summary>
        int GetKeyIndex(int nRow, int nCol, bool bIsUpper)
        {
            int nIdx = nRow * m_nNumCols + nCol;
            if (bIsUpper == false)
            {
                nIdx += 120;
            }
            return nIdx;
        }

        /// <summary>
        /// Prints the keyboard in template style at scale 1.0, so 1 mm of keyboard is 1 mm on
        /// paper, shifted down by twice the margin. The zoom and display mode are saved first and
        /// restored after the try, including when an exception was logged. m_bIsPrinting suppresses
        /// the selection highlight while the page is drawn.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float fKeyScaling = m_fScaling;
            m_fScaling = 1.0f;
            KbdDispMode nOldDisplayMode = m_nDisplayMode;
            try
            {
                e.Graphics.PageUnit = GraphicsUnit.Millimeter;

                e.Graphics.TranslateTransform(0, nMarginMM * 2);
                m_nDisplayMode = KbdDispMode.Template;
                m_bIsPrinting = true;
                DrawBackground(e.Graphics);
                for (int nRow = 0; nRow < m_nKeyboardRows; nRow++)
                {
                    for (int nCol = 0; nCol < m_nKeyboardCols; nCol++)
                    {
                        DrawKey(e.Graphics, nRow, nCol);
                    }
                }
                m_bIsPrinting = false;
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
            }
            m_nDisplayMode = nOldDisplayMode;
            m_fScaling = fKeyScaling;
        }

        /// <summary>
        /// Saves first. In setting-50 mode a docked form then reports OK to its host through
        /// OnMDIModeClose. Otherwise it records the save, so Closing reports OK without asking, and
        /// closes the form only when it is an MDI child.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DoSavePreset();

            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(50))
            {
                if (Dock != DockStyle.None)
                {
                    MDIModeCloseEventArgs mode = new MDIModeCloseEventArgs();
                    mode.DResult = DialogResult.OK;
                    OnMDIModeClose(mode);
                }
            }
            else
            {
                //Added flag to indicate saving has occurred - SlpClient log 07856/07
                m_bIsSave = true;
                if (MdiParent != null)
                    Close();
            }

        }

        /// <summary>
        /// Writes the preset and, if changed, its keys. It returns at once only when the server
        /// does not support key updates and nothing was modified. A new preset is logged, merged
        /// into the DataTables and inserted into m_aKbdRows; an existing one has its values copied
        /// back into the original rows. Errors are logged and shown without a retry.
        /// </summary>
        void DoSavePreset()
        {
            if (!m_SlpClient.IsDataUpdateSupported(SlpDataTableId.UNI3_PRESET_KEY_TABLE) && !m_bIsModified)
                return;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (textName.Text != m_tableUni3Presets.GetStringValue(m_dataRowPresets, (int)SlpPresetSetup.Uni7PresetFieldId.NAME))
                    m_tableUni3Presets.SetValue(m_dataRowPresets, (int)SlpPresetSetup.Uni7PresetFieldId.NAME, textName.Text);
                m_tableUni3SelfPresets.SetValue(m_dataRowSelfPresets, (int)SlpPresetSetup.Uni3SelfPresetFieldId.NAME, textName.Text);

                // A null m_oldRow means the preset has never been stored, so it is logged as an
                // addition and its rows are added or merged by ID.
                if (m_oldRow == null)
                {
                    m_SlpClient.LogAddition(m_tableUni3Presets, m_nRecNo);
                    CheckDataTable(m_tableUni3Presets, m_dataTableUni3Presets, m_dataRowPresets);
                    CheckDataTable(m_tableUni3SelfPresets, m_dataTableUni3SelfPresets, m_dataRowSelfPresets);

                    if (m_nIdx < m_aKbdRows.Count)
                    {
                        m_aKbdRows.Insert(m_nIdx, m_dataRowPresets);
                    }
                    else
                    {
                        m_aKbdRows.Add(m_dataRowPresets);
                    }
                    // Remember the new rows as the originals, so a second Save takes the update
                    // branch instead of adding the preset again.
                    m_oldRow = m_dataRowPresets;
                    m_oldRowSelf = m_dataRowSelfPresets;
                }
                else
                {
                    m_SlpClient.LogUpdate(m_tableUni3Presets, m_nRecNo);
                    m_tableUni3Presets.CopyRowValues(m_oldRow, m_dataRowPresets);
                    m_tableUni3SelfPresets.CopyRowValues(m_oldRowSelf, m_dataRowSelfPresets);
                }

                // The preset table is written before the key rows.
                m_tableUni3Presets.Update(m_dataTableUni3Presets);

                // All key rows are replaced: each current DataTable row is deleted, then each
                // non-null slot row, EMPTY fillers included, is added back. UpdateChildRows writes
                // the whole set under m_nRecNo.
                if (m_bIsModified)
                {
                    // update all of the keys

                    // delete any existing keys, even if it's the same row!
                    foreach (DataRow row in m_dataTableUni3PresetKeys.Rows)
                    {
                        row.Delete();
                    }
                    // add back in all but the blanks
                    foreach (DataRow row in m_aPresetKeyRows)
                    {
                        if (row != null)
                        {
                            try
                            {
                                m_dataTableUni3PresetKeys.Rows.Add(row);
                            }
                            catch // workaround the .NET behaviour that seemingly damages the DataRow when it Deletes it.
                            {
                                m_dataTableUni3PresetKeys.ImportRow(row);
                            }
                        }
                    }
                    m_tableUni3PresetKeys.UpdateChildRows(m_nRecNo, m_dataTableUni3PresetKeys);
                }
                // Self keys follow the same replace pattern, gated by the flag the self key editor
                // sets. The self preset table is written in this branch as well.
                if (m_bIsModifySelfKeyboard)
                {
                    // update keys only if it's a new set (ie. not clicking ok twice)
                    if (!m_bHasBeenSaved)
                    {
                        // delete any existing keys (even if it's the same row)
                        foreach (DataRow row in m_dataTableUni3SelfPresetKeys.Rows)
                        {
                            row.Delete();
                        }
                        // add back in all but the blanks
                        foreach (DataRow row in m_aSelfPresetKeyRows)
                        {
                            if (row != null)
                            {
                                try
                                {
                                    m_dataTableUni3SelfPresetKeys.Rows.Add(row);
                                }
                                catch // workaround the .NET behaviour that seemingly damages the DataRow when it Deletes it.
                                {
                                    m_dataTableUni3SelfPresetKeys.ImportRow(row);
                                }
                            }
                        }
                    }
                    m_tableUni3SelfPresets.Update(m_dataTableUni3SelfPresets);
                    m_tableUni3SelfPresetKeys.UpdateChildRows(m_nRecNo, m_dataTableUni3SelfPresetKeys);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(SlpUtils.GetErrorMessage(SlpErrCode.ERROR_UNKNOWN));
                SlpClient.m_EventLog.LogException(ex);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Merges a working row into a DataTable by ID. If some row's first column equals the
        /// working row's ID field, the values are copied into that row; otherwise the working row
        /// itself is added. Convert.ToInt32 throws on DBNull, so both IDs must be filled.
        /// </summary>
        void CheckDataTable(SlpDbTable table, DataTable dataTable, DataRow row)
        {
            foreach (DataRow r in dataTable.Rows)
            {
                if (System.Convert.ToInt32(r[0]) == System.Convert.ToInt32(row[(int)SlpPresetSetup.Uni7PresetFieldId.ID]))
                {
                    table.CopyRowValues(r, row);
                    return;
                }
            }
            dataTable.Rows.Add(row);
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            DoEditKey();
        }

        /// <summary>
        /// Opens the key dialog on detached copies of the selected key's upper and lower rows, so
        /// cancelling leaves the grid unchanged. After OK it takes an undo snapshot, then CopyToKey
        /// writes both copies into the grid. The link the key had before editing is passed along,
        /// so CopyToKey can clear or claim neighbour cells when the span changes.
        /// </summary>
        void DoEditKey()
        {
            EditKeyboardKey dlg = new EditKeyboardKey();

            dlg.m_rowKeyUpper = GetDataTable().NewRow();
            dlg.m_bIsEdit = true;
            DataRow row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
            if (row != null)
            {
                // An EMPTY filler opens with the default key's look but keeps its PARENT_ID, type
                // and label, so the slot and preset assignment survive.
                if (m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY) == 1)
                {
                    DataRow rowDef = GetDefaultKeyDataRow();
                    m_tableUni3PresetKeys.CopyRowValues(dlg.m_rowKeyUpper, rowDef);

                    m_tableUni3PresetKeys.SetValue(dlg.m_rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID, m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID));
                    m_tableUni3PresetKeys.SetValue(dlg.m_rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE));
                    m_tableUni3PresetKeys.SetValue(dlg.m_rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL));
                }
                else
                {
                    m_tableUni3PresetKeys.CopyRowValues(dlg.m_rowKeyUpper, row);
                }
            }
            else
            {
                // A null slot starts from the default key row when one exists, and from a blank
                // row otherwise.
                DataRow rowDef = GetDefaultKeyDataRow();
                if (rowDef != null)
                {
                    m_tableUni3PresetKeys.CopyRowValues(dlg.m_rowKeyUpper, rowDef);
                }
            }

            // The lower copy follows the same rules; which branch it takes depends on the EMPTY
            // flag of the upper copy built above.
            dlg.m_rowKeyLower = m_dataTableUni3PresetKeys.NewRow();
            row = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
            if (row != null)
            {
                if (m_tableUni3PresetKeys.GetNumericValue(dlg.m_rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY) == 1)
                {
                    DataRow rowDef = GetDefaultKeyDataRow();
                    m_tableUni3PresetKeys.CopyRowValues(dlg.m_rowKeyLower, rowDef);
                    m_tableUni3PresetKeys.SetValue(dlg.m_rowKeyLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID, m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID));
                    m_tableUni3PresetKeys.SetValue(dlg.m_rowKeyLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE));
                    m_tableUni3PresetKeys.SetValue(dlg.m_rowKeyLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL));

                }
                else
                {
                    m_tableUni3PresetKeys.CopyRowValues(dlg.m_rowKeyLower, row);
                }
            }
            else
            {
                DataRow rowDef = GetDefaultKeyDataRow();
                if (rowDef != null)
                {
                    m_tableUni3PresetKeys.CopyRowValues(dlg.m_rowKeyLower, rowDef);
                }
            }
            // The edited key becomes a real key, no longer a filler, so template mode draws it
            // with its own style.
            m_tableUni3PresetKeys.SetValue(dlg.m_rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 0);
            // Passes the single-cell size to the dialog, plus combined sizes when there is a
            // neighbour to the right or below; 0 means no double size is available at the last
            // column or row.
            RectangleF rectF = GetKeyRectSingle(m_nSelectedRow, m_nSelectedCol);
            dlg.m_fWidth = rectF.Width;
            dlg.m_fHeight = rectF.Height;
            if (m_nSelectedCol < m_nNumCols - 1 && m_nSelectedRow < m_nNumRows)
            {
                rectF = GetKeyRectSingle(m_nSelectedRow, m_nSelectedCol + 1);
                dlg.m_fDoubleWidth = dlg.m_fHeight + rectF.Height + 1;
            }
            else
            {
                dlg.m_fDoubleWidth = 0;
            }
            if (m_nSelectedRow < m_nNumRows - 1)
            {
                rectF = GetKeyRectSingle(m_nSelectedRow + 1, m_nSelectedCol);
                dlg.m_fDoubleHeight = dlg.m_fHeight + rectF.Height + 1;
            }
            else
            {
                dlg.m_fDoubleHeight = 0;
            }
            dlg.m_SlpClient = m_SlpClient;
            dlg.m_tableKeyboardKeys = m_tableUni3PresetKeys;     //SlpClient log 7856/24
            dlg.m_PresetKeySettings = m_PresetKeySettings;
            dlg.m_bIsPresetKey = IsPresetKey(m_nSelectedRow, m_nSelectedCol);

            // Captured before the dialog can change KEY_LINK, so CopyToKey can compare the old and
            // new spans.
            KeyLinkOptions nOldLink = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(dlg.m_rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);

            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // The snapshot is taken only after OK, so a cancelled dialog leaves no undo step.
            SaveUndoData();

            CopyToKey(m_nSelectedRow, m_nSelectedCol, dlg.m_rowKeyUpper, dlg.m_rowKeyLower, nOldLink);

            panelDrawArea.Invalidate();

            m_bIsModified = true;
        }

        void SaveUndoData()
        {
            KeyboardBuffer buf = new KeyboardBuffer();
            buf.m_nDisplayMode = m_nDisplayMode;
            buf.m_nSelectedRow = m_nSelectedRow;
            buf.m_nSelectedCol = m_nSelectedCol;
            // Walks every slot, including the lower layer and the default slot, so the snapshot
            // mirrors the whole list.
            for (int i = 0; i < m_aPresetKeyRows.Count; i++)
            {
                DataRow row = (DataRow)m_aPresetKeyRows[i];
                if (row != null)
                {
                    // Each non-null row is stored as an array filled by CopyRowToArray; null slots
                    // stay null, so snapshot indexes match slot indexes.
                    SlpArrayList aRow = new SlpArrayList();
                    ((Uni3PresetKeyTable)m_tableUni3PresetKeys).CopyRowToArray(aRow, row);
                    buf.m_aKeyList.Add(aRow);
                }
                else
                {
                    buf.m_aKeyList.Add(null);
                }
            }
            m_UndoBuffer.SaveUndoData(buf);
        }

        /// <summary>
        /// Returns the default-style row at slot m_nKeysNum*2 (240), just past both layers, from
        /// the list chosen by m_nTableId. Its style fills keys that are empty or missing.
        /// </summary>
        private DataRow GetDefaultKeyDataRow()
        {
            ArrayList aRow = GetArrayList();
            return (DataRow)aRow[m_nKeysNum * 2];
        }

        /// <summary>
        /// Picks the slot list for m_nTableId; the self preset key table gets its own list, and any
        /// other value gets the preset key list.
        /// </summary>
        private ArrayList GetArrayList()
        {
            if (m_nTableId == SlpDataTableId.UNI3_PRESET_KEY_TABLE)
            {
                return m_aPresetKeyRows;
            }
            if (m_nTableId == SlpDataTableId.UNI3_SELF_PRESET_KEY_TABLE)
            {
                return m_aSelfPresetKeyRows;
            }
            return m_aPresetKeyRows;
        }

        /// <summary>
        /// Picks the table wrapper for m_nTableId, with the same fallback to the preset key table
        /// as GetArrayList.
        /// </summary>
        private SlpDbTable GetSlpDbTable()
        {
            if (m_nTableId == SlpDataTableId.UNI3_PRESET_KEY_TABLE)
            {
                return m_tableUni3PresetKeys;
            }
            else if (m_nTableId == SlpDataTableId.UNI3_SELF_PRESET_KEY_TABLE)
            {
                return m_tableUni3SelfPresetKeys;
            }
            return m_tableUni3PresetKeys;
        }

        /// <summary>
        /// Upper-layer slot lookup through the list chosen by m_nTableId, using the fixed-width
        /// index below. For the preset key table it matches the three-argument version whenever
        /// both pick the same column count.
        /// </summary>
        private DataRow GetKeyDataRow(int nRow, int nCol)
        {
            int nKeyIndex = GetKeyIndex(nRow, nCol);
            ArrayList aRows = GetArrayList();
            return (DataRow)aRows[nKeyIndex];
        }

        /// <summary>
        /// Upper-layer index with a fixed width of 14 for layout 0 and 17 otherwise, plus
        /// m_nOffset; cell (3,2) is 44 in layout 0 and 53 otherwise.
        /// </summary>
        private int GetKeyIndex(int nRow, int nCol)
        {
            int nIdx;
            if (m_nLcdKeyboardType == 0)
            {
                nIdx = nRow * 14 + nCol;
            }
            else
            {
                nIdx = nRow * 17 + nCol;
            }
            return nIdx + m_nOffset;
        }

        /// <summary>
        /// Seems inefficient, but alternatives are worse
        /// </summary>
        /// <param name="sKeyText"></param>
        /// <returns></returns>
        public static string[] ParseKeyText(string sKeyText)
        {
            // Splits on \n and \r separately, so a Windows line end leaves an empty entry:
            // "AB\r\nCD" gives "AB", "", "CD". A null string throws NullReferenceException.
            char[] chars = { '\n', '\r' };
            string[] sVals = sKeyText.Split(chars);
            return sVals;
        }

        DataTable GetDataTable()
        {
            return m_dataTableUni3PresetKeys;
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            DoPrint();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DoDeleteKey();
        }

        /// <summary>
        /// Prints with the settings chosen in Print Setup; each page is drawn by
        /// printDocument1_PrintPage.
        /// </summary>
        void DoPrint()
        {
            printDocument1.Print();
        }

        void DoDeleteKey()
        {
            DoDeleteKey(m_nSelectedRow, m_nSelectedCol);
        }

        /// <summary>
        /// Clears a key and the cells its link covers, in both layers, using the upper row's link
        /// for both. For example, a RIGHT_DOWN key at (2,3) also clears (2,4), (3,3) and (3,4). The
        /// rows stay in their slots as EMPTY fillers with type, label and link 0, so they are still
        /// saved.
        /// </summary>
        void DoDeleteKey(int nRow, int nCol)
        {
            KeyLinkOptions nOldKeyLink = KeyLinkOptions.NONE;
            // If the upper slot is null, the link stays NONE, so only the lower cell itself is
            // cleared.
            DataRow rowKeyUpper = GetKeyDataRow(nRow, nCol, true);
            if (rowKeyUpper != null)
            {
                nOldKeyLink = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                if (nOldKeyLink == KeyLinkOptions.RIGHT || nOldKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    DataRow row = GetKeyDataRow(nRow, nCol + 1, true);
                    DeleteKeyData(row);
                }
                if (nOldKeyLink == KeyLinkOptions.DOWN || nOldKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    DataRow row = GetKeyDataRow(nRow + 1, nCol, true);
                    DeleteKeyData(row);
                }
                if (nOldKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    DataRow row = GetKeyDataRow(nRow + 1, nCol + 1, true);
                    DeleteKeyData(row);
                }
                // The anchor is cleared last, after its link has been used to find the partner
                // cells.
                DeleteKeyData(rowKeyUpper);
                m_bIsModified = true;
            }
            DataRow rowKeyLower = GetKeyDataRow(nRow, nCol, false);
            if (rowKeyLower != null)
            {
                if (nOldKeyLink == KeyLinkOptions.RIGHT || nOldKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    DataRow row = GetKeyDataRow(nRow, nCol + 1, false);
                    DeleteKeyData(row);
                }
                if (nOldKeyLink == KeyLinkOptions.DOWN || nOldKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    DataRow row = GetKeyDataRow(nRow + 1, nCol, false);
                    DeleteKeyData(row);
                }
                if (nOldKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    DataRow row = GetKeyDataRow(nRow + 1, nCol + 1, false);
                    DeleteKeyData(row);
                }
                DeleteKeyData(rowKeyLower);
                m_bIsModified = true;
            }
            panelDrawArea.Invalidate();
        }

        /// <summary>
        /// Marks a row as an empty filler; it keeps its slot and PARENT_ID, so DoSavePreset still
        /// writes it. A null row is ignored.
        /// </summary>
        void DeleteKeyData(DataRow row)
        {
            if (row == null)
                return;
            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);
            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, 0);
        }

        /// <summary>
        /// Invalidates the panel area of a key rectangle given in millimetres. It adds the margin
        /// and scroll offset as Paint does, then converts the top-left and bottom-right corners to
        /// pixels relative to a converted origin. One pixel is added to the width and height to
        /// cover rounding.
        /// </summary>
        void InvalidateRect(RectangleF rectF)
        {
            Graphics g = CreateGraphics();
            g.PageUnit = GraphicsUnit.Millimeter;
            g.PageScale = m_fScaling;
            Point[] pts = new Point[2];
            pts[0] = new Point(0, 0);
            pts[1] = this.panelDrawArea.AutoScrollPosition;
            g.TransformPoints(CoordinateSpace.World, CoordinateSpace.Device, pts);
            rectF.X += nMarginMM + pts[1].X - pts[0].X;
            rectF.Y += nMarginMM + pts[1].Y - pts[0].Y;

            PointF[] ptsF = new PointF[3];
            ptsF[0] = new PointF(0, 0);
            ptsF[1] = rectF.Location;
            ptsF[2] = new PointF(rectF.Right, rectF.Bottom);
            g.TransformPoints(CoordinateSpace.Device,
                CoordinateSpace.World, ptsF);
            g.Dispose();
            Rectangle rect = new
                Rectangle((int)(ptsF[1].X - ptsF[0].X), (int)(ptsF[1].Y - ptsF[0].Y),
                (int)(ptsF[2].X - ptsF[1].X) + 1,
                (int)(ptsF[2].Y - ptsF[1].Y) + 1);
            panelDrawArea.Invalidate(rect);
        }

        /// <summary>
        /// Seem redundant - but here in case font stuff needs changing - SlpClient log 07856/04
        /// </summary>
        /// <param name="nFontId"></param>
        /// <returns></returns>
        public static string GetFontString(int nFontId)
        {
            // Maps KeyFont values to fixed escape strings as written here; any other id gets the
            // same string as Courier10.
            string str = "";
            switch (nFontId)
            {
                case (int)KeyFont.Courier7:
                    str = string.Copy("\\x0d\\x03");
                    break;
                case (int)KeyFont.Courier11:
                    str = string.Copy("\\x0d\\x0d");
                    break;
                case (int)KeyFont.Courier10:
                    str = string.Copy("\\x0d5");
                    break;
                case (int)KeyFont.Courier14:
                    str = string.Copy("\\x0d6");
                    break;
                case (int)KeyFont.Courier9:
                    str = string.Copy("\\x0d(");
                    break;
                default:
                    str = string.Copy("\\x0d5");
                    break;
            }
            return str;
        }

        /// <summary>
        /// Stores the current layout as the default keyboard for its type. It loads the default
        /// keyboard list, snapshots every slot (nulls kept) into a new entry for the hanging or
        /// bench type, and writes the list back. The loop stops at the first failed row copy, and
        /// then nothing is stored; any error code is shown at the end.
        /// </summary>
        private void buttonSaveAsDefaultKey_Click(object sender, EventArgs e)
        {
            SlpErrCode ret = SlpErrCode.ERR_NONE;
            // Get the DefaultKeyTable
            object table;
            ret = m_SlpClient.GetSetupObject(SlpSetupType.DEFAULT_KBD_SETUP, true, out table);
            if (ret == SlpErrCode.ERR_NONE)
            {
                DefaultKbdList aRow = (DefaultKbdList)table;
                DefaultKbd defaultKbd = new DefaultKbd();
                // Put current preset keys to DefaultKeysTable
                defaultKbd.m_nModel = SlpScaleModel.UNI3;
                if (m_nLcdKeyboardType == 0)
                {
                    defaultKbd.m_nType = SlpUni3Type.HANGING;
                }
                else
                {
                    defaultKbd.m_nType = SlpUni3Type.BENCH;
                }
                // Walks the whole slot list, including the lower layer and the default slot, so
                // the stored default has the same slot layout as the editor.
                for (int i = 0; i < m_aPresetKeyRows.Count && ret == SlpErrCode.ERR_NONE; i++)
                {
                    DataRow row = (DataRow)m_aPresetKeyRows[i];
                    if (row != null)
                    {
                        SlpArrayList aKeyRow = new SlpArrayList();
                        ret = ((Uni3PresetKeyTable)m_tableUni3PresetKeys).CopyRowToArray(aKeyRow, row);
                        defaultKbd.m_aKbdKeys.Add(aKeyRow);
                    }
                    else
                    {
                        defaultKbd.m_aKbdKeys.Add(null);
                    }
                }
                if (ret == SlpErrCode.ERR_NONE)
                {
                    if (m_nLcdKeyboardType == 0)
                    {
                        aRow.SetDefaultKbd(defaultKbd, SlpUni3Type.HANGING);
                    }
                    else
                    {
                        aRow.SetDefaultKbd(defaultKbd, SlpUni3Type.BENCH);
                    }
                    m_SlpClient.PutSetupObject(SlpSetupType.DEFAULT_KBD_SETUP, aRow);
                }

            }
            if (ret != SlpErrCode.ERR_NONE)
            {
                ClientUtils.ShowErrorMessage(ret);
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            menuExportPreset_Click(sender, e);
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            menuImportPreset_Click(sender, e);
        }

        private void menuExportPreset_Click(object sender, EventArgs e)
        {
            // Bug 7856/25
            ExportProgressShow exportProgress = new ExportProgressShow();
            DoExportUni3Preset(exportProgress);

        }

        /// <summary>
        /// Imports keys from a text file into this preset. On success the keys are reloaded from
        /// the database, Add-new mode ends and the form is marked modified, so closing asks to
        /// save. A user cancellation is silent; other errors are shown, with the import message
        /// when there is one.
        /// </summary>
        private void menuImportPreset_Click(object sender, EventArgs e)
        {
            SlpErrCode ret = SlpErrCode.ERR_NONE;
            string sImportMsg = "";

            // Bug 7856/25
            ImportProgressShow importProgress = new ImportProgressShow();

            ret = DoImportUni3Presets(importProgress, ref sImportMsg);

            if (ret == SlpErrCode.ERR_NONE)
            {
                // Cancel is disabled during the reload and re-enabled below on every path.
                buttonCancel.Enabled = false;
                UpdateUni3PresetsData();
                m_bIsAddNew = false;
                m_bIsModified = true;
                panelDrawArea.Invalidate();
            }
            else
            {
                if (ret != SlpErrCode.WRN_CANCELLED_BY_USER)
                {
                    if (sImportMsg == "")
                        ClientUtils.ShowErrorMessage(ret);
                    else
                        ClientUtils.ShowErrorMessage(ret, sImportMsg);
                }
            }
            buttonCancel.Enabled = true;
        }

        /// <summary>
        /// Sets the grid for the keyboard type: 6 x 17 for BENCH, with the cut-right option shown
        /// and wired, otherwise 8 x 14. Both use 120 keys per layer and no offset. The full sizes
        /// are copied to m_nNumRows/Cols, which later column cuts do not change. Key types flagged
        /// for this model are collected into m_aKeyTypes.
        /// </summary>
        private void IniValues()
        {
            if (IsLcdSelfServerType())
            {
                m_nKeysNum = 120;
                m_nKeyboardRows = 6;
                m_nKeyboardCols = 17;
                m_nOffset = 0;

                chkCutRight.Visible = true;
                chkCutRight.Checked = false;
                // The handler is attached here, not in the designer, so only the BENCH grid reacts
                // to the checkbox; IniValues runs once from Load, so it is attached once.
                this.chkCutRight.CheckedChanged += new System.EventHandler(this.chkCutRight_CheckedChanged);
            }
            else
            {
                m_nKeysNum = 120;
                m_nKeyboardRows = 8;
                m_nKeyboardCols = 14;
                m_nOffset = 0;
            }
            m_nNumRows = m_nKeyboardRows;
            m_nNumCols = m_nKeyboardCols;

            SlpFieldList typeList = m_PresetKeySettings.m_aKeyTypesUni7;
            for (int i = 0; i < typeList.m_aFields.Count; i++)
            {
                SlpField field = (SlpField)typeList.m_aFields[i];
                if (field.m_bIsUseForUni3 == true)
                {
                    m_aKeyTypes.Add(field);
                }
            }
        }

        /// <summary>
        /// The bench keyboard type uses the 6 x 17 layout
        /// </summary>
        /// <returns></returns>
        private bool IsLcdSelfServerType()
        {
            if (m_nLcdKeyboardType == Uni3PresetKbdType.BENCH)
                return true;

            return false;
        }

        /// <summary>
        /// Save is enabled for a new preset or when the server supports key updates; the self key
        /// button is always disabled.
        /// </summary>
        private void RefreshButton()
        {
            buttonOK.Enabled = (m_bIsAddNew || m_SlpClient.IsDataUpdateSupported(SlpDataTableId.UNI3_PRESET_KEY_TABLE));
            btEditSelfKeys.Enabled = false;
        }

        /// <summary>
        /// Reloads this preset's keys from the database by its ID, for example after an import
        /// replaced them.
        /// </summary>
        void UpdateUni3PresetsData()
        {
            // recalc the keyboard value - don't trust the existing one
            // from the clipboard value
            int nSrcRecNo = m_tableUni3Presets.GetNumericValue(m_dataRowPresets, 
                (int)SlpPresetSetup.Uni7PresetFieldId.ID);

            CopyFromKbd(nSrcRecNo);
        }

        /// <summary>
        /// Replaces the key DataTables with fresh child rows for nSrcRecNo and rebuilds the slot
        /// list. Each stored key row is copied into a new detached row and placed at the slot named
        /// by its PARENT_ID; rows whose PARENT_ID falls outside the list are dropped. Returns
        /// false, leaving the slots as they were, if any lookup fails. The name box takes column 1
        /// of the first preset row, which throws on an empty result.
        /// </summary>
        bool CopyFromKbd(long nSrcRecNo)
        {
            // The out arguments replace the fields themselves, so later saves write into these new
            // DataTables.
            if (m_tableUni3PresetKeys.GetChildRows(nSrcRecNo, out m_dataTableUni3PresetKeys) != SlpErrCode.ERR_NONE
                || m_dataTableUni3PresetKeys == null)
            {
                return false;
            }
            if (m_tableUni3SelfPresetKeys.GetChildRows(nSrcRecNo, out m_dataTableUni3SelfPresetKeys) != SlpErrCode.ERR_NONE
                || m_dataTableUni3SelfPresetKeys == null)
            {
                return false;
            }
            DataTable dataTableUni3Presets = new DataTable();
            if (m_tableUni3Presets.GetChildRows(nSrcRecNo, out dataTableUni3Presets) != SlpErrCode.ERR_NONE)
            {
                return false;
            }

            m_aPresetKeyRows.Clear();

            int i = 0;
            if (m_dataTableUni3PresetKeys.Rows.Count > 0)
            {
                m_aPresetKeyRows.Clear();
            }
            // The slot count covers every stored row and at least both pages plus the default
            // row, which the default row lookup needs.
            for (i = 0; i < m_dataTableUni3PresetKeys.Rows.Count || i <= m_nKeysNum * 2; i++)
            {
                m_aPresetKeyRows.Add(null);
            }

            long nRecNo = m_tableUni3Presets.GetNumericValue(m_dataRowPresets, 
                (int)SlpPresetSetup.Uni7PresetFieldId.ID);
            string sName = dataTableUni3Presets.Rows[0][1].ToString();
            textName.Text = sName;
            DataRow row = null;
            foreach (DataRow tableRow in m_dataTableUni3PresetKeys.Rows)
            {
                row = m_dataTableUni3PresetKeys.NewRow();
                m_tableUni3PresetKeys.CopyRowValues(row, tableRow);
                i = m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID);
                if (i >= 0 && i < m_aPresetKeyRows.Count)
                    m_aPresetKeyRows[i] = row;
            }
            // Self key rows are placed the same way, by PARENT_ID, when it is below the number of
            // self key rows.
            foreach (DataRow tableRow in m_dataTableUni3SelfPresetKeys.Rows)
            {
                row = m_dataTableUni3SelfPresetKeys.NewRow();
                m_tableUni3SelfPresetKeys.CopyRowValues(row, tableRow);
                i = m_tableUni3SelfPresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3SelfPresetKeyFieldId.PARENT_ID);
                if (i >= 0 && i < m_dataTableUni3SelfPresetKeys.Rows.Count)
                    m_aSelfPresetKeyRows[i] = row;
            }
            return true;
        }

        /// <summary>
        /// Exports this preset's keys to a text file the user picks. The shared export setup is
        /// switched to single-keyboard mode for this preset's ID, and switched back after the
        /// export or on cancel, so later exports are not limited to this keyboard. Exceptions are
        /// logged and reported as ERROR_UNKNOWN.
        /// </summary>
        SlpErrCode DoExportUni3Preset(ExportProgressShow progress)
        {
            SlpErrCode ret = SlpErrCode.ERR_NONE;

            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.FileName = SlpApp.theApp.theSetup.m_Export.m_sFilePath;
                dlg.Filter = ResourceManage.GetString("TitleTextFilter");
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return SlpErrCode.WRN_CANCELLED_BY_USER;
                }

                SetupTextExport setupExport = new SetupTextExport();
                setupExport.m_sFilePathName = dlg.FileName;
                setupExport.m_SlpClient = m_SlpClient;
                object obj;
                m_SlpClient.GetSetupObject(SlpSetupType.EXPORT_SETUP, false, out obj);
                setupExport.m_ExportSettings = (SlpSetupExport)obj;
                setupExport.m_nKeyboardNo = m_tableUni3Presets.GetNumericValue(m_dataRowPresets, 
                    (int)SlpPresetSetup.Uni7PresetFieldId.ID);
                setupExport.m_ExportSettings.m_nKeyboardNo = setupExport.m_nKeyboardNo;
                setupExport.m_ExportSettings.m_bIsSingleKeyboard = true;
                setupExport.m_ExportSettings.m_nExportData = (int)SlpDataTableId.UNI3_PRESET_KEY_TABLE;
                if (setupExport.ShowDialog() != DialogResult.OK || setupExport.m_ExportSettings == null)
                {
                    ((SlpSetupExport)obj).m_nKeyboardNo = 0;
                    ((SlpSetupExport)obj).m_bIsSingleKeyboard = false;
                    return SlpErrCode.WRN_CANCELLED_BY_USER;
                }

                TextExport textExport = new TextExport(m_SlpClient, setupExport.m_ExportSettings);

                Cursor.Current = Cursors.WaitCursor;
                ret = textExport.DoExport(progress);
                Cursor.Current = Cursors.Default;

                setupExport.m_ExportSettings.m_nKeyboardNo = 0;
                setupExport.m_ExportSettings.m_bIsSingleKeyboard = false;

            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ret = SlpErrCode.ERROR_UNKNOWN;
            }

            return ret;

        }

        /// <summary>
        /// Imports keys for this preset from a text file the user picks. The shared import setup is
        /// fixed to this preset's ID, the key table and one keyboard type value, then restored
        /// after the import or on cancel. On success the preset's NAME field takes the name box
        /// text. Exceptions are logged and reported as ERROR_UNKNOWN.
        /// </summary>
        SlpErrCode DoImportUni3Presets(ImportProgressShow progress, ref string sImportMsg)
        {
            SlpErrCode ret = SlpErrCode.ERR_NONE;

            try
            {
                OpenFileDialog dlgopen = new OpenFileDialog();
                dlgopen.Filter = ResourceManage.GetString("TitleTextFilter");
                dlgopen.FileName = SlpApp.theApp.theSetup.m_Import.m_sFilePath;
                if (dlgopen.ShowDialog() != DialogResult.OK)
                {
                    return SlpErrCode.WRN_CANCELLED_BY_USER;
                }

                SetupTextImport setupImport = new SetupTextImport();
                setupImport.m_sFilePathName = dlgopen.FileName;
                object obj;
                m_SlpClient.GetSetupObject(SlpSetupType.IMPORT_SETUP, false, out obj);
                setupImport.m_ImportSettings = (SlpSetupImport)obj;
                setupImport.m_SlpClient = m_SlpClient;
                setupImport.m_ImportSettings.m_nImportData = (int)SlpDataTableId.UNI3_PRESET_KEY_TABLE;
                setupImport.m_ImportSettings.m_bIsSingleKeyboard = true;
                setupImport.m_ImportSettings.m_nKeyboardNo = m_tableUni3Presets.GetNumericValue(m_dataRowPresets,
                    (int)SlpPresetSetup.Uni7PresetFieldId.ID);
                setupImport.m_ImportSettings.m_nKeyboardType = (int)Uni3PresetKbdType.CUSTOMER_SERVICE_PATIENT;
                if (setupImport.ShowDialog() != DialogResult.OK || setupImport.m_ImportSettings == null)
                {
                    ((SlpSetupImport)obj).m_nKeyboardNo = 0;
                    ((SlpSetupImport)obj).m_nKeyboardType = (int)Uni3PresetKbdType.MAX;
                    ((SlpSetupImport)obj).m_bIsSingleKeyboard = false;
                    return SlpErrCode.WRN_CANCELLED_BY_USER;
                }
                TextImport textImport = new TextImport(m_SlpClient, setupImport.m_ImportSettings);
                Cursor.Current = Cursors.WaitCursor;

                // do actual import
                int nId;
                ArrayList aNotRegisteredItem = new ArrayList();
                ArrayList aNotRegisteredId = new ArrayList();
                ret = textImport.DoImport(out nId, progress, false,      // import keyboard only
                    out aNotRegisteredItem, out aNotRegisteredId);  // SlpClient bug 7856/32
                Cursor.Current = Cursors.Default;

                // update name reference if required.
                if (ret == SlpErrCode.ERR_NONE)
                {
                    int nRecNo = setupImport.m_ImportSettings.m_nKeyboardNo;
                    m_tableUni3Presets.SetValue(m_dataRowPresets,
                        (int)SlpPresetSetup.Uni7PresetFieldId.NAME, textName.Text);
                }
                setupImport.m_ImportSettings.m_nKeyboardNo = 0;
                setupImport.m_ImportSettings.m_nKeyboardType = (int)Uni3PresetKbdType.MAX;
                // One more progress window if required.
                if (ret == SlpErrCode.ERR_NONE && nId >= 0)
                {
                    ScaleCommsProgress progressShow = new ScaleCommsProgress();
                    progressShow.m_nRequestId = nId;
                    progressShow.m_SlpClient = m_SlpClient;
                    progressShow.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ret = SlpErrCode.ERROR_UNKNOWN;
            }

            return ret;

        }

        /// <summary>
        /// Copies both layers of the selected key into detached clipboard rows, then deletes the
        /// key; the copies are separate rows, so clearing the originals leaves them intact.
        /// </summary>
        private void menuEditCut_Click(object sender, EventArgs e)
        {
            m_dataRowEditUpper = GetDataTable().NewRow();
            GetSlpDbTable().CopyRowValues(
                m_dataRowEditUpper, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true));
            m_dataRowEditLower = GetDataTable().NewRow();
            GetSlpDbTable().CopyRowValues(
                m_dataRowEditLower, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false));
            DoDeleteKey();
        }

        /// <summary>
        /// Same copy as Cut, without deleting the key.
        /// </summary>
        private void menuEditCopy_Click(object sender, EventArgs e)
        {
            m_dataRowEditUpper = GetDataTable().NewRow();
            GetSlpDbTable().CopyRowValues(
                m_dataRowEditUpper, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true));
            m_dataRowEditLower = GetDataTable().NewRow();
            GetSlpDbTable().CopyRowValues(
                m_dataRowEditLower, GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false));
        }

        /// <summary>
        /// Pastes the clipboard key at the selection through CopyToKey, passing the destination's
        /// current link as the old span so a wider or narrower paste clears or claims neighbour
        /// cells.
        /// </summary>
        private void menuEditPaste_Click(object sender, EventArgs e)
        {
            if (m_dataRowEditUpper != null && CanPaste())
            {
                // Store the current state
                DataRow rowKeyUpper = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                KeyLinkOptions nOldLink = (KeyLinkOptions)
                    m_tableUni3PresetKeys.GetNumericValue(
                        rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                CopyToKey(m_nSelectedRow, m_nSelectedCol, m_dataRowEditUpper, m_dataRowEditLower, nOldLink);

                panelDrawArea.Invalidate();
                m_bIsModified = true;
            }
        }

        /// <summary>
        /// Writes a key into a cell and claims the neighbour cells its link covers. The sources are
        /// cloned first, because they may be grid rows changed below. When the link changes, the
        /// destination and its old span are cleared. Each covered neighbour (down, right, diagonal)
        /// is freed from any other merged key, then filled with the copied type and label as an
        /// EMPTY filler. A link that would leave the grid is reset to NONE. Last, both destination
        /// slots take the copies.
        /// </summary>
        void CopyToKey(int nDestRow, int nDestCol, DataRow rowUpper, DataRow rowLower, KeyLinkOptions nOldLink)
        {
            try
            {
                // get some data
                int nTypeUpper = m_tableUni3PresetKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE);
                int nTypeLower = m_tableUni3PresetKeys.GetNumericValue(rowLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE);
                int nLabelUpper = m_tableUni3PresetKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL);
                int nLabelLower = m_tableUni3PresetKeys.GetNumericValue(rowLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL);
                KeyLinkOptions nNewKeyLink = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);

                DataRow newKeyUpper = m_dataTableUni3PresetKeys.NewRow();
                m_tableUni3PresetKeys.CopyRowValues(newKeyUpper, rowUpper);
                DataRow newKeyLower = m_dataTableUni3PresetKeys.NewRow();
                m_tableUni3PresetKeys.CopyRowValues(newKeyLower, rowLower);

                DataRow row;
                int nRow = 0;
                int nCol = 0;
                // first see if the source new or unlinked key is to the right or down
                // clear delete the destination first
                if (nOldLink != nNewKeyLink)
                {
                    DoDeleteKey(nDestRow, nDestCol); // we just need to delete the carrier (ie not the corner piece)
                }
                // Claiming the cell below: if another key covers it (possibly the destination
                // itself), that key loses its link; otherwise the cell's own key and its partners
                // are deleted.
                if (nNewKeyLink == KeyLinkOptions.DOWN || nNewKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    if (nDestRow < m_nNumRows - 1)
                    {
                        KeyLinkOptions nOldKeyLinkDown = KeyLinkOptions.NONE;

                        // the cell we are going to modify/create for our new key
                        row = GetKeyDataRow(nDestRow + 1, nDestCol, true);
                        if (row != null)
                        {
                            // check the key is free
                            if (IsLinkedKey(nDestRow + 1, nDestCol, out nRow, out nCol))
                            {
                                DataRow rowLink = GetKeyDataRow(nRow, nCol, true);
                                nOldKeyLinkDown = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowLink, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                                m_tableUni3PresetKeys.SetValue(rowLink, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                            }
                            else
                            {
                                DoDeleteKey(nDestRow + 1, nDestCol);
                            }
                            // now we fill the spot with the new key
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, nTypeUpper);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, nLabelUpper);
                            // EMPTY marks the cell as a filler of the merged key: it is drawn with
                            // the default style, and paint skips it as covered once the
                            // destination's link is written.
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);

                            // check if the source new or unlinked key is to the right or down
                            if (nOldLink != nOldKeyLinkDown)
                            {
                                // If the displaced key's span differs from the old span, its other
                                // partner cells become plain empty cells, since that key is now a
                                // single cell.
                                if (nOldKeyLinkDown == KeyLinkOptions.DOWN || nOldKeyLinkDown == KeyLinkOptions.RIGHT_DOWN)
                                {
                                    row = GetKeyDataRow(nRow + 1, nCol, true);
                                    if (row != null)
                                    {
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);
                                    }
                                }

                                if (nOldKeyLinkDown == KeyLinkOptions.RIGHT_DOWN)
                                {
                                    row = GetKeyDataRow(nRow + 1, nCol + 1, true);
                                    if (row != null)
                                    {
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);
                                    }
                                }
                            }
                        }

                        // The lower slot of the claimed cell carries the lower type and label, so
                        // both layers agree across the merged key.
                        row = GetKeyDataRow(nDestRow + 1, nDestCol, false);

                        if (row != null)
                        {
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, nTypeLower);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, nLabelLower);
                        }
                        if (nOldLink != nOldKeyLinkDown)
                        {
                            if (nOldKeyLinkDown == KeyLinkOptions.DOWN || nOldKeyLinkDown == KeyLinkOptions.RIGHT_DOWN)
                            {
                                row = GetKeyDataRow(nRow + 1, nCol, false);
                                if (row != null)
                                {
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                }
                            }
                            if (nOldKeyLinkDown == KeyLinkOptions.RIGHT_DOWN)
                            {
                                row = GetKeyDataRow(nRow + 1, nCol + 1, false);
                                if (row != null)
                                {
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        // At the last row the span cannot grow, so the new key is stored without a
                        // link.
                        m_tableUni3PresetKeys.SetValue(newKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                    }
                }

                // Same steps for the cell to the right; the cells cleared here are the displaced
                // key's right and diagonal partners.
                if (nNewKeyLink == KeyLinkOptions.RIGHT || nNewKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    if (nDestCol < m_nNumCols - 1)
                    {
                        KeyLinkOptions nOldKeyLinkRight = KeyLinkOptions.NONE;

                        // the cell we are going to modify/create for our new key
                        row = GetKeyDataRow(nDestRow, nDestCol + 1, true);
                        if (row != null)
                        {
                            // check the key is free
                            if (IsLinkedKey(nDestRow, nDestCol + 1, out nRow, out nCol))
                            {
                                DataRow rowLink = GetKeyDataRow(nRow, nCol, true);
                                nOldKeyLinkRight = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowLink, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                                m_tableUni3PresetKeys.SetValue(rowLink, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                            }
                            else
                            {
                                DoDeleteKey(nDestRow, nDestCol + 1);
                            }
                            // now we fill the spot with the new key
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, nTypeUpper);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, nLabelUpper);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);

                            // check if the source new or unlinked key is to the right or down
                            if (nOldLink != nOldKeyLinkRight)
                            {
                                if (nOldKeyLinkRight == KeyLinkOptions.RIGHT || nOldKeyLinkRight == KeyLinkOptions.RIGHT_DOWN)
                                {
                                    row = GetKeyDataRow(nRow, nCol + 1, true);
                                    if (row != null)
                                    {
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);
                                    }
                                }

                                if (nOldKeyLinkRight == KeyLinkOptions.RIGHT_DOWN)
                                {
                                    row = GetKeyDataRow(nRow + 1, nCol + 1, true);
                                    if (row != null)
                                    {
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);
                                    }
                                }
                            }
                        }

                        row = GetKeyDataRow(nDestRow, nDestCol + 1, false);

                        if (row != null)
                        {
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, nTypeLower);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, nLabelLower);
                        }
                        if (nOldLink != nOldKeyLinkRight)
                        {
                            if (nOldKeyLinkRight == KeyLinkOptions.RIGHT || nOldKeyLinkRight == KeyLinkOptions.RIGHT_DOWN)
                            {
                                row = GetKeyDataRow(nRow, nCol + 1, false);
                                if (row != null)
                                {
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                }
                            }

                            if (nOldKeyLinkRight == KeyLinkOptions.RIGHT_DOWN)
                            {
                                row = GetKeyDataRow(nRow + 1, nCol + 1, false);
                                if (row != null)
                                {
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        m_tableUni3PresetKeys.SetValue(newKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                    }
                }

                // Same steps for the diagonal cell, which a RIGHT_DOWN key covers in addition to
                // the right and lower ones.
                if (nNewKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    if (nDestCol < m_nNumCols - 1 && nDestRow < m_nNumRows - 1)
                    {
                        KeyLinkOptions nOldKeyLinkRightDown = KeyLinkOptions.NONE;

                        // the cell we are going to modify/create for our new key
                        row = GetKeyDataRow(nDestRow + 1, nDestCol + 1, true);
                        if (row != null)
                        {
                            // check the key is free
                            if (IsLinkedKey(nDestRow + 1, nDestCol + 1, out nRow, out nCol))
                            {
                                DataRow rowLink = GetKeyDataRow(nRow, nCol, true);
                                nOldKeyLinkRightDown = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowLink, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                                m_tableUni3PresetKeys.SetValue(rowLink, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                            }
                            else
                            {
                                DoDeleteKey(nDestRow + 1, nDestCol + 1);
                            }
                            // now we fill the spot with the new key
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, nTypeUpper);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, nLabelUpper);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);

                            // check if the source new or unlinked key is to the right or down
                            if (nOldLink != nOldKeyLinkRightDown)
                            {
                                if (nOldKeyLinkRightDown == KeyLinkOptions.RIGHT ||
                                    nOldKeyLinkRightDown == KeyLinkOptions.RIGHT_DOWN)
                                {
                                    row = GetKeyDataRow(nRow, nCol + 1, true);
                                    if (row != null)
                                    {
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);
                                    }
                                }

                                if (nOldKeyLinkRightDown == KeyLinkOptions.DOWN ||
                                    nOldKeyLinkRightDown == KeyLinkOptions.RIGHT_DOWN)
                                {
                                    row = GetKeyDataRow(nRow + 1, nCol, true);
                                    if (row != null)
                                    {
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);
                                    }
                                }

                                if (nOldKeyLinkRightDown == KeyLinkOptions.RIGHT_DOWN)
                                {
                                    row = GetKeyDataRow(nRow + 1, nCol + 1, true);
                                    if (row != null)
                                    {
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                        m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 1);
                                    }
                                }
                            }
                        }

                        row = GetKeyDataRow(nDestRow + 1, nDestCol + 1, false);
                        if (row != null)
                        {
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, nTypeLower);
                            m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, nLabelLower);
                        }
                        if (nOldLink != nOldKeyLinkRightDown)
                        {
                            if (nOldKeyLinkRightDown == KeyLinkOptions.RIGHT || nOldKeyLinkRightDown == KeyLinkOptions.RIGHT_DOWN)
                            {
                                row = GetKeyDataRow(nRow, nCol + 1, false);
                                if (row != null)
                                {
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                }
                            }
                            if (nOldKeyLinkRightDown == KeyLinkOptions.DOWN || nOldKeyLinkRightDown == KeyLinkOptions.RIGHT_DOWN)
                            {
                                row = GetKeyDataRow(nRow + 1, nCol, false);
                                if (row != null)
                                {
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                }
                            }
                            if (nOldKeyLinkRightDown == KeyLinkOptions.RIGHT_DOWN)
                            {
                                row = GetKeyDataRow(nRow + 1, nCol + 1, false);
                                if (row != null)
                                {
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, 0);
                                    m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, 0);
                                }
                            }
                        }
                    }
                    else
                    {
                        m_tableUni3PresetKeys.SetValue(newKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK, (int)KeyLinkOptions.NONE);
                    }
                }
                // The destination is written last. The neighbour checks above may have set its own
                // link to NONE when it was the key covering a neighbour, and copying the new row
                // restores it. A null slot takes the new row itself.
                int nIdx = GetKeyIndex(nDestRow, nDestCol, true);
                row = GetKeyDataRow(nDestRow, nDestCol, true);
                if (row != null)
                    m_tableUni3PresetKeys.CopyRowValues(row, newKeyUpper);
                else
                {
                    row = newKeyUpper;
                    m_aPresetKeyRows[nIdx] = newKeyUpper;
                }
                // PARENT_ID is the slot index, which is how CopyFromKbd puts the row back after a
                // reload; cell (2,5) with 14 columns gets 33 upper and 153 lower.
                m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID, nIdx);

                nIdx = GetKeyIndex(nDestRow, nDestCol, false);
                row = GetKeyDataRow(nDestRow, nDestCol, false);
                if (row != null)
                    m_tableUni3PresetKeys.CopyRowValues(row, newKeyLower);
                else
                {
                    row = newKeyLower;
                    m_aPresetKeyRows[nIdx] = newKeyLower;
                }
                m_tableUni3PresetKeys.SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID, nIdx);
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNKNOWN);
            }
        }

        bool IsLinkedKey(int nRow, int nCol)
        {
            int nLinkedRow;
            int nLinkedCol;
            return IsLinkedKey(nRow, nCol, out nLinkedRow, out nLinkedCol);
        }

        /// <summary>
        /// Checks whether a cell is covered by a merged key anchored above, to the left or
        /// diagonally up-left, and returns that anchor; an uncovered cell returns itself and false.
        /// The checks run in that order, so the cell above wins if links overlap. For a RIGHT_DOWN
        /// key at (2,3): (2,4) finds the link on its left, (3,3) the one above, and (3,4) the
        /// diagonal one.
        /// </summary>
        bool IsLinkedKey(int nRow, int nCol, out int nLinkedRow, out int nLinkedCol)
        {
            nLinkedRow = nRow;
            nLinkedCol = nCol;
            if (nRow > 0 && nRow < m_nNumRows)
            {
                KeyLinkOptions nKeyLink;
                DataRow row = GetKeyDataRow(nRow - 1, nCol, true);
                nKeyLink = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                if (nKeyLink == KeyLinkOptions.DOWN || nKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    nLinkedRow = nRow - 1;
                    return true;
                }
            }

            if (nCol > 0)
            {
                KeyLinkOptions nKeyLink;
                DataRow row = GetKeyDataRow(nRow, nCol - 1, true);
                nKeyLink = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                if (nKeyLink == KeyLinkOptions.RIGHT || nKeyLink == KeyLinkOptions.RIGHT_DOWN)
                {
                    nLinkedCol = nCol - 1;
                    return true;
                }
            }

            if (nRow > 0 && nCol > 0)
            {
                DataRow row = GetKeyDataRow(nRow - 1, nCol - 1, true);
                if (m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK) == (int)KeyLinkOptions.RIGHT_DOWN)
                {
                    nLinkedRow = nRow - 1;
                    nLinkedCol = nCol - 1;
                    return true;
                }

            }

            return false;
        }

        /// <summary>
        /// Colours rows by whether a default key of the given size could start at their cell, over
        /// pages nStartPage to nEndPage of m_nKeysNum*2 slots each. Each row is first set to black,
        /// and rows whose column or row cannot start that size keep black. The cell comes from
        /// PARENT_ID minus m_nOffset: 40 with 17 drawn columns is row 2, column 6. An end page
        /// before the start page does nothing.
        /// </summary>
        void SetDefaultKeySize(int nDefaultKeySize, int nStartPage, int nEndPage)
        {
            if (nEndPage < nStartPage)
                return;
            int nRow;
            int nCol;
            ArrayList aRows = GetArrayList();
            for (int j = nStartPage * m_nKeysNum * 2;
                (j < (nEndPage + 1) * m_nKeysNum * 2) && (m_nOffset + j < aRows.Count); j++)
            {
                DataRow row = (DataRow)aRows[m_nOffset + j];
                if (row != null)
                {
                    int nIdx = m_tableUni3PresetKeys.GetNumericValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID) - m_nOffset;
                    nRow = nIdx / m_nKeyboardCols;
                    nCol = nIdx % m_nKeyboardCols;
                    GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Black);
                    // Where CanSetDefaultKey succeeds, the row gets the size's own colour (blue,
                    // yellow, purple or red), otherwise green or grey. W1xH3 is always green and
                    // W3xH3 always grey, and W2xH1 on the last row is tested as W1xH2.
                    switch (nDefaultKeySize)
                    {
                        case (int)KeyDefaultPos.W1xH2:
                            if (nCol % 2 != 0)
                                continue;  // Only even cols can be this key
                            if (CanSetDefaultKey(nRow, nCol, (int)KeyDefaultPos.W1xH2))
                            {
                                GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Blue);
                            }
                            else
                            {
                                GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Green);
                            }
                            break;
                        case (int)KeyDefaultPos.W2xH1:
                            if (nCol % 2 != 0 || nRow % 2 != 0)
                                continue;  // Only even cols/rows can be this key
                            if (nRow == m_nKeyboardRows - 1)
                            {
                                if (CanSetDefaultKey(nRow, nCol, (int)KeyDefaultPos.W1xH2))
                                {
                                    GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Blue);
                                }
                                else
                                {
                                    GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Green);
                                }
                            }
                            else
                            {
                                if (CanSetDefaultKey(nRow, nCol, (int)KeyDefaultPos.W2xH1))
                                {
                                    GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Yellow);
                                }
                                else
                                {
                                    GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Green);
                                }
                            }
                            break;
                        case (int)KeyDefaultPos.W1xH3:
                            GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Green);
                            break;
                        case (int)KeyDefaultPos.W2xH2:
                            if (nCol % 2 != 0 || nRow % 2 != 0)
                                continue; // Only even cols/rows can be this key
                            if (nRow == m_nKeyboardRows - 1)
                            {
                                GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Gray);
                            }
                            else
                            {
                                if (CanSetDefaultKey(nRow, nCol, (int)KeyDefaultPos.W2xH2))
                                {
                                    GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Purple);
                                }
                                else
                                {
                                    GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Gray);
                                }
                            }
                            break;
                        case (int)KeyDefaultPos.W2xH3:
                            if (nCol % 2 != 0)
                                continue; // Only even cols can be this key
                            if (CanSetDefaultKey(nRow, nCol, (int)KeyDefaultPos.W2xH3))
                            {
                                GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Red);
                            }
                            else
                            {
                                GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Gray);
                            }
                            break;
                        case (int)KeyDefaultPos.W3xH3:
                            GetSlpDbTable().SetValue(row, (int)SlpPresetSetup.Uni3PresetKeyFieldId.COLOR, (int)KeyColor.Gray);
                            break;
                        default:
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// W1xH2 and W2xH3 need a column to the right; W2xH1 and W2xH2 need a column to the right
        /// and a row below; any other size returns false. Only grid bounds are tested, not cell
        /// contents.
        /// </summary>
        bool CanSetDefaultKey(int nRow, int nCol, int nDefaultKeySize)
        {
            switch (nDefaultKeySize)
            {
                case (int)KeyDefaultPos.W1xH2:
                case (int)KeyDefaultPos.W2xH3:
                    if (nCol < m_nKeyboardCols - 1)
                    {
                        DataRow row = GetKeyDataRow(nRow, nCol + 1);
                        return true;
                    }
                    break;
                case (int)KeyDefaultPos.W2xH1:
                case (int)KeyDefaultPos.W2xH2:
                    if (nCol < m_nKeyboardCols - 1)
                    {
                        if (nRow < m_nKeyboardRows - 1)
                        {
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Opens the key dialog for the selection, then sets the flag so the next MouseUp is not
        /// treated as a drag.
        /// </summary>
        private void panelDrawArea_DoubleClick(object sender, EventArgs e)
        {
            DoEditKey();
            m_bIsDoubleClick = true;

        }

        /// <summary>
        /// Selects the cell under the pointer and starts drag tracking. Focus moves to the hidden
        /// text box, so arrow, Enter, Delete and Ctrl keys reach its handlers. A click outside the
        /// keys hides the context menu items and keeps the selection; otherwise the old and new
        /// cells are both invalidated so the highlight moves.
        /// </summary>
        private void panelDrawArea_MouseDown(object sender, MouseEventArgs e)
        {
            textBoxHidden.Focus();
            int nRow;
            int nCol;
            if (PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol) == false)
            {
                menuCut.Visible = false;
                menuCopy.Visible = false;
                menuPaste.Visible = false;
                return;
            }
            menuCut.Visible = true;
            menuCopy.Visible = true;
            menuPaste.Visible = true;
            InvalidateKey(m_nSelectedRow, m_nSelectedCol);
            m_nSelectedRow = nRow;
            m_nSelectedCol = nCol;
            InvalidateKey(nRow, nCol);

            try
            {
                // The drag cursors are loaded from files beside the executable on every press. If
                // loading fails the arrow is used instead, and MouseUp disposes only cursors that
                // were actually loaded.
                m_cursorKeyDrag = new Cursor(Application.StartupPath + "\\KeyDrag.cur");
                m_cursorKeyDragPlus = new Cursor(Application.StartupPath + "\\KeyDragPlus.cur");
            }
            catch
            {
                m_cursorKeyDrag = Cursors.Arrow;
                m_cursorKeyDragPlus = Cursors.Arrow;
            }
            m_bCaptureMouse = true;

        }

        /// <summary>
        /// Maps a panel pixel to a cell. It converts the point and the scroll position to
        /// millimetres, removes the margin and scroll offset, and divides by the layout's pitches.
        /// For layout 0, rows above Y 70.5 are (Y - 0.5) / 17.5, below it 4 + (Y - 70.5) / 18.5.
        /// Columns left of X 184.5 are (X - 9.5) / 17.5, right of it 10 + (X - 184.5) / 19. So (50,
        /// 60) mm gives column 2, row 3.
        /// </summary>
        bool PointToRowCol(PointF pointClick, out int nRow, out int nCol)
        {
            nRow = nCol = 0;
            Graphics g = CreateGraphics();
            g.PageUnit = GraphicsUnit.Millimeter;
            g.PageScale = m_fScaling;
            Point[] ptsP = new Point[2];
            ptsP[0] = new Point(0, 0);
            ptsP[1] = this.panelDrawArea.AutoScrollPosition;
            g.TransformPoints(CoordinateSpace.World,
                CoordinateSpace.Device, ptsP);
            PointF[] ptsF = new PointF[2];
            ptsF[0] = new PointF(0, 0);
            ptsF[1] = pointClick;
            g.TransformPoints(CoordinateSpace.World,
                CoordinateSpace.Device, ptsF);
            g.Dispose();
            pointClick = new PointF(ptsF[1].X - ptsF[0].X -
                (nMarginMM + ptsP[1].X - ptsP[0].X),
                ptsF[1].Y - ptsF[0].Y - (nMarginMM + ptsP[1].Y - ptsP[0].Y));

            if (m_nLcdKeyboardType == 0)
            {
                if (pointClick.Y < 70.5)
                {
                    nRow = (int)((pointClick.Y - 0.50) / 17.5);
                }
                else
                {
                    nRow = 4 + (int)((pointClick.Y - 70.5) / 18.5);
                }
                if (pointClick.X < 184.5)
                {
                    nCol = (int)((pointClick.X - 9.50) / 17.5);
                }
                else
                {
                    nCol = 10 + (int)((pointClick.X - 184.5) / 19);
                }
                // The int cast truncates toward zero, so points up to one pitch before the first
                // key still give 0; points past the full grid are rejected.
                if (nRow < 0 || nRow >= m_nNumRows)
                    return false;

                if (nCol < 0 || nCol >= m_nNumCols)
                    return false;
            }
            else
            {
                // The bench layout uses one pitch in each direction: rows of 16.5 mm from 2 mm,
                // columns of 17 mm from 4 mm; (60, 40) mm gives column 3, row 2.
                nRow = (int)((pointClick.Y - 2.0) / 16.5);
                nCol = (int)((pointClick.X - 4.0) / 17.0);
                if (nRow < 0 || nRow >= m_nNumRows)
                    return false;

                if (nCol < 0 || nCol >= m_nNumCols)
                    return false;
            }

            // A covered cell maps to its anchor, so clicks anywhere on a merged key select its
            // data row.
            int nLinkedRow, nLinkedCol;
            if (IsLinkedKey(nRow, nCol, out nLinkedRow, out nLinkedCol))
            {
                nRow = nLinkedRow;
                nCol = nLinkedCol;
            }
            return true;
        }

        void InvalidateKey(int nRow, int nCol)
        {
            InvalidateRect(GetKeyRect(nRow, nCol));
        }

        /// <summary>
        /// Ends drag tracking. If the button is released over a different cell, the selected key is
        /// copied there with CopyToKey and, unless Ctrl is held, deleted from the source.
        /// DoDeleteKey runs before the selection changes, because it clears the cell at
        /// m_nSelectedRow/Col, which is still the source. A release right after a double-click is
        /// ignored once.
        /// </summary>
        private void panelDrawArea_MouseUp(object sender, MouseEventArgs e)
        {
            Cursor = Cursors.Arrow;
            m_bCaptureMouse = false;

            // Prevent memory leaks
            if (m_cursorKeyDrag != null && m_cursorKeyDrag != Cursors.Arrow)
                m_cursorKeyDrag.Dispose();
            m_cursorKeyDrag = null;
            if (m_cursorKeyDragPlus != null && m_cursorKeyDragPlus != Cursors.Arrow)
                m_cursorKeyDragPlus.Dispose();
            m_cursorKeyDragPlus = null;


            if (m_bIsDoubleClick == true)
            {
                m_bIsDoubleClick = false;
                return;
            }

            int nRow;
            int nCol;
            if (PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol) == false)
            {
                return;
            }

            if (nRow != m_nSelectedRow || nCol != m_nSelectedCol)
            {
                DataRow rowSrcUpper = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                DataRow rowSrcLower = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
                // The destination's current link, read through the two-argument lookup, is the old
                // span passed to CopyToKey.
                DataRow rowDstUpper = GetKeyDataRow(nRow, nCol);
                KeyLinkOptions nOldLink =
                    (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowDstUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                CopyToKey(nRow, nCol, rowSrcUpper, rowSrcLower, nOldLink);

                if (m_bIsCtrlPressed == false)
                {
                    DoDeleteKey();
                }

                InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                m_nSelectedRow = nRow;
                m_nSelectedCol = nCol;
                InvalidateKey(nRow, nCol);
                // A full refresh is needed because CopyToKey may also have changed neighbour cells
                // around both keys.
                panelDrawArea.Refresh();
            }
        }

        /// <summary>
        /// Only while dragging: shows the No cursor outside the keys, the arrow over the source
        /// cell, and the plus cursor when Ctrl is held.
        /// </summary>
        private void panelDrawArea_MouseMove(object sender, MouseEventArgs e)
        {
            // Change the cursor
            if (m_bCaptureMouse == false)
                return;
            int nRow;
            int nCol;
            if (PointToRowCol(new PointF(e.X, e.Y), out nRow, out nCol) == false)
            {
                Cursor = Cursors.No;
                return;
            }
            if (nRow == m_nSelectedRow && nCol == m_nSelectedCol)
            {
                Cursor = Cursors.Arrow;
            }
            else if (m_bIsCtrlPressed == true)
            {
                Cursor = m_cursorKeyDragPlus;
            }
            else
            {
                Cursor = m_cursorKeyDrag;
            }
        }

        private void EditUni3Preset_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void EditUni3Preset_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_bIsFormClosed = true;
        }

        //Feature 7856/07
        private void EditUni3Preset_Closing(object sender, CancelEventArgs e)
        {
            // Runs however the form closes. It stores the zoom, then reports OK if Save already
            // ran. Otherwise, if keys or the name changed, it asks Yes/No and saves on Yes; No
            // closes without saving.
            m_SlpClient.SetUserProperty(GetType().ToString() + "_Zoom", m_fScaling.ToString());

            // See if the name's changed
            string oldName = m_tableUni3Presets.GetStringValue(m_dataRowPresets, (int)SlpPresetSetup.Uni7PresetFieldId.NAME);
            string newName = textName.Text;

            if (m_bIsSave)
            {
                DialogResult = DialogResult.OK;
            }
            else if (m_bIsModified || (oldName != newName))
            {
                if ((MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
                    SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo))
                    == DialogResult.Yes)
                {
                    DoSavePreset();
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// In setting-50 mode a docked form runs its own close checks with Yes/No/Cancel, where
        /// Cancel keeps the form open, and reports the result through OnMDIModeClose. Otherwise it
        /// marks the cancel and closes, which still runs the Closing check.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(50))
            {
                if (Dock != DockStyle.None)
                {

                    m_SlpClient.SetUserProperty(GetType().ToString() + "_Zoom", m_fScaling.ToString());

                    // See if the name's changed
                    string oldName = m_tableUni3Presets.GetStringValue(m_dataRowPresets, (int)SlpPresetSetup.Uni7PresetFieldId.NAME);
                    string newName = textName.Text;

                    if (m_bIsSave)
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else if (m_bIsModified || (oldName != newName))
                    {
                        DialogResult dlgret = MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"),
                                SlpApp.theApp.sSoftName, MessageBoxButtons.YesNoCancel);
                        if (dlgret == DialogResult.Cancel)
                        {
                            return;
                        }

                        if (dlgret == DialogResult.Yes)
                        {
                            DoSavePreset();
                            DialogResult = DialogResult.OK;
                        }
                    }

                    MDIModeCloseEventArgs mode = new MDIModeCloseEventArgs();
                    mode.DResult = DialogResult;
                    OnMDIModeClose(mode);
                }
            }
            else
            {
                bIsCancel = true;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Each radio switches the display mode only when it becomes checked, then repaints; the
        /// radio being unchecked leaves the mode alone.
        /// </summary>
        private void radioUpper_CheckedChanged(object sender, EventArgs e)
        {
            if (radioUpper.Checked)
            {
                m_nDisplayMode = KbdDispMode.UpperPresets;
                panelDrawArea.Invalidate();
            }
        }

        private void radioLower_CheckedChanged(object sender, EventArgs e)
        {
            if (radioLower.Checked)
            {
                m_nDisplayMode = KbdDispMode.LowerPresets;
                panelDrawArea.Invalidate();
            }
        }

        private void radioKeysheet_CheckedChanged(object sender, EventArgs e)
        {
            if (radioKeysheet.Checked)
            {
                m_nDisplayMode = KbdDispMode.Template;
                panelDrawArea.Invalidate();
            }
        }

        /// <summary>
        /// Determined before we select the keyboard - based on type
        /// Will not change at any time
        /// </summary>
        /// <param name="e"></param>
        private void btEditSelfKeys_Click(object sender, EventArgs e)
        {
            // Opens the self preset key editor on this form's self tables and slot list, once the
            // page type is settled. The editor gets m_aSelfPresetKeyRows itself, not a copy. If it
            // returns OK with changes, both modified flags are set so DoSavePreset writes the self
            // keys. In setting-50 mode it is hosted in an extended frame, and both forms are
            // disposed afterwards.
            bool bIs2PageKeyboardType = true;
            if (!SelectSelfKeyboardType(ref m_dataRowSelfPresets, ref bIs2PageKeyboardType))
            {
                return;
            }
            // display modal dialog
            EditUni3SelfPreset dlg = new EditUni3SelfPreset();
            dlg.m_SlpClient = m_SlpClient;
            dlg.m_aSelfKbdRows = m_aSelfKbdRows;
            dlg.m_dataRowSelfPresets = m_dataRowSelfPresets;
            dlg.m_tableUni3SelfPresets = m_tableUni3SelfPresets;
            dlg.m_tableUni3SelfPresetKeys = m_tableUni3SelfPresetKeys;
            dlg.m_dataTableUni3SelfPresets = m_dataTableUni3SelfPresets;
            dlg.m_dataTableUni3SelfPresetKeys = m_dataTableUni3SelfPresetKeys;
            dlg.m_PresetKeySettings = m_PresetKeySettings;
            dlg.m_nRecNo = m_nRecNo;
            dlg.m_nIdx = m_nIdx;
            dlg.m_bIsAddNew = false;
            dlg.m_nTableId = SlpDataTableId.UNI3_SELF_PRESET_KEY_TABLE;
            dlg.m_aPresetKeyRows = m_aSelfPresetKeyRows;
            dlg.m_bIsDefaultPageEdit = bIs2PageKeyboardType;
            dlg.m_bIsModified = false;
            if (SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(50))
            {
                EditKeyboard_Extend keyboardFrame = new EditKeyboard_Extend();
                keyboardFrame.m_EditKeyboard = dlg;
                keyboardFrame.m_SlpClient = m_SlpClient;
                try
                {
                    if (keyboardFrame.ShowDialog() == DialogResult.OK)
                    {
                        if (dlg.m_bIsModified)
                        {
                            m_bIsModifySelfKeyboard = dlg.m_bIsModified;
                            m_bIsModified = dlg.m_bIsModified;
                        }
                    }
                }
                catch (Exception ex)
                {
                    SlpClient.m_EventLog.LogException(ex);
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERROR_UNKNOWN);
                }
                finally
                {
                    dlg.Dispose();
                    keyboardFrame.Dispose();
                }
            }
            else
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (dlg.m_bIsModified)
                    {
                        m_bIsModifySelfKeyboard = dlg.m_bIsModified;
                        m_bIsModified = dlg.m_bIsModified;
                    }
                }
            }
        }

        /// <summary>
        /// For a new preset, asks for the page count, stores it in the self preset row and
        /// refreshes the row lists; returns false if the user cancels. For an existing preset the
        /// stored count decides: 2 means two pages, anything else one.
        /// </summary>
        bool SelectSelfKeyboardType(ref DataRow row, ref bool bIs2PageKeyboardType)
        {
            int nCurrentType = m_tableUni3SelfPresets.GetNumericValue(row, (int)SlpPresetSetup.Uni3SelfPresetFieldId.SELF_KBD_PAGES);
            if (m_bIsAddNew)
            {
                SelUni3SelfKeyboardType dlg = new SelUni3SelfKeyboardType();
                dlg.SeflKeyboardPages = nCurrentType;
                if (dlg.ShowDialog() != DialogResult.OK)
                    return false;
                 bIs2PageKeyboardType = dlg.Is2PageSelfKeyboard;
                m_tableUni3SelfPresets.SetValue(row, (int)SlpPresetSetup.Uni3SelfPresetFieldId.SELF_KBD_PAGES, dlg.SeflKeyboardPages);
                UpdateSelfKeyboardPageType(row);
            }
            else
            {
                if (nCurrentType == 2)
                    bIs2PageKeyboardType = true;
                else
                    bIs2PageKeyboardType = false;
            }
            return true;
        }

        /// <summary>
        /// Puts the edited row in place of the DataTable row with the same ID (column 0), at the
        /// same position, then rebuilds m_aSelfKbdRows from the non-deleted rows, sorted.
        /// </summary>
        void UpdateSelfKeyboardPageType(DataRow dataRow)
        {
            int idValue = m_tableUni3SelfPresets.GetNumericValue(dataRow, 0);
            int n = 0;
            foreach (DataRow row in m_dataTableUni3SelfPresets.Rows)
            {
                if (m_tableUni3SelfPresets.GetNumericValue(row, 0) == idValue)
                {
                    m_dataTableUni3SelfPresets.Rows.Remove(row);
                    m_dataTableUni3SelfPresets.Rows.InsertAt(dataRow, n);
                    // Breaking right after changing the collection is required, since continuing
                    // the foreach over a modified DataRowCollection throws.
                    break;
                }
                n++;
            }
            m_aSelfKbdRows.Clear();
            foreach (DataRow row in m_dataTableUni3SelfPresets.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                    m_aSelfKbdRows.Add(row);
            }
            m_aSelfKbdRows.Sort(new DbRowComparer(m_tableUni3SelfPresets));
        }

        /// <summary>
        /// Accepts any drag over the panel; DoEditKey_DragandDrop then ignores drops that do not
        /// carry a list item.
        /// </summary>
        private void panelDrawArea_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        private void panelDrawArea_DragDrop(object sender, DragEventArgs e)
        {
            DoEditKey_DragandDrop(e);
        }

        /// <summary>
        /// Turns a PLU list item dropped on a key into a PLU preset key. The cell under the drop
        /// point is selected, and a copy of its row for the shown layer (default style if it is a
        /// filler) gets the PLU type, number and first description line, left justification and
        /// size 80. CopyToKey then writes it, leaving the other layer unchanged. Drops outside the
        /// keys are ignored.
        /// </summary>
        void DoEditKey_DragandDrop(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListViewItem)) == false)
            {
                return;
            }

            ListViewItem oItem = (ListViewItem)e.Data.GetData(
                typeof(ListViewItem));

            int nRow;
            int nCol;
            // Drag coordinates are in screen pixels, while PointToRowCol expects panel client
            // pixels.
            Point dragTo = panelDrawArea.PointToClient(new Point(e.X, e.Y));
            if (PointToRowCol(new PointF(dragTo.X, dragTo.Y), out nRow, out nCol) == false)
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
                // 7856/08
                if (!SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(50))
                {
                    menuCut.Visible = true;
                    menuCopy.Visible = true;
                    menuPaste.Visible = true;
                }
            }
            m_nSelectedRow = nRow;
            m_nSelectedCol = nCol;

            DataRow rowUpper = null;
            DataRow rowLower = null;
            bool bIsUpper = true;

            // In lower mode the roles swap: the row being replaced is the lower one and the other
            // layer is the upper. CopyToKey is still given the true upper row first.
            if (m_nDisplayMode == KbdDispMode.LowerPresets)
            {
                bIsUpper = false;
            }
            DataRow rowKeyUpper = m_dataTableUni3PresetKeys.NewRow();
            DataRow rowKeyDefault = GetDefaultKeyDataRow();
            if (bIsUpper)
            {
                rowUpper = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                rowLower = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
            }
            else
            {
                rowUpper = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, false);
                rowLower = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
            }
            if (rowKeyUpper == null || rowUpper == null)
            {
                return;
            }
            if (m_tableUni3PresetKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY) == 1)
            {
                m_tableUni3PresetKeys.CopyRowValues(rowKeyUpper, rowKeyDefault);
                m_tableUni3PresetKeys.SetValue(rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID, m_tableUni3PresetKeys.GetNumericValue(rowUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.PARENT_ID));
            }
            else
            {
                m_tableUni3PresetKeys.CopyRowValues(rowKeyUpper, rowUpper);
            }
            m_tableUni3PresetKeys.SetValue(rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.EMPTY, 0);
            SaveUndoData();

            SlpFieldList typeList = m_PresetKeySettings.m_aKeyTypesUni7;

            // TYPE is set to the position of the PLU entry in the type list, not its id. Without a
            // PLU entry the drop stops here, after the undo snapshot.
            int i = 0;
            for (i = 0; i < typeList.m_aFields.Count; i++)
            {
                if (((SlpField)typeList.m_aFields[i]).m_nId == (int)SlpPresetKeyType.PLU)
                {
                    break;
                }
            }
            int nTypeIndex = i;

            if (nTypeIndex >= typeList.m_aFields.Count)
            {
                return;
            }
            PluSummary pluSummary = (PluSummary)oItem.Tag;
            m_tableUni3PresetKeys.SetValue(rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TYPE, nTypeIndex);
            m_tableUni3PresetKeys.SetValue(rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.LABEL, pluSummary.m_nPluNo);
            m_tableUni3PresetKeys.SetValue(rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT, pluSummary.m_sDescLine1);
            KeyTextJustification nJust = KeyTextJustification.Left;
            m_tableUni3PresetKeys.SetValue(rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_JUSTIFICATION, (int)nJust);

            // Only the name and size are read from this font; size 80 matches the fallback
            // GetTextFont uses for 0.
            Font font = new Font("Microsoft Sans Serif", 80);
            m_tableUni3PresetKeys.SetValue(rowKeyUpper,
                (int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_FONT, font.Name);
            m_tableUni3PresetKeys.SetValue(rowKeyUpper,
                (int)SlpPresetSetup.Uni3PresetKeyFieldId.TEXT_SIZE, font.Size);

            // This check comes after the row copy and the undo snapshot, so a refused drop changes
            // only the selection.
            if (m_SlpClient.IsDataUpdateSupported(SlpDataTableId.UNI7_PRESET_KEY_TABLE) == false
                && m_bIsAddNew == false)
            {
                return;
            }
            KeyLinkOptions nKeyLink = KeyLinkOptions.NONE;
            if (bIsUpper)
            {
                nKeyLink = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowKeyUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                CopyToKey(m_nSelectedRow, m_nSelectedCol,
                    rowKeyUpper, rowLower, nKeyLink);
            }
            else
            {
                nKeyLink = (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowLower, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                CopyToKey(m_nSelectedRow, m_nSelectedCol,
                    rowLower, rowKeyUpper, nKeyLink);
            }
            panelDrawArea.Invalidate();
            m_bIsModified = true;
            textBoxHidden.Focus();
        }

        /// <summary>
        /// Keyboard control of the grid through the hidden text box. The Ctrl state updates the
        /// drag cursor, and keys are marked handled unless Ctrl or Alt is held, so form shortcuts
        /// still work. Arrows, Home and End move within the full grid, Enter edits, and Delete
        /// takes an undo snapshot and deletes; other keys do nothing.
        /// </summary>
        private void textBoxHidden_KeyDown(object sender, KeyEventArgs e)
        {

            m_bIsCtrlPressed = e.Control;

            if (m_bCaptureMouse == true && Cursor != Cursors.No)
            {
                if (m_bIsCtrlPressed)
                {
                    Cursor = m_cursorKeyDragPlus;
                }
                else
                {
                    Cursor = m_cursorKeyDrag;
                }
            }
            e.Handled = (e.Control == false && e.Alt == false);

            int nMultiplier = 1;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    if (m_nSelectedRow <= 0)
                        break;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    m_nSelectedRow--;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    break;
                // A key merged downward spans two rows, so Down jumps two rows from its anchor:
                // from (2,3) with DOWN it goes to (4,3), if row 4 exists.
                case Keys.Down:
                    {
                        DataRow rowKeyUpper = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                        KeyLinkOptions nKeyLink =
                            (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowKeyUpper,
                            (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                        if (nKeyLink == KeyLinkOptions.DOWN || nKeyLink == KeyLinkOptions.RIGHT_DOWN)
                        {
                            nMultiplier = 2;
                        }
                    }
                    if (m_nSelectedRow + nMultiplier >= m_nNumRows)
                        break;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    m_nSelectedRow += nMultiplier;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    break;
                case Keys.Left:
                    if (m_nSelectedCol <= 0)
                        break;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    m_nSelectedCol--;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    break;
                // A key merged to the right spans two columns, so Right jumps two: from (2,3) with
                // RIGHT it goes to (2,5), if that column exists.
                case Keys.Right:
                    {
                        DataRow rowKeyUpper = GetKeyDataRow(m_nSelectedRow, m_nSelectedCol, true);
                        KeyLinkOptions nKeyLink =
                            (KeyLinkOptions)m_tableUni3PresetKeys.GetNumericValue(rowKeyUpper,
                            (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
                        if (nKeyLink == KeyLinkOptions.RIGHT || nKeyLink == KeyLinkOptions.RIGHT_DOWN)
                        {
                            nMultiplier = 2;
                        }
                    }

                    if (m_nSelectedCol + nMultiplier >= m_nNumCols)
                        break;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    m_nSelectedCol += nMultiplier;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    break;
                case Keys.Home:
                    if (m_nSelectedCol <= 0)
                        break;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    m_nSelectedCol = 0;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    break;
                case Keys.End:
                    if (m_nSelectedCol + 1 >= m_nNumCols)
                        break;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    m_nSelectedCol = m_nNumCols - 1;
                    InvalidateKey(m_nSelectedRow, m_nSelectedCol);
                    break;

                case Keys.Enter:
                    DoEditKey();
                    return;
                case Keys.Delete:
                    SaveUndoData();
                    DoDeleteKey();
                    return;
                default:
                    return;
            }
            // One step can land inside a merged key, e.g. Left from (2,5) into (2,4), which a
            // RIGHT key at (2,3) covers. The selection then moves to the anchor, so edits always
            // target the row that holds the key's data.
            int nLinkedRow;
            int nLinkedCol;
            if (IsLinkedKey(m_nSelectedRow, m_nSelectedCol, out nLinkedRow, out nLinkedCol))
            {
                m_nSelectedRow = nLinkedRow;
                m_nSelectedCol = nLinkedCol;
                InvalidateKey(m_nSelectedRow, m_nSelectedCol);
            }
        }

        /// <summary>
        /// Keeps the Ctrl state and drag cursor current when keys are released.
        /// </summary>
        private void textBoxHidden_KeyUp(object sender, KeyEventArgs e)
        {
            m_bIsCtrlPressed = e.Control;
            if (m_bCaptureMouse == true && Cursor != Cursors.No)
            {
                if (m_bIsCtrlPressed)
                    Cursor = m_cursorKeyDragPlus;
                else
                    Cursor = m_cursorKeyDrag;
            }
        }

        /// <summary>
        /// The context menu items forward to the hidden main menu items, so each command has one
        /// handler.
        /// </summary>
        private void menuCut_Click(object sender, EventArgs e)
        {
            menuEditCut.PerformClick();
        }

        private void menuCopy_Click(object sender, EventArgs e)
        {
            menuEditCopy.PerformClick();
        }

        private void menuPaste_Click(object sender, EventArgs e)
        {
            menuEditPaste.PerformClick();
        }


        /// <summary>
        /// Copies the printer and page settings chosen in the dialog into the document used by
        /// Print.
        /// </summary>
        private void buttonSetup_Click(object sender, EventArgs e)
        {
            if (MyPrintDialog.ShowDialog() == DialogResult.OK)
            {
                printDocument1.PrinterSettings = MyPrintDialog.PrinterSettings;
                printDocument1.DefaultPageSettings = MyPrintDialog.PrinterSettings.DefaultPageSettings;
            }
        }

        /// <summary>
        /// Hides or restores the last bench column by changing only the drawn column count. Slot
        /// indexes use m_nNumCols, so keys keep their slots and those in the hidden column are
        /// still saved.
        /// </summary>
        private void chkCutRight_CheckedChanged(object sender, EventArgs e)
        {
            if (chkCutRight.Checked == true)
                m_nKeyboardCols--;
            else
                m_nKeyboardCols++;
            panelDrawArea.Invalidate();
        }

        private void contextMenu1_Popup(object sender, EventArgs e)
        {
            menuPaste.Enabled = CanPaste();
        }

        /// <summary>
        /// Allows a paste when the clipboard holds a key and its link fits the drawn grid at the
        /// selection: RIGHT needs a column to the right, DOWN a row below, RIGHT_DOWN both.
        /// Unlinked keys always fit, while a RIGHT key cannot go to column 16 of 17.
        /// </summary>
        bool CanPaste()
        {
            if (m_dataRowEditUpper == null)
                return false;
            KeyLinkOptions nKeyLink = (KeyLinkOptions)
                m_tableUni3PresetKeys.GetNumericValue(m_dataRowEditUpper, (int)SlpPresetSetup.Uni3PresetKeyFieldId.KEY_LINK);
            switch (nKeyLink)
            {
                case KeyLinkOptions.RIGHT:
                    return (m_nSelectedCol < (m_nKeyboardCols - 1));
                case KeyLinkOptions.DOWN:
                    return (m_nSelectedRow < (m_nKeyboardRows - 1));
                case KeyLinkOptions.RIGHT_DOWN:
                    return ((m_nSelectedRow < (m_nKeyboardRows - 1)) &&
                        (m_nSelectedCol < (m_nKeyboardCols - 1)));
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls; Ctrl+C, Ctrl+X and Ctrl+V
        /// click the context menu items.
        /// </summary>
        private void EditUni3Preset_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Modifiers & Keys.Control) != Keys.Control)
                return;

            switch (e.KeyCode)
            {
                case Keys.C:
                    menuCopy.PerformClick();
                    break;
                case Keys.X:
                    menuCut.PerformClick();
                    break;
                case Keys.V:
                    menuPaste.PerformClick();
                    break;
            }
        }

        private void comboBoxZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePanelScale();
        }

        private void comboBoxZoom_TextChanged(object sender, EventArgs e)
        {
            UpdatePanelScale();
        }

        /// <summary>
        /// Parses the zoom box, taking the text before a % sign unless the sign comes first: "150%"
        /// gives 150, a scale of 1.5. Only values above 20 and below 400 are applied, then the
        /// scroll size is recomputed and the panel redrawn. Unparseable text is ignored by the
        /// empty catch.
        /// </summary>
        void UpdatePanelScale()
        {
            try
            {
                string s = comboBoxZoom.Text;

                int n = s.IndexOf("%");
                if (n > 0)
                    s = s.Substring(0, n);

                float f = (float)Convert.ToDouble(s);
                if ((f > 20) && (f < 400))
                {
                    m_fScaling = f / 100;
                    ResetScrollSize();
                    panelDrawArea.Invalidate();

                    // The text is rewritten rounded (149.6 becomes 150%) with TextChanged
                    // detached, so the rewrite does not call this method again.
                    comboBoxZoom.TextChanged -= new System.EventHandler(this.comboBoxZoom_TextChanged);
                    comboBoxZoom.Text = String.Format("{0}%", (int)(f + 0.5));
                    comboBoxZoom.TextChanged += new System.EventHandler(this.comboBoxZoom_TextChanged);
                }
            }
            catch
            {
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditUni3Preset));
            this.panelDrawArea = new System.Windows.Forms.Panel();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.textBoxHidden = new System.Windows.Forms.TextBox();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonEdit = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonDelete = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonPrint = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSaveAsDefaultKey = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuEdit = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditCut = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditCopy = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuEditPaste = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuPresets = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuExportPreset = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.menuImportPreset = new Teltavik.Slp.UI.Menus.MenuItemEx();
            this.buttonImport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonExport = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonSetup = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.btEditSelfKeys = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxZoom = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.chkCutRight = new Teltavik.Slp.UI.WinControls.CheckBoxEx();
            this.radioKeysheet = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioLower = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.radioUpper = new Teltavik.Slp.UI.WinControls.RadioButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.textName = new System.Windows.Forms.TextBox();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.MyPrintDialog = new System.Windows.Forms.PrintDialog();
            this.labelTitleEx1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.panelDrawArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDrawArea.Location = new System.Drawing.Point(8, 124);
            this.panelDrawArea.Name = "panelDrawArea";
            this.panelDrawArea.Size = new System.Drawing.Size(741, 530);
            this.panelDrawArea.TabIndex = 8;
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
            this.menuCut.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuCut.ImageIndex = 6;
            this.menuCut.ImageList = this.imageList1;
            this.menuCut.Index = 0;
            this.menuCut.Operation = null;
            this.menuCut.OwnerDraw = true;
            this.menuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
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
            this.menuCopy.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuCopy.ImageIndex = 7;
            this.menuCopy.ImageList = this.imageList1;
            this.menuCopy.Index = 1;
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
            this.menuPaste.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuPaste.ImageIndex = 8;
            this.menuPaste.ImageList = this.imageList1;
            this.menuPaste.Index = 2;
            this.menuPaste.Operation = null;
            this.menuPaste.OwnerDraw = true;
            this.menuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.menuPaste.ShortcutText = "";
            this.menuPaste.Text = "Paste";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            // 
            // textBoxHidden
            // 
            this.textBoxHidden.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxHidden.Location = new System.Drawing.Point(19, 173);
            this.textBoxHidden.Name = "textBoxHidden";
            this.textBoxHidden.Size = new System.Drawing.Size(71, 21);
            this.textBoxHidden.TabIndex = 14;
            this.textBoxHidden.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyDown);
            this.textBoxHidden.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxHidden_KeyUp);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OK;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonOK.Location = new System.Drawing.Point(0, 0);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackImage = null;
            this.buttonEdit.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Edit;
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.Location = new System.Drawing.Point(68, 0);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(62, 30);
            this.buttonEdit.TabIndex = 12;
            this.buttonEdit.Text = "&Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImageSize = new System.Drawing.Size(62, 30);
            this.buttonCancel.Location = new System.Drawing.Point(678, 0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "&Back";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackImage = null;
            this.buttonDelete.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Delete;
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.Location = new System.Drawing.Point(136, 0);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(62, 30);
            this.buttonDelete.TabIndex = 11;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.BackImage = null;
            this.buttonPrint.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Print;
            this.buttonPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonPrint.Image = ((System.Drawing.Image)(resources.GetObject("buttonPrint.Image")));
            this.buttonPrint.Location = new System.Drawing.Point(272, 0);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(62, 30);
            this.buttonPrint.TabIndex = 9;
            this.buttonPrint.Text = "&Print";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // buttonSaveAsDefaultKey
            // 
            this.buttonSaveAsDefaultKey.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveAsDefaultKey.BackImage = null;
            this.buttonSaveAsDefaultKey.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonSaveAsDefaultKey.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSaveAsDefaultKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSaveAsDefaultKey.Image = ((System.Drawing.Image)(resources.GetObject("buttonSaveAsDefaultKey.Image")));
            this.buttonSaveAsDefaultKey.Location = new System.Drawing.Point(204, 0);
            this.buttonSaveAsDefaultKey.Name = "buttonSaveAsDefaultKey";
            this.buttonSaveAsDefaultKey.Size = new System.Drawing.Size(62, 30);
            this.buttonSaveAsDefaultKey.TabIndex = 13;
            this.buttonSaveAsDefaultKey.TabStop = false;
            this.buttonSaveAsDefaultKey.Text = "Save As Default KeyBoard";
            this.buttonSaveAsDefaultKey.UseVisualStyleBackColor = false;
            this.buttonSaveAsDefaultKey.Click += new System.EventHandler(this.buttonSaveAsDefaultKey_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuEdit,
            this.menuPresets});
            // 
            // menuEdit
            // 
            this.menuEdit.ClickHandler = null;
            this.menuEdit.Icon = null;
            this.menuEdit.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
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
            // 
            // menuEditCut
            // 
            this.menuEditCut.ClickHandler = null;
            this.menuEditCut.Icon = null;
            this.menuEditCut.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuEditCut.ImageIndex = 6;
            this.menuEditCut.ImageList = this.imageList1;
            this.menuEditCut.Index = 0;
            this.menuEditCut.Operation = null;
            this.menuEditCut.OwnerDraw = true;
            this.menuEditCut.Shortcut = System.Windows.Forms.Shortcut.ShiftDel;
            this.menuEditCut.ShortcutText = "";
            this.menuEditCut.Text = "Cu&t";
            this.menuEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.ClickHandler = null;
            this.menuEditCopy.Icon = null;
            this.menuEditCopy.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuEditCopy.ImageIndex = 7;
            this.menuEditCopy.ImageList = this.imageList1;
            this.menuEditCopy.Index = 1;
            this.menuEditCopy.Operation = null;
            this.menuEditCopy.OwnerDraw = true;
            this.menuEditCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
            this.menuEditCopy.ShortcutText = "";
            this.menuEditCopy.Text = "&Copy";
            this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.ClickHandler = null;
            this.menuEditPaste.Icon = null;
            this.menuEditPaste.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuEditPaste.ImageIndex = 8;
            this.menuEditPaste.ImageList = this.imageList1;
            this.menuEditPaste.Index = 2;
            this.menuEditPaste.Operation = null;
            this.menuEditPaste.OwnerDraw = true;
            this.menuEditPaste.Shortcut = System.Windows.Forms.Shortcut.ShiftIns;
            this.menuEditPaste.ShortcutText = "";
            this.menuEditPaste.Text = "&Paste";
            this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
            // 
            // menuPresets
            // 
            this.menuPresets.ClickHandler = null;
            this.menuPresets.Icon = null;
            this.menuPresets.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuPresets.ImageIndex = 6;
            this.menuPresets.ImageList = this.imageList1;
            this.menuPresets.Index = 1;
            this.menuPresets.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuExportPreset,
            this.menuImportPreset});
            this.menuPresets.Operation = null;
            this.menuPresets.OwnerDraw = true;
            this.menuPresets.ShortcutText = "";
            this.menuPresets.Text = "Preset Keys";
            // 
            // menuExportPreset
            // 
            this.menuExportPreset.ClickHandler = null;
            this.menuExportPreset.Icon = null;
            this.menuExportPreset.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuExportPreset.ImageIndex = 0;
            this.menuExportPreset.ImageList = null;
            this.menuExportPreset.Index = 0;
            this.menuExportPreset.Operation = null;
            this.menuExportPreset.OwnerDraw = true;
            this.menuExportPreset.ShortcutText = "";
            this.menuExportPreset.Text = "&Export Preset";
            this.menuExportPreset.Click += new System.EventHandler(this.menuExportPreset_Click);
            // 
            // menuImportPreset
            // 
            this.menuImportPreset.ClickHandler = null;
            this.menuImportPreset.Icon = null;
            this.menuImportPreset.IconTransparentColor = System.Drawing.Color.FromArgb(0, 128, 128);
            this.menuImportPreset.ImageIndex = 0;
            this.menuImportPreset.ImageList = null;
            this.menuImportPreset.Index = 1;
            this.menuImportPreset.Operation = null;
            this.menuImportPreset.OwnerDraw = true;
            this.menuImportPreset.ShortcutText = "";
            this.menuImportPreset.Text = "&Import Preset";
            this.menuImportPreset.Click += new System.EventHandler(this.menuImportPreset_Click);
            // 
            // buttonImport
            // 
            this.buttonImport.BackColor = System.Drawing.SystemColors.Control;
            this.buttonImport.BackImage = null;
            this.buttonImport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Import;
            this.buttonImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonImport.Image = ((System.Drawing.Image)(resources.GetObject("buttonImport.Image")));
            this.buttonImport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonImport.Location = new System.Drawing.Point(408, 0);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(62, 30);
            this.buttonImport.TabIndex = 19;
            this.buttonImport.Text = "Import Preset";
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonExport
            // 
            this.buttonExport.BackColor = System.Drawing.SystemColors.Control;
            this.buttonExport.BackImage = null;
            this.buttonExport.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Export;
            this.buttonExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExport.Image = ((System.Drawing.Image)(resources.GetObject("buttonExport.Image")));
            this.buttonExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonExport.Location = new System.Drawing.Point(340, 0);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(62, 30);
            this.buttonExport.TabIndex = 18;
            this.buttonExport.Text = "Export Preset";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel2.Controls.Add(this.buttonSetup);
            this.panel2.Controls.Add(this.btEditSelfKeys);
            this.panel2.Controls.Add(this.buttonImport);
            this.panel2.Controls.Add(this.buttonExport);
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Controls.Add(this.buttonEdit);
            this.panel2.Controls.Add(this.buttonDelete);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonPrint);
            this.panel2.Controls.Add(this.buttonSaveAsDefaultKey);
            this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel2.Location = new System.Drawing.Point(8, 5);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(740, 34);
            this.panel2.TabIndex = 15;
            // 
            // buttonSetup
            // 
            this.buttonSetup.BackImage = null;
            this.buttonSetup.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.PrintSetup;
            this.buttonSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSetup.Image = ((System.Drawing.Image)(resources.GetObject("buttonSetup.Image")));
            this.buttonSetup.Location = new System.Drawing.Point(476, 0);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(62, 30);
            this.buttonSetup.TabIndex = 69;
            this.buttonSetup.Text = "Print Setup";
            this.buttonSetup.UseVisualStyleBackColor = false;
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // btEditSelfKeys
            // 
            this.btEditSelfKeys.BackColor = System.Drawing.SystemColors.Control;
            this.btEditSelfKeys.BackImage = null;
            this.btEditSelfKeys.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.EditSelfKeys;
            this.btEditSelfKeys.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btEditSelfKeys.Image = ((System.Drawing.Image)(resources.GetObject("btEditSelfKeys.Image")));
            this.btEditSelfKeys.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btEditSelfKeys.Location = new System.Drawing.Point(544, 0);
            this.btEditSelfKeys.Name = "btEditSelfKeys";
            this.btEditSelfKeys.Size = new System.Drawing.Size(62, 30);
            this.btEditSelfKeys.TabIndex = 20;
            this.btEditSelfKeys.Text = "Edit Self Service Preset Keys";
            this.btEditSelfKeys.UseVisualStyleBackColor = false;
            this.btEditSelfKeys.Visible = false;
            this.btEditSelfKeys.Click += new System.EventHandler(this.btEditSelfKeys_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.chkCutRight);
            this.panel1.Controls.Add(this.labelTitleEx1);
            this.panel1.Controls.Add(this.comboBoxZoom);
            this.panel1.Controls.Add(this.radioKeysheet);
            this.panel1.Controls.Add(this.radioLower);
            this.panel1.Controls.Add(this.radioUpper);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textName);
            this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(8, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(740, 78);
            this.panel1.TabIndex = 16;
            // 
            // comboBoxZoom
            // 
            this.comboBoxZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxZoom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxZoom.ItemHeight = 15;
            this.comboBoxZoom.Items.AddRange(new object[] {
            "200%",
            "150%",
            "100%",
            "80%",
            "60%",
            "50%"});
            this.comboBoxZoom.Location = new System.Drawing.Point(98, 30);
            this.comboBoxZoom.Name = "comboBoxZoom";
            this.comboBoxZoom.Size = new System.Drawing.Size(104, 23);
            this.comboBoxZoom.TabIndex = 6;
            this.comboBoxZoom.SelectedIndexChanged += new System.EventHandler(this.comboBoxZoom_SelectedIndexChanged);
            this.comboBoxZoom.TextChanged += new System.EventHandler(this.comboBoxZoom_TextChanged);
            // 
            // chkCutRight
            // 
            this.chkCutRight.AutoSize = true;
            this.chkCutRight.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.chkCutRight.Location = new System.Drawing.Point(98, 57);
            this.chkCutRight.Name = "chkCutRight";
            this.chkCutRight.Size = new System.Drawing.Size(145, 18);
            this.chkCutRight.TabIndex = 2;
            this.chkCutRight.Text = "Cut the right end ?";
            this.chkCutRight.UseVisualStyleBackColor = true;
            this.chkCutRight.Visible = false;
            // 
            // radioKeysheet
            // 
            this.radioKeysheet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioKeysheet.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioKeysheet.Location = new System.Drawing.Point(408, 50);
            this.radioKeysheet.Name = "radioKeysheet";
            this.radioKeysheet.Size = new System.Drawing.Size(200, 18);
            this.radioKeysheet.TabIndex = 5;
            this.radioKeysheet.Text = "Keysheet Template";
            this.radioKeysheet.CheckedChanged += new System.EventHandler(this.radioKeysheet_CheckedChanged);
            // 
            // radioLower
            // 
            this.radioLower.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioLower.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioLower.Location = new System.Drawing.Point(408, 29);
            this.radioLower.Name = "radioLower";
            this.radioLower.Size = new System.Drawing.Size(200, 18);
            this.radioLower.TabIndex = 4;
            this.radioLower.Text = "Lower Keys";
            this.radioLower.CheckedChanged += new System.EventHandler(this.radioLower_CheckedChanged);
            // 
            // radioUpper
            // 
            this.radioUpper.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.radioUpper.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioUpper.Location = new System.Drawing.Point(408, 6);
            this.radioUpper.Name = "radioUpper";
            this.radioUpper.Size = new System.Drawing.Size(200, 18);
            this.radioUpper.TabIndex = 3;
            this.radioUpper.Text = "Upper Keys";
            this.radioUpper.CheckedChanged += new System.EventHandler(this.radioUpper_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 21);
            this.label1.TabIndex = 4;
            this.label1.Text = "Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textName
            // 
            this.textName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textName.Location = new System.Drawing.Point(98, 3);
            this.textName.MaxLength = 30;
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(287, 21);
            this.textName.TabIndex = 1;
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
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // MyPrintDialog
            // 
            this.MyPrintDialog.AllowCurrentPage = true;
            this.MyPrintDialog.AllowPrintToFile = false;
            this.MyPrintDialog.AllowSomePages = true;
            this.MyPrintDialog.ShowNetwork = false;
            // 
            // labelTitleEx1
            // 
            this.labelTitleEx1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTitleEx1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitleEx1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelTitleEx1.Location = new System.Drawing.Point(8, 31);
            this.labelTitleEx1.Name = "labelTitleEx1";
            this.labelTitleEx1.Size = new System.Drawing.Size(84, 21);
            this.labelTitleEx1.TabIndex = 7;
            this.labelTitleEx1.Text = "Zoom";
            this.labelTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EditUni3Preset
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 666);
            this.Controls.Add(this.panelDrawArea);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.textBoxHidden);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "EditUni3Preset";
            this.ShowInTaskbar = false;
            this.Text = "Edit Uni-3 Preset";
            this.Load += new System.EventHandler(this.EditUni3Preset_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditUni3Preset_FormClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditUni3Preset_Closing);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditUni3Preset_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.EditUni3Preset_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private MenuItemEx menuEdit;
        private MenuItemEx menuEditCut;
        private MenuItemEx menuEditCopy;
        private MenuItemEx menuEditPaste;
        private MenuItemEx menuPresets;

        private MenuItemEx menuExportPreset;
        private MenuItemEx menuImportPreset;
        private ButtonEx buttonImport;
        private ButtonEx buttonExport;
        /// <summary>
        /// Scrollable drawing surface; all keyboard painting, hit testing and drag-and-drop go
        /// through its handlers.
        /// </summary>
        private Panel panelDrawArea;
        private Panel panel2;
        private Panel panel1;
        private LabelTitleEx label1;
        private TextBox textName;
        private MainMenu mainMenu1;
        private PrintPreviewDialog printPreviewDialog1;
        private PageSetupDialog pageSetupDialog1;
        private ContextMenu contextMenu1;
        private MenuItemEx menuCut;
        private System.Windows.Forms.ImageList imageList1;
        private MenuItemEx menuCopy;
        private MenuItemEx menuPaste;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        private ButtonEx buttonEdit;
        private ButtonEx buttonPrint;
        private ButtonEx buttonDelete;
        /// <summary>
        /// Focus target for keyboard control of the grid; MouseDown and drops give it focus so its
        /// key handlers receive arrows, Enter, Delete and Ctrl.
        /// </summary>
        private TextBox textBoxHidden;
        private RadioButtonEx radioUpper;
        private RadioButtonEx radioLower;
        private RadioButtonEx radioKeysheet;
        private ButtonEx btEditSelfKeys;
        private PrintDialog MyPrintDialog;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private ButtonEx buttonSaveAsDefaultKey;
        private ButtonEx buttonSetup;
        private CheckBoxEx chkCutRight;
        private ComboBoxEx comboBoxZoom;
        private LabelTitleEx labelTitleEx1;
    }
}
