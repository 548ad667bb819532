/*
 * Edits one preset-layout key row in a modal dialog. On Load it reads the row's numbered columns
 * (position, key type, data, text, image, colors, sizes, layout key id, auto-key flag) into the
 * controls, using flags to pick which key-type list and which image table apply. While the user
 * edits, handlers re-derive the key text preview, the title height and the numeric limits, and
 * record in m_bCanSave whether position and size still fit the location. Save checks the values
 * and a duplicate layout key id, then writes the controls back into m_CurrentRow. On any other
 * close, the control values are first written into a snapshot row so that a real change can be
 * detected and the user asked whether to save.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Utils;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
	/// <summary>
    /// Summary description for EditNet4PresetLayoutKey.
	/// </summary>
	public partial class  EditNet4PresetLayoutKey : UI.WinControls.FormEx
    {
        #region Fields

        /// <summary>
        /// Controls created, placed and wired to the handlers below by InitializeComponent; the
        /// numbered label names carry no meaning, and their captions come from the Text set there.
        /// </summary>
        private UI.WinControls.ButtonEx buttonOK;
        private UI.WinControls.ButtonEx buttonCancel;
        private UI.WinControls.LabelTitleEx label7;
        private UI.WinControls.LabelTitleEx label5;
        private UI.WinControls.ComboBoxEx comboBoxKeyShape;
        private UI.WinControls.LabelTitleEx label3;
        private UI.WinControls.ComboBoxEx comboBoxKeyType;
        private UI.WinControls.LabelTitleEx label6;
        private UI.WinControls.LabelTitleEx label13;
        private UI.WinControls.LabelTitleEx label14;
        private UI.WinControls.LabelTitleEx label15;
        private NumTextBoxCtrl numTextBoxKeyPositionX;
        private NumTextBoxCtrl numTextBoxKeyPositionY;
        private UI.WinControls.LabelTitleEx label16;
        private NumTextBoxCtrl numTextBoxKeyWidth;
        private UI.WinControls.LabelTitleEx label17;
        private NumTextBoxCtrl numTextBoxKeyHeight;
        private UI.WinControls.LabelTitleEx label18;
        private UI.WinControls.LabelTitleEx label19;
        private UI.WinControls.LabelTitleEx label20;
        private NumTextBoxCtrl numTextBoxTitleHeight;
        private UI.WinControls.LabelTitleEx label21;
        private UI.WinControls.LabelTitleEx label22;
        private UI.WinControls.LabelTitleEx label23;
        private NumTextBoxCtrl numTextBoxSubKeyFont;
        private UI.WinControls.LabelTitleEx label8;
        private UI.WinControls.LabelTitleEx label9;
        private UI.WinControls.LabelTitleEx labelColor1;
        private UI.WinControls.ButtonEx buttonColor1;
        private UI.WinControls.LabelTitleEx labelColor2;
        private UI.WinControls.ButtonEx buttonColor2;
        private UI.WinControls.LabelTitleEx labelColor3;
        private UI.WinControls.ButtonEx buttonColor3;
        private UI.WinControls.LabelTitleEx labelColor4;
        private UI.WinControls.ButtonEx buttonColor4;
        private NumTextBoxCtrl numTextBoxFont;
        private UI.WinControls.LabelTitleEx label10;
        private NumTextBoxCtrl numTextBoxMaxLines;
        private NumTextBoxCtrl numTextBoxLayoutKeyId;
        private UI.WinControls.LabelTitleEx label24;
        private CheckBox checkBoxAvailAutoKey;
        private NumTextBoxCtrl numTextBoxSubData;
        private UI.WinControls.LabelTitleEx label11;
        private NumTextBoxCtrl numTextKeyData;
        private UI.WinControls.LabelTitleEx labelKeyText;
        private UI.WinControls.ButtonEx buttonCopyText;
        private UI.WinControls.ButtonEx buttonSelect;
        private UI.WinControls.LabelTitleEx label1;
        private UI.WinControls.LabelTitleEx label2;
        private Panel panel1;
        private TextBox textKeyText;
        private UI.WinControls.ComboBoxEx comboBoxImageId;
        private UI.WinControls.LabelTitleEx label4;
        private UI.WinControls.ButtonEx buttonSearch;
        private PictureBox pictureBoxImage;
        private UI.WinControls.ButtonEx buttonEditImage;

        /// <summary>
        /// Public fields from here to m_bKeyButtonStyle are assigned by whoever opens the dialog;
        /// Load reads m_CurrentRow and m_tablePresetDefLayout at once, so both must be set before
        /// the form is shown.
        /// </summary>
        public SlpClient m_slpClient;
        /// <summary>
        /// The three flags choose the branches below, and all default to true. InitKeyType tests
        /// m_bIsUni9 first while the image code tests m_bIsUni8 first, so with the defaults the key
        /// types come from the Uni9 list and the images from the Uni8 table.
        /// </summary>
        public bool m_bIsUni9 = true;
        public bool m_bIsUni8 = true;
        public bool m_bIsUni10 = true;
        /// <summary>
        /// The row being edited. It is written only by SaveData, so until Save or a confirmed close
        /// it keeps the values it had when the dialog opened.
        /// </summary>
        public DataRow m_CurrentRow;
        /// <summary>
        /// The raw DataTable behind m_tablePresetDefLayout; CheckBeforeSave and GetNextLayoutKeyId
        /// run their column-name Select filters against it.
        /// </summary>
        public DataTable m_datatablePresetDefLayout;
        public SlpDbTable m_tablePresetDefLayout;
        /// <summary>
        /// Copies of the stored key width and height (columns 10 and 11), taken in InitOthers.
        /// </summary>
        public int m_nPresetKeyWidth;
        public int m_nPresetKeyHeight;
        /// <summary>
        /// Pixels per grid unit. Position, width and height are edited in grid units and multiplied
        /// by these values, e.g. a key width of 20 units spans 60 pixels.
        /// </summary>
        public int m_nDotGridWidth = 3;
        public int m_nDotGridHeight = 3;
        /// <summary>
        /// Only its m_bIsFirstFlag is used here: while it is true, choosing an image or key type
        /// recomputes the title height. SaveData sets it to false, so a key that has been saved
        /// keeps its title height.
        /// </summary>
        public Net4PresetKeyPanel m_SelectCtrl;
        /// <summary>
        /// Location and group that GetNextLayoutKeyId searches when the dialog proposes a new
        /// layout key id.
        /// </summary>
        public Net4PresetLocNo m_nSelectLocation;
        public int m_nSelectGroup;
        /// <summary>
        /// Copied from the selected key type in RefreshDataText; it decides whether the title
        /// height is fitted to the key or restored from the row.
        /// </summary>
        public bool m_bKeyButtonStyle = true;

        private const int m_nPluKeyTypeIndex = 1;
        /// <summary>
        /// Parallel lists of the enabled key-type fields and their ids. A combo index maps to both
        /// lists only while the combo lists every field in this order, which is not the case in
        /// auto-key mode, where the combo holds only "PLU".
        /// </summary>
        private ArrayList m_aKeyTypes = new ArrayList();
        private ArrayList m_aKeyTypeIndexes = new ArrayList();
        /// <summary>
        /// Taken from the shared setup in InitKeyType.
        /// </summary>
        private SlpPresetKeySetup m_PresetKeySettings;
        /// <summary>
        /// Table of the current key type, set by GetTableMeanings and passed to the record picker
        /// in buttonSelect_Click.
        /// </summary>
        private SlpDataTableId m_nTableId;
        private string m_sPluKeyType = "PLU";
        /// <summary>
        /// Id of the chosen image, 0 for none; SaveData writes it to column 17.
        /// </summary>
        private int m_nSelectImg;
        /// <summary>
        /// Image tables and their loaded rows. The image-combo handler reads the set matching the
        /// flags to get the extension, the id and the image bytes.
        /// </summary>
        private SlpDbTable m_tableNet4Img;
        private DataTable m_datatableNet4Img;
        private SlpDbTable m_tableUni8Img;
        private DataTable m_datatableUni8Img;
        private SlpDbTable m_tableUni10Img;
        private DataTable m_datatableUni10Img;
        /// <summary>
        /// True while checkBoxAvailAutoKey_CheckedChanged rebuilds the key-type combo, so
        /// RefreshDataText keeps the current shape and title height.
        /// </summary>
        private bool m_bChangeAutoCheckBox;
        /// <summary>
        /// Copy of m_CurrentRow taken at the end of InitOthers. SaveData2 overwrites it with the
        /// control values so FormClosing can compare it against the untouched row.
        /// </summary>
        private DataRow m_oldRow;
        /// <summary>
        /// Set to true after the image editor has run.
        /// </summary>
        public bool m_bNeedRefImg;
        /// <summary>
        /// Image shown in the preview; its aspect ratio drives the automatic title height.
        /// </summary>
        Image m_Image;

        /// <summary>
        /// Pixel size of the key location that CheckNumTextValues fits the key into.
        /// </summary>
        public int m_nLocationWidth = 794;
        public int m_nLocationHeight = 222;
        /// <summary>
        /// Parallel to the image combo items: index 0 holds a null row and id 0 for "None", and
        /// each later index holds the row and id of that combo entry.
        /// </summary>
        ArrayList m_aImageIdList = new ArrayList();
        ArrayList m_aImgRowList = new ArrayList();

        /// <summary>
        /// Result of the last CheckNumTextValues call. FormClosing skips the save prompt when it is
        /// false.
        /// </summary>
        private bool m_bCanSave = true;
        /// <summary>
        /// Layout key id read at load, restored when auto-key is switched back on.
        /// </summary>
        private int m_nSrcLayoutKeyId;
        /// <summary>
        /// True until Load finishes, so handlers fired by the initial selections neither change the
        /// shape or title height nor react to the auto-key checkbox.
        /// </summary>
        private bool m_bisLoad = true;

        #endregion


		/// <summary>
		/// Builds and localizes the controls; data is not read until Load, so the public fields can
		/// still be assigned after construction.
		/// </summary>
		public EditNet4PresetLayoutKey()
		{
            InitializeComponent();
            ResourceManage.ChangeControlText(this.Controls);

            // Being disabled only stops the user; RefreshDataText still sets the shape from the
            // chosen key type.
            comboBoxKeyShape.Enabled = false;  // is disabled fixed by language instruction.
        }

        #region Events

        /// <summary>
        /// Fills the editable key text from the preview label, or from the key-type name when the
        /// label is blank, e.g. a key type whose lookup found nothing.
        /// </summary>
        private void buttonCopyText_Click(object sender, EventArgs e)
        {
            if (labelKeyText.Text.Trim() == "")
            {
                textKeyText.Text = comboBoxKeyType.Text;
            }
            else
            {
                textKeyText.Text = labelKeyText.Text;
            }
        }

        /// <summary>
        /// A new key data number changes the looked-up description, so the preview is rebuilt.
        /// </summary>
        private void numTextKeyData_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            RefreshDataText();
        }

        /// <summary>
        /// Fills the controls from m_CurrentRow. The order matters, as the notes below explain.
        /// </summary>
        private void EditNet4PresetLayoutKey_Load(object sender, EventArgs e)
        {
            // Column 33 equal to 1 marks an auto-key. This runs while m_bisLoad is still true, so
            // the checkbox handler returns at once instead of rebuilding the combo.
            checkBoxAvailAutoKey.Checked = (m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 33) == 1);

            // Selecting the stored key type fires RefreshDataText. Because m_bisLoad is true, it
            // only refreshes labels and limits and leaves the shape and title height alone.
            InitKeyType();

            // Same precedence as buttonSearch_Click and buttonEditImage_Click: Uni8, then Uni10,
            // then the Net4 table.
            if (m_bIsUni8)
            {
                InitUni8Images();
            }
            else if (m_bIsUni10)
            {
                InitUni10Images();
            }
            else
            {
                InitImages();
            }
            InitColors();
            // Runs after InitKeyType, so the stored key text it loads replaces whatever
            // RefreshDataText wrote into the text box.
            InitOthers();
            // Applies the auto-key state read above to the editing controls.
            ChangeControlEnabled();

            RefreshTextAreaSize();

            // From here on, changing the key type may reset the shape and title height, and
            // toggling the checkbox rebuilds the combo.
            m_bisLoad = false;
        }

        /// <summary>
        /// Save button: validates, then commits to m_CurrentRow and closes with OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Re-runs every size check, because a single handler only checks the field it watches.
            m_bCanSave = CheckNumTextValues(EditNet4PresetKey.CheckNumTextName.ALL);

            if (!m_bCanSave)
            {
                return;
            }

            // The user may still accept a duplicate layout key id in the prompt shown there.
            if(!CheckBeforeSave())
            {
                return;
            }

            SaveData();
            // Setting DialogResult closes the modal form; FormClosing then sees OK and does not
            // prompt again.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Copies every control into m_CurrentRow by column index. SaveData2 does the same against
        /// m_oldRow, without the auto-key resets.
        /// </summary>
        private void SaveData()
        {
            // Example: X 12 and Y 5 are stored as 12005 in column 5, and ConvertPostion splits it
            // back.
            int nPos = CreateKeyNo(numTextBoxKeyPositionX.NumValue, numTextBoxKeyPositionY.NumValue);
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 5, nPos);

            // An auto-key is stored with key type 1 and with data, sub data, text and image
            // cleared, whatever the disabled controls show.
            if (checkBoxAvailAutoKey.Checked)
            {
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 13, 1);
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 14, 0);
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 15, 0);
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 16, "");
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 17, 0);
            }
            else
            {
                // With no key type selected, column 13 keeps its previous value.
                if (comboBoxKeyType.SelectedIndex >= 0)
                {
                    m_tablePresetDefLayout.SetValue(m_CurrentRow, 13, m_aKeyTypeIndexes[comboBoxKeyType.SelectedIndex]);
                }
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 14, numTextKeyData.NumValue);
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 15, numTextBoxSubData.NumValue);
                // Stores the text with explicit line breaks where the text box wrapped it.
                string sKeyText = GetDesc();
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 16, sKeyText);
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 17, m_nSelectImg);

                // The write of column 31 further down runs later and replaces this 0 with the
                // layout key id control's value.
                m_tablePresetDefLayout.SetValue(m_CurrentRow, 31, 0); 
            }

            // Sub Font Size
            string sDataGroup = "<NLF CD=\"FA06" + numTextBoxSubKeyFont.NumValue.ToString("X").PadLeft(2, '0') + "\"/>";
            // The sub-key font size goes in as two uppercase hex digits, e.g. 12 gives <NLF
            // CD="FA060C"/>. The control's limit of 99 (hex 63) keeps it to two digits, and
            // GetSubFont reads them back.
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 19, sDataGroup);  

            // Font
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 20, numTextBoxFont.NumValue);                                

            // Width, height and title height are stored in grid units, as edited.
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 10, numTextBoxKeyWidth.NumValue);                  
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 11, numTextBoxKeyHeight.NumValue);                
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 18, numTextBoxTitleHeight.NumValue);          
            // Shapes are stored from 1, while combo indexes start at 0; InitOthers subtracts the 1
            // again.
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 12, comboBoxKeyShape.SelectedIndex + 1);            

            // Colors
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 6, labelColor1.BackColor.ToArgb().ToString("X")); 
            // Each color, including the one above, is stored as its 32-bit ARGB value in uppercase
            // hex, e.g. opaque white becomes FFFFFFFF; InitColors parses it back.
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 7, labelColor2.BackColor.ToArgb().ToString("X")); 
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 8, labelColor3.BackColor.ToArgb().ToString("X")); 
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 9, labelColor4.BackColor.ToArgb().ToString("X")); 

            m_tablePresetDefLayout.SetValue(m_CurrentRow, 32, numTextBoxMaxLines.NumValue);            
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 31, numTextBoxLayoutKeyId.NumValue);          
            int nVal = 0;
            if (checkBoxAvailAutoKey.Checked)
            {
                nVal = 1;
            }
            // Column 33 gets 1 for an auto-key, otherwise 0.
            m_tablePresetDefLayout.SetValue(m_CurrentRow, 33, nVal);   

            // Stops the automatic title-height fitting for this key from now on.
            if(m_SelectCtrl != null)
            {
                m_SelectCtrl.m_bIsFirstFlag = false;
            }
        }

        /// <summary>
        /// Writes the control values into the snapshot row m_oldRow, so that FormClosing can tell
        /// whether anything was edited. Unlike SaveData, the auto-key branch here sets only column
        /// 13 and leaves columns 14 to 17 as they were.
        /// </summary>
        private void SaveData2()
        {
            int nPos = CreateKeyNo(numTextBoxKeyPositionX.NumValue, numTextBoxKeyPositionY.NumValue);
            m_tablePresetDefLayout.SetValue(m_oldRow, 5, nPos);

            if (checkBoxAvailAutoKey.Checked)
            {
                m_tablePresetDefLayout.SetValue(m_oldRow, 13, 1);
            }
            else
            {
                if (comboBoxKeyType.SelectedIndex >= 0)
                {
                    m_tablePresetDefLayout.SetValue(m_oldRow, 13, m_aKeyTypeIndexes[comboBoxKeyType.SelectedIndex]);
                }
                m_tablePresetDefLayout.SetValue(m_oldRow, 14, numTextKeyData.NumValue);
                m_tablePresetDefLayout.SetValue(m_oldRow, 15, numTextBoxSubData.NumValue);
                string sKeyText = GetDesc();
                m_tablePresetDefLayout.SetValue(m_oldRow, 16, sKeyText);
                m_tablePresetDefLayout.SetValue(m_oldRow, 17, m_nSelectImg);
            }
            // Sub Font Size
            string sDataGroup = "<NLF CD=\"FA06" + numTextBoxSubKeyFont.NumValue.ToString("X").PadLeft(2, '0') + "\"/>";
            m_tablePresetDefLayout.SetValue(m_oldRow, 19, sDataGroup);

            // Font
            m_tablePresetDefLayout.SetValue(m_oldRow, 20, numTextBoxFont.NumValue);                         

            m_tablePresetDefLayout.SetValue(m_oldRow, 10, numTextBoxKeyWidth.NumValue);                    
            m_tablePresetDefLayout.SetValue(m_oldRow, 11, numTextBoxKeyHeight.NumValue);                  
            m_tablePresetDefLayout.SetValue(m_oldRow, 18, numTextBoxTitleHeight.NumValue);            
            m_tablePresetDefLayout.SetValue(m_oldRow, 12, comboBoxKeyShape.SelectedIndex + 1);              

            // Colors
            m_tablePresetDefLayout.SetValue(m_oldRow, 6, labelColor1.BackColor.ToArgb().ToString("X"));   
            m_tablePresetDefLayout.SetValue(m_oldRow, 7, labelColor2.BackColor.ToArgb().ToString("X"));   
            m_tablePresetDefLayout.SetValue(m_oldRow, 8, labelColor3.BackColor.ToArgb().ToString("X"));   
            m_tablePresetDefLayout.SetValue(m_oldRow, 9, labelColor4.BackColor.ToArgb().ToString("X"));   

            m_tablePresetDefLayout.SetValue(m_oldRow, 32, numTextBoxMaxLines.NumValue);              
            m_tablePresetDefLayout.SetValue(m_oldRow, 31, numTextBoxLayoutKeyId.NumValue);           
            int nVal = 0;
            if (checkBoxAvailAutoKey.Checked)
            {
                nVal = 1;
            }
            m_tablePresetDefLayout.SetValue(m_oldRow, 33, nVal);      
        }

        /// <summary>
        /// Opens the image search dialog for the active image table and selects the image it
        /// returns by its name.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            using (SearchImage dlg = new SearchImage())
            {
                dlg.m_slpClient = m_slpClient;
                // openType follows the same flag precedence as the image loading in Load.
                if (m_bIsUni8)
                {
                    dlg.openType = 6;
                }
                else if (m_bIsUni10)
                {
                    dlg.openType = 7;
                }
                else
                {
                    dlg.openType = 5;
                }

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string returnValue = dlg.returnvalue;
                    // An empty result selects "None", which sets the image id to 0.
                    if (returnValue == "")
                    {
                        comboBoxImageId.SelectedIndex = 0;
                        return;
                    }
                    // The returned value is matched against the combo captions, which hold column
                    // 1 of each image row. If no caption matches, IndexOf gives -1, the selection
                    // is cleared, and the handler treats that like "None".
                    comboBoxImageId.SelectedIndex = comboBoxImageId.Items.IndexOf(returnValue);
                }
            }
        }

        /// <summary>
        /// Lets the user pick a record number from the current key type's table, starting from the
        /// current key data value.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            int index = comboBoxKeyType.SelectedIndex;
            if ((index >= 0) && (index < m_aKeyTypes.Count))
            {
                int i = 0;
                int nFlag = ((SlpField)m_aKeyTypes[index]).GetFlag(0);

                // m_nTableId was set by the last RefreshDataText. On success, the new value fires
                // numTextKeyData_ValueChanged, which refreshes the preview text.
                SlpErrCode err = ClientUtils.SelectRecNoFromTable(m_slpClient, m_nTableId, numTextKeyData.NumValue, out i);
                if (err == SlpErrCode.ERR_NOT_ERROR)
                {
                    numTextKeyData.NumValue = i;
                }
            }
        }

        /// <summary>
        /// Refreshes the preview, the limits and, after load, the shape and title height for the
        /// new key type.
        /// </summary>
        private void comboBoxKeyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshDataText();
        }

        /// <summary>
        /// Loads the chosen image into the preview and records its id, then fits the title height
        /// to the image when that is still allowed.
        /// </summary>
        private void comboBoxImageId_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = comboBoxImageId.SelectedIndex;
            // Index 0 is "None" and stores image 0, as does having nothing selected.
            if (index <= 0)
            {
                m_nSelectImg = 0;
                pictureBoxImage.Image = null;
                return;
            }
            else
            {
                // m_aImgRowList runs parallel to the combo items, so the combo index selects the
                // matching row.
                DataRow row = (DataRow)m_aImgRowList[index];
                if (m_bIsUni8)
                {
                    string extension = m_tableUni8Img.GetStringValue(row, 3);
                    m_nSelectImg = m_tableUni8Img.GetNumericValue(row, 0);

                    if (m_Image != null)
                    {
                        m_Image = null;
                    }
                    // The name is the image id plus the extension from column 3, e.g. id 7 with
                    // extension png gives 7.png; ClientUtils looks it up below.
                    string fileName = m_nSelectImg.ToString() + "." + extension;
                    byte[] data = m_tableUni8Img.GetBinValue(row, 4);
                    // The preview is assigned even when decoding or the file check fails; the
                    // message below only warns.
                    m_Image = SlpUtils.GetImageFromBytes(data);
                    pictureBoxImage.Image = m_Image;

                    // Images larger than the preview box are zoomed to fit; smaller ones are shown
                    // centred at their own size.
                    if (m_Image != null && ClientUtils.ExistsUni8ImageFile(fileName) == true)
                    {
                        if (m_Image.Width > pictureBoxImage.Width || m_Image.Height > pictureBoxImage.Height)
                        {
                            pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
                        }
                        else
                        {
                            pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
                        }
                    }
                    else
                    {
                        MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), theApp.sSoftName);
                    }
                }
                else if (m_bIsUni10)
                {
                    // Same steps as the Uni8 branch, against the Uni10 image table and its file
                    // check.
                    string extension = m_tableUni10Img.GetStringValue(row, 3);
                    m_nSelectImg = m_tableUni10Img.GetNumericValue(row, 0);

                    if (m_Image != null)
                    {
                        m_Image = null;
                    }
                    string fileName = m_nSelectImg.ToString() + "." + extension;
                    byte[] data = m_tableUni10Img.GetBinValue(row, 4);
                    m_Image = SlpUtils.GetImageFromBytes(data);
                    pictureBoxImage.Image = m_Image;

                    if (m_Image != null && ClientUtils.ExistsUni10ImageFile(fileName) == true)
                    {
                        if (m_Image.Width > pictureBoxImage.Width || m_Image.Height > pictureBoxImage.Height)
                        {
                            pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
                        }
                        else
                        {
                            pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
                        }
                    }
                    else
                    {
                        MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), theApp.sSoftName);
                    }
                }
                else
                {
                    // Same steps again, against the Net4 image table.
                    string extension = m_tableNet4Img.GetStringValue(row, 3);
                    m_nSelectImg = m_tableNet4Img.GetNumericValue(row, 0);

                    if (m_Image != null)
                    {
                        m_Image = null;
                    }
                    string fileName = m_nSelectImg.ToString() + "." + extension;
                    byte[] data = m_tableNet4Img.GetBinValue(row, 4);
                    m_Image = SlpUtils.GetImageFromBytes(data);
                    pictureBoxImage.Image = m_Image;

                    if (m_Image != null && ClientUtils.ExistsNet4ImageFile(fileName) == true)
                    {
                        if (m_Image.Width > pictureBoxImage.Width || m_Image.Height > pictureBoxImage.Height)
                        {
                            pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
                        }
                        else
                        {
                            pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
                        }
                    }
                    else
                    {
                        MessageBox.Show(ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), theApp.sSoftName);
                    }
                }
            }

            // Fits the image into the key only while the title height field is enabled and the key
            // has not been saved; the result becomes the title height.
            if (numTextBoxTitleHeight.Enabled && m_Image != null 
                && m_SelectCtrl!=null && m_SelectCtrl.m_bIsFirstFlag)
            {

            
                int iHeight = this.numTextBoxKeyHeight.NumValue;
                int iWidth = this.numTextBoxKeyWidth.NumValue;

                // Height-to-width ratio. The image is first scaled to the key height; if that
                // makes it wider than the key, it is scaled to the key width instead. Example: a
                // 200x100 image in a key 20 wide and 30 high has ratio 0.5, the width at full
                // height would be 60 > 20, so the title height becomes 20 x 0.5 = 10.
                float imgIntrp = (float)m_Image.Size.Height / m_Image.Size.Width;
                float widthDiff = iHeight / imgIntrp;
                float heigthDiff = iHeight;

                if (widthDiff > iWidth)
                {
                    widthDiff = iWidth;
                    heigthDiff = iWidth * imgIntrp;
                }

                numTextBoxTitleHeight.NumValue = (int)heigthDiff;
            }
        }

		#endregion


		#region Private Methods

        /// <summary>
        /// Builds the key-type combo and the parallel lists from the setup list chosen by the
        /// flags, and selects the row's stored key type.
        /// </summary>
        private void InitKeyType()
        {
            m_aKeyTypes.Clear();
            m_aKeyTypeIndexes.Clear();

            SlpFieldList list = null;

            // Stored key type id (column 13) and auto-key flag (column 33).
            int nKeyType = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 13);
            bool bIsAutoKey = (m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 33) == 1);

            m_PresetKeySettings = SlpClient.m_Setup.m_PresetKeySettings;
            // Uni9 is tested first, so with the default flags the Uni9 list is used.
            if (m_bIsUni9)
            {
                list = m_PresetKeySettings.m_aKeyTypesUni9;
            }
            else if (m_bIsUni8)
            {
                list = m_PresetKeySettings.m_aKeyTypesUni8;
            }
            else if (m_bIsUni10)
            {
                list = m_PresetKeySettings.m_aKeyTypesUni10;
            }
            else
            {
                list = m_PresetKeySettings.m_aKeyTypesWMAI;
            }

            // Only enabled fields are offered, so list positions and combo positions match while
            // no auto-key is shown.
            for (int i = 0; i < list.m_aFields.Count; ++i)
            {
                SlpField field = (SlpField)list.m_aFields[i];
                int nFlag = field.GetFlag(0);
                if (field.m_bIsEnabled)
                {
                    m_aKeyTypes.Add(field);
                    m_aKeyTypeIndexes.Add(field.m_nId);
                }
            }

            comboBoxKeyType.Items.Clear();
            // An auto-key shows only the "PLU" entry, while m_aKeyTypes still holds every enabled
            // field; SaveData ignores the combo in this mode.
            if (bIsAutoKey)
            {
                comboBoxKeyType.Items.Add(m_sPluKeyType);
                comboBoxKeyType.SelectedIndex = 0;
            }
            else
            {
                // add the items
                foreach (SlpField field in m_aKeyTypes)
                {	// Table of key types
                    comboBoxKeyType.Items.Add(field.m_sName);
                    // Nth item of key types table
                    if (field.m_nId == nKeyType)
                    {
                        // Setting the index inside the loop fires RefreshDataText for the matching
                        // item. If no field has the stored id, nothing is selected and the preview
                        // stays blank.
                        comboBoxKeyType.SelectedIndex = comboBoxKeyType.Items.Count - 1;
                    }
                }
            }
        }

        // USER:015
        private void InitImages()
        {
            // Fills the image combo from the Net4 table for the Net4 path. It also fetches the
            // Uni8 and Uni10 tables into their fields and has branches for those flags, which
            // repeat InitUni8Images and InitUni10Images.
            this.m_aImgRowList.Clear();
            this.m_aImageIdList.Clear();

            comboBoxImageId.Items.Clear();
            // Index 0 is reserved for "None" in all three parallel lists, so real images start at
            // index 1.
            this.m_aImgRowList.Add(null);
            this.m_aImageIdList.Add(0);

            comboBoxImageId.Items.Add(ResourceManage.GetString("None"));
            // Starts on "None", so an empty table or a failed read leaves no image chosen.
            comboBoxImageId.SelectedIndex = 0;

            m_tableUni8Img = m_slpClient.GetTable(SlpDataTableId.UNI8_IMAGE_FILE);
            SlpErrCode enmErr = m_tableUni8Img.Get(out m_datatableUni8Img);

            m_tableUni10Img = m_slpClient.GetTable(SlpDataTableId.UNI10_IMAGE_FILE);
            SlpErrCode enmErr2 = m_tableUni10Img.Get(out m_datatableUni10Img);

            m_tableNet4Img = m_slpClient.GetTable(SlpDataTableId.NET4_IMAGE);
            SlpErrCode enmErr3 = m_tableNet4Img.Get(out m_datatableNet4Img);

            if (m_bIsUni8)
            {
                // The combo is filled only when the read succeeds and the table has rows.
                if (enmErr == SlpErrCode.ERR_NOT_ERROR && m_datatableUni8Img.Rows.Count != 0)
                {
                    // Populate the images combo box
                    using (DataView viewCols = new DataView(m_datatableUni8Img))
                    {
                        // Entries are listed in order of the first column, the image id.
                        viewCols.Sort = m_datatableUni8Img.Columns[0].ColumnName;
                        foreach (DataRowView drowView in viewCols)
                        {
                            byte[] data10 = null;
                            if (!(drowView[4] is System.DBNull))
                            {
                                data10 = (byte[])drowView[4];
                            }

                            // The decoded image is disposed as soon as this block ends; each entry
                            // keeps only its row, its id and the caption from column 1.
                            using (Image image = SlpUtils.GetImageFromBytes(data10))
                            {
                                this.m_aImgRowList.Add(drowView.Row);
                                this.m_aImageIdList.Add(m_tableUni8Img.GetNumericValue(drowView.Row, 0));

                                comboBoxImageId.Items.Add(m_tableUni8Img.GetStringValue(drowView.Row, 1));
                            }
                        }
                    }

                    // Reselects the row's stored image id (column 17). Boxed ints compare by value
                    // in IndexOf, so the ids match; when the id is not listed, "None" stays
                    // selected. The selection fires the image-combo handler.
                    int imgId = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 17);
                    if (this.m_aImageIdList.IndexOf(imgId) >= 0)
                    {
                        comboBoxImageId.SelectedIndex = this.m_aImageIdList.IndexOf(imgId);
                    }
                }
            }
            else if (m_bIsUni10)
            {
                if (enmErr2 == SlpErrCode.ERR_NOT_ERROR && m_datatableUni10Img.Rows.Count != 0)
                {
                    // Populate the images combo box
                    using (DataView viewCols = new DataView(m_datatableUni10Img))
                    {
                        viewCols.Sort = m_datatableUni10Img.Columns[0].ColumnName;
                        foreach (DataRowView drowView in viewCols)
                        {
                            byte[] data10 = null;
                            if (!(drowView[4] is System.DBNull))
                            {
                                data10 = (byte[])drowView[4];
                            }

                            using (Image image = SlpUtils.GetImageFromBytes(data10))
                            {
                                this.m_aImgRowList.Add(drowView.Row);
                                this.m_aImageIdList.Add(m_tableUni10Img.GetNumericValue(drowView.Row, 0));

                                comboBoxImageId.Items.Add(m_tableUni10Img.GetStringValue(drowView.Row, 1));
                            }
                        }
                    }

                    int imgId = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 17);
                    if (this.m_aImageIdList.IndexOf(imgId) >= 0)
                    {
                        comboBoxImageId.SelectedIndex = this.m_aImageIdList.IndexOf(imgId);
                    }
                }
            }
            else
            {
                if (enmErr3 == SlpErrCode.ERR_NOT_ERROR && m_datatableNet4Img.Rows.Count != 0)
                {
                    // Populate the images combo box
                    using (DataView viewCols = new DataView(m_datatableNet4Img))
                    {
                        viewCols.Sort = m_datatableNet4Img.Columns[0].ColumnName;
                        foreach (DataRowView drowView in viewCols)
                        {
                            byte[] data = null;
                            if (!(drowView[4] is System.DBNull))
                            {
                                data = (byte[])drowView[4];
                            }

                            using (Image image = SlpUtils.GetImageFromBytes(data))
                            {
                                this.m_aImgRowList.Add(drowView.Row);
                                this.m_aImageIdList.Add(m_tableNet4Img.GetNumericValue(drowView.Row, 0));

                                comboBoxImageId.Items.Add(m_tableNet4Img.GetStringValue(drowView.Row, 1));
                            }
                        }
                    }

                    int imgId = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 17);
                    if (this.m_aImageIdList.IndexOf(imgId) >= 0)
                    {
                        comboBoxImageId.SelectedIndex = this.m_aImageIdList.IndexOf(imgId);
                    }
                }
            }
        }

        /// <summary>
        /// Restores the four key colors from the hex strings in columns 6 to 9.
        /// </summary>
        private void InitColors()
        {
            // Parsing in base 16 accepts all eight ARGB digits, e.g. FFFFFFFF gives -1, which
            // FromArgb turns back into opaque white.
            int a1 = Convert.ToInt32(m_tablePresetDefLayout.GetStringValue(m_CurrentRow, 6), 16);
            int a2 = Convert.ToInt32(m_tablePresetDefLayout.GetStringValue(m_CurrentRow, 7), 16);
            int a3 = Convert.ToInt32(m_tablePresetDefLayout.GetStringValue(m_CurrentRow, 8), 16);
            int a4 = Convert.ToInt32(m_tablePresetDefLayout.GetStringValue(m_CurrentRow, 9), 16);

            labelColor1.BackColor = Color.FromArgb(a1);
            labelColor2.BackColor = Color.FromArgb(a2);
            labelColor3.BackColor = Color.FromArgb(a3);
            labelColor4.BackColor = Color.FromArgb(a4);
        }

        // USER:008
        private void InitUni8Images()
        {
            // Fills the image combo from the Uni8 image table only, with the same "None" entry,
            // ordering and reselection as InitImages.
            this.m_aImgRowList.Clear();
            this.m_aImageIdList.Clear();

            comboBoxImageId.Items.Clear();
            this.m_aImgRowList.Add(null);
            this.m_aImageIdList.Add(0);

            comboBoxImageId.Items.Add(ResourceManage.GetString("None"));
            comboBoxImageId.SelectedIndex = 0;

            m_tableUni8Img = m_slpClient.GetTable(SlpDataTableId.UNI8_IMAGE_FILE);
            SlpErrCode enmErr = m_tableUni8Img.Get(out m_datatableUni8Img);
            // A failed read or an empty table leaves only "None".
            if (enmErr == SlpErrCode.ERR_NOT_ERROR && m_datatableUni8Img.Rows.Count != 0)
            {
                // Populate the images combo box
                using (DataView viewCols = new DataView(m_datatableUni8Img))
                {
                    viewCols.Sort = m_datatableUni8Img.Columns[0].ColumnName;
                    foreach (DataRowView drowView in viewCols)
                    {
                        byte[] data = null;
                        if (!(drowView[4] is System.DBNull))
                        {
                            data = (byte[])drowView[4];
                        }

                        using (Image image = SlpUtils.GetImageFromBytes(data))
                        {
                            this.m_aImgRowList.Add(drowView.Row);
                            this.m_aImageIdList.Add(m_tableUni8Img.GetNumericValue(drowView.Row, 0));

                            comboBoxImageId.Items.Add(m_tableUni8Img.GetStringValue(drowView.Row, 1));
                        }
                    }
                }

                int imgId = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 17);
                if (this.m_aImageIdList.IndexOf(imgId) >= 0)
                {
                    comboBoxImageId.SelectedIndex = this.m_aImageIdList.IndexOf(imgId);
                }
            }
        }

        // USER:014
        private void InitUni10Images()
        {
            // Same as InitUni8Images, against the Uni10 image table.
            this.m_aImgRowList.Clear();
            this.m_aImageIdList.Clear();

            comboBoxImageId.Items.Clear();
            this.m_aImgRowList.Add(null);
            this.m_aImageIdList.Add(0);

            comboBoxImageId.Items.Add(ResourceManage.GetString("None"));
            comboBoxImageId.SelectedIndex = 0;

            m_tableUni10Img = m_slpClient.GetTable(SlpDataTableId.UNI10_IMAGE_FILE);
            SlpErrCode enmErr = m_tableUni10Img.Get(out m_datatableUni10Img);
            if (enmErr == SlpErrCode.ERR_NOT_ERROR && m_datatableUni10Img.Rows.Count != 0)
            {
                // Populate the images combo box
                using (DataView viewCols = new DataView(m_datatableUni10Img))
                {
                    viewCols.Sort = m_datatableUni10Img.Columns[0].ColumnName;
                    foreach (DataRowView drowView in viewCols)
                    {
                        byte[] data = null;
                        if (!(drowView[4] is System.DBNull))
                        {
                            data = (byte[])drowView[4];
                        }

                        using (Image image = SlpUtils.GetImageFromBytes(data))
                        {
                            this.m_aImgRowList.Add(drowView.Row);
                            this.m_aImageIdList.Add(m_tableUni10Img.GetNumericValue(drowView.Row, 0));

                            comboBoxImageId.Items.Add(m_tableUni10Img.GetStringValue(drowView.Row, 1));
                        }
                    }
                }

                int imgId = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 17);
                if (this.m_aImageIdList.IndexOf(imgId) >= 0)
                {
                    comboBoxImageId.SelectedIndex = this.m_aImageIdList.IndexOf(imgId);
                }
            }
        }

        /// <summary>
        /// Loads the remaining columns into the controls and then takes the snapshot of the row
        /// used by FormClosing.
        /// </summary>
        private void InitOthers()
        {
            comboBoxKeyShape.Items.Clear();
            // Combo order must match the stored shape numbers 1 to 4, because of the minus one
            // below.
            comboBoxKeyShape.Items.Add(ResourceManage.GetString("Flat Box"));
            comboBoxKeyShape.Items.Add(ResourceManage.GetString("Corner Round"));
            comboBoxKeyShape.Items.Add(ResourceManage.GetString("Thick Box"));
            comboBoxKeyShape.Items.Add(ResourceManage.GetString("Thick Corner Round"));

            // Stored shapes start at 1, so shape 1 selects combo index 0.
            comboBoxKeyShape.SelectedIndex = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 12) - 1;
            // This fires numTextKeyData_ValueChanged, which may overwrite the key text for PLU and
            // operator keys; the stored text is loaded after it, further down.
            numTextKeyData.NumValue = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 14);
            numTextBoxSubData.NumValue = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 15);
            // Font
            int nFont = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 20); 

            // SubFont change
            numTextBoxSubKeyFont.NumValue = GetSubFont(m_tablePresetDefLayout.GetStringValue(m_CurrentRow, 19));

            // Position
            int nKeyPosition = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 5);
            int px;
            int py = 0;
            // Splits the six-digit position number into grid X and Y, e.g. 12005 into 12 and 5.
            ConvertPostion(nKeyPosition, out px, out py);

            numTextBoxKeyPositionX.NumValue = px;
            numTextBoxKeyPositionY.NumValue = py;

            m_nPresetKeyWidth = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 10);
            m_nPresetKeyHeight = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 11);

            numTextBoxKeyWidth.NumValue = m_nPresetKeyWidth;
            numTextBoxKeyHeight.NumValue = m_nPresetKeyHeight;
            // Assigned after the key height, so the title-height check compares it with the stored
            // key height.
            numTextBoxTitleHeight.NumValue = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 18);

            numTextBoxMaxLines.NumValue = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 32);

            numTextBoxLayoutKeyId.NumValue = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 31);
            // Kept so that switching auto-key off and on again can restore this id.
            m_nSrcLayoutKeyId = numTextBoxLayoutKeyId.NumValue;

            // Sizes the text area for the key width just loaded.
            RefreshTextAreaSize();

            // Loaded last among the text inputs, so the stored text replaces anything the handlers
            // above wrote.
            textKeyText.Text = m_tablePresetDefLayout.GetStringValue(m_CurrentRow, 16);

            // Font
            numTextBoxFont.NumValue = nFont;
            // The editor uses the key's font size in pixels, so the way it wraps text matches what
            // GetDesc stores.
            textKeyText.Font = SlpFont.GetFreeSans(nFont, FontStyle.Bold, GraphicsUnit.Pixel); 

            #region ----- CloneRow from LayoutKey Row (Start) -----
            // A new, detached row from the same table, holding copies of the current values. It is
            // compared against m_CurrentRow when the dialog closes.
            m_oldRow = m_CurrentRow.Table.NewRow();
            m_tablePresetDefLayout.CopyRowValues(m_oldRow, m_CurrentRow);
            #endregion ----- Clone LayoutKey Row  (End) -----
        }

        /// <summary>
        /// Get Sub Key Font
        /// </summary>
        /// <param name="sDesc">NLF Type</param>
        /// <returns>Font Size</returns>
        private int GetSubFont(string sDesc)
        {
            int nSize = 0;
            try
            {
                // The two characters after the 13-character prefix <NLF CD="FA06 are read as hex,
                // e.g. <NLF CD="FA060C"/> gives 12. A null, short or non-hex string leaves 0.
                nSize = Convert.ToInt32(sDesc.Substring(13, 2), 16);
            }
            catch
            {
            }
            return nSize;
        }

        // USER:015
        private string GetDesc()
        {
            // Copies the key text character by character, keeping explicit line breaks and adding
            // a CRLF wherever the text box wrapped a line on its own.
            int nCount = textKeyText.TextLength;
            string buf = string.Empty;
            int iLn = 1;
            for (int i = 0; i < nCount; i++)
            {
                #region adjust text
                // An explicit CRLF is copied whole and counted as a new line. A CRLF in the last
                // two characters fails the i + 2 < nCount test and is copied one character at a
                // time by the other branch.
                if ((i + 2 < nCount) && (textKeyText.Text.Substring(i, 2) == "\r\n"))
                {
                    buf += "\r\n";
                    i++;
                    iLn++;
                }
                else
                {
                    // When the text box wraps a line on its own, a CRLF is inserted, so the stored
                    // text breaks where the preview showed it. Lines count from the first
                    // character's (Mono's text box numbers them from 1).
                    if ((textKeyText.GetLineFromCharIndex(i) - textKeyText.GetLineFromCharIndex(0) + 1 != iLn) && (i - 2 >= 0) && (textKeyText.Text.Substring(i - 2, 2) != "\r\n"))
                    {
                        buf += "\r\n";
                        iLn++;
                    }
                    buf += textKeyText.Text.Substring(i, 1);
                }
                #endregion
            }
            return buf;
        }

        /// <summary>
        /// Reverses CreateKeyNo: the number is padded to six digits, and the first three digits
        /// give X, the last three give Y.
        /// </summary>
        private void ConvertPostion(int nPos, out int px, out int py)
        {
            px = 0;
            py = 0;

            // Example: 12005 becomes "012005", giving X 12 and Y 5. The controls' limits of 794
            // and 462 keep each part within three digits.
            string s = nPos.ToString().PadLeft(6, '0');
            px = Convert.ToInt32(s.Substring(0, 3));
            py = Convert.ToInt32(s.Substring(3));
        }
#endregion

        /// <summary>
        /// Opens the image editor for the active table, then reloads the combo so that new or
        /// changed images appear. The reload reselects the row's stored image id, not the one
        /// chosen in the dialog.
        /// </summary>
        private void buttonEditImage_Click(object sender, EventArgs e)
        {
            if (m_bIsUni8)
            {
                ClientUtils.DoImageUni8(SlpDataTableId.UNI8_IMAGE_FILE);
                InitUni8Images();
            }
            else if (m_bIsUni10)
            {
                ClientUtils.DoImageUni10(SlpDataTableId.UNI10_IMAGE_FILE);
                InitUni10Images();
            }
            else
            {
                ClientUtils.DoImageNet4(SlpDataTableId.NET4_IMAGE);
                InitImages();
            }

            // Public flag, set to true once the image editor has been opened from this dialog.
            m_bNeedRefImg = true;
        }

        /// <summary>
        /// Derives everything that depends on the selected key type: shape and title height after
        /// load, the lookup table, the preview text, the picker button and the key data limits.
        /// </summary>
        private void RefreshDataText()
        {
            int index = comboBoxKeyType.SelectedIndex;
            if ((index >= 0) && (index < m_aKeyTypes.Count))
            {
                int nKeyType = Convert.ToInt32(m_aKeyTypeIndexes[index]);
                SlpField field = (SlpField)m_aKeyTypes[index];
                // The field's first flag is read as its key meaning, which picks the table and the
                // preview format below.
                KeyTypeMeaning enmKeyMeaning = (KeyTypeMeaning)field.GetFlag(0);

                m_bKeyButtonStyle = field.m_bIsButtonStyle;

                // Shape and title height are reset only for a choice made by the user, not during
                // Load or while the auto-key checkbox rebuilds the list.
                if (!m_bisLoad && !m_bChangeAutoCheckBox)
                {
                    comboBoxKeyShape.SelectedIndex = field.m_nNet4KeyShape;
                    if (m_bKeyButtonStyle)
                    {
                        if (numTextBoxTitleHeight.Enabled)
                        {
                            if (m_slpClient != null && m_SelectCtrl != null && m_SelectCtrl.m_bIsFirstFlag && pictureBoxImage.Image != null)
                            {
                                // if key type is button style, auto calc font height.
                                int iHeight = this.numTextBoxKeyHeight.NumValue;
                                int iWidth = this.numTextBoxKeyWidth.NumValue;

                                // Same fit as in the image-combo handler: the image is scaled to
                                // the key height, or to the key width when it would be wider than
                                // the key.
                                float imgIntrp = (float)m_Image.Size.Height / m_Image.Size.Width;
                                float widthDiff = iHeight / imgIntrp;
                                float heigthDiff = iHeight;

                                if (widthDiff > iWidth)
                                {
                                    widthDiff = iWidth;
                                    heigthDiff = iWidth * imgIntrp;
                                }

                                numTextBoxTitleHeight.NumValue = (int)heigthDiff;
                            }
                            else if (m_SelectCtrl != null && m_SelectCtrl.m_bIsFirstFlag)
                            {
                                // Button-style keys without an image take the full key height as
                                // their title height.
                                numTextBoxTitleHeight.NumValue = numTextBoxKeyHeight.NumValue;
                            }
                        }
                    }
                    else if (m_SelectCtrl != null && m_SelectCtrl.m_bIsFirstFlag)
                    {
                        // Other key types get back the title height stored in the row.
                        numTextBoxTitleHeight.NumValue = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 18);
                    }
                }
                // Any meaning not listed in GetTableMeanings falls back to the PLU table.
                GetTableMeanings(enmKeyMeaning, out m_nTableId);

                PluSummary pluSum;

                switch (enmKeyMeaning)
                {
                    // Only PLU and operator keys also overwrite the editable text; the other types
                    // change only the preview label.
                    case KeyTypeMeaning.PLU:
                        pluSum = m_slpClient.GetPluSummary(numTextKeyData.NumValue);
                        if (pluSum != null)
                        {
                            // The two description lines are joined with CRLF, so they become two
                            // lines of key text.
                            labelKeyText.Text = pluSum.m_sDescLine1 + "\r\n" + pluSum.m_sDescLine2;
                            textKeyText.Text = labelKeyText.Text;
                        }
                        else
                        {
                            labelKeyText.Text = "";
                            textKeyText.Text = "";
                        }
                        break;

                    case KeyTypeMeaning.OPERATOR:
                        labelKeyText.Text = GetOperatorNameByNo(numTextKeyData.NumValue);
                        textKeyText.Text = labelKeyText.Text;
                        break;

                    // These types show the table name and the record number, e.g. "Tare #3".
                    case KeyTypeMeaning.WEIGHED_TEXT:
                    case KeyTypeMeaning.TARE:
                    case KeyTypeMeaning.CLASSIFICATION:
                    case KeyTypeMeaning.CUSTOMER_ID:
                    case KeyTypeMeaning.CUST_TEXT:
                    case KeyTypeMeaning.FUNCTION_MESSAGE:
                    case KeyTypeMeaning.PARTNER:
                    case KeyTypeMeaning.PRINTER_MESSAGE:
                    case KeyTypeMeaning.RANDOM_UNIT_LABEL:
                    case KeyTypeMeaning.RANDOM_UNIT_LABEL_NO:
                    case KeyTypeMeaning.REMOVED_MEAT_PRINTER_MESSAGE:
                    case KeyTypeMeaning.RESID_DATE:
                    case KeyTypeMeaning.TRANSACTION_MESSAGE:
                    case KeyTypeMeaning.TXT_MESS_OPT:
                    case KeyTypeMeaning.USE_BY_DATE:
                    case KeyTypeMeaning.PACKED_SITE_ID:
                    case KeyTypeMeaning.PACKER_ID:
                    case KeyTypeMeaning.FARM_ID:
                    case KeyTypeMeaning.COUNTRY_OF_ORIGIN_ID:
                    case KeyTypeMeaning.BARCODE_RULES:
                        labelKeyText.Text = string.Format("{0} #{1}", SlpUtils.GetSlpDataTableName(m_nTableId), numTextKeyData.NumValue);
                        break;

                    case KeyTypeMeaning.SET_COMPOSITE_ID:
                    case KeyTypeMeaning.LABEL_COMPOSITE_ID:
                    case KeyTypeMeaning.MIX_COMPOSITE_ID:
                    case KeyTypeMeaning.EXP_COMPOSITE_ID:
                        labelKeyText.Text = string.Format("{0} #{1}", SlpUtils.GetSlpDataTableName(m_nTableId), numTextKeyData.NumValue);
                        break;

                    // Other types show the field name, followed by the formatted value when the
                    // field is displayed.
                    default:
                        if (field.m_bIsDisplay)
                        {
                            labelKeyText.Text = string.Format("{0} {1}", field.m_sName, SlpConvert.Int2String(numTextKeyData.NumValue, field.m_nDecPtDigits));
                        }
                        else
                        {
                            labelKeyText.Text = field.m_sName;
                        }
                        break;
                }
                buttonCopyText.Enabled = true;
                // The picker is enabled only for meaning values 1 to 6 and 11 to 31, e.g. a
                // meaning with value 8 leaves it disabled.
                buttonSelect.Enabled = ((1 <= (int)enmKeyMeaning) && ((int)enmKeyMeaning <= 6) || (11 <= (int)enmKeyMeaning) && ((int)enmKeyMeaning <= 31));

                // The key data limits, decimal digits and editability follow the selected field.
                numTextKeyData.MaximumValue = (int)field.m_nMaxValue;
                numTextKeyData.MinimumValue = (int)field.m_nMinValue;
                numTextKeyData.DecPtDigits = field.m_nDecPtDigits;
                numTextKeyData.Enabled = field.m_bIsDisplay;

                bool bCond = false;
                numTextKeyData.Visible = !bCond;
                buttonSelect.Visible = !bCond;
            }
            else
            {
                // With no valid selection, the preview is cleared and both buttons are disabled.
                labelKeyText.Text = "";
                buttonCopyText.Enabled = false;
                buttonSelect.Enabled = false;
            }
        }

        // USER:002 Passed
        private void GetTableMeanings(KeyTypeMeaning keyMeaning, out SlpDataTableId tableid)
        {
            // Maps a key meaning to the data table its key data numbers refer to; any meaning not
            // listed maps to PLU.
            switch (keyMeaning)
            {
                case KeyTypeMeaning.PLU:
                    tableid = SlpDataTableId.PLU;
                    break;

                case KeyTypeMeaning.OPERATOR:
                    tableid = SlpDataTableId.OPERATOR_MANAGE;
                    break;

                case KeyTypeMeaning.WEIGHED_TEXT:
                    tableid = SlpDataTableId.WEIGHED_TEXT;
                    break;

                case KeyTypeMeaning.TARE:
                    tableid = SlpDataTableId.TARE;
                    break;

                case KeyTypeMeaning.CLASSIFICATION:
                    tableid = SlpDataTableId.CLASSIFICATION;
                    break;

                case KeyTypeMeaning.CUSTOMER_ID:
                    tableid = SlpDataTableId.CUSTOMER_ID;
                    break;

                case KeyTypeMeaning.BARCODE_RULES:
                    tableid = SlpDataTableId.BARCODE_RULES;
                    break;

                case KeyTypeMeaning.PACKED_SITE_ID:
                    tableid = SlpDataTableId.PACKED_SITE_ID;
                    break;

                case KeyTypeMeaning.PACKER_ID:
                    tableid = SlpDataTableId.PACKER_ID;
                    break;

                case KeyTypeMeaning.FARM_ID:
                    tableid = SlpDataTableId.FARM_ID;
                    break;

                case KeyTypeMeaning.COUNTRY_OF_ORIGIN_ID:
                    tableid = SlpDataTableId.COUNTRY_OF_ORIGIN_ID;
                    break;

                case KeyTypeMeaning.CUST_TEXT:
                    tableid = SlpDataTableId.CUST_TEXT;
                    break;

                case KeyTypeMeaning.FUNCTION_MESSAGE:
                    tableid = SlpDataTableId.CUSTOMER_MESSAGE;
                    break;

                case KeyTypeMeaning.PARTNER:
                    tableid = SlpDataTableId.PARTNER;
                    break;

                case KeyTypeMeaning.PRINTER_MESSAGE:
                    tableid = SlpDataTableId.PRINTER_MESSAGE;
                    break;

                case KeyTypeMeaning.RANDOM_UNIT_LABEL:
                    tableid = SlpDataTableId.RANDOM_UNIT_LABEL;
                    break;

                case KeyTypeMeaning.RANDOM_UNIT_LABEL_NO:
                    tableid = SlpDataTableId.RANDOM_UNIT_LABEL_NO;
                    break;

                case KeyTypeMeaning.REMOVED_MEAT_PRINTER_MESSAGE:
                    tableid = SlpDataTableId.REMOVED_MEAT_PRINTER_MESSAGE;
                    break;

                case KeyTypeMeaning.RESID_DATE:
                    tableid = SlpDataTableId.RESID_DATE;
                    break;

                case KeyTypeMeaning.TRANSACTION_MESSAGE:
                    tableid = SlpDataTableId.TRANSACTION_MESSAGE;
                    break;

                case KeyTypeMeaning.USE_BY_DATE:
                    tableid = SlpDataTableId.USE_BY_DATE;
                    break;

                case KeyTypeMeaning.TXT_MESS_OPT:
                    tableid = SlpDataTableId.KEY_LOCK_TRANSACTION_MESSAGE;
                    break;

                case KeyTypeMeaning.SET_COMPOSITE_ID:
                    tableid = SlpDataTableId.SET_COMPOSITE_ID;
                    break;

                case KeyTypeMeaning.LABEL_COMPOSITE_ID:
                    tableid = SlpDataTableId.LABEL_COMPOSITE_ID;
                    break;

                case KeyTypeMeaning.MIX_COMPOSITE_ID:
                    tableid = SlpDataTableId.MIX_COMPOSITE_ID;
                    break;

                case KeyTypeMeaning.EXP_COMPOSITE_ID:
                    tableid = SlpDataTableId.EXP_COMPOSITE_ID;
                    break;

                default:
                    tableid = SlpDataTableId.PLU;
                    break;
            }
        }

        // USER:002 Passed
        private string GetOperatorNameByNo(int nIndex)
        {
            // Returns the name of the operator with the given number by scanning every operator
            // record, where element 0 is the number and element 1 the name. It returns an empty
            // string if the read fails or no record matches.
            string ret = "";
            ArrayList records;
            SlpErrCode enmErr = m_slpClient.GetAllRecords(SlpDataTableId.OPERATOR_MANAGE, null, out records);
            if (enmErr != SlpErrCode.ERR_NOT_ERROR)
            {
                return "";
            }

            // The first record with a matching number wins.
            foreach (ArrayList rec in records)
            {
                if ((int)rec[0] == nIndex)
                {
                    ret = rec[1].ToString();
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Widens the key text editor to the key width plus four grid columns, so that its wrapping
        /// follows the key width.
        /// </summary>
        private void RefreshTextAreaSize()
        {
            int nCol = numTextBoxKeyWidth.NumValue;
            Bitmap bitmap = new Bitmap(nCol * m_nDotGridWidth, textKeyText.Height);
            using (Graphics graph = Graphics.FromImage(bitmap))
            {
                // Example: a key 40 units wide with 3 pixels per unit gives a client width of (40
                // + 4) x 3 = 132 pixels; the height stays as it is.
                textKeyText.ClientSize = new Size((nCol + 4) * m_nDotGridWidth, textKeyText.ClientSize.Height);
            }
            bitmap.Dispose();
        }

        //USER:011
        private int CreateKeyNo(int x, int y)
        {
            // Joins X and Y as three zero-padded digits each, e.g. 12 and 5 become 12005. If the
            // conversion throws, the error is logged and 0 is returned.
            try
            {
                string cx = ((int)x).ToString().PadLeft(3, '0');

                string cy = ((int)y).ToString().PadLeft(3, '0');
                return Convert.ToInt32(cx + cy);
            }
            catch (Exception ex)
            {
                theApp.m_EventLog.LogException(ex);
                return 0;
            }
        }

        /// <summary>
        /// A new key width resizes the text editor and rechecks the horizontal fit.
        /// </summary>
        private void numTextBoxKeyWidth_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            // Values of 0 or less are ignored, so neither the resize nor the check runs with a
            // zero width.
            if (numTextBoxKeyWidth.NumValue > 0)
            {
                RefreshTextAreaSize();
                m_bCanSave = CheckNumTextValues(EditNet4PresetKey.CheckNumTextName.KeyWidth);
            }
        }

        /// <summary>
        /// Keeps the editor's font the same size as the key font, so the line breaks shown are the
        /// ones GetDesc stores.
        /// </summary>
        private void numTextBoxFont_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            if (numTextBoxFont.NumValue > 0)
            {
                textKeyText.Font = SlpFont.GetFreeSans(numTextBoxFont.NumValue, FontStyle.Bold, GraphicsUnit.Pixel); 
            }
        }

        /// <summary>
        /// Rechecks the vertical fit only; the title height is adjusted when the field loses focus.
        /// </summary>
        private void numTextBoxKeyHeight_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            if(numTextBoxKeyHeight.NumValue > 0)
            {
                m_bCanSave = CheckNumTextValues(EditNet4PresetKey.CheckNumTextName.KeyHeight);
            }
        }

        /// <summary>
        /// Each position handler checks only its own axis and stores the result in m_bCanSave.
        /// </summary>
        private void numTextBoxKeyPositionX_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            m_bCanSave = CheckNumTextValues(EditNet4PresetKey.CheckNumTextName.KeyPosX);
        }

        private void numTextBoxKeyPositionY_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            m_bCanSave = CheckNumTextValues(EditNet4PresetKey.CheckNumTextName.KeyPosY);
        }

        /// <summary>
        /// On any close other than Save, writes the controls into the snapshot row and asks to save
        /// if they differ from the row as loaded.
        /// </summary>
        private void EditNet4PresetLayoutKey_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_bIsClosing makes this run once per close: setting DialogResult below closes the
            // form again.
            if (m_bIsClosing)
            {
                return;
            }

            m_bIsClosing = true;

            if (m_Image != null)
            {
                m_Image = null;
            }

             // Save has already committed the data, so an OK close skips the check.
             if (this.DialogResult != DialogResult.OK)
            {
                // While a size check is failing, the dialog closes without asking, and the edits
                // are dropped.
                if (!m_bCanSave)
                {
                    return;
                }

                // m_oldRow now holds the control values, while m_CurrentRow still holds the values
                // from load, so the comparison below shows whether anything was edited.
                SaveData2();

                if (m_tablePresetDefLayout.IsRowModified(m_oldRow, m_CurrentRow))
                {
                    if (MessageBox.Show(ResourceManage.GetString("MsgSaveChanges"), theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Declining the duplicate-id prompt cancels the close and focuses the
                        // layout key id.
                        if (!CheckBeforeSave())
                        {
                            e.Cancel = true;
                            // Reset so that the next close attempt runs the check again.
                            m_bIsClosing = false;
                            return;
                        }

                        SaveData();
                        DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        /// <summary>
        /// Each color button opens a color dialog starting at the current color. Only OK changes
        /// the swatch, which is what SaveData stores.
        /// </summary>
        private void buttonColor1_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = labelColor1.BackColor;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                labelColor1.BackColor = cd.Color;
            }
        }

        private void buttonColor2_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = labelColor2.BackColor;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                labelColor2.BackColor = cd.Color;
            }
        }

        private void buttonColor3_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = labelColor3.BackColor;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                labelColor3.BackColor = cd.Color;
            }
        }

        private void buttonColor4_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.Color = labelColor4.BackColor;
            if (cd.ShowDialog() == DialogResult.OK)
            {
                labelColor4.BackColor = cd.Color;
            }
        }

        /// <summary>
        /// Switches between an auto-key (only "PLU", no data, text or image, a layout key id
        /// required) and a normal key, then reselects the first key type.
        /// </summary>
        private void checkBoxAvailAutoKey_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores the assignment made during Load.
            if(m_bisLoad)
                return;

            m_bChangeAutoCheckBox = true;
            comboBoxKeyType.Items.Clear();

            if (checkBoxAvailAutoKey.Checked)
            {
                // An auto-key is offered only as "PLU"; data, sub data, text and image are
                // cleared, and the sub font size is set to 1.
                comboBoxKeyType.Items.Add(m_sPluKeyType);

                numTextKeyData.NumValue = 0;
                numTextBoxSubData.NumValue = 0;
                numTextBoxSubKeyFont.NumValue = 1;
                textKeyText.Text = string.Empty;
                comboBoxImageId.SelectedIndex = 0;                
                m_Image = null;
                pictureBoxImage.Image = null;

                // An auto-key needs a layout key id of at least 1.
                numTextBoxLayoutKeyId.MinimumValue = 1;

                // A key that had no id gets the next free one in its location and group, e.g. 8
                // when the highest there is 7; otherwise its id from load comes back.
                if (m_nSrcLayoutKeyId == 0)
                {
                    numTextBoxLayoutKeyId.NumValue = GetNextLayoutKeyId();
                }
                else
                {
                    numTextBoxLayoutKeyId.NumValue = m_nSrcLayoutKeyId;
                }
            }
            else
            {
                // The full list is restored in m_aKeyTypes order, so combo indexes match
                // m_aKeyTypeIndexes again.
                foreach (SlpField field in m_aKeyTypes)
                {
                    comboBoxKeyType.Items.Add(field.m_sName);
                }

                // A normal key has layout key id 0.
                numTextBoxLayoutKeyId.MinimumValue = 0;
                numTextBoxLayoutKeyId.NumValue = 0;
            }

            ChangeControlEnabled();

            // Fires RefreshDataText while m_bChangeAutoCheckBox is true, so the shape and title
            // height are kept.
            comboBoxKeyType.SelectedIndex = 0;
            m_bChangeAutoCheckBox = false;
        }

        // USER:011
        private void ChangeControlEnabled()
        {
            // Enables either the normal-key inputs or the layout key id, according to the auto-key
            // checkbox.
            bool bEnabled = !checkBoxAvailAutoKey.Checked;

            if (bEnabled == false)
            {
                numTextKeyData.Enabled = false;
                buttonSelect.Enabled = false;
            }
            buttonCopyText.Enabled = bEnabled;
            textKeyText.Enabled= bEnabled;
            comboBoxImageId.Enabled = bEnabled;
            buttonSearch.Enabled = bEnabled;
            buttonEditImage.Enabled = bEnabled;
            // The layout key id can be edited only for auto-keys. For normal keys, RefreshDataText
            // decides whether key data can be edited.
            numTextBoxLayoutKeyId.Enabled = !bEnabled;
        }

        // USER:010
        private bool CheckBeforeSave()
        {
            // Looks for another row in the same location and group with the entered layout key id,
            // and lets the user go on only by confirming. An id of 0 is not checked.
            if (this.numTextBoxLayoutKeyId.NumValue > 0)
            {
                // Validate Layout Key Id
                int nLoc = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 2);
                int nGroupNo = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 3);

                // Location and group come from columns 2 and 3 of the current row, and the filter
                // uses the KeyLocation, GroupNo and LayoutKeyId column names.
                DataRow[] rows = m_datatablePresetDefLayout.Select(string.Format("KeyLocation = {0} and GroupNo = {1} and LayoutKeyId = {2}",
                    nLoc.ToString(), nGroupNo.ToString(), numTextBoxLayoutKeyId.NumValue.ToString()));

                int nLKID = m_tablePresetDefLayout.GetNumericValue(m_CurrentRow, 31);

                // If the id is the stored one, the current row is one of the matches, so only two
                // or more is a duplicate. If the id is new, any match is. Example: stored 5,
                // entered 5, one match means no prompt.
                if (((numTextBoxLayoutKeyId.NumValue != nLKID) && (rows.Length != 0))
                    || ((numTextBoxLayoutKeyId.NumValue == nLKID) && (rows.Length > 1)))
                {
                    // OK accepts the duplicate; Cancel refuses the save and focuses the field.
                    if (MessageBox.Show(ResourceManage.GetString("MsgAskKeyIdAlreadyExist"),
                        theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    {
                        numTextBoxLayoutKeyId.Focus();
                        return false;
                    }
                }
            }
            
            return true;
        }

        private void numTextBoxKeyHeight_Leave(object sender, EventArgs e)
        {
            // When the key height has changed, moves the title height by the same amount if it was
            // more than half of the old key height, then limits it to the new key height.
            int nTitleHeight = numTextBoxTitleHeight.NumValue;
            int nOldTitleKeyHeightDiff = numTextBoxKeyHeight.OldValue - numTextBoxTitleHeight.NumValue;
            int nKeyHeigdDiff = numTextBoxKeyHeight.NumValue - numTextBoxKeyHeight.OldValue;

            if (nKeyHeigdDiff == 0)
                return;

            // Example: old key height 30, title height 20, new key height 40. The gap was 10, 20 >
            // 10, so the title becomes 30. A title of 10 would stay, since 10 is not greater than
            // 20.
            if (nTitleHeight > nOldTitleKeyHeightDiff)
            {
                numTextBoxTitleHeight.NumValue += nKeyHeigdDiff;
            }
            // The title can never be taller than the key.
            if (numTextBoxTitleHeight.NumValue > numTextBoxKeyHeight.NumValue)
            {
                numTextBoxTitleHeight.NumValue = numTextBoxKeyHeight.NumValue;
            }
        }

        /// <summary>
        /// The title height is checked only against the key height.
        /// </summary>
        private void numTextBoxTitleHeight_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            m_bCanSave = CheckNumTextValues(EditNet4PresetKey.CheckNumTextName.TitleHeight);
        }

        // USER:010
        /// <summary>
        /// Get the greatest LayouyKeyId for same location and group on table PresetDefLayout
        /// </summary>
        /// <returns>the greatest LayouyKeyId</returns>
        private int GetNextLayoutKeyId()
        {
            // Returns the highest layout key id in the selected location and group plus one, or 1
            // when there are none. It uses m_nSelectLocation and m_nSelectGroup, not the row's own
            // columns.
            int nLKID = 0;

            // Sorted descending, so the first row holds the highest id (column 31).
            DataRow[] rows = m_datatablePresetDefLayout.Select(string.Format("KeyLocation = {0} and GroupNo = {1}", ((int)m_nSelectLocation).ToString(),
                m_nSelectGroup.ToString()),
                "LayoutKeyId DESC");

            if (rows.Length != 0)
            {
                nLKID = m_tablePresetDefLayout.GetNumericValue(rows[0], 31);
            }
            return nLKID + 1;
        }

        /// <summary>
        /// Runs only the checks for the given field, or all of them for ALL. It stops at the first
        /// failure, shows a message and returns false.
        /// </summary>
        private bool CheckNumTextValues(EditNet4PresetKey.CheckNumTextName nCheckNumTextName)
        {
            if ((nCheckNumTextName == EditNet4PresetKey.CheckNumTextName.ALL)
                 || (nCheckNumTextName == EditNet4PresetKey.CheckNumTextName.KeyPosX)
                 || (nCheckNumTextName == EditNet4PresetKey.CheckNumTextName.KeyWidth))
            {
                // The key's right edge, in pixels, must not pass the location width. Example: X
                // 250 with width 15 gives 249 x 3 + 45 = 792 ≤ 794, which passes, while width 16
                // gives 795 and fails.
                if (m_nLocationWidth < ((numTextBoxKeyPositionX.NumValue - 1) * m_nDotGridWidth + numTextBoxKeyWidth.NumValue * m_nDotGridWidth))
                {
                    MessageBox.Show(ResourceManage.GetString("Preset Key Size too large"), theApp.sSoftName);
                    return false;
                }
            }

            if ((nCheckNumTextName == EditNet4PresetKey.CheckNumTextName.ALL)
                 || (nCheckNumTextName == EditNet4PresetKey.CheckNumTextName.KeyPosY)
                 || (nCheckNumTextName == EditNet4PresetKey.CheckNumTextName.KeyHeight))
            {
                // Same rule for the bottom edge: Y 1 with height 74 gives 222, which fits the
                // height of 222, while height 75 gives 225 and fails.
                if (m_nLocationHeight < ((numTextBoxKeyPositionY.NumValue - 1) * m_nDotGridHeight + numTextBoxKeyHeight.NumValue * m_nDotGridHeight))
                {
                    MessageBox.Show(ResourceManage.GetString("Preset Key Size too large"), theApp.sSoftName);
                    return false;
                }
            }

            if ((nCheckNumTextName == EditNet4PresetKey.CheckNumTextName.ALL)
                 || (nCheckNumTextName == EditNet4PresetKey.CheckNumTextName.TitleHeight)) 
            {
                // Equal heights are allowed; only a title taller than the key fails.
                if (numTextBoxTitleHeight.NumValue > numTextBoxKeyHeight.NumValue)
                {
                    MessageBox.Show(ResourceManage.GetString("Title Hight Size too large"), theApp.sSoftName);
                    return false;
                }
            }

            return true;
        }
        

	}
}
