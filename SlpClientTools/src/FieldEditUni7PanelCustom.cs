/*
 * Builds a scrollable grid of labelled editors for the enabled, displayed fields of an
 * SlpFieldList, and moves values between those editors and a data source. InitFields lays the rows
 * out column by column. For each field, AddField picks an editor by field type, value list and id,
 * and records the field, its editor and its starting value in three index-aligned lists. Values
 * come from the OnGetValue event when it has a subscriber, otherwise from m_rowData through
 * m_DbTable. RefreshFieldValues reloads the editors and clears the modified flag.
 * UpdateFieldValues writes editor contents back, offering each value to a subscriber before the
 * table, and raises the modified flag on any difference from the recorded values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Teltavik.Slp.AppLogic;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.UI.Behavior;
using Teltavik.Slp.Resource;


namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// UserControl whose panelArea hosts the field grid. m_FieldList, the data source and the event
    /// subscribers are set through public members before InitFields is called.
    /// </summary>
    public class FieldEditUni7PanelCustom : UserControl
    {
        /// <summary>
        /// Raised for each field before the default layout. Returning true means the subscriber
        /// placed the field itself, and bSkip then says whether that field takes no grid slot. The
        /// rectangles are positions inside a row panel, not inside panelArea.
        /// </summary>
        public delegate bool OnAddFieldDelegate(SlpField field, Rectangle rectTitle, Rectangle rectField, out bool bSkip);
        public event OnAddFieldDelegate OnAddField;

        /// <summary>
        /// Primary value source for every refresh. A null result leaves text boxes as they were,
        /// makes combo boxes look for the entry worth 0, and makes numeric boxes fall back to the
        /// table row.
        /// </summary>
        public delegate object OnGetValueDelegate(SlpField field);
        public event OnGetValueDelegate OnGetValue;

        /// <summary>
        /// Returning true means the subscriber stored the value, so UpdateFieldValues skips its own
        /// m_DbTable write. For combo boxes it receives the chosen entry's m_nValue, not the index.
        /// </summary>
        public delegate bool OnSetNumericValueDelegate(SlpField field, int nValue);
        public event OnSetNumericValueDelegate OnSetNumericValue;

        /// <summary>
        /// Same contract as OnSetNumericValue for plain and formatted text editors; the value
        /// passed is the control's Text.
        /// </summary>
        public delegate bool OnSetStringValueDelegate(SlpField field, string sValue);
        public event OnSetStringValueDelegate OnSetStringValue;

        /// <summary>
        /// Raised on every text change, but only for editors created while this event already had a
        /// subscriber.
        /// </summary>
        public delegate void OnTextValueChangedDelegate(SlpField field, ref string sValue);
        public event OnTextValueChangedDelegate OnTextValueChanged;

        /// <summary>
        /// Raised when a date picker value changes; only attached to pickers created while it has a
        /// subscriber.
        /// </summary>
        public delegate void OnDateTimeValueChangedDelegate(SlpField field, ref DateTime dateValue);
        public event OnDateTimeValueChangedDelegate OnDateTimeValueChanged;

        /// <summary>
        /// For combo boxes, a false result cancels Validating and a changed nValue reselects the
        /// combo. After a browse it is called once the new value is already written, and its result
        /// is ignored.
        /// </summary>
        public delegate bool OnNumericValueChangedDelegate(SlpField field, ref int nValue);
        public event OnNumericValueChangedDelegate OnNumericValueChanged;

        /// <summary>
        /// The subscriber may change nValue. A different value is written into the numeric box or
        /// reselected in the combo, and the panel is marked modified.
        /// </summary>
        public delegate void OnFieldRightClickDelegate(SlpField field, ref int nValue);
        public event OnFieldRightClickDelegate OnFieldRightClick;

        /// <summary>
        /// Tried before the built-in record lookup for fields with m_nSelectId. True skips the
        /// lookup. On false, the out value still stands unless m_SlpClient is set and the lookup
        /// overwrites it.
        /// </summary>
        public delegate bool OnBrowseDelegate(SlpField field, int nOldValue, out int nValue);
        public event OnBrowseDelegate OnBrowse;

        /// <summary>
        /// Pixel gap between rows and before a browse button; also the top offset of the first row.
        /// </summary>
        const int nMargin = 2;

        /// <summary>
        /// Holds every row panel. InitFields resizes it to fit the grid, and the control's
        /// AutoScroll lets it extend past the visible area.
        /// </summary>
        public Panel panelArea;
        /// <summary>
        /// Used only by buttonBrowse_Click as the lookup fallback when OnBrowse does not handle the
        /// click; when null, that lookup is skipped.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// Must be set before InitFields; while null, InitFields does nothing and DisplayFieldCount
        /// is 0.
        /// </summary>
        public SlpFieldList m_FieldList;
        /// <summary>
        /// Fallback source and target for values, used only when both m_DbTable and m_rowData are
        /// non-null.
        /// </summary>
        public SlpDbTable m_DbTable;
        public DataRow m_rowData;
        /// <summary>
        /// Sticky flag: UpdateFieldValues, the browse button and right-click only ever set it to
        /// true, and RefreshFieldValues clears it.
        /// </summary>
        public bool m_bIsModified;

        /// <summary>
        /// First of three parallel lists: entry i of m_aActiveFieldList, m_aActiveCtrlList and
        /// m_aValuesList describe the same field, its editor and its value at the last load.
        /// AddField appends to all three together, and RefreshField and UpdateFieldValues index
        /// them by position, so they must never be changed separately. DB_NULL fields and fields
        /// placed by OnAddField have no entries.
        /// </summary>
        ArrayList m_aActiveFieldList = new ArrayList();
        ArrayList m_aActiveCtrlList = new ArrayList();
        /// <summary>
        /// Baselines are boxed int for numeric and combo editors and string for text editors.
        /// UpdateFieldValues unboxes them by the same type tests, so the stored type must match the
        /// editor kind.
        /// </summary>
        ArrayList m_aValuesList = new ArrayList();
        /// <summary>
        /// InitFields does nothing when this is zero or negative.
        /// </summary>
        private int m_nNumColumns = 2;
        KnownColor m_ColorType;

        bool m_bIsUserDefCtrlBackColor;

        public ArrayList m_aFieldOffset;

        /// <summary>
       /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        public FieldEditUni7PanelCustom()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // True only when reached through Dispose(), so the designer container is released only
            // on explicit disposal.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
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
          this.panelArea = new System.Windows.Forms.Panel();
          this.SuspendLayout();
          // 
          // panelArea
          // 
          this.panelArea.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
          this.panelArea.BackColor = System.Drawing.SystemColors.Control;
          this.panelArea.Location = new System.Drawing.Point(0, 0);
          this.panelArea.Name = "panelArea";
          this.panelArea.Size = new System.Drawing.Size(788, 240);
          this.panelArea.TabIndex = 0;
          // 
          // FieldEditUni7PanelCustom
          // 
          this.AutoScroll = true;
          this.Controls.Add(this.panelArea);
          this.Font = new System.Drawing.Font("Tahoma", 9F);
          this.Name = "FieldEditUni7PanelCustom";
          this.Size = new System.Drawing.Size(788, 240);
          this.BackColor = SlpColor.DefaultBackColor;
          this.Load += new System.EventHandler(this.FieldEditPanelCustom_Load);
          this.ResumeLayout(false);

        }
        #endregion

        /*********************************************************
        * Function name : getDisplayFieldCount
        * Description   : get the count of "display fields".
        * Return value  : display fields count.
        * ********************************************************/
        public int DisplayFieldCount
        {
            get
            {
                // Returns 0 in the designer, so design-time rendering never reads field data.
                if (SlpUtils.IsInDesignMode() || m_FieldList == null)
                    return 0;
                int nCount = 0;
                foreach (SlpField @field in m_FieldList.m_aFields)
                {
                    // Same filter as InitFields uses, so the row count derived from this total
                    // matches the fields it walks. Fields later taken over by OnAddField are still
                    // counted here.
                    if (@field.m_bIsEnabled && @field.m_bIsDisplay)
                        nCount++;
                }
                return nCount;
            }
        }

        /// <summary>
        /// After UpdateFieldValues, true means at least one editor differed from its last loaded
        /// value, or a browse or right-click changed one. Callers may also set it to reset the
        /// flag.
        /// </summary>
        public bool IsModified
        {
            get
            {
                return m_bIsModified;
            }
            set
            {
                m_bIsModified = value;
            }
        }

        /// <summary>
        /// Read only by InitFields, so change it before the grid is built; a later change does not
        /// relayout.
        /// </summary>
        [Category("Appearance"), DefaultValue(2), Description("Number of columns of fields to display")]
        public int NumColumns
        {
            get
            {
                return m_nNumColumns;
            }
            set
            {
                m_nNumColumns = value;
            }
        }

        [Category("Appearance"), DefaultValue(KnownColor.Control), Description("Number of columns of fields to display")]
        public KnownColor ControlBackColor
        {
            get
            {
                return m_ColorType;
            }
            set
            {
                m_ColorType = value;
            }
        }

        /// <summary>
        /// When true, InitFields paints every row and title with SlpColor.DefaultBackColor instead
        /// of alternating Beige and WhiteSmoke stripes.
        /// </summary>
        [Category("Appearance"), DefaultValue(false), Description("Number of columns of fields to display")]
        public bool IsUserDefCtrlBackColor
        {
            get
            {
                return m_bIsUserDefCtrlBackColor;
            }
            set
            {
                m_bIsUserDefCtrlBackColor = value;
            }
        }

        /// <summary>
        /// Linear search over the parallel lists. Returns the editor of the first active field with
        /// this id, or null when no active field has it, including fields placed by OnAddField.
        /// </summary>
        public Control GetFieldControl(int nFieldId)
        {
            int i = 0;
            foreach (SlpField field in m_aActiveFieldList)
            {
                if (field.m_nId == nFieldId)
                {
                    if (i < m_aActiveCtrlList.Count)
                    {
                        return (Control)m_aActiveCtrlList[i];
                    }
                }
                i++;
            }
            return null;
        }

        /// <summary>
        /// Reads the current, unsaved value straight from the control: NumValue for numeric boxes,
        /// or the mapped entry value via SlpFieldList.GetComboBoxFieldValue for combo boxes.
        /// Returns -1 when no numeric or combo editor carries the id.
        /// </summary>
        public int GetNumFieldValue(int nFieldId)
        {
            int i = 0;
            foreach (SlpField field in m_aActiveFieldList)
            {
                if (field.m_nId == nFieldId)
                {
                    if (i < m_aActiveCtrlList.Count)
                    {
                        Control ctrl = (Control) m_aActiveCtrlList[i];
                        if (ctrl is NumTextBox)
                        {
                            return ((NumTextBox)ctrl).NumValue;
                        }
                        else if (ctrl is ComboBoxEx)
                        {
                            return SlpFieldList.GetComboBoxFieldValue(field, (ComboBox)ctrl);
                        }
                    }
                }
                i++;
            }
            return -1;
        }

        public void SetDecPtDigits(int nFieldId, int nDecPtDigits)
        {
            Control ctrlField = GetFieldControl(nFieldId);
            if (ctrlField != null && ctrlField is NumTextBox)
            {
                NumTextBox numTextField = (NumTextBox)ctrlField;
                // NumValue is read before the digit count changes and written back afterwards. The
                // stored integer stays the same and only its display is reformatted for the new
                // number of decimals.
                int nValue = numTextField.NumValue;
                numTextField.m_nDecPtDigits = nDecPtDigits;
                numTextField.NumValue = nValue;
            }
        }

        /// <summary>
        /// Compares by reference, so only the same SlpField instance that AddField stored is found;
        /// -1 otherwise.
        /// </summary>
        private int GetFieldIndex(SlpField field)
        {
            for (int i = 0; i < m_aActiveFieldList.Count; i++)
            {
                if (field == (SlpField)m_aActiveFieldList[i])
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Dates come only from OnGetValue. With no subscriber, or a null result, the picker keeps
        /// its current value.
        /// </summary>
        private void RefreshDateValue(DateTimePicker dateField, SlpField field)
        {
            object value = null;
            if (OnGetValue != null)
            {
                value = OnGetValue(field);
                if (value != null)
                {
                    // Convert.ToDateTime throws when the returned object cannot be converted to a
                    // date.
                    dateField.Value = Convert.ToDateTime(value);
                    dateField.Text = Convert.ToString(value);
                }
            }
        }

        /// <summary>
        /// Precedence: the subscriber's value when OnGetValue has a subscriber, else the row's
        /// string through m_DbTable, else empty. When a subscriber returns null, the text is left
        /// unchanged rather than read from the table.
        /// </summary>
        private void RefreshStringValue(TextBox textField, SlpField field)
        {
            object value = null;
            if (OnGetValue != null)
            {
                value = OnGetValue(field);
                if (value != null)
                {
                    // The returned object must be a string; the direct cast throws for any other
                    // type.
                    textField.Text = (string)value;
                }
            }
            else if (value == null && m_DbTable != null && m_rowData != null)
            {
                textField.Text = m_DbTable.GetStringValue(m_rowData, field.m_nId);
            }
            else
            {
                textField.Text = "";
            }
            // MaxLength limits only what the user types, so a longer value loaded above is still
            // shown in full.
            textField.MaxLength = field.m_nEditWidth;
        }

        private void RefreshStringValue(FormatTextBox fmtTextField, SlpField field)
        {
            object value = null;
            if (OnGetValue != null)
            {
                value = OnGetValue(field);
                if (value != null)
                {
                    byte[] sArray = new byte[4];
                    SlpConvert.Long2nl(sArray, Convert.ToInt64(value), 0);

                    fmtTextField.InitialControl(sArray[0].ToString().PadLeft(3, ' ') +
                                                sArray[1].ToString().PadLeft(3, ' ') +
                                                sArray[2].ToString().PadLeft(3, ' ') +
                                                sArray[3].ToString().PadLeft(3, ' '));
                }
            }
            else if (value == null && m_DbTable != null && m_rowData != null)
            {
                // The table fallback passes the stored string unchanged, so it must already fit
                // the mask layout.
                fmtTextField.InitialControl(m_DbTable.GetStringValue(m_rowData, field.m_nId));
            }
            else
            {
                // With no source at all, a single space is loaded into the formatted box.
                fmtTextField.InitialControl(" ");
            }
        }

        /// <summary>
        /// Writes the array elements in decimal, joined by "-"; for example {10, 0, 255} becomes
        /// "10-0-255". Each element is unboxed as byte by the foreach.
        /// </summary>
        private void RefreshArrayValue(TextBox textField, SlpField field)
        {
            object value = null;
            if (OnGetValue != null)
            {
                value = OnGetValue(field);
                if (value != null)
                {
                    textField.Text = "";
                    int i = 0;
                    foreach (byte b in (Array)value)
                    {
                        if (i != 0)
                            textField.Text += "-";
                        textField.Text += b.ToString();
                        i++;
                    }
                }
            }
            else if (value == null && m_DbTable != null && m_rowData != null)
            {
                textField.Text = m_DbTable.GetStringValue(m_rowData, field.m_nId);
            }
            else
            {
                textField.Text = "";
            }
            textField.MaxLength = field.m_nEditWidth;
        }

        /// <summary>
        /// Builds both the mask and the text from the array. Each element becomes nLen spaces in
        /// the mask, with "-" between elements, and its lowercase hex digits left-padded with zeros
        /// to nLen in the text. For example, nLen 2 and {10, 255} give mask "  -  " and text
        /// "0aff". Hex longer than nLen is kept whole.
        /// </summary>
        private void RefreshArrayValue(FormatTextBox fmtTextField, SlpField field, int nLen)
        {
            object value = null;
            if (OnGetValue != null)
            {
                value = OnGetValue(field);
                if (value != null)
                {
                    string s = "";
                    string sMask = "";
					if (value.GetType().IsArray)
					{
						int i = 0;
						Array array  = (Array)value;
                        fmtTextField.ListSeparator = "-";
						foreach (var o in array) 
						{
							if (i != 0)
							{
                                sMask += "-";
							}
                            for (int j = 0; j < nLen; j++)
                            {
                                sMask += " ";
                            }
                            int a = Convert.ToInt32(o);
                            if (a.ToString("x").Length < nLen)
                            {
                                for (int n = a.ToString("x").Length; n < nLen; n++)
                                {
                                    s += "0";
                                }
                                s += a.ToString("x");
                            }
                            else
                            {
                                s += a.ToString("x");
                            }
							i ++;
						}
					}
                    // Mask and length are set first; InitialControl() then resets the box and
                    // InitialControl(s) loads the digits. A non-array value leaves both mask and
                    // text empty.
                    fmtTextField.FormatTxt = sMask;
                    fmtTextField.TxtLenght = fmtTextField.FormatTxt.Length;

                    fmtTextField.InitialControl();
                    fmtTextField.InitialControl(s);
                }
            }
            else if (value == null && m_DbTable != null && m_rowData != null)
            {
                fmtTextField.InitialControl(m_DbTable.GetStringValue(m_rowData, field.m_nId));
            }
            else
            {
                fmtTextField.InitialControl();
            }
        }

        /// <summary>
        /// Unlike the text versions, a null from the subscriber also falls back to the table row,
        /// and with no row the box is set to 0. Returns the box's m_nValue after the assignment,
        /// which AddField and RefreshField record as the baseline.
        /// </summary>
        private int RefreshNumericValue(NumTextBox numTextField, SlpField field)
        {
            object value = null;
            if (OnGetValue != null)
            {
                value = OnGetValue(field);
                if (value != null)
                {
                    // Convert.ToInt32 throws for values outside the int range or not convertible
                    // to a number.
                    numTextField.NumValue = Convert.ToInt32(value);
                }
            }
            if (value == null)
            {
                if (m_DbTable != null && m_rowData != null)
                {
                    numTextField.NumValue = m_DbTable.GetNumericValue(m_rowData, field.m_nId);
                }
                else 
                {
                    numTextField.NumValue = 0; 
                }
            }
            return numTextField.m_nValue;
        }

        /// <summary>
        /// Finds the numeric value to select, then maps it onto field.m_aValues. An array from the
        /// subscriber is indexed by m_nSeqNo, so several fields can share one array: {3, 7, 9} with
        /// m_nSeqNo 1 selects value 7. An index past the end leaves 0.
        /// </summary>
        private int RefreshComboValue(ComboBoxEx comboBoxField, SlpField field)
        {
            int nSelValue = 0;
            object value = null;
            if (OnGetValue != null)
            {
                value = OnGetValue(field);
                if (value != null)
                {
                    if (value.GetType().IsArray)
                    {
                        Array array = (Array)value;
                        // nRemainderValue stays 0, so the element picked is exactly the one at
                        // position m_nSeqNo.
                        int nRemainderValue = 0;
                        int nIndex = 0;
                        foreach (var o in array)
                        {
                            if (nIndex == field.m_nSeqNo - nRemainderValue)
                            {
                                nSelValue = Convert.ToInt32(o);
                                break;
                            }
                            nIndex++;
                        }
                    }
                    else
                    {
                        nSelValue = Convert.ToInt32(value);
                    }
                }
            }
            else if (value == null && m_DbTable != null && m_rowData != null)
            {
                nSelValue = m_DbTable.GetNumericValue(m_rowData, field.m_nId);
            }
            else
            {
                nSelValue = 0;
            }
            // Items are added only while the list is empty, so repeated refreshes do not duplicate
            // entries. Selection matches m_nValue rather than position: entries worth 5, 10 and 20
            // with value 10 select index 1. When nothing matches, SelectedIndex keeps its previous
            // value.
            bool isAddItems = comboBoxField.Items.Count == 0;
            for (int i = 0; i < field.m_aValues.Count; i++)
            {
                SlpFieldValue fieldValue = (SlpFieldValue)field.m_aValues[i];
                if (isAddItems)
                    comboBoxField.Items.Add(fieldValue.m_sName);
                // The loop does not stop at a match, so with duplicate values the last matching
                // entry is selected.
                if (fieldValue.m_nValue == nSelValue)
                    comboBoxField.SelectedIndex = i;
            }

            return nSelValue;
        }

        /// <summary>
        /// Same steps as RefreshComboValue. AddField uses this for DB_SIGN_INT fields with a value
        /// list, while RefreshField reloads those fields through RefreshComboValue.
        /// </summary>
        private int RefreshAsciiValue(ComboBoxEx comboBoxField, SlpField field)
        {
            int nSelValue = 0;
            object value = null;
            if (OnGetValue != null)
            {
                value = OnGetValue(field);
                if (value != null)
                {
                    if (value.GetType().IsArray)
                    {
                        Array array = (Array)value;
                        int nRemainderValue = 0;
                        int nIndex = 0;
                        foreach (var o in array)
                        {
                            if (nIndex == field.m_nSeqNo - nRemainderValue)
                            {
                                nSelValue = Convert.ToInt32(o);
                                break;
                            }
                            nIndex++;
                        }
                    }
                    else
                    {
                        nSelValue = Convert.ToInt32(value);
                    }
                }
            }
            else if (value == null && m_DbTable != null && m_rowData != null)
            {
                nSelValue = m_DbTable.GetNumericValue(m_rowData, field.m_nId);
            }
            else
            {
                nSelValue = 0;
            }
            bool isAddItems = comboBoxField.Items.Count == 0;
            for (int i = 0; i < field.m_aValues.Count; i++)
            {
                SlpFieldValue fieldValue = (SlpFieldValue)field.m_aValues[i];
                if (isAddItems)
                    comboBoxField.Items.Add(fieldValue.m_sName); 
                if (fieldValue.m_nValue == nSelValue)
                    comboBoxField.SelectedIndex = i;
            }
            return nSelValue;
        }


        /// <summary>
        /// The label text is looked up through ResourceManage with the field name as key. The
        /// two-character sequence backslash-n in the resource text becomes a real line break, so a
        /// title can span lines within its row.
        /// </summary>
        private void AddTitle(SlpField field, Rectangle rectTitle, Panel panel, Color bkgColor)
        {
            LabelTitleEx labelTitle = new LabelTitleEx();
            System.Drawing.Font font = new System.Drawing.Font("Tahoma", 8, FontStyle.Bold);
            labelTitle.Tag = "exception";
            labelTitle.Location = rectTitle.Location;
            labelTitle.Font = font;
            labelTitle.Size = rectTitle.Size;
            string sText = ResourceManage.GetString(field.m_sName);
            sText = sText.Replace(@"\n", Environment.NewLine);
            labelTitle.Text = sText;
            labelTitle.BackColor = bkgColor;
            panel.Controls.Add(labelTitle);
        }

        bool IsKeyLockFuncField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.KeyLockFunc)
                return true;
            return false;
        }

        bool IsKeyLockDisplayField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.KeyLockDisplay)
                return true;
            return false;
        }

        bool IsKeyLockStrokeField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.KeyLockStroke)
                return true;
            return false;
        }

        bool IsPluOverwriteField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.PluOverwrite)
                return true;
            return false;
        }

        bool IsPresetReportDailyField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.PresetReportDaily)
                return true;
            return false;
        }

        bool IsPresetReportWeeklyField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.PresetReportWeekly)
                return true;
            return false;
        }

        bool IsPresetReportCumuField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.PresetReportCumu)
                return true;
            return false;
        }
        
        bool IsDataDisDataField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.DataDisData)
                return true;
            return false;
        }

        bool IsDataDisMachineField(SlpField field)
        {
            if (field.GetFlag((int)SlpField.FieldGroupNo.TableType) == (int)SlpField.FieldClassify.DataDisMachine)
                return true;
            return false;
        }

        /// <summary>
        /// Both the General and Param classifications count; IsFormatDisplay uses this to limit the
        /// address editor to those field tables.
        /// </summary>
        bool IsGeneralField(SlpField field)
        {
            int nFieldType = field.GetFlag((int)SlpField.FieldGroupNo.TableType);
            if (nFieldType == (int) SlpField.FieldClassify.General || nFieldType == (int) SlpField.FieldClassify.Param)
                return true;
            return false;
        }

        /// <summary>
        /// Selects the dotted four-part editor only for the five address field ids, and only in
        /// General or Param field tables. AddField and RefreshField test it after the DB_SIGN_INT
        /// check and before the string check, so such a field gets the formatted box even when its
        /// type is DB_STRING.
        /// </summary>
        bool IsFormatDisplay(SlpField field)
        {
            bool bIsFormat = false;
            if(!IsGeneralField(field))
            {
                return bIsFormat;
            }
            if (field.m_nId == (int)SlpCommon.ParamFieldId.IpAddress
                || field.m_nId == (int)SlpCommon.ParamFieldId.SubnetMask
                || field.m_nId == (int)SlpCommon.ParamFieldId.GateWay
                || field.m_nId == (int)SlpCommon.ParamFieldId.DNSServer
                || field.m_nId == (int)SlpCommon.ParamFieldId.ServerIpAddress)
            {
                bIsFormat = true;
            }
            return bIsFormat;
        }
        /// <summary>
        /// Places one editor at rectField inside a row panel and registers it in the three parallel
        /// lists. DB_NULL fields get no editor and no list entry, leaving only their title.
        /// RefreshField and UpdateFieldValues cast m_aActiveCtrlList entries using equivalent
        /// tests, so this branch order must stay in step with them.
        /// </summary>
        private void AddField(SlpField field, Rectangle rectField, Panel panel)
        {
            // 22 pixels fit inside the 28-pixel row height InitFields uses; combo boxes get one
            // extra pixel.
            int nHeight = 22;
            int nWidth = rectField.Width;
            System.Drawing.Font font =new System.Drawing.Font("Arial", 8); 
            if (field.m_nType != dbType.DB_NULL)
            {
                if (field.m_nType == dbType.DB_SIGN_INT)
                {
                    if (!field.HasValueList)
                    {
                        NumTextBox numTextField = new NumTextBox();
                        // Handlers are attached only for events that have subscribers at this
                        // moment; subscribing later does not reach editors already created.
                        if (OnNumericValueChanged != null)
                            numTextField.OnNumericValueChanged += new NumTextBox.OnNumericValueChangedDelegate(numTextField_ValueChanged);
                        numTextField.Tag = field;
                        if (OnFieldRightClick != null)
                            numTextField.MouseDown += new MouseEventHandler(field_MouseDown);

                        numTextField.Location = rectField.Location;
                        numTextField.Font = font;
                        // A positive m_nSelectId links the field to a table to pick a record from,
                        // so a browse button is added. rectField is a struct copy, so halving and
                        // offsetting it only moves the button: a 145-pixel field gives width 72
                        // and places the button 74 pixels right of the field's left edge.
                        if (field.m_nSelectId > 0)
                        {
                            rectField.Width = rectField.Width / 2;
                            rectField.Offset(rectField.Width + nMargin, 0);
                            numTextField.Size = new Size(nWidth, nHeight);
                            ButtonEx btnBrowse = new ButtonEx();
                            btnBrowse.Location = rectField.Location;
                            btnBrowse.ButtonType = ButtonEx.ButtonTypes.MultiDisplayButton;
                            btnBrowse.Size = ButtonEx.GetSize(btnBrowse);
                            btnBrowse.BackColor = SystemColors.Control;
                            btnBrowse.Text = ResourceManage.GetString("TitleBrowse");
                            btnBrowse.Click += new EventHandler(buttonBrowse_Click);
                            panel.Controls.Add(btnBrowse);
                            btnBrowse.Tag = field;
                        }
                        else
                        {
                            numTextField.Size = rectField.Size;
                        }

                        numTextField.m_nDecPtDigits = field.m_nDecPtDigits;
                        numTextField.m_nMaxValue = (int)field.m_nMaxValue;
                        numTextField.m_nMinValue = (int)field.m_nMinValue;
                        if (field.m_bIsMasking)
                            numTextField.PasswordChar = '*';
                        // The value is loaded before the box is enabled and shown, so the recorded
                        // baseline equals what the user first sees.
                        int nValue = RefreshNumericValue(numTextField, field);
                        numTextField.Enabled = field.m_bIsEdit;
                        panel.Controls.Add(numTextField);

                        m_aActiveCtrlList.Add(numTextField);
                        m_aActiveFieldList.Add(field);
                        // Appending at the same position in all three lists ties field, editor and
                        // baseline together for later refresh and update.
                        m_aValuesList.Add(nValue);
                    }
                    else
                    {
                        ComboBoxEx comboBoxField = new ComboBoxEx();
                        comboBoxField.Location = rectField.Location;
                        comboBoxField.Size = new Size(nWidth, nHeight + 1);
                        comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
                        comboBoxField.Font = font;
                        int nValue = RefreshAsciiValue(comboBoxField, field);
                        if (OnFieldRightClick != null)
                            comboBoxField.MouseDown += new MouseEventHandler(field_MouseDown);
                        // The choice is reported on Validating, so OnNumericValueChanged sees it
                        // when the combo loses focus and can hold focus there by returning false.
                        comboBoxField.Validating += new CancelEventHandler(comboBoxAsciiField_Validating);
                        comboBoxField.Tag = field;
                        comboBoxField.Enabled = field.m_bIsEdit;

                        panel.Controls.Add(comboBoxField);

                        m_aActiveCtrlList.Add(comboBoxField);
                        m_aActiveFieldList.Add(field);
                        m_aValuesList.Add(nValue);
                    }
                }
                else if (IsFormatDisplay(field))
                {
                    FormatTextBox fmtTextField = new FormatTextBox();
                    fmtTextField.Location = rectField.Location;
                    fmtTextField.Size = new Size(nWidth, nHeight);
                    fmtTextField.IsNumber = true;
                    fmtTextField.Tag = field;
                    fmtTextField.Font = font;
                    if (field.m_bIsMasking)
                        fmtTextField.PasswordChar = '*';
                    fmtTextField.ListSeparator = ".";
                    fmtTextField.FormatTxt = "000.000.000.000";
                    fmtTextField.InitialControl();
                    RefreshStringValue(fmtTextField, field);
                    if (OnTextValueChanged != null)
                    {
                        fmtTextField.TextChanged += new EventHandler(textField_TextChanged);
                    }
                    fmtTextField.Enabled = field.m_bIsEdit;
                    panel.Controls.Add(fmtTextField);

                    m_aActiveCtrlList.Add(fmtTextField);
                    m_aActiveFieldList.Add(field);
                    // The baseline is stored as the Text string, matching the string cast in
                    // UpdateFieldValues.
                    m_aValuesList.Add((fmtTextField.Text));
                }
                else if (field.m_nType == dbType.DB_STRING || field.m_nType ==  dbType.DB_BIN)
                {
                    // DB_STRING and DB_BIN share a plain text box, and UpdateFieldValues writes
                    // both back as text.
                    TextBox textField = new TextBox();
                    textField.Location = rectField.Location;
                    textField.Size = new Size(nWidth, nHeight);
                    textField.Tag = field;
                    textField.Font = font;
                    if (field.m_bIsMasking)
                        textField.PasswordChar = '*';
                    RefreshStringValue(textField, field);
                    if (OnTextValueChanged != null)
                    {
                        textField.TextChanged += new EventHandler(textField_TextChanged);
                    }
                    textField.Enabled = field.m_bIsEdit;
                    panel.Controls.Add(textField);

                    m_aActiveCtrlList.Add(textField);
                    m_aActiveFieldList.Add(field);
                    m_aValuesList.Add((textField.Text));
                }
                else if (FieldIsYearTrue(field))
                {
                    DateTimePicker dateField = new DateTimePicker();
                    dateField.Format = DateTimePickerFormat.Short;
                    dateField.Location = rectField.Location;
                    dateField.Size = new Size(nWidth, nHeight);
                    dateField.Font = font;
                    RefreshDateValue(dateField, field);
                    if (OnDateTimeValueChanged != null)
                    {
                        dateField.ValueChanged += new EventHandler(dateField_ValueChanged);
                    }
                    dateField.Tag = field;
                    dateField.Enabled = field.m_bIsEdit;
                    panel.Controls.Add(dateField);

                    m_aActiveCtrlList.Add(dateField);
                    m_aActiveFieldList.Add(field);
                    m_aValuesList.Add(dateField.Value);
                }
                else if (FieldIsTimeTrue(field))
                {
                    DateTimePicker dateField = new DateTimePicker();
                    dateField.Format = DateTimePickerFormat.Time;
                    dateField.ShowUpDown = true;
                    dateField.Location = rectField.Location;
                    dateField.Size = new Size(nWidth, nHeight);
                    dateField.Font = font;
                    RefreshDateValue(dateField, field);
                    if (OnDateTimeValueChanged != null)
                    {
                        dateField.ValueChanged += new EventHandler(dateField_ValueChanged);
                    }
                    dateField.Tag = field;
                    dateField.Enabled = field.m_bIsEdit;
                    panel.Controls.Add(dateField);

                    m_aActiveCtrlList.Add(dateField);
                    m_aActiveFieldList.Add(field);
                    m_aValuesList.Add(dateField.Value);
                }
                else if (!field.HasValueList)
                {
                    // Remaining types without a value list are edited as integers, with the same
                    // optional browse button as DB_SIGN_INT fields.
                    NumTextBox numTextField = new NumTextBox();
                    if (OnNumericValueChanged != null)
                        numTextField.OnNumericValueChanged += new NumTextBox.OnNumericValueChangedDelegate(numTextField_ValueChanged);
                    numTextField.Tag = field;
                    if (OnFieldRightClick != null)
                        numTextField.MouseDown += new MouseEventHandler(field_MouseDown);

                    numTextField.Location = rectField.Location;
                    numTextField.Font = font;
                    if (field.m_nSelectId > 0)
                    {
                        rectField.Width = rectField.Width / 2;
                        rectField.Offset(rectField.Width + nMargin, 0);
                        numTextField.Size = new Size(nWidth, nHeight);
                        ButtonEx btnBrowse = new ButtonEx();
                        btnBrowse.Location = rectField.Location;
                        btnBrowse.ButtonType = ButtonEx.ButtonTypes.MultiDisplayButton;
                        btnBrowse.Size = ButtonEx.GetSize(btnBrowse);
                        btnBrowse.BackColor = SystemColors.Control;
                        btnBrowse.Text = ResourceManage.GetString("TitleBrowse");
                        btnBrowse.Click += new EventHandler(buttonBrowse_Click);
                        panel.Controls.Add(btnBrowse);
                        btnBrowse.Tag = field;
                    }
                    else
                    {
                        numTextField.Size = rectField.Size;
                    }

                    numTextField.m_nDecPtDigits = field.m_nDecPtDigits;
                    numTextField.m_nMaxValue = (int)field.m_nMaxValue;
                    numTextField.m_nMinValue = (int)field.m_nMinValue;
                    if (field.m_bIsMasking)
                        numTextField.PasswordChar = '*';
                    int nValue = RefreshNumericValue(numTextField, field);
                    numTextField.Enabled = field.m_bIsEdit;
                    panel.Controls.Add(numTextField);

                    m_aActiveCtrlList.Add(numTextField);
                    m_aActiveFieldList.Add(field);
                    m_aValuesList.Add(nValue);
                }
                else
                {
                    // Remaining types with a value list get a drop-down combo filled by
                    // RefreshComboValue; its baseline is the mapped numeric value.
                    ComboBoxEx comboBoxField = new ComboBoxEx();
                    comboBoxField.Location = rectField.Location;
                    comboBoxField.Size = new Size(nWidth, nHeight + 1);
                    comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBoxField.Font = font;
                    int nValue = RefreshComboValue(comboBoxField, field);
                    if (OnFieldRightClick != null)
                        comboBoxField.MouseDown += new MouseEventHandler(field_MouseDown);
                    comboBoxField.Validating += new CancelEventHandler(comboBoxField_Validating);
                    comboBoxField.Tag = field;
                    comboBoxField.Enabled = field.m_bIsEdit;

                    panel.Controls.Add(comboBoxField);

                    m_aActiveCtrlList.Add(comboBoxField);
                    m_aActiveFieldList.Add(field);
                    m_aValuesList.Add(nValue);
                }
            }
        }

        private bool FieldIsYearTrue(SlpField field)
        {
            return false;
        }

        private bool FieldIsTimeTrue(SlpField field)
        {
            return false;
        }

        /// <summary>
        /// Lays out the grid column by column: rows fill downward until nRows, then the next field
        /// starts a new column at the top. Controls and list entries are added without clearing
        /// earlier ones. Nothing happens in the designer, without a field list, with no columns, or
        /// when panelArea is under 100 pixels wide.
        /// </summary>
        public void InitFields()
        {
            if (SlpUtils.IsInDesignMode() || m_FieldList == null || m_nNumColumns <= 0)
                return;
            Size area = panelArea.Size;
            if (area.Width < 100)
                return;
            int H = 28;
            int nCount = DisplayFieldCount;
            int n = 0;
            // Ceiling division: 5 fields in 2 columns give (5 + 1) / 2 = 3 rows.
            int nRows = (nCount + m_nNumColumns - 1) / m_nNumColumns;
            // Each column is two W units wide, split between title and editor. With panelArea 788
            // wide and 2 columns, W = (788 - 2) / 4 = 196, then 195 after the next line.
            int W = (area.Width - m_nNumColumns) / (2 * m_nNumColumns);
            W -= 1;
            // The title takes W + W/4 minus the margin, and the editor W - W/4 minus the margin.
            // For W 195 the title starts at x 1 and is 241 wide; the editor starts at 242 and is
            // 145 wide. These rectangles are relative to each row panel and never move; only
            // areaRect does.
            Rectangle titleRect = new Rectangle(1, nMargin, W + W/4 - nMargin, H);
            Rectangle fieldRect = new Rectangle(titleRect.Right, 1, W - W/4 - nMargin, H);
            // areaRect is the current row slot: 2W wide, one pixel taller than a row, starting
            // nMargin from the top of panelArea.
            Rectangle areaRect = new Rectangle(0, nMargin, W * 2, H + 1);
            // The two stripe colors alternate row by row within a column and restart at Beige for
            // each new column.
            Color[] colorArray = new Color[] { Color.Beige, Color.WhiteSmoke};
            Color ctrlBackColor = SlpColor.DefaultBackColor;
            int nColorIndex = 0;
            bool bSkip = false;
            bool bFieldProcessed = false;
            panelArea.SuspendLayout();
            foreach (SlpField field in m_FieldList.m_aFields)
            {
                if (field.m_bIsEnabled && field.m_bIsDisplay)
                {
                    bFieldProcessed = false;
                    bSkip = false;
                    if(OnAddField != null)
                    {
                        // A true result means the subscriber placed the field itself; its bSkip
                        // then decides whether the slot is consumed.
                        bFieldProcessed = OnAddField(field, titleRect, fieldRect, out bSkip);
                    }
                    if(!bFieldProcessed)
                    {
                        // Default path: each field gets its own row panel holding the title label
                        // and the editor.
                        Panel panelCtrl = new Panel();
                        panelCtrl.Location = areaRect.Location;
                        panelCtrl.Size = areaRect.Size;
                        if (m_bIsUserDefCtrlBackColor)
                        {
                            panelCtrl.BackColor = ctrlBackColor;
                            AddTitle(field, titleRect, panelCtrl, ctrlBackColor);
                        }
                        else
                        {
                            panelCtrl.BackColor = colorArray[nColorIndex];
                            nColorIndex = (nColorIndex + 1) % colorArray.Length;
                            // nColorIndex has already advanced here, so the title label gets the
                            // other color of the pair from its row panel.
                            AddTitle(field, titleRect, panelCtrl, colorArray[nColorIndex]);
                        }
                        AddField(field, fieldRect, panelCtrl);

                        // The default layout always consumes a slot, whatever a subscriber set in
                        // bSkip.
                        bSkip = false;
                        panelArea.Controls.Add(panelCtrl);
                    }
                    if(!bSkip)
                    {
                        n++;
                        // Reaching nRows moves areaRect to the top of the next column, 2W to the
                        // right. With 3 rows and W 195, the fourth field lands at x 390.
                        if (n == nRows)
                        {
                            areaRect.Location = new Point(areaRect.Left + W * 2, nMargin);
                            n = 0;
                            nColorIndex = 0;
                        }
                        else
                        {
                            areaRect.Offset(0, H + nMargin);
                        }
                    }
                }
            }
            // Pads the column where placement stopped with empty striped panels up to nRows, so
            // the striping runs to the bottom of that column.
            while (n < nRows)
            {
                Panel panelCtrl = new Panel();
                panelCtrl.Location = areaRect.Location;
                panelCtrl.Size = areaRect.Size;
                if (m_bIsUserDefCtrlBackColor)
                {
                    panelCtrl.BackColor = ctrlBackColor;                    
                }
                else
                {
                    panelCtrl.BackColor = colorArray[nColorIndex];
                }
                panelArea.Controls.Add(panelCtrl);

                nColorIndex = (nColorIndex + 1) % colorArray.Length;
                areaRect.Offset(0, H + nMargin);
                n++;
            }
            panelArea.BackColor = ctrlBackColor;
            panelArea.ResumeLayout();
            // Sizes panelArea to the grid: 2 columns of W 195 and 3 rows give 784 by 92. The
            // UserControl's AutoScroll shows scrollbars when this exceeds the visible area.
            panelArea.Size = new Size(W * 2 * m_nNumColumns + 2 * 2, nRows * (H + nMargin) + 2);
  
        }

        /// <summary>
        /// Reloads every editor from OnGetValue or the table, refreshes the baselines and clears
        /// the modified flag. Call it after changing m_rowData or the data behind OnGetValue.
        /// </summary>
        public void RefreshFieldValues()
        {
            for (int i = 0; i < m_aActiveFieldList.Count; i++)
            {
                SlpField field = (SlpField)m_aActiveFieldList[i];
                RefreshField(field, i);
            }
            m_bIsModified = false;
         }

        /// <summary>
        /// Refreshes only the first active field with this id and leaves the modified flag
        /// untouched; unknown ids do nothing.
        /// </summary>
        public void RefreshFieldValue(int nFieldId)
        {
            for (int i = 0; i < m_aActiveFieldList.Count; i++)
            {
                SlpField field = (SlpField)m_aActiveFieldList[i];
                if (field.m_nId == nFieldId) 
                {
                    RefreshField(field, i);
                    return;
                }
            }
        }

        /// <summary>
        /// Follows AddField's branch order and casts the stored editor to the type AddField created
        /// for that case. Changing one without the other makes the cast throw.
        /// </summary>
        private void RefreshField(SlpField field, int nIdx)
        {
            if (field.m_nType != dbType.DB_NULL)
            {
                if (field.m_nType == dbType.DB_SIGN_INT)
                {
                    if (!field.HasValueList)
                    {
                        NumTextBox numTextField = (NumTextBox)m_aActiveCtrlList[nIdx];
                        int nValue = RefreshNumericValue(numTextField, field);
                        m_aValuesList[nIdx] = nValue;
                    }
                    else
                    {
                        // For DB_SIGN_INT value-list fields, the reload uses RefreshComboValue,
                        // which takes the same steps as RefreshAsciiValue used at creation.
                        // Existing items are not re-added.
                        ComboBoxEx comboBoxField = (ComboBoxEx)m_aActiveCtrlList[nIdx];
                        int nValue = RefreshComboValue(comboBoxField, field);
                        m_aValuesList[nIdx] = nValue;
                    }
                }
                else if (IsFormatDisplay(field))
                {
                    FormatTextBox fmtTextField = (FormatTextBox)m_aActiveCtrlList[nIdx];
                    RefreshStringValue(fmtTextField, field);
                    m_aValuesList[nIdx] = (fmtTextField.Text);
                }
                else if (field.m_nType == dbType.DB_STRING || field.m_nType == dbType.DB_BIN)
                {
                    TextBox textField = (TextBox)m_aActiveCtrlList[nIdx];
                    RefreshStringValue(textField, field);
                    m_aValuesList[nIdx] = (textField.Text);
                }
                else if (FieldIsDateTimeTrue(field))
                {
                    DateTimePicker dateField = (DateTimePicker)m_aActiveCtrlList[nIdx];
                    RefreshDateValue(dateField, field);
                    m_aValuesList[nIdx] = (dateField.Value);
                }
                else if (!field.HasValueList)
                {
                    NumTextBox numTextField = (NumTextBox)m_aActiveCtrlList[nIdx];
                    int nValue = RefreshNumericValue(numTextField, field);
                    m_aValuesList[nIdx] = (nValue);
                }
                else
                {
                    ComboBoxEx comboBoxField = (ComboBoxEx)m_aActiveCtrlList[nIdx];
                    int nValue = RefreshComboValue(comboBoxField, field);
                    m_aValuesList[nIdx] = (nValue);
                }
            }
        }

        private bool FieldIsDateTimeTrue(SlpField field)
        {
            return false;
        }

        // logic to restore value from control and store them into DbTable
        public void UpdateFieldValues()
        {
            // Walks the parallel lists and reads each editor by the same type tests as AddField.
            // Each value is offered to a subscriber first, otherwise written to the table row. The
            // modified flag is compared against the baselines only while still false, so once one
            // field differs it stays true.
            for (int i = 0; i < m_aActiveFieldList.Count; i++)
            {
                SlpField field = (SlpField)m_aActiveFieldList[i];
                if (field.m_nType == dbType.DB_NULL) continue;

                // The text branch covers the address editors and the string or binary boxes; their
                // Text is what is compared and stored.
                if ((field.m_nType != dbType.DB_SIGN_INT && IsFormatDisplay(field)) || field.m_nType == dbType.DB_STRING || field.m_nType == dbType.DB_BIN)
                {
                    Control textField = (Control)m_aActiveCtrlList[i];
                    if(!m_bIsModified)
                        m_bIsModified = ((string)m_aValuesList[i] != textField.Text);
                    bool bIsProcessed = false;
                    if (OnSetStringValue != null)
                    {
                        bIsProcessed = OnSetStringValue(field, textField.Text);
                    }
                    if (!bIsProcessed && m_DbTable != null && m_rowData != null)
                    {
                        m_DbTable.SetValue(m_rowData, field.m_nId, textField.Text);
                    }
                }
                else if (!field.HasValueList)
                {
                    // Fields without a value list that reach here were created as NumTextBox, with
                    // an int baseline.
                    int nValue = ((NumTextBox)m_aActiveCtrlList[i]).NumValue;
                    if (!m_bIsModified)
                        m_bIsModified = ((int)m_aValuesList[i] != nValue);
                    bool bIsProcessed = false;
                    if (OnSetNumericValue != null)
                    {
                        bIsProcessed = OnSetNumericValue(field, nValue);
                    }
                    if (!bIsProcessed && m_DbTable != null && m_rowData != null)
                    {
                        m_DbTable.SetValue(m_rowData, field.m_nId, nValue);
                    }
                }
                else
                {
                    ComboBoxEx comboBoxField = (ComboBoxEx)m_aActiveCtrlList[i];
                    // With no valid selection, the field is skipped entirely: nothing is written
                    // and it does not count as modified.
                    if (comboBoxField.SelectedIndex >= 0 && comboBoxField.SelectedIndex < field.m_aValues.Count)
                    {
                        // The value stored is the entry's m_nValue, not the combo index.
                        SlpFieldValue fieldValue = (SlpFieldValue)field.m_aValues[comboBoxField.SelectedIndex];
                        if (!m_bIsModified)
                            m_bIsModified = ((int)m_aValuesList[i] != fieldValue.m_nValue);
                        bool bIsProcessed = false;
                        if (OnSetNumericValue != null)
                        {
                            bIsProcessed = OnSetNumericValue(field, fieldValue.m_nValue);
                        }
                        if (!bIsProcessed && m_DbTable != null && m_rowData != null)
                        {
                            m_DbTable.SetValue(m_rowData, field.m_nId, fieldValue.m_nValue);
                        }
                    }
                }
            }
        }

        private void FieldEditPanelCustom_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Bridges NumTextBox's own event to OnNumericValueChanged, passing nValue by ref so the
        /// subscriber can alter it. Returns true when there is no subscriber or no field in Tag,
        /// otherwise the subscriber's result.
        /// </summary>
        private bool numTextField_ValueChanged(object sender, ref int nValue)
        {
            if (OnNumericValueChanged != null)
            {
                if (!(((NumTextBox)sender).Tag is SlpField))
                    return true;
                SlpField field = (SlpField)((NumTextBox)sender).Tag;
                return OnNumericValueChanged(field, ref nValue);
            }
            return true;
        }

        /// <summary>
        /// Forwards the editor's current text together with the SlpField stored in its Tag.
        /// </summary>
        private void textField_TextChanged(object sender, System.EventArgs e)
        {
            if (OnTextValueChanged != null)
            {
                if (!(((TextBox)sender).Tag is SlpField))
                    return;
                string s = ((TextBox)sender).Text;
                SlpField field = (SlpField)((TextBox)sender).Tag;
                OnTextValueChanged(field, ref s);
            }
        }

        /// <summary>
        /// Forwards the picked date with its field; afterwards the picker's Text is set again from
        /// its Value.
        /// </summary>
        private void dateField_ValueChanged(object sender, System.EventArgs e)
        {
            if (OnDateTimeValueChanged != null)
            {
                if (!(((DateTimePicker)sender).Tag is SlpField))
                    return;
                DateTime d = ((DateTimePicker)sender).Value;
                SlpField field = (SlpField)((DateTimePicker)sender).Tag;
                OnDateTimeValueChanged(field, ref d);
                ((DateTimePicker)sender).Text = ((DateTimePicker)sender).Value.ToString();
            }
        }

        /// <summary>
        /// Runs when a value-list combo loses focus. The selected index is turned into the entry's
        /// m_nValue and offered to OnNumericValueChanged; a false result cancels Validating, so
        /// focus stays on the combo. If the subscriber changes nValue, for example from 2 to 1,
        /// RefreshComboBoxFromField reselects the entry worth 1. Without a valid selection the
        /// subscriber is not asked.
        /// </summary>
        void comboBoxField_Validating(object sender, CancelEventArgs e)
        {

            if (OnNumericValueChanged != null)
            {
                if (!(((ComboBoxEx)sender).Tag is SlpField))
                    return;
                SlpField field = (SlpField)((ComboBoxEx)sender).Tag;
                int nValue;
                int nSel = ((ComboBoxEx)sender).SelectedIndex;
                if (nSel >= 0 && nSel < field.m_aValues.Count)
                {
                    nValue = ((SlpFieldValue)field.m_aValues[nSel]).m_nValue;
                }
                else
                {
                    return;
                }
                int nOrgValue = nValue;
                e.Cancel = !OnNumericValueChanged(field, ref nValue);
                if(nOrgValue != nValue)
                {
                    SlpFieldList.RefreshComboBoxFromField(field, nValue, (ComboBox)sender);
                }
            }
        }

        /// <summary>
        /// Same steps as comboBoxField_Validating; attached to the combos AddField creates for
        /// DB_SIGN_INT value-list fields.
        /// </summary>
        void comboBoxAsciiField_Validating(object sender, CancelEventArgs e)
        {
            if (OnNumericValueChanged != null)
            {
                if (!(((ComboBoxEx)sender).Tag is SlpField))
                    return;
                SlpField field = (SlpField)((ComboBoxEx)sender).Tag;
                int nValue;
                int nSel = ((ComboBoxEx)sender).SelectedIndex;
                if (nSel >= 0 && nSel < field.m_aValues.Count)
                {
                    nValue = ((SlpFieldValue)field.m_aValues[nSel]).m_nValue;
                }
                else
                {
                    return;
                }
                int nOrgValue = nValue;
                e.Cancel = !OnNumericValueChanged(field, ref nValue);
                if (nOrgValue != nValue)
                {
                    SlpFieldList.RefreshComboBoxFromField(field, nValue, (ComboBox)sender);
                }
            }
        }

        /// <summary>
        /// Finds the numeric box paired with the button's field through GetFieldIndex. OnBrowse
        /// gets the first chance; otherwise ClientUtils.SelectRecNoFromTable picks a record from
        /// the table whose id is m_nSelectId, starting at the current value.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (!(((Button)sender).Tag is SlpField))
                return;
            SlpField field = (SlpField)((Button)sender).Tag;
            if (field == null || field.m_nSelectId <= 0)
                return;
            int nIndex = GetFieldIndex(field);
            if(!(m_aActiveCtrlList[nIndex] is NumTextBox))
                return;
            NumTextBox numTextField = (NumTextBox)m_aActiveCtrlList[nIndex];
            int nOldValue = numTextField.NumValue;
            bool bProcessed = false;
            int nValue = nOldValue;
            if(OnBrowse != null)
            {
                bProcessed = OnBrowse(field, nOldValue, out nValue);
            }
            if(!bProcessed && m_SlpClient != null)
            {
                ClientUtils.SelectRecNoFromTable(m_SlpClient, (SlpDataTableId)field.m_nSelectId, nOldValue, SelectionListMode.Select, out nValue);
            }
            // Only a different value counts: it marks the panel modified, updates the box, then
            // notifies OnNumericValueChanged after the fact.
            if(nValue != nOldValue)
            {
                m_bIsModified = true;
                numTextField.NumValue = nValue;
                if (OnNumericValueChanged != null)
                {
                    OnNumericValueChanged(field, ref nValue); 
                }
                
            }
        }

        /// <summary>
        /// Reacts to the right button only. The field is taken from the Tag of a NumTextBox or
        /// ComboBoxEx, and the registered editor is then located by position in the parallel lists.
        /// </summary>
        private void field_MouseDown(object sender, MouseEventArgs e)
        {
            SlpField field = null;
            if(e.Button != MouseButtons.Right)
                return;
            if (sender is NumTextBox)
            {
                if (!(((NumTextBox)sender).Tag is SlpField))
                    return;
                field = (SlpField)((NumTextBox)sender).Tag;
            }
            else if (sender is ComboBoxEx)
            {
                if (!(((ComboBoxEx)sender).Tag is SlpField))
                    return;
                field = (SlpField)((ComboBoxEx)sender).Tag;
            }
            if (field == null)
                return;
            int nIndex = GetFieldIndex(field);
            if (m_aActiveCtrlList[nIndex] is NumTextBox)
            {
                NumTextBox numTextField = (NumTextBox)m_aActiveCtrlList[nIndex];
                int nOldValue = numTextField.NumValue;
                int nValue = nOldValue;
                if (OnFieldRightClick != null)
                {
                    OnFieldRightClick(field, ref nValue);
                }
                if (nValue != nOldValue)
                {
                    m_bIsModified = true;
                    numTextField.NumValue = nValue;
                }
            }
            else if (m_aActiveCtrlList[nIndex] is ComboBoxEx)
            {
                ComboBoxEx comboBoxField = (ComboBoxEx)(m_aActiveCtrlList[nIndex]);
                if (comboBoxField.SelectedIndex < 0 || comboBoxField.SelectedIndex >= field.m_aValues.Count)
                    return;
                // For combos, the subscriber receives the current entry's m_nValue. A new value is
                // reselected by matching m_nValue; if no entry matches, the selection stays while
                // the modified flag is still set.
                int nOldValue = ((SlpFieldValue)field.m_aValues[comboBoxField.SelectedIndex]).m_nValue;
                int nValue = nOldValue;
                if (OnFieldRightClick != null)
                {
                    OnFieldRightClick(field, ref nValue);
                }
                if (nValue != nOldValue)
                {
                    m_bIsModified = true;
                    // The loop does not stop at a match, so with duplicate values the last
                    // matching entry ends up selected, as in RefreshComboValue.
                    for (int i = 0; i < field.m_aValues.Count; i++)
                    {
                        if (((SlpFieldValue)field.m_aValues[i]).m_nValue == nValue)
                            comboBoxField.SelectedIndex = i;
                    }
                }
            }
        }


    }
}
