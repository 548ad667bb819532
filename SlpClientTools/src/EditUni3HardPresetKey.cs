/*
 * Edits one preset key row in a modal dialog: its key type, numeric data, caption text, size, font
 * and colours, with a live preview of the key. The caller fills the public fields (client, key
 * table, row, settings, table id, base size and base dimensions) between construction and showing
 * the form. Load reads columns 6 to 9 of the row into the controls and fills the size and type
 * combos. Changing the type or the data value runs RefreshDataText, which describes the data in a
 * label and sets the data limits. Font and colour dialogs write straight into the row, while Save
 * copies type, data, caption and size back, and the preview panel redraws from the row and the
 * current controls.
 */
using Teltavik.Slp.UI.WinControls;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Summary description for EditUni3HardPresetKey.
    /// </summary>
    public class EditUni3HardPresetKey : FormEx
    {
        public ArrayList m_aPresetKeyRows = new ArrayList();
        /// <summary>
        /// When false, InitKeySizeCombox leaves out the large entry, so a stored large size then
        /// finds no combo entry and nothing is selected.
        /// </summary>
        public bool m_bCanLarge = true;
        /// <summary>
        /// When false, the medium entry is left out in the same way, and a stored medium size loads
        /// with no selection.
        /// </summary>
        public bool m_bCanMedium = true;

        /// <summary>
        /// Stored size code read from column 6 in Load; it is only used there to pick the initial
        /// size entry.
        /// </summary>
        private int m_nKeySize = 0;

        /// <summary>
        /// Page scale of the preview and multiplier of the caption font size; GetScaling may lower
        /// it below 1 so a wide key fits the panel.
        /// </summary>
        public float m_fScaling = 1.0f;
        private ArrayList m_FontList = new ArrayList();

        /// <summary>
        /// Used for the PLU summary lookup, the operator list, record selection and the database
        /// name in the title, so it must be set before the form loads.
        /// </summary>
        public SlpClient m_SlpClient = null;
        /// <summary>
        /// Holds m_rowKey; every read and write of a key column goes through its numeric and string
        /// accessors by column index.
        /// </summary>
        public SlpDbTable m_tablePresetKeys = null;
        /// <summary>
        /// Source of the key type fields; its Uni7 list is the one filtered for Uni3 use in
        /// InitKeyTypeCombox.
        /// </summary>
        public SlpPresetKeySetup m_PresetKeySettings = null;

        /// <summary>
        /// Key type fields in the same order as comboBoxKeyType's entries, so the combo's
        /// SelectedIndex indexes this list directly.
        /// </summary>
        private ArrayList m_aKeyTypes = new ArrayList();
        /// <summary>
        /// Ids of those fields at matching positions; RefreshDataRow writes the id at the selected
        /// index into column 7.
        /// </summary>
        private ArrayList m_aKeyTypeIndexes = new ArrayList();
        /// <summary>
        /// The key row being edited; font and colour choices are written to it as soon as their
        /// dialogs close, the other values only on Save.
        /// </summary>
        public DataRow m_rowKey = null;

        public SrPresetKbdType m_nKbdType;
        /// <summary>
        /// Set by the caller for a default key: Load clears the caption box, and the key type is
        /// pinned to the first listed entry.
        /// </summary>
        public bool m_bIsDefault = false;
        /// <summary>
        /// Like m_bIsDefault, this pins the key type to the first entry and disables the type
        /// combo.
        /// </summary>
        public bool m_bIsFunctionKey = false;
        /// <summary>
        /// Base key width and height in millimetres for the size in m_nPresetKeySize; the preview
        /// doubles or halves them when another size is chosen.
        /// </summary>
        public float m_fWidth = 0.0f;
        public float m_fHeight = 0.0f;
        /// <summary>
        /// Size code (1 large, 2 medium, 3 small) that m_fWidth and m_fHeight describe; GetScaling
        /// and the preview branch on it, and Save overwrites it with the saved code.
        /// </summary>
        public int m_nPresetKeySize;
        /// <summary>
        /// Category entries, each with a name and a value, listed by InitCategoryCombox.
        /// </summary>
        private ArrayList m_aCategoryList = new ArrayList();
        public const float fKeyGap = 1.8f;
        /// <summary>
        /// Key table being edited; only PresetKeysHardUni3 lets GetScaling shrink the preview, and
        /// the value is also passed to GetTextFont.
        /// </summary>
        public SlpDataTableId m_nTableId;
        /// <summary>
        /// Table holding the records for the selected type's meaning; GetTableMeanings sets it
        /// inside RefreshDataText, and the Select button and the data label use it.
        /// </summary>
        private SlpDataTableId n_tableid;
        /// <summary>
        /// Reference width of a small key in millimetres; GetScaling scales a wider small key down
        /// to it.
        /// </summary>
        private const float nConstWidth = 23f;
        private const float nConstHeight = 22f;

        private System.ComponentModel.IContainer components;
        private Panel panelKeyPreview;
        private TextBox textKeyText;
        private ComboBoxEx comboBoxCategory;
        private NumTextBoxCtrl numTextKeyData;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;
        private ComboBoxEx comboBoxKeySize;
        private LabelTitleEx label3;
        private LabelTitleEx label2;
        private LabelTitleEx labelKeyText;
        private ButtonEx buttonCopyText;
        private ButtonEx buttonSelect;
        private LabelTitleEx label1;
        private ComboBoxEx comboBoxKeyType;
        private LabelTitleEx label6;
        private ButtonEx buttonFont;
        private ButtonEx buttonColor;
        private LabelTitleEx label5;

        /// <summary>
        /// The key data is not read here; the public fields must be set after construction and
        /// before the form is shown, because the Load handler reads them.
        /// </summary>
        public EditUni3HardPresetKey()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //
            // Replace Localized Texts
            //
            ResourceManage.ChangeControlText(Controls);
        }

        /// <summary>
        /// Entries are large, medium and small in that order, with the first two optional, so a
        /// combo position does not identify a size; GetKeySizeIndex maps by caption instead. No
        /// self-service entry is added here, so a stored code 5 selects nothing.
        /// </summary>
        private void InitKeySizeCombox()
        {
            // Clearing first lets the method run again without duplicating entries.
            comboBoxKeySize.Items.Clear();
            if (m_bCanLarge)
            {
                comboBoxKeySize.Items.Add(ResourceManage.GetString("KeyLarge"));
            }
            if (m_bCanMedium)
            {
                comboBoxKeySize.Items.Add(ResourceManage.GetString("KeyMedium"));
            }
            comboBoxKeySize.Items.Add(ResourceManage.GetString("KeySmall"));
            comboBoxKeySize.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the key type list from the Uni7 key type fields, keeping only those marked for
        /// Uni3. With bLinkedCateGory set, a field with no meaning is kept only when its id is 0.
        /// m_aKeyTypes and m_aKeyTypeIndexes are filled in step, so the same index picks a field
        /// and its id.
        /// </summary>
        private void InitKeyTypeCombox(bool bLinkedCateGory)
        {
            m_aKeyTypes.Clear();
            m_aKeyTypeIndexes.Clear();

            int nCurKeyType = 0;
            int nCol = 0;
            nCol = 7;
            // Column 7 of the key row holds the current key type id; if no listed field has that
            // id the combo keeps no selection.
            nCurKeyType = m_tablePresetKeys.GetNumericValue(m_rowKey, nCol);

            // Only the Uni7 field list is read; each field carries its id, name, meaning flag,
            // limits, decimal digits and a Uni3 use flag.
            SlpFieldList fl = m_PresetKeySettings.m_aKeyTypesUni7;

            for (int i = 0; i < fl.m_aFields.Count; i++)
            {
                var field = (SlpField)fl.m_aFields[i];

                // Flag 0 of a key type field holds its meaning, which decides how the data is
                // described, which table Select uses and whether Select is enabled.
                KeyTypeMeaning nMeaningCombox = (KeyTypeMeaning)field.GetFlag(0);
                // In this form the only call, from Load, passes false, so every field marked for
                // Uni3 is listed.
                if (bLinkedCateGory)
                {
                    if (nMeaningCombox != KeyTypeMeaning.None)
                    {
                        if (field.m_bIsUseForUni3)
                        {
                            m_aKeyTypes.Add(field);
                            m_aKeyTypeIndexes.Add(field.m_nId);
                        }
                    }
                    else if (nMeaningCombox == KeyTypeMeaning.None && field.m_nId == 0 && field.m_bIsUseForUni3)
                    {
                        m_aKeyTypes.Add(field);
                        m_aKeyTypeIndexes.Add(field.m_nId);
                    }
                }
                else if (field.m_bIsUseForUni3)
                {
                    m_aKeyTypes.Add(field);
                    m_aKeyTypeIndexes.Add(field.m_nId);
                }
            }

            // The combo is filled from m_aKeyTypes after both lists are complete, so combo
            // positions match list positions.
            comboBoxKeyType.Items.Clear();
            foreach (SlpField field in m_aKeyTypes)
            {
                comboBoxKeyType.Items.Add(field.m_sName);
                if (field.m_nId == nCurKeyType)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged and so runs
                    // RefreshDataText before Load has put the key's data value into the data box.
                    // With duplicate ids, the last match is the one left selected.
                    comboBoxKeyType.SelectedIndex = comboBoxKeyType.Items.Count - 1;
                }
            }
            // Function Key and Default Key can't change key type.
            if (m_bIsDefault || m_bIsFunctionKey)
            {
                // Index 0 is the first listed field whatever its id, so a default or function key
                // shows that type and Save writes that field's id.
                comboBoxKeyType.SelectedIndex = 0;
                comboBoxKeyType.Enabled = false;
            }
        }

        /// <summary>
        /// Selects the category whose value equals the key data in column 8; with no match, or a
        /// duplicate value, the first or last match respectively becomes the selection.
        /// </summary>
        private void InitCategoryCombox()
        {
            int i = 0;
            int nKey = 0;
            nKey = 8;
            // Column 8 is the key data value, the same column Load shows in the data box.
            int nCurData = m_tablePresetKeys.GetNumericValue(m_rowKey, nKey);

            comboBoxCategory.Items.Clear();
            foreach (SlpFieldValue field in m_aCategoryList)
            {
                comboBoxCategory.Items.Add(field.m_sName);
                if (nCurData == field.m_nValue)
                {
                    i = comboBoxCategory.Items.Count - 1;
                }
            }
            // The check only matters for an empty list, where i is still 0 and there is nothing to
            // select.
            if (comboBoxCategory.Items.Count > i)
            {
                comboBoxCategory.SelectedIndex = i;
            }
        }

        #region EditUni3HardPresetKey_Load

        /// <summary>
        /// Runs when the form first shows. An exception is reported in a message box and the later
        /// steps are skipped, which leaves the controls partly filled.
        /// </summary>
        private void EditUni3HardPresetKey_Load(object sender, EventArgs e)
        {
            try
            {
                // Display the font in the button only
                Font font = labelKeyText.Font;
                SlpUtils.ModifyFonts(ref font);
                labelKeyText.Font = font;
                SlpUtils.ModifyFonts(textKeyText);	// add for Unicode

                if (m_bIsDefault)
                {
                    // ReplaceDefaultValue has an empty body, so a default key takes no extra step
                    // here.
                    ReplaceDefaultValue();
                }

                //set y/m_fScaling for this preset kbd based on size
                GetScaling();
                //fill the key size combo
                InitKeySizeCombox();
                //fill the combo based on key type
                InitKeyTypeCombox(false);

                //set the key data value
                //selecting the combo value will set the key data/plu desc/excess desc/category text
                int nCol = 8;
                // This comes after InitKeyTypeCombox, whose selection has already applied the
                // type's limits and decimal digits to the data box.
                numTextKeyData.NumValue = m_tablePresetKeys.GetNumericValue(m_rowKey, nCol);
                //set the key size cob value
                nCol = 6;
                m_nKeySize = m_tablePresetKeys.GetNumericValue(m_rowKey, nCol);

                // Stored size codes are 1 large, 2 medium, 5 self-service and anything else small.
                // IndexOf returns -1 when the matching entry was not added (for example large when
                // m_bCanLarge is false), which leaves the combo with no selection.
                comboBoxKeySize.SelectedIndex = GetKeySizeIndex(m_nKeySize);

                //set the key data text
                nCol = 9;
                string sKeyText = "";
                sKeyText = m_tablePresetKeys.GetStringValue(m_rowKey, nCol);

                if (m_bIsDefault)
                {
                    // A default key starts with an empty caption box; the stored text in column 9
                    // is read but not shown.
                    textKeyText.Text = "";
                    textKeyText.Enabled = true;
                }
                else
                {
                    // For a non-default key the stored caption is split into lines for the
                    // multi-line text box.
                    textKeyText.Lines = EditUni3SelfPreset.ParseKeyText(sKeyText);
                    textKeyText.Enabled = true;
                }

                // The database name is appended to the title; if m_SlpClient is null, the
                // resulting exception lands in the catch below.
                this.Text = this.Text + " - " + m_SlpClient.GetDBName;
            }
            catch (Exception ex)
            {
                // Only the message text is shown, and the form stays open with whatever was filled
                // before the failure.
                MessageBox.Show(ex.Message);
            }
        }

        //Used for Default Key
        private void ReplaceDefaultValue()
        {
        }
        #endregion EditUni3HardPresetKey_Load

        /// <summary>
        /// Maps a stored size code to the combo position by caption text rather than by position,
        /// because the combo only holds the sizes allowed by m_bCanLarge and m_bCanMedium.
        /// </summary>
        private int GetKeySizeIndex(int nValue)
        {
            // Example: with m_bCanLarge false and m_bCanMedium true the combo holds medium then
            // small, so code 2 gives 0, code 1 gives -1 and code 3 gives 1.
            switch (nValue)
            {
                case 1:
                    return comboBoxKeySize.Items.IndexOf(
                            ResourceManage.GetString("KeyLarge"));
                case 2:
                    return comboBoxKeySize.Items.IndexOf(
                            ResourceManage.GetString("KeyMedium"));
                case 5:
                    return comboBoxKeySize.Items.IndexOf(
                            ResourceManage.GetString("Self-Service"));
                default:
                    return comboBoxKeySize.Items.IndexOf(
                            ResourceManage.GetString("KeySmall"));
            }
        }

        /// <summary>
        /// Reverse mapping from the shown caption to the stored size code: large 1, medium 2, small
        /// 3, and any other text, including an empty one, 5. Captions are compared after
        /// localisation, so both overloads must use the same resource keys.
        /// </summary>
        private int GetKeySizeIndex(string sValue)
        {
            // Example: a stored code of 4 loads through the other overload as the small caption
            // and is saved back through this one as 3.
            if (sValue == ResourceManage.GetString("KeyLarge"))
            {
                return 1;
            }
            if (sValue == ResourceManage.GetString("KeyMedium"))
            {
                return 2;
            }
            if (sValue == ResourceManage.GetString("KeySmall"))
            {
                return 3;
            }
            return 5;
        }

        /// <summary>
        /// Shrinks the preview so a key wider than the reference width fits. Only hard Uni3 tables
        /// are scaled; otherwise m_fScaling stays at its current value (1.0 by default). Example:
        /// size 3 with m_fWidth 46 gives 23 / 46 = 0.5.
        /// </summary>
        private void GetScaling()
        {
            // A key no wider than its reference width leaves m_fScaling unchanged, so the preview
            // is drawn at full size.
            if (m_nTableId == SlpDataTableId.PresetKeysHardUni3)
            {
                if (m_nPresetKeySize == 3 && m_fWidth > nConstWidth)
                {
                    m_fScaling = (float)(nConstWidth / m_fWidth);
                }
                // Sizes 1 and 2 share the same reference width; with m_fWidth 98.9 the scale is
                // 49.45 / 98.9 = 0.5.
                if (m_nPresetKeySize == 2 && m_fWidth > 49.449999999999996)
                {
                    m_fScaling = (float)(49.449999999999996 / m_fWidth);
                }
                if (m_nPresetKeySize == 1 && m_fWidth > 49.449999999999996)
                {
                    m_fScaling = (float)(49.449999999999996 / m_fWidth);
                }
            }
        }

        #region comboBoxKeyType_SelectedIndexChanged
        private void comboBoxKeyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshDataText();
        }
        #endregion comboBoxKeyType_SelectedIndexChanged

        /// <summary>
        /// Refresh Data / Text
        /// </summary>
        private void RefreshDataText()
        {
            //refresh the label
            int i = comboBoxKeyType.SelectedIndex;
            // The index is -1 when nothing is selected; the else branch then clears the label and
            // disables both buttons, but leaves the data limits as they were.
            if (i >= 0 && i < m_aKeyTypes.Count)
            {
                var field = (SlpField)m_aKeyTypes[i];
                KeyTypeMeaning nMeaning = (KeyTypeMeaning)field.GetFlag(0);
                // n_tableid is refreshed on each call with a valid selection, so Select queries
                // the table of the type last shown.
                GetTableMeanings(nMeaning, ref n_tableid);
                switch (nMeaning)
                {
                    case KeyTypeMeaning.FixedPLU:
                        // The number in the data box is the PLU number looked up; with no record
                        // both the label and the caption are emptied.
                        var rec = m_SlpClient.GetPluSummary(numTextKeyData.NumValue);
                        if (rec != null)
                        {
                            // PLU keys copy the two description lines into the caption as well, so
                            // changing the data value overwrites any caption typed by hand.
                            labelKeyText.Text = rec.m_sDescLine1 + "\x0d\x0a" + rec.m_sDescLine2;
                            textKeyText.Text = labelKeyText.Text;						// For keytext
                        }
                        else
                        {
                            labelKeyText.Text = "";							// For keytext
                            textKeyText.Text = "";
                        }
                        break;
                    case KeyTypeMeaning.OPERATOR:
                        // Operator keys also overwrite the caption box, with the operator name or
                        // with an empty string when no operator matches.
                        labelKeyText.Text = this.GetOperatorNameByNo(numTextKeyData.NumValue);	// For Keytext
                        textKeyText.Text = labelKeyText.Text;
                        break;
                    case KeyTypeMeaning.LinkedCat:
                    case KeyTypeMeaning.Preset:
                    case KeyTypeMeaning.ProdEntry:
                    case KeyTypeMeaning.AuxFunc:
                        // These types only label the data, as the table's name followed by " #12"
                        // for data 12; the caption box keeps what was typed.
                        labelKeyText.Text = string.Format("{0} #{1}", SlpUtils.GetSlpDataTableName(n_tableid), numTextKeyData.NumValue);
                        break;
                    case KeyTypeMeaning.CAT_LIST:
                    case KeyTypeMeaning.TEXT_EDIT:
                        // Category and text-edit types refill the category combo and clear the
                        // label; the combo's visibility is not changed here.
                        InitCategoryCombox();
                        labelKeyText.Text = "";
                        break;
                    default:
                        // For other meanings a displayed field shows its name and the data value
                        // formatted with the field's decimal digits; a hidden one shows its name
                        // only.
                        if (field.m_bIsDisplay)
                        {
                            labelKeyText.Text = field.m_sName + " " + SlpConvert.Int2String(numTextKeyData.NumValue, field.m_nDecPtDigits);
                        }
                        else
                        {
                            labelKeyText.Text = field.m_sName;
                        }
                        break;
                }

                // Copy Text is available for every valid type, including types whose data is
                // hidden.
                buttonCopyText.Enabled = true;
                // Select is enabled only for meaning values 1 to 6 and 11 to 31, which rely on the
                // numeric order of KeyTypeMeaning.
                if (((int)nMeaning >= 1 && (int)nMeaning <= 6) || (((int)nMeaning >= 11 && (int)nMeaning <= 31)))
                {
                    buttonSelect.Enabled = true;
                }
                else
                {
                    buttonSelect.Enabled = false;
                }
                // Limits and decimal digits come from the key type field, so each type change
                // re-validates the data entry range.
                numTextKeyData.MaximumValue = (int)field.m_nMaxValue;
                numTextKeyData.MinimumValue = (int)field.m_nMinValue;
                numTextKeyData.DecPtDigits = field.m_nDecPtDigits;
                // A type that hides its data also disables the data box, and RefreshDataRow then
                // saves 0 as its data.
                numTextKeyData.Enabled = field.m_bIsDisplay;
            }
            else
            {
                labelKeyText.Text = "";
                buttonCopyText.Enabled = false;
                buttonSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Select the corresponding Data / Text
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            int i = comboBoxKeyType.SelectedIndex;
            if (i >= 0 && i < m_aKeyTypes.Count)
            {
                int nRecNo = 0;
                KeyTypeMeaning nMeaning = (KeyTypeMeaning)((SlpField)m_aKeyTypes[i]).GetFlag(0);
                // The selector starts from the current data value, and only an ERR_OK result
                // replaces it; n_tableid comes from the last RefreshDataText run.
                if (ClientUtils.SelectRecNoFromTable(m_SlpClient, n_tableid,
                        numTextKeyData.NumValue, out nRecNo) == SlpErrCode.ERR_OK)
                {
                    numTextKeyData.NumValue = nRecNo;
                }
            }
        }

        /// <summary>
        /// When the category combo is shown its text wins; otherwise an empty label falls back to
        /// the key type name.
        /// </summary>
        private void buttonCopyText_Click(object sender, EventArgs e)
        {
            if (comboBoxCategory.Visible)
            {
                textKeyText.Text = comboBoxCategory.Text;
            }
            else
            {
                // Trim makes a label of only spaces count as empty too.
                if (labelKeyText.Text.Trim() == "")
                {
                    textKeyText.Text = comboBoxKeyType.Text;
                }
                else
                {
                    textKeyText.Text = labelKeyText.Text;
                }
            }
        }

        /// <summary>
        /// Looks up an operator name by number in column 1 of the operator table; a read failure or
        /// no match both return an empty string.
        /// </summary>
        private string GetOperatorNameByNo(int nIndex)
        {
            ArrayList aResult;

            string grade = "";
            // Each call reads the whole operator table; for operator keys RefreshDataText calls
            // this on every data change.
            SlpErrCode errCode = m_SlpClient.GetAllRecords(SlpDataTableId.OperatorName, null, out aResult);
            if (errCode != SlpErrCode.ERR_OK)
            {
                return "";
            }
            foreach (ArrayList fields in aResult)
            {
                // Each record is a list of column values; column 0 is cast to int, so it must hold
                // a boxed int, and the first match wins.
                if ((int)fields[0] == nIndex)
                {
                    grade = fields[1].ToString();
                    break;
                }
            }

            return grade;
        }

        #region comboBoxKeySize_SelectedIndexChanged
        private void comboBoxKeySize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Redraw only; the chosen size is read from the combo text when painting and written
            // to the row only on Save.
            panelKeyPreview.Invalidate();
        }
        #endregion comboBoxKeySize_SelectedIndexChanged

        /// <summary>
        /// Set button style
        /// </summary>
        private void buttonFont_Click(object sender, EventArgs e)
        {
            DoSelectFont(m_rowKey);
            panelKeyPreview.Invalidate();
        }

        private void DoSelectFont(DataRow row)
        {
            // The dialog starts from the row's text colour in column 5 and its font at scale 1.0,
            // so it shows real point sizes rather than the preview's scaled ones.
            FontDialog dlg = new FontDialog();
            dlg.Color = Color.FromArgb(m_tablePresetKeys.GetNumericValue(row,
                5));
            dlg.ShowColor = true;

            dlg.Font = EditUni3SelfPreset.GetTextFont(m_tablePresetKeys, row, 1.0f);
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                // On cancel the row is left untouched.
                return;
            }

            // Columns written are 5 text colour, 12 face name, 10 size, 11 charset and 13 style
            // bits; GetTextFont reads the same columns back.
            m_tablePresetKeys.SetValue(row, 5, dlg.Color.ToArgb());
            m_tablePresetKeys.SetValue(row, 12, dlg.Font.Name);
            // Size is stored in tenths of a point and truncated, so 9.75 pt is saved as 97.
            m_tablePresetKeys.SetValue(row, 10, (int)(dlg.Font.Size * 10));
            m_tablePresetKeys.SetValue(row, 11, (int)dlg.Font.GdiCharSet);
            // font attr is bit - mapped
            int att = 0;
            // Example: bold and italic give 1 + 256 = 257.
            if (dlg.Font.Bold)
            {
                att += 1;
            }
            if (dlg.Font.Strikeout)
            {
                att += 16;
            }
            if (dlg.Font.Italic)
            {
                att += 256;
            }
            if (dlg.Font.Underline)
            {
                att += 4096;
            }

            m_tablePresetKeys.SetValue(row, 13, att);

            panelKeyPreview.Invalidate();
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            DoSelectColor(m_rowKey);
            panelKeyPreview.Invalidate();			// Force repaint
        }

        private void DoSelectColor(DataRow row)
        {
            ColorDialog dlg = new ColorDialog();
            // A new array of 16 zeros fills the custom colour slots on each opening, so custom
            // colours are not kept between openings.
            dlg.CustomColors = new int[16];
            dlg.Color = Color.FromArgb(m_tablePresetKeys.GetNumericValue(row,
                4));

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Column 4 is the key background that the preview fills.
            m_tablePresetKeys.SetValue(row, 4,
                    dlg.Color.ToArgb());

            panelKeyPreview.Invalidate();			// Force repaint
        }

        #region buttonOK_Click
        /// <summary>
        /// DialogResult is set before RefreshDataRow, so the row is written while the dialog is
        /// already marked as OK; an exception in the write leaves the result as OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no type selected the first one is forced, so the row gets a listed id.
            if (comboBoxKeyType.SelectedIndex < 0)
            {
                comboBoxKeyType.SelectedIndex = 0;
            }

            // On a modal dialog, assigning DialogResult closes the form only after this handler
            // returns, so RefreshDataRow still runs first.
            DialogResult = DialogResult.OK;

            RefreshDataRow();
        }

        /// <summary>
        /// Writes type (column 7), data (8), caption (9) and size (6) back to the key row. Types
        /// without displayed data store 0 as their data.
        /// </summary>
        private void RefreshDataRow()
        {
            if (comboBoxKeyType.SelectedIndex < 0)
            {
                comboBoxKeyType.SelectedIndex = 0;
            }

            int nKeyType = 0;
            int nKeyText = 0;
            int nKeyWidth = 0;
            int nKeyData = 0;
            nKeyType = 7;
            nKeyText = 9;
            nKeyWidth = 6;
            nKeyData = 8;

            int i = comboBoxKeyType.SelectedIndex;
            if (i >= 0 && i < m_aKeyTypeIndexes.Count)
            {
                // The stored value is the field id, not the combo position, so list order does not
                // affect saved data.
                m_tablePresetKeys.SetValue(m_rowKey, nKeyType, (int)m_aKeyTypeIndexes[i]);

                if (((SlpField)m_aKeyTypes[i]).m_bIsDisplay)
                {
                    int nKeyDataValue = numTextKeyData.NumValue;
                    m_tablePresetKeys.SetValue(m_rowKey, nKeyData, nKeyDataValue);
                }
                else
                {
                    m_tablePresetKeys.SetValue(m_rowKey, nKeyData, 0);
                }
            }

            string[] linesKey = textKeyText.Lines;

            string tempKey = "";
            bool b = true;

            // The first line is kept even when empty; later empty lines are dropped and the rest
            // are joined with a single line feed, so "A", "", "B" saves as "A\nB".
            foreach (string line in linesKey)
            {
                if (b)
                {
                    tempKey += line;
                    b = false;
                }
                else if (line != "") tempKey = tempKey + "\n" + line;
            }


            // Column 9 receives the joined caption; Load splits it again through ParseKeyText.
            m_tablePresetKeys.SetValue(m_rowKey, nKeyText, tempKey);

            int nWidth = 0;
            // The size is read from the combo caption, so the code saved depends on the localised
            // text matching a resource string.
            nWidth = GetKeySizeIndex(comboBoxKeySize.Text);
            m_tablePresetKeys.SetValue(m_rowKey, nKeyWidth, nWidth);

            // The saved size code becomes the new base size, which changes how the next preview
            // resizes the key.
            m_nPresetKeySize = nWidth;
        }

        /// <summary>
        /// Maps a key meaning to the table that holds its records; meanings not listed fall back to
        /// the PLU table.
        /// </summary>
        private void GetTableMeanings(KeyTypeMeaning keyMeaning, ref SlpDataTableId tableid)
        {
            // The result comes back through the ref parameter; every case, including the default,
            // assigns it, so the caller's earlier value is replaced.
            switch (keyMeaning)
            {
                case KeyTypeMeaning.FixedPLU:
                    tableid = SlpDataTableId.PluName;
                    break;
                case KeyTypeMeaning.OPERATOR:
                    tableid = SlpDataTableId.OperatorName;
                    break;
                case KeyTypeMeaning.LinkedCat:
                    tableid = SlpDataTableId.PluGroup1;
                    break;
                case KeyTypeMeaning.Preset:
                    tableid = SlpDataTableId.PresetKeys;
                    break;
                case KeyTypeMeaning.ProdEntry:
                    tableid = SlpDataTableId.PresetKeysSoftUni7;
                    break;
                case KeyTypeMeaning.AuxFunc:
                    tableid = SlpDataTableId.PresetKeysUni3Auxfunc;
                    break;
                case KeyTypeMeaning.SmallGroup:
                    tableid = SlpDataTableId.PluGroup7;
                    break;
                case KeyTypeMeaning.MiddGroup:
                    tableid = SlpDataTableId.PluGroup8;
                    break;
                case KeyTypeMeaning.LargeGroup:
                    tableid = SlpDataTableId.PluGroup9;
                    break;
                case KeyTypeMeaning.GiftGroup:
                    tableid = SlpDataTableId.PluGroup10;
                    break;
                case KeyTypeMeaning.FlashSystemMessage:
                    tableid = SlpDataTableId.FlashMessages;
                    break;
                case KeyTypeMeaning.ItemCodeGroup:
                    tableid = SlpDataTableId.UserSettings;
                    break;
                case KeyTypeMeaning.FixedTare:
                    tableid = SlpDataTableId.TarePrinter1;
                    break;
                case KeyTypeMeaning.FunctionKey:
                    tableid = SlpDataTableId.Uni3Functions;
                    break;
                case KeyTypeMeaning.RemotePrinter:
                    tableid = SlpDataTableId.TareRemotePrinter;
                    break;
                case KeyTypeMeaning.RemoteDisplay:
                    tableid = SlpDataTableId.TareRemoteDisplay;
                    break;
                case KeyTypeMeaning.PrinterSelect:
                    tableid = SlpDataTableId.PrinterMaster;
                    break;
                case KeyTypeMeaning.MsgConfigureGroup:
                    tableid = SlpDataTableId.MessageConfigureGroupUni3;
                    break;
                case KeyTypeMeaning.OperationCode:
                    tableid = SlpDataTableId.OperationCode;
                    break;
                case KeyTypeMeaning.ExternalReadingMethod:
                    tableid = SlpDataTableId.ExternalReadingMethods;
                    break;
                case KeyTypeMeaning.IngredientGroup:
                    tableid = SlpDataTableId.Ingredients;
                    break;
                case KeyTypeMeaning.TraceabilityGroup:
                    tableid = SlpDataTableId.Traceability;
                    break;
                case KeyTypeMeaning.NutritionGroup:
                    tableid = SlpDataTableId.NutritionFacts;
                    break;
                case KeyTypeMeaning.LabelFormat:
                    tableid = SlpDataTableId.LabelFormats;
                    break;
                case KeyTypeMeaning.Discount:
                    tableid = SlpDataTableId.Discounts;
                    break;
                case KeyTypeMeaning.CustomerGroup:
                    tableid = SlpDataTableId.Customers;
                    break;
                case KeyTypeMeaning.StoreGroup:
                    tableid = SlpDataTableId.Stores;
                    break;
                default:
                    tableid = SlpDataTableId.PluName;
                    break;
            }
        }
        #endregion buttonOK_Click

        #region panelKeyPreview_Paint
        /// <summary>
        /// Draws in millimetres scaled by m_fScaling, so m_fWidth and m_fHeight are taken as
        /// millimetres of the base key.
        /// </summary>
        private void panelKeyPreview_Paint(object sender, PaintEventArgs e)
        {
            // With millimetres as the page unit and a page scale of m_fScaling, a key 23 mm wide
            // at scale 0.5 covers 11.5 mm of screen.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            e.Graphics.PageScale = m_fScaling;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            RectangleF r;
            r = new RectangleF(0, 0, m_fWidth, m_fHeight);

            //Size of management
            int nKeySize = GetKeySizeIndex(comboBoxKeySize.Text);
            // The chosen size is compared with the base size the dimensions describe. A small base
            // shown large doubles both sides (23 x 22 becomes 46 x 44), a medium base shown large
            // doubles the height, and a large base shown small halves both. Matching sizes and
            // code 5 keep the base rectangle.
            switch (nKeySize)
            {
                case 1:
                    if (m_nPresetKeySize == 3)
                    {
                        r.Width = m_fWidth * 2;
                        r.Height = m_fHeight * 2;
                    }
                    else if (m_nPresetKeySize == 2)
                    {
                        r.Height = m_fHeight * 2;
                    }
                    break;
                case 2:
                    if (m_nPresetKeySize == 3)
                    {
                        r.Width = m_fWidth * 2;
                    }
                    else if (m_nPresetKeySize == 1)
                    {
                        r.Height = m_fHeight / 2;
                    }
                    break;
                case 3:
                    if (m_nPresetKeySize == 2)
                    {
                        r.Width = m_fWidth / 2;
                    }
                    else if (m_nPresetKeySize == 1)
                    {
                        r.Width = m_fWidth / 2;
                        r.Height = m_fHeight / 2;
                    }
                    break;
            }

            // Column 4 holds the background colour and column 5 the text colour, both as ARGB
            // integers written by the colour and font dialogs.
            Brush bgbrush = new SolidBrush(Color.FromArgb(
                m_tablePresetKeys.GetNumericValue(m_rowKey, 4)));
            // fKeyGap is used as the corner radius here; a key narrower or lower than twice this
            // value gives overlapping corner arcs.
            DrawRoundedRect(e.Graphics, bgbrush, 0, 0, r.Width, r.Height, EditUni3HardPresetKey.fKeyGap);

            // The text colour comes from column 5, which DoSelectFont writes.
            Brush textbrush = new SolidBrush(Color.FromArgb(
                m_tablePresetKeys.GetNumericValue(m_rowKey, 5)));

            // The caption comes from the text box, not the row, so unsaved edits show in the
            // preview.
            string sKeyText = textKeyText.Text;

            // The font size is multiplied by m_fScaling, the same factor that is used as the page
            // scale.
            Font font = GetTextFont(m_tablePresetKeys, m_rowKey, m_fScaling, m_nTableId);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;
            // The text is centred both ways inside r and wraps within its width.
            e.Graphics.DrawString(sKeyText, font, textbrush, r, drawFormat);
            // A new font is built on each paint, so it is disposed here once drawn.
            font.Dispose();
            // Disposing the event args ends this handler's use of them; nothing after this line
            // may touch e.Graphics.
            e.Dispose();
        }

        //Render function
        public static void DrawRoundedRect(Graphics graphics, Brush brush, float fX, float fY
                , float fWidth, float fHeight, float fRadius)
        {
            // The path runs clockwise from the top-left corner: arc, top edge, top-right arc,
            // right edge, bottom-right arc, bottom edge, bottom-left arc, then closes back along
            // the left edge.
            float diameter = fRadius * 2.0F;
            // Each AddArc takes the bounding square of a circle of the given diameter, a start
            // angle and a sweep in degrees; 180 plus 90 is the top-left quarter.
            GraphicsPath path = new GraphicsPath();
            path.StartFigure();
            path.AddArc(fX, fY, diameter, diameter, 180, 90);
            path.AddLine(diameter, fY, fX + fWidth - fRadius, fY);
            path.AddArc(fX + fWidth - diameter, fY, diameter, diameter, 270, 90);
            path.AddLine(fX + fWidth, fY + fRadius, fX + fWidth, fY + fHeight - fRadius);
            path.AddArc(fX + fWidth - diameter, fY + fHeight - diameter, diameter, diameter, 0, 90);
            path.AddLine(fX + fWidth - fRadius, fY + fHeight, fX + fRadius, fY + fHeight);
            path.AddArc(fX, fY + fHeight - diameter, diameter, diameter, 90, 90);
            path.CloseFigure();
            // The shape is only filled; no outline is drawn.
            graphics.FillPath(brush, path);
        }

        /// <summary>
        /// Builds the caption font from the key row: column 10 size in tenths of a point, 11 GDI
        /// charset, 12 face name, 13 style bits. A stored size of 0 falls back to 140, which is 14
        /// pt; with fScaling 0.5 that gives 7 pt.
        /// </summary>
        public static Font GetTextFont(SlpDbTable tableKeys, DataRow row
                , float fScaling, SlpDataTableId m_nTableId)
        {
            int nFontSize = tableKeys.GetNumericValue(row, 10);
            if (nFontSize == 0)
            {
                nFontSize = 140;
            }
            int att = tableKeys.GetNumericValue(row, 13);
            FontStyle fontStyle;
            // Bit values match those written by DoSelectFont: 1 bold, 16 strikeout, 256 italic,
            // 4096 underline.
            if ((att & 1) == 1)//Bold
            {
                fontStyle = FontStyle.Bold;
            }
            else
            {
                fontStyle = FontStyle.Regular;
            }
            if ((att & 16) == 16)//Strikeout
            {
                fontStyle |= FontStyle.Strikeout;
            }
            if ((att & 256) == 256)//Italic
            {
                fontStyle |= FontStyle.Italic;
            }
            if ((att & 4096) == 4096)//Underline
            {
                fontStyle |= FontStyle.Underline;
            }
            // The charset in column 11 is cast to a byte, so only its low eight bits reach the
            // font.
            byte nCharSet =
                    (byte)tableKeys.GetNumericValue(row,
                    11);

            string fontName = tableKeys.GetStringValue(row, 12);
            // An empty face name is replaced only for the Traditional Chinese country versions or
            // a customer code of CHINESE; otherwise the empty name is passed to the Font
            // constructor unchanged.
            if (fontName == "")
            {
                if (SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SlpCountryVersionChT ||
                    SlpApp.theApp.theSetup.m_GeneralSettings.m_nCountryVersion == SlpCountryVersion.SlpCountryVersionChTW ||
                    SlpApp.theApp.theSetup.m_GeneralSettings.m_sCustomerCode.ToUpper() == "CHINESE")
                {
                    fontName = "MingLiU_HKSCS-ExtB";
                }
            }

            // The size is given in points: stored 97 at scale 1.0 gives 9.7 pt.
            return new Font(fontName, fScaling * nFontSize / 10, fontStyle,
                    GraphicsUnit.Point, nCharSet);
        }

        /// <summary>
        /// Converting the text resets the caret, so it is restored afterwards; assigning Text
        /// raises this handler again, which stops once the text no longer changes.
        /// </summary>
        private void textKeyText_TextChanged(object sender, EventArgs e)
        {
            string sText = textKeyText.Text;
            string sTemp = sText;
            int nCaretPos = textKeyText.SelectionStart;

            SlpConvert.ConvertToBig5(ref sText);

            if (sText != sTemp)
            {
                //replace with converted (or removed) characters
                textKeyText.Text = sText;
                textKeyText.SelectionStart = nCaretPos;		//position caret at same point
            }

            // Each caption change redraws the preview with the new text.
            panelKeyPreview.Invalidate();
        }
        #endregion panelKeyPreview_Paint

        #region numNumber_ValueChanged
        private void numTextKeyData_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            // Any change to the data value refreshes the label, and for PLU and operator types the
            // caption box as well.
            RefreshDataText();
        }
        #endregion numNumber_ValueChanged

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is not assigned in InitializeComponent, so the null check is what
                // lets disposal go ahead.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the handlers for paint, text and value changes, combo
        /// selections, button clicks and Load. buttonCancel closes through its DialogResult, while
        /// buttonOK relies on its click handler. numTextKeyData and the hidden comboBoxCategory
        /// share one location.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                    new System.ComponentModel.ComponentResourceManager(
                    typeof(EditUni3HardPresetKey));
            this.panelKeyPreview = new System.Windows.Forms.Panel();
            this.textKeyText = new System.Windows.Forms.TextBox();
            this.comboBoxCategory = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.numTextKeyData = new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonCancel = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.comboBoxKeySize = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label3 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.label2 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelKeyText = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonCopyText = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonSelect = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label1 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.comboBoxKeyType = new Teltavik.Slp.UI.WinControls.ComboBoxEx();
            this.label6 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonFont = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.buttonColor = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.label5 = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.SuspendLayout();
            // 
            // panelKeyPreview
            // 
            this.panelKeyPreview.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelKeyPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelKeyPreview.Location = new System.Drawing.Point(330, 336);
            this.panelKeyPreview.Name = "panelKeyPreview";
            this.panelKeyPreview.Size = new System.Drawing.Size(212, 172);
            this.panelKeyPreview.TabIndex = 65;
            this.panelKeyPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelKeyPreview_Paint);
            // 
            // textKeyText
            // 
            this.textKeyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.textKeyText.Location = new System.Drawing.Point(102, 117);
            this.textKeyText.Multiline = true;
            this.textKeyText.Name = "textKeyText";
            this.textKeyText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textKeyText.Size = new System.Drawing.Size(227, 74);
            this.textKeyText.TabIndex = 64;
            this.textKeyText.TextChanged += new System.EventHandler(this.textKeyText_TextChanged);
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxCategory.ItemHeight = 15;
            this.comboBoxCategory.Location = new System.Drawing.Point(102, 46);
            this.comboBoxCategory.MaxDropDownItems = 40;
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(140, 23);
            this.comboBoxCategory.TabIndex = 62;
            this.comboBoxCategory.Visible = false;
            // 
            // numTextKeyData
            // 
            this.numTextKeyData.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.numTextKeyData.Location = new System.Drawing.Point(102, 46);
            this.numTextKeyData.Name = "numTextKeyData";
            this.numTextKeyData.Size = new System.Drawing.Size(76, 22);
            this.numTextKeyData.TabIndex = 61;
            this.numTextKeyData.ValueChanged += new Teltavik.Slp.SlpClientTools.NumTextBoxCtrl.ValueChangedDelegate(this.numTextKeyData_ValueChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Save;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(223, 521);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 30);
            this.buttonOK.TabIndex = 59;
            this.buttonOK.Text = "Save";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.BackImage = null;
            this.buttonCancel.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Cancel;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(291, 521);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(62, 30);
            this.buttonCancel.TabIndex = 60;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // comboBoxKeySize
            // 
            this.comboBoxKeySize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxKeySize.ItemHeight = 15;
            this.comboBoxKeySize.Location = new System.Drawing.Point(102, 213);
            this.comboBoxKeySize.Name = "comboBoxKeySize";
            this.comboBoxKeySize.Size = new System.Drawing.Size(95, 23);
            this.comboBoxKeySize.TabIndex = 53;
            this.comboBoxKeySize.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeySize_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(8, 213);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 22);
            this.label3.TabIndex = 54;
            this.label3.Text = "Key Size";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(8, 121);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 30);
            this.label2.TabIndex = 52;
            this.label2.Text = "Key Text";
            // 
            // labelKeyText
            // 
            this.labelKeyText.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelKeyText.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelKeyText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelKeyText.Location = new System.Drawing.Point(102, 75);
            this.labelKeyText.Name = "labelKeyText";
            this.labelKeyText.Size = new System.Drawing.Size(230, 34);
            this.labelKeyText.TabIndex = 51;
            // 
            // buttonCopyText
            // 
            this.buttonCopyText.BackImage = null;
            this.buttonCopyText.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.CopyText;
            this.buttonCopyText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonCopyText.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyText.Image")));
            this.buttonCopyText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCopyText.Location = new System.Drawing.Point(326, 42);
            this.buttonCopyText.Name = "buttonCopyText";
            this.buttonCopyText.Size = new System.Drawing.Size(62, 30);
            this.buttonCopyText.TabIndex = 49;
            this.buttonCopyText.Tag = "0";
            this.buttonCopyText.Text = "Copy &Text";
            this.buttonCopyText.UseVisualStyleBackColor = false;
            this.buttonCopyText.Click += new System.EventHandler(this.buttonCopyText_Click);
            // 
            // buttonSelect
            // 
            this.buttonSelect.BackImage = null;
            this.buttonSelect.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Select;
            this.buttonSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonSelect.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelect.Image")));
            this.buttonSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSelect.Location = new System.Drawing.Point(254, 42);
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.Size = new System.Drawing.Size(62, 30);
            this.buttonSelect.TabIndex = 47;
            this.buttonSelect.Tag = "0";
            this.buttonSelect.Text = "Select...";
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(8, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 20);
            this.label1.TabIndex = 46;
            this.label1.Text = "Key Data";
            // 
            // comboBoxKeyType
            // 
            this.comboBoxKeyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKeyType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.comboBoxKeyType.ItemHeight = 15;
            this.comboBoxKeyType.Location = new System.Drawing.Point(102, 14);
            this.comboBoxKeyType.MaxDropDownItems = 30;
            this.comboBoxKeyType.Name = "comboBoxKeyType";
            this.comboBoxKeyType.Size = new System.Drawing.Size(140, 23);
            this.comboBoxKeyType.TabIndex = 44;
            this.comboBoxKeyType.SelectedIndexChanged += new System.EventHandler(this.comboBoxKeyType_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label6.Location = new System.Drawing.Point(8, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(86, 21);
            this.label6.TabIndex = 45;
            this.label6.Text = "Key Type";
            // 
            // buttonFont
            // 
            this.buttonFont.BackImage = null;
            this.buttonFont.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Font;
            this.buttonFont.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonFont.Image = ((System.Drawing.Image)(resources.GetObject("buttonFont.Image")));
            this.buttonFont.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFont.Location = new System.Drawing.Point(326, 273);
            this.buttonFont.Name = "buttonFont";
            this.buttonFont.Size = new System.Drawing.Size(62, 30);
            this.buttonFont.TabIndex = 48;
            this.buttonFont.Tag = "0";
            this.buttonFont.Text = "Font...";
            this.buttonFont.UseVisualStyleBackColor = false;
            this.buttonFont.Click += new System.EventHandler(this.buttonFont_Click);
            // 
            // buttonColor
            // 
            this.buttonColor.BackImage = null;
            this.buttonColor.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.Color;
            this.buttonColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonColor.Image = ((System.Drawing.Image)(resources.GetObject("buttonColor.Image")));
            this.buttonColor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonColor.Location = new System.Drawing.Point(394, 273);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(62, 30);
            this.buttonColor.TabIndex = 50;
            this.buttonColor.Tag = "0";
            this.buttonColor.Text = "Color...";
            this.buttonColor.UseVisualStyleBackColor = false;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(330, 312);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 16);
            this.label5.TabIndex = 63;
            this.label5.Text = "Preview";
            // 
            // EditUni3HardPresetKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(572, 563);
            this.Controls.Add(this.panelKeyPreview);
            this.Controls.Add(this.textKeyText);
            this.Controls.Add(this.comboBoxCategory);
            this.Controls.Add(this.numTextKeyData);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.comboBoxKeySize);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelKeyText);
            this.Controls.Add(this.buttonCopyText);
            this.Controls.Add(this.buttonSelect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxKeyType);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonFont);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.label5);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditUni3HardPresetKey";
            this.ShowInTaskbar = false;
            this.Text = "Edit Preset Key";
            this.Load += new System.EventHandler(this.EditUni3HardPresetKey_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
