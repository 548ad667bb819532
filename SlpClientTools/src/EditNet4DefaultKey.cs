/*
 * Lets the caller edit default key settings: it sets the public fields, shows the form modally,
 * and reads the fields back afterwards. The Load handler copies the fields into the numeric boxes
 * and paints the four color swatch labels. Each color button opens a ColorDialog, and the chosen
 * color is kept only as that label's BackColor. Save copies the boxes and swatch colors back into
 * the fields and closes with DialogResult.OK. Close leaves the fields untouched because of its
 * Cancel result.
 */
using Teltavik.Slp.UI.WinControls;
using System.Windows.Forms;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Edit default key dialog
    /// </summary>
    public partial class EditNet4DefaultKey : FormEx
    {
        /// <summary>
        /// SLP Application interface
        /// </summary>
        public AppLogic.SlpClient m_SlpClient = null;

        public int m_nScaleModel = 2;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public EditNet4DefaultKey()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            //
            // replace all controls text with text in language that witch selected. // CHINESE_SUPPORT
            //
            Resource.ResourceManage.ChangeControlText(this.Controls);
        }
        #endregion
        //新增，初始化保留键设置参数
        private Setup.SlpPresetKeySetup m_PresetKeySettings =
            AppLogic.SlpClient.m_Setup.m_PresetKeySettings;
        #region Properties
        /// <summary>
        /// Sent to numTextBoxFont on load and read back on Save; 15 is shown if the caller sets
        /// nothing.
        /// </summary>
        public int m_nFont = 15;
        /// <summary>
        /// Colors are packed ARGB ints. m_nBackColor maps to labelColor1 (upper background),
        /// m_nTextColor to labelColor2 (upper text), m_nSubBackColor to labelColor3 (lower
        /// background) and m_nSubTextColor to labelColor4 (lower text). A value of 0 turns into
        /// Color.FromArgb(0), which is black with zero alpha.
        /// </summary>
        public int m_nBackColor = 0;
        public int m_nSubBackColor = 0;
        public int m_nTextColor = 0;
        public int m_nSubTextColor = 0;
        /// <summary>
        /// These have no initializer, so they stay 0 unless the caller sets them before the form is
        /// shown.
        /// </summary>
        public int m_nDefaultKeyWidth;
        public int m_nDefaultKeyHeight;
        public int m_nDefaultTitleHeight;
        #endregion

        #region Methods

        /// <summary>
        /// Edit dialog loaded
        /// </summary>
        private void EditNet4DefaultKey_Load(object sender, System.EventArgs e)
        {
            //Init color info
            InitColorInfo();

            //Init infomation
            numTextBoxKeyWidth.NumValue = m_nDefaultKeyWidth;
            // Load fires when the form is first shown, so the caller must set the public fields
            // before ShowDialog or these boxes get the defaults.
            numTextBoxKeyHeight.NumValue = m_nDefaultKeyHeight;
            numTextBoxFont.NumValue = m_nFont;
            numTextBoxTitleHeight.NumValue = m_nDefaultTitleHeight;

        }

        /// <summary>
        /// Init color info
        /// </summary>
        private void InitColorInfo()
        {
            ((System.Windows.Forms.Control)(this.labelColor1)).BackColor =
                System.Drawing.Color.FromArgb(m_nBackColor);
            ((System.Windows.Forms.Control)(this.labelColor2)).BackColor =
                System.Drawing.Color.FromArgb(m_nTextColor);
            ((System.Windows.Forms.Control)(this.labelColor3)).BackColor =
                System.Drawing.Color.FromArgb(m_nSubBackColor);
            ((System.Windows.Forms.Control)(this.labelColor4)).BackColor =
                System.Drawing.Color.FromArgb(m_nSubTextColor);
        }

        /// <summary>
        /// Button of OK pressed
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The fields change only here, so the Close path keeps the caller's original values.
            m_nFont = numTextBoxFont.NumValue;
            // ToArgb packs alpha into the top byte, so opaque red round-trips as -65536
            // (0xFFFF0000).
            m_nBackColor = labelColor1.BackColor.ToArgb();
            m_nTextColor = labelColor2.BackColor.ToArgb();
            m_nSubBackColor = labelColor3.BackColor.ToArgb();
            m_nSubTextColor = labelColor4.BackColor.ToArgb();
            m_nDefaultKeyWidth = numTextBoxKeyWidth.NumValue;
            m_nDefaultKeyHeight = numTextBoxKeyHeight.NumValue;
            m_nDefaultTitleHeight = numTextBoxTitleHeight.NumValue;

            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK. The
            // fields above are already written by then.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Pick color 1
        /// </summary>
        private void buttonColor1_Click(object sender, System.EventArgs e)
        {
            // The dialog starts on the swatch's current color, so cancelling it leaves that color
            // as it was.
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = labelColor1.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // Only the swatch changes here; m_nBackColor is not updated until Save is pressed.
                labelColor1.BackColor = colorDialog.Color;
            }

        }

        /// <summary>
        /// Pick color 2
        /// </summary>
        private void buttonColor2_Click(object sender, System.EventArgs e)
        {
            // Same flow as color 1, for labelColor2 (upper text color).
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = labelColor2.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                labelColor2.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Pick color 3
        /// </summary>
        private void buttonColor3_Click(object sender, System.EventArgs e)
        {
            // Same flow, for labelColor3 (lower background color).
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = labelColor3.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                labelColor3.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Pick color 4
        /// </summary>
        private void buttonColor4_Click(object sender, System.EventArgs e)
        {
            // Same flow, for labelColor4 (lower text color).
            System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
            colorDialog.Color = labelColor4.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                labelColor4.BackColor = colorDialog.Color;
            }
        }

        #endregion

    }
}
