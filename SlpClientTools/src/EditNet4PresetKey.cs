/*
 * Edits one preset key row in a form: Load fills the key-type list, the image list and every field
 * from m_CurrentRow, and Save writes the controls back into that row by column index.
 * RefreshDataText ties the key type and key data number to a lookup label, the key shape and the
 * title height, and it is re-run whenever either changes. Position, size and title height are
 * checked against the panel grid on every change, and the latest result is kept in m_bCanSave. On
 * a close that is not a save, the edits are written into a snapshot row taken at load and compared
 * with the stored row, and the user is asked whether to save.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Teltavik.Slp.Setup;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.Accessory;
using Teltavik.Slp.Utils;
using Teltavik.Slp.Resource;
using Teltavik.Slp.UI.WinControls;
using System.Collections.Generic;

namespace Teltavik.Slp.SlpClientTools
{
    public partial class EditNet4PresetKey : Teltavik.Slp.UI.WinControls.FormEx
    {
        /// <summary>
        /// Selects which group of checks CheckNumTextValues runs: ALL runs every group, KeyPosX and
        /// KeyWidth share the horizontal bound, KeyPosY and KeyHeight share the vertical bound, and
        /// TitleHeight compares title height with key height.
        /// </summary>
        public enum CheckNumTextName : int
        {
            ALL,
            KeyPosX,
            KeyPosY,
            KeyWidth,
            KeyHeight,
            TitleHeight,
        }

        //---------------------------------------
        // Data
        //---------------------------------------

        public SlpClient m_slpClient;             //!< SLP-Server Object
        /// <summary>
        /// These model flags all default to true, and the code tests them in different orders:
        /// InitKeyType tests Uni9 first, while the image code tests Uni8, then Uni10, then falls
        /// back to Net4. The shape combo stays editable only when m_bIsUni10 is true.
        /// </summary>
        public bool m_bIsUni10 = true;       //!< shape CornerRound is Uni10 or Uni9
        public bool m_bIsUni9 = true;        //!< shape CornerRound is Uni9 or Uni10
        public bool m_bIsUni8 = true;        //!< shape CornerRound is Uni8
        public bool m_bIsWmMicro = true;   //!< is WmMicro
        /// <summary>
        /// The row being edited. Every control is filled from it on load, but it is written only by
        /// SaveData, so until a confirmed save it still holds the stored values.
        /// </summary>
        public DataRow m_CurrentRow;        //!< Selected row
        /// <summary>
        /// All reads and writes of the preset key row go through this table wrapper, either by
        /// PresetKeysField or by plain column index.
        /// </summary>
        public SlpDbTable m_tablePresetKey;

        /// <summary>
        /// Number of dots per grid unit. Key position and size are entered in grid units and
        /// multiplied by these factors for the panel bound checks and the text area width.
        /// </summary>
        public int m_nDotGridWidth = 3;             //!< Grid Width(DotBase)
        public int m_nDotGridHeight = 3;            //!< Grid Height(DotBase)
        public int m_nPresetKeyNo;                  //!< UPC-PresetKey No
        /// <summary>
        /// Filled from the row in InitOthers and copied into the width and height boxes.
        /// </summary>
        public int m_nPresetKeyWidth;               //!< PresetKey width
        public int m_nPresetKeyHeight;              //!< PresetKey height
        /// <summary>
        /// Set from the selected key type's m_bIsButtonStyle each time RefreshDataText runs.
        /// </summary>
        public bool m_bKeyButtonStyle = true;
        /// <summary>
        /// Panel whose m_bIsFirstFlag allows the automatic title-height adjustments; SaveData
        /// clears that flag. When m_bIsUni10 is true this must be set before Load, because
        /// InitOthers reads its flag directly.
        /// </summary>
        public Net4PresetKeyPanel m_SelectCtrl = null;

        //!< Preset Key Setting Field List
        SlpPresetKeySetup m_PresetKeySettings;
        /// <summary>
        /// Parallel to m_aKeyTypeIndexes and to the key type combo items. Position i in the combo
        /// is the SlpField at position i here and its id at position i there.
        /// </summary>
        ArrayList m_aKeyTypes = new ArrayList();                //!< Key Type Field List ( SlpField[] )
        ArrayList m_aKeyTypeIndexes = new ArrayList();          //!< Key Type Numbers List

        /// <summary>
        /// Data table behind the current key meaning, set by GetTableMeanings. It is used for the
        /// record picker and for the "name #number" label.
        /// </summary>
        SlpDataTableId m_nTableId;                              //!< Selected Table ID

        /// <summary>
        /// Parallel to m_aImgRowList and to the image combo. Slot 0 is the "None" placeholder, with
        /// id 0 and a null row.
        /// </summary>
        ArrayList m_aImageIdList = new ArrayList();             //!< Image ID List
        ArrayList m_aImgRowList = new ArrayList();              //!< Image Row List
        /// <summary>
        /// Key of the chosen image, or 0 when "None" is chosen. It is saved into column 17.
        /// </summary>
        int m_nSelectImg;                                       //!< Select Image Number

        /// <summary>
        /// Only one of the three image tables is loaded on a given form, chosen by the model flags.
        /// </summary>
        SlpDbTable m_tableNet4Img;                              //!< Net4Images table
        DataTable m_datatableNet4Img;

        SlpDbTable m_tableUni8Img;                              //!< Uni8Images table
        DataTable m_datatableUni8Img;

        SlpDbTable m_tableUni10Img;                              //!< Uni10Images table
        DataTable m_datatableUni10Img;

        /// <summary>
        /// Detached copy of m_CurrentRow taken at the end of InitOthers. On a non-save close,
        /// SaveData2 writes the edits into it so they can be compared with the stored row.
        /// </summary>
        DataRow m_oldRow;                                       //!< Old data row

        /// <summary>
        /// Touch panel size in dots, used as the upper bounds in CheckNumTextValues.
        /// </summary>
        public int m_nLocationWidth = 794;                  //!< touch panel size width
        public int m_nLocationHeight = 222;                     //!< touch panel size height

        /// <summary>
        /// Set to true once the image editor has been opened from this form.
        /// </summary>
        public bool m_bNeedRefImg = false;

        /// <summary>
        /// Result of the most recent size check. While it is false, FormClosing closes without
        /// prompting or saving.
        /// </summary>
        bool m_bCanSave = true;

        /// <summary>
        /// Image decoded from the selected image row. It serves as the preview and as the
        /// aspect-ratio source for the automatic title height.
        /// </summary>
        private Image m_Image;

        //---------------------------------------
        // construct
        //---------------------------------------

        public bool m_bIsAutoLayoutFlag = false; 
        /// <summary>
        /// InitializeComponent has to run first, because the resource call below walks the controls
        /// it creates and replaces their texts with localized ones.
        /// </summary>
        public EditNet4PresetKey()
        {
            InitializeComponent();

            Resource.ResourceManage.ChangeControlText(this.Controls);
            labelMaxLines.Visible = false;
            label9.Visible = false;
        }


        //---------------------------------------
        // Methods
        //---------------------------------------

        /// copy row to editing textbox
        private void buttonCopyText_Click(object sender, EventArgs e)
        {
            // Copies the lookup text into the editing box. When the lookup label is blank, for
            // example for a key type with nothing to look up, the key type name is copied instead.
            if (labelKeyText.Text.Trim() == "")
                textKeyText.Text = comboBoxKeyType.Text;
            else
                textKeyText.Text = labelKeyText.Text;
        }

        /// <summary>
        /// Stays true until Load has finished. RefreshDataText checks it so that the SelectedIndex
        /// and NumValue assignments made during loading do not reset the stored key shape and title
        /// height.
        /// </summary>
        private bool m_bisLoad = true;

        //保存数据
        private void SaveData()
        {
            // Packs X and Y into one number for column 5. For example, X 12 and Y 5 become "012" +
            // "005", which is 12005; ConvertPostion reverses this on load.
            int index = CreateKeyNo(numTextBoxKeyPositionX.NumValue, numTextBoxKeyPositionY.NumValue);
            m_tablePresetKey.SetValue(m_CurrentRow, 5, index);
            if (comboBoxKeyType.SelectedIndex >= 0)
            {
                // Maps the combo position to the key type id. With no selection the column is left
                // unchanged.
                m_tablePresetKey.SetValue(m_CurrentRow, 13, m_aKeyTypeIndexes[comboBoxKeyType.SelectedIndex]);
            }
            m_tablePresetKey.SetValue(m_CurrentRow, 14, numTextKeyData.NumValue);
            m_tablePresetKey.SetValue(m_CurrentRow, 15, numTextBoxSubData.NumValue);

            // GetDesc turns soft wraps in the text box into explicit line breaks, so the stored
            // text breaks where the editor showed it.
            string sDesc = GetDesc();
            m_tablePresetKey.SetValue(m_CurrentRow, 16, sDesc);
            //字体定义部位
            string descTmp = "<NLF CD=\"FA06" + numTextBoxSubKeyFont.NumValue.ToString("X").PadLeft(2, '0') + "\"/>";

            

            // Sub-key font size stored as a tag with two hex digits. For example, size 12 gives
            // "0C", so the stored value is <NLF CD="FA060C"/>. GetSubFont reads the two characters
            // at offset 13 back.
            m_tablePresetKey.SetValue(m_CurrentRow, 19, descTmp);

            m_tablePresetKey.SetValue(m_CurrentRow, 20, numTextBoxFont.NumValue);
            m_tablePresetKey.SetValue(m_CurrentRow, 10, numTextBoxKeyWidth.NumValue);
            m_tablePresetKey.SetValue(m_CurrentRow, 11, numTextBoxKeyHeight.NumValue);
            m_tablePresetKey.SetValue(m_CurrentRow, 18, numTextBoxTitleHeight.NumValue);

            // Combo position plus one. "Flat Box" at position 0 is stored as 1, and InitOthers
            // subtracts 1 again when it loads.
            m_tablePresetKey.SetValue(m_CurrentRow, 12, comboBoxKeyShape.SelectedIndex + 1);
            m_tablePresetKey.SetValue(m_CurrentRow, 17, m_nSelectImg);
            // Colors are stored as the hexadecimal ARGB value. For example, opaque red,
            // 0xFFFF0000, is stored as "FFFF0000", and InitColors parses it back with base 16.
            m_tablePresetKey.SetValue(m_CurrentRow, 6, labelColor1.BackColor.ToArgb().ToString("X"));
            m_tablePresetKey.SetValue(m_CurrentRow, 7, labelColor2.BackColor.ToArgb().ToString("X"));
            m_tablePresetKey.SetValue(m_CurrentRow, 8, labelColor3.BackColor.ToArgb().ToString("X"));
            m_tablePresetKey.SetValue(m_CurrentRow, 9, labelColor4.BackColor.ToArgb().ToString("X"));
            
            // Once a key has been saved, clearing the panel's first flag stops RefreshDataText and
            // the image handler from recalculating its title height on later edits.
            if (m_SelectCtrl != null)
            {
                m_SelectCtrl.m_bIsFirstFlag = false;
            }
        }
        /// <summary>
        /// Writes the same values as SaveData, but into the m_oldRow snapshot, and leaves
        /// m_CurrentRow and the panel flag alone. FormClosing then compares the snapshot with
        /// m_CurrentRow to find unsaved edits.
        /// </summary>
        private void SaveData2()
        {
            int index = CreateKeyNo(numTextBoxKeyPositionX.NumValue, numTextBoxKeyPositionY.NumValue);
            m_tablePresetKey.SetValue(m_oldRow, 5, index);
            if (comboBoxKeyType.SelectedIndex >= 0)
            {
                m_tablePresetKey.SetValue(m_oldRow, 13, m_aKeyTypeIndexes[comboBoxKeyType.SelectedIndex]);
            }
            m_tablePresetKey.SetValue(m_oldRow, 14, numTextKeyData.NumValue);
            m_tablePresetKey.SetValue(m_oldRow, 15, numTextBoxSubData.NumValue);

            string sDesc = GetDesc();
            m_tablePresetKey.SetValue(m_oldRow, 16, sDesc);
            //字体定义部位
            string descTmp = "<NLF CD=\"FA06" + numTextBoxSubKeyFont.NumValue.ToString("X").PadLeft(2, '0') + "\"/>";



            m_tablePresetKey.SetValue(m_oldRow, 19, descTmp);

            m_tablePresetKey.SetValue(m_oldRow, 20, numTextBoxFont.NumValue);
            m_tablePresetKey.SetValue(m_oldRow, 10, numTextBoxKeyWidth.NumValue);
            m_tablePresetKey.SetValue(m_oldRow, 11, numTextBoxKeyHeight.NumValue);
            m_tablePresetKey.SetValue(m_oldRow, 18, numTextBoxTitleHeight.NumValue);

            m_tablePresetKey.SetValue(m_oldRow, 12, comboBoxKeyShape.SelectedIndex + 1);
            m_tablePresetKey.SetValue(m_oldRow, 17, m_nSelectImg);
            m_tablePresetKey.SetValue(m_oldRow, 6, labelColor1.BackColor.ToArgb().ToString("X"));
            m_tablePresetKey.SetValue(m_oldRow, 7, labelColor2.BackColor.ToArgb().ToString("X"));
            m_tablePresetKey.SetValue(m_oldRow, 8, labelColor3.BackColor.ToArgb().ToString("X"));
            m_tablePresetKey.SetValue(m_oldRow, 9, labelColor4.BackColor.ToArgb().ToString("X"));
        }

        //key数据改变时 画面数据同步更新
        private void numTextKeyData_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            // A new data number can change the lookup text, for example a different PLU's
            // description, so the label is rebuilt.
            RefreshDataText();
        }

        // Load -----------------------------
        //画面加载时对控件的初始化。在画面onShow事件中完成。
        private void EditNet4PresetKey_Load(object sender, EventArgs e)
        {
            
            // Must come first: selecting the stored key type fires RefreshDataText while m_bisLoad
            // is still true, which sets m_nTableId and the data bounds before InitOthers fills in
            // the number.
            InitKeyType();
            // The image table matches the model: Uni8 first, then Uni10, otherwise Net4. The same
            // order is used in buttonSearch_Click and buttonEditImage_Click.
            if (this.m_bIsUni8)
            {
                InitUni8Images();
            }
            else if (this.m_bIsUni10)
            {
                InitUni10Images();
            }
            else
            {
                InitImages();
            }

            // InitOthers runs last among the initializers because it ends by taking the m_oldRow
            // snapshot, which must see every value that was loaded.
            InitColors();
            InitOthers();
            // An auto-layout key opens read-only, with only the Close button left usable.
            if (m_bIsAutoLayoutFlag)
            {
                ChangeControlDisabled(this);
            }
            // From here on, changing the key type resets the key shape and may recalculate the
            // title height.
            m_bisLoad = false;

            // The shape can only be chosen on Uni10. On other models the loaded shape is shown but
            // locked.
            if (!m_bIsUni10) {
                comboBoxKeyShape.Enabled = false;
            }
        }

        //禁用控件
        private void ChangeControlDisabled(Control top)
        {
            // Walks the control tree depth first, so controls nested in panels, such as the key
            // text box inside panel1, are disabled too. Only TextBox, ComboBoxEx and ButtonEx
            // instances are matched.
            foreach (Control ctr in top.Controls)
            {
                if (ctr.HasChildren)
                {
                    ChangeControlDisabled(ctr);
                }
                if (ctr is TextBox)
                {
                    ((TextBox)ctr).Enabled = false;
                }
                else if (ctr is ComboBoxEx)
                {
                    ((ComboBoxEx)ctr).Enabled = false;
                }
                else if (ctr is ButtonEx)
                {
                    // The Close button is left enabled so a read-only form can still be dismissed.
                    if (((ButtonEx)ctr).ButtonType != ButtonEx.ButtonTypes.Close)
                    {
                        ((ButtonEx)ctr).Enabled = false;
                    }
                }
            }
        }

        //  Save & Close ------------------------------------------
        //保存
        private void buttonOK_Click(object sender, EventArgs e)
        {

            // Runs every size check again, because each per-field check only covers the field that
            // changed. Any failed check returns without setting DialogResult, so the form stays
            // open.
            m_bCanSave = this.CheckNumTextValues(CheckNumTextName.ALL);

            if (!m_bCanSave)
            {
                return;
            }

            // Runs the length prompt before anything is written, so declining it leaves the row
            // untouched.
            if (!CheckTextAreaSize())
            {
                return;
            }

            if (!CheckBeforeSave())
            {
                return;
            }

            // DialogResult OK closes the form, and FormClosing sees OK and skips the
            // unsaved-changes prompt.
            SaveData();
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// openType 6, 7 or 5 tells the search form which image table to browse, in the same Uni8,
        /// Uni10, Net4 priority used elsewhere on this form.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            using (SearchImage form = new SearchImage())
            {
                form.m_slpClient = this.m_slpClient;
                if (this.m_bIsUni8)
                {
                    form.openType = 6;
                }
                else if (this.m_bIsUni10)
                {
                    form.openType = 7;
                }
                else {
                    form.openType = 5;
                }
                if (form.ShowDialog() == DialogResult.OK)
                {
                    string sImgNo = form.returnvalue;
                    // An empty result selects the "None" placeholder.
                    if (sImgNo == "")
                    {
                        this.comboBoxImageId.SelectedIndex = 0;
                        return;
                    }
                    // The combo is matched by item text, which holds the image titles. A value
                    // that is not found gives -1, which clears the selection, and the handler
                    // treats that like "None".
                    this.comboBoxImageId.SelectedIndex = this.comboBoxImageId.Items.IndexOf(sImgNo);
                }
            }
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            int nTypeIndex = comboBoxKeyType.SelectedIndex;
            if (nTypeIndex >= 0 && nTypeIndex < m_aKeyTypes.Count)
            {
                // Opens the record picker on the table chosen by the last RefreshDataText,
                // starting from the current number. The number changes only when the picker
                // returns ERR_NONE.
                SlpField field = (SlpField)m_aKeyTypes[nTypeIndex];
                int nMeaning = 0;
                nMeaning = field.GetFlag(0);
                {
                    int nSelectedRec = 0;
                    SlpErrCode err;
                    err = ClientUtils.SelectRecNoFromTable(m_slpClient, m_nTableId, numTextKeyData.NumValue, out nSelectedRec);
                    if (err == SlpErrCode.ERR_NONE)
                    {
                        numTextKeyData.NumValue = nSelectedRec;
                    }
                }
            }
        }

        private void comboBoxKeyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new key type changes the meaning of the data number, so the label, bounds and
            // table id are rebuilt.
            RefreshDataText();
        }

        private void comboBoxImageId_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Position 0 is the "None" placeholder and -1 means no selection. Both clear the
            // preview and set the saved image key to 0.
            int nIndex = this.comboBoxImageId.SelectedIndex;
            if (nIndex <= 0)
            {
                m_nSelectImg = 0;
                this.pictureBoxImage.Image = null;
                return;
            }

            // The row list is aligned with the combo items, so the same position gives the row
            // behind the chosen title.
            DataRow row = (DataRow)m_aImgRowList[nIndex];
            //判断当前模式   uni8 还是net4
            if (m_bIsUni8)
            {
                // Each model branch takes the same steps. It reads the key and comment, builds the
                // name "key.comment" (for example 5 and "logo" give "5.logo"), decodes the stored
                // bytes into the preview and checks that the image file exists. If decoding fails
                // or the file is missing, a warning is shown, but m_nSelectImg keeps the new key.
                string sComment = m_tableUni8Img.GetStringValue(row, (int)Uni8ImagesField.sComment);
                this.m_nSelectImg = m_tableUni8Img.GetNumericValue(row, (int)Uni8ImagesField.nKey);
                if (m_Image != null)
                {
                    m_Image = null;
                }
                string sMesgName = m_nSelectImg.ToString() + "." + sComment;
                byte[] buff = m_tableUni8Img.GetBinValue(row, (int)Uni8ImagesField.bsImage);
                m_Image = SlpUtils.GetImageFromBytes(buff);
                this.pictureBoxImage.Image = m_Image;
                if (m_Image != null && ClientUtils.ExistsUni8ImageFile(sMesgName))
                {
                    // Large images are shrunk to fit the preview, and smaller ones are shown at
                    // their own size, centred.
                    if (m_Image.Width > pictureBoxImage.Width || m_Image.Height > pictureBoxImage.Height)  //图片大于PictureBox
                    {
                        this.pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
                    }
                    else                    //图片小于或等于PictureBox
                    {
                        this.pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
                    }
                }
                else
                {
                    MessageBox.Show(Resource.ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), SlpApp.theApp.sSoftName);
                }
            }
            else if (m_bIsUni10)
            {
                // Same steps as the Uni8 branch, against the Uni10 image table and file check.
                string sComment = m_tableUni10Img.GetStringValue(row, (int)Uni10ImagesField.sComment);
                this.m_nSelectImg = m_tableUni10Img.GetNumericValue(row, (int)Uni10ImagesField.nKey);
                if (m_Image != null)
                {
                    m_Image = null;
                }
                string sMesgName = m_nSelectImg.ToString() + "." + sComment;
                byte[] buff = m_tableUni10Img.GetBinValue(row, (int)Uni10ImagesField.bsImage);
                m_Image = SlpUtils.GetImageFromBytes(buff);
                this.pictureBoxImage.Image = m_Image;
                if (m_Image != null && ClientUtils.ExistsUni10ImageFile(sMesgName))
                {
                    if (m_Image.Width > pictureBoxImage.Width || m_Image.Height > pictureBoxImage.Height)  //图片大于PictureBox
                    {
                        this.pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
                    }
                    else                    //图片小于或等于PictureBox
                    {
                        this.pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
                    }
                }
                else
                {
                    MessageBox.Show(Resource.ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), SlpApp.theApp.sSoftName);
                }
            }
            else
            {
                // Same steps again, against the Net4 image table and file check.
                string sComment = m_tableNet4Img.GetStringValue(row, (int)Net4ImagesField.sComment);
                this.m_nSelectImg = m_tableNet4Img.GetNumericValue(row, (int)Net4ImagesField.nKey);
                if (m_Image != null)
                {
                    m_Image = null;
                }
                string sMesgName = m_nSelectImg.ToString() + "." + sComment;
                byte[] buff = m_tableNet4Img.GetBinValue(row, (int)Net4ImagesField.bsImage);
                m_Image = SlpUtils.GetImageFromBytes(buff);
                this.pictureBoxImage.Image = m_Image;
                if (m_Image != null && ClientUtils.ExistsNet4ImageFile(sMesgName))
                {
                    if (m_Image.Width > pictureBoxImage.Width || m_Image.Height > pictureBoxImage.Height)  //图片大于PictureBox
                    {
                        this.pictureBoxImage.SizeMode = PictureBoxSizeMode.Zoom;
                    }
                    else                    //图片小于或等于PictureBox
                    {
                        this.pictureBoxImage.SizeMode = PictureBoxSizeMode.CenterImage;
                    }
                }
                else
                {
                    MessageBox.Show(Resource.ResourceManage.GetString("There is not image data for a database.Please choose other images, or, register again."), SlpApp.theApp.sSoftName);
                }
            }

            //按钮大小随图片而变化
            if (this.numTextBoxTitleHeight.Enabled && this.m_Image != null && this.m_SelectCtrl != null && this.m_SelectCtrl.m_bIsFirstFlag)
            {
                int heightTmp = this.numTextBoxKeyHeight.NumValue;
                int widthTmp = this.numTextBoxKeyWidth.NumValue;
                float imageHeight = this.m_Image.Size.Height;
                float imageWidth = this.m_Image.Size.Width;
                float rate = imageHeight / imageWidth;
                imageWidth = heightTmp / rate;
                imageHeight = heightTmp;
                if (imageWidth > widthTmp)
                {
                    imageWidth = widthTmp;
                    imageHeight = widthTmp * rate;
                }
                this.numTextBoxTitleHeight.NumValue = (int)(imageHeight);
            }
        }

        // Initialize -----------------------------
        // Key Type
        private void InitKeyType()
        {
            // Rebuilds both parallel lists from the field list of the model, tested in the order
            // Uni9, Uni8, Uni10, WmMicro, then WMAI as the fallback.
            m_aKeyTypes.Clear();
            m_aKeyTypeIndexes.Clear();
            int fieldId;
            SlpFieldList list = null;

            // The stored key type id is used below to preselect the matching combo entry.
            fieldId = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nKeyType);
            //取出相应型号按钮列表 Uni9  Uni8  Uni10  WmMicro  WMAI
            m_PresetKeySettings = SlpClient.m_Setup.m_PresetKeySettings;
            if (m_bIsUni9)
            {
                list = m_PresetKeySettings.m_aKeyTypesUni9;
            }
            else if (m_bIsUni8 )
            {
                list = m_PresetKeySettings.m_aKeyTypesUni8;
            }
            else if (m_bIsUni10)
            {
                list = m_PresetKeySettings.m_aKeyTypesUni10;
            }
            else if (m_bIsWmMicro)
            {
                list = m_PresetKeySettings.m_aKeyTypesWmMicro;
            }
            else
            {
                list = m_PresetKeySettings.m_aKeyTypesWMAI;
            }
            for (int i = 0; i < list.m_aFields.Count; i++)
            {
                SlpField item = (SlpField)list.m_aFields[i];
                int action = item.GetFlag(0);
                // On auto-layout keys, type id 1 is offered only when the row already has that
                // type.
                if (m_bIsAutoLayoutFlag && fieldId != 1 && item.m_nId == 1)
                    continue;

                // Disabled fields are left out of both lists, so a stored type that is disabled
                // has no entry to select.
                if (item.m_bIsEnabled)
                {
                    m_aKeyTypes.Add(item);
                    m_aKeyTypeIndexes.Add(item.m_nId);
                }
            }

            // Each assignment to SelectedIndex fires comboBoxKeyType_SelectedIndexChanged. If no
            // id matches, nothing is selected and RefreshDataText falls into its empty branch.
            comboBoxKeyType.Items.Clear();
            foreach (SlpField field in m_aKeyTypes)
            {
                comboBoxKeyType.Items.Add(field.m_sName);
                if (field.m_nId == fieldId)
                {
                    comboBoxKeyType.SelectedIndex = comboBoxKeyType.Items.Count - 1;
                }
            }
        }

        
        /// <summary>
        /// Fills the image combo from the Net4 image table, sorted by key, behind a "None" entry,
        /// then selects the row's stored image.
        /// </summary>
        private void InitImages()
        {
            m_aImgRowList.Clear();
            m_aImageIdList.Clear();
            this.comboBoxImageId.Items.Clear();

            m_aImgRowList.Add(null);
            m_aImageIdList.Add(0);
            this.comboBoxImageId.Items.Add(Resource.ResourceManage.GetString("None"));
            // Selecting the placeholder first clears the preview, so a failed table read still
            // leaves a valid "None" selection.
            this.comboBoxImageId.SelectedIndex = 0;

            m_tableNet4Img = m_slpClient.GetTable(SlpDataTableId.Net4Images);
            // If the table cannot be read, only the "None" entry is offered.
            if (m_tableNet4Img.Get(out m_datatableNet4Img) == SlpErrCode.ERR_NONE)     // NG -> return;
            {
                if (m_datatableNet4Img.Rows.Count > 0)
                {
                    using (DataView view = new DataView(m_datatableNet4Img))
                    {
                        view.Sort = m_datatableNet4Img.Columns[(int)Net4ImagesField.nKey].ColumnName;
                        foreach (DataRowView rowView in view)
                        {
                            string sMesgName = rowView[(int)Net4ImagesField.nKey].ToString() + "." + rowView[(int)Net4ImagesField.sComment].ToString();
                            byte[] buff = null;
                            if (!(rowView[(int)Net4ImagesField.bsImage] is DBNull))
                            {
                                buff = (byte[])rowView[(int)Net4ImagesField.bsImage];
                            }
                            // The decoded image is disposed right away. The lists get the row and
                            // its key, and the combo gets the title.
                            using (Image img = SlpUtils.GetImageFromBytes(buff))
                            {
                                m_aImgRowList.Add(rowView.Row);
                                m_aImageIdList.Add(m_tableNet4Img.GetNumericValue(rowView.Row, (int)Net4ImagesField.nKey));
                                this.comboBoxImageId.Items.Add(m_tableNet4Img.GetStringValue(rowView.Row, (int)Net4ImagesField.sTitle));
                            }
                        }
                    }

                    // If the stored image id is not in the list, the selection stays at "None".
                    int id = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nImgId);
                    if (m_aImageIdList.IndexOf(id) >= 0)
                    {
                        this.comboBoxImageId.SelectedIndex = m_aImageIdList.IndexOf(id);
                    }
                }
            }
        }

        /// <summary>
        /// Same as InitImages, but loads the Uni8 image table.
        /// </summary>
        private void InitUni8Images()
        {
            m_aImgRowList.Clear();
            m_aImageIdList.Clear();
            this.comboBoxImageId.Items.Clear();

            m_aImgRowList.Add(null);
            m_aImageIdList.Add(0);
            this.comboBoxImageId.Items.Add(Resource.ResourceManage.GetString("None"));
            this.comboBoxImageId.SelectedIndex = 0;
            //Uni8Images
            //InternalTable的初始化
            m_tableUni8Img = m_slpClient.GetTable(SlpDataTableId.Uni8Images);
            if (m_tableUni8Img.Get(out m_datatableUni8Img) == SlpErrCode.ERR_NONE)     // NG -> return;
            {
                //判断关键字1的判空
                if (m_datatableUni8Img.Rows.Count > 0)
                {
                    using (DataView view = new DataView(m_datatableUni8Img))
                    {
                        //根据关键字进行排序
                        view.Sort = m_datatableUni8Img.Columns[(int)Net4ImagesField.nKey].ColumnName;
                        foreach (DataRowView rowView in view)
                        {
                            //关键字1.标题
                            string sMesgName = rowView[(int)Net4ImagesField.nKey].ToString() + "." + rowView[(int)Net4ImagesField.sComment].ToString();
                            byte[] buff = null;
                            if (!(rowView[(int)Uni8ImagesField.bsImage] is DBNull))
                            {
                                buff = (byte[])rowView[(int)Uni8ImagesField.bsImage];
                            }
                            using (Image img = SlpUtils.GetImageFromBytes(buff))
                            {
                                m_aImgRowList.Add(rowView.Row);
                                m_aImageIdList.Add(m_tableUni8Img.GetNumericValue(rowView.Row, (int)Uni8ImagesField.nKey));
                                this.comboBoxImageId.Items.Add(m_tableUni8Img.GetStringValue(rowView.Row, (int)Uni8ImagesField.sTitle));
                            }
                        }
                    }

                    int id = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nImgId);
                    if (m_aImageIdList.IndexOf(id) >= 0)
                    {
                        this.comboBoxImageId.SelectedIndex = m_aImageIdList.IndexOf(id);
                    }
                }
            }
        }

        /// <summary>
        /// Same as InitImages, but loads the Uni10 image table.
        /// </summary>
        private void InitUni10Images()
        {
            m_aImgRowList.Clear();
            m_aImageIdList.Clear();
            this.comboBoxImageId.Items.Clear();

            m_aImgRowList.Add(null);
            m_aImageIdList.Add(0);
            this.comboBoxImageId.Items.Add(Resource.ResourceManage.GetString("None"));
            this.comboBoxImageId.SelectedIndex = 0;
            //Uni10Images
            //InternalTable的初始化
            m_tableUni10Img = m_slpClient.GetTable(SlpDataTableId.Uni10Images);
            if (m_tableUni10Img.Get(out m_datatableUni10Img) == SlpErrCode.ERR_NONE)     // NG -> return;
            {
                //判断关键字1的判空
                if (m_datatableUni10Img.Rows.Count > 0)
                {
                    using (DataView view = new DataView(m_datatableUni10Img))
                    {
                        //根据关键字进行排序
                        view.Sort = m_datatableUni10Img.Columns[(int)Net4ImagesField.nKey].ColumnName;
                        foreach (DataRowView rowView in view)
                        {
                            //关键字1.标题
                            string sMesgName = rowView[(int)Net4ImagesField.nKey].ToString() + "." + rowView[(int)Net4ImagesField.sComment].ToString();
                            byte[] buff = null;
                            if (!(rowView[(int)Net4ImagesField.bsImage] is DBNull))
                            {
                                buff = (byte[])rowView[(int)Net4ImagesField.bsImage];
                            }
                            using (Image img = SlpUtils.GetImageFromBytes(buff))
                            {
                                m_aImgRowList.Add(rowView.Row);
                                m_aImageIdList.Add(m_tableUni10Img.GetNumericValue(rowView.Row, (int)Uni8ImagesField.nKey));
                                this.comboBoxImageId.Items.Add(m_tableUni10Img.GetStringValue(rowView.Row, (int)Uni8ImagesField.sTitle));
                            }
                        }
                    }

                    int id = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nImgId);
                    if (m_aImageIdList.IndexOf(id) >= 0)
                    {
                        this.comboBoxImageId.SelectedIndex = m_aImageIdList.IndexOf(id);
                    }
                }
            }
        }
        /// <summary>
        /// Parses the four stored hex colors. For example, "FFFF0000" parses to -65536, which
        /// Color.FromArgb turns back into opaque red, matching what SaveData writes.
        /// </summary>
        private void InitColors()
        {
            //整数のデータインデックスを変換する
            int c1, c2, c3, c4;
            c1 = Convert.ToInt32(m_tablePresetKey.GetStringValue(m_CurrentRow, (int)PresetKeysField.Color1), 16);
            c2 = Convert.ToInt32(m_tablePresetKey.GetStringValue(m_CurrentRow, (int)PresetKeysField.Color2), 16);
            c3 = Convert.ToInt32(m_tablePresetKey.GetStringValue(m_CurrentRow, (int)PresetKeysField.Color3), 16);
            c4 = Convert.ToInt32(m_tablePresetKey.GetStringValue(m_CurrentRow, (int)PresetKeysField.Color4), 16);

            labelColor1.BackColor = Color.FromArgb(c1);
            labelColor2.BackColor = Color.FromArgb(c2);
            labelColor3.BackColor = Color.FromArgb(c3);
            labelColor4.BackColor = Color.FromArgb(c4);
        }

        /// <summary>
        /// Shape items are added in the order SaveData relies on, so stored value n maps to
        /// position n-1.
        /// </summary>
        private void InitOthers()
        {
            this.comboBoxKeyShape.Items.Clear();
            this.comboBoxKeyShape.Items.Add(Resource.ResourceManage.GetString("Flat Box"));
            this.comboBoxKeyShape.Items.Add(Resource.ResourceManage.GetString("Corner Round"));
            this.comboBoxKeyShape.Items.Add(Resource.ResourceManage.GetString("Thick Box"));                        
            this.comboBoxKeyShape.Items.Add(Resource.ResourceManage.GetString("Thick Corner Round"));
            // A Uni10 key still on its first edit starts as "Flat Box", whatever shape is stored.
            if (m_bIsUni10 && m_SelectCtrl.m_bIsFirstFlag)
            {
                this.comboBoxKeyShape.SelectedIndex = 0;
            }
            else if(m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nPresetType) == 7){
                this.comboBoxKeyShape.SelectedIndex = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nPresetType) - 7;
            }
            else{
                this.comboBoxKeyShape.SelectedIndex = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nPresetType) - 1;
            }
            numTextKeyData.NumValue = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nData);
            numTextBoxSubData.NumValue = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nData2);
            int fontDesc = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.FontSize);
            // Column 19 holds the sub-font tag written by SaveData, and GetSubFont decodes it.
            this.numTextBoxSubKeyFont.NumValue = GetSubFont(m_tablePresetKey.GetStringValue(m_CurrentRow, 19));
            {
                int nbPos, x = 1, y = 1;
                nbPos = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nLocation);
                // Unpacks the six-digit position, for example 12005 into X 12 and Y 5.
                ConvertPostion(nbPos, out x, out y);

                numTextBoxKeyPositionX.NumValue = x;
                numTextBoxKeyPositionY.NumValue = y;

                m_nPresetKeyWidth = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nWidth);
                m_nPresetKeyHeight = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nHeight);
                numTextBoxKeyWidth.NumValue = m_nPresetKeyWidth;
                numTextBoxKeyHeight.NumValue = m_nPresetKeyHeight;
                numTextBoxTitleHeight.NumValue = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nTitleHeight);

                // Widens the text box to match the key width that was just loaded.
                RefreshTextAreaSize();
            }
            // Set after the key data number, so the stored description replaces any text the
            // lookup in RefreshDataText copied into the box.
            textKeyText.Text = m_tablePresetKey.GetStringValue(m_CurrentRow, (int)PresetKeysField.sDesc);
            numTextBoxFont.NumValue = fontDesc;

            // Shows the editing text in the key's pixel font size, so soft wraps in the box
            // approximate the key face that GetDesc turns into breaks.
            this.textKeyText.Font = SlpFont.GetFreeSans(fontDesc, FontStyle.Bold, GraphicsUnit.Pixel);

            // original row for change check
            m_oldRow = m_CurrentRow.Table.NewRow();
            m_tablePresetKey.CopyRowValues(m_oldRow, m_CurrentRow);
        }
        /// <summary>
        /// Reads the two hex digits at offset 13 of the tag. "&lt;NLF CD=\"FA060C\"/&gt;" gives
        /// "0C", which is 12. A short, null or non-hex value raises an exception, which is caught,
        /// and the method returns 0.
        /// </summary>
        private int GetSubFont(string sDesc)
        {            
            int fontDesc = 0;
            try {
                fontDesc = Convert.ToInt32(sDesc.Substring(13, 2), 16);
            } catch(Exception) { 
                //兼容老的SDK
            }
            return fontDesc;
        }

        //返还大小写表示的坐标(值小的会按照前面个数补0)px:3位  py:3位
        private void ConvertPostion(int nPos, out int px, out int py)
        {
            px = 0;
            py = 0;

            string buff = nPos.ToString().PadLeft(6, '0');

            px = System.Convert.ToInt32(buff.Substring(0, 3));
            py = System.Convert.ToInt32(buff.Substring(3));
        }

        //从文本框中取值进行处理---------保存数据时用的
        private string GetDesc()
        {
            // Rebuilds the text one character at a time. Typed CRLF pairs are kept and counted,
            // and a break is added wherever the box wrapped a line on its own.
            int length = this.textKeyText.TextLength;
            string desc = string.Empty;
            int lines = 1;

            for (int i = 0; i < length; i++)
            {
                if (i + 2 < length && this.textKeyText.Text.Substring(i, 2) == "\r\n")
                {
                    desc += "\r\n";
                    i++;
                    lines++;
                    continue;
                }
                // A change in the text box's line number without a typed break means a soft wrap
                // occurred here, so an explicit break is inserted. Lines count from the first
                // character's (Mono's text box numbers them from 1).
                if (this.textKeyText.GetLineFromCharIndex(i) - this.textKeyText.GetLineFromCharIndex(0) + 1 != lines)
                {
                    // Does not add a break right after a typed CRLF, so a wrap that starts a typed
                    // line is not doubled.
                    if (i - 2 >= 0 && this.textKeyText.Text.Substring(i - 2, 2) != "\r\n")
                    {
                        desc += "\r\n";
                        lines++;
                    }
                }
                desc += this.textKeyText.Text.Substring(i, 1);
            }

            return desc;
        }

        private string AddFontToDesc(string sDesc)
        {
            return "";
        }

        /// <summary>
        /// After the image editor closes, the list is reloaded. This resets the combo to the image
        /// id stored in m_CurrentRow, so an unsaved pick made before editing is lost.
        /// </summary>
        private void buttonEditImage_Click(object sender, EventArgs e)
        {
            if (m_bIsUni8)
            {
                ClientUtils.DoImageUni8(SlpDataTableId.Uni8Images);
                InitUni8Images();
            }
            else if (m_bIsUni10)
            {
                ClientUtils.DoImageUni10(SlpDataTableId.Uni10Images);
                InitUni10Images();
            }
            else {
                ClientUtils.DoImageNet4(SlpDataTableId.Net4Images);
                InitImages();
            }
            m_bNeedRefImg = true;
        }

        /// <summary>
        /// Rebuilds everything that depends on the selected key type: the shape, the title height
        /// (only after load), the data table, the lookup label, the Select button and the bounds on
        /// the data box.
        /// </summary>
        private void RefreshDataText()
        {
            int nTypeIndex = comboBoxKeyType.SelectedIndex;
            if (nTypeIndex >= 0 && nTypeIndex < m_aKeyTypes.Count)
            {
                int fieldId = Convert.ToInt32(m_aKeyTypeIndexes[nTypeIndex]);
                SlpField field = (SlpField)m_aKeyTypes[nTypeIndex];
                int meaning = field.GetFlag(0);
                m_bKeyButtonStyle = field.m_bIsButtonStyle;

                bool bTitleState = m_bKeyButtonStyle;

                // During load these are left alone, so the stored shape and title height survive.
                // Afterwards, each key type change applies the field's default shape.
                if (!m_bisLoad)
                {
                    this.comboBoxKeyShape.SelectedIndex = field.m_nNet4KeyShape;
                    if (m_bKeyButtonStyle)
                    {
                        if (this.numTextBoxTitleHeight.Enabled)
                        {
                            //按钮大小随图片而变化
                            if (this.m_SelectCtrl != null && this.m_SelectCtrl.m_bIsFirstFlag && pictureBoxImage.Image != null)
                            {
                                int heightTmp = this.numTextBoxKeyHeight.NumValue;
                                int widthTmp = this.numTextBoxKeyWidth.NumValue;
                                float imageHeight = this.m_Image.Size.Height;
                                float imageWidth = this.m_Image.Size.Width;
                                float rate = imageHeight / imageWidth;
                                imageWidth = heightTmp / rate;
                                imageHeight = heightTmp;
                                if (imageWidth > widthTmp)
                                {
                                    imageWidth = widthTmp;
                                    imageHeight = widthTmp * rate;
                                }
                                this.numTextBoxTitleHeight.NumValue = (int)(imageHeight);
                            }
                            else if (this.m_SelectCtrl!=null && this.m_SelectCtrl.m_bIsFirstFlag)
                            {
                                // With no image, a button-style key's title takes the full key
                                // height.
                                this.numTextBoxTitleHeight.NumValue = this.numTextBoxKeyHeight.NumValue;
                            }
                        }
                    }
                    else if (this.m_SelectCtrl != null && this.m_SelectCtrl.m_bIsFirstFlag)
                    {
                        // A key that is not button-style gets back the stored title height.
                        this.numTextBoxTitleHeight.NumValue = m_tablePresetKey.GetNumericValue(m_CurrentRow, (int)PresetKeysField.nTitleHeight);
                    }
                      
                }

                // Must run before the label switch, which names m_nTableId in its text.
                GetTableMeanings(meaning, ref m_nTableId);
            
                switch (meaning)
                {
                    // A PLU key shows the product's two description lines and copies them into the
                    // editing box. An unknown PLU clears both.
                    case (int)KeyTypeMeaning.ePluNo:
                        PluSummary pluData = m_slpClient.GetPluSummary(numTextKeyData.NumValue);
                        if (pluData != null)
                        {
                            this.labelKeyText.Text = pluData.m_sDescLine1 + "\r\n" + pluData.m_sDescLine2;
                            this.textKeyText.Text = this.labelKeyText.Text;
                        }
                        else
                        {
                            labelKeyText.Text = "";
                            this.textKeyText.Text = "";
                        }
                        break;
                    // Operator keys show the operator's name, found by scanning the operator
                    // table.
                    case (int)KeyTypeMeaning.eOperatorNo:
                        labelKeyText.Text = GetOperatorNameByNo(numTextKeyData.NumValue);
                        this.textKeyText.Text = this.labelKeyText.Text;
                        break;
                    case (int)KeyTypeMeaning.eHotPluNo:
                    case (int)KeyTypeMeaning.eLabelPresetNo:
                    case (int)KeyTypeMeaning.eReceiptPresetNo:
                    case (int)KeyTypeMeaning.eDepartmentNo:
                    case (int)KeyTypeMeaning.eTaxNo:
                    case (int)KeyTypeMeaning.eGroupNo:
                    case (int)KeyTypeMeaning.eCategoryNo:
                    case (int)KeyTypeMeaning.eRFAppNo:
                    case (int)KeyTypeMeaning.eRFDeviceNo:
                    case (int)KeyTypeMeaning.eFixedMsgNo:
                    case (int)KeyTypeMeaning.eTareModeNo:
                    case (int)KeyTypeMeaning.eBarcodeModeNo:
                    case (int)KeyTypeMeaning.eCurrencyMode:
                    case (int)KeyTypeMeaning.ePluCategoryTableNo:
                    case (int)KeyTypeMeaning.eModifierNo:
                    case (int)KeyTypeMeaning.eIngredientNo:
                    case (int)KeyTypeMeaning.eParameterNo:
                    case (int)KeyTypeMeaning.eNutrientNo:
                    case (int)KeyTypeMeaning.ePluImageNo:
                    case (int)KeyTypeMeaning.eSearchReportsNo:
                    case (int)KeyTypeMeaning.ePluOffsetsNo:
                        // Keys that refer to a table record show the table name followed by "#"
                        // and the number.
                        labelKeyText.Text = string.Format("{0} #{1}", SlpUtils.GetSlpDataTableName(m_nTableId), numTextKeyData.NumValue);
                        break;
                    case (int)KeyTypeMeaning.ePluSelect:
                    case (int)KeyTypeMeaning.eIngSelect:
                    case (int)KeyTypeMeaning.eNutSelect:
                    case (int)KeyTypeMeaning.eLinkSelectPlu:
                        labelKeyText.Text = string.Format("{0} #{1}", SlpUtils.GetSlpDataTableName(m_nTableId), numTextKeyData.NumValue);
                        break;
                    default:
                        // Other keys show their type name, followed by the number with the field's
                        // decimal places when the number is shown.
                        if (field.m_bIsDisplay)
                            labelKeyText.Text = string.Format("{0} {1}",  field.m_sName, SlpConvert.Int2String(numTextKeyData.NumValue,field.m_nDecPtDigits));
                        else
                            labelKeyText.Text = field.m_sName;
                        break;
                }
                buttonCopyText.Enabled = true;

                // Depends on the numeric order of KeyTypeMeaning. Select is enabled for meanings
                // from ePluNo through eOperatorNo and from eTaxNo through eLinkSelectPlu.
                if ((int)KeyTypeMeaning.ePluNo <= meaning && meaning <= (int)KeyTypeMeaning.eOperatorNo ||
                    (int)KeyTypeMeaning.eTaxNo <= meaning && meaning <= (int)KeyTypeMeaning.eLinkSelectPlu)
                    buttonSelect.Enabled = true;
                else
                    buttonSelect.Enabled = false;

                // The data box takes its range and decimal places from the selected field, and it
                // is disabled for fields whose value is not shown.
                numTextKeyData.MaximumValue = (int)(field.m_nMaxValue);
                numTextKeyData.MinimumValue = (int)(field.m_nMinValue);
                numTextKeyData.DecPtDigits = field.m_nDecPtDigits;
                numTextKeyData.Enabled = field.m_bIsDisplay;

                // bTitleState is forced to false here, so the data box and the Select button stay
                // visible for every key type.
                bTitleState = false;

                numTextKeyData.Visible = !bTitleState;
                buttonSelect.Visible = !bTitleState;
            }
            else
            {
                // With no key type selected, there is nothing to look up or copy.
                labelKeyText.Text = "";
                buttonCopyText.Enabled = false;
                buttonSelect.Enabled = false;
            }
        }

        /// <summary>
        /// Maps a key meaning to the table its number refers to. Any meaning not listed falls back
        /// to the product table.
        /// </summary>
        private void GetTableMeanings(int keyMeaning, ref SlpDataTableId tableid)
        {
            switch (keyMeaning)
            {
                case (int)KeyTypeMeaning.ePluNo:
                    tableid = SlpDataTableId.ProdMain;
                    break;
                case (int)KeyTypeMeaning.eOperatorNo:
                    tableid = SlpDataTableId.Operators;
                    break;
                case (int)KeyTypeMeaning.eHotPluNo:
                    tableid = SlpDataTableId.HotPlu;
                    break;
                case (int)KeyTypeMeaning.eLabelPresetNo:
                    tableid = SlpDataTableId.LabelPluPrst;
                    break;
                case (int)KeyTypeMeaning.eReceiptPresetNo:
                    tableid = SlpDataTableId.RecPresets;
                    break;
                case (int)KeyTypeMeaning.eDepartmentNo:
                    tableid = SlpDataTableId.Departments;
                    break;
                case (int)KeyTypeMeaning.eTaxNo:
                    tableid = SlpDataTableId.Taxes;
                    break;
                case (int)KeyTypeMeaning.eGroupNo:
                    tableid = SlpDataTableId.Groups;
                    break;
                case (int)KeyTypeMeaning.eCategoryNo:
                    tableid = SlpDataTableId.Categories;
                    break;
                case (int)KeyTypeMeaning.eRFAppNo:
                    tableid = SlpDataTableId.RFBarcodeApp;
                    break;
                case (int)KeyTypeMeaning.eRFDeviceNo:
                    tableid = SlpDataTableId.RFBcodeDevice;
                    break;
                case (int)KeyTypeMeaning.eFixedMsgNo:
                    tableid = SlpDataTableId.FixedMsg;
                    break;
                case (int)KeyTypeMeaning.eTareModeNo:
                    tableid = SlpDataTableId.TareModes;
                    break;
                case (int)KeyTypeMeaning.eBarcodeModeNo:
                    tableid = SlpDataTableId.BarcodeModes;
                    break;
                case (int)KeyTypeMeaning.eCurrencyMode:
                    tableid = SlpDataTableId.MCurrency;
                    break;
                case (int)KeyTypeMeaning.ePluCategoryTableNo:
                    tableid = SlpDataTableId.PluCategories;
                    break;
                case (int)KeyTypeMeaning.eModifierNo:
                    tableid = SlpDataTableId.Modifiers;
                    break;
                case (int)KeyTypeMeaning.eIngredientNo:
                    tableid = SlpDataTableId.Ingredients;
                    break;
                case (int)KeyTypeMeaning.eParameterNo:
                    tableid = SlpDataTableId.Parameters;
                    break;
                case (int)KeyTypeMeaning.eNutrientNo:
                    tableid = SlpDataTableId.Nutrients;
                    break;
                case (int)KeyTypeMeaning.ePluImageNo:
                    tableid = SlpDataTableId.Net4CategoryImages;
                    break;
                case (int)KeyTypeMeaning.eSearchReportsNo:
                    tableid = SlpDataTableId.SearchReports;
                    break;
                case (int)KeyTypeMeaning.ePluOffsetsNo:
                    tableid = SlpDataTableId.PluOffsets;
                    break;
                case (int)KeyTypeMeaning.ePluSelect:
                    tableid = SlpDataTableId.PluSelect;
                    break;
                case (int)KeyTypeMeaning.eIngSelect:
                    tableid = SlpDataTableId.IngSelect;
                    break;
                case (int)KeyTypeMeaning.eLinkSelectPlu:
                    tableid = SlpDataTableId.LinkSelectPlu;
                    break;
                case (int)KeyTypeMeaning.eNutSelect:
                    tableid = SlpDataTableId.NutSelect;
                    break;
                default:
                    tableid = SlpDataTableId.ProdMain;
                    break;
            }
        }

        /// <summary>
        /// Fetches every operator record and returns the name whose key matches. Returns "" if the
        /// read fails or no key matches.
        /// </summary>
        private string GetOperatorNameByNo(int nIndex)
        {
            string sOperatorName = "";
            ArrayList list = null;
            if (m_slpClient.GetAllRecords(SlpDataTableId.Operators, null, out list) != SlpErrCode.ERR_NONE)
                return "";
            foreach (ArrayList row in list)
            {
                if ((int)(row[(int)OperatorsField.nKey]) == nIndex)
                {
                    sOperatorName = row[(int)OperatorsField.sName].ToString();
                    break;
                }
            }
            return sOperatorName;
        }

        // ------ Resize Text Area

        private void RefreshTextAreaSize()
        {
            // The text box width follows the key width plus 4 grid units. Width 20 with a 3-dot
            // grid gives (20 + 4) × 3 = 72 pixels.
            int nWidth = 0;

            nWidth = numTextBoxKeyWidth.NumValue;
            textKeyText.ClientSize = new Size((int)((nWidth + 4) * m_nDotGridWidth), textKeyText.ClientSize.Height);
        }

        //生成唯一的i
        private int CreateKeyNo(int x, int y)
        {
            // Builds the position as a decimal string: X padded to three digits, then Y padded to
            // three. X 12 and Y 5 give "012005", which is 12005. For Y = -5 the padding gives
            // "0-5", the parse throws, and the exception is logged and 0 is returned.
            try{
                int px = x;
                int py = y;
                string byteX = px.ToString().PadLeft(3, '0');
                string byteY = py.ToString();
                byteY = byteY.PadLeft(3, '0');
                return Convert.ToInt32(byteX + byteY);
            }catch(Exception ex){
                SlpApp.theApp.m_EventLog.LogException(ex);
                return 0;
            }
        }

        //文本边界的检查
        private bool CheckTextAreaSize()
        {
            bool bResult = true;

            

            return bResult;
        }

        /// <summary>
        /// A new width resizes the text box and rechecks the horizontal bound. m_bCanSave only
        /// reflects this latest check.
        /// </summary>
        private void numTextBoxKeyWidth_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            if (numTextBoxKeyWidth.NumValue > 0)
            {
                this.RefreshTextAreaSize();
                this.m_bCanSave = this.CheckNumTextValues(CheckNumTextName.KeyWidth);
            }
        }

        private void numTextBoxFont_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            // Values of 0 or less are ignored, so the box keeps its last valid font.
            if (numTextBoxFont.NumValue > 0)
            {
                this.textKeyText.Font = SlpFont.GetFreeSans(numTextBoxFont.NumValue, FontStyle.Bold, GraphicsUnit.Pixel);
            }
        }

        private void numTextBoxKeyHeight_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            if (numTextBoxKeyHeight.NumValue > 0)
            {
                // Rechecks only the vertical bound. The title height is adjusted separately when
                // the box loses focus.
                this.m_bCanSave = this.CheckNumTextValues(CheckNumTextName.KeyHeight);
            }
        }

        private void numTextBoxKeyPositionX_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            //判断值是否在有效范围内
            this.m_bCanSave = this.CheckNumTextValues(CheckNumTextName.KeyPosX);
        }

        private void numTextBoxKeyPositionY_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            this.m_bCanSave = this.CheckNumTextValues(CheckNumTextName.KeyPosY);
        }

        /// <summary>
        /// Handles every close that is not a save: it checks for unsaved edits and offers to save
        /// them.
        /// </summary>
        private void EditNet4PresetKey_FormClosing(object sender, FormClosingEventArgs e)
        {
            // m_bIsClosing keeps this body from running twice during one close. It is reset only
            // when the close is cancelled.
            if (m_bIsClosing)
                return;
            else
                m_bIsClosing = true;

            if (this.m_Image != null)
            {
                this.m_Image = null;
            }
            // A close after a successful Save has DialogResult OK and needs no prompt.
            if (this.DialogResult != DialogResult.OK)
            {
                // If the last size check failed, the form closes without asking and without
                // saving.
                if (!this.m_bCanSave)
                {
                    return;
                }
                // Puts the edits into the snapshot row. m_CurrentRow still holds the stored
                // values, so any difference between the two is an unsaved edit.
                this.SaveData2();
                if (m_tablePresetKey.IsRowModified(m_oldRow, m_CurrentRow))
                {
                    if (MessageBox.Show(Teltavik.Slp.Resource.ResourceManage.GetString("MsgSaveChanges"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Declining the length prompt cancels the close and clears the guard so a
                        // later close runs this check again.
                        if (!CheckBeforeSave())
                        {
                            e.Cancel = true;
                            m_bIsClosing = false;
                            return;
                        }
                        this.SaveData();
                        this.DialogResult = DialogResult.OK;
                    }
                }
            }
        }
        
        /// <summary>
        /// Each color button opens a picker seeded with its label's current color. The label's
        /// BackColor is the value SaveData stores.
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

        //保证高度值同时减少时  只変化文字按钮的高度    同时增加时  总高度当前状态

        private void numTextBoxKeyHeight_Leave(object sender, EventArgs e)
        {
            // When the key height changes, the title height moves by the same amount only if it is
            // larger than the old lower part. For example, title 20 and key height 30 going to 35:
            // the lower part is 10, 20 > 10, so the title becomes 25. With title 5 and the same
            // key height change, the title stays 5.
            int yHeightBegin = this.numTextBoxTitleHeight.NumValue;
            int yNewValue = this.numTextBoxKeyHeight.NumValue;
            int yOldValue = this.numTextBoxKeyHeight.OldValue - this.numTextBoxTitleHeight.NumValue;
            int change = yNewValue - this.numTextBoxKeyHeight.OldValue;
            if (change == 0)
            {
                return;
            };
            if (yHeightBegin > yOldValue)
            {
                this.numTextBoxTitleHeight.NumValue = this.numTextBoxTitleHeight.NumValue + (change);
            }
            // The title height is then capped at the key height.
            if (this.numTextBoxTitleHeight.NumValue > this.numTextBoxKeyHeight.NumValue)
            {

                this.numTextBoxTitleHeight.NumValue = this.numTextBoxKeyHeight.NumValue;
            }
        }

        private void numTextBoxTitleHeight_ValueChanged(NumTextBoxCtrl sender, int nValue)
        {
            // Checks the title height against the key height.
            this.m_bCanSave = this.CheckNumTextValues(CheckNumTextName.TitleHeight);
        }

        /// <summary>
        /// Estimates the stored size as the character count plus 5 per line. For example,
        /// "AB\r\nCDE" has 2 lines and 5 characters, so 5 + 10 = 15 is compared with MaxDescLength.
        /// Above the limit the user may still go on, and answering No stops the save.
        /// </summary>
        private bool CheckBeforeSave()
        {
            string sDesc = this.GetDesc();
            int nLine = sDesc.Split(new string[] { "\r\n" }, StringSplitOptions.None).Length;
            int nSave = nLine * 5;
     
           
            //--------------------
            //检查字符数
            //--------------------
            if (sDesc.Replace("\r\n", "").Length + nSave > Net4PresetsTable.MaxDescLength)
            {
                if (MessageBox.Show(ResourceManage.GetString("MsgDescTextTooLong"), SlpApp.theApp.sSoftName, MessageBoxButtons.YesNo) == DialogResult.No) return false;
            }
            return true;
        }


        /// <summary>
        /// Checks that the key fits on the panel in dots: (position - 1) × grid + size × grid must
        /// not exceed the panel size. Vertically, Y 50 and height 30 give 49 × 3 + 90 = 237, which
        /// is over 222, so the check fails. The first failing group shows a message and returns
        /// false.
        /// </summary>
        private bool CheckNumTextValues(CheckNumTextName nCheckNumTextName)
        {
            //检查x坐标
            if (nCheckNumTextName == CheckNumTextName.ALL || nCheckNumTextName == CheckNumTextName.KeyPosX || nCheckNumTextName == CheckNumTextName.KeyWidth)
            {
                if (this.m_nLocationWidth < (((this.numTextBoxKeyPositionX.NumValue - 1) * m_nDotGridWidth) + this.numTextBoxKeyWidth.NumValue * m_nDotGridWidth))
                {
                    MessageBox.Show(ResourceManage.GetString("Preset Key Size too large"), SlpApp.theApp.sSoftName);
                    return false;
                }
            }

            //检查Y坐标
            if (nCheckNumTextName == CheckNumTextName.ALL || nCheckNumTextName == CheckNumTextName.KeyPosY || nCheckNumTextName == CheckNumTextName.KeyHeight)
            {
                if (this.m_nLocationHeight < (((this.numTextBoxKeyPositionY.NumValue - 1) * m_nDotGridHeight) + this.numTextBoxKeyHeight.NumValue * m_nDotGridHeight))
                {
                    MessageBox.Show(ResourceManage.GetString("Preset Key Size too large"), SlpApp.theApp.sSoftName);
                    return false;
                }
            }

            ////等高
            if (nCheckNumTextName == CheckNumTextName.ALL || nCheckNumTextName == CheckNumTextName.TitleHeight)
            {
                // A title taller than the key itself is rejected.
                if (this.numTextBoxTitleHeight.NumValue > this.numTextBoxKeyHeight.NumValue)
                {
                    MessageBox.Show(ResourceManage.GetString("Title Hight Size too large"), SlpApp.theApp.sSoftName);
                    return false;
                }
            }

            return true;
        }
    }
}
