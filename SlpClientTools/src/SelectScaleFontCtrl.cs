/*
 * Wraps a drop-down that lets the user pick one of the enabled scale fonts from the client setup,
 * optionally narrowed by a filter event the host handles. InitComboBox rebuilds
 * m_AvailableFontList and the combo items together, so combo item i always names
 * m_AvailableFontList[i]. SelectedFontId and SelectedFont read the selection through that pairing,
 * and their setters rebuild the list with a new preselected id. Selection changes in the combo are
 * raised again as SelectedFontChanged and SelectedIdChanged. In design mode the getters return 0
 * or null and the setters do nothing, so the setup data is never read.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.Setup;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.Utils;
using System.ComponentModel;

namespace Teltavik.Slp.SlpClientTools
{
    public class SelectScaleFontCtrl : UserControl
    {
        private ComboBoxEx comboBoxFont;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Fonts shown in the combo, in the same order as its items; the index lookup in
        /// SelectedFont relies on the two staying in step.
        /// </summary>
        ArrayList m_AvailableFontList = new ArrayList();

        public SelectScaleFontCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [Description("Fired when adding fonts to list. Return false to exclude font")]
        [Category("Behavior")]
        public delegate bool IsFontSupportedDelegate(SlpScaleFont scaleFont);
        /// <summary>
        /// Each enabled font is passed to this handler; with several subscribers only the last
        /// one's return value decides, as with any multicast delegate that returns a value.
        /// </summary>
        public event IsFontSupportedDelegate IsFontSupported;

        public delegate void SelectedFontChangedEvent();

        [Description("The selected font has changed")]
        [Category("Behaviour")]
        public event SelectedFontChangedEvent SelectedFontChanged;

        public delegate void SelectedIdChangeEvent(System.Object sender, System.EventArgs e);

        [Description("The selected font index has changed")]
        [Category("Behaviour")]
        public event SelectedIdChangeEvent SelectedIdChanged;

        public void InitComboBox(int nSelFontId)
        {

            m_AvailableFontList.Clear();

            // get available fonts
            foreach (SlpScaleFont scaleFont in (ArrayList) SlpClient.m_Setup.m_ScaleFontSettings.m_aScaleFonts)
            {
                if (!scaleFont.m_bIsEnabled)
                    continue;

                // check if font is supported
                if (IsFontSupported != null)
                {
                    if (!IsFontSupported(scaleFont))
                        continue;
                }

                m_AvailableFontList.Add(scaleFont);
            }

            // init combo box
            comboBoxFont.Items.Clear();

            foreach (SlpScaleFont scaleFont in m_AvailableFontList)
            {
                comboBoxFont.Items.Add(scaleFont.m_sName);
                // When ids repeat, the last matching font ends up selected; when none matches, the
                // index stays at -1 because clearing the items reset it, and SelectedFont then
                // returns null. Setting SelectedIndex here raises the selection events while the
                // list is still being filled.
                if (scaleFont.m_nId == nSelFontId)
                    comboBoxFont.SelectedIndex = comboBoxFont.Items.Count - 1;
            }

            comboBoxFont.Invalidate();

        }

        [Description("The scale font ID of the initial font selection")]
        [Category("Appearance")]
        [DefaultValue(0)]
        public int SelectedFontId
        {
            get
            {
                if (SlpUtils.IsInDesignMode())
                    return 0;

                SlpScaleFont scaleFont = this.SelectedFont;
                // -1 means nothing is selected, for example when InitComboBox found no font with
                // the requested id.
                if (scaleFont == null)
                    return -1;

                return scaleFont.m_nId;
            }

            set
            {
                if (SlpUtils.IsInDesignMode())
                    return;

                InitComboBox(value);
            }
        }

        public SlpScaleFont SelectedFont 
        {
            get
            {
                if (SlpUtils.IsInDesignMode())
                    return null;

                int nSelIfy = comboBoxFont.SelectedIndex;
                if( 0<= nSelIfy && nSelIfy < m_AvailableFontList.Count)
                    return (SlpScaleFont)m_AvailableFontList[nSelIfy];

                return null;
            }

            set
            {
                // A null value is ignored and the current selection is kept; otherwise the whole
                // list is rebuilt and preselected by the font's id.
                if (value == null || SlpUtils.IsInDesignMode())
                    return;

                InitComboBox(value.m_nId);
            }

        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxFont = new ComboBoxEx();
            this.SuspendLayout();
            // 
            // comboBoxFont
            // 
            this.comboBoxFont.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxFont.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxFont.Location = new System.Drawing.Point(0, 0);
            this.comboBoxFont.MaxDropDownItems = 16;
            this.comboBoxFont.Name = "comboBoxFont";
            this.comboBoxFont.Size = new System.Drawing.Size(180, 23);
            this.comboBoxFont.TabIndex = 1;
            this.comboBoxFont.SelectedIndexChanged += new EventHandler(this.comboBoxFont_SelectedIndexChanged);
            // 
            // SelectScaleFontCtrl
            // 
            this.Controls.Add(this.comboBoxFont);
            this.Name = "SelectScaleFontCtrl";
            this.Size = new System.Drawing.Size(180, 24);
            this.ResumeLayout(false);
        }
        #endregion

        private void comboBoxFont_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedFontChanged is raised before SelectedIdChanged, which receives the combo box
            // itself as sender.
            if (SelectedFontChanged != null)
                SelectedFontChanged();
            if (SelectedIdChanged != null)
                this.SelectedIdChanged(sender, e);
        }
    }
}
