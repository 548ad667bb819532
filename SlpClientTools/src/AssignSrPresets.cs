/*
 * Manages scale-resident preset keyboards in two tabs: a list of preset records, and a page
 * pairing each eligible scale with a combo box that chooses its assigned preset. The list control
 * pulls row text through GetItemData and runs add, edit and delete through DoAdd, DoEdit and
 * DoDelete, which open the EditSrPreset editor via ShowForm or remove the record and its key rows.
 * On Load the scale list is fetched and filtered, the preset rows are collected and sorted, and
 * one combo row per scale is built. Picking a combo entry asks the client to assign that preset to
 * the scale, then reloads the scales and the list. m_aKbdRows is shared by every part, and
 * m_aScales and m_aScaleKbdCtrls are kept paired by index. The public table and client fields are
 * read from Load onward and nothing here assigns them, so the creator must set them before showing
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Teltavik.Slp.UI;
using Teltavik.Slp.UI.WinControls;
using Teltavik.Slp.AppLogic;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;
using Teltavik.Slp.SlpApp;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Resource;

namespace Teltavik.Slp.SlpClientTools
{
    /// <summary>
    /// Preset rows are read by column index throughout: column 0 is the keyboard id that scales
    /// store, column 1 the display name, and column 2 the keyboard type, where 1 marks a
    /// self-service keyboard.
    /// </summary>
    public class AssignSrPresets : FormEx
    {
        private LabelTitleEx labelScale;
        private LabelTitleEx labelKeyboard;
        /// <summary>
        /// Client used for scale setup, assignment, sending records to scales, deletion logging and
        /// the database name shown in the title.
        /// </summary>
        public SlpClient m_SlpClient;
        /// <summary>
        /// Only handed on to the editor dialog.
        /// </summary>
        public SlpPresetKeySetup m_PresetKeySettings;
        /// <summary>
        /// Accessor for the preset table; ShowForm casts it to SrPresetsTable, so it must be of
        /// that type.
        /// </summary>
        public SlpDbTable m_table;
        /// <summary>
        /// Preset rows being shown; rows in the Deleted state are skipped when the cache is
        /// rebuilt.
        /// </summary>
        public DataTable m_dataTable;
        /// <summary>
        /// Accessor for the per-key rows of each preset; ShowForm casts it to SrPresetKeyTable.
        /// </summary>
        public SlpDbTable m_tableKeyboardKeys;

        /// <summary>
        /// Sorted cache of the non-deleted rows of m_dataTable; its index is the selection list
        /// index, and the editor receives this same list.
        /// </summary>
        private System.Collections.ArrayList m_aKbdRows = new System.Collections.ArrayList();

        /// <summary>
        /// One combo box per entry of m_aScales, at the same index; the selection handler and
        /// RefreshScalePage depend on that pairing.
        /// </summary>
        private System.Collections.ArrayList m_aScaleKbdCtrls = new System.Collections.ArrayList();

        /// <summary>
        /// Scales shown on the assignment page, refilled by RefreshScaleSetup.
        /// </summary>
        public System.Collections.ArrayList m_aScales = new System.Collections.ArrayList();
        /// <summary>
        /// Set by DoAdd or DoEdit just before ShowForm and passed to the editor.
        /// </summary>
        private bool m_bIsAddNew;
        private TabEx tabControl1;
        private Teltavik.Slp.UI.WinControls.ButtonEx buttonOK;
        private TabPage tabPageKeyboards;
        private TabPage tabPageScales;
        private SelectionListControl selectionListKeyboards;
        private Panel panelScaleList;
        private System.ComponentModel.Container components = null;

        public AssignSrPresets()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Applies the resource-based texts to the designer controls before the columns are
            // added.
            ResourceManage.ChangeControlText(this.Controls);

            // Get resource strings and Language
            selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(50, ResourceManage.GetString("TitleName")));
            selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(24, ResourceManage.GetString("TitleStatus")));
            selectionListKeyboards.m_aColumns.Add(new SelectionListCtrlColumn(24, ResourceManage.GetString("TitleType")));

            // The list control calls back through these delegates; each returns bool so the
            // control knows whether the item exists or the action went ahead.
            selectionListKeyboards.GetItemData = new SelectionListControl.GetItemDataDelegate(GetItemData);
            selectionListKeyboards.DoAdd = new SelectionListControl.DoAddDelegate(DoAdd);
            selectionListKeyboards.DoEdit = new SelectionListControl.DoEditDelegate(DoEdit);
            selectionListKeyboards.DoDelete = new SelectionListControl.DoDeleteDelegate(DoDelete);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignSrPresets));
            this.tabControl1 = new Teltavik.Slp.UI.WinControls.TabEx();
            this.tabPageKeyboards = new System.Windows.Forms.TabPage();
            this.selectionListKeyboards = new SelectionListControl();
            this.tabPageScales = new System.Windows.Forms.TabPage();
            this.panelScaleList = new System.Windows.Forms.Panel();
            this.labelScale = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.labelKeyboard = new Teltavik.Slp.UI.WinControls.LabelTitleEx();
            this.buttonOK = new Teltavik.Slp.UI.WinControls.ButtonEx();
            this.tabControl1.SuspendLayout();
            this.tabPageKeyboards.SuspendLayout();
            this.tabPageScales.SuspendLayout();
            this.panelScaleList.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageKeyboards);
            this.tabControl1.Controls.Add(this.tabPageScales);
            this.tabControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 16);
            this.tabControl1.Location = new System.Drawing.Point(8, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(732, 685);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageKeyboards
            // 
            this.tabPageKeyboards.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageKeyboards.Controls.Add(this.selectionListKeyboards);
            this.tabPageKeyboards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageKeyboards.Location = new System.Drawing.Point(4, 20);
            this.tabPageKeyboards.Name = "tabPageKeyboards";
            this.tabPageKeyboards.Size = new System.Drawing.Size(724, 661);
            this.tabPageKeyboards.TabIndex = 0;
            this.tabPageKeyboards.Text = "Presets";
            // 
            // selectionListKeyboards
            // 
            this.selectionListKeyboards.BackColor = System.Drawing.Color.WhiteSmoke;
            this.selectionListKeyboards.DataTableId = SlpDataTableId.SISC_TABLE_SRPRESETS;
            this.selectionListKeyboards.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.selectionListKeyboards.Location = new System.Drawing.Point(4, 6);
            this.selectionListKeyboards.Name = "selectionListKeyboards";
            this.selectionListKeyboards.Size = new System.Drawing.Size(720, 646);
            this.selectionListKeyboards.TabIndex = 0;
            // 
            // tabPageScales
            // 
            this.tabPageScales.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageScales.Controls.Add(this.panelScaleList);
            this.tabPageScales.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.tabPageScales.Location = new System.Drawing.Point(4, 21);
            this.tabPageScales.Name = "tabPageScales";
            this.tabPageScales.Size = new System.Drawing.Size(192, 75);
            this.tabPageScales.TabIndex = 1;
            this.tabPageScales.Text = "Assign to Scales";
            // 
            // panelScaleList
            // 
            this.panelScaleList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelScaleList.AutoScroll = true;
            this.panelScaleList.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelScaleList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelScaleList.Controls.Add(this.labelScale);
            this.panelScaleList.Controls.Add(this.labelKeyboard);
            this.panelScaleList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.panelScaleList.Location = new System.Drawing.Point(13, 15);
            this.panelScaleList.Name = "panelScaleList";
            this.panelScaleList.Size = new System.Drawing.Size(165, 47);
            this.panelScaleList.TabIndex = 0;
            // 
            // labelScale
            // 
            this.labelScale.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelScale.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelScale.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelScale.Location = new System.Drawing.Point(8, 5);
            this.labelScale.Name = "labelScale";
            this.labelScale.Size = new System.Drawing.Size(270, 22);
            this.labelScale.TabIndex = 0;
            this.labelScale.Text = "Scale";
            // 
            // labelKeyboard
            // 
            this.labelKeyboard.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelKeyboard.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelKeyboard.Location = new System.Drawing.Point(280, 5);
            this.labelKeyboard.Name = "labelKeyboard";
            this.labelKeyboard.Size = new System.Drawing.Size(175, 22);
            this.labelKeyboard.TabIndex = 0;
            this.labelKeyboard.Text = "Presets";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackImage = null;
            this.buttonOK.ButtonType = Teltavik.Slp.UI.WinControls.ButtonEx.ButtonTypes.OkButton;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(671, 667);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(62, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&Close";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Visible = false;
            // 
            // AssignSrPresets
            // 
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(749, 692);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.tabControl1);
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssignSrPresets";
            this.ShowInTaskbar = false;
            this.Text = "Presets";
            this.Load += new System.EventHandler(this.AssignSrPresets_Load);
            this.Shown += new System.EventHandler(this.AssignSrPresets_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AssignSrPresets_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabPageKeyboards.ResumeLayout(false);
            this.tabPageScales.ResumeLayout(false);
            this.panelScaleList.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Linear scan of m_aScales for a scale of the given model; returns false when the list is
        /// empty.
        /// </summary>
        private bool SysTypeExist(SlpScaleModel nModel)
        {
            foreach (SlpScaleDef s in m_aScales)
            {
                if (s.m_nModel == nModel)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the cache from m_dataTable on every call, so the list always follows the
        /// current table contents; GetItemData calls it once per item.
        /// </summary>
        private void InitKbdRows()
        {
            m_aKbdRows.Clear();
            foreach (DataRow r in m_dataTable.Rows)
            {
                // Values of a deleted DataRow cannot be read, so such rows are left out of the
                // cache.
                if (r.RowState == DataRowState.Deleted)
                    continue;

                m_aKbdRows.Add(r);
            }

            // Sort for display
            m_aKbdRows.Sort(new DbRowComparer(m_table));
        }

        /// <summary>
        /// Refills one scale's combo: entry 0 is the no-keyboard entry, followed by the presets
        /// that fit the scale's type, with the scale's current preset selected.
        /// </summary>
        private void RefreshComboBox(ComboBoxEx comboBox, SlpScaleDef scale)
        {
            int i;
            DataRow row;

            // Detaching the handler keeps Clear and the SelectedIndex changes below from being
            // treated as a user choice, which would reassign the scale; it is attached again at
            // the end.
            comboBox.SelectedIndexChanged -= this.comboScaleKbd_SelectedIndexChanged;

            comboBox.Items.Clear();
            comboBox.Items.Add(ResourceManage.GetString("TitleNoKbdAssigned"));
            comboBox.SelectedIndex = 0;
            for (i = 0; i < m_aKbdRows.Count; i++)
            {
                row = (DataRow)m_aKbdRows[i];
                // Self-service scales list only presets of type 1; every other scale lists only
                // presets of other types.
                if (scale.m_bSelfService)
                {
                    if (m_table.GetNumericValue(row, 2) != 1) continue;
                    comboBox.Items.Add(m_table.GetStringValue(row, 1));
                }
                else
                {
                    if (m_table.GetNumericValue(row, 2) == 1) continue;
                    comboBox.Items.Add(m_table.GetStringValue(row, 1));
                }
                // Presets filtered out above never reach this check, so a scale holding a preset
                // of the other type stays on entry 0. Selection is by name, so if two presets
                // share a name the first one in the combo is picked.
                if (scale.m_nKeyboardId == m_table.GetNumericValue(row, 0))
                {
                    comboBox.SelectedIndex = comboBox.Items.IndexOf(m_table.GetStringValue(row, 1));
                }
            }
            comboBox.SelectedIndexChanged += new System.EventHandler(this.comboScaleKbd_SelectedIndexChanged);
        }

        /// <summary>
        /// Builds one label and combo row per scale under the two header labels, placing each row
        /// one step lower. Called only from Load.
        /// </summary>
        private void InitScalePage()
        {
            LabelTitleEx label;
            ComboBoxEx cbKeyboard;
            SlpScaleDef scale;
            int i;
            int y;
            int nRowHeight;

            // Step is the header height plus 5 pixels: with a 22-pixel header at y 5, rows start
            // at 32, then 59, 86.
            nRowHeight = labelScale.Size.Height + 5;
            y = labelScale.Location.Y + nRowHeight;

            // Fill scale names
            for (i = 0; i < m_aScales.Count; i++)
            {
                scale = (SlpScaleDef)m_aScales[i];
                label = new LabelTitleEx();
                label.Location = new Point(labelScale.Location.X, y);
                label.Size = labelScale.Size;
                label.Text = scale.m_sName;
                panelScaleList.Controls.Add(label);

                cbKeyboard = new ComboBoxEx();
                cbKeyboard.Location = new Point(labelKeyboard.Location.X, y);
                // Combo width is one and a half header widths, rounded down: 175 gives 262.
                cbKeyboard.Size = new Size(int.Parse(Math.Floor(labelKeyboard.Size.Width * 1.5M).ToString()), labelKeyboard.Size.Height);
                cbKeyboard.DropDownStyle = ComboBoxStyle.DropDownList;
                cbKeyboard.SelectedIndexChanged += new System.EventHandler(this.comboScaleKbd_SelectedIndexChanged);
                // Combos are disabled when the client reports that data updates are not supported
                // for the SSPRESETS table.
                cbKeyboard.Enabled = m_SlpClient.IsDataUpdateSupported(SlpDataTableId.SISC_TABLE_SSPRESETS);
                SlpUtils.ModifyFonts(cbKeyboard);
                cbKeyboard.Tag = scale;
                RefreshComboBox(cbKeyboard, scale);
                panelScaleList.Controls.Add(cbKeyboard);
                m_aScaleKbdCtrls.Add(cbKeyboard);

                y += nRowHeight;
            }
        }

        /// <summary>
        /// Refills every scale combo in place from the current cache and each scale's stored
        /// keyboard id; the bounds check covers m_aScales growing beyond the combo list.
        /// </summary>
        private void RefreshScalePage()
        {
            int i;
            ComboBoxEx cbScale;
            SlpScaleDef scale;

            // Refresh comboboxes listing keyboards
            for (i = 0; i < m_aScales.Count; i++)
            {
                if (i < m_aScaleKbdCtrls.Count)
                {
                    if (m_aScaleKbdCtrls[i] is ComboBoxEx)
                    {
                        cbScale = (ComboBoxEx)m_aScaleKbdCtrls[i];
                        scale = (SlpScaleDef)m_aScales[i];
                        RefreshComboBox(cbScale, scale);
                    }
                }
            }
        }

        /// <summary>
        /// Modal variant of ShowForm: prepares the same editor data but shows the editor with
        /// ShowDialog. Returns false only when the key rows cannot be loaded or the type choice is
        /// cancelled, and true in every other case, including a cancelled edit or a logged
        /// exception.
        /// </summary>
        public bool ShowDialog(DataRow row, long nRecNo, int nIdx)
        {
            int iTest = 0;

            try
            {
                EditSrPreset dlg = new EditSrPreset();
                DataTable dataPresetKeys = null;
                SlpErrCode nErr;

                if ((nErr = m_tableKeyboardKeys.GetChildRows(nRecNo, out dataPresetKeys)) != SlpErrCode.ERR_NONE
                || dataPresetKeys == null)
                    return false;

                DataRow keys;
                int nKeyIdx;
                // Keys per page: 12 for a self-service keyboard, 40 otherwise; the slot count is
                // this times NumDefaultPages, so 3 pages of a self-service keyboard give 36 slots.
                int iMaxValue = 40;
                int iMaxPages = ((SrPresetsTable)this.m_table).NumDefaultPages();
                bool bHasSelfService = false;

                // NewRow creates a row that is not yet in m_dataTable; the editor receives it
                // alongside the old row.
                DataRow presetRow = m_dataTable.NewRow();

                // A null row means a new preset: the user first picks the keyboard type, and the
                // full slot list is created empty before the key table is asked to fill pages 0
                // through iMaxPages - 1.
                if (row == null)
                {
                    SelUni7KeyboardType selSrKbdTypeDlg = new SelUni7KeyboardType();
                    if (selSrKbdTypeDlg.ShowDialog() != DialogResult.OK)
                        return false;

                    if (selSrKbdTypeDlg.m_bIsSelfServe)
                    {
                        iMaxValue = 12;
                    }
                    else
                    {
                        iMaxValue = 40;
                    }

                    bHasSelfService = selSrKbdTypeDlg.m_bIsSelfServe;
                    for (int index = 0; index < (iMaxValue * iMaxPages); index++)
                    {
                        dlg.m_aPresetKeyRows.Add(null);
                    }
                    m_table.SetDefaults(presetRow, nRecNo);
                    if (selSrKbdTypeDlg.m_bIsSelfServe)
                    {
                        m_table.SetValue(presetRow, 2, 1);
                    }
                    else
                    {
                        m_table.SetValue(presetRow, 2, 0);
                    }

                    ((SrPresetKeyTable)this.m_tableKeyboardKeys).GetDefaultKeyDataRows(dataPresetKeys, dlg.m_aPresetKeyRows, (int)nRecNo, 0, (iMaxPages - 1), selSrKbdTypeDlg.m_bIsSelfServe);
                }
                else
                {
                    m_table.CopyRowValues(presetRow, row);

                    SrPresetKbdType bIsSelfService = (SrPresetKbdType)m_table.GetNumericValue(presetRow, 2);

                    if (bIsSelfService == SrPresetKbdType.E_SELF_SERVE_PRESET_KEYBOARD)
                    {
                        iMaxValue = 12;
                        bHasSelfService = true;
                    }
                    else
                    {
                        iMaxValue = 40;
                    }

                    // For an existing preset the slot list starts as long as the stored key rows,
                    // and defaults are requested only when fewer rows are stored than the full
                    // capacity.
                    for (int index = 0; index < dataPresetKeys.Rows.Count; index++)
                    {
                        dlg.m_aPresetKeyRows.Add(null);
                    }

                    if (dataPresetKeys.Rows.Count < (iMaxValue * iMaxPages))
                    {
                        ((SrPresetKeyTable)this.m_tableKeyboardKeys).GetDefaultKeyDataRows(dataPresetKeys, dlg.m_aPresetKeyRows, (int)nRecNo, 0, (iMaxPages - 1), bIsSelfService == SrPresetKbdType.E_SELF_SERVE_PRESET_KEYBOARD);
                    }

                    // Each stored key row is copied into a fresh row of the same table and placed
                    // at the slot named by its column 2; indices outside the slot list are
                    // dropped.
                    foreach (DataRow r in dataPresetKeys.Rows)
                    {
                        keys = dataPresetKeys.NewRow();
                        m_tableKeyboardKeys.CopyRowValues(keys, r);

                        nKeyIdx = m_tableKeyboardKeys.GetNumericValue(keys, 2);
                        if (nKeyIdx >= 0 && nKeyIdx < dlg.m_aPresetKeyRows.Count)
                            dlg.m_aPresetKeyRows[nKeyIdx] = keys;

                        iTest++;
                    }
                }

                dlg.m_SlpClient = m_SlpClient;
                dlg.m_dataRowPresets = presetRow;
                dlg.m_tableSrPresets = m_table;
                dlg.m_tableSrPresetKeys = this.m_tableKeyboardKeys;
                dlg.m_dataTableSrPresets = m_dataTable;
                dlg.m_dataTableSrPresetKeys = dataPresetKeys;
                dlg.m_PresetKeySettings = m_PresetKeySettings;
                dlg.m_oldRow = row;
                dlg.m_nRecNo = nRecNo;
                dlg.m_nIdx = nIdx;
                dlg.m_aKbdRows = m_aKbdRows;
                dlg.m_bIsAddNew = m_bIsAddNew;
                dlg.m_bIsSelfService = bHasSelfService;

                // On OK the preset record is sent to the scales under this table's id; the scale
                // page is refreshed either way so names and types in the combos follow the
                // editor's changes.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
                    RefreshScalePage();
                }
                else
                {
                    RefreshScalePage();
                }
            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }

            return true;
        }

        private void EditSrPreset_FormClosed(object sender, EventArgs e)
        {
            EditSrPreset form = (EditSrPreset)sender;
        }

        /// <summary>
        /// Prepares the same data as ShowDialog but opens the editor as an MDI child through the
        /// parent's ShowNextForm, then waits for it to close. Returns true on OK, false on cancel,
        /// on a key-row or type-selection failure or when there is no MDI parent, and true after a
        /// logged exception.
        /// </summary>
        public bool ShowForm(DataRow row, long nRecNo, int nIdx)
        {
            int iTest = 0;

            try
            {
                EditSrPreset dlg = new EditSrPreset();
                DataTable dataPresetKeys = null;
                SlpErrCode nErr;

                if ((nErr = m_tableKeyboardKeys.GetChildRows(nRecNo, out dataPresetKeys)) != SlpErrCode.ERR_NONE
                || dataPresetKeys == null)
                    return false;

                DataRow keys;
                int nKeyIdx;
                int iMaxValue = 40;
                int iMaxPages = ((SrPresetsTable)this.m_table).NumDefaultPages();
                bool bHasSelfService = false;

                DataRow presetRow = m_dataTable.NewRow();

                if (row == null)
                {
                    SelUni7KeyboardType selSrKbdTypeDlg = new SelUni7KeyboardType();
                    if (selSrKbdTypeDlg.ShowDialog() != DialogResult.OK)
                        return false;

                    if (selSrKbdTypeDlg.m_bIsSelfServe)
                    {
                        iMaxValue = 12;
                    }
                    else
                    {
                        iMaxValue = 40;
                    }

                    bHasSelfService = selSrKbdTypeDlg.m_bIsSelfServe;
                    for (int index = 0; index < (iMaxValue * iMaxPages); index++)
                    {
                        dlg.m_aPresetKeyRows.Add(null);
                    }
                    m_table.SetDefaults(presetRow, nRecNo);
                    if (selSrKbdTypeDlg.m_bIsSelfServe)
                    {
                        m_table.SetValue(presetRow, 2, 1);
                    }
                    else
                    {
                        m_table.SetValue(presetRow, 2, 0);
                    }

                    ((SrPresetKeyTable)this.m_tableKeyboardKeys).GetDefaultKeyDataRows(dataPresetKeys, dlg.m_aPresetKeyRows, (int)nRecNo, 0, (iMaxPages - 1), selSrKbdTypeDlg.m_bIsSelfServe);
                }
                else
                {
                    m_table.CopyRowValues(presetRow, row);

                    SrPresetKbdType bIsSelfService = (SrPresetKbdType)m_table.GetNumericValue(presetRow, 2);

                    if (bIsSelfService == SrPresetKbdType.E_SELF_SERVE_PRESET_KEYBOARD)
                    {
                        iMaxValue = 12;
                        bHasSelfService = true;
                    }
                    else
                    {
                        iMaxValue = 40;
                    }

                    for (int index = 0; index < dataPresetKeys.Rows.Count; index++)
                    {
                        dlg.m_aPresetKeyRows.Add(null);
                    }

                    if (dataPresetKeys.Rows.Count < (iMaxValue * iMaxPages))
                    {
                        ((SrPresetKeyTable)this.m_tableKeyboardKeys).GetDefaultKeyDataRows(dataPresetKeys, dlg.m_aPresetKeyRows, (int)nRecNo, 0, (iMaxPages - 1), bIsSelfService == SrPresetKbdType.E_SELF_SERVE_PRESET_KEYBOARD);
                    }

                    foreach (DataRow r in dataPresetKeys.Rows)
                    {
                        keys = dataPresetKeys.NewRow();
                        m_tableKeyboardKeys.CopyRowValues(keys, r);

                        nKeyIdx = m_tableKeyboardKeys.GetNumericValue(keys, 2);
                        if (nKeyIdx >= 0 && nKeyIdx < dlg.m_aPresetKeyRows.Count)
                            dlg.m_aPresetKeyRows[nKeyIdx] = keys;

                        iTest++;
                    }
                }

                dlg.m_SlpClient = m_SlpClient;
                dlg.m_dataRowPresets = presetRow;
                dlg.m_tableSrPresets = m_table;
                dlg.m_tableSrPresetKeys = this.m_tableKeyboardKeys;
                dlg.m_dataTableSrPresets = m_dataTable;
                dlg.m_dataTableSrPresetKeys = dataPresetKeys;
                dlg.m_PresetKeySettings = m_PresetKeySettings;
                dlg.m_oldRow = row;
                dlg.m_nRecNo = nRecNo;
                dlg.m_nIdx = nIdx;
                dlg.m_aKbdRows = m_aKbdRows;
                dlg.m_bIsAddNew = m_bIsAddNew;
                dlg.m_bIsSelfService = bHasSelfService;
                // Cleared before showing so only the editor can request ReturnForm after an OK.
                dlg.bIsCancel = false;

                dlg.MdiParent = this.MdiParent;
                dlg.FormClosed += new FormClosedEventHandler(EditSrPreset_FormClosed);

                // A parent that does not implement IParentForm makes this cast throw, which the
                // catch below logs.
                IParentForm parentForm = (IParentForm)(this.MdiParent);
                if (parentForm == null)
                {
                    ClientUtils.ShowErrorMessage(SlpErrCode.ERR_MDIPARENT);
                    return false;
                }
                parentForm.ShowNextForm(dlg);

                // Blocks this call while still pumping window messages, checking every 2 ms, so
                // the editor stays usable as a non-modal child until it reports itself closed.
                while (dlg.IsFormClosed == false)
                {
                    System.Threading.Thread.Sleep(2);
                    System.Windows.Forms.Application.DoEvents();
                }

                if (dlg.DialogResult == DialogResult.OK)
                {
                    m_SlpClient.SendToScale((SlpDataTableId)m_table.m_nTableIdx, nRecNo);
                    RefreshScalePage();

                    // When the editor closed with OK and set bIsCancel, the parent is asked to go
                    // back to its previous form.
                    if (dlg.bIsCancel)
                    {
                        parentForm.ReturnForm();
                    }
                    RefreshScalePage();
                    return true;
                }
                else
                {
                    RefreshScalePage();
                    return false;
                }

            }
            catch (Exception e)
            {
                SlpClient.m_EventLog.LogException(e);
            }

            return true;
        }


        /// <summary>
        /// Replaces m_aScales with the scales that are assigned to the current database and are of
        /// the X2TOUCH AIO weigher model. The combo list is not rebuilt, so combos keep pairing by
        /// index with whatever list this produces.
        /// </summary>
        private  void RefreshScaleSetup()
        {
            object scaleSettings;

            m_SlpClient.GetSetupObject(SlpSetupType.SS_SETUP_SCALEDEF, false, out scaleSettings);

            m_aScales.Clear();
            foreach (SlpScaleDef scaleDef in ((SlpScaleSettings)scaleSettings).m_aScaleDefs)
            {
                if (m_SlpClient.IsScaleAssignedToDb(scaleDef.m_nId) == false)
                    continue;
                if (scaleDef.m_nModel != SlpScaleModel.SS_MODEL_X2TOUCH_AIO_WEIGHER)
                    continue;

                m_aScales.Add(scaleDef);
            }
        }

        /// <summary>
        /// Asks the client to assign a preset to a scale, where 0 means no preset. A lock error
        /// shows the locked message and any other error is logged and shown with the client's text;
        /// both return false with no local change.
        /// </summary>
        private bool AssignIndexToScale(SlpScaleDef scaleDef, int nIndexId)
        {
            int orgIndexId;
            SlpErrCode nErr = m_SlpClient.AssignSrPresetToScale(scaleDef.m_nId, nIndexId, out orgIndexId);

            if (nErr == SlpErrCode.ERR_DATALOCK)
            {
                System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgKbdScalesLocked"), theApp.sSoftName);
                return false;
            }
            else if (nErr != SlpErrCode.ERR_NONE)
            {
                SlpClient.m_EventLog.LogError(nErr);
                System.Windows.Forms.MessageBox.Show(ResourceManage.GetString("MsgServerError") + m_SlpClient.GetErrorMessage(nErr), theApp.sSoftName);
                return false;
            }

            // On success the local scale entry is updated, then the scales are reloaded and the
            // list refreshed so its status column reflects the new assignment.
            scaleDef.m_nKeyboardId = nIndexId;

            // Clientside Issue : Cannot assign keyboards to the scales if working in English, or other language    
            RefreshScaleSetup();
            selectionListKeyboards.RefreshItems();

            return true;
        }

        /// <summary>
        /// Fills the three columns for list index nIdx: name, in-use status and type text. Returns
        /// false once nIdx passes the last cached row, and aStrings needs at least three elements.
        /// </summary>
        public bool GetItemData(int nIdx, ref string[] aStrings, ref object listViewItemTag)
        {
            System.Data.DataRow row;
            int nKeyboardId;
            SlpScaleDef sc;
            SrPresetKbdType bIsSelfService;

            InitKbdRows();

            if (nIdx >= m_aKbdRows.Count)
                return false;

            row = (DataRow)m_aKbdRows[nIdx];

            aStrings[0] = m_table.GetStringValue(row, 1);

            nKeyboardId = m_table.GetNumericValue(row, 0);
            aStrings[1] = ResourceManage.GetString("TitleKbdNotAssigned");
            // A preset counts as in use when any shown scale stores its keyboard id.
            foreach (object o in m_aScales)
            {
                sc = (SlpScaleDef)o;
                if (sc.m_nKeyboardId == nKeyboardId)
                {
                    aStrings[1] = ResourceManage.GetString("TitleInUse");
                    break;
                }
            }

            bIsSelfService = (SrPresetKbdType)m_table.GetNumericValue(row, 2);
            // The type text is the resource string keyed by the enum member name of column 2.
            aStrings[2] = ResourceManage.GetString(bIsSelfService.ToString());
            return true;
        }

        /// <summary>
        /// Picks the lowest free record number by walking the sorted cache from 1 until the first
        /// gap. Records 1, 2 and 4 give number 3 at index 2; records 1 to 5 give 6 at index 5. This
        /// assumes the cache is in ascending record order.
        /// </summary>
        public bool DoAdd(ref int nIdx, ref bool bIsNew)
        {
            long nRecNo = 1L;
            nIdx = 0;
            foreach (DataRow r in m_aKbdRows)
            {
                if (m_table.GetRecordNo(r) != nRecNo)
                    break;
                nRecNo++;
                nIdx++;
            }

            // A number above MaxRecNo means every slot is taken, so the user is told the table is
            // full and no editor opens.
            if (nRecNo > m_table.MaxRecNo)
            {
                ClientUtils.ShowErrorMessage(SlpErrCode.ERR_TABLEISFULL);
                return false;
            }

            // Kbd
            bIsNew = true;
            m_bIsAddNew = true;
            return ShowForm(null, nRecNo, nIdx);
        }

        /// <summary>
        /// Opens the editor for an existing preset; out-of-range indices return false.
        /// </summary>
        public bool DoEdit(ref int nIdx, ref bool bIsNew)
        {
            long nRecNo;

            if (nIdx < 0 || nIdx >= m_aKbdRows.Count)
                return false;

            DataRow row = (DataRow)m_aKbdRows[nIdx];

            nRecNo = m_table.GetRecordNo(row);

            bIsNew = false;
            m_bIsAddNew = false;
            return ShowForm(row, nRecNo, nIdx);
        }

        /// <summary>
        /// After confirmation, first unassigns the preset from every scale that uses it, then
        /// deletes the record locally and on the server along with its key rows.
        /// </summary>
        public bool DoDelete(int nIdx)
        {
            int nKeyboardId;
            int i;
            SlpScaleDef scaleDef;
            bool bRefreshScaleList = false;

            if (nIdx >= m_aKbdRows.Count)
                return false;

            if (MessageBox.Show(ResourceManage.GetString("MsgAskDelKeyboard"),
                theApp.sSoftName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return false;

            DataRow row = (DataRow)m_aKbdRows[nIdx];

            nKeyboardId = m_table.GetNumericValue(row, 0);

            for (i = 0; i < m_aScales.Count; i++)
            {
                scaleDef = (SlpScaleDef)m_aScales[i];
                if (scaleDef.m_nKeyboardId == nKeyboardId)
                {
                    // Any failed unassign stops the delete before data is touched; unassigns that
                    // already succeeded stay in effect.
                    if (AssignIndexToScale(scaleDef, 0)) // Unassigned the SR presets so the user can delete this one.
                        bRefreshScaleList = true;
                    else
                        return false;
                }
            }
            if (bRefreshScaleList)
                RefreshScalePage();

            // Record number is read while the row is still in m_dataTable.
            long nrecNo = m_table.GetRecordNo(row);

            // Removes the row from both the data table and the cache, so cache indices stay in
            // step with the list.
            m_dataTable.Rows.Remove(row);
            m_aKbdRows.RemoveAt(nIdx);
            m_SlpClient.LogDeletion(m_table, nrecNo, nrecNo);
            m_table.Delete(nrecNo, nrecNo);
            m_tableKeyboardKeys.DeleteChildRows(nrecNo);

            RefreshScalePage();

            return true;
        }

        /// <summary>
        /// Order matters: scales are loaded first because the combos and the in-use status need
        /// them, the cache second because the combos are filled from it, then the scale page and
        /// the list are built.
        /// </summary>
        private void AssignSrPresets_Load(object sender, EventArgs e)
        {
            RefreshScaleSetup();

            InitKbdRows();

            InitScalePage();

            selectionListKeyboards.RefreshItems();

            // The list control gets its table id and client after the first refresh, and then
            // updates its button states.
            selectionListKeyboards.DataTableId = (SlpDataTableId)m_table.m_nTableIdx;
            selectionListKeyboards.m_SlpClient = m_SlpClient;
            selectionListKeyboards.RefeshBtEnable();

            // Set the window title to include the database name
            this.Text += " - " + m_SlpClient.GetDBName;
        }

        /// <summary>
        /// Finds the scale by the sender's position in m_aScaleKbdCtrls and assigns the chosen
        /// preset to it. Entry 0 assigns 0, meaning none; any other entry is matched by name to the
        /// first cached row with that name, and no match leaves everything unchanged.
        /// </summary>
        private void comboScaleKbd_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i;
            ComboBoxEx comboBox = null;
            SlpScaleDef scaleDef = null;

            // Determine which combobox and scale object to use
            for (i = 0; i < m_aScaleKbdCtrls.Count; i++)
            {
                if (m_aScaleKbdCtrls[i] == sender && i < m_aScales.Count)
                {
                    comboBox = (ComboBoxEx)m_aScaleKbdCtrls[i];
                    scaleDef = (SlpScaleDef)m_aScales[i];
                    break;
                }
            }

            if (comboBox == null)
                return;

            int selectedIdx = comboBox.SelectedIndex;
            int keyboardId = -1;
            if (selectedIdx == 0)
            {
                keyboardId = 0;
            }
            else
            {
                for (i = 0; i < m_aKbdRows.Count; i++)
                {
                    DataRow row = (DataRow)m_aKbdRows[i];
                    if (comboBox.SelectedItem.ToString() == m_table.GetStringValue(row, 1))
                    {
                        keyboardId = m_table.GetNumericValue(row, 0);
                        break;
                    }
                }
            }

            if (keyboardId < 0)
                return;

            // If the assignment fails the combos are refilled, putting this one back on the
            // scale's stored preset.
            if (AssignIndexToScale(scaleDef, keyboardId) == false)
                RefreshScalePage();
        }

        /// <summary>
        /// The flag makes the body run once even if closing is raised again; it clears the client's
        /// PluSummary.
        /// </summary>
        private void AssignSrPresets_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bIsClosing == true)
                return;
            m_bIsClosing = true;
            m_SlpClient.PluSummary = null;
        }

        /// <summary>
        /// Puts focus on the preset list once the form is visible, so keyboard input goes there
        /// first.
        /// </summary>
        private void AssignSrPresets_Shown(object sender, EventArgs e)
        {
            this.selectionListKeyboards.Focus();
        }
    }
}
