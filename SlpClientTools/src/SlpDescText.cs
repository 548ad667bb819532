/*
 * Models an editable multi-line description text made of lines of attributed strings, and edits it
 * inside a WinForms panel with two scroll bars, a focus text box and a control bar that several
 * instances can share. Build parses an encoded string of four-character backslash-x control codes
 * into m_aLines, and UnBuild encodes the lines back into that form. Editing operations change
 * m_aLines and the shared cursor and selection fields, then call DoWordWrap, RefreshScrollSizes
 * and the Invalidate helpers so the panel repaints. Draw lays out the visible lines from the
 * vertical scroll position and records each line's rectangle, which hit-testing and invalidation
 * later read. Edits that change text first take an undo snapshot of every line through
 * SaveUndoData.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Drawing.Drawing2D;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Utils;


namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Instances made with the copy constructor share the source's panel, text box, scroll bars and
    /// control bar but start with no lines; OnCopy and OnPaste use them as scratch containers for
    /// encoding and parsing.
    /// </summary>
    public class SlpDescText
    {
        /// <summary>
        /// Font table behind every line height (m_nCharDispY), every display font size and every
        /// font check; lines and strings store only a font id, which GetFont resolves here.
        /// </summary>
        public SlpFontSettings      m_ScaleFontSettings;
        /// <summary>
        /// Per-line default fonts handed to SlpDescTextUtils.GetDefaultFont when Build or DoEnter
        /// creates a line; the copy constructor leaves this null.
        /// </summary>
        public ArrayList            m_aDefaultFonts;
        /// <summary>
        /// When set before Build, a blank text gets an empty first string with REVERSE on, and
        /// RefreshFontTypeButton shows Reverse pressed for an empty first line.
        /// </summary>
        public bool                 m_bForceReverse;
        public bool                 m_bDisableAllFontTypes;
        public bool                 m_bDisableItalic;
        /// <summary>
        /// Assigned only for Thailand and Vietnam by the constructors; for every other country it
        /// stays null.
        /// </summary>
        public System.Text.Encoding m_encoding;
        public int                  m_nLabelFormatNo;
        /// <summary>
        /// Width read by SetLabelSize; OnLabelChanged compares the old and new values to decide
        /// whether the text must be rebuilt.
        /// </summary>
        private int                 m_nLabelWidthMm;
        public SlpCountryVersion    m_nCountry;
        /// <summary>
        /// Index into m_aLines of the cursor line; GetFocusLine resets it to 0 when it is out of
        /// range.
        /// </summary>
        public int                  m_nCurrentLine;
        /// <summary>
        /// Cursor position as a character index inside the current line, from 0 up to that line's
        /// NumChars.
        /// </summary>
        public int                  m_nCursorIdx;
        /// <summary>
        /// True from OnMouseDown until OnMouseUp, so OnMouseMove extends the selection only during
        /// a drag.
        /// </summary>
        private bool                m_bCaptureMouse;
        /// <summary>
        /// Read by DrawCursor to choose between blinking and erasing the caret; set by the focus
        /// handlers and refreshed from the text box in InvalidateCursor.
        /// </summary>
        private bool                m_bHasFocus;
        /// <summary>
        /// Selection end line; UpdateSelection keeps start before end, so loops run from
        /// m_nSelStartLine up to this value.
        /// </summary>
        public int                  m_nSelEndLine;
        public int                  m_nSelStartIdx;
        public int                  m_nSelEndIdx;
        /// <summary>
        /// Panel the text is drawn on; RefreshScrollSizes resizes it when a scroll bar appears or
        /// disappears, and its CreateGraphics is used to measure text.
        /// </summary>
        public Panel                m_DrawAreaCtrl;
        /// <summary>
        /// Takes keyboard focus for the editor; its MouseWheel event goes to OnMouseWheel, and most
        /// toolbar handlers give focus back to it.
        /// </summary>
        public TextBox              m_TextBox;
        /// <summary>
        /// May serve several instances; its m_DescText names the owner, and RefreshControlBar does
        /// nothing for any other instance.
        /// </summary>
        public DescTextCtrlBar      m_CtrlBar;
        private VScrollBar          m_vScrollBar;
        private HScrollBar          m_hScrollBar;
        /// <summary>
        /// Created at the end of the editing constructors; the copy constructor leaves it null,
        /// which makes SaveUndoData and OnUndo return at once.
        /// </summary>
        public UndoBuffer           m_UndoBuffer;
        /// <summary>
        /// Lazily built table of Windows font sizes indexed by scale font id; once filled it is
        /// never rebuilt.
        /// </summary>
        private ArrayList           m_aDispFontSizes;
        /// <summary>
        /// Public; OnKeyUp inserts this character during Korean input.
        /// </summary>
        public char                 m_sKorean;
        /// <summary>
        /// Public; OnKeyUp compares it with 1 to decide on a backspace and with 3 to decide on an
        /// insert.
        /// </summary>
        public int                  m_nCharStat;
        /// <summary>
        /// Switches vertical scroll bar bookkeeping from the bar's Visible property to
        /// m_bScrollBarVisable in RefreshScrollSizes, GetScrollPos and OnMouseWheel.
        /// </summary>
        private bool                m_bIsOtherDesc;
        /// <summary>
        /// Tracked visibility of the vertical bar, used only when m_bIsOtherDesc is set.
        /// </summary>
        private bool                m_bScrollBarVisable;
        private bool                m_bPopReverse;
        /// <summary>
        /// Ordered lines of the text; Refresh and RestoreBuffer clear it in place rather than
        /// replacing it, and Build leaves at least one line whenever it returns true.
        /// </summary>
        private ArrayList           m_aLines          = new ArrayList();
        /// <summary>
        /// Replaced by SetLabelSize in every editing constructor; RefreshScrollSizes compares it
        /// with the panel width to decide on the horizontal bar.
        /// </summary>
        public int                  m_nLabelWidthDots = 444;
        /// <summary>
        /// Stored from the constructor and copied by the copy constructor; heights computed in this
        /// class use m_nCharDispY alone.
        /// </summary>
        private int                 m_nLineSpacing    = 2;
        /// <summary>
        /// Top offset of the first line; TextDisplayHeight, Draw and RefreshRectangles start their
        /// running y here, and ScrollToView subtracts it from the visible height.
        /// </summary>
        public int                  m_nYMargin        = 5;
        /// <summary>
        /// Caret blink phase: true means the next DrawCursor paints the caret black. OnCursorMoved
        /// sets it to true so a moved caret shows at once.
        /// </summary>
        private bool                m_bCursorState    = true;
        /// <summary>
        /// Flipped by a plain Insert key in OnKeyDown.
        /// </summary>
        public bool                 m_bInsertMode     = true;
        /// <summary>
        /// -1 means no selection; every selection test checks only this field, and ClearSelection
        /// resets only this field.
        /// </summary>
        public int                  m_nSelStartLine   = -1;

        /// <summary>
        /// Sets nothing beyond the field initialisers, so all control references stay null.
        /// </summary>
        public SlpDescText()
        {
        }

        /// <summary>
        /// Builds an editor over the given controls and parses sDescText into lines.
        /// </summary>
        public SlpDescText( string               sDescText,
                            SlpFontSettings     ScaleFontSettings,
                            ArrayList            aDefaultFonts,            
                            int                  nLabelFormatNo,
                            int                  nLineSpacing,
                            SlpCountryVersion    nCountry,
                            Panel                controlPanel,
                            TextBox              textBox,
                            DescTextCtrlBar      controlCtrlBar,
                            VScrollBar           vScrollBar,
                            HScrollBar           hScrollBar )
        {
            // The label number must be stored before SetLabelSize, which uses it to look up the
            // width.
            m_nLabelFormatNo    = nLabelFormatNo;
            SetLabelSize();
            m_ScaleFontSettings = ScaleFontSettings;
            m_aDefaultFonts     = aDefaultFonts;
            m_nCountry          = nCountry;
            m_nLineSpacing      = nLineSpacing;
            m_DrawAreaCtrl      = controlPanel;
            m_TextBox           = textBox;
            m_CtrlBar           = controlCtrlBar;
            m_vScrollBar        = vScrollBar;
            m_hScrollBar        = hScrollBar;

            // Only Thai and Vietnamese texts get an encoding.
            if (nCountry == SlpCountryVersion.THAILAND)
            {
                m_encoding = SlpDescTextUtils.GetEncoding(SlpCountryVersion.THAILAND);
            }
            else if (nCountry == SlpCountryVersion.VIET_NAM)
            {
                m_encoding = SlpDescTextUtils.GetEncoding(SlpCountryVersion.VIET_NAM);
            }

            // Build needs the panel, the font settings and m_bForceReverse already set, so it runs
            // after every field above has been assigned.
            Build(sDescText);

            // Claims the control bar for this instance; -1 disables font-specific attribute
            // buttons until a line is focused.
            if (m_CtrlBar != null)
            {
                m_CtrlBar.m_DescText = this;
                m_CtrlBar.EnableAttributeButtons(-1);
                m_CtrlBar.LabelNo    = nLabelFormatNo;
            }

            // Scroll bar ranges depend on the lines Build created, so this runs after Build.
            RefreshScrollSizes();

            // Wheel movement over the text box is turned into snapped vertical scrolling by
            // OnMouseWheel.
            m_TextBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(OnMouseWheel);

            // Created last; SaveUndoData returns early while the buffer is still null.
            m_UndoBuffer = new UndoBuffer();
        }

        /// <summary>
        /// Scratch copy for OnCopy and OnPaste: takes label, fonts, country and control references
        /// but no lines, default fonts, undo buffer or wheel subscription, and leaves the control
        /// bar's owner unchanged.
        /// </summary>
        public SlpDescText(SlpDescText src)
        {
            m_nLabelFormatNo    = src.m_nLabelFormatNo;
            SetLabelSize();
            m_ScaleFontSettings = src.m_ScaleFontSettings;
            m_nCountry          = src.m_nCountry;
            m_nLineSpacing      = src.m_nLineSpacing;
            m_DrawAreaCtrl      = src.m_DrawAreaCtrl;
            m_TextBox           = src.m_TextBox;
            m_CtrlBar           = src.m_CtrlBar;
            m_vScrollBar        = src.m_vScrollBar;
            m_hScrollBar        = src.m_hScrollBar;

            if (m_nCountry == SlpCountryVersion.THAILAND)
            {
                m_encoding = SlpDescTextUtils.GetEncoding(SlpCountryVersion.THAILAND);
            }
            else if (m_nCountry == SlpCountryVersion.VIET_NAM)
            {
                m_encoding = SlpDescTextUtils.GetEncoding(SlpCountryVersion.VIET_NAM);
            }
        }

/// <summary>
/// This method was made to manage the creation of a description text in a popmessage label.
/// </summary>
/// <param name="sDescText"></param>
/// <param name="ScaleFontSettings"></param>
/// <param name="aDefaultFonts"></param>
/// <param name="nLabelFormatNo"></param>
/// <param name="nLineSpacing"></param>
/// <param name="nCountry"></param>
/// <param name="controlPanel"></param>
/// <param name="textBox"></param>
/// <param name="controlCtrlBar"></param>
/// <param name="vScrollBar"></param>
/// <param name="hScrollBar"></param>
/// <param name="isPopMsg"></param>
        public SlpDescText(string sDescText,
                            SlpFontSettings ScaleFontSettings,
                            ArrayList aDefaultFonts,
                            int nLabelFormatNo,
                            int nLineSpacing,
                            SlpCountryVersion nCountry,
                            Panel controlPanel,
                            TextBox textBox,
                            DescTextCtrlBar controlCtrlBar,
                            VScrollBar vScrollBar,
                            HScrollBar hScrollBar,
                  bool isPopMsg)
        {
            // Same sequence as the main constructor; the only extra step is m_bForceReverse taken
            // from isPopMsg.
            this.m_nLabelFormatNo = nLabelFormatNo;
            SetLabelSize();
            this.m_ScaleFontSettings = ScaleFontSettings;
            this.m_aDefaultFonts = aDefaultFonts;
            this.m_nCountry = nCountry;
            this.m_nLineSpacing = nLineSpacing;
            this.m_DrawAreaCtrl = controlPanel;
            this.m_TextBox = textBox;
            this.m_CtrlBar = controlCtrlBar;
            this.m_vScrollBar = vScrollBar;
            this.m_hScrollBar = hScrollBar;

            if (nCountry == SlpCountryVersion.THAILAND)
            {
                this.m_encoding = SlpDescTextUtils.GetEncoding(SlpCountryVersion.THAILAND);
            }
            else if (nCountry == SlpCountryVersion.VIET_NAM)
            {
                this.m_encoding = SlpDescTextUtils.GetEncoding(SlpCountryVersion.VIET_NAM);
            }

            // Must be set before Build so that a blank pop message gets a reversed empty first
            // string.
            this.m_bForceReverse = isPopMsg;
            Build(sDescText);

            if (m_CtrlBar != null)
            {
                m_CtrlBar.m_DescText = this;
                m_CtrlBar.EnableAttributeButtons(-1);
                m_CtrlBar.LabelNo = nLabelFormatNo;
            }

            RefreshScrollSizes();

            m_TextBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(OnMouseWheel);

            m_UndoBuffer = new UndoBuffer();
        }
        
        /// <summary>
        /// This method was made to manage the creation of a description text in a other description text field.
        /// </summary>
        /// <param name="sDescText"></param>
        /// <param name="ScaleFontSettings"></param>
        /// <param name="aDefaultFonts"></param>
        /// <param name="nLabelFormatNo"></param>
        /// <param name="nLineSpacing"></param>
        /// <param name="nCountry"></param>
        /// <param name="controlPanel"></param>
        /// <param name="textBox"></param>
        /// <param name="controlCtrlBar"></param>
        /// <param name="vScrollBar"></param>
        /// <param name="bIsOtherDesc"></param>
        /// <param name="hScrollBar"></param>
        public SlpDescText(string sDescText,
                            SlpFontSettings ScaleFontSettings,
                            ArrayList aDefaultFonts,
                            int nLabelFormatNo,
                            int nLineSpacing,
                            SlpCountryVersion nCountry,
                            Panel controlPanel,
                            TextBox textBox,
                            DescTextCtrlBar controlCtrlBar,
                            VScrollBar vScrollBar,
                            bool bIsOtherDesc,
                            HScrollBar hScrollBar)
        {

            // Same sequence as the main constructor, with the vertical bar tracked through
            // m_bScrollBarVisable.
            m_nLabelFormatNo = nLabelFormatNo;
            SetLabelSize();
            m_ScaleFontSettings = ScaleFontSettings;
            m_aDefaultFonts = aDefaultFonts;
            m_nCountry = nCountry;
            m_nLineSpacing = nLineSpacing;
            m_DrawAreaCtrl = controlPanel;
            m_TextBox = textBox;
            m_CtrlBar = controlCtrlBar;
            m_vScrollBar = vScrollBar;
            m_hScrollBar = hScrollBar;
            m_bIsOtherDesc = bIsOtherDesc;
            // Starts true so that, when the text fits, the first RefreshScrollSizes widens the
            // panel by the bar width and hides the bar; when the text overflows, the panel keeps
            // its width.
            m_bScrollBarVisable = true;
            if (nCountry == SlpCountryVersion.THAILAND)
            {
                m_encoding = SlpDescTextUtils.GetEncoding(SlpCountryVersion.THAILAND);
            }
            else if (nCountry == SlpCountryVersion.VIET_NAM)
            {
                m_encoding = SlpDescTextUtils.GetEncoding(SlpCountryVersion.VIET_NAM);
            }

            Build(sDescText);

            if (m_CtrlBar != null)
            {
                m_CtrlBar.m_DescText = this;
                m_CtrlBar.EnableAttributeButtons(-1);
                m_CtrlBar.LabelNo = nLabelFormatNo;
            }

            RefreshScrollSizes();

            m_TextBox.MouseWheel += new System.Windows.Forms.MouseEventHandler(OnMouseWheel);

            m_UndoBuffer = new UndoBuffer();
        }

        public bool IsPopReverse
        {
            get { return m_bPopReverse; }
            set { m_bPopReverse = value; }
        }

        /// <summary>
        /// Setting it goes through OnLabelChanged, which recomputes the width and rebuilds the text
        /// if the width changed.
        /// </summary>
        public int LabelNo
        {
            get { return m_nLabelFormatNo; }
            set { OnLabelChanged(value); }
        }

        public bool ForceReverse
        {
            get { return m_bForceReverse; }
            set { m_bForceReverse = value; }
        }

        public bool DisableAllFontTypes
        {
            get
            {
                return m_bDisableAllFontTypes;
            }
            set
            {
                m_bDisableAllFontTypes = value;
            }
        }

        public bool DisableItalic
        {
            get
            {
                return m_bDisableItalic;
            }
            set
            {
                m_bDisableItalic = value;
            }
        }

        /// <summary>
        /// When true, DoWordWrap rebuilds character x positions before every wrap check,
        /// GetWindowsFont picks a proportional family, and RefreshDispFontSizes also limits font
        /// height.
        /// </summary>
        public bool IsProportionalFont
        {
            get
            {
                return (m_nCountry == SlpCountryVersion.THAILAND) ||
                       (m_nCountry == SlpCountryVersion.VIET_NAM);
            }
        }

        public bool IsThai
        {
            get { return m_nCountry == SlpCountryVersion.THAILAND; }
        }

        /// <summary>
        /// Read from the global settings on every access; nothing is cached.
        /// </summary>
        public bool AllowDiffFontsInSameLine
        {
            get { return SlpUtils.GetSetting(SlpSettingId.ALLOW_MULTIPLE_DESCFONT_ON_LINE); }
        }

        /// <summary>
        /// Ctrl+Left and Ctrl+Right word jumps are off for China, Hebrew and Asia, so MoveLeft and
        /// MoveRight then move one character.
        /// </summary>
        public bool EnableCtrlArrow
        {
            get
            {
                switch (m_nCountry)
                {
                    case SlpCountryVersion.CHINA:
                    case SlpCountryVersion.HEBREW:
                    case SlpCountryVersion.ASIA:
                        return false;
                }
                return true;
            }
        }

        // This variable to capture if korean character or not.
        private int m_nKoreanChar = 1;

        // This variable decide to clear korean character change
        public const int nBalticNoItalicFont = 1;

        public bool HasSelection
        {
            get { return m_nSelStartLine >= 0; }
        }

        /// <summary>
        /// True when the clipboard holds Unicode text or the private format that OnCopy registers
        /// under this class's full type name.
        /// </summary>
        public bool CanPaste
        {
            get
            {
                DataObject data = (DataObject)(System.Windows.Forms.Clipboard.GetDataObject());

                if (data.GetDataPresent(DataFormats.UnicodeText))
                {
                    return true;
                }

                DataFormats.Format format = DataFormats.GetFormat(this.GetType().ToString());

                if (data.GetDataPresent(format.ToString()))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Looks up the description width for the current label format in the global setup and
        /// divides it by UnitsCount with truncation: a width of 60 gives 48 with 1.25, and 44 with
        /// 1.35 (44.4 truncated).
        /// </summary>
        public void SetLabelSize()
        {
            SlpLabelSize size             = SlpApp.theApp.theSetup.m_LabelSizeSettings.GetLabelSize(m_nLabelFormatNo);
            m_nLabelWidthMm               = size.m_nDescWidth;
            m_nLabelWidthDots             = (int)(m_nLabelWidthMm / UnitsCount);
        }

        /// <summary>
        /// Divisor chosen by the default scale model in the global setup; UnitsCountInt is the same
        /// value times 100.
        /// </summary>
        private float UnitsCount
        {
            get
            {
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel == SlpScaleModel.MODEL_4000)
                {
                    return 1.35f;
                }
                else
                {
                    return 1.25f;
                }
            }
        }

        /// <summary>
        /// Lets RefreshScrollSizes stay in integer arithmetic: 40000 / 125 = 320 and 5000 / 125 =
        /// 40, or 296 and 37 with 135.
        /// </summary>
        private int UnitsCountInt
        {
            get
            {
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nDefaultScaleModel == SlpScaleModel.MODEL_4000)
                {
                    return 135;
                }
                else
                {
                    return 125;
                }
            }
        }

        /// <summary>
        /// Acts only when the first line holds no strings: it resets the control bar toggles to
        /// what a new empty string would get, with Reverse following m_bForceReverse and Bold
        /// following the PLU default bold setting.
        /// </summary>
        public void RefreshFontTypeButton()
        {
            if (m_aLines.Count > 0)
            {
                SlpDescTextLine oTextLine = ((SlpDescTextLine)m_aLines[0]);
                if (oTextLine.m_aStrings.Count == 0)
                {
                    m_CtrlBar.Italic = false;
                    m_CtrlBar.Underline = false;
                    m_CtrlBar.Reverse = m_bForceReverse;
                    m_CtrlBar.Box = false;
                    m_CtrlBar.Bold = Teltavik.Slp.SlpApp.theApp.theSetup.m_ScaleFontSettings.m_bPluDefaultBold;
                }
            }
        }

        public int CharNumBytes(char ch)
        {
            return SlpDescTextUtils.CharNumBytes(ch);
        }

        /// <summary>
        /// Chooses the Windows font family: the Tahoma helper for Thai, generic sans serif for
        /// Vietnamese, a MingLiU face for Asia, China or customer code CHINESE, and generic
        /// monospace otherwise.
        /// </summary>
        Font GetWindowsFont(float fSize, FontStyle nFontStyle)
        {
            if (IsThai)
            {
                return SlpFont.GetTahomaXp(fSize, nFontStyle);
            }
            else if (IsProportionalFont)
            {
                return new Font(FontFamily.GenericSansSerif, fSize, nFontStyle);
            }
            else
            {
                // This test reads the country and customer code from the global setup, not
                // m_nCountry.
                if ((SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.ASIA) ||
                    (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.CHINA) ||
                    (SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CHINESE"))
                {
                    return new Font("MingLiU_HKSCS-ExtB", fSize, nFontStyle);
                }
                else
                { 
                    return new Font(FontFamily.GenericMonospace, fSize, nFontStyle);
                }
            }
        }

        /// <summary>
        /// Finds, for each enabled scale font, the largest Windows size in 0.5 steps at which one
        /// character is no wider than the font's dot width plus spacing. The result is stored at
        /// the font's m_nId and is later read by GetDrawingFont.
        /// </summary>
        void RefreshDispFontSizes(Graphics Graphics)
        {
            // Runs once; later calls return at once even if the fonts or the Graphics have
            // changed.
            if (m_aDispFontSizes != null) return;

            m_aDispFontSizes = new ArrayList();

            // The size carries over from one font to the next, so a wider font continues searching
            // from the previous result.
            float    fCurrentFontSize = 6.0f;
            Font     winFont;
            SizeF    winFontSize;
            bool     bFound;
            int      nMaxX = 0;
            
            foreach (SlpScaleFont scaleFont in m_ScaleFontSettings.m_aScaleFonts)
            {
                if (!scaleFont.m_bIsEnabled)
                    continue;

                int nCharX;
                nCharX = scaleFont.m_nCharX;

                if (IsThai)
                {
                    nCharX = scaleFont.m_nCharDispX;
                }

                // A font narrower than the previous one restarts from 6.0, because the size only
                // grows inside the search loop.
                if ((nCharX + scaleFont.m_nCharSpacing) < nMaxX)
                    fCurrentFontSize = 6.0f;

                nMaxX      = nCharX + scaleFont.m_nCharSpacing;
                bFound     = false;
                while (!bFound)
                {
                    winFont     = GetWindowsFont(fCurrentFontSize, FontStyle.Regular);
                    // The width of four sample characters is divided by four to get the width of
                    // one character.
                    winFontSize = Graphics.MeasureString("AAAA", winFont);
                    if (IsProportionalFont)
                    {
                        // Integer division: a display height of 24 over a width of 20 gives 1,
                        // which doubles the height limit for such near-square cells; 24 over 12
                        // gives 2, and the plain height limit applies.
                        if (scaleFont.m_nCharDispY / scaleFont.m_nCharDispX == 1)
                        {
                            bFound = (winFontSize.Width / 4 > (nCharX + scaleFont.m_nCharSpacing)) ||
                                      (winFontSize.Height > (scaleFont.m_nCharDispY * 2));
                        }
                        else
                        {
                            bFound = (winFontSize.Width / 4 > (nCharX + scaleFont.m_nCharSpacing)) ||
                                      (winFontSize.Height > scaleFont.m_nCharDispY);
                        }
                    }
                    else
                    {
                        bFound = (winFontSize.Width / 4 > (nCharX + scaleFont.m_nCharSpacing));
                    }
                    
                    // The first size that overflows ends the search, and the size just before it
                    // is stored. Example: if the limit is 9 and one character measures 8.9 at 7.0
                    // and 9.4 at 7.5, the stored size is 7.0.
                    if (bFound)
                    {
                        fCurrentFontSize -= 0.5f;
                        // Pads the list with zeros so that an entry exists at this font id.
                        while (m_aDispFontSizes.Count <= scaleFont.m_nId)
                        {
                            m_aDispFontSizes.Add(0);
                        }
                        m_aDispFontSizes[scaleFont.m_nId] = fCurrentFontSize;
                    }
                    else
                    {
                        fCurrentFontSize += 0.5f;
                    }
                }
            }
        }

        int GetDefaultFont(int nLineNo, int nDefaultFont)
        {
            return SlpDescTextUtils.GetDefaultFont(m_aDefaultFonts, nLineNo, nDefaultFont);
        }

        /// <summary>
        /// Shows or hides both scroll bars to fit the label width and the text height, and resizes
        /// the panel by each bar's size. It then sets the bar ranges and pulls saved positions back
        /// within any new Maximum.
        /// </summary>
        void RefreshScrollSizes()
        {
            // If the displayable text height is greater than the drawing area's height,
            // show the vertical scroll bar
            int nDrawAreaHeight = m_DrawAreaCtrl.Height;

            // nVScrollPos holds the horizontal bar's value and nHScrollPos the vertical bar's; the
            // clamps at the end compare each with the bar it came from.
            int nVScrollPos     = m_hScrollBar.Value;
            int nHScrollPos     = m_vScrollBar.Value;

            // A label wider than the panel width minus 10 needs horizontal scrolling; testing
            // Visible makes each branch run only when the state changes, so the panel is resized
            // only once.
            if ((m_nLabelWidthDots > m_DrawAreaCtrl.Width - 10) &&
                (!m_hScrollBar.Visible))
            {
                m_hScrollBar.Visible    = true;
                m_hScrollBar.Minimum    = 0;
                // With 125, Maximum is the width minus 320, SmallChange 40 and LargeChange 320; a
                // 444-dot label gives a Maximum of 124.
                m_hScrollBar.Maximum    = m_nLabelWidthDots - 40000 / UnitsCountInt;
                m_hScrollBar.SmallChange= 5000 / UnitsCountInt;
                m_hScrollBar.LargeChange= 40000 / UnitsCountInt;

                Size szHorz             = m_hScrollBar.Size;
                // The vertical bar and the panel both lose the horizontal bar's height, making
                // room for the horizontal bar below them.
                m_vScrollBar.Height     = m_vScrollBar.Height - szHorz.Height;
                m_DrawAreaCtrl.Height   = m_DrawAreaCtrl.Height - szHorz.Height;
            }
            else if ((m_nLabelWidthDots <= m_DrawAreaCtrl.Width - 10) &&
                     (m_hScrollBar.Visible))
            {
                m_hScrollBar.Visible    = false;
                Size szHorz             = m_hScrollBar.Size;
                m_vScrollBar.Height     = m_vScrollBar.Height + szHorz.Height;
                m_DrawAreaCtrl.Height   = m_DrawAreaCtrl.Height + szHorz.Height;
            }

            nDrawAreaHeight     = m_DrawAreaCtrl.Height;

            // The text height is compared with the panel height after any change made by the
            // horizontal bar.
            int nDescHeight     = TextDisplayHeight;
            if (nDescHeight > nDrawAreaHeight)
            {
                if (m_bIsOtherDesc)
                {
                    // The panel is narrowed only when the bar goes from hidden to shown, as
                    // tracked by m_bScrollBarVisable in this mode.
                    if (!m_bScrollBarVisable)
                    {
                        m_DrawAreaCtrl.Size = new System.Drawing.Size(m_DrawAreaCtrl.Size.Width - m_vScrollBar.Width, m_DrawAreaCtrl.Size.Height);
                        Invalidate();
                    }

                    m_bScrollBarVisable = true;
                    m_vScrollBar.Visible = true;
                    m_vScrollBar.Minimum = 0;
                    // Maximum is the text height minus 50, and LargeChange is half the panel: a
                    // 300-dot text in a 200-dot panel gives Maximum 250 and LargeChange 100.
                    m_vScrollBar.Maximum = nDescHeight - 50;
                    m_vScrollBar.LargeChange = m_DrawAreaCtrl.Height / 2;
                    m_vScrollBar.SmallChange = 20;
                }
                else
                {
                    if (!m_vScrollBar.Visible)
                    {
                        m_DrawAreaCtrl.Size = new System.Drawing.Size(m_DrawAreaCtrl.Size.Width - m_vScrollBar.Width, m_DrawAreaCtrl.Size.Height);
                        Invalidate();
                    }

                    m_vScrollBar.Visible = true;
                    m_vScrollBar.Minimum = 0;
                    m_vScrollBar.Maximum = nDescHeight - 50;
                    m_vScrollBar.LargeChange = m_DrawAreaCtrl.Height / 2;
                    m_vScrollBar.SmallChange = 20;
                }
            }
            else
            {
                if (m_bIsOtherDesc)
                {
                    // The width is given back only if the bar was shown before.
                    if (m_bScrollBarVisable)
                    {
                        m_DrawAreaCtrl.Size = new System.Drawing.Size(m_DrawAreaCtrl.Size.Width + m_vScrollBar.Width, m_DrawAreaCtrl.Size.Height);
                        Invalidate();
                    }

                    m_bScrollBarVisable = false;
                    m_vScrollBar.Visible = false;
                }
                else
                {
                    if (m_vScrollBar.Visible)
                    {
                        m_DrawAreaCtrl.Size = new System.Drawing.Size(m_DrawAreaCtrl.Size.Width + m_vScrollBar.Width, m_DrawAreaCtrl.Size.Height);
                        Invalidate();
                    }

                    m_vScrollBar.Visible = false;
                }
            }

            // Positions beyond a reduced Maximum are pulled back to it.
            if (nVScrollPos > m_hScrollBar.Maximum)
            {
                m_hScrollBar.Value = m_hScrollBar.Maximum;
            }

            if (nHScrollPos > m_vScrollBar.Maximum)
            {
                m_vScrollBar.Value = m_vScrollBar.Maximum;
            }
        }

        /// <summary>
        /// Top margin plus each line's display height: a margin of 5 and two 24-dot lines give 53.
        /// Line spacing is not added.
        /// </summary>
        public int TextDisplayHeight
        {
            get
            {
                int   nTotalHeight = m_nYMargin;

                SlpScaleFont scaleFont;
                foreach (SlpDescTextLine oTextLine in m_aLines)
                {
                    scaleFont = m_ScaleFontSettings.GetFont(oTextLine.m_nFont);
                    nTotalHeight += scaleFont.m_nCharDispY;
                }

                return nTotalHeight;
            }
        }

        /// <summary>
        /// Deep-copies the strings of every line into a new SlpDescTextBuffer built from this
        /// instance; RestoreBuffer later reads the cursor back from that buffer.
        /// </summary>
        public void SaveUndoData()
        {
            if (m_UndoBuffer == null) return;

            SlpDescTextBuffer buffer = new SlpDescTextBuffer(this);

            SlpDescTextLine line;
            foreach (SlpDescTextLine oTextLine in m_aLines )
            {
                line = new SlpDescTextLine(oTextLine.m_nFont, this);
                line.CopyStrings(oTextLine.m_aStrings);
                buffer.m_aLines.Add(line);
            }

            m_UndoBuffer.SaveUndoData(buffer);
        }

        /// <summary>
        /// Replaces all text with sDescText: the cursor moves to the start, the lines are cleared
        /// and rebuilt, the control bar and scroll bars are resynced, and the undo history is
        /// emptied.
        /// </summary>
        public void Refresh(string sDescText)
        {
            m_nCursorIdx = 0;
            m_nCurrentLine = 0;
            m_aLines.Clear();
            Build(sDescText);

            RefreshControlBar();

            RefreshScrollSizes();

            m_UndoBuffer.Clear();
        }

        /// <summary>
        /// Updates the control bar only when this instance owns it; the attribute buttons follow
        /// the focus line's font code, or -1 when there is no line.
        /// </summary>
        public void RefreshControlBar()
        {
            if (m_CtrlBar != null && m_CtrlBar.m_DescText == this)
            {
                int  nFontAc4000Code = -1;
                
                SlpDescTextLine oTextLine = GetFocusLine();
                if (oTextLine != null)
                {
                    nFontAc4000Code = m_ScaleFontSettings.GetFont(oTextLine.m_nFont).m_nAc4000Code;    // 0 base
                }
                m_CtrlBar.EnableAttributeButtons(nFontAc4000Code);
                m_CtrlBar.LabelNo = m_nLabelFormatNo;
            }
        }

        /// <summary>
        /// Replaces the lines with fresh copies of the snapshot's lines, so later edits leave the
        /// snapshot unchanged. It rebuilds x positions with a new Graphics and restores the saved
        /// cursor.
        /// </summary>
        public void RestoreBuffer(SlpDescTextBuffer buffer)
        {
            m_nCursorIdx       = buffer.m_nCursorIdx;
            m_nCurrentLine     = buffer.m_nCurrentLine;

            m_aLines.Clear();           // Don't use Reinitialise(), need to keep the reference to the array
            SlpDescTextLine line;
            foreach (SlpDescTextLine oTextLine in buffer.m_aLines)
            {
                line = new SlpDescTextLine(oTextLine.m_nFont, this);
                line.CopyStrings(oTextLine.m_aStrings);
                line.BuildCharXPosList(m_DrawAreaCtrl.CreateGraphics());
                m_aLines.Add(line);
            }

            OnCursorMoved();
            Invalidate();
        }

        /// <summary>
        /// Returns null for an empty text; otherwise a stale cursor line index is reset to 0 as a
        /// side effect.
        /// </summary>
        public SlpDescTextLine GetFocusLine()
        {
            if (m_aLines.Count == 0) return null;

            if (m_nCurrentLine >= m_aLines.Count)
            {
                m_nCurrentLine = 0;
            }
            return ((SlpDescTextLine)m_aLines[m_nCurrentLine]);
        }

        /// <summary>
        /// Recomputes line rectangles as Draw does, without painting. A line whose running top is
        /// at or below the vertical scroll position, and within one panel height of the first such
        /// line, gets a full-width rectangle at that y; every other line gets an empty rectangle.
        /// </summary>
        public void RefreshRectangles()
        {
            float   fY, fLastY = -1;
            int     ln, n;
            SlpScaleFont scaleFont;

            GetScrollPos(out ln, out n);
            fY    = m_nYMargin;
            foreach (SlpDescTextLine oTextLine in m_aLines)
            {
                scaleFont = m_ScaleFontSettings.GetFont(oTextLine.m_nFont);
                if ((fY >= ln) && ((fLastY < 0) || ((fY - fLastY) < m_DrawAreaCtrl.Height)))
                {
                    if (fLastY < 0) fLastY = fY;
                    oTextLine.m_LineRect = new Rectangle(0, (int)fY, m_DrawAreaCtrl.Width, scaleFont.m_nCharDispY);
                }
                else
                {
                    oTextLine.m_LineRect = new Rectangle(0, 0, 0, 0);
                }
                fY += scaleFont.m_nCharDispY;
            }
        }

        /// <summary>
        /// Repaints a 3-pixel strip centred on the caret x, one pixel taller than the line at top
        /// and bottom, which covers the caret line. It also copies the text box focus into
        /// m_bHasFocus for the next DrawCursor.
        /// </summary>
        public void InvalidateCursor(int nCurrentLine, int nCursorIdx)
        {
            // An out-of-range line index is ignored instead of indexing past the list.
            if (nCurrentLine >= m_aLines.Count) return;

            SlpDescTextLine textLine = ((SlpDescTextLine)m_aLines[nCurrentLine]);
            int      nX     = textLine.IdxToX(nCursorIdx);
            Rectangle   rect   = textLine.m_LineRect;
            rect.X             = nX - 1;
            rect.Width         = 3;
            rect.Y             = rect.Y - 1;
            rect.Height        = rect.Height + 2;
            m_DrawAreaCtrl.Invalidate(rect);

            if (m_TextBox.Focused)
            {
                m_bHasFocus    = true;
            }
            else
            {
                m_bHasFocus    = false;
            }
        }

        public void InvalidateCursor()
        {
            InvalidateCursor(m_nCurrentLine, m_nCursorIdx);
        }

        /// <summary>
        /// Invalidates the caret and then each selected line: the first line from the start index's
        /// x, the last line up to the end index's x, and the lines between over their full
        /// rectangle.
        /// </summary>
        public void InvalidateSelection()
        {
            InvalidateCursor();

            if (m_nSelStartLine < 0) return;

            SlpDescTextLine textLine;
            Rectangle  rect;
            for (int nLine = m_nSelStartLine; nLine <= m_nSelEndLine; nLine++)
            {
                textLine = ((SlpDescTextLine)m_aLines[nLine]);
                rect            = textLine.m_LineRect;

                if (nLine == m_nSelStartLine)
                    rect.X      = textLine.IdxToX(m_nSelStartIdx);

                // The width is measured from rect.Left, which is the start index's x when start
                // and end share one line.
                if (nLine == m_nSelEndLine)
                    rect.Width  = textLine.IdxToX(m_nSelEndIdx) - rect.Left;

                rect.Y      = rect.Y - 1;
                rect.Height = rect.Height + 2;
                m_DrawAreaCtrl.Invalidate(rect);
            }
        }

        public void InvalidateLine(SlpDescTextLine line)
        {
            Rectangle rect = line.m_LineRect;
            rect.X         = 0;
            rect.Width     = m_DrawAreaCtrl.Width;
            rect.Y         = rect.Y - 1;
            rect.Height    = rect.Height + 2;
            m_DrawAreaCtrl.Invalidate(rect);
        }

        /// <summary>
        /// Repaints from just above the line to the bottom of the panel, since inserted, removed or
        /// wrapped lines shift everything below. A line with an empty rectangle is off screen, so
        /// the whole panel is invalidated instead.
        /// </summary>
        public void InvalidateToBottom(SlpDescTextLine line)
        {
            if (line.m_LineRect.Width == 0)
            {
                m_DrawAreaCtrl.Invalidate();
                return;
            }

            Rectangle rect = line.m_LineRect;
            rect.X         = 0;
            rect.Width     = m_DrawAreaCtrl.Width;
            rect.Y         = rect.Y - 1;
            rect.Height    = m_DrawAreaCtrl.Size.Height - rect.Y;
            m_DrawAreaCtrl.Invalidate(rect);
        }

        public void Invalidate()
        {
            m_DrawAreaCtrl.Invalidate();
        }

        public void DoWordWrap(int nStartLine)
        {
            // By default, we do not substitute fonts for characters in the text
            DoWordWrap(false, nStartLine);
        }

        /// <summary>
        /// Walks the lines from nStartLine to the end, moving the overflow of each line that
        /// NeedsWordWrap reports to the start of the next line. New lines are appended while
        /// overflow remains past the last line, and every later line is checked, not only up to the
        /// first one that fits.
        /// </summary>
        public void DoWordWrap(bool bSubstituteFont, int nStartLine)
        {
            int      nLine;
            int      nIdx                = 0;
            ArrayList aRemainingStrings  = new ArrayList();
            SlpDescTextLine textLine;
            SlpDescTextLine firstLineWithWrap     = null;
            SlpDescTextLine lastLine              = null;
            bool     bHasNewEmptyLine    = false;
            Graphics Graphics            = null;

            // Graphics is needed only for proportional fonts, whose x positions must be rebuilt
            // before each wrap check.
            if (IsProportionalFont)
            {
                Graphics = m_DrawAreaCtrl.CreateGraphics();
            }

            bool    bDone   = false;
            for ( nLine = nStartLine; !bDone; nLine++)
            {
                // An existing line is reused; past the end, the loop stops if nothing is carried,
                // and otherwise a new line is appended to receive the overflow.
                if (nLine < m_aLines.Count)
                {
                    textLine         = ((SlpDescTextLine)m_aLines[nLine]);
                }
                else if (aRemainingStrings.Count == 0)
                {
                    bDone   = true;
                    textLine        = null;
                }
                else
                {
                    // For the Asia country version, a new line takes the configured PLU line font
                    // for its index when that option is on and the list has an entry; otherwise,
                    // and for every other version, it takes the previous line's font.
                    if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.ASIA)
                    {
                        int nFont = lastLine.m_nFont;
                        if (SlpApp.theApp.theSetup.m_ScaleFontSettings.m_bUsePluDefLineFonts)
                        {
                            if (SlpApp.theApp.theSetup.m_ScaleFontSettings.m_aPluLineFonts.Count > m_aLines.Count)
                            {
                                nFont = (int)SlpApp.theApp.theSetup.m_ScaleFontSettings.m_aPluLineFonts[m_aLines.Count];
                            }
                        }
                        textLine = new SlpDescTextLine(nFont, this);
                    }
                    else
                    {
                        textLine = new SlpDescTextLine(lastLine.m_nFont, this);
                    }
                    m_aLines.Add(textLine);
                    bHasNewEmptyLine = true;
                }

                // Add the last split of characters if there was a word wrap on the previous line
                if (aRemainingStrings.Count > 0)
                {
                    // Carried strings go in front of the line's own text, and the list is emptied
                    // before this line is checked.
                    textLine.InsertAtStart(aRemainingStrings);
                    aRemainingStrings.Clear();
                }

                if (!bDone)
                {
                    if (IsProportionalFont)
                    {
                        textLine.BuildCharXPosList(Graphics);
                    }

                    // Find a word wrap
                    if (textLine.NeedsWordWrap(bSubstituteFont, out nIdx))
                    {
                        // nIdx is the character index where the line is split; the strings after
                        // it move to aRemainingStrings for the next pass.
                        textLine.SplitLine(nIdx, ref aRemainingStrings);
                        if (firstLineWithWrap == null) firstLineWithWrap = textLine;

                        // Check for cursor movement
                        if ((nLine == m_nCurrentLine) && (m_nCursorIdx > nIdx))
                        {
                            // A cursor past the split point follows its characters: a cursor at 12
                            // on a line split at 10 becomes a cursor at 2 on the next line.
                            m_nCursorIdx -= nIdx;
                            m_nCurrentLine++;
                        }
                    }

                    lastLine    = textLine;
                }
            }

            // Only lines from the first wrapped one downward changed, so only that part is
            // repainted.
            if (firstLineWithWrap != null)
            {
                InvalidateToBottom(firstLineWithWrap);
            }

            // Scroll ranges depend on the number of lines, so they are refreshed only when a line
            // was added.
            if (bHasNewEmptyLine)
            {
                RefreshScrollSizes();
            }
        }

        /// <summary>
        /// Removes the selected text: the tail of the start line, whole lines in between, and the
        /// head of the end line, whose remainder then joins the start line. The cursor moves to the
        /// selection start and the selection is cleared; rewrapping and scroll updates are left to
        /// the caller.
        /// </summary>
        public void DeleteSelection()
        {
            if (m_nSelStartLine < 0) return;

            m_nCurrentLine = m_nSelStartLine;
            m_nCursorIdx   = m_nSelStartIdx;

            int  nLine;
            int  nX = 0;
            SlpDescTextLine textLine, startLine = null;
            // nX stays equal to nLine even when a middle line is removed, because both are
            // decremented and then incremented; each line's DeleteSelection therefore gets its
            // current index.
            for (nLine = 0; nLine < m_aLines.Count; nLine++)
            {
                // Within selection start and end lists?
                if (nLine >= m_nSelStartLine)
                {
                    // If at first line, --
                    if (nLine == m_nSelStartLine)
                    {
                        // Remove remaining characters on start line
                        startLine = ((SlpDescTextLine)m_aLines[nLine]);
                        // For a one-line selection this call alone removes the characters; the
                        // else-if chain below is never reached for that line.
                        startLine.DeleteSelection(nX);
                        if (m_nSelStartLine == m_nSelEndLine)
                        {
                            InvalidateLine(startLine);
                        }
                        else
                        {
                            InvalidateToBottom(startLine);
                        }
                    }

                    // Within the start and end lines, but not on either start or end lines -- remove whole lines
                    else if (nLine < m_nSelEndLine)
                    {
                        // Removing a line shifts the rest down, so the same index is visited
                        // again, and the end line index moves down with it.
                        m_aLines.RemoveAt(nLine);
                        nLine--;
                        m_nSelEndLine--;

                        nX--;
                    }

                    // Remove from start of the end line
                    else if (nLine == m_nSelEndLine)
                    {
                        textLine = ((SlpDescTextLine)m_aLines[nLine]);
                        textLine.DeleteSelection(nX);
                        if (startLine != null)
                        {
                            startLine.AppendLine(textLine);
                            m_aLines.RemoveAt(nLine);
                        }
                    }
                }

                // Beyond selection?
                if (nLine > m_nSelEndLine)
                    break;

                nX++;
            }

            ClearSelection();
        }

        public void DoBackspace()
        {
            // Nothing to do?
            if ((m_nCursorIdx == 0) && (m_nCurrentLine == 0)) return;

            SaveUndoData();

            // If at start of line, append the remaining characters to the end of the 
            // previous line
            if (m_nCursorIdx == 0)
            {
                SlpDescTextLine prevLine        = ((SlpDescTextLine)m_aLines[m_nCurrentLine - 1]);
                SlpDescTextLine thisLine        = ((SlpDescTextLine)m_aLines[m_nCurrentLine]);
                m_nCurrentLine--;
                // The cursor is placed at the previous line's old length before the join, which is
                // where the joined text begins.
                m_nCursorIdx = prevLine.NumChars;
                prevLine.AppendLine(thisLine);
                m_aLines.Remove(thisLine);
                InvalidateToBottom(prevLine);
                RefreshScrollSizes();
            }
            else
            {
                // Without a selection, a one-character selection just before the cursor is created
                // so that DeleteSelection does the removal and the cursor update.
                if (m_nSelStartLine < 0)
                {
                    m_nSelStartLine = m_nSelEndLine = m_nCurrentLine;
                    m_nSelStartIdx  = m_nCursorIdx - 1;
                    m_nSelEndIdx    = m_nCursorIdx;
                }
                DeleteSelection();
                RefreshScrollSizes();
            }

            // Rewraps from the cursor line, since joined or shortened lines may now fit
            // differently.
            DoWordWrap(m_nCurrentLine);
        }

        /// <summary>
        /// Deletes the selection, or the character after the cursor, or joins the next line when
        /// the cursor is at a line end.
        /// </summary>
        public void DoDelete()
        {
            // At the end of a line that has a following line, the next line is appended instead of
            // a character being deleted.
            if ((m_nSelStartLine < 0) &&
                ((m_nCurrentLine + 1) < m_aLines.Count))
            {
                SlpDescTextLine textLine        = ((SlpDescTextLine)m_aLines[m_nCurrentLine]);
                if (m_nCursorIdx == textLine.NumChars)
                {
                    SaveUndoData();
                    SlpDescTextLine nextLine        = ((SlpDescTextLine)m_aLines[m_nCurrentLine + 1]);
                    textLine.AppendLine(nextLine);
                    m_aLines.Remove(nextLine);
                    InvalidateToBottom(textLine);
                    RefreshScrollSizes();
                    DoWordWrap(m_nCurrentLine);
                    return;
                }
            }
            else if ( (m_nSelStartLine < 0) &&
                    (( m_nCurrentLine + 1) == m_aLines.Count ) )
            {
                //This is the last line and we're at the end of the line
                SlpDescTextLine textLine = ((SlpDescTextLine)m_aLines[m_nCurrentLine]);
                // At the end of the last line nothing lies to the right, so the method returns
                // without a snapshot.
                if (m_nCursorIdx == textLine.NumChars)
                {
                    return;
                }
            }

            if (m_nSelStartLine < 0)
            {
                m_nSelStartLine   = m_nSelEndLine = m_nCurrentLine;
                m_nSelStartIdx    = m_nCursorIdx;
                // For Thai, MoveRight finds the end of the next group of indices that share one x
                // position, so the whole group is deleted together; the cursor is then put back at
                // the start.
                if (IsThai)
                {
                    MoveRight(false);
                    m_nSelEndIdx  = m_nCursorIdx;
                    m_nCursorIdx  = m_nSelStartIdx;
                }
                else
                {
                    // Any other script deletes exactly one character.
                    m_nSelEndIdx      = m_nCursorIdx + 1;
                }
            }
            // The snapshot is taken here for both the selection and the single-character case.
            SaveUndoData();
            DeleteSelection();
            RefreshScrollSizes();
            DoWordWrap(m_nCurrentLine);
        }

        /// <summary>
        /// Splits the current line at the cursor and inserts the right-hand part as a new line
        /// below, after deleting any selection; the cursor moves to the start of the new line.
        /// </summary>
        public void DoEnter()
        {
            SaveUndoData();

            // If there is a selection, delete it before inserting the new lines
            if (m_nSelStartLine >= 0)
            {
                DeleteSelection();
                RefreshScrollSizes();
                DoWordWrap(m_nCurrentLine);
            }

            SlpDescTextLine currentLine     = GetFocusLine();
            if (currentLine == null) return;

            InvalidateToBottom(currentLine);

            // Split the text line
            ArrayList  aStrings     = new ArrayList();
            currentLine.SplitLine(m_nCursorIdx, ref aStrings);

            // Create a new line with those strings
            int nDefaultFont;
            // A new line carrying text keeps the current font; an empty one gets the default font
            // for the next line index from GetDefaultFont, with the current font passed as the
            // second argument.
            if (aStrings.Count > 0)
            {
                nDefaultFont = currentLine.m_nFont;
            }
            else
            {
                nDefaultFont = GetDefaultFont(m_nCurrentLine + 1, currentLine.m_nFont);
            }

            // An empty new line after a non-empty one gets an empty copy of the current line's
            // last string, so typing there continues with the same attributes and colors but in
            // the new line's font.
            if ((aStrings.Count == 0) && (currentLine.m_aStrings.Count > 0))
            {
                // The new line is empty -- so take attributes from the preceding line
                SlpDescString lastString    = new SlpDescString((SlpDescString)currentLine.m_aStrings[currentLine.m_aStrings.Count - 1]);
                lastString.m_sString        = "";
                lastString.m_nFont          = nDefaultFont;
                aStrings.Add(lastString);
            }

            SlpDescTextLine oNewLine = new SlpDescTextLine(nDefaultFont, this);
            foreach (SlpDescString oDescString in aStrings)
            {
                oNewLine.m_aStrings.Add(oDescString);
            }

            // Insert the new line after the current line
            m_nCurrentLine++;
            m_nCursorIdx       = 0;
            // Inserts in the middle of the text, or appends when the cursor was on the last line.
            if (m_nCurrentLine < m_aLines.Count)
            {
                m_aLines.Insert(m_nCurrentLine, oNewLine);
            }
            else
            {
                m_aLines.Add(oNewLine);
            }
            RefreshScrollSizes();
            OnCursorMoved();
        }

        /// <summary>
        /// Returns new lines covering only the selected range, each filled with what its source
        /// line's GetSelectedStrings gives for that line index; with no selection it returns an
        /// empty list.
        /// </summary>
        public ArrayList CopySelection()
        {
            ArrayList  aLines = new ArrayList();
            if (m_nSelStartLine < 0) return aLines;

            for (int nLine = 0; nLine < m_aLines.Count; nLine++)
            {
                SlpDescTextLine textLine = ((SlpDescTextLine)m_aLines[nLine]);
                if ((nLine >= m_nSelStartLine) && (nLine <= m_nSelEndLine))
                {
                    ArrayList  aStrings = new ArrayList();
                    aStrings            = textLine.GetSelectedStrings(nLine);
                    SlpDescTextLine oNewTextLine  = new SlpDescTextLine(textLine.m_nFont, this);
                    oNewTextLine.m_aStrings.AddRange(aStrings);
                    // Each copied line's own font is reset from its strings' fonts.
                    oNewTextLine.ResetLineFont();
                    aLines.Add(oNewTextLine);
                }
                if (nLine > m_nSelEndLine)
                    break;
            }

            return aLines;
        }

        /// <summary>
        /// Inserts lines at the cursor: the first line's content goes where the cursor is, the
        /// others go below, and the text that followed the cursor moves to the end of the inserted
        /// content. The cursor ends just after the inserted content.
        /// </summary>
        public void InsertLines(ArrayList aNewLines)
        {
            int  nOldCurrentLine = m_nCurrentLine;
            SlpDescTextLine currentLine   = GetFocusLine();
            ArrayList  aRemainingStrings = new ArrayList();
            SlpDescTextLine newLine;
            if (currentLine == null) return;

            for (int nNewLine = 0; nNewLine < aNewLines.Count; nNewLine++)
            {
                newLine = ((SlpDescTextLine)aNewLines[nNewLine]);
                if (nNewLine == 0)
                {
                    // Split at cursor
                    if (aNewLines.Count == 1)
                    {
                        // Single line: the tail is cut off, the new content appended, the cursor
                        // set to its end and the tail added back, so typing XY at cursor 2 in abcd
                        // gives abXYcd with the cursor at 4.
                        currentLine.SplitLine(m_nCursorIdx, ref aRemainingStrings);
                        currentLine.AppendLine(newLine);
                        m_nCursorIdx = currentLine.NumChars;
                        currentLine.AppendStrings(aRemainingStrings);
                        InvalidateLine(currentLine);
                    }
                    else
                    {
                        // Multi-line: the tail waits in aRemainingStrings until the last new line
                        // has been inserted.
                        currentLine.SplitLine(m_nCursorIdx, ref aRemainingStrings);
                        currentLine.AppendLine(newLine);
                        InvalidateToBottom(currentLine);
                    }
                }
                else
                {
                    // Lines may come from the scratch SlpDescText that OnPaste builds, so they are
                    // given this instance as parent.
                    newLine.m_Parent = this;
                    // m_nCurrentLine does not change inside the loop, so new line k lands k places
                    // below the original cursor line.
                    m_aLines.Insert(m_nCurrentLine + nNewLine, newLine);
                    if (nNewLine == (aNewLines.Count - 1))
                    {
                        m_nCurrentLine += nNewLine;
                        m_nCursorIdx    = newLine.NumChars;
                        newLine.AppendStrings(aRemainingStrings);
                    }
                }
            }

            RefreshScrollSizes();
            // Rewrapping starts at the line where insertion began.
            DoWordWrap(nOldCurrentLine);
            OnCursorMoved();
        }

        /// <summary>
        /// Turns plain text into one or more lines carrying the focus string's attributes and
        /// inserts them through InsertLines. Nothing happens when there is no focus line or focus
        /// string.
        /// </summary>
        public void InsertText(string sText)
        {
            char[]  aChars      = sText.ToCharArray();
            char[]  aFilteredText = new char[aChars.Length];

            ArrayList   aNewLines = new ArrayList();

            SlpDescTextLine currentLine = GetFocusLine();
            if (currentLine == null) return;

            SlpDescString currentString = currentLine.GetFocusString();
            if (currentString == null) return;

            SlpDescTextLine destLine = new SlpDescTextLine(currentLine.m_nFont, this);
            SlpDescString descString = new SlpDescString(currentString);
            SlpDescString inputString = new SlpDescString(currentString);
            inputString.m_sString = sText;
            // The whole text, breaks included, is checked as one string against the current line
            // font; if it is refused, nothing is inserted and no message is shown.
            if (!destLine.IsFontAllowed(currentLine.m_nFont, inputString))
            {
                return;
            }

            bool bHasLineChange = false;
            for (int n = 0; n < aChars.Length; n++)
            {
                if ((aChars[n] == '\r') || (aChars[n] == '\n'))
                {
                    bHasLineChange = true;
                    break;
                }
            }

            // Without a CR or LF, the text, including any other control characters, becomes a
            // single line.
            if (!bHasLineChange)
            {
                descString.m_sString = sText;
                destLine.m_aStrings.Add(descString);
                aNewLines.Add(destLine);
            }
            else
            {
                int n, idxFiltered = 0;
                for (n = 0; n < aChars.Length; n++)
                {
                    // In multi-line text, characters below 32 other than CR and LF are dropped.
                    if (aChars[n] >= 32)
                    {
                        aFilteredText[idxFiltered] = aChars[n];
                        idxFiltered++;
                    }
                    else if ((aChars[n] == '\r') || (aChars[n] == '\n'))
                    {
                        descString = new SlpDescString(currentString);
                        if (idxFiltered > 0)
                        {
                            descString.m_sString = new string(aFilteredText, 0, idxFiltered);
                        }
                        else
                        {
                            descString.m_sString = "";
                        }
                        destLine = new SlpDescTextLine(currentLine.m_nFont, this);
                        destLine.m_aStrings.Add(descString);
                        aNewLines.Add(destLine);
                        idxFiltered = 0;

                        // Windows style CR/LF pair ?
                        if (((n + 1) < aChars.Length) &&
                            (aChars[n] != aChars[n + 1]))
                        {
                            // CR followed by LF, or LF followed by CR, counts as one break, while
                            // two equal breaks in a row give an empty line: a, CR, LF, b gives the
                            // lines a and b.
                            if ((aChars[n + 1] == '\r') || (aChars[n + 1] == '\n'))
                            {
                                n++;
                            }
                        }
                    }
                }

                // Text after the last break becomes a final line; a trailing break adds no line.
                if (idxFiltered > 0)
                {
                    SlpDescString oNewDescString = new SlpDescString(currentString);
                    oNewDescString.m_sString = new string(aFilteredText, 0, idxFiltered);
                    destLine = new SlpDescTextLine(currentLine.m_nFont, this);
                    destLine.m_aStrings.Add(oNewDescString);
                    aNewLines.Add(destLine);
                }
            }

            InsertLines(aNewLines);
        }

        /// <summary>
        /// Plain text of all lines with CR LF after each line, the last included: the lines ab and
        /// an empty line give ab followed by two CR LF pairs. OnCopy puts this on the clipboard as
        /// Unicode text.
        /// </summary>
        public override string ToString()
        {
            string    sText = "";
            foreach (SlpDescTextLine oTextLine in m_aLines)
            {
                foreach (SlpDescString oDescString in oTextLine.m_aStrings)
                {
                    sText += oDescString.m_sString;
                }
                // append newline character
                sText += "\r\n";
            }
            return sText;
        }

        /// <summary>
        /// Moves left within the current line and returns false only at index 0; it never moves to
        /// the previous line. Any exception is logged, the cursor is reset to 0, and the method
        /// still returns true.
        /// </summary>
        public bool MoveLeft(bool bCtrlKeyPressed)
        {
            if (m_nCursorIdx == 0) return false;

            try
            {
                SlpDescTextLine currentLine = GetFocusLine();

                if (IsThai)
                {
                    // Thai: steps back over every index whose x equals the cursor's, stopping at
                    // 0. With x positions 0, 10, 10, 20 a cursor at 3 moves to 2, and a cursor at
                    // 2 moves to 0.
                    int nX = (int)currentLine.m_aCharXPos[m_nCursorIdx];
                    int i;
                    for (i = m_nCursorIdx - 1; i > 0; i--)
                    {
                        if ((int)currentLine.m_aCharXPos[i] != nX) break;
                    }
                    m_nCursorIdx = i;
                }
                else
                {
                    if ((bCtrlKeyPressed) && EnableCtrlArrow)
                    {
                        // Collects the text to the left of the cursor from the line's strings.
                        int         n = 0;
                        SlpDescString descString;
                        string      sString = "";
                        int         i;
                        for (i = 0; i < currentLine.m_aStrings.Count; i++)
                        {
                            descString = (SlpDescString)currentLine.m_aStrings[i];
                            if ((n + descString.m_sString.Length) <= m_nCursorIdx)
                            {
                                sString += descString.m_sString;
                            }
                            else
                            {
                                sString += descString.m_sString.Substring(0, m_nCursorIdx - n);
                            }
                            n += descString.m_sString.Length;

                            if (n >= m_nCursorIdx) break;
                        }

                        char[] aSeperators     = {' ', '-'};
                        string sTrimendString  = sString.TrimEnd(aSeperators);
                        // Trailing spaces and hyphens are skipped first; otherwise the cursor goes
                        // just after the last separator, or to 0 if there is none. In red apple a
                        // cursor at 9 moves to 4, and after a trailing space a cursor at 10 stops
                        // at 9.
                        if (sString != sTrimendString)
                        {
                            m_nCursorIdx = sTrimendString.Length;
                        }
                        else
                        {
                            m_nCursorIdx = sString.LastIndexOfAny(aSeperators) + 1;
                        }
                    }
                    else
                    {
                        m_nCursorIdx--;
                    }
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                m_nCursorIdx = 0;
            }

            return true;
        }

        /// <summary>
        /// Moves right within the current line and returns false at its end; exceptions are logged
        /// and reset the cursor to 0, as in MoveLeft.
        /// </summary>
        public bool MoveRight(bool bCtrlKeyPressed)
        {
            try
            {
                SlpDescTextLine currentLine = GetFocusLine();

                if (IsThai)
                {
                    // Move to next char in logical order.  Display order is the reverse of
                    // the logical, so we need to take the oppossite char to what we were expecting
                    // Strictly less than as we reference the next character in aCharXPos
                    if ((m_nCursorIdx + 1) >= currentLine.m_aCharXPos.Count) return false;
                    // Lands just before the next change of x after index idx+1: with x positions
                    // 0, 10, 10, 20 a cursor at 0 moves to 2.
                    int nX       = (int)currentLine.m_aCharXPos[m_nCursorIdx + 1];
                    int i;
                    for (i = m_nCursorIdx + 2; i < currentLine.m_aCharXPos.Count; i++)
                    {
                        if ((int)currentLine.m_aCharXPos[i] != nX) break;
                    }
                    m_nCursorIdx = i - 1;
                }
                else
                {
                    // Returns false at the end of the line, without moving to the next line.
                    if (m_nCursorIdx >= currentLine.NumChars) return false;

                    if ((bCtrlKeyPressed) && EnableCtrlArrow)
                    {
                        int         n           = 0;
                        SlpDescString descString;
                        string      sString     = "";
                        int         i;
                        // Collects the text to the right of the cursor from the line's strings.
                        for (i = 0; i < currentLine.m_aStrings.Count; i++)
                        {
                            descString = (SlpDescString)currentLine.m_aStrings[i];
                            if ((n + descString.m_sString.Length) > m_nCursorIdx)
                            {
                                if (n < m_nCursorIdx)
                                {
                                    sString += descString.m_sString.Substring(m_nCursorIdx - n, descString.m_sString.Length - (m_nCursorIdx - n));
                                }
                                else
                                {
                                    sString += descString.m_sString;
                                }
                            }
                            n += descString.m_sString.Length;
                        }

                        char[] aSeperators     = {' ', '-'};
                        // Leading separators are skipped; otherwise the cursor goes to the next
                        // space or hyphen, or to the line end if there is none. In red apple a
                        // cursor at 0 stops at 3, and the next press skips the space to 4.
                        string sTrimendString  = sString.TrimStart(aSeperators);
                        if (sString != sTrimendString)
                        {
                            m_nCursorIdx += sString.Length - sTrimendString.Length;
                        }
                        else
                        {
                            n = sString.IndexOfAny(aSeperators);
                            if (n > 0)
                            {
                                m_nCursorIdx += n;
                            }
                            else
                            {
                                m_nCursorIdx = currentLine.NumChars;
                            }
                        }
                    }
                    else
                    {
                        m_nCursorIdx++;
                    }
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                m_nCursorIdx = 0;
            }

            return true;
        }

        public void DoPageUp(KeyEventArgs e)
        {
            if ((m_nCurrentLine          == 0) || 
                (m_aLines.Count          == 0))
            {
                return;
            }

            SlpDescTextLine textLine = null;
            SlpScaleFont    scaleFont;
            int nCurPos  = 0;
            int nCurTop  = 0;
            int nCurX    = 0;
            // nCurTop becomes the bottom of the current line, and nCurPos ends as the total height
            // minus the current line's height.
            for (int i = 0;i < m_aLines.Count; i++)
            {
                textLine            = ((SlpDescTextLine)m_aLines[i]);
                scaleFont           = m_ScaleFontSettings.GetFont(textLine.m_nFont);
                nCurPos            += scaleFont.m_nCharDispY;
                if (i == m_nCurrentLine)
                {
                    nCurTop        = nCurPos;                       // caret position (vart.)
                    nCurX          = textLine.IdxToX(m_nCursorIdx); // caret position (horiz.)
                    InvalidateLine(textLine);
                    nCurPos       -= scaleFont.m_nCharDispY;
                }
            }
            
            for (int i = m_aLines.Count-1; i >= 0; i--)
            {
                textLine           = ((SlpDescTextLine)m_aLines[i]);
                scaleFont          = m_ScaleFontSettings.GetFont(textLine.m_nFont);
                nCurPos           -= scaleFont.m_nCharDispY;
                if ((nCurTop - nCurPos) >= m_DrawAreaCtrl.Height || i == 0)
                {
                    m_nCurrentLine = i;
                    m_nCursorIdx   = textLine.XToIdx(nCurX);
                    InvalidateLine(textLine);
                    return;
                }
            }
        }

        /// <summary>
        /// Moves the cursor down by about one panel height, keeping x; nothing happens on the last
        /// line or when there are no lines.
        /// </summary>
        public void DoPageDown(KeyEventArgs e)
        {
            if ((m_nCurrentLine          == m_aLines.Count - 1) || 
                (m_aLines.Count          == 0))
            {
                return;
            }

            SlpDescTextLine textLine = null;
            SlpScaleFont    scaleFont;
            int nCurPos  = 0;
            int nCurTop  = 0;
            int nCurX    = 0;
            for (int i = 0; i < m_aLines.Count; i++)
            {
                textLine            = ((SlpDescTextLine)m_aLines[i]);
                scaleFont           = m_ScaleFontSettings.GetFont(textLine.m_nFont);
                if (i == m_nCurrentLine)
                {
                    nCurTop        = nCurPos;                       // caret position (vart.)
                    nCurX          = textLine.IdxToX(m_nCursorIdx); // caret position (horiz.)
                    InvalidateLine(textLine);
                }
                else if (i > m_nCurrentLine)
                {
                    if (i == m_aLines.Count - 1 || ((nCurPos + scaleFont.m_nCharDispY) - nCurTop) >= m_DrawAreaCtrl.Height)
                    {
                        m_nCurrentLine = i-1;
                        textLine       = ((SlpDescTextLine)m_aLines[m_nCurrentLine]);
                        m_nCursorIdx   = textLine.XToIdx(nCurX);
                        InvalidateLine(textLine);
                        return;
                    }
                }
                nCurPos            += scaleFont.m_nCharDispY;
            }
        }

        /// <summary>
        /// Maps a string's BOLD and ITALIC to the Windows style, each only when the font settings
        /// permit it, at the cached size for the scale font. RefreshDispFontSizes must already have
        /// filled that font id.
        /// </summary>
        public Font GetDrawingFont(SlpScaleFont scaleFont, SlpDescString descString)
        {
            FontStyle   nWinFontStyle = FontStyle.Regular;
            if (descString.m_aFontAttributes[(int)SlpFontAttribute.BOLD] &&
                m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.BOLD))
            {
                nWinFontStyle  |= FontStyle.Bold;
            }

            if (descString.m_aFontAttributes[(int)SlpFontAttribute.ITALIC] &&
                m_ScaleFontSettings.IsFontAttributePermitted(SlpFontAttribute.ITALIC))
            {
                nWinFontStyle  |= FontStyle.Italic;
            }

            return GetWindowsFont((float)m_aDispFontSizes[scaleFont.m_nId], nWinFontStyle);
        }

        /// <summary>
        /// A hidden bar reports 0. In other-description mode both values depend on
        /// m_bScrollBarVisable, which tracks the vertical bar.
        /// </summary>
        public void GetScrollPos(out int nVScrollPos, out int nHScrollPos)
        {
            if (m_bIsOtherDesc)
            {
                nVScrollPos = 0;
                if (m_bScrollBarVisable)
                {
                    nVScrollPos = m_vScrollBar.Value;
                }
                nHScrollPos = 0;
                if (m_bScrollBarVisable)
                {
                    nHScrollPos = m_hScrollBar.Value;
                }
            }
            else
            {
                nVScrollPos = 0;
                if (m_vScrollBar.Visible)
                {
                    nVScrollPos = m_vScrollBar.Value;
                }
                nHScrollPos = 0;
                if (m_hScrollBar.Visible)
                {
                    nHScrollPos = m_hScrollBar.Value;
                }
            }            
        }

        /// <summary>
        /// While focused, successive calls alternate black and white, which makes the caret blink;
        /// without focus, a black caret is erased once with white and the phase is reset.
        /// </summary>
        public void DrawCursor(Graphics Graphics)
        {
            if (m_nCurrentLine >= m_aLines.Count) return;

            SlpDescTextLine textLine = ((SlpDescTextLine)m_aLines[m_nCurrentLine]);
            int      nCursorIdx = textLine.IdxToX(m_nCursorIdx);
            // A caret x of 0 or less is not drawn.
            if (nCursorIdx <= 0) return;

            if (m_bHasFocus)
            {
                if (m_bCursorState)
                {
                    // The caret runs from the line top to four dots above its bottom.
                    Graphics.DrawLine(new Pen(Color.Black), nCursorIdx, textLine.m_LineRect.Top, nCursorIdx, textLine.m_LineRect.Bottom - 4);
                }
                else
                {
                    Graphics.DrawLine(new Pen(Color.White), nCursorIdx, textLine.m_LineRect.Top, nCursorIdx, textLine.m_LineRect.Bottom - 4);
                }

                m_bCursorState = !m_bCursorState;
            }
            else
            {
                if (!m_bCursorState)
                {
                    Graphics.DrawLine(new Pen(Color.White), nCursorIdx, textLine.m_LineRect.Top, nCursorIdx, textLine.m_LineRect.Bottom - 4);
                }
                m_bCursorState = true;
            }
        }

        /// <summary>
        /// draw
        /// </summary>
        /// <param name="Graphics"></param>
        public bool Draw(Graphics Graphics)
        {
            // Paints the visible lines and returns false after logging if anything throws. Font
            // sizes are ensured first, and the x positions of every line are rebuilt on each call,
            // whether the line is visible or not.
            try
            {
                RefreshDispFontSizes(Graphics);

                float    fY = 0.0f, fLastY = -10.0f;
                int         ln, n;
                SlpScaleFont scaleFont;

                int         nYPos = 0;
                GetScrollPos(out ln, out n);

                // fY runs from the margin, and fLastY keeps the y of the first drawn line; lines
                // get an offset relative to it, and drawing stops once a line lies a panel height
                // below it.
                fY    = m_nYMargin;
                fLastY = -10.0f;
                foreach (SlpDescTextLine oTextLine in m_aLines)
                {
                    oTextLine.BuildCharXPosList(Graphics);
                    scaleFont = m_ScaleFontSettings.GetFont(oTextLine.m_nFont);

                    if ((fY >= ln) && ((fLastY < 0) || ((fY - fLastY) < m_DrawAreaCtrl.Height)))
                    {
                        if (fLastY < 0) fLastY = fY;
                        oTextLine.Draw(Graphics, scaleFont, nYPos, n, fY - fLastY);

                        // nYPos counts lines, so the caret is drawn only when the cursor line is
                        // drawn.
                        if (nYPos == m_nCurrentLine)
                        {
                            DrawCursor(Graphics);
                        }
                    }
                    else
                    {
                        // Hidden lines get an empty rectangle, which SetCursorPosition and
                        // InvalidateToBottom rely on.
                        oTextLine.m_LineRect = new Rectangle(0, 0, 0, 0);
                    }
                    fY += scaleFont.m_nCharDispY;
                    nYPos++;
                }
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Throws a localized exception unless the code at nIdx starts with a backslash followed by
        /// x or X; Build catches it, logs it and returns false.
        /// </summary>
        void AssertValidControlChar(char[] aChars, int  nIdx)
        {
            if ((aChars[nIdx]     != '\\') ||
                ((aChars[nIdx + 1] != 'x') && (aChars[nIdx + 1] != 'X')))
            {
                throw new Exception(ResourceManage.GetString("Invalid description text font codes"));
            }
        }
        
        /// <summary>
        /// Called after the font marker has been consumed: it reads the following code as an AC4000
        /// font code, stores the matching scale font's id and skips that code.
        /// </summary>
        void DecodeFontChange(char[] aChars, ref int nIdx, ref int nFont)
        {
            AssertValidControlChar(aChars, nIdx);
            int nFontCode   = SlpDescTextUtils.ControlCharValue(aChars, nIdx);

            SlpScaleFont scaleFont   = m_ScaleFontSettings.FindAc4000Font(nFontCode);
            // Make the font id 0 base indexed
            nFont            = scaleFont.m_nId;

            nIdx            += 4;
        }

        /// <summary>
        /// Any code other than the three listed maps to no color.
        /// </summary>
        int DecodeColorValue(int nScaleColorCode)
        {
            switch (nScaleColorCode)
            {
                case SlpDescTextUtils.AC4000_COLOR_NONE  :  return (int)SlpFontColors.COLOR_NONE;
                case SlpDescTextUtils.AC4000_COLOR_RED   :  return (int)SlpFontColors.COLOR_RED;
                case SlpDescTextUtils.AC4000_COLOR_BLUE  :  return (int)SlpFontColors.COLOR_BLUE;
            }
            return (int)SlpFontColors.COLOR_NONE;
        }

        /// <summary>
        /// allow this method to enhance more colors if needed...
        /// please look at above function to add more colors...
        /// </summary>
        /// <param name="aChars"></param>
        /// <param name="nIdx"></param>
        /// <param name="aColors"></param>
        void DecodeColorInfo(char[] aChars, ref int nIdx, ref int[] aColors )
        {
            // Reads two codes after the color marker, the color and then the part it applies to,
            // and consumes both (eight characters); an unknown part changes nothing but is still
            // skipped.
            AssertValidControlChar(aChars, nIdx);
            int nColorCode = SlpDescTextUtils.ControlCharValue(aChars, nIdx);

            nIdx          += 4;
            AssertValidControlChar(aChars, nIdx);
            int nPart       = SlpDescTextUtils.ControlCharValue(aChars, nIdx);
            switch (nPart)
            {
                case SlpDescTextUtils.AC4000_PART_TITLE:
                    aColors[(int)SlpFontColorPart.PART_TITLE] = DecodeColorValue(nColorCode);
                    break;
                case SlpDescTextUtils.AC4000_PART_TEXT:
                    aColors[(int)SlpFontColorPart.PART_TEXT]  = DecodeColorValue(nColorCode);
                    break;
                case SlpDescTextUtils.AC4000_PART_BORDER:
                    aColors[(int)SlpFontColorPart.PART_BORDER] = DecodeColorValue(nColorCode);
                    break;
            }

            nIdx += 4;
        }

        /// <summary>
        /// Reads one code and toggles SHADOW or OUTLINE; any other value is skipped without effect.
        /// </summary>
        void DecodeEffectInfo(char[] aChars, ref int nIdx, ref bool[] aFontAttributes )
        {
            AssertValidControlChar(aChars, nIdx);
            int  nModCode       = SlpDescTextUtils.ControlCharValue(aChars, nIdx);
            switch (nModCode)
            {
                case SlpDescTextUtils.AC4000_MOD_SHADOW:
                    aFontAttributes[(int)SlpFontAttribute.SHADOW] = !aFontAttributes[(int)SlpFontAttribute.SHADOW];
                    break;
                case SlpDescTextUtils.AC4000_MOD_OUTLINE:
                    aFontAttributes[(int)SlpFontAttribute.OUTLINE] = !aFontAttributes[(int)SlpFontAttribute.OUTLINE];
                    break;
            }

            nIdx += 4;
        }

        /// <summary>
        /// Recognises a line header: an EOL code, then a font code, then attribute codes up to the
        /// next EOL or plain text. BOLD, REVERSE, BOX and codes 7 and 19 are switched on rather
        /// than toggled, so attributes that were already on stay on.
        /// </summary>
        bool IsNewLine(char[] aChars, ref int nIdx, ref int nFont, ref bool[] aFontAttributes, ref int[] aColors)
        {
            // Check for EOL and AC4000 features
            if (nIdx + 8 > aChars.Length) return false;

            // The first code must be EOL, and the second must be a valid code or an exception ends
            // Build; fewer than eight remaining characters already returned false.
            if (SlpDescTextUtils.IsControlChar(aChars, nIdx) &&
                (SlpDescTextUtils.ControlCharValue(aChars, nIdx) == SlpDescTextUtils.AC4000_EOL))
            {
                nIdx        += 4;
                AssertValidControlChar(aChars, nIdx);
                nFont        = SlpDescTextUtils.ControlCharValue(aChars, nIdx);
                SlpScaleFont scaleFont    = m_ScaleFontSettings.FindAc4000Font(nFont);
                nFont        = scaleFont.m_nId;
                nIdx        += 4;

                while (SlpDescTextUtils.IsControlChar(aChars, nIdx))
                {
                    int nCode  = SlpDescTextUtils.ControlCharValue(aChars, nIdx);
                    // A second EOL ends the header without being consumed, so the next IsNewLine
                    // call reads it and starts an empty line.
                    if (nCode == SlpDescTextUtils.AC4000_EOL)
                    {
                        // A new line
                        return true;
                    }

                    nIdx      += 4;
                    switch (nCode)
                    {
                        case SlpDescTextUtils.AC4000_BOLD:
                            aFontAttributes[(int)SlpFontAttribute.BOLD] = true;
                            break;
                        case SlpDescTextUtils.AC4000_REVERSE:
                            aFontAttributes[(int)SlpFontAttribute.REVERSE] = true;
                            break;
                        // Code 7 turns ITALIC on and code 19 UNDERLINE, the same mapping
                        // IsNewString uses for toggling.
                        case 7:
                            aFontAttributes[(int)SlpFontAttribute.ITALIC] = true;
                            break;
                        case 19:
                            aFontAttributes[(int)SlpFontAttribute.UNDERLINE] = true;
                            break;
                        case SlpDescTextUtils.AC4000_BOX:
                            aFontAttributes[(int)SlpFontAttribute.BOX] = true;
                            break;
                        case SlpDescTextUtils.AC4000_FONTID:
                            DecodeFontChange(aChars, ref nIdx, ref nFont);
                            break;
                        case SlpDescTextUtils.AC4000_COLOR:
                            DecodeColorInfo(aChars, ref nIdx, ref aColors);
                            break;
                        case SlpDescTextUtils.AC4000_EFFECT:
                            DecodeEffectInfo(aChars, ref nIdx, ref aFontAttributes);
                            break;
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Consumes a run of inline control codes and reports whether there were any. Each
        /// attribute code toggles its flag, so a second BOLD code turns bold off again. It stops
        /// without consuming at an EOL so IsNewLine can read the header, and unknown codes are
        /// skipped but still count.
        /// </summary>
        bool IsNewString(char[] aChars, ref int nIdx, ref int nFont, ref bool[] aFontAttributes, ref int[] aColors)
        {
            bool   bFoundAC4000 = false;

            while (SlpDescTextUtils.IsControlChar(aChars, nIdx))
            {
                int nCode = SlpDescTextUtils.ControlCharValue(aChars, nIdx);
                if (nCode == SlpDescTextUtils.AC4000_EOL)
                {
                    // A new font settings
                    return bFoundAC4000;
                }

                bFoundAC4000 = true;
                nIdx        += 4;

                switch (nCode)
                {
                    case SlpDescTextUtils.AC4000_BOLD:
                        aFontAttributes[(int)SlpFontAttribute.BOLD] = !aFontAttributes[(int)SlpFontAttribute.BOLD];
                        break;
                    case SlpDescTextUtils.AC4000_REVERSE:
                        aFontAttributes[(int)SlpFontAttribute.REVERSE] = !aFontAttributes[(int)SlpFontAttribute.REVERSE];
                        break;
                    case 7:
                        aFontAttributes[(int)SlpFontAttribute.ITALIC] = !aFontAttributes[(int)SlpFontAttribute.ITALIC];
                        break;
                    case 19:
                        aFontAttributes[(int)SlpFontAttribute.UNDERLINE] = !aFontAttributes[(int)SlpFontAttribute.UNDERLINE];
                        break;
                    case SlpDescTextUtils.AC4000_BOX:
                        aFontAttributes[(int)SlpFontAttribute.BOX] = !aFontAttributes[(int)SlpFontAttribute.BOX];
                        break;
                    case SlpDescTextUtils.AC4000_FONTID:
                        DecodeFontChange(aChars, ref nIdx, ref nFont);
                        break;
                    case SlpDescTextUtils.AC4000_COLOR:
                        DecodeColorInfo(aChars, ref nIdx, ref aColors);
                        break;
                    case SlpDescTextUtils.AC4000_EFFECT:
                        DecodeEffectInfo(aChars, ref nIdx, ref aFontAttributes);
                        break;
                }
            }

            return bFoundAC4000;
        }

        /// <summary>
        /// Convert desc text string to construct object.
        /// </summary>
        /// <param name="sDescText"></param>
        /// <returns></returns>
        public bool Build(string sDescText)
        {
            // Parses the encoded text and appends the resulting lines to m_aLines, which callers
            // clear first when they want fresh text. Returns false after logging if parsing
            // throws, possibly with some lines already added.
            try
            {
                char[]  aChars = sDescText.ToCharArray();
                int     nIdx;   // Number of str element (before conversion string length and after conversion string length are mismatch)
                int     nFont;
                // The aCurrent arrays follow the codes as they are read; aFontAttributes, aColors
                // and nLastColorIdx are a snapshot taken where each text segment begins, so a
                // segment is stored with the state in force at its start.
                bool[]  aCurrentFontAttributes = new bool[(int)SlpFontAttribute.FONTATTR_COUNT]  ;
                bool[]  aFontAttributes        = new bool[(int)SlpFontAttribute.FONTATTR_COUNT]  ;
                int[]   aCurrentColors         = new int[3];
                int[]   aColors                = new int[3];

                int     nStartIdx, nLastColorIdx;
                SlpDescTextLine textLine       = null;
                Graphics Graphics               = m_DrawAreaCtrl.CreateGraphics();
                RefreshDispFontSizes(Graphics);

                nFont = 0;
                for (int i = 0; i < (int)SlpFontAttribute.FONTATTR_COUNT; i++)
                {
                    aCurrentFontAttributes[i] = false;
                }
                // Colors before any color code: text part red, title and border none.
                aCurrentColors[(int)SlpFontColorPart.PART_TITLE]   = (int)SlpFontColors.COLOR_NONE;
                aCurrentColors[(int)SlpFontColorPart.PART_TEXT]    = (int)SlpFontColors.COLOR_RED;
                aCurrentColors[(int)SlpFontColorPart.PART_BORDER]  = (int)SlpFontColors.COLOR_NONE;

                nIdx = 0;

                // Text shorter than eight characters, or not starting with a line header, is not
                // parsed: one empty line in the default font for its index is added and true is
                // returned.
                if ((aChars.Length < 8) || (!IsNewLine(aChars, ref nIdx, ref nFont, ref aCurrentFontAttributes, ref aCurrentColors)))
                {
                    textLine           = new SlpDescTextLine(GetDefaultFont(m_aLines.Count, -1), this);
                    m_aLines.Add(textLine);
                    OnCursorMoved();
                    return true;
                }

                // nLastColorIdx holds the font id for the segment being collected.
                nLastColorIdx  = nFont;
                for (int i = 0; i < (int)SlpFontAttribute.FONTATTR_COUNT; i++)
                {
                    aFontAttributes[i] = aCurrentFontAttributes[i];
                }

                for (int i = 0; i < (int)SlpFontColorPart.PART_COUNT; i++)
                {
                    aColors[i] = aCurrentColors[i];
                }

                nStartIdx      = nIdx;
                // nStartIdx marks where the current plain-text segment began, and nEndIdx where
                // the codes now being tested start.
                while (nIdx < aChars.Length)
                {
                    int nEndIdx    = nIdx;
                    // A header closes the current line: pending text is added, x positions are
                    // built and the line is stored, even if it is empty.
                    if (IsNewLine(aChars, ref nIdx, ref nFont, ref aCurrentFontAttributes, ref aCurrentColors))
                    {
                        if (nStartIdx < nEndIdx)
                        {
                            if (textLine == null)
                            {
                                textLine = new SlpDescTextLine(nLastColorIdx, this);
                            }
                            textLine.AddString(aChars, nStartIdx, nEndIdx, nLastColorIdx, aFontAttributes, aColors);
                        }
                        else if (textLine == null)
                        {
                            textLine = new SlpDescTextLine(nLastColorIdx, this);
                        }
                        textLine.BuildCharXPosList(Graphics);
                        m_aLines.Add(textLine);
                        textLine = null;

                        nStartIdx      = nIdx;
                        nLastColorIdx  = nFont;
                        for (int i = 0; i < (int)SlpFontAttribute.FONTATTR_COUNT; i++)
                        {
                            aFontAttributes[i] = aCurrentFontAttributes[i];
                        }

                        for (int i = 0; i < (int)SlpFontColorPart.PART_COUNT; i++)
                        {
                            aColors[i] = aCurrentColors[i];
                        }
                        continue;
                    }

                    // Inline codes close a segment but keep the line open, so one line can hold
                    // several strings with different fonts or attributes.
                    if (IsNewString(aChars, ref nIdx, ref nFont, ref aCurrentFontAttributes, ref aCurrentColors))
                    {
                        if (nStartIdx < nEndIdx)
                        {
                            if (textLine == null)
                            {
                                textLine = new SlpDescTextLine(nLastColorIdx, this);
                            }
                            
                            textLine.AddString(aChars, nStartIdx, nEndIdx, nLastColorIdx, aFontAttributes, aColors);
                        }

                        nStartIdx      = nIdx;
                        nLastColorIdx  = nFont;
                        for (int i = 0; i < (int)SlpFontAttribute.FONTATTR_COUNT; i++)
                        {
                            aFontAttributes[i] = aCurrentFontAttributes[i];
                        }

                        for (int i = 0; i < (int)SlpFontColorPart.PART_COUNT; i++)
                        {
                            aColors[i] = aCurrentColors[i];
                        }
                        continue;
                    }

                    nIdx++;
                }

                // Trailing text ends the final line, and an empty line in the default font is
                // appended after it; OnPaste removes that empty line before inserting.
                int nEnd = nIdx;
                if (nStartIdx < nEnd)
                {
                    if (textLine == null)
                    {
                        textLine = new SlpDescTextLine(nLastColorIdx, this);
                    }
                    textLine.AddString(aChars, nStartIdx, nEnd, nLastColorIdx, aFontAttributes, aColors);
                    textLine.BuildCharXPosList(Graphics);
                    m_aLines.Add(textLine);

                    // Add another line, so it's easier to add a new line to the bottom of the text
                    textLine = new SlpDescTextLine(GetDefaultFont(m_aLines.Count, nLastColorIdx), this);
                    textLine.BuildCharXPosList(Graphics);
                    m_aLines.Add(textLine);
                }
                else
                {
                    // Without trailing text, the open line, or a new default line if none is open,
                    // is added. If no line was produced at all, that line gets one empty string
                    // with the default bold setting and, when m_bForceReverse is set, reverse.
                    if (textLine == null)
                    {
                        textLine = new SlpDescTextLine(GetDefaultFont(m_aLines.Count, nLastColorIdx), this);

                        if (m_aLines.Count == 0)
                        {
                            SlpDescString descString = new SlpDescString("", textLine.m_nFont);
                            descString.m_aFontAttributes[(int)SlpFontAttribute.BOLD] = SlpApp.theApp.theSetup.m_ScaleFontSettings.m_bPluDefaultBold;
                            if (m_bForceReverse)
                            {
                                descString.m_aFontAttributes[(int)SlpFontAttribute.REVERSE] = true;
                            }
                            textLine.m_aStrings.Add(descString);
                        }
                    }
                   
                    m_aLines.Add(textLine);
                }

                // The cursor goes to the start, and the whole text is wrapped once.
                m_nCurrentLine = 0;
                m_nCursorIdx   = 0;
                DoWordWrap(0);
                OnCursorMoved();
            }
            catch (Exception ex)
            {
                SlpClient.m_EventLog.LogException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Encodes all lines and cuts off trailing empty lines: the cut point is the length after
        /// the last non-empty line, or after the first line if all are empty. The lines A, empty,
        /// empty give only the encoding of A.
        /// </summary>
        public string UnBuild()
        {
            string sDescText = "";

            int nLastEmptyLineFrom = -1;
            foreach (SlpDescTextLine oTextLine in m_aLines)
            {
                sDescText += oTextLine.UnBuild();
                if (!oTextLine.IsEmpty || (nLastEmptyLineFrom < 0))
                {
                    nLastEmptyLineFrom = sDescText.Length;
                }
            }
            // A cut point of 0, meaning the first line encoded to nothing, keeps the whole text.
            if (nLastEmptyLineFrom > 0)
            {
                sDescText = sDescText.Substring(0, nLastEmptyLineFrom);
            }

            return sDescText;
        }

        /// <summary>
        /// False as soon as any line's font is not allowed across the whole line.
        /// </summary>
        public bool IsTextValid()
        {
            foreach (SlpDescTextLine oTextLine in m_aLines)
            {
                if (!oTextLine.IsFontAllowedAllLine(oTextLine.m_nFont)) return false;
            }

            return true;
        }

        /// <summary>
        /// The new value is the opposite of the focus string's current value, applied to the
        /// current line or to every selected line, so a mixed selection ends up uniform.
        /// </summary>
        public void SetFontAttribute(SlpFontAttribute nFontAttribute)
        {
            SlpDescTextLine  currentLine     = GetFocusLine();
            if (currentLine == null) return;

            SlpDescString    currentString   = null;
            if (currentLine.m_aStrings.Count > 0)
            {
                currentString   = currentLine.GetFocusString();
                if (currentString == null) return;
            }

            SaveUndoData();
            // An empty line gets an empty string to carry the attribute; the snapshot was taken
            // before it was added.
            if (currentLine.m_aStrings.Count == 0)
            {
                currentString   = new SlpDescString("", currentLine.m_nFont);
                currentLine.m_aStrings.Add(currentString);
            }
            bool bAttributeFlag = !currentString.m_aFontAttributes[(int)nFontAttribute];

            if (m_nSelStartLine < 0)
            {
                currentLine.SetFontAttribute(nFontAttribute, bAttributeFlag, m_nCurrentLine);
                InvalidateLine(currentLine);
            }
            else
            {
                for (int i = m_nSelStartLine; (i <= m_nSelEndLine) && 
                                              (i < m_aLines.Count); i++)
                {
                    currentLine        = ((SlpDescTextLine)m_aLines[i]);
                    currentLine.SetFontAttribute(nFontAttribute, bAttributeFlag, i);
                    if (i == m_nSelStartLine)
                    {
                        // Only the first selected line is invalidated, down to the bottom, which
                        // covers the rest.
                        InvalidateToBottom(currentLine);
                    }
                }
            }

            OnCursorMoved();
        }

        /// <summary>
        /// Applies the colors to the current line, or to each selected line, after taking an undo
        /// snapshot.
        /// </summary>
        public void SetFontColors(int[] aColors)
        {
            SlpDescTextLine currentLine     = GetFocusLine();
            if (currentLine == null) return;

            SaveUndoData();

            if (m_nSelStartLine < 0)
            {
                currentLine.SetFontColors(aColors, m_nCurrentLine);
                InvalidateLine(currentLine);
            }
            else
            {
                for (int i = m_nSelStartLine; (i <= m_nSelEndLine) && 
                                              (i < m_aLines.Count); i++)
                {
                    currentLine        = ((SlpDescTextLine)m_aLines[i]);
                    currentLine.SetFontColors(aColors, i);
                    if (i == m_nSelStartLine)
                    {
                        InvalidateToBottom(currentLine);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the scroll bars so the cursor line and character are visible. nY is the top of the
        /// cursor line; with scroll 0, a 100-dot panel, margin 5 and a 20-dot line at 100, the sum
        /// 120 exceeds 95, so the bar moves to 25.
        /// </summary>
        public void ScrollToView()
        {
            int ln, n;

            GetScrollPos(out ln, out n);
            if (m_nCurrentLine >= m_aLines.Count) return;

            int nY = 0, i;
            SlpDescTextLine textLine;
            SlpScaleFont scaleFont;
            for (i = 0; i < m_nCurrentLine; i++)
            {
                textLine = ((SlpDescTextLine)m_aLines[i]);
                scaleFont = m_ScaleFontSettings.GetFont(textLine.m_nFont);
                nY += scaleFont.m_nCharDispY;
            }

            textLine    = ((SlpDescTextLine)m_aLines[m_nCurrentLine]);
            scaleFont   = m_ScaleFontSettings.GetFont(textLine.m_nFont);

            if (nY < ln)
            {
                m_vScrollBar.Value = nY;
                m_DrawAreaCtrl.Invalidate();
            }
            else if ((nY + scaleFont.m_nCharDispY) > (ln + (m_DrawAreaCtrl.Height - m_nYMargin)))
            {
                m_vScrollBar.Value = nY + scaleFont.m_nCharDispY - (m_DrawAreaCtrl.Height - m_nYMargin);
                m_DrawAreaCtrl.Invalidate();
            }

            // The caret x, ignoring scroll, is capped at the label's right edge. The view scrolls
            // to x minus 1 when the caret is at or before the view start and the scroll is
            // non-zero, or right far enough to show one character width past the caret.
            int nX = textLine.IdxToXIgnoreScroll(m_nCursorIdx);

            SlpDescString descString = textLine.GetFocusString();
            if (descString == null) return;
            if (nX > textLine.LabelRightEdge) nX = textLine.LabelRightEdge;
            scaleFont      = m_ScaleFontSettings.GetFont(descString.m_nFont);
            if ((n > 0) && (nX <= n))
            {
                m_hScrollBar.Value = nX - 1;
                m_DrawAreaCtrl.Invalidate();
            }
            else if ((nX + descString.FontCharWidth(scaleFont)) > (n + m_DrawAreaCtrl.Width))
            {
                m_hScrollBar.Value = nX + descString.FontCharWidth(scaleFont) - m_DrawAreaCtrl.Width;
                m_DrawAreaCtrl.Invalidate();
            }
        }

        /// <summary>
        /// Only the start line is reset; -1 there is what every selection test checks.
        /// </summary>
        void ClearSelection()
        {
            m_nSelStartLine = -1;
        }

        /// <summary>
        /// Creates or extends the selection after the cursor moved from the old position: a new
        /// selection spans old to new; otherwise the end that sat at the old cursor follows it.
        /// Example: a selection from 0:2 to 0:5, with the cursor moved from 5 to 1, becomes 0:1 to
        /// 0:2.
        /// </summary>
        void UpdateSelection(int nOldCursorIdx, int nOldCurrentLine)
        {
            if (m_nSelStartLine < 0)
            {
                m_nSelStartLine = nOldCurrentLine;
                m_nSelEndLine  = m_nCurrentLine;
                m_nSelStartIdx = nOldCursorIdx;
                m_nSelEndIdx   = m_nCursorIdx;
            }
            else if ((nOldCurrentLine == m_nSelStartLine) && (nOldCursorIdx == m_nSelStartIdx))
            {
                m_nSelStartLine = m_nCurrentLine;
                m_nSelStartIdx = m_nCursorIdx;
            }
            else if ((nOldCurrentLine == m_nSelEndLine) && (nOldCursorIdx == m_nSelEndIdx))
            {
                m_nSelEndLine = m_nCurrentLine;
                m_nSelEndIdx   = m_nCursorIdx;
            }

            if ((m_nSelStartLine > m_nSelEndLine) ||
                ((m_nSelStartLine == m_nSelEndLine) && (m_nSelStartIdx > m_nSelEndIdx)))
            {
                int nIdx = m_nSelStartLine;
                m_nSelStartLine = m_nSelEndLine;
                m_nSelEndLine   = nIdx;
                nIdx            = m_nSelStartIdx;
                m_nSelStartIdx  = m_nSelEndIdx;
                m_nSelEndIdx    = nIdx;
            }
            else if ((m_nSelStartLine == m_nSelEndLine) &&
                     (m_nSelStartIdx == m_nSelEndIdx))
            {
                m_nSelStartLine  = -1;
            }
        }

        /// <summary>
        /// Hit-tests a panel point against the rectangles from Draw or RefreshRectangles, skipping
        /// empty ones; a point on no line changes nothing, and OnCursorMoved runs only if the
        /// position changed.
        /// </summary>
        public void SetCursorPosition(int nX, int nY)
        {
            int nLine = 0;
            foreach (SlpDescTextLine oTextLine in m_aLines)
            {
                if ((oTextLine.m_LineRect.Bottom != 0) &&
                    (oTextLine.m_LineRect.Top    <= nY) &&
                    (nY                          <= oTextLine.m_LineRect.Bottom))
                {
                    int nIdx = oTextLine.XToIdx(nX);
                    if ((nLine != m_nCurrentLine) ||
                        (nIdx  != m_nCursorIdx))
                    {
                        m_nCurrentLine = nLine;
                        m_nCursorIdx   = nIdx;
                        OnCursorMoved();
                    }
                    return;
                }
                nLine++;
            }
        }

        /// <summary>
        /// Scrolls the cursor into view and syncs the control bar's font and toggles with the focus
        /// string. Unlike RefreshControlBar it needs m_CtrlBar set, and it resets the blink phase
        /// so the caret shows at once.
        /// </summary>
        public void OnCursorMoved()
        {
            ScrollToView();
            SlpDescTextLine currentLine = GetFocusLine();
            if (currentLine == null) return;

            SlpDescString currentString = currentLine.GetFocusString();
            if (currentString == null)
            {
                m_CtrlBar.SelectedFontId = currentLine.m_nFont;
                return;
            }

            RefreshControlBar();
            m_CtrlBar.SelectedFontId   = currentString.m_nFont;
            m_CtrlBar.Bold             = currentString.m_aFontAttributes[(int)SlpFontAttribute.BOLD];
            m_CtrlBar.Italic           = currentString.m_aFontAttributes[(int)SlpFontAttribute.ITALIC];
            m_CtrlBar.Underline        = currentString.m_aFontAttributes[(int)SlpFontAttribute.UNDERLINE];
            m_CtrlBar.Reverse          = currentString.m_aFontAttributes[(int)SlpFontAttribute.REVERSE];
            m_CtrlBar.Box              = currentString.m_aFontAttributes[(int)SlpFontAttribute.BOX];
            m_bCursorState             = true;
        }

        /// <summary>
        /// Only the sign of the wheel delta matters: Delta / 120 is integer division, so 120 gives
        /// a decrement and -120 an increment, while a delta smaller than 120 in size gives 0 and no
        /// scroll. OnVScroll snaps the value to a line boundary before it is assigned.
        /// </summary>
        public void OnMouseWheel(object sender, System.Windows.Forms.MouseEventArgs eventArgs)
        {
            ScrollEventType nType = ScrollEventType.SmallDecrement;
            if (m_bIsOtherDesc)
            {
                if (m_bScrollBarVisable)
                {
                    int nDelta  = eventArgs.Delta / 120 * -1 * m_vScrollBar.SmallChange;
                    if (nDelta > 0)
                    {
                        nType = ScrollEventType.SmallIncrement;
                    }
                    else if (nDelta < 0)
                    {
                        nType = ScrollEventType.SmallDecrement;
                    }

                    if (nDelta != 0)
                    {
                        ScrollEventArgs scrollEvent = new ScrollEventArgs(nType, m_vScrollBar.Value);

                        OnVScroll(scrollEvent);

                        m_vScrollBar.Value   = scrollEvent.NewValue;
                    }
                }
            }
            else
            {
                if (m_vScrollBar.Visible)
                {
                    int nDelta = eventArgs.Delta / 120 * -1 * m_vScrollBar.SmallChange;
                    if (nDelta > 0)
                    {
                        nType = ScrollEventType.SmallIncrement;
                    }
                    else if (nDelta < 0)
                    {
                        nType = ScrollEventType.SmallDecrement;
                    }

                    if (nDelta != 0)
                    {
                        ScrollEventArgs scrollEvent = new ScrollEventArgs(nType, m_vScrollBar.Value);

                        OnVScroll(scrollEvent);

                        m_vScrollBar.Value = scrollEvent.NewValue;
                    }
                }
            }
        }

        /// <summary>
        /// A click clears any selection, places the cursor and starts drag tracking.
        /// </summary>
        public void OnMouseDown(int nX, int nY)
        {
            InvalidateSelection();
            ClearSelection();
            SetCursorPosition(nX, nY);
            InvalidateCursor();
            m_bCaptureMouse    = true;
        }

        /// <summary>
        /// While dragging, each cursor change repaints the old caret, updates the selection from
        /// the old position and repaints the new selection.
        /// </summary>
        public void OnMouseMove(int nX, int nY)
        {
            if (!m_bCaptureMouse) return;

            int nOldCursorIdx = m_nCursorIdx;
            int nOldCurrentLine = m_nCurrentLine;
            SetCursorPosition(nX, nY);
            if ((nOldCursorIdx != m_nCursorIdx) || (nOldCurrentLine != m_nCurrentLine))
            {
                InvalidateCursor(nOldCurrentLine, nOldCursorIdx);
                InvalidateSelection();
                UpdateSelection(nOldCursorIdx, nOldCurrentLine);
                InvalidateSelection();
            }
        }

        /// <summary>
        /// The final drag position updates the selection, and tracking ends.
        /// </summary>
        public void OnMouseUp(int nX, int nY)
        {
            int nOldCursorIdx = m_nCursorIdx;
            int nOldCurrentLine = m_nCurrentLine;
            InvalidateSelection();
            SetCursorPosition(nX, nY);
            UpdateSelection(nOldCursorIdx, nOldCurrentLine);
            InvalidateSelection();
            m_bCaptureMouse    = false;
        }

        /// <summary>
        /// Handles navigation and editing keys; printable characters arrive through OnKeyPress. A
        /// move sets bInvalidSel, after which the cursor is scrolled into view and the selection is
        /// extended with Shift or cleared without it.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            SlpDescTextLine currentLine = GetFocusLine();
            if (currentLine == null) return;

            int  nOldCursorIdx     = m_nCursorIdx;
            int  nOldCurrentLine   = m_nCurrentLine;
            int  nNumChars;
            bool bInvalidSel    = false;

            // Alt combinations are not handled here.
            if (e.Alt) return;

            switch (e.KeyCode)
            {
                case Keys.Left:
                    InvalidateCursor();
                    if (MoveLeft(e.Control))
                    {
                        InvalidateCursor();
                        bInvalidSel    = true;
                    }
                    e.Handled       = true;
                    break;

                case Keys.Home:
                    if (e.Control)
                    {
                        InvalidateLine(currentLine);
                        m_nCurrentLine = 0;
                        m_nCursorIdx   = 0;
                        if (GetFocusLine() != null)
                        {
                            InvalidateLine(GetFocusLine());
                        }
                        bInvalidSel    = true;
                    }
                    else
                    {
                        if (m_nCursorIdx > 0)
                        {
                            InvalidateCursor();
                            m_nCursorIdx   = 0;
                            InvalidateCursor();
                            bInvalidSel    = true;
                        }
                    }
                    e.Handled       = true;
                    break;

                case Keys.Right:
                    InvalidateCursor();
                    if (MoveRight(e.Control))
                    {
                        InvalidateCursor();
                        bInvalidSel    = true;
                    }
                    e.Handled       = true;
                    break;

                case Keys.End:
                    nNumChars      = currentLine.NumChars;
                    if (e.Control)
                    {
                        InvalidateLine(currentLine);
                        if (m_aLines.Count > 0)
                        {
                             m_nCurrentLine = m_aLines.Count - 1;
                        }

                        currentLine    = GetFocusLine();
                        if (currentLine != null)
                        {
                            m_nCursorIdx   = currentLine.NumChars;
                            InvalidateLine(currentLine);
                        }
                        bInvalidSel    = true;
                    }
                    else
                    {
                        if (m_nCursorIdx < nNumChars)
                        {
                            InvalidateCursor();
                            m_nCursorIdx   = nNumChars;
                            InvalidateCursor();
                            bInvalidSel    = true;
                        }
                    }
                    e.Handled       = true;
                    break;

                case Keys.Up:
                    if (m_nCurrentLine > 0)
                    {
                        InvalidateCursor(m_nCurrentLine, m_nCursorIdx);
                        // Up and Down keep the caret's x by converting the index to x on the old
                        // line and back on the new one.
                        int nX          = currentLine.IdxToX(m_nCursorIdx);
                        m_nCurrentLine--;
                        currentLine     = GetFocusLine();
                        m_nCursorIdx    = currentLine.XToIdx(nX);
                        bInvalidSel     = true;
                    }
                    e.Handled       = true;
                    break;

                case Keys.Down:
                    if ((m_nCurrentLine + 1) < m_aLines.Count)
                    {
                        InvalidateCursor(m_nCurrentLine, m_nCursorIdx);
                        int nX          = currentLine.IdxToX(m_nCursorIdx);
                        m_nCurrentLine++;
                        currentLine     = GetFocusLine();
                        m_nCursorIdx    = currentLine.XToIdx(nX);
                        bInvalidSel     = true;
                    }
                    e.Handled       = true;
                    break;

                case Keys.Delete:
                    // Shift+Delete cuts; Delete with any other modifier does nothing.
                    if (e.Shift)
                    {
                        OnCut();
                    }
                    else if (e.Modifiers == Keys.None)
                    {
                        DoDelete();
                    }
                    e.Handled       = true;
                    break;

                case Keys.Back:
                    DoBackspace();
                    e.Handled       = true;
                    break;

                case Keys.Insert:
                    // Ctrl and Shift are tested separately, so Ctrl+Shift+Insert copies and then
                    // pastes; a plain Insert flips m_bInsertMode.
                    if (e.Control)
                    {
                        OnCopy();
                    }

                    if (e.Shift)
                    {
                        OnPaste();
                    }
                    else if (e.Modifiers == Keys.None)
                    {
                        m_bInsertMode = !m_bInsertMode;
                    }
                    e.Handled       = true;
                    break;

                case Keys.PageUp:
                    DoPageUp(e);
                    e.Handled       = true;
                    bInvalidSel     = true;
                    break;

                case Keys.PageDown:
                    DoPageDown(e);
                    e.Handled       = true;
                    bInvalidSel     = true;
                    break;

                case Keys.Enter:
                    if (e.Modifiers == Keys.None)
                    {
                        DoEnter();
                    }
                    e.Handled       = true;
                    break;

            }

            if (bInvalidSel)
            {
                OnCursorMoved();
                if (e.Shift)
                {
                    InvalidateSelection();
                    UpdateSelection(nOldCursorIdx, nOldCurrentLine);
                    InvalidateSelection();
                }
                else
                {
                    InvalidateSelection();
                    ClearSelection();
                }
            }
            else if (!e.Shift)
            {
                // A navigation key that did not move the cursor still clears the selection when
                // Shift is up.
                switch (e.KeyCode)
                {
                    case Keys.Prior:
                    case Keys.Next:
                    case Keys.End:
                    case Keys.Home:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        InvalidateSelection();
                        ClearSelection();
                        break;
                }
            }
        }

        /// <summary>
        /// Handles Korean input only when the current line's font is Asian and the customer code is
        /// korean; OnKeyPress left such keys to the text box, and the character is inserted here.
        /// </summary>
        public void OnKeyUp(KeyEventArgs e)
        {
            SlpDescTextLine currentLine     = GetFocusLine();
            if (currentLine == null) return;

            // check that if korean language is activated or not
            SlpScaleFont scaleFont = m_ScaleFontSettings.GetFont(currentLine.m_nFont);
            if (scaleFont.m_bIsAsian && SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToLower() == "korean")
            {
                // clear the korean character captured value.
                if (e.KeyValue == 8)
                {
                    m_nKoreanChar = 0;
                }
                // check difference between captured character and entered character and clear it.
                if ((m_nKoreanChar == 0) || (m_nKoreanChar != 0 && m_nCharStat != 1))
                {
                    // A DoBackspace comes first when m_nKoreanChar is 0 or m_nCharStat is not 1.
                    DoBackspace();
                }
                // insert the prepared character in the key pressed event.
                if (m_nCharStat != 3)
                {
                    // m_sKorean is inserted unless m_nCharStat is 3, then the line is rewrapped
                    // with true as bSubstituteFont.
                    currentLine.InsertChar(m_nCurrentLine, m_sKorean);
                    currentLine.CheckStringList();
                    RefreshScrollSizes();
                    DoWordWrap(true, m_nCurrentLine);
                }

                // check that if latin character has exactly or not and
                // set the captured character value to set/reset this value.
                if ((e.KeyValue >= 65 && e.KeyValue < 90) || (e.KeyValue >= 97 && e.KeyValue <= 122))
                {
                    // Key values 65 to 89 and 97 to 122 set m_nKoreanChar to 0, and others set it
                    // to nBalticNoItalicFont; a backspace (8) finally sets it to 2.
                    m_nKoreanChar = 0;
                }
                else
                {
                    m_nKoreanChar = nBalticNoItalicFont;
                }

                // clear back space character value.
                if (e.KeyValue == 8)
                {
                    m_nKoreanChar = 2;
                }
            }
        }

        /// <summary>
        /// Inserts a typed character at the cursor, replacing any selection. Characters below 32
        /// are marked handled and ignored.
        /// </summary>
        public void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = true;
            // Any printable characters < 32 are control characters
            if (e.KeyChar < (char)32) return;

            SlpDescTextLine currentLine     = GetFocusLine();
            if (currentLine == null) return;

            SlpScaleFont scaleFont          = m_ScaleFontSettings.GetFont(currentLine.m_nFont);
            // For Korean input the key is left unhandled so the text box processes it, and OnKeyUp
            // does the insertion.
            if (scaleFont.m_bIsAsian && SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToLower() == "korean")
            {
                m_nKoreanChar = 1;
                e.Handled = false;
                return;
            }

            char cToInsert = e.KeyChar;
            // ConvertToBig5 may replace the character before it is stored.
            SlpConvert.ConvertToBig5(ref cToInsert);
            
            SaveUndoData();
            DeleteSelection();
            // The focus line is fetched again because DeleteSelection may have removed lines and
            // moved the cursor.
            currentLine = GetFocusLine();
            currentLine.InsertChar(m_nCurrentLine, cToInsert);
            currentLine.CheckStringList();
            RefreshScrollSizes();
            // The wrap runs with true as bSubstituteFont, unlike the one-argument overload.
            DoWordWrap(true, m_nCurrentLine);
        }

        /// <summary>
        /// Applies font nFont to the current line, or to each selected line, and shows a message
        /// when a line refuses it. The panel's parent must be a DescTextBox, since it is cast to
        /// one to move focus.
        /// </summary>
        public void OnSelectedFontChanged(int nFont)
        {
            ((DescTextBox)m_DrawAreaCtrl.Parent).SetFocusToField();

            if (m_nSelStartLine < 0)
            {
                SlpDescTextLine currentLine     = GetFocusLine();
                if (currentLine == null) return;

                InvalidateToBottom(currentLine);
                // On refusal the control bar is reset and the method returns before scroll bars
                // are refreshed or text is rewrapped.
                if (!currentLine.SetFont(nFont, m_nCurrentLine))
                {
                    System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgInvalidFont"), SlpApp.theApp.sSoftName);
                    RefreshControlBar();
                    return;
                }
                RefreshRectangles();
                InvalidateToBottom(currentLine);
            }
            else
            {
                int       i;
                bool      bSuccess       = true;
                SlpDescTextLine renderToLine   = null;

                for (i = m_nSelStartLine; (i <= m_nSelEndLine) && (i < m_aLines.Count); i++)
                {
                    SlpDescTextLine currentLine = ((SlpDescTextLine)m_aLines[i]);

                    if (renderToLine == null)
                    {
                        renderToLine = currentLine;
                        InvalidateToBottom(renderToLine);
                    }

                    // A selection ending at index 0 of its end line covers none of that line, so
                    // that line keeps its font.
                    if ((i != m_nSelEndLine) ||
                        (m_nSelEndIdx != 0))
                    {
                        if (!currentLine.SetFont(nFont, i))
                        {
                            bSuccess = false;
                        }
                    }
                }

                if (!bSuccess)
                {
                    System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgInvalidFont"), SlpApp.theApp.sSoftName);
                }

                if (renderToLine != null)
                {
                    RefreshRectangles();
                    InvalidateToBottom(renderToLine);
                }

                m_TextBox.Focus();
            }

            RefreshScrollSizes();
            RefreshControlBar();
            // A font change alters character widths, so the whole text is rewrapped from the first
            // line.
            DoWordWrap(0);
        }

        /// <summary>
        /// These toolbar handlers toggle one attribute through SetFontAttribute and then give
        /// keyboard focus back to the text box.
        /// </summary>
        public void OnBold()
        {
            SetFontAttribute(SlpFontAttribute.BOLD);
            m_TextBox.Focus();
        }

        public void OnItalic()
        {
            SetFontAttribute(SlpFontAttribute.ITALIC);
            m_TextBox.Focus();
        }

        public void OnUnderline()
        {
            SetFontAttribute(SlpFontAttribute.UNDERLINE);
            m_TextBox.Focus();
        }

        public void OnReverse()
        {
            SetFontAttribute(SlpFontAttribute.REVERSE);
            m_TextBox.Focus();
        }

        public void OnBox()
        {
            SetFontAttribute(SlpFontAttribute.BOX);
            m_TextBox.Focus();
        }

        public void OnShadow()
        {
            SetFontAttribute(SlpFontAttribute.SHADOW);
            m_TextBox.Focus();
        }

        public void OnOutline()
        {
            SetFontAttribute(SlpFontAttribute.OUTLINE);
        }

        /// <summary>
        /// Opens the color dialog seeded with the focus string's colors and applies the result
        /// through SetFontColors when confirmed; Cancel changes nothing.
        /// </summary>
        public void OnColor()
        {
            SlpDescTextLine  currentLine     = GetFocusLine();
            if (currentLine == null) return;

            SlpDescString    currentString   = currentLine.GetFocusString();
            if (currentString == null) return;

            EditFontColor editDialog = new EditFontColor();

            for (int i = 0; i < (int)SlpFontColorPart.PART_COUNT; i++)
            {
                editDialog.m_aColors[i] = currentString.m_aColors[i];
            }

            if (editDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            SaveUndoData();
            SetFontColors(editDialog.m_aColors);
            m_TextBox.Focus();
        }

        /// <summary>
        /// Takes ownership of the shared control bar, so RefreshControlBar, which checks
        /// m_DescText, updates it for this instance.
        /// </summary>
        public void OnSetFocus()
        {
            m_bHasFocus = true;
            if (m_CtrlBar != null)
            {
                m_CtrlBar.m_DescText = this;
                RefreshControlBar();
            }
        }

        public void OnKillFocus()
        {
            m_bHasFocus = false;
        }

        /// <summary>
        /// Snaps small scroll steps to line boundaries; other scroll types keep the value they
        /// carry. With 20-dot lines and the bar at 30, a decrement gives 20 and an increment 40; at
        /// 40 they give 20 and 60.
        /// </summary>
        public void OnVScroll(ScrollEventArgs e)
        {
            int nVScrollPos        = m_vScrollBar.Value;

            int nGap;
            int nY = 0;
            ScrollEventType n = e.Type;
            switch (n)
            {
                case ScrollEventType.SmallDecrement:
                    {
                        nGap = 0;
                        while ((nGap < m_aLines.Count) && (nY < nVScrollPos))
                        {
                            SlpDescTextLine textLine = ((SlpDescTextLine)m_aLines[nGap]);
                            SlpScaleFont scaleFont = m_ScaleFontSettings.GetFont(textLine.m_nFont);
                            nY += scaleFont.m_nCharDispY;
                            nGap++;
                        }

                        if (nGap > 0)
                        {
                            SlpDescTextLine textLine = ((SlpDescTextLine)m_aLines[nGap - 1]);
                            SlpScaleFont scaleFont = m_ScaleFontSettings.GetFont(textLine.m_nFont);
                            if (nY - scaleFont.m_nCharDispY >= 0)
                            {
                                e.NewValue = nY - scaleFont.m_nCharDispY;
                            }
                        }
                    }
                    break;

                case ScrollEventType.SmallIncrement:
                    {
                        nGap = 0;
                        while ((nGap < m_aLines.Count) && (nY <= nVScrollPos))
                        {
                            SlpDescTextLine textLine = ((SlpDescTextLine)m_aLines[nGap]);
                            SlpScaleFont scaleFont = m_ScaleFontSettings.GetFont(textLine.m_nFont);
                            nY += scaleFont.m_nCharDispY;
                            nGap++;
                        }
                        // An increment that would reach Maximum or beyond leaves the value
                        // unchanged.
                        if (nY < m_vScrollBar.Maximum)
                        {
                            e.NewValue = nY;
                        }
                    }
                    break;
            }
            m_DrawAreaCtrl.Invalidate();
        }

        public void OnHScroll(ScrollEventArgs e)
        {
            // Update the image and caret position.
            m_DrawAreaCtrl.Invalidate();
        }

        /// <summary>
        /// The text is re-encoded and rebuilt only when the width changed, which also resets the
        /// cursor and empties the undo history; otherwise only the scroll bars and the panel are
        /// refreshed.
        /// </summary>
        public void OnLabelChanged(int nNewLabelNo)
        {
            int nSavedLabelWidthMm = m_nLabelWidthMm;

            m_nLabelFormatNo = nNewLabelNo;
            SetLabelSize();
            RefreshScrollSizes();

            if (nSavedLabelWidthMm != m_nLabelWidthMm)
            {
                string sDescText = UnBuild();
                Refresh(sDescText);
            }

            m_DrawAreaCtrl.Invalidate();
        }

        /// <summary>
        /// When the buffer reports no undo in progress, the current state is saved first; a null
        /// result from Undo leaves the text as it is.
        /// </summary>
        public void OnUndo()
        {
            if (m_UndoBuffer == null) return;

            if (!m_UndoBuffer.InProgress)
            {
                SaveUndoData();
            }

            SlpDescTextBuffer buffer = (SlpDescTextBuffer)m_UndoBuffer.Undo();

            if (buffer != null)
            {
                RestoreBuffer(buffer);
            }
        }

        /// <summary>
        /// A null result from Redo leaves the text as it is.
        /// </summary>
        public void OnRedo()
        {
            if (m_UndoBuffer == null) return;

            SlpDescTextBuffer buffer = (SlpDescTextBuffer)m_UndoBuffer.Redo();

            if (buffer != null)
            {
                RestoreBuffer(buffer);
            }
        }

        /// <summary>
        /// Copies and then deletes; with no selection the clipboard gets empty text, since
        /// CopySelection returns no lines, and DoDelete removes the character after the cursor.
        /// </summary>
        public void OnCut()
        {
            OnCopy();
            DoDelete();
        }

        /// <summary>
        /// Puts the selection on the clipboard twice: as plain text from ToString and as encoded
        /// text under a private format named after this class, which OnPaste prefers. The true
        /// argument keeps the data on the clipboard after the application exits.
        /// </summary>
        public void OnCopy()
        {
            SlpDescText descText    = new SlpDescText(this);
            descText.m_aLines       = CopySelection();

            DataObject dataObject = new DataObject();
            dataObject.SetData(DataFormats.UnicodeText, descText.ToString());

            DataFormats.Format format   = DataFormats.GetFormat(descText.GetType().ToString());
            dataObject.SetData(format.ToString(), descText.UnBuild());

            System.Windows.Forms.Clipboard.SetDataObject(dataObject, true);
        }
        
        /// <summary>
        /// Pastes from the clipboard, replacing any selection after an undo snapshot. The private
        /// encoded format is used unless global setting 27 is on; otherwise Unicode text is
        /// inserted through InsertText.
        /// </summary>
        public void OnPaste()
        {
            DataObject dataObject = (DataObject)(System.Windows.Forms.Clipboard.GetDataObject());

            SlpDescText newDescText = new SlpDescText(this);
            DataFormats.Format format       = DataFormats.GetFormat(newDescText.GetType().ToString());

            if (dataObject.GetDataPresent(format.ToString()) &&
                !Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(27))
            {
                string sText = (string)dataObject.GetData(format.ToString(), false);
                if (sText != null)
                {
                    // Paste an SLP-format text
                    newDescText.Build(sText);
                    if (newDescText.m_aLines.Count > 0)
                    {
                        // Drops the empty line Build appends after trailing text, so pasting does
                        // not add an extra line break.
                        SlpDescTextLine oLastTextLine = (SlpDescTextLine)newDescText.m_aLines[newDescText.m_aLines.Count - 1];
                        if (oLastTextLine.m_aStrings.Count == 0)
                        {
                            newDescText.m_aLines.Remove(oLastTextLine);
                        }
                    }

                    SaveUndoData();
                    DeleteSelection();
                    InsertLines(newDescText.m_aLines);
                }
            }
            else
            {
                // With setting 27 on, CR LF pairs are removed, the text goes through
                // ConvertToBig5, and after insertion each line's strings are merged by
                // BuildString.
                if (Teltavik.Slp.SlpApp.theApp.theSetup.m_GeneralSettings.m_aSettings.GetSetting(27))
                {
                    // Paste text in gathering format
                    string sText = (string)dataObject.GetData(DataFormats.UnicodeText);
                    if (sText == null) return;
                    sText    = sText.Replace("\r\n", "");
                    SlpConvert.ConvertToBig5(ref sText);

                    SaveUndoData();
                    DeleteSelection();
                    InsertText(sText);
                    BuildString();

                    return;
                }

                if (dataObject.GetDataPresent(DataFormats.UnicodeText))
                {
                    // Paste text
                    string sText = (string)dataObject.GetData(DataFormats.UnicodeText);

                    SaveUndoData();
                    DeleteSelection();
                    InsertText(sText);
                }
            }
        }

        /// <summary>
        /// Merges each line that has two or more strings into its first string, which keeps its own
        /// font and attributes; that string object is modified in place.
        /// </summary>
        private void BuildString()
        {
            foreach (SlpDescTextLine oTextLine in m_aLines)
            {
                if (oTextLine.m_aStrings.Count >= 2)
                {
                    ArrayList aStrings       = new ArrayList();
                    SlpDescString currentString   = null;
                    foreach (SlpDescString oDescString in oTextLine.m_aStrings)
                    {
                        if (currentString != null)
                        {
                            currentString.m_sString += oDescString.m_sString;
                        }
                        else
                        {
                            currentString           = oDescString;
                        }
                    }
                    aStrings.Add(currentString);
                    oTextLine.m_aStrings    = aStrings;
                }
            }
        }

        public void OnDelete()
        {
            DoDelete();
        }

        /// <summary>
        /// Selects from the start of the first line to the end of the last line, moves the cursor
        /// to the start and repaints the whole panel.
        /// </summary>
        public void OnSelectAll()
        {
            if (m_aLines.Count > 0)
            {
                m_nSelStartLine = 0;
                m_nSelEndLine   = m_aLines.Count - 1;
                m_nSelStartIdx  = 0;
                SlpDescTextLine oLastTextLine = (SlpDescTextLine)m_aLines[m_aLines.Count - 1];
                m_nSelEndIdx    = oLastTextLine.NumChars;

                m_nCursorIdx    = 0;
                m_nCurrentLine  = 0;

                Invalidate();
            }
        }
    };
}
